/*
 * Shows the controller's error history in a grid that can be filtered. On load the form shifts its
 * controls to suit the current language and fills the time-zone list. It then builds the grid's
 * table and asks the controller to export its history to a temp file, which ReadHistoryFile parses
 * into ErrorHistory. LoadGrid rebuilds every row from ErrorHistory whenever the type filter, the
 * date range or the time zone changes. Refresh exports and reads the file again before reloading.
 * The m_loading flag stops those change events from reloading while Load is still setting things
 * up, and m_datesSet makes the file set the date range only on the first import.
 */
using beldaNor;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Appearance = Infragistics.Win.Appearance;

namespace beldaTo
{
	internal partial class frmSystemHistory : Form
	{
		private ecLabel lblDataToDisplay;
		private ecComboBox cmbDataToDisplay;
		private ecButton btnRefresh;
		private ecTextBox txtSearch;
		private UltraGrid dgHistory;
		private ecLabel lblContains;
		private ecLabel lblTo;
		private DateTimePicker dateTimeTo;
		private ecComboBox cmbTimeZone;
		private ecLabel lblTimeZone;
		private ecLabel lblFrom;
		private DateTimePicker dateTimeFrom;
		private Container components;
		/// <summary>
		/// Must be assigned before the form is shown, since Load, the help handlers, the import and
		/// LoadGrid all go through it to the controller, preferences and main form.
		/// </summary>
		public ecCore AppMain;
		/// <summary>
		/// Told through SetClosed when the form closes, so it must be set before the form can be
		/// closed.
		/// </summary>
		public CSystemHistory SystemHistory;
		/// <summary>
		/// Backing table bound to dgHistory; its column order is the order InitGrid addresses by
		/// band index 0 to 11.
		/// </summary>
		private DataTable m_dataTable;
		/// <summary>
		/// Entries as read from the exported file, times in UTC; null until a read succeeds or when
		/// the file is missing.
		/// </summary>
		private frmSystemHistory.SErrHist[] ErrorHistory;
		/// <summary>
		/// True while Load runs, so LoadGrid returns at once for the change events raised as combos
		/// and date pickers are filled, before cmbDataToDisplay has a selected item.
		/// </summary>
		private bool m_loading;
		/// <summary>
		/// Set after the first import copies the file's time span into the pickers; later refreshes
		/// keep whatever range the user chose.
		/// </summary>
		private bool m_datesSet;
		/// <summary>
		/// If InitializeComponent throws, b stays false and the partly built form is disposed
		/// before the exception propagates.
		/// </summary>
		public frmSystemHistory()
		{
			bool b = false;
			try
			{
				this.InitializeComponent();
				b = true;
			}
			finally
			{
				if (!b)
				{
					base.Dispose(true);
				}
			}
		}
		/// <summary>
		/// With disposing true, the components container is released and the finally block still
		/// runs base.Dispose(true) despite the return.
		/// </summary>
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseComponents();
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			base.Dispose(false);
		}
		private void ReleaseComponents()
		{
			if (this.components != null)
			{
				((IDisposable)this.components).Dispose();
			}
		}
		/// <summary>
		/// Creates the controls at fixed pixel positions and wires their events; Load later moves
		/// some of them per language and scales them, and Resize stretches the grid.
		/// </summary>
		private void InitializeComponent()
		{
			Appearance appearance = new Appearance();
			Appearance appearance2 = new Appearance();
			Appearance appearance3 = new Appearance();
			Appearance appearance4 = new Appearance();
			Appearance appearance5 = new Appearance();
			Appearance appearance6 = new Appearance();
			Appearance appearance7 = new Appearance();
			Appearance appearance8 = new Appearance();
			Appearance appearance9 = new Appearance();
			Appearance appearance10 = new Appearance();
			Appearance appearance11 = new Appearance();
			Appearance appearance12 = new Appearance();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmSystemHistory));
			this.lblDataToDisplay = new ecLabel();
			this.cmbDataToDisplay = new ecComboBox();
			this.btnRefresh = new ecButton();
			this.txtSearch = new ecTextBox();
			this.dgHistory = new UltraGrid();
			this.lblTo = new ecLabel();
			this.lblContains = new ecLabel();
			this.dateTimeTo = new DateTimePicker();
			this.cmbTimeZone = new ecComboBox();
			this.lblTimeZone = new ecLabel();
			this.lblFrom = new ecLabel();
			this.dateTimeFrom = new DateTimePicker();
			((ISupportInitialize)this.dgHistory).BeginInit();
			base.SuspendLayout();
			this.lblDataToDisplay.AutoSize = true;
			this.lblDataToDisplay.BackColor = Color.Transparent;
			this.lblDataToDisplay.CaptionID = 995;
			this.lblDataToDisplay.Location = new Point(8, 12);
			this.lblDataToDisplay.Name = "lblDataToDisplay";
			this.lblDataToDisplay.Size = new Size(86, 13);
			this.lblDataToDisplay.TabIndex = 0;
			this.lblDataToDisplay.Text = "&Data To Display:";
			this.cmbDataToDisplay.DrawMode = DrawMode.OwnerDrawFixed;
			this.cmbDataToDisplay.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbDataToDisplay.FormattingEnabled = true;
			this.cmbDataToDisplay.IgnoreSelectionChange = false;
			this.cmbDataToDisplay.Location = new Point(108, 8);
			this.cmbDataToDisplay.Name = "cmbDataToDisplay";
			this.cmbDataToDisplay.Size = new Size(112, 21);
			this.cmbDataToDisplay.TabIndex = 1;
			this.cmbDataToDisplay.SelectedIndexChanged += new EventHandler(this.cmbDataToDisplay_SelectedIndexChanged);
			this.btnRefresh.CaptionID = 998;
			this.btnRefresh.Location = new Point(696, 8);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new Size(80, 24);
			this.btnRefresh.TabIndex = 6;
			this.btnRefresh.Text = "&Refresh";
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
			this.txtSearch.Location = new Point(108, 44);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new Size(272, 20);
			this.txtSearch.TabIndex = 8;
			appearance.BackColor = SystemColors.Window;
			appearance.BorderColor = SystemColors.InactiveCaption;
			this.dgHistory.DisplayLayout.Appearance = appearance;
			this.dgHistory.DisplayLayout.BorderStyle = UIElementBorderStyle.Solid;
			this.dgHistory.DisplayLayout.CaptionVisible = DefaultableBoolean.False;
			appearance2.BackColor = SystemColors.ActiveBorder;
			appearance2.BackColor2 = SystemColors.ControlDark;
			appearance2.BackGradientStyle = GradientStyle.Vertical;
			appearance2.BorderColor = SystemColors.Window;
			this.dgHistory.DisplayLayout.GroupByBox.Appearance = appearance2;
			appearance3.ForeColor = SystemColors.GrayText;
			this.dgHistory.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
			this.dgHistory.DisplayLayout.GroupByBox.BorderStyle = UIElementBorderStyle.Solid;
			this.dgHistory.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
			appearance4.BackColor = SystemColors.ControlLightLight;
			appearance4.BackColor2 = SystemColors.Control;
			appearance4.BackGradientStyle = GradientStyle.Horizontal;
			appearance4.ForeColor = SystemColors.GrayText;
			this.dgHistory.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
			appearance5.BackColor = SystemColors.Window;
			appearance5.ForeColor = SystemColors.ControlText;
			this.dgHistory.DisplayLayout.Override.ActiveCellAppearance = appearance5;
			appearance6.BackColor = SystemColors.Highlight;
			appearance6.ForeColor = SystemColors.HighlightText;
			this.dgHistory.DisplayLayout.Override.ActiveRowAppearance = appearance6;
			this.dgHistory.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.Dotted;
			this.dgHistory.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Dotted;
			appearance7.BackColor = SystemColors.Window;
			this.dgHistory.DisplayLayout.Override.CardAreaAppearance = appearance7;
			appearance8.BorderColor = Color.Silver;
			appearance8.TextTrimming = TextTrimming.EllipsisCharacter;
			this.dgHistory.DisplayLayout.Override.CellAppearance = appearance8;
			this.dgHistory.DisplayLayout.Override.CellPadding = 0;
			appearance9.BackColor = SystemColors.Control;
			appearance9.BackColor2 = SystemColors.ControlDark;
			appearance9.BackGradientAlignment = GradientAlignment.Element;
			appearance9.BackGradientStyle = GradientStyle.Horizontal;
			appearance9.BorderColor = SystemColors.Window;
			this.dgHistory.DisplayLayout.Override.GroupByRowAppearance = appearance9;
			appearance10.TextHAlignAsString = "Left";
			this.dgHistory.DisplayLayout.Override.HeaderAppearance = appearance10;
			this.dgHistory.DisplayLayout.Override.HeaderStyle = HeaderStyle.WindowsXPCommand;
			appearance11.BackColor = SystemColors.Window;
			appearance11.BorderColor = Color.Silver;
			this.dgHistory.DisplayLayout.Override.RowAppearance = appearance11;
			appearance12.BackColor = SystemColors.ControlLight;
			this.dgHistory.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
			this.dgHistory.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.dgHistory.Location = new Point(8, 76);
			this.dgHistory.Name = "dgHistory";
			this.dgHistory.Size = new Size(768, 372);
			this.dgHistory.TabIndex = 11;
			this.dgHistory.Text = "ultraGrid2";
			this.dgHistory.InitializeLayout += new InitializeLayoutEventHandler(this.dgHistory_InitializeLayout);
			this.lblTo.AutoSize = true;
			this.lblTo.BackColor = Color.Transparent;
			this.lblTo.CaptionID = 997;
			this.lblTo.Location = new Point(388, 12);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new Size(23, 13);
			this.lblTo.TabIndex = 4;
			this.lblTo.Text = "&To:";
			this.lblContains.AutoSize = true;
			this.lblContains.CaptionID = 2904;
			this.lblContains.Location = new Point(8, 48);
			this.lblContains.Name = "lblContains";
			this.lblContains.Size = new Size(97, 13);
			this.lblContains.TabIndex = 7;
			this.lblContains.Text = "&Message Contains:";
			this.dateTimeTo.Format = DateTimePickerFormat.Short;
			this.dateTimeTo.Location = new Point(412, 8);
			this.dateTimeTo.Name = "dateTimeTo";
			this.dateTimeTo.Size = new Size(96, 20);
			this.dateTimeTo.TabIndex = 5;
			this.dateTimeTo.ValueChanged += new EventHandler(this.dateTimeTo_ValueChanged);
			this.cmbTimeZone.DrawMode = DrawMode.OwnerDrawFixed;
			this.cmbTimeZone.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbTimeZone.FormattingEnabled = true;
			this.cmbTimeZone.IgnoreSelectionChange = false;
			this.cmbTimeZone.Location = new Point(453, 43);
			this.cmbTimeZone.Name = "cmbTimeZone";
			this.cmbTimeZone.Size = new Size(323, 21);
			this.cmbTimeZone.TabIndex = 10;
			this.cmbTimeZone.SelectedIndexChanged += new EventHandler(this.cmbTimeZone_SelectedIndexChanged);
			this.lblTimeZone.AutoSize = true;
			this.lblTimeZone.BackColor = Color.Transparent;
			this.lblTimeZone.CaptionID = 1018;
			this.lblTimeZone.Location = new Point(386, 48);
			this.lblTimeZone.Name = "lblTimeZone";
			this.lblTimeZone.Size = new Size(61, 13);
			this.lblTimeZone.TabIndex = 9;
			this.lblTimeZone.Text = "Time &Zone:";
			this.lblFrom.AutoSize = true;
			this.lblFrom.BackColor = Color.Transparent;
			this.lblFrom.CaptionID = 996;
			this.lblFrom.Location = new Point(247, 12);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new Size(33, 13);
			this.lblFrom.TabIndex = 2;
			this.lblFrom.Text = "&From:";
			this.dateTimeFrom.Format = DateTimePickerFormat.Short;
			this.dateTimeFrom.Location = new Point(283, 8);
			this.dateTimeFrom.Name = "dateTimeFrom";
			this.dateTimeFrom.Size = new Size(96, 20);
			this.dateTimeFrom.TabIndex = 3;
			this.dateTimeFrom.ValueChanged += new EventHandler(this.dateTimeFrom_ValueChanged);
			this.AutoScaleMode = AutoScaleMode.None;
			base.ClientSize = new Size(784, 462);
			base.Controls.Add(this.cmbTimeZone);
			base.Controls.Add(this.lblTimeZone);
			base.Controls.Add(this.txtSearch);
			base.Controls.Add(this.lblContains);
			base.Controls.Add(this.dateTimeTo);
			base.Controls.Add(this.dateTimeFrom);
			base.Controls.Add(this.lblTo);
			base.Controls.Add(this.lblFrom);
			base.Controls.Add(this.dgHistory);
			base.Controls.Add(this.btnRefresh);
			base.Controls.Add(this.cmbDataToDisplay);
			base.Controls.Add(this.lblDataToDisplay);
			this.HelpButton = true;
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MaximumSize = new Size(2000, 2000);
			this.MinimizeBox = false;
			this.MinimumSize = new Size(800, 500);
			this.Name = "frmSystemHistory";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			base.Text = "System History";
			this.HelpButtonClicked += new CancelEventHandler(this.frmSystemHistory_HelpButtonClicked);
			base.FormClosed += new FormClosedEventHandler(this.frmSystemHistory_FormClosed);
			base.Load += new EventHandler(this.frmSystemHistory_Load);
			base.HelpRequested += new HelpEventHandler(this.frmSystemHistory_HelpRequested);
			base.Resize += new EventHandler(this.frmSystemHistory_Resize);
			((ISupportInitialize)this.dgHistory).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
		/// <summary>
		/// Has the controller write its error history to errHist.txt in the application temp
		/// folder, then parses it into ErrorHistory.
		/// </summary>
		private void ImportErrorDataFromController()
		{
			DateTime t2 = default(DateTime);
			DateTime t = default(DateTime);
			string path = ecCore.AppTempPath + "errHist.txt";
			// A non-zero result is an error code; the message is shown and ErrorHistory keeps its
			// previous contents, so a failed refresh leaves the old rows in place.
			int num = this.AppMain.Controller.ExportErrorHistory(path);
			if (num != 0)
			{
				beldaNor.Utils.MsgBox(this.AppMain.Controller.GetErrorMsg(num));
				return;
			}
			frmSystemHistory.ReadHistoryFile(path, ref this.ErrorHistory, ref t2, ref t);
			// The file's first and last UTC times become the picker values in the selected time
			// zone, which must therefore already be chosen. During Load the resulting ValueChanged
			// events are ignored through m_loading.
			if (!this.m_datesSet)
			{
				DateTime dateTime = TimeZoneInfo.ConvertTimeFromUtc(t2, (TimeZoneInfo)this.cmbTimeZone.SelectedItem);
				this.dateTimeFrom.Value = dateTime;
				DateTime dateTime2 = TimeZoneInfo.ConvertTimeFromUtc(t, (TimeZoneInfo)this.cmbTimeZone.SelectedItem);
				this.dateTimeTo.Value = dateTime2;
				this.m_datesSet = true;
			}
		}
		/// <summary>
		/// Reads an error history file, as the controller exports it and as a status folder holds
		/// it (ErrorHist.csv): one entry a line, the fields separated by commas in the order of
		/// SErrHist, the date and time in UTC as yyyy/MM/dd HH:mm:ss.fff. Empty lines and lines
		/// starting with # are skipped. fileStart and fileEnd get the first and last time, or the
		/// current time when there is no entry; a missing file gives a null history.
		/// </summary>
		public static void ReadHistoryFile(string path, ref frmSystemHistory.SErrHist[] history, ref DateTime fileStart, ref DateTime fileEnd)
		{
			// Out values are reset first, so a missing file leaves a null history and a
			// zero-length span at the current UTC time.
			history = null;
			fileStart = DateTime.UtcNow;
			fileEnd = fileStart;
			if (!ecCore.FileExists(path))
			{
				return;
			}
			System.Collections.Generic.List<frmSystemHistory.SErrHist> entries = new System.Collections.Generic.List<frmSystemHistory.SErrHist>();
			foreach (string line in System.IO.File.ReadAllLines(path))
			{
				string text = line.Trim();
				if (text.Length == 0 || text.StartsWith("#"))
				{
					continue;
				}
				// Fields are split on every comma, so a function name containing a comma shifts
				// the later fields.
				string[] fields = text.Split(',');
				frmSystemHistory.SErrHist entry = new frmSystemHistory.SErrHist();
				// Lines with fewer than nine fields or an unreadable timestamp are dropped.
				// AdjustToUniversal with AssumeUniversal gives the value Kind Utc, which
				// ConvertTimeFromUtc later expects.
				if (fields.Length < 9 || !DateTime.TryParseExact(fields[0].Trim(), "yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out entry.dateTime))
				{
					continue;
				}
				// A field that fails to parse leaves its member at 0, so the entry is still kept.
				int.TryParse(fields[1], out entry.errorNumber);
				int.TryParse(fields[2], out entry.lineNumber);
				int.TryParse(fields[3], out entry.robot);
				int.TryParse(fields[4], out entry.axis);
				entry.funcName = fields[5].Trim();
				int.TryParse(fields[6], out entry.task);
				int.TryParse(fields[7], out entry.code1);
				int.TryParse(fields[8], out entry.code2);
				// The Count test lets the first entry replace the UtcNow placeholder. For times
				// 10:00, 09:00 and 11:00 in file order, fileStart ends at 09:00 and fileEnd at
				// 11:00.
				if (entries.Count == 0 || entry.dateTime < fileStart)
				{
					fileStart = entry.dateTime;
				}
				if (entries.Count == 0 || entry.dateTime > fileEnd)
				{
					fileEnd = entry.dateTime;
				}
				entries.Add(entry);
			}
			history = entries.ToArray();
		}
		/// <summary>
		/// Builds the twelve-column table, binds it, then styles each band column by index. The
		/// indexes rely on the Add order above.
		/// </summary>
		private void InitGrid()
		{
			beldaNor.Utils.InitGridAppearance(this.dgHistory);
			this.m_dataTable = new DataTable("TableHistory");
			// Date and Time are strings, but the yyyy/MM/dd and HH:mm:ss:fff formats LoadGrid
			// writes sort chronologically as text.
			DataColumn dataColumn = new DataColumn("Date", typeof(string));
			this.m_dataTable.Columns.Add(dataColumn);
			DataColumn dataColumn2 = new DataColumn("Time", typeof(string));
			this.m_dataTable.Columns.Add(dataColumn2);
			DataColumn dataColumn3 = new DataColumn("Type", typeof(string));
			this.m_dataTable.Columns.Add(dataColumn3);
			DataColumn dataColumn4 = new DataColumn("Number", typeof(int));
			this.m_dataTable.Columns.Add(dataColumn4);
			DataColumn dataColumn5 = new DataColumn("Message", typeof(string));
			this.m_dataTable.Columns.Add(dataColumn5);
			DataColumn dataColumn6 = new DataColumn("Function", typeof(string));
			this.m_dataTable.Columns.Add(dataColumn6);
			DataColumn dataColumn7 = new DataColumn("Line", typeof(string));
			this.m_dataTable.Columns.Add(dataColumn7);
			DataColumn dataColumn8 = new DataColumn("Robot", typeof(string));
			this.m_dataTable.Columns.Add(dataColumn8);
			DataColumn dataColumn9 = new DataColumn("Axis", typeof(string));
			this.m_dataTable.Columns.Add(dataColumn9);
			DataColumn dataColumn10 = new DataColumn("Task", typeof(string));
			this.m_dataTable.Columns.Add(dataColumn10);
			DataColumn dataColumn11 = new DataColumn("Code1", typeof(string));
			this.m_dataTable.Columns.Add(dataColumn11);
			DataColumn dataColumn12 = new DataColumn("Code2", typeof(string));
			this.m_dataTable.Columns.Add(dataColumn12);
			this.dgHistory.DataSource = this.m_dataTable;
			UltraGridBand ultraGridBand = this.dgHistory.DisplayLayout.Bands[0];
			UltraGridColumn ultraGridColumn = ultraGridBand.Columns[0];
			ultraGridColumn.CellAppearance.TextHAlign = HAlign.Center;
			ultraGridColumn.CellAppearance.TextVAlign = VAlign.Middle;
			ultraGridColumn.Width = beldaNor.Utils.ScaleX(70);
			ultraGridColumn.CellActivation = Activation.NoEdit;
			ultraGridColumn.Header.Caption = beldaNor.CCaptions.GetCaption(2863);
			ultraGridColumn.SortIndicator = SortIndicator.Ascending;
			UltraGridColumn ultraGridColumn2 = ultraGridBand.Columns[1];
			ultraGridColumn2.CellAppearance.TextHAlign = HAlign.Center;
			ultraGridColumn2.CellAppearance.TextVAlign = VAlign.Middle;
			ultraGridColumn2.Width = beldaNor.Utils.ScaleX(90);
			ultraGridColumn2.CellActivation = Activation.NoEdit;
			ultraGridColumn2.Header.Caption = beldaNor.CCaptions.GetCaption(2864);
			ultraGridColumn2.SortIndicator = SortIndicator.Ascending;
			UltraGridColumn ultraGridColumn3 = ultraGridBand.Columns[2];
			ultraGridColumn3.CellAppearance.TextHAlign = HAlign.Center;
			ultraGridColumn3.CellAppearance.TextVAlign = VAlign.Middle;
			// Some columns get wider for particular LangID values, presumably so longer headers
			// fit; all widths pass through ScaleX.
			if (ecCore.LangID == 2)
			{
				ultraGridColumn3.Width = beldaNor.Utils.ScaleX(60);
			}
			else if (ecCore.LangID == 3)
			{
				ultraGridColumn3.Width = beldaNor.Utils.ScaleX(70);
			}
			else
			{
				ultraGridColumn3.Width = beldaNor.Utils.ScaleX(50);
			}
			ultraGridColumn3.CellActivation = Activation.NoEdit;
			ultraGridColumn3.Header.Caption = beldaNor.CCaptions.GetCaption(2865);
			UltraGridColumn ultraGridColumn4 = ultraGridBand.Columns[3];
			ultraGridColumn4.CellAppearance.TextHAlign = HAlign.Center;
			ultraGridColumn4.CellAppearance.TextVAlign = VAlign.Middle;
			ultraGridColumn4.Width = beldaNor.Utils.ScaleX(50);
			ultraGridColumn4.CellActivation = Activation.NoEdit;
			ultraGridColumn4.Header.Caption = beldaNor.CCaptions.GetCaption(2866);
			UltraGridColumn ultraGridColumn5 = ultraGridBand.Columns[4];
			ultraGridColumn5.CellAppearance.TextHAlign = HAlign.Left;
			ultraGridColumn5.CellAppearance.TextVAlign = VAlign.Middle;
			ultraGridColumn5.Width = beldaNor.Utils.ScaleX(400);
			ultraGridColumn5.CellActivation = Activation.NoEdit;
			ultraGridColumn5.Header.Caption = beldaNor.CCaptions.GetCaption(2867);
			UltraGridColumn ultraGridColumn6 = ultraGridBand.Columns[5];
			ultraGridColumn6.CellAppearance.TextHAlign = HAlign.Left;
			ultraGridColumn6.CellAppearance.TextVAlign = VAlign.Middle;
			ultraGridColumn6.Width = beldaNor.Utils.ScaleX(100);
			ultraGridColumn6.CellActivation = Activation.NoEdit;
			ultraGridColumn6.Header.Caption = beldaNor.CCaptions.GetCaption(2868);
			UltraGridColumn ultraGridColumn7 = ultraGridBand.Columns[6];
			ultraGridColumn7.CellAppearance.TextHAlign = HAlign.Left;
			ultraGridColumn7.CellAppearance.TextVAlign = VAlign.Middle;
			ultraGridColumn7.Width = beldaNor.Utils.ScaleX(50);
			ultraGridColumn7.CellActivation = Activation.NoEdit;
			ultraGridColumn7.Header.Caption = beldaNor.CCaptions.GetCaption(2869);
			UltraGridColumn ultraGridColumn8 = ultraGridBand.Columns[7];
			ultraGridColumn8.CellAppearance.TextHAlign = HAlign.Left;
			ultraGridColumn8.CellAppearance.TextVAlign = VAlign.Middle;
			ultraGridColumn8.Width = beldaNor.Utils.ScaleX(50);
			ultraGridColumn8.CellActivation = Activation.NoEdit;
			ultraGridColumn8.Header.Caption = beldaNor.CCaptions.GetCaption(2870);
			UltraGridColumn ultraGridColumn9 = ultraGridBand.Columns[8];
			ultraGridColumn9.CellAppearance.TextHAlign = HAlign.Left;
			ultraGridColumn9.CellAppearance.TextVAlign = VAlign.Middle;
			ultraGridColumn9.Width = beldaNor.Utils.ScaleX(50);
			ultraGridColumn9.CellActivation = Activation.NoEdit;
			ultraGridColumn9.Header.Caption = beldaNor.CCaptions.GetCaption(2871);
			UltraGridColumn ultraGridColumn10 = ultraGridBand.Columns[9];
			ultraGridColumn10.CellAppearance.TextHAlign = HAlign.Left;
			ultraGridColumn10.CellAppearance.TextVAlign = VAlign.Middle;
			if (ecCore.LangID != 1)
			{
				ultraGridColumn10.Width = beldaNor.Utils.ScaleX(50);
			}
			else
			{
				ultraGridColumn10.Width = beldaNor.Utils.ScaleX(60);
			}
			ultraGridColumn10.CellActivation = Activation.NoEdit;
			ultraGridColumn10.Header.Caption = beldaNor.CCaptions.GetCaption(2897);
			UltraGridColumn ultraGridColumn11 = ultraGridBand.Columns[10];
			ultraGridColumn11.CellAppearance.TextHAlign = HAlign.Left;
			ultraGridColumn11.CellAppearance.TextVAlign = VAlign.Middle;
			if (ecCore.LangID != 1)
			{
				ultraGridColumn11.Width = beldaNor.Utils.ScaleX(50);
			}
			else
			{
				ultraGridColumn11.Width = beldaNor.Utils.ScaleX(70);
			}
			ultraGridColumn11.CellActivation = Activation.NoEdit;
			ultraGridColumn11.Header.Caption = beldaNor.CCaptions.GetCaption(2898);
			UltraGridColumn ultraGridColumn12 = ultraGridBand.Columns[11];
			ultraGridColumn12.CellAppearance.TextHAlign = HAlign.Left;
			ultraGridColumn12.CellAppearance.TextVAlign = VAlign.Middle;
			if (ecCore.LangID != 1)
			{
				ultraGridColumn12.Width = beldaNor.Utils.ScaleX(50);
			}
			else
			{
				ultraGridColumn12.Width = beldaNor.Utils.ScaleX(70);
			}
			ultraGridColumn12.CellActivation = Activation.NoEdit;
			ultraGridColumn12.Header.Caption = beldaNor.CCaptions.GetCaption(2899);
			this.dgHistory.DisplayLayout.Override.HeaderAppearance.TextHAlign = HAlign.Center;
			this.dgHistory.DisplayLayout.Override.HeaderAppearance.TextVAlign = VAlign.Middle;
			this.dgHistory.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
			this.dgHistory.DisplayLayout.Override.RowSizing = RowSizing.Fixed;
			this.dgHistory.DisplayLayout.MaxColScrollRegions = 1;
			this.dgHistory.DisplayLayout.MaxRowScrollRegions = 2;
			this.dgHistory.DisplayLayout.Scrollbars = Scrollbars.Both;
			this.dgHistory.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
			this.dgHistory.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;
		}
		/// <summary>
		/// Rebuilds the table from ErrorHistory, keeping entries that match the type filter, the
		/// whole-day date range in the selected time zone and the search text.
		/// </summary>
		private void LoadGrid()
		{
			int num2;
			int num3;
			if (!this.m_loading)
			{
				int selectedItemValue = ((beldaNor.SListItem)this.cmbDataToDisplay.SelectedItem).Value;
				DateTime date = this.dateTimeFrom.Value;
				// The From value is cut to midnight and the To value to 23:59:59, so the range
				// covers both whole days whatever time the pickers hold.
				DateTime.TryParseExact(string.Format("{0}/{1}/{2} 00:00:00", date.Month, date.Day, date.Year), "M/d/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
				DateTime date2 = this.dateTimeTo.Value;
				DateTime.TryParseExact(string.Format("{0}/{1}/{2} 23:59:59", date2.Month, date2.Day, date2.Year), "M/d/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out date2);
				string caption = beldaNor.CCaptions.GetCaption(2861);
				string caption2 = beldaNor.CCaptions.GetCaption(2862);
				string caption3 = beldaNor.CCaptions.GetCaption(2906);
				string text = this.txtSearch.Text;
				beldaNor.Utils.SetCursor(Cursors.WaitCursor);
				this.dgHistory.BeginUpdate();
				this.m_dataTable.Clear();
				if (this.ErrorHistory != null)
				{
					// Walks from the last entry to the first, so rows are added in reverse file
					// order; the grid's sort indicators decide what is shown.
					int num = this.ErrorHistory.Length - 1;
					if (num >= 0)
					{
						do
						{
							frmSystemHistory.SErrHist sErrHist = this.ErrorHistory[num];
							if (sErrHist != null)
							{
								DateTime dateTime = TimeZoneInfo.ConvertTimeFromUtc(sErrHist.dateTime, (TimeZoneInfo)this.cmbTimeZone.SelectedItem);
								DateTime dateTime2 = dateTime;
								num2 = sErrHist.errorNumber;
								// Filter value 0 keeps everything, 1 keeps numbers 1000 and up, 2
								// keeps up to 399, 3 keeps 400 to 999. An entry numbered 450
								// passes only with 0 or 3.
								if ((selectedItemValue != 1 || num2 >= 1000) && (selectedItemValue != 2 || num2 <= 399) && (selectedItemValue != 3 || (num2 >= 400 && num2 <= 999)))
								{
									if (DateTime.Compare(dateTime, date) >= 0 && DateTime.Compare(dateTime2, date2) <= 0)
									{
										string errorMsg = this.AppMain.Controller.GetErrorMsg(sErrHist.errorNumber);
										// Empty search text keeps every row; otherwise the text
										// must occur, ignoring case, in the controller's message
										// for the number or in the function name.
										if (text.Length <= 0 || errorMsg.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0 || sErrHist.funcName.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0)
										{
											DataRow dataRow = this.m_dataTable.NewRow();
											dataRow["Date"] = dateTime2.ToString("yyyy/MM/dd");
											dataRow["Time"] = dateTime2.ToString("HH:mm:ss:fff");
											dataRow["Number"] = sErrHist.errorNumber;
											num3 = sErrHist.errorNumber;
											// Type uses the same bands as the filter: below 400,
											// 400 to 999, and 1000 or more, each with its own
											// caption.
											if (num3 < 400)
											{
												dataRow["Type"] = caption2;
											}
											else if (num3 < 1000)
											{
												dataRow["Type"] = caption3;
											}
											else
											{
												dataRow["Type"] = caption;
											}
											dataRow["Message"] = errorMsg;
											dataRow["Function"] = sErrHist.funcName;
											int lineNumber = sErrHist.lineNumber;
											// A line number of 0, and robot or axis values of 0 or
											// less, leave the cell empty.
											if (lineNumber != 0)
											{
												dataRow["Line"] = lineNumber;
											}
											int robot = sErrHist.robot;
											if (robot > 0)
											{
												dataRow["Robot"] = robot;
											}
											int axis = sErrHist.axis;
											if (axis > 0)
											{
												dataRow["Axis"] = axis;
											}
											dataRow["Task"] = sErrHist.task;
											dataRow["Code1"] = sErrHist.code1.ToString();
											dataRow["Code2"] = sErrHist.code2.ToString();
											this.m_dataTable.Rows.Add(dataRow);
										}
									}
								}
							}
							num--;
						}
						while (num >= 0);
					}
				}
				this.dgHistory.EndUpdate();
				int num4 = 0;
				int count = this.dgHistory.DisplayLayout.Bands[0].Columns.Count;
				if (0 < count)
				{
					do
					{
						// Each column's SortIndicator is assigned its own current value once the
						// rows are in.
						this.dgHistory.DisplayLayout.Bands[0].Columns[num4].SortIndicator = this.dgHistory.DisplayLayout.Bands[0].Columns[num4].SortIndicator;
						num4++;
					}
					while (num4 < count);
				}
				beldaNor.Utils.SetCursor(Cursors.Default);
			}
		}
		private void frmSystemHistory_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			// Cancelling keeps the form out of its question-mark help mode, so the button opens
			// the help topic directly.
			e.Cancel = true;
			this.AppMain.ShowHelp(EHelpID.ViewSystemHistory);
		}
		private void frmSystemHistory_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			this.AppMain.ShowHelp(EHelpID.ViewSystemHistory);
		}
		/// <summary>
		/// The order matters: m_loading guards the events raised while the time zone, grid and
		/// dates are set up, and the time zone must be selected before the import converts the
		/// file's times.
		/// </summary>
		private void frmSystemHistory_Load(object sender, EventArgs e)
		{
			this.m_loading = true;
			base.AcceptButton = this.btnRefresh;
			beldaNor.CCaptions.LoadCaptions(base.Controls);
			base.Text = beldaNor.CCaptions.GetCaption(994);
			int langID = ecCore.LangID;
			// Per LangID value, labels and inputs are moved by fixed pixel offsets, and for one
			// value the form and its minimum width grow by 24.
			if (langID <= 2)
			{
				if (langID == 0)
				{
					if (this.AppMain.Preferences.Language.DefaultLangID == 1)
					{
						this.cmbDataToDisplay.Left = 110;
						this.txtSearch.Left = 110;
					}
				}
				else if (langID == 1)
				{
					this.cmbDataToDisplay.Left = 82;
					this.lblFrom.Left = 218;
					this.lblTo.Left = 390;
					this.dateTimeFrom.Left = 280;
					this.dateTimeTo.Left = 452;
					this.txtSearch.Left = 128;
					this.btnRefresh.Left = this.btnRefresh.Left + 24;
					this.lblTimeZone.Left = this.lblTimeZone.Left + 24;
					this.cmbTimeZone.Left = this.cmbTimeZone.Left + 24;
					base.Width = base.Width + 24;
					this.MinimumSize = new Size(this.MinimumSize.Width + 24, this.MinimumSize.Height);
				}
				else if (langID == 2)
				{
					this.cmbDataToDisplay.Left = 120;
					this.txtSearch.Left = 120;
					this.txtSearch.Width = 260;
					this.lblTimeZone.Left = this.lblTo.Left;
				}
			}
			else if (langID == 3)
			{
				int num;
				if (beldaNor.Utils.ScaleFactorX == 1f)
				{
					num = 112;
				}
				else
				{
					num = 116;
				}
				this.cmbDataToDisplay.Left = num;
				this.txtSearch.Left = num;
				this.txtSearch.Width = 260;
				this.lblFrom.Left = 260;
				this.dateTimeTo.Left = 416;
				this.cmbTimeZone.Left = this.cmbTimeZone.Left + 10;
				this.cmbTimeZone.Width = this.cmbTimeZone.Width - 10;
			}
			else if (langID == 4 || langID == 5)
			{
				this.cmbDataToDisplay.Left = this.cmbDataToDisplay.Left - 20;
				this.txtSearch.Left = this.txtSearch.Left - 20;
				this.lblFrom.Left = this.lblFrom.Left - 28;
				this.dateTimeFrom.Left = this.dateTimeFrom.Left - 20;
				this.lblTo.Left = this.lblTo.Left - 20;
				this.lblTimeZone.Left = this.lblTo.Left;
			}
			ReadOnlyCollection<TimeZoneInfo> systemTimeZones = TimeZoneInfo.GetSystemTimeZones();
			this.cmbTimeZone.DataSource = systemTimeZones;
			int num2 = 0;
			int count = this.cmbTimeZone.Items.Count;
			while (num2 < count)
			{
				// The local zone is preselected; if no entry equals it, no zone is selected.
				if (((TimeZoneInfo)this.cmbTimeZone.Items[num2]).Equals(TimeZoneInfo.Local))
				{
					this.cmbTimeZone.SelectedIndex = num2;
					break;
				}
				num2++;
			}
			beldaNor.Utils.MyPerformScaling(this);
			if (this.AppMain.MainForm.Visible)
			{
				this.AppMain.CenterOnMainForm(this);
			}
			else
			{
				beldaNor.Utils.CenterOnScreen(this);
			}
			this.InitGrid();
			// Cleared before the first import so a failed export leaves an empty grid instead of
			// stale data.
			this.ErrorHistory = null;
			this.m_datesSet = false;
			this.ImportErrorDataFromController();
			this.cmbDataToDisplay.Items.Add(new beldaNor.SListItem(beldaNor.CCaptions.GetCaption(2858), 0));
			this.cmbDataToDisplay.Items.Add(new beldaNor.SListItem(beldaNor.CCaptions.GetCaption(2859), 1));
			this.cmbDataToDisplay.Items.Add(new beldaNor.SListItem(beldaNor.CCaptions.GetCaption(2860), 2));
			this.cmbDataToDisplay.Items.Add(new beldaNor.SListItem(beldaNor.CCaptions.GetCaption(2896), 3));
			this.m_loading = false;
			// With m_loading now false, this selection raises SelectedIndexChanged and performs
			// the first LoadGrid.
			this.cmbDataToDisplay.SelectedIndex = 0;
			// Called directly because no Resize event may fire after scaling and centering.
			this.frmSystemHistory_Resize(this, null);
			beldaNor.Utils.SetCursor(Cursors.Default);
		}
		private void cmbDataToDisplay_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.LoadGrid();
		}
		private void dateTimeFrom_ValueChanged(object sender, EventArgs e)
		{
			this.LoadGrid();
		}
		private void dateTimeTo_ValueChanged(object sender, EventArgs e)
		{
			this.LoadGrid();
		}
		private void btnRefresh_Click(object sender, EventArgs e)
		{
			beldaNor.Utils.SetCursor(Cursors.WaitCursor);
			this.ImportErrorDataFromController();
			// The import runs before LoadGrid so the rebuilt rows come from the freshly exported
			// file.
			this.LoadGrid();
		}
		/// <summary>
		/// Keeps a 10-pixel margin right and below the grid. With a 784 by 462 client area and the
		/// grid at 8, 76, it becomes 766 wide and 376 high.
		/// </summary>
		private void frmSystemHistory_Resize(object sender, EventArgs e)
		{
			Rectangle clientRectangle = base.ClientRectangle;
			int num = -10 - this.dgHistory.Top;
			this.dgHistory.Height = clientRectangle.Height + num;
			int num2 = -10 - this.dgHistory.Left;
			this.dgHistory.Width = base.ClientRectangle.Width + num2;
		}
		private void dgHistory_InitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			// Header clicks sort, and several columns can be sorted at once.
			e.Layout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
		}
		private void frmSystemHistory_FormClosed(object sender, FormClosedEventArgs e)
		{
			this.SystemHistory.SetClosed();
			this.AppMain.MainForm.Focus();
		}
		private void cmbTimeZone_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.LoadGrid();
		}
		/// <summary>
		/// One parsed history line, with members in the file's field order; the time is in UTC. A
		/// class, so array slots can be null, which LoadGrid checks.
		/// </summary>
		public class SErrHist
		{
			public DateTime dateTime;
			public int errorNumber;
			public int lineNumber;
			public int robot;
			public int axis;
			public string funcName;
			public int task;
			public int code1;
			public int code2;
		}
	}
}

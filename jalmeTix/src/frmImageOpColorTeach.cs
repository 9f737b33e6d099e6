/*
 * Edits the colour models of a CImageOp through a dialog grid that has one row per model, showing
 * a name, a colour swatch, a value text and a tolerance text. The caller sets ImageOp before the
 * form loads. Load caches the colour mode, fills the grid from the models and subscribes to the
 * vision object's DataChanged event, so a mode switch rewrites the texts in the new format. Grid
 * row i is kept paired with model i. Add, Delete and Teach change the grid and the model together.
 * A typed key is filtered, then the edited text is checked before the cell updates and written to
 * the current model after. Close parses every row back into the models and shuts the dialog only
 * when all rows parse. Row 0 has no tolerance and cannot be deleted.
 */
namespace jalmeTix
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win;
	using beldaNor;

	internal class frmImageOpColorTeach : System.Windows.Forms.Form
	{
		private ecButton btnClose;
		private ecButton btnTeach;
		private ecButton btnDelete;
		private ecButton btnAdd;
		private ecGroupBox gboxSamples;
		private Infragistics.Win.UltraWinGrid.UltraGrid dgSamples;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Cached colour mode that decides whether texts are parsed and swatches painted as RGB or
		/// HSV. m_vision_DataChanged compares it with ImageOp.ColorMode to detect a switch.
		/// </summary>
		private CVisionObject.EColorMode m_colorMode;
		/// <summary>
		/// Must be assigned before the form loads, because Load, InitGrid and every handler
		/// dereference it.
		/// </summary>
		public CImageOp ImageOp;

		#region Constructor and Destructor
		public frmImageOpColorTeach()
		{
			try
			{
				InitializeComponent();			
			}
			catch
			{ 
				// Releases what InitializeComponent created before the exception is rethrown.
				base.Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// The designer container is disposed only on an explicit Dispose; the base form then
		/// disposes its child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region InitializeComponent
		/// <summary>
		/// Lays out four buttons to the right of a grid inside a group box. It wires every grid
		/// event and the Load and FormClosed handlers. With StartPosition set to Manual, the form
		/// opens at its Location property.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			this.btnClose = new beldaNor.ecButton();
			this.btnTeach = new beldaNor.ecButton();
			this.btnDelete = new beldaNor.ecButton();
			this.btnAdd = new beldaNor.ecButton();
			this.gboxSamples = new beldaNor.ecGroupBox();
			this.dgSamples = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.gboxSamples.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgSamples)).BeginInit();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.CaptionID = 14;
			this.btnClose.Location = new System.Drawing.Point(368, 13);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.TabIndex = 9;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnTeach
			// 
			this.btnTeach.CaptionID = 3644;
			this.btnTeach.Location = new System.Drawing.Point(368, 125);
			this.btnTeach.Name = "btnTeach";
			this.btnTeach.Size = new System.Drawing.Size(80, 24);
			this.btnTeach.TabIndex = 8;
			this.btnTeach.Text = "&Teach";
			this.btnTeach.UseVisualStyleBackColor = true;
			this.btnTeach.Click += new System.EventHandler(this.btnTeach_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.CaptionID = 3643;
			this.btnDelete.Location = new System.Drawing.Point(368, 85);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(80, 24);
			this.btnDelete.TabIndex = 7;
			this.btnDelete.Text = "&Delete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.CaptionID = 3642;
			this.btnAdd.Location = new System.Drawing.Point(368, 49);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(80, 24);
			this.btnAdd.TabIndex = 6;
			this.btnAdd.Text = "&Add";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// gboxSamples
			// 
			this.gboxSamples.CaptionID = 3650;
			this.gboxSamples.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.dgSamples});
			this.gboxSamples.Location = new System.Drawing.Point(8, 5);
			this.gboxSamples.Name = "gboxSamples";
			this.gboxSamples.Size = new System.Drawing.Size(344, 148);
			this.gboxSamples.TabIndex = 5;
			this.gboxSamples.TabStop = false;
			this.gboxSamples.Text = "Filter Colors";
			// 
			// dgSamples
			// 
			appearance1.BackColor = System.Drawing.SystemColors.Window;
			appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.dgSamples.DisplayLayout.Appearance = appearance1;
			this.dgSamples.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.dgSamples.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance2.BorderColor = System.Drawing.SystemColors.Window;
			this.dgSamples.DisplayLayout.GroupByBox.Appearance = appearance2;
			appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
			this.dgSamples.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
			this.dgSamples.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.dgSamples.DisplayLayout.GroupByBox.Hidden = true;
			appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance4.BackColor2 = System.Drawing.SystemColors.Control;
			appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
			this.dgSamples.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
			this.dgSamples.DisplayLayout.MaxColScrollRegions = 1;
			this.dgSamples.DisplayLayout.MaxRowScrollRegions = 1;
			appearance5.BackColor = System.Drawing.SystemColors.Window;
			appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.dgSamples.DisplayLayout.Override.ActiveCellAppearance = appearance5;
			appearance6.BackColor = System.Drawing.SystemColors.Highlight;
			appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.dgSamples.DisplayLayout.Override.ActiveRowAppearance = appearance6;
			this.dgSamples.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.dgSamples.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance7.BackColor = System.Drawing.SystemColors.Window;
			this.dgSamples.DisplayLayout.Override.CardAreaAppearance = appearance7;
			appearance8.BorderColor = System.Drawing.Color.Silver;
			appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.dgSamples.DisplayLayout.Override.CellAppearance = appearance8;
			this.dgSamples.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.dgSamples.DisplayLayout.Override.CellPadding = 0;
			appearance9.BackColor = System.Drawing.SystemColors.Control;
			appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance9.BorderColor = System.Drawing.SystemColors.Window;
			this.dgSamples.DisplayLayout.Override.GroupByRowAppearance = appearance9;
			appearance10.TextHAlignAsString = "Left";
			this.dgSamples.DisplayLayout.Override.HeaderAppearance = appearance10;
			this.dgSamples.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.Select;
			this.dgSamples.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance11.BackColor = System.Drawing.SystemColors.Window;
			appearance11.BorderColor = System.Drawing.Color.Silver;
			this.dgSamples.DisplayLayout.Override.RowAppearance = appearance11;
			this.dgSamples.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
			this.dgSamples.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
			this.dgSamples.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.dgSamples.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.dgSamples.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.dgSamples.Location = new System.Drawing.Point(12, 24);
			this.dgSamples.Name = "dgSamples";
			this.dgSamples.Size = new System.Drawing.Size(316, 112);
			this.dgSamples.TabIndex = 0;
			this.dgSamples.Text = "ultraGrid1";
			this.dgSamples.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.dgSamples_AfterCellUpdate);
			this.dgSamples.AfterRowActivate += new System.EventHandler(this.dgSamples_AfterRowActivate);
			this.dgSamples.BeforeRowActivate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.dgSamples_BeforeRowActivate);
			this.dgSamples.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.dgSamples_CellChange);
			this.dgSamples.BeforeCellActivate += new Infragistics.Win.UltraWinGrid.CancelableCellEventHandler(this.dgSamples_BeforeCellActivate);
			this.dgSamples.BeforeCellDeactivate += new System.ComponentModel.CancelEventHandler(this.dgSamples_BeforeCellDeactivate);
			this.dgSamples.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.dgSamples_BeforeEnterEditMode);
			this.dgSamples.BeforeRowDeactivate += new System.ComponentModel.CancelEventHandler(this.dgSamples_BeforeRowDeactivate);
			this.dgSamples.BeforeCellUpdate += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.dgSamples_BeforeCellUpdate);
			this.dgSamples.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgSamples_KeyPress);
			// 
			// frmImageOpColorTeach
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(457, 161);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnClose,
																		  this.btnTeach,
																		  this.btnDelete,
																		  this.btnAdd,
																		  this.gboxSamples});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmImageOpColorTeach";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Teach Filter Colors";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmImageOpColorTeach_FormClosed);
			this.Load += new System.EventHandler(this.frmImageOpColorTeach_Load);
			this.gboxSamples.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgSamples)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Builds a four-column string table, binds it to the grid, then adds one row per model.
		/// The column order Name, Color, Value, Tolerance fixes the indices 0 to 3 that every
		/// handler tests. The Color column holds no text; its cell back colour shows the model
		/// colour. Name and Color are disabled, so only Value and Tolerance can be edited.
		/// </summary>
		private void InitGrid()
		{
			Infragistics.Win.Appearance headerAppearance;
			Infragistics.Win.Appearance cellAppearance;

			beldaNor.Utils.InitGridAppearance(this.dgSamples);

			DataTable dataTable;
			DataColumn dataColumn;
			
			dataTable = new DataTable("TableSamples");

			dataColumn = new DataColumn("Name", typeof(string));
			dataTable.Columns.Add(dataColumn);

			dataColumn = new DataColumn("Color", typeof(string));
			dataTable.Columns.Add(dataColumn);

			dataColumn = new DataColumn("Value", typeof(string));
			dataTable.Columns.Add(dataColumn);

			dataColumn = new DataColumn("Tolerance", typeof(string));
			dataTable.Columns.Add(dataColumn);

			// The band's columns come from this table, so Bands[0].Columns[0..3] exist only after
			// the data source is set.
			this.dgSamples.DataSource = dataTable;

			UltraGridBand dgBand;
			UltraGridColumn dgColumn;

			dgBand = this.dgSamples.DisplayLayout.Bands[0];

			headerAppearance = new Infragistics.Win.Appearance();
			headerAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
			headerAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;

			cellAppearance = new Infragistics.Win.Appearance();
			cellAppearance.TextHAlign = Infragistics.Win.HAlign.Left;
			cellAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;

			dgColumn = dgBand.Columns[0];
			dgColumn.CellAppearance = cellAppearance;
			dgColumn.Width = beldaNor.Utils.ScaleX(90);
			dgColumn.CellActivation = Activation.Disabled;
			dgColumn.Header.Caption = beldaNor.CCaptions.GetCaption(3646);
			dgColumn.MaxLength = 16;

			dgColumn = dgBand.Columns[1];
			dgColumn.Width = beldaNor.Utils.ScaleX(56);
			dgColumn.CellActivation = Activation.Disabled;
			dgColumn.Header.Caption = beldaNor.CCaptions.GetCaption(3647);

			dgColumn = dgBand.Columns[2];
			dgColumn.CellAppearance = cellAppearance;
			dgColumn.Width = beldaNor.Utils.ScaleX(80);
			dgColumn.CellActivation = Activation.AllowEdit;
			dgColumn.Header.Caption = String.Format(beldaNor.CCaptions.GetCaption(3648), (m_colorMode == CVisionObject.EColorMode.RGB)? "RGB": "HSV");
			// Eleven characters fit three three-digit parts and two commas, as in "255,255,255".
			dgColumn.MaxLength = 11;

			dgColumn = dgBand.Columns[3];
			dgColumn.CellAppearance = cellAppearance;
			dgColumn.Width = beldaNor.Utils.ScaleX(70);
			dgColumn.CellActivation = Activation.AllowEdit;
			dgColumn.Header.Caption = beldaNor.CCaptions.GetCaption(3651);
			dgColumn.MaxLength = 11;

			this.dgSamples.DisplayLayout.Override.HeaderAppearance = headerAppearance;
			this.dgSamples.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;

			this.dgSamples.DisplayLayout.MaxColScrollRegions = 1;
			this.dgSamples.DisplayLayout.MaxRowScrollRegions = 1;
			this.dgSamples.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
			this.dgSamples.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
			this.dgSamples.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
			this.dgSamples.DisplayLayout.Override.SelectTypeCol = SelectType.None;
			this.dgSamples.DisplayLayout.Override.SelectTypeRow = SelectType.None;
			this.dgSamples.DisplayLayout.Override.SelectTypeCell = SelectType.None;
			this.dgSamples.DisplayLayout.Override.RowSizing = RowSizing.Fixed;
			this.dgSamples.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Vertical;
			this.dgSamples.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;

			// With the built-in active row look cleared, the row highlight is painted per cell in
			// the row and cell activation handlers.
			this.dgSamples.DisplayLayout.Override.ActiveRowAppearance = null;
			this.dgSamples.DisplayLayout.Override.ActiveCellAppearance = null;

			this.dgSamples.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;


			int i;
			DataRow dataRow;

			for (i=0; i<this.ImageOp.NumOfModels; i++)
			{
				dataRow = dataTable.NewRow();
				// The colour is one packed int that is read as RGB or HSV according to
				// m_colorMode.
				int color = this.ImageOp.get_ModelColor(i);

				// Row 0 gets its own caption; the other rows are named by their index.
				if (i == 0)
					dataRow["Name"] = beldaNor.CCaptions.GetCaption(3653);
				else
					dataRow["Name"] = String.Format(beldaNor.CCaptions.GetCaption(3652), i);

				dataRow["Value"] = ImageOp.GetColorValueText(color);

				if (i == 0)
					dataRow["Tolerance"] = "N/A";
				else
					dataRow["Tolerance"] = ImageOp.GetColorToleranceText(ImageOp[i]);

				dataTable.Rows.Add(dataRow);

				Color c;
				if (m_colorMode == CVisionObject.EColorMode.RGB)
					c = beldaNor.Utils.ColorFromRGB(color);
				else
					c = beldaNor.Utils.ColorFromHSV(color);

				// The row just added is reached as grid row i because rows are appended in model
				// order.
				this.dgSamples.Rows[i].Cells[1].Appearance.BackColor = c;
			}					
		}

		/// <summary>
		/// Runs on every DataChanged raised by ImageOp.Vision while the form is open.
		/// </summary>
		private void m_vision_DataChanged(object sender, CVision.DataChangedEventArgs e)
		{
			UltraGridBand dgBand;
			UltraGridColumn dgColumn;
			DataTable dataTable = null;
			DataRow dataRow = null;
			int i;	
			string color;

			// Only a colour mode change is handled; the value and tolerance texts are rebuilt in
			// the new mode's format.
			if (m_colorMode != this.ImageOp.ColorMode)
			{
				m_colorMode = this.ImageOp.ColorMode;

				dataTable = (DataTable)this.dgSamples.DataSource;

				// Leaves edit mode first so an open editor does not hold text in the old format
				// while the cells are rewritten.
				if (this.dgSamples.ActiveCell != null)
					this.dgSamples.PerformAction(UltraGridAction.ExitEditMode, false, false);

				// Relies on the table holding one row per model, which InitGrid and the Add and
				// Delete handlers maintain.
				for (i=0; i<ImageOp.NumOfModels; i++)
				{
					dataRow = dataTable.Rows[i];

					// Each pass makes model i current, so the last model is left current when the
					// loop ends.
					ImageOp.CurrentModel = i;

					dataRow["Value"] = ImageOp.GetColorValueText(ImageOp.get_ModelColor(i));
					dataRow["Tolerance"] = ImageOp.GetColorToleranceText(ImageOp[i]);
				}

				dgBand = this.dgSamples.DisplayLayout.Bands[0];
				dgColumn = dgBand.Columns[2];

				if (m_colorMode == CVisionObject.EColorMode.RGB)
					color = "RGB";
				else
					color = "HSV";

				dgColumn.Header.Caption = String.Format(beldaNor.CCaptions.GetCaption(3648), color);
			}
		}

		private void frmImageOpColorTeach_Load(object sender, System.EventArgs e)
		{
			beldaNor.CCaptions.LoadCaptions(this.Controls);
			this.Text = beldaNor.CCaptions.GetCaption(3649);

			// Escape now runs btnClose_Click, so it also writes the rows back and leaves the
			// dialog open when a row fails to parse.
			this.CancelButton = this.btnClose;
			this.Text = String.Format("{0} - [{1}]", beldaNor.CCaptions.GetCaption(3650), this.ImageOp.Name);
			// m_colorMode must be set before InitGrid, which reads it for the value header and the
			// swatch colours.
			this.m_colorMode = this.ImageOp.ColorMode;

			this.InitGrid();

			// Delete starts enabled only if a row above 0 is active; Teach is enabled whenever at
			// least one row exists.
			this.btnDelete.Enabled = (this.dgSamples.ActiveRow != null && this.dgSamples.ActiveRow.Index > 0) ? true : false;
			this.btnTeach.Enabled = (this.dgSamples.Rows.Count > 0) ? true : false;

			// Paired with the removal in frmImageOpColorTeach_FormClosed; without it
			// ImageOp.Vision keeps calling this form after it closes.
			ImageOp.Vision.DataChanged += new CVision.DataChangedEventHandler(m_vision_DataChanged);

			Utils.MyPerformScaling(this);
		}

		/// <summary>
		/// Appends a model and its grid row at index p, which is the old row count, so the pairing
		/// of row and model stays intact.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			int p = this.dgSamples.Rows.Count;
			// The model count grows first so that index p exists before it is made current. With 3
			// rows, NumOfModels becomes 4 and model 3 is current.
			this.ImageOp.NumOfModels = p + 1;
			this.ImageOp.CurrentModel = p;

			DataRow dataRow;
			DataTable dataTable = (DataTable)this.dgSamples.DataSource;

			dataRow = dataTable.NewRow();

			// The name uses p as its number, matching the renumbering that btnDelete_Click
			// applies.
			dataRow["Name"] = String.Format(beldaNor.CCaptions.GetCaption(3652), p);
			dataRow["Value"] = "0,0,0";
			// A new row shows the default tolerance, while its value text starts as "0,0,0".
			dataRow["Tolerance"] = ImageOp.GetColorToleranceText(this.ImageOp.DefaultModelColorTol);

			dataTable.Rows.Add(dataRow);

			int color = ImageOp.ModelColor;

			Color c;
			if (m_colorMode == CVisionObject.EColorMode.RGB)
				c = beldaNor.Utils.ColorFromRGB(color);
			else
				c = beldaNor.Utils.ColorFromHSV(color);

			// The swatch takes the model's current colour, not the "0,0,0" text written above.
			this.dgSamples.Rows[p].Cells[1].Appearance.BackColor = c;
			// Activating the new row runs the row activation handlers, which paint its highlight.
			this.dgSamples.ActiveRow = this.dgSamples.Rows[p];

			btnDelete.Enabled = true;
			btnTeach.Enabled = true;
		}

		/// <summary>
		/// Writes each row's tolerance and colour into the model with the same index, in row order,
		/// and closes only after every row has parsed.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			int i;
			string s;
			DataRow dataRow;
			DataTable dataTable = null;

			// hsv receives the parsed colour in both modes.
			int hsv = 0, tolerance = 0;
			bool ok = false;

			dataTable = (DataTable)this.dgSamples.DataSource;

			for (i=0; i<dataTable.Rows.Count; i++)
			{
				dataRow = dataTable.Rows[i];

				// ModelColorTol and ModelColor act on ImageOp.CurrentModel, so it must be set to
				// the row index before either is written.
				ImageOp.CurrentModel = i;

				// Row 0 has no tolerance ("N/A"), so only rows from 1 on are parsed for one.
				if (i > 0)
				{
					s = (string)dataRow["Tolerance"];

					// A row that fails to parse stops the loop and leaves the dialog open; rows
					// before it have already been written to ImageOp.
					if (ImageOp.ParseModelColorTolerance(s, ref tolerance))
						ImageOp.ModelColorTol = tolerance;
					else
						return;
				}

				s = (string)dataRow["Value"];

				if(this.m_colorMode == CVisionObject.EColorMode.HSV)
					ok = beldaNor.Utils.ParseHSV(s, ref hsv);
				else
					ok = beldaNor.Utils.ParseRGB(s, ref hsv);

				if (!ok)
					return;

				// The colour is written only after the row's tolerance, if it has one, and its
				// value have both parsed.
				ImageOp.ModelColor = hsv;			
			}
			
			this.Close();			
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{

			// Delete is enabled only for rows above 0 (see dgSamples_AfterRowActivate), so row 0
			// is never removed here.
			int p = this.dgSamples.ActiveRow.Index;			
			// The confirmation text is formatted with the row index p.
			if (beldaNor.Utils.AskYesNo(String.Format(beldaNor.CCaptions.GetCaption(3654), p)) == DialogResult.Yes)
			{
				DataTable dataTable = (DataTable)this.dgSamples.DataSource;
				// The grid row and the model are both removed at index p, which keeps grid row i
				// paired with model i.
				dataTable.Rows.RemoveAt(p);

				// Removing the model at the same index shifts later models down, just as the table
				// rows shift.
				ImageOp.DeleteColorModel(p);
			
				// Row 0 always remains, so both buttons are enabled here. Setting ActiveRow below
				// lets dgSamples_AfterRowActivate recheck Delete for the row that becomes active.
				btnDelete.Enabled = (this.dgSamples.Rows.Count > 0) ? true : false;
				btnTeach.Enabled = (this.dgSamples.Rows.Count > 0) ? true : false;

				int i;
				DataRow dataRow;

				// Renumbers from 1 so each name again shows its row index; row 0 keeps its own
				// caption. Deleting row 2 of four renames rows 2 and 3 as 2 and 3.
				for (i=1; i<dataTable.Rows.Count; i++)
				{
					dataRow = dataTable.Rows[i];
					dataRow["Name"] = String.Format(beldaNor.CCaptions.GetCaption(3652), i);
				}

				int index;

				// Keeps the same position active, or the new last row when the last one was
				// deleted: deleting index 2 of 3 rows activates index 1.
				if (p < this.dgSamples.Rows.Count)
					index = p;
				else
					index = p - 1;

				this.dgSamples.ActiveRow = this.dgSamples.Rows[index];
			}

		}

		/// <summary>
		/// Assumes an active row, since Teach is enabled only when rows exist.
		/// </summary>
		private void btnTeach_Click(object sender, System.EventArgs e)
		{
			int row = this.dgSamples.ActiveRow.Index;

			DataRow dataRow;
			DataTable dataTable = (DataTable)this.dgSamples.DataSource;
			dataRow = dataTable.Rows[row];

			// Teach and ModelColor act on the current model, so the active row is made current
			// first.
			ImageOp.CurrentModel = row;
			// Teach sets the current model's colour; the Value text and swatch are then refreshed
			// from ModelColor.
			ImageOp.Teach();

			int color = ImageOp.ModelColor;

			// Only the value is refreshed; the row's tolerance text is left as it was.
			dataRow["Value"] = ImageOp.GetColorValueText(color);

			Color c;
			if (this.m_colorMode == CVisionObject.EColorMode.RGB)
				c = beldaNor.Utils.ColorFromRGB(color);
			else
				c = beldaNor.Utils.ColorFromHSV(color);

			this.dgSamples.Rows[row].Cells[1].Appearance.BackColor = c;

			this.ImageOp.ModelChanged = true;
		}

		/// <summary>
		/// Paints the highlight by hand because InitGrid cleared the grid's own active row
		/// appearance.
		/// </summary>
		private void dgSamples_BeforeRowActivate(object sender, RowEventArgs e)
		{
			// Column 1 is left out so the colour swatch stays visible on the active row.
			e.Row.Cells[0].Appearance.BackColor = SystemColors.Highlight;
			e.Row.Cells[2].Appearance.BackColor = SystemColors.Highlight;
			e.Row.Cells[3].Appearance.BackColor = SystemColors.Highlight;
		}

		/// <summary>
		/// Removes the highlight from the row being left, resetting its three text cells to white.
		/// </summary>
		private void dgSamples_BeforeRowDeactivate(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.dgSamples.ActiveRow.Cells[0].Appearance.BackColor = Color.White;
			this.dgSamples.ActiveRow.Cells[2].Appearance.BackColor = Color.White;
			this.dgSamples.ActiveRow.Cells[3].Appearance.BackColor = Color.White;
		}

		private void dgSamples_BeforeCellActivate(object sender, CancelableCellEventArgs e)
		{
			int index = e.Cell.Column.Index;

			// The cell being edited turns white; dgSamples_BeforeCellDeactivate puts the highlight
			// back.
			if (index == 2 || index == 3)
				e.Cell.Appearance.BackColor = Color.White;
		}

		private void dgSamples_BeforeCellDeactivate(object sender, System.ComponentModel.CancelEventArgs e)
		{
			int index = this.dgSamples.ActiveCell.Column.Index;

			if (index == 2 || index == 3)
				this.dgSamples.ActiveCell.Appearance.BackColor = SystemColors.Highlight;
		}

		/// <summary>
		/// Cancelling here rejects text that does not parse, so dgSamples_AfterCellUpdate writes
		/// only parseable values to ImageOp.
		/// </summary>
		private void dgSamples_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
		{
			string s = null;
			bool ok;
			int tolerance = 0;
			int i = 0;

			int index = e.Cell.Column.Index;

			// Row 0's tolerance is skipped: it holds "N/A", and dgSamples_BeforeEnterEditMode
			// stops it from being edited.
			int r = this.dgSamples.ActiveRow.Index;

			if (index == 2)
			{
				// An emptied cell arrives as DBNull; it is parsed as an empty string so the parser
				// rejects it.
				if (System.Convert.IsDBNull(e.NewValue))
					s = "";
				else
					s = (string)e.NewValue;

				if(this.m_colorMode == CVisionObject.EColorMode.HSV)
					ok = beldaNor.Utils.ParseHSV(s, ref i);
				else
					ok = beldaNor.Utils.ParseRGB(s, ref i);

				if (!ok)
					e.Cancel = true;
			}
			else if (index == 3)
			{
				if (e.Cell.Row.Index > 0)
				{
					if (!ImageOp.ParseModelColorTolerance(System.Convert.IsDBNull(e.NewValue) ? "" : (string)e.NewValue, ref tolerance))
						e.Cancel = true;
				}
			}
		}

		private void dgSamples_CellChange(object sender, CellEventArgs e)
		{
			int index = e.Cell.Column.Index;

			if (index == 1)
				this.ImageOp.Changed = true;
		}

		/// <summary>
		/// Writes an accepted edit straight into the model for the active row and repaints the
		/// swatch when the value changes.
		/// </summary>
		private void dgSamples_AfterCellUpdate(object sender, CellEventArgs e)
		{
			bool ok = false;
			Color c = Color.Black;
			int hsv = 0;
			int t = 0;

			int index = e.Cell.Column.Index;
	
			int r = this.dgSamples.ActiveRow.Index;

			// The row being edited is made current before its colour or tolerance is written.
			ImageOp.CurrentModel = r;

			// The text has already passed dgSamples_BeforeCellUpdate; it is parsed again here to
			// get the number to store and the swatch colour.
			if (index == 2)
			{
				if (m_colorMode == CVisionObject.EColorMode.HSV)
				{
					ok = Utils.ParseHSV((string)e.Cell.Value, ref hsv);
					if (ok)
						c = Utils.ColorFromHSV(hsv);
				}
				else
				{
					ok = Utils.ParseRGB((string)e.Cell.Value, ref hsv);
					if (ok)
						c = Utils.ColorFromRGB(hsv);
				}

				if (ok)
				{
					// ModelColor acts on the model made current above, so the edit lands in model
					// r.
					this.ImageOp.ModelColor = hsv;
					this.ImageOp.Changed = true;
					this.dgSamples.Rows[r].Cells[1].Appearance.BackColor = c;
				}
			}
			else if (index == 3)
			{
				// Row 0 never writes a tolerance, matching the way btnClose_Click skips it.
				if (e.Cell.Row.Index > 0)
				{
					if (ImageOp.ParseModelColorTolerance((string)e.Cell.Value, ref t))
					{
						this.ImageOp.ModelColorTol = t;
						this.ImageOp.Changed = true;
					}
				}
			}
		}

		/// <summary>
		/// Delete is allowed only for rows above 0, which is the guard that btnDelete_Click relies
		/// on.
		/// </summary>
		private void dgSamples_AfterRowActivate(object sender, System.EventArgs e)
		{
			this.btnDelete.Enabled = (this.dgSamples.ActiveRow.Index > 0) ? true : false;
		}

		private void dgSamples_BeforeEnterEditMode(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Row 0 has no tolerance, so its tolerance cell never opens for editing.
			if (this.dgSamples.ActiveRow.Index == 0 && this.dgSamples.ActiveCell.Column.Index == 3)
				e.Cancel = true;
		}

		/// <summary>
		/// Filters typed characters for the active cell before they reach the editor; any key not
		/// let through is dropped.
		/// </summary>
		private void dgSamples_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			string keyChar = e.KeyChar.ToString();
					
			// With no cell active there is no column to filter for, so the key passes unchanged.
			if (this.dgSamples.ActiveCell == null)
				return;

			switch(e.KeyChar)
			{
				// Control characters for copy, paste, cut and backspace pass through unfiltered;
				// pasted text is still checked in dgSamples_BeforeCellUpdate.
				case (char)3:	// Ctrl+C
				case (char)8:	// Backspace
				case (char)22:	// Ctrl+V
				case (char)24:	// Ctrl+X
					return;
			}

			int index = this.dgSamples.ActiveCell.Column.Index;
			if (index == 2)
			{
				// Setting KeyChar to 0 drops the key. The value cell takes digits and commas only.
				if(!char.IsDigit(e.KeyChar) && keyChar != ",")
					e.KeyChar = (char)0;
			}
			else if (index == 3)
			{
				if(!char.IsDigit(e.KeyChar))
				{
					// The tolerance cell takes a comma only in HSV mode.
					if (!(this.m_colorMode == CVisionObject.EColorMode.HSV && keyChar == ","))
						e.KeyChar = (char)0;
				}
			}
		}

		/// <summary>
		/// A new delegate over the same method compares equal to the one added in Load, so this
		/// removes that subscription.
		/// </summary>
		private void frmImageOpColorTeach_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			ImageOp.Vision.DataChanged -= new CVision.DataChangedEventHandler(m_vision_DataChanged);
		}

	}
}

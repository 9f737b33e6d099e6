/*
 * Reads every row of the Audit table in the rcaudit.mdb database under the security path into an
 * in-memory list. It then filters that list by login date range, user, computer and project into a
 * DataTable that the grid shows and the printer reads. Load sets m_loading so that RunQuery
 * ignores the change events raised while the filters are filled in. Shown runs LoadData, clears
 * the flag and runs the first query. After that, every filter change rebuilds the table from the
 * list without touching the database. Print and preview share PrintFile, whose page handler walks
 * the table across pages through m_printIndex. Delete removes the selected records by ID and then
 * reloads and requeries.
 */
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo {
	internal class frmAuditViewer : Form {
		private ecGroupBox gboxFilters;
		private ecGroupBox gboxAuditLog;
		private ecLabel lblUserName;
		private ecComboBox cmbUserName;
		private ecComboBox cmbComputer;
		private ecLabel lblComputer;
		private ecComboBox cmbProject;
		private ecLabel lblProject;
		private ecLabel lblTotalTime;
		private ecLabel lblTotalTimeLabel;
		private DateTimePicker dateFrom;
		private ecLabel lblFrom;
		private DateTimePicker dateTo;
		private ecLabel ecLabel1;
		private UltraGrid dgAudit;
		private ecButton btnClose;
		private ecButton btnPrint;
		private ecButton btnDelete;
		private ecButton btnPreview;
		private Container components;
		public ecCore AppMain;
		/// <summary>
		/// Every record LoadData read, newest login first. RunQuery filters this list instead of
		/// querying the database again.
		/// </summary>
		private List<SAuditRecord> m_allRecs;
		/// <summary>
		/// Serves as both the grid's data source and the print source. InitGrid fixes its column
		/// order, which the grid band's positional column indexes 0–8 rely on.
		/// </summary>
		private DataTable m_auditTable;
		/// <summary>
		/// Distinct names in first-seen spelling, compared case-insensitively. LoadData sorts them
		/// into the combo after "All".
		/// </summary>
		private List<String> m_computers;
		/// <summary>
		/// True from Load until Shown has finished LoadData. RunQuery does nothing while it is set.
		/// </summary>
		private bool m_loading;
		private Font m_printFont;
		/// <summary>
		/// Row index in m_auditTable where the next printed page starts. It carries over between
		/// PrintPage calls and is reset to 0 by PrintFile and after the last page.
		/// </summary>
		private Int32 m_printIndex;
		private List<String> m_projects;
		private List<SAuditRecord> m_queryRecs;
		private List<String> m_users;

		/// <summary>
		/// If building the controls throws, the partly built form is disposed before the exception
		/// is rethrown.
		/// </summary>
		public frmAuditViewer(ecCore appMain) {
			try {
				AppMain = appMain;
				InitializeComponent();
			}
			catch {
				Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// One Audit row. When the database logout time is null, logoutTimeStr is empty and
		/// logoutTime keeps its default value.
		/// </summary>
		private class SAuditRecord {
			public Int32 auditID;
			public DateTime loginTime;
			public DateTime logoutTime;
			public String logoutTimeStr;
			public String userName;
			public String computerName;
			public String project;
			public String actions;
			public String sessionTime;
			public String projectPath;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		private void DisposeComponents() {
			if (this.components != null) {
				this.components.Dispose();
			}
		}

		/// <summary>
		/// The components are disposed inside try so that base.Dispose still runs if that throws.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				try {
					DisposeComponents();
				}
				finally {
					base.Dispose(true);
				}
			}
			else {
				base.Dispose(false);
			}
		}

		#region Windows Forms Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAuditViewer));
			gboxFilters = new beldaNor.ecGroupBox();
			dateTo = new System.Windows.Forms.DateTimePicker();
			ecLabel1 = new beldaNor.ecLabel();
			dateFrom = new System.Windows.Forms.DateTimePicker();
			lblFrom = new beldaNor.ecLabel();
			lblTotalTime = new beldaNor.ecLabel();
			lblTotalTimeLabel = new beldaNor.ecLabel();
			cmbProject = new beldaNor.ecComboBox();
			lblProject = new beldaNor.ecLabel();
			cmbComputer = new beldaNor.ecComboBox();
			lblComputer = new beldaNor.ecLabel();
			cmbUserName = new beldaNor.ecComboBox();
			lblUserName = new beldaNor.ecLabel();
			gboxAuditLog = new beldaNor.ecGroupBox();
			dgAudit = new Infragistics.Win.UltraWinGrid.UltraGrid();
			btnClose = new beldaNor.ecButton();
			btnPrint = new beldaNor.ecButton();
			btnDelete = new beldaNor.ecButton();
			btnPreview = new beldaNor.ecButton();
			gboxFilters.SuspendLayout();
			gboxAuditLog.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(dgAudit)).BeginInit();
			SuspendLayout();
			// 
			// gboxFilters
			// 
			gboxFilters.CaptionID = 2047;
			gboxFilters.Controls.Add(dateTo);
			gboxFilters.Controls.Add(ecLabel1);
			gboxFilters.Controls.Add(dateFrom);
			gboxFilters.Controls.Add(lblFrom);
			gboxFilters.Controls.Add(lblTotalTime);
			gboxFilters.Controls.Add(lblTotalTimeLabel);
			gboxFilters.Controls.Add(cmbProject);
			gboxFilters.Controls.Add(lblProject);
			gboxFilters.Controls.Add(cmbComputer);
			gboxFilters.Controls.Add(lblComputer);
			gboxFilters.Controls.Add(cmbUserName);
			gboxFilters.Controls.Add(lblUserName);
			gboxFilters.Location = new System.Drawing.Point(4, 4);
			gboxFilters.Name = "gboxFilters";
			gboxFilters.Size = new System.Drawing.Size(696, 120);
			gboxFilters.TabIndex = 0;
			gboxFilters.TabStop = false;
			gboxFilters.Text = "Filters";
			// 
			// dateTo
			// 
			dateTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			dateTo.Location = new System.Drawing.Point(196, 92);
			dateTo.Name = "dateTo";
			dateTo.Size = new System.Drawing.Size(148, 20);
			dateTo.TabIndex = 11;
			dateTo.ValueChanged += new System.EventHandler(this.dateTo_ValueChanged);
			// 
			// ecLabel1
			// 
			ecLabel1.AutoSize = true;
			ecLabel1.CaptionID = 2035;
			ecLabel1.Location = new System.Drawing.Point(196, 76);
			ecLabel1.Name = "ecLabel1";
			ecLabel1.Size = new System.Drawing.Size(23, 13);
			ecLabel1.TabIndex = 10;
			ecLabel1.Text = "&To:";
			// 
			// dateFrom
			// 
			dateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			dateFrom.Location = new System.Drawing.Point(28, 92);
			dateFrom.Name = "dateFrom";
			dateFrom.Size = new System.Drawing.Size(148, 20);
			dateFrom.TabIndex = 9;
			dateFrom.ValueChanged += new System.EventHandler(this.dateFrom_ValueChanged);
			// 
			// lblFrom
			// 
			lblFrom.AutoSize = true;
			lblFrom.CaptionID = 2034;
			lblFrom.Location = new System.Drawing.Point(28, 76);
			lblFrom.Name = "lblFrom";
			lblFrom.Size = new System.Drawing.Size(33, 13);
			lblFrom.TabIndex = 8;
			lblFrom.Text = "&From:";
			// 
			// lblTotalTime
			// 
			lblTotalTime.BackColor = Color.White;
			lblTotalTime.BorderStyle = BorderStyle.Fixed3D;
			lblTotalTime.Location = new System.Drawing.Point(532, 40);
			lblTotalTime.Name = "lblTotalTime";
			lblTotalTime.Size = new System.Drawing.Size(120, 20);
			lblTotalTime.TabIndex = 7;
			lblTotalTime.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblTotalTimeLabel
			// 
			lblTotalTimeLabel.AutoSize = true;
			lblTotalTimeLabel.CaptionID = 2033;
			lblTotalTimeLabel.Location = new System.Drawing.Point(528, 24);
			lblTotalTimeLabel.Name = "lblTotalTimeLabel";
			lblTotalTimeLabel.Size = new System.Drawing.Size(60, 13);
			lblTotalTimeLabel.TabIndex = 6;
			lblTotalTimeLabel.Text = "Total Time:";
			// 
			// cmbProject
			// 
			cmbProject.DrawMode = DrawMode.OwnerDrawFixed;
			cmbProject.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbProject.FormattingEnabled = true;
			cmbProject.IgnoreSelectionChange = false;
			cmbProject.Location = new System.Drawing.Point(364, 40);
			cmbProject.Name = "cmbProject";
			cmbProject.Size = new System.Drawing.Size(148, 21);
			cmbProject.TabIndex = 5;
			cmbProject.SelectedIndexChanged += new System.EventHandler(this.cmbProject_SelectedIndexChanged);
			// 
			// lblProject
			// 
			lblProject.AutoSize = true;
			lblProject.CaptionID = 2032;
			lblProject.Location = new System.Drawing.Point(360, 24);
			lblProject.Name = "lblProject";
			lblProject.Size = new System.Drawing.Size(43, 13);
			lblProject.TabIndex = 4;
			lblProject.Text = "Pr&oject:";
			// 
			// cmbComputer
			// 
			cmbComputer.DrawMode = DrawMode.OwnerDrawFixed;
			cmbComputer.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbComputer.FormattingEnabled = true;
			cmbComputer.IgnoreSelectionChange = false;
			cmbComputer.Location = new System.Drawing.Point(196, 40);
			cmbComputer.Name = "cmbComputer";
			cmbComputer.Size = new System.Drawing.Size(148, 21);
			cmbComputer.TabIndex = 3;
			cmbComputer.SelectedIndexChanged += new System.EventHandler(this.cmbComputer_SelectedIndexChanged);
			// 
			// lblComputer
			// 
			lblComputer.AutoSize = true;
			lblComputer.CaptionID = 2031;
			lblComputer.Location = new System.Drawing.Point(192, 24);
			lblComputer.Name = "lblComputer";
			lblComputer.Size = new System.Drawing.Size(55, 13);
			lblComputer.TabIndex = 2;
			lblComputer.Text = "&Computer:";
			// 
			// cmbUserName
			// 
			cmbUserName.DrawMode = DrawMode.OwnerDrawFixed;
			cmbUserName.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbUserName.FormattingEnabled = true;
			cmbUserName.IgnoreSelectionChange = false;
			cmbUserName.Location = new System.Drawing.Point(28, 40);
			cmbUserName.Name = "cmbUserName";
			cmbUserName.Size = new System.Drawing.Size(148, 21);
			cmbUserName.TabIndex = 1;
			cmbUserName.SelectedIndexChanged += new System.EventHandler(this.cmbUserName_SelectedIndexChanged);
			// 
			// lblUserName
			// 
			lblUserName.AutoSize = true;
			lblUserName.CaptionID = 2030;
			lblUserName.Location = new System.Drawing.Point(24, 24);
			lblUserName.Name = "lblUserName";
			lblUserName.Size = new System.Drawing.Size(63, 13);
			lblUserName.TabIndex = 0;
			lblUserName.Text = "&User Name:";
			// 
			// gboxAuditLog
			// 
			gboxAuditLog.CaptionID = 2036;
			gboxAuditLog.Controls.Add(dgAudit);
			gboxAuditLog.Location = new System.Drawing.Point(4, 136);
			gboxAuditLog.Name = "gboxAuditLog";
			gboxAuditLog.Size = new System.Drawing.Size(696, 356);
			gboxAuditLog.TabIndex = 1;
			gboxAuditLog.TabStop = false;
			gboxAuditLog.Text = "Audit Log";
			// 
			// dgAudit
			// 
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			appearance1.BackColor = System.Drawing.SystemColors.Window;
			appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			dgAudit.DisplayLayout.Appearance = appearance1;
			dgAudit.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			dgAudit.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance2.BorderColor = System.Drawing.SystemColors.Window;
			dgAudit.DisplayLayout.GroupByBox.Appearance = appearance2;
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
			dgAudit.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
			dgAudit.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			dgAudit.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance4.BackColor2 = System.Drawing.SystemColors.Control;
			appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
			dgAudit.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			appearance5.BackColor = System.Drawing.SystemColors.Window;
			appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
			dgAudit.DisplayLayout.Override.ActiveCellAppearance = appearance5;
			Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
			appearance.BackColor = System.Drawing.SystemColors.Highlight;
			appearance.ForeColor = System.Drawing.SystemColors.HighlightText;
			dgAudit.DisplayLayout.Override.ActiveRowAppearance = appearance;
			dgAudit.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			dgAudit.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			appearance6.BackColor = System.Drawing.SystemColors.Window;
			dgAudit.DisplayLayout.Override.CardAreaAppearance = appearance6;
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			appearance7.BorderColor = System.Drawing.Color.Silver;
			appearance7.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			dgAudit.DisplayLayout.Override.CellAppearance = appearance7;
			dgAudit.DisplayLayout.Override.CellPadding = 0;
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			appearance8.BackColor = System.Drawing.SystemColors.Control;
			appearance8.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance8.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance8.BorderColor = System.Drawing.SystemColors.Window;
			dgAudit.DisplayLayout.Override.GroupByRowAppearance = appearance8;
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			appearance9.TextHAlignAsString = "Left";
			dgAudit.DisplayLayout.Override.HeaderAppearance = appearance9;
			dgAudit.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			appearance10.BackColor = System.Drawing.SystemColors.Window;
			appearance10.BorderColor = System.Drawing.Color.Silver;
			dgAudit.DisplayLayout.Override.RowAppearance = appearance10;
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			appearance11.BackColor = System.Drawing.SystemColors.ControlLight;
			dgAudit.DisplayLayout.Override.TemplateAddRowAppearance = appearance11;
			dgAudit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
			dgAudit.Location = new System.Drawing.Point(12, 28);
			dgAudit.Name = "dgAudit";
			dgAudit.Size = new System.Drawing.Size(672, 316);
			dgAudit.TabIndex = 1;
			dgAudit.Text = "dgAudit";
			dgAudit.AfterCellActivate += new System.EventHandler(this.dgAudit_AfterCellActivate);
			dgAudit.InitializeRow += new InitializeRowEventHandler(this.dgAudit_InitializeRow);
			dgAudit.AfterSelectChange += new AfterSelectChangeEventHandler(this.dgAudit_AfterSelectChange);
			// 
			// btnClose
			// 
			btnClose.CaptionID = 14;
			btnClose.Location = new System.Drawing.Point(312, 500);
			btnClose.Name = "btnClose";
			btnClose.Size = new System.Drawing.Size(80, 24);
			btnClose.TabIndex = 4;
			btnClose.Text = "Close";
			btnClose.UseVisualStyleBackColor = true;
			btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnPrint
			// 
			btnPrint.CaptionID = 2045;
			btnPrint.Location = new System.Drawing.Point(96, 500);
			btnPrint.Name = "btnPrint";
			btnPrint.Size = new System.Drawing.Size(80, 24);
			btnPrint.TabIndex = 3;
			btnPrint.Text = "&Print";
			btnPrint.UseVisualStyleBackColor = true;
			btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnDelete
			// 
			btnDelete.CaptionID = 2046;
			btnDelete.Location = new System.Drawing.Point(620, 500);
			btnDelete.Name = "btnDelete";
			btnDelete.Size = new System.Drawing.Size(80, 24);
			btnDelete.TabIndex = 5;
			btnDelete.Text = "&Delete";
			btnDelete.UseVisualStyleBackColor = true;
			btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnPreview
			// 
			btnPreview.CaptionID = 1404;
			btnPreview.Location = new System.Drawing.Point(4, 500);
			btnPreview.Name = "btnPreview";
			btnPreview.Size = new System.Drawing.Size(80, 24);
			btnPreview.TabIndex = 2;
			btnPreview.Text = "Pre&view...";
			btnPreview.UseVisualStyleBackColor = true;
			btnPreview.Click += new System.EventHandler(btnPreview_Click);
			// 
			// frmAuditViewer
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(706, 532);
			Controls.Add(btnPreview);
			Controls.Add(btnDelete);
			Controls.Add(btnPrint);
			Controls.Add(btnClose);
			Controls.Add(gboxAuditLog);
			Controls.Add(gboxFilters);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmAuditViewer";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Text = "Audit Viewer";
			FormClosed += new FormClosedEventHandler(frmAuditViewer_FormClosed);
			Load += new System.EventHandler(this.frmAuditViewer_Load);
			Shown += new EventHandler(frmAuditViewer_Shown);
			gboxFilters.ResumeLayout(false);
			gboxFilters.PerformLayout();
			gboxAuditLog.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(dgAudit)).EndInit();
			ResumeLayout(false);
		}
		#endregion

		private void AuditPrintPageHandler(Object sender, PrintPageEventArgs e) {
			Int32 col, line, linesPerPage;
			Single y;
			RectangleF titleRect;
			Double pageHeight;
			Single[] colX;
			Int32 actionCount, index;
			DataRow row;
			String[] headers, actions;
			StringFormat fmt;
			Font headerFont;
			Char[] lineBreaks;
			Single lineHeight = m_printFont.GetHeight(e.Graphics);
			Single left = e.MarginBounds.Left;
			Single top = e.MarginBounds.Top;
			headers = new String[7];
			colX = new Single[7];
			// CR and LF are both separators and empty entries are dropped, so "a\r\nb" splits into
			// two action lines, not three.
			lineBreaks = new Char[] {Convert.ToChar(13), Convert.ToChar(10)};
			fmt = new StringFormat();

			pageHeight = e.MarginBounds.Height;
			// Truncated to whole lines. For example, a 750-unit margin height with a 15-unit line
			// height gives 50 lines.
			linesPerPage = (Int32)(pageHeight / m_printFont.GetHeight(e.Graphics));
			fmt.Alignment = StringAlignment.Center;
			titleRect = new RectangleF(left, top, (Single)(e.MarginBounds.Right - left), lineHeight);
			e.Graphics.DrawString(CCaptions.GetCaption(2293), m_printFont, Brushes.Black, titleRect, fmt);

			fmt.Alignment = StringAlignment.Near;
			headers[0] = CCaptions.GetCaption(2037);
			// Columns are offset from the left margin by 0, 160, 320, 440, 560, 680 and 840.
			// Actions (index 5) print before session time (index 6), matching the table's column
			// order.
			colX[0] = left;
			
			headers[1] = CCaptions.GetCaption(2038);
			colX[1] = colX[0] + 160;
			
			headers[2] = CCaptions.GetCaption(2039);
			colX[2] = colX[1] + 160;
			
			headers[3] = CCaptions.GetCaption(2040);
			colX[3] = (Single)(colX[2] + 120.0);
			
			headers[4] = CCaptions.GetCaption(2041);
			colX[4] = (Single)(colX[3] + 120.0);
			
			headers[5] = CCaptions.GetCaption(2042);
			colX[5] = (Single)(colX[4] + 120.0);
			
			headers[6] = CCaptions.GetCaption(2043);
			colX[6] = colX[5] + 160;
			
			headerFont = new Font(m_printFont, FontStyle.Underline);
			y = (Single)(lineHeight * 2 + top);
			col = 0;
			do {
				e.Graphics.DrawString(headers[col], headerFont, Brushes.Black, colX[col], y, fmt);
				col = (col + 1);
			}
			while (col < 7);

			line = 4;
			if (4 < linesPerPage) {
				while (true) {
					index = m_printIndex;
					if (index >= m_auditTable.Rows.Count) {
						break;
					}
					row = m_auditTable.Rows[index];
					actions = ((String)row["Actions"]).Split(lineBreaks, StringSplitOptions.RemoveEmptyEntries);
					// A row is moved to the next page only as a whole, with all its action lines
					// together. A row whose actions are more than a full page of lines is printed
					// at the top of a page anyway, and its lines past the page are cut off.
					if (actions.Length + line > linesPerPage && line > 4) {
						e.HasMorePages = true;
						break;
					}
					y = line * lineHeight + top;
					e.Graphics.DrawString((String)row["LoginTime"], m_printFont, Brushes.Black, colX[0], y, fmt);
					e.Graphics.DrawString((String)row["LogoutTime"], m_printFont, Brushes.Black, colX[1], y, fmt);
					e.Graphics.DrawString((String)row["User"], m_printFont, Brushes.Black, colX[2], y, fmt);
					e.Graphics.DrawString((String)row["Computer"], m_printFont, Brushes.Black, colX[3], y, fmt);
					e.Graphics.DrawString((String)row["Project"], m_printFont, Brushes.Black, colX[4], y, fmt);
					e.Graphics.DrawString((String)row["SessionTime"], m_printFont, Brushes.Black, colX[6], y, fmt);
					actionCount = actions.Length;
					if (actionCount > 0) {
						for (col = 0; col < actions.Length; col++) {
							e.Graphics.DrawString(actions[col], m_printFont, Brushes.Black, colX[5], (Single)(line * lineHeight + top), fmt);
							line = (line + 1);
						}
					}
					else {
						line = (line + 1);
					}
					m_printIndex = (m_printIndex + 1);
					// The page is full. m_printIndex already points past the row just drawn.
					if (line >= linesPerPage) {
						break;
					}
				}
			}
			// When rows remain, another page is requested. Otherwise the index resets so the next
			// run of the document starts again from the first row.
			if (m_printIndex < m_auditTable.Rows.Count) {
				e.HasMorePages = true;
			}
			else {
				m_printIndex = 0;
			}
		}

		/// <summary>
		/// The table columns are added in a fixed order, and the band columns below are addressed
		/// by that position. Reordering the Columns.Add calls would mislabel and mis-size the grid.
		/// AuditID is index 8, hidden but read by btnDelete_Click.
		/// </summary>
		private void InitGrid() {
			beldaNor.Utils.InitGridAppearance(dgAudit);
			m_auditTable = new DataTable("TableAudit");
			DataColumn colLoginTime = new DataColumn("LoginTime", typeof(String));
			m_auditTable.Columns.Add(colLoginTime);
			DataColumn colLogoutTime = new DataColumn("LogoutTime", typeof(String));
			m_auditTable.Columns.Add(colLogoutTime);
			DataColumn colUser = new DataColumn("User", typeof(String));
			m_auditTable.Columns.Add(colUser);
			DataColumn colComputer = new DataColumn("Computer", typeof(String));
			m_auditTable.Columns.Add(colComputer);
			DataColumn colProject = new DataColumn("Project", typeof(String));
			m_auditTable.Columns.Add(colProject);
			DataColumn colActions = new DataColumn("Actions", typeof(String));
			m_auditTable.Columns.Add(colActions);
			DataColumn colSessionTime = new DataColumn("SessionTime", typeof(String));
			m_auditTable.Columns.Add(colSessionTime);
			DataColumn colProjectPath = new DataColumn("ProjectPath", typeof(String));
			m_auditTable.Columns.Add(colProjectPath);
			DataColumn colAuditID = new DataColumn("AuditID", typeof(Int32));
			m_auditTable.Columns.Add(colAuditID);
			dgAudit.DataSource = m_auditTable;

			UltraGridBand band = dgAudit.DisplayLayout.Bands[0];
			Infragistics.Win.Appearance centered = new Infragistics.Win.Appearance();
			centered.TextHAlign = Infragistics.Win.HAlign.Center;
			centered.TextVAlign = Infragistics.Win.VAlign.Middle;
			
			UltraGridColumn gcLoginTime = band.Columns[0];
			gcLoginTime.CellAppearance = centered;
			// When ecCore.LangID is 3, the login, logout and session columns get 130, 150 and 100
			// instead of 120, 120 and 80, all passed through ScaleX.
			if (ecCore.LangID != 3) {
				gcLoginTime.Width = beldaNor.Utils.ScaleX(120);
			}
			else {
				gcLoginTime.Width = beldaNor.Utils.ScaleX(130);
			}

			gcLoginTime.CellActivation = Activation.NoEdit;
			// The same centered appearance object is shared by the column cells and every header.
			dgAudit.DisplayLayout.Override.HeaderAppearance = centered;
			gcLoginTime.Header.Caption = CCaptions.GetCaption(2037);
			
			UltraGridColumn gcLogoutTime = band.Columns[1];
			if (ecCore.LangID != 3) {
				gcLogoutTime.Width = beldaNor.Utils.ScaleX(120);
			}
			else {
				gcLogoutTime.Width = beldaNor.Utils.ScaleX(150);
			}

			gcLogoutTime.CellAppearance = centered;
			gcLogoutTime.CellActivation = Activation.NoEdit;
			gcLogoutTime.Header.Caption = CCaptions.GetCaption(2038);

			UltraGridColumn gcUser = band.Columns[2];
			gcUser.Width = beldaNor.Utils.ScaleX(100);
			gcUser.CellAppearance = centered;
			gcUser.CellActivation = Activation.NoEdit;
			gcUser.Header.Caption = CCaptions.GetCaption(2039);
			
			UltraGridColumn gcComputer = band.Columns[3];
			gcComputer.Width = beldaNor.Utils.ScaleX(100);
			gcComputer.CellAppearance = centered;
			gcComputer.CellActivation = Activation.NoEdit;
			gcComputer.Header.Caption = CCaptions.GetCaption(2040);
			
			UltraGridColumn gcProject = band.Columns[4];
			gcProject.Width = beldaNor.Utils.ScaleX(100);
			gcProject.CellAppearance = centered;
			gcProject.CellActivation = Activation.NoEdit;
			gcProject.Header.Caption = CCaptions.GetCaption(2041);
			
			UltraGridColumn gcActions = band.Columns[5];
			gcActions.Width = beldaNor.Utils.ScaleX(160);
			gcActions.CellAppearance = centered;
			gcActions.CellActivation = Activation.NoEdit;
			gcActions.Header.Caption = CCaptions.GetCaption(2042);
			
			UltraGridColumn gcSessionTime = band.Columns[6];
			if (ecCore.LangID != 3) {
				gcSessionTime.Width = beldaNor.Utils.ScaleX(80);
			}
			else {
				gcSessionTime.Width = beldaNor.Utils.ScaleX(100);
			}

			gcSessionTime.CellAppearance = centered;
			gcSessionTime.CellActivation = Activation.NoEdit;
			gcSessionTime.Header.Caption = CCaptions.GetCaption(2043);

			UltraGridColumn gcProjectPath = band.Columns[7];
			gcProjectPath.Width = beldaNor.Utils.ScaleX(180);
			gcProjectPath.CellAppearance = centered;
			gcProjectPath.CellActivation = Activation.NoEdit;
			gcProjectPath.Header.Caption = CCaptions.GetCaption(2044);
			
			band.Columns[8].Hidden = true;

			dgAudit.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Both;
			dgAudit.DisplayLayout.Override.RowSelectorHeaderStyle = RowSelectorHeaderStyle.Default;
			dgAudit.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
			dgAudit.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
			dgAudit.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.Synchronized;
			dgAudit.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
			dgAudit.DisplayLayout.Override.SelectTypeCol = SelectType.None;
			// Extended row selection allows several rows to be deleted at once. Column and cell
			// selection are off, so only whole rows are ever selected.
			dgAudit.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
			dgAudit.DisplayLayout.Override.SelectTypeCell = SelectType.None;
			dgAudit.DisplayLayout.Override.RowSizing = RowSizing.Synchronized;
			// Multi-line cells, together with the 50-pixel row height set in InitializeRow, let
			// several action lines show within one row.
			dgAudit.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
			dgAudit.DisplayLayout.MaxColScrollRegions = 1;
			dgAudit.DisplayLayout.MaxRowScrollRegions = 3;
		}

		/// <summary>
		/// Rebuilds m_allRecs and the three distinct-value lists from scratch, then refills the
		/// combos with "All" at index 0 and sets the date pickers to the span from the earliest
		/// login to now. Outside the first load, each of these control changes fires its handler
		/// and so RunQuery. This also resets any filters the user had chosen.
		/// </summary>
		private void LoadData() {
			SAuditRecord rec;
			String project, query;
			CMyDataReader reader;
			Boolean found;
			DateTime now, earliest;
			TimeSpan diff;
			earliest = new DateTime();
			diff = new TimeSpan();
			String dbPath = (AppMain.Security.SecurityPath + "rcaudit.mdb");

			// Starts at now and moves down to the oldest login seen. If no rows exist, From and To
			// both end up at the current time.
			earliest = DateTime.Now;
			m_users = new List<String>();
			m_computers = new List<String>();
			m_projects = new List<String>();
			m_allRecs = new List<SAuditRecord>();
			query = "SELECT * FROM Audit ORDER BY LogInTime DESC";
			reader = new CMyDataReader(dbPath, query);
			while (reader.Read()) {
				rec = new SAuditRecord();
				m_allRecs.Add(rec);
				rec.auditID = reader.GetIntValue("auditID");
				rec.loginTime = (DateTime)reader["logInTime"];
				// A positive difference means this login is earlier than the current earliest.
				diff = earliest.Subtract(rec.loginTime);
				if (diff.TotalSeconds > 0) {
					earliest = rec.loginTime;
				}
				if (!Convert.IsDBNull(reader["logOutTime"])) {
					rec.logoutTime = (DateTime)reader["logOutTime"];
					rec.logoutTimeStr = rec.logoutTime.ToShortDateString() + " " + rec.logoutTime.ToString("HH:mm:ss");
				}
				else {
					rec.logoutTimeStr = "";
				}
				rec.userName = reader.GetStringValue("userName");
				found = false;
				foreach (String name in m_users) {
					if (String.Compare(name, rec.userName, true) == 0) {
						found = true;
						break;
					}
				}
				if (!found) {
					m_users.Add(rec.userName);
				}
				rec.computerName = reader.GetStringValue("computerName");
				found = false;
				foreach (String name in m_computers) {
					if (String.Compare(name, rec.computerName, true) == 0) {
						found = true;
						break;
					}
				}
				if (!found) {
					m_computers.Add(rec.computerName);
				}
				rec.actions = reader.GetStringValue("actions");
				rec.sessionTime = reader.GetStringValue("sessionTime");
				project = reader.GetStringValue("project");
				rec.project = project;
				// Records with an empty or null project are kept, but "All" is the only project
				// choice that includes them.
				if (!String.IsNullOrEmpty(project)) {
					found = false;
					foreach (String name in m_projects) {
						if (String.Compare(name, rec.project, true) == 0) {
							found = true;
							break;
						}
					}
					if (!found) {
						m_projects.Add(rec.project);
					}
				}
				rec.projectPath = reader.GetStringValue("projectPath");
			}
			reader.Close();
			// dateFrom keeps its time of day here. RunQuery truncates it to midnight when
			// filtering.
			dateFrom.Value = earliest;
			now = DateTime.Now;
			dateTo.Value = now;
			m_users.Sort();
			cmbUserName.Items.Clear();
			cmbUserName.Items.Add("All");
			foreach (String name in m_users) {
				cmbUserName.Items.Add(name);
			}
			cmbUserName.SelectedIndex = 0;
			m_computers.Sort();
			cmbComputer.Items.Clear();
			cmbComputer.Items.Add("All");
			foreach (String name in m_computers) {
				cmbComputer.Items.Add(name);
			}
			cmbComputer.SelectedIndex = 0;
			m_projects.Sort();
			cmbProject.Items.Clear();
			cmbProject.Items.Add("All");
			foreach (String name in m_projects) {
				cmbProject.Items.Add(name);
			}
			cmbProject.SelectedIndex = 0;
		}

		/// <summary>
		/// Preview also goes through the print dialog first, so cancelling it prints and previews
		/// nothing. Landscape pages use 50-hundredths-of-an-inch margins. Any exception becomes a
		/// message box, and the cursor is restored on both paths.
		/// </summary>
		private void PrintFile(Boolean preview) {
			PrintDocument doc;
			PrintDialog dlg;
			PrintPreviewDialog prevDlg;
			try {
				m_printFont = new Font("Arial", 9);
				m_printIndex = 0;
				
				doc = new PrintDocument();
				doc.PrintPage += new PrintPageEventHandler(AuditPrintPageHandler);
				doc.DefaultPageSettings.Margins = new Margins(50, 50, 50, 50);
				doc.DefaultPageSettings.Landscape = true;

				dlg = new PrintDialog();
				dlg.AllowCurrentPage = false;
				dlg.AllowPrintToFile = true;
				dlg.AllowSomePages = false;
				dlg.AllowSelection = false;
				dlg.Document = doc;

				if (dlg.ShowDialog() == DialogResult.OK) {
					if (preview) {
						prevDlg = new PrintPreviewDialog();
						prevDlg.Document = doc;
						prevDlg.StartPosition = FormStartPosition.CenterScreen;
						prevDlg.WindowState = FormWindowState.Maximized;
						prevDlg.ShowDialog();
					}
					else {
						beldaNor.Utils.SetCursor(Cursors.WaitCursor);
						doc.Print();
					}
				}
			}
			catch (Exception ex) {
				beldaNor.Utils.SetCursor(Cursors.Default);
				beldaNor.Utils.MsgBox(ex.Message, MessageBoxIcon.Hand);
			}

			beldaNor.Utils.SetCursor(Cursors.Default);
		}
		private void RunQuery() {
			DataRow row;
			Boolean ok, anyUser, anyComputer, anyProject;
			Int32 hours;
			String userName, computerName, project;
			Cursor cur;
			TimeSpan total = new TimeSpan(), rt;
			DateTime dtFrom = new DateTime(), dtTo;
			if (!m_loading) {
				cur = beldaNor.Utils.GetCursor();
				beldaNor.Utils.SetCursor(Cursors.WaitCursor);
				m_auditTable.Rows.Clear();
				dtFrom = dateFrom.Value;
				// The date is formatted in M/d/yyyy with a fixed time and parsed back with the
				// invariant culture. This truncates From to 00:00:00 and, below, To to 23:59:59 of
				// their days, so a From of 14:22 still includes that morning's logins.
				DateTime.TryParseExact(String.Format("{0}/{1}/{2} 00:00:00", dtFrom.Month, dtFrom.Day, dtFrom.Year), "M/d/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtFrom);
				dtTo = dateTo.Value;
				DateTime.TryParseExact(String.Format("{0}/{1}/{2} 23:59:59", dtTo.Month, dtTo.Day, dtTo.Year), "M/d/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtTo);
				anyUser = cmbUserName.SelectedIndex == 0;
				userName = cmbUserName.Text;
				anyComputer = cmbComputer.SelectedIndex == 0;
				computerName = cmbComputer.Text;
				anyProject = cmbProject.SelectedIndex == 0;
				project = cmbProject.Text;
				foreach (SAuditRecord rec in m_allRecs) {
					ok = true;
					// A record passes only if its login time lies within [dtFrom, dtTo] inclusive.
					if (dtFrom.Subtract(rec.loginTime).TotalSeconds > 0) {
						ok = false;
					}
					if (dtTo.Subtract(rec.loginTime).TotalSeconds < 0) {
						ok = false;
					}
					// Index 0 is "All". Any other choice must equal the record's value under
					// ordinary case-sensitive string equality with the combo text.
					if (!anyUser) {
						if (userName != rec.userName) {
							ok = false;
						}
					}
					if (!anyComputer) {
						if (computerName != rec.computerName) {
							ok = false;
						}
					}
					if (!anyProject) {
						if (project != rec.project) {
							ok = false;
						}
					}
					if (ok) {
						row = m_auditTable.NewRow();
						row["AuditID"] = rec.auditID;
						row["LoginTime"] = rec.loginTime.ToShortDateString() + " " + rec.loginTime.ToString("HH:mm:ss");
						row["LogoutTime"] = rec.logoutTimeStr;
						row["User"] = rec.userName;
						row["Computer"] = rec.computerName;
						row["Project"] = rec.project;
						row["Actions"] = rec.actions;
						row["SessionTime"] = rec.sessionTime;
						row["ProjectPath"] = rec.projectPath;
						m_auditTable.Rows.Add(row);
						// Only session times that parse as a TimeSpan add to the total. A record
						// whose session time does not parse is still listed.
						if (TimeSpan.TryParse(rec.sessionTime, out rt)) {
							total = total.Add(rt);
						}
					}
				}
				// Whole days are folded into the hour field so the total can pass 24 hours. For
				// example, 1 day 3:15:20 shows as 27:15:20.
				hours = total.Days * 24;

				lblTotalTime.Text = String.Format("{0:00}:{1:00}:{2:00}", total.Hours + hours, total.Minutes, total.Seconds);
				// Restores the cursor saved on entry rather than forcing the default.
				beldaNor.Utils.SetCursor(cur);
			}
		}

		#region Event Handlers
		private void btnClose_Click(Object sender, EventArgs e) {
			Close();
		}

		/// <summary>
		/// Requires the DeleteAudit right, and any answer other than No proceeds. Each selected row
		/// gets its own DELETE by AuditID. The row of the current audit session is skipped with a
		/// warning each time it appears. LoadData then rereads the database and resets the filters,
		/// and RunQuery rebuilds the grid.
		/// </summary>
		private void btnDelete_Click(Object sender, EventArgs e) {
			if (AppMain.Security.UserHasRight(EUserRights.DeleteAudit, false)) {
				if (beldaNor.Utils.AskYesNo(beldaNor.CCaptions.GetCaption(2373)) != DialogResult.No) {
					beldaNor.Utils.SetCursor(Cursors.WaitCursor);
					Int32 auditID;
					String q;
					Int32 curAudit = AppMain.Security.CurrAuditSessionID;
					CMyDataTable t = new CMyDataTable((AppMain.Security.SecurityPath + "rcaudit.mdb"), "Audit");
					t.Open();
					foreach (UltraGridRow row in this.dgAudit.Selected.Rows) {
						auditID = (Int32)row.Cells["AuditID"].Value;
						if (auditID == curAudit) {
							beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(2413), MessageBoxIcon.Exclamation);
						}
						else {
							q = "DELETE FROM Audit WHERE AuditID = " + auditID.ToString();
							t.Execute(q);
						}
					}
					t.Close();
					LoadData();
					RunQuery();
					beldaNor.Utils.SetCursor(Cursors.Default);
				}
			}
		}

		private void btnPrint_Click(Object sender, EventArgs e) {
			PrintFile(false);
		}

		private void cmbComputer_SelectedIndexChanged(Object sender, EventArgs e) {
			RunQuery();
		}

		private void cmbProject_SelectedIndexChanged(Object sender, EventArgs e) {
			RunQuery();
		}

		private void cmbUserName_SelectedIndexChanged(Object sender, EventArgs e) {
			RunQuery();
		}

		private void dateFrom_ValueChanged(Object sender, EventArgs e) {
			RunQuery();
		}

		private void dateTo_ValueChanged(Object sender, EventArgs e) {
			RunQuery();
		}

		/// <summary>
		/// Delete stays disabled until a row is selected. m_loading is raised before InitGrid and
		/// remains set until Shown has loaded the data.
		/// </summary>
		private void frmAuditViewer_Load(Object sender, EventArgs e) {
			CancelButton = btnClose;
			CCaptions.LoadCaptions(this.Controls);
			Text = CCaptions.GetCaption(2029);
			btnDelete.Enabled = false;
			m_loading = true;
			m_allRecs = new List<SAuditRecord>();
			m_queryRecs = new List<SAuditRecord>();
			m_computers = new List<String>();
			m_projects = new List<String>();
			m_users = new List<String>();
			InitGrid();
			beldaNor.Utils.MyPerformScaling(this);
			AppMain.CenterOnMainForm(this);
		}

		/// <summary>
		/// LoadData runs only after the form is visible. The flag is cleared before the one
		/// RunQuery that fills the grid for the first time.
		/// </summary>
		private void frmAuditViewer_Shown(Object sender, EventArgs e) {
			LoadData();
			m_loading = false;
			RunQuery();
		}

		private void dgAudit_InitializeRow(Object sender, InitializeRowEventArgs e) {
			e.Row.Height = 50;
		}

		/// <summary>
		/// Keeps Delete usable only while at least one row is selected.
		/// </summary>
		private void dgAudit_AfterSelectChange(Object sender, AfterSelectChangeEventArgs e) {
			btnDelete.Enabled = dgAudit.Selected.Rows.Count > 0;
		}

		/// <summary>
		/// Activating a cell drops every row selection, so a row stays selected only through row
		/// selection itself.
		/// </summary>
		private void dgAudit_AfterCellActivate(Object sender, EventArgs e) {
			if (dgAudit.Selected.Rows.Count > 0) {
				dgAudit.Selected.Rows.Clear();
			}
		}

		private void frmAuditViewer_FormClosed(Object sender, FormClosedEventArgs e) {
		}

		private void btnPreview_Click(Object sender, EventArgs e) {
			PrintFile(true);
		}
		#endregion
	}
}

/*
 * Edits the colour models of a CColorMatch in a grid, with one row per model: its 1-based index, a
 * name, a swatch cell, the colour value text and the tolerance text. The caller has to set
 * ColorMatch before the form loads. Load builds a DataTable from the models and subscribes to the
 * vision DataChanged event, which rewrites the value and tolerance texts when the colour mode
 * switches between RGB and HSV. Add, Delete and Teach change the grid and the models together.
 * Cell edits are filtered in KeyPress, checked in BeforeCellUpdate and written back in
 * AfterCellUpdate, each time after selecting the row's model through CurrentModel. Close writes
 * every row back; FormClosed unsubscribes and passes the step number to vision.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using beldaNor;

namespace jalmeTix
{
	public class frmColorMatchTeach : System.Windows.Forms.Form
	{
		private beldaNor.ecGroupBox gboxSamples;
		private beldaNor.ecButton btnAdd;
		private beldaNor.ecButton btnDelete;
		private beldaNor.ecButton btnTeach;
		private Infragistics.Win.UltraWinGrid.UltraGrid dgSamples;
		private beldaNor.ecButton btnClose;
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Load, InitGrid and every handler dereference this without a null check, so it must be
        /// assigned before the form is shown.
        /// </summary>
        public CColorMatch ColorMatch;
		/// <summary>
		/// The colour mode the grid texts were built for. It decides whether texts are parsed and
		/// swatches converted as RGB or as HSV, and m_vision_DataChanged compares it with
		/// ColorMatch.ColorMode to detect a mode switch.
		/// </summary>
		private CVisionObject.EColorMode m_colorMode;

	
		public frmColorMatchTeach()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
			this.gboxSamples = new beldaNor.ecGroupBox();
			this.dgSamples = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.btnAdd = new beldaNor.ecButton();
			this.btnDelete = new beldaNor.ecButton();
			this.btnTeach = new beldaNor.ecButton();
			this.btnClose = new beldaNor.ecButton();
            this.gboxSamples.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgSamples)).BeginInit();
			this.SuspendLayout();
			// 
			// gboxSamples
			// 
			this.gboxSamples.CaptionID = (System.Int32)(3641);
			this.gboxSamples.Controls.Add(this.dgSamples);
			this.gboxSamples.Location = new System.Drawing.Point(4, 4);
			this.gboxSamples.Name = "gboxSamples";
			this.gboxSamples.Size = new System.Drawing.Size(412, 148);
			this.gboxSamples.TabIndex = 0;
			this.gboxSamples.TabStop = false;
			this.gboxSamples.Text = "Color Models";
			// 
			// dgSamples
			// 
			appearance45.BackColor = System.Drawing.SystemColors.Window;
			appearance45.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.dgSamples.DisplayLayout.Appearance = appearance45;
			this.dgSamples.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.dgSamples.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance47.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance47.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance47.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance47.BorderColor = System.Drawing.SystemColors.Window;
			this.dgSamples.DisplayLayout.GroupByBox.Appearance = appearance47;
			appearance49.ForeColor = System.Drawing.SystemColors.GrayText;
			this.dgSamples.DisplayLayout.GroupByBox.BandLabelAppearance = appearance49;
			this.dgSamples.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.dgSamples.DisplayLayout.GroupByBox.Hidden = true;
			appearance46.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance46.BackColor2 = System.Drawing.SystemColors.Control;
			appearance46.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance46.ForeColor = System.Drawing.SystemColors.GrayText;
			this.dgSamples.DisplayLayout.GroupByBox.PromptAppearance = appearance46;
			this.dgSamples.DisplayLayout.MaxColScrollRegions = 1;
			this.dgSamples.DisplayLayout.MaxRowScrollRegions = 1;
			appearance51.BackColor = System.Drawing.SystemColors.Window;
			appearance51.ForeColor = System.Drawing.SystemColors.ControlText;
			this.dgSamples.DisplayLayout.Override.ActiveCellAppearance = appearance51;
			appearance48.BackColor = System.Drawing.SystemColors.Highlight;
			appearance48.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.dgSamples.DisplayLayout.Override.ActiveRowAppearance = appearance48;
			this.dgSamples.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.dgSamples.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance52.BackColor = System.Drawing.SystemColors.Window;
			this.dgSamples.DisplayLayout.Override.CardAreaAppearance = appearance52;
			appearance50.BorderColor = System.Drawing.Color.Silver;
			appearance50.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.dgSamples.DisplayLayout.Override.CellAppearance = appearance50;
			this.dgSamples.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.dgSamples.DisplayLayout.Override.CellPadding = 0;
			appearance54.BackColor = System.Drawing.SystemColors.Control;
			appearance54.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance54.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance54.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance54.BorderColor = System.Drawing.SystemColors.Window;
			this.dgSamples.DisplayLayout.Override.GroupByRowAppearance = appearance54;
			appearance53.TextHAlignAsString = "Left";
			this.dgSamples.DisplayLayout.Override.HeaderAppearance = appearance53;
			this.dgSamples.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.Select;
			this.dgSamples.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance55.BackColor = System.Drawing.SystemColors.Window;
			appearance55.BorderColor = System.Drawing.Color.Silver;
			this.dgSamples.DisplayLayout.Override.RowAppearance = appearance55;
			this.dgSamples.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance56.BackColor = System.Drawing.SystemColors.ControlLight;
			this.dgSamples.DisplayLayout.Override.TemplateAddRowAppearance = appearance56;
			this.dgSamples.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.dgSamples.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.dgSamples.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.dgSamples.Location = new System.Drawing.Point(12, 24);
			this.dgSamples.Name = "dgSamples";
			this.dgSamples.Size = new System.Drawing.Size(388, 112);
			this.dgSamples.TabIndex = 0;
			this.dgSamples.Text = "ultraGrid1";
			this.dgSamples.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.dgSamples_AfterCellUpdate);
			this.dgSamples.BeforeRowActivate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.dgSamples_BeforeRowActivate);
			this.dgSamples.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.dgSamples_CellChange);
			this.dgSamples.BeforeCellActivate += new Infragistics.Win.UltraWinGrid.CancelableCellEventHandler(this.dgSamples_BeforeCellActivate);
			this.dgSamples.BeforeCellDeactivate += new System.ComponentModel.CancelEventHandler(this.dgSamples_BeforeCellDeactivate);
			this.dgSamples.BeforeRowDeactivate += new System.ComponentModel.CancelEventHandler(this.dgSamples_BeforeRowDeactivate);
			this.dgSamples.BeforeCellUpdate += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.dgSamples_BeforeCellUpdate);
			this.dgSamples.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgSamples_KeyPress);
			// 
			// btnAdd
			// 
			this.btnAdd.CaptionID = (System.Int32)(3642);
			this.btnAdd.Location = new System.Drawing.Point(428, 48);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(80, 24);
			this.btnAdd.TabIndex = 1;
			this.btnAdd.Text = "&Add";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.CaptionID = (System.Int32)(3643);
			this.btnDelete.Location = new System.Drawing.Point(428, 84);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(80, 24);
			this.btnDelete.TabIndex = 2;
			this.btnDelete.Text = "&Delete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnTeach
			// 
			this.btnTeach.CaptionID = (System.Int32)(3644);
			this.btnTeach.Location = new System.Drawing.Point(428, 124);
			this.btnTeach.Name = "btnTeach";
			this.btnTeach.Size = new System.Drawing.Size(80, 24);
			this.btnTeach.TabIndex = 3;
			this.btnTeach.Text = "&Teach";
			this.btnTeach.UseVisualStyleBackColor = true;
			this.btnTeach.Click += new System.EventHandler(this.btnTeach_Click);
			// 
			// btnClose
			// 
			this.btnClose.CaptionID = (System.Int32)(14);
			this.btnClose.Location = new System.Drawing.Point(428, 12);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmColorMatchTeach
			// 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(522, 158);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnTeach);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.gboxSamples);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmColorMatchTeach";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Teach Color Models";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmColorMatchTeach_FormClosed);
			this.Load += new System.EventHandler(this.frmColorMatchTeach_Load);
			this.gboxSamples.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgSamples)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Binds a five-column DataTable to the grid, sets each column's width, editability and
		/// caption, then fills one row per model. It depends on m_colorMode already being set by
		/// Load, because the swatch conversion reads it.
		/// </summary>
		private void InitGrid()
		{
			// with col setting
			Infragistics.Win.UltraWinGrid.UltraGridColumn column;
			Infragistics.Win.UltraWinGrid.UltraGridBand band;
			Infragistics.Win.Appearance cellAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance colAppearance = new Infragistics.Win.Appearance();

			Utils.InitGridAppearance(dgSamples);

			// create table
			System.Data.DataTable table = new System.Data.DataTable("TableSamples");
			// Column order matters, since the handlers address cells by position: 0 index, 1 name,
			// 2 swatch, 3 value, 4 tolerance.
			System.Data.DataColumn column1 = new System.Data.DataColumn("Index", typeof(int));
			table.Columns.Add(column1);
			column1 = new System.Data.DataColumn("Name", typeof(string));
			table.Columns.Add(column1);
			column1 = new System.Data.DataColumn("Color", typeof(string));
			table.Columns.Add(column1);
			column1 = new System.Data.DataColumn("Value", typeof(string));
			table.Columns.Add(column1);
			column1 = new System.Data.DataColumn("Tolerance", typeof(string));
			table.Columns.Add(column1);
			// The table is bound before Bands[0] is read, because the band's columns come from the
			// bound table.
			dgSamples.DataSource = table;

			// with layout
			band = dgSamples.DisplayLayout.Bands[0];
			cellAppearance.TextHAlign = HAlign.Center;
			cellAppearance.TextVAlign = VAlign.Middle;
			colAppearance.TextHAlign = HAlign.Left;
			colAppearance.TextVAlign = VAlign.Middle;
			column = band.Columns[0];  // index
			column.CellAppearance = cellAppearance;
			column.Width = Utils.ScaleX(50);
			column.CellActivation = Activation.NoEdit;
			column.Header.Caption = CCaptions.GetCaption(3645);	
				
			column = band.Columns[1]; // name
			column.CellAppearance = colAppearance;
			column.Width = Utils.ScaleX(110);
			column.CellActivation = Activation.AllowEdit;
			column.Header.Caption = CCaptions.GetCaption(3646);
			column.MaxLength = 16;

			column = band.Columns[2]; // color
			// The colour column holds no data. Its swatch is only the cell's BackColor, set per
			// row below and by the Add, Teach and AfterCellUpdate code.
			column.Width = Utils.ScaleX(56);
			column.CellActivation = Activation.NoEdit;
			column.Header.Caption = CCaptions.GetCaption(3647);

			column = band.Columns[3]; // value
			column.CellAppearance = colAppearance;
			column.Width = Utils.ScaleX(80);
			column.CellActivation = Activation.AllowEdit;
			string s;
			if(ColorMatch.ColorMode == CVisionObject.EColorMode.RGB)
				s = "RGB";
			else
				s = "HSV";
			column.Header.Caption = String.Format(CCaptions.GetCaption(3648), s); 
			// Eleven characters fit three comma-separated numbers of up to three digits each, for
			// example "255,255,255".
			column.MaxLength = 11;

			column = band.Columns[4]; // tolerance
			column.CellAppearance = colAppearance;
			column.Width = Utils.ScaleX(70);
			column.CellActivation = Activation.AllowEdit;
			column.Header.Caption = CCaptions.GetCaption(3651);
			column.MaxLength = 11;

 			dgSamples.DisplayLayout.Override.HeaderAppearance = cellAppearance;
			dgSamples.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
			dgSamples.DisplayLayout.MaxColScrollRegions = 1;
			dgSamples.DisplayLayout.MaxRowScrollRegions = 1;
			dgSamples.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
			dgSamples.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
			dgSamples.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
			dgSamples.DisplayLayout.Override.SelectTypeCol = SelectType.None;
			dgSamples.DisplayLayout.Override.SelectTypeRow = SelectType.None;
			dgSamples.DisplayLayout.Override.SelectTypeCell = SelectType.None;
			dgSamples.DisplayLayout.Override.RowSizing = RowSizing.Fixed;
			dgSamples.DisplayLayout.Scrollbars = Scrollbars.Horizontal;
			dgSamples.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
			// Clearing the built-in active-row and active-cell looks lets the BeforeRow and
			// BeforeCell handlers colour the active row by hand.
			dgSamples.DisplayLayout.Override.ActiveRowAppearance = null;
			dgSamples.DisplayLayout.Override.ActiveCellAppearance = null;
			dgSamples.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

			// add rows
			Color color;
			int value;
			// Models are numbered from 1, so model i sits in grid row i - 1. The swatch is set
			// only after Rows.Add, because the grid row exists only then.
			for(int i = 1; i <= ColorMatch.NumOfModels; i++)
			{
				System.Data.DataRow row = table.NewRow();
				row["Index"] = i;
				row["Name"] = ColorMatch[i];
				value = ColorMatch.get_ModelColor(i);
				row["Value"] = ColorMatch.GetColorValueText(value);
				row["Tolerance"] = ColorMatch.GetColorToleranceText(ColorMatch.get_ModelColorTol(i));
				table.Rows.Add(row);
				if(m_colorMode == CVisionObject.EColorMode.RGB)
					color = Utils.ColorFromRGB(value);
				else
					color = Utils.ColorFromHSV(value);
				dgSamples.Rows[i - 1].Cells[2].Appearance.BackColor = color;
			}
		}

		/// <summary>
		/// Acts only when ColorMatch's colour mode differs from m_colorMode. It then ends any edit
		/// in progress, rewrites every value and tolerance text in the new mode's format and
		/// renames the value column header to "RGB" or "HSV".
		/// </summary>
		private void m_vision_DataChanged(object sender, jalmeTix.CVision.DataChangedEventArgs e)
		{
			if(m_colorMode != ColorMatch.ColorMode)
			{
				m_colorMode = ColorMatch.ColorMode;
				System.Data.DataTable table = (System.Data.DataTable)dgSamples.DataSource;
				if(dgSamples.ActiveCell != null)
					dgSamples.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode, false, false);
				for(int i = 1; i <= ColorMatch.NumOfModels; i++)
				{
					// Relies on table row i - 1 still holding model i, which Add and Delete keep
					// by renumbering.
					System.Data.DataRow row = table.Rows[i - 1];
					row["Value"] = ColorMatch.GetColorValueText(ColorMatch.get_ModelColor(i));
					row["Tolerance"] = ColorMatch.GetColorToleranceText(ColorMatch.get_ModelColorTol(i));
				}
				// change header
				Infragistics.Win.UltraWinGrid.UltraGridBand band = dgSamples.DisplayLayout.Bands[0];
				Infragistics.Win.UltraWinGrid.UltraGridColumn column = band.Columns[3]; // value
				string s;
				if(m_colorMode == CVisionObject.EColorMode.RGB)
					s = "RGB";
				else
					s = "HSV";
				column.Header.Caption = String.Format(CCaptions.GetCaption(3648), s); 
			}
		}

		private void frmColorMatchTeach_Load(object sender, System.EventArgs e)
		{
			// rescale and show captions
			CCaptions.LoadCaptions(Controls);
			Text = CCaptions.GetCaption(3640);

			CancelButton = this.btnClose;

			// Builds the title "<caption> - [<model object name>]".
			Text = String.Format("{0} - [{1}]", CCaptions.GetCaption(3640), ColorMatch.Name);
			m_colorMode = ColorMatch.ColorMode;
			InitGrid();
			// With no models both buttons stay disabled, because Delete and Teach read ActiveRow
			// without a null check.
			btnDelete.Enabled = this.dgSamples.Rows.Count > 0;
			btnTeach.Enabled = this.dgSamples.Rows.Count > 0;

			// This subscription is removed in frmColorMatchTeach_FormClosed.
			ColorMatch.Vision.DataChanged += new jalmeTix.CVision.DataChangedEventHandler(m_vision_DataChanged);
			Utils.MyPerformScaling(this);
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// The new model takes the next number; with three rows it becomes model 4 in row index
			// 3.
			int num = dgSamples.Rows.Count + 1;
			System.Data.DataTable table = (System.Data.DataTable)dgSamples.DataSource;
			System.Data.DataRow row;
			row = table.NewRow();
			row["Index"] = num;
			row["Name"] = "";
			row["Value"] = "0,0,0";
			row["Tolerance"] = ColorMatch.GetColorToleranceText(ColorMatch.DefaultModelColorTol);
			table.Rows.Add(row);

			// assign new a color
			ColorMatch.NumOfModels = num;
			ColorMatch.CurrentModel = num;
			ColorMatch.ModelColor = 0;
			ColorMatch.ModelColorTol = ColorMatch.DefaultModelColorTol;
			Color color = Color.Black;
			dgSamples.Rows[num - 1].Cells[2].Appearance.BackColor = color;

			// switch active row
			dgSamples.ActiveRow = dgSamples.Rows[num - 1];

			btnDelete.Enabled = true;
			btnTeach.Enabled = true;
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			// Model number is row index + 1. The confirmation message shows that number.
			int index = dgSamples.ActiveRow.Index;
			int num = index + 1;
			DialogResult result = Utils.AskYesNo(String.Format(CCaptions.GetCaption(3654), num));
			if (result == DialogResult.Yes)
			{
				System.Data.DataTable table = (System.Data.DataTable)dgSamples.DataSource;
				table.Rows.RemoveAt(num - 1);
				ColorMatch.DeleteModel(num);
				btnDelete.Enabled = dgSamples.Rows.Count > 0;
				btnTeach.Enabled = dgSamples.Rows.Count > 0;

				// update models index
				for (int i = 0; i < table.Rows.Count; i++)
				{
					System.Data.DataRow row = table.Rows[i];
					row["Index"] = i + 1;
				}
				if (dgSamples.Rows.Count > 0)
				{
					// select next row
					int nextIndex;
					// Keeps the same position if a row still exists there, otherwise the previous
					// one. Deleting index 2 of 4 activates the former fourth row, now at index 2;
					// deleting index 3 of 4 activates index 2.
					if(index < dgSamples.Rows.Count)
						nextIndex = index;
					else
						nextIndex = index - 1;
					dgSamples.ActiveRow = dgSamples.Rows[nextIndex];
				}
				else
					btnDelete.Enabled = false;
			}
		}

		private void btnTeach_Click(object sender, System.EventArgs e)
		{
			// Teaches the model of the active row. Teach is called with both flags false; the
			// colour it learned is then read back from ModelColor into the value text and the
			// swatch.
			int model, index = dgSamples.ActiveRow.Index;
			System.Drawing.Color color = Color.Black;
			System.Data.DataRow row = null;
			System.Data.DataTable table = (System.Data.DataTable)dgSamples.DataSource;
			row = table.Rows[index];

			ColorMatch.CurrentModel = index + 1;
			ColorMatch.Teach(false, false);

			model = ColorMatch.ModelColor;
			row["Value"] = ColorMatch.GetColorValueText(model);
			if(m_colorMode == CVisionObject.EColorMode.RGB)
				color = Utils.ColorFromRGB(model);
			else
				color = Utils.ColorFromHSV(model);
			dgSamples.Rows[index].Cells[2].Appearance.BackColor = color;

			ColorMatch.ModelChanged = true;
		}

		/// <summary>
		/// Writes name, tolerance and value of every row back to the models in row order, then
		/// closes. If a value or tolerance text fails to parse, it returns without closing, and the
		/// rows before it have already been written.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			System.Data.DataTable table = (System.Data.DataTable)dgSamples.DataSource;
			System.Data.DataRow row = null;
			string name = null, s;
			// Holds the success of each parse, both for the value and for the tolerance.
			bool hsv;
			int value = 0, tolerance = 0;

			for (int i = 0; i < table.Rows.Count; i++)
			{
				row = table.Rows[i];
				ColorMatch.CurrentModel = i + 1;
				if(Convert.IsDBNull(row["Name"]))
					name = "";
				else
					name = (string)row["Name"];
				ColorMatch.ModelName = name;
				s = (string)row["Value"];
				if(m_colorMode == CVisionObject.EColorMode.HSV)
					hsv = Utils.ParseHSV(s, ref value);
				else
					hsv = Utils.ParseRGB(s, ref value);
				if(!hsv)
					return;
				// Convert.ToString yields an empty string for a DBNull cell, whereas the cast used
				// for Value does not accept DBNull.
				s = Convert.ToString(row["Tolerance"]);
				hsv = ColorMatch.ParseModelColorTolerance(s, ref tolerance);
				if(hsv)
					ColorMatch.ModelColorTol = tolerance;
				else
					return;
				// The colour is written only after the tolerance parsed, so a row whose tolerance
				// fails keeps its old colour.
				ColorMatch.ModelColor = value;
			}
			Close();
		}

		/// <summary>
		/// Paints the index, name and value cells of the newly active row with the highlight
		/// colour. The swatch cell is left alone so that its colour stays visible.
		/// </summary>
		private void dgSamples_BeforeRowActivate(object sender, Infragistics.Win.UltraWinGrid.RowEventArgs e)
		{
			e.Row.Cells[0].Appearance.BackColor = SystemColors.Highlight;
			e.Row.Cells[1].Appearance.BackColor = SystemColors.Highlight;
			e.Row.Cells[3].Appearance.BackColor = SystemColors.Highlight;
		}

		/// <summary>
		/// Returns the cells of the row being left to white, undoing dgSamples_BeforeRowActivate.
		/// </summary>
		private void dgSamples_BeforeRowDeactivate(object sender, System.ComponentModel.CancelEventArgs e)
		{
			dgSamples.ActiveRow.Cells[0].Appearance.BackColor = Color.White;
			dgSamples.ActiveRow.Cells[1].Appearance.BackColor = Color.White;
			dgSamples.ActiveRow.Cells[3].Appearance.BackColor = Color.White;
		}

		/// <summary>
		/// The name cell turns white while it is active, so its edit text stands out inside the
		/// highlighted row.
		/// </summary>
		private void dgSamples_BeforeCellActivate(object sender, Infragistics.Win.UltraWinGrid.CancelableCellEventArgs e)
		{
			int index = e.Cell.Column.Index;
			switch(index)
			{
				case 1:
					e.Cell.Appearance.BackColor = Color.White;
					break;
			}
		}

		/// <summary>
		/// The name cell returns to the highlight colour when it is left, matching the rest of the
		/// active row.
		/// </summary>
		private void dgSamples_BeforeCellDeactivate(object sender, System.ComponentModel.CancelEventArgs e)
		{
			int index = dgSamples.ActiveCell.Column.Index;
			switch (index)
			{
				case 1:
					dgSamples.ActiveCell.Appearance.BackColor = SystemColors.Highlight;
					break;
			}
		}

		/// <summary>
		/// Rejects value text that does not parse in the current mode; cancelling keeps the old
		/// value. A DBNull entry is checked as an empty string. Other columns pass unchecked.
		/// </summary>
		private void dgSamples_BeforeCellUpdate(object sender, Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventArgs e)
		{
			string s = null;
			bool valid;
			int index = e.Cell.Column.Index;
			int value = 0;
			switch(index)
			{
				case 3:
					if(Convert.IsDBNull(e.NewValue))
						s = "";
					else
						s = (string)e.NewValue;
					if(m_colorMode == CVisionObject.EColorMode.HSV)
						valid = Utils.ParseHSV(s, ref value);
					else
						valid = Utils.ParseRGB(s, ref value);
					if (!valid)
						e.Cancel = true;
					break;
			}
		}

		/// <summary>
		/// Marks the object changed on each keystroke in the name cell, before the edit is
		/// committed.
		/// </summary>
		private void dgSamples_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			int index = e.Cell.Column.Index;
			switch(index)
			{
				case 1:
					ColorMatch.Changed = true;
					break;
			}
		}

		/// <summary>
		/// Pushes a committed edit into the model of the active row, so it assumes the edited cell
		/// belongs to ActiveRow. The value column also recolours the swatch. A tolerance text that
		/// fails to parse is silently ignored and leaves the model's tolerance as it was.
		/// </summary>
		private void dgSamples_AfterCellUpdate(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			bool valid;
			int index = e.Cell.Column.Index;
			int value = 0;
			Color color = new Color();

			UltraGridRow row = dgSamples.ActiveRow;
			int num = row.Index + 1;
			ColorMatch.CurrentModel = num;

			switch (index)
			{
				case 1:
					string name = null;
					if (Convert.IsDBNull(e.Cell.Value))
						name = "";
					else
						name = (string)e.Cell.Value;
					ColorMatch.ModelName = name;
					ColorMatch.Changed = true;
					break;
				case 3:
					if(m_colorMode == CVisionObject.EColorMode.HSV)
					{
						valid = Utils.ParseHSV((string)e.Cell.Value, ref value);
						if(valid)
							color = Utils.ColorFromHSV(value);
					}
						
					else
					{
						valid = Utils.ParseRGB((string)e.Cell.Value, ref value);
						if(valid)
							color = Utils.ColorFromRGB(value);
					}
					if (valid)
					{
						ColorMatch.ModelColor = value;
						ColorMatch.Changed = true;
						dgSamples.Rows[num - 1].Cells[2].Appearance.BackColor = color;
					}
					break;
				case 4:
					if (ColorMatch.ParseModelColorTolerance(Convert.ToString(e.Cell.Value), ref value))
					{
						ColorMatch.ModelColorTol = value;
						ColorMatch.Changed = true;
					}
					break;
			}
		}

		/// <summary>
		/// Filters keys while a cell is active; setting KeyChar to '\0' discards the key. Backspace
		/// and the copy, paste and cut control characters always pass.
		/// </summary>
		private void dgSamples_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			string s = null;
			s = e.KeyChar.ToString();
			if(dgSamples.ActiveCell == null)
			{
				return;
				
			}
			switch(e.KeyChar)
			{
				case '\x0008': //backspace
				case '\x0003': //ctrl+c
				case (char)22:  //ctrl+v
				case (char)24:  //ctrl+x
					return;
			}
			int index = dgSamples.ActiveCell.Column.Index;
			switch(index)
			{
				case 1:
					// Names accept letters, digits, underscore and space.
					if(!char.IsLetterOrDigit(e.KeyChar) && s != "_" && s != " ")
						e.KeyChar = '\0';
					break;
				case 3:
					if(!char.IsDigit(e.KeyChar) && s != ",")
						e.KeyChar = '\0';
					break;
				case 4:
					if(!char.IsDigit(e.KeyChar))
					{
						// Tolerance accepts digits, and commas only in HSV mode.
						if(m_colorMode != CVisionObject.EColorMode.HSV || s != ",")
							e.KeyChar = '\0';
					}						
					break;
			}
		}

		/// <summary>
		/// Removing a newly built delegate works because delegate equality compares target and
		/// method. Vision is then told which step's model dialog closed.
		/// </summary>
		private void frmColorMatchTeach_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			ColorMatch.Vision.DataChanged -= new jalmeTix.CVision.DataChangedEventHandler(m_vision_DataChanged);
			ColorMatch.Vision.FireModelDlgClosed(ColorMatch.StepNumber);
		}
	}
}

/*
 * Shows a statistics dialog for one vision sequence: a drop-down of its objects, a found/cycles
 * label, and a 13-row grid with mean, standard deviation, range, min and max for each measured
 * result of the chosen object. The caller sets SeqName (and optionally OwnerHwnd) before showing
 * the form. On load, m_Sequence is resolved from SeqName and InitGrid builds the backing
 * DataTable. Filling the drop-down then selects an item, which fires LoadGrid. The reset buttons
 * ask for confirmation, call ResetStats on the shared CVision and reload the grid through the same
 * LoadGrid path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace jalmeTix
{
	/// <summary>
	/// Dialog whose only external state is the CVision passed to the constructor plus the public
	/// SeqName and OwnerHwnd fields, which must be assigned before Load runs.
	/// </summary>
	public class frmStats : System.Windows.Forms.Form
	{
		private beldaNor.ecButton btnClose;
		private Infragistics.Win.UltraWinGrid.UltraGrid dgStats;
		private beldaNor.ecGroupBox gboxStats;
		private beldaNor.ecLabel lblObject;
		private beldaNor.ecComboBox cmbObject;
		private beldaNor.ecLabel lblFound;
		private beldaNor.ecLabel lblFoundLabel;
		private beldaNor.ecButton btnResetCurrent;
		private beldaNor.ecButton btnResetAll;
		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.Container components;
		/// <summary>
		/// Window handle of the owner; zero leaves the form without a Win32 owner set by
		/// frmStats_Load.
		/// </summary>
		public int OwnerHwnd;
		/// <summary>
		/// Key used in frmStats_Load to look up m_Sequence in m_vision, and passed as the sequence
		/// name to ResetStats.
		/// </summary>
		public string SeqName;
		/// <summary>
		/// Stays null until frmStats_Load runs, so LoadGrid and the reset handlers depend on Load
		/// having completed first.
		/// </summary>
		private CVisionSequence	m_Sequence;
		private CVision		m_vision;
		/// <summary>
		/// Created once by InitGrid as the grid's DataSource; LoadGrid clears and refills its rows
		/// in place rather than replacing it.
		/// </summary>
		private System.Data.DataTable m_DataTable;

        /// <summary>
        /// Stores the vision object that supplies language, help, sequences and statistics for
        /// every later handler.
        /// </summary>
        public frmStats(CVision vision)
        {
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();

                m_vision = vision;
            }
            catch
            {
                // If InitializeComponent throws, controls already created are released before the
                // exception is rethrown to the caller.
                Dispose();
                throw;
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, not from a finalizer.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
        private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance12 = null;
			Infragistics.Win.Appearance appearance3 = null;
			Infragistics.Win.Appearance appearance2 = null;
			Infragistics.Win.Appearance appearance1 = null;
			Infragistics.Win.Appearance appearance8 = null;
			Infragistics.Win.Appearance appearance5 = null;
			Infragistics.Win.Appearance appearance23 = null;
			Infragistics.Win.Appearance appearance11 = null;
			Infragistics.Win.Appearance appearance22 = null;
			Infragistics.Win.Appearance appearance24 = null;
			Infragistics.Win.Appearance appearance19 = null;
			Infragistics.Win.Appearance appearance25 = null;
			appearance12 = new Infragistics.Win.Appearance();
			appearance3 = new Infragistics.Win.Appearance();
			appearance2 = new Infragistics.Win.Appearance();
			appearance1 = new Infragistics.Win.Appearance();
			appearance8 = new Infragistics.Win.Appearance();
			appearance5 = new Infragistics.Win.Appearance();
			appearance23 = new Infragistics.Win.Appearance();
			appearance11 = new Infragistics.Win.Appearance();
			appearance22 = new Infragistics.Win.Appearance();
			appearance24 = new Infragistics.Win.Appearance();
			appearance19 = new Infragistics.Win.Appearance();
			appearance25 = new Infragistics.Win.Appearance();
			this.btnClose = new beldaNor.ecButton();
			this.dgStats = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.gboxStats = new beldaNor.ecGroupBox();
			this.lblFound = new beldaNor.ecLabel();
			this.lblFoundLabel = new beldaNor.ecLabel();
			this.cmbObject = new beldaNor.ecComboBox();
			this.lblObject = new beldaNor.ecLabel();
			this.btnResetCurrent = new beldaNor.ecButton();
			this.btnResetAll = new beldaNor.ecButton();
			((System.ComponentModel.ISupportInitialize)(this.dgStats)).BeginInit();
			this.gboxStats.SuspendLayout();
			this.SuspendLayout();

			// 
			// btnClose
			// 
			this.btnClose.CaptionID = 14;
			this.btnClose.Location = new System.Drawing.Point(200, 328);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// dgStats
			// 
			appearance12.BackColor = System.Drawing.SystemColors.Window;
			appearance12.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.dgStats.DisplayLayout.Appearance = appearance12;
			this.dgStats.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.dgStats.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance3.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance3.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance3.BorderColor = System.Drawing.SystemColors.Window;
			this.dgStats.DisplayLayout.GroupByBox.Appearance = appearance3;
			appearance2.ForeColor = System.Drawing.SystemColors.GrayText;
			this.dgStats.DisplayLayout.GroupByBox.BandLabelAppearance = appearance2;
			this.dgStats.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.dgStats.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
			appearance1.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance1.BackColor2 = System.Drawing.SystemColors.Control;
			appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance1.ForeColor = System.Drawing.SystemColors.GrayText;
			this.dgStats.DisplayLayout.GroupByBox.PromptAppearance = appearance1;
			appearance8.BackColor = System.Drawing.SystemColors.Window;
			appearance8.ForeColor = System.Drawing.SystemColors.ControlText;
			this.dgStats.DisplayLayout.Override.ActiveCellAppearance = appearance8;
			appearance5.BackColor = System.Drawing.SystemColors.Highlight;
			appearance5.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.dgStats.DisplayLayout.Override.ActiveRowAppearance = appearance5;
			this.dgStats.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.dgStats.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance23.BackColor = System.Drawing.SystemColors.Window;
			this.dgStats.DisplayLayout.Override.CardAreaAppearance = appearance23;
			appearance11.BorderColor = System.Drawing.Color.Silver;
			appearance11.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.dgStats.DisplayLayout.Override.CellAppearance = appearance11;
			this.dgStats.DisplayLayout.Override.CellPadding = 0;
			appearance22.BackColor = System.Drawing.SystemColors.Control;
			appearance22.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance22.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance22.BorderColor = System.Drawing.SystemColors.Window;
			this.dgStats.DisplayLayout.Override.GroupByRowAppearance = appearance22;
			appearance24.TextHAlignAsString = "Left";
			this.dgStats.DisplayLayout.Override.HeaderAppearance = appearance24;
			this.dgStats.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
			appearance19.BackColor = System.Drawing.SystemColors.Window;
			appearance19.BorderColor = System.Drawing.Color.Silver;
			this.dgStats.DisplayLayout.Override.RowAppearance = appearance19;
			appearance25.BackColor = System.Drawing.SystemColors.ControlLight;
			this.dgStats.DisplayLayout.Override.TemplateAddRowAppearance = appearance25;
			this.dgStats.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.dgStats.Location = new System.Drawing.Point(8, 72);
			this.dgStats.Name = "dgStats";
			this.dgStats.Size = new System.Drawing.Size(424, 248);
			this.dgStats.TabIndex = 1;
			this.dgStats.Text = "ultraGrid2";
			// 
			// gboxStats
			// 
			this.gboxStats.Controls.Add(this.lblFound);
			this.gboxStats.Controls.Add(this.lblFoundLabel);
			this.gboxStats.Controls.Add(this.cmbObject);
			this.gboxStats.Controls.Add(this.lblObject);
			this.gboxStats.Location = new System.Drawing.Point(8, 4);
			this.gboxStats.Name = "gboxStats";
			this.gboxStats.Size = new System.Drawing.Size(424, 60);
			this.gboxStats.TabIndex = 0;
			this.gboxStats.TabStop = false;
			// 
			// lblFound
			// 
			this.lblFound.BackColor = System.Drawing.Color.White;
			this.lblFound.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblFound.Location = new System.Drawing.Point(296, 24);
			this.lblFound.Name = "lblFound";
			this.lblFound.Size = new System.Drawing.Size(116, 20);
			this.lblFound.TabIndex = 3;
			this.lblFound.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblFoundLabel
			// 
			this.lblFoundLabel.CaptionID = 1308;
			this.lblFoundLabel.Location = new System.Drawing.Point(216, 28);
			this.lblFoundLabel.Name = "lblFoundLabel";
			this.lblFoundLabel.Size = new System.Drawing.Size(80, 12);
			this.lblFoundLabel.TabIndex = 2;
			this.lblFoundLabel.Text = "Found:";
			this.lblFoundLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbObject
			// 
			this.cmbObject.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbObject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbObject.FormattingEnabled = true;
			this.cmbObject.IgnoreSelectionChange = false;
			this.cmbObject.Location = new System.Drawing.Point(56, 24);
			this.cmbObject.Name = "cmbObject";
			this.cmbObject.Size = new System.Drawing.Size(128, 21);
			this.cmbObject.TabIndex = 1;
			this.cmbObject.SelectedIndexChanged += new System.EventHandler(this.cmbObject_SelectedIndexChanged);
			// 
			// lblObject
			// 
			this.lblObject.AutoSize = true;
			this.lblObject.CaptionID = 1307;
			this.lblObject.Location = new System.Drawing.Point(12, 28);
			this.lblObject.Name = "lblObject";
			this.lblObject.Size = new System.Drawing.Size(41, 13);
			this.lblObject.TabIndex = 0;
			this.lblObject.Text = "&Object:";
			// 
			// btnResetCurrent
			// 
			this.btnResetCurrent.CaptionID = 1309;
			this.btnResetCurrent.Location = new System.Drawing.Point(8, 328);
			this.btnResetCurrent.Name = "btnResetCurrent";
			this.btnResetCurrent.Size = new System.Drawing.Size(80, 24);
			this.btnResetCurrent.TabIndex = 2;
			this.btnResetCurrent.Text = "&Reset Current";
			this.btnResetCurrent.UseVisualStyleBackColor = true;
			this.btnResetCurrent.Click += new System.EventHandler(this.btnResetCurrent_Click);
			// 
			// btnResetAll
			// 
			this.btnResetAll.CaptionID = 1310;
			this.btnResetAll.Location = new System.Drawing.Point(104, 328);
			this.btnResetAll.Name = "btnResetAll";
			this.btnResetAll.Size = new System.Drawing.Size(80, 24);
			this.btnResetAll.TabIndex = 3;
			this.btnResetAll.Text = "Reset &All";
			this.btnResetAll.UseVisualStyleBackColor = true;
			this.btnResetAll.Click += new System.EventHandler(this.btnResetAll_Click);
			// 
			// frmStats
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(441, 359);
			this.Controls.Add(this.btnResetAll);
			this.Controls.Add(this.btnResetCurrent);
			this.Controls.Add(this.gboxStats);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.dgStats);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmStats";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Statistics";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmStats_HelpButtonClicked);
			this.Load += new System.EventHandler(this.frmStats_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmStats_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.dgStats)).EndInit();
			this.gboxStats.ResumeLayout(false);
			this.gboxStats.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// Builds the seven string columns (Result, Units, Mean, StdDev, Range, Min, Max), binds
		/// them to dgStats and makes every column read-only and fixed in size and order. It must
		/// run before any LoadGrid call, because LoadGrid writes into m_DataTable by these column
		/// names.
		/// </summary>
		void InitGrid()
		{
			Infragistics.Win.UltraWinGrid.UltraGridColumn column;
			System.Data.DataColumn	col;
			System.Int32 cntCol;
			Infragistics.Win.Appearance	appCol = null;
			Infragistics.Win.UltraWinGrid.UltraGridBand	ugb;
			Infragistics.Win.Appearance		appCell = null;

			col=null;
			ugb=null;
			column=null;
			appCol=new Infragistics.Win.Appearance();
			appCell=new Infragistics.Win.Appearance();

			// Shared grid styling is applied first, so the settings below override it.
			beldaNor.Utils.InitGridAppearance(dgStats);

			m_DataTable = new System.Data.DataTable("TableStats");
			col=new System.Data.DataColumn("Result",typeof(string));
			m_DataTable.Columns.Add(col);
			col=new System.Data.DataColumn("Units",typeof(string));
			m_DataTable.Columns.Add(col);
			col=new System.Data.DataColumn("Mean",typeof(string));
			m_DataTable.Columns.Add(col);
			col=new System.Data.DataColumn("StdDev",typeof(string));
			m_DataTable.Columns.Add(col);
			col=new System.Data.DataColumn("Range",typeof(string));
			m_DataTable.Columns.Add(col);
			col=new System.Data.DataColumn("Min",typeof(string));
			m_DataTable.Columns.Add(col);
			col=new System.Data.DataColumn("Max",typeof(string));
			m_DataTable.Columns.Add(col);

			// Binding creates band 0 with columns in the order added, which is why the code below
			// addresses them by index 0 to 6.
			dgStats.DataSource = m_DataTable;

			ugb = dgStats.DisplayLayout.Bands[0];
			appCol.TextHAlign = Infragistics.Win.HAlign.Center;
			appCol.TextVAlign = Infragistics.Win.VAlign.Middle;
			appCell.TextHAlign = Infragistics.Win.HAlign.Left;
			appCell.TextVAlign = Infragistics.Win.VAlign.Middle;
			
			// Language 2 gets a narrower Result column (72) and a wider Units column (60 instead
			// of 40).
			column = ugb.Columns[0];
			column.CellAppearance = appCell;
			if(m_vision.LangID == 2)
				column.Width = beldaNor.Utils.ScaleX(72);
			else
				column.Width = beldaNor.Utils.ScaleX(82);
			column.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;

			column = ugb.Columns[1];
			column.CellAppearance =appCol;
			if(m_vision.LangID == 2)
				column.Width = beldaNor.Utils.ScaleX(60);
			else
				column.Width = beldaNor.Utils.ScaleX(40);
			column.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;

			// Indices 2 to 6 are the five numeric columns; each gets the same width and centered
			// appearance.
			for (cntCol=2;cntCol<7;cntCol++)
			{
				column = ugb.Columns[cntCol];
				column.Width = beldaNor.Utils.ScaleX(60);
				column.CellAppearance =appCol;
				column.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			}

			for (cntCol=0;cntCol<7;cntCol++)
			{
				column = ugb.Columns[cntCol];
				// Headers come from consecutive caption IDs, e.g. cntCol 0 gives 1438 and cntCol 6
				// gives 1444.
				column.Header.Caption = beldaNor.CCaptions.GetCaption(1438 + cntCol);
			}

			dgStats.DisplayLayout.Override.HeaderAppearance = appCol;
			dgStats.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			dgStats.DisplayLayout.MaxColScrollRegions = 1;
			dgStats.DisplayLayout.MaxRowScrollRegions = 1;
			dgStats.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Default;
			dgStats.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			dgStats.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
			dgStats.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			dgStats.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			dgStats.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
			dgStats.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			dgStats.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
			dgStats.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Default;
		}

		/// <summary>
		/// Rebuilds all 13 grid rows for the object named by cmbObject's selection, reading each
		/// statistic from the object with VGet. It needs m_Sequence, m_DataTable and a selected
		/// item; a name not found in the sequence would leave obj unusable. Rows with nothing to
		/// show are still added, empty, so the grid always has exactly 13 rows.
		/// </summary>
		void LoadGrid()
		{
			int i,totalFound=0,totalCycles=0;
			CVisionObject obj;
			string units;
			string result;
			System.Data.DataRow Row;
			bool	skip;
			bool	isString;
			string	format;
			bool	bCalDone;
			bool	bRobotInUse;
			beldaNor.CMyProperties myProps=null;

			obj=null;
			format=null;
			result=null;
			units=null;
			Row=null;

			CVisionObject	bv;
			EObjectTypes	ot;
			double			mean=0,max=0,min=0,stdDev=0;

			myProps=new beldaNor.CMyProperties();
			
			// The drop-down holds object names, so the selected string is used as the sequence
			// lookup key.
			obj = m_Sequence[cmbObject.SelectedItem as string];

			// Fills myProps with the object's GUI result properties; later cases check it for
			// specific property IDs to decide whether a row applies.
			obj.GetGUIResults(myProps);
			// A CalIndex of 0 or below means no calibration, so both camera and robot values are
			// treated as unavailable.
			if(m_Sequence.CalIndex > 0)
			{
				bCalDone = m_vision.get_Calibs(m_Sequence.CalIndex).CalComplete;
				bRobotInUse	= m_vision.get_Calibs(m_Sequence.CalIndex).IsRobotCameraCal;
			}
			else  // No Cal
			{
				bRobotInUse	= false;
				bCalDone    = bRobotInUse;
			}
			// Clearing before the loop keeps repeated calls (selection change, reset) from
			// appending a second set of rows.
			m_DataTable.Clear();
			
			// The found and cycles counters refresh the label on every load, including right after
			// a reset.
			obj.VGet(EVisionProps.VP_TOTALFOUND, ref totalFound);
			obj.VGet(EVisionProps.VP_TOTALCYCLES, ref totalCycles);
			UpdateFoundLabel(totalFound, totalCycles);

			// The loop index is a row slot, not a data index. Each slot maps to one fixed result,
			// so the same result keeps the same row position across objects.
			for(i=0;i<13;i++) //13 = number of rows in the grid
			{
				skip=false;
				isString=false;
				format="0.000";
				bv=obj as CVisionObject;
				ot = bv.ObjectType;
				// Line and line-finder objects only fill slots 0 to 2 (angle, length, pixel
				// length); slots 3 to 12 become empty rows.
				if(ot == EObjectTypes.V_LINE || ot == EObjectTypes.V_LINEFINDER)
				{
					switch(i)
					{
						case 0:
							result = "Angle";
							units = "deg";
							obj.VGet(EVisionProps.VP_ANGLEMEAN, ref mean);
							obj.VGet(EVisionProps.VP_ANGLEMAX, ref max);
							obj.VGet(EVisionProps.VP_ANGLEMIN, ref min);
							obj.VGet(EVisionProps.VP_ANGLESTDDEV, ref stdDev);
							break;
						case 1:
							result = "Length";
							units = "mm";
							obj.VGet(EVisionProps.VP_LENGTHMEAN, ref mean);
							obj.VGet(EVisionProps.VP_LENGTHMAX, ref max);
							obj.VGet(EVisionProps.VP_LENGTHMIN, ref min);
							obj.VGet(EVisionProps.VP_LENGTHSTDDEV, ref stdDev);
							break;
						case 2:
							result = "PixelLength";
							units = "pixel";
							obj.VGet(EVisionProps.VP_PIXELLENGTHMEAN, ref mean);
							obj.VGet(EVisionProps.VP_PIXELLENGTHMAX, ref max);
							obj.VGet(EVisionProps.VP_PIXELLENGTHMIN, ref min);
							obj.VGet(EVisionProps.VP_PIXELLENGTHSTDDEV, ref stdDev);
							break;
						default:
							skip=true;
							break;
					}// switch 
				}
				else // not a line or linefinder
				{
					// For all other object types, slots 3, 6 and 10 fall through to default and
					// always produce empty rows.
					switch(i)
					{
						case 0:
							result = "PixelX";
							units = "pixel";
							obj.VGet(EVisionProps.VP_PIXELXMEAN, ref mean);
							obj.VGet(EVisionProps.VP_PIXELXMAX, ref max);
							obj.VGet(EVisionProps.VP_PIXELXMIN, ref min);
							obj.VGet(EVisionProps.VP_PIXELXSTDDEV, ref stdDev);
							break;
						case 1:
							result = "PixelY";
							units = "pixel";
							units = "pixel";
							obj.VGet(EVisionProps.VP_PIXELYMEAN, ref mean);
							obj.VGet(EVisionProps.VP_PIXELYMAX, ref max);
							obj.VGet(EVisionProps.VP_PIXELYMIN, ref min);
							obj.VGet(EVisionProps.VP_PIXELYSTDDEV, ref stdDev);
							break;
						// The angle row appears only when GetGUIResults put property 700 into
						// myProps; otherwise the slot is empty.
						case 2:
							if(myProps.Contains(700))
							{
								result = "Angle";
								units = "deg";
								obj.VGet(EVisionProps.VP_ANGLEMEAN, ref mean);
								obj.VGet(EVisionProps.VP_ANGLEMAX, ref max);
								obj.VGet(EVisionProps.VP_ANGLEMIN, ref min);
								obj.VGet(EVisionProps.VP_ANGLESTDDEV, ref stdDev);
							}
							else
								skip = true;
							break;
						// Camera rows keep their name and units when calibration is incomplete,
						// but isString suppresses the numbers, leaving those cells blank.
						case 4:
							result = "CameraX";
							units = "mm";
							if(bCalDone)
							{
								obj.VGet(EVisionProps.VP_CAMERAXMEAN, ref mean);
								obj.VGet(EVisionProps.VP_CAMERAXMAX, ref max);
								obj.VGet(EVisionProps.VP_CAMERAXMIN, ref min);
								obj.VGet(EVisionProps.VP_CAMERAXSTDDEV, ref stdDev);
							}
							isString = !bCalDone;
							break;
						case 5:
							result = "CameraY";
							units = "mm";
							if(bCalDone)
							{
								obj.VGet(EVisionProps.VP_CAMERAYMEAN, ref mean);
								obj.VGet(EVisionProps.VP_CAMERAYMAX, ref max);
								obj.VGet(EVisionProps.VP_CAMERAYMIN, ref min);
								obj.VGet(EVisionProps.VP_CAMERAYSTDDEV, ref stdDev);
							}
							isString = !bCalDone;
							break;
						case 7:
							result = "RobotX";
							units = "mm";
							if(bRobotInUse)
							{
								obj.VGet(EVisionProps.VP_ROBOTXMEAN, ref mean);
								obj.VGet(EVisionProps.VP_ROBOTXMAX, ref max);
								obj.VGet(EVisionProps.VP_ROBOTXMIN, ref min);
								obj.VGet(EVisionProps.VP_ROBOTXSTDDEV, ref stdDev);
							}
							isString = !bRobotInUse;
							break;
						case 8:
							result = "RobotY";
							units = "mm";
							if(bRobotInUse)
							{
								obj.VGet(EVisionProps.VP_ROBOTYMEAN, ref mean);
								obj.VGet(EVisionProps.VP_ROBOTYMAX, ref max);
								obj.VGet(EVisionProps.VP_ROBOTYMIN, ref min);
								obj.VGet(EVisionProps.VP_ROBOTYSTDDEV, ref stdDev);
							}
							isString = !bRobotInUse;
							break;
						case 9:
							// RobotU requires property 16100 in myProps; if it is missing the
							// whole row is blank. If it is present without a robot calibration,
							// only the values are blank.
							if(myProps.Contains(16100))
							{
								result = "RobotU";
								units = "deg";
								if(bRobotInUse)
								{
									obj.VGet(EVisionProps.VP_ROBOTUMEAN, ref mean);
									obj.VGet(EVisionProps.VP_ROBOTUMAX, ref max);
									obj.VGet(EVisionProps.VP_ROBOTUMIN, ref min);
									obj.VGet(EVisionProps.VP_ROBOTUSTDDEV, ref stdDev);
								}
								isString = !bRobotInUse;
							}
							else
								skip = true;
							break;
						case 11:
							// V_POINT objects get no Time row.
							if(obj.ObjectType != EObjectTypes.V_POINT)
							{
								result = "Time";
								units = "ms";
								obj.VGet(EVisionProps.VP_TIMEMEAN, ref mean);
								obj.VGet(EVisionProps.VP_TIMEMAX, ref max);
								obj.VGet(EVisionProps.VP_TIMEMIN, ref min);
								obj.VGet(EVisionProps.VP_TIMESTDDEV, ref stdDev);
							}
							else
								skip = true;
							break;
						case 12:
							// The last slot depends on the object type: a score row for the listed
							// matching types, an area row for the listed blob-style types, and an
							// empty row for any other type.
							switch(obj.ObjectType)
							{
								case EObjectTypes.V_CORR:
								case EObjectTypes.V_EDGE:
								case EObjectTypes.V_POLAR:
								case EObjectTypes.V_OCR:
								case EObjectTypes.V_GEO:
									result = "Score";
									units = "";
									obj.VGet(EVisionProps.VP_SCOREMEAN, ref mean);
									obj.VGet(EVisionProps.VP_SCOREMAX, ref max);
									obj.VGet(EVisionProps.VP_SCOREMIN, ref min);
									obj.VGet(EVisionProps.VP_SCORESTDDEV, ref stdDev);
									break;
								case EObjectTypes.V_BLOB:
								case EObjectTypes.V_DEFECTFINDER:
								case EObjectTypes.V_LINEINSPECTOR:
								case EObjectTypes.V_ARCINSPECTOR:
									result = "Area";
									units = "pixel";
									// Area values use one decimal, e.g. 1523.46 shows as "1523.5";
									// every other row uses three.
									format="0.0";
									obj.VGet(EVisionProps.VP_AREAMEAN, ref mean);
									obj.VGet(EVisionProps.VP_AREAMAX, ref max);
									obj.VGet(EVisionProps.VP_AREAMIN, ref min);
									obj.VGet(EVisionProps.VP_AREASTDDEV, ref stdDev);
									break;
								default:
									skip=true;
									break;
							}
							break;
						default:
							skip=true;
							break;
					}
				} // else not line/linefinder

				// A row is added even when skip is true, so skipped slots appear as blank lines
				// instead of shifting later results up.
				Row = m_DataTable.NewRow();
				if(!skip)
				{
					Row["Result"] = result;
					Row["Units"] = units;
					// Values are written only when the object has been found at least once and the
					// row is not flagged isString. A zero totalFound therefore shows names and
					// units with blank statistics.
					if((!isString) && totalFound > 0)
					{
						Row["Mean"] = mean.ToString(format);
						Row["StdDev"] = stdDev.ToString(format);
						Row["Max"] = max.ToString(format);
						Row["Min"] = min.ToString(format);
						// Range is computed here rather than read, e.g. max 10.500 and min 10.200
						// give "0.300".
						Row["Range"] = (max - min).ToString(format);
					}
				}
				m_DataTable.Rows.Add(Row);
			}// for each row in grid
		}

		/// <summary>
		/// Caption 1445 is used as a format string with placeholder 0 for found and 1 for cycles.
		/// </summary>
		void UpdateFoundLabel(int totalFound, int totalCycles)
		{
			lblFound.Text = string.Format(beldaNor.CCaptions.GetCaption(1445),
				totalFound, totalCycles);
		}

        private void frmStats_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Cancelling the event keeps the form from entering the standard help-cursor mode and
            // opens the Statistics help topic directly instead.
            e.Cancel = true;
            m_vision.ShowHelp(EVisionHelpIDs.Statistics);
        }

        private void frmStats_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            m_vision.ShowHelp(EVisionHelpIDs.Statistics);
        }

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Resets statistics for the selected object only, after a yes/no prompt naming it, then
		/// reloads the grid so the cleared values show.
		/// </summary>
		private void btnResetCurrent_Click(object sender, System.EventArgs e)
		{
			string	strMessage = null;
			DialogResult dr;
			// With no objects listed there is nothing to reset, and m_Sequence may not be usable.
			if(cmbObject.Items.Count == 0) return;
        
			// When CheckReadOnly returns true, the handler stops before prompting.
			if(m_vision.CheckReadOnly())
               return;

			strMessage = string.Format(beldaNor.CCaptions.GetCaption(1360),cmbObject.Text);
			dr = beldaNor.Utils.AskYesNo(strMessage);
			if(dr == DialogResult.No)
				return;

			m_vision.ResetStats(m_Sequence.Camera,SeqName,cmbObject.Text);
			LoadGrid();
		}

		/// <summary>
		/// Resets statistics for the whole sequence, passing "0" in place of an object name, then
		/// reloads the currently selected object.
		/// </summary>
		private void btnResetAll_Click(object sender, System.EventArgs e)
		{
			string	strMessage = null;
			DialogResult dr;
			if(cmbObject.Items.Count == 0) return;
        
			if(m_vision.CheckReadOnly())
               return;

			strMessage = string.Format(beldaNor.CCaptions.GetCaption(1361),SeqName);
			dr = beldaNor.Utils.AskYesNo(strMessage);
			if(dr == DialogResult.No)
				return;

			m_vision.ResetStats(m_Sequence.Camera,SeqName,"0");
			LoadGrid();
		}

		/// <summary>
		/// Every selection change, including the one frmStats_Load makes, redraws the grid from the
		/// object's current statistics.
		/// </summary>
		private void cmbObject_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			LoadGrid();
		}

		/// <summary>
		/// Sets captions and layout, makes the form owned when OwnerHwnd is set, and then fills the
		/// drop-down. The order matters: m_Sequence and InitGrid must be ready before SelectedIndex
		/// is set, because that assignment fires LoadGrid.
		/// </summary>
		private void frmStats_Load(object sender, System.EventArgs e)
		{
			int i, objectSelected=0;
			CVisionObject	obj=null;
			beldaNor.CCaptions.LoadCaptions(this.Controls);
			// The title combines caption 1306 with the sequence name, e.g. "Statistics - [Seq1]"
			// if that caption reads "Statistics".
			Text = string.Format("{0} - [{1}]", beldaNor.CCaptions.GetCaption(1306), SeqName);

			CancelButton = btnClose;
			// Per-language offsets widen buttons and shift following controls by the same amount,
			// so they stay clear of each other; other LangID values keep the designer layout.
			switch(m_vision.LangID)
			{
				case 1:		// Russian
					btnResetCurrent.Width = btnResetCurrent.Width + 20;
					btnResetAll.Left = btnResetAll.Left + 20;
					btnResetAll.Width = btnResetAll.Width + 20;
					btnClose.Left = btnClose.Left + 40;
					cmbObject.Left = 86;
					break;
				case 2:		// Spanish
					btnResetCurrent.Width = btnResetCurrent.Width + 20;
					btnResetAll.Left = btnResetAll.Left + 20;
					btnClose.Left = btnClose.Left + 20;
					gboxStats.Width = gboxStats.Width + 10;
					lblFound.Left = lblFound.Left + 10;
					lblFoundLabel.Left = lblFoundLabel.Left + 10;
					dgStats.Width = dgStats.Width + 10;
					Width = Width + 10;
					break;
				case 3:		// French
					btnResetCurrent.Width = btnResetCurrent.Width + 20;
					btnResetAll.Left = btnResetAll.Left + 20;
					btnResetAll.Width = btnResetAll.Width + 40;
					btnClose.Left = btnClose.Left + 60;
					break;
				case 4:		// German
				case 5:		// Italian
					lblFound.Left = lblFound.Left + 2;
					cmbObject.Left = 68;
					btnResetCurrent.Width = btnResetCurrent.Width + 40;
					btnResetAll.Left = btnResetAll.Left + 40;
					btnResetAll.Width = btnResetAll.Width + 20;
					btnClose.Left = btnClose.Left + 60;
					break;
			}

			beldaNor.Utils.MyPerformScaling(this);

			// Setting GWL_HWNDPARENT makes the given window the Win32 owner, so this form stays
			// above it.
			if(OwnerHwnd != 0)
			{
				beldaNor.Utils.SetWindowLong((int)this.Handle, beldaNor.Utils.GWL_HWNDPARENT, OwnerHwnd);
			}

			CenterToScreen();
			
			m_Sequence = m_vision[SeqName];
			InitGrid();

			// With no current object, the first object (index 1) becomes current, so the selection
			// match below has a step number to compare against.
			if(m_Sequence.CurrentObject == null)
				m_Sequence.CurrentObject = (CVisionObject)m_Sequence[1];

			// Sequence objects are indexed from 1 up to Count inclusive.
			for(i=1; i<=m_Sequence.Objects.Count; i++)
			{
				obj=m_Sequence[i];
				// Objects of the listed types are left out of the drop-down, so they can never be
				// passed to LoadGrid.
				switch(obj.ObjectType)
				{
					case EObjectTypes.V_FRAME:
					case EObjectTypes.V_IMAGEOP:
					case EObjectTypes.V_OCR:
					case EObjectTypes.V_TEXT:
					case EObjectTypes.V_DECISION:
						continue;
				}
				cmbObject.Items.Add(obj.Name);
				// Select the current object in the drop down box
				if(obj.StepNumber == m_Sequence.CurrentObject.StepNumber)
					objectSelected = cmbObject.Items.Count - 1;
			}
			// objectSelected stays 0 when the current object was one of the excluded types, so the
			// first listed item is selected instead.
			if(cmbObject.Items.Count > 0)
				cmbObject.SelectedIndex = objectSelected;
		}


	}
}

/*
 * Shows the controller's and robots' alarms in two grids placed side by side. The left grid lists
 * the controller and each standard-motion robot with its serial number. The right grid lists their
 * alarms with installation date, expiration date and a colored status. Load builds both tables
 * through InitGrid and subscribes to the controller's AlarmStatusChanged event, which FormClosing
 * removes again. The two AfterRowActivate handlers keep the grids in step, mapping one left row to
 * one or two right rows, and use flags to stop their calls to each other from looping. The Change
 * button lets a user with the SysConfig right set a new installation date for the selected alarm
 * and then rereads that alarm.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;

namespace beldaTo
{
	/// <summary>
	/// Dialog form whose grids are filled from AppMain in Load, not in the constructor.
	/// </summary>
	internal class frmControllerAlarms : Form
	{
		#region Designer generated code

		/// <summary>
		/// Container released by Dispose when it is non-null.
		/// </summary>
		private System.ComponentModel.Container components;
		private beldaNor.ecGroupBox gboxAlarms;
		private beldaNor.ecButton btnClose;
		private Infragistics.Win.UltraWinGrid.UltraGrid dgAlarms1;
		private beldaNor.ecButton btnChange;
		private Infragistics.Win.UltraWinGrid.UltraGrid dgAlarms2;
		private System.Windows.Forms.Panel panAlarms;

		#region {Windows Form Designer generated code}

		/// <summary>
		/// AppMain is stored before InitializeComponent runs. The handlers wired there use it
		/// later, starting with Load.
		/// </summary>
		public frmControllerAlarms(ecCore appMain) : base()
		{

			//This call is required by the Windows Form Designer.
			AppMain = appMain;
			InitializeComponent();
		}

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit Dispose, not from the finalizer
			// path.
			if (disposing)
			{
				if (!(components == null))
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the dialog. dgAlarms1 sits at x 0 with width 188 and dgAlarms2 at x 188 with
		/// width 326 inside a 518-wide panel, so they read as one table. The method also wires the
		/// row-activation, button, help, load and closing handlers. The Suspend and BeginInit calls
		/// are paired with the EndInit and Resume calls at the end so the grids apply their
		/// settings in one pass.
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            gboxAlarms = new beldaNor.ecGroupBox();
            panAlarms = new System.Windows.Forms.Panel();
            dgAlarms1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            dgAlarms2 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            btnClose = new beldaNor.ecButton();
            btnChange = new beldaNor.ecButton();
            gboxAlarms.SuspendLayout();
            panAlarms.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgAlarms1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dgAlarms2)).BeginInit();
            SuspendLayout();
            // 
            // gboxAlarms
            // 
            gboxAlarms.Controls.Add(panAlarms);
            gboxAlarms.Location = new System.Drawing.Point(8, 4);
            gboxAlarms.Name = "gboxAlarms";
            gboxAlarms.Size = new System.Drawing.Size(540, 252);
            gboxAlarms.TabIndex = 0;
            gboxAlarms.TabStop = false;
            // 
            // panAlarms
            // 
            panAlarms.BorderStyle = BorderStyle.Fixed3D;
            panAlarms.Controls.Add(dgAlarms1);
            panAlarms.Controls.Add(dgAlarms2);
            panAlarms.Location = new System.Drawing.Point(12, 16);
            panAlarms.Name = "panAlarms";
            panAlarms.Size = new System.Drawing.Size(518, 224);
            panAlarms.TabIndex = 3;
            // 
            // dgAlarms1
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            dgAlarms1.DisplayLayout.Appearance = appearance1;
            dgAlarms1.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            dgAlarms1.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance3.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance3.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance3.BorderColor = System.Drawing.SystemColors.Window;
            dgAlarms1.DisplayLayout.GroupByBox.Appearance = appearance3;
            appearance13.ForeColor = System.Drawing.SystemColors.GrayText;
            dgAlarms1.DisplayLayout.GroupByBox.BandLabelAppearance = appearance13;
            dgAlarms1.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            dgAlarms1.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance11.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance11.BackColor2 = System.Drawing.SystemColors.Control;
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance11.ForeColor = System.Drawing.SystemColors.GrayText;
            dgAlarms1.DisplayLayout.GroupByBox.PromptAppearance = appearance11;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            dgAlarms1.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance4.BackColor = System.Drawing.SystemColors.Highlight;
            appearance4.ForeColor = System.Drawing.SystemColors.HighlightText;
            dgAlarms1.DisplayLayout.Override.ActiveRowAppearance = appearance4;
            dgAlarms1.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            dgAlarms1.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance14.BackColor = System.Drawing.SystemColors.Window;
            dgAlarms1.DisplayLayout.Override.CardAreaAppearance = appearance14;
            appearance12.BorderColor = System.Drawing.Color.Silver;
            appearance12.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            dgAlarms1.DisplayLayout.Override.CellAppearance = appearance12;
            dgAlarms1.DisplayLayout.Override.CellPadding = 0;
            appearance10.BackColor = System.Drawing.SystemColors.Control;
            appearance10.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance10.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance10.BorderColor = System.Drawing.SystemColors.Window;
            dgAlarms1.DisplayLayout.Override.GroupByRowAppearance = appearance10;
            appearance2.TextHAlignAsString = "Left";
            dgAlarms1.DisplayLayout.Override.HeaderAppearance = appearance2;
            dgAlarms1.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            appearance9.BorderColor = System.Drawing.Color.Silver;
            dgAlarms1.DisplayLayout.Override.RowAppearance = appearance9;
            appearance8.BackColor = System.Drawing.SystemColors.ControlLight;
            dgAlarms1.DisplayLayout.Override.TemplateAddRowAppearance = appearance8;
            dgAlarms1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            dgAlarms1.Location = new System.Drawing.Point(0, 0);
            dgAlarms1.Name = "dgAlarms1";
            dgAlarms1.Size = new System.Drawing.Size(188, 224);
            dgAlarms1.TabIndex = 1;
            dgAlarms1.Text = "ultraGrid2";
            dgAlarms1.AfterRowActivate += new EventHandler(dgAlarms1_AfterRowActivate);
            // 
            // dgAlarms2
            // 
            appearance15.BackColor = System.Drawing.SystemColors.Window;
            appearance15.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            dgAlarms2.DisplayLayout.Appearance = appearance15;
            dgAlarms2.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            dgAlarms2.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance16.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance16.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance16.BorderColor = System.Drawing.SystemColors.Window;
            dgAlarms2.DisplayLayout.GroupByBox.Appearance = appearance16;
            appearance6.ForeColor = System.Drawing.SystemColors.GrayText;
            dgAlarms2.DisplayLayout.GroupByBox.BandLabelAppearance = appearance6;
            dgAlarms2.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            dgAlarms2.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance17.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance17.BackColor2 = System.Drawing.SystemColors.Control;
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance17.ForeColor = System.Drawing.SystemColors.GrayText;
            dgAlarms2.DisplayLayout.GroupByBox.PromptAppearance = appearance17;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            appearance7.ForeColor = System.Drawing.SystemColors.ControlText;
            dgAlarms2.DisplayLayout.Override.ActiveCellAppearance = appearance7;
            appearance18.BackColor = System.Drawing.SystemColors.Highlight;
            appearance18.ForeColor = System.Drawing.SystemColors.HighlightText;
            dgAlarms2.DisplayLayout.Override.ActiveRowAppearance = appearance18;
            dgAlarms2.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            dgAlarms2.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            dgAlarms2.DisplayLayout.Override.CardAreaAppearance = appearance19;
            appearance20.BorderColor = System.Drawing.Color.Silver;
            appearance20.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            dgAlarms2.DisplayLayout.Override.CellAppearance = appearance20;
            dgAlarms2.DisplayLayout.Override.CellPadding = 0;
            appearance21.BackColor = System.Drawing.SystemColors.Control;
            appearance21.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance21.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance21.BorderColor = System.Drawing.SystemColors.Window;
            dgAlarms2.DisplayLayout.Override.GroupByRowAppearance = appearance21;
            appearance22.TextHAlignAsString = "Left";
            dgAlarms2.DisplayLayout.Override.HeaderAppearance = appearance22;
            dgAlarms2.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            appearance23.BorderColor = System.Drawing.Color.Silver;
            dgAlarms2.DisplayLayout.Override.RowAppearance = appearance23;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLight;
            dgAlarms2.DisplayLayout.Override.TemplateAddRowAppearance = appearance24;
            dgAlarms2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            dgAlarms2.Location = new System.Drawing.Point(188, 0);
            dgAlarms2.Name = "dgAlarms2";
            dgAlarms2.Size = new System.Drawing.Size(326, 224);
            dgAlarms2.TabIndex = 2;
            dgAlarms2.Text = "ultraGrid2";
            dgAlarms2.AfterRowActivate += new EventHandler(dgAlarms2_AfterRowActivate);
            // 
            // btnClose
            // 
            btnClose.CaptionID = 14;
            btnClose.Location = new System.Drawing.Point(560, 12);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(80, 24);
            btnClose.TabIndex = 3;
            btnClose.Text = "Close";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new EventHandler(btnClose_Click);
            // 
            // btnChange
            // 
            btnChange.CaptionID = 3942;
            btnChange.Location = new System.Drawing.Point(560, 60);
            btnChange.Name = "btnChange";
            btnChange.Size = new System.Drawing.Size(80, 24);
            btnChange.TabIndex = 4;
            btnChange.Text = "&Change...";
            btnChange.UseVisualStyleBackColor = true;
            btnChange.Click += new EventHandler(btnChange_Click);
            // 
            // frmControllerAlarms
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(652, 264);
            Controls.Add(btnChange);
            Controls.Add(btnClose);
            Controls.Add(gboxAlarms);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            HelpButton = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmControllerAlarms";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Controller Alarms";
            HelpButtonClicked += new System.ComponentModel.CancelEventHandler(frmControllerAlarms_HelpButtonClicked);
            FormClosing += new FormClosingEventHandler(frmControllerAlarms_FormClosing);
            Load += new EventHandler(frmControllerAlarms_Load);
            HelpRequested += new HelpEventHandler(frmControllerAlarms_HelpRequested);
            gboxAlarms.ResumeLayout(false);
            panAlarms.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgAlarms1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dgAlarms2)).EndInit();
            ResumeLayout(false);

		}

		#endregion

		#endregion

        /// <summary>
        /// Application core that supplies the controller, the robot list, security, help and the
        /// main form. Every handler assumes it was set by the constructor.
        /// </summary>
        public ecCore AppMain;

        /// <summary>
        /// Set while dgAlarms1_AfterRowActivate is running, so the activation it triggers in
        /// dgAlarms2 cannot call back into it.
        /// </summary>
        private bool m_rowActivateInCycle1;
        /// <summary>
        /// Set while dgAlarms2_AfterRowActivate is running, so its change to dgAlarms1's active row
        /// does not re-enter it.
        /// </summary>
        private bool m_rowActivateInCycle2;

        /// <summary>
        /// Binds a fresh DataTable to each grid, formats the columns, then fills the rows. Left row
        /// 0 is the controller and left row k is the k-th robot added. Right row 0 is the
        /// controller alarm, and each robot adds up to two rows after it. This ordering is what the
        /// AfterRowActivate index arithmetic and CDrawFilter2 rely on.
        /// </summary>
        private void InitGrid()
        {
            // One shared appearance that centers text. It is reused for the cells and headers of
            // both grids.
            var appearance1 = new Infragistics.Win.Appearance();
            beldaNor.Utils.InitGridAppearance(dgAlarms1);
            beldaNor.Utils.InitGridAppearance(dgAlarms2);
            appearance1.TextHAlign = HAlign.Center;
            appearance1.TextVAlign = VAlign.Middle;

            var table = new DataTable("TableAlarms1");
            DataColumn column;
            column = new DataColumn("Component", typeof(string));
            table.Columns.Add(column);
            column = new DataColumn("Serial", typeof(string));
            table.Columns.Add(column);

            // Binding the table creates band 0 with these columns, so the band can be formatted
            // below.
            dgAlarms1.DataSource = table;

            var band = dgAlarms1.DisplayLayout.Bands[0];



            var col = band.Columns[0];
            col.Width = beldaNor.Utils.ScaleX(80);
            col.CellAppearance = appearance1;
            // Disabled activation makes cells read-only. Rows can still be activated, and that
            // drives the grid synchronization.
            col.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            col.Header.Caption = beldaNor.CCaptions.GetCaption(3948);

            col = band.Columns[1];
            col.Width = beldaNor.Utils.ScaleX(50);
            col.CellAppearance = appearance1;
            col.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            col.Header.Caption = beldaNor.CCaptions.GetCaption(3949);


            // Draws the black separator lines described in CDrawFilter1.
            dgAlarms1.DrawFilter = new CDrawFilter1();

            // Robot rows keep this 49-pixel height, close to two 25-pixel rows of dgAlarms2, so
            // each robot lines up beside its pair of alarm rows.
            dgAlarms1.DisplayLayout.Override.DefaultRowHeight = 49;
            dgAlarms1.DisplayLayout.Override.HeaderAppearance = appearance1;

            dgAlarms1.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            dgAlarms1.DisplayLayout.MaxColScrollRegions = 1;
            dgAlarms1.DisplayLayout.MaxRowScrollRegions = 1;

            dgAlarms1.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            dgAlarms1.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            dgAlarms1.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;

            dgAlarms1.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            dgAlarms1.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            dgAlarms1.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;

            dgAlarms1.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            dgAlarms1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            // Scrolling is turned off, and the layout and row selection are fixed, so the two
            // grids cannot drift out of vertical alignment.
            dgAlarms1.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.None;

            // Row 0 always describes the controller itself.
            var row = table.NewRow();
            row["Component"] = beldaNor.CCaptions.GetCaption(3966);
            row["Serial"] = AppMain.Controller.SerialNumber;
            table.Rows.Add(row);

            // Robots is indexed from 1 to Count. Only Standard motion systems get a row, so left
            // row k is the k-th standard robot, not robot k.
            for (var i = 1; i <= AppMain.Robots.Count; i++)
            {
                if (AppMain.Robots[i].MotionSystemType == CRobot.EMotionSystemType.Standard)
                {
                    row = table.NewRow();
                    // Caption 3967 is a format string that receives the robot's position i in the
                    // collection.
                    row["Component"] = string.Format(beldaNor.CCaptions.GetCaption(3967), i);
                    row["Serial"] = AppMain.Robots[i].SerialNumber;
                    table.Rows.Add(row);
                }
            }

            // The controller row is shrunk to 25 to match the single controller alarm row at the
            // top of dgAlarms2.
            dgAlarms1.DisplayLayout.Rows[0].Height = 25;

            table = new DataTable("TableAlarms2");
            column = new DataColumn("Alarm", typeof(string));
            table.Columns.Add(column);
            column = new DataColumn("Installation Date", typeof(string));
            table.Columns.Add(column);
            column = new DataColumn("Expiration Date", typeof(string));
            table.Columns.Add(column);
            column = new DataColumn("Status", typeof(string));
            table.Columns.Add(column);
            // Alarm Number and Alarm Type are kept as ints and hidden further down.
            // AlarmStatusChanged finds rows by the number, and btnChange_Click reads both values.
            column = new DataColumn("Alarm Number", typeof(int));
            table.Columns.Add(column);
            column = new DataColumn("Alarm Type", typeof(int));
            table.Columns.Add(column);

            dgAlarms2.DataSource = table;

            band = dgAlarms2.DisplayLayout.Bands[0];

            col = band.Columns[0];
            col.CellAppearance = appearance1;
            // The first column's width depends on the language ID: 70, 72 or 68 for IDs 1 to 3,
            // and 80 for any other ID, each passed through ScaleX.
            switch (ecCore.LangID)
            {
                case 1:
                    {
                        col.Width = beldaNor.Utils.ScaleX(70);
                        break;
                    }

                case 2:
                    {
                        col.Width = beldaNor.Utils.ScaleX(72);
                        break;
                    }

                case 3:
                    {
                        col.Width = beldaNor.Utils.ScaleX(68);
                        break;
                    }

                default:
                    {
                        col.Width = beldaNor.Utils.ScaleX(80);
                        break;
                    }
            }

            col.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            col.Header.Caption = beldaNor.CCaptions.GetCaption(3944);

            col = band.Columns[1];
            // Both date columns widen from 86 to 94 for language ID 3.
            if (ecCore.LangID != 3)
            {
                col.Width = beldaNor.Utils.ScaleX(86);
            }
            else
            {
                col.Width = beldaNor.Utils.ScaleX(94);
            }
            col.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            col.CellAppearance = appearance1;
            col.Header.Caption = beldaNor.CCaptions.GetCaption(3945);

            col = band.Columns[2];
            if (ecCore.LangID != 3)
            {
                col.Width = beldaNor.Utils.ScaleX(86);
            }
            else
            {
                col.Width = beldaNor.Utils.ScaleX(94);
            }
            col.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            col.CellAppearance = appearance1;
            col.Header.Caption = beldaNor.CCaptions.GetCaption(3946);

            col = band.Columns[3];
            col.Width = beldaNor.Utils.ScaleX(70);
            col.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            col.CellAppearance = appearance1;
            col.Header.Caption = beldaNor.CCaptions.GetCaption(3947);

            band.Columns[4].Hidden = true;
            band.Columns[5].Hidden = true;

            // Draws separators only between groups; see CDrawFilter2.
            dgAlarms2.DrawFilter = new CDrawFilter2();

            dgAlarms2.DisplayLayout.Override.DefaultRowHeight = 25;
            dgAlarms2.DisplayLayout.Override.HeaderAppearance = appearance1;

            dgAlarms2.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            dgAlarms2.DisplayLayout.MaxColScrollRegions = 1;
            dgAlarms2.DisplayLayout.MaxRowScrollRegions = 1;

            dgAlarms2.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            dgAlarms2.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            dgAlarms2.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;

            dgAlarms2.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            dgAlarms2.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            dgAlarms2.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;

            dgAlarms2.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            dgAlarms2.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            dgAlarms2.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.None;


            CController.SAlarmInfo[] alarmInfo = null;
            // The array is filled by reference. Entry 0 is taken as the controller alarm and is
            // never matched against a robot, because the searches below start at index 1.
            AppMain.Controller.GetAllAlarmInfo(ref alarmInfo);
            row = table.NewRow();
            SetAlarmData(0, row, alarmInfo[0]);
            table.Rows.Add(row);
            // SetColors indexes dgAlarms2.Rows, so it must run after the DataRow has been added to
            // the bound table.
            SetColors(0, alarmInfo[0].Status);

            var driveUnitNumber = 1;
            if (driveUnitNumber <= AppMain.Robots.Count)
            {
                // Runs once per robot index from 1 to Count. Robots that are not Standard are
                // skipped and add no rows.
                do
                {
                    var robot = AppMain.Robots[driveUnitNumber];
                    if (robot.MotionSystemType == CRobot.EMotionSystemType.Standard)
                    {
                        // Each robot's alarms are numbered DriveUnitNumber*2 and
                        // DriveUnitNumber*2+1. For example, drive unit 3 looks for alarms 6 and 7.
                        var alarmNumber = robot.DriveUnitNumber * 2;

                        var found = false;
                        var loopIndex = 1;
                        var loopTo1 = alarmInfo.Length;
                        if (1 < loopTo1)
                        {
                            // Linear search that stops at the first entry with the wanted number.
                            // If the search reaches the end of the array, the alarm is absent.
                            while (loopIndex < loopTo1 && alarmInfo[loopIndex].AlarmNumber != alarmNumber)
                                ++loopIndex;

                            if (loopIndex < loopTo1)
                            {
                                found = true;
                                row = table.NewRow();
                                table.Rows.Add(row);
                                var rowIndex = table.Rows.Count - 1;
                                // The row is added before SetAlarmData so that rowIndex is its
                                // real position, which SetAlarmData uses for its N/A rule.
                                SetAlarmData(rowIndex, row, alarmInfo[loopIndex]);
                                SetColors(rowIndex, alarmInfo[loopIndex].Status);
                            }
                        }

                        alarmNumber++;

                        var found2 = false;
                        var loopIndex2 = 1;
                        var loopTo2 = alarmInfo.Length;
                        if (1 < loopTo2)
                        {
                            while (loopIndex2 < loopTo2 && alarmInfo[loopIndex2].AlarmNumber != alarmNumber)
                                ++loopIndex2;
                            found2 = loopIndex2 < loopTo2;
                        }
                        // The second row is added whenever either alarm exists. When alarm n+1 is
                        // missing but alarm n was found, a placeholder row is still added, so the
                        // robot keeps two rows.
                        if (found || found2)
                        {
                            row = table.NewRow();
                            table.Rows.Add(row);
                            var rowIndex2 = table.Rows.Count - 1;
                            if (found2)
                            {
                                SetAlarmData(rowIndex2, row, alarmInfo[loopIndex2]);
                                SetColors(rowIndex2, alarmInfo[loopIndex2].Status);
                            }
                            else
                            {
                                // The placeholder row gets only its Alarm Number, so the int cast
                                // in AlarmStatusChanged does not meet a DBNull here.
                                row["Alarm Number"] = alarmNumber;
                            }
                        }
                    }

                    driveUnitNumber++;
                }
                while (driveUnitNumber <= AppMain.Robots.Count);
            }
        }

        /// <summary>
        /// Handles the controller's AlarmStatusChanged event. Only the Status text and color of the
        /// first row with a matching Alarm Number are updated, and the dates stay as loaded. An
        /// unknown number changes nothing.
        /// </summary>
        private void AlarmStatusChanged(object sender, CController.AlarmStatusChangedEventArgs e)
        {
            var alarmNumber = e.AlarmNumber;
            var table = (DataTable)dgAlarms2.DataSource;

            for (var loopIndex = 0; loopIndex < table.Rows.Count; loopIndex++)
            {
                var row = table.Rows[loopIndex];
                if (alarmNumber == (int)row["Alarm Number"])
                {
                    row["Status"] = AppMain.Controller.GetAlarmStatusName(e.AlarmStatus);
                    SetColors(loopIndex, e.AlarmStatus);
                    break;
                }
            }
        }

        /// <summary>
        /// Fills one right-grid DataRow from an alarm record. The Alarm caption is set only for
        /// Battery and Grease alarms; other types leave that cell empty.
        /// </summary>
        private void SetAlarmData(int rowIndex, DataRow row, CController.SAlarmInfo alarmInfo)
        {
            string dateFormat;
            bool noDate;

            dateFormat = "yyyy-MM-dd";

            switch (alarmInfo.AlarmType)
            {
                case CController.EAlarmType.Battery:
                    {
                        row["Alarm"] = beldaNor.CCaptions.GetCaption(3950);
                        // On a TorVT controller, battery alarms below row 0 show N/A in the date
                        // and status cells. For example, a battery alarm at rowIndex 1 shows N/A,
                        // while the same alarm at row 0 shows real dates.
                        noDate = rowIndex > 0 && AppMain.Controller.ControllerType == CController.EControllerType.TorVT;
                        break;
                    }

                case CController.EAlarmType.Grease:
                    {
                        row["Alarm"] = beldaNor.CCaptions.GetCaption(3951);
                        noDate = false;
                        break;
                    }

                default:
                    {
                        noDate = false;
                        break;
                    }
            }

            row["Alarm Number"] = alarmInfo.AlarmNumber;
            row["Alarm Type"] = (int)alarmInfo.AlarmType;

            if (noDate)
            {
                row["Installation Date"] = "N/A";
                row["Expiration Date"] = "N/A";
                row["Status"] = "N/A";
            }
            else
            {
                switch (alarmInfo.Status)
                {
                    // A NoDate status blanks both dates, but the status name is still written
                    // below.
                    case CController.EAlarmStatus.NoDate:
                        {
                            row["Installation Date"] = "";
                            row["Expiration Date"] = "";
                            break;
                        }

                    default:
                        {
                            // Dates use the fixed yyyy-MM-dd format rather than the user's
                            // culture.
                            row["Installation Date"] = alarmInfo.InstallationDate.ToString(dateFormat);
                            row["Expiration Date"] = alarmInfo.ExpirationDate.ToString(dateFormat);
                            break;
                        }
                }

                row["Status"] = AppMain.Controller.GetAlarmStatusName(alarmInfo.Status);
            }
        }

        /// <summary>
        /// Colors the text of the four visible cells of a grid row: dark green for OK and red for
        /// every other status. rowIndex must already exist in dgAlarms2.
        /// </summary>
        private void SetColors(int rowIndex, CController.EAlarmStatus alarmStatus)
        {
            System.Drawing.Color color;

            switch (alarmStatus)
            {
                case CController.EAlarmStatus.OK:
                    {
                        color = System.Drawing.Color.DarkGreen;
                        break;
                    }

                default:
                    {
                        color = System.Drawing.Color.Red;
                        break;
                    }
            }

            // Only cells 0 to 3 are colored; cells 4 and 5 are the hidden number and type columns.
            for (var i = 0; i <= 3; i++)
                dgAlarms2.Rows[rowIndex].Cells[i].Appearance.ForeColor = color;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            frmControllerAlarmChange dialog;
            int alarmNumber;
            int activeRow;
            int activeRow2;
            DataRow row4;
            var alarmInfo = default(CController.SAlarmInfo);

            // Nothing happens for users without the SysConfig right.
            if (AppMain.Security.UserHasRight(EUserRights.SysConfig, false))
            {
                dialog = new frmControllerAlarmChange();

                var table = (DataTable)dgAlarms1.DataSource;
                // Both grids must have an active row here. The dialog is seeded with the left
                // row's component and serial and the right row's alarm type.
                activeRow = dgAlarms1.ActiveRow.Index;
                var row3 = table.Rows[activeRow];
                dialog.ComponentName = (string)row3["Component"];
                dialog.Serial = (string)row3["Serial"];

                var table2 = (DataTable)dgAlarms2.DataSource;
                activeRow2 = dgAlarms2.ActiveRow.Index;
                row4 = table2.Rows[activeRow2];
                dialog.AlarmType = (CController.EAlarmType)row4["Alarm Type"];

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    beldaNor.Utils.SetCursor(Cursors.WaitCursor);
                    // The alarm number comes from the hidden column of the selected right row.
                    alarmNumber = (int)row4["Alarm Number"];
                    // Only InstallationDate is filled in; the other fields of the record keep
                    // their default values when it is sent.
                    alarmInfo.InstallationDate = dialog.InstallationDate;
                    // A result of 0 means success. After a successful write, the alarm is read
                    // back so the row shows the values the controller actually stored, such as the
                    // new expiration date and status.
                    var result = AppMain.Controller.SetAlarmInfo(alarmNumber, alarmInfo);
                    if (result == 0)
                    {
                        result = AppMain.Controller.GetAlarmInfo(alarmNumber, ref alarmInfo);
                    }
                    beldaNor.Utils.SetCursor(Cursors.Default);
                    if (result == 0)
                    {
                        // The row is refreshed in place with the same index, so SetAlarmData
                        // applies its N/A rule for that row position.
                        SetAlarmData(activeRow2, row4, alarmInfo);
                        SetColors(activeRow2, alarmInfo.Status);
                    }
                    else
                    {
                        // Any nonzero result from either the set or the get call is shown as the
                        // controller's error message, and the row is left unchanged.
                        beldaNor.Utils.MsgBox(AppMain.Controller.GetErrorMsg(result));
                    }
                }
            }
        }

        /// <summary>
        /// For every element this filter is asked to draw, it draws a 1-pixel black line along the
        /// top edge and returns true. Returning true tells the grid that the drawing phase was
        /// handled.
        /// </summary>
        private class CDrawFilter1 : MyGridDrawFilter
        {
            public sealed override bool DrawElement(Infragistics.Win.DrawPhase drawPhase, ref Infragistics.Win.UIElementDrawParams drawParams)
            {
                var pen = new System.Drawing.Pen(System.Drawing.Color.Black, 1f);

                var rectangle = drawParams.Element.Rect;
                var point = new System.Drawing.Point(rectangle.Right, rectangle.Top);
                var point2 = new System.Drawing.Point(rectangle.Left, rectangle.Top);
                drawParams.Graphics.DrawLine(pen, point2, point);

                return true;
            }
        }

        /// <summary>
        /// Draws the same top line only above row 0 and odd rows, where a new group starts. Even
        /// rows above 0 return false and keep the default drawing. For example, rows 1 and 2 share
        /// one line above row 1, because row 2 is the second alarm of the same robot.
        /// </summary>
        private class CDrawFilter2 : MyGridDrawFilter
        {
            public sealed override bool DrawElement(Infragistics.Win.DrawPhase drawPhase, ref Infragistics.Win.UIElementDrawParams drawParams)
            {
                var pen = new System.Drawing.Pen(System.Drawing.Color.Black, 1f);

                // The element's context is cast to a grid row, so the filter expects to be called
                // only for row elements.
                var index = ((Infragistics.Win.UltraWinGrid.UltraGridRow)drawParams.Element.GetContext()).Index;
                if (index > 0 && index % 2 == 0)
                {
                    return false;
                }

                var rectangle = drawParams.Element.Rect;
                var point = new System.Drawing.Point(rectangle.Right, rectangle.Top);
                var point2 = new System.Drawing.Point(rectangle.Left, rectangle.Top);
                drawParams.Graphics.DrawLine(pen, point2, point);

                return true;
            }
        }

        private void frmControllerAlarms_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Cancelling stops WinForms from entering its help-cursor mode; the help topic is
            // opened directly instead.
            e.Cancel = true;
            AppMain.ShowHelp(EHelpID.ToolsControllerAlarms);
        }

        /// <summary>
        /// Handles F1 and opens the same help topic as the title-bar help button.
        /// </summary>
        private void frmControllerAlarms_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppMain.ShowHelp(EHelpID.ToolsControllerAlarms);
        }

        private void frmControllerAlarms_Load(object sender, EventArgs e)
        {
            // Makes Escape trigger the Close button.
            CancelButton = btnClose;

            m_rowActivateInCycle1 = false;
            m_rowActivateInCycle2 = false;

            // Loads the control captions before the title is set from caption 3941.
            beldaNor.CCaptions.LoadCaptions(Controls);
            Text = beldaNor.CCaptions.GetCaption(3941);

            // For language ID 1, the form, group box, panel and both grids all grow by 18 pixels
            // together, keeping the nested layout consistent.
            if (ecCore.LangID == 1)
            {
                gboxAlarms.Height = gboxAlarms.Height + 18;
                Height = Height + 18;
                panAlarms.Height = panAlarms.Height + 18;
                dgAlarms1.Height = dgAlarms1.Height + 18;
                dgAlarms2.Height = dgAlarms2.Height + 18;
            }

            // The grids must be bound before the event subscription, because AlarmStatusChanged
            // casts dgAlarms2.DataSource to a DataTable.
            InitGrid();

            AppMain.Controller.AlarmStatusChanged += AlarmStatusChanged;

            // Scaling runs after the size adjustments. The form is then centered on the main form
            // when that form is visible and not minimized, and on the screen otherwise.
            beldaNor.Utils.MyPerformScaling(this);
            if (AppMain.MainForm.Visible && (AppMain.MainForm.WindowState != FormWindowState.Minimized))
                AppMain.CenterOnMainForm(this);
            else
                beldaNor.Utils.CenterOnScreen(this);
        }

        /// <summary>
        /// Maps the selected alarm row to its component row and sets whether Change is allowed. For
        /// row r above 0, the component row is (r%2 + r)/2, so rows 1 and 2 map to 1 and rows 3 and
        /// 4 map to 2. On a TorVT controller, odd rows disable Change.
        /// </summary>
        private void dgAlarms2_AfterRowActivate(object sender, EventArgs e)
        {
            if (m_rowActivateInCycle2 == false)
            {
                m_rowActivateInCycle2 = true;

                var activeRow = dgAlarms2.ActiveRow.Index;

                int resultRow;
                if (activeRow == 0)
                {
                    resultRow = 0;
                    btnChange.Enabled = true;
                }
                else
                {
                    var remainder = activeRow % 2;
                    resultRow = (remainder + activeRow) / 2;
                    switch (AppMain.Controller.ControllerType)
                    {
                        case CController.EControllerType.TorVT when remainder != 0:
                            {
                                btnChange.Enabled = false;
                                break;
                            }

                        default:
                            {
                                btnChange.Enabled = true;
                                break;
                            }
                    }
                }

                // Setting dgAlarms1's active row fires dgAlarms1_AfterRowActivate. That handler
                // leaves this grid alone when the current row is already in the matching pair.
                dgAlarms1.ActiveRow = dgAlarms1.Rows[resultRow];
                m_rowActivateInCycle2 = false;
            }
        }

        /// <summary>
        /// Maps a component row to the first of its alarm rows: row 0 maps to 0, and row k maps to
        /// 2k-1, so row 2 maps to 3. If the active alarm row is already that row or the next one,
        /// it is kept, so a pair selection made in dgAlarms2 survives the round trip.
        /// </summary>
        private void dgAlarms1_AfterRowActivate(object sender, EventArgs e)
        {
            if (m_rowActivateInCycle1 == false)
            {
                m_rowActivateInCycle1 = true;

                int resultRow;
                var activeRow = dgAlarms1.ActiveRow.Index;
                if (activeRow == 0)
                {
                    resultRow = 0;
                }
                else
                {
                    resultRow = activeRow * 2 - 1;
                }

                // When dgAlarms2 has no active row yet, it always takes the first row of the
                // group.
                if (dgAlarms2.ActiveRow is object)
                {
                    var activeRow2 = dgAlarms2.ActiveRow.Index;
                    if (activeRow2 != resultRow && activeRow2 != resultRow + 1)
                    {
                        dgAlarms2.ActiveRow = dgAlarms2.Rows[resultRow];
                    }
                }
                else
                {
                    dgAlarms2.ActiveRow = dgAlarms2.Rows[resultRow];
                }

                m_rowActivateInCycle1 = false;
            }
        }

        private void frmControllerAlarms_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches the handler subscribed in Load, so the controller stops calling into this
            // form once it closes.
            AppMain.Controller.AlarmStatusChanged -= AlarmStatusChanged;
        }
    }
}

/*
 * Shows a maintenance dialog for controller and robot wear parts. A tree on the left picks a page,
 * and the matching tab shows a grid whose Consumption column CDrawFilter1 paints as a coloured
 * bar. Tree selection stores m_robotNumber and m_jointNumber, calls the loader for that page, then
 * switches the tab by key; the robot cases of Change and Clear, the polling loop in Shown and the
 * joint label all read those same fields. The four controller event handlers only raise
 * m_refreshPage, and the loop in Shown reloads the current tab when it sees the flag. Change
 * writes a new installation date and Clear resets a warning for the part on the current tab, both
 * only for users with the SysConfig right and both followed by a reload on success, while closing
 * passes twice through FormClosing so the polling loop can end first.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using beldaNor;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;

#endregion

namespace beldaTo
{
	internal partial class frmControllerAlarms2 : Form
	{

		/// <summary>
		/// Draws the Consumption column as a bar whose length and colour follow "Consumption
		/// Value", "Health Status" and "Part Type". Those hidden columns must exist on every grid
		/// that uses this filter.
		/// </summary>
		private class CDrawFilter1 : MyGridDrawFilter
        {
            /// <summary>
            /// InitGrid registers this filter only for CellUIElement, so each element that reaches
            /// here is a grid cell, and its context is read as the cell's column to decide whether
            /// to draw the bar.
            /// </summary>
            public override sealed bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
            {
                // One-pixel black pen for the bar's outer frame, drawn whether or not the status
                // is known.
                Pen pen = new Pen(Color.Black, 1f);
                StringFormat format = new StringFormat();
                // Index 3 is the "Consumption" column created in InitGrid. The column order there
                // must stay fixed for this check to keep working.
                if (((UltraGridColumn)drawParams.Element.GetContext()).Index == 3)
                {
                    CellUIElement element = (CellUIElement)drawParams.Element;
                    // These unboxing casts match the column types set in InitGrid: "Consumption
                    // Value" is a float column, and "Health Status" and "Part Type" are int
                    // columns that are read back as their enums.
                    float num = (float)element.Row.Cells["Consumption Value"].Value;
                    CController.EHealthStatus status = (CController.EHealthStatus)element.Row.Cells["Health Status"].Value;
                    CController.SolneLinPartType type = (CController.SolneLinPartType)element.Row.Cells["Part Type"].Value;
                    Rectangle rect = drawParams.Element.Rect;
                    // The bar is inset 5 px on every side. For a 70 px cell, width = 60.
                    int width = rect.Width - 10;
                    rect = drawParams.Element.Rect;
                    int height = rect.Height - 10;
                    rect = drawParams.Element.Rect;
                    // Frame rectangle inset from the cell. For a cell at (100, 20) that is 70 by
                    // 38, the frame is at (105, 25) and is 60 by 28.
                    Rectangle rectangle2 = new Rectangle(rect.Left + 5, rect.Top + 5, width, height);
                    drawParams.Graphics.DrawRectangle(pen, rectangle2);
                    // An Unknown status shows only the empty frame, with no bar and no percentage.
                    if (status != CController.EHealthStatus.Unknown)
                    {
                        // The fill is shifted 1 px right and down so it sits inside the frame
                        // outline.
                        rectangle2.Height--;
                        rectangle2.X++;
                        rectangle2.Y++;
                        // The cast to int truncates toward zero, so 99.9 shows as "99%" and 150.7
                        // as "150%".
                        string s = string.Format("{0}%", (int)(double)num);
                        Color color;
                        Brush brush;
                        double num4;
                        // Batteries use a single limit: at 100% or more the bar is full and red.
                        // Other parts turn yellow from 100% and red from 500%.
                        if (type == CController.SolneLinPartType.Battery)
                        {
                            if (num >= 100f)
                            {
                                // A full bar is one pixel narrower than the frame because it
                                // starts one pixel in. With width 60 the fill runs 59 px from X+1
                                // and ends on the frame's right edge.
                                rectangle2.Width--;
                                color = Color.Red;
                                // The percentage is drawn in white so that it stays readable on
                                // the red fill.
                                brush = new SolidBrush(Color.White);
                            }
                            else
                            {
                                num4 = (double)(float)width * (double)num / 100.0;
                                // Rounds half away from zero. With width 60 and num 37.5: 60 *
                                // 37.5 / 100 = 22.5, which becomes 23 px.
                                rectangle2.Width = (int)((num4 > 0.0) ? (num4 + 0.5) : (num4 - 0.5));
                                // Capped at width - 1 because the fill already starts 1 px in, so
                                // it never paints over the frame's right edge. Values just under
                                // 100 can otherwise round up to the full width.
                                if (rectangle2.Width > (width - 1))
                                {
                                    rectangle2.Width = width - 1;
                                }
                                color = Color.LightGreen;
                                brush = new SolidBrush(Color.Black);
                            }
                        }
                        else if (num >= 500f)
                        {
                            // For parts other than batteries, 500% or more draws the same full red
                            // bar with white text as a spent battery.
                            rectangle2.Width--;
                            color = Color.Red;
                            brush = new SolidBrush(Color.White);
                        }
                        else if (num >= 100f)
                        {
                            // Between 100% and just under 500%, non-battery parts get a full
                            // yellow bar with black text.
                            rectangle2.Width--;
                            color = Color.Yellow;
                            brush = new SolidBrush(Color.Black);
                        }
                        else
                        {
                            // Below 100%, non-battery parts use the same proportional width,
                            // rounding and cap as the battery branch, in green.
                            num4 = (double)(float)width * (double)num / 100.0;
                            rectangle2.Width = (int)((num4 > 0.0) ? (num4 + 0.5) : (num4 - 0.5));
                            if (rectangle2.Width > (width - 1))
                            {
                                rectangle2.Width = width - 1;
                            }
                            color = Color.LightGreen;
                            brush = new SolidBrush(Color.Black);
                        }
                        // The fill brush takes the colour chosen above; the separate text brush
                        // was chosen together with it to contrast with that colour.
                        SolidBrush brush2 = new SolidBrush(color);
                        drawParams.Graphics.FillRectangle(brush2, rectangle2);
                        // The font has a fixed 10 pt size and does not follow the grid's own font.
                        Font font = new Font("MS Sans Serif", 10f);
                        // The text anchor is the frame's centre shifted by the one-pixel fill
                        // offset. For a frame at (105, 25) that is 60 by 28, the fill starts at
                        // (106, 26) and the text is centred on (136, 40).
                        format.Alignment = StringAlignment.Center;
                        format.LineAlignment = StringAlignment.Center;
                        // The text is centred on the frame rather than on the fill, so the
                        // percentage stays in the same place whatever the bar length.
                        drawParams.Graphics.DrawString(s, font, brush, (float)(rectangle2.Left + (width / 2)), (float)(rectangle2.Top + (height / 2)), format);
                    }
                    return true;
                }
                // Returning true above keeps the grid from painting over the bar; any other element
                // is left to the grid's own drawing.
                return false;
            }
        }
		
		#region Componnets

		private ecButton btnChange;
		private ecButton btnClose;
		private TreeView treeAlarms;
		private UltraTabControl tabAlarms;
		private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private UltraTabPageControl ultraTabPageControl5;
		private ecGroupBox gboxController;
		private UltraTabPageControl ultraTabPageControl6;
		private ecGroupBox gboxRobotGeneral;
		private UltraTabPageControl ultraTabPageControl1;
		private ecGroupBox gboxStep1;
		private ecComboBox cmbNumTeachPoints;
		private ecLabel lblNumTeachPoints;
		private ecComboBox cmbToolNumber;
		private ecLabel lblSelectToolNumber;
		private UltraTabPageControl ultraTabPageControl2;
		private ecGroupBox gboxStep2;
		private ecLabel lblStep2;
		private ecPictureBox picStep2;
		private UltraTabPageControl ultraTabPageControl3;
		private ecGroupBox gboxStep3;
		private ecLabel lblStep3;
		private ecPictureBox picStep3;
		private UltraTabPageControl ultraTabPageControl4;
		private ecGroupBox gboxFinish;
		private ecLabel lblToolFinish;
		private ecLabel lblNewDef;
		private ecLabel lblPrevDef;
		private ecLabel lblNewDefLabel;
		private ecLabel lblPrevDefLabel;
		private ecLabel lblToolDefined;
		private UltraTabPageControl ultraTabPageControl7;
		private ecGroupBox gboxStep6;
		private ecLabel lblStep6;
		private ecPictureBox picStep6;
		private UltraTabPageControl ultraTabPageControl8;
		private ecGroupBox gboxStep0;
		private ecPictureBox pic2DTool;
		private ecPictureBox pic3DTool;
		private ecLabel lbl2DTool;
		private ecLabel lbl3DTool;
		private ecRadioButton opt2DTool;
		private ecRadioButton opt3DTool;
        private UltraTabPageControl ultraTabPageControl9;
        private ecGroupBox gboxRobotJoint;
        private ecLabel lblRobotGen;
        private UltraGrid dgRobotGeneral;
        private UltraGrid dgRobotJoint;
        private ecLabel lblRobotJoint;
        /// <summary>
        /// dgController, dgRobotGeneral and dgRobotJoint all get the same seven-column table, draw
        /// filter and locked layout from InitGrid.
        /// </summary>
        private UltraGrid dgController;
        private UltraTabPageControl ultraTabPageControl10;
        private ecGroupBox gboxSummary;
        private ecLabel lblSummary;
        private UltraGrid dgSummary;
        private ecButton btnClear;
        private ecLabel lblControllerMsg;
        private ecLabel lblRobotGenMsg;
        private ecLabel lblRobotJointMsg;

		#endregion
        #region Attributs
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// Core object passed to the constructor. This form reaches the controller, the robot list,
		/// security rights, the main window and help through it.
		/// </summary>
		public ecCore AppMain;

		/// <summary>
		/// These values equal the tab indices set by the AddRange order in InitializeComponent. The
		/// switch statements compare SelectedTab.Index against the same numbers written as
		/// literals.
		/// </summary>
		private static int TAB_SUMMARY = 0;
		private static int TAB_CTRLR_GENERAL = 1;
		private static int TAB_ROBOT_GENERAL = 2;
		private static int TAB_ROBOT_JOINT = 3;

		/// <summary>
		/// Ends the polling loop in Shown. The first FormClosing sets it to true, and Shown clears
		/// it when the form appears.
		/// </summary>
		private bool m_close;
		/// <summary>
		/// Raised by the four controller event handlers and cleared by the polling loop just before
		/// it reloads the current tab.
		/// </summary>
		private bool m_refreshPage;

		/// <summary>
		/// Robot and joint of the last tree selection. The joint number is 1-based. Both are used
		/// for reloads, for Change and Clear, and for the joint page label.
		/// </summary>
		private int m_robotNumber;
		private int m_jointNumber;

		#endregion
		#region Cree - Detruit


		/// <summary>
		/// AppMain is stored before the controls are built. The controller is first used in Load,
		/// not here.
		/// </summary>
		public frmControllerAlarms2(ecCore appMain)
		{
			AppMain = appMain;
			InitializeComponent();
        }

		/// <summary>
		/// Calling base.Dispose in finally lets the form release its own resources even if
		/// disposing the container throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					if (components != null)
    					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		#endregion
        #region Composant Designer

		/// <summary>
		/// Builds every control, appearance and event hookup, with layout suspended until the end.
		/// Only four pages go into tabAlarms.Tabs through AddRange, and their order (Summary,
		/// ControllerGeneral, RobotGeneral, RobotJoint) fixes the tab indices and keys that the
		/// rest of the form depends on.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1;
			Infragistics.Win.Appearance appearance2;
			Infragistics.Win.Appearance appearance3;
			Infragistics.Win.Appearance appearance4;
			Infragistics.Win.Appearance appearance5;
			Infragistics.Win.Appearance appearance6;
			Infragistics.Win.Appearance appearance7;
			Infragistics.Win.Appearance appearance8;
			Infragistics.Win.Appearance appearance9;
			Infragistics.Win.Appearance appearance10;
			Infragistics.Win.Appearance appearance11;
			Infragistics.Win.Appearance appearance12;
			Infragistics.Win.Appearance appearance13;
			Infragistics.Win.Appearance appearance14;
			Infragistics.Win.Appearance appearance15;
			Infragistics.Win.Appearance appearance21;
			Infragistics.Win.Appearance appearance22;
			Infragistics.Win.Appearance appearance23;
			Infragistics.Win.Appearance appearance24;
			Infragistics.Win.Appearance appearance25;
			Infragistics.Win.Appearance appearance26;
			Infragistics.Win.Appearance appearance27;
			Infragistics.Win.Appearance appearance28;
			Infragistics.Win.Appearance appearance29;
			Infragistics.Win.Appearance appearance30;
			Infragistics.Win.Appearance appearance31;
			Infragistics.Win.Appearance appearance32;
			Infragistics.Win.Appearance appearance33;
			Infragistics.Win.Appearance appearance34;
			Infragistics.Win.Appearance appearance35;
			Infragistics.Win.Appearance appearance36;
			Infragistics.Win.Appearance appearance37;
			Infragistics.Win.Appearance appearance38;
			Infragistics.Win.Appearance appearance39;
			Infragistics.Win.Appearance appearance40;
			Infragistics.Win.Appearance appearance47;
			Infragistics.Win.Appearance appearance48;
			Infragistics.Win.Appearance appearance49;
			Infragistics.Win.Appearance appearance50;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmControllerAlarms2));
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.ultraTabPageControl10 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxSummary = new beldaNor.ecGroupBox();
            this.lblSummary = new beldaNor.ecLabel();
            this.dgSummary = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxController = new beldaNor.ecGroupBox();
            this.lblControllerMsg = new beldaNor.ecLabel();
            this.dgController = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxRobotGeneral = new beldaNor.ecGroupBox();
            this.lblRobotGenMsg = new beldaNor.ecLabel();
            this.lblRobotGen = new beldaNor.ecLabel();
            this.dgRobotGeneral = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl9 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxRobotJoint = new beldaNor.ecGroupBox();
            this.lblRobotJointMsg = new beldaNor.ecLabel();
            this.lblRobotJoint = new beldaNor.ecLabel();
            this.dgRobotJoint = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.btnChange = new beldaNor.ecButton();
            this.btnClose = new beldaNor.ecButton();
            this.treeAlarms = new System.Windows.Forms.TreeView();
            this.tabAlarms = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxStep1 = new beldaNor.ecGroupBox();
            this.cmbNumTeachPoints = new beldaNor.ecComboBox();
            this.lblNumTeachPoints = new beldaNor.ecLabel();
            this.cmbToolNumber = new beldaNor.ecComboBox();
            this.lblSelectToolNumber = new beldaNor.ecLabel();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxStep2 = new beldaNor.ecGroupBox();
            this.lblStep2 = new beldaNor.ecLabel();
            this.picStep2 = new beldaNor.ecPictureBox();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxStep3 = new beldaNor.ecGroupBox();
            this.lblStep3 = new beldaNor.ecLabel();
            this.picStep3 = new beldaNor.ecPictureBox();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxFinish = new beldaNor.ecGroupBox();
            this.lblToolFinish = new beldaNor.ecLabel();
            this.lblNewDef = new beldaNor.ecLabel();
            this.lblPrevDef = new beldaNor.ecLabel();
            this.lblNewDefLabel = new beldaNor.ecLabel();
            this.lblPrevDefLabel = new beldaNor.ecLabel();
            this.lblToolDefined = new beldaNor.ecLabel();
            this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxStep6 = new beldaNor.ecGroupBox();
            this.lblStep6 = new beldaNor.ecLabel();
            this.picStep6 = new beldaNor.ecPictureBox();
            this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxStep0 = new beldaNor.ecGroupBox();
            this.pic2DTool = new beldaNor.ecPictureBox();
            this.pic3DTool = new beldaNor.ecPictureBox();
            this.lbl2DTool = new beldaNor.ecLabel();
            this.lbl3DTool = new beldaNor.ecLabel();
            this.opt2DTool = new beldaNor.ecRadioButton();
            this.opt3DTool = new beldaNor.ecRadioButton();
            this.btnClear = new beldaNor.ecButton();
            this.ultraTabPageControl10.SuspendLayout();
            this.gboxSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSummary)).BeginInit();
            this.ultraTabPageControl5.SuspendLayout();
            this.gboxController.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgController)).BeginInit();
            this.ultraTabPageControl6.SuspendLayout();
            this.gboxRobotGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRobotGeneral)).BeginInit();
            this.ultraTabPageControl9.SuspendLayout();
            this.gboxRobotJoint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRobotJoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabAlarms)).BeginInit();
            this.tabAlarms.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            this.gboxStep1.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.gboxStep2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStep2)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            this.gboxStep3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStep3)).BeginInit();
            this.ultraTabPageControl4.SuspendLayout();
            this.gboxFinish.SuspendLayout();
            this.ultraTabPageControl7.SuspendLayout();
            this.gboxStep6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStep6)).BeginInit();
            this.ultraTabPageControl8.SuspendLayout();
            this.gboxStep0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic2DTool)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic3DTool)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl10
            // 
            this.ultraTabPageControl10.Controls.Add(this.gboxSummary);
            this.ultraTabPageControl10.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl10.Name = "ultraTabPageControl10";
            this.ultraTabPageControl10.Size = new System.Drawing.Size(488, 324);
            // 
            // gboxSummary
            // 
            this.gboxSummary.CaptionID = 4347;
            this.gboxSummary.Controls.Add(this.lblSummary);
            this.gboxSummary.Controls.Add(this.dgSummary);
            this.gboxSummary.Location = new System.Drawing.Point(0, 0);
            this.gboxSummary.Name = "gboxSummary";
            this.gboxSummary.Size = new System.Drawing.Size(484, 324);
            this.gboxSummary.TabIndex = 0;
            this.gboxSummary.TabStop = false;
            this.gboxSummary.Text = "Maintenance Summary";
            // 
            // lblSummary
            // 
            this.lblSummary.AutoSize = true;
            this.lblSummary.CaptionID = 4351;
            this.lblSummary.Location = new System.Drawing.Point(24, 40);
            this.lblSummary.Name = "lblSummary";
            this.lblSummary.Size = new System.Drawing.Size(421, 13);
            this.lblSummary.TabIndex = 8;
            this.lblSummary.Text = "Double-click on an item below for more details, or select an item from the tree o" +
    "n the left.";
            // 
            // dgSummary
            // 
            appearance50 = new Infragistics.Win.Appearance();
            appearance50.BackColor = System.Drawing.SystemColors.Window;
            appearance50.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgSummary.DisplayLayout.Appearance = appearance50;
            this.dgSummary.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgSummary.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance32 = new Infragistics.Win.Appearance();
            appearance32.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance32.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance32.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance32.BorderColor = System.Drawing.SystemColors.Window;
            this.dgSummary.DisplayLayout.GroupByBox.Appearance = appearance32;
            appearance40 = new Infragistics.Win.Appearance();
            appearance40.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgSummary.DisplayLayout.GroupByBox.BandLabelAppearance = appearance40;
            this.dgSummary.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.dgSummary.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance14 = new Infragistics.Win.Appearance();
            appearance14.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance14.BackColor2 = System.Drawing.SystemColors.Control;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance14.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgSummary.DisplayLayout.GroupByBox.PromptAppearance = appearance14;
            this.dgSummary.DisplayLayout.MaxColScrollRegions = 1;
            this.dgSummary.DisplayLayout.MaxRowScrollRegions = 1;
            appearance10 = new Infragistics.Win.Appearance();
            appearance10.BackColor = System.Drawing.SystemColors.Window;
            appearance10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgSummary.DisplayLayout.Override.ActiveCellAppearance = appearance10;
            appearance7 = new Infragistics.Win.Appearance();
            appearance7.BackColor = System.Drawing.SystemColors.Highlight;
            appearance7.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgSummary.DisplayLayout.Override.ActiveRowAppearance = appearance7;
            this.dgSummary.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgSummary.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance5 = new Infragistics.Win.Appearance();
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            this.dgSummary.DisplayLayout.Override.CardAreaAppearance = appearance5;
            appearance15 = new Infragistics.Win.Appearance();
            appearance15.BorderColor = System.Drawing.Color.Silver;
            appearance15.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgSummary.DisplayLayout.Override.CellAppearance = appearance15;
            this.dgSummary.DisplayLayout.Override.CellPadding = 0;
            appearance33 = new Infragistics.Win.Appearance();
            appearance33.BackColor = System.Drawing.SystemColors.Control;
            appearance33.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance33.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance33.BorderColor = System.Drawing.SystemColors.Window;
            this.dgSummary.DisplayLayout.Override.GroupByRowAppearance = appearance33;
            appearance21 = new Infragistics.Win.Appearance();
            appearance21.TextHAlignAsString = "Left";
            this.dgSummary.DisplayLayout.Override.HeaderAppearance = appearance21;
            this.dgSummary.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance29 = new Infragistics.Win.Appearance();
            appearance29.BackColor = System.Drawing.SystemColors.Window;
            appearance29.BorderColor = System.Drawing.Color.Silver;
            this.dgSummary.DisplayLayout.Override.RowAppearance = appearance29;
            appearance23 = new Infragistics.Win.Appearance();
            appearance23.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgSummary.DisplayLayout.Override.TemplateAddRowAppearance = appearance23;
            this.dgSummary.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgSummary.Location = new System.Drawing.Point(112, 72);
            this.dgSummary.Name = "dgSummary";
            this.dgSummary.Size = new System.Drawing.Size(252, 228);
            this.dgSummary.TabIndex = 7;
            this.dgSummary.Text = "ultraGrid2";
            this.dgSummary.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.dgSummary_DoubleClickRow);
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.gboxController);
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(488, 324);
            // 
            // gboxController
            // 
            this.gboxController.CaptionID = 4348;
            this.gboxController.Controls.Add(this.lblControllerMsg);
            this.gboxController.Controls.Add(this.dgController);
            this.gboxController.Location = new System.Drawing.Point(0, 0);
            this.gboxController.Name = "gboxController";
            this.gboxController.Size = new System.Drawing.Size(484, 324);
            this.gboxController.TabIndex = 2;
            this.gboxController.TabStop = false;
            this.gboxController.Text = "Controller Maintenance";
            // 
            // lblControllerMsg
            // 
            this.lblControllerMsg.AutoSize = true;
            this.lblControllerMsg.CaptionID = 4341;
            this.lblControllerMsg.Location = new System.Drawing.Point(20, 40);
            this.lblControllerMsg.Name = "lblControllerMsg";
            this.lblControllerMsg.Size = new System.Drawing.Size(321, 13);
            this.lblControllerMsg.TabIndex = 7;
            this.lblControllerMsg.Text = "Note: If Consumption is 100% or more, the part should be replaced.";
            // 
            // dgController
            // 
            appearance49 = new Infragistics.Win.Appearance();
            appearance49.BackColor = System.Drawing.SystemColors.Window;
            appearance49.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgController.DisplayLayout.Appearance = appearance49;
            this.dgController.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgController.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance31 = new Infragistics.Win.Appearance();
            appearance31.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance31.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance31.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance31.BorderColor = System.Drawing.SystemColors.Window;
            this.dgController.DisplayLayout.GroupByBox.Appearance = appearance31;
            appearance39 = new Infragistics.Win.Appearance();
            appearance39.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgController.DisplayLayout.GroupByBox.BandLabelAppearance = appearance39;
            this.dgController.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.dgController.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance13 = new Infragistics.Win.Appearance();
            appearance13.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance13.BackColor2 = System.Drawing.SystemColors.Control;
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance13.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgController.DisplayLayout.GroupByBox.PromptAppearance = appearance13;
            this.dgController.DisplayLayout.MaxColScrollRegions = 1;
            this.dgController.DisplayLayout.MaxRowScrollRegions = 1;
            appearance9 = new Infragistics.Win.Appearance();
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            appearance9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgController.DisplayLayout.Override.ActiveCellAppearance = appearance9;
            appearance11 = new Infragistics.Win.Appearance();
            appearance11.BackColor = System.Drawing.SystemColors.Highlight;
            appearance11.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgController.DisplayLayout.Override.ActiveRowAppearance = appearance11;
            this.dgController.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgController.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance6 = new Infragistics.Win.Appearance();
            appearance6.BackColor = System.Drawing.SystemColors.Window;
            this.dgController.DisplayLayout.Override.CardAreaAppearance = appearance6;
            appearance12 = new Infragistics.Win.Appearance();
            appearance12.BorderColor = System.Drawing.Color.Silver;
            appearance12.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgController.DisplayLayout.Override.CellAppearance = appearance12;
            this.dgController.DisplayLayout.Override.CellPadding = 0;
            appearance34 = new Infragistics.Win.Appearance();
            appearance34.BackColor = System.Drawing.SystemColors.Control;
            appearance34.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance34.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance34.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance34.BorderColor = System.Drawing.SystemColors.Window;
            this.dgController.DisplayLayout.Override.GroupByRowAppearance = appearance34;
            appearance27 = new Infragistics.Win.Appearance();
            appearance27.TextHAlignAsString = "Left";
            this.dgController.DisplayLayout.Override.HeaderAppearance = appearance27;
            this.dgController.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance1 = new Infragistics.Win.Appearance();
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.Color.Silver;
            this.dgController.DisplayLayout.Override.RowAppearance = appearance1;
            appearance22 = new Infragistics.Win.Appearance();
            appearance22.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgController.DisplayLayout.Override.TemplateAddRowAppearance = appearance22;
            this.dgController.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgController.Location = new System.Drawing.Point(20, 84);
            this.dgController.Name = "dgController";
            this.dgController.Size = new System.Drawing.Size(444, 72);
            this.dgController.TabIndex = 6;
            this.dgController.Text = "ultraGrid2";
            this.dgController.AfterRowActivate += new System.EventHandler(this.dgController_AfterRowActivate);
            // 
            // ultraTabPageControl6
            // 
            this.ultraTabPageControl6.Controls.Add(this.gboxRobotGeneral);
            this.ultraTabPageControl6.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            this.ultraTabPageControl6.Size = new System.Drawing.Size(488, 324);
            // 
            // gboxRobotGeneral
            // 
            this.gboxRobotGeneral.CaptionID = 4349;
            this.gboxRobotGeneral.Controls.Add(this.lblRobotGenMsg);
            this.gboxRobotGeneral.Controls.Add(this.lblRobotGen);
            this.gboxRobotGeneral.Controls.Add(this.dgRobotGeneral);
            this.gboxRobotGeneral.Location = new System.Drawing.Point(0, 0);
            this.gboxRobotGeneral.Name = "gboxRobotGeneral";
            this.gboxRobotGeneral.Size = new System.Drawing.Size(484, 324);
            this.gboxRobotGeneral.TabIndex = 3;
            this.gboxRobotGeneral.TabStop = false;
            this.gboxRobotGeneral.Text = "Robot Maintenance: General";
            // 
            // lblRobotGenMsg
            // 
            this.lblRobotGenMsg.AutoSize = true;
            this.lblRobotGenMsg.CaptionID = 4341;
            this.lblRobotGenMsg.Location = new System.Drawing.Point(20, 56);
            this.lblRobotGenMsg.Name = "lblRobotGenMsg";
            this.lblRobotGenMsg.Size = new System.Drawing.Size(321, 13);
            this.lblRobotGenMsg.TabIndex = 8;
            this.lblRobotGenMsg.Text = "Note: If Consumption is 100% or more, the part should be replaced.";
            // 
            // lblRobotGen
            // 
            this.lblRobotGen.AutoSize = true;
            this.lblRobotGen.Location = new System.Drawing.Point(20, 32);
            this.lblRobotGen.Name = "lblRobotGen";
            this.lblRobotGen.Size = new System.Drawing.Size(80, 13);
            this.lblRobotGen.TabIndex = 4;
            this.lblRobotGen.Text = "Robot: 1, name";
            // 
            // dgRobotGeneral
            // 
            appearance48 = new Infragistics.Win.Appearance();
            appearance48.BackColor = System.Drawing.SystemColors.Window;
            appearance48.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgRobotGeneral.DisplayLayout.Appearance = appearance48;
            this.dgRobotGeneral.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgRobotGeneral.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance30 = new Infragistics.Win.Appearance();
            appearance30.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance30.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance30.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance30.BorderColor = System.Drawing.SystemColors.Window;
            this.dgRobotGeneral.DisplayLayout.GroupByBox.Appearance = appearance30;
            appearance38 = new Infragistics.Win.Appearance();
            appearance38.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgRobotGeneral.DisplayLayout.GroupByBox.BandLabelAppearance = appearance38;
            this.dgRobotGeneral.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.dgRobotGeneral.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance12 = new Infragistics.Win.Appearance();
            appearance12.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance12.BackColor2 = System.Drawing.SystemColors.Control;
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance12.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgRobotGeneral.DisplayLayout.GroupByBox.PromptAppearance = appearance12;
            this.dgRobotGeneral.DisplayLayout.MaxColScrollRegions = 1;
            this.dgRobotGeneral.DisplayLayout.MaxRowScrollRegions = 1;
            appearance8 = new Infragistics.Win.Appearance();
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            appearance8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgRobotGeneral.DisplayLayout.Override.ActiveCellAppearance = appearance8;
            appearance10 = new Infragistics.Win.Appearance();
            appearance10.BackColor = System.Drawing.SystemColors.Highlight;
            appearance10.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgRobotGeneral.DisplayLayout.Override.ActiveRowAppearance = appearance10;
            this.dgRobotGeneral.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgRobotGeneral.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance4 = new Infragistics.Win.Appearance();
            appearance4.BackColor = System.Drawing.SystemColors.Window;
            this.dgRobotGeneral.DisplayLayout.Override.CardAreaAppearance = appearance4;
            appearance13 = new Infragistics.Win.Appearance();
            appearance13.BorderColor = System.Drawing.Color.Silver;
            appearance13.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgRobotGeneral.DisplayLayout.Override.CellAppearance = appearance13;
            this.dgRobotGeneral.DisplayLayout.Override.CellPadding = 0;
            appearance35 = new Infragistics.Win.Appearance();
            appearance35.BackColor = System.Drawing.SystemColors.Control;
            appearance35.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance35.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance35.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance35.BorderColor = System.Drawing.SystemColors.Window;
            this.dgRobotGeneral.DisplayLayout.Override.GroupByRowAppearance = appearance35;
            appearance25 = new Infragistics.Win.Appearance();
            appearance25.TextHAlignAsString = "Left";
            this.dgRobotGeneral.DisplayLayout.Override.HeaderAppearance = appearance25;
            this.dgRobotGeneral.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance28 = new Infragistics.Win.Appearance();
            appearance28.BackColor = System.Drawing.SystemColors.Window;
            appearance28.BorderColor = System.Drawing.Color.Silver;
            this.dgRobotGeneral.DisplayLayout.Override.RowAppearance = appearance28;
            appearance24 = new Infragistics.Win.Appearance();
            appearance24.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgRobotGeneral.DisplayLayout.Override.TemplateAddRowAppearance = appearance24;
            this.dgRobotGeneral.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgRobotGeneral.Location = new System.Drawing.Point(20, 84);
            this.dgRobotGeneral.Name = "dgRobotGeneral";
            this.dgRobotGeneral.Size = new System.Drawing.Size(444, 72);
            this.dgRobotGeneral.TabIndex = 3;
            this.dgRobotGeneral.Text = "ultraGrid2";
            this.dgRobotGeneral.AfterRowActivate += new System.EventHandler(this.dgRobotGeneral_AfterRowActivate);
            // 
            // ultraTabPageControl9
            // 
            this.ultraTabPageControl9.Controls.Add(this.gboxRobotJoint);
            this.ultraTabPageControl9.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl9.Name = "ultraTabPageControl9";
            this.ultraTabPageControl9.Size = new System.Drawing.Size(488, 324);
            // 
            // gboxRobotJoint
            // 
            this.gboxRobotJoint.CaptionID = 4350;
            this.gboxRobotJoint.Controls.Add(this.lblRobotJointMsg);
            this.gboxRobotJoint.Controls.Add(this.lblRobotJoint);
            this.gboxRobotJoint.Controls.Add(this.dgRobotJoint);
            this.gboxRobotJoint.Location = new System.Drawing.Point(0, 0);
            this.gboxRobotJoint.Name = "gboxRobotJoint";
            this.gboxRobotJoint.Size = new System.Drawing.Size(484, 324);
            this.gboxRobotJoint.TabIndex = 4;
            this.gboxRobotJoint.TabStop = false;
            this.gboxRobotJoint.Text = "Robot Maintenance: Joint";
            // 
            // lblRobotJointMsg
            // 
            this.lblRobotJointMsg.AutoSize = true;
            this.lblRobotJointMsg.CaptionID = 4353;
            this.lblRobotJointMsg.Location = new System.Drawing.Point(20, 56);
            this.lblRobotJointMsg.Name = "lblRobotJointMsg";
            this.lblRobotJointMsg.Size = new System.Drawing.Size(321, 13);
            this.lblRobotJointMsg.TabIndex = 9;
            this.lblRobotJointMsg.Text = "Note: If Consumption is 100% or more, the part should be replaced.";
            // 
            // lblRobotJoint
            // 
            this.lblRobotJoint.AutoSize = true;
            this.lblRobotJoint.Location = new System.Drawing.Point(20, 32);
            this.lblRobotJoint.Name = "lblRobotJoint";
            this.lblRobotJoint.Size = new System.Drawing.Size(120, 13);
            this.lblRobotJoint.TabIndex = 5;
            this.lblRobotJoint.Text = "Robot: 1, name, Joint: 1";
            // 
            // dgRobotJoint
            // 
            appearance47 = new Infragistics.Win.Appearance();
            appearance47.BackColor = System.Drawing.SystemColors.Window;
            appearance47.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgRobotJoint.DisplayLayout.Appearance = appearance47;
            this.dgRobotJoint.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgRobotJoint.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance29 = new Infragistics.Win.Appearance();
            appearance29.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance29.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance29.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance29.BorderColor = System.Drawing.SystemColors.Window;
            this.dgRobotJoint.DisplayLayout.GroupByBox.Appearance = appearance29;
            appearance37 = new Infragistics.Win.Appearance();
            appearance37.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgRobotJoint.DisplayLayout.GroupByBox.BandLabelAppearance = appearance37;
            this.dgRobotJoint.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.dgRobotJoint.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance11 = new Infragistics.Win.Appearance();
            appearance11.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance11.BackColor2 = System.Drawing.SystemColors.Control;
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance11.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgRobotJoint.DisplayLayout.GroupByBox.PromptAppearance = appearance11;
            this.dgRobotJoint.DisplayLayout.MaxColScrollRegions = 1;
            this.dgRobotJoint.DisplayLayout.MaxRowScrollRegions = 1;
            appearance7 = new Infragistics.Win.Appearance();
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            appearance7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgRobotJoint.DisplayLayout.Override.ActiveCellAppearance = appearance7;
            appearance9 = new Infragistics.Win.Appearance();
            appearance9.BackColor = System.Drawing.SystemColors.Highlight;
            appearance9.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgRobotJoint.DisplayLayout.Override.ActiveRowAppearance = appearance9;
            this.dgRobotJoint.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgRobotJoint.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance3 = new Infragistics.Win.Appearance();
            appearance3.BackColor = System.Drawing.SystemColors.Window;
            this.dgRobotJoint.DisplayLayout.Override.CardAreaAppearance = appearance3;
            appearance14 = new Infragistics.Win.Appearance();
            appearance14.BorderColor = System.Drawing.Color.Silver;
            appearance14.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgRobotJoint.DisplayLayout.Override.CellAppearance = appearance14;
            this.dgRobotJoint.DisplayLayout.Override.CellPadding = 0;
            appearance36 = new Infragistics.Win.Appearance();
            appearance36.BackColor = System.Drawing.SystemColors.Control;
            appearance36.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance36.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance36.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance36.BorderColor = System.Drawing.SystemColors.Window;
            this.dgRobotJoint.DisplayLayout.Override.GroupByRowAppearance = appearance36;
            appearance26 = new Infragistics.Win.Appearance();
            appearance26.TextHAlignAsString = "Left";
            this.dgRobotJoint.DisplayLayout.Override.HeaderAppearance = appearance26;
            this.dgRobotJoint.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance2 = new Infragistics.Win.Appearance();
            appearance2.BackColor = System.Drawing.SystemColors.Window;
            appearance2.BorderColor = System.Drawing.Color.Silver;
            this.dgRobotJoint.DisplayLayout.Override.RowAppearance = appearance2;
            appearance25 = new Infragistics.Win.Appearance();
            appearance25.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgRobotJoint.DisplayLayout.Override.TemplateAddRowAppearance = appearance25;
            this.dgRobotJoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgRobotJoint.Location = new System.Drawing.Point(20, 84);
            this.dgRobotJoint.Name = "dgRobotJoint";
            this.dgRobotJoint.Size = new System.Drawing.Size(444, 224);
            this.dgRobotJoint.TabIndex = 4;
            this.dgRobotJoint.Text = "ultraGrid2";
            this.dgRobotJoint.AfterRowActivate += new System.EventHandler(this.dgRobotJoint_AfterRowActivate);
            // 
            // btnChange
            // 
            this.btnChange.CaptionID = 3942;
            this.btnChange.Location = new System.Drawing.Point(628, 60);
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new System.Drawing.Size(80, 24);
            this.btnChange.TabIndex = 6;
            this.btnChange.Text = "&Change...";
            this.btnChange.UseVisualStyleBackColor = true;
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // btnClose
            // 
            this.btnClose.CaptionID = 14;
            this.btnClose.Location = new System.Drawing.Point(628, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 24);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // treeAlarms
            // 
            this.treeAlarms.Location = new System.Drawing.Point(12, 12);
            this.treeAlarms.Name = "treeAlarms";
            this.treeAlarms.Size = new System.Drawing.Size(108, 320);
            this.treeAlarms.TabIndex = 0;
            this.treeAlarms.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeAlarms_AfterSelect);
            // 
            // tabAlarms
            // 
            this.tabAlarms.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabAlarms.Controls.Add(this.ultraTabPageControl5);
            this.tabAlarms.Controls.Add(this.ultraTabPageControl6);
            this.tabAlarms.Controls.Add(this.ultraTabPageControl9);
            this.tabAlarms.Controls.Add(this.ultraTabPageControl10);
            this.tabAlarms.Location = new System.Drawing.Point(132, 8);
            this.tabAlarms.Name = "tabAlarms";
            this.tabAlarms.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabAlarms.Size = new System.Drawing.Size(488, 324);
            this.tabAlarms.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.tabAlarms.TabIndex = 7;
            ultraTab.Key = "Summary";
            ultraTab.TabPage = this.ultraTabPageControl10;
            ultraTab.Text = "Summary";
            ultraTab1.Key = "ControllerGeneral";
            ultraTab1.TabPage = this.ultraTabPageControl5;
            ultraTab1.Text = "ControllerGeneral";
            ultraTab2.Key = "RobotGeneral";
            ultraTab2.TabPage = this.ultraTabPageControl6;
            ultraTab2.Text = "RobotGeneral";
            ultraTab3.Key = "RobotJoint";
            ultraTab3.TabPage = this.ultraTabPageControl9;
            ultraTab3.Text = "RobotJoint";
            this.tabAlarms.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab,
            ultraTab1,
            ultraTab2,
            ultraTab3});
            this.tabAlarms.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tabAlarms_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(488, 324);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.gboxStep1);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(512, 284);
            // 
            // gboxStep1
            // 
            this.gboxStep1.CaptionID = 2806;
            this.gboxStep1.Controls.Add(this.cmbNumTeachPoints);
            this.gboxStep1.Controls.Add(this.lblNumTeachPoints);
            this.gboxStep1.Controls.Add(this.cmbToolNumber);
            this.gboxStep1.Controls.Add(this.lblSelectToolNumber);
            this.gboxStep1.Location = new System.Drawing.Point(0, 0);
            this.gboxStep1.Name = "gboxStep1";
            this.gboxStep1.Size = new System.Drawing.Size(508, 284);
            this.gboxStep1.TabIndex = 0;
            this.gboxStep1.TabStop = false;
            this.gboxStep1.Text = "Step 1: Select Tool Number";
            // 
            // cmbNumTeachPoints
            // 
            this.cmbNumTeachPoints.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbNumTeachPoints.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNumTeachPoints.FormattingEnabled = true;
            this.cmbNumTeachPoints.IgnoreSelectionChange = false;
            this.cmbNumTeachPoints.Location = new System.Drawing.Point(308, 168);
            this.cmbNumTeachPoints.Name = "cmbNumTeachPoints";
            this.cmbNumTeachPoints.Size = new System.Drawing.Size(44, 21);
            this.cmbNumTeachPoints.TabIndex = 3;
            // 
            // lblNumTeachPoints
            // 
            this.lblNumTeachPoints.AutoSize = true;
            this.lblNumTeachPoints.CaptionID = 3707;
            this.lblNumTeachPoints.Location = new System.Drawing.Point(140, 172);
            this.lblNumTeachPoints.Name = "lblNumTeachPoints";
            this.lblNumTeachPoints.Size = new System.Drawing.Size(163, 13);
            this.lblNumTeachPoints.TabIndex = 2;
            this.lblNumTeachPoints.Text = "&Select number of points to teach:";
            // 
            // cmbToolNumber
            // 
            this.cmbToolNumber.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbToolNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbToolNumber.FormattingEnabled = true;
            this.cmbToolNumber.IgnoreSelectionChange = false;
            this.cmbToolNumber.Location = new System.Drawing.Point(308, 128);
            this.cmbToolNumber.Name = "cmbToolNumber";
            this.cmbToolNumber.Size = new System.Drawing.Size(44, 21);
            this.cmbToolNumber.TabIndex = 1;
            // 
            // lblSelectToolNumber
            // 
            this.lblSelectToolNumber.AutoSize = true;
            this.lblSelectToolNumber.CaptionID = 2807;
            this.lblSelectToolNumber.Location = new System.Drawing.Point(140, 132);
            this.lblSelectToolNumber.Name = "lblSelectToolNumber";
            this.lblSelectToolNumber.Size = new System.Drawing.Size(142, 13);
            this.lblSelectToolNumber.TabIndex = 0;
            this.lblSelectToolNumber.Text = "&Select tool number to define:";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.gboxStep2);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(512, 284);
            // 
            // gboxStep2
            // 
            this.gboxStep2.CaptionID = 2808;
            this.gboxStep2.Controls.Add(this.lblStep2);
            this.gboxStep2.Controls.Add(this.picStep2);
            this.gboxStep2.Location = new System.Drawing.Point(0, 0);
            this.gboxStep2.Name = "gboxStep2";
            this.gboxStep2.Size = new System.Drawing.Size(508, 284);
            this.gboxStep2.TabIndex = 0;
            this.gboxStep2.TabStop = false;
            this.gboxStep2.Text = "Step 2: Teach first reference point";
            // 
            // lblStep2
            // 
            this.lblStep2.Location = new System.Drawing.Point(304, 40);
            this.lblStep2.Name = "lblStep2";
            this.lblStep2.Size = new System.Drawing.Size(184, 216);
            this.lblStep2.TabIndex = 1;
            this.lblStep2.Text = "Click the Teach button and align the tool with a reference point.";
            this.lblStep2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picStep2
            // 
            this.picStep2.BackColor = System.Drawing.Color.White;
            this.picStep2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picStep2.Location = new System.Drawing.Point(16, 40);
            this.picStep2.Name = "picStep2";
            this.picStep2.Size = new System.Drawing.Size(268, 216);
            this.picStep2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picStep2.TabIndex = 0;
            this.picStep2.TabStop = false;
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.gboxStep3);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(512, 284);
            // 
            // gboxStep3
            // 
            this.gboxStep3.CaptionID = 2809;
            this.gboxStep3.Controls.Add(this.lblStep3);
            this.gboxStep3.Controls.Add(this.picStep3);
            this.gboxStep3.Location = new System.Drawing.Point(0, 0);
            this.gboxStep3.Name = "gboxStep3";
            this.gboxStep3.Size = new System.Drawing.Size(508, 284);
            this.gboxStep3.TabIndex = 1;
            this.gboxStep3.TabStop = false;
            this.gboxStep3.Text = "Step 3: Teach second reference point";
            // 
            // lblStep3
            // 
            this.lblStep3.Location = new System.Drawing.Point(304, 40);
            this.lblStep3.Name = "lblStep3";
            this.lblStep3.Size = new System.Drawing.Size(184, 216);
            this.lblStep3.TabIndex = 3;
            this.lblStep3.Text = "Click the Teach button and align the tool with the same reference point used in " +
    "the previous step using a different tool U angle.\r\n";
            this.lblStep3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picStep3
            // 
            this.picStep3.BackColor = System.Drawing.Color.White;
            this.picStep3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picStep3.Location = new System.Drawing.Point(16, 40);
            this.picStep3.Name = "picStep3";
            this.picStep3.Size = new System.Drawing.Size(268, 216);
            this.picStep3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picStep3.TabIndex = 2;
            this.picStep3.TabStop = false;
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.gboxFinish);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(512, 284);
            // 
            // gboxFinish
            // 
            this.gboxFinish.CaptionID = 1892;
            this.gboxFinish.Controls.Add(this.lblToolFinish);
            this.gboxFinish.Controls.Add(this.lblNewDef);
            this.gboxFinish.Controls.Add(this.lblPrevDef);
            this.gboxFinish.Controls.Add(this.lblNewDefLabel);
            this.gboxFinish.Controls.Add(this.lblPrevDefLabel);
            this.gboxFinish.Controls.Add(this.lblToolDefined);
            this.gboxFinish.Location = new System.Drawing.Point(0, 0);
            this.gboxFinish.Name = "gboxFinish";
            this.gboxFinish.Size = new System.Drawing.Size(508, 284);
            this.gboxFinish.TabIndex = 0;
            this.gboxFinish.TabStop = false;
            this.gboxFinish.Text = "Finish";
            // 
            // lblToolFinish
            // 
            this.lblToolFinish.CaptionID = 1550;
            this.lblToolFinish.Location = new System.Drawing.Point(68, 228);
            this.lblToolFinish.Name = "lblToolFinish";
            this.lblToolFinish.Size = new System.Drawing.Size(368, 48);
            this.lblToolFinish.TabIndex = 5;
            this.lblToolFinish.Text = "Click Finish to save the new definition or click Cancel";
            this.lblToolFinish.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblNewDef
            // 
            this.lblNewDef.AutoSize = true;
            this.lblNewDef.Location = new System.Drawing.Point(180, 152);
            this.lblNewDef.Name = "lblNewDef";
            this.lblNewDef.Size = new System.Drawing.Size(156, 13);
            this.lblNewDef.TabIndex = 4;
            this.lblNewDef.Text = "XY (5.000, 6.000, 7.000, 8.000)";
            // 
            // lblPrevDef
            // 
            this.lblPrevDef.AutoSize = true;
            this.lblPrevDef.Location = new System.Drawing.Point(180, 120);
            this.lblPrevDef.Name = "lblPrevDef";
            this.lblPrevDef.Size = new System.Drawing.Size(156, 13);
            this.lblPrevDef.TabIndex = 3;
            this.lblPrevDef.Text = "XY (1.000, 2.000, 3.000, 4.000)";
            // 
            // lblNewDefLabel
            // 
            this.lblNewDefLabel.AutoSize = true;
            this.lblNewDefLabel.CaptionID = 1549;
            this.lblNewDefLabel.Location = new System.Drawing.Point(68, 152);
            this.lblNewDefLabel.Name = "lblNewDefLabel";
            this.lblNewDefLabel.Size = new System.Drawing.Size(79, 13);
            this.lblNewDefLabel.TabIndex = 2;
            this.lblNewDefLabel.Text = "New Definition:";
            // 
            // lblPrevDefLabel
            // 
            this.lblPrevDefLabel.AutoSize = true;
            this.lblPrevDefLabel.CaptionID = 1548;
            this.lblPrevDefLabel.Location = new System.Drawing.Point(68, 120);
            this.lblPrevDefLabel.Name = "lblPrevDefLabel";
            this.lblPrevDefLabel.Size = new System.Drawing.Size(98, 13);
            this.lblPrevDefLabel.TabIndex = 1;
            this.lblPrevDefLabel.Text = "Previous Definition:";
            // 
            // lblToolDefined
            // 
            this.lblToolDefined.Location = new System.Drawing.Point(92, 68);
            this.lblToolDefined.Name = "lblToolDefined";
            this.lblToolDefined.Size = new System.Drawing.Size(316, 24);
            this.lblToolDefined.TabIndex = 0;
            this.lblToolDefined.Text = "Tool xx has been sucessfully defined";
            this.lblToolDefined.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ultraTabPageControl7
            // 
            this.ultraTabPageControl7.Controls.Add(this.gboxStep6);
            this.ultraTabPageControl7.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl7.Name = "ultraTabPageControl7";
            this.ultraTabPageControl7.Size = new System.Drawing.Size(512, 284);
            // 
            // gboxStep6
            // 
            this.gboxStep6.Controls.Add(this.lblStep6);
            this.gboxStep6.Controls.Add(this.picStep6);
            this.gboxStep6.Location = new System.Drawing.Point(0, 0);
            this.gboxStep6.Name = "gboxStep6";
            this.gboxStep6.Size = new System.Drawing.Size(508, 284);
            this.gboxStep6.TabIndex = 4;
            this.gboxStep6.TabStop = false;
            this.gboxStep6.Text = "Step 6: Teach fifth reference point";
            // 
            // lblStep6
            // 
            this.lblStep6.Location = new System.Drawing.Point(304, 40);
            this.lblStep6.Name = "lblStep6";
            this.lblStep6.Size = new System.Drawing.Size(184, 216);
            this.lblStep6.TabIndex = 3;
            this.lblStep6.Text = "Click the Teach button and align the tool with the same reference point used in " +
    "the previous step using a different orientation.";
            this.lblStep6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picStep6
            // 
            this.picStep6.BackColor = System.Drawing.Color.White;
            this.picStep6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picStep6.Location = new System.Drawing.Point(16, 40);
            this.picStep6.Name = "picStep6";
            this.picStep6.Size = new System.Drawing.Size(268, 216);
            this.picStep6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picStep6.TabIndex = 2;
            this.picStep6.TabStop = false;
            // 
            // ultraTabPageControl8
            // 
            this.ultraTabPageControl8.Controls.Add(this.gboxStep0);
            this.ultraTabPageControl8.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl8.Name = "ultraTabPageControl8";
            this.ultraTabPageControl8.Size = new System.Drawing.Size(512, 284);
            // 
            // gboxStep0
            // 
            this.gboxStep0.Controls.Add(this.pic2DTool);
            this.gboxStep0.Controls.Add(this.pic3DTool);
            this.gboxStep0.Controls.Add(this.lbl2DTool);
            this.gboxStep0.Controls.Add(this.lbl3DTool);
            this.gboxStep0.Controls.Add(this.opt2DTool);
            this.gboxStep0.Controls.Add(this.opt3DTool);
            this.gboxStep0.Location = new System.Drawing.Point(0, 0);
            this.gboxStep0.Name = "gboxStep0";
            this.gboxStep0.Size = new System.Drawing.Size(508, 284);
            this.gboxStep0.TabIndex = 0;
            this.gboxStep0.TabStop = false;
            this.gboxStep0.Text = "Step 1: Select Tool Calibration Method";
            // 
            // pic2DTool
            // 
            this.pic2DTool.BackColor = System.Drawing.Color.White;
            this.pic2DTool.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pic2DTool.Image = ((System.Drawing.Image)(resources.GetObject("pic2DTool.Image")));
            this.pic2DTool.Location = new System.Drawing.Point(316, 156);
            this.pic2DTool.Name = "pic2DTool";
            this.pic2DTool.Size = new System.Drawing.Size(160, 120);
            this.pic2DTool.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic2DTool.TabIndex = 5;
            this.pic2DTool.TabStop = false;
            // 
            // pic3DTool
            // 
            this.pic3DTool.BackColor = System.Drawing.Color.White;
            this.pic3DTool.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pic3DTool.Image = ((System.Drawing.Image)(resources.GetObject("pic3DTool.Image")));
            this.pic3DTool.Location = new System.Drawing.Point(316, 16);
            this.pic3DTool.Name = "pic3DTool";
            this.pic3DTool.Size = new System.Drawing.Size(160, 120);
            this.pic3DTool.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic3DTool.TabIndex = 4;
            this.pic3DTool.TabStop = false;
            // 
            // lbl2DTool
            // 
            this.lbl2DTool.CaptionID = 3920;
            this.lbl2DTool.Location = new System.Drawing.Point(96, 192);
            this.lbl2DTool.Name = "lbl2DTool";
            this.lbl2DTool.Size = new System.Drawing.Size(200, 52);
            this.lbl2DTool.TabIndex = 3;
            this.lbl2DTool.Text = "Can be used only for orientations where V = 0 and W = 180 or 0.  Requires teachin" +
    "g 2 points.  The Z offset is not calculated for this type of tool.";
            // 
            // lbl3DTool
            // 
            this.lbl3DTool.CaptionID = 3918;
            this.lbl3DTool.Location = new System.Drawing.Point(92, 64);
            this.lbl3DTool.Name = "lbl3DTool";
            this.lbl3DTool.Size = new System.Drawing.Size(200, 52);
            this.lbl3DTool.TabIndex = 2;
            this.lbl3DTool.Text = "Can be used at any orientation.  Requires teaching 3 to 5 points.";
            // 
            // opt2DTool
            // 
            this.opt2DTool.AutoSize = true;
            this.opt2DTool.CaptionID = 3919;
            this.opt2DTool.Location = new System.Drawing.Point(80, 168);
            this.opt2DTool.Name = "opt2DTool";
            this.opt2DTool.Size = new System.Drawing.Size(63, 17);
            this.opt2DTool.TabIndex = 1;
            this.opt2DTool.Text = "2D Tool";
            this.opt2DTool.UseVisualStyleBackColor = true;
            // 
            // opt3DTool
            // 
            this.opt3DTool.AutoSize = true;
            this.opt3DTool.CaptionID = 3917;
            this.opt3DTool.Checked = true;
            this.opt3DTool.Location = new System.Drawing.Point(76, 40);
            this.opt3DTool.Name = "opt3DTool";
            this.opt3DTool.Size = new System.Drawing.Size(63, 17);
            this.opt3DTool.TabIndex = 0;
            this.opt3DTool.TabStop = true;
            this.opt3DTool.Text = "3D Tool";
            this.opt3DTool.UseVisualStyleBackColor = true;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(628, 100);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(80, 24);
            this.btnClear.TabIndex = 8;
            this.btnClear.Text = "Cl&ear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // frmControllerAlarms2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(719, 342);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.tabAlarms);
            this.Controls.Add(this.treeAlarms);
            this.Controls.Add(this.btnChange);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmControllerAlarms2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Maintenance";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmControllerAlarms2_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmControllerAlarms2_FormClosing);
            this.Load += new System.EventHandler(this.frmControllerAlarms2_Load);
            this.Shown += new System.EventHandler(this.frmControllerAlarms2_Shown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmControllerAlarms2_HelpRequested);
            this.ultraTabPageControl10.ResumeLayout(false);
            this.gboxSummary.ResumeLayout(false);
            this.gboxSummary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSummary)).EndInit();
            this.ultraTabPageControl5.ResumeLayout(false);
            this.gboxController.ResumeLayout(false);
            this.gboxController.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgController)).EndInit();
            this.ultraTabPageControl6.ResumeLayout(false);
            this.gboxRobotGeneral.ResumeLayout(false);
            this.gboxRobotGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRobotGeneral)).EndInit();
            this.ultraTabPageControl9.ResumeLayout(false);
            this.gboxRobotJoint.ResumeLayout(false);
            this.gboxRobotJoint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRobotJoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabAlarms)).EndInit();
            this.tabAlarms.ResumeLayout(false);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.gboxStep1.ResumeLayout(false);
            this.gboxStep1.PerformLayout();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.gboxStep2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picStep2)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.gboxStep3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picStep3)).EndInit();
            this.ultraTabPageControl4.ResumeLayout(false);
            this.gboxFinish.ResumeLayout(false);
            this.gboxFinish.PerformLayout();
            this.ultraTabPageControl7.ResumeLayout(false);
            this.gboxStep6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picStep6)).EndInit();
            this.ultraTabPageControl8.ResumeLayout(false);
            this.gboxStep0.ResumeLayout(false);
            this.gboxStep0.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic2DTool)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic3DTool)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

        #region events

		/// <summary>
		/// No grid work happens here. The loop in Shown notices the flag on its next pass, roughly
		/// every 10 ms, and reloads whatever tab is current.
		/// </summary>
		private void ControllerHealthChanged(object sender, CController.ControllerHealthChangedEventArgs e)
		{
			m_refreshPage = true;
		}

		/// <summary>
		/// Clearing a controller warning changes the displayed status, so it triggers the same
		/// deferred reload as a health change.
		/// </summary>
		private void ControllerWarningClear(object sender, CController.ControllerWarningClearEventArgs e)
		{
			m_refreshPage = true;
		}

		/// <summary>
		/// Builds and binds the shared seven-column table for one part grid. Load calls it once for
		/// each grid, and it must run before any loader, because the loaders cast DataSource back
		/// to DataTable and add rows to it.
		/// </summary>
		private void InitGrid(UltraGrid grid)
		{
			UltraGridBand band;
			DataTable table;

			Infragistics.Win.Appearance cellAppearance;
			Infragistics.Win.Appearance headerAppearance2;

			// The shared appearance is applied first, so every setting below overrides it for this
			// grid.
			beldaNor.Utils.InitGridAppearance(grid);

			// This single Appearance is shared by the four visible columns and by the headers, so
			// changing it changes all of them at once.
			cellAppearance = new Infragistics.Win.Appearance();
			cellAppearance.TextHAlign = HAlign.Center;
			cellAppearance.TextVAlign = VAlign.Middle;

			headerAppearance2 = new Infragistics.Win.Appearance();
			headerAppearance2.TextHAlign = HAlign.Left;
			headerAppearance2.TextVAlign = VAlign.Middle;

			// Column order matters. Index 3 is used by CDrawFilter1, and indices 4 to 6 are hidden
			// data columns read by name elsewhere.
			table = new DataTable("TableAlarms");
			table.Columns.Add(new DataColumn("Part", typeof(string)));
			table.Columns.Add(new DataColumn("Installation Date", typeof(string)));
			table.Columns.Add(new DataColumn("Months Remaining", typeof(string)));
			table.Columns.Add(new DataColumn("Consumption", typeof(string)));
            table.Columns.Add(new DataColumn("Part Type", typeof(int)));
            // Holds the raw consumption percentage as a float. The draw filter casts it directly
            // to float, so it must never be left DBNull.
            table.Columns.Add(new DataColumn("Consumption Value", typeof(float)));
            table.Columns.Add(new DataColumn("Health Status", typeof(int)));

			// Binding creates the band's columns in the order of the Add calls, so Columns[0] to
			// Columns[6] line up with the table above.
			grid.DataSource = table;
			band = grid.DisplayLayout.Bands[0];

			// Two header lines give the longer captions room to wrap within the fixed column
			// widths.
			band.ColHeaderLines = 2;

			band.Columns[0].CellAppearance = cellAppearance;
			// The width of the Part column depends on the language: 1 gives 70, 2 gives 102, 3
			// gives 68 and any other gives 80, each passed through ScaleX.
			switch (ecCore.LangID)
			{
				case 1:
					band.Columns[0].Width = beldaNor.Utils.ScaleX(70);
					break;
				case 2:
					band.Columns[0].Width = beldaNor.Utils.ScaleX(102);
					break;
				case 3:
					band.Columns[0].Width = beldaNor.Utils.ScaleX(68);
					break;
				default:
					band.Columns[0].Width = beldaNor.Utils.ScaleX(80);
					break;
			}
			// NoEdit keeps the cells read-only. Dates change only through the Change dialog.
			band.Columns[0].CellActivation = Activation.NoEdit;
			band.Columns[0].Header.Caption = beldaNor.CCaptions.GetCaption(4329);

			// Both branches give 70; the language check has no effect here.
			band.Columns[1].Width = (ecCore.LangID == 3) ? beldaNor.Utils.ScaleX(70) : beldaNor.Utils.ScaleX(70);
			band.Columns[1].CellActivation = Activation.NoEdit;
			band.Columns[1].CellAppearance = cellAppearance;
			band.Columns[1].Header.Caption = beldaNor.CCaptions.GetCaption(4336);

			// Months Remaining is 74 wide for language 2 and 64 for every other language.
			band.Columns[2].Width = (ecCore.LangID == 2) ? beldaNor.Utils.ScaleX(74) : beldaNor.Utils.ScaleX(64);
			band.Columns[2].CellActivation = Activation.NoEdit;
			band.Columns[2].CellAppearance = cellAppearance;
			band.Columns[2].Header.Caption = beldaNor.CCaptions.GetCaption(4337);

			// A 70-wide Consumption column leaves a 60 px bar frame after the filter's 5 px insets
			// on each side.
			band.Columns[3].Width = beldaNor.Utils.ScaleX(70);
			band.Columns[3].CellActivation = Activation.NoEdit;
			band.Columns[3].CellAppearance = cellAppearance;
			band.Columns[3].Header.Caption = beldaNor.CCaptions.GetCaption(4338);

			// Hidden columns stay in each row, so the draw filter, the AfterRowActivate handlers,
			// Change and Clear can still read them by name.
			band.Columns[4].Hidden = true;
			band.Columns[5].Hidden = true;
			band.Columns[6].Hidden = true;

			// The filter only runs before a cell element is drawn, so the default cell text for
			// column 3 is replaced by the bar.
			CDrawFilter1 filter = new CDrawFilter1();
			filter.FilterDrawPhase = DrawPhase.BeforeDrawElement;
			filter.ElementType = typeof(CellUIElement);
			grid.DrawFilter = filter;

			// Rows are given a little more height for languages other than 1, keeping the bar and
			// its text readable.
			if (beldaNor.Utils.DefaultLangID == 1)
			{
				// The cell rectangle, and therefore the bar frame height of height minus 10,
				// follows this row height.
				grid.DisplayLayout.Override.DefaultRowHeight = 38;
			}
			else
			{
				grid.DisplayLayout.Override.DefaultRowHeight = 42;
			}
			// Headers share the centred appearance of the cells.
			grid.DisplayLayout.Override.HeaderAppearance = cellAppearance;

			// Column, row and cell selection are all turned off below, so the active row is the
			// only row marker; it sets the button states and is read by Change and Clear.
			grid.DisplayLayout.Override.RowSelectors = DefaultableBoolean.True;
			grid.DisplayLayout.MaxColScrollRegions = 1;
			grid.DisplayLayout.MaxRowScrollRegions = 1;
			// Blocking column moves and swaps keeps Consumption at index 3, which the draw filter
			// checks.
			grid.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
			grid.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
			grid.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
			grid.DisplayLayout.Override.SelectTypeCol = SelectType.None;
			grid.DisplayLayout.Override.SelectTypeRow = SelectType.None;
			grid.DisplayLayout.Override.SelectTypeCell = SelectType.None;
			grid.DisplayLayout.Override.RowSizing = RowSizing.Fixed;
			grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
			grid.DisplayLayout.Scrollbars = Scrollbars.Default;
			
			// The active row and the active cell both use light yellow with black text, replacing
			// the highlight colours set in InitializeComponent.
			System.Drawing.Color color11 = System.Drawing.Color.LightYellow;
			grid.DisplayLayout.Override.ActiveRowAppearance.BackColor = color11;
			System.Drawing.Color color12 = System.Drawing.Color.Black;
			grid.DisplayLayout.Override.ActiveRowAppearance.ForeColor = color12;
			System.Drawing.Color color13 = System.Drawing.Color.LightYellow;
			grid.DisplayLayout.Override.ActiveCellAppearance.BackColor = color13;
			System.Drawing.Color color14 = System.Drawing.Color.Black;
			grid.DisplayLayout.Override.ActiveCellAppearance.ForeColor = color14;
		}


		/// <summary>
		/// Builds the summary table with two visible columns and the two hidden keys that
		/// dgSummary_DoubleClickRow reads to find the tree node to select.
		/// </summary>
		private void InitSummaryGrid()
		{
			DataTable table;
			Infragistics.Win.Appearance headerAppearance;
			UltraGridColumn column1;
			UltraGridColumn column2;
			UltraGridBand band;
			Infragistics.Win.Appearance cellAppearance;

			beldaNor.Utils.InitGridAppearance(dgSummary);

			headerAppearance = new Infragistics.Win.Appearance();
			headerAppearance.TextHAlign = HAlign.Center;
			headerAppearance.TextVAlign = VAlign.Middle;

			cellAppearance = new Infragistics.Win.Appearance();
			cellAppearance.TextHAlign = HAlign.Left;
			cellAppearance.TextVAlign = VAlign.Middle;

			table = new DataTable("TableSummary");
			table.Columns.Add(new DataColumn("Component", typeof(string)));
			table.Columns.Add(new DataColumn("Status", typeof(string)));
			// Robot and Joint are hidden keys read on double-click. Robot 0 means the controller
			// row; Joint 0 means the robot-level (battery) row.
			table.Columns.Add(new DataColumn("Robot", typeof(int)));
			table.Columns.Add(new DataColumn("Joint", typeof(int)));

			dgSummary.DataSource = table;

			band = dgSummary.DisplayLayout.Bands[0];

			// Both visible columns are a fixed 120 wide without ScaleX, and their cells take the
			// centred appearance.
			column1 = band.Columns[0];
			column1.Width = 120;
			column1.CellAppearance = headerAppearance;
			column1.CellActivation = Activation.NoEdit;
			column1.Header.Caption = beldaNor.CCaptions.GetCaption(3948);

			column2 = band.Columns[1];
			column2.Width = 120;
			column2.CellAppearance = headerAppearance;
			column2.CellActivation = Activation.NoEdit;
			column2.Header.Caption = beldaNor.CCaptions.GetCaption(3947);
			band.Columns[2].Hidden = true;
			band.Columns[3].Hidden = true;

			// Rows are 30 high here, since this grid draws no bar.
			dgSummary.DisplayLayout.Override.DefaultRowHeight = 30;
			dgSummary.DisplayLayout.Override.HeaderAppearance = headerAppearance;

			// Unlike the part grids, the summary grid shows no row selectors.
			dgSummary.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
			dgSummary.DisplayLayout.MaxColScrollRegions = 1;
			dgSummary.DisplayLayout.MaxRowScrollRegions = 1;
			dgSummary.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
			dgSummary.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
			dgSummary.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
			dgSummary.DisplayLayout.Override.SelectTypeCol = SelectType.None;
			dgSummary.DisplayLayout.Override.SelectTypeRow = SelectType.None;
			dgSummary.DisplayLayout.Override.SelectTypeCell = SelectType.None;
			dgSummary.DisplayLayout.Override.RowSizing = RowSizing.Fixed;
			dgSummary.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
			dgSummary.DisplayLayout.Scrollbars = Scrollbars.Default;
		}


		/// <summary>
		/// Fetches the controller health array and rebuilds the controller grid as one row. A
		/// failed fetch only shows a message.
		/// </summary>
		private void LoadController()
		{
			int retVal;
			CController.SControllerHealthInfo[] partInfo = null;
			DataRow newRow;
			DataTable dataTable;
			float monthsRemaining;
			// Dates are stored as text in this format. btnChange_Click parses the text back into a
			// DateTime.
			string numberFormat = "yyyy-MM-dd";

			// A non-zero return is an error code turned into a message below. The grid is then
			// left unchanged.
			retVal = AppMain.Controller.GetAllControllerHealthInfo(ref partInfo);

			if (retVal == 0)
			{
				dataTable = (DataTable)dgController.DataSource;
				// Clearing first lets repeated refreshes replace the row instead of adding another
				// one.
				dataTable.Rows.Clear();

				newRow = dataTable.NewRow();
				newRow["Part"] = beldaNor.CCaptions.GetCaption(3950);
				// Only element 0 of the returned array is shown, as the controller battery.
				if (partInfo[0].Status != CController.EHealthStatus.Unknown)
				{
					newRow["Installation Date"] = partInfo[0].InstallationDate.ToString(numberFormat);
					monthsRemaining = partInfo[0].MonthsRemaining;
					// Months are shown with one decimal, for example 11.96 becomes "12.0".
					newRow["Months Remaining"] = monthsRemaining.ToString("0.0");
				}
				else
				{
					// Unknown status leaves the date blank. btnChange_Click treats a blank date as
					// "now".
					newRow["Installation Date"] = "";
					newRow["Months Remaining"] = "";
				}
                // The enums are stored as ints to match the int columns; the draw filter and the
                // click handlers cast them back.
                newRow["Part Type"] = (int)partInfo[0].PartType;
                // DataTable column lookup ignores case when the name is unique, so this fills
                // "Consumption Value".
                newRow["consumption Value"] = partInfo[0].ConsumptionRate;
                newRow["Health Status"] = (int)partInfo[0].Status;

				// No row is activated here, so the Change and Clear enabled states come only from
				// a later AfterRowActivate.
				dataTable.Rows.Add(newRow);
			}
			else
			{
				// Load failures are reported through GetErrorMsg, while the write paths in Change
				// and Clear use MakeErrMsg.
				beldaNor.Utils.MsgBox(AppMain.Controller.GetErrorMsg(retVal));
			}
		}


		/// <summary>
		/// Shows the robot-level battery row for one robot. The label is set before the fetch, so
		/// it shows the new robot number even when the fetch fails.
		/// </summary>
		private void LoadRobotGeneral(int robotNumber)
		{
			DataRow newRow;
			DataTable dataTable;
			CController.SRobotHealthInfo batteryInfo = new CController.SRobotHealthInfo();
			int retVal;
			string numberFormat = "yyyy-MM-dd";

			// Indexing Robots throws for a robot number that does not exist, before any controller
			// call is made.
			_ = AppMain.Robots[robotNumber];
			// The caption's format placeholder receives the robot number.
			lblRobotGen.Text = string.Format(beldaNor.CCaptions.GetCaption(1557), robotNumber);

			CController.SRobotJointHealthInfo[] robotInfo = null;
			// The returned array holds one entry per joint; index 0 is joint 1.
			retVal = AppMain.Controller.GetAllRobotHealthInfo(robotNumber, ref robotInfo);
			if (retVal == 0)
			{
				dataTable = (DataTable)dgRobotGeneral.DataSource;
				// As in the controller page, the old row is removed so that each reload shows
				// exactly one battery row.
				dataTable.Rows.Clear();

				// The robot battery is taken from the first joint entry. Set and Reset for the
				// battery likewise pass joint 1.
				batteryInfo = robotInfo[0].Battery;

				newRow = dataTable.NewRow();
				newRow["Part"] = beldaNor.CCaptions.GetCaption(3950);
				if (batteryInfo.Status == CController.EHealthStatus.Unknown)
				{
					newRow["Installation Date"] = "";
					newRow["Months Remaining"] = "";
				}
				else
				{
					newRow["Installation Date"] = batteryInfo.InstallationDate.ToString(numberFormat);
					float monthsRemaining = batteryInfo.MonthsRemaining;
					newRow["Months Remaining"] = monthsRemaining.ToString("0.0");
				}
				newRow["Part Type"] = (int)batteryInfo.PartType;
				newRow["consumption Value"] = batteryInfo.ConsumptionRate;
				newRow["Health Status"] = (int)batteryInfo.Status;
				dataTable.Rows.Add(newRow);
			}
			else
			{
				beldaNor.Utils.MsgBox(AppMain.Controller.GetErrorMsg(retVal));
			}
		}


		/// <summary>
		/// Rebuilds the joint grid with one row for each enabled part of the given joint, in the
		/// fixed order gear, belt, motor, ballspline, grease.
		/// </summary>
		private void LoadRobotJoint(int robotNumber, int jointNumber)
		{
			DataTable dataTable;
			DataRow newRow;
			DataRow greaseRow;
			DataRow motorRow;
			DataRow beltRow;
			DataRow gearRow;
			string numberFormat;
			CController.SRobotHealthInfo partInfo;
			int arrayNumber;
			CController.SRobotJointHealthInfo[] robotInfo = null;
			float monthsRemaining;

			// Joint numbers start at 1 in the tree and in the controller calls; the array starts
			// at 0.
			arrayNumber = jointNumber - 1;

			partInfo = new CController.SRobotHealthInfo();
			numberFormat = "yyyy-MM-dd";

			// Same robot existence check as in LoadRobotGeneral, done before the controller is
			// called.
			_ = AppMain.Robots[robotNumber];
			// The label uses the fields m_robotNumber and m_jointNumber, not the parameters.
			// Callers set those fields before calling.
			lblRobotJoint.Text = string.Format(beldaNor.CCaptions.GetCaption(4344), (object)m_robotNumber, (object)m_jointNumber);
			
			// The whole robot array is fetched on every reload, although only one joint entry is
			// shown.
			int retVal = AppMain.Controller.GetAllRobotHealthInfo(robotNumber, ref robotInfo);
			if (retVal == 0)
			{
				dataTable = (DataTable)dgRobotJoint.DataSource;
				dataTable.Rows.Clear();

				// A joint number of 0 or beyond the returned array makes this index throw. For
				// joint 3 the index is 2.
				partInfo = robotInfo[arrayNumber].Gear;
				// Parts that are not enabled for this joint get no row, so the grid can be empty.
				// In that case ActiveRow is null for Change and Clear.
				if (partInfo.Enabled)
				{
					gearRow = dataTable.NewRow();
					gearRow["Part"] = beldaNor.CCaptions.GetCaption(4332);
					if (partInfo.Status == CController.EHealthStatus.Unknown)
					{
						gearRow["Installation Date"] = "";
						gearRow["Months Remaining"] = "";
					}
					else
					{
						gearRow["Installation Date"] = partInfo.InstallationDate.ToString(numberFormat);
						float num7 = partInfo.MonthsRemaining;
						gearRow["Months Remaining"] = num7.ToString("0.0");
					}
					gearRow["Part Type"] = (int)partInfo.PartType;
					gearRow["consumption Value"] = partInfo.ConsumptionRate;
					gearRow["Health Status"] = (int)partInfo.Status;
					dataTable.Rows.Add(gearRow);
				}

				// Each block below repeats the gear pattern for the next part, writing blank date
				// fields when the status is Unknown.
				partInfo = robotInfo[arrayNumber].Belt;
				if (partInfo.Enabled)
				{
					beltRow = dataTable.NewRow();
					beltRow["Part"] = beldaNor.CCaptions.GetCaption(4333);
					if (partInfo.Status == CController.EHealthStatus.Unknown)
					{
						beltRow["Installation Date"] = "";
						beltRow["Months Remaining"] = "";
					}
					else
					{
						beltRow["Installation Date"] = partInfo.InstallationDate.ToString(numberFormat);
						monthsRemaining = partInfo.MonthsRemaining;
						beltRow["Months Remaining"] = monthsRemaining.ToString("0.0");
					}
					beltRow["Part Type"] = (int)partInfo.PartType;
					beltRow["consumption Value"] = partInfo.ConsumptionRate;
					beltRow["Health Status"] = (int)partInfo.Status;
					dataTable.Rows.Add(beltRow);
				}

				partInfo = robotInfo[arrayNumber].Motor;
				if (partInfo.Enabled)
				{
					motorRow = dataTable.NewRow();
					motorRow["Part"] = beldaNor.CCaptions.GetCaption(4334);
					if (partInfo.Status == CController.EHealthStatus.Unknown)
					{
						motorRow["Installation Date"] = "";
						motorRow["Months Remaining"] = "";
					}
					else
					{
						motorRow["Installation Date"] = partInfo.InstallationDate.ToString(numberFormat);
						float num = partInfo.MonthsRemaining;
						motorRow["Months Remaining"] = num.ToString("0.0");
					}
					motorRow["Part Type"] = (int)partInfo.PartType;
					motorRow["consumption Value"] = partInfo.ConsumptionRate;
					motorRow["Health Status"] = (int)partInfo.Status;
					dataTable.Rows.Add(motorRow);
				}

				partInfo = robotInfo[arrayNumber].Ballspline;
				if (partInfo.Enabled)
				{
					newRow = dataTable.NewRow();
					newRow["Part"] = beldaNor.CCaptions.GetCaption(4335);
					if (partInfo.Status == CController.EHealthStatus.Unknown)
					{
						newRow["Installation Date"] = "";
						newRow["Months Remaining"] = "";
					}
					else
					{
						newRow["Installation Date"] = partInfo.InstallationDate.ToString(numberFormat);
						float num5 = partInfo.MonthsRemaining;
						newRow["Months Remaining"] = num5.ToString("0.0");
					}
					newRow["Part Type"] = (int)partInfo.PartType;
					newRow["consumption Value"] = partInfo.ConsumptionRate;
					newRow["Health Status"] = (int)partInfo.Status;
					dataTable.Rows.Add(newRow);
				}

				partInfo = robotInfo[arrayNumber].Grease;
				if (partInfo.Enabled)
				{
					greaseRow = dataTable.NewRow();
					greaseRow["Part"] = beldaNor.CCaptions.GetCaption(3951);
					if (partInfo.Status == CController.EHealthStatus.Unknown)
					{
						greaseRow["Installation Date"] = "";
						greaseRow["Months Remaining"] = "";
					}
					else
					{
						greaseRow["Installation Date"] = partInfo.InstallationDate.ToString(numberFormat);
						float num6 = partInfo.MonthsRemaining;
						greaseRow["Months Remaining"] = num6.ToString("0.0");
					}
					greaseRow["Part Type"] = (int)partInfo.PartType;
					greaseRow["consumption Value"] = partInfo.ConsumptionRate;
					greaseRow["Health Status"] = (int)partInfo.Status;
					dataTable.Rows.Add(greaseRow);
				}
			}
			else
			{
				beldaNor.Utils.MsgBox(AppMain.Controller.GetErrorMsg(retVal));
			}
		}


		/// <summary>
		/// Robot health changes use the same deferred reload as controller changes.
		/// </summary>
		private void RobotHealthChanged(object sender, CController.RobotHealthChangedEventArgs e)
		{
			m_refreshPage = true;
		}


		/// <summary>
		/// A cleared robot warning also defers its reload to the polling loop.
		/// </summary>
		private void RobotWarningClear(object sender, CController.RobotWarningClearEventArgs e)
		{
			m_refreshPage = true;
		}


		/// <summary>
		/// Turns a tree selection into a load and a tab switch. For node "Joint3" under "Robot2":
		/// m_robotNumber becomes 2, m_jointNumber becomes 3, LoadRobotJoint(2, 3) runs and the
		/// RobotJoint tab is selected.
		/// </summary>
		private void treeAlarms_AfterSelect(object sender, TreeViewEventArgs e)
		{
			int num2;
			int num3;
			int num4;
			int num5;

			// Node names encode the target. "Robot<n>" and "Joint<n>" carry the number after 5
			// characters, and any other name must be at least 5 characters long for the Substring
			// checks below.
			string name = e.Node.Name;
			// "Summary" is already a tab key, so name is left as it is.
			if (name == "Summary")
			{
				this.LoadSummary();
			}
			else if ((name == "Controller") || (name == "ControllerGeneral"))
			{
				// Both the "Controller" parent node and its child map to the ControllerGeneral
				// tab.
				name = "ControllerGeneral";
				this.LoadController();
			}
			else if (name == "Robots")
			{
				// The "Robots" node opens its first child robot.
				num2 = int.Parse(e.Node.Nodes[0].Name.Substring(5));
				this.m_robotNumber = num2;

				// TorVT controllers have no robot-general page, so selecting a robot opens joint 1
				// instead.
				if (AppMain.Controller.ControllerType != CController.EControllerType.TorVT)
				{
					name = "RobotGeneral";
					this.LoadRobotGeneral(num2);
				}
				else
				{
					this.m_jointNumber = 1;
					name = "RobotJoint";
					this.LoadRobotJoint(num2, 1);
				}
			}
			else if (name == "RobotGeneral")
			{
				// A "RobotGeneral" node sits under its "Robot<n>" parent, which supplies the
				// number.
				num3 = int.Parse(e.Node.Parent.Name.Substring(5));
				this.m_robotNumber = num3;
				this.LoadRobotGeneral(num3);
			}
			else if (name.Substring(0, 5) == "Joint")
			{
				// The robot field is set before LoadRobotJoint, which builds its label from the
				// fields.
				this.m_robotNumber = int.Parse(e.Node.Parent.Name.Substring(5));
				num4 = int.Parse(name.Substring(5));
				this.m_jointNumber = num4;
				name = "RobotJoint";
				this.LoadRobotJoint(this.m_robotNumber, num4);
			}
			else if (name.Substring(0, 5) == "Robot")
			{
				// A "Robot<n>" node behaves like "Robots" but for its own number, for example
				// "Robot12" gives 12.
				num5 = int.Parse(name.Substring(5));
				this.m_robotNumber = num5;

				if (AppMain.Controller.ControllerType != CController.EControllerType.TorVT)
				{
					name = "RobotGeneral";
					this.LoadRobotGeneral(num5);
				}
				else
				{
					this.m_jointNumber = 1;
					name = "RobotJoint";
					this.LoadRobotJoint(num5, 1);
				}
			}
			// name has been rewritten to a tab Key. Tree names and tab Keys must stay in step.
			this.tabAlarms.SelectedTab = this.tabAlarms.Tabs[name];
		}


		/// <summary>
		/// This Close starts the first phase of FormClosing, which stops the polling loop.
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}


		/// <summary>
		/// Opens the change dialog for the part on the current tab, prefilled with its installation
		/// date, and writes the chosen date back on OK.
		/// </summary>
		private void btnChange_Click(object sender, EventArgs e)
		{
			frmControllerAlarmChange2 controllerAlarmChange;
			string sTmp;
			int retVal = 0;
			int nSelectedTab;

			CController.SRobotHealthInfo robotHealth = new CController.SRobotHealthInfo();
			CController.SControllerHealthInfo controllerHealth = new CController.SControllerHealthInfo();

			// Changes are allowed only for users with the SysConfig right; others get no dialog.
			if (AppMain.Security.UserHasRight(EUserRights.SysConfig, false))
			{
				controllerAlarmChange = new frmControllerAlarmChange2();

				// Tab 0 matches no case here; both buttons are hidden on that tab.
				nSelectedTab = tabAlarms.SelectedTab.Index;
				switch (nSelectedTab)
				{
					case 1:
						controllerAlarmChange.ComponentName = beldaNor.CCaptions.GetCaption(3966);
						controllerAlarmChange.PartName = beldaNor.CCaptions.GetCaption(3950);
						// The date cell holds the yyyy-MM-dd text written by the loaders and is
						// parsed back here. A blank cell starts the dialog at the current date.
						sTmp = (string)dgController.ActiveRow.Cells["Installation Date"].Value;
						if (string.IsNullOrEmpty(sTmp))
						{
							controllerAlarmChange.InstallationDate = DateTime.Now;
						}
						else
						{
							controllerAlarmChange.InstallationDate = DateTime.Parse(sTmp);
						}
						break;

					case 2:
						// The robot number fills the caption's placeholder for the component name.
						controllerAlarmChange.ComponentName = string.Format(beldaNor.CCaptions.GetCaption(3967), m_robotNumber);
						controllerAlarmChange.PartName = beldaNor.CCaptions.GetCaption(3950);
						// The robot general grid holds only its battery row, so the active row is
						// that battery.
						sTmp = (string)dgRobotGeneral.ActiveRow.Cells["Installation Date"].Value;
						if (string.IsNullOrEmpty(sTmp))
						{
							controllerAlarmChange.InstallationDate = DateTime.Now;
						}
						else
						{
							controllerAlarmChange.InstallationDate = DateTime.Parse(sTmp);
						}
						break;

					case 3:
						controllerAlarmChange.ComponentName = string.Format(beldaNor.CCaptions.GetCaption(4344), m_robotNumber, m_jointNumber);
						// This check comes before any cell is read. It returns without a dialog
						// when no joint row is active, for example when the joint has no enabled
						// parts.
						if (dgRobotJoint.ActiveRow == null)
						{
							return;
						}
						// The part name comes from the controller, based on the part type of the
						// active row.
						controllerAlarmChange.PartName = AppMain.Controller.GetRobotPartName((CController.SolneLinPartType)dgRobotJoint.ActiveRow.Cells["Part Type"].Value);
						sTmp = (string)dgRobotJoint.ActiveRow.Cells["Installation Date"].Value;
						if (string.IsNullOrEmpty(sTmp))
						{
							controllerAlarmChange.InstallationDate = DateTime.Now;
						}
						else
						{
							controllerAlarmChange.InstallationDate = DateTime.Parse(sTmp);
						}
						break;
				}

				// Any result other than OK leaves the controller and the grid unchanged.
				if (controllerAlarmChange.ShowDialog() == DialogResult.OK)
				{
					beldaNor.Utils.SetCursor(Cursors.WaitCursor);

					// The tab is read again after the modal dialog, and the write goes to the part
					// shown on that tab.
					nSelectedTab = tabAlarms.SelectedTab.Index;
					switch (nSelectedTab)
					{
						case 1:
							// Only InstallationDate is set on a freshly constructed struct; its
							// other fields keep their default values.
							controllerHealth.InstallationDate = controllerAlarmChange.InstallationDate;
							retVal = AppMain.Controller.SetControllerHealthInfo(CController.EControllerPartType.Battery, controllerHealth);
							if (retVal == 0)
							{
								LoadController();
							}
							break;

						case 2:
							robotHealth.InstallationDate = controllerAlarmChange.InstallationDate;
							// The robot battery is written through joint 1, matching
							// LoadRobotGeneral reading it from the first joint entry.
							retVal = AppMain.Controller.SetRobotHealthInfo(m_robotNumber, 1, CController.SolneLinPartType.Battery, robotHealth);
							if (retVal == 0)
							{
								LoadRobotGeneral(m_robotNumber);
							}
							break;

						case 3:
							robotHealth.InstallationDate = controllerAlarmChange.InstallationDate;
							// The part type comes from the active joint row, so a row must be
							// active for this write.
							retVal = AppMain.Controller.SetRobotHealthInfo(m_robotNumber, m_jointNumber, (CController.SolneLinPartType)dgRobotJoint.ActiveRow.Cells["Part Type"].Value, robotHealth);
							if (retVal == 0)
							{
								LoadRobotJoint(m_robotNumber, m_jointNumber);
							}
							break;
					}
					// The cursor is reset before any error message so the message box does not
					// show a wait cursor.
					beldaNor.Utils.SetCursor(Cursors.Default);
					// retVal keeps its initial 0 when no case matched, so no message appears in
					// that case.
					if (retVal != 0)
					{
						beldaNor.Utils.MsgBox(AppMain.Controller.MakeErrMsg(retVal));
					}
				}
			}
		}

		/// <summary>
		/// Cancelling stops the default help handling of the title-bar button and opens this form's
		/// help topic instead.
		/// </summary>
		private void frmControllerAlarms2_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			e.Cancel = true;
			AppMain.ShowHelp(EHelpID.ToolsControllerAlarms2);
		}

		/// <summary>
		/// F1 and the help button lead to the same help topic.
		/// </summary>
		private void frmControllerAlarms2_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			AppMain.ShowHelp(EHelpID.ToolsControllerAlarms2);
		}


		/// <summary>
		/// Sets up captions, layout, the tree and the grids, then hooks the controller events.
		/// Scaling and centring come last, after all size changes.
		/// </summary>
		private void frmControllerAlarms2_Load(object sender, EventArgs e)
		{
			// Escape presses btnClose, so it goes through the same two-phase close.
			CancelButton = btnClose;

			// The control captions are loaded first, then the form title is set from its own
			// caption.
			beldaNor.CCaptions.LoadCaptions(Controls);
			Text = beldaNor.CCaptions.GetCaption(4345);
			
			// Language 3 widens the tree by 22 px, and the controls to its right shift by the same
			// amount.
			if (ecCore.LangID == 3)
			{
				treeAlarms.Width = (treeAlarms.Width + 22);
				tabAlarms.Left = (tabAlarms.Left + 22);
				Width = (Width + 22);
				btnClose.Left = (btnClose.Left + 22);
                btnChange.Left = (btnChange.Left + 22);
                btnClear.Left = (btnClear.Left + 22);
			}

			// The grids and their DataSources are built before the controller events are hooked,
			// so a refresh always finds a table to fill.
			InitTree();
			InitSummaryGrid();
			InitGrid(dgController);
			InitGrid(dgRobotGeneral);
			InitGrid(dgRobotJoint);

			AppMain.Controller.ControllerHealthChanged += new CController.ControllerHealthChangedEventHandler(ControllerHealthChanged);
			AppMain.Controller.ControllerWarningClear += new CController.ControllerWarningClearEventHandler(ControllerWarningClear);
			AppMain.Controller.RobotHealthChanged += new CController.RobotHealthChangedEventHandler(RobotHealthChanged);
			AppMain.Controller.RobotWarningClear += new CController.RobotWarningClearEventHandler(RobotWarningClear);

            // Scaling runs after the language widening and grid setup, so those sizes are scaled
            // as well.
            beldaNor.Utils.MyPerformScaling(this);

            // The form is centred on the main window only when that window is visible and not
            // minimized; otherwise it is centred on the screen.
            if (AppMain.MainForm.Visible && (AppMain.MainForm.WindowState != FormWindowState.Minimized))
            {
                AppMain.CenterOnMainForm(this);
            }
            else
            {
                beldaNor.Utils.CenterOnScreen(this);
            }
		}

		private void frmControllerAlarms2_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Two-phase close. The first request unhooks the controller events, sets m_close and
			// cancels, so the polling loop in Shown can unwind before the form goes away. The
			// Close issued at the end of that loop then passes through here unchanged.
			if (!m_close)
			{
				// Removing with new delegate instances works because delegate removal matches on
				// the target object and the method.
				AppMain.Controller.ControllerHealthChanged -= new CController.ControllerHealthChangedEventHandler(ControllerHealthChanged);
				AppMain.Controller.ControllerWarningClear -= new CController.ControllerWarningClearEventHandler(ControllerWarningClear);
				AppMain.Controller.RobotHealthChanged -= new CController.RobotHealthChangedEventHandler(RobotHealthChanged);
				AppMain.Controller.RobotWarningClear -= new CController.RobotWarningClearEventHandler(RobotWarningClear);
				m_close = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Resets the health warning of the part on the current tab after a Yes/No prompt, then
		/// reloads that grid or shows the error.
		/// </summary>
		private void btnClear_Click(object sender, EventArgs e)
		{
			int retVal;

			if (AppMain.Security.UserHasRight(EUserRights.SysConfig, false))
			{
				// Any answer other than No goes ahead with the reset.
				if (beldaNor.Utils.AskYesNo(beldaNor.CCaptions.GetCaption(4343)) != DialogResult.No)
				{
					// The same tab mapping as Change applies, and tab 0 does nothing.
					switch (tabAlarms.SelectedTab.Index)
					{
						case 1:
							retVal = AppMain.Controller.ResetControllerHealthWarning(CController.EControllerPartType.Battery);
							if (retVal == 0)
							{
								LoadController();
							}
							else
							{
								beldaNor.Utils.MsgBox(AppMain.Controller.MakeErrMsg(retVal));
							}
							break;

						case 2:
							// As with Change, the robot battery is addressed through joint 1.
							retVal = AppMain.Controller.ResetRobotHealthWarning(m_robotNumber, 1, CController.SolneLinPartType.Battery);
							if (retVal == 0)
							{
								LoadRobotGeneral(m_robotNumber);
							}
							else
							{
								beldaNor.Utils.MsgBox(AppMain.Controller.MakeErrMsg(retVal));
							}
							break;

						case 3:
							// The part type comes from the active joint row. Clear is enabled only
							// after a row in Warning has been activated.
							CController.SolneLinPartType partType = (CController.SolneLinPartType)dgRobotJoint.ActiveRow.Cells["Part Type"].Value;
							retVal = AppMain.Controller.ResetRobotHealthWarning(m_robotNumber, m_jointNumber, partType);
							if (retVal == 0)
							{
								LoadRobotJoint(m_robotNumber, m_jointNumber);
							}
							else
							{
								beldaNor.Utils.MsgBox(AppMain.Controller.MakeErrMsg(retVal));
							}
							break;
					}
				}
			}
		}

		/// <summary>
		/// Example: Robot 2, Joint 0 on a TorVT controller selects node Robot2/Joint1, and Robot 2,
		/// Joint 4 selects Robot2/Joint4.
		/// </summary>
		private void dgSummary_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
		{
			// Robot 0 selects the controller node, and Joint 0 selects the robot-level page.
			// Setting SelectedNode raises AfterSelect, which loads the data and switches the tab.
			int num = (int)dgSummary.ActiveRow.Cells["Robot"].Value;
			int num2 = (int)dgSummary.ActiveRow.Cells["Joint"].Value;
			if (num == 0)
			{
				// These lookups need the node names used by the tree: "Controller", "Robots",
				// "Robot<n>", "RobotGeneral" and "Joint<n>".
				treeAlarms.SelectedNode = treeAlarms.Nodes["Controller"].Nodes["ControllerGeneral"];
			}
			else if (num2 == 0)
			{
				if (AppMain.Controller.ControllerType != CController.EControllerType.TorVT)
				{
					int num3 = num;
					treeAlarms.SelectedNode = treeAlarms.Nodes["Robots"].Nodes["Robot" + num3.ToString()].Nodes["RobotGeneral"];
				}
				else
				{
					int num3 = num;
					treeAlarms.SelectedNode = treeAlarms.Nodes["Robots"].Nodes["Robot" + num3.ToString()].Nodes["Joint1"];
				}
			}
			else
			{
				int num4 = num2;
				int num5 = num;
				treeAlarms.SelectedNode = treeAlarms.Nodes["Robots"].Nodes["Robot" + num5.ToString()].Nodes["Joint" + num4.ToString()];
			}
		}

		/// <summary>
		/// Change is enabled for any activated row. Clear follows the Health Status of that row.
		/// </summary>
		private void dgController_AfterRowActivate(object sender, EventArgs e)
		{
			CController.EHealthStatus healthstatus = (CController.EHealthStatus)dgController.ActiveRow.Cells["Health Status"].Value;
			btnChange.Enabled = true;
			// Clear is offered only for a row in Warning, the state that the reset calls act on.
			btnClear.Enabled = (healthstatus == CController.EHealthStatus.Warning);
		}

		private void dgRobotGeneral_AfterRowActivate(object sender, EventArgs e)
		{
			CController.EHealthStatus healthstatus = (CController.EHealthStatus)dgRobotGeneral.ActiveRow.Cells["Health Status"].Value;
			btnChange.Enabled = true;
			btnClear.Enabled = (healthstatus == CController.EHealthStatus.Warning);
		}

		private void dgRobotJoint_AfterRowActivate(object sender, EventArgs e)
		{
			CController.EHealthStatus healthstatus = (CController.EHealthStatus)dgRobotJoint.ActiveRow.Cells["Health Status"].Value;
			btnChange.Enabled = true;
			btnClear.Enabled = (healthstatus == CController.EHealthStatus.Warning);
		}

		/// <summary>
		/// e.Tab is checked for null before its index is read.
		/// </summary>
		private void tabAlarms_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
		{
			if (e.Tab != null)
			{
				// The Summary tab has no editable part, so both action buttons are hidden there.
				if (e.Tab.Index == 0)
				{
					btnChange.Visible = false;
					btnClear.Visible = false;
				}
				else
				{
					btnChange.Visible = true;
					btnClear.Visible = true;
				}
			}
		}

		#endregion

		private void frmControllerAlarms2_Shown(object sender, EventArgs e)
		{
			// Cleared on entry, so the loop runs until the next close request sets it.
			m_close = false;

			// Polling loop that keeps the dialog alive while it is shown. The controller events
			// only raise m_refreshPage, and the reload happens here, so every grid update runs on
			// this thread. DoEvents keeps input and painting going, and the 10 ms sleep stops the
			// loop from spinning a core. The loop ends only when FormClosing sets m_close.
			do
			{
				Application.DoEvents();
				Thread.Sleep(10);

				if (m_refreshPage)
				{
					// The flag is cleared before reloading. An event that arrives during the
					// reload sets it again and causes one more pass instead of being lost.
					m_refreshPage = false;
					// Tab indices follow the AddRange order in InitializeComponent (Summary,
					// ControllerGeneral, RobotGeneral, RobotJoint), matching the TAB_ constants.
					// Reordering the tabs breaks every switch on SelectedTab.Index.
					switch (tabAlarms.SelectedTab.Index)
					{
						// Each reload uses the same loader that the tree selection used for that
						// tab.
						case 0:
							LoadSummary();
							break;

						case 1:
							LoadController();
							break;

						case 2:
							// The robot and joint reloads use the fields stored by the last tree
							// selection.
							LoadRobotGeneral(m_robotNumber);
							break;

						case 3:
							LoadRobotJoint(m_robotNumber, m_jointNumber);
							break;
					}
				}
			}
			while (!m_close);

			// This second Close reaches FormClosing with m_close already true, so the form really
			// closes this time.
			Close();
		}
	}
}

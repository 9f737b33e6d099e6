/*
 * A five-tab wizard defines one robot plane from taught positions. Step 1 picks the plane number
 * and whether 1 or 3 points are taught. Steps 2 to 4 each open a shared robot manager dialog and
 * record the current position as the origin, X or Y point. Arriving at Finish sends a Plane
 * command to the controller and shows the previous and new definitions. m_step picks the tab,
 * InitStepData sets the buttons for it, and Load must run first because it creates the arrays, the
 * robot manager and the plane list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo
{
	internal partial class frmPlaneWizard : Form
	{
		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabWizard;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private beldaNor.ecGroupBox gboxStep1;
		private beldaNor.ecComboBox cmbNumTeachPoints;
		private beldaNor.ecLabel lblNumTeachPoints;
		private beldaNor.ecComboBox cmbPlaneNumber;
		private beldaNor.ecLabel lblSelectPlaneNumber;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private beldaNor.ecGroupBox gboxStep2;
		private beldaNor.ecLabel lblStep2;
		private beldaNor.ecPictureBox picStep2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private beldaNor.ecGroupBox gboxStep3;
		private beldaNor.ecLabel lblStep3;
		private beldaNor.ecPictureBox picStep3;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
		private beldaNor.ecGroupBox gboxFinish;
		private beldaNor.ecLabel lblPlaneFinish;
		private beldaNor.ecLabel lblNewDef;
		private beldaNor.ecLabel lblPrevDef;
		private beldaNor.ecLabel lblNewDefLabel;
		private beldaNor.ecLabel lblPrevDefLabel;
		private beldaNor.ecLabel lblPlaneDefined;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
		private beldaNor.ecGroupBox gboxStep4;
		private beldaNor.ecLabel lblStep4;
		private beldaNor.ecPictureBox picStep4;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
		private beldaNor.ecGroupBox gboxStep5;
		private beldaNor.ecLabel lblStep5;
		private beldaNor.ecPictureBox picStep5;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
		private beldaNor.ecGroupBox ecGroupBox1;
		private beldaNor.ecLabel lblStep6;
		private beldaNor.ecPictureBox picStep6;
		private beldaNor.ecButton btnTeach;
		private beldaNor.ecButton btnCancel;
		private beldaNor.ecButton btnPrevious;
		private beldaNor.ecButton btnNext;
		private beldaNor.ecButton btnFinish;

		#region Private Data Members

		/// <summary>
		/// Equals the number of wizard tabs, Finish included. Step numbers run 1..NUM_OF_STEPS and
		/// index m_stepsComplete directly.
		/// </summary>
		static private int NUM_OF_STEPS = 5;
		
		private Container components = null;

		/// <summary>
		/// Set only after the controller accepts the Plane command. Together with the Finish flag
		/// in m_stepsComplete, it decides whether the old plane is written back on close.
		/// </summary>
		private bool				m_planeChanged;
		private int					m_planeNumber;
		/// <summary>
		/// Boxed SPlaneData for the chosen plane, read when leaving step 1. It stays null if the
		/// wizard closes before then, which is harmless because m_planeChanged is still false.
		/// </summary>
		private ValueType			m_prevPlaneData;
		private int					m_step;
		private Boolean[]			m_stepsComplete;
		/// <summary>
		/// Index 0 is the origin, 1 the X axis point and 2 the Y axis point, matching steps 2, 3
		/// and 4.
		/// </summary>
		private CRobotPoint[]		m_points;
		private int					m_numOfTeachPoints;
		/// <summary>
		/// One dialog instance is reused for every Teach click and closed through
		/// AppMain.RobotManager on Cancel or Finish.
		/// </summary>
		private frmRobotManager		m_robotManager;
		/// <summary>
		/// Captured at Load. Later plane reads, writes and GetCurrPos calls use this number, not
		/// whatever robot is current at that moment.
		/// </summary>
		private int					m_robotNumber;
		
		#endregion
		public ecCore AppMain = null;
		/// <summary>
		/// AppMain is used by every handler from Load onward, so it has to be non-null.
		/// </summary>
		public frmPlaneWizard(ecCore appMain)
        {
		    // If InitializeComponent throws, the half-built form is disposed before the exception
		    // leaves the constructor.
		    bool flag = false;
            try
            {
                // This call is required by the Windows Form Designer.
                this.InitializeComponent();

                this.AppMain = appMain;
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    this.Dispose(true);
                }
            }
                  
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Tab order differs from page numbering: Tabs[3] shows ultraTabPageControl5 (Y axis) and
		/// Tabs[4] shows ultraTabPageControl4 (Finish). The m_step - 1 indexing relies on this Tabs
		/// order.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxStep1 = new beldaNor.ecGroupBox();
			this.cmbNumTeachPoints = new beldaNor.ecComboBox();
			this.lblNumTeachPoints = new beldaNor.ecLabel();
			this.cmbPlaneNumber = new beldaNor.ecComboBox();
			this.lblSelectPlaneNumber = new beldaNor.ecLabel();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxStep2 = new beldaNor.ecGroupBox();
			this.lblStep2 = new beldaNor.ecLabel();
			this.picStep2 = new beldaNor.ecPictureBox();
			this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxStep3 = new beldaNor.ecGroupBox();
			this.lblStep3 = new beldaNor.ecLabel();
			this.picStep3 = new beldaNor.ecPictureBox();
			this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxStep4 = new beldaNor.ecGroupBox();
			this.lblStep4 = new beldaNor.ecLabel();
			this.picStep4 = new beldaNor.ecPictureBox();
			this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxFinish = new beldaNor.ecGroupBox();
			this.lblPlaneFinish = new beldaNor.ecLabel();
			this.lblNewDef = new beldaNor.ecLabel();
			this.lblPrevDef = new beldaNor.ecLabel();
			this.lblNewDefLabel = new beldaNor.ecLabel();
			this.lblPrevDefLabel = new beldaNor.ecLabel();
			this.lblPlaneDefined = new beldaNor.ecLabel();
			this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxStep5 = new beldaNor.ecGroupBox();
			this.lblStep5 = new beldaNor.ecLabel();
			this.picStep5 = new beldaNor.ecPictureBox();
			this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ecGroupBox1 = new beldaNor.ecGroupBox();
			this.lblStep6 = new beldaNor.ecLabel();
			this.picStep6 = new beldaNor.ecPictureBox();
			this.tabWizard = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.btnTeach = new beldaNor.ecButton();
			this.btnCancel = new beldaNor.ecButton();
			this.btnPrevious = new beldaNor.ecButton();
			this.btnNext = new beldaNor.ecButton();
			this.btnFinish = new beldaNor.ecButton();
			this.ultraTabPageControl1.SuspendLayout();
			this.gboxStep1.SuspendLayout();
			this.ultraTabPageControl2.SuspendLayout();
			this.gboxStep2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picStep2)).BeginInit();
			this.ultraTabPageControl3.SuspendLayout();
			this.gboxStep3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picStep3)).BeginInit();
			this.ultraTabPageControl5.SuspendLayout();
			this.gboxStep4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picStep4)).BeginInit();
			this.ultraTabPageControl4.SuspendLayout();
			this.gboxFinish.SuspendLayout();
			this.ultraTabPageControl6.SuspendLayout();
			this.gboxStep5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picStep5)).BeginInit();
			this.ultraTabPageControl7.SuspendLayout();
			this.ecGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picStep6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabWizard)).BeginInit();
			this.tabWizard.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.gboxStep1);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(0, 0);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(512, 284);
			// 
			// gboxStep1
			// 
			this.gboxStep1.CaptionID = 3850;
			this.gboxStep1.Controls.Add(this.cmbNumTeachPoints);
			this.gboxStep1.Controls.Add(this.lblNumTeachPoints);
			this.gboxStep1.Controls.Add(this.cmbPlaneNumber);
			this.gboxStep1.Controls.Add(this.lblSelectPlaneNumber);
			this.gboxStep1.Location = new System.Drawing.Point(0, 0);
			this.gboxStep1.Name = "gboxStep1";
			this.gboxStep1.Size = new System.Drawing.Size(508, 284);
			this.gboxStep1.TabIndex = 0;
			this.gboxStep1.TabStop = false;
			this.gboxStep1.Text = "Step 1: Select Plane Number";
			// 
			// cmbNumTeachPoints
			// 
			this.cmbNumTeachPoints.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbNumTeachPoints.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbNumTeachPoints.FormattingEnabled = true;
			this.cmbNumTeachPoints.IgnoreSelectionChange = false;
			this.cmbNumTeachPoints.Location = new System.Drawing.Point(304, 168);
			this.cmbNumTeachPoints.Name = "cmbNumTeachPoints";
			this.cmbNumTeachPoints.Size = new System.Drawing.Size(44, 21);
			this.cmbNumTeachPoints.TabIndex = 3;
			// 
			// lblNumTeachPoints
			// 
			this.lblNumTeachPoints.AutoSize = true;
			this.lblNumTeachPoints.CaptionID = 3707;
			this.lblNumTeachPoints.Location = new System.Drawing.Point(136, 172);
			this.lblNumTeachPoints.Name = "lblNumTeachPoints";
			this.lblNumTeachPoints.Size = new System.Drawing.Size(163, 13);
			this.lblNumTeachPoints.TabIndex = 2;
			this.lblNumTeachPoints.Text = "S&elect number of points to teach:";
			// 
			// cmbPlaneNumber
			// 
			this.cmbPlaneNumber.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbPlaneNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPlaneNumber.FormattingEnabled = true;
			this.cmbPlaneNumber.IgnoreSelectionChange = false;
			this.cmbPlaneNumber.Location = new System.Drawing.Point(304, 128);
			this.cmbPlaneNumber.Name = "cmbPlaneNumber";
			this.cmbPlaneNumber.Size = new System.Drawing.Size(44, 21);
			this.cmbPlaneNumber.TabIndex = 1;
			// 
			// lblSelectPlaneNumber
			// 
			this.lblSelectPlaneNumber.AutoSize = true;
			this.lblSelectPlaneNumber.CaptionID = 3849;
			this.lblSelectPlaneNumber.Location = new System.Drawing.Point(136, 132);
			this.lblSelectPlaneNumber.Name = "lblSelectPlaneNumber";
			this.lblSelectPlaneNumber.Size = new System.Drawing.Size(151, 13);
			this.lblSelectPlaneNumber.TabIndex = 0;
			this.lblSelectPlaneNumber.Text = "&Select plane number to define:";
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
			this.gboxStep2.CaptionID = 3851;
			this.gboxStep2.Controls.Add(this.lblStep2);
			this.gboxStep2.Controls.Add(this.picStep2);
			this.gboxStep2.Location = new System.Drawing.Point(0, 0);
			this.gboxStep2.Name = "gboxStep2";
			this.gboxStep2.Size = new System.Drawing.Size(508, 284);
			this.gboxStep2.TabIndex = 0;
			this.gboxStep2.TabStop = false;
			this.gboxStep2.Text = "Step 2: Teach plane origin point";
			// 
			// lblStep2
			// 
			this.lblStep2.Location = new System.Drawing.Point(304, 40);
			this.lblStep2.Name = "lblStep2";
			this.lblStep2.Size = new System.Drawing.Size(184, 216);
			this.lblStep2.TabIndex = 1;
			this.lblStep2.Text = "Click the Teach button and align the end effector with the plane origin.";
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
			this.gboxStep3.CaptionID = 3852;
			this.gboxStep3.Controls.Add(this.lblStep3);
			this.gboxStep3.Controls.Add(this.picStep3);
			this.gboxStep3.Location = new System.Drawing.Point(0, 0);
			this.gboxStep3.Name = "gboxStep3";
			this.gboxStep3.Size = new System.Drawing.Size(508, 284);
			this.gboxStep3.TabIndex = 1;
			this.gboxStep3.TabStop = false;
			this.gboxStep3.Text = "Step 3: Teach plane X axis point";
			// 
			// lblStep3
			// 
			this.lblStep3.Location = new System.Drawing.Point(304, 40);
			this.lblStep3.Name = "lblStep3";
			this.lblStep3.Size = new System.Drawing.Size(184, 216);
			this.lblStep3.TabIndex = 3;
			this.lblStep3.Text = "Click the Teach button and align the end effector with point on the X axis plane";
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
			// ultraTabPageControl5
			// 
			this.ultraTabPageControl5.Controls.Add(this.gboxStep4);
			this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl5.Name = "ultraTabPageControl5";
			this.ultraTabPageControl5.Size = new System.Drawing.Size(512, 284);
			// 
			// gboxStep4
			// 
			this.gboxStep4.CaptionID = 3853;
			this.gboxStep4.Controls.Add(this.lblStep4);
			this.gboxStep4.Controls.Add(this.picStep4);
			this.gboxStep4.Location = new System.Drawing.Point(0, 0);
			this.gboxStep4.Name = "gboxStep4";
			this.gboxStep4.Size = new System.Drawing.Size(508, 284);
			this.gboxStep4.TabIndex = 2;
			this.gboxStep4.TabStop = false;
			this.gboxStep4.Text = "Step 4: Teach plane Y axis point";
			// 
			// lblStep4
			// 
			this.lblStep4.Location = new System.Drawing.Point(304, 40);
			this.lblStep4.Name = "lblStep4";
			this.lblStep4.Size = new System.Drawing.Size(184, 216);
			this.lblStep4.TabIndex = 3;
			this.lblStep4.Text = "Click the Teach button and align the end effector with point on the Y axis plane";
			this.lblStep4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// picStep4
			// 
			this.picStep4.BackColor = System.Drawing.Color.White;
			this.picStep4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picStep4.Location = new System.Drawing.Point(16, 40);
			this.picStep4.Name = "picStep4";
			this.picStep4.Size = new System.Drawing.Size(268, 216);
			this.picStep4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picStep4.TabIndex = 2;
			this.picStep4.TabStop = false;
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
			this.gboxFinish.Controls.Add(this.lblPlaneFinish);
			this.gboxFinish.Controls.Add(this.lblNewDef);
			this.gboxFinish.Controls.Add(this.lblPrevDef);
			this.gboxFinish.Controls.Add(this.lblNewDefLabel);
			this.gboxFinish.Controls.Add(this.lblPrevDefLabel);
			this.gboxFinish.Controls.Add(this.lblPlaneDefined);
			this.gboxFinish.Location = new System.Drawing.Point(0, 0);
			this.gboxFinish.Name = "gboxFinish";
			this.gboxFinish.Size = new System.Drawing.Size(508, 284);
			this.gboxFinish.TabIndex = 0;
			this.gboxFinish.TabStop = false;
			this.gboxFinish.Text = "Finish";
			// 
			// lblPlaneFinish
			// 
			this.lblPlaneFinish.CaptionID = 1550;
			this.lblPlaneFinish.Location = new System.Drawing.Point(68, 228);
			this.lblPlaneFinish.Name = "lblPlaneFinish";
			this.lblPlaneFinish.Size = new System.Drawing.Size(368, 48);
			this.lblPlaneFinish.TabIndex = 5;
			this.lblPlaneFinish.Text = "Click Finish to save the new definition or click Cancel";
			this.lblPlaneFinish.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblNewDef
			// 
			this.lblNewDef.AutoSize = true;
			this.lblNewDef.Location = new System.Drawing.Point(180, 152);
			this.lblNewDef.Name = "lblNewDef";
			this.lblNewDef.Size = new System.Drawing.Size(228, 13);
			this.lblNewDef.TabIndex = 4;
			this.lblNewDef.Text = "XY (5.000, 6.000, 7.000, 8.000, 9.000, 10.000)";
			// 
			// lblPrevDef
			// 
			this.lblPrevDef.AutoSize = true;
			this.lblPrevDef.Location = new System.Drawing.Point(180, 120);
			this.lblPrevDef.Name = "lblPrevDef";
			this.lblPrevDef.Size = new System.Drawing.Size(222, 13);
			this.lblPrevDef.TabIndex = 3;
			this.lblPrevDef.Text = "XY (1.000, 2.000, 3.000, 4.000, 5.000, 6.000)";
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
			// lblPlaneDefined
			// 
			this.lblPlaneDefined.Location = new System.Drawing.Point(92, 68);
			this.lblPlaneDefined.Name = "lblPlaneDefined";
			this.lblPlaneDefined.Size = new System.Drawing.Size(316, 24);
			this.lblPlaneDefined.TabIndex = 0;
			this.lblPlaneDefined.Text = "Plane xx has been sucessfully defined";
			this.lblPlaneDefined.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ultraTabPageControl6
			// 
			this.ultraTabPageControl6.Controls.Add(this.gboxStep5);
			this.ultraTabPageControl6.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl6.Name = "ultraTabPageControl6";
			this.ultraTabPageControl6.Size = new System.Drawing.Size(512, 284);
			// 
			// gboxStep5
			// 
			this.gboxStep5.Controls.Add(this.lblStep5);
			this.gboxStep5.Controls.Add(this.picStep5);
			this.gboxStep5.Location = new System.Drawing.Point(0, 0);
			this.gboxStep5.Name = "gboxStep5";
			this.gboxStep5.Size = new System.Drawing.Size(508, 284);
			this.gboxStep5.TabIndex = 3;
			this.gboxStep5.TabStop = false;
			this.gboxStep5.Text = "Step 5: Teach fourth reference point";
			// 
			// lblStep5
			// 
			this.lblStep5.Location = new System.Drawing.Point(304, 40);
			this.lblStep5.Name = "lblStep5";
			this.lblStep5.Size = new System.Drawing.Size(184, 216);
			this.lblStep5.TabIndex = 3;
			this.lblStep5.Text = "Click the Teach button and align the tool with the same reference point used in the previous step using a different orientation.";
			this.lblStep5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// picStep5
			// 
			this.picStep5.BackColor = System.Drawing.Color.White;
			this.picStep5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picStep5.Location = new System.Drawing.Point(16, 40);
			this.picStep5.Name = "picStep5";
			this.picStep5.Size = new System.Drawing.Size(268, 216);
			this.picStep5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picStep5.TabIndex = 2;
			this.picStep5.TabStop = false;
			// 
			// ultraTabPageControl7
			// 
			this.ultraTabPageControl7.Controls.Add(this.ecGroupBox1);
			this.ultraTabPageControl7.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl7.Name = "ultraTabPageControl7";
			this.ultraTabPageControl7.Size = new System.Drawing.Size(512, 284);
			// 
			// ecGroupBox1
			// 
			this.ecGroupBox1.Controls.Add(this.lblStep6);
			this.ecGroupBox1.Controls.Add(this.picStep6);
			this.ecGroupBox1.Location = new System.Drawing.Point(0, 0);
			this.ecGroupBox1.Name = "ecGroupBox1";
			this.ecGroupBox1.Size = new System.Drawing.Size(508, 284);
			this.ecGroupBox1.TabIndex = 4;
			this.ecGroupBox1.TabStop = false;
			this.ecGroupBox1.Text = "Step 6: Teach fifth reference point";
			// 
			// lblStep6
			// 
			this.lblStep6.Location = new System.Drawing.Point(304, 40);
			this.lblStep6.Name = "lblStep6";
			this.lblStep6.Size = new System.Drawing.Size(184, 216);
			this.lblStep6.TabIndex = 3;
			this.lblStep6.Text = "Click the Teach button and align the tool with the same reference point used in the previous step using a different orientation.";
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
			// tabWizard
			// 
			this.tabWizard.Controls.Add(this.ultraTabSharedControlsPage1);
			this.tabWizard.Controls.Add(this.ultraTabPageControl1);
			this.tabWizard.Controls.Add(this.ultraTabPageControl2);
			this.tabWizard.Controls.Add(this.ultraTabPageControl3);
			this.tabWizard.Controls.Add(this.ultraTabPageControl4);
			this.tabWizard.Controls.Add(this.ultraTabPageControl5);
			this.tabWizard.Location = new System.Drawing.Point(8, 8);
			this.tabWizard.Name = "tabWizard";
			this.tabWizard.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.tabWizard.Size = new System.Drawing.Size(512, 284);
			this.tabWizard.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
			this.tabWizard.TabIndex = 27;
			ultraTab1.Key = "Step1";
			ultraTab1.TabPage = this.ultraTabPageControl1;
			ultraTab1.Text = "Step1";
			ultraTab2.Key = "Step2";
			ultraTab2.TabPage = this.ultraTabPageControl2;
			ultraTab2.Text = "Step2";
			ultraTab3.Key = "Step3";
			ultraTab3.TabPage = this.ultraTabPageControl3;
			ultraTab3.Text = "Step3";
			ultraTab4.Key = "Step4";
			ultraTab4.TabPage = this.ultraTabPageControl5;
			ultraTab4.Text = "Step4";
			ultraTab5.Key = "Finish";
			ultraTab5.TabPage = this.ultraTabPageControl4;
			ultraTab5.Text = "Finish";
			this.tabWizard.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
				ultraTab1,
				ultraTab2,
				ultraTab3,
				ultraTab4,
				ultraTab5});
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(512, 284);
			// 
			// btnTeach
			// 
			this.btnTeach.CaptionID = 1645;
			this.btnTeach.Enabled = false;
			this.btnTeach.Location = new System.Drawing.Point(340, 304);
			this.btnTeach.Name = "btnTeach";
			this.btnTeach.Size = new System.Drawing.Size(80, 24);
			this.btnTeach.TabIndex = 26;
			this.btnTeach.Text = "Teach...";
			this.btnTeach.UseVisualStyleBackColor = true;
			this.btnTeach.Click += new System.EventHandler(this.btnTeach_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.CaptionID = 2;
			this.btnCancel.Location = new System.Drawing.Point(32, 304);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 25;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnPrevious
			// 
			this.btnPrevious.CaptionID = 853;
			this.btnPrevious.Enabled = false;
			this.btnPrevious.Location = new System.Drawing.Point(148, 304);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Size = new System.Drawing.Size(80, 24);
			this.btnPrevious.TabIndex = 24;
			this.btnPrevious.Text = "< Back";
			this.btnPrevious.UseVisualStyleBackColor = true;
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			// 
			// btnNext
			// 
			this.btnNext.CaptionID = 854;
			this.btnNext.Enabled = false;
			this.btnNext.Location = new System.Drawing.Point(244, 304);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(80, 24);
			this.btnNext.TabIndex = 23;
			this.btnNext.Text = "Next >";
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnFinish
			// 
			this.btnFinish.CaptionID = 1207;
			this.btnFinish.Enabled = false;
			this.btnFinish.Location = new System.Drawing.Point(436, 304);
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.Size = new System.Drawing.Size(80, 24);
			this.btnFinish.TabIndex = 22;
			this.btnFinish.Text = "Finish";
			this.btnFinish.UseVisualStyleBackColor = true;
			this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
			// 
			// frmPlaneWizard
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(526, 335);
			this.Controls.Add(this.tabWizard);
			this.Controls.Add(this.btnTeach);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnPrevious);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnFinish);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPlaneWizard";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Plane Wizard";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmPlaneWizard_HelpButtonClicked);
			this.Load += new System.EventHandler(this.frmPlaneWizard_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPlaneWizard_FormClosed);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmPlaneWizard_HelpRequested);
			this.ultraTabPageControl1.ResumeLayout(false);
			this.gboxStep1.ResumeLayout(false);
			this.gboxStep1.PerformLayout();
			this.ultraTabPageControl2.ResumeLayout(false);
			this.gboxStep2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picStep2)).EndInit();
			this.ultraTabPageControl3.ResumeLayout(false);
			this.gboxStep3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picStep3)).EndInit();
			this.ultraTabPageControl5.ResumeLayout(false);
			this.gboxStep4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picStep4)).EndInit();
			this.ultraTabPageControl4.ResumeLayout(false);
			this.gboxFinish.ResumeLayout(false);
			this.gboxFinish.PerformLayout();
			this.ultraTabPageControl6.ResumeLayout(false);
			this.gboxStep5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picStep5)).EndInit();
			this.ultraTabPageControl7.ResumeLayout(false);
			this.ecGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picStep6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabWizard)).EndInit();
			this.tabWizard.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#region Window Handlers
		
		private void frmPlaneWizard_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling stops Windows Forms from entering its "click for help" cursor mode. Help
			// opens at once instead.
			e.Cancel = true;
			AppMain.ShowHelp(EHelpID.RobotMgrPlaneWizard);
		}

		private void frmPlaneWizard_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			AppMain.ShowHelp(EHelpID.RobotMgrPlaneWizard);
		}

		private void frmPlaneWizard_Load(object sender, System.EventArgs e)
		{
			
			string imageFile = null;
			int	j,k;
			frmRobotManager robotMgr;

			CCaptions.LoadCaptions(this.Controls);
			// With CancelButton set, pressing Escape runs btnCancel_Click, so the robot manager is
			// closed on that path too.
			this.CancelButton = btnCancel;
			this.Text = CCaptions.GetCaption(3881);

			// Reposition the text if in a foreign language
			switch(ecCore.LangID){
			// English shifts the designer positions by 20. The other languages set absolute
			// positions to fit their label widths.
			case 1: // English
				lblSelectPlaneNumber.Left += 20;
				lblNumTeachPoints.Left += 20;
				break;
			case 2: // Korean
				lblSelectPlaneNumber.Left = 124;
				lblNumTeachPoints.Left	= 124;
				cmbPlaneNumber.Left = 320;
				cmbNumTeachPoints.Left = 320;
				break;
			case 3: // Japanese
				lblSelectPlaneNumber.Left = 118;
				lblNumTeachPoints.Left	= 118;
				cmbPlaneNumber.Left = 322;
				cmbNumTeachPoints.Left = 322;
				break;
			case 4:	// both Chinese
			case 5:
				lblSelectPlaneNumber.Left = 150;
				lblNumTeachPoints.Left	= 150;
				cmbPlaneNumber.Left = 290;
				cmbNumTeachPoints.Left = 290;
				break;
			}

			// The wizard always starts at step 1 with no plane chosen and nothing changed on the
			// controller.
			m_step = 1;
			m_planeChanged = false;
			m_prevPlaneData = null;
			// -1 means no plane has been chosen yet. Valid plane numbers are 1..15.
			m_planeNumber = -1;
			robotMgr = new frmRobotManager();
			m_robotManager = robotMgr;
			robotMgr.MinimizeBox = false;
			robotMgr.MaximizeBox = false;

			// The dialog works on the current robot, and its number is kept for every later
			// lookup.
			robotMgr.Robot = AppMain.Robots.CurrRobot;
			m_robotNumber = AppMain.Robots.CurrRobotNum;
			robotMgr.RobotManager = AppMain.RobotManager;
			robotMgr.AppMain = AppMain;
			robotMgr.Mode = 2;
			robotMgr.Text = CCaptions.GetCaption(3844);
			// One more slot than steps so the 1-based step number can be the index. Slot 0 is
			// never set, and slot 5 marks Finish.
			m_stepsComplete = new Boolean[NUM_OF_STEPS+1];
			Array.Clear(m_stepsComplete, 0, NUM_OF_STEPS + 1);

			// A missing image only shows a message, and the wizard stays usable without pictures.
			try	{
				if (AppMain.Robots.CurrRobot.IsSixAxis){
					imageFile = ecCore.AppImagePath + "plane_6axis_1pt.jpg";
				}
				else{
					imageFile = ecCore.AppImagePath + "plane_Scara_1pt.jpg";
				}
				picStep2.Load(imageFile);
				picStep3.Load(imageFile);
				picStep4.Load(imageFile);
			}
			catch(Exception ex) {
				Utils.MsgBox(ex.Message);
			}

			lblStep2.Text = CCaptions.GetCaption(3846);
			lblStep3.Text = CCaptions.GetCaption(3847);
			lblStep4.Text = CCaptions.GetCaption(3848);

			//teach point array
			m_points = new CRobotPoint[3];
			// The array always holds three points, even in one-point mode. Only m_points[0] is
			// filled then.
			for(j=0;j<3; j++){
				m_points[j] = new CRobotPoint();
			}
			for(k=1;k<=15; k++){
				cmbPlaneNumber.Items.Add(k);
			}
			// Items are boxed ints, so SelectedIndex 0 means plane 1, and btnNext_Click can cast
			// SelectedItem straight to int.
			cmbPlaneNumber.SelectedIndex = 0;

			// Only 1 or 3 teach points are offered. Step navigation tests for exactly 1.
			cmbNumTeachPoints.Items.Add(1);
			cmbNumTeachPoints.Items.Add(3);
			cmbNumTeachPoints.SelectedIndex = 0;

			Utils.MyPerformScaling(this);
			AppMain.CenterOnMainForm(this);

			// At step 1 this enables only Next.
			InitStepData();
		}

		#endregion
		private void btnPrevious_Click(object sender, System.EventArgs e)
		{
			int	step = m_step;

			// Back is ignored on step 1. Going back never clears m_stepsComplete, so a step taught
			// earlier keeps Next enabled.
			if (step > 1)
			{
				// A one-point plane only teaches the origin on step 2. Back from Finish must skip
				// the X and Y steps.
				if ((step == 5) && (m_numOfTeachPoints == 1))
				{
					m_step = 2;
				}
				else
				{
					m_step = step - 1;
				}

				// Tabs are 0-based while m_step is 1-based, so step 5 selects Tabs[4], the Finish
				// tab.
				tabWizard.SelectedTab = tabWizard.Tabs[m_step - 1];
				InitStepData();
			}
		}

		/// <summary>
		/// Sets the buttons for the current step. Reaching the Finish step sends the new plane to
		/// the controller, from its origin alone or from the origin, X and Y points.
		/// </summary>
		private void InitStepData()
		{
			if (m_step == 1)
			{
				btnPrevious.Enabled = false;
				btnNext.Enabled = true;
				btnTeach.Enabled = false;
				btnFinish.Enabled = false;
			}
			else if (m_step < NUM_OF_STEPS)
			{
				btnPrevious.Enabled = true;
				// Next opens only after a confirmed teach on this step. For example, returning to
				// step 3 after teaching it leaves Next enabled.
				btnNext.Enabled = m_stepsComplete[m_step];
				btnTeach.Enabled = true;
				btnFinish.Enabled = false;
			}
			else
			{
				CRobot robot = AppMain.Robots[m_robotNumber];
				string cmd;
				if (m_numOfTeachPoints == 1)
				{
					// For plane 3 with one point, the command is "Plane 3, " followed by the
					// origin's XY string.
					cmd = string.Format("Plane {0}, {1}", m_planeNumber, m_points[0].GetXYString());
				}
				else
				{
					cmd = string.Format("Plane {0}, {1}, {2}, {3}", m_planeNumber, m_points[0].GetXYString(), m_points[1].GetXYString(), m_points[2].GetXYString());
				}
				btnFinish.Enabled = false;
				// Only a zero return counts as success. Otherwise Finish stays disabled and only
				// Back is offered. Each arrival at step 5 sends the command again.
				if (AppMain.Controller.ExecSPELCmd(cmd, true, false, false, 5000) == 0)
				{
					m_planeChanged = true;
					robot.Plane.DataRcvdFromController = false;
					robot.Plane.Read();
					// This unboxing relies on m_prevPlaneData having been read on leaving step 1,
					// which every path to Finish passes through.
					CRobot.SPlaneData prev = (CRobot.SPlaneData)m_prevPlaneData;
					lblPlaneDefined.Text = lblPlaneDefined.Text.Replace("xx", m_planeNumber.ToString());
					lblPrevDef.Text = prev.Defined ? prev.ToString() : "";
					lblNewDef.Text = ((CRobot.SPlaneData)robot.Plane.Data[m_planeNumber]).ToString();
					btnFinish.Enabled = true;
				}
				btnPrevious.Enabled = true;
				btnNext.Enabled = false;
				btnTeach.Enabled = false;
			}
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			if (m_step == 1)
			{
				// The previous definition is kept to show it and to put it back on cancel.
				m_planeNumber = (int)cmbPlaneNumber.SelectedItem;
				m_numOfTeachPoints = (int)cmbNumTeachPoints.SelectedItem;
				CRobot robot = AppMain.Robots[m_robotNumber];
				robot.Plane.Read();
				m_prevPlaneData = robot.Plane.Data[m_planeNumber];
			}
			if (m_step < NUM_OF_STEPS)
			{
				// A one-point plane goes from the origin straight to Finish.
				m_step = (m_step == 2 && m_numOfTeachPoints == 1) ? NUM_OF_STEPS : m_step + 1;
				tabWizard.SelectedTab = tabWizard.Tabs[m_step - 1];
				InitStepData();
			}
		}

		private void frmPlaneWizard_FormClosed(object sender, FormClosedEventArgs e)
		{
			// The old definition is restored only when the controller accepted a new plane but
			// Finish was not clicked, as with Cancel, Escape or the close box.
			if (!m_stepsComplete[NUM_OF_STEPS] && m_planeChanged)
			{
				CRobot robot = AppMain.Robots[m_robotNumber];
				robot.Plane.Data[m_planeNumber] = m_prevPlaneData;
				robot.Plane.Write(m_planeNumber);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// The shared robot manager is closed on both Cancel and Finish, so it does not outlive
			// the wizard.
			AppMain.RobotManager.Close(m_robotManager, true);
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void btnFinish_Click(object sender, System.EventArgs e)
		{
			// The last slot is step 5, the Finish step. It is set before closing so callers can
			// tell a finished run from a cancelled one.
			m_stepsComplete[m_stepsComplete.Length-1] = true;
			AppMain.RobotManager.Close(m_robotManager, true);
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnTeach_Click(object sender, System.EventArgs e)
		{
			int			curTool, curArmType, curLocal, stepNum;
			CRobot		robot;

			// The prompt counts teach points, not wizard steps. Step 2 shows point 1 and step 4
			// shows point 3.
			stepNum = m_step - 1;
			m_robotManager.lblPrompt.Text = string.Format(CCaptions.GetCaption(3843), stepNum);
			if (m_robotManager.ShowDialog() == DialogResult.OK)
			{
				// Only a confirmed jog counts as done. Closing the robot manager any other way
				// leaves the step incomplete and Next unchanged.
				m_stepsComplete[m_step] = true;

				robot = m_robotManager.Robot;
				curArmType = robot.Arm.CurrentArm;
				curTool = robot.Tool.CurrentTool;
				curLocal = robot.Local.CurrentLocal;

				// Step 2 is the origin, step 3 the X axis point and step 4 the Y axis point. They
				// fill m_points[0..2] in that order.
				switch(m_step)
				{
				case 2:
					// GetCurrPos fills the given point in place, using the arm, tool and local
					// currently selected on the robot.
					AppMain.Controller.GetCurrPos(m_robotNumber, curArmType, curTool, curLocal, m_points[0]);
					break;
				case 3:
					AppMain.Controller.GetCurrPos(m_robotNumber, curArmType, curTool, curLocal, m_points[1]);
					break;
				case 4:
					AppMain.Controller.GetCurrPos(m_robotNumber, curArmType, curTool, curLocal, m_points[2]);
					break;
				}

				// btnNext_Click then moves the step on, and InitStepData resets all four buttons
				// for the new step.
				btnNext.Enabled = true;
				// Teaching moves straight on to the next step. The handler is called with null
				// event args, so it must not read them.
				btnNext_Click(this, null);
			}
		}

	}
}

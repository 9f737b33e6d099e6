/*
 * Runs a seven-page dialog for defining an ECP: page 1 picks the ECP number (1 to 15) and how many
 * points to teach (1 to 5), then one page per point, then a Finish page. The 1-based m_step holds
 * the current page; Next and Back change it, select tab m_step-1 and call InitStepData to set the
 * buttons. Load builds a teaching-mode robot manager for the current robot, fills both combos and
 * starts at page 1. Cancel and Finish both close that manager through AppMain.RobotManager before
 * setting DialogResult and closing.
 */
#region Using
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using beldaNor;
using ERSimulator7;
#endregion

namespace beldaTo
{
	internal class frmECPWizard : System.Windows.Forms.Form
	{
		#region VariableInNeedByDesigner
		private System.ComponentModel.Container components;
		#endregion
		
		#region Form Controls
		/// <summary>
		/// Number of pages, Finish included; Next never moves m_step past it, and the teach-point
		/// combo gets NUM_OF_STEPS - 2 entries.
		/// </summary>
		private static int NUM_OF_STEPS = 7;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabWizard;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;		
		private ecGroupBox gboxStep1;
		private ecComboBox cmbNumTeachPoints;
		private ecLabel lblNumTeachPoints;
		private ecComboBox cmbECPNumber;
		private ecLabel lblSelectArmNumber;
		
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private ecGroupBox gboxStep2;
		private ecLabel lblStep2;
		private ecPictureBox picStep2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private ecGroupBox gboxStep3;
		private ecLabel lblStep3;
		private ecPictureBox picStep3;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
		private ecGroupBox gboxFinish;
		private ecButton btnTeach;
		private ecLabel lblToolFinish;
		private ecLabel lblNewDef;
		private ecLabel lblPrevDef;
		private ecLabel lblNewDefLabel;
		private ecLabel lblPrevDefLabel;
		private ecLabel lblToolDefined;		
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
		private ecGroupBox gboxStep4;
		private ecLabel lblStep4;
		private ecPictureBox picStep4;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
		private ecGroupBox gboxStep5;
		private ecLabel lblStep5;
		private ecPictureBox picStep5;

		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
		private ecGroupBox ecGroupBox1;
		private ecPictureBox picStep6;
		private ecLabel lblStep6;
		private ecButton btnCancel;
		private ecButton btnPrevious;
		private ecButton btnNext;
		private ecButton btnFinish;
		#endregion
    
		#region Member Variables
		private bool m_ecpChanged;
		private int m_ecpNumber;
		/// <summary>
		/// Current page, from 1 to NUM_OF_STEPS; the selected tab is always Tabs[m_step-1].
		/// </summary>
		private int m_step;
		/// <summary>
		/// Created in Load with 8 flags; teaching pages read index m_step to enable Next, and
		/// Finish sets the last one.
		/// </summary>
		private bool[] m_stepsComplete;
		/// <summary>
		/// Read from cmbNumTeachPoints when leaving page 1; Next jumps to Finish from page
		/// m_numOfTeachPoints + 1.
		/// </summary>
		private int m_numOfTeachPoints;
		/// <summary>
		/// Robot manager form in teaching mode, created in Load and handed to
		/// AppMain.RobotManager.Close on Cancel or Finish.
		/// </summary>
		private frmRobotManager m_robotManager;
		private int m_robotNumber;

		public ecCore AppMain;

		private beldaNor.CRobotPoint[] m_points;
		#endregion
		
		#region Public Interface
		/// <summary>
		/// Only AppMain is set here; all wizard state is set up in the Load handler.
		/// </summary>
		public frmECPWizard(ecCore appMain)
		{
			AppMain = appMain;
			InitializeComponent();
		}		
		#endregion
		
		#region Release Managed Resources
    
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
					{
						components.Dispose();
					}
				}
			base.Dispose( disposing );
		}
		#endregion
		
		#region Designer Generated Code
		/// <summary>
		/// Tabs are added as Step1 to Step6 and then Finish, which is ultraTabPageControl4 despite
		/// its number; that order is what makes Tabs[m_step-1] match the step.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.UltraWinTabControl.UltraTab[] oUltraTabs;
			Infragistics.Win.UltraWinTabControl.UltraTab UltraTab1;
			Infragistics.Win.UltraWinTabControl.UltraTab UltraTab2;
			Infragistics.Win.UltraWinTabControl.UltraTab UltraTab3;			
			Infragistics.Win.UltraWinTabControl.UltraTab UltraTab5;
			Infragistics.Win.UltraWinTabControl.UltraTab UltraTab6;
			Infragistics.Win.UltraWinTabControl.UltraTab UltraTab7;
			Infragistics.Win.UltraWinTabControl.UltraTab UltraTab8;
			
			UltraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			UltraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			UltraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			UltraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			UltraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			UltraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			UltraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();			
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();			
			this.gboxStep1 = new ecGroupBox();
			this.cmbNumTeachPoints = new ecComboBox();
			this.lblNumTeachPoints = new ecLabel();
			this.cmbECPNumber = new ecComboBox();
			this.lblSelectArmNumber = new ecLabel();			
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxStep2 = new ecGroupBox();
			this.lblStep2 = new ecLabel();
			this.picStep2 = new ecPictureBox();			
			this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxStep3 = new ecGroupBox();
			this.lblStep3 = new ecLabel();
			this.picStep3 = new ecPictureBox();			
			this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxStep4 = new ecGroupBox();
			this.lblStep4 = new ecLabel();
			this.picStep4 = new ecPictureBox();
			this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxStep5 = new ecGroupBox();
			this.lblStep5 = new ecLabel();
			this.picStep5 = new ecPictureBox();

			this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ecGroupBox1 = new ecGroupBox();							
			this.lblStep6 = new ecLabel();
			this.picStep6 = new ecPictureBox();			
			this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxFinish = new ecGroupBox();
			this.btnTeach = new ecButton();
			this.lblToolFinish = new ecLabel();
			this.lblNewDef = new ecLabel();
			this.lblPrevDef = new ecLabel();
			this.lblNewDefLabel = new ecLabel();
			this.lblPrevDefLabel = new ecLabel();
			this.lblToolDefined = new ecLabel();			
			this.tabWizard = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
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
      this.ultraTabPageControl6.SuspendLayout();
      this.gboxStep5.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picStep5)).BeginInit();
      this.ultraTabPageControl7.SuspendLayout();
      this.ecGroupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picStep6)).BeginInit();
      this.ultraTabPageControl4.SuspendLayout();
      this.gboxFinish.SuspendLayout();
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
      this.gboxStep1.Controls.Add(this.cmbNumTeachPoints);
      this.gboxStep1.Controls.Add(this.lblNumTeachPoints);
      this.gboxStep1.Controls.Add(this.cmbECPNumber);
      this.gboxStep1.Controls.Add(this.lblSelectArmNumber);
      this.gboxStep1.Location = new System.Drawing.Point(0, 0);
      this.gboxStep1.Name = "gboxStep1";
      this.gboxStep1.Size = new System.Drawing.Size(508, 284);
      this.gboxStep1.TabIndex = 0;
      this.gboxStep1.TabStop = false;
      this.gboxStep1.Text = "Step 1: Select ECP Number";
      // 
      // cmbNumTeachPoints
      // 
      this.cmbNumTeachPoints.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbNumTeachPoints.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbNumTeachPoints.FormattingEnabled = true;
      this.cmbNumTeachPoints.IgnoreSelectionChange = false;
      this.cmbNumTeachPoints.Location = new System.Drawing.Point(292, 168);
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
      // cmbECPNumber
      // 
      this.cmbECPNumber.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbECPNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbECPNumber.FormattingEnabled = true;
      this.cmbECPNumber.IgnoreSelectionChange = false;
      this.cmbECPNumber.Location = new System.Drawing.Point(292, 128);
      this.cmbECPNumber.Name = "cmbECPNumber";
      this.cmbECPNumber.Size = new System.Drawing.Size(44, 21);
      this.cmbECPNumber.TabIndex = 1;
      // 
      // lblSelectArmNumber
      // 
      this.lblSelectArmNumber.AutoSize = true;
      this.lblSelectArmNumber.Location = new System.Drawing.Point(140, 132);
      this.lblSelectArmNumber.Name = "lblSelectArmNumber";
      this.lblSelectArmNumber.Size = new System.Drawing.Size(146, 13);
      this.lblSelectArmNumber.TabIndex = 0;
      this.lblSelectArmNumber.Text = "&Select ECP number to define:";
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
      this.lblStep2.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // picStep2
      // 
      this.picStep2.BackColor = System.Drawing.Color.White;
      this.picStep2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.picStep2.Location = new System.Drawing.Point(16, 40);
      this.picStep2.Name = "picStep2";
      this.picStep2.Size = new System.Drawing.Size(268, 216);
      this.picStep2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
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
      this.lblStep3.Text = "Click the Teach button and align the tool with the same reference point " +
          "used in the previous step using a different tool U angle.\r\n";
      this.lblStep3.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // picStep3
      // 
      this.picStep3.BackColor = System.Drawing.Color.White;
      this.picStep3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.picStep3.Location = new System.Drawing.Point(16, 40);
      this.picStep3.Name = "picStep3";
      this.picStep3.Size = new System.Drawing.Size(268, 216);
      this.picStep3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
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
      this.gboxStep4.CaptionID = 3061;
      this.gboxStep4.Controls.Add(this.lblStep4);
      this.gboxStep4.Controls.Add(this.picStep4);
      this.gboxStep4.Location = new System.Drawing.Point(0, 0);
      this.gboxStep4.Name = "gboxStep4";
      this.gboxStep4.Size = new System.Drawing.Size(508, 284);
      this.gboxStep4.TabIndex = 2;
      this.gboxStep4.TabStop = false;
      this.gboxStep4.Text = "Step 4: Teach third reference point";
      // 
      // lblStep4
      // 
      this.lblStep4.Location = new System.Drawing.Point(304, 40);
      this.lblStep4.Name = "lblStep4";
      this.lblStep4.Size = new System.Drawing.Size(184, 216);
      this.lblStep4.TabIndex = 3;
      this.lblStep4.Text = "Click the Teach button and align the tool with the same reference point used" +
          " in the previous step using a different tool W angle.";
      this.lblStep4.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // picStep4
      // 
      this.picStep4.BackColor = System.Drawing.Color.White;
      this.picStep4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.picStep4.Location = new System.Drawing.Point(16, 40);
      this.picStep4.Name = "picStep4";
      this.picStep4.Size = new System.Drawing.Size(268, 216);
      this.picStep4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.picStep4.TabIndex = 2;
      this.picStep4.TabStop = false;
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
      this.lblStep5.Text = "Click the Teach button and align the tool with the same reference point used" +
          " in the previous step using a different orientation.";
      this.lblStep5.TextAlign = ContentAlignment.MiddleLeft;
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
      this.lblStep6.Text = "Click the Teach button and align the tool with the same reference point used" +
          " in the previous step using a different orientation.";
      this.lblStep6.TextAlign = ContentAlignment.MiddleLeft;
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
      this.lblToolFinish.TextAlign = ContentAlignment.TopCenter;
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
      this.lblToolDefined.TextAlign = ContentAlignment.MiddleCenter;
      // 
      // tabWizard
      // 
      this.tabWizard.Controls.Add(this.ultraTabSharedControlsPage1);
      this.tabWizard.Controls.Add(this.ultraTabPageControl1);
      this.tabWizard.Controls.Add(this.ultraTabPageControl2);
      this.tabWizard.Controls.Add(this.ultraTabPageControl3);
      this.tabWizard.Controls.Add(this.ultraTabPageControl4);
      this.tabWizard.Controls.Add(this.ultraTabPageControl5);
      this.tabWizard.Controls.Add(this.ultraTabPageControl6);
      this.tabWizard.Controls.Add(this.ultraTabPageControl7);
      this.tabWizard.Location = new System.Drawing.Point(4, 4);
      this.tabWizard.Name = "tabWizard";
      this.tabWizard.SharedControlsPage = this.ultraTabSharedControlsPage1;
      this.tabWizard.Size = new System.Drawing.Size(512, 284);
      this.tabWizard.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio2005;
      this.tabWizard.TabIndex = 21;
      UltraTab1.Key = "Step1";
      UltraTab1.TabPage = this.ultraTabPageControl1;
      UltraTab1.Text = "Step1";
      UltraTab2.Key = "Step2";
      UltraTab2.TabPage = this.ultraTabPageControl2;
      UltraTab2.Text = "Step2";
      UltraTab3.Key = "Step3";
      UltraTab3.TabPage = this.ultraTabPageControl3;
      UltraTab3.Text = "Step3";
      UltraTab5.Key = "Step4";
      UltraTab5.TabPage = this.ultraTabPageControl5;
      UltraTab5.Text = "Step4";
      UltraTab6.Key = "Step5";
      UltraTab6.TabPage = this.ultraTabPageControl6;
      UltraTab6.Text = "Step5";
      UltraTab7.Key = "Step6";
      UltraTab7.TabPage = this.ultraTabPageControl7;
      UltraTab7.Text = "Step6";
      UltraTab8.Key = "Finish";
      UltraTab8.TabPage = this.ultraTabPageControl4;
      UltraTab8.Text = "Finish";
      oUltraTabs = new Infragistics.Win.UltraWinTabControl.UltraTab[7];
      oUltraTabs[0] = UltraTab1;
      oUltraTabs[1] = UltraTab2;
      oUltraTabs[2] = UltraTab3;
      oUltraTabs[3] = UltraTab5;
      oUltraTabs[4] = UltraTab6;
      oUltraTabs[5] = UltraTab7;
      oUltraTabs[6] = UltraTab8;
      this.tabWizard.Tabs.AddRange(oUltraTabs);
      // 
      // ultraTabSharedControlsPage1
      // 
      this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
      this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
      this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(512, 284);
      // 
      // btnCancel
      // 
      this.btnCancel.CaptionID = 2;
      this.btnCancel.Location = new System.Drawing.Point(28, 300);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(80, 24);
      this.btnCancel.TabIndex = 19;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnTeach
      // 
      this.btnTeach.CaptionID = 1645;
      this.btnTeach.Enabled = false;
      this.btnTeach.Location = new System.Drawing.Point(336, 300);
      this.btnTeach.Name = "btnTeach";
      this.btnTeach.Size = new System.Drawing.Size(80, 24);
      this.btnTeach.TabIndex = 20;
      this.btnTeach.Text = "Teach...";
      this.btnTeach.UseVisualStyleBackColor = true;
      this.btnTeach.Click += new System.EventHandler(this.btnTeach_Click);
      // 
      // btnPrevious
      // 
      this.btnPrevious.CaptionID = 853;
      this.btnPrevious.Enabled = false;
      this.btnPrevious.Location = new System.Drawing.Point(144, 300);
      this.btnPrevious.Name = "btnPrevious";
      this.btnPrevious.Size = new System.Drawing.Size(80, 24);
      this.btnPrevious.TabIndex = 18;
      this.btnPrevious.Text = "< Back";
      this.btnPrevious.UseVisualStyleBackColor = true;
      this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
      // 
      // btnNext
      // 
      this.btnNext.CaptionID = 854;
      this.btnNext.Enabled = false;
      this.btnNext.Location = new System.Drawing.Point(240, 300);
      this.btnNext.Name = "btnNext";
      this.btnNext.Size = new System.Drawing.Size(80, 24);
      this.btnNext.TabIndex = 17;
      this.btnNext.Text = "Next >";
      this.btnNext.UseVisualStyleBackColor = true;
      this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
      // 
      // btnFinish
      // 
      this.btnFinish.CaptionID = 1207;
      this.btnFinish.Enabled = false;
      this.btnFinish.Location = new System.Drawing.Point(432, 300);
      this.btnFinish.Name = "btnFinish";
      this.btnFinish.Size = new System.Drawing.Size(80, 24);
      this.btnFinish.TabIndex = 16;
      this.btnFinish.Text = "Finish";
      this.btnFinish.UseVisualStyleBackColor = true;
      this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
      // 
      // frmECPWizard
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(518, 331);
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
      this.Name = "frmECPWizard";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "ECP Wizard";
      this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmECPWizard_HelpButtonClicked);
      this.Load += new System.EventHandler(this.frmECPWizard_Load);
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmECPWizard_HelpRequested);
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
      this.ultraTabPageControl6.ResumeLayout(false);
      this.gboxStep5.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.picStep5)).EndInit();
      this.ultraTabPageControl7.ResumeLayout(false);
      this.ecGroupBox1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.picStep6)).EndInit();
      this.ultraTabPageControl4.ResumeLayout(false);
      this.gboxFinish.ResumeLayout(false);
      this.gboxFinish.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tabWizard)).EndInit();
      this.tabWizard.ResumeLayout(false);
      this.ResumeLayout(false);

		}
		#endregion

    /// <summary>
    /// Sets the enabled state of Back, Next, Teach and Finish for page m_step; every change of
    /// m_step is followed by a call to it.
    /// </summary>
    private void InitStepData()
		{
			// m_step is 1-based and the tab index is m_step-1, so case 0 is the selection page,
			// cases 1-5 are the teaching pages and case 6 is the Finish page.
			switch((m_step-1))
			{
			case 0:
				{
					//Set the Button status
					btnPrevious.Enabled = false;
					btnNext.Enabled = true;
					btnTeach.Enabled = false;
					btnFinish.Enabled = false;
				}
				break;
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
				{					
					//Set the Button status
					btnPrevious.Enabled = true;
					// Next stays disabled on a teaching page until that step's entry in
					// m_stepsComplete is true; the array holds 8 entries, so indexes up to 6 fit
					// here.
					btnNext.Enabled = m_stepsComplete[m_step];
					btnTeach.Enabled = true;
				  btnFinish.Enabled = false;
				}
				break;
			case 6:
				{										
					btnTeach.Enabled = false;
					btnPrevious.Enabled = true;
					btnNext.Enabled = false;
					btnFinish.Enabled = true;
				}
				break;
			}
		}

		private void btnPrevious_Click(System.Object sender, System.EventArgs e)
		{
			int old;
			// Step 1 is the first page, so Back does nothing there.
			if (m_step > 1)
			{
				// Moves exactly one page back, so from page 2 it returns to the selection page
				// with Next enabled again.
				old = m_step;
				m_step = old - 1;
				tabWizard.SelectedTab = tabWizard.Tabs[m_step-1];
				InitStepData();
			}
		}

		private void btnCancel_Click(System.Object sender, System.EventArgs e)
		{						
			// The robot manager created in Load is closed before the dialog result is set, on both
			// Cancel and Finish.
			AppMain.RobotManager.Close(m_robotManager, true);
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Sets the finished flag before the robot manager is closed and the dialog returns OK.
		/// </summary>
		private void btnFinish_Click(System.Object sender, System.EventArgs e)
		{
			// The last entry (index 7) marks the whole wizard as finished.
			m_stepsComplete[m_stepsComplete.Length - 1] = true;
			AppMain.RobotManager.Close(m_robotManager, true);
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnNext_Click(System.Object sender, System.EventArgs e)
		{						
			// On the Finish page m_step equals NUM_OF_STEPS, so Next does nothing there.
			if (m_step < (NUM_OF_STEPS))
			{	
				// Both combos are drop-down lists given a selection in Load, so their text is one
				// of the added numbers and int.Parse gets a digit string.
				if (m_step == 1)
				{
					//Set the current ECP number
					m_ecpNumber = int.Parse(cmbECPNumber.Text);
					m_numOfTeachPoints = int.Parse(cmbNumTeachPoints.Text);
				}
				
				int old = m_step;
				
				// Skips the remaining teaching pages once the chosen number of points is taught.
				// With 3 teach points, steps 2, 3 and 4 are shown, and Next on step 4 goes to step
				// 7 (Finish).
				if (old == (m_numOfTeachPoints + 1))
				{
					m_step = NUM_OF_STEPS;
				}				
				else
				{
					m_step = (old + 1);
				}
				// The tabs were added in the order Step1-Step6 then Finish, so tab index m_step-1
				// matches the step; NUM_OF_STEPS (7) is the Finish tab.
				tabWizard.SelectedTab = tabWizard.Tabs[m_step-1];
				InitStepData();
			}
		}

		private void btnTeach_Click(System.Object sender, System.EventArgs e)
		{						
		}

		private void frmECPWizard_HelpButtonClicked(object sender, CancelEventArgs e)
		{			
		  // Cancelling stops the default help cursor mode, so help opens at once.
		  e.Cancel = true;
    	// Opens the same help topic as F1 in frmECPWizard_HelpRequested.
    	AppMain.ShowHelp(EHelpID.RobotMgrECPWizard);
		}

		private void frmECPWizard_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
    	AppMain.ShowHelp(EHelpID.RobotMgrECPWizard);			
		}

		private void frmECPWizard_Load(object sender, System.EventArgs e)
		{
			CCaptions.LoadCaptions(this.Controls);
			// Escape then runs btnCancel_Click, which also closes the robot manager.
			this.CancelButton = btnCancel;
			m_step = 1;
			m_ecpChanged = false;
			// Robot, robot number, manager and AppMain all come from the current robot of AppMain,
			// so the wizard always works on that robot.
			m_robotManager = new frmRobotManager();
			m_robotManager.MinimizeBox = false;
			m_robotManager.MaximizeBox = false;
			m_robotManager.Robot = AppMain.Robots.CurrRobot;
			m_robotNumber = AppMain.Robots.CurrRobotNum;
			m_robotManager.RobotManager = AppMain.RobotManager;
			m_robotManager.AppMain = AppMain;
			m_robotManager.Mode = frmRobotManager.RobotManagerMode.rmTeaching;

			// One more flag than NUM_OF_STEPS, so the Finish flag at index 7 is separate from the
			// per-page indexes 2 to 6.
			m_stepsComplete = new bool [8];
			Array.Clear(m_stepsComplete, 0, 8);

			//Fill the combo box
			int i = 1;
			// Adds ECP numbers 1 through 15.
			do 
			{
				cmbECPNumber.Items.Add(i);
				i = i + 1;
			}while (i < 16);
			// Selecting the first item keeps the combo text parseable if the user presses Next at
			// once.
			cmbECPNumber.SelectedIndex = 0;
			// One entry per teaching page (steps 2 to NUM_OF_STEPS - 1).
			for (int n = 1; n <= NUM_OF_STEPS - 2; n++)
			{
				cmbNumTeachPoints.Items.Add(n);
			}
			// The last item is 5, so by default all five teaching pages are visited before Finish.
			cmbNumTeachPoints.SelectedIndex = cmbNumTeachPoints.Items.Count - 1;

			//localize the form
			Utils.MyPerformScaling(this);
			// Centering runs after scaling so it uses the form's final size.
			AppMain.CenterOnMainForm(this);			
			// Runs after m_step is set to 1 so the buttons match the first page.
			InitStepData();
		}
		
	}
}

/*
 * Runs a step-by-step dialog that defines a robot arm: the user picks an arm number, picks a
 * camera and a vision sequence whose last step returns a PixelXYU result, teaches one robot
 * position through a robot-manager dialog, then runs an automatic vision-based arm detection and
 * reviews the result. The steps live in m_steps, and m_stepIndex points into that list;
 * btnNext_Click and btnPrevious_Click move the index, select the matching tab and call
 * InitStepData to reset the buttons. The Teach and Execute handlers advance on success by calling
 * btnNext_Click themselves. The detected values collect in m_newArmData, which the Finish page
 * sends to the controller with an ARMSET command; Cancel then restores m_prevArmData or clears the
 * arm, while Finish keeps the new definition.
 */
#nullable disable

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using beldaNor;
using jalmeTix;

namespace beldaTo
{   // frmArmWizard

	internal partial class frmArmWizard : Form
	{
		/// <summary>
		/// Logical wizard steps; the order in which they are shown comes from the m_steps list
		/// built in frmArmWizard_Load.
		/// </summary>
		private enum ESteps
		{
			SelArm,
			SelCamAndSeq,
			TeachCamPoint,
			ExecVDefArm,
			Finish
		}

		/// <summary>
		/// One wizard step paired with the tab that displays it; InitStepData reads Complete to
		/// decide whether Next is enabled on the teach and execute steps.
		/// </summary>
		private class SStepData
		{
			public ESteps Step;
			public bool Complete;
			public int TabIndex;
			public SStepData(ESteps step, int tabIndex)
			{
				Step = step;
				Complete = false;
				TabIndex = tabIndex;
			}
		}

		private System.ComponentModel.IContainer components = null;
		private beldaNor.ecButton btnTeach;
		private beldaNor.ecButton btnCancel;
		private beldaNor.ecButton btnPrevious;
		private beldaNor.ecButton btnNext;
		private beldaNor.ecButton btnFinish;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabWizard;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private beldaNor.ecGroupBox gboxSelArm;
		private beldaNor.ecComboBox cmbNumTeachPoints;
		private beldaNor.ecLabel lblNumTeachPoints;
		private beldaNor.ecComboBox cmbArmNumber;
		private beldaNor.ecLabel lblSelectArmNumber;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private beldaNor.ecGroupBox gboxRefPoint1;
		private beldaNor.ecLabel lblStep2;
		private beldaNor.ecPictureBox picStep2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private beldaNor.ecGroupBox gboxRefPoint2;
		private beldaNor.ecLabel lblStep3;
		private beldaNor.ecPictureBox picStep3;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
		private beldaNor.ecGroupBox gboxFinish;
		private beldaNor.ecLabel lblArmFinish;
		private beldaNor.ecLabel lblNewDef;
		private beldaNor.ecLabel lblPrevDef;
		private beldaNor.ecLabel lblNewDefLabel;
		private beldaNor.ecLabel lblPrevDefLabel;
		private beldaNor.ecLabel lblArmDefined;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
		private beldaNor.ecGroupBox gboxRefPoint3;
		private beldaNor.ecLabel lblStep4;
		private beldaNor.ecPictureBox picStep4;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
		private beldaNor.ecGroupBox gboxRefPoint4;
		private beldaNor.ecLabel lblStep5;
		private beldaNor.ecPictureBox picStep5;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
		private beldaNor.ecGroupBox gboxRefPoint5;
		private beldaNor.ecLabel lblStep6;
		private beldaNor.ecPictureBox picStep6;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl8;
		private beldaNor.ecGroupBox gboxSelSeq;
		private beldaNor.ecLabel lblMobileCamMsg;
        private Panel panSeqStep;
		private beldaNor.ecLabel lblSeqStep;
		private beldaNor.ecComboBox cmbSeqStep;
		private beldaNor.ecLabel lblSequence;
		private beldaNor.ecComboBox cmbSeq;
		private beldaNor.ecLabel lblCamera;
		private beldaNor.ecComboBox cmbCamera;
		private beldaNor.ecLabel lblSeqMsg;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl9;
		private beldaNor.ecGroupBox gboxExec;
        private beldaNor.ecLabel lblExecMsg;
		private beldaNor.ecButton btnExec;
		private beldaNor.ecLabel lblTargetTolUnits;
		private beldaNor.ecLabel lblFinalRotUnits;
		private beldaNor.ecTextBox txtTargetTol;
		private beldaNor.ecLabel lblTargetTol;
		private beldaNor.ecTextBox txtRotation;
		private beldaNor.ecLabel lblRotation;
		private beldaNor.ecRadioButton optModeFine;
		private beldaNor.ecRadioButton optModeRough;
		private beldaNor.ecLabel lblArmSetMode;
		private beldaNor.ecComboBox cmbLJMMode;
		private beldaNor.ecLabel lblLJMMode;
		private beldaNor.ecLabel lblMaxMoveUnits;
		private beldaNor.ecTextBox txtMaxMoveDist;
		private beldaNor.ecLabel lblMaxMoveDist;
        private beldaNor.ecTextBox txtRobotSpeed;
        private beldaNor.ecLabel lblRobotAccel;
        private beldaNor.ecLabel lblRobotSpeed;
        private beldaNor.ecTextBox txtRobotAccel;
        private beldaNor.ecLabel lblAccelUnits;
        private beldaNor.ecLabel lblSpeedUnits;

		/// <summary>
		/// Created and configured in frmArmWizard_Load, shown modally for each teach and closed
		/// through AppMain.RobotManager on both Cancel and Finish.
		/// </summary>
		private frmRobotManager m_robotManager;
		private CRobot m_robot;
		/// <summary>
		/// Taken from CurrRobotNum in Load; it selects the robot for the controller checks, the
		/// position read, the motion ranges and VDefArm.
		/// </summary>
		private int m_robotNumber;
		private jalmeTix.CVision m_vision;
		/// <summary>
		/// Set only when the Finish page's ARMSET succeeds; Cancel reads it to decide whether the
		/// controller must be restored.
		/// </summary>
		private bool m_armChanged;
		/// <summary>
		/// Parsed from cmbArmNumber when leaving the SelArm step, so it holds 1 to 15.
		/// </summary>
		private int m_armNumber;
		private jalmeTix.EDefArmModes m_defArmMode;
		/// <summary>
		/// Position in m_steps, not a tab index; it ranges from 0 to m_steps.Count - 1.
		/// </summary>
		private int m_stepIndex;
		private List<frmArmWizard.SStepData> m_steps;
		/// <summary>
		/// Five points are allocated in Load, but teaching writes and execution reads element 0
		/// only.
		/// </summary>
		private beldaNor.CRobotPoint[] m_points;
		/// <summary>
		/// Receives the step values from btnExec_Click and is written to the controller when the
		/// Finish page is shown.
		/// </summary>
		private CRobot.SArmData m_newArmData;
		/// <summary>
		/// Copy of the chosen arm taken before anything is changed; it feeds the Finish page
		/// display and the Cancel restore.
		/// </summary>
		private CRobot.SArmData m_prevArmData;
		private int m_numOfTeachPoints;
		public ecCore AppMain;

		/// <summary>
		/// The vision object is cached before InitializeComponent, so the combo handlers wired
		/// there can use m_vision once Load fills the lists.
		/// </summary>
		public frmArmWizard(ecCore appMain)
		{
			AppMain = appMain;
			m_vision = appMain.VisionGuide.Vision;
			this.InitializeComponent();
		}
        /// <summary>
        /// Owned components are released only on explicit disposal; base.Dispose sits in finally so
        /// the form is still disposed if a component throws.
        /// </summary>
        protected override void Dispose(System.Boolean disposing)
        {
            if (disposing)
            {
                try
                {
                    this.components?.Dispose(); ;
  
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        
        /// <summary>
		/// Required method for Designer support - do not modify
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxSelArm = new beldaNor.ecGroupBox();
			this.cmbNumTeachPoints = new beldaNor.ecComboBox();
			this.lblNumTeachPoints = new beldaNor.ecLabel();
			this.cmbArmNumber = new beldaNor.ecComboBox();
			this.lblSelectArmNumber = new beldaNor.ecLabel();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxRefPoint1 = new beldaNor.ecGroupBox();
			this.lblStep2 = new beldaNor.ecLabel();
			this.picStep2 = new beldaNor.ecPictureBox();
			this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxRefPoint2 = new beldaNor.ecGroupBox();
			this.lblStep3 = new beldaNor.ecLabel();
			this.picStep3 = new beldaNor.ecPictureBox();
			this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxRefPoint3 = new beldaNor.ecGroupBox();
			this.lblStep4 = new beldaNor.ecLabel();
			this.picStep4 = new beldaNor.ecPictureBox();
			this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxRefPoint4 = new beldaNor.ecGroupBox();
			this.lblStep5 = new beldaNor.ecLabel();
			this.picStep5 = new beldaNor.ecPictureBox();
			this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxRefPoint5 = new beldaNor.ecGroupBox();
			this.lblStep6 = new beldaNor.ecLabel();
			this.picStep6 = new beldaNor.ecPictureBox();
			this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxFinish = new beldaNor.ecGroupBox();
			this.lblArmFinish = new beldaNor.ecLabel();
			this.lblNewDef = new beldaNor.ecLabel();
			this.lblPrevDef = new beldaNor.ecLabel();
			this.lblNewDefLabel = new beldaNor.ecLabel();
			this.lblPrevDefLabel = new beldaNor.ecLabel();
			this.lblArmDefined = new beldaNor.ecLabel();
			this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxSelSeq = new beldaNor.ecGroupBox();
			this.lblMobileCamMsg = new beldaNor.ecLabel();
			this.panSeqStep = new System.Windows.Forms.Panel();
			this.lblSeqStep = new beldaNor.ecLabel();
			this.cmbSeqStep = new beldaNor.ecComboBox();
			this.lblSequence = new beldaNor.ecLabel();
			this.cmbSeq = new beldaNor.ecComboBox();
			this.lblCamera = new beldaNor.ecLabel();
			this.cmbCamera = new beldaNor.ecComboBox();
			this.lblSeqMsg = new beldaNor.ecLabel();
			this.ultraTabPageControl9 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxExec = new beldaNor.ecGroupBox();
			this.lblAccelUnits = new beldaNor.ecLabel();
			this.lblSpeedUnits = new beldaNor.ecLabel();
			this.lblRobotAccel = new beldaNor.ecLabel();
			this.lblRobotSpeed = new beldaNor.ecLabel();
			this.txtRobotAccel = new beldaNor.ecTextBox();
			this.txtRobotSpeed = new beldaNor.ecTextBox();
			this.cmbLJMMode = new beldaNor.ecComboBox();
			this.lblLJMMode = new beldaNor.ecLabel();
			this.lblMaxMoveUnits = new beldaNor.ecLabel();
			this.txtMaxMoveDist = new beldaNor.ecTextBox();
			this.lblMaxMoveDist = new beldaNor.ecLabel();
			this.optModeFine = new beldaNor.ecRadioButton();
			this.optModeRough = new beldaNor.ecRadioButton();
			this.lblArmSetMode = new beldaNor.ecLabel();
			this.lblTargetTolUnits = new beldaNor.ecLabel();
			this.lblFinalRotUnits = new beldaNor.ecLabel();
			this.txtTargetTol = new beldaNor.ecTextBox();
			this.lblTargetTol = new beldaNor.ecLabel();
			this.txtRotation = new beldaNor.ecTextBox();
			this.lblRotation = new beldaNor.ecLabel();
			this.lblExecMsg = new beldaNor.ecLabel();
			this.btnExec = new beldaNor.ecButton();
			this.btnTeach = new beldaNor.ecButton();
			this.btnCancel = new beldaNor.ecButton();
			this.btnPrevious = new beldaNor.ecButton();
			this.btnNext = new beldaNor.ecButton();
			this.btnFinish = new beldaNor.ecButton();
			this.tabWizard = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraTabPageControl1.SuspendLayout();
			this.gboxSelArm.SuspendLayout();
			this.ultraTabPageControl2.SuspendLayout();
			this.gboxRefPoint1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picStep2)).BeginInit();
			this.ultraTabPageControl3.SuspendLayout();
			this.gboxRefPoint2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picStep3)).BeginInit();
			this.ultraTabPageControl5.SuspendLayout();
			this.gboxRefPoint3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picStep4)).BeginInit();
			this.ultraTabPageControl6.SuspendLayout();
			this.gboxRefPoint4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picStep5)).BeginInit();
			this.ultraTabPageControl7.SuspendLayout();
			this.gboxRefPoint5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picStep6)).BeginInit();
			this.ultraTabPageControl4.SuspendLayout();
			this.gboxFinish.SuspendLayout();
			this.ultraTabPageControl8.SuspendLayout();
			this.gboxSelSeq.SuspendLayout();
			this.panSeqStep.SuspendLayout();
			this.ultraTabPageControl9.SuspendLayout();
			this.gboxExec.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabWizard)).BeginInit();
			this.tabWizard.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.gboxSelArm);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(512, 284);
			// 
			// gboxSelArm
			// 
			this.gboxSelArm.Controls.Add(this.cmbNumTeachPoints);
			this.gboxSelArm.Controls.Add(this.lblNumTeachPoints);
			this.gboxSelArm.Controls.Add(this.cmbArmNumber);
			this.gboxSelArm.Controls.Add(this.lblSelectArmNumber);
			this.gboxSelArm.Location = new System.Drawing.Point(0, 0);
			this.gboxSelArm.Name = "gboxSelArm";
			this.gboxSelArm.Size = new System.Drawing.Size(508, 284);
			this.gboxSelArm.TabIndex = 0;
			this.gboxSelArm.TabStop = false;
			this.gboxSelArm.Text = "Step 1: Select Arm Number";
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
			this.cmbNumTeachPoints.Visible = false;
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
			this.lblNumTeachPoints.Visible = false;
			// 
			// cmbArmNumber
			// 
			this.cmbArmNumber.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbArmNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbArmNumber.FormattingEnabled = true;
			this.cmbArmNumber.IgnoreSelectionChange = false;
			this.cmbArmNumber.Location = new System.Drawing.Point(308, 128);
			this.cmbArmNumber.Name = "cmbArmNumber";
			this.cmbArmNumber.Size = new System.Drawing.Size(44, 21);
			this.cmbArmNumber.TabIndex = 1;
			// 
			// lblSelectArmNumber
			// 
			this.lblSelectArmNumber.AutoSize = true;
			this.lblSelectArmNumber.CaptionID = 3889;
			this.lblSelectArmNumber.Location = new System.Drawing.Point(140, 132);
			this.lblSelectArmNumber.Name = "lblSelectArmNumber";
			this.lblSelectArmNumber.Size = new System.Drawing.Size(142, 13);
			this.lblSelectArmNumber.TabIndex = 0;
			this.lblSelectArmNumber.Text = "&Select arm number to define:";
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.gboxRefPoint1);
			this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Size = new System.Drawing.Size(512, 284);
			// 
			// gboxRefPoint1
			// 
			this.gboxRefPoint1.CaptionID = 2808;
			this.gboxRefPoint1.Controls.Add(this.lblStep2);
			this.gboxRefPoint1.Controls.Add(this.picStep2);
			this.gboxRefPoint1.Location = new System.Drawing.Point(0, 0);
			this.gboxRefPoint1.Name = "gboxRefPoint1";
			this.gboxRefPoint1.Size = new System.Drawing.Size(508, 284);
			this.gboxRefPoint1.TabIndex = 0;
			this.gboxRefPoint1.TabStop = false;
			this.gboxRefPoint1.Text = "Step 2: Teach first reference point";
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
			this.picStep2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picStep2.TabIndex = 0;
			this.picStep2.TabStop = false;
			// 
			// ultraTabPageControl3
			// 
			this.ultraTabPageControl3.Controls.Add(this.gboxRefPoint2);
			this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl3.Name = "ultraTabPageControl3";
			this.ultraTabPageControl3.Size = new System.Drawing.Size(512, 284);
			// 
			// gboxRefPoint2
			// 
			this.gboxRefPoint2.CaptionID = 2809;
			this.gboxRefPoint2.Controls.Add(this.lblStep3);
			this.gboxRefPoint2.Controls.Add(this.picStep3);
			this.gboxRefPoint2.Location = new System.Drawing.Point(0, 0);
			this.gboxRefPoint2.Name = "gboxRefPoint2";
			this.gboxRefPoint2.Size = new System.Drawing.Size(508, 284);
			this.gboxRefPoint2.TabIndex = 1;
			this.gboxRefPoint2.TabStop = false;
			this.gboxRefPoint2.Text = "Step 3: Teach second reference point";
			// 
			// lblStep3
			// 
			this.lblStep3.Location = new System.Drawing.Point(304, 40);
			this.lblStep3.Name = "lblStep3";
			this.lblStep3.Size = new System.Drawing.Size(184, 216);
			this.lblStep3.TabIndex = 3;
			this.lblStep3.Text = "Click the Teach button and align the tool with the same reference point used in t" +
    "he previous step using a different tool U angle.\r\n";
			this.lblStep3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
			this.ultraTabPageControl5.Controls.Add(this.gboxRefPoint3);
			this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl5.Name = "ultraTabPageControl5";
			this.ultraTabPageControl5.Size = new System.Drawing.Size(512, 284);
			// 
			// gboxRefPoint3
			// 
			this.gboxRefPoint3.CaptionID = 3061;
			this.gboxRefPoint3.Controls.Add(this.lblStep4);
			this.gboxRefPoint3.Controls.Add(this.picStep4);
			this.gboxRefPoint3.Location = new System.Drawing.Point(0, 0);
			this.gboxRefPoint3.Name = "gboxRefPoint3";
			this.gboxRefPoint3.Size = new System.Drawing.Size(508, 284);
			this.gboxRefPoint3.TabIndex = 2;
			this.gboxRefPoint3.TabStop = false;
			this.gboxRefPoint3.Text = "Step 4: Teach third reference point";
			// 
			// lblStep4
			// 
			this.lblStep4.Location = new System.Drawing.Point(304, 40);
			this.lblStep4.Name = "lblStep4";
			this.lblStep4.Size = new System.Drawing.Size(184, 216);
			this.lblStep4.TabIndex = 3;
			this.lblStep4.Text = "Click the Teach button and align the tool with the same reference point used in t" +
    "he previous step using a different tool W angle.";
			this.lblStep4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
			this.ultraTabPageControl6.Controls.Add(this.gboxRefPoint4);
			this.ultraTabPageControl6.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl6.Name = "ultraTabPageControl6";
			this.ultraTabPageControl6.Size = new System.Drawing.Size(512, 284);
			// 
			// gboxRefPoint4
			// 
			this.gboxRefPoint4.Controls.Add(this.lblStep5);
			this.gboxRefPoint4.Controls.Add(this.picStep5);
			this.gboxRefPoint4.Location = new System.Drawing.Point(0, 0);
			this.gboxRefPoint4.Name = "gboxRefPoint4";
			this.gboxRefPoint4.Size = new System.Drawing.Size(508, 284);
			this.gboxRefPoint4.TabIndex = 3;
			this.gboxRefPoint4.TabStop = false;
			this.gboxRefPoint4.Text = "Step 5: Teach fourth reference point";
			// 
			// lblStep5
			// 
			this.lblStep5.Location = new System.Drawing.Point(304, 40);
			this.lblStep5.Name = "lblStep5";
			this.lblStep5.Size = new System.Drawing.Size(184, 216);
			this.lblStep5.TabIndex = 3;
			this.lblStep5.Text = "Click the Teach button and align the tool with the same reference point used in t" +
    "he previous step using a different orientation.";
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
			this.ultraTabPageControl7.Controls.Add(this.gboxRefPoint5);
			this.ultraTabPageControl7.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl7.Name = "ultraTabPageControl7";
			this.ultraTabPageControl7.Size = new System.Drawing.Size(512, 284);
			// 
			// gboxRefPoint5
			// 
			this.gboxRefPoint5.Controls.Add(this.lblStep6);
			this.gboxRefPoint5.Controls.Add(this.picStep6);
			this.gboxRefPoint5.Location = new System.Drawing.Point(0, 0);
			this.gboxRefPoint5.Name = "gboxRefPoint5";
			this.gboxRefPoint5.Size = new System.Drawing.Size(508, 284);
			this.gboxRefPoint5.TabIndex = 4;
			this.gboxRefPoint5.TabStop = false;
			this.gboxRefPoint5.Text = "Step 6: Teach fifth reference point";
			// 
			// lblStep6
			// 
			this.lblStep6.Location = new System.Drawing.Point(304, 40);
			this.lblStep6.Name = "lblStep6";
			this.lblStep6.Size = new System.Drawing.Size(184, 216);
			this.lblStep6.TabIndex = 3;
			this.lblStep6.Text = "Click the Teach button and align the tool with the same reference point used in t" +
    "he previous step using a different orientation.";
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
			this.gboxFinish.Controls.Add(this.lblArmFinish);
			this.gboxFinish.Controls.Add(this.lblNewDef);
			this.gboxFinish.Controls.Add(this.lblPrevDef);
			this.gboxFinish.Controls.Add(this.lblNewDefLabel);
			this.gboxFinish.Controls.Add(this.lblPrevDefLabel);
			this.gboxFinish.Controls.Add(this.lblArmDefined);
			this.gboxFinish.Location = new System.Drawing.Point(0, 0);
			this.gboxFinish.Name = "gboxFinish";
			this.gboxFinish.Size = new System.Drawing.Size(508, 284);
			this.gboxFinish.TabIndex = 0;
			this.gboxFinish.TabStop = false;
			this.gboxFinish.Text = "Finish";
			// 
			// lblArmFinish
			// 
			this.lblArmFinish.CaptionID = 1550;
			this.lblArmFinish.Location = new System.Drawing.Point(68, 228);
			this.lblArmFinish.Name = "lblArmFinish";
			this.lblArmFinish.Size = new System.Drawing.Size(368, 48);
			this.lblArmFinish.TabIndex = 5;
			this.lblArmFinish.Text = "Click Finish to save the new definition or click Cancel";
			this.lblArmFinish.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblNewDef
			// 
			this.lblNewDef.AutoSize = true;
			this.lblNewDef.Location = new System.Drawing.Point(180, 152);
			this.lblNewDef.Name = "lblNewDef";
			this.lblNewDef.Size = new System.Drawing.Size(61, 13);
			this.lblNewDef.TabIndex = 4;
			this.lblNewDef.Text = "1, 2, 3, 4, 5";
			// 
			// lblPrevDef
			// 
			this.lblPrevDef.AutoSize = true;
			this.lblPrevDef.Location = new System.Drawing.Point(180, 120);
			this.lblPrevDef.Name = "lblPrevDef";
			this.lblPrevDef.Size = new System.Drawing.Size(61, 13);
			this.lblPrevDef.TabIndex = 3;
			this.lblPrevDef.Text = "1, 2, 3, 4, 5";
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
			// lblArmDefined
			// 
			this.lblArmDefined.Location = new System.Drawing.Point(92, 68);
			this.lblArmDefined.Name = "lblArmDefined";
			this.lblArmDefined.Size = new System.Drawing.Size(316, 24);
			this.lblArmDefined.TabIndex = 0;
			this.lblArmDefined.Text = "Arm xx has been sucessfully defined";
			this.lblArmDefined.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ultraTabPageControl8
			// 
			this.ultraTabPageControl8.Controls.Add(this.gboxSelSeq);
			this.ultraTabPageControl8.Location = new System.Drawing.Point(0, 0);
			this.ultraTabPageControl8.Name = "ultraTabPageControl8";
			this.ultraTabPageControl8.Size = new System.Drawing.Size(512, 284);
			// 
			// gboxSelSeq
			// 
			this.gboxSelSeq.Controls.Add(this.lblMobileCamMsg);
			this.gboxSelSeq.Controls.Add(this.panSeqStep);
			this.gboxSelSeq.Controls.Add(this.lblSequence);
			this.gboxSelSeq.Controls.Add(this.cmbSeq);
			this.gboxSelSeq.Controls.Add(this.lblCamera);
			this.gboxSelSeq.Controls.Add(this.cmbCamera);
			this.gboxSelSeq.Controls.Add(this.lblSeqMsg);
			this.gboxSelSeq.Location = new System.Drawing.Point(0, 0);
			this.gboxSelSeq.Name = "gboxSelSeq";
			this.gboxSelSeq.Size = new System.Drawing.Size(508, 284);
			this.gboxSelSeq.TabIndex = 1;
			this.gboxSelSeq.TabStop = false;
			this.gboxSelSeq.Text = "Select vision sequence";
			// 
			// lblMobileCamMsg
			// 
			this.lblMobileCamMsg.Location = new System.Drawing.Point(276, 128);
			this.lblMobileCamMsg.Name = "lblMobileCamMsg";
			this.lblMobileCamMsg.Size = new System.Drawing.Size(188, 36);
			this.lblMobileCamMsg.TabIndex = 22;
			this.lblMobileCamMsg.Text = "Note: Must be mounted on J2.  For J4 cameras, use the Arm Wizard.";
			this.lblMobileCamMsg.Visible = false;
			// 
			// panSeqStep
			// 
			this.panSeqStep.Controls.Add(this.lblSeqStep);
			this.panSeqStep.Controls.Add(this.cmbSeqStep);
			this.panSeqStep.Location = new System.Drawing.Point(112, 200);
			this.panSeqStep.Name = "panSeqStep";
			this.panSeqStep.Size = new System.Drawing.Size(272, 44);
			this.panSeqStep.TabIndex = 21;
			this.panSeqStep.Visible = false;
			// 
			// lblSeqStep
			// 
			this.lblSeqStep.AutoSize = true;
			this.lblSeqStep.CaptionID = 4406;
			this.lblSeqStep.Location = new System.Drawing.Point(20, 16);
			this.lblSeqStep.Name = "lblSeqStep";
			this.lblSeqStep.Size = new System.Drawing.Size(32, 13);
			this.lblSeqStep.TabIndex = 20;
			this.lblSeqStep.Text = "Step:";
			// 
			// cmbSeqStep
			// 
			this.cmbSeqStep.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbSeqStep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSeqStep.FormattingEnabled = true;
			this.cmbSeqStep.IgnoreSelectionChange = false;
			this.cmbSeqStep.Location = new System.Drawing.Point(80, 12);
			this.cmbSeqStep.Name = "cmbSeqStep";
			this.cmbSeqStep.Size = new System.Drawing.Size(168, 21);
			this.cmbSeqStep.TabIndex = 19;
			this.cmbSeqStep.SelectedIndexChanged += new System.EventHandler(this.cmbSeqStep_SelectedIndexChanged);
			// 
			// lblSequence
			// 
			this.lblSequence.AutoSize = true;
			this.lblSequence.CaptionID = 3924;
			this.lblSequence.Location = new System.Drawing.Point(132, 176);
			this.lblSequence.Name = "lblSequence";
			this.lblSequence.Size = new System.Drawing.Size(59, 13);
			this.lblSequence.TabIndex = 14;
			this.lblSequence.Text = "Sequence:";
			// 
			// cmbSeq
			// 
			this.cmbSeq.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbSeq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSeq.FormattingEnabled = true;
			this.cmbSeq.IgnoreSelectionChange = false;
			this.cmbSeq.Location = new System.Drawing.Point(192, 172);
			this.cmbSeq.Name = "cmbSeq";
			this.cmbSeq.Size = new System.Drawing.Size(168, 21);
			this.cmbSeq.TabIndex = 13;
			this.cmbSeq.SelectedIndexChanged += new System.EventHandler(this.cmbSeq_SelectedIndexChanged);
			// 
			// lblCamera
			// 
			this.lblCamera.AutoSize = true;
			this.lblCamera.CaptionID = 1396;
			this.lblCamera.Location = new System.Drawing.Point(132, 136);
			this.lblCamera.Name = "lblCamera";
			this.lblCamera.Size = new System.Drawing.Size(46, 13);
			this.lblCamera.TabIndex = 12;
			this.lblCamera.Text = "Camera:";
			// 
			// cmbCamera
			// 
			this.cmbCamera.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbCamera.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCamera.FormattingEnabled = true;
			this.cmbCamera.IgnoreSelectionChange = false;
			this.cmbCamera.Location = new System.Drawing.Point(192, 132);
			this.cmbCamera.Name = "cmbCamera";
			this.cmbCamera.Size = new System.Drawing.Size(68, 21);
			this.cmbCamera.TabIndex = 11;
			this.cmbCamera.SelectedIndexChanged += new System.EventHandler(this.cmbCamera_SelectedIndexChanged);
			// 
			// lblSeqMsg
			// 
			this.lblSeqMsg.CaptionID = 4409;
			this.lblSeqMsg.Location = new System.Drawing.Point(52, 44);
			this.lblSeqMsg.Name = "lblSeqMsg";
			this.lblSeqMsg.Size = new System.Drawing.Size(404, 64);
			this.lblSeqMsg.TabIndex = 10;
			this.lblSeqMsg.Text = "Select the camera and sequence used to find the target.\r\n\r\nThe sequence must use" +
    " a camera mounted on J2 with the last step able to return a PixelXYU result.  Fo" +
    "r J4 cameras, use the Tool Wizard.";
			// 
			// ultraTabPageControl9
			// 
			this.ultraTabPageControl9.Controls.Add(this.gboxExec);
			this.ultraTabPageControl9.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl9.Name = "ultraTabPageControl9";
			this.ultraTabPageControl9.Size = new System.Drawing.Size(512, 284);
			// 
			// gboxExec
			// 
			this.gboxExec.Controls.Add(this.lblAccelUnits);
			this.gboxExec.Controls.Add(this.lblSpeedUnits);
			this.gboxExec.Controls.Add(this.lblRobotAccel);
			this.gboxExec.Controls.Add(this.lblRobotSpeed);
			this.gboxExec.Controls.Add(this.txtRobotAccel);
			this.gboxExec.Controls.Add(this.txtRobotSpeed);
			this.gboxExec.Controls.Add(this.cmbLJMMode);
			this.gboxExec.Controls.Add(this.lblLJMMode);
			this.gboxExec.Controls.Add(this.lblMaxMoveUnits);
			this.gboxExec.Controls.Add(this.txtMaxMoveDist);
			this.gboxExec.Controls.Add(this.lblMaxMoveDist);
			this.gboxExec.Controls.Add(this.optModeFine);
			this.gboxExec.Controls.Add(this.optModeRough);
			this.gboxExec.Controls.Add(this.lblArmSetMode);
			this.gboxExec.Controls.Add(this.lblTargetTolUnits);
			this.gboxExec.Controls.Add(this.lblFinalRotUnits);
			this.gboxExec.Controls.Add(this.txtTargetTol);
			this.gboxExec.Controls.Add(this.lblTargetTol);
			this.gboxExec.Controls.Add(this.txtRotation);
			this.gboxExec.Controls.Add(this.lblRotation);
			this.gboxExec.Controls.Add(this.lblExecMsg);
			this.gboxExec.Controls.Add(this.btnExec);
			this.gboxExec.Location = new System.Drawing.Point(0, 0);
			this.gboxExec.Name = "gboxExec";
			this.gboxExec.Size = new System.Drawing.Size(508, 284);
			this.gboxExec.TabIndex = 0;
			this.gboxExec.TabStop = false;
			this.gboxExec.Text = "Execute vision arm definition";
			// 
			// lblAccelUnits
			// 
			this.lblAccelUnits.AutoSize = true;
			this.lblAccelUnits.Location = new System.Drawing.Point(432, 168);
			this.lblAccelUnits.Name = "lblAccelUnits";
			this.lblAccelUnits.Size = new System.Drawing.Size(15, 13);
			this.lblAccelUnits.TabIndex = 20;
			this.lblAccelUnits.Text = "%";
			// 
			// lblSpeedUnits
			// 
			this.lblSpeedUnits.AutoSize = true;
			this.lblSpeedUnits.Location = new System.Drawing.Point(432, 132);
			this.lblSpeedUnits.Name = "lblSpeedUnits";
			this.lblSpeedUnits.Size = new System.Drawing.Size(15, 13);
			this.lblSpeedUnits.TabIndex = 17;
			this.lblSpeedUnits.Text = "%";
			// 
			// lblRobotAccel
			// 
			this.lblRobotAccel.AutoSize = true;
			this.lblRobotAccel.CaptionID = 4912;
			this.lblRobotAccel.Location = new System.Drawing.Point(312, 164);
			this.lblRobotAccel.Name = "lblRobotAccel";
			this.lblRobotAccel.Size = new System.Drawing.Size(69, 13);
			this.lblRobotAccel.TabIndex = 18;
			this.lblRobotAccel.Text = "Robot Accel:";
			// 
			// lblRobotSpeed
			// 
			this.lblRobotSpeed.AutoSize = true;
			this.lblRobotSpeed.CaptionID = 4911;
			this.lblRobotSpeed.Location = new System.Drawing.Point(312, 132);
			this.lblRobotSpeed.Name = "lblRobotSpeed";
			this.lblRobotSpeed.Size = new System.Drawing.Size(73, 13);
			this.lblRobotSpeed.TabIndex = 15;
			this.lblRobotSpeed.Text = "Robot Speed:";
			// 
			// txtRobotAccel
			// 
			this.txtRobotAccel.IgnoreChange = false;
			this.txtRobotAccel.Location = new System.Drawing.Point(388, 164);
			this.txtRobotAccel.MaxLength = 3;
			this.txtRobotAccel.Name = "txtRobotAccel";
			this.txtRobotAccel.Size = new System.Drawing.Size(40, 20);
			this.txtRobotAccel.TabIndex = 19;
			this.txtRobotAccel.Text = "10";
			this.txtRobotAccel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRobotAccel_KeyPress);
			// 
			// txtRobotSpeed
			// 
			this.txtRobotSpeed.IgnoreChange = false;
			this.txtRobotSpeed.Location = new System.Drawing.Point(388, 128);
			this.txtRobotSpeed.MaxLength = 3;
			this.txtRobotSpeed.Name = "txtRobotSpeed";
			this.txtRobotSpeed.Size = new System.Drawing.Size(40, 20);
			this.txtRobotSpeed.TabIndex = 16;
			this.txtRobotSpeed.Text = "10";
			this.txtRobotSpeed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRobotSpeed_KeyPress);
			// 
			// cmbLJMMode
			// 
			this.cmbLJMMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbLJMMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLJMMode.FormattingEnabled = true;
			this.cmbLJMMode.IgnoreSelectionChange = false;
			this.cmbLJMMode.Location = new System.Drawing.Point(388, 92);
			this.cmbLJMMode.Name = "cmbLJMMode";
			this.cmbLJMMode.Size = new System.Drawing.Size(48, 21);
			this.cmbLJMMode.TabIndex = 14;
			// 
			// lblLJMMode
			// 
			this.lblLJMMode.AutoSize = true;
			this.lblLJMMode.CaptionID = 5020;
			this.lblLJMMode.Location = new System.Drawing.Point(312, 96);
			this.lblLJMMode.Name = "lblLJMMode";
			this.lblLJMMode.Size = new System.Drawing.Size(59, 13);
			this.lblLJMMode.TabIndex = 13;
			this.lblLJMMode.Text = "LJM mode:";
			// 
			// lblMaxMoveUnits
			// 
			this.lblMaxMoveUnits.AutoSize = true;
			this.lblMaxMoveUnits.Location = new System.Drawing.Point(216, 196);
			this.lblMaxMoveUnits.Name = "lblMaxMoveUnits";
			this.lblMaxMoveUnits.Size = new System.Drawing.Size(23, 13);
			this.lblMaxMoveUnits.TabIndex = 12;
			this.lblMaxMoveUnits.Text = "mm";
			// 
			// txtMaxMoveDist
			// 
			this.txtMaxMoveDist.IgnoreChange = false;
			this.txtMaxMoveDist.Location = new System.Drawing.Point(164, 192);
			this.txtMaxMoveDist.MaxLength = 6;
			this.txtMaxMoveDist.Name = "txtMaxMoveDist";
			this.txtMaxMoveDist.Size = new System.Drawing.Size(48, 20);
			this.txtMaxMoveDist.TabIndex = 11;
			this.txtMaxMoveDist.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMaxMoveDist_KeyPress);
			// 
			// lblMaxMoveDist
			// 
			this.lblMaxMoveDist.AutoSize = true;
			this.lblMaxMoveDist.CaptionID = 5018;
			this.lblMaxMoveDist.Location = new System.Drawing.Point(60, 196);
			this.lblMaxMoveDist.Name = "lblMaxMoveDist";
			this.lblMaxMoveDist.Size = new System.Drawing.Size(102, 13);
			this.lblMaxMoveDist.TabIndex = 10;
			this.lblMaxMoveDist.Text = "Max move distance:";
			// 
			// optModeFine
			// 
			this.optModeFine.AutoSize = true;
			this.optModeFine.CaptionID = 4424;
			this.optModeFine.Location = new System.Drawing.Point(232, 162);
			this.optModeFine.Name = "optModeFine";
			this.optModeFine.Size = new System.Drawing.Size(45, 17);
			this.optModeFine.TabIndex = 9;
			this.optModeFine.Text = "Fine";
			this.optModeFine.UseVisualStyleBackColor = true;
			// 
			// optModeRough
			// 
			this.optModeRough.AutoSize = true;
			this.optModeRough.CaptionID = 4423;
			this.optModeRough.Checked = true;
			this.optModeRough.Location = new System.Drawing.Point(164, 162);
			this.optModeRough.Name = "optModeRough";
			this.optModeRough.Size = new System.Drawing.Size(57, 17);
			this.optModeRough.TabIndex = 8;
			this.optModeRough.TabStop = true;
			this.optModeRough.Text = "Rough";
			this.optModeRough.UseVisualStyleBackColor = true;
			// 
			// lblArmSetMode
			// 
			this.lblArmSetMode.AutoSize = true;
			this.lblArmSetMode.CaptionID = 4422;
			this.lblArmSetMode.Location = new System.Drawing.Point(60, 164);
			this.lblArmSetMode.Name = "lblArmSetMode";
			this.lblArmSetMode.Size = new System.Drawing.Size(37, 13);
			this.lblArmSetMode.TabIndex = 7;
			this.lblArmSetMode.Text = "Mode:";
			// 
			// lblTargetTolUnits
			// 
			this.lblTargetTolUnits.AutoSize = true;
			this.lblTargetTolUnits.Location = new System.Drawing.Point(216, 132);
			this.lblTargetTolUnits.Name = "lblTargetTolUnits";
			this.lblTargetTolUnits.Size = new System.Drawing.Size(33, 13);
			this.lblTargetTolUnits.TabIndex = 6;
			this.lblTargetTolUnits.Text = "pixels";
			// 
			// lblFinalRotUnits
			// 
			this.lblFinalRotUnits.AutoSize = true;
			this.lblFinalRotUnits.Location = new System.Drawing.Point(216, 96);
			this.lblFinalRotUnits.Name = "lblFinalRotUnits";
			this.lblFinalRotUnits.Size = new System.Drawing.Size(25, 13);
			this.lblFinalRotUnits.TabIndex = 3;
			this.lblFinalRotUnits.Text = "deg";
			// 
			// txtTargetTol
			// 
			this.txtTargetTol.IgnoreChange = false;
			this.txtTargetTol.Location = new System.Drawing.Point(164, 128);
			this.txtTargetTol.MaxLength = 5;
			this.txtTargetTol.Name = "txtTargetTol";
			this.txtTargetTol.Size = new System.Drawing.Size(48, 20);
			this.txtTargetTol.TabIndex = 5;
			this.txtTargetTol.Text = "1.0";
			this.txtTargetTol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTargetTol_KeyPress);
			// 
			// lblTargetTol
			// 
			this.lblTargetTol.AutoSize = true;
			this.lblTargetTol.CaptionID = 4412;
			this.lblTargetTol.Location = new System.Drawing.Point(60, 132);
			this.lblTargetTol.Name = "lblTargetTol";
			this.lblTargetTol.Size = new System.Drawing.Size(92, 13);
			this.lblTargetTol.TabIndex = 4;
			this.lblTargetTol.Text = "Target Tolerance:";
			// 
			// txtRotation
			// 
			this.txtRotation.IgnoreChange = false;
			this.txtRotation.Location = new System.Drawing.Point(164, 92);
			this.txtRotation.MaxLength = 5;
			this.txtRotation.Name = "txtRotation";
			this.txtRotation.Size = new System.Drawing.Size(48, 20);
			this.txtRotation.TabIndex = 2;
			this.txtRotation.Text = "5.0";
			this.txtRotation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRotation_KeyPress);
			// 
			// lblRotation
			// 
			this.lblRotation.AutoSize = true;
			this.lblRotation.CaptionID = 4413;
			this.lblRotation.Location = new System.Drawing.Point(60, 96);
			this.lblRotation.Name = "lblRotation";
			this.lblRotation.Size = new System.Drawing.Size(50, 13);
			this.lblRotation.TabIndex = 1;
			this.lblRotation.Text = "Rotation:";
			// 
			// lblExecMsg
			// 
			this.lblExecMsg.CaptionID = 5024;
			this.lblExecMsg.Location = new System.Drawing.Point(20, 20);
			this.lblExecMsg.Name = "lblExecMsg";
			this.lblExecMsg.Size = new System.Drawing.Size(468, 44);
			this.lblExecMsg.TabIndex = 0;
			this.lblExecMsg.Text = "Click the Execute button to run the automatic arm detection.\r\n\r\nCAUTION: The ro" +
    "bot will move to define the arm offsets.";
			this.lblExecMsg.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btnExec
			// 
			this.btnExec.CaptionID = 2625;
			this.btnExec.Location = new System.Drawing.Point(212, 236);
			this.btnExec.Name = "btnExec";
			this.btnExec.Size = new System.Drawing.Size(80, 24);
			this.btnExec.TabIndex = 21;
			this.btnExec.Text = "E&xecute";
			this.btnExec.UseVisualStyleBackColor = true;
			this.btnExec.Click += new System.EventHandler(this.btnExec_Click);
			// 
			// btnTeach
			// 
			this.btnTeach.CaptionID = 1645;
			this.btnTeach.Enabled = false;
			this.btnTeach.Location = new System.Drawing.Point(340, 300);
			this.btnTeach.Name = "btnTeach";
			this.btnTeach.Size = new System.Drawing.Size(80, 24);
			this.btnTeach.TabIndex = 3;
			this.btnTeach.Text = "Teach...";
			this.btnTeach.UseVisualStyleBackColor = true;
			this.btnTeach.Click += new System.EventHandler(this.btnTeach_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.CaptionID = 2;
			this.btnCancel.Location = new System.Drawing.Point(32, 300);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnPrevious
			// 
			this.btnPrevious.CaptionID = 853;
			this.btnPrevious.Enabled = false;
			this.btnPrevious.Location = new System.Drawing.Point(148, 300);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Size = new System.Drawing.Size(80, 24);
			this.btnPrevious.TabIndex = 1;
			this.btnPrevious.Text = "< Back";
			this.btnPrevious.UseVisualStyleBackColor = true;
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			// 
			// btnNext
			// 
			this.btnNext.CaptionID = 854;
			this.btnNext.Enabled = false;
			this.btnNext.Location = new System.Drawing.Point(244, 300);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(80, 24);
			this.btnNext.TabIndex = 2;
			this.btnNext.Text = "Next >";
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnFinish
			// 
			this.btnFinish.CaptionID = 1207;
			this.btnFinish.Enabled = false;
			this.btnFinish.Location = new System.Drawing.Point(436, 300);
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.Size = new System.Drawing.Size(80, 24);
			this.btnFinish.TabIndex = 4;
			this.btnFinish.Text = "Finish";
			this.btnFinish.UseVisualStyleBackColor = true;
			this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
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
			this.tabWizard.Controls.Add(this.ultraTabPageControl8);
			this.tabWizard.Controls.Add(this.ultraTabPageControl9);
			this.tabWizard.Location = new System.Drawing.Point(8, 4);
			this.tabWizard.Name = "tabWizard";
			this.tabWizard.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.tabWizard.Size = new System.Drawing.Size(512, 284);
			this.tabWizard.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio2008;
			this.tabWizard.TabIndex = 15;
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
			ultraTab5.Key = "Step5";
			ultraTab5.TabPage = this.ultraTabPageControl6;
			ultraTab5.Text = "Step5";
			ultraTab6.Key = "Step6";
			ultraTab6.TabPage = this.ultraTabPageControl7;
			ultraTab6.Text = "Step6";
			ultraTab7.Key = "Finish";
			ultraTab7.TabPage = this.ultraTabPageControl4;
			ultraTab7.Text = "Finish";
			ultraTab8.Key = "SelCamSeq";
			ultraTab8.TabPage = this.ultraTabPageControl8;
			ultraTab8.Text = "SelCamSeq";
			ultraTab9.Key = "ExecCamArmset";
			ultraTab9.TabPage = this.ultraTabPageControl9;
			ultraTab9.Text = "ExecCamArmset";
			this.tabWizard.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6,
            ultraTab7,
            ultraTab8,
            ultraTab9});
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(512, 284);
			// 
			// frmArmWizard
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(524, 333);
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
			this.Name = "frmArmWizard";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Arm Wizard";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmArmWizard_HelpButtonClicked);
			this.Load += new System.EventHandler(this.frmArmWizard_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmArmWizard_HelpRequested);
			this.ultraTabPageControl1.ResumeLayout(false);
			this.gboxSelArm.ResumeLayout(false);
			this.gboxSelArm.PerformLayout();
			this.ultraTabPageControl2.ResumeLayout(false);
			this.gboxRefPoint1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picStep2)).EndInit();
			this.ultraTabPageControl3.ResumeLayout(false);
			this.gboxRefPoint2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picStep3)).EndInit();
			this.ultraTabPageControl5.ResumeLayout(false);
			this.gboxRefPoint3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picStep4)).EndInit();
			this.ultraTabPageControl6.ResumeLayout(false);
			this.gboxRefPoint4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picStep5)).EndInit();
			this.ultraTabPageControl7.ResumeLayout(false);
			this.gboxRefPoint5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picStep6)).EndInit();
			this.ultraTabPageControl4.ResumeLayout(false);
			this.gboxFinish.ResumeLayout(false);
			this.gboxFinish.PerformLayout();
			this.ultraTabPageControl8.ResumeLayout(false);
			this.gboxSelSeq.ResumeLayout(false);
			this.gboxSelSeq.PerformLayout();
			this.panSeqStep.ResumeLayout(false);
			this.panSeqStep.PerformLayout();
			this.ultraTabPageControl9.ResumeLayout(false);
			this.gboxExec.ResumeLayout(false);
			this.gboxExec.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabWizard)).EndInit();
			this.tabWizard.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void UpdateCameras()
		{
			cmbCamera.Items.Clear();
			// Camera and sequence numbers are 1-based here. A camera is listed only if it has at
			// least one sequence with objects; the inner break stops it being added twice.
			for (int camNum = 1; camNum <= AppMain.VisionGuide.MaxCameras; camNum++)
			{
				for (int seqIndex = 1; seqIndex <= m_vision.Sequences.Count; seqIndex++)
				{
					jalmeTix.CVisionSequence visionSeq = m_vision[seqIndex];
					if (visionSeq.Camera == camNum && visionSeq.Objects.Count > 0)
					{
						m_vision.get_Calibs(visionSeq.CalIndex); // get calib
						int camNumCopy = camNum;
						// The caption is the camera number as text and the value is the number;
						// btnTeach_Click later parses the caption back with int.Parse.
						cmbCamera.Items.Add(new beldaNor.SListItem(camNumCopy.ToString(), camNum));
						break; // found a sequence, go to next camera
					}
				}
			}
			// Selecting index 0 raises cmbCamera_SelectedIndexChanged, which fills cmbSeq; with no
			// cameras cmbSeq stays empty and InitStepData keeps Next disabled on the camera step.
			if (cmbCamera.Items.Count > 0)
				cmbCamera.SelectedIndex = 0;
		}

		/// <summary>
		/// Going back leaves every Complete flag as it was, so a revisited teach or execute step
		/// keeps Next enabled, and an arm already set on the controller stays set.
		/// </summary>
		private void btnPrevious_Click(object sender, EventArgs e)
		{
			if (m_stepIndex > 0)
			{
				// Pre-decrement so the tab shown and InitStepData both see the new index; the
				// guard above keeps the index from going below zero.
				int stepIndex = --m_stepIndex;
				// Example: from the ExecVDefArm entry (index 3) the index becomes 2, whose tab
				// index 1 selects the "Step2" tab.
				tabWizard.SelectedTab = tabWizard.Tabs[m_steps[stepIndex].TabIndex];
				InitStepData();
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// The robot manager is closed on both Cancel and Finish, so it does not outlive the
			// wizard.
			AppMain.RobotManager.Close(m_robotManager, true);
			// An arm set on the Finish page is put back to its previous definition.
			if (m_armChanged)
			{
				// Example with arm 2: if the arm was defined before, "ARMSET 2, " plus the saved
				// values is sent; if not, "ARMCLR 2" removes the definition set by the wizard.
				string cmd = m_prevArmData.Defined ? "ARMSET " + m_armNumber + ", " + m_prevArmData.ToString(m_robot.Type) : "ARMCLR " + m_armNumber;
				AppMain.Controller.ExecSPELCmd(cmd, true, true, false, 5000);
			}
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void btnFinish_Click(object sender, EventArgs e)
		{
			// The arm is already on the controller from the Finish page's InitStepData, so Finish
			// sends nothing and only closes with OK.
			m_steps[m_stepIndex].Complete = true;
			AppMain.RobotManager.Close(m_robotManager, true);
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			// With more than one step, Next does nothing on the last step. The Count == 1 test
			// lets a one-step list still advance, which would index past the end of the list.
			if (m_steps.Count == 1 || m_stepIndex < m_steps.Count - 1)
			{   // not last step
				if (m_steps[m_stepIndex].Step == ESteps.SelArm)
				{   // finished first step
					// The combo holds only the integers 1 to 15 added in Load and is a drop-down
					// list, so its text always parses.
					m_armNumber = int.Parse(cmbArmNumber.Text);
					// Capture the existing definition of the chosen arm before any teaching or
					// detection, so the Finish page can show the previous values next to the new
					// ones.
					m_prevArmData.Copy(m_robot.Arm.Data[m_armNumber]);
					// Detection starts from the current arm definition on every pass through the
					// first step; only this handler sets the mode, so it stays UseCurr for the
					// whole wizard.
					m_defArmMode = jalmeTix.EDefArmModes.MobileJ2;
				}

				// m_stepIndex is a position in m_steps, not a tab number. Each SStepData maps it
				// to its tab index, so the tab order in the designer does not matter.
				int stepIndex = ++m_stepIndex;
				// Example: leaving SelCamAndSeq at index 1 moves to index 2, whose TabIndex 1
				// shows the "Step2" teach page.
				tabWizard.SelectedTab = tabWizard.Tabs[m_steps[stepIndex].TabIndex];
				InitStepData();
			}
		}

		private void btnTeach_Click(object sender, EventArgs e)
		{
			// All three controller checks must return 0 before the motors-on check; && stops at
			// the first check that fails.
			if (AppMain.Controller.CheckErrorAndReset(4441) == 0 && AppMain.Controller.CheckEstopAndReset(639) == 0 && AppMain.Controller.CheckSafeguard(640) == 0)
			{
				// The motors-on check is per robot, so it uses the number captured in Load rather
				// than the current robot at click time.
				if (AppMain.Controller.CheckMotorsOn(m_robotNumber, 1173) == 0)
				{   // robot is ready
					// Every teach step records into the first point; a later teach overwrites it.
					beldaNor.CRobotPoint robotPoint = m_points[0];
					if (m_steps[m_stepIndex].Step == ESteps.TeachCamPoint)
					{
						// Camera and sequence are passed as text taken from the combo captions, so
						// the camera caption must parse as an integer.
						m_robotManager.DefaultCamera = int.Parse(cmbCamera.Text);
						// The sequence is handed over by display name, which
						// cmbSeq_SelectedIndexChanged also uses to look it up.
						m_robotManager.DefaultVisSeq = cmbSeq.Text;
						m_robotManager.ShowVideo(true);
						// m_defArmMode is set to MobileJ2 when SelArm is left, so on this path the
						// prompt caption is replaced before the dialog opens.
						if (m_defArmMode == jalmeTix.EDefArmModes.MobileJ2)
							m_robotManager.lblPrompt.Text = beldaNor.CCaptions.GetCaption(4449);
					}
					else
					{
						m_robotManager.lblPrompt.Text = String.Format(beldaNor.CCaptions.GetCaption(1562), 1);
					}

					// The same robot-manager instance is reused on each teach; it is shown modally
					// and the wizard waits here until the user closes it.
					if (m_robotManager.ShowDialog() == DialogResult.OK)
					{   // position was defined
						m_steps[m_stepIndex].Complete = true;
						// The position is read from the controller only after the robot manager
						// returns OK; Cancel leaves the point and the step state unchanged.
						AppMain.Controller.GetCurrPos(m_robotNumber, 0, 0, 0, robotPoint);
						// Enabling Next first means the call below passes through to the next
						// step; InitStepData then sets Next again for the ExecVDefArm step from
						// its own Complete flag.
						btnNext.Enabled = true;
						// A successful teach moves to the next step automatically, as if Next had
						// been pressed.
						this.btnNext_Click(this, null);
					}
				}
			}
		}

		private void frmArmWizard_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling stops the default help-button behaviour; context help is shown instead.
			e.Cancel = true;
			// Both the help button and F1 help route to the same help topic.
			AppMain.ShowHelp(EHelpID.RobotMgrArmWizard);
		}

		private void frmArmWizard_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			AppMain.ShowHelp(EHelpID.RobotMgrArmWizard);
		}

		private void frmArmWizard_Load(object sender, System.EventArgs e)
		{
			int iArmNum;
			double dTargetTol, dMaxMoveDist, dRobotRAccel;
			int nRobotSpeed;

			// Captions are loaded before the language-specific offsets below, which then adjust
			// the designer positions for longer translated text.
			CCaptions.LoadCaptions(Controls);
			CancelButton = this.btnCancel;
			Text = CCaptions.GetCaption(3891);  // "Arm Wizard"

			// Some languages set absolute Left values and others shift by offsets; for example,
			// French moves lblRotation from the designer's 60 to 40 and Spanish moves txtRotation
			// from 164 to 144.
			switch (ecCore.LangID)
			{
				case ELangID.Japanese:
					this.lblSelectArmNumber.Left = 150;
					this.cmbArmNumber.Left = 294;
					this.optModeFine.Left = 208;
					this.lblLJMMode.Left = 308;
					this.lblRobotSpeed.Left = 308;
					this.lblRobotAccel.Left = 308;
					this.txtRotation.Left = 156;
					this.txtTargetTol.Left = 156;
					this.optModeRough.Left = 156;
					this.txtMaxMoveDist.Left = 156;
					this.lblFinalRotUnits.Left = 208;
					this.lblTargetTolUnits.Left = 208;
					this.lblMaxMoveUnits.Left = 208;
					break;
				case ELangID.French:
					this.lblSelectArmNumber.Left = 130;
					this.cmbCamera.Left = 178;
					this.cmbSeq.Left = 178;

					// move over labels, fields, and units
					this.lblRotation.Left -= 20;
					this.lblTargetTol.Left -= 20;
					this.lblArmSetMode.Left -= 20;
					this.lblMaxMoveDist.Left -= 20;

					this.txtRotation.Left -= 4;
					this.txtTargetTol.Left -= 4;
					this.optModeRough.Left -= 4;
					this.optModeFine.Left -= 10;
					this.txtMaxMoveDist.Left -= 4;

					this.lblFinalRotUnits.Left -= 4;
					this.lblTargetTolUnits.Left -= 4;
					this.lblMaxMoveUnits.Left -= 4;

					this.lblLJMMode.Left -= 20;
					this.lblRobotAccel.Left -= 20;
					this.lblRobotSpeed.Left -= 20;
					this.cmbLJMMode.Left += 20;
					this.txtRobotAccel.Left += 20;
					this.txtRobotSpeed.Left += 20;
					this.lblSpeedUnits.Left += 20;
					this.lblAccelUnits.Left += 20;

					break;
				case ELangID.German:
					this.lblSelectArmNumber.Left = 120;
					this.cmbArmNumber.Left = 328;
					break;
				case ELangID.Spanish:
				case ELangID.Italian:
					// move some field over since captions are longer in this languageS
					this.cmbArmNumber.Left -= 10;
					this.cmbCamera.Left -= 28;
					this.cmbSeq.Left -= 28;

					// move over fields plus 20
					this.txtRotation.Left -= 20;
					this.txtTargetTol.Left -= 20;
					this.optModeRough.Left -= 20;
					this.optModeFine.Left -= 20;
					this.txtMaxMoveDist.Left -= 20;

					// move over units
					this.lblFinalRotUnits.Left -= 20;
					this.lblTargetTolUnits.Left -= 20;
					this.lblMaxMoveUnits.Left -= 20;
					this.lblLJMMode.Left -= 10;
					this.lblRobotAccel.Left -= 10;
					this.lblRobotSpeed.Left -= 10;
					break;
				default:
					break;
			}

			// The current robot is fixed at load; later changes of the current robot do not reach
			// this wizard, although btnExec_Click reads CurrRobot again for the Go point type.
			m_robot = AppMain.Robots.CurrRobot;
			m_stepIndex = 0;
			m_armChanged = false;
			// Fresh arm data on each load, so a reopened wizard starts with no detected values and
			// no saved previous definition.
			m_newArmData = new CRobot.SArmData();
			m_prevArmData = new CRobot.SArmData();

			m_robotManager = new frmRobotManager();
			m_robotManager.MinimizeBox = false;
			m_robotManager.MaximizeBox = false;
			m_robotManager.Robot = m_robot;
			ecCore elparent = this.AppMain;
			m_robotNumber = elparent.Robots.CurrRobotNum;
			m_robotManager.RobotManager = elparent.RobotManager;
			m_robotManager.AppMain = AppMain;
			// The robot manager is put in its vision arm wizard mode and reused for every teach in
			// this session.
			m_robotManager.Mode = frmRobotManager.SolneLinMgrModes.VisionArmWiz;
			m_robotManager.Text = beldaNor.CCaptions.GetCaption(4452);

			// setup steps list
			m_steps = new List<SStepData>();
			// Step order is SelArm, SelCamAndSeq, TeachCamPoint, ExecVDefArm, Finish. The second
			// value is the tab index in tabWizard.Tabs: 0 is "Step1", 7 is "SelCamSeq", 1 is
			// "Step2", 8 is "ExecCamArmset" and 6 is "Finish". Tabs 2 to 5 are never shown by this
			// list.
			m_steps.Add(new SStepData(ESteps.SelArm, 0));
			m_steps.Add(new SStepData(ESteps.SelCamAndSeq, 7));
			m_steps.Add(new SStepData(ESteps.TeachCamPoint, 1));
			m_steps.Add(new SStepData(ESteps.ExecVDefArm, 8));
			m_steps.Add(new SStepData(ESteps.Finish, 6));

			// Tab 1 is the only picture page reached by the step list, so only its picture box is
			// switched to Zoom.
			picStep2.SizeMode = PictureBoxSizeMode.Zoom;

			// Offers arm numbers 1 to 15. Arm 0 is left out of the list; its fourth parameter is
			// copied into every new definition in btnExec_Click.
			for (iArmNum = 1; iArmNum < 16; iArmNum++)
			{
				cmbArmNumber.Items.Add(iArmNum);
			}
			// Arm 1 is preselected, so Next on the first step always has a number to parse.
			cmbArmNumber.SelectedIndex = 0;

			// init teach points
			m_points = new beldaNor.CRobotPoint[5];
			for (int i = 0; i < 5; i++)
				m_points[i] = new beldaNor.CRobotPoint();

			// setup target settings
			dTargetTol = jalmeTix.CEcArmSet.ECARMSET_TARGETTOL_DEFAULT;
			// The library default replaces the designer text "1.0" in the tolerance box.
			txtTargetTol.Text = dTargetTol.ToString();

			// max go distance
			dMaxMoveDist = jalmeTix.CEcCommon.VDefMotionRanges[m_robotNumber].MaxMoveDist;
			// The stored per-robot distance is shown with one decimal place and written back from
			// this box in btnExec_Click.
			txtMaxMoveDist.Text = dMaxMoveDist.ToString("0.0");

			// LJM mode - only valid for this robot type
			if (AppMain.Robots.CurrRobot.Type == beldaNor.SolneLinType.SixAxis)
			{
				// Items 0, 1 and 2 are added in order, so a stored mode doubles as the combo
				// index.
				for (int i = 0; i <= 2; i++)
					cmbLJMMode.Items.Add(i);
				// A stored LJM mode outside 0..2 would be an invalid combo index, so it falls back
				// to 0.
				if (jalmeTix.CEcCommon.VDefMotionRanges[m_robotNumber].LJMMode <= 2)
					cmbLJMMode.SelectedIndex = jalmeTix.CEcCommon.VDefMotionRanges[m_robotNumber].LJMMode;
				else
					cmbLJMMode.SelectedIndex = 0;
			}
			else
			{
				// Without an LJM mode the speed and accel rows move up one row; for example,
				// txtRobotAccel moves from 164 to 128 and txtRobotSpeed from 128 to 92.
				lblLJMMode.Visible = false;
				cmbLJMMode.Visible = false;
				// Speed's old Top must be read before speed is moved, so accel is moved first.
				lblRobotAccel.Top = lblRobotSpeed.Top;
				txtRobotAccel.Top = txtRobotSpeed.Top;
				lblAccelUnits.Top = lblSpeedUnits.Top;
				lblRobotSpeed.Top = lblLJMMode.Top;
				txtRobotSpeed.Top = cmbLJMMode.Top;
				lblSpeedUnits.Top = cmbLJMMode.Top;
			}

			// setup robot speed/accel
			dRobotRAccel = jalmeTix.CEcCommon.ROBOTACCEL_DEFAULT;
			// The defaults replace the designer text "10" in both boxes.
			this.txtRobotAccel.Text = dRobotRAccel.ToString(); ;
			nRobotSpeed = jalmeTix.CEcCommon.ROBOTSPEED_DEFAULT;
			this.txtRobotSpeed.Text = nRobotSpeed.ToString();

			// Runs after the step list and robot data exist, because selecting the first camera
			// cascades through cmbCamera_SelectedIndexChanged into cmbSeq_SelectedIndexChanged,
			// which writes m_steps[m_stepIndex].
			UpdateCameras();

			// Scaling runs after all manual Left and Top changes, so those positions are scaled
			// together with the designer layout.
			Utils.MyPerformScaling(this);
			AppMain.CenterOnMainForm(this);

			// With m_stepIndex 0 this disables Back and Teach and enables Next for the arm
			// selection page.
			InitStepData();
		}

		/// <summary>
		/// Sets the buttons for the step shown. The Finish page sets the new arm on the controller
		/// and shows it beside the previous definition.
		/// </summary>
		private void InitStepData()
		{
			// Back and Finish are reset on every call; Finish is enabled again only when the
			// Finish page's ARMSET succeeds.
			ESteps step = m_steps[m_stepIndex].Step;
			btnPrevious.Enabled = m_stepIndex > 0;
			btnFinish.Enabled = false;
			switch (step)
			{
				case ESteps.SelArm:
					btnNext.Enabled = true;
					btnTeach.Enabled = false;
					break;
				case ESteps.SelCamAndSeq:
					// Next depends on whether the chosen camera has a qualifying sequence, not on
					// the step's Complete flag.
					btnNext.Enabled = cmbSeq.Items.Count > 0;
					btnTeach.Enabled = false;
					break;
				case ESteps.TeachCamPoint:
					btnNext.Enabled = m_steps[m_stepIndex].Complete;
					btnTeach.Enabled = true;
					break;
				case ESteps.ExecVDefArm:
					btnNext.Enabled = m_steps[m_stepIndex].Complete;
					btnTeach.Enabled = false;
					break;
				case ESteps.Finish:
					btnNext.Enabled = false;
					btnTeach.Enabled = false;
					// Defined is set before formatting so the ARMSET text and the display are
					// built from a defined arm.
					m_newArmData.Defined = true;
					// Example with arm 3: the command is "ARMSET 3, " followed by the new arm data
					// formatted for the robot type.
					string cmd = "ARMSET " + m_armNumber + ", " + m_newArmData.ToString(m_robot.Type);
					// If the controller rejects the command, Finish stays disabled and
					// m_armChanged is left untouched, so the user can only go back or cancel.
					if (AppMain.Controller.ExecSPELCmd(cmd, true, false, false, 5000) == 0)
					{
						// The application processes the command and refreshes before the labels
						// are filled.
						AppMain.ProcessCmdsAndUpdate();
						m_armChanged = true;
						// Example: for arm 3 the designer text "Arm xx has been sucessfully
						// defined" becomes "Arm 3 has been sucessfully defined".
						lblArmDefined.Text = lblArmDefined.Text.Replace("xx", m_armNumber.ToString());
						lblPrevDef.Text = m_prevArmData.Defined ? m_prevArmData.ToString(m_robot.Type) : "";
						lblNewDef.Text = m_newArmData.ToString(m_robot.Type);
						btnFinish.Enabled = true;
					}
					break;
			}
		}

		private void btnExec_Click(object sender, EventArgs e)
		{
			int status;
			CRobot robot;
			string seqName;
			int nLJMMode;
			double dStepUp, dStepDown;
			float[] g;
			int nRobotSpeed;
			int nRobotAccel;
			double dRotation;				// final rotation required
			double dTargetTol;			// target tolerance required in pixels
			double dMaxMoveDist;		// maximum Go distance at auto-teach points
			jalmeTix.EDefArmSetModes armSetMode;

			// Both step values start at zero and are filled by VDefArm through ref parameters.
			dStepUp = 0.0f;
			dStepDown = 0.0f;

			robot = AppMain.Robots.CurrRobot;
			// The sequence is passed to VDefArm by its display name.
			seqName = cmbSeq.Text;

			// final rotation
			if (!Double.TryParse(this.txtRotation.Text, out dRotation) ||
				dRotation < jalmeTix.CEcArmSet.ECARMSET_ROTATION_MIN ||
				dRotation > jalmeTix.CEcArmSet.ECARMSET_ROTATION_MAX)
			{
				// Each failed field shows its allowed range and returns without touching the
				// controller or the step state.
				Utils.MsgBox(String.Format(CCaptions.GetCaption(4415), jalmeTix.CEcArmSet.ECARMSET_ROTATION_MIN, jalmeTix.CEcArmSet.ECARMSET_ROTATION_MAX));
				return;
			}
				
			// target tolerance
			if (!Double.TryParse(this.txtTargetTol.Text, out dTargetTol) ||
				dTargetTol < jalmeTix.CEcArmSet.ECARMSET_TARGETTOL_MIN ||
				dTargetTol > jalmeTix.CEcArmSet.ECARMSET_TARGETTOL_MAX)
			{
				Utils.MsgBox(String.Format(CCaptions.GetCaption(4416), jalmeTix.CEcArmSet.ECARMSET_TARGETTOL_MIN, jalmeTix.CEcArmSet.ECARMSET_TARGETTOL_MAX));
				return;
			}

			// max move distance
			if (!Double.TryParse(this.txtMaxMoveDist.Text, out dMaxMoveDist) ||
				dMaxMoveDist < jalmeTix.CEcCommon.MAXMOVEDIST_MIN ||
				dMaxMoveDist > jalmeTix.CEcCommon.MAXMOVEDIST_MAX)
			{
				Utils.MsgBox(String.Format(CCaptions.GetCaption(5016), jalmeTix.CEcCommon.MAXMOVEDIST_MIN, jalmeTix.CEcCommon.MAXMOVEDIST_MAX));
				return;
			}

			// robot speed
			if (!Int32.TryParse(this.txtRobotSpeed.Text, out nRobotSpeed) ||			
				nRobotSpeed < jalmeTix.CEcCommon.ROBOTSPEED_MIN ||
				nRobotSpeed > jalmeTix.CEcCommon.ROBOTSPEED_MAX)				
			{
				Utils.MsgBox(String.Format(CCaptions.GetCaption(5686), jalmeTix.CEcCommon.ROBOTSPEED_MIN, jalmeTix.CEcCommon.ROBOTSPEED_MAX));
				return;
			} 

			// robot acceleration
			if (!Int32.TryParse(this.txtRobotAccel.Text, out nRobotAccel) ||		
				nRobotAccel < jalmeTix.CEcCommon.ROBOTACCEL_MIN ||
				nRobotAccel > jalmeTix.CEcCommon.ROBOTACCEL_MAX)				
			{
				Utils.MsgBox(String.Format(CCaptions.GetCaption(5687), jalmeTix.CEcCommon.ROBOTACCEL_MIN, jalmeTix.CEcCommon.ROBOTACCEL_MAX));
				return;
			}

			// Jump mode
			if (AppMain.Robots.CurrRobot.Type == beldaNor.SolneLinType.SixAxis)
			{
				// The combo is filled only for six-axis robots, so only they parse its text; other
				// types always use mode 0.
				nLJMMode = Int32.Parse(this.cmbLJMMode.Text);		// LJM mode
			}
			else
			{
				nLJMMode = 0;
			}
																		
			// fine or rough rotation
			armSetMode = (optModeRough.Checked == true ? jalmeTix.EDefArmSetModes.Rough : jalmeTix.EDefArmSetModes.Fine);

			// Safety and readiness checks come after input validation, so a typing error never
			// triggers a controller reset.
			if (AppMain.Controller.CheckErrorAndReset(4441) != 0 || AppMain.Controller.CheckEstopAndReset(639) != 0 || AppMain.Controller.CheckSafeguard(640) != 0)
				return;

			// Axis lock and motors-on checks are per robot and run after the controller-wide
			// checks; any non-zero result returns silently.
			if (AppMain.Controller.CheckAxesLocked(m_robotNumber, 3922) != 0 || AppMain.Controller.CheckMotorsOn(m_robotNumber, 1173) != 0)
				return;
			
			// update motion limits before auto-arm command
			jalmeTix.CEcCommon.VDefMotionRanges[m_robotNumber].MaxMoveDist = dMaxMoveDist;
			jalmeTix.CEcCommon.VDefMotionRanges[m_robotNumber].LJMMode = nLJMMode;

			// robot is ready - move to the taught position
			status = AppMain.Controller.ExecSPELCmd(String.Format("Go {0}", m_points[0].GetXYString(true, robot.Type)), true, false, false, 30000);

			// check results of Go command
			if (status == 0)
			{

				// Detection runs only if the Go returned 0; it takes the arm number, sequence
				// name, rotation, tolerance, mode, speed and accel, and returns the two step
				// values.
				status = m_vision.VDefArm(m_robotNumber, m_defArmMode, true, false, m_armNumber, seqName, dRotation, dTargetTol, armSetMode, 0, nRobotSpeed, nRobotAccel,
																	 0, ref dStepUp, ref dStepDown);

				if (status == 0)
				{
					// g is the params array of m_newArmData, so these writes update the new
					// definition directly. Elements 0 and 1 receive the step values from VDefArm,
					// 2 and 4 are zeroed, and 3 is copied from arm 0.
					g = m_newArmData.@params;
					g[0] = (float)dStepUp;
					g[1] = (float)dStepDown;
					g[2] = (float)0.0;
					g[3] = m_robot.Arm.Data[0].@params[3];
					g[4] = (float)0.0;
				}
			}

			// check for any errors
			if (status != 0)
			{
				// One message covers a failed Go and a failed detection, since both leave their
				// code in status.
				Utils.MsgBox(String.Format(CCaptions.GetCaption(1834), status, AppMain.Controller.GetErrorMsg(status)), MessageBoxIcon.Error);
			}

			// everything is done
			m_steps[m_stepIndex].Complete = (status == 0);
			this.btnNext.Enabled = (status == 0);
			if (status == 0)
				this.btnNext_Click(this, null);    // go to finish
			return ;
		}

		private void cmbCamera_SelectedIndexChanged(object sender, EventArgs e)
		{
			int iCamera;
			int index;
			bool bValid;
			jalmeTix.CVisionSequence visionSeq;

			if (this.cmbCamera.Items.Count > 0)
			{
				// Assumes a selection exists whenever items exist; UpdateCameras always selects
				// index 0 after filling the list.
				iCamera = ((beldaNor.SListItem)(this.cmbCamera.SelectedItem)).Value;
				this.cmbSeq.Items.Clear();
				// Sorting orders the list by sequence name, so list positions differ from sequence
				// indexes; each item's value keeps the index.
				this.cmbSeq.Sorted = true;
				for (index = 1; index <= m_vision.Sequences.Count; index++)
				{
					visionSeq = m_vision[index];
					// Hidden sequences are skipped here but not in UpdateCameras, so a listed
					// camera can end up with an empty sequence list.
					if (!visionSeq.Hidden && visionSeq.Camera == iCamera)
					{
						m_vision.get_Calibs(visionSeq.CalIndex); // get calib
						if (visionSeq.Objects.Count > 0)
						{
							// Steps are indexed from 1, so step Count is the last step. A
							// sequence qualifies only if its last step returns a PixelXYU result.
							bValid = visionSeq[visionSeq.Objects.Count].HasPixelXYUResult;
							if (bValid == true)
							{
								cmbSeq.Items.Add(new beldaNor.SListItem(visionSeq.Name, index));
							}
						}
					}
				}
				// Selecting the first sequence raises cmbSeq_SelectedIndexChanged, which fills the
				// step list and enables Next.
				if (this.cmbSeq.Items.Count > 0)
					this.cmbSeq.SelectedIndex = 0;
				else
				{
					// no sequences, so clear list
					this.cmbSeqStep.Items.Clear();
					// With no sequence for this camera, Next is disabled so the user cannot
					// continue from the camera step.
					this.btnNext.Enabled = false;
				}
			}
		}

		private void cmbSeq_SelectedIndexChanged(object sender, EventArgs e)
		{
			int i;
			jalmeTix.CVisionSequence vseq;
			jalmeTix.CVisionObject obj;

			// The sequence is looked up by its display name, so sequence names are assumed to be
			// unique.
			vseq = m_vision[cmbSeq.Text];
			this.cmbSeqStep.Items.Clear();
			// Objects are indexed from 1; only those with a PixelXYU result are listed, each
			// keeping its step index as value.
			for (i = 1; i <= vseq.Objects.Count; i++)
			{
				obj = vseq[i];
				if (obj.HasPixelXYUResult)
					cmbSeqStep.Items.Add(new beldaNor.SListItem(obj.Name, i));
			}
			// Selecting the first step raises cmbSeqStep_SelectedIndexChanged, which sets the same
			// flags as the two lines below.
			if (cmbSeqStep.Items.Count > 0)
				cmbSeqStep.SelectedIndex = 0;
			// Choosing any sequence completes this step, even if none of its steps has a PixelXYU
			// result and cmbSeqStep stays empty.
			m_steps[m_stepIndex].Complete = true;
			// During Load this runs with m_stepIndex 0 and marks the SelArm entry complete;
			// InitStepData then sets the buttons for that step.
			btnNext.Enabled = true;
		}

		private void cmbSeqStep_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Any step selection completes the current step and enables Next, the same as choosing
			// a sequence.
			m_steps[m_stepIndex].Complete = true;
			btnNext.Enabled = true;
		}

		private void txtRotation_KeyPress(object sender, KeyPressEventArgs e)
		{
			string checkValue;

			switch (e.KeyChar)
			{
				// Clipboard and backspace control characters pass through. Pasted text skips this
				// filter, so btnExec_Click still parses and range-checks every value.
				case (char)3:		// Ctrl+C
				case (char)8:		// Backspace
				case (char)22:		// Ctrl+V
				case (char)24:		// Ctrl+X
					break;
				default:
					checkValue = e.KeyChar.ToString();
					// Rotation alone accepts '-', so it may be negative; the key filter does not
					// limit how many '.' or '-' characters are typed.
					if (Char.IsDigit(e.KeyChar) == false && checkValue != "." && checkValue != "-")
					{
						// Replacing the character with char 0 suppresses it, so the text box
						// ignores the key.
						e.KeyChar = (char)0;
					}
					break;
			}
		}

		private void txtTargetTol_KeyPress(object sender, KeyPressEventArgs e)
		{
			string checkValue;

			switch (e.KeyChar)
			{
				case (char)3:		// Ctrl+C
				case (char)8:		// Backspace
				case (char)22:		// Ctrl+V
				case (char)24:		// Ctrl+X
					break;
				default:
					checkValue = e.KeyChar.ToString();
					// Tolerance and max move distance accept only digits and '.', so negative
					// values cannot be typed.
					if (Char.IsDigit(e.KeyChar) == false && checkValue != ".")
					{
						e.KeyChar = (char)0;
					}
					break;
			}
		}

		private void txtMaxMoveDist_KeyPress(object sender, KeyPressEventArgs e)
		{
			string checkValue;

			switch (e.KeyChar)
			{
				case (char)3:		// Ctrl+C
				case (char)8:		// Backspace
				case (char)22:		// Ctrl+V
				case (char)24:		// Ctrl+X
					break;
				default:
					checkValue = e.KeyChar.ToString();
					// Same digit-and-point filter as the target tolerance box; the value is
					// range-checked against MAXMOVEDIST_MIN and MAXMOVEDIST_MAX in btnExec_Click.
					if (Char.IsDigit((char)e.KeyChar) == false && checkValue != ".")
					{
						e.KeyChar = (char)0;
					}
					break;
			}
		}

		private void txtRobotSpeed_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch (e.KeyChar)
			{
				case (char)3:		// Ctrl+C
				case (char)8:		// Backspace
				case (char)22:		// Ctrl+V
				case (char)24:		// Ctrl+X
					break;
				default:
					// Speed and accel are integer percentages, so only digits are accepted;
					// MaxLength 3 limits them to 999 before the range check.
					if (Char.IsDigit((char)e.KeyChar) == false)
					{
						e.KeyChar = (char)0;
					}
					break;
			}
		}

		private void txtRobotAccel_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch (e.KeyChar)
			{
				case (char)3:		// Ctrl+C
				case (char)8:		// Backspace
				case (char)22:		// Ctrl+V
				case (char)24:		// Ctrl+X
					break;
				default:
					// Same digits-only filter as the speed box; the value is range-checked against
					// ROBOTACCEL_MIN and ROBOTACCEL_MAX in btnExec_Click.
					if (Char.IsDigit((char)e.KeyChar) == false)
					{
						e.KeyChar = (char)0;
					}
					break;
			}
		}

		//-----------------------------------------------------------------------
	} // end of class
} // end of namespace

/*
 * Runs a step-by-step wizard that defines a robot tool offset, either by teaching reference poses
 * and solving for the offset or by running a vision tool definition from a chosen camera and
 * sequence. The Load handler starts m_steps with the method choice, and btnNext_Click adds the
 * rest of the path from the options chosen. Each step's TabIndex picks the tab page, and
 * InitStepData sets the buttons for that step. Teach opens the shared robot manager dialog and
 * stores the current pose into m_points. Reaching Finish sends TLSET with m_newTool and sets
 * m_toolChanged, and FormClosed puts m_prevTool back unless the current step is Complete.
 */
using System;

using Microsoft.Win32;

using System.Collections.Generic;

using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using beldaNor;
using jalmeTix;

namespace beldaTo
{
	internal partial class frmToolWizard : System.Windows.Forms.Form
	{
		/// <summary>
		/// These are logical steps. Several can share one tab page, and a given path uses only some
		/// of them.
		/// </summary>
		private enum ESteps
		{
			/// <summary>
			/// First step of every path, shown on tab 8 (ChooseMethod) with the manual and camera
			/// options.
			/// </summary>
			ChooseToolType,
			/// <summary>
			/// Added only for manual teach on a six-axis robot; it shows tab 0 with the 2D/3D
			/// choice.
			/// </summary>
			SixAxisMethod,
			SixAxisSelTool2D,
			SixAxisSelTool3D,
			/// <summary>
			/// Tool number page for SCARA manual teach and for all three camera methods, which skip
			/// the 2D/3D choice.
			/// </summary>
			ScaraSelTool,
			/// <summary>
			/// RefPoint1 to RefPoint5 use tabs 2 to 6 in order; only the first m_numOfTeachPoints
			/// are added to a path.
			/// </summary>
			RefPoint1,
			RefPoint2,
			RefPoint3,
			RefPoint4,
			RefPoint5,
			/// <summary>
			/// Camera paths run SelCamAndSeq (tab 9), TeachCamPoint (tab 2, the first reference
			/// point page) and ExecVDefTool (tab 10) in this order.
			/// </summary>
			SelCamAndSeq,
			TeachCamPoint,
			ExecVDefTool,
			/// <summary>
			/// Always the last entry of a full path, on tab 7.
			/// </summary>
			Finish
		}

		/// <summary>
		/// One entry in the active step path. TabIndex selects the wizard tab shown for the step.
		/// Complete decides whether the tool definition survives closing the form.
		/// </summary>
		private class SStepData
		{
			public ESteps Step;
			/// <summary>
			/// Set by a successful teach, by the vision run, by the sequence handlers and by
			/// Finish. InitStepData reads it to decide whether Next starts enabled on teach and
			/// camera steps.
			/// </summary>
			public bool Complete;
			/// <summary>
			/// An index into tabWizard.Tabs as added in InitializeComponent, not a tab key; for
			/// example 7 is the Finish page.
			/// </summary>
			public int TabIndex;

			public SStepData(ESteps step, int tabIndex)
			{
				this.Step = step;
				this.Complete = false;
				this.TabIndex = tabIndex;
			}
		}
		#region "variables"
		/// <summary>
		/// Set in the constructor and used for the controller, robots, vision guide and help.
		/// </summary>
		public ecCore AppMain;

		 
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
		private beldaNor.ecGroupBox gboxStep4;
		private beldaNor.ecLabel lblStep4;
		 
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
		private beldaNor.ecGroupBox gboxStep5;
		private beldaNor.ecLabel lblStep5;
		private beldaNor.ecPictureBox picStep5;
		 
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
		private beldaNor.ecGroupBox gboxStep6;
		private beldaNor.ecLabel lblStep6;
		private beldaNor.ecPictureBox picStep6;
		private beldaNor.ecComboBox cmbNumTeachPoints;
		private beldaNor.ecLabel lblNumTeachPoints;
		 
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl8;
		private beldaNor.ecGroupBox gboxStep0;
		private beldaNor.ecLabel lbl2DTool;
		private beldaNor.ecLabel lbl3DTool;
		private beldaNor.ecRadioButton opt2DTool;
		private beldaNor.ecRadioButton opt3DTool;
		private beldaNor.ecPictureBox pic2DTool;
		private beldaNor.ecPictureBox pic3DTool;
		 
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl9;
		private beldaNor.ecGroupBox gboxSelectCalibType;
		private beldaNor.ecRadioButton optMobileCamera;
		private beldaNor.ecRadioButton optUpwardCamNoCalib;
		private beldaNor.ecRadioButton optUpwardCam;
		private beldaNor.ecRadioButton optManualTeach;
		 
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl10;
		private beldaNor.ecGroupBox gboxSelSeq;
		private beldaNor.ecLabel lblSeqMsg;
		private beldaNor.ecLabel lblSequence;
		private beldaNor.ecComboBox cmbSeq;
		private beldaNor.ecLabel lblCamera;
		private beldaNor.ecComboBox cmbCamera;
		 
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl11;
		private beldaNor.ecGroupBox gboxExec;
		private beldaNor.ecLabel lblExecMsg;
		private beldaNor.ecButton btnExec;
		private System.Windows.Forms.Panel panSeqStep;
		private beldaNor.ecLabel lblSeqStep;
		private beldaNor.ecComboBox cmbSeqStep;
		private beldaNor.ecLabel lblMobileCamMsg;
		private beldaNor.ecTextBox txtFinalRotation;
		private beldaNor.ecLabel lblFinalRotation;
		private beldaNor.ecTextBox txtInitRotation;
		private beldaNor.ecLabel lblInitRotation;
		private beldaNor.ecTextBox txtTargetTol;
		private beldaNor.ecLabel lblTargetTol;
		private beldaNor.ecLabel lblTargetTolUnits;
		private beldaNor.ecLabel lblFinalRotUnits;
		private beldaNor.ecLabel lblInitRotUnits;
		private beldaNor.ecLabel lblMaxMoveUnits;
		private beldaNor.ecTextBox txtMaxMoveDist;
		private beldaNor.ecLabel lblMaxMoveDist;
		private beldaNor.ecComboBox cmbLJMMode;
		private beldaNor.ecLabel lblLJMMode;
		private beldaNor.ecTextBox txtRobotSpeed;
		private beldaNor.ecLabel lblRobotAccel;
		private beldaNor.ecLabel lblRobotSpeed;
		private beldaNor.ecTextBox txtRobotAccel;
		private beldaNor.ecLabel lblAccelUnits;
		private beldaNor.ecLabel lblSpeedUnits;
		private System.Windows.Forms.Panel panCalType;
		private beldaNor.ecPictureBox picStep4;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabWizard;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private beldaNor.ecButton btnFinish;
		private beldaNor.ecButton btnNext;
		private beldaNor.ecButton btnPrevious;
		private beldaNor.ecGroupBox gboxStep1;
		private beldaNor.ecComboBox cmbToolNumber;
		private beldaNor.ecLabel lblSelectToolNumber;
		private beldaNor.ecGroupBox gboxStep2;
		private beldaNor.ecGroupBox gboxStep3;
		private beldaNor.ecGroupBox gboxFinish;
		private beldaNor.ecLabel lblToolDefined;
		private beldaNor.ecLabel lblNewDef;
		private beldaNor.ecLabel lblPrevDef;
		private beldaNor.ecLabel lblNewDefLabel;
		private beldaNor.ecLabel lblPrevDefLabel;
		private beldaNor.ecLabel lblToolFinish;
		private beldaNor.ecPictureBox picStep2;
		private beldaNor.ecLabel lblStep2;
		private beldaNor.ecLabel lblStep3;
		private beldaNor.ecPictureBox picStep3;
		private beldaNor.ecButton btnCancel;
		private beldaNor.ecButton btnTeach;
		 
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
		 
		private System.ComponentModel.IContainer components;
		 
		 
		 
		 

		/// <summary>
		/// Set only on the manual paths in btnNext_Click: false for SCARA, and opt3DTool's state
		/// for six-axis robots.
		/// </summary>
		private bool m_3DTool;
		/// <summary>
		/// Non-null while a tooltip for a disabled calibration option is showing;
		/// panCalType_MouseMove clears it when the pointer is over no child.
		/// </summary>
		private Control m_currToolTipControl;
		/// <summary>
		/// Set only when a camera method is chosen on the first step. UpdateCameras, the combo
		/// handlers, btnTeach_Click and btnExec_Click branch on it.
		/// </summary>
		private EDefToolModes m_defToolMode;
		/// <summary>
		/// The option that is checked again when a camera option is rejected for lack of usable
		/// vision data.
		/// </summary>
		private beldaNor.ecRadioButton m_lastCheckedOption;
		/// <summary>
		/// Position in m_steps, not a tab index.
		/// </summary>
		private int m_stepIndex;
		private List<SStepData> m_steps;
		 
		/// <summary>
		/// Five slots are made in Load and overwritten in place by GetCurrPos. Slot 0 serves both
		/// RefPoint1 and the camera teach pose.
		/// </summary>
		private beldaNor.CRobotPoint[] m_points;
		/// <summary>
		/// 2 for a 2D or SCARA tool, 3 to 5 from cmbNumTeachPoints for a 3D tool. Only that many
		/// entries of m_points go into the solve.
		/// </summary>
		private int m_numOfTeachPoints;
		/// <summary>
		/// One robot manager instance is reused for every Teach; Finish and Cancel close it through
		/// AppMain.RobotManager.
		/// </summary>
		private frmRobotManager m_robotManager;
		private int m_robotNumber;
		private int m_toolNumber;
		/// <summary>
		/// Filled by CalcToolFromPoints on the manual path or by VDefTool on camera paths, then
		/// sent with TLSET on the Finish step.
		/// </summary>
		private beldaNor.CRobotPoint m_newTool;
		/// <summary>
		/// Read in btnNext_Click before any TLSET; shown on the Finish page and written back by
		/// FormClosed.
		/// </summary>
		private beldaNor.CRobotPoint m_prevTool;
		/// <summary>
		/// True once a TLSET from the Finish step returns zero; FormClosed restores the previous
		/// definition only when this is set.
		/// </summary>
		private bool m_toolChanged;
		private ToolTip m_toolTips;
		private jalmeTix.CVision m_vision;

		#endregion

		#region "constructor/destructor"
		 
		public frmToolWizard(ecCore appMain) : base()
		{
			// This call is required by the Windows Form Designer.
			AppMain = appMain;
			// The vision object is taken before the controls are built, because option handlers
			// that fire during setup read m_vision.
			m_vision = appMain.VisionGuide.Vision;
			InitializeComponent();
		}

		#endregion
#region "dispose"
		 
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if ((components != null)) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
#region "initialize component"
		 
		 
		 
		 
		/// <summary>
		/// Builds all eleven pages. The order of _tabArray sets the TabIndex values that the steps
		/// use: 0 Step0 (2D/3D), 1 tool number, 2 to 6 reference points, 7 Finish, 8 ChooseMethod,
		/// 9 SelCamSeq, 10 ExecCamTLset. The texts on lblToolDefined, lblPrevDef and lblNewDef are
		/// placeholders that InitStepData overwrites on the Finish step. Event handlers for the
		/// buttons, combos, text filters and options are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			
			Infragistics.Win.UltraWinTabControl.UltraTab[] _tabArray;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmToolWizard));
			Infragistics.Win.UltraWinTabControl.UltraTab tab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab tab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab tab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab tab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab tab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab tab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab tab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab tab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab tab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab tab10 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab tab11 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxStep0 = new beldaNor.ecGroupBox();
			this.pic2DTool = new beldaNor.ecPictureBox();
			this.pic3DTool = new beldaNor.ecPictureBox();
			this.lbl2DTool = new beldaNor.ecLabel();
			this.lbl3DTool = new beldaNor.ecLabel();
			this.opt2DTool = new beldaNor.ecRadioButton();
			this.opt3DTool = new beldaNor.ecRadioButton();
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
			this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxStep4 = new beldaNor.ecGroupBox();
			this.lblStep4 = new beldaNor.ecLabel();
			this.picStep4 = new beldaNor.ecPictureBox();
			this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxStep5 = new beldaNor.ecGroupBox();
			this.lblStep5 = new beldaNor.ecLabel();
			this.picStep5 = new beldaNor.ecPictureBox();
			this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxStep6 = new beldaNor.ecGroupBox();
			this.lblStep6 = new beldaNor.ecLabel();
			this.picStep6 = new beldaNor.ecPictureBox();
			this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxFinish = new beldaNor.ecGroupBox();
			this.lblToolFinish = new beldaNor.ecLabel();
			this.lblNewDef = new beldaNor.ecLabel();
			this.lblPrevDef = new beldaNor.ecLabel();
			this.lblNewDefLabel = new beldaNor.ecLabel();
			this.lblPrevDefLabel = new beldaNor.ecLabel();
			this.lblToolDefined = new beldaNor.ecLabel();
			this.ultraTabPageControl9 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxSelectCalibType = new beldaNor.ecGroupBox();
			this.panCalType = new System.Windows.Forms.Panel();
			this.optManualTeach = new beldaNor.ecRadioButton();
			this.optMobileCamera = new beldaNor.ecRadioButton();
			this.optUpwardCam = new beldaNor.ecRadioButton();
			this.optUpwardCamNoCalib = new beldaNor.ecRadioButton();
			this.ultraTabPageControl10 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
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
			this.ultraTabPageControl11 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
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
			this.lblTargetTolUnits = new beldaNor.ecLabel();
			this.lblFinalRotUnits = new beldaNor.ecLabel();
			this.lblInitRotUnits = new beldaNor.ecLabel();
			this.txtTargetTol = new beldaNor.ecTextBox();
			this.lblTargetTol = new beldaNor.ecLabel();
			this.txtFinalRotation = new beldaNor.ecTextBox();
			this.lblFinalRotation = new beldaNor.ecLabel();
			this.txtInitRotation = new beldaNor.ecTextBox();
			this.lblInitRotation = new beldaNor.ecLabel();
			this.lblExecMsg = new beldaNor.ecLabel();
			this.btnExec = new beldaNor.ecButton();
			this.btnTeach = new beldaNor.ecButton();
			this.tabWizard = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.btnFinish = new beldaNor.ecButton();
			this.btnNext = new beldaNor.ecButton();
			this.btnPrevious = new beldaNor.ecButton();
			this.btnCancel = new beldaNor.ecButton();
			this.ultraTabPageControl8.SuspendLayout();
			this.gboxStep0.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pic2DTool).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.pic3DTool).BeginInit();
			this.ultraTabPageControl1.SuspendLayout();
			this.gboxStep1.SuspendLayout();
			this.ultraTabPageControl2.SuspendLayout();
			this.gboxStep2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.picStep2).BeginInit();
			this.ultraTabPageControl3.SuspendLayout();
			this.gboxStep3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.picStep3).BeginInit();
			this.ultraTabPageControl5.SuspendLayout();
			this.gboxStep4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.picStep4).BeginInit();
			this.ultraTabPageControl6.SuspendLayout();
			this.gboxStep5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.picStep5).BeginInit();
			this.ultraTabPageControl7.SuspendLayout();
			this.gboxStep6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.picStep6).BeginInit();
			this.ultraTabPageControl4.SuspendLayout();
			this.gboxFinish.SuspendLayout();
			this.ultraTabPageControl9.SuspendLayout();
			this.gboxSelectCalibType.SuspendLayout();
			this.panCalType.SuspendLayout();
			this.ultraTabPageControl10.SuspendLayout();
			this.gboxSelSeq.SuspendLayout();
			this.panSeqStep.SuspendLayout();
			this.ultraTabPageControl11.SuspendLayout();
			this.gboxExec.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.tabWizard).BeginInit();
			this.tabWizard.SuspendLayout();
			this.SuspendLayout();
			//
			//ultraTabPageControl8
			//
			this.ultraTabPageControl8.Controls.Add(this.gboxStep0);
			this.ultraTabPageControl8.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl8.Name = "ultraTabPageControl8";
			this.ultraTabPageControl8.Size = new System.Drawing.Size(512, 284);
			//
			//gboxStep0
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
			//pic2DTool
			//
			this.pic2DTool.BackColor = System.Drawing.Color.White;
			this.pic2DTool.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pic2DTool.Image = ((System.Drawing.Image)(resources.GetObject("pic2DTool.Image")));
			this.pic2DTool.Location = new System.Drawing.Point(316, 156);
			this.pic2DTool.Name = "pic2DTool";
			this.pic2DTool.Size = new System.Drawing.Size(160, 120);
			this.pic2DTool.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pic2DTool.TabIndex = 5;
			this.pic2DTool.TabStop = false;
			//
			//pic3DTool
			//
			this.pic3DTool.BackColor = System.Drawing.Color.White;
			this.pic3DTool.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pic3DTool.Image = ((System.Drawing.Image)(resources.GetObject("pic3DTool.Image")));
			this.pic3DTool.Location = new System.Drawing.Point(316, 16);
			this.pic3DTool.Name = "pic3DTool";
			this.pic3DTool.Size = new System.Drawing.Size(160, 120);
			this.pic3DTool.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pic3DTool.TabIndex = 4;
			this.pic3DTool.TabStop = false;
			//
			//lbl2DTool
			//
			this.lbl2DTool.CaptionID = 3920;
			this.lbl2DTool.Location = new System.Drawing.Point(96, 192);
			this.lbl2DTool.Name = "lbl2DTool";
			this.lbl2DTool.Size = new System.Drawing.Size(200, 52);
			this.lbl2DTool.TabIndex = 3;
			this.lbl2DTool.Text = "Can be used only for orientations where V = 0 and W = 180 or 0.  Requires teachin" + "g 2 points.  The Z offset is not calculated for this type of tool.";
			//
			//lbl3DTool
			//
			this.lbl3DTool.CaptionID = 3918;
			this.lbl3DTool.Location = new System.Drawing.Point(92, 64);
			this.lbl3DTool.Name = "lbl3DTool";
			this.lbl3DTool.Size = new System.Drawing.Size(200, 52);
			this.lbl3DTool.TabIndex = 2;
			this.lbl3DTool.Text = "Can be used at any orientation.  Requires teaching 3 to 5 points.";
			//
			//opt2DTool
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
			//opt3DTool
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
			//ultraTabPageControl1
			//
			this.ultraTabPageControl1.Controls.Add(this.gboxStep1);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(512, 284);
			//
			//gboxStep1
			//
			gboxStep1.CaptionID = 2806;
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
			//cmbNumTeachPoints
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
			//lblNumTeachPoints
			//
			this.lblNumTeachPoints.AutoSize = true;
			this.lblNumTeachPoints.CaptionID = 3707;
			this.lblNumTeachPoints.Location = new System.Drawing.Point(140, 172);
			this.lblNumTeachPoints.Name = "lblNumTeachPoints";
			this.lblNumTeachPoints.Size = new System.Drawing.Size(163, 13);
			this.lblNumTeachPoints.TabIndex = 2;
			this.lblNumTeachPoints.Text = "&Select number of points to teach:";
			//
			//cmbToolNumber
			//
			this.cmbToolNumber.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbToolNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbToolNumber.FormattingEnabled = true;
			this.cmbToolNumber.IgnoreSelectionChange = false;
			this.cmbToolNumber.Location = new System.Drawing.Point(308, 128);
			this.cmbToolNumber.Name = "cmbToolNumber";
			this.cmbToolNumber.Size = new System.Drawing.Size(44, 21);
			this.cmbToolNumber.TabIndex = 1;
			this.cmbToolNumber.SelectedIndexChanged += new System.EventHandler(this.cmbToolNumber_SelectedIndexChanged);
			//
			//lblSelectToolNumber
			//
			this.lblSelectToolNumber.AutoSize = true;
			this.lblSelectToolNumber.CaptionID = 2807;
			this.lblSelectToolNumber.Location = new System.Drawing.Point(140, 132);
			this.lblSelectToolNumber.Name = "lblSelectToolNumber";
			this.lblSelectToolNumber.Size = new System.Drawing.Size(142, 13);
			this.lblSelectToolNumber.TabIndex = 0;
			this.lblSelectToolNumber.Text = "&Select tool number to define:";
			//
			//ultraTabPageControl2
			//
			this.ultraTabPageControl2.Controls.Add(this.gboxStep2);
			this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Size = new System.Drawing.Size(512, 284);
			//
			//gboxStep2
			//
			gboxStep2.CaptionID = 2808;
			this.gboxStep2.Controls.Add(this.lblStep2);
			this.gboxStep2.Controls.Add(this.picStep2);
			this.gboxStep2.Location = new System.Drawing.Point(0, 0);
			this.gboxStep2.Name = "gboxStep2";
			this.gboxStep2.Size = new System.Drawing.Size(508, 284);
			this.gboxStep2.TabIndex = 0;
			this.gboxStep2.TabStop = false;
			this.gboxStep2.Text = "Step 2: Teach first reference point";
			//
			//lblStep2
			//
			this.lblStep2.Location = new System.Drawing.Point(304, 40);
			this.lblStep2.Name = "lblStep2";
			this.lblStep2.Size = new System.Drawing.Size(184, 216);
			this.lblStep2.TabIndex = 1;
			this.lblStep2.Text = "Click the Teach button and align the tool with a reference point.";
			this.lblStep2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//picStep2
			//
			this.picStep2.BackColor = System.Drawing.Color.White;
			this.picStep2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picStep2.Location = new System.Drawing.Point(16, 40);
			this.picStep2.Name = "picStep2";
			this.picStep2.Size = new System.Drawing.Size(268, 216);
			this.picStep2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picStep2.TabIndex = 0;
			this.picStep2.TabStop = false;
			//
			//ultraTabPageControl3
			//
			this.ultraTabPageControl3.Controls.Add(this.gboxStep3);
			this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl3.Name = "ultraTabPageControl3";
			this.ultraTabPageControl3.Size = new System.Drawing.Size(512, 284);
			//
			//gboxStep3
			//
			gboxStep3.CaptionID = 2809;
			this.gboxStep3.Controls.Add(this.lblStep3);
			this.gboxStep3.Controls.Add(this.picStep3);
			this.gboxStep3.Location = new System.Drawing.Point(0, 0);
			this.gboxStep3.Name = "gboxStep3";
			this.gboxStep3.Size = new System.Drawing.Size(508, 284);
			this.gboxStep3.TabIndex = 1;
			this.gboxStep3.TabStop = false;
			this.gboxStep3.Text = "Step 3: Teach second reference point";
			//
			//lblStep3
			//
			this.lblStep3.Location = new System.Drawing.Point(304, 40);
			this.lblStep3.Name = "lblStep3";
			this.lblStep3.Size = new System.Drawing.Size(184, 216);
			this.lblStep3.TabIndex = 3;
			this.lblStep3.Text = "Click the Teach button and align the tool with the same reference point used in t" + "he previous step using a different tool U angle.\r\n";
			this.lblStep3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//picStep3
			//
			this.picStep3.BackColor = System.Drawing.Color.White;
			this.picStep3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picStep3.Location = new System.Drawing.Point(16, 40);
			this.picStep3.Name = "picStep3";
			this.picStep3.Size = new System.Drawing.Size(268, 216);
			this.picStep3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picStep3.TabIndex = 2;
			this.picStep3.TabStop = false;
			//
			//ultraTabPageControl5
			//
			this.ultraTabPageControl5.Controls.Add(this.gboxStep4);
			this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl5.Name = "ultraTabPageControl5";
			this.ultraTabPageControl5.Size = new System.Drawing.Size(512, 284);
			//
			//gboxStep4
			//
			gboxStep4.CaptionID = 3061;
			this.gboxStep4.Controls.Add(this.lblStep4);
			this.gboxStep4.Controls.Add(this.picStep4);
			this.gboxStep4.Location = new System.Drawing.Point(0, 0);
			this.gboxStep4.Name = "gboxStep4";
			this.gboxStep4.Size = new System.Drawing.Size(508, 284);
			this.gboxStep4.TabIndex = 2;
			this.gboxStep4.TabStop = false;
			this.gboxStep4.Text = "Step 4: Teach third reference point";
			//
			//lblStep4
			//
			this.lblStep4.Location = new System.Drawing.Point(304, 40);
			this.lblStep4.Name = "lblStep4";
			this.lblStep4.Size = new System.Drawing.Size(184, 216);
			this.lblStep4.TabIndex = 3;
			this.lblStep4.Text = "Click the Teach button and align the tool with the same reference point used in t" + "he previous step using a different tool W angle.";
			this.lblStep4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//picStep4
			//
			this.picStep4.BackColor = System.Drawing.Color.White;
			this.picStep4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picStep4.Location = new System.Drawing.Point(16, 40);
			this.picStep4.Name = "picStep4";
			this.picStep4.Size = new System.Drawing.Size(268, 216);
			this.picStep4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picStep4.TabIndex = 2;
			this.picStep4.TabStop = false;
			//
			//ultraTabPageControl6
			//
			this.ultraTabPageControl6.Controls.Add(this.gboxStep5);
			this.ultraTabPageControl6.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl6.Name = "ultraTabPageControl6";
			this.ultraTabPageControl6.Size = new System.Drawing.Size(512, 284);
			//
			//gboxStep5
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
			//lblStep5
			//
			this.lblStep5.Location = new System.Drawing.Point(304, 40);
			this.lblStep5.Name = "lblStep5";
			this.lblStep5.Size = new System.Drawing.Size(184, 216);
			this.lblStep5.TabIndex = 3;
			this.lblStep5.Text = "Click the Teach button and align the tool with the same reference point used in t" + "he previous step using a different orientation.";
			this.lblStep5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//picStep5
			//
			this.picStep5.BackColor = System.Drawing.Color.White;
			this.picStep5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picStep5.Location = new System.Drawing.Point(16, 40);
			this.picStep5.Name = "picStep5";
			this.picStep5.Size = new System.Drawing.Size(268, 216);
			this.picStep5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picStep5.TabIndex = 2;
			this.picStep5.TabStop = false;
			//
			//ultraTabPageControl7
			//
			this.ultraTabPageControl7.Controls.Add(this.gboxStep6);
			this.ultraTabPageControl7.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl7.Name = "ultraTabPageControl7";
			this.ultraTabPageControl7.Size = new System.Drawing.Size(512, 284);
			//
			//gboxStep6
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
			//lblStep6
			//
			this.lblStep6.Location = new System.Drawing.Point(304, 40);
			this.lblStep6.Name = "lblStep6";
			this.lblStep6.Size = new System.Drawing.Size(184, 216);
			this.lblStep6.TabIndex = 3;
			this.lblStep6.Text = "Click the Teach button and align the tool with the same reference point used in t" + "he previous step using a different orientation.";
			this.lblStep6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//picStep6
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
			//ultraTabPageControl4
			//
			this.ultraTabPageControl4.Controls.Add(this.gboxFinish);
			this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl4.Name = "ultraTabPageControl4";
			this.ultraTabPageControl4.Size = new System.Drawing.Size(512, 284);
			//
			//gboxFinish
			//
			gboxFinish.CaptionID = 1892;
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
			//lblToolFinish
			//
			this.lblToolFinish.CaptionID = 1550;
			this.lblToolFinish.Location = new System.Drawing.Point(68, 228);
			this.lblToolFinish.Name = "lblToolFinish";
			this.lblToolFinish.Size = new System.Drawing.Size(368, 48);
			this.lblToolFinish.TabIndex = 5;
			this.lblToolFinish.Text = "Click Finish to save the new definition or click Cancel";
			this.lblToolFinish.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			//lblNewDef
			//
			this.lblNewDef.AutoSize = true;
			this.lblNewDef.Location = new System.Drawing.Point(180, 152);
			this.lblNewDef.Name = "lblNewDef";
			this.lblNewDef.Size = new System.Drawing.Size(156, 13);
			this.lblNewDef.TabIndex = 4;
			this.lblNewDef.Text = "XY (5.000, 6.000, 7.000, 8.000)";
			//
			//lblPrevDef
			//
			this.lblPrevDef.AutoSize = true;
			this.lblPrevDef.Location = new System.Drawing.Point(180, 120);
			this.lblPrevDef.Name = "lblPrevDef";
			this.lblPrevDef.Size = new System.Drawing.Size(156, 13);
			this.lblPrevDef.TabIndex = 3;
			this.lblPrevDef.Text = "XY (1.000, 2.000, 3.000, 4.000)";
			//
			//lblNewDefLabel
			//
			this.lblNewDefLabel.AutoSize = true;
			this.lblNewDefLabel.CaptionID = 1549;
			this.lblNewDefLabel.Location = new System.Drawing.Point(68, 152);
			this.lblNewDefLabel.Name = "lblNewDefLabel";
			this.lblNewDefLabel.Size = new System.Drawing.Size(79, 13);
			this.lblNewDefLabel.TabIndex = 2;
			this.lblNewDefLabel.Text = "New Definition:";
			//
			//lblPrevDefLabel
			//
			this.lblPrevDefLabel.AutoSize = true;
			this.lblPrevDefLabel.CaptionID = 1548;
			this.lblPrevDefLabel.Location = new System.Drawing.Point(68, 120);
			this.lblPrevDefLabel.Name = "lblPrevDefLabel";
			this.lblPrevDefLabel.Size = new System.Drawing.Size(98, 13);
			this.lblPrevDefLabel.TabIndex = 1;
			this.lblPrevDefLabel.Text = "Previous Definition:";
			//
			//lblToolDefined
			//
			this.lblToolDefined.Location = new System.Drawing.Point(92, 68);
			this.lblToolDefined.Name = "lblToolDefined";
			this.lblToolDefined.Size = new System.Drawing.Size(316, 24);
			this.lblToolDefined.TabIndex = 0;
			this.lblToolDefined.Text = "Tool xx has been sucessfully defined";
			this.lblToolDefined.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//ultraTabPageControl9
			//
			this.ultraTabPageControl9.Controls.Add(this.gboxSelectCalibType);
			this.ultraTabPageControl9.Location = new System.Drawing.Point(0, 0);
			this.ultraTabPageControl9.Name = "ultraTabPageControl9";
			this.ultraTabPageControl9.Size = new System.Drawing.Size(512, 284);
			//
			//gboxSelectCalibType
			//
			gboxSelectCalibType.CaptionID = 4404;
			this.gboxSelectCalibType.Controls.Add(this.panCalType);
			this.gboxSelectCalibType.Location = new System.Drawing.Point(0, 0);
			this.gboxSelectCalibType.Name = "gboxSelectCalibType";
			this.gboxSelectCalibType.Size = new System.Drawing.Size(508, 284);
			this.gboxSelectCalibType.TabIndex = 0;
			this.gboxSelectCalibType.TabStop = false;
			this.gboxSelectCalibType.Text = "Select the tool calibration type";
			//
			//panCalType
			//
			this.panCalType.Controls.Add(this.optManualTeach);
			this.panCalType.Controls.Add(this.optMobileCamera);
			this.panCalType.Controls.Add(this.optUpwardCam);
			this.panCalType.Controls.Add(this.optUpwardCamNoCalib);
			this.panCalType.Location = new System.Drawing.Point(20, 32);
			this.panCalType.Name = "panCalType";
			this.panCalType.Size = new System.Drawing.Size(464, 240);
			this.panCalType.TabIndex = 4;
			this.panCalType.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panCalType_MouseMove);
			//
			//optManualTeach
			//
			this.optManualTeach.AutoSize = true;
			this.optManualTeach.CaptionID = 4368;
			this.optManualTeach.Checked = true;
			this.optManualTeach.Location = new System.Drawing.Point(108, 60);
			this.optManualTeach.Name = "optManualTeach";
			this.optManualTeach.Size = new System.Drawing.Size(183, 17);
			this.optManualTeach.TabIndex = 0;
			this.optManualTeach.TabStop = true;
			this.optManualTeach.Text = "Define a tool by using jog && teach";
			this.optManualTeach.UseVisualStyleBackColor = true;
			this.optManualTeach.CheckedChanged += new System.EventHandler(this.optManualTeach_CheckedChanged);
			//
			//optMobileCamera
			//
			this.optMobileCamera.AutoSize = true;
			this.optMobileCamera.CaptionID = 4371;
			this.optMobileCamera.Location = new System.Drawing.Point(108, 168);
			this.optMobileCamera.Name = "optMobileCamera";
			this.optMobileCamera.Size = new System.Drawing.Size(180, 17);
			this.optMobileCamera.TabIndex = 3;
			this.optMobileCamera.Text = "Define a tool for a mobile camera";
			this.optMobileCamera.UseVisualStyleBackColor = true;
			this.optMobileCamera.CheckedChanged += new System.EventHandler(this.optMobileCamera_CheckedChanged);
			//
			//optUpwardCam
			//
			this.optUpwardCam.AutoSize = true;
			this.optUpwardCam.CaptionID = 4369;
			this.optUpwardCam.Location = new System.Drawing.Point(108, 96);
			this.optUpwardCam.Name = "optUpwardCam";
			this.optUpwardCam.Size = new System.Drawing.Size(247, 17);
			this.optUpwardCam.TabIndex = 1;
			this.optUpwardCam.Text = "Define a tool using a calibrated upward camera";
			this.optUpwardCam.UseVisualStyleBackColor = true;
			this.optUpwardCam.CheckedChanged += new System.EventHandler(this.optUpwardCam_CheckedChanged);
			//
			//optUpwardCamNoCalib
			//
			this.optUpwardCamNoCalib.AutoSize = true;
			this.optUpwardCamNoCalib.CaptionID = 4370;
			this.optUpwardCamNoCalib.Location = new System.Drawing.Point(108, 132);
			this.optUpwardCamNoCalib.Name = "optUpwardCamNoCalib";
			this.optUpwardCamNoCalib.Size = new System.Drawing.Size(255, 17);
			this.optUpwardCamNoCalib.TabIndex = 2;
			this.optUpwardCamNoCalib.Text = "Define a tool using a non-calibrated fixed camera";
			this.optUpwardCamNoCalib.UseVisualStyleBackColor = true;
			this.optUpwardCamNoCalib.CheckedChanged += new System.EventHandler(this.optUpwardCamNoCalib_CheckedChanged);
			//
			//ultraTabPageControl10
			//
			this.ultraTabPageControl10.Controls.Add(this.gboxSelSeq);
			this.ultraTabPageControl10.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl10.Name = "ultraTabPageControl10";
			this.ultraTabPageControl10.Size = new System.Drawing.Size(512, 284);
			//
			//gboxSelSeq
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
			this.gboxSelSeq.TabIndex = 0;
			this.gboxSelSeq.TabStop = false;
			this.gboxSelSeq.Text = "Select vision sequence";
			//
			//lblMobileCamMsg
			//
			this.lblMobileCamMsg.Location = new System.Drawing.Point(276, 136);
			this.lblMobileCamMsg.Name = "lblMobileCamMsg";
			this.lblMobileCamMsg.Size = new System.Drawing.Size(188, 36);
			this.lblMobileCamMsg.TabIndex = 22;
			this.lblMobileCamMsg.Text = "Note: Must be mounted on J4.  For J2 cameras, use the Arm Wizard.";
			//
			//panSeqStep
			//
			this.panSeqStep.Controls.Add(this.lblSeqStep);
			this.panSeqStep.Controls.Add(this.cmbSeqStep);
			this.panSeqStep.Location = new System.Drawing.Point(112, 200);
			this.panSeqStep.Name = "panSeqStep";
			this.panSeqStep.Size = new System.Drawing.Size(272, 44);
			this.panSeqStep.TabIndex = 21;
			this.panSeqStep.Visible = false;
			//
			//lblSeqStep
			//
			this.lblSeqStep.AutoSize = true;
			this.lblSeqStep.CaptionID = 4406;
			this.lblSeqStep.Location = new System.Drawing.Point(20, 16);
			this.lblSeqStep.Name = "lblSeqStep";
			this.lblSeqStep.Size = new System.Drawing.Size(32, 13);
			this.lblSeqStep.TabIndex = 20;
			this.lblSeqStep.Text = "Step:";
			//
			//cmbSeqStep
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
			//lblSequence
			//
			this.lblSequence.AutoSize = true;
			this.lblSequence.CaptionID = 3924;
			this.lblSequence.Location = new System.Drawing.Point(132, 176);
			this.lblSequence.Name = "lblSequence";
			this.lblSequence.Size = new System.Drawing.Size(59, 13);
			this.lblSequence.TabIndex = 14;
			this.lblSequence.Text = "Sequence:";
			//
			//cmbSeq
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
			//lblCamera
			//
			this.lblCamera.AutoSize = true;
			this.lblCamera.CaptionID = 1396;
			this.lblCamera.Location = new System.Drawing.Point(132, 136);
			this.lblCamera.Name = "lblCamera";
			this.lblCamera.Size = new System.Drawing.Size(46, 13);
			this.lblCamera.TabIndex = 12;
			this.lblCamera.Text = "Camera:";
			//
			//cmbCamera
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
			//lblSeqMsg
			//
			lblSeqMsg.CaptionID = 4404;
			this.lblSeqMsg.Location = new System.Drawing.Point(88, 68);
			this.lblSeqMsg.Name = "lblSeqMsg";
			this.lblSeqMsg.Size = new System.Drawing.Size(336, 44);
			this.lblSeqMsg.TabIndex = 10;
			this.lblSeqMsg.Text = "Select the camera and sequence used to find the tool.";
			//
			//ultraTabPageControl11
			//
			this.ultraTabPageControl11.Controls.Add(this.gboxExec);
			this.ultraTabPageControl11.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl11.Name = "ultraTabPageControl11";
			this.ultraTabPageControl11.Size = new System.Drawing.Size(512, 284);
			//
			//gboxExec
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
			this.gboxExec.Controls.Add(this.lblTargetTolUnits);
			this.gboxExec.Controls.Add(this.lblFinalRotUnits);
			this.gboxExec.Controls.Add(this.lblInitRotUnits);
			this.gboxExec.Controls.Add(this.txtTargetTol);
			this.gboxExec.Controls.Add(this.lblTargetTol);
			this.gboxExec.Controls.Add(this.txtFinalRotation);
			this.gboxExec.Controls.Add(this.lblFinalRotation);
			this.gboxExec.Controls.Add(this.txtInitRotation);
			this.gboxExec.Controls.Add(this.lblInitRotation);
			this.gboxExec.Controls.Add(this.lblExecMsg);
			this.gboxExec.Controls.Add(this.btnExec);
			this.gboxExec.Location = new System.Drawing.Point(0, 0);
			this.gboxExec.Name = "gboxExec";
			this.gboxExec.Size = new System.Drawing.Size(508, 284);
			this.gboxExec.TabIndex = 0;
			this.gboxExec.TabStop = false;
			this.gboxExec.Text = "Execute vision tool definition";
			//
			//lblAccelUnits
			//
			this.lblAccelUnits.AutoSize = true;
			this.lblAccelUnits.Location = new System.Drawing.Point(412, 164);
			this.lblAccelUnits.Name = "lblAccelUnits";
			this.lblAccelUnits.Size = new System.Drawing.Size(15, 13);
			this.lblAccelUnits.TabIndex = 20;
			this.lblAccelUnits.Text = "%";
			//
			//lblSpeedUnits
			//
			this.lblSpeedUnits.AutoSize = true;
			this.lblSpeedUnits.Location = new System.Drawing.Point(412, 128);
			this.lblSpeedUnits.Name = "lblSpeedUnits";
			this.lblSpeedUnits.Size = new System.Drawing.Size(15, 13);
			this.lblSpeedUnits.TabIndex = 17;
			this.lblSpeedUnits.Text = "%";
			//
			//lblRobotAccel
			//
			this.lblRobotAccel.AutoSize = true;
			this.lblRobotAccel.CaptionID = 4912;
			this.lblRobotAccel.Location = new System.Drawing.Point(292, 164);
			this.lblRobotAccel.Name = "lblRobotAccel";
			this.lblRobotAccel.Size = new System.Drawing.Size(69, 13);
			this.lblRobotAccel.TabIndex = 18;
			this.lblRobotAccel.Text = "Robot Accel:";
			//
			//lblRobotSpeed
			//
			this.lblRobotSpeed.AutoSize = true;
			this.lblRobotSpeed.CaptionID = 4911;
			this.lblRobotSpeed.Location = new System.Drawing.Point(292, 128);
			this.lblRobotSpeed.Name = "lblRobotSpeed";
			this.lblRobotSpeed.Size = new System.Drawing.Size(73, 13);
			this.lblRobotSpeed.TabIndex = 15;
			this.lblRobotSpeed.Text = "Robot Speed:";
			//
			//txtRobotAccel
			//
			this.txtRobotAccel.IgnoreChange = false;
			this.txtRobotAccel.Location = new System.Drawing.Point(368, 160);
			this.txtRobotAccel.MaxLength = 3;
			this.txtRobotAccel.Name = "txtRobotAccel";
			this.txtRobotAccel.Size = new System.Drawing.Size(40, 20);
			this.txtRobotAccel.TabIndex = 19;
			this.txtRobotAccel.Text = "10";
			this.txtRobotAccel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRobotAccel_KeyPress);
			//
			//txtRobotSpeed
			//
			this.txtRobotSpeed.IgnoreChange = false;
			this.txtRobotSpeed.Location = new System.Drawing.Point(368, 124);
			this.txtRobotSpeed.MaxLength = 3;
			this.txtRobotSpeed.Name = "txtRobotSpeed";
			this.txtRobotSpeed.Size = new System.Drawing.Size(40, 20);
			this.txtRobotSpeed.TabIndex = 16;
			this.txtRobotSpeed.Text = "10";
			this.txtRobotSpeed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRobotSpeed_KeyPress);
			//
			//cmbLJMMode
			//
			this.cmbLJMMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbLJMMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLJMMode.FormattingEnabled = true;
			this.cmbLJMMode.IgnoreSelectionChange = false;
			this.cmbLJMMode.Location = new System.Drawing.Point(368, 88);
			this.cmbLJMMode.Name = "cmbLJMMode";
			this.cmbLJMMode.Size = new System.Drawing.Size(48, 21);
			this.cmbLJMMode.TabIndex = 14;
			//
			//lblLJMMode
			//
			this.lblLJMMode.AutoSize = true;
			this.lblLJMMode.CaptionID = 5020;
			this.lblLJMMode.Location = new System.Drawing.Point(292, 92);
			this.lblLJMMode.Name = "lblLJMMode";
			this.lblLJMMode.Size = new System.Drawing.Size(59, 13);
			this.lblLJMMode.TabIndex = 13;
			this.lblLJMMode.Text = "LJM mode:";
			//
			//lblMaxMoveUnits
			//
			this.lblMaxMoveUnits.AutoSize = true;
			this.lblMaxMoveUnits.Location = new System.Drawing.Point(236, 200);
			this.lblMaxMoveUnits.Name = "lblMaxMoveUnits";
			this.lblMaxMoveUnits.Size = new System.Drawing.Size(23, 13);
			this.lblMaxMoveUnits.TabIndex = 12;
			this.lblMaxMoveUnits.Text = "mm";
			//
			//txtMaxMoveDist
			//
			this.txtMaxMoveDist.IgnoreChange = false;
			this.txtMaxMoveDist.Location = new System.Drawing.Point(184, 196);
			this.txtMaxMoveDist.MaxLength = 6;
			this.txtMaxMoveDist.Name = "txtMaxMoveDist";
			this.txtMaxMoveDist.Size = new System.Drawing.Size(48, 20);
			this.txtMaxMoveDist.TabIndex = 11;
			this.txtMaxMoveDist.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMaxMoveDist_KeyPress);
			//
			//lblMaxMoveDist
			//
			this.lblMaxMoveDist.AutoSize = true;
			this.lblMaxMoveDist.CaptionID = 5018;
			this.lblMaxMoveDist.Location = new System.Drawing.Point(80, 200);
			this.lblMaxMoveDist.Name = "lblMaxMoveDist";
			this.lblMaxMoveDist.Size = new System.Drawing.Size(102, 13);
			this.lblMaxMoveDist.TabIndex = 10;
			this.lblMaxMoveDist.Text = "Max move distance:";
			//
			//lblTargetTolUnits
			//
			this.lblTargetTolUnits.AutoSize = true;
			this.lblTargetTolUnits.Location = new System.Drawing.Point(236, 164);
			this.lblTargetTolUnits.Name = "lblTargetTolUnits";
			this.lblTargetTolUnits.Size = new System.Drawing.Size(33, 13);
			this.lblTargetTolUnits.TabIndex = 9;
			this.lblTargetTolUnits.Text = "pixels";
			//
			//lblFinalRotUnits
			//
			this.lblFinalRotUnits.AutoSize = true;
			this.lblFinalRotUnits.Location = new System.Drawing.Point(236, 128);
			this.lblFinalRotUnits.Name = "lblFinalRotUnits";
			this.lblFinalRotUnits.Size = new System.Drawing.Size(25, 13);
			this.lblFinalRotUnits.TabIndex = 6;
			this.lblFinalRotUnits.Text = "deg";
			//
			//lblInitRotUnits
			//
			this.lblInitRotUnits.AutoSize = true;
			this.lblInitRotUnits.Location = new System.Drawing.Point(236, 92);
			this.lblInitRotUnits.Name = "lblInitRotUnits";
			this.lblInitRotUnits.Size = new System.Drawing.Size(25, 13);
			this.lblInitRotUnits.TabIndex = 3;
			this.lblInitRotUnits.Text = "deg";
			//
			//txtTargetTol
			//
			this.txtTargetTol.IgnoreChange = false;
			this.txtTargetTol.Location = new System.Drawing.Point(184, 160);
			this.txtTargetTol.MaxLength = 5;
			this.txtTargetTol.Name = "txtTargetTol";
			this.txtTargetTol.Size = new System.Drawing.Size(48, 20);
			this.txtTargetTol.TabIndex = 8;
			this.txtTargetTol.Text = "1.0";
			this.txtTargetTol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTargetTol_KeyPress);
			//
			//lblTargetTol
			//
			this.lblTargetTol.AutoSize = true;
			this.lblTargetTol.CaptionID = 4412;
			this.lblTargetTol.Location = new System.Drawing.Point(80, 164);
			this.lblTargetTol.Name = "lblTargetTol";
			this.lblTargetTol.Size = new System.Drawing.Size(92, 13);
			this.lblTargetTol.TabIndex = 7;
			this.lblTargetTol.Text = "Target Tolerance:";
			//
			//txtFinalRotation
			//
			this.txtFinalRotation.IgnoreChange = false;
			this.txtFinalRotation.Location = new System.Drawing.Point(184, 124);
			this.txtFinalRotation.MaxLength = 8;
			this.txtFinalRotation.Name = "txtFinalRotation";
			this.txtFinalRotation.Size = new System.Drawing.Size(48, 20);
			this.txtFinalRotation.TabIndex = 5;
			this.txtFinalRotation.Text = "90";
			this.txtFinalRotation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFinalRotation_KeyPress);
			//
			//lblFinalRotation
			//
			this.lblFinalRotation.AutoSize = true;
			this.lblFinalRotation.CaptionID = 4411;
			this.lblFinalRotation.Location = new System.Drawing.Point(80, 128);
			this.lblFinalRotation.Name = "lblFinalRotation";
			this.lblFinalRotation.Size = new System.Drawing.Size(75, 13);
			this.lblFinalRotation.TabIndex = 4;
			this.lblFinalRotation.Text = "Final Rotation:";
			//
			//txtInitRotation
			//
			this.txtInitRotation.IgnoreChange = false;
			this.txtInitRotation.Location = new System.Drawing.Point(184, 88);
			this.txtInitRotation.MaxLength = 6;
			this.txtInitRotation.Name = "txtInitRotation";
			this.txtInitRotation.Size = new System.Drawing.Size(48, 20);
			this.txtInitRotation.TabIndex = 2;
			this.txtInitRotation.Text = "5";
			this.txtInitRotation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInitRotation_KeyPress);
			//
			//lblInitRotation
			//
			this.lblInitRotation.AutoSize = true;
			this.lblInitRotation.CaptionID = 4410;
			this.lblInitRotation.Location = new System.Drawing.Point(80, 92);
			this.lblInitRotation.Name = "lblInitRotation";
			this.lblInitRotation.Size = new System.Drawing.Size(77, 13);
			this.lblInitRotation.TabIndex = 1;
			this.lblInitRotation.Text = "Initial Rotation:";
			//
			//lblExecMsg
			//
			this.lblExecMsg.CaptionID = 4407;
			this.lblExecMsg.Location = new System.Drawing.Point(92, 24);
			this.lblExecMsg.Name = "lblExecMsg";
			this.lblExecMsg.Size = new System.Drawing.Size(336, 44);
			this.lblExecMsg.TabIndex = 0;
			this.lblExecMsg.Text = "Click the Execute button to run the automatic tool detection.\r\n\r\nCAUTION: The rob" + "ot will move to define the tool offsets.";
			this.lblExecMsg.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			//btnExec
			//
			this.btnExec.CaptionID = 2625;
			this.btnExec.Location = new System.Drawing.Point(212, 244);
			this.btnExec.Name = "btnExec";
			this.btnExec.Size = new System.Drawing.Size(80, 24);
			this.btnExec.TabIndex = 21;
			this.btnExec.Text = "E&xecute";
			this.btnExec.UseVisualStyleBackColor = true;
			this.btnExec.Click += new System.EventHandler(this.btnExec_Click);
			//
			//btnTeach
			//
			this.btnTeach.CaptionID = 1645;
			this.btnTeach.Enabled = false;
			this.btnTeach.Location = new System.Drawing.Point(336, 296);
			this.btnTeach.Name = "btnTeach";
			this.btnTeach.Size = new System.Drawing.Size(80, 24);
			this.btnTeach.TabIndex = 3;
			this.btnTeach.Text = "Teach...";
			this.btnTeach.UseVisualStyleBackColor = true;
			this.btnTeach.Click += new System.EventHandler(this.btnTeach_Click);
			//
			//tabWizard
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
			this.tabWizard.Controls.Add(this.ultraTabPageControl10);
			this.tabWizard.Controls.Add(this.ultraTabPageControl11);
			this.tabWizard.Location = new System.Drawing.Point(4, 4);
			this.tabWizard.Name = "tabWizard";
			this.tabWizard.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.tabWizard.Size = new System.Drawing.Size(512, 284);
			this.tabWizard.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
			this.tabWizard.TabIndex = 0;
			tab1.Key = "Step0";
			tab1.TabPage = this.ultraTabPageControl8;
			tab1.Text = "Step0";
			tab2.Key = "Step1";
			tab2.TabPage = this.ultraTabPageControl1;
			tab2.Text = "Step1";
			tab3.Key = "Step2";
			tab3.TabPage = this.ultraTabPageControl2;
			tab3.Text = "Step2";
			tab4.Key = "Step3";
			tab4.TabPage = this.ultraTabPageControl3;
			tab4.Text = "Step3";
			tab5.Key = "Step4";
			tab5.TabPage = this.ultraTabPageControl5;
			tab5.Text = "Step4";
			tab6.Key = "Step5";
			tab6.TabPage = this.ultraTabPageControl6;
			tab6.Text = "Step5";
			tab7.Key = "Step6";
			tab7.TabPage = this.ultraTabPageControl7;
			tab7.Text = "Step6";
			tab8.Key = "Finish";
			tab8.TabPage = this.ultraTabPageControl4;
			tab8.Text = "Finish";
			tab9.Key = "ChooseMethod";
			tab9.TabPage = this.ultraTabPageControl9;
			tab9.Text = "ChooseMethod";
			tab10.Key = "SelCamSeq";
			tab10.TabPage = this.ultraTabPageControl10;
			tab10.Text = "SelCamSeq";
			tab11.Key = "ExecCamTLset";
			tab11.TabPage = this.ultraTabPageControl11;
			tab11.Text = "ExecCamTLSet";
			_tabArray = new Infragistics.Win.UltraWinTabControl.UltraTab[] {tab1, tab2, tab3, tab4, tab5, tab6, tab7, tab8, tab9, tab10, tab11};
			this.tabWizard.Tabs.AddRange(_tabArray);
			this.tabWizard.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tabWizard_SelectedTabChanged);
			//
			//ultraTabSharedControlsPage1
			//
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(512, 284);
			//
			//btnFinish
			//
			this.btnFinish.CaptionID = 1207;
			this.btnFinish.Enabled = false;
			this.btnFinish.Location = new System.Drawing.Point(432, 296);
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.Size = new System.Drawing.Size(80, 24);
			this.btnFinish.TabIndex = 4;
			this.btnFinish.Text = "Finish";
			this.btnFinish.UseVisualStyleBackColor = true;
			this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
			//
			//btnNext
			//
			this.btnNext.CaptionID = 854;
			this.btnNext.Enabled = false;
			this.btnNext.Location = new System.Drawing.Point(240, 296);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(80, 24);
			this.btnNext.TabIndex = 2;
			this.btnNext.Text = "Next >";
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			//
			//btnPrevious
			//
			this.btnPrevious.CaptionID = 853;
			this.btnPrevious.Enabled = false;
			this.btnPrevious.Location = new System.Drawing.Point(144, 296);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Size = new System.Drawing.Size(80, 24);
			this.btnPrevious.TabIndex = 1;
			this.btnPrevious.Text = "< Back";
			this.btnPrevious.UseVisualStyleBackColor = true;
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			//
			//btnCancel
			//
			this.btnCancel.CaptionID = 2;
			this.btnCancel.Location = new System.Drawing.Point(28, 296);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			//
			//frmToolWizard
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(517, 328);
			this.Controls.Add(this.btnTeach);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnPrevious);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnFinish);
			this.Controls.Add(this.tabWizard);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmToolWizard";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Tool Wizard";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmToolWizard_HelpButtonClicked);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmToolWizard_FormClosed);
			this.Load += new System.EventHandler(this.frmToolWizard_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmToolWizard_HelpRequested);
			this.ultraTabPageControl8.ResumeLayout(false);
			this.gboxStep0.ResumeLayout(false);
			this.gboxStep0.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.pic2DTool).EndInit();
			((System.ComponentModel.ISupportInitialize)this.pic3DTool).EndInit();
			this.ultraTabPageControl1.ResumeLayout(false);
			this.gboxStep1.ResumeLayout(false);
			this.gboxStep1.PerformLayout();
			this.ultraTabPageControl2.ResumeLayout(false);
			this.gboxStep2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.picStep2).EndInit();
			this.ultraTabPageControl3.ResumeLayout(false);
			this.gboxStep3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.picStep3).EndInit();
			this.ultraTabPageControl5.ResumeLayout(false);
			this.gboxStep4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.picStep4).EndInit();
			this.ultraTabPageControl6.ResumeLayout(false);
			this.gboxStep5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.picStep5).EndInit();
			this.ultraTabPageControl7.ResumeLayout(false);
			this.gboxStep6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.picStep6).EndInit();
			this.ultraTabPageControl4.ResumeLayout(false);
			this.gboxFinish.ResumeLayout(false);
			this.gboxFinish.PerformLayout();
			this.ultraTabPageControl9.ResumeLayout(false);
			this.gboxSelectCalibType.ResumeLayout(false);
			this.panCalType.ResumeLayout(false);
			this.panCalType.PerformLayout();
			this.ultraTabPageControl10.ResumeLayout(false);
			this.gboxSelSeq.ResumeLayout(false);
			this.gboxSelSeq.PerformLayout();
			this.panSeqStep.ResumeLayout(false);
			this.panSeqStep.PerformLayout();
			this.ultraTabPageControl11.ResumeLayout(false);
			this.gboxExec.ResumeLayout(false);
			this.gboxExec.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.tabWizard).EndInit();
			this.tabWizard.ResumeLayout(false);
			this.ResumeLayout(false);
		}
#endregion

		#region "methods"
		 
		/// <summary>
		/// Rebuilds the camera list each time the SelCamAndSeq step is shown, including after Back.
		/// A camera is listed when at least one of its sequences has objects and suits
		/// m_defToolMode. Hidden sequences count here, while cmbCamera_SelectedIndexChanged skips
		/// them.
		/// </summary>
		private void UpdateCameras()
		{
			cmbCamera.Items.Clear();

			// Cameras and sequences are both numbered from 1. The inner loop exits on the first
			// usable sequence, so each camera is listed at most once.
			for (int camera = 1; camera <= AppMain.VisionGuide.MaxCameras; camera++) {
				for (int q = 1; q <= m_vision.Sequences.Count; q++) {
					jalmeTix.CVisionSequence sequence = m_vision[q];
					if (sequence.Camera == camera && sequence.Objects.Count > 0) {
						// The calibration is only examined in the UpWithCal case; the other camera
						// modes accept any sequence with objects.
						jalmeTix.CCalib calib = m_vision.get_Calibs(sequence.CalIndex);
						bool usable = false;
						// Any mode not named in the switch leaves usable false, so no camera is
						// listed.
						switch (m_defToolMode) {
							case jalmeTix.EDefToolModes.UpWithCal:
								usable = calib != null && calib.CalComplete && calib.CameraOrientation == jalmeTix.CCalib.ECameraOrientation.FixedUpward;
								break;
							case jalmeTix.EDefToolModes.FixedWithoutCal:
							case jalmeTix.EDefToolModes.MobileJ4J6:
								usable = true;
								break;
						}
						if (usable) {
							// One usable sequence is enough to list the camera.
							this.cmbCamera.Items.Add(new beldaNor.SListItem(camera.ToString(), camera));
							break;
						}
					}
				}
			}

			if (cmbCamera.Items.Count > 0) {
				// Selecting an item raises SelectedIndexChanged, which fills the sequence list for
				// that camera.
				cmbCamera.SelectedIndex = 0;
			}
		}
		#endregion

		/// <summary>
		/// Sets the captions and buttons for the current step. Reaching the Finish step sends the
		/// new tool to the controller; closing the wizard without Finish puts the previous one back.
		/// </summary>
		private void InitStepData()
		{
			ESteps step = m_steps[m_stepIndex].Step;
			// Back is disabled only on the first step of the path.
			btnPrevious.Enabled = m_stepIndex > 0;
			// Finish starts disabled on every step and is turned on only in the Finish case after
			// TLSET returns zero.
			btnFinish.Enabled = false;
			switch (step) {
				case ESteps.ChooseToolType:
				case ESteps.SixAxisMethod:
				case ESteps.SixAxisSelTool2D:
				case ESteps.SixAxisSelTool3D:
				case ESteps.ScaraSelTool:
					// The number of points is chosen only for a 3D tool.
					lblNumTeachPoints.Visible = step == ESteps.SixAxisSelTool3D;
					cmbNumTeachPoints.Visible = step == ESteps.SixAxisSelTool3D;
					// These pages have defaults already chosen, so Next is available at once.
					btnNext.Enabled = true;
					btnTeach.Enabled = false;
					break;
				case ESteps.RefPoint1:
				case ESteps.RefPoint2:
				case ESteps.RefPoint3:
				case ESteps.RefPoint4:
				case ESteps.RefPoint5:
				case ESteps.TeachCamPoint:
					// Next waits for this step's Teach. Returning with Back to a step that was
					// already taught keeps Next enabled, because Complete stays set.
					btnNext.Enabled = m_steps[m_stepIndex].Complete;
					btnTeach.Enabled = true;
					break;
				case ESteps.SelCamAndSeq:
					lblMobileCamMsg.Visible = m_defToolMode == EDefToolModes.MobileJ4J6;
					panSeqStep.Visible = m_defToolMode == EDefToolModes.UpWithCal;
					// Filling the camera list selects the first camera, which can set Complete
					// through the sequence handlers before the line below reads it.
					UpdateCameras();
					btnNext.Enabled = m_steps[m_stepIndex].Complete;
					btnTeach.Enabled = false;
					break;
				case ESteps.ExecVDefTool:
					btnNext.Enabled = m_steps[m_stepIndex].Complete;
					btnTeach.Enabled = false;
					break;
				case ESteps.Finish:
					btnNext.Enabled = false;
					btnTeach.Enabled = false;
					// Camera paths already have m_newTool from VDefTool, so the short-circuit
					// skips the solve for them. Each arrival at Finish, including Back then Next,
					// solves and sends TLSET again.
					if (!optManualTeach.Checked || CalcToolFromPoints(m_points, m_numOfTeachPoints, m_3DTool, m_newTool)) {
						string cmd = string.Format("TLSET {0},{1}", m_toolNumber, m_newTool.GetXYString());
						// A zero return is treated as success. Any other result leaves Finish
						// disabled and m_toolChanged unchanged, with no message shown here.
						if (AppMain.Controller.ExecSPELCmd(cmd, true, false, false, 5000) == 0) {
							AppMain.ProcessCmdsAndUpdate();
							m_toolChanged = true;
							// The robot's tools read before are stale now; the next read asks the controller.
							AppMain.Robots.CurrRobot.Tool.DataRcvdFromController = false;
							lblToolDefined.Text = lblToolDefined.Text.Replace("xx", m_toolNumber.ToString());
							// An undefined previous tool shows as an empty label.
							lblPrevDef.Text = m_prevTool.Defined ? m_prevTool.GetXYString() : "";
							lblNewDef.Text = m_newTool.GetXYString();
							btnFinish.Enabled = true;
						}
					} else {
						// The solve failed, so nothing is sent; Next and Finish stay off and the
						// user must go Back to teach different poses.
						beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3083));
					}
					break;
			}
		}

		/// <summary>
		/// The tool offset (X, Y, Z) that puts the same reference point under every taught flange
		/// pose. Each pose i gives p = f(i) + R(i) * tool; the reference point p and the tool are
		/// solved by least squares. A 2D tool turns only about Z (U), so only X and Y are found.
		/// Returns false when the poses do not determine the tool.
		/// </summary>
		private static bool CalcToolFromPoints(beldaNor.CRobotPoint[] points, int count, bool threeD, beldaNor.CRobotPoint tool)
		{
			// Unknowns are the tool offset followed by the reference point: 6 for 3D (tool X,Y,Z
			// then p X,Y,Z) and 4 for 2D. Two 2D poses give 4 equations for 4 unknowns, and three
			// 3D poses give 9 equations for 6.
			int n = threeD ? 6 : 4;
			int dims = threeD ? 3 : 2;
			double[,] ata = new double[n, n];
			double[] atb = new double[n];
			for (int i = 0; i < count; i++) {
				beldaNor.CRobotPoint pt = points[i];
				// For a 2D tool V and W are forced to 0, so only U turns the offset, and only the
				// top-left 2x2 block is used. Example: f=(10,0) at U=0 and f=(12,0) at U=180 give
				// 10+tx=12-tx and ty=-ty, so the tool is (1,0) and p is (11,0).
				double[,] r = RotationMatrix(pt.U, threeD ? pt.V : 0, threeD ? pt.W : 0);
				double[] f = { pt.X, pt.Y, pt.Z };
				for (int row = 0; row < dims; row++) {
					// Equation: R(row,.) * tool - p(row) = -f(row)
					double[] a = new double[n];
					for (int c = 0; c < dims; c++)
						a[c] = r[row, c];
					// The reference point coordinate for this row sits at index dims+row with
					// coefficient -1, which gives f + R*tool = p.
					a[dims + row] = -1;
					// Each equation row adds its outer product to ata and its share to atb, so the
					// normal equations are built without storing the full matrix.
					for (int j = 0; j < n; j++) {
						for (int k = 0; k < n; k++)
							ata[j, k] += a[j] * a[k];
						atb[j] += a[j] * -f[row];
					}
				}
			}
			double[] x = new double[n];
			// A false return is taken as failure. If every pose has the same rotation, the tool
			// and p cannot be separated and the system is singular.
			if (!beldaNor.CMath.SolveLinearEquations(n, ata, atb, x))
				return false;
			// Non-finite results are rejected too, so no NaN offset reaches TLSET.
			foreach (double v in x) {
				if (double.IsNaN(v) || double.IsInfinity(v))
					return false;
			}
			// Only X, Y and Z are set after ClearData. The solved reference point in x[dims..] is
			// discarded.
			tool.ClearData();
			tool.Defined = true;
			tool.X = x[0];
			tool.Y = x[1];
			// A 2D tool gets Z 0, as the 2D option text states.
			tool.Z = threeD ? x[2] : 0;
			return true;
		}

		/// <summary>Rotation of U about Z, then V about Y, then W about X, in degrees.</summary>
		private static double[,] RotationMatrix(double u, double v, double w)
		{
			// Angles arrive in degrees and are converted to radians here.
			double cu = Math.Cos(u * Math.PI / 180), su = Math.Sin(u * Math.PI / 180);
			double cv = Math.Cos(v * Math.PI / 180), sv = Math.Sin(v * Math.PI / 180);
			double cw = Math.Cos(w * Math.PI / 180), sw = Math.Sin(w * Math.PI / 180);
			// The product Rz(u)*Ry(v)*Rx(w). Example: u=90, v=w=0 gives rows (0,-1,0), (1,0,0),
			// (0,0,1), which turns an offset of (1,0,0) into (0,1,0).
			return new double[,] {
				{ cu * cv, cu * sv * sw - su * cw, cu * sv * cw + su * sw },
				{ su * cv, su * sv * sw + cu * cw, su * sv * cw - cu * sw },
				{ -sv, cv * sw, cv * cw }
			};
		}

		#region "event handler"

		/// <summary>
		/// Starts the step list with the choice of method, and fills the lists and the limits of
		/// the camera methods.
		/// </summary>
		private void frmToolWizard_Load(object sender, System.EventArgs e)
		{
			// Captions are loaded before any text is filled in below, so the values set later are
			// not replaced by caption text.
			beldaNor.CCaptions.LoadCaptions(Controls);
			CancelButton = btnCancel;
			m_robotNumber = AppMain.Robots.CurrRobotNum;
			m_toolChanged = false;
			m_toolTips = new ToolTip();

			// Built once and configured for tool teaching; btnTeach_Click reuses it for every
			// pose.
			m_robotManager = new frmRobotManager();
			m_robotManager.MinimizeBox = false;
			m_robotManager.MaximizeBox = false;
			m_robotManager.Robot = AppMain.Robots.CurrRobot;
			m_robotManager.RobotManager = AppMain.RobotManager;
			m_robotManager.AppMain = AppMain;
			m_robotManager.Mode = 3;
			m_robotManager.TeachingTool = true;

			m_steps = new List<SStepData>();
			// The path starts with a single step; btnNext_Click adds the rest once a method is
			// chosen.
			m_steps.Add(new SStepData(ESteps.ChooseToolType, 8));
			m_stepIndex = 0;

			// Five slots, because RefPoint5 uses index 4; each slot gets a new point object before
			// any teach.
			m_points = new beldaNor.CRobotPoint[5];
			for (int i = 0; i < 5; i++)
				m_points[i] = new beldaNor.CRobotPoint();
			m_newTool = new beldaNor.CRobotPoint();
			m_prevTool = new beldaNor.CRobotPoint();

			// Tool numbers 1 to 15.
			for (int i = 1; i < 16; i++)
				cmbToolNumber.Items.Add(i);
			cmbToolNumber.SelectedIndex = 0;
			// 3, 4 or 5 points; index 0 selects 3.
			for (int i = 3; i <= 5; i++)
				cmbNumTeachPoints.Items.Add(i);
			cmbNumTeachPoints.SelectedIndex = 0;
			// This overrides the designer's default, so the 2D option starts checked.
			opt2DTool.Checked = true;

			// The camera methods need vision; the reason shows as a tooltip on a disabled option.
			optManualTeach.Checked = true;
			// Set directly, because the designer already checks optManualTeach, so assigning true
			// again may raise no CheckedChanged to record it.
			m_lastCheckedOption = optManualTeach;
			bool vision = AppMain.VisionGuide.Enabled;
			optUpwardCam.Enabled = vision;
			optUpwardCamNoCalib.Enabled = vision;
			optMobileCamera.Enabled = vision;

			for (int i = CEcCommon.LJMMODE_MIN; i <= CEcCommon.LJMMODE_MAX; i++)
				cmbLJMMode.Items.Add(i);
			// The index is the stored mode minus LJMMODE_MIN, matching the items added from
			// LJMMODE_MIN upward.
			cmbLJMMode.SelectedIndex = CEcCommon.VDefMotionRanges[m_robotNumber].LJMMode - CEcCommon.LJMMODE_MIN;
			txtInitRotation.Text = CEcTLSet.ECTLSET_INITROTATION_DEFAULT.ToString();
			txtFinalRotation.Text = CEcTLSet.ECTLSET_FINALROTATION_DEFAULT.ToString();
			txtTargetTol.Text = CEcTLSet.ECTLSET_TARGETTOL_DEFAULT.ToString();
			// The stored per-robot distance is shown with one decimal place.
			txtMaxMoveDist.Text = CEcCommon.VDefMotionRanges[m_robotNumber].MaxMoveDist.ToString("0.0");
			txtRobotSpeed.Text = CEcCommon.ROBOTSPEED_DEFAULT.ToString();
			txtRobotAccel.Text = CEcCommon.ROBOTACCEL_DEFAULT.ToString();

			beldaNor.Utils.MyPerformScaling(this);
			AppMain.CenterOnMainForm(this);

			// The tab must be selected before InitStepData sets the buttons for step 0.
			tabWizard.SelectedTab = tabWizard.Tabs[m_steps[m_stepIndex].TabIndex];
			InitStepData();
			beldaNor.Utils.SetCursor(Cursors.Default);
		}

		/// <summary>
		/// Builds the rest of the step list from the choices made, then moves to the next step.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			ESteps step = m_steps[m_stepIndex].Step;
			switch (step) {
				case ESteps.ChooseToolType:
					// Everything after step 0 is dropped, so choosing another method after Back
					// builds a fresh path.
					for (int i = m_steps.Count - 1; i > 0; i--)
						m_steps.RemoveAt(i);
					if (optManualTeach.Checked) {
						// Six-axis robots get the 2D/3D choice next. Other robots are fixed to a
						// 2D tool with 2 points and go straight to the tool number.
						if (AppMain.Robots.CurrRobot.IsSixAxis) {
							m_steps.Add(new SStepData(ESteps.SixAxisMethod, 0));
						} else {
							m_3DTool = false;
							m_numOfTeachPoints = 2;
							m_steps.Add(new SStepData(ESteps.ScaraSelTool, 1));
						}
					} else {
						// Upward camera gives UpWithCal, non-calibrated fixed camera gives
						// FixedWithoutCal, and anything else gives MobileJ4J6.
						m_defToolMode = optUpwardCam.Checked ? EDefToolModes.UpWithCal : optUpwardCamNoCalib.Checked ? EDefToolModes.FixedWithoutCal : EDefToolModes.MobileJ4J6;
						m_steps.Add(new SStepData(ESteps.ScaraSelTool, 1));
					}
					break;
				case ESteps.SixAxisMethod:
					// Later steps are dropped so a changed 2D/3D choice replaces the old path.
					for (int i = m_steps.Count - 1; i > m_stepIndex; i--)
						m_steps.RemoveAt(i);
					m_3DTool = opt3DTool.Checked;
					m_steps.Add(new SStepData(m_3DTool ? ESteps.SixAxisSelTool3D : ESteps.SixAxisSelTool2D, 1));
					break;
				case ESteps.SixAxisSelTool2D:
				case ESteps.SixAxisSelTool3D:
				case ESteps.ScaraSelTool:
					for (int i = m_steps.Count - 1; i > m_stepIndex; i--)
						m_steps.RemoveAt(i);
					// The previous definition is kept to show it and to put it back on cancel.
					m_toolNumber = (int)cmbToolNumber.SelectedItem;
					CRobot robot = AppMain.Robots.CurrRobot;
					// Read is called before GetPoint, so the previous definition comes from a
					// fresh read.
					robot.Tool.Read();
					m_prevTool = robot.Tool.GetPoint(m_toolNumber);
					if (optManualTeach.Checked) {
						// Example: 3D with 4 chosen adds RefPoint1 to RefPoint4 on tabs 2 to 5;
						// Finish then follows on tab 7.
						m_numOfTeachPoints = m_3DTool ? (int)cmbNumTeachPoints.SelectedItem : 2;
						ESteps[] refSteps = { ESteps.RefPoint1, ESteps.RefPoint2, ESteps.RefPoint3, ESteps.RefPoint4, ESteps.RefPoint5 };
						for (int i = 0; i < m_numOfTeachPoints; i++)
							m_steps.Add(new SStepData(refSteps[i], 2 + i));
					} else {
						// Camera path: choose camera and sequence, teach the start pose, then run
						// the vision definition.
						m_steps.Add(new SStepData(ESteps.SelCamAndSeq, 9));
						m_steps.Add(new SStepData(ESteps.TeachCamPoint, 2));
						m_steps.Add(new SStepData(ESteps.ExecVDefTool, 10));
					}
					m_steps.Add(new SStepData(ESteps.Finish, 7));
					break;
			}
			// On the last step Next does nothing; InitStepData also keeps it disabled there.
			if (m_stepIndex < m_steps.Count - 1) {
				m_stepIndex++;
				tabWizard.SelectedTab = tabWizard.Tabs[m_steps[m_stepIndex].TabIndex];
				InitStepData();
			}
		}

		/// <summary>
		/// Checks the limits, moves back to the taught camera point and runs the vision tool
		/// definition; its result becomes the new tool.
		/// </summary>
		private void btnExec_Click(object sender, System.EventArgs e)
		{
			double initRotation, finalRotation, targetTol, maxMoveDist;
			int robotSpeed, robotAccel;
			// Every field must parse and lie within its range. Any failure shows one shared
			// message and nothing moves. TryParse uses the current culture, so the decimal
			// separator follows the system settings.
			if (!double.TryParse(txtInitRotation.Text, out initRotation) || initRotation < CEcTLSet.ECTLSET_INITROTATION_MIN || initRotation > CEcTLSet.ECTLSET_INITROTATION_MAX ||
				!double.TryParse(txtFinalRotation.Text, out finalRotation) || finalRotation < CEcTLSet.ECTLSET_FINALROTATION_MIN || finalRotation > CEcTLSet.ECTLSET_FINALROTATION_MAX ||
				!double.TryParse(txtTargetTol.Text, out targetTol) || targetTol < CEcTLSet.ECTLSET_TARGETTOL_MIN || targetTol > CEcTLSet.ECTLSET_TARGETTOL_MAX ||
				!double.TryParse(txtMaxMoveDist.Text, out maxMoveDist) || maxMoveDist < CEcCommon.MAXMOVEDIST_MIN || maxMoveDist > CEcCommon.MAXMOVEDIST_MAX ||
				!int.TryParse(txtRobotSpeed.Text, out robotSpeed) || robotSpeed < CEcCommon.ROBOTSPEED_MIN || robotSpeed > CEcCommon.ROBOTSPEED_MAX ||
				!int.TryParse(txtRobotAccel.Text, out robotAccel) || robotAccel < CEcCommon.ROBOTACCEL_MIN || robotAccel > CEcCommon.ROBOTACCEL_MAX) {
				beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3083));
				return;
			}
			// The first nonzero check stops the run. Unlike Teach, this also checks that the axes
			// are not locked, because the robot moves on its own here.
			if (AppMain.Controller.CheckErrorAndReset(4441) != 0 || AppMain.Controller.CheckEstopAndReset(639) != 0 || AppMain.Controller.CheckSafeguard(640) != 0 ||
				AppMain.Controller.CheckAxesLocked(m_robotNumber, 3922) != 0 || AppMain.Controller.CheckMotorsOn(m_robotNumber, 1173) != 0) {
				return;
			}
			// Saved before the move, so the limits persist even if the move or VDefTool fails.
			CEcCommon.VDefMotionRanges[m_robotNumber].MaxMoveDist = maxMoveDist;
			// The items are ints, so their text parses back to the selected mode.
			CEcCommon.VDefMotionRanges[m_robotNumber].LJMMode = int.Parse(cmbLJMMode.Text);
			CRobot robot = AppMain.Robots.CurrRobot;
			// An object name is passed only in calibrated mode, where the step panel is shown;
			// other modes pass an empty name.
			string objName = panSeqStep.Visible ? cmbSeqStep.Text : "";
			// Moves to the pose taught in the TeachCamPoint step (slot 0) before the vision run.
			int result = AppMain.Controller.ExecSPELCmd(string.Format("Go {0}", m_points[0].GetXYString(true, robot.Type)), true, false, false, 30000);
			if (result == 0) {
				// Runs only after the move returned zero; a zero result means m_newTool now holds
				// the definition that Finish will send.
				result = m_vision.VDefTool(m_robotNumber, m_defToolMode, true, false, m_toolNumber, cmbSeq.Text, objName, initRotation, finalRotation, targetTol, 0, robotSpeed, robotAccel, m_newTool);
			}
			if (result != 0) {
				// The failing code and its controller message are shown, and the step stays
				// incomplete.
				beldaNor.Utils.MsgBox(string.Format(beldaNor.CCaptions.GetCaption(1834), result, AppMain.Controller.GetErrorMsg(result)), MessageBoxIcon.Hand);
				return;
			}
			// Finish later sends m_newTool without solving again, because the manual option is not
			// checked.
			m_steps[m_stepIndex].Complete = true;
			btnNext.Enabled = true;
		}
		 
		private void frmToolWizard_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling stops the form from entering its question-mark help mode. Help is shown
			// directly instead.
			e.Cancel = true;
			AppMain.ShowHelp(EHelpID.RobotMgrToolWizard);
		}
		 
		private void frmToolWizard_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// F1 leads to the same help topic as the title-bar help button.
			AppMain.ShowHelp(EHelpID.RobotMgrToolWizard);
		}
		 
		private void btnFinish_Click(object sender, System.EventArgs e)
		{
			// Marking the Finish step Complete is what stops FormClosed from putting the previous
			// tool back.
			m_steps[m_stepIndex].Complete = true;

			// The robot manager is closed before the dialog result is set and the form closes.
			// Cancel closes it the same way.
			AppMain.RobotManager.Close(m_robotManager, true);

			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}
		 
		private void btnPrevious_Click(object sender, System.EventArgs e)
		{
			// Back does not remove later steps or clear their Complete flags; Next rebuilds the
			// tail only when it leaves a choice step.
			int stepIndex = m_stepIndex;
			// On the first step, Back does nothing.
			if (stepIndex > 0) {
				int nextStepIndx = stepIndex - 1;
				m_stepIndex = nextStepIndx;

				// The tab is found through the step's TabIndex, not through m_stepIndex. The tabs
				// run Step0 through Step6, then Finish, ChooseMethod, SelCamSeq and ExecCamTLset,
				// at indexes 0 to 10.
				tabWizard.SelectedTab = tabWizard.Tabs[m_steps[nextStepIndx].TabIndex];

				InitStepData();
			}
		}
		 
		private void btnTeach_Click(object sender, System.EventArgs e)
		{
			// Stays 1 for any step not listed below, so slot 0 is the fallback.
			int pointNum = 1;

			// Each check reports and resets its own condition. The first nonzero result stops the
			// teach before the robot manager opens, so later checks are not reached.
			if (AppMain.Controller.CheckErrorAndReset(4441) != 0 || AppMain.Controller.CheckEstopAndReset(639) != 0 || AppMain.Controller.CheckSafeguard(640) != 0 || AppMain.Controller.CheckMotorsOn(m_robotNumber, 1173) != 0) {
				return;
			}

			// Any step not listed keeps pointNum at 1.
			switch (m_steps[m_stepIndex].Step) {
				case ESteps.RefPoint1:
				case ESteps.TeachCamPoint:
					pointNum = 1;
					break;
				case ESteps.RefPoint2:
					pointNum = 2;
					break;
				case ESteps.RefPoint3:
					pointNum = 3;
					break;
				case ESteps.RefPoint4:
					pointNum = 4;
					break;
				case ESteps.RefPoint5:
					pointNum = 5;
					break;
			}

			// m_points must hold at least five entries for RefPoint5 to index it. TeachCamPoint
			// reuses slot 0, the same slot as RefPoint1.
			beldaNor.CRobotPoint robotPoint = m_points[pointNum - 1];

			if (m_steps[m_stepIndex].Step == ESteps.TeachCamPoint) {
				// This needs a camera to be selected, because the combo text is parsed as a number
				// here.
				m_robotManager.DefaultCamera = int.Parse(cmbCamera.Text);
				m_robotManager.DefaultVisSeq = cmbSeq.Text;
				// Video is shown only for the camera teach, with the selected camera and sequence
				// as defaults.
				m_robotManager.ShowVideo(true);

				// The prompt differs for fixed and mobile cameras.
				switch (m_defToolMode) {
					case EDefToolModes.UpWithCal:
					case EDefToolModes.FixedWithoutCal:
						m_robotManager.lblPrompt.Text = beldaNor.CCaptions.GetCaption(4448);
						break;
					case EDefToolModes.MobileJ4J6:
						m_robotManager.lblPrompt.Text = beldaNor.CCaptions.GetCaption(4449);
						break;
				}
			} else {
				// Camera 0 is passed for manual reference points, and the prompt shows the 1-based
				// point number.
				m_robotManager.DefaultCamera = 0;
				m_robotManager.lblPrompt.Text = string.Format(beldaNor.CCaptions.GetCaption(1562), pointNum);
			}

			// The dialog is modal, so the pose is read only after the user closes it.
			if (m_robotManager.ShowDialog() == DialogResult.OK) {
				m_steps[m_stepIndex].Complete = true;

				// The current position is written into the existing m_points entry, and only after
				// the user confirms with OK. If the dialog is cancelled, the point keeps its old
				// value.
				AppMain.Controller.GetCurrPos(m_robotNumber, 0, 0, 0, robotPoint);

				btnNext.Enabled = true;
				// The handler is called directly with null event args, so after a successful teach
				// the wizard moves on by itself.
				btnNext_Click(this, null);
			}
		}
		 
		private void tabWizard_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{

		}

		 
		/// <summary>
		/// This also fires in Load when index 0 is selected; InitStepData then sets Next again for
		/// the current step.
		/// </summary>
		private void cmbToolNumber_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Any tool number selection is enough to allow moving on.
			btnNext.Enabled = true;
		}

		 
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Closed the same way as in btnFinish_Click. Complete stays false, so FormClosed
			// restores the tool if TLSET was already sent.
			AppMain.RobotManager.Close(m_robotManager, true);

			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}
		 
		private void frmToolWizard_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// If a new TLSET is issued, it must be restored if the user cancels the wizard.
			if (!m_steps[m_stepIndex].Complete & m_toolChanged) {
				string cmd;
				beldaNor.CRobotPoint tlSet = m_prevTool;
				// A tool that had no previous definition is cleared instead of set.
				if (tlSet.Defined) {
					cmd = string.Format("TLSET {0},{1}", this.m_toolNumber, tlSet.GetXYString());
				} else {
					cmd = "TlClr " + this.m_toolNumber;
				}
				// The command is given up to 5000 for completion.
				AppMain.Controller.ExecSPELCmd(cmd, true, true, false, 5000);
			}
		}

		 
		private void cmbCamera_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (cmbCamera.Items.Count > 0) {
				// The item value is the camera number stored by UpdateCameras.
				int selCamNum = ((beldaNor.SListItem)this.cmbCamera.SelectedItem).Value;

				// Initilaize the sequence and sequence step combo boxes.
				this.cmbSeq.Items.Clear();
				// The list is sorted by name, so list positions do not follow sequence numbers.
				// Each item keeps its sequence index q as its value instead.
				this.cmbSeq.Sorted = true;

				// Load sequence combo box from vision sequences that have associated objects.
				for (int q = 1; q <= m_vision.Sequences.Count; q++) {
					jalmeTix.CVisionSequence sequence = m_vision[q];
					// Hidden sequences and sequences without objects are never offered.
					if (!sequence.Hidden && sequence.Camera == selCamNum && sequence.Objects.Count > 0) {
						// Skip sequences without calibrations in calibrated upward camera mode.
						jalmeTix.CCalib calib = m_vision.get_Calibs(sequence.CalIndex);
						bool usable;
						switch (m_defToolMode) {
							case jalmeTix.EDefToolModes.UpWithCal:
								usable = calib != null && calib.CalComplete && calib.CameraOrientation == jalmeTix.CCalib.ECameraOrientation.FixedUpward;
								break;

							case jalmeTix.EDefToolModes.FixedWithoutCal:
							case jalmeTix.EDefToolModes.MobileJ4J6:
								usable = true;
								break;
							default:
								// Should never get here.
								usable = false;
								break;
						}

						// Check whether sequence includes the needed object data
						if (usable) {
							// optUpwardCam.Checked agrees with UpWithCal here, because
							// m_defToolMode is set from these options when the first step is left.
							if (this.optUpwardCam.Checked) {
								// Upward calibrated camera option
								// Search sequence for first visobj with robot tool data
								// if it does not exist then skip this sequence
								usable = false;
								for (int i = 1; i <= sequence.Objects.Count; i++) {
									jalmeTix.CVisionObject visObj = sequence[i];
									if (visObj.HasRobotToolXYUResult) {
										usable = true;
										break;
									}
								}
							} else {
								// Upward non-calibrated and mobile cameras option
								jalmeTix.CVisionObject visObj = sequence[sequence.Objects.Count];
								usable = visObj.HasPixelXYUResult;
							}
						}

						// If we got this point, then we can use this sequence, so add it to the seq list
						if (usable) {
							// The value kept is the sequence index q.
							this.cmbSeq.Items.Add(new beldaNor.SListItem(sequence.Name, q));
						}
					}
				}

				// Go ahead and load the sequence steps, since we do have at leat one sequence..
				if (this.cmbSeq.Items.Count > 0) {
					// Selecting raises cmbSeq_SelectedIndexChanged, which fills the step list.
					this.cmbSeq.SelectedIndex = 0;
				} else {
					// We didn't add any sequences, so clear the sequence steps box
					this.cmbSeqStep.Items.Clear();
					// Also make sure that the user cannot move to the next step, since we have no seqs
					btnNext.Enabled = false;
				}
			}
		}
		 
		private void cmbSeq_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Initilaize the sequence step combo boxes.
			jalmeTix.CVisionSequence seq = this.m_vision[this.cmbSeq.Text];
			// The sequence is looked up by the combo's text rather than the stored index q.
			this.cmbSeqStep.Items.Clear();

			// Load sequence step combo box.
			int j = 1;
			// The guard stops the do-while from reading object 1 of a sequence that has no
			// objects.
			if (1 <= seq.Objects.Count) {
				do {
					// Objects are numbered from 1. Calibrated mode lists objects with a robot tool
					// XYU result; the other modes list every object with a pixel XYU result, not
					// just the last.
					jalmeTix.CVisionObject visObj = seq[j];
					if (this.m_defToolMode == EDefToolModes.UpWithCal) {
						if (visObj.HasRobotToolXYUResult) {
							cmbSeqStep.Items.Add(new beldaNor.SListItem(visObj.Name, j));
						}
					} else {
						if (visObj.HasPixelXYUResult) {
							cmbSeqStep.Items.Add(new beldaNor.SListItem(visObj.Name, j));
						}
					}
					j = j + 1;
				} while (j <= seq.Objects.Count);
			}

			if (cmbSeqStep.Items.Count > 0) {
				// Selecting the first step raises cmbSeqStep_SelectedIndexChanged, which completes
				// the page in calibrated mode. With no steps, the page stays incomplete.
				cmbSeqStep.SelectedIndex = 0;
			}

			// Only need to choose a camera and sequence to step, so no need to wait.
			switch (m_defToolMode) {
				// UpWithCal is not listed, so in that mode completion comes only from the step
				// combo.
				case jalmeTix.EDefToolModes.FixedWithoutCal:
				case jalmeTix.EDefToolModes.MobileJ4J6:
					// These modes need only a camera and a sequence, so the step is complete as
					// soon as a sequence is chosen. The calibrated mode waits for a step selection
					// instead.
					m_steps[m_stepIndex].Complete = true;
					btnNext.Enabled = true;
					break;
			}
		}
		 
		private void cmbSeqStep_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Any step selection completes this page.
			m_steps[m_stepIndex].Complete = true;
			btnNext.Enabled = true;
		}

		 
		private void txtInitRotation_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Let copy, backspace, paste and cut through.
			switch (e.KeyChar) {
				// These are Ctrl+C, backspace, Ctrl+V and Ctrl+X. Returning early leaves the key
				// unchanged.
				case '\u0003':
				case '\b':
				case '\u0016':
				case '\u0018':
					return;
			}

			// Only accept numeric data, 
			string allowedChar;
			char ch = e.KeyChar;
			allowedChar = ch.ToString();
			// Setting KeyChar to '\0' drops the key. Rotations also accept '.' and '-', so a
			// negative angle can be typed. The filter only looks at single characters, so input
			// like "1.2.3" or "5-" still gets through.
			if (char.IsDigit(e.KeyChar) == false & allowedChar != "." & e.KeyChar != '-') {
				e.KeyChar = '\0';
			}
		}

		 
		/// <summary>
		/// Same filter as the initial rotation: digits, '.', '-' and the four editing keys.
		/// </summary>
		private void txtFinalRotation_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Let copy, backspace, paste and cut through.
			switch (e.KeyChar) {
				case '\u0003':
				case '\b':
				case '\u0016':
				case '\u0018':
					return;
			}

			// Only accept numeric data, 
			string allowedChar;
			char ch = e.KeyChar;
			allowedChar = ch.ToString();
			if (char.IsDigit(e.KeyChar) == false & allowedChar != "." & e.KeyChar != '-') {
				e.KeyChar = '\0';
			}
		}

		 
		/// <summary>
		/// Digits and '.' only; pasted text bypasses the filter and is checked by TryParse and the
		/// range test in btnExec_Click.
		/// </summary>
		private void txtTargetTol_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Let copy, backspace, paste and cut through.
			switch (e.KeyChar) {
				case '\u0003':
				case '\b':
				case '\u0016':
				case '\u0018':
					return;
			}

			// Only accept numeric data, 
			string allowedChar;
			char ch = e.KeyChar;
			allowedChar = ch.ToString();
			// The tolerance accepts no '-', so only non-negative values can be typed.
			if (char.IsDigit(e.KeyChar) == false & allowedChar != ".") {
				e.KeyChar = '\0';
			}
		}

		 
		/// <summary>
		/// Digits and '.' only; MaxLength 6 limits how long a value can be typed.
		/// </summary>
		private void txtMaxMoveDist_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Let copy, backspace, paste and cut through.
			switch (e.KeyChar) {
				case '\u0003':
				case '\b':
				case '\u0016':
				case '\u0018':
					return;
			}

			// Only accept numeric data, 
			string allowedChar;
			char ch = e.KeyChar;
			allowedChar = ch.ToString();
			// The distance accepts no '-', so only non-negative values can be typed.
			if (char.IsDigit(e.KeyChar) == false & allowedChar != ".") {
				e.KeyChar = '\0';
			}
		}

		 
		/// <summary>
		/// Digits only, so the speed is a whole number as int.TryParse in btnExec_Click expects;
		/// MaxLength 3 allows at most three digits.
		/// </summary>
		private void txtRobotSpeed_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Let copy, backspace, paste and cut through.
			switch (e.KeyChar) {
				case '\u0003':
				case '\b':
				case '\u0016':
				case '\u0018':
					return;
			}

			// Only accept numeric data, 
			if (char.IsDigit(e.KeyChar) == false) {
				e.KeyChar = '\0';
			}
		}

		 
		/// <summary>
		/// Same digits-only filter as the speed, for the same int parse.
		/// </summary>
		private void txtRobotAccel_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Let copy, backspace, paste and cut through.
			switch (e.KeyChar) {
				case '\u0003':
				case '\b':
				case '\u0016':
				case '\u0018':
					return;
			}

			// Only accept numeric data, 
			if (char.IsDigit(e.KeyChar) == false) {
				e.KeyChar = '\0';
			}
		}

		 
		private void panCalType_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Control child;

			// If the mouse location is over a disabled control, display the disabled control reason as a tooltip.
			child = panCalType.GetChildAtPoint(e.Location);
			if ((child != null)) {
				// m_currToolTipControl stops the tooltip from being shown again on every mouse
				// move while it is already up.
				if ((!child.Enabled && m_currToolTipControl == null)) {
					// Shows whatever text the tooltip holds for that control.
					string msg = m_toolTips.GetToolTip(child);
					// The tooltip appears at the cursor's X position and 4 scaled pixels below the
					// control.
					m_toolTips.Show(msg, child, e.X - child.Left, child.Height + beldaNor.Utils.ScaleY(4));
					// The first tooltip stays up until the pointer is over no child, even if it
					// moves onto another option.
					m_currToolTipControl = child;	 // Remember that the tooltip is showing.
				}
			} else {
				// Not over a child, so hide the tooltip.
				Control tempCurrToolTipControl = m_currToolTipControl;
				if (tempCurrToolTipControl != null) {
					m_toolTips.Hide(m_currToolTipControl);
					m_currToolTipControl = null;
				}
			}
		}

		 
		/// <summary>
		/// The manual option needs no vision data, so it is always accepted and remembered.
		/// </summary>
		private void optManualTeach_CheckedChanged(object sender, System.EventArgs e)
		{
			// If the control is enabled, then it is an applicable option for the project
			if (optManualTeach.Checked) {
				m_lastCheckedOption = optManualTeach;
			}
		}

		 
		private void optUpwardCam_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checking fails when no fixed upward sequence has an XYU object. Unchecking raises
			// this handler again but does nothing while Checked is false. Re-checking the saved
			// option raises that option's handler, which stores it again.
			if (optUpwardCam.Checked) {
				// For this option to work, there must be at least one sequence with XYU object data
				if (!m_vision.HasFixedUpSeqsWithXYUObj) {
					// The message is built from one caption with a second caption, describing this
					// option, inserted.
					beldaNor.Utils.MsgBox(string.Format(beldaNor.CCaptions.GetCaption(5811), beldaNor.Utils.ParseNewline(beldaNor.CCaptions.GetCaption(5803))));
					// Move back to the last checked button
					optUpwardCam.Checked = false;
					// m_lastCheckedOption must already be set before any camera option can be
					// rejected.
					m_lastCheckedOption.Checked = true;
				} else {
					// Selected control is applicable to projects containing XYU sequences
					m_lastCheckedOption = optUpwardCam;
				}
			}
		}

		 
		private void optUpwardCamNoCalib_CheckedChanged(object sender, System.EventArgs e)
		{
			// Uses the same pixel XYU test as the mobile option, with a different caption inserted
			// in the message.
			if (optUpwardCamNoCalib.Checked) {
				// For this option to work, there must be at least one sequence with XYU object data
				if (!m_vision.HasSeqsWithPixelXYUObj) {
					beldaNor.Utils.MsgBox(string.Format(beldaNor.CCaptions.GetCaption(5811), beldaNor.Utils.ParseNewline(beldaNor.CCaptions.GetCaption(5804))));
					// Move back to the last checked button
					optUpwardCamNoCalib.Checked = false;
					m_lastCheckedOption.Checked = true;
				} else {
					// Selected control is applicable to projects containing XYU sequences
					m_lastCheckedOption = optUpwardCamNoCalib;
				}
			}
		}

		 
		private void optMobileCamera_CheckedChanged(object sender, System.EventArgs e)
		{
			// Rejection works as in optUpwardCam_CheckedChanged: the previous option is checked
			// again.
			if (optMobileCamera.Checked) {
				// For this option to work, there must be at least one sequence with XYU object data
				if (!m_vision.HasSeqsWithPixelXYUObj) {
					beldaNor.Utils.MsgBox(string.Format(beldaNor.CCaptions.GetCaption(5811), beldaNor.Utils.ParseNewline(beldaNor.CCaptions.GetCaption(5805))));
					// Move back to the last checked button
					optMobileCamera.Checked = false;

					m_lastCheckedOption.Checked = true;
				} else {
					// Selected control is applicable to projects containing XYU sequences
					m_lastCheckedOption = optMobileCamera;
				}
			}
		}
		#endregion

	}
	 
}

/*
 * Walks the user through defining a VRT for the current robot. The steps are picking a VRT number,
 * mounting the sensor, choosing a point file and teaching a start and a target point, then an
 * execute page and a finish page. m_step holds the one-based step, and the visible tab is always
 * Tabs[m_step - 1]. InitStepData sets Back, Next and Finish each time the step changes.
 * m_stepsComplete, written by the teach handlers, decides whether Next is allowed on the Define
 * Points and Execute pages. Load must run before any handler, because it creates the point editor,
 * the robot manager dialog and the step flags that the handlers use.
 */
namespace beldaTo
{
    using beldaNor;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinTabControl;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    internal partial class frmVRTWizard : Form
    {
        /// <summary>
        /// Wizard-style tab control with five tabs. Code selects tabs by position in Tabs, never by
        /// key.
        /// </summary>
        private UltraTabControl tabWizard;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private ecGroupBox gboxSelectVRT;
        private ecComboBox cmbVRTNumber;
        private ecLabel lblSelectVRTNumber;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraTabPageControl ultraTabPageControl3;
        private ecGroupBox gboxDefinePoints;
        private ecPictureBox picDefinePoints;
        private UltraTabPageControl ultraTabPageControl4;
        private ecGroupBox gboxFinish;
        private ecLabel lblBoxFinish;
        private ecLabel lblNewDef;
        private ecLabel lblPrevDef;
        private ecLabel lblNewDefLabel;
        private ecLabel lblPrevDefLabel;
        private ecLabel lblVRTDefined;
        private ecButton btnTeachStart;
        private ecButton btnCancel;
        private ecButton btnPrevious;
        private ecButton btnNext;
        private ecButton btnFinish;
        private UltraTabPageControl ultraTabPageControl6;
        private UltraTabPageControl ultraTabPageControl7;
        private ecGroupBox gboxExecute;
        private ecTextBox txtSpeed;
        private ecLabel lblSpeed;
        private ecTextBox txtAccel;
        private ecLabel lblAccel;
        private ecTextBox txtCycles;
        private ecLabel lblCycles;
        private ecButton btnExec;
        private ecTextBox txtParam1;
        private ecGraph graphWithoutVRT;
        private ecGraph graphWithVRT;
        private ecLabel lblWithVRT;
        private ecLabel lblWithoutVRT;
        private ecLabel lblParam2;
        private ecTextBox txtParam2;
        private ecLabel lblParam1;
        private ecRadioButton optManualVRT;
        private ecRadioButton optCalcVRT;
        private ecLabel lblAccelUnits;
        private ecLabel lblSpeedUnits;
        private ecComboBox cmbEndPoint;
        private ecLabel lblTargetPoint;
        private ecComboBox cmbStartPoint;
        private ecLabel lblStartPoint;
        private ecComboBox cmbPointFile;
        private ecLabel lblPointFile;
        private ecButton btnTeachTarget;
        private ecComboBox cmbMotionCmd;
        private ecLabel lblMotionCmd;
        private ecGroupBox gboxVRT;
        private ecGroupBox gboxRobotCycle;
        private UltraTabPageControl ultraTabPageControl5;
        private ecGroupBox gboxMountSensor;
        private ecLabel lblMountMsg;
        private ecRadioButton optEndEffector;
        private ecRadioButton optRobotBase;
        private ecLabel lblVibrationSource;
        private ecPictureBox picMountSensor;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Supplies the project, robots, controller and robot manager. It is set in the constructor
        /// and read from Load onward.
        /// </summary>
        public ecCore AppMain;
        /// <summary>
        /// Step count used as the upper bound for m_step in btnNext_Click.
        /// </summary>
        private static int NUM_OF_STEPS = 6;
        private CPointFile m_currPointFile;        // Points file currently being taught

        private PointF[] m_graphWithoutVRTPoints;  // used to draw the graph
        private PointF[] m_graphWithVRTPoints;     // used to draw the graph
        private ecGraph.CSeries m_graphWithoutVRTSeries;  // used to draw the graph
        private ecGraph.CSeries m_graphWithVRTSeries;     // used to draw the graph
        private bool m_VRTChanged;
        /// <summary>
        /// Starts at 1 in Load. It is replaced when Next leaves step 1, by parsing cmbVRTNumber's
        /// text. That text always parses because the list holds the integers starting at 1.
        /// </summary>
        private int m_VRTNumber;

        /// <summary>
        /// Created empty in Load and attached to the chosen point file, which fills it. The point
        /// lists, the teach handlers and CheckPointsDefined all read points from it by index, and
        /// the teach handlers write them back.
        /// </summary>
        private ecPointEditor m_pointEditor;   // Robot points for VRT
        private CRobot.SVRTData m_prevVRTData;

        /// <summary>
        /// One-based; the visible tab is Tabs[m_step - 1].
        /// </summary>
        private int m_step;                        // The current step in the wizard

        /// <summary>
        /// On Define Points, m_step is 3, so the teach handlers write slot 3. That is the same slot
        /// InitStepData reads for that page.
        /// </summary>
        private bool[] m_stepsComplete;            // Flags for completed wizard steps
        private CRobotPoint[] m_points;    // Points that comprise the VRT
        /// <summary>
        /// Created once in Load and reused by every teach click through ShowDialog. Cancel and
        /// Finish close it through AppMain.RobotManager.
        /// </summary>
        private frmRobotManager m_robotManager;    // Form used to move the robot and teach points
        private int m_robotNumber;                 // Number of the robot being taught

        /// <summary>
        /// AppMain is stored before InitializeComponent runs. All other state is set up later, in
        /// Load.
        /// </summary>
        public frmVRTWizard(ecCore appMain)
        {
            AppMain = appMain;
            InitializeComponent();
        }

        /// <summary>
        /// Releases the designer components container when disposing. The robot manager dialog is
        /// closed by Cancel and Finish, not here.
        /// </summary>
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
        /// Builds the pages and adds them in tab order: Select VRT, Mount Sensor, Define Points,
        /// Execute, Finish. Back, Next, Finish and both Teach buttons start disabled, and
        /// InitStepData and the point handlers turn them on. The execute text boxes start at speed
        /// 10, accel 10 and cycles 1.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinTabControl.UltraTab UltraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab UltraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab UltraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab UltraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab UltraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmVRTWizard));
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxSelectVRT = new beldaNor.ecGroupBox();
            this.cmbVRTNumber = new beldaNor.ecComboBox();
            this.lblSelectVRTNumber = new beldaNor.ecLabel();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxDefinePoints = new beldaNor.ecGroupBox();
            this.btnTeachTarget = new beldaNor.ecButton();
            this.btnTeachStart = new beldaNor.ecButton();
            this.cmbEndPoint = new beldaNor.ecComboBox();
            this.lblTargetPoint = new beldaNor.ecLabel();
            this.cmbStartPoint = new beldaNor.ecComboBox();
            this.lblStartPoint = new beldaNor.ecLabel();
            this.cmbPointFile = new beldaNor.ecComboBox();
            this.lblPointFile = new beldaNor.ecLabel();
            this.picDefinePoints = new beldaNor.ecPictureBox();
            this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxExecute = new beldaNor.ecGroupBox();
            this.gboxRobotCycle = new beldaNor.ecGroupBox();
            this.lblMotionCmd = new beldaNor.ecLabel();
            this.lblAccel = new beldaNor.ecLabel();
            this.cmbMotionCmd = new beldaNor.ecComboBox();
            this.txtAccel = new beldaNor.ecTextBox();
            this.lblSpeed = new beldaNor.ecLabel();
            this.lblAccelUnits = new beldaNor.ecLabel();
            this.txtSpeed = new beldaNor.ecTextBox();
            this.lblSpeedUnits = new beldaNor.ecLabel();
            this.lblCycles = new beldaNor.ecLabel();
            this.txtCycles = new beldaNor.ecTextBox();
            this.gboxVRT = new beldaNor.ecGroupBox();
            this.optCalcVRT = new beldaNor.ecRadioButton();
            this.optManualVRT = new beldaNor.ecRadioButton();
            this.lblParam2 = new beldaNor.ecLabel();
            this.txtParam1 = new beldaNor.ecTextBox();
            this.lblParam1 = new beldaNor.ecLabel();
            this.txtParam2 = new beldaNor.ecTextBox();
            this.lblWithVRT = new beldaNor.ecLabel();
            this.lblWithoutVRT = new beldaNor.ecLabel();
            this.graphWithoutVRT = new beldaNor.ecGraph();
            this.graphWithVRT = new beldaNor.ecGraph();
            this.btnExec = new beldaNor.ecButton();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxFinish = new beldaNor.ecGroupBox();
            this.lblBoxFinish = new beldaNor.ecLabel();
            this.lblNewDef = new beldaNor.ecLabel();
            this.lblPrevDef = new beldaNor.ecLabel();
            this.lblNewDefLabel = new beldaNor.ecLabel();
            this.lblPrevDefLabel = new beldaNor.ecLabel();
            this.lblVRTDefined = new beldaNor.ecLabel();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.tabWizard = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.btnCancel = new beldaNor.ecButton();
            this.btnPrevious = new beldaNor.ecButton();
            this.btnNext = new beldaNor.ecButton();
            this.btnFinish = new beldaNor.ecButton();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxMountSensor = new beldaNor.ecGroupBox();
            this.picMountSensor = new beldaNor.ecPictureBox();
            this.lblVibrationSource = new beldaNor.ecLabel();
            this.optRobotBase = new beldaNor.ecRadioButton();
            this.optEndEffector = new beldaNor.ecRadioButton();
            this.lblMountMsg = new beldaNor.ecLabel();
            this.ultraTabPageControl1.SuspendLayout();
            this.gboxSelectVRT.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.gboxDefinePoints.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDefinePoints)).BeginInit();
            this.ultraTabPageControl7.SuspendLayout();
            this.gboxExecute.SuspendLayout();
            this.gboxRobotCycle.SuspendLayout();
            this.gboxVRT.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.gboxFinish.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabWizard)).BeginInit();
            this.tabWizard.SuspendLayout();
            this.ultraTabPageControl5.SuspendLayout();
            this.gboxMountSensor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMountSensor)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.gboxSelectVRT);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(572, 388);
            // 
            // gboxSelectVRT
            // 
            this.gboxSelectVRT.Controls.Add(this.cmbVRTNumber);
            this.gboxSelectVRT.Controls.Add(this.lblSelectVRTNumber);
            this.gboxSelectVRT.Location = new System.Drawing.Point(0, 0);
            this.gboxSelectVRT.Name = "gboxSelectVRT";
            this.gboxSelectVRT.Size = new System.Drawing.Size(564, 384);
            this.gboxSelectVRT.TabIndex = 0;
            this.gboxSelectVRT.TabStop = false;
            this.gboxSelectVRT.Text = "Step 1: Select VRT Number";
            // 
            // cmbVRTNumber
            // 
            this.cmbVRTNumber.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbVRTNumber.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbVRTNumber.FormattingEnabled = true;
            this.cmbVRTNumber.IgnoreSelectionChange = false;
            this.cmbVRTNumber.Location = new System.Drawing.Point(324, 156);
            this.cmbVRTNumber.Name = "cmbVRTNumber";
            this.cmbVRTNumber.Size = new System.Drawing.Size(44, 21);
            this.cmbVRTNumber.TabIndex = 1;
            // 
            // lblSelectVRTNumber
            // 
            this.lblSelectVRTNumber.AutoSize = true;
            this.lblSelectVRTNumber.Location = new System.Drawing.Point(172, 160);
            this.lblSelectVRTNumber.Name = "lblSelectVRTNumber";
            this.lblSelectVRTNumber.Size = new System.Drawing.Size(147, 13);
            this.lblSelectVRTNumber.TabIndex = 0;
            this.lblSelectVRTNumber.Text = "&Select VRT number to define:";
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.gboxDefinePoints);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(572, 388);
            // 
            // gboxDefinePoints
            // 
            this.gboxDefinePoints.Controls.Add(this.btnTeachTarget);
            this.gboxDefinePoints.Controls.Add(this.btnTeachStart);
            this.gboxDefinePoints.Controls.Add(this.cmbEndPoint);
            this.gboxDefinePoints.Controls.Add(this.lblTargetPoint);
            this.gboxDefinePoints.Controls.Add(this.cmbStartPoint);
            this.gboxDefinePoints.Controls.Add(this.lblStartPoint);
            this.gboxDefinePoints.Controls.Add(this.cmbPointFile);
            this.gboxDefinePoints.Controls.Add(this.lblPointFile);
            this.gboxDefinePoints.Controls.Add(this.picDefinePoints);
            this.gboxDefinePoints.Location = new System.Drawing.Point(0, 0);
            this.gboxDefinePoints.Name = "gboxDefinePoints";
            this.gboxDefinePoints.Size = new System.Drawing.Size(564, 384);
            this.gboxDefinePoints.TabIndex = 1;
            this.gboxDefinePoints.TabStop = false;
            this.gboxDefinePoints.Text = "Step 3: Define points";
            // 
            // btnTeachTarget
            // 
            this.btnTeachTarget.CaptionID = 1645;
            this.btnTeachTarget.Enabled = false;
            this.btnTeachTarget.Location = new System.Drawing.Point(388, 312);
            this.btnTeachTarget.Name = "btnTeachTarget";
            this.btnTeachTarget.Size = new System.Drawing.Size(80, 24);
            this.btnTeachTarget.TabIndex = 9;
            this.btnTeachTarget.Text = "Teach...";
            this.btnTeachTarget.UseVisualStyleBackColor = true;
            this.btnTeachTarget.Click += new System.EventHandler(this.btnTeachTarget_Click);
            // 
            // btnTeachStart
            // 
            this.btnTeachStart.CaptionID = 1645;
            this.btnTeachStart.Enabled = false;
            this.btnTeachStart.Location = new System.Drawing.Point(388, 268);
            this.btnTeachStart.Name = "btnTeachStart";
            this.btnTeachStart.Size = new System.Drawing.Size(80, 24);
            this.btnTeachStart.TabIndex = 3;
            this.btnTeachStart.Text = "Teach...";
            this.btnTeachStart.UseVisualStyleBackColor = true;
            this.btnTeachStart.Click += new System.EventHandler(this.btnTeachStart_Click);
            // 
            // cmbEndPoint
            // 
            this.cmbEndPoint.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbEndPoint.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbEndPoint.FormattingEnabled = true;
            this.cmbEndPoint.IgnoreSelectionChange = false;
            this.cmbEndPoint.Location = new System.Drawing.Point(164, 316);
            this.cmbEndPoint.Name = "cmbEndPoint";
            this.cmbEndPoint.Size = new System.Drawing.Size(208, 21);
            this.cmbEndPoint.TabIndex = 8;
            this.cmbEndPoint.SelectedIndexChanged += new System.EventHandler(this.cmbEndPoint_SelectedIndexChanged);
            // 
            // lblTargetPoint
            // 
            this.lblTargetPoint.AutoSize = true;
            this.lblTargetPoint.Location = new System.Drawing.Point(96, 320);
            this.lblTargetPoint.Name = "lblTargetPoint";
            this.lblTargetPoint.Size = new System.Drawing.Size(68, 13);
            this.lblTargetPoint.TabIndex = 7;
            this.lblTargetPoint.Text = "Target Point:";
            // 
            // cmbStartPoint
            // 
            this.cmbStartPoint.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbStartPoint.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbStartPoint.FormattingEnabled = true;
            this.cmbStartPoint.IgnoreSelectionChange = false;
            this.cmbStartPoint.Location = new System.Drawing.Point(164, 272);
            this.cmbStartPoint.Name = "cmbStartPoint";
            this.cmbStartPoint.Size = new System.Drawing.Size(208, 21);
            this.cmbStartPoint.TabIndex = 6;
            this.cmbStartPoint.SelectedIndexChanged += new System.EventHandler(this.cmbStartPoint_SelectedIndexChanged);
            // 
            // lblStartPoint
            // 
            this.lblStartPoint.AutoSize = true;
            this.lblStartPoint.Location = new System.Drawing.Point(96, 276);
            this.lblStartPoint.Name = "lblStartPoint";
            this.lblStartPoint.Size = new System.Drawing.Size(59, 13);
            this.lblStartPoint.TabIndex = 5;
            this.lblStartPoint.Text = "Start Point:";
            // 
            // cmbPointFile
            // 
            this.cmbPointFile.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbPointFile.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPointFile.FormattingEnabled = true;
            this.cmbPointFile.IgnoreSelectionChange = false;
            this.cmbPointFile.Location = new System.Drawing.Point(164, 228);
            this.cmbPointFile.Name = "cmbPointFile";
            this.cmbPointFile.Size = new System.Drawing.Size(148, 21);
            this.cmbPointFile.TabIndex = 4;
            this.cmbPointFile.SelectedIndexChanged += new System.EventHandler(this.cmbPointFile_SelectedIndexChanged);
            // 
            // lblPointFile
            // 
            this.lblPointFile.AutoSize = true;
            this.lblPointFile.Location = new System.Drawing.Point(96, 232);
            this.lblPointFile.Name = "lblPointFile";
            this.lblPointFile.Size = new System.Drawing.Size(53, 13);
            this.lblPointFile.TabIndex = 3;
            this.lblPointFile.Text = "Point File:";
            // 
            // picDefinePoints
            // 
            this.picDefinePoints.BackColor = Color.White;
            this.picDefinePoints.BorderStyle = BorderStyle.Fixed3D;
            this.picDefinePoints.Location = new System.Drawing.Point(120, 40);
            this.picDefinePoints.Name = "picDefinePoints";
            this.picDefinePoints.Size = new System.Drawing.Size(320, 160);
            this.picDefinePoints.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picDefinePoints.TabIndex = 2;
            this.picDefinePoints.TabStop = false;
            // 
            // ultraTabPageControl7
            // 
            this.ultraTabPageControl7.Controls.Add(this.gboxExecute);
            this.ultraTabPageControl7.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl7.Name = "ultraTabPageControl7";
            this.ultraTabPageControl7.Size = new System.Drawing.Size(572, 388);
            // 
            // gboxExecute
            // 
            this.gboxExecute.Controls.Add(this.gboxRobotCycle);
            this.gboxExecute.Controls.Add(this.gboxVRT);
            this.gboxExecute.Controls.Add(this.lblWithVRT);
            this.gboxExecute.Controls.Add(this.lblWithoutVRT);
            this.gboxExecute.Controls.Add(this.graphWithoutVRT);
            this.gboxExecute.Controls.Add(this.graphWithVRT);
            this.gboxExecute.Controls.Add(this.btnExec);
            this.gboxExecute.Location = new System.Drawing.Point(0, 0);
            this.gboxExecute.Name = "gboxExecute";
            this.gboxExecute.Size = new System.Drawing.Size(564, 384);
            this.gboxExecute.TabIndex = 0;
            this.gboxExecute.TabStop = false;
            this.gboxExecute.Text = "Step 4: Execute analysis cycle";
            // 
            // gboxRobotCycle
            // 
            this.gboxRobotCycle.Controls.Add(this.txtSpeed);
            this.gboxRobotCycle.Controls.Add(this.txtAccel);
            this.gboxRobotCycle.Controls.Add(this.lblMotionCmd);
            this.gboxRobotCycle.Controls.Add(this.lblAccel);
            this.gboxRobotCycle.Controls.Add(this.cmbMotionCmd);
            this.gboxRobotCycle.Controls.Add(this.lblSpeed);
            this.gboxRobotCycle.Controls.Add(this.lblAccelUnits);
            this.gboxRobotCycle.Controls.Add(this.lblSpeedUnits);
            this.gboxRobotCycle.Controls.Add(this.lblCycles);
            this.gboxRobotCycle.Controls.Add(this.txtCycles);
            this.gboxRobotCycle.Location = new System.Drawing.Point(16, 20);
            this.gboxRobotCycle.Name = "gboxRobotCycle";
            this.gboxRobotCycle.Size = new System.Drawing.Size(220, 120);
            this.gboxRobotCycle.TabIndex = 23;
            this.gboxRobotCycle.TabStop = false;
            this.gboxRobotCycle.Text = "Robot Cycle";
            // 
            // lblMotionCmd
            // 
            this.lblMotionCmd.AutoSize = true;
            this.lblMotionCmd.Location = new System.Drawing.Point(12, 24);
            this.lblMotionCmd.Name = "lblMotionCmd";
            this.lblMotionCmd.Size = new System.Drawing.Size(92, 13);
            this.lblMotionCmd.TabIndex = 0;
            this.lblMotionCmd.Text = "Motion Command:";
            // 
            // lblAccel
            // 
            this.lblAccel.AutoSize = true;
            this.lblAccel.Location = new System.Drawing.Point(120, 88);
            this.lblAccel.Name = "lblAccel";
            this.lblAccel.Size = new System.Drawing.Size(37, 13);
            this.lblAccel.TabIndex = 5;
            this.lblAccel.Text = "Accel:";
            // 
            // cmbMotionCmd
            // 
            this.cmbMotionCmd.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbMotionCmd.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbMotionCmd.FormattingEnabled = true;
            this.cmbMotionCmd.IgnoreSelectionChange = false;
            this.cmbMotionCmd.Location = new System.Drawing.Point(104, 20);
            this.cmbMotionCmd.Name = "cmbMotionCmd";
            this.cmbMotionCmd.Size = new System.Drawing.Size(84, 21);
            this.cmbMotionCmd.TabIndex = 1;
            // 
            // txtAccel
            // 
            this.txtAccel.Location = new System.Drawing.Point(156, 84);
            this.txtAccel.MaxLength = 3;
            this.txtAccel.Name = "txtAccel";
            this.txtAccel.Size = new System.Drawing.Size(36, 20);
            this.txtAccel.TabIndex = 6;
            this.txtAccel.Text = "10";
            // 
            // lblSpeed
            // 
            this.lblSpeed.AutoSize = true;
            this.lblSpeed.Location = new System.Drawing.Point(12, 88);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(41, 13);
            this.lblSpeed.TabIndex = 2;
            this.lblSpeed.Text = "Speed:";
            // 
            // lblAccelUnits
            // 
            this.lblAccelUnits.AutoSize = true;
            this.lblAccelUnits.Location = new System.Drawing.Point(196, 88);
            this.lblAccelUnits.Name = "lblAccelUnits";
            this.lblAccelUnits.Size = new System.Drawing.Size(15, 13);
            this.lblAccelUnits.TabIndex = 7;
            this.lblAccelUnits.Text = "%";
            // 
            // txtSpeed
            // 
            this.txtSpeed.Location = new System.Drawing.Point(52, 84);
            this.txtSpeed.MaxLength = 3;
            this.txtSpeed.Name = "txtSpeed";
            this.txtSpeed.Size = new System.Drawing.Size(36, 20);
            this.txtSpeed.TabIndex = 3;
            this.txtSpeed.Text = "10";
            // 
            // lblSpeedUnits
            // 
            this.lblSpeedUnits.AutoSize = true;
            this.lblSpeedUnits.Location = new System.Drawing.Point(92, 88);
            this.lblSpeedUnits.Name = "lblSpeedUnits";
            this.lblSpeedUnits.Size = new System.Drawing.Size(15, 13);
            this.lblSpeedUnits.TabIndex = 4;
            this.lblSpeedUnits.Text = "%";
            // 
            // lblCycles
            // 
            this.lblCycles.AutoSize = true;
            this.lblCycles.Location = new System.Drawing.Point(12, 56);
            this.lblCycles.Name = "lblCycles";
            this.lblCycles.Size = new System.Drawing.Size(41, 13);
            this.lblCycles.TabIndex = 8;
            this.lblCycles.Text = "Cycles:";
            // 
            // txtCycles
            // 
            this.txtCycles.Location = new System.Drawing.Point(56, 52);
            this.txtCycles.MaxLength = 3;
            this.txtCycles.Name = "txtCycles";
            this.txtCycles.Size = new System.Drawing.Size(36, 20);
            this.txtCycles.TabIndex = 9;
            this.txtCycles.Text = "1";
            // 
            // gboxVRT
            // 
            this.gboxVRT.Controls.Add(this.optCalcVRT);
            this.gboxVRT.Controls.Add(this.optManualVRT);
            this.gboxVRT.Controls.Add(this.lblParam2);
            this.gboxVRT.Controls.Add(this.txtParam1);
            this.gboxVRT.Controls.Add(this.lblParam1);
            this.gboxVRT.Controls.Add(this.txtParam2);
            this.gboxVRT.Location = new System.Drawing.Point(248, 20);
            this.gboxVRT.Name = "gboxVRT";
            this.gboxVRT.Size = new System.Drawing.Size(224, 120);
            this.gboxVRT.TabIndex = 22;
            this.gboxVRT.TabStop = false;
            this.gboxVRT.Text = "VRT";
            // 
            // optCalcVRT
            // 
            this.optCalcVRT.AutoSize = true;
            this.optCalcVRT.Checked = true;
            this.optCalcVRT.Location = new System.Drawing.Point(12, 28);
            this.optCalcVRT.Name = "optCalcVRT";
            this.optCalcVRT.Size = new System.Drawing.Size(149, 17);
            this.optCalcVRT.TabIndex = 10;
            this.optCalcVRT.TabStop = true;
            this.optCalcVRT.Text = "Calculate VRT parameters";
            this.optCalcVRT.UseVisualStyleBackColor = true;
            this.optCalcVRT.CheckedChanged += new System.EventHandler(this.optCalcVRT_CheckedChanged);
            // 
            // optManualVRT
            // 
            this.optManualVRT.AutoSize = true;
            this.optManualVRT.Location = new System.Drawing.Point(12, 52);
            this.optManualVRT.Name = "optManualVRT";
            this.optManualVRT.Size = new System.Drawing.Size(207, 17);
            this.optManualVRT.TabIndex = 11;
            this.optManualVRT.Text = "Use manually entered VRT parameters";
            this.optManualVRT.UseVisualStyleBackColor = true;
            this.optManualVRT.CheckedChanged += new System.EventHandler(this.optManualVRT_CheckedChanged);
            // 
            // lblParam2
            // 
            this.lblParam2.AutoSize = true;
            this.lblParam2.Location = new System.Drawing.Point(104, 88);
            this.lblParam2.Name = "lblParam2";
            this.lblParam2.Size = new System.Drawing.Size(49, 13);
            this.lblParam2.TabIndex = 15;
            this.lblParam2.Text = "Param 2:";
            // 
            // txtParam1
            // 
            this.txtParam1.Location = new System.Drawing.Point(64, 84);
            this.txtParam1.MaxLength = 3;
            this.txtParam1.Name = "txtParam1";
            this.txtParam1.Size = new System.Drawing.Size(36, 20);
            this.txtParam1.TabIndex = 14;
            this.txtParam1.Text = "10";
            // 
            // lblParam1
            // 
            this.lblParam1.AutoSize = true;
            this.lblParam1.Location = new System.Drawing.Point(12, 88);
            this.lblParam1.Name = "lblParam1";
            this.lblParam1.Size = new System.Drawing.Size(49, 13);
            this.lblParam1.TabIndex = 12;
            this.lblParam1.Text = "Param 1:";
            // 
            // txtParam2
            // 
            this.txtParam2.Location = new System.Drawing.Point(156, 84);
            this.txtParam2.MaxLength = 3;
            this.txtParam2.Name = "txtParam2";
            this.txtParam2.Size = new System.Drawing.Size(36, 20);
            this.txtParam2.TabIndex = 16;
            this.txtParam2.Text = "0";
            // 
            // lblWithVRT
            // 
            this.lblWithVRT.AutoSize = true;
            this.lblWithVRT.Location = new System.Drawing.Point(292, 152);
            this.lblWithVRT.Name = "lblWithVRT";
            this.lblWithVRT.Size = new System.Drawing.Size(98, 13);
            this.lblWithVRT.TabIndex = 20;
            this.lblWithVRT.Text = "Vibration with VRT:";
            // 
            // lblWithoutVRT
            // 
            this.lblWithoutVRT.AutoSize = true;
            this.lblWithoutVRT.Location = new System.Drawing.Point(16, 152);
            this.lblWithoutVRT.Name = "lblWithoutVRT";
            this.lblWithoutVRT.Size = new System.Drawing.Size(113, 13);
            this.lblWithoutVRT.TabIndex = 18;
            this.lblWithoutVRT.Text = "Vibration without VRT:";
            // 
            // graphWithoutVRT
            // 
            this.graphWithoutVRT.BackColor = Color.White;
            this.graphWithoutVRT.BorderStyle = BorderStyle.Fixed3D;
            this.graphWithoutVRT.GridColor = Color.LightGray;
            this.graphWithoutVRT.Location = new System.Drawing.Point(16, 168);
            this.graphWithoutVRT.Name = "graphWithoutVRT";
            this.graphWithoutVRT.Size = new System.Drawing.Size(256, 192);
            this.graphWithoutVRT.TabIndex = 19;
            this.graphWithoutVRT.Title = "Graph Title";
            // 
            // graphWithVRT
            // 
            this.graphWithVRT.BackColor = Color.White;
            this.graphWithVRT.BorderStyle = BorderStyle.Fixed3D;
            this.graphWithVRT.GridColor = Color.LightGray;
            this.graphWithVRT.Location = new System.Drawing.Point(292, 168);
            this.graphWithVRT.Name = "graphWithVRT";
            this.graphWithVRT.Size = new System.Drawing.Size(256, 192);
            this.graphWithVRT.TabIndex = 21;
            this.graphWithVRT.Title = "Graph Title";
            // 
            // btnExec
            // 
            this.btnExec.Location = new System.Drawing.Point(484, 56);
            this.btnExec.Name = "btnExec";
            this.btnExec.Size = new System.Drawing.Size(68, 24);
            this.btnExec.TabIndex = 17;
            this.btnExec.Text = "Execute";
            this.btnExec.UseVisualStyleBackColor = true;
            this.btnExec.Click += new System.EventHandler(this.btnExec_Click);
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.gboxFinish);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(572, 388);
            // 
            // gboxFinish
            // 
            this.gboxFinish.CaptionID = 1892;
            this.gboxFinish.Controls.Add(this.lblBoxFinish);
            this.gboxFinish.Controls.Add(this.lblNewDef);
            this.gboxFinish.Controls.Add(this.lblPrevDef);
            this.gboxFinish.Controls.Add(this.lblNewDefLabel);
            this.gboxFinish.Controls.Add(this.lblPrevDefLabel);
            this.gboxFinish.Controls.Add(this.lblVRTDefined);
            this.gboxFinish.Location = new System.Drawing.Point(0, 0);
            this.gboxFinish.Name = "gboxFinish";
            this.gboxFinish.Size = new System.Drawing.Size(564, 384);
            this.gboxFinish.TabIndex = 0;
            this.gboxFinish.TabStop = false;
            this.gboxFinish.Text = "Finish";
            // 
            // lblBoxFinish
            // 
            this.lblBoxFinish.CaptionID = 1550;
            this.lblBoxFinish.Location = new System.Drawing.Point(96, 228);
            this.lblBoxFinish.Name = "lblBoxFinish";
            this.lblBoxFinish.Size = new System.Drawing.Size(368, 48);
            this.lblBoxFinish.TabIndex = 5;
            this.lblBoxFinish.Text = "Click Finish to save the new definition or click Cancel";
            this.lblBoxFinish.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblNewDef
            // 
            this.lblNewDef.AutoSize = true;
            this.lblNewDef.Location = new System.Drawing.Point(304, 152);
            this.lblNewDef.Name = "lblNewDef";
            this.lblNewDef.Size = new System.Drawing.Size(37, 13);
            this.lblNewDef.TabIndex = 4;
            this.lblNewDef.Text = "20, 20";
            // 
            // lblPrevDef
            // 
            this.lblPrevDef.AutoSize = true;
            this.lblPrevDef.Location = new System.Drawing.Point(304, 120);
            this.lblPrevDef.Name = "lblPrevDef";
            this.lblPrevDef.Size = new System.Drawing.Size(37, 13);
            this.lblPrevDef.TabIndex = 3;
            this.lblPrevDef.Text = "10, 10";
            // 
            // lblNewDefLabel
            // 
            this.lblNewDefLabel.AutoSize = true;
            this.lblNewDefLabel.CaptionID = 1549;
            this.lblNewDefLabel.Location = new System.Drawing.Point(192, 152);
            this.lblNewDefLabel.Name = "lblNewDefLabel";
            this.lblNewDefLabel.Size = new System.Drawing.Size(79, 13);
            this.lblNewDefLabel.TabIndex = 2;
            this.lblNewDefLabel.Text = "New Definition:";
            // 
            // lblPrevDefLabel
            // 
            this.lblPrevDefLabel.AutoSize = true;
            this.lblPrevDefLabel.CaptionID = 1548;
            this.lblPrevDefLabel.Location = new System.Drawing.Point(192, 120);
            this.lblPrevDefLabel.Name = "lblPrevDefLabel";
            this.lblPrevDefLabel.Size = new System.Drawing.Size(98, 13);
            this.lblPrevDefLabel.TabIndex = 1;
            this.lblPrevDefLabel.Text = "Previous Definition:";
            // 
            // lblVRTDefined
            // 
            this.lblVRTDefined.Location = new System.Drawing.Point(116, 68);
            this.lblVRTDefined.Name = "lblVRTDefined";
            this.lblVRTDefined.Size = new System.Drawing.Size(316, 24);
            this.lblVRTDefined.TabIndex = 0;
            this.lblVRTDefined.Text = "VRT xx has been sucessfully defined";
            this.lblVRTDefined.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // ultraTabPageControl6
            // 
            this.ultraTabPageControl6.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            this.ultraTabPageControl6.Size = new System.Drawing.Size(572, 388);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(572, 388);
            // 
            // tabWizard
            // 
            this.tabWizard.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabWizard.Controls.Add(this.ultraTabPageControl1);
            this.tabWizard.Controls.Add(this.ultraTabPageControl3);
            this.tabWizard.Controls.Add(this.ultraTabPageControl4);
            this.tabWizard.Controls.Add(this.ultraTabPageControl7);
            this.tabWizard.Controls.Add(this.ultraTabPageControl5);
            this.tabWizard.Location = new System.Drawing.Point(8, 8);
            this.tabWizard.Name = "tabWizard";
            this.tabWizard.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabWizard.Size = new System.Drawing.Size(572, 388);
            this.tabWizard.Style = UltraTabControlStyle.Wizard;
            this.tabWizard.TabIndex = 22;
            UltraTab1.Key = "SelectVRT";
            UltraTab1.TabPage = this.ultraTabPageControl1;
            UltraTab1.Text = "Select VRT";
            UltraTab2.Key = "MountSensor";
            UltraTab2.TabPage = this.ultraTabPageControl5;
            UltraTab2.Text = "Mount Sensor";
            UltraTab3.Key = "DefinePoints";
            UltraTab3.TabPage = this.ultraTabPageControl3;
            UltraTab3.Text = "Define Points";
            UltraTab4.Key = "Execute";
            UltraTab4.TabPage = this.ultraTabPageControl7;
            UltraTab4.Text = "Execute";
            UltraTab5.Key = "Finish";
            UltraTab5.TabPage = this.ultraTabPageControl4;
            UltraTab5.Text = "Finish";
            this.tabWizard.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            UltraTab1,
            UltraTab2,
            UltraTab3,
            UltraTab4,
            UltraTab5});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(572, 388);
            // 
            // btnCancel
            // 
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new System.Drawing.Point(160, 400);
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
            this.btnPrevious.Location = new System.Drawing.Point(276, 400);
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
            this.btnNext.Location = new System.Drawing.Point(372, 400);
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
            this.btnFinish.Location = new System.Drawing.Point(488, 400);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(80, 24);
            this.btnFinish.TabIndex = 3;
            this.btnFinish.Text = "Finish";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.gboxMountSensor);
            this.ultraTabPageControl5.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(572, 388);
            // 
            // gboxMountSensor
            // 
            this.gboxMountSensor.Controls.Add(this.lblMountMsg);
            this.gboxMountSensor.Controls.Add(this.optEndEffector);
            this.gboxMountSensor.Controls.Add(this.optRobotBase);
            this.gboxMountSensor.Controls.Add(this.lblVibrationSource);
            this.gboxMountSensor.Controls.Add(this.picMountSensor);
            this.gboxMountSensor.Location = new System.Drawing.Point(0, 0);
            this.gboxMountSensor.Name = "gboxMountSensor";
            this.gboxMountSensor.Size = new System.Drawing.Size(564, 384);
            this.gboxMountSensor.TabIndex = 0;
            this.gboxMountSensor.TabStop = false;
            this.gboxMountSensor.Text = "Step 2: Mount sensor";
            // 
            // picMountSensor
            // 
            this.picMountSensor.BackColor = Color.White;
            this.picMountSensor.BorderStyle = BorderStyle.Fixed3D;
            this.picMountSensor.Location = new System.Drawing.Point(44, 108);
            this.picMountSensor.Name = "picMountSensor";
            this.picMountSensor.Size = new System.Drawing.Size(480, 244);
            this.picMountSensor.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picMountSensor.TabIndex = 3;
            this.picMountSensor.TabStop = false;
            // 
            // lblVibrationSource
            // 
            this.lblVibrationSource.AutoSize = true;
            this.lblVibrationSource.Location = new System.Drawing.Point(40, 32);
            this.lblVibrationSource.Name = "lblVibrationSource";
            this.lblVibrationSource.Size = new System.Drawing.Size(86, 13);
            this.lblVibrationSource.TabIndex = 4;
            this.lblVibrationSource.Text = "Vibration source:";
            // 
            // optRobotBase
            // 
            this.optRobotBase.AutoSize = true;
            this.optRobotBase.Checked = true;
            this.optRobotBase.Location = new System.Drawing.Point(136, 32);
            this.optRobotBase.Name = "optRobotBase";
            this.optRobotBase.Size = new System.Drawing.Size(80, 17);
            this.optRobotBase.TabIndex = 5;
            this.optRobotBase.TabStop = true;
            this.optRobotBase.Text = "Robot base";
            this.optRobotBase.UseVisualStyleBackColor = true;
            // 
            // optEndEffector
            // 
            this.optEndEffector.AutoSize = true;
            this.optEndEffector.Location = new System.Drawing.Point(228, 32);
            this.optEndEffector.Name = "optEndEffector";
            this.optEndEffector.Size = new System.Drawing.Size(114, 17);
            this.optEndEffector.TabIndex = 6;
            this.optEndEffector.Text = "Robot end effector";
            this.optEndEffector.UseVisualStyleBackColor = true;
            // 
            // lblMountMsg
            // 
            this.lblMountMsg.Location = new System.Drawing.Point(44, 72);
            this.lblMountMsg.Name = "lblMountMsg";
            this.lblMountMsg.Size = new System.Drawing.Size(472, 28);
            this.lblMountMsg.TabIndex = 7;
            this.lblMountMsg.Text = "Mount the vibration sensor as shown below";
            // 
            // frmVRTWizard
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(580, 432);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.tabWizard);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)(resources.GetObject("$this.Icon"));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVRTWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "VRT Wizard";
            this.Load += new System.EventHandler(this.frmVRTWizard_Load);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.gboxSelectVRT.ResumeLayout(false);
            this.gboxSelectVRT.PerformLayout();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.gboxDefinePoints.ResumeLayout(false);
            this.gboxDefinePoints.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDefinePoints)).EndInit();
            this.ultraTabPageControl7.ResumeLayout(false);
            this.gboxExecute.ResumeLayout(false);
            this.gboxExecute.PerformLayout();
            this.gboxRobotCycle.ResumeLayout(false);
            this.gboxRobotCycle.PerformLayout();
            this.gboxVRT.ResumeLayout(false);
            this.gboxVRT.PerformLayout();
            this.ultraTabPageControl4.ResumeLayout(false);
            this.gboxFinish.ResumeLayout(false);
            this.gboxFinish.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabWizard)).EndInit();
            this.tabWizard.ResumeLayout(false);
            this.ultraTabPageControl5.ResumeLayout(false);
            this.gboxMountSensor.ResumeLayout(false);
            this.gboxMountSensor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMountSensor)).EndInit();
            this.ResumeLayout(false);
        }

        private void optCalcVRT_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void optManualVRT_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void btnExec_Click(object sender, EventArgs e)
        {
        }

        private void cmbPointFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo only lists files whose robot number matched the current robot at Load, so
            // a match here belongs to that robot.
            var pointFiles = AppMain.Project.PointFiles;
            // Point files are matched on exact file name. If nothing matches, the previously
            // selected file stays current.
            var pointFile = pointFiles.Find(file => file.FileName == cmbPointFile.Text);
            if ( pointFile != null )
                m_currPointFile = pointFile;
            // The file is attached to the wizard's point editor before loading, so Load fills the
            // points that the point lists and teach buttons read.
            m_currPointFile.PointEditor = m_pointEditor;
            m_currPointFile.Load();
            // Changing file clears both point selections below, so Next stays off until both
            // points are chosen and taught again.
            btnNext.Enabled = false;

            // Passing false to FillPointList is what leaves both lists with no selection after a
            // file change.
            FillPointList(cmbStartPoint, false);
            FillPointList(cmbEndPoint, false);
            // No point is selected now, so there is nothing to teach. The point combo handlers
            // re-enable these buttons once a point is picked.
            btnTeachStart.Enabled = false;
            btnTeachTarget.Enabled = false;
        }

        private void cmbStartPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnNext.Enabled = CheckPointsDefined();
            // Teach is offered for any selected point, taught or not. Picking two points that the
            // file already has taught enables Next without any teaching.
            btnTeachStart.Enabled = cmbStartPoint.SelectedIndex >= 0;
        }

        private void cmbEndPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnNext.Enabled = CheckPointsDefined();
            btnTeachTarget.Enabled = cmbEndPoint.SelectedIndex >= 0;
        }

        private void btnTeachStart_Click(object sender, EventArgs e)
        {
            // The button is enabled only while the start combo has a selection, so idx is not -1
            // here.
            int idx = cmbStartPoint.SelectedIndex;
            // The point is fetched before the robot dialog opens and is filled in only if the user
            // confirms with OK.
            var currPoint = m_pointEditor.get_Points(idx);
            m_robotManager.lblPrompt.Text = "Teach start point";
            if ( m_robotManager.ShowDialog() == DialogResult.OK )
            {
                // The robot's current position is written into currPoint. The point is then stored
                // back through set_Points, so the editor sees the taught value.
                AppMain.Controller.GetCurrPos(m_robotNumber, 0, 0, 0, currPoint);
                currPoint.Defined = true;
                m_pointEditor.set_Points(idx, currPoint);
                // Next depends on both points, so teaching one point alone leaves this step
                // incomplete.
                m_stepsComplete[m_step] = CheckPointsDefined();
                btnNext.Enabled = m_stepsComplete[m_step];
                // The list is rebuilt so the new point shows its taught name. Passing true keeps
                // the start selection on the same point.
                FillPointList(cmbStartPoint, true);
            }
        }

        private void btnTeachTarget_Click(object sender, EventArgs e)
        {
            int idx = cmbEndPoint.SelectedIndex;
            // Mirrors btnTeachStart_Click for the target point.
            var currPoint = m_pointEditor.get_Points(idx);
            m_robotManager.lblPrompt.Text = "Teach target point";
            if ( m_robotManager.ShowDialog() == DialogResult.OK )
            {
                AppMain.Controller.GetCurrPos(m_robotNumber, 0, 0, 0, currPoint);
                currPoint.Defined = true;
                m_pointEditor.set_Points(idx, currPoint);
                // On Define Points this writes m_stepsComplete[3], so returning to this page later
                // keeps Next on.
                m_stepsComplete[m_step] = CheckPointsDefined();
                btnNext.Enabled = m_stepsComplete[m_step];
                FillPointList(cmbEndPoint, true);
            }
        }

        /// <summary>
        /// Both combos must have a selection and both selected points must be taught. Start and
        /// target may be the same index.
        /// </summary>
        private bool CheckPointsDefined()
        {
            // The index checks come first and && short-circuits, so get_Points is only called with
            // a real selection and never with -1.
            return  (cmbStartPoint.SelectedIndex >= 0) && 
                    (cmbEndPoint.SelectedIndex >= 0) &&
                    m_pointEditor.get_Points(cmbStartPoint.SelectedIndex).Defined && 
                    m_pointEditor.get_Points(cmbEndPoint.SelectedIndex).Defined;
        }

        private void FillPointList(ecComboBox cmbPoints, bool preserveSelection)
        {
            string pointLabel = CCaptions.GetCaption(3053);
            // Clearing the items drops the selection, so the old index is saved first. The rebuilt
            // list has the same MAX_POINTS entries in the same order, so that index still refers
            // to the same point.
            int oldIdx = cmbPoints.SelectedIndex;
            cmbPoints.Items.Clear();
            for ( int i = 0, loopTo = ecPointEditor.MAX_POINTS - 1; i <= loopTo; i++ )
            {
                var currPoint = m_pointEditor.get_Points(i);
                // Items are named P0, P1 and so on. Untaught points get caption 3053 appended, and
                // taught points get their label if they have one. For example, a taught point 3
                // labelled Home reads "P3 - Home".
                string pointName = $"P{i}";
                if ( !currPoint.Defined )
                    pointName += " - " + pointLabel;
                else if ( !string.IsNullOrEmpty(currPoint.Label) )
                    pointName += " - " + currPoint.Label;
                // Each item carries its point index i, so list position and point number stay the
                // same.
                var listItem = new SListItem(pointName, i);
                cmbPoints.Items.Add(listItem);
            }

            // Example: teaching P2 as start gives oldIdx 2, and the rebuilt list selects P2 again.
            // With false, or with no earlier selection, the list is left with nothing selected.
            if ( preserveSelection && oldIdx >= 0 )
                cmbPoints.SelectedIndex = oldIdx;
        }

        private void frmVRTWizard_Load(object sender, EventArgs e)
        {
            // Makes Esc trigger btnCancel's Click, so Esc runs the same cleanup as the Cancel
            // button.
            CancelButton = btnCancel;
            CCaptions.LoadCaptions(Controls);

            // The robot number filters the point file list below and selects the robot passed to
            // GetCurrPos when a point is taught.
            m_robotNumber = AppMain.Robots.CurrRobotNum;
            m_step = 1;
            // Indexed by the one-based step, so one slot more than there are steps.
            m_stepsComplete = new bool[NUM_OF_STEPS + 1];
            m_VRTChanged = false;
            m_VRTNumber = 1;
            m_prevVRTData = new CRobot.SVRTData();
            // Two fresh points are created here. None of the shown handlers write to them.
            m_points = new CRobotPoint[2];
            for ( int i = 0; i < m_points.Length; i++ )
                m_points[i] = new CRobotPoint();
            m_pointEditor = new ecPointEditor();

            // The robot manager is shown as a dialog to jog the robot to each point.
            m_robotManager = new frmRobotManager();
            m_robotManager.MinimizeBox = false;
            m_robotManager.MaximizeBox = false;
            m_robotManager.Robot = AppMain.Robots.CurrRobot;
            m_robotManager.RobotManager = AppMain.RobotManager;
            m_robotManager.AppMain = AppMain;
            m_robotManager.Mode = 3;

            // VRT 0 is the default and cannot be defined, so the list starts at 1.
            for ( int i = 1; i < AppMain.Robots.CurrRobot.VRT.Data.Length; i++ )
                cmbVRTNumber.Items.Add(i);
            // Selects the first listed number, VRT 1, which matches the m_VRTNumber default set
            // above.
            cmbVRTNumber.SelectedIndex = 0;

            cmbMotionCmd.Items.Add("Go");
            cmbMotionCmd.Items.Add("Move");
            // Go is the default motion command.
            cmbMotionCmd.SelectedIndex = 0;

            // With no project open, the point file list stays empty. The points on Define Points
            // then cannot be selected or taught, so Next stays off on that page.
            if ( AppMain.Project.IsOpen )
            {
                foreach ( CPointFile pointFile in AppMain.Project.PointFiles )
                {
                    if ( pointFile.RobotNumber == m_robotNumber )
                        cmbPointFile.Items.Add(pointFile.FileName);
                }
            }
            btnTeachStart.Enabled = false;
            btnTeachTarget.Enabled = false;

            // Matches m_step = 1. It must come before InitStepData, which sets the buttons for the
            // first page.
            tabWizard.SelectedTab = tabWizard.Tabs[0];
            InitStepData();
            Utils.MyPerformScaling(this);
            AppMain.CenterOnMainForm(this);
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            // Step 1 is the first page, so there is nothing before it to go back to.
            if ( m_step <= 1 )
                return;
            m_step -= 1;
            // Example: going back from Execute turns m_step 4 into 3 and shows Tabs[2], Define
            // Points.
            tabWizard.SelectedTab = tabWizard.Tabs[m_step - 1];
            // Re-reading the step flags here keeps Next enabled on a page whose points were
            // already taught.
            InitStepData();
        }

        /// <summary>
        /// Sets the Back, Next and Finish buttons for the step just shown. m_step is one-based, so
        /// the switch works on m_step - 1, which is the index of the visible tab.
        /// </summary>
        private void InitStepData()
        {
            switch ( m_step - 1 )
            {
                // Initialize Select VRT
                case 0:
                    btnPrevious.Enabled = false;
                    // Select VRT and Mount Sensor have no input to check, so Next is always
                    // allowed there.
                    btnNext.Enabled = true;
                    btnFinish.Enabled = false;
                    break;
                // Initialize Mount Sensor
                case 1:
                    btnPrevious.Enabled = true;
                    btnNext.Enabled = true;
                    btnFinish.Enabled = false;
                    break;
                // Initialize Define Points
                case 2:
                // Initialize Execute
                case 3:
                    btnPrevious.Enabled = true;
                    // The Define Points and Execute steps only allow Next once their step flag is
                    // set, so returning to a finished step keeps Next enabled. m_stepsComplete is
                    // indexed by the one-based m_step.
                    btnNext.Enabled = m_stepsComplete[m_step];
                    btnFinish.Enabled = false;
                    break;
                // Initialize Finish
                case 4:
                    btnPrevious.Enabled = true;
                    // Finish is the last page, so Next is turned off and only Finish or Back can
                    // leave it.
                    btnNext.Enabled = false;
                    btnFinish.Enabled = true;
                    break;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The robot manager form is closed before the wizard closes, so it does not outlive
            // the wizard.
            AppMain.RobotManager.Close(m_robotManager, true);
            // Cancel lets the code that showed the wizard tell a cancelled run from the OK set by
            // Finish.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Stops m_step from growing past NUM_OF_STEPS.
            if ( m_step >= NUM_OF_STEPS )
                return;

            // Select VRT
            if ( m_step == 1 )
                m_VRTNumber = int.Parse(cmbVRTNumber.Text);

            // Display the next tab.
            m_step += 1;
            // Tabs are selected by position, not by page name. The second tab holds
            // ultraTabPageControl5 (Mount Sensor), so page control numbers do not follow step
            // order.
            tabWizard.SelectedTab = tabWizard.Tabs[m_step - 1];
            // Example: Next on Mount Sensor makes m_step 3 and shows Tabs[2]. InitStepData then
            // leaves Next off until m_stepsComplete[3] is set by teaching both points.
            InitStepData();
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
            // Marks the last step done before the wizard closes with OK.
            m_stepsComplete[m_stepsComplete.Length - 1] = true;
            // Same cleanup as Cancel, but the dialog result here is OK.
            AppMain.RobotManager.Close(m_robotManager, true);
            // The last flag slot, index 6, is set before this. OK then reports a completed wizard
            // to the code that showed it.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}

namespace jalmeTix
{
    public partial class frmCalWizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinTabControl.UltraTab[] tabs;
            Infragistics.Win.UltraWinTabControl.UltraTab tabRobotMotion, tabCameraPoints, tabLamps, tabRobotLocal, tabFinish, tabReferencePoint, tabTargetSequence, tabLensDistortion, tabOrientation, tabGeneral, tabAutoReference;

            this.components = new System.ComponentModel.Container();

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCalWizard));
            this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxGeneral = new beldaNor.ecGroupBox();
            this.cmbCamera = new beldaNor.ecComboBox();
            this.lblCamera = new beldaNor.ecLabel();
            this.cmbCopyCal = new beldaNor.ecComboBox();
            this.lblCopyFromExisting = new beldaNor.ecLabel();
            this.txtName = new beldaNor.ecTextBox();
            this.lblName = new beldaNor.ecLabel();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxCamUsage = new beldaNor.ecGroupBox();
            this.picOrient = new beldaNor.ecPictureBox();
            this.gboxMountOrient = new beldaNor.ecGroupBox();
            this.optFixedDownward = new beldaNor.ecRadioButton();
            this.optMobile2 = new beldaNor.ecRadioButton();
            this.optMobile1 = new beldaNor.ecRadioButton();
            this.optFixedUpward = new beldaNor.ecRadioButton();
            this.optRobotCamera = new beldaNor.ecRadioButton();
            this.optStandalone = new beldaNor.ecRadioButton();
            this.cmbRobot = new beldaNor.ecComboBox();
            this.lblRobot = new beldaNor.ecLabel();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxLensDistort = new beldaNor.ecGroupBox();
            this.lblCamOrient1 = new beldaNor.ecLabel();
            this.cmbDistCorrectTargetSeq = new beldaNor.ecComboBox();
            this.lblDistCorrectTargetSeq = new beldaNor.ecLabel();
            this.btnCalLensDistort = new beldaNor.ecButton();
            this.panCalPlate = new System.Windows.Forms.Panel();
            this.cmbMivolixPlateType = new beldaNor.ecComboBox();
            this.lblCalPlatePitchUnits = new beldaNor.ecLabel();
            this.optMivolixPlate = new beldaNor.ecRadioButton();
            this.txtCalPlatePitch = new beldaNor.ecTextBox();
            this.ecRadioButton2 = new beldaNor.ecRadioButton();
            this.lblCalPlatePitch = new beldaNor.ecLabel();
            this.lblMivolixPlateType = new beldaNor.ecLabel();
            this.chkLensComp = new beldaNor.ecCheckBox();
            this.lblLensDistortMsg = new beldaNor.ecLabel();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxTargetSeq = new beldaNor.ecGroupBox();
            this.lblCamOrient2 = new beldaNor.ecLabel();
            this.picTargetSeq = new beldaNor.ecPictureBox();
            this.lblMsg3 = new beldaNor.ecLabel();
            this.cmbTargetSeq = new beldaNor.ecComboBox();
            this.lblTargetSeq = new beldaNor.ecLabel();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxRefType = new beldaNor.ecGroupBox();
            this.chkAutoRef = new beldaNor.ecCheckBox();
            this.lblCamOrient3 = new beldaNor.ecLabel();
            this.panRefUpwardSeq = new beldaNor.ecPanel();
            this.cmbUpwardTargetSeq = new beldaNor.ecComboBox();
            this.lblUpwardTargetSeq = new beldaNor.ecLabel();
            this.panRefArmTool = new beldaNor.ecPanel();
            this.btnArmWizard = new beldaNor.ecButton();
            this.btnToolWizard = new beldaNor.ecButton();
            this.cmbRobotArm = new beldaNor.ecComboBox();
            this.lblRobotArm = new beldaNor.ecLabel();
            this.cmbRobotTool = new beldaNor.ecComboBox();
            this.lblRobotTool = new beldaNor.ecLabel();
            this.chkTwoPointRef = new beldaNor.ecCheckBox();
            this.lblMsg4 = new beldaNor.ecLabel();
            this.picRefType = new beldaNor.ecPictureBox();
            this.optRefUpward = new beldaNor.ecRadioButton();
            this.optRefTaught = new beldaNor.ecRadioButton();
            this.lblSelectRef = new beldaNor.ecLabel();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxSummary = new beldaNor.ecGroupBox();
            this.lblTargetSeqFinish = new beldaNor.ecLabel();
            this.lblTargetSeqFinishLabel = new beldaNor.ecLabel();
            this.lblCameraFinish = new beldaNor.ecLabel();
            this.lblCameraFinishLabel = new beldaNor.ecLabel();
            this.lblRefType = new beldaNor.ecLabel();
            this.lblCamOrient = new beldaNor.ecLabel();
            this.lblRefTypeLabel = new beldaNor.ecLabel();
            this.lblCamOrientLabel = new beldaNor.ecLabel();
            this.lblToolFinish = new beldaNor.ecLabel();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxRobotLocal = new beldaNor.ecGroupBox();
            this.lblCamOrient4 = new beldaNor.ecLabel();
            this.pictureBox3 = new beldaNor.ecPictureBox();
            this.lblRobotLocalMsg = new beldaNor.ecLabel();
            this.btnLocalWizard = new beldaNor.ecButton();
            this.cmbRobotLocal = new beldaNor.ecComboBox();
            this.lblRobotLocal = new beldaNor.ecLabel();
            this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxLightControl = new beldaNor.ecGroupBox();
            this.lblCamOrient5 = new beldaNor.ecLabel();
            this.lblCalLampDelayUnits = new beldaNor.ecLabel();
            this.txtCalLampDelay = new beldaNor.ecTextBox();
            this.gboxUpwardLamp = new beldaNor.ecGroupBox();
            this.cmbUpCalLamp = new beldaNor.ecComboBox();
            this.lblUpCalLamp = new beldaNor.ecLabel();
            this.gboxMobileFixedLamp = new beldaNor.ecGroupBox();
            this.cmbCalLamp = new beldaNor.ecComboBox();
            this.lblCalLamp = new beldaNor.ecLabel();
            this.lblCalLampDelay = new beldaNor.ecLabel();
            this.pictureBox5 = new beldaNor.ecPictureBox();
            this.ultraTabPageControl9 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxCamPoints = new beldaNor.ecGroupBox();
            this.lblCamPointsMsg = new beldaNor.ecLabel();
            this.lblCamOrient6 = new beldaNor.ecLabel();
            this.gboxCamPointsToolArm = new beldaNor.ecGroupBox();
            this.btnCamPointsArmWiz = new beldaNor.ecButton();
            this.btnCamPointsToolWiz = new beldaNor.ecButton();
            this.cmbCamPointsArm = new beldaNor.ecComboBox();
            this.lblCamPointsArm = new beldaNor.ecLabel();
            this.cmbCamPointsTool = new beldaNor.ecComboBox();
            this.lblCamPointsTool = new beldaNor.ecLabel();
            this.chkAutoCamPoints = new beldaNor.ecCheckBox();
            this.ultraTabPageControl10 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxRobotMotion = new beldaNor.ecGroupBox();
            this.cmbLJMMode = new beldaNor.ecComboBox();
            this.lblLJMMode = new beldaNor.ecLabel();
            this.lblMaxMoveUnits = new beldaNor.ecLabel();
            this.txtMaxMoveDist = new beldaNor.ecTextBox();
            this.lblMaxMoveDist = new beldaNor.ecLabel();
            this.btnApproPoint = new beldaNor.ecButton();
            this.chkApproPoint = new beldaNor.ecCheckBox();
            this.lblRobotAccelUnits = new beldaNor.ecLabel();
            this.lblRobotSpeedUnits = new beldaNor.ecLabel();
            this.lblMotioDelayUnits = new beldaNor.ecLabel();
            this.txtMotionDelay = new beldaNor.ecTextBox();
            this.lblMotioDelay = new beldaNor.ecLabel();
            this.txtRobotAccel = new beldaNor.ecTextBox();
            this.lblRobotAccel = new beldaNor.ecLabel();
            this.txtRobotSpeed = new beldaNor.ecTextBox();
            this.lblRobotSpeed = new beldaNor.ecLabel();
            this.lblCamOrient7 = new beldaNor.ecLabel();
            this.ultraTabPageControl11 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxAutoRef = new beldaNor.ecGroupBox();
            this.lblFinalRotUnits = new beldaNor.ecLabel();
            this.lblInitRotUnits = new beldaNor.ecLabel();
            this.lblAutRefParametersMsg = new beldaNor.ecLabel();
            this.lblAutoRefToleranceUnit = new beldaNor.ecLabel();
            this.lblAutoRefTolerance = new beldaNor.ecLabel();
            this.txtAutoRefTolerance = new beldaNor.ecTextBox();
            this.optManualMode = new beldaNor.ecRadioButton();
            this.txtFinalRotation = new beldaNor.ecTextBox();
            this.optFineMode = new beldaNor.ecRadioButton();
            this.optRoughMode = new beldaNor.ecRadioButton();
            this.lblCamOrient8 = new beldaNor.ecLabel();
            this.lblFinalRotation = new beldaNor.ecLabel();
            this.txtInitRotation = new beldaNor.ecTextBox();
            this.lblInitRotation = new beldaNor.ecLabel();
            this.btnCancel = new beldaNor.ecButton();
            this.btnPrevious = new beldaNor.ecButton();
            this.btnNext = new beldaNor.ecButton();
            this.btnFinish = new beldaNor.ecButton();
            this.tabWizard = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl8.SuspendLayout();
            this.gboxGeneral.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            this.gboxCamUsage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picOrient)).BeginInit();
            this.gboxMountOrient.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.gboxLensDistort.SuspendLayout();
            this.panCalPlate.SuspendLayout();
            this.ultraTabPageControl5.SuspendLayout();
            this.gboxTargetSeq.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTargetSeq)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            this.gboxRefType.SuspendLayout();
            this.panRefUpwardSeq.SuspendLayout();
            this.panRefArmTool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picRefType)).BeginInit();
            this.ultraTabPageControl4.SuspendLayout();
            this.gboxSummary.SuspendLayout();
            this.ultraTabPageControl6.SuspendLayout();
            this.gboxRobotLocal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.ultraTabPageControl7.SuspendLayout();
            this.gboxLightControl.SuspendLayout();
            this.gboxUpwardLamp.SuspendLayout();
            this.gboxMobileFixedLamp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.ultraTabPageControl9.SuspendLayout();
            this.gboxCamPoints.SuspendLayout();
            this.gboxCamPointsToolArm.SuspendLayout();
            this.ultraTabPageControl10.SuspendLayout();
            this.gboxRobotMotion.SuspendLayout();
            this.ultraTabPageControl11.SuspendLayout();
            this.gboxAutoRef.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabWizard)).BeginInit();
            this.tabWizard.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl8
            // 
            this.ultraTabPageControl8.Controls.Add(this.gboxGeneral);
            this.ultraTabPageControl8.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl8.Name = "ultraTabPageControl8";
            this.ultraTabPageControl8.Size = new System.Drawing.Size(548, 284);
            // 
            // gboxGeneral
            // 
            this.gboxGeneral.Controls.Add(this.cmbCamera);
            this.gboxGeneral.Controls.Add(this.lblCamera);
            this.gboxGeneral.Controls.Add(this.cmbCopyCal);
            this.gboxGeneral.Controls.Add(this.lblCopyFromExisting);
            this.gboxGeneral.Controls.Add(this.txtName);
            this.gboxGeneral.Controls.Add(this.lblName);
            this.gboxGeneral.Location = new System.Drawing.Point(0, 0);
            this.gboxGeneral.Name = "gboxGeneral";
            this.gboxGeneral.Size = new System.Drawing.Size(540, 284);
            this.gboxGeneral.TabIndex = 0;
            this.gboxGeneral.TabStop = false;
            this.gboxGeneral.Text = "Step 1: General";
            // 
            // cmbCamera
            // 
            this.cmbCamera.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCamera.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCamera.FormattingEnabled = true;
            this.cmbCamera.IgnoreSelectionChange = false;
            this.cmbCamera.Location = new System.Drawing.Point(180, 148);
            this.cmbCamera.Name = "cmbCamera";
            this.cmbCamera.Size = new System.Drawing.Size(176, 21);
            this.cmbCamera.TabIndex = 3;
            // 
            // lblCamera
            // 
            this.lblCamera.AutoSize = true;
            this.lblCamera.CaptionID = 2786;
            this.lblCamera.Location = new System.Drawing.Point(180, 132);
            this.lblCamera.Name = "lblCamera";
            this.lblCamera.Size = new System.Drawing.Size(167, 13);
            this.lblCamera.TabIndex = 2;
            this.lblCamera.Text = "&Select camera for new calibration:";
            // 
            // cmbCopyCal
            // 
            this.cmbCopyCal.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCopyCal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCopyCal.FormattingEnabled = true;
            this.cmbCopyCal.IgnoreSelectionChange = false;
            this.cmbCopyCal.Location = new System.Drawing.Point(180, 196);
            this.cmbCopyCal.Name = "cmbCopyCal";
            this.cmbCopyCal.Size = new System.Drawing.Size(176, 21);
            this.cmbCopyCal.TabIndex = 5;
            // 
            // lblCopyFromExisting
            // 
            this.lblCopyFromExisting.AutoSize = true;
            this.lblCopyFromExisting.CaptionID = 2787;
            this.lblCopyFromExisting.Location = new System.Drawing.Point(180, 180);
            this.lblCopyFromExisting.Name = "lblCopyFromExisting";
            this.lblCopyFromExisting.Size = new System.Drawing.Size(146, 13);
            this.lblCopyFromExisting.TabIndex = 4;
            this.lblCopyFromExisting.Text = "&Copy from existing calibration:";
            // 
            // txtName
            // 
            this.txtName.IgnoreChange = false;
            this.txtName.Location = new System.Drawing.Point(180, 100);
            this.txtName.MaxLength = 16;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(172, 20);
            this.txtName.TabIndex = 1;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            this.txtName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtName_KeyDown);
            this.txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtName_KeyPress);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.CaptionID = 1218;
            this.lblName.Location = new System.Drawing.Point(180, 84);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(153, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Enter &name for new calibration:";
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.gboxCamUsage);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(548, 284);
            // 
            // gboxCamUsage
            // 
            this.gboxCamUsage.Controls.Add(this.picOrient);
            this.gboxCamUsage.Controls.Add(this.gboxMountOrient);
            this.gboxCamUsage.Controls.Add(this.optRobotCamera);
            this.gboxCamUsage.Controls.Add(this.optStandalone);
            this.gboxCamUsage.Controls.Add(this.cmbRobot);
            this.gboxCamUsage.Controls.Add(this.lblRobot);
            this.gboxCamUsage.Location = new System.Drawing.Point(0, 0);
            this.gboxCamUsage.Name = "gboxCamUsage";
            this.gboxCamUsage.Size = new System.Drawing.Size(540, 284);
            this.gboxCamUsage.TabIndex = 0;
            this.gboxCamUsage.TabStop = false;
            this.gboxCamUsage.Text = "Step 2: Camera Usage && Orientation";
            // 
            // picOrient
            // 
            this.picOrient.BackColor = System.Drawing.Color.White;
            this.picOrient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picOrient.Location = new System.Drawing.Point(316, 48);
            this.picOrient.Name = "picOrient";
            this.picOrient.Size = new System.Drawing.Size(204, 204);
            this.picOrient.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picOrient.TabIndex = 4;
            this.picOrient.TabStop = false;
            // 
            // gboxMountOrient
            // 
            this.gboxMountOrient.CaptionID = 4481;
            this.gboxMountOrient.Controls.Add(this.optFixedDownward);
            this.gboxMountOrient.Controls.Add(this.optMobile2);
            this.gboxMountOrient.Controls.Add(this.optMobile1);
            this.gboxMountOrient.Controls.Add(this.optFixedUpward);
            this.gboxMountOrient.Location = new System.Drawing.Point(56, 128);
            this.gboxMountOrient.Name = "gboxMountOrient";
            this.gboxMountOrient.Size = new System.Drawing.Size(228, 136);
            this.gboxMountOrient.TabIndex = 4;
            this.gboxMountOrient.TabStop = false;
            this.gboxMountOrient.Text = "Mounting && Orientation";
            // 
            // optFixedDownward
            // 
            this.optFixedDownward.AutoSize = true;
            this.optFixedDownward.CaptionID = 4483;
            this.optFixedDownward.Location = new System.Drawing.Point(16, 52);
            this.optFixedDownward.Name = "optFixedDownward";
            this.optFixedDownward.Size = new System.Drawing.Size(139, 17);
            this.optFixedDownward.TabIndex = 1;
            this.optFixedDownward.Text = "Fixed looking downward";
            this.optFixedDownward.UseVisualStyleBackColor = true;
            this.optFixedDownward.CheckedChanged += new System.EventHandler(this.optOrientation_CheckedChanged);
            // 
            // optMobile2
            // 
            this.optMobile2.AutoSize = true;
            this.optMobile2.Location = new System.Drawing.Point(16, 108);
            this.optMobile2.Name = "optMobile2";
            this.optMobile2.Size = new System.Drawing.Size(116, 17);
            this.optMobile2.TabIndex = 3;
            this.optMobile2.Text = "Mounted on Joint 4";
            this.optMobile2.UseVisualStyleBackColor = true;
            this.optMobile2.CheckedChanged += new System.EventHandler(this.optOrientation_CheckedChanged);
            // 
            // optMobile1
            // 
            this.optMobile1.AutoSize = true;
            this.optMobile1.Location = new System.Drawing.Point(16, 80);
            this.optMobile1.Name = "optMobile1";
            this.optMobile1.Size = new System.Drawing.Size(116, 17);
            this.optMobile1.TabIndex = 2;
            this.optMobile1.Text = "Mounted on Joint 2";
            this.optMobile1.UseVisualStyleBackColor = true;
            this.optMobile1.CheckedChanged += new System.EventHandler(this.optOrientation_CheckedChanged);
            // 
            // optFixedUpward
            // 
            this.optFixedUpward.AutoSize = true;
            this.optFixedUpward.CaptionID = 4482;
            this.optFixedUpward.Checked = true;
            this.optFixedUpward.Location = new System.Drawing.Point(16, 24);
            this.optFixedUpward.Name = "optFixedUpward";
            this.optFixedUpward.Size = new System.Drawing.Size(125, 17);
            this.optFixedUpward.TabIndex = 0;
            this.optFixedUpward.TabStop = true;
            this.optFixedUpward.Text = "Fixed looking upward";
            this.optFixedUpward.UseVisualStyleBackColor = true;
            this.optFixedUpward.CheckedChanged += new System.EventHandler(this.optOrientation_CheckedChanged);
            // 
            // optRobotCamera
            // 
            this.optRobotCamera.AutoSize = true;
            this.optRobotCamera.CaptionID = 4479;
            this.optRobotCamera.Location = new System.Drawing.Point(36, 68);
            this.optRobotCamera.Name = "optRobotCamera";
            this.optRobotCamera.Size = new System.Drawing.Size(93, 17);
            this.optRobotCamera.TabIndex = 1;
            this.optRobotCamera.TabStop = true;
            this.optRobotCamera.Text = "Robot Camera";
            this.optRobotCamera.UseVisualStyleBackColor = true;
            this.optRobotCamera.CheckedChanged += new System.EventHandler(this.optRobotCamera_CheckedChanged);
            // 
            // optStandalone
            // 
            this.optStandalone.AutoSize = true;
            this.optStandalone.CaptionID = 4478;
            this.optStandalone.Location = new System.Drawing.Point(36, 32);
            this.optStandalone.Name = "optStandalone";
            this.optStandalone.Size = new System.Drawing.Size(118, 17);
            this.optStandalone.TabIndex = 0;
            this.optStandalone.TabStop = true;
            this.optStandalone.Text = "Standalone Camera";
            this.optStandalone.UseVisualStyleBackColor = true;
            this.optStandalone.CheckedChanged += new System.EventHandler(this.optStandalone_CheckedChanged);
            // 
            // cmbRobot
            // 
            this.cmbRobot.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbRobot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRobot.FormattingEnabled = true;
            this.cmbRobot.IgnoreSelectionChange = false;
            this.cmbRobot.Location = new System.Drawing.Point(132, 96);
            this.cmbRobot.Name = "cmbRobot";
            this.cmbRobot.Size = new System.Drawing.Size(152, 21);
            this.cmbRobot.TabIndex = 3;
            this.cmbRobot.SelectedIndexChanged += new System.EventHandler(this.cmbRobot_SelectedIndexChanged);
            // 
            // lblRobot
            // 
            this.lblRobot.AutoSize = true;
            this.lblRobot.CaptionID = 4480;
            this.lblRobot.Location = new System.Drawing.Point(56, 100);
            this.lblRobot.Name = "lblRobot";
            this.lblRobot.Size = new System.Drawing.Size(72, 13);
            this.lblRobot.TabIndex = 2;
            this.lblRobot.Text = "Select Robot:";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.gboxLensDistort);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(548, 284);
            // 
            // gboxLensDistort
            // 
            this.gboxLensDistort.Controls.Add(this.lblCamOrient1);
            this.gboxLensDistort.Controls.Add(this.cmbDistCorrectTargetSeq);
            this.gboxLensDistort.Controls.Add(this.lblDistCorrectTargetSeq);
            this.gboxLensDistort.Controls.Add(this.btnCalLensDistort);
            this.gboxLensDistort.Controls.Add(this.panCalPlate);
            this.gboxLensDistort.Controls.Add(this.chkLensComp);
            this.gboxLensDistort.Controls.Add(this.lblLensDistortMsg);
            this.gboxLensDistort.Location = new System.Drawing.Point(0, 0);
            this.gboxLensDistort.Name = "gboxLensDistort";
            this.gboxLensDistort.Size = new System.Drawing.Size(540, 284);
            this.gboxLensDistort.TabIndex = 0;
            this.gboxLensDistort.TabStop = false;
            this.gboxLensDistort.Text = "Step 3: Lens Distortion && Camera Tilt Compensation ";
            // 
            // lblCamOrient1
            // 
            this.lblCamOrient1.AutoSize = true;
            this.lblCamOrient1.Location = new System.Drawing.Point(28, 20);
            this.lblCamOrient1.Name = "lblCamOrient1";
            this.lblCamOrient1.Size = new System.Drawing.Size(123, 13);
            this.lblCamOrient1.TabIndex = 6;
            this.lblCamOrient1.Text = "Camera Orientation: xxxx";
            // 
            // cmbDistCorrectTargetSeq
            // 
            this.cmbDistCorrectTargetSeq.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDistCorrectTargetSeq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDistCorrectTargetSeq.FormattingEnabled = true;
            this.cmbDistCorrectTargetSeq.IgnoreSelectionChange = false;
            this.cmbDistCorrectTargetSeq.Location = new System.Drawing.Point(268, 136);
            this.cmbDistCorrectTargetSeq.Name = "cmbDistCorrectTargetSeq";
            this.cmbDistCorrectTargetSeq.Size = new System.Drawing.Size(196, 21);
            this.cmbDistCorrectTargetSeq.TabIndex = 5;
            // 
            // lblDistCorrectTargetSeq
            // 
            this.lblDistCorrectTargetSeq.AutoSize = true;
            this.lblDistCorrectTargetSeq.CaptionID = 4486;
            this.lblDistCorrectTargetSeq.Location = new System.Drawing.Point(100, 140);
            this.lblDistCorrectTargetSeq.Name = "lblDistCorrectTargetSeq";
            this.lblDistCorrectTargetSeq.Size = new System.Drawing.Size(165, 13);
            this.lblDistCorrectTargetSeq.TabIndex = 4;
            this.lblDistCorrectTargetSeq.Text = "Dist Correction Target Sequence:";
            // 
            // btnCalLensDistort
            // 
            this.btnCalLensDistort.Enabled = false;
            this.btnCalLensDistort.Location = new System.Drawing.Point(232, 252);
            this.btnCalLensDistort.Name = "btnCalLensDistort";
            this.btnCalLensDistort.Size = new System.Drawing.Size(80, 24);
            this.btnCalLensDistort.TabIndex = 2;
            this.btnCalLensDistort.Text = "Calibrate";
            this.btnCalLensDistort.UseVisualStyleBackColor = true;
            this.btnCalLensDistort.Visible = false;
            this.btnCalLensDistort.Click += new System.EventHandler(this.btnCalLensDistort_Click);
            // 
            // panCalPlate
            // 
            this.panCalPlate.Controls.Add(this.cmbMivolixPlateType);
            this.panCalPlate.Controls.Add(this.lblCalPlatePitchUnits);
            this.panCalPlate.Controls.Add(this.optMivolixPlate);
            this.panCalPlate.Controls.Add(this.txtCalPlatePitch);
            this.panCalPlate.Controls.Add(this.ecRadioButton2);
            this.panCalPlate.Controls.Add(this.lblCalPlatePitch);
            this.panCalPlate.Controls.Add(this.lblMivolixPlateType);
            this.panCalPlate.Enabled = false;
            this.panCalPlate.Location = new System.Drawing.Point(92, 156);
            this.panCalPlate.Name = "panCalPlate";
            this.panCalPlate.Size = new System.Drawing.Size(348, 104);
            this.panCalPlate.TabIndex = 3;
            this.panCalPlate.Visible = false;
            // 
            // cmbMivolixPlateType
            // 
            this.cmbMivolixPlateType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbMivolixPlateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMivolixPlateType.FormattingEnabled = true;
            this.cmbMivolixPlateType.IgnoreSelectionChange = false;
            this.cmbMivolixPlateType.Location = new System.Drawing.Point(148, 32);
            this.cmbMivolixPlateType.Name = "cmbMivolixPlateType";
            this.cmbMivolixPlateType.Size = new System.Drawing.Size(172, 21);
            this.cmbMivolixPlateType.TabIndex = 2;
            // 
            // lblCalPlatePitchUnits
            // 
            this.lblCalPlatePitchUnits.AutoSize = true;
            this.lblCalPlatePitchUnits.Location = new System.Drawing.Point(252, 100);
            this.lblCalPlatePitchUnits.Name = "lblCalPlatePitchUnits";
            this.lblCalPlatePitchUnits.Size = new System.Drawing.Size(23, 13);
            this.lblCalPlatePitchUnits.TabIndex = 6;
            this.lblCalPlatePitchUnits.Text = "mm";
            this.lblCalPlatePitchUnits.Visible = false;
            // 
            // optMivolixPlate
            // 
            this.optMivolixPlate.AutoSize = true;
            this.optMivolixPlate.Location = new System.Drawing.Point(16, 8);
            this.optMivolixPlate.Name = "optMivolixPlate";
            this.optMivolixPlate.Size = new System.Drawing.Size(176, 17);
            this.optMivolixPlate.TabIndex = 0;
            this.optMivolixPlate.TabStop = true;
            this.optMivolixPlate.Text = "Use an MIVOLIX calibration plate";
            this.optMivolixPlate.UseVisualStyleBackColor = true;
            // 
            // txtCalPlatePitch
            // 
            this.txtCalPlatePitch.IgnoreChange = false;
            this.txtCalPlatePitch.Location = new System.Drawing.Point(160, 96);
            this.txtCalPlatePitch.Name = "txtCalPlatePitch";
            this.txtCalPlatePitch.Size = new System.Drawing.Size(84, 20);
            this.txtCalPlatePitch.TabIndex = 5;
            this.txtCalPlatePitch.Visible = false;
            // 
            // ecRadioButton2
            // 
            this.ecRadioButton2.AutoSize = true;
            this.ecRadioButton2.Location = new System.Drawing.Point(16, 68);
            this.ecRadioButton2.Name = "ecRadioButton2";
            this.ecRadioButton2.Size = new System.Drawing.Size(167, 17);
            this.ecRadioButton2.TabIndex = 3;
            this.ecRadioButton2.TabStop = true;
            this.ecRadioButton2.Text = "Use your own calibration plate";
            this.ecRadioButton2.UseVisualStyleBackColor = true;
            // 
            // lblCalPlatePitch
            // 
            this.lblCalPlatePitch.AutoSize = true;
            this.lblCalPlatePitch.Location = new System.Drawing.Point(48, 100);
            this.lblCalPlatePitch.Name = "lblCalPlatePitch";
            this.lblCalPlatePitch.Size = new System.Drawing.Size(108, 13);
            this.lblCalPlatePitch.TabIndex = 4;
            this.lblCalPlatePitch.Text = "Calibration Grid Pitch:";
            this.lblCalPlatePitch.Visible = false;
            // 
            // lblMivolixPlateType
            // 
            this.lblMivolixPlateType.AutoSize = true;
            this.lblMivolixPlateType.Location = new System.Drawing.Point(32, 36);
            this.lblMivolixPlateType.Name = "lblMivolixPlateType";
            this.lblMivolixPlateType.Size = new System.Drawing.Size(113, 13);
            this.lblMivolixPlateType.TabIndex = 1;
            this.lblMivolixPlateType.Text = "Calibration Plate Type:";
            // 
            // chkLensComp
            // 
            this.chkLensComp.AutoSize = true;
            this.chkLensComp.CaptionID = 4485;
            this.chkLensComp.IgnoreChange = false;
            this.chkLensComp.Location = new System.Drawing.Point(104, 104);
            this.chkLensComp.Name = "chkLensComp";
            this.chkLensComp.Size = new System.Drawing.Size(267, 17);
            this.chkLensComp.TabIndex = 1;
            this.chkLensComp.Text = "Enable lens distortion and camera tilt compensation";
            this.chkLensComp.UseVisualStyleBackColor = true;
            this.chkLensComp.CheckedChanged += new System.EventHandler(this.chkLensComp_CheckedChanged);
            // 
            // lblLensDistortMsg
            // 
            this.lblLensDistortMsg.AutoSize = true;
            this.lblLensDistortMsg.CaptionID = 4484;
            this.lblLensDistortMsg.Location = new System.Drawing.Point(76, 48);
            this.lblLensDistortMsg.Name = "lblLensDistortMsg";
            this.lblLensDistortMsg.Size = new System.Drawing.Size(381, 39);
            this.lblLensDistortMsg.TabIndex = 0;
            this.lblLensDistortMsg.Text = "You can use the enhanced lens distortion and camera tilt compenstion option.\r\n\r\n" +
                "This requires a calibration plate or printed pattern positioned in the camera FOV." +
                "";
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.gboxTargetSeq);
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(548, 284);
            // 
            // gboxTargetSeq
            // 
            this.gboxTargetSeq.Controls.Add(this.lblCamOrient2);
            this.gboxTargetSeq.Controls.Add(this.picTargetSeq);
            this.gboxTargetSeq.Controls.Add(this.lblMsg3);
            this.gboxTargetSeq.Controls.Add(this.cmbTargetSeq);
            this.gboxTargetSeq.Controls.Add(this.lblTargetSeq);
            this.gboxTargetSeq.Location = new System.Drawing.Point(0, 0);
            this.gboxTargetSeq.Name = "gboxTargetSeq";
            this.gboxTargetSeq.Size = new System.Drawing.Size(540, 284);
            this.gboxTargetSeq.TabIndex = 0;
            this.gboxTargetSeq.TabStop = false;
            this.gboxTargetSeq.Text = "Step 3: Target Sequence";
            // 
            // lblCamOrient2
            // 
            this.lblCamOrient2.AutoSize = true;
            this.lblCamOrient2.Location = new System.Drawing.Point(28, 20);
            this.lblCamOrient2.Name = "lblCamOrient2";
            this.lblCamOrient2.Size = new System.Drawing.Size(123, 13);
            this.lblCamOrient2.TabIndex = 7;
            this.lblCamOrient2.Text = "Camera Orientation: xxxx";
            // 
            // picTargetSeq
            // 
            this.picTargetSeq.BackColor = System.Drawing.Color.White;
            this.picTargetSeq.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picTargetSeq.Location = new System.Drawing.Point(512, 52);
            this.picTargetSeq.Name = "picTargetSeq";
            this.picTargetSeq.Size = new System.Drawing.Size(204, 212);
            this.picTargetSeq.TabIndex = 6;
            this.picTargetSeq.TabStop = false;
            this.picTargetSeq.Visible = false;
            // 
            // lblMsg3
            // 
            this.lblMsg3.CaptionID = 4487;
            this.lblMsg3.Location = new System.Drawing.Point(120, 96);
            this.lblMsg3.Name = "lblMsg3";
            this.lblMsg3.Size = new System.Drawing.Size(292, 26);
            this.lblMsg3.TabIndex = 0;
            this.lblMsg3.Text = "A target vision sequence is used to find the calibration target during calibrati" +
                "on.\r\n\r\n" +
                "";
            // 
            // cmbTargetSeq
            // 
            this.cmbTargetSeq.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTargetSeq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTargetSeq.FormattingEnabled = true;
            this.cmbTargetSeq.IgnoreSelectionChange = false;
            this.cmbTargetSeq.Location = new System.Drawing.Point(224, 144);
            this.cmbTargetSeq.Name = "cmbTargetSeq";
            this.cmbTargetSeq.Size = new System.Drawing.Size(188, 21);
            this.cmbTargetSeq.TabIndex = 2;
            // 
            // lblTargetSeq
            // 
            this.lblTargetSeq.AutoSize = true;
            this.lblTargetSeq.CaptionID = 4488;
            this.lblTargetSeq.Location = new System.Drawing.Point(120, 148);
            this.lblTargetSeq.Name = "lblTargetSeq";
            this.lblTargetSeq.Size = new System.Drawing.Size(93, 13);
            this.lblTargetSeq.TabIndex = 1;
            this.lblTargetSeq.Text = "Target Sequence:";
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.gboxRefType);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(548, 284);
            // 
            // gboxRefType
            // 
            this.gboxRefType.Controls.Add(this.chkAutoRef);
            this.gboxRefType.Controls.Add(this.lblCamOrient3);
            this.gboxRefType.Controls.Add(this.panRefUpwardSeq);
            this.gboxRefType.Controls.Add(this.panRefArmTool);
            this.gboxRefType.Controls.Add(this.chkTwoPointRef);
            this.gboxRefType.Controls.Add(this.lblMsg4);
            this.gboxRefType.Controls.Add(this.picRefType);
            this.gboxRefType.Controls.Add(this.optRefUpward);
            this.gboxRefType.Controls.Add(this.optRefTaught);
            this.gboxRefType.Controls.Add(this.lblSelectRef);
            this.gboxRefType.Location = new System.Drawing.Point(0, 0);
            this.gboxRefType.Name = "gboxRefType";
            this.gboxRefType.Size = new System.Drawing.Size(540, 284);
            this.gboxRefType.TabIndex = 0;
            this.gboxRefType.TabStop = false;
            this.gboxRefType.Text = "Step 4: Reference Type";
            // 
            // chkAutoRef
            // 
            this.chkAutoRef.AutoSize = true;
            this.chkAutoRef.IgnoreChange = false;
            this.chkAutoRef.Location = new System.Drawing.Point(294, 82);
            this.chkAutoRef.Name = "chkAutoRef";
            this.chkAutoRef.Size = new System.Drawing.Size(98, 17);
            this.chkAutoRef.TabIndex = 4;
            this.chkAutoRef.Text = "AutoReference";
            this.chkAutoRef.UseVisualStyleBackColor = true;
            this.chkAutoRef.CheckedChanged += new System.EventHandler(this.chkAutoRef_CheckedChanged);
            // 
            // lblCamOrient3
            // 
            this.lblCamOrient3.AutoSize = true;
            this.lblCamOrient3.Location = new System.Drawing.Point(28, 20);
            this.lblCamOrient3.Name = "lblCamOrient3";
            this.lblCamOrient3.Size = new System.Drawing.Size(123, 13);
            this.lblCamOrient3.TabIndex = 0;
            this.lblCamOrient3.Text = "Camera Orientation: xxxx";
            // 
            // panRefUpwardSeq
            // 
            this.panRefUpwardSeq.Controls.Add(this.cmbUpwardTargetSeq);
            this.panRefUpwardSeq.Controls.Add(this.lblUpwardTargetSeq);
            this.panRefUpwardSeq.DisablePaintBackground = false;
            this.panRefUpwardSeq.Location = new System.Drawing.Point(127, 211);
            this.panRefUpwardSeq.Name = "panRefUpwardSeq";
            this.panRefUpwardSeq.Size = new System.Drawing.Size(304, 38);
            this.panRefUpwardSeq.TabIndex = 7;
            // 
            // cmbUpwardTargetSeq
            // 
            this.cmbUpwardTargetSeq.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbUpwardTargetSeq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUpwardTargetSeq.Enabled = false;
            this.cmbUpwardTargetSeq.FormattingEnabled = true;
            this.cmbUpwardTargetSeq.IgnoreSelectionChange = false;
            this.cmbUpwardTargetSeq.Location = new System.Drawing.Point(148, 8);
            this.cmbUpwardTargetSeq.Name = "cmbUpwardTargetSeq";
            this.cmbUpwardTargetSeq.Size = new System.Drawing.Size(152, 21);
            this.cmbUpwardTargetSeq.TabIndex = 1;
            // 
            // lblUpwardTargetSeq
            // 
            this.lblUpwardTargetSeq.AutoSize = true;
            this.lblUpwardTargetSeq.CaptionID = 4493;
            this.lblUpwardTargetSeq.Enabled = false;
            this.lblUpwardTargetSeq.Location = new System.Drawing.Point(20, 12);
            this.lblUpwardTargetSeq.Name = "lblUpwardTargetSeq";
            this.lblUpwardTargetSeq.Size = new System.Drawing.Size(127, 13);
            this.lblUpwardTargetSeq.TabIndex = 0;
            this.lblUpwardTargetSeq.Text = "Upward target sequence:";
            // 
            // panRefArmTool
            // 
            this.panRefArmTool.Controls.Add(this.btnArmWizard);
            this.panRefArmTool.Controls.Add(this.btnToolWizard);
            this.panRefArmTool.Controls.Add(this.cmbRobotArm);
            this.panRefArmTool.Controls.Add(this.lblRobotArm);
            this.panRefArmTool.Controls.Add(this.cmbRobotTool);
            this.panRefArmTool.Controls.Add(this.lblRobotTool);
            this.panRefArmTool.DisablePaintBackground = false;
            this.panRefArmTool.Location = new System.Drawing.Point(124, 100);
            this.panRefArmTool.Name = "panRefArmTool";
            this.panRefArmTool.Size = new System.Drawing.Size(296, 74);
            this.panRefArmTool.TabIndex = 5;
            // 
            // btnArmWizard
            // 
            this.btnArmWizard.CaptionID = 4495;
            this.btnArmWizard.Location = new System.Drawing.Point(176, 40);
            this.btnArmWizard.Name = "btnArmWizard";
            this.btnArmWizard.Size = new System.Drawing.Size(100, 24);
            this.btnArmWizard.TabIndex = 5;
            this.btnArmWizard.Text = "Arm Wizard...";
            this.btnArmWizard.UseVisualStyleBackColor = true;
            this.btnArmWizard.Click += new System.EventHandler(this.btnArmWizard_Click);
            // 
            // btnToolWizard
            // 
            this.btnToolWizard.CaptionID = 4494;
            this.btnToolWizard.Location = new System.Drawing.Point(176, 8);
            this.btnToolWizard.Name = "btnToolWizard";
            this.btnToolWizard.Size = new System.Drawing.Size(100, 24);
            this.btnToolWizard.TabIndex = 2;
            this.btnToolWizard.Text = "Tool Wizard...";
            this.btnToolWizard.UseVisualStyleBackColor = true;
            this.btnToolWizard.Click += new System.EventHandler(this.btnToolWizard_Click);
            // 
            // cmbRobotArm
            // 
            this.cmbRobotArm.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbRobotArm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRobotArm.FormattingEnabled = true;
            this.cmbRobotArm.IgnoreSelectionChange = false;
            this.cmbRobotArm.Location = new System.Drawing.Point(96, 40);
            this.cmbRobotArm.Name = "cmbRobotArm";
            this.cmbRobotArm.Size = new System.Drawing.Size(60, 21);
            this.cmbRobotArm.TabIndex = 4;
            this.cmbRobotArm.SelectedIndexChanged += new System.EventHandler(this.cmbRobotArm_SelectedIndexChanged);
            // 
            // lblRobotArm
            // 
            this.lblRobotArm.AutoSize = true;
            this.lblRobotArm.CaptionID = 4497;
            this.lblRobotArm.Location = new System.Drawing.Point(24, 44);
            this.lblRobotArm.Name = "lblRobotArm";
            this.lblRobotArm.Size = new System.Drawing.Size(60, 13);
            this.lblRobotArm.TabIndex = 3;
            this.lblRobotArm.Text = "Robot Arm:";
            // 
            // cmbRobotTool
            // 
            this.cmbRobotTool.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbRobotTool.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRobotTool.FormattingEnabled = true;
            this.cmbRobotTool.IgnoreSelectionChange = false;
            this.cmbRobotTool.Location = new System.Drawing.Point(96, 8);
            this.cmbRobotTool.Name = "cmbRobotTool";
            this.cmbRobotTool.Size = new System.Drawing.Size(60, 21);
            this.cmbRobotTool.TabIndex = 1;
            this.cmbRobotTool.SelectedIndexChanged += new System.EventHandler(this.cmbRobotTool_SelectedIndexChanged);
            // 
            // lblRobotTool
            // 
            this.lblRobotTool.AutoSize = true;
            this.lblRobotTool.CaptionID = 4496;
            this.lblRobotTool.Location = new System.Drawing.Point(24, 12);
            this.lblRobotTool.Name = "lblRobotTool";
            this.lblRobotTool.Size = new System.Drawing.Size(63, 13);
            this.lblRobotTool.TabIndex = 0;
            this.lblRobotTool.Text = "Robot Tool:";
            // 
            // chkTwoPointRef
            // 
            this.chkTwoPointRef.AutoSize = true;
            this.chkTwoPointRef.CaptionID = 4498;
            this.chkTwoPointRef.IgnoreChange = false;
            this.chkTwoPointRef.Location = new System.Drawing.Point(124, 255);
            this.chkTwoPointRef.Name = "chkTwoPointRef";
            this.chkTwoPointRef.Size = new System.Drawing.Size(121, 17);
            this.chkTwoPointRef.TabIndex = 8;
            this.chkTwoPointRef.Text = "Two point reference";
            this.chkTwoPointRef.UseVisualStyleBackColor = true;
            // 
            // lblMsg4
            // 
            this.lblMsg4.AutoSize = true;
            this.lblMsg4.CaptionID = 4489;
            this.lblMsg4.Location = new System.Drawing.Point(32, 40);
            this.lblMsg4.Name = "lblMsg4";
            this.lblMsg4.Size = new System.Drawing.Size(142, 13);
            this.lblMsg4.TabIndex = 1;
            this.lblMsg4.Text = "A reference point is required.";
            this.lblMsg4.Visible = false;
            // 
            // picRefType
            // 
            this.picRefType.BackColor = System.Drawing.Color.White;
            this.picRefType.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picRefType.Location = new System.Drawing.Point(548, 48);
            this.picRefType.Name = "picRefType";
            this.picRefType.Size = new System.Drawing.Size(204, 212);
            this.picRefType.TabIndex = 5;
            this.picRefType.TabStop = false;
            this.picRefType.Visible = false;
            // 
            // optRefUpward
            // 
            this.optRefUpward.AutoSize = true;
            this.optRefUpward.CaptionID = 4492;
            this.optRefUpward.Location = new System.Drawing.Point(124, 189);
            this.optRefUpward.Name = "optRefUpward";
            this.optRefUpward.Size = new System.Drawing.Size(101, 17);
            this.optRefUpward.TabIndex = 6;
            this.optRefUpward.Text = "Upward Camera";
            this.optRefUpward.UseVisualStyleBackColor = true;
            this.optRefUpward.CheckedChanged += new System.EventHandler(this.optRefUpward_CheckedChanged);
            // 
            // optRefTaught
            // 
            this.optRefTaught.AutoSize = true;
            this.optRefTaught.CaptionID = 4491;
            this.optRefTaught.Checked = true;
            this.optRefTaught.Location = new System.Drawing.Point(124, 82);
            this.optRefTaught.Name = "optRefTaught";
            this.optRefTaught.Size = new System.Drawing.Size(86, 17);
            this.optRefTaught.TabIndex = 3;
            this.optRefTaught.TabStop = true;
            this.optRefTaught.Text = "Taught Point";
            this.optRefTaught.UseVisualStyleBackColor = true;
            this.optRefTaught.CheckedChanged += new System.EventHandler(this.optRefTaught_CheckedChanged);
            // 
            // lblSelectRef
            // 
            this.lblSelectRef.AutoSize = true;
            this.lblSelectRef.CaptionID = 4490;
            this.lblSelectRef.Location = new System.Drawing.Point(124, 64);
            this.lblSelectRef.Name = "lblSelectRef";
            this.lblSelectRef.Size = new System.Drawing.Size(111, 13);
            this.lblSelectRef.TabIndex = 2;
            this.lblSelectRef.Text = "Select reference type:";
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.gboxSummary);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(548, 284);
            // 
            // gboxSummary
            // 
            this.gboxSummary.Controls.Add(this.lblTargetSeqFinish);
            this.gboxSummary.Controls.Add(this.lblTargetSeqFinishLabel);
            this.gboxSummary.Controls.Add(this.lblCameraFinish);
            this.gboxSummary.Controls.Add(this.lblCameraFinishLabel);
            this.gboxSummary.Controls.Add(this.lblRefType);
            this.gboxSummary.Controls.Add(this.lblCamOrient);
            this.gboxSummary.Controls.Add(this.lblRefTypeLabel);
            this.gboxSummary.Controls.Add(this.lblCamOrientLabel);
            this.gboxSummary.Controls.Add(this.lblToolFinish);
            this.gboxSummary.Location = new System.Drawing.Point(0, 0);
            this.gboxSummary.Name = "gboxSummary";
            this.gboxSummary.Size = new System.Drawing.Size(540, 284);
            this.gboxSummary.TabIndex = 0;
            this.gboxSummary.TabStop = false;
            this.gboxSummary.Text = "Summary";
            // 
            // lblTargetSeqFinish
            // 
            this.lblTargetSeqFinish.AutoSize = true;
            this.lblTargetSeqFinish.Location = new System.Drawing.Point(288, 140);
            this.lblTargetSeqFinish.Name = "lblTargetSeqFinish";
            this.lblTargetSeqFinish.Size = new System.Drawing.Size(28, 13);
            this.lblTargetSeqFinish.TabIndex = 7;
            this.lblTargetSeqFinish.Text = "Test";
            // 
            // lblTargetSeqFinishLabel
            // 
            this.lblTargetSeqFinishLabel.AutoSize = true;
            this.lblTargetSeqFinishLabel.CaptionID = 4488;
            this.lblTargetSeqFinishLabel.Location = new System.Drawing.Point(168, 140);
            this.lblTargetSeqFinishLabel.Name = "lblTargetSeqFinishLabel";
            this.lblTargetSeqFinishLabel.Size = new System.Drawing.Size(93, 13);
            this.lblTargetSeqFinishLabel.TabIndex = 6;
            this.lblTargetSeqFinishLabel.Text = "Target Sequence:";
            // 
            // lblCameraFinish
            // 
            this.lblCameraFinish.AutoSize = true;
            this.lblCameraFinish.Location = new System.Drawing.Point(288, 68);
            this.lblCameraFinish.Name = "lblCameraFinish";
            this.lblCameraFinish.Size = new System.Drawing.Size(64, 13);
            this.lblCameraFinish.TabIndex = 1;
            this.lblCameraFinish.Text = "1, Camera 1";
            // 
            // lblCameraFinishLabel
            // 
            this.lblCameraFinishLabel.AutoSize = true;
            this.lblCameraFinishLabel.CaptionID = 2694;
            this.lblCameraFinishLabel.Location = new System.Drawing.Point(168, 68);
            this.lblCameraFinishLabel.Name = "lblCameraFinishLabel";
            this.lblCameraFinishLabel.Size = new System.Drawing.Size(46, 13);
            this.lblCameraFinishLabel.TabIndex = 0;
            this.lblCameraFinishLabel.Text = "Camera:";
            // 
            // lblRefType
            // 
            this.lblRefType.AutoSize = true;
            this.lblRefType.Location = new System.Drawing.Point(288, 116);
            this.lblRefType.Name = "lblRefType";
            this.lblRefType.Size = new System.Drawing.Size(63, 13);
            this.lblRefType.TabIndex = 5;
            this.lblRefType.Text = "EndEffector";
            // 
            // lblCamOrient
            // 
            this.lblCamOrient.AutoSize = true;
            this.lblCamOrient.Location = new System.Drawing.Point(288, 92);
            this.lblCamOrient.Name = "lblCamOrient";
            this.lblCamOrient.Size = new System.Drawing.Size(72, 13);
            this.lblCamOrient.TabIndex = 3;
            this.lblCamOrient.Text = "Fixed Upward";
            // 
            // lblRefTypeLabel
            // 
            this.lblRefTypeLabel.AutoSize = true;
            this.lblRefTypeLabel.CaptionID = 4982;
            this.lblRefTypeLabel.Location = new System.Drawing.Point(168, 116);
            this.lblRefTypeLabel.Name = "lblRefTypeLabel";
            this.lblRefTypeLabel.Size = new System.Drawing.Size(87, 13);
            this.lblRefTypeLabel.TabIndex = 4;
            this.lblRefTypeLabel.Text = "Reference Type:";
            // 
            // lblCamOrientLabel
            // 
            this.lblCamOrientLabel.AutoSize = true;
            this.lblCamOrientLabel.CaptionID = 4981;
            this.lblCamOrientLabel.Location = new System.Drawing.Point(168, 92);
            this.lblCamOrientLabel.Name = "lblCamOrientLabel";
            this.lblCamOrientLabel.Size = new System.Drawing.Size(100, 13);
            this.lblCamOrientLabel.TabIndex = 2;
            this.lblCamOrientLabel.Text = "Camera Orientation:";
            // 
            // lblToolFinish
            // 
            this.lblToolFinish.CaptionID = 4900;
            this.lblToolFinish.Location = new System.Drawing.Point(40, 228);
            this.lblToolFinish.Name = "lblToolFinish";
            this.lblToolFinish.Size = new System.Drawing.Size(496, 48);
            this.lblToolFinish.TabIndex = 8;
            this.lblToolFinish.Text = "Click Finish to save the new calibration or click Cancel";
            this.lblToolFinish.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ultraTabPageControl6
            // 
            this.ultraTabPageControl6.Controls.Add(this.gboxRobotLocal);
            this.ultraTabPageControl6.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            this.ultraTabPageControl6.Size = new System.Drawing.Size(548, 284);
            // 
            // gboxRobotLocal
            // 
            this.gboxRobotLocal.Controls.Add(this.lblCamOrient4);
            this.gboxRobotLocal.Controls.Add(this.pictureBox3);
            this.gboxRobotLocal.Controls.Add(this.lblRobotLocalMsg);
            this.gboxRobotLocal.Controls.Add(this.btnLocalWizard);
            this.gboxRobotLocal.Controls.Add(this.cmbRobotLocal);
            this.gboxRobotLocal.Controls.Add(this.lblRobotLocal);
            this.gboxRobotLocal.Location = new System.Drawing.Point(0, 0);
            this.gboxRobotLocal.Name = "gboxRobotLocal";
            this.gboxRobotLocal.Size = new System.Drawing.Size(540, 284);
            this.gboxRobotLocal.TabIndex = 0;
            this.gboxRobotLocal.TabStop = false;
            this.gboxRobotLocal.Text = "Robot Local";
            // 
            // lblCamOrient4
            // 
            this.lblCamOrient4.AutoSize = true;
            this.lblCamOrient4.Location = new System.Drawing.Point(28, 20);
            this.lblCamOrient4.Name = "lblCamOrient4";
            this.lblCamOrient4.Size = new System.Drawing.Size(123, 13);
            this.lblCamOrient4.TabIndex = 0;
            this.lblCamOrient4.Text = "Camera Orientation: xxxx";
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.White;
            this.pictureBox3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox3.Location = new System.Drawing.Point(528, 44);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(204, 212);
            this.pictureBox3.TabIndex = 15;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Visible = false;
            // 
            // lblRobotLocalMsg
            // 
            this.lblRobotLocalMsg.CaptionID = 4901;
            this.lblRobotLocalMsg.Location = new System.Drawing.Point(120, 84);
            this.lblRobotLocalMsg.Name = "lblRobotLocalMsg";
            this.lblRobotLocalMsg.Size = new System.Drawing.Size(300, 56);
            this.lblRobotLocalMsg.TabIndex = 1;
            this.lblRobotLocalMsg.Text = "Select the robot local coordinate system for the calibration.\r\n\r\nWhen using a lo" +
                "cal number other than 0, you can click the Local Wizard button to define the loc" +
                "al.";
            // 
            // btnLocalWizard
            // 
            this.btnLocalWizard.CaptionID = 4903;
            this.btnLocalWizard.Location = new System.Drawing.Point(216, 196);
            this.btnLocalWizard.Name = "btnLocalWizard";
            this.btnLocalWizard.Size = new System.Drawing.Size(100, 24);
            this.btnLocalWizard.TabIndex = 4;
            this.btnLocalWizard.Text = "Local Wizard...";
            this.btnLocalWizard.UseVisualStyleBackColor = true;
            this.btnLocalWizard.Click += new System.EventHandler(this.btnLocalWizard_Click);
            // 
            // cmbRobotLocal
            // 
            this.cmbRobotLocal.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbRobotLocal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRobotLocal.FormattingEnabled = true;
            this.cmbRobotLocal.IgnoreSelectionChange = false;
            this.cmbRobotLocal.Location = new System.Drawing.Point(272, 156);
            this.cmbRobotLocal.Name = "cmbRobotLocal";
            this.cmbRobotLocal.Size = new System.Drawing.Size(60, 21);
            this.cmbRobotLocal.TabIndex = 3;
            this.cmbRobotLocal.SelectedIndexChanged += new System.EventHandler(this.cmbRobotLocal_SelectedIndexChanged);
            // 
            // lblRobotLocal
            // 
            this.lblRobotLocal.AutoSize = true;
            this.lblRobotLocal.CaptionID = 4902;
            this.lblRobotLocal.Location = new System.Drawing.Point(200, 160);
            this.lblRobotLocal.Name = "lblRobotLocal";
            this.lblRobotLocal.Size = new System.Drawing.Size(68, 13);
            this.lblRobotLocal.TabIndex = 2;
            this.lblRobotLocal.Text = "Robot Local:";
            // 
            // ultraTabPageControl7
            // 
            this.ultraTabPageControl7.Controls.Add(this.gboxLightControl);
            this.ultraTabPageControl7.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl7.Name = "ultraTabPageControl7";
            this.ultraTabPageControl7.Size = new System.Drawing.Size(548, 284);
            // 
            // gboxLightControl
            // 
            this.gboxLightControl.Controls.Add(this.lblCamOrient5);
            this.gboxLightControl.Controls.Add(this.lblCalLampDelayUnits);
            this.gboxLightControl.Controls.Add(this.txtCalLampDelay);
            this.gboxLightControl.Controls.Add(this.gboxUpwardLamp);
            this.gboxLightControl.Controls.Add(this.gboxMobileFixedLamp);
            this.gboxLightControl.Controls.Add(this.lblCalLampDelay);
            this.gboxLightControl.Controls.Add(this.pictureBox5);
            this.gboxLightControl.Location = new System.Drawing.Point(0, 0);
            this.gboxLightControl.Name = "gboxLightControl";
            this.gboxLightControl.Size = new System.Drawing.Size(540, 284);
            this.gboxLightControl.TabIndex = 0;
            this.gboxLightControl.TabStop = false;
            this.gboxLightControl.Text = "Light Control";
            // 
            // lblCamOrient5
            // 
            this.lblCamOrient5.AutoSize = true;
            this.lblCamOrient5.Location = new System.Drawing.Point(28, 20);
            this.lblCamOrient5.Name = "lblCamOrient5";
            this.lblCamOrient5.Size = new System.Drawing.Size(123, 13);
            this.lblCamOrient5.TabIndex = 0;
            this.lblCamOrient5.Text = "Camera Orientation: xxxx";
            // 
            // lblCalLampDelayUnits
            // 
            this.lblCalLampDelayUnits.AutoSize = true;
            this.lblCalLampDelayUnits.Location = new System.Drawing.Point(340, 64);
            this.lblCalLampDelayUnits.Name = "lblCalLampDelayUnits";
            this.lblCalLampDelayUnits.Size = new System.Drawing.Size(47, 13);
            this.lblCalLampDelayUnits.TabIndex = 3;
            this.lblCalLampDelayUnits.Text = "seconds";
            // 
            // txtCalLampDelay
            // 
            this.txtCalLampDelay.IgnoreChange = false;
            this.txtCalLampDelay.Location = new System.Drawing.Point(296, 60);
            this.txtCalLampDelay.MaxLength = 2;
            this.txtCalLampDelay.Name = "txtCalLampDelay";
            this.txtCalLampDelay.Size = new System.Drawing.Size(40, 20);
            this.txtCalLampDelay.TabIndex = 2;
            this.txtCalLampDelay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNum_KeyPress);
            // 
            // gboxUpwardLamp
            // 
            this.gboxUpwardLamp.CaptionID = 4906;
            this.gboxUpwardLamp.Controls.Add(this.cmbUpCalLamp);
            this.gboxUpwardLamp.Controls.Add(this.lblUpCalLamp);
            this.gboxUpwardLamp.Enabled = false;
            this.gboxUpwardLamp.Location = new System.Drawing.Point(140, 184);
            this.gboxUpwardLamp.Name = "gboxUpwardLamp";
            this.gboxUpwardLamp.Size = new System.Drawing.Size(248, 68);
            this.gboxUpwardLamp.TabIndex = 5;
            this.gboxUpwardLamp.TabStop = false;
            this.gboxUpwardLamp.Text = "For upward camera used for mobile reference";
            // 
            // cmbUpCalLamp
            // 
            this.cmbUpCalLamp.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbUpCalLamp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUpCalLamp.FormattingEnabled = true;
            this.cmbUpCalLamp.IgnoreSelectionChange = false;
            this.cmbUpCalLamp.Location = new System.Drawing.Point(156, 24);
            this.cmbUpCalLamp.Name = "cmbUpCalLamp";
            this.cmbUpCalLamp.Size = new System.Drawing.Size(56, 21);
            this.cmbUpCalLamp.TabIndex = 0;
            // 
            // lblUpCalLamp
            // 
            this.lblUpCalLamp.AutoSize = true;
            this.lblUpCalLamp.CaptionID = 4907;
            this.lblUpCalLamp.Location = new System.Drawing.Point(16, 28);
            this.lblUpCalLamp.Name = "lblUpCalLamp";
            this.lblUpCalLamp.Size = new System.Drawing.Size(131, 13);
            this.lblUpCalLamp.TabIndex = 1;
            this.lblUpCalLamp.Text = "Calibration lamp output bit:";
            // 
            // gboxMobileFixedLamp
            // 
            this.gboxMobileFixedLamp.CaptionID = 4905;
            this.gboxMobileFixedLamp.Controls.Add(this.cmbCalLamp);
            this.gboxMobileFixedLamp.Controls.Add(this.lblCalLamp);
            this.gboxMobileFixedLamp.Location = new System.Drawing.Point(140, 100);
            this.gboxMobileFixedLamp.Name = "gboxMobileFixedLamp";
            this.gboxMobileFixedLamp.Size = new System.Drawing.Size(248, 68);
            this.gboxMobileFixedLamp.TabIndex = 4;
            this.gboxMobileFixedLamp.TabStop = false;
            this.gboxMobileFixedLamp.Text = "For camera being calibrated";
            // 
            // cmbCalLamp
            // 
            this.cmbCalLamp.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCalLamp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCalLamp.FormattingEnabled = true;
            this.cmbCalLamp.IgnoreSelectionChange = false;
            this.cmbCalLamp.Location = new System.Drawing.Point(156, 24);
            this.cmbCalLamp.Name = "cmbCalLamp";
            this.cmbCalLamp.Size = new System.Drawing.Size(56, 21);
            this.cmbCalLamp.TabIndex = 1;
            // 
            // lblCalLamp
            // 
            this.lblCalLamp.AutoSize = true;
            this.lblCalLamp.CaptionID = 4907;
            this.lblCalLamp.Location = new System.Drawing.Point(16, 28);
            this.lblCalLamp.Name = "lblCalLamp";
            this.lblCalLamp.Size = new System.Drawing.Size(131, 13);
            this.lblCalLamp.TabIndex = 0;
            this.lblCalLamp.Text = "Calibration lamp output bit:";
            // 
            // lblCalLampDelay
            // 
            this.lblCalLampDelay.AutoSize = true;
            this.lblCalLampDelay.CaptionID = 4904;
            this.lblCalLampDelay.Location = new System.Drawing.Point(144, 64);
            this.lblCalLampDelay.Name = "lblCalLampDelay";
            this.lblCalLampDelay.Size = new System.Drawing.Size(127, 13);
            this.lblCalLampDelay.TabIndex = 1;
            this.lblCalLampDelay.Text = "Calibration lamp on delay:";
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackColor = System.Drawing.Color.White;
            this.pictureBox5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox5.Location = new System.Drawing.Point(524, 40);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(204, 212);
            this.pictureBox5.TabIndex = 16;
            this.pictureBox5.TabStop = false;
            this.pictureBox5.Visible = false;
            // 
            // ultraTabPageControl9
            // 
            this.ultraTabPageControl9.Controls.Add(this.gboxCamPoints);
            this.ultraTabPageControl9.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl9.Name = "ultraTabPageControl9";
            this.ultraTabPageControl9.Size = new System.Drawing.Size(548, 284);
            // 
            // gboxCamPoints
            // 
            this.gboxCamPoints.Controls.Add(this.lblCamPointsMsg);
            this.gboxCamPoints.Controls.Add(this.lblCamOrient6);
            this.gboxCamPoints.Controls.Add(this.gboxCamPointsToolArm);
            this.gboxCamPoints.Controls.Add(this.chkAutoCamPoints);
            this.gboxCamPoints.Location = new System.Drawing.Point(0, 0);
            this.gboxCamPoints.Name = "gboxCamPoints";
            this.gboxCamPoints.Size = new System.Drawing.Size(540, 284);
            this.gboxCamPoints.TabIndex = 0;
            this.gboxCamPoints.TabStop = false;
            this.gboxCamPoints.Text = "Camera Points";
            // 
            // lblCamPointsMsg
            // 
            this.lblCamPointsMsg.CaptionID = 4908;
            this.lblCamPointsMsg.Location = new System.Drawing.Point(32, 48);
            this.lblCamPointsMsg.Name = "lblCamPointsMsg";
            this.lblCamPointsMsg.Size = new System.Drawing.Size(472, 56);
            this.lblCamPointsMsg.TabIndex = 1;
            this.lblCamPointsMsg.Text = resources.GetString("lblCamPointsMsg.Text");
            // 
            // lblCamOrient6
            // 
            this.lblCamOrient6.AutoSize = true;
            this.lblCamOrient6.Location = new System.Drawing.Point(28, 20);
            this.lblCamOrient6.Name = "lblCamOrient6";
            this.lblCamOrient6.Size = new System.Drawing.Size(123, 13);
            this.lblCamOrient6.TabIndex = 0;
            this.lblCamOrient6.Text = "Camera Orientation: xxxx";
            // 
            // gboxCamPointsToolArm
            // 
            this.gboxCamPointsToolArm.Controls.Add(this.btnCamPointsArmWiz);
            this.gboxCamPointsToolArm.Controls.Add(this.btnCamPointsToolWiz);
            this.gboxCamPointsToolArm.Controls.Add(this.cmbCamPointsArm);
            this.gboxCamPointsToolArm.Controls.Add(this.lblCamPointsArm);
            this.gboxCamPointsToolArm.Controls.Add(this.cmbCamPointsTool);
            this.gboxCamPointsToolArm.Controls.Add(this.lblCamPointsTool);
            this.gboxCamPointsToolArm.Location = new System.Drawing.Point(104, 164);
            this.gboxCamPointsToolArm.Name = "gboxCamPointsToolArm";
            this.gboxCamPointsToolArm.Size = new System.Drawing.Size(320, 104);
            this.gboxCamPointsToolArm.TabIndex = 3;
            this.gboxCamPointsToolArm.TabStop = false;
            this.gboxCamPointsToolArm.Text = "Tool and Arm for camera points";
            this.gboxCamPointsToolArm.Visible = false;
            // 
            // btnCamPointsArmWiz
            // 
            this.btnCamPointsArmWiz.CaptionID = 4495;
            this.btnCamPointsArmWiz.Location = new System.Drawing.Point(184, 60);
            this.btnCamPointsArmWiz.Name = "btnCamPointsArmWiz";
            this.btnCamPointsArmWiz.Size = new System.Drawing.Size(100, 24);
            this.btnCamPointsArmWiz.TabIndex = 5;
            this.btnCamPointsArmWiz.Text = "Arm Wizard...";
            this.btnCamPointsArmWiz.UseVisualStyleBackColor = true;
            // 
            // btnCamPointsToolWiz
            // 
            this.btnCamPointsToolWiz.CaptionID = 4404;
            this.btnCamPointsToolWiz.Location = new System.Drawing.Point(184, 28);
            this.btnCamPointsToolWiz.Name = "btnCamPointsToolWiz";
            this.btnCamPointsToolWiz.Size = new System.Drawing.Size(100, 24);
            this.btnCamPointsToolWiz.TabIndex = 2;
            this.btnCamPointsToolWiz.Text = "Tool Wizard...";
            this.btnCamPointsToolWiz.UseVisualStyleBackColor = true;
            // 
            // cmbCamPointsArm
            // 
            this.cmbCamPointsArm.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCamPointsArm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCamPointsArm.FormattingEnabled = true;
            this.cmbCamPointsArm.IgnoreSelectionChange = false;
            this.cmbCamPointsArm.Location = new System.Drawing.Point(104, 60);
            this.cmbCamPointsArm.Name = "cmbCamPointsArm";
            this.cmbCamPointsArm.Size = new System.Drawing.Size(60, 21);
            this.cmbCamPointsArm.TabIndex = 4;
            this.cmbCamPointsArm.SelectedIndexChanged += new System.EventHandler(this.cmbCamPointsArm_SelectedIndexChanged);
            // 
            // lblCamPointsArm
            // 
            this.lblCamPointsArm.AutoSize = true;
            this.lblCamPointsArm.CaptionID = 4497;
            this.lblCamPointsArm.Location = new System.Drawing.Point(32, 64);
            this.lblCamPointsArm.Name = "lblCamPointsArm";
            this.lblCamPointsArm.Size = new System.Drawing.Size(60, 13);
            this.lblCamPointsArm.TabIndex = 3;
            this.lblCamPointsArm.Text = "Robot Arm:";
            // 
            // cmbCamPointsTool
            // 
            this.cmbCamPointsTool.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCamPointsTool.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCamPointsTool.FormattingEnabled = true;
            this.cmbCamPointsTool.IgnoreSelectionChange = false;
            this.cmbCamPointsTool.Location = new System.Drawing.Point(104, 28);
            this.cmbCamPointsTool.Name = "cmbCamPointsTool";
            this.cmbCamPointsTool.Size = new System.Drawing.Size(60, 21);
            this.cmbCamPointsTool.TabIndex = 1;
            this.cmbCamPointsTool.SelectedIndexChanged += new System.EventHandler(this.cmbCamPointsTool_SelectedIndexChanged);
            // 
            // lblCamPointsTool
            // 
            this.lblCamPointsTool.AutoSize = true;
            this.lblCamPointsTool.CaptionID = 4496;
            this.lblCamPointsTool.Location = new System.Drawing.Point(32, 32);
            this.lblCamPointsTool.Name = "lblCamPointsTool";
            this.lblCamPointsTool.Size = new System.Drawing.Size(63, 13);
            this.lblCamPointsTool.TabIndex = 0;
            this.lblCamPointsTool.Text = "Robot Tool:";
            // 
            // chkAutoCamPoints
            // 
            this.chkAutoCamPoints.AutoSize = true;
            this.chkAutoCamPoints.CaptionID = 4909;
            this.chkAutoCamPoints.Checked = true;
            this.chkAutoCamPoints.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoCamPoints.IgnoreChange = false;
            this.chkAutoCamPoints.Location = new System.Drawing.Point(156, 120);
            this.chkAutoCamPoints.Name = "chkAutoCamPoints";
            this.chkAutoCamPoints.Size = new System.Drawing.Size(202, 17);
            this.chkAutoCamPoints.TabIndex = 2;
            this.chkAutoCamPoints.Text = "Automatically generate camera points";
            this.chkAutoCamPoints.UseVisualStyleBackColor = true;
            // 
            // ultraTabPageControl10
            // 
            this.ultraTabPageControl10.Controls.Add(this.gboxRobotMotion);
            this.ultraTabPageControl10.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl10.Name = "ultraTabPageControl10";
            this.ultraTabPageControl10.Size = new System.Drawing.Size(548, 284);
            // 
            // gboxRobotMotion
            // 
            this.gboxRobotMotion.Controls.Add(this.cmbLJMMode);
            this.gboxRobotMotion.Controls.Add(this.lblLJMMode);
            this.gboxRobotMotion.Controls.Add(this.lblMaxMoveUnits);
            this.gboxRobotMotion.Controls.Add(this.txtMaxMoveDist);
            this.gboxRobotMotion.Controls.Add(this.lblMaxMoveDist);
            this.gboxRobotMotion.Controls.Add(this.btnApproPoint);
            this.gboxRobotMotion.Controls.Add(this.chkApproPoint);
            this.gboxRobotMotion.Controls.Add(this.lblRobotAccelUnits);
            this.gboxRobotMotion.Controls.Add(this.lblRobotSpeedUnits);
            this.gboxRobotMotion.Controls.Add(this.lblMotioDelayUnits);
            this.gboxRobotMotion.Controls.Add(this.txtMotionDelay);
            this.gboxRobotMotion.Controls.Add(this.lblMotioDelay);
            this.gboxRobotMotion.Controls.Add(this.txtRobotAccel);
            this.gboxRobotMotion.Controls.Add(this.lblRobotAccel);
            this.gboxRobotMotion.Controls.Add(this.txtRobotSpeed);
            this.gboxRobotMotion.Controls.Add(this.lblRobotSpeed);
            this.gboxRobotMotion.Controls.Add(this.lblCamOrient7);
            this.gboxRobotMotion.Location = new System.Drawing.Point(0, 0);
            this.gboxRobotMotion.Name = "gboxRobotMotion";
            this.gboxRobotMotion.Size = new System.Drawing.Size(540, 284);
            this.gboxRobotMotion.TabIndex = 0;
            this.gboxRobotMotion.TabStop = false;
            this.gboxRobotMotion.Text = "Robot Motion Parameters";
            // 
            // cmbLJMMode
            // 
            this.cmbLJMMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbLJMMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLJMMode.FormattingEnabled = true;
            this.cmbLJMMode.IgnoreSelectionChange = false;
            this.cmbLJMMode.Location = new System.Drawing.Point(292, 228);
            this.cmbLJMMode.Name = "cmbLJMMode";
            this.cmbLJMMode.Size = new System.Drawing.Size(48, 21);
            this.cmbLJMMode.TabIndex = 16;
            // 
            // lblLJMMode
            // 
            this.lblLJMMode.AutoSize = true;
            this.lblLJMMode.CaptionID = 5020;
            this.lblLJMMode.Location = new System.Drawing.Point(184, 232);
            this.lblLJMMode.Name = "lblLJMMode";
            this.lblLJMMode.Size = new System.Drawing.Size(59, 13);
            this.lblLJMMode.TabIndex = 15;
            this.lblLJMMode.Text = "LJM mode:";
            // 
            // lblMaxMoveUnits
            // 
            this.lblMaxMoveUnits.AutoSize = true;
            this.lblMaxMoveUnits.Location = new System.Drawing.Point(360, 196);
            this.lblMaxMoveUnits.Name = "lblMaxMoveUnits";
            this.lblMaxMoveUnits.Size = new System.Drawing.Size(23, 13);
            this.lblMaxMoveUnits.TabIndex = 14;
            this.lblMaxMoveUnits.Text = "mm";
            // 
            // txtMaxMoveDist
            // 
            this.txtMaxMoveDist.IgnoreChange = false;
            this.txtMaxMoveDist.Location = new System.Drawing.Point(292, 192);
            this.txtMaxMoveDist.MaxLength = 7;
            this.txtMaxMoveDist.Name = "txtMaxMoveDist";
            this.txtMaxMoveDist.Size = new System.Drawing.Size(60, 20);
            this.txtMaxMoveDist.TabIndex = 13;
            this.txtMaxMoveDist.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMaxMoveDist_KeyPress);
            // 
            // lblMaxMoveDist
            // 
            this.lblMaxMoveDist.AutoSize = true;
            this.lblMaxMoveDist.CaptionID = 5018;
            this.lblMaxMoveDist.Location = new System.Drawing.Point(184, 196);
            this.lblMaxMoveDist.Name = "lblMaxMoveDist";
            this.lblMaxMoveDist.Size = new System.Drawing.Size(105, 13);
            this.lblMaxMoveDist.TabIndex = 12;
            this.lblMaxMoveDist.Text = "Max Move Distance:";
            // 
            // btnApproPoint
            // 
            this.btnApproPoint.CaptionID = 4915;
            this.btnApproPoint.Enabled = false;
            this.btnApproPoint.Location = new System.Drawing.Point(312, 152);
            this.btnApproPoint.Name = "btnApproPoint";
            this.btnApproPoint.Size = new System.Drawing.Size(80, 24);
            this.btnApproPoint.TabIndex = 11;
            this.btnApproPoint.Text = "Teach";
            this.btnApproPoint.UseVisualStyleBackColor = true;
            this.btnApproPoint.Click += new System.EventHandler(this.btnApproPoint_Click);
            // 
            // chkApproPoint
            // 
            this.chkApproPoint.AutoSize = true;
            this.chkApproPoint.CaptionID = 4914;
            this.chkApproPoint.IgnoreChange = false;
            this.chkApproPoint.Location = new System.Drawing.Point(188, 156);
            this.chkApproPoint.Name = "chkApproPoint";
            this.chkApproPoint.Size = new System.Drawing.Size(121, 17);
            this.chkApproPoint.TabIndex = 10;
            this.chkApproPoint.Text = "Use Approach Point";
            this.chkApproPoint.UseVisualStyleBackColor = true;
            this.chkApproPoint.CheckedChanged += new System.EventHandler(this.chkApproPoint_CheckedChanged);
            // 
            // lblRobotAccelUnits
            // 
            this.lblRobotAccelUnits.AutoSize = true;
            this.lblRobotAccelUnits.Location = new System.Drawing.Point(336, 84);
            this.lblRobotAccelUnits.Name = "lblRobotAccelUnits";
            this.lblRobotAccelUnits.Size = new System.Drawing.Size(15, 13);
            this.lblRobotAccelUnits.TabIndex = 6;
            this.lblRobotAccelUnits.Text = "%";
            // 
            // lblRobotSpeedUnits
            // 
            this.lblRobotSpeedUnits.AutoSize = true;
            this.lblRobotSpeedUnits.Location = new System.Drawing.Point(336, 49);
            this.lblRobotSpeedUnits.Name = "lblRobotSpeedUnits";
            this.lblRobotSpeedUnits.Size = new System.Drawing.Size(15, 13);
            this.lblRobotSpeedUnits.TabIndex = 3;
            this.lblRobotSpeedUnits.Text = "%";
            // 
            // lblMotioDelayUnits
            // 
            this.lblMotioDelayUnits.AutoSize = true;
            this.lblMotioDelayUnits.Location = new System.Drawing.Point(360, 120);
            this.lblMotioDelayUnits.Name = "lblMotioDelayUnits";
            this.lblMotioDelayUnits.Size = new System.Drawing.Size(63, 13);
            this.lblMotioDelayUnits.TabIndex = 9;
            this.lblMotioDelayUnits.Text = "milliseconds";
            // 
            // txtMotionDelay
            // 
            this.txtMotionDelay.IgnoreChange = false;
            this.txtMotionDelay.Location = new System.Drawing.Point(292, 116);
            this.txtMotionDelay.MaxLength = 4;
            this.txtMotionDelay.Name = "txtMotionDelay";
            this.txtMotionDelay.Size = new System.Drawing.Size(60, 20);
            this.txtMotionDelay.TabIndex = 8;
            this.txtMotionDelay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNum_KeyPress);
            // 
            // lblMotioDelay
            // 
            this.lblMotioDelay.AutoSize = true;
            this.lblMotioDelay.CaptionID = 4913;
            this.lblMotioDelay.Location = new System.Drawing.Point(184, 120);
            this.lblMotioDelay.Name = "lblMotioDelay";
            this.lblMotioDelay.Size = new System.Drawing.Size(72, 13);
            this.lblMotioDelay.TabIndex = 7;
            this.lblMotioDelay.Text = "Motion Delay:";
            // 
            // txtRobotAccel
            // 
            this.txtRobotAccel.IgnoreChange = false;
            this.txtRobotAccel.Location = new System.Drawing.Point(292, 80);
            this.txtRobotAccel.MaxLength = 2;
            this.txtRobotAccel.Name = "txtRobotAccel";
            this.txtRobotAccel.Size = new System.Drawing.Size(40, 20);
            this.txtRobotAccel.TabIndex = 5;
            this.txtRobotAccel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNum_KeyPress);
            // 
            // lblRobotAccel
            // 
            this.lblRobotAccel.AutoSize = true;
            this.lblRobotAccel.CaptionID = 4912;
            this.lblRobotAccel.Location = new System.Drawing.Point(184, 84);
            this.lblRobotAccel.Name = "lblRobotAccel";
            this.lblRobotAccel.Size = new System.Drawing.Size(69, 13);
            this.lblRobotAccel.TabIndex = 4;
            this.lblRobotAccel.Text = "Robot Accel:";
            // 
            // txtRobotSpeed
            // 
            this.txtRobotSpeed.IgnoreChange = false;
            this.txtRobotSpeed.Location = new System.Drawing.Point(292, 45);
            this.txtRobotSpeed.MaxLength = 2;
            this.txtRobotSpeed.Name = "txtRobotSpeed";
            this.txtRobotSpeed.Size = new System.Drawing.Size(40, 20);
            this.txtRobotSpeed.TabIndex = 2;
            this.txtRobotSpeed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNum_KeyPress);
            // 
            // lblRobotSpeed
            // 
            this.lblRobotSpeed.AutoSize = true;
            this.lblRobotSpeed.CaptionID = 4911;
            this.lblRobotSpeed.Location = new System.Drawing.Point(184, 49);
            this.lblRobotSpeed.Name = "lblRobotSpeed";
            this.lblRobotSpeed.Size = new System.Drawing.Size(73, 13);
            this.lblRobotSpeed.TabIndex = 1;
            this.lblRobotSpeed.Text = "Robot Speed:";
            // 
            // lblCamOrient7
            // 
            this.lblCamOrient7.AutoSize = true;
            this.lblCamOrient7.Location = new System.Drawing.Point(28, 20);
            this.lblCamOrient7.Name = "lblCamOrient7";
            this.lblCamOrient7.Size = new System.Drawing.Size(123, 13);
            this.lblCamOrient7.TabIndex = 0;
            this.lblCamOrient7.Text = "Camera Orientation: xxxx";
            // 
            // ultraTabPageControl11
            // 
            this.ultraTabPageControl11.Controls.Add(this.gboxAutoRef);
            this.ultraTabPageControl11.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl11.Name = "ultraTabPageControl11";
            this.ultraTabPageControl11.Size = new System.Drawing.Size(548, 284);
            // 
            // gboxAutoRef
            // 
            this.gboxAutoRef.Controls.Add(this.lblFinalRotUnits);
            this.gboxAutoRef.Controls.Add(this.lblInitRotUnits);
            this.gboxAutoRef.Controls.Add(this.lblAutRefParametersMsg);
            this.gboxAutoRef.Controls.Add(this.lblAutoRefToleranceUnit);
            this.gboxAutoRef.Controls.Add(this.lblAutoRefTolerance);
            this.gboxAutoRef.Controls.Add(this.txtAutoRefTolerance);
            this.gboxAutoRef.Controls.Add(this.optManualMode);
            this.gboxAutoRef.Controls.Add(this.txtFinalRotation);
            this.gboxAutoRef.Controls.Add(this.optFineMode);
            this.gboxAutoRef.Controls.Add(this.optRoughMode);
            this.gboxAutoRef.Controls.Add(this.lblCamOrient8);
            this.gboxAutoRef.Controls.Add(this.lblFinalRotation);
            this.gboxAutoRef.Controls.Add(this.txtInitRotation);
            this.gboxAutoRef.Controls.Add(this.lblInitRotation);
            this.gboxAutoRef.Location = new System.Drawing.Point(0, 0);
            this.gboxAutoRef.Name = "gboxAutoRef";
            this.gboxAutoRef.Size = new System.Drawing.Size(548, 284);
            this.gboxAutoRef.TabIndex = 0;
            this.gboxAutoRef.TabStop = false;
            this.gboxAutoRef.Text = "Step 6: AutoReference Parameters";
            // 
            // lblFinalRotUnits
            // 
            this.lblFinalRotUnits.AutoSize = true;
            this.lblFinalRotUnits.Location = new System.Drawing.Point(300, 208);
            this.lblFinalRotUnits.Name = "lblFinalRotUnits";
            this.lblFinalRotUnits.Size = new System.Drawing.Size(25, 13);
            this.lblFinalRotUnits.TabIndex = 10;
            this.lblFinalRotUnits.Text = "deg";
            // 
            // lblInitRotUnits
            // 
            this.lblInitRotUnits.AutoSize = true;
            this.lblInitRotUnits.Location = new System.Drawing.Point(300, 177);
            this.lblInitRotUnits.Name = "lblInitRotUnits";
            this.lblInitRotUnits.Size = new System.Drawing.Size(25, 13);
            this.lblInitRotUnits.TabIndex = 7;
            this.lblInitRotUnits.Text = "deg";
            // 
            // lblAutRefParametersMsg
            // 
            this.lblAutRefParametersMsg.AutoSize = true;
            this.lblAutRefParametersMsg.Location = new System.Drawing.Point(115, 65);
            this.lblAutRefParametersMsg.Name = "lblAutRefParametersMsg";
            this.lblAutRefParametersMsg.Size = new System.Drawing.Size(145, 13);
            this.lblAutRefParametersMsg.TabIndex = 1;
            this.lblAutRefParametersMsg.Text = "Select AutoReference Mode:";
            // 
            // lblAutoRefToleranceUnit
            // 
            this.lblAutoRefToleranceUnit.AutoSize = true;
            this.lblAutoRefToleranceUnit.Location = new System.Drawing.Point(302, 241);
            this.lblAutoRefToleranceUnit.Name = "lblAutoRefToleranceUnit";
            this.lblAutoRefToleranceUnit.Size = new System.Drawing.Size(33, 13);
            this.lblAutoRefToleranceUnit.TabIndex = 13;
            this.lblAutoRefToleranceUnit.Text = "pixels";
            // 
            // lblAutoRefTolerance
            // 
            this.lblAutoRefTolerance.AutoSize = true;
            this.lblAutoRefTolerance.CaptionID = 4412;
            this.lblAutoRefTolerance.Location = new System.Drawing.Point(142, 237);
            this.lblAutoRefTolerance.Name = "lblAutoRefTolerance";
            this.lblAutoRefTolerance.Size = new System.Drawing.Size(92, 13);
            this.lblAutoRefTolerance.TabIndex = 11;
            this.lblAutoRefTolerance.Text = "Target Tolerance:";
            // 
            // txtAutoRefTolerance
            // 
            this.txtAutoRefTolerance.Enabled = false;
            this.txtAutoRefTolerance.IgnoreChange = false;
            this.txtAutoRefTolerance.Location = new System.Drawing.Point(242, 237);
            this.txtAutoRefTolerance.MaxLength = 3;
            this.txtAutoRefTolerance.Name = "txtAutoRefTolerance";
            this.txtAutoRefTolerance.Size = new System.Drawing.Size(52, 20);
            this.txtAutoRefTolerance.TabIndex = 12;
            this.txtAutoRefTolerance.Text = "1.0";
            this.txtAutoRefTolerance.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAutoRefTolerance_KeyPress);
            // 
            // optManualMode
            // 
            this.optManualMode.AutoSize = true;
            this.optManualMode.Location = new System.Drawing.Point(118, 143);
            this.optManualMode.Name = "optManualMode";
            this.optManualMode.Size = new System.Drawing.Size(399, 17);
            this.optManualMode.TabIndex = 4;
            this.optManualMode.Text = "Manual (robot arm rotates by specified angle without changing hand orientation)";
            this.optManualMode.UseVisualStyleBackColor = true;
            this.optManualMode.CheckedChanged += new System.EventHandler(this.optManualMode_CheckedChanged);
            // 
            // txtFinalRotation
            // 
            this.txtFinalRotation.Enabled = false;
            this.txtFinalRotation.IgnoreChange = false;
            this.txtFinalRotation.Location = new System.Drawing.Point(242, 205);
            this.txtFinalRotation.MaxLength = 8;
            this.txtFinalRotation.Name = "txtFinalRotation";
            this.txtFinalRotation.Size = new System.Drawing.Size(52, 20);
            this.txtFinalRotation.TabIndex = 9;
            this.txtFinalRotation.Text = "15";
            this.txtFinalRotation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFinalRotation_KeyPress);
            // 
            // optFineMode
            // 
            this.optFineMode.AutoSize = true;
            this.optFineMode.Location = new System.Drawing.Point(118, 118);
            this.optFineMode.Name = "optFineMode";
            this.optFineMode.Size = new System.Drawing.Size(264, 17);
            this.optFineMode.TabIndex = 3;
            this.optFineMode.Text = "Fine (hand orientation changes when robot moves)";
            this.optFineMode.UseVisualStyleBackColor = true;
            this.optFineMode.CheckedChanged += new System.EventHandler(this.optFineMode_CheckedChanged);
            // 
            // optRoughMode
            // 
            this.optRoughMode.AutoSize = true;
            this.optRoughMode.Checked = true;
            this.optRoughMode.Location = new System.Drawing.Point(118, 93);
            this.optRoughMode.Name = "optRoughMode";
            this.optRoughMode.Size = new System.Drawing.Size(372, 17);
            this.optRoughMode.TabIndex = 2;
            this.optRoughMode.TabStop = true;
            this.optRoughMode.Text = "Rough (robot arm rotates by 5 degrees without changing hand orientation)";
            this.optRoughMode.UseVisualStyleBackColor = true;
            this.optRoughMode.CheckedChanged += new System.EventHandler(this.optRoughMode_CheckedChanged);
            // 
            // lblCamOrient8
            // 
            this.lblCamOrient8.AutoSize = true;
            this.lblCamOrient8.Location = new System.Drawing.Point(25, 18);
            this.lblCamOrient8.Name = "lblCamOrient8";
            this.lblCamOrient8.Size = new System.Drawing.Size(123, 13);
            this.lblCamOrient8.TabIndex = 0;
            this.lblCamOrient8.Text = "Camera Orientation: xxxx";
            // 
            // lblFinalRotation
            // 
            this.lblFinalRotation.AutoSize = true;
            this.lblFinalRotation.CaptionID = 4411;
            this.lblFinalRotation.Location = new System.Drawing.Point(142, 209);
            this.lblFinalRotation.Name = "lblFinalRotation";
            this.lblFinalRotation.Size = new System.Drawing.Size(75, 13);
            this.lblFinalRotation.TabIndex = 8;
            this.lblFinalRotation.Text = "Final Rotation:";
            // 
            // txtInitRotation
            // 
            this.txtInitRotation.Enabled = false;
            this.txtInitRotation.IgnoreChange = false;
            this.txtInitRotation.Location = new System.Drawing.Point(242, 174);
            this.txtInitRotation.MaxLength = 7;
            this.txtInitRotation.Name = "txtInitRotation";
            this.txtInitRotation.Size = new System.Drawing.Size(52, 20);
            this.txtInitRotation.TabIndex = 6;
            this.txtInitRotation.Text = "5";
            this.txtInitRotation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInitRotation_KeyPress);
            // 
            // lblInitRotation
            // 
            this.lblInitRotation.AutoSize = true;
            this.lblInitRotation.CaptionID = 4410;
            this.lblInitRotation.Location = new System.Drawing.Point(142, 177);
            this.lblInitRotation.Name = "lblInitRotation";
            this.lblInitRotation.Size = new System.Drawing.Size(77, 13);
            this.lblInitRotation.TabIndex = 5;
            this.lblInitRotation.Text = "Initial Rotation:";
            // 
            // btnCancel
            // 
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new System.Drawing.Point(136, 304);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.CaptionID = 853;
            this.btnPrevious.Enabled = false;
            this.btnPrevious.Location = new System.Drawing.Point(252, 304);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(80, 24);
            this.btnPrevious.TabIndex = 2;
            this.btnPrevious.Text = "< Back";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            this.btnNext.CaptionID = 854;
            this.btnNext.Enabled = false;
            this.btnNext.Location = new System.Drawing.Point(348, 304);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(80, 24);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "Next >";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnFinish
            // 
            this.btnFinish.CaptionID = 1207;
            this.btnFinish.Enabled = false;
            this.btnFinish.Location = new System.Drawing.Point(456, 304);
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
            this.tabWizard.Controls.Add(this.ultraTabPageControl8);
            this.tabWizard.Controls.Add(this.ultraTabPageControl5);
            this.tabWizard.Controls.Add(this.ultraTabPageControl6);
            this.tabWizard.Controls.Add(this.ultraTabPageControl7);
            this.tabWizard.Controls.Add(this.ultraTabPageControl9);
            this.tabWizard.Controls.Add(this.ultraTabPageControl10);
            this.tabWizard.Controls.Add(this.ultraTabPageControl11);
            this.tabWizard.Location = new System.Drawing.Point(2, 3);
            this.tabWizard.Name = "tabWizard";
            this.tabWizard.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabWizard.Size = new System.Drawing.Size(548, 284);
            this.tabWizard.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.tabWizard.TabIndex = 0;
            tabGeneral = new Infragistics.Win.UltraWinTabControl.UltraTab();
            tabGeneral.Key = "General";
            tabGeneral.TabPage = this.ultraTabPageControl8;
            tabGeneral.Text = "General";
            tabOrientation = new Infragistics.Win.UltraWinTabControl.UltraTab();
            tabOrientation.Key = "Orientation";
            tabOrientation.TabPage = this.ultraTabPageControl1;
            tabOrientation.Text = "Orientation";
            tabLensDistortion = new Infragistics.Win.UltraWinTabControl.UltraTab();
            tabLensDistortion.Key = "LensDistortion";
            tabLensDistortion.TabPage = this.ultraTabPageControl2;
            tabLensDistortion.Text = "LensDistortion";
            tabTargetSequence = new Infragistics.Win.UltraWinTabControl.UltraTab();
            tabTargetSequence.Key = "TargetSequence";
            tabTargetSequence.TabPage = this.ultraTabPageControl5;
            tabTargetSequence.Text = "TargetSequence";
            tabReferencePoint = new Infragistics.Win.UltraWinTabControl.UltraTab();
            tabReferencePoint.Key = "ReferencePoint";
            tabReferencePoint.TabPage = this.ultraTabPageControl3;
            tabReferencePoint.Text = "ReferencePoint";
            tabFinish = new Infragistics.Win.UltraWinTabControl.UltraTab();
            tabFinish.Key = "Finish";
            tabFinish.TabPage = this.ultraTabPageControl4;
            tabFinish.Text = "Finish";
            tabRobotLocal = new Infragistics.Win.UltraWinTabControl.UltraTab();
            tabRobotLocal.Key = "RobotLocal";
            tabRobotLocal.TabPage = this.ultraTabPageControl6;
            tabRobotLocal.Text = "RobotLocal";
            tabLamps = new Infragistics.Win.UltraWinTabControl.UltraTab();
            tabLamps.Key = "Lamps";
            tabLamps.TabPage = this.ultraTabPageControl7;
            tabLamps.Text = "Lamps";
            tabCameraPoints = new Infragistics.Win.UltraWinTabControl.UltraTab();
            tabCameraPoints.Key = "CameraPoints";
            tabCameraPoints.TabPage = this.ultraTabPageControl9;
            tabCameraPoints.Text = "CameraPoints";
            tabRobotMotion = new Infragistics.Win.UltraWinTabControl.UltraTab();
            tabRobotMotion.Key = "RobotMotion";
            tabRobotMotion.TabPage = this.ultraTabPageControl10;
            tabRobotMotion.Text = "RobotMotion";
            tabAutoReference = new Infragistics.Win.UltraWinTabControl.UltraTab();
            tabAutoReference.TabPage = this.ultraTabPageControl11;
            tabAutoReference.Text = "tab1";
            tabs = new Infragistics.Win.UltraWinTabControl.UltraTab[] { tabGeneral, tabOrientation, tabLensDistortion, tabTargetSequence, tabReferencePoint, tabFinish, tabRobotLocal, tabLamps, tabCameraPoints, tabRobotMotion, tabAutoReference };
            this.tabWizard.Tabs.AddRange(tabs);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(548, 284);
            // 
            // frmCalWizard
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(553, 340);
            this.Controls.Add(this.tabWizard);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnFinish);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCalWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Calibration Wizard";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmCalWizard_HelpButtonClicked);
            this.Load += new System.EventHandler(this.frmCalWizard_Load);
            this.Shown += new System.EventHandler(this.frmCalWizard_Shown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmCalWizard_HelpRequested);
            this.ultraTabPageControl8.ResumeLayout(false);
            this.gboxGeneral.ResumeLayout(false);
            this.gboxGeneral.PerformLayout();
            this.ultraTabPageControl1.ResumeLayout(false);
            this.gboxCamUsage.ResumeLayout(false);
            this.gboxCamUsage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picOrient)).EndInit();
            this.gboxMountOrient.ResumeLayout(false);
            this.gboxMountOrient.PerformLayout();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.gboxLensDistort.ResumeLayout(false);
            this.gboxLensDistort.PerformLayout();
            this.panCalPlate.ResumeLayout(false);
            this.panCalPlate.PerformLayout();
            this.ultraTabPageControl5.ResumeLayout(false);
            this.gboxTargetSeq.ResumeLayout(false);
            this.gboxTargetSeq.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTargetSeq)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.gboxRefType.ResumeLayout(false);
            this.gboxRefType.PerformLayout();
            this.panRefUpwardSeq.ResumeLayout(false);
            this.panRefUpwardSeq.PerformLayout();
            this.panRefArmTool.ResumeLayout(false);
            this.panRefArmTool.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picRefType)).EndInit();
            this.ultraTabPageControl4.ResumeLayout(false);
            this.gboxSummary.ResumeLayout(false);
            this.gboxSummary.PerformLayout();
            this.ultraTabPageControl6.ResumeLayout(false);
            this.gboxRobotLocal.ResumeLayout(false);
            this.gboxRobotLocal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ultraTabPageControl7.ResumeLayout(false);
            this.gboxLightControl.ResumeLayout(false);
            this.gboxLightControl.PerformLayout();
            this.gboxUpwardLamp.ResumeLayout(false);
            this.gboxUpwardLamp.PerformLayout();
            this.gboxMobileFixedLamp.ResumeLayout(false);
            this.gboxMobileFixedLamp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.ultraTabPageControl9.ResumeLayout(false);
            this.gboxCamPoints.ResumeLayout(false);
            this.gboxCamPoints.PerformLayout();
            this.gboxCamPointsToolArm.ResumeLayout(false);
            this.gboxCamPointsToolArm.PerformLayout();
            this.ultraTabPageControl10.ResumeLayout(false);
            this.gboxRobotMotion.ResumeLayout(false);
            this.gboxRobotMotion.PerformLayout();
            this.ultraTabPageControl11.ResumeLayout(false);
            this.gboxAutoRef.ResumeLayout(false);
            this.gboxAutoRef.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabWizard)).EndInit();
            this.tabWizard.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

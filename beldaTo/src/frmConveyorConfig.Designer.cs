namespace beldaTo
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.EnterpriseServices;
    using System.Management;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    internal partial class frmConveyorConfig : Form
    {

        /// <summary>
        /// Tab order comes from the array passed to AddRange, not page numbering; most edits are
        /// routed to DataChanged.
        /// </summary>
        [DebuggerNonUserCode]
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinTabControl.UltraTab[] ultraTabArray1;
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1;
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5;
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4;
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3;
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2;
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6;
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7;
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8;
            ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxConveyor = new beldaNor.ecGroupBox();
            this.btnCalResults = new beldaNor.ecButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.optStraight = new beldaNor.ecRadioButton();
            this.lblMotionType = new beldaNor.ecLabel();
            this.optCircular = new beldaNor.ecRadioButton();
            this.panType = new System.Windows.Forms.Panel();
            this.optVision = new beldaNor.ecRadioButton();
            this.lblType = new beldaNor.ecLabel();
            this.optSensor = new beldaNor.ecRadioButton();
            this.panOrientation = new System.Windows.Forms.Panel();
            this.optOrientTilted = new beldaNor.ecRadioButton();
            this.optOrientLevel = new beldaNor.ecRadioButton();
            this.lblOrientation = new beldaNor.ecLabel();
            this.lblCalibrated = new beldaNor.ecLabel();
            this.lblCalibratedLabel = new beldaNor.ecLabel();
            this.cmbDownstream = new beldaNor.ecComboBox();
            this.lblDownstream = new beldaNor.ecLabel();
            this.cmbVisionSequence = new beldaNor.ecComboBox();
            this.lblVisionSequence = new beldaNor.ecLabel();
            this.cmbEncoder = new beldaNor.ecComboBox();
            this.lblEncoder = new beldaNor.ecLabel();
            this.cmbRobot = new beldaNor.ecComboBox();
            this.lblRobot = new beldaNor.ecLabel();
            this.txtName = new beldaNor.ecTextBox();
            this.lblName = new beldaNor.ecLabel();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxPrefs = new beldaNor.ecGroupBox();
            this.gboxDupRegPrevent = new beldaNor.ecGroupBox();
            this.txtQueReject = new beldaNor.ecTextBox();
            this.lblQueReject = new beldaNor.ecLabel();
            this.lblQueRejectUnits = new beldaNor.ecLabel();
            this.chkSingAvoid = new beldaNor.ecCheckBox();
            this.chkSorted = new beldaNor.ecCheckBox();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxUpstreamLimit = new beldaNor.ecGroupBox();
            this.gboxUpstream = new beldaNor.ecGroupBox();
            this.chkUpDiag = new beldaNor.ecCheckBox();
            this.txtUpDiagOffset = new beldaNor.ecTextBox();
            this.lblUpY1 = new beldaNor.ecLabel();
            this.lblUpDiagMM = new beldaNor.ecLabel();
            this.txtUpY1 = new beldaNor.ecTextBox();
            this.lblUpDiagLimitOffset = new beldaNor.ecLabel();
            this.txtUpX2 = new beldaNor.ecTextBox();
            this.lblUpMM2 = new beldaNor.ecLabel();
            this.btnUpTeach = new beldaNor.ecButton();
            this.lblUpX2 = new beldaNor.ecLabel();
            this.txtUpY2 = new beldaNor.ecTextBox();
            this.lblUpMM1 = new beldaNor.ecLabel();
            this.lblUpX1 = new beldaNor.ecLabel();
            this.txtUpX1 = new beldaNor.ecTextBox();
            this.lblUpY2 = new beldaNor.ecLabel();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxDownstreamLimit = new beldaNor.ecGroupBox();
            this.gboxDownstream = new beldaNor.ecGroupBox();
            this.chkDownDiag = new beldaNor.ecCheckBox();
            this.txtDownDiagOffset = new beldaNor.ecTextBox();
            this.lblDownY1 = new beldaNor.ecLabel();
            this.lblDownDiagMM = new beldaNor.ecLabel();
            this.txtDownY1 = new beldaNor.ecTextBox();
            this.lblDownDiagOffset = new beldaNor.ecLabel();
            this.txtDownX2 = new beldaNor.ecTextBox();
            this.lblDownMM2 = new beldaNor.ecLabel();
            this.btnDownTeach = new beldaNor.ecButton();
            this.lblDownX2 = new beldaNor.ecLabel();
            this.txtDownY2 = new beldaNor.ecTextBox();
            this.lblDownMM1 = new beldaNor.ecLabel();
            this.lblDownX1 = new beldaNor.ecLabel();
            this.txtDownX1 = new beldaNor.ecTextBox();
            this.lblDownY2 = new beldaNor.ecLabel();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxTrackAbort = new beldaNor.ecGroupBox();
            this.chkEnableTrackAbort = new beldaNor.ecCheckBox();
            this.gboxTrackAbortLine = new beldaNor.ecGroupBox();
            this.txtTrackAbortZ = new beldaNor.ecTextBox();
            this.lblTrackAbortZmm = new beldaNor.ecLabel();
            this.lblTrackAbortZ = new beldaNor.ecLabel();
            this.txtDiagTrackAbortOffset = new beldaNor.ecTextBox();
            this.lblTrackOffsetMM = new beldaNor.ecLabel();
            this.lblDiagTrackAbortOffset = new beldaNor.ecLabel();
            this.chkDiagTrackAbort = new beldaNor.ecCheckBox();
            this.btnTeachTrackAbort = new beldaNor.ecButton();
            this.txtTrackAbortY2 = new beldaNor.ecTextBox();
            this.lblTrackAbortY2 = new beldaNor.ecLabel();
            this.lblTrackMM1 = new beldaNor.ecLabel();
            this.lblTrackMM2 = new beldaNor.ecLabel();
            this.txtTrackAbortY1 = new beldaNor.ecTextBox();
            this.lblTrackAbortY1 = new beldaNor.ecLabel();
            this.txtTrackAbortX2 = new beldaNor.ecTextBox();
            this.lblTrackAbortX2 = new beldaNor.ecLabel();
            this.txtTrackAbortX1 = new beldaNor.ecTextBox();
            this.lblTrackAbortX1 = new beldaNor.ecLabel();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxAdjustZ = new beldaNor.ecGroupBox();
            this.btnAdjustZ = new beldaNor.ecButton();
            this.lblConveyorZMM = new beldaNor.ecLabel();
            this.txtConveyorZ = new beldaNor.ecTextBox();
            this.lblConveyorZ = new beldaNor.ecLabel();
            this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxScaraAdjustOrient = new beldaNor.ecGroupBox();
            this.gboxScaraUOffset = new beldaNor.ecGroupBox();
            this.chkScaraEnableOffsets = new beldaNor.ecCheckBox();
            this.lblScaraUOfset = new beldaNor.ecLabel();
            this.txtScaraUOffset = new beldaNor.ecTextBox();
            this.btnTeachScaraUOffset = new beldaNor.ecButton();
            this.lblScaraUDeg = new beldaNor.ecLabel();
            this.panScaraOrient = new System.Windows.Forms.Panel();
            this.optScaraOrientLefty = new beldaNor.ecRadioButton();
            this.lblScaraArmOrient = new beldaNor.ecLabel();
            this.optScaraOrientRighty = new beldaNor.ecRadioButton();
            this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gbox6AxisAdjustOrient = new beldaNor.ecGroupBox();
            this.gbox6AxisOffsets = new beldaNor.ecGroupBox();
            this.lbl6AxisWOffset = new beldaNor.ecLabel();
            this.txt6AxisWOffset = new beldaNor.ecTextBox();
            this.lbl6AxisWDeg = new beldaNor.ecLabel();
            this.lbl6AxisVOffset = new beldaNor.ecLabel();
            this.txt6AxisVOffset = new beldaNor.ecTextBox();
            this.lbl6AxisVDeg = new beldaNor.ecLabel();
            this.chkEnableUVWOffsets = new beldaNor.ecCheckBox();
            this.lbl6AxisUOffset = new beldaNor.ecLabel();
            this.txt6AxisUOffset = new beldaNor.ecTextBox();
            this.btnTeach6AxisOffsets = new beldaNor.ecButton();
            this.lbl6AxisUDeg = new beldaNor.ecLabel();
            this.tabConveyors = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.treeConveyors = new System.Windows.Forms.TreeView();
            this.btnAdd = new beldaNor.ecButton();
            this.btnDelete = new beldaNor.ecButton();
            this.btnRestore = new beldaNor.ecButton();
            this.btnApply = new beldaNor.ecButton();
            this.btnClose = new beldaNor.ecButton();
            this.btnCalibrate = new beldaNor.ecButton();
            this.ultraTabPageControl1.SuspendLayout();
            this.gboxConveyor.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panType.SuspendLayout();
            this.panOrientation.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.gboxPrefs.SuspendLayout();
            this.gboxDupRegPrevent.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.gboxUpstreamLimit.SuspendLayout();
            this.gboxUpstream.SuspendLayout();
            this.ultraTabPageControl5.SuspendLayout();
            this.gboxDownstreamLimit.SuspendLayout();
            this.gboxDownstream.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.gboxTrackAbort.SuspendLayout();
            this.gboxTrackAbortLine.SuspendLayout();
            this.ultraTabPageControl6.SuspendLayout();
            this.gboxAdjustZ.SuspendLayout();
            this.ultraTabPageControl7.SuspendLayout();
            this.gboxScaraAdjustOrient.SuspendLayout();
            this.gboxScaraUOffset.SuspendLayout();
            this.panScaraOrient.SuspendLayout();
            this.ultraTabPageControl8.SuspendLayout();
            this.gbox6AxisAdjustOrient.SuspendLayout();
            this.gbox6AxisOffsets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabConveyors)).BeginInit();
            this.tabConveyors.SuspendLayout();
            base.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.gboxConveyor);
            Point point1 = new Point(-10000, -10000);
            this.ultraTabPageControl1.Location = point1;
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            Size size1 = new Size(0x164, 0x178);
            this.ultraTabPageControl1.Size = size1;
            // 
            // gboxConveyor
            // 
            this.gboxConveyor.Controls.Add(this.btnCalResults);
            this.gboxConveyor.Controls.Add(this.panel1);
            this.gboxConveyor.Controls.Add(this.panType);
            this.gboxConveyor.Controls.Add(this.panOrientation);
            this.gboxConveyor.Controls.Add(this.lblCalibrated);
            this.gboxConveyor.Controls.Add(this.lblCalibratedLabel);
            this.gboxConveyor.Controls.Add(this.cmbDownstream);
            this.gboxConveyor.Controls.Add(this.lblDownstream);
            this.gboxConveyor.Controls.Add(this.cmbVisionSequence);
            this.gboxConveyor.Controls.Add(this.lblVisionSequence);
            this.gboxConveyor.Controls.Add(this.cmbEncoder);
            this.gboxConveyor.Controls.Add(this.lblEncoder);
            this.gboxConveyor.Controls.Add(this.cmbRobot);
            this.gboxConveyor.Controls.Add(this.lblRobot);
            this.gboxConveyor.Controls.Add(this.txtName);
            this.gboxConveyor.Controls.Add(this.lblName);
            Point point2 = new Point(4, 4);
            this.gboxConveyor.Location = point2;
            this.gboxConveyor.Name = "gboxConveyor";
            Size size2 = new Size(0x154, 0x170);
            this.gboxConveyor.Size = size2;
            this.gboxConveyor.TabIndex = 0;
            this.gboxConveyor.TabStop = false;
            this.gboxConveyor.Text = "Conveyor 1: General";
            // 
            // btnCalResults
            // 
            this.btnCalResults.CaptionID = 0xed3;
            this.btnCalResults.Enabled = false;
            Point point3 = new Point(0xD0, 0x144);
            this.btnCalResults.Location = point3;
            this.btnCalResults.Name = "btnCalResults";
            Size size3 = new Size(0x74, 0x18);
            this.btnCalResults.Size = size3;
            this.btnCalResults.TabIndex = 0x17;
            this.btnCalResults.Text = "Calibration Results...";
            this.btnCalResults.UseVisualStyleBackColor = true;
            this.btnCalResults.Click += new EventHandler(this.btnCalResults_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.optStraight);
            this.panel1.Controls.Add(this.lblMotionType);
            this.panel1.Controls.Add(this.optCircular);
            Point point4 = new Point(8, 0xAC);
            this.panel1.Location = point4;
            this.panel1.Name = "panel1";
            Size size4 = new Size(0x11C, 0x20);
            this.panel1.Size = size4;
            this.panel1.TabIndex = 7;
            // 
            // optStraight
            // 
            this.optStraight.AutoSize = true;
            this.optStraight.CaptionID = 0xd97;
            Point point5 = new Point(0x68, 8);
            this.optStraight.Location = point5;
            this.optStraight.Name = "optStraight";
            Size size5 = new Size(0x3d, 0x11);
            this.optStraight.Size = size5;
            this.optStraight.TabIndex = 1;
            this.optStraight.TabStop = true;
            this.optStraight.Text = "Straight";
            this.optStraight.UseVisualStyleBackColor = true;
            this.optStraight.CheckedChanged += new EventHandler(this.optStraight_CheckedChanged);
            // 
            // lblMotionType
            // 
            this.lblMotionType.AutoSize = true;
            this.lblMotionType.CaptionID = 0xd96;
            Point point6 = new Point(0x10, 10);
            this.lblMotionType.Location = point6;
            this.lblMotionType.Name = "lblMotionType";
            Size size6 = new Size(0x2a, 13);
            this.lblMotionType.Size = size6;
            this.lblMotionType.TabIndex = 0;
            this.lblMotionType.Text = "Motion:";
            // 
            // optCircular
            // 
            this.optCircular.AutoSize = true;
            this.optCircular.CaptionID = 0xd98;
            Point point7 = new Point(0xbc, 8);
            this.optCircular.Location = point7;
            this.optCircular.Name = "optCircular";
            Size size7 = new Size(60, 0x11);
            this.optCircular.Size = size7;
            this.optCircular.TabIndex = 2;
            this.optCircular.TabStop = true;
            this.optCircular.Text = "Circular";
            this.optCircular.UseVisualStyleBackColor = true;
            this.optCircular.CheckedChanged += new EventHandler(this.optCircular_CheckedChanged);
            // 
            // panType
            // 
            this.panType.Controls.Add(this.optVision);
            this.panType.Controls.Add(this.lblType);
            this.panType.Controls.Add(this.optSensor);
            Point point8 = new Point(8, 0x88);
            this.panType.Location = point8;
            this.panType.Name = "panType";
            Size size8 = new Size(0x11C, 0x20);
            this.panType.Size = size8;
            this.panType.TabIndex = 6;
            // 
            // optVision
            // 
            this.optVision.AutoSize = true;
            this.optVision.CaptionID = 0x349;
            Point point9 = new Point(0x68, 8);
            this.optVision.Location = point9;
            this.optVision.Name = "optVision";
            Size size9 = new Size(0x35, 0x11);
            this.optVision.Size = size9;
            this.optVision.TabIndex = 1;
            this.optVision.TabStop = true;
            this.optVision.Text = "&Vision";
            this.optVision.UseVisualStyleBackColor = true;
            this.optVision.CheckedChanged += new EventHandler(this.optType_CheckedChanged);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.CaptionID = 0x348;
            Point point10 = new Point(0x10, 8);
            this.lblType.Location = point10;
            this.lblType.Name = "lblType";
            Size size10 = new Size(0x22, 13);
            this.lblType.Size = size10;
            this.lblType.TabIndex = 0;
            this.lblType.Text = "Type:";
            // 
            // optSensor
            // 
            this.optSensor.AutoSize = true;
            this.optSensor.CaptionID = 0x34a;
            Point point11 = new Point(0xbc, 8);
            this.optSensor.Location = point11;
            this.optSensor.Name = "optSensor";
            Size size11 = new Size(0x3a, 0x11);
            this.optSensor.Size = size11;
            this.optSensor.TabIndex = 2;
            this.optSensor.TabStop = true;
            this.optSensor.Text = "&Sensor";
            this.optSensor.UseVisualStyleBackColor = true;
            this.optSensor.CheckedChanged += new EventHandler(this.optType_CheckedChanged);
            // 
            // panOrientation
            // 
            this.panOrientation.Controls.Add(this.optOrientTilted);
            this.panOrientation.Controls.Add(this.optOrientLevel);
            this.panOrientation.Controls.Add(this.lblOrientation);
            Point point12 = new Point(8, 0xD0);
            this.panOrientation.Location = point12;
            this.panOrientation.Name = "panOrientation";
            Size size12 = new Size(0x11C, 0x20);
            this.panOrientation.Size = size12;
            this.panOrientation.TabIndex = 8;
            // 
            // optOrientTilted
            // 
            this.optOrientTilted.AutoSize = true;
            this.optOrientTilted.CaptionID = 0xd7c;
            Point point13 = new Point(0xbc, 8);
            this.optOrientTilted.Location = point13;
            this.optOrientTilted.Name = "optOrientTilted";
            Size size13 = new Size(0x33, 0x11);
            this.optOrientTilted.Size = size13;
            this.optOrientTilted.TabIndex = 2;
            this.optOrientTilted.TabStop = true;
            this.optOrientTilted.Text = "Tilted";
            this.optOrientTilted.UseVisualStyleBackColor = true;
            this.optOrientTilted.CheckedChanged += new EventHandler(this.DataChanged);
            // 
            // optOrientLevel
            // 
            this.optOrientLevel.AutoSize = true;
            this.optOrientLevel.CaptionID = 0xd7b;
            Point point14 = new Point(0x68, 8);
            this.optOrientLevel.Location = point14;
            this.optOrientLevel.Name = "optOrientLevel";
            Size size14 = new Size(0x33, 0x11);
            this.optOrientLevel.Size = size14;
            this.optOrientLevel.TabIndex = 1;
            this.optOrientLevel.TabStop = true;
            this.optOrientLevel.Text = "Level";
            this.optOrientLevel.UseVisualStyleBackColor = true;
            this.optOrientLevel.CheckedChanged += new EventHandler(this.DataChanged);
            // 
            // lblOrientation
            // 
            this.lblOrientation.AutoSize = true;
            this.lblOrientation.CaptionID = 0xd7a;
            Point point15 = new Point(0x10, 8);
            this.lblOrientation.Location = point15;
            this.lblOrientation.Name = "lblOrientation";
            Size size15 = new Size(0x3d, 13);
            this.lblOrientation.Size = size15;
            this.lblOrientation.TabIndex = 0;
            this.lblOrientation.Text = "Orientation:";
            // 
            // lblCalibrated
            // 
            this.lblCalibrated.AutoSize = true;
            Point point16 = new Point(0x94, 0x14b);
            this.lblCalibrated.Location = point16;
            this.lblCalibrated.Name = "lblCalibrated";
            Size size16 = new Size(0x19, 13);
            this.lblCalibrated.Size = size16;
            this.lblCalibrated.TabIndex = 14;
            this.lblCalibrated.Text = "Yes";
            // 
            // lblCalibratedLabel
            // 
            this.lblCalibratedLabel.AutoSize = true;
            this.lblCalibratedLabel.CaptionID = 0x8c8;
            Point point17 = new Point(0x18, 0x14b);
            this.lblCalibratedLabel.Location = point17;
            this.lblCalibratedLabel.Name = "lblCalibratedLabel";
            Size size17 = new Size(0x39, 13);
            this.lblCalibratedLabel.Size = size17;
            this.lblCalibratedLabel.TabIndex = 13;
            this.lblCalibratedLabel.Text = "Calibrated:";
            // 
            // cmbDownstream
            // 
            this.cmbDownstream.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbDownstream.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDownstream.FormattingEnabled = true;
            this.cmbDownstream.IgnoreSelectionChange = false;
            Point point18 = new Point(0x94, 0x11c);
            this.cmbDownstream.Location = point18;
            this.cmbDownstream.Name = "cmbDownstream";
            Size size18 = new Size(60, 0x15);
            this.cmbDownstream.Size = size18;
            this.cmbDownstream.TabIndex = 12;
            this.cmbDownstream.SelectedIndexChanged += new EventHandler(this.DataChanged);
            // 
            // lblDownstream
            // 
            this.lblDownstream.AutoSize = true;
            this.lblDownstream.CaptionID = 0x34b;
            Point point19 = new Point(0x18, 0x120);
            this.lblDownstream.Location = point19;
            this.lblDownstream.Name = "lblDownstream";
            Size size19 = new Size(0x75, 13);
            this.lblDownstream.Size = size19;
            this.lblDownstream.TabIndex = 11;
            this.lblDownstream.Text = "&Downstream Conveyor:";
            // 
            // cmbVisionSequence
            // 
            this.cmbVisionSequence.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbVisionSequence.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbVisionSequence.FormattingEnabled = true;
            this.cmbVisionSequence.IgnoreSelectionChange = false;
            Point point20 = new Point(0x94, 0xf8);
            this.cmbVisionSequence.Location = point20;
            this.cmbVisionSequence.Name = "cmbVisionSequence";
            Size size20 = new Size(0x9c, 0x15);
            this.cmbVisionSequence.Size = size20;
            this.cmbVisionSequence.TabIndex = 10;
            this.cmbVisionSequence.SelectedIndexChanged += new EventHandler(this.DataChanged);
            // 
            // lblVisionSequence
            // 
            this.lblVisionSequence.AutoSize = true;
            this.lblVisionSequence.CaptionID = 0x344;
            Point point21 = new Point(0x18, 0xfc);
            this.lblVisionSequence.Location = point21;
            this.lblVisionSequence.Name = "lblVisionSequence";
            Size size21 = new Size(90, 13);
            this.lblVisionSequence.Size = size21;
            this.lblVisionSequence.TabIndex = 9;
            this.lblVisionSequence.Text = "Visi&on Sequence:";
            // 
            // cmbEncoder
            // 
            this.cmbEncoder.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbEncoder.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbEncoder.FormattingEnabled = true;
            this.cmbEncoder.IgnoreSelectionChange = false;
            Point point22 = new Point(0x6c, 0x68);
            this.cmbEncoder.Location = point22;
            this.cmbEncoder.Name = "cmbEncoder";
            Size size22 = new Size(60, 0x15);
            this.cmbEncoder.Size = size22;
            this.cmbEncoder.TabIndex = 5;
            this.cmbEncoder.SelectedIndexChanged += new EventHandler(this.DataChanged);
            // 
            // lblEncoder
            // 
            this.lblEncoder.AutoSize = true;
            this.lblEncoder.CaptionID = 850;
            Point point23 = new Point(0x18, 0x6c);
            this.lblEncoder.Location = point23;
            this.lblEncoder.Name = "lblEncoder";
            Size size23 = new Size(60, 13);
            this.lblEncoder.Size = size23;
            this.lblEncoder.TabIndex = 4;
            this.lblEncoder.Text = "&Encoder #:";
            // 
            // cmbRobot
            // 
            this.cmbRobot.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbRobot.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbRobot.FormattingEnabled = true;
            this.cmbRobot.IgnoreSelectionChange = false;
            Point point24 = new Point(0x6c, 0x44);
            this.cmbRobot.Location = point24;
            this.cmbRobot.Name = "cmbRobot";
            Size size24 = new Size(60, 0x15);
            this.cmbRobot.Size = size24;
            this.cmbRobot.TabIndex = 3;
            this.cmbRobot.SelectedIndexChanged += new EventHandler(this.DataChanged);
            // 
            // lblRobot
            // 
            this.lblRobot.AutoSize = true;
            this.lblRobot.CaptionID = 0x351;
            Point point25 = new Point(0x18, 0x48);
            this.lblRobot.Location = point25;
            this.lblRobot.Name = "lblRobot";
            Size size25 = new Size(0x31, 13);
            this.lblRobot.Size = size25;
            this.lblRobot.TabIndex = 2;
            this.lblRobot.Text = "&Robot #:";
            // 
            // txtName
            // 
            Point point26 = new Point(0x6c, 0x20);
            this.txtName.Location = point26;
            this.txtName.MaxLength = 0x10;
            this.txtName.Name = "txtName";
            Size size26 = new Size(0x84, 20);
            this.txtName.Size = size26;
            this.txtName.TabIndex = 1;
            this.txtName.TextChanged += new EventHandler(this.DataChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.CaptionID = 0x347;
            Point point27 = new Point(0x18, 0x24);
            this.lblName.Location = point27;
            this.lblName.Name = "lblName";
            Size size27 = new Size(0x26, 13);
            this.lblName.Size = size27;
            this.lblName.TabIndex = 0;
            this.lblName.Text = "&Name:";
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.gboxPrefs);
            Point point28 = new Point(-10000, -10000);
            this.ultraTabPageControl3.Location = point28;
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            Size size28 = new Size(0x164, 0x178);
            this.ultraTabPageControl3.Size = size28;
            // 
            // gboxPrefs
            // 
            this.gboxPrefs.Controls.Add(this.gboxDupRegPrevent);
            this.gboxPrefs.Controls.Add(this.chkSingAvoid);
            this.gboxPrefs.Controls.Add(this.chkSorted);
            Point point29 = new Point(4, 4);
            this.gboxPrefs.Location = point29;
            this.gboxPrefs.Name = "gboxPrefs";
            Size size29 = new Size(0x154, 0x170);
            this.gboxPrefs.Size = size29;
            this.gboxPrefs.TabIndex = 1;
            this.gboxPrefs.TabStop = false;
            this.gboxPrefs.Text = "Conveyor 1: Preferences";
            // 
            // gboxDupRegPrevent
            // 
            this.gboxDupRegPrevent.CaptionID = 0xed4;
            this.gboxDupRegPrevent.Controls.Add(this.txtQueReject);
            this.gboxDupRegPrevent.Controls.Add(this.lblQueReject);
            this.gboxDupRegPrevent.Controls.Add(this.lblQueRejectUnits);
            Point point30 = new Point(0x14, 0x20);
            this.gboxDupRegPrevent.Location = point30;
            this.gboxDupRegPrevent.Name = "gboxDupRegPrevent";
            Size size30 = new Size(0x130, 0x68);
            this.gboxDupRegPrevent.Size = size30;
            this.gboxDupRegPrevent.TabIndex = 0x17;
            this.gboxDupRegPrevent.TabStop = false;
            this.gboxDupRegPrevent.Text = "Double Registration Prevention";
            // 
            // txtQueReject
            // 
            Point point31 = new Point(0x90, 0x20);
            this.txtQueReject.Location = point31;
            this.txtQueReject.MaxLength = 9;
            this.txtQueReject.Name = "txtQueReject";
            Size size31 = new Size(60, 20);
            this.txtQueReject.Size = size31;
            this.txtQueReject.TabIndex = 0x13;
            this.txtQueReject.TextChanged += new EventHandler(this.DataChanged);
            this.txtQueReject.KeyPress += new KeyPressEventHandler(this.txtQueReject_KeyPress);
            // 
            // lblQueReject
            // 
            this.lblQueReject.AutoSize = true;
            this.lblQueReject.CaptionID = 0xd79;
            Point point32 = new Point(0x38, 0x23);
            this.lblQueReject.Location = point32;
            this.lblQueReject.Name = "lblQueReject";
            Size size32 = new Size(0x56, 13);
            this.lblQueReject.Size = size32;
            this.lblQueReject.TabIndex = 0x12;
            this.lblQueReject.Text = "Reject Di&stance:";
            // 
            // lblQueRejectUnits
            // 
            this.lblQueRejectUnits.AutoSize = true;
            Point point33 = new Point(0xd3, 0x23);
            this.lblQueRejectUnits.Location = point33;
            this.lblQueRejectUnits.Name = "lblQueRejectUnits";
            Size size33 = new Size(0x17, 13);
            this.lblQueRejectUnits.Size = size33;
            this.lblQueRejectUnits.TabIndex = 20;
            this.lblQueRejectUnits.Text = "mm";
            // 
            // chkSingAvoid
            // 
            this.chkSingAvoid.AutoSize = true;
            this.chkSingAvoid.CaptionID = 0xed5;
            this.chkSingAvoid.IgnoreChange = false;
            Point point34 = new Point(0x48, 0xb8);
            this.chkSingAvoid.Location = point34;
            this.chkSingAvoid.Name = "chkSingAvoid";
            Size size34 = new Size(0xa1, 0x11);
            this.chkSingAvoid.Size = size34;
            this.chkSingAvoid.TabIndex = 0x16;
            this.chkSingAvoid.Text = "Enable singularity avoidance";
            this.chkSingAvoid.UseVisualStyleBackColor = true;
            this.chkSingAvoid.CheckedChanged += new EventHandler(this.DataChanged);
            // 
            // chkSorted
            // 
            this.chkSorted.AutoSize = true;
            this.chkSorted.CaptionID = 0x8d0;
            this.chkSorted.IgnoreChange = false;
            Point point35 = new Point(0x48, 0x98);
            this.chkSorted.Location = point35;
            this.chkSorted.Name = "chkSorted";
            Size size35 = new Size(0xc7, 0x11);
            this.chkSorted.Size = size35;
            this.chkSorted.TabIndex = 0x15;
            this.chkSorted.Text = "&Queue position data sorted on X axis";
            this.chkSorted.UseVisualStyleBackColor = true;
            this.chkSorted.CheckedChanged += new EventHandler(this.DataChanged);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.gboxUpstreamLimit);
            Point point36 = new Point(-10000, -10000);
            this.ultraTabPageControl2.Location = point36;
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            Size size36 = new Size(0x164, 0x178);
            this.ultraTabPageControl2.Size = size36;
            // 
            // gboxUpstreamLimit
            // 
            this.gboxUpstreamLimit.Controls.Add(this.gboxUpstream);
            Point point37 = new Point(4, 4);
            this.gboxUpstreamLimit.Location = point37;
            this.gboxUpstreamLimit.Name = "gboxUpstreamLimit";
            Size size37 = new Size(0x154, 0x170);
            this.gboxUpstreamLimit.Size = size37;
            this.gboxUpstreamLimit.TabIndex = 0;
            this.gboxUpstreamLimit.TabStop = false;
            this.gboxUpstreamLimit.Text = "Conveyor 1: Upstream Limit";
            // 
            // gboxUpstream
            // 
            this.gboxUpstream.CaptionID = 0xac8;
            this.gboxUpstream.Controls.Add(this.chkUpDiag);
            this.gboxUpstream.Controls.Add(this.txtUpDiagOffset);
            this.gboxUpstream.Controls.Add(this.lblUpY1);
            this.gboxUpstream.Controls.Add(this.lblUpDiagMM);
            this.gboxUpstream.Controls.Add(this.txtUpY1);
            this.gboxUpstream.Controls.Add(this.lblUpDiagLimitOffset);
            this.gboxUpstream.Controls.Add(this.txtUpX2);
            this.gboxUpstream.Controls.Add(this.lblUpMM2);
            this.gboxUpstream.Controls.Add(this.btnUpTeach);
            this.gboxUpstream.Controls.Add(this.lblUpX2);
            this.gboxUpstream.Controls.Add(this.txtUpY2);
            this.gboxUpstream.Controls.Add(this.lblUpMM1);
            this.gboxUpstream.Controls.Add(this.lblUpX1);
            this.gboxUpstream.Controls.Add(this.txtUpX1);
            this.gboxUpstream.Controls.Add(this.lblUpY2);
            Point point38 = new Point(0x24, 0x38);
            this.gboxUpstream.Location = point38;
            this.gboxUpstream.Name = "gboxUpstream";
            Size size38 = new Size(0x10c, 0xf4);
            this.gboxUpstream.Size = size38;
            this.gboxUpstream.TabIndex = 15;
            this.gboxUpstream.TabStop = false;
            this.gboxUpstream.Text = "Upstream Limit";
            // 
            // chkUpDiag
            // 
            this.chkUpDiag.AutoSize = true;
            this.chkUpDiag.CaptionID = 0xd7f;
            this.chkUpDiag.IgnoreChange = false;
            Point point39 = new Point(0x1c, 0x24);
            this.chkUpDiag.Location = point39;
            this.chkUpDiag.Name = "chkUpDiag";
            Size size39 = new Size(0x5c, 0x11);
            this.chkUpDiag.Size = size39;
            this.chkUpDiag.TabIndex = 0;
            this.chkUpDiag.Text = "Diagonal Limit";
            this.chkUpDiag.UseVisualStyleBackColor = true;
            this.chkUpDiag.Click += new EventHandler(this.chkUpDiag_Click);
            // 
            // txtUpDiagOffset
            // 
            Point point40 = new Point(0x98, 0xc0);
            this.txtUpDiagOffset.Location = point40;
            this.txtUpDiagOffset.MaxLength = 9;
            this.txtUpDiagOffset.Name = "txtUpDiagOffset";
            Size size40 = new Size(60, 20);
            this.txtUpDiagOffset.Size = size40;
            this.txtUpDiagOffset.TabIndex = 13;
            this.txtUpDiagOffset.TextChanged += new EventHandler(this.DataChanged);
            // 
            // lblUpY1
            // 
            this.lblUpY1.AutoSize = true;
            Point point41 = new Point(0x7c, 0x47);
            this.lblUpY1.Location = point41;
            this.lblUpY1.Name = "lblUpY1";
            Size size41 = new Size(0x17, 13);
            this.lblUpY1.Size = size41;
            this.lblUpY1.TabIndex = 3;
            this.lblUpY1.Text = "Y1:";
            // 
            // lblUpDiagMM
            // 
            this.lblUpDiagMM.AutoSize = true;
            Point point42 = new Point(0xdb, 0xc4);
            this.lblUpDiagMM.Location = point42;
            this.lblUpDiagMM.Name = "lblUpDiagMM";
            Size size42 = new Size(0x17, 13);
            this.lblUpDiagMM.Size = size42;
            this.lblUpDiagMM.TabIndex = 14;
            this.lblUpDiagMM.Text = "mm";
            // 
            // txtUpY1
            // 
            Point point43 = new Point(150, 0x43);
            this.txtUpY1.Location = point43;
            this.txtUpY1.MaxLength = 9;
            this.txtUpY1.Name = "txtUpY1";
            Size size43 = new Size(60, 20);
            this.txtUpY1.Size = size43;
            this.txtUpY1.TabIndex = 4;
            this.txtUpY1.TextChanged += new EventHandler(this.DataChanged);
            this.txtUpY1.KeyPress += new KeyPressEventHandler(this.txtCoord_KeyPress);
            // 
            // lblUpDiagLimitOffset
            // 
            this.lblUpDiagLimitOffset.AutoSize = true;
            this.lblUpDiagLimitOffset.CaptionID = 0xed6;
            Point point44 = new Point(0x1c, 0xc4);
            this.lblUpDiagLimitOffset.Location = point44;
            this.lblUpDiagLimitOffset.Name = "lblUpDiagLimitOffset";
            Size size44 = new Size(0x6b, 13);
            this.lblUpDiagLimitOffset.Size = size44;
            this.lblUpDiagLimitOffset.TabIndex = 12;
            this.lblUpDiagLimitOffset.Text = "Diagonal Limit Offset:";
            // 
            // txtUpX2
            // 
            Point point45 = new Point(50, 0x63);
            this.txtUpX2.Location = point45;
            this.txtUpX2.MaxLength = 9;
            this.txtUpX2.Name = "txtUpX2";
            Size size45 = new Size(60, 20);
            this.txtUpX2.Size = size45;
            this.txtUpX2.TabIndex = 7;
            this.txtUpX2.TextChanged += new EventHandler(this.DataChanged);
            this.txtUpX2.KeyPress += new KeyPressEventHandler(this.txtCoord_KeyPress);
            // 
            // lblUpMM2
            // 
            this.lblUpMM2.AutoSize = true;
            Point point46 = new Point(0xd9, 0x67);
            this.lblUpMM2.Location = point46;
            this.lblUpMM2.Name = "lblUpMM2";
            Size size46 = new Size(0x17, 13);
            this.lblUpMM2.Size = size46;
            this.lblUpMM2.TabIndex = 10;
            this.lblUpMM2.Text = "mm";
            // 
            // btnUpTeach
            // 
            this.btnUpTeach.CaptionID = 0xd7e;
            Point point47 = new Point(0x5c, 0x83);
            this.btnUpTeach.Location = point47;
            this.btnUpTeach.Name = "btnUpTeach";
            Size size47 = new Size(80, 0x18);
            this.btnUpTeach.Size = size47;
            this.btnUpTeach.TabIndex = 11;
            this.btnUpTeach.Text = "Teach";
            this.btnUpTeach.UseVisualStyleBackColor = true;
            this.btnUpTeach.Click += new EventHandler(this.btnUpTeach_Click);
            // 
            // lblUpX2
            // 
            this.lblUpX2.AutoSize = true;
            Point point48 = new Point(0x18, 0x67);
            this.lblUpX2.Location = point48;
            this.lblUpX2.Name = "lblUpX2";
            Size size48 = new Size(0x17, 13);
            this.lblUpX2.Size = size48;
            this.lblUpX2.TabIndex = 6;
            this.lblUpX2.Text = "X2:";
            // 
            // txtUpY2
            // 
            Point point49 = new Point(150, 0x63);
            this.txtUpY2.Location = point49;
            this.txtUpY2.MaxLength = 9;
            this.txtUpY2.Name = "txtUpY2";
            Size size49 = new Size(60, 20);
            this.txtUpY2.Size = size49;
            this.txtUpY2.TabIndex = 9;
            this.txtUpY2.TextChanged += new EventHandler(this.DataChanged);
            this.txtUpY2.KeyPress += new KeyPressEventHandler(this.txtCoord_KeyPress);
            // 
            // lblUpMM1
            // 
            this.lblUpMM1.AutoSize = true;
            Point point50 = new Point(0xd9, 71);
            this.lblUpMM1.Location = point50;
            this.lblUpMM1.Name = "lblUpMM1";
            Size size50 = new Size(0x17, 13);
            this.lblUpMM1.Size = size50;
            this.lblUpMM1.TabIndex = 5;
            this.lblUpMM1.Text = "mm";
            // 
            // lblUpX1
            // 
            this.lblUpX1.AutoSize = true;
            Point point51 = new Point(0x18, 71);
            this.lblUpX1.Location = point51;
            this.lblUpX1.Name = "lblUpX1";
            Size size51 = new Size(0x17, 13);
            this.lblUpX1.Size = size51;
            this.lblUpX1.TabIndex = 1;
            this.lblUpX1.Text = "X1:";
            // 
            // txtUpX1
            // 
            Point point52 = new Point(50, 0x43);
            this.txtUpX1.Location = point52;
            this.txtUpX1.MaxLength = 9;
            this.txtUpX1.Name = "txtUpX1";
            Size size52 = new Size(60, 20);
            this.txtUpX1.Size = size52;
            this.txtUpX1.TabIndex = 2;
            this.txtUpX1.TextChanged += new EventHandler(this.DataChanged);
            this.txtUpX1.KeyPress += new KeyPressEventHandler(this.txtCoord_KeyPress);
            // 
            // lblUpY2
            // 
            this.lblUpY2.AutoSize = true;
            Point point53 = new Point(0x7c, 0x67);
            this.lblUpY2.Location = point53;
            this.lblUpY2.Name = "lblUpY2";
            Size size53 = new Size(0x17, 13);
            this.lblUpY2.Size = size53;
            this.lblUpY2.TabIndex = 8;
            this.lblUpY2.Text = "Y2:";
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.gboxDownstreamLimit);
            Point point54 = new Point(-10000, -10000);
            this.ultraTabPageControl5.Location = point54;
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            Size size54 = new Size(0x164, 0x178);
            this.ultraTabPageControl5.Size = size54;
            // 
            // gboxDownstreamLimit
            // 
            this.gboxDownstreamLimit.Controls.Add(this.gboxDownstream);
            Point point55 = new Point(4, 4);
            this.gboxDownstreamLimit.Location = point55;
            this.gboxDownstreamLimit.Name = "gboxDownstreamLimit";
            Size size55 = new Size(0x154, 0x170);
            this.gboxDownstreamLimit.Size = size55;
            this.gboxDownstreamLimit.TabIndex = 0;
            this.gboxDownstreamLimit.TabStop = false;
            this.gboxDownstreamLimit.Text = "Conveyor 1: Downstream Limit";
            // 
            // gboxDownstream
            // 
            this.gboxDownstream.CaptionID = 0xac9;
            this.gboxDownstream.Controls.Add(this.chkDownDiag);
            this.gboxDownstream.Controls.Add(this.txtDownDiagOffset);
            this.gboxDownstream.Controls.Add(this.lblDownY1);
            this.gboxDownstream.Controls.Add(this.lblDownDiagMM);
            this.gboxDownstream.Controls.Add(this.txtDownY1);
            this.gboxDownstream.Controls.Add(this.lblDownDiagOffset);
            this.gboxDownstream.Controls.Add(this.txtDownX2);
            this.gboxDownstream.Controls.Add(this.lblDownMM2);
            this.gboxDownstream.Controls.Add(this.btnDownTeach);
            this.gboxDownstream.Controls.Add(this.lblDownX2);
            this.gboxDownstream.Controls.Add(this.txtDownY2);
            this.gboxDownstream.Controls.Add(this.lblDownMM1);
            this.gboxDownstream.Controls.Add(this.lblDownX1);
            this.gboxDownstream.Controls.Add(this.txtDownX1);
            this.gboxDownstream.Controls.Add(this.lblDownY2);
            Point point56 = new Point(0x24, 0x38);
            this.gboxDownstream.Location = point56;
            this.gboxDownstream.Name = "gboxDownstream";
            Size size56 = new Size(0x10c, 0xf4);
            this.gboxDownstream.Size = size56;
            this.gboxDownstream.TabIndex = 0x12;
            this.gboxDownstream.TabStop = false;
            this.gboxDownstream.Text = "Downstream Limit";
            // 
            // chkDownDiag
            // 
            this.chkDownDiag.AutoSize = true;
            this.chkDownDiag.CaptionID = 0xd8d;
            this.chkDownDiag.IgnoreChange = false;
            Point point57 = new Point(0x1c, 0x24);
            this.chkDownDiag.Location = point57;
            this.chkDownDiag.Name = "chkDownDiag";
            Size size57 = new Size(0x5c, 0x11);
            this.chkDownDiag.Size = size57;
            this.chkDownDiag.TabIndex = 0;
            this.chkDownDiag.Text = "Diagonal Limit";
            this.chkDownDiag.UseVisualStyleBackColor = true;
            this.chkDownDiag.CheckedChanged += new EventHandler(this.chkDownDiag_Click);
            // 
            // txtDownDiagOffset
            // 
            Point point58 = new Point(0x98, 0xc0);
            this.txtDownDiagOffset.Location = point58;
            this.txtDownDiagOffset.MaxLength = 9;
            this.txtDownDiagOffset.Name = "txtDownDiagOffset";
            Size size58 = new Size(60, 20);
            this.txtDownDiagOffset.Size = size58;
            this.txtDownDiagOffset.TabIndex = 0x10;
            this.txtDownDiagOffset.TextChanged += new EventHandler(this.DataChanged);
            // 
            // lblDownY1
            // 
            this.lblDownY1.AutoSize = true;
            Point point59 = new Point(0x7c, 0x47);
            this.lblDownY1.Location = point59;
            this.lblDownY1.Name = "lblDownY1";
            Size size59 = new Size(0x17, 13);
            this.lblDownY1.Size = size59;
            this.lblDownY1.TabIndex = 3;
            this.lblDownY1.Text = "Y1:";
            // 
            // lblDownDiagMM
            // 
            this.lblDownDiagMM.AutoSize = true;
            Point point60 = new Point(0xdb, 0xc4);
            this.lblDownDiagMM.Location = point60;
            this.lblDownDiagMM.Name = "lblDownDiagMM";
            Size size60 = new Size(0x17, 13);
            this.lblDownDiagMM.Size = size60;
            this.lblDownDiagMM.TabIndex = 0x11;
            this.lblDownDiagMM.Text = "mm";
            // 
            // txtDownY1
            // 
            Point point61 = new Point(150, 0x43);
            this.txtDownY1.Location = point61;
            this.txtDownY1.MaxLength = 9;
            this.txtDownY1.Name = "txtDownY1";
            Size size61 = new Size(60, 20);
            this.txtDownY1.Size = size61;
            this.txtDownY1.TabIndex = 4;
            this.txtDownY1.TextChanged += new EventHandler(this.DataChanged);
            this.txtDownY1.KeyPress += new KeyPressEventHandler(this.txtCoord_KeyPress);
            // 
            // lblDownDiagOffset
            // 
            this.lblDownDiagOffset.AutoSize = true;
            this.lblDownDiagOffset.CaptionID = 0xed6;
            Point point62 = new Point(0x1c, 0xc4);
            this.lblDownDiagOffset.Location = point62;
            this.lblDownDiagOffset.Name = "lblDownDiagOffset";
            Size size62 = new Size(0x6b, 13);
            this.lblDownDiagOffset.Size = size62;
            this.lblDownDiagOffset.TabIndex = 15;
            this.lblDownDiagOffset.Text = "Diagonal Limit Offset:";
            // 
            // txtDownX2
            // 
            Point point63 = new Point(50, 0x63);
            this.txtDownX2.Location = point63;
            this.txtDownX2.MaxLength = 9;
            this.txtDownX2.Name = "txtDownX2";
            Size size63 = new Size(60, 20);
            this.txtDownX2.Size = size63;
            this.txtDownX2.TabIndex = 7;
            this.txtDownX2.TextChanged += new EventHandler(this.DataChanged);
            this.txtDownX2.KeyPress += new KeyPressEventHandler(this.txtCoord_KeyPress);
            // 
            // lblDownMM2
            // 
            this.lblDownMM2.AutoSize = true;
            Point point64 = new Point(0xd9, 0x67);
            this.lblDownMM2.Location = point64;
            this.lblDownMM2.Name = "lblDownMM2";
            Size size64 = new Size(0x17, 13);
            this.lblDownMM2.Size = size64;
            this.lblDownMM2.TabIndex = 10;
            this.lblDownMM2.Text = "mm";
            // 
            // btnDownTeach
            // 
            this.btnDownTeach.CaptionID = 0xd7e;
            Point point65 = new Point(0x5c, 0x83);
            this.btnDownTeach.Location = point65;
            this.btnDownTeach.Name = "btnDownTeach";
            Size size65 = new Size(80, 0x18);
            this.btnDownTeach.Size = size65;
            this.btnDownTeach.TabIndex = 11;
            this.btnDownTeach.Text = "Teach";
            this.btnDownTeach.UseVisualStyleBackColor = true;
            this.btnDownTeach.Click += new EventHandler(this.btnDownTeach_Click);
            // 
            // lblDownX2
            // 
            this.lblDownX2.AutoSize = true;
            Point point66 = new Point(0x18, 0x67);
            this.lblDownX2.Location = point66;
            this.lblDownX2.Name = "lblDownX2";
            Size size66 = new Size(0x17, 13);
            this.lblDownX2.Size = size66;
            this.lblDownX2.TabIndex = 6;
            this.lblDownX2.Text = "X2:";
            // 
            // txtDownY2
            // 
            Point point67 = new Point(150, 0x63);
            this.txtDownY2.Location = point67;
            this.txtDownY2.MaxLength = 9;
            this.txtDownY2.Name = "txtDownY2";
            Size size67 = new Size(60, 20);
            this.txtDownY2.Size = size67;
            this.txtDownY2.TabIndex = 9;
            this.txtDownY2.TextChanged += new EventHandler(this.DataChanged);
            this.txtDownY2.KeyPress += new KeyPressEventHandler(this.txtCoord_KeyPress);
            // 
            // lblDownMM1
            // 
            this.lblDownMM1.AutoSize = true;
            Point point68 = new Point(0xd9, 71);
            this.lblDownMM1.Location = point68;
            this.lblDownMM1.Name = "lblDownMM1";
            Size size68 = new Size(0x17, 13);
            this.lblDownMM1.Size = size68;
            this.lblDownMM1.TabIndex = 5;
            this.lblDownMM1.Text = "mm";
            // 
            // lblDownX1
            // 
            this.lblDownX1.AutoSize = true;
            Point point69 = new Point(0x18, 71);
            this.lblDownX1.Location = point69;
            this.lblDownX1.Name = "lblDownX1";
            Size size69 = new Size(0x17, 13);
            this.lblDownX1.Size = size69;
            this.lblDownX1.TabIndex = 1;
            this.lblDownX1.Text = "X1:";
            // 
            // txtDownX1
            // 
            Point point70 = new Point(50, 0x43);
            this.txtDownX1.Location = point70;
            this.txtDownX1.MaxLength = 9;
            this.txtDownX1.Name = "txtDownX1";
            Size size70 = new Size(60, 20);
            this.txtDownX1.Size = size70;
            this.txtDownX1.TabIndex = 2;
            this.txtDownX1.TextChanged += new EventHandler(this.DataChanged);
            this.txtDownX1.KeyPress += new KeyPressEventHandler(this.txtCoord_KeyPress);
            // 
            // lblDownY2
            // 
            this.lblDownY2.AutoSize = true;
            Point point71 = new Point(0x7c, 0x67);
            this.lblDownY2.Location = point71;
            this.lblDownY2.Name = "lblDownY2";
            Size size71 = new Size(0x17, 13);
            this.lblDownY2.Size = size71;
            this.lblDownY2.TabIndex = 8;
            this.lblDownY2.Text = "Y2:";
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.gboxTrackAbort);
            Point point72 = new Point(0, 0);
            this.ultraTabPageControl4.Location = point72;
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            Size size72 = new Size(0x164, 0x178);
            this.ultraTabPageControl4.Size = size72;
            // 
            // gboxTrackAbort
            // 
            this.gboxTrackAbort.Controls.Add(this.chkEnableTrackAbort);
            this.gboxTrackAbort.Controls.Add(this.gboxTrackAbortLine);
            Point point73 = new Point(4, 4);
            this.gboxTrackAbort.Location = point73;
            this.gboxTrackAbort.Name = "gboxTrackAbort";
            Size size73 = new Size(0x154, 0x170);
            this.gboxTrackAbort.Size = size73;
            this.gboxTrackAbort.TabIndex = 1;
            this.gboxTrackAbort.TabStop = false;
            this.gboxTrackAbort.Text = "Conveyor 1: Tracking Abort Line";
            // 
            // chkEnableTrackAbort
            // 
            this.chkEnableTrackAbort.AutoSize = true;
            this.chkEnableTrackAbort.CaptionID = 0xed7;
            this.chkEnableTrackAbort.IgnoreChange = false;
            Point point74 = new Point(0x18, 40);
            this.chkEnableTrackAbort.Location = point74;
            this.chkEnableTrackAbort.Name = "chkEnableTrackAbort";
            Size size74 = new Size(0x92, 0x11);
            this.chkEnableTrackAbort.Size = size74;
            this.chkEnableTrackAbort.TabIndex = 1;
            this.chkEnableTrackAbort.Text = "Enable tracking abort line";
            this.chkEnableTrackAbort.UseVisualStyleBackColor = true;
            this.chkEnableTrackAbort.CheckedChanged += new EventHandler(this.chkEnableTrackAbort_CheckedChanged);
            // 
            // gboxTrackAbortLine
            // 
            this.gboxTrackAbortLine.CaptionID = 0xed8;
            this.gboxTrackAbortLine.Controls.Add(this.txtTrackAbortZ);
            this.gboxTrackAbortLine.Controls.Add(this.lblTrackAbortZmm);
            this.gboxTrackAbortLine.Controls.Add(this.lblTrackAbortZ);
            this.gboxTrackAbortLine.Controls.Add(this.txtDiagTrackAbortOffset);
            this.gboxTrackAbortLine.Controls.Add(this.lblTrackOffsetMM);
            this.gboxTrackAbortLine.Controls.Add(this.lblDiagTrackAbortOffset);
            this.gboxTrackAbortLine.Controls.Add(this.chkDiagTrackAbort);
            this.gboxTrackAbortLine.Controls.Add(this.btnTeachTrackAbort);
            this.gboxTrackAbortLine.Controls.Add(this.txtTrackAbortY2);
            this.gboxTrackAbortLine.Controls.Add(this.lblTrackAbortY2);
            this.gboxTrackAbortLine.Controls.Add(this.lblTrackMM1);
            this.gboxTrackAbortLine.Controls.Add(this.lblTrackMM2);
            this.gboxTrackAbortLine.Controls.Add(this.txtTrackAbortY1);
            this.gboxTrackAbortLine.Controls.Add(this.lblTrackAbortY1);
            this.gboxTrackAbortLine.Controls.Add(this.txtTrackAbortX2);
            this.gboxTrackAbortLine.Controls.Add(this.lblTrackAbortX2);
            this.gboxTrackAbortLine.Controls.Add(this.txtTrackAbortX1);
            this.gboxTrackAbortLine.Controls.Add(this.lblTrackAbortX1);
            Point point75 = new Point(0x18, 0x4c);
            this.gboxTrackAbortLine.Location = point75;
            this.gboxTrackAbortLine.Name = "gboxTrackAbortLine";
            Size size75 = new Size(0x124, 0xcc);
            this.gboxTrackAbortLine.Size = size75;
            this.gboxTrackAbortLine.TabIndex = 0;
            this.gboxTrackAbortLine.TabStop = false;
            this.gboxTrackAbortLine.Text = "Track Abort Line";
            // 
            // txtTrackAbortZ
            // 
            Point point76 = new Point(0x74, 0xa8);
            this.txtTrackAbortZ.Location = point76;
            this.txtTrackAbortZ.MaxLength = 9;
            this.txtTrackAbortZ.Name = "txtTrackAbortZ";
            Size size76 = new Size(60, 20);
            this.txtTrackAbortZ.Size = size76;
            this.txtTrackAbortZ.TabIndex = 0x16;
            this.txtTrackAbortZ.TextChanged += new EventHandler(this.DataChanged);
            this.txtTrackAbortZ.KeyPress += new KeyPressEventHandler(this.txtCoordPos_KeyPress);
            // 
            // lblTrackAbortZmm
            // 
            this.lblTrackAbortZmm.AutoSize = true;
            Point point77 = new Point(180, 0xac);
            this.lblTrackAbortZmm.Location = point77;
            this.lblTrackAbortZmm.Name = "lblTrackAbortZmm";
            Size size77 = new Size(0x17, 13);
            this.lblTrackAbortZmm.Size = size77;
            this.lblTrackAbortZmm.TabIndex = 0x17;
            this.lblTrackAbortZmm.Text = "mm";
            // 
            // lblTrackAbortZ
            // 
            this.lblTrackAbortZ.AutoSize = true;
            this.lblTrackAbortZ.CaptionID = 0xf67;
            Point point78 = new Point(40, 0xac);
            this.lblTrackAbortZ.Location = point78;
            this.lblTrackAbortZ.Name = "lblTrackAbortZ";
            Size size78 = new Size(0x4c, 13);
            this.lblTrackAbortZ.Size = size78;
            this.lblTrackAbortZ.TabIndex = 0x15;
            this.lblTrackAbortZ.Text = "Track Abort Z:";
            // 
            // txtDiagTrackAbortOffset
            // 
            Point point79 = new Point(0xbc, 0xd0);
            this.txtDiagTrackAbortOffset.Location = point79;
            this.txtDiagTrackAbortOffset.MaxLength = 9;
            this.txtDiagTrackAbortOffset.Name = "txtDiagTrackAbortOffset";
            Size size79 = new Size(60, 20);
            this.txtDiagTrackAbortOffset.Size = size79;
            this.txtDiagTrackAbortOffset.TabIndex = 0x13;
            this.txtDiagTrackAbortOffset.Visible = false;
            this.txtDiagTrackAbortOffset.TextChanged += new EventHandler(this.DataChanged);
            this.txtDiagTrackAbortOffset.KeyPress += new KeyPressEventHandler(this.txtCoord_KeyPress);
            // 
            // lblTrackOffsetMM
            // 
            this.lblTrackOffsetMM.AutoSize = true;
            Point point80 = new Point(0xff, 0xd4);
            this.lblTrackOffsetMM.Location = point80;
            this.lblTrackOffsetMM.Name = "lblTrackOffsetMM";
            Size size80 = new Size(0x17, 13);
            this.lblTrackOffsetMM.Size = size80;
            this.lblTrackOffsetMM.TabIndex = 20;
            this.lblTrackOffsetMM.Text = "mm";
            this.lblTrackOffsetMM.Visible = false;
            // 
            // lblDiagTrackAbortOffset
            // 
            this.lblDiagTrackAbortOffset.AutoSize = true;
            this.lblDiagTrackAbortOffset.CaptionID = 0xf60;
            Point point81 = new Point(20, 0xd4);
            this.lblDiagTrackAbortOffset.Location = point81;
            this.lblDiagTrackAbortOffset.Name = "lblDiagTrackAbortOffset";
            Size size81 = new Size(0xa5, 13);
            this.lblDiagTrackAbortOffset.Size = size81;
            this.lblDiagTrackAbortOffset.TabIndex = 18;
            this.lblDiagTrackAbortOffset.Text = "Diagonal Track Abort Line Offset:";
            this.lblDiagTrackAbortOffset.Visible = false;
            // 
            // chkDiagTrackAbort
            // 
            this.chkDiagTrackAbort.AutoSize = true;
            this.chkDiagTrackAbort.CaptionID = 0xed9;
            this.chkDiagTrackAbort.IgnoreChange = false;
            Point point82 = new Point(40, 0x18);
            this.chkDiagTrackAbort.Location = point82;
            this.chkDiagTrackAbort.Name = "chkDiagTrackAbort";
            Size size82 = new Size(150, 0x11);
            this.chkDiagTrackAbort.Size = size82;
            this.chkDiagTrackAbort.TabIndex = 0;
            this.chkDiagTrackAbort.Text = "Diagonal Track Abort Line";
            this.chkDiagTrackAbort.UseVisualStyleBackColor = true;
            this.chkDiagTrackAbort.CheckedChanged += new EventHandler(this.chkDiagTrackAbort_CheckedChanged);
            // 
            // btnTeachTrackAbort
            // 
            this.btnTeachTrackAbort.CaptionID = 0xd7e;
            Point point83 = new Point(0x6c, 120);
            this.btnTeachTrackAbort.Location = point83;
            this.btnTeachTrackAbort.Name = "btnTeachTrackAbort";
            Size size83 = new Size(80, 0x18);
            this.btnTeachTrackAbort.Size = size83;
            this.btnTeachTrackAbort.TabIndex = 11;
            this.btnTeachTrackAbort.Text = "Teach";
            this.btnTeachTrackAbort.UseVisualStyleBackColor = true;
            this.btnTeachTrackAbort.Click += new EventHandler(this.btnTeachTrackAbort_Click);
            // 
            // txtTrackAbortY2
            // 
            Point point84 = new Point(0xa6, 0x58);
            this.txtTrackAbortY2.Location = point84;
            this.txtTrackAbortY2.MaxLength = 9;
            this.txtTrackAbortY2.Name = "txtTrackAbortY2";
            Size size84 = new Size(60, 20);
            this.txtTrackAbortY2.Size = size84;
            this.txtTrackAbortY2.TabIndex = 9;
            this.txtTrackAbortY2.TextChanged += new EventHandler(this.DataChanged);
            this.txtTrackAbortY2.KeyPress += new KeyPressEventHandler(this.txtCoord_KeyPress);
            // 
            // lblTrackAbortY2
            // 
            this.lblTrackAbortY2.AutoSize = true;
            Point point85 = new Point(140, 0x5c);
            this.lblTrackAbortY2.Location = point85;
            this.lblTrackAbortY2.Name = "lblTrackAbortY2";
            Size size85 = new Size(0x17, 13);
            this.lblTrackAbortY2.Size = size85;
            this.lblTrackAbortY2.TabIndex = 8;
            this.lblTrackAbortY2.Text = "Y2:";
            // 
            // lblTrackMM1
            // 
            this.lblTrackMM1.AutoSize = true;
            Point point86 = new Point(0xe9, 60);
            this.lblTrackMM1.Location = point86;
            this.lblTrackMM1.Name = "lblTrackMM1";
            Size size86 = new Size(0x17, 13);
            this.lblTrackMM1.Size = size86;
            this.lblTrackMM1.TabIndex = 5;
            this.lblTrackMM1.Text = "mm";
            // 
            // lblTrackMM2
            // 
            this.lblTrackMM2.AutoSize = true;
            Point point87 = new Point(0xe9, 0x5c);
            this.lblTrackMM2.Location = point87;
            this.lblTrackMM2.Name = "lblTrackMM2";
            Size size87 = new Size(0x17, 13);
            this.lblTrackMM2.Size = size87;
            this.lblTrackMM2.TabIndex = 10;
            this.lblTrackMM2.Text = "mm";
            // 
            // txtTrackAbortY1
            // 
            Point point88 = new Point(0xa6, 0x38);
            this.txtTrackAbortY1.Location = point88;
            this.txtTrackAbortY1.MaxLength = 9;
            this.txtTrackAbortY1.Name = "txtTrackAbortY1";
            Size size88 = new Size(60, 20);
            this.txtTrackAbortY1.Size = size88;
            this.txtTrackAbortY1.TabIndex = 4;
            this.txtTrackAbortY1.TextChanged += new EventHandler(this.DataChanged);
            this.txtTrackAbortY1.KeyPress += new KeyPressEventHandler(this.txtCoord_KeyPress);
            // 
            // lblTrackAbortY1
            // 
            this.lblTrackAbortY1.AutoSize = true;
            Point point89 = new Point(140, 60);
            this.lblTrackAbortY1.Location = point89;
            this.lblTrackAbortY1.Name = "lblTrackAbortY1";
            Size size89 = new Size(0x17, 13);
            this.lblTrackAbortY1.Size = size89;
            this.lblTrackAbortY1.TabIndex = 3;
            this.lblTrackAbortY1.Text = "Y1:";
            // 
            // txtTrackAbortX2
            // 
            Point point90 = new Point(0x42, 0x58);
            this.txtTrackAbortX2.Location = point90;
            this.txtTrackAbortX2.MaxLength = 9;
            this.txtTrackAbortX2.Name = "txtTrackAbortX2";
            Size size90 = new Size(60, 20);
            this.txtTrackAbortX2.Size = size90;
            this.txtTrackAbortX2.TabIndex = 7;
            this.txtTrackAbortX2.TextChanged += new EventHandler(this.DataChanged);
            this.txtTrackAbortX2.KeyPress += new KeyPressEventHandler(this.txtCoord_KeyPress);
            // 
            // lblTrackAbortX2
            // 
            this.lblTrackAbortX2.AutoSize = true;
            Point point91 = new Point(40, 0x5c);
            this.lblTrackAbortX2.Location = point91;
            this.lblTrackAbortX2.Name = "lblTrackAbortX2";
            Size size91 = new Size(0x17, 13);
            this.lblTrackAbortX2.Size = size91;
            this.lblTrackAbortX2.TabIndex = 6;
            this.lblTrackAbortX2.Text = "X2:";
            // 
            // txtTrackAbortX1
            // 
            Point point92 = new Point(0x42, 0x38);
            this.txtTrackAbortX1.Location = point92;
            this.txtTrackAbortX1.MaxLength = 9;
            this.txtTrackAbortX1.Name = "txtTrackAbortX1";
            Size size92 = new Size(60, 20);
            this.txtTrackAbortX1.Size = size92;
            this.txtTrackAbortX1.TabIndex = 2;
            this.txtTrackAbortX1.TextChanged += new EventHandler(this.DataChanged);
            this.txtTrackAbortX1.KeyPress += new KeyPressEventHandler(this.txtCoord_KeyPress);
            // 
            // lblTrackAbortX1
            // 
            this.lblTrackAbortX1.AutoSize = true;
            Point point93 = new Point(40, 60);
            this.lblTrackAbortX1.Location = point93;
            this.lblTrackAbortX1.Name = "lblTrackAbortX1";
            Size size93 = new Size(0x17, 13);
            this.lblTrackAbortX1.Size = size93;
            this.lblTrackAbortX1.TabIndex = 1;
            this.lblTrackAbortX1.Text = "X1:";
            // 
            // ultraTabPageControl6
            // 
            this.ultraTabPageControl6.Controls.Add(this.gboxAdjustZ);
            Point point94 = new Point(-10000, -10000);
            this.ultraTabPageControl6.Location = point94;
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            Size size94 = new Size(0x164, 0x178);
            this.ultraTabPageControl6.Size = size94;
            // 
            // gboxAdjustZ
            // 
            this.gboxAdjustZ.Controls.Add(this.btnAdjustZ);
            this.gboxAdjustZ.Controls.Add(this.lblConveyorZMM);
            this.gboxAdjustZ.Controls.Add(this.txtConveyorZ);
            this.gboxAdjustZ.Controls.Add(this.lblConveyorZ);
            Point point95 = new Point(4, 4);
            this.gboxAdjustZ.Location = point95;
            this.gboxAdjustZ.Name = "gboxAdjustZ";
            Size size95 = new Size(0x154, 0x170);
            this.gboxAdjustZ.Size = size95;
            this.gboxAdjustZ.TabIndex = 0;
            this.gboxAdjustZ.TabStop = false;
            this.gboxAdjustZ.Text = "Conveyor 1: Adjust Conveyor Z";
            // 
            // btnAdjustZ
            // 
            this.btnAdjustZ.CaptionID = 0xd7e;
            Point point96 = new Point(0x88, 0x74);
            this.btnAdjustZ.Location = point96;
            this.btnAdjustZ.Name = "btnAdjustZ";
            Size size96 = new Size(80, 0x18);
            this.btnAdjustZ.Size = size96;
            this.btnAdjustZ.TabIndex = 0x17;
            this.btnAdjustZ.Text = "Teach";
            this.btnAdjustZ.UseVisualStyleBackColor = true;
            this.btnAdjustZ.Click += new EventHandler(this.btnAdjustZ_Click);
            // 
            // lblConveyorZMM
            // 
            this.lblConveyorZMM.AutoSize = true;
            Point point97 = new Point(0xe3, 80);
            this.lblConveyorZMM.Location = point97;
            this.lblConveyorZMM.Name = "lblConveyorZMM";
            Size size97 = new Size(0x17, 13);
            this.lblConveyorZMM.Size = size97;
            this.lblConveyorZMM.TabIndex = 8;
            this.lblConveyorZMM.Text = "mm";
            // 
            // txtConveyorZ
            // 
            Point point98 = new Point(160, 0x4c);
            this.txtConveyorZ.Location = point98;
            this.txtConveyorZ.MaxLength = 9;
            this.txtConveyorZ.Name = "txtConveyorZ";
            Size size98 = new Size(60, 20);
            this.txtConveyorZ.Size = size98;
            this.txtConveyorZ.TabIndex = 7;
            this.txtConveyorZ.TextChanged += new EventHandler(this.DataChanged);
            this.txtConveyorZ.KeyPress += new KeyPressEventHandler(this.txtCoord_KeyPress);
            // 
            // lblConveyorZ
            // 
            this.lblConveyorZ.AutoSize = true;
            this.lblConveyorZ.CaptionID = 0xeda;
            Point point99 = new Point(0x5c, 80);
            this.lblConveyorZ.Location = point99;
            this.lblConveyorZ.Name = "lblConveyorZ";
            Size size99 = new Size(0x41, 13);
            this.lblConveyorZ.Size = size99;
            this.lblConveyorZ.TabIndex = 6;
            this.lblConveyorZ.Text = "Conveyor Z:";
            // 
            // ultraTabPageControl7
            // 
            this.ultraTabPageControl7.Controls.Add(this.gboxScaraAdjustOrient);
            Point point100 = new Point(-10000, -10000);
            this.ultraTabPageControl7.Location = point100;
            this.ultraTabPageControl7.Name = "ultraTabPageControl7";
            Size size100 = new Size(0x164, 0x178);
            this.ultraTabPageControl7.Size = size100;
            // 
            // gboxScaraAdjustOrient
            // 
            this.gboxScaraAdjustOrient.Controls.Add(this.gboxScaraUOffset);
            this.gboxScaraAdjustOrient.Controls.Add(this.panScaraOrient);
            Point point101 = new Point(8, 4);
            this.gboxScaraAdjustOrient.Location = point101;
            this.gboxScaraAdjustOrient.Name = "gboxScaraAdjustOrient";
            Size size101 = new Size(0x154, 0x170);
            this.gboxScaraAdjustOrient.Size = size101;
            this.gboxScaraAdjustOrient.TabIndex = 1;
            this.gboxScaraAdjustOrient.TabStop = false;
            this.gboxScaraAdjustOrient.Text = "Conveyor 1: Adjust Robot Orientation (Scara)";
            // 
            // gboxScaraUOffset
            // 
            this.gboxScaraUOffset.CaptionID = 0xede;
            this.gboxScaraUOffset.Controls.Add(this.chkScaraEnableOffsets);
            this.gboxScaraUOffset.Controls.Add(this.lblScaraUOfset);
            this.gboxScaraUOffset.Controls.Add(this.txtScaraUOffset);
            this.gboxScaraUOffset.Controls.Add(this.btnTeachScaraUOffset);
            this.gboxScaraUOffset.Controls.Add(this.lblScaraUDeg);
            Point point102 = new Point(0x44, 0x80);
            this.gboxScaraUOffset.Location = point102;
            this.gboxScaraUOffset.Name = "gboxScaraUOffset";
            Size size102 = new Size(0xd0, 140);
            this.gboxScaraUOffset.Size = size102;
            this.gboxScaraUOffset.TabIndex = 0x1e;
            this.gboxScaraUOffset.TabStop = false;
            this.gboxScaraUOffset.Text = "U Axis Offset";
            // 
            // chkScaraEnableOffsets
            // 
            this.chkScaraEnableOffsets.AutoSize = true;
            this.chkScaraEnableOffsets.IgnoreChange = false;
            Point point103 = new Point(0x24, 0x24);
            this.chkScaraEnableOffsets.Location = point103;
            this.chkScaraEnableOffsets.Name = "chkScaraEnableOffsets";
            Size size103 = new Size(0x7a, 0x11);
            this.chkScaraEnableOffsets.Size = size103;
            this.chkScaraEnableOffsets.TabIndex = 0x1d;
            this.chkScaraEnableOffsets.Text = "Enable U axis Offset";
            this.chkScaraEnableOffsets.UseVisualStyleBackColor = true;
            this.chkScaraEnableOffsets.CheckedChanged += new EventHandler(this.chkScaraEnableOffsets_CheckedChanged);
            // 
            // lblScaraUOfset
            // 
            this.lblScaraUOfset.AutoSize = true;
            this.lblScaraUOfset.CaptionID = 0xee0;
            Point point104 = new Point(0x23, 0x44);
            this.lblScaraUOfset.Location = point104;
            this.lblScaraUOfset.Name = "lblScaraUOfset";
            Size size104 = new Size(0x31, 13);
            this.lblScaraUOfset.Size = size104;
            this.lblScaraUOfset.TabIndex = 0x18;
            this.lblScaraUOfset.Text = "U Offset:";
            // 
            // txtScaraUOffset
            // 
            Point point105 = new Point(0x58, 0x40);
            this.txtScaraUOffset.Location = point105;
            this.txtScaraUOffset.MaxLength = 9;
            this.txtScaraUOffset.Name = "txtScaraUOffset";
            Size size105 = new Size(60, 20);
            this.txtScaraUOffset.Size = size105;
            this.txtScaraUOffset.TabIndex = 0x19;
            this.txtScaraUOffset.TextChanged += new EventHandler(this.DataChanged);
            this.txtScaraUOffset.KeyPress += new KeyPressEventHandler(this.txtCoord_KeyPress);
            // 
            // btnTeachScaraUOffset
            // 
            this.btnTeachScaraUOffset.CaptionID = 0xd7e;
            Point point106 = new Point(0x40, 0x68);
            this.btnTeachScaraUOffset.Location = point106;
            this.btnTeachScaraUOffset.Name = "btnTeachScaraUOffset";
            Size size106 = new Size(80, 0x18);
            this.btnTeachScaraUOffset.Size = size106;
            this.btnTeachScaraUOffset.TabIndex = 0x1b;
            this.btnTeachScaraUOffset.Text = "Teach";
            this.btnTeachScaraUOffset.UseVisualStyleBackColor = true;
            this.btnTeachScaraUOffset.Click += new EventHandler(this.btnTeachScaraUOffset_Click);
            // 
            // lblScaraUDeg
            // 
            this.lblScaraUDeg.AutoSize = true;
            Point point107 = new Point(0x98, 0x44);
            this.lblScaraUDeg.Location = point107;
            this.lblScaraUDeg.Name = "lblScaraUDeg";
            Size size107 = new Size(0x19, 13);
            this.lblScaraUDeg.Size = size107;
            this.lblScaraUDeg.TabIndex = 0x1a;
            this.lblScaraUDeg.Text = "deg";
            // 
            // panScaraOrient
            // 
            this.panScaraOrient.Controls.Add(this.optScaraOrientLefty);
            this.panScaraOrient.Controls.Add(this.lblScaraArmOrient);
            this.panScaraOrient.Controls.Add(this.optScaraOrientRighty);
            Point point108 = new Point(0x1c, 0x4c);
            this.panScaraOrient.Location = point108;
            this.panScaraOrient.Name = "panScaraOrient";
            Size size108 = new Size(0x11c, 0x20);
            this.panScaraOrient.Size = size108;
            this.panScaraOrient.TabIndex = 0x1c;
            // 
            // optScaraOrientLefty
            // 
            this.optScaraOrientLefty.AutoSize = true;
            this.optScaraOrientLefty.CaptionID = 0x1f3;
            Point point109 = new Point(120, 8);
            this.optScaraOrientLefty.Location = point109;
            this.optScaraOrientLefty.Name = "optScaraOrientLefty";
            Size size109 = new Size(0x30, 0x11);
            this.optScaraOrientLefty.Size = size109;
            this.optScaraOrientLefty.TabIndex = 1;
            this.optScaraOrientLefty.TabStop = true;
            this.optScaraOrientLefty.Text = "&Lefty";
            this.optScaraOrientLefty.UseVisualStyleBackColor = true;
            this.optScaraOrientLefty.CheckedChanged += new EventHandler(this.DataChanged);
            // 
            // lblScaraArmOrient
            // 
            this.lblScaraArmOrient.AutoSize = true;
            this.lblScaraArmOrient.CaptionID = 0xedd;
            Point point110 = new Point(0x20, 10);
            this.lblScaraArmOrient.Location = point110;
            this.lblScaraArmOrient.Name = "lblScaraArmOrient";
            Size size110 = new Size(0x52, 13);
            this.lblScaraArmOrient.Size = size110;
            this.lblScaraArmOrient.TabIndex = 0;
            this.lblScaraArmOrient.Text = "Arm Orientation:";
            // 
            // optScaraOrientRighty
            // 
            this.optScaraOrientRighty.AutoSize = true;
            this.optScaraOrientRighty.CaptionID = 500;
            Point point111 = new Point(0xac, 8);
            this.optScaraOrientRighty.Location = point111;
            this.optScaraOrientRighty.Name = "optScaraOrientRighty";
            Size size111 = new Size(0x37, 0x11);
            this.optScaraOrientRighty.Size = size111;
            this.optScaraOrientRighty.TabIndex = 2;
            this.optScaraOrientRighty.TabStop = true;
            this.optScaraOrientRighty.Text = "&Righty";
            this.optScaraOrientRighty.UseVisualStyleBackColor = true;
            this.optScaraOrientRighty.CheckedChanged += new EventHandler(this.DataChanged);
            // 
            // ultraTabPageControl8
            // 
            this.ultraTabPageControl8.Controls.Add(this.gbox6AxisAdjustOrient);
            Point point112 = new Point(-10000, -10000);
            this.ultraTabPageControl8.Location = point112;
            this.ultraTabPageControl8.Name = "ultraTabPageControl8";
            Size size112 = new Size(0x164, 0x178);
            this.ultraTabPageControl8.Size = size112;
            // 
            // gbox6AxisAdjustOrient
            // 
            this.gbox6AxisAdjustOrient.Controls.Add(this.gbox6AxisOffsets);
            Point point113 = new Point(4, 4);
            this.gbox6AxisAdjustOrient.Location = point113;
            this.gbox6AxisAdjustOrient.Name = "gbox6AxisAdjustOrient";
            Size size113 = new Size(0x154, 0x170);
            this.gbox6AxisAdjustOrient.Size = size113;
            this.gbox6AxisAdjustOrient.TabIndex = 2;
            this.gbox6AxisAdjustOrient.TabStop = false;
            this.gbox6AxisAdjustOrient.Text = "Conveyor 1: Adjust Robot Orientation";
            // 
            // gbox6AxisOffsets
            // 
            this.gbox6AxisOffsets.CaptionID = 0xee1;
            this.gbox6AxisOffsets.Controls.Add(this.lbl6AxisWOffset);
            this.gbox6AxisOffsets.Controls.Add(this.txt6AxisWOffset);
            this.gbox6AxisOffsets.Controls.Add(this.lbl6AxisWDeg);
            this.gbox6AxisOffsets.Controls.Add(this.lbl6AxisVOffset);
            this.gbox6AxisOffsets.Controls.Add(this.txt6AxisVOffset);
            this.gbox6AxisOffsets.Controls.Add(this.lbl6AxisVDeg);
            this.gbox6AxisOffsets.Controls.Add(this.chkEnableUVWOffsets);
            this.gbox6AxisOffsets.Controls.Add(this.lbl6AxisUOffset);
            this.gbox6AxisOffsets.Controls.Add(this.txt6AxisUOffset);
            this.gbox6AxisOffsets.Controls.Add(this.btnTeach6AxisOffsets);
            this.gbox6AxisOffsets.Controls.Add(this.lbl6AxisUDeg);
            Point point114 = new Point(0x44, 0x40);
            this.gbox6AxisOffsets.Location = point114;
            this.gbox6AxisOffsets.Name = "gbox6AxisOffsets";
            Size size114 = new Size(0xd0, 220);
            this.gbox6AxisOffsets.Size = size114;
            this.gbox6AxisOffsets.TabIndex = 0x1f;
            this.gbox6AxisOffsets.TabStop = false;
            this.gbox6AxisOffsets.Text = "UVW Offsets";
            // 
            // lbl6AxisWOffset
            // 
            this.lbl6AxisWOffset.AutoSize = true;
            this.lbl6AxisWOffset.CaptionID = 0xee4;
            Point point115 = new Point(0x23, 140);
            this.lbl6AxisWOffset.Location = point115;
            this.lbl6AxisWOffset.Name = "lbl6AxisWOffset";
            Size size115 = new Size(0x34, 13);
            this.lbl6AxisWOffset.Size = size115;
            this.lbl6AxisWOffset.TabIndex = 0x21;
            this.lbl6AxisWOffset.Text = "W Offset:";
            // 
            // txt6AxisWOffset
            // 
            Point point116 = new Point(0x58, 0x88);
            this.txt6AxisWOffset.Location = point116;
            this.txt6AxisWOffset.MaxLength = 9;
            this.txt6AxisWOffset.Name = "txt6AxisWOffset";
            Size size116 = new Size(60, 20);
            this.txt6AxisWOffset.Size = size116;
            this.txt6AxisWOffset.TabIndex = 0x22;
            this.txt6AxisWOffset.TextChanged += new EventHandler(this.DataChanged);
            this.txt6AxisWOffset.KeyPress += new KeyPressEventHandler(this.txtCoord_KeyPress);
            // 
            // lbl6AxisWDeg
            // 
            this.lbl6AxisWDeg.AutoSize = true;
            Point point117 = new Point(0x98, 140);
            this.lbl6AxisWDeg.Location = point117;
            this.lbl6AxisWDeg.Name = "lbl6AxisWDeg";
            Size size117 = new Size(0x19, 13);
            this.lbl6AxisWDeg.Size = size117;
            this.lbl6AxisWDeg.TabIndex = 0x23;
            this.lbl6AxisWDeg.Text = "deg";
            // 
            // lbl6AxisVOffset
            // 
            this.lbl6AxisVOffset.AutoSize = true;
            this.lbl6AxisVOffset.CaptionID = 0xee3;
            Point point118 = new Point(0x24, 0x68);
            this.lbl6AxisVOffset.Location = point118;
            this.lbl6AxisVOffset.Name = "lbl6AxisVOffset";
            Size size118 = new Size(0x30, 13);
            this.lbl6AxisVOffset.Size = size118;
            this.lbl6AxisVOffset.TabIndex = 30;
            this.lbl6AxisVOffset.Text = "V Offset:";
            // 
            // txt6AxisVOffset
            // 
            Point point119 = new Point(0x59, 100);
            this.txt6AxisVOffset.Location = point119;
            this.txt6AxisVOffset.MaxLength = 9;
            this.txt6AxisVOffset.Name = "txt6AxisVOffset";
            Size size119 = new Size(60, 20);
            this.txt6AxisVOffset.Size = size119;
            this.txt6AxisVOffset.TabIndex = 0x1f;
            this.txt6AxisVOffset.TextChanged += new EventHandler(this.DataChanged);
            this.txt6AxisVOffset.KeyPress += new KeyPressEventHandler(this.txtCoord_KeyPress);
            // 
            // lbl6AxisVDeg
            // 
            this.lbl6AxisVDeg.AutoSize = true;
            Point point120 = new Point(0x99, 0x68);
            this.lbl6AxisVDeg.Location = point120;
            this.lbl6AxisVDeg.Name = "lbl6AxisVDeg";
            Size size120 = new Size(0x19, 13);
            this.lbl6AxisVDeg.Size = size120;
            this.lbl6AxisVDeg.TabIndex = 0x20;
            this.lbl6AxisVDeg.Text = "deg";
            // 
            // chkEnableUVWOffsets
            // 
            this.chkEnableUVWOffsets.AutoSize = true;
            this.chkEnableUVWOffsets.CaptionID = 0xee2;
            this.chkEnableUVWOffsets.IgnoreChange = false;
            Point point121 = new Point(0x24, 0x24);
            this.chkEnableUVWOffsets.Location = point121;
            this.chkEnableUVWOffsets.Name = "chkEnableUVWOffsets";
            Size size121 = new Size(0x7c, 0x11);
            this.chkEnableUVWOffsets.Size = size121;
            this.chkEnableUVWOffsets.TabIndex = 0x1d;
            this.chkEnableUVWOffsets.Text = "Enable UVW Offsets";
            this.chkEnableUVWOffsets.UseVisualStyleBackColor = true;
            this.chkEnableUVWOffsets.CheckedChanged += new EventHandler(this.chkEnableUVWOffsets_CheckedChanged);
            // 
            // lbl6AxisUOffset
            // 
            this.lbl6AxisUOffset.AutoSize = true;
            this.lbl6AxisUOffset.CaptionID = 0xee0;
            Point point122 = new Point(0x23, 0x44);
            this.lbl6AxisUOffset.Location = point122;
            this.lbl6AxisUOffset.Name = "lbl6AxisUOffset";
            Size size122 = new Size(0x31, 13);
            this.lbl6AxisUOffset.Size = size122;
            this.lbl6AxisUOffset.TabIndex = 0x18;
            this.lbl6AxisUOffset.Text = "U Offset:";
            // 
            // txt6AxisUOffset
            // 
            Point point123 = new Point(0x58, 0x40);
            this.txt6AxisUOffset.Location = point123;
            this.txt6AxisUOffset.MaxLength = 9;
            this.txt6AxisUOffset.Name = "txt6AxisUOffset";
            Size size123 = new Size(60, 20);
            this.txt6AxisUOffset.Size = size123;
            this.txt6AxisUOffset.TabIndex = 0x19;
            this.txt6AxisUOffset.TextChanged += new EventHandler(this.DataChanged);
            this.txt6AxisUOffset.KeyPress += new KeyPressEventHandler(this.txtCoord_KeyPress);
            // 
            // btnTeach6AxisOffsets
            // 
            this.btnTeach6AxisOffsets.CaptionID = 0xd7e;
            Point point124 = new Point(0x40, 0xb0);
            this.btnTeach6AxisOffsets.Location = point124;
            this.btnTeach6AxisOffsets.Name = "btnTeach6AxisOffsets";
            Size size124 = new Size(80, 0x18);
            this.btnTeach6AxisOffsets.Size = size124;
            this.btnTeach6AxisOffsets.TabIndex = 0x1b;
            this.btnTeach6AxisOffsets.Text = "Teach";
            this.btnTeach6AxisOffsets.UseVisualStyleBackColor = true;
            this.btnTeach6AxisOffsets.Click += new EventHandler(this.btnTeach6AxisOffsets_Click);
            // 
            // lbl6AxisUDeg
            // 
            this.lbl6AxisUDeg.AutoSize = true;
            Point point125 = new Point(0x98, 0x44);
            this.lbl6AxisUDeg.Location = point125;
            this.lbl6AxisUDeg.Name = "lbl6AxisUDeg";
            Size size125 = new Size(0x19, 13);
            this.lbl6AxisUDeg.Size = size125;
            this.lbl6AxisUDeg.TabIndex = 0x1a;
            this.lbl6AxisUDeg.Text = "deg";
            // 
            // tabConveyors
            // 
            this.tabConveyors.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabConveyors.Controls.Add(this.ultraTabPageControl1);
            this.tabConveyors.Controls.Add(this.ultraTabPageControl2);
            this.tabConveyors.Controls.Add(this.ultraTabPageControl3);
            this.tabConveyors.Controls.Add(this.ultraTabPageControl4);
            this.tabConveyors.Controls.Add(this.ultraTabPageControl5);
            this.tabConveyors.Controls.Add(this.ultraTabPageControl6);
            this.tabConveyors.Controls.Add(this.ultraTabPageControl7);
            this.tabConveyors.Controls.Add(this.ultraTabPageControl8);
            Point point126 = new Point(0xb0, 0);
            this.tabConveyors.Location = point126;
            this.tabConveyors.Name = "tabConveyors";
            this.tabConveyors.SharedControlsPage = this.ultraTabSharedControlsPage1;
            Size size126 = new Size(0x164, 0x178);
            this.tabConveyors.Size = size126;
            this.tabConveyors.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio2005;
            this.tabConveyors.TabIndex = 0;
            ultraTab1.Key = "General";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "General";
            ultraTab5.Key = "Preferences";
            ultraTab5.TabPage = this.ultraTabPageControl3;
            ultraTab5.Text = "Preferences";
            ultraTab4.Key = "UpstreamLimit";
            ultraTab4.TabPage = this.ultraTabPageControl2;
            ultraTab4.Text = "Upstream Limit";
            ultraTab3.Key = "DownstreamLimit";
            ultraTab3.TabPage = this.ultraTabPageControl5;
            ultraTab3.Text = "Downstream Limit";
            ultraTab2.Key = "TrackAbortLine";
            ultraTab2.TabPage = this.ultraTabPageControl4;
            ultraTab2.Text = "TrackAbortLine";
            ultraTab6.Key = "AdjustConveyorZ";
            ultraTab6.TabPage = this.ultraTabPageControl6;
            ultraTab6.Text = "Adjust Conveyor Z";
            ultraTab7.Key = "AdjustRobotOrientationScara";
            ultraTab7.TabPage = this.ultraTabPageControl7;
            ultraTab7.Text = "AdjustRobotOrientation";
            ultraTab8.Key = "AdjustRobotOrientation6Axis";
            ultraTab8.TabPage = this.ultraTabPageControl8;
            ultraTab8.Text = "Adjust Robot Orientation 6 Axis";
            ultraTabArray1 = new Infragistics.Win.UltraWinTabControl.UltraTab[] { ultraTab1, ultraTab5, ultraTab4, ultraTab3, ultraTab2, ultraTab6, ultraTab7, ultraTab8 };
            this.tabConveyors.Tabs.AddRange(ultraTabArray1);
            this.tabConveyors.ActiveTabChanging += new Infragistics.Win.UltraWinTabControl.ActiveTabChangingEventHandler(this.tabConveyors_ActiveTabChanging);
            // 
            // ultraTabSharedControlsPage1
            // 
            Point point127 = new Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Location = point127;
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            Size size127 = new Size(0x164, 0x178);
            this.ultraTabSharedControlsPage1.Size = size127;
            // 
            // treeConveyors
            // 
            Point point128 = new Point(8, 8);
            this.treeConveyors.Location = point128;
            this.treeConveyors.Name = "treeConveyors";
            Size size128 = new Size(160, 0x16c);
            this.treeConveyors.Size = size128;
            this.treeConveyors.TabIndex = 1;
            this.treeConveyors.BeforeSelect += new TreeViewCancelEventHandler(this.treeConveyors_BeforeSelect);
            this.treeConveyors.AfterSelect += new TreeViewEventHandler(this.treeConveyors_AfterSelect);
            // 
            // btnAdd
            // 
            this.btnAdd.CaptionID = 0x19f;
            Point point129 = new Point(0x218, 140);
            this.btnAdd.Location = point129;
            this.btnAdd.Name = "btnAdd";
            Size size129 = new Size(80, 0x18);
            this.btnAdd.Size = size129;
            this.btnAdd.TabIndex = 20;
            this.btnAdd.Text = "A&dd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.CaptionID = 0x1a0;
            this.btnDelete.Enabled = false;
            Point point130 = new Point(0x218, 0xac);
            this.btnDelete.Location = point130;
            this.btnDelete.Name = "btnDelete";
            Size size130 = new Size(80, 0x18);
            this.btnDelete.Size = size130;
            this.btnDelete.TabIndex = 0x15;
            this.btnDelete.Text = "D&elete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.CaptionID = 0x1f1;
            this.btnRestore.Enabled = false;
            Point point131 = new Point(0x218, 0x58);
            this.btnRestore.Location = point131;
            this.btnRestore.Name = "btnRestore";
            Size size131 = new Size(80, 0x18);
            this.btnRestore.Size = size131;
            this.btnRestore.TabIndex = 0x13;
            this.btnRestore.Text = "&Restore";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new EventHandler(this.btnRestore_Click);
            // 
            // btnApply
            // 
            this.btnApply.CaptionID = 0x6a;
            this.btnApply.Enabled = false;
            Point point132 = new Point(0x218, 0x38);
            this.btnApply.Location = point132;
            this.btnApply.Name = "btnApply";
            Size size132 = new Size(80, 0x18);
            this.btnApply.Size = size132;
            this.btnApply.TabIndex = 0x12;
            this.btnApply.Text = "&Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new EventHandler(this.btnApply_Click);
            // 
            // btnClose
            // 
            this.btnClose.CaptionID = 14;
            Point point133 = new Point(0x218, 12);
            this.btnClose.Location = point133;
            this.btnClose.Name = "btnClose";
            Size size133 = new Size(80, 0x18);
            this.btnClose.Size = size133;
            this.btnClose.TabIndex = 0x11;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnCalibrate
            // 
            this.btnCalibrate.CaptionID = 0x8cc;
            this.btnCalibrate.Enabled = false;
            Point point134 = new Point(0x218, 0xe0);
            this.btnCalibrate.Location = point134;
            this.btnCalibrate.Name = "btnCalibrate";
            Size size134 = new Size(80, 0x18);
            this.btnCalibrate.Size = size134;
            this.btnCalibrate.TabIndex = 0x16;
            this.btnCalibrate.Text = "&Calibrate";
            this.btnCalibrate.UseVisualStyleBackColor = true;
            this.btnCalibrate.Click += new EventHandler(this.btnCalibrate_Click);
            // 
            // frmConveyorConfig
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            Size size135 = new Size(630, 0x17e);
            this.ClientSize = size135;
            this.Controls.Add(this.btnCalibrate);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.treeConveyors);
            this.Controls.Add(this.tabConveyors);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConveyorConfig";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Conveyor Tracking";
            this.HelpButtonClicked += new CancelEventHandler(this.frmConveyorConfig_HelpButtonClicked);
            this.FormClosing += new FormClosingEventHandler(this.frmConveyorConfig_FormClosing);
            this.Load += new EventHandler(this.frmConveyorConfig_Load);
            this.HelpRequested += new HelpEventHandler(this.frmConveyorConfig_HelpRequested);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.gboxConveyor.ResumeLayout(false);
            this.gboxConveyor.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panType.ResumeLayout(false);
            this.panType.PerformLayout();
            this.panOrientation.ResumeLayout(false);
            this.panOrientation.PerformLayout();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.gboxPrefs.ResumeLayout(false);
            this.gboxPrefs.PerformLayout();
            this.gboxDupRegPrevent.ResumeLayout(false);
            this.gboxDupRegPrevent.PerformLayout();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.gboxUpstreamLimit.ResumeLayout(false);
            this.gboxUpstream.ResumeLayout(false);
            this.gboxUpstream.PerformLayout();
            this.ultraTabPageControl5.ResumeLayout(false);
            this.gboxDownstreamLimit.ResumeLayout(false);
            this.gboxDownstream.ResumeLayout(false);
            this.gboxDownstream.PerformLayout();
            this.ultraTabPageControl4.ResumeLayout(false);
            this.gboxTrackAbort.ResumeLayout(false);
            this.gboxTrackAbort.PerformLayout();
            this.gboxTrackAbortLine.ResumeLayout(false);
            this.gboxTrackAbortLine.PerformLayout();
            this.ultraTabPageControl6.ResumeLayout(false);
            this.gboxAdjustZ.ResumeLayout(false);
            this.gboxAdjustZ.PerformLayout();
            this.ultraTabPageControl7.ResumeLayout(false);
            this.gboxScaraAdjustOrient.ResumeLayout(false);
            this.gboxScaraUOffset.ResumeLayout(false);
            this.gboxScaraUOffset.PerformLayout();
            this.panScaraOrient.ResumeLayout(false);
            this.panScaraOrient.PerformLayout();
            this.ultraTabPageControl8.ResumeLayout(false);
            this.gbox6AxisAdjustOrient.ResumeLayout(false);
            this.gbox6AxisOffsets.ResumeLayout(false);
            this.gbox6AxisOffsets.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabConveyors)).EndInit();
            this.tabConveyors.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}

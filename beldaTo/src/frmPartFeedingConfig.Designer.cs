namespace beldaTo {
    internal partial class frmPartFeedingConfig : System.Windows.Forms.Form {
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPartFeedingConfig));
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxGeneral = new beldaNor.ecGroupBox();
            this.lblCalibrated = new beldaNor.ecLabel();
            this.lblCalibratedLabel = new beldaNor.ecLabel();
            this.txtDesc = new beldaNor.ecTextBox();
            this.lblDesc = new beldaNor.ecLabel();
            this.lblWaitStopUnits = new beldaNor.ecLabel();
            this.txtWaitStop = new beldaNor.ecTextBox();
            this.lblWaitStop = new beldaNor.ecLabel();
            this.chkEnabled = new beldaNor.ecCheckBox();
            this.lblEnabled = new beldaNor.ecLabel();
            this.chkNeedsFlip = new beldaNor.ecCheckBox();
            this.lblNeedsFlip = new beldaNor.ecLabel();
            this.cmbFeeders = new beldaNor.ecComboBox();
            this.lblFeeder = new beldaNor.ecLabel();
            this.cmbRobot = new beldaNor.ecComboBox();
            this.lblRobot = new beldaNor.ecLabel();
            this.txtName = new beldaNor.ecTextBox();
            this.lblName = new beldaNor.ecLabel();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxVision = new beldaNor.ecGroupBox();
            this.lblFrontOverlapObj = new beldaNor.ecLabel();
            this.lblCalVisSeq = new beldaNor.ecLabel();
            this.cmbCalVisObj = new beldaNor.ecComboBox();
            this.optUserVision = new beldaNor.ecRadioButton();
            this.cmbCalVisSeq = new beldaNor.ecComboBox();
            this.lblPartVisSeq = new beldaNor.ecLabel();
            this.lblCalVisObj = new beldaNor.ecLabel();
            this.cmbOverlapObj = new beldaNor.ecComboBox();
            this.cmbFrontObj = new beldaNor.ecComboBox();
            this.optSystemVision = new beldaNor.ecRadioButton();
            this.cmbPartVisSeq = new beldaNor.ecComboBox();
            this.lblFrontObj = new beldaNor.ecLabel();
            this.lblBackObj = new beldaNor.ecLabel();
            this.cmbBackObj = new beldaNor.ecComboBox();
            this.ultraTabPageControl9 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxPick = new beldaNor.ecGroupBox();
            this.lblPickWUnits = new beldaNor.ecLabel();
            this.txtPickW = new beldaNor.ecTextBox();
            this.lblPickW = new beldaNor.ecLabel();
            this.cmbFeederOrientation = new beldaNor.ecComboBox();
            this.lblFeederOrient = new beldaNor.ecLabel();
            this.lblHandRadiusUnits = new beldaNor.ecLabel();
            this.txtHandRadius = new beldaNor.ecTextBox();
            this.lblHandRadius = new beldaNor.ecLabel();
            this.chkAvoidInterferance = new beldaNor.ecCheckBox();
            this.picPickArea = new System.Windows.Forms.PictureBox();
            this.lblPickVUnits = new beldaNor.ecLabel();
            this.txtPickV = new beldaNor.ecTextBox();
            this.lblPIckV = new beldaNor.ecLabel();
            this.cmbPickArea = new beldaNor.ecComboBox();
            this.lblPickArea = new beldaNor.ecLabel();
            this.btnTeachPick = new beldaNor.ecButton();
            this.lblPickZUnits = new beldaNor.ecLabel();
            this.txtPickZ = new beldaNor.ecTextBox();
            this.lblPickZ = new beldaNor.ecLabel();
            this.ultraTabPageControl10 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxCal = new beldaNor.ecGroupBox();
            this.gboxCopyCal = new beldaNor.ecGroupBox();
            this.btnCopyCal = new beldaNor.ecButton();
            this.lblPartForCal = new beldaNor.ecLabel();
            this.cmbPartForCal = new beldaNor.ecComboBox();
            this.panCal = new System.Windows.Forms.Panel();
            this.pgCalProps = new AxPropGrid70.AxPropGrid();
            this.chkEditCal = new beldaNor.ecCheckBox();
            this.lblCalParams = new beldaNor.ecLabel();
            this.lblCalMsg = new beldaNor.ecLabel();
            this.btnCalibrate = new beldaNor.ecButton();
            this.lblCalType = new beldaNor.ecLabel();
            this.cmbCalType = new beldaNor.ecComboBox();
            this.btnTestCal = new beldaNor.ecButton();
            this.ultraTabPageControl11 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ecGroupBox1 = new beldaNor.ecGroupBox();
            this.ultraTabPageControl12 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxLighting = new beldaNor.ecGroupBox();
            this.gboxFrontLight = new beldaNor.ecGroupBox();
            this.optCustomFrontLight = new beldaNor.ecRadioButton();
            this.optNoFrontLight = new beldaNor.ecRadioButton();
            this.gboxBacklight = new beldaNor.ecGroupBox();
            this.tbarBrightness = new System.Windows.Forms.TrackBar();
            this.btnBacklightOff = new beldaNor.ecButton();
            this.btnBacklightOn = new beldaNor.ecButton();
            this.lblBacklightBrightnessUnits = new beldaNor.ecLabel();
            this.txtBacklightBrightness = new beldaNor.ecTextBox();
            this.optNoBacklight = new beldaNor.ecRadioButton();
            this.lblBrightness = new beldaNor.ecLabel();
            this.optAsyrilBacklight = new beldaNor.ecRadioButton();
            this.ultraTabPageControl13 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxSupply = new beldaNor.ecGroupBox();
            this.gboxSupplyMethod = new beldaNor.ecGroupBox();
            this.optSupplyDuringPP = new beldaNor.ecRadioButton();
            this.txtHopperNumParts = new beldaNor.ecTextBox();
            this.optSupplyAfterEmpty = new beldaNor.ecRadioButton();
            this.lblHopperNumParts = new beldaNor.ecLabel();
            this.gboxHopper = new beldaNor.ecGroupBox();
            this.btnTestHopper = new beldaNor.ecButton();
            this.ultraTabPageControl14 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxEvents = new beldaNor.ecGroupBox();
            this.gboxControlEvent = new beldaNor.ecGroupBox();
            this.cmbControlEvent = new beldaNor.ecComboBox();
            this.lblControlEvent = new beldaNor.ecLabel();
            this.lblControlEventMsg = new beldaNor.ecLabel();
            this.gboxStatusEvent = new beldaNor.ecGroupBox();
            this.cmbStatusEventFunc = new beldaNor.ecComboBox();
            this.lblStatusEvent = new beldaNor.ecLabel();
            this.ecLabel2 = new beldaNor.ecLabel();
            this.gboxPPEvent = new beldaNor.ecGroupBox();
            this.cmbPPEventFunc = new beldaNor.ecComboBox();
            this.lblPPEvent = new beldaNor.ecLabel();
            this.lblPPEventMsg = new beldaNor.ecLabel();
            this.gboxAdjustZ = new beldaNor.ecGroupBox();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxTrackAbort = new beldaNor.ecGroupBox();
            this.btnAdd = new beldaNor.ecButton();
            this.btnDelete = new beldaNor.ecButton();
            this.btnRestore = new beldaNor.ecButton();
            this.btnApply = new beldaNor.ecButton();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.gbox6AxisAdjustOrient = new beldaNor.ecGroupBox();
            this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxScaraAdjustOrient = new beldaNor.ecGroupBox();
            this.treeParts = new System.Windows.Forms.TreeView();
            this.tabPart = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxUpstreamLimit = new beldaNor.ecGroupBox();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxDownstreamLimit = new beldaNor.ecGroupBox();
            this.btnClose = new beldaNor.ecButton();
            this.btnVisionGuide = new beldaNor.ecButton();
            this.ultraTabPageControl1.SuspendLayout();
            this.gboxGeneral.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.gboxVision.SuspendLayout();
            this.ultraTabPageControl9.SuspendLayout();
            this.gboxPick.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPickArea)).BeginInit();
            this.ultraTabPageControl10.SuspendLayout();
            this.gboxCal.SuspendLayout();
            this.gboxCopyCal.SuspendLayout();
            this.panCal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pgCalProps)).BeginInit();
            this.ultraTabPageControl11.SuspendLayout();
            this.ultraTabPageControl12.SuspendLayout();
            this.gboxLighting.SuspendLayout();
            this.gboxFrontLight.SuspendLayout();
            this.gboxBacklight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbarBrightness)).BeginInit();
            this.ultraTabPageControl13.SuspendLayout();
            this.gboxSupply.SuspendLayout();
            this.gboxSupplyMethod.SuspendLayout();
            this.gboxHopper.SuspendLayout();
            this.ultraTabPageControl14.SuspendLayout();
            this.gboxEvents.SuspendLayout();
            this.gboxControlEvent.SuspendLayout();
            this.gboxStatusEvent.SuspendLayout();
            this.gboxPPEvent.SuspendLayout();
            this.ultraTabPageControl6.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.ultraTabPageControl8.SuspendLayout();
            this.ultraTabPageControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPart)).BeginInit();
            this.tabPart.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.ultraTabPageControl5.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.gboxGeneral);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(356, 392);
            // 
            // gboxGeneral
            // 
            this.gboxGeneral.Controls.Add(this.lblCalibrated);
            this.gboxGeneral.Controls.Add(this.lblCalibratedLabel);
            this.gboxGeneral.Controls.Add(this.txtDesc);
            this.gboxGeneral.Controls.Add(this.lblDesc);
            this.gboxGeneral.Controls.Add(this.lblWaitStopUnits);
            this.gboxGeneral.Controls.Add(this.txtWaitStop);
            this.gboxGeneral.Controls.Add(this.lblWaitStop);
            this.gboxGeneral.Controls.Add(this.chkEnabled);
            this.gboxGeneral.Controls.Add(this.lblEnabled);
            this.gboxGeneral.Controls.Add(this.chkNeedsFlip);
            this.gboxGeneral.Controls.Add(this.lblNeedsFlip);
            this.gboxGeneral.Controls.Add(this.cmbFeeders);
            this.gboxGeneral.Controls.Add(this.lblFeeder);
            this.gboxGeneral.Controls.Add(this.cmbRobot);
            this.gboxGeneral.Controls.Add(this.lblRobot);
            this.gboxGeneral.Controls.Add(this.txtName);
            this.gboxGeneral.Controls.Add(this.lblName);
            this.gboxGeneral.Location = new System.Drawing.Point(4, 4);
            this.gboxGeneral.Name = "gboxGeneral";
            this.gboxGeneral.Size = new System.Drawing.Size(340, 384);
            this.gboxGeneral.TabIndex = 0;
            this.gboxGeneral.TabStop = false;
            this.gboxGeneral.Text = "Part 1: General";
            // 
            // lblCalibrated
            // 
            this.lblCalibrated.AutoSize = true;
            this.lblCalibrated.Location = new System.Drawing.Point(100, 64);
            this.lblCalibrated.Name = "lblCalibrated";
            this.lblCalibrated.Size = new System.Drawing.Size(25, 13);
            this.lblCalibrated.TabIndex = 3;
            this.lblCalibrated.Text = "Yes";
            // 
            // lblCalibratedLabel
            // 
            this.lblCalibratedLabel.AutoSize = true;
            this.lblCalibratedLabel.CaptionID = 2248;
            this.lblCalibratedLabel.Location = new System.Drawing.Point(24, 64);
            this.lblCalibratedLabel.Name = "lblCalibratedLabel";
            this.lblCalibratedLabel.Size = new System.Drawing.Size(57, 13);
            this.lblCalibratedLabel.TabIndex = 2;
            this.lblCalibratedLabel.Text = "Calibrated:";
            // 
            // txtDesc
            // 
            this.txtDesc.IgnoreChange = false;
            this.txtDesc.Location = new System.Drawing.Point(100, 124);
            this.txtDesc.MaxLength = 255;
            this.txtDesc.Multiline = true;
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Size = new System.Drawing.Size(224, 100);
            this.txtDesc.TabIndex = 7;
            this.txtDesc.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtDesc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDesc_KeyPress);
            // 
            // lblDesc
            // 
            this.lblDesc.AutoSize = true;
            this.lblDesc.CaptionID = 522;
            this.lblDesc.Location = new System.Drawing.Point(24, 124);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(63, 13);
            this.lblDesc.TabIndex = 6;
            this.lblDesc.Text = "&Description:";
            // 
            // lblWaitStopUnits
            // 
            this.lblWaitStopUnits.AutoSize = true;
            this.lblWaitStopUnits.Location = new System.Drawing.Point(180, 344);
            this.lblWaitStopUnits.Name = "lblWaitStopUnits";
            this.lblWaitStopUnits.Size = new System.Drawing.Size(20, 13);
            this.lblWaitStopUnits.TabIndex = 16;
            this.lblWaitStopUnits.Text = "ms";
            // 
            // txtWaitStop
            // 
            this.txtWaitStop.IgnoreChange = false;
            this.txtWaitStop.Location = new System.Drawing.Point(100, 340);
            this.txtWaitStop.MaxLength = 5;
            this.txtWaitStop.Name = "txtWaitStop";
            this.txtWaitStop.Size = new System.Drawing.Size(76, 20);
            this.txtWaitStop.TabIndex = 15;
            this.txtWaitStop.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtWaitStop.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWaitStop_KeyPress);
            // 
            // lblWaitStop
            // 
            this.lblWaitStop.AutoSize = true;
            this.lblWaitStop.CaptionID = 5575;
            this.lblWaitStop.Location = new System.Drawing.Point(24, 336);
            this.lblWaitStop.Name = "lblWaitStop";
            this.lblWaitStop.Size = new System.Drawing.Size(74, 26);
            this.lblWaitStop.TabIndex = 14;
            this.lblWaitStop.Text = "Wait time\r\nafter vibration:";
            // 
            // chkEnabled
            // 
            this.chkEnabled.AutoSize = true;
            this.chkEnabled.IgnoreChange = false;
            this.chkEnabled.Location = new System.Drawing.Point(100, 36);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.Size = new System.Drawing.Size(15, 14);
            this.chkEnabled.TabIndex = 1;
            this.chkEnabled.UseVisualStyleBackColor = true;
            this.chkEnabled.CheckedChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblEnabled
            // 
            this.lblEnabled.AutoSize = true;
            this.lblEnabled.CaptionID = 5576;
            this.lblEnabled.Location = new System.Drawing.Point(24, 36);
            this.lblEnabled.Name = "lblEnabled";
            this.lblEnabled.Size = new System.Drawing.Size(49, 13);
            this.lblEnabled.TabIndex = 0;
            this.lblEnabled.Text = "Enabled:";
            // 
            // chkNeedsFlip
            // 
            this.chkNeedsFlip.AutoSize = true;
            this.chkNeedsFlip.IgnoreChange = false;
            this.chkNeedsFlip.Location = new System.Drawing.Point(100, 312);
            this.chkNeedsFlip.Name = "chkNeedsFlip";
            this.chkNeedsFlip.Size = new System.Drawing.Size(15, 14);
            this.chkNeedsFlip.TabIndex = 13;
            this.chkNeedsFlip.UseVisualStyleBackColor = true;
            this.chkNeedsFlip.CheckedChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblNeedsFlip
            // 
            this.lblNeedsFlip.AutoSize = true;
            this.lblNeedsFlip.CaptionID = 5574;
            this.lblNeedsFlip.Location = new System.Drawing.Point(24, 312);
            this.lblNeedsFlip.Name = "lblNeedsFlip";
            this.lblNeedsFlip.Size = new System.Drawing.Size(60, 13);
            this.lblNeedsFlip.TabIndex = 12;
            this.lblNeedsFlip.Text = "Needs Flip:";
            // 
            // cmbFeeders
            // 
            this.cmbFeeders.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFeeders.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFeeders.FormattingEnabled = true;
            this.cmbFeeders.IgnoreSelectionChange = false;
            this.cmbFeeders.Location = new System.Drawing.Point(100, 240);
            this.cmbFeeders.Name = "cmbFeeders";
            this.cmbFeeders.Size = new System.Drawing.Size(60, 21);
            this.cmbFeeders.TabIndex = 9;
            this.cmbFeeders.SelectedIndexChanged += new System.EventHandler(this.cmbFeeders_SelectedIndexChanged);
            // 
            // lblFeeder
            // 
            this.lblFeeder.AutoSize = true;
            this.lblFeeder.CaptionID = 5573;
            this.lblFeeder.Location = new System.Drawing.Point(24, 244);
            this.lblFeeder.Name = "lblFeeder";
            this.lblFeeder.Size = new System.Drawing.Size(53, 13);
            this.lblFeeder.TabIndex = 8;
            this.lblFeeder.Text = "&Feeder #:";
            // 
            // cmbRobot
            // 
            this.cmbRobot.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbRobot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRobot.FormattingEnabled = true;
            this.cmbRobot.IgnoreSelectionChange = false;
            this.cmbRobot.Location = new System.Drawing.Point(100, 276);
            this.cmbRobot.Name = "cmbRobot";
            this.cmbRobot.Size = new System.Drawing.Size(60, 21);
            this.cmbRobot.TabIndex = 11;
            this.cmbRobot.SelectedIndexChanged += new System.EventHandler(this.cmbRobot_SelectedIndexChanged);
            // 
            // lblRobot
            // 
            this.lblRobot.AutoSize = true;
            this.lblRobot.CaptionID = 849;
            this.lblRobot.Location = new System.Drawing.Point(24, 280);
            this.lblRobot.Name = "lblRobot";
            this.lblRobot.Size = new System.Drawing.Size(49, 13);
            this.lblRobot.TabIndex = 10;
            this.lblRobot.Text = "&Robot #:";
            // 
            // txtName
            // 
            this.txtName.IgnoreChange = false;
            this.txtName.Location = new System.Drawing.Point(100, 88);
            this.txtName.MaxLength = 16;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(196, 20);
            this.txtName.TabIndex = 5;
            this.txtName.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtName_KeyPress);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.CaptionID = 839;
            this.lblName.Location = new System.Drawing.Point(24, 92);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 4;
            this.lblName.Text = "&Name:";
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.gboxVision);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(356, 392);
            // 
            // gboxVision
            // 
            this.gboxVision.Controls.Add(this.lblFrontOverlapObj);
            this.gboxVision.Controls.Add(this.lblCalVisSeq);
            this.gboxVision.Controls.Add(this.cmbCalVisObj);
            this.gboxVision.Controls.Add(this.optUserVision);
            this.gboxVision.Controls.Add(this.cmbCalVisSeq);
            this.gboxVision.Controls.Add(this.lblPartVisSeq);
            this.gboxVision.Controls.Add(this.lblCalVisObj);
            this.gboxVision.Controls.Add(this.cmbOverlapObj);
            this.gboxVision.Controls.Add(this.cmbFrontObj);
            this.gboxVision.Controls.Add(this.optSystemVision);
            this.gboxVision.Controls.Add(this.cmbPartVisSeq);
            this.gboxVision.Controls.Add(this.lblFrontObj);
            this.gboxVision.Controls.Add(this.lblBackObj);
            this.gboxVision.Controls.Add(this.cmbBackObj);
            this.gboxVision.Location = new System.Drawing.Point(4, 4);
            this.gboxVision.Name = "gboxVision";
            this.gboxVision.Size = new System.Drawing.Size(340, 384);
            this.gboxVision.TabIndex = 1;
            this.gboxVision.TabStop = false;
            this.gboxVision.Text = "Part 1: Vision";
            // 
            // lblFrontOverlapObj
            // 
            this.lblFrontOverlapObj.AutoSize = true;
            this.lblFrontOverlapObj.BackColor = System.Drawing.Color.Transparent;
            this.lblFrontOverlapObj.CaptionID = 5582;
            this.lblFrontOverlapObj.Location = new System.Drawing.Point(48, 232);
            this.lblFrontOverlapObj.Name = "lblFrontOverlapObj";
            this.lblFrontOverlapObj.Size = new System.Drawing.Size(242, 13);
            this.lblFrontOverlapObj.TabIndex = 12;
            this.lblFrontOverlapObj.Text = "Optional.  Vision object for front overlap detection:";
            // 
            // lblCalVisSeq
            // 
            this.lblCalVisSeq.AutoSize = true;
            this.lblCalVisSeq.BackColor = System.Drawing.Color.Transparent;
            this.lblCalVisSeq.CaptionID = 5583;
            this.lblCalVisSeq.Location = new System.Drawing.Point(25, 284);
            this.lblCalVisSeq.Name = "lblCalVisSeq";
            this.lblCalVisSeq.Size = new System.Drawing.Size(136, 13);
            this.lblCalVisSeq.TabIndex = 16;
            this.lblCalVisSeq.Text = "Part Blob Vision Sequence:";
            // 
            // cmbCalVisObj
            // 
            this.cmbCalVisObj.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCalVisObj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCalVisObj.FormattingEnabled = true;
            this.cmbCalVisObj.IgnoreSelectionChange = false;
            this.cmbCalVisObj.Location = new System.Drawing.Point(48, 348);
            this.cmbCalVisObj.Name = "cmbCalVisObj";
            this.cmbCalVisObj.Size = new System.Drawing.Size(196, 21);
            this.cmbCalVisObj.TabIndex = 20;
            this.cmbCalVisObj.SelectedIndexChanged += new System.EventHandler(this.DataChanged);
            // 
            // optUserVision
            // 
            this.optUserVision.AutoSize = true;
            this.optUserVision.BackColor = System.Drawing.Color.Transparent;
            this.optUserVision.CaptionID = 5578;
            this.optUserVision.Location = new System.Drawing.Point(21, 56);
            this.optUserVision.Name = "optUserVision";
            this.optUserVision.Size = new System.Drawing.Size(274, 17);
            this.optUserVision.TabIndex = 21;
            this.optUserVision.TabStop = true;
            this.optUserVision.Text = "User processes vision for part via PF_Vision callback";
            this.optUserVision.UseVisualStyleBackColor = false;
            this.optUserVision.CheckedChanged += new System.EventHandler(this.optUserVision_CheckedChanged);
            // 
            // cmbCalVisSeq
            // 
            this.cmbCalVisSeq.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCalVisSeq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCalVisSeq.FormattingEnabled = true;
            this.cmbCalVisSeq.IgnoreSelectionChange = false;
            this.cmbCalVisSeq.Location = new System.Drawing.Point(25, 300);
            this.cmbCalVisSeq.Name = "cmbCalVisSeq";
            this.cmbCalVisSeq.Size = new System.Drawing.Size(196, 21);
            this.cmbCalVisSeq.TabIndex = 17;
            this.cmbCalVisSeq.SelectedIndexChanged += new System.EventHandler(this.cmbCalVisSeq_SelectedIndexChanged);
            // 
            // lblPartVisSeq
            // 
            this.lblPartVisSeq.AutoSize = true;
            this.lblPartVisSeq.BackColor = System.Drawing.Color.Transparent;
            this.lblPartVisSeq.CaptionID = 5579;
            this.lblPartVisSeq.Location = new System.Drawing.Point(24, 87);
            this.lblPartVisSeq.Name = "lblPartVisSeq";
            this.lblPartVisSeq.Size = new System.Drawing.Size(112, 13);
            this.lblPartVisSeq.TabIndex = 8;
            this.lblPartVisSeq.Text = "Part Vision Sequence:";
            // 
            // lblCalVisObj
            // 
            this.lblCalVisObj.AutoSize = true;
            this.lblCalVisObj.BackColor = System.Drawing.Color.Transparent;
            this.lblCalVisObj.CaptionID = 5584;
            this.lblCalVisObj.Location = new System.Drawing.Point(48, 332);
            this.lblCalVisObj.Name = "lblCalVisObj";
            this.lblCalVisObj.Size = new System.Drawing.Size(118, 13);
            this.lblCalVisObj.TabIndex = 19;
            this.lblCalVisObj.Text = "Part Blob Vision Object:";
            // 
            // cmbOverlapObj
            // 
            this.cmbOverlapObj.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbOverlapObj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOverlapObj.FormattingEnabled = true;
            this.cmbOverlapObj.IgnoreSelectionChange = false;
            this.cmbOverlapObj.Location = new System.Drawing.Point(48, 248);
            this.cmbOverlapObj.Name = "cmbOverlapObj";
            this.cmbOverlapObj.Size = new System.Drawing.Size(196, 21);
            this.cmbOverlapObj.TabIndex = 13;
            this.cmbOverlapObj.SelectedIndexChanged += new System.EventHandler(this.DataChanged);
            // 
            // cmbFrontObj
            // 
            this.cmbFrontObj.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFrontObj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFrontObj.FormattingEnabled = true;
            this.cmbFrontObj.IgnoreSelectionChange = false;
            this.cmbFrontObj.Location = new System.Drawing.Point(48, 151);
            this.cmbFrontObj.Name = "cmbFrontObj";
            this.cmbFrontObj.Size = new System.Drawing.Size(196, 21);
            this.cmbFrontObj.TabIndex = 11;
            this.cmbFrontObj.SelectedIndexChanged += new System.EventHandler(this.DataChanged);
            // 
            // optSystemVision
            // 
            this.optSystemVision.AutoSize = true;
            this.optSystemVision.BackColor = System.Drawing.Color.Transparent;
            this.optSystemVision.CaptionID = 5577;
            this.optSystemVision.Location = new System.Drawing.Point(21, 28);
            this.optSystemVision.Name = "optSystemVision";
            this.optSystemVision.Size = new System.Drawing.Size(176, 17);
            this.optSystemVision.TabIndex = 19;
            this.optSystemVision.TabStop = true;
            this.optSystemVision.Text = "System processes vision for part";
            this.optSystemVision.UseVisualStyleBackColor = false;
            this.optSystemVision.CheckedChanged += new System.EventHandler(this.optSystemVision_CheckedChanged);
            // 
            // cmbPartVisSeq
            // 
            this.cmbPartVisSeq.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbPartVisSeq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPartVisSeq.FormattingEnabled = true;
            this.cmbPartVisSeq.IgnoreSelectionChange = false;
            this.cmbPartVisSeq.Location = new System.Drawing.Point(24, 103);
            this.cmbPartVisSeq.Name = "cmbPartVisSeq";
            this.cmbPartVisSeq.Size = new System.Drawing.Size(196, 21);
            this.cmbPartVisSeq.TabIndex = 9;
            this.cmbPartVisSeq.SelectedIndexChanged += new System.EventHandler(this.cmbPartVisSeq_SelectedIndexChanged);
            // 
            // lblFrontObj
            // 
            this.lblFrontObj.AutoSize = true;
            this.lblFrontObj.BackColor = System.Drawing.Color.Transparent;
            this.lblFrontObj.CaptionID = 5580;
            this.lblFrontObj.Location = new System.Drawing.Point(48, 135);
            this.lblFrontObj.Name = "lblFrontObj";
            this.lblFrontObj.Size = new System.Drawing.Size(142, 13);
            this.lblFrontObj.TabIndex = 10;
            this.lblFrontObj.Text = "Vision object for front of part:";
            // 
            // lblBackObj
            // 
            this.lblBackObj.AutoSize = true;
            this.lblBackObj.BackColor = System.Drawing.Color.Transparent;
            this.lblBackObj.CaptionID = 5581;
            this.lblBackObj.Location = new System.Drawing.Point(48, 184);
            this.lblBackObj.Name = "lblBackObj";
            this.lblBackObj.Size = new System.Drawing.Size(223, 13);
            this.lblBackObj.TabIndex = 14;
            this.lblBackObj.Text = "Vision object for back of part (required for flip):";
            // 
            // cmbBackObj
            // 
            this.cmbBackObj.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbBackObj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBackObj.FormattingEnabled = true;
            this.cmbBackObj.IgnoreSelectionChange = false;
            this.cmbBackObj.Location = new System.Drawing.Point(48, 200);
            this.cmbBackObj.Name = "cmbBackObj";
            this.cmbBackObj.Size = new System.Drawing.Size(196, 21);
            this.cmbBackObj.TabIndex = 15;
            this.cmbBackObj.SelectedIndexChanged += new System.EventHandler(this.DataChanged);
            // 
            // ultraTabPageControl9
            // 
            this.ultraTabPageControl9.Controls.Add(this.gboxPick);
            this.ultraTabPageControl9.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl9.Name = "ultraTabPageControl9";
            this.ultraTabPageControl9.Size = new System.Drawing.Size(356, 392);
            // 
            // gboxPick
            // 
            this.gboxPick.Controls.Add(this.lblPickWUnits);
            this.gboxPick.Controls.Add(this.txtPickW);
            this.gboxPick.Controls.Add(this.lblPickW);
            this.gboxPick.Controls.Add(this.cmbFeederOrientation);
            this.gboxPick.Controls.Add(this.lblFeederOrient);
            this.gboxPick.Controls.Add(this.lblHandRadiusUnits);
            this.gboxPick.Controls.Add(this.txtHandRadius);
            this.gboxPick.Controls.Add(this.lblHandRadius);
            this.gboxPick.Controls.Add(this.chkAvoidInterferance);
            this.gboxPick.Controls.Add(this.picPickArea);
            this.gboxPick.Controls.Add(this.lblPickVUnits);
            this.gboxPick.Controls.Add(this.txtPickV);
            this.gboxPick.Controls.Add(this.lblPIckV);
            this.gboxPick.Controls.Add(this.cmbPickArea);
            this.gboxPick.Controls.Add(this.lblPickArea);
            this.gboxPick.Controls.Add(this.btnTeachPick);
            this.gboxPick.Controls.Add(this.lblPickZUnits);
            this.gboxPick.Controls.Add(this.txtPickZ);
            this.gboxPick.Controls.Add(this.lblPickZ);
            this.gboxPick.Location = new System.Drawing.Point(4, 4);
            this.gboxPick.Name = "gboxPick";
            this.gboxPick.Size = new System.Drawing.Size(340, 384);
            this.gboxPick.TabIndex = 2;
            this.gboxPick.TabStop = false;
            this.gboxPick.Text = "Part 1: Pick";
            // 
            // lblPickWUnits
            // 
            this.lblPickWUnits.AutoSize = true;
            this.lblPickWUnits.Location = new System.Drawing.Point(160, 344);
            this.lblPickWUnits.Name = "lblPickWUnits";
            this.lblPickWUnits.Size = new System.Drawing.Size(25, 13);
            this.lblPickWUnits.TabIndex = 45;
            this.lblPickWUnits.Text = "deg";
            this.lblPickWUnits.Visible = false;
            // 
            // txtPickW
            // 
            this.txtPickW.IgnoreChange = false;
            this.txtPickW.Location = new System.Drawing.Point(88, 340);
            this.txtPickW.MaxLength = 9;
            this.txtPickW.Name = "txtPickW";
            this.txtPickW.Size = new System.Drawing.Size(68, 20);
            this.txtPickW.TabIndex = 44;
            this.txtPickW.Text = "0.000";
            this.txtPickW.Visible = false;
            // 
            // lblPickW
            // 
            this.lblPickW.AutoSize = true;
            this.lblPickW.Location = new System.Drawing.Point(44, 344);
            this.lblPickW.Name = "lblPickW";
            this.lblPickW.Size = new System.Drawing.Size(46, 13);
            this.lblPickW.TabIndex = 43;
            this.lblPickW.Text = "PIck W:";
            this.lblPickW.Visible = false;
            // 
            // cmbFeederOrientation
            // 
            this.cmbFeederOrientation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFeederOrientation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFeederOrientation.FormattingEnabled = true;
            this.cmbFeederOrientation.IgnoreSelectionChange = false;
            this.cmbFeederOrientation.Location = new System.Drawing.Point(148, 24);
            this.cmbFeederOrientation.Name = "cmbFeederOrientation";
            this.cmbFeederOrientation.Size = new System.Drawing.Size(168, 21);
            this.cmbFeederOrientation.TabIndex = 42;
            this.cmbFeederOrientation.SelectedIndexChanged += new System.EventHandler(this.cmbFeederOrientation_SelectedIndexChanged);
            // 
            // lblFeederOrient
            // 
            this.lblFeederOrient.AutoSize = true;
            this.lblFeederOrient.CaptionID = 5585;
            this.lblFeederOrient.Location = new System.Drawing.Point(44, 28);
            this.lblFeederOrient.Name = "lblFeederOrient";
            this.lblFeederOrient.Size = new System.Drawing.Size(97, 13);
            this.lblFeederOrient.TabIndex = 41;
            this.lblFeederOrient.Text = "Feeder Orientation:";
            // 
            // lblHandRadiusUnits
            // 
            this.lblHandRadiusUnits.AutoSize = true;
            this.lblHandRadiusUnits.Enabled = false;
            this.lblHandRadiusUnits.Location = new System.Drawing.Point(200, 236);
            this.lblHandRadiusUnits.Name = "lblHandRadiusUnits";
            this.lblHandRadiusUnits.Size = new System.Drawing.Size(23, 13);
            this.lblHandRadiusUnits.TabIndex = 40;
            this.lblHandRadiusUnits.Text = "mm";
            // 
            // txtHandRadius
            // 
            this.txtHandRadius.Enabled = false;
            this.txtHandRadius.IgnoreChange = false;
            this.txtHandRadius.Location = new System.Drawing.Point(136, 232);
            this.txtHandRadius.Name = "txtHandRadius";
            this.txtHandRadius.Size = new System.Drawing.Size(56, 20);
            this.txtHandRadius.TabIndex = 39;
            this.txtHandRadius.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblHandRadius
            // 
            this.lblHandRadius.AutoSize = true;
            this.lblHandRadius.CaptionID = 5588;
            this.lblHandRadius.Enabled = false;
            this.lblHandRadius.Location = new System.Drawing.Point(64, 236);
            this.lblHandRadius.Name = "lblHandRadius";
            this.lblHandRadius.Size = new System.Drawing.Size(72, 13);
            this.lblHandRadius.TabIndex = 38;
            this.lblHandRadius.Text = "Hand Radius:";
            // 
            // chkAvoidInterferance
            // 
            this.chkAvoidInterferance.AutoSize = true;
            this.chkAvoidInterferance.CaptionID = 5587;
            this.chkAvoidInterferance.IgnoreChange = false;
            this.chkAvoidInterferance.Location = new System.Drawing.Point(44, 208);
            this.chkAvoidInterferance.Name = "chkAvoidInterferance";
            this.chkAvoidInterferance.Size = new System.Drawing.Size(188, 17);
            this.chkAvoidInterferance.TabIndex = 37;
            this.chkAvoidInterferance.Text = "Avoid interferance with robot hand";
            this.chkAvoidInterferance.UseVisualStyleBackColor = true;
            this.chkAvoidInterferance.CheckedChanged += new System.EventHandler(this.chkAvoidInterferance_CheckedChanged);
            // 
            // picPickArea
            // 
            this.picPickArea.BackColor = System.Drawing.Color.White;
            this.picPickArea.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picPickArea.Image = ((System.Drawing.Image)(resources.GetObject("picPickArea.Image")));
            this.picPickArea.Location = new System.Drawing.Point(92, 96);
            this.picPickArea.Name = "picPickArea";
            this.picPickArea.Size = new System.Drawing.Size(164, 96);
            this.picPickArea.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picPickArea.TabIndex = 36;
            this.picPickArea.TabStop = false;
            this.picPickArea.Paint += new System.Windows.Forms.PaintEventHandler(this.picPickArea_Paint);
            this.picPickArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picPickArea_MouseDown);
            // 
            // lblPickVUnits
            // 
            this.lblPickVUnits.AutoSize = true;
            this.lblPickVUnits.Location = new System.Drawing.Point(160, 312);
            this.lblPickVUnits.Name = "lblPickVUnits";
            this.lblPickVUnits.Size = new System.Drawing.Size(25, 13);
            this.lblPickVUnits.TabIndex = 34;
            this.lblPickVUnits.Text = "deg";
            this.lblPickVUnits.Visible = false;
            // 
            // txtPickV
            // 
            this.txtPickV.IgnoreChange = false;
            this.txtPickV.Location = new System.Drawing.Point(88, 308);
            this.txtPickV.MaxLength = 9;
            this.txtPickV.Name = "txtPickV";
            this.txtPickV.Size = new System.Drawing.Size(68, 20);
            this.txtPickV.TabIndex = 33;
            this.txtPickV.Text = "0.000";
            this.txtPickV.Visible = false;
            // 
            // lblPIckV
            // 
            this.lblPIckV.AutoSize = true;
            this.lblPIckV.Location = new System.Drawing.Point(44, 312);
            this.lblPIckV.Name = "lblPIckV";
            this.lblPIckV.Size = new System.Drawing.Size(42, 13);
            this.lblPIckV.TabIndex = 32;
            this.lblPIckV.Text = "PIck V:";
            this.lblPIckV.Visible = false;
            // 
            // cmbPickArea
            // 
            this.cmbPickArea.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbPickArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPickArea.FormattingEnabled = true;
            this.cmbPickArea.IgnoreSelectionChange = false;
            this.cmbPickArea.Location = new System.Drawing.Point(140, 60);
            this.cmbPickArea.Name = "cmbPickArea";
            this.cmbPickArea.Size = new System.Drawing.Size(124, 21);
            this.cmbPickArea.TabIndex = 31;
            this.cmbPickArea.SelectedIndexChanged += new System.EventHandler(this.cmbPickArea_SelectedIndexChanged);
            // 
            // lblPickArea
            // 
            this.lblPickArea.AutoSize = true;
            this.lblPickArea.CaptionID = 5586;
            this.lblPickArea.Location = new System.Drawing.Point(80, 64);
            this.lblPickArea.Name = "lblPickArea";
            this.lblPickArea.Size = new System.Drawing.Size(56, 13);
            this.lblPickArea.TabIndex = 30;
            this.lblPickArea.Text = "Pick Area:";
            // 
            // btnTeachPick
            // 
            this.btnTeachPick.CaptionID = 3454;
            this.btnTeachPick.Location = new System.Drawing.Point(204, 276);
            this.btnTeachPick.Name = "btnTeachPick";
            this.btnTeachPick.Size = new System.Drawing.Size(80, 24);
            this.btnTeachPick.TabIndex = 27;
            this.btnTeachPick.Text = "Teach";
            this.btnTeachPick.UseVisualStyleBackColor = true;
            this.btnTeachPick.Click += new System.EventHandler(this.btnTeachZ_Click);
            // 
            // lblPickZUnits
            // 
            this.lblPickZUnits.AutoSize = true;
            this.lblPickZUnits.Location = new System.Drawing.Point(160, 280);
            this.lblPickZUnits.Name = "lblPickZUnits";
            this.lblPickZUnits.Size = new System.Drawing.Size(23, 13);
            this.lblPickZUnits.TabIndex = 26;
            this.lblPickZUnits.Text = "mm";
            // 
            // txtPickZ
            // 
            this.txtPickZ.IgnoreChange = false;
            this.txtPickZ.Location = new System.Drawing.Point(88, 276);
            this.txtPickZ.MaxLength = 9;
            this.txtPickZ.Name = "txtPickZ";
            this.txtPickZ.Size = new System.Drawing.Size(68, 20);
            this.txtPickZ.TabIndex = 25;
            this.txtPickZ.Text = "0.000";
            this.txtPickZ.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtPickZ.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPickZ_KeyPress);
            // 
            // lblPickZ
            // 
            this.lblPickZ.AutoSize = true;
            this.lblPickZ.CaptionID = 5589;
            this.lblPickZ.Location = new System.Drawing.Point(44, 280);
            this.lblPickZ.Name = "lblPickZ";
            this.lblPickZ.Size = new System.Drawing.Size(41, 13);
            this.lblPickZ.TabIndex = 24;
            this.lblPickZ.Text = "Pick Z:";
            // 
            // ultraTabPageControl10
            // 
            this.ultraTabPageControl10.Controls.Add(this.gboxCal);
            this.ultraTabPageControl10.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl10.Name = "ultraTabPageControl10";
            this.ultraTabPageControl10.Size = new System.Drawing.Size(356, 392);
            // 
            // gboxCal
            // 
            this.gboxCal.Controls.Add(this.gboxCopyCal);
            this.gboxCal.Controls.Add(this.panCal);
            this.gboxCal.Location = new System.Drawing.Point(4, 4);
            this.gboxCal.Name = "gboxCal";
            this.gboxCal.Size = new System.Drawing.Size(340, 384);
            this.gboxCal.TabIndex = 3;
            this.gboxCal.TabStop = false;
            this.gboxCal.Text = "Part 1: Calibration";
            // 
            // gboxCopyCal
            // 
            this.gboxCopyCal.CaptionID = 5590;
            this.gboxCopyCal.Controls.Add(this.btnCopyCal);
            this.gboxCopyCal.Controls.Add(this.lblPartForCal);
            this.gboxCopyCal.Controls.Add(this.cmbPartForCal);
            this.gboxCopyCal.Location = new System.Drawing.Point(24, 24);
            this.gboxCopyCal.Name = "gboxCopyCal";
            this.gboxCopyCal.Size = new System.Drawing.Size(304, 56);
            this.gboxCopyCal.TabIndex = 21;
            this.gboxCopyCal.TabStop = false;
            this.gboxCopyCal.Text = "Copy calibration from another part";
            // 
            // btnCopyCal
            // 
            this.btnCopyCal.CaptionID = 60;
            this.btnCopyCal.Enabled = false;
            this.btnCopyCal.Location = new System.Drawing.Point(224, 20);
            this.btnCopyCal.Name = "btnCopyCal";
            this.btnCopyCal.Size = new System.Drawing.Size(68, 24);
            this.btnCopyCal.TabIndex = 19;
            this.btnCopyCal.Text = "Copy";
            this.btnCopyCal.UseVisualStyleBackColor = true;
            this.btnCopyCal.Click += new System.EventHandler(this.btnCopyCal_Click);
            // 
            // lblPartForCal
            // 
            this.lblPartForCal.AutoSize = true;
            this.lblPartForCal.CaptionID = 5591;
            this.lblPartForCal.Enabled = false;
            this.lblPartForCal.Location = new System.Drawing.Point(16, 26);
            this.lblPartForCal.Name = "lblPartForCal";
            this.lblPartForCal.Size = new System.Drawing.Size(29, 13);
            this.lblPartForCal.TabIndex = 18;
            this.lblPartForCal.Text = "Part:";
            // 
            // cmbPartForCal
            // 
            this.cmbPartForCal.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbPartForCal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPartForCal.Enabled = false;
            this.cmbPartForCal.FormattingEnabled = true;
            this.cmbPartForCal.IgnoreSelectionChange = false;
            this.cmbPartForCal.Location = new System.Drawing.Point(48, 22);
            this.cmbPartForCal.Name = "cmbPartForCal";
            this.cmbPartForCal.Size = new System.Drawing.Size(160, 21);
            this.cmbPartForCal.TabIndex = 17;
            this.cmbPartForCal.SelectedIndexChanged += new System.EventHandler(this.cmbPartForCal_SelectedIndexChanged);
            // 
            // panCal
            // 
            this.panCal.Controls.Add(this.pgCalProps);
            this.panCal.Controls.Add(this.chkEditCal);
            this.panCal.Controls.Add(this.lblCalParams);
            this.panCal.Controls.Add(this.lblCalMsg);
            this.panCal.Controls.Add(this.btnCalibrate);
            this.panCal.Controls.Add(this.lblCalType);
            this.panCal.Controls.Add(this.cmbCalType);
            this.panCal.Controls.Add(this.btnTestCal);
            this.panCal.Location = new System.Drawing.Point(24, 92);
            this.panCal.Name = "panCal";
            this.panCal.Size = new System.Drawing.Size(304, 284);
            this.panCal.TabIndex = 7;
            // 
            // pgCalProps
            // 
            this.pgCalProps.Enabled = true;
            this.pgCalProps.Location = new System.Drawing.Point(16, 156);
            this.pgCalProps.Name = "pgCalProps";
            this.pgCalProps.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("pgCalProps.OcxState")));
            this.pgCalProps.Size = new System.Drawing.Size(272, 84);
            this.pgCalProps.TabIndex = 15;
            this.pgCalProps.VerifyChoice += new AxPropGrid70._DPropGridEvents_VerifyChoiceEventHandler(this.pgCalProps_VerifyChoice);
            this.pgCalProps.KeyPressEvent += new AxPropGrid70._DPropGridEvents_KeyPressEventHandler(this.pgCalProps_KeyPressEvent);
            // 
            // chkEditCal
            // 
            this.chkEditCal.AutoSize = true;
            this.chkEditCal.CaptionID = 5593;
            this.chkEditCal.IgnoreChange = false;
            this.chkEditCal.Location = new System.Drawing.Point(20, 80);
            this.chkEditCal.Name = "chkEditCal";
            this.chkEditCal.Size = new System.Drawing.Size(194, 17);
            this.chkEditCal.TabIndex = 14;
            this.chkEditCal.Text = "Manually edit calibration parameters";
            this.chkEditCal.UseVisualStyleBackColor = true;
            this.chkEditCal.CheckedChanged += new System.EventHandler(this.chkEditCal_CheckedChanged);
            // 
            // lblCalParams
            // 
            this.lblCalParams.AutoSize = true;
            this.lblCalParams.CaptionID = 5595;
            this.lblCalParams.Enabled = false;
            this.lblCalParams.Location = new System.Drawing.Point(16, 140);
            this.lblCalParams.Name = "lblCalParams";
            this.lblCalParams.Size = new System.Drawing.Size(115, 13);
            this.lblCalParams.TabIndex = 13;
            this.lblCalParams.Text = "Calibration Parameters:";
            // 
            // lblCalMsg
            // 
            this.lblCalMsg.CaptionID = 5592;
            this.lblCalMsg.Location = new System.Drawing.Point(8, 8);
            this.lblCalMsg.Name = "lblCalMsg";
            this.lblCalMsg.Size = new System.Drawing.Size(292, 28);
            this.lblCalMsg.TabIndex = 11;
            this.lblCalMsg.Text = "Click the Calibrate button to automatically calibrate feeder for this part.";
            // 
            // btnCalibrate
            // 
            this.btnCalibrate.CaptionID = 2252;
            this.btnCalibrate.Location = new System.Drawing.Point(112, 36);
            this.btnCalibrate.Name = "btnCalibrate";
            this.btnCalibrate.Size = new System.Drawing.Size(80, 24);
            this.btnCalibrate.TabIndex = 7;
            this.btnCalibrate.Text = "&Calibrate...";
            this.btnCalibrate.UseVisualStyleBackColor = true;
            this.btnCalibrate.Click += new System.EventHandler(this.btnCalibrate_Click);
            // 
            // lblCalType
            // 
            this.lblCalType.AutoSize = true;
            this.lblCalType.CaptionID = 5594;
            this.lblCalType.Enabled = false;
            this.lblCalType.Location = new System.Drawing.Point(16, 112);
            this.lblCalType.Name = "lblCalType";
            this.lblCalType.Size = new System.Drawing.Size(86, 13);
            this.lblCalType.TabIndex = 8;
            this.lblCalType.Text = "Calibration Type:";
            // 
            // cmbCalType
            // 
            this.cmbCalType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCalType.Enabled = false;
            this.cmbCalType.FormattingEnabled = true;
            this.cmbCalType.IgnoreSelectionChange = false;
            this.cmbCalType.Location = new System.Drawing.Point(104, 108);
            this.cmbCalType.Name = "cmbCalType";
            this.cmbCalType.Size = new System.Drawing.Size(164, 21);
            this.cmbCalType.TabIndex = 9;
            this.cmbCalType.SelectedIndexChanged += new System.EventHandler(this.cmbCalType_SelectedIndexChanged);
            // 
            // btnTestCal
            // 
            this.btnTestCal.CaptionID = 5596;
            this.btnTestCal.Enabled = false;
            this.btnTestCal.Location = new System.Drawing.Point(112, 252);
            this.btnTestCal.Name = "btnTestCal";
            this.btnTestCal.Size = new System.Drawing.Size(80, 24);
            this.btnTestCal.TabIndex = 12;
            this.btnTestCal.Text = "&Test";
            this.btnTestCal.UseVisualStyleBackColor = true;
            this.btnTestCal.Click += new System.EventHandler(this.btnTestCal_Click);
            // 
            // ultraTabPageControl11
            // 
            this.ultraTabPageControl11.Controls.Add(this.ecGroupBox1);
            this.ultraTabPageControl11.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl11.Name = "ultraTabPageControl11";
            this.ultraTabPageControl11.Size = new System.Drawing.Size(356, 392);
            // 
            // ecGroupBox1
            // 
            this.ecGroupBox1.Location = new System.Drawing.Point(4, 4);
            this.ecGroupBox1.Name = "ecGroupBox1";
            this.ecGroupBox1.Size = new System.Drawing.Size(340, 368);
            this.ecGroupBox1.TabIndex = 2;
            this.ecGroupBox1.TabStop = false;
            this.ecGroupBox1.Text = "Part 1: Statistics";
            // 
            // ultraTabPageControl12
            // 
            this.ultraTabPageControl12.Controls.Add(this.gboxLighting);
            this.ultraTabPageControl12.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl12.Name = "ultraTabPageControl12";
            this.ultraTabPageControl12.Size = new System.Drawing.Size(356, 392);
            // 
            // gboxLighting
            // 
            this.gboxLighting.Controls.Add(this.gboxFrontLight);
            this.gboxLighting.Controls.Add(this.gboxBacklight);
            this.gboxLighting.Location = new System.Drawing.Point(4, 4);
            this.gboxLighting.Name = "gboxLighting";
            this.gboxLighting.Size = new System.Drawing.Size(340, 384);
            this.gboxLighting.TabIndex = 0;
            this.gboxLighting.TabStop = false;
            this.gboxLighting.Text = "Part 1: Lighting";
            // 
            // gboxFrontLight
            // 
            this.gboxFrontLight.CaptionID = 5603;
            this.gboxFrontLight.Controls.Add(this.optCustomFrontLight);
            this.gboxFrontLight.Controls.Add(this.optNoFrontLight);
            this.gboxFrontLight.Location = new System.Drawing.Point(32, 200);
            this.gboxFrontLight.Name = "gboxFrontLight";
            this.gboxFrontLight.Size = new System.Drawing.Size(276, 104);
            this.gboxFrontLight.TabIndex = 1;
            this.gboxFrontLight.TabStop = false;
            this.gboxFrontLight.Text = "Front light";
            // 
            // optCustomFrontLight
            // 
            this.optCustomFrontLight.AutoSize = true;
            this.optCustomFrontLight.CaptionID = 5604;
            this.optCustomFrontLight.Location = new System.Drawing.Point(44, 60);
            this.optCustomFrontLight.Name = "optCustomFrontLight";
            this.optCustomFrontLight.Size = new System.Drawing.Size(106, 17);
            this.optCustomFrontLight.TabIndex = 1;
            this.optCustomFrontLight.Text = "Custom front light";
            this.optCustomFrontLight.UseVisualStyleBackColor = true;
            this.optCustomFrontLight.CheckedChanged += new System.EventHandler(this.optCustomFrontLight_CheckedChanged);
            // 
            // optNoFrontLight
            // 
            this.optNoFrontLight.AutoSize = true;
            this.optNoFrontLight.CaptionID = 1098;
            this.optNoFrontLight.Checked = true;
            this.optNoFrontLight.Location = new System.Drawing.Point(44, 28);
            this.optNoFrontLight.Name = "optNoFrontLight";
            this.optNoFrontLight.Size = new System.Drawing.Size(51, 17);
            this.optNoFrontLight.TabIndex = 0;
            this.optNoFrontLight.TabStop = true;
            this.optNoFrontLight.Text = "None";
            this.optNoFrontLight.UseVisualStyleBackColor = true;
            this.optNoFrontLight.CheckedChanged += new System.EventHandler(this.DataChanged);
            // 
            // gboxBacklight
            // 
            this.gboxBacklight.CaptionID = 5597;
            this.gboxBacklight.Controls.Add(this.tbarBrightness);
            this.gboxBacklight.Controls.Add(this.btnBacklightOff);
            this.gboxBacklight.Controls.Add(this.btnBacklightOn);
            this.gboxBacklight.Controls.Add(this.lblBacklightBrightnessUnits);
            this.gboxBacklight.Controls.Add(this.txtBacklightBrightness);
            this.gboxBacklight.Controls.Add(this.optNoBacklight);
            this.gboxBacklight.Controls.Add(this.lblBrightness);
            this.gboxBacklight.Controls.Add(this.optAsyrilBacklight);
            this.gboxBacklight.Location = new System.Drawing.Point(32, 24);
            this.gboxBacklight.Name = "gboxBacklight";
            this.gboxBacklight.Size = new System.Drawing.Size(276, 164);
            this.gboxBacklight.TabIndex = 0;
            this.gboxBacklight.TabStop = false;
            this.gboxBacklight.Text = "Backlight";
            // 
            // tbarBrightness
            // 
            this.tbarBrightness.Location = new System.Drawing.Point(56, 116);
            this.tbarBrightness.Name = "tbarBrightness";
            this.tbarBrightness.Size = new System.Drawing.Size(112, 45);
            this.tbarBrightness.TabIndex = 7;
            this.tbarBrightness.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.tbarBrightness.Scroll += new System.EventHandler(this.tbarBrightness_Scroll);
            // 
            // btnBacklightOff
            // 
            this.btnBacklightOff.CaptionID = 5602;
            this.btnBacklightOff.Location = new System.Drawing.Point(200, 116);
            this.btnBacklightOff.Name = "btnBacklightOff";
            this.btnBacklightOff.Size = new System.Drawing.Size(56, 24);
            this.btnBacklightOff.TabIndex = 6;
            this.btnBacklightOff.Text = "Turn Off";
            this.btnBacklightOff.UseVisualStyleBackColor = true;
            this.btnBacklightOff.Click += new System.EventHandler(this.btnBacklightOff_Click);
            // 
            // btnBacklightOn
            // 
            this.btnBacklightOn.CaptionID = 5601;
            this.btnBacklightOn.Location = new System.Drawing.Point(200, 84);
            this.btnBacklightOn.Name = "btnBacklightOn";
            this.btnBacklightOn.Size = new System.Drawing.Size(56, 24);
            this.btnBacklightOn.TabIndex = 5;
            this.btnBacklightOn.Text = "Turn On";
            this.btnBacklightOn.UseVisualStyleBackColor = true;
            this.btnBacklightOn.Click += new System.EventHandler(this.btnBacklightOn_Click);
            // 
            // lblBacklightBrightnessUnits
            // 
            this.lblBacklightBrightnessUnits.AutoSize = true;
            this.lblBacklightBrightnessUnits.Location = new System.Drawing.Point(164, 92);
            this.lblBacklightBrightnessUnits.Name = "lblBacklightBrightnessUnits";
            this.lblBacklightBrightnessUnits.Size = new System.Drawing.Size(15, 13);
            this.lblBacklightBrightnessUnits.TabIndex = 4;
            this.lblBacklightBrightnessUnits.Text = "%";
            // 
            // txtBacklightBrightness
            // 
            this.txtBacklightBrightness.IgnoreChange = false;
            this.txtBacklightBrightness.Location = new System.Drawing.Point(120, 88);
            this.txtBacklightBrightness.MaxLength = 3;
            this.txtBacklightBrightness.Name = "txtBacklightBrightness";
            this.txtBacklightBrightness.Size = new System.Drawing.Size(40, 20);
            this.txtBacklightBrightness.TabIndex = 3;
            this.txtBacklightBrightness.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtBacklightBrightness.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBacklightBrightness_KeyPress);
            // 
            // optNoBacklight
            // 
            this.optNoBacklight.AutoSize = true;
            this.optNoBacklight.CaptionID = 5598;
            this.optNoBacklight.Checked = true;
            this.optNoBacklight.Location = new System.Drawing.Point(40, 32);
            this.optNoBacklight.Name = "optNoBacklight";
            this.optNoBacklight.Size = new System.Drawing.Size(83, 17);
            this.optNoBacklight.TabIndex = 0;
            this.optNoBacklight.TabStop = true;
            this.optNoBacklight.Text = "Not installed";
            this.optNoBacklight.UseVisualStyleBackColor = true;
            this.optNoBacklight.CheckedChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblBrightness
            // 
            this.lblBrightness.AutoSize = true;
            this.lblBrightness.CaptionID = 5600;
            this.lblBrightness.Enabled = false;
            this.lblBrightness.Location = new System.Drawing.Point(60, 92);
            this.lblBrightness.Name = "lblBrightness";
            this.lblBrightness.Size = new System.Drawing.Size(59, 13);
            this.lblBrightness.TabIndex = 2;
            this.lblBrightness.Text = "Brightness:";
            // 
            // optAsyrilBacklight
            // 
            this.optAsyrilBacklight.AutoSize = true;
            this.optAsyrilBacklight.CaptionID = 5599;
            this.optAsyrilBacklight.Location = new System.Drawing.Point(40, 64);
            this.optAsyrilBacklight.Name = "optAsyrilBacklight";
            this.optAsyrilBacklight.Size = new System.Drawing.Size(102, 17);
            this.optAsyrilBacklight.TabIndex = 1;
            this.optAsyrilBacklight.Text = "Built-in backlight";
            this.optAsyrilBacklight.UseVisualStyleBackColor = true;
            this.optAsyrilBacklight.CheckedChanged += new System.EventHandler(this.optAsyrilBacklight_CheckedChanged);
            // 
            // ultraTabPageControl13
            // 
            this.ultraTabPageControl13.Controls.Add(this.gboxSupply);
            this.ultraTabPageControl13.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl13.Name = "ultraTabPageControl13";
            this.ultraTabPageControl13.Size = new System.Drawing.Size(356, 392);
            // 
            // gboxSupply
            // 
            this.gboxSupply.Controls.Add(this.gboxSupplyMethod);
            this.gboxSupply.Controls.Add(this.gboxHopper);
            this.gboxSupply.Location = new System.Drawing.Point(4, 4);
            this.gboxSupply.Name = "gboxSupply";
            this.gboxSupply.Size = new System.Drawing.Size(340, 384);
            this.gboxSupply.TabIndex = 4;
            this.gboxSupply.TabStop = false;
            this.gboxSupply.Text = "Part 1: Supply";
            // 
            // gboxSupplyMethod
            // 
            this.gboxSupplyMethod.CaptionID = 5605;
            this.gboxSupplyMethod.Controls.Add(this.optSupplyDuringPP);
            this.gboxSupplyMethod.Controls.Add(this.txtHopperNumParts);
            this.gboxSupplyMethod.Controls.Add(this.optSupplyAfterEmpty);
            this.gboxSupplyMethod.Controls.Add(this.lblHopperNumParts);
            this.gboxSupplyMethod.Location = new System.Drawing.Point(28, 32);
            this.gboxSupplyMethod.Name = "gboxSupplyMethod";
            this.gboxSupplyMethod.Size = new System.Drawing.Size(288, 132);
            this.gboxSupplyMethod.TabIndex = 9;
            this.gboxSupplyMethod.TabStop = false;
            this.gboxSupplyMethod.Text = "Supply Method";
            // 
            // optSupplyDuringPP
            // 
            this.optSupplyDuringPP.AutoSize = true;
            this.optSupplyDuringPP.CaptionID = 5607;
            this.optSupplyDuringPP.Location = new System.Drawing.Point(28, 60);
            this.optSupplyDuringPP.Name = "optSupplyDuringPP";
            this.optSupplyDuringPP.Size = new System.Drawing.Size(188, 17);
            this.optSupplyDuringPP.TabIndex = 6;
            this.optSupplyDuringPP.Text = "Supply parts during pick and place";
            this.optSupplyDuringPP.UseVisualStyleBackColor = true;
            this.optSupplyDuringPP.CheckedChanged += new System.EventHandler(this.optSupplyDuringPP_CheckedChanged);
            // 
            // txtHopperNumParts
            // 
            this.txtHopperNumParts.IgnoreChange = false;
            this.txtHopperNumParts.Location = new System.Drawing.Point(156, 92);
            this.txtHopperNumParts.MaxLength = 5;
            this.txtHopperNumParts.Name = "txtHopperNumParts";
            this.txtHopperNumParts.Size = new System.Drawing.Size(72, 20);
            this.txtHopperNumParts.TabIndex = 6;
            this.txtHopperNumParts.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtHopperNumParts.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHopperNumParts_KeyPress);
            // 
            // optSupplyAfterEmpty
            // 
            this.optSupplyAfterEmpty.AutoSize = true;
            this.optSupplyAfterEmpty.CaptionID = 5606;
            this.optSupplyAfterEmpty.Location = new System.Drawing.Point(28, 28);
            this.optSupplyAfterEmpty.Name = "optSupplyAfterEmpty";
            this.optSupplyAfterEmpty.Size = new System.Drawing.Size(171, 17);
            this.optSupplyAfterEmpty.TabIndex = 7;
            this.optSupplyAfterEmpty.Text = "Supply parts after feeder empty";
            this.optSupplyAfterEmpty.UseVisualStyleBackColor = true;
            this.optSupplyAfterEmpty.CheckedChanged += new System.EventHandler(this.optSupplyAfterEmpty_CheckedChanged);
            // 
            // lblHopperNumParts
            // 
            this.lblHopperNumParts.AutoSize = true;
            this.lblHopperNumParts.CaptionID = 5608;
            this.lblHopperNumParts.Location = new System.Drawing.Point(28, 96);
            this.lblHopperNumParts.Name = "lblHopperNumParts";
            this.lblHopperNumParts.Size = new System.Drawing.Size(127, 13);
            this.lblHopperNumParts.TabIndex = 5;
            this.lblHopperNumParts.Text = "Number of parts supplied:";
            // 
            // gboxHopper
            // 
            this.gboxHopper.CaptionID = 5609;
            this.gboxHopper.Controls.Add(this.btnTestHopper);
            this.gboxHopper.Location = new System.Drawing.Point(28, 172);
            this.gboxHopper.Name = "gboxHopper";
            this.gboxHopper.Size = new System.Drawing.Size(288, 84);
            this.gboxHopper.TabIndex = 8;
            this.gboxHopper.TabStop = false;
            this.gboxHopper.Text = "Hopper";
            // 
            // btnTestHopper
            // 
            this.btnTestHopper.CaptionID = 5596;
            this.btnTestHopper.Location = new System.Drawing.Point(108, 36);
            this.btnTestHopper.Name = "btnTestHopper";
            this.btnTestHopper.Size = new System.Drawing.Size(80, 24);
            this.btnTestHopper.TabIndex = 7;
            this.btnTestHopper.Text = "&Test";
            this.btnTestHopper.UseVisualStyleBackColor = true;
            this.btnTestHopper.Click += new System.EventHandler(this.btnTestHopper_Click);
            // 
            // ultraTabPageControl14
            // 
            this.ultraTabPageControl14.Controls.Add(this.gboxEvents);
            this.ultraTabPageControl14.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl14.Name = "ultraTabPageControl14";
            this.ultraTabPageControl14.Size = new System.Drawing.Size(356, 392);
            // 
            // gboxEvents
            // 
            this.gboxEvents.Controls.Add(this.gboxControlEvent);
            this.gboxEvents.Controls.Add(this.gboxStatusEvent);
            this.gboxEvents.Controls.Add(this.gboxPPEvent);
            this.gboxEvents.Location = new System.Drawing.Point(4, 4);
            this.gboxEvents.Name = "gboxEvents";
            this.gboxEvents.Size = new System.Drawing.Size(340, 384);
            this.gboxEvents.TabIndex = 3;
            this.gboxEvents.TabStop = false;
            this.gboxEvents.Text = "Part 1: Events";
            // 
            // gboxControlEvent
            // 
            this.gboxControlEvent.Controls.Add(this.cmbControlEvent);
            this.gboxControlEvent.Controls.Add(this.lblControlEvent);
            this.gboxControlEvent.Controls.Add(this.lblControlEventMsg);
            this.gboxControlEvent.Location = new System.Drawing.Point(16, 134);
            this.gboxControlEvent.Name = "gboxControlEvent";
            this.gboxControlEvent.Size = new System.Drawing.Size(308, 100);
            this.gboxControlEvent.TabIndex = 2;
            this.gboxControlEvent.TabStop = false;
            this.gboxControlEvent.Text = "Control Event";
            // 
            // cmbControlEvent
            // 
            this.cmbControlEvent.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbControlEvent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbControlEvent.FormattingEnabled = true;
            this.cmbControlEvent.IgnoreSelectionChange = false;
            this.cmbControlEvent.Location = new System.Drawing.Point(92, 60);
            this.cmbControlEvent.Name = "cmbControlEvent";
            this.cmbControlEvent.Size = new System.Drawing.Size(184, 21);
            this.cmbControlEvent.TabIndex = 2;
            // 
            // lblControlEvent
            // 
            this.lblControlEvent.AutoSize = true;
            this.lblControlEvent.Location = new System.Drawing.Point(12, 56);
            this.lblControlEvent.Name = "lblControlEvent";
            this.lblControlEvent.Size = new System.Drawing.Size(70, 26);
            this.lblControlEvent.TabIndex = 1;
            this.lblControlEvent.Text = "Control event\r\nfunction:";
            // 
            // lblControlEventMsg
            // 
            this.lblControlEventMsg.Location = new System.Drawing.Point(24, 20);
            this.lblControlEventMsg.Name = "lblControlEventMsg";
            this.lblControlEventMsg.Size = new System.Drawing.Size(256, 36);
            this.lblControlEventMsg.TabIndex = 0;
            this.lblControlEventMsg.Text = "This event causes a SPEL function to be executed when feeder control is required." +
                "";
            // 
            // gboxStatusEvent
            // 
            this.gboxStatusEvent.Controls.Add(this.cmbStatusEventFunc);
            this.gboxStatusEvent.Controls.Add(this.lblStatusEvent);
            this.gboxStatusEvent.Controls.Add(this.ecLabel2);
            this.gboxStatusEvent.Location = new System.Drawing.Point(16, 248);
            this.gboxStatusEvent.Name = "gboxStatusEvent";
            this.gboxStatusEvent.Size = new System.Drawing.Size(308, 100);
            this.gboxStatusEvent.TabIndex = 1;
            this.gboxStatusEvent.TabStop = false;
            this.gboxStatusEvent.Text = "Status Event";
            // 
            // cmbStatusEventFunc
            // 
            this.cmbStatusEventFunc.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbStatusEventFunc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatusEventFunc.FormattingEnabled = true;
            this.cmbStatusEventFunc.IgnoreSelectionChange = false;
            this.cmbStatusEventFunc.Location = new System.Drawing.Point(92, 60);
            this.cmbStatusEventFunc.Name = "cmbStatusEventFunc";
            this.cmbStatusEventFunc.Size = new System.Drawing.Size(184, 21);
            this.cmbStatusEventFunc.TabIndex = 2;
            // 
            // lblStatusEvent
            // 
            this.lblStatusEvent.AutoSize = true;
            this.lblStatusEvent.Location = new System.Drawing.Point(12, 56);
            this.lblStatusEvent.Name = "lblStatusEvent";
            this.lblStatusEvent.Size = new System.Drawing.Size(67, 26);
            this.lblStatusEvent.TabIndex = 1;
            this.lblStatusEvent.Text = "Status event\r\nfunction:";
            // 
            // ecLabel2
            // 
            this.ecLabel2.Location = new System.Drawing.Point(24, 20);
            this.ecLabel2.Name = "ecLabel2";
            this.ecLabel2.Size = new System.Drawing.Size(256, 36);
            this.ecLabel2.TabIndex = 0;
            this.ecLabel2.Text = "This event causes a SPEL function to be executed when feeder status has changed.";
            // 
            // gboxPPEvent
            // 
            this.gboxPPEvent.Controls.Add(this.cmbPPEventFunc);
            this.gboxPPEvent.Controls.Add(this.lblPPEvent);
            this.gboxPPEvent.Controls.Add(this.lblPPEventMsg);
            this.gboxPPEvent.Location = new System.Drawing.Point(16, 24);
            this.gboxPPEvent.Name = "gboxPPEvent";
            this.gboxPPEvent.Size = new System.Drawing.Size(308, 96);
            this.gboxPPEvent.TabIndex = 0;
            this.gboxPPEvent.TabStop = false;
            this.gboxPPEvent.Text = "Pick and Place Event";
            // 
            // cmbPPEventFunc
            // 
            this.cmbPPEventFunc.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbPPEventFunc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPPEventFunc.FormattingEnabled = true;
            this.cmbPPEventFunc.IgnoreSelectionChange = false;
            this.cmbPPEventFunc.Location = new System.Drawing.Point(92, 60);
            this.cmbPPEventFunc.Name = "cmbPPEventFunc";
            this.cmbPPEventFunc.Size = new System.Drawing.Size(200, 21);
            this.cmbPPEventFunc.TabIndex = 2;
            // 
            // lblPPEvent
            // 
            this.lblPPEvent.AutoSize = true;
            this.lblPPEvent.Location = new System.Drawing.Point(12, 56);
            this.lblPPEvent.Name = "lblPPEvent";
            this.lblPPEvent.Size = new System.Drawing.Size(79, 26);
            this.lblPPEvent.TabIndex = 1;
            this.lblPPEvent.Text = "Pick and Place\r\nevent function:";
            // 
            // lblPPEventMsg
            // 
            this.lblPPEventMsg.Location = new System.Drawing.Point(16, 20);
            this.lblPPEventMsg.Name = "lblPPEventMsg";
            this.lblPPEventMsg.Size = new System.Drawing.Size(276, 36);
            this.lblPPEventMsg.TabIndex = 0;
            this.lblPPEventMsg.Text = "This event causes a SPEL function to be executed when a part is ready for pickup.";
            // 
            // gboxAdjustZ
            // 
            this.gboxAdjustZ.Location = new System.Drawing.Point(4, 4);
            this.gboxAdjustZ.Name = "gboxAdjustZ";
            this.gboxAdjustZ.Size = new System.Drawing.Size(340, 368);
            this.gboxAdjustZ.TabIndex = 0;
            this.gboxAdjustZ.TabStop = false;
            this.gboxAdjustZ.Text = "Conveyor 1: Adjust Conveyor Z";
            // 
            // ultraTabPageControl6
            // 
            this.ultraTabPageControl6.Controls.Add(this.gboxAdjustZ);
            this.ultraTabPageControl6.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            this.ultraTabPageControl6.Size = new System.Drawing.Size(356, 376);
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.gboxTrackAbort);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(356, 376);
            // 
            // gboxTrackAbort
            // 
            this.gboxTrackAbort.Location = new System.Drawing.Point(4, 4);
            this.gboxTrackAbort.Name = "gboxTrackAbort";
            this.gboxTrackAbort.Size = new System.Drawing.Size(340, 368);
            this.gboxTrackAbort.TabIndex = 1;
            this.gboxTrackAbort.TabStop = false;
            this.gboxTrackAbort.Text = "Conveyor 1: Tracking Abort Line";
            // 
            // btnAdd
            // 
            this.btnAdd.CaptionID = 415;
            this.btnAdd.Location = new System.Drawing.Point(532, 148);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(80, 24);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.Text = "A&dd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.CaptionID = 416;
            this.btnDelete.Enabled = false;
            this.btnDelete.Location = new System.Drawing.Point(532, 180);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(80, 24);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "D&elete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.CaptionID = 497;
            this.btnRestore.Enabled = false;
            this.btnRestore.Location = new System.Drawing.Point(532, 96);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(80, 24);
            this.btnRestore.TabIndex = 4;
            this.btnRestore.Text = "&Restore";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // btnApply
            // 
            this.btnApply.CaptionID = 106;
            this.btnApply.Enabled = false;
            this.btnApply.Location = new System.Drawing.Point(532, 64);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(80, 24);
            this.btnApply.TabIndex = 3;
            this.btnApply.Text = "&Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(356, 392);
            // 
            // gbox6AxisAdjustOrient
            // 
            this.gbox6AxisAdjustOrient.Location = new System.Drawing.Point(4, 4);
            this.gbox6AxisAdjustOrient.Name = "gbox6AxisAdjustOrient";
            this.gbox6AxisAdjustOrient.Size = new System.Drawing.Size(340, 368);
            this.gbox6AxisAdjustOrient.TabIndex = 2;
            this.gbox6AxisAdjustOrient.TabStop = false;
            this.gbox6AxisAdjustOrient.Text = "Conveyor 1: Adjust Robot Orientation";
            // 
            // ultraTabPageControl8
            // 
            this.ultraTabPageControl8.Controls.Add(this.gbox6AxisAdjustOrient);
            this.ultraTabPageControl8.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl8.Name = "ultraTabPageControl8";
            this.ultraTabPageControl8.Size = new System.Drawing.Size(356, 376);
            // 
            // ultraTabPageControl7
            // 
            this.ultraTabPageControl7.Controls.Add(this.gboxScaraAdjustOrient);
            this.ultraTabPageControl7.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl7.Name = "ultraTabPageControl7";
            this.ultraTabPageControl7.Size = new System.Drawing.Size(356, 376);
            // 
            // gboxScaraAdjustOrient
            // 
            this.gboxScaraAdjustOrient.Location = new System.Drawing.Point(8, 4);
            this.gboxScaraAdjustOrient.Name = "gboxScaraAdjustOrient";
            this.gboxScaraAdjustOrient.Size = new System.Drawing.Size(340, 368);
            this.gboxScaraAdjustOrient.TabIndex = 1;
            this.gboxScaraAdjustOrient.TabStop = false;
            this.gboxScaraAdjustOrient.Text = "Conveyor 1: Adjust Robot Orientation (Scara)";
            // 
            // treeParts
            // 
            this.treeParts.Location = new System.Drawing.Point(4, 12);
            this.treeParts.Name = "treeParts";
            this.treeParts.Size = new System.Drawing.Size(160, 380);
            this.treeParts.TabIndex = 0;
            this.treeParts.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeParts_BeforeSelect);
            this.treeParts.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeParts_AfterSelect);
            // 
            // tabPart
            // 
            this.tabPart.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabPart.Controls.Add(this.ultraTabPageControl1);
            this.tabPart.Controls.Add(this.ultraTabPageControl3);
            this.tabPart.Controls.Add(this.ultraTabPageControl9);
            this.tabPart.Controls.Add(this.ultraTabPageControl10);
            this.tabPart.Controls.Add(this.ultraTabPageControl11);
            this.tabPart.Controls.Add(this.ultraTabPageControl12);
            this.tabPart.Controls.Add(this.ultraTabPageControl13);
            this.tabPart.Controls.Add(this.ultraTabPageControl14);
            this.tabPart.Location = new System.Drawing.Point(172, 4);
            this.tabPart.Name = "tabPart";
            this.tabPart.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabPart.Size = new System.Drawing.Size(356, 392);
            this.tabPart.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio2005;
            this.tabPart.TabIndex = 1;
            ultraTab1.Key = "General";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "General";
            ultraTab2.Key = "Vision";
            ultraTab2.TabPage = this.ultraTabPageControl3;
            ultraTab2.Text = "Vision";
            ultraTab3.Key = "Pick";
            ultraTab3.TabPage = this.ultraTabPageControl9;
            ultraTab3.Text = "Pick";
            ultraTab4.Key = "Calibration";
            ultraTab4.TabPage = this.ultraTabPageControl10;
            ultraTab4.Text = "Calibration";
            ultraTab5.Key = "Statistics";
            ultraTab5.TabPage = this.ultraTabPageControl11;
            ultraTab5.Text = "Statistics";
            ultraTab6.Key = "LIghting";
            ultraTab6.TabPage = this.ultraTabPageControl12;
            ultraTab6.Text = "Lighting";
            ultraTab7.Key = "Supply";
            ultraTab7.TabPage = this.ultraTabPageControl13;
            ultraTab7.Text = "Supply";
            ultraTab8.Key = "Events";
            ultraTab8.TabPage = this.ultraTabPageControl14;
            ultraTab8.Text = "Events";
            this.tabPart.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6,
            ultraTab7,
            ultraTab8});
            this.tabPart.ActiveTabChanging += new Infragistics.Win.UltraWinTabControl.ActiveTabChangingEventHandler(this.tabPart_ActiveTabChanging);
            this.tabPart.ActiveTabChanged += new Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventHandler(this.tabPart_ActiveTabChanged);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.gboxUpstreamLimit);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(356, 376);
            // 
            // gboxUpstreamLimit
            // 
            this.gboxUpstreamLimit.Location = new System.Drawing.Point(4, 4);
            this.gboxUpstreamLimit.Name = "gboxUpstreamLimit";
            this.gboxUpstreamLimit.Size = new System.Drawing.Size(340, 368);
            this.gboxUpstreamLimit.TabIndex = 0;
            this.gboxUpstreamLimit.TabStop = false;
            this.gboxUpstreamLimit.Text = "Conveyor 1: Upstream Limit";
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.gboxDownstreamLimit);
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(356, 376);
            // 
            // gboxDownstreamLimit
            // 
            this.gboxDownstreamLimit.Location = new System.Drawing.Point(4, 4);
            this.gboxDownstreamLimit.Name = "gboxDownstreamLimit";
            this.gboxDownstreamLimit.Size = new System.Drawing.Size(340, 368);
            this.gboxDownstreamLimit.TabIndex = 0;
            this.gboxDownstreamLimit.TabStop = false;
            this.gboxDownstreamLimit.Text = "Conveyor 1: Downstream Limit";
            // 
            // btnClose
            // 
            this.btnClose.CaptionID = 14;
            this.btnClose.Location = new System.Drawing.Point(532, 20);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 24);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnVisionGuide
            // 
            this.btnVisionGuide.Location = new System.Drawing.Point(532, 236);
            this.btnVisionGuide.Name = "btnVisionGuide";
            this.btnVisionGuide.Size = new System.Drawing.Size(80, 24);
            this.btnVisionGuide.TabIndex = 7;
            this.btnVisionGuide.Text = "Vision Guide";
            this.btnVisionGuide.UseVisualStyleBackColor = true;
            this.btnVisionGuide.Visible = false;
            this.btnVisionGuide.Click += new System.EventHandler(this.btnVisionGuide_Click);
            // 
            // frmPartFeedingConfig
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(630, 401);
            this.Controls.Add(this.btnVisionGuide);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.treeParts);
            this.Controls.Add(this.tabPart);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPartFeedingConfig";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Part Feeding Configuration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPartFeedingConfig_FormClosing);
            this.Load += new System.EventHandler(this.frmPartFeedingConfig_Load);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.gboxGeneral.ResumeLayout(false);
            this.gboxGeneral.PerformLayout();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.gboxVision.ResumeLayout(false);
            this.gboxVision.PerformLayout();
            this.ultraTabPageControl9.ResumeLayout(false);
            this.gboxPick.ResumeLayout(false);
            this.gboxPick.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPickArea)).EndInit();
            this.ultraTabPageControl10.ResumeLayout(false);
            this.gboxCal.ResumeLayout(false);
            this.gboxCopyCal.ResumeLayout(false);
            this.gboxCopyCal.PerformLayout();
            this.panCal.ResumeLayout(false);
            this.panCal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pgCalProps)).EndInit();
            this.ultraTabPageControl11.ResumeLayout(false);
            this.ultraTabPageControl12.ResumeLayout(false);
            this.gboxLighting.ResumeLayout(false);
            this.gboxFrontLight.ResumeLayout(false);
            this.gboxFrontLight.PerformLayout();
            this.gboxBacklight.ResumeLayout(false);
            this.gboxBacklight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbarBrightness)).EndInit();
            this.ultraTabPageControl13.ResumeLayout(false);
            this.gboxSupply.ResumeLayout(false);
            this.gboxSupplyMethod.ResumeLayout(false);
            this.gboxSupplyMethod.PerformLayout();
            this.gboxHopper.ResumeLayout(false);
            this.ultraTabPageControl14.ResumeLayout(false);
            this.gboxEvents.ResumeLayout(false);
            this.gboxControlEvent.ResumeLayout(false);
            this.gboxControlEvent.PerformLayout();
            this.gboxStatusEvent.ResumeLayout(false);
            this.gboxStatusEvent.PerformLayout();
            this.gboxPPEvent.ResumeLayout(false);
            this.gboxPPEvent.PerformLayout();
            this.ultraTabPageControl6.ResumeLayout(false);
            this.ultraTabPageControl4.ResumeLayout(false);
            this.ultraTabPageControl8.ResumeLayout(false);
            this.ultraTabPageControl7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPart)).EndInit();
            this.tabPart.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl5.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

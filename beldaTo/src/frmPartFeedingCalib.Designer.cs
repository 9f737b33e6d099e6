namespace beldaTo {
    partial class frmPartFeedingCalib {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent() {
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab10 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPartFeedingCalib));
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxSelectCal = new beldaNor.ecGroupBox();
            this.lblPartArea = new beldaNor.ecLabel();
            this.chkPartArea = new beldaNor.ecCheckBox();
            this.lblFlipSelect = new beldaNor.ecLabel();
            this.lblShift = new beldaNor.ecLabel();
            this.lblCentering = new beldaNor.ecLabel();
            this.lblSeparation = new beldaNor.ecLabel();
            this.lblOptPartNum = new beldaNor.ecLabel();
            this.lblVibAmp = new beldaNor.ecLabel();
            this.lblVibFreq = new beldaNor.ecLabel();
            this.chkShift = new beldaNor.ecCheckBox();
            this.lblSelCalDesc = new beldaNor.ecLabel();
            this.chkFlip = new beldaNor.ecCheckBox();
            this.chkCentering = new beldaNor.ecCheckBox();
            this.chkSeparation = new beldaNor.ecCheckBox();
            this.chkVibFreq = new beldaNor.ecCheckBox();
            this.chkVibAmp = new beldaNor.ecCheckBox();
            this.chkOptPartNum = new beldaNor.ecCheckBox();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxVibFreq = new beldaNor.ecGroupBox();
            this.btnReadFreqParams = new beldaNor.ecButton();
            this.gboxFreqInstructs = new beldaNor.ecGroupBox();
            this.lblVibFreqInstructs = new beldaNor.ecLabel();
            this.lblFreqDesc = new beldaNor.ecLabel();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxVibAmp = new beldaNor.ecGroupBox();
            this.lblAmpDesc = new beldaNor.ecLabel();
            this.gboxAmpInstructs = new beldaNor.ecGroupBox();
            this.lblVibAmpInstructs = new beldaNor.ecLabel();
            this.gboxAmpResults = new beldaNor.ecGroupBox();
            this.lblFlipAmp = new beldaNor.ecLabel();
            this.lblFlipAmpLabel = new beldaNor.ecLabel();
            this.lblLongAxisAmp = new beldaNor.ecLabel();
            this.lblLongAxisAmpLabel = new beldaNor.ecLabel();
            this.lblShortAxisAmp = new beldaNor.ecLabel();
            this.lblShortAxisAmpLabel = new beldaNor.ecLabel();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxOptNumParts = new beldaNor.ecGroupBox();
            this.lblOptPartsDesc = new beldaNor.ecLabel();
            this.gboxOptPartsInstructs = new beldaNor.ecGroupBox();
            this.optPreciseOptParts = new beldaNor.ecRadioButton();
            this.optSimpleOptParts = new beldaNor.ecRadioButton();
            this.lblOptNumPartsInstructs = new beldaNor.ecLabel();
            this.gboxOptPartsResults = new beldaNor.ecGroupBox();
            this.lblOptParts = new beldaNor.ecLabel();
            this.lblOptPartsLabel = new beldaNor.ecLabel();
            this.ultraTabPageControl10 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxShift = new beldaNor.ecGroupBox();
            this.lblShiftDesc = new beldaNor.ecLabel();
            this.gboxShiftInstructs = new beldaNor.ecGroupBox();
            this.lblShiftInstructs = new beldaNor.ecLabel();
            this.gboxShiftResults = new beldaNor.ecGroupBox();
            this.lblBackSpeed = new beldaNor.ecLabel();
            this.lblBackSpeedLabel = new beldaNor.ecLabel();
            this.lblBackFreq = new beldaNor.ecLabel();
            this.lblBackFreqLabel = new beldaNor.ecLabel();
            this.lblBackAmp = new beldaNor.ecLabel();
            this.lblBackAmpLabel = new beldaNor.ecLabel();
            this.lblFwdSpeed = new beldaNor.ecLabel();
            this.lblFwdSpeedLabel = new beldaNor.ecLabel();
            this.lblFwdFreq = new beldaNor.ecLabel();
            this.lblFwdFreqLabel = new beldaNor.ecLabel();
            this.lblFwdAmp = new beldaNor.ecLabel();
            this.lblFwdAmpLabel = new beldaNor.ecLabel();
            this.ultraTabPageControl9 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxFlip = new beldaNor.ecGroupBox();
            this.lblFlipDesc = new beldaNor.ecLabel();
            this.gboxFlipInstructs = new beldaNor.ecGroupBox();
            this.lblFlipInstructs = new beldaNor.ecLabel();
            this.gboxFlipResults = new beldaNor.ecGroupBox();
            this.lblFlipUnits = new beldaNor.ecLabel();
            this.lblFlip = new beldaNor.ecLabel();
            this.lblFlipLabel = new beldaNor.ecLabel();
            this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxSeparation = new beldaNor.ecGroupBox();
            this.lblSeparationDesc = new beldaNor.ecLabel();
            this.gboxSeparationInstructs = new beldaNor.ecGroupBox();
            this.lblSeparationInstructs = new beldaNor.ecLabel();
            this.gboxSeparationResults = new beldaNor.ecGroupBox();
            this.lblSepUnits3 = new beldaNor.ecLabel();
            this.lblSepUnits2 = new beldaNor.ecLabel();
            this.lblSepUnits1 = new beldaNor.ecLabel();
            this.lblSep = new beldaNor.ecLabel();
            this.lblSepLabel = new beldaNor.ecLabel();
            this.lblLongAxisPreSep = new beldaNor.ecLabel();
            this.lblLongAxisPreSepLabel = new beldaNor.ecLabel();
            this.lblShortAxisPreSep = new beldaNor.ecLabel();
            this.lblShortAxisPreSepLabel = new beldaNor.ecLabel();
            this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxCentering = new beldaNor.ecGroupBox();
            this.lblCenteringDesc = new beldaNor.ecLabel();
            this.gboxCenteringInstructs = new beldaNor.ecGroupBox();
            this.lblCenteringInstructs = new beldaNor.ecLabel();
            this.gboxCenteringResults = new beldaNor.ecGroupBox();
            this.lblCenterUnits2 = new beldaNor.ecLabel();
            this.lblCenterUnits1 = new beldaNor.ecLabel();
            this.lblLongAxisCenter = new beldaNor.ecLabel();
            this.lblLongAxisCenterLabel = new beldaNor.ecLabel();
            this.lblShortAxisCenter = new beldaNor.ecLabel();
            this.lblShortAxisCenterLabel = new beldaNor.ecLabel();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxFinish = new beldaNor.ecGroupBox();
            this.gboxSummary = new beldaNor.ecGroupBox();
            this.lblPartAreaStatus = new beldaNor.ecLabel();
            this.lblPartAreaStatusLabel = new beldaNor.ecLabel();
            this.lblFlipStatus = new beldaNor.ecLabel();
            this.lblFlipStatusLabel = new beldaNor.ecLabel();
            this.lblShiftStatus = new beldaNor.ecLabel();
            this.lblShiftStatusLabel = new beldaNor.ecLabel();
            this.lblCenteringStatus = new beldaNor.ecLabel();
            this.lblCenteringStatusLabel = new beldaNor.ecLabel();
            this.lblSeparationStatus = new beldaNor.ecLabel();
            this.lblSeparationStatusLabel = new beldaNor.ecLabel();
            this.lblOptPartsStatus = new beldaNor.ecLabel();
            this.lblOptPartsStatusLabel = new beldaNor.ecLabel();
            this.lblVibAmpStatus = new beldaNor.ecLabel();
            this.lblVibFreqStatus = new beldaNor.ecLabel();
            this.lblVibAmpStatusLabel = new beldaNor.ecLabel();
            this.lblVibFreqStatusLabel = new beldaNor.ecLabel();
            this.lblBoxFinish = new beldaNor.ecLabel();
            this.ultraTabPageControl11 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxPartArea = new beldaNor.ecGroupBox();
            this.lblPartAreaDesc = new beldaNor.ecLabel();
            this.gboxPartAreaInstructs = new beldaNor.ecGroupBox();
            this.lblPartAreaInstructs = new beldaNor.ecLabel();
            this.gboxPartAreaResults = new beldaNor.ecGroupBox();
            this.lblPartAreaUnits = new beldaNor.ecLabel();
            this.lblPartAreaResult = new beldaNor.ecLabel();
            this.lblPartAreaResultLabel = new beldaNor.ecLabel();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lbl2DTool = new beldaNor.ecLabel();
            this.btnCancel = new beldaNor.ecButton();
            this.btnBack = new beldaNor.ecButton();
            this.btnNext = new beldaNor.ecButton();
            this.btnRun = new beldaNor.ecButton();
            this.btnFinish = new beldaNor.ecButton();
            this.lblMsg = new beldaNor.ecLabel();
            this.tabWizard = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.picVision = new jalmeTix.ctlVideoDisplay();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.btnIOMon = new beldaNor.ecButton();
            this.btnJogRobot = new beldaNor.ecButton();
            this.ultraTabPageControl3.SuspendLayout();
            this.gboxSelectCal.SuspendLayout();
            this.ultraTabPageControl5.SuspendLayout();
            this.gboxVibFreq.SuspendLayout();
            this.gboxFreqInstructs.SuspendLayout();
            this.ultraTabPageControl6.SuspendLayout();
            this.gboxVibAmp.SuspendLayout();
            this.gboxAmpInstructs.SuspendLayout();
            this.gboxAmpResults.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.gboxOptNumParts.SuspendLayout();
            this.gboxOptPartsInstructs.SuspendLayout();
            this.gboxOptPartsResults.SuspendLayout();
            this.ultraTabPageControl10.SuspendLayout();
            this.gboxShift.SuspendLayout();
            this.gboxShiftInstructs.SuspendLayout();
            this.gboxShiftResults.SuspendLayout();
            this.ultraTabPageControl9.SuspendLayout();
            this.gboxFlip.SuspendLayout();
            this.gboxFlipInstructs.SuspendLayout();
            this.gboxFlipResults.SuspendLayout();
            this.ultraTabPageControl7.SuspendLayout();
            this.gboxSeparation.SuspendLayout();
            this.gboxSeparationInstructs.SuspendLayout();
            this.gboxSeparationResults.SuspendLayout();
            this.ultraTabPageControl8.SuspendLayout();
            this.gboxCentering.SuspendLayout();
            this.gboxCenteringInstructs.SuspendLayout();
            this.gboxCenteringResults.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.gboxFinish.SuspendLayout();
            this.gboxSummary.SuspendLayout();
            this.ultraTabPageControl11.SuspendLayout();
            this.gboxPartArea.SuspendLayout();
            this.gboxPartAreaInstructs.SuspendLayout();
            this.gboxPartAreaResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabWizard)).BeginInit();
            this.tabWizard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.gboxSelectCal);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(436, 364);
            // 
            // gboxSelectCal
            // 
            this.gboxSelectCal.Controls.Add(this.lblPartArea);
            this.gboxSelectCal.Controls.Add(this.chkPartArea);
            this.gboxSelectCal.Controls.Add(this.lblFlipSelect);
            this.gboxSelectCal.Controls.Add(this.lblShift);
            this.gboxSelectCal.Controls.Add(this.lblCentering);
            this.gboxSelectCal.Controls.Add(this.lblSeparation);
            this.gboxSelectCal.Controls.Add(this.lblOptPartNum);
            this.gboxSelectCal.Controls.Add(this.lblVibAmp);
            this.gboxSelectCal.Controls.Add(this.lblVibFreq);
            this.gboxSelectCal.Controls.Add(this.chkShift);
            this.gboxSelectCal.Controls.Add(this.lblSelCalDesc);
            this.gboxSelectCal.Controls.Add(this.chkFlip);
            this.gboxSelectCal.Controls.Add(this.chkCentering);
            this.gboxSelectCal.Controls.Add(this.chkSeparation);
            this.gboxSelectCal.Controls.Add(this.chkVibFreq);
            this.gboxSelectCal.Controls.Add(this.chkVibAmp);
            this.gboxSelectCal.Controls.Add(this.chkOptPartNum);
            this.gboxSelectCal.Location = new System.Drawing.Point(0, 0);
            this.gboxSelectCal.Name = "gboxSelectCal";
            this.gboxSelectCal.Size = new System.Drawing.Size(428, 360);
            this.gboxSelectCal.TabIndex = 0;
            this.gboxSelectCal.TabStop = false;
            this.gboxSelectCal.Text = "Step xx: Select Calibrations";
            // 
            // lblPartArea
            // 
            this.lblPartArea.AutoSize = true;
            this.lblPartArea.Location = new System.Drawing.Point(144, 148);
            this.lblPartArea.Name = "lblPartArea";
            this.lblPartArea.Size = new System.Drawing.Size(51, 13);
            this.lblPartArea.TabIndex = 6;
            this.lblPartArea.Text = "Part Area";
            this.lblPartArea.Click += new System.EventHandler(this.lblPartArea_Click);
            // 
            // chkPartArea
            // 
            this.chkPartArea.AutoSize = true;
            this.chkPartArea.IgnoreChange = false;
            this.chkPartArea.Location = new System.Drawing.Point(128, 148);
            this.chkPartArea.Name = "chkPartArea";
            this.chkPartArea.Size = new System.Drawing.Size(15, 14);
            this.chkPartArea.TabIndex = 5;
            this.chkPartArea.UseVisualStyleBackColor = true;
            this.chkPartArea.CheckedChanged += new System.EventHandler(this.chkPartArea_CheckedChanged);
            // 
            // lblFlipSelect
            // 
            this.lblFlipSelect.AutoSize = true;
            this.lblFlipSelect.CaptionID = 5661;
            this.lblFlipSelect.Location = new System.Drawing.Point(144, 288);
            this.lblFlipSelect.Name = "lblFlipSelect";
            this.lblFlipSelect.Size = new System.Drawing.Size(23, 13);
            this.lblFlipSelect.TabIndex = 16;
            this.lblFlipSelect.Text = "Flip";
            this.lblFlipSelect.Click += new System.EventHandler(this.lblFlipSelect_Click);
            // 
            // lblShift
            // 
            this.lblShift.AutoSize = true;
            this.lblShift.CaptionID = 5660;
            this.lblShift.Location = new System.Drawing.Point(144, 260);
            this.lblShift.Name = "lblShift";
            this.lblShift.Size = new System.Drawing.Size(28, 13);
            this.lblShift.TabIndex = 14;
            this.lblShift.Text = "Shift";
            this.lblShift.Click += new System.EventHandler(this.lblShift_Click);
            // 
            // lblCentering
            // 
            this.lblCentering.AutoSize = true;
            this.lblCentering.CaptionID = 5659;
            this.lblCentering.Location = new System.Drawing.Point(144, 232);
            this.lblCentering.Name = "lblCentering";
            this.lblCentering.Size = new System.Drawing.Size(52, 13);
            this.lblCentering.TabIndex = 12;
            this.lblCentering.Text = "Centering";
            this.lblCentering.Click += new System.EventHandler(this.lblCentering_Click);
            // 
            // lblSeparation
            // 
            this.lblSeparation.AutoSize = true;
            this.lblSeparation.CaptionID = 5658;
            this.lblSeparation.Location = new System.Drawing.Point(144, 205);
            this.lblSeparation.Name = "lblSeparation";
            this.lblSeparation.Size = new System.Drawing.Size(58, 13);
            this.lblSeparation.TabIndex = 10;
            this.lblSeparation.Text = "Separation";
            this.lblSeparation.Click += new System.EventHandler(this.lblSeparation_Click);
            // 
            // lblOptPartNum
            // 
            this.lblOptPartNum.AutoSize = true;
            this.lblOptPartNum.CaptionID = 5657;
            this.lblOptPartNum.Location = new System.Drawing.Point(144, 176);
            this.lblOptPartNum.Name = "lblOptPartNum";
            this.lblOptPartNum.Size = new System.Drawing.Size(169, 13);
            this.lblOptPartNum.TabIndex = 8;
            this.lblOptPartNum.Text = "Optimize maximum number of parts";
            this.lblOptPartNum.Click += new System.EventHandler(this.lblOptPartNum_Click);
            // 
            // lblVibAmp
            // 
            this.lblVibAmp.AutoSize = true;
            this.lblVibAmp.CaptionID = 5656;
            this.lblVibAmp.Location = new System.Drawing.Point(144, 120);
            this.lblVibAmp.Name = "lblVibAmp";
            this.lblVibAmp.Size = new System.Drawing.Size(131, 13);
            this.lblVibAmp.TabIndex = 4;
            this.lblVibAmp.Text = "Feeder vibration amplitude";
            this.lblVibAmp.Click += new System.EventHandler(this.lblVibAmp_Click);
            // 
            // lblVibFreq
            // 
            this.lblVibFreq.AutoSize = true;
            this.lblVibFreq.CaptionID = 5655;
            this.lblVibFreq.Location = new System.Drawing.Point(144, 92);
            this.lblVibFreq.Name = "lblVibFreq";
            this.lblVibFreq.Size = new System.Drawing.Size(133, 13);
            this.lblVibFreq.TabIndex = 2;
            this.lblVibFreq.Text = "Feeder vibration frequency";
            this.lblVibFreq.Click += new System.EventHandler(this.lblVibFreq_Click);
            // 
            // chkShift
            // 
            this.chkShift.AutoSize = true;
            this.chkShift.IgnoreChange = false;
            this.chkShift.Location = new System.Drawing.Point(128, 260);
            this.chkShift.Name = "chkShift";
            this.chkShift.Size = new System.Drawing.Size(15, 14);
            this.chkShift.TabIndex = 13;
            this.chkShift.UseVisualStyleBackColor = true;
            // 
            // lblSelCalDesc
            // 
            this.lblSelCalDesc.AutoSize = true;
            this.lblSelCalDesc.CaptionID = 5654;
            this.lblSelCalDesc.Location = new System.Drawing.Point(32, 40);
            this.lblSelCalDesc.Name = "lblSelCalDesc";
            this.lblSelCalDesc.Size = new System.Drawing.Size(146, 13);
            this.lblSelCalDesc.TabIndex = 0;
            this.lblSelCalDesc.Text = "Select calibrations to perform.";
            // 
            // chkFlip
            // 
            this.chkFlip.AutoSize = true;
            this.chkFlip.IgnoreChange = false;
            this.chkFlip.Location = new System.Drawing.Point(128, 288);
            this.chkFlip.Name = "chkFlip";
            this.chkFlip.Size = new System.Drawing.Size(15, 14);
            this.chkFlip.TabIndex = 15;
            this.chkFlip.UseVisualStyleBackColor = true;
            // 
            // chkCentering
            // 
            this.chkCentering.AutoSize = true;
            this.chkCentering.IgnoreChange = false;
            this.chkCentering.Location = new System.Drawing.Point(128, 232);
            this.chkCentering.Name = "chkCentering";
            this.chkCentering.Size = new System.Drawing.Size(15, 14);
            this.chkCentering.TabIndex = 11;
            this.chkCentering.UseVisualStyleBackColor = true;
            // 
            // chkSeparation
            // 
            this.chkSeparation.AutoSize = true;
            this.chkSeparation.IgnoreChange = false;
            this.chkSeparation.Location = new System.Drawing.Point(128, 204);
            this.chkSeparation.Name = "chkSeparation";
            this.chkSeparation.Size = new System.Drawing.Size(15, 14);
            this.chkSeparation.TabIndex = 9;
            this.chkSeparation.UseVisualStyleBackColor = true;
            this.chkSeparation.CheckedChanged += new System.EventHandler(this.chkSeparation_CheckedChanged);
            // 
            // chkVibFreq
            // 
            this.chkVibFreq.AutoSize = true;
            this.chkVibFreq.IgnoreChange = false;
            this.chkVibFreq.Location = new System.Drawing.Point(128, 92);
            this.chkVibFreq.Name = "chkVibFreq";
            this.chkVibFreq.Size = new System.Drawing.Size(15, 14);
            this.chkVibFreq.TabIndex = 1;
            this.chkVibFreq.UseVisualStyleBackColor = true;
            this.chkVibFreq.CheckedChanged += new System.EventHandler(this.chkVibFreq_CheckedChanged);
            // 
            // chkVibAmp
            // 
            this.chkVibAmp.AutoSize = true;
            this.chkVibAmp.IgnoreChange = false;
            this.chkVibAmp.Location = new System.Drawing.Point(128, 120);
            this.chkVibAmp.Name = "chkVibAmp";
            this.chkVibAmp.Size = new System.Drawing.Size(15, 14);
            this.chkVibAmp.TabIndex = 3;
            this.chkVibAmp.UseVisualStyleBackColor = true;
            this.chkVibAmp.CheckedChanged += new System.EventHandler(this.chkVibAmp_CheckedChanged);
            // 
            // chkOptPartNum
            // 
            this.chkOptPartNum.AutoSize = true;
            this.chkOptPartNum.IgnoreChange = false;
            this.chkOptPartNum.Location = new System.Drawing.Point(128, 176);
            this.chkOptPartNum.Name = "chkOptPartNum";
            this.chkOptPartNum.Size = new System.Drawing.Size(15, 14);
            this.chkOptPartNum.TabIndex = 7;
            this.chkOptPartNum.UseVisualStyleBackColor = true;
            this.chkOptPartNum.CheckedChanged += new System.EventHandler(this.chkOptPartNum_CheckedChanged);
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.gboxVibFreq);
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(436, 364);
            // 
            // gboxVibFreq
            // 
            this.gboxVibFreq.Controls.Add(this.btnReadFreqParams);
            this.gboxVibFreq.Controls.Add(this.gboxFreqInstructs);
            this.gboxVibFreq.Controls.Add(this.lblFreqDesc);
            this.gboxVibFreq.Location = new System.Drawing.Point(0, 0);
            this.gboxVibFreq.Name = "gboxVibFreq";
            this.gboxVibFreq.Size = new System.Drawing.Size(428, 360);
            this.gboxVibFreq.TabIndex = 2;
            this.gboxVibFreq.TabStop = false;
            this.gboxVibFreq.Text = "Step xx: Feeder Vibration Frequency";
            // 
            // btnReadFreqParams
            // 
            this.btnReadFreqParams.CaptionID = 5663;
            this.btnReadFreqParams.Location = new System.Drawing.Point(140, 220);
            this.btnReadFreqParams.Name = "btnReadFreqParams";
            this.btnReadFreqParams.Size = new System.Drawing.Size(120, 24);
            this.btnReadFreqParams.TabIndex = 9;
            this.btnReadFreqParams.Text = "Read Parameters";
            this.btnReadFreqParams.UseVisualStyleBackColor = true;
            this.btnReadFreqParams.Click += new System.EventHandler(this.btnReadFreqParams_Click);
            // 
            // gboxFreqInstructs
            // 
            this.gboxFreqInstructs.CaptionID = 859;
            this.gboxFreqInstructs.Controls.Add(this.lblVibFreqInstructs);
            this.gboxFreqInstructs.Location = new System.Drawing.Point(20, 64);
            this.gboxFreqInstructs.Name = "gboxFreqInstructs";
            this.gboxFreqInstructs.Size = new System.Drawing.Size(388, 128);
            this.gboxFreqInstructs.TabIndex = 5;
            this.gboxFreqInstructs.TabStop = false;
            this.gboxFreqInstructs.Text = "Instructions";
            // 
            // lblVibFreqInstructs
            // 
            this.lblVibFreqInstructs.Location = new System.Drawing.Point(28, 32);
            this.lblVibFreqInstructs.Name = "lblVibFreqInstructs";
            this.lblVibFreqInstructs.Size = new System.Drawing.Size(336, 80);
            this.lblVibFreqInstructs.TabIndex = 1;
            this.lblVibFreqInstructs.Text = "1. Insert the USB key supplied with feeder {0} into the PC.\r\n\r\n2. Click Read Par" +
                "ameters to read the parameters from the USB key.\r\n\r\n3. Click Next.\r\n";
            // 
            // lblFreqDesc
            // 
            this.lblFreqDesc.AutoSize = true;
            this.lblFreqDesc.Location = new System.Drawing.Point(20, 36);
            this.lblFreqDesc.Name = "lblFreqDesc";
            this.lblFreqDesc.Size = new System.Drawing.Size(341, 13);
            this.lblFreqDesc.TabIndex = 4;
            this.lblFreqDesc.Text = "The vibration frequency parameters need to be read for part feeder {0}.";
            // 
            // ultraTabPageControl6
            // 
            this.ultraTabPageControl6.Controls.Add(this.gboxVibAmp);
            this.ultraTabPageControl6.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            this.ultraTabPageControl6.Size = new System.Drawing.Size(436, 364);
            // 
            // gboxVibAmp
            // 
            this.gboxVibAmp.Controls.Add(this.lblAmpDesc);
            this.gboxVibAmp.Controls.Add(this.gboxAmpInstructs);
            this.gboxVibAmp.Controls.Add(this.gboxAmpResults);
            this.gboxVibAmp.Location = new System.Drawing.Point(0, 0);
            this.gboxVibAmp.Name = "gboxVibAmp";
            this.gboxVibAmp.Size = new System.Drawing.Size(428, 360);
            this.gboxVibAmp.TabIndex = 0;
            this.gboxVibAmp.TabStop = false;
            this.gboxVibAmp.Text = "Step xx: Feeder Vibration Amplitude";
            // 
            // lblAmpDesc
            // 
            this.lblAmpDesc.AutoSize = true;
            this.lblAmpDesc.CaptionID = 5664;
            this.lblAmpDesc.Location = new System.Drawing.Point(20, 36);
            this.lblAmpDesc.Name = "lblAmpDesc";
            this.lblAmpDesc.Size = new System.Drawing.Size(284, 13);
            this.lblAmpDesc.TabIndex = 5;
            this.lblAmpDesc.Text = "The optimum feeder vibration frequency will be determined.";
            // 
            // gboxAmpInstructs
            // 
            this.gboxAmpInstructs.CaptionID = 859;
            this.gboxAmpInstructs.Controls.Add(this.lblVibAmpInstructs);
            this.gboxAmpInstructs.Location = new System.Drawing.Point(20, 64);
            this.gboxAmpInstructs.Name = "gboxAmpInstructs";
            this.gboxAmpInstructs.Size = new System.Drawing.Size(388, 128);
            this.gboxAmpInstructs.TabIndex = 4;
            this.gboxAmpInstructs.TabStop = false;
            this.gboxAmpInstructs.Text = "Instructions";
            // 
            // lblVibAmpInstructs
            // 
            this.lblVibAmpInstructs.AutoSize = true;
            this.lblVibAmpInstructs.Location = new System.Drawing.Point(36, 36);
            this.lblVibAmpInstructs.Name = "lblVibAmpInstructs";
            this.lblVibAmpInstructs.Size = new System.Drawing.Size(190, 65);
            this.lblVibAmpInstructs.TabIndex = 2;
            this.lblVibAmpInstructs.Text = "1. Place 5 parts on the feeder platform.\r\n\r\n2. Click Run to execute the calibrat" +
                "ion.\r\n\r\n3. Click Next.\r\n";
            // 
            // gboxAmpResults
            // 
            this.gboxAmpResults.CaptionID = 5665;
            this.gboxAmpResults.Controls.Add(this.lblFlipAmp);
            this.gboxAmpResults.Controls.Add(this.lblFlipAmpLabel);
            this.gboxAmpResults.Controls.Add(this.lblLongAxisAmp);
            this.gboxAmpResults.Controls.Add(this.lblLongAxisAmpLabel);
            this.gboxAmpResults.Controls.Add(this.lblShortAxisAmp);
            this.gboxAmpResults.Controls.Add(this.lblShortAxisAmpLabel);
            this.gboxAmpResults.Location = new System.Drawing.Point(20, 204);
            this.gboxAmpResults.Name = "gboxAmpResults";
            this.gboxAmpResults.Size = new System.Drawing.Size(388, 140);
            this.gboxAmpResults.TabIndex = 3;
            this.gboxAmpResults.TabStop = false;
            this.gboxAmpResults.Text = "Results";
            // 
            // lblFlipAmp
            // 
            this.lblFlipAmp.BackColor = System.Drawing.Color.White;
            this.lblFlipAmp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFlipAmp.Location = new System.Drawing.Point(172, 100);
            this.lblFlipAmp.Name = "lblFlipAmp";
            this.lblFlipAmp.Size = new System.Drawing.Size(44, 24);
            this.lblFlipAmp.TabIndex = 13;
            this.lblFlipAmp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFlipAmpLabel
            // 
            this.lblFlipAmpLabel.AutoSize = true;
            this.lblFlipAmpLabel.Location = new System.Drawing.Point(60, 104);
            this.lblFlipAmpLabel.Name = "lblFlipAmpLabel";
            this.lblFlipAmpLabel.Size = new System.Drawing.Size(75, 13);
            this.lblFlipAmpLabel.TabIndex = 12;
            this.lblFlipAmpLabel.Text = "Flip Amplitude:";
            // 
            // lblLongAxisAmp
            // 
            this.lblLongAxisAmp.BackColor = System.Drawing.Color.White;
            this.lblLongAxisAmp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLongAxisAmp.Location = new System.Drawing.Point(172, 64);
            this.lblLongAxisAmp.Name = "lblLongAxisAmp";
            this.lblLongAxisAmp.Size = new System.Drawing.Size(44, 24);
            this.lblLongAxisAmp.TabIndex = 11;
            this.lblLongAxisAmp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLongAxisAmpLabel
            // 
            this.lblLongAxisAmpLabel.AutoSize = true;
            this.lblLongAxisAmpLabel.Location = new System.Drawing.Point(60, 68);
            this.lblLongAxisAmpLabel.Name = "lblLongAxisAmpLabel";
            this.lblLongAxisAmpLabel.Size = new System.Drawing.Size(105, 13);
            this.lblLongAxisAmpLabel.TabIndex = 10;
            this.lblLongAxisAmpLabel.Text = "Long Axis Amplitude:";
            // 
            // lblShortAxisAmp
            // 
            this.lblShortAxisAmp.BackColor = System.Drawing.Color.White;
            this.lblShortAxisAmp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblShortAxisAmp.Location = new System.Drawing.Point(172, 28);
            this.lblShortAxisAmp.Name = "lblShortAxisAmp";
            this.lblShortAxisAmp.Size = new System.Drawing.Size(44, 24);
            this.lblShortAxisAmp.TabIndex = 9;
            this.lblShortAxisAmp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblShortAxisAmpLabel
            // 
            this.lblShortAxisAmpLabel.AutoSize = true;
            this.lblShortAxisAmpLabel.Location = new System.Drawing.Point(60, 32);
            this.lblShortAxisAmpLabel.Name = "lblShortAxisAmpLabel";
            this.lblShortAxisAmpLabel.Size = new System.Drawing.Size(106, 13);
            this.lblShortAxisAmpLabel.TabIndex = 8;
            this.lblShortAxisAmpLabel.Text = "Short Axis Amplitude:";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.gboxOptNumParts);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(436, 364);
            // 
            // gboxOptNumParts
            // 
            this.gboxOptNumParts.Controls.Add(this.lblOptPartsDesc);
            this.gboxOptNumParts.Controls.Add(this.gboxOptPartsInstructs);
            this.gboxOptNumParts.Controls.Add(this.gboxOptPartsResults);
            this.gboxOptNumParts.Location = new System.Drawing.Point(0, 0);
            this.gboxOptNumParts.Name = "gboxOptNumParts";
            this.gboxOptNumParts.Size = new System.Drawing.Size(428, 360);
            this.gboxOptNumParts.TabIndex = 0;
            this.gboxOptNumParts.TabStop = false;
            this.gboxOptNumParts.Text = "Step xx: Optimize the number of parts";
            // 
            // lblOptPartsDesc
            // 
            this.lblOptPartsDesc.AutoSize = true;
            this.lblOptPartsDesc.Location = new System.Drawing.Point(20, 36);
            this.lblOptPartsDesc.Name = "lblOptPartsDesc";
            this.lblOptPartsDesc.Size = new System.Drawing.Size(234, 13);
            this.lblOptPartsDesc.TabIndex = 3;
            this.lblOptPartsDesc.Text = "The optimum number of parts will be determined.";
            // 
            // gboxOptPartsInstructs
            // 
            this.gboxOptPartsInstructs.CaptionID = 859;
            this.gboxOptPartsInstructs.Controls.Add(this.optPreciseOptParts);
            this.gboxOptPartsInstructs.Controls.Add(this.optSimpleOptParts);
            this.gboxOptPartsInstructs.Controls.Add(this.lblOptNumPartsInstructs);
            this.gboxOptPartsInstructs.Location = new System.Drawing.Point(20, 64);
            this.gboxOptPartsInstructs.Name = "gboxOptPartsInstructs";
            this.gboxOptPartsInstructs.Size = new System.Drawing.Size(388, 128);
            this.gboxOptPartsInstructs.TabIndex = 2;
            this.gboxOptPartsInstructs.TabStop = false;
            this.gboxOptPartsInstructs.Text = "Instructions";
            // 
            // optPreciseOptParts
            // 
            this.optPreciseOptParts.AutoSize = true;
            this.optPreciseOptParts.Location = new System.Drawing.Point(232, 26);
            this.optPreciseOptParts.Name = "optPreciseOptParts";
            this.optPreciseOptParts.Size = new System.Drawing.Size(60, 17);
            this.optPreciseOptParts.TabIndex = 2;
            this.optPreciseOptParts.Text = "Precise";
            this.optPreciseOptParts.UseVisualStyleBackColor = true;
            this.optPreciseOptParts.CheckedChanged += new System.EventHandler(this.optPreciseOptParts_CheckedChanged);
            // 
            // optSimpleOptParts
            // 
            this.optSimpleOptParts.AutoSize = true;
            this.optSimpleOptParts.Checked = true;
            this.optSimpleOptParts.Location = new System.Drawing.Point(172, 26);
            this.optSimpleOptParts.Name = "optSimpleOptParts";
            this.optSimpleOptParts.Size = new System.Drawing.Size(56, 17);
            this.optSimpleOptParts.TabIndex = 1;
            this.optSimpleOptParts.TabStop = true;
            this.optSimpleOptParts.Text = "Simple";
            this.optSimpleOptParts.UseVisualStyleBackColor = true;
            this.optSimpleOptParts.CheckedChanged += new System.EventHandler(this.optSimpleOptParts_CheckedChanged);
            // 
            // lblOptNumPartsInstructs
            // 
            this.lblOptNumPartsInstructs.AutoSize = true;
            this.lblOptNumPartsInstructs.Location = new System.Drawing.Point(28, 28);
            this.lblOptNumPartsInstructs.Name = "lblOptNumPartsInstructs";
            this.lblOptNumPartsInstructs.Size = new System.Drawing.Size(167, 91);
            this.lblOptNumPartsInstructs.TabIndex = 0;
            this.lblOptNumPartsInstructs.Text = "1. Select calibration method:\r\n\r\n2. Place xx parts on the feeder.\r\n\r\n3. Click " +
                "Run to run the calibration.\r\n\r\n4. Click Next.";
            // 
            // gboxOptPartsResults
            // 
            this.gboxOptPartsResults.CaptionID = 5665;
            this.gboxOptPartsResults.Controls.Add(this.lblOptParts);
            this.gboxOptPartsResults.Controls.Add(this.lblOptPartsLabel);
            this.gboxOptPartsResults.Location = new System.Drawing.Point(20, 204);
            this.gboxOptPartsResults.Name = "gboxOptPartsResults";
            this.gboxOptPartsResults.Size = new System.Drawing.Size(388, 92);
            this.gboxOptPartsResults.TabIndex = 1;
            this.gboxOptPartsResults.TabStop = false;
            this.gboxOptPartsResults.Text = "Results";
            // 
            // lblOptParts
            // 
            this.lblOptParts.BackColor = System.Drawing.Color.White;
            this.lblOptParts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblOptParts.Location = new System.Drawing.Point(188, 36);
            this.lblOptParts.Name = "lblOptParts";
            this.lblOptParts.Size = new System.Drawing.Size(60, 24);
            this.lblOptParts.TabIndex = 1;
            this.lblOptParts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOptPartsLabel
            // 
            this.lblOptPartsLabel.AutoSize = true;
            this.lblOptPartsLabel.Location = new System.Drawing.Point(60, 40);
            this.lblOptPartsLabel.Name = "lblOptPartsLabel";
            this.lblOptPartsLabel.Size = new System.Drawing.Size(127, 13);
            this.lblOptPartsLabel.TabIndex = 0;
            this.lblOptPartsLabel.Text = "Optimum number of parts:";
            // 
            // ultraTabPageControl10
            // 
            this.ultraTabPageControl10.Controls.Add(this.gboxShift);
            this.ultraTabPageControl10.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl10.Name = "ultraTabPageControl10";
            this.ultraTabPageControl10.Size = new System.Drawing.Size(436, 364);
            // 
            // gboxShift
            // 
            this.gboxShift.Controls.Add(this.lblShiftDesc);
            this.gboxShift.Controls.Add(this.gboxShiftInstructs);
            this.gboxShift.Controls.Add(this.gboxShiftResults);
            this.gboxShift.Location = new System.Drawing.Point(0, 0);
            this.gboxShift.Name = "gboxShift";
            this.gboxShift.Size = new System.Drawing.Size(428, 360);
            this.gboxShift.TabIndex = 4;
            this.gboxShift.TabStop = false;
            this.gboxShift.Text = "Step xx: Shift";
            // 
            // lblShiftDesc
            // 
            this.lblShiftDesc.AutoSize = true;
            this.lblShiftDesc.Location = new System.Drawing.Point(20, 36);
            this.lblShiftDesc.Name = "lblShiftDesc";
            this.lblShiftDesc.Size = new System.Drawing.Size(214, 13);
            this.lblShiftDesc.TabIndex = 5;
            this.lblShiftDesc.Text = "The part shift parameters will be determined.";
            // 
            // gboxShiftInstructs
            // 
            this.gboxShiftInstructs.CaptionID = 859;
            this.gboxShiftInstructs.Controls.Add(this.lblShiftInstructs);
            this.gboxShiftInstructs.Location = new System.Drawing.Point(20, 64);
            this.gboxShiftInstructs.Name = "gboxShiftInstructs";
            this.gboxShiftInstructs.Size = new System.Drawing.Size(388, 128);
            this.gboxShiftInstructs.TabIndex = 4;
            this.gboxShiftInstructs.TabStop = false;
            this.gboxShiftInstructs.Text = "Instructions";
            // 
            // lblShiftInstructs
            // 
            this.lblShiftInstructs.AutoSize = true;
            this.lblShiftInstructs.Location = new System.Drawing.Point(36, 36);
            this.lblShiftInstructs.Name = "lblShiftInstructs";
            this.lblShiftInstructs.Size = new System.Drawing.Size(190, 65);
            this.lblShiftInstructs.TabIndex = 5;
            this.lblShiftInstructs.Text = "1. Place 1 part on the feeder platform.\r\n\r\n2. Click Run to execute the calibrat" +
                "ion.\r\n\r\n3. Click Next.\r\n";
            // 
            // gboxShiftResults
            // 
            this.gboxShiftResults.CaptionID = 5665;
            this.gboxShiftResults.Controls.Add(this.lblBackSpeed);
            this.gboxShiftResults.Controls.Add(this.lblBackSpeedLabel);
            this.gboxShiftResults.Controls.Add(this.lblBackFreq);
            this.gboxShiftResults.Controls.Add(this.lblBackFreqLabel);
            this.gboxShiftResults.Controls.Add(this.lblBackAmp);
            this.gboxShiftResults.Controls.Add(this.lblBackAmpLabel);
            this.gboxShiftResults.Controls.Add(this.lblFwdSpeed);
            this.gboxShiftResults.Controls.Add(this.lblFwdSpeedLabel);
            this.gboxShiftResults.Controls.Add(this.lblFwdFreq);
            this.gboxShiftResults.Controls.Add(this.lblFwdFreqLabel);
            this.gboxShiftResults.Controls.Add(this.lblFwdAmp);
            this.gboxShiftResults.Controls.Add(this.lblFwdAmpLabel);
            this.gboxShiftResults.Location = new System.Drawing.Point(20, 204);
            this.gboxShiftResults.Name = "gboxShiftResults";
            this.gboxShiftResults.Size = new System.Drawing.Size(388, 144);
            this.gboxShiftResults.TabIndex = 3;
            this.gboxShiftResults.TabStop = false;
            this.gboxShiftResults.Text = "Results";
            // 
            // lblBackSpeed
            // 
            this.lblBackSpeed.BackColor = System.Drawing.Color.White;
            this.lblBackSpeed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBackSpeed.Location = new System.Drawing.Point(312, 96);
            this.lblBackSpeed.Name = "lblBackSpeed";
            this.lblBackSpeed.Size = new System.Drawing.Size(44, 24);
            this.lblBackSpeed.TabIndex = 27;
            this.lblBackSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBackSpeedLabel
            // 
            this.lblBackSpeedLabel.AutoSize = true;
            this.lblBackSpeedLabel.Location = new System.Drawing.Point(200, 100);
            this.lblBackSpeedLabel.Name = "lblBackSpeedLabel";
            this.lblBackSpeedLabel.Size = new System.Drawing.Size(92, 13);
            this.lblBackSpeedLabel.TabIndex = 26;
            this.lblBackSpeedLabel.Text = "Backward Speed:";
            // 
            // lblBackFreq
            // 
            this.lblBackFreq.BackColor = System.Drawing.Color.White;
            this.lblBackFreq.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBackFreq.Location = new System.Drawing.Point(312, 60);
            this.lblBackFreq.Name = "lblBackFreq";
            this.lblBackFreq.Size = new System.Drawing.Size(44, 24);
            this.lblBackFreq.TabIndex = 25;
            this.lblBackFreq.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBackFreqLabel
            // 
            this.lblBackFreqLabel.AutoSize = true;
            this.lblBackFreqLabel.Location = new System.Drawing.Point(200, 64);
            this.lblBackFreqLabel.Name = "lblBackFreqLabel";
            this.lblBackFreqLabel.Size = new System.Drawing.Size(111, 13);
            this.lblBackFreqLabel.TabIndex = 24;
            this.lblBackFreqLabel.Text = "Backward Frequency:";
            // 
            // lblBackAmp
            // 
            this.lblBackAmp.BackColor = System.Drawing.Color.White;
            this.lblBackAmp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBackAmp.Location = new System.Drawing.Point(312, 24);
            this.lblBackAmp.Name = "lblBackAmp";
            this.lblBackAmp.Size = new System.Drawing.Size(44, 24);
            this.lblBackAmp.TabIndex = 23;
            this.lblBackAmp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBackAmpLabel
            // 
            this.lblBackAmpLabel.AutoSize = true;
            this.lblBackAmpLabel.Location = new System.Drawing.Point(200, 28);
            this.lblBackAmpLabel.Name = "lblBackAmpLabel";
            this.lblBackAmpLabel.Size = new System.Drawing.Size(107, 13);
            this.lblBackAmpLabel.TabIndex = 22;
            this.lblBackAmpLabel.Text = "Backward Amplitude:";
            // 
            // lblFwdSpeed
            // 
            this.lblFwdSpeed.BackColor = System.Drawing.Color.White;
            this.lblFwdSpeed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFwdSpeed.Location = new System.Drawing.Point(124, 96);
            this.lblFwdSpeed.Name = "lblFwdSpeed";
            this.lblFwdSpeed.Size = new System.Drawing.Size(44, 24);
            this.lblFwdSpeed.TabIndex = 21;
            this.lblFwdSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFwdSpeedLabel
            // 
            this.lblFwdSpeedLabel.AutoSize = true;
            this.lblFwdSpeedLabel.Location = new System.Drawing.Point(24, 100);
            this.lblFwdSpeedLabel.Name = "lblFwdSpeedLabel";
            this.lblFwdSpeedLabel.Size = new System.Drawing.Size(82, 13);
            this.lblFwdSpeedLabel.TabIndex = 20;
            this.lblFwdSpeedLabel.Text = "Forward Speed:";
            // 
            // lblFwdFreq
            // 
            this.lblFwdFreq.BackColor = System.Drawing.Color.White;
            this.lblFwdFreq.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFwdFreq.Location = new System.Drawing.Point(124, 60);
            this.lblFwdFreq.Name = "lblFwdFreq";
            this.lblFwdFreq.Size = new System.Drawing.Size(44, 24);
            this.lblFwdFreq.TabIndex = 19;
            this.lblFwdFreq.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFwdFreqLabel
            // 
            this.lblFwdFreqLabel.AutoSize = true;
            this.lblFwdFreqLabel.Location = new System.Drawing.Point(24, 64);
            this.lblFwdFreqLabel.Name = "lblFwdFreqLabel";
            this.lblFwdFreqLabel.Size = new System.Drawing.Size(101, 13);
            this.lblFwdFreqLabel.TabIndex = 18;
            this.lblFwdFreqLabel.Text = "Forward Frequency:";
            // 
            // lblFwdAmp
            // 
            this.lblFwdAmp.BackColor = System.Drawing.Color.White;
            this.lblFwdAmp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFwdAmp.Location = new System.Drawing.Point(124, 24);
            this.lblFwdAmp.Name = "lblFwdAmp";
            this.lblFwdAmp.Size = new System.Drawing.Size(44, 24);
            this.lblFwdAmp.TabIndex = 17;
            this.lblFwdAmp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFwdAmpLabel
            // 
            this.lblFwdAmpLabel.AutoSize = true;
            this.lblFwdAmpLabel.Location = new System.Drawing.Point(24, 28);
            this.lblFwdAmpLabel.Name = "lblFwdAmpLabel";
            this.lblFwdAmpLabel.Size = new System.Drawing.Size(97, 13);
            this.lblFwdAmpLabel.TabIndex = 16;
            this.lblFwdAmpLabel.Text = "Forward Amplitude:";
            // 
            // ultraTabPageControl9
            // 
            this.ultraTabPageControl9.Controls.Add(this.gboxFlip);
            this.ultraTabPageControl9.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl9.Name = "ultraTabPageControl9";
            this.ultraTabPageControl9.Size = new System.Drawing.Size(436, 364);
            // 
            // gboxFlip
            // 
            this.gboxFlip.Controls.Add(this.lblFlipDesc);
            this.gboxFlip.Controls.Add(this.gboxFlipInstructs);
            this.gboxFlip.Controls.Add(this.gboxFlipResults);
            this.gboxFlip.Location = new System.Drawing.Point(0, 0);
            this.gboxFlip.Name = "gboxFlip";
            this.gboxFlip.Size = new System.Drawing.Size(428, 360);
            this.gboxFlip.TabIndex = 3;
            this.gboxFlip.TabStop = false;
            this.gboxFlip.Text = "Step xx: Flip";
            // 
            // lblFlipDesc
            // 
            this.lblFlipDesc.AutoSize = true;
            this.lblFlipDesc.Location = new System.Drawing.Point(20, 36);
            this.lblFlipDesc.Name = "lblFlipDesc";
            this.lblFlipDesc.Size = new System.Drawing.Size(216, 13);
            this.lblFlipDesc.TabIndex = 5;
            this.lblFlipDesc.Text = "The part flip duration time will be determined.";
            // 
            // gboxFlipInstructs
            // 
            this.gboxFlipInstructs.CaptionID = 859;
            this.gboxFlipInstructs.Controls.Add(this.lblFlipInstructs);
            this.gboxFlipInstructs.Location = new System.Drawing.Point(20, 64);
            this.gboxFlipInstructs.Name = "gboxFlipInstructs";
            this.gboxFlipInstructs.Size = new System.Drawing.Size(388, 128);
            this.gboxFlipInstructs.TabIndex = 4;
            this.gboxFlipInstructs.TabStop = false;
            this.gboxFlipInstructs.Text = "Instructions";
            // 
            // lblFlipInstructs
            // 
            this.lblFlipInstructs.AutoSize = true;
            this.lblFlipInstructs.Location = new System.Drawing.Point(36, 36);
            this.lblFlipInstructs.Name = "lblFlipInstructs";
            this.lblFlipInstructs.Size = new System.Drawing.Size(194, 65);
            this.lblFlipInstructs.TabIndex = 5;
            this.lblFlipInstructs.Text = "1. Place xx parts on the feeder platform.\r\n\r\n2. Click Run to run the calibratio" +
                "n.\r\n\r\n3. Click Next.\r\n";
            // 
            // gboxFlipResults
            // 
            this.gboxFlipResults.CaptionID = 5665;
            this.gboxFlipResults.Controls.Add(this.lblFlipUnits);
            this.gboxFlipResults.Controls.Add(this.lblFlip);
            this.gboxFlipResults.Controls.Add(this.lblFlipLabel);
            this.gboxFlipResults.Location = new System.Drawing.Point(20, 204);
            this.gboxFlipResults.Name = "gboxFlipResults";
            this.gboxFlipResults.Size = new System.Drawing.Size(388, 120);
            this.gboxFlipResults.TabIndex = 3;
            this.gboxFlipResults.TabStop = false;
            this.gboxFlipResults.Text = "Results";
            // 
            // lblFlipUnits
            // 
            this.lblFlipUnits.AutoSize = true;
            this.lblFlipUnits.Location = new System.Drawing.Point(152, 44);
            this.lblFlipUnits.Name = "lblFlipUnits";
            this.lblFlipUnits.Size = new System.Drawing.Size(20, 13);
            this.lblFlipUnits.TabIndex = 25;
            this.lblFlipUnits.Text = "ms";
            // 
            // lblFlip
            // 
            this.lblFlip.BackColor = System.Drawing.Color.White;
            this.lblFlip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFlip.Location = new System.Drawing.Point(100, 36);
            this.lblFlip.Name = "lblFlip";
            this.lblFlip.Size = new System.Drawing.Size(44, 24);
            this.lblFlip.TabIndex = 24;
            this.lblFlip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFlipLabel
            // 
            this.lblFlipLabel.AutoSize = true;
            this.lblFlipLabel.Location = new System.Drawing.Point(44, 40);
            this.lblFlipLabel.Name = "lblFlipLabel";
            this.lblFlipLabel.Size = new System.Drawing.Size(52, 13);
            this.lblFlipLabel.TabIndex = 23;
            this.lblFlipLabel.Text = "Flip Time:";
            // 
            // ultraTabPageControl7
            // 
            this.ultraTabPageControl7.Controls.Add(this.gboxSeparation);
            this.ultraTabPageControl7.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl7.Name = "ultraTabPageControl7";
            this.ultraTabPageControl7.Size = new System.Drawing.Size(436, 364);
            // 
            // gboxSeparation
            // 
            this.gboxSeparation.Controls.Add(this.lblSeparationDesc);
            this.gboxSeparation.Controls.Add(this.gboxSeparationInstructs);
            this.gboxSeparation.Controls.Add(this.gboxSeparationResults);
            this.gboxSeparation.Location = new System.Drawing.Point(0, 0);
            this.gboxSeparation.Name = "gboxSeparation";
            this.gboxSeparation.Size = new System.Drawing.Size(428, 360);
            this.gboxSeparation.TabIndex = 1;
            this.gboxSeparation.TabStop = false;
            this.gboxSeparation.Text = "Step xx: Separation";
            // 
            // lblSeparationDesc
            // 
            this.lblSeparationDesc.AutoSize = true;
            this.lblSeparationDesc.Location = new System.Drawing.Point(20, 36);
            this.lblSeparationDesc.Name = "lblSeparationDesc";
            this.lblSeparationDesc.Size = new System.Drawing.Size(236, 13);
            this.lblSeparationDesc.TabIndex = 5;
            this.lblSeparationDesc.Text = "The separation duration times will be determined.";
            // 
            // gboxSeparationInstructs
            // 
            this.gboxSeparationInstructs.CaptionID = 859;
            this.gboxSeparationInstructs.Controls.Add(this.lblSeparationInstructs);
            this.gboxSeparationInstructs.Location = new System.Drawing.Point(20, 64);
            this.gboxSeparationInstructs.Name = "gboxSeparationInstructs";
            this.gboxSeparationInstructs.Size = new System.Drawing.Size(388, 128);
            this.gboxSeparationInstructs.TabIndex = 4;
            this.gboxSeparationInstructs.TabStop = false;
            this.gboxSeparationInstructs.Text = "Instructions";
            // 
            // lblSeparationInstructs
            // 
            this.lblSeparationInstructs.AutoSize = true;
            this.lblSeparationInstructs.Location = new System.Drawing.Point(36, 36);
            this.lblSeparationInstructs.Name = "lblSeparationInstructs";
            this.lblSeparationInstructs.Size = new System.Drawing.Size(198, 65);
            this.lblSeparationInstructs.TabIndex = 3;
            this.lblSeparationInstructs.Text = "1. Place {0} parts on the feeder platform.\r\n\r\n2. Click Run to execute the calib" +
                "ration.\r\n\r\n3. Click Next.\r\n";
            // 
            // gboxSeparationResults
            // 
            this.gboxSeparationResults.CaptionID = 5665;
            this.gboxSeparationResults.Controls.Add(this.lblSepUnits3);
            this.gboxSeparationResults.Controls.Add(this.lblSepUnits2);
            this.gboxSeparationResults.Controls.Add(this.lblSepUnits1);
            this.gboxSeparationResults.Controls.Add(this.lblSep);
            this.gboxSeparationResults.Controls.Add(this.lblSepLabel);
            this.gboxSeparationResults.Controls.Add(this.lblLongAxisPreSep);
            this.gboxSeparationResults.Controls.Add(this.lblLongAxisPreSepLabel);
            this.gboxSeparationResults.Controls.Add(this.lblShortAxisPreSep);
            this.gboxSeparationResults.Controls.Add(this.lblShortAxisPreSepLabel);
            this.gboxSeparationResults.Location = new System.Drawing.Point(20, 204);
            this.gboxSeparationResults.Name = "gboxSeparationResults";
            this.gboxSeparationResults.Size = new System.Drawing.Size(388, 140);
            this.gboxSeparationResults.TabIndex = 3;
            this.gboxSeparationResults.TabStop = false;
            this.gboxSeparationResults.Text = "Results";
            // 
            // lblSepUnits3
            // 
            this.lblSepUnits3.AutoSize = true;
            this.lblSepUnits3.Location = new System.Drawing.Point(268, 108);
            this.lblSepUnits3.Name = "lblSepUnits3";
            this.lblSepUnits3.Size = new System.Drawing.Size(20, 13);
            this.lblSepUnits3.TabIndex = 18;
            this.lblSepUnits3.Text = "ms";
            // 
            // lblSepUnits2
            // 
            this.lblSepUnits2.AutoSize = true;
            this.lblSepUnits2.Location = new System.Drawing.Point(268, 72);
            this.lblSepUnits2.Name = "lblSepUnits2";
            this.lblSepUnits2.Size = new System.Drawing.Size(20, 13);
            this.lblSepUnits2.TabIndex = 17;
            this.lblSepUnits2.Text = "ms";
            // 
            // lblSepUnits1
            // 
            this.lblSepUnits1.AutoSize = true;
            this.lblSepUnits1.Location = new System.Drawing.Point(268, 36);
            this.lblSepUnits1.Name = "lblSepUnits1";
            this.lblSepUnits1.Size = new System.Drawing.Size(20, 13);
            this.lblSepUnits1.TabIndex = 16;
            this.lblSepUnits1.Text = "ms";
            // 
            // lblSep
            // 
            this.lblSep.BackColor = System.Drawing.Color.White;
            this.lblSep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSep.Location = new System.Drawing.Point(216, 100);
            this.lblSep.Name = "lblSep";
            this.lblSep.Size = new System.Drawing.Size(44, 24);
            this.lblSep.TabIndex = 15;
            this.lblSep.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSepLabel
            // 
            this.lblSepLabel.AutoSize = true;
            this.lblSepLabel.Location = new System.Drawing.Point(44, 104);
            this.lblSepLabel.Name = "lblSepLabel";
            this.lblSepLabel.Size = new System.Drawing.Size(87, 13);
            this.lblSepLabel.TabIndex = 14;
            this.lblSepLabel.Text = "Separation Time:";
            // 
            // lblLongAxisPreSep
            // 
            this.lblLongAxisPreSep.BackColor = System.Drawing.Color.White;
            this.lblLongAxisPreSep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLongAxisPreSep.Location = new System.Drawing.Point(216, 64);
            this.lblLongAxisPreSep.Name = "lblLongAxisPreSep";
            this.lblLongAxisPreSep.Size = new System.Drawing.Size(44, 24);
            this.lblLongAxisPreSep.TabIndex = 13;
            this.lblLongAxisPreSep.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLongAxisPreSepLabel
            // 
            this.lblLongAxisPreSepLabel.AutoSize = true;
            this.lblLongAxisPreSepLabel.Location = new System.Drawing.Point(44, 68);
            this.lblLongAxisPreSepLabel.Name = "lblLongAxisPreSepLabel";
            this.lblLongAxisPreSepLabel.Size = new System.Drawing.Size(155, 13);
            this.lblLongAxisPreSepLabel.TabIndex = 12;
            this.lblLongAxisPreSepLabel.Text = "Long Axis Pre-Separation Time:";
            // 
            // lblShortAxisPreSep
            // 
            this.lblShortAxisPreSep.BackColor = System.Drawing.Color.White;
            this.lblShortAxisPreSep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblShortAxisPreSep.Location = new System.Drawing.Point(216, 28);
            this.lblShortAxisPreSep.Name = "lblShortAxisPreSep";
            this.lblShortAxisPreSep.Size = new System.Drawing.Size(44, 24);
            this.lblShortAxisPreSep.TabIndex = 11;
            this.lblShortAxisPreSep.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblShortAxisPreSepLabel
            // 
            this.lblShortAxisPreSepLabel.AutoSize = true;
            this.lblShortAxisPreSepLabel.Location = new System.Drawing.Point(44, 32);
            this.lblShortAxisPreSepLabel.Name = "lblShortAxisPreSepLabel";
            this.lblShortAxisPreSepLabel.Size = new System.Drawing.Size(156, 13);
            this.lblShortAxisPreSepLabel.TabIndex = 10;
            this.lblShortAxisPreSepLabel.Text = "Short Axis Pre-Separation Time:";
            // 
            // ultraTabPageControl8
            // 
            this.ultraTabPageControl8.Controls.Add(this.gboxCentering);
            this.ultraTabPageControl8.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl8.Name = "ultraTabPageControl8";
            this.ultraTabPageControl8.Size = new System.Drawing.Size(436, 364);
            // 
            // gboxCentering
            // 
            this.gboxCentering.Controls.Add(this.lblCenteringDesc);
            this.gboxCentering.Controls.Add(this.gboxCenteringInstructs);
            this.gboxCentering.Controls.Add(this.gboxCenteringResults);
            this.gboxCentering.Location = new System.Drawing.Point(0, 0);
            this.gboxCentering.Name = "gboxCentering";
            this.gboxCentering.Size = new System.Drawing.Size(428, 360);
            this.gboxCentering.TabIndex = 2;
            this.gboxCentering.TabStop = false;
            this.gboxCentering.Text = "Step xx: Centering";
            // 
            // lblCenteringDesc
            // 
            this.lblCenteringDesc.AutoSize = true;
            this.lblCenteringDesc.Location = new System.Drawing.Point(20, 36);
            this.lblCenteringDesc.Name = "lblCenteringDesc";
            this.lblCenteringDesc.Size = new System.Drawing.Size(231, 13);
            this.lblCenteringDesc.TabIndex = 5;
            this.lblCenteringDesc.Text = "The centering duration times will be determined.";
            // 
            // gboxCenteringInstructs
            // 
            this.gboxCenteringInstructs.CaptionID = 859;
            this.gboxCenteringInstructs.Controls.Add(this.lblCenteringInstructs);
            this.gboxCenteringInstructs.Location = new System.Drawing.Point(20, 64);
            this.gboxCenteringInstructs.Name = "gboxCenteringInstructs";
            this.gboxCenteringInstructs.Size = new System.Drawing.Size(388, 128);
            this.gboxCenteringInstructs.TabIndex = 4;
            this.gboxCenteringInstructs.TabStop = false;
            this.gboxCenteringInstructs.Text = "Instructions";
            // 
            // lblCenteringInstructs
            // 
            this.lblCenteringInstructs.AutoSize = true;
            this.lblCenteringInstructs.Location = new System.Drawing.Point(36, 36);
            this.lblCenteringInstructs.Name = "lblCenteringInstructs";
            this.lblCenteringInstructs.Size = new System.Drawing.Size(198, 65);
            this.lblCenteringInstructs.TabIndex = 4;
            this.lblCenteringInstructs.Text = "1. Place {0} parts on the feeder platform.\r\n\r\n2. Click Run to execute the calib" +
                "ration.\r\n\r\n3. Click Next.\r\n";
            // 
            // gboxCenteringResults
            // 
            this.gboxCenteringResults.CaptionID = 5665;
            this.gboxCenteringResults.Controls.Add(this.lblCenterUnits2);
            this.gboxCenteringResults.Controls.Add(this.lblCenterUnits1);
            this.gboxCenteringResults.Controls.Add(this.lblLongAxisCenter);
            this.gboxCenteringResults.Controls.Add(this.lblLongAxisCenterLabel);
            this.gboxCenteringResults.Controls.Add(this.lblShortAxisCenter);
            this.gboxCenteringResults.Controls.Add(this.lblShortAxisCenterLabel);
            this.gboxCenteringResults.Location = new System.Drawing.Point(20, 204);
            this.gboxCenteringResults.Name = "gboxCenteringResults";
            this.gboxCenteringResults.Size = new System.Drawing.Size(388, 120);
            this.gboxCenteringResults.TabIndex = 3;
            this.gboxCenteringResults.TabStop = false;
            this.gboxCenteringResults.Text = "Results";
            // 
            // lblCenterUnits2
            // 
            this.lblCenterUnits2.AutoSize = true;
            this.lblCenterUnits2.Location = new System.Drawing.Point(232, 72);
            this.lblCenterUnits2.Name = "lblCenterUnits2";
            this.lblCenterUnits2.Size = new System.Drawing.Size(20, 13);
            this.lblCenterUnits2.TabIndex = 23;
            this.lblCenterUnits2.Text = "ms";
            // 
            // lblCenterUnits1
            // 
            this.lblCenterUnits1.AutoSize = true;
            this.lblCenterUnits1.Location = new System.Drawing.Point(232, 36);
            this.lblCenterUnits1.Name = "lblCenterUnits1";
            this.lblCenterUnits1.Size = new System.Drawing.Size(20, 13);
            this.lblCenterUnits1.TabIndex = 22;
            this.lblCenterUnits1.Text = "ms";
            // 
            // lblLongAxisCenter
            // 
            this.lblLongAxisCenter.BackColor = System.Drawing.Color.White;
            this.lblLongAxisCenter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLongAxisCenter.Location = new System.Drawing.Point(180, 64);
            this.lblLongAxisCenter.Name = "lblLongAxisCenter";
            this.lblLongAxisCenter.Size = new System.Drawing.Size(44, 24);
            this.lblLongAxisCenter.TabIndex = 21;
            this.lblLongAxisCenter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLongAxisCenterLabel
            // 
            this.lblLongAxisCenterLabel.AutoSize = true;
            this.lblLongAxisCenterLabel.Location = new System.Drawing.Point(44, 68);
            this.lblLongAxisCenterLabel.Name = "lblLongAxisCenterLabel";
            this.lblLongAxisCenterLabel.Size = new System.Drawing.Size(130, 13);
            this.lblLongAxisCenterLabel.TabIndex = 20;
            this.lblLongAxisCenterLabel.Text = "Long Axis Centering Time:";
            // 
            // lblShortAxisCenter
            // 
            this.lblShortAxisCenter.BackColor = System.Drawing.Color.White;
            this.lblShortAxisCenter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblShortAxisCenter.Location = new System.Drawing.Point(180, 28);
            this.lblShortAxisCenter.Name = "lblShortAxisCenter";
            this.lblShortAxisCenter.Size = new System.Drawing.Size(44, 24);
            this.lblShortAxisCenter.TabIndex = 19;
            this.lblShortAxisCenter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblShortAxisCenterLabel
            // 
            this.lblShortAxisCenterLabel.AutoSize = true;
            this.lblShortAxisCenterLabel.Location = new System.Drawing.Point(44, 32);
            this.lblShortAxisCenterLabel.Name = "lblShortAxisCenterLabel";
            this.lblShortAxisCenterLabel.Size = new System.Drawing.Size(131, 13);
            this.lblShortAxisCenterLabel.TabIndex = 18;
            this.lblShortAxisCenterLabel.Text = "Short Axis Centering Time:";
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.gboxFinish);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(436, 364);
            // 
            // gboxFinish
            // 
            this.gboxFinish.CaptionID = 1892;
            this.gboxFinish.Controls.Add(this.gboxSummary);
            this.gboxFinish.Controls.Add(this.lblBoxFinish);
            this.gboxFinish.Location = new System.Drawing.Point(0, 0);
            this.gboxFinish.Name = "gboxFinish";
            this.gboxFinish.Size = new System.Drawing.Size(428, 360);
            this.gboxFinish.TabIndex = 0;
            this.gboxFinish.TabStop = false;
            this.gboxFinish.Text = "Finish";
            // 
            // gboxSummary
            // 
            this.gboxSummary.CaptionID = 5666;
            this.gboxSummary.Controls.Add(this.lblPartAreaStatus);
            this.gboxSummary.Controls.Add(this.lblPartAreaStatusLabel);
            this.gboxSummary.Controls.Add(this.lblFlipStatus);
            this.gboxSummary.Controls.Add(this.lblFlipStatusLabel);
            this.gboxSummary.Controls.Add(this.lblShiftStatus);
            this.gboxSummary.Controls.Add(this.lblShiftStatusLabel);
            this.gboxSummary.Controls.Add(this.lblCenteringStatus);
            this.gboxSummary.Controls.Add(this.lblCenteringStatusLabel);
            this.gboxSummary.Controls.Add(this.lblSeparationStatus);
            this.gboxSummary.Controls.Add(this.lblSeparationStatusLabel);
            this.gboxSummary.Controls.Add(this.lblOptPartsStatus);
            this.gboxSummary.Controls.Add(this.lblOptPartsStatusLabel);
            this.gboxSummary.Controls.Add(this.lblVibAmpStatus);
            this.gboxSummary.Controls.Add(this.lblVibFreqStatus);
            this.gboxSummary.Controls.Add(this.lblVibAmpStatusLabel);
            this.gboxSummary.Controls.Add(this.lblVibFreqStatusLabel);
            this.gboxSummary.Location = new System.Drawing.Point(68, 36);
            this.gboxSummary.Name = "gboxSummary";
            this.gboxSummary.Size = new System.Drawing.Size(288, 260);
            this.gboxSummary.TabIndex = 0;
            this.gboxSummary.TabStop = false;
            this.gboxSummary.Text = "Calibration Summary";
            // 
            // lblPartAreaStatus
            // 
            this.lblPartAreaStatus.AutoSize = true;
            this.lblPartAreaStatus.Location = new System.Drawing.Point(188, 88);
            this.lblPartAreaStatus.Name = "lblPartAreaStatus";
            this.lblPartAreaStatus.Size = new System.Drawing.Size(59, 13);
            this.lblPartAreaStatus.TabIndex = 5;
            this.lblPartAreaStatus.Text = "Incomplete";
            // 
            // lblPartAreaStatusLabel
            // 
            this.lblPartAreaStatusLabel.AutoSize = true;
            this.lblPartAreaStatusLabel.CaptionID = 5748;
            this.lblPartAreaStatusLabel.Location = new System.Drawing.Point(44, 88);
            this.lblPartAreaStatusLabel.Name = "lblPartAreaStatusLabel";
            this.lblPartAreaStatusLabel.Size = new System.Drawing.Size(54, 13);
            this.lblPartAreaStatusLabel.TabIndex = 4;
            this.lblPartAreaStatusLabel.Text = "Part Area:";
            // 
            // lblFlipStatus
            // 
            this.lblFlipStatus.AutoSize = true;
            this.lblFlipStatus.Location = new System.Drawing.Point(188, 228);
            this.lblFlipStatus.Name = "lblFlipStatus";
            this.lblFlipStatus.Size = new System.Drawing.Size(59, 13);
            this.lblFlipStatus.TabIndex = 15;
            this.lblFlipStatus.Text = "Incomplete";
            // 
            // lblFlipStatusLabel
            // 
            this.lblFlipStatusLabel.AutoSize = true;
            this.lblFlipStatusLabel.CaptionID = 5661;
            this.lblFlipStatusLabel.Location = new System.Drawing.Point(44, 228);
            this.lblFlipStatusLabel.Name = "lblFlipStatusLabel";
            this.lblFlipStatusLabel.Size = new System.Drawing.Size(26, 13);
            this.lblFlipStatusLabel.TabIndex = 14;
            this.lblFlipStatusLabel.Text = "Flip:";
            // 
            // lblShiftStatus
            // 
            this.lblShiftStatus.AutoSize = true;
            this.lblShiftStatus.Location = new System.Drawing.Point(188, 200);
            this.lblShiftStatus.Name = "lblShiftStatus";
            this.lblShiftStatus.Size = new System.Drawing.Size(59, 13);
            this.lblShiftStatus.TabIndex = 13;
            this.lblShiftStatus.Text = "Incomplete";
            // 
            // lblShiftStatusLabel
            // 
            this.lblShiftStatusLabel.AutoSize = true;
            this.lblShiftStatusLabel.CaptionID = 5660;
            this.lblShiftStatusLabel.Location = new System.Drawing.Point(44, 200);
            this.lblShiftStatusLabel.Name = "lblShiftStatusLabel";
            this.lblShiftStatusLabel.Size = new System.Drawing.Size(31, 13);
            this.lblShiftStatusLabel.TabIndex = 12;
            this.lblShiftStatusLabel.Text = "Shift:";
            // 
            // lblCenteringStatus
            // 
            this.lblCenteringStatus.AutoSize = true;
            this.lblCenteringStatus.Location = new System.Drawing.Point(188, 172);
            this.lblCenteringStatus.Name = "lblCenteringStatus";
            this.lblCenteringStatus.Size = new System.Drawing.Size(59, 13);
            this.lblCenteringStatus.TabIndex = 11;
            this.lblCenteringStatus.Text = "Incomplete";
            // 
            // lblCenteringStatusLabel
            // 
            this.lblCenteringStatusLabel.AutoSize = true;
            this.lblCenteringStatusLabel.CaptionID = 5659;
            this.lblCenteringStatusLabel.Location = new System.Drawing.Point(44, 172);
            this.lblCenteringStatusLabel.Name = "lblCenteringStatusLabel";
            this.lblCenteringStatusLabel.Size = new System.Drawing.Size(55, 13);
            this.lblCenteringStatusLabel.TabIndex = 10;
            this.lblCenteringStatusLabel.Text = "Centering:";
            // 
            // lblSeparationStatus
            // 
            this.lblSeparationStatus.AutoSize = true;
            this.lblSeparationStatus.Location = new System.Drawing.Point(188, 144);
            this.lblSeparationStatus.Name = "lblSeparationStatus";
            this.lblSeparationStatus.Size = new System.Drawing.Size(59, 13);
            this.lblSeparationStatus.TabIndex = 9;
            this.lblSeparationStatus.Text = "Incomplete";
            // 
            // lblSeparationStatusLabel
            // 
            this.lblSeparationStatusLabel.AutoSize = true;
            this.lblSeparationStatusLabel.CaptionID = 5658;
            this.lblSeparationStatusLabel.Location = new System.Drawing.Point(44, 144);
            this.lblSeparationStatusLabel.Name = "lblSeparationStatusLabel";
            this.lblSeparationStatusLabel.Size = new System.Drawing.Size(61, 13);
            this.lblSeparationStatusLabel.TabIndex = 8;
            this.lblSeparationStatusLabel.Text = "Separation:";
            // 
            // lblOptPartsStatus
            // 
            this.lblOptPartsStatus.AutoSize = true;
            this.lblOptPartsStatus.Location = new System.Drawing.Point(188, 116);
            this.lblOptPartsStatus.Name = "lblOptPartsStatus";
            this.lblOptPartsStatus.Size = new System.Drawing.Size(59, 13);
            this.lblOptPartsStatus.TabIndex = 7;
            this.lblOptPartsStatus.Text = "Incomplete";
            // 
            // lblOptPartsStatusLabel
            // 
            this.lblOptPartsStatusLabel.AutoSize = true;
            this.lblOptPartsStatusLabel.CaptionID = 5657;
            this.lblOptPartsStatusLabel.Location = new System.Drawing.Point(44, 116);
            this.lblOptPartsStatusLabel.Name = "lblOptPartsStatusLabel";
            this.lblOptPartsStatusLabel.Size = new System.Drawing.Size(127, 13);
            this.lblOptPartsStatusLabel.TabIndex = 6;
            this.lblOptPartsStatusLabel.Text = "Optimum number of parts:";
            // 
            // lblVibAmpStatus
            // 
            this.lblVibAmpStatus.AutoSize = true;
            this.lblVibAmpStatus.Location = new System.Drawing.Point(188, 60);
            this.lblVibAmpStatus.Name = "lblVibAmpStatus";
            this.lblVibAmpStatus.Size = new System.Drawing.Size(59, 13);
            this.lblVibAmpStatus.TabIndex = 3;
            this.lblVibAmpStatus.Text = "Incomplete";
            // 
            // lblVibFreqStatus
            // 
            this.lblVibFreqStatus.AutoSize = true;
            this.lblVibFreqStatus.Location = new System.Drawing.Point(188, 32);
            this.lblVibFreqStatus.Name = "lblVibFreqStatus";
            this.lblVibFreqStatus.Size = new System.Drawing.Size(59, 13);
            this.lblVibFreqStatus.TabIndex = 1;
            this.lblVibFreqStatus.Text = "Incomplete";
            // 
            // lblVibAmpStatusLabel
            // 
            this.lblVibAmpStatusLabel.AutoSize = true;
            this.lblVibAmpStatusLabel.CaptionID = 5656;
            this.lblVibAmpStatusLabel.Location = new System.Drawing.Point(44, 60);
            this.lblVibAmpStatusLabel.Name = "lblVibAmpStatusLabel";
            this.lblVibAmpStatusLabel.Size = new System.Drawing.Size(136, 13);
            this.lblVibAmpStatusLabel.TabIndex = 2;
            this.lblVibAmpStatusLabel.Text = "Feeder Vibration Amplitude:";
            // 
            // lblVibFreqStatusLabel
            // 
            this.lblVibFreqStatusLabel.AutoSize = true;
            this.lblVibFreqStatusLabel.CaptionID = 5655;
            this.lblVibFreqStatusLabel.Location = new System.Drawing.Point(44, 32);
            this.lblVibFreqStatusLabel.Name = "lblVibFreqStatusLabel";
            this.lblVibFreqStatusLabel.Size = new System.Drawing.Size(140, 13);
            this.lblVibFreqStatusLabel.TabIndex = 0;
            this.lblVibFreqStatusLabel.Text = "Feeder Vibration Frequency:";
            // 
            // lblBoxFinish
            // 
            this.lblBoxFinish.CaptionID = 5667;
            this.lblBoxFinish.Location = new System.Drawing.Point(32, 312);
            this.lblBoxFinish.Name = "lblBoxFinish";
            this.lblBoxFinish.Size = new System.Drawing.Size(368, 40);
            this.lblBoxFinish.TabIndex = 5;
            this.lblBoxFinish.Text = "Click Finish to save the new calibration parameters.";
            this.lblBoxFinish.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ultraTabPageControl11
            // 
            this.ultraTabPageControl11.Controls.Add(this.gboxPartArea);
            this.ultraTabPageControl11.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl11.Name = "ultraTabPageControl11";
            this.ultraTabPageControl11.Size = new System.Drawing.Size(436, 364);
            // 
            // gboxPartArea
            // 
            this.gboxPartArea.Controls.Add(this.lblPartAreaDesc);
            this.gboxPartArea.Controls.Add(this.gboxPartAreaInstructs);
            this.gboxPartArea.Controls.Add(this.gboxPartAreaResults);
            this.gboxPartArea.Location = new System.Drawing.Point(0, 0);
            this.gboxPartArea.Name = "gboxPartArea";
            this.gboxPartArea.Size = new System.Drawing.Size(428, 360);
            this.gboxPartArea.TabIndex = 4;
            this.gboxPartArea.TabStop = false;
            this.gboxPartArea.Text = "Step xx: Part Area";
            // 
            // lblPartAreaDesc
            // 
            this.lblPartAreaDesc.AutoSize = true;
            this.lblPartAreaDesc.Location = new System.Drawing.Point(20, 36);
            this.lblPartAreaDesc.Name = "lblPartAreaDesc";
            this.lblPartAreaDesc.Size = new System.Drawing.Size(152, 13);
            this.lblPartAreaDesc.TabIndex = 5;
            this.lblPartAreaDesc.Text = "The part area will be dtermined";
            // 
            // gboxPartAreaInstructs
            // 
            this.gboxPartAreaInstructs.CaptionID = 859;
            this.gboxPartAreaInstructs.Controls.Add(this.lblPartAreaInstructs);
            this.gboxPartAreaInstructs.Location = new System.Drawing.Point(20, 64);
            this.gboxPartAreaInstructs.Name = "gboxPartAreaInstructs";
            this.gboxPartAreaInstructs.Size = new System.Drawing.Size(388, 128);
            this.gboxPartAreaInstructs.TabIndex = 4;
            this.gboxPartAreaInstructs.TabStop = false;
            this.gboxPartAreaInstructs.Text = "Instructions";
            // 
            // lblPartAreaInstructs
            // 
            this.lblPartAreaInstructs.AutoSize = true;
            this.lblPartAreaInstructs.Location = new System.Drawing.Point(36, 36);
            this.lblPartAreaInstructs.Name = "lblPartAreaInstructs";
            this.lblPartAreaInstructs.Size = new System.Drawing.Size(185, 65);
            this.lblPartAreaInstructs.TabIndex = 5;
            this.lblPartAreaInstructs.Text = "1. Place 1 part on the feeder platform.\r\n\r\n2. Click Run to run the calibration." +
                "\r\n\r\n3. Click Next.\r\n";
            // 
            // gboxPartAreaResults
            // 
            this.gboxPartAreaResults.CaptionID = 5665;
            this.gboxPartAreaResults.Controls.Add(this.lblPartAreaUnits);
            this.gboxPartAreaResults.Controls.Add(this.lblPartAreaResult);
            this.gboxPartAreaResults.Controls.Add(this.lblPartAreaResultLabel);
            this.gboxPartAreaResults.Location = new System.Drawing.Point(20, 204);
            this.gboxPartAreaResults.Name = "gboxPartAreaResults";
            this.gboxPartAreaResults.Size = new System.Drawing.Size(388, 120);
            this.gboxPartAreaResults.TabIndex = 3;
            this.gboxPartAreaResults.TabStop = false;
            this.gboxPartAreaResults.Text = "Results";
            // 
            // lblPartAreaUnits
            // 
            this.lblPartAreaUnits.AutoSize = true;
            this.lblPartAreaUnits.Location = new System.Drawing.Point(160, 40);
            this.lblPartAreaUnits.Name = "lblPartAreaUnits";
            this.lblPartAreaUnits.Size = new System.Drawing.Size(33, 13);
            this.lblPartAreaUnits.TabIndex = 25;
            this.lblPartAreaUnits.Text = "pixels";
            // 
            // lblPartAreaResult
            // 
            this.lblPartAreaResult.BackColor = System.Drawing.Color.White;
            this.lblPartAreaResult.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPartAreaResult.Location = new System.Drawing.Point(100, 36);
            this.lblPartAreaResult.Name = "lblPartAreaResult";
            this.lblPartAreaResult.Size = new System.Drawing.Size(56, 24);
            this.lblPartAreaResult.TabIndex = 24;
            this.lblPartAreaResult.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPartAreaResultLabel
            // 
            this.lblPartAreaResultLabel.AutoSize = true;
            this.lblPartAreaResultLabel.Location = new System.Drawing.Point(44, 40);
            this.lblPartAreaResultLabel.Name = "lblPartAreaResultLabel";
            this.lblPartAreaResultLabel.Size = new System.Drawing.Size(54, 13);
            this.lblPartAreaResultLabel.TabIndex = 23;
            this.lblPartAreaResultLabel.Text = "Part Area:";
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(436, 364);
            // 
            // lbl2DTool
            // 
            this.lbl2DTool.Location = new System.Drawing.Point(130, 152);
            this.lbl2DTool.Name = "lbl2DTool";
            this.lbl2DTool.Size = new System.Drawing.Size(200, 52);
            this.lbl2DTool.TabIndex = 7;
            this.lbl2DTool.Text = "Takes longer to calibrate.  Provides more optimum performance.";
            // 
            // btnCancel
            // 
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new System.Drawing.Point(108, 428);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnBack
            // 
            this.btnBack.CaptionID = 853;
            this.btnBack.Location = new System.Drawing.Point(200, 428);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(80, 24);
            this.btnBack.TabIndex = 2;
            this.btnBack.Text = "<< &Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.CaptionID = 854;
            this.btnNext.Location = new System.Drawing.Point(292, 428);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(80, 24);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "&Next >>";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnRun
            // 
            this.btnRun.Location = new System.Drawing.Point(384, 428);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(80, 24);
            this.btnRun.TabIndex = 4;
            this.btnRun.Text = "&Run";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // btnFinish
            // 
            this.btnFinish.CaptionID = 1207;
            this.btnFinish.Location = new System.Drawing.Point(660, 428);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(80, 24);
            this.btnFinish.TabIndex = 7;
            this.btnFinish.Text = "&Finish";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.BackColor = System.Drawing.Color.White;
            this.lblMsg.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMsg.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMsg.Location = new System.Drawing.Point(8, 376);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(920, 40);
            this.lblMsg.TabIndex = 0;
            this.lblMsg.Text = "Follow the instructions shown above";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabWizard
            // 
            this.tabWizard.Controls.Add(this.ultraTabSharedControlsPage1);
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
            this.tabWizard.Location = new System.Drawing.Point(8, 8);
            this.tabWizard.Name = "tabWizard";
            this.tabWizard.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabWizard.Size = new System.Drawing.Size(436, 364);
            this.tabWizard.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.tabWizard.TabIndex = 22;
            ultraTab7.Key = "SelectCal";
            ultraTab7.TabPage = this.ultraTabPageControl3;
            ultraTab7.Text = "SelectCal";
            ultraTab1.Key = "VibFreq";
            ultraTab1.TabPage = this.ultraTabPageControl5;
            ultraTab1.Text = "VibFreq";
            ultraTab2.Key = "VibAmp";
            ultraTab2.TabPage = this.ultraTabPageControl6;
            ultraTab2.Text = "VibAmp";
            ultraTab3.Key = "OptPartNum";
            ultraTab3.TabPage = this.ultraTabPageControl2;
            ultraTab3.Text = "OptPartNum";
            ultraTab4.Key = "Shift";
            ultraTab4.TabPage = this.ultraTabPageControl10;
            ultraTab4.Text = "Shift";
            ultraTab5.Key = "Flip";
            ultraTab5.TabPage = this.ultraTabPageControl9;
            ultraTab5.Text = "Flip";
            ultraTab6.Key = "Separation";
            ultraTab6.TabPage = this.ultraTabPageControl7;
            ultraTab6.Text = "Separation";
            ultraTab8.Key = "Centering";
            ultraTab8.TabPage = this.ultraTabPageControl8;
            ultraTab8.Text = "Centering";
            ultraTab9.Key = "Finish";
            ultraTab9.TabPage = this.ultraTabPageControl4;
            ultraTab9.Text = "Finish";
            ultraTab10.Key = "PartArea";
            ultraTab10.TabPage = this.ultraTabPageControl11;
            ultraTab10.Text = "PartArea";
            this.tabWizard.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab7,
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6,
            ultraTab8,
            ultraTab9,
            ultraTab10});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(436, 364);
            // 
            // picVision
            // 
            this.picVision.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picVision.Camera = 0;
            this.picVision.ControlPanelVisible = false;
            this.picVision.CurrentCamera = 0;
            this.picVision.CurrentSequence = null;
            this.picVision.DisplayScrollBarWidth = 0;
            this.picVision.DisplayXOffset = 0;
            this.picVision.DisplayYOffset = 0;
            this.picVision.EnableCaptionChanged = false;
            this.picVision.EnableExtGraphics = false;
            this.picVision.GraphicsEnabled = false;
            this.picVision.ID = -1;
            this.picVision.Location = new System.Drawing.Point(452, 8);
            this.picVision.Message = "";
            this.picVision.ModelZoom = 0D;
            this.picVision.Name = "picVision";
            this.picVision.NewVideoReady = false;
            this.picVision.NoPaint = false;
            this.picVision.PaintBlackVideo = false;
            this.picVision.ProjectNumber = 1;
            this.picVision.RefreshVideo = false;
            this.picVision.RuntimeGraphicsOnly = false;
            this.picVision.ShowColor = true;
            this.picVision.ShowGrayscale = false;
            this.picVision.ShowingModel = false;
            this.picVision.ShowLive = false;
            this.picVision.ShowLiveCV = false;
            this.picVision.Size = new System.Drawing.Size(480, 360);
            this.picVision.SuspendNewVideo = false;
            this.picVision.TabIndex = 7;
            this.picVision.TeachingCalPoints = false;
            this.picVision.ToolTipText = "";
            this.picVision.VideoDataReceived = false;
            this.picVision.VideoDisplays = null;
            this.picVision.VideoEnabled = false;
            this.picVision.Vision = null;
            this.picVision.Zoom = -1D;
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.ultraTabControl1.Size = new System.Drawing.Size(200, 100);
            this.ultraTabControl1.TabIndex = 0;
            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(1, 20);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(196, 77);
            // 
            // btnIOMon
            // 
            this.btnIOMon.CaptionID = 81;
            this.btnIOMon.Location = new System.Drawing.Point(476, 428);
            this.btnIOMon.Name = "btnIOMon";
            this.btnIOMon.Size = new System.Drawing.Size(80, 24);
            this.btnIOMon.TabIndex = 5;
            this.btnIOMon.Text = "I/O Monitor";
            this.btnIOMon.UseVisualStyleBackColor = true;
            this.btnIOMon.Click += new System.EventHandler(this.btnIOMon_Click);
            // 
            // btnJogRobot
            // 
            this.btnJogRobot.CaptionID = 5788;
            this.btnJogRobot.Location = new System.Drawing.Point(568, 428);
            this.btnJogRobot.Name = "btnJogRobot";
            this.btnJogRobot.Size = new System.Drawing.Size(80, 24);
            this.btnJogRobot.TabIndex = 6;
            this.btnJogRobot.Text = "&Jog Robot";
            this.btnJogRobot.UseVisualStyleBackColor = true;
            this.btnJogRobot.Click += new System.EventHandler(this.btnJogRobot_Click);
            // 
            // frmPartFeedingCalib
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(942, 461);
            this.Controls.Add(this.btnJogRobot);
            this.Controls.Add(this.btnIOMon);
            this.Controls.Add(this.picVision);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.tabWizard);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.btnNext);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPartFeedingCalib";
            this.ShowInTaskbar = false;
            this.Text = "Part Feeder Calibration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPartFeedingCalib_FormClosing);
            this.Load += new System.EventHandler(this.frmPartFeedingCalib_Load);
            this.Shown += new System.EventHandler(this.frmPartFeedingCalib_Shown);
            this.ultraTabPageControl3.ResumeLayout(false);
            this.gboxSelectCal.ResumeLayout(false);
            this.gboxSelectCal.PerformLayout();
            this.ultraTabPageControl5.ResumeLayout(false);
            this.gboxVibFreq.ResumeLayout(false);
            this.gboxVibFreq.PerformLayout();
            this.gboxFreqInstructs.ResumeLayout(false);
            this.ultraTabPageControl6.ResumeLayout(false);
            this.gboxVibAmp.ResumeLayout(false);
            this.gboxVibAmp.PerformLayout();
            this.gboxAmpInstructs.ResumeLayout(false);
            this.gboxAmpInstructs.PerformLayout();
            this.gboxAmpResults.ResumeLayout(false);
            this.gboxAmpResults.PerformLayout();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.gboxOptNumParts.ResumeLayout(false);
            this.gboxOptNumParts.PerformLayout();
            this.gboxOptPartsInstructs.ResumeLayout(false);
            this.gboxOptPartsInstructs.PerformLayout();
            this.gboxOptPartsResults.ResumeLayout(false);
            this.gboxOptPartsResults.PerformLayout();
            this.ultraTabPageControl10.ResumeLayout(false);
            this.gboxShift.ResumeLayout(false);
            this.gboxShift.PerformLayout();
            this.gboxShiftInstructs.ResumeLayout(false);
            this.gboxShiftInstructs.PerformLayout();
            this.gboxShiftResults.ResumeLayout(false);
            this.gboxShiftResults.PerformLayout();
            this.ultraTabPageControl9.ResumeLayout(false);
            this.gboxFlip.ResumeLayout(false);
            this.gboxFlip.PerformLayout();
            this.gboxFlipInstructs.ResumeLayout(false);
            this.gboxFlipInstructs.PerformLayout();
            this.gboxFlipResults.ResumeLayout(false);
            this.gboxFlipResults.PerformLayout();
            this.ultraTabPageControl7.ResumeLayout(false);
            this.gboxSeparation.ResumeLayout(false);
            this.gboxSeparation.PerformLayout();
            this.gboxSeparationInstructs.ResumeLayout(false);
            this.gboxSeparationInstructs.PerformLayout();
            this.gboxSeparationResults.ResumeLayout(false);
            this.gboxSeparationResults.PerformLayout();
            this.ultraTabPageControl8.ResumeLayout(false);
            this.gboxCentering.ResumeLayout(false);
            this.gboxCentering.PerformLayout();
            this.gboxCenteringInstructs.ResumeLayout(false);
            this.gboxCenteringInstructs.PerformLayout();
            this.gboxCenteringResults.ResumeLayout(false);
            this.gboxCenteringResults.PerformLayout();
            this.ultraTabPageControl4.ResumeLayout(false);
            this.gboxFinish.ResumeLayout(false);
            this.gboxSummary.ResumeLayout(false);
            this.gboxSummary.PerformLayout();
            this.ultraTabPageControl11.ResumeLayout(false);
            this.gboxPartArea.ResumeLayout(false);
            this.gboxPartArea.PerformLayout();
            this.gboxPartAreaInstructs.ResumeLayout(false);
            this.gboxPartAreaInstructs.PerformLayout();
            this.gboxPartAreaResults.ResumeLayout(false);
            this.gboxPartAreaResults.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabWizard)).EndInit();
            this.tabWizard.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}

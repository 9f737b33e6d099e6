namespace beldaTo
{
    partial class frmPreferences
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPreferences));
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxWorkspacePrefs = new beldaNor.ecGroupBox();
            this.chkShowShutdown = new beldaNor.ecCheckBox();
            this.gboxSessionStart = new beldaNor.ecGroupBox();
            this.optOpenLastAll = new beldaNor.ecRadioButton();
            this.optOpenLastPrograms = new beldaNor.ecRadioButton();
            this.chkTipOfDay = new beldaNor.ecCheckBox();
            this.optNoOpenLast = new beldaNor.ecRadioButton();
            this.chkStopCompile = new beldaNor.ecCheckBox();
            this.chkAutoSave = new beldaNor.ecCheckBox();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxEditorPrefs = new beldaNor.ecGroupBox();
            this.panSyntaxHelp = new System.Windows.Forms.Panel();
            this.optSyntaxBelow = new beldaNor.ecRadioButton();
            this.optSyntaxAbove = new beldaNor.ecRadioButton();
            this.lblEditFont = new beldaNor.ecLabel();
            this.btnEditFont = new beldaNor.ecButton();
            this.txtTabStops = new beldaNor.ecTextBox();
            this.lblTabStops = new beldaNor.ecLabel();
            this.chkSyntaxHelp = new beldaNor.ecCheckBox();
            this.chkFunctionSeparators = new beldaNor.ecCheckBox();
            this.chkMarginIndicators = new beldaNor.ecCheckBox();
            this.chkAutoEndConstruct = new beldaNor.ecCheckBox();
            this.chkAutoIndent = new beldaNor.ecCheckBox();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxRbtMgrGeneralPrefs = new beldaNor.ecGroupBox();
            this.gboxRobotMgrDisplay = new beldaNor.ecGroupBox();
            this.optDialog = new beldaNor.ecRadioButton();
            this.optMDIWindow = new beldaNor.ecRadioButton();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxRbtMgrJogPrefs = new beldaNor.ecGroupBox();
            this.gboxJogOptions = new beldaNor.ecGroupBox();
            this.chkPromptNewPointInfo = new beldaNor.ecCheckBox();
            this.chkEnableMotionCmds = new beldaNor.ecCheckBox();
            this.chkConfirmTeach = new beldaNor.ecCheckBox();
            this.gboxJogBtnOrient = new beldaNor.ecGroupBox();
            this.cmbRobot = new beldaNor.ecComboBox();
            this.lblRobot = new beldaNor.ecLabel();
            this.cmbTopButton = new beldaNor.ecComboBox();
            this.lblTopButton = new beldaNor.ecLabel();
            this.btnJogUp = new beldaNor.ecButton();
            this.btnJogDown = new beldaNor.ecButton();
            this.btnJogRight = new beldaNor.ecButton();
            this.btnJogLeft = new beldaNor.ecButton();
            this.ultraTabPageControl9 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxRunWinPrefs = new beldaNor.ecGroupBox();
            this.chkAllowMultipleStarts = new beldaNor.ecCheckBox();
            this.chkRunClearOnStart = new beldaNor.ecCheckBox();
            this.lblRunFont = new beldaNor.ecLabel();
            this.btnRunFont = new beldaNor.ecButton();
            this.chkRunConfirmStart = new beldaNor.ecCheckBox();
            this.ultraTabPageControl10 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxCmdWinPrefs = new beldaNor.ecGroupBox();
            this.lblCommandWindowFont = new beldaNor.ecLabel();
            this.btnCommandWindowFont = new beldaNor.ecButton();
            this.chkCommandWindowPreserveContents = new beldaNor.ecCheckBox();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxGUIBuilder = new beldaNor.ecGroupBox();
            this.lblGridHeightPixels = new beldaNor.ecLabel();
            this.txtGridHeight = new beldaNor.ecTextBox();
            this.lblGridHeight = new beldaNor.ecLabel();
            this.lblGridWidthPixels = new beldaNor.ecLabel();
            this.txtGridWidth = new beldaNor.ecTextBox();
            this.lblGridWidth = new beldaNor.ecLabel();
            this.optSnapToGrid = new beldaNor.ecRadioButton();
            this.optSnapLines = new beldaNor.ecRadioButton();
            this.lblLayoutMode = new beldaNor.ecLabel();
            this.ultraTabPageControl11 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxLangPrefs = new beldaNor.ecGroupBox();
            this.optLangChineseSimp = new beldaNor.ecRadioButton();
            this.optLangChineseTrad = new beldaNor.ecRadioButton();
            this.optLangFrench = new beldaNor.ecRadioButton();
            this.optLangGerman = new beldaNor.ecRadioButton();
            this.optLangJapanese = new beldaNor.ecRadioButton();
            this.optLangEnglish = new beldaNor.ecRadioButton();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxSimPrefs = new beldaNor.ecGroupBox();
            this.ecGroupBox1 = new beldaNor.ecGroupBox();
            this.optSimModeless = new beldaNor.ecRadioButton();
            this.optSimMDI = new beldaNor.ecRadioButton();
            this.treePreferences = new System.Windows.Forms.TreeView();
            this.tabPreferences = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.btnClose = new beldaNor.ecButton();
            this.btnApply = new beldaNor.ecButton();
            this.btnDefaults = new beldaNor.ecButton();
            this.fontDlg = new System.Windows.Forms.FontDialog();
            this.btnRestore = new beldaNor.ecButton();
            this.btnLoad = new beldaNor.ecButton();
            this.btnSave = new beldaNor.ecButton();
            this.ultraTabPageControl2.SuspendLayout();
            this.gboxWorkspacePrefs.SuspendLayout();
            this.gboxSessionStart.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.gboxEditorPrefs.SuspendLayout();
            this.panSyntaxHelp.SuspendLayout();
            this.ultraTabPageControl5.SuspendLayout();
            this.gboxRbtMgrGeneralPrefs.SuspendLayout();
            this.gboxRobotMgrDisplay.SuspendLayout();
            this.ultraTabPageControl6.SuspendLayout();
            this.gboxRbtMgrJogPrefs.SuspendLayout();
            this.gboxJogOptions.SuspendLayout();
            this.gboxJogBtnOrient.SuspendLayout();
            this.ultraTabPageControl9.SuspendLayout();
            this.gboxRunWinPrefs.SuspendLayout();
            this.ultraTabPageControl10.SuspendLayout();
            this.gboxCmdWinPrefs.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.gboxGUIBuilder.SuspendLayout();
            this.ultraTabPageControl11.SuspendLayout();
            this.gboxLangPrefs.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            this.gboxSimPrefs.SuspendLayout();
            this.ecGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPreferences)).BeginInit();
            this.tabPreferences.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.gboxWorkspacePrefs);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(328, 310);
            // 
            // gboxWorkspacePrefs
            // 
            this.gboxWorkspacePrefs.CaptionID = 563;
            this.gboxWorkspacePrefs.Controls.Add(this.chkShowShutdown);
            this.gboxWorkspacePrefs.Controls.Add(this.gboxSessionStart);
            this.gboxWorkspacePrefs.Controls.Add(this.chkStopCompile);
            this.gboxWorkspacePrefs.Controls.Add(this.chkAutoSave);
            this.gboxWorkspacePrefs.Location = new System.Drawing.Point(4, 8);
            this.gboxWorkspacePrefs.Name = "gboxWorkspacePrefs";
            this.gboxWorkspacePrefs.Size = new System.Drawing.Size(320, 300);
            this.gboxWorkspacePrefs.TabIndex = 0;
            this.gboxWorkspacePrefs.TabStop = false;
            this.gboxWorkspacePrefs.Text = "Workspace Preferences";
            // 
            // chkShowShutdown
            // 
            this.chkShowShutdown.AutoSize = true;
            this.chkShowShutdown.CaptionID = 170;
            this.chkShowShutdown.CausesValidation = false;
            this.chkShowShutdown.IgnoreChange = false;
            this.chkShowShutdown.Location = new System.Drawing.Point(40, 84);
            this.chkShowShutdown.Name = "chkShowShutdown";
            this.chkShowShutdown.Size = new System.Drawing.Size(167, 17);
            this.chkShowShutdown.TabIndex = 3;
            this.chkShowShutdown.Text = "S&how shutdown dialog on exit";
            this.chkShowShutdown.UseVisualStyleBackColor = true;
            this.chkShowShutdown.Click += new System.EventHandler(this.DataChanged);
            // 
            // gboxSessionStart
            // 
            this.gboxSessionStart.CaptionID = 105;
            this.gboxSessionStart.Controls.Add(this.optOpenLastAll);
            this.gboxSessionStart.Controls.Add(this.optOpenLastPrograms);
            this.gboxSessionStart.Controls.Add(this.chkTipOfDay);
            this.gboxSessionStart.Controls.Add(this.optNoOpenLast);
            this.gboxSessionStart.Location = new System.Drawing.Point(40, 116);
            this.gboxSessionStart.Name = "gboxSessionStart";
            this.gboxSessionStart.Size = new System.Drawing.Size(238, 166);
            this.gboxSessionStart.TabIndex = 2;
            this.gboxSessionStart.TabStop = false;
            this.gboxSessionStart.Text = "Session Start";
            // 
            // optOpenLastAll
            // 
            this.optOpenLastAll.AutoSize = true;
            this.optOpenLastAll.CaptionID = 346;
            this.optOpenLastAll.Location = new System.Drawing.Point(27, 99);
            this.optOpenLastAll.Name = "optOpenLastAll";
            this.optOpenLastAll.Size = new System.Drawing.Size(183, 17);
            this.optOpenLastAll.TabIndex = 2;
            this.optOpenLastAll.TabStop = true;
            this.optOpenLastAll.Text = "Op&en last project and all windows";
            this.optOpenLastAll.UseVisualStyleBackColor = true;
            this.optOpenLastAll.Click += new System.EventHandler(this.DataChanged);
            // 
            // optOpenLastPrograms
            // 
            this.optOpenLastPrograms.AutoSize = true;
            this.optOpenLastPrograms.CaptionID = 345;
            this.optOpenLastPrograms.Location = new System.Drawing.Point(27, 64);
            this.optOpenLastPrograms.Name = "optOpenLastPrograms";
            this.optOpenLastPrograms.Size = new System.Drawing.Size(172, 17);
            this.optOpenLastPrograms.TabIndex = 1;
            this.optOpenLastPrograms.TabStop = true;
            this.optOpenLastPrograms.Text = "&Open last project and programs";
            this.optOpenLastPrograms.UseVisualStyleBackColor = true;
            this.optOpenLastPrograms.Click += new System.EventHandler(this.DataChanged);
            // 
            // chkTipOfDay
            // 
            this.chkTipOfDay.AutoSize = true;
            this.chkTipOfDay.CaptionID = 347;
            this.chkTipOfDay.IgnoreChange = false;
            this.chkTipOfDay.Location = new System.Drawing.Point(27, 132);
            this.chkTipOfDay.Name = "chkTipOfDay";
            this.chkTipOfDay.Size = new System.Drawing.Size(117, 17);
            this.chkTipOfDay.TabIndex = 3;
            this.chkTipOfDay.Text = "Sho&w tip of the day";
            this.chkTipOfDay.UseVisualStyleBackColor = true;
            this.chkTipOfDay.Click += new System.EventHandler(this.DataChanged);
            // 
            // optNoOpenLast
            // 
            this.optNoOpenLast.AutoSize = true;
            this.optNoOpenLast.CaptionID = 344;
            this.optNoOpenLast.Location = new System.Drawing.Point(27, 31);
            this.optNoOpenLast.Name = "optNoOpenLast";
            this.optNoOpenLast.Size = new System.Drawing.Size(138, 17);
            this.optNoOpenLast.TabIndex = 0;
            this.optNoOpenLast.TabStop = true;
            this.optNoOpenLast.Text = "Do &not open last project";
            this.optNoOpenLast.UseVisualStyleBackColor = true;
            this.optNoOpenLast.Click += new System.EventHandler(this.DataChanged);
            // 
            // chkStopCompile
            // 
            this.chkStopCompile.AutoSize = true;
            this.chkStopCompile.CaptionID = 104;
            this.chkStopCompile.IgnoreChange = false;
            this.chkStopCompile.Location = new System.Drawing.Point(40, 56);
            this.chkStopCompile.Name = "chkStopCompile";
            this.chkStopCompile.Size = new System.Drawing.Size(154, 17);
            this.chkStopCompile.TabIndex = 1;
            this.chkStopCompile.Text = "&Stop compile after first error";
            this.chkStopCompile.UseVisualStyleBackColor = true;
            this.chkStopCompile.Click += new System.EventHandler(this.DataChanged);
            // 
            // chkAutoSave
            // 
            this.chkAutoSave.AutoSize = true;
            this.chkAutoSave.CaptionID = 800;
            this.chkAutoSave.IgnoreChange = false;
            this.chkAutoSave.Location = new System.Drawing.Point(40, 28);
            this.chkAutoSave.Name = "chkAutoSave";
            this.chkAutoSave.Size = new System.Drawing.Size(90, 17);
            this.chkAutoSave.TabIndex = 0;
            this.chkAutoSave.Text = "Auto &file save";
            this.chkAutoSave.UseVisualStyleBackColor = true;
            this.chkAutoSave.Click += new System.EventHandler(this.DataChanged);
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.gboxEditorPrefs);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(328, 310);
            // 
            // gboxEditorPrefs
            // 
            this.gboxEditorPrefs.CaptionID = 564;
            this.gboxEditorPrefs.Controls.Add(this.panSyntaxHelp);
            this.gboxEditorPrefs.Controls.Add(this.lblEditFont);
            this.gboxEditorPrefs.Controls.Add(this.btnEditFont);
            this.gboxEditorPrefs.Controls.Add(this.txtTabStops);
            this.gboxEditorPrefs.Controls.Add(this.lblTabStops);
            this.gboxEditorPrefs.Controls.Add(this.chkSyntaxHelp);
            this.gboxEditorPrefs.Controls.Add(this.chkFunctionSeparators);
            this.gboxEditorPrefs.Controls.Add(this.chkMarginIndicators);
            this.gboxEditorPrefs.Controls.Add(this.chkAutoEndConstruct);
            this.gboxEditorPrefs.Controls.Add(this.chkAutoIndent);
            this.gboxEditorPrefs.Location = new System.Drawing.Point(4, 8);
            this.gboxEditorPrefs.Name = "gboxEditorPrefs";
            this.gboxEditorPrefs.Size = new System.Drawing.Size(320, 300);
            this.gboxEditorPrefs.TabIndex = 0;
            this.gboxEditorPrefs.TabStop = false;
            this.gboxEditorPrefs.Text = "Editor Preferences";
            // 
            // panSyntaxHelp
            // 
            this.panSyntaxHelp.BackColor = System.Drawing.Color.Transparent;
            this.panSyntaxHelp.Controls.Add(this.optSyntaxBelow);
            this.panSyntaxHelp.Controls.Add(this.optSyntaxAbove);
            this.panSyntaxHelp.Location = new System.Drawing.Point(136, 172);
            this.panSyntaxHelp.Name = "panSyntaxHelp";
            this.panSyntaxHelp.Size = new System.Drawing.Size(176, 24);
            this.panSyntaxHelp.TabIndex = 9;
            // 
            // optSyntaxBelow
            // 
            this.optSyntaxBelow.AutoSize = true;
            this.optSyntaxBelow.CaptionID = 3747;
            this.optSyntaxBelow.Location = new System.Drawing.Point(96, 4);
            this.optSyntaxBelow.Name = "optSyntaxBelow";
            this.optSyntaxBelow.Size = new System.Drawing.Size(77, 17);
            this.optSyntaxBelow.TabIndex = 1;
            this.optSyntaxBelow.TabStop = true;
            this.optSyntaxBelow.Text = "Below Line";
            this.optSyntaxBelow.UseVisualStyleBackColor = true;
            this.optSyntaxBelow.CheckedChanged += new System.EventHandler(this.DataChanged);
            // 
            // optSyntaxAbove
            // 
            this.optSyntaxAbove.AutoSize = true;
            this.optSyntaxAbove.CaptionID = 3746;
            this.optSyntaxAbove.Location = new System.Drawing.Point(4, 4);
            this.optSyntaxAbove.Name = "optSyntaxAbove";
            this.optSyntaxAbove.Size = new System.Drawing.Size(79, 17);
            this.optSyntaxAbove.TabIndex = 0;
            this.optSyntaxAbove.TabStop = true;
            this.optSyntaxAbove.Text = "Above Line";
            this.optSyntaxAbove.UseVisualStyleBackColor = true;
            this.optSyntaxAbove.CheckedChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblEditFont
            // 
            this.lblEditFont.AutoSize = true;
            this.lblEditFont.Location = new System.Drawing.Point(132, 252);
            this.lblEditFont.Name = "lblEditFont";
            this.lblEditFont.Size = new System.Drawing.Size(95, 13);
            this.lblEditFont.TabIndex = 8;
            this.lblEditFont.Text = "Courier New, 10 pt";
            // 
            // btnEditFont
            // 
            this.btnEditFont.CaptionID = 16;
            this.btnEditFont.Location = new System.Drawing.Point(44, 247);
            this.btnEditFont.Name = "btnEditFont";
            this.btnEditFont.Size = new System.Drawing.Size(80, 24);
            this.btnEditFont.TabIndex = 7;
            this.btnEditFont.Text = "&Font...";
            this.btnEditFont.UseVisualStyleBackColor = true;
            this.btnEditFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // txtTabStops
            // 
            this.txtTabStops.Location = new System.Drawing.Point(106, 208);
            this.txtTabStops.MaxLength = 2;
            this.txtTabStops.Name = "txtTabStops";
            this.txtTabStops.Size = new System.Drawing.Size(33, 20);
            this.txtTabStops.TabIndex = 6;
            this.txtTabStops.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtTabStops.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTabStops_KeyPress);
            // 
            // lblTabStops
            // 
            this.lblTabStops.AutoSize = true;
            this.lblTabStops.CaptionID = 172;
            this.lblTabStops.Location = new System.Drawing.Point(41, 211);
            this.lblTabStops.Name = "lblTabStops";
            this.lblTabStops.Size = new System.Drawing.Size(59, 13);
            this.lblTabStops.TabIndex = 5;
            this.lblTabStops.Text = "&Tab Stops:";
            // 
            // chkSyntaxHelp
            // 
            this.chkSyntaxHelp.AutoSize = true;
            this.chkSyntaxHelp.CaptionID = 1786;
            this.chkSyntaxHelp.IgnoreChange = false;
            this.chkSyntaxHelp.Location = new System.Drawing.Point(44, 176);
            this.chkSyntaxHelp.Name = "chkSyntaxHelp";
            this.chkSyntaxHelp.Size = new System.Drawing.Size(83, 17);
            this.chkSyntaxHelp.TabIndex = 4;
            this.chkSyntaxHelp.Text = "&Syntax Help";
            this.chkSyntaxHelp.UseVisualStyleBackColor = true;
            this.chkSyntaxHelp.CheckedChanged += new System.EventHandler(this.chkSyntaxHelp_CheckedChanged);
            // 
            // chkFunctionSeparators
            // 
            this.chkFunctionSeparators.AutoSize = true;
            this.chkFunctionSeparators.CaptionID = 1721;
            this.chkFunctionSeparators.IgnoreChange = false;
            this.chkFunctionSeparators.Location = new System.Drawing.Point(44, 140);
            this.chkFunctionSeparators.Name = "chkFunctionSeparators";
            this.chkFunctionSeparators.Size = new System.Drawing.Size(121, 17);
            this.chkFunctionSeparators.TabIndex = 3;
            this.chkFunctionSeparators.Text = "&Function Separators";
            this.chkFunctionSeparators.UseVisualStyleBackColor = true;
            this.chkFunctionSeparators.Click += new System.EventHandler(this.DataChanged);
            // 
            // chkMarginIndicators
            // 
            this.chkMarginIndicators.AutoSize = true;
            this.chkMarginIndicators.CaptionID = 1720;
            this.chkMarginIndicators.IgnoreChange = false;
            this.chkMarginIndicators.Location = new System.Drawing.Point(44, 106);
            this.chkMarginIndicators.Name = "chkMarginIndicators";
            this.chkMarginIndicators.Size = new System.Drawing.Size(107, 17);
            this.chkMarginIndicators.TabIndex = 2;
            this.chkMarginIndicators.Text = "&Margin Indicators";
            this.chkMarginIndicators.UseVisualStyleBackColor = true;
            this.chkMarginIndicators.Click += new System.EventHandler(this.DataChanged);
            // 
            // chkAutoEndConstruct
            // 
            this.chkAutoEndConstruct.AutoSize = true;
            this.chkAutoEndConstruct.CaptionID = 1717;
            this.chkAutoEndConstruct.IgnoreChange = false;
            this.chkAutoEndConstruct.Location = new System.Drawing.Point(44, 72);
            this.chkAutoEndConstruct.Name = "chkAutoEndConstruct";
            this.chkAutoEndConstruct.Size = new System.Drawing.Size(118, 17);
            this.chkAutoEndConstruct.TabIndex = 1;
            this.chkAutoEndConstruct.Text = "Auto &End Construct";
            this.chkAutoEndConstruct.UseVisualStyleBackColor = true;
            this.chkAutoEndConstruct.Click += new System.EventHandler(this.DataChanged);
            // 
            // chkAutoIndent
            // 
            this.chkAutoIndent.AutoSize = true;
            this.chkAutoIndent.CaptionID = 169;
            this.chkAutoIndent.IgnoreChange = false;
            this.chkAutoIndent.Location = new System.Drawing.Point(44, 40);
            this.chkAutoIndent.Name = "chkAutoIndent";
            this.chkAutoIndent.Size = new System.Drawing.Size(81, 17);
            this.chkAutoIndent.TabIndex = 0;
            this.chkAutoIndent.Text = "Auto &Indent";
            this.chkAutoIndent.UseVisualStyleBackColor = true;
            this.chkAutoIndent.Click += new System.EventHandler(this.DataChanged);
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.gboxRbtMgrGeneralPrefs);
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(328, 310);
            // 
            // gboxRbtMgrGeneralPrefs
            // 
            this.gboxRbtMgrGeneralPrefs.CaptionID = 1346;
            this.gboxRbtMgrGeneralPrefs.Controls.Add(this.gboxRobotMgrDisplay);
            this.gboxRbtMgrGeneralPrefs.Location = new System.Drawing.Point(4, 8);
            this.gboxRbtMgrGeneralPrefs.Name = "gboxRbtMgrGeneralPrefs";
            this.gboxRbtMgrGeneralPrefs.Size = new System.Drawing.Size(320, 300);
            this.gboxRbtMgrGeneralPrefs.TabIndex = 0;
            this.gboxRbtMgrGeneralPrefs.TabStop = false;
            this.gboxRbtMgrGeneralPrefs.Text = "Robot Manager General Preferences";
            // 
            // gboxRobotMgrDisplay
            // 
            this.gboxRobotMgrDisplay.CaptionID = 394;
            this.gboxRobotMgrDisplay.Controls.Add(this.optDialog);
            this.gboxRobotMgrDisplay.Controls.Add(this.optMDIWindow);
            this.gboxRobotMgrDisplay.Location = new System.Drawing.Point(24, 32);
            this.gboxRobotMgrDisplay.Name = "gboxRobotMgrDisplay";
            this.gboxRobotMgrDisplay.Size = new System.Drawing.Size(265, 100);
            this.gboxRobotMgrDisplay.TabIndex = 0;
            this.gboxRobotMgrDisplay.TabStop = false;
            this.gboxRobotMgrDisplay.Text = "Display";
            // 
            // optDialog
            // 
            this.optDialog.AutoSize = true;
            this.optDialog.CaptionID = 2623;
            this.optDialog.Location = new System.Drawing.Point(88, 60);
            this.optDialog.Name = "optDialog";
            this.optDialog.Size = new System.Drawing.Size(55, 17);
            this.optDialog.TabIndex = 1;
            this.optDialog.TabStop = true;
            this.optDialog.Text = "D&ialog";
            this.optDialog.UseVisualStyleBackColor = true;
            this.optDialog.Click += new System.EventHandler(this.DataChanged);
            // 
            // optMDIWindow
            // 
            this.optMDIWindow.AutoSize = true;
            this.optMDIWindow.CaptionID = 2622;
            this.optMDIWindow.Location = new System.Drawing.Point(88, 28);
            this.optMDIWindow.Name = "optMDIWindow";
            this.optMDIWindow.Size = new System.Drawing.Size(87, 17);
            this.optMDIWindow.TabIndex = 0;
            this.optMDIWindow.TabStop = true;
            this.optMDIWindow.Text = "&MDI Window";
            this.optMDIWindow.UseVisualStyleBackColor = true;
            this.optMDIWindow.Click += new System.EventHandler(this.DataChanged);
            // 
            // ultraTabPageControl6
            // 
            this.ultraTabPageControl6.Controls.Add(this.gboxRbtMgrJogPrefs);
            this.ultraTabPageControl6.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            this.ultraTabPageControl6.Size = new System.Drawing.Size(328, 310);
            // 
            // gboxRbtMgrJogPrefs
            // 
            this.gboxRbtMgrJogPrefs.CaptionID = 1345;
            this.gboxRbtMgrJogPrefs.Controls.Add(this.gboxJogOptions);
            this.gboxRbtMgrJogPrefs.Controls.Add(this.gboxJogBtnOrient);
            this.gboxRbtMgrJogPrefs.Location = new System.Drawing.Point(4, 8);
            this.gboxRbtMgrJogPrefs.Name = "gboxRbtMgrJogPrefs";
            this.gboxRbtMgrJogPrefs.Size = new System.Drawing.Size(320, 300);
            this.gboxRbtMgrJogPrefs.TabIndex = 0;
            this.gboxRbtMgrJogPrefs.TabStop = false;
            this.gboxRbtMgrJogPrefs.Text = "Robot Manager Jogging Preferences";
            // 
            // gboxJogOptions
            // 
            this.gboxJogOptions.CaptionID = 288;
            this.gboxJogOptions.Controls.Add(this.chkPromptNewPointInfo);
            this.gboxJogOptions.Controls.Add(this.chkEnableMotionCmds);
            this.gboxJogOptions.Controls.Add(this.chkConfirmTeach);
            this.gboxJogOptions.Location = new System.Drawing.Point(16, 192);
            this.gboxJogOptions.Name = "gboxJogOptions";
            this.gboxJogOptions.Size = new System.Drawing.Size(286, 100);
            this.gboxJogOptions.TabIndex = 1;
            this.gboxJogOptions.TabStop = false;
            this.gboxJogOptions.Text = "Design Mode Options";
            // 
            // chkPromptNewPointInfo
            // 
            this.chkPromptNewPointInfo.AutoSize = true;
            this.chkPromptNewPointInfo.CaptionID = 3047;
            this.chkPromptNewPointInfo.IgnoreChange = false;
            this.chkPromptNewPointInfo.Location = new System.Drawing.Point(28, 72);
            this.chkPromptNewPointInfo.Name = "chkPromptNewPointInfo";
            this.chkPromptNewPointInfo.Size = new System.Drawing.Size(177, 17);
            this.chkPromptNewPointInfo.TabIndex = 2;
            this.chkPromptNewPointInfo.Text = "&Prompt for new point information";
            this.chkPromptNewPointInfo.UseVisualStyleBackColor = true;
            this.chkPromptNewPointInfo.Click += new System.EventHandler(this.DataChanged);
            // 
            // chkEnableMotionCmds
            // 
            this.chkEnableMotionCmds.AutoSize = true;
            this.chkEnableMotionCmds.CaptionID = 290;
            this.chkEnableMotionCmds.IgnoreChange = false;
            this.chkEnableMotionCmds.Location = new System.Drawing.Point(28, 48);
            this.chkEnableMotionCmds.Name = "chkEnableMotionCmds";
            this.chkEnableMotionCmds.Size = new System.Drawing.Size(147, 17);
            this.chkEnableMotionCmds.TabIndex = 1;
            this.chkEnableMotionCmds.Text = "&Enable motion commands";
            this.chkEnableMotionCmds.UseVisualStyleBackColor = true;
            this.chkEnableMotionCmds.Click += new System.EventHandler(this.DataChanged);
            // 
            // chkConfirmTeach
            // 
            this.chkConfirmTeach.AutoSize = true;
            this.chkConfirmTeach.CaptionID = 289;
            this.chkConfirmTeach.IgnoreChange = false;
            this.chkConfirmTeach.Location = new System.Drawing.Point(28, 22);
            this.chkConfirmTeach.Name = "chkConfirmTeach";
            this.chkConfirmTeach.Size = new System.Drawing.Size(91, 17);
            this.chkConfirmTeach.TabIndex = 0;
            this.chkConfirmTeach.Text = "&Confirm teach";
            this.chkConfirmTeach.UseVisualStyleBackColor = true;
            this.chkConfirmTeach.Click += new System.EventHandler(this.DataChanged);
            // 
            // gboxJogBtnOrient
            // 
            this.gboxJogBtnOrient.CaptionID = 283;
            this.gboxJogBtnOrient.Controls.Add(this.cmbRobot);
            this.gboxJogBtnOrient.Controls.Add(this.lblRobot);
            this.gboxJogBtnOrient.Controls.Add(this.cmbTopButton);
            this.gboxJogBtnOrient.Controls.Add(this.lblTopButton);
            this.gboxJogBtnOrient.Controls.Add(this.btnJogUp);
            this.gboxJogBtnOrient.Controls.Add(this.btnJogDown);
            this.gboxJogBtnOrient.Controls.Add(this.btnJogRight);
            this.gboxJogBtnOrient.Controls.Add(this.btnJogLeft);
            this.gboxJogBtnOrient.Location = new System.Drawing.Point(16, 20);
            this.gboxJogBtnOrient.Name = "gboxJogBtnOrient";
            this.gboxJogBtnOrient.Size = new System.Drawing.Size(286, 164);
            this.gboxJogBtnOrient.TabIndex = 0;
            this.gboxJogBtnOrient.TabStop = false;
            this.gboxJogBtnOrient.Text = "Jog Button Orientation";
            // 
            // cmbRobot
            // 
            this.cmbRobot.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbRobot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRobot.FormattingEnabled = true;
            this.cmbRobot.IgnoreSelectionChange = false;
            this.cmbRobot.Location = new System.Drawing.Point(52, 20);
            this.cmbRobot.Name = "cmbRobot";
            this.cmbRobot.Size = new System.Drawing.Size(188, 21);
            this.cmbRobot.TabIndex = 1;
            this.cmbRobot.SelectedIndexChanged += new System.EventHandler(this.cmbRobot_SelectedIndexChanged);
            // 
            // lblRobot
            // 
            this.lblRobot.AutoSize = true;
            this.lblRobot.CaptionID = 2143;
            this.lblRobot.Location = new System.Drawing.Point(8, 24);
            this.lblRobot.Name = "lblRobot";
            this.lblRobot.Size = new System.Drawing.Size(39, 13);
            this.lblRobot.TabIndex = 0;
            this.lblRobot.Text = "Robot:";
            // 
            // cmbTopButton
            // 
            this.cmbTopButton.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTopButton.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTopButton.FormattingEnabled = true;
            this.cmbTopButton.IgnoreSelectionChange = false;
            this.cmbTopButton.Location = new System.Drawing.Point(232, 87);
            this.cmbTopButton.Name = "cmbTopButton";
            this.cmbTopButton.Size = new System.Drawing.Size(45, 21);
            this.cmbTopButton.TabIndex = 7;
            this.cmbTopButton.SelectedIndexChanged += new System.EventHandler(this.cmbTopButton_SelectedIndexChanged);
            // 
            // lblTopButton
            // 
            this.lblTopButton.AutoSize = true;
            this.lblTopButton.CaptionID = 284;
            this.lblTopButton.Location = new System.Drawing.Point(168, 91);
            this.lblTopButton.Name = "lblTopButton";
            this.lblTopButton.Size = new System.Drawing.Size(63, 13);
            this.lblTopButton.TabIndex = 6;
            this.lblTopButton.Text = "Top &Button:";
            // 
            // btnJogUp
            // 
            this.btnJogUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnJogUp.Image = ((System.Drawing.Image)(resources.GetObject("btnJogUp.Image")));
            this.btnJogUp.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnJogUp.Location = new System.Drawing.Point(64, 51);
            this.btnJogUp.Name = "btnJogUp";
            this.btnJogUp.Size = new System.Drawing.Size(48, 48);
            this.btnJogUp.TabIndex = 3;
            this.btnJogUp.Text = "-Y";
            this.btnJogUp.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnJogUp.UseVisualStyleBackColor = true;
            this.btnJogUp.Click += new System.EventHandler(this.btnJog_Click);
            // 
            // btnJogDown
            // 
            this.btnJogDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnJogDown.Image = ((System.Drawing.Image)(resources.GetObject("btnJogDown.Image")));
            this.btnJogDown.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnJogDown.Location = new System.Drawing.Point(64, 108);
            this.btnJogDown.Name = "btnJogDown";
            this.btnJogDown.Size = new System.Drawing.Size(48, 48);
            this.btnJogDown.TabIndex = 5;
            this.btnJogDown.Text = "+Y";
            this.btnJogDown.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnJogDown.UseVisualStyleBackColor = true;
            this.btnJogDown.Click += new System.EventHandler(this.btnJog_Click);
            // 
            // btnJogRight
            // 
            this.btnJogRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnJogRight.Image = ((System.Drawing.Image)(resources.GetObject("btnJogRight.Image")));
            this.btnJogRight.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnJogRight.Location = new System.Drawing.Point(118, 74);
            this.btnJogRight.Name = "btnJogRight";
            this.btnJogRight.Size = new System.Drawing.Size(48, 48);
            this.btnJogRight.TabIndex = 4;
            this.btnJogRight.Text = "-X";
            this.btnJogRight.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnJogRight.UseVisualStyleBackColor = true;
            this.btnJogRight.Click += new System.EventHandler(this.btnJog_Click);
            // 
            // btnJogLeft
            // 
            this.btnJogLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnJogLeft.Image = ((System.Drawing.Image)(resources.GetObject("btnJogLeft.Image")));
            this.btnJogLeft.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnJogLeft.Location = new System.Drawing.Point(10, 74);
            this.btnJogLeft.Name = "btnJogLeft";
            this.btnJogLeft.Size = new System.Drawing.Size(48, 48);
            this.btnJogLeft.TabIndex = 2;
            this.btnJogLeft.Text = "+X";
            this.btnJogLeft.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnJogLeft.UseVisualStyleBackColor = true;
            this.btnJogLeft.Click += new System.EventHandler(this.btnJog_Click);
            // 
            // ultraTabPageControl9
            // 
            this.ultraTabPageControl9.Controls.Add(this.gboxRunWinPrefs);
            this.ultraTabPageControl9.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl9.Name = "ultraTabPageControl9";
            this.ultraTabPageControl9.Size = new System.Drawing.Size(328, 310);
            // 
            // gboxRunWinPrefs
            // 
            this.gboxRunWinPrefs.CaptionID = 1331;
            this.gboxRunWinPrefs.Controls.Add(this.chkAllowMultipleStarts);
            this.gboxRunWinPrefs.Controls.Add(this.chkRunClearOnStart);
            this.gboxRunWinPrefs.Controls.Add(this.lblRunFont);
            this.gboxRunWinPrefs.Controls.Add(this.btnRunFont);
            this.gboxRunWinPrefs.Controls.Add(this.chkRunConfirmStart);
            this.gboxRunWinPrefs.Location = new System.Drawing.Point(4, 8);
            this.gboxRunWinPrefs.Name = "gboxRunWinPrefs";
            this.gboxRunWinPrefs.Size = new System.Drawing.Size(320, 300);
            this.gboxRunWinPrefs.TabIndex = 0;
            this.gboxRunWinPrefs.TabStop = false;
            this.gboxRunWinPrefs.Text = "Run Window Preferences";
            // 
            // chkAllowMultipleStarts
            // 
            this.chkAllowMultipleStarts.AutoSize = true;
            this.chkAllowMultipleStarts.CaptionID = 597;
            this.chkAllowMultipleStarts.IgnoreChange = false;
            this.chkAllowMultipleStarts.Location = new System.Drawing.Point(72, 124);
            this.chkAllowMultipleStarts.Name = "chkAllowMultipleStarts";
            this.chkAllowMultipleStarts.Size = new System.Drawing.Size(182, 17);
            this.chkAllowMultipleStarts.TabIndex = 2;
            this.chkAllowMultipleStarts.Text = "Allow &multiple tasks to be started ";
            this.chkAllowMultipleStarts.UseVisualStyleBackColor = true;
            this.chkAllowMultipleStarts.Click += new System.EventHandler(this.DataChanged);
            // 
            // chkRunClearOnStart
            // 
            this.chkRunClearOnStart.AutoSize = true;
            this.chkRunClearOnStart.CaptionID = 1330;
            this.chkRunClearOnStart.IgnoreChange = false;
            this.chkRunClearOnStart.Location = new System.Drawing.Point(72, 88);
            this.chkRunClearOnStart.Name = "chkRunClearOnStart";
            this.chkRunClearOnStart.Size = new System.Drawing.Size(147, 17);
            this.chkRunClearOnStart.TabIndex = 1;
            this.chkRunClearOnStart.Text = "Cl&ear text window on start";
            this.chkRunClearOnStart.UseVisualStyleBackColor = true;
            this.chkRunClearOnStart.Click += new System.EventHandler(this.DataChanged);
            // 
            // lblRunFont
            // 
            this.lblRunFont.AutoSize = true;
            this.lblRunFont.Location = new System.Drawing.Point(160, 164);
            this.lblRunFont.Name = "lblRunFont";
            this.lblRunFont.Size = new System.Drawing.Size(95, 13);
            this.lblRunFont.TabIndex = 4;
            this.lblRunFont.Text = "Courier New, 10 pt";
            // 
            // btnRunFont
            // 
            this.btnRunFont.CaptionID = 16;
            this.btnRunFont.Location = new System.Drawing.Point(72, 160);
            this.btnRunFont.Name = "btnRunFont";
            this.btnRunFont.Size = new System.Drawing.Size(80, 24);
            this.btnRunFont.TabIndex = 3;
            this.btnRunFont.Text = "&Font...";
            this.btnRunFont.UseVisualStyleBackColor = true;
            this.btnRunFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // chkRunConfirmStart
            // 
            this.chkRunConfirmStart.AutoSize = true;
            this.chkRunConfirmStart.CaptionID = 1324;
            this.chkRunConfirmStart.IgnoreChange = false;
            this.chkRunConfirmStart.Location = new System.Drawing.Point(72, 52);
            this.chkRunConfirmStart.Name = "chkRunConfirmStart";
            this.chkRunConfirmStart.Size = new System.Drawing.Size(84, 17);
            this.chkRunConfirmStart.TabIndex = 0;
            this.chkRunConfirmStart.Text = "&Confirm start";
            this.chkRunConfirmStart.UseVisualStyleBackColor = true;
            this.chkRunConfirmStart.Click += new System.EventHandler(this.DataChanged);
            // 
            // ultraTabPageControl10
            // 
            this.ultraTabPageControl10.Controls.Add(this.gboxCmdWinPrefs);
            this.ultraTabPageControl10.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl10.Name = "ultraTabPageControl10";
            this.ultraTabPageControl10.Size = new System.Drawing.Size(328, 310);
            // 
            // gboxCmdWinPrefs
            // 
            this.gboxCmdWinPrefs.CaptionID = 1340;
            this.gboxCmdWinPrefs.Controls.Add(this.lblCommandWindowFont);
            this.gboxCmdWinPrefs.Controls.Add(this.btnCommandWindowFont);
            this.gboxCmdWinPrefs.Controls.Add(this.chkCommandWindowPreserveContents);
            this.gboxCmdWinPrefs.Location = new System.Drawing.Point(4, 8);
            this.gboxCmdWinPrefs.Name = "gboxCmdWinPrefs";
            this.gboxCmdWinPrefs.Size = new System.Drawing.Size(320, 300);
            this.gboxCmdWinPrefs.TabIndex = 0;
            this.gboxCmdWinPrefs.TabStop = false;
            this.gboxCmdWinPrefs.Text = "Command Window Preferences";
            // 
            // lblCommandWindowFont
            // 
            this.lblCommandWindowFont.AutoSize = true;
            this.lblCommandWindowFont.Location = new System.Drawing.Point(160, 92);
            this.lblCommandWindowFont.Name = "lblCommandWindowFont";
            this.lblCommandWindowFont.Size = new System.Drawing.Size(95, 13);
            this.lblCommandWindowFont.TabIndex = 2;
            this.lblCommandWindowFont.Text = "Courier New, 10 pt";
            // 
            // btnCommandWindowFont
            // 
            this.btnCommandWindowFont.CaptionID = 16;
            this.btnCommandWindowFont.Location = new System.Drawing.Point(72, 88);
            this.btnCommandWindowFont.Name = "btnCommandWindowFont";
            this.btnCommandWindowFont.Size = new System.Drawing.Size(80, 24);
            this.btnCommandWindowFont.TabIndex = 1;
            this.btnCommandWindowFont.Text = "&Font...";
            this.btnCommandWindowFont.UseVisualStyleBackColor = true;
            this.btnCommandWindowFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // chkCommandWindowPreserveContents
            // 
            this.chkCommandWindowPreserveContents.AutoSize = true;
            this.chkCommandWindowPreserveContents.CaptionID = 249;
            this.chkCommandWindowPreserveContents.IgnoreChange = false;
            this.chkCommandWindowPreserveContents.Location = new System.Drawing.Point(72, 52);
            this.chkCommandWindowPreserveContents.Name = "chkCommandWindowPreserveContents";
            this.chkCommandWindowPreserveContents.Size = new System.Drawing.Size(112, 17);
            this.chkCommandWindowPreserveContents.TabIndex = 0;
            this.chkCommandWindowPreserveContents.Text = "&Preserve contents";
            this.chkCommandWindowPreserveContents.UseVisualStyleBackColor = true;
            this.chkCommandWindowPreserveContents.Click += new System.EventHandler(this.DataChanged);
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.gboxGUIBuilder);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(328, 310);
            // 
            // gboxGUIBuilder
            // 
            this.gboxGUIBuilder.CaptionID = 3286;
            this.gboxGUIBuilder.Controls.Add(this.lblGridHeightPixels);
            this.gboxGUIBuilder.Controls.Add(this.txtGridHeight);
            this.gboxGUIBuilder.Controls.Add(this.lblGridHeight);
            this.gboxGUIBuilder.Controls.Add(this.lblGridWidthPixels);
            this.gboxGUIBuilder.Controls.Add(this.txtGridWidth);
            this.gboxGUIBuilder.Controls.Add(this.lblGridWidth);
            this.gboxGUIBuilder.Controls.Add(this.optSnapToGrid);
            this.gboxGUIBuilder.Controls.Add(this.optSnapLines);
            this.gboxGUIBuilder.Controls.Add(this.lblLayoutMode);
            this.gboxGUIBuilder.Location = new System.Drawing.Point(4, 8);
            this.gboxGUIBuilder.Name = "gboxGUIBuilder";
            this.gboxGUIBuilder.Size = new System.Drawing.Size(320, 300);
            this.gboxGUIBuilder.TabIndex = 0;
            this.gboxGUIBuilder.TabStop = false;
            this.gboxGUIBuilder.Text = "GUI Builder";
            // 
            // lblGridHeightPixels
            // 
            this.lblGridHeightPixels.AutoSize = true;
            this.lblGridHeightPixels.CaptionID = 3292;
            this.lblGridHeightPixels.Location = new System.Drawing.Point(152, 121);
            this.lblGridHeightPixels.Name = "lblGridHeightPixels";
            this.lblGridHeightPixels.Size = new System.Drawing.Size(33, 13);
            this.lblGridHeightPixels.TabIndex = 8;
            this.lblGridHeightPixels.Text = "pixels";
            // 
            // txtGridHeight
            // 
            this.txtGridHeight.Location = new System.Drawing.Point(111, 118);
            this.txtGridHeight.Name = "txtGridHeight";
            this.txtGridHeight.Size = new System.Drawing.Size(35, 20);
            this.txtGridHeight.TabIndex = 7;
            this.txtGridHeight.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtGridHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGrid_KeyPress);
            // 
            // lblGridHeight
            // 
            this.lblGridHeight.AutoSize = true;
            this.lblGridHeight.CaptionID = 3291;
            this.lblGridHeight.Location = new System.Drawing.Point(35, 121);
            this.lblGridHeight.Name = "lblGridHeight";
            this.lblGridHeight.Size = new System.Drawing.Size(63, 13);
            this.lblGridHeight.TabIndex = 6;
            this.lblGridHeight.Text = "Grid Height:";
            // 
            // lblGridWidthPixels
            // 
            this.lblGridWidthPixels.AutoSize = true;
            this.lblGridWidthPixels.CaptionID = 3292;
            this.lblGridWidthPixels.Location = new System.Drawing.Point(152, 90);
            this.lblGridWidthPixels.Name = "lblGridWidthPixels";
            this.lblGridWidthPixels.Size = new System.Drawing.Size(33, 13);
            this.lblGridWidthPixels.TabIndex = 5;
            this.lblGridWidthPixels.Text = "pixels";
            // 
            // txtGridWidth
            // 
            this.txtGridWidth.Location = new System.Drawing.Point(111, 87);
            this.txtGridWidth.Name = "txtGridWidth";
            this.txtGridWidth.Size = new System.Drawing.Size(35, 20);
            this.txtGridWidth.TabIndex = 4;
            this.txtGridWidth.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtGridWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGrid_KeyPress);
            // 
            // lblGridWidth
            // 
            this.lblGridWidth.AutoSize = true;
            this.lblGridWidth.CaptionID = 3290;
            this.lblGridWidth.Location = new System.Drawing.Point(35, 90);
            this.lblGridWidth.Name = "lblGridWidth";
            this.lblGridWidth.Size = new System.Drawing.Size(60, 13);
            this.lblGridWidth.TabIndex = 3;
            this.lblGridWidth.Text = "Grid Width:";
            // 
            // optSnapToGrid
            // 
            this.optSnapToGrid.AutoSize = true;
            this.optSnapToGrid.CaptionID = 3289;
            this.optSnapToGrid.Location = new System.Drawing.Point(207, 51);
            this.optSnapToGrid.Name = "optSnapToGrid";
            this.optSnapToGrid.Size = new System.Drawing.Size(88, 17);
            this.optSnapToGrid.TabIndex = 2;
            this.optSnapToGrid.TabStop = true;
            this.optSnapToGrid.Text = "Snap To Grid";
            this.optSnapToGrid.UseVisualStyleBackColor = true;
            this.optSnapToGrid.Click += new System.EventHandler(this.optSnap_Click);
            // 
            // optSnapLines
            // 
            this.optSnapLines.AutoSize = true;
            this.optSnapLines.CaptionID = 3288;
            this.optSnapLines.Location = new System.Drawing.Point(123, 50);
            this.optSnapLines.Name = "optSnapLines";
            this.optSnapLines.Size = new System.Drawing.Size(78, 17);
            this.optSnapLines.TabIndex = 1;
            this.optSnapLines.TabStop = true;
            this.optSnapLines.Text = "Snap Lines";
            this.optSnapLines.UseVisualStyleBackColor = true;
            this.optSnapLines.Click += new System.EventHandler(this.optSnap_Click);
            // 
            // lblLayoutMode
            // 
            this.lblLayoutMode.AutoSize = true;
            this.lblLayoutMode.CaptionID = 3287;
            this.lblLayoutMode.Location = new System.Drawing.Point(35, 50);
            this.lblLayoutMode.Name = "lblLayoutMode";
            this.lblLayoutMode.Size = new System.Drawing.Size(72, 13);
            this.lblLayoutMode.TabIndex = 0;
            this.lblLayoutMode.Text = "Layout Mode:";
            // 
            // ultraTabPageControl11
            // 
            this.ultraTabPageControl11.Controls.Add(this.gboxLangPrefs);
            this.ultraTabPageControl11.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl11.Name = "ultraTabPageControl11";
            this.ultraTabPageControl11.Size = new System.Drawing.Size(328, 310);
            // 
            // gboxLangPrefs
            // 
            this.gboxLangPrefs.CaptionID = 1339;
            this.gboxLangPrefs.Controls.Add(this.optLangChineseSimp);
            this.gboxLangPrefs.Controls.Add(this.optLangChineseTrad);
            this.gboxLangPrefs.Controls.Add(this.optLangFrench);
            this.gboxLangPrefs.Controls.Add(this.optLangGerman);
            this.gboxLangPrefs.Controls.Add(this.optLangJapanese);
            this.gboxLangPrefs.Controls.Add(this.optLangEnglish);
            this.gboxLangPrefs.Location = new System.Drawing.Point(4, 8);
            this.gboxLangPrefs.Name = "gboxLangPrefs";
            this.gboxLangPrefs.Size = new System.Drawing.Size(320, 300);
            this.gboxLangPrefs.TabIndex = 0;
            this.gboxLangPrefs.TabStop = false;
            this.gboxLangPrefs.Text = "Language Preferences";
            // 
            // optLangChineseSimp
            // 
            this.optLangChineseSimp.AutoSize = true;
            this.optLangChineseSimp.CaptionID = 3474;
            this.optLangChineseSimp.Location = new System.Drawing.Point(128, 164);
            this.optLangChineseSimp.Name = "optLangChineseSimp";
            this.optLangChineseSimp.Size = new System.Drawing.Size(116, 17);
            this.optLangChineseSimp.TabIndex = 6;
            this.optLangChineseSimp.TabStop = true;
            this.optLangChineseSimp.Text = "&Chinese (Simplified)";
            this.optLangChineseSimp.UseVisualStyleBackColor = true;
            this.optLangChineseSimp.Click += new System.EventHandler(this.DataChanged);
            // 
            // optLangChineseTrad
            // 
            this.optLangChineseTrad.AutoSize = true;
            this.optLangChineseTrad.CaptionID = 3475;
            this.optLangChineseTrad.CausesValidation = false;
            this.optLangChineseTrad.Location = new System.Drawing.Point(128, 192);
            this.optLangChineseTrad.Name = "optLangChineseTrad";
            this.optLangChineseTrad.Size = new System.Drawing.Size(121, 17);
            this.optLangChineseTrad.TabIndex = 7;
            this.optLangChineseTrad.TabStop = true;
            this.optLangChineseTrad.Text = "C&hinese (Traditional)";
            this.optLangChineseTrad.UseVisualStyleBackColor = true;
            this.optLangChineseTrad.Click += new System.EventHandler(this.DataChanged);
            // 
            // optLangFrench
            // 
            this.optLangFrench.AutoSize = true;
            this.optLangFrench.CaptionID = 2773;
            this.optLangFrench.Location = new System.Drawing.Point(128, 136);
            this.optLangFrench.Name = "optLangFrench";
            this.optLangFrench.Size = new System.Drawing.Size(58, 17);
            this.optLangFrench.TabIndex = 3;
            this.optLangFrench.TabStop = true;
            this.optLangFrench.Text = "&French";
            this.optLangFrench.UseVisualStyleBackColor = true;
            this.optLangFrench.Click += new System.EventHandler(this.DataChanged);
            // 
            // optLangGerman
            // 
            this.optLangGerman.AutoSize = true;
            this.optLangGerman.CaptionID = 2772;
            this.optLangGerman.Location = new System.Drawing.Point(128, 108);
            this.optLangGerman.Name = "optLangGerman";
            this.optLangGerman.Size = new System.Drawing.Size(62, 17);
            this.optLangGerman.TabIndex = 2;
            this.optLangGerman.TabStop = true;
            this.optLangGerman.Text = "&German";
            this.optLangGerman.UseVisualStyleBackColor = true;
            this.optLangGerman.Click += new System.EventHandler(this.DataChanged);
            // 
            // optLangJapanese
            // 
            this.optLangJapanese.AutoSize = true;
            this.optLangJapanese.CaptionID = 2774;
            this.optLangJapanese.Location = new System.Drawing.Point(128, 80);
            this.optLangJapanese.Name = "optLangJapanese";
            this.optLangJapanese.Size = new System.Drawing.Size(71, 17);
            this.optLangJapanese.TabIndex = 1;
            this.optLangJapanese.TabStop = true;
            this.optLangJapanese.Text = "&Japanese";
            this.optLangJapanese.UseVisualStyleBackColor = true;
            this.optLangJapanese.Click += new System.EventHandler(this.DataChanged);
            // 
            // optLangEnglish
            // 
            this.optLangEnglish.AutoSize = true;
            this.optLangEnglish.CaptionID = 2771;
            this.optLangEnglish.Location = new System.Drawing.Point(128, 52);
            this.optLangEnglish.Name = "optLangEnglish";
            this.optLangEnglish.Size = new System.Drawing.Size(59, 17);
            this.optLangEnglish.TabIndex = 0;
            this.optLangEnglish.TabStop = true;
            this.optLangEnglish.Text = "&English";
            this.optLangEnglish.UseVisualStyleBackColor = true;
            this.optLangEnglish.Click += new System.EventHandler(this.DataChanged);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.gboxSimPrefs);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(328, 310);
            // 
            // gboxSimPrefs
            // 
            this.gboxSimPrefs.CaptionID = 453;
            this.gboxSimPrefs.Controls.Add(this.ecGroupBox1);
            this.gboxSimPrefs.Location = new System.Drawing.Point(4, 8);
            this.gboxSimPrefs.Name = "gboxSimPrefs";
            this.gboxSimPrefs.Size = new System.Drawing.Size(320, 300);
            this.gboxSimPrefs.TabIndex = 0;
            this.gboxSimPrefs.TabStop = false;
            this.gboxSimPrefs.Text = "Simulator";
            // 
            // ecGroupBox1
            // 
            this.ecGroupBox1.CaptionID = 394;
            this.ecGroupBox1.Controls.Add(this.optSimModeless);
            this.ecGroupBox1.Controls.Add(this.optSimMDI);
            this.ecGroupBox1.Location = new System.Drawing.Point(24, 32);
            this.ecGroupBox1.Name = "ecGroupBox1";
            this.ecGroupBox1.Size = new System.Drawing.Size(265, 100);
            this.ecGroupBox1.TabIndex = 1;
            this.ecGroupBox1.TabStop = false;
            this.ecGroupBox1.Text = "Display";
            // 
            // optSimModeless
            // 
            this.optSimModeless.AutoSize = true;
            this.optSimModeless.CaptionID = 454;
            this.optSimModeless.Location = new System.Drawing.Point(88, 60);
            this.optSimModeless.Name = "optSimModeless";
            this.optSimModeless.Size = new System.Drawing.Size(112, 17);
            this.optSimModeless.TabIndex = 1;
            this.optSimModeless.TabStop = true;
            this.optSimModeless.Text = "Modeless &Window";
            this.optSimModeless.UseVisualStyleBackColor = true;
            this.optSimModeless.CheckedChanged += new System.EventHandler(this.DataChanged);
            // 
            // optSimMDI
            // 
            this.optSimMDI.AutoSize = true;
            this.optSimMDI.CaptionID = 2622;
            this.optSimMDI.Location = new System.Drawing.Point(88, 28);
            this.optSimMDI.Name = "optSimMDI";
            this.optSimMDI.Size = new System.Drawing.Size(87, 17);
            this.optSimMDI.TabIndex = 0;
            this.optSimMDI.TabStop = true;
            this.optSimMDI.Text = "&MDI Window";
            this.optSimMDI.UseVisualStyleBackColor = true;
            this.optSimMDI.CheckedChanged += new System.EventHandler(this.DataChanged);
            // 
            // treePreferences
            // 
            this.treePreferences.HideSelection = false;
            this.treePreferences.Location = new System.Drawing.Point(4, 12);
            this.treePreferences.Name = "treePreferences";
            this.treePreferences.Size = new System.Drawing.Size(136, 296);
            this.treePreferences.TabIndex = 0;
            this.treePreferences.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treePreferences_BeforeSelect);
            this.treePreferences.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treePreferences_AfterSelect);
            // 
            // tabPreferences
            // 
            this.tabPreferences.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabPreferences.Controls.Add(this.ultraTabPageControl2);
            this.tabPreferences.Controls.Add(this.ultraTabPageControl4);
            this.tabPreferences.Controls.Add(this.ultraTabPageControl5);
            this.tabPreferences.Controls.Add(this.ultraTabPageControl6);
            this.tabPreferences.Controls.Add(this.ultraTabPageControl9);
            this.tabPreferences.Controls.Add(this.ultraTabPageControl10);
            this.tabPreferences.Controls.Add(this.ultraTabPageControl11);
            this.tabPreferences.Controls.Add(this.ultraTabPageControl3);
            this.tabPreferences.Controls.Add(this.ultraTabPageControl1);
            this.tabPreferences.Location = new System.Drawing.Point(144, 0);
            this.tabPreferences.Name = "tabPreferences";
            this.tabPreferences.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabPreferences.Size = new System.Drawing.Size(328, 310);
            this.tabPreferences.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.tabPreferences.TabIndex = 1;
            ultraTab1.Key = "Workspace";
            ultraTab1.TabPage = this.ultraTabPageControl2;
            ultraTab1.Text = "Workspace";
            ultraTab2.Key = "Editor";
            ultraTab2.TabPage = this.ultraTabPageControl4;
            ultraTab2.Text = "Editor";
            ultraTab3.Key = "RobotMgrGeneral";
            ultraTab3.TabPage = this.ultraTabPageControl5;
            ultraTab3.Text = "General";
            ultraTab4.Key = "RobotMgrJogging";
            ultraTab4.TabPage = this.ultraTabPageControl6;
            ultraTab4.Text = "Jogging";
            ultraTab5.Key = "RunWindow";
            ultraTab5.TabPage = this.ultraTabPageControl9;
            ultraTab5.Text = "Run Window";
            ultraTab6.Key = "CommandWindow";
            ultraTab6.TabPage = this.ultraTabPageControl10;
            ultraTab6.Text = "Command Window";
            ultraTab7.Key = "GUIBuilder";
            ultraTab7.TabPage = this.ultraTabPageControl3;
            ultraTab7.Text = "GUI Builder";
            ultraTab8.Key = "Language";
            ultraTab8.TabPage = this.ultraTabPageControl11;
            ultraTab8.Text = "Language";
            ultraTab9.Key = "Simulator";
            ultraTab9.TabPage = this.ultraTabPageControl1;
            ultraTab9.Text = "Simulator";
            this.tabPreferences.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6,
            ultraTab7,
            ultraTab8,
            ultraTab9});
            this.tabPreferences.ActiveTabChanging += new Infragistics.Win.UltraWinTabControl.ActiveTabChangingEventHandler(this.tabPreferences_ActiveTabChanging);
            this.tabPreferences.ActiveTabChanged += new Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventHandler(this.tabPreferences_ActiveTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(328, 310);
            // 
            // btnClose
            // 
            this.btnClose.CaptionID = 14;
            this.btnClose.Location = new System.Drawing.Point(480, 16);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 24);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnApply
            // 
            this.btnApply.CaptionID = 106;
            this.btnApply.Location = new System.Drawing.Point(480, 68);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(80, 24);
            this.btnApply.TabIndex = 3;
            this.btnApply.Text = "&Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnDefaults
            // 
            this.btnDefaults.CaptionID = 4;
            this.btnDefaults.Location = new System.Drawing.Point(480, 148);
            this.btnDefaults.Name = "btnDefaults";
            this.btnDefaults.Size = new System.Drawing.Size(80, 24);
            this.btnDefaults.TabIndex = 5;
            this.btnDefaults.Text = "&Defaults";
            this.btnDefaults.UseVisualStyleBackColor = true;
            this.btnDefaults.Click += new System.EventHandler(this.btnDefaults_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.CaptionID = 497;
            this.btnRestore.Location = new System.Drawing.Point(480, 104);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(80, 24);
            this.btnRestore.TabIndex = 4;
            this.btnRestore.Text = "&Restore";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.CaptionID = 1450;
            this.btnLoad.Location = new System.Drawing.Point(480, 192);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(80, 24);
            this.btnLoad.TabIndex = 6;
            this.btnLoad.Text = "&Load";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnSave
            // 
            this.btnSave.CaptionID = 1451;
            this.btnSave.Location = new System.Drawing.Point(480, 228);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 24);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // frmPreferences
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(571, 316);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.btnDefaults);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.tabPreferences);
            this.Controls.Add(this.treePreferences);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPreferences";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Preferences";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmPreferences_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPreferences_FormClosing);
            this.Load += new System.EventHandler(this.frmPreferences_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmPreferences_HelpRequested);
            this.ultraTabPageControl2.ResumeLayout(false);
            this.gboxWorkspacePrefs.ResumeLayout(false);
            this.gboxWorkspacePrefs.PerformLayout();
            this.gboxSessionStart.ResumeLayout(false);
            this.gboxSessionStart.PerformLayout();
            this.ultraTabPageControl4.ResumeLayout(false);
            this.gboxEditorPrefs.ResumeLayout(false);
            this.gboxEditorPrefs.PerformLayout();
            this.panSyntaxHelp.ResumeLayout(false);
            this.panSyntaxHelp.PerformLayout();
            this.ultraTabPageControl5.ResumeLayout(false);
            this.gboxRbtMgrGeneralPrefs.ResumeLayout(false);
            this.gboxRobotMgrDisplay.ResumeLayout(false);
            this.gboxRobotMgrDisplay.PerformLayout();
            this.ultraTabPageControl6.ResumeLayout(false);
            this.gboxRbtMgrJogPrefs.ResumeLayout(false);
            this.gboxJogOptions.ResumeLayout(false);
            this.gboxJogOptions.PerformLayout();
            this.gboxJogBtnOrient.ResumeLayout(false);
            this.gboxJogBtnOrient.PerformLayout();
            this.ultraTabPageControl9.ResumeLayout(false);
            this.gboxRunWinPrefs.ResumeLayout(false);
            this.gboxRunWinPrefs.PerformLayout();
            this.ultraTabPageControl10.ResumeLayout(false);
            this.gboxCmdWinPrefs.ResumeLayout(false);
            this.gboxCmdWinPrefs.PerformLayout();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.gboxGUIBuilder.ResumeLayout(false);
            this.gboxGUIBuilder.PerformLayout();
            this.ultraTabPageControl11.ResumeLayout(false);
            this.gboxLangPrefs.ResumeLayout(false);
            this.gboxLangPrefs.PerformLayout();
            this.ultraTabPageControl1.ResumeLayout(false);
            this.gboxSimPrefs.ResumeLayout(false);
            this.ecGroupBox1.ResumeLayout(false);
            this.ecGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPreferences)).EndInit();
            this.tabPreferences.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TreeView treePreferences;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabPreferences;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl9;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl10;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl11;
        private beldaNor.ecCheckBox chkStopCompile;
        private beldaNor.ecButton btnClose;
        private beldaNor.ecButton btnApply;
        private beldaNor.ecButton btnDefaults;
        private beldaNor.ecGroupBox gboxSessionStart;
        private beldaNor.ecRadioButton optOpenLastAll;
        private beldaNor.ecRadioButton optOpenLastPrograms;
        private beldaNor.ecCheckBox chkTipOfDay;
        private beldaNor.ecRadioButton optNoOpenLast;
        private beldaNor.ecTextBox txtTabStops;
        private beldaNor.ecLabel lblTabStops;
        private beldaNor.ecCheckBox chkSyntaxHelp;
        private beldaNor.ecCheckBox chkFunctionSeparators;
        private beldaNor.ecCheckBox chkMarginIndicators;
        private beldaNor.ecCheckBox chkAutoEndConstruct;
        private beldaNor.ecCheckBox chkAutoIndent;
        private beldaNor.ecButton btnEditFont;
        private beldaNor.ecLabel lblEditFont;
        private beldaNor.ecGroupBox gboxRobotMgrDisplay;
        private beldaNor.ecRadioButton optDialog;
        private beldaNor.ecRadioButton optMDIWindow;
        private beldaNor.ecButton btnJogRight;
        private beldaNor.ecButton btnJogUp;
        private beldaNor.ecGroupBox gboxJogBtnOrient;
        private beldaNor.ecButton btnJogDown;
        private beldaNor.ecButton btnJogLeft;
        private beldaNor.ecLabel lblTopButton;
        private beldaNor.ecGroupBox gboxJogOptions;
        private beldaNor.ecCheckBox chkEnableMotionCmds;
        private beldaNor.ecCheckBox chkConfirmTeach;
        private beldaNor.ecComboBox cmbTopButton;
        private beldaNor.ecLabel lblRunFont;
        private beldaNor.ecButton btnRunFont;
        private beldaNor.ecCheckBox chkRunConfirmStart;
        private beldaNor.ecLabel lblCommandWindowFont;
        private beldaNor.ecButton btnCommandWindowFont;
        private beldaNor.ecCheckBox chkCommandWindowPreserveContents;
        private beldaNor.ecRadioButton optLangEnglish;
        private beldaNor.ecRadioButton optLangFrench;
        private beldaNor.ecRadioButton optLangGerman;
        private beldaNor.ecRadioButton optLangJapanese;
        private beldaNor.ecGroupBox gboxWorkspacePrefs;
        private beldaNor.ecGroupBox gboxEditorPrefs;
        private beldaNor.ecGroupBox gboxRbtMgrGeneralPrefs;
        private beldaNor.ecGroupBox gboxRbtMgrJogPrefs;
        private beldaNor.ecGroupBox gboxRunWinPrefs;
        private beldaNor.ecGroupBox gboxCmdWinPrefs;
        private beldaNor.ecGroupBox gboxLangPrefs;
        private System.Windows.Forms.FontDialog fontDlg;
        private beldaNor.ecButton btnRestore;
        private beldaNor.ecCheckBox chkAutoSave;
        private beldaNor.ecCheckBox chkRunClearOnStart;
        private beldaNor.ecCheckBox chkAllowMultipleStarts;
        private beldaNor.ecCheckBox chkPromptNewPointInfo;
        private beldaNor.ecGroupBox gboxGUIBuilder;
        private beldaNor.ecLabel lblLayoutMode;
        private beldaNor.ecRadioButton optSnapLines;
        private beldaNor.ecRadioButton optSnapToGrid;
        private beldaNor.ecLabel lblGridWidthPixels;
        private beldaNor.ecTextBox txtGridWidth;
        private beldaNor.ecLabel lblGridWidth;
        private beldaNor.ecLabel lblGridHeightPixels;
        private beldaNor.ecTextBox txtGridHeight;
        private beldaNor.ecLabel lblGridHeight;
        private beldaNor.ecComboBox cmbRobot;
        private beldaNor.ecLabel lblRobot;
        private beldaNor.ecCheckBox chkShowShutdown;
        private beldaNor.ecButton btnLoad;
        private beldaNor.ecButton btnSave;
        private beldaNor.ecRadioButton optLangChineseSimp;
        private beldaNor.ecRadioButton optLangChineseTrad;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private beldaNor.ecGroupBox gboxSimPrefs;
        private beldaNor.ecGroupBox ecGroupBox1;
        private beldaNor.ecRadioButton optSimModeless;
        private beldaNor.ecRadioButton optSimMDI;
        private System.Windows.Forms.Panel panSyntaxHelp;
        private beldaNor.ecRadioButton optSyntaxBelow;
        private beldaNor.ecRadioButton optSyntaxAbove;
    }
}

namespace beldaTo
{
    /// <summary>
    /// Summary description for frmImpWizFG.
    /// </summary>
    partial class frmImpWizFG
    {
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabWizard;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private beldaNor.ecGroupBox gboxStep1;
        private beldaNor.ecLabel lblStep1;
        private beldaNor.ecPictureBox picStep2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private beldaNor.ecGroupBox gboxStep2;
        private beldaNor.ecLabel lblStep3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private beldaNor.ecGroupBox gboxFinish;
        private beldaNor.ecLabel lblMassGravityFinish;
        private beldaNor.ecLabel lblImpedanceDefined;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private beldaNor.ecButton btnTeach;
        private beldaNor.ecButton btnCancel;
        private beldaNor.ecButton btnPrevious;
        private beldaNor.ecButton btnNext;
        private beldaNor.ecButton btnFinish;
        private beldaNor.ecGroupBox gboxMotion;
        private beldaNor.ecLabel lblForce;
        private beldaNor.ecLabel lblDirectionLabel;
        private beldaNor.ecTextBox txtPressForce;
        private beldaNor.ecTextBox txtMaxForce;
        private beldaNor.ecLabel lblMaxForce;
        private beldaNor.ecGroupBox gboxStiffGain;
        private beldaNor.ecLabel lblHard;
        private beldaNor.ecLabel lblSoft;
        private beldaNor.ecButton btnExecute;
        private beldaNor.ecGraph graphResults;
        private beldaNor.ecLabel lblForceUnits;
        private beldaNor.ecLabel lblMaxForceUnits;
        private System.Windows.Forms.Timer tmrUpdate;
        private beldaNor.ecLabel lblPrevValue;
        private beldaNor.ecLabel lblPrevValueLabel;
        private beldaNor.ecLabel lblNewValue;
        private beldaNor.ecLabel lblNewValueLabel;
        private beldaNor.ecTrackbar tbStiffGainRange;
        private beldaNor.ecLabel lblDirection;
        private beldaNor.ecComboBox cmbTrials;
        private beldaNor.ecLabel lblTrials;
        private beldaNor.ecComboBox cmbTimePerTrial;
        private beldaNor.ecLabel lblTimePerTrial;
        private beldaNor.ecLabel lblRange;
        private Infragistics.Win.UltraWinGrid.UltraGrid dgTrials;
        private beldaNor.ecLabel lblFinishProp;
        private beldaNor.ecLabel lblFinishObj;
        private beldaNor.ecLabel lblFinishSeq;
        private beldaNor.ecLabel lblFinishPropLabel;
        private beldaNor.ecLabel lblFinishObjLabel;
        private beldaNor.ecLabel lblFinishSeqLabel;
        private beldaNor.ecLabel lblMaxTimeUnits;
        private beldaNor.ecLabel lblMaxForceRange;
        private beldaNor.ecLabel lblForceRange;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        void ig()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ig();
            }

            base.Dispose(disposing);
        }

#region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImpWizFG));
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxStep1 = new beldaNor.ecGroupBox();
            this.lblStep1 = new beldaNor.ecLabel();
            this.picStep2 = new beldaNor.ecPictureBox();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxStep2 = new beldaNor.ecGroupBox();
            this.dgTrials = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.graphResults = new beldaNor.ecGraph();
            this.btnExecute = new beldaNor.ecButton();
            this.gboxStiffGain = new beldaNor.ecGroupBox();
            this.lblMaxTimeUnits = new beldaNor.ecLabel();
            this.lblRange = new beldaNor.ecLabel();
            this.cmbTimePerTrial = new beldaNor.ecComboBox();
            this.lblTimePerTrial = new beldaNor.ecLabel();
            this.cmbTrials = new beldaNor.ecComboBox();
            this.lblTrials = new beldaNor.ecLabel();
            this.tbStiffGainRange = new beldaNor.ecTrackbar();
            this.lblHard = new beldaNor.ecLabel();
            this.lblSoft = new beldaNor.ecLabel();
            this.gboxMotion = new beldaNor.ecGroupBox();
            this.lblForceRange = new beldaNor.ecLabel();
            this.lblMaxForceRange = new beldaNor.ecLabel();
            this.lblDirection = new beldaNor.ecLabel();
            this.lblMaxForceUnits = new beldaNor.ecLabel();
            this.lblForceUnits = new beldaNor.ecLabel();
            this.txtMaxForce = new beldaNor.ecTextBox();
            this.lblMaxForce = new beldaNor.ecLabel();
            this.txtPressForce = new beldaNor.ecTextBox();
            this.lblForce = new beldaNor.ecLabel();
            this.lblDirectionLabel = new beldaNor.ecLabel();
            this.lblStep3 = new beldaNor.ecLabel();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxFinish = new beldaNor.ecGroupBox();
            this.lblFinishProp = new beldaNor.ecLabel();
            this.lblFinishObj = new beldaNor.ecLabel();
            this.lblFinishSeq = new beldaNor.ecLabel();
            this.lblNewValue = new beldaNor.ecLabel();
            this.lblNewValueLabel = new beldaNor.ecLabel();
            this.lblFinishPropLabel = new beldaNor.ecLabel();
            this.lblPrevValue = new beldaNor.ecLabel();
            this.lblPrevValueLabel = new beldaNor.ecLabel();
            this.lblFinishObjLabel = new beldaNor.ecLabel();
            this.lblFinishSeqLabel = new beldaNor.ecLabel();
            this.lblMassGravityFinish = new beldaNor.ecLabel();
            this.lblImpedanceDefined = new beldaNor.ecLabel();
            this.tabWizard = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.btnTeach = new beldaNor.ecButton();
            this.btnCancel = new beldaNor.ecButton();
            this.btnPrevious = new beldaNor.ecButton();
            this.btnNext = new beldaNor.ecButton();
            this.btnFinish = new beldaNor.ecButton();
            this.tmrUpdate = new System.Windows.Forms.Timer(this.components);
            this.ultraTabPageControl2.SuspendLayout();
            this.gboxStep1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStep2)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            this.gboxStep2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgTrials)).BeginInit();
            this.gboxStiffGain.SuspendLayout();
            this.gboxMotion.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.gboxFinish.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabWizard)).BeginInit();
            this.tabWizard.SuspendLayout();
            this.SuspendLayout();
            //
            // ultraTabPageControl2
            //
            this.ultraTabPageControl2.Controls.Add(this.gboxStep1);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(572, 444);
            //
            // gboxStep1
            //
            this.gboxStep1.CaptionID = 4170;
            this.gboxStep1.Controls.Add(this.lblStep1);
            this.gboxStep1.Controls.Add(this.picStep2);
            this.gboxStep1.Location = new System.Drawing.Point(0, 0);
            this.gboxStep1.Name = "gboxStep1";
            this.gboxStep1.Size = new System.Drawing.Size(560, 444);
            this.gboxStep1.TabIndex = 0;
            this.gboxStep1.TabStop = false;
            this.gboxStep1.Text = "Step 1: Teach initial point";
            //
            // lblStep1
            //
            this.lblStep1.CaptionID = 4171;
            this.lblStep1.Location = new System.Drawing.Point(304, 40);
            this.lblStep1.Name = "lblStep1";
            this.lblStep1.Size = new System.Drawing.Size(228, 264);
            this.lblStep1.TabIndex = 1;
            this.lblStep1.Text = "Click the Teach button to open the \r\nTeach dialog.\r\n\r\nJog the robot until the for" +
                "ce sensor is in the approach position.\r\n\r\nClick the Teach button in the Teach di" +
                "alog to store the position.\r\n";
            this.lblStep1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // picStep2
            //
            this.picStep2.BackColor = System.Drawing.Color.White;
            this.picStep2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picStep2.Image = ((System.Drawing.Image)(resources.GetObject("picStep2.Image")));
            this.picStep2.Location = new System.Drawing.Point(16, 40);
            this.picStep2.Name = "picStep2";
            this.picStep2.Size = new System.Drawing.Size(268, 268);
            this.picStep2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picStep2.TabIndex = 0;
            this.picStep2.TabStop = false;
            //
            // ultraTabPageControl3
            //
            this.ultraTabPageControl3.Controls.Add(this.gboxStep2);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(572, 444);
            //
            // gboxStep2
            //
            this.gboxStep2.CaptionID = 5470;
            this.gboxStep2.Controls.Add(this.dgTrials);
            this.gboxStep2.Controls.Add(this.graphResults);
            this.gboxStep2.Controls.Add(this.btnExecute);
            this.gboxStep2.Controls.Add(this.gboxStiffGain);
            this.gboxStep2.Controls.Add(this.gboxMotion);
            this.gboxStep2.Controls.Add(this.lblStep3);
            this.gboxStep2.Location = new System.Drawing.Point(0, 0);
            this.gboxStep2.Name = "gboxStep2";
            this.gboxStep2.Size = new System.Drawing.Size(560, 444);
            this.gboxStep2.TabIndex = 0;
            this.gboxStep2.TabStop = false;
            this.gboxStep2.Text = "Step 2: Move robot to adjust firmness gain";
            //
            // dgTrials
            //
            appearance6.BackColor = System.Drawing.SystemColors.Window;
            appearance6.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgTrials.DisplayLayout.Appearance = appearance6;
            this.dgTrials.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgTrials.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.dgTrials.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgTrials.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.dgTrials.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgTrials.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgTrials.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgTrials.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance8.BackColor = System.Drawing.SystemColors.Highlight;
            appearance8.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgTrials.DisplayLayout.Override.ActiveRowAppearance = appearance8;
            this.dgTrials.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgTrials.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.dgTrials.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance1.BorderColor = System.Drawing.Color.Silver;
            appearance1.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgTrials.DisplayLayout.Override.CellAppearance = appearance1;
            this.dgTrials.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.dgTrials.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance11.TextHAlignAsString = "Left";
            this.dgTrials.DisplayLayout.Override.HeaderAppearance = appearance11;
            this.dgTrials.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance14.BackColor = System.Drawing.SystemColors.Window;
            appearance14.BorderColor = System.Drawing.Color.Silver;
            this.dgTrials.DisplayLayout.Override.RowAppearance = appearance14;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgTrials.DisplayLayout.Override.TemplateAddRowAppearance = appearance16;
            this.dgTrials.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgTrials.Location = new System.Drawing.Point(360, 240);
            this.dgTrials.Name = "dgTrials";
            this.dgTrials.Size = new System.Drawing.Size(188, 188);
            this.dgTrials.TabIndex = 7;
            this.dgTrials.Text = "ultraGrid2";
            this.dgTrials.AfterRowActivate += new System.EventHandler(this.dgTrials_AfterRowActivate);
            this.dgTrials.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.dgTrials_CellChange);
            //
            // graphResults
            //
            this.graphResults.BackColor = System.Drawing.Color.White;
            this.graphResults.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.graphResults.DisplayInterval = 1;
            this.graphResults.GridColor = System.Drawing.Color.LightGray;
            this.graphResults.Location = new System.Drawing.Point(12, 240);
            this.graphResults.Name = "graphResults";
            this.graphResults.ShowScaleButton = false;
            this.graphResults.ShowZoomButtons = true;
            this.graphResults.Size = new System.Drawing.Size(336, 192);
            this.graphResults.TabIndex = 6;
            this.graphResults.Title = "Graph Title";
            //
            // btnExecute
            //
            this.btnExecute.CaptionID = 4182;
            this.btnExecute.Location = new System.Drawing.Point(452, 192);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(80, 24);
            this.btnExecute.TabIndex = 5;
            this.btnExecute.Text = "&Execute";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            //
            // gboxStiffGain
            //
            this.gboxStiffGain.CaptionID = 5473;
            this.gboxStiffGain.Controls.Add(this.lblMaxTimeUnits);
            this.gboxStiffGain.Controls.Add(this.lblRange);
            this.gboxStiffGain.Controls.Add(this.cmbTimePerTrial);
            this.gboxStiffGain.Controls.Add(this.lblTimePerTrial);
            this.gboxStiffGain.Controls.Add(this.cmbTrials);
            this.gboxStiffGain.Controls.Add(this.lblTrials);
            this.gboxStiffGain.Controls.Add(this.tbStiffGainRange);
            this.gboxStiffGain.Controls.Add(this.lblHard);
            this.gboxStiffGain.Controls.Add(this.lblSoft);
            this.gboxStiffGain.Location = new System.Drawing.Point(232, 28);
            this.gboxStiffGain.Name = "gboxStiffGain";
            this.gboxStiffGain.Size = new System.Drawing.Size(316, 144);
            this.gboxStiffGain.TabIndex = 1;
            this.gboxStiffGain.TabStop = false;
            this.gboxStiffGain.Text = "Firmness";
            //
            // lblMaxTimeUnits
            //
            this.lblMaxTimeUnits.AutoSize = true;
            this.lblMaxTimeUnits.Location = new System.Drawing.Point(276, 108);
            this.lblMaxTimeUnits.Name = "lblMaxTimeUnits";
            this.lblMaxTimeUnits.Size = new System.Drawing.Size(24, 13);
            this.lblMaxTimeUnits.TabIndex = 15;
            this.lblMaxTimeUnits.Text = "sec";
            //
            // lblRange
            //
            this.lblRange.Location = new System.Drawing.Point(56, 24);
            this.lblRange.Name = "lblRange";
            this.lblRange.Size = new System.Drawing.Size(192, 20);
            this.lblRange.TabIndex = 14;
            this.lblRange.Text = "Range: xx - yy";
            this.lblRange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // cmbTimePerTrial
            //
            this.cmbTimePerTrial.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTimePerTrial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimePerTrial.FormattingEnabled = true;
            this.cmbTimePerTrial.IgnoreSelectionChange = false;
            this.cmbTimePerTrial.Location = new System.Drawing.Point(220, 104);
            this.cmbTimePerTrial.Name = "cmbTimePerTrial";
            this.cmbTimePerTrial.Size = new System.Drawing.Size(52, 21);
            this.cmbTimePerTrial.TabIndex = 13;
            this.cmbTimePerTrial.SelectedIndexChanged += new System.EventHandler(this.cmbTimePerTrial_SelectedIndexChanged);
            //
            // lblTimePerTrial
            //
            this.lblTimePerTrial.AutoSize = true;
            this.lblTimePerTrial.CaptionID = 5478;
            this.lblTimePerTrial.Location = new System.Drawing.Point(128, 108);
            this.lblTimePerTrial.Name = "lblTimePerTrial";
            this.lblTimePerTrial.Size = new System.Drawing.Size(89, 13);
            this.lblTimePerTrial.TabIndex = 12;
            this.lblTimePerTrial.Text = "Max time per trial:";
            //
            // cmbTrials
            //
            this.cmbTrials.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTrials.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTrials.FormattingEnabled = true;
            this.cmbTrials.IgnoreSelectionChange = false;
            this.cmbTrials.Location = new System.Drawing.Point(52, 104);
            this.cmbTrials.Name = "cmbTrials";
            this.cmbTrials.Size = new System.Drawing.Size(52, 21);
            this.cmbTrials.TabIndex = 11;
            this.cmbTrials.SelectedIndexChanged += new System.EventHandler(this.cmbTrials_SelectedIndexChanged);
            //
            // lblTrials
            //
            this.lblTrials.AutoSize = true;
            this.lblTrials.CaptionID = 5477;
            this.lblTrials.Location = new System.Drawing.Point(16, 108);
            this.lblTrials.Name = "lblTrials";
            this.lblTrials.Size = new System.Drawing.Size(35, 13);
            this.lblTrials.TabIndex = 10;
            this.lblTrials.Text = "Trials:";
            //
            // tbStiffGainRange
            //
            this.tbStiffGainRange.Location = new System.Drawing.Point(16, 44);
            this.tbStiffGainRange.Name = "tbStiffGainRange";
            this.tbStiffGainRange.NumberOfTicks = 20;
            this.tbStiffGainRange.ShowRangeBar = true;
            this.tbStiffGainRange.Size = new System.Drawing.Size(284, 44);
            this.tbStiffGainRange.TabIndex = 9;
            this.tbStiffGainRange.Text = "ecTrackbar1";
            this.tbStiffGainRange.Thumb1Pos = 0;
            this.tbStiffGainRange.Thumb2Pos = 10;
            //
            // lblHard
            //
            this.lblHard.AutoSize = true;
            this.lblHard.CaptionID = 5475;
            this.lblHard.Location = new System.Drawing.Point(268, 28);
            this.lblHard.Name = "lblHard";
            this.lblHard.Size = new System.Drawing.Size(30, 13);
            this.lblHard.TabIndex = 8;
            this.lblHard.Text = "Hard";
            this.lblHard.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblSoft
            //
            this.lblSoft.AutoSize = true;
            this.lblSoft.CaptionID = 5474;
            this.lblSoft.Location = new System.Drawing.Point(12, 28);
            this.lblSoft.Name = "lblSoft";
            this.lblSoft.Size = new System.Drawing.Size(26, 13);
            this.lblSoft.TabIndex = 6;
            this.lblSoft.Text = "Soft";
            this.lblSoft.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // gboxMotion
            //
            this.gboxMotion.CaptionID = 5471;
            this.gboxMotion.Controls.Add(this.lblForceRange);
            this.gboxMotion.Controls.Add(this.lblMaxForceRange);
            this.gboxMotion.Controls.Add(this.lblDirection);
            this.gboxMotion.Controls.Add(this.lblMaxForceUnits);
            this.gboxMotion.Controls.Add(this.lblForceUnits);
            this.gboxMotion.Controls.Add(this.txtMaxForce);
            this.gboxMotion.Controls.Add(this.lblMaxForce);
            this.gboxMotion.Controls.Add(this.txtPressForce);
            this.gboxMotion.Controls.Add(this.lblForce);
            this.gboxMotion.Controls.Add(this.lblDirectionLabel);
            this.gboxMotion.Location = new System.Drawing.Point(12, 28);
            this.gboxMotion.Name = "gboxMotion";
            this.gboxMotion.Size = new System.Drawing.Size(208, 144);
            this.gboxMotion.TabIndex = 0;
            this.gboxMotion.TabStop = false;
            this.gboxMotion.Text = "Motion and Force";
            //
            // lblForceRange
            //
            this.lblForceRange.AutoSize = true;
            this.lblForceRange.Location = new System.Drawing.Point(88, 76);
            this.lblForceRange.Name = "lblForceRange";
            this.lblForceRange.Size = new System.Drawing.Size(40, 13);
            this.lblForceRange.TabIndex = 10;
            this.lblForceRange.Text = "(1 - 10)";
            //
            // lblMaxForceRange
            //
            this.lblMaxForceRange.AutoSize = true;
            this.lblMaxForceRange.Location = new System.Drawing.Point(88, 120);
            this.lblMaxForceRange.Name = "lblMaxForceRange";
            this.lblMaxForceRange.Size = new System.Drawing.Size(40, 13);
            this.lblMaxForceRange.TabIndex = 9;
            this.lblMaxForceRange.Text = "(1 - 10)";
            //
            // lblDirection
            //
            this.lblDirection.BackColor = System.Drawing.Color.White;
            this.lblDirection.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDirection.Location = new System.Drawing.Point(88, 20);
            this.lblDirection.Name = "lblDirection";
            this.lblDirection.Size = new System.Drawing.Size(72, 20);
            this.lblDirection.TabIndex = 8;
            this.lblDirection.Text = "Tool 1 X";
            this.lblDirection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblMaxForceUnits
            //
            this.lblMaxForceUnits.AutoSize = true;
            this.lblMaxForceUnits.Location = new System.Drawing.Point(168, 100);
            this.lblMaxForceUnits.Name = "lblMaxForceUnits";
            this.lblMaxForceUnits.Size = new System.Drawing.Size(15, 13);
            this.lblMaxForceUnits.TabIndex = 7;
            this.lblMaxForceUnits.Text = "N";
            //
            // lblForceUnits
            //
            this.lblForceUnits.AutoSize = true;
            this.lblForceUnits.Location = new System.Drawing.Point(168, 56);
            this.lblForceUnits.Name = "lblForceUnits";
            this.lblForceUnits.Size = new System.Drawing.Size(15, 13);
            this.lblForceUnits.TabIndex = 4;
            this.lblForceUnits.Text = "N";
            //
            // txtMaxForce
            //
            this.txtMaxForce.IgnoreChange = false;
            this.txtMaxForce.Location = new System.Drawing.Point(88, 96);
            this.txtMaxForce.MaxLength = 11;
            this.txtMaxForce.Name = "txtMaxForce";
            this.txtMaxForce.Size = new System.Drawing.Size(80, 20);
            this.txtMaxForce.TabIndex = 6;
            this.txtMaxForce.Text = "1000000.000";
            this.txtMaxForce.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpring_KeyPress);
            //
            // lblMaxForce
            //
            this.lblMaxForce.AutoSize = true;
            this.lblMaxForce.Location = new System.Drawing.Point(8, 100);
            this.lblMaxForce.Name = "lblMaxForce";
            this.lblMaxForce.Size = new System.Drawing.Size(60, 13);
            this.lblMaxForce.TabIndex = 5;
            this.lblMaxForce.Text = "Max Force:";
            //
            // txtPressForce
            //
            this.txtPressForce.IgnoreChange = false;
            this.txtPressForce.Location = new System.Drawing.Point(88, 52);
            this.txtPressForce.MaxLength = 10;
            this.txtPressForce.Name = "txtPressForce";
            this.txtPressForce.Size = new System.Drawing.Size(80, 20);
            this.txtPressForce.TabIndex = 3;
            this.txtPressForce.Text = "10000000.000";
            this.txtPressForce.TextChanged += new System.EventHandler(this.txtValue_TextChanged);
            this.txtPressForce.Leave += new System.EventHandler(this.txtPressForce_Leave);
            this.txtPressForce.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValue_KeyPress);
            //
            // lblForce
            //
            this.lblForce.AutoSize = true;
            this.lblForce.Location = new System.Drawing.Point(8, 56);
            this.lblForce.Name = "lblForce";
            this.lblForce.Size = new System.Drawing.Size(71, 13);
            this.lblForce.TabIndex = 2;
            this.lblForce.Text = "Target Force:";
            //
            // lblDirectionLabel
            //
            this.lblDirectionLabel.AutoSize = true;
            this.lblDirectionLabel.CaptionID = 5472;
            this.lblDirectionLabel.Location = new System.Drawing.Point(8, 24);
            this.lblDirectionLabel.Name = "lblDirectionLabel";
            this.lblDirectionLabel.Size = new System.Drawing.Size(52, 13);
            this.lblDirectionLabel.TabIndex = 0;
            this.lblDirectionLabel.Text = "Direction:";
            //
            // lblStep3
            //
            this.lblStep3.CaptionID = 5479;
            this.lblStep3.Location = new System.Drawing.Point(8, 176);
            this.lblStep3.Name = "lblStep3";
            this.lblStep3.Size = new System.Drawing.Size(432, 60);
            this.lblStep3.TabIndex = 2;
            this.lblStep3.Text = resources.GetString("lblStep3.Text");
            this.lblStep3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // ultraTabPageControl4
            //
            this.ultraTabPageControl4.Controls.Add(this.gboxFinish);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(572, 444);
            //
            // gboxFinish
            //
            this.gboxFinish.CaptionID = 1892;
            this.gboxFinish.Controls.Add(this.lblFinishProp);
            this.gboxFinish.Controls.Add(this.lblFinishObj);
            this.gboxFinish.Controls.Add(this.lblFinishSeq);
            this.gboxFinish.Controls.Add(this.lblNewValue);
            this.gboxFinish.Controls.Add(this.lblNewValueLabel);
            this.gboxFinish.Controls.Add(this.lblFinishPropLabel);
            this.gboxFinish.Controls.Add(this.lblPrevValue);
            this.gboxFinish.Controls.Add(this.lblPrevValueLabel);
            this.gboxFinish.Controls.Add(this.lblFinishObjLabel);
            this.gboxFinish.Controls.Add(this.lblFinishSeqLabel);
            this.gboxFinish.Controls.Add(this.lblMassGravityFinish);
            this.gboxFinish.Controls.Add(this.lblImpedanceDefined);
            this.gboxFinish.Location = new System.Drawing.Point(0, 0);
            this.gboxFinish.Name = "gboxFinish";
            this.gboxFinish.Size = new System.Drawing.Size(560, 444);
            this.gboxFinish.TabIndex = 0;
            this.gboxFinish.TabStop = false;
            this.gboxFinish.Text = "Finish";
            //
            // lblFinishProp
            //
            this.lblFinishProp.AutoSize = true;
            this.lblFinishProp.Location = new System.Drawing.Point(292, 164);
            this.lblFinishProp.Name = "lblFinishProp";
            this.lblFinishProp.Size = new System.Drawing.Size(17, 13);
            this.lblFinishProp.TabIndex = 13;
            this.lblFinishProp.Text = "xx";
            //
            // lblFinishObj
            //
            this.lblFinishObj.AutoSize = true;
            this.lblFinishObj.Location = new System.Drawing.Point(292, 140);
            this.lblFinishObj.Name = "lblFinishObj";
            this.lblFinishObj.Size = new System.Drawing.Size(17, 13);
            this.lblFinishObj.TabIndex = 12;
            this.lblFinishObj.Text = "xx";
            //
            // lblFinishSeq
            //
            this.lblFinishSeq.AutoSize = true;
            this.lblFinishSeq.Location = new System.Drawing.Point(292, 116);
            this.lblFinishSeq.Name = "lblFinishSeq";
            this.lblFinishSeq.Size = new System.Drawing.Size(17, 13);
            this.lblFinishSeq.TabIndex = 11;
            this.lblFinishSeq.Text = "xx";
            //
            // lblNewValue
            //
            this.lblNewValue.BackColor = System.Drawing.Color.White;
            this.lblNewValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNewValue.Location = new System.Drawing.Point(296, 212);
            this.lblNewValue.Name = "lblNewValue";
            this.lblNewValue.Size = new System.Drawing.Size(80, 15);
            this.lblNewValue.TabIndex = 15;
            this.lblNewValue.Text = "-0000.000";
            //
            // lblNewValueLabel
            //
            this.lblNewValueLabel.AutoSize = true;
            this.lblNewValueLabel.CaptionID = 5729;
            this.lblNewValueLabel.Location = new System.Drawing.Point(212, 212);
            this.lblNewValueLabel.Name = "lblNewValueLabel";
            this.lblNewValueLabel.Size = new System.Drawing.Size(62, 13);
            this.lblNewValueLabel.TabIndex = 14;
            this.lblNewValueLabel.Text = "New Value:";
            //
            // lblFinishPropLabel
            //
            this.lblFinishPropLabel.AutoSize = true;
            this.lblFinishPropLabel.CaptionID = 5727;
            this.lblFinishPropLabel.Location = new System.Drawing.Point(212, 164);
            this.lblFinishPropLabel.Name = "lblFinishPropLabel";
            this.lblFinishPropLabel.Size = new System.Drawing.Size(52, 13);
            this.lblFinishPropLabel.TabIndex = 10;
            this.lblFinishPropLabel.Text = "Property: ";
            //
            // lblPrevValue
            //
            this.lblPrevValue.BackColor = System.Drawing.Color.White;
            this.lblPrevValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPrevValue.Location = new System.Drawing.Point(296, 188);
            this.lblPrevValue.Name = "lblPrevValue";
            this.lblPrevValue.Size = new System.Drawing.Size(80, 15);
            this.lblPrevValue.TabIndex = 7;
            this.lblPrevValue.Text = "-0000.000";
            //
            // lblPrevValueLabel
            //
            this.lblPrevValueLabel.AutoSize = true;
            this.lblPrevValueLabel.CaptionID = 5728;
            this.lblPrevValueLabel.Location = new System.Drawing.Point(212, 188);
            this.lblPrevValueLabel.Name = "lblPrevValueLabel";
            this.lblPrevValueLabel.Size = new System.Drawing.Size(81, 13);
            this.lblPrevValueLabel.TabIndex = 6;
            this.lblPrevValueLabel.Text = "Previous Value:";
            //
            // lblFinishObjLabel
            //
            this.lblFinishObjLabel.AutoSize = true;
            this.lblFinishObjLabel.CaptionID = 5726;
            this.lblFinishObjLabel.Location = new System.Drawing.Point(212, 140);
            this.lblFinishObjLabel.Name = "lblFinishObjLabel";
            this.lblFinishObjLabel.Size = new System.Drawing.Size(41, 13);
            this.lblFinishObjLabel.TabIndex = 9;
            this.lblFinishObjLabel.Text = "Object:";
            //
            // lblFinishSeqLabel
            //
            this.lblFinishSeqLabel.AutoSize = true;
            this.lblFinishSeqLabel.CaptionID = 5725;
            this.lblFinishSeqLabel.Location = new System.Drawing.Point(212, 116);
            this.lblFinishSeqLabel.Name = "lblFinishSeqLabel";
            this.lblFinishSeqLabel.Size = new System.Drawing.Size(59, 13);
            this.lblFinishSeqLabel.TabIndex = 8;
            this.lblFinishSeqLabel.Text = "Sequence:";
            //
            // lblMassGravityFinish
            //
            this.lblMassGravityFinish.CaptionID = 5730;
            this.lblMassGravityFinish.Location = new System.Drawing.Point(100, 268);
            this.lblMassGravityFinish.Name = "lblMassGravityFinish";
            this.lblMassGravityFinish.Size = new System.Drawing.Size(368, 16);
            this.lblMassGravityFinish.TabIndex = 5;
            this.lblMassGravityFinish.Text = "Click Finish to save the new value or click Cancel";
            this.lblMassGravityFinish.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // lblImpedanceDefined
            //
            this.lblImpedanceDefined.CaptionID = 5724;
            this.lblImpedanceDefined.Location = new System.Drawing.Point(32, 36);
            this.lblImpedanceDefined.Name = "lblImpedanceDefined";
            this.lblImpedanceDefined.Size = new System.Drawing.Size(496, 24);
            this.lblImpedanceDefined.TabIndex = 0;
            this.lblImpedanceDefined.Text = "Firmness has been successfully adjusted.";
            this.lblImpedanceDefined.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // tabWizard
            //
            this.tabWizard.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabWizard.Controls.Add(this.ultraTabPageControl2);
            this.tabWizard.Controls.Add(this.ultraTabPageControl3);
            this.tabWizard.Controls.Add(this.ultraTabPageControl4);
            this.tabWizard.Location = new System.Drawing.Point(8, 4);
            this.tabWizard.Name = "tabWizard";
            this.tabWizard.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabWizard.Size = new System.Drawing.Size(572, 444);
            this.tabWizard.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.tabWizard.TabIndex = 33;
            ultraTab1.Key = "Step2";
            ultraTab1.TabPage = this.ultraTabPageControl2;
            ultraTab1.Text = "Step2";
            ultraTab2.Key = "Step3";
            ultraTab2.TabPage = this.ultraTabPageControl3;
            ultraTab2.Text = "Step3";
            ultraTab3.Key = "Finish";
            ultraTab3.TabPage = this.ultraTabPageControl4;
            ultraTab3.Text = "Finish";
            this.tabWizard.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
            //
            // ultraTabSharedControlsPage1
            //
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(572, 444);
            //
            // ultraTabPageControl1
            //
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(548, 328);
            //
            // btnTeach
            //
            this.btnTeach.CaptionID = 1645;
            this.btnTeach.Enabled = false;
            this.btnTeach.Location = new System.Drawing.Point(388, 460);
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
            this.btnCancel.Location = new System.Drawing.Point(80, 460);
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
            this.btnPrevious.Location = new System.Drawing.Point(196, 460);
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
            this.btnNext.Location = new System.Drawing.Point(292, 460);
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
            this.btnFinish.Location = new System.Drawing.Point(484, 460);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(80, 24);
            this.btnFinish.TabIndex = 4;
            this.btnFinish.Text = "Finish";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            //
            // tmrUpdate
            //
            this.tmrUpdate.Interval = 200;
            this.tmrUpdate.Tick += new System.EventHandler(this.tmrUpdate_Tick);
            //
            // frmImpWizFG
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(577, 493);
            this.Controls.Add(this.tabWizard);
            this.Controls.Add(this.btnTeach);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnFinish);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImpWizFG";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Firmness Wizard";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmImpWizFG_HelpButtonClicked);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmImpWizFG_FormClosed);
            this.Load += new System.EventHandler(this.frmImpWizFG_Load);
            this.Shown += new System.EventHandler(this.frmImpWizFG_Shown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmImpWizFG_HelpRequested);
            this.ultraTabPageControl2.ResumeLayout(false);
            this.gboxStep1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picStep2)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.gboxStep2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgTrials)).EndInit();
            this.gboxStiffGain.ResumeLayout(false);
            this.gboxStiffGain.PerformLayout();
            this.gboxMotion.ResumeLayout(false);
            this.gboxMotion.PerformLayout();
            this.ultraTabPageControl4.ResumeLayout(false);
            this.gboxFinish.ResumeLayout(false);
            this.gboxFinish.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabWizard)).EndInit();
            this.tabWizard.ResumeLayout(false);
            this.ResumeLayout(false);
        }
#endregion
    }
}

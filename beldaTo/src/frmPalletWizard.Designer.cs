namespace beldaTo
{
    internal partial class frmPalletWizard
    {
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabWizard;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private beldaNor.ecGroupBox gboxStep1;
        private beldaNor.ecComboBox cmbNumTeachPoints;
        private beldaNor.ecLabel lblNumTeachPoints;
        private beldaNor.ecComboBox cmbPalletNumber;
        private beldaNor.ecLabel lblSelectPalletNumber;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private beldaNor.ecGroupBox gboxStep2;
        private beldaNor.ecLabel lblStep2;
        private beldaNor.ecPictureBox picStep2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private beldaNor.ecGroupBox gboxStep3;
        private beldaNor.ecLabel lblStep3;
        private beldaNor.ecPictureBox picStep3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private beldaNor.ecGroupBox gboxFinish;
        private beldaNor.ecLabel lblFinish;
        private beldaNor.ecLabel lblNewDef;
        private beldaNor.ecLabel lblPrevDef;
        private beldaNor.ecLabel lblNewDefLabel;
        private beldaNor.ecLabel lblPrevDefLabel;
        private beldaNor.ecLabel lblPalletDefined;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private beldaNor.ecGroupBox gboxStep4;
        private beldaNor.ecLabel lblStep4;
        private beldaNor.ecPictureBox picStep4;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
        private beldaNor.ecGroupBox gboxStep5;
        private beldaNor.ecLabel lblStep5;
        private beldaNor.ecPictureBox picStep5;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
        private beldaNor.ecGroupBox ecGroupBox1;
        private beldaNor.ecLabel lblStep6;
        private beldaNor.ecPictureBox picStep6;
        private beldaNor.ecButton btnTeach;
        private beldaNor.ecButton btnCancel;
        private beldaNor.ecButton btnPrevious;
        private beldaNor.ecButton btnNext;
        private beldaNor.ecButton btnFinish;
        private beldaNor.ecLabel lblColumns;
        private beldaNor.ecLabel lblRows;
        private beldaNor.ecCheckBox chkOutside;
        private beldaNor.ecTextBox txtColumns;
        private beldaNor.ecTextBox txtRows;

        private System.ComponentModel.Container components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxStep1 = new beldaNor.ecGroupBox();
            this.txtColumns = new beldaNor.ecTextBox();
            this.txtRows = new beldaNor.ecTextBox();
            this.chkOutside = new beldaNor.ecCheckBox();
            this.lblColumns = new beldaNor.ecLabel();
            this.lblRows = new beldaNor.ecLabel();
            this.cmbNumTeachPoints = new beldaNor.ecComboBox();
            this.lblNumTeachPoints = new beldaNor.ecLabel();
            this.cmbPalletNumber = new beldaNor.ecComboBox();
            this.lblSelectPalletNumber = new beldaNor.ecLabel();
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
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxFinish = new beldaNor.ecGroupBox();
            this.lblFinish = new beldaNor.ecLabel();
            this.lblNewDef = new beldaNor.ecLabel();
            this.lblPrevDef = new beldaNor.ecLabel();
            this.lblNewDefLabel = new beldaNor.ecLabel();
            this.lblPrevDefLabel = new beldaNor.ecLabel();
            this.lblPalletDefined = new beldaNor.ecLabel();
            this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ecGroupBox1 = new beldaNor.ecGroupBox();
            this.lblStep6 = new beldaNor.ecLabel();
            this.picStep6 = new beldaNor.ecPictureBox();
            this.tabWizard = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.btnTeach = new beldaNor.ecButton();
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
            this.ultraTabPageControl4.SuspendLayout();
            this.gboxFinish.SuspendLayout();
            this.ultraTabPageControl7.SuspendLayout();
            this.ecGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStep6)).BeginInit();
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
            this.gboxStep1.CaptionID = 3867;
            this.gboxStep1.Controls.Add(this.txtColumns);
            this.gboxStep1.Controls.Add(this.txtRows);
            this.gboxStep1.Controls.Add(this.chkOutside);
            this.gboxStep1.Controls.Add(this.lblColumns);
            this.gboxStep1.Controls.Add(this.lblRows);
            this.gboxStep1.Controls.Add(this.cmbNumTeachPoints);
            this.gboxStep1.Controls.Add(this.lblNumTeachPoints);
            this.gboxStep1.Controls.Add(this.cmbPalletNumber);
            this.gboxStep1.Controls.Add(this.lblSelectPalletNumber);
            this.gboxStep1.Location = new System.Drawing.Point(0, 0);
            this.gboxStep1.Name = "gboxStep1";
            this.gboxStep1.Size = new System.Drawing.Size(508, 284);
            this.gboxStep1.TabIndex = 0;
            this.gboxStep1.TabStop = false;
            this.gboxStep1.Text = "Step 1: Select Pallet Number";
            // 
            // txtColumns
            // 
            this.txtColumns.Location = new System.Drawing.Point(308, 200);
            this.txtColumns.MaxLength = 5;
            this.txtColumns.Name = "txtColumns";
            this.txtColumns.Size = new System.Drawing.Size(56, 20);
            this.txtColumns.TabIndex = 7;
            this.txtColumns.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtColumns_KeyPress);
            // 
            // txtRows
            // 
            this.txtRows.Location = new System.Drawing.Point(308, 164);
            this.txtRows.MaxLength = 5;
            this.txtRows.Name = "txtRows";
            this.txtRows.Size = new System.Drawing.Size(56, 20);
            this.txtRows.TabIndex = 5;
            this.txtRows.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRows_KeyPress);
            // 
            // chkOutside
            // 
            this.chkOutside.AutoSize = true;
            this.chkOutside.CaptionID = 3871;
            this.chkOutside.IgnoreChange = false;
            this.chkOutside.Location = new System.Drawing.Point(144, 236);
            this.chkOutside.Name = "chkOutside";
            this.chkOutside.Size = new System.Drawing.Size(172, 17);
            this.chkOutside.TabIndex = 8;
            this.chkOutside.Text = "Allow positions &outside of pallet";
            this.chkOutside.UseVisualStyleBackColor = true;
            // 
            // lblColumns
            // 
            this.lblColumns.AutoSize = true;
            this.lblColumns.CaptionID = 3870;
            this.lblColumns.Location = new System.Drawing.Point(140, 204);
            this.lblColumns.Name = "lblColumns";
            this.lblColumns.Size = new System.Drawing.Size(127, 13);
            this.lblColumns.TabIndex = 6;
            this.lblColumns.Text = "Enter number of &columns:";
            // 
            // lblRows
            // 
            this.lblRows.AutoSize = true;
            this.lblRows.CaptionID = 3869;
            this.lblRows.Location = new System.Drawing.Point(140, 168);
            this.lblRows.Name = "lblRows";
            this.lblRows.Size = new System.Drawing.Size(110, 13);
            this.lblRows.TabIndex = 4;
            this.lblRows.Text = "Enter number of &rows:";
            // 
            // cmbNumTeachPoints
            // 
            this.cmbNumTeachPoints.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbNumTeachPoints.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNumTeachPoints.FormattingEnabled = true;
            this.cmbNumTeachPoints.IgnoreSelectionChange = false;
            this.cmbNumTeachPoints.Location = new System.Drawing.Point(308, 124);
            this.cmbNumTeachPoints.Name = "cmbNumTeachPoints";
            this.cmbNumTeachPoints.Size = new System.Drawing.Size(44, 21);
            this.cmbNumTeachPoints.TabIndex = 3;
            // 
            // lblNumTeachPoints
            // 
            this.lblNumTeachPoints.AutoSize = true;
            this.lblNumTeachPoints.CaptionID = 3707;
            this.lblNumTeachPoints.Location = new System.Drawing.Point(140, 128);
            this.lblNumTeachPoints.Name = "lblNumTeachPoints";
            this.lblNumTeachPoints.Size = new System.Drawing.Size(163, 13);
            this.lblNumTeachPoints.TabIndex = 2;
            this.lblNumTeachPoints.Text = "S&elect number of points to teach:";
            // 
            // cmbPalletNumber
            // 
            this.cmbPalletNumber.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbPalletNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPalletNumber.FormattingEnabled = true;
            this.cmbPalletNumber.IgnoreSelectionChange = false;
            this.cmbPalletNumber.Location = new System.Drawing.Point(308, 84);
            this.cmbPalletNumber.Name = "cmbPalletNumber";
            this.cmbPalletNumber.Size = new System.Drawing.Size(44, 21);
            this.cmbPalletNumber.TabIndex = 1;
            // 
            // lblSelectPalletNumber
            // 
            this.lblSelectPalletNumber.AutoSize = true;
            this.lblSelectPalletNumber.CaptionID = 3868;
            this.lblSelectPalletNumber.Location = new System.Drawing.Point(140, 88);
            this.lblSelectPalletNumber.Name = "lblSelectPalletNumber";
            this.lblSelectPalletNumber.Size = new System.Drawing.Size(150, 13);
            this.lblSelectPalletNumber.TabIndex = 0;
            this.lblSelectPalletNumber.Text = "&Select pallet number to define:";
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
            this.gboxStep2.CaptionID = 3872;
            this.gboxStep2.Controls.Add(this.lblStep2);
            this.gboxStep2.Controls.Add(this.picStep2);
            this.gboxStep2.Location = new System.Drawing.Point(0, 0);
            this.gboxStep2.Name = "gboxStep2";
            this.gboxStep2.Size = new System.Drawing.Size(508, 284);
            this.gboxStep2.TabIndex = 0;
            this.gboxStep2.TabStop = false;
            this.gboxStep2.Text = "Step 2: Teach first point";
            // 
            // lblStep2
            // 
            this.lblStep2.CaptionID = 3876;
            this.lblStep2.Location = new System.Drawing.Point(304, 40);
            this.lblStep2.Name = "lblStep2";
            this.lblStep2.Size = new System.Drawing.Size(184, 216);
            this.lblStep2.TabIndex = 1;
            this.lblStep2.Text = "Click the Teach button and align the tool with the first corner of the pallet";
            this.lblStep2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picStep2
            // 
            this.picStep2.BackColor = System.Drawing.Color.White;
            this.picStep2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picStep2.Location = new System.Drawing.Point(16, 40);
            this.picStep2.Name = "picStep2";
            this.picStep2.Size = new System.Drawing.Size(268, 216);
            this.picStep2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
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
            this.gboxStep3.CaptionID = 3873;
            this.gboxStep3.Controls.Add(this.lblStep3);
            this.gboxStep3.Controls.Add(this.picStep3);
            this.gboxStep3.Location = new System.Drawing.Point(0, 0);
            this.gboxStep3.Name = "gboxStep3";
            this.gboxStep3.Size = new System.Drawing.Size(508, 284);
            this.gboxStep3.TabIndex = 1;
            this.gboxStep3.TabStop = false;
            this.gboxStep3.Text = "Step 3: Teach second point";
            // 
            // lblStep3
            // 
            this.lblStep3.CaptionID = 3877;
            this.lblStep3.Location = new System.Drawing.Point(304, 40);
            this.lblStep3.Name = "lblStep3";
            this.lblStep3.Size = new System.Drawing.Size(184, 216);
            this.lblStep3.TabIndex = 3;
            this.lblStep3.Text = "Click the Teach button and align the tool with the second corner of the pallet";
            this.lblStep3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picStep3
            // 
            this.picStep3.BackColor = System.Drawing.Color.White;
            this.picStep3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picStep3.Location = new System.Drawing.Point(16, 40);
            this.picStep3.Name = "picStep3";
            this.picStep3.Size = new System.Drawing.Size(268, 216);
            this.picStep3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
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
            this.gboxStep4.CaptionID = 3874;
            this.gboxStep4.Controls.Add(this.lblStep4);
            this.gboxStep4.Controls.Add(this.picStep4);
            this.gboxStep4.Location = new System.Drawing.Point(0, 0);
            this.gboxStep4.Name = "gboxStep4";
            this.gboxStep4.Size = new System.Drawing.Size(508, 284);
            this.gboxStep4.TabIndex = 2;
            this.gboxStep4.TabStop = false;
            this.gboxStep4.Text = "Step 4: Teach third point";
            // 
            // lblStep4
            // 
            this.lblStep4.CaptionID = 3878;
            this.lblStep4.Location = new System.Drawing.Point(304, 40);
            this.lblStep4.Name = "lblStep4";
            this.lblStep4.Size = new System.Drawing.Size(184, 216);
            this.lblStep4.TabIndex = 3;
            this.lblStep4.Text = "Click the Teach button and align the tool with the third corner of the pallet";
            this.lblStep4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picStep4
            // 
            this.picStep4.BackColor = System.Drawing.Color.White;
            this.picStep4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picStep4.Location = new System.Drawing.Point(16, 40);
            this.picStep4.Name = "picStep4";
            this.picStep4.Size = new System.Drawing.Size(268, 216);
            this.picStep4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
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
            this.gboxStep5.CaptionID = 3875;
            this.gboxStep5.Controls.Add(this.lblStep5);
            this.gboxStep5.Controls.Add(this.picStep5);
            this.gboxStep5.Location = new System.Drawing.Point(0, 0);
            this.gboxStep5.Name = "gboxStep5";
            this.gboxStep5.Size = new System.Drawing.Size(508, 284);
            this.gboxStep5.TabIndex = 3;
            this.gboxStep5.TabStop = false;
            this.gboxStep5.Text = "Step 5: Teach fourth point";
            // 
            // lblStep5
            // 
            this.lblStep5.CaptionID = 3879;
            this.lblStep5.Location = new System.Drawing.Point(304, 40);
            this.lblStep5.Name = "lblStep5";
            this.lblStep5.Size = new System.Drawing.Size(184, 216);
            this.lblStep5.TabIndex = 3;
            this.lblStep5.Text = "Click the Teach button and align the tool with the forth corner of the pallet";
            this.lblStep5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picStep5
            // 
            this.picStep5.BackColor = System.Drawing.Color.White;
            this.picStep5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picStep5.Location = new System.Drawing.Point(16, 40);
            this.picStep5.Name = "picStep5";
            this.picStep5.Size = new System.Drawing.Size(268, 216);
            this.picStep5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picStep5.TabIndex = 2;
            this.picStep5.TabStop = false;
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
            this.gboxFinish.Controls.Add(this.lblFinish);
            this.gboxFinish.Controls.Add(this.lblNewDef);
            this.gboxFinish.Controls.Add(this.lblPrevDef);
            this.gboxFinish.Controls.Add(this.lblNewDefLabel);
            this.gboxFinish.Controls.Add(this.lblPrevDefLabel);
            this.gboxFinish.Controls.Add(this.lblPalletDefined);
            this.gboxFinish.Location = new System.Drawing.Point(0, 0);
            this.gboxFinish.Name = "gboxFinish";
            this.gboxFinish.Size = new System.Drawing.Size(508, 284);
            this.gboxFinish.TabIndex = 0;
            this.gboxFinish.TabStop = false;
            this.gboxFinish.Text = "Finish";
            // 
            // lblFinish
            // 
            this.lblFinish.CaptionID = 1550;
            this.lblFinish.Location = new System.Drawing.Point(68, 256);
            this.lblFinish.Name = "lblFinish";
            this.lblFinish.Size = new System.Drawing.Size(368, 16);
            this.lblFinish.TabIndex = 5;
            this.lblFinish.Text = "Click Finish to save the new definition or click Cancel";
            this.lblFinish.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblNewDef
            // 
            this.lblNewDef.AutoSize = true;
            this.lblNewDef.Location = new System.Drawing.Point(180, 160);
            this.lblNewDef.Name = "lblNewDef";
            this.lblNewDef.Size = new System.Drawing.Size(156, 13);
            this.lblNewDef.TabIndex = 4;
            this.lblNewDef.Text = "XY (5.000, 6.000, 7.000, 8.000)";
            // 
            // lblPrevDef
            // 
            this.lblPrevDef.AutoSize = true;
            this.lblPrevDef.Location = new System.Drawing.Point(180, 80);
            this.lblPrevDef.Name = "lblPrevDef";
            this.lblPrevDef.Size = new System.Drawing.Size(156, 13);
            this.lblPrevDef.TabIndex = 3;
            this.lblPrevDef.Text = "XY (1.000, 2.000, 3.000, 4.000)";
            // 
            // lblNewDefLabel
            // 
            this.lblNewDefLabel.AutoSize = true;
            this.lblNewDefLabel.CaptionID = 1549;
            this.lblNewDefLabel.Location = new System.Drawing.Point(68, 160);
            this.lblNewDefLabel.Name = "lblNewDefLabel";
            this.lblNewDefLabel.Size = new System.Drawing.Size(79, 13);
            this.lblNewDefLabel.TabIndex = 2;
            this.lblNewDefLabel.Text = "New Definition:";
            // 
            // lblPrevDefLabel
            // 
            this.lblPrevDefLabel.AutoSize = true;
            this.lblPrevDefLabel.CaptionID = 1548;
            this.lblPrevDefLabel.Location = new System.Drawing.Point(68, 80);
            this.lblPrevDefLabel.Name = "lblPrevDefLabel";
            this.lblPrevDefLabel.Size = new System.Drawing.Size(98, 13);
            this.lblPrevDefLabel.TabIndex = 1;
            this.lblPrevDefLabel.Text = "Previous Definition:";
            // 
            // lblPalletDefined
            // 
            this.lblPalletDefined.Location = new System.Drawing.Point(92, 44);
            this.lblPalletDefined.Name = "lblPalletDefined";
            this.lblPalletDefined.Size = new System.Drawing.Size(316, 24);
            this.lblPalletDefined.TabIndex = 0;
            this.lblPalletDefined.Text = "Pallet xx has been sucessfully defined";
            this.lblPalletDefined.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.lblStep6.Text = "Click the Teach button and align the tool with the same reference point used in the previous step using a different orientation.";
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
            // tabWizard
            // 
            this.tabWizard.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabWizard.Controls.Add(this.ultraTabPageControl1);
            this.tabWizard.Controls.Add(this.ultraTabPageControl2);
            this.tabWizard.Controls.Add(this.ultraTabPageControl3);
            this.tabWizard.Controls.Add(this.ultraTabPageControl4);
            this.tabWizard.Controls.Add(this.ultraTabPageControl5);
            this.tabWizard.Controls.Add(this.ultraTabPageControl6);
            this.tabWizard.Location = new System.Drawing.Point(4, 4);
            this.tabWizard.Name = "tabWizard";
            this.tabWizard.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabWizard.Size = new System.Drawing.Size(512, 284);
            this.tabWizard.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.tabWizard.TabIndex = 27;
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
            ultraTab6.Key = "Finish";
            ultraTab6.TabPage = this.ultraTabPageControl4;
            ultraTab6.Text = "Finish";
            this.tabWizard.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(512, 284);
            // 
            // btnTeach
            // 
            this.btnTeach.CaptionID = 1645;
            this.btnTeach.Enabled = false;
            this.btnTeach.Location = new System.Drawing.Point(336, 300);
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
            this.btnCancel.Location = new System.Drawing.Point(28, 300);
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
            this.btnPrevious.Location = new System.Drawing.Point(144, 300);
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
            this.btnNext.Location = new System.Drawing.Point(240, 300);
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
            this.btnFinish.Location = new System.Drawing.Point(432, 300);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(80, 24);
            this.btnFinish.TabIndex = 4;
            this.btnFinish.Text = "Finish";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // frmPalletWizard
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(518, 334);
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
            this.Name = "frmPalletWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Pallet Wizard";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmPalletWizard_HelpButtonClicked);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPalletWizard_FormClosed);
            this.Load += new System.EventHandler(this.frmPalletWizard_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmPalletWizard_HelpRequested);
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
            this.ultraTabPageControl4.ResumeLayout(false);
            this.gboxFinish.ResumeLayout(false);
            this.gboxFinish.PerformLayout();
            this.ultraTabPageControl7.ResumeLayout(false);
            this.ecGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picStep6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabWizard)).EndInit();
            this.tabWizard.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

namespace beldaTo
{
    partial class frmAddAdditionalAxis
    {
        private beldaNor.ecGroupBox gboxStandard;
        private beldaNor.ecComboBox cmbModel;
        private beldaNor.ecComboBox cmbDriveUnit;
        private beldaNor.ecLabel lblDriveUnit;
        private beldaNor.ecLabel lblModel;
        private beldaNor.ecComboBox cmbSeries;
        private beldaNor.ecLabel lblSeries;
        private beldaNor.ecButton btnCancel;
        private beldaNor.ecButton btnOK;
        private beldaNor.ecComboBox cmbMotionSystem;
        private beldaNor.ecLabel lblMotionSystem;
        private beldaNor.ecGroupBox gboxPG;
        private beldaNor.ecComboBox cmbPGBoard;
        private beldaNor.ecLabel lblPGBoard;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gboxStandard = new beldaNor.ecGroupBox();
            this.cmbModel = new beldaNor.ecComboBox();
            this.cmbDriveUnit = new beldaNor.ecComboBox();
            this.lblDriveUnit = new beldaNor.ecLabel();
            this.lblModel = new beldaNor.ecLabel();
            this.cmbSeries = new beldaNor.ecComboBox();
            this.lblSeries = new beldaNor.ecLabel();
            this.btnCancel = new beldaNor.ecButton();
            this.btnOK = new beldaNor.ecButton();
            this.cmbMotionSystem = new beldaNor.ecComboBox();
            this.lblMotionSystem = new beldaNor.ecLabel();
            this.gboxPG = new beldaNor.ecGroupBox();
            this.cmbPGBoard = new beldaNor.ecComboBox();
            this.lblPGBoard = new beldaNor.ecLabel();
            this.gboxStandard.SuspendLayout();
            this.gboxPG.SuspendLayout();
            this.SuspendLayout();
            // 
            // gboxStandard
            // 
            this.gboxStandard.Controls.Add(this.cmbModel);
            this.gboxStandard.Controls.Add(this.cmbDriveUnit);
            this.gboxStandard.Controls.Add(this.lblDriveUnit);
            this.gboxStandard.Controls.Add(this.lblModel);
            this.gboxStandard.Controls.Add(this.cmbSeries);
            this.gboxStandard.Controls.Add(this.lblSeries);
            this.gboxStandard.Location = new System.Drawing.Point(8, 60);
            this.gboxStandard.Name = "gboxStandard";
            this.gboxStandard.Size = new System.Drawing.Size(252, 144);
            this.gboxStandard.TabIndex = 0;
            this.gboxStandard.TabStop = false;
            // 
            // cmbModel
            // 
            this.cmbModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModel.FormattingEnabled = true;
            this.cmbModel.IgnoreSelectionChange = false;
            this.cmbModel.Location = new System.Drawing.Point(100, 96);
            this.cmbModel.Name = "cmbModel";
            this.cmbModel.Size = new System.Drawing.Size(136, 21);
            this.cmbModel.TabIndex = 5;
            this.cmbModel.SelectedIndexChanged += new System.EventHandler(this.cmbModel_SelectedIndexChanged);
            // 
            // cmbDriveUnit
            // 
            this.cmbDriveUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDriveUnit.FormattingEnabled = true;
            this.cmbDriveUnit.IgnoreSelectionChange = false;
            this.cmbDriveUnit.Location = new System.Drawing.Point(100, 24);
            this.cmbDriveUnit.Name = "cmbDriveUnit";
            this.cmbDriveUnit.Size = new System.Drawing.Size(100, 21);
            this.cmbDriveUnit.TabIndex = 1;
            this.cmbDriveUnit.SelectedIndexChanged += new System.EventHandler(this.cmbDriveUnit_SelectedIndexChanged);
            // 
            // lblDriveUnit
            // 
            this.lblDriveUnit.AutoSize = true;
            this.lblDriveUnit.Location = new System.Drawing.Point(12, 28);
            this.lblDriveUnit.Name = "lblDriveUnit";
            this.lblDriveUnit.Size = new System.Drawing.Size(57, 13);
            this.lblDriveUnit.TabIndex = 0;
            this.lblDriveUnit.Text = "&Drive Unit:";
            // 
            // lblModel
            // 
            this.lblModel.AutoSize = true;
            this.lblModel.CaptionID = 2025;
            this.lblModel.Location = new System.Drawing.Point(12, 96);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(39, 13);
            this.lblModel.TabIndex = 4;
            this.lblModel.Text = "&Model:";
            // 
            // cmbSeries
            // 
            this.cmbSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSeries.FormattingEnabled = true;
            this.cmbSeries.IgnoreSelectionChange = false;
            this.cmbSeries.Location = new System.Drawing.Point(100, 60);
            this.cmbSeries.Name = "cmbSeries";
            this.cmbSeries.Size = new System.Drawing.Size(100, 21);
            this.cmbSeries.TabIndex = 3;
            this.cmbSeries.SelectedIndexChanged += new System.EventHandler(this.cmbSeries_SelectedIndexChanged);
            // 
            // lblSeries
            // 
            this.lblSeries.AutoSize = true;
            this.lblSeries.CaptionID = 2023;
            this.lblSeries.Location = new System.Drawing.Point(12, 64);
            this.lblSeries.Name = "lblSeries";
            this.lblSeries.Size = new System.Drawing.Size(39, 13);
            this.lblSeries.TabIndex = 2;
            this.lblSeries.Text = "S&eries:";
            // 
            // btnCancel
            // 
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new System.Drawing.Point(144, 212);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.CaptionID = 1;
            this.btnOK.Location = new System.Drawing.Point(44, 212);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cmbMotionSystem
            // 
            this.cmbMotionSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMotionSystem.FormattingEnabled = true;
            this.cmbMotionSystem.IgnoreSelectionChange = false;
            this.cmbMotionSystem.Location = new System.Drawing.Point(108, 24);
            this.cmbMotionSystem.Name = "cmbMotionSystem";
            this.cmbMotionSystem.Size = new System.Drawing.Size(136, 21);
            this.cmbMotionSystem.TabIndex = 7;
            this.cmbMotionSystem.SelectedIndexChanged += new System.EventHandler(this.cmbMotionSystem_SelectedIndexChanged);
            // 
            // lblMotionSystem
            // 
            this.lblMotionSystem.AutoSize = true;
            this.lblMotionSystem.CaptionID = 2489;
            this.lblMotionSystem.Location = new System.Drawing.Point(12, 28);
            this.lblMotionSystem.Name = "lblMotionSystem";
            this.lblMotionSystem.Size = new System.Drawing.Size(79, 13);
            this.lblMotionSystem.TabIndex = 6;
            this.lblMotionSystem.Text = "&Motion System:";
            // 
            // gboxPG
            // 
            this.gboxPG.Controls.Add(this.cmbPGBoard);
            this.gboxPG.Controls.Add(this.lblPGBoard);
            this.gboxPG.Location = new System.Drawing.Point(292, 60);
            this.gboxPG.Name = "gboxPG";
            this.gboxPG.Size = new System.Drawing.Size(252, 144);
            this.gboxPG.TabIndex = 8;
            this.gboxPG.TabStop = false;
            // 
            // cmbPGBoard
            // 
            this.cmbPGBoard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPGBoard.FormattingEnabled = true;
            this.cmbPGBoard.IgnoreSelectionChange = false;
            this.cmbPGBoard.Location = new System.Drawing.Point(104, 24);
            this.cmbPGBoard.Name = "cmbPGBoard";
            this.cmbPGBoard.Size = new System.Drawing.Size(48, 21);
            this.cmbPGBoard.TabIndex = 3;
            this.cmbPGBoard.SelectedIndexChanged += new System.EventHandler(this.cmbPGBoard_SelectedIndexChanged);
            // 
            // lblPGBoard
            // 
            this.lblPGBoard.AutoSize = true;
            this.lblPGBoard.CaptionID = 2582;
            this.lblPGBoard.Location = new System.Drawing.Point(16, 28);
            this.lblPGBoard.Name = "lblPGBoard";
            this.lblPGBoard.Size = new System.Drawing.Size(56, 13);
            this.lblPGBoard.TabIndex = 2;
            this.lblPGBoard.Text = "&PG Board:";
            // 
            // frmAddAdditionalAxis
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(270, 244);
            this.Controls.Add(this.gboxPG);
            this.Controls.Add(this.cmbMotionSystem);
            this.Controls.Add(this.lblMotionSystem);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.gboxStandard);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddAdditionalAxis";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Add Additional Axis";
            this.Load += new System.EventHandler(this.frmAddAdditionalAxis_Load);
            this.gboxStandard.ResumeLayout(false);
            this.gboxStandard.PerformLayout();
            this.gboxPG.ResumeLayout(false);
            this.gboxPG.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

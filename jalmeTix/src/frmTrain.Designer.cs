namespace jalmeTix
{
    partial class frmTrain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private beldaNor.ecButton btnCancel;
        private beldaNor.ecButton btnOK;
        private beldaNor.ecButton btnTeach;
        private ctlVideoDisplay picVision;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.btnCancel = new beldaNor.ecButton();
            this.btnOK = new beldaNor.ecButton();
            this.btnTeach = new beldaNor.ecButton();
            this.picVision = new ctlVideoDisplay();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.CaptionID = 2;

            this.btnCancel.Location = new System.Drawing.Point(336, 492);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.CaptionID = 1;

            this.btnOK.Location = new System.Drawing.Point(232, 492);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnTeach
            // 
            this.btnTeach.Location = new System.Drawing.Point(528, 492);
            this.btnTeach.Name = "btnTeach";
            this.btnTeach.Size = new System.Drawing.Size(112, 24);
            this.btnTeach.TabIndex = 7;
            this.btnTeach.Text = "&Teach Model";
            this.btnTeach.UseVisualStyleBackColor = true;
            this.btnTeach.Visible = false;
            this.btnTeach.Click += new System.EventHandler(this.btnTeachModel_Click);
            // 
            // picVision
            // 
            this.picVision.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picVision.Camera = 0;
            this.picVision.ControlPanelVisible = false;
            this.picVision.GraphicsEnabled = false;
            this.picVision.Location = new System.Drawing.Point(4, 4);
            this.picVision.Name = "picVision";
            this.picVision.Size = new System.Drawing.Size(640, 480);
            this.picVision.TabIndex = 8;
            this.picVision.ToolTipText = "";
            this.picVision.VideoEnabled = false;
            this.picVision.Paint += new System.Windows.Forms.PaintEventHandler(this.picVision_Paint);
            this.picVision.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picVision_MouseDown);
            this.picVision.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picVision_MouseMove);
            this.picVision.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picVision_MouseUp);
            // 
            // frmTrain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(647, 524);
            this.Controls.Add(this.picVision);
            this.Controls.Add(this.btnTeach);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTrain";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Train";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTrain_FormClosing);
            this.Load += new System.EventHandler(this.frmTrain_Load);
            this.Shown += new System.EventHandler(this.frmTrain_Shown);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

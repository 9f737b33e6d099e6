#pragma warning disable 1591

namespace beldaTo
{
    partial class frmNewForce
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new beldaNor.ecButton();
            this.btnOK = new beldaNor.ecButton();
            this.gboxNewPoint = new beldaNor.ecGroupBox();
            this.lblForceNumber = new beldaNor.ecLabel();
            this.txtDescription = new beldaNor.ecTextBox();
            this.lblDescription = new beldaNor.ecLabel();
            this.txtLabel = new beldaNor.ecTextBox();
            this.lblLabel = new beldaNor.ecLabel();
            this.gboxNewPoint.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new System.Drawing.Point(189, 190);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.CaptionID = 1;
            this.btnOK.Location = new System.Drawing.Point(97, 190);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gboxNewPoint
            // 
            this.gboxNewPoint.Controls.Add(this.lblForceNumber);
            this.gboxNewPoint.Controls.Add(this.txtDescription);
            this.gboxNewPoint.Controls.Add(this.lblDescription);
            this.gboxNewPoint.Controls.Add(this.txtLabel);
            this.gboxNewPoint.Controls.Add(this.lblLabel);
            this.gboxNewPoint.Location = new System.Drawing.Point(9, 6);
            this.gboxNewPoint.Name = "gboxNewPoint";
            this.gboxNewPoint.Size = new System.Drawing.Size(348, 176);
            this.gboxNewPoint.TabIndex = 3;
            this.gboxNewPoint.TabStop = false;
            // 
            // lblForceNumber
            // 
            this.lblForceNumber.AutoSize = true;
            this.lblForceNumber.Location = new System.Drawing.Point(16, 28);
            this.lblForceNumber.Name = "lblForceNumber";
            this.lblForceNumber.Size = new System.Drawing.Size(77, 13);
            this.lblForceNumber.TabIndex = 0;
            this.lblForceNumber.Text = "Force Number:";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(20, 128);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(308, 20);
            this.txtDescription.TabIndex = 4;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.CaptionID = 4082;
            this.lblDescription.Location = new System.Drawing.Point(16, 112);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(93, 13);
            this.lblDescription.TabIndex = 3;
            this.lblDescription.Text = "Force &Description:";
            // 
            // txtLabel
            // 
            this.txtLabel.Location = new System.Drawing.Point(20, 76);
            this.txtLabel.Name = "txtLabel";
            this.txtLabel.Size = new System.Drawing.Size(248, 20);
            this.txtLabel.TabIndex = 2;
            this.txtLabel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLabel_KeyPress);
            // 
            // lblLabel
            // 
            this.lblLabel.AutoSize = true;
            this.lblLabel.CaptionID = 4081;
            this.lblLabel.Location = new System.Drawing.Point(16, 60);
            this.lblLabel.Name = "lblLabel";
            this.lblLabel.Size = new System.Drawing.Size(66, 13);
            this.lblLabel.TabIndex = 1;
            this.lblLabel.Text = "Force &Label:";
            // 
            // frmNewForce
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(366, 221);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gboxNewPoint);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNewForce";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "New Force Information";
            this.Load += new System.EventHandler(this.frmNewForce_Load);
            this.gboxNewPoint.ResumeLayout(false);
            this.gboxNewPoint.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

#pragma warning restore 1591

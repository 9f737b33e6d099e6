namespace beldaTo
{
	partial class frmConveyorCalResults : System.Windows.Forms.Form
	{

		//Form overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if ((components != null)) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;


#region "Windows Form Designer generated code"

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.btnClose = new beldaNor.ecButton();
			this.gboxResults = new beldaNor.ecGroupBox();
			this.lblEncRes = new beldaNor.ecLabel();
			this.lblEncResLabel = new beldaNor.ecLabel();
			this.lblOrientW = new beldaNor.ecLabel();
			this.lblOrientV = new beldaNor.ecLabel();
			this.lblOrientU = new beldaNor.ecLabel();
			this.lblCnvOrient = new beldaNor.ecLabel();
			this.lblOrgZ = new beldaNor.ecLabel();
			this.lblOrgY = new beldaNor.ecLabel();
			this.lblOrgX = new beldaNor.ecLabel();
			this.lblCnvOrg = new beldaNor.ecLabel();
			this.picResults = new beldaNor.ecPictureBox();
			this.gboxResults.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picResults)).BeginInit();
			this.SuspendLayout();
			//
			//btnClose
			//
			this.btnClose.CaptionID = 14;
			this.btnClose.Location = new System.Drawing.Point(216, 436);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.TabIndex = 18;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			//
			//gboxResults
			//
			this.gboxResults.Controls.Add(this.lblEncRes);
			this.gboxResults.Controls.Add(this.lblEncResLabel);
			this.gboxResults.Controls.Add(this.lblOrientW);
			this.gboxResults.Controls.Add(this.lblOrientV);
			this.gboxResults.Controls.Add(this.lblOrientU);
			this.gboxResults.Controls.Add(this.lblCnvOrient);
			this.gboxResults.Controls.Add(this.lblOrgZ);
			this.gboxResults.Controls.Add(this.lblOrgY);
			this.gboxResults.Controls.Add(this.lblOrgX);
			this.gboxResults.Controls.Add(this.lblCnvOrg);
			this.gboxResults.Controls.Add(this.picResults);
			this.gboxResults.Location = new System.Drawing.Point(8, 4);
			this.gboxResults.Name = "gboxResults";
			this.gboxResults.Size = new System.Drawing.Size(500, 424);
			this.gboxResults.TabIndex = 19;
			this.gboxResults.TabStop = false;
			//
			//lblEncRes
			//
			this.lblEncRes.AutoSize = true;
			this.lblEncRes.Location = new System.Drawing.Point(128, 396);
			this.lblEncRes.Name = "lblEncRes";
			this.lblEncRes.Size = new System.Drawing.Size(101, 13);
			this.lblEncRes.TabIndex = 10;
			this.lblEncRes.Text = "000.000 mm / pulse";
			//
			//lblEncResLabel
			//
			this.lblEncResLabel.AutoSize = true;
			this.lblEncResLabel.CaptionID = 3820;
			this.lblEncResLabel.Location = new System.Drawing.Point(16, 396);
			this.lblEncResLabel.Name = "lblEncResLabel";
			this.lblEncResLabel.Size = new System.Drawing.Size(103, 13);
			this.lblEncResLabel.TabIndex = 9;
			this.lblEncResLabel.Text = "Encoder Resolution:";
			//
			//lblOrientW
			//
			this.lblOrientW.AutoSize = true;
			this.lblOrientW.Location = new System.Drawing.Point(300, 364);
			this.lblOrientW.Name = "lblOrientW";
			this.lblOrientW.Size = new System.Drawing.Size(84, 13);
			this.lblOrientW.TabIndex = 8;
			this.lblOrientW.Text = "W: 000.000 deg";
			//
			//lblOrientV
			//
			this.lblOrientV.AutoSize = true;
			this.lblOrientV.Location = new System.Drawing.Point(216, 364);
			this.lblOrientV.Name = "lblOrientV";
			this.lblOrientV.Size = new System.Drawing.Size(80, 13);
			this.lblOrientV.TabIndex = 7;
			this.lblOrientV.Text = "V: 000.000 deg";
			//
			//lblOrientU
			//
			this.lblOrientU.AutoSize = true;
			this.lblOrientU.Location = new System.Drawing.Point(128, 364);
			this.lblOrientU.Name = "lblOrientU";
			this.lblOrientU.Size = new System.Drawing.Size(81, 13);
			this.lblOrientU.TabIndex = 6;
			this.lblOrientU.Text = "U: 000.000 deg";
			//
			//lblCnvOrient
			//
			this.lblCnvOrient.AutoSize = true;
			this.lblCnvOrient.CaptionID = 3819;
			this.lblCnvOrient.Location = new System.Drawing.Point(16, 364);
			this.lblCnvOrient.Name = "lblCnvOrient";
			this.lblCnvOrient.Size = new System.Drawing.Size(109, 13);
			this.lblCnvOrient.TabIndex = 5;
			this.lblCnvOrient.Text = "Conveyor Orientation:";
			//
			//lblOrgZ
			//
			this.lblOrgZ.AutoSize = true;
			this.lblOrgZ.Location = new System.Drawing.Point(300, 332);
			this.lblOrgZ.Name = "lblOrgZ";
			this.lblOrgZ.Size = new System.Drawing.Size(78, 13);
			this.lblOrgZ.TabIndex = 4;
			this.lblOrgZ.Text = "Z: 000.000 mm";
			//
			//lblOrgY
			//
			this.lblOrgY.AutoSize = true;
			this.lblOrgY.Location = new System.Drawing.Point(216, 332);
			this.lblOrgY.Name = "lblOrgY";
			this.lblOrgY.Size = new System.Drawing.Size(78, 13);
			this.lblOrgY.TabIndex = 3;
			this.lblOrgY.Text = "Y: 000.000 mm";
			//
			//lblOrgX
			//
			this.lblOrgX.AutoSize = true;
			this.lblOrgX.Location = new System.Drawing.Point(128, 332);
			this.lblOrgX.Name = "lblOrgX";
			this.lblOrgX.Size = new System.Drawing.Size(78, 13);
			this.lblOrgX.TabIndex = 2;
			this.lblOrgX.Text = "X: 000.000 mm";
			//
			//lblCnvOrg
			//
			this.lblCnvOrg.AutoSize = true;
			this.lblCnvOrg.CaptionID = 3818;
			this.lblCnvOrg.Location = new System.Drawing.Point(16, 332);
			this.lblCnvOrg.Name = "lblCnvOrg";
			this.lblCnvOrg.Size = new System.Drawing.Size(85, 13);
			this.lblCnvOrg.TabIndex = 1;
			this.lblCnvOrg.Text = "Conveyor Origin:";
			//
			//picResults
			//
			this.picResults.BackColor = System.Drawing.Color.White;
			this.picResults.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picResults.Location = new System.Drawing.Point(16, 24);
			this.picResults.Name = "picResults";
			this.picResults.Size = new System.Drawing.Size(468, 296);
			this.picResults.TabIndex = 0;
			this.picResults.TabStop = false;
			this.picResults.Paint += new System.Windows.Forms.PaintEventHandler(this.picResults_Paint);
			//
			//frmConveyorCalResults
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(514, 469);
			this.Controls.Add(this.gboxResults);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmConveyorCalResults";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Conveyor 1 Calibration Results";
			this.Load += new System.EventHandler(this.frmConveyorCalResults_Load);
			this.gboxResults.ResumeLayout(false);
			this.gboxResults.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picResults)).EndInit();
			this.ResumeLayout(false);

		}
		private beldaNor.ecButton btnClose;
		private beldaNor.ecGroupBox gboxResults;
		private beldaNor.ecPictureBox picResults;
		private beldaNor.ecLabel lblEncRes;
		private beldaNor.ecLabel lblEncResLabel;
		private beldaNor.ecLabel lblOrientW;
		private beldaNor.ecLabel lblOrientV;
		private beldaNor.ecLabel lblOrientU;
		private beldaNor.ecLabel lblCnvOrient;
		private beldaNor.ecLabel lblOrgZ;
		private beldaNor.ecLabel lblOrgY;
		private beldaNor.ecLabel lblOrgX;
		private beldaNor.ecLabel lblCnvOrg;
#endregion

	}
}

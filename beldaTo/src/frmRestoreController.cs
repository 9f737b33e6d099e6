/*
 * Shows a fixed-size "Restore Controller" dialog. Basic controller settings are always restored,
 * and six public check boxes let the user add optional items. OK and Cancel only set DialogResult.
 * On load, the dialog wires Enter and Esc to those buttons and fills captions from each control's
 * CaptionID. It then shifts the check boxes left for language 1, scales the layout and centres it
 * on screen.
 */
using System;
using System.Windows.Forms;
using ecCore = beldaTo.ecCore;
using beldaNor;

namespace beldaTo
{
    internal class frmRestoreController : System.Windows.Forms.Form
    {
		private ecGroupBox gboxRestoreController;
		public ecCheckBox chkRestoreRobot;
		public ecCheckBox chkRestoreProject;
		private ecLabel lblMsg;
		private ecButton btnCancel;
		private ecButton btnOK;
        public ecCheckBox chkVisionConfig;
        public ecCheckBox chkSecurityConfig;
        public ecCheckBox chkForceIF;
        public ecCheckBox chkRestoreRobotMaint;
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Assigned from the constructor argument before InitializeComponent runs, so it is already
        /// set if control creation reads it.
        /// </summary>
        public ecCore AppMain;

	    public frmRestoreController(ecCore appMain)
        {
			try
			{
                AppMain = appMain;
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
			}
			catch
			{
				// If InitializeComponent throws part-way, this releases whatever components were
				// already created. The bare throw then passes the original exception on to the
				// caller unchanged.
				Dispose(true);
				throw;
			}
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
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

		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.gboxRestoreController = new beldaNor.ecGroupBox();
			this.chkForceIF = new beldaNor.ecCheckBox();
			this.chkSecurityConfig = new beldaNor.ecCheckBox();
			this.chkVisionConfig = new beldaNor.ecCheckBox();
			this.lblMsg = new beldaNor.ecLabel();
			this.chkRestoreProject = new beldaNor.ecCheckBox();
			this.chkRestoreRobot = new beldaNor.ecCheckBox();
			this.btnCancel = new beldaNor.ecButton();
			this.btnOK = new beldaNor.ecButton();
			this.chkRestoreRobotMaint = new beldaNor.ecCheckBox();
			this.gboxRestoreController.SuspendLayout();
			this.SuspendLayout();
			// 
			// gboxRestoreController
			// 
			this.gboxRestoreController.Controls.Add(this.chkRestoreRobotMaint);
			this.gboxRestoreController.Controls.Add(this.chkForceIF);
			this.gboxRestoreController.Controls.Add(this.chkSecurityConfig);
			this.gboxRestoreController.Controls.Add(this.chkVisionConfig);
			this.gboxRestoreController.Controls.Add(this.lblMsg);
			this.gboxRestoreController.Controls.Add(this.chkRestoreProject);
			this.gboxRestoreController.Controls.Add(this.chkRestoreRobot);
			this.gboxRestoreController.Location = new System.Drawing.Point(4, 0);
			this.gboxRestoreController.Name = "gboxRestoreController";
			this.gboxRestoreController.Size = new System.Drawing.Size(336, 284);
			this.gboxRestoreController.TabIndex = 0;
			this.gboxRestoreController.TabStop = false;
			// 
			// chkForceIF
			// 
			this.chkForceIF.AutoSize = true;
			this.chkForceIF.CaptionID = 4047;
			this.chkForceIF.IgnoreChange = false;
			this.chkForceIF.Location = new System.Drawing.Point(72, 248);
			this.chkForceIF.Name = "chkForceIF";
			this.chkForceIF.Size = new System.Drawing.Size(175, 17);
			this.chkForceIF.TabIndex = 6;
			this.chkForceIF.Text = "&Force Sensing I/F configuration";
			this.chkForceIF.UseVisualStyleBackColor = true;
			// 
			// chkSecurityConfig
			// 
			this.chkSecurityConfig.AutoSize = true;
			this.chkSecurityConfig.CaptionID = 892;
			this.chkSecurityConfig.IgnoreChange = false;
			this.chkSecurityConfig.Location = new System.Drawing.Point(72, 216);
			this.chkSecurityConfig.Name = "chkSecurityConfig";
			this.chkSecurityConfig.Size = new System.Drawing.Size(128, 17);
			this.chkSecurityConfig.TabIndex = 5;
			this.chkSecurityConfig.Text = "&Security configuration";
			this.chkSecurityConfig.UseVisualStyleBackColor = true;
			// 
			// chkVisionConfig
			// 
			this.chkVisionConfig.AutoSize = true;
			this.chkVisionConfig.CaptionID = 2762;
			this.chkVisionConfig.IgnoreChange = false;
			this.chkVisionConfig.Location = new System.Drawing.Point(72, 184);
			this.chkVisionConfig.Name = "chkVisionConfig";
			this.chkVisionConfig.Size = new System.Drawing.Size(165, 17);
			this.chkVisionConfig.TabIndex = 4;
			this.chkVisionConfig.Text = "&Vision hardware configuration";
			this.chkVisionConfig.UseVisualStyleBackColor = true;
			// 
			// lblMsg
			// 
			this.lblMsg.CaptionID = 3168;
			this.lblMsg.Location = new System.Drawing.Point(20, 24);
			this.lblMsg.Name = "lblMsg";
			this.lblMsg.Size = new System.Drawing.Size(296, 48);
			this.lblMsg.TabIndex = 0;
			this.lblMsg.Text = "All basic controller settings will be restored. \r\n\r\nIn addition, the following " +
				"data can also be restored:";
			// 
			// chkRestoreProject
			// 
			this.chkRestoreProject.AutoSize = true;
			this.chkRestoreProject.CaptionID = 3170;
			this.chkRestoreProject.IgnoreChange = false;
			this.chkRestoreProject.Location = new System.Drawing.Point(72, 152);
			this.chkRestoreProject.Name = "chkRestoreProject";
			this.chkRestoreProject.Size = new System.Drawing.Size(59, 17);
			this.chkRestoreProject.TabIndex = 3;
			this.chkRestoreProject.Text = "&Project";
			this.chkRestoreProject.UseVisualStyleBackColor = true;
			// 
			// chkRestoreRobot
			// 
			this.chkRestoreRobot.AutoSize = true;
			this.chkRestoreRobot.CaptionID = 3169;
			this.chkRestoreRobot.IgnoreChange = false;
			this.chkRestoreRobot.Location = new System.Drawing.Point(72, 88);
			this.chkRestoreRobot.Name = "chkRestoreRobot";
			this.chkRestoreRobot.Size = new System.Drawing.Size(221, 17);
			this.chkRestoreRobot.TabIndex = 1;
			this.chkRestoreRobot.Text = "&Robot names, serial numbers, calibrations";
			this.chkRestoreRobot.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.CaptionID = 2;
			this.btnCancel.Location = new System.Drawing.Point(184, 292);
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
			this.btnOK.Location = new System.Drawing.Point(80, 292);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// chkRestoreRobotMaint
			// 
			this.chkRestoreRobotMaint.AutoSize = true;
			this.chkRestoreRobotMaint.CaptionID = 4326;
			this.chkRestoreRobotMaint.IgnoreChange = false;
			this.chkRestoreRobotMaint.Location = new System.Drawing.Point(72, 120);
			this.chkRestoreRobotMaint.Name = "chkRestoreRobotMaint";
			this.chkRestoreRobotMaint.Size = new System.Drawing.Size(186, 17);
			this.chkRestoreRobotMaint.TabIndex = 2;
			this.chkRestoreRobotMaint.Text = "Robot &maintenance configuration ";
			this.chkRestoreRobotMaint.UseVisualStyleBackColor = true;
			// 
			// frmRestoreController
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(346, 325);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.gboxRestoreController);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmRestoreController";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Restore Controller";
			this.Load += new System.EventHandler(this.frmRestoreController_Load);
			this.gboxRestoreController.ResumeLayout(false);
			this.gboxRestoreController.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		//********************************************************************
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// For a form shown with ShowDialog, setting DialogResult closes the form and hands OK
			// back to the caller.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		//********************************************************************
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		//********************************************************************
		private void frmRestoreController_Load(object sender, System.EventArgs e)
		{
			// These assignments let Enter press OK and Esc press Cancel.
			AcceptButton = btnOK;
			CancelButton = btnCancel;

			// Captions come from each control's CaptionID. The window title is then set from
			// caption 3167, after this call.
			CCaptions.LoadCaptions(this.Controls);

			this.Text = CCaptions.GetCaption(3167);			// frmRestoreController
			// For LangID 1, all six check boxes move from Left 72 to 46. That leaves 26 more
			// pixels on the right for their captions inside the 336-wide group box.
			if(beldaTo.ecCore.LangID == 1)
			{
				this.chkRestoreProject.Left = 46;
				this.chkRestoreRobot.Left = 46;
                this.chkRestoreRobotMaint.Left = 46;
                this.chkVisionConfig.Left = 46;
                this.chkSecurityConfig.Left = 46;
                this.chkForceIF.Left = 46;
			}

			// Scaling and centring run last, so they act on the final left positions.
			// StartPosition is Manual, so this call is what places the window.
			Utils.MyPerformScaling(this);
			Utils.CenterOnScreen(this);
		}
	}
}

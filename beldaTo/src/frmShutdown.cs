/*
 * Offers three radio buttons on exit and maps the checked one to a CController.EShutdownResult
 * when OK is clicked. The caller reads ShutdownResult after the dialog closes. Both buttons close
 * the dialog with their DialogResult, and the Load handler wires Enter and Escape to them, loads
 * the captions and scales the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo
{
    /// <summary>
    /// Asks on exit whether only the program ends or the system is also shut down or restarted.
    /// ShutdownResult holds the choice after OK.
    /// </summary>
    internal class frmShutdown : Form
    {
        private ecRadioButton optExit;
        private ecRadioButton optShutdown;
        private ecRadioButton optReboot;
        private ecButton btnOK;
        private ecButton btnCancel;
        private System.ComponentModel.Container components = null;

        public CController.EShutdownResult ShutdownResult;

        public frmShutdown()
        {
            // ExitOnly is the default and also the value left in place when the dialog is
            // cancelled, so callers must check DialogResult as well.
            ShutdownResult = CController.EShutdownResult.ExitOnly;
            InitializeComponent();
        }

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

        #region " Windows Form Designer generated code "

        private void InitializeComponent()
        {
            this.optExit = new beldaNor.ecRadioButton();
            this.optShutdown = new beldaNor.ecRadioButton();
            this.optReboot = new beldaNor.ecRadioButton();
            this.btnOK = new beldaNor.ecButton();
            this.btnCancel = new beldaNor.ecButton();
            this.SuspendLayout();
            // 
            // optExit
            // 
            this.optExit.Checked = true;
            this.optExit.Location = new System.Drawing.Point(16, 12);
            this.optExit.Name = "optExit";
            this.optExit.Size = new System.Drawing.Size(220, 20);
            this.optExit.TabIndex = 0;
            this.optExit.TabStop = true;
            this.optExit.Text = "&Exit MIVOLIX RC+";
            // 
            // optShutdown
            // 
            this.optShutdown.Location = new System.Drawing.Point(16, 36);
            this.optShutdown.Name = "optShutdown";
            this.optShutdown.Size = new System.Drawing.Size(220, 20);
            this.optShutdown.TabIndex = 1;
            this.optShutdown.Text = "&Shut down the system";
            // 
            // optReboot
            // 
            this.optReboot.Location = new System.Drawing.Point(16, 60);
            this.optReboot.Name = "optReboot";
            this.optReboot.Size = new System.Drawing.Size(220, 20);
            this.optReboot.TabIndex = 2;
            this.optReboot.Text = "&Restart the system";
            // 
            // btnOK
            // 
            this.btnOK.CaptionID = 1;
            this.btnOK.Location = new System.Drawing.Point(40, 96);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new System.Drawing.Point(136, 96);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmShutdown
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(256, 132);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.optReboot);
            this.Controls.Add(this.optShutdown);
            this.Controls.Add(this.optExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmShutdown";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Exit";
            this.Load += new System.EventHandler(this.frmShutdown_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private void frmShutdown_Load(object sender, EventArgs e)
        {
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            CCaptions.LoadCaptions(Controls);
            Utils.MyPerformScaling(this);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The exit option, and any state with neither other option checked, falls through to
            // ExitOnly.
            if (optShutdown.Checked)
                ShutdownResult = CController.EShutdownResult.ShutdownSystem;
            else if (optReboot.Checked)
                ShutdownResult = CController.EShutdownResult.RebootSystem;
            else
                ShutdownResult = CController.EShutdownResult.ExitOnly;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}

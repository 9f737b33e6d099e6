/*
 * Shows a modal dialog for editing the approach point stored in a calibration object. Load copies
 * the stored expression into the text box and sets the Enabled checkbox. Toggling the checkbox
 * enables or disables the input controls and reloads or clears the text. Jog & Teach asks the
 * robot controller for a taught point and writes it as text. OK has the controller check the
 * expression, then stores it, or stores an empty string when the checkbox is cleared.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace jalmeTix
{
    public class frmApproachPoint : Form
    {
        private beldaNor.ecGroupBox gboxApproPoint;
        private beldaNor.ecCheckBox chkEnabled;
        private beldaNor.ecTextBox txtPoint;
        private beldaNor.ecLabel lblPoint;
        private beldaNor.ecButton btnJogTeach;
        private beldaNor.ecLabel lblMsg;
        private beldaNor.ecButton btnOK;
        private beldaNor.ecButton btnCancel;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Calibration that this dialog reads the approach point from and writes it back to; it
        /// also supplies the robot connection and the robot, arm, tool and local numbers.
        /// </summary>
        CCalib m_calib;
        bool m_showEnableCheckbox;

        /// <summary>
        /// If building the controls throws, the partly built form is disposed before the exception
        /// is passed on.
        /// </summary>
        public frmApproachPoint(CCalib calib)
        {
            try
            {
                m_calib = calib;
                m_showEnableCheckbox = true;
                InitializeComponent();
            }
            catch
            {
                this.Dispose();
                throw;
            }
        }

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
            this.gboxApproPoint = new beldaNor.ecGroupBox();
            this.lblMsg = new beldaNor.ecLabel();
            this.lblPoint = new beldaNor.ecLabel();
            this.btnJogTeach = new beldaNor.ecButton();
            this.txtPoint = new beldaNor.ecTextBox();
            this.chkEnabled = new beldaNor.ecCheckBox();
            this.btnOK = new beldaNor.ecButton();
            this.btnCancel = new beldaNor.ecButton();
            this.gboxApproPoint.SuspendLayout();
            this.SuspendLayout();
            // 
            // gboxApproPoint
            // 
            this.gboxApproPoint.Controls.Add(this.lblMsg);
            this.gboxApproPoint.Controls.Add(this.lblPoint);
            this.gboxApproPoint.Controls.Add(this.btnJogTeach);
            this.gboxApproPoint.Controls.Add(this.txtPoint);
            this.gboxApproPoint.Controls.Add(this.chkEnabled);
            this.gboxApproPoint.Location = new System.Drawing.Point(8, 4);
            this.gboxApproPoint.Name = "gboxApproPoint";
            this.gboxApproPoint.Size = new System.Drawing.Size(420, 204);
            this.gboxApproPoint.TabIndex = 0;
            this.gboxApproPoint.TabStop = false;
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.CaptionID = 4917;
            this.lblMsg.Location = new System.Drawing.Point(28, 64);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(271, 13);
            this.lblMsg.TabIndex = 1;
            this.lblMsg.Text = "Enter a point expression or click the Jog && Teach button";
            // 
            // lblPoint
            // 
            this.lblPoint.AutoSize = true;
            this.lblPoint.CaptionID = 4918;
            this.lblPoint.Location = new System.Drawing.Point(28, 100);
            this.lblPoint.Name = "lblPoint";
            this.lblPoint.Size = new System.Drawing.Size(88, 13);
            this.lblPoint.TabIndex = 2;
            this.lblPoint.Text = "Point Expression:";
            // 
            // btnJogTeach
            // 
            this.btnJogTeach.CaptionID = 4919;
            this.btnJogTeach.Location = new System.Drawing.Point(28, 156);
            this.btnJogTeach.Name = "btnJogTeach";
            this.btnJogTeach.Size = new System.Drawing.Size(92, 28);
            this.btnJogTeach.TabIndex = 4;
            this.btnJogTeach.Text = "Jog && Teach...";
            this.btnJogTeach.UseVisualStyleBackColor = true;
            this.btnJogTeach.Click += new System.EventHandler(this.btnJogTeach_Click);
            // 
            // txtPoint
            // 
            this.txtPoint.Location = new System.Drawing.Point(28, 120);
            this.txtPoint.Name = "txtPoint";
            this.txtPoint.Size = new System.Drawing.Size(364, 20);
            this.txtPoint.TabIndex = 3;
            this.txtPoint.Text = "XY(21.324, 203.578, 0.000, 25.890) /L";
            // 
            // chkEnabled
            // 
            this.chkEnabled.AutoSize = true;
            this.chkEnabled.CaptionID = 4916;
            this.chkEnabled.IgnoreChange = false;
            this.chkEnabled.Location = new System.Drawing.Point(32, 28);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.Size = new System.Drawing.Size(65, 17);
            this.chkEnabled.TabIndex = 0;
            this.chkEnabled.Text = "Enabled";
            this.chkEnabled.UseVisualStyleBackColor = true;
            this.chkEnabled.CheckedChanged += new System.EventHandler(this.chkEnabled_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.CaptionID = 1;
            this.btnOK.Location = new System.Drawing.Point(124, 216);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new System.Drawing.Point(228, 216);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmApproachPoint
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(438, 249);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gboxApproPoint);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmApproachPoint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Calibration Approach Point";
            this.Load += new System.EventHandler(this.frmApproachPoint_Load);
            this.gboxApproPoint.ResumeLayout(false);
            this.gboxApproPoint.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only Load reads this, so it must be set before the form is shown.
        /// </summary>
        public bool ShowEnableCheckbox {
            get{ return m_showEnableCheckbox; }
            set{ m_showEnableCheckbox = value; }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnJogTeach_Click(object sender, EventArgs e)
        {
            bool rc;
            beldaNor.CRobotPoint pt=null;

            // Jog to position and then add it to the VGA
            rc = false;
            // If the controller connection fails, the handler returns and the text box keeps its
            // current text.
            rc = m_calib.Vision.RCIF.ConnectToController(true);
            if (!rc) { return; }

            // Input point
            pt = new beldaNor.CRobotPoint();
            // TeachPoint fills pt, and only a true result replaces the text.
            rc = m_calib.Vision.RCIF.TeachPoint(m_calib.RobotNumber, beldaNor.CCaptions.GetCaption(5006), beldaNor.CCaptions.GetCaption(5007),
                m_calib.RobotArm, m_calib.RobotTool, m_calib.RobotLocal, pt);
            if (rc != true) { return; }

            // Convert point to string
            txtPoint.Text = pt.GetXYString(true, m_calib.Vision.RCIF.RobotType);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string s=null;
            int rc = 0;
            string reply=null;
            string cmd=null;

            if (chkEnabled.Checked)
            {
                // Get string from control
                s = txtPoint.Text;

                // See if point is valid
                cmd = string.Format("Print TargetOK({0})", s);
                // Runs TargetOK on the controller so the expression is checked by the robot
                // language itself, not parsed here.
                rc = m_calib.Vision.RCIF.ExecRobotCmd(cmd, ref reply, true, true, 3000);
                if (rc == 0)
                {
                    // A reply of "0" means the target was rejected, so an error box is shown and
                    // the dialog stays open for correction.
                    if (reply.Trim() == "0")
                    {
                        beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(5025), MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        // Set approach point in calibration
                        m_calib.ApproachPoint = s;
                    }
                }
                else
                {
                    // A nonzero rc keeps the dialog open without storing anything.
                    return;
                }
            }
            else
            {
                // Disable approach point
                m_calib.ApproachPoint = "";
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void chkEnabled_CheckedChanged(object sender, EventArgs e)
        {
            bool en;

            en = chkEnabled.Checked;
            lblMsg.Enabled = en;
            lblPoint.Enabled = en;
            txtPoint.Enabled = en;
            btnJogTeach.Enabled = en;
            if (en)
            {
                // Re-checking the box restores the stored expression and discards any edits.
                txtPoint.Text = m_calib.ApproachPoint;
            }
            else
            {
                txtPoint.Text = "";
            }
        }

        private void frmApproachPoint_Load(object sender, EventArgs e)
        {
            beldaNor.CCaptions.LoadCaptions(this.Controls);
            this.Text = beldaNor.CCaptions.GetCaption(4464);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;

            // A stored value of "None" is shown as an empty box.
            if (!string.IsNullOrEmpty(m_calib.ApproachPoint) && m_calib.ApproachPoint!="None")
            {
                txtPoint.Text = m_calib.ApproachPoint;
            }
            else
            {
                txtPoint.Text = "";
            }

            // When the checkbox is hidden it is always checked, so OK always validates. When
            // shown, it follows ApproachPointEnabled.
            chkEnabled.Checked = m_showEnableCheckbox && !m_calib.ApproachPointEnabled ? false : true;
            chkEnabled.Visible = m_showEnableCheckbox;
            // Called directly because setting Checked to false, the default, raises no
            // CheckedChanged event, and the controls would otherwise stay enabled.
            if (m_showEnableCheckbox) { chkEnabled_CheckedChanged(this, null); }

            beldaNor.Utils.MyPerformScaling(this);
            this.CenterToParent();
        }
    }
}

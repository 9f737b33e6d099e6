/*
 * A dialog that reads a camera's red, green and blue gains, lets the user compute new ones from a
 * gray target or type them, and then sends them to the camera or puts back the last stored set.
 * Load fills the text boxes and the gain fields from the camera. Shown makes the preview the
 * primary video display and then spins a polling loop until m_close is set by the Close button or
 * by FormClosing, after which it undoes its display setup. Any text edit sets m_dataChanged, which
 * enables Apply and Restore and blocks closing until one of them clears it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using beldaNor;

namespace jalmeTix
{
    public class frmWhiteBalance : System.Windows.Forms.Form
    { 
        private ecLabel lblRed;
        private ecTextBox txtRed;
        private ecTextBox txtGreen;
        private ecLabel lblGreen;
        private ecTextBox txtBlue;
        private ecLabel lblBlue;
        private ecGroupBox gboxWhiteBalance;
        private ecLabel lblMsg;
        private ecButton btnCalculate;
        private ecButton btnApply;
        private ecButton btnRestore;
        private ecButton btnClose;
        private ctlVideoDisplay picVision;

        // Required designer variable.
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Set by every TextChanged of the three boxes, even when the code itself fills them, so
        /// each programmatic fill is followed by clearing it again.
        /// </summary>
        private bool m_dataChanged;
        private CCamera m_camera;
        /// <summary>
        /// Exit flag for the polling loop in frmWhiteBalance_Shown; nothing else ends that loop.
        /// </summary>
        private bool m_close;

        /// <summary>
        /// Last gains read from or applied to the camera; Restore resends these and Apply replaces
        /// them only after the camera accepts new ones.
        /// </summary>
        private int m_redGain;
        private int m_greenGain;
        private int m_blueGain;

        public frmWhiteBalance(CCamera camera)
        {
            try
            {
                m_camera = camera;

                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
            }
            catch
            {
                // Releases whatever InitializeComponent built before it threw, then rethrows so
                // the caller still sees the failure.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblRed = new beldaNor.ecLabel();
            this.txtRed = new beldaNor.ecTextBox();
            this.txtGreen = new beldaNor.ecTextBox();
            this.lblGreen = new beldaNor.ecLabel();
            this.txtBlue = new beldaNor.ecTextBox();
            this.lblBlue = new beldaNor.ecLabel();
            this.gboxWhiteBalance = new beldaNor.ecGroupBox();
            this.btnRestore = new beldaNor.ecButton();
            this.btnApply = new beldaNor.ecButton();
            this.lblMsg = new beldaNor.ecLabel();
            this.btnCalculate = new beldaNor.ecButton();
            this.btnClose = new beldaNor.ecButton();
            this.picVision = new jalmeTix.ctlVideoDisplay();
            this.gboxWhiteBalance.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblRed
            // 
            this.lblRed.AutoSize = true;
            this.lblRed.CaptionID = 2705;
            this.lblRed.Location = new System.Drawing.Point(339, 100);
            this.lblRed.Name = "lblRed";
            this.lblRed.Size = new System.Drawing.Size(30, 13);
            this.lblRed.TabIndex = 0;
            this.lblRed.Text = "Red:";
            // 
            // txtRed
            // 
            this.txtRed.Location = new System.Drawing.Point(380, 96);
            this.txtRed.MaxLength = 3;
            this.txtRed.Name = "txtRed";
            this.txtRed.Size = new System.Drawing.Size(56, 20);
            this.txtRed.TabIndex = 1;
            this.txtRed.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtRed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtColor_KeyPress);
            // 
            // txtGreen
            // 
            this.txtGreen.Location = new System.Drawing.Point(380, 146);
            this.txtGreen.MaxLength = 3;
            this.txtGreen.Name = "txtGreen";
            this.txtGreen.Size = new System.Drawing.Size(56, 20);
            this.txtGreen.TabIndex = 3;
            this.txtGreen.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtGreen.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtColor_KeyPress);
            // 
            // lblGreen
            // 
            this.lblGreen.AutoSize = true;
            this.lblGreen.CaptionID = 2706;
            this.lblGreen.Location = new System.Drawing.Point(339, 150);
            this.lblGreen.Name = "lblGreen";
            this.lblGreen.Size = new System.Drawing.Size(39, 13);
            this.lblGreen.TabIndex = 2;
            this.lblGreen.Text = "Green:";
            // 
            // txtBlue
            // 
            this.txtBlue.Location = new System.Drawing.Point(380, 197);
            this.txtBlue.MaxLength = 3;
            this.txtBlue.Name = "txtBlue";
            this.txtBlue.Size = new System.Drawing.Size(56, 20);
            this.txtBlue.TabIndex = 5;
            this.txtBlue.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtBlue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtColor_KeyPress);
            // 
            // lblBlue
            // 
            this.lblBlue.AutoSize = true;
            this.lblBlue.CaptionID = 2707;
            this.lblBlue.Location = new System.Drawing.Point(339, 201);
            this.lblBlue.Name = "lblBlue";
            this.lblBlue.Size = new System.Drawing.Size(31, 13);
            this.lblBlue.TabIndex = 4;
            this.lblBlue.Text = "Blue:";
            // 
            // gboxWhiteBalance
            // 
            this.gboxWhiteBalance.Controls.Add(this.picVision);
            this.gboxWhiteBalance.Controls.Add(this.btnRestore);
            this.gboxWhiteBalance.Controls.Add(this.btnApply);
            this.gboxWhiteBalance.Controls.Add(this.lblMsg);
            this.gboxWhiteBalance.Controls.Add(this.btnCalculate);
            this.gboxWhiteBalance.Controls.Add(this.lblRed);
            this.gboxWhiteBalance.Controls.Add(this.txtBlue);
            this.gboxWhiteBalance.Controls.Add(this.txtRed);
            this.gboxWhiteBalance.Controls.Add(this.lblBlue);
            this.gboxWhiteBalance.Controls.Add(this.lblGreen);
            this.gboxWhiteBalance.Controls.Add(this.txtGreen);
            this.gboxWhiteBalance.Location = new System.Drawing.Point(4, 4);
            this.gboxWhiteBalance.Name = "gboxWhiteBalance";
            this.gboxWhiteBalance.Size = new System.Drawing.Size(461, 362);
            this.gboxWhiteBalance.TabIndex = 7;
            this.gboxWhiteBalance.TabStop = false;
            // 
            // btnRestore
            // 
            this.btnRestore.CaptionID = 497;
            this.btnRestore.Enabled = false;
            this.btnRestore.Location = new System.Drawing.Point(352, 324);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(80, 24);
            this.btnRestore.TabIndex = 11;
            this.btnRestore.Text = "&Restore";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // btnApply
            // 
            this.btnApply.CaptionID = 106;
            this.btnApply.Location = new System.Drawing.Point(352, 288);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(80, 24);
            this.btnApply.TabIndex = 10;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.CaptionID = 2704;
            this.lblMsg.Location = new System.Drawing.Point(16, 17);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(432, 64);
            this.lblMsg.TabIndex = 8;
            this.lblMsg.Text = "1. Aim camera at uniformly gray object that fills field of view.\r\n\r\n2. Click Calc" +
            "ulate.\r\n\r\n3. Click Apply to use the new values.";
            // 
            // btnCalculate
            // 
            this.btnCalculate.CaptionID = 2718;
            this.btnCalculate.Location = new System.Drawing.Point(352, 252);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(80, 24);
            this.btnCalculate.TabIndex = 7;
            this.btnCalculate.Text = "Calculate";
            this.btnCalculate.UseVisualStyleBackColor = true;
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // btnClose
            // 
            this.btnClose.CaptionID = 14;
            this.btnClose.Location = new System.Drawing.Point(196, 372);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 24);
            this.btnClose.TabIndex = 10;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // picVision
            // 
            this.picVision.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picVision.Camera = 0;
            this.picVision.ControlPanelVisible = false;
            this.picVision.GraphicsEnabled = false;
            this.picVision.Location = new System.Drawing.Point(12, 96);
            this.picVision.Name = "picVision";
            this.picVision.Size = new System.Drawing.Size(320, 240);
            this.picVision.TabIndex = 12;
            this.picVision.ToolTipText = "";
            this.picVision.VideoEnabled = false;
            // 
            // frmWhiteBalance
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(471, 401);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.gboxWhiteBalance);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWhiteBalance";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Adjust Camera White Balance";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmWhiteBalance_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmWhiteBalance_FormClosing);
            this.Load += new System.EventHandler(this.frmWhiteBalance_Load);
            this.Shown += new System.EventHandler(this.frmWhiteBalance_Shown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmWhiteBalance_HelpRequested);
            this.gboxWhiteBalance.ResumeLayout(false);
            this.gboxWhiteBalance.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Shows caption 320 and returns true while edits are unapplied; both close paths use this
        /// to refuse closing.
        /// </summary>
        private bool IsApplyRestoreNeeded()
        {
            if (m_dataChanged)
            {
                Utils.MsgBox(CCaptions.GetCaption(320));
                return true;
            }
            else
            {
                return false;
            }
        }

        private void LoadCurrentValues()
        {
            txtRed.Text = m_redGain.ToString();
            txtGreen.Text = m_greenGain.ToString();
            txtBlue.Text = m_blueGain.ToString();
        }

        private void btnApply_Click(System.Object sender, System.EventArgs e)
        {
            int redGain, greenGain, blueGain;
            int rc = 0;

            // TryParse leaves 0 when parsing fails, so an empty box becomes 0 and is rejected by
            // the range check below.
            int.TryParse(txtRed.Text, out redGain);
            int.TryParse(txtGreen.Text, out greenGain);
            int.TryParse(txtBlue.Text, out blueGain);

            // Each gain must be 1 to 255, for example "0" or "300" is refused while "255" passes;
            // MaxLength 3 and the digit filter keep the text to at most three digits.
            if (redGain < 1 || greenGain < 1 || blueGain < 1 || redGain > 255 || greenGain > 255 || blueGain > 255)
            {
                Utils.MsgBox(CCaptions.GetCaption(2721), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                Utils.SetCursor(Cursors.WaitCursor);

                // Call rcVision function to set the white balance.
                rc = m_camera.SetWhiteBalance(redGain, greenGain, blueGain);

                if (rc == 0)
                {
                    // For the PCVision camera type a successful change is also written to the
                    // hardware configuration.
                    if (m_camera.Type == ECameraTypes.PCVision)
                        m_camera.Vision.SaveHardwareConfig();

                    // Only a success moves the restore point and clears the edit state; on failure
                    // the typed values stay and Apply stays enabled.
                    m_redGain = redGain;
                    m_greenGain = greenGain;
                    m_blueGain = blueGain;
                    m_dataChanged = false;
                    btnApply.Enabled = false;
                    btnRestore.Enabled = false;
                }
                else
                {
                    Utils.MsgBox(m_camera.Vision.RCIF.GetErrorMsg(rc), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                Utils.SetCursor(Cursors.Default);
            }
        }
	
        private void btnRestore_Click(System.Object sender, System.EventArgs e)
        {
            int result = 0;

            Utils.SetCursor(Cursors.WaitCursor);

            // Call rcVision function to set the white balance.
            result = m_camera.SetWhiteBalance(m_redGain, m_greenGain, m_blueGain);

            LoadCurrentValues();
            // LoadCurrentValues just fired TextChanged and set the flag and buttons again, so they
            // are cleared only after it.
            m_dataChanged = false;
            btnApply.Enabled = false;
            btnRestore.Enabled = false;

            Utils.SetCursor(Cursors.Default);
        }

        /// <summary>
        /// Only ends the loop in the Shown handler, unless edits still need Apply or Restore; the
        /// handler then runs the teardown and closes the form.
        /// </summary>
        private void btnClose_Click(System.Object sender, System.EventArgs e)
        {
            // Closing itself happens in the Shown handler once the loop sees the flag.
            if (!IsApplyRestoreNeeded())
                m_close = true;
        }

        private void frmWhiteBalance_Load(System.Object sender, System.EventArgs e)
        {
            int result;

            CCaptions.LoadCaptions(this.Controls);
            this.Text = CCaptions.GetCaption(2703);
            // Makes Escape act as the Close button.
            this.CancelButton = btnClose;

            switch (m_camera.Vision.LangID)
            {
                // Language 1 widens each button by 20 while moving it 10 left, so its center stays
                // put, and moves the boxes 20 left; language 2 widens by 10 and moves by 5.
                case 1:
                    btnCalculate.Left = btnCalculate.Left - 10;
                    btnCalculate.Width = btnCalculate.Width + 20;
                    btnApply.Left = btnApply.Left - 10;
                    btnApply.Width = btnApply.Width + 20;
                    btnRestore.Left = btnRestore.Left - 10;
                    btnRestore.Width = btnRestore.Width + 20;
                    txtBlue.Left = txtBlue.Left - 20;
                    txtRed.Left = txtRed.Left - 20;
                    txtGreen.Left = txtGreen.Left - 20;
                    break;

                case 2:
                    btnCalculate.Left = btnCalculate.Left - 5;
                    btnCalculate.Width = btnCalculate.Width + 10;
                    btnApply.Left = btnApply.Left - 5;
                    btnApply.Width = btnApply.Width + 10;
                    btnRestore.Left = btnRestore.Left - 5;
                    btnRestore.Width = btnRestore.Width + 10;
                    break;
            }

            Utils.MyPerformScaling(this);

            CenterToParent();

            // Get existing gain values.
            result = m_camera.GetWhiteBalance(ref m_redGain, ref m_greenGain, ref m_blueGain);

            // If reading fails the boxes are not filled.
            if (result == 0)
            {
                LoadCurrentValues();
            }

            // Clearing comes after LoadCurrentValues because filling the boxes raised DataChanged.
            m_dataChanged = false;
            btnApply.Enabled = false;
            btnRestore.Enabled = false;

            // Rounds the width up to a multiple of 4, e.g. 321 becomes 324 and 320 stays 320.
            picVision.Width = (picVision.Width + 3) & -4;
        }

        #region modeless form support routines

        private void frmWhiteBalance_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void frmWhiteBalance_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
        }
        #endregion

        private void btnCalculate_Click(System.Object sender, System.EventArgs e)
        {
            int result = 0;

            Utils.SetCursor(Cursors.WaitCursor);

            int blueGain=0, greenGain=0, redGain=0;

            // Call rcVision function to calculate the white balance.
            if (m_camera.SupportedVersions.RC740)
            {
                // Only with RC740 support and this one model is the Ex call used, with 0 as its
                // first argument; every other case uses CalcWhiteBalance.
                if (m_camera.Model == "acA2500-20gc")
                {
                    result = m_camera.CalcWhiteBalanceEx(0, ref redGain, ref greenGain, ref blueGain);
                }
                else
                {
                    result = m_camera.CalcWhiteBalance(ref redGain, ref greenGain, ref blueGain);
                }
            }
            else
            {
                result = m_camera.CalcWhiteBalance(ref redGain, ref greenGain, ref blueGain);
            }

            // Results only go into the boxes, not the camera; the TextChanged events mark them as
            // changed so Apply must still be clicked.
            if (result == 0)
            {
                // Update the data display
                txtRed.Text=redGain.ToString();
                txtGreen.Text=greenGain.ToString();
                txtBlue.Text=blueGain.ToString();
            }

            Utils.SetCursor(Cursors.Default);
        }

        private void frmWhiteBalance_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Cancels while edits are unapplied; otherwise setting m_close lets the Shown loop end
            // and run its teardown.
            if (IsApplyRestoreNeeded())
            {
                e.Cancel = true;
            }
            else
            {
                m_close = true;
            }
        }

        private void DataChanged(System.Object sender, System.EventArgs e)
        {
            m_dataChanged = true;
            btnApply.Enabled = true;
            btnRestore.Enabled = true;
        }

        private void frmWhiteBalance_Shown(object sender, System.EventArgs e)
        {
            // SavePrimary must come before Primary is replaced so RestorePrimary after the loop
            // returns the earlier display.
            m_camera.Vision.VideoDisplays.Add(picVision);
            m_camera.Vision.VideoDisplays.SavePrimary();
            m_camera.Vision.VideoDisplays.Primary = picVision;

            // With no project open, project 0 is made current for the live view, and project 1 is
            // set back after the loop.
            if (!m_camera.Vision.ProjectOpen)
            {
                m_camera.Vision.CurrentProject = m_camera.Vision.get_Projects(0);
                picVision.ProjectNumber = 0;
            }

            picVision.VideoEnabled = true;
            picVision.CurrentCamera = m_camera.CameraNumber;
            picVision.CurrentSequence = null;
            picVision.RuntimeGraphicsOnly = true;
            m_camera.Vision.VCls();
            picVision.Zoom = -1;
            picVision.ShowLive = true;

            m_close = false;
            // Keeps Shown running for the dialog's whole life: each pass updates the vision
            // system, lets DoEvents run button and close handlers, and sleeps 10 ms.
            do
            {
                m_camera.Vision.Update();
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            while (m_close == false);

            // Teardown reverses the setup above in the opposite order before closing the form.
            picVision.ShowLive = false;
            picVision.VideoEnabled = false;

            if (!m_camera.Vision.ProjectOpen)
            {
                m_camera.Vision.CurrentProject = m_camera.Vision.get_Projects(1);
            }

            m_camera.Vision.VideoDisplays.RestorePrimary();
            m_camera.Vision.VideoDisplays.Remove(picVision.ID);
            this.Close();
        }

        private void txtColor_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Backspace (8) and digits pass; any other key is replaced by '\0', which drops the
            // character.
            if (e.KeyChar != 8)
            {
                if (Char.IsDigit(e.KeyChar) == false)
                {
                    e.KeyChar = '\0';
                }
            }
        }
    }
}

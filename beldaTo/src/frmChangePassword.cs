/*
 * The caller reads the outcome from DialogResult and NewPassword, and NewPassword stays empty
 * unless OK passes the match check. Both boxes mask their input and cap it at 16 characters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo
{
    /// <summary>
    /// Asks for a new password twice. OK closes the dialog only when both entries are the same;
    /// NewPassword then holds it.
    /// </summary>
    internal class frmChangePassword : Form
    {
        private ecLabel lblNewPassword;
        private ecTextBox txtNewPassword;
        private ecLabel lblConfirmPassword;
        private ecTextBox txtConfirmPassword;
        private ecButton btnOK;
        private ecButton btnCancel;
        private System.ComponentModel.Container components = null;

        public string NewPassword;

        public frmChangePassword()
        {
            NewPassword = "";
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
            this.lblNewPassword = new beldaNor.ecLabel();
            this.txtNewPassword = new beldaNor.ecTextBox();
            this.lblConfirmPassword = new beldaNor.ecLabel();
            this.txtConfirmPassword = new beldaNor.ecTextBox();
            this.btnOK = new beldaNor.ecButton();
            this.btnCancel = new beldaNor.ecButton();
            this.SuspendLayout();
            // 
            // lblNewPassword
            // 
            this.lblNewPassword.AutoSize = true;
            this.lblNewPassword.Location = new System.Drawing.Point(16, 16);
            this.lblNewPassword.Name = "lblNewPassword";
            this.lblNewPassword.Size = new System.Drawing.Size(80, 13);
            this.lblNewPassword.TabIndex = 0;
            this.lblNewPassword.Text = "&New password:";
            // 
            // txtNewPassword
            // 
            this.txtNewPassword.Location = new System.Drawing.Point(16, 32);
            this.txtNewPassword.MaxLength = 16;
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.PasswordChar = '*';
            this.txtNewPassword.Size = new System.Drawing.Size(180, 20);
            this.txtNewPassword.TabIndex = 1;
            // 
            // lblConfirmPassword
            // 
            this.lblConfirmPassword.AutoSize = true;
            this.lblConfirmPassword.Location = new System.Drawing.Point(16, 60);
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            this.lblConfirmPassword.Size = new System.Drawing.Size(93, 13);
            this.lblConfirmPassword.TabIndex = 2;
            this.lblConfirmPassword.Text = "&Confirm password:";
            // 
            // txtConfirmPassword
            // 
            this.txtConfirmPassword.Location = new System.Drawing.Point(16, 76);
            this.txtConfirmPassword.MaxLength = 16;
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            this.txtConfirmPassword.PasswordChar = '*';
            this.txtConfirmPassword.Size = new System.Drawing.Size(180, 20);
            this.txtConfirmPassword.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.CaptionID = 1;
            this.btnOK.Location = new System.Drawing.Point(16, 112);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new System.Drawing.Point(116, 112);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmChangePassword
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(212, 148);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtConfirmPassword);
            this.Controls.Add(this.lblConfirmPassword);
            this.Controls.Add(this.txtNewPassword);
            this.Controls.Add(this.lblNewPassword);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChangePassword";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Change Password";
            this.Load += new System.EventHandler(this.frmChangePassword_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private void frmChangePassword_Load(object sender, EventArgs e)
        {
            // Set at load, so pressing Enter runs btnOK_Click with its match check, and Escape
            // cancels.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            CCaptions.LoadCaptions(Controls);
            Utils.MyPerformScaling(this);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The comparison is exact and case-sensitive; two empty boxes count as a match, so an
            // empty password can be returned.
            if (txtNewPassword.Text != txtConfirmPassword.Text)
            {
                Utils.MsgBox("The passwords do not match.", MessageBoxIcon.Exclamation);
                // Only the confirm box is cleared and focused, so the user retypes just that entry
                // while the dialog stays open.
                txtConfirmPassword.Text = "";
                txtConfirmPassword.Focus();
                return;
            }
            // NewPassword is set before DialogResult so that it is ready when the caller sees OK.
            NewPassword = txtNewPassword.Text;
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

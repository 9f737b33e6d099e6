/*
 * Presents a modal dialog that collects an old password, a new password and a confirmation of the
 * new one. Callers use the static ChangePassword method, which sets the public fields, shows the
 * form and copies the results back into its ref arguments only when the dialog ends with OK. The
 * OK handler validates the three boxes and, on success, fills OldPassword and NewPassword before
 * closing. Load applies the maximum length and positions the form, since StartPosition is Manual.
 */
using System;
using System.Windows.Forms;

namespace beldaTo
{
    /// <summary>
    /// Represents a dialog to change password
    /// </summary>
    internal class frmChangePasswordConfirmed : System.Windows.Forms.Form
    {
        private beldaNor.ecButton btnCancel;
        private beldaNor.ecButton btnOK;
        private beldaNor.ecGroupBox gboxPassword;
        public beldaNor.ecTextBox txtOldPassword;
        internal beldaNor.ecLabel lblOldPassword;
        internal beldaNor.ecLabel lblMsg;
        public beldaNor.ecTextBox txtConfirmPassword;
        internal beldaNor.ecLabel lblConfirmPassword;
        public beldaNor.ecTextBox txtNewPassword;
        internal beldaNor.ecLabel lblNewPassword;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Branch supports empty password
        /// </summary>
        public bool AllowEmptyPassword;
        /// <summary>
        /// Upper limit on the new password's length. Zero or a negative value leaves the text box's
        /// own default limit, because Load applies it only when it is positive.
        /// </summary>
        public int MaxLength;

        /// <summary>
        /// ChangePassword sets this before showing the form, but the OK handler replaces it with
        /// the text typed in the old-password box, so the value returned to the caller is the typed
        /// one.
        /// </summary>
        public string OldPassword;

        public string NewPassword;

        public frmChangePasswordConfirmed()
        {
            AllowEmptyPassword = false;
            MaxLength = 0;
            InitializeComponent();

        }
        #region Code added by the designer

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            this.btnCancel = new beldaNor.ecButton();
            this.btnOK = new beldaNor.ecButton();
            this.gboxPassword = new beldaNor.ecGroupBox();
            this.lblMsg = new beldaNor.ecLabel();
            this.txtConfirmPassword = new beldaNor.ecTextBox();
            this.lblConfirmPassword = new beldaNor.ecLabel();
            this.txtNewPassword = new beldaNor.ecTextBox();
            this.lblNewPassword = new beldaNor.ecLabel();
            this.txtOldPassword = new beldaNor.ecTextBox();
            this.lblOldPassword = new beldaNor.ecLabel();
            this.gboxPassword.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new System.Drawing.Point(124, 240);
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
            this.btnOK.Location = new System.Drawing.Point(32, 240);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gboxPassword
            // 
            this.gboxPassword.Controls.Add(this.txtOldPassword);
            this.gboxPassword.Controls.Add(this.lblOldPassword);
            this.gboxPassword.Controls.Add(this.lblMsg);
            this.gboxPassword.Controls.Add(this.txtConfirmPassword);
            this.gboxPassword.Controls.Add(this.lblConfirmPassword);
            this.gboxPassword.Controls.Add(this.txtNewPassword);
            this.gboxPassword.Controls.Add(this.lblNewPassword);
            this.gboxPassword.Location = new System.Drawing.Point(4, 0);
            this.gboxPassword.Name = "gboxPassword";
            this.gboxPassword.Size = new System.Drawing.Size(228, 232);
            this.gboxPassword.TabIndex = 0;
            this.gboxPassword.TabStop = false;
            // 
            // lblMsg
            // 
            this.lblMsg.Location = new System.Drawing.Point(44, 24);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(136, 40);
            this.lblMsg.TabIndex = 0;
            this.lblMsg.Text = "Change password for file";
            // 
            // txtConfirmPassword
            // 
            this.txtConfirmPassword.Location = new System.Drawing.Point(40, 196);
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            this.txtConfirmPassword.PasswordChar = '*';
            this.txtConfirmPassword.Size = new System.Drawing.Size(148, 20);
            this.txtConfirmPassword.TabIndex = 6;
            // 
            // lblConfirmPassword
            // 
            this.lblConfirmPassword.AutoSize = true;
            this.lblConfirmPassword.Location = new System.Drawing.Point(40, 180);
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            this.lblConfirmPassword.Size = new System.Drawing.Size(119, 13);
            this.lblConfirmPassword.TabIndex = 5;
            this.lblConfirmPassword.Text = "Confirm &New Password:";
            // 
            // txtNewPassword
            // 
            this.txtNewPassword.Location = new System.Drawing.Point(40, 140);
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.PasswordChar = '*';
            this.txtNewPassword.Size = new System.Drawing.Size(148, 20);
            this.txtNewPassword.TabIndex = 4;
            // 
            // lblNewPassword
            // 
            this.lblNewPassword.AutoSize = true;
            this.lblNewPassword.Location = new System.Drawing.Point(40, 124);
            this.lblNewPassword.Name = "lblNewPassword";
            this.lblNewPassword.Size = new System.Drawing.Size(109, 13);
            this.lblNewPassword.TabIndex = 3;
            this.lblNewPassword.Text = "Enter &New Password:";
            // 
            // txtOldPassword
            // 
            this.txtOldPassword.Location = new System.Drawing.Point(40, 84);
            this.txtOldPassword.Name = "txtOldPassword";
            this.txtOldPassword.PasswordChar = '*';
            this.txtOldPassword.Size = new System.Drawing.Size(148, 20);
            this.txtOldPassword.TabIndex = 2;
            // 
            // lblOldPassword
            // 
            this.lblOldPassword.AutoSize = true;
            this.lblOldPassword.Location = new System.Drawing.Point(40, 68);
            this.lblOldPassword.Name = "lblOldPassword";
            this.lblOldPassword.Size = new System.Drawing.Size(103, 13);
            this.lblOldPassword.TabIndex = 1;
            this.lblOldPassword.Text = "Enter &Old Password:";
            // 
            // frmChangePasswordConfirmed
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(237, 269);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gboxPassword);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChangePasswordConfirmed";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Change Password";
            this.Load += new System.EventHandler(this.frmChangePasswordConfirmed_Load);
            this.gboxPassword.ResumeLayout(false);
            this.gboxPassword.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// ' Show the dialog with the desired initial settings, preserving the existing password
        /// ' on cancel and returning the new one on OK
        /// </summary>
        /// <param name="dialogTitle">Desired dialog window title</param>
        /// <param name="message">Message to display in the change password dialog</param>
        /// <param name="allowEmpty">Branch supports empty password</param>
        /// <param name="maxLength">Maximum length of password</param>
        /// <param name="oldPassword">Original password to be verified</param>
        /// <param name="newPassword">New password</param>
        /// <returns>DialogResult</returns>
        public static DialogResult ChangePassword(string dialogTitle, string message, bool allowEmpty, int maxLength, ref string oldPassword, ref string newPassword)
        {
            frmChangePasswordConfirmed f = new frmChangePasswordConfirmed();
            f.Text = dialogTitle;
            f.lblMsg.Text = message;
            f.OldPassword = oldPassword;
            f.AllowEmptyPassword = allowEmpty;
            f.MaxLength = maxLength;
            // Blocks until a handler sets DialogResult and closes the form. Closing from the title
            // bar yields Cancel, which leaves both ref arguments untouched.
            DialogResult res = f.ShowDialog();
            if (res == DialogResult.OK)
            {
                oldPassword = f.OldPassword;
                newPassword = f.NewPassword;
            }
            return res;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// The checks run in order, and the first one that fails shows its message and leaves the
        /// dialog open with DialogResult unset. With AllowEmptyPassword true, an empty old box with
        /// new and confirm both "abc" passes. The mismatch check applies whatever
        /// AllowEmptyPassword is, so "abc" against "abd" is always refused.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //// validate input entries
            if (!AllowEmptyPassword && string.IsNullOrEmpty(this.txtOldPassword.Text))
            {
                beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(278));
            }
            else if (!AllowEmptyPassword && string.IsNullOrEmpty(this.txtNewPassword.Text))
            {
                beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(279));
            }
            else if (this.txtNewPassword.Text != this.txtConfirmPassword.Text)
            {
                beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3629));
            }
            else
            {
                this.OldPassword = this.txtOldPassword.Text;
                this.NewPassword = this.txtNewPassword.Text;
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        //// initialize dialog inputs
        private void frmChangePasswordConfirmed_Load(object sender, EventArgs e)
        {
            // Enter presses OK and Esc presses Cancel, so keyboard use runs the same click
            // handlers.
            base.AcceptButton = this.btnOK;
            base.CancelButton = this.btnCancel;

            beldaNor.CCaptions.LoadCaptions(this.Controls);
     
            // Only the new-password box receives the limit; for example, MaxLength 8 stops typing
            // there after eight characters.
            int max = this.MaxLength;
            if (max > 0)
            {
                this.txtNewPassword.MaxLength = max;
            }

            beldaNor.Utils.MyPerformScaling(this);
            beldaNor.Utils.CenterOnScreen(this);
        }
    }
}

/*
 * Shows a modal dialog that asks for a password, in one of two modes picked by its static helpers.
 * GetExistingPassword hides the message, moves the controls up and sets PasswordToMatch, so OK
 * closes the dialog only when the typed text equals that value. GetPassword shows the caller's
 * message, requires no match, and returns the typed text through a ref parameter when the user
 * presses OK. On load the form sets up Enter and Esc, loads captions, scales itself and centers
 * itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using beldaNor;

namespace beldaTo
{
    internal class frmGetPassword : Form
    {
        private ecGroupBox gboxStartMode;
        private ecButton btnOK;
        private ecButton btnCancel;
        internal ecLabel lblMsg;
        private ecTextBox txtPassword;
        private ecLabel lblPassword;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Set only when OK is accepted, so it stays empty after Cancel.
        /// </summary>
        public string Password;
        /// <summary>
        /// When empty, any input is accepted; otherwise OK needs an exact, case-sensitive match.
        /// </summary>
        public string PasswordToMatch;
        public frmGetPassword()
        {
            //
            // Required for Windows Form Designer support
            //
            Password = "";
            PasswordToMatch = "";
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                System.ComponentModel.Container defaultDispose = components;
                if (defaultDispose != null)
                {
                    defaultDispose.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region " Windows Form Designer generated code "

        private void InitializeComponent()
        {
            this.gboxStartMode = new beldaNor.ecGroupBox();
            this.lblMsg = new beldaNor.ecLabel();
            this.txtPassword = new beldaNor.ecTextBox();
            this.lblPassword = new beldaNor.ecLabel();
            this.btnOK = new beldaNor.ecButton();
            this.btnCancel = new beldaNor.ecButton();
            this.gboxStartMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // gboxStartMode
            // 
            this.gboxStartMode.Controls.Add(this.lblMsg);
            this.gboxStartMode.Controls.Add(this.txtPassword);
            this.gboxStartMode.Controls.Add(this.lblPassword);
            this.gboxStartMode.Location = new System.Drawing.Point(4, 0);
            this.gboxStartMode.Name = "gboxStartMode";
            this.gboxStartMode.Size = new System.Drawing.Size(212, 144);
            this.gboxStartMode.TabIndex = 0;
            this.gboxStartMode.TabStop = false;
            // 
            // lblMsg
            // 
            this.lblMsg.Location = new System.Drawing.Point(32, 20);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(148, 60);
            this.lblMsg.TabIndex = 7;
            this.lblMsg.Text = "Enter password for file";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(32, 104);
            this.txtPassword.MaxLength = 16;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(148, 20);
            this.txtPassword.TabIndex = 1;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.CaptionID = 399;
            this.lblPassword.Location = new System.Drawing.Point(32, 88);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(84, 13);
            this.lblPassword.TabIndex = 0;
            this.lblPassword.Text = "Enter &Password:";
            // 
            // btnOK
            // 
            this.btnOK.CaptionID = 1;
            this.btnOK.Location = new System.Drawing.Point(16, 152);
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
            this.btnCancel.Location = new System.Drawing.Point(120, 152);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmGetPassword
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(221, 184);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gboxStartMode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGetPassword";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Password";
            this.Load += new System.EventHandler(this.frmGetPassword_Load);
            this.gboxStartMode.ResumeLayout(false);
            this.gboxStartMode.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public static DialogResult GetExistingPassword(string dialogTitle, string passwordToMatch)
        {
            frmGetPassword frm = new frmGetPassword();

            // the message is not visible here
            frm.lblMsg.Visible = false;

            // put the controls where they need to be instead
            frm.Text = dialogTitle;
            frm.PasswordToMatch = passwordToMatch;
            // Moves the label and text box up into the space the hidden message used, then shrinks
            // the rest to match; for example, the buttons move from 152 to 120, which is 32 pixels
            // higher.
            frm.lblPassword.Top = 42;
            frm.txtPassword.Top = 58;
            frm.gboxStartMode.Height = 108;
            frm.btnOK.Top = 120;
            frm.btnCancel.Top = frm.btnOK.Top;
            frm.Height = 179;

            // The caller learns only whether the password matched (OK) or the user cancelled; the
            // text itself is not returned.
            return frm.ShowDialog();

        }

        public static DialogResult GetPassword(string dialogTitle, string message, ref string password)
        {
            frmGetPassword frm = new frmGetPassword();
            frm.Text = dialogTitle;
            frm.lblMsg.Text = message;
            frm.PasswordToMatch = "";
            var defaultGetPassword = frm.ShowDialog();
            // The ref password is left unchanged unless the result is OK.
            if (defaultGetPassword == DialogResult.OK)
            {
                password = frm.Password;
            }

            return defaultGetPassword;
        }

        /// <summary>
        /// StartPosition is Manual, so CenterOnScreen alone decides where the dialog opens.
        /// </summary>
        private void frmGetPassword_Load(object sender, EventArgs e)
        {
            // allow keyboard users of this dialog to press Enter and Esc
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            // load controls
            CCaptions.LoadCaptions(Controls);
            // scale
            Utils.MyPerformScaling(this);
            // start it in the center of the screen
            Utils.CenterOnScreen(this);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // On a mismatch the dialog stays open, and the cleared box gets focus again so the
            // user can retry.
            if (!string.IsNullOrEmpty(PasswordToMatch) && (txtPassword.Text != PasswordToMatch))
            // If PasswordToMatch is empty, we don't need to match.
            {
                Utils.MsgBox(CCaptions.GetCaption(936));
                // Invalid password was entered.
                this.txtPassword.Text = "";
                this.txtPassword.Focus();
            }
            else
            {
                Password = this.txtPassword.Text;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}

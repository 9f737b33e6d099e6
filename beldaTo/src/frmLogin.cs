/*
 * A modal login dialog. On load it maps Enter and Escape to OK and Cancel, loads captions and
 * scales itself. OK passes both fields to AppMain.Security.CheckUserLogin, so AppMain must be set
 * before the dialog is shown. On failure it clears the password for another try.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo
{
    /// <summary>
    /// Asks for a login ID and password when security is enabled. OK closes the dialog only for a
    /// user whose login ID and password match; UserIndex is then that user's index in
    /// Security.Users.
    /// </summary>
    internal class frmLogin : Form
    {
        private ecLabel lblLoginID;
        private ecTextBox txtLoginID;
        private ecLabel lblPassword;
        private ecTextBox txtPassword;
        private ecButton btnOK;
        private ecButton btnCancel;
        private System.ComponentModel.Container components = null;

        public ecCore AppMain;

        private int m_userIndex;

        public frmLogin()
        {
            // -1 means no user has logged in. It stays -1 after Cancel or closing the window,
            // since only a successful OK changes it.
            m_userIndex = -1;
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
            this.lblLoginID = new beldaNor.ecLabel();
            this.txtLoginID = new beldaNor.ecTextBox();
            this.lblPassword = new beldaNor.ecLabel();
            this.txtPassword = new beldaNor.ecTextBox();
            this.btnOK = new beldaNor.ecButton();
            this.btnCancel = new beldaNor.ecButton();
            this.SuspendLayout();
            // 
            // lblLoginID
            // 
            this.lblLoginID.AutoSize = true;
            this.lblLoginID.Location = new System.Drawing.Point(16, 16);
            this.lblLoginID.Name = "lblLoginID";
            this.lblLoginID.Size = new System.Drawing.Size(50, 13);
            this.lblLoginID.TabIndex = 0;
            this.lblLoginID.Text = "&Login ID:";
            // 
            // txtLoginID
            // 
            this.txtLoginID.Location = new System.Drawing.Point(16, 32);
            this.txtLoginID.MaxLength = 32;
            this.txtLoginID.Name = "txtLoginID";
            this.txtLoginID.Size = new System.Drawing.Size(180, 20);
            this.txtLoginID.TabIndex = 1;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(16, 60);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(56, 13);
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "&Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(16, 76);
            this.txtPassword.MaxLength = 32;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(180, 20);
            this.txtPassword.TabIndex = 3;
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
            // frmLogin
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(212, 148);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtLoginID);
            this.Controls.Add(this.lblLoginID);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogin";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Login";
            this.Load += new System.EventHandler(this.frmLogin_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Setting this before the dialog is shown pre-fills the field, so the load handler puts
        /// focus on the password box.
        /// </summary>
        public string LoginID
        {
            get { return txtLoginID.Text; }
            set { txtLoginID.Text = value; }
        }

        public int UserIndex => m_userIndex;

        private void frmLogin_Load(object sender, EventArgs e)
        {
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            CCaptions.LoadCaptions(Controls);
            Utils.MyPerformScaling(this);
            // With a login ID already filled in, the password is what is typed next.
            if (txtLoginID.Text.Length > 0)
                ActiveControl = txtPassword;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // CheckUserLogin fills this through ref. It is copied to m_userIndex only on
            // MEM_NOERR.
            int userIndex = -1;
            // CheckUserLogin shows what is wrong; the dialog then stays open for another try.
            if (AppMain.Security.CheckUserLogin(txtLoginID.Text, txtPassword.Text, true, ref userIndex) == (int)EMsgID.MEM_NOERR)
            {
                m_userIndex = userIndex;
                // Afterwards LoginID returns the ID stored in the matched user's record, not the
                // text as typed.
                txtLoginID.Text = AppMain.Security.Users[userIndex].LoginID;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                txtPassword.Text = "";
                txtPassword.Focus();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}

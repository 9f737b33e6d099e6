/*
 * Shows the About box, filling the version and user labels when it loads. The same form doubles as
 * the start-up splash. The static ShowSplash and CloseWindow keep at most one splash instance in
 * m_splash, so the start-up code needs no reference to it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo
{
    /// <summary>
    /// The About box of the Help menu. The same window, without its button, is the splash window
    /// shown while the application starts; CloseWindow takes it down once start-up is done.
    /// </summary>
    internal class frmAbout : Form
    {
        private ecLabel lblProduct;
        private ecLabel lblVersion;
        private ecLabel lblUser;
        private ecButton btnOK;
        private System.ComponentModel.Container components = null;

        public ecCore AppMain;

        /// <summary>
        /// The only splash instance. It is null when no splash is up.
        /// </summary>
        private static frmAbout m_splash;

        public frmAbout()
        {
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
            this.lblProduct = new beldaNor.ecLabel();
            this.lblVersion = new beldaNor.ecLabel();
            this.lblUser = new beldaNor.ecLabel();
            this.btnOK = new beldaNor.ecButton();
            this.SuspendLayout();
            // 
            // lblProduct
            // 
            this.lblProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.lblProduct.Location = new System.Drawing.Point(16, 16);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(320, 28);
            this.lblProduct.TabIndex = 0;
            this.lblProduct.Text = "MIVOLIX RC+ 7.0";
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(16, 52);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(320, 20);
            this.lblVersion.TabIndex = 1;
            // 
            // lblUser
            // 
            this.lblUser.Location = new System.Drawing.Point(16, 76);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(320, 36);
            this.lblUser.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.CaptionID = 1;
            this.btnOK.Location = new System.Drawing.Point(256, 120);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmAbout
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(352, 156);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblProduct);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About MIVOLIX RC+";
            this.Load += new System.EventHandler(this.frmAbout_Load);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Shows the window as the start-up splash: no border and no button.
        /// </summary>
        public static void ShowSplash()
        {
            // Closes any earlier splash first, so that calling ShowSplash twice leaves one window.
            CloseWindow();
            m_splash = new frmAbout();
            m_splash.FormBorderStyle = FormBorderStyle.None;
            m_splash.btnOK.Visible = false;
            // A height of 120 cuts the window off just above the button row, which starts at y =
            // 120.
            m_splash.ClientSize = new Size(352, 120);
            m_splash.TopMost = true;
            m_splash.Show();
            Utils.MyDoEvents();
        }

        /// <summary>
        /// Closes the splash window if it is still up.
        /// </summary>
        public static void CloseWindow()
        {
            if (m_splash != null)
            {
                // Closes and disposes the form, then clears the field, so a second call does
                // nothing.
                m_splash.Close();
                m_splash.Dispose();
                m_splash = null;
            }
        }

        private void frmAbout_Load(object sender, EventArgs e)
        {
            // Makes both Enter and Esc close the box through the OK button.
            AcceptButton = btnOK;
            CancelButton = btnOK;
            // Loads the captions first, then sets the version and user text.
            CCaptions.LoadCaptions(Controls);
            lblVersion.Text = "Version " + ecCore.GetDisplayVersion();
            // The user label stays empty when no user name is set.
            if (!string.IsNullOrEmpty(ecCore.UserName))
                lblUser.Text = ecCore.UserName + "\n" + ecCore.UserCompany;
            Utils.MyPerformScaling(this);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}

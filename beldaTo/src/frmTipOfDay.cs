/*
 * Shows a modal tip dialog only when the tips file has at least one non-blank line, starting at an
 * index kept in the user registry. ShowTipOfDay sets AppMain, m_tips and m_tipIndex before
 * ShowDialog, because the Load handler reads all three. Every shown tip writes the following index
 * back, and closing through btnClose stores the startup checkbox in the workspace preferences.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo
{
    /// <summary>
    /// Shows one tip a session from the tips file of the language (Tips.txt in the language's
    /// System folder, one tip a line), the next one each time. Without a tips file nothing is
    /// shown.
    /// </summary>
    internal class frmTipOfDay : Form
    {
        private ecLabel lblTip;
        private ecCheckBox chkShowTips;
        private ecButton btnNext;
        private ecButton btnClose;
        private System.ComponentModel.Container components = null;

        public ecCore AppMain;

        private string[] m_tips;
        private int m_tipIndex;

        public frmTipOfDay()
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
            this.lblTip = new beldaNor.ecLabel();
            this.chkShowTips = new beldaNor.ecCheckBox();
            this.btnNext = new beldaNor.ecButton();
            this.btnClose = new beldaNor.ecButton();
            this.SuspendLayout();
            // 
            // lblTip
            // 
            this.lblTip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTip.Location = new System.Drawing.Point(12, 12);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(360, 120);
            this.lblTip.TabIndex = 0;
            // 
            // chkShowTips
            // 
            this.chkShowTips.Location = new System.Drawing.Point(12, 144);
            this.chkShowTips.Name = "chkShowTips";
            this.chkShowTips.Size = new System.Drawing.Size(180, 20);
            this.chkShowTips.TabIndex = 1;
            this.chkShowTips.Text = "&Show tips at startup";
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(204, 142);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(80, 24);
            this.btnNext.TabIndex = 2;
            this.btnNext.Text = "&Next Tip";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(292, 142);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 24);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmTipOfDay
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(384, 176);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.chkShowTips);
            this.Controls.Add(this.lblTip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTipOfDay";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tip of the Day";
            this.Load += new System.EventHandler(this.frmTipOfDay_Load);
            this.ResumeLayout(false);

        }

        #endregion

        public static void ShowTipOfDay(ecCore appMain)
        {
            string file = ecCore.AppImagePath + "Tips.txt";
            if (!File.Exists(file))
                return;
            // Whitespace-only lines are dropped, so a file of blank lines counts as empty and no
            // dialog opens.
            string[] tips = Array.FindAll(File.ReadAllLines(file), t => t.Trim().Length > 0);
            if (tips.Length == 0)
                return;
            frmTipOfDay frm = new frmTipOfDay();
            frm.AppMain = appMain;
            frm.m_tips = tips;
            // The modulo keeps a stored index valid after the file shrinks: a saved 7 with 5 tips
            // starts at index 2.
            frm.m_tipIndex = Utils.GetUserRegistryValue("Workspace", "TipOfDayIndex", 0) % tips.Length;
            frm.ShowDialog(appMain.MainForm);
        }

        /// <summary>
        /// Writes the wrapped next index on every display, so pressing Next also moves where the
        /// next session begins; with 3 tips, showing index 2 stores 0.
        /// </summary>
        private void ShowTip()
        {
            lblTip.Text = m_tips[m_tipIndex];
            // The next session starts with the tip after this one.
            Utils.SetUserRegistryValue("Workspace", "TipOfDayIndex", (m_tipIndex + 1) % m_tips.Length);
        }

        private void frmTipOfDay_Load(object sender, EventArgs e)
        {
            // Enter and Escape both click btnClose, so either key goes through the preference
            // check.
            AcceptButton = btnClose;
            CancelButton = btnClose;
            CCaptions.LoadCaptions(Controls);
            chkShowTips.Checked = AppMain.Preferences.Workspace.ShowTipOfDay;
            ShowTip();
            Utils.MyPerformScaling(this);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            m_tipIndex = (m_tipIndex + 1) % m_tips.Length;
            ShowTip();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Comparing with the value loaded in frmTipOfDay_Load skips the save when the box was
            // not toggled.
            if (chkShowTips.Checked != AppMain.Preferences.Workspace.ShowTipOfDay)
            {
                AppMain.Preferences.Workspace.ShowTipOfDay = chkShowTips.Checked;
                AppMain.Preferences.Workspace.Save();
            }
            this.Close();
        }
    }
}

/*
 * Shows the version, description, dates and notes read straight from a project's .sprj through
 * CWBCommon, without opening the project. AppMain, ProjectFile and ProjectName must be set before
 * the form is shown, since Load uses all three.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using beldaNor;

namespace beldaTo
{
    /// <summary>
    /// Shows the properties stored in a project file (version, description, dates, notes) without
    /// opening the project.
    /// </summary>
    internal class frmProjectInfo : Form
    {
        private System.ComponentModel.Container components;
        private beldaNor.ecLabel lblInfo;
        private beldaNor.ecTextBox txtNotes;
        private beldaNor.ecButton btnClose;
        /// <summary>
        /// Used only to center the form on the main window.
        /// </summary>
        public ecCore AppMain;
        public string ProjectFile;
        public string ProjectName;

        public frmProjectInfo()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblInfo = new beldaNor.ecLabel();
            this.txtNotes = new beldaNor.ecTextBox();
            this.btnClose = new beldaNor.ecButton();
            this.SuspendLayout();
            this.lblInfo.Location = new Point(12, 12);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(340, 80);
            this.lblInfo.TabIndex = 0;
            this.txtNotes.Location = new Point(12, 96);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ReadOnly = true;
            this.txtNotes.ScrollBars = ScrollBars.Vertical;
            this.txtNotes.Size = new Size(340, 100);
            this.txtNotes.TabIndex = 1;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(272, 204);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(80, 24);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "&Close";
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(364, 236);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.txtNotes);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProjectInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Project Information";
            this.Load += new EventHandler(this.frmProjectInfo_Load);
            this.ResumeLayout(false);
        }

        private void frmProjectInfo_Load(object sender, EventArgs e)
        {
            // The title becomes the project name instead of the designer text.
            this.Text = this.ProjectName;
            CWBCommon wb = new CWBCommon();
            string version = "", description = "", created = "", modified = "", notes = "";
            // If the file cannot be opened, every value stays empty and the label still shows the
            // path with blank fields.
            if (wb.EnvOpenFile(this.ProjectFile))
            {
                wb.EnvGetValue("Version", "", ref version);
                wb.EnvGetValue("Description", "", ref description);
                wb.EnvGetValue("Created", "", ref created);
                wb.EnvGetValue("LastModified", "", ref modified);
                wb.EnvGetValue("Notes", "", ref notes);
                wb.EnvCloseFile();
            }
            // The path fills the first line and the four values follow one per line; the notes go
            // in the scrolling box.
            this.lblInfo.Text = string.Format("{0}\nVersion: {1}\nDescription: {2}\nCreated: {3}\nLast modified: {4}",
                this.ProjectFile, version, description, created, modified);
            this.txtNotes.Text = notes;
            Utils.MyPerformScaling(this);
            this.AppMain.CenterOnMainForm(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

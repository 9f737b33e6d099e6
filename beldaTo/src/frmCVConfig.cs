/*
 * Lets the user edit the CV Monitor's display settings on a copy taken from MainForm. A combo box
 * picks which pane's fields are shown, and switching panes writes the fields back into that pane's
 * entry before loading the next. OK writes back the pane still on screen, sets the global values
 * and hands the copy to frmCVMain. Cancel closes and discards the copy.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using beldaNor;

// The configuration dialog of the CV Monitor's main window: how many video panes it shows, whether
// its title shows, and for each pane the vision project, camera, sequences and what the pane
// allows. OK saves the settings through frmCVMain and lays the panes out again.

namespace beldaTo {
    internal class frmCVConfig : System.Windows.Forms.Form {
        // The pane shown first, 1..6; 0 (the Configure button) shows pane 1.
        public int DisplayNumber;
        public frmCVMain MainForm;

        /// <summary>
        /// The working copy made at load. MainForm's settings change only when OK is pressed.
        /// </summary>
        private frmCVMain.SCVSettings m_settings;
        /// <summary>
        /// Index of the pane whose values are in the controls. It is -1 until the first pane is
        /// loaded.
        /// </summary>
        private int m_currDisplay;

        private ecLabel lblNumOfDisplays;
        private NumericUpDown numNumOfDisplays;
        private ecCheckBox chkShowTitle;
        private ecGroupBox gboxDisplay;
        private ecComboBox cmbDisplay;
        private ecLabel lblProject;
        private NumericUpDown numProject;
        private ecLabel lblCamera;
        private NumericUpDown numCamera;
        private ecLabel lblSequences;
        private ecTextBox txtSequences;
        private ecCheckBox chkAllowLive;
        private ecCheckBox chkAllowZoom;
        private ecCheckBox chkGraphics;
        private ecButton btnOK;
        private ecButton btnCancel;

        public frmCVConfig() {
            InitializeComponent();
        }

        private void InitializeComponent() {
            this.lblNumOfDisplays = new ecLabel();
            this.numNumOfDisplays = new NumericUpDown();
            this.chkShowTitle = new ecCheckBox();
            this.gboxDisplay = new ecGroupBox();
            this.cmbDisplay = new ecComboBox();
            this.lblProject = new ecLabel();
            this.numProject = new NumericUpDown();
            this.lblCamera = new ecLabel();
            this.numCamera = new NumericUpDown();
            this.lblSequences = new ecLabel();
            this.txtSequences = new ecTextBox();
            this.chkAllowLive = new ecCheckBox();
            this.chkAllowZoom = new ecCheckBox();
            this.chkGraphics = new ecCheckBox();
            this.btnOK = new ecButton();
            this.btnCancel = new ecButton();
            this.gboxDisplay.SuspendLayout();
            this.SuspendLayout();
            this.lblNumOfDisplays.AutoSize = true;
            this.lblNumOfDisplays.Location = new Point(16, 18);
            this.lblNumOfDisplays.Text = "Number of displays:";
            this.numNumOfDisplays.Location = new Point(140, 16);
            this.numNumOfDisplays.Size = new Size(48, 20);
            this.numNumOfDisplays.Minimum = 1;
            this.numNumOfDisplays.Maximum = frmCVMain.MAX_VIDEODISPLAYS;
            this.chkShowTitle.AutoSize = true;
            this.chkShowTitle.Location = new Point(16, 44);
            this.chkShowTitle.Text = "Show title";
            this.cmbDisplay.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDisplay.Location = new Point(16, 20);
            this.cmbDisplay.Size = new Size(120, 21);
            this.cmbDisplay.SelectedIndexChanged += new EventHandler(this.cmbDisplay_SelectedIndexChanged);
            this.lblProject.AutoSize = true;
            this.lblProject.Location = new Point(16, 54);
            this.lblProject.Text = "Project:";
            this.numProject.Location = new Point(120, 52);
            this.numProject.Size = new Size(48, 20);
            this.numProject.Maximum = 2;
            this.lblCamera.AutoSize = true;
            this.lblCamera.Location = new Point(16, 82);
            this.lblCamera.Text = "Camera (0 = Any):";
            this.numCamera.Location = new Point(120, 80);
            this.numCamera.Size = new Size(48, 20);
            this.numCamera.Maximum = 6;
            this.lblSequences.AutoSize = true;
            this.lblSequences.Location = new Point(16, 110);
            this.lblSequences.Text = "Sequences:";
            this.txtSequences.Location = new Point(120, 108);
            this.txtSequences.Size = new Size(120, 20);
            this.chkAllowLive.AutoSize = true;
            this.chkAllowLive.Location = new Point(16, 138);
            this.chkAllowLive.Text = "Allow live video";
            this.chkAllowZoom.AutoSize = true;
            this.chkAllowZoom.Location = new Point(16, 162);
            this.chkAllowZoom.Text = "Allow zoom";
            this.chkGraphics.AutoSize = true;
            this.chkGraphics.Location = new Point(16, 186);
            this.chkGraphics.Text = "Display graphics";
            this.gboxDisplay.Controls.Add(this.cmbDisplay);
            this.gboxDisplay.Controls.Add(this.lblProject);
            this.gboxDisplay.Controls.Add(this.numProject);
            this.gboxDisplay.Controls.Add(this.lblCamera);
            this.gboxDisplay.Controls.Add(this.numCamera);
            this.gboxDisplay.Controls.Add(this.lblSequences);
            this.gboxDisplay.Controls.Add(this.txtSequences);
            this.gboxDisplay.Controls.Add(this.chkAllowLive);
            this.gboxDisplay.Controls.Add(this.chkAllowZoom);
            this.gboxDisplay.Controls.Add(this.chkGraphics);
            this.gboxDisplay.Location = new Point(12, 72);
            this.gboxDisplay.Size = new Size(260, 216);
            this.gboxDisplay.Text = "Display";
            this.btnOK.Location = new Point(48, 300);
            this.btnOK.Size = new Size(80, 24);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(156, 300);
            this.btnCancel.Size = new Size(80, 24);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(284, 336);
            this.Controls.Add(this.lblNumOfDisplays);
            this.Controls.Add(this.numNumOfDisplays);
            this.Controls.Add(this.chkShowTitle);
            this.Controls.Add(this.gboxDisplay);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCVConfig";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Configure";
            this.Load += new EventHandler(this.frmCVConfig_Load);
            this.gboxDisplay.ResumeLayout(false);
            this.gboxDisplay.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // Edits a copy of the main window's settings, so Cancel leaves them untouched.
        private void frmCVConfig_Load(object sender, EventArgs e) {
            m_settings = new frmCVMain.SCVSettings();
            m_settings.Copy(MainForm.CVSettings);
            // Clamps a stored count into the control's range. For example, 0 becomes 1.
            numNumOfDisplays.Value = Math.Max(1, Math.Min(m_settings.NumOfDisplays, frmCVMain.MAX_VIDEODISPLAYS));
            chkShowTitle.Checked = m_settings.ShowTitle;
            for (int i = 1; i <= frmCVMain.MAX_VIDEODISPLAYS; i++) {
                cmbDisplay.Items.Add(string.Format("Display {0}", i));
            }
            // Set to -1 just before selecting a pane, so that the change handler does not store
            // the still-empty controls into a pane.
            m_currDisplay = -1;
            // DisplayNumber 3 selects index 2. Any value out of range, such as 0, selects index 0.
            cmbDisplay.SelectedIndex = (DisplayNumber >= 1 && DisplayNumber <= frmCVMain.MAX_VIDEODISPLAYS) ? DisplayNumber - 1 : 0;
        }

        private void cmbDisplay_SelectedIndexChanged(object sender, EventArgs e) {
            // Saves the pane being left before the controls are overwritten with the new pane's
            // values.
            if (m_currDisplay >= 0) {
                StoreDisplay();
            }
            m_currDisplay = cmbDisplay.SelectedIndex;
            frmCVMain.SCVDisplay display = m_settings.Displays[m_currDisplay];
            // Clamps the values because a NumericUpDown throws when Value is set outside
            // Minimum..Maximum.
            numProject.Value = Math.Max(0, Math.Min(display.Project, (int)numProject.Maximum));
            numCamera.Value = Math.Max(0, Math.Min(display.CameraIndex, (int)numCamera.Maximum));
            // For example, sequences 1 and 3 are shown as "1,3".
            txtSequences.Text = string.Join(",", display.Sequences);
            chkAllowLive.Checked = display.AllowLiveVideo;
            chkAllowZoom.Checked = display.AllowZoom;
            chkGraphics.Checked = display.DisplayGraphics;
        }

        // Sequences are typed as numbers separated by commas; anything else is dropped.
        private void StoreDisplay() {
            // Writes the controls into the pane entry at m_currDisplay.
            frmCVMain.SCVDisplay display = m_settings.Displays[m_currDisplay];
            display.Project = (int)numProject.Value;
            display.CameraIndex = (int)numCamera.Value;
            display.Sequences.Clear();
            // Example: " 2, x,5,," yields 2 and 5. Empty parts are removed, and "x" fails to parse
            // and is skipped.
            foreach (string s in txtSequences.Text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)) {
                int num;
                if (int.TryParse(s.Trim(), out num)) {
                    display.Sequences.Add(num);
                }
            }
            display.AllowLiveVideo = chkAllowLive.Checked;
            display.AllowZoom = chkAllowZoom.Checked;
            display.DisplayGraphics = chkGraphics.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e) {
            // Stores the pane still on screen, since panes are otherwise stored only when the user
            // switches away from them.
            StoreDisplay();
            m_settings.NumOfDisplays = (int)numNumOfDisplays.Value;
            m_settings.ShowTitle = chkShowTitle.Checked;
            // Saves the settings first, then lays out the panes for the new count.
            MainForm.SaveSettings(m_settings);
            MainForm.SetNumOfDisplays(m_settings.NumOfDisplays);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}

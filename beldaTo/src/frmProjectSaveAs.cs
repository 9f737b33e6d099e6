/*
 * Collects a new project name and a target folder, and checks them before the dialog closes with
 * OK. Load fills the name from the current project, translates the captions and widens the buttons
 * for some languages. It then points the drive combo at the application drive, which roots the
 * folder list. Key filtering and TextChanged keep the name to letters, digits and underscores, and
 * enable OK only while the name is non-empty. btnOK_Click builds the target path, rejects the
 * current project's own folder and asks before reusing an existing one. Then it closes with OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.IO;
using System.Runtime;

using System.Management;

using beldaNor;

namespace beldaTo
{
	/// <summary>
	/// Modal dialog that collects a new project name and target folder; the caller reads the public
	/// controls once DialogResult is OK.
	/// </summary>
	internal class frmProjectSaveAs : System.Windows.Forms.Form
	{
        /// <summary>
        /// Read by the caller after OK, together with projectList, to rebuild the chosen path; the
        /// dialog keeps no path of its own.
        /// </summary>
        public ecTextBox txtProjectName;
        public ecProjectList projectList;
        private ecLabel lbNewProjectName;
        private ecLabel lblProjectFolder;
        public ecDriveCombo cmbDrives;
        private ecLabel lblNewDrive;
        private ecButton btnNewFolder;
        private ecButton btnCancel;
        private ecButton btnOK;
        private ecGroupBox gboxProjectSaveAs;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Must be set before the form is shown: Load reads AppMain.Project.Name and calls
        /// AppMain.CenterOnMainForm.
        /// </summary>
        public ecCore AppMain;

        public frmProjectSaveAs()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.txtProjectName = new beldaNor.ecTextBox();
            this.projectList = new beldaNor.ecProjectList();
            this.lbNewProjectName = new beldaNor.ecLabel();
            this.lblProjectFolder = new beldaNor.ecLabel();
            this.cmbDrives = new beldaNor.ecDriveCombo();
            this.lblNewDrive = new beldaNor.ecLabel();
            this.btnNewFolder = new beldaNor.ecButton();
            this.btnCancel = new beldaNor.ecButton();
            this.btnOK = new beldaNor.ecButton();
            this.gboxProjectSaveAs = new beldaNor.ecGroupBox();
            this.gboxProjectSaveAs.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtProjectName
            // 
            this.txtProjectName.Location = new System.Drawing.Point(11, 28);
            this.txtProjectName.Name = "txtProjectName";
            this.txtProjectName.Size = new System.Drawing.Size(183, 20);
            this.txtProjectName.TabIndex = 1;
            this.txtProjectName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProjectName_KeyPress);
            this.txtProjectName.TextChanged += new System.EventHandler(this.txtProjectName_TextChanged);
            // 
            // projectList
            // 
            this.projectList.Location = new System.Drawing.Point(12, 124);
            this.projectList.Name = "projectList";
            this.projectList.ProjectFileExtension = null;
            this.projectList.RootDir = null;
            this.projectList.Size = new System.Drawing.Size(183, 179);
            this.projectList.TabIndex = 5;
            // 
            // lbNewProjectName
            // 
            this.lbNewProjectName.AutoSize = true;
            this.lbNewProjectName.CaptionID = 1918;
            this.lbNewProjectName.Location = new System.Drawing.Point(8, 12);
            this.lbNewProjectName.Name = "lbNewProjectName";
            this.lbNewProjectName.Size = new System.Drawing.Size(99, 13);
            this.lbNewProjectName.TabIndex = 0;
            this.lbNewProjectName.Text = "New Project Name:";
            // 
            // lblProjectFolder
            // 
            this.lblProjectFolder.AutoSize = true;
            this.lblProjectFolder.CaptionID = 2074;
            this.lblProjectFolder.Location = new System.Drawing.Point(9, 108);
            this.lblProjectFolder.Name = "lblProjectFolder";
            this.lblProjectFolder.Size = new System.Drawing.Size(108, 13);
            this.lblProjectFolder.TabIndex = 4;
            this.lblProjectFolder.Text = "Select Project Folder:";
            // 
            // cmbDrives
            // 
            this.cmbDrives.Drive = null;
            this.cmbDrives.Location = new System.Drawing.Point(11, 76);
            this.cmbDrives.Name = "cmbDrives";
            this.cmbDrives.Size = new System.Drawing.Size(183, 22);
            this.cmbDrives.TabIndex = 3;
            // 
            // lblNewDrive
            // 
            this.lblNewDrive.AutoSize = true;
            this.lblNewDrive.CaptionID = 1919;
            this.lblNewDrive.Location = new System.Drawing.Point(8, 60);
            this.lblNewDrive.Name = "lblNewDrive";
            this.lblNewDrive.Size = new System.Drawing.Size(96, 13);
            this.lblNewDrive.TabIndex = 2;
            this.lblNewDrive.Text = "New Project Drive:";
            // 
            // btnNewFolder
            // 
            this.btnNewFolder.CaptionID = 6;
            this.btnNewFolder.Enabled = false;
            this.btnNewFolder.Location = new System.Drawing.Point(224, 128);
            this.btnNewFolder.Name = "btnNewFolder";
            this.btnNewFolder.Size = new System.Drawing.Size(80, 24);
            this.btnNewFolder.TabIndex = 3;
            this.btnNewFolder.Text = "New Folder...";
            this.btnNewFolder.UseVisualStyleBackColor = true;
            this.btnNewFolder.Click += new System.EventHandler(this.btnNewFolder_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new System.Drawing.Point(224, 44);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.CaptionID = 1;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(224, 10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gboxProjectSaveAs
            // 
            this.gboxProjectSaveAs.Controls.Add(this.txtProjectName);
            this.gboxProjectSaveAs.Controls.Add(this.projectList);
            this.gboxProjectSaveAs.Controls.Add(this.lbNewProjectName);
            this.gboxProjectSaveAs.Controls.Add(this.lblProjectFolder);
            this.gboxProjectSaveAs.Controls.Add(this.cmbDrives);
            this.gboxProjectSaveAs.Controls.Add(this.lblNewDrive);
            this.gboxProjectSaveAs.Location = new System.Drawing.Point(8, 4);
            this.gboxProjectSaveAs.Name = "gboxProjectSaveAs";
            this.gboxProjectSaveAs.Size = new System.Drawing.Size(208, 312);
            this.gboxProjectSaveAs.TabIndex = 0;
            this.gboxProjectSaveAs.TabStop = false;
            // 
            // frmProjectSaveAs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(314, 323);
            this.Controls.Add(this.gboxProjectSaveAs);
            this.Controls.Add(this.btnNewFolder);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProjectSaveAs";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Save Project As";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmProjectSaveAs_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmProjectSaveAs_HelpRequested);
            this.Load += new System.EventHandler(this.frmProjectSaveAs_Load);
            this.gboxProjectSaveAs.ResumeLayout(false);
            this.gboxProjectSaveAs.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private void frmProjectSaveAs_Load(object sender, EventArgs e)
        {
            // Enter runs btnOK_Click, so the checks there also apply to the keyboard path.
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;

            // New Folder is only usable while a directory is selected; projectList_Click keeps
            // this in step.
            this.btnNewFolder.Enabled = (this.projectList.SelectionType == beldaNor.ecProjectList.ESelectType.ParentFolder);
            this.txtProjectName.ImeMode = ImeMode.Disable;
            // Caps the typed project name at 24 characters.
            this.txtProjectName.MaxLength = 24;
            // Starts from the current project's name. TextChanged then enables OK if that name is
            // non-empty.
            this.txtProjectName.SelectedText = this.AppMain.Project.Name;

            // Replaces the designer texts of the child controls by their CaptionID; the form's own
            // title is set on the next line.
            beldaNor.CCaptions.LoadCaptions(Controls);
            this.Text = beldaNor.CCaptions.GetCaption(1917);
            // Both handlers are attached before Drive is assigned at the end of Load, so a change
            // event raised by that assignment reaches cmbDrives_SelectionChanged.
            this.projectList.Click += new ecProjectList.ClickEventHandler(projectList_Click);
            this.cmbDrives.SelectionChanged += new ecDriveCombo.SelectionChangedEventHandler(cmbDrives_SelectionChanged);

            //special language handling
            switch (ecCore.LangID)
            {
                // These languages widen all three buttons and the form by 20 pixels each. English
                // keeps the designer sizes.
                case (int)ecCore.ELanguages.GERMAN:
                    this.btnOK.Width = this.btnOK.Width + 20;
                    this.btnCancel.Width = this.btnCancel.Width + 20;
                    this.btnNewFolder.Width = this.btnNewFolder.Width + 20;
                    this.Width = this.Width + 20;
                    break;
                case (int)ecCore.ELanguages.ENGLISH:
                    break;
                case (int)ecCore.ELanguages.FRENCH:
                    this.btnOK.Width = this.btnOK.Width + 20;
                    this.btnCancel.Width = this.btnCancel.Width + 20;
                    this.btnNewFolder.Width = this.btnNewFolder.Width + 20;
                    this.Width = this.Width + 20;
                    break;
                case (int)ecCore.ELanguages.ITALIAN:
                case (int)ecCore.ELanguages.SPANISH:
                    this.btnOK.Width = this.btnOK.Width + 20;
                    this.btnCancel.Width = this.btnCancel.Width + 20;
                    this.btnNewFolder.Width = this.btnNewFolder.Width + 20;
                    this.Width = this.Width + 20;
                    break;
            }

            this.txtProjectName.ImeMode = ImeMode.Disable;
            // An empty context menu replaces the default one, so right-click paste can't get past
            // the key filter.
            this.txtProjectName.ContextMenu = new System.Windows.Forms.ContextMenu();

            // Runs after the language width changes and before centering, so the form is centered
            // at its final size.
            beldaNor.Utils.MyPerformScaling(this);
            this.AppMain.CenterOnMainForm(this);
            this.cmbDrives.Drive = ecCore.AppDrive;
        }

        private void cmbDrives_SelectionChanged()
        {
            // Plain concatenation with no separator, so Drive and AppDir together must form a
            // valid path.
            this.projectList.RootDir = this.cmbDrives.Drive + ecCore.AppDir;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            String sDir;

            // With a folder selected the new project goes inside it; otherwise it goes beside the
            // selected entry, in its parent.
            if (this.projectList.SelectionType == beldaNor.ecProjectList.ESelectType.ParentFolder)
                sDir = this.projectList.Path;
            else
                sDir = this.projectList.ParentPath;

            // For example, "D:\Apps\Projects" and name "Test" give "D:\Apps\Projects\Test".
            sDir += @"\" + this.txtProjectName.Text;

            // A trailing backslash is appended and case is ignored, so this matches only when
            // ProjectDir is stored with a trailing backslash.
            if (String.Compare(sDir + @"\", this.AppMain.Project.ProjectDir, true) == 0)
            {
                // Shown when the target is the open project's own folder; the dialog stays open.
                beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(359));
                return;
            }

            // Answering No keeps the dialog open, so the user can pick another name or folder.
            if (Directory.Exists(sDir))
                if (beldaNor.Utils.AskYesNo(String.Format(beldaNor.CCaptions.GetCaption(451), this.txtProjectName.Text)) == DialogResult.No)
                    return;

            // Setting DialogResult is what tells the modal caller to read the public controls.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Keeps New Folder enabled only while the list's selection is a folder, matching the rule
        /// set up in Load.
        /// </summary>
        private void projectList_Click(object sender, EventArgs e)
        {
            this.btnNewFolder.Enabled = (this.projectList.SelectionType == beldaNor.ecProjectList.ESelectType.ParentFolder);
        }

        private void frmProjectSaveAs_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // The Help button and F1 both open the same topic.
            this.AppMain.ShowHelp(EHelpID.ProjectSaveAs);
        }

        private void frmProjectSaveAs_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            this.AppMain.ShowHelp(EHelpID.ProjectSaveAs);
        }

        private void btnNewFolder_Click(object sender, EventArgs e)
        {
            beldaTo.frmNewFolder Dialog = new beldaTo.frmNewFolder();

            Dialog.ShowDialog();
            // Only a confirmed new folder is added to the list; Cancel leaves the list unchanged.
            if (Dialog.DialogResult == DialogResult.OK)
            {
                this.projectList.AddFolder(Dialog.NewFolder);
            }
        }

        private void txtProjectName_KeyPress(object sender, KeyPressEventArgs e)
        {
            int i;

            // Ctrl+V arrives as character 22. The clipboard text is checked as a whole, and its
            // first character that isn't a letter, digit or underscore clears KeyChar. An empty
            // clipboard leaves the key unchanged.
            if (e.KeyChar == 22) //ctrl-v
            {
                String sClip = Clipboard.GetText();

                for (i = 0; i < sClip.Length; i++)
                {
                    char c = sClip[i];
                    // The underscore test compares the one-character string, so it matches only
                    // '_'.
                    if (beldaNor.Utils.IsAlphaNumeric(c) || ((char)c).ToString() == "_")
                        continue;

                    e.KeyChar = '\0'; //invalid character, don't continue
                    break;
                }
            }
            else if (e.KeyChar != 8) //entspricht backspace
            {
                // Backspace (8) skips this filter so the user can still delete.
                char c = e.KeyChar;
                // For example, 'a', '7' and '_' pass, while '-' or a space is set to '\0' and so
                // never reaches the text box.
                if (!beldaNor.Utils.IsAlphaNumeric(e.KeyChar) && ((char)c).ToString() != "_")
                    e.KeyChar = '\0'; //invalid character, don't continue
            }
        }

        private void txtProjectName_TextChanged(object sender, EventArgs e)
        {
            // Because of the key filter, any non-empty text here contains only allowed characters.
            this.btnOK.Enabled = this.txtProjectName.Text.Length > 0;
        }
	}
}

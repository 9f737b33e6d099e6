/*
 * Asks for a new project name and closes with OK only when the name is non-empty and no folder of
 * that name exists in the folder chosen in the list. Typed keys and Ctrl+V pastes are filtered to
 * characters IsAlphaNumeric accepts plus underscore. OK is enabled exactly while the box holds
 * text. Clicking a project folder copies its name into the box. AppMain must be set before Load,
 * which fills the box from AppMain.Project.Name.
 */
using System;

namespace beldaTo
{
	/// <summary>
	/// Summary description for frmProjectRename.
	/// </summary>
	internal class frmProjectRename : System.Windows.Forms.Form
	{
		private beldaNor.ecLabel lblCurrProjectNameLabel;
		/// <summary>
		/// Public and never written in this form.
		/// </summary>
		public beldaNor.ecLabel lblCurrProjectName;
		private beldaNor.ecLabel lblNewProjectName;
		private beldaNor.ecTextBox txtNewProjectName;
		private beldaNor.ecLabel lblExistingProjects;
		public beldaNor.ecProjectList projectList;       
		private beldaNor.ecButton btnOK;
		private beldaNor.ecButton btnCancel;
		private beldaNor.ecGroupBox gboxProjectRename;
        private System.ComponentModel.Container components = null;

        public ecCore AppMain;
		public frmProjectRename()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblCurrProjectNameLabel = new beldaNor.ecLabel();
			this.lblCurrProjectName = new beldaNor.ecLabel();
			this.lblNewProjectName = new beldaNor.ecLabel();
			this.txtNewProjectName = new beldaNor.ecTextBox();
			this.lblExistingProjects = new beldaNor.ecLabel();
			this.projectList = new beldaNor.ecProjectList();
			this.btnOK = new beldaNor.ecButton();
			this.btnCancel = new beldaNor.ecButton();
			this.gboxProjectRename = new beldaNor.ecGroupBox();
			this.gboxProjectRename.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblCurrProjectNameLabel
			// 
			this.lblCurrProjectNameLabel.AutoSize = true;
			this.lblCurrProjectNameLabel.CaptionID = 327;
			this.lblCurrProjectNameLabel.Location = new System.Drawing.Point(8, 12);
			this.lblCurrProjectNameLabel.Name = "lblCurrProjectNameLabel";
			this.lblCurrProjectNameLabel.Size = new System.Drawing.Size(111, 13);
			this.lblCurrProjectNameLabel.TabIndex = 0;
			this.lblCurrProjectNameLabel.Text = "Current Project Name:";
			// 
			// lblCurrProjectName
			// 
			this.lblCurrProjectName.Location = new System.Drawing.Point(12, 32);
			this.lblCurrProjectName.Name = "lblCurrProjectName";
			this.lblCurrProjectName.Size = new System.Drawing.Size(196, 16);
			this.lblCurrProjectName.TabIndex = 1;
			// 
			// lblNewProjectName
			// 
			this.lblNewProjectName.AutoSize = true;
			this.lblNewProjectName.CaptionID = 326;
			this.lblNewProjectName.Location = new System.Drawing.Point(8, 52);
			this.lblNewProjectName.Name = "lblNewProjectName";
			this.lblNewProjectName.Size = new System.Drawing.Size(99, 13);
			this.lblNewProjectName.TabIndex = 2;
			this.lblNewProjectName.Text = "New Project Name:";
			// 
			// txtNewProjectName
			// 
			this.txtNewProjectName.Location = new System.Drawing.Point(8, 68);
			this.txtNewProjectName.Name = "txtNewProjectName";
			this.txtNewProjectName.Size = new System.Drawing.Size(196, 20);
			this.txtNewProjectName.TabIndex = 3;
			this.txtNewProjectName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNewProjectName_KeyPress);
			this.txtNewProjectName.TextChanged += new System.EventHandler(this.txtNewProjectName_TextChanged);
			// 
			// lblExistingProjects
			// 
			this.lblExistingProjects.AutoSize = true;
			this.lblExistingProjects.CaptionID = 166;
			this.lblExistingProjects.Location = new System.Drawing.Point(8, 96);
			this.lblExistingProjects.Name = "lblExistingProjects";
			this.lblExistingProjects.Size = new System.Drawing.Size(87, 13);
			this.lblExistingProjects.TabIndex = 4;
			this.lblExistingProjects.Text = "Existing Projects:";
			// 
			// projectList
			// 
			this.projectList.Location = new System.Drawing.Point(8, 112);
			this.projectList.Name = "projectList";
			this.projectList.ProjectFileExtension = null;
			this.projectList.RootDir = null;
			this.projectList.Size = new System.Drawing.Size(196, 184);
			this.projectList.TabIndex = 5;
			// 
			// btnOK
			// 
			this.btnOK.CaptionID = 1;
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(228, 12);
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
			this.btnCancel.Location = new System.Drawing.Point(228, 44);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// gboxProjectRename
			// 
			this.gboxProjectRename.Controls.Add(this.projectList);
			this.gboxProjectRename.Controls.Add(this.lblExistingProjects);
			this.gboxProjectRename.Controls.Add(this.txtNewProjectName);
			this.gboxProjectRename.Controls.Add(this.lblNewProjectName);
			this.gboxProjectRename.Controls.Add(this.lblCurrProjectName);
			this.gboxProjectRename.Controls.Add(this.lblCurrProjectNameLabel);
			this.gboxProjectRename.Location = new System.Drawing.Point(8, 4);
			this.gboxProjectRename.Name = "gboxProjectRename";
			this.gboxProjectRename.Size = new System.Drawing.Size(212, 308);
			this.gboxProjectRename.TabIndex = 0;
			this.gboxProjectRename.TabStop = false;
			// 
			// frmProjectRename
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(315, 321);
			this.Controls.Add(this.gboxProjectRename);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmProjectRename";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Rename Project";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmProjectRename_HelpButtonClicked);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmProjectRename_HelpRequested);
			this.Load += new System.EventHandler(this.frmProjectRename_Load);
			this.gboxProjectRename.ResumeLayout(false);
			this.gboxProjectRename.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Returns the box's text at the moment it is read.
		/// </summary>
		public string NewProjectName 
		{ 
			get
			{
				return txtNewProjectName.Text; 
			}
		}

		private void frmProjectRename_Load(object sender, System.EventArgs e)
		{			
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			// Caps typed and pasted names at 24 characters.
			txtNewProjectName.MaxLength = 24;
			txtNewProjectName.ImeMode = System.Windows.Forms.ImeMode.Disable;
			// An empty context menu removes right-click Paste, which would not pass through the
			// KeyPress filter.
			txtNewProjectName.ContextMenu = new System.Windows.Forms.ContextMenu();
			// A non-empty current name raises TextChanged, which enables OK.
			txtNewProjectName.SelectedText = AppMain.Project.Name;
			beldaNor.Utils.MyPerformScaling(this);
			AppMain.CenterOnMainForm(this);
			beldaNor.CCaptions.LoadCaptions(Controls);
			Text = beldaNor.CCaptions.GetCaption(144);
			projectList.Click += new beldaNor.ecProjectList.ClickEventHandler(projectList_Click);
			// Set after the Click handler is attached, so the list is filled only once the form is
			// ready.
			projectList.RootDir = ecCore.AppDrive + ecCore.AppDir;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string msgString, path;
			string dummy = "";
			msgString = dummy;

			// An empty name gets caption 1044 as its message.
			if (txtNewProjectName.Text == dummy)
			{
				msgString = beldaNor.CCaptions.GetCaption(1044);
			}
			// A non-empty msgString marks a failed check; the message is shown and the dialog
			// stays open.
			if (msgString != dummy)
			{
				beldaNor.Utils.MsgBox(msgString);
				txtNewProjectName.Focus();
			}
			else
			{				
				// The new folder goes under the selected directory, or under ParentPath when a
				// file is selected; e.g. ParentPath "C:\P" and name "Arm2" give "C:\P\Arm2".
				if (projectList.SelectionType == beldaNor.ecProjectList.ESelectType.ParentFolder)  
				{
					path = projectList.Path;
				}
				else
				{
					path = projectList.ParentPath;
				}
				// The typed name is joined with a backslash to the chosen folder.
				path = path + "\\" + txtNewProjectName.Text;					
				try
				{
					// Only an existing directory with the new name is rejected. The rename itself
					// is left to the caller, which reads NewProjectName after OK.
					if (System.IO.Directory.Exists(path))
					{
						msgString = string.Format(beldaNor.CCaptions.GetCaption(446), txtNewProjectName.Text); //Project exists, choose another project name
						beldaNor.Utils.MsgBox(msgString);
						txtNewProjectName.Focus();
						return;
					}
				} 
				catch (Exception ex)
				{	//Handle exceptions, specific Invalid path, etc.
					// Any exception from the check is shown and leaves the dialog open.
					beldaNor.Utils.MsgBox(ex.Message);
					return;
				}
				DialogResult = System.Windows.Forms.DialogResult.OK;
				Close();
			}
		}

		private void frmProjectRename_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = true;
			AppMain.ShowHelp(EHelpID.ProjectRename);
		}

		private void frmProjectRename_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			AppMain.ShowHelp(EHelpID.ProjectRename);
		}

		/// <summary>
		/// Allows only characters IsAlphaNumeric accepts, underscore and backspace (8). For Ctrl+V
		/// (22) the whole clipboard text is checked, and one disallowed character cancels the
		/// entire paste. Setting KeyChar to 0 discards the key.
		/// </summary>
		private void txtNewProjectName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			//08=BS, 22=Ctrl-V
			int i;
			string s;
			char c;
			// Ctrl+V arrives as character 22, and the paste goes ahead unless KeyChar is cleared,
			// e.g. "Arm_2" passes while "Arm 2" is rejected at the space.
			if (e.KeyChar == 22)
			{
				s = System.Windows.Forms.Clipboard.GetText();
				for (i = 0; i<= s.Length-1; i++)
				{
					c = s[i];
					string stryng = "";
                    stryng = c.ToString();
                    if	((!beldaNor.Utils.IsAlphaNumeric(c)) && (stryng != "_"))
					{
						e.KeyChar = (char)0;
						break;
					}
				}
			}
			else if (e.KeyChar != 8)
			{
				string stryng = "";
                stryng = e.KeyChar.ToString();
                if	((!beldaNor.Utils.IsAlphaNumeric(e.KeyChar)) && (stryng != "_"))
				{
					e.KeyChar = (char)0;
				}
			}
		}

		private void txtNewProjectName_TextChanged(object sender, System.EventArgs e)
		{
			// Keeps OK in step with whether the box holds any text.
			btnOK.Enabled = (txtNewProjectName.Text.Length > 0);
		}

        //projectList_Click can be followed by txtNewProjectName_TextChanged event
        private void projectList_Click(object sender, System.EventArgs e)
        {
            // Clicking a directory leaves the typed name unchanged.
            if (projectList.SelectionType == beldaNor.ecProjectList.ESelectType.ProjectFolder)
            {
                // Assigning Text does not raise KeyPress, so the folder name is taken as it
                // stands, without the character filter; a TextBox's MaxLength limit does not apply
                // to text set in code either.
                txtNewProjectName.Text = projectList.ProjectName;
            }
        }
    }
}

/*
 * Collects a name, an optional template, a drive and a parent folder, then creates a project
 * there. Load wires the drive and project list events, localizes captions and fills the template
 * list. It then sets the drive, and the resulting change points projectList at the drive plus
 * ecCore.AppDir. Clicking the list toggles New Folder or copies the selected entry's project name,
 * and any non-empty name enables OK. OK builds the path, refuses overlong paths, confirms reuse of
 * an existing folder and closes the open project if it is the same file; it returns OK only when
 * CProject.CreateProject succeeds.
 */
using beldaNor;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace beldaTo
{
	internal class frmProjectNew : System.Windows.Forms.Form
	{
		/// <summary>
		/// Assigned in btnOK_Click before the length and folder checks, so it holds the last built
		/// path even when creation is refused or fails.
		/// </summary>
		public string NewProjectFile;
		private beldaNor.ecButton btnNewFolder;
		private beldaNor.ecButton btnCancel;
		private beldaNor.ecButton btnOK;
		public beldaNor.ecTextBox txtProjectName;
		public beldaNor.ecProjectList projectList;
		private beldaNor.ecLabel lblProjectName;
		private beldaNor.ecLabel lblProjectFolder;
		private beldaNor.ecLabel lblTemplate;
		public beldaNor.ecDriveCombo cmbDrives;
		public beldaNor.ecComboBox cmbTemplates;
		private beldaNor.ecLabel lblSelectDrive;
		private beldaNor.ecGroupBox gboxProjectNew;
		private System.ComponentModel.Container components;
		/// <summary>
		/// Load, btnOK_Click and both help handlers dereference this, so the caller assigns it
		/// before showing the form.
		/// </summary>
		public ecCore AppMain;
		public frmProjectNew()
		{
			this.InitializeComponent();
		}
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					System.ComponentModel.Container container = this.components;
					if (container != null)
					{
						container.Dispose();
					}
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
		private void InitializeComponent()
		{
			this.btnNewFolder = new beldaNor.ecButton();
			this.btnCancel = new beldaNor.ecButton();
			this.btnOK = new beldaNor.ecButton();
			this.txtProjectName = new beldaNor.ecTextBox();
			this.projectList = new beldaNor.ecProjectList();
			this.lblProjectName = new beldaNor.ecLabel();
			this.lblProjectFolder = new beldaNor.ecLabel();
			this.lblTemplate = new beldaNor.ecLabel();
			this.cmbDrives = new beldaNor.ecDriveCombo();
			this.cmbTemplates = new beldaNor.ecComboBox();
			this.lblSelectDrive = new beldaNor.ecLabel();
			beldaNor.ecGroupBox groupBox = new beldaNor.ecGroupBox();
			this.gboxProjectNew = groupBox;
			groupBox.SuspendLayout();
			base.SuspendLayout();
			this.btnNewFolder.CaptionID = 6;
			this.btnNewFolder.Enabled = false;
			this.btnNewFolder.Location = new System.Drawing.Point(228, 168);
			this.btnNewFolder.Name = "btnNewFolder";
			this.btnNewFolder.Size = new System.Drawing.Size(80, 24);
			this.btnNewFolder.TabIndex = 3;
			this.btnNewFolder.Text = "New &Folder...";
			this.btnNewFolder.UseVisualStyleBackColor = true;
			this.btnNewFolder.Click += new System.EventHandler(this.btnNewFolder_Click);
			this.btnCancel.CaptionID = 2;
			this.btnCancel.Location = new System.Drawing.Point(228, 46);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnOK.CaptionID = 1;
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(228, 12);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.txtProjectName.Location = new System.Drawing.Point(12, 35);
			this.txtProjectName.Name = "txtProjectName";
			this.txtProjectName.Size = new System.Drawing.Size(183, 20);
			this.txtProjectName.TabIndex = 1;
			this.txtProjectName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProjectName_KeyPress);
			this.txtProjectName.TextChanged += new System.EventHandler(this.txtProjectName_TextChanged);
			this.projectList.Location = new System.Drawing.Point(12, 165);
			this.projectList.Name = "projectList";
			this.projectList.ProjectFileExtension = null;
			this.projectList.RootDir = null;
			this.projectList.Size = new System.Drawing.Size(183, 179);
			this.projectList.TabIndex = 7;
			this.lblProjectName.AutoSize = true;
			this.lblProjectName.CaptionID = 228;
			this.lblProjectName.Location = new System.Drawing.Point(9, 19);
			this.lblProjectName.Name = "lblProjectName";
			this.lblProjectName.Size = new System.Drawing.Size(99, 13);
			this.lblProjectName.TabIndex = 0;
			this.lblProjectName.Text = "New Project &Name:";
			this.lblProjectFolder.AutoSize = true;
			this.lblProjectFolder.CaptionID = 2074;
			this.lblProjectFolder.Location = new System.Drawing.Point(9, 149);
			this.lblProjectFolder.Name = "lblProjectFolder";
			this.lblProjectFolder.Size = new System.Drawing.Size(108, 13);
			this.lblProjectFolder.TabIndex = 6;
			this.lblProjectFolder.Text = "&Select Project Folder:";
			this.lblTemplate.AutoSize = true;
			this.lblTemplate.CaptionID = 17;
			this.lblTemplate.Location = new System.Drawing.Point(9, 64);
			this.lblTemplate.Name = "lblTemplate";
			this.lblTemplate.Size = new System.Drawing.Size(54, 13);
			this.lblTemplate.TabIndex = 2;
			this.lblTemplate.Text = "&Template:";
			this.cmbDrives.Drive = null;
			this.cmbDrives.Location = new System.Drawing.Point(12, 124);
			this.cmbDrives.Name = "cmbDrives";
			this.cmbDrives.Size = new System.Drawing.Size(183, 22);
			this.cmbDrives.TabIndex = 5;
			this.cmbTemplates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTemplates.FormattingEnabled = true;
			this.cmbTemplates.IgnoreSelectionChange = false;
			this.cmbTemplates.Location = new System.Drawing.Point(12, 80);
			this.cmbTemplates.Name = "cmbTemplates";
			this.cmbTemplates.Size = new System.Drawing.Size(183, 21);
			this.cmbTemplates.TabIndex = 3;
			this.lblSelectDrive.AutoSize = true;
			this.lblSelectDrive.CaptionID = 167;
			this.lblSelectDrive.Location = new System.Drawing.Point(9, 108);
			this.lblSelectDrive.Name = "lblSelectDrive";
			this.lblSelectDrive.Size = new System.Drawing.Size(68, 13);
			this.lblSelectDrive.TabIndex = 4;
			this.lblSelectDrive.Text = "Select Dri&ve:";
			this.gboxProjectNew.Controls.Add(this.txtProjectName);
			this.gboxProjectNew.Controls.Add(this.projectList);
			this.gboxProjectNew.Controls.Add(this.lblProjectName);
			this.gboxProjectNew.Controls.Add(this.lblProjectFolder);
			this.gboxProjectNew.Controls.Add(this.lblTemplate);
			this.gboxProjectNew.Controls.Add(this.cmbDrives);
			this.gboxProjectNew.Controls.Add(this.cmbTemplates);
			this.gboxProjectNew.Controls.Add(this.lblSelectDrive);
			this.gboxProjectNew.Location = new System.Drawing.Point(8, 4);
			this.gboxProjectNew.Name = "gboxProjectNew";
			this.gboxProjectNew.Size = new System.Drawing.Size(208, 356);
			this.gboxProjectNew.TabIndex = 0;
			this.gboxProjectNew.TabStop = false;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			base.ClientSize = new System.Drawing.Size(317, 369);
			base.Controls.Add(this.gboxProjectNew);
			base.Controls.Add(this.btnNewFolder);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnOK);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.HelpButton = true;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmProjectNew";
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "New Project";
			base.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmProjectNew_HelpButtonClicked);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmProjectNew_HelpRequested);
			base.Load += new System.EventHandler(this.frmProjectNew_Load);
			this.gboxProjectNew.ResumeLayout(false);
			this.gboxProjectNew.PerformLayout();
			base.ResumeLayout(false);
		}
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string message = null;
			string result;
			string empty = message = "";
			// message was just reset to empty, so the warning below appears only when the name box
			// is empty.
			if (this.txtProjectName.Text == empty)
			{
				message = beldaNor.CCaptions.GetCaption(1044);
			}
			if (message != "")
			{
				beldaNor.Utils.MsgBox(message);
				this.txtProjectName.Focus();
				return;
			}
			string projectDir;
			// A selected parent folder is itself the destination. For any other selection type,
			// the parent of the selected entry is used.
			if (this.projectList.SelectionType == beldaNor.ecProjectList.ESelectType.ParentFolder)
			{
				projectDir = this.projectList.Path;
			}
			else
			{
				projectDir = this.projectList.ParentPath;
			}
			projectDir += string.Concat(new object[]
			{
				"\\",
				this.txtProjectName.Text
			});
			// The project file sits in a folder of the same name: parent "C:\P" and name "A" give
			// "C:\P\A\A.sprj".
			result = string.Concat(new string[]
			{
				projectDir,
				"\\",
				this.txtProjectName.Text,
				".sprj"
			});
			this.NewProjectFile = result;
			// Paths longer than 260 characters, the Windows MAX_PATH limit, are refused before
			// anything is created on disk.
			if (result.Length > 260)
			{
				// The text is the controller's error message for code 2521, and the dialog stays
				// open so the name or folder can be changed.
				beldaNor.Utils.MsgBox(this.AppMain.Controller.GetErrorMsg(2521), MessageBoxIcon.Exclamation);
				return;
			}
			// An existing folder is reused only after the user answers Yes.
			if (Directory.Exists(projectDir) && beldaNor.Utils.AskYesNo(string.Format(beldaNor.CCaptions.GetCaption(451), this.txtProjectName.Text)) == System.Windows.Forms.DialogResult.No)
			{
				return;
			}
			CProject cProject = this.AppMain.Project;
			// The comparison ignores case, as Windows paths do. The open project is closed before
			// its files are recreated.
			if (cProject.IsOpen && string.Compare(NewProjectFile, cProject.ProjectFile, true) == 0)
			{
				AppMain.Project.Close(true, false);
			}
			string templateName;
			// Index 0 is the placeholder caption added in Load and means no template.
			if (this.cmbTemplates.SelectedIndex > 0)
			{
				templateName = this.cmbTemplates.Text;
			}
			else
			{
				templateName = "";
			}
			// CreateProject receives the drive, the project folder, the bare name and the template
			// name, where an empty string means no template. If it returns false, the dialog stays
			// open.
			if (CProject.CreateProject(this.AppMain, this.cmbDrives.Drive, projectDir, this.txtProjectName.Text, templateName))
			{
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.Close();
			}
		}
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		private void cmbDrives_SelectionChanged()
		{
			// This is plain concatenation, and no separator is inserted between the drive string
			// and ecCore.AppDir.
			this.projectList.RootDir = this.cmbDrives.Drive + ecCore.AppDir;
		}
		private void frmProjectNew_Load(object sender, System.EventArgs e)
		{
			// These handlers are attached before cmbDrives.Drive is assigned further down. Any
			// SelectionChanged raised by that assignment therefore already updates
			// projectList.RootDir.
			this.projectList.Click += new beldaNor.ecProjectList.ClickEventHandler(this.projectList_Click);
			this.cmbDrives.SelectionChanged += new beldaNor.ecDriveCombo.SelectionChangedEventHandler(this.cmbDrives_SelectionChanged);
			base.AcceptButton = this.btnOK;
			base.CancelButton = this.btnCancel;
			beldaNor.CCaptions.LoadCaptions(this.Controls);
			base.Text = beldaNor.CCaptions.GetCaption(137);
			int langID = ecCore.LangID;
			// Language IDs 1, 3, 4 and 5 widen the three buttons and the form by 20 pixels each,
			// before scaling runs. Other languages keep the designer widths.
			if (langID == 1)
			{
				this.btnOK.Width += 20;
				this.btnCancel.Width += 20;
				this.btnNewFolder.Width += 20;
				base.Width += 20;
			}
			else if (langID == 3)
			{
				this.btnOK.Width += 20;
				this.btnCancel.Width += 20;
				this.btnNewFolder.Width += 20;
				base.Width += 20;
			}
			else if (langID == 4 || langID == 5)
			{
				this.btnOK.Width += 20;
				this.btnCancel.Width += 20;
				this.btnNewFolder.Width += 20;
				base.Width += 20;
			}
			this.btnNewFolder.Enabled = (this.projectList.SelectionType == beldaNor.ecProjectList.ESelectType.ParentFolder);
			this.txtProjectName.MaxLength = 24;
			this.txtProjectName.ImeMode = System.Windows.Forms.ImeMode.Disable;
			// An empty context menu removes the menu paste route, which would bypass the KeyPress
			// filter.
			this.txtProjectName.ContextMenu = new System.Windows.Forms.ContextMenu();
			beldaNor.Utils.MyPerformScaling(this);
			this.AppMain.CenterOnMainForm(this);
			this.cmbDrives.Drive = ecCore.AppDrive;
			this.cmbTemplates.Items.Clear();
			this.cmbTemplates.Items.Add(beldaNor.CCaptions.GetCaption(1098));
			// A subfolder is listed as a template only if it holds "<name>\<name>.sprj", the same
			// layout CreateProject is given.
			DirectoryInfo directoryInfo = new DirectoryInfo(this.AppMain.TemplatePath);
			if (directoryInfo.Exists)
			{
				DirectoryInfo[] directories = directoryInfo.GetDirectories();
				int num = 0;
				// The guarded do-while visits each subfolder once, in GetDirectories order. With
				// no subfolders, nothing is added after the placeholder.
				if (num < directories.Length)
				{
					do
					{
						DirectoryInfo directoryInfo2 = directories[num];
						if (ecCore.FileExists(string.Concat(new string[]
						{
							directoryInfo2.FullName,
							"\\",
							directoryInfo2.Name,
							".sprj"
						})))
						{
							this.cmbTemplates.Items.Add(directoryInfo2.Name);
						}
						num++;
					}
					while (num < directories.Length);
				}
			}
			// Preselecting the placeholder means pressing OK without choosing anything creates the
			// project without a template.
			this.cmbTemplates.SelectedIndex = 0;
		}
		private void btnNewFolder_Click(object sender, System.EventArgs e)
		{
			// A blank name never comes back with OK, but NewFolder is the raw text, so AddFolder
			// receives it untrimmed.
			frmNewFolder frmNewFolder = new frmNewFolder();
			frmNewFolder.ShowDialog();
			if (frmNewFolder.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				this.projectList.AddFolder(frmNewFolder.NewFolder);
			}
		}
		private void projectList_Click(object sender, System.EventArgs e)
		{
			// Only a parent folder can receive a new subfolder, so New Folder is enabled for that
			// selection type alone.
			if (this.projectList.SelectionType == beldaNor.ecProjectList.ESelectType.ParentFolder)
			{
				this.btnNewFolder.Enabled = true;
				return;
			}
			this.btnNewFolder.Enabled = false;
			// Copying the project name raises TextChanged, which enables OK.
			this.txtProjectName.Text = this.projectList.ProjectName;
		}
		private void frmProjectNew_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			// Cancelling skips the standard help-cursor mode, so only ShowHelp runs.
			e.Cancel = true;
			this.AppMain.ShowHelp(EHelpID.ProjectNew);
		}
		private void frmProjectNew_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			this.AppMain.ShowHelp(EHelpID.ProjectNew);
		}
		private void txtProjectName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Ctrl+V arrives as character 0x16, and the whole clipboard text is checked first. One
			// disallowed character turns the keystroke into '\0', so nothing is pasted. An
			// all-valid or empty clipboard lets the paste through.
			if (e.KeyChar == '\u0016')
			{
				string text = System.Windows.Forms.Clipboard.GetText();
				for (int i = 0; i < text.Length; i++)
				{
					char c = text[i];
					char c2 = c;
					if (!beldaNor.Utils.IsAlphaNumeric(c) && !(c2.ToString() == "_"))
					{
						e.KeyChar = '\0';
						return;
					}
				}
				return;
			}
			// Typed characters follow the paste rule of Utils.IsAlphaNumeric or underscore, and
			// backspace passes so text can be deleted.
			if (e.KeyChar != '\b')
			{
				char c = e.KeyChar;
				if (!beldaNor.Utils.IsAlphaNumeric(e.KeyChar) && !(c.ToString() == "_"))
				{
					e.KeyChar = '\0';
				}
			}
		}
		private void txtProjectName_TextChanged(object sender, System.EventArgs e)
		{
			// OK stays disabled while the name is empty.
			this.btnOK.Enabled = (this.txtProjectName.Text.Length > 0);
		}
	}
}

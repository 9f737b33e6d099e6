/*
 * Runs a modal dialog that copies the open project to a new folder, chosen by drive, folder list
 * and name. On load it fills in the current project name, localizes captions and widens the
 * buttons for some languages. It then roots the project list at the chosen drive through the
 * combo's SelectionChanged handler. Clicking the list updates the name and the New Folder button.
 * OK builds the destination path, asks before replacing an existing folder, saves the workspace
 * and copies the files, closing only if the copy succeeds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo
{
	/// <summary>
	/// Dialog to copy a project
	/// </summary>
	internal class frmProjectCopy : Form
	{
		
		#region Private Members
		private System.ComponentModel.Container components = null;
		public ecTextBox txtProjectName;
		public ecProjectList projectList;
		private ecLabel lblDestProjectName;
		private ecLabel lblProjectFolder;
		public ecDriveCombo cmbDrives;
		private ecLabel lblDesintationDrive;
		private ecButton btnNewFolder;
		private ecButton btnCancel;
		private ecButton btnOK;
		private ecGroupBox gboxProjectCopy;
		#endregion
		
		#region Class Data Members
		/// <summary>
		/// Must be assigned by the caller before the form loads, because Load and OK read
		/// AppMain.Project without a null check.
		/// </summary>
		public ecCore AppMain;
		#endregion
		
		#region Constructor
		public frmProjectCopy()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
	
		#endregion

		#region Window Designer generated code

		#region InitializeComponent
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtProjectName = new beldaNor.ecTextBox();
			this.projectList = new beldaNor.ecProjectList();
			this.lblDestProjectName = new beldaNor.ecLabel();
			this.lblProjectFolder = new beldaNor.ecLabel();
			this.cmbDrives = new beldaNor.ecDriveCombo();
			this.lblDesintationDrive = new beldaNor.ecLabel();
			this.btnNewFolder = new beldaNor.ecButton();
			this.btnCancel = new beldaNor.ecButton();
			this.btnOK = new beldaNor.ecButton();
			this.gboxProjectCopy = new beldaNor.ecGroupBox();
			this.gboxProjectCopy.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtProjectName
			// 
			this.txtProjectName.Location = new System.Drawing.Point(11, 32);
			this.txtProjectName.Name = "txtProjectName";
			this.txtProjectName.Size = new System.Drawing.Size(183, 20);
			this.txtProjectName.TabIndex = 1;
			this.txtProjectName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProjectName_KeyPress);
			this.txtProjectName.TextChanged += new System.EventHandler(this.txtProjectName_TextChanged);
			// 
			// projectList
			// 
			this.projectList.Location = new System.Drawing.Point(12, 128);
			this.projectList.Name = "projectList";
			this.projectList.ProjectFileExtension = null;
			this.projectList.RootDir = null;
			this.projectList.Size = new System.Drawing.Size(183, 179);
			this.projectList.TabIndex = 5;
			// 
			// lblDestProjectName
			// 
			this.lblDestProjectName.AutoSize = true;
			this.lblDestProjectName.CaptionID = ((short)(164));
			this.lblDestProjectName.Location = new System.Drawing.Point(8, 16);
			this.lblDestProjectName.Name = "lblDestProjectName";
			this.lblDestProjectName.Size = new System.Drawing.Size(130, 13);
			this.lblDestProjectName.TabIndex = 0;
			this.lblDestProjectName.Text = "Destination Project &Name:";
			// 
			// lblProjectFolder
			// 
			this.lblProjectFolder.AutoSize = true;
			this.lblProjectFolder.CaptionID = ((short)(2074));
			this.lblProjectFolder.Location = new System.Drawing.Point(9, 112);
			this.lblProjectFolder.Name = "lblProjectFolder";
			this.lblProjectFolder.Size = new System.Drawing.Size(108, 13);
			this.lblProjectFolder.TabIndex = 4;
			this.lblProjectFolder.Text = "&Select Project Folder:";
			// 
			// cmbDrives
			// 
			this.cmbDrives.Drive = null;
			this.cmbDrives.Location = new System.Drawing.Point(11, 80);
			this.cmbDrives.Name = "cmbDrives";
			this.cmbDrives.Size = new System.Drawing.Size(183, 22);
			this.cmbDrives.TabIndex = 3;
			// 
			// lblDesintationDrive
			// 
			this.lblDesintationDrive.AutoSize = true;
			this.lblDesintationDrive.CaptionID = ((short)(165));
			this.lblDesintationDrive.Location = new System.Drawing.Point(8, 64);
			this.lblDesintationDrive.Name = "lblDesintationDrive";
			this.lblDesintationDrive.Size = new System.Drawing.Size(91, 13);
			this.lblDesintationDrive.TabIndex = 2;
			this.lblDesintationDrive.Text = "Destination Dri&ve:";
			// 
			// btnNewFolder
			// 
			this.btnNewFolder.CaptionID = ((short)(2075));
			this.btnNewFolder.Location = new System.Drawing.Point(220, 132);
			this.btnNewFolder.Name = "btnNewFolder";
			this.btnNewFolder.Size = new System.Drawing.Size(80, 24);
			this.btnNewFolder.TabIndex = 3;
			this.btnNewFolder.Text = "New &Folder...";
			this.btnNewFolder.UseVisualStyleBackColor = true;
			this.btnNewFolder.Click += new System.EventHandler(this.btnNewFolder_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.CaptionID = ((short)(2));
			this.btnCancel.Location = new System.Drawing.Point(220, 46);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.CaptionID = ((short)(1));
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(220, 12);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// gboxProjectCopy
			// 
			this.gboxProjectCopy.Controls.Add(this.txtProjectName);
			this.gboxProjectCopy.Controls.Add(this.projectList);
			this.gboxProjectCopy.Controls.Add(this.lblDestProjectName);
			this.gboxProjectCopy.Controls.Add(this.lblProjectFolder);
			this.gboxProjectCopy.Controls.Add(this.cmbDrives);
			this.gboxProjectCopy.Controls.Add(this.lblDesintationDrive);
			this.gboxProjectCopy.Location = new System.Drawing.Point(8, 4);
			this.gboxProjectCopy.Name = "gboxProjectCopy";
			this.gboxProjectCopy.Size = new System.Drawing.Size(204, 316);
			this.gboxProjectCopy.TabIndex = 0;
			this.gboxProjectCopy.TabStop = false;
			// 
			// frmProjectCopy
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(307, 328);
			this.Controls.Add(this.gboxProjectCopy);
			this.Controls.Add(this.btnNewFolder);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmProjectCopy";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Copy Project";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmProjectCopy_HelpButtonClicked);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmProjectCopy_HelpRequested);
			this.Load += new System.EventHandler(this.frmProjectCopy_Load);
			this.gboxProjectCopy.ResumeLayout(false);
			this.gboxProjectCopy.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
		
		#region Form Event Handlers
		private void frmProjectCopy_Load(object sender, System.EventArgs e)
		{
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			// New Folder applies only when a parent folder, not a project, is selected;
			// projectList_Click keeps this in step afterwards.
			this.btnNewFolder.Enabled = (projectList.SelectionType == beldaNor.ecProjectList.ESelectType.ParentFolder);
			this.txtProjectName.ImeMode = ImeMode.Disable;
			this.txtProjectName.MaxLength = 24;
			this.txtProjectName.ImeMode = ImeMode.Disable;
			// An empty context menu removes right-click Paste, so pasting can only arrive through
			// Ctrl+V, which the KeyPress filter checks.
			this.txtProjectName.ContextMenu = new ContextMenu();
			this.txtProjectName.SelectedText = this.AppMain.Project.Name;
			CCaptions.LoadCaptions(this.Controls);

			// Localization
			// Title
			this.Text = CCaptions.GetCaption(119); //Title=Copy Project

			// Subscribed before cmbDrives.Drive is set below, so the list root is updated if the
			// combo raises SelectionChanged then.
			projectList.Click += new ecProjectList.ClickEventHandler(this.projectList_Click);
			cmbDrives.SelectionChanged += new ecDriveCombo.SelectionChangedEventHandler(this.cmbDrives_SelectionChanged);

			// English, Simplified Chinese, German and French widen each button and the form by 20
			// pixels; Traditional Chinese and any other language keep the designer widths.
			switch(ecCore.LangID)
			{
				case CLanguage.ENGLISH:
					// Window width
					this.btnOK.Width = this.btnOK.Width + 20;
					this.btnCancel.Width = this.btnCancel.Width + 20;
					this.btnNewFolder.Width = this.btnNewFolder.Width + 20;
					this.Width = this.Width + 20;
					break;
				case CLanguage.CHINESE_T:
					break;
				case CLanguage.CHINESE_S:
					this.btnOK.Width = this.btnOK.Width + 20;
					this.btnCancel.Width = this.btnCancel.Width + 20;
					this.btnNewFolder.Width = this.btnNewFolder.Width + 20;
					this.Width = this.Width + 20;
					break;
				case CLanguage.GERMAN:
				case CLanguage.FRENCH:
					// Window width
					this.btnOK.Width = this.btnOK.Width + 20;
					this.btnCancel.Width = this.btnCancel.Width + 20;
					this.btnNewFolder.Width = this.btnNewFolder.Width + 20;
					this.Width = this.Width + 20;
					break;
			}

			this.txtProjectName.Text = this.AppMain.Project.Name;

			// Localization status
			Utils.MyPerformScaling(this);

			// Centering comes after the widening, so the final width is used.
			this.AppMain.CenterOnMainForm(this);
			this.cmbDrives.Drive = ecCore.AppDrive;
		}

		private void cmbDrives_SelectionChanged()
		{
			// The drive (e.g. "C:" from "C:\") is joined with AppDir to form the list root.
			this.projectList.RootDir = cmbDrives.Drive + ecCore.AppDir;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string sDestPath = null;
			string sErrorMessage = "";

			if(this.txtProjectName.Text == "")
				sErrorMessage = CCaptions.GetCaption(1044); // "Project name is missing"
			else
			{
				// A selected parent folder receives the copy inside it, while a selected project
				// puts the copy beside it. For example, ParentPath "D:\Projects" and name "Pump"
				// give "D:\Projects\Pump".
				if(projectList.SelectionType == beldaNor.ecProjectList.ESelectType.ParentFolder)
					sDestPath = projectList.Path;
				else
					sDestPath = projectList.ParentPath;
					
				sDestPath = sDestPath + @"\" + this.txtProjectName.Text; // Add project folder


				//Check if desintation project name is same as source project name
				if(String.Compare(sDestPath + @"\", AppMain.Project.ProjectDir, true) == 0)
					sErrorMessage = CCaptions.GetCaption(359); //Project with the same name exists
			}

			// On any error the name box gets focus and the dialog stays open for correction.
			if(sErrorMessage != "")
			{
				Utils.MsgBox(sErrorMessage);
				txtProjectName.Focus();
				return;
			}
			else
			{
				// An existing destination is deleted recursively only after the user answers Yes;
				// No leaves the dialog open.
				if(Directory.Exists(sDestPath)) // Check if project already exists
				{
					if(Utils.AskYesNo(String.Format(CCaptions.GetCaption(452), sDestPath)) == DialogResult.No)// Are you sure you wish to overwrite
						return;
					else
						Directory.Delete(sDestPath, true); // Delete directory and it's contents
				}

				AppMain.Project.SaveProjectWorkspace(false);
				CProject prj=AppMain.Project;
				// DialogResult is set to OK only when CopyProjectFiles returns true; otherwise the
				// dialog stays open.
				if(prj.CopyProjectFiles(prj.ProjectDir, prj.Name, sDestPath, this.txtProjectName.Text, false))
				{
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
			}
		}

		private void projectList_Click(object sender, System.EventArgs e)
		{
			if(projectList.SelectionType == beldaNor.ecProjectList.ESelectType.ParentFolder)
				btnNewFolder.Enabled = true;
			else
			{
				btnNewFolder.Enabled = false;
				// Copying the selected project's name into the box also enables OK through
				// TextChanged.
				this.txtProjectName.Text = projectList.ProjectName;
			}
		}
		private void frmProjectCopy_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			// Cancelling the event keeps the form from entering its default help mode and opens
			// the help topic directly.
			e.Cancel = true;
			AppMain.ShowHelp(EHelpID.ProjectCopy);
		}
		private void frmProjectCopy_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			AppMain.ShowHelp(EHelpID.ProjectCopy);
		}

		private void btnNewFolder_Click(object sender, System.EventArgs e)
		{
			frmNewFolder dlg = new frmNewFolder();
			dlg.ShowDialog();
			if(dlg.DialogResult == DialogResult.OK)
			{
				projectList.AddFolder(dlg.NewFolder);
			}
		}

		private void txtProjectName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char Value;
			
			// Ctrl+V arrives as character 22. The whole paste is suppressed if any clipboard
			// character is neither alphanumeric nor "_".
			if(e.KeyChar == (char) 22) // ctrl-v paste is pressed
			{
				string strClipboard = Clipboard.GetText();
            
				for(int i = 0; i < strClipboard.Length; i++)
				{
					Value = strClipboard[i];
					if(!Utils.IsAlphaNumeric(Value) && String.Compare(Value.ToString(),"_")!=0) // only accept "_"
					{
						e.KeyChar = ( char )0;
						break;
					}
				}
			}
			else
			{
				// Backspace (8) passes through; any other non-alphanumeric key except "_" is
				// replaced with character 0, so it is not inserted.
				if((e.KeyChar != (char) 8) && (!Utils.IsAlphaNumeric(e.KeyChar)))
				{
					Value = e.KeyChar;
					if(String.Compare(Value.ToString(), "_") != 0) // only accept "_"
						e.KeyChar = ( char )0; // Disallow all other characters except alphanumericaldd
				}
			}
		}

		private void txtProjectName_TextChanged(object sender, System.EventArgs e)
		{
			// Together with MaxLength 24 set on load, this limits names to 1–24 characters.
			btnOK.Enabled = this.txtProjectName.Text.Length > 0;
		}
		#endregion
	}
}

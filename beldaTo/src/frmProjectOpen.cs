/*
 * Lets the user pick a project by drive and folder list, and closes with OK only after
 * AppMain.Project.OKtoOpen accepts the chosen .sprj. Choosing a drive roots the list at AppDir on
 * that drive. A click on a project enables Open and Info, and a double-click acts as Open. Info
 * shows frmProjectInfo for the same path. The choice is left in the public projectList and
 * ReadOnly fields, and AppMain must be set before Load.
 */
using System;

namespace beldaTo
{
	/// <summary>
	/// Summary description for frmProjectOpen.
	/// </summary>
	internal class frmProjectOpen : System.Windows.Forms.Form
	{
		private beldaNor.ecButton btnOpen;
		private beldaNor.ecButton btnCancel;
		private beldaNor.ecButton btnProjectInfo;
		private beldaNor.ecLabel lblSelectDrive;
		public beldaNor.ecCheckBox chkReadOnly;
		private beldaNor.ecLabel lblSelectProject;
		public beldaNor.ecProjectList projectList;
		public beldaNor.ecDriveCombo cmbDrives;
		private beldaNor.ecGroupBox gboxProjectOpen;
        private System.ComponentModel.Container components = null;

        public ecCore AppMain;
	    /// <summary>
	    /// Holds the check box value as OKtoOpen may have changed it, so it can differ from
	    /// chkReadOnly.Checked.
	    /// </summary>
	    public bool ReadOnly;
		public frmProjectOpen()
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
			this.btnProjectInfo = new beldaNor.ecButton();
			this.btnCancel = new beldaNor.ecButton();
			this.btnOpen = new beldaNor.ecButton();
			this.lblSelectDrive = new beldaNor.ecLabel();
			this.chkReadOnly = new beldaNor.ecCheckBox();
			this.lblSelectProject = new beldaNor.ecLabel();
			this.projectList = new beldaNor.ecProjectList();
			this.cmbDrives = new beldaNor.ecDriveCombo();
			this.gboxProjectOpen = new beldaNor.ecGroupBox();
			this.gboxProjectOpen.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnProjectInfo
			// 
			this.btnProjectInfo.CaptionID = 2920;
			this.btnProjectInfo.Enabled = false;
			this.btnProjectInfo.Location = new System.Drawing.Point(224, 80);
			this.btnProjectInfo.Name = "btnProjectInfo";
			this.btnProjectInfo.Size = new System.Drawing.Size(80, 24);
			this.btnProjectInfo.TabIndex = 3;
			this.btnProjectInfo.Text = "Project Info...";
			this.btnProjectInfo.UseVisualStyleBackColor = true;
			this.btnProjectInfo.Click += new System.EventHandler(this.btnProjectInfo_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.CaptionID = 2;
			this.btnCancel.Location = new System.Drawing.Point(224, 46);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOpen
			// 
			this.btnOpen.CaptionID = 29;
			this.btnOpen.Location = new System.Drawing.Point(224, 12);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(80, 24);
			this.btnOpen.TabIndex = 1;
			this.btnOpen.Text = "Open";
			this.btnOpen.UseVisualStyleBackColor = true;
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// lblSelectDrive
			// 
			this.lblSelectDrive.AutoSize = true;
			this.lblSelectDrive.CaptionID = 167;
			this.lblSelectDrive.Location = new System.Drawing.Point(10, 15);
			this.lblSelectDrive.Name = "lblSelectDrive";
			this.lblSelectDrive.Size = new System.Drawing.Size(68, 13);
			this.lblSelectDrive.TabIndex = 0;
			this.lblSelectDrive.Text = "Select Drive:";
			// 
			// chkReadOnly
			// 
			this.chkReadOnly.AutoSize = true;
			this.chkReadOnly.CaptionID = 2093;
			this.chkReadOnly.Location = new System.Drawing.Point(13, 281);
			this.chkReadOnly.Name = "chkReadOnly";
			this.chkReadOnly.Size = new System.Drawing.Size(74, 17);
			this.chkReadOnly.TabIndex = 4;
			this.chkReadOnly.Text = "Read-only";
			this.chkReadOnly.UseVisualStyleBackColor = true;
			// 
			// lblSelectProject
			// 
			this.lblSelectProject.AutoSize = true;
			this.lblSelectProject.CaptionID = 235;
			this.lblSelectProject.Location = new System.Drawing.Point(9, 56);
			this.lblSelectProject.Name = "lblSelectProject";
			this.lblSelectProject.Size = new System.Drawing.Size(121, 13);
			this.lblSelectProject.TabIndex = 2;
			this.lblSelectProject.Text = "Select Project To Open:";
			// 
			// projectList
			// 
			this.projectList.Location = new System.Drawing.Point(12, 72);
			this.projectList.Name = "projectList";
			this.projectList.ProjectFileExtension = null;
			this.projectList.RootDir = null;
			this.projectList.Size = new System.Drawing.Size(183, 196);
			this.projectList.TabIndex = 3;
			// 
			// cmbDrives
			// 
			this.cmbDrives.Drive = null;
			this.cmbDrives.Location = new System.Drawing.Point(13, 31);
			this.cmbDrives.Name = "cmbDrives";
			this.cmbDrives.Size = new System.Drawing.Size(180, 22);
			this.cmbDrives.TabIndex = 1;
			// 
			// gboxProjectOpen
			// 
			this.gboxProjectOpen.Controls.Add(this.lblSelectDrive);
			this.gboxProjectOpen.Controls.Add(this.chkReadOnly);
			this.gboxProjectOpen.Controls.Add(this.lblSelectProject);
			this.gboxProjectOpen.Controls.Add(this.projectList);
			this.gboxProjectOpen.Controls.Add(this.cmbDrives);
			this.gboxProjectOpen.Location = new System.Drawing.Point(8, 4);
			this.gboxProjectOpen.Name = "gboxProjectOpen";
			this.gboxProjectOpen.Size = new System.Drawing.Size(208, 308);
			this.gboxProjectOpen.TabIndex = 0;
			this.gboxProjectOpen.TabStop = false;
			// 
			// frmProjectOpen
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(312, 322);
			this.Controls.Add(this.gboxProjectOpen);
			this.Controls.Add(this.btnProjectInfo);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOpen);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmProjectOpen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Open Project";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmProjectOpen_HelpButtonClicked);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmProjectOpen_HelpRequested);
			this.Load += new System.EventHandler(this.frmProjectOpen_Load);
			this.gboxProjectOpen.ResumeLayout(false);
			this.gboxProjectOpen.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void btnOpen_Click(object sender, System.EventArgs e)
		{
			string path;

			// For Path "D:\Projects" and ProjectName "Arm" this gives "D:\Projects\Arm.sprj".
			path = projectList.Path + "\\" + projectList.ProjectName + ".sprj";
			ReadOnly = chkReadOnly.Checked;
			// OKtoOpen decides whether the file may be opened and can change ReadOnly through ref.
			// The dialog closes with OK only when it returns true; otherwise it stays open.
			if (AppMain.Project.OKtoOpen(path, ref ReadOnly))
			{
				DialogResult = System.Windows.Forms.DialogResult.OK;
				Close();
			}
		}

		private void frmProjectOpen_Load(object sender, System.EventArgs e)
		{						
			// These handlers are attached only in Load, so list and drive events take effect from
			// here on.
			projectList.Click += new beldaNor.ecProjectList.ClickEventHandler(projectList_Click);
			projectList.DoubleClick += new beldaNor.ecProjectList.DoubleClickEventHandler(projectList_DoubleClick);
			cmbDrives.SelectionChanged += new beldaNor.ecDriveCombo.SelectionChangedEventHandler(cmbDrives_SelectionChanged);

			AcceptButton = btnOpen;
			CancelButton = btnCancel;
			
			// Widens the buttons to fit longer translated captions. Each case sets the form width
			// to the button width plus 238, e.g. 120 gives 358. Language 2 and unlisted IDs keep
			// the designer sizes.
			switch (ecCore.LangID)
			{
				case 1:
					btnOpen.Width = 120; 
					btnCancel.Width = 120; 
					btnProjectInfo.Width = 120;
					this.Width = 358;
					break;
				case 2:
					break;
				case 3:
					btnOpen.Width = 100; 
					btnCancel.Width = 100; 
					btnProjectInfo.Width = 100;
					// Adds one font height so a second line of the Info caption fits.
					btnProjectInfo.Height = btnProjectInfo.Font.Height + btnProjectInfo.Height;		
					this.Width = 338;
					break;
				case 4:
				case 5:
					btnOpen.Width = 110; 
					btnCancel.Width = 110; 
					btnProjectInfo.Width = 110;	
					this.Width = 348;
					break;
			}

			beldaNor.CCaptions.LoadCaptions(Controls);
			Text = beldaNor.CCaptions.GetCaption(139);			
			// Open and Info stay disabled until a project file, not a directory, is clicked in the
			// list.
			btnOpen.Enabled = false;
			btnProjectInfo.Enabled = false;
			beldaNor.Utils.MyPerformScaling(this);
			AppMain.CenterOnMainForm(this);
			// Done last, after the SelectionChanged handler has been attached above.
			cmbDrives.Drive = ecCore.AppDrive;
		}
		
		private void projectList_DoubleClick(string value)
		{
			// Calls the Open handler directly, so a double-click goes through the same OKtoOpen
			// check whether or not the Open button is enabled.
			btnOpen_Click(this, null);
		}

		private void projectList_Click(object sender, System.EventArgs e)
		{
			// Only a ParentFolder selection disables the buttons; every other selection type
			// enables them.
			if (projectList.SelectionType == beldaNor.ecProjectList.ESelectType.ParentFolder)  
			{
				btnOpen.Enabled = false;
				btnProjectInfo.Enabled = false;
			}
			else
			{
				btnOpen.Enabled = true;
				btnProjectInfo.Enabled = true;
			}
		}
		
		private void cmbDrives_SelectionChanged()
		{
			// Re-roots the list at AppDir on the newly chosen drive.
			projectList.RootDir = cmbDrives.Drive + ecCore.AppDir;
		}
		
		private void frmProjectOpen_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling skips the question-mark cursor mode, so the button opens help at once.
			e.Cancel = true;
			AppMain.ShowHelp(EHelpID.ProjectOpen);
		}

		private void frmProjectOpen_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// F1 shows the same help page as the title-bar help button.
			AppMain.ShowHelp(EHelpID.ProjectOpen);
		}
		  
		private void btnProjectInfo_Click(object sender, System.EventArgs e)
		{
			// Info reads the same Path\ProjectName.sprj that Open would use, and is shown modally;
			// AppMain is passed because its Load centers on the main form.
			frmProjectInfo fProjectInfo = new frmProjectInfo();
			fProjectInfo.AppMain = AppMain;
			
			fProjectInfo.ProjectFile = projectList.Path + "\\" + projectList.ProjectName + ".sprj";
			fProjectInfo.ProjectName = projectList.ProjectName;
			fProjectInfo.ShowDialog();
			
		}
	}
}

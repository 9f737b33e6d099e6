/*
 * Lets the user pick a drive, browse the projects under that drive's application folder and
 * confirm a delete, ending with DialogResult OK. The Load handler sets the dialog keys, scales and
 * centers the form, loads captions, attaches the list and drive handlers, and only then sets the
 * drive. Choosing a drive rebuilds the list root, and clicking an entry turns Delete on or off.
 * Help from the title-bar button or F1 opens the same topic.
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
	/// Dialog to delete a project
	/// </summary>
	internal class frmProjectDelete : Form
	{
		
		#region Private Members
		private System.ComponentModel.Container components = null;
		public ecProjectList projectList;
		private ecLabel lblProjectToDelete;
		public ecDriveCombo cmbDrives;
		private ecLabel lblProjectDrive;
		private ecButton btnCancel;
		private ecButton btnDelete;
		private ecGroupBox gboxProjectDelete;
		#endregion

		#region Class Data Members
		/// <summary>
		/// The caller must set this before the form loads; Load and both help handlers use it.
		/// </summary>
		public ecCore AppMain;
		#endregion
		
		#region Constructor
		public frmProjectDelete()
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
			this.projectList = new beldaNor.ecProjectList();
			this.lblProjectToDelete = new beldaNor.ecLabel();
			this.cmbDrives = new beldaNor.ecDriveCombo();
			this.lblProjectDrive = new beldaNor.ecLabel();
			this.btnCancel = new beldaNor.ecButton();
			this.btnDelete = new beldaNor.ecButton();
			this.gboxProjectDelete = new beldaNor.ecGroupBox();
			this.gboxProjectDelete.SuspendLayout();
			this.SuspendLayout();
			// 
			// projectList
			// 
			this.projectList.Location = new System.Drawing.Point(11, 76);
			this.projectList.Name = "projectList";
			this.projectList.ProjectFileExtension = null;
			this.projectList.RootDir = null;
			this.projectList.Size = new System.Drawing.Size(183, 179);
			this.projectList.TabIndex = 3;
			// 
			// lblProjectToDelete
			// 
			this.lblProjectToDelete.AutoSize = true;
			this.lblProjectToDelete.CaptionID = ((short)(168));
			this.lblProjectToDelete.Location = new System.Drawing.Point(8, 60);
			this.lblProjectToDelete.Name = "lblProjectToDelete";
			this.lblProjectToDelete.Size = new System.Drawing.Size(93, 13);
			this.lblProjectToDelete.TabIndex = 2;
			this.lblProjectToDelete.Text = "Project To Delete:";
			// 
			// cmbDrives
			// 
			this.cmbDrives.Drive = null;
			this.cmbDrives.Location = new System.Drawing.Point(11, 32);
			this.cmbDrives.Name = "cmbDrives";
			this.cmbDrives.Size = new System.Drawing.Size(183, 22);
			this.cmbDrives.TabIndex = 1;
			// 
			// lblProjectDrive
			// 
			this.lblProjectDrive.AutoSize = true;
			this.lblProjectDrive.CaptionID = ((short)(167));
			this.lblProjectDrive.Location = new System.Drawing.Point(8, 16);
			this.lblProjectDrive.Name = "lblProjectDrive";
			this.lblProjectDrive.Size = new System.Drawing.Size(71, 13);
			this.lblProjectDrive.TabIndex = 0;
			this.lblProjectDrive.Text = "Project Drive:";
			// 
			// btnCancel
			// 
			this.btnCancel.CaptionID = ((short)(2));
			this.btnCancel.Location = new System.Drawing.Point(228, 44);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnDelete
			// 
			this.btnDelete.CaptionID = ((short)(5));
			this.btnDelete.Enabled = false;
			this.btnDelete.Location = new System.Drawing.Point(228, 12);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(80, 24);
			this.btnDelete.TabIndex = 1;
			this.btnDelete.Text = "Delete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// gboxProjectDelete
			// 
			this.gboxProjectDelete.Controls.Add(this.projectList);
			this.gboxProjectDelete.Controls.Add(this.lblProjectToDelete);
			this.gboxProjectDelete.Controls.Add(this.cmbDrives);
			this.gboxProjectDelete.Controls.Add(this.lblProjectDrive);
			this.gboxProjectDelete.Location = new System.Drawing.Point(8, 4);
			this.gboxProjectDelete.Name = "gboxProjectDelete";
			this.gboxProjectDelete.Size = new System.Drawing.Size(208, 268);
			this.gboxProjectDelete.TabIndex = 0;
			this.gboxProjectDelete.TabStop = false;
			// 
			// frmProjectDelete
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(319, 280);
			this.Controls.Add(this.gboxProjectDelete);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnDelete);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmProjectDelete";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Delete Project";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmProjectDelete_HelpButtonClicked);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmProjectDelete_HelpRequested);
			this.Load += new System.EventHandler(this.frmProjectDelete_Load);
			this.gboxProjectDelete.ResumeLayout(false);
			this.gboxProjectDelete.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		
		#region Form Event Handlers
		private void frmProjectDelete_Load(object sender, System.EventArgs e)
		{
			// Enter runs the Delete confirmation, but only once a project click has enabled
			// Delete.
			this.AcceptButton = this.btnDelete;
			this.CancelButton = this.btnCancel;

			// Localization status
			Utils.MyPerformScaling(this);

			// Centering follows scaling, so it uses the scaled size.
			AppMain.CenterOnMainForm(this);
			
			CCaptions.LoadCaptions(this.Controls);

			// Localization
			// Title
			this.Text = CCaptions.GetCaption(120); //Title=Delete Project

			projectList.Click += new ecProjectList.ClickEventHandler(this.projectList_Click);
			projectList.DoubleClick += new ecProjectList.DoubleClickEventHandler(this.projectList_DoubleClick);
			cmbDrives.SelectionChanged += new ecDriveCombo.SelectionChangedEventHandler(this.cmbDrives_SelectionChanged);
			// The drive is set after the SelectionChanged handler is attached, so if setting it
			// raises that event, the list root gets built.
			cmbDrives.Drive = ecCore.AppDrive;
		}
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			string sPath = this.projectList.Path;
			string find = "Projects";
			// IndexOf is case-sensitive and finds the first "Projects". If there is none, num is
			// -1 and Substring starts at index 8 (-1 + 8 + 1).
			int num = sPath.IndexOf(find);

			// Example: "D:\App\Projects\Demo" gives "Demo". This is the text after "Projects" and
			// one separator, and it appears in the confirmation.
			sPath = sPath.Substring(num + find.Length +1);
			// Any answer other than No confirms. This form deletes nothing itself; it only closes
			// with OK.
			if(Utils.AskYesNo(String.Format(CCaptions.GetCaption(447), sPath, cmbDrives.Drive)) != DialogResult.No)// Are you sure you want to delete
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private void projectList_Click(object sender, System.EventArgs e)
		{
			// Delete is enabled only while a project, not a folder, is selected.
			if(projectList.SelectionType == beldaNor.ecProjectList.ESelectType.ParentFolder)
				btnDelete.Enabled = false;
			else
				btnDelete.Enabled = true;
		}
		private void frmProjectDelete_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			// As in the copy dialog, the help topic opens without the help cursor.
			e.Cancel = true;
			AppMain.ShowHelp(EHelpID.ProjectDelete);
		}
		private void frmProjectDelete_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			AppMain.ShowHelp(EHelpID.ProjectDelete);
		}
		private void cmbDrives_SelectionChanged()
		{
			// The root is built from the drive plus AppDir, the same as in the copy dialog.
			this.projectList.RootDir = cmbDrives.Drive + ecCore.AppDir;
		}
		/// <summary>
		/// param0 is not used. A double-clicked folder also reaches the confirmation, because
		/// btnDelete_Click does not check SelectionType.
		/// </summary>
		private void projectList_DoubleClick(string param0)
		{
			// A double-click goes through the same confirmation as the Delete button.
			this.btnDelete_Click(null, null);
		}
		#endregion
	}
}

/*
 * Shows a dialog that lists project files by extension and deletes the one the user picks, from
 * disk and, if listed, from the project. Load fills the list, and selecting an entry enables the
 * Delete button. The button or a double-click runs the delete handler, which asks for confirmation
 * and deletes the file on disk. Only if that succeeds does it update the project's lists, save the
 * project and workspace, and mark the build incomplete. AppMain must be assigned before the form
 * loads, since every handler reaches the project through it.
 */
namespace beldaTo
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using beldaNor;

	/// <summary>
	/// Deletes one file from the project folder and, if the project lists it, also removes it from
	/// the project and saves the project.
	/// </summary>
	internal class frmFileDelete : Form
	{
		/// <summary>
		/// Read by Load, the help handlers and the delete handler to reach the project, main form,
		/// run window and help system.
		/// </summary>
		public ecCore AppMain;
		private IContainer components;
		private ecButton btnDelete;
		private ecButton btnCancel;
		private ecGroupBox gboxFileDelete;
		private ecLabel lblSelectFile;
		private ListBox lstFiles;

		/// <summary>
		/// If InitializeComponent throws, the half-built form is disposed before the exception
		/// leaves the constructor.
		/// </summary>
		public frmFileDelete()
		{
			bool initialized = false;
			try
			{
				this.InitializeComponent();
				initialized = true;
			}
			finally
			{
				if (!initialized)
				{
					base.Dispose(true);
				}
			}
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			FileInfo info;
			// From the button this is non-null because Delete is enabled only while an item is
			// selected; the double-click path checks for null itself.
			string objectA = (string) this.lstFiles.SelectedItem;
			// Splits at the first dot, so "main.prg" gives ".prg" and "main". A name without a dot
			// makes Substring throw.
			string extension = objectA.Substring(objectA.IndexOf("."));
			string objectB = objectA.Substring(0, objectA.IndexOf("."));
			string caption;
			// The project's last point file may not be deleted. The user is told and nothing
			// changes.
			if (((string.Compare(extension, ".pts", true) == 0) && this.AppMain.Project.IsFileInProject(objectA)) && (this.AppMain.Project.PointFiles.Count == 1))
			{
				caption = string.Format(CCaptions.GetCaption(0xb4d), objectA);
				Utils.MsgBox(caption);
			}
			else
			{
				caption = string.Format(CCaptions.GetCaption(0x4e5), objectA);
				if (Utils.AskYesNo(caption) != DialogResult.No)
				{
					Utils.SetCursor(Cursors.WaitCursor);
					try
					{
						// The path is plain concatenation, so a ProjectDir such as "C:\proj\" with
						// "main.prg" gives "C:\proj\main.prg"; without a trailing separator the
						// name would be glued onto the folder name.
						info = new FileInfo(this.AppMain.Project.ProjectDir + objectA);
						info.Delete();
					}
					catch (Exception exception)
					{
						// If the disk delete fails, the project is left untouched, so it never
						// drops a file that still exists on disk.
						Utils.SetCursor(Cursors.Default);
						Utils.MsgBox(exception.Message);
						return;
					}
					// A file found on disk but not listed in the project is only deleted from
					// disk.
					if (this.AppMain.Project.IsFileInProject(objectA))
					{
						if (string.Compare(extension, ".prg", true) == 0)
						{
							this.AppMain.Project.RemoveProgramFile(objectB);
						}
						else if (string.Compare(extension, ".inc", true) == 0)
						{
							this.AppMain.Project.RemoveIncludeFile(objectB);
							// Only include files also refresh the parser's include list after
							// removal.
							this.AppMain.Project.UpdateParserIncludeFiles();
						}
						else if (string.Compare(extension, ".pts", true) == 0)
						{
							this.AppMain.Project.RemovePointFile(objectB);
						}
						else if (string.Compare(extension, ".frc", true) == 0)
						{
							this.AppMain.Project.RemoveForceFile(objectB);
						}
					}
					// After any delete the project is refreshed and saved and the build is marked
					// incomplete, so a new build is needed.
					this.AppMain.Project.UpdateFindReplace();
					this.AppMain.Project.UpdateProjectDocList();
					this.AppMain.Project.SaveProjectFile();
					this.AppMain.Project.SaveProjectWorkspace(false);
					this.AppMain.MainForm.UpdateProjectExplorer();
					this.AppMain.RunWindow.Close();
					this.AppMain.Project.BuildComplete = false;
					this.AppMain.EnableProjectBuild(true);
					Utils.SetCursor(Cursors.Default);
					// The dialog closes only after a successful delete; answering No leaves it
					// open for another choice.
					base.Close();
				}
			}
		}

		/// <summary>
		/// The components are disposed before the base form, and the finally block still disposes
		/// the base form if that step throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					if (this.components != null)
					{
						this.components.Dispose();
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

		private void frmFileDelete_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			// Cancelling stops the form from entering context-help mode and shows the delete-file
			// help topic instead.
			e.Cancel = true;
			this.AppMain.ShowHelp(EHelpID.FileDelete);
		}

		private void frmFileDelete_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			this.AppMain.ShowHelp(EHelpID.FileDelete);
		}

		private void frmFileDelete_Load(object sender, EventArgs e)
		{
			base.AcceptButton = this.btnDelete;
			base.CancelButton = this.btnCancel;
			CCaptions.LoadCaptions(base.Controls);
			base.Text = CCaptions.GetCaption(0x440);
			Utils.MyPerformScaling(this);
			this.AppMain.CenterOnMainForm(this);
			// Force files are offered only while ForceGuide is enabled, giving
			// "*.prg|*.inc|*.pts|*.frc" in that case.
			string filter = "*.prg|*.inc|*.pts";
			if (this.AppMain.ForceGuide.Enabled)
			{
				filter = filter + "|*.frc";
			}
			// Any nonzero result from FillFileList closes the dialog.
			if (ecCore.FillFileList(this.AppMain.Project.ProjectDir, filter, this.lstFiles) != 0)
			{
				base.Close();
			}
		}

		private void InitializeComponent()
		{
			this.lblSelectFile = new ecLabel();
			this.lstFiles = new ListBox();
			this.btnDelete = new ecButton();
			this.btnCancel = new ecButton();
			this.gboxFileDelete = new ecGroupBox();
			this.gboxFileDelete.SuspendLayout();
			base.SuspendLayout();
			this.lblSelectFile.AutoSize = true;
			this.lblSelectFile.CaptionID = 0x43f;
			this.lblSelectFile.Location = new Point(8, 0x10);
			this.lblSelectFile.Name = "lblSelectFile";
			this.lblSelectFile.Size = new Size(0x6d, 13);
			this.lblSelectFile.TabIndex = 0;
			this.lblSelectFile.Text = "Select File To Delete:";
			this.lstFiles.FormattingEnabled = true;
			this.lstFiles.Location = new Point(12, 0x20);
			this.lstFiles.Name = "lstFiles";
			this.lstFiles.Size = new Size(0xa4, 160);
			this.lstFiles.Sorted = true;
			this.lstFiles.TabIndex = 1;
			this.lstFiles.DoubleClick += new EventHandler(this.lstFiles_DoubleClick);
			this.lstFiles.SelectedIndexChanged += new EventHandler(this.lstFiles_SelectedIndexChanged);
			this.lstFiles.Click += new EventHandler(this.lstFiles_Click);
			this.btnDelete.CaptionID = 5;
			this.btnDelete.Enabled = false;
			this.btnDelete.Location = new Point(0xcc, 12);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new Size(80, 0x18);
			this.btnDelete.TabIndex = 1;
			this.btnDelete.Text = "Delete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
			this.btnCancel.CaptionID = 2;
			this.btnCancel.Location = new Point(0xcc, 0x2c);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(80, 0x18);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.gboxFileDelete.Controls.Add(this.lstFiles);
			this.gboxFileDelete.Controls.Add(this.lblSelectFile);
			this.gboxFileDelete.Location = new Point(8, 4);
			this.gboxFileDelete.Name = "gboxFileDelete";
			this.gboxFileDelete.Size = new Size(0xbc, 0xcc);
			this.gboxFileDelete.TabIndex = 0;
			this.gboxFileDelete.TabStop = false;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.None;
			base.ClientSize = new Size(0x125, 0xd8);
			base.Controls.Add(this.gboxFileDelete);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnDelete);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.HelpButton = true;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmFileDelete";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.Manual;
			this.Text = "Delete File";
			base.HelpButtonClicked += new CancelEventHandler(this.frmFileDelete_HelpButtonClicked);
			base.HelpRequested += new HelpEventHandler(this.frmFileDelete_HelpRequested);
			base.Load += new EventHandler(this.frmFileDelete_Load);
			this.gboxFileDelete.ResumeLayout(false);
			this.gboxFileDelete.PerformLayout();
			base.ResumeLayout(false);
		}

		private void lstFiles_Click(object sender, EventArgs e)
		{
		}

		private void lstFiles_DoubleClick(object sender, EventArgs e)
		{
			// A double-click can arrive with nothing selected, which would hand the delete handler
			// a null name.
			if (this.lstFiles.SelectedItem == null)
			{
				return;
			}
			this.btnDelete_Click(sender, e);
		}

		private void lstFiles_SelectedIndexChanged(object sender, EventArgs e)
		{
			byte num;
			// SelectedIndex is -1 when nothing is selected, so the Delete button is disabled.
			if (this.lstFiles.SelectedIndex < 0)
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			this.btnDelete.Enabled =  num!=0;
		}
	}
}

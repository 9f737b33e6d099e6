/*
 * Represents one force file of a project, kept as its name plus ".frc" in the project directory,
 * and manages it as an editor document. Open either switches the robot manager to its force tab or
 * creates a frmForceEditor. In the second case it takes that form's ctlForceEditor into
 * m_ctlForceEditor and loads the file through it; Load, Restore and Save all depend on that
 * control being set. The Changed flag drives the Save and Restore commands, the window caption and
 * the project's own Changed flag. Save, Rename and Restore also notify the controller, robot
 * manager and simulator so they follow the file on disk.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beldaNor;
using ecUtils = beldaNor.Utils;
using ecForce;
using Microsoft.Win32;

namespace beldaTo
{
	/// <summary>
	/// Holds per-file state that the project keeps between sessions, such as Window, WinState and
	/// SplitterDistances, which frmForceEditor updates while the editor is open.
	/// </summary>
	class CForceFile : IProjectDoc
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public CForceFile()
		{
			FileType = (int) ecCore.EFileTypes.ForceFile;
			this.CanCloseWithoutSave = false;
			this.m_docIndex = 0;
			this.m_isOpenInRobotManager = false;
			this.m_labelChanged = false;
			this.m_sendToController = false;
			this.Opening = false;
			this.IsDefault = false;
			this.RobotNumber = 0;
			// Eight splitter positions: the form's FormClosing fills them and its Load applies
			// them, so the editor layout survives reopening.
			SplitterDistances = new int[8];
			Array.Clear(SplitterDistances, 0, 8);
			Window = new SWindow();
			// Zero casts to FormWindowState.Normal when Open applies it.
			this.WinState = 0;
		}

		#region Variables

		public int FileType = 0;

        public bool IsDefault;

        public bool IsNew;

        public bool IsOpen;
		
        public bool IsRemoved;

        /// <summary>
        /// True only while Open builds and positions the form; the form's Move and Resize handlers
        /// record nothing while it is set, so restoring the saved Window does not overwrite it.
        /// </summary>
        public bool Opening;

        /// <summary>
        /// Passed to the editor control, to simulator calls and to the FLoad command sent to the
        /// controller.
        /// </summary>
        public int RobotNumber;

		// time saved in the controller
        public DateTime TimeSavedInController = new DateTime();

        public int WinState;

        public CProject Project = null;

		// For force editors.
        public int[] SplitterDistances;

        /// <summary>
        /// Last Normal-state position and size of the editor window; a width or height of zero
        /// makes Open use the form's default size.
        /// </summary>
        public SWindow Window;

		// True if file can be closed without querying to save changes.
		private bool m_canCloseWithoutSave = false;

		// True if the file has changed.
		private bool m_changed;

		// The Doc Tree index.
		private int m_docIndex = 0;

		private ecForce.ctlForceEditor m_ctlForceEditor;

		private frmForceEditor m_frmForceEditor;

		// True if currently opened in the robot manager.
		private bool m_isOpenInRobotManager = false;

		// Did the label change?
		private bool m_labelChanged = false;

		// The Name of the file.
		private string m_name;

		// The file name.
		private string m_fileName;

		// True if file should be sent to the controller.
		private bool m_sendToController;

		// True if file was open when project was closed.
		private bool m_wasOpen = false;
		#endregion

		#region Functions

		public bool CanCloseWithoutSave
		{
			get
			{
				return m_canCloseWithoutSave;
			}
			set
			{
				m_canCloseWithoutSave = value;
			}
		}

		public bool Changed
		{
			get
			{
				return m_changed;
			}
			set
			{
				// Compared before assignment so the caption is rebuilt only when the flag really
				// flips.
				bool onChange = (m_changed != value);
				m_changed = value;

                // While the file is closed only the flag is stored; Project is dereferenced only
                // in this branch, so it must be set before the file is opened.
                if (IsOpen)
                {
                    Project.AppMain.EnableGUICommand("FileRestore", true);
                    Project.AppMain.EnableGUICommand("FileSave", true);
                    // Setting true marks the whole project dirty, but setting false never clears
                    // the project flag.
                    if (value == true)
                        Project.Changed = true;
                    if (onChange)
                        SetCaption();
                }
			}
		}

		public ecForce.ctlForceEditor ForceEditor
		{
			get
			{
				return m_ctlForceEditor;
			}
			set
			{
				m_ctlForceEditor = value;
			}
		}

		public bool IsOpenInRobotManager
		{
			get
			{
				// The stored flag counts only while the robot manager is visible or the controller
				// is in Teach mode; otherwise Open, Reload and Restore treat the file as not being
				// in the robot manager.
				return m_isOpenInRobotManager &&
                        (this.Project.AppMain.RobotManager.IsVisible() ||
                        (this.Project.AppMain.Controller.OperationMode == CController.EOperationMode.Teach));
			}
			set
			{
				m_isOpenInRobotManager = value;
			}
		}

		public bool LabelChanged
		{
			get
			{
				return m_labelChanged;
			}
			set
			{
				m_labelChanged = value;
			}
		}

		public string Name
		{
			get
			{
				return m_name;
			}
			set
			{
				m_name = value;
				// The file name always derives from Name, e.g. Name "Tool1" gives "Tool1.frc";
				// Rename sets both fields directly by the same rule.
				m_fileName = value + ".frc";
			}
		}

		public string Path
		{
			get
			{
				// Plain concatenation with no separator added, matching the paths built in Load,
				// Open and Save.
				return this.Project.ProjectDir + m_fileName;				
			}
		}

		public bool SendToController
		{
			get
			{
				return m_sendToController;
			}
			set
			{
                m_sendToController = value;
			}
		}

		public bool WasOpen
		{
			get
			{
				// Reports true while the file is open, even though Open clears the stored flag.
				return m_wasOpen || IsOpen;
			}
			set
			{
				m_wasOpen = value;
			}
		}

		// Close the file. Don't ask to save.
		public void Close()
		{
			// Closing the form runs its FormClosing handler, which decides whether to prompt from
			// Changed and CanCloseWithoutSave.
			if (this.IsOpen)
			{
				m_frmForceEditor.Close();
				IsOpen = false;
				m_isOpenInRobotManager = false;
			}
		}

		// Load the file.
		public void Load()
		{
            // Needs m_ctlForceEditor, which Open assigns; the flags are written to the fields
            // directly, so the Changed setter's menu and caption updates do not run.
            string filePath = this.Project.ProjectDir + m_fileName;
            m_ctlForceEditor.LoadFile(filePath);
			m_changed = false;
			m_labelChanged = false;
		}

		// Open the file.
		public void Open()
		{
            string sFilePath;
            m_canCloseWithoutSave = false;
            // A file shown in the robot manager is brought up on its force tab instead of opening
            // a second editor.
            if (this.IsOpenInRobotManager)
            {
                frmRobotManager form = this.Project.AppMain.RobotManager.m_theForm;
                if (form != null )
                {
                    form.Activate(frmRobotManager.ETabRobotManager.ForceCurveShape);
                }
            }
            else if (!this.IsOpen)
            {
                sFilePath = this.Project.ProjectDir + m_fileName;
                if (!System.IO.File.Exists(sFilePath))
                {
                    // Loops until the file exists: each pass asks whether to create it and returns
                    // without opening on No.
                    do
                    {
                        string sFile = this.Project.ProjectDir + m_fileName;
                        if (beldaNor.Utils.AskYesNo(String.Format(beldaNor.CCaptions.GetCaption(455), sFile)) == DialogResult.No)
                            return;

                        sFile = this.Project.ProjectDir + m_fileName;
                        this.Project.CreateEmptyForceFile(sFile);
                        sFilePath = this.Project.ProjectDir + m_fileName;
                    } while (!System.IO.File.Exists(sFilePath));
                }

                m_frmForceEditor = new frmForceEditor();
                m_frmForceEditor.ForceFile = this;
                m_frmForceEditor.AppMain = this.Project.AppMain;
                // Set before the form gets its parent and is moved or resized, so those events
                // leave Window and WinState alone.
                this.Opening = true;
                m_frmForceEditor.MdiParent = this.Project.AppMain.MainForm;
                // IsOpen must be true before SetCaption, which writes the caption only for an open
                // file.
                IsOpen = true;
                SetCaption();

                ctlForceEditor ctl = m_frmForceEditor.m_ctlForceEditor;
  				// From here on Load, Save and Restore use this form's control.
  				m_ctlForceEditor = ctl;
                ctl.Force = this.Project.AppMain.ForceGuide.Force;
				ctl.FileName = m_fileName;
				ctl.RobotNumber = this.RobotNumber;

                // The Force object comes from ForceGuide and is made read-only when the project
                // is.
                ctl.Force.ReadOnly = Project.ReadOnly;

				ctl.Initialize();

                Load();

                // Cleared because WasOpen now reports true through IsOpen.
                this.m_wasOpen = false;
                SWindow window = this.Window;

                // Saved geometry is used only when both dimensions are positive, and the stored
                // size is passed through ReverseScaleSize before being applied.
                if (window.Width > 0 && window.Height > 0)
                {
                    m_frmForceEditor.Location = new Point(window.Left, window.Top);
                    Size s = beldaNor.Utils.ReverseScaleSize(window.Width, window.Height);
                    m_frmForceEditor.Size = s;
                }
                else
                {
                    m_frmForceEditor.SetDefaultSize();
                }
                // WinState holds the int value of the FormWindowState recorded by the form's
                // Resize handler.
                m_frmForceEditor.WindowState = (FormWindowState)this.WinState;
                m_frmForceEditor.Show();

                this.Opening = false;

				beldaNor.Utils.MyDoEvents();
			}
			else
			{
				// Already open: a minimized editor is restored to the main window's MDI restore
				// state before it is activated.
				if (m_frmForceEditor.WindowState == FormWindowState.Minimized)
					m_frmForceEditor.WindowState = this.Project.AppMain.MdiRestoreState;

                this.Project.AppMain.MainForm.MyActivateMdiChild(m_frmForceEditor);
			}
		}

		// Reload the file.
		public void Reload()
		{
            if (this.IsOpenInRobotManager)
                this.Project.AppMain.RobotManager.ReloadForceFile(null);
            else if (IsOpen)
                Load();

            // The simulator is told whether or not any editor shows the file.
            this.Project.AppMain.Simulator.ReloadForceFile(this.RobotNumber, this.FileName);
		}
		
		// Rename the file.
		// True to save to a new file.
		public void Rename(bool saveAs)
		{
            frmFileRename form = new frmFileRename();

            form.AppMain = this.Project.AppMain;

            if (saveAs)
            {
                form.Text = CCaptions.GetCaption(1650);
                form.HelpID = EHelpID.FileSaveAs;
            }
            else
            {
                form.Text = CCaptions.GetCaption(4043);
                form.HelpID = EHelpID.FileRename;
            }
            form.lblCurrNameLabel.Text = CCaptions.GetCaption(4044);
			form.lblCurrName.Text = m_name;
			form.lblNewName.Text = CCaptions.GetCaption(4045);

			form.lblExistingFiles.Text = CCaptions.GetCaption(4046);
            // Fills the dialog with the .frc files already in the project directory.
            ecCore.FillFileList(this.Project.ProjectDir, "*" + ".frc", form.lstFiles);
			form.FileExt = ".frc";

            form.ShowDialog();
            if (form.DialogResult == DialogResult.OK)
            {
				// Save the old file name.
                string sOldName = this.FileName;
				
                string name = form.txtNewName.Text;

				// Remove ext.
				int pos = name.IndexOf(".");
				// Cuts at the first dot, so "Tool.v2.frc" becomes "Tool", and the extension is
				// then forced to .frc.
				if (pos >= 0)
				{
					name = name.Substring(0, pos);
				}

				// File name.
                string newFileName = this.Project.ProjectDir + name + ".frc";

                // Copy the file.
                String sSourcePath = this.Project.ProjectDir + m_fileName;
                // File.Copy without overwrite throws if the new file already exists.
                System.IO.File.Copy(sSourcePath, newFileName);

				// Rename removes the source; Save As keeps it, so the old file stays in the
				// project directory.
				if (saveAs == false)
				{
					// Remove the old one.
                    sSourcePath = this.Project.ProjectDir + m_fileName;
                    System.IO.File.Delete(sSourcePath);
				}

				// Set the new name.
                m_name = name;
                m_fileName = name + ".frc";

				ecForce.ctlForceEditor ctl = m_ctlForceEditor;
				if (ctl != null)
				{
					ctl.FileName = m_fileName;
				}

				// After Save As, unsaved edits are written only to the new file because m_fileName
				// already points there; the old file keeps its disk content.
				if (saveAs && m_changed)
				{
                    Save();
				}

                this.SetCaption();

                // Marks the renamed file to be sent to the controller.
                this.SendToController = true;

                if (this.Project.AppMain.Controller.IsConnected)
                    this.Project.AppMain.Controller.IsProjectSameAsPCProject(); 
			
                this.Project.AppMain.RobotManager.UpdateForceFiles();

                // Notify the simulator of the changed file name.
				this.Project.AppMain.Simulator.RenameForceFile(this.RobotNumber, sOldName, this.FileName);

                // The name change forces a rebuild and is stored by saving the project and
                // workspace files.
                this.Project.RebuildRequired = true;

                this.Project.SaveProjectFile();
                this.Project.SaveProjectWorkspace(false);
			}
		}

		// Restore the file to what is on the disk.
		// Returns false if there are no changes to restore.
		public bool Restore()
		{
            // Nothing to restore when neither the editor nor the robot manager shows the file.
            if (!IsOpen && !IsOpenInRobotManager)
            {
                return false;
            }

            if (beldaNor.Utils.AskYesNo(String.Format(beldaNor.CCaptions.GetCaption(427), m_fileName)) == DialogResult.No)
            {
                return false;
            }

            string filePath = Project.ProjectDir + m_fileName;
            // Reloads through the editor control, so Open must have set m_ctlForceEditor.
            m_ctlForceEditor.LoadFile(filePath);
            Project.AppMain.EnableGUICommand("FileSave", false);
            Project.AppMain.EnableGUICommand("FileRestore", false);
            m_changed = false;
            SetCaption();

            // If in the robot manager, notify it of the change.
            if (this.IsOpenInRobotManager)
                Project.AppMain.RobotManager.ReloadForceFile(null);

            // Always notify the simulator since it keeps copies of all files irrelevant of the File Editor being open or not
            Project.AppMain.Simulator.ReloadForceFile(this.RobotNumber, this.FileName);

            return true;
		}

		// Save the file.
		public bool Save()
		{
			int iResult = 0;
				
            string sCmd = null;
			// With no unsaved change nothing is written and the method returns true.
			if (m_changed)
			{
				// Create a backup file if one already exists.
                if (System.IO.File.Exists(this.Project.ProjectDir + m_fileName))
                {
                    String sSourcePath = this.Project.ProjectDir + m_fileName;
                    System.IO.File.Copy(sSourcePath, sSourcePath + ".bak", true);
                }

                string sDestPath = Project.ProjectDir + m_fileName;
                // Zero means success; any other value is turned into a message through
                // Controller.GetErrorMsg below.
                iResult = m_ctlForceEditor.SaveFile(sDestPath);
				if (iResult == 0)
				{
					Project.AppMain.Security.LogAudit(
						EAuditActions.ChangedForce, FileName);

                    Project.AppMain.EnableGUICommand("FileSave", false);
                    Project.AppMain.EnableGUICommand("FileRestore", false);
					m_changed = false;
                    // Only a changed label makes the project recompile.
                    if (m_labelChanged)
                        Project.ForceRecompile();
					m_labelChanged = false;
                    m_sendToController = true;
                    Project.UpdateParserFCFiles();

					SetCaption();
                    // The controller is updated only when it is connected and holds the same
                    // project as the PC.
                    if ((Project.AppMain.Controller.IsConnected) && (Project.AppMain.Controller.IsProjectSameAsPCProject()))
                    {
                        Project.AppMain.ProjectSync.UpdateForceFile(this, false);
                        if (this.IsOpenInRobotManager)
                        {
                            // Give the RC better positions.
                            sCmd = String.Format("FLoad \"{0}\"", FileName);
                            // iResult now carries the FLoad result, so a failing FLoad makes Save
                            // return false even though the file was written.
                            iResult = Project.AppMain.Controller.ExecSPELCmd(RobotNumber, sCmd, ref sCmd, false, false, false, 5000, false, 0);
                        }
                    }
				}

				// Errors from either SaveFile or FLoad are reported here.
				if (iResult != 0)
				{
					if (iResult != 7021)	// RC compiler displays its own error.
						beldaNor.Utils.MsgBox(Project.AppMain.Controller.GetErrorMsg(iResult));
				}
			}

			return iResult == 0;
		}

		/// <summary>
		/// pointIndex is ignored; showing a point only opens the editor.
		/// </summary>
		public void ShowPoint(int pointIndex)
		{
			Open();
		}

        public void UpdateLanguage()
        {
            // Only an open editor with a control needs its texts and caption refreshed for a new
            // language.
            if(this.IsOpen && m_ctlForceEditor != null)
            {
                m_ctlForceEditor.InitLanguage();
                SetCaption();
            }
        }
		#endregion

		#region IProjectDoc Members

		public virtual void Activate()
		{
			if (IsOpen) m_frmForceEditor.Activate();
		}
		
        /// <summary>
        /// Force files take no part in text search: both paths return false, and the text members
        /// below return empty values or do nothing.
        /// </summary>
        public virtual bool Find(string findText, ref int lineIndex, ref int colIndex, bool onlyIfOpen, bool userFind, bool wholeWord, bool matchCase)
		{
			if (!IsOpen && onlyIfOpen) return false;
            return false;
		}

		public virtual string GetLine(int lineNumber)
		{
            return "";
		}

		public virtual void GetCurrLineCol(ref int lineNumber, ref int colNumber)
		{
		}

		public virtual void GetSelectLinesCols(ref int selStartLine, ref int selStartCol, ref int selEndLine, ref int selEndCol)
		{
		}

		public virtual void Replace(string replaceText)
		{
		}

		public virtual void Unselect()
		{
		}
		
        public virtual int DocIndex
        {
            get
            {
                return this.m_docIndex;
            }
            set
            {
                this.m_docIndex = value;
            }
        }

        /// <summary>
        /// Fixed to ForceFile, independent of the FileType field.
        /// </summary>
        public virtual int DocType
        {
            get
            {
                return (int) ecCore.EFileTypes.ForceFile;
            }
        }

        public virtual string FileName
        {
            get
            {
                return m_fileName;
            }
        }

        public virtual string SelectedText
        {
            get
            {
                return "";
            }
        }

		#endregion

        /// <summary>
        /// Only the editor window gets a caption; a read-only project adds its caption text instead
        /// of the change marker, e.g. "Tool1.frc *" for an edited file.
        /// </summary>
        private void SetCaption()
		{
			if (!IsOpenInRobotManager && IsOpen)
			{
                string sCaption = m_fileName;
                if (Project.ReadOnly)
                    sCaption = sCaption + ' ' + CCaptions.GetCaption(1978);
                else if (m_changed)
                    sCaption = sCaption + " *";

                m_frmForceEditor.Text = sCaption;
            }
		}
	}
}

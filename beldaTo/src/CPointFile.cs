/*
 * Represents one point file of a project: its name, its file under the project directory, its
 * unsaved-edit flags and its saved window geometry. Open either shows the robot manager's points
 * tab or creates a frmPoints window, uses that window's grid as the point editor and loads the
 * file into it. The form's events then set Changed and LabelChanged, and Save or SaveFile clear
 * them after writing the grid back to disk. Save, SaveFile, Restore, Reload and Rename also pass
 * the new file state on to the simulator, robot manager, project sync and parser. Find can search
 * a file that is not open by loading it into an editor created just for the search.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace beldaTo
{
    class CPointFile : IProjectDoc
    {
		/// <summary>
		/// Set by the form when the user declines to save, so the close goes ahead without asking
		/// again; Open resets it to false.
		/// </summary>
		private bool m_canCloseWithoutSave;
		private bool m_changed;
		private int m_docIndex;
		/// <summary>
		/// Window created by Open; it is only used while IsOpen is true.
		/// </summary>
		private frmPoints m_frmPoints;
		/// <summary>
		/// Raw flag only; the IsOpenInRobotManager getter also requires the robot manager to be
		/// visible or the controller to be in teach mode.
		/// </summary>
		private bool m_isOpenInRobotManager;
		private bool m_labelChanged;
		/// <summary>
		/// Grid that holds the points. Open sets it to the form's grid, Find may set it to an
		/// editor of its own, and Close clears it. Load, Save, SaveFile and Restore need it to be
		/// non-null.
		/// </summary>
		private beldaNor.ecPointEditor m_pointEditor;
		private string m_name;
		/// <summary>
		/// Always the name plus ".pts"; it is kept in step by the Name setter and by Rename.
		/// </summary>
		private string m_fileName;
		private bool m_sendToController;
		private bool m_wasOpen;
		public int FileType;
		public bool IsDefault;
		public bool IsNew;
		public bool IsOpen;
		public bool IsRemoved;
		/// <summary>
		/// True while Open sets up the new window, so the form's Move and Resize handlers don't
		/// store the in-between geometry in Window.
		/// </summary>
		public bool Opening;
		public int RobotNumber;
		public DateTime TimeSavedInController;
		public int WinState;
		public CProject Project;
		/// <summary>
		/// Saved window position and size; a zero width or height makes Open use the form's default
		/// size.
		/// </summary>
		public SWindow Window;
		public CPointFile()
		{
			FileType = CFileTypes.ecPoint;
			m_canCloseWithoutSave = false;
			m_docIndex = 0;
			m_labelChanged = false;
			m_pointEditor = null;
			m_isOpenInRobotManager = false;
			m_sendToController = false;
			Opening = false;
			IsDefault = false;
			RobotNumber = 0;
			Window = new SWindow();
			WinState = (int) FormWindowState.Normal;
		}
		public bool CanCloseWithoutSave
		{
			set
			{
				m_canCloseWithoutSave = value;
			}
			get
			{
				return m_canCloseWithoutSave;
			}
		}
        /// <summary>
        /// When the document is open, FileRestore and FileSave are enabled even when the value is
        /// false. The project is marked changed only for true. The caption is refreshed only when
        /// the value actually flips, for example false to true adds " *".
        /// </summary>
        public bool Changed
        {
            set
            {
                bool changedBefore = m_changed;
                m_changed = value;

                if (IsOpen)
                {
                    Project.AppMain.EnableGUICommand("FileRestore", true);
                    Project.AppMain.EnableGUICommand("FileSave", true);

                    if (value)
                    {
                        Project.Changed = true;
                    }

                    if (changedBefore != m_changed)
                    {
                        SetCaption();
                    }
                }
            }
            get
            {
                return m_changed;
            }
        }
        public bool IsOpenInRobotManager
        {
            get
            {
                // Reports the robot manager only while that view can really be showing the points;
                // otherwise callers treat the file as a normal window document.
                if (m_isOpenInRobotManager &&
                    (Project.AppMain.RobotManager.IsVisible() ||
                    Project.AppMain.Controller.OperationMode == CController.EOperationMode.Teach))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                m_isOpenInRobotManager = value;
            }
        }
        public bool LabelChanged
        {
            set
            {
                m_labelChanged = value;
            }
            get
            {
                return m_labelChanged;
            }
        }
        public string Name
        {
            set
            {
                m_name = value;
                // For example, the name "Main" gives the file name "Main.pts".
                m_fileName = value + ".pts";
            }
            get
            {
                return m_name;
            }
        }
		public string Path
		{
			get
			{
				// No separator is inserted, so ProjectDir is expected to end with one; every path
				// in this class is built the same way.
				return Project.ProjectDir + m_fileName;
			}
		}
		public beldaNor.ecPointEditor PointEditor
		{
			set
			{
				m_pointEditor = value;
			}
			get
			{
				return m_pointEditor;
			}
		}
        public bool SendToController
        {
            set
            {
                m_sendToController = value;
            }
            get
            {
                return m_sendToController;
            }
        }
        public bool WasOpen
        {
            set
            {
                m_wasOpen = value;
            }
            get
            {
                // Reports true while the file is open, whatever the stored flag holds.
                return m_wasOpen || IsOpen;
            }
        }
		public virtual int DocIndex
		{
			set
			{
				m_docIndex = value;
			}
			get
			{
				return m_docIndex;
			}
		}
		public virtual int DocType
		{
			get
			{
				return 3;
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
		/// <summary>
		/// The editor reference is dropped even when the file is not open, which also releases an
		/// editor that Find created.
		/// </summary>
		public void Close()
		{
			if (IsOpen)
			{
				m_frmPoints.Close();
				IsOpen = false;
				m_isOpenInRobotManager = false;
			}
			m_pointEditor = null;
		}
		/// <summary>
		/// Both flags are cleared because the grid now matches the file on disk.
		/// </summary>
		public void Load()
		{
			string path = Project.ProjectDir + m_fileName;
			m_pointEditor.LoadFile(path);
			m_changed = false;
			m_labelChanged = false;
		}
        public void Open()
        {
            Size size = new Size();
            Point point = new Point();

            m_canCloseWithoutSave = false;

            // In the robot manager the points are edited on its points tab, so that tab is
            // activated and no window of this class is created.
            if (IsOpenInRobotManager)
            {
                frmRobotManager theForm = Project.AppMain.RobotManager.m_theForm;
                if (null != theForm)
                {
                    theForm.Activate(frmRobotManager.ETabRobotManager.PointsDef);
                }
            }
            else
            {
                if (!IsOpen)
                {
                    string pathName = Project.ProjectDir + m_fileName;
                    // If the file is missing, the user is asked whether to create an empty one.
                    // Answering No leaves without opening; otherwise the loop repeats until the
                    // file exists.
                    if (!File.Exists(pathName))
                    {
                        while (true)
                        {
                            pathName = Project.ProjectDir + m_fileName;
                            if (DialogResult.No ==
                                beldaNor.Utils.AskYesNo(string.Format(
                                beldaNor.CCaptions.GetCaption(455), pathName)))
                            {
                                return;
                            }

                            pathName = Project.ProjectDir + m_fileName;
                            Project.CreateEmptyPointFile(pathName);
                            pathName = Project.ProjectDir + m_fileName;
                            if (File.Exists(pathName))
                            {
                                break;
                            }
                        }
                    }

                    // Opening is set before the form is parented and sized, so its Move and Resize
                    // events don't overwrite Window. IsOpen is set before SetCaption because
                    // SetCaption only writes the caption of an open window.
                    m_frmPoints = new frmPoints();
                    m_frmPoints.PointFile = this;
                    m_frmPoints.AppMain = Project.AppMain;
                    Opening = true;
                    m_frmPoints.MdiParent = Project.AppMain.MainForm;
                    IsOpen = true;
                    SetCaption();
                    beldaNor.ecPointEditor dgPoints = m_frmPoints.dgPoints;
                    m_pointEditor = dgPoints;
                    dgPoints.DisplayMode = 
                        beldaNor.ecPointEditor.EDisplayModes.All;
                    Load();
                    // The stored flag can be cleared because the WasOpen getter now reports true
                    // through IsOpen.
                    m_wasOpen = false;
                    if (Window.Width > 0 && Window.Height > 0)
                    {
                        point = new Point(Window.Left, Window.Top);
                        m_frmPoints.Location = point;
                        // The stored position is used as is, while the stored size is scaled back
                        // with ReverseScaleSize.
                        size = beldaNor.Utils.ReverseScaleSize(Window.Width, Window.Height);
                        m_frmPoints.Size = size;
                    }
                    else
                    {
                        m_frmPoints.SetDefaultSize();
                    }
                    m_frmPoints.WindowState = (FormWindowState)WinState;
                    m_frmPoints.Show();
                    Opening = false;
                    beldaNor.Utils.MyDoEvents();
                }
                else
                {
                    // Already open: a minimized window is restored to the main form's restore
                    // state and then activated.
                    if (m_frmPoints.WindowState == FormWindowState.Minimized)
                    {
                        m_frmPoints.WindowState = Project.AppMain.MdiRestoreState;
                    }
                    Project.AppMain.MainForm.MyActivateMdiChild(m_frmPoints);
                }
            }
        }
		public void Reload()
		{
			// The robot manager reloads its own copy, or an open window reloads its grid from
			// disk. The simulator reloads in every case, even when nothing is shown.
			if (IsOpenInRobotManager)
			{
				Project.AppMain.RobotManager.ReloadPointFile(null);
			}
			else
			{
				if (IsOpen)
				{
					Load();
				}
			}

			Project.AppMain.Simulator.ReloadPointFile(RobotNumber, FileName);
		}
		public void Rename([MarshalAs(UnmanagedType.U1)] bool saveAs)
		{
			string name;
			int dotIndex;
			string newPath;
			frmFileRename frmFileRename = new frmFileRename();
			frmFileRename.AppMain = Project.AppMain;
			if (saveAs)
			{
				frmFileRename.Text = beldaNor.CCaptions.GetCaption(1650);
				frmFileRename.HelpID = EHelpID.FileSaveAs;
			}
			else
			{
				frmFileRename.Text = beldaNor.CCaptions.GetCaption(1986);
				frmFileRename.HelpID = EHelpID.FileRename;
			}
			frmFileRename.lblCurrNameLabel.Text = beldaNor.CCaptions.GetCaption(1989);
			frmFileRename.lblCurrName.Text = m_name;
			frmFileRename.lblNewName.Text = beldaNor.CCaptions.GetCaption(1987);
			frmFileRename.lblExistingFiles.Text = beldaNor.CCaptions.GetCaption(1988);
			ecCore.FillFileList(Project.ProjectDir, "*.pts", frmFileRename.lstFiles);
			frmFileRename.FileExt = ".pts";
			frmFileRename.ShowDialog();

			if (frmFileRename.DialogResult == DialogResult.OK)
			{
				// The old file name is kept so the simulator can be told which file was renamed.
				string fileName = FileName;
				name = frmFileRename.txtNewName.Text;
				
				// Make sure the file name has no '.', otherwise an entered
				// "test.pts" would end up as "test.pts.pts".
				dotIndex = name.IndexOf(".");
				if (dotIndex >= 0)
				{
					name = name.Substring(0, dotIndex);
				}

				newPath = Project.ProjectDir + name + ".pts";
				// File.Copy without the overwrite flag throws if the target already exists. A
				// rename then deletes the original file, while a save-as keeps it.
				File.Copy(Project.ProjectDir + m_fileName, newPath);
				if (!saveAs)
				{
					File.Delete(Project.ProjectDir + m_fileName);
				}
				m_name = name;
				m_fileName = name + ".pts";
				// On save-as the copy holds only the last saved content, so unsaved grid edits are
				// written to the new file name.
				if (saveAs && m_changed)
				{
					Save();
				}
				SetCaption();
				// After a rename, the controller copies, the robot manager list, the simulator and
				// the project file all take the new name, and a rebuild is requested.
				m_sendToController = true;
				if (Project.AppMain.Controller.IsConnected &&
					Project.AppMain.Controller.IsProjectSameAsPCProject())
				{
					Project.AppMain.ProjectSync.UpdateAllPointFiles();
				}
				Project.AppMain.RobotManager.UpdatePointFiles();
				Project.AppMain.Simulator.RenamePointFile(RobotNumber, fileName, FileName);
				Project.RebuildRequired = true;
				Project.SaveProjectFile();
				Project.SaveProjectWorkspace(false);
			}
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Restore()
		{
			// Returns false when there is no open view, or when the user declines to discard the
			// edits.
			if (!IsOpen && !IsOpenInRobotManager)
			{
				return false;
			}
			if (DialogResult.No ==
				beldaNor.Utils.AskYesNo(string.Format(
				beldaNor.CCaptions.GetCaption(427), m_fileName)))
			{
				return false;
			}
			// Validation errors are suppressed while the file is reloaded and the grid redrawn,
			// then switched back on.
			m_pointEditor.NoValidationError = true;
			string path = Project.ProjectDir + m_fileName;
			m_pointEditor.LoadFile(path);
			// The grid now matches the disk, so Save and Restore are disabled.
			Project.AppMain.EnableGUICommand("FileSave", false);
			Project.AppMain.EnableGUICommand("FileRestore", false);
			m_pointEditor.Refresh();
			m_pointEditor.NoValidationError = false;
			m_changed = false;
			SetCaption();

			if (IsOpenInRobotManager)
			{
				Project.AppMain.RobotManager.ReloadPointFile(null);
			}
			Project.AppMain.Simulator.ReloadPointFile(RobotNumber, FileName);
			return true;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Save()
		{
			int errorCode;
			bool result;
			// With no unsaved edits, nothing is written and the result is true.
			if (m_changed)
			{
				string pathName;
				// The existing file is first copied to a backup, overwriting any earlier one; for
				// example "Main.pts" goes to "Main.pts.bak".
				if (File.Exists(Project.ProjectDir + m_fileName))
				{
					string filePath = Project.ProjectDir + m_fileName;
					File.Copy(Project.ProjectDir + m_fileName, filePath + ".bak", true);
				}
				
				if (RobotNumber == 0)
				{
					m_pointEditor.DisplayMode = beldaNor.ecPointEditor.EDisplayModes.All;
				}
				
				pathName = Project.ProjectDir + m_fileName;
				errorCode = m_pointEditor.SaveFile(pathName);
				
				// On success the change is audited, the file commands are disabled and the flags
				// are cleared. A label change forces a recompile, and the parser and, when
				// connected to the same project, the controller are updated.
				if (errorCode == 0)
				{
					Project.AppMain.Security.LogAudit(EAuditActions.ChangedPoints, FileName);
					Project.AppMain.EnableGUICommand("FileSave", false);
					Project.AppMain.EnableGUICommand("FileRestore", false);
					m_changed = false;
					if (m_labelChanged)
					{
						Project.ForceRecompile();
					}
					m_labelChanged = false;
					m_sendToController = true;
					Project.UpdateParserPointFiles();
					SetCaption();
					if (Project.AppMain.Controller.IsConnected &&
						Project.AppMain.Controller.IsProjectSameAsPCProject())
					{
						Project.AppMain.ProjectSync.UpdatePointFile(this, false);
                    }

                    Project.AppMain.ForceGuide.UpdateRobotPoints();
                }
				else
				{
					// Two error codes are passed over without a message box; the result is still
					// false for them.
					if (errorCode != 7021 && errorCode != 10002)
					{
						beldaNor.Utils.MsgBox(Project.AppMain.Controller.GetErrorMsg(errorCode));
					}
				}
				result = errorCode == 0;
			}
			else
			{
				result = true;
			}
			return result;
		}
		/// <summary>
		/// Unlike Save, this writes even when nothing changed, shows no messages and returns the
		/// error code. That code includes the parser update's result. A label change only sets
		/// RebuildRequired, and the GUI commands and caption are left alone.
		/// </summary>
		public int SaveFile()
		{
			if (File.Exists(Project.ProjectDir + m_fileName))
			{
				string filePath = Project.ProjectDir + m_fileName;
				File.Copy(Project.ProjectDir + m_fileName, filePath + ".bak", true);
			}
			string pathName = Project.ProjectDir + m_fileName;
			int errorCode = m_pointEditor.SaveFile(pathName);
			if (errorCode == 0)
			{
				errorCode = Project.UpdateParserPointFiles();
				if (errorCode == 0)
				{
					m_changed = false;
					if (m_labelChanged)
					{
						Project.RebuildRequired = true;
					}
					m_labelChanged = false;
					m_sendToController = true;
					// The simulator's record of changed points for this file is cleared, since the
					// file now holds them.
					Project.AppMain.Simulator.ClearChangedPoints(RobotNumber, FileName);
					if (Project.AppMain.Controller.IsConnected &&
						Project.AppMain.Controller.IsProjectSameAsPCProject())
					{
						Project.AppMain.ProjectSync.UpdatePointFile(this, true);
                    }
				}
			}
			return errorCode;
		}
		/// <summary>
		/// Open makes sure the editor is loaded before the row is selected.
		/// </summary>
		public void ShowPoint(int pointIndex)
		{
			Open();
			m_pointEditor.ActiveRowIndex = pointIndex;
		}
		public void UpdateLanguage()
		{
			if (IsOpen && m_pointEditor != null)
			{
				m_pointEditor.NumberCaption = beldaNor.CCaptions.GetCaption(543);
				m_pointEditor.UpdateLanguage();
				SetCaption();
			}
		}
		public virtual void Activate()
		{
			if (IsOpen)
			{
				m_frmPoints.Activate();
			}
		}
		/// <summary>
		/// Searches points from lineIndex onward and, on a hit, stores the point's index in
		/// lineIndex; colIndex is left unchanged. A file that is not open is searched unless
		/// onlyIfOpen is set. It is loaded once into a separate editor, which is reused on later
		/// calls until Close.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Find(string findText, ref int lineIndex, ref int colIndex, [MarshalAs(UnmanagedType.U1)] bool onlyIfOpen, [MarshalAs(UnmanagedType.U1)] bool userFind, [MarshalAs(UnmanagedType.U1)] bool wholeWord, [MarshalAs(UnmanagedType.U1)] bool matchCase)
		{
			if (!IsOpen)
			{
				if (onlyIfOpen)
				{
					return false;
				}
				if (m_pointEditor == null)
				{
					m_pointEditor = new beldaNor.ecPointEditor();
					m_pointEditor.LoadFile(Path);
				}
			}
			StringComparison comparisonType;
			if (!matchCase)
			{
				comparisonType = StringComparison.OrdinalIgnoreCase;
			}
			else
			{
				comparisonType = StringComparison.Ordinal;
			}
			int i;
			for (i = lineIndex; i < m_pointEditor.NumberOfPoints; i++)
			{
				beldaNor.CRobotPoint point = m_pointEditor[i];
				bool found;
                // For a whole word, the label must equal the text exactly, with case always
                // significant; only the description honours matchCase.
                if (wholeWord)
                {
                    found = point.Label == findText;

                    if (!found)
                    {
                        found = beldaNor.Utils.StringContainsWholeWord(point.Description, findText, matchCase);
				    }
                }
				else
				{
					// Otherwise any substring matches. For example, "pick" finds the label
					// "PickUp" when matchCase is false, but the whole-word search does not.
					found =
						point.Label.IndexOf(findText, 0, comparisonType) >= 0 ||
						point.Description.IndexOf(findText, 0, comparisonType) >= 0;
				}
				if (found)
				{
					lineIndex = i;
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// The text-editing members of the document interface have no meaning for a point grid, so
		/// they return empty values or do nothing.
		/// </summary>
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
		/// <summary>
		/// Only a window of this class gets a caption. An editable file shows " *" when it has
		/// unsaved edits. A read-only project, or a user without the edit right, gets a read-only
		/// suffix instead, and no star.
		/// </summary>
		private void SetCaption()
		{
			if (!IsOpenInRobotManager && IsOpen)
			{
				string caption = m_fileName;
		
				CProject project = Project;
				if (!project.ReadOnly && project.AppMain.Security.UserHasRight(EUserRights.EditPoints, true))
				{
					if (m_changed)
					{
						caption += " *";
					}
				}
				else
				{
					caption += " " + beldaNor.CCaptions.GetCaption(1978);
				}
				m_frmPoints.Text = caption;
			}
		}
    }
}

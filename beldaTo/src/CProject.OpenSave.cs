/*
 * Moves a project between disk, the controller and memory. It reads and writes the project file,
 * the workspace file beside it, the recent-project list in the user registry, and the I/O label,
 * user error and macro files in the project folder. All of these go through CWBCommon as
 * slash-separated keys, and each list is stored as a Count key plus entries numbered from 1. Open
 * resets the project, loads the project file, then the labels, macros and workspace, and only then
 * notifies the other modules and the GUI. Close saves the workspace, closes the documents and
 * resets. Save prompts for or saves each changed document before writing the project and workspace
 * files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using beldaNor;

namespace beldaTo
{
    /// <summary>
    /// CProject: opening, closing and saving the project and the files kept beside it.
    /// </summary>
    internal partial class CProject
    {
        #region open and close

        /// <summary>
        /// A project can be opened when its file exists; a write-protected file opens read-only.
        /// </summary>
        public bool OKtoOpen(string projectFile, ref bool readOnly)
        {
            // An empty path and a nonexistent file both fail with a message naming the path.
            if (string.IsNullOrEmpty(projectFile) || !File.Exists(projectFile))
            {
                Utils.MsgBox(string.Format(CCaptions.GetCaption(1661) + "\n{0}", projectFile), MessageBoxIcon.Exclamation);
                return false;
            }
            // readOnly can only be turned on here, never off, so a caller's request for read-only
            // is kept.
            readOnly = readOnly || ecCore.IsFileReadOnly(projectFile);
            return true;
        }

        public int Open(string projectFile)
        {
            // ProjectFile must be set before Open(bool), which reads it.
            this.ProjectFile = projectFile;
            return this.Open(false);
        }

        /// <summary>
        /// Opens ProjectFile. A temporary project (the copy read from the controller) is read-only
        /// and is not remembered as the last project. Returns 0, or 1 when it cannot be read.
        /// </summary>
        public int Open(bool tempProject)
        {
            if (this.IsOpen)
            {
                // With openingAnother true and updateGUI false, Close leaves the title and
                // explorer alone; this method updates them once the new project is loaded.
                this.Close(true, false);
            }
            // The flag set before this call is captured ahead of Reset and reapplied, ORed with
            // tempProject.
            bool readOnly = this.ReadOnly;
            this.Reset();
            this.ReadOnly = readOnly || tempProject;
            this.m_isTempProject = tempProject;
            // A missing file returns 1 without a message, unlike a file that exists but can't be
            // read.
            if (string.IsNullOrEmpty(this.ProjectFile) || !File.Exists(this.ProjectFile))
            {
                return 1;
            }
            Utils.SetCursor(Cursors.WaitCursor);
            FileInfo info = new FileInfo(this.ProjectFile);
            // In the form the project dialogs build a folder: their drive (the one the install
            // folder hangs from), then backslashes.
            string dir = info.DirectoryName;
            // The folder keeps the install drive's own spelling when it lies on that drive. For
            // example, were AppDrive "D:\" and the folder "d:\Work/Cell1", drive becomes "D:\" and
            // ProjectDir becomes "D:\" + "Work\Cell1" + "\" = "D:\Work\Cell1\". ProjectDir always
            // ends with a backslash, which the workspace, label, user error and macro paths rely
            // on.
            string drive = dir.StartsWith(ecCore.AppDrive, StringComparison.OrdinalIgnoreCase) ? ecCore.AppDrive : Path.GetPathRoot(dir);
            this.ProjectDir = drive + dir.Substring(drive.Length).Replace('/', '\\') + "\\";
            this.Name = Path.GetFileNameWithoutExtension(this.ProjectFile);
            // Drive comes from the full path, not from the install-drive test above.
            this.Drive = Path.GetPathRoot(info.FullName);
            if (!this.LoadProjectFile())
            {
                Utils.SetCursor(Cursors.Default);
                Utils.MsgBox(string.Format(CCaptions.GetCaption(1359) + "\n{0}", this.ProjectFile), MessageBoxIcon.Exclamation);
                return 1;
            }
            // IsOpen must be true before LoadMacros, which returns early for a closed project.
            this.IsOpen = true;
            this.UpdateProjectDocList();
            int errorCode = 0;
            // Labels and macros come from files in ProjectDir, so these calls follow
            // LoadProjectFile and the path set above.
            this.LoadIOLabels(ref errorCode);
            this.LoadMacros();
            // Runs after LoadProjectFile because it matches workspace entries against the file
            // lists just read; it also sets the WasOpen flags that ReopenDocuments uses.
            this.LoadProjectWorkspace();
            this.RestoreParser();
            // A controller copy is kept out of the recent list and isn't stored as the last
            // project.
            if (!tempProject)
            {
                this.LastProject = this.ProjectFile;
                this.AddRecentProject(this.ProjectFile);
                this.SaveProjectRegistry();
            }
            // Cleared at the end, so a freshly opened project counts as unchanged whatever the
            // loading steps did.
            this.m_changed = false;
            this.AppMain.Security.LogAudit(EAuditActions.OpenedProject, this.ProjectFile);
            this.AppMain.Simulator.OpenProject();
            this.AppMain.VisionGuide.OpenProject();
            this.AppMain.ForceGuide.OpenProject();
            this.AppMain.GUIBuilder.OpenProject();
            this.AppMain.PartFeeding.OpenProject();
            if (this.AppMain.Controller.IsConnected)
            {
                this.AppMain.Controller.UpdateProjectStatus();
            }
            // Without a main form there are no GUI updates, but the project is still fully open.
            if (this.AppMain.MainForm != null)
            {
                this.AppMain.SetRunGUI(false);
                // the project commands SetNoProject turned off
                this.AppMain.SetPlaybackGUI(false);
                this.AppMain.EnableGUICommand("FileOpen", true);
                this.AppMain.EnableGUICommand("EditFind", true);
                this.AppMain.EnableGUICommand("ProjectExport", true);
                this.AppMain.UpdateMainTitle();
                this.AppMain.MainForm.UpdateProjectExplorer();
                // The build command is offered when the saved project wasn't marked BuildComplete.
                this.AppMain.EnableProjectBuild(!this.BuildComplete);
                // Done last, once the explorer and commands are ready.
                this.ReopenDocuments();
            }
            Utils.SetCursor(Cursors.Default);
            return 0;
        }

        /// <summary>
        /// Reads the controller's project into the temporary folder and opens it read-only, so
        /// the PC can compare it with the controller later.
        /// </summary>
        public void OpenTempFromController()
        {
            string name = "";
            string guid = "";
            this.AppMain.Controller.GetProjectNameAndGUID(ref name, ref guid);
            // An empty name means the controller reports no project, so nothing is opened.
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            // For a controller project named "Cell1" the folder is the temp path plus "Cell1", and
            // the project file lands in it as "Cell1" + PROJECT_EXT.
            string dir = Utils.AppendBackslash(ecCore.AppTempPath) + name;
            ecCore.CreatePath(dir);
            // Nothing else is fetched if the project file itself can't be exported.
            if (this.AppMain.Controller.ExportProjectFile(name + PROJECT_EXT, dir) != 0)
            {
                return;
            }
            this.ProjectFile = dir + "\\" + name + PROJECT_EXT;
            CWBCommon wb = new CWBCommon();
            // The exported project file lists the program, include, point and force files; each
            // one is fetched into the same folder.
            if (wb.EnvOpenFile(this.ProjectFile))
            {
                foreach (string fileName in ReadFileNames(wb))
                {
                    this.AppMain.Controller.ExportProjectFile(fileName, dir);
                }
                wb.EnvCloseFile();
            }
            // Opened as a temporary project: read-only, with no workspace save on close and no
            // recent-list entry.
            this.Open(true);
        }

        /// <summary>
        /// Closes the project. openingAnother keeps the explorer and title for the project about
        /// to open; updateGUI switches the main window to "no project".
        /// </summary>
        public void Close(bool openingAnother, bool updateGUI)
        {
            if (!this.IsOpen)
            {
                return;
            }
            // A temporary controller copy never writes its workspace file on close.
            if (!this.m_isTempProject)
            {
                this.SaveProjectWorkspace(false);
            }
            foreach (IProjectDoc doc in this.AllFiles())
            {
                // Each document gets CanCloseWithoutSave before its Close, the same flag that
                // Save's No answer sets.
                this.CloseDocument(doc);
            }
            if (this.AppMain.UserErrorEditor != null)
            {
                this.AppMain.UserErrorEditor.CanCloseWithoutSave = true;
                this.AppMain.UserErrorEditor.Close();
            }
            if (this.AppMain.MacroWindow != null)
            {
                this.AppMain.MacroWindow.Close(true);
            }
            this.AppMain.Simulator.CloseProject();
            this.AppMain.VisionGuide.CloseProject();
            this.AppMain.ForceGuide.CloseProject();
            // Breakpoints were written to the workspace above, so clearing them here loses nothing
            // that the next Open wouldn't reload.
            this.Breakpoints.BreakpointData.Clear();
            this.Reset();
            // ReadOnly is cleared so the next Open starts only from the flag its caller sets.
            this.ReadOnly = false;
            // updateGUI switches to the no-project state; otherwise only the title is refreshed,
            // and only when no other project is opening and the application isn't ending.
            if (updateGUI && this.AppMain.MainForm != null)
            {
                this.AppMain.SetNoProject();
                this.AppMain.UpdateMainTitle();
                this.AppMain.MainForm.UpdateProjectExplorer();
                this.AppMain.EnableProjectBuild(false);
            }
            else if (!openingAnother && this.AppMain.MainForm != null && !this.AppMain.EndingApplication)
            {
                this.AppMain.UpdateMainTitle();
            }
        }

        private void CloseDocument(IProjectDoc doc)
        {
            // Only source editors, point files and force files are closed; any other IProjectDoc
            // is left as it is.
            if (doc is CSourceEditor)
            {
                ((CSourceEditor)doc).CanCloseWithoutSave = true;
                ((CSourceEditor)doc).Close();
            }
            else if (doc is CPointFile)
            {
                ((CPointFile)doc).CanCloseWithoutSave = true;
                ((CPointFile)doc).Close();
            }
            else if (doc is CForceFile)
            {
                ((CForceFile)doc).CanCloseWithoutSave = true;
                ((CForceFile)doc).Close();
            }
        }

        /// <summary>Opens again the documents that were open when the project was last closed.</summary>
        private void ReopenDocuments()
        {
            // WasOpen comes from the workspace; force files aren't stored there, so they never
            // reopen.
            foreach (CProgramFile f in this.ProgramFiles)
            {
                if (f.WasOpen) f.Open();
            }
            foreach (CIncludeFile f in this.IncludeFiles)
            {
                if (f.WasOpen) f.Open();
            }
            foreach (CPointFile f in this.PointFiles)
            {
                if (f.WasOpen) f.Open();
            }
        }

        /// <summary>
        /// Saves the project. With noPrompt every changed file is saved; otherwise the user is
        /// asked for each changed file, and Cancel stops and returns false.
        /// </summary>
        public bool Save(bool noPrompt)
        {
            // Having nothing to save counts as success, and so does a read-only project, whose
            // files are never written.
            if (!this.IsOpen)
            {
                return true;
            }
            if (this.ReadOnly)
            {
                return true;
            }
            // The document types are walked in turn; a Cancel or a failed save returns false
            // before any later file, the modules or the project file are saved.
            foreach (CProgramFile f in this.ProgramFiles)
            {
                if (f.Changed && !this.SaveDocument(f.FileName, noPrompt, delegate { return f.Save(); }, delegate { f.CanCloseWithoutSave = true; })) return false;
            }
            foreach (CIncludeFile f in this.IncludeFiles)
            {
                if (f.Changed && !this.SaveDocument(f.FileName, noPrompt, delegate { return f.Save(); }, delegate { f.CanCloseWithoutSave = true; })) return false;
            }
            foreach (CPointFile f in this.PointFiles)
            {
                if (f.Changed && !this.SaveDocument(f.FileName, noPrompt, delegate { return f.Save(); }, delegate { f.CanCloseWithoutSave = true; })) return false;
            }
            foreach (CForceFile f in this.ForceFiles)
            {
                if (f.Changed && !this.SaveDocument(f.FileName, noPrompt, delegate { return f.Save(); }, delegate { f.CanCloseWithoutSave = true; })) return false;
            }
            // User errors are saved only when they changed and the editor exists; the result
            // doesn't affect the return value.
            if (this.UserErrorsChanged && this.AppMain.UserErrorEditor != null)
            {
                this.AppMain.UserErrorEditor.Save();
            }
            this.AppMain.VisionGuide.SaveProject();
            this.AppMain.GUIBuilder.SaveProject();
            this.AppMain.ForceGuide.SaveProject();
            this.AppMain.Simulator.SaveProject();
            // The project file is written after the documents and modules, and its result alone
            // decides the return value from here on.
            bool ok = this.SaveProjectFile();
            this.SaveProjectWorkspace(false);
            this.AppMain.UpdateSaveAllButtons();
            return ok;
        }

        /// <summary>
        /// Callbacks that SaveDocument uses to save or discard the one document it asks about.
        /// </summary>
        private delegate bool SaveAction();
        private delegate void DiscardAction();

        private bool SaveDocument(string fileName, bool noPrompt, SaveAction save, DiscardAction discard)
        {
            if (!noPrompt)
            {
                DialogResult result = Utils.AskYesNoCancel(string.Format(CCaptions.GetCaption(426), fileName));
                if (result == DialogResult.Cancel)
                {
                    // Cancel calls ClearCloseWithoutSave and returns false, which ends Save at
                    // once.
                    this.ClearCloseWithoutSave();
                    return false;
                }
                if (result == DialogResult.No)
                {
                    // No marks the document with CanCloseWithoutSave instead of saving it, and
                    // Save carries on with the next file.
                    discard();
                    return true;
                }
            }
            // Also reached when noPrompt is set; a failed save returns false and stops Save just
            // as Cancel does.
            return save();
        }

        #endregion

        #region project file

        /// <summary>
        /// Gathers every listed file name from the four groups in group order and skips blank
        /// names; the keys run ProgramFileCount, ProgramFile1/Name, ProgramFile2/Name and so on.
        /// </summary>
        private static List<string> ReadFileNames(CWBCommon wb)
        {
            List<string> names = new List<string>();
            string[] groups = { "ProgramFile", "IncludeFile", "PointFile", "ForceFile" };
            foreach (string group in groups)
            {
                int count = wb.EnvGetValue(group + "Count", 0);
                for (int i = 1; i <= count; i++)
                {
                    string name = "";
                    wb.EnvGetValue(group + i.ToString() + "/Name", "", ref name);
                    if (name != "")
                    {
                        names.Add(name);
                    }
                }
            }
            return names;
        }

        private static string GetString(CWBCommon wb, string key, string defValue)
        {
            // value starts as defValue and falls back to it if the read leaves null, so callers
            // never get null.
            string value = defValue;
            wb.EnvGetValue(key, defValue, ref value);
            return value ?? defValue;
        }

        /// <summary>
        /// Reads the project file (name.sprj): file lists, properties, operator and run window
        /// settings.
        /// </summary>
        private bool LoadProjectFile()
        {
            CWBCommon wb = new CWBCommon();
            // Returns false only when the file can't be opened; a missing key just takes its
            // default.
            if (!wb.EnvOpenFile(this.ProjectFile))
            {
                return false;
            }
            this.Version = GetString(wb, "Version", "");
            this.Description = GetString(wb, "Description", "");
            this.Notes = GetString(wb, "Notes", "");
            this.Created = GetString(wb, "Created", "");
            this.LastModified = GetString(wb, "LastModified", "");
            this.GUID = GetString(wb, "GUID", "");
            // A project without a GUID gets a new one, which is written at the next
            // SaveProjectFile.
            if (this.GUID == "")
            {
                this.GUID = Guid.NewGuid().ToString();
            }
            this.ParserEmulationVersion = GetString(wb, "ParserEmulationVersion", "");
            this.StrictCompile = wb.EnvGetValue("StrictCompile", false);
            this.GlobalsDeclaredEachFile = wb.EnvGetValue("GlobalsDeclaredEachFile", false);
            this.AllowDefaultEncryptionPassword = wb.EnvGetValue("AllowDefaultEncryptionPassword", false);
            this.BuildComplete = wb.EnvGetValue("BuildComplete", false);
            // A project saved as built needs no rebuild; both flags follow the saved
            // BuildComplete.
            this.FirstBuildComplete = this.BuildComplete;
            this.RebuildRequired = !this.BuildComplete;

            // Entries are numbered from 1, so a stored count of 3 reads ProgramFile1/ through
            // ProgramFile3/; a missing count reads none.
            int count = wb.EnvGetValue("ProgramFileCount", 0);
            for (int i = 1; i <= count; i++)
            {
                string key = "ProgramFile" + i.ToString() + "/";
                CProgramFile f = new CProgramFile();
                f.Project = this;
                // The extension is stripped from the stored name before it is kept.
                f.Name = ecCore.StripFileExtension(GetString(wb, key + "Name", ""));
                f.IsEncrypted = wb.EnvGetValue(key + "Encrypted", false);
                f.StoreInController = wb.EnvGetValue(key + "StoreInController", false);
                this.ProgramFiles.Add(f);
            }
            count = wb.EnvGetValue("IncludeFileCount", 0);
            for (int i = 1; i <= count; i++)
            {
                string key = "IncludeFile" + i.ToString() + "/";
                CIncludeFile f = new CIncludeFile();
                f.Project = this;
                f.Name = ecCore.StripFileExtension(GetString(wb, key + "Name", ""));
                f.IsEncrypted = wb.EnvGetValue(key + "Encrypted", false);
                f.StoreInController = wb.EnvGetValue(key + "StoreInController", false);
                this.IncludeFiles.Add(f);
            }
            count = wb.EnvGetValue("PointFileCount", 0);
            for (int i = 1; i <= count; i++)
            {
                string key = "PointFile" + i.ToString() + "/";
                CPointFile f = new CPointFile();
                f.Project = this;
                f.Name = ecCore.StripFileExtension(GetString(wb, key + "Name", ""));
                f.RobotNumber = wb.EnvGetValue(key + "Robot", 0);
                f.IsDefault = wb.EnvGetValue(key + "Default", false);
                this.PointFiles.Add(f);
            }
            count = wb.EnvGetValue("ForceFileCount", 0);
            for (int i = 1; i <= count; i++)
            {
                string key = "ForceFile" + i.ToString() + "/";
                CForceFile f = new CForceFile();
                f.Project = this;
                f.Name = ecCore.StripFileExtension(GetString(wb, key + "Name", ""));
                f.RobotNumber = wb.EnvGetValue(key + "Robot", 0);
                this.ForceFiles.Add(f);
            }

            // Operator window
            SOprWinSettings opr = this.OprWinSettings;
            opr.Title = GetString(wb, "OprWin/Title", "");
            opr.WinState = wb.EnvGetValue("OprWin/WinState", 0);
            // Font and pause settings keep their current values when absent, while the other flags
            // default to false.
            opr.Font.Name = GetString(wb, "OprWin/FontName", opr.Font.Name);
            opr.Font.Size = wb.EnvGetValue("OprWin/FontSize", opr.Font.Size);
            opr.Font.Bold = wb.EnvGetValue("OprWin/FontBold", opr.Font.Bold);
            opr.PauseContButtons = wb.EnvGetValue("OprWin/PauseContButtons", opr.PauseContButtons);
            opr.RobotMgrButton = wb.EnvGetValue("OprWin/RobotMgrButton", false);
            opr.IOMonitorButton = wb.EnvGetValue("OprWin/IOMonitorButton", false);
            opr.SysHistButton = wb.EnvGetValue("OprWin/SysHistButton", false);
            opr.SimulatorButton = wb.EnvGetValue("OprWin/SimulatorButton", false);
            opr.ConfigVideoButton = wb.EnvGetValue("OprWin/ConfigVideoButton", false);
            opr.DisplayVision = wb.EnvGetValue("OprWin/DisplayVision", false);
            // The number of program slots comes from the Programs array, not from the file; stored
            // entries beyond it are ignored.
            for (int i = 0; i < opr.Programs.Length; i++)
            {
                string key = "OprWin/Program" + (i + 1).ToString() + "/";
                opr.Programs[i].Name = GetString(wb, key + "Name", opr.Programs[i].Name);
                opr.Programs[i].Enabled = wb.EnvGetValue(key + "Enabled", opr.Programs[i].Enabled);
            }
            // Both display counts default to 1.
            opr.NumOfDisplays = wb.EnvGetValue("OprWin/NumOfDisplays", 1);
            LoadDisplays(wb, "OprWin/", opr.Displays);
            this.RunWindow.NumOfDisplays = wb.EnvGetValue("RunWindow/NumOfDisplays", 1);
            LoadDisplays(wb, "RunWindow/", this.RunWindow.Displays);

            // Tab keys are numbered from 0, unlike the other numbered keys.
            for (int i = 0; i < this.OprRobotMgr.Tabs.Length; i++)
            {
                this.OprRobotMgr.Tabs[i] = wb.EnvGetValue("OprRobotMgr/Tab" + i.ToString(), false);
            }
            this.OprRobotMgr.AllowReset = wb.EnvGetValue("OprRobotMgr/AllowReset", false);
            this.OprRobotMgr.AllowSFree = wb.EnvGetValue("OprRobotMgr/AllowSFree", false);
            this.OprRobotMgr.AllowHome = wb.EnvGetValue("OprRobotMgr/AllowHome", false);
            this.OprRobotMgr.AllowTeach = wb.EnvGetValue("OprRobotMgr/AllowTeach", false);
            this.OprRobotMgr.TeachDefinedOnly = wb.EnvGetValue("OprRobotMgr/TeachDefinedOnly", false);
            this.OprRobotMgr.PromptNewPointInfo = wb.EnvGetValue("OprRobotMgr/PromptNewPointInfo", false);
            this.OprRobotMgr.AllowMotionCmds = wb.EnvGetValue("OprRobotMgr/AllowMotionCmds", false);
            this.OprRobotMgr.AllowEditPoints = wb.EnvGetValue("OprRobotMgr/AllowEditPoints", false);
            this.OprRobotMgr.AllowDeletePoints = wb.EnvGetValue("OprRobotMgr/AllowDeletePoints", false);
            for (int i = 0; i < this.OprIOMonitor.Tabs.Length; i++)
            {
                this.OprIOMonitor.Tabs[i] = wb.EnvGetValue("OprIOMonitor/Tab" + i.ToString(), false);
            }
            this.OprIOMonitor.AllowChangeOutputs = wb.EnvGetValue("OprIOMonitor/AllowChangeOutputs", false);

            for (int i = 0; i < this.IOCustomViews.Length; i++)
            {
                string key = "IOCustomView" + (i + 1).ToString() + "/";
                SIOCustomView view = this.IOCustomViews[i];
                view.Name = GetString(wb, key + "Name", "");
                view.Visible = wb.EnvGetValue(key + "Visible", false);
                // The row array is sized from RowCount, so a missing count gives a view with no
                // rows.
                view.Rows = new SIOCustomView.SRow[wb.EnvGetValue(key + "RowCount", 0)];
                for (int r = 0; r < view.Rows.Length; r++)
                {
                    // Row keys are numbered from 1: row index 0 reads IOCustomView1/Row1/Group.
                    view.Rows[r].ioGroup = wb.EnvGetValue(key + "Row" + (r + 1).ToString() + "/Group", 0);
                    view.Rows[r].port = wb.EnvGetValue(key + "Row" + (r + 1).ToString() + "/Port", 0);
                }
            }
            wb.EnvCloseFile();
            return true;
        }

        private static void LoadDisplays(CWBCommon wb, string prefix, List<SVideoDisplay> displays)
        {
            // Only displays already in the list are read; the file never changes the list's
            // length.
            for (int i = 0; i < displays.Count; i++)
            {
                string key = prefix + "Display" + (i + 1).ToString() + "/";
                SVideoDisplay d = displays[i];
                d.Camera = wb.EnvGetValue(key + "Camera", d.Camera);
                // -1 marks a missing count, and the display then keeps its current sequences; a
                // stored 0 empties them.
                int count = wb.EnvGetValue(key + "SequenceCount", -1);
                if (count >= 0)
                {
                    d.Sequences.Clear();
                    for (int j = 1; j <= count; j++)
                    {
                        d.Sequences.Add(wb.EnvGetValue(key + "Sequence" + j.ToString(), 0));
                    }
                }
            }
        }

        private static void SaveDisplays(CWBCommon wb, string prefix, List<SVideoDisplay> displays)
        {
            // SequenceCount is always written, even when it is 0, so LoadDisplays replaces the
            // sequences on the next read.
            for (int i = 0; i < displays.Count; i++)
            {
                string key = prefix + "Display" + (i + 1).ToString() + "/";
                SVideoDisplay d = displays[i];
                wb.EnvSetValue(key + "Camera", d.Camera);
                wb.EnvSetValue(key + "SequenceCount", d.Sequences.Count);
                for (int j = 0; j < d.Sequences.Count; j++)
                {
                    wb.EnvSetValue(key + "Sequence" + (j + 1).ToString(), d.Sequences[j]);
                }
            }
        }

        /// <summary>Writes the project file (name.sprj). Returns false when it cannot be written.</summary>
        public bool SaveProjectFile()
        {
            // Returns true when no project is open and false for an open read-only project;
            // neither case writes anything.
            if (!this.IsOpen || this.ReadOnly)
            {
                return !this.IsOpen;
            }
            // The data goes to ProjectFile + ".tmp" first, and the real file is replaced only
            // after a successful flush, so a failed write leaves the previous project file as it
            // was.
            string temp = this.ProjectFile + ".tmp";
            if (File.Exists(temp))
            {
                File.Delete(temp);
            }
            CWBCommon wb = new CWBCommon();
            if (!wb.EnvOpenFile(temp))
            {
                Utils.MsgBox(string.Format(CCaptions.GetCaption(953) + "\n{0}", this.ProjectFile), MessageBoxIcon.Exclamation);
                return false;
            }
            // Created is stamped only on the first save; LastModified is stamped on every save.
            if (this.Created == "")
            {
                this.Created = DateTime.Now.ToString();
            }
            this.LastModified = DateTime.Now.ToString();
            wb.EnvSetValue("RCVersion", ecCore.Version);
            wb.EnvSetValue("Version", this.Version);
            wb.EnvSetValue("Description", this.Description);
            wb.EnvSetValue("Notes", this.Notes);
            wb.EnvSetValue("Created", this.Created);
            wb.EnvSetValue("LastModified", this.LastModified);
            wb.EnvSetValue("GUID", this.GUID);
            wb.EnvSetValue("ParserEmulationVersion", this.ParserEmulationVersion);
            wb.EnvSetValue("StrictCompile", this.StrictCompile);
            wb.EnvSetValue("GlobalsDeclaredEachFile", this.GlobalsDeclaredEachFile);
            wb.EnvSetValue("AllowDefaultEncryptionPassword", this.AllowDefaultEncryptionPassword);
            wb.EnvSetValue("BuildComplete", this.BuildComplete);

            // Each list writes its count before its entries, matching the layout numbered from 1
            // that LoadProjectFile reads.
            wb.EnvSetValue("ProgramFileCount", this.ProgramFiles.Count);
            for (int i = 0; i < this.ProgramFiles.Count; i++)
            {
                string key = "ProgramFile" + (i + 1).ToString() + "/";
                wb.EnvSetValue(key + "Name", this.ProgramFiles[i].FileName);
                wb.EnvSetValue(key + "Encrypted", this.ProgramFiles[i].IsEncrypted);
                wb.EnvSetValue(key + "StoreInController", this.ProgramFiles[i].StoreInController);
            }
            wb.EnvSetValue("IncludeFileCount", this.IncludeFiles.Count);
            for (int i = 0; i < this.IncludeFiles.Count; i++)
            {
                string key = "IncludeFile" + (i + 1).ToString() + "/";
                wb.EnvSetValue(key + "Name", this.IncludeFiles[i].FileName);
                wb.EnvSetValue(key + "Encrypted", this.IncludeFiles[i].IsEncrypted);
                wb.EnvSetValue(key + "StoreInController", this.IncludeFiles[i].StoreInController);
            }
            wb.EnvSetValue("PointFileCount", this.PointFiles.Count);
            for (int i = 0; i < this.PointFiles.Count; i++)
            {
                string key = "PointFile" + (i + 1).ToString() + "/";
                wb.EnvSetValue(key + "Name", this.PointFiles[i].FileName);
                wb.EnvSetValue(key + "Robot", this.PointFiles[i].RobotNumber);
                wb.EnvSetValue(key + "Default", this.PointFiles[i].IsDefault);
            }
            wb.EnvSetValue("ForceFileCount", this.ForceFiles.Count);
            for (int i = 0; i < this.ForceFiles.Count; i++)
            {
                string key = "ForceFile" + (i + 1).ToString() + "/";
                wb.EnvSetValue(key + "Name", this.ForceFiles[i].FileName);
                wb.EnvSetValue(key + "Robot", this.ForceFiles[i].RobotNumber);
            }

            SOprWinSettings opr = this.OprWinSettings;
            wb.EnvSetValue("OprWin/Title", opr.Title);
            wb.EnvSetValue("OprWin/WinState", opr.WinState);
            wb.EnvSetValue("OprWin/FontName", opr.Font.Name);
            wb.EnvSetValue("OprWin/FontSize", opr.Font.Size);
            wb.EnvSetValue("OprWin/FontBold", opr.Font.Bold);
            wb.EnvSetValue("OprWin/PauseContButtons", opr.PauseContButtons);
            wb.EnvSetValue("OprWin/RobotMgrButton", opr.RobotMgrButton);
            wb.EnvSetValue("OprWin/IOMonitorButton", opr.IOMonitorButton);
            wb.EnvSetValue("OprWin/SysHistButton", opr.SysHistButton);
            wb.EnvSetValue("OprWin/SimulatorButton", opr.SimulatorButton);
            wb.EnvSetValue("OprWin/ConfigVideoButton", opr.ConfigVideoButton);
            wb.EnvSetValue("OprWin/DisplayVision", opr.DisplayVision);
            for (int i = 0; i < opr.Programs.Length; i++)
            {
                string key = "OprWin/Program" + (i + 1).ToString() + "/";
                wb.EnvSetValue(key + "Name", opr.Programs[i].Name ?? "");
                wb.EnvSetValue(key + "Enabled", opr.Programs[i].Enabled);
            }
            wb.EnvSetValue("OprWin/NumOfDisplays", opr.NumOfDisplays);
            SaveDisplays(wb, "OprWin/", opr.Displays);
            wb.EnvSetValue("RunWindow/NumOfDisplays", this.RunWindow.NumOfDisplays);
            SaveDisplays(wb, "RunWindow/", this.RunWindow.Displays);

            // Tab keys are numbered from 0 here as well, matching the load.
            for (int i = 0; i < this.OprRobotMgr.Tabs.Length; i++)
            {
                wb.EnvSetValue("OprRobotMgr/Tab" + i.ToString(), this.OprRobotMgr.Tabs[i]);
            }
            wb.EnvSetValue("OprRobotMgr/AllowReset", this.OprRobotMgr.AllowReset);
            wb.EnvSetValue("OprRobotMgr/AllowSFree", this.OprRobotMgr.AllowSFree);
            wb.EnvSetValue("OprRobotMgr/AllowHome", this.OprRobotMgr.AllowHome);
            wb.EnvSetValue("OprRobotMgr/AllowTeach", this.OprRobotMgr.AllowTeach);
            wb.EnvSetValue("OprRobotMgr/TeachDefinedOnly", this.OprRobotMgr.TeachDefinedOnly);
            wb.EnvSetValue("OprRobotMgr/PromptNewPointInfo", this.OprRobotMgr.PromptNewPointInfo);
            wb.EnvSetValue("OprRobotMgr/AllowMotionCmds", this.OprRobotMgr.AllowMotionCmds);
            wb.EnvSetValue("OprRobotMgr/AllowEditPoints", this.OprRobotMgr.AllowEditPoints);
            wb.EnvSetValue("OprRobotMgr/AllowDeletePoints", this.OprRobotMgr.AllowDeletePoints);
            for (int i = 0; i < this.OprIOMonitor.Tabs.Length; i++)
            {
                wb.EnvSetValue("OprIOMonitor/Tab" + i.ToString(), this.OprIOMonitor.Tabs[i]);
            }
            wb.EnvSetValue("OprIOMonitor/AllowChangeOutputs", this.OprIOMonitor.AllowChangeOutputs);

            for (int i = 0; i < this.IOCustomViews.Length; i++)
            {
                string key = "IOCustomView" + (i + 1).ToString() + "/";
                SIOCustomView view = this.IOCustomViews[i];
                wb.EnvSetValue(key + "Name", view.Name);
                wb.EnvSetValue(key + "Visible", view.Visible);
                wb.EnvSetValue(key + "RowCount", view.Rows.Length);
                for (int r = 0; r < view.Rows.Length; r++)
                {
                    wb.EnvSetValue(key + "Row" + (r + 1).ToString() + "/Group", view.Rows[r].ioGroup);
                    wb.EnvSetValue(key + "Row" + (r + 1).ToString() + "/Port", view.Rows[r].port);
                }
            }
            // m_changed is cleared only when the flushed data has reached ProjectFile.
            bool ok = wb.EnvFlushFile();
            wb.EnvCloseFile();
            if (ok)
            {
                // Overwrites ProjectFile with the temp copy, then removes the temp file.
                File.Copy(temp, this.ProjectFile, true);
                File.Delete(temp);
                this.m_changed = false;
            }
            return ok;
        }

        #endregion

        #region workspace

        private static void ReadWindow(CWBCommon wb, string key, SWindow window)
        {
            // Missing keys give a closed window at 0,0 with zero size and WinState 0, which is
            // FormWindowState.Normal.
            window.Opened = wb.EnvGetValue(key + "Opened", false);
            window.Left = wb.EnvGetValue(key + "Left", 0);
            window.Top = wb.EnvGetValue(key + "Top", 0);
            window.Width = wb.EnvGetValue(key + "Width", 0);
            window.Height = wb.EnvGetValue(key + "Height", 0);
            window.WinState = (FormWindowState)wb.EnvGetValue(key + "WinState", 0);
        }

        private static void WriteWindow(CWBCommon wb, string key, SWindow window)
        {
            wb.EnvSetValue(key + "Opened", window.Opened);
            wb.EnvSetValue(key + "Left", window.Left);
            wb.EnvSetValue(key + "Top", window.Top);
            wb.EnvSetValue(key + "Width", window.Width);
            wb.EnvSetValue(key + "Height", window.Height);
            wb.EnvSetValue(key + "WinState", (int)window.WinState);
        }

        private static void ReadSplitWindow(CWBCommon wb, string key, SSplitWindow window)
        {
            ReadWindow(wb, key, window.Window);
            // The number of splitters read comes from the SplitterDistances array; ShowFlowChart
            // keeps its current value when absent.
            for (int i = 0; i < window.SplitterDistances.Length; i++)
            {
                window.SplitterDistances[i] = wb.EnvGetValue(key + "Splitter" + i.ToString(), 0);
            }
            window.SelectedTab = wb.EnvGetValue(key + "SelectedTab", 0);
            window.ShowFlowChart = wb.EnvGetValue(key + "ShowFlowChart", window.ShowFlowChart);
        }

        private static void WriteSplitWindow(CWBCommon wb, string key, SSplitWindow window)
        {
            WriteWindow(wb, key, window.Window);
            for (int i = 0; i < window.SplitterDistances.Length; i++)
            {
                wb.EnvSetValue(key + "Splitter" + i.ToString(), window.SplitterDistances[i]);
            }
            wb.EnvSetValue(key + "SelectedTab", window.SelectedTab);
            wb.EnvSetValue(key + "ShowFlowChart", window.ShowFlowChart);
        }

        private string WorkspaceFile
        {
            // ProjectDir ends with a backslash, so this is the project name plus WORKSPACE_EXT
            // inside the project folder.
            get { return this.ProjectDir + this.Name + WORKSPACE_EXT; }
        }

        /// <summary>
        /// Reads the workspace file: which documents were open and where, the tool windows,
        /// the explorer nodes and the breakpoints.
        /// </summary>
        private void LoadProjectWorkspace()
        {
            CWBCommon wb = new CWBCommon();
            // Without a workspace file every window keeps its defaults and no document is
            // reopened.
            if (!File.Exists(this.WorkspaceFile) || !wb.EnvOpenFile(this.WorkspaceFile))
            {
                return;
            }
            int count = wb.EnvGetValue("ProgramFileCount", 0);
            for (int i = 1; i <= count; i++)
            {
                string key = "ProgramFile" + i.ToString() + "/";
                // Entries are matched to project files by name, ignoring case; an entry whose file
                // is no longer in the project is skipped.
                CSourceEditor f = this.ProgramFiles.Find(p => string.Compare(p.FileName, GetString(wb, key + "Name", ""), true) == 0);
                if (f != null) ReadDocWindow(wb, key, f);
            }
            count = wb.EnvGetValue("IncludeFileCount", 0);
            for (int i = 1; i <= count; i++)
            {
                string key = "IncludeFile" + i.ToString() + "/";
                CSourceEditor f = this.IncludeFiles.Find(p => string.Compare(p.FileName, GetString(wb, key + "Name", ""), true) == 0);
                if (f != null) ReadDocWindow(wb, key, f);
            }
            count = wb.EnvGetValue("PointFileCount", 0);
            for (int i = 1; i <= count; i++)
            {
                string key = "PointFile" + i.ToString() + "/";
                CPointFile f = this.PointFiles.Find(p => string.Compare(p.FileName, GetString(wb, key + "Name", ""), true) == 0);
                if (f != null)
                {
                    // Point files take the same window data as source files, copied in place.
                    ReadWindow(wb, key, f.Window);
                    f.WinState = (int)f.Window.WinState;
                    f.WasOpen = f.Window.Opened;
                }
            }
            // Tool windows restore their position, size and state; the split windows also restore
            // splitters, selected tab and the flow-chart setting.
            ReadWindow(wb, "CmdWindow/", this.CmdWindow);
            ReadWindow(wb, "MacrosWindow/", this.MacrosWindow);
            ReadWindow(wb, "IOMonitorWindow/", this.IOMonitorWindow);
            ReadWindow(wb, "IOLabelEditorWindow/", this.IOLabelEditorWindow);
            ReadWindow(wb, "RobotMgrWindow/", this.RobotMgrWindow);
            ReadWindow(wb, "TaskMgrWindow/", this.TaskMgrWindow);
            ReadWindow(wb, "SimulatorWindow/", this.SimulatorWindow);
            ReadWindow(wb, "UserErrorEditorWindow/", this.UserErrorEditorWindow);
            ReadSplitWindow(wb, "FGWindow/", this.FGWindow);
            ReadSplitWindow(wb, "GBWindow/", this.GBWindow);
            ReadSplitWindow(wb, "VGWindow/", this.VGWindow);
            ReadWindow(wb, "RunWindow/", this.RunWindow.Window);
            this.RunWindow.SplitterDistance = wb.EnvGetValue("RunWindow/SplitterDistance", 0);

            SExplorerStatus s = this.ProjectExplorerStatus;
            // Each explorer node keeps its current expanded state when its key is absent.
            s.ProgramsOpened = wb.EnvGetValue("Explorer/Programs", s.ProgramsOpened);
            s.IncludesOpened = wb.EnvGetValue("Explorer/Includes", s.IncludesOpened);
            s.VisionOpened = wb.EnvGetValue("Explorer/Vision", s.VisionOpened);
            s.VisionSequencesOpened = wb.EnvGetValue("Explorer/VisionSequences", s.VisionSequencesOpened);
            s.VisionCalibsOpened = wb.EnvGetValue("Explorer/VisionCalibs", s.VisionCalibsOpened);
            s.GUIBOpened = wb.EnvGetValue("Explorer/GUIB", s.GUIBOpened);
            s.GUIBFormsOpened = wb.EnvGetValue("Explorer/GUIBForms", s.GUIBFormsOpened);
            s.LabelsOpened = wb.EnvGetValue("Explorer/Labels", s.LabelsOpened);
            s.MacrosOpened = wb.EnvGetValue("Explorer/Macros", s.MacrosOpened);
            s.FunctionsOpened = wb.EnvGetValue("Explorer/Functions", s.FunctionsOpened);
            s.RobotPointsOpened = wb.EnvGetValue("Explorer/RobotPoints", s.RobotPointsOpened);
            s.ForceControlOpened = wb.EnvGetValue("Explorer/ForceControl", s.ForceControlOpened);
            s.CommonPointsOpened = wb.EnvGetValue("Explorer/CommonPoints", s.CommonPointsOpened);
            s.CommonForcesOpened = wb.EnvGetValue("Explorer/CommonForces", s.CommonForcesOpened);
            s.ForceGuideOpened = wb.EnvGetValue("Explorer/ForceGuide", s.ForceGuideOpened);
            s.ForceSequencesOpened = wb.EnvGetValue("Explorer/ForceSequences", s.ForceSequencesOpened);
            for (int i = 0; i < s.RobotsOpened.Length; i++)
            {
                s.RobotsOpened[i] = wb.EnvGetValue("Explorer/Robot" + i.ToString(), s.RobotsOpened[i]);
            }

            // Breakpoints are stored by file name and attached again to the matching program
            // file's DocIndex; one whose file left the project is dropped.
            count = wb.EnvGetValue("BreakpointCount", 0);
            for (int i = 1; i <= count; i++)
            {
                string key = "Breakpoint" + i.ToString() + "/";
                string file = GetString(wb, key + "File", "");
                CProgramFile f = this.ProgramFiles.Find(p => string.Compare(p.FileName, file, true) == 0);
                if (f != null)
                {
                    this.Breakpoints.AddBreakpoint(GetString(wb, key + "Function", ""), wb.EnvGetValue(key + "Line", 0), f.DocIndex);
                }
            }
            wb.EnvCloseFile();
        }

        private static void ReadDocWindow(CWBCommon wb, string key, CSourceEditor f)
        {
            // Copies the saved state into the editor: WinState for restoring the window and
            // WasOpen for ReopenDocuments.
            ReadWindow(wb, key, f.Window);
            f.WinState = (int)f.Window.WinState;
            f.WasOpen = f.Window.Opened;
        }

        private static void WriteDocWindow(CWBCommon wb, string key, string fileName, SWindow window, bool open, int winState)
        {
            // The window's Opened and WinState are overwritten with the document's live state
            // before writing, so the saved record matches what is on screen.
            window.Opened = open;
            window.WinState = (FormWindowState)winState;
            wb.EnvSetValue(key + "Name", fileName);
            WriteWindow(wb, key, window);
        }

        /// <summary>
        /// Writes the workspace file; forced writes it even for a read-only project.
        /// </summary>
        public void SaveProjectWorkspace(bool forced)
        {
            // Only temporary projects are skipped, and forced overrides that; the ReadOnly flag
            // isn't checked here.
            if (!this.IsOpen || (this.m_isTempProject && !forced))
            {
                return;
            }
            string path = this.WorkspaceFile;
            // The old file is deleted and the whole workspace rewritten, so entries for removed
            // files don't remain.
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            CWBCommon wb = new CWBCommon();
            if (!wb.EnvOpenFile(path))
            {
                return;
            }
            // Force files aren't written, and LoadProjectWorkspace doesn't read them either.
            wb.EnvSetValue("ProgramFileCount", this.ProgramFiles.Count);
            for (int i = 0; i < this.ProgramFiles.Count; i++)
            {
                CProgramFile f = this.ProgramFiles[i];
                WriteDocWindow(wb, "ProgramFile" + (i + 1).ToString() + "/", f.FileName, f.Window, f.IsOpen, f.WinState);
            }
            wb.EnvSetValue("IncludeFileCount", this.IncludeFiles.Count);
            for (int i = 0; i < this.IncludeFiles.Count; i++)
            {
                CIncludeFile f = this.IncludeFiles[i];
                WriteDocWindow(wb, "IncludeFile" + (i + 1).ToString() + "/", f.FileName, f.Window, f.IsOpen, f.WinState);
            }
            wb.EnvSetValue("PointFileCount", this.PointFiles.Count);
            for (int i = 0; i < this.PointFiles.Count; i++)
            {
                CPointFile f = this.PointFiles[i];
                WriteDocWindow(wb, "PointFile" + (i + 1).ToString() + "/", f.FileName, f.Window, f.IsOpen, f.WinState);
            }
            WriteWindow(wb, "CmdWindow/", this.CmdWindow);
            WriteWindow(wb, "MacrosWindow/", this.MacrosWindow);
            WriteWindow(wb, "IOMonitorWindow/", this.IOMonitorWindow);
            WriteWindow(wb, "IOLabelEditorWindow/", this.IOLabelEditorWindow);
            WriteWindow(wb, "RobotMgrWindow/", this.RobotMgrWindow);
            WriteWindow(wb, "TaskMgrWindow/", this.TaskMgrWindow);
            WriteWindow(wb, "SimulatorWindow/", this.SimulatorWindow);
            WriteWindow(wb, "UserErrorEditorWindow/", this.UserErrorEditorWindow);
            WriteSplitWindow(wb, "FGWindow/", this.FGWindow);
            WriteSplitWindow(wb, "GBWindow/", this.GBWindow);
            WriteSplitWindow(wb, "VGWindow/", this.VGWindow);
            WriteWindow(wb, "RunWindow/", this.RunWindow.Window);
            wb.EnvSetValue("RunWindow/SplitterDistance", this.RunWindow.SplitterDistance);

            SExplorerStatus s = this.ProjectExplorerStatus;
            wb.EnvSetValue("Explorer/Programs", s.ProgramsOpened);
            wb.EnvSetValue("Explorer/Includes", s.IncludesOpened);
            wb.EnvSetValue("Explorer/Vision", s.VisionOpened);
            wb.EnvSetValue("Explorer/VisionSequences", s.VisionSequencesOpened);
            wb.EnvSetValue("Explorer/VisionCalibs", s.VisionCalibsOpened);
            wb.EnvSetValue("Explorer/GUIB", s.GUIBOpened);
            wb.EnvSetValue("Explorer/GUIBForms", s.GUIBFormsOpened);
            wb.EnvSetValue("Explorer/Labels", s.LabelsOpened);
            wb.EnvSetValue("Explorer/Macros", s.MacrosOpened);
            wb.EnvSetValue("Explorer/Functions", s.FunctionsOpened);
            wb.EnvSetValue("Explorer/RobotPoints", s.RobotPointsOpened);
            wb.EnvSetValue("Explorer/ForceControl", s.ForceControlOpened);
            wb.EnvSetValue("Explorer/CommonPoints", s.CommonPointsOpened);
            wb.EnvSetValue("Explorer/CommonForces", s.CommonForcesOpened);
            wb.EnvSetValue("Explorer/ForceGuide", s.ForceGuideOpened);
            wb.EnvSetValue("Explorer/ForceSequences", s.ForceSequencesOpened);
            for (int i = 0; i < s.RobotsOpened.Length; i++)
            {
                wb.EnvSetValue("Explorer/Robot" + i.ToString(), s.RobotsOpened[i]);
            }

            // n counts the breakpoints written so the keys stay consecutive: if the second of
            // three is skipped, the others become Breakpoint1 and Breakpoint2 and BreakpointCount
            // is 2.
            int n = 0;
            foreach (SBreakpoint bp in this.Breakpoints.BreakpointData)
            {
                // Only program breakpoints whose document index lies inside ProjectDocs are saved.
                if (bp.breakpointType == EBreakpointType.Program && bp.docIndex < this.ProjectDocs.Count)
                {
                    n++;
                    string key = "Breakpoint" + n.ToString() + "/";
                    wb.EnvSetValue(key + "File", this.ProjectDocs[bp.docIndex].FileName);
                    wb.EnvSetValue(key + "Function", bp.funcName ?? "");
                    wb.EnvSetValue(key + "Line", bp.lineNumber);
                }
            }
            // The count is written after the entries because it is known only once the loop ends.
            wb.EnvSetValue("BreakpointCount", n);
            wb.EnvFlushFile();
            wb.EnvCloseFile();
        }

        #endregion

        #region registry

        private void LoadProjectRegistry()
        {
            // Empty registry slots are skipped, so the list holds only non-blank paths, in slot
            // order.
            this.RecentProjects.Clear();
            for (int i = 1; i <= NUM_RECENT_PROJECTS; i++)
            {
                string project = Utils.GetUserRegistryValue("Projects", "Recent" + i.ToString(), "");
                if (!string.IsNullOrEmpty(project))
                {
                    this.RecentProjects.Add(project);
                }
            }
            this.LastProject = Utils.GetUserRegistryValue("Projects", "LastProject", "");
        }

        public void SaveProjectRegistry()
        {
            // Every slot up to NUM_RECENT_PROJECTS is written, blanks included, so a shorter list
            // clears the old trailing entries.
            for (int i = 1; i <= NUM_RECENT_PROJECTS; i++)
            {
                string project = (i <= this.RecentProjects.Count) ? this.RecentProjects[i - 1] : "";
                Utils.SetUserRegistryValue("Projects", "Recent" + i.ToString(), project);
            }
            Utils.SetUserRegistryValue("Projects", "LastProject", this.LastProject ?? "");
        }

        private void AddRecentProject(string projectFile)
        {
            // Matching ignores case, so a path that differs only in case moves to the front
            // instead of appearing twice. With [A, B, C] and B opened again, the list becomes [B,
            // A, C]; entries beyond NUM_RECENT_PROJECTS are then dropped from the end.
            int i = this.RecentProjects.FindIndex(p => string.Compare(p, projectFile, true) == 0);
            if (i >= 0)
            {
                this.RecentProjects.RemoveAt(i);
            }
            this.RecentProjects.Insert(0, projectFile);
            while (this.RecentProjects.Count > NUM_RECENT_PROJECTS)
            {
                this.RecentProjects.RemoveAt(this.RecentProjects.Count - 1);
            }
        }

        #endregion

        #region labels, user errors, macros

        /// <summary>
        /// Group names in the same order as IOLabelGroups; index g of one array belongs with index
        /// g of the other.
        /// </summary>
        private static readonly string[] s_ioGroups = {
            "InputBitLabels", "InputByteLabels", "InputWordLabels",
            "OutputBitLabels", "OutputByteLabels", "OutputWordLabels",
            "MemoryBitLabels", "MemoryByteLabels", "MemoryWordLabels" };

        private List<SIOLabel>[] IOLabelGroups
        {
            // Returns a new array on each call, but it holds the project's own lists, so clearing
            // or filling its elements changes the project.
            get
            {
                return new List<SIOLabel>[] {
                    this.InputBitLabels, this.InputByteLabels, this.InputWordLabels,
                    this.OutputBitLabels, this.OutputByteLabels, this.OutputWordLabels,
                    this.MemoryBitLabels, this.MemoryByteLabels, this.MemoryWordLabels };
            }
        }

        private static string IOGroupType(int group)
        {
            // The groups repeat Bit, Byte, Word, so group % 3 gives the type. For example, group
            // 4, OutputByteLabels, gives 4 % 3 = 1, "Byte", and its index is read from keys like
            // "OutputByteLabels/Label1/Byte".
            switch (group % 3)
            {
                case 0: return "Bit";
                case 1: return "Byte";
                default: return "Word";
            }
        }

        /// <summary>
        /// Reads IOLabels.dat into the nine label lists. errorCode gets the longest label length
        /// in bytes, so callers can refuse labels longer than the controller takes.
        /// </summary>
        public bool LoadIOLabels(ref int errorCode)
        {
            // All nine lists are emptied first, so a missing file leaves the project with no
            // labels and returns false.
            List<SIOLabel>[] groups = this.IOLabelGroups;
            foreach (List<SIOLabel> list in groups)
            {
                list.Clear();
            }
            errorCode = 0;
            string path = this.ProjectDir + IOLABEL_FILE;
            CWBCommon wb = new CWBCommon();
            if (!File.Exists(path) || !wb.EnvOpenFile(path))
            {
                return false;
            }
            for (int g = 0; g < s_ioGroups.Length; g++)
            {
                int count = wb.EnvGetValue(s_ioGroups[g] + "/NumberOfLabels", 0);
                for (int i = 1; i <= count; i++)
                {
                    string key = string.Format("{0}/Label{1}/", s_ioGroups[g], i);
                    SIOLabel label = new SIOLabel();
                    label.Index = wb.EnvGetValue(key + IOGroupType(g), 0);
                    label.Label = GetString(wb, key + "Label", "");
                    label.Description = GetString(wb, key + "Description", "");
                    // For labels of 2 and 8 bytes errorCode ends at 8; with no labels it stays 0.
                    errorCode = Math.Max(errorCode, Utils.GetNumOfBytesInString(label.Label));
                    groups[g].Add(label);
                }
            }
            wb.EnvCloseFile();
            // IOLabelsChanged is reset only after a complete read.
            this.IOLabelsChanged = false;
            return true;
        }

        public void SaveIOLabelGroup(CWBCommon wb, string groupName, string ioType, List<SIOLabel> labels)
        {
            // Writes one group as NumberOfLabels plus Label entries numbered from 1, the layout
            // LoadIOLabels reads; a null label or description is written as empty.
            wb.EnvSetValue(groupName + "/NumberOfLabels", labels.Count);
            for (int i = 0; i < labels.Count; i++)
            {
                string key = string.Format("{0}/Label{1}/", groupName, i + 1);
                wb.EnvSetValue(key + ioType, labels[i].Index);
                wb.EnvSetValue(key + "Label", labels[i].Label ?? "");
                wb.EnvSetValue(key + "Description", labels[i].Description ?? "");
            }
        }

        public bool SaveIOLabels()
        {
            string path = this.ProjectDir + IOLABEL_FILE;
            // The file is deleted and rewritten in full from the nine lists.
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            CWBCommon wb = new CWBCommon();
            if (!wb.EnvOpenFile(path))
            {
                return false;
            }
            wb.EnvSetValue("RCVersion", ecCore.Version);
            List<SIOLabel>[] groups = this.IOLabelGroups;
            for (int g = 0; g < s_ioGroups.Length; g++)
            {
                this.SaveIOLabelGroup(wb, s_ioGroups[g], IOGroupType(g), groups[g]);
            }
            bool ok = wb.EnvFlushFile();
            wb.EnvCloseFile();
            // On success the labels are marked for sending to the controller, the build is flagged
            // as needed, the change is audited and the I/O monitor reloads its labels; none of
            // this happens when the flush fails.
            if (ok)
            {
                this.IOLabelsChanged = false;
                this.SendIOLabelsToController = true;
                this.BuildComplete = false;
                this.AppMain.EnableProjectBuild(true);
                this.AppMain.Security.LogAudit(EAuditActions.ChangedIOLabels, IOLABEL_FILE);
                this.AppMain.IOMonitor.LoadIOLabels();
            }
            return ok;
        }

        /// <summary>Reads the user errors of UserErrors.dat.</summary>
        public List<SUserError> GetUserErrors()
        {
            List<SUserError> list = new List<SUserError>();
            string path = this.ProjectDir + USERERROR_FILE;
            CWBCommon wb = new CWBCommon();
            // A missing or unreadable file gives an empty list, never null.
            if (File.Exists(path) && wb.EnvOpenFile(path))
            {
                // Entries run Label1/ through LabelN/ under NumberOfLabels, each with an Error, a
                // Label and a Message.
                int count = wb.EnvGetValue("NumberOfLabels", 0);
                for (int i = 1; i <= count; i++)
                {
                    string key = "Label" + i.ToString() + "/";
                    SUserError e = new SUserError();
                    e.error = wb.EnvGetValue(key + "Error", 0);
                    e.label = GetString(wb, key + "Label", "");
                    e.message = GetString(wb, key + "Message", "");
                    list.Add(e);
                }
                wb.EnvCloseFile();
            }
            return list;
        }

        /// <summary>Reads the twelve macros of SPELMacro.dat.</summary>
        public void LoadMacros()
        {
            // Every slot is reset first, so a closed project or a missing file leaves all macros
            // blank; the number of slots comes from Macros, not from the file.
            for (int i = 0; i < this.Macros.Count; i++)
            {
                this.Macros[i] = new SMacro();
            }
            string path = this.ProjectDir + MACRO_FILE;
            CWBCommon wb = new CWBCommon();
            if (!this.IsOpen || !File.Exists(path) || !wb.EnvOpenFile(path))
            {
                return;
            }
            for (int i = 0; i < this.Macros.Count; i++)
            {
                string key = "Macro" + (i + 1).ToString() + "/";
                this.Macros[i].Name = GetString(wb, key + "Name", "");
                // Line breaks are stored as the two characters backslash and n, so "Go P1\nGo P2"
                // in the file becomes two lines joined by CR LF.
                this.Macros[i].Code = GetString(wb, key + "Code", "").Replace("\\n", "\r\n");
            }
            wb.EnvCloseFile();
        }

        public bool SaveMacros()
        {
            string path = this.ProjectDir + MACRO_FILE;
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            CWBCommon wb = new CWBCommon();
            if (!wb.EnvOpenFile(path))
            {
                return false;
            }
            for (int i = 0; i < this.Macros.Count; i++)
            {
                string key = "Macro" + (i + 1).ToString() + "/";
                wb.EnvSetValue(key + "Name", this.Macros[i].Name ?? "");
                // The reverse of LoadMacros: each CR LF becomes backslash-n so the code fits in
                // one value.
                wb.EnvSetValue(key + "Code", (this.Macros[i].Code ?? "").Replace("\r\n", "\\n"));
            }
            bool ok = wb.EnvFlushFile();
            wb.EnvCloseFile();
            if (ok)
            {
                // Only a successful write marks the macros for sending to the controller.
                this.SendMacrosToController = true;
            }
            return ok;
        }

        #endregion
    }
}

/*
 * Carries out the Project and File menu commands: each GUI method shows a dialog and, on OK,
 * saves, closes, copies, deletes or reopens the project and refreshes the explorer, simulator and
 * parsers. The static CreateProject builds a new project folder. It either copies a template
 * through CopyProjectFiles or writes a main program, one empty point file per robot and a project
 * file of key/value entries through CWBCommon. CopyProjectFiles is shared by creation, Save As and
 * Rename, and the project must be closed before Rename moves its folder. A returned false or a
 * caught exception shows a message box rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using beldaNor;

namespace beldaTo
{
    /// <summary>
    /// CProject: the Project and File menu commands, which show their dialogs and then carry out
    /// the result.
    /// </summary>
    internal partial class CProject
    {
        #region creating and copying projects

        /// <summary>
        /// Writes a point file that holds only a version and a zero point count; if the file cannot
        /// be opened, nothing is written and no error is reported.
        /// </summary>
        private static void WriteEmptyPointFile(string path)
        {
            CWBCommon wb = new CWBCommon();
            if (wb.EnvOpenFile(path))
            {
                wb.EnvSetValue("Version", "2.0.0");
                wb.EnvSetValue("NumberOfPoints", 0);
                wb.EnvFlushFile();
                wb.EnvCloseFile();
            }
        }

        /// <summary>
        /// Creates a project in projectDir, from a template when templateName is given; otherwise
        /// with a main program and one point file per robot.
        /// </summary>
        public static bool CreateProject(ecCore appMain, string drive, string projectDir, string projectName, string templateName)
        {
            // Any exception from folder creation, writing or copying is shown to the user and
            // turned into a false result.
            try
            {
                ecCore.CreatePath(projectDir);
                // With a template, the template folder's files are copied under the new project
                // name, and the template's own result is returned; the steps below are skipped.
                if (!string.IsNullOrEmpty(templateName))
                {
                    CProject template = new CProject(appMain, false);
                    string templateDir = Utils.AppendBackslash(appMain.TemplatePath) + templateName;
                    return template.CopyProjectFiles(templateDir, templateName, projectDir, projectName, false);
                }
                string dir = Utils.AppendBackslash(projectDir);
                // The main program holds only an empty main function, written with the encoding
                // writer the core supplies.
                StreamWriter sw = ecCore.GetNewEncStreamWriter(dir + "Main.prg");
                sw.Write("Function main\r\n\r\nFend\r\n");
                sw.Close();
                // At least one point file is always created, even with no robots configured: 0
                // robots gives robot1.pts only, and 2 robots give robot1.pts and robot2.pts.
                int robots = Math.Max(1, appMain.Robots.Count);
                CWBCommon wb = new CWBCommon();
                if (!wb.EnvOpenFile(dir + projectName + PROJECT_EXT))
                {
                    return false;
                }
                wb.EnvSetValue("RCVersion", ecCore.Version);
                wb.EnvSetValue("Created", DateTime.Now.ToString());
                wb.EnvSetValue("GUID", Guid.NewGuid().ToString());
                // Entries are numbered from 1 and the count entries tell how many numbered entries
                // follow, so each count must match the entries written after it.
                wb.EnvSetValue("ProgramFileCount", 1);
                wb.EnvSetValue("ProgramFile1/Name", "Main.prg");
                wb.EnvSetValue("PointFileCount", robots);
                // Each robot's point file is written to disk, then registered as PointFileN with
                // its robot number N and marked as that robot's default.
                for (int i = 1; i <= robots; i++)
                {
                    string name = "robot" + i.ToString() + ".pts";
                    WriteEmptyPointFile(dir + name);
                    wb.EnvSetValue("PointFile" + i.ToString() + "/Name", name);
                    wb.EnvSetValue("PointFile" + i.ToString() + "/Robot", i);
                    wb.EnvSetValue("PointFile" + i.ToString() + "/Default", true);
                }
                // The result is whether the project file was flushed, not whether the point files
                // were written.
                bool ok = wb.EnvFlushFile();
                wb.EnvCloseFile();
                return ok;
            }
            catch (Exception ex)
            {
                Utils.MsgBox(ex.Message, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        /// <summary>
        /// Copies a project folder with its subfolders. Files named after the source project
        /// (srcName.*) take the new name; move deletes the source folder afterwards.
        /// </summary>
        public bool CopyProjectFiles(string srcDir, string srcName, string destDir, string destName, bool move)
        {
            try
            {
                // Trailing separators are trimmed so that the joins below with a single backslash
                // never produce a doubled one.
                srcDir = srcDir.TrimEnd('\\', '/');
                destDir = destDir.TrimEnd('\\', '/');
                if (!Directory.Exists(srcDir))
                {
                    Utils.MsgBox(string.Format(CCaptions.GetCaption(1661) + "\n{0}", srcDir), MessageBoxIcon.Exclamation);
                    return false;
                }
                ecCore.CreatePath(destDir);
                foreach (string file in Directory.GetFiles(srcDir))
                {
                    string name = Path.GetFileName(file);
                    // The rename is case-insensitive and keeps the extension: with srcName "Alpha"
                    // and destName "Beta", "alpha.prg" becomes "Beta.prg" while "Alpha2.prg" keeps
                    // its name.
                    if (string.Compare(Path.GetFileNameWithoutExtension(name), srcName, true) == 0)
                    {
                        name = destName + Path.GetExtension(name);
                    }
                    // Temporary and backup files are never copied; the test runs after renaming,
                    // which never changes the extension.
                    if (name.EndsWith(".tmp", StringComparison.OrdinalIgnoreCase) || name.EndsWith(".bak", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    this.CopyOneFile(file, destDir + "\\" + name);
                }
                // Subfolders are copied recursively with move false, so only the top call deletes
                // the source. A failing subfolder stops the copy before that deletion and leaves
                // the source intact.
                foreach (string dir in Directory.GetDirectories(srcDir))
                {
                    string name = Path.GetFileName(dir);
                    if (!this.CopyProjectFiles(dir, srcName, destDir + "\\" + name, destName, false))
                    {
                        return false;
                    }
                }
                string destProject = destDir + "\\" + destName + PROJECT_EXT;
                // When the name changes, the copy gets a fresh GUID; a copy under the same name
                // keeps the source's GUID.
                if (File.Exists(destProject) && string.Compare(srcName, destName, true) != 0)
                {
                    // A copy is a project of its own.
                    CWBCommon wb = new CWBCommon();
                    if (wb.EnvOpenFile(destProject))
                    {
                        wb.EnvSetValue("GUID", Guid.NewGuid().ToString());
                        wb.EnvFlushFile();
                        wb.EnvCloseFile();
                    }
                }
                if (move)
                {
                    // Deleting happens only after every file and subfolder was copied, and removes
                    // the whole source tree.
                    Directory.Delete(srcDir, true);
                }
                return true;
            }
            catch (Exception ex)
            {
                Utils.MsgBox(ex.Message, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        #endregion

        #region project menu

        /// <summary>
        /// The current project is saved, or the user may cancel, before the dialog shows; a false
        /// result from Save stops the command.
        /// </summary>
        public void NewProjectFromGUI()
        {
            if (this.IsOpen && !this.Save(false))
            {
                return;
            }
            frmProjectNew f = new frmProjectNew();
            f.AppMain = this.AppMain;
            if (f.ShowDialog(this.AppMain.MainForm) == DialogResult.OK)
            {
                // The old project is closed only after OK, then the file the dialog reports is
                // opened for writing.
                this.Close(true, false);
                this.ReadOnly = false;
                this.Open(f.NewProjectFile);
            }
        }

        public void OpenProjectFromGUI()
        {
            frmProjectOpen f = new frmProjectOpen();
            f.AppMain = this.AppMain;
            if (f.ShowDialog(this.AppMain.MainForm) == DialogResult.OK)
            {
                // The path is built from the dialog's selection before the current project is
                // saved, so cancelling the save leaves the dialog's choice unused.
                string path = f.projectList.Path + "\\" + f.projectList.ProjectName + PROJECT_EXT;
                if (this.IsOpen && !this.Save(false))
                {
                    return;
                }
                this.Close(true, false);
                // The read-only choice from the dialog must be set before Open.
                this.ReadOnly = f.ReadOnly;
                this.Open(path);
            }
        }

        public void SaveProjectAsFromGUI()
        {
            frmProjectSaveAs f = new frmProjectSaveAs();
            f.AppMain = this.AppMain;
            if (f.ShowDialog(this.AppMain.MainForm) != DialogResult.OK)
            {
                return;
            }
            // When a parent folder is selected, the new project goes inside it; otherwise it goes
            // beside the selected entry, in its parent path.
            string dir = (f.projectList.SelectionType == ecProjectList.ESelectType.ParentFolder) ? f.projectList.Path : f.projectList.ParentPath;
            string name = f.txtProjectName.Text;
            dir = dir + "\\" + name;
            // Everything is saved first so that the copy holds the current edits; the save result
            // is not checked.
            this.Save(true);
            // The original folder stays in place; on success the copy is opened as a writable
            // project in its place.
            if (this.CopyProjectFiles(this.ProjectDir, this.Name, dir, name, false))
            {
                this.Close(true, false);
                this.ReadOnly = false;
                this.Open(dir + "\\" + name + PROJECT_EXT);
            }
        }

        /// <summary>
        /// The copy dialog carries out the copy itself; its result is not used here.
        /// </summary>
        public void CopyProjectFromGUI()
        {
            frmProjectCopy f = new frmProjectCopy();
            f.AppMain = this.AppMain;
            f.ShowDialog(this.AppMain.MainForm);
        }

        /// <summary>
        /// Renames the open project in its parent folder: the folder and the files named after the
        /// project take the new name.
        /// </summary>
        public void RenameProjectFromGUI()
        {
            frmProjectRename f = new frmProjectRename();
            f.AppMain = this.AppMain;
            f.lblCurrProjectName.Text = this.Name;
            if (f.ShowDialog(this.AppMain.MainForm) != DialogResult.OK)
            {
                return;
            }
            string newName = f.NewProjectName;
            // Rename stops if saving fails or is cancelled, since the files are moved next.
            if (!this.Save(false))
            {
                return;
            }
            string oldDir = this.ProjectDir;
            string oldName = this.Name;
            // The new folder is a sibling of the old one, e.g. ProjectDir "C:\Proj\Old\" with new
            // name "New" gives "C:\Proj\New".
            string newDir = Path.GetDirectoryName(oldDir.TrimEnd('\\', '/')) + "\\" + newName;
            // The project must be closed before its folder is moved and deleted.
            this.Close(true, false);
            if (this.CopyProjectFiles(oldDir, oldName, newDir, newName, true))
            {
                // ProjectDir ends with a separator, so oldDir + oldName + extension is the old
                // project's full path, which is dropped from the recent list.
                this.RecentProjects.RemoveAll(p => string.Compare(p, oldDir + oldName + PROJECT_EXT, true) == 0);
                this.Open(newDir + "\\" + newName + PROJECT_EXT);
            }
            else
            {
                // If the move fails, the project is reopened from its old location.
                this.Open(oldDir + oldName + PROJECT_EXT);
            }
        }

        public void DeleteProjectFromGUI()
        {
            frmProjectDelete f = new frmProjectDelete();
            f.AppMain = this.AppMain;
            if (f.ShowDialog(this.AppMain.MainForm) != DialogResult.OK)
            {
                return;
            }
            string dir = Utils.AppendBackslash(f.projectList.Path);
            // The open project cannot be deleted; both paths end with a separator and are compared
            // case-insensitively.
            if (this.IsOpen && string.Compare(dir, this.ProjectDir, true) == 0)
            {
                Utils.MsgBox(CCaptions.GetCaption(359), MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                Directory.Delete(dir, true);
                // Every recent entry under the deleted folder is dropped, and the list is saved so
                // the removal persists.
                this.RecentProjects.RemoveAll(p => p.StartsWith(dir, StringComparison.OrdinalIgnoreCase));
                this.SaveProjectRegistry();
            }
            catch (Exception ex)
            {
                Utils.MsgBox(ex.Message, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Shows the project make dialog and applies it: removed files leave the project, new
        /// files are added.
        /// </summary>
        public void EditProject()
        {
            frmProjectEdit f = new frmProjectEdit();
            f.AppMain = this.AppMain;
            bool ok = f.ShowDialog(this.AppMain.MainForm) == DialogResult.OK;
            if (ok)
            {
                // Each list is applied the same way: files flagged removed leave the project, and
                // new files are added only if not already present, so duplicates are not added
                // twice.
                foreach (CProgramFile p in f.ProgramFiles)
                {
                    if (p.IsRemoved) this.RemoveProgramFile(p.Name);
                    else if (p.IsNew && !this.ProgramFiles.Contains(p)) this.AddProgramFile(p.Name, false);
                }
                foreach (CIncludeFile p in f.IncludeFiles)
                {
                    if (p.IsRemoved) this.RemoveIncludeFile(p.Name);
                    else if (p.IsNew && !this.IncludeFiles.Contains(p)) this.AddIncludeFile(p.Name, false);
                }
                foreach (CPointFile p in f.PointFiles)
                {
                    if (p.IsRemoved) this.RemovePointFile(p.Name);
                    else if (p.IsNew && !this.PointFiles.Contains(p)) this.AddPointFile(p.RobotNumber, p.Name, false, false).IsDefault = p.IsDefault;
                }
                foreach (CForceFile p in f.ForceFiles)
                {
                    if (p.IsRemoved) this.RemoveForceFile(p.Name);
                    else if (p.IsNew && !this.ForceFiles.Contains(p)) this.AddForceFile(p.RobotNumber, p.Name, false, false).IsDefault = p.IsDefault;
                }
                this.SaveProjectFile();
                this.SaveProjectWorkspace(false);
                this.AppMain.MainForm.UpdateProjectExplorer();
            }
            // The removed flags are cleared on all project documents whether the dialog was
            // accepted or cancelled, so none carries over to the next edit.
            foreach (IProjectDoc doc in this.AllFiles())
            {
                if (doc is CSourceEditor) ((CSourceEditor)doc).IsRemoved = false;
                else if (doc is CPointFile) ((CPointFile)doc).IsRemoved = false;
                else if (doc is CForceFile) ((CForceFile)doc).IsRemoved = false;
            }
        }

        public void EditProjectProperties()
        {
            frmProjectProps f = new frmProjectProps();
            f.AppMain = this.AppMain;
            f.ShowDialog(this.AppMain.MainForm);
            // The title is refreshed after every close of the properties dialog, even if it was
            // cancelled.
            this.AppMain.UpdateMainTitle();
        }

        #endregion

        #region file menu

        public void NewFileFromGUI()
        {
            // The parameterless command presets the program file type and robot 0.
            this.NewFileFromGUI(CFileTypes.ecProgram, 0);
        }

        /// <summary>
        /// Shows the new file dialog preset to a file type (CFileTypes) and robot; the dialog adds
        /// and opens the file.
        /// </summary>
        public void NewFileFromGUI(int fileType, int robotNumber)
        {
            // Nothing happens when no project is open.
            if (!this.IsOpen)
            {
                return;
            }
            frmFileNew f = new frmFileNew();
            f.AppMain = this.AppMain;
            f.FileType = fileType;
            f.RobotNumber = robotNumber;
            if (f.ShowDialog(this.AppMain.MainForm) == DialogResult.OK)
            {
                // The dialog has already added the file; a new point or force file must also be
                // registered with the simulator for its robot and passed to the parser.
                if (f.PointFile != null)
                {
                    this.AppMain.Simulator.AddPointFile(f.RobotNumber, f.PointFile.FileName);
                    this.UpdateParserPointFiles();
                }
                if (f.ForceFile != null)
                {
                    this.AppMain.Simulator.AddForceFile(f.RobotNumber, f.ForceFile.FileName);
                    this.UpdateParserFCFiles();
                }
                this.SaveProjectFile();
                this.SaveProjectWorkspace(false);
                this.AppMain.MainForm.UpdateProjectExplorer();
            }
        }

        /// <summary>
        /// Copies a program, include or point file from elsewhere into the project and adds it.
        /// </summary>
        public void ImportFile()
        {
            if (!this.IsOpen)
            {
                return;
            }
            CMyOpenFileDialog dlg = new CMyOpenFileDialog();
            dlg.Title = CCaptions.GetCaption(148);
            dlg.Filter = "Program files (*.prg)|*.prg|Include files (*.inc)|*.inc|Point files (*.pts)|*.pts";
            dlg.InitialDirectory = this.ProjectDir;
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string src = dlg.FileName;
            string fileName = Path.GetFileName(src);
            string ext = Path.GetExtension(fileName).ToLower();
            // The extension is checked again because a name typed in the dialog can get past the
            // filter.
            if (ext != ".prg" && ext != ".inc" && ext != ".pts")
            {
                Utils.MsgBox(CCaptions.GetCaption(1053), MessageBoxIcon.Exclamation);
                return;
            }
            // A file name already in the project asks for confirmation before it is overwritten;
            // answering No cancels the import.
            if (this.IsFileInProject(fileName) &&
                Utils.AskYesNo(string.Format(CCaptions.GetCaption(452), fileName)) == DialogResult.No)
            {
                return;
            }
            string dest = this.ProjectDir + fileName;
            // Copying is skipped when the chosen file already is the destination, comparing full
            // paths case-insensitively.
            if (string.Compare(Path.GetFullPath(src), Path.GetFullPath(dest), true) != 0)
            {
                this.CopyOneFile(src, dest);
            }
            // A file already in the project is only reloaded; otherwise it is added according to
            // its extension.
            if (this.IsFileInProject(fileName))
            {
                this.ReloadDisplayedFile(fileName);
            }
            else if (ext == ".prg")
            {
                this.AddProgramFile(fileName, false);
            }
            else if (ext == ".inc")
            {
                this.AddIncludeFile(fileName, false);
            }
            else
            {
                // A point file goes to the current robot, and to robot 1 when the current number
                // is 0 or less.
                this.AddPointFile(Math.Max(1, this.AppMain.Robots.CurrRobotNum), fileName, false, false);
                this.UpdateParserPointFiles();
            }
            this.SaveProjectFile();
            this.AppMain.MainForm.UpdateProjectExplorer();
        }

        public void UpdateFindReplace()
        {
            if (this.AppMain.FindReplace != null)
            {
                // Resetting the search position makes the next search start from the beginning; it
                // is skipped when no find/replace object exists.
                this.AppMain.FindReplace.ResetFindPosition();
            }
        }

        #endregion
    }
}

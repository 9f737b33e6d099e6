using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using beldaNor;
using SpelParser70Lib;

namespace beldaTo
{
    /// <summary>
    /// CProject: building (compiling and linking with the parser, then sending the project to the
    /// controller), keeping the parser informed, and moving around the project's functions.
    /// </summary>
    internal partial class CProject
    {
        public const string CONTROLLER_PROJECT_DIR = "\\Mounted Volume\\Project\\";

        #region build

        /// <summary>
        /// Builds the project. A full build compiles the program files that changed (all of them
        /// when a rebuild is required), links them, and sends the project to the controller. A
        /// point-files-only build just sends the project, points and labels. Errors are listed
        /// in the status window with their file and line. Returns true on success.
        /// </summary>
        public bool Build(bool pointFilesOnly)
        {
            if (!this.IsOpen || this.BuildInCycle)
            {
                return false;
            }
            ecCore app = this.AppMain;
            if (app.Controller.ConnectFromGUI() != 0)
            {
                return false;
            }
            this.BuildInCycle = true;
            Utils.SetCursor(Cursors.WaitCursor);
            bool ok = false;
            try
            {
                this.Save(true);
                if (!pointFilesOnly)
                {
                    app.MainForm.StatusWindowClear();
                    ok = this.CompileAndLink();
                }
                else
                {
                    ok = true;
                }
                if (ok)
                {
                    ok = this.SendProjectToController(pointFilesOnly);
                }
                if (!pointFilesOnly)
                {
                    if (ok)
                    {
                        this.BuildComplete = true;
                        this.FirstBuildComplete = true;
                        this.RebuildRequired = false;
                        app.MainForm.StatusWindowErrorMessage(string.Format("Build of project {0} complete.", this.Name), 0, 0, "", true, true);
                    }
                    else
                    {
                        this.BuildComplete = false;
                        app.MainForm.StatusWindowErrorMessage(string.Format("!!Build of project {0} failed.", this.Name), 0, 0, "", true, true);
                    }
                    this.SaveProjectFile();
                    app.EnableProjectBuild(!ok);
                    app.MainForm.UpdateExplorerFunctions();
                }
            }
            finally
            {
                this.BuildInCycle = false;
                Utils.SetCursor(Cursors.Default);
            }
            return ok;
        }

        /// <summary>Compiles every program file again and builds.</summary>
        public void Rebuild()
        {
            this.RebuildRequired = true;
            this.ForceRecompile();
            this.Build(false);
        }

        /// <summary>
        /// Compiles the program files that need it and links the project; every error goes to the
        /// status window as "!!Error: number, file line, message".
        /// </summary>
        private bool CompileAndLink()
        {
            SpelParserClass parser = this.AppMain.Parser.SpelParser;
            this.RestoreParser();
            parser.ClearErrors();
            bool ok = true;
            foreach (CProgramFile programFile in this.ProgramFiles)
            {
                if (this.RebuildRequired || !programFile.IsCompiled || !File.Exists(programFile.ObjPath))
                {
                    this.AppMain.MainForm.SetStatusBarMessage(string.Format("Compiling {0}", programFile.FileName));
                    if (!programFile.Compile())
                    {
                        ok = false;
                    }
                    else
                    {
                        programFile.SendToController = true;
                    }
                }
            }
            if (ok)
            {
                ok = parser.Link();
            }
            if (ok)
            {
                this.WriteProjectObj();
            }
            int errNumber = 0, line = 0;
            string fileName = "", message = "";
            for (int i = 0; i < parser.ErrorCount; i++)
            {
                parser.GetError(i, ref errNumber, ref line, ref fileName, ref message);
                string text = string.Format("!!Error: {0}, {1} {2}, {3}", errNumber, fileName, line, message);
                this.AppMain.MainForm.StatusWindowErrorMessage(text, errNumber, line, fileName, true, true);
                CProgramFile programFile = this.ProgramFiles.Find(p => string.Compare(p.FileName, fileName, true) == 0);
                if (programFile != null && programFile.IsOpen && i == 0)
                {
                    programFile.m_frmEditors[0].ErrorLine = line;
                }
            }
            this.AppMain.MainForm.SetStatusBarMessage("");
            return ok;
        }

        /// <summary>
        /// Writes the project object file (name.obj): the linked function table, numbered as the
        /// controller knows the functions.
        /// </summary>
        private void WriteProjectObj()
        {
            SpelParserClass parser = this.AppMain.Parser.SpelParser;
            StreamWriter sw = ecCore.GetNewEncStreamWriter(this.ProjectDir + this.Name + ".obj");
            sw.WriteLine("SPEL70PROJECT " + this.Name);
            string[] names = parser.GetFunctionNames();
            for (int i = 0; i < names.Length; i++)
            {
                int index = 0, start = 0, end = 0;
                string name = "";
                object file = null;
                parser.GetFunctionNameInfo(names[i], ref index, ref name, ref start, ref end, ref file);
                sw.WriteLine("FUNC {0} {1} {2} {3} {4}", index, name, file, start, end);
            }
            sw.Close();
        }

        /// <summary>
        /// Sends the project to the controller: the controller project is closed, the files are
        /// copied, and opening it again makes the controller load the project. Its errors are
        /// reported in the status window.
        /// </summary>
        private bool SendProjectToController(bool pointFilesOnly)
        {
            CController controller = this.AppMain.Controller;
            CProjectSync sync = this.AppMain.ProjectSync;
            int err = controller.CloseProject();
            List<string> files = new List<string>();
            files.Add(this.Name + PROJECT_EXT);
            if (!pointFilesOnly)
            {
                foreach (CProgramFile f in this.ProgramFiles)
                {
                    files.Add(f.ObjFileName);
                    files.Add(f.FileName);
                }
                files.Add(this.Name + ".obj");
                foreach (CIncludeFile f in this.IncludeFiles)
                {
                    files.Add(f.FileName);
                }
            }
            foreach (CPointFile f in this.PointFiles)
            {
                files.Add(f.FileName);
            }
            foreach (CForceFile f in this.ForceFiles)
            {
                files.Add(f.FileName);
            }
            files.Add(IOLABEL_FILE);
            files.Add(USERERROR_FILE);
            files.Add(MACRO_FILE);
            foreach (string file in files)
            {
                if (err != 0)
                {
                    break;
                }
                string path = this.ProjectDir + file;
                if (File.Exists(path))
                {
                    err = sync.SendFileToController(file, path, CONTROLLER_PROJECT_DIR + file, true, false);
                }
            }
            if (err == 0)
            {
                err = controller.SetProjectNameAndGUID(this.Name, this.GUID);
            }
            if (err == 0)
            {
                err = controller.OpenProject();
            }
            if (err != 0)
            {
                string text = "!!" + controller.MakeErrMsg(err);
                this.AppMain.MainForm.StatusWindowErrorMessage(text, err, 0, "", true, true);
                return false;
            }
            foreach (CProgramFile f in this.ProgramFiles) f.SendToController = false;
            foreach (CPointFile f in this.PointFiles) f.SendToController = false;
            this.SendIOLabelsToController = false;
            this.SendUserErrorsToController = false;
            this.SendMacrosToController = false;
            if (this.ClearControllerProject)
            {
                this.ClearControllerProject = false;
            }
            this.Breakpoints.SendToController();
            return true;
        }

        /// <summary>
        /// Copies one file to the controller. closeAndOpenProject closes the controller project
        /// around the copy; timeSaved gets the time the file was written.
        /// </summary>
        public int SendOneFileToController(string fileName, string srcPath, string destPath, bool closeAndOpenProject, bool forced, bool showError, ref DateTime timeSaved)
        {
            CController controller = this.AppMain.Controller;
            int err = 0;
            if (closeAndOpenProject)
            {
                err = controller.CloseProject();
            }
            if (err == 0)
            {
                err = this.AppMain.ProjectSync.SendFileToController(fileName, srcPath, destPath, forced, false);
                if (err == 0)
                {
                    timeSaved = File.GetLastWriteTime(srcPath);
                }
            }
            if (closeAndOpenProject)
            {
                int err2 = controller.OpenProject();
                if (err == 0)
                {
                    err = err2;
                }
            }
            if (err != 0 && showError)
            {
                Utils.MsgBox(controller.MakeErrMsg(err), MessageBoxIcon.Exclamation);
            }
            return err;
        }

        public int SendOneFileToController(string fileName, string srcPath, string destPath, bool closeAndOpenProject, bool forced, bool showError)
        {
            DateTime timeSaved = DateTime.MinValue;
            return this.SendOneFileToController(fileName, srcPath, destPath, closeAndOpenProject, forced, showError, ref timeSaved);
        }

        /// <summary>
        /// True when every point file is already in the controller, so a points-only build can be
        /// skipped.
        /// </summary>
        public bool PointFilesUpToDate()
        {
            if (!this.IsOpen || !this.AppMain.Controller.IsConnected || !this.AppMain.Controller.IsProjectSameAsPCProject())
            {
                return false;
            }
            foreach (CPointFile pointFile in this.PointFiles)
            {
                if (pointFile.SendToController)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Adds a function running a Force Guide sequence to a program file (added to the project
        /// when new). Returns 0, or the parser's error when the function already exists elsewhere.
        /// </summary>
        public int CreateFGSpelSequence(string seqName, string fileName)
        {
            string file = fileName.EndsWith(".prg", StringComparison.OrdinalIgnoreCase) ? fileName : fileName + ".prg";
            string existing = this.AppMain.Parser.GetFileName(seqName);
            if (existing != "")
            {
                return (string.Compare(existing, file, true) == 0) ? 0 : SpelParserClass.ERR_DUPFUNC;
            }
            CProgramFile programFile = this.ProgramFiles.Find(p => string.Compare(p.FileName, file, true) == 0);
            if (programFile == null)
            {
                programFile = this.AddProgramFile(file, false);
                this.SaveProjectFile();
            }
            string code = string.Format("\r\nFunction {0}\r\n\tFGRun {0}\r\nFend\r\n", seqName);
            if (programFile.IsOpen)
            {
                programFile.MainEditor.AppendText(code);
                programFile.Changed = true;
                programFile.Save();
            }
            else
            {
                File.AppendAllText(programFile.Path, code);
            }
            programFile.IsCompiled = false;
            this.BuildComplete = false;
            this.UpdateParserProgramFiles();
            return 0;
        }

        /// <summary>
        /// Renames the function CreateFGSpelSequence made for a Force Guide sequence, its Function
        /// and FGRun lines, after the sequence's new name.
        /// </summary>
        public void RenameFGSpelSequence(string oldName, string newName)
        {
            string file = this.AppMain.Parser.GetFileName(oldName);
            CProgramFile programFile = this.ProgramFiles.Find(p => string.Compare(p.FileName, file, true) == 0);
            if (programFile == null)
            {
                return;
            }
            Regex made = new Regex(@"^([ \t]*(Function|FGRun)[ \t]+)" + Regex.Escape(oldName) + @"\b", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            if (programFile.IsOpen)
            {
                programFile.MainEditor.Text = made.Replace(programFile.MainEditor.Text, "${1}" + newName);
                programFile.Changed = true;
                programFile.Save();
            }
            else
            {
                File.WriteAllText(programFile.Path, made.Replace(File.ReadAllText(programFile.Path), "${1}" + newName));
            }
            programFile.IsCompiled = false;
            this.BuildComplete = false;
            this.UpdateParserProgramFiles();
        }

        #endregion

        #region parser

        /// <summary>
        /// Hands the parser everything it knows about the project, e.g. after a new parser was
        /// made.
        /// </summary>
        public void RestoreParser()
        {
            SpelParserClass parser = this.AppMain.Parser.SpelParser;
            if (parser == null)
            {
                return;
            }
            parser.ProjectDir = this.ProjectDir;
            parser.EmulatedVersion2 = this.ParserEmulationVersion;
            parser.ErrLabelFile = this.ProjectDir + USERERROR_FILE;
            this.UpdateParserIncludeFiles();
            this.UpdateParserProgramFiles();
            this.UpdateParserPointFiles();
        }

        public void ReloadParserFiles()
        {
            this.RestoreParser();
        }

        private void UpdateParserProgramFiles()
        {
            SpelParserClass parser = this.AppMain.Parser.SpelParser;
            List<string> names = new List<string>();
            foreach (CProgramFile f in this.ProgramFiles)
            {
                names.Add(f.FileName);
            }
            parser.ProjectDir = this.ProjectDir;
            parser.SetProgramFiles(names.ToArray());
            foreach (CProgramFile f in this.ProgramFiles)
            {
                if (!f.IsEncrypted && File.Exists(f.Path))
                {
                    parser.ScanFile(f.FileName);
                }
            }
        }

        public void UpdateParserIncludeFiles()
        {
            List<string> names = new List<string>();
            foreach (CIncludeFile f in this.IncludeFiles)
            {
                if (!f.IsEncrypted && File.Exists(f.Path))
                {
                    names.Add(f.FileName);
                }
            }
            this.AppMain.Parser.SpelParser.ProjectDir = this.ProjectDir;
            this.AppMain.Parser.SpelParser.SetIncludeFiles(names.ToArray());
        }

        /// <summary>
        /// Gives the parser the point labels of all point files. Returns 0, or 1 when a point file
        /// cannot be read.
        /// </summary>
        public int UpdateParserPointFiles()
        {
            int result = 0;
            List<string> labels = new List<string>();
            foreach (CPointFile pointFile in this.PointFiles)
            {
                CWBCommon wb = new CWBCommon();
                if (!File.Exists(pointFile.Path) || !wb.EnvOpenFile(pointFile.Path))
                {
                    result = 1;
                    continue;
                }
                int count = wb.EnvGetValue("NumberOfPoints", 0);
                CRobotPoint point = new CRobotPoint();
                for (int i = 1; i <= count; i++)
                {
                    point.Read(wb, i);
                    if (!string.IsNullOrEmpty(point.Label) && !labels.Contains(point.Label))
                    {
                        labels.Add(point.Label);
                    }
                }
                wb.EnvCloseFile();
            }
            this.AppMain.Parser.SpelParser.SetPointLabels(labels.ToArray());
            return result;
        }

        /// <summary>An open project is marked unbuilt, and Build is enabled.</summary>
        public void NeedBuild()
        {
            if (this.IsOpen)
            {
                this.BuildComplete = false;
                this.AppMain.EnableProjectBuild(true);
            }
        }

        /// <summary>
        /// Force and simulator names become known to programs only through a build, so a change
        /// to them makes the project need one.
        /// </summary>
        public void UpdateParserFCFiles()
        {
            this.NeedBuild();
        }

        /// <summary>
        /// Force Guide, GUI Builder and vision data are written by every save of the project; a
        /// change to them has already marked the project changed (their DataChanged), which makes
        /// it need a build, so the save itself leaves the build as it is.
        /// </summary>
        public void UpdateParserFGFiles()
        {
        }

        public void UpdateParserGUIBuilderFiles()
        {
        }

        public void UpdateParserSimObjects()
        {
            this.NeedBuild();
        }

        public void UpdateParserVisionFiles()
        {
        }

        /// <summary>
        /// The project's function names: builtOnly gives the functions of the last build, else
        /// the functions the program files hold now.
        /// </summary>
        public string[] GetFunctionNames(bool builtOnly)
        {
            if (!this.IsOpen)
            {
                return new string[0];
            }
            if (!builtOnly)
            {
                this.UpdateParserProgramFiles();
            }
            return this.AppMain.Parser.SpelParser.GetFunctionNames();
        }

        /// <summary>
        /// Shows syntax help for the statement on the caret line after the keys that end a word.
        /// </summary>
        public void ProcessSyntaxHelp(AxProgEdit70.AxProgedit editor, short keyAscii)
        {
            string line = editor.GetLine(-1).Trim();
            int end = 0;
            while (end < line.Length && (char.IsLetterOrDigit(line[end]) || line[end] == '_' || line[end] == '$'))
            {
                end++;
            }
            string help = (end > 0) ? this.AppMain.Parser.SpelParser.GetSyntaxHelp(line.Substring(0, end)) : "";
            editor.ShowSyntaxHelp((keyAscii == 8 && line.Length == 0) ? "" : help);
        }

        #endregion

        #region navigation

        /// <summary>
        /// Opens the program that defines a function and puts the caret on its first line.
        /// </summary>
        public bool ShowFunction(string funcName)
        {
            SpelParserClass parser = this.AppMain.Parser.SpelParser;
            int index = 0, start = 0, end = 0;
            string name = "";
            object file = null;
            if (parser.GetFunctionNameInfo(funcName, ref index, ref name, ref start, ref end, ref file) != 0)
            {
                this.UpdateParserProgramFiles();
                if (parser.GetFunctionNameInfo(funcName, ref index, ref name, ref start, ref end, ref file) != 0)
                {
                    return false;
                }
            }
            return this.ShowLine((string)file, start);
        }

        private bool ShowLine(string fileName, int line)
        {
            CSourceEditor editor = this.ProgramFiles.Find(p => string.Compare(p.FileName, fileName, true) == 0);
            if (editor == null)
            {
                editor = this.IncludeFiles.Find(p => string.Compare(p.FileName, fileName, true) == 0);
            }
            if (editor == null || !editor.Open())
            {
                return false;
            }
            AxProgEdit70.AxProgedit txtEdit = editor.m_frmEditors[0].txtEdit;
            txtEdit.Focus();
            txtEdit.SetCurrLineCol(line, 1);
            txtEdit.CaretToMiddle();
            return true;
        }

        private void AddNavPoint(string fileName, int line)
        {
            // Going somewhere new drops the forward history.
            if (this.m_navIndex < this.m_navPoints.Count - 1)
            {
                this.m_navPoints.RemoveRange(this.m_navIndex + 1, this.m_navPoints.Count - this.m_navIndex - 1);
            }
            SNavPoint point;
            point.FileName = fileName;
            point.Line = line;
            this.m_navPoints.Add(point);
            this.m_navIndex = this.m_navPoints.Count - 1;
            this.AppMain.EnableGUICommand("EditNavBackward", this.m_navIndex > 0);
            this.AppMain.EnableGUICommand("EditNavForward", false);
        }

        /// <summary>
        /// Goes to the definition of the word at the caret (a function); the place left is
        /// remembered for Navigate.
        /// </summary>
        public void GotoDefinition(string word, string fileName, int line)
        {
            SpelParserClass parser = this.AppMain.Parser.SpelParser;
            int index = 0, start = 0, end = 0;
            string name = "";
            object file = null;
            this.UpdateParserProgramFiles();
            if (string.IsNullOrEmpty(word) || parser.GetFunctionNameInfo(word, ref index, ref name, ref start, ref end, ref file) != 0)
            {
                return;
            }
            this.AddNavPoint(fileName, line);
            this.AddNavPoint((string)file, start);
            this.ShowLine((string)file, start);
        }

        public void Navigate(bool forward)
        {
            int next = this.m_navIndex + (forward ? 1 : -1);
            if (next < 0 || next >= this.m_navPoints.Count)
            {
                return;
            }
            this.m_navIndex = next;
            this.ShowLine(this.m_navPoints[next].FileName, this.m_navPoints[next].Line);
            this.AppMain.EnableGUICommand("EditNavBackward", this.m_navIndex > 0);
            this.AppMain.EnableGUICommand("EditNavForward", this.m_navIndex < this.m_navPoints.Count - 1);
        }

        #endregion
    }
}

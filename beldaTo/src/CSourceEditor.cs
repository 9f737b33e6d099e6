/*
 * Ties one project source file to its editor windows: it loads the file into a main editor form,
 * prompting for a password when the file is encrypted, and saves it with a backup copy. It also
 * keeps project breakpoints, GUI command states and the window caption in step with the editor.
 * The list of editor forms is shared state: entry 0 is the main editor that the accessors and
 * commands use, and later entries are task views that ClearDebugViews closes. Open() creates the
 * main form and picks read-only mode, then Open(frmEditor) loads the text and restores breakpoints
 * and geometry. Save and Restore push editor breakpoints back into the project through
 * UpdateBreakpoints.
 */
namespace beldaTo
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using beldaNor;
    using beldaTo;

    internal class CSourceEditor : IProjectDoc
    {
        // Fields
        public static bool NeedsReformat = false;
        /// <summary>
        /// Owning project; supplies the project directory, the application core, breakpoints and
        /// the encryption password defaults used throughout.
        /// </summary>
        public CProject Project;
        public DateTime TimeSavedInController;
        /// <summary>
        /// Stored window geometry; Open only applies it to the main form when both Width and Height
        /// are positive.
        /// </summary>
        public SWindow Window;

        public int FileType;
        public bool IsNew;
        public bool IsOpen;
        public bool IsRemoved;
        public bool Opening;
        /// <summary>
        /// Stored as an int and cast to FormWindowState on the first load of the main form.
        /// </summary>
        public int WinState;
        /// <summary>
        /// Index 0 is the main editor form. Later entries are extra views carrying a TaskID. IsOpen
        /// is recomputed from this list's count in RemoveForm, so adding or removing forms must go
        /// through the members that keep both in step.
        /// </summary>
        public List<frmEditor> m_frmEditors;
        protected bool m_isCompiled;
        protected bool m_canCloseWithoutSave;
        protected bool m_changed;
        /// <summary>
        /// Key that links project breakpoints to this document; restoring and collecting
        /// breakpoints both filter by it.
        /// </summary>
        protected int m_docIndex;
        /// <summary>
        /// Filled in after a successful encrypted load and reused by Save for EncryptSave.
        /// </summary>
        protected string m_encryptionPassword;
        protected string m_fileName;
        protected bool m_isEncrypted;
        protected bool m_lineChanged;
        protected string m_name;
        protected string m_objFileName;
        protected string m_objPath;
        protected bool m_sendToController;
        protected bool m_storeInController;
        protected bool m_wasOpen;

        public CSourceEditor()
        {
            // The constructor leaves the form list empty and the document closed, so Open() must
            // run before anything that reads entry 0.
            this.m_frmEditors = new List<frmEditor>();
            this.m_canCloseWithoutSave = false;
            this.m_changed = false;
            this.m_encryptionPassword = "";
            this.m_isCompiled = false;
            this.m_isEncrypted = false;
            this.m_lineChanged = false;
            this.m_sendToController = false;
            this.m_storeInController = false;
            this.m_wasOpen = false;
            this.m_docIndex = 0;
            this.IsOpen = false;
            this.Opening = false;
            // A fresh SWindow is expected to carry no positive size, so Open leaves form placement
            // alone until geometry is stored.
            this.Window = new SWindow();
            this.WinState = 0;
        }

        public virtual void Activate()
        {
            if (this.IsOpen)
            {
                this.m_frmEditors[0].Activate();
            }
        }

        /// <summary>
        /// taskID 0 clears every task view; any other value clears only views whose TaskID matches.
        /// </summary>
        public void ClearDebugViews(int taskID)
        {
            // Walks backwards and stops before index 0: closing a view may remove it from the
            // list, and counting down keeps the remaining indices valid. The main form is reset
            // below instead of being closed.
            for (int i = this.m_frmEditors.Count - 1; i > 0; i += -1)
            {
                if ((taskID == 0) || (this.m_frmEditors[i].TaskID == taskID))
                {
                    this.m_frmEditors[i].StepLine = 0;
                    this.m_frmEditors[i].Close();
                }
            }
            // The main form is not closed, only reset: its task binding and its step and error
            // markers are cleared.
            if (this.IsOpen && ((taskID == 0) || (this.m_frmEditors[0].TaskID == taskID)))
            {
                this.m_frmEditors[0].TaskID = 0;
                this.m_frmEditors[0].StepLine = 0;
                this.m_frmEditors[0].ErrorLine = 0;
            }
        }

        /// <summary>
        /// MarshalAs U1 marshals the bool as a single byte; the same attribute appears on the other
        /// bool members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Open(frmEditor f)
        {
            // IsOpen is set before loading; every failure path below goes through RemoveForm,
            // which recomputes IsOpen from the list count.
            this.IsOpen = true;
            f.Editor = this;
            this.Opening = true;
            this.m_canCloseWithoutSave = false;
            f.MdiParent = this.Project.AppMain.MainForm;
            f.AppMain = this.Project.AppMain;
            this.SetCaption(f);
            bool firstLoad = false;
            // Text is loaded only once per form; reshowing an already loaded form skips straight
            // to breakpoints and display.
            if (!f.Loaded)
            {
                FileInfo info = new FileInfo(this.Project.ProjectDir + this.m_fileName);
                if (info.Exists)
                {
                    if (this.m_isEncrypted)
                    {
                        string password = null;
                        bool cancelled = false;
                        // The first attempt uses the project's default password, so no prompt
                        // appears when that password works.
                        int loadResult = f.txtEdit.EncryptLoad(this.Path, this.Project.DefaultEncryptionPassword);
                        if (loadResult == 0)
                        {
                            this.m_encryptionPassword = this.Project.DefaultEncryptionPassword;
                        }
                        // While EncryptLoad keeps returning this particular code, the user is
                        // prompted again. A cancelled dialog breaks out with cancelled set, and a
                        // failed retry shows a message before the next prompt.
                        while (loadResult == 0x29bc)
                        {
                            string prompt = string.Format(CCaptions.GetCaption(0xe15), this.FileName);
                            if (frmGetPassword.GetPassword(CCaptions.GetCaption(0xe13), prompt, ref password) != DialogResult.OK)
                            {
                                cancelled = true;
                                break;
                            }
                            string fileName = this.Project.ProjectDir + this.m_fileName;
                            loadResult = f.txtEdit.EncryptLoad(fileName, password);
                            // A successful password becomes the project default only when the
                            // project allows a default password.
                            if ((loadResult == 0) && this.Project.AllowDefaultEncryptionPassword)
                            {
                                this.Project.DefaultEncryptionPassword = password;
                            }
                            this.m_encryptionPassword = password;
                            if (loadResult == 0x29bc)
                            {
                                Utils.MsgBox(CCaptions.GetCaption(0x3a8), MessageBoxIcon.Exclamation);
                            }
                        }
                        // Either a cancelled prompt or any other nonzero load result abandons the
                        // open. The form is dropped from the list and false is returned, so
                        // callers must check the result.
                        if (cancelled || (loadResult != 0))
                        {
                            Utils.MsgBox(string.Format(CCaptions.GetCaption(0xe27), this.FileName));
                            this.Opening = false;
                            this.RemoveForm(f);
                            return false;
                        }
                    }
                    else if (info.Length > 0L)
                    {
                        string str2 = this.Path;
                        f.txtEdit.Load(ref str2);
                    }
                }
                // firstLoad is true only on the first load, so the stored WinState is applied once and
                // not on later re-shows.
                firstLoad = true;
                f.Loaded = true;
            }
            // A freshly opened document starts unchanged, so Save and Restore start disabled.
            this.Project.AppMain.EnableGUICommand("FileSave", false);
            this.Project.AppMain.EnableGUICommand("FileRestore", false);
            using (List<SBreakpoint>.Enumerator enumerator = this.Project.Breakpoints.BreakpointData.GetEnumerator())
            {
                SBreakpoint current;
                while (enumerator.MoveNext())
                {
                    current = enumerator.Current;
                    if ((current.breakpointType == EBreakpointType.Program) && (current.docIndex == this.m_docIndex))
                    {
                        int lineNumber = current.lineNumber;
                        if (lineNumber <= f.txtEdit.GetLineCount())
                        {
                            f.txtEdit.SetBreakpoint(lineNumber, true);
                        }
                    }
                }
            }
            // Geometry and window state are applied only to the main form, never to task views.
            if (f == this.m_frmEditors[0])
            {
                Size size;
                Point point;
                SWindow window = this.Window;
                if ((window.Width > 0) && (window.Height > 0))
                {
                    point = new Point(window.Left, window.Top);
                    f.Location = point;
                    window = this.Window;
                    size = Utils.ReverseScaleSize(window.Width, window.Height);
                    f.Size = size;
                }
                if (firstLoad)
                {
                    f.WindowState = (FormWindowState)this.WinState;
                }
            }
            f.Show();
            f.Focus();
            // Pumps pending UI messages before Opening is cleared, so the show and focus complete
            // while the document still reports it is opening.
            Utils.MyDoEvents();
            this.Opening = false;
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Open()
        {
            // On first open the main form is created and made read-only by default. It becomes
            // editable only when the project is writable, no controller tasks are running, the
            // controller is not in monitor mode, and the user holds the EditPrograms right.
            if (!this.IsOpen)
            {
                this.m_frmEditors.Add(new frmEditor());
                this.m_changed = false;
                this.m_wasOpen = false;
                
                CProject project = this.Project;
                
                m_frmEditors[0].txtEdit.ReadOnly = true;
                if (!project.ReadOnly)
                {
                    ecCore core = project.AppMain;
                    CController controller = core.Controller;
                    if ((!controller.TasksRunning && !controller.MonitorMode) && core.Security.UserHasRight(EUserRights.EditPrograms, true))
                    {
                        m_frmEditors[0].txtEdit.ReadOnly = false;
                    }
                }
                // If Open(frmEditor) fails, that form is removed again and false is passed back to
                // the caller.
                return this.Open(this.m_frmEditors[0]);
            }
            // An already open document is not reloaded: a minimized main form is restored to the
            // application's MDI restore state and activated.
            if (this.m_frmEditors[0].WindowState == FormWindowState.Minimized)
            {
                this.m_frmEditors[0].WindowState = this.Project.AppMain.MdiRestoreState;
            }
            this.Project.AppMain.MainForm.MyActivateMdiChild(this.m_frmEditors[0]);
            return true;
        }

        public void Close()
        {
            if (this.IsOpen)
            {
                this.m_frmEditors[0].Close();
            }
        }

        /// <summary>
        /// Searches the open editor first, where lineIndex and colIndex are updated in place. With
        /// onlyIfOpen the editor result is returned as is, and a closed document simply yields
        /// false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Find(string findText, ref int lineIndex, ref int colIndex, [MarshalAs(UnmanagedType.U1)] bool onlyIfOpen, [MarshalAs(UnmanagedType.U1)] bool userFind, [MarshalAs(UnmanagedType.U1)] bool wholeWord, [MarshalAs(UnmanagedType.U1)] bool matchCase)
        {
            bool found = false;
            if (this.IsOpen)
            {
                found = this.m_frmEditors[0].txtEdit.Find(findText, ref lineIndex, ref colIndex, wholeWord, matchCase, 1, userFind);
            }
            if (onlyIfOpen)
            {
                return found;
            }
            // For a closed document the file on disk is checked before opening it. Unencrypted
            // text is read in full and searched either case-sensitively or with both sides
            // upper-cased. Encrypted files cannot be read here, so they count as a match and get
            // opened.
            if (!this.IsOpen)
            {
                if (!this.m_isEncrypted)
                {
                    StreamReader reader = ecCore.GetNewEncStreamReader(this.Path);
                    string str = reader.ReadToEnd();
                    reader.Close();
                    found = matchCase ? str.Contains(findText) : str.ToUpper().Contains(findText.ToUpper());
                }
                else
                {
                    found = true;
                }
                if (!found)
                {
                    return found;
                }
                // Opening may fail, for example on a cancelled password, so IsOpen is read again
                // afterwards.
                this.Open();
                bool isOpen = this.IsOpen;
                // For a user search the editor search is repeated so that lineIndex and colIndex
                // point at the hit.
                if (isOpen && userFind)
                {
                    found = this.m_frmEditors[0].txtEdit.Find(findText, ref lineIndex, ref colIndex, wholeWord, matchCase, 1, userFind);
                    return found;
                }
                // A user search on a document that failed to open reports no match. A non-user
                // search keeps the on-disk result without any positions.
                if (!isOpen && userFind)
                {
                    found = false;
                }
            }
            return found;
        }

        /// <summary>
        /// Reads from the main form directly, so the document must be open; with an empty form list
        /// the indexer throws.
        /// </summary>
        public virtual string GetLine(int lineNumber)
        {
            return this.m_frmEditors[0].txtEdit.GetLine(lineNumber);
        }

        public virtual void GetCurrLineCol(ref int lineNumber, ref int colNumber)
        {
            if (this.IsOpen)
            {
                this.m_frmEditors[0].txtEdit.GetCurrLineCol(ref lineNumber, ref colNumber);
            }
        }

        public virtual void GetSelectLinesCols(ref int selStartLine, ref int selStartCol, ref int selEndLine, ref int selEndCol)
        {
            if (this.IsOpen)
            {
                this.m_frmEditors[0].txtEdit.GetSelectLinesCols(ref selStartLine, ref selStartCol, ref selEndLine, ref selEndCol);
            }
        }

        public void Redraw()
        {
            this.m_frmEditors[0].Redraw();
        }

        /// <summary>
        /// Reloads the main editor from disk without touching the changed flag, breakpoints or
        /// caption. Missing or empty files are left as they are.
        /// </summary>
        public void Reload()
        {
            if (this.IsOpen)
            {
                FileInfo info = new FileInfo(this.Project.ProjectDir + this.m_fileName);
                if (info.Exists && (info.Length > 0L))
                {
                    string str = this.Path;
                    this.m_frmEditors[0].txtEdit.Load(ref str);
                }
            }
        }

        /// <summary>
        /// The only place IsOpen is recomputed from the list; removing the last form marks the
        /// document closed.
        /// </summary>
        public void RemoveForm(frmEditor f)
        {
            this.m_frmEditors.Remove(f);
            this.IsOpen = this.m_frmEditors.Count > 0;
        }

        public virtual void Rename([MarshalAs(UnmanagedType.U1)] bool saveAs)
        {
        }

        /// <summary>
        /// Needs an open document, since it uses the main form without checking IsOpen.
        /// </summary>
        public virtual void Replace(string replaceText)
        {
            this.m_frmEditors[0].txtEdit.ReplaceSelection(replaceText);
        }

        public void Restore()
        {
            // Any answer except No, for example a closed dialog, goes ahead and reloads the main
            // editor from disk.
            if (this.IsOpen && (Utils.AskYesNo(string.Format(CCaptions.GetCaption(0x1ab), this.m_fileName)) != DialogResult.No))
            {
                string str = this.Project.ProjectDir + this.m_fileName;
                this.m_frmEditors[0].txtEdit.Load(ref str);
                this.Project.AppMain.EnableGUICommand("FileSave", false);
                this.Project.AppMain.EnableGUICommand("FileRestore", false);
                this.m_changed = false;
                // After reverting, the caption drops its change marker. The project breakpoints
                // are then rebuilt from the breakpoints now in the editor.
                this.SetCaption(this.m_frmEditors[0]);
                this.UpdateBreakpoints();
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Save()
        {
            // An unchanged document counts as saved and returns true without writing anything.
            if (this.m_changed)
            {
                // Setting Changed to true again does not alter the caption. It does clear
                // IsCompiled, set SendToController and mark the project changed before the write.
                this.Changed = true;
                
                string errorMessage = "";
                this.UpdateBreakpoints();
                do
                {
                    try
                    {
                        // The previous file is copied to the same path plus ".bak", overwriting
                        // any earlier backup.
                        if (File.Exists(this.Path))
                        {
                            File.Copy(this.Path, this.Path + ".bak", true);
                        }
                        int result;
                        if (this.m_isEncrypted)
                        {
                            // Encrypted files are written with the password kept from loading.
                            result = this.m_frmEditors[0].txtEdit.EncryptSave(this.Path, this.m_encryptionPassword);
                        }
                        else
                        {
                            string str2 = this.Path;
                            result = this.m_frmEditors[0].txtEdit.Save(ref str2);
                        }
                        if (result != 0)
                        {
                            errorMessage = CCaptions.GetCaption(0x3b9);
                            // continue jumps to the while condition. errorMessage is nonempty by then, so
                            // the user is asked to retry or cancel.
                            continue;
                        }
                    }
                    catch (Exception exception)
                    {
                        // Exceptions, such as from the backup copy or the write, are turned into
                        // the same retry message with the exception text on a second line.
                        errorMessage = string.Format("{0}\n{1}", CCaptions.GetCaption(0x3b9), exception.Message);
                        continue;
                    }
                    // Only reached after a zero result. Save and Restore are disabled, Undo
                    // follows the editor's undo state, and the change is audited under the file
                    // name.
                    this.Project.AppMain.EnableGUICommand("FileSave", false);
                    this.Project.AppMain.EnableGUICommand("FileRestore", false);
                    this.Project.AppMain.EnableGUICommand("EditUndo", this.m_frmEditors[0].txtEdit.CanUndo());
                    this.Project.AppMain.Security.LogAudit(EAuditActions.ChangedProgram, this.FileName);
                    this.m_changed = false;
                    this.SetCaption(this.m_frmEditors[0]);
                    // Saving an include file refreshes the parser's include list and forces a
                    // project rebuild.
                    if (this.FileType == CFileTypes.ecInclude)
                    {
                        this.Project.UpdateParserIncludeFiles();
                        this.Project.RebuildRequired = true;
                    }
                    // A cancelled retry leaves the loop and returns false, and m_changed stays
                    // true.
                    return true;
                }
                while ((errorMessage.Length <= 0) || (Utils.AskRetryCancel(errorMessage) != DialogResult.Cancel));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only one suffix is added, in priority order: a task view shows its task number, then a
        /// read-only marker is shown, then " *" when changed. For TaskID 3 the caption ends in ":
        /// Task 3", with no change marker even if the text was edited.
        /// </summary>
        public void SetCaption(frmEditor f)
        {
            string text = this.m_fileName;
            if (f.TaskID > 0)
            {
                text = text + ": Task " + f.TaskID.ToString();
            }
            else if (this.Project.ReadOnly || !this.Project.AppMain.Security.UserHasRight(EUserRights.EditPrograms, true))
            {
                text = text + " " + CCaptions.GetCaption(0x7ba);
            }
            else if (this.m_changed)
            {
                text = text + " *";
            }
            f.Text = text;
        }

        /// <summary>
        /// Replaces this document's project breakpoints with the editor's current ones. Old entries
        /// are removed first, then the editor fills a buffer of 64 slots. Only positive line
        /// numbers are kept, each recorded with the function name found at that line, so at most 64
        /// breakpoints survive.
        /// </summary>
        public void UpdateBreakpoints()
        {
            object breakpoints = new int[0x40];
            this.Project.Breakpoints.RemoveDocBreakpoints(this.m_docIndex);
            this.m_frmEditors[0].txtEdit.GetBreakPoints(ref breakpoints);
            int[] array = (int[])breakpoints;
            for (int i = 0; i < 0x40; i++)
            {
                int lineNumber = array[i];
                if (lineNumber > 0)
                {
                    string funcName = this.m_frmEditors[0].GetFuncName(lineNumber);
                    this.Project.Breakpoints.AddBreakpoint(funcName, array[i], this.m_docIndex);
                }
            }
        }

        public void UpdatePreferences(frmEditor f)
        {
            if (this.IsOpen)
            {
                // A null form means the main editor.
                if (f == null)
                {
                    f = this.m_frmEditors[0];
                }
                f.txtEdit.AutoIndent = this.Project.AppMain.Preferences.Editor.AutoIndent;
                f.txtEdit.MarginIndicator = this.Project.AppMain.Preferences.Editor.MarginIndicators;
                // Undo is always turned on here, whatever the preferences say.
                f.txtEdit.UndoEnabled = true;
                f.txtEdit.FunctionSeparators = this.Project.AppMain.Preferences.Editor.FunctionSeparators;
                f.txtEdit.TabSize = (short)this.Project.AppMain.Preferences.Editor.TabStops;
                f.txtEdit.FontName = this.Project.AppMain.Preferences.Editor.Font.Name;
                f.txtEdit.FontSize = (int)this.Project.AppMain.Preferences.Editor.Font.Size;
                f.txtEdit.FontBold = this.Project.AppMain.Preferences.Editor.Font.Bold;
                // LangID 1 selects a different character set and reuses the editor font for syntax
                // help; any other language uses a fixed syntax-help font.
                if (ecCore.LangID == 1)
                {
                    f.txtEdit.FontCharSet = 0x80;
                    f.txtEdit.SyntaxHelpFontName = f.txtEdit.FontName;
                }
                else
                {
                    f.txtEdit.FontCharSet = 0x1;
                    f.txtEdit.SyntaxHelpFontName = "MS Sans Serif";
                }
                f.txtEdit.Refresh();
                // The caption is refreshed because the user's edit rights may have changed along
                // with the preferences.
                this.SetCaption(f);
            }
        }

        public virtual void Unselect()
        {
            if (this.IsOpen)
            {
                this.m_frmEditors[0].txtEdit.UnSelect();
            }
        }
        public bool CanCloseWithoutSave
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_canCloseWithoutSave;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_canCloseWithoutSave = value;
            }
        }
        public bool Changed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_changed;
            }
            // Whatever the value, compiled state is cleared and the document is flagged to be sent
            // to the controller.
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                bool flag = true;
                bool flag2 = this.m_changed != value;
                this.m_changed = value;
                this.m_isCompiled = false;
                this.m_sendToController = true;
                // The GUI commands are updated only when the document is open. Only a true value
                // marks the project changed, and the caption is redrawn only when the flag
                // actually flipped.
                if (this.IsOpen)
                {
                    this.Project.AppMain.EnableGUICommand("FileRestore", true);
                    this.Project.AppMain.EnableGUICommand("FileSave", true);
                    if (value == flag)
                    {
                        this.Project.Changed = true;
                    }
                    if (flag2)
                    {
                        this.SetCaption(this.m_frmEditors[0]);
                    }
                }
            }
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

        public virtual int DocType
        {
            get
            {
                return 0;
            }
        }

        public bool IsCompiled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_isCompiled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_isCompiled = value;
            }
        }

        public bool IsEncrypted
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_isEncrypted;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_isEncrypted = value;
            }
        }

        public string EncryptionPassword
        {
            get
            {
                return this.m_encryptionPassword;
            }
            set
            {
                this.m_encryptionPassword = value;
            }
        }

        public virtual string FileName
        {
            get
            {
                return this.m_fileName;
            }
        }

        public bool LineChanged
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_lineChanged;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_lineChanged = value;
            }
        }

        /// <summary>
        /// Exposes the main form's editor control; requires the document to be open.
        /// </summary>
        public AxProgEdit70.AxProgedit MainEditor
        {
            get
            {
                return this.m_frmEditors[0].txtEdit;
            }
        }

        public virtual string Name
        {
            get
            {
                return this.m_name;
            }
            set
            {
                this.m_name = value;
            }
        }

        public string ObjFileName
        {
            get
            {
                return this.m_objFileName;
            }
        }

        /// <summary>
        /// Built by joining the project directory and the object file name by plain concatenation,
        /// with no separator inserted.
        /// </summary>
        public string ObjPath
        {
            get
            {
                return (this.Project.ProjectDir + this.m_objFileName);
            }
        }

        /// <summary>
        /// Same plain concatenation for the source file; Open, Save, Find and Reload all read and
        /// write through this path.
        /// </summary>
        public string Path
        {
            get
            {
                return (this.Project.ProjectDir + this.m_fileName);
            }
        }

        public virtual string SelectedText
        {
            get
            {
                // A closed document reports an empty selection rather than throwing.
                if (this.IsOpen)
                {
                    return this.m_frmEditors[0].txtEdit.SelText;
                }
                return "";
            }
        }

        public bool SendToController
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_sendToController;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_sendToController = value;
            }
        }

        public bool StoreInController
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_storeInController;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_storeInController = value;
            }
        }

        public bool WasOpen
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Also reports true while the document is currently open, whatever was last
                // stored.
                return (this.m_wasOpen || this.IsOpen);
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_wasOpen = value;
            }
        }
    }


}

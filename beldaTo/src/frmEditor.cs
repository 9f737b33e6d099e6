/*
 * Hosts an editor control for one program or include file inside an MDI child and connects it to
 * the shared CSourceEditor, the parser, the debugger and the controller. Every edited line is sent
 * to the parser, which returns it recased and coloured. The main window's command states are
 * recomputed when this window is activated, deactivated, keyed or clicked. The first form in
 * Editor.m_frmEditors is treated as the main editor: only it stores its window position, saves
 * breakpoints and asks about unsaved edits. Setting TaskID and StepLine turns a window into a
 * debug view, and Step then drives the halted task through the controller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using beldaNor;
using AxProgEdit70;

namespace beldaTo
{
    /// <summary>
    /// MDI window that edits one program or include file (CSourceEditor). The first window of a
    /// file is its main editor; further windows are debug views of a task (TaskID), showing where
    /// that task stopped (StepLine) while it is halted.
    /// </summary>
    internal class frmEditor : CMyMdiChild
    {
        /// <summary>
        /// Step casts the chosen value to int and passes it to Controller.Step, so these numbers
        /// are exactly what the controller receives.
        /// </summary>
        public enum EStepType
        {
            StepInto = 0,
            StepOver = 1,
            Walk = 2
        }

        private System.ComponentModel.Container components;
        public AxProgEdit70.AxProgedit txtEdit;
        /// <summary>
        /// The file model this window shows; it is shared by all windows of the same file and must
        /// be set before the form loads, since frmEditor_Load reads it without a null check.
        /// </summary>
        public CSourceEditor Editor;
        /// <summary>
        /// Until this is true, txtEdit_Changed ignores edits, so filling the control does not mark
        /// the file as changed.
        /// </summary>
        public bool Loaded;
        private int m_taskID;
        private int m_stepLine;

        public frmEditor()
        {
            // Editor stays null until the creator assigns it, which is why the property setters
            // and some handlers test for null.
            this.Editor = null;
            this.Loaded = false;
            this.m_taskID = 0;
            this.m_stepLine = 0;
            // Find and Replace search program and include files.
            this.CanFindReplace = true;
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.txtEdit = new AxProgEdit70.AxProgedit();
            this.txtEdit.BeginInit();
            this.SuspendLayout();
            this.txtEdit.Dock = DockStyle.Fill;
            this.txtEdit.Location = new Point(0, 0);
            this.txtEdit.Name = "txtEdit";
            this.txtEdit.Size = new Size(560, 380);
            this.txtEdit.TabIndex = 0;
            this.txtEdit.Changed += new EventHandler(this.txtEdit_Changed);
            this.txtEdit.FormatLine += new _DProgeditEvents_FormatLineEventHandler(this.txtEdit_FormatLine);
            this.txtEdit.KeyUpEvent += new _DProgeditEvents_KeyUpEventHandler(this.txtEdit_KeyUpEvent);
            this.txtEdit.MouseUpEvent += new _DProgeditEvents_MouseUpEventHandler(this.txtEdit_MouseUpEvent);
            this.txtEdit.AfterKeyPress += new _DProgeditEvents_AfterKeyPressEventHandler(this.txtEdit_AfterKeyPress);
            this.txtEdit.GetSyntaxListItems += new _DProgeditEvents_GetSyntaxListItemsEventHandler(this.txtEdit_GetSyntaxListItems);
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(560, 380);
            this.Controls.Add(this.txtEdit);
            this.Name = "frmEditor";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "frmEditor";
            this.Load += new EventHandler(this.frmEditor_Load);
            this.Activated += new EventHandler(this.frmEditor_Activated);
            this.Deactivate += new EventHandler(this.frmEditor_Deactivate);
            this.FormClosing += new FormClosingEventHandler(this.frmEditor_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.frmEditor_FormClosed);
            this.Move += new EventHandler(this.frmEditor_Move);
            this.Resize += new EventHandler(this.frmEditor_Resize);
            this.txtEdit.EndInit();
            this.ResumeLayout(false);
        }

        #region properties

        /// <summary>
        /// The task this window follows; 0 for the plain editor. Setting it re-titles the window.
        /// </summary>
        public int TaskID
        {
            get { return this.m_taskID; }
            set
            {
                // The caption is rebuilt only once Editor is known; before that the new ID is just
                // stored.
                this.m_taskID = value;
                if (this.Editor != null)
                {
                    this.Editor.SetCaption(this);
                }
            }
        }

        /// <summary>The line where the halted task stands (0 for none); the caret goes there.</summary>
        public int StepLine
        {
            get { return this.m_stepLine; }
            set
            {
                this.m_stepLine = value;
                // The executing-line marker follows the step line, so assigning 0 clears both the
                // marker and the stepping state.
                this.txtEdit.ExecLine = value;
                if (value > 0)
                {
                    this.txtEdit.SetCurrLineCol(value, 1);
                    this.txtEdit.CaretToMiddle();
                }
                // Stepping commands are re-enabled here, after Step disabled them, once the task
                // reports its new stop line.
                this.UpdateStepCommands();
            }
        }

        /// <summary>The line marked as executing while walking (0 for none).</summary>
        public int ExecLine
        {
            get { return this.txtEdit.ExecLine; }
            set { this.txtEdit.ExecLine = value; }
        }

        /// <summary>The line marked with an error (0 for none); the caret goes there.</summary>
        public int ErrorLine
        {
            get { return this.txtEdit.ErrorLine; }
            set
            {
                // Assigning 0 removes the marker and leaves the caret where it is, as
                // txtEdit_Changed does on every edit.
                this.txtEdit.ErrorLine = value;
                if (value > 0)
                {
                    this.txtEdit.SetCurrLineCol(value, 1);
                    this.txtEdit.CaretToMiddle();
                }
            }
        }

        /// <summary>The line of a call shown from the call stack (0 for none).</summary>
        public int CallLine
        {
            get { return this.txtEdit.CallLine; }
            set { this.txtEdit.CallLine = value; }
        }

        #endregion

        #region CMyMdiChild

        public override void Copy()
        {
            this.txtEdit.CopySelection();
            // Copy does not change the text, but the command states are refreshed along with every
            // other selection action.
            this.UpdateEditMenu();
        }

        public override void Cut()
        {
            this.txtEdit.CutSelection();
            this.UpdateEditMenu();
        }

        public override void Paste()
        {
            this.txtEdit.Paste();
        }

        public override void Undo()
        {
            this.txtEdit.Undo();
            this.UpdateEditMenu();
        }

        public override void SelectAll()
        {
            this.txtEdit.SelectAll();
            this.UpdateEditMenu();
        }

        public override void Rename([MarshalAs(UnmanagedType.U1)] bool saveAs)
        {
            // Renaming, restoring and saving work on the shared file model, so they act the same
            // from any window of the file.
            this.Editor.Rename(saveAs);
        }

        public override void Restore()
        {
            this.Editor.Restore();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Save()
        {
            return this.Editor.Save();
        }

        public override void ShowHelp()
        {
            EHelpID helpID = EHelpID.SourceEditor;
            // GetHelpID may overwrite helpID through the ref argument even when it fails, so the
            // default is set again on failure.
            if (!this.AppMain.Parser.GetHelpID(this.txtEdit, ref helpID))
            {
                helpID = EHelpID.SourceEditor;
            }
            this.AppMain.ShowHelp(helpID);
        }

        #endregion

        /// <summary>
        /// The name of the function that holds a line: the nearest "Function name" above it.
        /// </summary>
        public string GetFuncName(int lineNumber)
        {
            for (int line = lineNumber; line >= 1; line--)
            {
                string text = this.txtEdit.GetLine(line).Trim();
                // Leading blanks were trimmed, and the keyword must be followed by a space or a
                // tab, so a line like "FunctionX" does not count.
                if (text.StartsWith("Function ", StringComparison.OrdinalIgnoreCase) || text.StartsWith("Function\t", StringComparison.OrdinalIgnoreCase))
                {
                    // Eight is the length of "Function", so rest holds what follows the keyword,
                    // trimmed.
                    string rest = text.Substring(8).Trim();
                    int end = 0;
                    // The name is the leading run of letters, digits and underscores; for
                    // "Function Main_2(x)" rest is "Main_2(x)", the loop stops at "(" with end =
                    // 6, and "Main_2" is returned.
                    while (end < rest.Length && (char.IsLetterOrDigit(rest[end]) || rest[end] == '_'))
                    {
                        end++;
                    }
                    return rest.Substring(0, end);
                }
            }
            return "";
        }

        /// <summary>Formats every line again, e.g. after the parser or the fonts changed.</summary>
        public void Redraw()
        {
            // The changed flag is remembered first because reassigning the text can raise Changed,
            // and txtEdit_Changed would then mark the file as edited.
            bool changed = this.Editor != null && this.Editor.Changed;
            int line = 0, col = 0;
            this.txtEdit.GetCurrLineCol(ref line, ref col);
            // Reassigning the same text makes the control format every line again through
            // FormatLine, and the caret position saved above is then put back.
            this.txtEdit.Text = this.txtEdit.Text;
            this.txtEdit.SetCurrLineCol(line, col);
            if (this.Editor != null && !changed)
            {
                this.Editor.Changed = false;
            }
        }

        /// <summary>
        /// Steps the halted task of this window; the controller stops it again at the next line.
        /// </summary>
        public void Step(EStepType stepType)
        {
            // A window that follows no task (TaskID 0) has nothing to step.
            if (this.m_taskID <= 0)
            {
                return;
            }
            // The stepping commands are disabled before the controller call so that they cannot be
            // used again while this step is still pending.
            this.AppMain.Debugger.UnHighLightStepLines();
            this.AppMain.EnableGUICommand("RunStepInto", false);
            this.AppMain.EnableGUICommand("RunStepOver", false);
            this.AppMain.EnableGUICommand("RunWalk", false);
            int err = this.AppMain.Controller.Step(this.m_taskID, (int)stepType);
            // On an error the task has not moved, so the message is shown and the commands are set
            // back from the unchanged task and step line.
            if (err != 0)
            {
                Utils.MsgBox(this.AppMain.Controller.MakeErrMsg(err), MessageBoxIcon.Exclamation);
                this.UpdateStepCommands();
            }
        }

        private void UpdateStepCommands()
        {
            // Only the active child may set the Run commands; otherwise a background window would
            // overwrite the active window's state.
            if (this.AppMain == null || this.AppMain.CurrentChild != this)
            {
                return;
            }
            // Stepping needs both a task and a stop line, so for TaskID 3 with StepLine 0 (task
            // running) every Run command here is disabled.
            bool canStep = this.m_taskID > 0 && this.m_stepLine > 0;
            this.AppMain.EnableGUICommand("RunStepInto", canStep);
            this.AppMain.EnableGUICommand("RunStepOver", canStep);
            this.AppMain.EnableGUICommand("RunWalk", canStep);
            this.AppMain.EnableGUICommand("RunResume", canStep);
            this.AppMain.EnableGUICommand("RunCallStack", canStep);
        }

        private void UpdateEditMenu()
        {
            bool selected = this.txtEdit.TextSelected();
            bool writable = !this.txtEdit.ReadOnly;
            // Cut needs a selection and a writable text; Copy needs only a selection.
            this.AppMain.EnableGUICommand("EditCut", selected && writable);
            this.AppMain.EnableGUICommand("EditCopy", selected);
            // Paste also requires text on the clipboard and a window that is not minimized.
            this.AppMain.EnableGUICommand("EditPaste", writable && this.WindowState != FormWindowState.Minimized && Clipboard.ContainsText());
            this.AppMain.EnableGUICommand("EditUndo", this.txtEdit.CanUndo());
        }

        private void frmEditor_Load(object sender, EventArgs e)
        {
            this.DocIndex = this.Editor.DocIndex;
            this.m_helpID = EHelpID.SourceEditor;
            this.Editor.UpdatePreferences(this);
            // The form is registered with the debugger here and removed again in
            // frmEditor_FormClosed.
            this.AppMain.Debugger.EditorInstances.Add(this);
            Utils.MyPerformScaling(this);
        }

        private void frmEditor_Activated(object sender, EventArgs e)
        {
            bool writable = !this.txtEdit.ReadOnly;
            this.AppMain.EnableGUICommand("FileClose", true);
            // Save and Restore are offered only while the shared file has unsaved edits.
            this.AppMain.EnableGUICommand("FileSave", this.Editor.Changed);
            this.AppMain.EnableGUICommand("FileRestore", this.Editor.Changed);
            this.AppMain.EnableGUICommand("FileSaveAs", writable);
            this.AppMain.EnableGUICommand("FileRename", writable);
            this.AppMain.EnableGUICommand("FilePrint", true);
            this.AppMain.EnableGUICommand("EditSelectAll", true);
            this.AppMain.EnableGUICommand("EditCommentBlock", writable);
            this.AppMain.EnableGUICommand("EditUncommentBlock", writable);
            this.AppMain.EnableGUICommand("EditIndent", writable);
            this.AppMain.EnableGUICommand("EditOutdent", writable);
            this.AppMain.EnableGUICommand("EditGoToDef", true);
            // Breakpoints can be toggled only in program files, not in include files.
            this.AppMain.EnableGUICommand("RunToggleBreakpoint", this.Editor.FileType == CFileTypes.ecProgram);
            this.UpdateEditMenu();
            this.UpdateStepCommands();
        }

        private void frmEditor_Deactivate(object sender, EventArgs e)
        {
            // The breakpoints toggled in the main editor go to the project (and from there to
            // the controller) when the user leaves it, e.g. for the Run window.
            if (this.Editor.m_frmEditors.Count > 0 && this.Editor.m_frmEditors[0] == this)
            {
                // Every other window of the file skips this, so breakpoints are taken only from
                // the main editor.
                this.Editor.UpdateBreakpoints();
            }
            // Only file and editing commands are switched off; the edit-menu and Run commands are
            // set again by the next window that is activated.
            this.AppMain.EnableGUICommand("FileSave", false);
            this.AppMain.EnableGUICommand("FileRestore", false);
            this.AppMain.EnableGUICommand("FileSaveAs", false);
            this.AppMain.EnableGUICommand("FileRename", false);
            this.AppMain.EnableGUICommand("EditCommentBlock", false);
            this.AppMain.EnableGUICommand("EditUncommentBlock", false);
            this.AppMain.EnableGUICommand("EditIndent", false);
            this.AppMain.EnableGUICommand("EditOutdent", false);
            this.AppMain.EnableGUICommand("RunToggleBreakpoint", false);
        }

        /// <summary>
        /// Unsaved edits are asked about only when the main editor closes on the user's or the
        /// main window's request; debug views close without asking.
        /// </summary>
        private void frmEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Debug views, and forms no longer listed, close without any question or breakpoint
            // update.
            if (this.Editor.m_frmEditors.Count == 0 || this.Editor.m_frmEditors[0] != this)
            {
                return;
            }
            // The question is asked when the user closes the window, or when the main window
            // closes and ecCore.ShutdownBySystem is not set; other close reasons skip it.
            if (e.CloseReason == CloseReason.UserClosing ||
                (e.CloseReason == CloseReason.MdiFormClosing && !ecCore.ShutdownBySystem))
            {
                if (this.Editor.Changed && !this.Editor.CanCloseWithoutSave)
                {
                    // The prompt is a caption formatted with the file name.
                    DialogResult result = Utils.AskYesNoCancel(string.Format(CCaptions.GetCaption(426), this.Editor.FileName));
                    if (result == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        // Cancelling also clears the project's close-without-save state.
                        this.Editor.Project.ClearCloseWithoutSave();
                    }
                    else if (result == DialogResult.Yes)
                    {
                        // A failed save keeps the window open so the edits are not lost.
                        if (!this.Editor.Save())
                        {
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        // Answering No records the choice on the file, so the later checks do not
                        // ask again.
                        this.Editor.CanCloseWithoutSave = true;
                    }
                }
            }
            if (!e.Cancel)
            {
                // The breakpoints set in the editor are kept in the project.
                this.Editor.UpdateBreakpoints();
            }
        }

        /// <summary>
        /// Closing the main editor closes the file: unsaved edits are dropped (the user chose so)
        /// and the debug views go with it.
        /// </summary>
        private void frmEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Whether this was the main editor is decided before RemoveForm, because removing this
            // form changes which form is at index 0.
            bool mainEditor = this.Editor.m_frmEditors.Count > 0 && this.Editor.m_frmEditors[0] == this;
            this.AppMain.Debugger.EditorInstances.Remove(this);
            this.Editor.RemoveForm(this);
            if (mainEditor)
            {
                this.Editor.WasOpen = false;
                // The loop runs backwards because each Close runs that form's FormClosed, which
                // removes it from the same list.
                for (int i = this.Editor.m_frmEditors.Count - 1; i >= 0; i--)
                {
                    this.Editor.m_frmEditors[i].Close();
                }
                // The edits were dropped, so the file is as saved again.
                if (this.Editor.Changed)
                {
                    // Clearing Changed marks the file as matching its saved copy again.
                    this.Editor.Changed = false;
                }
                this.Editor.CanCloseWithoutSave = false;
                this.Editor.LineChanged = false;
            }
        }

        private void frmEditor_Move(object sender, EventArgs e)
        {
            // Only the main editor in the normal state stores its position, so positions while
            // minimized or maximized or during opening are not saved.
            if (this.Editor != null && !this.Editor.Opening && this.WindowState == FormWindowState.Normal &&
                this.Editor.m_frmEditors.Count > 0 && this.Editor.m_frmEditors[0] == this)
            {
                this.Editor.Window.Left = this.Left;
                this.Editor.Window.Top = this.Top;
            }
        }

        private void frmEditor_Resize(object sender, EventArgs e)
        {
            if (this.Editor != null && !this.Editor.Opening &&
                this.Editor.m_frmEditors.Count > 0 && this.Editor.m_frmEditors[0] == this)
            {
                // The size is stored only in the normal state, but the window state is always
                // stored, so the file can reopen maximized with its last normal size.
                if (this.WindowState == FormWindowState.Normal)
                {
                    this.Editor.Window.Width = this.Width;
                    this.Editor.Window.Height = this.Height;
                }
                this.Editor.WinState = (int)this.WindowState;
            }
        }

        private void txtEdit_Changed(object sender, EventArgs e)
        {
            // Changes made while the file is opening or before Loaded is set do not mark the file
            // as edited.
            if (this.Editor != null && !this.Editor.Opening && this.Loaded)
            {
                this.Editor.Changed = true;
                // An edit clears the error marker, since the marked line may no longer hold the
                // error.
                this.ErrorLine = 0;
                this.AppMain.EnableGUICommand("EditUndo", this.txtEdit.CanUndo());
            }
        }

        /// <summary>
        /// Each edited line goes through the parser, which returns it with keywords in their case
        /// and coloured; include files allow only declarations.
        /// </summary>
        private void txtEdit_FormatLine(object sender, _DProgeditEvents_FormatLineEvent e)
        {
            if (this.AppMain == null || this.Editor == null)
            {
                return;
            }
            if (this.Editor.FileType == CFileTypes.ecInclude)
            {
                // The parser writes the recased text and the formatted text back into the event
                // through the two ref arguments.
                this.AppMain.Parser.SpelParser.CheckIncSyntax(e.lineText, this.Editor.FileName, e.lineNumber, ref e.lineText, ref e.fLineText);
            }
            else
            {
                this.AppMain.Parser.SpelParser.CheckSyntax(e.lineText, this.Editor.FileName, e.lineNumber, ref e.lineText, ref e.fLineText);
            }
        }

        private void txtEdit_KeyUpEvent(object sender, _DProgeditEvents_KeyUpEvent e)
        {
            this.UpdateEditMenu();
        }

        private void txtEdit_MouseUpEvent(object sender, _DProgeditEvents_MouseUpEvent e)
        {
            this.UpdateEditMenu();
        }

        private void txtEdit_AfterKeyPress(object sender, _DProgeditEvents_AfterKeyPressEvent e)
        {
            switch (e.keyAscii)
            {
                // These ASCII codes are backspace, space, the two parentheses, comma and equals
                // sign; only these keys send syntax help to the project.
                case 8:
                case 0x20:
                case 0x28:
                case 0x29:
                case 0x2c:
                case 0x3d:
                    this.Editor.Project.ProcessSyntaxHelp(this.txtEdit, e.keyAscii);
                    break;
            }
        }

        private void txtEdit_GetSyntaxListItems(object sender, _DProgeditEvents_GetSyntaxListItemsEvent e)
        {
            int count = 0;
            // The list starts as an empty array, so the control always receives an array even if
            // the parser adds nothing.
            object list = new string[0];
            // The parser fills count and list with the entries for the name the control asked for.
            this.AppMain.Parser.SpelParser.GetEnumPointLabel(e.listName, true, ref count, ref list);
            e.list = list;
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only managed components are released, and only when called from Dispose rather than
            // from a finalizer.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

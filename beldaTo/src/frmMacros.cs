/*
 * Provides a non-modal dialog for editing, saving and running command macros that are bound to
 * Alt+function keys. Load fills a key list whose item values index Project.Macros. Choosing a key
 * loads that macro's name and code under m_loading, and later edits set m_dataChanged and enable
 * Apply or Restore, which write the macro back and save it or reload it. Execute connects through
 * the controller and sends each non-blank line to ExecUserSPELCmd, writing replies and colored
 * errors into the read-only output editor. m_executing and m_abort coordinate the run with Abort,
 * Ctrl+C, closing and the main application's Edit commands.
 */
namespace beldaTo
{
    using AxProgEdit70;
    using beldaNor;
    using ProgEdit70;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    internal partial class frmMacros : Form
    {
        private ecLabel lblFunctionKey;
        /// <summary>
        /// Each item is an SListItem whose Value indexes Project.Macros. Because Alt+F4 is left out
        /// of the list, the combo position and the macro index differ past F3.
        /// </summary>
        public ecComboBox cmbFunctionKey;
        private ecLabel lblMacroName;
        private ecTextBox txtMacroName;
        private ecLabel lblMacro;
        private ecLabel lblOutput;
        private ecButton btnExecute;
        private ecButton btnAbort;
        private ecGroupBox gboxMacros;
        private ecButton btnApply;
        private ecButton btnRestore;
        private ecPanel panOutput;
        private ecPanel panMacro;
        /// <summary>
        /// Read-only editor that holds the command replies, the completion or abort captions, and
        /// error lines colored by AppendErrorText.
        /// </summary>
        private AxProgEdit70.AxProgedit txtOutput;
        /// <summary>
        /// Editable editor whose whole text is the macro code. Execute sends each non-blank line as
        /// a separate command.
        /// </summary>
        private AxProgEdit70.AxProgedit txtMacro;
        private ecButton btnClose;
        /// <summary>
        /// Cleared at the start of each run and set by the Abort button or by Ctrl+C during a run.
        /// The execute loop reads it only after each line returns.
        /// </summary>
        private bool m_abort;
        /// <summary>
        /// True once the name or code has been edited since the last key load, Apply or Restore. It
        /// blocks switching keys and closing.
        /// </summary>
        private bool m_dataChanged;
        /// <summary>
        /// True only while the execute loop runs. It silently cancels closing, lets Ctrl+C abort,
        /// and turns off Copy from the output pane.
        /// </summary>
        private bool m_executing;
        /// <summary>
        /// Combo index of the macro now shown. It is used to put the selection back when a key
        /// switch is refused.
        /// </summary>
        private int m_currIndex;
        /// <summary>
        /// While true, the change handlers and the selection handler do nothing, so text the form
        /// sets itself is not taken as a user edit.
        /// </summary>
        private bool m_loading;
        private Container components;
        /// <summary>
        /// Supplies the controller, parser, project, preferences and main-form commands. It must be
        /// set before Load, because Load reads its preferences.
        /// </summary>
        public ecCore AppMain;
        /// <summary>
        /// Receives SetClosed when the form is really closed rather than hidden.
        /// </summary>
        public CMacroWindow MacroWindow;
        private int m_keyCode;
        /// <summary>
        /// Set in Activated and cleared in Deactivate. IsActive returns it.
        /// </summary>
        private bool m_activated;
        /// <summary>
        /// Set only by Close(bool). When true, FormClosing lets a user close go through instead of
        /// hiding the form.
        /// </summary>
        private bool m_unloading;

        public frmMacros()
        {
            bool initialized = false;
            try
            {
                this.InitializeComponent();
                initialized = true;
            }
            finally
            {
                // If InitializeComponent throws, the partly built form is disposed before the
                // exception leaves the constructor.
                if (!initialized)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Disposes the designer component container when one exists. Dispose calls it before base
        /// disposal.
        /// </summary>
        private void DestroyComponents()
        {
            Container container = this.components;
            if (container != null)
            {
                container.Dispose();
            }
        }

        /// <summary>
        /// Builds the layout and wires every event handler. The two editors are ActiveX controls
        /// whose initial state is read from the form's resources, so BeginInit and EndInit bracket
        /// their setup and layout is suspended until all controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmMacros));
            this.lblFunctionKey = new ecLabel();
            this.cmbFunctionKey = new ecComboBox();
            this.lblMacroName = new ecLabel();
            this.txtMacroName = new ecTextBox();
            this.lblMacro = new ecLabel();
            this.lblOutput = new ecLabel();
            this.btnExecute = new ecButton();
            this.btnAbort = new ecButton();
            this.btnClose = new ecButton();
            this.gboxMacros = new ecGroupBox();
            this.panOutput = new ecPanel();
            this.panMacro = new ecPanel();
            this.btnApply = new ecButton();
            this.btnRestore = new ecButton();
            this.txtMacro = new AxProgEdit70.AxProgedit();
            this.txtOutput = new AxProgEdit70.AxProgedit();
            this.gboxMacros.SuspendLayout();
            this.panOutput.SuspendLayout();
            this.panMacro.SuspendLayout();
            this.txtMacro.BeginInit();
            this.txtOutput.BeginInit();
            base.SuspendLayout();
            this.lblFunctionKey.AutoSize = true;
            this.lblFunctionKey.CaptionID = 0xb3;
            this.lblFunctionKey.Location = new Point(8, 0x10);
            this.lblFunctionKey.Name = "lblFunctionKey";
            this.lblFunctionKey.Size = new Size(0x48, 13);
            this.lblFunctionKey.TabIndex = 0;
            this.lblFunctionKey.Text = "Function Key:";
            this.cmbFunctionKey.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbFunctionKey.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFunctionKey.FormattingEnabled = true;
            this.cmbFunctionKey.IgnoreSelectionChange = false;
            this.cmbFunctionKey.Location = new Point(8, 0x20);
            this.cmbFunctionKey.Name = "cmbFunctionKey";
            this.cmbFunctionKey.Size = new Size(0x54, 0x15);
            this.cmbFunctionKey.TabIndex = 1;
            this.cmbFunctionKey.SelectedIndexChanged += new EventHandler(this.cmbFunctionKey_SelectedIndexChanged);
            this.lblMacroName.AutoSize = true;
            this.lblMacroName.CaptionID = 180;
            this.lblMacroName.Location = new Point(0x6c, 0x10);
            this.lblMacroName.Name = "lblMacroName";
            this.lblMacroName.Size = new Size(0x47, 13);
            this.lblMacroName.TabIndex = 2;
            this.lblMacroName.Text = "Macro Name:";
            this.txtMacroName.Location = new Point(0x6c, 0x20);
            this.txtMacroName.Name = "txtMacroName";
            this.txtMacroName.Size = new Size(0xb0, 20);
            this.txtMacroName.TabIndex = 3;
            this.txtMacroName.TextChanged += new EventHandler(this.txtMacroName_TextChanged);
            this.lblMacro.AutoSize = true;
            this.lblMacro.CaptionID = 0xb5;
            this.lblMacro.Location = new Point(8, 60);
            this.lblMacro.Name = "lblMacro";
            this.lblMacro.Size = new Size(40, 13);
            this.lblMacro.TabIndex = 4;
            this.lblMacro.Text = "Macro:";
            this.lblOutput.AutoSize = true;
            this.lblOutput.CaptionID = 0xb6;
            this.lblOutput.Location = new Point(8, 0xd8);
            this.lblOutput.Name = "lblOutput";
            this.lblOutput.Size = new Size(0x2a, 13);
            this.lblOutput.TabIndex = 5;
            this.lblOutput.Text = "Output:";
            this.btnExecute.CaptionID = 12;
            this.btnExecute.Location = new Point(0x180, 80);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new Size(80, 0x18);
            this.btnExecute.TabIndex = 2;
            this.btnExecute.Text = "Execute";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new EventHandler(this.btnExecute_Click);
            this.btnAbort.CaptionID = 13;
            this.btnAbort.Enabled = false;
            this.btnAbort.Location = new Point(0x180, 0x74);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new Size(80, 0x18);
            this.btnAbort.TabIndex = 3;
            this.btnAbort.Text = "Abort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new EventHandler(this.btnAbort_Click);
            this.btnClose.CaptionID = 14;
            this.btnClose.Location = new Point(0x180, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(80, 0x18);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.gboxMacros.Controls.Add(this.panOutput);
            this.gboxMacros.Controls.Add(this.panMacro);
            this.gboxMacros.Controls.Add(this.lblOutput);
            this.gboxMacros.Controls.Add(this.lblMacro);
            this.gboxMacros.Controls.Add(this.txtMacroName);
            this.gboxMacros.Controls.Add(this.lblMacroName);
            this.gboxMacros.Controls.Add(this.cmbFunctionKey);
            this.gboxMacros.Controls.Add(this.lblFunctionKey);
            this.gboxMacros.Location = new Point(4, 4);
            this.gboxMacros.Name = "gboxMacros";
            this.gboxMacros.Size = new Size(0x174, 380);
            this.gboxMacros.TabIndex = 0;
            this.gboxMacros.TabStop = false;
            this.panOutput.BorderStyle = BorderStyle.Fixed3D;
            this.panOutput.Controls.Add(this.txtOutput);
            this.panOutput.Location = new Point(8, 0xe8);
            this.panOutput.Name = "panOutput";
            this.panOutput.Size = new Size(0x164, 140);
            this.panOutput.TabIndex = 9;
            this.panMacro.BorderStyle = BorderStyle.Fixed3D;
            this.panMacro.Controls.Add(this.txtMacro);
            this.panMacro.Location = new Point(8, 0x4c);
            this.panMacro.Name = "panMacro";
            this.panMacro.Size = new Size(0x164, 0x88);
            this.panMacro.TabIndex = 8;
            this.btnApply.CaptionID = 0x6a;
            this.btnApply.Location = new Point(0x180, 0xa8);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new Size(80, 0x18);
            this.btnApply.TabIndex = 4;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new EventHandler(this.btnApply_Click);
            this.btnRestore.CaptionID = 0x1f1;
            this.btnRestore.Location = new Point(0x180, 0xcc);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new Size(80, 0x18);
            this.btnRestore.TabIndex = 5;
            this.btnRestore.Text = "Restore";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new EventHandler(this.btnRestore_Click);
            this.txtMacro.Dock = DockStyle.Fill;
            this.txtMacro.Location = new Point(0, 0);
            this.txtMacro.Name = "txtMacro";
            this.txtMacro.OcxState = (AxHost.State) manager.GetObject("txtMacro.OcxState");
            this.txtMacro.Size = new Size(0x160, 0x84);
            this.txtMacro.TabIndex = 0;
            this.txtMacro.FormatLine += new _DProgeditEvents_FormatLineEventHandler(this.txtMacro_FormatLine);
            this.txtMacro.GetSyntaxListItems += new _DProgeditEvents_GetSyntaxListItemsEventHandler(this.txtMacro_GetSyntaxListItems);
            this.txtMacro.MouseUpEvent += new _DProgeditEvents_MouseUpEventHandler(this.txtMacro_MouseUpEvent);
            this.txtMacro.AfterKeyPress += new _DProgeditEvents_AfterKeyPressEventHandler(this.txtMacro_AfterKeyPress);
            this.txtMacro.Changed += new EventHandler(this.txtMacro_Changed);
            this.txtMacro.KeyUpEvent += new _DProgeditEvents_KeyUpEventHandler(this.txtMacro_KeyUpEvent);
            this.txtOutput.Dock = DockStyle.Fill;
            this.txtOutput.Location = new Point(0, 0);
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.OcxState = (AxHost.State) manager.GetObject("txtOutput.OcxState");
            this.txtOutput.Size = new Size(0x160, 0x88);
            this.txtOutput.TabIndex = 0;
            this.txtOutput.MouseUpEvent += new _DProgeditEvents_MouseUpEventHandler(this.txtOutput_MouseUpEvent);
            this.txtOutput.KeyUpEvent += new _DProgeditEvents_KeyUpEventHandler(this.txtOutput_KeyUpEvent);
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(0x1d8, 390);
            base.Controls.Add(this.btnRestore);
            base.Controls.Add(this.btnApply);
            base.Controls.Add(this.gboxMacros);
            base.Controls.Add(this.btnClose);
            base.Controls.Add(this.btnAbort);
            base.Controls.Add(this.btnExecute);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.KeyPreview = true;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            this.Name = "frmMacros";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "Command Macros";
            base.Deactivate += new EventHandler(this.frmMacros_Deactivate);
            base.Load += new EventHandler(this.frmMacros_Load);
            base.HelpButtonClicked += new CancelEventHandler(this.frmMacros_HelpButtonClicked);
            base.Activated += new EventHandler(this.frmMacros_Activated);
            base.FormClosed += new FormClosedEventHandler(this.frmMacros_FormClosed);
            base.Move += new EventHandler(this.frmMacros_Move);
            base.FormClosing += new FormClosingEventHandler(this.frmMacros_FormClosing);
            base.HelpRequested += new HelpEventHandler(this.frmMacros_HelpRequested);
            base.KeyDown += new KeyEventHandler(this.frmMacros_KeyDown);
            this.gboxMacros.ResumeLayout(false);
            this.gboxMacros.PerformLayout();
            this.panOutput.ResumeLayout(false);
            this.panMacro.ResumeLayout(false);
            this.txtMacro.EndInit();
            this.txtOutput.EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Exposes m_dataChanged to other code. The MarshalAs attributes marshal the bool as one
        /// byte. Setting it changes only the flag, not the Apply and Restore buttons.
        /// </summary>
        public bool Changed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_dataChanged;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_dataChanged = value;
            }
        }

        public int KeyCode
        {
            get
            {
                return this.m_keyCode;
            }
            set
            {
                this.m_keyCode = value;
            }
        }

        /// <summary>
        /// forceUnload true makes FormClosing dispose the form instead of hiding it.
        /// </summary>
        public void Close([MarshalAs(UnmanagedType.U1)] bool forceUnload)
        {
            this.m_unloading = forceUnload;
            // base.Close raises FormClosing, which reads the m_unloading value set on the line
            // above, so the assignment must come first.
            base.Close();
        }

        /// <summary>
        /// Acts on whichever editor has focus. When neither has focus, nothing happens.
        /// </summary>
        public void Copy()
        {
            if (this.txtMacro.Focused)
            {
                this.txtMacro.CopySelection();
            }
            else if (this.txtOutput.Focused)
            {
                this.txtOutput.CopySelection();
            }
        }

        /// <summary>
        /// Only the macro editor can be cut from, because the output editor is read-only.
        /// </summary>
        public void Cut()
        {
            if (this.txtMacro.Focused)
            {
                this.txtMacro.CutSelection();
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsActive()
        {
            return this.m_activated;
        }

        /// <summary>
        /// Pastes only into the macro editor, the one editable pane.
        /// </summary>
        public void Paste()
        {
            if (this.txtMacro.Focused)
            {
                this.txtMacro.Paste();
            }
        }

        public void Undo()
        {
            if (this.txtMacro.Focused)
            {
                this.txtMacro.Undo();
                // Undo can change both the selection and whether more undo is possible, so the
                // Edit commands are refreshed.
                this.UpdateEditMenu();
            }
        }

        private void AppendErrorText(string errMsg)
        {
            int lineNumber = 0;
            int colNumber = 0;
            // The caret position is read before the line break is inserted. The colored message is
            // then written to that saved line number.
            this.txtOutput.GetCurrLineCol(ref lineNumber, ref colNumber);
            this.txtOutput.SelText = "\r\n";
            // The message is wrapped in the parser's configured error color, cast to the editor's
            // color type, before it is written to the line.
            this.txtOutput.SetFLine(lineNumber, ecCore.SetProgEditTextColor(errMsg, (Colors) this.AppMain.Parser.ErrorColor), false);
        }

        /// <summary>
        /// When the editor has focus, the parser may supply context help for the text at the caret.
        /// Otherwise the general macros page opens.
        /// </summary>
        private void ShowHelp()
        {
            EHelpID eID = default(EHelpID);
            if (this.txtMacro.Focused && this.AppMain.Parser.GetHelpID(this.txtMacro, ref eID))
            {
                this.AppMain.ShowHelp(eID);
            }
            else
            {
                this.AppMain.ShowHelp(EHelpID.ToolsMacros);
            }
        }

        /// <summary>
        /// Matches the main application's Edit commands to the focused editor. When neither editor
        /// has focus, the commands keep their previous state. It is called on key and mouse release
        /// in either editor, on activation, after Undo and around a run.
        /// </summary>
        private void UpdateEditMenu()
        {
            byte canCopy;
            if (this.txtMacro.Focused)
            {
                bool textSelected = this.txtMacro.TextSelected();
                this.AppMain.EnableGUICommand("EditCopy", textSelected);
                this.AppMain.EnableGUICommand("EditCut", textSelected);
                // The clipboard is checked on each update, so Paste follows what was copied
                // elsewhere since the last refresh.
                bool canPaste = Clipboard.ContainsData(DataFormats.Text);
                this.AppMain.EnableGUICommand("EditPaste", canPaste);
                this.AppMain.EnableGUICommand("EditUndo", this.txtMacro.CanUndo());
            }
            else if (this.txtOutput.Focused)
            {
                // The output pane offers only Copy, and not while a macro is running.
                if (this.txtOutput.TextSelected() && !this.m_executing)
                {
                    canCopy = 1;
                }
                else
                {
                    canCopy = 0;
                }
                this.AppMain.EnableGUICommand("EditCopy", canCopy != 0);
                this.AppMain.EnableGUICommand("EditCut", false);
                this.AppMain.EnableGUICommand("EditPaste", false);
                this.AppMain.EnableGUICommand("EditUndo", false);
            }
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            // Requests an abort on the controller. The flag makes the execute loop stop after the
            // current line returns.
            this.AppMain.Controller.AbortCommand(false);
            this.m_abort = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Runs the text now in the macro editor. Because any code edit turns Execute off, this
        /// text matches the stored code after Apply, Restore or a key switch.
        /// </summary>
        private void btnExecute_Click(object sender, EventArgs e)
        {
            int lineNumber;
            string line;
            int error = 0;
            string command = null;
            try
            {
                // The inputs are locked first so the key, name and code cannot change during a
                // run.
                this.cmbFunctionKey.Enabled = false;
                this.txtMacro.Enabled = false;
                this.txtMacroName.Enabled = false;
                this.btnExecute.Enabled = false;
                this.btnClose.Enabled = false;
                // Lets the disabled state paint before the possibly slow connect call.
                beldaNor.Utils.MyDoEvents();
                // A nonzero connect result skips the run. The common tail at the end of the method
                // re-enables the remaining controls.
                if (this.AppMain.Controller.ConnectFromGUI() != 0)
                {
                    this.btnExecute.Enabled = true;
                    this.btnClose.Enabled = true;
                }
                else
                {
                    // Lines are numbered from 1 to GetLineCount inclusive. A macro of only blank
                    // lines shows a message and runs nothing.
                    bool allBlank = true;
                    lineNumber = 1;
                    while (lineNumber <= this.txtMacro.GetLineCount())
                    {
                        line = this.txtMacro.GetLine(lineNumber);
                        if (line.Trim() != "")
                        {
                            allBlank = false;
                            break;
                        }
                        lineNumber++;
                    }
                    // The output is cleared for every run, including a macro of only blank lines.
                    this.txtOutput.Text = "";
                    if (allBlank)
                    {
                        this.txtOutput.SelText = beldaNor.CCaptions.GetCaption(0x1e4) + "\r\n";
                        this.txtMacro.Enabled = true;
                        this.txtMacro.Focus();
                        this.btnExecute.Enabled = true;
                        this.btnClose.Enabled = true;
                    }
                    else
                    {
                        // Abort is enabled only for the run itself and is turned off again in the
                        // common tail.
                        this.btnAbort.Enabled = true;
                        this.m_abort = false;
                        this.m_executing = true;
                        // With m_executing now true, UpdateEditMenu turns off Copy from the output
                        // pane for the length of the run.
                        this.UpdateEditMenu();
                        lineNumber = 1;
                        // Blank lines are skipped. The abort flag is read only after each command
                        // returns, so Abort stops the run between lines, not inside one.
                        while (lineNumber <= this.txtMacro.GetLineCount())
                        {
                            // Each line is trimmed before it is sent, so indentation and trailing
                            // spaces never reach the controller.
                            line = this.txtMacro.GetLine(lineNumber).Trim();
                            if (line != "")
                            {
                                ecCore appMain = this.AppMain;
                                // Each line goes to the current robot number with the output
                                // editor passed along. command is passed by ref, and its text is
                                // appended to the output below when it is not empty.
                                error = appMain.Controller.ExecUserSPELCmd(appMain.Robots.CurrRobotNum, line, ref command, false, false, true, 0, this.txtOutput);
                                if (this.m_abort)
                                {
                                    // After an abort, later lines are skipped and the error code
                                    // of the aborted line is not reported.
                                    this.txtOutput.AppendText(beldaNor.CCaptions.GetCaption(0x1e7));
                                    break;
                                }
                                // The first failing line ends the run. error keeps its error code
                                // for the success check below.
                                if (error != 0)
                                {
                                    this.AppendErrorText(this.AppMain.Controller.MakeErrMsg(error));
                                    break;
                                }
                                if (command != "")
                                {
                                    this.txtOutput.AppendText(command + "\r\n");
                                }
                            }
                            lineNumber++;
                        }
                        // Robot settings are refreshed after every started run, whether it
                        // finished, failed or was aborted.
                        this.AppMain.RobotManager.RefreshSettingsOnActivate();
                        // The completion message shows only when every line succeeded and no abort
                        // was requested.
                        if ((error == 0) && !this.m_abort)
                        {
                            this.txtOutput.AppendText(beldaNor.CCaptions.GetCaption(0x1e6));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // An exception is logged rather than shown. The run stops where it was thrown, and
                // the tail below still resets the form.
                ecCore.LogGUIError(exception);
            }
            // This runs after success, failure or an exception, so the controls are always
            // re-enabled and m_executing cleared.
            this.cmbFunctionKey.Enabled = true;
            this.txtMacro.Enabled = true;
            this.txtMacroName.Enabled = true;
            this.btnExecute.Enabled = true;
            this.btnAbort.Enabled = false;
            this.btnClose.Enabled = true;
            this.m_executing = false;
            this.UpdateEditMenu();
        }

        /// <summary>
        /// Stores the name and code of the selected key in the project's macros and saves them;
        /// Execute then runs the stored code.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // SelectedItem is cast directly, so a key must be selected before Apply is used.
            SListItem selectedItem = (SListItem) this.cmbFunctionKey.SelectedItem;
            this.AppMain.Project.Macros[selectedItem.Value].Name = this.txtMacroName.Text;
            this.AppMain.Project.Macros[selectedItem.Value].Code = this.txtMacro.Text;
            // When saving fails, the new name and code are already in the project's macros in
            // memory, but m_dataChanged and the Apply and Restore buttons keep their edited state.
            if (!this.AppMain.Project.SaveMacros())
            {
                beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(0x3b9), MessageBoxIcon.Exclamation);
                return;
            }
            this.m_dataChanged = false;
            this.btnApply.Enabled = false;
            this.btnRestore.Enabled = false;
            // Execute is enabled only when the saved code is non-empty. For example, applying an
            // empty macro leaves Execute off.
            this.btnExecute.Enabled = this.txtMacro.Text != "";
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            SListItem selectedItem = (SListItem) this.cmbFunctionKey.SelectedItem;
            // Reloads the stored name and code, discarding edits. Execute is enabled only when
            // stored code is non-empty.
            this.txtMacroName.Text = this.AppMain.Project.Macros[selectedItem.Value].Name;
            this.txtMacro.Text = this.AppMain.Project.Macros[selectedItem.Value].Code;
            this.m_dataChanged = false;
            this.btnApply.Enabled = false;
            this.btnRestore.Enabled = false;
            this.btnExecute.Enabled = this.txtMacro.Text != "";
        }

        public void cmbFunctionKey_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Guards re-entry: the reset of SelectedIndex below raises this event again.
            if (this.m_loading)
            {
                return;
            }
            // Unsaved edits block switching keys. The selection is put back to the last loaded
            // index.
            if (this.m_dataChanged)
            {
                this.m_loading = true;
                beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(320));
                this.cmbFunctionKey.SelectedIndex = this.m_currIndex;
                this.m_loading = false;
            }
            else
            {
                SListItem selectedItem = (SListItem) this.cmbFunctionKey.SelectedItem;
                // The index is recorded before the texts load, so a later refused switch returns
                // to this key.
                this.m_currIndex = this.cmbFunctionKey.SelectedIndex;
                // The texts are set under m_loading so their change handlers do not flag the new
                // macro as edited.
                this.m_loading = true;
                this.txtMacroName.Text = this.AppMain.Project.Macros[selectedItem.Value].Name;
                this.txtMacro.Text = this.AppMain.Project.Macros[selectedItem.Value].Code;
                // Execute follows whether the loaded code is non-empty. Apply and Restore are
                // untouched here.
                this.btnExecute.Enabled = this.txtMacro.Text != "";
                this.m_loading = false;
            }
        }

        private void frmMacros_Activated(object sender, EventArgs e)
        {
            this.m_activated = true;
            // Marks a non-modal window as active in shared ecCore state.
            ecCore.NonModalActive = true;
            ecCore appMain = this.AppMain;
            // A running jog is aborted whenever this window gains focus.
            if (appMain.RobotManager.IsJogInCycle())
            {
                appMain.RobotManager.AbortJog();
            }
            this.UpdateEditMenu();
        }

        private void frmMacros_Deactivate(object sender, EventArgs e)
        {
            this.m_activated = false;
        }

        /// <summary>
        /// Runs only when FormClosing did not cancel, that is, for Close(true) or for a close
        /// reason other than the user closing it.
        /// </summary>
        private void frmMacros_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.MacroWindow.SetClosed();
        }

        private void frmMacros_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused silently while a macro runs, and with a message while edits are
            // unapplied.
            if (this.m_executing)
            {
                e.Cancel = true;
            }
            else if (this.m_dataChanged)
            {
                beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(320));
                e.Cancel = true;
            }
            else
            {
                // A user close only hides the form so it can be shown again. Close(true) sets
                // m_unloading and lets the form really close.
                if (!this.m_unloading && (e.CloseReason == CloseReason.UserClosing))
                {
                    e.Cancel = true;
                    base.Hide();
                }
                // The main form gets focus both when this form is hidden and when it really
                // closes.
                this.AppMain.MainForm.Focus();
            }
        }

        private void frmMacros_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Cancelling stops the default help-cursor mode so help opens at once.
            e.Cancel = true;
            this.ShowHelp();
        }

        private void frmMacros_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
        }

        private void frmMacros_KeyDown(object sender, KeyEventArgs e)
        {
            int keyCode = (int) e.KeyCode;
            // KeyPreview is on, so these keys reach the form before the focused control. Setting
            // SelectedIndex raises SelectedIndexChanged, which still refuses the switch while
            // edits are unapplied.
            if ((!e.Shift && !e.Control) && e.Alt)
            {
                // 0x70 to 0x7b is Keys.F1 to Keys.F12, and only Alt without Shift or Ctrl picks a
                // macro.
                if ((keyCode >= 0x70) && (keyCode <= 0x7b))
                {
                    // The list has no Alt+F4 entry, so keys past F4 sit one slot lower. For
                    // example, Alt+F5 (0x74) selects index 0x74 - 0x71 = 3, the F5 entry.
                    if (keyCode > 0x73)
                    {
                        this.cmbFunctionKey.SelectedIndex = keyCode - 0x71;
                    }
                    else
                    {
                        // Alt+F1 to Alt+F3 map directly. For example, Alt+F3 (0x72) gives index
                        // 0x72 - 0x70 = 2.
                        this.cmbFunctionKey.SelectedIndex = keyCode - 0x70;
                    }
                }
            }
            else if ((!e.Shift && e.Control) && !e.Alt)
            {
                // Ctrl+C (0x43) aborts only while a macro runs, the same as the Abort button.
                // Otherwise it passes through as an ordinary key.
                if ((keyCode == 0x43) && this.m_executing)
                {
                    this.AppMain.Controller.AbortCommand(false);
                    this.m_abort = true;
                    e.Handled = true;
                }
            }
            else if (e.KeyCode == Keys.F1)
            {
                // Reached by F1 with no modifier or with only Shift; Alt+F1 is taken by the first
                // branch.
                this.ShowHelp();
            }
        }

        private void frmMacros_Load(object sender, EventArgs e)
        {
            // m_loading stays true until the end of Load so the change handlers do not mark the
            // macro as edited while controls are filled.
            this.m_loading = true;
            this.m_activated = false;
            this.m_executing = false;
            this.m_unloading = false;
            // Escape then acts like the Close button, so the same FormClosing rules apply.
            base.CancelButton = this.btnClose;
            beldaNor.CCaptions.LoadCaptions(this.Controls);
            this.Text = beldaNor.CCaptions.GetCaption(0x7b);
            // Some LangID values adjust the layout. With 2, each button and the form grow by 20
            // pixels; with 3, the name label and box move to x = 120. Other values keep the
            // designer layout.
            switch (ecCore.LangID)
            {
                case 2:
                    this.btnApply.Width = this.btnApply.Width + 20;
                    this.btnRestore.Width = this.btnRestore.Width + 20;
                    this.btnExecute.Width = this.btnExecute.Width + 20;
                    this.btnAbort.Width = this.btnAbort.Width + 20;
                    this.btnClose.Width = this.btnClose.Width + 20;
                    base.Width += 20;
                    break;

                case 3:
                    this.lblMacroName.Left = 120;
                    this.txtMacroName.Left = 120;
                    break;
            }
            this.txtMacro.MarginIndicator = false;
            this.txtOutput.MarginIndicator = false;
            this.txtMacro.MarginIndicator = false;
            this.txtMacro.AutoIndent = false;
            this.txtMacro.FontName = this.AppMain.Preferences.Editor.Font.Name;
            this.txtMacro.FontSize = (int) this.AppMain.Preferences.Editor.Font.Size;
            this.txtMacro.FunctionSeparators = false;
            this.txtMacro.DoubleClickSelects = true;
            this.txtMacro.ReadOnly = false;
            // These font settings replace the editor font set a few lines above, so the command
            // window font wins.
            this.txtMacro.FontName = this.AppMain.Preferences.CmdWindow.Font.Name;
            this.txtMacro.FontSize = (int) this.AppMain.Preferences.CmdWindow.Font.Size;
            this.txtMacro.FontBold = this.AppMain.Preferences.CmdWindow.Font.Bold;
            if (ecCore.LangID == 1)
            {
                this.txtMacro.FontCharSet = 0x80;
            }
            this.txtOutput.MarginIndicator = false;
            this.txtOutput.AutoIndent = false;
            this.txtOutput.FontName = this.AppMain.Preferences.Editor.Font.Name;
            this.txtOutput.FontSize = (int) this.AppMain.Preferences.Editor.Font.Size;
            this.txtOutput.FunctionSeparators = false;
            this.txtOutput.DoubleClickSelects = false;
            // The output pane is read-only, so only the program writes into it. It also turns off
            // double-click selection, unlike the macro pane.
            this.txtOutput.ReadOnly = true;
            this.txtOutput.FontName = this.AppMain.Preferences.CmdWindow.Font.Name;
            this.txtOutput.FontSize = (int) this.AppMain.Preferences.CmdWindow.Font.Size;
            this.txtOutput.FontBold = this.AppMain.Preferences.CmdWindow.Font.Bold;
            if (ecCore.LangID == 1)
            {
                this.txtOutput.FontCharSet = 0x80;
            }
            // F4 is left out of the list. Each item's value is its key number minus one (Alt+F5
            // gives 4), and that value indexes Project.Macros, not the combo position.
            for (int i = 1; i <= 12; i++)
            {
                if (i != 4)
                {
                    // For example, i = 5 adds "Alt+F5" with value 4 at combo index 3, the same
                    // index frmMacros_KeyDown computes for Alt+F5.
                    this.cmbFunctionKey.Items.Add(new SListItem("Alt+F" + i.ToString(), i - 1));
                }
            }
            // Scaling runs after the language-based size changes, so they are scaled too.
            beldaNor.Utils.MyPerformScaling(this);
            this.txtMacroName.ImeMode = ImeMode.Inherit;
            this.btnApply.Enabled = false;
            this.btnRestore.Enabled = false;
            // No key is selected when Load ends. Selecting one is what enables Execute, if its
            // code is non-empty.
            this.btnExecute.Enabled = false;
            this.btnAbort.Enabled = false;
            this.m_dataChanged = false;
            this.m_loading = false;
        }

        private void frmMacros_Move(object sender, EventArgs e)
        {
            // Move can fire while the form is being disposed. The controls and project are not
            // touched then.
            if (!base.Disposing)
            {
                if (base.Visible)
                {
                    // Syntax help is refreshed only while the form is shown, not during a move
                    // while hidden.
                    this.txtMacro.RefreshSyntaxHelp();
                }
                // Position and size are copied into the project on every move, so they can be
                // saved with it.
                this.AppMain.Project.MacrosWindow.Left = base.Left;
                this.AppMain.Project.MacrosWindow.Top = base.Top;
                this.AppMain.Project.MacrosWindow.Height = base.Height;
                this.AppMain.Project.MacrosWindow.Width = base.Width;
            }
        }

        private void txtMacro_AfterKeyPress(object sender, _DProgeditEvents_AfterKeyPressEvent e)
        {
            // Syntax help is refreshed only after backspace, space, parentheses, comma, period,
            // '=' and '>'.
            short keyAscii = e.keyAscii;
            switch (keyAscii)
            {
                case 8:
                case 0x20:
                case 0x28:
                case 0x29:
                case 0x2c:
                case 0x2e:
                case 0x3d:
                case 0x3e:
                    // The key's character code is passed on, and the method returns after handling
                    // it.
                    this.AppMain.Project.ProcessSyntaxHelp(this.txtMacro, keyAscii);
                    return;
            }
        }

        private void txtMacro_Changed(object sender, EventArgs e)
        {
            if (!this.m_loading)
            {
                this.btnApply.Enabled = true;
                this.btnRestore.Enabled = true;
                // Execute stays off after a code edit until Apply or Restore, so only stored code
                // runs. A name edit leaves Execute alone.
                this.btnExecute.Enabled = false;
                this.m_dataChanged = true;
            }
        }

        /// <summary>
        /// The parser checks each line as the editor formats it. It writes back both the plain line
        /// text and the formatted text through the event's fields.
        /// </summary>
        private void txtMacro_FormatLine(object sender, _DProgeditEvents_FormatLineEvent e)
        {
            this.AppMain.Parser.SpelParser.CheckSyntax(e.lineText, "", e.lineNumber, ref e.lineText, ref e.fLineText);
        }

        private void txtMacro_GetSyntaxListItems(object sender, _DProgeditEvents_GetSyntaxListItemsEvent e)
        {
            string[] strArray;
            int count = 0;
            object list = new string[0];
            // The parser returns the list through a ref object. It starts as an empty array so the
            // cast has a value to work on.
            this.AppMain.Parser.SpelParser.GetEnumPointLabel(e.listName, true, ref count, ref list);
            strArray = (string[]) list;
            // The list the parser produced is handed back to the editor for its syntax list. count
            // is not used.
            e.list = strArray;
        }

        private void txtMacro_KeyUpEvent(object sender, _DProgeditEvents_KeyUpEvent e)
        {
            this.UpdateEditMenu();
        }

        private void txtMacro_MouseUpEvent(object sender, _DProgeditEvents_MouseUpEvent e)
        {
            this.UpdateEditMenu();
        }

        /// <summary>
        /// A name edit marks the macro as changed and enables Apply and Restore, but leaves Execute
        /// enabled, unlike a code edit.
        /// </summary>
        private void txtMacroName_TextChanged(object sender, EventArgs e)
        {
            if (!this.m_loading)
            {
                this.btnApply.Enabled = true;
                this.btnRestore.Enabled = true;
                this.m_dataChanged = true;
            }
        }

        private void txtOutput_KeyUpEvent(object sender, _DProgeditEvents_KeyUpEvent e)
        {
            this.UpdateEditMenu();
        }

        private void txtOutput_MouseUpEvent(object sender, _DProgeditEvents_MouseUpEvent e)
        {
            this.UpdateEditMenu();
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DestroyComponents();
                    // The finally block still runs after this return, so base.Dispose(true) always
                    // follows DestroyComponents.
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            // With disposing false, only the base disposal runs and the component container is
            // left alone.
            base.Dispose(false);
        }
    }
}

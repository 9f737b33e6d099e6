/*
 * Treats an editor control as a console whose last line is a prompt; each run appends a line
 * break, the reply or a coloured error, and a fresh prompt. LoadContents and SaveContents move the
 * whole text to and from CmdWindow.txt in the config folder, and saving with the preference off
 * deletes that file. Move, Resize and FormClosed copy position, size and window state into the
 * open project's CmdWindow settings. m_executing stops a second Enter from starting a command
 * while one runs.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using beldaNor;
using AxProgEdit70;

namespace beldaTo
{
    /// <summary>
    /// The command window: SPEL commands typed after the "&gt;" prompt run on the controller when
    /// Enter is pressed, and their replies are written below them. With the PreserveContents
    /// preference the text is kept from one session to the next.
    /// </summary>
    internal class frmCommandWindow : Form
    {
        /// <summary>
        /// Commands are recovered by stripping this single character from the start of a line.
        /// </summary>
        private const string PROMPT = ">";

        private System.ComponentModel.Container components;
        private AxProgEdit70.AxProgedit txtCmd;
        public CCommandWindow CommandWindow;
        private ecCore AppMain;
        /// <summary>
        /// True only between the start and end of an ExecSPELCmd call.
        /// </summary>
        private bool m_executing;

        public frmCommandWindow(ecCore appMain)
        {
            this.AppMain = appMain;
            this.m_executing = false;
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.txtCmd = new AxProgEdit70.AxProgedit();
            this.txtCmd.BeginInit();
            this.SuspendLayout();
            this.txtCmd.Dock = DockStyle.Fill;
            this.txtCmd.Location = new Point(0, 0);
            this.txtCmd.Name = "txtCmd";
            this.txtCmd.Size = new Size(600, 380);
            this.txtCmd.TabIndex = 0;
            this.txtCmd.KeyPressEvent += new _DProgeditEvents_KeyPressEventHandler(this.txtCmd_KeyPressEvent);
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(600, 380);
            this.Controls.Add(this.txtCmd);
            this.Name = "frmCommandWindow";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Command Window";
            this.Load += new EventHandler(this.frmCommandWindow_Load);
            this.FormClosed += new FormClosedEventHandler(this.frmCommandWindow_FormClosed);
            this.Move += new EventHandler(this.frmCommandWindow_Move);
            this.Resize += new EventHandler(this.frmCommandWindow_Resize);
            this.HelpRequested += new HelpEventHandler(this.frmCommandWindow_HelpRequested);
            this.txtCmd.EndInit();
            this.ResumeLayout(false);
        }

        private string ContentsFile
        {
            get { return Utils.AppendBackslash(ecCore.AppConfigPath) + "CmdWindow.txt"; }
        }

        public void ClearText()
        {
            this.txtCmd.DeleteAllLines();
            this.txtCmd.AppendText(PROMPT);
        }

        /// <summary>Runs a command as if it had been typed at the prompt.</summary>
        public void ExecCmd(string cmd)
        {
            // The text goes right after a bare prompt; otherwise a new prompt line is opened
            // first. If the last line is ">GO", the editor gets a line break, ">" and then cmd.
            string line = this.txtCmd.GetLine(this.txtCmd.GetLineCount());
            if (line != PROMPT)
            {
                this.txtCmd.AppendText("\r\n" + PROMPT);
            }
            this.txtCmd.AppendText(cmd);
            this.Execute(cmd);
        }

        public void LoadContents()
        {
            this.txtCmd.DeleteAllLines();
            // Text is loaded only when the preference is on and the file exists; the caret then
            // moves to the last line.
            if (this.AppMain.Preferences.CmdWindow.PreserveContents && File.Exists(this.ContentsFile))
            {
                string path = this.ContentsFile;
                this.txtCmd.Load(ref path);
                this.txtCmd.SetCurrLineCol(this.txtCmd.GetLineCount(), 1);
            }
            // Ensures the text ends in a bare prompt. When the editor is empty no line break is
            // added, so the prompt becomes the first line.
            string last = this.txtCmd.GetLine(this.txtCmd.GetLineCount());
            if (last != PROMPT)
            {
                this.txtCmd.AppendText((this.txtCmd.Text.Length > 0 ? "\r\n" : "") + PROMPT);
            }
        }

        public void SaveContents()
        {
            if (this.AppMain.Preferences.CmdWindow.PreserveContents)
            {
                string path = this.ContentsFile;
                this.txtCmd.Save(ref path);
            }
            else if (File.Exists(this.ContentsFile))
            {
                File.Delete(this.ContentsFile);
            }
        }

        public void SetDefaultSize()
        {
            this.Size = new Size(600, 400);
            this.AppMain.CenterOnMainForm(this);
        }

        public void UpdatePreferences()
        {
            CMyFont font = this.AppMain.Preferences.CmdWindow.Font;
            // Editor aids such as auto indent and undo are turned off for console use.
            this.txtCmd.MarginIndicator = false;
            this.txtCmd.AutoIndent = false;
            this.txtCmd.FunctionSeparators = false;
            this.txtCmd.UndoEnabled = false;
            this.txtCmd.FontName = font.Name;
            // The size is truncated to a whole number, so 9.75 becomes 9.
            this.txtCmd.FontSize = (int)font.Size;
            this.txtCmd.FontBold = font.Bold;
            // When LangID is 1, the editor's character set is changed as well.
            if (ecCore.LangID == 1)
            {
                this.txtCmd.FontCharSet = 0x80;
            }
            this.txtCmd.Refresh();
        }

        /// <summary>
        /// Enter on a prompt line runs the text after the prompt; Enter elsewhere copies that
        /// line's command down to a new prompt.
        /// </summary>
        private void txtCmd_KeyPressEvent(object sender, _DProgeditEvents_KeyPressEvent e)
        {
            if (e.keyAscii != 13)
            {
                return;
            }
            // The key is swallowed, even while a command is running, so the editor never inserts
            // its own line break.
            e.keyAscii = 0;
            if (this.m_executing)
            {
                return;
            }
            string line = this.txtCmd.GetLine(-1);
            // A line without a leading prompt is taken whole as the command.
            string cmd = line.StartsWith(PROMPT) ? line.Substring(PROMPT.Length) : line;
            int current = 0, col = 0;
            this.txtCmd.GetCurrLineCol(ref current, ref col);
            // Enter on an earlier line does not run it in place; ExecCmd copies its command to a
            // new prompt at the bottom and runs it there.
            if (current != this.txtCmd.GetLineCount())
            {
                this.ExecCmd(cmd);
                return;
            }
            this.txtCmd.SetCurrLineCol(current, line.Length + 1);
            this.Execute(cmd);
        }

        private void Execute(string cmd)
        {
            this.txtCmd.AppendText("\r\n");
            // Blank commands, or a failed connection (a nonzero return), skip the controller call
            // but still get a new prompt below.
            if (cmd.Trim().Length > 0 && this.AppMain.Controller.ConnectFromGUI() == 0)
            {
                this.m_executing = true;
                Utils.SetCursor(Cursors.WaitCursor);
                string reply = "";
                int err = this.AppMain.Controller.ExecSPELCmd(this.AppMain.Robots.CurrRobotNum, cmd.Trim(), ref reply, false, false, false, 0);
                Utils.SetCursor(Cursors.Default);
                if (err != 0)
                {
                    // Errors are prefixed with "!!" and drawn in the parser's error colour.
                    this.txtCmd.AppendText(ecCore.SetProgEditTextColor("!!" + this.AppMain.Controller.MakeErrMsg(err), (ProgEdit70.Colors)this.AppMain.Parser.ErrorColor) + "\r\n");
                }
                else if (!string.IsNullOrEmpty(reply))
                {
                    // Trailing CR/LF is removed so exactly one line break separates the reply from
                    // the next prompt.
                    this.txtCmd.AppendText(reply.TrimEnd('\r', '\n') + "\r\n");
                }
                this.m_executing = false;
            }
            this.txtCmd.AppendText(PROMPT);
        }

        private void frmCommandWindow_Load(object sender, EventArgs e)
        {
            this.Text = CCaptions.GetCaption(157);
            this.LoadContents();
            Utils.MyPerformScaling(this);
            this.txtCmd.Focus();
        }

        private void frmCommandWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.SaveContents();
            CProject project = this.AppMain.Project;
            if (project.IsOpen)
            {
                project.CmdWindow.WinState = this.WindowState;
            }
            if (this.CommandWindow != null)
            {
                this.CommandWindow.SetClosed();
            }
        }

        private void frmCommandWindow_Move(object sender, EventArgs e)
        {
            CProject project = this.AppMain.Project;
            // Position is recorded only in the Normal state and when the form is not modal, so
            // minimized or maximized coordinates are not kept.
            if (project.IsOpen && this.WindowState == FormWindowState.Normal && !this.Modal)
            {
                project.CmdWindow.Left = this.Left;
                project.CmdWindow.Top = this.Top;
            }
        }

        private void frmCommandWindow_Resize(object sender, EventArgs e)
        {
            CProject project = this.AppMain.Project;
            if (project.IsOpen && !this.Modal)
            {
                // Size follows the same Normal-state rule, while the window state is stored on
                // every resize.
                if (this.WindowState == FormWindowState.Normal)
                {
                    project.CmdWindow.Width = this.Width;
                    project.CmdWindow.Height = this.Height;
                }
                project.CmdWindow.WinState = this.WindowState;
            }
        }

        private void frmCommandWindow_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            this.AppMain.ShowHelp(EHelpID.ToolsCommand);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

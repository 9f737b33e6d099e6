/*
 * Fetches a halted task's calls from the controller as two parallel arrays, lists them, and lets
 * the user jump to any of them in the editor. AppMain and TaskID must be set before the form
 * loads, because Load reads both.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using beldaNor;

namespace beldaTo
{
    /// <summary>
    /// Lists the calls of a halted task, innermost first; choosing one shows that line of its
    /// program with the call mark.
    /// </summary>
    internal class frmCallStack : Form
    {
        private System.ComponentModel.Container components;
        private ListBox lstCalls;
        private beldaNor.ecButton btnShow;
        private beldaNor.ecButton btnClose;
        public ecCore AppMain;
        public int TaskID;
        /// <summary>
        /// Parallel with m_lines: entry i of each array describes the same call.
        /// </summary>
        private string[] m_functions;
        private int[] m_lines;

        public frmCallStack()
        {
            // Empty arrays rather than null, so the Load loop has something to read even if the
            // controller fills nothing in.
            this.m_functions = new string[0];
            this.m_lines = new int[0];
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lstCalls = new ListBox();
            this.btnShow = new beldaNor.ecButton();
            this.btnClose = new beldaNor.ecButton();
            this.SuspendLayout();
            this.lstCalls.Location = new Point(8, 8);
            this.lstCalls.Name = "lstCalls";
            this.lstCalls.Size = new Size(300, 160);
            this.lstCalls.TabIndex = 0;
            this.lstCalls.DoubleClick += new EventHandler(this.btnShow_Click);
            this.btnShow.Location = new Point(316, 8);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new Size(80, 24);
            this.btnShow.TabIndex = 1;
            this.btnShow.Text = "&Show";
            this.btnShow.Click += new EventHandler(this.btnShow_Click);
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(316, 40);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(80, 24);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "&Close";
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(404, 176);
            this.Controls.Add(this.lstCalls);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCallStack";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Call Stack";
            this.Load += new EventHandler(this.frmCallStack_Load);
            this.ResumeLayout(false);
        }

        private void frmCallStack_Load(object sender, EventArgs e)
        {
            this.Text = string.Format("Call Stack: Task {0}", this.TaskID);
            // An error is shown but does not stop the form; the list is still built from whatever
            // the arrays hold.
            int err = this.AppMain.Controller.GetCallStack(this.TaskID, ref this.m_functions, ref this.m_lines);
            if (err != 0)
            {
                Utils.MsgBox(this.AppMain.Controller.MakeErrMsg(err), MessageBoxIcon.Exclamation);
            }
            for (int i = 0; i < this.m_functions.Length; i++)
            {
                this.lstCalls.Items.Add(string.Format("{0}  ({1} {2})", this.m_functions[i], this.AppMain.Parser.GetFileName(this.m_functions[i]), this.m_lines[i]));
            }
            if (this.lstCalls.Items.Count > 0)
            {
                this.lstCalls.SelectedIndex = 0;
            }
            // With an empty list Show is disabled, but a double-click still reaches btnShow_Click,
            // where SelectedIndex -1 returns early.
            this.btnShow.Enabled = this.lstCalls.Items.Count > 0;
            Utils.MyPerformScaling(this);
            this.AppMain.CenterOnMainForm(this);
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            int i = this.lstCalls.SelectedIndex;
            if (i < 0)
            {
                return;
            }
            // Marks from an earlier choice are cleared first so they do not linger beside the new
            // one.
            this.AppMain.Debugger.UnHighLightAllCalls(this.TaskID);
            string fileName = this.AppMain.Parser.GetFileName(this.m_functions[i]);
            // File names are matched ignoring case.
            CProgramFile programFile = this.AppMain.Project.ProgramFiles.Find(p => string.Compare(p.FileName, fileName, true) == 0);
            if (programFile != null && programFile.Open())
            {
                frmEditor f = programFile.m_frmEditors[0];
                f.txtEdit.SetCurrLineCol(this.m_lines[i], 1);
                f.txtEdit.CaretToMiddle();
                // The innermost call is where the task stands; the others are marked as calls.
                if (i > 0)
                {
                    f.CallLine = this.m_lines[i];
                }
            }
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

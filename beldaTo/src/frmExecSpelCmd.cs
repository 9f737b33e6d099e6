using System;
using System.Drawing;
using System.Windows.Forms;

using beldaNor;

namespace beldaTo
{
    /// <summary>
    /// Runs a robot motion command while showing what is being done, with a Stop button that
    /// aborts the command.
    /// </summary>
    internal class frmExecSpelCmd : Form
    {
        private System.ComponentModel.Container components;
        private beldaNor.ecLabel lblCommand;
        private beldaNor.ecButton btnStop;
        private ecCore AppMain;
        private string m_command;
        private int m_result;

        public frmExecSpelCmd()
        {
            this.m_result = 0;
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblCommand = new beldaNor.ecLabel();
            this.btnStop = new beldaNor.ecButton();
            this.SuspendLayout();
            this.lblCommand.Location = new Point(12, 12);
            this.lblCommand.Name = "lblCommand";
            this.lblCommand.Size = new Size(300, 40);
            this.lblCommand.TabIndex = 0;
            this.btnStop.Location = new Point(122, 60);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new Size(80, 24);
            this.btnStop.TabIndex = 1;
            this.btnStop.Text = "&Stop";
            this.btnStop.Click += new EventHandler(this.btnStop_Click);
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(324, 96);
            this.ControlBox = false;
            this.Controls.Add(this.lblCommand);
            this.Controls.Add(this.btnStop);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "frmExecSpelCmd";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Shown += new EventHandler(this.frmExecSpelCmd_Shown);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs cmd for the current robot under a window titled caption; returns its error code.
        /// </summary>
        public static int ExecCommand(ecCore appMain, string caption, string cmd)
        {
            frmExecSpelCmd f = new frmExecSpelCmd();
            f.AppMain = appMain;
            f.Text = caption;
            f.m_command = cmd;
            f.lblCommand.Text = cmd;
            appMain.CenterOnMainForm(f);
            f.ShowDialog(appMain.MainForm);
            return f.m_result;
        }

        private void frmExecSpelCmd_Shown(object sender, EventArgs e)
        {
            Utils.MyDoEvents();
            string reply = "";
            this.m_result = this.AppMain.Controller.ExecSPELCmd(this.AppMain.Robots.CurrRobotNum, this.m_command, ref reply, false, true, true, 0, false, 0);
            this.Close();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            this.AppMain.Controller.AbortCommand(false);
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

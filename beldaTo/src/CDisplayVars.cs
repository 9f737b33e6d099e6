/*
 * Shows the project's global variables beside their current values on the controller and lets the
 * user overwrite one. CDisplayVars owns at most one frmDisplayVars at a time. Show connects, then
 * either builds the form or activates it, and refreshes it. The form's FormClosed handler calls
 * SetClosed, so the next Show builds a fresh form. The form takes the names from the parser, reads
 * each value through GetVarValue, and writes an edit through SetVarValue before reloading the
 * whole list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using beldaNor;

namespace beldaTo
{
    /// <summary>
    /// The variables window: the project's global variables with their values on the controller.
    /// Values are read with Print and written with an assignment, as typed in the command window.
    /// </summary>
    internal class CDisplayVars
    {
        /// <summary>
        /// Shared application core; the class reaches the controller, the current robot, the parser
        /// and help through it.
        /// </summary>
        public ecCore AppMain;
        private frmDisplayVars m_theForm;
        /// <summary>
        /// True while m_theForm holds a live window; Show sets it and SetClosed, called from the
        /// form's FormClosed handler, clears it.
        /// </summary>
        private bool m_init;

        public CDisplayVars(ecCore appMain)
        {
            this.AppMain = appMain;
            this.m_init = false;
        }

        public void Show(Form parent)
        {
            // A nonzero result means the connection failed; the window then stays as it is and no
            // values are read.
            if (this.AppMain.Controller.ConnectFromGUI() != 0)
            {
                return;
            }
            // A window closed earlier was cleared by SetClosed, so a new form is built instead of
            // reusing the closed one.
            if (!this.m_init)
            {
                this.m_theForm = new frmDisplayVars(this);
                this.m_init = true;
                this.m_theForm.Show(parent);
            }
            else
            {
                this.m_theForm.Activate();
            }
            // Runs on every Show, so opening or reactivating the window always reloads every value
            // from the controller.
            this.m_theForm.RefreshValues();
        }

        public void Close()
        {
            // Without a form there is nothing to close; once the form closes, its FormClosed
            // handler resets m_init.
            if (this.m_init)
            {
                this.m_theForm.Close();
            }
        }

        public void SetClosed()
        {
            this.m_init = false;
        }

        public bool IsVisible()
        {
            // m_init is tested first so m_theForm is never read before the first Show.
            return this.m_init && this.m_theForm.Visible;
        }

        /// <summary>Reads a variable's value from the controller; returns the error code.</summary>
        public int GetVarValue(string varName, ref string value)
        {
            string reply = "";
            // The command runs on the current robot; on success the reply text is the printed
            // value.
            int err = this.AppMain.Controller.ExecSPELCmd(this.AppMain.Robots.CurrRobotNum, "Print " + varName, ref reply, false, false, false, 5000, true, 0);
            if (err == 0)
            {
                // value is left untouched on error, and a null reply becomes an empty string.
                value = (reply ?? "").Trim();
            }
            return err;
        }

        /// <summary>Writes a variable's value on the controller; returns the error code.</summary>
        public int SetVarValue(string varName, string value)
        {
            string reply = "";
            // Builds an assignment such as "count = 5" from varName "count" and value "5"; the
            // value is sent exactly as typed and the reply is discarded.
            return this.AppMain.Controller.ExecSPELCmd(this.AppMain.Robots.CurrRobotNum, varName + " = " + value, ref reply, false, false, false, 5000, true, 0);
        }
    }

    /// <summary>
    /// The window of CDisplayVars; the value of the selected variable can be changed below the
    /// list.
    /// </summary>
    internal class frmDisplayVars : Form
    {
        private ListView lstVars;
        private Panel panEdit;
        private beldaNor.ecTextBox txtValue;
        private beldaNor.ecButton btnSet;
        private beldaNor.ecButton btnRefresh;
        private CDisplayVars m_displayVars;

        public frmDisplayVars(CDisplayVars displayVars)
        {
            this.m_displayVars = displayVars;
            this.lstVars = new ListView();
            this.panEdit = new Panel();
            this.txtValue = new beldaNor.ecTextBox();
            this.btnSet = new beldaNor.ecButton();
            this.btnRefresh = new beldaNor.ecButton();
            this.SuspendLayout();
            this.lstVars.Dock = DockStyle.Fill;
            this.lstVars.View = View.Details;
            this.lstVars.FullRowSelect = true;
            this.lstVars.Columns.Add("Variable", 160);
            this.lstVars.Columns.Add("Value", 200);
            this.lstVars.HideSelection = false;
            this.lstVars.SelectedIndexChanged += new EventHandler(this.lstVars_SelectedIndexChanged);
            this.panEdit.Dock = DockStyle.Bottom;
            this.panEdit.Height = 32;
            this.txtValue.Location = new Point(4, 6);
            this.txtValue.Size = new Size(200, 20);
            this.btnSet.Location = new Point(210, 4);
            this.btnSet.Size = new Size(76, 24);
            this.btnSet.Text = "&Set";
            this.btnSet.Click += new EventHandler(this.btnSet_Click);
            this.btnRefresh.Location = new Point(292, 4);
            this.btnRefresh.Size = new Size(76, 24);
            this.btnRefresh.Text = "&Refresh";
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            this.panEdit.Controls.Add(this.txtValue);
            this.panEdit.Controls.Add(this.btnSet);
            this.panEdit.Controls.Add(this.btnRefresh);
            this.ClientSize = new Size(380, 300);
            // The list is added before the bottom panel, so the panel docks first and the list
            // fills only the space above it.
            this.Controls.Add(this.lstVars);
            this.Controls.Add(this.panEdit);
            this.Name = "frmDisplayVars";
            this.ShowInTaskbar = false;
            this.Text = "Variables";
            this.FormClosed += new FormClosedEventHandler(this.frmDisplayVars_FormClosed);
            this.HelpRequested += new HelpEventHandler(this.frmDisplayVars_HelpRequested);
            this.ResumeLayout(false);
        }

        public void RefreshValues()
        {
            this.lstVars.BeginUpdate();
            // Clearing also drops the selection, while txtValue keeps its last text.
            this.lstVars.Items.Clear();
            // The list is rebuilt from scratch with one controller query per global variable, so a
            // refresh takes longer as the number of variables grows.
            foreach (string name in this.m_displayVars.AppMain.Parser.GetGlobalVarNames())
            {
                string value = "";
                if (this.m_displayVars.GetVarValue(name, ref value) != 0)
                {
                    // A failed read shows "?" instead of aborting, so one unreadable variable
                    // doesn't hide the others.
                    value = "?";
                }
                this.lstVars.Items.Add(new ListViewItem(new string[] { name, value }));
            }
            this.lstVars.EndUpdate();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            this.RefreshValues();
        }

        private void lstVars_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lstVars.SelectedItems.Count > 0)
            {
                // Copies the value column into the edit box, including "?" when the read failed.
                this.txtValue.Text = this.lstVars.SelectedItems[0].SubItems[1].Text;
            }
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            if (this.lstVars.SelectedItems.Count == 0)
            {
                return;
            }
            // The first column's text is the variable name; the value is whatever is in the edit
            // box.
            int err = this.m_displayVars.SetVarValue(this.lstVars.SelectedItems[0].Text, this.txtValue.Text);
            if (err != 0)
            {
                Utils.MsgBox(this.m_displayVars.AppMain.Controller.MakeErrMsg(err), MessageBoxIcon.Exclamation);
            }
            // Reloads after success and after failure, so the list shows what the controller holds
            // after the attempt.
            this.RefreshValues();
        }

        private void frmDisplayVars_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Lets the next Show build a new form.
            this.m_displayVars.SetClosed();
        }

        private void frmDisplayVars_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            this.m_displayVars.AppMain.ShowHelp(EHelpID.RunDisplayVars);
        }
    }
}

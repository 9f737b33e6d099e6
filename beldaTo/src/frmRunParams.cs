/*
 * Shows a prompt label and a text box for function arguments in a modal dialog; the static
 * GetRunParams builds the dialog, centres it on the main form and shows it modally with the main
 * form as owner.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using beldaNor;

namespace beldaTo
{
    /// <summary>
    /// Asks for the arguments of a function started from the Run window.
    /// </summary>
    internal class frmRunParams : Form
    {
        private System.ComponentModel.Container components;
        private beldaNor.ecLabel lblFunction;
        private beldaNor.ecTextBox txtParams;
        private beldaNor.ecButton btnOK;
        private beldaNor.ecButton btnCancel;

        public frmRunParams()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblFunction = new beldaNor.ecLabel();
            this.txtParams = new beldaNor.ecTextBox();
            this.btnOK = new beldaNor.ecButton();
            this.btnCancel = new beldaNor.ecButton();
            this.SuspendLayout();
            this.lblFunction.Location = new Point(12, 12);
            this.lblFunction.Name = "lblFunction";
            this.lblFunction.Size = new Size(300, 32);
            this.lblFunction.TabIndex = 0;
            this.txtParams.Location = new Point(12, 50);
            this.txtParams.Name = "txtParams";
            this.txtParams.Size = new Size(300, 20);
            this.txtParams.TabIndex = 1;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(148, 80);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(80, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(232, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(324, 114);
            this.Controls.Add(this.lblFunction);
            this.Controls.Add(this.txtParams);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRunParams";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Function Parameters";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// prompt shows the function and its parameter list; runParams gets the entered values as
        /// "(a, b)". Returns false when cancelled.
        /// </summary>
        public static bool GetRunParams(ecCore appMain, string prompt, ref string runParams)
        {
            frmRunParams f = new frmRunParams();
            f.lblFunction.Text = prompt;
            appMain.CenterOnMainForm(f);
            if (f.ShowDialog(appMain.MainForm) != DialogResult.OK)
            {
                return false;
            }
            // Only OK assigns runParams, trimming the text and wrapping it in parentheses, so an
            // empty entry gives "()"; on cancel the caller's value is left as it was.
            runParams = "(" + f.txtParams.Text.Trim() + ")";
            return true;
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

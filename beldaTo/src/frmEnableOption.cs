using System;
using System.Drawing;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo
{
    /// <summary>
    /// Asks for the enable code of one option (Setup | Options). lblCode names the option; the
    /// caller reads txtCode after OK and checks the code itself.
    /// </summary>
    internal class frmEnableOption : Form
    {
        public ecLabel lblCode;
        public ecTextBox txtCode;
        private ecButton btnOK;
        private ecButton btnCancel;
        private System.ComponentModel.Container components = null;

        public ecCore AppMain;

        public frmEnableOption()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblCode = new beldaNor.ecLabel();
            this.txtCode = new beldaNor.ecTextBox();
            this.btnOK = new beldaNor.ecButton();
            this.btnCancel = new beldaNor.ecButton();
            this.SuspendLayout();
            // 
            // lblCode
            // 
            this.lblCode.Location = new System.Drawing.Point(16, 12);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(280, 32);
            this.lblCode.TabIndex = 0;
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(16, 48);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(280, 20);
            this.txtCode.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.CaptionID = 1;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(64, 84);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.CaptionID = 2;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(168, 84);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmEnableOption
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(312, 120);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEnableOption";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Enable Option";
            this.Load += new System.EventHandler(this.frmEnableOption_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void frmEnableOption_Load(object sender, EventArgs e)
        {
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            CCaptions.LoadCaptions(Controls);
            Utils.MyPerformScaling(this);
            AppMain.CenterOnMainForm(this);
        }
    }
}

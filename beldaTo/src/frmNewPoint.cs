/*
 * Modal dialog that collects a label and a description for a new point. On load it binds Enter and
 * Escape to OK and Cancel, applies captions, caps input lengths, then scales and centers itself.
 * Label keystrokes are filtered as they are typed, and OK checks the whole label again before
 * closing with DialogResult.OK, so callers should read txtLabel and txtDescription only after that
 * result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace beldaTo
{
	/// <summary>
	/// Dialog for entering the label and description of a new point.
	/// </summary>
	internal class frmNewPoint : System.Windows.Forms.Form
	{
		private beldaNor.ecLabel lblLabel;
		private beldaNor.ecGroupBox gboxNewPoint;
        public beldaNor.ecTextBox txtLabel;
		public beldaNor.ecTextBox txtDescription;
		private beldaNor.ecLabel lblDescription;
		private beldaNor.ecButton btnOK;
		private beldaNor.ecButton btnCancel;
		public beldaNor.ecLabel lblPointNumber;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public frmNewPoint() {
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		private void DisposeComponents() {
			if (components != null) {
				components.Dispose();
			}
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblLabel = new beldaNor.ecLabel();
			this.gboxNewPoint = new beldaNor.ecGroupBox();
			this.lblPointNumber = new beldaNor.ecLabel();
			this.txtDescription = new beldaNor.ecTextBox();
			this.lblDescription = new beldaNor.ecLabel();
			this.txtLabel = new beldaNor.ecTextBox();
			this.btnOK = new beldaNor.ecButton();
            this.btnCancel = new beldaNor.ecButton();
			this.gboxNewPoint.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblLabel
			// 
			this.lblLabel.AutoSize = true;
			this.lblLabel.CaptionID = 3045;
			this.lblLabel.Location = new System.Drawing.Point(16, 60);
			this.lblLabel.Name = "lblLabel";
			this.lblLabel.Size = new System.Drawing.Size(63, 13);
			this.lblLabel.TabIndex = 1;
			this.lblLabel.Text = "Point &Label:";
			// 
			// gboxNewPoint
			// 
			this.gboxNewPoint.Controls.Add(this.lblPointNumber);
			this.gboxNewPoint.Controls.Add(this.txtDescription);
			this.gboxNewPoint.Controls.Add(this.lblDescription);
			this.gboxNewPoint.Controls.Add(this.txtLabel);
			this.gboxNewPoint.Controls.Add(this.lblLabel);
			this.gboxNewPoint.Location = new System.Drawing.Point(8, 4);
			this.gboxNewPoint.Name = "gboxNewPoint";
			this.gboxNewPoint.Size = new System.Drawing.Size(348, 176);
			this.gboxNewPoint.TabIndex = 0;
			this.gboxNewPoint.TabStop = false;
			// 
			// lblPointNumber
			// 
			this.lblPointNumber.AutoSize = true;
			this.lblPointNumber.Location = new System.Drawing.Point(16, 28);
            this.lblPointNumber.Name = "lblPointNumber";
			this.lblPointNumber.Size = new System.Drawing.Size(74, 13);
			this.lblPointNumber.TabIndex = 0;
			this.lblPointNumber.Text = "Point Number:";
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(20, 128);
            this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(308, 20);
			this.txtDescription.TabIndex = 4;
			// 
			// lblDescription
			// 
			this.lblDescription.AutoSize = true;
			this.lblDescription.CaptionID = 3046;
			this.lblDescription.Location = new System.Drawing.Point(16, 112);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(90, 13);
			this.lblDescription.TabIndex = 3;
			this.lblDescription.Text = "Point &Description:";
			// 
			// txtLabel
			// 
			this.txtLabel.Location = new System.Drawing.Point(20, 76);
            this.txtLabel.Name = "txtLabel";
			this.txtLabel.Size = new System.Drawing.Size(248, 20);
			this.txtLabel.TabIndex = 2;
			this.txtLabel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLabel_KeyPress);
			// 
			// btnOK
			// 
			this.btnOK.CaptionID = 1;
            this.btnOK.Location = new System.Drawing.Point(96, 188);
            this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new System.Drawing.Point(188, 188);
            this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmNewPoint
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(366, 221);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.gboxNewPoint);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
            this.Name = "frmNewPoint";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "New Point Information";
			this.Load += new System.EventHandler(this.frmNewPoint_Load);
			this.gboxNewPoint.ResumeLayout(false);
			this.gboxNewPoint.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		private void frmNewPoint_Load(object sender, System.EventArgs e)
		{
			// Enter runs the OK validation rather than closing directly, and Escape runs Cancel.
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;

			beldaNor.CCaptions.LoadCaptions(this.Controls);
			this.Text = beldaNor.CCaptions.GetCaption(3044);
			// MaxLength counts characters, while the key filter below counts bytes with the same
			// limit of 32.
			txtLabel.MaxLength = 32;
			txtDescription.MaxLength = 256;

			this.txtLabel.ImeMode = System.Windows.Forms.ImeMode.Inherit;
			this.txtDescription.ImeMode = System.Windows.Forms.ImeMode.Inherit;
        
			// Scaling comes before centering so the position is computed from the scaled size.
			beldaNor.Utils.MyPerformScaling(this);
            beldaNor.Utils.CenterOnScreen(this);
        }
		private void txtLabel_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Backspace (8) is always let through; setting KeyChar to 0 discards the key.
			if (e.KeyChar != 8) {
				char keyChar = e.KeyChar;
				string keyText = keyChar.ToString();    
				// A caret at position 0 means the typed character would become the first one, and
				// only letters are allowed there: "7" into an empty box is dropped, "a" is kept.
				if (this.txtLabel.SelectionStart == 0) {
					if (!char.IsLetter(e.KeyChar)) {
						e.KeyChar = (char)0;
					}
				}
				else {
					if (!char.IsLetterOrDigit(e.KeyChar) && keyText != "_") {
						e.KeyChar = (char)0;
					}
					else {
						// The byte count is taken before the new character is added, so text at 31
						// bytes still accepts one more.
						if (beldaNor.Utils.GetNumOfBytesInString(this.txtLabel.Text) >= 32) {
							e.KeyChar = (char)0;
						}
					}
				}
			}
		}
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string label = this.txtLabel.Text;
			int index;
			// An empty label skips the character loop and goes straight to IsValidPointLabel.
			if (!string.IsNullOrEmpty(label)) {
				char[] chars = label.ToCharArray();
				index = 0;
				if (0 < label.Length) {
					do {
						char ch = chars[index];
						// && binds tighter than ||, so this rejects a leading digit, or any
						// character that is not a letter, digit or underscore. "1ab" fails at
						// index 0 and "a-b" fails at index 1.
						if (index == 0 && char.IsDigit(ch) || 
						    (!char.IsLetterOrDigit(ch) && ch != '_')) {
							beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3083), MessageBoxIcon.Hand);
                            return;
						}
						index = index + 1;
					} while(index < label.Length);          
				}
			}      
			if (!beldaNor.ecPointEditor.IsValidPointLabel(label)) {
				beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3681), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
				return;
			}
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}
		/// <summary>
		/// base.Dispose runs even if disposing the components throws.
		/// </summary>
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            try {
                if (disposing) {
                    DisposeComponents();
                }
            }
            finally {
                base.Dispose(disposing);
            }
        }
    }
}

/*
 * Asks for a new folder name in a small fixed-size modal dialog. Load wires Enter and Escape to
 * the OK and Cancel buttons, loads localized captions, caps the name at 128 characters, and then
 * scales and centers the form. While the user types, the KeyPress handler keeps only letters,
 * digits, underscore and backspace. OK closes the dialog only for a non-blank name, and the caller
 * reads NewFolder after ShowDialog returns OK.
 */
using beldaNor;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace beldaTo
{
	internal partial class frmNewFolder : System.Windows.Forms.Form
	{
		private beldaNor.ecLabel lblNewFolder;
		private beldaNor.ecTextBox txtNewFolder;
		private beldaNor.ecButton btnOK;
		private beldaNor.ecButton btnCancel;
		private beldaNor.ecGroupBox gboxNewFolder;
		private System.ComponentModel.Container components;
		/// <summary>
		/// Returns the raw text box contents. It may be empty, since the filter below restricts
		/// only which characters can be typed.
		/// </summary>
		public string NewFolder
		{
			get
			{
				return this.txtNewFolder.Text;
			}
		}
		public frmNewFolder()
		{
			this.InitializeComponent();
		}
		/// <summary>
		/// Disposes the designer container only on explicit disposal, and the finally block still
		/// disposes the base form if that call throws.
		/// </summary>
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					System.ComponentModel.Container container = this.components;
					if (container != null)
					{
						container.Dispose();
					}
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
		private void InitializeComponent()
		{
			this.lblNewFolder = new beldaNor.ecLabel();
			this.txtNewFolder = new beldaNor.ecTextBox();
			this.btnOK = new beldaNor.ecButton();
			this.btnCancel = new beldaNor.ecButton();
			beldaNor.ecGroupBox groupBox = new beldaNor.ecGroupBox();
			this.gboxNewFolder = groupBox;
			groupBox.SuspendLayout();
			base.SuspendLayout();
			this.lblNewFolder.AutoSize = true;
			this.lblNewFolder.CaptionID = 2088;
			this.lblNewFolder.Location = new System.Drawing.Point(28, 28);
			this.lblNewFolder.Name = "lblNewFolder";
			this.lblNewFolder.Size = new System.Drawing.Size(131, 13);
			this.lblNewFolder.TabIndex = 0;
			this.lblNewFolder.Text = "Enter name for new folder:";
			this.txtNewFolder.Location = new System.Drawing.Point(28, 44);
			this.txtNewFolder.Name = "txtNewFolder";
			this.txtNewFolder.Size = new System.Drawing.Size(212, 20);
			this.txtNewFolder.TabIndex = 1;
			this.txtNewFolder.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNewFolder_KeyPress);
			this.btnOK.CaptionID = 1;
			this.btnOK.Location = new System.Drawing.Point(52, 104);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.CaptionID = 2;
			this.btnCancel.Location = new System.Drawing.Point(152, 104);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.UseVisualStyleBackColor = true;
			this.gboxNewFolder.Controls.Add(this.txtNewFolder);
			this.gboxNewFolder.Controls.Add(this.lblNewFolder);
			this.gboxNewFolder.Location = new System.Drawing.Point(8, 4);
			this.gboxNewFolder.Name = "gboxNewFolder";
			this.gboxNewFolder.Size = new System.Drawing.Size(268, 92);
			this.gboxNewFolder.TabIndex = 0;
			this.gboxNewFolder.TabStop = false;
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			base.ClientSize = new System.Drawing.Size(283, 135);
			base.Controls.Add(this.gboxNewFolder);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnOK);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmNewFolder";
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "New Folder";
			base.Load += new System.EventHandler(this.frmNewFolder_Load);
			this.gboxNewFolder.ResumeLayout(false);
			this.gboxNewFolder.PerformLayout();
			base.ResumeLayout(false);
		}
		private void frmNewFolder_Load(object sender, System.EventArgs e)
		{
			// Escape clicks btnCancel, whose designer DialogResult of Cancel closes the dialog
			// without running any handler.
			base.AcceptButton = this.btnOK;
			base.CancelButton = this.btnCancel;
			beldaNor.CCaptions.LoadCaptions(this.Controls);
			base.Text = beldaNor.CCaptions.GetCaption(2089);
			this.txtNewFolder.MaxLength = 128;
			this.txtNewFolder.ImeMode = System.Windows.Forms.ImeMode.Inherit;
			// Scaling runs before centering so the dialog is centered at its final size.
			beldaNor.Utils.MyPerformScaling(this);
			base.CenterToParent();
		}
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// An empty name makes no folder, so the dialog stays open until a name is typed.
			if (this.txtNewFolder.Text.Trim().Length == 0)
			{
				this.txtNewFolder.Focus();
				return;
			}
			// Assigning DialogResult on a modal form closes it, and ShowDialog then returns OK.
			base.DialogResult = System.Windows.Forms.DialogResult.OK;
		}
		private void txtNewFolder_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Backspace must pass through or the user could not delete. Any other key that is not
			// a letter, digit or underscore becomes '\0' and is dropped. IsLetterOrDigit also
			// accepts non-ASCII letters.
			if (e.KeyChar != '\b')
			{
				char c = e.KeyChar;
				if (!char.IsLetterOrDigit(e.KeyChar) && !(c.ToString() == "_"))
				{
					e.KeyChar = '\0';
				}
			}
		}
	}
}

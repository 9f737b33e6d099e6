/*
 * Collects a new password or passcode in two masked boxes; the mode changes only the window title
 * and the mismatch message. Cancel closes through its DialogResult and leaves NewPassword null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// Asks for a new password (or passcode) twice. OK is accepted only when both entries match;
	/// the caller reads NewPassword after an OK result.
	/// </summary>
	internal class frmChangePassword : Form
	{
		private ecLabel lblNew;
		private ecLabel lblConfirm;
		private ecTextBox txtNew;
		private ecTextBox txtConfirm;
		private ecButton btnOK;
		private ecButton btnCancel;

		private Container components = null;
		private EPasswordMode m_mode;

		/// <summary>
		/// Two empty entries match each other, so an empty string can be returned.
		/// </summary>
		public string NewPassword;

		public frmChangePassword(EPasswordMode mode)
		{
			try
			{
				// Set before InitializeComponent, which reads it for the window title.
				m_mode = mode;
				NewPassword = null;
				InitializeComponent();
			}
			catch
			{
				// Frees whatever was built before the failure, then rethrows to the caller.
				Dispose();
				throw;
			}
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					if (components != null)
						components.Dispose();
				}
				finally
				{
					// In finally so the form is disposed even if disposing a component throws.
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}

		private void InitializeComponent()
		{
			this.lblNew = new ecLabel();
			this.lblConfirm = new ecLabel();
			this.txtNew = new ecTextBox();
			this.txtConfirm = new ecTextBox();
			this.btnOK = new ecButton();
			this.btnCancel = new ecButton();
			this.SuspendLayout();
			// 
			// lblNew
			// 
			this.lblNew.AutoSize = true;
			this.lblNew.Location = new System.Drawing.Point(12, 16);
			this.lblNew.Name = "lblNew";
			this.lblNew.TabIndex = 0;
			this.lblNew.Text = "New:";
			// 
			// txtNew
			// 
			this.txtNew.Location = new System.Drawing.Point(120, 12);
			this.txtNew.Name = "txtNew";
			this.txtNew.PasswordChar = '*';
			this.txtNew.Size = new System.Drawing.Size(160, 20);
			this.txtNew.TabIndex = 1;
			// 
			// lblConfirm
			// 
			this.lblConfirm.AutoSize = true;
			this.lblConfirm.Location = new System.Drawing.Point(12, 44);
			this.lblConfirm.Name = "lblConfirm";
			this.lblConfirm.TabIndex = 2;
			this.lblConfirm.Text = "Confirm:";
			// 
			// txtConfirm
			// 
			this.txtConfirm.Location = new System.Drawing.Point(120, 40);
			this.txtConfirm.Name = "txtConfirm";
			this.txtConfirm.PasswordChar = '*';
			this.txtConfirm.Size = new System.Drawing.Size(160, 20);
			this.txtConfirm.TabIndex = 3;
			// 
			// btnOK
			// 
			this.btnOK.CaptionID = 1;
			this.btnOK.Location = new System.Drawing.Point(112, 76);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.CaptionID = 2;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(200, 76);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmChangePassword
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(292, 110);
			this.Controls.Add(this.lblNew);
			this.Controls.Add(this.txtNew);
			this.Controls.Add(this.lblConfirm);
			this.Controls.Add(this.txtConfirm);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmChangePassword";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = (m_mode == EPasswordMode.Passcode) ? "Change Passcode" : "Change Password";
			this.Load += new System.EventHandler(this.frmChangePassword_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void frmChangePassword_Load(object sender, EventArgs e)
		{
			CCaptions.LoadCaptions(this.Controls);
			Utils.MyPerformScaling(this);
		}

		/// <summary>
		/// Both entries must match; otherwise the dialog stays open with the confirmation cleared.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			if (txtNew.Text != txtConfirm.Text)
			{
				Utils.MsgBox((m_mode == EPasswordMode.Passcode) ? "The passcodes do not match." : "The passwords do not match.");
				txtConfirm.Text = "";
				txtConfirm.Focus();
				return;
			}
			NewPassword = txtNew.Text;
			// Setting DialogResult closes the modal dialog with OK.
			DialogResult = DialogResult.OK;
		}
	}
}

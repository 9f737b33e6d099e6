/*
 * Modal dialog that asks for a new password twice and returns it only when both entries match and
 * are not empty. Callers use the static GetConfirmedPassword, which sets the title, message and
 * label texts and then shows the form. btnOK_Click validates the entries and, on success, stores
 * the text in NewPassword and closes with OK. GetConfirmedPassword copies NewPassword into the
 * caller's ref argument only in that case, so a cancel leaves the caller's value untouched.
 */
namespace beldaTo
{
	#region  NameSpaces 

	#region  Default Namespaces 

	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	#endregion

	#region  User Defined Namespaces 

	using beldaNor;

	#endregion

	#endregion

	/// <summary> Form to get the new and confirmed project password.
	/// It is a regular form that implements the Dialog box.
	/// The calling object gets the new password from the NewPassword Property
	/// </summary>
	internal class frmGetConfirmedPassword : Form
	{
	#region  Class Constants 

	#endregion

	#region  Properties

/// <summary>
/// Set only when OK passes validation; GetConfirmedPassword reads it after the dialog closes.
/// </summary>
public string NewPassword;

		


		
	#endregion

	#region  Attributes

		private beldaNor.ecGroupBox gboxPassword;
		public beldaNor.ecTextBox txtNewPassword;
		internal beldaNor.ecLabel lblNewPassword;
		private beldaNor.ecButton btnCancel;
		private beldaNor.ecButton btnOK;
		public beldaNor.ecTextBox txtConfirmPassword;
		internal beldaNor.ecLabel lblConfirmPassword;
		internal beldaNor.ecLabel lblMsg;
		private System.ComponentModel.Container components = null;

#endregion

	#region  Construction and Destruction 

		public frmGetConfirmedPassword() 
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		//{{ Dispose methods start here 
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try 
			{
				if (disposing)
				{
					if ((components != null))
					{
						components.Dispose();
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		//}} Dispose methods end here 

	#endregion

	#region  Windows Form Clutter 

		
		// NOTE: The following procedure is required by the Windows Form Designer
		//{{ Windows Form Designer Generated Code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGetConfirmedPassword));
			this.gboxPassword = new beldaNor.ecGroupBox();
			this.txtConfirmPassword = new beldaNor.ecTextBox();
			this.lblConfirmPassword = new beldaNor.ecLabel();
			this.txtNewPassword = new beldaNor.ecTextBox();
			this.lblNewPassword = new beldaNor.ecLabel();
			this.btnCancel = new beldaNor.ecButton();
			this.btnOK = new beldaNor.ecButton();
			this.lblMsg = new beldaNor.ecLabel();
			this.gboxPassword.SuspendLayout();
			this.SuspendLayout();
			// 
			// gboxPassword
			// 
			this.gboxPassword.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.lblMsg,
			this.txtConfirmPassword,
			this.lblConfirmPassword,
			this.txtNewPassword,
			this.lblNewPassword});
			this.gboxPassword.Location = new System.Drawing.Point(4, 0);
			this.gboxPassword.Name = "gboxPassword";
			this.gboxPassword.Size = new System.Drawing.Size(228, 192);
			this.gboxPassword.TabIndex = 0;
			this.gboxPassword.TabStop = false;
			// 
			// txtConfirmPassword
			// 
			this.txtConfirmPassword.Location = new System.Drawing.Point(40, 156);
			this.txtConfirmPassword.Name = "txtConfirmPassword";
			this.txtConfirmPassword.PasswordChar = '*';
			this.txtConfirmPassword.Size = new System.Drawing.Size(148, 20);
			this.txtConfirmPassword.TabIndex = 5;
			// 
			// lblConfirmPassword
			// 
			this.lblConfirmPassword.AutoSize = true;
			this.lblConfirmPassword.Location = new System.Drawing.Point(40, 140);
			this.lblConfirmPassword.Name = "lblConfirmPassword";
			this.lblConfirmPassword.Size = new System.Drawing.Size(119, 13);
			this.lblConfirmPassword.TabIndex = 4;
			this.lblConfirmPassword.Text = "Confirm &New Password:";
			// 
			// txtNewPassword
			// 
			this.txtNewPassword.Location = new System.Drawing.Point(40, 100);
			this.txtNewPassword.Name = "txtNewPassword";
			this.txtNewPassword.PasswordChar = '*';
			this.txtNewPassword.Size = new System.Drawing.Size(148, 20);
			this.txtNewPassword.TabIndex = 3;
			// 
			// lblNewPassword
			// 
			this.lblNewPassword.AutoSize = true;
			this.lblNewPassword.Location = new System.Drawing.Point(40, 84);
			this.lblNewPassword.Name = "lblNewPassword";
			this.lblNewPassword.Size = new System.Drawing.Size(109, 13);
			this.lblNewPassword.TabIndex = 2;
			this.lblNewPassword.Text = "Enter &New Password:";
			// 
			// btnCancel
			// 
			this.btnCancel.CaptionID = 2;
			this.btnCancel.Location = new System.Drawing.Point(124, 200);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.CaptionID = 1;
			this.btnOK.Location = new System.Drawing.Point(32, 200);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// lblMsg
			// 
			this.lblMsg.Location = new System.Drawing.Point(44, 24);
			this.lblMsg.Name = "lblMsg";
			this.lblMsg.Size = new System.Drawing.Size(136, 40);
			this.lblMsg.TabIndex = 6;
			this.lblMsg.Text = "Create password for file";
			// 
			// frmGetConfirmedPassword
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(236, 232);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.btnCancel,
			this.btnOK,
			this.gboxPassword});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmGetConfirmedPassword";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Get Password";
			this.Load += new System.EventHandler(this.frmGetConfirmedPassword_Load);
			this.gboxPassword.ResumeLayout(false);
			this.gboxPassword.PerformLayout();
			this.ResumeLayout(false);

		}
		//}}
		
	#endregion

	#region  Method Bindings

	#endregion
		
	#region  Event Handlers - Active

        #region
        public static DialogResult GetConfirmedPassword(string dialogTitle, string message, string newPasswordLabel, string confirmPasswordLabel, ref string password)
        {
            // Texts are assigned before ShowDialog, so they are already in place when the Load
            // handler runs.
            var dialog = new frmGetConfirmedPassword();
            dialog.Text = dialogTitle;
            dialog.lblMsg.Text = message;
            dialog.lblNewPassword.Text = newPasswordLabel;
            dialog.lblConfirmPassword.Text = confirmPasswordLabel;

            DialogResult result = dialog.ShowDialog();
            // The caller's password keeps its old value unless the dialog ended with OK.
            if (result == DialogResult.OK)
				password = dialog.NewPassword;

			return result;
        }
        #endregion

        private void frmGetConfirmedPassword_Load(System.Object sender, System.EventArgs e)
        {
            // Enter runs the same validation as clicking OK, and Esc runs the cancel path.
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            CCaptions.LoadCaptions(this.Controls);
            Utils.MyPerformScaling(this);
            Utils.CenterOnScreen(this);
        }
		private void btnOK_Click(System.Object sender, System.EventArgs e)
		{
			// An empty entry or a mismatch (for example abc and abd) shows a message and keeps the
			// dialog open for another try.
			if (String.IsNullOrEmpty(txtNewPassword.Text))
			{
				Utils.MsgBox( CCaptions.GetCaption( 3628 ) );
			}
			else if (txtNewPassword.Text != txtConfirmPassword.Text)
			{
				Utils.MsgBox( CCaptions.GetCaption( 3629 ) );
			}
			else
			{
				this.NewPassword = txtNewPassword.Text;
				// Setting this result is what makes ShowDialog return OK to GetConfirmedPassword.
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
				Close();
			}
		}
		
		private void btnCancel_Click(System.Object sender, System.EventArgs e)
		{
            // Cancel is returned so the caller knows no password was chosen.
            DialogResult = DialogResult.Cancel;
            Close();
		}
		
	#endregion

	#region  Event Handlers - Passive 

	#endregion
	
	#region  Method . Property Overrides 

	#endregion
		
	#region  Methods 

	#endregion

	#region  Method Actions 

	#endregion

	#region  Calculation Methods 

	#endregion

	#region  Fault Processing Methods 

		#endregion
	}
}

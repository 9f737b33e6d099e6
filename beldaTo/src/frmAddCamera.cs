/*
 * Shows a fixed-size dialog that offers two choices: search for a camera or configure one
 * manually. OK and Cancel close the dialog through DialogResult. The constructor stores the camera
 * number before the controls are built. The Load handler then uses that number in the window
 * title.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace beldaTo {
	/// <summary>
	/// Summary description for frmAddCamera.
	/// </summary>
	internal class frmAddCamera : Form {
		private beldaNor.ecGroupBox gboxAddCamera;
		private beldaNor.ecLabel lblSearchMsg;
		internal beldaNor.ecRadioButton ecRadioButton1;
		internal beldaNor.ecRadioButton optSearch;
		private beldaNor.ecButton btnCancel;
		private beldaNor.ecButton btnOK;
		private System.ComponentModel.Container components;
		/// <summary>
		/// Set once by the constructor and read only by the Load handler when it builds the title.
		/// </summary>
		private int m_cameraNumber = 0;
		
		public frmAddCamera(int cameraNumber) {
			//
			// Required for Windows Form Designer support
			//
			m_cameraNumber = cameraNumber;
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.gboxAddCamera = new beldaNor.ecGroupBox();
			this.lblSearchMsg = new beldaNor.ecLabel();
			this.ecRadioButton1 = new beldaNor.ecRadioButton();
			this.optSearch = new beldaNor.ecRadioButton();
			this.btnCancel = new beldaNor.ecButton();
			this.btnOK = new beldaNor.ecButton();
			this.gboxAddCamera.SuspendLayout();
			this.SuspendLayout();
			// 
			// gboxAddCamera
			// 
			this.gboxAddCamera.Controls.Add(this.lblSearchMsg);
			this.gboxAddCamera.Controls.Add(this.ecRadioButton1);
			this.gboxAddCamera.Controls.Add(this.optSearch);
			this.gboxAddCamera.Location = new System.Drawing.Point(8, 4);
			this.gboxAddCamera.Name = "gboxAddCamera";
			this.gboxAddCamera.Size = new System.Drawing.Size(268, 168);
			this.gboxAddCamera.TabIndex = 0;
			this.gboxAddCamera.TabStop = false;
			// 
			// lblSearchMsg
			// 
			this.lblSearchMsg.CaptionID = 3992;
			this.lblSearchMsg.Location = new System.Drawing.Point(52, 52);
			this.lblSearchMsg.Name = "lblSearchMsg";
			this.lblSearchMsg.Size = new System.Drawing.Size(196, 44);
			this.lblSearchMsg.TabIndex = 1;
			this.lblSearchMsg.Text = "Note: Compact Vision cameras can be found for CV units using firmware 2.3.0.0 or " +
				"greater";
			// 
			// ecRadioButton1
			// 
			this.ecRadioButton1.AutoSize = true;
			this.ecRadioButton1.CaptionID = 3991;
			this.ecRadioButton1.Location = new System.Drawing.Point(36, 120);
			this.ecRadioButton1.Name = "ecRadioButton1";
			this.ecRadioButton1.Size = new System.Drawing.Size(161, 17);
			this.ecRadioButton1.TabIndex = 2;
			this.ecRadioButton1.TabStop = true;
			this.ecRadioButton1.Text = "Manually configure a camera";
			this.ecRadioButton1.UseVisualStyleBackColor = true;
			// 
			// optSearch
			// 
			this.optSearch.AutoSize = true;
			this.optSearch.CaptionID = 3990;
			this.optSearch.Location = new System.Drawing.Point(36, 28);
			this.optSearch.Name = "optSearch";
			this.optSearch.Size = new System.Drawing.Size(121, 17);
			this.optSearch.TabIndex = 0;
			this.optSearch.TabStop = true;
			this.optSearch.Text = "Search for a camera";
			this.optSearch.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.CaptionID = 2;
			this.btnCancel.Location = new System.Drawing.Point(148, 180);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.CaptionID = 1;
			this.btnOK.Location = new System.Drawing.Point(52, 180);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmAddCamera
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(285, 212);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.gboxAddCamera);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAddCamera";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Add Camera";
			this.Load += new System.EventHandler(this.frmAddCamera_Load);
			this.gboxAddCamera.ResumeLayout(false);
			this.gboxAddCamera.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		private void frmAddCamera_Load(object sender, System.EventArgs e) {

			beldaNor.CCaptions.LoadCaptions(this.Controls);
			// Caption 3989 is used as a format string, so its {0} placeholder receives
			// m_cameraNumber.
			this.Text = String.Format(beldaNor.CCaptions.GetCaption(3989), m_cameraNumber);
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			// Scaling runs before CenterToParent, so the dialog is centered at its scaled size.
			beldaNor.Utils.MyPerformScaling(this);

			CenterToParent();
		}

		private void btnCancel_Click(object sender, System.EventArgs e) {
			// On a modal form, setting DialogResult closes it and ShowDialog returns this value.
			this.DialogResult = DialogResult.Cancel;
		}

		private void btnOK_Click(object sender, System.EventArgs e) {
			this.DialogResult = DialogResult.OK;
		}
	}
}

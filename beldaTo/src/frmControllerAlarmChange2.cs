/*
 * Dialog that asks for the date a replacement part was installed in a component. The caller sets
 * ComponentName and PartName before showing it, and Load copies them over the designer placeholder
 * labels. OK copies the picker's value into InstallationDate and closes with DialogResult.OK.
 * Cancel closes without writing InstallationDate, so the caller should read it only after OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using beldaNor;
using System.Runtime.InteropServices;

namespace beldaTo
{
	/// <summary>
	/// Summary description for ControllerAlarmChange.
	/// </summary>
	//*************************************************************************************************
	// Form for changing the installation date of a Controller component
	//*************************************************************************************************
	internal class frmControllerAlarmChange2 : Form
	{
		private ecGroupBox		gboxChangePart;
		private ecButton		btnCancel;
		private ecButton		btnOK;
		private ecLabel			lblComponent;
		private ecLabel			lblComponentLabel;
		private ecLabel			lblMsg;
		private ecLabel			lblInstallDate;
		private DateTimePicker	dateInstall;
		private ecLabel			lblPart;
		private ecLabel			lblPartLabel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// ComponentName and PartName must be set before the form loads; they are read only in the
		/// Load handler.
		/// </summary>
		public string ComponentName;
		public string PartName;
		/// <summary>
		/// Written only by btnOK_Click. If the caller never sets it and the user cancels, it stays
		/// at default(DateTime), which is DateTime.MinValue.
		/// </summary>
		public DateTime InstallationDate;
		
		//*****************************************************************************************
		// constructor
		//*****************************************************************************************
		public frmControllerAlarmChange2()
		{
			// If InitializeComponent throws, the partly built form is disposed and the exception
			// is rethrown.
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
			}
			catch 
			{
				this.Dispose(true);
				throw;
			}
		}

		//******************************************************************************************
		// Clean up any resources being used.
		//******************************************************************************************
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
	
			// base.Dispose runs in finally so the form is torn down even if disposing the
			// components throws.
			try
			{
				if (disposing)
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
			}
			finally
			{
				base.Dispose (disposing);
			}

		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.gboxChangePart = new beldaNor.ecGroupBox();
			this.lblPart = new ecLabel();
			this.lblPartLabel = new ecLabel();
			this.lblMsg = new ecLabel();
			this.lblInstallDate = new ecLabel();
			this.dateInstall = new DateTimePicker();
			this.lblComponent = new ecLabel();
			this.lblComponentLabel = new ecLabel();
			this.btnCancel = new ecButton();
			this.btnOK = new ecButton();
			this.gboxChangePart.SuspendLayout();
			this.SuspendLayout();
			
			this.gboxChangePart.Controls.Add(this.lblPart);
			this.gboxChangePart.Controls.Add(this.lblPartLabel);
			this.gboxChangePart.Controls.Add(this.lblMsg);
			this.gboxChangePart.Controls.Add(this.lblInstallDate);
			this.gboxChangePart.Controls.Add(this.dateInstall);
			this.gboxChangePart.Controls.Add(this.lblComponent);
			this.gboxChangePart.Controls.Add(this.lblComponentLabel);
			// 
			// gboxChangePart
			// 
			this.gboxChangePart.Location = new System.Drawing.Point(8, 0);
			this.gboxChangePart.Name = "gboxChangePart";
			this.gboxChangePart.Size = new System.Drawing.Size(236, 160);
			this.gboxChangePart.TabIndex = 0;
			this.gboxChangePart.TabStop = false;
				// 
				// lblPart
				// 
			this.lblPart.AutoSize = true;
			this.lblPart.Location = new System.Drawing.Point(88, 44);
			this.lblPart.Name = "lblPart";
			this.lblPart.Size = new System.Drawing.Size(40, 13);
			this.lblPart.TabIndex = 25;
			this.lblPart.Text = "Battery";
			// 
			// lblPartLabel
			// 
			this.lblPartLabel.AutoSize = true;
			this.lblPartLabel.Location = new System.Drawing.Point(12, 44);
			this.lblPartLabel.Name = "lblPartLabel";
			this.lblPartLabel.Size = new System.Drawing.Size(29, 13);
			this.lblPartLabel.TabIndex = 24;
			this.lblPartLabel.Text = "Part:";
			// 
			// lblMsg
			// 
			this.lblMsg.CaptionID = 4352;
			this.lblMsg.Location = new System.Drawing.Point(12, 80);
			this.lblMsg.Name = "lblMsg";
			this.lblMsg.Size = new System.Drawing.Size(212, 36);
			this.lblMsg.TabIndex = 21;
			this.lblMsg.Text = "Enter the date when the new part was installed:";
			this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblInstallDate
			// 
			this.lblInstallDate.AutoSize = true;
			this.lblInstallDate.CaptionID = 3958;
			this.lblInstallDate.Location = new System.Drawing.Point(12, 124);
			this.lblInstallDate.Name = "lblInstallDate";
			this.lblInstallDate.Size = new System.Drawing.Size(86, 13);
			this.lblInstallDate.TabIndex = 20;
			this.lblInstallDate.Text = "Installation Date:";
			// 
			// dateInstall
			// 
			this.dateInstall.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateInstall.Location = new System.Drawing.Point(104, 120);
			this.dateInstall.Name = "dateInstall";
			this.dateInstall.Size = new System.Drawing.Size(112, 20);
			this.dateInstall.TabIndex = 19;
			// 
			// lblComponent
			// 
			this.lblComponent.AutoSize = true;
			this.lblComponent.Location = new System.Drawing.Point(88, 20);
			this.lblComponent.Name = "lblComponent";
			this.lblComponent.Size = new System.Drawing.Size(51, 13);
			this.lblComponent.TabIndex = 18;
			this.lblComponent.Text = "Controller";
			// 
			// lblComponentLabel
			// 
			this.lblComponentLabel.AutoSize = true;
			this.lblComponentLabel.CaptionID = 3953;
			this.lblComponentLabel.Location = new System.Drawing.Point(12, 20);
			this.lblComponentLabel.Name = "lblComponentLabel";
			this.lblComponentLabel.Size = new System.Drawing.Size(64, 13);
			this.lblComponentLabel.TabIndex = 17;
			this.lblComponentLabel.Text = "Component:";
			// 
			// btnCancel
			// 
			this.btnCancel.CaptionID = 2;
			this.btnCancel.Location = new System.Drawing.Point(136, 168);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.CaptionID = 1;
			this.btnOK.Location = new System.Drawing.Point(36, 168);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmControllerAlarmChange2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(253, 199);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.gboxChangePart);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmControllerAlarmChange2";
			this.Text = "Change Maintenance Part";
			this.Load += new System.EventHandler(this.frmControllerAlarmChange2_Load);
			this.gboxChangePart.ResumeLayout(false);
			this.gboxChangePart.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		//******************************************************************************************
		// Form event-handler to cancel this form without saving anything.
		//******************************************************************************************
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close ();
		}
		
		//******************************************************************************************
		// Copy the Date/Time to a public variable and close this form
		//******************************************************************************************
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Value holds the time of day as well; the Short format only changes how the date is
			// displayed.
			DateTime d = dateInstall.Value;

			InstallationDate = d;
			this.DialogResult = DialogResult.OK;
			this.Close ();
		}

		//********************************************************************************************
		// Form event-handler to set the Captions of the labels etc.
		//********************************************************************************************
		private void frmControllerAlarmChange2_Load(object sender, System.EventArgs e)
		{
			// Setting CancelButton makes Escape trigger btnCancel, closing with
			// DialogResult.Cancel.
			this.CancelButton = this.btnCancel;
			beldaNor.CCaptions.LoadCaptions ( this.Controls );
			this.Text = beldaNor.CCaptions.GetCaption ( 3952 );
			// preload the component and part labels
			this.lblComponent.Text = ComponentName;
			// These assignments replace the placeholder texts "Controller" and "Battery" set in
			// InitializeComponent.
			this.lblPart.Text	   = PartName;
			beldaNor.Utils.MyPerformScaling ( this );
			// This dialog is centered on the screen rather than on its parent.
			beldaNor.Utils.CenterOnScreen ( this );
		}
	}
}

/*
 * Dialog that edits the network settings (IP address, mask and port) of one part feeder. The
 * constructor stores the core object and the feeder record, and Load fills the text boxes from
 * that record. Key handlers limit what can be typed into the address and port boxes. OK parses the
 * port and, only if a value changed, runs a chain of checks and controller calls in which each
 * step runs only after the previous one returned 0. The shared Feeder object is updated in place
 * only when the whole chain succeeds, so the caller sees the new values after DialogResult.OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using beldaNor;
using static beldaTo.CController;
using System.Runtime.InteropServices;

namespace beldaTo
{
	/// <summary>
	/// Summary description for ConfigPartFeeder.
	/// </summary>
	//*************************************************************************************************
	// Form for Configuring Part Feeders associated with a Controller.
	//*************************************************************************************************
	internal class frmConfigPartFeeder : Form
	{
		private ecGroupBox gboxConfig;
		private ecTextBox txtIPMask;
		private ecLabel		lblIPMask;
		private ecTextBox txtIPAddress;
		private ecLabel		lblIPAddress;
		private ecTextBox txtPFPort;
		private ecLabel		lblPFPort;
		
		private ecButton	btnOK;
		private ecButton	btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// AppMain and Feeder must be non-null before Load runs, because Load and OK read from both
		/// without checking.
		/// </summary>
		public ecCore		AppMain;
		public SPartFeeder	Feeder;

		//*********************************************************************************************
		// constructor
		//*********************************************************************************************
		public frmConfigPartFeeder(ecCore appMain, SPartFeeder feeder)
		{
			// If InitializeComponent throws, the partly built form is disposed before the
			// exception is rethrown to the caller.
			try
			{
				AppMain = appMain;
				Feeder = feeder; 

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
	
			// base.Dispose sits in finally so the form's own cleanup still runs if disposing the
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfigPartFeeder));
			this.gboxConfig = new ecGroupBox();
			this.txtPFPort = new ecTextBox();
			this.lblPFPort = new ecLabel();
			this.txtIPMask = new ecTextBox();
			this.lblIPMask = new ecLabel();
			this.txtIPAddress = new ecTextBox();
			this.lblIPAddress = new ecLabel();
			this.btnOK = new ecButton();
			this.btnCancel = new ecButton();
			this.gboxConfig.SuspendLayout();
			this.SuspendLayout();
			// 
			// gboxConfig
			// 
			this.gboxConfig.Location = new System.Drawing.Point(8, 4);
			this.gboxConfig.Name = "gboxConfig";
			this.gboxConfig.Size = new System.Drawing.Size(252, 160);
			this.gboxConfig.TabIndex = 0;
			this.gboxConfig.TabStop = false;

			this.gboxConfig.Controls.Add(this.txtPFPort);
			this.gboxConfig.Controls.Add(this.lblPFPort);
			this.gboxConfig.Controls.Add(this.txtIPMask);
			this.gboxConfig.Controls.Add(this.lblIPMask);
			this.gboxConfig.Controls.Add(this.txtIPAddress);
			this.gboxConfig.Controls.Add(this.lblIPAddress);
				// 
				// txtPFPort
				// 
			this.txtPFPort.IgnoreChange = false;
			this.txtPFPort.Location = new System.Drawing.Point(96, 100);
			this.txtPFPort.MaxLength = 5;
			this.txtPFPort.Name = "txtPFPort";
			this.txtPFPort.Size = new System.Drawing.Size(80, 20);
			this.txtPFPort.TabIndex = 17;
			this.txtPFPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPFPort_KeyPress);
			// 
			// lblPFPort
			// 
			this.lblPFPort.AutoSize = true;
			this.lblPFPort.CaptionID = 5752;
			this.lblPFPort.Location = new System.Drawing.Point(32, 104);
			this.lblPFPort.Name = "lblPFPort";
			this.lblPFPort.Size = new System.Drawing.Size(29, 13);
			this.lblPFPort.TabIndex = 16;
			this.lblPFPort.Text = "Port:";
			// 
			// txtIPMask
			// 
			this.txtIPMask.IgnoreChange = false;
			this.txtIPMask.Location = new System.Drawing.Point(96, 68);
			this.txtIPMask.Name = "txtIPMask";
			this.txtIPMask.Size = new System.Drawing.Size(108, 20);
			this.txtIPMask.TabIndex = 15;
			// 
			// lblIPMask
			// 
			this.lblIPMask.AutoSize = true;
			this.lblIPMask.CaptionID = 5751;
			this.lblIPMask.Location = new System.Drawing.Point(32, 72);
			this.lblIPMask.Name = "lblIPMask";
			this.lblIPMask.Size = new System.Drawing.Size(49, 13);
			this.lblIPMask.TabIndex = 14;
			this.lblIPMask.Text = "IP Mask:";
			// 
			// txtIPAddress
			// 
			this.txtIPAddress.IgnoreChange = false;
			this.txtIPAddress.Location = new System.Drawing.Point(96, 36);
			this.txtIPAddress.Name = "txtIPAddress";
			this.txtIPAddress.Size = new System.Drawing.Size(108, 20);
			this.txtIPAddress.TabIndex = 13;
			this.txtIPAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPAddress_KeyPress);
			// 
			// lblIPAddress
			// 
			this.lblIPAddress.AutoSize = true;
			this.lblIPAddress.CaptionID = 3414;
			this.lblIPAddress.Location = new System.Drawing.Point(32, 40);
			this.lblIPAddress.Name = "lblIPAddress";
			this.lblIPAddress.Size = new System.Drawing.Size(61, 13);
			this.lblIPAddress.TabIndex = 12;
			this.lblIPAddress.Text = "IP Address:";
				// 
				// btnOK
				// 
			this.btnOK.CaptionID = 1;
			this.btnOK.Location = new System.Drawing.Point(52, 172);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(72, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.CaptionID = 2;
			this.btnCancel.Location = new System.Drawing.Point(144, 172);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmConfigPartFeeder
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(268, 202);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.gboxConfig);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmConfigPartFeeder";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Configure Part Feeder";
			this.Load += new System.EventHandler(this.frmConfigPartFeeder_Load);
			this.gboxConfig.ResumeLayout(false);
			this.gboxConfig.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		//******************************************************************************************
		// Form event method where user can enter only numbers and decimal point
		//******************************************************************************************
		private void txtIPAddress_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Backspace passes through unchanged; any other key that is not a digit or '.' is
			// replaced with '\0', which makes the text box drop it.
			if ( e.KeyChar != '\b')
			{
				char	key = e.KeyChar;

				if (	!char.IsDigit ( e.KeyChar ) && 
						key.ToString() !=  "." )
				{
					e.KeyChar = '\0';
				}
			}
		}

		//******************************************************************************************
		// Form event method where user can enter only numbers, backspace, copy, paste and cut
		//******************************************************************************************
		private void txtPFPort_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch (e.KeyChar )
			{
				case '\u0003' :
				case '\b' :
				case '\u0016' :
				case '\u0018' :
					return;
			}
			
			if ( !char.IsDigit ( e.KeyChar ) ) 
			{
				e.KeyChar = '\0';
				return;
			}
		}

		//******************************************************************************************
		// Form event method to cancel this form.
		//******************************************************************************************
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close ();
		}

		//******************************************************************************************
		// Form event method to process this form.
		//******************************************************************************************
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			int				err;
			string			newAddress = txtIPAddress.Text;
			string			newMask    = txtIPMask.Text;
			int				newPort;
			int				id = Feeder.FeederNumber;
			SPartFeeder		pf = new SPartFeeder();

			// TryParse fails on empty or non-numeric text, such as a pasted "80a". Caption 5688 is
			// then shown and the dialog stays open.
			if ( !int.TryParse ( txtPFPort.Text, out newPort ) ) 
			{
				beldaNor.Utils.MsgBox ( 
					CCaptions.GetCaption ( 5688 ), MessageBoxIcon.Error);
				return;
			}
			// When all three values match Feeder, the controller is never contacted and the dialog
			// closes with OK.
			if ( newAddress != Feeder.IPAddress || newMask != Feeder.IPMask || newPort != Feeder.PortNumber )
			{
				beldaNor.Utils.SetCursor ( Cursors.WaitCursor );
				// err keeps the first nonzero code in this order: address check, mask check,
				// connect, set network, set info. For example, a bad mask stops the chain before
				// ConnectFeeder is called.
				err = beldaNor.Utils.CheckIPAddress ( newAddress );
				if ( err == 0 )
				{
					err = beldaNor.Utils.CheckIPMask ( newMask );
					if ( err == 0 )
					{
						err = AppMain.PartFeeding.ConnectFeeder ( id );
						if ( err == 0 )
						{
							err = AppMain.Controller.SetPartFeederNetwork ( id, newAddress, newMask, newPort );
							if ( err == 0 )
							{
								// The new values go into a copy, so Feeder itself is changed only
								// after SetPartFeederInfo returns 0.
								pf.Copy ( Feeder );
								pf.IPAddress = newAddress;
								pf.IPMask    = newMask;
								pf.PortNumber= newPort;
								err = AppMain.Controller.SetPartFeederInfo ( id, pf );
								if ( err == 0 )
								{
									Feeder.IPAddress = newAddress;
									Feeder.IPMask    = newMask;
									Feeder.PortNumber= newPort;
								}
							}
						}
					}
				}
				// Disconnect runs after every outcome of the chain, including when a check failed
				// before ConnectFeeder was reached.
				AppMain.PartFeeding.DisconnectFeeder ( id );
				beldaNor.Utils.SetCursor ( Cursors.Default );

				// On failure the message for err is shown and the dialog stays open. Feeder keeps
				// its old values.
				if ( err != 0 )
				{
					beldaNor.Utils.MsgBox ( AppMain.Controller.GetErrorMsg ( err ), 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
			this.DialogResult = DialogResult.OK;
			this.Close ();
		}
 
		//********************************************************************************************
		// Form event-handler to set the Captions of the labels etc.
		//********************************************************************************************
		private void frmConfigPartFeeder_Load(object sender, System.EventArgs e)
		{
			beldaNor.CCaptions.LoadCaptions ( this.Controls );
			this.Text = beldaNor.CCaptions.GetCaption ( 5689 );
			this.CancelButton = this.btnCancel;

			// For LangID 1, labels move left to 22 and text boxes right to 106, which widens the
			// label column by 20 pixels.
			if ( ecCore.LangID == 1 )
			{
				lblIPAddress.Left = 22;
				lblIPMask.Left   = 22;
				lblPFPort.Left   = 22;

				txtIPAddress.Left = 106;
				txtIPMask.Left = 106;
				txtPFPort.Left = 106;
			}

			// fill in the IP Address
			txtIPAddress.Text = Feeder.IPAddress;
			// fill in the IP Mask
			txtIPMask.Text = Feeder.IPMask;
			// fill in the Port
			int p = Feeder.PortNumber;
			// The port is shown in decimal, which matches the int.TryParse used on OK.
			txtPFPort.Text = p.ToString ();
			// Scaling and centering are applied last, after positions and values are set.
			beldaNor.Utils.MyPerformScaling ( this );
			CenterToParent ();
		}
	}
}

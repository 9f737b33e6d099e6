/*
 * A fixed-size modal dialog offers five mutually exclusive I/O choices in one group box, with
 * Standard I/O checked at start. Callers read the public option fields after it closes with OK or
 * Cancel. AppMain must be set before the form loads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo
{
	internal class frmDefaultRemoteType : System.Windows.Forms.Form
	{
		private beldaNor.ecGroupBox gboxDefaultRemote;
		public beldaNor.ecRadioButton optFbusMasterIO;
		public beldaNor.ecRadioButton optStandardIO;
		private beldaNor.ecButton btnCancel;
		private beldaNor.ecButton btnOK;
		public beldaNor.ecRadioButton optClearAll;
		public beldaNor.ecRadioButton optFbusSlaveIO;
		public beldaNor.ecRadioButton optExtended;
		private System.ComponentModel.Container components = null;




		//Default Constructor
		public frmDefaultRemoteType()
		{
			try
			{
				InitializeComponent();
			}
			catch
			{
				// If InitializeComponent throws, the partly built form is disposed before the
				// exception is rethrown.
				base.Dispose(true);
				throw;
			}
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

		#region " Windows Form Designer generated code "

		//------------
		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		//------------
		private void InitializeComponent()
		{
			gboxDefaultRemote = new beldaNor.ecGroupBox();
			optFbusSlaveIO = new beldaNor.ecRadioButton();
			optClearAll = new beldaNor.ecRadioButton();
			optFbusMasterIO = new beldaNor.ecRadioButton();
			optStandardIO = new beldaNor.ecRadioButton();
			btnCancel = new beldaNor.ecButton();
			btnOK = new beldaNor.ecButton();
			optExtended = new beldaNor.ecRadioButton();
			gboxDefaultRemote.SuspendLayout();
			SuspendLayout();
			// 
			// gboxDefaultRemote
			// 
			gboxDefaultRemote.Controls.Add(optExtended);
			gboxDefaultRemote.Controls.Add(optFbusSlaveIO);
			gboxDefaultRemote.Controls.Add(optClearAll);
			gboxDefaultRemote.Controls.Add(optFbusMasterIO);
			gboxDefaultRemote.Controls.Add(optStandardIO);
			gboxDefaultRemote.Location = new System.Drawing.Point(8, 4);
			gboxDefaultRemote.Name = "gboxDefaultRemote";
			gboxDefaultRemote.Size = new System.Drawing.Size(212, 176);
			gboxDefaultRemote.TabIndex = 1;
			gboxDefaultRemote.TabStop = false;
			// 
			// optFbusSlaveIO
			// 
			optFbusSlaveIO.AutoSize = true;
			optFbusSlaveIO.CaptionID = 2902;
			optFbusSlaveIO.Location = new System.Drawing.Point(52, 112);
			optFbusSlaveIO.Name = "optFbusSlaveIO";
			optFbusSlaveIO.Size = new System.Drawing.Size(113, 17);
			optFbusSlaveIO.TabIndex = 3;
			optFbusSlaveIO.Text = "Fieldbus Slave I/O";
			optFbusSlaveIO.UseVisualStyleBackColor = true;
			// 
			// optClearAll
			// 
			optClearAll.AutoSize = true;
			optClearAll.CaptionID = 3068;
			optClearAll.Location = new System.Drawing.Point(52, 140);
			optClearAll.Name = "optClearAll";
			optClearAll.Size = new System.Drawing.Size(63, 17);
			optClearAll.TabIndex = 4;
			optClearAll.Text = "Clear All";
			optClearAll.UseVisualStyleBackColor = true;
			// 
			// optFbusMasterIO
			// 
			optFbusMasterIO.AutoSize = true;
			optFbusMasterIO.CaptionID = 3417;
			optFbusMasterIO.Location = new System.Drawing.Point(52, 84);
			optFbusMasterIO.Name = "optFbusMasterIO";
			optFbusMasterIO.Size = new System.Drawing.Size(118, 17);
			optFbusMasterIO.TabIndex = 2;
			optFbusMasterIO.Text = "Fieldbus Master I/O";
			optFbusMasterIO.UseVisualStyleBackColor = true;
			// 
			// optStandardIO
			// 
			optStandardIO.AutoSize = true;
			optStandardIO.CaptionID = 2901;
			optStandardIO.Checked = true;
			optStandardIO.Location = new System.Drawing.Point(52, 28);
			optStandardIO.Name = "optStandardIO";
			optStandardIO.Size = new System.Drawing.Size(87, 17);
			optStandardIO.TabIndex = 0;
			optStandardIO.TabStop = true;
			optStandardIO.Text = "Standard I/O";
			optStandardIO.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			btnCancel.CaptionID = 2;
			btnCancel.Location = new System.Drawing.Point(124, 188);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(80, 24);
			btnCancel.TabIndex = 2;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += new System.EventHandler(btnCancel_Click);
			// 
			// btnOK
			// 
			btnOK.CaptionID = 1;
			btnOK.Location = new System.Drawing.Point(24, 188);
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size(80, 24);
			btnOK.TabIndex = 1;
			btnOK.Text = "OK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += new System.EventHandler(btnOK_Click);
			// 
			// optExtended
			// 
			optExtended.AutoSize = true;
			optExtended.CaptionID = 3217;
			optExtended.Location = new System.Drawing.Point(52, 56);
			optExtended.Name = "optExtended";
			optExtended.Size = new System.Drawing.Size(89, 17);
			optExtended.TabIndex = 1;
			optExtended.Text = "Extended I/O";
			optExtended.UseVisualStyleBackColor = true;
			// 
			// frmDefaultRemoteType
			// 
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			ClientSize = new System.Drawing.Size(229, 219);
			Controls.Add(btnCancel);
			Controls.Add(btnOK);
			Controls.Add(gboxDefaultRemote);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmDefaultRemoteType";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			Text = "Default Remote Type";
			Load += new System.EventHandler(frmDefaultRemoteType_Load);
			gboxDefaultRemote.ResumeLayout(false);
			gboxDefaultRemote.PerformLayout();
			ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Must be assigned before the form is shown, because the Load handler uses it with no null
		/// check.
		/// </summary>
		public ecCore AppMain;
		private void frmDefaultRemoteType_Load(System.Object sender, System.EventArgs e)
		{
			AcceptButton = btnOK;
			CancelButton = btnCancel;

			if (ecCore.LangID == 1)
			{
				// For language 1 every option moves from x=52 to 28, before scaling, so scaling
				// applies to the shifted position.
				this.optStandardIO.Left = 28;
				this.optFbusMasterIO.Left = 28;
				this.optExtended.Left = 28;
				this.optFbusSlaveIO.Left = 28;
				this.optClearAll.Left = 28;
			}

			Utils.MyPerformScaling(this);

			AppMain.CenterOnMainForm(this);

			CCaptions.LoadCaptions(this.Controls);

			// Set after LoadCaptions, so caption 2900 replaces whatever title LoadCaptions gave
			// the form.
			this.Text = CCaptions.GetCaption(2900);

			//------------
			// Disable Fieldbus Options if not installed
			//------------
			this.optFbusSlaveIO.Enabled = AppMain.Controller.FieldbusSlaveInstalled;
			this.optFbusMasterIO.Enabled = AppMain.Controller.FieldbusMasterInstalled;
		}

		private void btnOK_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		private void btnCancel_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}

	}
}

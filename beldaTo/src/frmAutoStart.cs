/*
 * Shows a borderless countdown window at startup. On load it fills in the captions, shows which
 * control device is configured and starts a one-second timer from five; at zero the form closes
 * with StartMode unchanged. The mode-change button pauses the countdown and asks for the startup
 * password; on success it sets StartMode to Program and closes. Abort disconnects the controller
 * and ends the application. AppMain must be set before Load runs, because Load and both buttons
 * reach the controller and preferences through it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo
{	
	internal class frmAutoStart : Form
	{	
        private ecButton btnChangeStartMode;
		private ecPictureBox picStartMode;
		private System.Windows.Forms.Timer tmrStart;
		private ecLabel lblStartMessage;
        private System.ComponentModel.IContainer components;

		public ecCore AppMain;
        private ecPictureBox picLogo;
        private Label lblTitle;
        private Label lblControlDevice;
        private ecButton btnAbort;
        private ecLabel lblMode;
		/// <summary>
		/// Seconds left before the form closes on its own. Load and a cancelled mode change set it
		/// to 5, and each tick lowers it by one.
		/// </summary>
		private int m_seconds;

		public frmAutoStart()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
 
		/// <summary>
        /// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
		{			
            // With disposing true, the components container is disposed, and it owns tmrStart, so
            // the timer stops raising Tick.
            if (disposing)
			{
                System.ComponentModel.IContainer defaultDispose = components;
                if (defaultDispose != null)
				{
                    defaultDispose.Dispose();
				}
                base.Dispose(true);
			}
            else
            {
                base.Dispose(false);
            }
		}

        #region " Windows Form Designer generated code "

        /// <summary>
        /// Uses caption 43 as the format string with m_seconds as its only argument. It is called
        /// after every change to m_seconds so the label matches the countdown.
        /// </summary>
        private void UpdateStartLabel()
        {
            string strMsg = CCaptions.GetCaption(43);

            lblStartMessage.Text = string.Format(strMsg, m_seconds);
        }
		
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAutoStart));
            this.picStartMode = new beldaNor.ecPictureBox();
            this.tmrStart = new System.Windows.Forms.Timer(this.components);
            this.picLogo = new beldaNor.ecPictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblControlDevice = new System.Windows.Forms.Label();
            this.btnAbort = new beldaNor.ecButton();
            this.lblStartMessage = new beldaNor.ecLabel();
            this.btnChangeStartMode = new beldaNor.ecButton();
            this.lblMode = new beldaNor.ecLabel();
            ((System.ComponentModel.ISupportInitialize)(this.picStartMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // picStartMode
            // 
            this.picStartMode.BackColor = System.Drawing.Color.White;
            this.picStartMode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picStartMode.Location = new System.Drawing.Point(4, 4);
            this.picStartMode.Name = "picStartMode";
            this.picStartMode.Size = new System.Drawing.Size(284, 204);
            this.picStartMode.TabIndex = 1;
            this.picStartMode.TabStop = false;
            // 
            // tmrStart
            // 
            this.tmrStart.Interval = 1000;
            this.tmrStart.Tick += new System.EventHandler(this.tmrStart_Tick);
            // 
            // picLogo
            // 
            this.picLogo.Image = new System.Drawing.Bitmap(93, 28); // the logo, blank: no art ships with the suite
            this.picLogo.Location = new System.Drawing.Point(100, 16);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(93, 28);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picLogo.TabIndex = 3;
            this.picLogo.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.White;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.Navy;
            this.lblTitle.Location = new System.Drawing.Point(16, 48);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(264, 26);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "RC+ 7.0";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblControlDevice
            // 
            this.lblControlDevice.BackColor = System.Drawing.Color.White;
            this.lblControlDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblControlDevice.ForeColor = System.Drawing.Color.Navy;
            this.lblControlDevice.Location = new System.Drawing.Point(20, 124);
            this.lblControlDevice.Name = "lblControlDevice";
            this.lblControlDevice.Size = new System.Drawing.Size(252, 26);
            this.lblControlDevice.TabIndex = 2;
            this.lblControlDevice.Text = "Control Device: PC";
            this.lblControlDevice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnAbort
            // 
            this.btnAbort.CaptionID = 13;
            this.btnAbort.Location = new System.Drawing.Point(196, 216);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new System.Drawing.Size(80, 24);
            this.btnAbort.TabIndex = 5;
            this.btnAbort.Text = "Abort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // lblStartMessage
            // 
            this.lblStartMessage.Location = new System.Drawing.Point(20, 168);
            this.lblStartMessage.Name = "lblStartMessage";
            this.lblStartMessage.Size = new System.Drawing.Size(252, 16);
            this.lblStartMessage.TabIndex = 3;
            this.lblStartMessage.Text = "Start in xxx seconds";
            this.lblStartMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnChangeStartMode
            // 
            this.btnChangeStartMode.CaptionID = 2343;
            this.btnChangeStartMode.Location = new System.Drawing.Point(16, 216);
            this.btnChangeStartMode.Name = "btnChangeStartMode";
            this.btnChangeStartMode.Size = new System.Drawing.Size(164, 24);
            this.btnChangeStartMode.TabIndex = 4;
            this.btnChangeStartMode.Text = "&Change To Program Mode...";
            this.btnChangeStartMode.UseVisualStyleBackColor = true;
            this.btnChangeStartMode.Click += new System.EventHandler(this.btnChangeStartMode_Click);
            // 
            // lblMode
            // 
            this.lblMode.BackColor = System.Drawing.Color.White;
            this.lblMode.CaptionID = 44;
            this.lblMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMode.ForeColor = System.Drawing.Color.Navy;
            this.lblMode.Location = new System.Drawing.Point(12, 76);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(268, 26);
            this.lblMode.TabIndex = 1;
            this.lblMode.Text = "Auto Mode";
            this.lblMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmAutoStart
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(292, 248);
            this.ControlBox = false;
            this.Controls.Add(this.lblMode);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.lblControlDevice);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.lblStartMessage);
            this.Controls.Add(this.picStartMode);
            this.Controls.Add(this.btnChangeStartMode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAutoStart";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Auto Start";
            this.Load += new System.EventHandler(this.frmAutoStart_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picStartMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		
		#endregion

		private void frmAutoStart_Load(object sender, EventArgs e)
		{
			string strControlDevice = null;

			// load text into controls
			CCaptions.LoadCaptions(Controls);

			// Each button keeps its top at 216 and grows from 24 to 40 pixels, ending at 256.
			// Adding 16 to the form's height raises the 248-pixel client area to 264, so the
			// taller buttons still fit.
			if( ecCore.LangID == 2 ){
				btnChangeStartMode.Height = btnChangeStartMode.Height+16;
				btnAbort.Height = btnAbort.Height+16;
				Height = Height+16;
			}
 			// On the picture box, Transparent shows its white background; Location becomes
 			// relative to picStartMode, moving the label 4 pixels right and down.
 			lblStartMessage.Parent = picStartMode;
			lblStartMessage.BackColor = Color.Transparent;

 			// An unlisted device leaves strControlDevice null, which string.Format renders as
 			// empty text.
 			switch (AppMain.Controller.ControlDevice)
			{
                case CController.EControlDevice.PC:
					strControlDevice = CCaptions.GetCaption(2078);
					break;
                case CController.EControlDevice.RemoteIO:
					strControlDevice = CCaptions.GetCaption(2079);
					break;
                case CController.EControlDevice.OP:
					strControlDevice = CCaptions.GetCaption(2458);
					break;
                case CController.EControlDevice.RemoteEthernet:
					strControlDevice = CCaptions.GetCaption(1156);
					break;
                case CController.EControlDevice.RemoteRS232:
					strControlDevice = CCaptions.GetCaption(459);
					break;
                case CController.EControlDevice.TP3:
                    strControlDevice = "TP3";
                    break;
			}

			// Caption 42 is the format string and the device name is its argument.
			string strMsg = CCaptions.GetCaption(42);
			lblControlDevice.Text = string.Format(strMsg, strControlDevice);

			// The label shows 5 before the timer starts, so the first tick changes it to 4.
			m_seconds = 5;
			UpdateStartLabel();
			tmrStart.Enabled = true;

            // scale
            Utils.MyPerformScaling(this);
            // start it in the center of the screen
            Utils.CenterOnScreen(this);
		}

		private void btnChangeStartMode_Click(System.Object sender, System.EventArgs e)
		{
			// Stopped first, because Tick still fires while the modal password dialog runs and
			// would close this form behind it.
			tmrStart.Enabled = false;

			// If we have a password, prompt for this before changing modes.
			if( frmGetPassword.GetExistingPassword(CCaptions.GetCaption(398), AppMain.Preferences.Startup.Password) == DialogResult.OK )
			{
				// The question is asked only while normal tasks run, and only a No answer keeps
				// this form open.
				if (!AppMain.Controller.NormalTasksRunning || Utils.AskYesNo(CCaptions.GetCaption(3097)) != DialogResult.No)
				{
					AppMain.StartMode = EStartMode.Program;
					Close();
					return;
				}
			}

            // Reached after Cancel or No; the countdown restarts at the full five seconds rather
            // than resuming.
            m_seconds = 5;
            UpdateStartLabel();
            tmrStart.Enabled = true;
		}

		private void tmrStart_Tick(object sender, System.EventArgs e)
		{
			m_seconds--;
			UpdateStartLabel();
			// Counts down from 5 at one tick per second, showing 4, 3, 2, 1, 0 and closing on the
			// fifth tick without changing StartMode.
			if (m_seconds <= 0)
			{
				Close();
			}
		}

		/// <summary>
		/// Ends the application without closing this form or setting StartMode. ExitThread then
		/// stops this thread's message loop.
		/// </summary>
		private void btnAbort_Click(object sender, System.EventArgs e)
		{
			AppMain.Controller.Disconnect();
			AppMain.EndApplication();
			Application.ExitThread();
		}
	}
}

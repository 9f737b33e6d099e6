/*
 * Keeps a small notice on screen while the controller is in teach mode, then closes itself. Load
 * places the labels over the picture box and centres the dialog, so AppMain must be set before the
 * form loads. On first activation the form polls the controller about every 100 ms, pumping
 * commands and UI messages, until the mode leaves Teach or the connection drops.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace beldaTo
{
	/// <summary>
	/// Summary description for frmTeachMode.
	/// </summary>

	internal class frmTeachMode : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox picTeachMode;
		private beldaNor.ecLabel lblTeach;
		private beldaNor.ecLabel lblMsg;
		private beldaNor.ecButton btnDisconnect;
		private System.ComponentModel.Container components = null;


		public ecCore AppMain;
		/// <summary>
		/// Set on the first activation so that later activations, which can occur while the polling
		/// loop pumps messages, don't start a nested loop.
		/// </summary>
		private bool m_activated;

		public frmTeachMode()
		{
			m_activated = false;

			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTeachMode));
            this.picTeachMode = new System.Windows.Forms.PictureBox();
            this.lblTeach = new beldaNor.ecLabel();
            this.lblMsg = new beldaNor.ecLabel();
            this.btnDisconnect = new beldaNor.ecButton();
            ((System.ComponentModel.ISupportInitialize)(this.picTeachMode)).BeginInit();
            this.SuspendLayout();
            // 
            // picTeachMode
            // 
            this.picTeachMode.BackColor = System.Drawing.Color.White;
            this.picTeachMode.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picTeachMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picTeachMode.Location = new System.Drawing.Point(0, 0);
            this.picTeachMode.Name = "picTeachMode";
            this.picTeachMode.Size = new System.Drawing.Size(260, 116);
            this.picTeachMode.TabIndex = 0;
            this.picTeachMode.TabStop = false;
            // 
            // lblTeach
            // 
            this.lblTeach.BackColor = System.Drawing.Color.Transparent;
            this.lblTeach.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTeach.ForeColor = System.Drawing.Color.Red;
            this.lblTeach.Location = new System.Drawing.Point(8, 16);
            this.lblTeach.Name = "lblTeach";
            this.lblTeach.Size = new System.Drawing.Size(244, 40);
            this.lblTeach.TabIndex = 1;
            this.lblTeach.Text = "Teach Mode";
            this.lblTeach.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMsg
            // 
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg.Location = new System.Drawing.Point(8, 72);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(244, 20);
            this.lblMsg.TabIndex = 2;
            this.lblMsg.Text = "Pendant has control";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.CaptionID = 3113;
            this.btnDisconnect.Enabled = false;
            this.btnDisconnect.Location = new System.Drawing.Point(92, 108);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Size = new System.Drawing.Size(80, 24);
            this.btnDisconnect.TabIndex = 3;
            this.btnDisconnect.Text = "&Disconnect";
            this.btnDisconnect.UseVisualStyleBackColor = true;
            this.btnDisconnect.Visible = false;
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // frmTeachMode
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(260, 116);
            this.ControlBox = false;
            this.Controls.Add(this.btnDisconnect);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.lblTeach);
            this.Controls.Add(this.picTeachMode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTeachMode";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "MIVOLIX RC+ 7.0";
            this.Load += new System.EventHandler(this.frmTeachMode_Load);
            this.Activated += new System.EventHandler(this.frmTeachMode_Activated);
            // Without a window manager (Mono on a bare X display) a dialog is never activated;
            // Shown then starts the wait, and m_activated keeps it to one run.
            this.Shown += new System.EventHandler(this.frmTeachMode_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.picTeachMode)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		private void frmTeachMode_Load(object sender, System.EventArgs e)
		{
			this.StartPosition = FormStartPosition.Manual;	

			beldaNor.CCaptions.LoadCaptions(this.Controls);

			// Reparenting onto the picture box lets the transparent labels show its white
			// background.
			lblMsg.Parent = this.picTeachMode;
			lblTeach.Parent = this.picTeachMode;

			lblMsg.Text = beldaNor.CCaptions.GetCaption(1378);


			beldaNor.Utils.MyPerformScaling(this);

			if(AppMain.MainForm.Visible)
				AppMain.CenterOnMainForm( this );
			else
				this.CenterToScreen();
		}

		private void frmTeachMode_Activated(object sender, System.EventArgs e)
		{
			if(!m_activated)
			{
				m_activated = true;
				if(AppMain.Controller.IsConnected)
				{
					// Blocks here while pumping messages, checking the mode roughly ten times a
					// second.
					while(AppMain.Controller.OperationMode == CController.EOperationMode.Teach)
					{
						Thread.Sleep(100);
						AppMain.ProcessCmdsAndUpdate();
						beldaNor.Utils.MyDoEvents();

						if(!AppMain.Controller.IsConnected)
							break;
					}
				}
				// Runs whether or not the controller was connected, so the dialog never stays open
				// on its own.
				this.Close();
			}
		}

		private void btnDisconnect_Click(object sender, System.EventArgs e)
		{
            AppMain.Controller.Disconnect();
		}
	}
}

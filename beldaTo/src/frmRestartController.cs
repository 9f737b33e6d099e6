/*
 * Shows a small dialog that resets the controller, waits, then reconnects, with a progress bar
 * that a one-second timer steps. The first Activated or Shown event does the work: it drops the
 * Spel link, calls ResetController, waits about ten seconds, then keeps retrying Connect until it
 * succeeds or the user aborts through the Close button. On success it restores the earlier robot
 * selection in Program mode and refreshes the other windows; on abort it disconnects; on a reset
 * error it shows a message. AppMain, ColdBoot and RestartInProgramMode must be set before the form
 * loads.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.InteropServices;
using beldaNor;

namespace beldaTo
{
	internal class frmRestartController : Form
	{
		private beldaNor.ecButton btnClose;

		private beldaNor.ecLabel lblMsg;

		private ProgressBar pbStatus;

		private Timer tmrRestart;

		private IContainer components;

		public ecCore AppMain;

		private bool m_abort;

		private bool m_activated;

		private bool m_coldBoot;

		private int m_errCode;

		private int m_maxTime;

		private int m_seconds;

		private bool m_restartInProgramMode;

		public bool ColdBoot
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_coldBoot;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_coldBoot = value;
			}
		}

		public int ErrorCode
		{
			get
			{
				return m_errCode;
			}
		}

		public bool RestartInProgramMode
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_restartInProgramMode;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_restartInProgramMode = value;
			}
		}

		public frmRestartController()
		{
			// If InitializeComponent throws, the finally block disposes the half-built form before
			// the exception propagates.
			bool initialized = false;
			try
			{
				InitializeComponent();
				m_coldBoot = false;
				m_activated = false;
				initialized = true;
			}
			finally
			{
				if (!initialized)
				{
					base.Dispose(true);
				}
			}
		}

        [DebuggerNonUserCode]
        private void DisposeComponents()
        {
            IContainer components = this.components;
            if (components != null)
            {
                components.Dispose();
            }
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            btnClose = new beldaNor.ecButton();
            lblMsg = new beldaNor.ecLabel();
            pbStatus = new ProgressBar();
            tmrRestart = new Timer(components);
            SuspendLayout();
            btnClose.CaptionID = 14;
            btnClose.Location = new Point(112, 100);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(80, 24);
            btnClose.TabIndex = 0;
            btnClose.Text = "Close";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new System.EventHandler(btnClose_Click);
            lblMsg.Location = new Point(5, 12);
            lblMsg.Name = "lblMsg";
            lblMsg.Size = new Size(296, 52);
            lblMsg.TabIndex = 0;
            lblMsg.Text = "Restarting Controller";
            lblMsg.TextAlign = ContentAlignment.MiddleCenter;
            pbStatus.Location = new Point(4, 72);
            pbStatus.Name = "pbStatus";
            pbStatus.Size = new Size(296, 20);
            pbStatus.TabIndex = 4;
            tmrRestart.Interval = 1000;
            tmrRestart.Tick += new System.EventHandler(tmrRestart_Tick);
            base.AutoScaleMode = AutoScaleMode.None;
            base.ClientSize = new Size(306, 130);
            ControlBox = false;
            base.Controls.Add(pbStatus);
            base.Controls.Add(lblMsg);
            base.Controls.Add(btnClose);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            base.Name = "frmRestartController";
            base.ShowInTaskbar = false;
            Text = "MIVOLIX RC+ 7.0";
            base.Load += new System.EventHandler(frmRestartController_Load);
            base.Activated += new System.EventHandler(frmRestartController_Activated);
            // Without a window manager (Mono on a bare X display) a dialog is never activated;
            // Shown then starts the restart, and m_activated keeps it to one run.
            base.Shown += new System.EventHandler(frmRestartController_Activated);
            ResumeLayout(false);
        }

		private void frmRestartController_Load(object sender, EventArgs e)
		{
			Text = "MIVOLIX RC+ 7.0";
			CancelButton = btnClose;
			CCaptions.LoadCaptions(Controls);
			// ColdBoot chooses which of two caption IDs becomes the message text.
			int cCaption = (!m_coldBoot) ? 1669 : 1670;
			lblMsg.Text = CCaptions.GetCaption(cCaption);
			Utils.MyPerformScaling(this);
			StartPosition = FormStartPosition.Manual;
			AppMain.CenterOnMainForm(this);
		}

		private void frmRestartController_Activated(object sender, EventArgs e)
		{
			// Both Activated and Shown call this handler, so the flag makes the restart run once
			// per form.
			if (!m_activated)
			{
				m_activated = true;
				Utils.MyDoEvents();
				// Both branches give 50, so the bar cycles every 50 ticks for either boot type.
				m_maxTime = ((!m_coldBoot) ? 50 : 50);
				m_seconds = 0;
				pbStatus.Minimum = 0;
				pbStatus.Maximum = m_maxTime;
				AppMain.ServerIF?.DisconnectSpel();
				// The selected robot is saved before the reset so it can be restored after
				// reconnecting.
				int currRobotNum = AppMain.Robots.CurrRobotNum;
				tmrRestart.Enabled = true;
				int error = AppMain.Controller.ResetController(m_coldBoot);
				m_errCode = error;
				if (error == 0)
				{
					m_abort = false;
					int waitCount = 0;
					// Waits at most 100 × 100 ms ≈ 10 s; only btnClose_Click sets m_abort, so the
					// wait ends early only when that click is handled in between.
					while (true)
					{
						Utils.Delay(100);
						if (m_abort)
						{
							break;
						}
						waitCount++;
						if (waitCount >= 100)
						{
							break;
						}
					}
					if (!m_abort)
					{
						CController controller;
						// This loop has no retry limit: it ends only when Connect returns 0 or the
						// user aborts.
						while (true)
						{
							Utils.MyDoEvents();
							Utils.Delay(300);
							bool restartInProgramMode = m_restartInProgramMode;
							controller = AppMain.Controller;
							if (controller.Connect(false, true, restartInProgramMode, false, true, controller.CurrConnection) == 0)
							{
								break;
							}
							if (m_abort)
							{
								break;
							}
						}
					}
					tmrRestart.Enabled = false;
					if (m_abort)
					{
						AppMain.DisconnectClose(false);
					}
					else
					{
						ecCore appMain = AppMain;
						if (appMain.Controller.OperationMode == CController.EOperationMode.Program)
						{
							appMain = AppMain;
							// The saved number is restored only if it is still in 1..Count after
							// reconnecting.
							if (appMain.Robots.Count > 0 && currRobotNum > 0 && currRobotNum <= AppMain.Robots.Count)
							{
								AppMain.Robots.CurrRobotNum = currRobotNum;
								AppMain.Controller.ExecSPELCmd($"Robot {AppMain.Robots.CurrRobotNum}", false, true, false, 4000);
								appMain = AppMain;
								appMain.Controller.CurrRobot = appMain.Robots.CurrRobotNum;
								AppMain.UpdateCurrRobotStatus();
							}
						}
						AppMain.RobotManager.UpdateForceFiles();
						AppMain.RobotManager.UpdateForceSensor();
						AppMain.RobotManager.RefreshSettings();
						AppMain.RobotManager.UpdateControlPanel();
						AppMain.VisionGuide.UpdateRobotStatus();
						AppMain.ForceGuide.UpdateRobotStatus();
						AppMain.RunWindow.UpdateControls();
						// Forces a full bar before closing: with m_maxTime 50, m_seconds becomes
						// 49 and the tick raises it to 50.
						m_seconds = m_maxTime - 1;
						tmrRestart_Tick(this, null);
						Utils.Delay(200);
					}
				}
				else
				{
					Utils.MsgBox(string.Format(CCaptions.GetCaption(1834), m_errCode, AppMain.Controller.GetErrorMsg(error)));
				}
				Close();
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			// Clicking only sets m_abort during a restart, and only on a No answer; the form
			// itself closes at the end of the Activated handler.
			if (m_activated && Utils.AskYesNo(CCaptions.GetCaption(3295)) == DialogResult.No)
			{
				m_abort = true;
				return;
			}
		}

		private void tmrRestart_Tick(object sender, EventArgs e)
		{
			// Counts ticks up to m_maxTime and then wraps to 0, so the bar fills from 1 to 50 and
			// then restarts empty.
			int seconds = m_seconds + 1;
			m_seconds = seconds;
			if (seconds > m_maxTime)
			{
				m_seconds = 0;
			}
			pbStatus.Value = m_seconds;
		}

		[DebuggerNonUserCode]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// On explicit disposal the component container, which owns the timer, is released
			// before the base form.
			if (disposing)
			{
				try
				{
					DisposeComponents();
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
	}
}

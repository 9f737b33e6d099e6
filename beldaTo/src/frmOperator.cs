/*
 * Runs an operator console over a controller. The operator picks a program, starts, stops, pauses
 * or continues it, and reads its output in the txtRun editor. Controller state arrives through
 * ProcessControllerEvent, which sets which buttons are enabled and the EStop, Safeguard and
 * Warning labels. When vision is on, up to six video displays share the window with txtRun, and
 * Resize lays them out in a grid. Load builds the layout from the control device, the project
 * settings and the language, and sets Active only at its end. Shown then counts down the optional
 * auto-start and pumps events in a loop until FormClosing sets m_closing; FormClosed then tears
 * down the video displays and the companion windows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using beldaNor;
using jalmeTix;

namespace beldaTo
{
	class frmOperator : Form
	{
		private ecButton btnIOMonitor;
		private ecLabel lblSafeguard;
		private ecLabel lblEstop;
		private ecButton btnSystemHistory;
		private ecLabel lblWarning;
		private ecComboBox cmbCamera;
		private ecLabel lblCamera;
		private ecButton btnSimulator;
		ctlVideoDisplay picVision;
		private ecButton btnConfigVideo;
		private ecPanel panStatus;
		private ecLabel lblProgram;
		private ecComboBox cmbPrograms;
		private ecButton btnStart;
		private ecButton btnStop;
		private ecButton btnPause;
		private ecButton btnContinue;
		private ecButton btnRobotMgr;
		private ecGroupBox gboxOprWindow;
		private ecPanel panOpr;
		private AxProgEdit70.AxProgedit txtRun;
		private System.ComponentModel.Container components;
		public ecCore AppMain;
		/// <summary>
		/// Becomes true only at the end of Load and false again when closing goes ahead.
		/// AppendText, ClearText and the two-argument AppendErrorText do nothing while it is false,
		/// so output before load or after close is dropped.
		/// </summary>
		public bool Active;
		public COperatorWindow OperatorWindow;
		/// <summary>
		/// True while Shown counts down the auto-start delay. During that time btnStop_Click only
		/// sets m_stopButtonPressed and does not stop any tasks.
		/// </summary>
		private bool m_autoStartInCycle;
		/// <summary>
		/// Set by FormClosing when the close is not cancelled; it ends the polling loop in
		/// frmOperator_Shown.
		/// </summary>
		private bool m_closing;
		/// <summary>
		/// Set by controller event case 13 so that the Shown loop reconnects network cameras on its
		/// next pass instead of waiting for its counter.
		/// </summary>
		private bool m_connectNetWorkCamerasNow;

		/// <summary>
		/// Fixed in Load from VisionGuide.Enabled and the DisplayVision setting. When false,
		/// m_videoDisplays stays null and Resize gives txtRun the full client width.
		/// </summary>
		private bool m_displayVideo;
		/// <summary>
		/// Task that asked for input through EnableInput; it is sent back with the typed line in
		/// txtRun_KeyPressEvent.
		/// </summary>
		private int m_inputTaskID;
		/// <summary>
		/// Set true only for remote, TP3 or OP control devices when an open project turns off both
		/// the I/O Monitor and System History buttons. Resize then lets txtRun use the height of
		/// the hidden panel.
		/// </summary>
		private bool m_hidePanel;
		/// <summary>
		/// True from construction until near the end of Load. Resize returns at once while it is
		/// set, because its layout depends on values Load has not yet set.
		/// </summary>
		private bool m_loading;
		/// <summary>
		/// Count of displays shown, taken from the project settings. Four or more gives two rows in
		/// Resize.
		/// </summary>
		private int m_numOfDisplays;
		/// <summary>
		/// True between EnableInput and the Enter key in txtRun; only then is Enter turned into
		/// user input.
		/// </summary>
		private bool m_processingInput;
		private bool m_stopButtonPressed;
		/// <summary>
		/// Six displays when video is on: index 0 is the designer's picVision and the rest are
		/// created in Load. Each Tag holds the 1-based display number.
		/// </summary>
		private ctlVideoDisplay[] m_videoDisplays;
		/// <summary>
		/// Gates the periodic network camera reconnect in the Shown loop.
		/// </summary>
		private bool m_videoEnabled;

		private ToolTip m_warningToolTip;

		/// <summary>
		/// If InitializeComponent throws, flag stays false, so the finally block disposes the
		/// partly built form before the exception propagates.
		/// </summary>
		public frmOperator()
		{
			bool flag = false;
			try
			{
				m_loading = true;
				InitializeComponent();
				m_processingInput = false;
				Active = false;
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Called from Dispose(true); it disposes the component container only when one exists.
		/// </summary>
		private void DisposeComponents()
		{
			System.ComponentModel.Container container = components;
			if (container != null)
			{
				((IDisposable)container).Dispose();
			}
		}

		/// <summary>
		/// Builds the fixed 940x632 layout: a status panel docked at the top, the operator panel
		/// docked at the bottom holding the button group box, picVision 640x480 at the left and
		/// txtRun at the right. Stop, Pause and Continue start disabled; Load and
		/// ProcessControllerEvent enable them later, and Load moves and resizes many of these
		/// controls.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOperator));
			this.btnRobotMgr = new beldaNor.ecButton();
			this.btnContinue = new beldaNor.ecButton();
			this.btnPause = new beldaNor.ecButton();
			this.btnStop = new beldaNor.ecButton();
			this.btnStart = new beldaNor.ecButton();
			this.cmbPrograms = new beldaNor.ecComboBox();
			this.lblProgram = new beldaNor.ecLabel();
			this.gboxOprWindow = new beldaNor.ecGroupBox();
			this.btnSimulator = new beldaNor.ecButton();
			this.cmbCamera = new beldaNor.ecComboBox();
			this.lblCamera = new beldaNor.ecLabel();
			this.btnSystemHistory = new beldaNor.ecButton();
			this.btnIOMonitor = new beldaNor.ecButton();
			this.panOpr = new beldaNor.ecPanel();
			this.txtRun = new AxProgEdit70.AxProgedit();
			this.panStatus = new beldaNor.ecPanel();
			this.lblWarning = new beldaNor.ecLabel();
			this.lblSafeguard = new beldaNor.ecLabel();
			this.lblEstop = new beldaNor.ecLabel();
			this.picVision = new jalmeTix.ctlVideoDisplay();
			this.btnConfigVideo = new beldaNor.ecButton();
			this.gboxOprWindow.SuspendLayout();
			this.panOpr.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtRun)).BeginInit();
			this.panStatus.SuspendLayout();
			this.SuspendLayout();

			this.btnRobotMgr.CaptionID = 38;
			this.btnRobotMgr.Location = new System.Drawing.Point(384, 16);
			this.btnRobotMgr.Name = "btnRobotMgr";
			this.btnRobotMgr.Size = new System.Drawing.Size(100, 24);
			this.btnRobotMgr.TabIndex = 6;
			this.btnRobotMgr.Text = "Robot Manager";
			this.btnRobotMgr.UseVisualStyleBackColor = true;
			this.btnRobotMgr.Click += new System.EventHandler(this.btnRobotMgr_Click);

			this.btnContinue.CaptionID = 33;
			this.btnContinue.Enabled = false;
			this.btnContinue.Location = new System.Drawing.Point(288, 56);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.Size = new System.Drawing.Size(80, 40);
			this.btnContinue.TabIndex = 5;
			this.btnContinue.Text = "Continue";
			this.btnContinue.UseVisualStyleBackColor = true;
			this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);

			this.btnPause.CaptionID = 32;
			this.btnPause.Enabled = false;
			this.btnPause.Location = new System.Drawing.Point(192, 56);
			this.btnPause.Name = "btnPause";
			this.btnPause.Size = new System.Drawing.Size(80, 40);
			this.btnPause.TabIndex = 4;
			this.btnPause.Text = "Pause";
			this.btnPause.UseVisualStyleBackColor = true;
			this.btnPause.Click += new System.EventHandler(this.btnPause_Click);

			this.btnStop.CaptionID = 31;
			this.btnStop.Enabled = false;
			this.btnStop.Location = new System.Drawing.Point(97, 56);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(80, 40);
			this.btnStop.TabIndex = 3;
			this.btnStop.Text = "Stop";
			this.btnStop.UseVisualStyleBackColor = true;
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);

			this.btnStart.CaptionID = 30;
			this.btnStart.Location = new System.Drawing.Point(6, 56);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(80, 40);
			this.btnStart.TabIndex = 2;
			this.btnStart.Text = "Start";
			this.btnStart.UseVisualStyleBackColor = true;
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);

			this.cmbPrograms.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbPrograms.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPrograms.FormattingEnabled = true;
			this.cmbPrograms.IgnoreSelectionChange = false;
			this.cmbPrograms.Location = new System.Drawing.Point(96, 19);
			this.cmbPrograms.Name = "cmbPrograms";
			this.cmbPrograms.Size = new System.Drawing.Size(272, 21);
			this.cmbPrograms.TabIndex = 1;

			this.lblProgram.AutoSize = true;
			this.lblProgram.CaptionID = 39;
			this.lblProgram.Location = new System.Drawing.Point(3, 22);
			this.lblProgram.Name = "lblProgram";
			this.lblProgram.Size = new System.Drawing.Size(88, 13);
			this.lblProgram.TabIndex = 0;
			this.lblProgram.Text = "Program To Run:";

			this.gboxOprWindow.Controls.Add(this.btnConfigVideo);
			this.gboxOprWindow.Controls.Add(this.btnSimulator);
			this.gboxOprWindow.Controls.Add(this.cmbCamera);
			this.gboxOprWindow.Controls.Add(this.lblCamera);
			this.gboxOprWindow.Controls.Add(this.btnSystemHistory);
			this.gboxOprWindow.Controls.Add(this.btnIOMonitor);
			this.gboxOprWindow.Controls.Add(this.btnRobotMgr);
			this.gboxOprWindow.Controls.Add(this.btnContinue);
			this.gboxOprWindow.Controls.Add(this.btnPause);
			this.gboxOprWindow.Controls.Add(this.btnStop);
			this.gboxOprWindow.Controls.Add(this.btnStart);
			this.gboxOprWindow.Controls.Add(this.cmbPrograms);
			this.gboxOprWindow.Controls.Add(this.lblProgram);
			this.gboxOprWindow.Location = new System.Drawing.Point(4, 4);
			this.gboxOprWindow.Name = "gboxOprWindow";
			this.gboxOprWindow.Size = new System.Drawing.Size(636, 108);
			this.gboxOprWindow.TabIndex = 0;
			this.gboxOprWindow.TabStop = false;

			this.btnSimulator.CaptionID = 2724;
			this.btnSimulator.Location = new System.Drawing.Point(504, 72);
			this.btnSimulator.Name = "btnSimulator";
			this.btnSimulator.Size = new System.Drawing.Size(100, 24);
			this.btnSimulator.TabIndex = 17;
			this.btnSimulator.Text = "Simulator";
			this.btnSimulator.UseVisualStyleBackColor = true;
			this.btnSimulator.Click += new System.EventHandler(this.btnSimulator_Click);

			this.cmbCamera.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbCamera.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCamera.FormattingEnabled = true;
			this.cmbCamera.IgnoreSelectionChange = false;
			this.cmbCamera.Location = new System.Drawing.Point(548, 16);
			this.cmbCamera.Name = "cmbCamera";
			this.cmbCamera.Size = new System.Drawing.Size(52, 21);
			this.cmbCamera.TabIndex = 16;
			this.cmbCamera.SelectedIndexChanged += new System.EventHandler(this.cmbCamera_SelectedIndexChanged);

			this.lblCamera.AutoSize = true;
			this.lblCamera.CaptionID = 2694;
			this.lblCamera.Location = new System.Drawing.Point(504, 20);
			this.lblCamera.Name = "lblCamera";
			this.lblCamera.Size = new System.Drawing.Size(46, 13);
			this.lblCamera.TabIndex = 15;
			this.lblCamera.Text = "Camera:";

			this.btnSystemHistory.CaptionID = 3054;
			this.btnSystemHistory.Location = new System.Drawing.Point(384, 72);
			this.btnSystemHistory.Name = "btnSystemHistory";
			this.btnSystemHistory.Size = new System.Drawing.Size(100, 24);
			this.btnSystemHistory.TabIndex = 8;
			this.btnSystemHistory.Text = "System History";
			this.btnSystemHistory.UseVisualStyleBackColor = true;
			this.btnSystemHistory.Click += new System.EventHandler(this.btnSystemHistory_Click);

			this.btnIOMonitor.CaptionID = 81;
			this.btnIOMonitor.Location = new System.Drawing.Point(384, 44);
			this.btnIOMonitor.Name = "btnIOMonitor";
			this.btnIOMonitor.Size = new System.Drawing.Size(100, 24);
			this.btnIOMonitor.TabIndex = 7;
			this.btnIOMonitor.Text = "I/O Monitor";
			this.btnIOMonitor.UseVisualStyleBackColor = true;
			this.btnIOMonitor.Click += new System.EventHandler(this.btnIOMonitor_Click);

			this.panOpr.Controls.Add(this.gboxOprWindow);
			this.panOpr.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panOpr.Location = new System.Drawing.Point(0, 512);
			this.panOpr.Name = "panOpr";
			this.panOpr.Size = new System.Drawing.Size(940, 120);
			this.panOpr.TabIndex = 2;

			this.txtRun.Location = new System.Drawing.Point(644, 36);
			this.txtRun.Name = "txtRun";
			this.txtRun.OcxState = (System.Windows.Forms.AxHost.State)(resources.GetObject("txtRun.OcxState"));
			this.txtRun.Size = new System.Drawing.Size(292, 472);
			this.txtRun.TabIndex = 1;
			this.txtRun.KeyPressEvent += new AxProgEdit70._DProgeditEvents_KeyPressEventHandler(this.txtRun_KeyPressEvent);
			this.txtRun.FormatLine += new AxProgEdit70._DProgeditEvents_FormatLineEventHandler(this.txtRun_FormatLine);

			this.panStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panStatus.Controls.Add(this.lblWarning);
			this.panStatus.Controls.Add(this.lblSafeguard);
			this.panStatus.Controls.Add(this.lblEstop);
			this.panStatus.Dock = System.Windows.Forms.DockStyle.Top;
			this.panStatus.Location = new System.Drawing.Point(0, 0);
			this.panStatus.Name = "panStatus";
			this.panStatus.Size = new System.Drawing.Size(940, 32);
			this.panStatus.TabIndex = 0;

			this.lblWarning.CaptionID = 2952;
			this.lblWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblWarning.Location = new System.Drawing.Point(392, 8);
			this.lblWarning.Name = "lblWarning";
			this.lblWarning.Size = new System.Drawing.Size(88, 16);
			this.lblWarning.TabIndex = 2;
			this.lblWarning.Text = "Warning";
			this.lblWarning.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.lblWarning.Visible = false;

			this.lblSafeguard.AutoSize = true;
			this.lblSafeguard.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSafeguard.Location = new System.Drawing.Point(152, 8);
			this.lblSafeguard.Name = "lblSafeguard";
			this.lblSafeguard.Size = new System.Drawing.Size(96, 13);
			this.lblSafeguard.TabIndex = 1;
			this.lblSafeguard.Text = "Safeguard: OFF";

			this.lblEstop.AutoSize = true;
			this.lblEstop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblEstop.Location = new System.Drawing.Point(16, 8);
			this.lblEstop.Name = "lblEstop";
			this.lblEstop.Size = new System.Drawing.Size(72, 13);
			this.lblEstop.TabIndex = 0;
			this.lblEstop.Text = "EStop: OFF";

			this.picVision.Camera = 0;
			this.picVision.ControlPanelVisible = false;
			this.picVision.CurrentCamera = 0;
			this.picVision.CurrentSequence = null;
			this.picVision.DisplayScrollBarWidth = 0;
			this.picVision.DisplayXOffset = 0;
			this.picVision.DisplayYOffset = 0;
			this.picVision.GraphicsEnabled = false;
			this.picVision.ID = -1;
			this.picVision.Location = new System.Drawing.Point(4, 36);
			this.picVision.Message = "";
			this.picVision.ModelZoom = 0D;
			this.picVision.Name = "picVision";
			this.picVision.NewVideoReady = false;
			this.picVision.NoPaint = false;
			this.picVision.PaintBlackVideo = false;
			this.picVision.RefreshVideo = false;
			this.picVision.RuntimeGraphicsOnly = false;
			this.picVision.ShowColor = true;
			this.picVision.ShowGrayscale = false;
			this.picVision.ShowingModel = false;
			this.picVision.ShowLive = false;
			this.picVision.Size = new System.Drawing.Size(640, 480);
			this.picVision.TabIndex = 3;
			this.picVision.ToolTipText = "";
			this.picVision.VideoDataReceived = false;
			this.picVision.VideoEnabled = false;
			this.picVision.Vision = null;
			this.picVision.Zoom = -1D;
			this.picVision.DoubleClick += new System.EventHandler(this.picVision_DoubleClick);

			this.btnConfigVideo.CaptionID = 5042;
			this.btnConfigVideo.Location = new System.Drawing.Point(504, 44);
			this.btnConfigVideo.Name = "btnConfigVideo";
			this.btnConfigVideo.Size = new System.Drawing.Size(100, 24);
			this.btnConfigVideo.TabIndex = 18;
			this.btnConfigVideo.Text = "Configure Video";
			this.btnConfigVideo.UseVisualStyleBackColor = true;
			this.btnConfigVideo.Click += new System.EventHandler(this.btnConfigVideo_Click);

			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(940, 632);
			this.Controls.Add(this.picVision);
			this.Controls.Add(this.panStatus);
			this.Controls.Add(this.txtRun);
			this.Controls.Add(this.panOpr);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOperator";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Operator Window";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmOperator_HelpButtonClicked);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmOperator_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmOperator_FormClosed);
			this.Load += new System.EventHandler(this.frmOperator_Load);
			this.Shown += new System.EventHandler(this.frmOperator_Shown);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmOperator_HelpRequested);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmOperator_KeyPress);
			this.Resize += new System.EventHandler(this.frmOperator_Resize);
			this.gboxOprWindow.ResumeLayout(false);
			this.gboxOprWindow.PerformLayout();
			this.panOpr.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtRun)).EndInit();
			this.panStatus.ResumeLayout(false);
			this.panStatus.PerformLayout();
			this.ResumeLayout(false);
		}

		public void AppendText(string txt)
		{
			if (Active)
			{
				txtRun.AppendText(txt);
			}
		}

		public void AppendErrorText(string errInfo, string errMsg)
		{
			int line = 0;
			int col = 0;
			int nextLine;
			if (Active)
			{
				txtRun.GetCurrLineCol(ref line, ref col);
				txtRun.AppendText("\r\n");
				txtRun.SetFLine(line, ecCore.SetProgEditTextColor(errInfo, (ProgEdit70.Colors)AppMain.Parser.ErrorColor), false);
				nextLine = line + 1;
				if (nextLine <= txtRun.GetLineCount())
				{
					line = nextLine;
				}
				else
				{
					txtRun.InsertLineAfter(line);
				}
				txtRun.AppendText("\r\n");
				txtRun.SetFLine(line, ecCore.SetProgEditTextColor(errMsg, (ProgEdit70.Colors)AppMain.Parser.ErrorColor), false);
			}
		}

		/// <summary>
		/// Unlike the two-argument overload, this one writes even when Active is false.
		/// </summary>
		public void AppendErrorText(string errMsg)
		{
			int line = 0;
			int col = 0;
			txtRun.GetCurrLineCol(ref line, ref col);
			txtRun.AppendText("\r\n");
			txtRun.SetFLine(line, ecCore.SetProgEditTextColor(errMsg, (ProgEdit70.Colors)AppMain.Parser.ErrorColor), false);
		}

		public void ClearText()
		{
			if (Active)
			{
				txtRun.DeleteAllLines();
			}
		}

		/// <summary>
		/// Makes txtRun editable, appends a '?' prompt and focuses the editor. On Enter,
		/// txtRun_KeyPressEvent takes the text after the last '?' and sends it to taskID.
		/// </summary>
		public void EnableInput(int taskID)
		{
			txtRun.ReadOnly = false;
			m_inputTaskID = taskID;
			m_processingInput = true;
			txtRun.AppendText("?");
			txtRun.Focus();
		}

		/// <summary>
		/// Returns without effect when there are no displays. Only the first m_numOfDisplays
		/// displays that are also visible get video enabled; every other display is disabled. A
		/// display whose Camera is 0 is given the project's first used camera. Passing false keeps
		/// video enabled but suspends new frames and turns off live view.
		/// </summary>
		public void EnableVideo(bool enable)
		{
			if (m_numOfDisplays != 0 && m_videoDisplays != null)
			{
				int firstCamera = AppMain.VisionGuide.Vision.GetFirstCameraUsedInProject();
				int index = 0;
				ctlVideoDisplay[] ctlVideoDisplayArray = m_videoDisplays;
				for (int i = 0; i < ctlVideoDisplayArray.Length; i++)
				{
					ctlVideoDisplay ctlVideoDisplay = ctlVideoDisplayArray[i];
					if (index >= m_numOfDisplays || !ctlVideoDisplay.Visible)
					{
						ctlVideoDisplay.VideoEnabled = false;
					}
					else
					{
						if (ctlVideoDisplay.Camera == 0)
						{
							ctlVideoDisplay.CurrentCamera = firstCamera;
						}
						ctlVideoDisplay.VideoEnabled = true;
						ctlVideoDisplay.SuspendNewVideo = !enable;
						ctlVideoDisplay.ShowLive = enable;
					}
					index++;
				}
			}
		}

		/// <summary>
		/// Copies the operator-window display settings into the six displays. m_videoDisplays must
		/// already exist, and project Displays needs one entry for each display index.
		/// </summary>
		public void LoadVideoDisplaySettings(bool withResize)
		{
			CProject project = AppMain.Project;
			m_numOfDisplays = project.OprWinSettings.NumOfDisplays;
			for (int index = 0; index < m_videoDisplays.Length; index++)
			{
				// For example, NumOfDisplays 2 leaves displays 0 and 1 visible and hides 2 to 5.
				m_videoDisplays[index].Visible = index < m_numOfDisplays;
			}
			// Load passes false. Only with true is the grid laid out again here.
			if (withResize)
			{
				frmOperator_Resize(this, null);
			}
			int count = AppMain.VisionGuide.Cameras.Count;
			int sequenceCount = AppMain.VisionGuide.Vision.Sequences.Count;
			for (int index = 0; index < m_videoDisplays.Length; index++)
			{
				ctlVideoDisplay ctlVideoDisplay = m_videoDisplays[index];
				CProject.SVideoDisplay displays = project.OprWinSettings.Displays[index];
				ctlVideoDisplay.Camera = displays.Camera;
				ctlVideoDisplay.Sequences.Clear();
				for (int j = 0; j < displays.Sequences.Count; j++)
				{
					int sequence = displays.Sequences[j];
					// Sequence numbers outside 0..sequenceCount are skipped. For example, with 3
					// sequences, entries 0 to 3 are kept and -1 or 4 are dropped.
					if (sequence >= 0 && sequence <= sequenceCount)
					{
						ctlVideoDisplay.Sequences.Add(sequence);
					}
				}
			}
			// The camera selector shows only for exactly one display, because cmbCamera changes
			// picVision alone.
			lblCamera.Visible = (m_numOfDisplays == 1 ? true : false);
			cmbCamera.Visible = (m_numOfDisplays == 1 ? true : false);
			btnConfigVideo.Visible = AppMain.Project.OprWinSettings.ConfigVideoButton;
			this.EnableVideo(true);
		}

		/// <summary>
		/// Sets buttons and labels for each controller event. The switch works on EventID minus
		/// one, so case 0 handles EventID 1. Ids not listed are ignored.
		/// </summary>
		public void ProcessControllerEvent(CController.ControllerEventArgs e)
		{
			switch ((int)e.EventID - 1)
			{
				case 0:
				case 2:
				{
					// Once no normal tasks remain, the run buttons are disabled. For local
					// control, Start and program selection come back, and Robot Manager only when
					// there are robots. txtRun goes back to read-only.
					if (!AppMain.Controller.NormalTasksRunning)
					{
						btnStop.Enabled = false;
						btnPause.Enabled = false;
						btnContinue.Enabled = false;
						if (AppMain.Controller.ControlDevice == CController.EControlDevice.Local)
						{
							btnStart.Enabled = true;
							btnRobotMgr.Enabled = AppMain.Robots.Count > 0;
							lblProgram.Enabled = true;
							cmbPrograms.Enabled = true;
						}
						txtRun.ReadOnly = true;
					}
					Utils.SetCursor(Cursors.Default);
					return;
				}
				case 3:
				{
					btnPause.Enabled = false;
					CController controller = AppMain.Controller;
					// Continue is allowed only when no safeguard and no error are on and the
					// device is local.
					btnContinue.Enabled = (controller.SafeguardOn || controller.ErrorOn || controller.ControlDevice != CController.EControlDevice.Local ? false : true);
					return;
				}
				case 4:
				{
					CController c = AppMain.Controller;
					if (c.ControlDevice == CController.EControlDevice.Local)
					{
						// Under local control Pause follows whether pausable tasks run; other
						// devices leave the buttons unchanged.
						btnPause.Enabled = c.PausableTasksRunning;
						btnContinue.Enabled = false;
						return;
					}
					else
					{
						return;
					}
				}
				case 6:
				case 7:
				{
					UpdateStatusBar();
					return;
				}
				case 11:
				{
					UpdateStatusBar();
					btnContinue.Enabled = false;
					return;
				}
				case 12:
				{
					UpdateStatusBar();
					CController c1 = AppMain.Controller;
					if (c1.ControlDevice == CController.EControlDevice.Local)
					{
						// Continue follows the controller's paused state, but only under local
						// control.
						btnContinue.Enabled = c1.Paused;
					}
					return;
				}
				case 13:
				{
					// Start and Stop mirror whether normal tasks are running.
					btnStart.Enabled = !AppMain.Controller.NormalTasksRunning;
					btnStop.Enabled = AppMain.Controller.NormalTasksRunning;
					CController controller1 = AppMain.Controller;
					if (controller1.ControlDevice == CController.EControlDevice.Local)
					{
						btnPause.Enabled = controller1.PausableTasksRunning;
					}
					// Asks the Shown loop to reconnect network cameras on its next pass.
					m_connectNetWorkCamerasNow = true;
					return;
				}
				case 48:
				{
					// The warning label stays visible, and its tooltip is built from the event's
					// error, robot and joint numbers.
					lblWarning.Visible = true;
					m_warningToolTip.SetToolTip(lblWarning, AppMain.Controller.MakeWarnMsg(e.ErrNum, e.RobotNumber, e.JointNumber));
					return;
				}
				default:
				{
					return;
				}
			}
		}

		/// <summary>
		/// Opens the video configuration dialog modally. displayNum is 0 from the button, or a
		/// display's 1-based Tag from a double click.
		/// </summary>
		private void ConfigVideoDisplays(int displayNum)
		{
			frmOperatorConfigVideo _frmOperatorConfigVideo = new frmOperatorConfigVideo(AppMain);
			_frmOperatorConfigVideo.DisplayForm = this;
			_frmOperatorConfigVideo.CurrDisplayNum = displayNum;
			_frmOperatorConfigVideo.ShowDialog();
		}

		/// <summary>
		/// Sets each label from captions, red when its condition is on and green when it is off.
		/// </summary>
		private void UpdateStatusBar()
		{
			if (AppMain.Controller.EstopOn)
			{
				lblEstop.Text = CCaptions.GetCaption(1573);
				lblEstop.ForeColor = Color.Red;
			}
			else
			{
				lblEstop.Text = CCaptions.GetCaption(1574);
				lblEstop.ForeColor = Color.Green;
			}
			if (AppMain.Controller.SafeguardOn)
			{
				lblSafeguard.Text = CCaptions.GetCaption(1575);
				lblSafeguard.ForeColor = Color.Red;
				return;
			}
			else
			{
				lblSafeguard.Text = CCaptions.GetCaption(1576);
				lblSafeguard.ForeColor = Color.Green;
				return;
			}
		}

		/// <summary>
		/// Runs once before Active becomes true. The steps go in order: video mode and displays,
		/// then per-language size changes, then the layout for the control device, then sizing
		/// without video, scaling, font and warning. m_loading is cleared before the first real
		/// Resize, and captions and button states come last.
		/// </summary>
		private void frmOperator_Load(object sender, EventArgs e)
		{
			CProject cProject;
			ecCore application;
			ctlVideoDisplay display;
			bool flag;
			bool simulatorVisible = false;
			txtRun.MarginIndicator = false;
			this.txtRun.FunctionSeparators = false;
			this.txtRun.UndoEnabled = false;
			this.m_warningToolTip = new System.Windows.Forms.ToolTip();
			this.m_autoStartInCycle = false;
			this.m_stopButtonPressed = false;
			this.m_connectNetWorkCamerasNow = false;
			this.m_videoEnabled = false;
			// Video needs both vision enabled and the DisplayVision setting.
			this.m_displayVideo = (!AppMain.VisionGuide.Enabled || !AppMain.Project.OprWinSettings.DisplayVision ? false : true);
			if (!this.m_displayVideo)
			{
				this.m_videoDisplays = null;
				this.picVision.Visible = false;
				this.lblCamera.Visible = false;
				this.cmbCamera.Visible = false;
				this.btnConfigVideo.Visible = false;
				// Without video, the window shrinks to the operator group box; its width is set
				// again below.
				this.gboxOprWindow.Width = 492;
				this.ClientSize = new System.Drawing.Size(501, 493);
			}
			else
			{
				// Index 0 reuses picVision, which already has its designer DoubleClick handler, so
				// the handler is attached here only to the new displays.
				this.m_videoDisplays = new ctlVideoDisplay[6];
				for (int i = 0; i < 6; i++)
				{
					display = (i != 0 ? new ctlVideoDisplay() : this.picVision);
					this.m_videoDisplays[i] = display;
					display.Vision = AppMain.VisionGuide.Vision;
					display.Parent = this;
					display.Visible = false;
					display.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
					display.ControlPanelVisible = true;
					display.Tag = i + 1;
					if (i != 0)
					{
						display.DoubleClick += new System.EventHandler(this.picVision_DoubleClick);
					}
					// Registered with Vision; FormClosed removes them again by ID.
					AppMain.VisionGuide.Vision.VideoDisplays.Add(display);
					display.RuntimeGraphicsOnly = true;
					display.GraphicsEnabled = true;
				}
				this.LoadVideoDisplaySettings(false);
				this.cmbCamera.Items.Clear();
				// The first item has value 0. Then one item is added for each camera 1..MaxCameras
				// that at least one sequence uses, with sequences indexed from 1. For example,
				// MaxCameras 2 with sequences only on camera 2 gives items value 0 and "2".
				this.cmbCamera.Items.Add(new beldaNor.SListItem(beldaNor.CCaptions.GetCaption(2695), 0));
				for (int j = 1; j <= AppMain.VisionGuide.MaxCameras; j++)
				{
					int sequence = 1;
					while (sequence <= AppMain.VisionGuide.Vision.Sequences.Count)
					{
						if (AppMain.VisionGuide.Vision.Sequences[sequence].Camera != j)
						{
							sequence++;
						}
						else
						{
							this.cmbCamera.Items.Add(new beldaNor.SListItem(j.ToString(), j));
							break;
						}
					}
				}
				// Selecting index 0 raises cmbCamera_SelectedIndexChanged, which sets picVision to
				// camera 0 with live view.
				this.cmbCamera.SelectedIndex = 0;
				this.m_videoEnabled = true;
				this.gboxOprWindow.Top = 4;
				AppMain.VisionGuide.Vision.UpdateImageSizeDisplay = true;
			}
			// Widens or shifts controls for particular language IDs so that longer captions fit.
			int langID = ecCore.LangID;
			if (langID == 1)
			{
				this.Width += 10;
				this.panOpr.Width += 10;
				this.gboxOprWindow.Width += 10;
				this.btnRobotMgr.Width += 10;
				this.btnIOMonitor.Width += 10;
				this.btnSystemHistory.Width += 10;
			}
			else if (langID == 2)
			{
				// The shift is 44 pixels at scale factor 1 and 52 otherwise.
				int offset = (beldaNor.Utils.ScaleFactorX == 1f ? 44 : 52);
				this.cmbPrograms.Left += offset;
				this.cmbPrograms.Width -= offset;
				this.panStatus.Height = 50;
				this.lblSafeguard.Location = new System.Drawing.Point(this.lblEstop.Left, 28);
				this.cmbCamera.Width += 16;
				this.Height += 18;
			}
			else if (langID == 3)
			{
				this.cmbPrograms.Left += 20;
				this.cmbPrograms.Width -= 20;
				this.panOpr.Width += 16;
				this.gboxOprWindow.Width += 16;
				this.btnRobotMgr.Width += 20;
				this.btnIOMonitor.Width += 20;
				this.btnSystemHistory.Width += 20;
				this.btnSimulator.Width += 20;
				this.btnSimulator.Left += 16;
				this.btnConfigVideo.Width += 20;
				this.btnConfigVideo.Left += 16;
				this.lblCamera.Left += 16;
				this.cmbCamera.Left += 20;
				this.cmbCamera.Width += 18;
			}
			else if (langID == 4 || langID == 5)
			{
				this.cmbPrograms.Left -= 32;
			}
			// Remote devices and TP3 get no program controls; at most the I/O Monitor and System
			// History buttons stay, in a short panel.
			if (AppMain.Controller.ControlDevice == CController.EControlDevice.RemoteIO || AppMain.Controller.ControlDevice == CController.EControlDevice.RemoteEthernet || AppMain.Controller.ControlDevice == CController.EControlDevice.RemoteRS232 || AppMain.Controller.ControlDevice == CController.EControlDevice.TP3)
			{
				cProject = AppMain.Project;
				// The panel is hidden only when a project is open and both buttons are off. A
				// closed project shows both buttons.
				if (!cProject.IsOpen || cProject.OprWinSettings.IOMonitorButton || cProject.OprWinSettings.SysHistButton)
				{
					this.m_hidePanel = false;
				}
				else
				{
					this.m_hidePanel = true;
				}
				if (!this.m_hidePanel)
				{
					this.panOpr.Visible = true;
					this.panOpr.Height = 50;
					this.gboxOprWindow.Height = 42;
					this.btnRobotMgr.Visible = false;
					CProject project = AppMain.Project;
					// True when the project is closed or the setting is on; the same rule applies
					// to System History below.
					flag = (!project.OprWinSettings.IOMonitorButton && project.IsOpen ? false : true);
					this.btnIOMonitor.Visible = flag;
					CProject cProject1 = AppMain.Project;
					flag = (!cProject1.OprWinSettings.SysHistButton && cProject1.IsOpen ? false : true);
					this.btnSystemHistory.Visible = flag;
					CProject project1 = AppMain.Project;
					// If I/O Monitor shows, it takes the left slot and System History sits to its
					// right at its width plus 12; otherwise System History takes the left slot.
					if (!project1.IsOpen || project1.OprWinSettings.IOMonitorButton)
					{
						this.btnIOMonitor.Location = new System.Drawing.Point(4, 12);
						this.btnSystemHistory.Location = new System.Drawing.Point(this.btnIOMonitor.Width + 12, 12);
					}
					else
					{
						this.btnSystemHistory.Location = new System.Drawing.Point(4, 12);
					}
					this.lblProgram.Visible = false;
					this.cmbPrograms.Visible = false;
					this.btnStart.Visible = false;
					this.btnStop.Visible = false;
					this.btnPause.Visible = false;
					this.btnContinue.Visible = false;
				}
				else
				{
					this.panOpr.Visible = false;
				}
				this.Text = string.Format(beldaNor.CCaptions.GetCaption(2470), AppMain.Project.OprWinSettings.Title);
			}
			else if (AppMain.Controller.ControlDevice != CController.EControlDevice.OP)
			{
				this.m_hidePanel = false;
				for (int index = 0; index < AppMain.Project.OprWinSettings.Programs.Length; index++)
				{
					// A program is listed only if it is enabled and the parser has a file name for
					// MainFunctionNames at the same index. The combo holds names only;
					// btnStart_Click maps the name back to its Index.
					if (((CProject.SOprProgram)((ValueType)AppMain.Project.OprWinSettings.Programs[index])).Enabled && !string.IsNullOrEmpty(AppMain.Parser.GetFileName(AppMain.MainFunctionNames[index])))
					{
						this.cmbPrograms.Items.Add(((CProject.SOprProgram)((ValueType)AppMain.Project.OprWinSettings.Programs[index])).Name);
					}
				}
				if (this.cmbPrograms.Items.Count <= 0)
				{
					this.btnStart.Enabled = false;
				}
				else
				{
					this.cmbPrograms.SelectedIndex = 0;
				}
				this.btnIOMonitor.Visible = AppMain.Project.OprWinSettings.IOMonitorButton;
				this.btnRobotMgr.Visible = AppMain.Project.OprWinSettings.RobotMgrButton;
				this.btnRobotMgr.Enabled = AppMain.Robots.Count > 0;
				this.btnSystemHistory.Visible = AppMain.Project.OprWinSettings.SysHistButton;
				application = AppMain;
				simulatorVisible = (!application.Simulator.Enabled || !application.Project.OprWinSettings.SimulatorButton || !application.Controller.SimulatorEnabled ? false : true);
				this.btnSimulator.Visible = simulatorVisible;
				CProject.SOprWinSettings settings = AppMain.Project.OprWinSettings;
				// Moves buttons into slots left by hidden ones. Both hidden: Simulator takes the
				// I/O Monitor slot and System History the Robot Manager slot. Only I/O Monitor
				// hidden: System History moves into its slot and Simulator into System History's.
				// Only Robot Manager hidden: the three shift up one slot each. Both shown: nothing
				// moves.
				if (!settings.IOMonitorButton || settings.RobotMgrButton)
				{
					if (!settings.IOMonitorButton && !settings.RobotMgrButton)
					{
						this.btnSimulator.Location = this.btnIOMonitor.Location;
						this.btnSimulator.Size = this.btnSystemHistory.Size;
						this.btnSystemHistory.Location = this.btnRobotMgr.Location;
					}
					else if (!settings.IOMonitorButton)
					{
						this.btnSimulator.Location = this.btnSystemHistory.Location;
						this.btnSimulator.Size = this.btnSystemHistory.Size;
						this.btnSystemHistory.Location = this.btnIOMonitor.Location;
					}
				}
				else
				{
					this.btnSimulator.Location = this.btnSystemHistory.Location;
					this.btnSimulator.Size = this.btnSystemHistory.Size;
					this.btnSystemHistory.Location = this.btnIOMonitor.Location;
					this.btnIOMonitor.Location = this.btnRobotMgr.Location;
				}
				this.btnPause.Visible = AppMain.Project.OprWinSettings.PauseContButtons;
				this.btnContinue.Visible = AppMain.Project.OprWinSettings.PauseContButtons;
				this.Text = AppMain.Project.OprWinSettings.Title;
				// Machine registry overrides under "Operator Window", each false when absent.
				bool hideProgramSelect = beldaNor.Utils.GetMachineRegistryValue("Operator Window", "HideProgramSelect", false);
				bool hideStopButton = beldaNor.Utils.GetMachineRegistryValue("Operator Window", "HideStopButton", false);
				bool hideStartButton = beldaNor.Utils.GetMachineRegistryValue("Operator Window", "HideStartButton", false);
				if (hideStopButton)
				{
					this.btnStop.Visible = false;
				}
				if (hideStartButton)
				{
					// Stop takes Start's place.
					this.btnStart.Visible = false;
					this.btnStop.Location = this.btnStart.Location;
				}
				// With the program row gone, the run buttons move up to top 16.
				if (hideStartButton || hideProgramSelect)
				{
					this.lblProgram.Visible = false;
					this.cmbPrograms.Visible = false;
					this.btnStart.Top = 16;
					this.btnStop.Top = 16;
					this.btnPause.Top = 16;
					this.btnContinue.Top = 16;
				}
			}
			else
			{
				// The OP device gets the same reduced panel as the remote devices, with a
				// different title caption.
				cProject = AppMain.Project;
				if (!cProject.IsOpen || cProject.OprWinSettings.IOMonitorButton || cProject.OprWinSettings.SysHistButton)
				{
					this.m_hidePanel = false;
				}
				else
				{
					this.m_hidePanel = true;
				}
				if (!this.m_hidePanel)
				{
					this.panOpr.Visible = true;
					this.panOpr.Height = 50;
					this.gboxOprWindow.Height = 42;
					this.btnRobotMgr.Visible = false;
					CProject project2 = AppMain.Project;
					flag = (!project2.OprWinSettings.IOMonitorButton && project2.IsOpen ? false : true);
					this.btnIOMonitor.Visible = flag;
					CProject cProject2 = AppMain.Project;
					flag = (!cProject2.OprWinSettings.SysHistButton && cProject2.IsOpen ? false : true);
					this.btnSystemHistory.Visible = flag;
					CProject project3 = AppMain.Project;
					if (!project3.IsOpen || project3.OprWinSettings.IOMonitorButton)
					{
						this.btnIOMonitor.Location = new System.Drawing.Point(4, 12);
						this.btnSystemHistory.Location = new System.Drawing.Point(this.btnIOMonitor.Width + 12, 12);
					}
					else
					{
						this.btnSystemHistory.Location = new System.Drawing.Point(4, 12);
					}
					this.lblProgram.Visible = false;
					this.cmbPrograms.Visible = false;
					this.btnStart.Visible = false;
					this.btnStop.Visible = false;
					this.btnPause.Visible = false;
					this.btnContinue.Visible = false;
				}
				else
				{
					this.panOpr.Visible = false;
				}
				this.Text = string.Format(beldaNor.CCaptions.GetCaption(2471), AppMain.Project.OprWinSettings.Title);
			}
			// Without video, the group box width depends on whether Simulator needs its own
			// column. It does not when it is hidden or sits in the Robot Manager column after the
			// slot shifts; otherwise it moves to the top row. ClientSize adds the box's left plus
			// 8, for example 492 + 4 + 8 = 504.
			if (!this.m_displayVideo)
			{
				if (!simulatorVisible || this.btnSimulator.Left == this.btnRobotMgr.Left)
				{
					int langID1 = ecCore.LangID;
					if (langID1 == 1)
					{
						this.gboxOprWindow.Width = 508;
					}
					else if (langID1 != 3)
					{
						this.gboxOprWindow.Width = 492;
					} 
					else
					{
						this.gboxOprWindow.Width = 512;
					}
				}
				else
				{
					this.btnSimulator.Top = this.btnRobotMgr.Top;
					if (ecCore.LangID != 3)
					{
						this.gboxOprWindow.Width = 616;
					} 
					else
					{
						this.gboxOprWindow.Width = 648;
					}
				}
				this.ClientSize = new System.Drawing.Size(this.gboxOprWindow.Width + this.gboxOprWindow.Left + 8, 493);
				
			}
			// Scaling runs after all layout changes so that they are scaled too.
			beldaNor.Utils.MyPerformScaling(this);
			if (!this.m_displayVideo)
			{
				this.txtRun.Location = new System.Drawing.Point(0, this.panStatus.Height);
			}
			application = AppMain;
			cProject = application.Project;
			// Uses the project font when a project is open, else the editor default; the size is
			// truncated to an int.
			CMyFont defaultFont = (cProject.IsOpen ? cProject.OprWinSettings.Font : application.Preferences.Editor.DefaultFont);
			this.txtRun.FontName = defaultFont.Name;
			this.txtRun.FontSize = (int)(double)defaultFont.Size;
			this.txtRun.FontBold = defaultFont.Bold;
			this.txtRun.BorderStyle = 1;
			this.txtRun.ReadOnly = true;
			this.txtRun.MaxLineCount = 2000;
			this.lblWarning.ForeColor = Color.Blue;
			this.lblWarning.Visible = AppMain.Controller.WarningOn;
			CController controller = AppMain.Controller;
			if (controller.WarningOn)
			{
				this.m_warningToolTip.SetToolTip(this.lblWarning, controller.MakeWarnMsg(controller.WarningCode, controller.WarningRobot, controller.WarningJoint));
			}
			// Cleared before calling Resize, which would return at once otherwise.
			this.m_loading = false;
			// WinState 1 maximizes; any other value lays out and centers the window.
			if (AppMain.Project.OprWinSettings.WinState != 1)
			{
				this.frmOperator_Resize(sender, e);
				this.CenterToScreen();
			}
			else
			{
				this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			}
			beldaNor.CCaptions.LoadCaptions(this.Controls);
			this.UpdateStatusBar();
			// If tasks are already running when the window opens, the buttons reflect the running
			// and paused state.
			if (AppMain.Controller.NormalTasksRunning)
			{
				this.btnStart.Enabled = false;
				this.btnStop.Enabled = true;
				this.btnPause.Enabled = !AppMain.Controller.Paused;
				this.btnContinue.Enabled = AppMain.Controller.Paused;
				this.btnStart.Enabled = false;
				this.btnRobotMgr.Enabled = false;
				this.lblProgram.Enabled = false;
				this.cmbPrograms.Enabled = false;
			}
			this.Active = true;
		}

		/// <summary>
		/// Connects first if needed, and a nonzero Connect result aborts. Start is disabled while
		/// the modal Robot Manager is open, then enabled again only if programs are listed.
		/// </summary>
		private void btnRobotMgr_Click(object sender, EventArgs e)
		{
			CController controller;
			frmRobotManager _frmRobotManager;
			if (!AppMain.Controller.IsConnected)
			{
				controller = AppMain.Controller;
				if (controller.Connect(false, false, false, false, true, controller.CurrConnection) != 0)
				{
					return;
				}
			}
			Utils.SetCursor(Cursors.WaitCursor);
			this.btnStart.Enabled = false;
			_frmRobotManager = new frmRobotManager();
			_frmRobotManager.AppMain = AppMain;
			_frmRobotManager.RobotManager = AppMain.RobotManager;
			_frmRobotManager.MinimizeBox = false;
			_frmRobotManager.MaximizeBox = false;
			_frmRobotManager.Mode = 1;
			_frmRobotManager.Robot = AppMain.Robots.CurrRobot;
			_frmRobotManager.ShowDialog();
			this.btnStart.Enabled = (this.cmbPrograms.Items.Count > 0 ? true : false);
		}

		/// <summary>
		/// Cancelling the event skips the usual help-cursor mode and shows the help page at once.
		/// </summary>
		private void frmOperator_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = true;
			AppMain.ShowHelp(EHelpID.RunOperator);
		}

		private void frmOperator_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			AppMain.ShowHelp(EHelpID.RunOperator);
		}

		private void txtRun_FormatLine(object sender, AxProgEdit70._DProgeditEvents_FormatLineEvent e)
		{
		}

		/// <summary>
		/// Connects if needed and connects network cameras when vision is on. It then clears EStop
		/// and Safeguard through retry prompts and offers to reset a controller error. Only then
		/// does it lock the controls, clear output and run the selected program by its Index.
		/// </summary>
		private void btnStart_Click(object sender, EventArgs e)
		{
			CController controller;
			int result;
			CProject.SOprProgram[] programs;
			int programIndex;
			string value = null;
			if (!AppMain.Controller.IsConnected)
			{
				controller = AppMain.Controller;
				if (controller.Connect(false, false, false, false, true, controller.CurrConnection) != 0)
				{
					return;
				}
			}
			CVisionGuide visionGuide = AppMain.VisionGuide;
			if (visionGuide.Enabled)
			{
				visionGuide.ConnectNetworkCameras();
			}
			CController controller2 = AppMain.Controller;
			if (controller2.EstopOn)
			{
				// The retry loop runs only for local control; for other devices an EStop falls
				// through. Each Retry sends RESET to the current robot with a 5000 ms timeout. A
				// failed command aborts the start, and the loop ends once EStop is off.
				while (controller2.ControlDevice == CController.EControlDevice.Local)
				{
					if (Utils.AskRetryCancel(CCaptions.GetCaption(639)) == DialogResult.Cancel)
					{
						return;
					}
					string cmd = "RESET";
					CController cController = AppMain.Controller;
					int currRobotNum = cController.AppMain.Robots.CurrRobotNum;
					if (cController.ExecSPELCmd(currRobotNum, cmd, ref value, true, true, false, 5000, false, 0) != 0)
					{
						return;
					}
					controller2 = AppMain.Controller;
					if (!controller2.EstopOn)
					{
						break;
					}
				}
			}
			controller2 = AppMain.Controller;
			if (controller2.SafeguardOn)
			{
				// Here Retry only checks the safeguard again and sends no command.
				while (controller2.ControlDevice == CController.EControlDevice.Local)
				{
					if (Utils.AskRetryCancel(CCaptions.GetCaption(640)) == DialogResult.Cancel)
					{
						return;
					}
					controller2 = AppMain.Controller;
					if (!controller2.SafeguardOn)
					{
						break;
					}
				}
			}
			controller2 = AppMain.Controller;
			bool errorOn = controller2.ErrorOn;
			if (errorOn && Utils.AskYesNo(string.Format(CCaptions.GetCaption(2910), AppMain.Controller.ErrorCode, controller2.GetErrorMsg(controller2.ErrorCode))) == DialogResult.No)
			{
				return;
			}
			// RESET is sent only when an error was on. If it fails, the start is skipped without a
			// message.
			if (!errorOn || AppMain.Controller.ExecSPELCmd("RESET", true, true, false, 5000) == 0)
			{
				Utils.SetCursor(Cursors.WaitCursor);
				AppMain.Controller.ClearBreakpoints();
				this.ClearText();
				this.btnStart.Enabled = false;
				this.btnRobotMgr.Enabled = false;
				this.lblProgram.Enabled = false;
				this.cmbPrograms.Enabled = false;
				Utils.MyDoEvents();
				// Falls back to index 0 when no name matches, and the first matching name wins.
				// The value is the program's Index field, not its array position.
				programIndex = 0;
				programs = AppMain.Project.OprWinSettings.Programs;
				for (int i = 0; i < programs.Length; i++)
				{
					if (this.cmbPrograms.Text != ((CProject.SOprProgram)((ValueType)programs[i])).Name)
					{
						continue;
					}
					programIndex = ((CProject.SOprProgram)((ValueType)AppMain.Project.OprWinSettings.Programs[i])).Index;
					break;
				}
				result = AppMain.Controller.RunRemote(programIndex);
				// The message names the program and adds the controller's text for the result
				// code.
				if (result != 0)
				{
					string message = string.Format(CCaptions.GetCaption(319), this.cmbPrograms.Text);
					message = string.Concat(message, string.Concat("\n\n", AppMain.Controller.MakeErrMsg(result)));
					Utils.MsgBox(message);
					// On failure, Start, Robot Manager and program selection are restored.
					this.btnStart.Enabled = true;
					this.btnRobotMgr.Enabled = AppMain.Robots.Count > 0;
					this.lblProgram.Enabled = true;
					this.cmbPrograms.Enabled = true;
				}
				Utils.SetCursor(Cursors.Default);
			}
		}

		/// <summary>
		/// During the auto-start countdown, Stop only cancels the countdown. Otherwise all tasks
		/// stop normally, pending input is dropped, and the GUI builder leaves run mode. Stop is
		/// enabled again through controller event case 13.
		/// </summary>
		private void btnStop_Click(object sender, EventArgs e)
		{
			if (this.m_autoStartInCycle)
			{
				this.m_stopButtonPressed = true;
				return;
			}
			else
			{
				Utils.SetCursor(Cursors.WaitCursor);
				this.btnStop.Enabled = false;
				this.m_processingInput = false;
				AppMain.Controller.StopAllTasks(CController.EStopType.StopNormal);
				CRCGUIBuilder gUIBuilder = AppMain.GUIBuilder;
				if (gUIBuilder.Enabled)
				{
					gUIBuilder.SetRunMode(false);
					return;
				}
				else
				{
					return;
				}
			}
		}

		private void btnPause_Click(object sender, EventArgs e)
		{
			AppMain.Controller.Pause();
			this.btnPause.Enabled = false;
		}

		/// <summary>
		/// The recovery dialog shows only when AutoRecover is off and recovery is required; Cancel
		/// there aborts. On success Continue is disabled, and on failure the controller's error
		/// text is shown.
		/// </summary>
		private void btnContinue_Click(object sender, EventArgs e)
		{
			ecCore application;
			int result;
			application = AppMain;
			if (application.Controller.AutoRecover || !application.Controller.RecoverRequired || (new frmRecover(application)).ShowDialog() != DialogResult.Cancel)
			{
				result = AppMain.Controller.Continue();
				if (result == 0)
				{
					this.btnContinue.Enabled = false;
					return;
				}
				else
				{
					Utils.MsgBox(AppMain.Controller.MakeErrMsg(result));
					return;
				}
			}
			else
			{
				return;
			}
		}

		/// <summary>
		/// Disables video and removes each display from Vision by ID, releases remote control for
		/// non-local devices, and closes the companion windows. OperatorWindow.SetClosed is called
		/// last.
		/// </summary>
		private void frmOperator_FormClosed(object sender, FormClosedEventArgs e)
		{
			this.Active = false;
			if (this.m_displayVideo && this.m_videoDisplays != null)
			{
				this.EnableVideo(false);
				for (int i = 0; i < this.m_videoDisplays.Length; i++)
				{
					AppMain.VisionGuide.Vision.VideoDisplays.Remove(this.m_videoDisplays[i].ID);
				}
			}
			CController controller = AppMain.Controller;
			if (controller.ControlDevice != CController.EControlDevice.Local)
			{
				controller.EnableRemoteControl(false);
			}
			AppMain.IOMonitor.Close(true, false);
			AppMain.SystemHistory.Close();
			AppMain.Simulator.Close();
			Utils.MyDoEvents();
			OperatorWindow.SetClosed();
		}

		/// <summary>
		/// Lays out the video grid with txtRun to its right, or gives txtRun the whole area without
		/// video. With 4 or more displays there are 2 rows of count/2 columns (6 gives 2x3); fewer
		/// than 4 sit in a single row. Example: client height 632, status 32 and panel 120 leave
		/// 480; the 4:3 width is 640. With one display and a control panel height of 30, the height
		/// is 480 + 30 = 510, which is more than 480. So it shrinks to 480 high and 600 wide, and
		/// txtRun gets 340 wide at x 600.
		/// </summary>
		private void frmOperator_Resize(object sender, System.EventArgs e)
		{
			if (this.m_loading)
			{
				return;
			}
			else
			{
				int height = this.panStatus.Height;
				if (this.m_displayVideo)
				{
					bool machineRegistryValue = beldaNor.Utils.GetMachineRegistryValue("Operator Window", "NoMaxVideo", false);
					int numOfDisplays = this.m_numOfDisplays;
					int rows = (numOfDisplays >= 4 ? 2 : 1);
					int cols = (numOfDisplays >= 4 ? numOfDisplays / 2 : numOfDisplays);
					int controlPanelHeight = this.picVision.ControlPanelHeight;
					int availableHeight = this.ClientSize.Height - height - this.panOpr.Height;
					double scaledWidth = (double)availableHeight * 1.3333333333333333;
					// Rounds half away from zero.
					int videoWidth = (int)(scaledWidth > 0 ? scaledWidth + 0.5 : scaledWidth - 0.5);
					int displayWidth = videoWidth / cols;
					// Subtracting a negative quotient adds width*3/4 to the control panel height.
					int displayHeight = controlPanelHeight - (int)((double)displayWidth / -1.3333333333333333);
					// When the grid would be too tall, the height is fitted first and the width is
					// derived from it.
					if (displayHeight * rows > availableHeight)
					{
						displayHeight = availableHeight / rows;
						displayWidth = (int)((double)(displayHeight - controlPanelHeight) * 1.3333333333333333);
						videoWidth = displayWidth * cols;
					}
					int index = 0;
					int top = height;
					int rowsLeft = rows;
					while (rowsLeft > 0)
					{
						int left = 0;
						int colsLeft = cols;
						while (colsLeft > 0)
						{
							this.m_videoDisplays[index].Location = new System.Drawing.Point(left, top);
							this.m_videoDisplays[index].Size = new System.Drawing.Size(displayWidth, displayHeight);
							index++;
							left += displayWidth;
							colsLeft--;
						}
						top += displayHeight;
						rowsLeft--;
					}
					this.txtRun.Size = new System.Drawing.Size(this.ClientSize.Width - videoWidth, availableHeight);
					this.txtRun.Location = new System.Drawing.Point(videoWidth, height);
					return;
				}
				if (!this.m_hidePanel)
				{
					this.txtRun.Size = new System.Drawing.Size(this.ClientSize.Width, this.ClientSize.Height - height - this.panOpr.Height);
				}
				else
				{
					this.txtRun.Size = new System.Drawing.Size(this.ClientSize.Width, this.ClientSize.Height - height);
				}
				return;
			}
		}
		
		/// <summary>
		/// Unless the system is shutting down, closing is blocked while normal tasks run. Under a
		/// remote device in Auto start mode, independent mode asks the operator and non-independent
		/// mode refuses; every other case refuses with a message.
		/// </summary>
		private void frmOperator_FormClosing(object sender, FormClosingEventArgs e)
		{
			ecCore application;
			CController controller;
			if (!ecCore.ShutdownBySystem)
			{
				application = AppMain;
				controller = application.Controller;
				if (controller.NormalTasksRunning)
				{
					if ((controller.ControlDevice != CController.EControlDevice.Local) && (application.StartMode == EStartMode.Auto) && controller.IndependentMode)
					{
						if (Utils.AskYesNo(beldaNor.CCaptions.GetCaption(2888)) == DialogResult.No)
						{
							e.Cancel = true;
						}
					}
					else if ((controller.ControlDevice != CController.EControlDevice.Local) && (application.StartMode == EStartMode.Auto) && !(controller.IndependentMode))
					{
						beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(562));
						e.Cancel = true;
					}
					else
					{
						beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(420));
						e.Cancel = true;
					}
				}
			}
			// A user close in Auto start mode offers the shutdown dialog when the preference is
			// on, and Cancel there keeps the window open.
			if (!e.Cancel && e.CloseReason == System.Windows.Forms.CloseReason.UserClosing && AppMain.StartMode == EStartMode.Auto && !ecCore.ShutdownBySystem && AppMain.Preferences.Workspace.ShowShutdownDialog)
			{
				frmShutdown _frmShutdown = new frmShutdown();
				if (_frmShutdown.ShowDialog() != DialogResult.Cancel)
				{
					switch (_frmShutdown.ShutdownResult)
					{
						case CController.EShutdownResult.ShutdownSystem:
						{
							if (AppMain.Controller.IsConnected)
							{
								// The controller gets SHUTDOWN 0 when connected, then Windows
								// shuts down; reboot sends SHUTDOWN 1 and then restarts Windows.
								// Any other result just lets the close go ahead.
								AppMain.Controller.ExecSPELCmd("SHUTDOWN 0", false, true, false, 5000);
							}
							Utils.ShutdownWindows();
							break;
						}
						case CController.EShutdownResult.RebootSystem:
						{
							if (AppMain.Controller.IsConnected)
							{
								AppMain.Controller.ExecSPELCmd("SHUTDOWN 1", false, true, false, 5000);
							}
							Utils.RebootWindows();
							break;
						}
					}
				}
				else
				{
					e.Cancel = true;
				}
			}
			// Stops output and ends the Shown loop once closing goes ahead.
			if (!e.Cancel)
			{
				Active = false;
				this.m_closing = true;
			}
		}

		private void btnIOMonitor_Click(object sender, EventArgs e)
		{
			AppMain.IOMonitor.Show(this, true, 0);
		}

		/// <summary>
		/// Enter (13) while input is pending sends the text after the last '?' to the waiting task.
		/// For example, "Value?42" sends "42", and a line with no '?' is sent whole. Setting
		/// keyAscii to 0 swallows the Enter. Ctrl+C (3) copies a selection.
		/// </summary>
		private void txtRun_KeyPressEvent(object sender, AxProgEdit70._DProgeditEvents_KeyPressEvent e)
		{
			if (this.m_processingInput && e.keyAscii == 13)
			{
				string line = this.txtRun.GetLine(-1);
				if (line.Length > 0)
				{
					int position = line.LastIndexOf("?");
					if (position >= 0)
					{
						line = line.Substring(position + 1);
					}
				}
				AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.SendUserInput, this.m_inputTaskID, line);
				this.m_processingInput = false;
				this.txtRun.ReadOnly = true;
				this.txtRun.AppendText("\r\n");
				e.keyAscii = 0;
				return;
			}
			else if (e.keyAscii == 3 && this.txtRun.TextSelected())
			{
				this.txtRun.CopySelection();
				return;
			}
			else
			{
				return;
			}
		}

		private void btnSystemHistory_Click(object sender, EventArgs e)
		{
			AppMain.SystemHistory.Show(this);
		}

		/// <summary>
		/// With KeyPreview on, Ctrl+C reaching the form acts as Stop, but only when Stop is visible
		/// and control is local.
		/// </summary>
		private void frmOperator_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if ((!this.btnStop.Visible ? false : e.KeyChar == 3))
			{
				if (AppMain.Controller.ControlDevice == CController.EControlDevice.Local)
				{
					this.btnStop_Click(sender, null);
				}
			}
		}

		/// <summary>
		/// The item's Value is the camera number, and 0 for the first item.
		/// </summary>
		private void cmbCamera_SelectedIndexChanged(object sender, EventArgs e)
		{
			beldaNor.SListItem item = (beldaNor.SListItem)this.cmbCamera.SelectedItem;
			this.picVision.Camera = item.Value;
			this.picVision.ShowLive = true;
		}

		/// <summary>
		/// Does not return while the window is open. After the optional auto-start, it pumps events
		/// and queued commands every 10 ms until m_closing is set. With video on, network cameras
		/// are reconnected after 300 passes or when an event asks for it.
		/// </summary>
		private void frmOperator_Shown(object sender, EventArgs e)
		{
			Utils.SetCursor(Cursors.Default);
			System.Diagnostics.Debug.WriteLine(string.Format("w = {0}, dw = {1}, h = {2}, dh = {3}", new object[]
			{
				this.picVision.Width,
				this.picVision.DisplayWidth,
				this.picVision.Height,
				this.picVision.DisplayHeight
			}));
			this.m_closing = false;
			bool autoStart = (!AppMain.Preferences.Startup.AutoStartProgram ? false : AppMain.Controller.ControlDevice == CController.EControlDevice.Local);
			if (this.m_displayVideo)
			{
				this.EnableVideo(true);
			}
			if (autoStart)
			{
				bool cancelled = false;
				// Example: a delay of 3 shows 3, 2 and 1 one second apart and then starts. A delay
				// of 0 or less starts at once. The caption text depends on whether Stop is
				// visible.
				int autoStartDelay = AppMain.Preferences.Startup.AutoStartDelay;
				if (autoStartDelay > 0)
				{
					this.m_stopButtonPressed = false;
					this.m_autoStartInCycle = true;
					this.btnStart.Enabled = false;
					this.btnStop.Enabled = true;
					this.btnRobotMgr.Enabled = false;
					this.lblProgram.Enabled = false;
					this.cmbPrograms.Enabled = false;
					beldaNor.Utils.MyDoEvents();
					string caption = (!this.btnStop.Visible ? beldaNor.CCaptions.GetCaption(1018) : beldaNor.CCaptions.GetCaption(691));
					do
					{
						this.txtRun.DeleteAllLines();
						this.txtRun.AppendText(string.Concat(string.Format(caption, autoStartDelay), "\r\n"));
						AppMain.ProcessCmdsAndUpdate();
						beldaNor.Utils.Delay(1000);
						autoStartDelay--;
					}
					while (!this.m_stopButtonPressed && autoStartDelay > 0);
					// Stop during the countdown cancels the start, shows a message and restores
					// the idle controls.
					if (this.m_stopButtonPressed)
					{
						cancelled = true;
						this.txtRun.DeleteAllLines();
						this.txtRun.AppendText(beldaNor.CCaptions.GetCaption(692) + "\r\n");
						this.m_autoStartInCycle = false;
						this.btnStart.Enabled = true;
						this.btnStop.Enabled = false;
						this.btnRobotMgr.Enabled = AppMain.Robots.Count > 0;
						this.lblProgram.Enabled = true;
						this.cmbPrograms.Enabled = true;
						this.m_stopButtonPressed = false;
					}
				}
				if (!cancelled)
				{
					this.m_autoStartInCycle = false;
					this.txtRun.DeleteAllLines();
					this.btnStart_Click(this, null);
				}
			}
			int counter = 0;
			this.m_connectNetWorkCamerasNow = false;
			do
			{
				System.Threading.Thread.Sleep(10);
				beldaNor.Utils.MyDoEvents();
				AppMain.ProcessCmdsAndUpdate();
				if (this.m_videoEnabled)
				{
					counter++;
					if (counter > 300 || this.m_connectNetWorkCamerasNow)
					{
						AppMain.VisionGuide.ConnectNetworkCameras();
						counter = 0;
						this.m_connectNetWorkCamerasNow = false;
					}
				}
			}
			while (!this.m_closing);
		}

		private void btnSimulator_Click(object sender, EventArgs e)
		{
			AppMain.Simulator.ShowForOperator(this, 0);
		}
		
		private void btnConfigVideo_Click(object sender, EventArgs e)
		{
			this.ConfigVideoDisplays(0);
		}

		/// <summary>
		/// A double click opens configuration only when the Configure Video button is visible,
		/// passing the display's 1-based Tag.
		/// </summary>
		private void picVision_DoubleClick(object sender, EventArgs e)
		{
			if (this.btnConfigVideo.Visible)
			{
				this.ConfigVideoDisplays((int)((ctlVideoDisplay)sender).Tag);
			}
		}

		/// <summary>
		/// Disposing from code also disposes the component container, while base disposal runs in
		/// either case.
		/// </summary>
		protected override void Dispose(bool e)
		{
			if (e)
			{
				try
				{
					this.DisposeComponents();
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

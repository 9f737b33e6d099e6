/*
 * Runs controller programs from a Windows Forms MDI child window and shows their text output, an
 * optional grid of live video displays, and start, stop, pause, continue, low power and speed
 * controls. On a PC the user picks a function or a GUI builder form. With a remote, operator or
 * TP3 control device, Start hands control to that device instead. btnStartProcessClick builds the
 * project, resolves the start command and queues a RunStart command, Start does the launch for the
 * current control device, and ProcessControllerEvent calls ProcessStart or ProcessStop to keep the
 * buttons in step with the controller. Output always goes through m_txtRun, which points at one of
 * two editors, and text is copied across whenever the vision pane is switched. frmRun_Load must
 * run before most members, because it creates the plain buttons, the popup menus and the six video
 * displays.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using beldaNor;
using jalmeTix;

namespace beldaTo
{
	internal partial class frmRun : CMyMdiChild
	{
		/// <summary>
		/// Set on the first Activated after a Deactivate, so focus moves to the output editor only
		/// once per activation, and cleared again in frmRun_Deactivate.
		/// </summary>
		private bool m_activated;
		/// <summary>
		/// True only when background tasks are allowed and the project has a function whose name
		/// equals BGMain ignoring case; recomputed by UpdateFunctionList and used to offer or start
		/// BGMain.
		/// </summary>
		private bool m_bgMainExists;
		/// <summary>
		/// Task that asked for user input through EnableInput; it is sent along with the typed line
		/// when Enter is pressed.
		/// </summary>
		private int m_inputTaskID;
		/// <summary>
		/// Set by btnStartProcessClick when the selected name matches an entry of
		/// MainFunctionNames; Start then runs it by m_mainFuncIndex instead of by command text.
		/// </summary>
		private bool m_isMainFunction;
		/// <summary>
		/// True from frmRun_Load until frmRun_FormClosing; IsVideoDisplayed reports false outside
		/// that span.
		/// </summary>
		private bool m_isOpen;
		private bool m_loaded;
		/// <summary>
		/// True only while frmRun_Load runs; the low power and speed handlers skip writing to the
		/// controller while it is set, and UpdateControls and EnableVideo treat it as the first
		/// pass.
		/// </summary>
		private bool m_loading;
		private int m_mainFuncIndex;
		/// <summary>
		/// How many of the six video displays are shown and laid out; 1 at load, then taken from
		/// the project workspace.
		/// </summary>
		private int m_numOfDisplays;
		private bool m_opEnabled;
		/// <summary>
		/// True between EnableInput and the Enter key (or a stop), while the output editor accepts
		/// typed input.
		/// </summary>
		private bool m_processingInput;
		/// <summary>
		/// The three remote flags are set by Start for the matching control device and cleared by
		/// DisableRemote only after the controller accepts the release; RemoteEnabled ORs them.
		/// </summary>
		private bool m_remoteEthernetEnabled;
		private bool m_remoteIOEnabled;
		private bool m_remoteRS232Enabled;
		private bool m_runningTasks;
		/// <summary>
		/// Whether the camera dropdown belongs in the layout; decided in LoadWorkspaceSettings and
		/// read by UpdateControls.
		/// </summary>
		private bool m_showCameraDropdown;
		/// <summary>
		/// Plain buttons created in frmRun_Load at the same place as the drop-down Start and Stop
		/// buttons; only one pair is visible, and EnableStartButton or EnableStopButton acts on
		/// whichever pair that is.
		/// </summary>
		private ecButton m_btnStart2;
		/// <summary>
		/// How the next start runs the selected item; set from the start popup menu or by
		/// UpdateStartButtonMenu.
		/// </summary>
		private ERunStartMode m_startMode;
		private ecButton m_btnStop2;
		private ERunStopMode m_stopMode;
		/// <summary>
		/// Alias for whichever editor is showing (txtRunVision or txtRunNoVision); every text
		/// operation goes through it, so it must be reassigned whenever the visible panel changes.
		/// </summary>
		private AxProgEdit70.AxProgedit m_txtRun;
		/// <summary>
		/// Function name plus any parameter text from frmRunParams, used by Start for non-main
		/// functions.
		/// </summary>
		private string m_startCommand;
		/// <summary>
		/// Set by the stop path and cleared by ProcessStop; exposed for other code through
		/// StopButtonPressed.
		/// </summary>
		private bool m_stopButtonPressed;
		/// <summary>
		/// Hosts the start and stop popup menus; its ToolClick and BeforeToolDropdown events drive
		/// the start and stop mode choice.
		/// </summary>
		private UltraToolbarsManager m_tbarMgr;
		private PopupMenuTool m_startButtonPopupMenu;
		private PopupMenuTool m_stopButtonPopupMenu;
		private bool m_tp3Enabled;
		/// <summary>
		/// Six displays created in frmRun_Load, element 0 being picVision; only the first
		/// m_numOfDisplays are shown.
		/// </summary>
		private ctlVideoDisplay[] m_videoDisplays;
		private double m_videoScale;
		private bool m_visionEnabled;
		private ecCheckBox chkDisplayVideo;
		private ecComboBox cmbCamera;
		private ecLabel lblCamera;
		private ecRadioButton optForm;
		private ecRadioButton optFunction;
		private UltraDropDownButton btnStop;
		private UltraDropDownButton btnStart;
		private SplitContainer splitContainer1;
		private Panel panVision;
		private Panel panNoVision;
		private AxProgEdit70.AxProgedit txtRunNoVision;
		private ecButton btnConfigVideo;
		public CRunWindow RunWindow;
		private ctlVideoDisplay picVision;
		private ecLabel lblPercent;
		private NumericUpDown nudSpeedFactor;
		private ecGroupBox gboxRun;
		private ecLabel lblFunction;
		private ecComboBox cmbFunctions;
		private ecCheckBox chkLowPower;
		private ecLabel lblSpeedFactor;
		private ecPanel panRun;
		private ecButton btnContinue;
		private ecButton btnPause;
		private ecPanel panText;
		private AxProgEdit70.AxProgedit txtRunVision;
		private System.ComponentModel.Container components;

		/// <summary>
		/// The finally block disposes the partly built form when InitializeComponent or any later
		/// step throws, because success becomes true only as the last statement.
		/// </summary>
		public frmRun(CRunWindow runWindow, ecCore appMain)
		{
			bool success = false;
			try
			{
				RunWindow = runWindow;
				AppMain = appMain;
				InitializeComponent();
				m_activated = false;
				m_loaded = false;
				m_opEnabled = false;
				m_runningTasks = false;
				m_remoteEthernetEnabled = false;
				m_remoteIOEnabled = false;
				m_remoteRS232Enabled = false;
				m_processingInput = false;
				m_stopButtonPressed = false;
				m_videoScale = 0.0;
				m_visionEnabled = false;
				success = true;
			}
			finally
			{
				if (!success)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Called only from Dispose(true), so designer components are released with the form.
		/// </summary>
		private void DisposeComponents()
		{
			System.ComponentModel.Container container = components;
			if (container != null)
			{
				container.Dispose();
			}
		}

		/// <summary>
		/// Builds the fixed layout. A bottom-docked panRun holds the group box of run controls. A
		/// fill-docked panText holds two overlapping fill panels: panVision, a split container with
		/// video on the left and an editor on the right, and panNoVision, an editor alone. Later
		/// code makes only one panel visible. The speed box steps by 10 with a minimum of 1 and
		/// starts at 100. Pause, Continue, Stop and Configure start disabled, and the Form and
		/// Function radio buttons start hidden.
		/// </summary>
		private void InitializeComponent()
		{
			int[] numArray;
			int[] numArrays;
			int[] numArrays1;
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(frmRun));
			this.lblFunction = new beldaNor.ecLabel( );
			this.cmbFunctions = new beldaNor.ecComboBox( );
			this.chkLowPower = new beldaNor.ecCheckBox( );
			this.lblSpeedFactor = new beldaNor.ecLabel( );
			this.panRun = new beldaNor.ecPanel( );
			this.gboxRun = new beldaNor.ecGroupBox( );
			this.btnStop = new Infragistics.Win.Misc.UltraDropDownButton( );
			this.btnStart = new Infragistics.Win.Misc.UltraDropDownButton( );
			this.optFunction = new beldaNor.ecRadioButton( );
			this.optForm = new beldaNor.ecRadioButton( );
			this.cmbCamera = new beldaNor.ecComboBox( );
			this.lblCamera = new beldaNor.ecLabel( );
			this.chkDisplayVideo = new beldaNor.ecCheckBox( );
			this.nudSpeedFactor = new System.Windows.Forms.NumericUpDown( );
			this.lblPercent = new beldaNor.ecLabel( );
			this.btnContinue = new beldaNor.ecButton( );
			this.btnPause = new beldaNor.ecButton( );
			this.panText = new beldaNor.ecPanel( );
			this.panVision = new System.Windows.Forms.Panel( );
			this.splitContainer1 = new System.Windows.Forms.SplitContainer( );
			this.picVision = new jalmeTix.ctlVideoDisplay( );
			this.txtRunVision = new AxProgEdit70.AxProgedit( );
			this.panNoVision = new System.Windows.Forms.Panel( );
			this.txtRunNoVision = new AxProgEdit70.AxProgedit( );
			this.btnConfigVideo = new beldaNor.ecButton( );
			this.panRun.SuspendLayout( );
			this.gboxRun.SuspendLayout( );
			((System.ComponentModel.ISupportInitialize)(this.nudSpeedFactor)).BeginInit( );
			this.panText.SuspendLayout( );
			this.panVision.SuspendLayout( );
			this.splitContainer1.Panel1.SuspendLayout( );
			this.splitContainer1.Panel2.SuspendLayout( );
			this.splitContainer1.SuspendLayout( );
			((System.ComponentModel.ISupportInitialize)(this.txtRunVision)).BeginInit( );
			this.panNoVision.SuspendLayout( );
			((System.ComponentModel.ISupportInitialize)(this.txtRunNoVision)).BeginInit( );
			base.SuspendLayout( );
			this.lblFunction.AutoSize = true;
			this.lblFunction.CaptionID = 916;
			System.Windows.Forms.Label targetedLabel = this.lblFunction;
			System.Drawing.Point point = new System.Drawing.Point(8, 16);
			targetedLabel.Location = point;
			this.lblFunction.Name = "lblFunction";
			System.Windows.Forms.Label label = this.lblFunction;
			System.Drawing.Size size = new System.Drawing.Size(51, 13);
			label.Size = size;
			this.lblFunction.TabIndex = 0;
			this.lblFunction.Text = "&Function:";
			this.cmbFunctions.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbFunctions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFunctions.FormattingEnabled = true;
			this.cmbFunctions.IgnoreSelectionChange = false;
			System.Windows.Forms.ComboBox comboBox = this.cmbFunctions;
			point = new System.Drawing.Point(8, 32);
			comboBox.Location = point;
			this.cmbFunctions.Name = "cmbFunctions";
			System.Windows.Forms.ComboBox comboBox1 = this.cmbFunctions;
			size = new System.Drawing.Size(216, 21);
			comboBox1.Size = size;
			this.cmbFunctions.TabIndex = 3;
			this.chkLowPower.AutoSize = true;
			this.chkLowPower.CaptionID = 937;
			this.chkLowPower.IgnoreChange = false;
			System.Windows.Forms.CheckBox checkBox = this.chkLowPower;
			point = new System.Drawing.Point(8, 66);
			checkBox.Location = point;
			this.chkLowPower.Name = "chkLowPower";
			System.Windows.Forms.CheckBox checkBox1 = this.chkLowPower;
			size = new System.Drawing.Size(79, 17);
			checkBox1.Size = size;
			this.chkLowPower.TabIndex = 5;
			this.chkLowPower.Text = "&Low Power";
			this.chkLowPower.UseVisualStyleBackColor = true;
			this.chkLowPower.CheckedChanged += new System.EventHandler(this.chkLowPower_CheckedChanged);
			this.lblSpeedFactor.AutoSize = true;
			this.lblSpeedFactor.CaptionID = 939;
			System.Windows.Forms.Label label1 = this.lblSpeedFactor;
			point = new System.Drawing.Point(92, 67);
			label1.Location = point;
			this.lblSpeedFactor.Name = "lblSpeedFactor";
			System.Windows.Forms.Label label2 = this.lblSpeedFactor;
			size = new System.Drawing.Size(74, 13);
			label2.Size = size;
			this.lblSpeedFactor.TabIndex = 7;
			this.lblSpeedFactor.Text = "Sp&eed Factor:";
			this.panRun.Controls.Add(this.gboxRun);
			this.panRun.Dock = System.Windows.Forms.DockStyle.Bottom;
			System.Windows.Forms.Panel panel = this.panRun;
			point = new System.Drawing.Point(0, 248);
			panel.Location = point;
			this.panRun.Name = "panRun";
			System.Windows.Forms.Panel panel1 = this.panRun;
			size = new System.Drawing.Size(666, 96);
			panel1.Size = size;
			this.panRun.TabIndex = 0;
			this.gboxRun.Controls.Add(this.btnConfigVideo);
			this.gboxRun.Controls.Add(this.btnStop);
			this.gboxRun.Controls.Add(this.btnStart);
			this.gboxRun.Controls.Add(this.optFunction);
			this.gboxRun.Controls.Add(this.optForm);
			this.gboxRun.Controls.Add(this.cmbCamera);
			this.gboxRun.Controls.Add(this.lblCamera);
			this.gboxRun.Controls.Add(this.chkDisplayVideo);
			this.gboxRun.Controls.Add(this.nudSpeedFactor);
			this.gboxRun.Controls.Add(this.lblPercent);
			this.gboxRun.Controls.Add(this.btnContinue);
			this.gboxRun.Controls.Add(this.btnPause);
			this.gboxRun.Controls.Add(this.cmbFunctions);
			this.gboxRun.Controls.Add(this.lblFunction);
			this.gboxRun.Controls.Add(this.chkLowPower);
			this.gboxRun.Controls.Add(this.lblSpeedFactor);
			System.Windows.Forms.GroupBox groupBox = this.gboxRun;
			point = new System.Drawing.Point(4, 0);
			groupBox.Location = point;
			this.gboxRun.Name = "gboxRun";
			System.Windows.Forms.GroupBox groupBox1 = this.gboxRun;
			size = new System.Drawing.Size(666, 96);
			groupBox1.Size = size;
			this.gboxRun.TabIndex = 0;
			this.gboxRun.TabStop = false;
			this.gboxRun.Enter += new System.EventHandler(this.gboxRun_Enter);
			this.btnStop.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.btnStop.Enabled = false;
			Infragistics.Win.Misc.UltraDropDownButton ultraDropDownButton = this.btnStop;
			point = new System.Drawing.Point(244, 58);
			ultraDropDownButton.Location = point;
			this.btnStop.Name = "btnStop";
			Infragistics.Win.Misc.UltraDropDownButton ultraDropDownButton1 = this.btnStop;
			size = new System.Drawing.Size(80, 24);
			ultraDropDownButton1.Size = size;
			this.btnStop.TabIndex = 11;
			this.btnStop.Text = "St&op";
			this.btnStop.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			this.btnStart.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			Infragistics.Win.Misc.UltraDropDownButton ultraDropDownButton2 = this.btnStart;
			point = new System.Drawing.Point(244, 20);
			ultraDropDownButton2.Location = point;
			this.btnStart.Name = "btnStart";
			Infragistics.Win.Misc.UltraDropDownButton ultraDropDownButton3 = this.btnStart;
			size = new System.Drawing.Size(80, 24);
			ultraDropDownButton3.Size = size;
			this.btnStart.TabIndex = 10;
			this.btnStart.Text = "&Start";
			this.btnStart.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			this.optFunction.AutoSize = true;
			this.optFunction.CaptionID = 3275;
			System.Windows.Forms.RadioButton radioButton = this.optFunction;
			point = new System.Drawing.Point(132, 12);
			radioButton.Location = point;
			this.optFunction.Name = "optFunction";
			System.Windows.Forms.RadioButton radioButton1 = this.optFunction;
			size = new System.Drawing.Size(66, 17);
			radioButton1.Size = size;
			this.optFunction.TabIndex = 2;
			this.optFunction.TabStop = true;
			this.optFunction.Text = "Function";
			this.optFunction.UseVisualStyleBackColor = true;
			this.optFunction.Visible = false;
			this.optForm.AutoSize = true;
			this.optForm.CaptionID = 3274;
			System.Windows.Forms.RadioButton radioButton2 = this.optForm;
			point = new System.Drawing.Point(78, 12);
			radioButton2.Location = point;
			this.optForm.Name = "optForm";
			System.Windows.Forms.RadioButton radioButton3 = this.optForm;
			size = new System.Drawing.Size(48, 17);
			radioButton3.Size = size;
			this.optForm.TabIndex = 1;
			this.optForm.TabStop = true;
			this.optForm.Text = "Form";
			this.optForm.UseVisualStyleBackColor = false;
			this.optForm.Visible = false;
			this.optForm.CheckedChanged += new System.EventHandler(this.optStart_CheckedChanged);
			this.cmbCamera.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbCamera.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCamera.FormattingEnabled = true;
			this.cmbCamera.IgnoreSelectionChange = false;
			System.Windows.Forms.ComboBox comboBox2 = this.cmbCamera;
			point = new System.Drawing.Point(486, 38);
			comboBox2.Location = point;
			this.cmbCamera.Name = "cmbCamera";
			System.Windows.Forms.ComboBox comboBox3 = this.cmbCamera;
			size = new System.Drawing.Size(52, 21);
			comboBox3.Size = size;
			this.cmbCamera.TabIndex = 14;
			this.cmbCamera.SelectedIndexChanged += new System.EventHandler(this.cmbCamera_SelectedIndexChanged);
			this.lblCamera.AutoSize = true;
			this.lblCamera.CaptionID = 2694;
			System.Windows.Forms.Label label3 = this.lblCamera;
			point = new System.Drawing.Point(442, 40);
			label3.Location = point;
			this.lblCamera.Name = "lblCamera";
			System.Windows.Forms.Label label4 = this.lblCamera;
			size = new System.Drawing.Size(46, 13);
			label4.Size = size;
			this.lblCamera.TabIndex = 13;
			this.lblCamera.Text = "Camera:";
			this.chkDisplayVideo.AutoSize = true;
			this.chkDisplayVideo.CaptionID = 508;
			this.chkDisplayVideo.IgnoreChange = false;
			System.Windows.Forms.CheckBox checkBox2 = this.chkDisplayVideo;
			point = new System.Drawing.Point(444, 20);
			checkBox2.Location = point;
			this.chkDisplayVideo.Name = "chkDisplayVideo";
			System.Windows.Forms.CheckBox checkBox3 = this.chkDisplayVideo;
			size = new System.Drawing.Size(90, 17);
			checkBox3.Size = size;
			this.chkDisplayVideo.TabIndex = 0;
			this.chkDisplayVideo.Text = "&Display Video";
			this.chkDisplayVideo.UseVisualStyleBackColor = true;
			this.chkDisplayVideo.CheckedChanged += new System.EventHandler(this.chkDisplayVideo_CheckedChanged);
			numArray = new int[] { 10, 0, 0, 0 };
			this.nudSpeedFactor.Increment = new decimal(numArray);
			System.Windows.Forms.NumericUpDown numericUpDown = this.nudSpeedFactor;
			point = new System.Drawing.Point(168, 64);
			numericUpDown.Location = point;
			numArrays = new int[] { 1, 0, 0, 0 };
			this.nudSpeedFactor.Minimum = new decimal(numArrays);
			this.nudSpeedFactor.Name = "nudSpeedFactor";
			System.Windows.Forms.NumericUpDown numericUpDown1 = this.nudSpeedFactor;
			size = new System.Drawing.Size(44, 20);
			numericUpDown1.Size = size;
			this.nudSpeedFactor.TabIndex = 8;
			numArrays1 = new int[] { 100, 0, 0, 0 };
			this.nudSpeedFactor.Value = new decimal(numArrays1);
			this.nudSpeedFactor.ValueChanged += new System.EventHandler(this.nudSpeedFactor_ValueChanged);
			this.nudSpeedFactor.Validating += new System.ComponentModel.CancelEventHandler(this.nudSpeedFactor_Validating);
			this.lblPercent.AutoSize = true;
			System.Windows.Forms.Label label5 = this.lblPercent;
			point = new System.Drawing.Point(212, 68);
			label5.Location = point;
			this.lblPercent.Name = "lblPercent";
			System.Windows.Forms.Label label6 = this.lblPercent;
			size = new System.Drawing.Size(15, 13);
			label6.Size = size;
			this.lblPercent.TabIndex = 9;
			this.lblPercent.Text = "%";
			this.btnContinue.CaptionID = 33;
			this.btnContinue.Enabled = false;
			System.Windows.Forms.Button button = this.btnContinue;
			point = new System.Drawing.Point(344, 58);
			button.Location = point;
			this.btnContinue.Name = "btnContinue";
			System.Windows.Forms.Button button1 = this.btnContinue;
			size = new System.Drawing.Size(80, 24);
			button1.Size = size;
			this.btnContinue.TabIndex = 13;
			this.btnContinue.Text = "&Continue";
			this.btnContinue.UseVisualStyleBackColor = true;
			this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
			this.btnPause.CaptionID = 32;
			this.btnPause.Enabled = false;
			System.Windows.Forms.Button button2 = this.btnPause;
			point = new System.Drawing.Point(344, 20);
			button2.Location = point;
			this.btnPause.Name = "btnPause";
			System.Windows.Forms.Button button3 = this.btnPause;
			size = new System.Drawing.Size(80, 24);
			button3.Size = size;
			this.btnPause.TabIndex = 12;
			this.btnPause.Text = "&Pause";
			this.btnPause.UseVisualStyleBackColor = true;
			this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
			this.panText.Controls.Add(this.panVision);
			this.panText.Controls.Add(this.panNoVision);
			this.panText.Dock = System.Windows.Forms.DockStyle.Fill;
			System.Windows.Forms.Panel panel2 = this.panText;
			point = new System.Drawing.Point(0, 0);
			panel2.Location = point;
			this.panText.Name = "panText";
			System.Windows.Forms.Panel panel3 = this.panText;
			size = new System.Drawing.Size(666, 248);
			panel3.Size = size;
			this.panText.TabIndex = 7;
			this.panVision.Controls.Add(this.splitContainer1);
			this.panVision.Dock = System.Windows.Forms.DockStyle.Fill;
			System.Windows.Forms.Panel panel4 = this.panVision;
			point = new System.Drawing.Point(0, 0);
			panel4.Location = point;
			this.panVision.Name = "panVision";
			System.Windows.Forms.Panel panel5 = this.panVision;
			size = new System.Drawing.Size(666, 248);
			panel5.Size = size;
			this.panVision.TabIndex = 3;
			this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			System.Windows.Forms.SplitContainer splitContainer = this.splitContainer1;
			point = new System.Drawing.Point(0, 0);
			splitContainer.Location = point;
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.picVision);
			this.splitContainer1.Panel1.Resize += new System.EventHandler(this.splitContainer1_Panel1_Resize);
			this.splitContainer1.Panel2.Controls.Add(this.txtRunVision);
			System.Windows.Forms.SplitContainer splitContainer1 = this.splitContainer1;
			size = new System.Drawing.Size(666, 248);
			splitContainer1.Size = size;
			this.splitContainer1.SplitterDistance = 334;
			this.splitContainer1.TabIndex = 0;
			this.picVision.Camera = 0;
			this.picVision.ControlPanelVisible = false;
			this.picVision.GraphicsEnabled = false;
			ctlVideoDisplay ctlVideoDisplay = this.picVision;
			point = new System.Drawing.Point(12, 12);
			ctlVideoDisplay.Location = point;
			this.picVision.Name = "picVision";
			ctlVideoDisplay ctlVideoDisplay1 = this.picVision;
			size = new System.Drawing.Size(268, 201);
			ctlVideoDisplay1.Size = size;
			this.picVision.TabIndex = 0;
			this.picVision.ToolTipText = "";
			this.picVision.VideoEnabled = false;
			this.txtRunVision.Dock = System.Windows.Forms.DockStyle.Fill;
			System.Windows.Forms.Control axHost = this.txtRunVision;
			point = new System.Drawing.Point(0, 0);
			axHost.Location = point;
			this.txtRunVision.Name = "txtRunVision";
			this.txtRunVision.OcxState = ((System.Windows.Forms.AxHost.State)(componentResourceManager.GetObject("txtRunVision.OcxState")));
			System.Windows.Forms.Control axHost1 = this.txtRunVision;
			size = new System.Drawing.Size(324, 244);
			axHost1.Size = size;
			this.txtRunVision.TabIndex = 0;
			this.txtRunVision.KeyUpEvent += new AxProgEdit70._DProgeditEvents_KeyUpEventHandler(this.txtRun_KeyUpEvent);
			this.txtRunVision.MouseUpEvent += new AxProgEdit70._DProgeditEvents_MouseUpEventHandler(this.txtRun_MouseUpEvent);
			this.txtRunVision.DblClick += new System.EventHandler(this.txtRun_DblClick);
			this.panNoVision.Controls.Add(this.txtRunNoVision);
			this.panNoVision.Dock = System.Windows.Forms.DockStyle.Fill;
			System.Windows.Forms.Panel panel6 = this.panNoVision;
			point = new System.Drawing.Point(0, 0);
			panel6.Location = point;
			this.panNoVision.Name = "panNoVision";
			System.Windows.Forms.Panel panel7 = this.panNoVision;
			size = new System.Drawing.Size(666, 248);
			panel7.Size = size;
			this.panNoVision.TabIndex = 4;
			this.txtRunNoVision.Dock = System.Windows.Forms.DockStyle.Fill;
			System.Windows.Forms.Control axHost2 = this.txtRunNoVision;
			point = new System.Drawing.Point(0, 0);
			axHost2.Location = point;
			this.txtRunNoVision.Name = "txtRunNoVision";
			this.txtRunNoVision.OcxState = ((System.Windows.Forms.AxHost.State)(componentResourceManager.GetObject("txtRunNoVision.OcxState")));
			System.Windows.Forms.Control axHost3 = this.txtRunNoVision;
			size = new System.Drawing.Size(666, 248);
			axHost3.Size = size;
			this.txtRunNoVision.TabIndex = 1;
			this.txtRunNoVision.KeyUpEvent += new AxProgEdit70._DProgeditEvents_KeyUpEventHandler(this.txtRun_KeyUpEvent);
			this.txtRunNoVision.MouseUpEvent += new AxProgEdit70._DProgeditEvents_MouseUpEventHandler(this.txtRun_MouseUpEvent);
			this.txtRunNoVision.DblClick += new System.EventHandler(this.txtRun_DblClick);
			this.btnConfigVideo.CaptionID = 5042;
			this.btnConfigVideo.Enabled = false;
			System.Windows.Forms.Button button4 = this.btnConfigVideo;
			point = new System.Drawing.Point(444, 58);
			button4.Location = point;
			this.btnConfigVideo.Name = "btnConfigVideo";
			System.Windows.Forms.Button button5 = this.btnConfigVideo;
			size = new System.Drawing.Size(80, 24);
			button5.Size = size;
			this.btnConfigVideo.TabIndex = 1;
			this.btnConfigVideo.Text = "Configure...";
			this.btnConfigVideo.UseVisualStyleBackColor = true;
			this.btnConfigVideo.Click += new System.EventHandler(this.btnConfigVideo_Click);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			size = new System.Drawing.Size(666, 344);
			this.ClientSize = size;
			base.Controls.Add(this.panText);
			base.Controls.Add(this.panRun);
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(componentResourceManager.GetObject("$this.Icon")));
			this.KeyPreview = true;
			size = new System.Drawing.Size(456, 200);
			base.MinimumSize = size;
			base.Name = "frmRun";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Run";
			this.Activated += new System.EventHandler(this.frmRun_Activated);
			this.Deactivate += new System.EventHandler(this.frmRun_Deactivate);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRun_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmRun_FormClosed);
			this.Load += new System.EventHandler(this.frmRun_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmRun_KeyPress);
			this.Move += new System.EventHandler(this.frmRun_Move);
			this.Resize += new System.EventHandler(this.frmRun_Resize);
			this.panRun.ResumeLayout(false);
			this.gboxRun.ResumeLayout(false);
			this.gboxRun.PerformLayout( );
			((System.ComponentModel.ISupportInitialize)(this.nudSpeedFactor)).EndInit( );
			this.panText.ResumeLayout(false);
			this.panVision.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtRunVision)).EndInit( );
			this.panNoVision.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtRunNoVision)).EndInit( );
			base.ResumeLayout(false);
		}

		public bool IsActivated
		{
			get
			{
				return m_activated;
			}
		}

		/// <summary>
		/// True only while the form is open and Display Video is checked; once FormClosing clears
		/// m_isOpen it reports false even with the box still checked.
		/// </summary>
		public bool IsVideoDisplayed
		{
			get
			{
				int num;
				if (!m_isOpen || !this.chkDisplayVideo.Checked)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				return (byte)num != 0;
			}
		}

		public ctlVideoDisplay[] VideoDisplays
		{
			get
			{
				return this.m_videoDisplays;
			}
		}

		public bool OpEnabled
		{
			get
			{
				return m_opEnabled;
			}
		}

		/// <summary>
		/// Covers the Ethernet, RS232 and I/O sessions only; callers test the OP and TP3 flags
		/// separately alongside it.
		/// </summary>
		public bool RemoteEnabled
		{
			get
			{
				int num;
				if (!m_remoteIOEnabled && !m_remoteEthernetEnabled && !m_remoteRS232Enabled)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				return (byte)num != 0;
			}
		}

		public bool StopButtonPressed
		{
			get
			{
				return m_stopButtonPressed;
			}


			set
			{
				m_stopButtonPressed = value;
			}
		}

		/// <summary>
		/// Writes two lines in the parser's error colour: a header formatted from caption 261 with
		/// the error number, program and line, then the controller's message for that number. When
		/// errJoint is above 0, the message is reformatted through caption 2913 with the robot and
		/// joint. Both lines carry SetErrorInfo, so double-clicking either one opens the program at
		/// the failing line through txtRun_DblClick.
		/// </summary>
		public void AppendErrorText(int errNum, int errLine, string errProgam, int errRobot, int errJoint)
		{
			int num = 0;
			int num1 = 0;
			string str = string.Format(CCaptions.GetCaption(261), (object)errNum, errProgam, (object)errLine);
			string errorMsg = this.AppMain.Controller.GetErrorMsg(errNum);
			if (errJoint > 0)
			{
				errorMsg = string.Format(CCaptions.GetCaption(2913), errorMsg, errRobot, errJoint);
			}
			// The caret line is read before the newline is appended, and the header is written to
			// that line number.
			this.m_txtRun.GetCurrLineCol(ref num, ref num1);
			this.m_txtRun.AppendText("\r\n");
			this.m_txtRun.SetFLine(num, ecCore.SetProgEditTextColor(str, (ProgEdit70.Colors)this.AppMain.Parser.ErrorColor), false);
			this.m_txtRun.SetErrorInfo(num, errNum, errLine, errProgam);
			// The message goes on the line after the header; when the editor already has that
			// line, num advances to it, otherwise a line is inserted after num.
			int num3 = num + 1;
			if (num3 <= this.m_txtRun.GetLineCount())
			{
				num = num3;
			}
			else
			{
				this.m_txtRun.InsertLineAfter(num);
			}
			this.m_txtRun.AppendText("\r\n");
			this.m_txtRun.SetFLine(num, ecCore.SetProgEditTextColor(errorMsg, (ProgEdit70.Colors)this.AppMain.Parser.ErrorColor), false);
			this.m_txtRun.SetErrorInfo(num, errNum, errLine, errProgam);
		}

		/// <summary>
		/// Single error-coloured line with no error info attached, so double-clicking it does not
		/// jump anywhere.
		/// </summary>
		public void AppendErrorText(string errMsg)
		{
			int num = 0;
			int num1 = 0;
			this.m_txtRun.GetCurrLineCol(ref num, ref num1);
			this.m_txtRun.AppendText("\r\n");
			this.m_txtRun.SetFLine(num, ecCore.SetProgEditTextColor(errMsg, (ProgEdit70.Colors)this.AppMain.Parser.ErrorColor), false);
		}

		/// <summary>
		/// Appends to whichever editor m_txtRun currently points at; the hidden editor gets the
		/// text only when the panels are switched.
		/// </summary>
		public void AppendText(string txt)
		{
			this.m_txtRun.AppendText(txt);
		}

		public void ClearText()
		{
			this.m_txtRun.DeleteAllLines();
		}

		public override void Copy()
		{
			this.m_txtRun.CopySelection();
		}

		/// <summary>
		/// Does nothing while the controller is disconnected. Releases at most one session per
		/// call, checking in the order Ethernet, RS232, I/O, operator, TP3. A flag is cleared and
		/// the run GUI reset only when the controller returns 0, so a refused release leaves the
		/// window still in that session.
		/// </summary>
		public void DisableRemote()
		{
			if (this.AppMain.Controller.IsConnected)
			{
				if (m_remoteEthernetEnabled)
				{
					if (this.AppMain.Controller.EnableRemoteEthernet(false) == 0)
					{
						m_remoteEthernetEnabled = false;
						this.AppMain.SetRunGUI(false);
					}
				}
				else if (m_remoteRS232Enabled)
				{
					if (this.AppMain.Controller.EnableRemoteRS232(false) == 0)
					{
						m_remoteRS232Enabled = false;
						this.AppMain.SetRunGUI(false);
					}
				}
				else if (m_remoteIOEnabled)
				{
					if (this.AppMain.Controller.EnableRemoteIO(false) == 0)
					{
						m_remoteIOEnabled = false;
						this.AppMain.SetRunGUI(false);
					}
				}
				else if (m_opEnabled)
				{
					if (this.AppMain.Controller.EnableOP(false) == 0)
					{
						m_opEnabled = false;
						this.AppMain.SetRunGUI(false);
					}
				}
				else if (m_tp3Enabled)
				{
					if (this.AppMain.Controller.EnableTP3(false) == 0)
					{
						m_tp3Enabled = false;
						this.AppMain.SetRunGUI(false);
					}
				}
			}
		}

		/// <summary>
		/// Opens the editor for a task's input and shows a "?" prompt. AcceptButton is cleared so
		/// that Enter is not taken by the Start button and reaches frmRun_KeyPress, which sends the
		/// text after the last "?".
		/// </summary>
		public void EnableInput(int taskID)
		{
			this.m_txtRun.ReadOnly = false;
			m_inputTaskID = taskID;
			m_processingInput = true;
			this.AcceptButton = null;
			this.m_txtRun.AppendText("?");
			this.m_txtRun.Focus();
		}

		/// <summary>
		/// When enabling with Display Video checked, video is first switched off on the robot
		/// manager form and in the vision guide, leaving this window's displays to show it. Each
		/// display below m_numOfDisplays that is visible gets video on, and every other display
		/// gets it off.
		/// </summary>
		public void EnableVideo([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool enable)
		{
			if (enable && chkDisplayVideo.Checked)
			{
				frmRobotManager m_theForm = this.AppMain.RobotManager.m_theForm;
				if (m_theForm != null)
				{
					m_theForm.EnableVideo(false);
				}
				this.AppMain.VisionGuide.EnableVideo(false);
			}
			int firstCameraUsedInProject = this.AppMain.VisionGuide.Vision.GetFirstCameraUsedInProject();
			ctlVideoDisplay[] ctlVideoDisplayArray = this.m_videoDisplays;
			for (int i = 0; i < ctlVideoDisplayArray.Length; i++)
			{
				ctlVideoDisplay ctlVideoDisplay1 = ctlVideoDisplayArray[i];
				if (i >= this.m_numOfDisplays || !ctlVideoDisplay1.Visible)
				{
					ctlVideoDisplay1.VideoEnabled = false;
				}
				else
				{
					// A display set to camera 0 shows the first camera the project uses.
					if (ctlVideoDisplay1.Camera == 0)
					{
						ctlVideoDisplay1.CurrentCamera = firstCameraUsedInProject;
					}
					ctlVideoDisplay1.VideoEnabled = true;
					// Disabling keeps video on but suspends new frames, so the last image stays on
					// screen; EnableVideo(true) resumes the frames.
					ctlVideoDisplay1.SuspendNewVideo = !enable;
					// Live view is forced only on the first pass during load.
					if (this.m_loading && enable)
					{
						ctlVideoDisplay1.ShowLive = true;
					}
				}
			}
		}

		/// <summary>
		/// Applies the project's saved run window layout: display count and visibility, whether the
		/// camera dropdown is shown, the splitter position, and each display's camera and sequence
		/// list. It indexes Displays[i] for all six displays, so the project must hold at least six
		/// entries.
		/// </summary>
		public void LoadWorkspaceSettings()
		{
			CProject project = this.AppMain.Project;
			m_numOfDisplays = project.RunWindow.NumOfDisplays;
			for (int i = 0; i < m_videoDisplays.Length; i++)
			{
				bool flag = i < m_numOfDisplays;
				m_videoDisplays[i].Visible = flag;
			}
			// The dropdown appears only with exactly one display whose first sequence entry equals
			// 1, so that list must not be empty when the count is 1.
			if (m_numOfDisplays == 1 && project.RunWindow.Displays[0].Sequences[0] == 1)
			{
				m_showCameraDropdown = true;
				lblCamera.Visible = true;
				cmbCamera.Visible = true;
				// Vertical offsets are scaled, so they run after Utils.MyPerformScaling in
				// frmRun_Load.
				chkDisplayVideo.Top = Utils.ScaleY(18);
				btnConfigVideo.Top = Utils.ScaleY(62);
				if (cmbCamera.Items.Count > 0)
				{
					int num = 0;
					// Looks for the item whose value is the saved camera. When none matches, the
					// selection is left as it was, and if nothing is selected the first item
					// (value 0 from UpdateCameras) is chosen.
					while (num < cmbCamera.Items.Count)
					{
						if (((SListItem)this.cmbCamera.Items[num]).Value == project.RunWindow.Displays[0].Camera)
						{
							break;
						}
						num++;
					}
					if (num < cmbCamera.Items.Count)
					{
						this.cmbCamera.SelectedIndex = num;
					}
					if (this.cmbCamera.SelectedIndex < 0)
					{
						this.cmbCamera.SelectedIndex = 0;
					}
				}
			}
			else
			{
				m_showCameraDropdown = false;
				this.lblCamera.Visible = false;
				cmbCamera.Visible = false;
				chkDisplayVideo.Top = Utils.ScaleY(28);
				btnConfigVideo.Top = Utils.ScaleY(52);
			}
			// A distance of 0 or less means none was saved, so the grid is laid out as is.
			if (project.RunWindow.SplitterDistance <= 0)
			{
				splitContainer1_Panel1_Resize(this, null);
			}
			else
			{
				int splitterDistance = project.RunWindow.SplitterDistance;
				// A different distance resizes Panel1, which raises its Resize handler; an equal
				// one changes nothing, so the layout is run directly.
				if (this.splitContainer1.SplitterDistance != splitterDistance)
				{
					splitContainer1.SplitterDistance = splitterDistance;
				}
				else
				{
					splitContainer1_Panel1_Resize(this, null);
				}
			}
			int num1 = AppMain.VisionGuide.Cameras.Count;
			int num2 = AppMain.VisionGuide.Vision.Sequences.Count;
			for (int i = 0; i < m_videoDisplays.Length; i++)
			{
				ctlVideoDisplay ctlVideoDisplay1 = m_videoDisplays[i];
				CProject.SVideoDisplay item = project.RunWindow.Displays[i];
				int camera = item.Camera;
				// Saved cameras above the current camera count fall back to 0; for example, camera
				// 3 with two cameras becomes 0.
				if (camera > num1)
				{
					camera = 0;
				}
				ctlVideoDisplay1.Camera = camera;
				ctlVideoDisplay1.Sequences.Clear();
				for (int j = 0; j < item.Sequences.Count; j++)
				{
					int num3 = item.Sequences[j];
					// Sequence numbers are kept only from 0 to the sequence count inclusive; with
					// four sequences, 4 is kept and 5 is dropped.
					if (num3 >= 0 && num3 <= num2)
					{
						ctlVideoDisplay1.Sequences.Add(num3);
					}
				}
			}
		}

		/// <summary>
		/// Updates the buttons from controller events. The switch runs on EventID minus one, so
		/// case 0 handles EventID 1. Cases 0, 49, 50 and 51 end the run through ProcessStop, and
		/// case 13 enters the running state through ProcessStart. Cases with only a break do
		/// nothing here.
		/// </summary>
		public void ProcessControllerEvent(CController.ControllerEventArgs e)
		{
			switch ((int) e.EventID - 1)
			{
				case 0:
				case 49:
				case 50:
				case 51:
				{
					this.ProcessStop();
					break;
				}

				case 1:
				{
					break;
				}

				case 2:
				{
					break;
				}

				case 3:
				{
					// Pause and Continue are driven here only when the PC is the control device;
					// Continue stays off while the safeguard or an error is on.
					if (this.AppMain.Controller.ControlDevice == CController.EControlDevice.PC)
					{
						this.btnPause.Enabled = false;
						CController controller = this.AppMain.Controller;
						this.btnContinue.Enabled = !controller.SafeguardOn && !controller.ErrorOn;
					}
					break;
				}

				case 4:
				{
					CController cController = this.AppMain.Controller;
					if (cController.ControlDevice == CController.EControlDevice.PC)
					{
						this.btnPause.Enabled = cController.PausableTasksRunning;
						this.btnContinue.Enabled = false;
					}
					break;
				}

				case 5:
				{
					break;
				}

				case 6:
				{
					break;
				}

				case 7:
				{
					break;
				}

				// Setting Checked raises chkLowPower_CheckedChanged, which writes the value back
				// to the controller when it changes and the form is not loading.
				case 8:
				{
					bool flag2 = false;
					this.AppMain.Controller.GetForceLowPower(ref flag2);
					this.chkLowPower.Checked = flag2;
					break;
				}

				case 9:
				{
					break;
				}

				case 10:
				{
					// Assigning Value raises nudSpeedFactor_ValueChanged in the same way;
					// NumericUpDown throws if the value lies outside its minimum of 1 and default
					// maximum of 100.
					decimal num = (decimal)this.AppMain.Controller.SpeedFactor;
					this.nudSpeedFactor.Value = num;
					break;
				}

				case 11:
				{
					this.btnContinue.Enabled = false;
					break;
				}

				case 12:
				{
					CController cController1 = this.AppMain.Controller;
					if (cController1.TasksRunning && cController1.ControlDevice == CController.EControlDevice.PC)
					{
						this.btnContinue.Enabled = cController1.Paused;
					}
					break;
				}

				case 13:
				{
					this.ProcessStart();
					break;
				}

				case 14:
				{
					break;
				}

				case 15:
				{
					break;
				}

				case 16:
				{
					break;
				}

				case 17:
				{
					break;
				}

				case 18:
				{
					break;
				}

				case 19:
				{
					break;
				}

				case 20:
				{
					break;
				}

				case 21:
				{
					break;
				}

				case 22:
				{
					break;
				}

				case 23:
				{
					break;
				}

				case 24:
				{
					break;
				}

				case 25:
				{
					break;
				}

				case 26:
				{
					break;
				}

				case 27:
				{
					break;
				}

				case 28:
				{
					break;
				}

				case 29:
				{
					break;
				}

				case 30:
				{
					break;
				}

				case 31:
				{
					break;
				}

				case 32:
				{
					break;
				}

				case 33:
				{
					break;
				}

				case 34:
				{
					break;
				}

				case 35:
				{
					break;
				}

				case 36:
				{
					break;
				}

				case 37:
				{
					break;
				}

				case 38:
				{
					break;
				}

				case 39:
				{
					break;
				}

				case 40:
				{
					break;
				}

				case 41:
				{
					break;
				}

				case 42:
				{
					break;
				}

				case 43:
				{
					break;
				}

				case 44:
				{
					break;
				}

				case 45:
				{
					break;
				}

				case 46:
				{
					break;
				}

				case 47:
				{
					this.EnableStartButton(false);
					this.btnContinue.Enabled = false;
					break;
				}

				case 48:
				{
					break;
				}
			}
		}

		/// <summary>
		/// Puts the window into the running state after tasks start, whether they were started
		/// here, by a session or already running at load.
		/// </summary>
		public void ProcessStart()
		{
			CController controller = this.AppMain.Controller;
			// Stop, Pause and Continue are set only in Program mode or with the PC as control
			// device, outside monitor mode and while tasks run. Pause needs unpaused pausable
			// tasks. Continue needs a pause, no safeguard and running normal tasks.
			if (controller.OperationMode == CController.EOperationMode.Program || controller.ControlDevice == CController.EControlDevice.PC)
			{
				if (!controller.MonitorMode && controller.TasksRunning)
				{
					this.EnableStopButton(true);
					controller = this.AppMain.Controller;
					if (controller.ControlDevice == CController.EControlDevice.PC)
					{
						this.btnPause.Enabled = (byte)((!controller.Paused && controller.PausableTasksRunning ? 1 : 0)) != 0;
						controller = this.AppMain.Controller;
						this.btnContinue.Enabled = (byte)((!controller.Paused || controller.SafeguardOn || !controller.NormalTasksRunning ? 0 : 1)) != 0;
					}
				}
			}
			// The running flag is raised here only for sessions; a PC start sets it in Start.
			if (this.RemoteEnabled || this.m_opEnabled || this.m_tp3Enabled)
			{
				m_runningTasks = true;
			}
			// Power and speed stay locked until ProcessStop re-enables them.
			this.EnablePowerAndSpeedControls(false);
			ecCore appMain = this.AppMain;
			// When several starts or background tasks are allowed in Program mode, the method
			// returns with Start and the function list still enabled, so another task can be
			// launched; otherwise they are disabled until the run ends.
			if ((appMain.Preferences.RunWindow.AllowMultipleStarts || appMain.Controller.AllowBGTasks) && 
                appMain.Controller.OperationMode == CController.EOperationMode.Program)
                return;

            this.EnableStartButton(false);
			this.lblFunction.Enabled = false;
			this.cmbFunctions.Enabled = false;
			this.optForm.Enabled = false;
			this.optFunction.Enabled = false;
		}

		/// <summary>
		/// Puts the window back to "nothing running" once the tasks it started, a GUI form or a
		/// remote, operator or TP3 session have ended; remote sessions are released.
		/// </summary>
		public void ProcessStop()
		{
			// Clears the GUI-running state as well, so a form started by Start counts as finished.
			m_runningTasks = false;
			this.AppMain.RunningGUI = false;
			// A live remote, operator or TP3 session is released first, and only when the
			// controller accepts the release.
			if (this.RemoteEnabled || this.m_opEnabled || this.m_tp3Enabled)
			{
				this.DisableRemote();
			}
			this.EnableStopButton(false);
			this.EnableStartButton(true);
			this.btnPause.Enabled = false;
			this.btnContinue.Enabled = false;
			this.EnablePowerAndSpeedControls(true);
			// Function and form selection come back only on the PC control device; other devices
			// keep them disabled, as in UpdateControls.
			if (this.AppMain.Controller.ControlDevice == CController.EControlDevice.PC)
			{
				this.lblFunction.Enabled = true;
				this.cmbFunctions.Enabled = true;
				this.optForm.Enabled = true;
				this.optFunction.Enabled = true;
			}
			this.AppMain.SetRunGUI(false);
			// Resumes video that Start suspended while a form was running.
			this.EnableVideo(true);
			this.m_stopButtonPressed = false;
			Utils.SetCursor(System.Windows.Forms.Cursors.Default);
		}

		/// <summary>
		/// Start is disabled during playback and enabled again when it ends.
		/// </summary>
		public void SetPlaybackGUI([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool running)
		{
			this.EnableStartButton((byte)((running ? 0 : 1)) != 0);
		}

		/// <summary>
		/// Launches according to the control device. If the controller shows an error, the user is
		/// asked (caption 2910) whether to send "RESET" with a 5000 timeout; a No or a non-zero
		/// result aborts. Remote, operator and TP3 branches enable the session, may offer to run
		/// BGMain, lock the controls and set their flag. The PC branch shows a form or starts the
		/// chosen function. empty holds the status message shown at the end.
		/// </summary>
		public void Start()
		{
			string empty;
			int num = 0;
			CController controller = this.AppMain.Controller;
			if (controller.ErrorOn)
			{
				empty = string.Format(CCaptions.GetCaption(2910), this.AppMain.Controller.ErrorCode, controller.GetErrorMsg(controller.ErrorCode));
				if (Utils.AskYesNo(empty) == DialogResult.No)
				{
					return;
				}
				num = this.AppMain.Controller.ExecSPELCmd("RESET", true, true, false, 5000);
				if (num != 0)
				{
					return;
				}
			}
			// Reset so that later branches only add a message when they have one.
			empty = "";
			this.AppMain.MainForm.StatusWindowClear();
			controller = this.AppMain.Controller;
			if (controller.ControlDevice == CController.EControlDevice.RemoteEthernet)
			{
				controller.EnableRemoteEthernet(true);
				// BGMain is offered only when it exists, background tasks are allowed, none are
				// running and the user answers Yes to caption 3657; the same check appears in the
				// I/O, operator and TP3 branches.
				if (this.m_bgMainExists)
				{
					controller = this.AppMain.Controller;
					if (controller.AllowBGTasks && !controller.BGTasksRunning && 
                        Utils.AskYesNo(CCaptions.GetCaption(3657)) == DialogResult.Yes)
                    {
						this.AppMain.Controller.ExecSPELCmd("_BGXQT BGMain", false, true, false, 3000);
					}
				}
				empty = CCaptions.GetCaption(1512);
				this.EnableStartButton(false);
				this.EnableStopButton(true);
				this.EnablePowerAndSpeedControls(false);
				this.m_remoteEthernetEnabled = true;
				this.AppMain.SetRunGUI(true);
			}
			else if (controller.ControlDevice == CController.EControlDevice.RemoteRS232)
			{
				controller.EnableRemoteRS232(true);
                empty = CCaptions.GetCaption(882);
				this.EnableStartButton(false);
				this.EnableStopButton(true);
				this.EnablePowerAndSpeedControls(false);
				this.m_remoteRS232Enabled = true;
				this.AppMain.SetRunGUI(true);
			}
			else if (controller.ControlDevice == CController.EControlDevice.RemoteIO)
			{
				controller.EnableRemoteIO(true);
				if (this.m_bgMainExists)
				{
					controller = this.AppMain.Controller;
					if (controller.AllowBGTasks && !controller.BGTasksRunning && 
                        Utils.AskYesNo(CCaptions.GetCaption(3657)) == DialogResult.Yes)
                    {
						this.AppMain.Controller.ExecSPELCmd("_BGXQT BGMain", false, true, false, 3000);
					}
				}
				empty = CCaptions.GetCaption(642);
				this.EnableStartButton(false);
				this.EnableStopButton(true);
				this.EnablePowerAndSpeedControls(false);
				this.m_remoteIOEnabled = true;
				this.AppMain.SetRunGUI(true);
			}
			else if (controller.ControlDevice == CController.EControlDevice.OP)
			{
				controller.EnableOP(true);
				if (this.m_bgMainExists)
				{
					controller = this.AppMain.Controller;
					if (controller.AllowBGTasks && !controller.BGTasksRunning && 
                        Utils.AskYesNo(CCaptions.GetCaption(3657)) == DialogResult.Yes)
                    {
						this.AppMain.Controller.ExecSPELCmd("_BGXQT BGMain", false, true, false, 3000);
					}
				}
				empty = CCaptions.GetCaption(2469);
				this.EnableStartButton(false);
				this.EnableStopButton(true);
				this.EnablePowerAndSpeedControls(false);
				this.m_opEnabled = true;
				this.AppMain.SetRunGUI(true);
			}
			else if (controller.ControlDevice != CController.EControlDevice.TP3)
			{
				// In SelectedAndBG mode, BGMain is started without asking, before the selected
				// item.
				if (this.m_startMode == ERunStartMode.SelectedAndBG && this.m_bgMainExists && controller.AllowBGTasks)
				{
					controller.ExecSPELCmd("_BGXQT BGMain", false, true, false, 3000);
				}
				// In form mode, cmbFunctions holds form names. The chosen form is shown and
				// RunningGUI is set. Video is suspended and power and speed are locked until
				// ProcessStop.
				if (this.optForm.Checked)
				{
					this.AppMain.GUIBuilder.GShowDialog(this.cmbFunctions.Text);
					this.EnableStartButton(false);
					this.EnableStopButton(true);
					this.AppMain.RunningGUI = true;
					this.AppMain.SetRunGUI(true);
					this.EnableVideo(false);
					this.EnablePowerAndSpeedControls(false);
				}
				else
				{
					this.AppMain.SetRunGUI(true);
					string text;
					string str;
					// A main function runs by its index through RunRemote. SelectedAsBG sends the
					// command text prefixed with "_BGXQT " only when background tasks are allowed.
					// SelectedAndBG and SelectedAsNormal go through StartTask. A non-zero num from
					// any of these paths means failure.
					if (m_isMainFunction)
					{
						num = this.AppMain.Controller.RunRemote(m_mainFuncIndex);
					}
					else if (this.m_startMode == ERunStartMode.SelectedAsBG)
					{
						if (this.AppMain.Controller.AllowBGTasks)
						{
							num = this.AppMain.Controller.ExecSPELCmd(string.Concat("_BGXQT ", this.m_startCommand), false, true, false, 3000);
						}
					}
					else if (this.m_startMode == ERunStartMode.SelectedAndBG || this.m_startMode == ERunStartMode.SelectedAsNormal)
					{
						num = this.AppMain.Controller.StartTask(this.m_startCommand);
					}
					// On failure, a message box shows caption 319 formatted with the selected
					// name, followed by the controller's error text. The same two lines go to the
					// status window in red, the start controls are restored, and the method
					// returns before the closing status message.
					if (num != 0)
					{
						text = string.Format(CCaptions.GetCaption(319), this.cmbFunctions.Text);
						text = string.Concat(text, string.Concat("\n\n", this.AppMain.Controller.MakeErrMsg(num)));
						Utils.MsgBox(text);
						str = string.Format(CCaptions.GetCaption(319), this.cmbFunctions.Text);
						this.AppMain.MainForm.StatusWindowMessage(str, ProgEdit70.Colors.red, true, true);
						empty = this.AppMain.Controller.MakeErrMsg(num);
						this.AppMain.MainForm.StatusWindowMessage(empty, ProgEdit70.Colors.red, true, true);
						this.EnableStartButton(true);
						this.EnablePowerAndSpeedControls(true);
						if (this.AppMain.Controller.ControlDevice == CController.EControlDevice.PC)
						{
							this.lblFunction.Enabled = true;
							this.cmbFunctions.Enabled = true;
						}
						this.AppMain.SetRunGUI(false);
						return;
					}
					else
					{
						this.m_runningTasks = true;
						empty = string.Format(CCaptions.GetCaption(887), this.cmbFunctions.Text);
					}
				}
			}
			else
			{
				// TP3 is the device left once every other branch has been ruled out.
				controller.EnableTP3(true);
				if (this.m_bgMainExists)
				{
					controller = this.AppMain.Controller;
					if (controller.AllowBGTasks && !controller.BGTasksRunning && 
                        Utils.AskYesNo(CCaptions.GetCaption(3657)) == DialogResult.Yes)
                    {
						this.AppMain.Controller.ExecSPELCmd("_BGXQT BGMain", false, true, false, 3000);
					}
				}
				empty = CCaptions.GetCaption(4209);
				this.EnableStartButton(false);
				this.EnableStopButton(true);
				this.EnablePowerAndSpeedControls(false);
				this.m_tp3Enabled = true;
				this.AppMain.SetRunGUI(true);
			}

			// The status message is written in black only when a branch set one.
			if (empty != "")
			{
				this.AppMain.MainForm.StatusWindowMessage(empty, ProgEdit70.Colors.black, false, true);
			}
			Utils.SetCursor(System.Windows.Forms.Cursors.Default);
		}

		/// <summary>
		/// Rebuilds the camera list. The first item is caption 2695 with value 0, followed by each
		/// camera number from 1 to MaxCameras that at least one sequence uses, in ascending order.
		/// For example, with three cameras and sequences on cameras 3 and 1, the items are the
		/// caption, 1 and 3. The selection is set only with one display.
		/// </summary>
		public void UpdateCameras([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool preserveSelection)
		{
			int num = 0;
			if (preserveSelection && this.cmbCamera.SelectedIndex >= 0)
			{
				num = ((SListItem)this.cmbCamera.SelectedItem).Value;
			}
			this.cmbCamera.Items.Clear();
			this.cmbCamera.Items.Add(new SListItem(CCaptions.GetCaption(2695), 0));
			for (int num1 = 1; num1 <= this.AppMain.VisionGuide.MaxCameras; num1++)
			{
				// The Vision indexer is walked from 1 to the sequence count; the inner loop stops
				// at the first sequence on camera num1, so each camera is added once.
				for (int length = 1; length <= this.AppMain.VisionGuide.Vision.Sequences.Count; length++)
				{
					if (this.AppMain.VisionGuide.Vision[length].Camera == num1)
					{
						this.cmbCamera.Items.Add(new SListItem(num1.ToString( ), num1));
						break;
					}
				}
			}
			if (this.m_numOfDisplays == 1)
			{
				int selectedIndex = 0;
				if (preserveSelection)
				{
					// The old camera is restored when it is still listed; otherwise the selection
					// falls back to index 0, the value-0 item.
					for (int num1 = 1; num1 < this.cmbCamera.Items.Count; num1++)
					{
						if (((SListItem)this.cmbCamera.Items[num1]).Value == num)
						{
							selectedIndex = num1;
							break;
						}
					}
				}
				this.cmbCamera.SelectedIndex = selectedIndex;
			}
		}

		/// <summary>
		/// Brings the whole control panel in line with vision, control device, language, GUI
		/// builder option and controller state, then sets the Start, power and speed controls.
		/// frmRun_Load calls it after LoadWorkspaceSettings, whose camera dropdown decision it
		/// reads.
		/// </summary>
		public void UpdateControls()
		{
			bool forceLowPower = false;
			bool flag = this.AppMain.Controller.AllowBGTasks;
			// The vision layout is rebuilt only on the first load or when VisionGuide.Enabled
			// differs from the cached flag. Vision counts as on only with an open project, vision
			// enabled and at least one camera.
			if (this.m_loading || this.AppMain.VisionGuide.Enabled != this.m_visionEnabled)
			{
				bool visionEnabled = false;
				if (this.AppMain.Project.IsOpen)
				{
					CVisionGuide visionGuide = this.AppMain.VisionGuide;
					if (visionGuide.Enabled && visionGuide.Cameras.Count > 0)
					{
						visionEnabled = true;
					}
				}
				this.m_visionEnabled = visionEnabled;
				if (visionEnabled)
				{
					this.UpdateCameras(false);
					// Text is copied into the editor about to be shown, so output is not lost when
					// m_txtRun switches.
					this.txtRunVision.Text = this.txtRunNoVision.Text;
					this.chkDisplayVideo.Visible = true;
					this.btnConfigVideo.Visible = true;
					this.lblCamera.Visible = this.m_showCameraDropdown;
					this.cmbCamera.Visible = this.m_showCameraDropdown;
					// The saved DisplayVision preference decides which panel and editor are shown.
					if (this.AppMain.Preferences.RunWindow.DisplayVision)
					{
						this.chkDisplayVideo.Checked = true;
						this.panVision.Visible = true;
						this.panNoVision.Visible = false;
						this.m_txtRun = this.txtRunVision;
					}
					else
					{
						this.picVision.Visible = false;
						chkDisplayVideo.Checked = false;
						panVision.Visible = false;
						panNoVision.Visible = true;
						m_txtRun = this.txtRunNoVision;
					}
					// Group box widths depend on ecCore.LangID; UpdateMinimumSize later derives
					// the form's minimum width from them.
					switch (ecCore.LangID)
					{
						case 2:
						{
							this.gboxRun.Width = Utils.ScaleX(566);
							break;
						}

						case 3:
						{
							this.gboxRun.Width = Utils.ScaleX(580);
							break;
						}

						default:
						{
							this.gboxRun.Width = Utils.ScaleX(550);
							break;
						}
					}
				}
				else
				{
					// Without vision, only the plain editor and the narrow group box remain.
					this.panNoVision.Visible = true;
					this.panVision.Visible = false;
					this.txtRunNoVision.Text = this.txtRunVision.Text;
					this.m_txtRun = this.txtRunNoVision;
					this.chkDisplayVideo.Checked = false;
					this.chkDisplayVideo.Visible = false;
					this.btnConfigVideo.Visible = false;
					this.lblCamera.Visible = false;
					this.cmbCamera.Visible = false;
					this.gboxRun.Width = Utils.ScaleX(440);
				}
			}
			// For the I/O, operator, Ethernet, RS232 and TP3 devices, the drop-down buttons are
			// hidden in favour of the plain pair with a device caption, and function selection is
			// disabled. Positions vary by language.
			switch (this.AppMain.Controller.ControlDevice)
			{
				case CController.EControlDevice.RemoteIO:
				{
					this.Text = CCaptions.GetCaption(643);
					this.btnStart.Visible = false;
					this.btnStop.Visible = false;
					this.m_btnStart2.Text = CCaptions.GetCaption(644);
					this.m_btnStart2.Visible = true;
					this.m_btnStop2.Visible = true;
					this.lblFunction.Enabled = false;
					this.cmbFunctions.Enabled = false;
					switch (ecCore.LangID)
					{
						case 1:
						{
							this.m_btnStart2.Left = Utils.ScaleX(238);
							this.m_btnStart2.Width = Utils.ScaleX(100);
							this.m_btnStop2.Left = Utils.ScaleX(238);
							this.m_btnStop2.Width = Utils.ScaleX(100);
							this.btnPause.Left = Utils.ScaleX(348);
							this.btnContinue.Left = Utils.ScaleX(348);
							if (!this.m_visionEnabled)
							{
								this.gboxRun.Width = Utils.ScaleX(440);
								break;
							}
							else
							{
								this.gboxRun.Width = Utils.ScaleX(554);
								break;
							}
						}

						case 2:
						{
							this.m_btnStart2.Left = Utils.ScaleX(234);
							this.m_btnStart2.Width = Utils.ScaleX(130);
							this.m_btnStop2.Left = Utils.ScaleX(234);
							this.m_btnStop2.Width = Utils.ScaleX(130);
							this.btnPause.Left = Utils.ScaleX(374);
							this.btnContinue.Left = Utils.ScaleX(374);
							if (!this.m_visionEnabled)
							{
								this.gboxRun.Width = Utils.ScaleX(468);
								break;
							}
							else
							{
								this.gboxRun.Width = Utils.ScaleX(584);
								this.chkDisplayVideo.Left = Utils.ScaleX(466);
								this.lblCamera.Left = Utils.ScaleX(464);
								this.cmbCamera.Left = Utils.ScaleX(506);
								this.btnConfigVideo.Left = Utils.ScaleX(466);
								break;
							}
						}

						case 3:
						{
							this.m_btnStart2.Left = Utils.ScaleX(234);
							this.m_btnStart2.Width = Utils.ScaleX(130);
							this.m_btnStop2.Left = Utils.ScaleX(234);
							this.m_btnStop2.Width = Utils.ScaleX(130);
							this.btnPause.Left = Utils.ScaleX(374);
							this.btnContinue.Left = Utils.ScaleX(374);
							if (!this.m_visionEnabled)
							{
								this.gboxRun.Width = Utils.ScaleX(468);
								break;
							}
							else
							{
								this.gboxRun.Width = Utils.ScaleX(592);
								this.chkDisplayVideo.Left = Utils.ScaleX(466);
								this.lblCamera.Left = Utils.ScaleX(464);
								this.cmbCamera.Left = Utils.ScaleX(508);
								this.btnConfigVideo.Left = Utils.ScaleX(466);
								break;
							}
						}

						default:
						{
							this.m_btnStart2.Left = Utils.ScaleX(234);
							this.m_btnStart2.Width = Utils.ScaleX(108);
							this.m_btnStop2.Left = Utils.ScaleX(234);
							this.m_btnStop2.Width = Utils.ScaleX(108);
							this.btnPause.Left = Utils.ScaleX(352);
							this.btnContinue.Left = Utils.ScaleX(352);
							break;
						}
					}
					this.lblFunction.Visible = true;
					this.optForm.Visible = false;
					this.optFunction.Visible = false;
					break;
				}

				case CController.EControlDevice.OP:
				{
					this.Text = CCaptions.GetCaption(2467);
					this.btnStart.Visible = false;
					this.btnStop.Visible = false;
					this.m_btnStart2.Text = CCaptions.GetCaption(644);
					this.m_btnStart2.Visible = true;
					this.m_btnStop2.Visible = true;
					// The second Text assignment replaces the first, so the operator caption is
					// the one shown.
					this.m_btnStart2.Text = CCaptions.GetCaption(2468);
					this.m_btnStart2.Left = Utils.ScaleX(230);
					this.m_btnStart2.Width = Utils.ScaleX(108);
					this.m_btnStop2.Left = Utils.ScaleX(230);
					this.m_btnStop2.Width = Utils.ScaleX(108);
					this.btnPause.Left = Utils.ScaleX(348);
					this.btnContinue.Left = Utils.ScaleX(348);
					this.lblFunction.Enabled = false;
					this.cmbFunctions.Enabled = false;
					this.lblFunction.Visible = true;
					this.optForm.Visible = false;
					this.optFunction.Visible = false;
					break;
				}

				case CController.EControlDevice.RemoteEthernet:
				{
					this.Text = CCaptions.GetCaption(643);
					this.btnStart.Visible = false;
					this.btnStop.Visible = false;
					this.m_btnStart2.Text = CCaptions.GetCaption(1155);
					this.m_btnStart2.Visible = true;
					this.m_btnStop2.Visible = true;
					this.lblFunction.Enabled = false;
					this.cmbFunctions.Enabled = false;
					switch (ecCore.LangID)
					{
						case 2:
						{
							this.m_btnStart2.Left = Utils.ScaleX(230);
							this.m_btnStart2.Width = Utils.ScaleX(134);
							this.m_btnStop2.Left = Utils.ScaleX(230);
							this.m_btnStop2.Width = Utils.ScaleX(134);
							this.btnPause.Left = Utils.ScaleX(374);
							this.btnContinue.Left = Utils.ScaleX(374);
							if (!this.m_visionEnabled)
							{
								this.gboxRun.Width = Utils.ScaleX(468);
								break;
							}
							else
							{
								this.gboxRun.Width = Utils.ScaleX(584);
								this.chkDisplayVideo.Left = Utils.ScaleX(466);
								this.lblCamera.Left = Utils.ScaleX(464);
								this.cmbCamera.Left = Utils.ScaleX(506);
								this.btnConfigVideo.Left = Utils.ScaleX(466);
								break;
							}
						}

						case 3:
						{
							this.m_btnStart2.Left = Utils.ScaleX(230);
							this.m_btnStart2.Width = Utils.ScaleX(130);
							this.m_btnStop2.Left = Utils.ScaleX(230);
							this.m_btnStop2.Width = Utils.ScaleX(130);
							this.btnPause.Left = Utils.ScaleX(372);
							this.btnContinue.Left = Utils.ScaleX(372);
							if (!this.m_visionEnabled)
							{
								this.gboxRun.Width = Utils.ScaleX(468);
								break;
							}
							else
							{
								this.gboxRun.Width = Utils.ScaleX(592);
								this.chkDisplayVideo.Left = Utils.ScaleX(466);
								this.lblCamera.Left = Utils.ScaleX(464);
								this.cmbCamera.Left = Utils.ScaleX(508);
								this.btnConfigVideo.Left = Utils.ScaleX(466);
								break;
							}
						}

						default:
						{
							this.m_btnStart2.Left = Utils.ScaleX(228);
							this.m_btnStart2.Width = Utils.ScaleX(120);
							this.m_btnStop2.Left = Utils.ScaleX(228);
							this.m_btnStop2.Width = Utils.ScaleX(120);
							this.btnPause.Left = Utils.ScaleX(352);
							this.btnContinue.Left = Utils.ScaleX(352);
							break;
						}
					}
					this.lblFunction.Visible = true;
					this.optForm.Visible = false;
					this.optFunction.Visible = false;
					break;
				}

				case CController.EControlDevice.RemoteRS232:
				{
					this.Text = CCaptions.GetCaption(643);
					this.btnStart.Visible = false;
					this.btnStop.Visible = false;
					this.m_btnStart2.Text = CCaptions.GetCaption(872);
					this.m_btnStart2.Visible = true;
					this.m_btnStop2.Visible = true;
					this.lblFunction.Enabled = false;
					this.cmbFunctions.Enabled = false;
					switch (ecCore.LangID)
					{
						case 2:
						{
							this.m_btnStart2.Left = Utils.ScaleX(230);
							this.m_btnStart2.Width = Utils.ScaleX(134);
							this.m_btnStop2.Left = Utils.ScaleX(230);
							this.m_btnStop2.Width = Utils.ScaleX(134);
							this.btnPause.Left = Utils.ScaleX(374);
							this.btnContinue.Left = Utils.ScaleX(374);
							if (!this.m_visionEnabled)
							{
								this.gboxRun.Width = Utils.ScaleX(468);
								break;
							}
							else
							{
								this.gboxRun.Width = Utils.ScaleX(584);
								this.chkDisplayVideo.Left = Utils.ScaleX(466);
								this.lblCamera.Left = Utils.ScaleX(464);
								this.cmbCamera.Left = Utils.ScaleX(506);
								this.btnConfigVideo.Left = Utils.ScaleX(466);
								break;
							}
						}

						case 3:
						{
							this.m_btnStart2.Left = Utils.ScaleX(230);
							this.m_btnStart2.Width = Utils.ScaleX(130);
							this.m_btnStop2.Left = Utils.ScaleX(230);
							this.m_btnStop2.Width = Utils.ScaleX(130);
							this.btnPause.Left = Utils.ScaleX(370);
							this.btnContinue.Left = Utils.ScaleX(370);
							if (!this.m_visionEnabled)
							{
								this.gboxRun.Width = Utils.ScaleX(468);
								break;
							}
							else
							{
								this.gboxRun.Width = Utils.ScaleX(592);
								this.chkDisplayVideo.Left = Utils.ScaleX(466);
								this.lblCamera.Left = Utils.ScaleX(464);
								this.cmbCamera.Left = Utils.ScaleX(508);
								this.btnConfigVideo.Left = Utils.ScaleX(466);
								break;
							}
						}

						default:
						{
							this.m_btnStart2.Left = Utils.ScaleX(228);
							this.m_btnStart2.Width = Utils.ScaleX(120);
							this.m_btnStop2.Left = Utils.ScaleX(228);
							this.m_btnStop2.Width = Utils.ScaleX(120);
							this.btnPause.Left = Utils.ScaleX(352);
							this.btnContinue.Left = Utils.ScaleX(352);
							break;
						}
					}
					this.lblFunction.Visible = true;
					this.optForm.Visible = false;
					this.optFunction.Visible = false;
					break;
				}

				case CController.EControlDevice.TP3:
				{
					this.Text = CCaptions.GetCaption(4211);
					this.btnStart.Visible = false;
					this.btnStop.Visible = false;
					this.m_btnStart2.Text = CCaptions.GetCaption(644);
					this.m_btnStart2.Visible = true;
					this.m_btnStop2.Visible = true;
					this.m_btnStart2.Text = CCaptions.GetCaption(4210);
					this.m_btnStart2.Left = Utils.ScaleX(230);
					this.m_btnStart2.Width = Utils.ScaleX(108);
					this.m_btnStop2.Left = Utils.ScaleX(230);
					this.m_btnStop2.Width = Utils.ScaleX(108);
					this.btnPause.Left = Utils.ScaleX(348);
					this.btnContinue.Left = Utils.ScaleX(348);
					this.lblFunction.Enabled = false;
					this.cmbFunctions.Enabled = false;
					this.lblFunction.Visible = true;
					this.optForm.Visible = false;
					this.optFunction.Visible = false;
					break;
				}

				// On any other control device, the drop-down buttons, whose menus hold the
				// background start and stop choices, are shown only when background tasks are
				// allowed; otherwise the plain pair is shown.
				default:
				{
					this.m_btnStart2.Visible = !flag;
					this.m_btnStop2.Visible = !flag;
					this.btnStart.Visible = flag;
					this.btnStop.Visible = flag;
					if (ecCore.LangID != 3)
					{
						this.btnPause.Left = Utils.ScaleX(344);
						this.btnContinue.Left = Utils.ScaleX(344);
					}
					else
					{
						this.btnPause.Left = Utils.ScaleX(344);
						this.btnContinue.Left = Utils.ScaleX(344);
					}
					this.Text = CCaptions.GetCaption(147);
					if (!flag)
					{
						this.m_btnStart2.Text = CCaptions.GetCaption(30);
						this.m_btnStart2.Left = Utils.ScaleX(244);
						this.m_btnStart2.Width = Utils.ScaleX(80);
						this.m_btnStop2.Left = Utils.ScaleX(244);
						this.m_btnStop2.Width = Utils.ScaleX(80);
					}
					else
					{
						this.btnStart.Text = CCaptions.GetCaption(30);
						this.btnStart.Left = Utils.ScaleX(244);
						this.btnStart.Width = Utils.ScaleX(80);
						this.btnStop.Left = Utils.ScaleX(244);
						this.btnStop.Width = Utils.ScaleX(80);
					}
					this.lblFunction.Enabled = !this.AppMain.Controller.MonitorMode;
					this.cmbFunctions.Enabled = !this.AppMain.Controller.MonitorMode;
					// Without the GUI builder option, function mode is forced and the radio
					// buttons stay hidden. With it, Form is enabled only when forms exist outside
					// monitor mode, and it is chosen only when it is enabled and the ShowForms
					// preference is set.
					if (!this.AppMain.Options.IsOptionActive(EOptions.GUIBuilder))
					{
						this.lblFunction.Visible = true;
						this.optForm.Visible = false;
						this.optFunction.Visible = false;
						this.optFunction.Checked = true;
						break;
					}
					else
					{
						this.lblFunction.Visible = false;
						this.optForm.Visible = true;
						this.optFunction.Visible = true;
						this.optForm.Left = Utils.ScaleX(10);
						switch (ecCore.LangID)
						{
							case 1:
							{
								this.optFunction.Left = Utils.ScaleX(76);
								break;
							}

							case 3:
							{
								this.optFunction.Left = Utils.ScaleX(90);
								break;
							}

							default:
							{
								this.optFunction.Left = Utils.ScaleX(70);
								break;
							}
						}
						// Changing optForm.Checked raises optStart_CheckedChanged, which rebuilds
						// the function list for the new mode.
						this.optForm.Enabled = this.AppMain.GUIBuilder.GUI.Forms.Count > 0 && !this.AppMain.Controller.MonitorMode;
						if (!this.optForm.Enabled || !this.AppMain.Preferences.RunWindow.ShowForms)
						{
							this.optFunction.Checked = true;
						}
						else
						{
							this.optForm.Checked = true;
						}
						break;
					}
				}
			}
			// Runs after every width change above, because the minimum size is derived from the
			// group box width.
			this.UpdateMinimumSize();
			ecCore eCore = this.AppMain;
			bool enableStart;
			// Start is enabled only with an open project, outside monitor mode, and with no
			// session flag set.
			if (eCore.Project.IsOpen && !eCore.Controller.MonitorMode && 
                !this.m_remoteIOEnabled && !this.m_remoteEthernetEnabled && 
                !this.m_remoteRS232Enabled && !this.m_opEnabled && !this.m_tp3Enabled)
            {
				enableStart = true;
			}
			else
			{
				enableStart = false;
			}
			this.EnableStartButton(enableStart);
			bool enablePower = false;
			// Power and speed are enabled only when robots exist, no tasks or GUI form are
			// running, and the controller is in Program mode outside monitor mode.
			if (this.AppMain.Robots.Exist)
			{
				eCore = this.AppMain;
				CController controller = eCore.Controller;
				if (!controller.TasksRunning && !eCore.RunningGUI && 
                    controller.OperationMode == CController.EOperationMode.Program && !controller.MonitorMode)
                {
					enablePower = true;
				}
			}
			this.EnablePowerAndSpeedControls(enablePower);
			eCore = this.AppMain;
			// This comes after EnablePowerAndSpeedControls, so AlwaysLowPower still leaves the box
			// checked and disabled.
			if (eCore.Controller.AlwaysLowPower)
			{
				this.chkLowPower.Checked = true;
				this.chkLowPower.Enabled = false;
			}
			else
			{
				eCore.Controller.GetForceLowPower(ref forceLowPower);
				this.chkLowPower.Checked = forceLowPower;
			}
			decimal num9 = (decimal)this.AppMain.Controller.SpeedFactor;
			this.nudSpeedFactor.Value = num9;
		}

		/// <summary>
		/// EditCopy is enabled only when text is selected and the window is not minimized.
		/// </summary>
		public void UpdateEditMenu()
		{
			int num;
			if (!this.m_txtRun.TextSelected() || this.WindowState == System.Windows.Forms.FormWindowState.Minimized)
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			this.AppMain.EnableGUICommand("EditCopy", (byte)((num != 0 ? 1 : 0)) != 0);
		}

		/// <summary>
		/// Refills cmbFunctions with form names or function names and restores the previous
		/// selection by name, ignoring case. With no match, it falls back to the startup form or
		/// the first form, or to "main" for functions. The ShowForms preference is saved when the
		/// mode changes it, and the start menu captions are refreshed.
		/// </summary>
		public void UpdateFunctionList()
		{
			int num1 = -1;
			string empty;
			if (this.cmbFunctions.SelectedIndex >= 0)
			{
				empty = this.cmbFunctions.Text;
			}
			else
			{
				empty = "";
			}
			this.cmbFunctions.Items.Clear();
			// Cleared before the scan, so removing BGMain from the project turns the flag off; the
			// scan runs only when background tasks are allowed.
			this.m_bgMainExists = false;
			string[] functionNames = this.AppMain.Project.GetFunctionNames(false);
			int length = functionNames.Length;
			if (this.AppMain.Controller.AllowBGTasks)
			{
				for (int num2 = 0; num2 < length; num2++)
				{
					if (string.Compare(functionNames[num2], "BGMAIN", true) == 0)
					{
						this.m_bgMainExists = true;
					}
				}
			}
			// Form names are listed only with the GUI builder option active and Function not
			// checked; the same test picks the default below.
			if (this.AppMain.Options.IsOptionActive(EOptions.GUIBuilder) && !this.optFunction.Checked)
			{
				for (int num3 = 1; num3 <= this.AppMain.GUIBuilder.GUI.Forms.Count; num3++)
				{
					this.cmbFunctions.Items.Add(this.AppMain.GUIBuilder.GUI.get_Forms(num3).Name);
				}
			}
			else
			{
				for (int i = 0; i < length; i++)
				{
					this.cmbFunctions.Items.Add(functionNames[i]);
				}
			}
			bool showForms = this.AppMain.Preferences.RunWindow.ShowForms;
			if (empty.Length > 0)
			{
				for (int i = 0; i < this.cmbFunctions.Items.Count; i++)
				{
					if (string.Compare((string)this.cmbFunctions.Items[i], empty, true) == 0)
					{
						num1 = i;
						break;
					}
				}
			}
			if (this.AppMain.Options.IsOptionActive(EOptions.GUIBuilder) && !this.optFunction.Checked)
			{
				this.AppMain.Preferences.RunWindow.ShowForms = true;
				if (num1 == -1)
				{
					for (int i = 0; i < this.cmbFunctions.Items.Count; i++)
					{
						if (this.AppMain.GUIBuilder.GUI.Forms[(string)this.cmbFunctions.Items[i]].IsStartupForm)
						{
							num1 = i;
							break;
						}
					}
					if (num1 == -1 && this.AppMain.GUIBuilder.GUI.Forms.Count > 0)
					{
						num1 = 0;
					}
				}
			}
			else
			{
				this.AppMain.Preferences.RunWindow.ShowForms = false;
				// No break here, so the last item equal to "main" ignoring case is selected.
				if (num1 == -1)
				{
					for (int i = 0; i < this.cmbFunctions.Items.Count; i++)
					{
						if (string.Compare((string)this.cmbFunctions.Items[i], "main", true) == 0)
						{
							num1 = i;
						}
					}
				}
			}
			// ShowForms was read before being overwritten above, and the preferences are saved
			// only when it changed.
			CPreferences.CRunWindowPrefs cRunWindowPref = this.AppMain.Preferences.RunWindow;
			if (showForms != cRunWindowPref.ShowForms)
			{
				cRunWindowPref.Save();
			}
			if (num1 >= 0)
			{
				this.cmbFunctions.SelectedIndex = num1;
			}
			// In form mode, the AsBG start choice is hidden and the other two get form captions.
			if (!this.optForm.Checked)
			{
				this.m_startButtonPopupMenu.Tools["StartSelectedAndBG"].SharedProps.Caption = CCaptions.GetCaption(3382);
				this.m_startButtonPopupMenu.Tools["StartSelectedAsNormal"].SharedProps.Caption = CCaptions.GetCaption(3383);
				this.m_startButtonPopupMenu.Tools["StartSelectedAsBG"].SharedProps.Visible = true;
			}
			else
			{
				this.m_startButtonPopupMenu.Tools["StartSelectedAndBG"].SharedProps.Caption = 
                    CCaptions.GetCaption(3387);
				this.m_startButtonPopupMenu.Tools["StartSelectedAsNormal"].SharedProps.Caption = 
                    CCaptions.GetCaption(3388);
				this.m_startButtonPopupMenu.Tools["StartSelectedAsBG"].SharedProps.Visible = false;
			}
			// The AndBG choice is enabled only when BGMain exists; UpdateStartButtonMenu
			// overwrites this on the next click or drop-down.
			this.m_startButtonPopupMenu.Tools["StartSelectedAndBG"].SharedProps.Enabled = this.m_bgMainExists;
			this.m_stopButtonPopupMenu.Tools["StopAll"].SharedProps.Enabled = true;
		}

		/// <summary>
		/// Applies the run window font only to the editor currently in m_txtRun; with LangID 1, the
		/// character set is set to 128.
		/// </summary>
		public void UpdatePreferences()
		{
			this.m_txtRun.FontName = this.AppMain.Preferences.RunWindow.Font.Name;
			this.m_txtRun.FontSize = (int)this.AppMain.Preferences.RunWindow.Font.Size;
			this.m_txtRun.FontBold = this.AppMain.Preferences.RunWindow.Font.Bold;
			if (ecCore.LangID == 1)
			{
				this.m_txtRun.FontCharSet = 128;
			}
			this.m_txtRun.Refresh();
		}

		/// <summary>
		/// Shows the video configuration dialog modally for one display; displayNum is 0 from
		/// Configure, or a display's Tag of 1 to 6 from a double-click. Afterwards, visibility is
		/// recomputed from m_numOfDisplays and the grid is laid out again.
		/// </summary>
		private void ConfigVideoDisplays(int displayNum)
		{
			frmRunConfigVideo configForm = new frmRunConfigVideo(this.AppMain);
			configForm.DisplayForm = this;
			configForm.CurrDisplayNum = displayNum;
			configForm.ShowDialog();

			for (int i = 0; i < m_videoDisplays.Length; i++)
			{
				bool flag = i < m_numOfDisplays;
				m_videoDisplays[i].Visible = flag;
			}

			splitContainer1_Panel1_Resize(this, null);
		}

		/// <summary>
		/// Power and speed controls are enabled only when the caller asks and robots exist.
		/// </summary>
		private void EnablePowerAndSpeedControls([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool enable)
		{
			bool flag;
			if (!enable || !this.AppMain.Robots.Exist)
			{
				flag = false;
			}
			else
			{
				flag = true;
			}
			this.chkLowPower.Enabled = (byte)((flag ? 1 : 0)) != 0;
			this.lblSpeedFactor.Enabled = (byte)((flag ? 1 : 0)) != 0;
			this.nudSpeedFactor.Enabled = (byte)((flag ? 1 : 0)) != 0;
			this.lblPercent.Enabled = (byte)((flag ? 1 : 0)) != 0;
		}

		/// <summary>
		/// The project must already be built, or it must build now and then either ConfirmStart is
		/// set or the user does not answer No to caption 641. The function start command is then
		/// resolved, the user may be asked to confirm, E-stop and safeguard are checked, and a
		/// RunStart command is queued rather than started here.
		/// </summary>
		private void btnStartProcessClick()
		{
			int num;
			string str;
			string runParams = null;
			CGuiCmdQue queCmd;
			CVisionGuide visionGuide;
			CProject project = this.AppMain.Project;
			if (project.BuildComplete || (project.Build(false) && 
                (this.AppMain.Preferences.RunWindow.ConfirmStart || 
                 Utils.AskYesNo(CCaptions.GetCaption(641)) != System.Windows.Forms.DialogResult.No)))
            {
				visionGuide = this.AppMain.VisionGuide;
				if (visionGuide.Enabled)
				{
					visionGuide.ConnectNetworkCameras();
				}
				// The command is resolved only in function mode or with the GUI builder disabled;
				// in form mode, Start uses the combo text directly.
				if (!this.AppMain.GUIBuilder.Enabled || this.optFunction.Checked)
				{
					string text = this.cmbFunctions.Text;
					this.m_isMainFunction = false;
					num = 0;
					// Scans MainFunctionNames ignoring case and keeps the first matching index.
					if (0 < this.AppMain.MainFunctionNames.Length)
					{
						do
						{
							if (string.Compare(text, this.AppMain.MainFunctionNames[num], true) == 0)
							{
								this.m_isMainFunction = true;
								this.m_mainFuncIndex = num;
								break;
							}
							num++;
						}
						while (num < this.AppMain.MainFunctionNames.Length);
					}
					// When the parser reports parameters, frmRunParams is shown with the name and
					// parameter text. Cancelling it aborts the start, and otherwise the command is
					// the name followed directly by the text the dialog returns.
					if (!this.m_isMainFunction)
					{
						str = this.AppMain.Parser.GetFuncParams(text);
						if (str.Length > 0)
						{
							str = string.Concat(string.Concat(text, " "), str);
							if (!frmRunParams.GetRunParams(this.AppMain, str, ref runParams))
							{
								return;
							}
							this.m_startCommand = string.Concat(text, runParams);
						}
						else
						{
							this.m_startCommand = text;
						}
					}
				}
				ecCore eCore = this.AppMain;
				// The second confirmation (caption 149) is asked only with ConfirmStart set and
				// the PC as control device.
				if (!eCore.Preferences.RunWindow.ConfirmStart || eCore.Controller.ControlDevice != CController.EControlDevice.PC || 
                    Utils.AskYesNo(CCaptions.GetCaption(149)) != 
                    System.Windows.Forms.DialogResult.No)
                {
					// Both checks must return 0 before anything is sent to the controller.
					if (this.AppMain.Controller.CheckEstopAndReset(639) == 0 && this.AppMain.Controller.CheckSafeguard(640) == 0)
					{
						this.AppMain.Project.Breakpoints.SendToController();
						Utils.SetCursor(Cursors.WaitCursor);
						eCore = this.AppMain;
						// Output is cleared only when no tasks are running, so text from a run
						// that is still going is kept.
						if (eCore.Preferences.RunWindow.ClearOnStart && !eCore.Controller.TasksRunning)
						{
							this.ClearText();
						}
						this.AppMain.VisionGuide.CancelShowModel();
						// Pending window messages are processed before the command is queued.
						Utils.MyDoEvents();
						CGuiCmdQue cGuiCmdQue = this.AppMain.CmdQue;
						queCmd = new CGuiCmdQue();
						queCmd.Command = CGuiCmdQue.EGuiCmds.RunStart;
						cGuiCmdQue.AddQueCmd(queCmd);
					}
				}
			}
		}

		/// <summary>
		/// Disables Start, Pause and Continue first. The stop type follows m_stopMode on the PC and
		/// is StopAll for the listed session devices. A pending input prompt is cancelled. A GUI
		/// form with no running tasks is ended locally, without a controller call.
		/// </summary>
		private void btnStopProcessClick()
		{
			CController controller;
			CController.EControlDevice controlDevice;
			CController.EStopType eStopType = CController.EStopType.StopAll;
			Utils.SetCursor(Cursors.WaitCursor);
			this.m_stopButtonPressed = true;
			this.EnableStartButton(false);
			this.btnPause.Enabled = false;
			this.btnContinue.Enabled = false;
			controller = this.AppMain.Controller;
			controlDevice = controller.ControlDevice;
			if (controlDevice == CController.EControlDevice.PC)
			{
				ERunStopMode eRunStopMode = this.m_stopMode;
				if (eRunStopMode == ERunStopMode.StopAll)
				{
					eStopType = CController.EStopType.StopAll;
				}
				else if (eRunStopMode == ERunStopMode.StopNormal)
				{
					eStopType = CController.EStopType.StopNormal;
				}
			}
			else if (controlDevice == CController.EControlDevice.RemoteIO || controlDevice == CController.EControlDevice.OP || 
                controlDevice == CController.EControlDevice.RemoteEthernet || 
                controlDevice == CController.EControlDevice.RemoteRS232 || controlDevice == CController.EControlDevice.TP3)
            {
				eStopType = CController.EStopType.StopAll;
			}
			this.m_processingInput = false;
			this.EnableStopButton(false);
			ecCore appMain = this.AppMain;
			if (appMain.RunningGUI && !appMain.Controller.TasksRunning)
			{
				this.ProcessStop();
				return;
			}
			// For sessions or a GUI form, ProcessStop runs at once when no tasks remain or
			// background tasks are still running; in the other cases the stop-related controller
			// events are left to call it through ProcessControllerEvent.
			appMain.Controller.StopAllTasks(eStopType);
			if (this.RemoteEnabled || this.m_opEnabled || this.m_tp3Enabled || this.AppMain.RunningGUI)
			{
				CController cController = this.AppMain.Controller;
				if (!cController.TasksRunning || cController.BGTasksRunning)
				{
					this.ProcessStop();
				}
			}
		}

		/// <summary>
		/// Acts on the visible pair only, so the hidden pair keeps its old state until the layout
		/// switches.
		/// </summary>
		private void EnableStartButton([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool enable)
		{
			if (this.btnStart.Visible)
			{
				this.btnStart.Enabled = enable;
				return;
			}
			else
			{
				this.m_btnStart2.Enabled = enable;
				return;
			}
		}

		private void EnableStopButton([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool enable)
		{
			if (this.btnStop.Visible)
			{
				this.btnStop.Enabled = enable;
				return;
			}
			else
			{
				this.m_btnStop2.Enabled = enable;
				return;
			}
		}

		private void SetMenuItemCheckState(string itemName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool state)
		{
		}

		/// <summary>
		/// Minimum width is the group box width, plus twice its left margin, plus the frame width
		/// (Width minus client width); the height is fixed at 300. For example, a 550 group box at
		/// left 4 with a 16-pixel frame gives 550 + 8 + 16 = 574.
		/// </summary>
		private void UpdateMinimumSize()
		{
			Size minimumSize;
			int left;
			Rectangle clientRectangle = this.ClientRectangle;
			int num = this.Width - clientRectangle.Width;
			left = this.gboxRun.Left * 2;
			minimumSize = new System.Drawing.Size(this.gboxRun.Width + left + num, 300);
			base.MinimumSize = minimumSize;
		}

		/// <summary>
		/// All three start choices begin enabled. With background tasks allowed, selecting BGMain
		/// disables AndBG and AsNormal and leaves AsBG enabled only while BGMain is not running; a
		/// running BGMain also disables AndBG. m_startMode becomes the first enabled choice in the
		/// order AndBG, AsNormal, AsBG. For example, with BGMain selected and running, all three
		/// are off and the mode is AsBG.
		/// </summary>
		private void UpdateStartButtonMenu()
		{
			bool flag;
			bool flag1;
			bool flag2;
			bool bgTaskRunning = this.AppMain.Controller.BGMainRunning;
			flag = true;
			flag2 = true;
			flag1 = true;
            if (this.AppMain.Controller.AllowBGTasks)
            {
                if (string.Compare(this.cmbFunctions.Text, "BGMain", true) == 0)
                {
                    flag = false;
                    flag1 = false;
                    flag2 = (byte)((!bgTaskRunning ? 1 : 0)) != 0;
                }
                if (bgTaskRunning)
                {
                    flag = false;
                }
            }
			this.m_startButtonPopupMenu.Tools["StartSelectedAndBG"].SharedProps.Enabled = flag;
			this.m_startButtonPopupMenu.Tools["StartSelectedAsNormal"].SharedProps.Enabled = flag1;
			this.m_startButtonPopupMenu.Tools["StartSelectedAsBG"].SharedProps.Enabled = flag2;
			if (flag)
			{
				this.m_startMode = ERunStartMode.SelectedAndBG;
				return;
			}
			else if (flag1)
			{
				this.m_startMode = ERunStartMode.SelectedAsNormal;
				return;
			}
			else
			{
				this.m_startMode = ERunStartMode.SelectedAsBG;
				return;
			}
		}

		/// <summary>
		/// StopNormal is enabled only while normal tasks run, and the mode resets to StopAll, so a
		/// plain Stop click stops everything.
		/// </summary>
		private void UpdateStopButtonMenu()
		{
			this.m_stopButtonPopupMenu.Tools["StopNormal"].SharedProps.Enabled = this.AppMain.Controller.NormalTasksRunning;
			this.m_stopMode = ERunStopMode.StopAll;
		}

		/// <summary>
		/// Sets the load flags and the default editor, creates the plain buttons, popup menus and
		/// six video displays, configures both editors, applies language tweaks and scaling, then
		/// loads settings, controls and the function list in that order. m_loaded is set only at
		/// the end, so the move, resize and grid handlers ignore everything that happens during
		/// load.
		/// </summary>
		private void frmRun_Load(object sender, System.EventArgs e)
		{
			m_isOpen = true;
			m_loading = true;
			m_numOfDisplays = 1;
			m_txtRun = txtRunNoVision;
			m_helpID = EHelpID.RunRunWindow;
			CCaptions.LoadCaptions(Controls);
			btnStart.Text = CCaptions.GetCaption(30);
			btnStop.Text = CCaptions.GetCaption(31);
			lblCamera.Enabled = false;
			cmbCamera.Enabled = false;
			btnConfigVideo.Enabled = false;
			// The plain buttons copy the drop-down buttons' place, size and text and share their
			// click handlers; Stop starts disabled.
			m_btnStart2 = new ecButton();
			m_btnStart2.Visible = false;
			m_btnStart2.Location = btnStart.Location;
			m_btnStart2.Size = btnStart.Size;
			m_btnStart2.Text = btnStart.Text;
			m_btnStart2.Parent = btnStart.Parent;
			m_btnStart2.Click += new System.EventHandler(btnStart_Click);
			m_btnStop2 = new ecButton();
			m_btnStop2.Visible = false;
			m_btnStop2.Location = btnStop.Location;
			m_btnStop2.Size = btnStop.Size;
			m_btnStop2.Text = btnStop.Text;
			m_btnStop2.Parent = btnStop.Parent;
			m_btnStop2.Click += new System.EventHandler(btnStop_Click);
			m_btnStop2.Enabled = false;
			// Each button tool is added both to its popup menu and to the manager's Tools;
			// tbarMgr_ToolClick tells them apart by these keys.
			m_tbarMgr = new UltraToolbarsManager();
			m_tbarMgr.ToolClick += new ToolClickEventHandler(tbarMgr_ToolClick);
			m_tbarMgr.BeforeToolDropdown += new BeforeToolDropdownEventHandler(tbarMgr_BeforeToolDropdown);
			m_tbarMgr.OptionSets.Add(true, "StartMenuOptions");
			OptionSet item = m_tbarMgr.OptionSets["StartMenuOptions"];
			m_tbarMgr.OptionSets.Add(true, "StopMenuOptions");
			OptionSet item1 = m_tbarMgr.OptionSets["StopMenuOptions"];
			m_startButtonPopupMenu = new PopupMenuTool("StartButtonMenu");
			m_stopButtonPopupMenu = new PopupMenuTool("StopButtonMenu");
			ButtonTool buttonTool = new ButtonTool("StartSelectedAndBG");
			buttonTool.SharedProps.Caption = CCaptions.GetCaption(3382);
			m_startButtonPopupMenu.Tools.Add(buttonTool);
			m_tbarMgr.Tools.Add(buttonTool);
			ButtonTool buttonTool1 = new ButtonTool("StartSelectedAsNormal");
			buttonTool1.SharedProps.Caption = CCaptions.GetCaption(3383);
			m_startButtonPopupMenu.Tools.Add(buttonTool1);
			m_tbarMgr.Tools.Add(buttonTool1);
			ButtonTool buttonTool2 = new ButtonTool("StartSelectedAsBG");
			buttonTool2.SharedProps.Caption = CCaptions.GetCaption(3384);
			m_startButtonPopupMenu.Tools.Add(buttonTool2);
			m_tbarMgr.Tools.Add(buttonTool2);
			ButtonTool buttonTool3 = new ButtonTool("StopAll");
			buttonTool3.SharedProps.Caption = CCaptions.GetCaption(3385);
			m_stopButtonPopupMenu.Tools.Add(buttonTool3);
			m_tbarMgr.Tools.Add(buttonTool3);
			ButtonTool buttonTool4 = new ButtonTool("StopNormal");
			buttonTool4.SharedProps.Caption = CCaptions.GetCaption(3386);
			m_stopButtonPopupMenu.Tools.Add(buttonTool4);
			m_tbarMgr.Tools.Add(buttonTool4);
			m_tbarMgr.Tools.Add(m_startButtonPopupMenu);
			m_tbarMgr.Tools.Add(m_stopButtonPopupMenu);
			m_startMode = ERunStartMode.SelectedAndBG;
			m_stopMode = ERunStopMode.StopAll;
			btnStart.PopupItem = m_startButtonPopupMenu;
			btnStop.PopupItem = m_stopButtonPopupMenu;
			// Element 0 reuses the designer's picVision and the other five are new. Tag holds 1 to
			// 6 for picVision_DoubleClick, and each display is registered with the vision system's
			// VideoDisplays, from which frmRun_FormClosed removes it by ID.
			m_videoDisplays = new ctlVideoDisplay[6];
			for (int i = 0; i < 6; i++)
			{
				ctlVideoDisplay videoDisplay;
				if (i == 0)
				{
					videoDisplay = picVision;
				}
				else
				{
					videoDisplay = new ctlVideoDisplay();
				}
				m_videoDisplays[i] = videoDisplay;
				videoDisplay.Vision = AppMain.VisionGuide.Vision;
				videoDisplay.Parent = splitContainer1.Panel1;
				videoDisplay.Visible = false;
				videoDisplay.BorderStyle = BorderStyle.FixedSingle;
				videoDisplay.ControlPanelVisible = true;
				int num1 = i + 1;
				videoDisplay.Tag = num1;
				videoDisplay.DoubleClick += new System.EventHandler(picVision_DoubleClick);
				AppMain.VisionGuide.Vision.VideoDisplays.Add(videoDisplay);
				videoDisplay.RuntimeGraphicsOnly = true;
				videoDisplay.GraphicsEnabled = true;
			}
			// Both drop-down buttons get the XP command button style except on Vista and Windows
			// 7.
			if (ecCore.OperatingSystem != EOperatingSystem.WindowsVista && ecCore.OperatingSystem != EOperatingSystem.Windows7)
			{
				btnStart.ButtonStyle = UIElementButtonStyle.WindowsXPCommandButton;
				btnStop.ButtonStyle = UIElementButtonStyle.WindowsXPCommandButton;
			}
			txtRunNoVision.MarginIndicator = false;
			txtRunNoVision.UndoEnabled = false;
			txtRunNoVision.FunctionSeparators = false;
			// Both editors are capped at 2000 lines and start read-only; EnableInput unlocks only
			// the active one.
			txtRunNoVision.MaxLineCount = 2000;
			txtRunNoVision.ReadOnly = true;
			txtRunNoVision.FontName = AppMain.Preferences.RunWindow.Font.Name;
			txtRunNoVision.FontSize = (int)AppMain.Preferences.RunWindow.Font.Size;
			txtRunNoVision.FontBold = AppMain.Preferences.RunWindow.Font.Bold;
			txtRunNoVision.BorderStyle = 1;
			txtRunVision.MarginIndicator = false;
			txtRunVision.UndoEnabled = false;
			txtRunVision.FunctionSeparators = false;
			txtRunVision.MaxLineCount = 2000;
			txtRunVision.ReadOnly = true;
			txtRunVision.FontName = AppMain.Preferences.RunWindow.Font.Name;
			txtRunVision.FontSize = (int)AppMain.Preferences.RunWindow.Font.Size;
			txtRunVision.FontBold = AppMain.Preferences.RunWindow.Font.Bold;
			// These pixel values are unscaled and are scaled by Utils.MyPerformScaling below.
			switch (ecCore.LangID)
			{
				case 2:
				{
					cmbCamera.Width = 68;
					break;
				}

				case 3:
				{
					chkLowPower.AutoSize = false;
					chkLowPower.Height = 32;
					chkLowPower.Top = 58;
					lblSpeedFactor.AutoSize = false;
					lblSpeedFactor.Height = 32;
					lblSpeedFactor.Top = 60;
					lblSpeedFactor.Left = 104;
					lblSpeedFactor.Width = 70;
					nudSpeedFactor.Top = 66;
					lblPercent.Top = 70;
					cmbCamera.Width = 70;
					break;
				}

				case 1:
				{
					lblSpeedFactor.Left = 104;
					nudSpeedFactor.Left = 174;
					lblPercent.Left = 218;
					cmbFunctions.Width = 220;
					chkDisplayVideo.Left = 440;
					btnConfigVideo.Left = 440;
					lblCamera.Left = 440;
					cmbCamera.Left = 474;
					break;
				}
			}
			splitContainer1.Panel1MinSize = 200;
			splitContainer1.Panel2MinSize = 200;
			cmbFunctions.Sorted = true;
			AcceptButton = btnStart;
			Utils.MyPerformScaling(this);
			// LoadWorkspaceSettings must come before UpdateControls, which reads
			// m_showCameraDropdown and the display count, and UpdateFunctionList needs the popup
			// menus built above.
			LoadWorkspaceSettings();
			UpdateControls();
			UpdateFunctionList();
			// If tasks were already running when the window opened, the running state is applied
			// straight away.
			if (AppMain.Controller.TasksRunning)
			{
				ProcessStart();
			}
			frmRun_Resize(this, null);
			m_loading = false;
			m_loaded = true;
			// The grid calls during LoadWorkspaceSettings returned at once because m_loaded was
			// still false, so the first real layout happens here.
			splitContainer1_Panel1_Resize(this, null);
		}

		/// <summary>
		/// Releases any session, removes every display from the vision system by ID, and tells
		/// RunWindow the window has closed.
		/// </summary>
		private void frmRun_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			DisableRemote();

			ctlVideoDisplay[] ctlVideoDisplayArray = m_videoDisplays;
			for (int i = 0; i < ctlVideoDisplayArray.Length; i++)
			{
				ctlVideoDisplay ctlVideoDisplay1 = ctlVideoDisplayArray[i];
				AppMain.VisionGuide.Vision.VideoDisplays.Remove(ctlVideoDisplay1.ID);
			}
			RunWindow.SetClosed();
		}

		/// <summary>
		/// Enables FileClose and disables the save, restore and rename commands. Focus goes to the
		/// editor on the first activation, and video resumes when it is shown.
		/// </summary>
		private void frmRun_Activated(System.Object sender, System.EventArgs e)
		{
			if (!Disposing)
			{
				AppMain.EnableGUICommand("FileClose", true);
				AppMain.EnableGUICommand("FileSave", false);
				AppMain.EnableGUICommand("FileRestore", false);
				AppMain.EnableGUICommand("FileRename", false);
				if (!m_activated)
				{
					m_activated = true;
					m_txtRun.Focus();
				}
				UpdateEditMenu();
				if (chkDisplayVideo.Checked)
				{
					EnableVideo(true);
				}
			}
		}

		private void frmRun_Deactivate(System.Object sender, System.EventArgs e)
		{
			if (!Disposing)
			{
				AppMain.EnableGUICommand("FileClose", false);
				AppMain.EnableGUICommand("EditCopy", false);
				m_activated = false;
			}
		}

		/// <summary>
		/// The start menu state is refreshed first, so a plain click uses the mode of the first
		/// enabled choice.
		/// </summary>
		private void btnStart_Click(System.Object sender, System.EventArgs e)
		{
			UpdateStartButtonMenu();
			btnStartProcessClick();
		}

		private void txtRun_KeyUpEvent(System.Object sender, AxProgEdit70._DProgeditEvents_KeyUpEvent e)
		{
			UpdateEditMenu();
		}

		private void txtRun_MouseUpEvent(System.Object sender, AxProgEdit70._DProgeditEvents_MouseUpEvent e)
		{
			UpdateEditMenu();
		}

		/// <summary>
		/// GetErrorInfo with -1 reads the info stored on the current line by AppendErrorText. A
		/// non-zero error with a line above 0 opens the program file whose name matches exactly and
		/// puts the caret at that line in column 1 of its first editor.
		/// </summary>
		private void txtRun_DblClick(System.Object sender, System.EventArgs e)
		{
			int num2 = 0;
			int num1 = 0;
			string str = null;
			m_txtRun.GetErrorInfo(-1, ref num1, ref num2, ref str);
			if (num1 != 0 && num2 > 0)
			{
				foreach (CProgramFile item in AppMain.Project.ProgramFiles)
				{
					if (item.FileName == str)
					{
						item.Open();
						item.m_frmEditors[0].txtEdit.Focus();
						item.m_frmEditors[0].txtEdit.SetCurrLineCol(num2, 1);
						item.m_frmEditors[0].txtEdit.CaretToMiddle();
						break;
					}
				}
			}
		}

		private void btnStop_Click(System.Object sender, System.EventArgs e)
		{
			UpdateStopButtonMenu();
			btnStopProcessClick();
		}

		/// <summary>
		/// On success, only Pause is disabled; Continue is re-enabled by controller events.
		/// </summary>
		private void btnPause_Click(System.Object sender, System.EventArgs e)
		{
			int num;
			num = AppMain.Controller.Pause();
			if (num == 0)
			{
				btnPause.Enabled = false;
			}
			else
			{
				Utils.MsgBox(AppMain.Controller.MakeErrMsg(num));
			}
		}

		/// <summary>
		/// When recovery is required and not automatic, the recover dialog is shown, and Cancel
		/// aborts the continue.
		/// </summary>
		private void btnContinue_Click(System.Object sender, System.EventArgs e)
		{
			int num;
			CController controller;
			ecCore eCore = AppMain;
			controller = eCore.Controller;
			if (controller.AutoRecover || !controller.RecoverRequired || new frmRecover(eCore).ShowDialog() != DialogResult.Cancel)
			{
				num = AppMain.Controller.Continue();
				if (num == 0)
				{
					btnContinue.Enabled = false;
				}
				else
				{
					Utils.MsgBox(AppMain.Controller.MakeErrMsg(num));
				}
			}
		}

		/// <summary>
		/// Skipped during load, so setting the box from the controller there does not write the
		/// same value back.
		/// </summary>
		private void chkLowPower_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			byte num;
			if (!m_loading)
			{
				if (!chkLowPower.Checked)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				AppMain.Controller.SetForceLowPower((byte)((num != 0 ? 1 : 0)) != 0);
			}
		}

		private void nudSpeedFactor_ValueChanged(System.Object sender, System.EventArgs e)
		{
			if (!m_loading)
			{
				decimal value = nudSpeedFactor.Value;
				// The cast drops any fraction; with no decimal places, the value is always whole.
				AppMain.Controller.SpeedFactor = (int) value;
			}
		}

		/// <summary>
		/// Close is blocked, with a message, while a remote I/O or Ethernet session or TP3 is
		/// active, and also while PC tasks run unless the app was started through the API; none of
		/// this applies on system shutdown, when disconnected or in monitor mode. The window state
		/// is saved and m_isOpen cleared on every call.
		/// </summary>
		private void frmRun_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (!ecCore.ShutdownBySystem && AppMain.Controller.IsConnected && !AppMain.Controller.MonitorMode)
			{
				if (!m_remoteIOEnabled && !m_remoteEthernetEnabled)
				{
					if (m_tp3Enabled)
					{
						Utils.MsgBox(CCaptions.GetCaption(4212));
						e.Cancel = true;
					}
				}
				else
				{
					Utils.MsgBox(CCaptions.GetCaption(403));
					e.Cancel = true;
				}
				CController cController;
				ecCore eCore = AppMain;
				cController = eCore.Controller;
				if (cController.ControlDevice == CController.EControlDevice.PC && 
                    cController.TasksRunning && eCore.StartMode != EStartMode.API)
                {
					Utils.MsgBox(CCaptions.GetCaption(406));
					e.Cancel = true;
				}
			}
			AppMain.Project.RunWindow.Window.WinState = WindowState;
			m_isOpen = false;
		}

		/// <summary>
		/// Bounds are stored only after load and in the Normal state, so minimized or maximized
		/// sizes are not saved.
		/// </summary>
		private void frmRun_Move(System.Object sender, System.EventArgs e)
		{
			if (m_loaded && WindowState == System.Windows.Forms.FormWindowState.Normal)
			{
				AppMain.Project.RunWindow.Window.Left = Left;
				AppMain.Project.RunWindow.Window.Top = Top;
				AppMain.Project.RunWindow.Window.Width = Width;
				AppMain.Project.RunWindow.Window.Height = Height;
			}
		}

		private void frmRun_Resize(System.Object sender, System.EventArgs e)
		{
			if (m_loaded && WindowState == System.Windows.Forms.FormWindowState.Normal)
			{
				AppMain.Project.RunWindow.Window.Width = Width;
				AppMain.Project.RunWindow.Window.Height = Height;
			}
		}

		/// <summary>
		/// Cancelling keeps focus in the box for values above 100.
		/// </summary>
		private void nudSpeedFactor_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			int intValue = (int) nudSpeedFactor.Value;
			if (intValue > 100)
			{
				e.Cancel = true;
			}
		}

		private void gboxRun_Enter(System.Object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// KeyPreview lets the form see keys first. Outside monitor and test mode, Ctrl+C
		/// (character 3) stops, when the PC is the control device or the controller is in program
		/// mode. Enter while input is pending sends the current line.
		/// </summary>
		private void frmRun_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			string line;
			if (!AppMain.Controller.MonitorMode && !AppMain.Controller.TestMode)
			{
				if (e.KeyChar == '\u0003' && 
                    (AppMain.Controller.ControlDevice == CController.EControlDevice.PC || AppMain.Controller.ProgramMode))
                {
					btnStop_Click(sender, null);
					e.Handled = true;
				}
				else if (m_processingInput && e.KeyChar == '\r')
				{
					// Only the text after the last "?" is sent, so a line "Value?42" sends "42"; a
					// line without "?" is sent whole.
					line = m_txtRun.GetLine(-1);
					if (line.Length > 0)
					{
						int num = line.LastIndexOf("?");
						if (num >= 0)
						{
							line = line.Substring(num + 1);
						}
					}
					AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.SendUserInput, m_inputTaskID, line);
					m_processingInput = false;
					// Restores the Start button as the Enter target and makes the editor read-only
					// again.
					AcceptButton = btnStart;
					m_txtRun.ReadOnly = true;
					m_txtRun.AppendText("\r\n");
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// The choice is saved to preferences at once. The text moves to the editor about to be
		/// shown, m_txtRun is switched, and the video is enabled or suspended to match. The minimum
		/// size is updated because the layout changed.
		/// </summary>
		private void chkDisplayVideo_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			AppMain.Preferences.RunWindow.DisplayVision = chkDisplayVideo.Checked;
			AppMain.Preferences.RunWindow.Save();
			bool enable = chkDisplayVideo.Checked;
			picVision.Visible = enable;
			if (enable)
			{
				btnConfigVideo.Enabled = true;
				lblCamera.Enabled = true;
				cmbCamera.Enabled = true;
				panVision.Visible = true;
				panNoVision.Visible = false;
				txtRunVision.Text = txtRunNoVision.Text;
				m_txtRun = txtRunVision;
				AppMain.VisionGuide.Vision.UpdateImageSizeDisplay = true;
			}
			else
			{
				btnConfigVideo.Enabled = false;
				lblCamera.Enabled = false;
				cmbCamera.Enabled = false;
				panNoVision.Visible = true;
				panVision.Visible = false;
				txtRunNoVision.Text = txtRunVision.Text;
				m_txtRun = txtRunNoVision;
			}
			frmRun_Resize(sender, e);
			EnableVideo(enable);
			UpdateMinimumSize();
		}

		/// <summary>
		/// The choice goes to the first display and to the saved workspace camera, and live view is
		/// started.
		/// </summary>
		private void cmbCamera_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			SListItem item = (SListItem)this.cmbCamera.SelectedItem;
			m_videoDisplays[0].Camera = item.Value;
			AppMain.Project.RunWindow.Displays[0].Camera = item.Value;
			m_videoDisplays[0].ShowLive = true;
		}

		private void optStart_CheckedChanged(System.Object sender, System.EventArgs e)
		{
            UpdateFunctionList();
		}

		/// <summary>
		/// Each start or stop menu key sets its mode and runs the same path as the button.
		/// </summary>
		private void tbarMgr_ToolClick(Object sender, ToolClickEventArgs e)
		{
			if (string.Compare(e.Tool.Key, "StartSelectedAndBG") == 0)
			{
				m_startMode = ERunStartMode.SelectedAndBG;
				btnStartProcessClick();
				return;
			}
			else if (string.Compare(e.Tool.Key, "StartSelectedAsNormal") == 0)
			{
				m_startMode = ERunStartMode.SelectedAsNormal;
				btnStartProcessClick();
				return;
			}
			else if (string.Compare(e.Tool.Key, "StartSelectedAsBG") == 0)
			{
				m_startMode = ERunStartMode.SelectedAsBG;
				btnStartProcessClick();
				return;
			}
			else if (string.Compare(e.Tool.Key, "StopAll") == 0)
			{
				m_stopMode = ERunStopMode.StopAll;
				btnStopProcessClick();
				return;
			}
			else if (string.Compare(e.Tool.Key, "StopNormal") == 0)
			{
				m_stopMode = ERunStopMode.StopNormal;
				btnStopProcessClick();
				return;
			}
		}

		/// <summary>
		/// Menu enable states and default modes are recomputed just before a menu opens.
		/// </summary>
		private void tbarMgr_BeforeToolDropdown(Object sender, BeforeToolDropdownEventArgs e)
		{
			if (string.Compare(e.Tool.Key, "StartButtonMenu") == 0)
			{
				UpdateStartButtonMenu();
				return;
			}
			else if (string.Compare(e.Tool.Key, "StopButtonMenu") == 0)
			{
				UpdateStopButtonMenu();
				return;
			}
		}

		/// <summary>
		/// Lays the displays out in a grid in Panel1, keeping a 4:3 picture area plus the control
		/// panel height. Fewer than four displays form one row; four or more form two rows of
		/// count/2. Each cell is the panel width divided by the number of columns. When the rows
		/// would be taller than the panel, the height is fitted to the panel and the width
		/// recomputed.
		/// </summary>
		private void splitContainer1_Panel1_Resize(Object sender, System.EventArgs e)
		{
			if (m_loaded)
			{
				int width;
				int left;
				int width1;
				int num2;
				int num3 = m_numOfDisplays;
				int height;
				if (num3 < 4)
				{
					height = 1;
					width1 = num3;
				}
				else
				{
					height = 2;
					width1 = num3 / 2;
				}
				int scaleHeight = picVision.ControlPanelHeight;
				int width2 = splitContainer1.Panel1.Width / width1;
				// Dividing by -4/3 and subtracting adds three quarters of the width. For example,
				// a 200-wide cell with a 40-pixel control panel is 40 + 150 = 190 high.
				int scaleHeight1 = scaleHeight - (int)(width2 / -1.3333333333333333);
				// For example, six displays in a 600 by 300 panel: each cell is 200 wide and 190
				// high, and two rows need 380, so the height becomes 150 and the width (150 - 40)
				// * 4/3 = 146.
				if (scaleHeight1 * height > splitContainer1.Panel1.Height)
				{
					scaleHeight1 = splitContainer1.Panel1.Height / height;
					width2 = (int)((scaleHeight1 - scaleHeight) * 1.3333333333333333);
				}
				// Cells are filled row by row, left to right, in array order.
				num2 = 0;
				if (0 < height)
				{
					left = 0;
					int num5 = height;
					do
					{
						if (0 < width1)
						{
							int num6 = 0;
							width = width1;
							do
							{
								Point point = new System.Drawing.Point(num6, left);
								m_videoDisplays[num2].Location = point;
								Size size = new System.Drawing.Size(width2, scaleHeight1);
								m_videoDisplays[num2].Size = size;
								num2 = num2 + 1;
								num6 = num6 + width2;
								width = width - 1;
							}
							while (width != 0);
						}
						left = scaleHeight1 + left;
						num5 = num5 - 1;
					}
					while (num5 != 0);
				}
				// The splitter is saved only in the Normal state.
				if (m_loaded && WindowState == System.Windows.Forms.FormWindowState.Normal)
				{
					AppMain.Project.RunWindow.SplitterDistance = splitContainer1.SplitterDistance;
				}
			}
		}

		private void picVision_DoubleClick(System.Object sender, System.EventArgs e)
		{
			// Tag is the 1-based display number assigned in frmRun_Load.
			int tag = (int)((ctlVideoDisplay)sender).Tag;
			ConfigVideoDisplays(tag);
		}

		private void btnConfigVideo_Click(System.Object sender, System.EventArgs e)
		{
			ConfigVideoDisplays(0);
		}

		/// <summary>
		/// Disposing releases the designer components, and base disposal runs in finally even if
		/// that throws; the finalizer path only calls the base.
		/// </summary>
		protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool e)
		{
			if (!e)
			{
				base.Dispose(false);
				return;
			}
			else
			{
				try
                {
					DisposeComponents();
				}
				finally
                {
					base.Dispose(true);
				}
				return;
			}
		}

		/// <summary>
		/// The values are the start choices set from the popup menu and read by Start.
		/// </summary>
		private enum ERunStartMode
		{
			SelectedAndBG = 1,
			SelectedAsNormal = 2,
			SelectedAsBG = 3
		}

		private enum ERunStopMode
		{
			StopAll = 1,
			StopNormal = 2,
			StopBG = 3
		}
	}
}

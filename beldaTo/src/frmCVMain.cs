/*
 * Runs the vision monitor window: it reads display settings from a config file, builds up to six
 * video panels and lays them out for the chosen count, then runs the program's main polling loop
 * inside the Shown handler. Each pass updates the vision object, reads hardware status through
 * CVMonIF at most every 100 ms, and pumps UI events with Application.DoEvents. Event handlers for
 * server, project and resize events mostly set flags (m_updateNetworkDisplay,
 * m_updateProjectNumber, m_close) that the loop acts on. Load must finish before any guarded
 * handler does work, because m_loading stays true until the per-display control arrays exist.
 * Setting changes made in the UI or received from the server are written back to the same file by
 * SaveSettings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;
using ProcessClient;
using beldaNor;
using jalmeTix;
using Microsoft.Win32;

// The Main Form of the CV Monitor.
//
// PROCESS:
// This Form is the signle main window for the CV Monitor, a program that runs in the vision computer.
// It is responsible for:
// 1. Displaying the video from 1 up to 6 cameras.
// 2. Displaying the hardware status items (Error/Warning messages).
// This Form Displays 1 up to 6 ctlVideoDisplay controls.


namespace beldaTo {
    /// <summary>
    /// All work, including the polling loop, runs on the UI thread, so handlers only interleave
    /// with the loop through its Application.DoEvents call.
    /// </summary>
    internal class frmCVMain : System.Windows.Forms.Form {
        /// <summary>
        /// Every per-display array is sized by this value, while SetNumOfDisplays only has layout
        /// cases for counts 1 to 6.
        /// </summary>
        public static int MAX_VIDEODISPLAYS = 6;
        /// <summary>
        /// Hardware status codes as returned in hwErr by CVMonIF.GetStatus; UpdateStatus turns each
        /// into a message, and both 0 and STS_ERR_NOCVPROCESS produce an empty message.
        /// </summary>
        const int STS_WARN_CPUFAN = 1;
        const int STS_ERR_CPUFAN = 2;
        const int STS_WARN_SYSFAN = 3;
        const int STS_ERR_SYSFAN = 4;
        const int STS_WARN_CPUTEMP = 5;
        const int STS_ERR_CPUTEMP = 6;
        const int STS_WARN_BATTVOLTS = 7;
        const int STS_ERR_BATTVOLTS = 8;
        const int STS_ERR_NOCVPROCESS = 9;
        const int STS_WARN_CVLOWMEM = 10;
        const int STS_WARN_DISKLOW = 11;
        const int STS_WARN_NOSENSORACCESS = 12;
        const int STS_WARN_NOLED = 13;

        /// <summary>
        /// Settings for one video panel, stored under a "DisplayN/" key prefix; CameraIndex is not
        /// a camera number but is resolved through GetCameraNumber according to Project.
        /// </summary>
        public class SCVDisplay {
            public int Project;
            public int CameraIndex;
            public int Channel;
            public bool DisplayGraphics;
            public bool AllowLiveVideo;
            public bool AllowZoom;
            public bool ShowLive;
            public List<int> Sequences;
            /// <summary>
            /// These all-off defaults only remain when no config file is read; LoadSettings
            /// supplies true for AllowLiveVideo, AllowZoom and DisplayGraphics when keys are
            /// absent.
            /// </summary>
            public SCVDisplay() {
                Project = 0;
                CameraIndex = 0;
                Channel = 0;
                DisplayGraphics = false;
                AllowLiveVideo = false;
                AllowZoom = false;
                ShowLive = false;
                Sequences = new List<int>();
            }

            /// <summary>
            /// Refills this object's existing Sequences list instead of taking over src's list, so
            /// later changes to src do not show up here; src must not be null.
            /// </summary>
            public void Copy(SCVDisplay src) {
                this.Project = src.Project;
                this.CameraIndex = src.CameraIndex;
                this.Channel = src.Channel;
                this.DisplayGraphics = src.DisplayGraphics;
                this.AllowLiveVideo = src.AllowLiveVideo;
                this.AllowZoom = src.AllowZoom;
                this.ShowLive = src.ShowLive;
                this.Sequences.Clear();
                for (int i = 0; i < src.Sequences.Count; i++) {
                    this.Sequences.Add(src.Sequences[i]);
                }
            }
        }

        /// <summary>
        /// Whole window configuration; Displays always holds MAX_VIDEODISPLAYS entries whatever
        /// NumOfDisplays is, so entries beyond the active count keep their values in memory.
        /// </summary>
        public class SCVSettings {
            public int NumOfDisplays;
            public bool ShowTitle;
            public string Passcode;
            public SCVDisplay[] Displays;

            public SCVSettings() {
                NumOfDisplays = 1;
                ShowTitle = false;
                this.Passcode = "";
                Displays = new SCVDisplay[MAX_VIDEODISPLAYS];
                for (int i = 0; i < MAX_VIDEODISPLAYS; i++) {
                    Displays[i] = new SCVDisplay();
                }
            }

            /// <summary>
            /// Relies on both objects having full Displays arrays, which the constructor
            /// guarantees.
            /// </summary>
            public void Copy(SCVSettings src) {
                this.NumOfDisplays = src.NumOfDisplays;
                this.ShowTitle = src.ShowTitle;
                this.Passcode = src.Passcode;
                for (int i = 0; i < MAX_VIDEODISPLAYS; i++) {
                    this.Displays[i].Copy(src.Displays[i]);
                }
            }
        }

        /// <summary>
        /// Assigned by the creator of the form; frmCVMain_Load dereferences it at once, so it must
        /// be set before the form loads.
        /// </summary>
        public ecCore AppMain;
        /// <summary>
        /// Created and initialized in Load, polled by UpdateStatus, and shut down after the main
        /// loop ends.
        /// </summary>
        public CCVMonIF CVMonIF;

        /// <summary>
        /// Exit flag for the main loop in frmCVMain_Shown; set by FormClosing, the Ctrl+Alt+Shift
        /// key combinations and a forced failure reported by CVMonIF.
        /// </summary>
        private bool m_close;
        /// <summary>
        /// False until Shown runs, so the camera warning box in chkLive_CheckedChanged is not
        /// raised while displays are being set up.
        /// </summary>
        private bool m_formIsShown;
        /// <summary>
        /// True from the constructor until the end of Load; designer setup and control creation
        /// raise Resize, SelectedIndexChanged and CheckedChanged before the arrays they use exist,
        /// and the handlers skip their work while this is set.
        /// </summary>
        private bool m_loading;
        /// <summary>
        /// True while an export result is shown in lblMsg; for the following 3 seconds hardware
        /// messages are tracked but do not overwrite it.
        /// </summary>
        private bool m_msgInCycle;
        private Stopwatch m_msgTimer;
        private SCVSettings m_settings;

        /// <summary>
        /// Parallel arrays indexed by display slot 0 to 5; every control's Tag holds the same slot
        /// index so the shared event handlers can find their entries.
        /// </summary>
        private ecGroupBox[] m_gboxDisplays;
        /// <summary>
        /// Code last applied to lblMsg; UpdateStatus compares the newly read code with it to detect
        /// a change.
        /// </summary>
        private int m_hwErrCode;
        private ecLabel[] m_lblDescripts;
        private ecLabel[] m_lblZooms;
        private ecComboBox[] m_cmbZooms;
        private ecCheckBox[] m_chkLives;

        /// <summary>
        /// Set by ServerEvent and consumed by the main loop, which then refreshes the title panel.
        /// </summary>
        private bool m_updateNetworkDisplay;
        /// <summary>
        /// Set by the ProjectLoaded handler; any value above zero makes the main loop redo the full
        /// display layout once.
        /// </summary>
        private int m_updateProjectNumber;
        /// <summary>
        /// Throttles status reads in UpdateStatus to one per 100 ms.
        /// </summary>
        private Stopwatch m_updateStatusTimer;
        private ctlVideoDisplay[] m_videoDisplays;
        private CVision m_vision;

        // Default constructor
        public frmCVMain() {
            // If building the controls throws, the partly built form is disposed before the
            // exception is passed on.
            try {
                m_loading = true; //Flag during load because Resize event takes several cycles
                InitializeComponent();
            } catch {
                Dispose();
                throw;
            }
        }

        //
        // Standard MS Windows form and control items.
        //
        protected override void Dispose(bool disposing) {
            // components stays null unless the designer assigns it; the finally block makes sure
            // the base class is disposed even if disposing components throws.
            if (disposing) {
                try {
                    if (components != null) {
                        components.Dispose();
                    }
                } finally {
                    base.Dispose(disposing);
                }
            } else {
                base.Dispose(disposing);
            }
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCVMain));
            this.panTitle = new beldaNor.ecPanel();
            this.lblIPAddress = new beldaNor.ecLabel();
            this.lblFirmware = new beldaNor.ecLabel();
            this.lblModel = new beldaNor.ecLabel();
            this.lblTitle = new beldaNor.ecLabel();
            this.btnConfigure = new beldaNor.ecButton();
            this.gboxDisplay = new beldaNor.ecGroupBox();
            this.chkLive = new beldaNor.ecCheckBox();
            this.cmbZoom = new beldaNor.ecComboBox();
            this.lblZoom = new beldaNor.ecLabel();
            this.lblDescript = new beldaNor.ecLabel();
            this.picVision = new jalmeTix.ctlVideoDisplay();
            this.lblStatusLED = new beldaNor.ecLabel();
            this.lblStatusLEDLabel = new beldaNor.ecLabel();
            this.lblErrorLED = new beldaNor.ecLabel();
            this.lblErrorLEDLabel = new beldaNor.ecLabel();
            this.lblStatus = new beldaNor.ecLabel();
            this.lblStatusLabel = new beldaNor.ecLabel();
            this.lblError = new beldaNor.ecLabel();
            this.lblErrorLabel = new beldaNor.ecLabel();
            this.btnExit = new beldaNor.ecButton();
            this.lblMsg = new beldaNor.ecLabel();
            this.panTitle.SuspendLayout();
            this.gboxDisplay.SuspendLayout();
            this.SuspendLayout();
            Color c;
            // 
            // panTitle
            // 
            c = Color.FromArgb(208, 238, 253);
            this.panTitle.BackColor = c;

            this.panTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panTitle.Controls.Add(this.lblIPAddress);
            this.panTitle.Controls.Add(this.lblFirmware);
            this.panTitle.Controls.Add(this.lblModel);
            this.panTitle.Controls.Add(this.lblTitle);
            this.panTitle.DisablePaintBackground = false;
            this.panTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTitle.Location = new System.Drawing.Point(0, 0);
            this.panTitle.Name = "panTitle";
            this.panTitle.Size = new System.Drawing.Size(800, 40);
            this.panTitle.TabIndex = 0;
            this.panTitle.Resize += new System.EventHandler(this.panTitle_Resize);
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIPAddress.Location = new System.Drawing.Point(628, 12);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(144, 13);
            this.lblIPAddress.TabIndex = 3;
            this.lblIPAddress.Text = "IP Address: 192.168.0.3";
            this.lblIPAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFirmware
            // 
            this.lblFirmware.AutoSize = true;
            this.lblFirmware.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFirmware.Location = new System.Drawing.Point(100, 12);
            this.lblFirmware.Name = "lblFirmware";
            this.lblFirmware.Size = new System.Drawing.Size(112, 13);
            this.lblFirmware.TabIndex = 2;
            this.lblFirmware.Text = "Firmware: v3.0.0.0";
            // 
            // lblModel
            // 
            this.lblModel.AutoSize = true;
            this.lblModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModel.Location = new System.Drawing.Point(8, 12);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(80, 13);
            this.lblModel.TabIndex = 1;
            this.lblModel.Text = "Model: CV2A";
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(204, 4);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(360, 28);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "MIVOLIX Compact Vision Monitor";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnConfigure
            // 
            this.btnConfigure.Location = new System.Drawing.Point(13, 46);
            this.btnConfigure.Name = "btnConfigure";
            this.btnConfigure.Size = new System.Drawing.Size(80, 24);
            this.btnConfigure.TabIndex = 1;
            this.btnConfigure.Text = "Configure";
            this.btnConfigure.UseVisualStyleBackColor = true;
            this.btnConfigure.Click += new System.EventHandler(this.btnConfigure_Click);
            // 
            // gboxDisplay
            // 
            this.gboxDisplay.Controls.Add(this.chkLive);
            this.gboxDisplay.Controls.Add(this.cmbZoom);
            this.gboxDisplay.Controls.Add(this.lblZoom);
            this.gboxDisplay.Controls.Add(this.lblDescript);
            this.gboxDisplay.Controls.Add(this.picVision);
            this.gboxDisplay.Location = new System.Drawing.Point(16, 88);
            this.gboxDisplay.Name = "gboxDisplay";
            this.gboxDisplay.Size = new System.Drawing.Size(264, 232);
            this.gboxDisplay.TabIndex = 2;
            this.gboxDisplay.TabStop = false;
            this.gboxDisplay.Text = "Display 1";
            this.gboxDisplay.Visible = false;
            // 
            // chkLive
            // 
            this.chkLive.AutoSize = true;
            this.chkLive.IgnoreChange = false;
            this.chkLive.Location = new System.Drawing.Point(136, 195);
            this.chkLive.Name = "chkLive";
            this.chkLive.Size = new System.Drawing.Size(76, 17);
            this.chkLive.TabIndex = 4;
            this.chkLive.Text = "Live Video";
            this.chkLive.UseVisualStyleBackColor = true;
            this.chkLive.CheckedChanged += new System.EventHandler(this.chkLive_CheckedChanged);
            this.chkLive.Click += new System.EventHandler(this.chkLive_Click);
            // 
            // cmbZoom
            // 
            this.cmbZoom.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbZoom.FormattingEnabled = true;
            this.cmbZoom.IgnoreSelectionChange = false;
            this.cmbZoom.Location = new System.Drawing.Point(60, 192);
            this.cmbZoom.Name = "cmbZoom";
            this.cmbZoom.Size = new System.Drawing.Size(58, 21);
            this.cmbZoom.TabIndex = 3;
            this.cmbZoom.SelectedIndexChanged += new System.EventHandler(this.cmbZoom_SelectedIndexChanged);
            // 
            // lblZoom
            // 
            this.lblZoom.AutoSize = true;
            this.lblZoom.Location = new System.Drawing.Point(20, 196);
            this.lblZoom.Name = "lblZoom";
            this.lblZoom.Size = new System.Drawing.Size(37, 13);
            this.lblZoom.TabIndex = 2;
            this.lblZoom.Text = "Zoom:";
            // 
            // lblDescript
            // 
            this.lblDescript.AutoSize = true;
            this.lblDescript.Location = new System.Drawing.Point(20, 24);
            this.lblDescript.Name = "lblDescript";
            this.lblDescript.Size = new System.Drawing.Size(52, 13);
            this.lblDescript.TabIndex = 1;
            this.lblDescript.Text = "Camera 1";
            // 
            // picVision
            // 
            this.picVision.Camera = 0;
            this.picVision.ControlPanelVisible = false;
            this.picVision.CurrentCamera = 0;
            this.picVision.CurrentSequence = null;
            this.picVision.DisplayScrollBarWidth = 0;
            this.picVision.DisplayXOffset = 0;
            this.picVision.DisplayYOffset = 0;
            this.picVision.EnableCaptionChanged = false;
            this.picVision.EnableExtGraphics = false;
            this.picVision.GraphicsEnabled = false;
            this.picVision.ID = -1;
            this.picVision.Location = new System.Drawing.Point(20, 40);
            this.picVision.Message = "";
            this.picVision.ModelZoom = 0;
            this.picVision.Name = "picVision";
            this.picVision.NewVideoReady = false;
            this.picVision.NoPaint = false;
            this.picVision.PaintBlackVideo = false;
            this.picVision.ProjectNumber = 1;
            this.picVision.RefreshVideo = false;
            this.picVision.RuntimeGraphicsOnly = false;
            this.picVision.ShowColor = true;
            this.picVision.ShowGrayscale = false;
            this.picVision.ShowingModel = false;
            this.picVision.ShowLive = false;
            this.picVision.ShowLiveCV = false;
            this.picVision.Size = new System.Drawing.Size(192, 144);
            this.picVision.SuspendNewVideo = false;
            this.picVision.TabIndex = 0;
            this.picVision.TeachingCalPoints = false;
            this.picVision.ToolTipText = "";
            this.picVision.VideoDataReceived = false;
            this.picVision.VideoDisplays = null;
            this.picVision.VideoEnabled = false;
            this.picVision.Vision = null;
            this.picVision.Zoom = -1;
            // 
            // lblStatusLED
            // 
            this.lblStatusLED.BackColor = System.Drawing.Color.White;
            this.lblStatusLED.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStatusLED.Location = new System.Drawing.Point(172, 32);
            this.lblStatusLED.Name = "lblStatusLED";
            this.lblStatusLED.Size = new System.Drawing.Size(24, 12);
            this.lblStatusLED.TabIndex = 19;
            // 
            // lblStatusLEDLabel
            // 
            this.lblStatusLEDLabel.AutoSize = true;
            this.lblStatusLEDLabel.Location = new System.Drawing.Point(104, 32);
            this.lblStatusLEDLabel.Name = "lblStatusLEDLabel";
            this.lblStatusLEDLabel.Size = new System.Drawing.Size(64, 13);
            this.lblStatusLEDLabel.TabIndex = 18;
            this.lblStatusLEDLabel.Text = "Status LED:";
            // 
            // lblErrorLED
            // 
            this.lblErrorLED.BackColor = System.Drawing.Color.White;
            this.lblErrorLED.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblErrorLED.Location = new System.Drawing.Point(60, 100);
            this.lblErrorLED.Name = "lblErrorLED";
            this.lblErrorLED.Size = new System.Drawing.Size(24, 12);
            this.lblErrorLED.TabIndex = 17;
            // 
            // lblErrorLEDLabel
            // 
            this.lblErrorLEDLabel.AutoSize = true;
            this.lblErrorLEDLabel.Location = new System.Drawing.Point(0, 32);
            this.lblErrorLEDLabel.Name = "lblErrorLEDLabel";
            this.lblErrorLEDLabel.Size = new System.Drawing.Size(56, 13);
            this.lblErrorLEDLabel.TabIndex = 16;
            this.lblErrorLEDLabel.Text = "Error LED:";
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.White;
            this.lblStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStatus.Location = new System.Drawing.Point(452, 48);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(24, 12);
            this.lblStatus.TabIndex = 19;
            // 
            // lblStatusLabel
            // 
            this.lblStatusLabel.AutoSize = true;
            this.lblStatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatusLabel.Location = new System.Drawing.Point(408, 48);
            this.lblStatusLabel.Name = "lblStatusLabel";
            this.lblStatusLabel.Size = new System.Drawing.Size(47, 13);
            this.lblStatusLabel.TabIndex = 18;
            this.lblStatusLabel.Text = "Status:";
            // 
            // lblError
            // 
            this.lblError.BackColor = System.Drawing.Color.White;
            this.lblError.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblError.Location = new System.Drawing.Point(360, 48);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(24, 12);
            this.lblError.TabIndex = 17;
            // 
            // lblErrorLabel
            // 
            this.lblErrorLabel.AutoSize = true;
            this.lblErrorLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErrorLabel.Location = new System.Drawing.Point(324, 48);
            this.lblErrorLabel.Name = "lblErrorLabel";
            this.lblErrorLabel.Size = new System.Drawing.Size(38, 13);
            this.lblErrorLabel.TabIndex = 16;
            this.lblErrorLabel.Text = "Error:";
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(108, 46);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(80, 24);
            this.btnExit.TabIndex = 20;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Visible = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Location = new System.Drawing.Point(492, 48);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(50, 13);
            this.lblMsg.TabIndex = 21;
            this.lblMsg.Text = "Message";
            // 
            // frmCVMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblStatusLabel);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.lblErrorLabel);
            this.Controls.Add(this.gboxDisplay);
            this.Controls.Add(this.btnConfigure);
            this.Controls.Add(this.panTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCVMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MIVOLIX Compact Vision";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCVMain_FormClosing);
            this.Load += new System.EventHandler(this.frmCVMain_Load);
            this.Shown += new System.EventHandler(this.frmCVMain_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCVMain_KeyDown);
            this.Resize += new System.EventHandler(this.frmCVMain_Resize);
            this.panTitle.ResumeLayout(false);
            this.panTitle.PerformLayout();
            this.gboxDisplay.ResumeLayout(false);
            this.gboxDisplay.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Designer controls; display slot 0 reuses the group box and its children, and their
        /// positions and sizes serve as templates for the other five slots.
        /// </summary>
        ecPanel panTitle;
        ecButton btnConfigure;
        ecGroupBox gboxDisplay;
        ctlVideoDisplay picVision;
        ecLabel lblDescript;
        ecCheckBox chkLive;
        ecComboBox cmbZoom;
        ecLabel lblZoom;
        ecLabel lblFirmware;
        ecLabel lblModel;
        ecLabel lblTitle;
        ecLabel lblIPAddress;
        ecLabel lblStatusLED;
        ecLabel lblStatusLEDLabel;
        ecLabel lblErrorLED;
        ecLabel lblErrorLEDLabel;
        ecLabel lblStatus;
        ecLabel lblStatusLabel;
        ecLabel lblError;
        ecLabel lblErrorLabel;
        ecButton btnExit;
        ecLabel lblMsg;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Returns the live settings object itself, so changes made through it take effect in this
        /// form at once and reach the file only on SaveSettings.
        /// </summary>
        public SCVSettings CVSettings {
            get { return m_settings; }

        }

        /// <summary>
        /// Numbers up to 2 (including 0 or negatives) give a USB name, higher numbers a GigE name
        /// counted from 1: 2 gives "USB2", 3 gives "GigE1", 5 gives "GigE3".
        /// </summary>
        public string GetCamChannelName(int cameraNumber) {
            string name;
            if (cameraNumber <= 2) {
                name = String.Format("USB{0}", cameraNumber);
            } else {
                name = String.Format("GigE{0}", cameraNumber - 2);
            }
            return name;
        }

        /// <summary>
        /// A null argument saves the current m_settings unchanged, which is how the live checkbox
        /// and the passcode event persist single changes.
        /// </summary>
        public void SaveSettings(SCVSettings settings) {
            if (settings != null) {
                m_settings.Copy(settings);
            }

            CWBCommon conFile = new CWBCommon();
            string path = GetGUIConfigFilePath();
            // The file is removed first so that it ends up holding only the keys written below.
            if (System.IO.File.Exists(path)) {
                System.IO.File.Delete(path);
            }
            if (conFile.EnvOpenFile(path)) {
                conFile.EnvSetValue("ShowTitle", m_settings.ShowTitle);
                conFile.EnvSetValue("Passcode", m_settings.Passcode);
                conFile.EnvSetValue("NumOfDisplays", m_settings.NumOfDisplays);
                for (int i = 0; i < MAX_VIDEODISPLAYS; i++) {
                    string key;
                    SCVDisplay display = m_settings.Displays[i];
                    // Slots beyond the active count are reset in m_settings itself, not only in
                    // the file; with NumOfDisplays 2, Displays[2] to Displays[5] lose their
                    // project, camera and live settings, though their Sequences lists are kept.
                    if (i >= m_settings.NumOfDisplays) {
                        display.Project = 0;
                        display.CameraIndex = 0;
                        display.Channel = 0;
                        display.ShowLive = false;
                        display.AllowLiveVideo = true;
                        display.AllowZoom = true;
                        display.DisplayGraphics = true;
                    }
                    // One-based prefixes "Display1/" to "Display6/", matching LoadSettings.
                    key = String.Format("Display{0}/", i + 1);
                    conFile.EnvSetValue(key + "Project", display.Project);
                    conFile.EnvSetValue(key + "CameraIndex", display.CameraIndex);
                    conFile.EnvSetValue(key + "Channel", display.Channel);
                    conFile.EnvSetValue(key + "AllowLiveVideo", display.AllowLiveVideo);
                    conFile.EnvSetValue(key + "ShowLive", display.ShowLive);
                    conFile.EnvSetValue(key + "AllowZoom", display.AllowZoom);
                    conFile.EnvSetValue(key + "DisplayGraphics", display.DisplayGraphics);
                    // Each number is followed by a comma, so [1, 3] is stored as "1,3,";
                    // LoadSettings splits with RemoveEmptyEntries, so the trailing comma produces
                    // no empty entry.
                    StringBuilder seqs = new StringBuilder("");
                    for (int j = 0; j < display.Sequences.Count; j++) {
                        seqs.Append(string.Format("{0},", display.Sequences[j]));
                    }
                    conFile.EnvSetValue(key + "Sequences", seqs.ToString());
                }
                conFile.EnvFlushFile();
                conFile.EnvCloseFile();
            }
        }

        /// <summary>
        /// Lays out the group boxes for the given count, sizes every video control and applies each
        /// slot's settings; called on resize, after a project load from the main loop, and from
        /// outside the form.
        /// </summary>
        public void SetNumOfDisplays(int numOfDisplays) {
            int w = 0;
            int h = 0;
            int tempW = 0;
            int tempH = 0;
            // Live video is switched off on every panel first so the grab wait below can end.
            for (int i = 0; i < m_videoDisplays.Length; i++) {
                m_videoDisplays[i].ShowLiveCV = false;
            }
            Stopwatch init = new Stopwatch();
            init.Start();
            // Waits up to 3 seconds, calling m_vision.Update every 10 ms, until no camera 1 to 6
            // reports a grab in progress; after 3 seconds it continues regardless, and the UI
            // thread is blocked for the whole wait.
            do {
                bool grabbing = false;
                for (int i = 1; i <= 6; i++) {
                    CCamera cam = m_vision.Cameras[i];
                    if (cam != null && cam.GrabInCycle) {
                        grabbing = true;
                        break;
                    }
                }
                if (!grabbing) {
                    break;
                }
                m_vision.Update();
                System.Threading.Thread.Sleep(10);
            } while (init.ElapsedMilliseconds < 3000);
            m_settings.NumOfDisplays = numOfDisplays;
            int clientW = this.ClientRectangle.Width;
            int clientH = this.ClientRectangle.Height;

            // Each case computes the video size w by h and the group box size tempW by tempH:
            // tempW adds picVision.Left as a margin on both sides and tempH adds 72 for the
            // caption and the zoom and live row. Box 0 only gets its Left set, so its Top stays at
            // the designer value, which is also the top of the first row. A count outside 1 to 6
            // matches no case and leaves all four sizes at zero.
            switch (m_settings.NumOfDisplays) {
                // Fixed 4:3 size chosen by window width; with clientW 1280 and picVision.Left 20,
                // w is 1024, h 768, tempW 1064, tempH 840, and the box is centred at left (1280 -
                // 1064) / 2 = 108.
                case 1:
                    if (clientW < 1200) {
                        w = 800;
                    } else {
                        w = 1024;
                    }
                    h = (int)((double)w * 0.75);
                    tempW = (int)picVision.Left * 2 + w;
                    tempH = h + 72;
                    m_gboxDisplays[0].Left = (clientW - tempW) / 2;

                    break;
                // Two boxes side by side with the leftover width split into three equal gaps;
                // clientW 1280 and Left 20 give w 590, h 442, tempW 630, gap 6, so boxes start at
                // 6 and 642.
                case 2:
                    w = clientW / 2 - 50;
                    h = (int)((double)w * 0.75);
                    tempW = (int)picVision.Left * 2 + w;
                    tempH = h + 72;
                    int gap = (clientW - tempW * 2) / 3;
                    m_gboxDisplays[0].Left = gap;

                    m_gboxDisplays[1].Location = new Point(gap * 2 + tempW, gboxDisplay.Top);

                    break;

                // Height-driven: two rows share clientH - gboxDisplay.Top - 180, and the width is
                // 4:3 rounded half away from zero because the cast truncates toward zero. With
                // clientH 1024 and Top 88, h is 378 and 503.87 rounds to w 504. The third box is
                // centred on the second row, which starts at clientH / 2 + 30.
                case 3:
                    h = (clientH - gboxDisplay.Top - 180) / 2;
                    double acw = h * 1.333;
                    w = (int)((acw > 0.0) ? acw + 0.5 : acw - 0.5);
                    tempW = (int)picVision.Left * 2 + w;
                    tempH = h + 72;
                    gap = (clientW - tempW * 2) / 3;

                    m_gboxDisplays[0].Left = gap;
                    m_gboxDisplays[1].Location = new Point(gap * 2 + tempW, gboxDisplay.Top);
                    m_gboxDisplays[2].Location = new Point((clientW - tempW) / 2, clientH / 2 + 30);

                    break;

                // Same sizes as three displays, arranged as a 2 by 2 grid.
                case 4:
                    h = (clientH - gboxDisplay.Top - 180) / 2;
                    acw = h * 1.333;
                    w = (int)((acw > 0.0) ? acw + 0.5 : acw - 0.5);
                    tempW = (int)picVision.Left * 2 + w;
                    tempH = h + 72;
                    gap = (clientW - tempW * 2) / 3;
                    m_gboxDisplays[0].Left = gap;
                    m_gboxDisplays[1].Location = new Point(gap * 2 + tempW, gboxDisplay.Top);
                    m_gboxDisplays[2].Location = new Point(gap, clientH / 2 + 30);
                    m_gboxDisplays[3].Location = new Point(gap * 2 + tempW, clientH / 2 + 30);
                    break;

                // Width-driven, three columns: clientW 1280 and Left 20 give w 426 - 60 = 366, h
                // 274.5 rounded to 275, tempW 406 and gap 15, so the top row starts at 15, 436 and
                // 857. The second row holds two boxes centred with their own gap: rowGap (1280 -
                // 812) / 3 = 156, boxes at 156 and 718.
                case 5:
                    w = clientW / 3 - ((int)picVision.Left * 2 + 20);
                    acw = w * 0.75;
                    h = (int)((acw > 0.0) ? acw + 0.5 : acw - 0.5);
                    tempW = ((int)picVision.Left * 2 + w);
                    tempH = h + 72;
                    gap = (clientW - tempW * 3) / 4;
                    m_gboxDisplays[0].Left = gap;
                    m_gboxDisplays[1].Location = new Point(gap * 2 + tempW, gboxDisplay.Top);
                    int v = tempW * 2 + gap * 3;
                    m_gboxDisplays[2].Location = new Point(v, gboxDisplay.Top);
                    int topV = clientH / 2 + 30;
                    int rowGap = (clientW - tempW * 2) / 3;
                    m_gboxDisplays[3].Location = new Point(rowGap, topV);
                    m_gboxDisplays[4].Location = new Point(rowGap * 2 + tempW, topV);
                    break;

                // Same sizes as five displays; the second row reuses the top row's three x
                // positions.
                case 6:
                    w = clientW / 3 - ((int)picVision.Left * 2 + 20);
                    acw = w * 0.75;
                    h = (int)((acw > 0.0) ? acw + 0.5 : acw - 0.5);
                    tempW = ((int)picVision.Left * 2 + w);
                    tempH = h + 72;
                    gap = (clientW - tempW * 3) / 4;
                    m_gboxDisplays[0].Left = gap;
                    m_gboxDisplays[1].Location = new Point(gap * 2 + tempW, gboxDisplay.Top);
                    v = tempW * 2 + gap * 3;
                    m_gboxDisplays[2].Location = new Point(v, gboxDisplay.Top);
                    topV = clientH / 2 + 30;
                    m_gboxDisplays[3].Location = new Point(gap, topV);
                    m_gboxDisplays[4].Location = new Point(gap * 2 + tempW, topV);
                    m_gboxDisplays[5].Location = new Point(v, topV);
                    break;
            }

            // Active slots get their size and settings applied; the rest are hidden and have video
            // disabled.
            for (int i = 0; i < MAX_VIDEODISPLAYS; i++) {
                if (i < m_settings.NumOfDisplays) {
                    ctlVideoDisplay disp = (ctlVideoDisplay)m_videoDisplays[i];
                    SCVDisplay s = m_settings.Displays[i];
                    m_gboxDisplays[i].Size = new Size(tempW, tempH);
                    disp.Size = new Size(w, h);
                    // The zoom and live row sits 8 pixels below the video; the combo box is raised
                    // 2 pixels to line up with the label text.
                    int tempzooml = disp.Height + disp.Top + 8;
                    m_lblZooms[i].Top = tempzooml;
                    m_cmbZooms[i].Top = tempzooml - 2;
                    if (m_settings.Displays[i].AllowZoom) {
                        m_lblZooms[i].Visible = true;
                        m_cmbZooms[i].Visible = true;
                        // With zoom shown the live checkbox goes to the designer x of 136 scaled;
                        // without zoom it takes the zoom label's place and the zoom resets to the
                        // first item (value -1), which runs cmbZoom_SelectedIndexChanged once
                        // loading is over.
                        m_chkLives[i].Left = beldaNor.Utils.ScaleX(136);
                    } else {
                        m_lblZooms[i].Visible = false;
                        m_cmbZooms[i].Visible = false;
                        m_cmbZooms[i].SelectedIndex = 0;
                        m_chkLives[i].Left = m_lblZooms[i].Left;
                    }
                    m_chkLives[i].Top = tempzooml;
                    // Setting Checked raises chkLive_CheckedChanged when the value actually
                    // changes and loading is over; that handler may uncheck the box for an
                    // inactive camera, updates s.ShowLive and saves the settings file.
                    m_chkLives[i].Visible = s.AllowLiveVideo;
                    if (!s.AllowLiveVideo) {
                        m_chkLives[i].Checked = false;
                    } else {
                        m_chkLives[i].Checked = s.ShowLive;
                    }
                    m_lblDescripts[i].Text = GetDescriptText(i);
                    m_gboxDisplays[i].Visible = true;
                    disp.Visible = true;
                    disp.VideoEnabled = true;
                    disp.GraphicsEnabled = s.DisplayGraphics;
                    disp.ProjectNumber = s.Project;
                    // Stores the resolved camera number, not the stored index; see
                    // GetCameraNumber.
                    disp.Camera = GetCameraNumber(disp.ProjectNumber, s.CameraIndex);
                    byte showLiveCal4Display;
                    // Read after the Checked assignment above, so if the checkbox handler turned
                    // live off for an inactive camera, s.ShowLive is already false here and live
                    // stays off.
                    if (m_chkLives[i].Visible && s.ShowLive) {
                        showLiveCal4Display = 1;
                    } else {
                        showLiveCal4Display = 0;
                    }
                    disp.ShowLiveCV = (showLiveCal4Display != 0);

                    // Only stored sequence numbers from 0 up to and including the project's
                    // sequence count reach the panel; any other number is dropped without notice.
                    int seqCount = m_vision.Projects[s.Project].Sequences.Count;
                    disp.Sequences.Clear();
                    for (int j = 0; j < s.Sequences.Count; j++) {
                        int num = s.Sequences[j];
                        if (num >= 0 && num <= seqCount) {
                            disp.Sequences.Add(num);
                        }
                    }
                } else {
                    m_gboxDisplays[i].Visible = false;
                    m_videoDisplays[i].VideoEnabled = false;
                }
            }
            m_vision.UpdateServerRuntimeParams = true;
        }

        /// <summary>
        /// Refreshes the title panel from the model, firmware version and current network address;
        /// runs at the end of Load and from the main loop after a network settings event.
        /// </summary>
        public void UpdateMainWindow() {
            string addr = null;
            string subnet = null;
            string gateway = null;
            string dns1 = null;
            lblModel.Text = string.Format("Model: {0}", beldaNor.Utils.CVModel);
            beldaNor.Utils.GetNetParams(ref addr, ref subnet, ref gateway, ref dns1);
            lblIPAddress.Text = string.Format("IP Address: {0}", addr);
            lblFirmware.Text = string.Format("Firmware: {0} {1}", beldaNor.Utils.CVVersion, beldaNor.Utils.CVVersionSuffix);
            // The IP label auto-sizes to its new text, so it is right-aligned again.
            panTitle_Resize(this, null);
        }

        public void UpdateStatus() {
            bool forceFail = false;
            bool shutdown = false;
            bool vision = false;
            int hwErr = m_hwErrCode;
            int exportStatus = 0;

            // Status is read from CVMonIF at most once every 100 ms; between reads hwErr keeps the
            // code last read.
            if (m_updateStatusTimer.ElapsedMilliseconds >= 100) {
                // Reads every status value in one call; exportStatus starts at 0 on each call, so
                // it can only be positive on a pass that performed a read.
                CVMonIF.GetStatus(ref vision, ref shutdown, ref forceFail, ref hwErr, ref exportStatus);
                Color errClr;
                if (shutdown) {
                    errClr = Color.Red;
                } else {
                    errClr = Color.White;
                }
                // Colours are only assigned when they differ, which avoids repainting the
                // indicators on every poll.
                if (lblError.BackColor != errClr) {
                    lblError.BackColor = errClr;
                }
                Color statClr;
                if (vision) {
                    statClr = Color.LightGreen;
                } else {
                    statClr = Color.White;
                }
                if (lblStatus.BackColor != statClr) {
                    lblStatus.BackColor = statClr;
                }
                // Restarts the 100 ms window after each read.
                m_updateStatusTimer.Reset();
                m_updateStatusTimer.Start();
                // A forced failure sets the exit flag and returns at once; the main loop then
                // breaks before pumping events, and shuts down CVMonIF and the application.
                if (forceFail) {
                    lblMsg.Text = "Shutting down...";
                    m_close = true;
                    return;
                }
            }
            // Value 1 means success, any other positive value failure; either one starts a 3
            // second window in which this message stays in lblMsg.
            if (exportStatus > 0) {
                lblMsg.ForeColor = Color.Black;
                if (exportStatus == 1) {
                    lblMsg.Text = "Export status was successful";
                } else {
                    lblMsg.Text = "ExportStatus was unsuccessful";
                }
                m_msgInCycle = true;
                m_msgTimer.Stop();
                m_msgTimer.Reset();
                m_msgTimer.Start();
            } else if (m_msgInCycle && m_msgTimer.ElapsedMilliseconds > 3000) {
                m_msgInCycle = false;
                m_msgTimer.Stop();
                lblMsg.Text = "";
                int temp = m_hwErrCode;
                if (temp > 0) {
                    hwErr = temp;
                    m_hwErrCode = 0;
                }
            }
            // Runs only when the code changed; codes without a case get a generic text that
            // includes the number.
            if (hwErr != m_hwErrCode) {
                string msg;
                m_hwErrCode = hwErr;
                switch (hwErr) {
                    case 0:
                    case STS_ERR_NOCVPROCESS:
                        msg = "";
                        break;

                    case STS_WARN_CPUFAN:
                        msg = "Warning: CPU fan RPM too low";
                        break;

                    case STS_ERR_CPUFAN:
                        msg = "Error: CPU fan not running";
                        break;

                    case STS_WARN_SYSFAN:
                        msg = "Warning: SYS fan RPM too low";
                        break;

                    case STS_ERR_SYSFAN:
                        msg = "Error: SYS fan not running";
                        break;

                    case STS_WARN_CPUTEMP:
                        msg = "Warning: CPU temp too high";
                        break;

                    case STS_ERR_CPUTEMP:
                        msg = "Warning: CPU temp critically high";
                        break;

                    case STS_WARN_BATTVOLTS:
                        msg = "Warning: Battery voltage too low";
                        break;

                    case STS_ERR_BATTVOLTS:
                        msg = "Error: Battery voltage critically low";
                        break;

                    case STS_WARN_CVLOWMEM:
                        msg = "Warning: Memory is low";
                        break;

                    case STS_WARN_DISKLOW:
                        msg = "Warning: Disk space is low";
                        break;

                    case STS_WARN_NOSENSORACCESS:
                        msg = "Warning: Cannot read hardware status";
                        break;

                    case STS_WARN_NOLED:
                        msg = "Warning: Cannot control LEDs";
                        break;

                    default:
                        msg = string.Format("Unknown error code {0}", hwErr);
                        break;
                }
                // While an export message is showing the new code is recorded but not displayed;
                // red is applied only for a non-empty message.
                if (!m_msgInCycle) {
                    if (!string.IsNullOrEmpty(msg)) {
                        lblMsg.ForeColor = Color.Red;
                    }
                    if (lblMsg.Text != msg) {
                        lblMsg.Text = msg;
                    }
                }
            }
        }

        /// <summary>
        /// Passes only if the file exists and, when an adapter named "CH1" is present, its MAC
        /// address starts with the prefix in the code; the first adapter with that name decides,
        /// and with no such adapter the check passes. Shown ends the application when this returns
        /// false.
        /// </summary>
        bool CheckValidController() {
            if (!System.IO.File.Exists(@"c:\Windows\sysnative\Local2a.dll")) {
                return false;
            }
            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
            for (int i=0; i < nics.Length; i++) {
                NetworkInterface nic = nics[i];
                if (string.Compare(nic.Name, "CH1") == 0) {
                    // PhysicalAddress.ToString returns uppercase hex digits without separators,
                    // which is the form StartsWith compares against.
                    string mac = nic.GetPhysicalAddress().ToString();
                    if (!mac.StartsWith("000BAB")) {
                        return false;
                    }
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// displayNum is 0 from the Configure button and 1 to 6 from a double-click on a panel. A
        /// passcode is only asked for when one is set, and anything but OK aborts. ShowDialog runs
        /// inside the main loop's DoEvents call, so vision updates and status polling pause until
        /// the dialog closes.
        /// </summary>
        private void Configure(int displayNum) {
            frmCVConfig form = new frmCVConfig();
            if (!string.IsNullOrEmpty(m_settings.Passcode)) {
                if (frmGetPassword.GetExistingPassword("Passcode", m_settings.Passcode) != DialogResult.OK) {
                    return;
                }
            }
            form.DisplayNumber = displayNum;
            form.MainForm = this;
            form.ShowDialog();
        }

        /// <summary>
        /// For a valid project, index 0 stays 0 and index k picks entry k of a sorted list holding
        /// 0 and every positive camera number the project reports for slots 1 to 6. If the project
        /// reports 3, 0 and 1, the list is [0, 1, 3], index 2 gives 3, and index 3 falls back to
        /// the first user camera. An invalid project gives 0. Without a project, indexes 0 to 3 map
        /// to 3 to 6 and 4 and up map down by 3, so 4 gives 1.
        /// </summary>
        private int GetCameraNumber(int projectNumber, int cameraIndex) {
            List<int> list = new List<int>();
            if (projectNumber > 0) {
                CVisionProject proj = m_vision.Projects[projectNumber];
                if (proj.Valid) {
                    if (cameraIndex > 0) {
                        list.Add(0);
                        for (int i = 1; i <= 6; i++) {
                            int num = proj.GetProjectCameraNumber(i);
                            if (num > 0) {
                                list.Add(num);
                            }
                        }
                        list.Sort();
                        if (cameraIndex >= list.Count) {
                            cameraIndex = proj.GetFirstUserCamera();
                        } else
                            cameraIndex = list[cameraIndex];
                    }
                } else {
                    cameraIndex = 0;
                }
            } else {
                if (cameraIndex < 4) {
                    cameraIndex += 3;
                } else {
                    cameraIndex -= 3;
                }
            }
            return cameraIndex;
        }

        /// <summary>
        /// Both config files live under the application drive in \opt\VG.
        /// </summary>
        private string GetGUIConfigFilePath() {
            return string.Format(@"{0}\opt\VG\guiconfig.dat", ecCore.AppDrive);
        }

        /// <summary>
        /// With a valid project the text names the project and the resolved camera with its channel
        /// name; otherwise the raw CameraIndex is shown, 0 to 3 as GigE1 to GigE4 and 4 and up as
        /// USB counted from 1, so index 4 reads "Camera: USB1".
        /// </summary>
        private string GetDescriptText(int displayIndex) {
            string strDescr;
            SCVDisplay display = m_settings.Displays[displayIndex];
            int projectNumber = display.Project;
            int cameraIndex = display.CameraIndex;
            CVisionProject proj = m_vision.Projects[projectNumber];
            if (projectNumber != 0 && proj.Valid) {
                if (cameraIndex == 0) {
                    strDescr = string.Format("Project: {0}, Camera: Any", projectNumber);
                } else {
                    int camNum = GetCameraNumber(projectNumber, cameraIndex);
                    int physCamNum = proj.GetPhysCameraNumber(camNum);
                    string camName = GetCamChannelName(physCamNum);
                    strDescr = string.Format("Project: {0}, Camera: {1} ({2})", projectNumber, camNum, camName);
                }
            } else {
                if (cameraIndex < 4) {
                    strDescr = string.Format("Camera: GigE{0}", cameraIndex + 1);
                } else {
                    strDescr = string.Format("Camera: USB{0}", cameraIndex - 3);
                }
            }
            return strDescr;
        }

        private string GetSysConfigFilePath() {
            return String.Format(@"{0}\opt\VG\sysconfig.dat", ecCore.AppDrive);
        }

        /// <summary>
        /// If the file cannot be opened, the constructor defaults remain; each missing key falls
        /// back to the default given in its call. Each Sequences entry must be an integer, since
        /// int.Parse throws on anything else.
        /// </summary>
        private void LoadSettings() {
            CWBCommon conFile = new CWBCommon();
            string path = GetGUIConfigFilePath();
            char[] delimeters = { ',' };
            if (conFile.EnvOpenFile(path)) {
                string seqVals = null;
                m_settings.ShowTitle = conFile.EnvGetValue("ShowTitle", false);
                m_settings.NumOfDisplays = conFile.EnvGetValue("NumOfDisplays", 0);
                conFile.EnvGetValue("Passcode", "", ref m_settings.Passcode);

                for (int i = 0; i < MAX_VIDEODISPLAYS; i++) {
                    SCVDisplay display = m_settings.Displays[i];
                    string key = String.Format("Display{0}/", i+1);
                    display.Project = conFile.EnvGetValue(key + "Project", 0);
                    display.CameraIndex = conFile.EnvGetValue(key + "CameraIndex", 0);
                    display.Channel = conFile.EnvGetValue(key + "Channel", 0);
                    display.AllowLiveVideo = conFile.EnvGetValue(key + "AllowLiveVideo", true);
                    display.ShowLive = conFile.EnvGetValue(key + "ShowLive", false);
                    display.AllowZoom = conFile.EnvGetValue(key + "AllowZoom", true);
                    display.DisplayGraphics = conFile.EnvGetValue(key + "DisplayGraphics", true);
                    display.Sequences.Clear();
                    conFile.EnvGetValue(key + "Sequences", "", ref seqVals);
                    if (!string.IsNullOrEmpty(seqVals)) {
                        String[] seqArray = seqVals.Split(delimeters, StringSplitOptions.RemoveEmptyEntries);
                        for (int j = 0; j < seqArray.Length; j++) {
                            display.Sequences.Add(int.Parse(seqArray[j]));
                        }
                    }
                    // A slot with no stored sequences gets sequence 1, so every display has at
                    // least one entry after loading.
                    if (display.Sequences.Count == 0) {
                        display.Sequences.Add(1); //the default program
                    }
                }
                conFile.EnvCloseFile();
            }
        }

        /// <summary>
        /// Only records a flag or stores data; the network refresh itself happens on the next pass
        /// of the main loop. Event IDs other than these two are ignored.
        /// </summary>
        private void ServerEvent(object sender, ClientIF.ServerEventArgs e) {

            switch (e.EventID) {
                case ((int)ClientIF.CVEventIDs.NetAdapterSettings):
                    m_updateNetworkDisplay = true;
                    break;
                case ((int)ClientIF.CVEventIDs.PasscodeSettings):
                    // The passcode received from the server replaces the local one and is written
                    // to the file right away.
                    m_settings.Passcode = e.Data;
                    SaveSettings(null);
                    break;
            }
        }

        /// <summary>
        /// Brings the Model and Version keys in line with the running program, writing the file
        /// only when either value differs; the version text has the same format as the firmware
        /// label.
        /// </summary>
        private void UpdateSysConfigFile() {
            string model = null;
            string version = null;
            bool updated = false;
            CWBCommon conFile = new CWBCommon();
            string path = GetSysConfigFilePath();
            if (conFile.EnvOpenFile(path)) {
                conFile.EnvGetValue("Model", "", ref model);
                if (string.Compare(beldaNor.Utils.CVModel, model) != 0) {
                    conFile.EnvSetValue("Model", beldaNor.Utils.CVModel);
                    updated = true;
                }
                string ver = String.Format("{0} {1}", beldaNor.Utils.CVVersion, beldaNor.Utils.CVVersionSuffix);
                conFile.EnvGetValue("Version", "", ref version);
                if (string.Compare(ver, version) != 0) {
                    conFile.EnvSetValue("Version", ver);
                    updated = true;
                }
                if (updated) {
                    conFile.EnvFlushFile();
                }
                conFile.EnvCloseFile();
            }
        }

        /// <summary>
        /// Order matters here: m_vision and m_settings must exist before LoadSettings and the
        /// control setup, and m_loading stays true until the control arrays are filled, so resize
        /// and selection events raised during setup are ignored.
        /// </summary>
        private void frmCVMain_Load(System.Object sender, System.EventArgs e) {
            m_formIsShown = false;
            lblMsg.Text = "";
            m_vision = AppMain.VisionGuide.Vision;
            m_settings = new SCVSettings();
            CVMonIF = new CCVMonIF();
            CVMonIF.Initialize();
            UpdateSysConfigFile();

            // Open the vision projects.
            AppMain.VisionGuide.OpenCVProjects();
            m_vision.ProjectLoaded += m_vision_ProjectLoaded;

            LoadSettings();

            // With ShowTitle off, the window has neither a caption nor a control box.
            if (m_settings.ShowTitle) {
                this.Text = "MIVOLIX Compact Vision";
                this.ControlBox = true;
            } else {
                this.Text = "";
                this.ControlBox = false;
            }

            m_gboxDisplays = new ecGroupBox[MAX_VIDEODISPLAYS];
            m_lblDescripts = new ecLabel[MAX_VIDEODISPLAYS];
            m_lblZooms = new ecLabel[MAX_VIDEODISPLAYS];
            m_cmbZooms = new ecComboBox[MAX_VIDEODISPLAYS];
            m_chkLives = new ecCheckBox[MAX_VIDEODISPLAYS];
            m_videoDisplays = new ctlVideoDisplay[MAX_VIDEODISPLAYS];
            // Slot 0 reuses the designer controls, whose handlers InitializeComponent already
            // wired; slots 1 to 5 are created and wired here, so each handler is attached once per
            // slot.
            for (int i = 0; i < MAX_VIDEODISPLAYS; i++) {
                ecGroupBox gb;
                ecLabel lblDescript;
                ecLabel lblZoom;
                ecComboBox cmbZoom;
                ecCheckBox chkLive;
                ctlVideoDisplay picVision;
                if (i == 0) {
                    gb = gboxDisplay;
                    lblDescript = this.lblDescript;
                    lblZoom = this.lblZoom;
                    cmbZoom = this.cmbZoom;
                    chkLive = this.chkLive;
                    picVision = this.picVision;
                    m_gboxDisplays[0] = gb;
                    m_lblDescripts[0] = lblDescript;
                    m_lblZooms[0] = lblZoom;
                    m_cmbZooms[0] = cmbZoom;
                    m_chkLives[0] = chkLive;
                } else {
                    gb = new ecGroupBox();
                    lblDescript = new ecLabel();
                    lblZoom = new ecLabel();
                    cmbZoom = new ecComboBox();
                    chkLive = new ecCheckBox();
                    picVision = new ctlVideoDisplay();

                    m_gboxDisplays[i] = gb;
                    m_lblDescripts[i] = lblDescript;
                    m_lblZooms[i] = lblZoom;
                    m_cmbZooms[i] = cmbZoom;
                    m_chkLives[i] = chkLive;

                    chkLive.CheckedChanged += new System.EventHandler(chkLive_CheckedChanged);
                    chkLive.Click += new EventHandler(chkLive_Click);
                    cmbZoom.SelectedIndexChanged += new System.EventHandler(cmbZoom_SelectedIndexChanged);
                }

                gb.Tag = i;
                gb.Parent = this;
                gb.Visible = false;
                gb.Text = string.Format(CCaptions.GetCaption(4462), i + 1);

                lblDescript.Text = "";
                lblDescript.Tag = i;
                lblDescript.Parent = gb;
                // The loop variables hide the designer fields of the same names, so "this." is
                // needed to reach the template control rather than the slot's own.
                lblDescript.Location = this.lblDescript.Location;
                lblDescript.AutoSize = true;

                lblZoom.Tag = i;
                lblZoom.Parent = gb;
                lblZoom.Text = this.lblZoom.Text;
                lblZoom.Location = this.lblZoom.Location;
                lblZoom.Size = this.lblZoom.Size;

                cmbZoom.Tag = i;
                cmbZoom.Parent = gb;
                cmbZoom.Location = this.cmbZoom.Location;
                cmbZoom.Size = this.cmbZoom.Size;
                // The first item carries the value -1 and the rest are percentages;
                // cmbZoom_SelectedIndexChanged passes -1 through and divides the others by 100.
                cmbZoom.Items.Add(new SListItem(beldaNor.CCaptions.GetCaption(4403), -1));
                cmbZoom.Items.Add(new SListItem("50%", 50));
                cmbZoom.Items.Add(new SListItem("75%", 75));
                cmbZoom.Items.Add(new SListItem("100%", 100));
                cmbZoom.Items.Add(new SListItem("150%", 150));
                cmbZoom.Items.Add(new SListItem("200%", 200));
                cmbZoom.Items.Add(new SListItem("300%", 300));
                cmbZoom.Items.Add(new SListItem("400%", 400));
                cmbZoom.Items.Add(new SListItem("800%", 800));
                // This runs while m_loading is still true, so the zoom handler does nothing here.
                cmbZoom.SelectedIndex = 0;

                chkLive.Tag = i;
                chkLive.Parent = gb;
                chkLive.Text = this.chkLive.Text;
                chkLive.Location = this.chkLive.Location;
                chkLive.Size = this.chkLive.Size;

                m_videoDisplays[i] = picVision;

                picVision.Vision = m_vision;
                picVision.Parent = gb;
                picVision.Location = this.picVision.Location;
                picVision.Visible = true;

                picVision.BorderStyle = BorderStyle.FixedSingle;
                picVision.ControlPanelVisible = false;
                picVision.Tag = i;
                picVision.DoubleClick += new System.EventHandler(picVision_DoubleClick);
                picVision.CaptionChanged += new ctlVideoDisplay.CaptionChangedEventHandler(m_display_CaptionChanged);
                picVision.EnableCaptionChanged = true;
                // Registers the panel in the vision object's display list; setting Vision above
                // only gives the panel a reference to m_vision.
                m_vision.VideoDisplays.Add(picVision);

                // Runtime Graphics (GUI runtime graphics) are now only created
                // and sent by the GUI, so set this to prevent the vision server
                // from trying to send graphic requests.
                picVision.RuntimeGraphicsOnly = true;
                picVision.GraphicsEnabled = true;
            }

            // Cleared before UpdateMainWindow and the layout below so that their guarded code
            // actually runs.
            m_loading = false;
            UpdateMainWindow();
            // Development mode shows a sizable window with an Exit button, capped at 900 by 820 on
            // screens wider than 900 pixels; otherwise the window is maximized and laid out right
            // away through the Resize handler.
            if (beldaNor.Utils.CVDev) {
                this.WindowState = FormWindowState.Normal;
                this.FormBorderStyle = FormBorderStyle.Sizable;
                this.Text = "CV Dev";
                this.ControlBox = true;
                btnExit.Visible = true;
                Rectangle screen = Screen.PrimaryScreen.Bounds;
                if (screen.Width > 900) {
                    this.Size = new System.Drawing.Size(900, 820);
                }
                beldaNor.Utils.CenterOnScreen(this);
            } else {
                this.WindowState = FormWindowState.Maximized;
                this.btnExit.Visible = false;
                frmCVMain_Resize(this, null);
            }

            m_updateNetworkDisplay = false;
            m_updateProjectNumber = 0;
            // Subscribed only after settings and controls exist, because ServerEvent writes
            // m_settings.
            AppMain.ServerIF.ServerEvent += new ClientIF.ServerEventHandler(ServerEvent);
            
            m_vision.UpdateServerRuntimeParams = true;
        }

        /// <summary>
        /// Places the error and status indicators on either side of the form's centre, with the
        /// message to the right of the status box, then redoes the full display layout, including
        /// its wait of up to 3 seconds for grabs.
        /// </summary>
        private void frmCVMain_Resize(object sender, EventArgs e) {
            if (!m_loading) {
                int midX = this.Width / 2;
                lblStatusLabel.Left = midX + 8;
                lblStatus.Left = lblStatusLabel.Width + lblStatusLabel.Left + 4;
                lblError.Left = midX - lblError.Width - 8;
                // Puts the error label text 4 pixels to the left of its indicator box.
                int tempW = (-4) - lblErrorLabel.Width;
                lblErrorLabel.Left = lblError.Left + tempW;
                lblMsg.Left = lblStatus.Width + lblStatus.Left + 16;
                SetNumOfDisplays(m_settings.NumOfDisplays);
            }
        }

        /// <summary>
        /// The combo box's Tag selects the panel; -1 is passed through unchanged and a percentage
        /// becomes a factor, so 150 gives 1.5.
        /// </summary>
        private void cmbZoom_SelectedIndexChanged(object sender, EventArgs e) {
            if (!m_loading) {
                ecComboBox cmbBox = (ecComboBox)sender;
                int index = (int)cmbBox.Tag;
                double zoom;
                int iZoom = ((SListItem)cmbBox.SelectedItem).Value;
                if (iZoom == -1) {
                    zoom = -1;
                } else {
                    zoom = (double)iZoom / 100;
                }
                m_videoDisplays[index].Zoom = zoom;
            }
        }

        /// <summary>
        /// IgnoreChange skips the handler when the code itself unchecks the box. When checked, the
        /// camera is resolved from the slot's settings, and live is refused if the project is
        /// invalid, the camera is missing or it is not active locally. Every change that is not
        /// ignored is saved to the settings file.
        /// </summary>
        private void chkLive_CheckedChanged(object sender, EventArgs e) {
            if (!m_loading) {
                ecCheckBox chkLive = (ecCheckBox)sender;
                int index = (int)chkLive.Tag;
                if (!chkLive.IgnoreChange) {
                    SCVDisplay display = m_settings.Displays[index];
                    if (chkLive.Checked) {
                        CVisionProject proj;
                        CCamera cam = null;
                        int camNum;
                        bool cameraActive = false;
                        proj = m_vision.Projects[display.Project];
                        if (proj.Valid) {
                            int camIndex;
                            // A real project with CameraIndex 0 ("Any") uses the project's first
                            // user camera; every other case goes through GetCameraNumber.
                            if (proj.ProjectNumber > 0 && display.CameraIndex == 0) {
                                camIndex = proj.GetFirstUserCamera();
                            } else {
                                camIndex = GetCameraNumber(display.Project, display.CameraIndex);
                            }
                            cam = proj.get_Cameras(camIndex);
                        }
                        if (proj.Valid && cam != null) {
                            camNum = cam.CameraNumber;
                            if (m_vision.IsLocalCameraActive(camNum)) {
                                cameraActive = true;
                            } else if (m_formIsShown) {
                                beldaNor.Utils.MsgBox(
                                    string.Format("Live video cannot be displayed for camera {0}.\n\nThe camera was not detected during startup", GetCamChannelName(camNum)));
                            }
                        }
                        if (!cameraActive) {
                            // IgnoreChange brackets the assignment so the nested CheckedChanged it
                            // raises does nothing; this call then goes on to store false.
                            chkLive.IgnoreChange = true;
                            chkLive.Checked = false;
                            chkLive.IgnoreChange = false;
                        }
                    }
                    m_videoDisplays[index].ShowLiveCV = chkLive.Checked;
                    display.ShowLive = chkLive.Checked;

                    SaveSettings(null);
                }
            }
        }

        /// <summary>
        /// Slot indexes are 0-based while Configure takes display numbers from 1.
        /// </summary>
        void picVision_DoubleClick(object sender, EventArgs e) {
            int index = (int)((ctlVideoDisplay)sender).Tag;
            Configure(index + 1);
        }


        private void btnConfigure_Click(object sender, EventArgs e) {
            Configure(0);
        }

        /// <summary>
        /// The controller check runs first, and a failure ends the application and closes the form.
        /// Otherwise this handler never returns until exit: each pass updates vision, polls status,
        /// pumps UI events, sleeps 10 ms and applies deferred refreshes, and once m_close is set it
        /// shuts down CVMonIF and the application.
        /// </summary>
        private void frmCVMain_Shown(object sender, EventArgs e) {
            if (false == CheckValidController()) {
                AppMain.EndApplication();
                this.Close();
                return;
            }
            AppMain.ServerIF.StartCVSlave();
            lblMsg.ForeColor = Color.Red;
            m_formIsShown = true;
            m_close = false;
            m_hwErrCode = 0;
            // Both stopwatches are created here, so UpdateStatus must not be called before the
            // form is shown.
            m_msgTimer = new Stopwatch();
            m_msgInCycle = false;
            
            // Update Vision Guide loop
            m_updateStatusTimer = new Stopwatch();
            m_updateStatusTimer.Start();
            do {
                m_vision.Update();
                UpdateStatus();
                // Checked right after UpdateStatus so that a forced failure ends the loop without
                // pumping another round of events.
                if (m_close) {
                    break;
                }

                // Update displays
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
                // These flags are raised by event handlers and acted on here, so the refresh and
                // the blocking relayout run from the loop rather than inside those handlers.
                if (m_updateNetworkDisplay) {
                    m_updateNetworkDisplay = false;
                    UpdateMainWindow();
                }
                // A load of any project triggers a relayout of every display, not only those
                // showing that project.
                if (m_updateProjectNumber > 0) {
                    m_updateProjectNumber = 0;
                    SetNumOfDisplays(m_settings.NumOfDisplays);
                }

            } while (!m_close);
            CVMonIF.Shutdown();
            AppMain.EndApplication();
            Close();
        }

        /// <summary>
        /// Only raises the exit flag; the main loop in Shown performs the shutdown steps.
        /// </summary>
        private void frmCVMain_FormClosing(object sender, FormClosingEventArgs e) {
            m_close = true;
        }

        private void frmCVMain_KeyDown(object sender, KeyEventArgs e) {

            // KeyPreview is enabled in the designer, so these Ctrl+Alt+Shift combinations reach
            // the form even when a child control has focus; Q quits at once, while R and S ask for
            // confirmation and then request a restart or shutdown before setting the exit flag.
            if (e.Alt && e.Shift && e.Control) {
                switch (e.KeyCode) {
                    case Keys.Q:
                        m_close = true;
                        break;
                    case Keys.R:
                        if (beldaNor.Utils.AskYesNo("Are you sure that you want to restart the system?") == DialogResult.Yes) {
                            beldaNor.Utils.RebootWindows();
                            m_close = true;
                        }
                        break;
                    case Keys.S:
                        if (beldaNor.Utils.AskYesNo("Are you sure that you want to shut down the system?") == DialogResult.Yes) {
                            beldaNor.Utils.ShutdownWindows();
                            m_close = true;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Centres the title and keeps the IP label 12 pixels from the panel's right edge.
        /// </summary>
        private void panTitle_Resize(object sender, EventArgs e) {
            if (!m_loading) {
                int midX = panTitle.Width / 2;
                lblTitle.Left = midX - lblTitle.Width / 2;

                int xOffset = -12 - lblIPAddress.Width;
                lblIPAddress.Left = panTitle.Width + xOffset;
            }
        }

        /// <summary>
        /// Not guarded by m_loading; the warning appears only when the box is checked at the time
        /// the click event runs.
        /// </summary>
        private void chkLive_Click(object sender, EventArgs e) {
            ecCheckBox chkLive = (ecCheckBox)sender;
            if (chkLive.Checked) {
                beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(4461),
                    MessageBoxIcon.Warning);
            }
        }

        private void btnExit_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Only records the number; the main loop redoes the layout on its next pass.
        /// </summary>
        private void m_vision_ProjectLoaded(object sender, CVision.ProjectLoadedEventArgs e) {
            m_updateProjectNumber = e.ProjectNumber;
        }

        /// <summary>
        /// Builds the caption from the camera number and sequence name the panel reports, leaving
        /// out the sequence when its name is empty or "0"; project 2 with camera 1 on physical
        /// camera 3 and sequence "A" reads "Project: 2, Camera: 1 (GigE1), Sequence: A". Without a
        /// valid project the text falls back to GetDescriptText.
        /// </summary>
        private void m_display_CaptionChanged(object sender, ctlVideoDisplay.CaptionChangedEventArgs e) {
            ctlVideoDisplay display = (ctlVideoDisplay)sender;
            int index = (int)display.Tag;
            int projectNumber = display.ProjectNumber;
            CVisionProject proj = m_vision.Projects[projectNumber];
            int camNum = e.CameraNumber;
            string seqName = e.SeqName;
            string strDescr;
            if (projectNumber > 0 && proj.Valid) {
                int physCamNum = proj.GetPhysCameraNumber(camNum);
                string camName = GetCamChannelName(physCamNum);
                if (string.IsNullOrEmpty(seqName) || seqName == "0") {
                    strDescr = string.Format("Project: {0}, Camera: {1} ({2})", projectNumber, camNum, camName);
                } else {
                    strDescr = string.Format("Project: {0}, Camera: {1} ({2}), Sequence: {3}", projectNumber, camNum,
                        camName, seqName);
                }
            } else {
                strDescr = GetDescriptText(index);
            }
            m_lblDescripts[index].Text = strDescr;
        }

    }
}

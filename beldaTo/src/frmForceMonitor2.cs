using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using beldaNor;
using ecForce;

using Infragistics.Win.UltraWinTabControl;

namespace beldaTo
{
	internal partial class frmForceMonitor2 : Form
	{
        /// <summary>
        /// The core object this window works with. It is assigned from outside the form after
        /// construction, so nothing in the constructor can use it.
        /// </summary>
        public ecCore AppMain;                      // set in call to New
        /// <summary>
        /// Window handle used as the owner for message boxes. The constructor sets it to 0, which
        /// means no owner handle is known yet; it holds a real handle only after the form is shown.
        /// </summary>
        public int OwnerHwnd;                       // set in call to Show
        /// <summary>
        /// Force editor controls for the logged/live view and for the runtime view. They are public
        /// so code outside the form can reach them.
        /// </summary>
        public ecForce.ctlForceEditor m_ctlForceEditor;
        public ecForce.ctlForceEditor m_ctlForceEditorRT;

        #region Members and Definitions 

        // data view tab indices
        private static int TAB_FM2_FORCE = 0;        // must match order on form
        /// <summary>
        /// These tab indices are static, so every instance of the form shares them. Each value must
        /// equal the position of its page in tabViews, or a lookup will select the wrong view.
        /// </summary>
        private static int TAB_FM2_POS1D = 1;
        private static int TAB_FM2_POS2D = 2;
        private static int TAB_FM2_POSDIFF = 3;
        private static int TAB_FM2_FORCEMULTI = 4;
        private static int TAB_FM2_TORQUEMULTI = 5;
        private static int TAB_FM2_POS2DMULTI = 6;
        private static int TAB_FM2_POSDIFFMULTI = 7;

        // start and end time values that indicate no time is entered (not constrained)
        // max live monitoring time that can be entered
        private static float INVALID_STARTENDTIME = -1f;
		/// <summary>
		/// Upper bound for a live monitoring time entered by the user. Like the other limits here,
		/// it is static and shared by all instances.
		/// </summary>
		private static float MAX_LIVE_TIME = 600f;

        // maximum number of log files that can be added for multi files view
        private static int MAX_LOG_FILES = 50;

        // force and position data for data grids
        private SForceData[] m_forceData;
        private SForceData[] m_pos1DData;               // displayed in 1D position grid
        private SForceData[] m_posDiffData;             // displayed in force grid

        // set to true when closing to exit loop reading live data if needed
        private bool m_closing = false;

        // shows force data or position difference data
        private EDisplayMode m_displayMode;

        // true to disable updating the data grids for playback don't delay if not
        // showing these grids
        private bool m_dataUpdateDisabled;

        // true if force and position data events are enabled (used to block updates)
        private bool m_dataEventsEnabled;

        // the number of the FMonitor file we want to monitor
        private int m_fmNumberToMonitor;

        // number of FMonitor file being monitored, used to set selection
        private int m_fmNumberMonitored;

        // index of the FMonitor object selected, shared by config tabs
        private int m_forceMonObjIndex;

        // data for the graphs as we update them, we assume that only one of these
        // is ever set at one time, so we don't have to use separate members for
        // each control see EGraphData for types, store most recent points, shown
        // in multi file view, set currently used graph here so we don't have to
        // check it repeatedly
        private SGraphData m_graphDataCurr;
        // runtime monitor/sequence view data
        private SGraphData m_graphDataRuntime;
        // single log file data
        private SGraphData m_graphDataSingleFile;
        // connected live data
        private SGraphData m_graphDataLive;
        // multiple log files data, indices match files in log files list, set any
        // graph contained in here as the current graph entire range of data is
        // stored here
        private SGraphData[] m_graphDataMultiFile;

        // initialized to kGraphLineThickness, 2 when slow mode is enabled
        private int m_graphLineThickness;

        // true when currently getting live data,or waiting to for the first data
        // to be returned
        private bool m_liveActive;

        // true when live monitoring is active and the start or end time is changed
        private bool m_liveStartEndChanged;

        // true when loading data from the FMonitor file to block events from
        // triggering a reload
        private bool m_loading;

        // log file object for reading log files
        private CFGLogFile m_logFile;

        // path for the log file folder for getting files in the folder if needed
        private string m_logFileFolder;

        // true when the log start and end fields change, flag used to optimize
        // updating log data
        private bool m_logStartEndChanged;

        // footer information for the log file
        private ecForce.SFGMonitorData m_monitorFooter;

        // true when multiple log files have been loaded and are displayed, should
        // be set to false when an operation is done that requires reloading multi
        // files (changing duration, getting new log files for same FM monitor,
        // etc.)
        private bool m_multiFilesLoaded;

        // paths for the log files for multiple file view, index of item when it
        // was added is stored as its index in m_graphDataMultiFile
        private List<SLogFileItem> m_multiIndividualLogFiles;
        /// <summary>
        /// Log files found in the chosen folder for multi-file view. It is kept apart from
        /// m_multiIndividualLogFiles so either source can be shown without rebuilding the other.
        /// </summary>
        private List<SLogFileItem> m_multiFolderLogFiles;

        // set to true when a log file is loaded from runtime data view, tells
        // updateForceData that a log file is loaded in, after updateForceData
        // call, reset to false
        private bool m_newDataFromController;

        // true when receiving data from live monitoring, set false if live data
        // is enabled but appears to not be sent
        private bool m_receivingLiveData;

        // true when we are monitoring a runtime force data source
        private bool m_runtimeActive;

        // channel being monitored, -1 if none
        private int m_runtimeChannelMonitored;

        // set to true to override value of runtime FMonitor view checkbox
        private bool m_runtimeFMViewEnabled;

        // force data sensor, various logic to enable timing or not also, different
        // from one shared by the configure sets and view controls
        private int m_runtimeSensorNumber;

        // set to true to override value of runtime sequence view checkbox
        private bool m_runtimeSeqViewEnabled;

        // monitored robot, shared by config tab controls and view controls
        private int m_robotNumber;

        // force sensor number indexed by m_sensorNumber, shared by all configure
        // sets
        private int m_sensorNumber;

        // sequence number we want to monitor, -1 for don't care
        private int m_seqNumberToMonitor;

        // sequence number being monitored, NULL if none
        private int m_seqNumberMonitored;

        // file name for single file mode, there is no operation to load it until
        // the start/end time have been set this is set when a file is selected,
        // flag forces a reload when this changes
        private string m_singleLogFilePath;

        // true when the single log file is valid and data has been read in, used
        // to determine when to enable the open button and start/end time boxes
        private bool m_singleLogFileValid;

        // true to have logic that determines when live monitoring is stopped
        private bool m_stopLive;

        // true when we are triggered
        private bool m_triggered;

        // indices for the upper and lower trigger levels
        private int m_triggerIndex;

        // true if the trigger is inside the upper and lower levels
        private bool m_triggerInside;

        /// <summary>
        /// Bounds read from txtLowerLevel and txtUpperLevel. Whether data counts as triggered
        /// depends on m_triggerInside: true tests for values between the two levels, false tests
        /// for values outside them. Keep lower at or below upper, or the inside range is empty.
        /// </summary>
        private float m_triggerLowerLevel;
        private float m_triggerUpperLevel;

        /// <summary>
        /// Step ID entered in txtStepID for the trigger, paired with the levels above.
        /// </summary>
        private int m_triggerStepID;

        // trigger levels per sensor, all data read from FMonitor file for the FM
        // object
        private STriggerLevels[] m_triggerLevels;

        // true to update the graphs, do it once data has been loaded in,
        // async_Reload_Get_Records_callback and it's helper take a long time, and
        // there is no need to update the graphs if we are in the middle of loading
        private bool m_updateGraphs;

        /// <summary>
        /// Companion to m_updateGraphs, for the data grids rather than the graphs.
        /// </summary>
        private bool m_updateData;

        /// <summary>
        /// Container for designer-created components that need disposal. DisposeComponents releases
        /// it.
        /// </summary>
        private IContainer components;
        private ecGraph graphForce;
        private ecGraph graphTorque;
        private ecButton btnStartLive;

        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so its handler can update the graphs
        /// and grids directly without marshalling.
        /// </summary>
        private System.Windows.Forms.Timer tmrUpdate;
        private ecGroupBox gboxConfig;
        private ecComboBox cmbSensor;
        private ecLabel lblSensor;
        private ecGroupBox gboxTrigger;
        private ecLabel lblUpperLevelUnits;
        private ecLabel lblLowerLevelUnits;
        private ecLabel lblPercent;
        private ecLabel lblTiming;
        private ecTextBox txtUpperLevel;
        private ecLabel lblUpperLevel;
        private ecTextBox txtLowerLevel;
        private ecLabel lblLowerLevel;
        private ecComboBox cmbSource;
        private ecLabel lblSource;
        private ecComboBox cmbForceMonObj;
        private ecLabel lblForceMonObj;
        private ecComboBox cmbForceFile;
        private ecLabel lblForceFile;
        private ecComboBox cmbRobot;
        private ecLabel lblRobot;
        private ecRadioButton optOutside;
        private ecRadioButton optInside;
        private ecButton btnResetSensor;
        /// <summary>
        /// Force grid. ColData holds the row label, followed by force columns FX, FY, FZ and torque
        /// columns TX, TY, TZ. Code that fills rows by column position depends on this order.
        /// </summary>
        private DataGridView dgForce;
        private DataGridViewTextBoxColumn ColData;
        private DataGridViewTextBoxColumn FX;
        private DataGridViewTextBoxColumn FY;
        private DataGridViewTextBoxColumn FZ;
        private DataGridViewTextBoxColumn TX;
        private DataGridViewTextBoxColumn TY;
        private DataGridViewTextBoxColumn TZ;
        private ecTextBox txtStepID;
        private ecLabel lblStepID;
        private ecGroupBox gboxData;
        private ecLabel lblDataTitle;
        private Panel panel2;
        private ecTextBox txtEnd;
        private ecRadioButton optEndStepID;
        private ecRadioButton optEndTime;
        private ecLabel lblDataEnd;
        private Panel panStart;
        private ecTextBox txtStart;
        private ecRadioButton optStartStepID;
        private ecRadioButton optStartTime;
        private ecLabel lblDataStart;
        private Panel panControls;
        private Panel panTitle;
        private ecRadioButton optLog;
        private ecLabel lblDataMode;
        private ecRadioButton optLive;
        /// <summary>
        /// Data view tabs. The page order here defines the TAB_FM2_* index values, so reordering
        /// pages means updating those indices too.
        /// </summary>
        private UltraTabControl tabViews;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraTabPageControl ultraTabPageControl3;
        private UltraTabPageControl ultraTabPageControl4;
        private ecLabel lbl1DPosData;
        private DataGridView dgPos1D;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private ecGraph graphPos1DY;
        private ecGraph graphPos1DX;
        private ecGraph graphPos2DYZ;
        private ecGraph graphPos2DXY;
        private ecCheckBox chkAxis1;
        private ecCheckBox chkAxis6;
        private ecCheckBox chkAxis2;
        private ecCheckBox chkAxis5;
        private ecCheckBox chkAxis3;
        private ecCheckBox chkAxis4;
        private ecCheckBox chkCurPosX;
        private ecCheckBox chkCurPosY;
        private ecCheckBox chkCurPosZ;
        private ecGroupBox gboxConfigLogData;
        private ecGroupBox gboxLogMultiFiles;
        private ecRadioButton optLogDataFiles;
        private ecRadioButton optLogDataFolder;
        private ecButton btnLogFileFolder;
        private ecLabel lblLogDataFolder;
        private ecButton btnRemoveFile;
        private ecButton btnAddFile;
        private ecLabel lblLogDataFiles;
        private System.Windows.Forms.ImageList image16;
        private ecGroupBox gboxLogData;
        private Panel panel1;
        private ecTextBox txtEndLog;
        private ecRadioButton optEndStepIDLog;
        private ecRadioButton optEndTimeLog;
        private ecLabel lblDataEndLog;
        private Panel panel3;
        private ecTextBox txtStartLog;
        private ecRadioButton optStartStepIDLog;
        private ecRadioButton optStartTimeLog;
        private ecLabel lblDataStartLog;
        private ecGraph graphPos2DXZ;
        private ecGraph graphPos1DZ;
        private ecGraph graphPosDiffZ;
        private ecGraph graphPosDiffY;
        private ecGraph graphPosDiffX;
        private DataGridView dgPosDiff;
        private ecRadioButton optRuntime;
        private ecGroupBox gboxConfigExec;
        private ecCheckBox chkRefPosZ;
        private ecCheckBox chkRefPosY;
        private ecCheckBox chkRefPosX;
        private UltraTabPageControl ultraTabPageControl5;
        private UltraTabPageControl ultraTabPageControl6;
        private UltraTabPageControl ultraTabPageControl7;
        private UltraTabPageControl ultraTabPageControl8;
        private ecGraph graphFzMulti;
        private ecGraph graphFyMulti;
        private ecGraph graphFxMulti;
        private ecRadioButton optSingleFile;
        private ecRadioButton optMultipleFiles;
        private ecGroupBox gboxLogSingleFile;
        private ecButton btnSingleFile;
        private ecLabel ecLabel1;
        private ecGraph graphTzMulti;
        private ecGraph graphTyMulti;
        private ecGraph graphTxMulti;
        private ecGraph graph2DXZMulti;
        private ecGraph graph2DYZMulti;
        private ecGraph graph2DXYMulti;
        private ecGraph graphDiffZMulti;
        private ecGraph graphDiffYMulti;
        private ecGraph graphDiffXMulti;
        private ecLabel lblPosDiffData;
        private ecGroupBox gboxSaveLiveRecord;
        private ecButton btnSaveLiveRecord;
        private Panel panLiveRecord;
        private ecLabel lblLive;
        private ecLabel lblRuntime;
        private ecLabel lblLog;
        private ecCheckBox chkEnableTrigger;
        /// <summary>
        /// Extra text columns that are not placed in any grid in this file.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private ecGroupBox gboxFMRecording;
        private ecCheckBox chkFMRecordEnabled;
        private ecComboBox cmbRTViewForceMonObj;
        private ecLabel lblRTViewForceMonObj;
        private ecComboBox cmbRTViewForceFile;
        private ecLabel lblRTViewForceFile;
        private ecGroupBox gboxFGSequence;
        private ecComboBox cmbFGSequence;
        private ecLabel lblFGSequence;
        private ecCheckBox chkFGSeqEnabled;
        private ecLabel lblLogFileFolder;
        private ecLabel lblSingleLogFile;
        private Panel panSingleLogFile;
        private ecLabel lblSingleLogFileTitle;
        private Panel panRuntime;
        private ecLabel lblLogFCSObj;
        private ecLabel lblLogSeqOrFMObj;
        private ecLabel lblLogRobot;
        private ecLabel lblRTStepIDs;
        private ecLabel lblRTTime;
        private ecLabel lblRTFCSObj;
        private ecLabel lblRTSeqOrFMObj;
        private ecLabel lblRTRobot;
        private ecLabel lblLogSensor;
        private ecLabel lblLogStepIDs;
        private ecLabel lblLogTime;
        private ecLabel lblRTSensor;
        private ecLabel lblRTViewSensor;
        private ecComboBox cmbRTViewRobot;
        private ecLabel lblRTViewRobot;
        private ecComboBox cmbRTViewSensor;
        private ecCheckBox chk2DRefPos;
        private ecCheckBox chk2DCurPos;
        /// <summary>
        /// Shows the log files chosen for multi-file view.
        /// </summary>
        private ListView lstLogFiles;
        private ecLabel lblLogFileStatus;

		#endregion

        #region Form Initialization and Termination

        /// <summary>
        /// InitializeComponent must run first, because every control field is null until it has
        /// created them.
        /// </summary>
        public frmForceMonitor2()
        {
            // required for Windows Form Designer support
            InitializeComponent();

            // store handle for message box owner
            OwnerHwnd = 0;
        }

        /// <summary>
        /// Releases the designer component container. The null check covers a form that never
        /// created the container, so calling this is harmless in that case.
        /// </summary>
        private void DisposeComponents()
        {
            if (components != null) {
                components.Dispose();
            }
        }

        #endregion

    }  // end frmForceMonitor2
}  // end ecMain

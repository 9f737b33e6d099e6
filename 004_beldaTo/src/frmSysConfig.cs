using System.Collections.Generic;
using System.Data;
using System.Management;
using System.Net.Sockets;
using System.Windows.Forms;

using Microsoft.Win32;

using AxProgEdit70;
using AxPropGrid70;

using beldaNor;
using ecController;
using ecDrives70;
using ecPublicClassesLib;
using ecOptions;
using ecSimulator;
using jalmeTix;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;

using RTLib70;
using CommonClassesLib;
using ForceHelperLib;

namespace beldaTo
	{
	internal partial class frmSysConfig : System.Windows.Forms.Form
		{
		private System.Windows.Forms.TreeView treeController;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl8;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl9;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl10;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl11;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl12;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl13;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl14;
		private beldaNor.ecLabel lblControllerSerialLabel;
		private beldaNor.ecLabel lblMACAddressLabel;
		private beldaNor.ecLabel lblFirmwareLabel;
		private beldaNor.ecLabel lblRobotModelLabel;
		private System.Windows.Forms.PictureBox picRobot;
		private beldaNor.ecLabel lblRobotLength1;
		private beldaNor.ecLabel lblRobotType;
		private beldaNor.ecButton btnClose;
		private beldaNor.ecButton btnApply;
		private beldaNor.ecButton btnCalibrate;
		private beldaNor.ecComboBox cmbJointToCal;
		private beldaNor.ecLabel lblJointToCal;
		private beldaNor.ecLabel lblRobotCalMsg;
		private UltraGrid dgRobotAmps;
		private beldaNor.ecTextBox txtJ6Mcofs;
		private beldaNor.ecLabel lblJ6Mcofs;
		private beldaNor.ecTextBox txtJ5Mcofs;
		private beldaNor.ecLabel lblJ5Mcofs;
		private beldaNor.ecTextBox txtJ4Mcofs;
		private beldaNor.ecLabel lblJ4Mcofs;
		private beldaNor.ecTextBox txtJ3Mcofs;
		private beldaNor.ecLabel lblJ3Mcofs;
		private beldaNor.ecTextBox txtJ2Mcofs;
		private beldaNor.ecLabel lblJ2Mcofs;
		private beldaNor.ecTextBox txtJ1Mcofs;
		private beldaNor.ecLabel lblJ1Mcofs;
		private beldaNor.ecLabel lblMcofsUnits;
		private beldaNor.ecLabel lblRobotMcofsMsg;
		private beldaNor.ecGroupBox gboxControllerGeneral;
		private beldaNor.ecGroupBox gboxControllerPrefs;
		private beldaNor.ecGroupBox gboxRobotModel;
		private beldaNor.ecGroupBox gboxRobotCal;
		private beldaNor.ecGroupBox gboxRobotJoint;
		private beldaNor.ecGroupBox gboxRobotMcofs;
		private beldaNor.ecGroupBox gboxConveyorEncoders;
		private beldaNor.ecGroupBox gboxRobotAmps;
		private beldaNor.ecGroupBox gboxRemoteControlInputs;
		private beldaNor.ecGroupBox gboxRS232Port;
		private beldaNor.ecGroupBox gboxTCPIPPort;
		private beldaNor.ecGroupBox gboxStandardIO;
        private beldaNor.ecGroupBox gboxEthernetIP;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl15;
		private beldaNor.ecGroupBox gboxDriveUnit;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl16;
		private beldaNor.ecGroupBox gboxRemoteUserOutput;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl18;
		private beldaNor.ecGroupBox gboxRobotConfig;
		private beldaNor.ecButton btnSaveConfig;
		private beldaNor.ecButton btnLoadConfig;
		private beldaNor.ecTextBox txtRobotSerial;
		private beldaNor.ecLabel lblRobotSerial;
		private beldaNor.ecTextBox txtRobotName;
		private beldaNor.ecLabel lblRobotName;
		private beldaNor.ecButton btnRestore;
		private UltraGrid dgRemoteIn;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl17;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl19;
        private beldaNor.ecGroupBox gboxRemoteControlOutputs;
		private UltraGrid dgRemoteOut;
		private UltraGrid dgStandardIO;
        private ecLabel lblFbusSlaveIDLabel;
        private beldaNor.ecGroupBox gboxControllerConfig;
        private ecTextBox txtIPMask;
        private ecLabel lblIPMask;
        private ecTextBox txtControllerName;
        private ecLabel lblControllerName;
        private ecTextBox txtIPAddress;
        private ecLabel lblIPAddress;
        private ecButton btnChangePassword;
        private ecLabel lblTPPassword;
        private ecComboBox cmbControlDevice;
        private ecLabel lblControlDevice;
        private ecLabel lblProjectNameLabel;
        private ecLabel lblDateTimeLabel;
        private ecLabel lblControllerSerial;
        private ecLabel lblProjectName;
        private ecLabel lblDateTime;
        private ecLabel lblFirmware;
        private ecLabel lblMACAddress;
        private ecLabel lblRobotLengthLabel1;
        private ecLabel lblRobotTypeLabel;
        private ecLabel lblRobotLengthLabel2;
        private ecLabel lblRobotLength2;
        private ecLabel lblRobotLengthLabel3;
        private ecLabel lblRobotLength3;
        private ecLabel lblFbusSlaveTypeLabel;
        private ecLabel lblFbusSlaveID;
        private ecLabel lblFbusSlaveType;
        private ecComboBox cmbRS232HardFlow;
        private ecLabel lblRS232HardFlow;
        private UltraGrid dgRobotCal;
        private UltraGrid dgConveyorEncoders;
        private ecButton btnLoadCal;
        private ecButton btnSaveCal;
        private ecLabel lblCalplsHofsUnits;
        private ecButton btnDefaults;
        private ecTextBox txtGateway;
        private ecLabel lblGateway;
        private ecLabel lblEnetIPHostName;
        private ecTextBox txtEnetIPDomainName;
        private ecLabel lblEnetIPDomainName;
        private ecTextBox txtEnetIPHostName;
        private ecTextBox txtEnetIPDNS1;
        private ecLabel lblEnetIPDNS1;
        private ecLabel lblEnetIPMillisecs;
        private ecTextBox txtEnetIPTimeout;
        private ecLabel lblEnetIPTimeout;
        private ecLabel lblEnetIPMacAddress;
        private ecLabel lblEnetIPMacAddressLabel;
        private ecTextBox txtEnetIPDNS2;
        private ecLabel lblEnetIPDNS2;
        private ecTextBox txtEnetIPGateway;
        private ecLabel lblEnetIPGateway;
        private ecTextBox txtEnetIPMask;
        private ecLabel lblEnetIPMask;
        private ecTextBox txtEnetIPAddress;
        private ecLabel lblEnetIPAddress;
        private ecRadioButton optEnetIPStatic;
        private ecRadioButton optEnetIPDHCP;
        private ecTextBox ecTextBox1;
        private ecLabel ecLabel1;
        private ecLabel lblEnetIPAddressConfig;
        private ecButton btnLoad;
        private ecButton btnSave;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl20;
        private ecGroupBox gboxAdditionalAxes;
        private ecLabel lblTAxisLabel;
        private ecLabel lblSAxisLabel;
        private UltraGrid dgEnabledJoints;
        private UltraGrid ultraGrid1;
        private UltraTabPageControl ultraTabPageControl21;
        private UltraTabPageControl ultraTabPageControl22;
        private ecGroupBox gboxFrameGrabber;
        private ecCheckBox chkFrameGrabberSimulated;
        private ecComboBox cmbFrameGrabberType;
        private ecLabel lblFrameGrabberType;
        private ecLabel lblFrameGrabberName;
        private ecTextBox txtFrameGrabberName;
        private ecGroupBox gboxCameraConfig;
        private ecLabel lblCameraIPAddress;
        private ecTextBox txtCameraIPAddress;
        private ecLabel lblName;
        private ecTextBox txtName;
        private ecButton btnUpdateFirmware;
        private ecButton btnReset;
        private ecButton btnConfig;
        private ecButton btnAdd;
        private ecButton btnDelete;
        private UltraTabPageControl ultraTabPageControl23;
        private UltraTabPageControl ultraTabPageControl24;
        private UltraTabPageControl ultraTabPageControl25;
        private ecGroupBox gboxSecurityGeneral;
        private ecGroupBox gboxSecurityUsers;
        private ecGroupBox gboxSecurityGroups;
        private ecButton btnSecurityBrowse;
        private ecTextBox txtSecurityPath;
        private ecLabel lblSecurityPath;
        private ecCheckBox chkAutoLogin;
        private CheckedListBox chkListGroupRights;
        private ecTextBox txtGroupName;
        private ecLabel lblGroupName;
        private ecTextBox txtUserPassword;
        private ecLabel lblUserPassword;
        private ecTextBox txtUserName;
        private ecLabel lblUserName;
        private ecComboBox cmbUserGroup;
        private ecLabel lblUserGroup;
        private ecTextBox txtUserLogin;
        private ecLabel lblUserLogin;
        private ecLabel lblGroupRights;
        private AxPropGrid dgJoint;
        private ecLabel lblRobotModel;
        private ecLabel lblTAxis;
        private ecLabel lblSAxis;
        private UltraGrid dgDriveUnit;
        private UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabController;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private beldaNor.ecLabel lblRS232TimeoutUnits;
        private beldaNor.ecTextBox txtRS232Timeout;
        private beldaNor.ecLabel lblRS232Timeout;
        private beldaNor.ecLabel lblTCPIPTimeoutUnits;
        private beldaNor.ecTextBox txtTCPIPTimeout;
        private beldaNor.ecLabel lblTCPIPTimeout;
        private beldaNor.ecComboBox cmbTCPIPTerminator;
        private beldaNor.ecLabel lblTCPIPTerminator;
        private beldaNor.ecComboBox cmbRS232SoftFlow;
        private beldaNor.ecLabel lblRS232SoftFlow;
        private beldaNor.ecComboBox cmbRS232Terminator;
        private beldaNor.ecLabel lblRS232Terminator;
        private beldaNor.ecComboBox cmbParity;
        private beldaNor.ecLabel lblParity;
        private beldaNor.ecComboBox cmbStopBits;
        private beldaNor.ecLabel lblStopBits;
        private beldaNor.ecComboBox cmbDataBits;
        private beldaNor.ecLabel lblDataBits;
        private beldaNor.ecComboBox cmbBaudRate;
        private beldaNor.ecLabel lblBaudRate;
        private beldaNor.ecTextBox txtTCPIPPort;
        private beldaNor.ecLabel lblTCPIPPort;
        private beldaNor.ecTextBox txtHostName;
        private beldaNor.ecLabel lblHostName;
        private UltraTabPageControl ultraTabPageControl26;
        private UltraTabPageControl ultraTabPageControl27;
        private ecGroupBox gboxStartMode;
        private ecButton btnModePassword;
        private ecRadioButton optProgram;
        private ecRadioButton optAuto;
        private ecGroupBox gboxAutoStart;
        private ecTextBox txtCommandLine;
        private ecLabel lblCommandLine;
        private ecCheckBox chkAutoStart;
        private ecGroupBox gboxWindowsLogin;
        private ecTextBox txtWinLoginDomain;
        private ecLabel lblDomain;
        private ecTextBox txtWinLoginPassword;
        private ecLabel lblPassword;
        private ecTextBox txtWinLoginUserName;
        private ecLabel lblWinLoginUserName;
        private ecCheckBox chkWinAutoLogin;
        private UltraTabPageControl ultraTabPageControl28;
        private ecGroupBox gboxPGParams;
        private ecTextBox txtPGModelVersion;
        private ecLabel lblPGModelVersion;
        private ecTextBox txtPGUserModelName;
        private ecLabel lblPGUserModelName;
        private ecLabel lblPGHomeSpeed;
        private ecTextBox txtPGHomeAccel;
        private ecLabel lblPGHomeAccel;
        private ecTextBox txtPGHomeSpeed;
        private ecTextBox txtPGMcalAccel;
        private ecLabel lblPGMcalAccel;
        private ecTextBox txtPGMcalSpeed;
        private ecLabel lblPGMcalSpeed;
        private UltraTabPageControl ultraTabPageControl29;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl30;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl31;
        private ecGroupBox gboxFieldbusSlave;
        private ecLabel lblFbusSlaveInputBytes;
        private ecComboBox cmbFbusSlaveInputBytes;
        private ecComboBox cmbFbusSlaveOutputBytes;
        private ecLabel lblFbusSlaveOutputBytes;
        private ecGroupBox gboxFLnetNetwork;
        private UltraTabPageControl ultraTabPageControl32;
        private ecGroupBox gboxFLnetIOConfig;
        private ecTextBox txtFLnetIPAddress;
        private ecLabel lblFLnetIPAddress;
        private ecLabel lblFLnetMacAddress;
        private ecLabel lblFLnetMacAddressLabel;
        private ecLabel lblFLnetNodeNumberLabel;
        private ecLabel lblFLnetNodeNumber;
        private ecTextBox txtFLnetNodeName;
        private ecLabel lblFLnetNodeName;
        private ecLabel lblFLnetMinFrameUnits;
        private ecTextBox txtFLnetMinFrameInterval;
        private ecLabel lblFLnetMinFrameInterval;
        private ecLabel lblFLnetWdogUnits;
        private ecTextBox txtFLnetTokenWdogTime;
        private ecLabel lblFLnetTokenWdogTime;
		private UltraGrid dgFLnetIOConfig;
        private ecLabel lblPGMcalAccelUnits;
        private ecLabel lblPGMcalSpeedUnits;
        private ecLabel lblPGHomeAccelUnits;
        private ecLabel lblPGHomeSpeedUnits;
        private ecGroupBox gboxFbusMaster;
        private UltraTabPageControl ultraTabPageControl33;
        private ecLabel lblFbusMasterInBytesLabel;
        private ecComboBox cmbFbusMasterType;
        private ecLabel lblFbusMasterType;
        private ecLabel lblFbusMasterInBytes;
        private ecLabel lblFbusMasterOutBytes;
        private ecLabel lblFbusMasterOutBytesLabel;
        private ecGroupBox gboxFbusMasterSlaves;
        private UltraGrid dgFbusMasterSlaves;
        private ecLabel lblFbusMasterUpdateUnits;
        private ecComboBox cmbFbusMasterUpdate;
        private ecLabel lblFbusMasterUpdate;
        private ecCheckBox chkAutoStartProgram;
        private ecLabel lblAutoStartUnits;
        private ecTextBox txtAutoStartDelay;
        private ecCheckBox chkRS232Enabled;
        private ecLabel lblPCRS232Port;
        private UltraTabPageControl ultraTabPageControl34;
        private ecGroupBox gboxRemoteEthernet;
        private ecLabel lblRemoteEthernetSeconds;
        private ecTextBox txtRemoteEthernetTimeout;
        private ecLabel lblRemoteEthernetTimeout;
        private ecButton btnRemoteEthernetPassword;
        private ecLabel lblRemoteEthernetPassword;
        private ecComboBox cmbRemoteEthernetTerminator;
        private ecTextBox txtRemoteEthernetTCPIPPort;
        private ecLabel lblRemoteEthernetTerminator;
        private ecLabel lblRemoteEthernetPort;
        private ecCheckedListBox chkListControllerPrefs;
        private ecLabel lblFbusSlaveBaud;
        private ecLabel lblFbusSlaveBaudLabel;
        private UltraTabPageControl ultraTabPageControl35;
        private ecGroupBox gboxProfinet;
        private ecTextBox txtProfinetDNS2;
        private ecLabel lblProfinetDNS2;
        private ecLabel lblProfinetAddressConfig;
        private ecRadioButton optProfinetStatic;
        private ecRadioButton optProfinetDHCP;
        private ecTextBox txtProfinetGateway;
        private ecLabel lblProfinetGateway;
        private ecTextBox txtProfinetMask;
        private ecLabel lblProfinetMask;
        private ecTextBox txtProfinetAddress;
        private ecLabel lblProfinetAddress;
        private ecLabel lblProfinetMillisecs;
        private ecTextBox txtProfinetTimeout;
        private ecLabel lblProfinetTimeout;
        private ecTextBox txtProfinetDNS1;
        private ecLabel lblProfinetDNS1;
        private ecTextBox txtProfinetDomainName;
        private ecLabel lblProfinetDomainName;
        private ecTextBox txtProfinetHostName;
        private ecLabel lblProfinetHostName;
        private ecLabel lblStationType;
        private ecLabel lblStationTypeLabel;
        private ecTextBox txtStationName;
        private ecLabel lblStationName;
        private UltraTabPageControl ultraTabPageControl36;
        private ecGroupBox gboxForceSensor;
        private ecTextBox txtATICalFile;
        private ecLabel lblATICalFile;
        private ecTextBox txtNIDAQDevice;
        private ecLabel lblNIDAQNumber;
        private ecCheckBox chkTempComp;
        private ecComboBox cmbTorqueUnits;
        private ecLabel lblTorqueUnits;
        private ecComboBox cmbForceUnits;
        private ecLabel lblForceUnits;
        private ecButton btnImportCalFile;
        private ecComboBox cmbDAPMode;
        private ecLabel lblDAPMode;
        private ecLabel lblProfinetMacAddress;
        private ecLabel lblProfinetMacAddressLabel;
        private ecComboBox cmbCameraID;
        private ecLabel lblCameraID;
        private ecComboBox cmbCameraType;
        private ecLabel lblCameraType;
        private ecCheckBox chkVirtualCamera;
        private ecComboBox cmbCameraModel;
        private ecLabel lblCameraModel;
        private UltraTabPageControl ultraTabPageControl37;
        private ecGroupBox gboxSimulator;
        private ecCheckBox chkGenCollisionError;
        private ecCheckBox chkEnableSimulator;
        private ecGroupBox gboxVirtualController;
         private ecLabel lblPerformUnits;
        private ecLabel lblPosPrecUnits;
        private ecTextBox txtPerformance;
        private ecLabel lblPerformance;
        private ecTextBox txtPositionPrecision;
        private ecLabel lblPositionPrecision;
        private ecCheckBox chkSecurityEnabled;
        private UltraTabPageControl ultraTabPageControl38;
        private ecGroupBox gboxRemoteRS232;
        private ecCheckBox chkRemoteRS232MonitorOnly;
        private ecComboBox cmbRemoteRS232Port;
        private ecButton btnRemoteRS232Password;
        private ecLabel lblRemoteRS232Password;
        private ecLabel lblRemoteRS232Port;
        private ecButton btnChange;
        private ecLabel lblRobotMaxPayloadLabel;
        private ecLabel lblRobotMaxPayload;
        private ecCheckBox chkRemoteEthernetMonitorOnly;
        private ecComboBox cmbUSBSpeed;
        private ecLabel lblUSBSpeed;
        private Panel panFbusSlaveAccessType;
        private ecRadioButton optAccessTypeWord;
        private ecRadioButton optAccessTypeByte;
        private ecLabel lblFbusSlaveAccessType;
        private ecComboBox cmbFbusSlaveType;
        private ecComboBox cmbFbusSlaveID;
        private ecTextBox txtFbusSlaveIdleTime;
        private ecLabel lblFbusSlaveIdleTime;
        private ecTextBox txtFbusSlavePort;
        private ecLabel lblFbusSlavePort;
        private UltraTabPageControl ultraTabPageControl39;
        private ecGroupBox gboxVisGeneral;
        private ecLabel lblCameras;
        private ecGroupBox gboxPCVision;
        private ecComboBox cmbVisProcThreads;
        private ecLabel lblVisProcThreads;
        private UltraGrid dgCameras;
        private ecLabel lblRemUserOutType;
        private ecTextBox txtRemUserOutName;
        private ecLabel lblRemUserOutName;
        private ecRadioButton optUserRemOutPulse;
        private ecRadioButton optUserRemOutLatch;
        private ecRadioButton optUserRemOutLevel;
        private AxProgedit txtOnCond;
        private AxProgedit txtOffCond;
        private ecTextBox txtUserRemPulseWidth;
        private ecLabel lblUserRemPulseWidth;
        private ecLabel lblUserRemPWMS;
        private ecLabel lblRemUserOffCond;
        private ecLabel lblRemUserOnCond;
        private ecComboBox cmbTCPIPProtocol;
        private ecLabel lblTCPIPProtocol;
        private System.Windows.Forms.Panel panRS232Port;
        private ecRadioButton optRealRS232;
        private ecRadioButton optSimRS232;
        private ecComboBox cmbPCRS232Port;
        private ecRadioButton optRealTCPIP;
        private ecRadioButton optSimTCPIP;
        private System.Windows.Forms.Panel panel1;
        private ecRadioButton optRemUserOutActiveLow;
        private ecRadioButton optRemUserOutActiveHigh;
        private ecLabel lblRemUserOutPolarity;
        private System.Windows.Forms.Panel panRemUserOutType;
        private ecComboBox cmbReserveAPITasks;
        private ecLabel lblReserveAPITasks;
        private ecComboBox cmbUserRemRobot;
        private ecLabel lblUserRemRobot;
        private UltraTabPageControl ultraTabPageControl40;
        private ecGroupBox gboxForceSenseIF;
        private ecLabel lblFSSerialLabel;
        private ecTextBox txtFSDescription;
        private ecLabel lblFSDescription;
        private ecComboBox cmbFSRobot;
        private ecLabel lblFSRobot;
        private ecTextBox txtFSName;
        private ecLabel lblFSName;
        private ecLabel lblFSSerial;
        private ecCheckBox chkFSEnabled;
        private ecLabel lblFSEnabled;
        private ecButton btnChangeT2Password;
        private ecLabel lblT2Password;
        private UltraTabPageControl ultraTabPageControl41;
        private ecGroupBox gboxAnalogIO;
        private UltraGrid dgAnalogIO1;
        private Panel panAnalogIO;
        private UltraGrid dgAnalogIO2;
        private ecComboBox cmbFbusSlaveBaud;
        private UltraTabPageControl ultraTabPageControl42;
        private ecGroupBox gboxPartFeeder;
        private ecComboBox cmbPFModel;
        private ecLabel lblPFModel;
        private ecTextBox txtPFIPAddress;
        private ecLabel lblPFIPAddress;
        private ecCheckBox chkPFHopper;
        private ecCheckBox chkPFBacklight;
        private ecLabel lblPFEnabled;
        private ecCheckBox chkPFEnabled;
        private ecTextBox txtPFName;
        private ecLabel lblPFName;
        private ecTextBox txtPFDesc;
        private ecLabel lblPFDesc;
        private ecTextBox txtPFPort;
        private ecLabel lblPFPort;
        private UltraTabPageControl ultraTabPageControl43;
        private ecGroupBox gboxGUIMode;
        private ecLabel lblEZGUI;
        private ecLabel lblStandardGUI;
        private ecRadioButton optEZGUI;
        private ecRadioButton optStandardGUI;
        private ecTextBox txtPFIPMask;
        private ecLabel lblPFIPMask;
        private ecButton btnTest;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Public and not set in this declaration, so it stays null until the owner assigns it.
		/// Members that use it need it assigned first.
		/// </summary>
		public ecCore AppMain;
		public int ShowRobotNumber;

		/// <summary>
		/// Fixed at 33 entries, so valid indexes run from 0 to 32. Any robot number used to index
		/// this array must stay in that range, or the access throws IndexOutOfRangeException.
		/// </summary>
		CController.SRobotInfo[] m_robotInfo = new CController.SRobotInfo[33];
		
		/// <summary>
		/// Starts at EHelpID.System until something assigns another value.
		/// </summary>
		EHelpID m_helpID = EHelpID.System;

		/// <summary>
		/// Fields below with no initializer start at the language defaults: false for the flags, 0
		/// for the ints, and null for strings, arrays, lists and class references. Code that reads
		/// them before any assignment sees those values.
		/// </summary>
		bool m_allowExtDriveUnits;
		/// <summary>
		/// Null until an array is assigned. After that, each element starts with all eight
		/// coordinates at zero until it is set.
		/// </summary>
		SParamLocations[] m_cameraParamLocations;
		bool m_closing;
		bool m_closeIO;
		bool m_controllerTreeLoadInCycle;
		bool m_controllerTreeLoaded;
		int m_currPage;
		/// <summary>
		/// Each of these tables starts null. Any code that can run before its table is assigned
		/// must check for null first.
		/// </summary>
		DataTable m_dataTableCnvEncoders = null;
		DataTable m_dataTableDriveUnit = null;
		DataTable m_dataTableEnabledJoints = null;
		DataTable m_dataTableGroups = null;
		DataTable m_dataTableRemoteIn = null;
		DataTable m_dataTableRemoteOut = null;
		DataTable m_dataTableRobotAmps = null;
		DataTable m_dataTableRobotCal = null;
		DataTable m_dataTableUsers = null;
		bool m_dataChanged;
		int m_driveUnitNumber;
        CController.SFbusMasterInfo m_fbusMasterInfo;
        CController.EFbusSlaveType m_fbusSlaveType;
		bool m_loading;
        /// <summary>
        /// Null until a list is assigned. Adding to it before then throws NullReferenceException.
        /// </summary>
        List<SLocalCameraInfo> m_localCameraInfo;
		string m_ipGateway;
		string m_ipMask;
		int m_jointNumber;
		CMyProperties m_jointProps;
		int m_maxFbusSlaveInputLength;
		int m_maxFbusSlaveOutputLength;
		CController.SModbusInfo m_modbusInfo;
        string m_oldT2Password;
		string m_oldTPPassword;
        string m_newT2Password;
		string m_newTPPassword;
        bool m_newForceSensorAdded;
		bool m_newRemoteUserOutputAdded;
		/// <summary>
		/// Each of these labels starts null. Code that adds, shows or removes one must handle the
		/// null case.
		/// </summary>
		Label m_noCamerasLabel = null;
		Label m_noFeedersLabel = null;
		Label m_noForceSensorsLabel = null;
		Label m_noFrameGrabbersLabel = null;
		Label m_noRemoteUserOutputLabel = null;
		Label m_noRobotLabel = null;
        int m_oldUSBSpeed;
		CPGRobot m_pgRobot;
		bool m_restartController;
		bool m_rebootController;
		bool m_reloadVisionProject;
		string m_remoteEthernetPassword;
		string m_newRemoteEthernetPassword;
		string m_remoteRS232Password;
		CRobot m_robot;
		bool m_robotModelDataLoaded;
		string m_robotName;
		int m_robotNumber;
		string m_robotSerial;
		bool m_robotsAdded;
		bool m_rowActivateInCycle1;
		bool m_rowActivateInCycle2;
		bool m_sAxisInstalled;
		bool m_showConnectionDialog;
        string m_startModePassword;
		/// <summary>
		/// readonly means this can only be assigned in a constructor, because it has no initializer
		/// here. Its state can still change after that; only the reference is fixed.
		/// </summary>
		readonly ToolTip m_toolTip;
		bool m_tAxisInstalled;

		/// <summary>
		/// A value type. Reading an element of m_cameraParamLocations into a local gives a copy.
		/// Changes to that copy do not reach the array unless the element is written back or
		/// changed in place through the array index.
		/// </summary>
		struct SParamLocations
			{
			/// <summary>
			/// NameX, NameY, NameWidth and NameHeight form one rectangle. IPAddressX, IPAddressY,
			/// IPAddressWidth and IPAddressHeight form a second one. Keep each group of four
			/// together when adding or reordering fields.
			/// </summary>
			public int NameX;
			public int NameY;
			public int NameWidth;
			public int NameHeight;
			public int IPAddressX;
			public int IPAddressY;
			public int IPAddressWidth;
			public int IPAddressHeight;
			}
		}
	}

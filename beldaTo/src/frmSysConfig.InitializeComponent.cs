namespace beldaTo
{
    partial class frmSysConfig
    {
        private void InitializeComponent()
        {
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxStartMode = new beldaNor.ecGroupBox();
            this.btnModePassword = new beldaNor.ecButton();
            this.optProgram = new beldaNor.ecRadioButton();
            this.optAuto = new beldaNor.ecRadioButton();
            this.ultraTabPageControl26 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxAutoStart = new beldaNor.ecGroupBox();
            this.lblAutoStartUnits = new beldaNor.ecLabel();
            this.txtAutoStartDelay = new beldaNor.ecTextBox();
            this.chkAutoStartProgram = new beldaNor.ecCheckBox();
            this.txtCommandLine = new beldaNor.ecTextBox();
            this.lblCommandLine = new beldaNor.ecLabel();
            this.chkAutoStart = new beldaNor.ecCheckBox();
            this.ultraTabPageControl27 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxWindowsLogin = new beldaNor.ecGroupBox();
            this.txtWinLoginDomain = new beldaNor.ecTextBox();
            this.lblDomain = new beldaNor.ecLabel();
            this.txtWinLoginPassword = new beldaNor.ecTextBox();
            this.lblPassword = new beldaNor.ecLabel();
            this.txtWinLoginUserName = new beldaNor.ecTextBox();
            this.lblWinLoginUserName = new beldaNor.ecLabel();
            this.chkWinAutoLogin = new beldaNor.ecCheckBox();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxControllerGeneral = new beldaNor.ecGroupBox();
            this.lblProjectName = new beldaNor.ecLabel();
            this.lblDateTime = new beldaNor.ecLabel();
            this.lblFirmware = new beldaNor.ecLabel();
            this.lblMACAddress = new beldaNor.ecLabel();
            this.lblControllerSerial = new beldaNor.ecLabel();
            this.lblProjectNameLabel = new beldaNor.ecLabel();
            this.lblDateTimeLabel = new beldaNor.ecLabel();
            this.lblMACAddressLabel = new beldaNor.ecLabel();
            this.lblFirmwareLabel = new beldaNor.ecLabel();
            this.lblControllerSerialLabel = new beldaNor.ecLabel();
            this.ultraTabPageControl19 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxControllerConfig = new beldaNor.ecGroupBox();
            this.btnChangeT2Password = new beldaNor.ecButton();
            this.lblT2Password = new beldaNor.ecLabel();
            this.cmbUSBSpeed = new beldaNor.ecComboBox();
            this.lblUSBSpeed = new beldaNor.ecLabel();
            this.txtGateway = new beldaNor.ecTextBox();
            this.lblGateway = new beldaNor.ecLabel();
            this.btnChangePassword = new beldaNor.ecButton();
            this.lblTPPassword = new beldaNor.ecLabel();
            this.cmbControlDevice = new beldaNor.ecComboBox();
            this.lblControlDevice = new beldaNor.ecLabel();
            this.txtIPMask = new beldaNor.ecTextBox();
            this.lblIPMask = new beldaNor.ecLabel();
            this.txtControllerName = new beldaNor.ecTextBox();
            this.lblControllerName = new beldaNor.ecLabel();
            this.txtIPAddress = new beldaNor.ecTextBox();
            this.lblIPAddress = new beldaNor.ecLabel();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxControllerPrefs = new beldaNor.ecGroupBox();
            this.cmbReserveAPITasks = new beldaNor.ecComboBox();
            this.lblReserveAPITasks = new beldaNor.ecLabel();
            this.chkListControllerPrefs = new beldaNor.ecCheckedListBox();
            this.ultraTabPageControl15 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxDriveUnit = new beldaNor.ecGroupBox();
            this.dgDriveUnit = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxRobotModel = new beldaNor.ecGroupBox();
            this.lblRobotMaxPayloadLabel = new beldaNor.ecLabel();
            this.lblRobotMaxPayload = new beldaNor.ecLabel();
            this.lblRobotModel = new beldaNor.ecLabel();
            this.lblRobotLengthLabel3 = new beldaNor.ecLabel();
            this.lblRobotLength3 = new beldaNor.ecLabel();
            this.lblRobotLengthLabel2 = new beldaNor.ecLabel();
            this.lblRobotLength2 = new beldaNor.ecLabel();
            this.lblRobotLengthLabel1 = new beldaNor.ecLabel();
            this.lblRobotTypeLabel = new beldaNor.ecLabel();
            this.lblRobotLength1 = new beldaNor.ecLabel();
            this.lblRobotType = new beldaNor.ecLabel();
            this.picRobot = new System.Windows.Forms.PictureBox();
            this.lblRobotModelLabel = new beldaNor.ecLabel();
            this.ultraTabPageControl20 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxAdditionalAxes = new beldaNor.ecGroupBox();
            this.lblTAxis = new beldaNor.ecLabel();
            this.lblSAxis = new beldaNor.ecLabel();
            this.lblTAxisLabel = new beldaNor.ecLabel();
            this.lblSAxisLabel = new beldaNor.ecLabel();
            this.ultraTabPageControl18 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxRobotConfig = new beldaNor.ecGroupBox();
            this.dgEnabledJoints = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.txtRobotSerial = new beldaNor.ecTextBox();
            this.lblRobotSerial = new beldaNor.ecLabel();
            this.txtRobotName = new beldaNor.ecTextBox();
            this.lblRobotName = new beldaNor.ecLabel();
            this.btnSaveConfig = new beldaNor.ecButton();
            this.btnLoadConfig = new beldaNor.ecButton();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxRobotCal = new beldaNor.ecGroupBox();
            this.btnSaveCal = new beldaNor.ecButton();
            this.btnLoadCal = new beldaNor.ecButton();
            this.lblCalplsHofsUnits = new beldaNor.ecLabel();
            this.dgRobotCal = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.btnCalibrate = new beldaNor.ecButton();
            this.cmbJointToCal = new beldaNor.ecComboBox();
            this.lblJointToCal = new beldaNor.ecLabel();
            this.lblRobotCalMsg = new beldaNor.ecLabel();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxRobotJoint = new beldaNor.ecGroupBox();
            this.dgJoint = new AxPropGrid70.AxPropGrid();
            this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxRobotMcofs = new beldaNor.ecGroupBox();
            this.txtJ6Mcofs = new beldaNor.ecTextBox();
            this.lblJ6Mcofs = new beldaNor.ecLabel();
            this.txtJ5Mcofs = new beldaNor.ecTextBox();
            this.lblJ5Mcofs = new beldaNor.ecLabel();
            this.txtJ4Mcofs = new beldaNor.ecTextBox();
            this.lblJ4Mcofs = new beldaNor.ecLabel();
            this.txtJ3Mcofs = new beldaNor.ecTextBox();
            this.lblJ3Mcofs = new beldaNor.ecLabel();
            this.txtJ2Mcofs = new beldaNor.ecTextBox();
            this.lblJ2Mcofs = new beldaNor.ecLabel();
            this.txtJ1Mcofs = new beldaNor.ecTextBox();
            this.lblJ1Mcofs = new beldaNor.ecLabel();
            this.lblMcofsUnits = new beldaNor.ecLabel();
            this.lblRobotMcofsMsg = new beldaNor.ecLabel();
            this.ultraTabPageControl9 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxRobotAmps = new beldaNor.ecGroupBox();
            this.dgRobotAmps = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxConveyorEncoders = new beldaNor.ecGroupBox();
            this.dgConveyorEncoders = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl10 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxStandardIO = new beldaNor.ecGroupBox();
            this.dgStandardIO = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl11 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxEthernetIP = new beldaNor.ecGroupBox();
            this.txtEnetIPDNS2 = new beldaNor.ecTextBox();
            this.lblEnetIPDNS2 = new beldaNor.ecLabel();
            this.lblEnetIPAddressConfig = new beldaNor.ecLabel();
            this.optEnetIPStatic = new beldaNor.ecRadioButton();
            this.optEnetIPDHCP = new beldaNor.ecRadioButton();
            this.txtEnetIPGateway = new beldaNor.ecTextBox();
            this.lblEnetIPGateway = new beldaNor.ecLabel();
            this.txtEnetIPMask = new beldaNor.ecTextBox();
            this.lblEnetIPMask = new beldaNor.ecLabel();
            this.txtEnetIPAddress = new beldaNor.ecTextBox();
            this.lblEnetIPAddress = new beldaNor.ecLabel();
            this.lblEnetIPMacAddress = new beldaNor.ecLabel();
            this.lblEnetIPMacAddressLabel = new beldaNor.ecLabel();
            this.lblEnetIPMillisecs = new beldaNor.ecLabel();
            this.txtEnetIPTimeout = new beldaNor.ecTextBox();
            this.lblEnetIPTimeout = new beldaNor.ecLabel();
            this.txtEnetIPDNS1 = new beldaNor.ecTextBox();
            this.lblEnetIPDNS1 = new beldaNor.ecLabel();
            this.txtEnetIPDomainName = new beldaNor.ecTextBox();
            this.lblEnetIPDomainName = new beldaNor.ecLabel();
            this.txtEnetIPHostName = new beldaNor.ecTextBox();
            this.lblEnetIPHostName = new beldaNor.ecLabel();
            this.ultraTabPageControl12 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxRemoteControlInputs = new beldaNor.ecGroupBox();
            this.dgRemoteIn = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl17 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxRemoteControlOutputs = new beldaNor.ecGroupBox();
            this.dgRemoteOut = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl13 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxRS232Port = new beldaNor.ecGroupBox();
            this.optRealRS232 = new beldaNor.ecRadioButton();
            this.optSimRS232 = new beldaNor.ecRadioButton();
            this.panRS232Port = new System.Windows.Forms.Panel();
            this.cmbPCRS232Port = new beldaNor.ecComboBox();
            this.lblPCRS232Port = new beldaNor.ecLabel();
            this.chkRS232Enabled = new beldaNor.ecCheckBox();
            this.cmbRS232HardFlow = new beldaNor.ecComboBox();
            this.lblRS232HardFlow = new beldaNor.ecLabel();
            this.lblRS232TimeoutUnits = new beldaNor.ecLabel();
            this.txtRS232Timeout = new beldaNor.ecTextBox();
            this.lblRS232Timeout = new beldaNor.ecLabel();
            this.cmbRS232SoftFlow = new beldaNor.ecComboBox();
            this.lblRS232SoftFlow = new beldaNor.ecLabel();
            this.cmbRS232Terminator = new beldaNor.ecComboBox();
            this.lblRS232Terminator = new beldaNor.ecLabel();
            this.cmbParity = new beldaNor.ecComboBox();
            this.lblParity = new beldaNor.ecLabel();
            this.cmbStopBits = new beldaNor.ecComboBox();
            this.lblStopBits = new beldaNor.ecLabel();
            this.cmbDataBits = new beldaNor.ecComboBox();
            this.lblDataBits = new beldaNor.ecLabel();
            this.cmbBaudRate = new beldaNor.ecComboBox();
            this.lblBaudRate = new beldaNor.ecLabel();
            this.ultraTabPageControl16 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxRemoteUserOutput = new beldaNor.ecGroupBox();
            this.cmbUserRemRobot = new beldaNor.ecComboBox();
            this.lblUserRemRobot = new beldaNor.ecLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.optRemUserOutActiveLow = new beldaNor.ecRadioButton();
            this.optRemUserOutActiveHigh = new beldaNor.ecRadioButton();
            this.lblRemUserOutPolarity = new beldaNor.ecLabel();
            this.panRemUserOutType = new System.Windows.Forms.Panel();
            this.optUserRemOutPulse = new beldaNor.ecRadioButton();
            this.optUserRemOutLatch = new beldaNor.ecRadioButton();
            this.optUserRemOutLevel = new beldaNor.ecRadioButton();
            this.lblRemUserOffCond = new beldaNor.ecLabel();
            this.txtOffCond = new AxProgEdit70.AxProgedit();
            this.lblRemUserOnCond = new beldaNor.ecLabel();
            this.txtOnCond = new AxProgEdit70.AxProgedit();
            this.lblUserRemPWMS = new beldaNor.ecLabel();
            this.txtUserRemPulseWidth = new beldaNor.ecTextBox();
            this.lblUserRemPulseWidth = new beldaNor.ecLabel();
            this.lblRemUserOutType = new beldaNor.ecLabel();
            this.txtRemUserOutName = new beldaNor.ecTextBox();
            this.lblRemUserOutName = new beldaNor.ecLabel();
            this.ultraTabPageControl14 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxTCPIPPort = new beldaNor.ecGroupBox();
            this.optRealTCPIP = new beldaNor.ecRadioButton();
            this.optSimTCPIP = new beldaNor.ecRadioButton();
            this.cmbTCPIPProtocol = new beldaNor.ecComboBox();
            this.lblTCPIPProtocol = new beldaNor.ecLabel();
            this.lblTCPIPTimeoutUnits = new beldaNor.ecLabel();
            this.txtTCPIPTimeout = new beldaNor.ecTextBox();
            this.lblTCPIPTimeout = new beldaNor.ecLabel();
            this.cmbTCPIPTerminator = new beldaNor.ecComboBox();
            this.lblTCPIPTerminator = new beldaNor.ecLabel();
            this.txtTCPIPPort = new beldaNor.ecTextBox();
            this.lblTCPIPPort = new beldaNor.ecLabel();
            this.txtHostName = new beldaNor.ecTextBox();
            this.lblHostName = new beldaNor.ecLabel();
            this.ultraTabPageControl21 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxFrameGrabber = new beldaNor.ecGroupBox();
            this.chkFrameGrabberSimulated = new beldaNor.ecCheckBox();
            this.cmbFrameGrabberType = new beldaNor.ecComboBox();
            this.lblFrameGrabberType = new beldaNor.ecLabel();
            this.lblFrameGrabberName = new beldaNor.ecLabel();
            this.txtFrameGrabberName = new beldaNor.ecTextBox();
            this.ultraTabPageControl22 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxCameraConfig = new beldaNor.ecGroupBox();
            this.cmbCameraModel = new beldaNor.ecComboBox();
            this.lblCameraModel = new beldaNor.ecLabel();
            this.chkVirtualCamera = new beldaNor.ecCheckBox();
            this.cmbCameraType = new beldaNor.ecComboBox();
            this.lblCameraType = new beldaNor.ecLabel();
            this.cmbCameraID = new beldaNor.ecComboBox();
            this.lblCameraID = new beldaNor.ecLabel();
            this.lblCameraIPAddress = new beldaNor.ecLabel();
            this.txtCameraIPAddress = new beldaNor.ecTextBox();
            this.lblName = new beldaNor.ecLabel();
            this.txtName = new beldaNor.ecTextBox();
            this.ultraTabPageControl23 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxSecurityGeneral = new beldaNor.ecGroupBox();
            this.chkSecurityEnabled = new beldaNor.ecCheckBox();
            this.btnSecurityBrowse = new beldaNor.ecButton();
            this.txtSecurityPath = new beldaNor.ecTextBox();
            this.lblSecurityPath = new beldaNor.ecLabel();
            this.chkAutoLogin = new beldaNor.ecCheckBox();
            this.ultraTabPageControl24 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxSecurityUsers = new beldaNor.ecGroupBox();
            this.txtUserLogin = new beldaNor.ecTextBox();
            this.lblUserLogin = new beldaNor.ecLabel();
            this.cmbUserGroup = new beldaNor.ecComboBox();
            this.lblUserGroup = new beldaNor.ecLabel();
            this.txtUserPassword = new beldaNor.ecTextBox();
            this.lblUserPassword = new beldaNor.ecLabel();
            this.txtUserName = new beldaNor.ecTextBox();
            this.lblUserName = new beldaNor.ecLabel();
            this.ultraTabPageControl25 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxSecurityGroups = new beldaNor.ecGroupBox();
            this.lblGroupRights = new beldaNor.ecLabel();
            this.chkListGroupRights = new System.Windows.Forms.CheckedListBox();
            this.txtGroupName = new beldaNor.ecTextBox();
            this.lblGroupName = new beldaNor.ecLabel();
            this.ultraTabPageControl28 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxPGParams = new beldaNor.ecGroupBox();
            this.lblPGMcalAccelUnits = new beldaNor.ecLabel();
            this.lblPGMcalSpeedUnits = new beldaNor.ecLabel();
            this.lblPGHomeAccelUnits = new beldaNor.ecLabel();
            this.lblPGHomeSpeedUnits = new beldaNor.ecLabel();
            this.txtPGMcalAccel = new beldaNor.ecTextBox();
            this.lblPGMcalAccel = new beldaNor.ecLabel();
            this.txtPGMcalSpeed = new beldaNor.ecTextBox();
            this.lblPGMcalSpeed = new beldaNor.ecLabel();
            this.txtPGHomeAccel = new beldaNor.ecTextBox();
            this.lblPGHomeAccel = new beldaNor.ecLabel();
            this.txtPGHomeSpeed = new beldaNor.ecTextBox();
            this.lblPGHomeSpeed = new beldaNor.ecLabel();
            this.txtPGModelVersion = new beldaNor.ecTextBox();
            this.lblPGModelVersion = new beldaNor.ecLabel();
            this.txtPGUserModelName = new beldaNor.ecTextBox();
            this.lblPGUserModelName = new beldaNor.ecLabel();
            this.ultraTabPageControl29 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxFieldbusSlave = new beldaNor.ecGroupBox();
            this.cmbFbusSlaveBaud = new beldaNor.ecComboBox();
            this.txtFbusSlavePort = new beldaNor.ecTextBox();
            this.lblFbusSlavePort = new beldaNor.ecLabel();
            this.txtFbusSlaveIdleTime = new beldaNor.ecTextBox();
            this.lblFbusSlaveIdleTime = new beldaNor.ecLabel();
            this.cmbFbusSlaveID = new beldaNor.ecComboBox();
            this.cmbFbusSlaveType = new beldaNor.ecComboBox();
            this.panFbusSlaveAccessType = new System.Windows.Forms.Panel();
            this.optAccessTypeWord = new beldaNor.ecRadioButton();
            this.optAccessTypeByte = new beldaNor.ecRadioButton();
            this.lblFbusSlaveAccessType = new beldaNor.ecLabel();
            this.lblProfinetMacAddress = new beldaNor.ecLabel();
            this.lblProfinetMacAddressLabel = new beldaNor.ecLabel();
            this.cmbDAPMode = new beldaNor.ecComboBox();
            this.lblDAPMode = new beldaNor.ecLabel();
            this.lblStationType = new beldaNor.ecLabel();
            this.lblStationTypeLabel = new beldaNor.ecLabel();
            this.txtStationName = new beldaNor.ecTextBox();
            this.lblStationName = new beldaNor.ecLabel();
            this.lblFbusSlaveBaud = new beldaNor.ecLabel();
            this.lblFbusSlaveBaudLabel = new beldaNor.ecLabel();
            this.cmbFbusSlaveOutputBytes = new beldaNor.ecComboBox();
            this.lblFbusSlaveOutputBytes = new beldaNor.ecLabel();
            this.cmbFbusSlaveInputBytes = new beldaNor.ecComboBox();
            this.lblFbusSlaveInputBytes = new beldaNor.ecLabel();
            this.lblFbusSlaveID = new beldaNor.ecLabel();
            this.lblFbusSlaveTypeLabel = new beldaNor.ecLabel();
            this.lblFbusSlaveIDLabel = new beldaNor.ecLabel();
            this.lblFbusSlaveType = new beldaNor.ecLabel();
            this.ultraTabPageControl32 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxFLnetIOConfig = new beldaNor.ecGroupBox();
            this.dgFLnetIOConfig = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl30 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxFLnetNetwork = new beldaNor.ecGroupBox();
            this.lblFLnetMinFrameUnits = new beldaNor.ecLabel();
            this.txtFLnetMinFrameInterval = new beldaNor.ecTextBox();
            this.lblFLnetMinFrameInterval = new beldaNor.ecLabel();
            this.lblFLnetWdogUnits = new beldaNor.ecLabel();
            this.txtFLnetTokenWdogTime = new beldaNor.ecTextBox();
            this.lblFLnetTokenWdogTime = new beldaNor.ecLabel();
            this.txtFLnetNodeName = new beldaNor.ecTextBox();
            this.lblFLnetNodeName = new beldaNor.ecLabel();
            this.lblFLnetNodeNumber = new beldaNor.ecLabel();
            this.lblFLnetNodeNumberLabel = new beldaNor.ecLabel();
            this.txtFLnetIPAddress = new beldaNor.ecTextBox();
            this.lblFLnetIPAddress = new beldaNor.ecLabel();
            this.lblFLnetMacAddress = new beldaNor.ecLabel();
            this.lblFLnetMacAddressLabel = new beldaNor.ecLabel();
            this.ultraTabPageControl31 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxFbusMaster = new beldaNor.ecGroupBox();
            this.lblFbusMasterUpdateUnits = new beldaNor.ecLabel();
            this.cmbFbusMasterUpdate = new beldaNor.ecComboBox();
            this.lblFbusMasterUpdate = new beldaNor.ecLabel();
            this.lblFbusMasterOutBytes = new beldaNor.ecLabel();
            this.lblFbusMasterOutBytesLabel = new beldaNor.ecLabel();
            this.lblFbusMasterInBytes = new beldaNor.ecLabel();
            this.lblFbusMasterInBytesLabel = new beldaNor.ecLabel();
            this.cmbFbusMasterType = new beldaNor.ecComboBox();
            this.lblFbusMasterType = new beldaNor.ecLabel();
            this.ultraTabPageControl33 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxFbusMasterSlaves = new beldaNor.ecGroupBox();
            this.dgFbusMasterSlaves = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl34 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxRemoteEthernet = new beldaNor.ecGroupBox();
            this.chkRemoteEthernetMonitorOnly = new beldaNor.ecCheckBox();
            this.lblRemoteEthernetSeconds = new beldaNor.ecLabel();
            this.txtRemoteEthernetTimeout = new beldaNor.ecTextBox();
            this.lblRemoteEthernetTimeout = new beldaNor.ecLabel();
            this.btnRemoteEthernetPassword = new beldaNor.ecButton();
            this.lblRemoteEthernetPassword = new beldaNor.ecLabel();
            this.cmbRemoteEthernetTerminator = new beldaNor.ecComboBox();
            this.txtRemoteEthernetTCPIPPort = new beldaNor.ecTextBox();
            this.lblRemoteEthernetTerminator = new beldaNor.ecLabel();
            this.lblRemoteEthernetPort = new beldaNor.ecLabel();
            this.ultraTabPageControl35 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxProfinet = new beldaNor.ecGroupBox();
            this.txtProfinetDNS2 = new beldaNor.ecTextBox();
            this.lblProfinetDNS2 = new beldaNor.ecLabel();
            this.lblProfinetAddressConfig = new beldaNor.ecLabel();
            this.optProfinetStatic = new beldaNor.ecRadioButton();
            this.optProfinetDHCP = new beldaNor.ecRadioButton();
            this.txtProfinetGateway = new beldaNor.ecTextBox();
            this.lblProfinetGateway = new beldaNor.ecLabel();
            this.txtProfinetMask = new beldaNor.ecTextBox();
            this.lblProfinetMask = new beldaNor.ecLabel();
            this.txtProfinetAddress = new beldaNor.ecTextBox();
            this.lblProfinetAddress = new beldaNor.ecLabel();
            this.lblProfinetMillisecs = new beldaNor.ecLabel();
            this.txtProfinetTimeout = new beldaNor.ecTextBox();
            this.lblProfinetTimeout = new beldaNor.ecLabel();
            this.txtProfinetDNS1 = new beldaNor.ecTextBox();
            this.lblProfinetDNS1 = new beldaNor.ecLabel();
            this.txtProfinetDomainName = new beldaNor.ecTextBox();
            this.lblProfinetDomainName = new beldaNor.ecLabel();
            this.txtProfinetHostName = new beldaNor.ecTextBox();
            this.lblProfinetHostName = new beldaNor.ecLabel();
            this.ultraTabPageControl36 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxForceSensor = new beldaNor.ecGroupBox();
            this.btnImportCalFile = new beldaNor.ecButton();
            this.chkTempComp = new beldaNor.ecCheckBox();
            this.cmbTorqueUnits = new beldaNor.ecComboBox();
            this.lblTorqueUnits = new beldaNor.ecLabel();
            this.cmbForceUnits = new beldaNor.ecComboBox();
            this.lblForceUnits = new beldaNor.ecLabel();
            this.txtATICalFile = new beldaNor.ecTextBox();
            this.lblATICalFile = new beldaNor.ecLabel();
            this.txtNIDAQDevice = new beldaNor.ecTextBox();
            this.lblNIDAQNumber = new beldaNor.ecLabel();
            this.ultraTabPageControl37 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxSimulator = new beldaNor.ecGroupBox();
            this.chkGenCollisionError = new beldaNor.ecCheckBox();
            this.chkEnableSimulator = new beldaNor.ecCheckBox();
            this.gboxVirtualController = new beldaNor.ecGroupBox();
            this.lblPerformUnits = new beldaNor.ecLabel();
            this.lblPosPrecUnits = new beldaNor.ecLabel();
            this.txtPerformance = new beldaNor.ecTextBox();
            this.lblPerformance = new beldaNor.ecLabel();
            this.txtPositionPrecision = new beldaNor.ecTextBox();
            this.lblPositionPrecision = new beldaNor.ecLabel();
            this.ultraTabPageControl38 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxRemoteRS232 = new beldaNor.ecGroupBox();
            this.chkRemoteRS232MonitorOnly = new beldaNor.ecCheckBox();
            this.cmbRemoteRS232Port = new beldaNor.ecComboBox();
            this.btnRemoteRS232Password = new beldaNor.ecButton();
            this.lblRemoteRS232Password = new beldaNor.ecLabel();
            this.lblRemoteRS232Port = new beldaNor.ecLabel();
            this.ultraTabPageControl39 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxVisGeneral = new beldaNor.ecGroupBox();
            this.lblCameras = new beldaNor.ecLabel();
            this.gboxPCVision = new beldaNor.ecGroupBox();
            this.cmbVisProcThreads = new beldaNor.ecComboBox();
            this.lblVisProcThreads = new beldaNor.ecLabel();
            this.dgCameras = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl40 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxForceSenseIF = new beldaNor.ecGroupBox();
            this.chkFSEnabled = new beldaNor.ecCheckBox();
            this.txtFSDescription = new beldaNor.ecTextBox();
            this.cmbFSRobot = new beldaNor.ecComboBox();
            this.txtFSName = new beldaNor.ecTextBox();
            this.lblFSEnabled = new beldaNor.ecLabel();
            this.lblFSDescription = new beldaNor.ecLabel();
            this.lblFSRobot = new beldaNor.ecLabel();
            this.lblFSName = new beldaNor.ecLabel();
            this.lblFSSerial = new beldaNor.ecLabel();
            this.lblFSSerialLabel = new beldaNor.ecLabel();
            this.ultraTabPageControl41 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxAnalogIO = new beldaNor.ecGroupBox();
            this.panAnalogIO = new System.Windows.Forms.Panel();
            this.dgAnalogIO2 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.dgAnalogIO1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl42 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxPartFeeder = new beldaNor.ecGroupBox();
            this.txtPFIPMask = new beldaNor.ecTextBox();
            this.lblPFIPMask = new beldaNor.ecLabel();
            this.txtPFPort = new beldaNor.ecTextBox();
            this.lblPFPort = new beldaNor.ecLabel();
            this.txtPFName = new beldaNor.ecTextBox();
            this.lblPFName = new beldaNor.ecLabel();
            this.txtPFDesc = new beldaNor.ecTextBox();
            this.lblPFDesc = new beldaNor.ecLabel();
            this.lblPFEnabled = new beldaNor.ecLabel();
            this.chkPFEnabled = new beldaNor.ecCheckBox();
            this.chkPFHopper = new beldaNor.ecCheckBox();
            this.chkPFBacklight = new beldaNor.ecCheckBox();
            this.txtPFIPAddress = new beldaNor.ecTextBox();
            this.lblPFIPAddress = new beldaNor.ecLabel();
            this.cmbPFModel = new beldaNor.ecComboBox();
            this.lblPFModel = new beldaNor.ecLabel();
            this.ultraTabPageControl43 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxGUIMode = new beldaNor.ecGroupBox();
            this.lblEZGUI = new beldaNor.ecLabel();
            this.lblStandardGUI = new beldaNor.ecLabel();
            this.optEZGUI = new beldaNor.ecRadioButton();
            this.optStandardGUI = new beldaNor.ecRadioButton();
            this.treeController = new System.Windows.Forms.TreeView();
            this.tabController = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.btnClose = new beldaNor.ecButton();
            this.btnApply = new beldaNor.ecButton();
            this.btnRestore = new beldaNor.ecButton();
            this.btnDefaults = new beldaNor.ecButton();
            this.btnLoad = new beldaNor.ecButton();
            this.btnSave = new beldaNor.ecButton();
            this.btnUpdateFirmware = new beldaNor.ecButton();
            this.btnReset = new beldaNor.ecButton();
            this.btnConfig = new beldaNor.ecButton();
            this.btnAdd = new beldaNor.ecButton();
            this.btnDelete = new beldaNor.ecButton();
            this.btnChange = new beldaNor.ecButton();
            this.btnTest = new beldaNor.ecButton();
            this.ultraTabPageControl2.SuspendLayout();
            this.gboxStartMode.SuspendLayout();
            this.ultraTabPageControl26.SuspendLayout();
            this.gboxAutoStart.SuspendLayout();
            this.ultraTabPageControl27.SuspendLayout();
            this.gboxWindowsLogin.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            this.gboxControllerGeneral.SuspendLayout();
            this.ultraTabPageControl19.SuspendLayout();
            this.gboxControllerConfig.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.gboxControllerPrefs.SuspendLayout();
            this.ultraTabPageControl15.SuspendLayout();
            this.gboxDriveUnit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDriveUnit)).BeginInit();
            this.ultraTabPageControl4.SuspendLayout();
            this.gboxRobotModel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picRobot)).BeginInit();
            this.ultraTabPageControl20.SuspendLayout();
            this.gboxAdditionalAxes.SuspendLayout();
            this.ultraTabPageControl18.SuspendLayout();
            this.gboxRobotConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgEnabledJoints)).BeginInit();
            this.ultraTabPageControl5.SuspendLayout();
            this.gboxRobotCal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRobotCal)).BeginInit();
            this.ultraTabPageControl6.SuspendLayout();
            this.gboxRobotJoint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgJoint)).BeginInit();
            this.ultraTabPageControl7.SuspendLayout();
            this.gboxRobotMcofs.SuspendLayout();
            this.ultraTabPageControl9.SuspendLayout();
            this.gboxRobotAmps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRobotAmps)).BeginInit();
            this.ultraTabPageControl8.SuspendLayout();
            this.gboxConveyorEncoders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgConveyorEncoders)).BeginInit();
            this.ultraTabPageControl10.SuspendLayout();
            this.gboxStandardIO.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgStandardIO)).BeginInit();
            this.ultraTabPageControl11.SuspendLayout();
            this.gboxEthernetIP.SuspendLayout();
            this.ultraTabPageControl12.SuspendLayout();
            this.gboxRemoteControlInputs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRemoteIn)).BeginInit();
            this.ultraTabPageControl17.SuspendLayout();
            this.gboxRemoteControlOutputs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRemoteOut)).BeginInit();
            this.ultraTabPageControl13.SuspendLayout();
            this.gboxRS232Port.SuspendLayout();
            this.panRS232Port.SuspendLayout();
            this.ultraTabPageControl16.SuspendLayout();
            this.gboxRemoteUserOutput.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panRemUserOutType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOffCond)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOnCond)).BeginInit();
            this.ultraTabPageControl14.SuspendLayout();
            this.gboxTCPIPPort.SuspendLayout();
            this.ultraTabPageControl21.SuspendLayout();
            this.gboxFrameGrabber.SuspendLayout();
            this.ultraTabPageControl22.SuspendLayout();
            this.gboxCameraConfig.SuspendLayout();
            this.ultraTabPageControl23.SuspendLayout();
            this.gboxSecurityGeneral.SuspendLayout();
            this.ultraTabPageControl24.SuspendLayout();
            this.gboxSecurityUsers.SuspendLayout();
            this.ultraTabPageControl25.SuspendLayout();
            this.gboxSecurityGroups.SuspendLayout();
            this.ultraTabPageControl28.SuspendLayout();
            this.gboxPGParams.SuspendLayout();
            this.ultraTabPageControl29.SuspendLayout();
            this.gboxFieldbusSlave.SuspendLayout();
            this.panFbusSlaveAccessType.SuspendLayout();
            this.ultraTabPageControl32.SuspendLayout();
            this.gboxFLnetIOConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgFLnetIOConfig)).BeginInit();
            this.ultraTabPageControl30.SuspendLayout();
            this.gboxFLnetNetwork.SuspendLayout();
            this.ultraTabPageControl31.SuspendLayout();
            this.gboxFbusMaster.SuspendLayout();
            this.ultraTabPageControl33.SuspendLayout();
            this.gboxFbusMasterSlaves.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgFbusMasterSlaves)).BeginInit();
            this.ultraTabPageControl34.SuspendLayout();
            this.gboxRemoteEthernet.SuspendLayout();
            this.ultraTabPageControl35.SuspendLayout();
            this.gboxProfinet.SuspendLayout();
            this.ultraTabPageControl36.SuspendLayout();
            this.gboxForceSensor.SuspendLayout();
            this.ultraTabPageControl37.SuspendLayout();
            this.gboxSimulator.SuspendLayout();
            this.gboxVirtualController.SuspendLayout();
            this.ultraTabPageControl38.SuspendLayout();
            this.gboxRemoteRS232.SuspendLayout();
            this.ultraTabPageControl39.SuspendLayout();
            this.gboxVisGeneral.SuspendLayout();
            this.gboxPCVision.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCameras)).BeginInit();
            this.ultraTabPageControl40.SuspendLayout();
            this.gboxForceSenseIF.SuspendLayout();
            this.ultraTabPageControl41.SuspendLayout();
            this.gboxAnalogIO.SuspendLayout();
            this.panAnalogIO.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgAnalogIO2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgAnalogIO1)).BeginInit();
            this.ultraTabPageControl42.SuspendLayout();
            this.gboxPartFeeder.SuspendLayout();
            this.ultraTabPageControl43.SuspendLayout();
            this.gboxGUIMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabController)).BeginInit();
            this.tabController.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.gboxStartMode);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxStartMode
            // 
            this.gboxStartMode.CaptionID = 981;
            this.gboxStartMode.Controls.Add(this.btnModePassword);
            this.gboxStartMode.Controls.Add(this.optProgram);
            this.gboxStartMode.Controls.Add(this.optAuto);
            this.gboxStartMode.Location = new System.Drawing.Point(4, 4);
            this.gboxStartMode.Name = "gboxStartMode";
            this.gboxStartMode.Size = new System.Drawing.Size(340, 320);
            this.gboxStartMode.TabIndex = 1;
            this.gboxStartMode.TabStop = false;
            this.gboxStartMode.Text = "Start Mode";
            // 
            // btnModePassword
            // 
            this.btnModePassword.CaptionID = 870;
            this.btnModePassword.Location = new System.Drawing.Point(140, 152);
            this.btnModePassword.Name = "btnModePassword";
            this.btnModePassword.Size = new System.Drawing.Size(80, 24);
            this.btnModePassword.TabIndex = 2;
            this.btnModePassword.Text = "Pass&word...";
            this.btnModePassword.UseVisualStyleBackColor = true;
            this.btnModePassword.Click += new System.EventHandler(this.btnModePassword_Click);
            // 
            // optProgram
            // 
            this.optProgram.AutoSize = true;
            this.optProgram.CaptionID = 799;
            this.optProgram.Location = new System.Drawing.Point(140, 120);
            this.optProgram.Name = "optProgram";
            this.optProgram.Size = new System.Drawing.Size(64, 17);
            this.optProgram.TabIndex = 1;
            this.optProgram.TabStop = true;
            this.optProgram.Text = "&Program";
            this.optProgram.UseVisualStyleBackColor = true;
            this.optProgram.Click += new System.EventHandler(this.DataChanged);
            // 
            // optAuto
            // 
            this.optAuto.AutoSize = true;
            this.optAuto.CaptionID = 798;
            this.optAuto.Location = new System.Drawing.Point(140, 88);
            this.optAuto.Name = "optAuto";
            this.optAuto.Size = new System.Drawing.Size(47, 17);
            this.optAuto.TabIndex = 0;
            this.optAuto.TabStop = true;
            this.optAuto.Text = "A&uto";
            this.optAuto.UseVisualStyleBackColor = true;
            this.optAuto.Click += new System.EventHandler(this.DataChanged);
            // 
            // ultraTabPageControl26
            // 
            this.ultraTabPageControl26.Controls.Add(this.gboxAutoStart);
            this.ultraTabPageControl26.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl26.Name = "ultraTabPageControl26";
            this.ultraTabPageControl26.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxAutoStart
            // 
            this.gboxAutoStart.CaptionID = 982;
            this.gboxAutoStart.Controls.Add(this.lblAutoStartUnits);
            this.gboxAutoStart.Controls.Add(this.txtAutoStartDelay);
            this.gboxAutoStart.Controls.Add(this.chkAutoStartProgram);
            this.gboxAutoStart.Controls.Add(this.txtCommandLine);
            this.gboxAutoStart.Controls.Add(this.lblCommandLine);
            this.gboxAutoStart.Controls.Add(this.chkAutoStart);
            this.gboxAutoStart.Location = new System.Drawing.Point(4, 4);
            this.gboxAutoStart.Name = "gboxAutoStart";
            this.gboxAutoStart.Size = new System.Drawing.Size(340, 320);
            this.gboxAutoStart.TabIndex = 3;
            this.gboxAutoStart.TabStop = false;
            this.gboxAutoStart.Text = "Auto Start";
            // 
            // lblAutoStartUnits
            // 
            this.lblAutoStartUnits.AutoSize = true;
            this.lblAutoStartUnits.CaptionID = 989;
            this.lblAutoStartUnits.Location = new System.Drawing.Point(248, 188);
            this.lblAutoStartUnits.Name = "lblAutoStartUnits";
            this.lblAutoStartUnits.Size = new System.Drawing.Size(47, 13);
            this.lblAutoStartUnits.TabIndex = 5;
            this.lblAutoStartUnits.Text = "seconds";
            // 
            // txtAutoStartDelay
            // 
            this.txtAutoStartDelay.IgnoreChange = false;
            this.txtAutoStartDelay.Location = new System.Drawing.Point(212, 184);
            this.txtAutoStartDelay.Name = "txtAutoStartDelay";
            this.txtAutoStartDelay.Size = new System.Drawing.Size(32, 20);
            this.txtAutoStartDelay.TabIndex = 4;
            this.txtAutoStartDelay.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtAutoStartDelay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAutoStartDelay_KeyPress);
            // 
            // chkAutoStartProgram
            // 
            this.chkAutoStartProgram.AutoSize = true;
            this.chkAutoStartProgram.CaptionID = 988;
            this.chkAutoStartProgram.IgnoreChange = false;
            this.chkAutoStartProgram.Location = new System.Drawing.Point(52, 188);
            this.chkAutoStartProgram.Name = "chkAutoStartProgram";
            this.chkAutoStartProgram.Size = new System.Drawing.Size(159, 17);
            this.chkAutoStartProgram.TabIndex = 3;
            this.chkAutoStartProgram.Text = "A&uto start SPEL+ program in";
            this.chkAutoStartProgram.UseVisualStyleBackColor = true;
            this.chkAutoStartProgram.CheckedChanged += new System.EventHandler(this.DataChanged);
            // 
            // txtCommandLine
            // 
            this.txtCommandLine.IgnoreChange = false;
            this.txtCommandLine.Location = new System.Drawing.Point(52, 144);
            this.txtCommandLine.Name = "txtCommandLine";
            this.txtCommandLine.Size = new System.Drawing.Size(212, 20);
            this.txtCommandLine.TabIndex = 2;
            this.txtCommandLine.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblCommandLine
            // 
            this.lblCommandLine.AutoSize = true;
            this.lblCommandLine.CaptionID = 987;
            this.lblCommandLine.Location = new System.Drawing.Point(48, 124);
            this.lblCommandLine.Name = "lblCommandLine";
            this.lblCommandLine.Size = new System.Drawing.Size(119, 13);
            this.lblCommandLine.TabIndex = 1;
            this.lblCommandLine.Text = "&Command Line Options:";
            // 
            // chkAutoStart
            // 
            this.chkAutoStart.AutoSize = true;
            this.chkAutoStart.CaptionID = 986;
            this.chkAutoStart.IgnoreChange = false;
            this.chkAutoStart.Location = new System.Drawing.Point(52, 80);
            this.chkAutoStart.Name = "chkAutoStart";
            this.chkAutoStart.Size = new System.Drawing.Size(224, 17);
            this.chkAutoStart.TabIndex = 0;
            this.chkAutoStart.Text = "&Start MIVOLIX RC+ 7.0 after Windows start";
            this.chkAutoStart.UseVisualStyleBackColor = true;
            this.chkAutoStart.Click += new System.EventHandler(this.DataChanged);
            // 
            // ultraTabPageControl27
            // 
            this.ultraTabPageControl27.Controls.Add(this.gboxWindowsLogin);
            this.ultraTabPageControl27.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl27.Name = "ultraTabPageControl27";
            this.ultraTabPageControl27.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxWindowsLogin
            // 
            this.gboxWindowsLogin.CaptionID = 983;
            this.gboxWindowsLogin.Controls.Add(this.txtWinLoginDomain);
            this.gboxWindowsLogin.Controls.Add(this.lblDomain);
            this.gboxWindowsLogin.Controls.Add(this.txtWinLoginPassword);
            this.gboxWindowsLogin.Controls.Add(this.lblPassword);
            this.gboxWindowsLogin.Controls.Add(this.txtWinLoginUserName);
            this.gboxWindowsLogin.Controls.Add(this.lblWinLoginUserName);
            this.gboxWindowsLogin.Controls.Add(this.chkWinAutoLogin);
            this.gboxWindowsLogin.Location = new System.Drawing.Point(4, 4);
            this.gboxWindowsLogin.Name = "gboxWindowsLogin";
            this.gboxWindowsLogin.Size = new System.Drawing.Size(340, 320);
            this.gboxWindowsLogin.TabIndex = 1;
            this.gboxWindowsLogin.TabStop = false;
            this.gboxWindowsLogin.Text = "Windows Login";
            // 
            // txtWinLoginDomain
            // 
            this.txtWinLoginDomain.IgnoreChange = false;
            this.txtWinLoginDomain.Location = new System.Drawing.Point(116, 188);
            this.txtWinLoginDomain.Name = "txtWinLoginDomain";
            this.txtWinLoginDomain.Size = new System.Drawing.Size(175, 20);
            this.txtWinLoginDomain.TabIndex = 6;
            this.txtWinLoginDomain.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblDomain
            // 
            this.lblDomain.AutoSize = true;
            this.lblDomain.CaptionID = 993;
            this.lblDomain.Location = new System.Drawing.Point(45, 189);
            this.lblDomain.Name = "lblDomain";
            this.lblDomain.Size = new System.Drawing.Size(46, 13);
            this.lblDomain.TabIndex = 5;
            this.lblDomain.Text = "D&omain:";
            // 
            // txtWinLoginPassword
            // 
            this.txtWinLoginPassword.IgnoreChange = false;
            this.txtWinLoginPassword.Location = new System.Drawing.Point(116, 156);
            this.txtWinLoginPassword.Name = "txtWinLoginPassword";
            this.txtWinLoginPassword.PasswordChar = '*';
            this.txtWinLoginPassword.Size = new System.Drawing.Size(175, 20);
            this.txtWinLoginPassword.TabIndex = 4;
            this.txtWinLoginPassword.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.CaptionID = 992;
            this.lblPassword.Location = new System.Drawing.Point(45, 157);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(56, 13);
            this.lblPassword.TabIndex = 3;
            this.lblPassword.Text = "&Password:";
            // 
            // txtWinLoginUserName
            // 
            this.txtWinLoginUserName.IgnoreChange = false;
            this.txtWinLoginUserName.Location = new System.Drawing.Point(116, 124);
            this.txtWinLoginUserName.Name = "txtWinLoginUserName";
            this.txtWinLoginUserName.Size = new System.Drawing.Size(175, 20);
            this.txtWinLoginUserName.TabIndex = 2;
            this.txtWinLoginUserName.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblWinLoginUserName
            // 
            this.lblWinLoginUserName.AutoSize = true;
            this.lblWinLoginUserName.CaptionID = 991;
            this.lblWinLoginUserName.Location = new System.Drawing.Point(45, 125);
            this.lblWinLoginUserName.Name = "lblWinLoginUserName";
            this.lblWinLoginUserName.Size = new System.Drawing.Size(63, 13);
            this.lblWinLoginUserName.TabIndex = 1;
            this.lblWinLoginUserName.Text = "&User Name:";
            // 
            // chkWinAutoLogin
            // 
            this.chkWinAutoLogin.AutoSize = true;
            this.chkWinAutoLogin.CaptionID = 990;
            this.chkWinAutoLogin.IgnoreChange = false;
            this.chkWinAutoLogin.Location = new System.Drawing.Point(48, 76);
            this.chkWinAutoLogin.Name = "chkWinAutoLogin";
            this.chkWinAutoLogin.Size = new System.Drawing.Size(160, 17);
            this.chkWinAutoLogin.TabIndex = 0;
            this.chkWinAutoLogin.Text = "&Enable Windows Auto Login";
            this.chkWinAutoLogin.UseVisualStyleBackColor = true;
            this.chkWinAutoLogin.Click += new System.EventHandler(this.DataChanged);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.gboxControllerGeneral);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxControllerGeneral
            // 
            this.gboxControllerGeneral.CaptionID = 1588;
            this.gboxControllerGeneral.Controls.Add(this.lblProjectName);
            this.gboxControllerGeneral.Controls.Add(this.lblDateTime);
            this.gboxControllerGeneral.Controls.Add(this.lblFirmware);
            this.gboxControllerGeneral.Controls.Add(this.lblMACAddress);
            this.gboxControllerGeneral.Controls.Add(this.lblControllerSerial);
            this.gboxControllerGeneral.Controls.Add(this.lblProjectNameLabel);
            this.gboxControllerGeneral.Controls.Add(this.lblDateTimeLabel);
            this.gboxControllerGeneral.Controls.Add(this.lblMACAddressLabel);
            this.gboxControllerGeneral.Controls.Add(this.lblFirmwareLabel);
            this.gboxControllerGeneral.Controls.Add(this.lblControllerSerialLabel);
            this.gboxControllerGeneral.Location = new System.Drawing.Point(4, 4);
            this.gboxControllerGeneral.Name = "gboxControllerGeneral";
            this.gboxControllerGeneral.Size = new System.Drawing.Size(340, 320);
            this.gboxControllerGeneral.TabIndex = 0;
            this.gboxControllerGeneral.TabStop = false;
            this.gboxControllerGeneral.Text = "Controller General";
            // 
            // lblProjectName
            // 
            this.lblProjectName.AutoSize = true;
            this.lblProjectName.Location = new System.Drawing.Point(144, 152);
            this.lblProjectName.Name = "lblProjectName";
            this.lblProjectName.Size = new System.Drawing.Size(52, 13);
            this.lblProjectName.TabIndex = 9;
            this.lblProjectName.Text = "myproject";
            // 
            // lblDateTime
            // 
            this.lblDateTime.AutoSize = true;
            this.lblDateTime.Location = new System.Drawing.Point(144, 124);
            this.lblDateTime.Name = "lblDateTime";
            this.lblDateTime.Size = new System.Drawing.Size(104, 13);
            this.lblDateTime.TabIndex = 7;
            this.lblDateTime.Text = "1/20/2006 12:00:00";
            // 
            // lblFirmware
            // 
            this.lblFirmware.AutoSize = true;
            this.lblFirmware.Location = new System.Drawing.Point(144, 96);
            this.lblFirmware.Name = "lblFirmware";
            this.lblFirmware.Size = new System.Drawing.Size(31, 13);
            this.lblFirmware.TabIndex = 5;
            this.lblFirmware.Text = "1.0.0";
            // 
            // lblMACAddress
            // 
            this.lblMACAddress.AutoSize = true;
            this.lblMACAddress.Location = new System.Drawing.Point(144, 72);
            this.lblMACAddress.Name = "lblMACAddress";
            this.lblMACAddress.Size = new System.Drawing.Size(73, 13);
            this.lblMACAddress.TabIndex = 3;
            this.lblMACAddress.Text = "xxxx-yyyy-zzzz";
            // 
            // lblControllerSerial
            // 
            this.lblControllerSerial.AutoSize = true;
            this.lblControllerSerial.Location = new System.Drawing.Point(144, 48);
            this.lblControllerSerial.Name = "lblControllerSerial";
            this.lblControllerSerial.Size = new System.Drawing.Size(31, 13);
            this.lblControllerSerial.TabIndex = 1;
            this.lblControllerSerial.Text = "1234";
            // 
            // lblProjectNameLabel
            // 
            this.lblProjectNameLabel.AutoSize = true;
            this.lblProjectNameLabel.CaptionID = 1632;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
            this.InitializeComponentPart7();
            this.InitializeComponentPart8();
            this.InitializeComponentPart9();
        }
    }
}

namespace beldaTo
{
    internal partial class frmViewStatus
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinTabControl.UltraTab[] _frmViewStatus_Fill_Panel_Tabs = new Infragistics.Win.UltraWinTabControl.UltraTab[15];
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance78 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance79 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance80 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance82 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance83 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance84 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance85 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance86 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance87 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance88 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance89 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance90 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance91 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance92 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance93 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance94 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance95 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance96 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance97 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance98 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance99 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance100 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance101 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance102 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance103 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance104 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance105 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance106 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance107 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance108 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance109 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance110 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance111 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance112 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance113 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance114 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance115 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance116 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance117 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance118 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance119 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance120 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance121 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance122 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance123 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance124 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance125 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance126 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance127 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance128 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance129 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance130 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance131 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance132 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance133 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance134 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance135 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance136 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance137 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance138 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance139 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance140 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance141 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance142 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance143 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance144 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance145 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance146 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab tabLED = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab tabIOInstalled = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab tabIO = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab tabIORemote = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab tabTasks = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab tabRobot = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab tabHistory = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab tabSourceFile = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab tabPointFile = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab tabForceFile = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab tabForceSensor = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab tabControllerMaint = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab tabRobotGenMaint = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab tabRobotJointMaint = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab tabAnalogIO = new Infragistics.Win.UltraWinTabControl.UltraTab();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmViewStatus));
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxGeneral = new beldaNor.ecGroupBox();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxIOInstalled = new beldaNor.ecGroupBox();
            this.lblFbusSlaveID = new beldaNor.ecLabel();
            this.lblFbusSlaveType = new beldaNor.ecLabel();
            this.lblFbusSlaveTypeLabel = new beldaNor.ecLabel();
            this.lblFbusSlaveIDLabel = new beldaNor.ecLabel();
            this.dgInstalledIO = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxIO = new beldaNor.ecGroupBox();
            this.chkHexValues = new beldaNor.ecCheckBox();
            this.cmbIO = new beldaNor.ecComboBox();
            this.pan1 = new beldaNor.ecPanel();
            this.optWords = new beldaNor.ecRadioButton();
            this.optBytes = new beldaNor.ecRadioButton();
            this.optBits = new beldaNor.ecRadioButton();
            this.dgIO = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxIORemote = new beldaNor.ecGroupBox();
            this.dgRemoteOut = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.dgRemoteIn = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxTasks = new beldaNor.ecGroupBox();
            this.dgTasks = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxRobot = new beldaNor.ecGroupBox();
            this.dgRobot = new AxPropGrid70.AxPropGrid();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxHistory = new beldaNor.ecGroupBox();
            this.cmbTimeZone = new beldaNor.ecComboBox();
            this.lblTimeZone = new beldaNor.ecLabel();
            this.dgHistory = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxSourceFile = new beldaNor.ecGroupBox();
            this.panSourceFile = new beldaNor.ecPanel();
            this.txtEdit = new AxProgEdit70.AxProgedit();
            this.ultraTabPageControl9 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxPointFile = new beldaNor.ecGroupBox();
            this.dgPoints = new beldaNor.ecPointEditor();
            this.ultraTabPageControl10 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxForceFile = new beldaNor.ecGroupBox();
            this.m_ctlForceEditor = new ecForce.ctlForceEditor();
            this.ultraTabPageControl11 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxForceSensors = new beldaNor.ecGroupBox();
            this.lblFSEnabled = new beldaNor.ecLabel();
            this.lblFSRobot = new beldaNor.ecLabel();
            this.lblFSEnabledLabel = new beldaNor.ecLabel();
            this.txtFSDescription = new beldaNor.ecTextBox();
            this.lblFSDescription = new beldaNor.ecLabel();
            this.lblFSRobotLabel = new beldaNor.ecLabel();
            this.txtFSName = new beldaNor.ecTextBox();
            this.lblFSName = new beldaNor.ecLabel();
            this.lblFSSerial = new beldaNor.ecLabel();
            this.lblFSSerialLabel = new beldaNor.ecLabel();
            this.ultraTabPageControl12 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxController = new beldaNor.ecGroupBox();
            this.lblControllerMsg = new beldaNor.ecLabel();
            this.dgController = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl13 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxRobotGeneral = new beldaNor.ecGroupBox();
            this.lblRobotGenMsg = new beldaNor.ecLabel();
            this.lblRobotGen = new beldaNor.ecLabel();
            this.dgRobotGeneral = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl14 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxRobotJoint = new beldaNor.ecGroupBox();
            this.lblRobotJointMsg = new beldaNor.ecLabel();
            this.lblRobotJoint = new beldaNor.ecLabel();
            this.dgRobotJoint = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl15 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxAnalogIO = new beldaNor.ecGroupBox();
            this.panAnalogIO = new System.Windows.Forms.Panel();
            this.dgAnalogIO2 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.dgAnalogIO1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.lblStatusDate = new beldaNor.ecLabel();
            this.lblStatusDateLabel = new beldaNor.ecLabel();
            this.treeStatus = new System.Windows.Forms.TreeView();
            this.tabStatus = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.lblStatusFolder = new beldaNor.ecLabel();
            this.txtStatusFolder = new beldaNor.ecTextBox();
            this.btnStatusFolder = new beldaNor.ecButton();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.dgGeneral = new AxPropGrid70.AxPropGrid();
            this.ultraTabPageControl1.SuspendLayout();
            this.gboxGeneral.SuspendLayout();
            this.ultraTabPageControl6.SuspendLayout();
            this.gboxIOInstalled.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgInstalledIO)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            this.gboxIO.SuspendLayout();
            this.pan1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgIO)).BeginInit();
            this.ultraTabPageControl7.SuspendLayout();
            this.gboxIORemote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRemoteOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgRemoteIn)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            this.gboxTasks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgTasks)).BeginInit();
            this.ultraTabPageControl4.SuspendLayout();
            this.gboxRobot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRobot)).BeginInit();
            this.ultraTabPageControl5.SuspendLayout();
            this.gboxHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgHistory)).BeginInit();
            this.ultraTabPageControl8.SuspendLayout();
            this.gboxSourceFile.SuspendLayout();
            this.panSourceFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdit)).BeginInit();
            this.ultraTabPageControl9.SuspendLayout();
            this.gboxPointFile.SuspendLayout();
            this.ultraTabPageControl10.SuspendLayout();
            this.gboxForceFile.SuspendLayout();
            this.ultraTabPageControl11.SuspendLayout();
            this.gboxForceSensors.SuspendLayout();
            this.ultraTabPageControl12.SuspendLayout();
            this.gboxController.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgController)).BeginInit();
            this.ultraTabPageControl13.SuspendLayout();
            this.gboxRobotGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRobotGeneral)).BeginInit();
            this.ultraTabPageControl14.SuspendLayout();
            this.gboxRobotJoint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRobotJoint)).BeginInit();
            this.ultraTabPageControl15.SuspendLayout();
            this.gboxAnalogIO.SuspendLayout();
            this.panAnalogIO.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgAnalogIO2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgAnalogIO1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabStatus)).BeginInit();
            this.tabStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgGeneral)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.gboxGeneral);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(564, 408);
            // 
            // gboxGeneral
            // 
            this.gboxGeneral.CaptionID = 2966;
            this.gboxGeneral.Controls.Add(this.dgGeneral);
            this.gboxGeneral.Location = new System.Drawing.Point(4, 4);
            this.gboxGeneral.Name = "gboxGeneral";
            this.gboxGeneral.Size = new System.Drawing.Size(556, 396);
            this.gboxGeneral.TabIndex = 0;
            this.gboxGeneral.TabStop = false;
            this.gboxGeneral.Text = "General";
            // 
            // ultraTabPageControl6
            // 
            this.ultraTabPageControl6.Controls.Add(this.gboxIOInstalled);
            this.ultraTabPageControl6.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            this.ultraTabPageControl6.Size = new System.Drawing.Size(564, 408);
            // 
            // gboxIOInstalled
            // 
            this.gboxIOInstalled.CaptionID = 2967;
            this.gboxIOInstalled.Controls.Add(this.lblFbusSlaveID);
            this.gboxIOInstalled.Controls.Add(this.lblFbusSlaveType);
            this.gboxIOInstalled.Controls.Add(this.lblFbusSlaveTypeLabel);
            this.gboxIOInstalled.Controls.Add(this.lblFbusSlaveIDLabel);
            this.gboxIOInstalled.Controls.Add(this.dgInstalledIO);
            this.gboxIOInstalled.Location = new System.Drawing.Point(4, 4);
            this.gboxIOInstalled.Name = "gboxIOInstalled";
            this.gboxIOInstalled.Size = new System.Drawing.Size(556, 396);
            this.gboxIOInstalled.TabIndex = 0;
            this.gboxIOInstalled.TabStop = false;
            this.gboxIOInstalled.Text = "Installed I/O";
            // 
            // lblFbusSlaveID
            // 
            this.lblFbusSlaveID.AutoSize = true;
            this.lblFbusSlaveID.Location = new System.Drawing.Point(228, 296);
            this.lblFbusSlaveID.Name = "lblFbusSlaveID";
            this.lblFbusSlaveID.Size = new System.Drawing.Size(33, 13);
            this.lblFbusSlaveID.TabIndex = 7;
            this.lblFbusSlaveID.Text = "None";
            this.lblFbusSlaveID.Visible = false;
            // 
            // lblFbusSlaveType
            // 
            this.lblFbusSlaveType.AutoSize = true;
            this.lblFbusSlaveType.Location = new System.Drawing.Point(228, 260);
            this.lblFbusSlaveType.Name = "lblFbusSlaveType";
            this.lblFbusSlaveType.Size = new System.Drawing.Size(33, 13);
            this.lblFbusSlaveType.TabIndex = 4;
            this.lblFbusSlaveType.Text = "None";
            this.lblFbusSlaveType.Visible = false;
            // 
            // lblFbusSlaveTypeLabel
            // 
            this.lblFbusSlaveTypeLabel.AutoSize = true;
            this.lblFbusSlaveTypeLabel.CaptionID = 1651;
            this.lblFbusSlaveTypeLabel.Location = new System.Drawing.Point(132, 260);
            this.lblFbusSlaveTypeLabel.Name = "lblFbusSlaveTypeLabel";
            this.lblFbusSlaveTypeLabel.Size = new System.Drawing.Size(76, 13);
            this.lblFbusSlaveTypeLabel.TabIndex = 3;
            this.lblFbusSlaveTypeLabel.Text = "Fieldbus Type:";
            this.lblFbusSlaveTypeLabel.Visible = false;
            // 
            // lblFbusSlaveIDLabel
            // 
            this.lblFbusSlaveIDLabel.AutoSize = true;
            this.lblFbusSlaveIDLabel.CaptionID = 1667;
            this.lblFbusSlaveIDLabel.Location = new System.Drawing.Point(132, 296);
            this.lblFbusSlaveIDLabel.Name = "lblFbusSlaveIDLabel";
            this.lblFbusSlaveIDLabel.Size = new System.Drawing.Size(93, 13);
            this.lblFbusSlaveIDLabel.TabIndex = 5;
            this.lblFbusSlaveIDLabel.Text = "Fieldbus Slave ID:";
            this.lblFbusSlaveIDLabel.Visible = false;
            // 
            // dgInstalledIO
            // 
            appearance3.BackColor = System.Drawing.SystemColors.Window;
            appearance3.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgInstalledIO.DisplayLayout.Appearance = appearance3;
            this.dgInstalledIO.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgInstalledIO.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance8.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance8.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance8.BorderColor = System.Drawing.SystemColors.Window;
            this.dgInstalledIO.DisplayLayout.GroupByBox.Appearance = appearance8;
            appearance2.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgInstalledIO.DisplayLayout.GroupByBox.BandLabelAppearance = appearance2;
            this.dgInstalledIO.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgInstalledIO.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance10.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance10.BackColor2 = System.Drawing.SystemColors.Control;
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance10.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgInstalledIO.DisplayLayout.GroupByBox.PromptAppearance = appearance10;
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgInstalledIO.DisplayLayout.Override.ActiveCellAppearance = appearance13;
            appearance7.BackColor = System.Drawing.SystemColors.Highlight;
            appearance7.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgInstalledIO.DisplayLayout.Override.ActiveRowAppearance = appearance7;
            this.dgInstalledIO.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgInstalledIO.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance20.BackColor = System.Drawing.SystemColors.Window;
            this.dgInstalledIO.DisplayLayout.Override.CardAreaAppearance = appearance20;
            appearance19.BorderColor = System.Drawing.Color.Silver;
            appearance19.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgInstalledIO.DisplayLayout.Override.CellAppearance = appearance19;
            this.dgInstalledIO.DisplayLayout.Override.CellPadding = 0;
            appearance33.BackColor = System.Drawing.SystemColors.Control;
            appearance33.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance33.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance33.BorderColor = System.Drawing.SystemColors.Window;
            this.dgInstalledIO.DisplayLayout.Override.GroupByRowAppearance = appearance33;
            appearance1.TextHAlignAsString = "Left";
            this.dgInstalledIO.DisplayLayout.Override.HeaderAppearance = appearance1;
            this.dgInstalledIO.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.BorderColor = System.Drawing.Color.Silver;
            this.dgInstalledIO.DisplayLayout.Override.RowAppearance = appearance5;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgInstalledIO.DisplayLayout.Override.TemplateAddRowAppearance = appearance16;
            this.dgInstalledIO.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.dgInstalledIO.Location = new System.Drawing.Point(128, 88);
            this.dgInstalledIO.Name = "dgInstalledIO";
            this.dgInstalledIO.Size = new System.Drawing.Size(304, 300);
            this.dgInstalledIO.TabIndex = 0;
            this.dgInstalledIO.Text = "ultraGrid2";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.gboxIO);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(564, 408);
            // 
            // gboxIO
            // 
            this.gboxIO.CaptionID = 2968;
            this.gboxIO.Controls.Add(this.chkHexValues);
            this.gboxIO.Controls.Add(this.cmbIO);
            this.gboxIO.Controls.Add(this.pan1);
            this.gboxIO.Controls.Add(this.dgIO);
            this.gboxIO.Location = new System.Drawing.Point(4, 4);
            this.gboxIO.Name = "gboxIO";
            this.gboxIO.Size = new System.Drawing.Size(556, 396);
            this.gboxIO.TabIndex = 0;
            this.gboxIO.TabStop = false;
            this.gboxIO.Text = "Input / Output Status";
            // 
            // chkHexValues
            // 
            this.chkHexValues.AutoSize = true;
            this.chkHexValues.CaptionID = 3057;
            this.chkHexValues.IgnoreChange = false;
            this.chkHexValues.Location = new System.Drawing.Point(400, 44);
            this.chkHexValues.Name = "chkHexValues";
            this.chkHexValues.Size = new System.Drawing.Size(122, 17);
            this.chkHexValues.TabIndex = 2;
            this.chkHexValues.Text = "&Hexadecimal Values";
            this.chkHexValues.UseVisualStyleBackColor = true;
            this.chkHexValues.CheckedChanged += new System.EventHandler(this.chkHexValues_CheckedChanged);
            // 
            // cmbIO
            // 
            this.cmbIO.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbIO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIO.FormattingEnabled = true;
            this.cmbIO.IgnoreSelectionChange = false;
            this.cmbIO.Location = new System.Drawing.Point(36, 44);
            this.cmbIO.Name = "cmbIO";
            this.cmbIO.Size = new System.Drawing.Size(128, 21);
            this.cmbIO.TabIndex = 0;
            this.cmbIO.SelectedIndexChanged += new System.EventHandler(this.cmbIO_SelectedIndexChanged);
            // 
            // pan1
            // 
            this.pan1.BackColor = System.Drawing.Color.Transparent;
            this.pan1.Controls.Add(this.optWords);
            this.pan1.Controls.Add(this.optBytes);
            this.pan1.Controls.Add(this.optBits);
            this.pan1.DisablePaintBackground = false;
            this.pan1.Location = new System.Drawing.Point(176, 40);
            this.pan1.Name = "pan1";
            this.pan1.Size = new System.Drawing.Size(208, 24);
            this.pan1.TabIndex = 1;
            // 
            // optWords
            // 
            this.optWords.AutoSize = true;
            this.optWords.BackColor = System.Drawing.Color.Transparent;
            this.optWords.CaptionID = 573;
            this.optWords.Location = new System.Drawing.Point(148, 4);
            this.optWords.Name = "optWords";
            this.optWords.Size = new System.Drawing.Size(56, 17);
            this.optWords.TabIndex = 2;
            this.optWords.TabStop = true;
            this.optWords.Tag = "3";
            this.optWords.Text = "Words";
            this.optWords.UseVisualStyleBackColor = false;
            this.optWords.CheckedChanged += new System.EventHandler(this.optIO_CheckedChanged);
            // 
            // optBytes
            // 
            this.optBytes.AutoSize = true;
            this.optBytes.BackColor = System.Drawing.Color.Transparent;
            this.optBytes.CaptionID = 572;
            this.optBytes.Location = new System.Drawing.Point(80, 4);
            this.optBytes.Name = "optBytes";
            this.optBytes.Size = new System.Drawing.Size(51, 17);
            this.optBytes.TabIndex = 1;
            this.optBytes.TabStop = true;
            this.optBytes.Tag = "2";
            this.optBytes.Text = "Bytes";
            this.optBytes.UseVisualStyleBackColor = false;
            this.optBytes.CheckedChanged += new System.EventHandler(this.optIO_CheckedChanged);
            // 
            // optBits
            // 
            this.optBits.AutoSize = true;
            this.optBits.BackColor = System.Drawing.Color.Transparent;
            this.optBits.CaptionID = 571;
            this.optBits.Location = new System.Drawing.Point(8, 4);
            this.optBits.Name = "optBits";
            this.optBits.Size = new System.Drawing.Size(42, 17);
            this.optBits.TabIndex = 0;
            this.optBits.TabStop = true;
            this.optBits.Tag = "1";
            this.optBits.Text = "Bits";
            this.optBits.UseVisualStyleBackColor = false;
            this.optBits.CheckedChanged += new System.EventHandler(this.optIO_CheckedChanged);
            // 
            // dgIO
            // 
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            appearance9.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgIO.DisplayLayout.Appearance = appearance9;
            this.dgIO.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgIO.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance24.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance24.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance24.BorderColor = System.Drawing.SystemColors.Window;
            this.dgIO.DisplayLayout.GroupByBox.Appearance = appearance24;
            appearance25.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgIO.DisplayLayout.GroupByBox.BandLabelAppearance = appearance25;
            this.dgIO.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgIO.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance26.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance26.BackColor2 = System.Drawing.SystemColors.Control;
            appearance26.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance26.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgIO.DisplayLayout.GroupByBox.PromptAppearance = appearance26;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgIO.DisplayLayout.Override.ActiveCellAppearance = appearance17;
            appearance21.BackColor = System.Drawing.SystemColors.Highlight;
            appearance21.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgIO.DisplayLayout.Override.ActiveRowAppearance = appearance21;
            this.dgIO.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgIO.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance34.BackColor = System.Drawing.SystemColors.Window;
            this.dgIO.DisplayLayout.Override.CardAreaAppearance = appearance34;
            appearance14.BorderColor = System.Drawing.Color.Silver;
            appearance14.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgIO.DisplayLayout.Override.CellAppearance = appearance14;
            this.dgIO.DisplayLayout.Override.CellPadding = 0;
            appearance35.BackColor = System.Drawing.SystemColors.Control;
            appearance35.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance35.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance35.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance35.BorderColor = System.Drawing.SystemColors.Window;
            this.dgIO.DisplayLayout.Override.GroupByRowAppearance = appearance35;
            appearance36.TextHAlignAsString = "Left";
            this.dgIO.DisplayLayout.Override.HeaderAppearance = appearance36;
            this.dgIO.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance37.BackColor = System.Drawing.SystemColors.Window;
            appearance37.BorderColor = System.Drawing.Color.Silver;
            this.dgIO.DisplayLayout.Override.RowAppearance = appearance37;
            appearance38.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgIO.DisplayLayout.Override.TemplateAddRowAppearance = appearance38;
            this.dgIO.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgIO.Location = new System.Drawing.Point(36, 80);
            this.dgIO.Name = "dgIO";
            this.dgIO.Size = new System.Drawing.Size(488, 300);
            this.dgIO.TabIndex = 3;
            this.dgIO.Text = "ultraGrid2";
            this.dgIO.AfterRowRegionScroll += new Infragistics.Win.UltraWinGrid.RowScrollRegionEventHandler(this.dgIO_AfterRowRegionScroll);
            this.dgIO.AfterRowRegionSize += new Infragistics.Win.UltraWinGrid.RowScrollRegionEventHandler(this.dgIO_AfterRowRegionSize);
            // 
            // ultraTabPageControl7
            // 
            this.ultraTabPageControl7.Controls.Add(this.gboxIORemote);
            this.ultraTabPageControl7.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl7.Name = "ultraTabPageControl7";
            this.ultraTabPageControl7.Size = new System.Drawing.Size(564, 408);
            // 
            // gboxIORemote
            // 
            this.gboxIORemote.CaptionID = 2969;
            this.gboxIORemote.Controls.Add(this.dgRemoteOut);
            this.gboxIORemote.Controls.Add(this.dgRemoteIn);
            this.gboxIORemote.Location = new System.Drawing.Point(4, 4);
            this.gboxIORemote.Name = "gboxIORemote";
            this.gboxIORemote.Size = new System.Drawing.Size(556, 396);
            this.gboxIORemote.TabIndex = 0;
            this.gboxIORemote.TabStop = false;
            this.gboxIORemote.Text = "Remote I/O";
            // 
            // dgRemoteOut
            // 
            appearance39.BackColor = System.Drawing.SystemColors.Window;
            appearance39.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgRemoteOut.DisplayLayout.Appearance = appearance39;
            this.dgRemoteOut.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgRemoteOut.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance40.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance40.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance40.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance40.BorderColor = System.Drawing.SystemColors.Window;
            this.dgRemoteOut.DisplayLayout.GroupByBox.Appearance = appearance40;
            appearance41.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgRemoteOut.DisplayLayout.GroupByBox.BandLabelAppearance = appearance41;
            this.dgRemoteOut.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgRemoteOut.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance42.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance42.BackColor2 = System.Drawing.SystemColors.Control;
            appearance42.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance42.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgRemoteOut.DisplayLayout.GroupByBox.PromptAppearance = appearance42;
            appearance43.BackColor = System.Drawing.SystemColors.Window;
            appearance43.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgRemoteOut.DisplayLayout.Override.ActiveCellAppearance = appearance43;
            appearance44.BackColor = System.Drawing.SystemColors.Highlight;
            appearance44.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgRemoteOut.DisplayLayout.Override.ActiveRowAppearance = appearance44;
            this.dgRemoteOut.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgRemoteOut.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance45.BackColor = System.Drawing.SystemColors.Window;
            this.dgRemoteOut.DisplayLayout.Override.CardAreaAppearance = appearance45;
            appearance46.BorderColor = System.Drawing.Color.Silver;
            appearance46.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgRemoteOut.DisplayLayout.Override.CellAppearance = appearance46;
            this.dgRemoteOut.DisplayLayout.Override.CellPadding = 0;
            appearance47.BackColor = System.Drawing.SystemColors.Control;
            appearance47.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance47.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance47.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance47.BorderColor = System.Drawing.SystemColors.Window;
            this.dgRemoteOut.DisplayLayout.Override.GroupByRowAppearance = appearance47;
            appearance48.TextHAlignAsString = "Left";
            this.dgRemoteOut.DisplayLayout.Override.HeaderAppearance = appearance48;
            this.dgRemoteOut.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance49.BackColor = System.Drawing.SystemColors.Window;
            appearance49.BorderColor = System.Drawing.Color.Silver;
            this.dgRemoteOut.DisplayLayout.Override.RowAppearance = appearance49;
            appearance50.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgRemoteOut.DisplayLayout.Override.TemplateAddRowAppearance = appearance50;
            this.dgRemoteOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.dgRemoteOut.Location = new System.Drawing.Point(296, 88);
            this.dgRemoteOut.Name = "dgRemoteOut";
            this.dgRemoteOut.Size = new System.Drawing.Size(210, 200);
            this.dgRemoteOut.TabIndex = 1;
            this.dgRemoteOut.Text = "ultraGrid2";
            // 
            // dgRemoteIn
            // 
            appearance51.BackColor = System.Drawing.SystemColors.Window;
            appearance51.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgRemoteIn.DisplayLayout.Appearance = appearance51;
            this.dgRemoteIn.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgRemoteIn.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance52.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance52.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance52.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance52.BorderColor = System.Drawing.SystemColors.Window;
            this.dgRemoteIn.DisplayLayout.GroupByBox.Appearance = appearance52;
            appearance53.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgRemoteIn.DisplayLayout.GroupByBox.BandLabelAppearance = appearance53;
            this.dgRemoteIn.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgRemoteIn.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance54.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance54.BackColor2 = System.Drawing.SystemColors.Control;
            appearance54.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance54.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgRemoteIn.DisplayLayout.GroupByBox.PromptAppearance = appearance54;
            appearance55.BackColor = System.Drawing.SystemColors.Window;
            appearance55.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgRemoteIn.DisplayLayout.Override.ActiveCellAppearance = appearance55;
            appearance56.BackColor = System.Drawing.SystemColors.Highlight;
            appearance56.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgRemoteIn.DisplayLayout.Override.ActiveRowAppearance = appearance56;
            this.dgRemoteIn.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgRemoteIn.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance57.BackColor = System.Drawing.SystemColors.Window;
            this.dgRemoteIn.DisplayLayout.Override.CardAreaAppearance = appearance57;
            appearance58.BorderColor = System.Drawing.Color.Silver;
            appearance58.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgRemoteIn.DisplayLayout.Override.CellAppearance = appearance58;
            this.dgRemoteIn.DisplayLayout.Override.CellPadding = 0;
            appearance59.BackColor = System.Drawing.SystemColors.Control;
            appearance59.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance59.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance59.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance59.BorderColor = System.Drawing.SystemColors.Window;
            this.dgRemoteIn.DisplayLayout.Override.GroupByRowAppearance = appearance59;
            appearance60.TextHAlignAsString = "Left";
            this.dgRemoteIn.DisplayLayout.Override.HeaderAppearance = appearance60;
            this.dgRemoteIn.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance61.BackColor = System.Drawing.SystemColors.Window;
            appearance61.BorderColor = System.Drawing.Color.Silver;
            this.dgRemoteIn.DisplayLayout.Override.RowAppearance = appearance61;
            appearance62.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgRemoteIn.DisplayLayout.Override.TemplateAddRowAppearance = appearance62;
            this.dgRemoteIn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.dgRemoteIn.Location = new System.Drawing.Point(40, 88);
            this.dgRemoteIn.Name = "dgRemoteIn";
            this.dgRemoteIn.Size = new System.Drawing.Size(210, 200);
            this.dgRemoteIn.TabIndex = 0;
            this.dgRemoteIn.Text = "ultraGrid2";
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.gboxTasks);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(564, 408);
            // 
            // gboxTasks
            // 
            this.gboxTasks.CaptionID = 2970;
            this.gboxTasks.Controls.Add(this.dgTasks);
            this.gboxTasks.Location = new System.Drawing.Point(4, 4);
            this.gboxTasks.Name = "gboxTasks";
            this.gboxTasks.Size = new System.Drawing.Size(556, 396);
            this.gboxTasks.TabIndex = 0;
            this.gboxTasks.TabStop = false;
            this.gboxTasks.Text = "Tasks";
            // 
            // dgTasks
            // 
            appearance63.BackColor = System.Drawing.SystemColors.Window;
            appearance63.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgTasks.DisplayLayout.Appearance = appearance63;
            this.dgTasks.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgTasks.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance64.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance64.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance64.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance64.BorderColor = System.Drawing.SystemColors.Window;
            this.dgTasks.DisplayLayout.GroupByBox.Appearance = appearance64;
            appearance65.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgTasks.DisplayLayout.GroupByBox.BandLabelAppearance = appearance65;
            this.dgTasks.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgTasks.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance66.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance66.BackColor2 = System.Drawing.SystemColors.Control;
            appearance66.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance66.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgTasks.DisplayLayout.GroupByBox.PromptAppearance = appearance66;
            appearance67.BackColor = System.Drawing.SystemColors.Window;
            appearance67.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgTasks.DisplayLayout.Override.ActiveCellAppearance = appearance67;
            appearance68.BackColor = System.Drawing.SystemColors.Highlight;
            appearance68.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgTasks.DisplayLayout.Override.ActiveRowAppearance = appearance68;
            this.dgTasks.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgTasks.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance69.BackColor = System.Drawing.SystemColors.Window;
            this.dgTasks.DisplayLayout.Override.CardAreaAppearance = appearance69;
            appearance70.BorderColor = System.Drawing.Color.Silver;
            appearance70.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgTasks.DisplayLayout.Override.CellAppearance = appearance70;
            this.dgTasks.DisplayLayout.Override.CellPadding = 0;
            appearance71.BackColor = System.Drawing.SystemColors.Control;
            appearance71.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance71.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance71.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance71.BorderColor = System.Drawing.SystemColors.Window;
            this.dgTasks.DisplayLayout.Override.GroupByRowAppearance = appearance71;
            appearance72.TextHAlignAsString = "Left";
            this.dgTasks.DisplayLayout.Override.HeaderAppearance = appearance72;
            this.dgTasks.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance73.BackColor = System.Drawing.SystemColors.Window;
            appearance73.BorderColor = System.Drawing.Color.Silver;
            this.dgTasks.DisplayLayout.Override.RowAppearance = appearance73;
            appearance74.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgTasks.DisplayLayout.Override.TemplateAddRowAppearance = appearance74;
            this.dgTasks.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgTasks.Location = new System.Drawing.Point(16, 36);
            this.dgTasks.Name = "dgTasks";
            this.dgTasks.Size = new System.Drawing.Size(524, 316);
            this.dgTasks.TabIndex = 0;
            this.dgTasks.Text = "ultraGrid2";
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.gboxRobot);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(564, 408);
            // 
            // gboxRobot
            // 
            this.gboxRobot.Controls.Add(this.dgRobot);
            this.gboxRobot.Location = new System.Drawing.Point(4, 4);
            this.gboxRobot.Name = "gboxRobot";
            this.gboxRobot.Size = new System.Drawing.Size(556, 396);
            this.gboxRobot.TabIndex = 0;
            this.gboxRobot.TabStop = false;
            this.gboxRobot.Text = "Robot: 1";
            // 
            // dgRobot
            // 
            this.dgRobot.Enabled = true;
            this.dgRobot.Location = new System.Drawing.Point(16, 36);
            this.dgRobot.Name = "dgRobot";
            this.dgRobot.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("dgRobot.OcxState")));
            this.dgRobot.Size = new System.Drawing.Size(524, 336);
            this.dgRobot.TabIndex = 0;
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.gboxHistory);
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(564, 408);
            // 
            // gboxHistory
            // 
            this.gboxHistory.CaptionID = 2972;
            this.gboxHistory.Controls.Add(this.cmbTimeZone);
            this.gboxHistory.Controls.Add(this.lblTimeZone);
            this.gboxHistory.Controls.Add(this.dgHistory);
            this.gboxHistory.Location = new System.Drawing.Point(4, 4);
            this.gboxHistory.Name = "gboxHistory";
            this.gboxHistory.Size = new System.Drawing.Size(556, 396);
            this.gboxHistory.TabIndex = 0;
            this.gboxHistory.TabStop = false;
            this.gboxHistory.Text = "System History";
            // 
            // cmbTimeZone
            // 
            this.cmbTimeZone.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimeZone.FormattingEnabled = true;
            this.cmbTimeZone.IgnoreSelectionChange = false;
            this.cmbTimeZone.Location = new System.Drawing.Point(83, 19);
            this.cmbTimeZone.Name = "cmbTimeZone";
            this.cmbTimeZone.Size = new System.Drawing.Size(323, 21);
            this.cmbTimeZone.TabIndex = 12;
            this.cmbTimeZone.SelectedIndexChanged += new System.EventHandler(this.cmbTimeZone_SelectedIndexChanged);
            // 
            // lblTimeZone
            // 
            this.lblTimeZone.AutoSize = true;
            this.lblTimeZone.BackColor = System.Drawing.Color.Transparent;
            this.lblTimeZone.CaptionID = 1018;
            this.lblTimeZone.Location = new System.Drawing.Point(16, 24);
            this.lblTimeZone.Name = "lblTimeZone";
            this.lblTimeZone.Size = new System.Drawing.Size(61, 13);
            this.lblTimeZone.TabIndex = 11;
            this.lblTimeZone.Text = "Time &Zone:";
            // 
            // dgHistory
            // 
            appearance75.BackColor = System.Drawing.SystemColors.Window;
            appearance75.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgHistory.DisplayLayout.Appearance = appearance75;
            this.dgHistory.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgHistory.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance76.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance76.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance76.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance76.BorderColor = System.Drawing.SystemColors.Window;
            this.dgHistory.DisplayLayout.GroupByBox.Appearance = appearance76;
            appearance77.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgHistory.DisplayLayout.GroupByBox.BandLabelAppearance = appearance77;
            this.dgHistory.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgHistory.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance78.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance78.BackColor2 = System.Drawing.SystemColors.Control;
            appearance78.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance78.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgHistory.DisplayLayout.GroupByBox.PromptAppearance = appearance78;
            appearance79.BackColor = System.Drawing.SystemColors.Window;
            appearance79.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgHistory.DisplayLayout.Override.ActiveCellAppearance = appearance79;
            appearance80.BackColor = System.Drawing.SystemColors.Highlight;
            appearance80.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgHistory.DisplayLayout.Override.ActiveRowAppearance = appearance80;
            this.dgHistory.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgHistory.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance81.BackColor = System.Drawing.SystemColors.Window;
            this.dgHistory.DisplayLayout.Override.CardAreaAppearance = appearance81;
            appearance82.BorderColor = System.Drawing.Color.Silver;
            appearance82.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgHistory.DisplayLayout.Override.CellAppearance = appearance82;
            this.dgHistory.DisplayLayout.Override.CellPadding = 0;
            appearance83.BackColor = System.Drawing.SystemColors.Control;
            appearance83.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance83.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance83.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance83.BorderColor = System.Drawing.SystemColors.Window;
            this.dgHistory.DisplayLayout.Override.GroupByRowAppearance = appearance83;
            appearance84.TextHAlignAsString = "Left";
            this.dgHistory.DisplayLayout.Override.HeaderAppearance = appearance84;
            this.dgHistory.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance85.BackColor = System.Drawing.SystemColors.Window;
            appearance85.BorderColor = System.Drawing.Color.Silver;
            this.dgHistory.DisplayLayout.Override.RowAppearance = appearance85;
            appearance86.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgHistory.DisplayLayout.Override.TemplateAddRowAppearance = appearance86;
            this.dgHistory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgHistory.Location = new System.Drawing.Point(16, 52);
            this.dgHistory.Name = "dgHistory";
            this.dgHistory.Size = new System.Drawing.Size(524, 300);
            this.dgHistory.TabIndex = 0;
            this.dgHistory.Text = "ultraGrid2";
            this.dgHistory.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.dgHistory_InitializeLayout);
            // 
            // ultraTabPageControl8
            // 
            this.ultraTabPageControl8.Controls.Add(this.gboxSourceFile);
            this.ultraTabPageControl8.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl8.Name = "ultraTabPageControl8";
            this.ultraTabPageControl8.Size = new System.Drawing.Size(564, 408);
            // 
            // gboxSourceFile
            // 
            this.gboxSourceFile.CaptionID = 2974;
            this.gboxSourceFile.Controls.Add(this.panSourceFile);
            this.gboxSourceFile.Location = new System.Drawing.Point(4, 4);
            this.gboxSourceFile.Name = "gboxSourceFile";
            this.gboxSourceFile.Size = new System.Drawing.Size(556, 396);
            this.gboxSourceFile.TabIndex = 0;
            this.gboxSourceFile.TabStop = false;
            this.gboxSourceFile.Text = "Source File";
            // 
            // panSourceFile
            // 
            this.panSourceFile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panSourceFile.Controls.Add(this.txtEdit);
            this.panSourceFile.DisablePaintBackground = false;
            this.panSourceFile.Location = new System.Drawing.Point(20, 28);
            this.panSourceFile.Name = "panSourceFile";
            this.panSourceFile.Size = new System.Drawing.Size(516, 344);
            this.panSourceFile.TabIndex = 2;
            // 
            // txtEdit
            // 
            this.txtEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtEdit.Location = new System.Drawing.Point(0, 0);
            this.txtEdit.Name = "txtEdit";
            this.txtEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("txtEdit.OcxState")));
            this.txtEdit.Size = new System.Drawing.Size(512, 340);
            this.txtEdit.TabIndex = 0;
            this.txtEdit.FormatLine += new AxProgEdit70._DProgeditEvents_FormatLineEventHandler(this.txtEdit_FormatLine);
            // 
            // ultraTabPageControl9
            // 
            this.ultraTabPageControl9.Controls.Add(this.gboxPointFile);
            this.ultraTabPageControl9.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl9.Name = "ultraTabPageControl9";
            this.ultraTabPageControl9.Size = new System.Drawing.Size(564, 408);
            // 
            // gboxPointFile
            // 
            this.gboxPointFile.CaptionID = 2975;
            this.gboxPointFile.Controls.Add(this.dgPoints);
            this.gboxPointFile.Location = new System.Drawing.Point(4, 4);
            this.gboxPointFile.Name = "gboxPointFile";
            this.gboxPointFile.Size = new System.Drawing.Size(556, 396);
            this.gboxPointFile.TabIndex = 0;
            this.gboxPointFile.TabStop = false;
            this.gboxPointFile.Text = "Point File";
            // 
            // dgPoints
            // 
            this.dgPoints.ActiveRowIndex = 0;
            this.dgPoints.AdjustHeight = false;
            this.dgPoints.Changed = true;
            this.dgPoints.DisplayMode = beldaNor.ecPointEditor.EDisplayModes.Cartesian;
            this.dgPoints.FirstPointNumber = 0;
            this.dgPoints.Location = new System.Drawing.Point(20, 28);
            this.dgPoints.Name = "dgPoints";
            this.dgPoints.NoValidationError = false;
            this.dgPoints.NumberCaption = "Number";
            this.dgPoints.NumberOfJoints = 4;
            this.dgPoints.NumberOfPoints = 1000;
            this.dgPoints.ReadOnly = false;
            this.dgPoints.RowScrollRegions = 2;
            this.dgPoints.SaveDisplayMode = false;
            this.dgPoints.ScrollBars = 3;
            this.dgPoints.ShowCoordsOnly = false;
            this.dgPoints.ShowDefinedOnly = true;
            this.dgPoints.ShowR = false;
            this.dgPoints.ShowRowSelectors = true;
            this.dgPoints.ShowS = false;
            this.dgPoints.ShowT = false;
            this.dgPoints.Size = new System.Drawing.Size(516, 344);
            this.dgPoints.TabIndex = 0;
            // 
            // ultraTabPageControl10
            // 
            this.ultraTabPageControl10.Controls.Add(this.gboxForceFile);
            this.ultraTabPageControl10.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl10.Name = "ultraTabPageControl10";
            this.ultraTabPageControl10.Size = new System.Drawing.Size(564, 408);
            // 
            // gboxForceFile
            // 
            this.gboxForceFile.Controls.Add(this.m_ctlForceEditor);
            this.gboxForceFile.Location = new System.Drawing.Point(4, 4);
            this.gboxForceFile.Name = "gboxForceFile";
            this.gboxForceFile.Size = new System.Drawing.Size(556, 396);
            this.gboxForceFile.TabIndex = 0;
            this.gboxForceFile.TabStop = false;
            this.gboxForceFile.Text = "Force File";
            // 
            // m_ctlForceEditor
            // 
            this.m_ctlForceEditor.FileName = null;
            this.m_ctlForceEditor.Location = new System.Drawing.Point(8, 20);
            this.m_ctlForceEditor.Name = "m_ctlForceEditor";
            this.m_ctlForceEditor.ReadOnly = false;
            this.m_ctlForceEditor.RobotNumber = 0;
            this.m_ctlForceEditor.Size = new System.Drawing.Size(540, 364);
            this.m_ctlForceEditor.TabIndex = 1;
            // 
            // ultraTabPageControl11
            // 
            this.ultraTabPageControl11.Controls.Add(this.gboxForceSensors);
            this.ultraTabPageControl11.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl11.Name = "ultraTabPageControl11";
            this.ultraTabPageControl11.Size = new System.Drawing.Size(564, 408);
            // 
            // gboxForceSensors
            // 
            this.gboxForceSensors.Controls.Add(this.lblFSEnabled);
            this.gboxForceSensors.Controls.Add(this.lblFSRobot);
            this.gboxForceSensors.Controls.Add(this.lblFSEnabledLabel);
            this.gboxForceSensors.Controls.Add(this.txtFSDescription);
            this.gboxForceSensors.Controls.Add(this.lblFSDescription);
            this.gboxForceSensors.Controls.Add(this.lblFSRobotLabel);
            this.gboxForceSensors.Controls.Add(this.txtFSName);
            this.gboxForceSensors.Controls.Add(this.lblFSName);
            this.gboxForceSensors.Controls.Add(this.lblFSSerial);
            this.gboxForceSensors.Controls.Add(this.lblFSSerialLabel);
            this.gboxForceSensors.Location = new System.Drawing.Point(4, 4);
            this.gboxForceSensors.Name = "gboxForceSensors";
            this.gboxForceSensors.Size = new System.Drawing.Size(556, 396);
            this.gboxForceSensors.TabIndex = 0;
            this.gboxForceSensors.TabStop = false;
            this.gboxForceSensors.Text = "Force Sensor: 1";
            // 
            // lblFSEnabled
            // 
            this.lblFSEnabled.BackColor = System.Drawing.Color.White;
            this.lblFSEnabled.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFSEnabled.Location = new System.Drawing.Point(192, 160);
            this.lblFSEnabled.Name = "lblFSEnabled";
            this.lblFSEnabled.Size = new System.Drawing.Size(32, 20);
            this.lblFSEnabled.TabIndex = 20;
            this.lblFSEnabled.Text = "No";
            this.lblFSEnabled.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFSRobot
            // 
            this.lblFSRobot.BackColor = System.Drawing.Color.White;
            this.lblFSRobot.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFSRobot.Location = new System.Drawing.Point(192, 128);
            this.lblFSRobot.Name = "lblFSRobot";
            this.lblFSRobot.Size = new System.Drawing.Size(48, 20);
            this.lblFSRobot.TabIndex = 19;
            this.lblFSRobot.Text = "None";
            this.lblFSRobot.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFSEnabledLabel
            // 
            this.lblFSEnabledLabel.AutoSize = true;
            this.lblFSEnabledLabel.CaptionID = 4073;
            this.lblFSEnabledLabel.Location = new System.Drawing.Point(128, 164);
            this.lblFSEnabledLabel.Name = "lblFSEnabledLabel";
            this.lblFSEnabledLabel.Size = new System.Drawing.Size(49, 13);
            this.lblFSEnabledLabel.TabIndex = 15;
            this.lblFSEnabledLabel.Text = "Enabled:";
            // 
            // txtFSDescription
            // 
            this.txtFSDescription.BackColor = System.Drawing.Color.White;
            this.txtFSDescription.Location = new System.Drawing.Point(192, 196);
            this.txtFSDescription.MaxLength = 255;
            this.txtFSDescription.Multiline = true;
            this.txtFSDescription.Name = "txtFSDescription";
            this.txtFSDescription.ReadOnly = true;
            this.txtFSDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtFSDescription.Size = new System.Drawing.Size(216, 180);
            this.txtFSDescription.TabIndex = 18;
            // 
            // lblFSDescription
            // 
            this.lblFSDescription.AutoSize = true;
            this.lblFSDescription.CaptionID = 4072;
            this.lblFSDescription.Location = new System.Drawing.Point(128, 196);
            this.lblFSDescription.Name = "lblFSDescription";
            this.lblFSDescription.Size = new System.Drawing.Size(63, 13);
            this.lblFSDescription.TabIndex = 17;
            this.lblFSDescription.Text = "Description:";
            // 
            // lblFSRobotLabel
            // 
            this.lblFSRobotLabel.AutoSize = true;
            this.lblFSRobotLabel.CaptionID = 4071;
            this.lblFSRobotLabel.Location = new System.Drawing.Point(128, 132);
            this.lblFSRobotLabel.Name = "lblFSRobotLabel";
            this.lblFSRobotLabel.Size = new System.Drawing.Size(39, 13);
            this.lblFSRobotLabel.TabIndex = 14;
            this.lblFSRobotLabel.Text = "Robot:";
            // 
            // txtFSName
            // 
            this.txtFSName.BackColor = System.Drawing.Color.White;
            this.txtFSName.Location = new System.Drawing.Point(192, 96);
            this.txtFSName.Name = "txtFSName";
            this.txtFSName.ReadOnly = true;
            this.txtFSName.Size = new System.Drawing.Size(216, 20);
            this.txtFSName.TabIndex = 13;
            // 
            // lblFSName
            // 
            this.lblFSName.AutoSize = true;
            this.lblFSName.CaptionID = 4070;
            this.lblFSName.Location = new System.Drawing.Point(128, 100);
            this.lblFSName.Name = "lblFSName";
            this.lblFSName.Size = new System.Drawing.Size(38, 13);
            this.lblFSName.TabIndex = 12;
            this.lblFSName.Text = "Name:";
            // 
            // lblFSSerial
            // 
            this.lblFSSerial.BackColor = System.Drawing.Color.White;
            this.lblFSSerial.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFSSerial.Location = new System.Drawing.Point(192, 64);
            this.lblFSSerial.Name = "lblFSSerial";
            this.lblFSSerial.Size = new System.Drawing.Size(216, 20);
            this.lblFSSerial.TabIndex = 11;
            this.lblFSSerial.Text = "123456";
            this.lblFSSerial.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFSSerialLabel
            // 
            this.lblFSSerialLabel.AutoSize = true;
            this.lblFSSerialLabel.CaptionID = 4055;
            this.lblFSSerialLabel.Location = new System.Drawing.Point(128, 68);
            this.lblFSSerialLabel.Name = "lblFSSerialLabel";
            this.lblFSSerialLabel.Size = new System.Drawing.Size(46, 13);
            this.lblFSSerialLabel.TabIndex = 10;
            this.lblFSSerialLabel.Text = "Serial #:";
            // 
            // ultraTabPageControl12
            // 
            this.ultraTabPageControl12.Controls.Add(this.gboxController);
            this.ultraTabPageControl12.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl12.Name = "ultraTabPageControl12";
            this.ultraTabPageControl12.Size = new System.Drawing.Size(564, 408);
            // 
            // gboxController
            // 
            this.gboxController.CaptionID = 4348;
            this.gboxController.Controls.Add(this.lblControllerMsg);
            this.gboxController.Controls.Add(this.dgController);
            this.gboxController.Location = new System.Drawing.Point(4, 4);
            this.gboxController.Name = "gboxController";
            this.gboxController.Size = new System.Drawing.Size(556, 396);
            this.gboxController.TabIndex = 3;
            this.gboxController.TabStop = false;
            this.gboxController.Text = "Controller Maintenance";
            // 
            // lblControllerMsg
            // 
            this.lblControllerMsg.AutoSize = true;
            this.lblControllerMsg.CaptionID = 4341;
            this.lblControllerMsg.Location = new System.Drawing.Point(52, 56);
            this.lblControllerMsg.Name = "lblControllerMsg";
            this.lblControllerMsg.Size = new System.Drawing.Size(321, 13);
            this.lblControllerMsg.TabIndex = 7;
            this.lblControllerMsg.Text = "Note: If Consumption is 100% or more, the part should be replaced.";
            // 
            // dgController
            // 
            appearance87.BackColor = System.Drawing.SystemColors.Window;
            appearance87.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgController.DisplayLayout.Appearance = appearance87;
            this.dgController.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.dgController.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance88.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance88.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance88.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance88.BorderColor = System.Drawing.SystemColors.Window;
            this.dgController.DisplayLayout.GroupByBox.Appearance = appearance88;
            appearance89.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgController.DisplayLayout.GroupByBox.BandLabelAppearance = appearance89;
            this.dgController.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgController.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance90.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance90.BackColor2 = System.Drawing.SystemColors.Control;
            appearance90.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance90.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgController.DisplayLayout.GroupByBox.PromptAppearance = appearance90;
            appearance91.BackColor = System.Drawing.SystemColors.Window;
            appearance91.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgController.DisplayLayout.Override.ActiveCellAppearance = appearance91;
            appearance92.BackColor = System.Drawing.SystemColors.Highlight;
            appearance92.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgController.DisplayLayout.Override.ActiveRowAppearance = appearance92;
            this.dgController.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgController.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance93.BackColor = System.Drawing.SystemColors.Window;
            this.dgController.DisplayLayout.Override.CardAreaAppearance = appearance93;
            appearance94.BorderColor = System.Drawing.Color.Silver;
            appearance94.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgController.DisplayLayout.Override.CellAppearance = appearance94;
            this.dgController.DisplayLayout.Override.CellPadding = 0;
            appearance95.BackColor = System.Drawing.SystemColors.Control;
            appearance95.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance95.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance95.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance95.BorderColor = System.Drawing.SystemColors.Window;
            this.dgController.DisplayLayout.Override.GroupByRowAppearance = appearance95;
            appearance96.TextHAlignAsString = "Left";
            this.dgController.DisplayLayout.Override.HeaderAppearance = appearance96;
            this.dgController.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance97.BackColor = System.Drawing.SystemColors.Window;
            appearance97.BorderColor = System.Drawing.Color.Silver;
            this.dgController.DisplayLayout.Override.RowAppearance = appearance97;
            appearance98.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgController.DisplayLayout.Override.TemplateAddRowAppearance = appearance98;
            this.dgController.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgController.Location = new System.Drawing.Point(52, 100);
            this.dgController.Name = "dgController";
            this.dgController.Size = new System.Drawing.Size(444, 72);
            this.dgController.TabIndex = 6;
            this.dgController.Text = "ultraGrid2";
            // 
            // ultraTabPageControl13
            // 
            this.ultraTabPageControl13.Controls.Add(this.gboxRobotGeneral);
            this.ultraTabPageControl13.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl13.Name = "ultraTabPageControl13";
            this.ultraTabPageControl13.Size = new System.Drawing.Size(564, 408);
            // 
            // gboxRobotGeneral
            // 
            this.gboxRobotGeneral.CaptionID = 4349;
            this.gboxRobotGeneral.Controls.Add(this.lblRobotGenMsg);
            this.gboxRobotGeneral.Controls.Add(this.lblRobotGen);
            this.gboxRobotGeneral.Controls.Add(this.dgRobotGeneral);
            this.gboxRobotGeneral.Location = new System.Drawing.Point(4, 4);
            this.gboxRobotGeneral.Name = "gboxRobotGeneral";
            this.gboxRobotGeneral.Size = new System.Drawing.Size(556, 396);
            this.gboxRobotGeneral.TabIndex = 4;
            this.gboxRobotGeneral.TabStop = false;
            this.gboxRobotGeneral.Text = "Robot Maintenance: General";
            // 
            // lblRobotGenMsg
            // 
            this.lblRobotGenMsg.AutoSize = true;
            this.lblRobotGenMsg.CaptionID = 4341;
            this.lblRobotGenMsg.Location = new System.Drawing.Point(52, 72);
            this.lblRobotGenMsg.Name = "lblRobotGenMsg";
            this.lblRobotGenMsg.Size = new System.Drawing.Size(321, 13);
            this.lblRobotGenMsg.TabIndex = 8;
            this.lblRobotGenMsg.Text = "Note: If Consumption is 100% or more, the part should be replaced.";
            // 
            // lblRobotGen
            // 
            this.lblRobotGen.AutoSize = true;
            this.lblRobotGen.Location = new System.Drawing.Point(52, 48);
            this.lblRobotGen.Name = "lblRobotGen";
            this.lblRobotGen.Size = new System.Drawing.Size(80, 13);
            this.lblRobotGen.TabIndex = 4;
            this.lblRobotGen.Text = "Robot: 1, name";
            // 
            // dgRobotGeneral
            // 
            appearance99.BackColor = System.Drawing.SystemColors.Window;
            appearance99.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgRobotGeneral.DisplayLayout.Appearance = appearance99;
            this.dgRobotGeneral.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.dgRobotGeneral.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance100.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance100.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance100.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance100.BorderColor = System.Drawing.SystemColors.Window;
            this.dgRobotGeneral.DisplayLayout.GroupByBox.Appearance = appearance100;
            appearance101.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgRobotGeneral.DisplayLayout.GroupByBox.BandLabelAppearance = appearance101;
            this.dgRobotGeneral.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgRobotGeneral.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance102.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance102.BackColor2 = System.Drawing.SystemColors.Control;
            appearance102.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance102.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgRobotGeneral.DisplayLayout.GroupByBox.PromptAppearance = appearance102;
            appearance103.BackColor = System.Drawing.SystemColors.Window;
            appearance103.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgRobotGeneral.DisplayLayout.Override.ActiveCellAppearance = appearance103;
            appearance104.BackColor = System.Drawing.SystemColors.Highlight;
            appearance104.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgRobotGeneral.DisplayLayout.Override.ActiveRowAppearance = appearance104;
            this.dgRobotGeneral.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgRobotGeneral.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance105.BackColor = System.Drawing.SystemColors.Window;
            this.dgRobotGeneral.DisplayLayout.Override.CardAreaAppearance = appearance105;
            appearance106.BorderColor = System.Drawing.Color.Silver;
            appearance106.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgRobotGeneral.DisplayLayout.Override.CellAppearance = appearance106;
            this.dgRobotGeneral.DisplayLayout.Override.CellPadding = 0;
            appearance107.BackColor = System.Drawing.SystemColors.Control;
            appearance107.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance107.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance107.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance107.BorderColor = System.Drawing.SystemColors.Window;
            this.dgRobotGeneral.DisplayLayout.Override.GroupByRowAppearance = appearance107;
            appearance108.TextHAlignAsString = "Left";
            this.dgRobotGeneral.DisplayLayout.Override.HeaderAppearance = appearance108;
            this.dgRobotGeneral.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance109.BackColor = System.Drawing.SystemColors.Window;
            appearance109.BorderColor = System.Drawing.Color.Silver;
            this.dgRobotGeneral.DisplayLayout.Override.RowAppearance = appearance109;
            appearance110.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgRobotGeneral.DisplayLayout.Override.TemplateAddRowAppearance = appearance110;
            this.dgRobotGeneral.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgRobotGeneral.Location = new System.Drawing.Point(52, 100);
            this.dgRobotGeneral.Name = "dgRobotGeneral";
            this.dgRobotGeneral.Size = new System.Drawing.Size(444, 72);
            this.dgRobotGeneral.TabIndex = 3;
            this.dgRobotGeneral.Text = "ultraGrid2";
            // 
            // ultraTabPageControl14
            // 
            this.ultraTabPageControl14.Controls.Add(this.gboxRobotJoint);
            this.ultraTabPageControl14.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl14.Name = "ultraTabPageControl14";
            this.ultraTabPageControl14.Size = new System.Drawing.Size(564, 408);
            // 
            // gboxRobotJoint
            // 
            this.gboxRobotJoint.CaptionID = 4350;
            this.gboxRobotJoint.Controls.Add(this.lblRobotJointMsg);
            this.gboxRobotJoint.Controls.Add(this.lblRobotJoint);
            this.gboxRobotJoint.Controls.Add(this.dgRobotJoint);
            this.gboxRobotJoint.Location = new System.Drawing.Point(4, 4);
            this.gboxRobotJoint.Name = "gboxRobotJoint";
            this.gboxRobotJoint.Size = new System.Drawing.Size(556, 396);
            this.gboxRobotJoint.TabIndex = 5;
            this.gboxRobotJoint.TabStop = false;
            this.gboxRobotJoint.Text = "Robot Maintenance: Joint";
            // 
            // lblRobotJointMsg
            // 
            this.lblRobotJointMsg.AutoSize = true;
            this.lblRobotJointMsg.CaptionID = 4353;
            this.lblRobotJointMsg.Location = new System.Drawing.Point(52, 72);
            this.lblRobotJointMsg.Name = "lblRobotJointMsg";
            this.lblRobotJointMsg.Size = new System.Drawing.Size(348, 13);
            this.lblRobotJointMsg.TabIndex = 9;
            this.lblRobotJointMsg.Text = "Note: If Consumption is 100% or more, the part should be replaced (L10).";
            // 
            // lblRobotJoint
            // 
            this.lblRobotJoint.AutoSize = true;
            this.lblRobotJoint.Location = new System.Drawing.Point(52, 48);
            this.lblRobotJoint.Name = "lblRobotJoint";
            this.lblRobotJoint.Size = new System.Drawing.Size(120, 13);
            this.lblRobotJoint.TabIndex = 5;
            this.lblRobotJoint.Text = "Robot: 1, name, Joint: 1";
            // 
            // dgRobotJoint
            // 
            appearance111.BackColor = System.Drawing.SystemColors.Window;
            appearance111.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgRobotJoint.DisplayLayout.Appearance = appearance111;
            this.dgRobotJoint.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.dgRobotJoint.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance112.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance112.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance112.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance112.BorderColor = System.Drawing.SystemColors.Window;
            this.dgRobotJoint.DisplayLayout.GroupByBox.Appearance = appearance112;
            appearance113.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgRobotJoint.DisplayLayout.GroupByBox.BandLabelAppearance = appearance113;
            this.dgRobotJoint.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgRobotJoint.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance114.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance114.BackColor2 = System.Drawing.SystemColors.Control;
            appearance114.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance114.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgRobotJoint.DisplayLayout.GroupByBox.PromptAppearance = appearance114;
            appearance115.BackColor = System.Drawing.SystemColors.Window;
            appearance115.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgRobotJoint.DisplayLayout.Override.ActiveCellAppearance = appearance115;
            appearance116.BackColor = System.Drawing.SystemColors.Highlight;
            appearance116.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgRobotJoint.DisplayLayout.Override.ActiveRowAppearance = appearance116;
            this.dgRobotJoint.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgRobotJoint.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance117.BackColor = System.Drawing.SystemColors.Window;
            this.dgRobotJoint.DisplayLayout.Override.CardAreaAppearance = appearance117;
            appearance118.BorderColor = System.Drawing.Color.Silver;
            appearance118.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgRobotJoint.DisplayLayout.Override.CellAppearance = appearance118;
            this.dgRobotJoint.DisplayLayout.Override.CellPadding = 0;
            appearance119.BackColor = System.Drawing.SystemColors.Control;
            appearance119.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance119.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance119.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance119.BorderColor = System.Drawing.SystemColors.Window;
            this.dgRobotJoint.DisplayLayout.Override.GroupByRowAppearance = appearance119;
            appearance120.TextHAlignAsString = "Left";
            this.dgRobotJoint.DisplayLayout.Override.HeaderAppearance = appearance120;
            this.dgRobotJoint.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance121.BackColor = System.Drawing.SystemColors.Window;
            appearance121.BorderColor = System.Drawing.Color.Silver;
            this.dgRobotJoint.DisplayLayout.Override.RowAppearance = appearance121;
            appearance122.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgRobotJoint.DisplayLayout.Override.TemplateAddRowAppearance = appearance122;
            this.dgRobotJoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgRobotJoint.Location = new System.Drawing.Point(52, 100);
            this.dgRobotJoint.Name = "dgRobotJoint";
            this.dgRobotJoint.Size = new System.Drawing.Size(444, 224);
            this.dgRobotJoint.TabIndex = 4;
            this.dgRobotJoint.Text = "ultraGrid2";
            // 
            // ultraTabPageControl15
            // 
            this.ultraTabPageControl15.Controls.Add(this.gboxAnalogIO);
            this.ultraTabPageControl15.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl15.Name = "ultraTabPageControl15";
            this.ultraTabPageControl15.Size = new System.Drawing.Size(564, 408);
            // 
            // gboxAnalogIO
            // 
            this.gboxAnalogIO.CaptionID = 5037;
            this.gboxAnalogIO.Controls.Add(this.panAnalogIO);
            this.gboxAnalogIO.Location = new System.Drawing.Point(4, 4);
            this.gboxAnalogIO.Name = "gboxAnalogIO";
            this.gboxAnalogIO.Size = new System.Drawing.Size(556, 396);
            this.gboxAnalogIO.TabIndex = 0;
            this.gboxAnalogIO.TabStop = false;
            this.gboxAnalogIO.Text = "Analog I/O";
            // 
            // panAnalogIO
            // 
            this.panAnalogIO.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panAnalogIO.Controls.Add(this.dgAnalogIO2);
            this.panAnalogIO.Controls.Add(this.dgAnalogIO1);
            this.panAnalogIO.Location = new System.Drawing.Point(130, 102);
            this.panAnalogIO.Name = "panAnalogIO";
            this.panAnalogIO.Size = new System.Drawing.Size(296, 176);
            this.panAnalogIO.TabIndex = 3;
            // 
            // dgAnalogIO2
            // 
            appearance123.BackColor = System.Drawing.SystemColors.Window;
            appearance123.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgAnalogIO2.DisplayLayout.Appearance = appearance123;
            this.dgAnalogIO2.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgAnalogIO2.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance124.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance124.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance124.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance124.BorderColor = System.Drawing.SystemColors.Window;
            this.dgAnalogIO2.DisplayLayout.GroupByBox.Appearance = appearance124;
            appearance125.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgAnalogIO2.DisplayLayout.GroupByBox.BandLabelAppearance = appearance125;
            this.dgAnalogIO2.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgAnalogIO2.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance126.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance126.BackColor2 = System.Drawing.SystemColors.Control;
            appearance126.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance126.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgAnalogIO2.DisplayLayout.GroupByBox.PromptAppearance = appearance126;
            appearance127.BackColor = System.Drawing.SystemColors.Window;
            appearance127.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgAnalogIO2.DisplayLayout.Override.ActiveCellAppearance = appearance127;
            appearance128.BackColor = System.Drawing.SystemColors.Highlight;
            appearance128.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgAnalogIO2.DisplayLayout.Override.ActiveRowAppearance = appearance128;
            this.dgAnalogIO2.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgAnalogIO2.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance129.BackColor = System.Drawing.SystemColors.Window;
            this.dgAnalogIO2.DisplayLayout.Override.CardAreaAppearance = appearance129;
            appearance130.BorderColor = System.Drawing.Color.Silver;
            appearance130.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgAnalogIO2.DisplayLayout.Override.CellAppearance = appearance130;
            this.dgAnalogIO2.DisplayLayout.Override.CellPadding = 0;
            appearance131.BackColor = System.Drawing.SystemColors.Control;
            appearance131.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance131.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance131.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance131.BorderColor = System.Drawing.SystemColors.Window;
            this.dgAnalogIO2.DisplayLayout.Override.GroupByRowAppearance = appearance131;
            appearance132.TextHAlignAsString = "Left";
            this.dgAnalogIO2.DisplayLayout.Override.HeaderAppearance = appearance132;
            this.dgAnalogIO2.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance133.BackColor = System.Drawing.SystemColors.Window;
            appearance133.BorderColor = System.Drawing.Color.Silver;
            this.dgAnalogIO2.DisplayLayout.Override.RowAppearance = appearance133;
            appearance134.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgAnalogIO2.DisplayLayout.Override.TemplateAddRowAppearance = appearance134;
            this.dgAnalogIO2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgAnalogIO2.Location = new System.Drawing.Point(108, 0);
            this.dgAnalogIO2.Name = "dgAnalogIO2";
            this.dgAnalogIO2.Size = new System.Drawing.Size(184, 164);
            this.dgAnalogIO2.TabIndex = 2;
            this.dgAnalogIO2.Text = "ultraGrid2";
            // 
            // dgAnalogIO1
            // 
            appearance135.BackColor = System.Drawing.SystemColors.Window;
            appearance135.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgAnalogIO1.DisplayLayout.Appearance = appearance135;
            this.dgAnalogIO1.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgAnalogIO1.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance136.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance136.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance136.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance136.BorderColor = System.Drawing.SystemColors.Window;
            this.dgAnalogIO1.DisplayLayout.GroupByBox.Appearance = appearance136;
            appearance137.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgAnalogIO1.DisplayLayout.GroupByBox.BandLabelAppearance = appearance137;
            this.dgAnalogIO1.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgAnalogIO1.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance138.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance138.BackColor2 = System.Drawing.SystemColors.Control;
            appearance138.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance138.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgAnalogIO1.DisplayLayout.GroupByBox.PromptAppearance = appearance138;
            appearance139.BackColor = System.Drawing.SystemColors.Window;
            appearance139.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgAnalogIO1.DisplayLayout.Override.ActiveCellAppearance = appearance139;
            appearance140.BackColor = System.Drawing.SystemColors.Highlight;
            appearance140.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgAnalogIO1.DisplayLayout.Override.ActiveRowAppearance = appearance140;
            this.dgAnalogIO1.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgAnalogIO1.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance141.BackColor = System.Drawing.SystemColors.Window;
            this.dgAnalogIO1.DisplayLayout.Override.CardAreaAppearance = appearance141;
            appearance142.BorderColor = System.Drawing.Color.Silver;
            appearance142.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgAnalogIO1.DisplayLayout.Override.CellAppearance = appearance142;
            this.dgAnalogIO1.DisplayLayout.Override.CellPadding = 0;
            appearance143.BackColor = System.Drawing.SystemColors.Control;
            appearance143.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance143.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance143.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance143.BorderColor = System.Drawing.SystemColors.Window;
            this.dgAnalogIO1.DisplayLayout.Override.GroupByRowAppearance = appearance143;
            appearance144.TextHAlignAsString = "Left";
            this.dgAnalogIO1.DisplayLayout.Override.HeaderAppearance = appearance144;
            this.dgAnalogIO1.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance145.BackColor = System.Drawing.SystemColors.Window;
            appearance145.BorderColor = System.Drawing.Color.Silver;
            this.dgAnalogIO1.DisplayLayout.Override.RowAppearance = appearance145;
            appearance146.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgAnalogIO1.DisplayLayout.Override.TemplateAddRowAppearance = appearance146;
            this.dgAnalogIO1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgAnalogIO1.Location = new System.Drawing.Point(0, 0);
            this.dgAnalogIO1.Name = "dgAnalogIO1";
            this.dgAnalogIO1.Size = new System.Drawing.Size(108, 164);
            this.dgAnalogIO1.TabIndex = 1;
            this.dgAnalogIO1.Text = "ultraGrid2";
            // 
            // lblStatusDate
            // 
            this.lblStatusDate.Location = new System.Drawing.Point(492, 16);
            this.lblStatusDate.Name = "lblStatusDate";
            this.lblStatusDate.Size = new System.Drawing.Size(184, 16);
            this.lblStatusDate.TabIndex = 4;
            // 
            // lblStatusDateLabel
            // 
            this.lblStatusDateLabel.AutoSize = true;
            this.lblStatusDateLabel.CaptionID = 2976;
            this.lblStatusDateLabel.Location = new System.Drawing.Point(392, 16);
            this.lblStatusDateLabel.Name = "lblStatusDateLabel";
            this.lblStatusDateLabel.Size = new System.Drawing.Size(100, 13);
            this.lblStatusDateLabel.TabIndex = 3;
            this.lblStatusDateLabel.Text = "Status Date / Time:";
            // 
            // treeStatus
            // 
            this.treeStatus.HideSelection = false;
            this.treeStatus.Location = new System.Drawing.Point(8, 48);
            this.treeStatus.Name = "treeStatus";
            this.treeStatus.Size = new System.Drawing.Size(136, 380);
            this.treeStatus.TabIndex = 5;
            this.treeStatus.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeStatus_AfterCollapse);
            this.treeStatus.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeStatus_AfterExpand);
            this.treeStatus.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeStatus_AfterSelect);
            // 
            // tabStatus
            // 
            this.tabStatus.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabStatus.Controls.Add(this.ultraTabPageControl1);
            this.tabStatus.Controls.Add(this.ultraTabPageControl2);
            this.tabStatus.Controls.Add(this.ultraTabPageControl3);
            this.tabStatus.Controls.Add(this.ultraTabPageControl4);
            this.tabStatus.Controls.Add(this.ultraTabPageControl5);
            this.tabStatus.Controls.Add(this.ultraTabPageControl6);
            this.tabStatus.Controls.Add(this.ultraTabPageControl7);
            this.tabStatus.Controls.Add(this.ultraTabPageControl8);
            this.tabStatus.Controls.Add(this.ultraTabPageControl9);
            this.tabStatus.Controls.Add(this.ultraTabPageControl10);
            this.tabStatus.Controls.Add(this.ultraTabPageControl11);
            this.tabStatus.Controls.Add(this.ultraTabPageControl12);
            this.tabStatus.Controls.Add(this.ultraTabPageControl13);
            this.tabStatus.Controls.Add(this.ultraTabPageControl14);
            this.tabStatus.Controls.Add(this.ultraTabPageControl15);
            this.tabStatus.Location = new System.Drawing.Point(148, 36);
            this.tabStatus.Name = "tabStatus";
            this.tabStatus.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabStatus.Size = new System.Drawing.Size(564, 408);
            this.tabStatus.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2007Ribbon;
            this.tabStatus.TabIndex = 1;
            tabLED.Key = "General";
            tabLED.TabPage = this.ultraTabPageControl1;
            tabLED.Text = "General";
            tabIOInstalled.Key = "IOInstalled";
            tabIOInstalled.TabPage = this.ultraTabPageControl6;
            tabIOInstalled.Text = "IOInstalled";
            tabIO.Key = "IOStatus";
            tabIO.TabPage = this.ultraTabPageControl2;
            tabIO.Text = "IOStatus";
            tabIORemote.Key = "IORemote";
            tabIORemote.TabPage = this.ultraTabPageControl7;
            tabIORemote.Text = "IORemote";
            tabTasks.Key = "Tasks";
            tabTasks.TabPage = this.ultraTabPageControl3;
            tabTasks.Text = "Tasks";
            tabRobot.Key = "Robot";
            tabRobot.TabPage = this.ultraTabPageControl4;
            tabRobot.Text = "Robot";
            tabHistory.Key = "History";
            tabHistory.TabPage = this.ultraTabPageControl5;
            tabHistory.Text = "History";
            tabSourceFile.Key = "SourceFile";
            tabSourceFile.TabPage = this.ultraTabPageControl8;
            tabSourceFile.Text = "SourceFile";
            tabPointFile.Key = "PointFile";
            tabPointFile.TabPage = this.ultraTabPageControl9;
            tabPointFile.Text = "PointFile";
            tabForceFile.Key = "ForceFile";
            tabForceFile.TabPage = this.ultraTabPageControl10;
            tabForceFile.Text = "ForceFile";
            tabForceSensor.Key = "ForceSensorIFPort";
            tabForceSensor.TabPage = this.ultraTabPageControl11;
            tabForceSensor.Text = "ForceSensorIFPort";
            tabControllerMaint.Key = "MaintControllerGeneral";
            tabControllerMaint.TabPage = this.ultraTabPageControl12;
            tabControllerMaint.Text = "MaintControllerGeneral";
            tabRobotGenMaint.Key = "MaintRobotGeneral";
            tabRobotGenMaint.TabPage = this.ultraTabPageControl13;
            tabRobotGenMaint.Text = "MaintRobotGeneral";
            tabRobotJointMaint.Key = "MaintRobotJoint";
            tabRobotJointMaint.TabPage = this.ultraTabPageControl14;
            tabRobotJointMaint.Text = "MaintRobotJoint";
            tabAnalogIO.Key = "AnalogIO";
            tabAnalogIO.TabPage = this.ultraTabPageControl15;
            tabAnalogIO.Text = "AnalogIO";
            _frmViewStatus_Fill_Panel_Tabs[0] = tabLED;
            _frmViewStatus_Fill_Panel_Tabs[1] = tabIOInstalled;
            _frmViewStatus_Fill_Panel_Tabs[2] = tabIO;
            _frmViewStatus_Fill_Panel_Tabs[3] = tabIORemote;
            _frmViewStatus_Fill_Panel_Tabs[4] = tabTasks;
            _frmViewStatus_Fill_Panel_Tabs[5] = tabRobot;
            _frmViewStatus_Fill_Panel_Tabs[6] = tabHistory;
            _frmViewStatus_Fill_Panel_Tabs[7] = tabSourceFile;
            _frmViewStatus_Fill_Panel_Tabs[8] = tabPointFile;
            _frmViewStatus_Fill_Panel_Tabs[9] = tabForceFile;
            _frmViewStatus_Fill_Panel_Tabs[10] = tabForceSensor;
            _frmViewStatus_Fill_Panel_Tabs[11] = tabControllerMaint;
            _frmViewStatus_Fill_Panel_Tabs[12] = tabRobotGenMaint;
            _frmViewStatus_Fill_Panel_Tabs[13] = tabRobotJointMaint;
            _frmViewStatus_Fill_Panel_Tabs[14] = tabAnalogIO;
            this.tabStatus.Tabs.AddRange(_frmViewStatus_Fill_Panel_Tabs);
            this.tabStatus.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tabStatus_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(564, 408);
            // 
            // lblStatusFolder
            // 
            this.lblStatusFolder.AutoSize = true;
            this.lblStatusFolder.CaptionID = 2965;
            this.lblStatusFolder.Location = new System.Drawing.Point(8, 16);
            this.lblStatusFolder.Name = "lblStatusFolder";
            this.lblStatusFolder.Size = new System.Drawing.Size(72, 13);
            this.lblStatusFolder.TabIndex = 0;
            this.lblStatusFolder.Text = "Status &Folder:";
            // 
            // txtStatusFolder
            // 
            this.txtStatusFolder.BackColor = System.Drawing.Color.White;
            this.txtStatusFolder.Location = new System.Drawing.Point(80, 12);
            this.txtStatusFolder.Name = "txtStatusFolder";
            this.txtStatusFolder.ReadOnly = true;
            this.txtStatusFolder.Size = new System.Drawing.Size(260, 20);
            this.txtStatusFolder.TabIndex = 1;
            // 
            // btnStatusFolder
            // 
            this.btnStatusFolder.Location = new System.Drawing.Point(348, 12);
            this.btnStatusFolder.Name = "btnStatusFolder";
            this.btnStatusFolder.Size = new System.Drawing.Size(28, 20);
            this.btnStatusFolder.TabIndex = 2;
            this.btnStatusFolder.Text = "...";
            this.btnStatusFolder.UseVisualStyleBackColor = true;
            this.btnStatusFolder.Click += new System.EventHandler(this.btnStatusFolder_Click);
            // 
            // imgList
            // 
            PlaceholderImages.Fill(this.imgList, System.Drawing.Color.LimeGreen, System.Drawing.Color.Gray, System.Drawing.Color.Empty, System.Drawing.Color.Empty,
                System.Drawing.Color.Empty, System.Drawing.Color.Empty, System.Drawing.Color.Empty, System.Drawing.Color.Empty);
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "ledon.ico");
            this.imgList.Images.SetKeyName(1, "ledoff.ico");
            this.imgList.Images.SetKeyName(2, "OPENFOLD.ICO");
            this.imgList.Images.SetKeyName(3, "CLSDFOLD.ICO");
            this.imgList.Images.SetKeyName(4, "edProjectProgram.ICO");
            this.imgList.Images.SetKeyName(5, "POINTS.ICO");
            this.imgList.Images.SetKeyName(6, "DEFPOINTS.ICO");
            this.imgList.Images.SetKeyName(7, "force.ico");
            // 
            // dgGeneral
            // 
            this.dgGeneral.Enabled = true;
            this.dgGeneral.Location = new System.Drawing.Point(16, 36);
            this.dgGeneral.Name = "dgGeneral";
            this.dgGeneral.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("dgGeneral.OcxState")));
            this.dgGeneral.Size = new System.Drawing.Size(524, 340);
            this.dgGeneral.TabIndex = 1;
            // 
            // frmViewStatus
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(715, 437);
            this.Controls.Add(this.btnStatusFolder);
            this.Controls.Add(this.txtStatusFolder);
            this.Controls.Add(this.lblStatusFolder);
            this.Controls.Add(this.tabStatus);
            this.Controls.Add(this.treeStatus);
            this.Controls.Add(this.lblStatusDateLabel);
            this.Controls.Add(this.lblStatusDate);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmViewStatus";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Controller Status Viewer";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmViewStatus_HelpButtonClicked);
            this.Load += new System.EventHandler(this.frmViewStatus_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmViewStatus_HelpRequested);
            this.Resize += new System.EventHandler(this.frmViewStatus_Resize);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.gboxGeneral.ResumeLayout(false);
            this.ultraTabPageControl6.ResumeLayout(false);
            this.gboxIOInstalled.ResumeLayout(false);
            this.gboxIOInstalled.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgInstalledIO)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.gboxIO.ResumeLayout(false);
            this.gboxIO.PerformLayout();
            this.pan1.ResumeLayout(false);
            this.pan1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgIO)).EndInit();
            this.ultraTabPageControl7.ResumeLayout(false);
            this.gboxIORemote.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgRemoteOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgRemoteIn)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.gboxTasks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgTasks)).EndInit();
            this.ultraTabPageControl4.ResumeLayout(false);
            this.gboxRobot.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgRobot)).EndInit();
            this.ultraTabPageControl5.ResumeLayout(false);
            this.gboxHistory.ResumeLayout(false);
            this.gboxHistory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgHistory)).EndInit();
            this.ultraTabPageControl8.ResumeLayout(false);
            this.gboxSourceFile.ResumeLayout(false);
            this.panSourceFile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtEdit)).EndInit();
            this.ultraTabPageControl9.ResumeLayout(false);
            this.gboxPointFile.ResumeLayout(false);
            this.ultraTabPageControl10.ResumeLayout(false);
            this.gboxForceFile.ResumeLayout(false);
            this.ultraTabPageControl11.ResumeLayout(false);
            this.gboxForceSensors.ResumeLayout(false);
            this.gboxForceSensors.PerformLayout();
            this.ultraTabPageControl12.ResumeLayout(false);
            this.gboxController.ResumeLayout(false);
            this.gboxController.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgController)).EndInit();
            this.ultraTabPageControl13.ResumeLayout(false);
            this.gboxRobotGeneral.ResumeLayout(false);
            this.gboxRobotGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRobotGeneral)).EndInit();
            this.ultraTabPageControl14.ResumeLayout(false);
            this.gboxRobotJoint.ResumeLayout(false);
            this.gboxRobotJoint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRobotJoint)).EndInit();
            this.ultraTabPageControl15.ResumeLayout(false);
            this.gboxAnalogIO.ResumeLayout(false);
            this.panAnalogIO.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgAnalogIO2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgAnalogIO1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabStatus)).EndInit();
            this.tabStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgGeneral)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

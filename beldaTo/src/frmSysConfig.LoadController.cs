/*
 * Fills the system configuration form's controller pages with values read from AppMain.Controller
 * and related AppMain objects, then builds the controller tree whose node keys name the pages.
 * LoadControllerTree is the entry point: it picks the first robot, runs the Init and Load methods
 * for each page, adds tree nodes according to connection type, CV mode, controller version and
 * enabled options, and resets m_dataChanged. m_loading is true only while LoadControllerTree runs,
 * and LoadEnetIP repositions its layout only during that time. IsApplyRestoreNeeded reads
 * m_dataChanged to block an action while edits are unsaved.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using AxPropGrid70;
using AxProgEdit70;
using PropGrid70;
using ProgEdit70;
using beldaNor;
using jalmeTix;
namespace beldaTo
{
    partial class frmSysConfig : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns true after showing a warning when m_dataChanged is set, so the caller can stop
        /// and let the user apply or restore first; it returns false silently otherwise.
        /// </summary>
        private bool IsApplyRestoreNeeded()
        {
            if( m_dataChanged == true )
            {
                Utils.MsgBox(CCaptions.GetCaption(321), MessageBoxIcon.Warning);
                return true;
            }
            else
                return false;

        }

        /// <summary>
        /// Reads additional axis slots 1 and 2 for m_robotNumber into the S and T labels and sets
        /// m_sAxisInstalled and m_tAxisInstalled to match.
        /// </summary>
        private void LoadAdditionalAxes()
        {
            // Both calls take these by ref, so they must be assigned before the first call; the
            // second call reuses them.
            string name = null;
            int joints = 0;

            gboxAdditionalAxes.Text = string.Format(CCaptions.GetCaption(3299), m_robotNumber);

            // An axis counts as installed only when the call returns 0 and reports a non-empty
            // name; a non-zero status or an empty name shows the "none" caption and clears the
            // flag.
            if (AppMain.Controller.GetAdditionalAxisInfo(m_robotNumber, 1, ref name, ref joints) == 0 && string.IsNullOrEmpty(name) == false)
            {
                lblSAxis.Text = name;
                m_sAxisInstalled = true;
            }
            else
            {
                lblSAxis.Text = CCaptions.GetCaption(2917);  // None
                m_sAxisInstalled = false;
            }
            if (AppMain.Controller.GetAdditionalAxisInfo(m_robotNumber, 2, ref name, ref joints) == 0 && string.IsNullOrEmpty(name) == false)
            {
                lblTAxis.Text = name;
                m_tAxisInstalled = true;
            }
            else
            {
                lblTAxis.Text = CCaptions.GetCaption(2917);  // None
                m_tAxisInstalled = false;
            }
        }

        /// <summary>
        /// Rebuilds the camera grid rows from AppMain.VisionGuide.Cameras, one row per camera, in
        /// camera order.
        /// </summary>
        private void LoadCameraGrid()
        {
            DataTable dt;
            DataRow row;
            CCamera cam;
            int ind, width, height;
            string res;

            // clear grid
            dt = (DataTable)dgCameras.DataSource;
            // Clearing the grid's bound table first means repeated calls replace the rows instead
            // of appending duplicates.
            dt.Clear();

            // The camera collection is read with 1-based indexes from 1 through Count, and the
            // same index is shown in the Camera column.
            for( ind = 1; ind <= AppMain.VisionGuide.Cameras.Count; ind++ )
            {
                cam = AppMain.VisionGuide.Cameras[ind];

                row = dt.NewRow();
                row["Camera"] = ind;
                // The type text joins the camera source (PC vision, or otherwise controller) with
                // the interface (GigE, or otherwise USB), giving one of four labels.
                if( cam.Type == ECameraTypes.PCVision )
                {
                    if( cam.Interface == ECameraInterfaces.GigE )
                        row["Type"] = "PC GigE";
                    else
                        row["Type"] = "PC USB";
                }
                else     // controller camera
                {
                    if( cam.Interface == ECameraInterfaces.GigE )
                        row["Type"] = "CV GigE";
                    else
                        row["Type"] = "CV USB";
                }

                row["Model"] = cam.Model;
                width = cam.CameraDef.VideoWidth;
                height = cam.CameraDef.VideoHeight;
                // The resolution is shown as width x height, so a 640 by 480 camera gives
                // "640x480".
                res = string.Format("{0}x{1}", width, height);
                row["Resolution"] = res;

                dt.Rows.Add(row);
            }
        }

        /// <summary>
        /// Fills the controller configuration page: IP settings, name, stored passwords, USB speed
        /// and control device, then enables or disables controls by connection type.
        /// </summary>
        private void LoadControllerConfig()
        {
            bool connected;
            byte enableUSB, enablePassword;
            string ip = null;

            connected = AppMain.Controller.IsVirtualConnection;

            txtIPAddress.MaxLength = 15;
            txtGateway.MaxLength = 15;
            // The mask and gateway are kept in fields as well as text boxes, so later code can
            // compare them with what the user typed.
            AppMain.Controller.GetIPAddressAndMask(ref ip, ref m_ipMask);
            txtIPAddress.Text = ip;
            txtIPMask.MaxLength = 15;
            txtIPMask.Text = m_ipMask;
            AppMain.Controller.GetGateway(ref m_ipGateway);
            txtGateway.Text = m_ipGateway;
            txtControllerName.ImeMode = System.Windows.Forms.ImeMode.Inherit;
            txtControllerName.Text = AppMain.Controller.GetName();
            // Password slot 0 feeds the TP fields and slot 1 the T2 fields; each new copy starts
            // equal to the value read from the controller.
            AppMain.Controller.GetPassword(0, ref m_oldTPPassword);
            m_newTPPassword = m_oldTPPassword;
            AppMain.Controller.GetPassword(1, ref m_oldT2Password);
            m_newT2Password = m_oldT2Password;
            cmbUSBSpeed.Items.Clear();
            cmbUSBSpeed.Items.Add(CCaptions.GetCaption(2853));       // 12Mbps
            cmbUSBSpeed.Items.Add(CCaptions.GetCaption(2854));       // 480Mbps
            AppMain.Controller.GetUSBSpeed(ref m_oldUSBSpeed);
            // Speed 0 selects the first entry and 1 the second; any other value leaves the combo's
            // selection as it was.
            switch( m_oldUSBSpeed )
            {
                case 0:
                    cmbUSBSpeed.SelectedIndex = 0;
                    break;
                case 1:
                    cmbUSBSpeed.SelectedIndex = 1;
                    break;
            }

            cmbControlDevice.Items.Clear();
            cmbControlDevice.Items.Add(new SListItem(CCaptions.GetCaption(2078), (int)CController.EControlDevice.CONTROLBOX));          // Controller
            cmbControlDevice.Items.Add(new SListItem(CCaptions.GetCaption(2079), (int)CController.EControlDevice.FTPANEL));            // Teach Pendant
            cmbControlDevice.Items.Add(new SListItem(CCaptions.GetCaption(1156), (int)CController.EControlDevice.TeachPendantHighRes));   // HD Teach Pendant
            // The T2 entry is left out for the TorVT controller type, and the TP3 entry is added
            // only when RC713 is supported, so list positions differ between controllers.
            if( AppMain.Controller.ControllerType != CController.EControllerType.TorVT )
                cmbControlDevice.Items.Add(new SListItem(CCaptions.GetCaption(1415), (int)CController.EControlDevice.T2));
            if( AppMain.Controller.SupportedVersions.RC713 == true )
                cmbControlDevice.Items.Add(new SListItem("TP3", (byte)CController.EControlDevice.CoordinatorTable));
            // Finds the entry whose stored value equals the controller's current control device
            // and selects it; when none matches, no entry is selected by this loop.
            for( int ind = 0; ind < cmbControlDevice.Items.Count; ind++ )
            {
                if( Convert.ToInt32(AppMain.Controller.ControlDevice) == ((SListItem)cmbControlDevice.Items[ind]).Value )
                {
                    cmbControlDevice.SelectedIndex = ind;
                    break;
                }
            }

            // The local named connected holds IsVirtualConnection, so on a virtual connection this
            // is 0 and the IP, gateway and USB speed controls are disabled.
            enableUSB = (byte)( connected == true ? 0 : 1 );
            lblIPAddress.Enabled = Convert.ToBoolean(enableUSB);
            txtIPAddress.Enabled = Convert.ToBoolean(enableUSB);
            lblIPMask.Enabled = Convert.ToBoolean(enableUSB);
            txtIPMask.Enabled = Convert.ToBoolean(enableUSB);
            lblGateway.Enabled = Convert.ToBoolean(enableUSB);
            txtGateway.Enabled = Convert.ToBoolean(enableUSB);
            lblUSBSpeed.Enabled = Convert.ToBoolean(enableUSB);
            cmbUSBSpeed.Enabled = Convert.ToBoolean(enableUSB);

            // Same rule for the password controls: both change-password buttons are disabled when
            // the connection is virtual.
            enablePassword = (byte)( connected == true ? 0 : 1 );
            lblTPPassword.Enabled = Convert.ToBoolean(enablePassword);
            btnChangePassword.Enabled = Convert.ToBoolean(enablePassword);
            lblT2Password.Enabled = Convert.ToBoolean(enablePassword);
            btnChangeT2Password.Enabled = Convert.ToBoolean(enablePassword);
        }

        /// <summary>
        /// Shows the controller serial number, firmware version, MAC address, project name and
        /// date-time in the general labels.
        /// </summary>
        private void LoadControllerGeneral()
        {
            string serial, project, version, time;
            string projGuid = null;

            // Left edge used for the value labels when the UI language is German.
            const int RightLabelLeftGerman = 160;

            // These are passed by ref below, and C# requires ref arguments to be assigned before
            // the call.
            version = null;         // initialize references
            project = null;
            time = null;

            // Only German moves the value labels; other languages keep the designer positions.
            if( ecCore.LangID == (byte)ELanguage.eGerman )
            {
                // overflow left
                lblControllerSerial.Left = RightLabelLeftGerman;
                lblMACAddress.Left = RightLabelLeftGerman;
                lblFirmware.Left = RightLabelLeftGerman;
                lblDateTime.Left = RightLabelLeftGerman;
                lblProjectName.Left = RightLabelLeftGerman;
            }

            serial = AppMain.Controller.SerialNumber;
            lblControllerSerial.Text = serial;
            version = AppMain.Controller.FirmwareVersion;
            lblFirmware.Text = version;
            lblMACAddress.Text = AppMain.Controller.MACAddress;
            // The project GUID is read along with the name but is not displayed.
            AppMain.Controller.GetProjectNameAndGUID(ref project, ref projGuid);
            lblProjectName.Text = project;
            AppMain.Controller.GetDateTime(ref time);
            lblDateTime.Text = time;
        }

        /// <summary>
        /// Prepares the I/O page: in Spanish the standard I/O grid moves to the left edge, then the
        /// standard and analog I/O grids are initialized.
        /// </summary>
        private void LoadControllerIO()
        {
            if( ecCore.LangID == (byte)ELanguage.eSpanish )
            {
                // overflow left
                dgStandardIO.Left = 10;
            }

            // initialize the standard-IO table:
            InitStandardIOGrid();

            // initialize the analog-IO table:
            InitAnalogIOGrid();
        }

        /// <summary>
        /// Reloads the controller's preferences, then refills the preference check list, one item
        /// per setting, with the controller's current value.
        /// </summary>
        private void LoadControllerPrefs()
        {
            // Items passed connected == false as their second argument receive false on a virtual
            // connection and true otherwise; others pass a fixed true or false.
            bool connected = AppMain.Controller.IsVirtualConnection;

            // Must run before the property reads below, which show the values this call loads.
            AppMain.Controller.LoadControllerPrefs();

            chkListControllerPrefs.Items.Clear();
            chkListControllerPrefs.AddItem(2127, true, AppMain.Controller.ResetOutputsOff);
            chkListControllerPrefs.AddItem(2128, (connected == false), AppMain.Controller.EstopOutputsOff);
            chkListControllerPrefs.AddItem(2129, true, AppMain.Controller.MotionWithSFree);
            chkListControllerPrefs.AddItem(2740, true, AppMain.Controller.WalkStopsOnIO);
            chkListControllerPrefs.AddItem(2130, (connected == false), AppMain.Controller.DryRun);
            chkListControllerPrefs.AddItem(2855, (connected == false), AppMain.Controller.VirtualIO);
            int includeProjectInStatus = 0;
            AppMain.Controller.GetIncludeProjectInStatus(ref includeProjectInStatus);
            // The include-project-in-status setting arrives as an integer, and only the value 1
            // checks the item.
            chkListControllerPrefs.AddItem(3065, (connected == false), includeProjectInStatus == 1 ? true : false);
            chkListControllerPrefs.AddItem(3159, (connected == false), AppMain.Controller.StopOnSGOpen);
            chkListControllerPrefs.AddItem(2693, true, AppMain.Controller.AutoRecover);
            chkListControllerPrefs.AddItem(2204, true, AppMain.Controller.IndependentMode);
            chkListControllerPrefs.AddItem(1453, true, AppMain.Controller.ClearGlobalsOnStart);
            chkListControllerPrefs.AddItem(1494, true, AppMain.Controller.AllowBGTasks);
            chkListControllerPrefs.AddItem(1454, true, AppMain.Controller.BGConsole);
            chkListControllerPrefs.AddItem(1455, true, AppMain.Controller.PtpCP);
            chkListControllerPrefs.AddItem(438, true, AppMain.Controller.AutoLJM);
            var mycontroller = AppMain.Controller;
            // Some items exist only on controllers that report a given version flag (RC712, RC720,
            // RC730), so the list's length and item positions depend on the controller.
            if( mycontroller.SupportedVersions.RC712 == true )
                chkListControllerPrefs.AddItem(4026, true, mycontroller.DisableTeachModeLJM);
            chkListControllerPrefs.AddItem(472, true, AppMain.Controller.DisablePointFlagsCheck);
            chkListControllerPrefs.AddItem(3491, false, AppMain.Controller.TeachMotorOffByEnableSwitch);
            mycontroller = AppMain.Controller;
            if (mycontroller.SupportedVersions.RC720 == true)
            {
                chkListControllerPrefs.AddItem(4342, true, mycontroller.EnableRobotMaintenanceData);
                chkListControllerPrefs.AddItem(4339, true, AppMain.Controller.ForcePowerLowReversed);
                chkListControllerPrefs.AddItem(4340, true, AppMain.Controller.ForcePowerLowPause);
            }
            mycontroller = AppMain.Controller;
            if (mycontroller.SupportedVersions.RC730 == true)
                chkListControllerPrefs.AddItem(4977, false, mycontroller.DisableT2Test);
            mycontroller = AppMain.Controller;
            // On RC71 controllers the reserved API task count is used directly as the combo index,
            // so a count of 2 selects the third entry.
            if (mycontroller.SupportedVersions.RC71 == true)
                cmbReserveAPITasks.SelectedIndex = mycontroller.ReservedAPITasks;
        }

        /// <summary>
        /// Loads every controller page and builds the controller tree under the "SPELController"
        /// node, whose child keys identify the pages.
        /// </summary>
        private void LoadControllerTree()
        {
            const int sp3StartIndex = 200;

            // Kept true until the end so that loaders such as LoadEnetIP apply their one-time
            // layout changes.
            m_loading = true;
            bool connected;

            connected = AppMain.Controller.IsVirtualConnection;

            // Robot 1 becomes the current robot when any robots exist; otherwise robot number 0
            // and a null robot mark the no-robot case.
            if( AppMain.Robots.Count > 0 )
            {
                m_robotNumber = 1;
                m_robot = AppMain.Robots[1];
            }
            else
            {
                m_robotNumber = 0;
                m_robot = null;
            }

            // general info on top
            LoadControllerGeneral();

            // The wait cursor covers the long run of page loads that follows.
            beldaNor.Utils.SetCursor(Cursors.WaitCursor);

            // load data first:
            InitControllerConfig();
            // Page data is loaded before any tree nodes are added, so each page is filled when its
            // node is selected.
            LoadControllerConfig();
            LoadSimulator();
            LoadControllerIO();
            InitControllerPrefs();
            LoadControllerPrefs();
            InitDriveUnitGrid();
            LoadDriveUnit();
            InitRobotModel();
            InitRobotConfig();
            InitRobotCalibration();
            InitRobotAmpsGrid();
            InitPGParams();
            InitPGJoint();
            InitAdditionalAxes();
            // A label placed at the robot model group's position and parent is shown in its place
            // when there is no robot.
            m_noRobotLabel = new Label();
            m_noRobotLabel.Parent = gboxRobotModel.Parent;    // at the same level as gbox
            m_noRobotLabel.Location = new Point(70, 100);     // same as gbox
            m_noRobotLabel.AutoSize = false;
            m_noRobotLabel.Size = new Size(200, 200);
            m_noRobotLabel.Visible = false;
            m_noRobotLabel.Text = CCaptions.GetCaption(3377);
            if( m_robot == null )
            {
                gboxRobotModel.Visible = false;
                m_noRobotLabel.Visible = true;
            }
            InitFbusMaster();
            LoadFbusMaster();
            LoadFbusSlave();
            InitRS232();
            LoadRS232();
            InitTCPIP();
            LoadTCPIP();
            InitRemoteControl();

            InitStandardIOGrid();
            InitConveyorEncodersGrid();
            LoadConveyorEncoders();
            InitPartFeeders();
            InitForceSensing();
            InitForceSensingIF();
            // load tree:

            TreeNode node, nodePF, nodeRemote;
            string portName;
            int portCount, portCountTemp;
            ValueType[] p;
            TreeNode nodeRS232, nodePort;

            TreeNode paraNode = treeController.Nodes["SPELController"];

            // Controller Config
            paraNode.Nodes.Add("ControllerConfig", CCaptions.GetCaption(2160));

            // Controller Preferences
            paraNode.Nodes.Add("ControllerPrefs", CCaptions.GetCaption(2100));

            // In CV mode the simulator, drive unit and robot nodes are left out entirely.
            if ( beldaNor.Utils.CVMode == false )
            {
                // Simulator
                if( AppMain.Simulator.Enabled == true )
                    paraNode.Nodes.Add("Simulator", CCaptions.GetCaption(3673));

                // Drive Unit configurations
                if( connected == true || AppMain.Controller.SupportedVersions.RC71 == true )
                {
                    // The DriveUnits node must exist before LoadDriveUnitTree runs, because that
                    // method looks the node up by key.
                    paraNode.Nodes.Add("DriveUnits", CCaptions.GetCaption(3318));
                    LoadDriveUnitTree();
                }

                // Robot Configuration
                paraNode.Nodes.Add("Robots", CCaptions.GetCaption(2104));
                // Same ordering rule for the robot subtree.
                LoadRobotTree();
            }

            // Standard IO
            paraNode.Nodes.Add("IOStandard", CCaptions.GetCaption(2109));
            // Same ordering rule for the I/O subtree.
            LoadIOTree();

            // Communications
            node = paraNode.Nodes.Add("RemoteControl", CCaptions.GetCaption(2101));
            nodeRemote = node;
            nodeRemote.Nodes.Add("RemoteControlInputs", CCaptions.GetCaption(1463));
            nodeRemote.Nodes.Add("RemoteControlOutputs", CCaptions.GetCaption(1464));

            // Remote User Outputs
            if( connected == true || AppMain.Controller.SupportedVersions.RC71 == true )
            {
                // One child per remote user output, keyed RemUserOut1, RemUserOut2 and so on,
                // labelled with its 1-based number.
                node = nodeRemote.Nodes.Add("RemoteUserOutputs", CCaptions.GetCaption(3749));
                for( int ind = 1; ind <= AppMain.Controller.RemoteUserOutputs.Count; ind++ )
                {
                    int count = ind;
                    node.Nodes.Add("RemUserOut" + count.ToString(), string.Format(CCaptions.GetCaption(3750), ind));
                }
            }

            nodeRemote.Nodes.Add("RemoteEthernet", CCaptions.GetCaption(1511));
            // The remote RS-232 node appears only when controller port index 0 is installed.
            if( ((CController.SRS232Port)AppMain.Controller.RS232Ports[0]).installed == true )
                nodeRemote.Nodes.Add("RemoteRS232", CCaptions.GetCaption(457));

            // RS232
            portName = CCaptions.GetCaption(2108);     // Port %d
            // The last combo entry is not counted; a virtual connection always uses 8 ports, and
            // other connections cap at 8, so a 12-entry combo yields 8 and a 4-entry combo yields
            // 3.
            portCount = cmbPCRS232Port.Items.Count - 1;     // Don't want USB
            // Virtual robot can have up to 8
            if (AppMain.Controller.IsVirtualConnection == true)
                portCount = 8;
            else if (portCount > 8)
                portCount = 8;
            // Counts installed controller ports among the first eight RS-232 entries.
            portCountTemp = 0;
            for (int cnt = 0; cnt < 8; cnt++)
            {
                p = AppMain.Controller.RS232Ports;
                if (((CController.SRS232Port)(p[cnt])).installed == true)
                    portCountTemp += 1;
            }

            // The RS-232 node is added only when at least one PC port or one installed controller
            // port exists, and each side gets its own branch.
            if (portCount > 0 || portCountTemp > 0)
            {
                nodeRS232 = paraNode.Nodes.Add("RS232", CCaptions.GetCaption(2102));
                if (portCount > 0)    // PC RS-232
                {
                    node = nodeRS232.Nodes.Add("PCRS232", CCaptions.GetCaption(693));
                    for (int ind = 0; ind < portCount; ind++)
                    {
                        // PC port keys start at 1001, so the first PC port is keyed
                        // PCRS232Port1001 while its label shows the port's own number.
                        int count = ind + 1001;
                        node.Nodes.Add("PCRS232Port" + count.ToString(), string.Format(portName, ((CController.SRS232Port)AppMain.Controller.PCRS232Ports[ind]).portNumber));
                    }
                }
                if (portCountTemp > 0)     // CV RS-232
                {
                    node = nodeRS232.Nodes.Add("CtrlRS232", CCaptions.GetCaption(694));
                    // Controller port keys use the 1-based position, so a gap in installed ports
                    // leaves a gap in the keys.
                    for (int ind = 1; ind <= 8; ind++)
                    {
                        if (((CController.SRS232Port)AppMain.Controller.RS232Ports[ind - 1]).installed == true)
                        {
                            int count = ind;
                            node.Nodes.Add("CtrlRS232Port" + count.ToString(), string.Format(portName, ((CController.SRS232Port)AppMain.Controller.RS232Ports[ind - 1]).portNumber));
                        }
                    }
                }
            }

            // TCP/IP
            nodePort = paraNode.Nodes.Add("TCPIP", CCaptions.GetCaption(2103));
            // Sixteen TCP/IP ports are always listed; keys run TCPIPPort1 to TCPIPPort16 while
            // labels add 200, showing ports 201 to 216.
            for (int ind = 1; ind <= 16; ind++)
            {
                int count = ind;
                nodePort.Nodes.Add("TCPIPPort" + count.ToString(), string.Format(portName, (Convert.ToInt32(ind + sp3StartIndex))));
            }

            // Conveyor encoders are listed only on a non-virtual connection with conveyor tracking
            // enabled, a controller other than TorVT, and CV mode off.
            if( connected == false && Convert.ToBoolean( AppMain.ConveyorTracking.Enabled ) == true &&
                AppMain.Controller.ControllerType != CController.EControllerType.TorVT &&
                beldaNor.Utils.CVMode == false )
            {
                // ConveyorTracking
                paraNode.Nodes.Add("ConveyorEncoders", CCaptions.GetCaption(2235));
            }

            // Part feeders need a non-virtual connection, or a machine registry value that allows
            // them on a virtual one, plus part feeding enabled and CV mode off.
            if( connected == false || Utils.GetMachineRegistryValue("PartFeeding", "VirtualAllowed", false) == true )
            {
                if( Convert.ToBoolean( AppMain.PartFeeding.Enabled ) == true && beldaNor.Utils.CVMode == false )
                {
                    // Part Feeding
                    nodePF = paraNode.Nodes.Add("PartFeeders", CCaptions.GetCaption(5705));
                    portName = CCaptions.GetCaption(5706);
                    for( int ind = 1; ind <= AppMain.Controller.PartFeeders.Count; ind++ )
                    {
                        int count = ind;
                        nodePF.Nodes.Add("PartFeeder" + count.ToString(), string.Format(portName, ind));
                    }
                }
            }

            // Records whether the ForceSensing node was added, so the interface-unit branch is
            // attached only under it.
            bool nodeAdded = false;
            CController myconController = AppMain.Controller;   // for performance...

            // Force Guide or Legacy Force Sensing
            if (AppMain.ForceGuide.Enabled && myconController.SupportedVersions.RC713
                && myconController.ForceSensorIFUnits[0].Exists
                && myconController.ControllerType != CController.EControllerType.TorVT
                && Utils.CVMode == false || (AppMain.Options.IsOptionActive(EOptions.LegacyForceSensing)))
            {
                // Because && binds tighter than ||, this node is added when all Force Guide
                // conditions hold or when legacy force sensing is active on its own.
                node = paraNode.Nodes.Add("ForceSensing", CCaptions.GetCaption(3494));
                nodeAdded = true;
            }

            // Four interface-unit ports are listed only under a ForceSensing node added in this
            // run.
            if (AppMain.ForceGuide.Enabled && myconController.SupportedVersions.RC713
              && myconController.ForceSensorIFUnits[0].Exists
              && myconController.ControllerType != CController.EControllerType.TorVT
              && Utils.CVMode == false 
              && nodeAdded == true)
            {
                nodePF = node.Nodes.Add("ForceSensorIF", CCaptions.GetCaption(4050));  //Force Sensor IF Units
                portName = CCaptions.GetCaption(4051);                                 //Port %d
                for( int ind = 1; ind <= 4; ind++ )
                {
                    int count = ind;
                    nodePF.Nodes.Add("ForceSensorIFPort" + count.ToString(), string.Format(portName, ind));
                }
            }

            // When the legacy option is active the condition above always added the ForceSensing
            // node, so node refers to it here.
            if (AppMain.Options.IsOptionActive(EOptions.LegacyForceSensing))
            {
                nodePF = node.Nodes.Add("LegacyForceSensing", CCaptions.GetCaption(4049)); //Legacy Force Sensing
                portName = CCaptions.GetCaption(3495);                                     //Port
                for (int ind = 1; ind <= AppMain.LegacyForceSensing.Sensors.Count; ind++)
                {
                    int count = ind;
                    nodePF.Nodes.Add("ForceSensor" + count.ToString(), string.Format(portName, ind));
                }
            }

            // Loading writes to the controls, so the changed flag is cleared only after every page
            // has been filled.
            m_dataChanged = false;

            m_loading = false;
        }

        /// <summary>
        /// Rebuilds the conveyor encoder table from the controller, numbering rows from 1 while the
        /// list is read from index 0.
        /// </summary>
        private void LoadConveyorEncoders()
        {
            DataRow row;

            m_dataTableCnvEncoders.Rows.Clear();
            for( int ind = 0; ind < AppMain.Controller.ConveyorEncoders.Count; ind++ )
            {
                row = m_dataTableCnvEncoders.NewRow();
                row["Encoder"] = ind + 1;
                row["PGBoard"] = AppMain.Controller.ConveyorEncoders[ind].PGBoard;
                row["Channel"] = AppMain.Controller.ConveyorEncoders[ind].Channel;

                m_dataTableCnvEncoders.Rows.Add(row);
            }
        }

        /// <summary>
        /// Fills the drive unit grid for m_driveUnitNumber, which is 1-based; values below 1 or
        /// above the number of drive units leave the grid unchanged.
        /// </summary>
        private void LoadDriveUnit()
        {
            if( m_driveUnitNumber >= 1 )
            {
                int ampInd;
                DataRow row;
                int rob, jnt;
                bool found;
                CDriveUnit drv;

                if( m_driveUnitNumber <= AppMain.DriveUnits.Count )
                {
                    drv = AppMain.DriveUnits[m_driveUnitNumber];

                    gboxDriveUnit.Text = string.Format(CCaptions.GetCaption(3319), drv.Name);        // "Drive Unit (%s) Configuration"
                    m_dataTableDriveUnit.Rows.Clear();
                    // One row per amplifier, numbered from 1, with a search over every robot joint
                    // for the joint wired to that drive unit and amplifier.
                    for( ampInd = 0; ampInd < drv.Amplifiers.Length; ampInd++ )
                    {
                        row = m_dataTableDriveUnit.NewRow();
                        row["Amplifier"] = ampInd + 1;
                        row["Power"] = drv.Amplifiers[ampInd].Power;

                        found = false;
                        for( rob = 1; rob <= AppMain.Robots.Count; rob++ )
                        {
                            for( jnt = 0; jnt < AppMain.Robots[rob].Joints.Length; jnt++ )
                            {
                                // A joint matches when its drive unit equals the current drive
                                // unit number and its AmpNumber equals the 1-based amplifier, such
                                // as AmpNumber 3 for index 2.
                                if( AppMain.Robots[rob].Joints[jnt].DriveUnit == m_driveUnitNumber &&
                                    AppMain.Robots[rob].Joints[jnt].AmpNumber == ampInd + 1 )
                                {
                                    row["Robot"] = rob;
                                    row["Joint"] = jnt + 1;
                                    found = true;
                                    // Stops scanning this robot's joints once one matches.
                                    break;
                                }
                            }
                        }

                        // Amplifiers not wired to any joint show the "none" caption in both the
                        // Robot and Joint columns.
                        if( !found )
                        {
                            row["Robot"] = CCaptions.GetCaption(3325);   // None
                            row["Joint"] = CCaptions.GetCaption(3325);   // None
                        }

                        m_dataTableDriveUnit.Rows.Add(row);
                    }

                    // The grid is resized to fit the rows just added.
                    dgDriveUnit.Height = Utils.CalcGridHeight( dgDriveUnit, false );

                    // Disable Add button if 4 drive units are already complete
                    btnAdd.Enabled = Convert.ToBoolean( AppMain.DriveUnits.Count < 4 ? 1 : 0 );
                }
            }
        }

        /// <summary>
        /// Rebuilds the drive unit children under the DriveUnits node, keyed DriveUnit1, DriveUnit2
        /// and so on, each labelled with the unit's name.
        /// </summary>
        private void LoadDriveUnitTree()
        {
            TreeNode node;

            node = treeController.Nodes["SPELController"].Nodes["DriveUnits"];
            // Clearing first lets the subtree be rebuilt after drive units are added or removed
            // without duplicate nodes.
            node.Nodes.Clear();
            for( var ind = 1; ind <= AppMain.DriveUnits.Count; ind++ )
            {
                var count = ind;
                node.Nodes.Add("DriveUnit" + count.ToString(), AppMain.DriveUnits[ind].Name);
            }
        }

        /// <summary>
        /// Fills the EtherNet/IP page from the controller; during the initial tree load it first
        /// shifts labels and fields for English, Spanish or German.
        /// </summary>
        private void LoadEnetIP()
        {
            int langID;
            CController.SFbusEnetIPInfo enetIP;
            int tempTimeout;
            enetIP = new CController.SFbusEnetIPInfo();

            // The layout shift happens only while m_loading is set; later reloads only refresh the
            // values.
            if( m_loading == true )
            {
                langID = ecCore.LangID;
                switch (langID)
                {
                    case (int)ELanguage.eEnglish:
                        lblEnetIPMacAddressLabel.Left = 10;     // English
                        lblEnetIPHostName.Left = 10;            // English
                        lblEnetIPDomainName.Left = 10;          // English
                        lblEnetIPDNS1.Left = 10;                // English
                        lblEnetIPDNS2.Left = 10;                // English
                        lblEnetIPTimeout.Left = 10;             // English
                        lblEnetIPAddressConfig.Left = 10;       // English
                        lblEnetIPAddress.Left = 10;             // English
                        lblEnetIPMask.Left = 10;                // English
                        lblEnetIPGateway.Left = 10;             // English
                        optEnetIPStatic.Left = 86;              // English
                        optEnetIPDHCP.Left = 186;               // English
                        lblEnetIPMacAddress.Left = 84;         // English
                        txtEnetIPHostName.Left = 86;            // English
                        txtEnetIPDomainName.Left = 86;          // English
                        txtEnetIPDNS1.Left = 86;                // English
                        txtEnetIPDNS2.Left = 86;                // English
                        txtEnetIPTimeout.Left = 86;             // English
                        txtEnetIPAddress.Left = 132;            // English
                        txtEnetIPMask.Left = 132;               // English
                        txtEnetIPGateway.Left = 132;            // English
                        lblEnetIPMillisecs.Left = 138;
                        break;
                    case (int)ELanguage.eSpanish:
                        lblEnetIPMacAddressLabel.Left = 36;     // Spanish
                        lblEnetIPHostName.Left = 36;            // Spanish
                        lblEnetIPDomainName.Left = 36;          // Spanish
                        lblEnetIPDNS1.Left = 36;                // Spanish
                        lblEnetIPDNS2.Left = 36;                // Spanish
                        lblEnetIPTimeout.Left = 36;             // Spanish
                        lblEnetIPAddressConfig.Left = 36;       // Spanish
                        lblEnetIPAddressConfig.Top = 194;       // Spanish
                        lblEnetIPAddress.Left = 36;             // Spanish
                        lblEnetIPMask.Left = 36;                // Spanish
                        lblEnetIPGateway.Left = 36;             // Spanish
                        optEnetIPDHCP.Left = 192;               // Spanish
                        break;
                    case (int)ELanguage.eGerman:
                        lblEnetIPAddressConfig.AutoSize = false;
                        lblEnetIPAddressConfig.Width = 76;
                        lblEnetIPMacAddress.Left = 156;
                        txtEnetIPHostName.Left = 158;
                        txtEnetIPDomainName.Left = 158;
                        txtEnetIPDNS1.Left = 158;
                        txtEnetIPDNS2.Left = 158;
                        txtEnetIPTimeout.Left = 158;
                        lblEnetIPMillisecs.Left = 214;
                        optEnetIPStatic.Left = 118;
                        optEnetIPDHCP.Left = 192;
                        txtEnetIPAddress.Left = 118;
                        txtEnetIPMask.Left = 118;
                        txtEnetIPGateway.Left = 118;
                        break;
                }
            }
            // The structure is filled by reference and supplies every value shown below.
            AppMain.Controller.GetEnetIPInfo(ref enetIP);

            lblEnetIPMacAddress.Text = enetIP.MACAddress;
            txtEnetIPHostName.Text = enetIP.HostName;
            txtEnetIPDomainName.Text = enetIP.DomainName;
            txtEnetIPDNS1.Text = enetIP.DNS1;
            txtEnetIPDNS2.Text = enetIP.DNS2;
            tempTimeout = Convert.ToInt32(enetIP.Timeout);
            txtEnetIPTimeout.Text = tempTimeout.ToString();

            // Exactly one of the two address-mode buttons is checked: DHCP when the controller
            // reports it enabled, static otherwise.
            if( enetIP.DHCPEnabled )
                optEnetIPDHCP.Checked = true;
            else
                optEnetIPStatic.Checked = true;

            // The static address, mask and gateway are shown in both modes.
            txtEnetIPAddress.Text = enetIP.IPAddress;
            txtEnetIPMask.Text = enetIP.IPMask;
            txtEnetIPGateway.Text = enetIP.IPGateway;
        }
    }
}

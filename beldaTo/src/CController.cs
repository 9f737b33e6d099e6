/*
 * Keeps the list of controller connections in the machine registry, connects through the SpelIF
 * proxy, and passes everything the IDE asks of the controller through that proxy, returning its
 * error codes. After a successful Connect, ReadControllerState fills the cached fields (operation
 * mode, status flags, preferences, I/O layout, robots). ExecSPELCmd and status events refresh the
 * status fields again through ReadStatus. Reads go through Param and ParamInt, which return "" and
 * 0 while disconnected, and writes go through SetParam, which returns ErrNotConnected. Events from
 * the proxy enter through SpelEvent and become ControllerEventArgs queued on AppMain.CmdQue.
 * AppMain must be assigned before Connect or any command runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using beldaNor;
using WBProxy70Lib;

namespace beldaTo
{
    /// <summary>
    /// ** CController **
    ///
    /// The robot controller as the IDE sees it: the list of connections and the link to the
    /// current one, command execution, status, tasks, I/O and robots. It talks to the controller
    /// through the controller proxy (SpelIF) and passes what the controller reports to the GUI
    /// through the command queue of ecCore.
    /// </summary>
    internal partial class CController
    {
        /// <summary>
        /// Connect, the short ExecSPELCmd overloads, LoadRobots and SpelEvent use this without a
        /// null check, so the owner has to set it before connecting.
        /// </summary>
        public ecCore AppMain;
        /// <summary>
        /// Created by Initialize, and created again by Connect if it is null; every read, write,
        /// task command and event goes through this proxy.
        /// </summary>
        public WBPControllerClass SpelIF;

        /// <summary>
        /// The position in this list plus one is the connection number kept in m_currConnection and
        /// used in the registry keys "Connection1", "Connection2", and so on.
        /// </summary>
        private List<SConnection> m_connections;
        /// <summary>
        /// LoadSettings caps it at the list size, and a successful Connect sets it to the number it
        /// connected to.
        /// </summary>
        private int m_currConnection;
        /// <summary>
        /// Set true only after a connect call succeeds; IsConnected also asks the proxy, so a link
        /// the proxy reports as down reads as disconnected while this flag is still true.
        /// </summary>
        private bool m_connected;
        private bool m_offline;
        private bool m_autoConnect;
        /// <summary>
        /// Taken from Connect's argument. While it is true, Connect does not switch to Program mode
        /// and OKtoDisconnect lets go without asking.
        /// </summary>
        private bool m_monitorMode;
        private bool m_testMode;
        /// <summary>
        /// Cached: read on connect, replaced by a successful SetOperationMode, by
        /// DebugSetOperationMode and by operation-mode events.
        /// </summary>
        private EOperationMode m_operationMode;
        /// <summary>
        /// This field and the three below are cached copies that ReadStatus refreshes. ErrorOn,
        /// WarningOn and the checks before motion read them, so they are only as fresh as the last
        /// ReadStatus.
        /// </summary>
        private bool m_estopOn;
        private bool m_safeguardOn;
        private int m_errorCode;
        private int m_warningCode;
        /// <summary>
        /// The last overall answer of TasksRunning. SpelEvent compares a fresh answer against it so
        /// TasksStarted or AllTasksStopped is queued only when the overall state changes.
        /// </summary>
        private bool m_tasksRunning;
        private bool m_recoverComplete;
        private int m_currRobot;
        /// <summary>
        /// Local copy of the controller preferences by name. LoadControllerPrefs fills it, the
        /// preference properties edit it, and only SaveControllerPrefs writes it back.
        /// </summary>
        private Dictionary<string, bool> m_prefs;
        private SIOConfiguration m_ioConfiguration;
        private SSupportVersions m_supportedVersions;
        private List<SGUITaskData> m_guiTasks;
        /// <summary>
        /// Holds the reply of the most recent ExecSPELCmd, whether or not that command succeeded;
        /// GripperEventValue parses it.
        /// </summary>
        private string m_lastReply;

        /// <summary>
        /// Passed as the timeout argument to each of the three connect calls in Connect.
        /// </summary>
        private const int ConnectTimeout = 5000;

        /// <summary>
        /// Settings of the controller's behaviour, kept on the controller under these names.
        /// </summary>
        private static readonly string[] PrefNames = {
            "DryRun", "ResetOutputsOff", "EstopOutputsOff", "MotionWithSFree", "WalkStopsOnIO",
            "StopOnSGOpen", "AutoRecover", "IndependentMode", "ClearGlobalsOnStart", "AllowBGTasks",
            "BGConsole", "PtpCP", "AutoLJM", "DisableTeachModeLJM", "DisablePointFlagsCheck",
            "TeachMotorOffByEnableSwitch", "EnableRobotMaintenanceData", "ForcePowerLowReversed",
            "ForcePowerLowPause", "DisableT2Test", "VirtualIO", "AlwaysLowPower",
            "GenerateCollisionError", "SimulatorEnabled" };

        /// <summary>
        /// The collections are created first because LoadSettings fills m_connections. Construction
        /// reads settings only and does not connect.
        /// </summary>
        public CController()
        {
            m_connections = new List<SConnection>();
            m_prefs = new Dictionary<string, bool>();
            m_guiTasks = new List<SGUITaskData>();
            m_supportedVersions = new SSupportVersions(true);
            // Starts with the empty I/O layout (arrays allocated, entries at their defaults) until
            // LoadIOConfiguration replaces it after a connect.
            m_ioConfiguration = NewIOConfiguration();
            Initialize();
            LoadSettings();
        }

        /// <summary>
        /// Creates the controller proxy.
        /// </summary>
        public void Initialize()
        {
            // A new proxy starts unconnected, so m_connected is cleared to match it.
            SpelIF = new WBPControllerClass();
            m_connected = false;
        }

        public void InitEventHandlers(bool enable)
        {
            // Without a proxy there is nothing to attach to, so both enabling and disabling do
            // nothing.
            if (SpelIF == null)
                return;
            // Removing before adding keeps SpelEvent attached at most once, even if this is called
            // with true several times. Removing a handler that is not attached does nothing in C#.
            SpelIF.SpelEvent -= SpelEvent;
            if (enable)
                SpelIF.SpelEvent += SpelEvent;
        }

        public void Shutdown()
        {
            // Disconnect already detaches the handler; the second detach runs after it and is
            // harmless.
            Disconnect();
            InitEventHandlers(false);
        }

        //********** Connections **********

        public List<SConnection> Connections => m_connections;

        /// <summary>
        /// 1-based number of the connection in Connections; 0 means none.
        /// </summary>
        public int CurrConnection
        {
            // The setter does no range check; Current returns null for a number that is out of
            // range.
            get { return m_currConnection; }
            set { m_currConnection = value; }
        }

        public bool IsOffline
        {
            get { return m_offline; }
            set { m_offline = value; }
        }

        public bool AutoConnect
        {
            get { return m_autoConnect; }
            set { m_autoConnect = value; }
        }

        /// <summary>
        /// The first session connects at start-up unless the user works offline.
        /// </summary>
        public bool ConnectAtStartup => !m_offline && m_currConnection > 0;

        /// <summary>
        /// All three must hold: the local flag, a proxy, and the proxy's own IsConnected being
        /// nonzero.
        /// </summary>
        public bool IsConnected => m_connected && SpelIF != null && SpelIF.IsConnected != 0;

        /// <summary>
        /// Maps the 1-based number to a list index: with two connections, 2 gives m_connections[1],
        /// and 0 or 3 give null.
        /// </summary>
        private SConnection Current => (m_currConnection > 0 && m_currConnection <= m_connections.Count) ? m_connections[m_currConnection - 1] : null;

        /// <summary>
        /// Requires a live connection, while IsUSBConnection below looks only at the configured
        /// type and can be true while disconnected.
        /// </summary>
        public bool IsVirtualConnection => IsConnected && Current != null && Current.Type == EConnectType.ConnectTypeVirtual;

        public bool IsUSBConnection => Current != null && Current.Type == EConnectType.ConnectTypeUSB;

        /// <summary>
        /// This is the controller's own parameter, not the IPAddress of the connection entry, and
        /// it is "" while disconnected.
        /// </summary>
        public string IPAddress => Param("IPAddress");

        /// <summary>
        /// Appends without checking for duplicate names. The returned object is the one stored in
        /// the list, so a caller's later edits change the stored entry. PreviousName starts equal
        /// to Name.
        /// </summary>
        public SConnection AddConnection(string name, EConnectType type, string ipAddress, int port)
        {
            SConnection connection = new SConnection();
            connection.Name = name;
            connection.Type = type;
            connection.IPAddress = ipAddress;
            connection.Port = port;
            connection.PreviousName = name;
            m_connections.Add(connection);
            return connection;
        }

        /// <summary>
        /// Takes over the connection list and its settings from another controller object, as the
        /// communications dialog does on OK.
        /// </summary>
        public void Copy(CController src)
        {
            // Copying from itself would first replace the list and then read from the new list, so
            // it returns early.
            if (src == this)
                return;
            // The list is new but holds the same SConnection objects (a reference type, since
            // Current returns null for it), so edits to an entry are seen by both controller
            // objects.
            m_connections = new List<SConnection>(src.m_connections);
            m_currConnection = src.m_currConnection;
            m_offline = src.m_offline;
            m_autoConnect = src.m_autoConnect;
        }

        /// <summary>
        /// Reads the connection list from the machine settings. Without any, the controller on USB
        /// is the one connection.
        /// </summary>
        public void LoadSettings()
        {
            // Cleared first so that loading again replaces the list instead of appending to it.
            m_connections.Clear();
            // The default of -1 tells "nothing saved" from a saved count of 0: only a missing
            // count creates the USB entry, while a saved 0 leaves the list empty with current
            // connection 0.
            int count = Utils.GetMachineRegistryValue("Connections", "Count", -1);
            if (count < 0)
            {
                AddConnection("USB", EConnectType.ConnectTypeUSB, "", -1);
                m_currConnection = 1;
            }
            else
            {
                // Reads keys such as "Connection2Name" and "Connection2Port". A missing type reads
                // as Ethernet, a missing name or address as "", and a missing port as -1.
                for (int i = 1; i <= count; i++)
                {
                    string key = "Connection" + i;
                    AddConnection(Utils.GetMachineRegistryValue("Connections", key + "Name", ""),
                        (EConnectType)Utils.GetMachineRegistryValue("Connections", key + "Type", (int)EConnectType.ConnectTypeETH),
                        Utils.GetMachineRegistryValue("Connections", key + "IPAddress", ""),
                        Utils.GetMachineRegistryValue("Connections", key + "Port", -1));
                }
                // Without a saved current connection, the first one is current, or none when the
                // list is empty.
                m_currConnection = Utils.GetMachineRegistryValue("Connections", "CurrConnection", count > 0 ? 1 : 0);
            }
            // Keeps a stale saved number inside the list: a saved 5 with three connections becomes
            // 3.
            if (m_currConnection > m_connections.Count)
                m_currConnection = m_connections.Count;
            // Defaults when nothing is saved: working online, and connecting automatically.
            m_offline = Utils.GetMachineRegistryValue("Connections", "WorkOffline", false);
            m_autoConnect = Utils.GetMachineRegistryValue("Connections", "AutoConnect", true);
        }

        public void SaveSettings()
        {
            // Writes the keys LoadSettings reads. Entries left over from an earlier, longer list
            // stay in the registry but are not read, because loading stops at Count. Null names
            // and addresses are saved as "".
            Utils.SetMachineRegistryValue("Connections", "Count", m_connections.Count);
            for (int i = 1; i <= m_connections.Count; i++)
            {
                SConnection c = m_connections[i - 1];
                string key = "Connection" + i;
                Utils.SetMachineRegistryValue("Connections", key + "Name", c.Name ?? "");
                Utils.SetMachineRegistryValue("Connections", key + "Type", (int)c.Type);
                Utils.SetMachineRegistryValue("Connections", key + "IPAddress", c.IPAddress ?? "");
                Utils.SetMachineRegistryValue("Connections", key + "Port", c.Port);
            }
            Utils.SetMachineRegistryValue("Connections", "CurrConnection", m_currConnection);
            Utils.SetMachineRegistryValue("Connections", "WorkOffline", m_offline);
            Utils.SetMachineRegistryValue("Connections", "AutoConnect", m_autoConnect);
        }

        /// <summary>
        /// Connects to connection number connectionNumber (1-based). Returns 0 or the error code;
        /// with showErrorMsg a failure is shown. With programMode the controller is put into
        /// Program mode, with monitorMode the IDE only watches the controller. reconnect is passed
        /// by the setup dialog and the vision link; the controller link needs no more for it. The
        /// fieldbus master is set up and the bus and force scans start on the next command pass.
        /// </summary>
        public int Connect(bool showErrorMsg, bool useWaitCursor, bool programMode, bool monitorMode, bool reconnect, int connectionNumber)
        {
            // Asking for the connection already in use returns 0 without reconnecting; asking for
            // another one drops the current link first.
            if (IsConnected)
            {
                if (connectionNumber == m_currConnection)
                    return 0;
                Disconnect();
            }
            // Checked before the proxy is touched; an invalid number is reported as
            // ErrNotConnected and shown when showErrorMsg is set.
            if (connectionNumber < 1 || connectionNumber > m_connections.Count)
                return ShowConnectError(WBPControllerClass.ErrNotConnected, showErrorMsg);

            // The previous cursor is saved so it is restored before any error message appears.
            Cursor prevCursor = Utils.GetCursor();
            if (useWaitCursor)
                Utils.SetCursor(Cursors.WaitCursor);
            if (SpelIF == null)
                Initialize();
            SConnection connection = m_connections[connectionNumber - 1];
            string name = "";
            string mac = "";
            int err;
            // Ethernet is the default branch, so any type other than USB and Virtual connects by
            // IP address and port. A virtual controller is found by the connection's Name.
            switch (connection.Type)
            {
                case EConnectType.ConnectTypeUSB:
                    err = SpelIF.SpelConnectUSB(ConnectTimeout, 0, 0, ref name, ref mac);
                    break;
                case EConnectType.ConnectTypeVirtual:
                    err = SpelIF.SpelConnectVirtual(connection.Name, ConnectTimeout, ref name, ref mac);
                    break;
                default:
                    err = SpelIF.SpelConnectETH(connection.IPAddress, ConnectTimeout, 0, 0, connection.Port, ref name, ref mac);
                    break;
            }
            if (useWaitCursor)
                Utils.SetCursor(prevCursor);
            if (err != 0)
                return ShowConnectError(err, showErrorMsg);

            // The flag must be set before ReadControllerState, because Param reads nothing unless
            // IsConnected is true. Handlers are attached before the state is read.
            m_connected = true;
            m_currConnection = connectionNumber;
            m_monitorMode = monitorMode;
            InitEventHandlers(true);
            ReadControllerState();
            // Only Options is checked for null here; AppMain itself is used without a check.
            if (AppMain.Options != null)
                AppMain.Options.ReadControllerOptions();

            // The simulator is told which controller it is paired with: a virtual one by name, a
            // real one by name, address and port.
            if (AppMain.Simulator != null)
            {
                if (connection.Type == EConnectType.ConnectTypeVirtual)
                    AppMain.Simulator.ConnectVirtualController(connection.Name);
                else
                    AppMain.Simulator.ConnectRealController(connection.Name, connection.IPAddress, connection.Port);
            }

            // Program mode is set only when it is requested, the IDE is not just monitoring, and
            // no task is active on the controller.
            if (programMode && !monitorMode && !TasksRunning)
                SetOperationMode(EOperationMode.Program);
            // The fieldbus and force-scan commands are only queued here; the GUI command queue
            // carries them out later.
            UpdateGUIAfterConnect();
            AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.InitFieldbusMaster);
            AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.ForceStartScan);
            return 0;
        }

        /// <summary>
        /// Returns the code unchanged so callers can write return ShowConnectError(...).
        /// </summary>
        private int ShowConnectError(int err, bool showErrorMsg)
        {
            if (showErrorMsg)
                Utils.MsgBox(MakeErrMsg(err), MessageBoxIcon.Hand);
            return err;
        }

        /// <summary>
        /// Reads what the IDE keeps of the controller: its identity, mode, settings, I/O and robots.
        /// </summary>
        private void ReadControllerState()
        {
            // The mode is read straight from the proxy, and m_testMode is derived from it the same
            // way SetOperationMode derives it.
            int mode = 0;
            SpelIF.SpelGetOperationMode(ref mode);
            m_operationMode = (EOperationMode)mode;
            m_testMode = m_operationMode == EOperationMode.Test;
            ReadStatus();
            LoadControllerPrefs();
            LoadIOConfiguration();
            LoadRobots();
            // Seeds the cached value so the first task-state event queues a start or stop event
            // only for a real change.
            m_tasksRunning = TasksRunning;
        }

        /// <summary>
        /// Reads four parameters live; while disconnected each one parses as 0, which clears all
        /// four flags.
        /// </summary>
        private void ReadStatus()
        {
            m_estopOn = ParamInt("Estop") != 0;
            m_safeguardOn = ParamInt("Safeguard") != 0;
            m_errorCode = ParamInt("ErrorCode");
            m_warningCode = ParamInt("WarningCode");
        }

        /// <summary>
        /// The robot list is rebuilt each time from "Robot.Count" and keys such as "R1.Name" and
        /// "R1.Joints"; with a count of 0 the list stays empty.
        /// </summary>
        private void LoadRobots()
        {
            CRobots robots = AppMain.Robots;
            if (robots == null)
                return;
            robots.Controller = this;
            robots.RemoveAll();
            int count = ParamInt("Robot.Count");
            for (int i = 1; i <= count; i++)
            {
                string key = "R" + i + ".";
                CRobot robot = new CRobot();
                robot.Exists = true;
                robot.Name = Param(key + "Name");
                robot.Model = Param(key + "Model");
                robot.Type = (SolneLinType)ParamInt(key + "Type");
                robot.Family = (SolneLinFamily)ParamInt(key + "Family");
                robot.NumOfJoints = ParamInt(key + "Joints");
                // A missing "JointsEnabled" becomes -1 (all bits set), so every joint is enabled.
                // Otherwise bit j enables joint j + 1: "5" (binary 101) on a three-joint robot
                // enables joints 1 and 3.
                int enabled = Param(key + "JointsEnabled") == "" ? -1 : ParamInt(key + "JointsEnabled");
                for (int j = 0; j < robot.NumOfJoints; j++)
                {
                    robot.Joints[j].Installed = true;
                    robot.Joints[j].Enabled = (enabled & (1 << j)) != 0;
                }
                robot.SerialNumber = Param(key + "SerialNumber");
                robot.MotorsOn = ParamInt(key + "Motor") != 0;
                robot.PowerHigh = ParamInt(key + "Power") != 0;
                robots.Add(robot);
            }
            // The current robot is at least 1, and the list's number is capped at the robot count:
            // a reported 0 becomes 1, and a reported 4 with two robots sets CurrRobotNum to 2
            // while m_currRobot stays 4.
            m_currRobot = Math.Max(1, ParamInt("CurrRobot"));
            robots.CurrRobotNum = count > 0 ? Math.Min(m_currRobot, count) : 0;
        }

        private void UpdateGUIAfterConnect()
        {
            // Nothing in the main window is refreshed while no main form exists.
            if (AppMain.MainForm == null)
                return;
            AppMain.MainForm.UpdateCurrConnection();
            AppMain.UpdateMainTitle();
            AppMain.UpdateOprModeStatus();
            AppMain.UpdateCurrRobotStatus();
            AppMain.UpdateEstopStatus();
            AppMain.UpdateSafeguardStatus();
            AppMain.UpdateErrorStatus();
            AppMain.UpdateWarningStatus();
            // The project display is reset only when a project object exists but is not open.
            if (AppMain.Project != null && !AppMain.Project.IsOpen)
                AppMain.SetNoProject();
        }

        /// <summary>
        /// Connects to the current connection for a GUI command unless already connected. A
        /// failure is shown to the user.
        /// </summary>
        public int ConnectFromGUI(bool useWaitCursor)
        {
            // Returns 0 at once when already connected. Working offline or having no current
            // connection is reported to the user as ErrNotConnected.
            if (IsConnected)
                return 0;
            if (m_offline || m_currConnection < 1)
                return ShowConnectError(WBPControllerClass.ErrNotConnected, true);
            // Connects with an error message and Program mode and not as a monitor; on success the
            // settings are saved so the current connection is kept in the registry.
            int err = Connect(true, useWaitCursor, true, false, false, m_currConnection);
            if (err == 0)
                SaveSettings();
            return err;
        }

        public int ConnectFromGUI()
        {
            return ConnectFromGUI(true);
        }

        public bool GetConnectedStatus()
        {
            return IsConnected;
        }

        /// <summary>
        /// The handler is detached before disconnecting so no event is handled during or after the
        /// drop. The cached status fields are not cleared here. The result is 0 in every case.
        /// </summary>
        public int Disconnect()
        {
            InitEventHandlers(false);
            if (SpelIF != null && m_connected)
                SpelIF.SpelDisconnect();
            m_connected = false;
            m_monitorMode = false;
            m_tasksRunning = false;
            return 0;
        }

        /// <summary>
        /// Tasks that run keep running on the controller; the user is asked before the IDE lets go.
        /// </summary>
        public bool OKtoDisconnect()
        {
            // No question is asked when disconnected, when nothing is active, or in monitor mode.
            // Answering yes quits all tasks, background tasks included.
            if (!IsConnected || !TasksRunning || m_monitorMode)
                return true;
            if (Utils.AskYesNo(CCaptions.GetCaption(2888)) == DialogResult.No)
                return false;
            StopAllTasks(EStopType.StopAll);
            return true;
        }

        //********** Controller identity and status **********

        public string FirmwareVersion => Param("FirmwareVersion");
        public string SerialNumber => Param("SerialNumber");
        public string MACAddress => Param("MACAddress");
        public EControllerType ControllerType => (EControllerType)ParamInt("ControllerType");
        public SSupportVersions SupportedVersions => m_supportedVersions;
        public bool MonitorMode => m_monitorMode;
        public bool TestMode => m_testMode;
        public EOperationMode OperationMode => m_operationMode;
        /// <summary>
        /// Needs both a live link and the application-wide ecCore.ReadyForCommands flag.
        /// </summary>
        public bool ReadyForCommands => IsConnected && ecCore.ReadyForCommands;

        public bool EstopOn
        {
            get { return m_estopOn; }
            set { m_estopOn = value; }
        }

        public bool SafeguardOn
        {
            get { return m_safeguardOn; }
            set { m_safeguardOn = value; }
        }

        /// <summary>
        /// Derived from the cached code, so it changes only when ReadStatus runs.
        /// </summary>
        public bool ErrorOn => m_errorCode != 0;
        public int ErrorCode => m_errorCode;
        /// <summary>
        /// Unlike ErrorCode, the robot and joint of an error or warning are read live on each
        /// access.
        /// </summary>
        public int ErrorRobot => ParamInt("ErrorRobot");
        public int ErrorJoint => ParamInt("ErrorJoint");
        public bool WarningOn => m_warningCode != 0;
        public int WarningCode => m_warningCode;
        public int WarningRobot => ParamInt("WarningRobot");
        public int WarningJoint => ParamInt("WarningJoint");
        public bool RecoverRequired => ParamInt("RecoverRequired") != 0;
        public bool RecoverComplete => m_recoverComplete;
        public bool HasForceSensors => ParamInt("ForceSensors") > 0;
        public bool SimulatorSupported => true;
        public bool VRTEnabled => ecCore.VRTEnabled;
        public int MaxArms => 16;
        public int MaxTools => 16;
        /// <summary>
        /// The value is written as an invariant-culture integer string; while disconnected the read
        /// gives 0.
        /// </summary>
        public int ReservedAPITasks
        {
            get { return ParamInt("ReservedAPITasks"); }
            set { SetParam("ReservedAPITasks", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Speed of the robots in percent of the programmed speed.
        /// </summary>
        public int SpeedFactor
        {
            // A reported 0, a value that does not parse, or a disconnected controller all read as
            // 100.
            get { return ParamInt("SpeedFactor") > 0 ? ParamInt("SpeedFactor") : 100; }
            set { SetParam("SpeedFactor", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public bool ProgramMode => m_operationMode == EOperationMode.Program;

        public EControlDevice ControlDevice => (EControlDevice)ParamInt("ControlDevice");

        /// <summary>
        /// The device is sent as its enum integer in invariant culture and read back the same way
        /// by ControlDevice.
        /// </summary>
        public int SetControlDevice(EControlDevice device)
        {
            return SetParam("ControlDevice", ((int)device).ToString(CultureInfo.InvariantCulture));
        }

        public string GetName()
        {
            return Param("Name");
        }

        public int SetName(string name)
        {
            return SetParam("Name", name);
        }

        /// <summary>
        /// Sets the operation mode of the controller. Only Program and Auto can be chosen from the
        /// IDE; Teach is set at the teach pendant.
        /// </summary>
        public int SetOperationMode(EOperationMode mode)
        {
            // The cache and the main-window status change only when the proxy accepts the mode; a
            // failure leaves the cached mode as it was.
            int err = CheckConnected();
            if (err != 0)
                return err;
            err = SpelIF.SpelSetOperationMode((int)mode);
            if (err == 0)
            {
                m_operationMode = mode;
                m_testMode = mode == EOperationMode.Test;
                if (AppMain.MainForm != null)
                {
                    AppMain.UpdateOprModeStatus();
                    AppMain.UpdateMainTitle();
                }
            }
            return err;
        }

        /// <summary>
        /// The debug window switches the mode the IDE shows without asking the controller.
        /// </summary>
        public void DebugSetOperationMode(EOperationMode mode)
        {
            // Only the cached mode changes, so the controller's real mode and this value can
            // differ until the next connect or operation-mode event.
            m_operationMode = mode;
            m_testMode = mode == EOperationMode.Test;
        }

        public int CurrRobot
        {
            get { return m_currRobot; }
            set
            {
                // The value is cached even while disconnected and sent only when connected; the
                // result of SetParam is not checked.
                m_currRobot = value;
                if (IsConnected)
                    SetParam("CurrRobot", value.ToString(CultureInfo.InvariantCulture));
            }
        }

        //********** Commands **********

        private int CheckConnected()
        {
            // Every write path starts with this check, so no proxy call is made while
            // disconnected.
            return IsConnected ? 0 : WBPControllerClass.ErrNotConnected;
        }

        /// <summary>
        /// The shorter overloads all end in the full overload with the current robot, status
        /// refresh on and no retries; this one throws the reply away.
        /// </summary>
        public int ExecSPELCmd(string cmd, bool useWaitCursor, bool showError, bool showInStatus, int timeout)
        {
            string reply = null;
            return ExecSPELCmd(AppMain.Robots.CurrRobotNum, cmd, ref reply, useWaitCursor, showError, showInStatus, timeout, false, 0);
        }

        public int ExecSPELCmd(string cmd, ref string reply, bool useWaitCursor, bool showError, bool showInStatus, int timeout)
        {
            return ExecSPELCmd(AppMain.Robots.CurrRobotNum, cmd, ref reply, useWaitCursor, showError, showInStatus, timeout, false, 0);
        }

        public int ExecSPELCmd(int robotNumber, string cmd, ref string reply, bool useWaitCursor, bool showError, bool showInStatus, int timeout)
        {
            return ExecSPELCmd(robotNumber, cmd, ref reply, useWaitCursor, showError, showInStatus, timeout, false, 0);
        }

        /// <summary>
        /// Executes one SPEL command line for robotNumber on the controller and returns its error
        /// code; reply receives what the command prints. showInStatus echoes the command and its
        /// reply in the status window, retries repeats a failing command that many more times.
        /// </summary>
        public int ExecSPELCmd(int robotNumber, string cmd, ref string reply, bool useWaitCursor, bool showError, bool showInStatus, int timeout, bool noStatusUpdate, int retries)
        {
            // The loop runs retries + 1 times at most and stops at the first success: with retries
            // 2, a failing command is sent up to 3 times. The reply kept is the one from the last
            // attempt.
            int err = CheckConnected();
            if (err == 0)
            {
                Cursor prevCursor = Utils.GetCursor();
                if (useWaitCursor)
                    Utils.SetCursor(Cursors.WaitCursor);
                string answer = "";
                for (int i = 0; i <= retries; i++)
                {
                    err = SpelIF.SpelExecute(robotNumber, cmd, ref answer);
                    if (err == 0)
                        break;
                }
                // Both the caller's reply and m_lastReply are set even when the command failed.
                reply = answer;
                m_lastReply = answer;
                if (useWaitCursor)
                    Utils.SetCursor(prevCursor);
                // The status line is the command alone when there is no reply, otherwise "command:
                // reply".
                if (showInStatus && AppMain.MainForm != null)
                    AppMain.MainForm.StatusWindowMessage(string.IsNullOrEmpty(answer) ? cmd : cmd + ": " + answer, ProgEdit70.Colors.clBlack, false, false);
                // Refreshing after each command keeps the cached E-stop, safeguard, error and
                // warning values current unless the caller turns it off.
                if (!noStatusUpdate)
                    ReadStatus();
            }
            // A not-connected failure is shown as well, because err then comes from
            // CheckConnected.
            if (err != 0 && showError)
                Utils.MsgBox(MakeErrMsg(err), MessageBoxIcon.Hand);
            return err;
        }

        /// <summary>
        /// The value a gripper event command (_HCallEv) answered with.
        /// </summary>
        public int GripperEventValue
        {
            get
            {
                int v;
                // Parses the reply of the last command of any kind, trimmed; an empty or
                // non-numeric reply gives 0. It has to be read before another ExecSPELCmd replaces
                // m_lastReply.
                return int.TryParse((m_lastReply ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0;
            }
        }

        /// <summary>
        /// Executes a command the user typed (macros) and echoes it to output; the caller writes
        /// the reply or the error.
        /// </summary>
        public int ExecUserSPELCmd(int robotNumber, string cmd, ref string reply, bool useWaitCursor, bool showError, bool showInStatus, int timeout, AxProgEdit70.AxProgedit output)
        {
            // The status-window echo is turned off, so the "> command" line added to output is the
            // only echo. It is written after the command ran, whether it succeeded or not.
            int err = ExecSPELCmd(robotNumber, cmd, ref reply, useWaitCursor, showError, false, timeout, false, 0);
            if (output != null)
                output.AppendText("> " + cmd + "\r\n");
            return err;
        }

        /// <summary>
        /// Stops the command in progress: a jog or a motion command of the IDE.
        /// </summary>
        public void AbortCommand(bool noError)
        {
            // Clearing the flag makes the next ContJog call return without moving.
            m_jogActive = false;
        }

        //********** Error messages **********

        public string GetErrorMsg(int errCode)
        {
            // Falls back to "Error N" when the message table is not initialized or has no text:
            // code 1234 without text gives "Error 1234", and MakeErrMsg turns that into "1234:
            // Error 1234".
            string msg = CErrorMessages.Initialized ? CErrorMessages.GetErrorMessage(errCode) : "";
            if (string.IsNullOrEmpty(msg))
                msg = string.Format("Error {0}", errCode);
            return msg;
        }

        public string MakeErrMsg(int errCode)
        {
            return string.Format("{0}: {1}", errCode, GetErrorMsg(errCode));
        }

        public string MakeErrMsg(int errCode, int robotNumber, int jointNumber)
        {
            string s = MakeErrMsg(errCode);
            // Robot and joint are added only for a joint above 0; the caption is used as a format
            // string with the message, robot number and joint number as arguments 0, 1 and 2.
            if (jointNumber > 0)
                s = string.Format(CCaptions.GetCaption(2913), s, robotNumber, jointNumber);
            return s;
        }

        public string MakeWarnMsg(int warnCode, int robotNumber, int jointNumber)
        {
            return MakeErrMsg(warnCode, robotNumber, jointNumber);
        }

        //********** Checks before motion **********

        public int CheckErrorAndReset(int captionID)
        {
            // Status is read first so an error raised since the last command is seen. Answering no
            // returns the current error code; yes runs RESET with a wait cursor and an error
            // message, and returns RESET's result.
            ReadStatus();
            if (!ErrorOn)
                return 0;
            if (Utils.AskYesNo(CCaptions.GetCaption(captionID)) == DialogResult.No)
                return m_errorCode;
            return ExecSPELCmd("RESET", true, true, false, 5000);
        }

        /// <summary>
        /// No reset is offered for an emergency stop; the user is told and ErrEstop is returned.
        /// </summary>
        public int CheckEstopAndReset(int captionID)
        {
            ReadStatus();
            if (!m_estopOn)
                return 0;
            Utils.MsgBox(CCaptions.GetCaption(captionID), MessageBoxIcon.Exclamation);
            return WBPControllerClass.ErrEstop;
        }

        public int CheckSafeguard(int captionID)
        {
            // Status is read first so a safeguard opened since the last command is seen.
            ReadStatus();
            if (!m_safeguardOn)
                return 0;
            Utils.MsgBox(CCaptions.GetCaption(captionID), MessageBoxIcon.Exclamation);
            return WBPControllerClass.ErrEstop;
        }

        public int CheckMotorsOn(int robotNumber, int captionID)
        {
            // The motor state is read live for the given robot. Answering no returns ErrCommand,
            // and yes sends MOTOR ON to that robot.
            if (ParamInt("R" + robotNumber + ".Motor") != 0)
                return 0;
            if (Utils.AskYesNo(CCaptions.GetCaption(captionID)) == DialogResult.No)
                return WBPControllerClass.ErrCommand;
            string reply = null;
            return ExecSPELCmd(robotNumber, "MOTOR ON", ref reply, true, true, false, 5000);
        }

        public int CheckAxesLocked(int robotNumber, int captionID)
        {
            // Axes are locked while the motors are on; free axes (SFree) must be locked again first.
            string sfree = Param("R" + robotNumber + ".SFREE");
            // Any non-empty SFREE value counts as free axes and leads to the question.
            if (string.IsNullOrEmpty(sfree))
                return 0;
            if (Utils.AskYesNo(CCaptions.GetCaption(captionID)) == DialogResult.No)
                return WBPControllerClass.ErrCommand;
            string reply = null;
            return ExecSPELCmd(robotNumber, "SLOCK", ref reply, true, true, false, 5000);
        }

        //********** Tasks **********

        /// <summary>
        /// The state of task index on the controller: 1 to 32 normal tasks, 33 to 48 background
        /// tasks, 49 to 59 trap tasks. FuncID and LineNumber tell the function the task is in (its
        /// link number in the built project, -1 when not known) and its line in the program file.
        /// </summary>
        public STaskData this[int index]
        {
            get
            {
                STaskData task = new STaskData();
                task.SpelTaskID = index;
                task.FuncID = -1;
                // While disconnected the task comes back with only its ID, FuncID -1 and default
                // status. Each access makes new proxy calls and returns a new STaskData.
                if (IsConnected)
                {
                    string function = "";
                    int status = 0, type = 0, line = 0;
                    SpelIF.SpelGetTaskInfo(index, ref function, ref status, ref type, ref line);
                    task.Name = function;
                    task.Status = (ETaskStatus)status;
                    task.Type = type;
                    task.LineNumber = line;
                    object functions = null, funcIDs = null, lines = null;
                    // When the call stack has entries, its first (innermost) function and line
                    // replace the line from the task info; an empty stack keeps FuncID at -1.
                    if (SpelIF.SpelGetCallStack(index, ref functions, ref funcIDs, ref lines) == 0 && ((int[])funcIDs).Length > 0)
                    {
                        task.FuncID = ((int[])funcIDs)[0];
                        task.LineNumber = ((int[])lines)[0];
                    }
                }
                return task;
            }
        }

        /// <summary>
        /// 59 covers the three ranges in the indexer: 32 normal + 16 background + 11 trap tasks.
        /// </summary>
        public int TaskCount => 59;

        private bool AnyTask(Func<STaskData, bool> test)
        {
            // Stops at the first match, but a miss queries all 59 tasks, each with two proxy
            // calls.
            if (!IsConnected)
                return false;
            for (int i = 1; i <= TaskCount; i++)
            {
                if (test(this[i]))
                    return true;
            }
            return false;
        }

        private static bool Active(STaskData t)
        {
            // Halted and paused tasks count as active, as well as running ones.
            return t.Status == ETaskStatus.Run || t.Status == ETaskStatus.Halt || t.Status == ETaskStatus.Pause;
        }

        public bool TasksRunning => AnyTask(Active);
        /// <summary>
        /// This code counts task type 3 as background; the normal and background properties split
        /// active tasks on that type.
        /// </summary>
        public bool NormalTasksRunning => AnyTask(t => Active(t) && t.Type != 3);
        public bool BGTasksRunning => AnyTask(t => Active(t) && t.Type == 3);
        /// <summary>
        /// Only type 0 tasks count as pausable.
        /// </summary>
        public bool PausableTasksRunning => AnyTask(t => Active(t) && t.Type == 0);
        public bool Paused => AnyTask(t => t.Status == ETaskStatus.Pause);
        /// <summary>
        /// The name is compared case-insensitively, so "bgmain" matches as well.
        /// </summary>
        public bool BGMainRunning => AnyTask(t => Active(t) && t.Type == 3 && string.Compare(t.Name, "BGMain", true) == 0);

        /// <summary>
        /// Starts a function, written as the run window's start command ("name" or "name(args)"),
        /// in the first free task.
        /// </summary>
        public int StartTask(string command)
        {
            int err = CheckConnected();
            if (err != 0)
                return err;
            // Only the function name is sent: "main(1)" and "main 1" both become "main". A leading
            // "(" gives paren 0, which keeps the whole text.
            string function = command.Trim();
            int paren = function.IndexOfAny(new[] { '(', ' ' });
            if (paren > 0)
                function = function.Substring(0, paren);
            // Takes the lowest-numbered task that is not active; when all 59 are active,
            // ErrCommand is returned.
            for (int i = 1; i <= TaskCount; i++)
            {
                if (!Active(this[i]))
                    return SpelIF.SpelStartTask(i, function, 0);
            }
            return WBPControllerClass.ErrCommand;
        }

        /// <summary>
        /// Executes the next statement of a halted task (stepType: into, over or walk).
        /// </summary>
        public int Step(int task, int stepType)
        {
            int err = CheckConnected();
            // stepType picks the command: 0 STEP, 1 STEPOVER, 2 WALK; any other value is outside
            // the array and throws IndexOutOfRangeException.
            return err != 0 ? err : SpelIF.SpelTaskCmd(new[] { "STEP", "STEPOVER", "WALK" }[stepType], task);
        }

        /// <summary>
        /// The functions a task is in, innermost first, with the line each one is at.
        /// </summary>
        public int GetCallStack(int task, ref string[] functions, ref int[] lines)
        {
            int err = CheckConnected();
            if (err != 0)
                return err;
            // The function IDs the proxy returns are not passed on, and the caller's arrays are
            // replaced only when the proxy call succeeds.
            object names = null, funcIDs = null, lineNumbers = null;
            err = SpelIF.SpelGetCallStack(task, ref names, ref funcIDs, ref lineNumbers);
            if (err != 0)
                return err;
            functions = (string[])names;
            lines = (int[])lineNumbers;
            return 0;
        }

        /// <summary>
        /// Starts function in a free task in the way the control device starts main functions.
        /// </summary>
        public int RunRemote(int mainNumber)
        {
            int err = CheckConnected();
            if (err != 0)
                return err;
            // 0 starts "main" and 3 starts "main3"; the function is started in task 1.
            string function = mainNumber == 0 ? "main" : "main" + mainNumber;
            return SpelIF.SpelStartTask(1, function, 0);
        }

        public int Halt(int task)
        {
            int err = CheckConnected();
            return err != 0 ? err : SpelIF.SpelTaskCmd("HALT", task);
        }

        public int Resume(int task)
        {
            int err = CheckConnected();
            return err != 0 ? err : SpelIF.SpelTaskCmd("RESUME", task);
        }

        public int Quit(int task)
        {
            int err = CheckConnected();
            return err != 0 ? err : SpelIF.SpelTaskCmd("QUIT", task);
        }

        public int Pause()
        {
            int err = CheckConnected();
            // Pause and Continue pass task 0 instead of a task number.
            return err != 0 ? err : SpelIF.SpelTaskCmd("PAUSE", 0);
        }

        public int Continue()
        {
            int err = CheckConnected();
            return err != 0 ? err : SpelIF.SpelTaskCmd("CONT", 0);
        }

        /// <summary>
        /// StopNormal quits the normal tasks, StopAll the background tasks as well.
        /// </summary>
        public int StopAllTasks(EStopType stopType)
        {
            int err = CheckConnected();
            if (err != 0)
                return err;
            // Each active task gets QUIT; StopNormal skips type 3 tasks. The QUIT results are not
            // checked, so the result is 0 once connected.
            for (int i = 1; i <= TaskCount; i++)
            {
                STaskData t = this[i];
                if (Active(t) && (stopType == EStopType.StopAll || t.Type != 3))
                    SpelIF.SpelTaskCmd("QUIT", i);
            }
            return 0;
        }

        public int StopAllTasks()
        {
            return StopAllTasks(EStopType.StopNormal);
        }

        /// <summary>
        /// Tasks of the GUI Builder: each GUI task ID has its record while it runs.
        /// </summary>
        public SGUITaskData AddGUITask(int guiTaskID)
        {
            // No check for an existing record with the same ID; ClearGUITaskData empties the whole
            // list.
            SGUITaskData task = new SGUITaskData();
            task.TaskID = guiTaskID;
            m_guiTasks.Add(task);
            return task;
        }

        public int StartGUITask(int taskNumber, string function, string args, int taskType)
        {
            int err = CheckConnected();
            // taskType is passed to the proxy as the start argument; the args text is not sent.
            return err != 0 ? err : SpelIF.SpelStartTask(taskNumber, function, taskType);
        }

        public void ClearGUITaskData()
        {
            m_guiTasks.Clear();
        }

        /// <summary>
        /// The line a user typed for the Input statement a task waits in.
        /// </summary>
        public int SendUserInput(int task, string line)
        {
            // Writes a parameter such as "Task5.Input"; a null line is sent as "".
            return SetParam("Task" + task + ".Input", line ?? "");
        }

        public void ClearBreakpoints()
        {
            if (!IsConnected)
                return;
            object names = null;
            // Every parameter whose name starts with "Breakpoint." is cleared with a null value.
            // Nothing is done when disconnected or when the name lookup fails.
            if (SpelIF.SpelGetParamNames("Breakpoint.", ref names) == 0)
            {
                foreach (string name in (string[])names)
                    SetParam(name, null);
            }
        }

        public int SetBreakpoint(int fileNumber, int line, bool set)
        {
            int err = CheckConnected();
            if (err != 0)
                return err;
            string key = "Breakpoint." + fileNumber + "." + line;
            return SetParam(key, set ? "1" : null);
        }

        //********** Events from the controller **********

        /// <summary>
        /// Called by the controller proxy, possibly on another thread: the event is handed to the
        /// GUI thread through the command queue.
        /// </summary>
        private void SpelEvent(int eventID, int param, string data)
        {
            switch (eventID)
            {
                case WBPControllerClass.EventPrint:
                    QueueEvent(EControllerEvent.PrintOutput, param, data);
                    break;
                case WBPControllerClass.EventTaskState:
                    {
                        // Polls all tasks for the overall state. The per-task event is queued
                        // every time; the start or stop event only when the overall state differs
                        // from m_tasksRunning.
                        bool running = TasksRunning;
                        QueueEvent(EControllerEvent.tTaskStateChanged, param, data);
                        if (running != m_tasksRunning)
                        {
                            m_tasksRunning = running;
                            QueueEvent(running ? EControllerEvent.TasksStarted : EControllerEvent.AllTasksStopped, param, data);
                        }
                        break;
                    }
                case WBPControllerClass.EventStatus:
                    {
                        // The old values are kept before ReadStatus so each flag that changed
                        // queues exactly one event. A warning queues an event only when it
                        // appears, not when it clears.
                        bool estop = m_estopOn, safeguard = m_safeguardOn, error = ErrorOn, warning = WarningOn;
                        ReadStatus();
                        if (estop != m_estopOn)
                            QueueEvent(m_estopOn ? EControllerEvent.EStopOn : EControllerEvent.EStopOff, 0, data);
                        if (safeguard != m_safeguardOn)
                            QueueEvent(m_safeguardOn ? EControllerEvent.SafeguardOpened : EControllerEvent.SafeguardClosed, 0, data);
                        if (error != ErrorOn)
                            QueueEvent(ErrorOn ? EControllerEvent.ErrorOccurred : EControllerEvent.ErrorCleared, 0, data);
                        if (!warning && WarningOn)
                            QueueEvent(EControllerEvent.Warning, 0, data);
                        // For motor and power changes, param is the robot number, and that robot's
                        // two flags are read live before MotorsChanged is queued.
                        if (data == "Motor" || data == "Power")
                        {
                            AppMain.Robots[param].MotorsOn = ParamInt("R" + param + ".Motor") != 0;
                            AppMain.Robots[param].PowerHigh = ParamInt("R" + param + ".Power") != 0;
                            QueueEvent(EControllerEvent.MotorsChanged, param, data);
                        }
                        break;
                    }
                case WBPControllerClass.EventOperationMode:
                    m_operationMode = (EOperationMode)param;
                    QueueEvent(EControllerEvent.OperationModeChanged, param, data);
                    break;
                case WBPControllerClass.EventRobotSetting:
                    {
                        // What the IDE read of the robot's settings is read again where it is shown.
                        EControllerEvent id;
                        // Only setting names in SettingEvents are handled; the lookup ignores
                        // case, and other names are dropped. The robot's received-data state is
                        // reset before the event is queued.
                        if (SettingEvents.TryGetValue(data, out id))
                        {
                            AppMain.Robots[param].ResetDataRcvd();
                            QueueEvent(id, param, data);
                        }
                        break;
                    }
                case WBPControllerClass.EventFM1Data:
                    // The monitors' handlers hand the data to their own threads.
                    FM1NewData?.Invoke(this, new FM1NewDataEventArgs { RobotNumber = param, Data = Convert.FromBase64String(data) });
                    break;
                case WBPControllerClass.EventFGMonitorData:
                    {
                        // Layout read here: Channel, SensorNumber and FMNumber as 32-bit ints,
                        // Interval as a float, then samples of CFGLogFile.Columns.Length floats
                        // each.
                        byte[] bytes = Convert.FromBase64String(data);
                        BinaryReader reader = new BinaryReader(new MemoryStream(bytes));
                        ecForce.SFGMonitorData monitorData = new ecForce.SFGMonitorData { RobotNumber = param, Channel = reader.ReadInt32(),
                            SensorNumber = reader.ReadInt32(), FMNumber = reader.ReadInt32(), Interval = reader.ReadSingle() };
                        // Only whole samples are read: if Columns had 6 entries, a sample would be
                        // 24 bytes, so 16 header bytes plus 50 bytes give 2 samples, and the last
                        // 2 bytes are left unread.
                        while (reader.BaseStream.Length - reader.BaseStream.Position >= 4 * ecForce.CFGLogFile.Columns.Length)
                        {
                            float[] sample = new float[ecForce.CFGLogFile.Columns.Length];
                            for (int i = 0; i < sample.Length; i++)
                                sample[i] = reader.ReadSingle();
                            monitorData.Samples.Add(sample);
                        }
                        // The same message goes to two events: parsed for FGNewMonitorData, and as
                        // raw bytes with the channel for FM2NewData.
                        FGNewMonitorData?.Invoke(this, new FGNewMonitorDataEventArgs { MonitorData = monitorData });
                        FM2NewData?.Invoke(this, new FM2NewDataEventArgs { RobotNumber = param, Channel = monitorData.Channel, Data = bytes });
                        break;
                    }
            }
        }

        /// <summary>The event of a changed robot setting, by the setting's name.</summary>
        private static readonly Dictionary<string, EControllerEvent> SettingEvents = new Dictionary<string, EControllerEvent>(StringComparer.OrdinalIgnoreCase)
        {
            { "TLSET", EControllerEvent.ToolsModified }, { "TOOL", EControllerEvent.ToolModified },
            { "ARMSET", EControllerEvent.ArmModified }, { "ARM", EControllerEvent.ArmModified },
            { "LOCAL", EControllerEvent.LocalsModified }, { "PALLET", EControllerEvent.PalletModified },
            { "BOX", EControllerEvent.BoxesModified }, { "PLANE", EControllerEvent.PlanesModified },
            { "ECPSET", EControllerEvent.ECPsModified }, { "ARCH", EControllerEvent.ArchModified },
        };

        private void QueueEvent(EControllerEvent id, int param, string data)
        {
            // Events are dropped while no command queue exists.
            if (AppMain.CmdQue == null)
                return;
            ControllerEventArgs e = new ControllerEventArgs();
            e.EventID = id;
            // param is copied into both TaskNumber and RobotNumber; which one means something
            // depends on the event.
            e.TaskNumber = param;
            e.RobotNumber = param;
            // Warning events carry the cached warning code and all others the cached error code;
            // for status events ReadStatus has just refreshed both.
            e.ErrNum = id == EControllerEvent.Warning ? m_warningCode : m_errorCode;
            e.Message = data;
            AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.ControllerEvent, e);
        }

        public event AlarmStatusChangedEventHandler AlarmStatusChanged;
        public event ControllerHealthChangedEventHandler ControllerHealthChanged;
        public event ControllerWarningClearEventHandler ControllerWarningClear;
        public event RobotHealthChangedEventHandler RobotHealthChanged;
        public event RobotWarningClearEventHandler RobotWarningClear;
        /// <summary>
        /// FM1NewData, FM2NewData and FGNewMonitorData are raised straight from SpelEvent, not
        /// through the command queue, so their handlers run on the thread that delivered the proxy
        /// event.
        /// </summary>
        public event FM1NewDataEventHandler FM1NewData;
        public event FM2NewDataEventHandler FM2NewData;
        public event FGNewResultDataEventHandler FGNewResultData;
        public event FGNewMonitorDataEventHandler FGNewMonitorData;
        public event PFNewCalResultsEventHandler PFNewCalResults;

        //********** Settings kept on the controller **********

        private string Param(string name)
        {
            string value = "";
            // The proxy's answer is ignored; an unconnected read and a null value both come back
            // as "", so every property built on Param reads "" or 0 while disconnected.
            if (IsConnected)
                SpelIF.SpelGetParam(name, ref value);
            return value ?? "";
        }

        private int ParamInt(string name)
        {
            int v;
            // Parses with invariant culture; "", non-numeric text and overflowing values all give
            // 0, so 0 cannot be told apart from a missing value.
            return int.TryParse(Param(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0;
        }

        private int SetParam(string name, string value)
        {
            int err = CheckConnected();
            // Returns ErrNotConnected without calling the proxy when there is no link.
            return err != 0 ? err : SpelIF.SpelSetParam(name, value);
        }

        private bool Pref(string name)
        {
            bool v;
            // A name never loaded reads as false.
            return m_prefs.TryGetValue(name, out v) && v;
        }

        private void SetPref(string name, bool value)
        {
            m_prefs[name] = value;
        }

        public void LoadControllerPrefs()
        {
            // Reads "Pref.DryRun", "Pref.ResetOutputsOff" and so on; while disconnected every
            // preference loads as false.
            foreach (string name in PrefNames)
                m_prefs[name] = ParamInt("Pref." + name) != 0;
        }

        public int SaveControllerPrefs()
        {
            int err = CheckConnected();
            // Writes "1" or "0" per name and stops at the first failure, so earlier names stay
            // written. While disconnected nothing is written and ErrNotConnected is returned.
            foreach (string name in PrefNames)
            {
                if (err == 0)
                    err = SetParam("Pref." + name, Pref(name) ? "1" : "0");
            }
            return err;
        }

        /// <summary>
        /// These setters change only the local copy; the controller keeps its values until
        /// SaveControllerPrefs runs.
        /// </summary>
        public bool DryRun { get { return Pref("DryRun"); } set { SetPref("DryRun", value); } }
        public bool ResetOutputsOff { get { return Pref("ResetOutputsOff"); } set { SetPref("ResetOutputsOff", value); } }
        public bool EstopOutputsOff { get { return Pref("EstopOutputsOff"); } set { SetPref("EstopOutputsOff", value); } }
        public bool MotionWithSFree { get { return Pref("MotionWithSFree"); } set { SetPref("MotionWithSFree", value); } }
        public bool WalkStopsOnIO { get { return Pref("WalkStopsOnIO"); } set { SetPref("WalkStopsOnIO", value); } }
        public bool StopOnSGOpen { get { return Pref("StopOnSGOpen"); } set { SetPref("StopOnSGOpen", value); } }
        public bool AutoRecover { get { return Pref("AutoRecover"); } set { SetPref("AutoRecover", value); } }
        public bool IndependentMode { get { return Pref("IndependentMode"); } set { SetPref("IndependentMode", value); } }
        public bool ClearGlobalsOnStart { get { return Pref("ClearGlobalsOnStart"); } set { SetPref("ClearGlobalsOnStart", value); } }
        public bool AllowBGTasks { get { return Pref("AllowBGTasks"); } set { SetPref("AllowBGTasks", value); } }
        public bool BGConsole { get { return Pref("BGConsole"); } set { SetPref("BGConsole", value); } }
        public bool PtpCP { get { return Pref("PtpCP"); } set { SetPref("PtpCP", value); } }
        public bool AutoLJM { get { return Pref("AutoLJM"); } set { SetPref("AutoLJM", value); } }
        public bool DisableTeachModeLJM { get { return Pref("DisableTeachModeLJM"); } set { SetPref("DisableTeachModeLJM", value); } }
        public bool DisablePointFlagsCheck { get { return Pref("DisablePointFlagsCheck"); } set { SetPref("DisablePointFlagsCheck", value); } }
        public bool TeachMotorOffByEnableSwitch { get { return Pref("TeachMotorOffByEnableSwitch"); } set { SetPref("TeachMotorOffByEnableSwitch", value); } }
        public bool EnableRobotMaintenanceData { get { return Pref("EnableRobotMaintenanceData"); } set { SetPref("EnableRobotMaintenanceData", value); } }
        public bool ForcePowerLowReversed { get { return Pref("ForcePowerLowReversed"); } set { SetPref("ForcePowerLowReversed", value); } }
        public bool ForcePowerLowPause { get { return Pref("ForcePowerLowPause"); } set { SetPref("ForcePowerLowPause", value); } }
        public bool DisableT2Test { get { return Pref("DisableT2Test"); } set { SetPref("DisableT2Test", value); } }
        public bool VirtualIO { get { return Pref("VirtualIO"); } set { SetPref("VirtualIO", value); } }
        public bool AlwaysLowPower { get { return Pref("AlwaysLowPower"); } set { SetPref("AlwaysLowPower", value); } }
        public bool GenerateCollisionError { get { return Pref("GenerateCollisionError"); } set { SetPref("GenerateCollisionError", value); } }
        public bool SimulatorEnabled { get { return Pref("SimulatorEnabled"); } set { SetPref("SimulatorEnabled", value); } }

        //********** I/O **********

        public SIOConfiguration IOConfiguration => m_ioConfiguration;

        private static SIOConfiguration NewIOConfiguration()
        {
            // Four extended boards, two Euromap 67 ports and four analog boards get array slots.
            // The standard and fieldbus entries keep their default values.
            SIOConfiguration c = new SIOConfiguration();
            c.extendedInputs = new SIOPorts[4];
            c.extendedOutputs = new SIOPorts[4];
            c.euromap67Inputs = new SIOPorts[2];
            c.euromap67Outputs = new SIOPorts[2];
            c.analogIOBoards = new SAnalogIOBoard[4];
            return c;
        }

        private static SIOPorts Ports(int firstBit, int numOfBits)
        {
            SIOPorts p = new SIOPorts();
            // A board counts as installed only with at least one bit. Ports(64, 16) covers bits 64
            // to 79; Ports(0, 0) gives lastBit -1.
            p.installed = numOfBits > 0;
            p.firstBit = firstBit;
            p.numOfBits = numOfBits;
            p.lastBit = firstBit + numOfBits - 1;
            return p;
        }

        /// <summary>
        /// The standard I/O board and the expansion boards the controller reports, each in its bit
        /// range: standard from bit 0, expansion boards every 32 bits from bit 64.
        /// </summary>
        private void LoadIOConfiguration()
        {
            SIOConfiguration c = NewIOConfiguration();
            c.standardInputs = Ports(0, ParamInt("IO.StandardInputs"));
            c.standardOutputs = Ports(0, ParamInt("IO.StandardOutputs"));
            // Board i starts at 64 + 32i, so the four boards begin at bits 64, 96, 128 and 160.
            for (int i = 0; i < 4; i++)
            {
                c.extendedInputs[i] = Ports(64 + 32 * i, ParamInt("IO.ExtendedInputs" + (i + 1)));
                c.extendedOutputs[i] = Ports(64 + 32 * i, ParamInt("IO.ExtendedOutputs" + (i + 1)));
            }
            // Fieldbus slave ports start at bit 512 and master ports at 768. The Euromap 67 and
            // analog entries are left at their defaults.
            c.fbusSlaveInputs = Ports(512, ParamInt("IO.FbusSlaveInputs"));
            c.fbusSlaveOutputs = Ports(512, ParamInt("IO.FbusSlaveOutputs"));
            c.fbusMasterInputs = Ports(768, ParamInt("IO.FbusMasterInputs"));
            c.fbusMasterOutputs = Ports(768, ParamInt("IO.FbusMasterOutputs"));
            // The finished layout replaces the old one in one assignment, so readers never see one
            // that is only partly filled.
            m_ioConfiguration = c;
        }

        private int GetBit(int area, int bit)
        {
            int value = 0;
            // The proxy's return code is ignored; a bit reads 0 while disconnected or when the
            // proxy leaves value unset.
            if (IsConnected)
                SpelIF.SpelGetIOBit(area, bit, ref value);
            return value;
        }

        private int SetBits(int area, int firstBit, int count, int value)
        {
            int err = CheckConnected();
            // Bit b of value goes to bit firstBit + b, lowest first. SetIO_OutByte(2, 5) writes
            // bits 16 to 23 with 16 and 18 on. The loop stops at the first failure, and bits
            // already written stay written.
            for (int b = 0; b < count && err == 0; b++)
                err = SpelIF.SpelSetIOBit(area, firstBit + b, (value >> b) & 1);
            return err;
        }

        private int GetBits(int area, int firstBit, int count)
        {
            int value = 0;
            // The result is built lowest bit first from separate reads, so a word takes 16 proxy
            // calls and is not read at a single instant.
            for (int b = 0; b < count; b++)
                value |= GetBit(area, firstBit + b) << b;
            return value;
        }

        /// <summary>
        /// Area 0 is inputs, 1 outputs and 2 memory I/O. Byte port n starts at bit 8n and word port
        /// n at bit 16n: word port 1 is bits 16 to 31.
        /// </summary>
        public int GetIO_InBit(int bit) => GetBit(0, bit);
        public int GetIO_OutBit(int bit) => GetBit(1, bit);
        public int GetMemIO_Bit(int bit) => GetBit(2, bit);
        public int GetIO_InByte(int port) => GetBits(0, port * 8, 8);
        public int GetIO_OutByte(int port) => GetBits(1, port * 8, 8);
        public int GetMemIO_Byte(int port) => GetBits(2, port * 8, 8);
        public int GetIO_InWord(int port) => GetBits(0, port * 16, 16);
        public int GetIO_OutWord(int port) => GetBits(1, port * 16, 16);
        public int GetMemIO_Word(int port) => GetBits(2, port * 16, 16);

        /// <summary>
        /// SetIO_Sw and the input setters write to area 0, the input area.
        /// </summary>
        public int SetIO_Sw(int bit, int value) => SetBits(0, bit, 1, value);
        public int SetIO_InByte(int port, int value) => SetBits(0, port * 8, 8, value);
        public int SetIO_InWord(int port, int value) => SetBits(0, port * 16, 16, value);
        public int SetIO_OutBit(int bit, int value) => SetBits(1, bit, 1, value);
        public int SetIO_OutByte(int port, int value) => SetBits(1, port * 8, 8, value);
        public int SetIO_OutWord(int port, int value) => SetBits(1, port * 16, 16, value);
        public int SetMemIO_Bit(int bit, int value) => SetBits(2, bit, 1, value);
        public int SetMemIO_Byte(int port, int value) => SetBits(2, port * 8, 8, value);
        public int SetMemIO_Word(int port, int value) => SetBits(2, port * 16, 16, value);

        //********** Robot position and jogging **********

        private bool m_jogActive;
        /// <summary>
        /// A one-element array holding the signed step of the continuous jog in progress; m_jogAxis
        /// is 0 to 5.
        /// </summary>
        private double[] m_jogStep;
        private int m_jogAxis;
        private int m_jogRobot;

        /// <summary>
        /// The current position of a robot: its world coordinates in point.
        /// </summary>
        public int GetCurrPos(int robotNumber, int arm, int tool, int local, CRobotPoint point)
        {
            int err = CheckConnected();
            if (err != 0)
                return err;
            object world = null, joints = null;
            err = SpelIF.SpelGetCurrPos(robotNumber, ref world, ref joints);
            if (err != 0)
                return err;
            // The first six world values become X to W. Name and Description are saved around
            // ClearData so only the coordinates and the local number change.
            double[] p = (double[])world;
            string name = point.Name, description = point.Description;
            point.ClearData();
            point.Name = name;
            point.Description = description;
            point.X = p[0];
            point.Y = p[1];
            point.Z = p[2];
            point.U = p[3];
            point.V = p[4];
            point.W = p[5];
            point.Local = local;
            point.Defined = true;
            return 0;
        }

        /// <summary>
        /// The current position in the display the jog panel shows: 0 world, 1 joints, 2 pulses.
        /// </summary>
        public int GetCurrPos(int robotNumber, int display, int arm, int tool, int local, float[] values)
        {
            int err = CheckConnected();
            if (err != 0)
                return err;
            object world = null, joints = null;
            err = SpelIF.SpelGetCurrPos(robotNumber, ref world, ref joints);
            if (err != 0 || values == null)
                return err;
            // Display 0 copies world values and any other display copies joint values; display 2
            // multiplies by PulsesPerDegree, so 90 becomes 90000. Copying stops at the shorter
            // array.
            double[] src = display == 0 ? (double[])world : (double[])joints;
            for (int i = 0; i < values.Length && i < src.Length; i++)
                values[i] = (float)(display == 2 ? src[i] * PulsesPerDegree : src[i]);
            return 0;
        }

        private const double PulsesPerDegree = 1000.0;

        public int GetCurrPulses(int robotNumber, int[] pulses)
        {
            // Pulses go through float and are truncated to int. On an error values stay 0, so
            // pulses is filled with zeros and the error is returned.
            float[] values = new float[pulses.Length];
            int err = GetCurrPos(robotNumber, 2, 0, 0, 0, values);
            for (int i = 0; i < pulses.Length; i++)
                pulses[i] = (int)values[i];
            return err;
        }

        /// <summary>
        /// Starts a jog of the current robot for a jog button (+X, -Y, +J1, ...). A step jog moves
        /// by the distance chosen for the robot; a continuous jog moves while ContJog is called.
        /// Returns false when the jog can't run.
        /// </summary>
        public bool JogRobot(string jogButtonText, EJogCommand jogCommand)
        {
            if (!IsConnected || string.IsNullOrEmpty(jogButtonText))
                return false;
            // "+X" gives axis 0 and sign +1, "-J3" gives axis 2 and sign -1. "J7", a bare "J", "-"
            // and unknown letters all end outside 0 to 5 and return false.
            string text = jogButtonText.Trim().ToUpperInvariant();
            double sign = text.StartsWith("-") ? -1.0 : 1.0;
            string axisName = text.TrimStart('+', '-');
            int axis = "XYZUVW".IndexOf(axisName.Length > 0 ? axisName[0] : '?');
            if (axisName.StartsWith("J") && axisName.Length > 1)
                axis = axisName[1] - '1';
            if (axis < 0 || axis > 5)
                return false;
            // Robot, axis and the active flag are recorded before the distances are read, and
            // ContJog reads them later.
            m_jogRobot = AppMain.Robots.CurrRobotNum;
            m_jogAxis = axis;
            m_jogActive = true;
            CRobot robot = AppMain.Robots.CurrRobot;
            float[] dist = new float[6];
            GetJogDistValues(m_jogRobot, dist);
            // A continuous step is 1.0 when the current robot has a nonzero JogSpeed and 0.1
            // otherwise. A step jog uses that axis's distance from GetJogDistValues.
            double step = jogCommand == EJogCommand.Continuous ? (robot != null && robot.JogSpeed != 0 ? 1.0 : 0.1) : dist[Math.Min(axis, 5)];
            m_jogStep = new double[] { sign * step };
            // A step jog moves once, right away, with the flag cleared first. A continuous jog
            // does not move here; each ContJog call moves it one step.
            if (jogCommand != EJogCommand.Continuous)
            {
                m_jogActive = false;
                return SpelIF.SpelJog(m_jogRobot, axis, sign * step) == 0;
            }
            return true;
        }

        public int ContJog(int robotNumber, int display, int arm, int tool, int local, float[] currPos)
        {
            if (!m_jogActive)
                return 0;
            // Moves the saved axis by the saved step for the robot number passed in, then
            // refreshes currPos when the move succeeded.
            int err = SpelIF.SpelJog(robotNumber, m_jogAxis, m_jogStep[0]);
            if (err == 0 && currPos != null)
                err = GetCurrPos(robotNumber, display, arm, tool, local, currPos);
            return err;
        }

        public int WaitJogComplete(object dummy, ref int robotNumber, ref int jointNumber, ref EJogWarning jogWarning)
        {
            // Ends any continuous jog and reports no warning, robot 0 and joint 0.
            m_jogActive = false;
            jogWarning = EJogWarning.JogWarnNone;
            robotNumber = 0;
            jointNumber = 0;
            return 0;
        }

        public void GetJogDistSelection(int robotNumber, ref int selection)
        {
            // Reads 0 while disconnected.
            selection = ParamInt("R" + robotNumber + ".JogDistSelection");
        }

        public void SetJogDistSelection(int robotNumber, int selection)
        {
            SetParam("R" + robotNumber + ".JogDistSelection", selection.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Jog distances of the selection in use: x, y, z, u, v, w (mm and degrees).
        /// </summary>
        public int GetJogDistValues(int robotNumber, float[] values)
        {
            // Reads comma-separated values; missing or unparsable entries become 1.0. "5,5,2" with
            // six slots gives 5, 5, 2, 1, 1, 1. The values are filled even while disconnected, and
            // the connection check is what is returned.
            string[] parts = Param("R" + robotNumber + ".JogDist").Split(',');
            for (int i = 0; i < values.Length; i++)
            {
                float v;
                values[i] = (i < parts.Length && float.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out v)) ? v : (i < 3 ? 1.0f : 1.0f);
            }
            return CheckConnected();
        }

        public int SetJogDistValues(int robotNumber, float[] values)
        {
            // Written in invariant culture, so "0.5" uses a dot and parses back in
            // GetJogDistValues.
            string[] parts = new string[values.Length];
            for (int i = 0; i < values.Length; i++)
                parts[i] = values[i].ToString(CultureInfo.InvariantCulture);
            return SetParam("R" + robotNumber + ".JogDist", string.Join(",", parts));
        }

        public void GetJogMode(int robotNumber, ref int mode, ref int local)
        {
            // Mode and local are two separate parameters, and each reads 0 while disconnected.
            mode = ParamInt("R" + robotNumber + ".JogMode");
            local = ParamInt("R" + robotNumber + ".JogLocal");
        }

        public void SetJogMode(int robotNumber, int mode, int local)
        {
            // The two writes are independent and their results are not checked.
            SetParam("R" + robotNumber + ".JogMode", mode.ToString(CultureInfo.InvariantCulture));
            SetParam("R" + robotNumber + ".JogLocal", local.ToString(CultureInfo.InvariantCulture));
        }

        public void GetJogSpeed(int robotNumber, ref int speed)
        {
            speed = ParamInt("R" + robotNumber + ".JogSpeed");
        }

        public int SetJogSpeed(int robotNumber, int speed)
        {
            return SetParam("R" + robotNumber + ".JogSpeed", speed.ToString(CultureInfo.InvariantCulture));
        }

        public int GetMaxLJMFlag(int robotNumber, ref int flag)
        {
            // The flag is read first (0 while disconnected), and then the connection state is
            // returned.
            flag = ParamInt("R" + robotNumber + ".MaxLJMFlag");
            return CheckConnected();
        }

        public int GetForceLowPower(ref bool forceLow)
        {
            forceLow = ParamInt("ForceLowPower") != 0;
            return CheckConnected();
        }

        public int SetForceLowPower(bool forceLow)
        {
            int err = SetParam("ForceLowPower", forceLow ? "1" : "0");
            // ForceLowPowerChange is queued only when the write succeeded, with 0 and an empty
            // message as its data.
            if (err == 0)
                QueueEvent(EControllerEvent.ForceLowPowerChange, 0, "");
            return err;
        }

        /// <summary>
        /// XY limits the robot model allows: xmin, xmax, ymin, ymax, zmin, zmax.
        /// </summary>
        public int GetDefaultXYLim(int robotNumber, float[] limits)
        {
            // Even slots get -1000 and odd slots 1000 without asking the controller; the result is
            // only the connection check.
            for (int i = 0; i < limits.Length; i++)
                limits[i] = (i % 2 == 0) ? -1000f : 1000f;
            return CheckConnected();
        }
    }
}

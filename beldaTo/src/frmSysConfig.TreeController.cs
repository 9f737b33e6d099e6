/*
 * Drives the controller side of the system configuration form: a tree of controller nodes picks
 * pages of a tab control, and Apply, Restore and Close act on whichever tab is selected. Selecting
 * a node maps its name to a tab key, parses any trailing page, robot, joint or drive unit number
 * into shared fields (m_currPage, m_robotNumber, m_jointNumber, m_driveUnitNumber) and calls the
 * matching Load method before switching tabs. Edits reach DataChanged, which sets m_dataChanged
 * and enables Apply and Restore. btnApply_Click clears that state when its save succeeds, and
 * btnRestore_Click always clears it. m_loading must be set while controls are filled so that
 * loading is not taken for an edit. Tab changes, tree selections and form closing are cancelled
 * while IsApplyRestoreNeeded reports pending work.
 */
namespace beldaTo
{
    using beldaNor;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinTabControl;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    internal partial class frmSysConfig : Form
    {
        /// <summary>
        /// Maps the selected node to a tab key and loads that tab's data. Names are tested in a
        /// fixed order, and exact names come before the prefix tests that share their start. That
        /// way "PartFeeders", "DriveUnits" and "Robots" never reach prefix branches whose number
        /// parsing would fail on the trailing "s". After the name chain, robot and joint pages are
        /// reloaded only when the robot, drive unit or joint number has changed.
        /// </summary>
        private void treeController_AfterSelect(object sender, TreeViewEventArgs e)
        {
            bool boolean1 = true;
            // treeController_BeforeSelect sets this while it selects SPELController itself and
            // builds the controller subtree. Returning here keeps that programmatic selection from
            // switching tabs or loading pages in the middle of the build.
            if (this.m_controllerTreeLoadInCycle)
                return;
            // text starts as the node name and ends as the key of the tab to show; the branches
            // below rewrite it.
            string text = e.Node.Name;
            // flag1 marks nodes that belong to a robot, so the robot pages are loaded on the first
            // such selection even when the robot number did not change.
            bool flag1 = false;
            // These hold the numbers from before this selection; comparing against them later
            // decides which drive unit, robot and joint pages must be reloaded.
            int prevRobotNumber = this.m_robotNumber;
            int prevDriveUnitNumber = this.m_driveUnitNumber;
            int prevJointNumber = this.m_jointNumber;
            if (text == "Startup")
            {
                // The Startup node opens the GUIMode tab only when the EnableGUIMode registry
                // value equals true; otherwise it opens StartMode.
                text = Utils.GetMachineRegistryValue("Misc", "EnableGUIMode", false) == boolean1 ? "GUIMode" : "StartMode";
            }
            else if (text == "RS232")
            {
                // Both the RS232 and PCRS232 group nodes open the page for PC port 1001, which the
                // PCRS232Port prefix check below handles.
                text = "PCRS232Port1001";
            }
            else if (text == "PCRS232")
            {
                text = "PCRS232Port1001";
            }
            else if (text == "CtrlRS232")
            {
                // The CtrlRS232 group opens controller port 1, and the TCPIP group opens TCP/IP
                // port 1.
                text = "CtrlRS232Port1";
            }
            else if (text == "TCPIP")
            {
                text = "TCPIPPort1";
            }

            int currPage;
            // The port checks are separate ifs that run after the group-node mapping. Example:
            // "PCRS232Port1001" gives Substring(11) = "1001", so m_currPage becomes 1001 and the
            // shared RS232Port tab is loaded for that port. int.Parse throws if the suffix is not
            // a number.
            if (text.Length > 10 && text.Substring(0, 11) == "PCRS232Port")
            {
                int num = int.Parse(text.Substring(11));
                this.m_currPage = num;
                text = "RS232Port";
                this.LoadRS232Port(num);
            }

            // After the PC branch, text is "RS232Port", which matches neither this prefix,
            // TCPIPPort nor any later branch, so that key survives to the tab selection. Example:
            // "CtrlRS232Port1" gives Substring(13) = "1", which is page 1.
            if (text.Length > 12 && text.Substring(0, 13) == "CtrlRS232Port")
            {
                currPage = int.Parse(text.Substring(13));
                this.m_currPage = currPage;
                text = "RS232Port";
                this.LoadRS232Port(currPage);
            }

            int num1;
            // Example: "TCPIPPort3" gives Substring(9) = "3", so TCP/IP port 3 is loaded on the
            // shared TCPIPPort tab.
            if (text.Length > 8 && text.Substring(0, 9) == "TCPIPPort")
            {
                num1 = int.Parse(text.Substring(9));
                this.m_currPage = num1;
                text = "TCPIPPort";
                this.LoadTCPIPPort(num1);
            }
            else if (text == "SPELController")
            {
                text = "ControllerGeneral";
            }
            else if (text == "Robots")
            {
                text = "RobotModel";
                flag1 = true;
                // The Robots group opens the model page of robot 1. With no robots it sets robot
                // 0, which the reload check further down skips.
                this.m_robotNumber = this.AppMain.Robots.Count <= 0 ? 0 : 1;
            }
            else if (text == "PGParams")
            {
                // PGParams sits under a robot node, so the robot number is read from the parent's
                // name after its first five characters; for example, a parent "Robot2" gives 2. A
                // failed TryParse writes 0.
                int.TryParse(e.Node.Parent.Name.Substring(5), out this.m_robotNumber);
                flag1 = true;
            }
            else if (text.Length > 4 && text.Substring(0, 5) == "Robot" && int.TryParse(text.Substring(5), out this.m_robotNumber))
            {
                text = "RobotModel";
                // Delete is enabled only for the highest-numbered robot: with 3 robots, Robot3
                // enables it and Robot2 disables it.
                this.btnDelete.Enabled = this.m_robotNumber == this.AppMain.Robots.Count;
                flag1 = true;
            }
            else if (text == "RobotModel" && int.TryParse(e.Node.Parent.Name.Substring(5), out this.m_robotNumber))
            {
                this.btnDelete.Enabled = this.m_robotNumber == this.AppMain.Robots.Count;
                flag1 = true;
            }
            else if (text.Length > 10 && text.Substring(0, 10) == "RobotJoint" && int.TryParse(text.Substring(10), out this.m_jointNumber))
            {
                text = "RobotJoint";
                int.TryParse(e.Node.Parent.Parent.Name.Substring(5), out this.m_robotNumber);
                flag1 = true;
            }
            else if (text.Length > 4 && text.Substring(0, 5) == "Robot")
            {
                int.TryParse(e.Node.Parent.Name.Substring(5), out this.m_robotNumber);
                flag1 = true;
            }
            else if (text == "DriveUnits")
            {
                text = "DriveUnit";
            }
            else if (text.Length > 9 && text.Substring(0, 9) == "DriveUnit" && int.TryParse(e.Node.Name.Substring(9), out this.m_driveUnitNumber))
            {
                text = "DriveUnit";
                this.btnDelete.Enabled = this.m_driveUnitNumber == this.AppMain.DriveUnits.Count && this.AppMain.DriveUnits.Count > 2;
            }
            else if (text == "IO")
            {
                text = "IOStandard";
            }
            else if (text == "RemoteControl")
            {
                text = "RemoteControlInputs";
            }
            else if (text == "RemoteUserOutputs")
            {
                text = "RemoteUserOutput";
                // Opens the first remote user output when any exist; otherwise the page is 0, and
                // that is still passed to LoadRemoteUserOutput.
                this.m_currPage = this.AppMain.Controller.RemoteUserOutputs.Count <= 0 ? 0 : 1;
                this.LoadRemoteUserOutput(this.m_currPage);
            }
            else if (text.Length > 10 && text.Substring(0, 10) == "RemUserOut" && int.TryParse(e.Node.Name.Substring(10), out this.m_currPage))
            {
                text = "RemoteUserOutput";
                this.LoadRemoteUserOutput(this.m_currPage);
            }
            else if (text == "FieldbusMaster")
            {
                text = "FieldbusMasterGeneral";
            }
            else if (text == "FieldbusSlave")
            {
                text = "FieldbusSlaveGeneral";
            }
            else if (text == "Security")
            {
                text = "SecurityGeneral";
            }
            else if (text == "Vision")
            {
                text = "VisionGeneral";
            }
            else if (text == "VisionCameras")
            {
                text = "VisionCameras";
                // Camera 1 is loaded only when cameras exist; with none, the page is 0 and no
                // camera is loaded.
                this.m_currPage = this.AppMain.VisionGuide.Vision.Cameras.Count <= 0 ? 0 : 1;
                currPage = this.m_currPage;
                if (currPage > 0)
                    this.LoadCamera(currPage);
            }
            else if (text.Length > 6 && text.Substring(0, 6) == "Camera")
            {
                // The zero is replaced at once by the parsed number; for example, "Camera3" loads
                // camera 3 on the VisionCameras tab.
                this.m_currPage = 0;
                int num2 = int.Parse(text.Substring(6));
                this.m_currPage = num2;
                this.LoadCamera(num2);
                text = "VisionCameras";
            }
            else if (text == "SecurityGroups")
            {
                // The group and user list nodes always open entry 1, while "GroupN" and "UserN"
                // nodes open entry N on the same tab.
                this.m_currPage = 1;
                this.LoadSecurityGroup(1);
            }
            else if (text.Length > 5 && text.Substring(0, 5) == "Group")
            {
                currPage = int.Parse(text.Substring(5));
                this.m_currPage = currPage;
                text = "SecurityGroups";
                this.LoadSecurityGroup(currPage);
            }
            else if (text == "SecurityUsers")
            {
                this.m_currPage = 1;
                this.LoadSecurityUser(1);
            }
            else if (text.Length > 4 && text.Substring(0, 4) == "User")
            {
                currPage = int.Parse(text.Substring(4));
                this.m_currPage = currPage;
                text = "SecurityUsers";
                this.LoadSecurityUser(currPage);
            }
            else if (text == "ForceSensorIF")
            {
                this.m_currPage = 1;
                this.LoadForceSensorIFPort(1);
            }
            else if (text.Length > 17 && text.Substring(0, 17) == "ForceSensorIFPort")
            {
                currPage = int.Parse(text.Substring(17));
                this.m_currPage = currPage;
                text = "ForceSensorIF";
                this.LoadForceSensorIFPort(currPage);
            }
            else if (text == "LegacyForceSensing")
            {
                // Legacy sensor 1 is loaded only when sensors exist; the tab key becomes
                // ForceSensor either way.
                this.m_currPage = this.AppMain.LegacyForceSensing.Sensors.Count > 0 ? 1 : 0;
                currPage = this.m_currPage;
                if (currPage > 0)
                    this.LoadForceSensor(currPage);
                text = "ForceSensor";
            }
            else if (text.Length > 11 && text.Substring(0, 11) == "ForceSensor")
            {
                currPage = int.Parse(text.Substring(11));
                this.m_currPage = currPage;
                text = "ForceSensor";
                this.LoadForceSensor(currPage);
            }
            else if (text == "ForceSensing")
            {
                ecCore appMain = this.AppMain;
                // With force guiding enabled and the first interface unit present, the combined
                // node opens interface port 1. Otherwise it falls back to the legacy sensor page,
                // which is page 0 when no legacy sensors exist.
                if (appMain.ForceGuide.Enabled && appMain.Controller.ForceSensorIFUnits[0].Exists)
                {
                    text = "ForceSensorIF";
                    this.m_currPage = 1;
                    this.LoadForceSensorIFPort(1);
                }
                else
                {
                    text = "ForceSensor";
                    this.m_currPage = appMain.LegacyForceSensing.Sensors.Count > 0 ? 1 : 0;
                    currPage = this.m_currPage;
                    if (currPage > 0)
                        this.LoadForceSensor(currPage);
                }
            }
            else if (text == "PartFeeders")
            {
                // Part feeder 1 is loaded only when feeders exist; "PartFeederN" nodes below load
                // feeder N.
                this.m_currPage = this.AppMain.Controller.PartFeeders.Count > 0 ? 1 : 0;
                currPage = this.m_currPage;
                if (currPage > 0)
                    this.LoadPartFeeder(currPage);
                text = "PartFeeder";
            }
            else if (text.Length > 10 && text.Substring(0, 10) == "PartFeeder")
            {
                currPage = int.Parse(text.Substring(10));
                this.m_currPage = currPage;
                text = "PartFeeder";
                this.LoadPartFeeder(currPage);
            }

            int robotNumber1;
            // A changed drive unit number takes priority: the drive unit page is reloaded, and
            // robot loading is skipped for this selection.
            if (prevDriveUnitNumber != this.m_driveUnitNumber)
            {
                this.LoadDriveUnit();
            }
            else if (!this.m_loading)
            {
                robotNumber1 = this.m_robotNumber;
                // Robot pages are reloaded when a robot is selected and it differs from the
                // previous one, or when a robot node is selected before any robot data was loaded.
                // Moving between two pages of the same robot reloads nothing here.
                if (robotNumber1 > 0 && (prevRobotNumber != robotNumber1 || !this.m_robotModelDataLoaded && flag1))
                {
                    // m_loading suppresses DataChanged while the Load methods fill controls. It
                    // also keeps this block from running again until loading ends.
                    this.m_loading = true;
                    Utils.SetCursor(Cursors.WaitCursor);
                    // m_robot is what the later joint, PGParams and Restore code works on.
                    this.m_robot = this.AppMain.Robots[this.m_robotNumber];
                    this.LoadRobotModel();
                    this.LoadAdditionalAxes();
                    this.LoadRobotConfig();
                    this.LoadRobotCalibration();
                    this.LoadRobotAmps(false);
                    if (this.m_robot.NumOfPGJoints > 0)
                    {
                        this.LoadPGParams();
                        // Zeroing the previous joint number forces the joint page to reload below
                        // for the newly loaded robot.
                        prevJointNumber = 0;
                        int mJointNumber = this.m_jointNumber;
                        // Joint numbers are 1-based, so joint N is Joints[N - 1]. If no joint is
                        // selected, or the selected joint has no PG board, the first joint with
                        // one is chosen. Example: PGBoard values 0, 0, 1 give joint 3.
                        if (mJointNumber == 0 || this.m_robot.Joints[mJointNumber - 1].PGBoard == (byte)0)
                        {
                            int index = 0;
                            foreach (CRobot.SJoint joint in this.m_robot.Joints)
                            {
                                if (joint.PGBoard > (byte)0)
                                {
                                    this.m_jointNumber = index + 1;
                                    break;
                                }

                                // checked arithmetic throws on overflow instead of wrapping.
                                checked { ++index; }
                            }
                        }
                    }

                    Utils.SetCursor(Cursors.Default);
                    this.m_loading = false;
                    // Later selections of the same robot skip the reload above.
                    this.m_robotModelDataLoaded = true;
                }
            }

            // This runs on every selection once robot data exists, so the joint page follows the
            // joint number even when the robot did not change.
            if (this.m_robotModelDataLoaded && !this.m_loading)
            {
                CRobot robot = this.m_robot;
                if (robot != null && robot.NumOfPGJoints > 0)
                {
                    // Picks the first joint with a PG board when no joint number is set yet.
                    if (this.m_jointNumber == 0)
                    {
                        int index = 0;
                        foreach (CRobot.SJoint joint in this.m_robot.Joints)
                        {
                            if (joint.PGBoard > (byte)0)
                            {
                                this.m_jointNumber = index + 1;
                                break;
                            }

                            checked { ++index; }
                        }
                    }

                    int mJointNumber = this.m_jointNumber;
                    // The joint page is reloaded only when the number differs from before this
                    // selection, or from 0 after a robot reload.
                    if (prevJointNumber != mJointNumber)
                        this.LoadRobotJoint(mJointNumber);
                }
            }

            // Robots with the Standard motion system show their PG parameters on the RobotJoint
            // tab instead of the PGParams tab.
            if (text == "PGParams" && this.m_robot.MotionSystemType == CRobot.EMotionSystemType.Standard)
                text = "RobotJoint";
            // text must equal a key in tabController.Tabs. Node names that no branch rewrote are
            // looked up as they are.
            this.tabController.SelectedTab = this.tabController.Tabs[text];
        }

        /// <summary>
        /// Runs the actions deferred while editing, in this order: vision project reload,
        /// controller reset or restart, I/O monitor close, project rebuild, then UI refresh and
        /// scan restart. Pending edits return early and keep the form open.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (this.m_dataChanged)
                return;
            // m_closing is set before this.Close(), so frmSysConfig_FormClosing, raised by that
            // call, does not call this method again.
            this.m_closing = true;
            if (this.m_reloadVisionProject)
            {
                Utils.SetCursor(Cursors.WaitCursor);
                this.AppMain.VisionGuide.Close(false);
                this.AppMain.RunWindow.Close();
                CProject project = this.AppMain.Project;
                if (project.IsOpen)
                {
                    project.SaveProjectFile();
                    this.AppMain.VisionGuide.OpenProject();
                }

                this.AppMain.RunWindow.UpdateControls();
                Utils.SetCursor(Cursors.Default);
            }

            // Only one controller action runs, in priority order: reset for a new connection, then
            // reboot, then restart. The two restarts differ only in the first argument to
            // RestartController.
            if (this.m_showConnectionDialog)
            {
                this.AppMain.Controller.ResetController(true);
            }
            else if (this.m_rebootController)
            {
                this.AppMain.RestartController(true, true);
            }
            else if (this.m_restartController)
            {
                this.AppMain.RestartController(false, true);
            }

            if (this.m_closeIO)
            {
                Object Param1 = true;
                // The I/O monitor is closed through the GUI command queue with true as its
                // parameter, while the I/O label editor is closed directly.
                this.AppMain.CmdQue.AddQueCmd(new CGuiCmdQue()
                {
                    Command = CGuiCmdQue.EGuiCmds.IOMonitorClose,
                    Param1 = Param1
                });
                this.AppMain.IOLabelEditor.Close();
            }

            // When robots were added, an open project checks its robot point files and is rebuilt.
            if (this.m_robotsAdded)
            {
                CProject project = this.AppMain.Project;
                if (project.IsOpen)
                {
                    project.CheckRobotPointFiles();
                    this.AppMain.Project.Build(true);
                }
            }

            this.AppMain.RunWindow.UpdateControls();
            frmRobotManager theForm = this.AppMain.RobotManager.m_theForm;
            // The robot manager form is updated only when it currently exists.
            if (theForm != null)
                theForm.UpdateCameras(true);
            // Fieldbus master and legacy force sensing scans are restarted only while the
            // controller is connected.
            if (this.AppMain.Controller.IsConnected)
            {
                this.AppMain.FieldbusMaster.StartScan();
                this.AppMain.LegacyForceSensing.StartScan();
            }

            this.Close();
            // The communication setup dialog opens only after this form has closed, and only when
            // a connection change was requested.
            if (!this.m_showConnectionDialog)
                return;
            frmSetupComm.ShowSetupCommunications(this.AppMain);
        }

        private void frmSysConfig_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // The event is cancelled and the request routed straight to
            // frmSysConfig_HelpRequested, which never reads its event argument, so null is passed.
            e.Cancel = true;
            this.frmSysConfig_HelpRequested(sender, null);
        }

        /// <summary>
        /// Chooses a help topic from the selected tab's index. Indices without a case, such as 12,
        /// 22, 23 and 28 to 32, fall to the default, which is the same RS232 topic as indices 6 and
        /// 42.
        /// </summary>
        private void frmSysConfig_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            EHelpID ehelpID;
            switch (this.tabController.SelectedTab.Index)
            {
                case 0:
                    ehelpID = EHelpID.PrefsStartMode;
                    break;
                case 1:
                    ehelpID = EHelpID.PrefsAutoStart;
                    break;
                case 2:
                    ehelpID = EHelpID.PrefsWinLogin;
                    break;
                case 3:
                    ehelpID = EHelpID.SetupCtrlrGeneral;
                    break;
                case 4:
                    ehelpID = EHelpID.SetupCtrlrConfig;
                    break;
                case 5:
                    ehelpID = EHelpID.SetupCtrlrPrefs;
                    break;
                case 6:
                    ehelpID = EHelpID.SetupCtrlrRS232;
                    break;
                case 7:
                    ehelpID = EHelpID.SetupCtrlrRobotModel;
                    break;
                case 8:
                    ehelpID = EHelpID.SetupCtrlrAdditionalAxes;
                    break;
                case 9:
                    ehelpID = EHelpID.SetupCtrlrRobotConfig;
                    break;
                case 10:
                    ehelpID = EHelpID.SetupCtrlrRobotCalib;
                    break;
                case 11:
                    ehelpID = EHelpID.SetupCtrlrPGJointParams;
                    break;
                case 13:
                    ehelpID = EHelpID.SetupCtrlrRobotAmps;
                    break;
                case 14:
                    ehelpID = EHelpID.SetupCtrlrCnvEncoders;
                    break;
                case 15:
                    ehelpID = EHelpID.SetupCtrlrIOStandard;
                    break;
                case 16:
                    ehelpID = EHelpID.SetupCtrlrEnetIP;
                    break;
                case 17:
                    ehelpID = EHelpID.SetupCtrlrRemoteInput;
                    break;
                case 18:
                    ehelpID = EHelpID.SetupCtrlrRemoteOutput;
                    break;
                case 19:
                    ehelpID = EHelpID.SetupCtrlrRS232Port;
                    break;
                case 20:
                    ehelpID = EHelpID.SetupCtrlrUserRemoteOut;
                    break;
                case 21:
                    ehelpID = EHelpID.SetupCtrlrTCPIPPort;
                    break;
                case 24:
                    ehelpID = EHelpID.SetupCtrlrSecurityGeneral;
                    break;
                case 25:
                    ehelpID = EHelpID.SetupCtrlrSecurityUsers;
                    break;
                case 26:
                    ehelpID = EHelpID.SetupCtrlrSecurityGroups;
                    break;
                case 27:
                    ehelpID = EHelpID.SetupCtrlrPGParams;
                    break;
                case 33:
                    ehelpID = EHelpID.SetupCtrlrRemoteEthernet;
                    break;
                case 35:
                    ehelpID = EHelpID.SetupCtrlrForceSensor;
                    break;
                case 36:
                    ehelpID = EHelpID.SetupCtrlrSimulator;
                    break;
                case 37:
                    ehelpID = EHelpID.SetupCtrlrRemoteRS232;
                    break;
                case 42:
                    ehelpID = EHelpID.SetupCtrlrRS232;
                    break;
                default:
                    ehelpID = EHelpID.SetupCtrlrRS232;
                    break;
            }

            this.AppMain.ShowHelp(ehelpID);
        }

        /// <summary>
        /// Wired to control change events and ignored while m_loading is set, so filling controls
        /// is not taken for an edit. It marks the data changed, enables Apply and Restore, then
        /// disables some per-tab action buttons.
        /// </summary>
        private void DataChanged(object sender, EventArgs e)
        {
            if (this.m_loading)
                return;
            this.m_dataChanged = true;
            this.btnApply.Enabled = true;
            this.btnRestore.Enabled = true;
            // The switch is offset by 22. Cases 0 and 1 are tabs 22 and 23, which Apply saves
            // through SaveVision. Cases 3 and 4 are tabs 25 and 26 (security users and groups),
            // and case 19 is tab 41 (part feeder).
            switch (this.tabController.ActiveTab.Index - 22)
            {
                case 0:
                case 1:
                    this.btnConfig.Enabled = false;
                    this.btnReset.Enabled = false;
                    this.btnUpdateFirmware.Enabled = false;
                    this.btnAdd.Enabled = false;
                    this.btnDelete.Enabled = false;
                    break;
                case 3:
                case 4:
                    this.btnAdd.Enabled = false;
                    this.btnDelete.Enabled = false;
                    break;
                case 19:
                    this.btnTest.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Saves the selected tab through its Save method, with flag true on success. Tabs with no
        /// case (3, 6, 12, 15, 32, 40) leave flag false, so the form stays marked as changed. Tab
        /// 13 always counts as saved.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            bool flag = false;
            Utils.SetCursor(Cursors.WaitCursor);
            switch (this.tabController.SelectedTab.Index)
            {
                case 0:
                case 1:
                case 2:
                case 42:
                    flag = this.SaveStartup();
                    break;
                case 4:
                    flag = this.SaveControllerConfig();
                    break;
                case 5:
                    flag = this.SaveControllerPrefs();
                    break;
                case 7:
                    flag = this.SaveRobotModel();
                    break;
                case 8:
                    flag = this.SaveAdditionalAxes();
                    break;
                case 9:
                    flag = this.SaveRobotConfig();
                    break;
                case 10:
                    flag = this.SaveRobotCal();
                    break;
                case 11:
                    flag = this.SaveRobotJoint(this.m_jointNumber);
                    break;
                case 13:
                    flag = true;
                    break;
                case 14:
                    flag = this.SaveConveyorEncoders();
                    break;
                case 16:
                    flag = this.SaveEnetIP();
                    break;
                case 17:
                    flag = this.SaveRemoteControlInputs();
                    break;
                case 18:
                    flag = this.SaveRemoteControlOutputs();
                    break;
                case 19:
                    // The port, user output, force sensor, interface port and part feeder saves
                    // act on the entry in m_currPage, which the tree selection set.
                    flag = this.SaveRS232Port(this.m_currPage);
                    break;
                case 20:
                    flag = this.SaveRemoteUserOutput(this.m_currPage);
                    break;
                case 21:
                    flag = this.SaveTCPIPPort(this.m_currPage);
                    break;
                case 22:
                case 23:
                case 38:
                    flag = this.SaveVision();
                    break;
                case 24:
                case 25:
                case 26:
                    flag = this.SaveSecurity();
                    break;
                case 27:
                    flag = this.SavePGParams();
                    break;
                case 28:
                    flag = this.SaveFbusSlave();
                    break;
                case 29:
                    flag = this.SaveFLnetIO();
                    break;
                case 30:
                    flag = this.SaveFLnetNetwork();
                    break;
                case 31:
                    flag = this.SaveFbusMaster();
                    break;
                case 33:
                    flag = this.SaveRemoteEthernet();
                    break;
                case 34:
                    flag = this.SaveProfinet();
                    break;
                case 35:
                    flag = this.SaveForceSensor(this.m_currPage);
                    break;
                case 36:
                    flag = this.SaveSimulator();
                    break;
                case 37:
                    flag = this.SaveRemoteRS232();
                    break;
                case 39:
                    flag = this.SaveForceSensorIFPort(this.m_currPage);
                    break;
                case 41:
                    flag = this.SavePartFeeder(this.m_currPage);
                    break;
            }

            // A failed save keeps m_dataChanged set and Apply and Restore enabled, so the user can
            // retry or restore.
            this.m_dataChanged = !flag;
            this.btnApply.Enabled = !flag;
            this.btnRestore.Enabled = !flag;
            Utils.SetCursor(Cursors.Default);
        }

        /// <summary>
        /// Discards edits by reloading the selected tab. Some cases first re-read stored data (PG
        /// params, remote inputs and outputs, security) and then refill the page. The changed state
        /// is cleared whether or not the tab has a case.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            Utils.SetCursor(Cursors.WaitCursor);
            switch (this.tabController.SelectedTab.Index)
            {
                case 0:
                case 1:
                case 2:
                case 42:
                    this.LoadStartup(false);
                    break;
                case 4:
                    this.LoadControllerConfig();
                    break;
                case 5:
                    this.LoadControllerPrefs();
                    break;
                case 7:
                    this.LoadRobotModel();
                    break;
                case 8:
                    this.LoadAdditionalAxes();
                    break;
                case 9:
                    this.LoadRobotConfig();
                    break;
                case 10:
                    this.LoadRobotCalibration();
                    break;
                case 11:
                    CPGRobot.ReadPGParams(this.m_robot);
                    this.LoadRobotJoint(this.m_jointNumber);
                    break;
                case 14:
                    this.LoadConveyorEncoders();
                    break;
                case 16:
                    this.LoadEnetIP();
                    break;
                case 17:
                    this.AppMain.Controller.LoadRemoteInputs();
                    this.LoadRemoteControlInputs();
                    break;
                case 18:
                    this.AppMain.Controller.LoadRemoteOutputs();
                    this.LoadRemoteControlOutputs();
                    break;
                case 19:
                    this.LoadRS232();
                    this.LoadRS232Port(this.m_currPage);
                    break;
                case 20:
                    this.RestoreRemoteUserOutputs();
                    break;
                case 21:
                    this.LoadTCPIP();
                    this.LoadTCPIPPort(this.m_currPage);
                    break;
                case 22:
                    this.RestoreVision(22);
                    break;
                case 23:
                    this.RestoreVision(23);
                    break;
                case 24:
                    this.LoadSecurity();
                    break;
                case 25:
                    this.AppMain.Security.Load();
                    this.LoadSecurityUser(this.m_currPage);
                    break;
                case 26:
                    this.AppMain.Security.Load();
                    this.LoadSecurityGroup(this.m_currPage);
                    break;
                case 27:
                    this.LoadPGParams();
                    break;
                case 28:
                    this.m_fbusSlaveType = this.AppMain.Controller.FieldbusSlaveType;
                    this.LoadFbusSlaveGeneral();
                    break;
                case 29:
                    this.LoadFLnetIO();
                    break;
                case 30:
                    this.LoadFLnetNetwork();
                    break;
                case 31:
                    this.LoadFbusMaster();
                    break;
                case 33:
                    this.LoadRemoteEthernet();
                    break;
                case 34:
                    this.LoadProfinet();
                    break;
                case 35:
                    this.RestoreForceSensing();
                    break;
                case 36:
                    this.LoadSimulator();
                    break;
                case 37:
                    this.LoadRemoteRS232();
                    break;
                case 38:
                    this.RestoreVision(38);
                    break;
                case 39:
                    this.LoadForceSensorIFPort(this.m_currPage);
                    break;
                case 41:
                    this.LoadPartFeeder(this.m_currPage);
                    break;
            }

            this.m_dataChanged = false;
            this.btnApply.Enabled = false;
            this.btnRestore.Enabled = false;
            Utils.SetCursor(Cursors.Default);
        }

        private void tabController_ActiveTabChanging(object sender, ActiveTabChangingEventArgs e)
        {
            // While IsApplyRestoreNeeded is true, the tab switch is cancelled, so edits must be
            // applied or restored first.
            if (!this.IsApplyRestoreNeeded())
                return;
            e.Cancel = true;
        }

        /// <summary>
        /// Closing from the title bar still runs btnClose_Click's deferred actions. m_closing keeps
        /// btnClose_Click from being called a second time when its own Close raises this event.
        /// </summary>
        private void frmSysConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.IsApplyRestoreNeeded())
                e.Cancel = true;
            else if (!this.m_closing)
                this.btnClose_Click(this, null);
        }

        /// <summary>
        /// Builds the controller subtree lazily. The first time SPELController is selected while it
        /// has a single child, the controller is connected if needed and LoadControllerTree fills
        /// the tree. m_controllerTreeLoadInCycle makes treeController_AfterSelect ignore the
        /// selection made here.
        /// </summary>
        private void treeController_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (this.IsApplyRestoreNeeded())
                e.Cancel = true;
            else if (e.Node.Name == "SPELController" && e.Node.Nodes.Count == 1 && (!this.m_controllerTreeLoaded && !this.m_controllerTreeLoadInCycle))
            {
                this.m_controllerTreeLoadInCycle = true;
                Utils.SetCursor(Cursors.WaitCursor);
                this.treeController.SelectedNode = e.Node;
                if (!this.AppMain.Controller.IsConnected)
                    this.AppMain.Controller.ConnectFromGUI(false);
                // Loading needs a connected controller that is not in monitor mode. Remote control
                // is disabled and the legacy force monitor closed before the tree is built.
                if (this.AppMain.Controller.IsConnected && !this.AppMain.Controller.MonitorMode)
                {
                    this.AppMain.RunWindow.DisableRemote();
                    this.AppMain.LegacyForceSensing.CloseMonitor();
                    this.LoadControllerTree();
                    Utils.SetCursor(Cursors.Default);
                    this.m_controllerTreeLoadInCycle = false;
                    this.m_controllerTreeLoaded = true;
                }
                else
                {
                    // Without a usable connection, the selection is cancelled and
                    // m_controllerTreeLoaded stays false, so the next selection tries again.
                    Utils.SetCursor(Cursors.Default);
                    e.Cancel = true;
                    this.treeController.SelectedNode = e.Node;
                    this.m_controllerTreeLoadInCycle = false;
                }
            }
        }

        /// <summary>
        /// Lets only digits, '.' and backspace (char 8) through; any other key is replaced with
        /// char.MinValue. char.IsDigit also accepts non-ASCII Unicode digits.
        /// </summary>
        private void txtIPAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((int)e.KeyChar == 8)
                return;
            string str = e.KeyChar.ToString();
            if (char.IsDigit(e.KeyChar) || str == ".")
                return;
            e.KeyChar = char.MinValue;
        }

        private void btnCalibrate_Click(object sender, EventArgs e)
        {
            // GetRobotInfo fills these by ref, but only its return code is used here: a nonzero
            // code shows the controller's error message and stops before the wizard.
            int[] JointOrder = null;
            bool MasteringAutoCalAvail = false;
            SolneLinType RobotType = default(SolneLinType);
            SolneLinFamily RobotFamily = default(SolneLinFamily);
            string firstInfo;
            string secondInfo;
            string thirdInfo = secondInfo = firstInfo = (string)null;
            int robotInfo = this.AppMain.Controller.GetRobotInfo(this.m_robotNumber, ref firstInfo, ref secondInfo, ref thirdInfo, ref RobotFamily, ref RobotType, ref JointOrder, ref MasteringAutoCalAvail);
            if (robotInfo != 0)
                Utils.MsgBox(this.AppMain.Controller.MakeErrMsg(robotInfo));
            else if (Utils.AskYesNo(CCaptions.GetCaption(3261)) != DialogResult.No)
            {
                frmCalibWizard frmCalibWizard = new frmCalibWizard(this.AppMain, this.m_robotNumber);
                // The joint comes from the combo text, which must parse as an integer. The
                // calibration grid is reloaded only when the wizard returns OK, but the robot
                // manager is told to refresh either way.
                frmCalibWizard.JointNumber = int.Parse(this.cmbJointToCal.Text);
                if (frmCalibWizard.ShowDialog() == DialogResult.OK)
                    this.LoadRobotCalGrid();
                this.AppMain.RobotManager.RefreshSettingsOnActivate();
            }
        }

        /// <summary>
        /// Loads an .mpd file into the controller for the current robot, with the dialog starting
        /// in the application config folder.
        /// </summary>
        private void btnLoadConfig_Click(object sender, EventArgs e)
        {
            CMyOpenFileDialog mmyOpenFileDialog = new CMyOpenFileDialog();
            mmyOpenFileDialog.Filter = CCaptions.GetCaption(1000) + " (*.mpd)|*.mpd";
            mmyOpenFileDialog.InitialDirectory = ecCore.AppConfigPath;
            mmyOpenFileDialog.Title = CCaptions.GetCaption(1001);
            if (mmyOpenFileDialog.ShowDialog() != DialogResult.OK)
                return;
            this.AppMain.Controller.LoadMPDFile(this.m_robotNumber, mmyOpenFileDialog.FileName);
        }

        /// <summary>
        /// Saves the current robot's data to an .mpd file in the config folder and shows the
        /// controller's message for a nonzero result.
        /// </summary>
        private void btnSaveConfig_Click(object sender, EventArgs e)
        {
            CMySaveFileDialog mmySaveFileDialog = new CMySaveFileDialog();
            mmySaveFileDialog.Filter = CCaptions.GetCaption(1000) + " (*.mpd)|*.mpd";
            mmySaveFileDialog.InitialDirectory = ecCore.AppConfigPath;
            mmySaveFileDialog.Title = CCaptions.GetCaption(678);
            if (mmySaveFileDialog.ShowDialog() != DialogResult.OK)
                return;
            int num = this.AppMain.Controller.SaveMPDFile(this.m_robotNumber, mmySaveFileDialog.FileName);
            if (num != 0)
                Utils.MsgBox(this.AppMain.Controller.MakeErrMsg(num));
        }

        /// <summary>
        /// Same load as btnLoadConfig_Click, but starting in the calibration folder; on success the
        /// calibration grid is refreshed, otherwise the controller's error message is shown.
        /// </summary>
        private void btnLoadCal_Click(object sender, EventArgs e)
        {
            CMyOpenFileDialog mmyOpenFileDialog = new CMyOpenFileDialog();
            mmyOpenFileDialog.Filter = CCaptions.GetCaption(1000) + " (*.mpd)|*.mpd";
            mmyOpenFileDialog.InitialDirectory = ecCore.AppCalibPath;
            mmyOpenFileDialog.Title = CCaptions.GetCaption(1001);
            if (mmyOpenFileDialog.ShowDialog() != DialogResult.OK)
                return;
            int errorCode = this.AppMain.Controller.LoadMPDFile(this.m_robotNumber, mmyOpenFileDialog.FileName);
            if (errorCode == 0)
                this.LoadRobotCalGrid();
            else
                Utils.MsgBox(this.AppMain.Controller.MakeErrMsg(errorCode));
        }

        /// <summary>
        /// Suggests "&lt;model&gt;_&lt;serial&gt;" as the file name, built from the model label and
        /// the serial text box. An empty serial becomes "00000", so model "M" with no serial gives
        /// "M_00000".
        /// </summary>
        private void btnSaveCal_Click(object sender, EventArgs e)
        {
            string str1 = this.txtRobotSerial.Text;
            if (string.IsNullOrEmpty(str1))
                str1 = "00000";
            CMySaveFileDialog mmySaveFileDialog = new CMySaveFileDialog();
            mmySaveFileDialog.Filter = CCaptions.GetCaption(1000) + " (*.mpd)|*.mpd";
            mmySaveFileDialog.FileName = string.Format("{0}_{1}", (object)this.lblRobotModel.Text, (object)str1);
            mmySaveFileDialog.InitialDirectory = ecCore.AppCalibPath;
            mmySaveFileDialog.Title = CCaptions.GetCaption(678);
            if (mmySaveFileDialog.ShowDialog() != DialogResult.OK)
                return;
            int num = this.AppMain.Controller.SaveMPDFile(this.m_robotNumber, mmySaveFileDialog.FileName);
            if (num != 0)
                Utils.MsgBox(this.AppMain.Controller.MakeErrMsg(num));
        }

        private void dgRobotCal_CellChange(object sender, CellEventArgs e)
        {
            // Grid cell edits feed the shared DataChanged handler, so they mark the form changed
            // like any other control.
            this.DataChanged((object)sender, (EventArgs)null);
        }

        private void dgRobotCal_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keys are filtered only when the grid's CurrentState has the 16 flag set. Then only
            // digits, '-' and backspace pass, so a decimal point is rejected.
            if (((int)this.dgRobotCal.CurrentState & 16) != 16 || (int)e.KeyChar == 8)
                return;
            string str = e.KeyChar.ToString();
            if (char.IsDigit(e.KeyChar) || str == "-")
                return;
            e.KeyChar = char.MinValue;
        }
    }
}

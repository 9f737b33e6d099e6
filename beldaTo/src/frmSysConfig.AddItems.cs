/*
 * Handles adding, changing, configuring and deleting the items of the system configuration tree:
 * robots and their additional axes, drive units, conveyor encoders, remote I/O bit lists and user
 * outputs, security groups and users, cameras, force sensors and part feeders. Controller-side
 * changes go through a SpelIF call or an add dialog, after which the robot manager is closed, the
 * controller restarted and m_restartController cleared; encoder changes only set
 * m_restartController. The tree is then reloaded or extended and the new node selected, with
 * m_currPage, m_robotNumber and m_driveUnitNumber telling which page is shown.
 */
using System;
using System.Windows.Forms;
using beldaNor;
using Infragistics.Win.UltraWinGrid;
using AxProgEdit70;
using Infragistics.Win;
using AxPropGrid70;
using System.Text;
using System.Management;
using System.Runtime.Serialization.Formatters.Soap;
using System.Xml.Serialization;
using System.Windows.Forms.Design;

namespace beldaTo
{
    internal partial class frmSysConfig : System.Windows.Forms.Form
    {

        // *****************************Methods***************************

        // Adds an additional axis to the robot.
        private void AddAdditionalAxis()
        {
            // Nothing is opened when the controller reports that no further PG robot can be added;
            // a warning caption is shown instead.
            if (!AppMain.Controller.CanAddPGRobot) {
                Utils.MsgBox(CCaptions.GetCaption(3323), MessageBoxIcon.Warning);
            } else {
                frmAddAdditionalAxis f = new frmAddAdditionalAxis();
                f.AppMain = AppMain;
                f.RobotNumber = m_robotNumber;
                // Axis 1 is the S axis and 2 the T axis: the dialog adds S while it is missing,
                // otherwise T.
                f.Axis = ((!m_sAxisInstalled) ? 1 : 2);

                // Any result other than Cancel is taken as an added axis and leads to a controller
                // restart.
                if (f.ShowDialog() != DialogResult.Cancel) {
                    AppMain.RobotManager.Close(null, true);
                    AppMain.RestartController(false, true);

                    m_restartController = false;
                    LoadRobotTree();

                    // The node is looked up with the robot number before m_robotNumber is reset to
                    // 0, so the robot's additional-axes page is reselected after the tree is
                    // rebuilt.
                    var treeNode = treeController.Nodes["SPELController"].Nodes["Robots"].Nodes["Robot" + m_robotNumber].Nodes["RobotAdditionalAxes"];

                    m_robotNumber = 0;
                    // After selection, Add stays enabled while S or T is still free and Delete
                    // while either is installed.
                    treeController.SelectedNode = treeNode;

                    ((Control)this.btnAdd).Enabled = (!m_sAxisInstalled || !m_tAxisInstalled);
                    ((Control)this.btnDelete).Enabled = (m_sAxisInstalled || m_tAxisInstalled);

                    var currPrj = AppMain.Project;
                    if (currPrj.IsOpen) {
                        currPrj.ReloadPointFiles();
                    }
                }
            }
        }

        // Removes the additional axis from the robot.
        private void DeleteAdditionalAxis()
        {
            // T is removed first when installed, otherwise S; the same choice gives axis number 2
            // or 1 for the controller call.
            string axisName = (m_tAxisInstalled ? "T" : "S");
            if (Utils.AskYesNo(string.Format(CCaptions.GetCaption(3330), axisName)) == DialogResult.No) {
                return;
            }

            int axis = ((!m_tAxisInstalled) ? 1 : 2);
            int iErrNum = AppMain.Controller.SpelIF.SpelRemAdditionalSTAxis(m_robotNumber, axis);
            // On a nonzero error the controller message is shown and nothing else changes; on
            // success the same restart and reselect steps as after adding follow.
            if (iErrNum != 0) {
                Utils.MsgBox(AppMain.Controller.MakeErrMsg(iErrNum), MessageBoxIcon.Error);
            } else {
                AppMain.RobotManager.Close(null, true);
                AppMain.RestartController(false, true);

                m_restartController = false;
                LoadRobotTree();

                var treeNode = treeController.Nodes["SPELController"].Nodes["Robots"].Nodes["Robot" + m_robotNumber].Nodes["RobotAdditionalAxes"];

                m_robotNumber = 0;
                treeController.SelectedNode = treeNode;

                ((Control)this.btnAdd).Enabled = (!m_sAxisInstalled || !m_tAxisInstalled);
                ((Control)this.btnDelete).Enabled = (m_sAxisInstalled || m_tAxisInstalled);

                var currPrj = AppMain.Project;
                if (currPrj.IsOpen) {
                    currPrj.ReloadPointFiles();
                }
            }
        }

        /// <summary>
        /// Fills the Bits value list of the remote input grid with the bits from firstBit to
        /// lastBit that no enabled remote input already uses. valueType 0 lists single bits; any
        /// other value lists 16-bit words that start on a multiple of 16 and end by lastBit, so 0
        /// to 23 gives only "0 - 15". For a word, only its first bit is tested against the used
        /// signals.
        /// </summary>
        private void AddRemoteInListItems(int valueType, int firstBit, int lastBit)
        {
            for (int i = firstBit; i <= lastBit; i++) {
                bool bitUsed = false;
                foreach (ValueType selectedIO in AppMain.Controller.RemoteInputs) {
                    if (((CController.SRemoteSignal)selectedIO).Enabled && ((CController.SRemoteSignal)selectedIO).Bit == i) {
                        bitUsed = true;
                        break;
                    }
                }
                if (bitUsed) {
                    continue;
                }

                string displayText = null;
                if (valueType == 0) {
                    displayText = i.ToString();
                } else if (i % 16 == 0 && (i + 15) <= lastBit) {
                    displayText = string.Format("{0} - {1}", i, (i + 15));
                } else {
                    continue;
                }

                ValueListItem item = new ValueListItem();
                // The display text is also the stored value, so the grid cell holds strings such
                // as "16 - 31".
                item.DataValue = displayText;
                item.DisplayText = displayText;
                this.dgRemoteIn.DisplayLayout.ValueLists["Bits"].ValueListItems.Add(item);
            }
        }

        /// <summary>
        /// Works like the input list but for remote outputs, with three widths: 0 for single bits,
        /// 2 for 16-bit words and 3 for 32-bit words; any other valueType adds nothing. With bits 0
        /// to 63 and type 3 it adds "0 - 31" and "32 - 63".
        /// </summary>
        private void AddRemoteOutListItems(int valueType, int firstBit, int lastBit)
        {
            for (int i = firstBit; i <= lastBit; i++) {
                bool bitUsed = false;
                foreach (ValueType selectedIO in AppMain.Controller.RemoteOutputs) {
                    if (((CController.SRemoteSignal)selectedIO).Enabled && ((CController.SRemoteSignal)selectedIO).Bit == i) {
                        bitUsed = true;
                        break;
                    }
                }
                if (bitUsed) {
                    continue;
                }

                string displayText = null;
                if (valueType == 0) {
                    displayText = i.ToString();
                } else if (valueType == 2) {
                    if (i % 16 == 0 && (i + 15) <= lastBit) {
                        displayText = string.Format("{0} - {1}", i, (i + 15));
                    } else {
                        continue;
                    }
                } else if (valueType == 3) {
                    if (i % 32 == 0 && (i + 31) <= lastBit) {
                        displayText = string.Format("{0} - {1}", i, (i + 31));
                    } else {
                        continue;
                    }
                } else {
                    continue;
                }

                ValueListItem item = new ValueListItem();
                item.DataValue = displayText;
                item.DisplayText = displayText;
                this.dgRemoteOut.DisplayLayout.ValueLists["Bits"].ValueListItems.Add(item);
            }
        }

        // Adds a new remote output to the list
        private void AddRemoteUserOutput()
        {
            // The new output takes the next number, Count + 1, which becomes both the current page
            // and part of its default label, such as UserOutput3 for the third.
            CController.SRemoteUserOutput UserOut = new CController.SRemoteUserOutput();

            int userOutputCount = AppMain.Controller.RemoteUserOutputs.Count;
            m_currPage = userOutputCount + 1;

            UserOut.Exists = true;
            UserOut.Type = CController.ERemoteUserOutputType.Level;
            UserOut.Label = "UserOutput" + m_currPage;
            string conditionString = "";
            UserOut.OnCondition = conditionString;
            UserOut.OffCondition = conditionString;
            UserOut.PulseWidth = 10;
            UserOut.Polarity = CController.ERemoteUserOutputPolarity.ActiveHigh;
            UserOut.RobotNumber = 1;

            AppMain.Controller.RemoteUserOutputs.Add(UserOut);
            // The addition is recorded in m_newRemoteUserOutputAdded before its page and tree node
            // are created; Add and Delete are then disabled.
            m_newRemoteUserOutputAdded = true;

            LoadRemoteUserOutput(m_currPage);

            var nodeCollection = treeController.Nodes["SPELController"].Nodes["RemoteControl"].Nodes["RemoteUserOutputs"].Nodes;

            // The tree key is RemUserOut plus the number, and the caption is formatted with the
            // same number.
            var treeNode = nodeCollection.Add("RemUserOut" + m_currPage, string.Format(CCaptions.GetCaption(3750), m_currPage));

            treeController.SelectedNode = treeNode;

            ((System.Windows.Forms.Control)this.btnAdd).Enabled = false;
            ((System.Windows.Forms.Control)this.btnDelete).Enabled = false;

            DataChanged(this, null);
        }

        // Adds a new Robot to the Robot Folder and initializes it, and creates a point file
        // for it in an open project. Calls LoadRobotTree to update the tree.
        private void AddRobot()
        {
            // A robot can be added when either a standard or a PG robot slot is free; only when
            // both are exhausted is the warning shown.
            if (!AppMain.Controller.CanAddStandardRobot && !AppMain.Controller.CanAddPGRobot) {
                Utils.MsgBox(CCaptions.GetCaption(1937), MessageBoxIcon.Warning);
            } else {
                frmAddRobot frmRobot = new frmAddRobot();
                frmRobot.AppMain = AppMain;

                if (frmRobot.ShowDialog() != DialogResult.Cancel) {
                    // The placeholder label for an empty robot list is hidden once a robot has
                    // been added.
                    m_noRobotLabel.Visible = false;
                    // With exactly one robot the model group box is hidden during the restart and
                    // reload; it is made visible again after the new node is selected.
                    if (AppMain.Robots.Count == 1) {
                        ((Control)this.gboxRobotModel).Visible = false;
                    }

                    AppMain.RobotManager.Close(null, true);
                    AppMain.RestartController(false, true);

                    Utils.SetCursor(Cursors.WaitCursor);

                    m_restartController = false;
                    LoadRobotTree();

                    m_robotNumber = 0;
                    m_driveUnitNumber = 0;
                    // The new robot is taken to be the last one, so its node key is Robot plus the
                    // robot count, such as Robot2 after adding a second robot.
                    var treeNode = treeController.Nodes["SPELController"].Nodes["Robots"].Nodes["Robot" + AppMain.Robots.Count];
                    treeController.SelectedNode = treeNode;
                    ((Control)this.gboxRobotModel).Visible = true;

                    var currPrj = AppMain;
                    if (currPrj.Project.IsOpen) {
                        int robotNumber = currPrj.Robots.Count;
                        bool pointFileExists = false;
                        // A point file is created only when the open project has none for the new
                        // robot number. For robot 2 it is named robot2.pts, marked default and
                        // sent to the controller; then the project file is saved and the project
                        // explorer refreshed.
                        foreach (CPointFile pointFile in AppMain.Project.PointFiles) {
                            if (pointFile.RobotNumber == robotNumber) {
                                pointFileExists = true;
                                break;
                            }
                        }

                        if (!pointFileExists) {
                            CPointFile pts = AppMain.Project.AddPointFile(robotNumber, string.Format("robot{0}{1}", robotNumber, ".pts"), true, true);
                            pts.IsDefault = true;
                            pts.SendToController = true;

                            AppMain.Project.SaveProjectFile();

                            AppMain.MainForm.UpdateProjectExplorer();
                        }
                    }

                    // Records that robots were added and reinitialises force sensing through
                    // InitForceSensingIF.
                    m_robotsAdded = true;
                    InitForceSensingIF();

                    Utils.SetCursor(Cursors.Default);
                }
            }
        }

        // Adds a new security group
        private void AddSecurityGroup()
        {
            // Without the EditSecurity right the call does nothing and shows no message.
            if (AppMain.Security.UserHasRight(EUserRights.EditSecurity, false)) {
                int NewGroupIndex = AppMain.Security.Groups.Count + 1;
                m_currPage = NewGroupIndex;
                // Set a name for the group
                int nameNum = 1;
                string GroupName = "Group" + nameNum;
                // Check name.  If it already exists, then find one that does not.
                if (AppMain.Security.GroupExists(GroupName)) {
                    do {
                        nameNum += 1;
                        GroupName = "Group" + nameNum;
                    } while (AppMain.Security.GroupExists(GroupName));
                }
                // Add the group
                AppMain.Security.AddGroup(-1, GroupName, 0);
                AppMain.Security.Save();

                LoadSecurityGroup(NewGroupIndex);
                var TempNode = treeController.Nodes["Security"].Nodes["SecurityGroups"];
                // The tree key follows the group count while the caption shows the chosen name, so
                // they can differ: with two groups, neither named Group1, the key is Group3 and
                // the caption Group1.
                TempNode = TempNode.Nodes.Add("Group" + NewGroupIndex, GroupName);
                treeController.SelectedNode = TempNode;
            }
        }

        // Adds a new user
        private void AddSecurityUser()
        {
            if (AppMain.Security.UserHasRight(EUserRights.EditSecurity, false)) {
                int newUserIndex = AppMain.Security.Users.Count + 1;
                m_currPage = newUserIndex;
                // Set a name for the user
                int nameNum = 1;
                string username = "User" + nameNum;
                // Check name.  If it already exists, then find one that does not.
                if (AppMain.Security.UserExists(username)) {
                    do {
                        nameNum += 1;
                        username = "User" + nameNum;
                    } while (AppMain.Security.UserExists(username));
                }
                // Add the user
                AppMain.Security.AddUser(-1, username, username, "", 2);
                AppMain.Security.Save();

                LoadSecurityUser(newUserIndex);
                var TempNode = treeController.Nodes["Security"].Nodes["SecurityUsers"];
                // As with groups, the node key follows the user count and the caption the chosen
                // name.
                TempNode = TempNode.Nodes.Add("User" + newUserIndex, username);
                treeController.SelectedNode = TempNode;
            }
        }

        // Lets the user add a camera to the vision system, either one found by a search
        // or a basic default setup with a free IP address.
        private void AddVision()
        {
            var visionSys = AppMain.VisionGuide.Vision;

            Utils.SetCursor(Cursors.WaitCursor);

            // close available vision screens and windows
            AppMain.VisionGuide.Close(false);
            AppMain.RunWindow.Close();

            // m_loading stays true through the whole addition and is cleared on every exit path,
            // including both cancels.
            m_loading = true;
            // A camera is added only when the selected node is the vision root, its general or
            // cameras page, or a camera; otherwise only the Delete button, m_loading and
            // DataChanged below are touched.
            if (treeController.SelectedNode.Name == "Vision" || treeController.SelectedNode.Name == "VisionGeneral" || treeController.SelectedNode.Name == "VisionCameras" || (treeController.SelectedNode.Name.Substring(0, 6) == "Camera")) {
                frmAddCamera frmCameraNew = new frmAddCamera(visionSys.Cameras.Count + 1);

                Utils.SetCursor(Cursors.Default);

                if (frmCameraNew.ShowDialog() == DialogResult.Cancel) {
                    m_loading = false;
                    return;
                }
                string newCameraName = null;
                int i, camNumber = 0;
                bool nameInUse;
                // Picks the lowest free name "Camera N": with Camera 1 and Camera 3 present, the
                // new camera is Camera 2. The camera collection is indexed from 1.
                do {
                    camNumber += 1;
                    newCameraName = string.Format("Camera {0}", camNumber);
                    nameInUse = false;
                    for (i = 1; i <= visionSys.Cameras.Count; i++) {
                        var name = visionSys.Cameras[i].Name;
                        if (!string.IsNullOrEmpty(name) && name == newCameraName) {
                            nameInUse = true;
                            break;
                        }
                    }
                } while (nameInUse);

                jalmeTix.CCamera newCamera;
                if (((RadioButton)frmCameraNew.optSearch).Checked) {
                    frmSearchCameras frmSearch = new frmSearchCameras(AppMain);
                    if (frmSearch.ShowDialog() == DialogResult.Cancel) {
                        m_loading = false;
                        return;
                    }
                    // Store in the collection of cameras in the vision system
                    newCamera = frmSearch.SelectedCamera;
                    // For a found PC vision camera the local camera information is read again, so
                    // ConfigVision can later update its entry.
                    if (newCamera.Type == jalmeTix.ECameraTypes.PCVision) {
                        m_localCameraInfo = AppMain.VisionGuide.Vision.GetAllLocalCameraInfo();
                    }
                } else {
                    newCamera = new jalmeTix.CCamera();
                    // Use a basic default setup

                    newCamera.Vision = visionSys;
                    newCamera.Type = jalmeTix.ECameraTypes.PCVision;
                    // Tries host numbers from 3 upward in a fixed subnet until no camera uses the
                    // address; if every number through 254 is taken, the address for 254 is kept.
                    int ipNumber = 3;
                    string IPAddr;
                    bool ipInUse;
                    do {
                        IPAddr = string.Format("192.168.0.{0}", ipNumber);
                        ipInUse = false;
                        for (i = 1; i <= visionSys.Cameras.Count; i++) {
                            if (visionSys.Cameras[i].IPAddress == IPAddr) {
                                ipInUse = true;
                                break;
                            }
                        }
                        if (!ipInUse) {
                            break;
                        }
                        ipNumber += 1;
                    } while (ipNumber < 255);

                    newCamera.IPAddress = IPAddr;
                    // The default camera is made virtual when ecCore.TrialVersion is set or the
                    // GigE drivers are not installed.
                    if (ecCore.TrialVersion || !visionSys.GigEDriversInstalled) {
                        newCamera.IsVirtual = true;
                    }
                }
                newCamera.Name = newCameraName;
                // The camera is flagged NotCommitted before it joins the collection; its
                // CameraNumber is read only after Add.
                newCamera.NotCommitted = true;
                visionSys.Cameras.Add(newCamera);

                int CamNum = newCamera.CameraNumber;
                m_currPage = CamNum;
                LoadCamera(CamNum);

                var TNode = treeController.Nodes["Vision"].Nodes["VisionCameras"];
                // The node key and caption both use the camera number, and the name text box is
                // filled last.
                TNode = TNode.Nodes.Add("Camera" + CamNum, string.Format(CCaptions.GetCaption(3422), CamNum));
                treeController.SelectedNode = TNode;

                txtName.Text = newCameraName;
            }
            ((Control)this.btnDelete).Enabled = true;
            m_loading = false;
            DataChanged(this, null);
            Utils.SetCursor(Cursors.Default);
        }

        // Configures the current camera and stores a changed IP address.
        private void ConfigVision()
        {
            // Works on the camera of the current page; the vision guide is closed before Configure
            // is called.
            jalmeTix.CCamera camera = AppMain.VisionGuide.Cameras[m_currPage];
            AppMain.VisionGuide.Close(false);
            camera.Configure();

            // Only a changed address is written back: the text box is updated with m_loading held
            // true, the matching local entry of a PC vision camera is updated, and the hardware
            // configuration is saved.
            if (string.Compare(txtCameraIPAddress.Text, camera.IPAddress) != 0) {
                m_loading = true;
                txtCameraIPAddress.Text = camera.IPAddress;
                m_loading = false;

                if (camera.Type == jalmeTix.ECameraTypes.PCVision) {
                    for (int i = 0; i < m_localCameraInfo.Count; i++) {
                        // The entry is copied out, changed and stored back at the same index, and
                        // the search stops at the first matching camera ID.
                        jalmeTix.SLocalCameraInfo cameraInfo = m_localCameraInfo[i];
                        if (cameraInfo.ID == camera.CameraID) {
                            cameraInfo.IPAddress = camera.IPAddress;
                            m_localCameraInfo[i] = cameraInfo;
                            break;
                        }
                    }
                }

                camera.Changed = true;
                AppMain.VisionGuide.Vision.SaveHardwareConfig();
            }

            // The project file of an open project is saved whether or not the address changed.
            var currPrj = AppMain.Project;
            if (currPrj.IsOpen) {
                currPrj.SaveProjectFile();
            }
        }

        // Modifies a selected Robot's settings and reloads its pages.
        private void ChangeRobot()
        {
            // Reuses the add-robot dialog in change mode for the robot of the current page.
            frmAddRobot frmRobot = new frmAddRobot();
            frmRobot.AppMain = AppMain;
            frmRobot.ChangeMode = true;
            frmRobot.RobotNumber = m_robotNumber;

            // After any result other than Cancel the controller is restarted, and m_robot is
            // fetched again by number before the model, configuration, amplifier and calibration
            // pages are reloaded; unlike adding, m_robotNumber is kept and the tree is not
            // rebuilt.
            if (frmRobot.ShowDialog() != DialogResult.Cancel) {
                AppMain.RobotManager.Close(null, true);
                AppMain.RestartController(false, true);

                Utils.SetCursor(Cursors.WaitCursor);

                m_restartController = false;

                m_robot = AppMain.Robots[m_robotNumber];

                LoadRobotModel();
                LoadRobotConfig();
                LoadRobotAmps(false);
                LoadRobotCalibration();

                Utils.SetCursor(Cursors.Default);
            }
        }

        /// <summary>
        /// Sends an editor's condition text to the SPEL parser and returns its result code, or 0
        /// without parsing when the text is empty or blank. The parser returns display lines and
        /// F-lines. Piece i (from 0) of each goes to editor line i + 1.
        /// </summary>
        private int CheckAndFormatCondText(AxProgedit txtEdit)
        {
            string[] dispredLines;
            string[] resultLines;
            // Splitting at either CR or LF makes a CRLF pair yield an empty piece, which
            // RemoveEmptyEntries drops.
            char[] lineDelim = ("\r\n").ToCharArray();
            string checkText = txtEdit.Text;

            if (string.IsNullOrEmpty(checkText)) {
                return 0;
            }
            if (string.IsNullOrEmpty(checkText.Trim())) {
                return 0;
            }
            string fLines = null;
            string lines = null;
            bool condFlag = false;
            int rslt = AppMain.Parser.SpelParser.CheckConditionSyntax(checkText, ref lines, ref fLines, ref condFlag);

            dispredLines = lines.Split(lineDelim, StringSplitOptions.RemoveEmptyEntries);
            resultLines = fLines.Split(lineDelim, StringSplitOptions.RemoveEmptyEntries);
            for (int inIx = 0; inIx < dispredLines.Length; inIx++) {
                txtEdit.SetLine(inIx + 1, dispredLines[inIx]);
                txtEdit.SetFLine(inIx + 1, resultLines[inIx], false);
            }
            return rslt;
        }

        // Procedure to let the user add conveyor encoders.
        private void AddConveyorEncoder()
        {
            // Searches installed PG boards whose type is Encoder or None for the first free
            // channel and claims it. Board and channel numbers are kept 1-based, so the third
            // channel of the first board gives board 1, channel 3. The outer loop stops as soon as
            // BoardNumber is set.
            CController.SPGBoard[] pgBoards = AppMain.Controller.PGBoards;
            int BoardNumber = 0;
            int ChannelNumber = 0;

            for (int boardNum = 0; boardNum < pgBoards.Length && BoardNumber == 0; boardNum++) {
                CController.SPGBoard pgBoard = pgBoards[boardNum];
                if (pgBoard.Installed && (pgBoard.SystemType == CController.EPGSystemType.Encoder || pgBoard.SystemType == CController.EPGSystemType.None)) {
                    for (int channelNum = 0; channelNum < pgBoard.ChannelsUsed.Length; channelNum++) {
                        if (!pgBoard.ChannelsUsed[channelNum]) {
                            // We don't know for sure if the pgBoard was enumerated as an encoder, so claim it here
                            pgBoard.ChannelsUsed[channelNum] = true;
                            pgBoard.SystemType = CController.EPGSystemType.Encoder;

                            BoardNumber = boardNum + 1;
                            ChannelNumber = channelNum + 1;
                            break;
                        }
                    }
                }
            }

            // BoardNumber 0 means no free channel was found, and only an information caption is
            // shown.
            if (BoardNumber == 0) {
                Utils.MsgBox(CCaptions.GetCaption(2304), MessageBoxIcon.Information);
                return;
            }

            Utils.SetCursor(Cursors.WaitCursor);
            // The new encoder takes the next encoder number, Count + 1.
            int pgBoardIndex = AppMain.Controller.ConveyorEncoders.Count + 1;

            int rslt = AppMain.Controller.SpelIF.SpelSetEncoder(pgBoardIndex, BoardNumber, ChannelNumber);

            if (rslt != 0) {
                Utils.SetCursor(Cursors.Default);
                Utils.MsgBox(AppMain.Controller.GetErrorMsg(rslt), MessageBoxIcon.Error);
            } else {
                // On success the channel is marked used in the controller's board array and the
                // encoder is added; the restart is only requested through m_restartController.
                int boardIndex = BoardNumber - 1;
                AppMain.Controller.PGBoards[boardIndex].ChannelsUsed[ChannelNumber - 1] = true;
                AppMain.Controller.PGBoards[boardIndex].SystemType = CController.EPGSystemType.Encoder;

                var enc = new CController.SConveyorEncoder();
                enc.PGBoard = BoardNumber;
                enc.Channel = ChannelNumber;

                AppMain.Controller.ConveyorEncoders.Add(enc);
                m_restartController = true;
                LoadConveyorEncoders();

                Utils.SetCursor(Cursors.Default);
            }
        }

        // Deletes conveyor encoder.
        private void DeleteConveyorEncoder()
        {
            // Only the last encoder, numbered by the row count of the encoder table, is offered
            // for deletion.
            int encoderNum = m_dataTableCnvEncoders.Rows.Count;
            if (Utils.AskYesNo(string.Format(CCaptions.GetCaption(2276), encoderNum)) == DialogResult.No) {
                return;
            }

            // Conveyors are numbered from 1; the first conveyor found using this encoder stops the
            // deletion with an error naming both numbers.
            int convNum = 1;
            int convOrigLen = AppMain.ConveyorTracking.Conveyors.Count;
            while (convNum <= convOrigLen) {
                if (AppMain.ConveyorTracking.Conveyors[convNum].EncoderNumber == encoderNum) {
                    Utils.MsgBox(string.Format(CCaptions.GetCaption(1020), encoderNum, AppMain.ConveyorTracking.Conveyors[convNum].ConveyorNumber), MessageBoxIcon.Error);
                    return;
                }
                convNum += 1;
            }

            Utils.SetCursor(Cursors.WaitCursor);

            int iErrNum = AppMain.Controller.SpelIF.SpelDeleteEncoder(encoderNum);
            if (iErrNum != 0) {
                Utils.SetCursor(Cursors.Default);
                Utils.MsgBox(AppMain.Controller.GetErrorMsg(iErrNum), MessageBoxIcon.Error);
            } else {
                // Encoder numbers are 1-based and the list index is 0-based, so encoder 2 is at
                // index 1. Its board channel is freed and the board type reset to None before the
                // entry is removed.
                int delIndex = encoderNum - 1;
                CController.SConveyorEncoder delEncoder = AppMain.Controller.ConveyorEncoders[delIndex];
                var PGBoardIndex = delEncoder.PGBoard - 1;

                AppMain.Controller.PGBoards[PGBoardIndex].ChannelsUsed[delEncoder.Channel - 1] = false;
                AppMain.Controller.PGBoards[PGBoardIndex].SystemType = CController.EPGSystemType.None;

                AppMain.Controller.ConveyorEncoders.RemoveAt(delIndex);

                m_restartController = true;

                ((Control)this.btnDelete).Enabled = false;
                LoadConveyorEncoders();

                Utils.SetCursor(Cursors.Default);
            }
        }

        // Adds a new drive unit.
        private void AddDriveUnit()
        {
            int iErrNum;

            // The new drive unit is numbered Count + 1, while its default name uses Count, so with
            // one existing unit the new unit 2 is proposed as DU1.
            var DrvUnitNum = AppMain.DriveUnits.Count + 1;
            var frmDriveUnit = new frmAddDriveUnit(AppMain);
            frmDriveUnit.DriveUnitName = string.Format("DU{0}", DrvUnitNum - 1);

            if (frmDriveUnit.ShowDialog() == DialogResult.OK) {
                AppMain.Controller.CreateBackup();
                // The mask sets one bit per amplifier, bits 0 to NumberOfAmps - 1: three
                // amplifiers give 1 + 2 + 4 = 7.
                int DrvUnitMask = 0;
                for (int i = 0; i < frmDriveUnit.NumberOfAmps; i++) {
                    DrvUnitMask = (int)(DrvUnitMask + Math.Pow(2.0, i));
                }
                iErrNum = AppMain.Controller.SpelIF.SpelSetDriveUnit(DrvUnitNum, true, DrvUnitMask);
                if (iErrNum == 0) {
                    AppMain.RobotManager.Close(null, true);
                    AppMain.RestartController(false, true);

                    m_restartController = false;

                    LoadDriveUnitTree();

                    m_driveUnitNumber = 0;

                    treeController.SelectedNode = treeController.Nodes["SPELController"].Nodes["DriveUnits"].Nodes["DriveUnit" + AppMain.DriveUnits.Count];

                    LoadControllerIO();

                    AppMain.IOMonitor.Close(true, true);
                    AppMain.IOLabelEditor.Close();
                } else {
                    Utils.MsgBox(AppMain.Controller.GetErrorMsg(iErrNum), MessageBoxIcon.Error);
                }
            }
        }

        // Deletes a drive unit if it is not being used.
        private void DeleteDriveUnit()
        {
            // Only the last drive unit can be deleted. A joint of any robot (robots numbered from
            // 1) that uses it stops the deletion with a message naming the unit and the robot.
            var drvUnitNum = AppMain.DriveUnits.Count;
            for (int i = 1; i <= AppMain.Robots.Count; i++) {
                for (int j = 0; j < AppMain.Robots[i].Joints.Length; j++) {
                    if (AppMain.Robots[i].Joints[j].DriveUnit == drvUnitNum) {
                        Utils.MsgBox(string.Format(CCaptions.GetCaption(628), AppMain.DriveUnits[drvUnitNum].Name, i));
                        return;
                    }
                }
            }

            if (Utils.AskYesNo(string.Format(CCaptions.GetCaption(845), AppMain.DriveUnits[drvUnitNum].Name)) == DialogResult.No) {
                return;
            }

            Utils.SetCursor(Cursors.WaitCursor);
            AppMain.Controller.CreateBackup();
            Utils.SetCursor(Cursors.Default);

            int drvUnitMask = 0;
            // The unit number is sent with false and a zero mask. On success the same restart and
            // reload steps as after adding follow, without closing the robot manager.
            int iErrNum = AppMain.Controller.SpelIF.SpelSetDriveUnit(drvUnitNum, false, drvUnitMask);
            if (iErrNum == 0) {
                AppMain.RestartController(false, true);

                m_restartController = false;

                LoadDriveUnitTree();

                m_driveUnitNumber = 0;

                treeController.SelectedNode = treeController.Nodes["SPELController"].Nodes["DriveUnits"].Nodes["DriveUnit" + AppMain.DriveUnits.Count];

                LoadControllerIO();

                AppMain.IOMonitor.Close(true, true);
                AppMain.IOLabelEditor.Close();
            } else {
                Utils.MsgBox(AppMain.Controller.GetErrorMsg(iErrNum), MessageBoxIcon.Error);
            }
        }

        // Add a force sensor.
        private void AddForceSensor()
        {
            // A non-null result from AddSensor means a sensor was added; it is the last one, so
            // the sensor count becomes the current page and the node number.
            if (!(AppMain.LegacyForceSensing.AddSensor() == null)) {
                int totalSensors = AppMain.LegacyForceSensing.Sensors.Count;
                m_currPage = totalSensors;

                LoadForceSensor(totalSensors);

                var tempNode = treeController.Nodes["SPELController"].Nodes["ForceSensing"].Nodes["LegacyForceSensing"];
                tempNode = tempNode.Nodes.Add("ForceSensor" + m_currPage, string.Format(CCaptions.GetCaption(3495), m_currPage));
                treeController.SelectedNode = tempNode;

                ((Control)this.btnAdd).Enabled = false;
                ((Control)this.btnDelete).Enabled = false;

                // Add and Delete stay disabled, m_newForceSensorAdded records the addition, and
                // the main form's force menu is updated.
                m_newForceSensorAdded = true;

                AppMain.MainForm.UpdateForceMenu();
                DataChanged(this, null);
            }
        }

        // Deletes the current force sensor.
        private void DeleteForceSensor()
        {
            // Acts on the sensor of the current page after a Yes; its tree node is removed before
            // the sensor itself.
            int thisSensor = m_currPage;
            if (Utils.AskYesNo(string.Format(CCaptions.GetCaption(2748), thisSensor)) != DialogResult.No) {
                var tempNode = treeController.Nodes["SPELController"].Nodes["ForceSensing"].Nodes["LegacyForceSensing"].Nodes["ForceSensor" + m_currPage];
                tempNode.Parent.Nodes.RemoveAt(tempNode.Index);

                // After the deletion, the sensor group box is hidden and the placeholder shown
                // when no sensor is left; Add is re-enabled, and Delete only while sensors remain.
                AppMain.LegacyForceSensing.DeleteSensor(thisSensor);

                ((Control)this.gboxForceSensor).Visible = AppMain.LegacyForceSensing.Sensors.Count > 0;
                ((Control)this.m_noForceSensorsLabel).Visible = !((Control)this.gboxForceSensor).Visible;

                ((Control)this.btnAdd).Enabled = true;
                ((Control)this.btnDelete).Enabled = AppMain.LegacyForceSensing.Sensors.Count > 0;

                AppMain.MainForm.UpdateForceMenu();
            }
        }

        // Add a part feeder.
        private void AddPartFeeder()
        {
            // A default part feeder is appended, so the list count becomes its number, the current
            // page and the tree node number.
            var pfind = new CController.SPartFeeder();
            AppMain.Controller.PartFeeders.Add(pfind);

            int pfCount = AppMain.Controller.PartFeeders.Count;
            m_currPage = pfCount;

            LoadPartFeeder(pfCount);

            var tempNode = treeController.Nodes["SPELController"].Nodes["PartFeeders"];
            tempNode = tempNode.Nodes.Add("PartFeeder" + m_currPage, string.Format(CCaptions.GetCaption(5706), m_currPage));
            treeController.SelectedNode = tempNode;

            ((Control)this.btnAdd).Enabled = false;
            ((Control)this.btnDelete).Enabled = false;

            DataChanged(this, null);
        }

        // Deletes the current part feeder.
        private void DeletePartFeeder()
        {
            int thisfind = m_currPage;
            if (Utils.AskYesNo(string.Format(CCaptions.GetCaption(5707), thisfind)) != DialogResult.No) {
                var tempNode = treeController.Nodes["SPELController"].Nodes["PartFeeders"].Nodes["PartFeeder" + m_currPage];
                tempNode.Parent.Nodes.RemoveAt(tempNode.Index);

                // Part feeders are numbered from 1 in the tree but stored in a 0-based list, so
                // feeder 2 is removed at index 1.
                AppMain.Controller.PartFeeders.RemoveAt(thisfind - 1);

                ((Control)this.gboxPartFeeder).Visible = AppMain.Controller.PartFeeders.Count > 0;
                ((Control)this.m_noFeedersLabel).Visible = !((Control)this.gboxPartFeeder).Visible;

                ((Control)this.btnAdd).Enabled = true;
                ((Control)this.btnDelete).Enabled = AppMain.Controller.PartFeeders.Count > 0;
            }
        }

        // Configures the current part feeder.
        private void ConfigPartFeeder()
        {
            // The feeder of the current page is read at index m_currPage - 1 and passed to the
            // configuration dialog; after OK its address, mask and port are copied into the text
            // boxes.
            var pfind = AppMain.Controller.PartFeeders[m_currPage - 1];

            var configForm = new frmConfigPartFeeder(AppMain, pfind);
            if (configForm.ShowDialog() == DialogResult.OK) {
                ((Control)this.txtPFIPAddress).Text = pfind.IPAddress;
                ((Control)this.txtPFIPMask).Text = pfind.IPMask;
                ((Control)this.txtPFPort).Text = pfind.PortNumber.ToString();
            }
        }

    }
}

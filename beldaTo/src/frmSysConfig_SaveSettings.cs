/*
 * Reads the system configuration form's controls, checks them, and saves fieldbus slave, FLnet,
 * force sensor, part feeder, PG robot and remote I/O settings. Most savers read the current
 * settings struct from AppMain.Controller, overwrite only the fields the form edits, and write the
 * struct back. Every saver returns true on success and false after a problem; most failure paths
 * show a message box first. On success, several savers set m_restartController, and some also set
 * m_closeIO.
 */
using beldaNor;
using ERSimulator7;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Data;
using System.IO;
using System.Resources;
using System.Windows.Forms;


namespace beldaTo
{
    partial class frmSysConfig
    {
        /// <summary>
        /// Validates the byte counts, then writes the settings for the slave type held in
        /// m_fbusSlaveType. The Enable values used here are 0 for None, 1 for ModbusRTU and 2 for
        /// ModbusTCP.
        /// </summary>
        bool SaveFbusSlave()
        {
            int result;
            int inputBytes;
            int outputBytes;

            // A hidden combo leaves its count at 0, so slave types that hide the byte controls
            // send zero lengths. A visible combo is read with int.Parse, which throws if its text
            // is not a number.
            inputBytes = 0;
            outputBytes = 0;
            if (cmbFbusSlaveInputBytes.Visible)
                inputBytes = int.Parse(cmbFbusSlaveInputBytes.Text);
            if (cmbFbusSlaveOutputBytes.Visible)
                outputBytes = int.Parse(cmbFbusSlaveOutputBytes.Text);
            // Only one all-zero case is rejected, and only when both combos are shown: input 0
            // with output 16 passes, but 0 with 0 stops the save before anything is written.
            if (cmbFbusSlaveInputBytes.Visible && cmbFbusSlaveOutputBytes.Visible)
            {
                if (inputBytes == 0 && outputBytes == 0)
                {
                    Utils.MsgBox(CCaptions.GetCaption(263), MessageBoxIcon.Hand);
                    return false;
                }
            }
            // Each case first fills its struct from the controller, so any field the form does not
            // set keeps the controller's current value when the struct is written back.
            switch (m_fbusSlaveType)
            {
                case CController.EFbusSlaveType.None:
                    {
                        CController controller = AppMain.Controller;
                        // A controller without RC71 support gets no write for None, and result
                        // stays 0. With RC71 support, Modbus is switched off by writing Enable =
                        // 0.
                        if (!(controller.SupportedVersions.RC71))
                        {
                            result = 0;
                        }
                        else
                        {
                            CController.SModbusInfo modbusinfo = default(CController.SModbusInfo);
                            controller.GetModbusInfo(ref modbusinfo);
                            modbusinfo.Enable = 0;
                            result = AppMain.Controller.SetModbusInfo(modbusinfo);
                        }
                        break;
                    }
                case CController.EFbusSlaveType.ProfibusDP:
                    {
                        CController.SFbusProfibusInfo profibusinfo = default(CController.SFbusProfibusInfo);
                        AppMain.Controller.GetProfibusInfo(ref profibusinfo);
                        // The slave address comes from the form only on a TorVT controller; on
                        // other controllers the address read back from the controller is kept.
                        if (AppMain.Controller.ControllerType == CController.EControllerType.TorVT)
                        {
                            profibusinfo.Address = cmbFbusSlaveID.SelectedIndex;
                        }
                        profibusinfo.InputLength = inputBytes;
                        profibusinfo.OutputLength = outputBytes;
                        // Byte access is sent as 1 and the other option as 2.
                        profibusinfo.AccessType = optAccessTypeByte.Checked ? 0x1 : 0x2;
                        result = AppMain.Controller.SetProfibusInfo(ref profibusinfo);
                        break;
                    }
                case CController.EFbusSlaveType.ModbusRTU:
                    {
                        CController.SModbusInfo modbusinfo = default(CController.SModbusInfo);
                        AppMain.Controller.GetModbusInfo(ref modbusinfo);
                        modbusinfo.Enable = 1;
                        modbusinfo.CommListenPort = ushort.Parse(cmbDAPMode.Text);
                        // This check runs after the struct has been read but before any write, so
                        // an empty idle time sends nothing. The ushort.Parse calls throw on
                        // non-numeric text or on values above 65535.
                        if (string.IsNullOrEmpty(txtFbusSlaveIdleTime.Text))
                        {
                            Utils.MsgBox(CCaptions.GetCaption(3116));
                            return false;
                        }
                        modbusinfo.CommExpandTimeout = ushort.Parse(txtFbusSlaveIdleTime.Text);
                        modbusinfo.SlaveAddress = short.Parse(cmbFbusSlaveID.Text);
                        result = AppMain.Controller.SetModbusInfo(modbusinfo);
                        break;
                    }
                case CController.EFbusSlaveType.ModbusTCP:
                    {
                        CController.SModbusInfo modbusinfo = default(CController.SModbusInfo);
                        AppMain.Controller.GetModbusInfo(ref modbusinfo);
                        modbusinfo.Enable = 2;
                        // TryParse rejects non-numeric text and values outside 0 to 65535, such as
                        // "70000", and the user sees a message instead of an exception.
                        if (ushort.TryParse(txtFbusSlavePort.Text, out ushort tmpport))
                        {
                            modbusinfo.TcpPort = tmpport;
                            result = AppMain.Controller.SetModbusInfo(modbusinfo);
                        }
                        else
                        {
                            Utils.MsgBox(CCaptions.GetCaption(3898));
                            return false;
                        }
                        break;
                    }
                case CController.EFbusSlaveType.DeviceNet:
                    {
                        CController.SFbusDeviceNetInfo devicenetinfo = default(CController.SFbusDeviceNetInfo);
                        AppMain.Controller.GetDeviceNetInfo(ref devicenetinfo);
                        if (AppMain.Controller.ControllerType == CController.EControllerType.TorVT)
                        {
                            // The address and baud rate are combo indexes used directly, so the
                            // first list entry maps to 0.
                            devicenetinfo.Address = cmbFbusSlaveID.SelectedIndex;
                            devicenetinfo.BaudRate = cmbFbusSlaveBaud.SelectedIndex;
                        }
                        devicenetinfo.InputBytes = inputBytes;
                        devicenetinfo.OutputBytes = outputBytes;
                        result = AppMain.Controller.SetDeviceNetInfo(ref devicenetinfo);
                        break;
                    }
                case CController.EFbusSlaveType.CCLink:
                    {
                        CController.SFbusCCLinkInfo cclinkinfo = default(CController.SFbusCCLinkInfo);
                        AppMain.Controller.GetCCLinkInfo(ref cclinkinfo);
                        cclinkinfo.InputBytes = inputBytes;
                        cclinkinfo.OutputBytes = outputBytes;
                        if (AppMain.Controller.ControllerType == CController.EControllerType.TorVT)
                        {
                            // CC-Link addresses are offset by one: list index 0 is sent as address
                            // 1, unlike the ProfibusDP and DeviceNet cases, which use the index
                            // itself.
                            cclinkinfo.Address = cmbFbusSlaveID.SelectedIndex + 1;
                            cclinkinfo.BaudRate = cmbFbusSlaveBaud.SelectedIndex;
                        }
                        result = AppMain.Controller.SetCCLinkInfo(ref cclinkinfo);
                        break;
                    }
                case CController.EFbusSlaveType.EthernetIP:
                    {
                        CController.SFbusEnetIPInfo enetipinfo = default(CController.SFbusEnetIPInfo);
                        AppMain.Controller.GetEnetIPInfo(ref enetipinfo);
                        enetipinfo.InputBytes = inputBytes;
                        enetipinfo.OutputBytes = outputBytes;
                        result = AppMain.Controller.SetEnetIPInfo(enetipinfo);
                        break;
                    }
                case CController.EFbusSlaveType.Profinet:
                    {
                        CController.SProfinetInfo info = default(CController.SProfinetInfo);
                        AppMain.Controller.GetProfinetInfo(ref info);
                        info.StationName = txtStationName.Text;
                       // Index 0 maps to DAP mode 1, and any other index maps to 2.
                       info.DAPMode = (cmbDAPMode.SelectedIndex != 0) ? 0x2 : 0x1;
                        info.InputBytes = inputBytes;
                        info.OutputBytes = outputBytes;
                        result = AppMain.Controller.SetProfinetInfo(info);
                        break;
                    }
                case CController.EFbusSlaveType.EtherCAT:
                    {
                        CController.SFbusEtherCATInfo etherCatInfo = default(CController.SFbusEtherCATInfo);
                        AppMain.Controller.GetEtherCATInfo(ref etherCatInfo);
                        etherCatInfo.InputBytes = inputBytes;
                        etherCatInfo.OutputBytes = outputBytes;
                        result = AppMain.Controller.SetEtherCATInfo(etherCatInfo);
                        break;
                    }
                // FLnet writes nothing here and leaves result at 0. Its settings are written
                // through SaveFLnetIO and SaveFLnetNetwork instead.
                case CController.EFbusSlaveType.FLnet:
                default:
                    {
                        result = 0;
                        break;
                    }
            }
            // A nonzero code from the controller is turned into text by MakeErrMsg. The restart
            // and close-I/O flags are then left untouched.
            if (result != 0)
            {
                Utils.MsgBox(AppMain.Controller.MakeErrMsg(result), MessageBoxIcon.Hand);
                return false;
            }
            m_restartController = true;
            m_closeIO = true;
            return true;
        }

        /// <summary>
        /// Expects the grid's DataTable to hold at least four rows in a fixed order: Area1 input,
        /// Area1 output, Area2 input, Area2 output. The Words cells are cast straight to int. The
        /// StartAddress cells are strings that are parsed.
        /// </summary>
        bool SaveFLnetIO()
        {
            DataTable tbl = (DataTable)dgFLnetIOConfig.DataSource;
            int err;

            // bresult gathers parse failures, so all four addresses are tried before one combined
            // message is shown.
            bool bresult = true;
            var rowArea2OutputStart = tbl.Rows[3];
            var rowArea2InputStart = tbl.Rows[2];
            var rowArea1OutputStart = tbl.Rows[1];
            var rowArea1InputStart = tbl.Rows[0];
            // The struct is created fresh, not read from the controller, so any field not set
            // below is sent with its default value.
            var flnetioinfos = new CController.SFbusFLnetInfo ();
            flnetioinfos.Area1InputWords = (int)rowArea1InputStart["Words"];
            if (!Int32.TryParse((string)rowArea1InputStart["StartAddress"], out flnetioinfos.Area1InputStartAddress))
            {
                bresult = false;
            }
            flnetioinfos.Area1OutputWords = (int)rowArea1OutputStart["Words"];
            if (!Int32.TryParse((string)rowArea1OutputStart["StartAddress"], out flnetioinfos.Area1OutputStartAddress))
            {
                bresult = false;
            }
            flnetioinfos.Area2InputWords = (int)rowArea2InputStart["Words"];
            if (!Int32.TryParse((string)rowArea2InputStart["StartAddress"], out flnetioinfos.Area2InputStartAddress))
            {
                bresult = false;
            }
            flnetioinfos.Area2OutputWords = (int)rowArea2OutputStart["Words"];
            // This test joins the last parse with bresult, so a failure on any of the four rows
            // ends up here and blocks the write.
            if (!Int32.TryParse((string)rowArea2OutputStart["StartAddress"], out flnetioinfos.Area2OutputStartAddress) || !bresult)
            {
                Utils.MsgBox(CCaptions.GetCaption(3083), MessageBoxIcon.Hand);
                return false;
            }
            err = AppMain.Controller.SetFLnetInfo(flnetioinfos);
            if (err != 0 )
            {
                Utils.MsgBox(AppMain.Controller.MakeErrMsg(err), MessageBoxIcon.Hand);
                return false;
            };
            return true;
        }

        /// <summary>
        /// Writes the FLnet node's IP address, node name and timing values.
        /// </summary>
        bool SaveFLnetNetwork()
        {
            int err;
            bool bresult = true;
            CController.SFbusFLnetInfo fLnetNetworkSettings = new CController.SFbusFLnetInfo();

            // CheckIPAddress returns 0 for an address it accepts. Only then are the fields filled
            // from the text boxes.
            if (Utils.CheckIPAddress(txtFLnetIPAddress.Text) == 0)
            {
                fLnetNetworkSettings.IPAddress = txtFLnetIPAddress.Text;
                fLnetNetworkSettings.NodeName = txtFLnetNodeName.Text;
                // The token watchdog result is held in bresult, so both timing fields are parsed
                // before the single message is shown.
                if (!Int32.TryParse(txtFLnetTokenWdogTime.Text, out fLnetNetworkSettings.TokenWatchdogTime)) {
                    bresult = false;

                };
                if (!Int32.TryParse(txtFLnetMinFrameInterval.Text, out fLnetNetworkSettings.MinimumFrameIntervalTime) || !bresult)
                {
                    Utils.MsgBox(CCaptions.GetCaption(3083), MessageBoxIcon.Hand);
                    return false;
                }
            }
            err = AppMain.Controller.SetFLnetInfo(fLnetNetworkSettings);
            if (err != 0) 
            {
                Utils.MsgBox(AppMain.Controller.MakeErrMsg(err), MessageBoxIcon.Hand);
                return false;
            }
                return true;
        }
        /// <summary>
        /// page indexes AppMain.LegacyForceSensing directly. Both required fields are checked
        /// before anything is changed.
        /// </summary>
        bool SaveForceSensor(int page)
        {
            CLegacyForceSensor sensor;
            string msg = null;

            // Both checks run, so when both fields are empty the calibration-file message is the
            // one shown.
            if (String.IsNullOrEmpty(txtNIDAQDevice.Text)) msg = CCaptions.GetCaption(2749);
            if (String.IsNullOrEmpty(txtATICalFile.Text)) msg = CCaptions.GetCaption(2750);

            if (msg != null)
            {
                Utils.MsgBox(msg, MessageBoxIcon.Asterisk);
                return false;
            }

            sensor = AppMain.LegacyForceSensing[page];
            sensor.NIDAQDevice = txtNIDAQDevice.Text;
            // The calibration file is taken from the text box's Tag, not from its visible text.
            sensor.CalFile = (string)(txtATICalFile.Tag);
            // Index 0 in either units combo stores an empty string instead of the combo's text.
            if (cmbForceUnits.SelectedIndex > 0) sensor.ForceUnits = cmbForceUnits.Text;
            else sensor.ForceUnits = "";
            if (cmbTorqueUnits.SelectedIndex > 0) sensor.TorqueUnits = cmbTorqueUnits.Text;
            else sensor.TorqueUnits = "";

            // Save persists the whole sensor collection, not just this page's sensor. The display
            // is refreshed only when the save succeeds.
            bool result = AppMain.LegacyForceSensing.Save();
            // Refresh display
            if (result)
            {
                // The reload uses m_currPage, not the page argument.
                LoadForceSensor(m_currPage);

                // Adding stays enabled only while the sensor count is below MaxSensors.
                btnAdd.Enabled = AppMain.LegacyForceSensing.Sensors.Count < AppMain.LegacyForceSensing.MaxSensors;
                btnDelete.Enabled = true;

                m_newForceSensorAdded = false;
            }
            return result;
        }

        /// <summary>
        /// page is 1-based: PartFeeders is indexed with page - 1, while SetPartFeederInfo receives
        /// page itself. For example, page 1 edits element 0.
        /// </summary>
        bool SavePartFeeder(int page)
        {
            int result;

            result = Utils.CheckIPAddress(txtPFIPAddress.Text);
            // An IP address that fails the check jumps to err, and the code from CheckIPAddress is
            // shown through GetErrorMsg.
            if (result != 0)
                goto err;
            // A port that fails to parse has its own message and returns here without going
            // through err.
            if (!int.TryParse(txtPFPort.Text, out int tmpport))
            {
                Utils.MsgBox(CCaptions.GetCaption(5688));
                return false;
            }
            var partfeeder = AppMain.Controller.PartFeeders[page - 1];
            partfeeder.Enabled = chkPFEnabled.Checked;
            // The selected list item's Value is cast to the part feeder model enum.
            partfeeder.Model = (CController.EPartFeederModel)((SListItem)cmbPFModel.SelectedItem).Value;
            partfeeder.Name = txtPFName.Text;
            partfeeder.IPAddress = txtPFIPAddress.Text;
            partfeeder.IPMask = txtPFIPMask.Text;
            partfeeder.PortNumber = tmpport;
            partfeeder.BacklightInstalled = chkPFBacklight.Checked;
            partfeeder.HopperInstalled = chkPFHopper.Checked;
            partfeeder.Description = txtPFDesc.Text;
            result = AppMain.Controller.SetPartFeederInfo(page, partfeeder);
            if (result != 0)
                    goto err;
            // The Test button follows the feeder's enabled state once the controller has accepted
            // the settings.
            btnTest.Enabled = partfeeder.Enabled;
            return true;
        // This is the shared exit for IP check failures and controller write failures. It formats
        // the code with GetErrorMsg.
        err:
            Utils.MsgBox(AppMain.Controller.GetErrorMsg(result), MessageBoxIcon.Hand);
            return false;
        }

        /// <summary>
        /// Each value is checked before it is stored. The first failed check returns false, and
        /// WritePGParams is never reached.
        /// </summary>
        bool SavePGParams()
        {
            int tmpint = 0;

            m_robot.PGParams.UserModelName = txtPGUserModelName.Text;

            // tmpint is reused for every field: each check fills it by ref, and the value is
            // copied into PGParams before the next check.
            if (!CPGRobot.CheckPropIntValue(txtPGModelVersion.Text, 0, 65535, 3370, false, ref tmpint)) 
                return false;
            m_robot.PGParams.ModelVersion = tmpint;

            if (!CPGRobot.CheckPropIntValue(txtPGHomeAccel.Text, 1, 100, 3369, false, ref tmpint)) 
                return false;
            m_robot.PGParams.HomeAccel = tmpint;

            if (!CPGRobot.CheckPropIntValue(txtPGHomeSpeed.Text, 1, 100, 3369, false, ref tmpint)) 
                return false;
            m_robot.PGParams.HomeSpeed = tmpint;

            if (!CPGRobot.CheckPropIntValue(txtPGMcalAccel.Text, 1, 100, 3369, false, ref tmpint)) 
                return false;
            m_robot.PGParams.McalAccel = tmpint;

            if (!CPGRobot.CheckPropIntValue(txtPGMcalSpeed.Text, 1, 100, 3369, false, ref tmpint)) 
                return false;
            m_robot.PGParams.McalSpeed = tmpint;

            // On success the robot model is reloaded and a controller restart is flagged. Any
            // other result returns false without a message from this method.
            if (CPGRobot.WritePGParams(m_robot, false) == CConsts.NO_ERROR)
            {
                LoadRobotModel();
                m_restartController = true;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Saves the PG parameters to a .pgp file chosen by the user, with a general section
        /// followed by one "JointN/" section for each joint that is written.
        /// </summary>
        bool SavePGParamsToFile()
        {
            CWBCommon common;
            CMySaveFileDialog dlg;
            string path;
            string section;
            int jointCount;
            string fileName;
            int idx;
            CPGRobot.SPGParams pgparams;
            CRobot.SJoint[] joints;
            CPGRobot.SPGJointParams pgjointparams;

            dlg = new CMySaveFileDialog();
            path = ecCore.AppConfigPath;
            // If the configuration folder does not exist, the dialog falls back to an empty
            // initial directory.
            if (!Directory.Exists(path)) path = "";
            dlg.Filter = CCaptions.GetCaption(3331) + " (*.pgp)|*.pgp";
            dlg.InitialDirectory = path;
            dlg.Title = CCaptions.GetCaption(2496);
            dlg.FileName = m_robot.Model + ".pgp";
            // The method returns true on every path, including a cancelled dialog or a file that
            // fails to open.
            if (DialogResult.OK == dlg.ShowDialog())
            {
                fileName = dlg.FileName;
                common = new CWBCommon();
                if (common.EnvOpenFile(fileName))
                {
                    pgparams = m_robot.PGParams;
                    jointCount = 0;
                    common.EnvSetValue("UserModelName", pgparams.UserModelName);
                    common.EnvSetValue("ModelVersion", (int)pgparams.ModelVersion);
                    common.EnvSetValue("HomeSpeed", (int)pgparams.HomeSpeed);
                    common.EnvSetValue("HomeAccel", (int)pgparams.HomeAccel);
                    common.EnvSetValue("McalSpeed", (int)pgparams.McalSpeed);
                    common.EnvSetValue("McalAccel", (int)pgparams.McalAccel);
                    // NumOfJoints is first written as 0 and is overwritten at the end with the
                    // number of joints actually written.
                    common.EnvSetValue("NumOfJoints", 0);
                    for (idx = 0, joints = m_robot.Joints; idx < joints.Length; ++idx)
                    {
                        // Writing stops at the first joint whose PGBoard is below 1. For example,
                        // boards 1, 1, 0, 1 give two joint sections and NumOfJoints = 2.
                        if (joints[idx].PGBoard < 1) break;
                        // Sections are numbered from 1, so array index 0 writes keys such as
                        // "Joint1/MaxSpeed".
                        section = "Joint" + Convert.ToString(idx + 1) + "/";
                        ++jointCount;
                        pgjointparams = m_robot.Joints[idx].PGParams;
                        common.EnvSetValue(section + "AlarmLogic", (int)pgjointparams.AlarmLogic);
                        common.EnvSetValue(section + "CalDirection", (int)pgjointparams.CalDirection);
                        common.EnvSetValue(section + "CalJogDelay", (int)pgjointparams.CalJogDelay);
                        common.EnvSetValue(section + "CalLimitDelay", (int)pgjointparams.CalLimitDelay);
                        common.EnvSetValue(section + "CalOrgDetectSpeed", (int)pgjointparams.CalOrgDetectSpeed);
                        common.EnvSetValue(section + "CalScanDelay", (int)pgjointparams.CalScanDelay);
                        common.EnvSetValue(section + "CalType", (int)pgjointparams.CalType);
                        common.EnvSetValue(section + "ContinuousMotion", (int)pgjointparams.ContinuousMotion);
                        common.EnvSetValue(section + "DefHordrStep", (int)pgjointparams.DefHordrStep);
                        common.EnvSetValue(section + "DefMaxRange", (int)pgjointparams.DefMaxRange);
                        common.EnvSetValue(section + "DefMcordrStep", (int)pgjointparams.DefMcordrStep);
                        common.EnvSetValue(section + "DefMinRange", (int)pgjointparams.DefMinRange);
                        common.EnvSetValue(section + "InitialPulseWidth", (int)pgjointparams.InitPulseWidth);
                        common.EnvSetValue(section + "LimitStopMode", (int)pgjointparams.LimitStopMode);
                        common.EnvSetValue(section + "MarginPulses", (int)pgjointparams.MarginPulses);
                        common.EnvSetValue(section + "MaxAccel", (int)pgjointparams.MaxAccel);
                        common.EnvSetValue(section + "MaxDecel", (int)pgjointparams.MaxDecel);
                        common.EnvSetValue(section + "MaxSpeed", (int)pgjointparams.MaxSpeed);
                        common.EnvSetValue(section + "MotorType", (int)pgjointparams.MotorType);
                        common.EnvSetValue(section + "PhysLogDirection", (int)pgjointparams.PhysLogDirection);
                        common.EnvSetValue(section + "PulseOutput", (int)pgjointparams.PulseOutput);
                        // The two ratios are written as doubles. Every other joint value is
                        // written as an int, except ZJoint, which is a boolean.
                        common.EnvSetValue(section + "RatioJoint", (double)pgjointparams.RatioJoint);
                        common.EnvSetValue(section + "RatioPulses", (double)pgjointparams.RatioPulses);
                        common.EnvSetValue(section + "RelativeMotion", (int)pgjointparams.RelativeMotion);
                        common.EnvSetValue(section + "SCurve", (int)pgjointparams.SCurve);
                        common.EnvSetValue(section + "ZJoint", pgjointparams.ZJoint);
                    }
                    common.EnvSetValue("NumOfJoints", jointCount);
                    // The data is flushed before the file is closed.
                    common.EnvFlushFile();
                    common.EnvCloseFile();
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the current Profinet settings and changes only DAPMode. A failed read or a failed
        /// write both go to err.
        /// </summary>
        bool SaveProfinet()
        {
            int err;

            CController.SProfinetInfo info = default(CController.SProfinetInfo);
            err = AppMain.Controller.GetProfinetInfo(ref info);
            if (err == CConsts.NO_ERROR)
            {
                // The mode is the combo index plus one, so index 0 gives 1 and index 1 gives 2.
                info.DAPMode = cmbDAPMode.SelectedIndex + 1;
                err = AppMain.Controller.SetProfinetInfo(info);
                if (err != CConsts.NO_ERROR)
                    goto err;
            }
            else
                goto err;
            m_restartController = true;
            return true;
        // Unlike the other savers, this error uses GetErrorMsg with an OK button and a warning
        // icon.
        err:
            Utils.MsgBox(AppMain.Controller.GetErrorMsg(err), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }
        /// <summary>
        /// The controller saves the remote input assignments itself. This method only reports the
        /// result and, on success, flags a restart and I/O close.
        /// </summary>
        bool SaveRemoteControlInputs()
        {
            int err = AppMain.Controller.SaveRemoteInputs();
            if (err == CConsts.NO_ERROR)
            {
                m_restartController = true;
                m_closeIO = true;
            }
            else
            {
                Utils.MsgBox(AppMain.Controller.MakeErrMsg(err));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Works the same way as SaveRemoteControlInputs, but for remote outputs. A failure shows
        /// MakeErrMsg's text and leaves both flags unchanged.
        /// </summary>
        bool SaveRemoteControlOutputs()
        {
            int err = AppMain.Controller.SaveRemoteOutputs();
            if (err == CConsts.NO_ERROR)
            {
                m_restartController = true;
                m_closeIO = true;
            }
            else
            {
                Utils.MsgBox(AppMain.Controller.MakeErrMsg(err));
                return false;
            }
            return true;
        }
    }
}

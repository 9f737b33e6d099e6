/*
 * Handles edits on the system configuration form. Joint grid choices are validated and written
 * into the robot's PGParams, camera type, model and ID choices are written into
 * AppMain.VisionGuide.Cameras[m_currPage], and password dialogs set form fields. Most handlers end
 * by calling DataChanged, which the joint grid handlers skip once m_dataChanged is set. The camera
 * combo boxes drive one another: a type change writes camera.Type first, then filling a list and
 * setting its SelectedIndex raises the ID or model handler, and for PC Vision a model change
 * rebuilds the ID list, whose selection fills the IP address. The paired fieldbus combos use
 * IgnoreSelectionChange and m_loading to mirror each other without looping.
 */
namespace beldaTo
{
    using AxPropGrid70;
    using beldaNor;
    using jalmeTix;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Win.UltraWinToolbars;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.IO.Ports;
    using System.Linq;
    using System.Management;
    using System.Net;
    using System.Runtime.InteropServices.ComTypes;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    internal partial class frmSysConfig : Form
    {
        /// <summary>
        /// Checks a value the user picked or typed in the joint property grid and, if it is
        /// accepted, stores it at once in the PGParams of the joint being shown. The row's PropCode
        /// minus one selects the field. Choice rows convert the picked text through GetChoiceValue,
        /// and numeric rows go through CheckPropIntValue or CheckPropDblValue with a lower and
        /// upper bound. A failed check sets e.choiceOK to false and leaves PGParams unchanged for
        /// that row.
        /// </summary>
        private void dgJoint_VerifyChoice(object sender, _DPropGridEvents_VerifyChoiceEvent e)
        {
            // m_jointNumber counts from one while Joints counts from zero, so joint 1 reads
            // Joints[0] and joint 6 reads Joints[5].
            int jointNumber = this.m_jointNumber;
            int index = jointNumber - 1;
            // The check helpers return the parsed number through these ref variables; they are
            // reset on every call.
            double dblValue = 0.0;
            int intValue = 0;
            // PropCode 1 maps to case 0 (AlarmLogic), PropCode 3 to case 2 (CalJogDelay), and so
            // on up to PropCode 29 for SCurve.
            switch ((this.m_jointProps[e.propNum].PropCode - 1))
            {
                case 0:
                    // Choice rows translate the chosen text through the property's own choice
                    // table and cast the result, so the cast type has to match what that
                    // property's table returns.
                    this.m_robot.Joints[index].PGParams.AlarmLogic = (CPGRobot.EPGAlarmLogic)this.m_jointProps[e.propNum].GetChoiceValue(e.newChoice);
                    break;

                case 1:
                    this.m_robot.Joints[index].PGParams.CalDirection = (CPGRobot.EPGCalDirection)this.m_jointProps[e.propNum].GetChoiceValue(e.newChoice);
                    break;

                case 2:
                    // The three delay rows and the scan delay row are checked against the bounds 0
                    // and 1275 and store the parsed intValue.
                    if (!CPGRobot.CheckPropIntValue(e.newChoice, 0.0, 1275.0, 0xa0f, true, ref intValue))
                    {
                        e.choiceOK = false;
                        break;
                    }
                    this.m_robot.Joints[index].PGParams.CalJogDelay = intValue;
                    break;

                case 3:
                    if (!CPGRobot.CheckPropIntValue(e.newChoice, 0.0, 1275.0, 0xa0d, true, ref intValue))
                    {
                        e.choiceOK = false;
                        break;
                    }
                    this.m_robot.Joints[index].PGParams.CalLimitDelay = intValue;
                    break;

                case 4:
                    // The origin detect speed uses a lower bound of 1 rather than the 0 used for
                    // the delays, and an upper bound of 65535.
                    if (!CPGRobot.CheckPropIntValue(e.newChoice, 1.0, 65535.0, 0xa0c, false, ref intValue))
                    {
                        e.choiceOK = false;
                        break;
                    }
                    this.m_robot.Joints[index].PGParams.CalOrgDetectSpeed = intValue;
                    break;

                case 5:
                    if (!CPGRobot.CheckPropIntValue(e.newChoice, 0.0, 1275.0, 0xa0e, true, ref intValue))
                    {
                        e.choiceOK = false;
                        break;
                    }
                    this.m_robot.Joints[index].PGParams.CalScanDelay = intValue;
                    break;

                case 6:
                    this.m_robot.Joints[index].PGParams.CalType = (int)this.m_jointProps[e.propNum].GetChoiceValue(e.newChoice);
                    break;

                case 7:
                    this.m_robot.Joints[index].PGParams.ClearMcalMotorOff = (bool)this.m_jointProps[e.propNum].GetChoiceValue(e.newChoice);
                    break;

                case 8:
                    this.m_robot.Joints[index].PGParams.ContinuousMotion = (CPGRobot.EPGEnableDisable)this.m_jointProps[e.propNum].GetChoiceValue(e.newChoice);
                    break;

                case 9:
                    // These two rows get a choice list sized by NumOfPGJoints in
                    // dgJoint_ClickEvent. The text is parsed with int.Parse without a range check,
                    // so text that isn't an integer makes int.Parse throw.
                    this.m_robot.Joints[index].PGParams.DefHordrStep = int.Parse(e.newChoice);
                    break;

                case 10:
                    this.m_robot.Joints[index].PGParams.DefMcordrStep = int.Parse(e.newChoice);
                    break;

                case 11:
                    // Both range limits are bounded by the full Int32 span, and the double result
                    // is truncated when stored, so a checked value of 12.7 would be stored as 12.
                    if (!CPGRobot.CheckPropDblValue(e.newChoice, -2147483648.0, 2147483647.0, 0xa12, ref dblValue))
                    {
                        e.choiceOK = false;
                        break;
                    }
                    this.m_robot.Joints[index].PGParams.DefMaxRange = (int)dblValue;
                    break;

                case 12:
                    if (!CPGRobot.CheckPropDblValue(e.newChoice, -2147483648.0, 2147483647.0, 0xa12, ref dblValue))
                    {
                        e.choiceOK = false;
                        break;
                    }
                    this.m_robot.Joints[index].PGParams.DefMinRange = (int)dblValue;
                    break;

                case 13:
                    if (!CPGRobot.CheckPropIntValue(e.newChoice, 1.0, 8388607.0, 0xd27, false, ref intValue))
                    {
                        e.choiceOK = false;
                        break;
                    }
                    // Here the range test uses intValue, but the stored value comes from parsing
                    // e.newChoice again with int.Parse.
                    this.m_robot.Joints[index].PGParams.InitPulseWidth = int.Parse(e.newChoice);
                    break;

                case 14:
                    this.m_robot.Joints[index].PGParams.ZJoint = (bool)this.m_jointProps[e.propNum].GetChoiceValue(e.newChoice);
                    break;

                case 16:
                    this.m_robot.Joints[index].PGParams.LimitStopMode = (CPGRobot.EPGLimitStopMode)this.m_jointProps[e.propNum].GetChoiceValue(e.newChoice);
                    break;

                case 17:
                    if (!CPGRobot.CheckPropIntValue(e.newChoice, 0.0, 65535.0, 0xd28, false, ref intValue))
                    {
                        e.choiceOK = false;
                        break;
                    }
                    this.m_robot.Joints[index].PGParams.MarginPulses = int.Parse(e.newChoice);
                    break;

                case 18:
                    // Acceleration and deceleration share the bounds 200 to 400000000 and keep the
                    // double as it is.
                    if (!CPGRobot.CheckPropDblValue(e.newChoice, 200.0, 400000000.0, 0xd2b, ref dblValue))
                    {
                        e.choiceOK = false;
                        break;
                    }
                    this.m_robot.Joints[index].PGParams.MaxAccel = dblValue;
                    break;

                case 19:
                    if (!CPGRobot.CheckPropDblValue(e.newChoice, 200.0, 400000000.0, 0xd2b, ref dblValue))
                    {
                        e.choiceOK = false;
                        break;
                    }
                    this.m_robot.Joints[index].PGParams.MaxDecel = dblValue;
                    break;

                case 20:
                    // MaxSpeed keeps fractions, with a lower bound of 0.1.
                    if (!CPGRobot.CheckPropDblValue(e.newChoice, 0.1, 6553400.0, 0xa0b, ref dblValue))
                    {
                        e.choiceOK = false;
                        break;
                    }
                    this.m_robot.Joints[index].PGParams.MaxSpeed = dblValue;
                    break;

                case 21:
                    this.m_robot.Joints[index].PGParams.MotorType = (CPGRobot.EPGMotorType)this.m_jointProps[e.propNum].GetChoiceValue(e.newChoice);
                    break;

                case 22:
                    if (!CPGRobot.CheckPropDblValue(e.newChoice, -2147483648.0, 2147483647.0, 0xa6b, ref dblValue))
                    {
                        e.choiceOK = false;
                        break;
                    }
                    // Like the range limits, OriginPulses is bounded by the Int32 span and
                    // truncated to int.
                    this.m_robot.Joints[index].PGParams.OriginPulses = (int)dblValue;
                    break;

                case 23:
                    this.m_robot.Joints[index].PGParams.PhysLogDirection = (CPGRobot.EPGPhysLogDirection)this.m_jointProps[e.propNum].GetChoiceValue(e.newChoice);
                    break;

                case 24:
                    this.m_robot.Joints[index].PGParams.PulseOutput = (CPGRobot.EPGPulseOutput)this.m_jointProps[e.propNum].GetChoiceValue(e.newChoice);
                    break;

                case 25:
                    if (!CPGRobot.CheckPropDblValue(e.newChoice, 1.0, 1000000.0, 0xa13, ref dblValue))
                    {
                        e.choiceOK = false;
                        break;
                    }
                    // The ratio rows test dblValue against 1 to 1000000 but store a fresh
                    // double.Parse of the text.
                    this.m_robot.Joints[index].PGParams.RatioPulses = double.Parse(e.newChoice);
                    break;

                case 26:
                    if (!CPGRobot.CheckPropDblValue(e.newChoice, 1.0, 1000000.0, 0xa14, ref dblValue))
                    {
                        e.choiceOK = false;
                        break;
                    }
                    this.m_robot.Joints[index].PGParams.RatioJoint = double.Parse(e.newChoice);
                    break;

                case 27:
                    this.m_robot.Joints[index].PGParams.RelativeMotion = (CPGRobot.EPGEnableDisable)this.m_jointProps[e.propNum].GetChoiceValue(e.newChoice);
                    break;

                case 28:
                    this.m_robot.Joints[index].PGParams.SCurve = (CPGRobot.EPGEnableDisable)this.m_jointProps[e.propNum].GetChoiceValue(e.newChoice);
                    break;
            }
            // The dirty notification fires only for an accepted value, and only while
            // m_dataChanged is still false, so repeated edits don't call DataChanged again.
            if (e.choiceOK && !this.m_dataChanged)
            {
                this.DataChanged(this, null);
            }
        }

        private void dgJoint_DblClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When a grid row is clicked, the row's choice list is sized before the user opens it. The
        /// cases here are the rows that dgJoint_VerifyChoice converts through GetChoiceValue (0x10
        /// is 16, 0x15 is 21, 0x17 is 23, 0x18 is 24, 0x1b is 27, 0x1c is 28), so each list gets as
        /// many entries as that property's choice table. Other rows get no set_Choices call.
        /// </summary>
        private void dgJoint_ClickEvent(object sender, EventArgs e)
        {
            // The grid's current row is used directly as the index into m_jointProps, so grid rows
            // must line up one-to-one with that list.
            int propNum = this.dgJoint.Row;
            switch ((this.m_jointProps[propNum].PropCode - 1))
            {
                case 0:
                case 1:
                case 6:
                case 7:
                case 8:
                case 14:
                case 0x10:
                case 0x15:
                case 0x17:
                case 0x18:
                case 0x1b:
                case 0x1c:
                    this.dgJoint.set_Choices(propNum, this.m_jointProps[propNum].GetChoiceCount());
                    break;

                case 9:
                case 10:
                    // The default step rows offer one choice per joint reported by NumOfPGJoints;
                    // for example, a four-joint robot gives four entries.
                    this.dgJoint.set_Choices(propNum, this.m_robot.NumOfPGJoints);
                    break;
            }
        }

        /// <summary>
        /// Delete is enabled only when the active row is the last of the controller's conveyor
        /// encoders. With 3 encoders, only row index 2 gives 2 + 1 == 3 and enables the button.
        /// </summary>
        private void dgConveyorEncoders_AfterRowActivate(object sender, EventArgs e)
        {
            bool enabled;
            if ((this.dgConveyorEncoders.ActiveRow.Index + 1) == AppMain.Controller.ConveyorEncoders.Count)
            {
                enabled = true;
            }
            else
            {
                enabled = false;
            }
            this.btnDelete.Enabled = enabled;
        }

        /// <summary>
        /// m_startModePassword changes, and DataChanged is called, only when the change-password
        /// dialog closes with OK. Any other result leaves both untouched.
        /// </summary>
        private void btnModePassword_Click(object sender, EventArgs e)
        {
            frmChangePassword password = new frmChangePassword();
            password.ShowDialog();
            if (password.DialogResult == DialogResult.OK)
            {
                this.m_startModePassword = password.NewPassword;
                this.DataChanged(sender, e);
            }
        }

        /// <summary>
        /// Any key pressed in the joint grid marks the form changed once, even a key that doesn't
        /// alter a value.
        /// </summary>
        private void dgJoint_KeyPressEvent(object sender, _DPropGridEvents_KeyPressEvent e)
        {
            if (!this.m_dataChanged)
            {
                this.DataChanged(this, null);
            }
        }

        /// <summary>
        /// Limits FLnet I/O cells to hexadecimal digits. Ctrl+C, Ctrl+V, Ctrl+X and Backspace
        /// arrive as the control characters 3, 22, 24 and 8 and are passed on unchanged, so
        /// clipboard use and deletion keep working.
        /// </summary>
        private void dgFLnetIOConfig_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case '\x0003':
                case '\x0016':
                case '\x0018':
                case '\b':
                    break;

                default:
                    // An accepted hex digit marks the form changed. Any other key is replaced with
                    // the null character instead of being passed on.
                    if (!"0123456789abcdefABCDEF".Contains(e.KeyChar))
                    {
                        e.KeyChar = '\0';
                    }
                    else
                    {
                        this.DataChanged(this, null);
                    }
                    break;
            }
        }

        /// <summary>
        /// When column 1 or 2 changes, column 3 is recomputed from the two. An edit in any column
        /// marks the form changed.
        /// </summary>
        private void dgFLnetIOConfig_CellChange(object sender, CellEventArgs e)
        {
            string format;
            int index = e.Cell.Column.Index;
            int rowIndex = e.Cell.Row.Index;
            if ((index == 1) || (index == 2))
            {
                int lowValue;
                int highValue;
                string s = e.Cell.Row.Cells[2].Text;
                // Nothing is recomputed until columns 1 and 2 both parse as decimal integers.
                if (int.TryParse(s, out lowValue) && int.TryParse(e.Cell.Row.Cells[1].Text, out highValue))
                {
                    // Column 1 is multiplied by 16 and column 2 is added, so a high value of 3 and
                    // a low value of 5 give 53.
                    int address = (highValue * 0x10) + lowValue;
                    // The first two rows show three hex digits and later rows show four, so 53
                    // appears as "035" in row 0 and as "0035" in row 2.
                    if (rowIndex < 2)
                    {
                        format = "X3";
                    }
                    else
                    {
                        format = "X4";
                    }
                    e.Cell.Row.Cells[3].Value = address.ToString(format);
                }
            }
            this.DataChanged(this, null);
        }

        /// <summary>
        /// Same dialog pattern as btnModePassword_Click. The result goes to
        /// m_remoteEthernetPassword, and only an OK result marks the form changed.
        /// </summary>
        private void btnRemoteEthernetPassword_Click(object sender, EventArgs e)
        {
            frmChangePassword password = new frmChangePassword();
            password.ShowDialog();
            if (password.DialogResult == DialogResult.OK)
            {
                this.m_remoteEthernetPassword = password.NewPassword;
                this.DataChanged(sender, null);
            }
        }

        /// <summary>
        /// Accepts only digits, plus the clipboard control keys and Backspace. Any other key is
        /// replaced with the null character.
        /// </summary>
        private void txtPosInt_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case '\x0003':
                case '\x0016':
                case '\x0018':
                case '\b':
                    break;

                default:
                    if (!char.IsDigit(e.KeyChar))
                    {
                        e.KeyChar = '\0';
                    }
                    break;
            }
        }

        /// <summary>
        /// Checking or unchecking any preference item marks the form changed; the new state isn't
        /// read here.
        /// </summary>
        private void chkListControllerPrefs_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            this.DataChanged(sender, null);
        }

        /// <summary>
        /// Stores the new teach pendant password in m_newTPPassword on OK, using the same pattern
        /// as the other password buttons.
        /// </summary>
        private void btnChangePassword_Click(object sender, EventArgs e)
        {
            frmChangePassword password = new frmChangePassword();
            password.ShowDialog();
            if (password.DialogResult == DialogResult.OK)
            {
                this.m_newTPPassword = password.NewPassword;
                this.DataChanged(sender, null);
            }
        }

        /// <summary>
        /// Same digit filter as txtPosInt_KeyPress, applied to the auto start delay box.
        /// </summary>
        private void txtAutoStartDelay_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case '\x0003':
                case '\x0016':
                case '\x0018':
                case '\b':
                    break;

                default:
                    if (!char.IsDigit(e.KeyChar))
                    {
                        e.KeyChar = '\0';
                    }
                    break;
            }
        }

        /// <summary>
        /// For CC-Link, the input and output byte counts are kept at the same list index.
        /// IgnoreSelectionChange is set on the output box around the assignment, so its own handler
        /// skips mirroring back and the two handlers don't bounce. That handler still calls
        /// DataChanged. While m_loading is set, no mirroring happens, so loaded values stay as
        /// read.
        /// </summary>
        private void cmbFbusSlaveInputBytes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((!this.m_loading && !this.cmbFbusSlaveInputBytes.IgnoreSelectionChange) && (AppMain.Controller.FieldbusSlaveType == CController.EFbusSlaveType.CCLink))
            {
                this.cmbFbusSlaveOutputBytes.IgnoreSelectionChange = true;
                this.cmbFbusSlaveOutputBytes.SelectedIndex = this.cmbFbusSlaveInputBytes.SelectedIndex;
                this.cmbFbusSlaveOutputBytes.IgnoreSelectionChange = false;
            }
            this.DataChanged(sender, e);
        }

        /// <summary>
        /// Mirror image of cmbFbusSlaveInputBytes_SelectedIndexChanged, copying the output index
        /// into the input box under the same guards.
        /// </summary>
        private void cmbFbusSlaveOutputBytes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((!this.m_loading && !this.cmbFbusSlaveOutputBytes.IgnoreSelectionChange) && (AppMain.Controller.FieldbusSlaveType == CController.EFbusSlaveType.CCLink))
            {
                this.cmbFbusSlaveInputBytes.IgnoreSelectionChange = true;
                this.cmbFbusSlaveInputBytes.SelectedIndex = this.cmbFbusSlaveOutputBytes.SelectedIndex;
                this.cmbFbusSlaveInputBytes.IgnoreSelectionChange = false;
            }
            this.DataChanged(sender, e);
        }

        /// <summary>
        /// Both option buttons raise CheckedChanged when the choice flips, so each handler acts
        /// only for the button that became checked. The static choice enables the address, mask and
        /// gateway labels and boxes.
        /// </summary>
        private void optProfinetStatic_CheckedChanged(object sender, EventArgs e)
        {
            if (this.optProfinetStatic.Checked)
            {
                this.lblProfinetAddress.Enabled = true;
                this.lblProfinetMask.Enabled = true;
                this.lblProfinetGateway.Enabled = true;
                this.txtProfinetAddress.Enabled = true;
                this.txtProfinetMask.Enabled = true;
                this.txtProfinetGateway.Enabled = true;
                this.DataChanged(sender, e);
            }
        }

        /// <summary>
        /// The DHCP choice disables the same six controls. The text already in the boxes is left as
        /// it is.
        /// </summary>
        private void optProfinetDHCP_CheckedChanged(object sender, EventArgs e)
        {
            if (this.optProfinetDHCP.Checked)
            {
                this.lblProfinetAddress.Enabled = false;
                this.lblProfinetMask.Enabled = false;
                this.lblProfinetGateway.Enabled = false;
                this.txtProfinetAddress.Enabled = false;
                this.txtProfinetMask.Enabled = false;
                this.txtProfinetGateway.Enabled = false;
                this.DataChanged(sender, e);
            }
        }

        /// <summary>
        /// Lets the user pick a calibration file and copies it into the force folder under the
        /// application path. The box shows only the file name, and its Tag holds the full
        /// destination path.
        /// </summary>
        private void btnImportCalFile_Click(object sender, EventArgs e)
        {
            CMyOpenFileDialog dialog = new CMyOpenFileDialog();
            string forceFolder = ecCore.AppDriveAndPath + @"force";
            // When the force folder is missing, the dialog opens with an empty initial directory
            // instead.
            if (!Directory.Exists(forceFolder))
            {
                forceFolder = "";
            }
            // The filter holds two entries, *.cal files and all files, each labelled with a
            // caption.
            dialog.Filter = string.Format("{0}|{1}", CCaptions.GetCaption(0xdab) + " (*.cal)|*.cal", CCaptions.GetCaption(0xc9c) + " (*.*)|*.*");
            dialog.InitialDirectory = forceFolder;
            dialog.Title = CCaptions.GetCaption(0xaba);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = dialog.FileName;
                string source = Utils.ExtractFileName(dialog.FileName);
                this.txtATICalFile.Text = source;
                string destPath = (ecCore.AppDriveAndPath + @"force\") + source;
                this.txtATICalFile.Tag = destPath;
                // The copy is skipped when the picked file already is the destination, compared
                // ignoring case. Otherwise an existing file of the same name there is overwritten.
                if (string.Compare(fileName, destPath, true) != 0)
                {
                    File.Copy(fileName, destPath, true);
                }
            }
        }

        /// <summary>
        /// Switching type rearranges the model, ID and address rows among layout slots 2 to 4.
        /// Compact Vision puts the address in slot 2 and the model in slot 4. PC Vision reverses
        /// them. The ID stays in slot 3 either way.
        /// </summary>
        private void cmbCameraType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // GetCameraList fills this through its ref parameter. The text is then matched against
            // list entries as the second choice for the model selection.
            string virtualCameraList = null;
            // With no selection (index -1), the handler changes nothing.
            if (this.cmbCameraType.SelectedIndex >= 0)
            {
                Point modelLabelLocation;
                Point modelLocation;
                Point idLabelLocation;
                Point idLocation;
                Point ipLabelLocation;
                Point ipLocation;
                CCamera camera = AppMain.VisionGuide.Cameras[this.m_currPage];
                ECameraTypes types = (ECameraTypes)((int)((SListItem)this.cmbCameraType.SelectedItem).Value);
                // The type is written to the camera before the lists are rebuilt, because the ID
                // and model handlers raised below branch on camera.Type.
                camera.Type = types;
                if (types == ECameraTypes.CompactVision)
                {
                    this.lblCameraID.Enabled = true;
                    this.cmbCameraID.Enabled = true;
                    this.lblCameraID.Text = CCaptions.GetCaption(0xd54);
                    this.cmbCameraID.Width = Utils.ScaleX(70);
                    this.txtCameraIPAddress.ReadOnly = false;
                    // Each layout slot in m_cameraParamLocations holds a label point and a control
                    // point, and both are scaled with Utils.ScalePoint before use.
                    modelLabelLocation = Utils.ScalePoint(this.m_cameraParamLocations[4].LeftSide);
                    this.lblCameraModel.Location = modelLabelLocation;
                    modelLocation = Utils.ScalePoint(this.m_cameraParamLocations[4].RightSide);
                    this.cmbCameraModel.Location = modelLocation;
                    idLabelLocation = Utils.ScalePoint(this.m_cameraParamLocations[3].LeftSide);
                    this.lblCameraID.Location = idLabelLocation;
                    idLocation = Utils.ScalePoint(this.m_cameraParamLocations[3].RightSide);
                    this.cmbCameraID.Location = idLocation;
                    ipLabelLocation = Utils.ScalePoint(this.m_cameraParamLocations[2].LeftSide);
                    this.lblCameraIPAddress.Location = ipLabelLocation;
                    ipLocation = Utils.ScalePoint(this.m_cameraParamLocations[2].RightSide);
                    this.txtCameraIPAddress.Location = ipLocation;
                    // Compact Vision gets a fixed list of six interface slots. Selecting index 0
                    // raises cmbCameraID_SelectedIndexChanged, which loads the model list for that
                    // interface.
                    this.cmbCameraID.Items.Clear();
                    this.cmbCameraID.Items.Add("GigE 1");
                    this.cmbCameraID.Items.Add("GigE 2");
                    this.cmbCameraID.Items.Add("GigE 3");
                    this.cmbCameraID.Items.Add("GigE 4");
                    this.cmbCameraID.Items.Add("USB 1");
                    this.cmbCameraID.Items.Add("USB 2");
                    this.cmbCameraID.SelectedIndex = 0;
                }
                else if (types == ECameraTypes.PCVision)
                {
                    this.lblCameraID.Enabled = true;
                    this.cmbCameraID.Enabled = true;
                    this.lblCameraID.Text = CCaptions.GetCaption(0xe37);
                    this.cmbCameraID.Width = this.cmbCameraType.Width;
                    this.txtCameraIPAddress.ReadOnly = true;
                    modelLabelLocation = Utils.ScalePoint(this.m_cameraParamLocations[2].LeftSide);
                    this.lblCameraModel.Location = modelLabelLocation;
                    modelLocation = Utils.ScalePoint(this.m_cameraParamLocations[2].RightSide);
                    this.cmbCameraModel.Location = modelLocation;
                    idLabelLocation = Utils.ScalePoint(this.m_cameraParamLocations[3].LeftSide);
                    this.lblCameraID.Location = idLabelLocation;
                    idLocation = Utils.ScalePoint(this.m_cameraParamLocations[3].RightSide);
                    this.cmbCameraID.Location = idLocation;
                    ipLabelLocation = Utils.ScalePoint(this.m_cameraParamLocations[4].LeftSide);
                    this.lblCameraIPAddress.Location = ipLabelLocation;
                    ipLocation = Utils.ScalePoint(this.m_cameraParamLocations[4].RightSide);
                    this.txtCameraIPAddress.Location = ipLocation;
                    // PC Vision lists models of every interface (ECameraInterfaces.Any). The ID
                    // list is then built from the selected model in
                    // cmbCameraModel_SelectedIndexChanged.
                    IList<SListItem> cameraList = AppMain.VisionGuide.Vision.GetCameraList(ECameraTypes.PCVision, ECameraInterfaces.Any, ref virtualCameraList);
                    this.cmbCameraModel.Items.Clear();
                    for (int i = 0; i < cameraList.Count; i++)
                    {
                        this.cmbCameraModel.Items.Add(cameraList[i].Text);
                    }
                    // The selection prefers the camera's saved model, then the entry equal to
                    // virtualCameraList, then the first entry. For example, if the saved model is
                    // no longer listed and entry 2 equals virtualCameraList, index 2 is chosen.
                    int index = -1;
                    for (int i = 0; i < cameraList.Count; i++)
                    {
                        if (cameraList[i].Text == camera.Model)
                        {
                            index = i;
                            break;
                        }
                    }
                    if (index == -1)
                    {
                        for (int i = 0; i < cameraList.Count; i++)
                        {
                            if (cameraList[i].Text == virtualCameraList)
                            {
                                index = i;
                                break;
                            }
                        }
                    }
                    if (index == -1)
                    {
                        index = 0;
                    }
                    // With an empty list, index 0 doesn't exist, so no selection is made and the
                    // model handler isn't raised.
                    if (this.cmbCameraModel.Items.Count > index)
                    {
                        this.cmbCameraModel.SelectedIndex = index;
                    }
                }
                // After any type change, the config, firmware update and reset buttons are left
                // disabled.
                this.btnConfig.Enabled = false;
                this.btnUpdateFirmware.Enabled = false;
                this.btnReset.Enabled = false;
                this.DataChanged(this, null);
            }
        }

        /// <summary>
        /// Reacts to a new camera ID. For PC Vision it looks up the IP address. Otherwise it
        /// reloads the model list for the GigE or USB interface named by the ID. In both cases it
        /// then shows a tooltip when the ID text is wider than the box.
        /// </summary>
        private void cmbCameraID_SelectedIndexChanged(object sender, EventArgs e)
        {
            string virtualCameraList = null;
            CCamera camera = AppMain.VisionGuide.Cameras[this.m_currPage];
            string text = this.cmbCameraID.Text;
            if (camera.Type == ECameraTypes.PCVision)
            {
                bool found = false;
                foreach (SLocalCameraInfo info in this.m_localCameraInfo)
                {
                    if (info.ID == text)
                    {
                        this.txtCameraIPAddress.Text = info.IPAddress;
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    this.txtCameraIPAddress.Text = "0.0.0.0";
                }
            }
            else
            {
                ECameraInterfaces cameraInterface;
                // Any ID text that doesn't start with "GigE", such as "USB 1" or "USB 2", is
                // treated as USB.
                if (this.cmbCameraID.Text.StartsWith("GigE"))
                {
                    cameraInterface = ECameraInterfaces.GigE;
                }
                else
                {
                    cameraInterface = ECameraInterfaces.USB;
                }
                IList<SListItem> cameraList = AppMain.VisionGuide.Vision.GetCameraList(ECameraTypes.CompactVision, cameraInterface, ref virtualCameraList);
                this.cmbCameraModel.Items.Clear();
                for (int i = 0; i < cameraList.Count; i++)
                {
                    this.cmbCameraModel.Items.Add(cameraList[i].Text);
                }
                // Same selection order as in cmbCameraType_SelectedIndexChanged: saved model, then
                // virtualCameraList, then the first entry.
                int index = -1;
                for (int i = 0; i < cameraList.Count; i++)
                {
                    if (cameraList[i].Text == camera.Model)
                    {
                        index = i;
                        break;
                    }
                }
                if (index == -1)
                {
                    for (int i = 0; i < cameraList.Count; i++)
                    {
                        if (cameraList[i].Text == virtualCameraList)
                        {
                            index = i;
                            break;
                        }
                    }
                }
                if (index == -1)
                {
                    index = 0;
                }
                if (this.cmbCameraModel.Items.Count > index)
                {
                    this.cmbCameraModel.SelectedIndex = index;
                }
            }
            Graphics graphics = this.cmbCameraID.CreateGraphics();
            Font font = this.cmbCameraID.Font;
            // The measured width is rounded half away from zero: 71.6 becomes 72.1 and truncates
            // to 72. That exceeds a 70-pixel box, so the tooltip is turned on with the full ID
            // text.
            double textWidth = (graphics.MeasureString(this.cmbCameraID.Text, font).Width > 0f) ? (graphics.MeasureString(this.cmbCameraID.Text, font).Width + 0.5) : (graphics.MeasureString(this.cmbCameraID.Text, font).Width - 0.5);
            if (((int)textWidth) > this.cmbCameraID.Width)
            {
                this.m_toolTip.SetToolTip(this.cmbCameraID, this.cmbCameraID.Text);
                this.m_toolTip.Active = true;
            }
            else
            {
                this.m_toolTip.Active = false;
            }
            this.DataChanged(this, null);
        }

        /// <summary>
        /// The collision error option follows the simulator checkbox alone. The virtual controller
        /// group is enabled only when the connection is virtual and the simulator is on.
        /// </summary>
        private void chkEnableSimulator_CheckedChanged(object sender, EventArgs e)
        {
            bool isVirtualConnection = AppMain.Controller.IsVirtualConnection;
            bool simulatorEnabled = this.chkEnableSimulator.Checked;
            this.chkGenCollisionError.Enabled = simulatorEnabled;
            this.gboxVirtualController.Enabled = isVirtualConnection && simulatorEnabled;
            this.DataChanged(this, null);
        }

        private void btnRemoteRS232Password_Click(object sender, EventArgs e)
        {
            frmChangePassword password = new frmChangePassword();
            password.ShowDialog();
            if (password.DialogResult == DialogResult.OK)
            {
                this.m_remoteRS232Password = password.NewPassword;
                this.DataChanged(sender, null);
            }
        }

        /// <summary>
        /// The change button acts only while the tab at index 7 is selected; on every other tab it
        /// does nothing.
        /// </summary>
        private void btnChange_Click(object sender, EventArgs e)
        {
            if (this.tabController.SelectedTab.Index == 7)
            {
                this.ChangeRobot();
            }
        }

        /// <summary>
        /// For PC Vision, the ID list is rebuilt with every detected camera whose model
        /// matches, compared case-insensitively.
        /// </summary>
        private void cmbCameraModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // interfaces starts as GigE, so when no detected camera matches the model, the IP
            // address row stays visible.
            ECameraInterfaces interfaces = ECameraInterfaces.GigE;
            CCamera camera = AppMain.VisionGuide.Cameras[this.m_currPage];
            if (camera.Type == ECameraTypes.PCVision)
            {
                bool found = false;
                this.cmbCameraID.Items.Clear();
                // Each camera whose model matches, ignoring case, adds its ID and overwrites
                // interfaces, so the interface of the last match decides the layout.
                for (int infoIndex = 0; infoIndex < this.m_localCameraInfo.Count; infoIndex++)
                {
                    SLocalCameraInfo info = this.m_localCameraInfo[infoIndex];
                    if (string.Compare(this.cmbCameraModel.Text, info.Model, true) == 0)
                    {
                        this.cmbCameraID.Items.Add(info.ID);
                        interfaces = info.Interface;
                        // The saved ID is compared case-sensitively, while the model match above
                        // ignores case.
                        if (!string.IsNullOrEmpty(camera.CameraID) && (string.Compare(camera.CameraID, info.ID) == 0))
                        {
                            found = true;
                        }
                    }
                }
                // A saved ID that m_localCameraInfo doesn't contain is still listed when the model
                // text equals the saved model exactly, so the configured ID stays selectable.
                if (!found && !string.IsNullOrEmpty(camera.CameraID) && (this.cmbCameraModel.Text == camera.Model))
                {
                    this.cmbCameraID.Items.Add(camera.CameraID);
                }
                // An all-zero ID is added when nothing matched, so the list is never empty and
                // SelectedIndex = 0 below is always valid.
                if (this.cmbCameraID.Items.Count == 0)
                {
                    this.cmbCameraID.Items.Add("0000000");
                }
                Graphics graphics = this.cmbCameraID.CreateGraphics();
                Font font = this.cmbCameraID.Font;
                // The drop-down starts as wide as the box and widens to an item's rounded width
                // plus 20 whenever that item is wider than the current value. For example, a
                // 100-pixel box and an item measuring 131.3 give 151, and a later item widens it
                // again only if it exceeds 151.
                int dropDownWidth = this.cmbCameraID.Width;
                int itemIndex = 0;
                if (itemIndex < this.cmbCameraID.Items.Count)
                {
                    do
                    {
                        double textWidth;
                        if (graphics.MeasureString((string)this.cmbCameraID.Items[itemIndex], font).Width > 0f)
                        {
                            textWidth = graphics.MeasureString((string)this.cmbCameraID.Items[itemIndex], font).Width + 0.5;
                        }
                        else
                        {
                            textWidth = graphics.MeasureString((string)this.cmbCameraID.Items[itemIndex], font).Width - 0.5;
                        }
                        if (((int)textWidth) > dropDownWidth)
                        {
                            dropDownWidth = ((int)textWidth) + 20;
                        }
                        itemIndex++;
                    }
                    while (itemIndex < this.cmbCameraID.Items.Count);
                }
                this.cmbCameraID.DropDownWidth = dropDownWidth;
                // Selecting the first entry raises cmbCameraID_SelectedIndexChanged, which fills
                // the IP address for that ID.
                this.cmbCameraID.SelectedIndex = 0;
                bool isGigE = interfaces == ECameraInterfaces.GigE;
                this.lblCameraIPAddress.Visible = isGigE;
                this.txtCameraIPAddress.Visible = isGigE;
                // With GigE, the virtual camera checkbox sits at a fixed scaled height. Otherwise
                // it takes the hidden IP box's vertical position.
                if (isGigE)
                {
                    this.chkVirtualCamera.Top = Utils.ScaleY(220);
                }
                else
                {
                    this.chkVirtualCamera.Top = this.txtCameraIPAddress.Top;
                }
            }
            // Every model change marks the form changed, whatever the camera type.
            this.DataChanged(this, null);
        }

        /// <summary>
        /// Only Compact Vision marks the form dirty here. For PC Vision the box is read-only and
        /// filled in code from the camera ID.
        /// </summary>
        private void txtCameraIPAddress_TextChanged(object sender, EventArgs e)
        {
            int page = this.m_currPage;
            if (AppMain.VisionGuide.Cameras[page].Type == ECameraTypes.CompactVision)
            {
                this.DataChanged(sender, e);
            }
        }
    }
}

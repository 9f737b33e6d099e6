/*
 * Handles the robot manager form's button clicks, edits, radio buttons and grid events. Most
 * actions aren't done inline: a handler builds a CGuiCmdQue entry with the form as Param1 and adds
 * it to AppMain.CmdQue, so the work runs wherever that queue is processed. Edit handlers share the
 * base m_loading flag and skip DataChanged while it is set; the weight unit handlers set it
 * themselves while they rewrite a box. The Clear and Defaults buttons dispatch on the selected tab
 * index. The limit boxes' Enter handlers store m_currTextBox, m_currJoint and m_readPosPrompt,
 * which the matching Read buttons later use.
 */
namespace beldaTo
{
    using beldaNor;
    using static beldaNor.ecPointEditor;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinTabControl;
    using System;
    using System.Data;
    using System.Globalization;
    using System.Management;
    using System.Runtime.Serialization.Formatters.Soap;
    using System.Windows.Forms;

    internal partial class frmRobotManager : CMyMdiChild
    {
        private void btnReset_Click(object sender, EventArgs e)
        {
            // The button is disabled before the reset is queued, so further clicks are ignored
            // until something enables it again.
            this.btnReset.Enabled = false;
            CGuiCmdQue cmdQue = AppMain.CmdQue;
            CGuiCmdQue queObject = new CGuiCmdQue {
                Command = CGuiCmdQue.EGuiCmds.RobotMgrReset,
                Param1 = this
            };
            cmdQue.AddQueCmd(queObject);
        }

        private void btnMcal_Click(object sender, EventArgs e)
        {
            // The confirmation uses caption 0xd30. On No nothing is queued and the button stays
            // enabled.
            if (Utils.AskYesNo(CCaptions.GetCaption(0xd30)) == DialogResult.Yes)
            {
                this.btnMcal.Enabled = false;
                CGuiCmdQue cmdQue = AppMain.CmdQue;
                CGuiCmdQue queObject = new CGuiCmdQue {
                    Command = CGuiCmdQue.EGuiCmds.RobotMgrMcal,
                    Param1 = this
                };
                cmdQue.AddQueCmd(queObject);
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // If the user lacks EditRobotParameters, nothing is queued and the click has no
            // effect.
            if (AppMain.Security.UserHasRight(EUserRights.EditRobotParameters, false))
            {
                CGuiCmdQue cmdQue = AppMain.CmdQue;
                CGuiCmdQue queObject = new CGuiCmdQue {
                    Command = CGuiCmdQue.EGuiCmds.RobotMgrApplyChanges,
                    Param1 = this
                };
                cmdQue.AddQueCmd(queObject);
            }
        }

        private void txtLength_TextChanged(object sender, EventArgs e)
        {
            // Only user edits mark the form as changed. Text set while the form is filling its
            // fields leaves m_loading set, so DataChanged isn't called.
            if (!base.m_loading)
            {
                this.DataChanged();
            }
        }

        private void optWeightKg_CheckedChanged(object sender, EventArgs e)
        {
            TextBox txtWeight;
            // One handler serves all three kg radio buttons. The sender picks the weight box, and
            // any sender other than optWeightKg or optWeightKgS falls through to txtWeightT.
            ecRadioButton button = (ecRadioButton) sender;
            if (button == this.optWeightKg)
            {
                txtWeight = this.txtWeight;
            }
            else if (button == this.optWeightKgS)
            {
                txtWeight = this.txtWeightS;
            }
            else
            {
                txtWeight = this.txtWeightT;
            }
            // The handler runs for the button that loses its check as well as the one that gains
            // it. Only the newly checked button converts, so a value is converted once per change.
            if (button.Checked && !base.m_loading)
            {
                float num;
                // m_loading is set around the rewrite so any handler that checks it treats the new
                // text as loading, not as a user edit.
                base.m_loading = true;
                // If the box is empty or doesn't parse, it is left untouched. Example: "22" lbs
                // becomes 22 / 2.2 = 10, shown as "10.000" kg.
                if ((txtWeight.Text.Length > 0) && float.TryParse(txtWeight.Text, out num))
                {
                    num = num / 2.2f;
                    // The user's culture is used, as where the weight page is loaded and saved,
                    // so the text reads back as the same number.
                    txtWeight.Text = num.ToString("0.000");
                }
                base.m_loading = false;
            }
        }

        private void optWeightLbs_CheckedChanged(object sender, EventArgs e)
        {
            TextBox txtWeight;
            // This is the mirror of the kg handler. It picks the box in the same way, with
            // txtWeightT as the fallback, and multiplies instead of divides.
            ecRadioButton button = (ecRadioButton) sender;
            if (button == this.optWeightLbs)
            {
                txtWeight = this.txtWeight;
            }
            else if (button == this.optWeightLbsS)
            {
                txtWeight = this.txtWeightS;
            }
            else
            {
                txtWeight = this.txtWeightT;
            }
            if (button.Checked && !base.m_loading)
            {
                float num;
                base.m_loading = true;
                if ((txtWeight.Text.Length > 0) && float.TryParse(txtWeight.Text, out num))
                {
                    // The same 2.2 factor is used in both directions. For example, 10 kg becomes
                    // "22.000" lbs, and switching back gives "10.000" again.
                    num = num * 2.2f;
                    txtWeight.Text = num.ToString("0.000");
                }
                base.m_loading = false;
            }
        }

        private void txtLoadInertia_TextChanged(object sender, EventArgs e)
        {
            if (!base.m_loading)
            {
                this.DataChanged();
            }
        }

        private void txtEccentricity_TextChanged(object sender, EventArgs e)
        {
            if (!base.m_loading)
            {
                this.DataChanged();
            }
        }

        private void btnExecuteMotion_Click(object sender, EventArgs e)
        {
            // A jog still in its cycle is aborted before the motion command is queued.
            if (this.m_jogInCycle)
            {
                this.AbortJog();
            }
            CGuiCmdQue cmdQue = AppMain.CmdQue;
            CGuiCmdQue queObject = new CGuiCmdQue {
                Command = CGuiCmdQue.EGuiCmds.RobotMgrExecMotionCmd,
                Param1 = this
            };
            cmdQue.AddQueCmd(queObject);
        }

        private void btnTeach_Click(object sender, EventArgs e)
        {
            // As with Execute Motion, a running jog is aborted before the teach command is queued.
            if (this.m_jogInCycle)
            {
                this.AbortJog();
            }
            CGuiCmdQue cmdQue = AppMain.CmdQue;
            CGuiCmdQue queObject = new CGuiCmdQue {
                Command = CGuiCmdQue.EGuiCmds.RobotMgrTeachPoint,
                Param1 = this
            };
            cmdQue.AddQueCmd(queObject);
        }

        private void optPos_CheckedChanged(object sender, EventArgs e)
        {
            ecRadioButton button = (ecRadioButton) sender;
            // Both the button being unchecked and the one being checked raise this event.
            // Returning on the unchecked one makes the labels update once per change.
            if (!button.Checked)
            {
                return;
            }
            // JogPosDisplay is set to 0 for world, 1 for joint and 2 for pulse display. If none of
            // the three is checked, the labels are left as they are, but the refresh calls at the
            // end still run.
            if (this.optPosWorld.Checked)
            {
                this.lblCurrPosLabel1.Text = "X (mm)";
                this.lblCurrPosLabel2.Text = "Y (mm)";
                this.lblCurrPosLabel3.Text = "Z (mm)";
                this.lblCurrPosLabel4.Text = "U (deg)";
                this.lblCurrPosLabel5.Text = "V (deg)";
                this.lblCurrPosLabel6.Text = "W (deg)";
                this.lblCurrPosLabel7.Text = "R (deg)";
                // Joints is zero-based, so Joints[7] and Joints[8] are the 8th and 9th joints.
                // Their unit follows whether each is rotary or linear.
                this.lblCurrPosLabel8.Text = (this.Robot.Joints[7].Type == CRobot.EJointType.Rotary) ? "S (deg)" : "S (mm)";
                this.lblCurrPosLabel9.Text = (this.Robot.Joints[8].Type == CRobot.EJointType.Rotary) ? "T (deg)" : "T (mm)";
                this.Robot.JogPosDisplay = 0;
            }
            else if (this.optPosJoint.Checked)
            {
                // On a Cartesian robot J1 and J2 are shown in mm. J3 is in degrees only when
                // IsSixAxis is true, and in mm otherwise.
                if (this.Robot.Type == SolneLinType.Cartesian)
                {
                    this.lblCurrPosLabel1.Text = "J1 (mm)";
                    this.lblCurrPosLabel2.Text = "J2 (mm)";
                }
                else
                {
                    this.lblCurrPosLabel1.Text = "J1 (deg)";
                    this.lblCurrPosLabel2.Text = "J2 (deg)";
                }
                this.lblCurrPosLabel3.Text = this.Robot.IsSixAxis ? "J3 (deg)" : "J3 (mm)";
                this.lblCurrPosLabel4.Text = "J4 (deg)";
                this.lblCurrPosLabel5.Text = "J5 (deg)";
                this.lblCurrPosLabel6.Text = "J6 (deg)";
                this.lblCurrPosLabel7.Text = "J7 (deg)";
                this.lblCurrPosLabel8.Text = (this.Robot.Joints[7].Type == CRobot.EJointType.Rotary) ? "J8 (deg)" : "J8 (mm)";
                this.lblCurrPosLabel9.Text = (this.Robot.Joints[8].Type == CRobot.EJointType.Rotary) ? "J9 (deg)" : "J9 (mm)";
                this.Robot.JogPosDisplay = 1;
            }
            else if (this.optPosPulse.Checked)
            {
                this.lblCurrPosLabel1.Text = "J1 (pls)";
                this.lblCurrPosLabel2.Text = "J2 (pls)";
                this.lblCurrPosLabel3.Text = "J3 (pls)";
                this.lblCurrPosLabel4.Text = "J4 (pls)";
                this.lblCurrPosLabel5.Text = "J5 (pls)";
                this.lblCurrPosLabel6.Text = "J6 (pls)";
                this.lblCurrPosLabel7.Text = "J7 (pls)";
                this.lblCurrPosLabel8.Text = "J8 (pls)";
                this.lblCurrPosLabel9.Text = "J9 (pls)";
                this.Robot.JogPosDisplay = 2;
            }
            // Labels and values are refreshed only after JogPosDisplay is set, so both reflect the
            // newly chosen mode.
            this.UpdatePosLabels();
            this.UpdateCurrPos();
        }

        private void optJogDist_CheckedChanged(object sender, EventArgs e)
        {
            ecRadioButton button = (ecRadioButton) sender;
            if (!button.Checked)
            {
                // When a distance option loses its check, SetJogDist runs only if m_jogDistChanged
                // is set.
                if (this.m_jogDistChanged)
                {
                    this.SetJogDist();
                }
            }
            else
            {
                // When an option gains its check, the shown distances and the vision guide's jog
                // tab are both refreshed.
                this.UpdateJogDistances();
                AppMain.VisionGuide.UpdateJogTab();
            }
        }

        private void chkFreeAxes_Click(object sender, EventArgs e)
        {
            if (!base.m_loading)
            {
                CheckBox checkBox = (CheckBox) sender;
                // The axis number is the last character of the checkbox text, so "J4" gives 4. The
                // text must end in a digit, otherwise int.Parse throws a FormatException. Param2
                // carries the new checked state and Param3 the axis.
                int axis = int.Parse(checkBox.Text.Substring(checkBox.Text.Length - 1, 1));
                CGuiCmdQue cmdQue = AppMain.CmdQue;
                CGuiCmdQue queObject = new CGuiCmdQue {
                    Command = CGuiCmdQue.EGuiCmds.RobotMgrFreeAxes,
                    Param1 = this,
                    Param2 = checkBox.Checked,
                    Param3 = axis
                };
                cmdQue.AddQueCmd(queObject);
            }
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            CGuiCmdQue cmdQue = AppMain.CmdQue;
            CGuiCmdQue queObject = new CGuiCmdQue {
                Command = CGuiCmdQue.EGuiCmds.RobotMgrRestoreChanges,
                Param1 = this
            };
            cmdQue.AddQueCmd(queObject);
        }

        private void cmbSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            CRobot robot = this.Robot;
            // The combo's position is sent to the controller, not its text. Reordering the combo's
            // items therefore changes which speed value is sent.
            robot.Controller.SetJogSpeed(robot.RobotNumber, this.cmbSpeed.SelectedIndex);
            AppMain.VisionGuide.UpdateJogTab();
        }

        private void cmbPointFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            // IgnoreSelectionChange lets code fill or reselect the combo without switching the
            // point file.
            if (!this.cmbPointFile.IgnoreSelectionChange)
            {
                this.ChangePointFile(this.cmbPointFile.Text);
            }
        }

        private void dgArch_CellChange(object sender, CellEventArgs e)
        {
            if (!base.m_loading)
            {
                this.DataChanged();
            }
        }

        private void dgTools_DataChanged(object sender, DataChangedEventArgs e)
        {
            if (!base.m_loading)
            {
                this.DataChanged();
                // After an edit to the tools grid, the edited row has data, so Clear is enabled.
                // The locals grid does the same, but the ECP grid doesn't.
                this.btnClear.Enabled = true;
            }
        }

        private void dgECPs_DataChanged(object sender, DataChangedEventArgs e)
        {
            if (!base.m_loading)
            {
                this.DataChanged();
            }
        }

        private void dgLocals_DataChanged(object sender, DataChangedEventArgs e)
        {
            if (!base.m_loading)
            {
                this.DataChanged();
                this.btnClear.Enabled = true;
            }
        }

        private void txtRange_Click(object sender, EventArgs e)
        {
        }

        private void txtRange_Changed(object sender, EventArgs e)
        {
            if (!base.m_loading)
            {
                this.DataChanged();
            }
        }

        private void txtXYZLim_Click(object sender, EventArgs e)
        {
        }

        private void txtXYZLim_TextChanged(object sender, EventArgs e)
        {
            if (!base.m_loading)
            {
                this.DataChanged();
            }
        }

        private void btnReadXYZLimit_Click(object sender, EventArgs e)
        {
            // m_readPosPrompt was built by txtXYZLim_Enter for the box now in focus. Answering No
            // reads nothing.
            if (Utils.AskYesNo(this.m_readPosPrompt) == DialogResult.No)
            {
                return;
            }
            CRobotPoint point = new CRobotPoint();
            CRobot robot = this.Robot;
            // This reads the current position for the robot's current arm and tool. A result of 0
            // means success, and any other value is turned into a message with caption 557.
            int result = robot.Controller.GetCurrPos(robot.RobotNumber, robot.Arm.CurrentArm, robot.Tool.CurrentTool, 0, point);
            if (result == 0)
            {
                // The axis letter is the fourth character of the box's Tag. For example, Tag
                // "MINX" gives "X". m_currTextBox comes from txtXYZLim_Enter, which also enables
                // this button. Any letter other than X, Y or Z leaves the text as it is.
                string axis = ((string) this.m_currTextBox.Tag).Substring(3, 1);
                if (axis == "X")
                {
                    this.m_currTextBox.Text = point.X.ToString("0.000");
                }
                else if (axis == "Y")
                {
                    this.m_currTextBox.Text = point.Y.ToString("0.000");
                }
                else if (axis == "Z")
                {
                    this.m_currTextBox.Text = point.Z.ToString("0.000");
                }
            }
            else
            {
                Utils.MsgBox(string.Format(CCaptions.GetCaption(557), this.Robot.Controller.MakeErrMsg(result)));
            }
        }

        private void btnReadRangeLimit_Click(object sender, EventArgs e)
        {
            if (Utils.AskYesNo(this.m_readPosPrompt) == DialogResult.No)
            {
                return;
            }
            // The buffer holds one pulse count per joint, nine in all. m_currJoint is one-based
            // from the Tag, so joint 3 reads pulses[2].
            int[] pulses = new int[9];
            CRobot robot = this.Robot;
            int result = robot.Controller.GetCurrPulses(robot.RobotNumber, pulses);
            if (result == 0)
            {
                // The box last entered through txtRange_Enter receives the pulse count as a plain
                // integer.
                this.m_currTextBox.Text = pulses[this.m_currJoint - 1].ToString();
            }
            else
            {
                Utils.MsgBox(string.Format(CCaptions.GetCaption(557), this.Robot.Controller.MakeErrMsg(result)));
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            if (!AppMain.Security.UserHasRight(EUserRights.EditRobotParameters, false))
            {
                return;
            }
            bool cleared = false;
            // The cases are tab positions in tabRobotManager, so moving a tab changes which Clear
            // method runs. On any tab not listed, cleared stays false.
            switch (this.tabRobotManager.SelectedTab.Index)
            {
                case 5:
                    cleared = this.ClearLocal();
                    break;
                case 6:
                    cleared = this.ClearTool();
                    break;
                case 7:
                    cleared = this.ClearArm();
                    break;
                case 8:
                    cleared = this.ClearPallet();
                    break;
                case 9:
                    cleared = this.ClearECP();
                    break;
                case 10:
                    cleared = this.ClearBox();
                    break;
                case 11:
                    cleared = this.ClearPlane();
                    break;
                case 14:
                    cleared = this.ClearMass();
                    break;
                case 16:
                    cleared = this.ClearVRT();
                    break;
                case 19:
                    cleared = this.ClearHomeConfig();
                    break;
            }
            // A successful clear disables the button. A clear that returns false, or a tab with no
            // case, leaves it enabled.
            this.btnClear.Enabled = !cleared;
        }

        private void dgTools_RowActivated(object sender, EventArgs e)
        {
            // On row change, Clear is enabled only if the active row holds a defined point.
            CRobotPoint point = this.dgTools.get_Points(this.dgTools.ActiveRowIndex);
            this.btnClear.Enabled = point.Defined;
        }

        private void dgLocals_RowActivated(object sender, EventArgs e)
        {
            CRobotPoint point = this.dgLocals.get_Points(this.dgLocals.ActiveRowIndex);
            this.btnClear.Enabled = point.Defined;
        }

        private void dgECPs_RowActivated(object sender, EventArgs e)
        {
            CRobotPoint point = this.dgECPs.get_Points(this.dgECPs.ActiveRowIndex);
            this.btnClear.Enabled = point.Defined;
        }

        private void btnDefaults_Click(object sender, EventArgs e)
        {
            if (!AppMain.Security.UserHasRight(EUserRights.EditRobotParameters, false))
            {
                return;
            }
            // This uses the same tab-position dispatch as btnClear_Click. Tabs 14 and 19 appear in
            // both lists.
            switch (this.tabRobotManager.SelectedTab.Index)
            {
                case 4:
                    this.ArchDefaults();
                    break;
                case 12:
                    this.WeightDefaults();
                    break;
                case 13:
                    this.InertiaDefaults();
                    break;
                case 14:
                    this.MassDefaults();
                    break;
                case 15:
                    this.ForceSensorDefaults();
                    break;
                case 17:
                    this.XYZLimDefaults();
                    break;
                case 18:
                    this.RangeDefaults();
                    break;
                case 19:
                    this.HomeConfigDefaults();
                    break;
                case 20:
                    this.McordrDefaults();
                    break;
            }
        }

        private void txtHomeSet_TextChanged(object sender, EventArgs e)
        {
            if (base.m_loading)
            {
                return;
            }
            // As soon as one home-set box has a value, every blank box of an installed joint is
            // filled with "0", so the set is complete. Boxes of joints that aren't installed stay
            // blank.
            if (((TextBox) sender).Text != "")
            {
                TextBox[] homeSetBoxes = new TextBox[] {
                    this.txtHomeSetJ1, this.txtHomeSetJ2, this.txtHomeSetJ3,
                    this.txtHomeSetJ4, this.txtHomeSetJ5, this.txtHomeSetJ6,
                    this.txtHomeSetJ7, this.txtHomeSetJ8, this.txtHomeSetJ9
                };
                // Box position matches the Joints index, so homeSetBoxes[0] is J1 and Joints[0].
                for (int joint = 0; joint < homeSetBoxes.Length; joint++)
                {
                    if (this.Robot.Joints[joint].Installed && (homeSetBoxes[joint].Text == ""))
                    {
                        homeSetBoxes[joint].Text = "0";
                    }
                }
            }
            // DataChanged runs even when the box was cleared to empty, since the m_loading check
            // above is the only way out.
            this.DataChanged();
        }

        private void cmbHordr_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!base.m_loading)
            {
                this.DataChanged();
            }
        }

        /// <summary>
        /// Unlike the other grid handlers, this one has no m_loading check. It marks the point
        /// file, the form and the project as changed.
        /// </summary>
        private void dgPoints_DataChanged(object sender, DataChangedEventArgs e)
        {
            this.m_pointsChanged = true;
            this.m_currPointFile.Changed = true;
            // The FileRestore and FileSave menu commands are enabled only while tab 2 is selected.
            // The form's own save and restore buttons are enabled on every tab.
            if (this.tabRobotManager.SelectedTab.Index == 2)
            {
                AppMain.EnableGUICommand("FileRestore", true);
                AppMain.EnableGUICommand("FileSave", true);
            }
            this.btnSavePoints.Enabled = true;
            this.btnRestorePoints.Enabled = true;
            AppMain.Project.Changed = true;
            CRobotPoint point = this.dgPoints.get_Points(this.dgPoints.ActiveRowIndex);
            if (point.Defined)
            {
                // In Mode 1 the project's OprRobotMgr settings decide whether motion commands are
                // allowed, and in other modes the user preferences decide. If the active row is
                // undefined, the Execute button's state is not changed here.
                if (this.Mode == 1)
                {
                    this.btnExecuteMotion.Enabled = AppMain.Project.OprRobotMgr.AllowMotionCmds;
                }
                else
                {
                    this.btnExecuteMotion.Enabled = AppMain.Preferences.RobotMgr.EnableMotionCommands;
                }
            }
            // In Mode 1, deleting also requires AllowDeletePoints. Delete All depends on whether
            // the grid has any defined point, not on the active row.
            if (this.Mode == 1)
            {
                bool allowDelete = AppMain.Project.OprRobotMgr.AllowDeletePoints;
                this.btnDeletePoint.Enabled = point.Defined && allowDelete;
                this.btnDeleteAllPoints.Enabled = this.dgPoints.PointsDefined && allowDelete;
            }
            else
            {
                this.btnDeletePoint.Enabled = point.Defined;
                this.btnDeleteAllPoints.Enabled = this.dgPoints.PointsDefined;
            }
        }

        private void frmRobotManager_Activated(object sender, EventArgs e)
        {
            // Activation before m_loaded is set is ignored.
            if (!this.m_loaded)
            {
                return;
            }
            if (base.IsMdiChild)
            {
                AppMain.EnableGUICommand("FileClose", true);
                this.UpdateGuiCmds();
            }
            this.UpdateCurrPos();
            if (this.RefreshSettingsOnActivate)
            {
                // The flag is cleared before RefreshSettings runs, so the refresh happens once per
                // request.
                this.RefreshSettingsOnActivate = false;
                this.RefreshSettings();
            }
            this.m_activated = true;
            // Video is turned back on only on tab 1 with the vision panel visible. The zoom
            // handler is called directly with null event args to apply the current zoom again.
            if ((this.tabRobotManager.SelectedTab.Index == 1) && this.panVision.Visible)
            {
                this.EnableVideo(true);
                this.cmbZoom_SelectedIndexChanged(this, null);
            }
        }

        private void frmRobotManager_Deactivate(object sender, EventArgs e)
        {
            // The file and select commands are turned off on deactivation only in Mode 0.
            // m_activated is cleared in every mode.
            if (this.Mode == 0)
            {
                AppMain.EnableGUICommand("FileRestore", false);
                AppMain.EnableGUICommand("FileClose", false);
                AppMain.EnableGUICommand("FileSave", false);
                AppMain.EnableGUICommand("EditSelectAll", false);
            }
            this.m_activated = false;
        }

        private void frmRobotManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If a pending apply or restore is needed, closing is refused before any save prompt.
            if (this.IsApplyRestoreNeeded())
            {
                e.Cancel = true;
                return;
            }
            CPointFile pointFile;
            CForceFile forceFile;
            // Unsaved point and force files are prompted for only when the user or the MDI parent
            // closes the form.
            if ((e.CloseReason == CloseReason.UserClosing) || (e.CloseReason == CloseReason.MdiFormClosing))
            {
                pointFile = this.m_currPointFile;
                if ((pointFile != null) && pointFile.Changed)
                {
                    string prompt = string.Format(CCaptions.GetCaption(426), pointFile.FileName);
                    // While unloading, the point file prompt offers only Yes or No, with no
                    // Cancel. The force file prompt below always offers Cancel.
                    DialogResult answer = this.m_unloading ? Utils.AskYesNo(prompt) : Utils.AskYesNoCancel(prompt);
                    switch (answer)
                    {
                        case DialogResult.Cancel:
                            e.Cancel = true;
                            this.m_unloading = false;
                            return;

                        case DialogResult.Yes:
                            // If the save fails, the close is cancelled and m_unloading is reset,
                            // the same as for Cancel.
                            if (!this.SavePoints())
                            {
                                e.Cancel = true;
                                this.m_unloading = false;
                                return;
                            }
                            RobotManager.PointsChanged = true;
                            break;

                        case DialogResult.No:
                            // No discards the edits: the file is reloaded from disk and the
                            // simulator is told to reload it, so both match the saved file.
                            this.m_currPointFile.Changed = false;
                            this.m_currPointFile.Load();
                            AppMain.Simulator.ReloadPointFile(this.m_currPointFile.RobotNumber, this.m_currPointFile.FileName);
                            RobotManager.PointsChanged = true;
                            break;
                    }
                }
                forceFile = this.m_currForceFile;
                if ((forceFile != null) && forceFile.Changed)
                {
                    DialogResult answer = Utils.AskYesNoCancel(string.Format(CCaptions.GetCaption(426), forceFile.FileName));
                    if (answer == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        this.m_unloading = false;
                        return;
                    }
                    if (answer == DialogResult.Yes)
                    {
                        if (!this.SaveForces())
                        {
                            e.Cancel = true;
                            this.m_unloading = false;
                            return;
                        }
                    }
                    else if (answer == DialogResult.No)
                    {
                        this.m_currForceFile.Changed = false;
                        this.m_currForceFile.Load();
                        AppMain.Simulator.ReloadForceFile(this.m_currForceFile.RobotNumber, this.m_currForceFile.FileName);
                    }
                }
            }
            // The window state is stored for every close reason that gets this far.
            AppMain.Project.RobotMgrWindow.WinState = base.WindowState;
            // The rest runs only when the user closes the form. Other close reasons go through
            // without the steps below.
            if (e.CloseReason != CloseReason.UserClosing)
            {
                return;
            }
            pointFile = this.m_currPointFile;
            if (pointFile != null)
            {
                pointFile.IsOpenInRobotManager = false;
            }
            forceFile = this.m_currForceFile;
            if (forceFile != null)
            {
                forceFile.IsOpenInRobotManager = false;
            }
            if (base.IsMdiChild)
            {
                // On the first pass the close is cancelled and RobotMgrClose is queued with
                // m_unloading. On a later pass with m_closing set and not unloading, the form is
                // hidden instead of closed and m_closing is reset, so it can be shown again.
                if (!this.m_closing)
                {
                    this.m_closing = true;
                    AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.RobotMgrClose, this, this.m_unloading);
                    e.Cancel = true;
                }
                else if (!this.m_unloading)
                {
                    e.Cancel = true;
                    base.Hide();
                    this.m_closing = false;
                    this.m_networkCamerasUpdated = false;
                }
            }
            else if ((this.Mode == 2) || (this.Mode == 3))
            {
                // In Modes 2 and 3 the first close only sets m_closing and is cancelled, with
                // nothing queued. The next close is allowed through.
                if (!this.m_unloading && !this.m_closing)
                {
                    e.Cancel = true;
                    this.m_closing = true;
                }
            }
            else if (!this.m_closing)
            {
                // In other modes outside MDI, the first close is cancelled and RobotMgrClose is
                // queued with true as its parameter.
                this.m_closing = true;
                e.Cancel = true;
                AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.RobotMgrClose, this, true);
            }
            // Video is turned off on every user close that reaches this point, including the ones
            // cancelled above.
            this.EnableVideo(false);
        }

        private void tabRobotManager_ActiveTabChanging(object sender, ActiveTabChangingEventArgs e)
        {
            // The tab change is blocked while an apply or restore is pending. A running jog is
            // aborted either way, even when the change is cancelled.
            if (this.IsApplyRestoreNeeded())
            {
                e.Cancel = true;
            }
            if (this.m_jogInCycle)
            {
                this.AbortJog();
            }
        }

        private void btnJog_MouseDown(object sender, MouseEventArgs e)
        {
            // Without the JogAndTeach right, pressing a jog button does nothing.
            if (!AppMain.Security.UserHasRight(EUserRights.JogAndTeach, false))
            {
                return;
            }
            // A press during a jog cycle aborts the jog instead of starting another. ImageIndex is
            // shifted by 6 while a jog runs, and the >5 and <6 checks keep it from being shifted
            // twice. For example, image 2 becomes 8 and then 2 again.
            if (this.m_jogInCycle)
            {
                this.Robot.Controller.AbortCommand(true);
                if (this.m_currJogButton.ImageIndex > 5)
                {
                    this.m_currJogButton.ImageIndex -= 6;
                }
                this.m_jogInCycle = false;
            }
            else if ((e.Button == MouseButtons.Left) && !this.m_jogCmdInQue)
            {
                Button button = (Button) sender;
                this.m_currJogButton = button;
                // m_jogCmdInQue blocks a second jog from being queued while one is waiting. It
                // isn't cleared in this handler, and the button's text tells the queued command
                // which jog to run.
                this.m_jogCmdInQue = true;
                AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.RobotMgrJogButtonDown, this, button.Text);
                if (this.m_currJogButton.ImageIndex < 6)
                {
                    this.m_currJogButton.ImageIndex += 6;
                }
            }
            this.m_mouseUp = false;
        }

        private void btnJog_MouseUp(object sender, MouseEventArgs e)
        {
            this.m_mouseUp = true;
            // With JogDistSelection 0, releasing the left button aborts the jog and restores the
            // image. With other selections the move isn't aborted here.
            if ((this.Robot.JogDistSelection == 0) && (e.Button == MouseButtons.Left))
            {
                this.Robot.Controller.AbortCommand(true);
                if (this.m_currJogButton.ImageIndex > 5)
                {
                    this.m_currJogButton.ImageIndex -= 6;
                }
            }
        }

        private void dgArms_CellChange(object sender, CellEventArgs e)
        {
            if (base.m_loading)
            {
                return;
            }
            // The data row is found by the grid's active row index, so grid rows must stay in the
            // same order as m_armDataTable.
            DataRow row = this.m_armDataTable.Rows[this.dgArms.ActiveRow.Index];
            // The first edit to an undefined arm fills any empty Parm1 to Parm12 with "0.000",
            // marks the row Defined and enables Clear, so the row holds a complete parameter set.
            if (!((bool) row["Defined"]))
            {
                for (int parm = 1; parm <= 12; parm++)
                {
                    string column = "Parm" + parm.ToString();
                    if (Convert.IsDBNull(row[column]))
                    {
                        row[column] = "0.000";
                    }
                }
                row["Defined"] = true;
                this.btnClear.Enabled = true;
            }
            this.DataChanged();
        }

        private void dgArms_AfterRowActivate(object sender, EventArgs e)
        {
            int index = this.dgArms.ActiveRow.Index;
            // Clear follows the Defined flag of the newly activated arm row.
            this.btnClear.Enabled = (bool) this.m_armDataTable.Rows[index]["Defined"];
        }

        private void txtRange_Enter(object sender, EventArgs e)
        {
            string limitName;
            string tag = (string) ((TextBox) sender).Tag;
            // The Tag's first three characters give the limit type: "MIN" selects caption 550,
            // anything else 551. The fifth character is the joint digit, so a Tag starting "MIN"
            // with "3" fifth sets m_currJoint to 3.
            string limitType = tag.Substring(0, 3);
            this.m_currJoint = int.Parse(tag.Substring(4, 1));
            this.m_currTextBox = (ecTextBox) sender;
            if (limitType == "MIN")
            {
                limitName = CCaptions.GetCaption(550);
            }
            else
            {
                limitName = CCaptions.GetCaption(551);
            }
            string jointName = "J" + this.m_currJoint.ToString();
            // Caption 549 forms the button text from the joint name and limit name. Caption 555
            // forms the prompt later used by btnReadRangeLimit_Click, and passes the joint name
            // twice.
            this.btnReadRangeLimit.Text = string.Format(CCaptions.GetCaption(549), jointName, limitName);
            this.m_readPosPrompt = string.Format(CCaptions.GetCaption(555), jointName, limitName, jointName);
            this.btnReadRangeLimit.Enabled = true;
        }

        private void txtXYZLim_Enter(object sender, EventArgs e)
        {
            string limitName;
            string tag = (string) ((TextBox) sender).Tag;
            string limitType = tag.Substring(0, 3);
            // The axis letter is the fourth Tag character. It is stored only through
            // m_currTextBox, and btnReadXYZLimit_Click reads it again from the Tag.
            string axis = tag.Substring(3, 1);
            this.m_currTextBox = (ecTextBox) sender;
            if (limitType == "MIN")
            {
                limitName = CCaptions.GetCaption(550);
            }
            else
            {
                limitName = CCaptions.GetCaption(551);
            }
            this.btnReadXYZLimit.Text = string.Format(CCaptions.GetCaption(549), axis, limitName);
            this.btnReadXYZLimit.Enabled = true;
            this.m_readPosPrompt = string.Format(CCaptions.GetCaption(555), axis, limitName, axis);
        }
    }
}

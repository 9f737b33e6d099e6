/*
 * Implements the robot manager window's command handlers: clipboard and select-all, saving and
 * restoring point, force and settings data, jogging, motor, power and reset commands, teaching
 * points and forces, and reacting to controller events. Most handlers branch on the selected tab
 * index: 1 is the jog page, 2 points, 3 forces, and 4 to 20 the settings tabs. Point and force
 * data are written or reverted through m_currPointFile and m_currForceFile. The change flags
 * m_pointsChanged, m_forceChanged and m_dataChanged decide what is saved and which buttons and
 * application commands stay enabled. Controller work goes out as SPEL command strings through
 * CController.ExecSPELCmd, with timeouts in milliseconds.
 */
using beldaNor;
using ecForce;
using ERSimulator7;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace beldaTo
{
	internal partial class frmRobotManager : CMyMdiChild
	{
		/// <summary>
		/// Sends the paste to the points grid or the force editor, depending on the active tab.
		/// After a point paste, the Execute Motion button is re-evaluated, because the grid may now
		/// hold defined points.
		/// </summary>
		public override void Paste()
		{
			int idx;

			idx = tabRobotManager.SelectedTab.Index;
			switch (idx)
			{
				case 2: //Points
					dgPoints.Paste();
					// When Mode is 1, the project's OprRobotMgr setting decides whether motion
					// commands are allowed; otherwise the application preferences decide. The
					// button is enabled only when that setting is on and the grid has defined
					// points.
					if (Mode == 1)
					{
						if (dgPoints.PointsDefined && AppMain.Project.OprRobotMgr.AllowMotionCmds)
						{
							btnExecuteMotion.Enabled = true;
						}
						else
						{
							btnExecuteMotion.Enabled = false;
						}
					}
					else
					{
						if (dgPoints.PointsDefined && AppMain.Preferences.RobotMgr.EnableMotionCommands)
						{
							btnExecuteMotion.Enabled = true;
						}
						else
						{
							btnExecuteMotion.Enabled = false;
						}
					}
					break;
				case 3: //Forces
					ctlForceEditor.Paste();
					break;
			}
		}

		/// <summary>
		/// Saves only the data that belongs to the active tab: forces from tab 3 or 1, and points
		/// from tab 2 or 1. Returns true when nothing is pending. For example, on tab 1 with both
		/// sets changed, SaveForces runs first and then SavePoints.
		/// </summary>
		public override bool Save()
		{
			int idx;
			bool ok;

			ok = true;
			idx = tabRobotManager.SelectedTab.Index;
			if (m_forceChanged)
			{
				if (idx == 3 || idx == 1)
				{
					ok = SaveForces();
					if (!ok)
					{
						// A failed force save returns at once, so points are not attempted and the
						// caller sees the first failure.
						return ok;
					}
				}
			}
			if (m_pointsChanged)
			{
				if (idx == 2 || idx == 1)
				{
					ok = SavePoints();
				}
			}

			return ok;
		}

		/// <summary>
		/// Does nothing and returns true unless m_forceChanged is set. Without the EditForce right,
		/// it shows a message and returns false, leaving the file untouched. On success, the flag
		/// and the local Save and Restore buttons are cleared; on failure, the flag stays set, so a
		/// later Save tries again.
		/// </summary>
		public bool SaveForces()
		{
			bool ok;
			Cursor currCursor;

			ok = true;
			if (m_forceChanged)
			{
				if (!AppMain.Security.UserHasRight(EUserRights.EditForce, true))
				{
					beldaNor.Utils.MsgBox(CCaptions.GetCaption(776), MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}
				AppMain.EnableGUICommand("FileSave", false);
				AppMain.EnableGUICommand("FileRestore", false);
				// The current cursor is kept and put back after the save, whatever its result.
				currCursor = beldaNor.Utils.GetCursor();
				beldaNor.Utils.SetCursor(Cursors.WaitCursor);
				ok = m_currForceFile.Save();
				if (ok)
				{
					m_forceChanged = false;
					btnSaveForce.Enabled = false;
					btnRestoreForce.Enabled = false;
				}
				beldaNor.Utils.SetCursor(currCursor);
			}
			return ok;
		}

		/// <summary>
		/// Follows the same pattern as SaveForces, but either the EditPoints or the TeachPoints
		/// right is enough to save.
		/// </summary>
		public bool SavePoints()
		{
			bool ok;
			Cursor currCursor;

			ok = true;
			if (m_pointsChanged)
			{
				if (!AppMain.Security.UserHasRight(EUserRights.EditPoints, true) && !AppMain.Security.UserHasRight(EUserRights.TeachPoints, true))
				{
					beldaNor.Utils.MsgBox(CCaptions.GetCaption(776), MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}
				AppMain.EnableGUICommand("FileSave", false);
				AppMain.EnableGUICommand("FileRestore", false);
				currCursor = beldaNor.Utils.GetCursor();
				beldaNor.Utils.SetCursor(Cursors.WaitCursor);
				ok = m_currPointFile.Save();
				if (ok)
				{
					m_pointsChanged = false;
					btnSavePoints.Enabled = false;
					btnRestorePoints.Enabled = false;
				}
				beldaNor.Utils.SetCursor(currCursor);
			}
			return ok;
		}

		/// <summary>
		/// Reverts the active tab's point or force file. The buttons and the application's save
		/// state are updated only when Restore reports success. Settings tabs are handled by
		/// RestoreChanges instead.
		/// </summary>
		public override void Restore()
		{
			int idx;

			idx = tabRobotManager.SelectedTab.Index;
			switch (idx)
			{
				case 2: //Points
					if (m_currPointFile.Restore())
					{
						btnSavePoints.Enabled = false;
						btnRestorePoints.Enabled = false;
						// Delete All is offered only when the restored grid has points and is
						// editable.
						if (dgPoints.PointsDefined && !dgPoints.ReadOnly)
						{
							btnDeleteAllPoints.Enabled = true;
						}
						else
						{
							btnDeleteAllPoints.Enabled = false;
						}
						AppMain.EnableGUICommand("FileRestore", false);
						AppMain.EnableGUICommand("FileSave", false);
						// Called after the local buttons are disabled, so the global save-all
						// state reflects the cleared changes.
						AppMain.UpdateSaveAllButtons();
						if (Mode == 1)
						{
							if (AppMain.Project.OprRobotMgr.AllowMotionCmds && dgPoints.PointsDefined)
							{
								btnExecuteMotion.Enabled = true;
							}
							else
							{
								btnExecuteMotion.Enabled = false;
							}
						}
						else
						{
							if (AppMain.Preferences.RobotMgr.EnableMotionCommands && dgPoints.PointsDefined)
							{
								btnExecuteMotion.Enabled = true;
							}
							else
							{
								btnExecuteMotion.Enabled = false;
							}
						}
					}
					break;
				case 3: //Forces
					if (m_currForceFile.Restore())
					{
						btnSaveForce.Enabled = false;
						btnRestoreForce.Enabled = false;
						AppMain.EnableGUICommand("FileRestore", false);
						AppMain.EnableGUICommand("FileSave", false);
						AppMain.UpdateSaveAllButtons();
					}
					break;
			}
		}

		public override void SelectAll()
		{
			int idx;

			idx = tabRobotManager.SelectedTab.Index;
			switch (idx)
			{
				case 2: //Points
					dgPoints.SelectAll();
					break;
				case 3: //Forces
					ctlForceEditor.SelectAll();
					break;
			}
		}

		/// <summary>
		/// Runs one jog button press to completion. It applies any pending jog distance and the
		/// speed, then either jogs continuously until m_mouseUp is set, or repeats step jogs while
		/// the button is held. Every exit path resets the button image, clears m_jogInCycle and
		/// m_jogCmdInQue, and restores the default cursor.
		/// </summary>
		public void JogButtonDown(string cmd)
		{
			int i;
			int motionComplete = 0;
			int motionType = 0;
			int status;
			CController.EJogWarning warning = 0;
			CRobot robot;
			CController.EJogCommand jogCmd;
			float[] currPos;

			// Buffer that ContJog fills with the current position on each poll, before
			// UpdateCurrPos displays it.
			currPos = new float[19];

            m_jogInCycle = true;
            beldaNor.Utils.SetCursor(Cursors.WaitCursor);
            // A changed jog distance is sent first; if SetJogDist fails, the jog is abandoned
            // before any speed or motion command is sent.
            if (m_jogDistChanged && !this.SetJogDist())
            {
                m_jogInCycle = false;
                m_jogCmdInQue = false;
                // Image indexes above 5 are shifted back by 6, for example 8 becomes 2. The same
                // reset appears on every exit path.
                if (m_currJogButton.ImageIndex > 5) m_currJogButton.ImageIndex -= 6;
                beldaNor.Utils.SetCursor(Cursors.Default);
                return;
            }

			robot = Robot;
			// The combo index is sent directly as the jog speed; RefreshSettings maps a controller
			// value of 1 to index 1 and anything else to 0.
			status = robot.Controller.SetJogSpeed(robot.RobotNumber, cmbSpeed.SelectedIndex);
            if (status != 0)
            {
                beldaNor.Utils.MsgBox(Robot.Controller.MakeErrMsg(status));
                m_jogInCycle = false;
                m_jogCmdInQue = false;
                if (m_currJogButton.ImageIndex > 5) m_currJogButton.ImageIndex -= 6;
	
                beldaNor.Utils.SetCursor(Cursors.Default);
				return;
            }


			robot = Robot;
			// Selection 0 jogs continuously; values 1 to 3 correspond to the long, medium and
			// short step options set in RefreshSettings.
			if (robot.JogDistSelection == 0) //Continuous distance
			{
				robot.JogStepPTP = false;
				// Polling happens only if the controller accepted the continuous jog and the
				// button has not already been released.
				if (Robot.Controller.JogRobot(cmd, CController.EJogCommand.Continuous) == true)
				{
					if (!m_mouseUp)
					{
					    do
					    {
					        robot = Robot;
					        // Each pass reads the position in the robot's display, arm, tool and
					        // local settings, refreshes the display and the vision guide, and
					        // pumps messages so a release can set m_mouseUp. A nonzero status or a
					        // controller error ends the loop early.
					        status = robot.Controller.ContJog(robot.RobotNumber, robot.JogPosDisplay, robot.Arm.CurrentArm, robot.Tool.CurrentTool, robot.Local.CurrentLocal, currPos);
					        if (status != 0 || Robot.Controller.ErrorOn)
					        {
					            break;
					        }
					        UpdateCurrPos(currPos);
					        AppMain.VisionGuide.Update();
					        beldaNor.Utils.MyDoEvents();
					    } while (!m_mouseUp);
					}
					// The abort runs however the loop ended, so continuous motion stops on release
					// or on error.
					Robot.Controller.AbortCommand(true);

					// The wait runs only when polling succeeded, so an earlier error status is
					// reported instead of being overwritten.
					if (status == 0)
					{
						status = Robot.Controller.WaitJogComplete(this, ref motionComplete, ref motionType, ref warning);
					}

					// Statuses 599 and 597 get their own captions; any other nonzero status is
					// described by MakeErrMsg, along with the motion completion details.
					if (status == 599)
					{
						beldaNor.Utils.MsgBox(CCaptions.GetCaption(378));
					}
                    else if (status == 597) //Joint exceeds temporary software limit
                    {
						beldaNor.Utils.MsgBox(CCaptions.GetCaption(3975));
					}
                    else if (status != 0)
                    {
						beldaNor.Utils.MsgBox(Robot.Controller.MakeErrMsg(
							status, motionComplete, motionType));
					}
					UpdateCurrPos(); //update joint positions
				}

				if (m_currJogButton.ImageIndex > 5) m_currJogButton.ImageIndex -= 6;
			}
			else  //Point or arc move
			{
				// A step in a different direction from the last command always uses StepCP and
				// clears JogStepPTP. Repeating the same command uses StepPTP once, if the previous
				// step left JogStepPTP set after a warning.
				if (robot.LastJogCmd != cmd)
				{
					jogCmd = CController.EJogCommand.StepCP;
					Robot.JogStepPTP = false;
				}
				else
				{
					robot = Robot;
					if (robot.JogStepPTP)
					{
						jogCmd = CController.EJogCommand.StepPTP;
						robot.JogStepPTP = false;
					}
					else
					{
						jogCmd = CController.EJogCommand.StepCP;
					}
				}

				AppMain.Simulator.StartStepJog();
                // Each iteration makes one step and waits for it to finish. It then pumps messages
                // for up to about 100 ms (10 × 10 ms) and steps again while the button is held and
                // m_jogInCycle stays true. The loop stops if JogRobot rejects the step, on a
                // warning, or on an error.
                for (; ; )
                {
                    if (Robot.Controller.JogRobot(cmd, jogCmd) == false)
                    {
                        break;
                    }
                    status = Robot.Controller.WaitJogComplete(this, ref motionComplete, ref motionType, ref warning);
                    if (warning != 0)
                    {
                        beldaNor.Utils.MsgBox(CCaptions.GetCaption(378), MessageBoxIcon.Exclamation); //Command Out of Range
                        // After a warning, the next press of the same button retries as a
                        // point-to-point step.
                        Robot.JogStepPTP = true;
                        break;
                    }
                    if (status != 0)
                    {
                        beldaNor.Utils.MsgBox(Robot.Controller.MakeErrMsg(status, motionComplete, motionType));
                        break;
                    }
                    Robot.JogStepPTP = false;
                    UpdateCurrPos(); //update joint positions
                    for (i = 0; i < 10; i++)
                    {
                        beldaNor.Utils.MyDoEvents();
                        if (m_mouseUp)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(10);
                    }
                    if (m_mouseUp || !m_jogInCycle)
                    {
                        break;
                    }
                }
				AppMain.Simulator.StopStepJog();
				if (m_currJogButton.ImageIndex > 5) m_currJogButton.ImageIndex -= 6;
			}
			// Recorded for both jog modes, so the next step jog can tell whether the direction
			// changed.
			Robot.LastJogCmd = cmd;
			// Optionally runs the vision sequence once the motion ends, but only if its button is
			// enabled.
			if (chkRunSeqAfterMotion.Checked && btnRunSeq.Enabled)
			{
				btnRunSeq_Click(this, null);
			}
            beldaNor.Utils.SetCursor(Cursors.Default);
            m_jogCmdInQue = false;
            m_jogInCycle = false;
		}

		public void Mcal()
		{
			string mcalCmd;
			mcalCmd = "MCAL";
			frmExecSpelCmd.ExecCommand(AppMain, mcalCmd, mcalCmd);
			// The MCAL button stays usable only while the motors are on.
			btnMcal.Enabled = Robot.MotorsOn;
		}

		/// <summary>
		/// Turning the motors on asks for confirmation first. Answering No re-enables btnMotorOn
		/// and sends nothing. Turning them off targets the current robot number. Any nonzero status
		/// re-enables btnMotorOn.
		/// </summary>
		public void Motor(bool on)
		{
			int status;
			string s = null;

			if (on)
			{
				if (beldaNor.Utils.AskYesNo(CCaptions.GetCaption(539)) == DialogResult.No)
				{
					btnMotorOn.Enabled = true;
                    return;
				}
				status = Robot.Controller.ExecSPELCmd("MOTOR ON", true, true, false, 5000);
			}
			else
			{
				int robotNumber;
				CController c;
				string cmd;
				cmd = "MOTOR OFF";

				c = Robot.Controller;
				robotNumber = c.AppMain.Robots.CurrRobotNum;
				status = c.ExecSPELCmd(robotNumber, cmd, ref s, true, true, false, 5000);
			}

			if (status != 0)
			{
				btnMotorOn.Enabled = true;
			}
		}

		/// <summary>
		/// Sends POWER HIGH or POWER LOW to the current robot with a 5 s timeout. The status and
		/// the reply strings are not read.
		/// </summary>
		public void Power(bool high)
		{
			string s;
			string s2 = null;

			s = null;

			if (high)
			{
				CController c = Robot.Controller;
				c.ExecSPELCmd(c.AppMain.Robots.CurrRobotNum, "POWER HIGH", ref s2, true, true, false, 5000);
			}
			else
			{
				CController c = Robot.Controller;
				c.ExecSPELCmd(c.AppMain.Robots.CurrRobotNum, "POWER LOW", ref s, true, true, false, 5000);
			}
		}

		/// <summary>
		/// Acts only while the tab control is enabled. It re-fetches the robot by number from
		/// AppMain.Robots, then reads the jog speed, mode, local and distance back from the
		/// controller into the matching controls.
		/// </summary>
		public void RefreshSettings()
		{
			int jogSpeed = 0;
			int i;
			CRobot robot;

			if (tabRobotManager.Enabled)
			{
				robot = AppMain.Robots[Robot.RobotNumber];
				Robot = robot;
				robot.Controller.GetJogSpeed(robot.RobotNumber, ref jogSpeed);
				// Clearing the selection first means the next assignment is a change from -1, even
				// when the index was already 0 or 1.
				cmbSpeed.SelectedIndex = -1;
				// A controller speed of 1 selects index 1; any other value, including unexpected
				// ones, selects index 0.
				if (jogSpeed == 1)
				{
					cmbSpeed.SelectedIndex = 1;
				}
				else
				{
					cmbSpeed.SelectedIndex = 0;
				}

				robot = Robot;
				// Fills JogMode and the current local by reference. The jog mode combo item whose
				// Value matches is selected; if none matches, the selection is left as it was.
				robot.Controller.GetJogMode(robot.RobotNumber, ref robot.JogMode, ref robot.Local.CurrentLocal);
				for (i = 0; i < cmbJogMode.Items.Count; i++)
				{
					if (((SListItem)cmbJogMode.Items[i]).Value == Robot.JogMode)
					{
						cmbJogMode.SelectedIndex = i;
						break;
					}
				}
				SetCurrLocal();

				robot = Robot;
				robot.Controller.GetJogDistSelection(robot.RobotNumber, ref robot.JogDistSelection);
				// A value outside 0 to 3 leaves the distance option buttons unchanged.
				switch (Robot.JogDistSelection)
				{
					case 0:
						optJogDistContinuous.Checked = true;
						break;
					case 1:
						optJogDistLong.Checked = true;
						break;
					case 2:
						optJogDistMedium.Checked = true;
						break;
					case 3:
						optJogDistShort.Checked = true;
						break;
				}
				UpdateJogDistances();
			}
		}

		/// <summary>
		/// Runs only after the form has loaded and while a force file exists. A null or empty name
		/// always reloads; otherwise, the name must match, ignoring case. The editor reloads from
		/// disk, the controller reloads through FLoad with a 20 s timeout, and the jog force lists
		/// are refilled.
		/// </summary>
		public void ReloadForceFile(string fileName)
		{
			string cmd;

			if (m_currForceFile != null && m_loaded)
			{
				if (string.IsNullOrEmpty(fileName) || string.Compare(m_currForceFile.FileName, fileName, true) == 0)
				{
					ctlForceEditor.LoadFile(m_currForceFile.Path);
					cmd = string.Format("FLoad \"{0}\"", m_currForceFile.FileName);
					Robot.Controller.ExecSPELCmd(cmd, false, true, false, 20000);
					FillJogForceList(true);
					FillJogMotionForceLists(true);
				}
			}
		}

		/// <summary>
		/// Mirrors ReloadForceFile for points, using LoadPoints. PassChanged events call it with
		/// null, so the current file always reloads.
		/// </summary>
		public void ReloadPointFile(string fileName)
		{
			string cmd;

			if (m_currPointFile != null && m_loaded)
			{
				if (string.IsNullOrEmpty(fileName) || string.Compare(m_currPointFile.FileName, fileName, true) == 0)
				{
					dgPoints.LoadFile(m_currPointFile.Path);
					cmd = string.Format("LoadPoints \"{0}\"", m_currPointFile.FileName);
					Robot.Controller.ExecSPELCmd(cmd, false, true, false, 20000);
					FillJogPointList(true);
					FillJogMotionPointLists(true);
				}
			}
		}

		public void Reset()
		{
			string s = null;
			CController c;

			c = Robot.Controller;
			// Uses a 10 s timeout; the status is ignored and the Reset button is re-enabled
			// afterwards.
			c.ExecSPELCmd(c.AppMain.Robots.CurrRobotNum, "RESET", ref s, true, true, false, 10000);
			btnReset.Enabled = true;
		}

		/// <summary>
		/// Reverts the active settings tab (4 to 20) with that tab's own Restore method, keeping
		/// m_loading true throughout. The change flag and the Apply and Restore buttons are cleared
		/// for any tab, including tabs the switch does not handle.
		/// </summary>
		public void RestoreChanges()
		{
			int idx;

			beldaNor.Utils.SetCursor(Cursors.WaitCursor);

			m_loading = true;
			idx = tabRobotManager.SelectedTab.Index;
			switch (idx)
			{
                case 4: //Arch
					RestoreArch();
					break;
				case 5: //Locals
					RestoreLocals();
					break;
				case 6: //Tools
					RestoreTools();
					break;
				case 7: //Arms
					RestoreArms();
					break;
                case 8: //Pallets
                    RestorePallets();
                    break;
				case 9: //ECPs
					RestoreECPs();
					break;
				case 10: //Boxes
					RestoreBoxes();
					break;
				case 11: //Planes
					RestorePlanes();
					break;
				case 12: //Weight
					RestoreWeight();
					break;
				case 13: //Inertia
					RestoreInertia();
					break;
				case 14: //Mass
					RestoreMass();
					break;
				case 15: //Force Sensor
					RestoreForceSensor();
					break;
				case 16: //VRT
					RestoreVRT();
					break;
				case 17: //XYZLIM
					RestoreXYZLim();
					break;
				case 18: //Range
					RestoreRange();
					break;
				case 19: //HomeConfig
					RestoreHomeConfig();
					break;
				case 20: //Mcordr
					RestoreMcordr();
					break;
			}
			m_dataChanged = false;
			btnApply.Enabled = false;
			btnRestore.Enabled = false;
			beldaNor.Utils.SetCursor(Cursors.Default);
			m_loading = false;
		}

		public void RunVisSequence()
		{
			// Runs only from the jog tab, with the option checked and the sequence button enabled.
			if (tabRobotManager.SelectedTab.Index == 1 && chkRunSeqAfterMotion.Checked && btnRunSeq.Enabled)
			{
				btnRunSeq_Click(this, null);
			}
		}

		/// <summary>
		/// Ignores events until the form has loaded. m_loading is saved, forced true while the tab
		/// refreshes, and then put back to its earlier value rather than to false. Event IDs not
		/// listed here are ignored.
		/// </summary>
		public void ProcessControllerEvent(CController.ControllerEventArgs e)
		{
			if (m_loaded)
			{
				bool loading;

				loading = m_loading;
				m_loading = true;
				switch ((CController.EControllerEvent)e.EventID)
				{
					case CController.EControllerEvent.LocalChanged:
					case CController.EControllerEvent.LocalModified:
                        UpdateCurrPos();
						UpdateControlPanel();
						break;

					case CController.EControllerEvent.ArmChanged:
					case CController.EControllerEvent.ECPChanged:
					case CController.EControllerEvent.MotorsChanged:
					case CController.EControllerEvent.PointFileChanged:
					case CController.EControllerEvent.ToolChanged:
						UpdateControlPanel();
						break;

					case CController.EControllerEvent.InertiaParamsChanged:
						InitInertiaTab();
                        break;

                    case CController.EControllerEvent.MassChanged:
                    case CController.EControllerEvent.MassModified:
                        UpdateMassTab();
                        break;

					case CController.EControllerEvent.PassChanged:
						RobotManager.ReloadPointFile(null);
						break;

					case CController.EControllerEvent.PropertiesModified:
						SetCurrArm();
						UpdateCurrPos();
						break;

					case CController.EControllerEvent.ArmModified:
						// The arm data is re-read from the controller before the tab and the combo
						// are rebuilt from it.
						Robot.Arm.Read();
						UpdateArmsTab();
						LoadCmbArm();
						break;

					case CController.EControllerEvent.ArchModified:
						LoadArchData();
						break;

					case CController.EControllerEvent.BoxesModified:
						InitBoxesTab();
						break;

					case CController.EControllerEvent.ECPModified:
						SetCurrEcp();
						break;

					case CController.EControllerEvent.ECPsModified:
						InitECPsTab();
						LoadCmbECP();
						break;

					case CController.EControllerEvent.ForceSensorModified:
					case CController.EControllerEvent.ForceSensorParamsChanged:
						InitForceSensorTab();
						break;

					case CController.EControllerEvent.HomeConfigModified:
					case CController.EControllerEvent.HomeModified:
						InitHomeConfigTab();
						break;

					case CController.EControllerEvent.LocalsModified:
						InitLocalsTab();
						LoadCmbLocal();
                        UpdateCurrPos();
						break;

					case CController.EControllerEvent.McordrModified:
						InitMcordrTab();
						break;

                    case CController.EControllerEvent.PalletModified:
                        LoadPalletData();
                        break;

					case CController.EControllerEvent.PlanesModified:
						InitPlanesTab();
						break;

					case CController.EControllerEvent.RangeModified:
						InitRangeTab();
						break;

					case CController.EControllerEvent.ToolModified:
						Robot.Tool.Read();
						SetCurrTool();
						UpdateCurrPos();
						break;

					case CController.EControllerEvent.ToolsModified:
						Robot.Tool.Read();
						UpdateToolsTab();
						LoadCmbTool();
						break;

					case CController.EControllerEvent.VRTModified:
						SetCurrVRT();
						break;

					case CController.EControllerEvent.VRTsModified:
						UpdateVRTTab();
						LoadCmbVRT();
						break;

					case CController.EControllerEvent.WeightModified:
						InitWeightTab();
						break;

					case CController.EControllerEvent.XYZLimModified:
						InitXYZLimTab();
						break;

					case (CController.EControllerEvent.CurrRobotChanged):
						// Keeps the robot combo in step with the application's current robot.
						m_cmbRobot.SelectedIndex = GetCmbRobotIndex(AppMain.Robots.CurrRobotNum);
						break;
				}
				m_loading = loading;
			}
		}

		/// <summary>
		/// Builds one SPEL command for the point and sends it to the current robot. For example,
		/// point 5 with XY data, extra axes S=1 and T=2, and label A gives P5=&lt;xy&gt; :ST(1, 2);
		/// PLABEL 5, "A". A point with neither XY nor ST data gets only PLABEL, and an undefined
		/// point gets PDEL 5. Returns the controller status, with 7021 mapped to 0.
		/// </summary>
		public int SetPoint(CRobotPoint point)
		{
			int status;
			string xyStr;
			string stStr;
			string separator;
			string label;
			string cmd;
			string reply = null;
			CController c;

			if (point.Defined)
			{
				if (!point.UndefinedData.X)
				{
					xyStr = point.GetXYString(true, Robot.Type);
				}
				else
				{
					xyStr = "";
				}
				stStr = "";
				// The ST part is added only on robots with extra axes and only when S or T is
				// defined; a colon separates it from the XY part when one exists.
				if (Robot.HasExtraAxes && (!point.UndefinedData.S || !point.UndefinedData.T))
				{
					if (xyStr != "")
					{
						separator = ":";
					}
					else
					{
						separator = "";
					}
					stStr = string.Format("{0}ST({1}, {2})", separator, point.S, point.T);
				}
				// Double quotes are removed so the label cannot end the quoted string early; a
				// null label stays null and formats as empty text.
				label = point.Label == null ? null : point.Label.Replace("\"", "");
				if (xyStr == "" && stStr == "")
				{
					cmd = string.Format("PLABEL {0}, \"{1}\"", point.Number, label);
				}
				else
				{
					cmd = string.Format("P{0}={1} {2}; PLABEL {0}, \"{3}\"", point.Number, xyStr, stStr, label);
				}
			}
			else
			{
				cmd = string.Format("PDEL {0}", point.Number);
			}

			c = AppMain.Controller;
			status = c.ExecSPELCmd(c.AppMain.Robots.CurrRobotNum, cmd, ref reply, true, false, false, 5000);
			// Status 7021 is mapped to 0, so the caller and the simulator treat it as success.
			if (status == 7021)
			{
				status = 0;
			}
			else if (status != 0)
			{
				c = AppMain.Controller;
				beldaNor.Utils.MsgBox(c.MakeErrMsg(status, c.ErrorRobot, c.ErrorJoint));
				return status;
			}
			// The simulator is told about the point only after the controller accepted it.
			AppMain.Simulator.RCPointChanged(Robot.RobotNumber, m_currPointFile.FileName, point);
			return status;
		}

		/// <summary>
		/// Before the form loads, a request to show video only sets m_showVideo, and a request to
		/// hide it is ignored. After loading, the btnVision toolbar state button is toggled
		/// directly.
		/// </summary>
		public void ShowVideo(bool videoOn)
		{
			Infragistics.Win.UltraWinToolbars.StateButtonTool visionTool;

			visionTool = (Infragistics.Win.UltraWinToolbars.StateButtonTool)tbarMgr.Tools["btnVision"];
			if (videoOn)
			{
				if (m_loaded)
				{
					visionTool.Checked = true;
				}
				else
				{
					m_showVideo = true;
				}
			}
			else if (m_loaded)
			{
				visionTool.Checked = false;
			}
		}

		/// <summary>
		/// Returns silently without the TeachForce right, and shows a message for an open read-only
		/// project. For an undefined force, it asks for a label and description; cancelling leaves
		/// them unchanged. The editor is then updated for the chosen force number and the jog force
		/// lists are refilled.
		/// </summary>
		public void TeachForce()
		{
			int forceNumber;
			CFCControl force;
			frmNewForce frm;
			CProject project;

			if (AppMain.Security.UserHasRight(EUserRights.TeachForce, false))
			{
				project = AppMain.Project;
				if (project.IsOpen && project.ReadOnly)
				{
					beldaNor.Utils.MsgBox(CCaptions.GetCaption(1952));
					return;
				}
				forceNumber = ((SListItem)cmbTeachForce.SelectedItem).Value;
				force = ctlForceEditor.Forces[forceNumber];
				if (!force.Defined)
				{
					frm = new frmNewForce();
					frm.lblForceNumber.Text = string.Format(CCaptions.GetCaption(4080), forceNumber);
					frm.ShowDialog();
					if (frm.DialogResult == DialogResult.OK)
					{
						force.Label = frm.txtLabel.Text;
						force.Description = frm.txtDescription.Text;
					}
				}
				ctlForceEditor.UpdateData(0, forceNumber);
				FillJogForceList(true);
				FillJogMotionForceLists(true);
			}
		}

		/// <summary>
		/// Teaches the selected point number at the robot's current position in the selected local.
		/// Steps in order: rights check, read-only check, optional confirmation, read position,
		/// reachability check, optional info dialog, and then SetPoint. Any failure stops before
		/// the grid is changed.
		/// </summary>
		public void TeachPoint()
		{
			CRobotPoint point;
			frmNewPoint frm;
			CProject project;
			CRobot robot;
			int pointNumber;
			int localNumber;
			int status;
			int targetOk;
			int captionId;
			bool promptInfo;
			string cmd;
			string reply = null;

			promptInfo = false;
			if (!AppMain.Security.UserHasRight(EUserRights.TeachPoints, false))
			{
				return;
			}
			pointNumber = ((SListItem)cmbTeachPoints.SelectedItem).Value;
			localNumber = (int)m_cmbLocal.Value;
			point = dgPoints.get_Points(pointNumber);

			project = AppMain.Project;
			if (project.IsOpen && project.ReadOnly)
			{
				beldaNor.Utils.MsgBox(CCaptions.GetCaption(1952));
				return;
			}
			if (AppMain.Preferences.RobotMgr.ConfirmTeach)
			{
				if (!point.Defined)
				{
					// The confirmation caption depends on whether the point is new or is being
					// overwritten.
					captionId = 501;
				}
				else
				{
					captionId = 3091;
				}
				if (beldaNor.Utils.AskYesNo(string.Format(CCaptions.GetCaption(captionId), cmbTeachPoints.Text)) == DialogResult.No)
				{
					return;
				}
			}
			// New-point information is requested only for undefined points in a writable project,
			// using the same Mode 1 rule as the motion button.
			if (!point.Defined)
			{
				project = AppMain.Project;
				if (!project.ReadOnly)
				{
					if (Mode == 1)
					{
						promptInfo = project.OprRobotMgr.PromptNewPointInfo;
					}
					else
					{
						promptInfo = AppMain.Preferences.RobotMgr.PromptNewPointInfo;
					}
				}
			}

			robot = Robot;
			status = AppMain.Controller.GetCurrPos(robot.RobotNumber, robot.Arm.CurrentArm, robot.Tool.CurrentTool, localNumber, point);
			if (status != 0)
			{
				beldaNor.Utils.MsgBox(AppMain.Controller.GetErrorMsg(status));
				return;
			}

			// Asks the controller to print TARGETOK for the taught position. If the command fails,
			// the method returns silently; a reply that does not parse or equals 0 shows a message
			// and stops.
			cmd = string.Format("PRINT TARGETOK({0})", point.GetXYString(true, Robot.Type));
			if (AppMain.Controller.ExecSPELCmd(cmd, ref reply, false, true, false, 3000) != 0)
			{
				return;
			}
			if (!int.TryParse(reply, out targetOk) || targetOk == 0)
			{
				beldaNor.Utils.MsgBox(CCaptions.GetCaption(3136));
				return;
			}

			if (promptInfo)
			{
				frm = new frmNewPoint();
				frm.lblPointNumber.Text = string.Format(CCaptions.GetCaption(3051), pointNumber);
				frm.ShowDialog();
				if (frm.DialogResult == DialogResult.OK)
				{
					point.Label = frm.txtLabel.Text;
					point.Description = frm.txtDescription.Text;
				}
			}
			// The grid is updated and marked changed only when the controller accepted the point.
			if (SetPoint(point) == 0)
			{
				dgPoints.set_Points(pointNumber, point);
				if (Mode == 1)
				{
					btnExecuteMotion.Enabled = AppMain.Project.OprRobotMgr.AllowMotionCmds;
				}
				else
				{
					btnExecuteMotion.Enabled = AppMain.Preferences.RobotMgr.EnableMotionCommands;
				}
				dgPoints.Changed = true;
				FillJogPointList(true);
				FillJogMotionPointLists(true);
				// Selects the taught point in the first motion parameter combo.
				SelectListByIndex(m_cmbMotionParams[0], pointNumber);
			}
		}

		/// <summary>
		/// Acts only while visible with a tab selected, and only on the jog tab. The position is
		/// refreshed right after that tab is selected, or whenever an axis is unlocked or the
		/// motors are off; it is skipped while all axes are locked with the motors on. Gripper
		/// status is refreshed on jog sub-tab 2.
		/// </summary>
		public void Update(bool afterJogPageSelected)
		{
			if (this.Visible && tabRobotManager.SelectedTab != null)
			{
				if (tabRobotManager.SelectedTab.Index == 1) //Jog Page
				{
					if (afterJogPageSelected || (!Robot.AllAxesLocked() || !Robot.MotorsOn))
					{
						UpdateCurrPos();
					}
					//Gripper status
					if (tabJog.SelectedTab.Index == 2)
					{
						UpdateGripperStatus();
					}
				}
			}
		}
	}
}

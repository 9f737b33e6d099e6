/*
 * Refreshes the robot manager window's controls from the current robot, controller, project and
 * preference state, and switches the point and force files it edits. UpdateControlPanel holds
 * m_loading true while it sets controls and then restores the old value. ChangePointFile and
 * ChangeForceFile share one sequence: offer to save the file that is open, close it, attach the
 * requested file to its editor, send the file to the controller and sync two combo boxes. The
 * clear and default methods rewrite rows of the arm, box and arch data tables and then call
 * DataChanged. Wherever the code tests Mode == 1, it takes limits from the project's OprRobotMgr
 * settings instead of the user's preferences.
 */
using System;
using System.Resources;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;

namespace beldaTo
	{
	internal partial class frmRobotManager : CMyMdiChild
		{
		
		/// <summary>
		/// Lists each camera number from 1 to MaxCameras that at least one vision sequence uses,
		/// once and in ascending order. For example, with MaxCameras 3 and sequences on cameras 2,
		/// 2 and 1, the items are "1" and "2". The selection is the preserved camera if it can be
		/// kept, otherwise m_defaultCamera, otherwise the first item.
		/// </summary>
		public void UpdateCameras(bool preserveSelection)
			{
			int i;
			int j;
			int selectedCamera = 0;
			if (preserveSelection && cmbCamera.SelectedIndex >= 0)
				{
				// The selected value is read before Clear empties the list. A value of 0 means
				// nothing to restore, and because every item value is 1 or more, 0 never matches
				// later.
				selectedCamera = (int)((beldaNor.SListItem)cmbCamera.SelectedItem).Value;
				}
			
			cmbCamera.Items.Clear();
			// Sequences are indexed from 1. The break after the first matching sequence keeps a
			// camera from being added twice.
			for (i = 1; i <= AppMain.VisionGuide.MaxCameras; i++)
				{
				for (j = 1; j <= AppMain.VisionGuide.Vision.Sequences.Count; j++)
					{
					if (AppMain.VisionGuide.Vision[j].Camera == i)
						{
						{
						int localI = i;
						cmbCamera.Items.Add(new beldaNor.SListItem(localI.ToString(), i));
						}
						break;
						}
					}
				}
			if (preserveSelection)
				{ // Restore the previous selection so that the calling sub can handle the selection event
				for (i = 0; i < cmbCamera.Items.Count; i++)
					{
					if ((int)((beldaNor.SListItem)cmbCamera.Items[i]).Value == selectedCamera)
						{
						cmbCamera.SelectedIndex = i;
						return;
						}
					}
				}
			else
				{
				// A default of 0 or less skips the search and falls through to the first item.
				if (m_defaultCamera > 0)
					{ // Look for the default camera and select it
					for (i = 0; i < cmbCamera.Items.Count; i++)
						{
						if ((int)((beldaNor.SListItem)cmbCamera.Items[i]).Value == m_defaultCamera)
							{
							cmbCamera.SelectedIndex = i;
							return;
							}
						}
					}
				}
			
			// Select the first camera if we didn't find the default or a preserved camera
			if (cmbCamera.Items.Count > 0)
				{
				cmbCamera.SelectedIndex = 0;
				}
			else
				{ // No cameras defined
				// With no cameras, nothing can be shown or run, so video, the sequence list and
				// btnRunSeq are turned off together.
				EnableVideo(false);
				cmbSequence.Items.Clear();
				btnRunSeq.Enabled = false;
				}
			}
		
		/// <summary>
		/// Sets the enabled state, labels and colors of the motor, power, free-joint, home, mcal
		/// and status controls from the robot and controller state. freeJoint records whether any
		/// installed joint is currently free, and that blocks Home and Mcal.
		/// </summary>
		public void UpdateControlPanel()
			{
			int i;
			int numJts;
			int top;
			bool freeJoint;
			bool motorsOn;
			byte motorOnEnb;
			byte freeEnb;
			byte freeAllEnb;
			byte lockAllEnb;
			byte homeEnb;
			byte mcalEnb;
			byte powerHighEnb;
			CRobot robot;
			CRobot.SJoint joint;
			CController controller;
			Color motorsOnFore;
			Color motorOffBack;
			Color motorOnBack;
			Color motorsOffFore;
			Color motorOnIdleBack;
			Color motorOffIdleBack;
			Color powerHighFore;
			Color powerLowBack;
			Color powerHighBack;
			Color powerLowFore;
			Color powerHighIdleBack;
			Color powerLowOnBack;
			Color powerLowIdleBack;
			Color powerHighOffBack;
			Color powerLowOffBack;
			Color estopOnFore;
			Color estopOffFore;
			Color safeguardOnFore;
			Color safeguardOffFore;
			bool oldLoading = m_loading;
			
			m_loading = true;
			// The motor state is read once here and reused for every decision below.
			motorsOn = Robot.MotorsOn;
			
			// Motor On can be pressed only while the motors are off and neither the emergency stop
			// nor the safeguard is active.
			if (!motorsOn)
				{
				controller = AppMain.Controller;
				if (!controller.EstopOn && !controller.SafeguardOn)
					{
					motorOnEnb = 1;
					}
				else
					{
					motorOnEnb = 0;
					}
				}
			else
				{
				motorOnEnb = 0;
				}
			
			btnMotorOn.Enabled = motorOnEnb != 0;
			
			btnMotorOff.Enabled = motorsOn;
			
			numJts = 0;
			freeJoint = false;
			// m_chkFree is indexed in parallel with Robot.Joints. A box is enabled only if its
			// joint allows SFree, is enabled and the motors are on, and in Mode 1 the project's
			// AllowSFree must also be set.
			for (i = 0; i < Robot.Joints.Length; i++)
				{
				if (Robot.Joints[i].Installed)
					{
					numJts++;
					m_chkFree[i].Visible = true;
					joint = Robot.Joints[i];
					if (joint.SFreeAllowed && joint.Enabled)
						{
						if (Mode == 1)
							{
							freeEnb = (byte)((((CProject.SOprRobotMgr)AppMain.Project.OprRobotMgr).AllowSFree && motorsOn) ? 1 : 0);
							}
						else
							{
							freeEnb = (byte)(motorsOn ? 1 : 0);
							}
						}
					else
						{
						freeEnb = 0;
						}
					
					m_chkFree[i].Enabled = freeEnb != 0;
					m_chkFree[i].Checked = Robot.SFree.Data[i];
					if (m_chkFree[i].Checked)
						{
						freeJoint = true;
						}
					}
				else
					{
					m_chkFree[i].Visible = false;
					}
				}
			
			// Free All and Lock All use the same rule: motors on, at least one installed joint,
			// and in Mode 1 AllowSFree.
			if (motorsOn && numJts > 0 && (Mode != 1 || ((CProject.SOprRobotMgr)AppMain.Project.OprRobotMgr).AllowSFree))
				{
				freeAllEnb = 1;
				}
			else
				{
				freeAllEnb = 0;
				}
			
			btnFreeAll.Enabled = freeAllEnb != 0;
			
			if (motorsOn && numJts > 0 && (Mode != 1 || ((CProject.SOprRobotMgr)AppMain.Project.OprRobotMgr).AllowSFree))
				{
				lockAllEnb = 1;
				}
			else
				{
				lockAllEnb = 0;
				}
			
			btnLockAll.Enabled = lockAllEnb != 0;
			
			// Only Mode 1 touches btnReset; in other modes its Enabled state stays as it was.
			if (Mode == 1)
				{
				btnReset.Enabled = ((CProject.SOprRobotMgr)AppMain.Project.OprRobotMgr).AllowReset;
				}
			
			// Centers the installed checkboxes vertically in gboxFreeJoints. With a checkbox
			// height of 20, 3 joints and a group height of 130, gap = 10 - 90 = -80 and centerTop
			// = 4 - (int)(50 * -0.5) = 29. If ScaleY(10) returns 10, the tops are 29, 59 and 89.
			int gap = 10 - (chkFreeJ1.Height + 10) * numJts;
			int centerTop = 4 - (int)((gboxFreeJoints.Height + gap) * -0.5);
			top = centerTop;
			for (i = 0; i < Robot.Joints.Length; i++)
				{
				if (Robot.Joints[i].Installed)
					{
					m_chkFree[i].Top = m_loading ? top : beldaNor.Utils.ScaleY(top);
					top = chkFreeJ1.Height + (top + beldaNor.Utils.ScaleY(10)); // old top + fixed chkFree height + fixed separation between checkboxes
					}
				}
			
			// Mcal has no setting of its own: its enabled rule below is the same as Home's,
			// including AllowHome in Mode 1.
			btnMcal.Visible = Robot.RequiresMcal;
			
			// HOME
			if (!freeJoint && motorsOn && (Mode != 1 || ((CProject.SOprRobotMgr)AppMain.Project.OprRobotMgr).AllowHome))
				{
				homeEnb = 1;
				}
			else
				{
				homeEnb = 0;
				}
			
			btnHome.Enabled = homeEnb != 0;
			
			// MCAL
			if (!freeJoint && motorsOn && (Mode != 1 || ((CProject.SOprRobotMgr)AppMain.Project.OprRobotMgr).AllowHome))
				{
				mcalEnb = 1;
				}
			else
				{
				mcalEnb = 0;
				}
			
			btnMcal.Enabled = mcalEnb != 0;
			// MOTOR controls
			if (motorsOn)
				{
				lblMotors.Text = beldaNor.CCaptions.GetCaption(1578); // On
				motorsOnFore = Color.Blue;
				lblMotors.ForeColor = motorsOnFore;
				btnMotorOff.UseVisualStyleBackColor = true;
				motorOffBack = SystemColors.Control;
				btnMotorOff.BackColor = motorOffBack;
				motorOnBack = Color.Yellow;
				btnMotorOn.BackColor = motorOnBack;
				}
			else
				{
				lblMotors.Text = beldaNor.CCaptions.GetCaption(1579); // Off
				motorsOffFore = Color.Green;
				lblMotors.ForeColor = motorsOffFore;
				btnMotorOn.UseVisualStyleBackColor = true;
				motorOnIdleBack = SystemColors.Control;
				btnMotorOn.BackColor = motorOnIdleBack;
				motorOffIdleBack = Color.LightGreen;
				btnMotorOff.BackColor = motorOffIdleBack;
				}
			
			// POWER buttons
			robot = Robot;
			// The power buttons work only while the motors are on. Of High and Low, only the
			// button that would change the current power state is enabled.
			if (robot.MotorsOn)
				{
				powerHighEnb = (byte)((!robot.PowerHigh) ? 1 : 0);
				btnPowerHigh.Enabled = powerHighEnb != 0;
				btnPowerLow.Enabled = Robot.PowerHigh;
				
				if (Robot.PowerHigh)
					{
					lblPower.Text = beldaNor.CCaptions.GetCaption(1580); // High
					powerHighFore = Color.Blue;
					lblPower.ForeColor = powerHighFore;
					btnPowerLow.UseVisualStyleBackColor = true;
					powerLowBack = SystemColors.Control;
					btnPowerLow.BackColor = powerLowBack;
					powerHighBack = Color.Yellow;
					btnPowerHigh.BackColor = powerHighBack;
					}
				else
					{
					lblPower.Text = beldaNor.CCaptions.GetCaption(1581); // Low
					powerLowFore = Color.Green;
					lblPower.ForeColor = powerLowFore;
					btnPowerHigh.UseVisualStyleBackColor = true;
					powerHighIdleBack = SystemColors.Control;
					btnPowerHigh.BackColor = powerHighIdleBack;
					if (Robot.MotorsOn)
						{
						powerLowOnBack = Color.LightGreen;
						btnPowerLow.BackColor = powerLowOnBack;
						}
					else
						{
						powerLowIdleBack = SystemColors.Control;
						btnPowerLow.BackColor = powerLowIdleBack;
						btnPowerLow.UseVisualStyleBackColor = true;
						}
					}
				}
			else
				{
				// With the motors off, the label reads Low whatever PowerHigh holds.
				lblPower.Text = beldaNor.CCaptions.GetCaption(1581); // Low
				btnPowerHigh.Enabled = false;
				btnPowerLow.Enabled = false;
				btnPowerHigh.UseVisualStyleBackColor = true;
				powerHighOffBack = SystemColors.Control;
				btnPowerHigh.BackColor = powerHighOffBack;
				btnPowerLow.UseVisualStyleBackColor = true;
				powerLowOffBack = SystemColors.Control;
				btnPowerLow.BackColor = powerLowOffBack;
				}
			
			// These four checkboxes are set straight from SFree bits 0 to 3, so SFree.Data must
			// have at least four entries.
			chkFreeJ1.Checked = Robot.SFree.Data[0];
			chkFreeJ2.Checked = Robot.SFree.Data[1];
			chkFreeJ3.Checked = Robot.SFree.Data[2];
			chkFreeJ4.Checked = Robot.SFree.Data[3];
			
			// Emergency stop status
			if (AppMain.Controller.EstopOn)
				{
				lblEstop.Text = beldaNor.CCaptions.GetCaption(1573);
				estopOnFore = Color.Red;
				lblEstop.ForeColor = estopOnFore;
				}
			else
				{
				lblEstop.Text = beldaNor.CCaptions.GetCaption(1574);
				estopOffFore = Color.Green;
				lblEstop.ForeColor = estopOffFore;
				}
			
			// Safeguard status
			if (AppMain.Controller.SafeguardOn)
				{
				lblSafeguard.Text = beldaNor.CCaptions.GetCaption(1575);
				safeguardOnFore = Color.Red;
				lblSafeguard.ForeColor = safeguardOnFore;
				}
			else
				{
				lblSafeguard.Text = beldaNor.CCaptions.GetCaption(1576);
				safeguardOffFore = Color.Green;
				lblSafeguard.ForeColor = safeguardOffFore;
				}
			
			// The prior value is restored rather than set to false, so a caller that was already
			// loading keeps its state.
			m_loading = oldLoading;
			}
		/// <summary>
		/// The controller fills a 19-element buffer for this robot's display mode, current arm,
		/// current tool and the local chosen in m_cmbLocal. The buffer is then passed to the
		/// UpdateCurrPos(float[]) overload.
		/// </summary>
		public void UpdateCurrPos()
			{
			CRobot localRobot;
			float[] pos = new float[19];
			
			int local = (int)m_cmbLocal.Value;
			localRobot = Robot;
			localRobot.Controller.GetCurrPos(localRobot.RobotNumber, localRobot.JogPosDisplay, localRobot.Arm.CurrentArm, localRobot.Tool.CurrentTool, local, pos);
			
			UpdateCurrPos(pos);
			}
		public void UpdateGrippers()
			{
			UpdateGripperControls();
			}
		/// <summary>
		/// Needs an item selected in cmbGripNumber, or the cast fails. A status label for an event
		/// that isn't defined is disabled and its picture reset to image 0, so an old status does
		/// not stay on screen.
		/// </summary>
		public void UpdateGripperControls()
			{
			int localiGrip = (int)((beldaNor.SListItem)cmbGripNumber.SelectedItem).Value;
			
			lblGripIsOn.Enabled = Robot.Grippers[localiGrip].GripIsOnDefined;
			if (!lblGripIsOn.Enabled)
				{
				picGripIsOn.Image = imgList2.Images[0];
				}
			lblGripHasPart.Enabled = Robot.Grippers[localiGrip].GripHasPartDefined;
			if (!lblGripHasPart.Enabled)
				{
				picGripHasPart.Image = imgList2.Images[0];
				}
			lblGripIsOff.Enabled = Robot.Grippers[localiGrip].GripIsOffDefined;
			if (!lblGripIsOff.Enabled)
				{
				picGripIsOff.Image = imgList2.Images[0];
				}
			
			btnGripOn.Enabled = Robot.Grippers[localiGrip].GripOnDefined;
			btnGripPosition.Enabled = Robot.Grippers[localiGrip].PositionDefined;
			btnGripOff.Enabled = Robot.Grippers[localiGrip].GripOffDefined;
			}
		/// <summary>
		/// Polls each defined gripper status with an _HCallEv command. For robot 1, gripper 2 and
		/// the "is on" check, the command is "_HCallEv 010402,Robot01_GripIsOn02", with event code
		/// 04 for on, 06 for has part and 05 for off. The result comes from
		/// Controller.GripperEventValue, not from resp: nonzero shows image 1 and zero shows image
		/// 0. If a command returns nonzero, that picture is left unchanged.
		/// </summary>
		public void UpdateGripperStatus()
			{
			int iGrip;
			string resp = null;
			string respOff = null;
			string respHasPart = null;
			int imgIdx;
			int imgIdxHasPart;
			int imgIdxOff;
			
			iGrip = (int)((beldaNor.SListItem)cmbGripNumber.SelectedItem).Value;
			
			if (Robot.Grippers[iGrip].GripIsOnDefined)
				{
				if (AppMain.Controller.ExecSPELCmd(Robot.RobotNumber, $"_HCallEv {Robot.RobotNumber:00}04{iGrip:00},Robot{Robot.RobotNumber:00}_GripIsOn{iGrip:00}", ref resp, false, true, false, 30000, false, 0) == 0)
					{
					imgIdx = (AppMain.Controller.GripperEventValue != 0) ? 1 : 0;
					picGripIsOn.Image = imgList2.Images[imgIdx];
					}
				}
			
			if (Robot.Grippers[iGrip].GripHasPartDefined)
				{
				if (AppMain.Controller.ExecSPELCmd(Robot.RobotNumber, $"_HCallEv {Robot.RobotNumber:00}06{iGrip:00},Robot{Robot.RobotNumber:00}_GripHasPart{iGrip:00}", ref respHasPart, false, true, false, 30000, false, 0) == 0)
					{
					imgIdxHasPart = (AppMain.Controller.GripperEventValue != 0) ? 1 : 0;
					picGripHasPart.Image = imgList2.Images[imgIdxHasPart];
					}
				}
			
			if (Robot.Grippers[iGrip].GripIsOffDefined)
				{
				if (AppMain.Controller.ExecSPELCmd(Robot.RobotNumber, $"_HCallEv {Robot.RobotNumber:00}05{iGrip:00},Robot{Robot.RobotNumber:00}_GripIsOff{iGrip:00}", ref respOff, false, true, false, 30000, false, 0) == 0)
					{
					imgIdxOff = (AppMain.Controller.GripperEventValue != 0) ? 1 : 0;
					picGripIsOff.Image = imgList2.Images[imgIdxOff];
					}
				}
			}
		public void UpdateJogPrefs()
			{
			string xPlus;
			string xMinus;
			string yPlus;
			string yMinus;
			string zPlus;
			string zMinus;
			int jogMode;
			ecCore localAppMain;
			
			// Tab 2 and btnExecuteMotion follow the project's AllowMotionCmds in Mode 1 and the
			// EnableMotionCommands preference otherwise. The button also needs points defined.
			if (Mode == 1)
				{ // Method
				((Infragistics.Win.UltraWinTabControl.UltraTabControlBase)tabJog).Tabs[2].Enabled = ((CProject.SOprRobotMgr)AppMain.Project.OprRobotMgr).AllowMotionCmds;
				byte local = (byte)((dgPoints.PointsDefined && ((CProject.SOprRobotMgr)AppMain.Project.OprRobotMgr).AllowMotionCmds) ? 1 : 0);
				btnExecuteMotion.Enabled = local != 0;
				}
			else
				{
				((Infragistics.Win.UltraWinTabControl.UltraTabControlBase)tabJog).Tabs[2].Enabled = AppMain.Preferences.RobotMgr.EnableMotionCommands;
				byte local2 = (byte)((dgPoints.PointsDefined && AppMain.Preferences.RobotMgr.EnableMotionCommands) ? 1 : 0);
				btnExecuteMotion.Enabled = local2 != 0;
				}
			
			jogMode = Robot.JogMode;
			// With JogMode 1 the jog button labels are left untouched.
			if (jogMode != 1)
				{
				if (jogMode == 2)
					{
					xPlus = "+X";
					xMinus = "-X";
					yPlus = "+Y";
					yMinus = "-Y";
					zPlus = "+Z";
					zMinus = "-Z";
					}
				else
					{
					xPlus = "+X";
					xMinus = "-X";
					yPlus = "+Y";
					yMinus = "-Y";
					zPlus = "+Z";
					zMinus = "-Z";
					}
				btnJogZPlus.Text = zPlus;
				btnJogZMinus.Text = zMinus;
				localAppMain = AppMain; // Cache reference for better performance
				// The orientation is stored per robot, and CurrRobotNum is 1-based, hence the -1.
				// Each step from case 0 to case 3 moves the label that was on Right to Up, a
				// quarter turn. Any other value leaves the arrow labels as they were.
				switch (localAppMain.Preferences.RobotMgr.m_jogButtonOrientation[localAppMain.Robots.CurrRobotNum - 1])
					{
					case 0:
						btnJogUp.Text = yMinus;
						btnJogDown.Text = yPlus;
						btnJogLeft.Text = xPlus;
						btnJogRight.Text = xMinus;
						break;
					
					case 1:
						btnJogUp.Text = xMinus;
						btnJogDown.Text = xPlus;
						btnJogLeft.Text = yMinus;
						btnJogRight.Text = yPlus;
						break;
					
					case 2:
						btnJogUp.Text = yPlus;
						btnJogDown.Text = yMinus;
						btnJogLeft.Text = xMinus;
						btnJogRight.Text = xPlus;
						break;
					
					case 3:
						btnJogUp.Text = xPlus;
						btnJogDown.Text = xMinus;
						btnJogLeft.Text = yPlus;
						btnJogRight.Text = yMinus;
						break;
					}
				}
			}
		
		/// <summary>
		/// The combo's Tag is set to true while LoadCmbRobot refills it, and the finally block
		/// clears it even if the load throws.
		/// </summary>
		public void UpdateRobotNames()
			{
			ComboBoxTool cmb = (ComboBoxTool)tbarMgr.Tools["cmbRobot"];
			
			try
				{
				cmb.Tag = true;
				LoadCmbRobot();
				}
			finally
				{
				cmb.Tag = false;
				}
			}
		/// <summary>
		/// Any cell still in edit mode is closed first, so its pending edit is settled before the
		/// rows are rewritten. The controller returns 14 values as 7 pairs: the even index goes to
		/// Depart Z and the odd index to Approach Z. For example, row 3 gets archParams[6] and
		/// archParams[7]. Values are formatted with two decimals. If GetDefaultArch returns
		/// nonzero, the rows are left unchanged, but DataChanged still runs and the method still
		/// returns true.
		/// </summary>
		private bool ArchDefaults()
			{
			int i;
			
			float[] archParams = new float[14];
			
			dgArch.PerformAction(UltraGridAction.ExitEditMode, false, false);
			
			if (Robot.Controller.GetDefaultArch(Robot.RobotNumber, archParams) == 0)
				{
				dgArch.BeginUpdate();
				for (i = 0; i < 7; i++)
					{
					DataRow row = m_archDataTable.Rows[i];
					{
					float temp_Double = archParams[i * 2];
					row["Depart Z"] = temp_Double.ToString("0.00");
					}
					{
					float temp_Double2 = archParams[i * 2 + 1];
					row["Approach Z"] = temp_Double2.ToString("0.00");
					}
					}
				dgArch.EndUpdate();
				}
			
			DataChanged();
			return true;
			}
		/// <summary>
		/// Switches the force editor to the file with exactly this name. If no project file
		/// matches, m_currForceFile stays null after the current file is closed. The wait cursor is
		/// shown for the duration and the saved cursor is put back at the end.
		/// </summary>
		private void ChangeForceFile(string forceFileName)
			{
			CForceFile forceFile;
			string cmd;
			
			System.Windows.Forms.Cursor save_cursor;
			string resp = null;
			
			save_cursor = beldaNor.Utils.GetCursor();
			beldaNor.Utils.SetCursor(Cursors.WaitCursor);
			
			if (object.ReferenceEquals(m_currForceFile, null) == false)
				{ // A force file is open
				// See if the force file has unsaved changes, if so ask user if they want to save
				if (m_currForceFile.Changed)
					{ // There are unsaved changes
					// Caption 426 is formatted with the file name. Answering No reloads the file
					// in the simulator, so unsaved edits there are dropped.
					if (beldaNor.Utils.AskYesNo(string.Format(beldaNor.CCaptions.GetCaption(426), m_currForceFile.FileName)) == DialogResult.Yes)
						{ // Yes, save the forces
						Save();
						}
					else
						{ // Restore original force file
						AppMain.Simulator.ReloadForceFile(Robot.RobotNumber, m_currForceFile.FileName);
						}
					}
				
				// Close the current force file
				m_currForceFile.Close();
				m_currForceFile.IsOpenInRobotManager = false;
				m_currForceFile = null;
				}
			
			// Find the forceFile object that matches the forceFilename
			foreach (var currentForceFile in AppMain.Project.ForceFiles)
				{
				forceFile = currentForceFile;
				if (forceFile.FileName == forceFileName)
					{
					// A matching file already open elsewhere is saved and closed before the robot
					// manager takes it over.
					if (forceFile.IsOpen)
						{
						forceFile.Save();
						forceFile.IsOpenInRobotManager = false;
						forceFile.Close();
						}
					m_currForceFile = forceFile;
					forceFile.IsOpenInRobotManager = true;
					m_currForceFile.ForceEditor = ctlForceEditor;
					
					ctlForceEditor.RobotNumber = (int)forceFile.RobotNumber;
					m_currForceFile.Load();
					
					btnSaveForce.Enabled = false;
					btnRestoreForce.Enabled = false;
					AppMain.EnableGUICommand("FileRestore", false);
					AppMain.EnableGUICommand("FileSave", false);
					AppMain.UpdateSaveAllButtons();
					
					cmd = string.Format("FLoad \"{0}\"", forceFile.FileName);
					CController controller = Robot.Controller;
					// The FLoad command sends the newly chosen file to the controller for the
					// current robot.
					controller.ExecSPELCmd(controller.AppMain.Robots.CurrRobotNum, cmd, ref resp, false, true, false, 20000, false, 0);
					
					// The jog force lists are refilled only after the form has finished loading.
					if (m_loaded)
						{
						FillJogForceList(false);
						FillJogMotionForceLists(false);
						}
					break;
					}
				}
			
			// Make sure both comboboxes display the correct force file name
			if (cmbJogForceFile.Text != forceFileName)
				{
				cmbJogForceFile.IgnoreSelectionChange = true;
				cmbJogForceFile.SelectedIndex = cmbForceFile.SelectedIndex;
				cmbJogForceFile.IgnoreSelectionChange = false;
				}
			if (cmbForceFile.Text != forceFileName)
				{
				cmbForceFile.IgnoreSelectionChange = true;
				cmbForceFile.SelectedIndex = cmbJogForceFile.SelectedIndex;
				cmbForceFile.IgnoreSelectionChange = false;
				}
			
			beldaNor.Utils.SetCursor(save_cursor);
			}
		/// <summary>
		/// Same sequence as ChangeForceFile, for point files. It also records the file as the
		/// current robot's RobotMgrPointFile and loads it on the controller with LoadPoints.
		/// </summary>
		private void ChangePointFile(string pointFileName)
			{
			CPointFile pointFile;
			int moveToIdx;
			byte enb;
			byte enb2;
			byte enb3;
			string cmd;
			
			System.Windows.Forms.Cursor save_cursor;
			string resp = null;
			
			save_cursor = beldaNor.Utils.GetCursor();
			beldaNor.Utils.SetCursor(Cursors.WaitCursor);
			
			if (object.ReferenceEquals(m_currPointFile, null) == false)
				{ // A Point file is open
				// See if the point file has unsaved changes, if so ask user if they want to save
				if (m_currPointFile.Changed)
					{ // There are unsaved changes
					if (beldaNor.Utils.AskYesNo(string.Format(beldaNor.CCaptions.GetCaption(426), m_currPointFile.FileName)) == DialogResult.Yes)
						{ // Yes, save the points
						Save();
						}
					else
						{ // Restore original point file
						AppMain.Simulator.ReloadPointFile(Robot.RobotNumber, m_currPointFile.FileName);
						}
					}
				
				// Close the current point file
				m_currPointFile.Close();
				m_currPointFile.IsOpenInRobotManager = false;
				m_currPointFile = null;
				}
			
			// Find the pointFile object that matches the pointFilename
			foreach (var currentPointFile in AppMain.Project.PointFiles)
				{
				pointFile = currentPointFile;
				if (pointFile.FileName == pointFileName)
					{
					if (pointFile.IsOpen)
						{
						pointFile.Save();
						pointFile.IsOpenInRobotManager = false;
						pointFile.Close();
						}
					m_currPointFile = pointFile;
					pointFile.IsOpenInRobotManager = true;
					m_currPointFile.PointEditor = dgPoints;
					AppMain.Robots.CurrRobot.RobotMgrPointFile = pointFile.FileName;
					
					m_currPointFile.Load();
					
					btnSavePoints.Enabled = false;
					btnRestorePoints.Enabled = false;
					
					// Delete All Points needs points in the grid and a grid that isn't read-only.
					if (dgPoints.PointsDefined && !dgPoints.ReadOnly)
						{
						enb = 1;
						}
					else
						{
						enb = 0;
						}
					btnDeleteAllPoints.Enabled = enb != 0;
					AppMain.EnableGUICommand("FileRestore", false);
					AppMain.EnableGUICommand("FileSave", false);
					
					AppMain.UpdateSaveAllButtons();
					
					cmd = string.Format("LoadPoints \"{0}\"", pointFile.FileName);
					CController controller = Robot.Controller;
					controller.ExecSPELCmd(controller.AppMain.Robots.CurrRobotNum, cmd, ref resp, false, true, false, 20000, false, 0);
					
					FillJogPointList(false);
					FillJogMotionPointLists(false);
					
					// In Mode 2, the teach point combo is positioned at m_teachPointNumber when
					// that is 0 or more.
					if (Mode == 2)
						{
						moveToIdx = m_teachPointNumber;
						if (moveToIdx >= 0)
							{
							cmbTeachPoints.SelectedIndex = moveToIdx;
							}
						}
					
					// btnExecuteMotion uses the same rule as in UpdateJogPrefs.
					if (Mode == 1) // method
						{
						if (dgPoints.PointsDefined)
							{
							if (((CProject.SOprRobotMgr)AppMain.Project.OprRobotMgr).AllowMotionCmds)
								{
								enb3 = 1;
								}
							else
								{
								enb3 = 0;
								}
							}
						else
							{
							enb3 = 0;
							}
						btnExecuteMotion.Enabled = enb3 != 0;
						}
					else
						{
						if (dgPoints.PointsDefined)
							{
							if (AppMain.Preferences.RobotMgr.EnableMotionCommands)
								{
								enb2 = 1;
								}
							else
								{
								enb2 = 0;
								}
							}
						else
							{
							enb2 = 0;
							}
						btnExecuteMotion.Enabled = enb2 != 0;
						}
					break;
					}
				}
			// Make sure both comboboxes display the correct point file name
			if (cmbJogPointFile.Text != pointFileName)
				{
				cmbJogPointFile.IgnoreSelectionChange = true;
				cmbJogPointFile.SelectedIndex = cmbPointFile.SelectedIndex;
				cmbJogPointFile.IgnoreSelectionChange = false;
				}
			if (cmbPointFile.Text != pointFileName)
				{
				cmbPointFile.IgnoreSelectionChange = true;
				cmbPointFile.SelectedIndex = cmbJogPointFile.SelectedIndex;
				cmbPointFile.IgnoreSelectionChange = false;
				}
			
			beldaNor.Utils.SetCursor(save_cursor);
			
			}
		
		/// <summary>
		/// Grid rows are 0-based and arm numbers 1-based, so active row 2 is arm 3. The arm in use
		/// can't be cleared: error 2204 is shown and false is returned. Otherwise Defined becomes
		/// "False" and Parm1 to Parm12 become DBNull. Needs an active row in dgArms.
		/// </summary>
		private bool ClearArm()
			{
			int i;
			int r;
			string c;
			
			r = dgArms.ActiveRow.Index;
			if ((r + 1) == Robot.Arm.CurrentArm)
				{
				beldaNor.Utils.MsgBox(AppMain.Controller.GetErrorMsg(2204), MessageBoxIcon.Hand);
				return false;
				}
			
			DataRow row = m_armDataTable.Rows[r];
			{
			bool temp_Boolean = false;
			row["Defined"] = temp_Boolean.ToString();
			}
			for (i = 1; i <= 12; i++)
				{
				{
				int temp_Short = i;
				c = "Parm" + temp_Short.ToString();
				}
				row[c] = System.Convert.DBNull;
				}
			btnClear.Enabled = false;
			
			DataChanged();
			
			return true;
			}
		/// <summary>
		/// Clears the active box row the same way, with no check for a box in use: Defined becomes
		/// "False" and every limit column and Polarity becomes DBNull. Needs an active row in
		/// dgBoxes.
		/// </summary>
		private bool ClearBox()
			{
			int r;
			r = dgBoxes.ActiveRow.Index;
			
			DataRow row = m_boxDataTable.Rows[r];
			{
			bool temp_Boolean = false;
			row["Defined"] = temp_Boolean.ToString();
			}
			row["MinX"] = System.Convert.DBNull;
			row["MaxX"] = System.Convert.DBNull;
			row["MinY"] = System.Convert.DBNull;
			row["MaxY"] = System.Convert.DBNull;
			row["MinZ"] = System.Convert.DBNull;
			row["MaxZ"] = System.Convert.DBNull;
			row["Polarity"] = System.Convert.DBNull;
			btnClear.Enabled = false;
			DataChanged();
			
			return true;
			}
		}
	}

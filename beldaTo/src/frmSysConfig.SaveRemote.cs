/*
 * Saves the settings pages of the system configuration form to the controller, the security store
 * or the local startup preferences. Each Save method reads its page's controls and validates them.
 * On the first bad value it shows a message box and returns false; otherwise it pushes the values
 * through AppMain and returns whether that succeeded. Methods that change controller-side settings
 * set m_restartController so a restart can follow; SaveRobotConfig restarts the controller itself
 * and clears that flag. The robot pages share m_robotNumber, m_robot and the form's data tables,
 * and the security page uses m_currPage as its 1-based item position.
 */
namespace beldaTo
{
	using System;
	using System.Data;
	using System.Windows.Forms;
	using System.IO;

	using ProgEdit70;
	using beldaNor;
	using ErrorCode = CommandErrorCode;

	/// <summary>
	/// Result of a controller command: 0 is success, any other value is the controller's error
	/// number.
	/// </summary>
	internal enum CommandErrorCode
	{
		/// <summary>
		/// Only the success value is named; any other controller result stays a raw number and is
		/// cast back to int for GetErrorMsg or MakeErrMsg.
		/// </summary>
		Success = 0
	}

	internal partial class frmSysConfig : Form
	{
		/// <summary>
		/// Null or empty passes, while any double quote, carriage return or line feed fails. These
		/// values are spliced into a single SPEL command line with the password inside double
		/// quotes. For example, the text ab"c returns false.
		/// </summary>
		private static bool IsValidCmdArg(string value)
		{
			if (string.IsNullOrEmpty(value)) return true;
			return value.IndexOfAny(new char[] { '"', '\r', '\n' }) < 0;
		}

		private bool SaveRemoteEthernet()
		{
			ErrorCode ret;
			// All four fields are checked before the command is built, so nothing is sent when any
			// one of them is rejected.
			if (!IsValidCmdArg(txtRemoteEthernetTCPIPPort.Text) || !IsValidCmdArg(cmbRemoteEthernetTerminator.Text) ||
				!IsValidCmdArg(txtRemoteEthernetTimeout.Text) || !IsValidCmdArg(m_remoteEthernetPassword))
			{
				Utils.MsgBox("Invalid character in settings.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}

			// The array order must match the format placeholders: port, terminator, timeout, the
			// quoted password, then the monitor-only flag as 1 or 0.
			object[] args = new object[5];
			args[0] = txtRemoteEthernetTCPIPPort.Text;
			args[1] = cmbRemoteEthernetTerminator.Text;
			args[2] = txtRemoteEthernetTimeout.Text;
			args[3] = m_remoteEthernetPassword;
			args[4] = (chkRemoteEthernetMonitorOnly.Checked ? 1 : 0);

			string cmdLine = string.Format("SETREMOTEETHERNET {0},{1},{2},\"{3}\",{4}", args);
			string respStr = null;
			CController ctrl = AppMain.Controller;
			int robotNumber = ctrl.AppMain.Robots.CurrRobotNum;

			// The command runs against the currently selected robot, with 5000 passed as the
			// timeout argument, and the integer result is read as a CommandErrorCode.
			ret = (ErrorCode)ctrl.ExecSPELCmd(robotNumber, cmdLine, ref respStr, false, false, false, 5000, false, 0);
			if (ret != ErrorCode.Success)
			{
				Utils.MsgBox(AppMain.Controller.GetErrorMsg((int)ret), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				// Success only marks that a controller restart is needed; the restart itself is
				// not performed here.
				m_restartController = true;
			}
			return (ret == ErrorCode.Success);
		}

		/// <summary>
		/// Follows the same pattern as the Ethernet save, but builds SETREMOTECOM from the port,
		/// the quoted password and the monitor-only flag.
		/// </summary>
		private bool SaveRemoteRS232()
		{
			ErrorCode ret;
			if (!IsValidCmdArg(cmbRemoteRS232Port.Text) || !IsValidCmdArg(m_remoteRS232Password))
			{
				Utils.MsgBox("Invalid character in settings.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}

			string cmdLine = string.Format("SETREMOTECOM {0},\"{1}\",{2}",
				cmbRemoteRS232Port.Text, m_remoteRS232Password, (chkRemoteRS232MonitorOnly.Checked ? 1 : 0));
			string respStr = null;
			CController ctrl = AppMain.Controller;
			int robotNumber = ctrl.AppMain.Robots.CurrRobotNum;

			ret = (ErrorCode)ctrl.ExecSPELCmd(robotNumber, cmdLine, ref respStr, false, false, false, 5000, false, 0);
			if (ret != ErrorCode.Success)
			{
				Utils.MsgBox(AppMain.Controller.GetErrorMsg((int)ret), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				m_restartController = true;
			}
			return (ret == ErrorCode.Success);
		}

		private bool SaveRemotesToFile()
		{
			// The dialog starts in the application config folder when it exists, and in an empty
			// initial directory otherwise.
			CMySaveFileDialog fileDialog = new CMySaveFileDialog();
			string defDir = ecCore.AppConfigPath;
			if (!Directory.Exists(defDir)) defDir = "";

			fileDialog.Filter = CCaptions.GetCaption(3229) + " (*.dat)|*.dat";
			fileDialog.InitialDirectory = defDir;
			fileDialog.Title = CCaptions.GetCaption(3183);
				
			// A known serial number goes into the default name, so serial 1234 suggests
			// Remotes_1234.dat.
			if (!string.IsNullOrEmpty(AppMain.Controller.SerialNumber))
			{
				fileDialog.FileName = string.Format("Remotes_{0}.dat", AppMain.Controller.SerialNumber);
			}
			else
			{
				fileDialog.FileName = "Remotes.dat";
			}
				
			// Cancelling the dialog still returns true, so callers see no failure.
			if (fileDialog.ShowDialog() == DialogResult.OK)
			{
				// Get file path and name
				string filePath = fileDialog.FileName;
				
				// Any existing file is deleted before EnvOpenFile, so keys from an earlier save
				// cannot remain in the new file.
				if (File.Exists(filePath)) File.Delete(filePath);
				CWBCommon wb = new CWBCommon();
				if (wb.EnvOpenFile(filePath))
				{
					// Each remote input is stored under the key Inputs/ plus its signal name, with
					// its bit number as the value; outputs use the Outputs/ prefix in the loop
					// below.
					var inputEnum = AppMain.Controller.RemoteInputs.GetEnumerator();
					while (inputEnum.MoveNext())
					{
						CController.SRemoteSignal inputItem = (CController.SRemoteSignal)inputEnum.Current;
						wb.EnvSetValue("Inputs/" + inputItem.Name, inputItem.Bit);
					}
					var outputEnum = AppMain.Controller.RemoteOutputs.GetEnumerator();
					while (outputEnum.MoveNext())
					{
						CController.SRemoteSignal outputItem = (CController.SRemoteSignal)outputEnum.Current;
						wb.EnvSetValue("Outputs/" + outputItem.Name, outputItem.Bit);
					}
					// The file is flushed before it is closed so that the set values are written
					// out.
					wb.EnvFlushFile();
					wb.EnvCloseFile();
				}
			}

			return true;
		}

		/// <summary>
		/// page is the 1-based position of the user output being edited; it is compared with the
		/// list count to decide button states.
		/// </summary>
		private bool SaveRemoteUserOutput(int page)
		{
			int pulseWidth = 0;
			int i;
			double pw;
			int ptValue;
			double dPtValue;
			string turnOffCond;
			string turnOnCond;
			string label;
			byte b;
			bool isPulseWidthValid;
			CController.SRemoteUserOutput remOut = new CController.SRemoteUserOutput();

			label = txtRemUserOutName.Text;
			// rOut tracks the 1-based position alongside i, so the entry being edited is skipped
			// and may keep its own label. Labels are compared case-insensitively: when editing
			// page 2 with label a while position 1 holds A, the save is rejected and the message
			// shows 1.
			int rOut = 1;
			if (AppMain.Controller.RemoteUserOutputs.Count > 0)
			{
				for (i = 0; i < AppMain.Controller.RemoteUserOutputs.Count; i++)
				{
					if (rOut != page)
					{
						CController.SRemoteUserOutput spareRemOut = AppMain.Controller.RemoteUserOutputs[i];
						if (string.Compare(label, spareRemOut.Label, true) == 0)
						{
							Utils.MsgBox(string.Format(CCaptions.GetCaption(3760), rOut));
							return false;
						}
					}
					rOut++;
				}
			}

			if (string.IsNullOrEmpty(txtOnCond.Text))
			{
				Utils.MsgBox(CCaptions.GetCaption(3761));
				return false;
			}

			// Line breaks become tabs so that a multi-line condition fits on one line. The
			// 127-character limit is checked after this replacement, so each line break counts as
			// one character.
			turnOnCond = txtOnCond.Text.Replace("\r\n", "\t");
			turnOffCond = txtOffCond.Text.Replace("\r\n", "\t");

			if (turnOnCond.Length > 127)
			{
				Utils.MsgBox(CCaptions.GetCaption(3762));
				return false;
			}

			// CheckAndFormatCondText is given the text box itself, not the tab-joined string, and
			// its nonzero result is reported as a controller error.
			ErrorCode ret = (ErrorCode)CheckAndFormatCondText(txtOnCond);
			if (ret != ErrorCode.Success)
			{
				Utils.MsgBox(string.Format(CCaptions.GetCaption(3763), AppMain.Controller.GetErrorMsg((int)ret)));
				return false;
			}

			// The width is parsed before the output type is known. Only the Pulse branch acts on
			// the parse result, but the parsed value, 0 if parsing failed, is stored as PulseWidth
			// for every type.
			isPulseWidthValid = int.TryParse(txtUserRemPulseWidth.Text, out pulseWidth);

			// Pulse is the fallback type when neither the Level option nor the Latch option is
			// checked.
			if (optUserRemOutLevel.Checked)
			{
				remOut.Type = CController.ERemoteUserOutputType.Level;
			}
			else if (optUserRemOutLatch.Checked)
			{
				remOut.Type = CController.ERemoteUserOutputType.Latch;
				// Only Latch outputs need an off condition, and that condition gets the same
				// length check and format check as the on condition.
				if (string.IsNullOrEmpty(txtOffCond.Text))
				{
					Utils.MsgBox(CCaptions.GetCaption(3764));
					return false;
				}
				if (turnOffCond.Length > 127)
				{
					Utils.MsgBox(CCaptions.GetCaption(3765));
					return false;
				}
				ret = (ErrorCode)CheckAndFormatCondText(txtOffCond);
				if (ret != ErrorCode.Success)
				{
					Utils.MsgBox(string.Format(CCaptions.GetCaption(3766), AppMain.Controller.GetErrorMsg((int)ret)));
					return false;
				}
			}
			else
			{
				remOut.Type = CController.ERemoteUserOutputType.Pulse;
				if (!isPulseWidthValid)
				{
					Utils.MsgBox(CCaptions.GetCaption(3767));
					return false;
				}
				if (pulseWidth < 10)
				{
					Utils.MsgBox(CCaptions.GetCaption(3768));
					return false;
				}
				// The width is rounded to the nearest multiple of 10, with halves rounded up. For
				// example, 25 gives 2.5, then 3.0 and finally 30, while 24 gives 2.9, which
				// truncates to 2 and yields 20. Because the width is at least 10 at this point, pw
				// is always positive here.
				pw = pulseWidth / 10.0;
				if (pw > 0.0)
				{
					dPtValue = pw + 0.5;
				}
				else
				{
					dPtValue = pw - 0.5;
				}
				ptValue = (int)dPtValue;
				pulseWidth = ptValue * 10;
				// The rounded width is written back to the text box so the user sees the value
				// that was actually stored.
				txtUserRemPulseWidth.Text = pulseWidth.ToString();
			}
				
			// Checking active-high gives polarity 1; anything else gives polarity 0.
			remOut.Polarity = (CController.ERemoteUserOutputPolarity)(optRemUserOutActiveHigh.Checked ? 1 : 0);
			remOut.OnCondition = turnOnCond;
			remOut.OffCondition = turnOffCond;
			remOut.PulseWidth = pulseWidth;
			remOut.Label = label;
			remOut.RobotNumber = int.Parse(cmbUserRemRobot.Text);

			ret = (ErrorCode)AppMain.Controller.SetRemoteUserOutputInfo(page, remOut);
			if (ret == ErrorCode.Success)
			{
				// After a successful save, Add stays enabled only while fewer than 8 outputs
				// exist. Delete is enabled only when the edited output is the last one: with 3
				// outputs, page 3 enables it and page 2 does not.
				b = (byte)((AppMain.Controller.RemoteUserOutputs.Count < 8) ? 1 : 0);
				btnAdd.Enabled = (byte)b != 0;
				b = (byte)((page == AppMain.Controller.RemoteUserOutputs.Count) ? 1 : 0);
				btnDelete.Enabled = (byte)b != 0;
				// The output list is reloaded from the controller before the restart flag is set
				// and the pending-new-output flag is cleared.
				this.LoadRemoteControlOutputs();
				m_restartController = true;
				m_newRemoteUserOutputAdded = false;
			}
			else
			{
				Utils.MsgBox(string.Format(CCaptions.GetCaption(3769), AppMain.Controller.GetErrorMsg((int)ret)));
				return false;
			}
			return (ret == ErrorCode.Success);
		}

		/// <summary>
		/// This page has nothing to write, so the method always reports success.
		/// </summary>
		private bool SaveRobotModel()
		{
			return true;
		}

		private bool SaveRobotCal()
		{
			ErrorCode ret;
			DataRow tableRow;
			int i;
			int[] hofs = new int[9];
			int[] calPls = new int[9];
			int jtIndex;
			bool calPulseLoaded = false;
			bool hofsLoaded = false;

			// backup controller
			AppMain.Controller.CreateBackup();

			// Joints without a row, or with an empty cell, are sent as 0. The Joint column is
			// 1-based, so joint 1 fills index 0 of these 9-element arrays.
			Array.Clear(hofs, 0, hofs.Length);
			Array.Clear(calPls, 0, calPls.Length);

			for (i = 0; i < m_dataTableRobotCal.Rows.Count; i++)
			{
				tableRow = m_dataTableRobotCal.Rows[i];
				jtIndex = (int)tableRow["Joint"] - 1;
				if (!Convert.IsDBNull(tableRow["Hofs"]))
				{
					hofs[jtIndex] = (int)tableRow["Hofs"];
					hofsLoaded = true;
				}
				if (!Convert.IsDBNull(tableRow["Calpls"]))
				{
					calPls[jtIndex] = (int)tableRow["Calpls"];
					calPulseLoaded = true;
				}
			}

			// Each array is sent only if at least one row supplied a value for it. Hofs is written
			// before Calpls, and a Hofs failure returns before Calpls is attempted.
			if (hofsLoaded)
			{
				ret = (ErrorCode)AppMain.Controller.SetHofs(m_robotNumber, hofs);
				if (ret != ErrorCode.Success)
				{
					Utils.MsgBox(AppMain.Controller.MakeErrMsg((int)ret));
					return false;
				}
			}

			if (calPulseLoaded)
			{
				ret = (ErrorCode)AppMain.Controller.SetCalpls(m_robotNumber, calPls);
				if (ret != ErrorCode.Success)
				{
					Utils.MsgBox(AppMain.Controller.MakeErrMsg((int)ret));
					return false;
				}
			}

			return true;
		}

		private bool SaveRobotConfig()
		{
			ErrorCode ret;
			int i;
			string newName;
			int joint;
			bool valid;
			char c;
			int jointNumber;
			int[] hofs = null;
			int[] calPls = null;
			bool nameChanged = false;
			bool serialChanged = false;
			bool calPulsesLoaded;

			// Check robot name for duplicates
			if (!AppMain.Robots.CheckNewName(txtRobotName.Text, m_robotNumber)) return false;

			// The current Hofs and Calpls values are read before anything changes so they can be
			// written back after the controller restart below. Calpls is restored only if this
			// read returns 0.
			AppMain.Controller.GetHofs(m_robotNumber, ref hofs);
			calPulsesLoaded = ((int)AppMain.Controller.GetCalpls(m_robotNumber, ref calPls)) == 0;

			// Check robot name for valid characters
			newName = txtRobotName.Text;
			// A valid name may contain only letters, digits and underscores. For example, Arm_1
			// passes and Arm 1 fails; an empty name passes this loop.
			valid = true;
			for (i = 0; i < newName.Length && valid; i++)
			{
				c = newName[i];
				if (i == 0 && c == ' ')
				{
					valid = false;
				}
				else if (!(char.IsLetterOrDigit(c) || c == '_'))
				{
					valid = false;
				}
			}
			if (!valid)
			{
				Utils.MsgBox(CCaptions.GetCaption(3600), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			// Save name, check DLL name first since this is officially the connecting robot name.
			// Controller is set to refresh robots immediately after changing the robot name.
			// Controller changes the CONNECTING name only and not the actual param like other param such as Calpls.
			if (newName != m_robotName)
			{
				ret = (ErrorCode)AppMain.Controller.SetRobotName(m_robotNumber, newName);
				nameChanged = true;
				if (ret != ErrorCode.Success)
				{
					Utils.MsgBox(AppMain.Controller.MakeErrMsg((int)ret));
					return false;
				}
			}

			// Save serial number
			if (txtRobotSerial.Text != m_robotSerial)
			{
				ret = (ErrorCode)AppMain.Controller.SetRobotSerialNumber(m_robotNumber, txtRobotSerial.Text);
				serialChanged = true;
				if (ret != ErrorCode.Success)
				{
					Utils.MsgBox(AppMain.Controller.MakeErrMsg((int)ret));
					return false;
				}
			}

			// setup joints
			joint = 0;
			// m_dataTableEnabledJoints holds one row per installed joint, so jointNumber advances
			// only on installed joints, while i is the physical joint index used as the bit.
			jointNumber = 0;
			for (i = 0; i < 9; ++i)
			{
				if (m_robot.Joints[i].Installed)
				{
					if ((bool)m_dataTableEnabledJoints.Rows[jointNumber]["Enabled"])
					{
						// Bit i is set for each enabled joint. With joints 0 to 3 installed and
						// joint 2 disabled, the mask becomes 1 + 2 + 8 = 11.
						joint |= (int)Math.Pow(2, i);
					}
					jointNumber++;
				}
			}

			if (joint == 0)
			{
				Utils.MsgBox(CCaptions.GetCaption(3125));
				return false;
			}

			// When setting the enabled joints fails, the error is shown and the method returns
			// false without restarting anything.
			ret = (ErrorCode)AppMain.Controller.SetJointsEnabled(m_robotNumber, joint);
			if (ret != ErrorCode.Success)
			{
				Utils.MsgBox(AppMain.Controller.MakeErrMsg((int)ret));
			}
			else
			{
				// Update robot control, vision and force guide
				AppMain.RobotManager.UpdateControlPanel();
				AppMain.VisionGuide.UpdateRobotControls();
				AppMain.ForceGuide.UpdateRobotControls();

				if (nameChanged)
				{
					// The local robot entry is renamed only after the controller has accepted the
					// new name, and the dependent windows are then refreshed with it.
					AppMain.Robots[m_robotNumber].Name = txtRobotName.Text;
					AppMain.RobotManager.UpdateRobotNames();
					AppMain.VisionGuide.UpdateRobotControls();
					AppMain.ForceGuide.UpdateRobotControls();
					AppMain.UpdateCurrRobotStatus();
				}
				if (serialChanged) AppMain.Robots[m_robotNumber].SerialNumber = txtRobotSerial.Text;

				// Robot Manager and Vision Guide are closed before the controller restart begins.
				AppMain.RobotManager.Close(null, true);
				AppMain.VisionGuide.Close(false);
				// ret holds the restart result only until a Calpls write replaces it, and the
				// method's final result comes from the SetHofs call.
				ret = (ErrorCode)AppMain.RestartController(false, true);

				//After every Disable/Enable of Robot Joints, the controller automatically initialize robot calibration
				//This is by design in the Controller
				//Therefore, it necessary to re-initialized the Calpulses params every time

				if (calPulsesLoaded)
				{
					ret = (ErrorCode)AppMain.Controller.SetCalpls(m_robotNumber, calPls);
				}

				if (ret != ErrorCode.Success)
				{
					Utils.MsgBox(AppMain.Controller.MakeErrMsg((int)ret));
				}

				//to make sure the hofs param is still available after calpulses param initialization
				ret = (ErrorCode)AppMain.Controller.SetHofs(m_robotNumber, hofs);

				if (ret != ErrorCode.Success)
				{
					Utils.MsgBox(AppMain.Controller.MakeErrMsg((int)ret));
				}
				

				// The restart has already happened here, so the pending-restart flag is cleared
				// rather than set.
				m_restartController = false;
				LoadRobotCalibration(); //reload calibration pulses after restart controller
			}
			return (ret == ErrorCode.Success);
		}

		private bool SaveRobotJoint(int jointNumber)
		{
			// A return value of 0 from WritePGJointParams means the joint parameters were written,
			// and only that case flags a controller restart.
			if (CPGRobot.WritePGJointParams(m_robot, jointNumber, false) == 0)
			{
				m_restartController = true;
				return true;
			}

			return false;
		}

		private bool SaveSecurity()
		{
			// Without the EditSecurity right the method returns false before reading any control.
			if (!AppMain.Security.UserHasRight(EUserRights.EditSecurity, false)) return false;

			int node = tabController.SelectedTab.Index;
			string path;
			CSecurityUser user;
			CSecurityGroup group;
			CSecurity security;
			int index;
			TreeNode treeNode;
			int page;

			page = m_currPage;

			// The selected tab index chooses the work: 24 saves login settings, and 25 and 26 save
			// the current user or group. Any other index goes straight to the final save.
			switch (node)
			{
				case 24: // Login
					// The notice is shown only when the enabled state actually changes, and it is
					// compared before the new value is stored.
					if (AppMain.Security.Enabled != chkSecurityEnabled.Checked) Utils.MsgBox(CCaptions.GetCaption(2233));

					// Save values to appMain Object
					AppMain.Security.Enabled = chkSecurityEnabled.Checked;
					AppMain.Security.AutoLogin = chkAutoLogin.Checked;
					path = txtSecurityPath.Text;
					if (!Directory.Exists(path))
					{
						Utils.MsgBox(CCaptions.GetCaption(681), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						return false;
					}
					// A trailing backslash is added so that file names can be appended directly
					// and the path compares equal to SecurityPath.
					path = Utils.AppendBackslash(path);

					security = AppMain.Security;
					// The migration question is asked only while security is enabled and the
					// folder differs, ignoring case.
					if (security.Enabled && string.Compare(path, security.SecurityPath, true) != 0)
					{
						// On Yes, the current rcsam.dat and rcaudit.mdb are copied into the new
						// folder. For each file that already exists there, the user is asked
						// first, and answering No keeps that file.
						if (Utils.AskYesNo(CCaptions.GetCaption(682)) == DialogResult.Yes)
						{
							if (!Directory.Exists(path)) ecCore.CreatePath(path);
							if (!File.Exists(path + "rcsam.dat") ||
								Utils.AskYesNo(string.Format(CCaptions.GetCaption(683), path + "rcsam.dat")) != DialogResult.No)
							{
								File.Copy(AppMain.Security.SecurityPath + "rcsam.dat", path + "rcsam.dat", true);
							}
							if (!File.Exists(path + "rcaudit.mdb") ||
								Utils.AskYesNo(string.Format(CCaptions.GetCaption(683), path + "rcaudit.mdb")) != DialogResult.No)
							{
								File.Copy(AppMain.Security.SecurityPath + "rcaudit.mdb", path + "rcaudit.mdb", true);
							}
						}
						else
						{
							// On No, the files already in the new folder are tried instead. The
							// path is switched and reloaded, and the user must log in and hold
							// both the EditSecurity and SysConfig rights. If that fails, the
							// previous path is restored and reloaded.
							string tempPath;

							Utils.MsgBox(CCaptions.GetCaption(3466));

							security = AppMain.Security;
							tempPath = security.SecurityPath;
							security.SecurityPath = path;
							AppMain.Security.Load();
							// A return value of 0 from Login means the login succeeded.
							if (AppMain.Security.Login() == 0)
							{
								if (AppMain.Security.UserHasRight(EUserRights.EditSecurity, false) &&
									AppMain.Security.UserHasRight(EUserRights.SysConfig, false))
								{
									// This branch returns without calling Security.Save.
									AppMain.Security.SecurityPath = path;
									return true;
								}
								Utils.MsgBox(CCaptions.GetCaption(3467));
							}
							AppMain.Security.SecurityPath = tempPath;
							AppMain.Security.Load();
							return false;
						}
					}
					AppMain.Security.SecurityPath = path;
					return true;

				case 25: // Users
				case 26: // Groups
					// m_currPage is the 1-based position of the selected user or group, so page 1
					// maps to index 0.
					index = page - 1;
					if (node == 26)
					{
						// Groups
						group = AppMain.Security.Groups[index];
						// The name is rejected only if it differs from the current one, ignoring
						// case, and is already used by another group. Changing just the case of
						// its own name is allowed.
						if (string.Compare(group.Name, txtGroupName.Text, true) != 0 &&
							AppMain.Security.GroupExists(txtGroupName.Text))
						{
							Utils.MsgBox(string.Format(CCaptions.GetCaption(674), txtGroupName.Text),
								MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							return false;
						}

						string groupName = txtGroupName.Text;
						group.Name = groupName;
						gboxSecurityGroups.Text = string.Format(CCaptions.GetCaption(703), groupName);

						// Rights is rebuilt from zero as the bitwise OR of every checked item's
						// value.
						group.Rights = 0;
						for (int i = 0; i < chkListGroupRights.Items.Count; i++)
						{
							SListItem li = (SListItem)chkListGroupRights.Items[i];
							if (chkListGroupRights.GetItemChecked(i))
							{
								group.Rights = li.Value | group.Rights;
							}
						}

						// Update Tree View
						treeNode = treeController.Nodes["Security"].Nodes["SecurityGroups"].Nodes["Group" + page.ToString()];
						treeNode.Text = group.Name;

						// Buttons
						btnAdd.Enabled = true;
						// Pages 1 and 2 can never be deleted from this view.
						btnDelete.Enabled = (page > 2);
					}
					else
					{
						// Users
						user = AppMain.Security.Users[index];

						// Name and login ID clashes are each checked against other users with the
						// same case-insensitive rule used for group names.
						if (string.Compare(user.Name, txtUserName.Text, true) != 0 && AppMain.Security.UserExists(txtUserName.Text))
						{
							Utils.MsgBox(string.Format(CCaptions.GetCaption(701), txtUserName.Text),
								MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							return false;
						}
						if (string.Compare(user.LoginID, txtUserLogin.Text, true) != 0 && AppMain.Security.LoginExists(txtUserLogin.Text))
						{
							Utils.MsgBox(string.Format(CCaptions.GetCaption(558), txtUserLogin.Text),
								MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							return false;
						}

						user.Name = txtUserName.Text;
						user.LoginID = txtUserLogin.Text;
						user.Password = txtUserPassword.Text;
						user.GroupID = ((SListItem)cmbUserGroup.SelectedItem).Value;

						gboxSecurityUsers.Text = string.Format(CCaptions.GetCaption(702), user.Name);

						// Update Tree View
						treeNode = treeController.Nodes["Security"].Nodes["SecurityUsers"].Nodes["User" + page.ToString()];
						treeNode.Text = user.Name;

						// Buttons
						btnAdd.Enabled = true;
						btnDelete.Enabled = (page > 2);
					}
					break;
			}

			// The security store is written for the user, group and other tabs, and for login
			// changes that needed no folder prompt.
			return AppMain.Security.Save();
		}

		private bool SaveSimulator()
		{
			ErrorCode ret;
			bool changed;
			ecCore m;
			bool isVirtual;
			int prec = 0;
			int perf = 0;

			isVirtual = AppMain.Controller.IsVirtualConnection;

			changed = false;
			// Controller preferences are saved, and a restart flagged, only when one of the two
			// checkboxes differs from the current value.
			if (AppMain.Controller.SimulatorEnabled != chkEnableSimulator.Checked) changed = true;
			AppMain.Controller.SimulatorEnabled = chkEnableSimulator.Checked;

			if (AppMain.Controller.GenerateCollisionError != chkGenCollisionError.Checked) changed = true;
			AppMain.Controller.GenerateCollisionError = chkGenCollisionError.Checked;
			if (changed)
			{
				ret = (ErrorCode)AppMain.Controller.SaveControllerPrefs();
				m_restartController = true;
			}
			else
			{
				ret = ErrorCode.Success;
			}

			// Virtual settings apply only on a virtual connection and only after the preference
			// save succeeded. Both fields must be filled and both must parse as integers.
			if (isVirtual && ret == ErrorCode.Success)
			{
				if (!string.IsNullOrEmpty(txtPositionPrecision.Text) && !string.IsNullOrEmpty(txtPerformance.Text))
				{
					bool temp2 = int.TryParse(txtPositionPrecision.Text, out prec);
					if (temp2)
					{
						temp2 = int.TryParse(txtPerformance.Text, out perf);
					}

					if (temp2 != true)
					{
						Utils.MsgBox(CCaptions.GetCaption(3083));
						return false;
					}

					ret = (ErrorCode)AppMain.Controller.SaveVirtualSettings(prec, perf);
					// The restart is flagged before ret is checked, so it is set even if
					// SaveVirtualSettings fails.
					m_restartController = true;
				}
				else
				{
					Utils.MsgBox(CCaptions.GetCaption(3116));
					return false;
				}
	
			}

			if (ret != ErrorCode.Success)
			{
				Utils.MsgBox(AppMain.Controller.MakeErrMsg((int)ret));
				return (false);
			}

			m = this.AppMain;
			// The simulator window is closed once the simulator is off.
			if (!m.Controller.SimulatorEnabled) m.Simulator.Close();
			return (ret == ErrorCode.Success);
		}

		private bool SaveStartup()
		{
			bool valid;
			ErrorCode ret;
			byte b;

			// An empty delay is rejected before any preference is changed.
			if (string.IsNullOrEmpty(txtAutoStartDelay.Text))
			{
				Utils.MsgBox(CCaptions.GetCaption(3116));
				return false;
			}

			if (optStandardGUI.Checked)
			{
				AppMain.Preferences.Startup.GUIMode = EGUIMode.Standard;
			}
			else
			{
				AppMain.Preferences.Startup.GUIMode = EGUIMode.EZ;
				// Choosing the EZ GUI mode shows a message that the application must be restarted
				// to use it.
				Utils.MsgBox("MIVOLIX RC+ 7.0 restart is required to use EZ GUI Mode", MessageBoxIcon.Information);
			}

			if (optAuto.Checked)
			{
				AppMain.Preferences.Startup.StartMode = EStartMode.Auto;
			}
			else
			{
				AppMain.Preferences.Startup.StartMode = EStartMode.Program;
			}
			AppMain.Preferences.Startup.AutoStart = chkAutoStart.Checked;

			// b records whether the auto-start-program checkbox differs from the saved preference.
			// Only then is the controller contacted.
			b = (byte)((AppMain.Preferences.Startup.AutoStartProgram != chkAutoStartProgram.Checked) ? 1 : 0);
			int autoDelayVal;
			valid = int.TryParse(txtAutoStartDelay.Text, out autoDelayVal);
			if (valid)
			{
				AppMain.Preferences.Startup.AutoStartDelay = autoDelayVal;
				if ((byte)b != 0)
				{
					// If the controller cannot be connected or is in monitor mode, the method
					// returns false. The GUI mode, start mode, auto-start and delay values are
					// already set in memory by then but have not been saved.
					if (!AppMain.Controller.IsConnected)
					{
						Utils.SetCursor(Cursors.WaitCursor);
						AppMain.Controller.ConnectFromGUI(false);
						if (!AppMain.Controller.IsConnected || AppMain.Controller.MonitorMode)
						{
							Utils.SetCursor(Cursors.Default);
							return false;
						}
					}

					ret = (ErrorCode)AppMain.Controller.SpelIF.SpelSetAutoStart(chkAutoStartProgram.Checked);
					Utils.SetCursor(Cursors.Default);
					if (ret != ErrorCode.Success)
					{
						Utils.MsgBox(AppMain.Controller.GetErrorMsg((int)ret), MessageBoxIcon.Error);
						return false;
					}
				}

				// The auto-start-program preference is stored only after the controller has
				// accepted the change, or when it was unchanged.
				AppMain.Preferences.Startup.AutoStartProgram = chkAutoStartProgram.Checked;
				AppMain.Preferences.Startup.CommandLine = txtCommandLine.Text;
				AppMain.Preferences.Startup.Password = m_startModePassword;
				AppMain.Preferences.Startup.EnableWindowsLogin = chkWinAutoLogin.Checked;
				AppMain.Preferences.Startup.WinLoginDomain = txtWinLoginDomain.Text;
				AppMain.Preferences.Startup.WinLoginName = txtWinLoginUserName.Text;
				AppMain.Preferences.Startup.WinLoginPassword = txtWinLoginPassword.Text;
				// The result of the Save call becomes the method's result.
				return AppMain.Preferences.Startup.Save();								
			}
			else
			{
				// A delay that is not an integer is rejected here. The GUI and start mode values
				// were already assigned above but are not saved.
				Utils.MsgBox(CCaptions.GetCaption(3083));
				return false;
			}
		}
	}
}

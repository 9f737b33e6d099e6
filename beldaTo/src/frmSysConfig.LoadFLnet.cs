/*
 * Fills the system configuration form's pages from controller and sensor state. Each Load method
 * fetches a fresh snapshot (FLnet, Profinet, force sensor port, part feeder, PG robot, remote I/O
 * or remote Ethernet settings) and copies its fields into controls or data tables. Most page
 * loaders set m_loading true while they set controls and clear it at the end; LoadForceSensor
 * saves and restores the previous value instead, so it can run inside another load. Combo
 * selections are found by a linear scan that falls back to index 0 when nothing matches, except
 * the part feeder model, which falls back to no selection. LoadPGParamsFromFile is the only
 * writer: it reads a .pgp file, sends the values to the controller, saves and reloads the
 * manipulator, then refreshes the PG page.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Data;
using System.IO.Ports;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;

using beldaNor;

namespace beldaTo
{
	internal partial class frmSysConfig : System.Windows.Forms.Form
	{
		/// <summary>
		/// Requires the grid's DataSource to be a DataTable with at least four rows, in the order
		/// input area 1, output area 1, input area 2, output area 2; with fewer rows the Rows
		/// indexer throws.
		/// </summary>
		private void LoadFLnetIO()
		{
			DataTable dt = (DataTable)dgFLnetIOConfig.DataSource;
			DataRow dr1 = dt.Rows[0];
			DataRow dr2 = dt.Rows[1];
			DataRow dr3 = dt.Rows[2];
			DataRow dr4 = dt.Rows[3];

			CController.SFbusFLnetInfo fbinfo = new CController.SFbusFLnetInfo();
			// GetFLnetInfo fills a newly created struct by ref, so each load shows the
			// controller's current values.
			AppMain.Controller.GetFLnetInfo(ref fbinfo);

			// Input Area 1
			int nWords = fbinfo.Area1InputWords;
			dr1["Words"] = nWords;
			int nStartAddr = fbinfo.Area1InputStartAddress;
			// "X3" pads to at least three hex digits, so 16 shows as "010"; area 2 below uses four
			// digits.
			dr1["StartAddress"] = nStartAddr.ToString("X3");
			// Each word adds 16 to the address: 4 words starting at 0x010 gives 0x010 + 64 =
			// 0x050, shown as "050".
			int nEndAddr = (nWords * 16) + nStartAddr;
			dr1["EndAddress"] = nEndAddr.ToString("X3");

			// Output Area 1
			nWords = fbinfo.Area1OutputWords;
			dr2["Words"] = nWords;
			nStartAddr = fbinfo.Area1OutputStartAddress;
			dr2["StartAddress"] = nStartAddr.ToString("X3");
			nEndAddr = (nWords * 16) + nStartAddr;
			dr2["EndAddress"] = nEndAddr.ToString("X3");

			// Input Area 2
			nWords = fbinfo.Area2InputWords;
			dr3["Words"] = nWords;
			nStartAddr = fbinfo.Area2InputStartAddress;
			dr3["StartAddress"] = nStartAddr.ToString("X4");
			nEndAddr = (nWords * 16) + nStartAddr;
			dr3["EndAddress"] = nEndAddr.ToString("X4");

			// Output Area 2
			nWords = fbinfo.Area2OutputWords;
			dr4["Words"] = nWords;
			nStartAddr = fbinfo.Area2OutputStartAddress;
			dr4["StartAddress"] = nStartAddr.ToString("X4");
			nEndAddr = (nWords * 16) + nStartAddr;
			dr4["EndAddress"] = nEndAddr.ToString("X4");
		}


		/// <summary>
		/// Takes its own snapshot from the controller. The MAC address goes to a label, while IP
		/// address, node name and the two timing values go to editable text boxes.
		/// </summary>
		private void LoadFLnetNetwork()
		{
			CController.SFbusFLnetInfo fbinfo = new CController.SFbusFLnetInfo();
			AppMain.Controller.GetFLnetInfo(ref fbinfo);

			lblFLnetMacAddress.Text = fbinfo.MACAddress;
			txtFLnetIPAddress.Text = fbinfo.IPAddress;
			txtFLnetNodeName.Text = fbinfo.NodeName;

			int nVal = fbinfo.TokenWatchdogTime;
			txtFLnetTokenWdogTime.Text = nVal.ToString();

            nVal = fbinfo.MinimumFrameIntervalTime;
			txtFLnetMinFrameInterval.Text = nVal.ToString();
		}


		/// <summary>
		/// page is 1-based and indexes the ports of the first force sensor interface unit only;
		/// page 0 or a page past the port count throws.
		/// </summary>
		private void LoadForceSensorIFPort(int page)
		{
			m_loading = true;

			gboxForceSenseIF.Text = string.Format(beldaNor.CCaptions.GetCaption(4053), page);

			CController.SForceSensorIFPortInfo ffPort = (CController.SForceSensorIFPortInfo)AppMain.Controller.ForceSensorIFUnits[0].Ports[page - 1];
            // An empty serial is handled as no sensor on this port: a caption replaces the serial,
            // and the enable checkbox is unchecked and disabled so it cannot be turned on.
            if (string.IsNullOrEmpty(ffPort.Serial))
            {
                lblFSSerial.Text = CCaptions.GetCaption(4218);
                chkFSEnabled.Enabled = false;
                lblFSEnabled.Enabled = false;
                chkFSEnabled.Checked = false;
            }
            else
            {
                lblFSSerial.Text = ffPort.Serial;
                chkFSEnabled.Enabled = true;
                lblFSEnabled.Enabled = true;
                chkFSEnabled.Checked = ffPort.Enabled;
            }
			txtFSName.Text = ffPort.Name;

			// Scans indexes 0, 1, 2 and so on for one equal to RobotNumber. The result equals
			// RobotNumber when it is within the item count; otherwise the scan runs off the end
			// and selects 0. For example, RobotNumber 5 with 3 items, or RobotNumber -1, both
			// select index 0.
			int i = 0;
			if (0 < cmbFSRobot.Items.Count)
			{
				while (true)
				{
					if (i == ffPort.RobotNumber)
					{
						cmbFSRobot.SelectedIndex = i;
						break;
					}
					else
					{
						i++;
						if (i >= cmbFSRobot.Items.Count)
						{
							cmbFSRobot.SelectedIndex = 0;
                            break;
						}
					}
				}
			}
			else
			{
				cmbFSRobot.SelectedIndex = 0;
			}
			txtFSDescription.Text = ffPort.Description;

			// The CheckedChanged handler is invoked directly with a null EventArgs, so its work
			// runs for the state just loaded even if setting Checked raised no event; m_loading is
			// still true at this point.
			chkFSEnabled_CheckedChanged(this, null);

			m_loading = false;
		}

		/// <summary>
		/// Does nothing when page exceeds the sensor count. The caption uses m_currPage while the
		/// sensor is looked up with page, so the two must agree.
		/// </summary>
		private void LoadForceSensor(int page)
		{
			if (page <= AppMain.LegacyForceSensing.Sensors.Count)
			{
				// The incoming m_loading value is restored at the end rather than cleared, so a
				// caller that is already loading stays in loading mode.
				bool loading = m_loading;
				m_loading = true;

				gboxForceSensor.Text = String.Format(CCaptions.GetCaption(3496), m_currPage);
				gboxForceSensor.Visible = true;
				m_noForceSensorsLabel.Visible = false;

				CLegacyForceSensor sensor = AppMain.LegacyForceSensing[page];
				txtNIDAQDevice.Text = sensor.NIDAQDevice;
				// The box shows only the file name, and Tag keeps the full path for later use.
				txtATICalFile.Text = Utils.ExtractFileName(sensor.CalFile);
				txtATICalFile.Tag = sensor.CalFile;

				// Selects the first item whose text equals the sensor's force units exactly
				// (case-sensitive); with no match, index 0 is selected. The torque scan below
				// works the same way.
				int j = 0;
				if (0 < cmbForceUnits.Items.Count)
				{
					while (true)
					{
						if ((string)cmbForceUnits.Items[j] == sensor.ForceUnits)
						{
							cmbForceUnits.SelectedIndex = j;
							break;
						}
						else
						{
							j++;
							if (j >= cmbForceUnits.Items.Count)
							{
								cmbForceUnits.SelectedIndex = 0;
								break;
							}
						}
					}
				}
				else
				{
					cmbForceUnits.SelectedIndex = 0;
				}

				int i = 0;
				if (0 < cmbTorqueUnits.Items.Count)
				{
					while (true)
					{
						if ((string)cmbTorqueUnits.Items[i] == sensor.TorqueUnits)
						{
							cmbTorqueUnits.SelectedIndex = i;
							break;
						}
						else
						{
							i++;
							if (i >= cmbTorqueUnits.Items.Count)
							{
								cmbTorqueUnits.SelectedIndex = 0;
								break;
							}
						}
					}
				}
				else
				{
					cmbTorqueUnits.SelectedIndex = 0;
				}

				// The temperature compensation box can only be checked when the sensor reports it
				// available; otherwise it is both disabled and unchecked.
				chkTempComp.Enabled = sensor.TempCompAvailable;
				if (chkTempComp.Enabled)
				{
					chkTempComp.Checked = sensor.TempCompEnabled;
				}
				else
				{
					chkTempComp.Checked = false;
				}

				m_loading = loading;
			}
		}

		/// <summary>
		/// Rebuilds the children of the SPELController/IOStandard node from scratch. The string
		/// keys given to Nodes.Add identify the pages, and the second argument is the displayed
		/// caption.
		/// </summary>
		private void LoadIOTree()
		{
			TreeNode folderNode;

			TreeNode iONode = treeController.Nodes["SPELController"].Nodes["IOStandard"];
			iONode.Nodes.Clear();
			// The master folder appears when the fieldbus master option is active, or when the
			// master type is HikariHLS or CCSMaster even without that option.
			if (AppMain.Options.IsOptionActive(EOptions.FieldbusMaster) ||
					(m_fbusMasterInfo.Type == CController.EFbusMasterType.HikariHLS ||
					m_fbusMasterInfo.Type == CController.EFbusMasterType.CCSMaster))
			{
				folderNode = iONode.Nodes.Add("FieldbusMaster", CCaptions.GetCaption(3399));
				folderNode.Nodes.Add("FieldbusMasterGeneral", CCaptions.GetCaption(3400));
				// The slaves page is only listed when the master reports at least one slave.
				if (m_fbusMasterInfo.SlaveCount > 0)
				{
					folderNode.Nodes.Add("FieldbusMasterSlaves", CCaptions.GetCaption(3401));
				}
			}

			CController controller = AppMain.Controller;
			// The slave folder appears for RC71-capable controllers or any nonzero slave type.
			// Every branch of the switch adds the General page, and only FLnet, Profinet and
			// EthernetIP add more pages.
			if (controller.SupportedVersions.RC71 || controller.FieldbusSlaveType != 0)
			{
				folderNode = iONode.Nodes.Add("FieldbusSlave", CCaptions.GetCaption(1584));

				switch (AppMain.Controller.FieldbusSlaveType)
				{
					case CController.EFbusSlaveType.FLnet:
						folderNode.Nodes.Add("FieldbusSlaveGeneral", CCaptions.GetCaption(2098));
						folderNode.Nodes.Add("FLnetIOConfig", CCaptions.GetCaption(3342));
						folderNode.Nodes.Add("FLnetNetwork", CCaptions.GetCaption(3343));
						break;

					case CController.EFbusSlaveType.Profinet:
						folderNode.Nodes.Add("FieldbusSlaveGeneral", CCaptions.GetCaption(2098));
						// The Profinet page stays hidden unless the machine registry value
						// Misc/ShowProfinetPage is true; false is passed as the default.
						if (Utils.GetMachineRegistryValue("Misc", "ShowProfinetPage", false))
						{
							folderNode.Nodes.Add("Profinet", CCaptions.GetCaption(3486));
						}
						break;

					case CController.EFbusSlaveType.EthernetIP:
						folderNode.Nodes.Add("FieldbusSlaveGeneral", CCaptions.GetCaption(2098));
						folderNode.Nodes.Add("EthernetIP", CCaptions.GetCaption(3139));
						break;

					default:
						folderNode.Nodes.Add("FieldbusSlaveGeneral", CCaptions.GetCaption(2098));
						break;
				}
			}

			if (AppMain.Controller.SupportsAnalogIO)
			{
				folderNode = iONode.Nodes.Add("AnalogIO", CCaptions.GetCaption(5037));
			}
		}

		/// <summary>
		/// page is 1-based into PartFeeders; page 0 or a page past the feeder count throws.
		/// </summary>
		private void LoadPartFeeder(int page)
		{
			CController.SPartFeeder feeder;
			m_loading = true;

			feeder = AppMain.Controller.PartFeeders[page - 1];

			gboxPartFeeder.Text = String.Format(CCaptions.GetCaption(5709), m_currPage);
			gboxPartFeeder.Visible = true;
			m_noFeedersLabel.Visible = false;

			// Clearing the selection first means a model with no matching SListItem.Value leaves
			// the combo blank, unlike the other combos, which fall back to index 0.
			cmbPFModel.SelectedIndex = -1;
			int i = 0;
			if (0 < cmbPFModel.Items.Count)
			{
				while (true)
				{
					if (((SListItem)cmbPFModel.Items[i]).Value == (int)feeder.Model)
					{
						cmbPFModel.SelectedIndex = i;
						break;
					}
					else
					{
						i++;
						if (i >= cmbPFModel.Items.Count)
						{
							break;
						}
					}
				}
			}

			chkPFEnabled.Checked = feeder.Enabled;
			txtPFName.Text = feeder.Name;
			txtPFIPAddress.Text = feeder.IPAddress;
			txtPFIPMask.Text = feeder.IPMask;
			txtPFPort.Text = feeder.PortNumber.ToString();
			chkPFBacklight.Checked = feeder.BacklightInstalled;
			chkPFHopper.Checked = feeder.HopperInstalled;
			txtPFDesc.Text = feeder.Description;

			// The handler runs directly for the loaded Enabled state. Config is always available,
			// while Test is only enabled for an enabled feeder.
			chkPFEnabled_CheckedChanged(this, null);
			btnConfig.Enabled = true;
			btnTest.Enabled = feeder.Enabled;
			m_loading = false;
		}

		/// <summary>
		/// Reads the PG parameters from the controller into m_robot. On a nonzero return it shows
		/// the error but still fills the fields from whatever m_robot.PGParams holds.
		/// </summary>
		private void LoadPGParams()
		{
			gboxPGParams.Text = String.Format(CCaptions.GetCaption(3375), m_robot.RobotNumber);

			int funcRetVal = CPGRobot.ReadPGParams(m_robot);
			if (funcRetVal != 0)
			{
				Utils.MsgBox(AppMain.Controller.MakeErrMsg(funcRetVal), MessageBoxIcon.Hand);
			}

			txtPGUserModelName.Text = m_robot.PGParams.UserModelName;
			// "0000" pads the version to four digits, so 12 shows as "0012".
			txtPGModelVersion.Text = m_robot.PGParams.ModelVersion.ToString("0000");
			txtPGHomeAccel.Text = m_robot.PGParams.HomeAccel.ToString();
			txtPGHomeSpeed.Text = m_robot.PGParams.HomeSpeed.ToString();
			txtPGMcalAccel.Text = m_robot.PGParams.McalAccel.ToString();
			txtPGMcalSpeed.Text = m_robot.PGParams.McalSpeed.ToString();
		}

		private void LoadPGParamsFromFile()
		{
			int numJoints = 0;
			int j;
			CPGRobot.SPGParams mtrParams;
			CPGRobot.SPGJointParams jntParams;
			string key = null;

			CMyOpenFileDialog dlg = new CMyOpenFileDialog();
			// When the configuration path does not exist, an empty initial directory is used.
			string initdir = ecCore.AppConfigPath;
			if (!Directory.Exists(initdir))
			{
				initdir = "";
			}
			// Builds a two-entry filter, *.pgp files first and all files second, with captions for
			// each entry.
			dlg.Filter = String.Format("{0}|{1}",
					String.Concat(
					CCaptions.GetCaption(3331), " (*.pgp)|*.pgp"),
					String.Concat(CCaptions.GetCaption(3228), " (*.*)|*.*"));
			dlg.InitialDirectory = initdir;
			dlg.Title = CCaptions.GetCaption(2495);

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				string fileName = dlg.FileName;
				CWBCommon fc = new CWBCommon();
				if (fc.EnvOpenFile(fileName))
				{
					Utils.SetCursor(Cursors.WaitCursor);

					mtrParams = m_robot.PGParams;
					fc.EnvGetValue("UserModelName", "PGRobot", ref mtrParams.UserModelName);
					mtrParams.ModelVersion = (short)fc.EnvGetValue("ModelVersion", 0);
					mtrParams.HomeSpeed = fc.EnvGetValue("HomeSpeed", 5);
					mtrParams.HomeAccel = fc.EnvGetValue("HomeAccel", 5);
					mtrParams.McalSpeed = fc.EnvGetValue("McalSpeed", 5);
					mtrParams.McalAccel = fc.EnvGetValue("McalAccel", 5);
					// The joint count from the file is capped at the robot's joint count: a file
					// listing 6 joints for a 4-joint robot reads only Joint1 to Joint4. Zero or a
					// negative count reads no joint sections.
					numJoints = fc.EnvGetValue("NumOfJoints", 0);
					int maxJoints = m_robot.NumOfJoints;
					if (numJoints > maxJoints)
					{
						numJoints = maxJoints;
					}

					if (0 < numJoints)
					{
						j = 1;
						// Reads sections "Joint1/" up to "JointN/" for j = 1..N into Joints[j -
						// 1]; the guard above ensures the do-while body runs only when N is at
						// least 1.
						do
						{
							key = "Joint" + j + "/";
							jntParams = m_robot.Joints[j - 1].PGParams;
							jntParams.AlarmLogic = (CPGRobot.EPGAlarmLogic)fc.EnvGetValue(key + "AlarmLogic", 1);
							jntParams.CalDirection = (CPGRobot.EPGCalDirection)fc.EnvGetValue(key + "CalDirection", 0);
							jntParams.CalJogDelay = fc.EnvGetValue(key + "CalJogDelay", 4);
							jntParams.CalLimitDelay = fc.EnvGetValue(key + "CalLimitDelay", 60);
							jntParams.CalOrgDetectSpeed = fc.EnvGetValue(key + "CalOrgDetectSpeed", 300);
							jntParams.CalScanDelay = fc.EnvGetValue(key + "CalScanDelay", 10);
							jntParams.CalType = (short)fc.EnvGetValue(key + "CalType", 0);
							jntParams.ContinuousMotion = (CPGRobot.EPGEnableDisable)fc.EnvGetValue(key + "ContinuousMotion", 0);
							// The default step values for a joint are its own joint number.
							jntParams.DefHordrStep = fc.EnvGetValue(key + "DefHordrStep", j);
							jntParams.DefMaxRange = fc.EnvGetValue(key + "DefMaxRange", 1000);
							jntParams.DefMcordrStep = fc.EnvGetValue(key + "DefMcordrStep", j);
							jntParams.DefMinRange = fc.EnvGetValue(key + "DefMinRange", 0);
							jntParams.InitPulseWidth = fc.EnvGetValue(key + "InitialPulseWidth", 5000);
							jntParams.LimitStopMode = (CPGRobot.EPGLimitStopMode)fc.EnvGetValue(key + "LimitStopMode", 1);
							jntParams.MarginPulses = fc.EnvGetValue(key + "MarginPulses", 0);
							jntParams.MaxAccel = fc.EnvGetValue(key + "MaxAccel", 500000.0);
							jntParams.MaxDecel = fc.EnvGetValue(key + "MaxDecel", 500000.0);
							jntParams.MaxSpeed = fc.EnvGetValue(key + "MaxSpeed", 100000.0);
							jntParams.MotorType = (CPGRobot.EPGMotorType)fc.EnvGetValue(key + "MotorType", 0);
							jntParams.PhysLogDirection = (CPGRobot.EPGPhysLogDirection)fc.EnvGetValue(key + "PhysLogDirection", 1);
							jntParams.PulseOutput = (CPGRobot.EPGPulseOutput)fc.EnvGetValue(key + "PulseOutput", 0);
							jntParams.RatioJoint = fc.EnvGetValue(key + "RatioJoint", 1000.0);
							jntParams.RatioPulses = fc.EnvGetValue(key + "RatioPulses", 10.0);
							jntParams.RelativeMotion = (CPGRobot.EPGEnableDisable)fc.EnvGetValue(key + "RelativeMotion", 0);
							jntParams.SCurve = (CPGRobot.EPGEnableDisable)fc.EnvGetValue(key + "SCurve", 0);
							jntParams.ZJoint = fc.EnvGetValue(key + "ZJoint", false);
							j++;
						}
						while (j - 1 < numJoints);
					}

					fc.EnvCloseFile();
					// Writes the robot-level parameters first, then joints 1..numJoints in order,
					// and stops at the first joint that returns nonzero.
					int funcRetVal = CPGRobot.WritePGParams(m_robot, true);
					for (j = 0; j < numJoints; j++)
					{
						funcRetVal = CPGRobot.WritePGJointParams(m_robot, j + 1, true);
						if (funcRetVal != 0)
						{
							break;
						}
					}

					// Each step runs only if the previous one returned 0: save the manipulator,
					// then reload it for this robot, and then refresh the PG and model pages. Only
					// then are m_restartController set and m_jointNumber reset to 0.
					if (funcRetVal == 0)
					{
						funcRetVal = AppMain.Controller.PGSaveManipulator();
						if (funcRetVal == 0)
						{
							funcRetVal = AppMain.Controller.PGLoadManipulator(m_robot.RobotNumber, true);
							if (funcRetVal == 0)
							{
								LoadPGParams();
								LoadRobotModel();
								m_restartController = true;
								m_jointNumber = 0;
							}
						}
					}

					// The cursor is restored on both paths, and the message is built from the code
					// of the step that failed.
					if (funcRetVal != 0)
					{
						Utils.SetCursor(Cursors.Default);
						Utils.MsgBox(AppMain.Controller.MakeErrMsg(funcRetVal), MessageBoxIcon.Hand);
					}
					else
					{
						Utils.SetCursor(Cursors.Default);
					}
				}
			}
		}

	    private void LoadProfinet() 
        {
            CController.SProfinetInfo pInfo = new CController.SProfinetInfo();

			// This method is called in two different situations: 1) when the config dialog is first needed
			// and 2) when applying the changes to the controller. When loading the dialog for the first time,
			// though, it's necessary to adjust the positions of a few controls. After loading the
			// dialog, or after each time it's applied, loading should be set back to false.
			if (m_loading)
			{
				// Language IDs 1 to 3 move labels and inputs to fixed pixel positions; any other
				// ID keeps the designer layout.
				switch (ecCore.LangID)
				{
					case 1:
						lblProfinetMacAddressLabel.Left = 10;
						lblProfinetHostName.Left = 10;
						lblProfinetDomainName.Left = 10;
						lblProfinetDNS1.Left = 10;
						lblProfinetDNS2.Left = 10;
						lblProfinetTimeout.Left = 10;
						lblProfinetAddressConfig.Left = 10;
						lblProfinetAddress.Left = 10;
						lblProfinetMask.Left = 10;
						lblProfinetGateway.Left = 10;
						optProfinetStatic.Left = 86;
						optProfinetDHCP.Left = 186;
						lblProfinetMacAddress.Left = 84;
						txtProfinetHostName.Left = 86;
						txtProfinetDomainName.Left = 86;
						txtProfinetDNS1.Left = 86;
						txtProfinetDNS2.Left = 86;
						txtProfinetTimeout.Left = 86;
						txtProfinetAddress.Left = 132;
						txtProfinetMask.Left = 132;
						txtProfinetGateway.Left = 132;
						lblProfinetMillisecs.Left = 138;
						break;

					case 2:
						lblProfinetMacAddressLabel.Left = 36;
						lblProfinetHostName.Left = 36;
						lblProfinetDomainName.Left = 36;
						lblProfinetDNS1.Left = 36;
						lblProfinetDNS2.Left = 36;
						lblProfinetTimeout.Left = 36;
						lblProfinetAddressConfig.Left = 36;
						lblProfinetAddressConfig.Top = 194;
						lblProfinetAddress.Left = 36;
						lblProfinetMask.Left = 36;
						lblProfinetGateway.Left = 36;
						optProfinetDHCP.Left = 192;
						break;

					case 3:
						lblProfinetAddressConfig.AutoSize = false;
						lblProfinetAddressConfig.Width = 76;

						lblProfinetMacAddress.Left = 156;
						txtProfinetHostName.Left = 158;
						txtProfinetDomainName.Left = 158;
						txtProfinetDNS1.Left = 158;
						txtProfinetDNS2.Left = 158;
						txtProfinetTimeout.Left = 158;
						lblProfinetMillisecs.Left = 214;
						optProfinetStatic.Left = 118;
						optProfinetDHCP.Left = 192;
						txtProfinetAddress.Left = 118;
						txtProfinetMask.Left = 118;
						txtProfinetGateway.Left = 118;
						break;

					default:
						break;
				}

				// Note: These items are NOT captioned, per spec
				cmbDAPMode.Items.Clear();
				// The list is cleared first so that a repeated loading pass does not add the two
				// entries twice.
				cmbDAPMode.Items.Add("Ver .1");
				cmbDAPMode.Items.Add("Ver .2");
			}

			// Unlike the layout changes above, the data is fetched and shown on every call,
			// including after an apply.
			AppMain.Controller.GetProfinetInfo(ref pInfo);

			lblProfinetMacAddress.Text = pInfo.MACAddress;
			txtProfinetHostName.Text = pInfo.HostName;
			txtProfinetDomainName.Text = pInfo.DomainName;
			txtProfinetDNS1.Text = pInfo.DNS1;
			txtProfinetDNS2.Text = pInfo.DNS2;

			var tmp = pInfo.Timeout;
			txtProfinetTimeout.Text = tmp.ToString();

			// DHCPEnabled chooses which of the two address mode options gets checked.
			if (pInfo.DHCPEnabled)
				optProfinetDHCP.Checked = true;
			else
				optProfinetStatic.Checked = true;

			txtProfinetAddress.Text = pInfo.IPAddress;
			txtProfinetMask.Text = pInfo.IPMask;
			txtProfinetGateway.Text = pInfo.IPGateway;
		}

		/// <summary>
		/// Rebuilds the table with only enabled, non-hidden signals. The Index column keeps each
		/// signal's position in RemoteInputs, so a row still maps back to its signal after skipped
		/// entries.
		/// </summary>
		private void LoadRemoteControlInputs()
		{
			m_dataTableRemoteIn.Clear();

			for (int index = 0; index < AppMain.Controller.RemoteInputs.Length; index++)
			{
				CController.SRemoteSignal sig = AppMain.Controller.RemoteInputs[index];
				if (sig.Enabled && (!sig.Hidden))
				{
					DataRow row = m_dataTableRemoteIn.NewRow();
					row["Signal"] = sig.Name;

					int bit = sig.Bit;
					// A bit of -1 shows a caption in place of a number.
					if (bit == -1)
					{
						row["Bit"] = CCaptions.GetCaption(848);
					}
					else
					{
						// Type 2 spans 16 bits and type 3 spans 32: bit 8 shows as "8 - 23" for
						// type 2 and "8 - 39" for type 3. Any other type shows the single bit.
						if (sig.ValueType == 2)
						{
							row["Bit"] = String.Format("{0} - {1}", bit, bit + 15);
						}
						else if (sig.ValueType == 3)
						{
							row["Bit"] = String.Format("{0} - {1}", bit, bit + 31);
						}
						else
						{
							row["Bit"] = bit;
						}
					}
					row["Index"] = index;
					m_dataTableRemoteIn.Rows.Add(row);
				}
			}
		}

		/// <summary>
		/// Same filtering and formatting as the inputs, applied to RemoteOutputs and
		/// m_dataTableRemoteOut.
		/// </summary>
		private void LoadRemoteControlOutputs()
		{
			m_dataTableRemoteOut.Clear();

			for (int index = 0; index < AppMain.Controller.RemoteOutputs.Length; index++)
			{
				CController.SRemoteSignal sig = AppMain.Controller.RemoteOutputs[index];
				if (sig.Enabled && (!sig.Hidden))
				{
					DataRow row = m_dataTableRemoteOut.NewRow();
					row["Signal"] = sig.Name;

					int bit = sig.Bit;
					if (bit == -1)
					{
						row["Bit"] = CCaptions.GetCaption(848);
					}
					else
					{
						if (sig.ValueType == 2)
						{
							row["Bit"] = String.Format("{0} - {1}", bit, bit + 15);
						}
						else if (sig.ValueType == 3)
						{
							row["Bit"] = String.Format("{0} - {1}", bit, bit + 31);
						}
						else
						{
							row["Bit"] = bit;
						}
					}
					row["Index"] = index;
					m_dataTableRemoteOut.Rows.Add(row);
				}
			}
		}

		/// <summary>
		/// Asks the controller for the current remote Ethernet settings through SETREMOTEETHERNET
		/// for the current robot. On a nonzero return only the terminator list is refilled, and the
		/// other controls keep their previous contents.
		/// </summary>
		private void LoadRemoteEthernet()
		{
			string response = null;

			cmbRemoteEthernetTerminator.Items.Clear();
			cmbRemoteEthernetTerminator.Items.Add("CR");
			cmbRemoteEthernetTerminator.Items.Add("LF");
			cmbRemoteEthernetTerminator.Items.Add("CRLF");

			string cmd = "SETREMOTEETHERNET";
			CController controller = AppMain.Controller;
			int i = controller.AppMain.Robots.CurrRobotNum;
			if (controller.ExecSPELCmd(i, cmd, ref response, false, false, false, 5000, false, 0) == 0)
			{
				// The response is comma-separated: port, terminator, timeout, password, and an
				// optional monitor-only flag. At least four fields are required for the indexing
				// below.
				string[] paramList = response.Split(new char[] { ',' });

				txtRemoteEthernetTCPIPPort.Text = paramList[0];
				// Any terminator text other than "CR" or "LF" selects CRLF at index 2.
				if (paramList[1] == "CR")
				{
					cmbRemoteEthernetTerminator.SelectedIndex = 0;
				}
				else if (paramList[1] == "LF")
				{
					cmbRemoteEthernetTerminator.SelectedIndex = 1;
				}
				else
				{
					cmbRemoteEthernetTerminator.SelectedIndex = 2;
				}

				// The timeout text is parsed and shown with the invariant culture, so a dot is its
				// decimal mark as in the command Save sends; two decimals, 3 becomes "3.00".
				float timeout = float.Parse(paramList[2], System.Globalization.CultureInfo.InvariantCulture);
				txtRemoteEthernetTimeout.Text = timeout.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);

				// The password has its quotes stripped and is kept in a field, not shown in a
				// control.
				m_remoteEthernetPassword = ecCore.StripQuotes(paramList[3]);

				bool monitorOnly;
				// The fifth field is optional. Only "1" means monitor only, and an absent field
				// counts as false.
				if (paramList.Length > 4)
				{
					monitorOnly = (paramList[4] == "1");
				}
				else
				{
					monitorOnly = false;
				}
				chkRemoteEthernetMonitorOnly.Checked = monitorOnly;
			}
		}
	}
}

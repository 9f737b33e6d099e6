/*
 * Loader methods of the system configuration form fill the remote I/O, RS232, remote user output
 * and robot pages from state held by AppMain, mainly the controller's I/O configuration, its ports
 * and user outputs, and the robot list. Each method clears or overwrites its own controls and data
 * tables first, so calling it again refreshes the page rather than appending. The robot methods
 * share m_robotNumber and m_robot, and LoadRobotModel also refills m_robotInfo, whose matched
 * entry supplies the lengths, payload and image. LoadRobotCalibration must set up the calibration
 * grid before filling it, and LoadRemoteUserOutput raises m_loading while it sets controls.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ecUtils = beldaNor.Utils;
using GCaption = beldaNor.CCaptions;

namespace beldaTo
{
	internal partial class frmSysConfig:System.Windows.Forms.Form
	{
		/// <summary>
		/// Rebuilds the dgRemoteIn "Bits" value list. It adds a "-1" entry, then the fixed bits,
		/// then one range per installed unit in a fixed order: DU1, the extended units by array
		/// index, DU2, DU3, fieldbus slave and fieldbus master. The list order follows this call
		/// order, not bit order. valueType is passed unchanged to every AddRemoteInListItems call.
		/// </summary>
		private void LoadRemoteInValueList(int valueType) 
		{
			CController.SIOConfiguration ioConfig = AppMain.Controller.IOConfiguration;

			// Load Remote In value list with DUs that exist
			dgRemoteIn.DisplayLayout.ValueLists["Bits"].ValueListItems.Clear();
			// The "-1" entry is added before any bit range, so it stays first in the list and is
			// present even when no optional unit is installed. Its data value is the string "-1",
			// not an int.
			Infragistics.Win.ValueListItem vli = new Infragistics.Win.ValueListItem();
			vli.DataValue = "-1";
			vli.DisplayText = GCaption.GetCaption(848);
			dgRemoteIn.DisplayLayout.ValueLists["Bits"].ValueListItems.Add(vli);

			// These bits are added without looking at ioConfig, so the list always holds them even
			// on a controller with no units installed.
			AddRemoteInListItems(valueType, 0, 23);	// Include input bits 0 -> 23 as 'always' available

			if(ioConfig.du1Inputs.installed)		// Add when DU1 bits installed
			{
                AddRemoteInListItems(valueType, ioConfig.du1Inputs.firstBit, ioConfig.du1Inputs.lastBit);
			}

			// Units are visited in array order and uninstalled ones are skipped, so an empty
			// extendedInputs array adds nothing. Each installed unit contributes its own
			// firstBit..lastBit range.
			for(int i = 0; i < ioConfig.extendedInputs.Length; i++)						// Add for each installed extended input unit
			{
				if(ioConfig.extendedInputs[i].installed)
				{
                    AddRemoteInListItems(valueType, ioConfig.extendedInputs[i].firstBit, ioConfig.extendedInputs[i].lastBit);
				}
			}

			if(ioConfig.du2Inputs.installed)		// Add when DU2 bits installed
			{
                AddRemoteInListItems(valueType, ioConfig.du2Inputs.firstBit, ioConfig.du2Inputs.lastBit);
			}

			if(ioConfig.du3Inputs.installed)		// Add when DU3 bits installed
			{
                AddRemoteInListItems(valueType, ioConfig.du3Inputs.firstBit, ioConfig.du3Inputs.lastBit);
			}

            if(ioConfig.fbusSlaveInputs.installed)		// Add when Fieldbus Slave bits installed
			{
                AddRemoteInListItems(valueType, ioConfig.fbusSlaveInputs.firstBit, ioConfig.fbusSlaveInputs.lastBit);
			}

            if (ioConfig.fbusMasterInputs.installed)		// Add when Fieldbus Master bits installed
			{
                AddRemoteInListItems(valueType, ioConfig.fbusMasterInputs.firstBit, ioConfig.fbusMasterInputs.lastBit);
			}
		}

		/// <summary>
		/// Builds the dgRemoteOut "Bits" list in the same way and order as LoadRemoteInValueList,
		/// but uses the output side of each unit and a fixed range of bits 0 to 15.
		/// </summary>
		private void LoadRemoteOutValueList(int valueType) 
		{
			CController.SIOConfiguration ioConfig = AppMain.Controller.IOConfiguration;

			// Load Remote Out value list with DUs that exist
			dgRemoteOut.DisplayLayout.ValueLists["Bits"].ValueListItems.Clear();
			// As on the input side, the "-1" entry goes first, so it leads the list no matter
			// which units are installed.
			Infragistics.Win.ValueListItem vli = new Infragistics.Win.ValueListItem();
			vli.DataValue = "-1";
			vli.DisplayText = GCaption.GetCaption(848);
			dgRemoteOut.DisplayLayout.ValueLists["Bits"].ValueListItems.Add(vli);

			AddRemoteOutListItems(valueType, 0, 15);	// Include ouput bits 0 -> 15 as 'always' available

			if(ioConfig.du1Outputs.installed)		// Add when DU1 bits installed
			{
                AddRemoteOutListItems(valueType, ioConfig.du1Outputs.firstBit, ioConfig.du1Outputs.lastBit);
			}

			// Installed extended output units are added in array order between DU1 and DU2,
			// matching the input list layout.
			for(int i = 0; i < ioConfig.extendedOutputs.Length; i++)						// Add for each installed extended output unit
			{
				if(ioConfig.extendedOutputs[i].installed)
				{
                    AddRemoteOutListItems(valueType, ioConfig.extendedOutputs[i].firstBit, ioConfig.extendedOutputs[i].lastBit);
				}
			}

			if(ioConfig.du2Outputs.installed)		// Add when DU2 bits installed
			{
                AddRemoteOutListItems(valueType, ioConfig.du2Outputs.firstBit, ioConfig.du2Outputs.lastBit);
			}

			if(ioConfig.du3Outputs.installed)		// Add when DU3 bits installed
			{
                AddRemoteOutListItems(valueType, ioConfig.du3Outputs.firstBit, ioConfig.du3Outputs.lastBit);
			}

            if(ioConfig.fbusSlaveOutputs.installed)		// Add when Fieldbus Slave bits installed
			{
                AddRemoteOutListItems(valueType, ioConfig.fbusSlaveOutputs.firstBit, ioConfig.fbusSlaveOutputs.lastBit);
			}

            if (ioConfig.fbusMasterOutputs.installed)		// Add when Fieldbus Master bits installed
			{
                AddRemoteOutListItems(valueType, ioConfig.fbusMasterOutputs.firstBit, ioConfig.fbusMasterOutputs.lastBit);
			}
		}

		/// <summary>
		/// Fills the RS232 port combo with installed ports, then asks the controller for the
		/// current remote COM setting with the SETREMOTECOM command. The reply is split on commas:
		/// field 0 is a port number, field 1 the password and an optional field 2 the monitor-only
		/// flag. If the command returns non-zero, no port is selected and m_remoteRS232Password
		/// keeps its old value.
		/// </summary>
		private void LoadRemoteRS232()
		{
			string value = null;
			string[] words;
			int num;
			bool monitorOnly = false;

			cmbRemoteRS232Port.Items.Clear();

			// Populate the RS232 communications port list with installed ports
            for (int i = 1; i <= AppMain.Controller.RS232Ports.Length; i++)
			{
                // Only installed ports are listed, and each item's text is its 1-based port number
                // i. When a lower port is not installed, item positions and port numbers differ.
                if (((CController.SRS232Port)AppMain.Controller.RS232Ports[i - 1]).installed)
				{
					cmbRemoteRS232Port.Items.Add(i.ToString());
				}
			}

			const string kCommand = "SETREMOTECOM";
			var c = AppMain.Controller;
			int robotNumber = c.AppMain.Robots.CurrRobotNum;
			if (c.ExecSPELCmd(robotNumber, kCommand, ref value, false, false, false, 5000, false, 0) == 0)
			{
				// words[1] is read without a length check and int.Parse is not guarded, so a reply
				// with fewer than two fields or a non-numeric first field throws here.
				words = value.Split(new Char[] {','});
				num = int.Parse(words[0]);
				// The reply number is used as a list position, not matched against item text: with
				// ports 1 and 3 installed, a reply of 2 selects the second item, whose text is
				// "3". Zero, negative or too-large numbers leave the selection unchanged.
				if (num > 0 && num <= cmbRemoteRS232Port.Items.Count)
				{
					cmbRemoteRS232Port.SelectedIndex = num - 1;
				}
				m_remoteRS232Password = ecCore.StripQuotes(words[1]);
				// The flag is set only when exactly three fields arrive and the third is the
				// string "1"; "0", a missing field or a fourth field all give false.
				if (words.Length == 3)
				{
					monitorOnly = (words[2] == "1");
				}
				else monitorOnly = false;
			}

			// This runs even when the command fails, so the box is then cleared rather than left
			// as it was.
			chkRemoteRS232MonitorOnly.Checked = monitorOnly;
		}

		/// <summary>
		/// Shows remote user output number page, 1-based, from
		/// AppMain.Controller.RemoteUserOutputs. A page of 0 hides the group box, and a page above
		/// the count changes nothing on the form.
		/// </summary>
		private void LoadRemoteUserOutput(int page)
		{
			if (page == 0)
			{
				gboxRemoteUserOutput.Visible = false;
			}
			else if (page <= AppMain.Controller.RemoteUserOutputs.Count)
			{
				// The previous m_loading value is saved and restored at the end rather than reset
				// to false, so a caller that already had it set keeps it set. It stays true while
				// every control below is written.
				bool loading = m_loading;
				m_loading = true;

				m_noRemoteUserOutputLabel.Visible = false;
				gboxRemoteUserOutput.Text = String.Format(GCaption.GetCaption(3759), page);
				gboxRemoteUserOutput.Visible = true;

				CController.SRemoteUserOutput remoteUserOutput = AppMain.Controller.RemoteUserOutputs[page - 1];

				// There is no default case, so a type outside Level, Pulse and Latch leaves the
				// option buttons as they were.
				switch (remoteUserOutput.Type)
				{
				case CController.ERemoteUserOutputType.Level:
					optUserRemOutLevel.Checked = true;
					break;
				case CController.ERemoteUserOutputType.Pulse:
					optUserRemOutPulse.Checked = true;
					break;
				case CController.ERemoteUserOutputType.Latch:
					optUserRemOutLatch.Checked = true;
					break;
				}
				// Any polarity other than ActiveHigh selects the active-low option.
				if(remoteUserOutput.Polarity == CController.ERemoteUserOutputPolarity.ActiveHigh)
				{
					optRemUserOutActiveHigh.Checked = true;
				}
				else
				{
					optRemUserOutActiveLow.Checked = true;
				}

				// Conditions are stored with tabs between lines and are shown one per line: "A\tB"
				// becomes "A", newline, "B". The format check then runs on the converted text.
				txtOnCond.Text = remoteUserOutput.OnCondition.Replace("\t", "\r\n");
				txtOffCond.Text = remoteUserOutput.OffCondition.Replace("\t", "\r\n");
				CheckAndFormatCondText(txtOnCond);
				CheckAndFormatCondText(txtOffCond);

				int pulseTime = remoteUserOutput.PulseWidth;
				txtUserRemPulseWidth.Text = pulseTime.ToString();

				txtRemUserOutName.Text = remoteUserOutput.Label;

				int robotNum = remoteUserOutput.RobotNumber;
				int robotIndex;
				// Robot numbers 1 to 16 map to combo index 0 to 15. Any other number, 0 for
				// example, selects index 1, the second item, not the first.
				if (robotNum > 0 && robotNum <= 16)
				{
					robotIndex = robotNum - 1;
				}
				else
				{
					robotIndex = 1;
				}               
				cmbUserRemRobot.SelectedIndex = robotIndex;

				// Delete is enabled only on the last page, so user outputs can be removed from the
				// end only, one at a time.
				btnDelete.Enabled = (page == AppMain.Controller.RemoteUserOutputs.Count);

				m_loading = loading;
			}
		}

		/// <summary>
		/// Rebuilds the amplifier table with one row per installed joint among the first nine of
		/// m_robot. Each row holds the 1-based joint number, a drive unit name or "PG n" or blank,
		/// the amplifier number or blank, and a power text. The grid height is then recalculated
		/// with applyScaling.
		/// </summary>
		private void LoadRobotAmps(bool applyScaling)
		{
			gboxRobotAmps.Text = String.Format(GCaption.GetCaption(1606), m_robotNumber);
			m_dataTableRobotAmps.Rows.Clear();

            // The loop reads the first nine entries of m_robot.Joints, so that array must hold at
            // least nine joints.
            for(int joint = 0; joint < 9; ++joint)
            {
                if(m_robot.Joints[joint].Installed)
                {
				    DataRow newRow = m_dataTableRobotAmps.NewRow();
				    newRow["Joint"] = joint + 1;
                    CDriveUnit driveUnit = null;
                    int duIndex = m_robot.Joints[joint].DriveUnit;
                    int pgBoard = m_robot.Joints[joint].PGBoard;
                    // For the drive unit column a drive unit index wins over a PG board when both
                    // are set. For the power column below, a PG board wins and gives "N/A".
                    if (duIndex > 0)
                    {
                        driveUnit = AppMain.DriveUnits[duIndex];
                        newRow["DriveUnit"] = driveUnit.Name;
                    }
                    else if (pgBoard > 0)
                    {
                        newRow["DriveUnit"] = "PG " + pgBoard;
                    }
                    else
                    {
                        newRow["DriveUnit"] = "";
                    }
                    
				    int ampNum = m_robot.Joints[joint].AmpNumber;
					if (ampNum > 0)
					{
						newRow["Amplifier"] = ampNum;
					}
					else
					{
						newRow["Amplifier"] = "";
					}
                    
                    string power;
			        if (pgBoard > 0)
					{
						power = "N/A";
					}
					else if(duIndex > 0 && ampNum > 0)
					{
                        // The amplifier number is 1-based: ampNum 2 reads amplifiers[1]. An
                        // uninstalled amplifier shows caption 2909 instead of a power value.
                        CDriveUnit.SAmplifier[] amplifiers = driveUnit.Amplifiers;
                        if(amplifiers[ampNum - 1].Installed == true)
                        {
                            power = amplifiers[ampNum - 1].Power;
                        }
                        else
                        {
                            power = GCaption.GetCaption(2909);
                        }
					}
					else
					{
						power = GCaption.GetCaption(2909);
					}
				    newRow["Power"] = power;
				    this.m_dataTableRobotAmps.Rows.Add(newRow);
                }
            }
            // The height is set after all rows are added so the grid fits the current row count.
            dgRobotAmps.Height = ecUtils.CalcGridHeight(dgRobotAmps, applyScaling);
		}

		/// <summary>
		/// Lists only Enabled joints for calibration, whereas the amps table uses Installed. The
		/// first joint is selected and Calibrate is enabled only when at least one joint is listed.
		/// InitRobotCalGrid must run before LoadRobotCalGrid fills the table.
		/// </summary>
		private void LoadRobotCalibration()
		{
			gboxRobotCal.Text = String.Format(GCaption.GetCaption(1593), m_robotNumber);

			// Fill Joint Calibration combo box with Joints that are Enabled
			cmbJointToCal.Items.Clear();

            for (int joint = 0; joint < 9; ++joint )
            {
                if (m_robot.Joints[joint].Enabled)
                {
                    cmbJointToCal.Items.Add((joint + 1).ToString());
                }
            }

			if(cmbJointToCal.Items.Count > 0)
			{
				cmbJointToCal.SelectedIndex = 0;
				btnCalibrate.Enabled = true;
			}
			else btnCalibrate.Enabled = false;

			gboxRobotCal.Enabled = AppMain.Robots.Exist;

			// Init and Fill grid
			InitRobotCalGrid();
			LoadRobotCalGrid();
		}

		/// <summary>
		/// Always clears the calibration table, and refills it only when robots exist. Calpls and
		/// Hofs values come from the controller for m_robotNumber, and each enabled joint gets one
		/// row. The grid height is recalculated only in that branch and without scaling.
		/// </summary>
		private void LoadRobotCalGrid()
		{
			m_dataTableRobotCal.Rows.Clear();
						// Load the calpls grid
			if(AppMain.Robots.Exist)
			{
				int[] hofs = null;
				int[] calpls = null;
				// Each query is checked on its own, with 0 as success, so if one fails only its
				// column is blank.
				bool getHofs = (AppMain.Controller.GetHofs(m_robotNumber, ref hofs) == 0) ? true : false;
				bool getCalpls = (AppMain.Controller.GetCalpls(m_robotNumber, ref calpls) == 0) ? true : false;

                for(int joint = 0; joint < 9; ++joint)						// For each robot joint
                {
                    if(m_robot.Joints[joint].Enabled)
                    {
					    DataRow newRow = m_dataTableRobotCal.NewRow();
					    newRow["Joint"] = joint + 1;
					
					    // A failed query or an array shorter than the joint index gives DBNull, so
					    // the cell shows empty: with six calpls values, an enabled joint 7 gets
					    // DBNull.
					    if(getCalpls && joint < calpls.Length)		// Value retrieved?
					    {
						    newRow["Calpls"] = calpls[joint];		// cal pls value
					    }
					    else
					    {
						    newRow["Calpls"] = DBNull.Value;
					    }

					    if(getHofs && joint < hofs.Length)			// Value retrieved?
					    {
						    newRow["Hofs"] = hofs[joint];			// Hofs value
					    }
					    else
					    {
						    newRow["Hofs"] = DBNull.Value;
					    }

					    m_dataTableRobotCal.Rows.Add(newRow);
                    }
                }

                dgRobotCal.Height = ecUtils.CalcGridHeight(dgRobotCal, false);
			}
		}

		/// <summary>
		/// Reads the robot's name and type with GetRobotInfo and the list of model entries with
		/// GetEnumRobotInfo into m_robotInfo. It then finds the entry whose modelName equals the
		/// name and uses it for lengths, payload and image. Which rows show depends on the robot
		/// type. If either call fails or no entry matches, the fallback at the end shows a reduced
		/// view. The Add and Change buttons are updated in every case.
		/// </summary>
		private void LoadRobotModel()
		{
		    int[] amplifiers = null;
		    beldaNor.SolneLinType portableRobotType = default(beldaNor.SolneLinType);
		    bool batteryless = false;
		    beldaNor.SolneLinFamily robotFamily = default(beldaNor.SolneLinFamily);
		    string name = null, serial = null;
		    string labels = null;
		    bool loaded = false;

			gboxRobotModel.Text = String.Format(GCaption.GetCaption(1591), m_robotNumber);

            int ignoreAmps;
            // Amplifiers are ignored in dry run or when the machine registry value
            // Controller/IgnoreAmps is true; the flag reaches GetEnumRobotInfo as a bool.
            if (AppMain.Controller.DryRun || ecUtils.GetMachineRegistryValue("Controller", "IgnoreAmps", false))
            {
                ignoreAmps = 1;
            }
            else
            {
                ignoreAmps = 0;
            }
            CRobot robot = AppMain.Robots[m_robotNumber];

			int retCode = AppMain.Controller.GetRobotInfo(
				m_robotNumber,
				ref name,
                ref labels,
				ref serial,
                ref robotFamily,
                ref portableRobotType,
				ref amplifiers,
				ref batteryless);
			if (retCode == 0)
			{
				retCode = AppMain.Controller.GetEnumRobotInfo(
                    m_robotNumber,
					(ignoreAmps == 1),
					amplifiers,
					ref m_robotInfo);

				if (retCode == 0)
				{
					// Loop through m_robotInfo and get info for the robot model name
					int index = 0;
					bool found = false;
                    // The Length check keeps the do-while from reading index 0 of an empty array.
                    // Robots.Exist is tested on every pass, so with no robots nothing is found.
                    if(m_robotInfo.Length > 0)
                    {
					do {
						if (AppMain.Robots.Exist)
						{
							// String.Compare without options is case-sensitive, and the loop stops
							// at the first match, so index is left pointing at the entry used
							// below.
							if (String.Compare(m_robotInfo[index].modelName, name) == 0)
							{
								found = true;
								break;
							}
						}
						index++;
					} while(index < m_robotInfo.Length);
                    }

					// The empty-name check stops an entry with an empty modelName from matching an
					// empty name.
					if (found && !String.IsNullOrEmpty(name))
					{
						// Update the labels in "Robot Model" 
						lblRobotModel.Text = name;
						// There is no default case: a type not listed here leaves the length and
						// payload labels as the previous robot set them.
						switch(portableRobotType)
						{
							case beldaNor.SolneLinType.None:				// None: Hide robot lengths
								lblRobotLengthLabel1.Visible = false;
								lblRobotLength1.Visible = false;
								lblRobotLengthLabel2.Visible = false;
								lblRobotLength2.Visible = false;
								lblRobotLengthLabel3.Visible = false;
								lblRobotLength3.Visible = false;
                                lblRobotMaxPayloadLabel.Visible = false;
                                lblRobotMaxPayload.Visible = false;
								break;

							case beldaNor.SolneLinType.Cartesian:			// Cartesian: Show 3 robot lengths (X, Y, Z)
                                // A pulse generator Cartesian robot has no length or payload data to show,
                                // so everything is hidden.
                                if (robot.MotionSystemType == CRobot.EMotionSystemType.PulseGen)
                                {
						            lblRobotLengthLabel1.Visible = false;
						            lblRobotLength1.Visible = false;
						            lblRobotLengthLabel2.Visible = false;
						            lblRobotLength2.Visible = false;
						            lblRobotLengthLabel3.Visible = false;
						            lblRobotLength3.Visible = false;
                                    lblRobotMaxPayloadLabel.Visible = false;
                                    lblRobotMaxPayload.Visible = false;
                                }
                                else
                                {
						            // Caption 2816 is a format string that takes the axis name as
						            // its argument.
						            lblRobotLengthLabel1.Text = String.Format(GCaption.GetCaption(2816), "X");
						            lblRobotLength1.Text = m_robotInfo[index].xLength.ToString() + " mm";
						            lblRobotLengthLabel2.Text = String.Format(GCaption.GetCaption(2816), "Y");
						            lblRobotLength2.Text = m_robotInfo[index].yLength.ToString() + " mm";
						            lblRobotLengthLabel3.Text = String.Format(GCaption.GetCaption(2816), "Z");
						            lblRobotLength3.Text = m_robotInfo[index].zLength.ToString() + " mm";

						            // Each Cartesian length is shown only if the matching joint 1, 2
						            // or 3 is installed.
						            lblRobotLengthLabel1.Visible = robot.Joints[0].Installed;	// Show X
						            lblRobotLength1.Visible = robot.Joints[0].Installed;
						            lblRobotLengthLabel2.Visible = robot.Joints[1].Installed;	// Show Y
						            lblRobotLength2.Visible = robot.Joints[1].Installed;
						            lblRobotLengthLabel3.Visible = robot.Joints[2].Installed;	// Show Z
						            lblRobotLength3.Visible = robot.Joints[2].Installed;
                                    lblRobotMaxPayloadLabel.Visible = false;
                                    lblRobotMaxPayload.Visible = false;
                                }
								break;

							// SCARA and RS robots share this layout: the J1 + J2 row takes xLength
							// and the Z row takes zLength.
							case beldaNor.SolneLinType.Scara:			// SCARA: Show J1 + J2 and Z robot lengths
                            case beldaNor.SolneLinType.RS:
                                lblRobotLengthLabel1.Text = String.Format(GCaption.GetCaption(2816), "J1 + J2");
								lblRobotLength1.Text = m_robotInfo[index].xLength.ToString() + " mm";
								lblRobotLengthLabel2.Text = String.Format(GCaption.GetCaption(2816), "Z");
								lblRobotLength2.Text = m_robotInfo[index].zLength.ToString() + " mm";

								lblRobotLengthLabel1.Visible = true;			// Show J1 + J2
								lblRobotLength1.Visible = true;
								lblRobotLengthLabel2.Visible = true;			// Show Z
								lblRobotLength2.Visible = true;
								lblRobotLengthLabel3.Visible = false;
								lblRobotLength3.Visible = false;
                                lblRobotMaxPayloadLabel.Visible = true;			// Show payload
                                lblRobotMaxPayload.Visible = true;
								// The payload labels move into the third length row so no empty
								// gap is left between rows; the six-axis case moves
								// them to the second row instead.
								lblRobotMaxPayloadLabel.Location = lblRobotLengthLabel3.Location;
								lblRobotMaxPayload.Location = lblRobotLength3.Location;
								break;

							// Caption 281 labels the reach row, filled from xLength.
							case beldaNor.SolneLinType.Cylindrical:		// CYLNDRCL: Show reach and Z robot lengths
								lblRobotLengthLabel1.Text = GCaption.GetCaption(281);
								lblRobotLength1.Text = m_robotInfo[index].xLength.ToString() + " mm";
								lblRobotLengthLabel2.Text = String.Format(GCaption.GetCaption(2816), "Z");
								lblRobotLength2.Text = m_robotInfo[index].zLength.ToString() + " mm";

								lblRobotLengthLabel1.Visible = true;			// Show reach
								lblRobotLength1.Visible = true;
								lblRobotLengthLabel2.Visible = true;			// Show Z
								lblRobotLength2.Visible = true;
								lblRobotLengthLabel3.Visible = false;
								lblRobotLength3.Visible = false;
                                lblRobotMaxPayloadLabel.Visible = true;			// Show payload
                                lblRobotMaxPayload.Visible = true;
								lblRobotMaxPayloadLabel.Location = lblRobotLengthLabel3.Location;
								lblRobotMaxPayload.Location = lblRobotLength3.Location;
								break;

							// SixAxis and N show only the reach from xLength, so the payload moves
							// up to the second row.
							case beldaNor.SolneLinType.SixAxis:			// Six axis: Show reach only
							case beldaNor.SolneLinType.N:
								lblRobotLengthLabel1.Text = GCaption.GetCaption(281);
								lblRobotLength1.Text = m_robotInfo[index].xLength.ToString() + " mm";
								lblRobotLengthLabel1.Visible = true;					// Show reach
								lblRobotLength1.Visible = true;
								lblRobotLengthLabel2.Visible = false;
								lblRobotLength2.Visible = false;
								lblRobotLengthLabel3.Visible = false;					// Hide Z
								lblRobotLength3.Visible = false;
                                lblRobotMaxPayloadLabel.Visible = true;					// Show payload
                                lblRobotMaxPayload.Visible = true;
                                lblRobotMaxPayloadLabel.Location = lblRobotLengthLabel2.Location;
                                lblRobotMaxPayload.Location = lblRobotLength2.Location;
								break;
						}

						lblRobotTypeLabel.Visible = true;								// Show type
						lblRobotType.Visible = true;
                        CRobot myRobot = AppMain.Robots[m_robotNumber];
                        lblRobotType.Text = CRobot.GetRobotTypeName(portableRobotType);

                        // Payload text and the image, loaded from the matched entry's series, are
                        // set only for Standard motion systems; other systems hide the picture.
                        if (robot.MotionSystemType == CRobot.EMotionSystemType.Standard)
                        {
						    lblRobotMaxPayload.Text = String.Format("{0} kg", m_robotInfo[index].maxPayload);
						    picRobot.Visible = true;
						    frmAddRobot.LoadRobotImage(AppMain, picRobot, m_robotInfo[index].series);
                        }
                        else
                        {
						    picRobot.Visible = false;
                        }
						// Only this path sets loaded, so a failed call or an unmatched name falls
						// through to the block below.
						loaded = true;
					}
				}
			}

			if (!loaded)
			{
	            // A pulse generator robot still shows the name and type returned by GetRobotInfo
	            // even without a matching model entry. Otherwise caption 2917 replaces the model
	            // name and the type is hidden. Both paths hide all lengths and the payload and
	            // clear the image.
	            if(robot != null && robot.MotionSystemType == CRobot.EMotionSystemType.PulseGen)
	            {
				    lblRobotModel.Text = name;
	                CRobot myRobot = AppMain.Robots[m_robotNumber];
				    lblRobotType.Text = CRobot.GetRobotTypeName(portableRobotType);
					lblRobotTypeLabel.Visible = true;								// Show type
					lblRobotType.Visible = true;
	            }
				else 
	            {
					lblRobotModel.Text = GCaption.GetCaption(2917);
					lblRobotType.Visible = false;
					lblRobotTypeLabel.Visible = false;
				}

				lblRobotLengthLabel1.Visible = false;				// Hide lengths
				lblRobotLength1.Visible = false;
				lblRobotLengthLabel2.Visible = false;
				lblRobotLength2.Visible = false;
				lblRobotLengthLabel3.Visible = false;
				lblRobotLength3.Visible = false;
	            picRobot.Image = null;
	            lblRobotMaxPayloadLabel.Visible = false;
	            lblRobotMaxPayload.Visible = false;
			}

			// Add is enabled while fewer than 16 robots exist, the same upper bound as the 1 to 16
			// robot numbers accepted in LoadRemoteUserOutput. Change needs at least one robot.
			btnAdd.Enabled = (AppMain.Robots.Count < 16) ? true : false;
			btnChange.Enabled = (AppMain.Robots.Count > 0) ? true : false;
		}

		/// <summary>
		/// Sets up the robot configuration box for m_robotNumber. With no robots it disables and
		/// clears the name and serial fields. Otherwise it fills the enabled-joints grid, enables
		/// the fields and loads them through m_robotName and m_robotSerial, which keep the values
		/// read from the controller.
		/// </summary>
		private void LoadRobotConfig()
		{
			bool b7PosAllowed = false;
		    int[] amplifiers = null;
		    beldaNor.SolneLinType portableRobotType = default(beldaNor.SolneLinType);
		    beldaNor.SolneLinFamily robotFamily = default(beldaNor.SolneLinFamily);
		    string labels = null;

			gboxRobotConfig.Text = String.Format(GCaption.GetCaption(1592), m_robotNumber);
			InitEnabledJointsGrid();

			txtRobotName.ImeMode = System.Windows.Forms.ImeMode.Inherit;
			// The serial box accepts at most 32 characters.
			txtRobotSerial.MaxLength = 32;

			if (!AppMain.Robots.Exist)
			{
				gboxRobotConfig.Enabled = false;
				txtRobotName.Text = "";
				txtRobotName.Enabled = false;
				txtRobotSerial.Text = "";
				txtRobotSerial.Enabled = false;
			}
			else
			{
				// Fill Enabled Joints grid with joint keys
				LoadEnabledJointsGrid();

				gboxRobotConfig.Enabled = true;
				txtRobotName.Enabled = true;
				txtRobotSerial.Enabled = true;
				AppMain.Controller.GetRobotInfo(
					m_robotNumber,
					ref labels,
					ref m_robotName,
					ref m_robotSerial,
                    ref robotFamily,
                    ref portableRobotType,
                    ref amplifiers,
					ref b7PosAllowed);

				txtRobotName.Text = m_robotName;
				txtRobotSerial.Text = m_robotSerial;
			}
		}

		/// <summary>
		/// Rebuilds the Robots branch under SPELController with one node per robot, numbered 1 to
		/// Robots.Count. On a virtual connection the additional axes, calibration and amplifier
		/// nodes are left out, and the amplifier node also needs a Standard motion system. Child
		/// keys such as "RobotModel" repeat under every robot node, so a child is told apart by its
		/// parent, keyed "Robot" plus the robot number.
		/// </summary>
		private void LoadRobotTree()
		{
			bool virtualConnection = AppMain.Controller.IsVirtualConnection;

			// Update robot tree view
			treeController.Nodes["SPELController"].Nodes["Robots"].Nodes.Clear();
		                                                   
			// Fill out each robot
			for(int robot = 1; robot <= AppMain.Robots.Count; ++robot)
			{
                CRobot robotInfo = AppMain.Robots[robot];

				// The 'parent node' for robot
				TreeNode  robotNodeParent = treeController.Nodes["SPELController"].Nodes["Robots"].Nodes.Add(
			    ("Robot" + robot),
			    String.Format(GCaption.GetCaption(1557), robot));

				// SubNodes of robot: Model, Additional Axes, Configuration, Calibration, Amplifiers, PG Parameters
				robotNodeParent.Nodes.Add("RobotModel", GCaption.GetCaption(2105));
                if (!virtualConnection)
                {
                    robotNodeParent.Nodes.Add("RobotAdditionalAxes", GCaption.GetCaption(3298));
                }
                robotNodeParent.Nodes.Add("RobotConfig", GCaption.GetCaption(2106));
                if (!virtualConnection)
                {
                    robotNodeParent.Nodes.Add("RobotCalibration", GCaption.GetCaption(2107));
                    if (robotInfo.MotionSystemType == CRobot.EMotionSystemType.Standard)
                    {
                        robotNodeParent.Nodes.Add("RobotAmps", GCaption.GetCaption(2158));
                    }
                }

                // The PG node is created only when the first joint that is installed and on a PG
                // board is reached, so robots without such joints get none. With joints 3 and 4 on
                // PG boards, one "PGParams" node gets children "RobotJoint3" and "RobotJoint4".
                bool pgSubNodeAdded = false;
                TreeNode pgNode = null;
                for (int joint = 1; joint <= AppMain.Robots[robot].Joints.Length; ++joint)
                {
                    CRobot.SJoint jointConfig = robotInfo.Joints[joint - 1];
                    if (jointConfig.Installed && jointConfig.PGBoard > 0)
                    {
                        if (!pgSubNodeAdded)
                        {
                            pgNode = robotNodeParent.Nodes.Add("PGParams", GCaption.GetCaption(3332));
                            pgSubNodeAdded = true;
                        }
                        pgNode.Nodes.Add("RobotJoint" + joint, String.Format(GCaption.GetCaption(3415), joint));
                    }
                }
			}
		}
    }
}

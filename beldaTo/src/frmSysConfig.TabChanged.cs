/*
 * Event handlers for the system configuration form, keyed mostly on the index of the selected tab
 * in tabController. When the active tab changes, the shared Add, Change, Delete, Defaults, Load,
 * Save, Config, Reset, Update Firmware and Test buttons are shown, hidden, enabled or disabled for
 * that tab. Their click handlers then switch on the same tab index to run the routine for that
 * page. m_currPage is the index of the item or page shown inside the current tab, and several
 * handlers pass it on or check it. The rest are keystroke filters, IP-mode toggles, a network
 * camera reset with an optional repeating test mode, and choice lists for the joint property grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using beldaNor;
using jalmeTix;

namespace beldaTo
{
	internal partial class frmSysConfig : System.Windows.Forms.Form
	{
		private void btnDefaults_Click(object sender, System.EventArgs e)
		{
			// Tabs not listed here do nothing. On tabs 19 and 21, m_currPage tells the routine
			// which page's settings to reset.
			switch (tabController.SelectedTab.Index) 
			{
				case 5:
					PreferencesDefaults();
					break;
				case 17:
					RemoteInDefaults();
					break;
				case 18:
					RemoteOutDefaults();
					break;
				case 19:
					RS232Defaults(m_currPage);
					break;
				case 21:
					TCPIPDefaults(m_currPage);
					break;
				case 33:
					RemoteEthernetDefaults();
					break;
				case 36:
					SimulatorDefaults();
					break;
				case 37:
					RemoteRS232Defaults();
					break;
			}
		}

		private void tabController_ActiveTabChanged(object sender, Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventArgs e)
		{
			bool visCamera;
			bool showBtn;
			bool isSimulator;

			// isSimulator is true only when the controller is connected through a virtual
			// connection. It limits adding drive units on tab 6.
			if (AppMain.Controller.IsConnected && AppMain.Controller.IsVirtualConnection)
				isSimulator = true;
			else
				isSimulator = false;

			// Each case below sets every shared action button, so no state carries over from the
			// previous tab. Enabled is left as it was for buttons the case only hides.
			switch (tabController.ActiveTab.Index) 
			{
				case 5:
				case 19:
				case 21:
				case 33:
				case 37:
					btnAdd.Visible = false;
					btnChange.Visible = false;
					btnDelete.Visible = false;
					btnDefaults.Enabled = true;
					btnDefaults.Visible = true;
					btnLoad.Visible = false;
					btnSave.Visible = false;
					break;
				case 6:
					// Adding is possible only on a virtual connection and while there are fewer
					// than 4 drive units. Visible and Enabled follow the same test.
					btnAdd.Visible = isSimulator && AppMain.DriveUnits.Count < 4;
					btnAdd.Enabled = isSimulator && AppMain.DriveUnits.Count < 4;
					btnChange.Visible = false;
					btnDelete.Visible = false;
					btnDefaults.Visible = false;
					btnLoad.Visible = false;
					btnSave.Visible = false;
					break;
				case 7:
					btnAdd.Visible = true;
					btnAdd.Enabled = AppMain.Robots.Count < 16;
					btnChange.Visible = true;
					btnChange.Enabled = AppMain.Robots.Count > 0;
					btnDelete.Visible = true;
					// Only the last robot can be deleted. For example, with 3 robots the button is
					// enabled only when m_robotNumber is 3, and it stays disabled when
					// m_robotNumber is 0.
					btnDelete.Enabled = m_robotNumber > 0 && m_robotNumber == AppMain.Robots.Count;
					btnDefaults.Visible = false;
					btnLoad.Visible = false;
					btnSave.Visible = false;
					break;
				case 8:
					btnAdd.Visible = true;
					// Adding is disabled once both the S and T axes are installed.
					btnAdd.Enabled = !(m_sAxisInstalled && m_tAxisInstalled);
					btnChange.Visible = false;
					btnDelete.Visible = true;
					// m_robotNumber is used to index AppMain.Robots here, so a robot must be
					// selected when this tab is shown.
					btnDelete.Enabled = AppMain.Robots[m_robotNumber].HasExtraAxes;
					btnDefaults.Visible = false;
					btnLoad.Visible = false;
					btnSave.Visible = false;
					break;
				case 14:
					btnAdd.Visible = true;
					btnAdd.Enabled = true;
					btnChange.Visible = false;
					btnDelete.Visible = true;
					// Only the last encoder row can be deleted. ActiveRow.Index is zero-based, so
					// with 2 encoders the delete button is enabled only when row index 1 is
					// active.
					btnDelete.Enabled = dgConveyorEncoders.ActiveRow != null &&
						dgConveyorEncoders.ActiveRow.Index + 1 == AppMain.Controller.ConveyorEncoders.Count;
					btnDefaults.Visible = false;
					btnLoad.Visible = false;
					btnSave.Visible = false;
					break;
				case 17:
				case 18:
					btnAdd.Visible = false;
					btnChange.Visible = false;
					btnDelete.Visible = false;
					btnDefaults.Enabled = true;
					btnDefaults.Visible = true;
					btnLoad.Visible = true;
					btnSave.Visible = true;
					break;
				case 20:
					btnAdd.Visible = true;
					btnAdd.Enabled = AppMain.Controller.RemoteUserOutputs.Count < 8;
					btnChange.Visible = false;
					btnDelete.Visible = true;
					// Enabled is only cleared when there are no outputs. With one or more outputs
					// it keeps whatever value it already had.
					if (AppMain.Controller.RemoteUserOutputs.Count == 0)
						btnDelete.Enabled = false;
					btnDefaults.Visible = false;
					btnLoad.Visible = false;
					btnSave.Visible = false;
					break;
				case 22:
				case 38:
					btnAdd.Visible = true;
					btnAdd.Enabled = true;
					btnChange.Visible = false;
					btnDelete.Visible = true;
					btnDefaults.Visible = false;
					btnLoad.Visible = false;
					btnSave.Visible = false;
					break;
				case 23:
					btnAdd.Visible = true;
					btnAdd.Enabled = AppMain.VisionGuide.Cameras.Count < 16;
					btnChange.Visible = false;
					btnDelete.Visible = true;
					btnDefaults.Visible = false; 
					btnLoad.Visible = false;
					btnSave.Visible = false;
					break;
				case 25:
				case 26:
					btnAdd.Visible = true;
					btnAdd.Enabled = true;
					btnChange.Visible = false;
					btnDelete.Visible = true;
					// Pages 1 and 2 of these tabs cannot be deleted. This matches
					// chkListUserRights_ItemCheck, which refuses rights changes on the same two
					// pages.
					btnDelete.Enabled = m_currPage > 2;
					btnDefaults.Visible = false; 
					btnLoad.Visible = false;
					btnSave.Visible = false;
					break;
				case 27:
					btnAdd.Visible = false;
					btnChange.Visible = false;
					btnDelete.Visible = false;
					btnDefaults.Visible = false;
					btnLoad.Visible = true;
					btnSave.Visible = true;
					break;
				case 35:
					btnAdd.Visible = true;
					btnAdd.Enabled = AppMain.LegacyForceSensing.Sensors.Count < AppMain.LegacyForceSensing.MaxSensors;
					btnChange.Visible = false;
					btnDelete.Visible = true;
					btnDelete.Enabled = AppMain.LegacyForceSensing.Sensors.Count > 0;
					btnDefaults.Visible = false; 
					btnLoad.Visible = false;
					btnSave.Visible = false;
					break;
				case 36:
					btnAdd.Visible = false;
					btnChange.Visible = false;
					btnDelete.Visible = false;
					btnDefaults.Visible = true;
					btnDefaults.Enabled = AppMain.Controller.IsVirtualConnection;
					btnLoad.Visible = false;
					btnSave.Visible = false;
					break;
				// Tabs 0, 1, 2 and 42 share the default branch, which hides every action button.
				case 0:
				case 1:
				case 2:
				case 42:
				default:
					btnAdd.Visible = false;
					btnChange.Visible = false;
					btnDelete.Visible = false;
					btnDefaults.Visible = false;
					btnLoad.Visible = false;
					btnSave.Visible = false;
					break;
			}
			// These buttons are set after the switch on every tab change. Config shows on tabs 23
			// and 41, Reset and Update Firmware only on 23, and Test only on 41.
			btnConfig.Visible = tabController.ActiveTab.Index == 23 || tabController.ActiveTab.Index == 41;
			visCamera = tabController.ActiveTab.Index == 23;
			btnReset.Visible = visCamera;
			btnUpdateFirmware.Visible = visCamera;
			showBtn = tabController.ActiveTab.Index == 41;
			btnTest.Visible = showBtn;
		}

		private void txtRS232Timeout_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Allows digits, '.', and the control characters with codes 8, 3, 22 and 24 (backspace
			// and the Ctrl+C, Ctrl+V and Ctrl+X keys). Any other character is replaced with the
			// null character, which discards it.
			if (!char.IsDigit(e.KeyChar) && e.KeyChar.ToString() != "." && e.KeyChar != (char)8
				&& e.KeyChar != (char)3 && e.KeyChar != (char)22 && e.KeyChar != (char)24)
				e.KeyChar = (char)0;
		}

		private void txtTCPIPPort_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Same filter as the timeout boxes, except that '.' is also rejected, so only a whole
			// port number can be typed.
			if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)8
				&& e.KeyChar != (char)3 && e.KeyChar != (char)22 && e.KeyChar != (char)24)
				e.KeyChar = (char)0;
		}
		
		private void txtTCPIPTimeout_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!char.IsDigit(e.KeyChar) && e.KeyChar.ToString() != "." && e.KeyChar != (char)8
				&& e.KeyChar != (char)3 && e.KeyChar != (char)22 && e.KeyChar != (char)24)
				e.KeyChar = (char)0;
		}

		private void txtHostName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Letters are rejected as well, so this box accepts only digits and dots.
			if (!char.IsDigit(e.KeyChar) && e.KeyChar.ToString() != "." && e.KeyChar != (char)8
				&& e.KeyChar != (char)3 && e.KeyChar != (char)22 && e.KeyChar != (char)24)
				e.KeyChar = (char)0;
		}

		private void optEnetIPDHCP_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged fires on both radio buttons when the choice moves. Acting only when
			// this one becomes checked keeps DataChanged from being raised twice. DHCP disables
			// the static address, mask and gateway fields.
			if (optEnetIPDHCP.Checked == true) 
			{
				lblEnetIPAddress.Enabled = false;
				lblEnetIPMask.Enabled = false;
				lblEnetIPGateway.Enabled = false;
				txtEnetIPAddress.Enabled = false;
				txtEnetIPMask.Enabled = false;
				txtEnetIPGateway.Enabled = false;
				DataChanged(sender, e);
			}
		}

		private void optEnetIPStatic_CheckedChanged(object sender, System.EventArgs e)
		{
			// Static addressing re-enables the fields that the DHCP handler disables.
			if (optEnetIPStatic.Checked == true) 
			{
				lblEnetIPAddress.Enabled = true;
				lblEnetIPMask.Enabled = true;
				lblEnetIPGateway.Enabled = true;
				txtEnetIPAddress.Enabled = true;
				txtEnetIPMask.Enabled = true;
				txtEnetIPGateway.Enabled = true;
				DataChanged(sender, e);
			}
		}

		private void btnLoad_Click(object sender, System.EventArgs e)
		{
			// Tabs 17 and 18 share one remote settings file routine, and tab 27 loads PG
			// parameters. Other tabs do nothing.
			switch(tabController.SelectedTab.Index)
			{
				case 17:
				case 18:
					LoadRemotesFromFile();
					break;
				case 27:
					LoadPGParamsFromFile();
					break;
			}			
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			switch(tabController.SelectedTab.Index)
			{
				case 17:
				case 18:
					SaveRemotesToFile();
					break;
				case 27:
					SavePGParamsToFile();
					break;
			}			
		}

		private void dgEnabledJoints_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			DataChanged(sender, null);
		}

        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            // Tabs 22, 23 and 38 share AddVision. Tab 41 is handled here even though the
            // tab-change handler's default branch hides btnAdd on that tab.
            switch (tabController.SelectedTab.Index)
            {
                case 6:
                    AddDriveUnit();
                    break;
                case 7:
                    AddRobot();
                    break;
                case 8:
                    AddAdditionalAxis();
                    break;
                case 14:
                    AddConveyorEncoder();
                    break;
                case 20:
                    AddRemoteUserOutput();
                    break;
                case 22:
                case 23:
                case 38:
                    AddVision();
                    break;
                case 25:
                    AddSecurityUser();
                    break;
                case 26:
                    AddSecurityGroup();
                    break;
                case 35:
                    AddForceSensor();
                    break;
                case 41:
                    AddPartFeeder();
                    break;
            }
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            switch (tabController.SelectedTab.Index)
            {
                case 6:
                    DeleteDriveUnit();
                    break;
                case 7:
                    DeleteRobot();
                    break;
                case 8:
                    DeleteAdditionalAxis();
                    break;
                case 14:
                    DeleteConveyorEncoder();
                    break;
                case 20:
                    DeleteRemoteUserOutput();
                    break;
                case 22:
                case 23:
                case 38:
                    DeleteVision();
                    break;
                case 25:
                    DeleteSecurityUser();
                    break;
                case 26:
                    DeleteSecurityGroup();
                    break;
                case 35:
                    DeleteForceSensor();
                    break;
                case 41:
                    DeletePartFeeder();
                    break;
            }
        }	

        private void btnConfig_Click(object sender, System.EventArgs e)
        {
            switch (tabController.SelectedTab.Index)
            {
                case 23:
                    ConfigVision();
                    break;
                case 41:
                    ConfigPartFeeder();
                    break;
            }
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            Label cycleLabel;
            int i, cycle;
            int cameraIndex = m_currPage;
            CCamera camera;


            // Any answer except No goes ahead. If the answer is No, nothing below runs, including
            // the finally block.
            if (Utils.AskYesNo(string.Format(CCaptions.GetCaption(3213), cameraIndex)) != DialogResult.No)
            {
                int result;
                ecCore core;
                bool testReset;

                try
                {
                    // TestReset is read from the machine registry under "Vision" and defaults to
                    // false when absent.
                    testReset = Utils.GetMachineRegistryValue("Vision", "TestReset", false);
                    // Buttons are disabled so no other camera action can start during the reset.
                    // The vision guide and run window are closed and pending events processed
                    // before the network cameras are disconnected.
                    btnAdd.Enabled = false;
                    btnDelete.Enabled = false;
                    btnReset.Enabled = false;
                    btnConfig.Enabled = false;
                    btnUpdateFirmware.Enabled = false;
                    AppMain.VisionGuide.Close();
                    AppMain.RunWindow.Close();
                    Utils.MyDoEvents();
                    AppMain.VisionGuide.Vision.DisconnectNetworkCameras();

                    if (testReset)
                    {
                        if (Utils.AskYesNo("Test Reset mode was detected from the registry." +
                                    "\n\nIn this mode, the CV will be reset continuously." +
                                    "\n\nIf the camera does not exist after reset, the test will stop." +
                                    "\n\nContinue?") != DialogResult.Yes)
                        {
                            // Declining test mode falls through to the single reset below.
                            testReset = false;
                        }
                        else
                        {
                            cycleLabel = new Label();
                            // A temporary label at the bottom left of the camera group box shows
                            // the cycle count. It is disposed when the loop ends.
                            cycleLabel.Parent = gboxCameraConfig;
                            cycleLabel.Location = new Point(10, gboxCameraConfig.Height - 20);
                            cycleLabel.Visible = true;
                            cycleLabel.AutoSize = true;
                            camera = AppMain.VisionGuide.Cameras[cameraIndex];
                            cycle = 0;
                            // Resets the camera repeatedly, pausing with Utils.Delay(5000) between
                            // cycles. The loop stops only when Reset returns 10507 or the camera
                            // no longer exists. testReset stays true afterwards, so the single
                            // reset below is skipped.
                            while (true)
                            {
                                ++cycle;
                                cycleLabel.Text = string.Format("Reset test cycle = {0}", cycle);
                                result = camera.NetworkCamera.Reset();
                                if (result == 10507)
                                {
                                    Utils.MsgBox("Reset test aborted.");
                                    cycleLabel.Dispose();
                                    break;
                                }
                                if (camera.Exists == false)
                                {
                                    Utils.MsgBox(string.Format("Camera does not exist after reset, cycle count = {0}.\n\nReset test is aborted.", cycle));
                                    cycleLabel.Dispose();
                                    break;
                                }
                                Utils.Delay(5000);
                            }
                        }
                    }
                    if (!testReset)
                    {
                        // A result of 0 is treated as success. Any other result skips the file
                        // update and only re-enables the buttons.
                        result = AppMain.VisionGuide.Cameras[cameraIndex].NetworkCamera.Reset();
                        if (result == 0)
                        {
                            Utils.SetCursor(Cursors.WaitCursor);
                            string ipAddress = AppMain.VisionGuide.Cameras[cameraIndex].IPAddress;
                            // Cameras are indexed from 1 to Count here. Every real network camera
                            // with the same IP address as the reset one has FilesUpdated cleared,
                            // so its files are resent.
                            for (i = 1; i <= AppMain.VisionGuide.Cameras.Count; ++i)
                            {
                                camera = AppMain.VisionGuide.Cameras[i];
                                if (camera.IsRealNetworkCamera && camera.IPAddress == ipAddress)
                                {
                                    camera.NetworkCamera.FilesUpdated = false;
                                }
                            }
                            core = AppMain;
                            // With a project open, the camera files are updated, the build is
                            // re-enabled and the project is marked as needing a rebuild and saved.
                            // With no project, only the flags above change.
                            if (core.Project.IsOpen)
                            {
                                core.VisionGuide.UpdateNetworkCameraFiles(true, false);
                                AppMain.EnableProjectBuild(true);
                                AppMain.Project.BuildComplete = false;
                                AppMain.Project.RebuildRequired = true;
                                AppMain.Project.SaveProjectFile();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the reset path is reported in a message box instead of
                    // propagating.
                    Utils.SetCursor(Cursors.Default);
                    Utils.MsgBox(ex.Message);
                }
                finally
                {
                    btnAdd.Enabled = true;
                    // Delete is re-enabled only when the current camera is the last one. The other
                    // buttons are enabled regardless of the tab's earlier state.
                    btnDelete.Enabled = m_currPage == AppMain.VisionGuide.Cameras.Count;
                    btnReset.Enabled = true;
                    btnConfig.Enabled = true;
                    btnUpdateFirmware.Enabled = true;
                    Utils.SetCursor(Cursors.Default);
                }
            }
        }

        private void btnUpdateFirmware_Click(object sender, EventArgs e)
        {
            int cameraIndex = m_currPage;

            // The vision guide and run window are closed and pending events processed before the
            // firmware update runs on the camera for m_currPage.
            AppMain.VisionGuide.Close(false);
            AppMain.RunWindow.Close();
            Utils.MyDoEvents();
            AppMain.VisionGuide.Cameras[cameraIndex].NetworkCamera.UpdateFirmware();
        }

        private void chkListUserRights_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            string message = null;
            // Changes made while m_loading is true are ignored, so filling the list does not mark
            // the data as changed.
            if (m_loading == false)
            {
                int page = m_currPage;
                switch (page)
                {
                    case 1:
                        message = CCaptions.GetCaption(675);
                        break;
                    case 2:
                        message = CCaptions.GetCaption(669);
                        break;
                }

                if (message != null)
                {
                    Utils.MsgBox(message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // On pages 1 and 2 the check change is cancelled by restoring the current
                    // value, after a caption explains why. Other pages raise DataChanged.
                    e.NewValue = e.CurrentValue;
                }
                else
                {
                    DataChanged(sender, null);
                }
            }
        }

        private void btnSecurityBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();

            // The dialog opens at the current security path. Any result other than Cancel is
            // accepted, and the chosen path passes through Utils.RemoveBackslash before it is
            // stored.
            dialog.SelectedPath = AppMain.Security.SecurityPath;
            dialog.Description = CCaptions.GetCaption(821);
            dialog.ShowNewFolderButton = true;

            if (dialog.ShowDialog() != DialogResult.Cancel)
            {
                txtSecurityPath.Text = Utils.RemoveBackslash(dialog.SelectedPath);
                DataChanged(sender, null);
            }
        }
		
		private void dgJoint_BtnClick(object sender, AxPropGrid70._DPropGridEvents_BtnClickEvent e)
		{
		
		}

		private void dgJoint_LoadPropChoice(object sender, AxPropGrid70._DPropGridEvents_LoadPropChoiceEvent e)
		{
			// The property's code decides how the grid's choice list for that property is filled.
			switch (m_jointProps[e.propNum].PropCode) 
			{
				case 1:
				case 2:
				case 7:
				case 8:
				case 9:
				case 15:
				case 17:
				case 22:
				case 24:
				case 25:
				case 28:
				case 29:
					// For these codes the choice text comes straight from the property's own
					// choice names, by position.
					e.choice = m_jointProps[e.propNum].GetChoiceNameByIndex(e.choiceNum);
					break;
				case 10:
				case 11:
				{
					// For codes 10 and 11 the choices are the installed joints with a PG board,
					// and e.choiceNum counts only those joints. For example, if only joints 1 and
					// 3 qualify, choiceNum 1 is reached at i = 2 and yields "3". The break leaves
					// only the for loop. A choiceNum past the last qualifying joint leaves
					// e.choice unset.
					int count = 0;
					int arrayLen = m_robot.Joints.Length;
					for (int i = 0; i < arrayLen; ++i)
					{
						CRobot.SJoint joint = m_robot.Joints[i];
						if (joint.Installed && joint.PGBoard > 0)
						{
							if (count == e.choiceNum)
							{
								e.choice = Convert.ToString(i + 1);
								break;
							}
							else 
							{
								++count;
							}
						}
					}
					break;
				}
			}
		}
	}
}

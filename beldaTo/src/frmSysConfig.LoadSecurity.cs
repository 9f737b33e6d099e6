/*
 * Copies the controller's serial and TCP/IP port settings, security groups and users, simulator,
 * startup preferences and vision setup from the application objects into the system configuration
 * form's controls. Page arguments are 1-based indexes into the matching collection. The RS232
 * loader also treats pages above 1000 as PC ports. Most loaders raise the shared m_loading flag
 * while they fill controls and lower it afterward. LoadSecurity and LoadVision instead read that
 * flag to decide whether to apply one-time layout adjustments for the interface language.
 * LoadSecurity builds the rights checklist that LoadSecurityGroup then ticks by bit mask, so it
 * has to run first.
 */
namespace beldaTo
{
	using System;
	using System.Drawing;
	using System.EnterpriseServices;
	using System.Management;
	using System.Runtime.Serialization.Formatters.Soap;
	using System.Windows.Forms;

	using beldaNor;
	using jalmeTix;
	using Infragistics.Win.UltraWinToolbars;
	using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win.UltraWinDock;
	using Infragistics.Win.UltraWinGrid;

	internal partial class frmSysConfig : System.Windows.Forms.Form 
	{
		/// <summary>
		/// A page above 1000 selects a PC port at index page-1001, and any other page selects a
		/// controller port at index page-1. For example, page 1003 reads PCRS232Ports[2] and page 1
		/// reads RS232Ports[0]. The port is held as an object and cast to CController.SRS232Port at
		/// each field read.
		/// </summary>
		private void LoadRS232Port(int page)
		{
			m_loading = true;
			object port;

			if (page > 1000)
			{
				// Only PC ports show the enabled checkbox; controller ports hide it.
				port = AppMain.Controller.PCRS232Ports[page - 1001];
				chkRS232Enabled.Visible = true;
				lblPCRS232Port.Visible = true;
				cmbPCRS232Port.Visible = true;
				chkRS232Enabled.Checked = ((CController.SRS232Port)port).enabled;
			}
			else
			{
				port = AppMain.Controller.RS232Ports[page - 1];
				chkRS232Enabled.Visible = false;
				// Controller ports show the PC port picker only on a virtual connection.
				lblPCRS232Port.Visible = AppMain.Controller.IsVirtualConnection;
				cmbPCRS232Port.Visible = AppMain.Controller.IsVirtualConnection;
			}

			// The port name is matched against the picker entries without regard to case.
			if (page > 1000 || AppMain.Controller.IsVirtualConnection)
			{
				int i;
				for (i = 0; (i < cmbPCRS232Port.Items.Count); i++)
				{
					if(String.Compare((string)cmbPCRS232Port.Items[i], ((CController.SRS232Port)port).portName, true) == 0)
					{
						cmbPCRS232Port.SelectedIndex = i;
						break;
					}
				}

				// i reaches Items.Count only when the loop ended without a match, so the first
				// entry is selected. The list must hold at least one entry here, since setting
				// SelectedIndex to 0 on an empty list throws.
				if(i == cmbPCRS232Port.Items.Count)
					cmbPCRS232Port.SelectedIndex = 0;
			}

			gboxRS232Port.Text = String.Format(CCaptions.GetCaption(1610), ((CController.SRS232Port)port).portNumber);
			int baudRate = ((CController.SRS232Port)port).baudRate;
			cmbBaudRate.Text = baudRate.ToString();

			// Each list control holds SListItem entries whose Value is compared with the port's
			// enum field cast to int. When nothing matches, the control keeps whatever selection
			// it already had, such as the one left by the previous page.
			int j;
			for (j = 0; (j < cmbParity.Items.Count); j++) {
				if (((beldaNor.SListItem)cmbParity.Items[j]).Value == (int)((CController.SRS232Port)port).parity) {
					cmbParity.SelectedIndex = j;
					break;
				}
			}

			for (j = 0; (j < cmbRS232Terminator.Items.Count); j++) {
				if (((beldaNor.SListItem)cmbRS232Terminator.Items[j]).Value == (int)((CController.SRS232Port)port).terminator) {
					cmbRS232Terminator.SelectedIndex = j;
					break;
				}
			}

			for (j = 0; (j < cmbRS232SoftFlow.Items.Count); j++) {
				if (((beldaNor.SListItem)cmbRS232SoftFlow.Items[j]).Value == (int)((CController.SRS232Port)port).softwareFlow) {
					cmbRS232SoftFlow.SelectedIndex = j;
					break;
				}
			}

			for (j = 0; (j < cmbRS232HardFlow.Items.Count); j++) {
				if (((beldaNor.SListItem)cmbRS232HardFlow.Items[j]).Value == (int)((CController.SRS232Port)port).hardwareFlow) {
					cmbRS232HardFlow.SelectedIndex = j;
					break;
				}
			}

			int dataBits = ((CController.SRS232Port)port).dataBits;
			cmbDataBits.Text = dataBits.ToString();

			int stopBits = ((CController.SRS232Port)port).stopBits;
			cmbStopBits.Text = stopBits.ToString();

			float timeout = ((CController.SRS232Port)port).timeout;
			txtRS232Timeout.Text = timeout.ToString();

			CController con = AppMain.Controller;

			// The real/simulated choice is set only when RC71 is supported and the connection is
			// virtual. Otherwise both option buttons keep their previous state.
			if (con.SupportedVersions.RC71 && con.IsVirtualConnection)
				if (((CController.SRS232Port)port).isRealPort)
					optRealRS232.Checked = true;
				else
					optSimRS232.Checked = true;

			m_loading = false;
		}
		/// <summary>
		/// The language layout offsets are applied only when the caller has already raised
		/// m_loading. This method neither sets nor clears that flag.
		/// </summary>
		private void LoadSecurity()
		{
			// A LangID without a case keeps the designer layout.
			if (m_loading)
				switch (ecCore.LangID)
				{
					case 1:
						chkAutoLogin.AutoSize = true;
						lblUserName.Left = 54;
						lblUserLogin.Left = 54;
						lblUserPassword.Left = 54;
						lblUserGroup.Left = 54;
						txtGroupName.Left = 136;
						break;

					case 2:
					case 4:
					case 5:
						lblUserName.Left = 54;
						lblUserLogin.Left = 54;
						lblUserPassword.Left = 54;
						lblUserGroup.Left = 54;
						txtUserName.Left = 130;
						txtUserLogin.Left = 130;
						txtUserPassword.Left = 130;
						cmbUserGroup.Left = 130;
						break;

					case 3:
						lblUserName.Left = 46;
						lblUserLogin.Left = 46;
						lblUserPassword.Left = 46;
						lblUserGroup.Left = 46;
						txtUserName.Left = 138;
						txtUserLogin.Left = 138;
						txtUserPassword.Left = 138;
						cmbUserGroup.Left = 138;
						lblGroupName.Left = 58;
						txtGroupName.Left = 108;
						txtGroupName.Width = 162;
						lblGroupRights.Left = 58;
						chkListGroupRights.Left = 58;
						chkListGroupRights.Width = 212;
						break;
				}

			chkSecurityEnabled.Checked = AppMain.Security.Enabled;
			chkAutoLogin.Checked = AppMain.Security.AutoLogin;
			txtSecurityPath.Text = Utils.RemoveBackslash(AppMain.Security.SecurityPath);

			// With Sorted on, the displayed order follows each item's text rather than the order
			// of the Add calls below.
			chkListGroupRights.CheckOnClick = true;
			chkListGroupRights.Sorted = true;
			// The list is cleared first so that repeated calls do not duplicate the entries.
			chkListGroupRights.Items.Clear();
			// Each item's Value is a rights enum cast to int. LoadSecurityGroup ANDs it with a
			// group's Rights, so these values act as bit flags.
			chkListGroupRights.Items.Add(new SListItem(CCaptions.GetCaption(714), (int)ESecurityRights.ESR_EDIT_PROGRAM));
			chkListGroupRights.Items.Add(new SListItem(CCaptions.GetCaption(715), (int)ESecurityRights.ESR_PLAY_PROGRAM));
			chkListGroupRights.Items.Add(new SListItem(CCaptions.GetCaption(716), (int)ESecurityRights.ESR_SYSTEM_CONFIG));
			chkListGroupRights.Items.Add(new SListItem(CCaptions.GetCaption(717), (int)ESecurityRights.ESR_VAR_LIST_EDIT));
			chkListGroupRights.Items.Add(new SListItem(CCaptions.GetCaption(718), (int)ESecurityRights.ESR_VAR_SCREEN_EDIT));
			// The force guide and feeder rights appear only when those modules are enabled. A
			// group holding those bits gets no checkbox for them.
			if(AppMain.ForceGuide.Enabled)
				chkListGroupRights.Items.Add(new SListItem(CCaptions.GetCaption(5057), (int)ESecurityRights.ESR_FORCE_GUIDE_CONFIG));
			if (AppMain.PartFeeding.Enabled)
				chkListGroupRights.Items.Add(new SListItem(CCaptions.GetCaption(5058), (int)ESecurityRights.ESR_FEEDER_CONTROL));
			chkListGroupRights.Items.Add(new SListItem(CCaptions.GetCaption(731), (int)ESecurityRights.ESR_GENERATE_FAULT));
			chkListGroupRights.Items.Add(new SListItem(CCaptions.GetCaption(719), (int)ESecurityRights.ESR_MANUAL_CONTROL));
			chkListGroupRights.Items.Add(new SListItem(CCaptions.GetCaption(720), (int)ESecurityRights.ESR_CONTROL));
			chkListGroupRights.Items.Add(new SListItem(CCaptions.GetCaption(721), (int)ESecurityRights.ESR_TEACH));
			chkListGroupRights.Items.Add(new SListItem(CCaptions.GetCaption(722), (int)ESecurityRights.ESR_HANDLING));
			chkListGroupRights.Items.Add(new SListItem(CCaptions.GetCaption(723), (int)ESecurityRights.ESR_EDIT));
			chkListGroupRights.Items.Add(new SListItem(CCaptions.GetCaption(724), (int)ESecurityRights.ESR_PLAY));
			chkListGroupRights.Items.Add(new SListItem(CCaptions.GetCaption(725), (int)ESecurityRights.ESR_FILE));
			chkListGroupRights.Items.Add(new SListItem(CCaptions.GetCaption(726), (int)ESecurityRights.ESR_ROBOT_CONFIG));
			chkListGroupRights.Items.Add(new SListItem(CCaptions.GetCaption(727), (int)ESecurityRights.ESR_EDIT_USER_VAR));
			chkListGroupRights.Items.Add(new SListItem(CCaptions.GetCaption(2715), (int)ESecurityRights.ESR_WATCH_VISION_WND));
		}
		/// <summary>
		/// Shows group page-1. Pages 1 and 2 cannot be renamed or deleted, while Add stays
		/// available on every page. For example, page 2 reads Groups[1] and gives enable == false.
		/// </summary>
		private void LoadSecurityGroup(int page)
		{
			m_loading = true;

			CSecurityGroup group = AppMain.Security.Groups[page - 1];
			txtGroupName.Text = group.Name;

			bool enable = (page > 2);
			btnAdd.Enabled = true;
			btnDelete.Enabled = enable;
			txtGroupName.Enabled = enable;

			gboxSecurityGroups.Text = String.Format(CCaptions.GetCaption(703), group.Name);

			int i;
			for(i = 0; (i < chkListGroupRights.Items.Count); i++)
			{
				// An item is checked when its Value shares any bit with the group's Rights. For
				// example, Value 4 with Rights 6 gives 4 & 6 = 4, so the item is checked. Rights 3
				// gives 0, so it is unchecked.
				int val = ((((SListItem)chkListGroupRights.Items[i]).Value & group.Rights) != 0) ? 1 : 0;
				chkListGroupRights.SetItemChecked(i, (val != 0));
			}

			m_loading = false;
		}
		/// <summary>
		/// Shows user page-1 and rebuilds the group picker from every group on each call.
		/// </summary>
		private void LoadSecurityUser(int page)
		{
			m_loading = true;

			CSecurityUser user = AppMain.Security.Users[page - 1];
			txtUserName.Text = user.Name;
			txtUserLogin.Text = user.LoginID;
			txtUserPassword.Text = user.Password;

			cmbUserGroup.Items.Clear();
			// The sorted picker orders entries by name, so the user's group is found by comparing
			// each entry's Value with GroupID rather than by position. Clear resets the selection,
			// so a GroupID with no match leaves nothing selected.
			cmbUserGroup.Sorted = true;

			foreach(CSecurityGroup group in AppMain.Security.Groups)
				cmbUserGroup.Items.Add(new SListItem(group.Name, group.ID));

			int i;
			for(i = 0; (i < cmbUserGroup.Items.Count); i++)
				if(((SListItem)cmbUserGroup.Items[i]).Value == user.GroupID)
				{
					cmbUserGroup.SelectedIndex = i;
					break;
				}

			// For the first two users the name and group are locked and deletion is disabled.
			// Their login and password remain editable.
			bool enable =  (page > 2);
			btnAdd.Enabled = true;
			btnDelete.Enabled = enable;
			txtUserName.Enabled = enable;
			cmbUserGroup.Enabled = enable;

			gboxSecurityUsers.Text = String.Format(CCaptions.GetCaption(702), user.Name);
			m_loading = false;
		}
		private void LoadSimulator()
		{
			CController con = AppMain.Controller;
			bool isVirtual = AppMain.Controller.IsVirtualConnection;

			if (con.SimulatorSupported)
			{
				chkEnableSimulator.Checked = con.SimulatorEnabled;
				chkGenCollisionError.Checked = AppMain.Controller.GenerateCollisionError;

				// On a virtual connection the simulator checkbox still shows its state but cannot
				// be changed.
				if (isVirtual)
					chkEnableSimulator.Enabled = false;

				// The collision error option can be changed only while the simulator is enabled.
				chkGenCollisionError.Enabled = AppMain.Controller.SimulatorEnabled;
			}
			else
			{
				chkEnableSimulator.Enabled = false;
				chkGenCollisionError.Enabled = false;
			}

			if (isVirtual)
			{
				int throttle = 0, precision = 0;
				// GetVirtualSettings fills both values through ref, and a result of 0 means
				// success. Any other result is shown as an error message, and the text boxes keep
				// their previous contents.
				int result = AppMain.Controller.GetVirtualSettings(ref precision, ref throttle);

				if (result == 0)
				{
					txtPositionPrecision.Text = precision.ToString();
					txtPerformance.Text = throttle.ToString();
				}
				else
					Utils.MsgBox(AppMain.Controller.MakeErrMsg(result));
			}

			// The virtual controller group is usable only when the connection is virtual and the
			// simulator is on.
			bool enable = (isVirtual && AppMain.Controller.SimulatorEnabled);
			gboxVirtualController.Enabled = enable;
		}
		/// <summary>
		/// initGUI gates the language layout changes. Some of them are relative adjustments (-=,
		/// +=, Height &lt;&lt; 1), so applying them twice would shift or grow the controls again.
		/// </summary>
		private void LoadStartup(bool initGUI)
		{
			if (initGUI)
				switch (ecCore.LangID)
				{
					case 0:
						// this modification was inserted to change the translation
						// and keep the rest of the form unchanged
						if (Utils.DefaultLangID == CCaptions.CAPTION_JAPANESE)
						{
							txtAutoStartDelay.Left = 222;
							lblAutoStartUnits.Left = 258;
						}

						break;

					case 1:
						chkAutoStart.Left = 22;
						lblCommandLine.Left = 22;
						txtCommandLine.Left = 22;
						chkAutoStartProgram.Left = 22;
						chkWinAutoLogin.Left = 30;
						txtAutoStartDelay.Left = 216;
						lblAutoStartUnits.Left = 250;
						lblWinLoginUserName.Left = 30;
						lblPassword.Left = 30;
						lblDomain.Left = 30;
						txtWinLoginUserName.Left = 110;
						txtWinLoginPassword.Left = 110;
						txtWinLoginDomain.Left = 110;
						btnModePassword.Width = 100;

						break;

					case 2:
						optAuto.Left = 122;
						optProgram.Left = 122;
						btnModePassword.Left = 122;
						chkWinAutoLogin.Left = 36;
						lblWinLoginUserName.Left = 33;
						lblPassword.Left = 33;
						lblDomain.Left = 33;
						txtWinLoginUserName.Left = 130;
						txtWinLoginUserName.Width = 155;
						txtWinLoginPassword.Left = 130;
						txtWinLoginPassword.Width = 155;
						txtWinLoginDomain.Left = 130;
						txtWinLoginDomain.Width = 155;

						break;

					case 3:
						chkAutoStart.AutoSize = false;
						// AutoSize is switched off first so the doubled height holds. For example,
						// a height of 17 becomes 34.
						chkAutoStart.Height = (chkAutoStart.Height << 1);
						// The offsets depend on ScaleFactorX being exactly 1.0, which gives 20 and
						// 120; any other scale gives 16 and 124. The Windows login checkbox sits 4
						// pixels right of the labels.
						int offset = (Utils.ScaleFactorX == 1.0) ? 20 : 16;
						chkWinAutoLogin.Left = offset + 4;
						lblWinLoginUserName.Left = offset;
						lblPassword.Left = offset;
						lblDomain.Left = offset;
						int offset2 = (Utils.ScaleFactorX == 1.0) ? 120 : 124;
						txtWinLoginUserName.Left = offset2;
						txtWinLoginPassword.Left = offset2;
						txtWinLoginDomain.Left = offset2;
						btnModePassword.Left -= 10;
						btnModePassword.Width += 20;

						chkAutoStartProgram.AutoSize = false;
						chkAutoStartProgram.Height = (chkAutoStartProgram.Height << 1);
						chkAutoStartProgram.Width = 200;
						chkAutoStartProgram.Top -= 10;

						break;
				}

			// Any GUI mode other than Standard selects the EZ option, and any start mode other
			// than Auto selects the program option.
			if (AppMain.Preferences.Startup.GUIMode == EGUIMode.Standard)
				optStandardGUI.Checked = true;
			else
				optEZGUI.Checked = true;

			if (AppMain.Preferences.Startup.StartMode == EStartMode.Auto)
				optAuto.Checked = true;
			else
				optProgram.Checked = true;

			ecCore core = AppMain;
			// The start mode password is kept in a field rather than shown in a control.
			m_startModePassword = core.Preferences.Startup.Password;
			chkWinAutoLogin.Checked = core.Preferences.Startup.EnableWindowsLogin;
			chkAutoStart.Checked = AppMain.Preferences.Startup.AutoStart;
			txtCommandLine.Text = AppMain.Preferences.Startup.CommandLine;
			chkAutoStartProgram.Checked = AppMain.Preferences.Startup.AutoStartProgram;

			int autoStartDelay = AppMain.Preferences.Startup.AutoStartDelay;
			txtAutoStartDelay.Text = autoStartDelay.ToString();
			// MaxLength limits typed entry to three characters, for example at most 999.
			txtAutoStartDelay.MaxLength = 3;

			txtWinLoginUserName.Text = AppMain.Preferences.Startup.WinLoginName;
			txtWinLoginDomain.Text = AppMain.Preferences.Startup.WinLoginDomain;
			
			// Reading Length requires WinLoginPassword to be non-null.
			if (AppMain.Preferences.Startup.WinLoginPassword.Length > 0)
				txtWinLoginPassword.Text = AppMain.Preferences.Startup.WinLoginPassword;
			else
				txtWinLoginPassword.Text = "";
		}
		/// <summary>
		/// Shows TCP/IP port page-1. The protocol controls are enabled only when RC71 is supported.
		/// </summary>
		private void LoadTCPIPPort(int page)
		{
			m_loading = true;
			object port = AppMain.Controller.TCPIPPorts[page - 1];

			gboxTCPIPPort.Text = String.Format(CCaptions.GetCaption(1611), ((CController.STCPIPPort)port).portNumber);
			txtHostName.Text = ((CController.STCPIPPort)port).hostName;

			int tcpipPort = ((CController.STCPIPPort)port).tcpipPort;
			txtTCPIPPort.Text = tcpipPort.ToString();

			if (AppMain.Controller.SupportedVersions.RC71)
			{
				lblTCPIPProtocol.Enabled = true;
				cmbTCPIPProtocol.Enabled = true;
			}
			else
			{
				lblTCPIPProtocol.Enabled = false;
				cmbTCPIPProtocol.Enabled = false;
			}

			int i;
			// The protocol and terminator entries are matched by SListItem Value. When nothing
			// matches, the previous selection stays.
			for (i = 0; (i < cmbTCPIPProtocol.Items.Count); i++)
			{
				if (((SListItem)cmbTCPIPProtocol.Items[i]).Value == (int)((CController.STCPIPPort)port).protocol)
				{
					cmbTCPIPProtocol.SelectedIndex = i;
					break;
				}
			}

			float timeout = ((CController.STCPIPPort)port).timeout;
			txtTCPIPTimeout.Text = timeout.ToString();

			for (i = 0; (i < cmbTCPIPTerminator.Items.Count); i++)
			{
				if (((SListItem)cmbTCPIPTerminator.Items[i]).Value == (int)((CController.STCPIPPort)port).terminator)
				{
					cmbTCPIPTerminator.SelectedIndex = i;
					break;
				}
			}

			CController con = AppMain.Controller;

			// Set under the same condition as the RS232 real/simulated choice. Otherwise both
			// option buttons keep their previous state.
			if (con.SupportedVersions.RC71 && con.IsVirtualConnection)
				if (((CController.STCPIPPort)port).isRealPort)
					optRealTCPIP.Checked = true;
				else
					optSimTCPIP.Checked = true;

			m_loading = false;
		}
		/// <summary>
		/// The caller's m_loading value is saved and later restored rather than cleared. Nothing
		/// happens when vision guidance is disabled.
		/// </summary>
		private void LoadVision()
		{
			bool localloading = m_loading;

			if (AppMain.VisionGuide.Enabled)
			{
				m_loading = true;

				// The camera buttons start disabled and the camera panels hidden on every call.
				btnDelete.Enabled = false;
				btnConfig.Enabled = false;
				btnReset.Enabled = false;
				btnUpdateFirmware.Enabled = false;
				gboxFrameGrabber.Visible = false;
				gboxCameraConfig.Visible = false;

				// Layout tweaks and the capture of control positions happen only when the caller
				// already had m_loading raised.
				if (localloading)
				{
					switch (ecCore.LangID)
					{
						case 1:
							cmbVisProcThreads.Top = 36;
							cmbVisProcThreads.Left = 130;
							lblVisProcThreads.Top = 40;
							break;

						case 2:
							break;

						case 3:
							btnConfig.Top = 200;
							btnReset.Top = 228;
							btnUpdateFirmware.Top = 256;
							btnUpdateFirmware.Height = 40;
							break;

						case 4:
						case 5:
							lblVisProcThreads.Top = cmbVisProcThreads.Top + 4;
							cmbVisProcThreads.Left = 136;
							break;
					}

					// Records five label/input position pairs: name, type, model, ID and IP
					// address. LeftSide holds the label and RightSide the input. They are captured
					// after the language adjustments above, so they reflect them.
					m_cameraParamLocations = new SParamLocations[5];
					m_cameraParamLocations[0].LeftSide = lblName.Location;
					m_cameraParamLocations[0].RightSide = txtName.Location;
					m_cameraParamLocations[1].LeftSide = lblCameraType.Location;
					m_cameraParamLocations[1].RightSide = cmbCameraType.Location;
					m_cameraParamLocations[2].LeftSide = lblCameraModel.Location;
					m_cameraParamLocations[2].RightSide = cmbCameraModel.Location;
					m_cameraParamLocations[3].LeftSide = lblCameraID.Location;
					m_cameraParamLocations[3].RightSide = cmbCameraID.Location;
					m_cameraParamLocations[4].LeftSide = lblCameraIPAddress.Location;
					m_cameraParamLocations[4].RightSide = txtCameraIPAddress.Location;
				}

				txtName.ImeMode = ImeMode.Inherit;

				// A new label is created on each call and given the same parent as the camera
				// configuration group. It is visible only when there are no cameras.
				m_noCamerasLabel = new Label();
				m_noCamerasLabel.Parent = gboxCameraConfig.Parent;
				m_noCamerasLabel.AutoSize = false;
				m_noCamerasLabel.Text = CCaptions.GetCaption(1034);
				m_noCamerasLabel.Visible = (AppMain.VisionGuide.Cameras.Count == 0);

				// Both layouts end at the same right edge: 60 + 250 = 310 and 40 + 270 = 310.
				if (ecCore.LangID != 1)
				{
					Point formPos = new Point(60, 100);
					m_noCamerasLabel.Location = formPos;
					Size size = new Size(250, 200);
					m_noCamerasLabel.Size = size;
				}
				else
				{
					Point formPos = new Point(40, 100);
					m_noCamerasLabel.Location = formPos;
					Size size = new Size(270, 200);
					m_noCamerasLabel.Size = size;
				}

				// These entries are appended without clearing, so each call adds two more to each
				// list.
				cmbCameraType.Items.Add(new SListItem(CCamera.GetTranslatedTypeName(ECameraTypes.PCVision), (int)ECameraTypes.PCVision));
				cmbCameraType.Items.Add(new SListItem(CCamera.GetTranslatedTypeName(ECameraTypes.CompactVision), (int)ECameraTypes.CompactVision));

				cmbCameraID.Items.Add("1");
				cmbCameraID.Items.Add("2");

				m_localCameraInfo = AppMain.VisionGuide.Vision.GetAllLocalCameraInfo();

				cmbVisProcThreads.Items.Clear();
				int i;
				// Thread counts run from 1 to 16, and a count maps to index count-1. For example,
				// 4 threads gives index 3, which shows item 4. NumOfProcThreads must lie in 1..16
				// to map to an entry.
				for(i = 1; i <= 16; i++)
				{
					cmbVisProcThreads.Items.Add(i);
				}
				cmbVisProcThreads.SelectedIndex = AppMain.VisionGuide.Vision.NumOfProcThreads-1;

				InitCameraGrid();

				LoadCameraGrid();

				m_loading = localloading;
			}
		}
	} 
}

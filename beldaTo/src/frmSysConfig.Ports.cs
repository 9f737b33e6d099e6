using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using beldaNor;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using jalmeTix;

namespace beldaTo
{
	internal partial class frmSysConfig : System.Windows.Forms.Form
	{
		public frmSysConfig()
		{
			m_toolTip = new ToolTip();
			InitializeComponent();
		}

		/// <summary>
		/// Column order of the I/O summary table made by CController.CreateIOSummaryTable.
		/// </summary>
		private enum EIO
		{
			eioccIO,
			eioccUser,
			eioccInputs,
			eioccOutputs
		}

		/// <summary>
		/// Protocol of a TCP/IP port: TCP, UDP, and on RC732 UDP that only sends or only receives.
		/// </summary>
		private enum EPCComType
		{
			ComTypeInTCP,
			ComTypeInUDP,
			ComTypeInUDPS,
			ComTypeInUDPR
		}

		/// <summary>
		/// Parity and flow control values of a serial port.
		/// </summary>
		private static class SerialPortOpenCommand
		{
			public enum EParity
			{
				parNone,
				parOdd,
				parEven
			}

			public enum ESoftFlow
			{
				softFlowNone,
				softFlowXonXoff
			}

			public enum EHardFlow
			{
				hardFlowNone,
				hardFlowRtsCts
			}
		}

		/// <summary>
		/// Result of a controller call: 0 is success.
		/// </summary>
		private static class CConsts
		{
			public const int NO_ERROR = 0;
		}

		/// <summary>
		/// The serial port settings are kept on the controller, so the port page can be changed
		/// only while it is connected.
		/// </summary>
		private void LoadRS232()
		{
			gboxRS232Port.Enabled = AppMain.Controller.IsConnected;
		}

		/// <summary>
		/// Like LoadRS232, for the TCP/IP port page.
		/// </summary>
		private void LoadTCPIP()
		{
			gboxTCPIPPort.Enabled = AppMain.Controller.IsConnected;
		}

		/// <summary>
		/// Stores the serial port page: pages above 1000 are the PC's ports, lower pages the
		/// controller's, as in LoadRS232Port.
		/// </summary>
		private bool SaveRS232Port(int page)
		{
			int baudRate;
			int dataBits;
			int stopBits;
			float timeout;
			if (!int.TryParse(cmbBaudRate.Text, out baudRate) || !int.TryParse(cmbDataBits.Text, out dataBits) ||
				!int.TryParse(cmbStopBits.Text, out stopBits) || !float.TryParse(txtRS232Timeout.Text, out timeout) || timeout < 0)
			{
				Utils.MsgBox(CCaptions.GetCaption(3083), MessageBoxIcon.Exclamation);
				return false;
			}

			CController con = AppMain.Controller;
			CController.SRS232Port port = (CController.SRS232Port)(page > 1000 ? con.PCRS232Ports[page - 1001] : con.RS232Ports[page - 1]);
			port.baudRate = baudRate;
			port.dataBits = dataBits;
			port.stopBits = stopBits;
			port.timeout = timeout;
			if (cmbParity.SelectedIndex >= 0)
				port.parity = ((SListItem)cmbParity.SelectedItem).Value;
			if (cmbRS232Terminator.SelectedIndex >= 0)
				port.terminator = ((SListItem)cmbRS232Terminator.SelectedItem).Value;
			if (cmbRS232SoftFlow.SelectedIndex >= 0)
				port.softwareFlow = ((SListItem)cmbRS232SoftFlow.SelectedItem).Value;
			if (cmbRS232HardFlow.SelectedIndex >= 0)
				port.hardwareFlow = ((SListItem)cmbRS232HardFlow.SelectedItem).Value;
			if (page > 1000)
				port.enabled = chkRS232Enabled.Checked;
			// Item 0 of the PC port list is "None".
			if (page > 1000 || con.IsVirtualConnection)
				port.portName = cmbPCRS232Port.SelectedIndex > 0 ? cmbPCRS232Port.Text : "";
			if (con.SupportedVersions.RC71 && con.IsVirtualConnection)
				port.isRealPort = optRealRS232.Checked;

			int err = (page > 1000) ? con.SetPCRS232Port(page - 1000, port) : con.SetRS232Port(page, port);
			if (err != CConsts.NO_ERROR)
			{
				Utils.MsgBox(con.MakeErrMsg(err));
				return false;
			}
			m_restartController = true;
			return true;
		}

		/// <summary>
		/// Stores the TCP/IP port page. Page 1 is TCPIPPorts[0].
		/// </summary>
		private bool SaveTCPIPPort(int page)
		{
			int tcpipPort;
			float timeout;
			if (string.IsNullOrEmpty(txtHostName.Text) || !IsValidCmdArg(txtHostName.Text) ||
				!int.TryParse(txtTCPIPPort.Text, out tcpipPort) || tcpipPort < 0 || tcpipPort > 65535 ||
				!float.TryParse(txtTCPIPTimeout.Text, out timeout) || timeout < 0)
			{
				Utils.MsgBox(CCaptions.GetCaption(3083), MessageBoxIcon.Exclamation);
				return false;
			}

			CController con = AppMain.Controller;
			CController.STCPIPPort port = con.TCPIPPorts[page - 1];
			port.hostName = txtHostName.Text;
			port.tcpipPort = tcpipPort;
			port.timeout = timeout;
			if (cmbTCPIPProtocol.SelectedIndex >= 0)
				port.protocol = ((SListItem)cmbTCPIPProtocol.SelectedItem).Value;
			if (cmbTCPIPTerminator.SelectedIndex >= 0)
				port.terminator = ((SListItem)cmbTCPIPTerminator.SelectedItem).Value;
			if (con.SupportedVersions.RC71 && con.IsVirtualConnection)
				port.isRealPort = optRealTCPIP.Checked;

			int err = con.SetTCPIPPort(page, port);
			if (err != CConsts.NO_ERROR)
			{
				Utils.MsgBox(con.MakeErrMsg(err));
				return false;
			}
			m_restartController = true;
			return true;
		}

		/// <summary>
		/// Stores the force sensor interface port page. Page 1 is port 1 of the first unit; the
		/// robot list position is the robot number, as in LoadForceSensorIFPort.
		/// </summary>
		private bool SaveForceSensorIFPort(int page)
		{
			if (!IsValidCmdArg(txtFSName.Text) || !IsValidCmdArg(txtFSDescription.Text))
			{
				Utils.MsgBox(CCaptions.GetCaption(3083), MessageBoxIcon.Exclamation);
				return false;
			}
			CController con = AppMain.Controller;
			CController.SForceSensorIFPortInfo info = (CController.SForceSensorIFPortInfo)con.ForceSensorIFUnits[0].Ports[page - 1];
			info.Name = txtFSName.Text;
			info.Description = txtFSDescription.Text;
			info.Enabled = chkFSEnabled.Checked;
			info.RobotNumber = cmbFSRobot.SelectedIndex < 0 ? 0 : cmbFSRobot.SelectedIndex;

			int err = con.SetForceSensorIFPortInfo(page, info);
			if (err != CConsts.NO_ERROR)
			{
				Utils.MsgBox(con.MakeErrMsg(err));
				return false;
			}
			m_restartController = true;
			return true;
		}

		/// <summary>
		/// Fills the camera page for camera camNum (1-based). Choosing the camera's type fills the
		/// model and ID lists; the ID of a Compact Vision camera is its channel, mapped the other
		/// way round from SaveVision.
		/// </summary>
		private void LoadCamera(int camNum)
		{
			bool loading = m_loading;
			m_loading = true;

			CCamera camera = AppMain.VisionGuide.Cameras[camNum];
			gboxCameraConfig.Visible = true;
			if (m_noCamerasLabel != null)
				m_noCamerasLabel.Visible = false;
			gboxCameraConfig.Text = string.Format(CCaptions.GetCaption(3422), camNum);
			txtName.Text = camera.Name;
			chkVirtualCamera.Checked = camera.IsVirtual;

			int typeIndex = -1;
			for (int i = 0; i < cmbCameraType.Items.Count; i++)
			{
				if (((SListItem)cmbCameraType.Items[i]).Value == (int)camera.Type)
				{
					typeIndex = i;
					break;
				}
			}
			// The type handler runs also when the index does not change, so the lists always
			// belong to this camera.
			if (typeIndex >= 0 && cmbCameraType.SelectedIndex != typeIndex)
				cmbCameraType.SelectedIndex = typeIndex;
			else
				cmbCameraType_SelectedIndexChanged(this, null);

			if (camera.Type == ECameraTypes.CompactVision && camera.NetworkCamera != null)
			{
				int channel = camera.NetworkCamera.Channel;
				int idIndex = (channel >= 3) ? channel - 3 : channel + 3;
				if (idIndex >= 0 && idIndex < cmbCameraID.Items.Count)
					cmbCameraID.SelectedIndex = idIndex;
			}
			for (int i = 0; i < cmbCameraModel.Items.Count; i++)
			{
				if (string.Compare((string)cmbCameraModel.Items[i], camera.Model, true) == 0)
				{
					cmbCameraModel.SelectedIndex = i;
					break;
				}
			}
			txtCameraIPAddress.Text = camera.IPAddress;
			btnDelete.Enabled = true;

			m_loading = loading;
		}

		/// <summary>
		/// Fills the pulse generator joint page with the joint's parameters, one grid row per
		/// property, in the order the properties were created.
		/// </summary>
		private void LoadRobotJoint(int jointNumber)
		{
			if (m_robot == null || jointNumber < 1)
				return;
			bool loading = m_loading;
			m_loading = true;

			if (m_jointProps == null)
			{
				m_jointProps = new CMyProperties();
				m_jointProps.PropertyAddedEvent += new CMyProperties.PropertyAddedEventHandler(CPGRobot.PropAdded);
			}
			CPGRobot.GetJointProperties(m_robot, jointNumber, m_jointProps);

			gboxRobotJoint.Text = string.Format(CCaptions.GetCaption(1557), m_robot.RobotNumber) + ", J" + jointNumber;
			dgJoint.AllowRedraw = false;
			dgJoint.RemoveAllProps();
			for (int i = 0; i < m_jointProps.Count; i++)
			{
				dgJoint.AddProperty(m_jointProps[i].PropName, m_jointProps[i].ValueText, (PropGrid70.pgValueStyle)m_jointProps[i].ValueStyle);
				dgJoint.set_ValueEditStyle(i, (PropGrid70.pgEditStyle)m_jointProps[i].EditStyle);
				dgJoint.set_ValueMaxChars(i, m_jointProps[i].MaxChars);
				dgJoint.set_ValueSpecialChars(i, m_jointProps[i].SpecialChars);
				dgJoint.set_ValueUnits(i, m_jointProps[i].PropUnits);
			}
			dgJoint.AllowRedraw = true;

			m_loading = loading;
		}

		/// <summary>
		/// Puts back the controller's default remote input assignments.
		/// </summary>
		private void RemoteInDefaults()
		{
			int err = AppMain.Controller.SetRemoteInputDefaults();
			if (err != CConsts.NO_ERROR)
			{
				Utils.MsgBox(AppMain.Controller.MakeErrMsg(err));
				return;
			}
			LoadRemoteControlInputs();
			DataChanged(this, null);
		}

		private void RemoteOutDefaults()
		{
			int err = AppMain.Controller.SetRemoteOutputDefaults();
			if (err != CConsts.NO_ERROR)
			{
				Utils.MsgBox(AppMain.Controller.MakeErrMsg(err));
				return;
			}
			LoadRemoteControlOutputs();
			DataChanged(this, null);
		}

		/// <summary>
		/// A serial port's defaults: 9600 baud, 8 data bits, 1 stop bit, no parity, CRLF, no flow
		/// control and no timeout.
		/// </summary>
		private void RS232Defaults(int page)
		{
			cmbBaudRate.Text = "9600";
			cmbDataBits.Text = "8";
			cmbStopBits.Text = "1";
			SelectListValue(cmbParity, (int)SerialPortOpenCommand.EParity.parNone);
			SelectListValue(cmbRS232Terminator, (int)Utils.EEOLTerminatorTypes.etCR_LF);
			SelectListValue(cmbRS232SoftFlow, (int)SerialPortOpenCommand.ESoftFlow.softFlowNone);
			SelectListValue(cmbRS232HardFlow, (int)SerialPortOpenCommand.EHardFlow.hardFlowNone);
			txtRS232Timeout.Text = "0";
			DataChanged(this, null);
		}

		/// <summary>
		/// A TCP/IP port's defaults: TCP on port 2001, CRLF and no timeout; the host is kept.
		/// </summary>
		private void TCPIPDefaults(int page)
		{
			txtTCPIPPort.Text = "2001";
			SelectListValue(cmbTCPIPProtocol, (int)EPCComType.ComTypeInTCP);
			SelectListValue(cmbTCPIPTerminator, (int)Utils.EEOLTerminatorTypes.etCR_LF);
			txtTCPIPTimeout.Text = "0";
			DataChanged(this, null);
		}

		private static void SelectListValue(ecComboBox list, int value)
		{
			for (int i = 0; i < list.Items.Count; i++)
			{
				if (((SListItem)list.Items[i]).Value == value)
				{
					list.SelectedIndex = i;
					return;
				}
			}
		}

		/// <summary>
		/// Reads remote assignments saved by SaveRemotesToFile. Signals the file does not name keep
		/// their bit; the assignments are stored on Apply.
		/// </summary>
		private void LoadRemotesFromFile()
		{
			CMyOpenFileDialog fileDialog = new CMyOpenFileDialog();
			string defDir = ecCore.AppConfigPath;
			if (!Directory.Exists(defDir)) defDir = "";

			fileDialog.Filter = CCaptions.GetCaption(3229) + " (*.dat)|*.dat";
			fileDialog.InitialDirectory = defDir;
			fileDialog.Title = CCaptions.GetCaption(3183);
			if (fileDialog.ShowDialog() != DialogResult.OK)
				return;

			CWBCommon wb = new CWBCommon();
			if (!wb.EnvOpenFile(fileDialog.FileName))
				return;
			CController.SRemoteSignal[] inputs = AppMain.Controller.RemoteInputs;
			for (int i = 0; i < inputs.Length; i++)
				inputs[i].Bit = wb.EnvGetValue("Inputs/" + inputs[i].Name, inputs[i].Bit);
			CController.SRemoteSignal[] outputs = AppMain.Controller.RemoteOutputs;
			for (int i = 0; i < outputs.Length; i++)
				outputs[i].Bit = wb.EnvGetValue("Outputs/" + outputs[i].Name, outputs[i].Bit);
			wb.EnvCloseFile();

			LoadRemoteControlInputs();
			LoadRemoteControlOutputs();
			DataChanged(this, null);
		}

		/// <summary>
		/// The bit chosen for a remote input goes to the controller's list; Apply stores it.
		/// </summary>
		private void dgRemoteIn_CellListSelect(object sender, CellEventArgs e)
		{
			int index = (int)dgRemoteIn.ActiveRow.Cells["Index"].Value;
			AppMain.Controller.RemoteInputs[index].Bit = GetSelectedRemoteBit(dgRemoteIn);
			DataChanged(sender, null);
		}

		private void dgRemoteOut_CellListSelect(object sender, CellEventArgs e)
		{
			int index = (int)dgRemoteOut.ActiveRow.Cells["Index"].Value;
			AppMain.Controller.RemoteOutputs[index].Bit = GetSelectedRemoteBit(dgRemoteOut);
			DataChanged(sender, null);
		}

		/// <summary>
		/// The first bit of the chosen list entry: "-1" for none, a bit such as "8", or a range
		/// such as "8 - 23".
		/// </summary>
		private static int GetSelectedRemoteBit(UltraGrid grid)
		{
			ValueList list = grid.DisplayLayout.ValueLists["Bits"];
			string text = (string)list.ValueListItems[list.SelectedIndex].DataValue;
			return int.Parse(text.Split(' ')[0]);
		}

		/// <summary>
		/// Deletes the last robot, after asking, and restarts the controller.
		/// </summary>
		private void DeleteRobot()
		{
			if (Utils.AskYesNo(string.Format("{0} {1}?", btnDelete.Text.Replace("&", ""), string.Format(CCaptions.GetCaption(1557), m_robotNumber))) == DialogResult.No)
				return;

			Utils.SetCursor(Cursors.WaitCursor);
			AppMain.Controller.CreateBackup();
			int iErrNum = AppMain.Controller.DeleteRobot(m_robotNumber);
			if (iErrNum != 0)
			{
				Utils.SetCursor(Cursors.Default);
				Utils.MsgBox(AppMain.Controller.GetErrorMsg(iErrNum), MessageBoxIcon.Error);
				return;
			}

			AppMain.RobotManager.Close(null, true);
			AppMain.RestartController(false, true);
			m_restartController = false;
			LoadRobotTree();

			m_robotNumber = 0;
			m_robot = null;
			if (AppMain.Robots.Count == 0)
			{
				((Control)this.gboxRobotModel).Visible = false;
				m_noRobotLabel.Visible = true;
			}
			treeController.SelectedNode = treeController.Nodes["SPELController"].Nodes["Robots"];
			Utils.SetCursor(Cursors.Default);
		}
	}
}

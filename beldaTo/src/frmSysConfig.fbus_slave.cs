/*
 * Fills the fieldbus-slave section of the configuration form from the controller's settings for
 * its slave type, then shows only the controls that type uses. The work runs in three passes.
 * While loading, it sets horizontal offsets that depend on the language and the type. It then
 * reads the controller's info structure for the type into labels and combo boxes, recording in
 * local flags which rows are needed. Finally it turns those flags into visibility settings and
 * places the input and output byte rows below the last visible row. Along the way it reads and
 * writes the form fields m_loading, m_fbusSlaveType, the m_maxFbusSlave*Length limits and
 * m_modbusInfo.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;




namespace beldaTo
{
	internal partial class frmSysConfig : System.Windows.Forms.Form
	{
		//----------------------------------------------------------------
		// LoadFbusSlaveGeneral
		//
		// 概要  ：フィールドバススレーブの設定を行います
		// 引数  ：なし
		// 戻り値：なし
		//----------------------------------------------------------------
		private void LoadFbusSlaveGeneral()
		{
			// Each ...Visible flag starts false and is set only by the slave-type case that needs
			// that row; the pass after the switch turns the flags into Visible settings, so any
			// row a case does not mention ends up hidden.
			int deltaY;
			bool connectionTypeVisible = false;
			bool idleTimeVisible = false;
			string slaveValueText;
			bool slaveIDVisible = false;
			bool slaveIDSelectable;
			bool baudVisible = false;
			bool accessTypeVisible = false;
			bool MACAddressVisible = false;
			bool stationTypeVisible = false;
			bool DAPModeVisible = false;
			int count;
			// These stay 0 unless a case reads them from the controller; they are later used
			// directly as combo indices.
			int currentFbusSlaveInputLength = 0;
			int currentFbusSlaveOutputLength = 0;
			int localLangId;
			CController controller;
			CController.EFbusSlaveType val3;
			CController.EFbusSlaveType val4;
			CController.EFbusSlaveType val5;
			CController.EFbusSlaveType val7;
			CController.EFbusSlaveType val8;
			CController.EFbusSlaveType val9;
			int index;
			ushort idleTime;
			ushort modbusTCPPortNo;
			int fbusSlaveAddress;
			int fbusSlaveDeviceNetBaudRate;
			int fbusSlaveCCLinkConnectState;
			// The info structures start zeroed and are each filled by reference by the matching
			// Get...Info call in one switch case.
			CController.SProfinetInfo sprofinetInfo = default(CController.SProfinetInfo);
			CController.SFbusProfibusInfo sfbusProfibusInfo = default(CController.SFbusProfibusInfo);
			CController.SFbusDeviceNetInfo sfbusDeviceNetInfo = default(CController.SFbusDeviceNetInfo);
			CController.SFbusEnetIPInfo sfbusEnetIPInfo = default(CController.SFbusEnetIPInfo);
			CController.SFbusEtherCATInfo sfbusEtherCATInfo = default(CController.SFbusEtherCATInfo);
			CController.SFbusFLnetInfo sfbusFLnetInfo = default(CController.SFbusFLnetInfo);
			CController.SFbusCCLinkInfo sfbusCCLinkInfo = default(CController.SFbusCCLinkInfo);
			// Stays empty unless the DeviceNet or FLnet case assigns it, so a DeviceNet baud value
			// outside 0 to 2 leaves the baud label blank.
			slaveValueText = "";
			// The slave type is read from the controller only while the form is loading; on later
			// calls the method works from whatever m_fbusSlaveType already holds.
			if (m_loading)
			{
				m_fbusSlaveType = AppMain.Controller.FieldbusSlaveType;
				localLangId = ecCore.LangID;
				// Language IDs 1 and 3 get their own label and combo offsets; every other language
				// ID keeps the designer positions.
				if (localLangId != 1)
				{
					if (localLangId == 3)
					{
						lblFbusSlaveType.Left = (int)beldaNor.Utils.ScaleX(190);
						// Under language ID 3, Profinet keeps the designer position of the byte
						// combo boxes.
						if (m_fbusSlaveType != CController.EFbusSlaveType.Profinet)
						{
							cmbFbusSlaveInputBytes.Left = (int)beldaNor.Utils.ScaleX(158);
							cmbFbusSlaveOutputBytes.Left = (int)beldaNor.Utils.ScaleX(158);
						}
					}
				}
				else
				{ 
					val3 = m_fbusSlaveType; 
					// Under language ID 1, only ProfibusDP and DeviceNet move the label column to
					// 60 and the value column to 200.
					if ((val3 == CController.EFbusSlaveType.ProfibusDP) || (val3 == CController.EFbusSlaveType.DeviceNet)) 
					{
						lblFbusSlaveTypeLabel.Left = (int)beldaNor.Utils.ScaleX(60);
						lblFbusSlaveIDLabel.Left = (int)beldaNor.Utils.ScaleX(60);
						lblFbusSlaveInputBytes.Left = (int)beldaNor.Utils.ScaleX(60);
						lblFbusSlaveOutputBytes.Left = (int)beldaNor.Utils.ScaleX(60);
						lblFbusSlaveBaudLabel.Left = (int)beldaNor.Utils.ScaleX(60);

						lblFbusSlaveType.Left = (int)beldaNor.Utils.ScaleX(200);
						lblFbusSlaveID.Left = (int)beldaNor.Utils.ScaleX(200);
						lblFbusSlaveBaud.Left = (int)beldaNor.Utils.ScaleX(200);

						cmbFbusSlaveInputBytes.Left = (int)beldaNor.Utils.ScaleX(200);
						cmbFbusSlaveOutputBytes.Left = (int)beldaNor.Utils.ScaleX(200);
					}
				}
			}

			// With RC71 support and a type of None or Modbus, the type is shown as a selectable
			// combo box instead of a fixed label.
			if (AppMain.Controller.SupportedVersions.RC71)
			{
				val4 = m_fbusSlaveType;
				if (val4 == CController.EFbusSlaveType.None || val4 == CController.EFbusSlaveType.ModbusRTU || val4 == CController.EFbusSlaveType.ModbusTCP)
				{
					lblFbusSlaveType.Visible = false;
					if (ecCore.LangID == 3)
					{
						System.Drawing.Point loc = beldaNor.Utils.ScalePoint(190, 58);
						this.cmbFbusSlaveType.Location = loc;
					}
					else
					{
						System.Drawing.Point loc = beldaNor.Utils.ScalePoint(180, 58);
						this.cmbFbusSlaveType.Location = loc;
					}
					this.cmbFbusSlaveType.Visible = true;
					this.cmbFbusSlaveType.Items.Clear();
					// The item order fixes the indices used later: index 0 is the caption item,
					// then "Modbus RTU" except on TorVT, then "Modbus TCP"; so Modbus TCP sits at
					// index 2 normally and at index 1 on TorVT.
					this.cmbFbusSlaveType.Items.Add(beldaNor.CCaptions.GetCaption(1098));							
					if (AppMain.Controller.ControllerType != CController.EControllerType.TorVT)
					{
						this.cmbFbusSlaveType.Items.Add("Modbus RTU");						
					}
					this.cmbFbusSlaveType.Items.Add("Modbus TCP");
				}
			}
			controller = AppMain.Controller;
			// Virtual I/O overrides the slave type: input and output are fixed at 256 bytes, each
			// shown as a single disabled entry, and the type switch is skipped. The later
			// list-building block also checks VirtualIO, so these entries are left in place.
			if (controller.VirtualIO)
			{
				lblFbusSlaveType.Text = beldaNor.CCaptions.GetCaption(2905);
				lblFbusSlaveID.Text = "0";
				m_maxFbusSlaveInputLength = 256;
				m_maxFbusSlaveOutputLength = 256;
				currentFbusSlaveInputLength = 256;
				currentFbusSlaveOutputLength = 256;
				cmbFbusSlaveInputBytes.Items.Add(256);
				cmbFbusSlaveInputBytes.SelectedIndex = 0;
				cmbFbusSlaveOutputBytes.Items.Add(256);
				cmbFbusSlaveOutputBytes.SelectedIndex = 0;
				cmbFbusSlaveInputBytes.Enabled = false;
				cmbFbusSlaveOutputBytes.Enabled = false;					
			}
			else
			{
				if (m_fbusSlaveType == CController.EFbusSlaveType.None)
				{
					lblFbusSlaveType.Text = beldaNor.CCaptions.GetCaption(1098);
					if (AppMain.Controller.SupportedVersions.RC71)
					{
						// IgnoreSelectionChange brackets only this assignment and is cleared right
						// after, so the flag does not stay set for later selections.
						cmbFbusSlaveType.IgnoreSelectionChange = true;
						cmbFbusSlaveType.SelectedIndex = 0;
						cmbFbusSlaveType.IgnoreSelectionChange = false;
					}
					lblFbusSlaveID.Text = beldaNor.CCaptions.GetCaption(1098);
				}
				else
				{
					lblFbusSlaveType.Text = controller.FieldbusSlaveName;
					switch (m_fbusSlaveType)
					{
						case CController.EFbusSlaveType.ProfibusDP:								
							{
								AppMain.Controller.GetProfibusInfo(ref sfbusProfibusInfo);
								fbusSlaveAddress = sfbusProfibusInfo.Address;
								currentFbusSlaveInputLength = sfbusProfibusInfo.InputLength;
								currentFbusSlaveOutputLength = sfbusProfibusInfo.OutputLength;
								// The access-type panel takes the baud row's place, 4 scaled units
								// left of and 6 above the baud label.
								panFbusSlaveAccessType.Left = lblFbusSlaveBaudLabel.Left - (int)beldaNor.Utils.ScaleX(4);
								panFbusSlaveAccessType.Top = lblFbusSlaveBaudLabel.Top - (int)beldaNor.Utils.ScaleY(6);
								// AccessType 1 allows up to 244 bytes each way and checks the byte
								// option; any other value allows 122 and checks the word option.
								if (sfbusProfibusInfo.AccessType == 1)
								{
									m_maxFbusSlaveInputLength = 244;
									m_maxFbusSlaveOutputLength = 244;
									optAccessTypeByte.Checked = true;
								}
								else
								{
									m_maxFbusSlaveInputLength = 122;
									m_maxFbusSlaveOutputLength = 122;
									optAccessTypeWord.Checked = true;
								}
								slaveIDVisible = true;
								lblFbusSlaveIDLabel.Text = beldaNor.CCaptions.GetCaption(1667);
								lblFbusSlaveID.Text = fbusSlaveAddress.ToString();
								accessTypeVisible = true;

								// Only TorVT replaces the read-only address label with a
								// selectable list; other controllers leave the case here.
								if(AppMain.Controller.ControllerType != CController.EControllerType.TorVT)
								{
									break;
								}
								lblFbusSlaveIDLabel.Text = beldaNor.CCaptions.GetCaption(5054);
				
								cmbFbusSlaveID.BeginUpdate();
								cmbFbusSlaveID.Items.Clear();
								// The list holds 0 to 125 in order, so the item index equals the
								// address; address 5 selects index 5. The address must lie in
								// 0..125 for the index to be valid.
								for (count = 0; count <= 125; count++)
								{
									cmbFbusSlaveID.Items.Add(count);
								}
								cmbFbusSlaveID.SelectedIndex = fbusSlaveAddress;
								cmbFbusSlaveID.EndUpdate();

								cmbFbusSlaveID.Left = cmbFbusSlaveInputBytes.Left;

								// Placed in the value column of the byte combos, 3 units above the
								// label it replaces.
								cmbFbusSlaveID.Top = lblFbusSlaveID.Top - 3;

								break;
							}
						case CController.EFbusSlaveType.DeviceNet:
							{
								m_maxFbusSlaveInputLength = 256;
								m_maxFbusSlaveOutputLength = 256;
								AppMain.Controller.GetDeviceNetInfo(ref sfbusDeviceNetInfo);
								fbusSlaveAddress = sfbusDeviceNetInfo.Address;
								fbusSlaveDeviceNetBaudRate = sfbusDeviceNetInfo.BaudRate;
								// Only baud values 0, 1 and 2 get label text; any other value
								// leaves slaveValueText empty.
								switch (fbusSlaveDeviceNetBaudRate)
								{
									case 0:
										{
											slaveValueText = "125 Kbps";
											break;
										}
									case 1:
										{
											slaveValueText = "250 Kbps";
											break;
										}
									case 2:
										{
											slaveValueText = "500 Kbps";
											break;
										}
								}



								currentFbusSlaveInputLength = sfbusDeviceNetInfo.InputBytes;
								currentFbusSlaveOutputLength = sfbusDeviceNetInfo.OutputBytes;

								slaveIDVisible = true;
								lblFbusSlaveIDLabel.Text = beldaNor.CCaptions.GetCaption(1667);
								lblFbusSlaveID.Text = fbusSlaveAddress.ToString();
								baudVisible = true;
				
								lblFbusSlaveBaud.Text = slaveValueText;

								if(AppMain.Controller.ControllerType != CController.EControllerType.TorVT)
								{
									break;
								}

								lblFbusSlaveIDLabel.Text =  beldaNor.CCaptions.GetCaption(5054);

								cmbFbusSlaveID.BeginUpdate();
								cmbFbusSlaveID.Items.Clear();
								// Addresses 0 to 63, so the index again equals the address.
								for (count = 0; count <= 63; count++)
								{
									cmbFbusSlaveID.Items.Add(count);
								}
								cmbFbusSlaveID.SelectedIndex = fbusSlaveAddress;
								cmbFbusSlaveID.EndUpdate();
								cmbFbusSlaveID.Left = cmbFbusSlaveInputBytes.Left;

								cmbFbusSlaveID.Top = lblFbusSlaveID.Top - 3;

								// The baud list has a fourth "Auto" entry at index 3, and the raw
								// BaudRate is used as the index; value 3 shows "Auto" here, while
								// the read-only label stays blank.
								cmbFbusSlaveBaud.Items.Clear();
								cmbFbusSlaveBaud.Items.Add("125 Kbps");
								cmbFbusSlaveBaud.Items.Add("250 Kbps");
								cmbFbusSlaveBaud.Items.Add("500 Kbps");
								cmbFbusSlaveBaud.Items.Add("Auto");
								cmbFbusSlaveBaud.SelectedIndex = fbusSlaveDeviceNetBaudRate;

								break;									
							}
						case CController.EFbusSlaveType.ModbusRTU:
						{
							// Unlike the other types, the Modbus info is read into the form field
							// m_modbusInfo, not into a local structure.
							AppMain.Controller.GetModbusInfo(ref m_modbusInfo);
							cmbFbusSlaveType.IgnoreSelectionChange = true;
							cmbFbusSlaveType.SelectedIndex = 1;
							cmbFbusSlaveType.IgnoreSelectionChange = false;
							DAPModeVisible = true;
							lblDAPMode.Text = beldaNor.CCaptions.GetCaption(463);
							// RTU reuses the DAP mode row for a listen-port choice, then stacks
							// three rows at scaled heights 88, 116 and 144, with labels at 80 and
							// values at 180.
							lblDAPMode.Location = beldaNor.Utils.ScalePoint(80, 88);
							cmbDAPMode.Location = beldaNor.Utils.ScalePoint(180, 86);
							cmbDAPMode.Width = cmbFbusSlaveID.Width;
							cmbDAPMode.BeginUpdate();
							cmbDAPMode.Items.Clear();
							// Ports 1 to 5 are listed, so the index is the port minus 1;
							// CommListenPort 3 selects index 2.
							for (count = 1; count <= 5; ++count)
							{
								cmbDAPMode.Items.Add(count);
							}
							cmbDAPMode.SelectedIndex = m_modbusInfo.CommListenPort - 1;
							cmbDAPMode.EndUpdate();

							slaveIDVisible = true;
							lblFbusSlaveIDLabel.Text = beldaNor.CCaptions.GetCaption(3887);// "スレーブアドレス"
							cmbFbusSlaveID.BeginUpdate();
							cmbFbusSlaveID.Items.Clear();
							// Slave addresses 1 to 255 are listed, so SlaveAddress 17 selects
							// index 16.
							for (count = 1; count <= 255; count++)
							{
								cmbFbusSlaveID.Items.Add(count);
							}
							cmbFbusSlaveID.SelectedIndex = m_modbusInfo.SlaveAddress - 1;
							cmbFbusSlaveID.EndUpdate();

							lblFbusSlaveIDLabel.Location = beldaNor.Utils.ScalePoint(80, 116);
							cmbFbusSlaveID.Location = beldaNor.Utils.ScalePoint(180, 114);

							idleTimeVisible = true;
							lblFbusSlaveIdleTime.Location = beldaNor.Utils.ScalePoint(80, 144);
							txtFbusSlaveIdleTime.Location = beldaNor.Utils.ScalePoint(180, 142);
							// CommExpandTimeout is what the idle-time text box shows.
							idleTime = m_modbusInfo.CommExpandTimeout;
							txtFbusSlaveIdleTime.Text = idleTime.ToString();
							break;
						}
						// Modbus/TCP
						case CController.EFbusSlaveType.ModbusTCP:
						{
							AppMain.Controller.GetModbusInfo(ref m_modbusInfo);
							cmbFbusSlaveType.IgnoreSelectionChange = true;
							// The index depends on the controller type because the Modbus RTU item
							// is left out of the type list on TorVT.
							if (AppMain.Controller.ControllerType != CController.EControllerType.TorVT)
							{
								cmbFbusSlaveType.SelectedIndex = 2;
							}
							else
							{
								cmbFbusSlaveType.SelectedIndex = 1;
							}
							cmbFbusSlaveType.IgnoreSelectionChange = false;
							// connectionTypeVisible drives the port row; the flag pass after the
							// switch sets its visibility again.
							connectionTypeVisible = true;
							lblFbusSlavePort.Location = beldaNor.Utils.ScalePoint(80, 88);
							lblFbusSlavePort.Visible = true;
							txtFbusSlavePort.Location = beldaNor.Utils.ScalePoint(180, 88);
							txtFbusSlavePort.Visible = true;
							modbusTCPPortNo = m_modbusInfo.TcpPort;
							txtFbusSlavePort.Text = modbusTCPPortNo.ToString();
							break;
						}
						case CController.EFbusSlaveType.EtherNetIP:
							m_maxFbusSlaveInputLength = 256;
							m_maxFbusSlaveOutputLength = 256;
							AppMain.Controller.GetEnetIPInfo(ref sfbusEnetIPInfo);

							currentFbusSlaveInputLength = sfbusEnetIPInfo.InputBytes;
							currentFbusSlaveOutputLength = sfbusEnetIPInfo.OutputBytes;
							break;
						case CController.EFbusSlaveType.Profinet:
							{
								// The two DAP mode versions are added only while loading, so a
								// later call reuses the existing two items.
								if (m_loading)
								{
									cmbDAPMode.Items.Clear();
									cmbDAPMode.Items.Add("Ver .1");
									cmbDAPMode.Items.Add("Ver .2");
								}

								m_maxFbusSlaveInputLength = 256;
								m_maxFbusSlaveOutputLength = 256;
								AppMain.Controller.GetProfinetInfo(ref sprofinetInfo);
								currentFbusSlaveInputLength = sprofinetInfo.InputBytes;
								currentFbusSlaveOutputLength = sprofinetInfo.OutputBytes;
								lblProfinetMacAddress.Text = sprofinetInfo.MACAddress;
								txtStationName.Text = sprofinetInfo.StationName;
								lblStationType.Text = sprofinetInfo.StationType;
								// DAPMode 1 selects "Ver .1" at index 0; any other value,
								// including 0, selects "Ver .2" at index 1.
								index = ((sprofinetInfo.DAPMode != 1) ? 1 : 0);
								cmbDAPMode.SelectedIndex = index;
								MACAddressVisible = true;
								stationTypeVisible = true;
								DAPModeVisible = true;
								// Profinet puts the MAC address and station type in the ID and
								// baud row positions and moves the DAP mode row to scaled height
								// 210; the station name is filled in, but the later pass hides
								// that row.
								lblProfinetMacAddressLabel.Top = lblFbusSlaveIDLabel.Top;
								lblProfinetMacAddress.Top = lblFbusSlaveID.Top;
								lblStationTypeLabel.Top = lblFbusSlaveBaudLabel.Top;
								lblStationType.Top = lblFbusSlaveBaud.Top - 2;
								lblDAPMode.Top = beldaNor.Utils.ScaleY(210);
								cmbDAPMode.Top = beldaNor.Utils.ScaleY(206);
								break;
							}

						case CController.EFbusSlaveType.FLnet:
							{
								// FLnet has no byte-length rows; the later block re-shows them
								// only for other types, so they stay hidden.
								lblFbusSlaveInputBytes.Visible = false;
								cmbFbusSlaveInputBytes.Visible = false;
								lblFbusSlaveOutputBytes.Visible = false;
								cmbFbusSlaveOutputBytes.Visible = false; 
								AppMain.Controller.GetFLnetInfo(ref sfbusFLnetInfo);
								lblFbusSlaveIDLabel.Text =  beldaNor.CCaptions.GetCaption(3340);
								lblFbusSlaveBaudLabel.Text =  beldaNor.CCaptions.GetCaption(3341);
							
								// The output words of both areas are summed for the baud row, and
								// the input words likewise for the ID row; area 1 with 16 words
								// and area 2 with 32 shows "48".
								int iLen = sfbusFLnetInfo.Area2OutputWords + sfbusFLnetInfo.Area1OutputWords;
								slaveValueText = iLen.ToString();

								slaveIDVisible = true;
								lblFbusSlaveIDLabel.Text = beldaNor.CCaptions.GetCaption(1667);
								int iLen2 = sfbusFLnetInfo.Area2InputWords + sfbusFLnetInfo.Area1InputWords;
								lblFbusSlaveID.Text = iLen2.ToString();
								baudVisible = true;

								lblFbusSlaveBaud.Text = slaveValueText;
							

								break;
							}

						case CController.EFbusSlaveType.EtherCAT:
							m_maxFbusSlaveInputLength = 256;
							m_maxFbusSlaveOutputLength = 256;
							AppMain.Controller.GetEtherCATInfo(ref sfbusEtherCATInfo);
							currentFbusSlaveInputLength = sfbusEtherCATInfo.InputBytes;
							currentFbusSlaveOutputLength = sfbusEtherCATInfo.OutputBytes;
							break;
						case CController.EFbusSlaveType.CCLink:
							{
								// CC-Link allows at most 48 each way; on controllers other than
								// TorVT, the ID and baud rows remain hidden.
								m_maxFbusSlaveInputLength = 48;
								m_maxFbusSlaveOutputLength = 48;
								AppMain.Controller.GetCCLinkInfo(ref sfbusCCLinkInfo);												
								fbusSlaveCCLinkConnectState = sfbusCCLinkInfo.BaudRate;
								currentFbusSlaveInputLength = sfbusCCLinkInfo.InputBytes;
								currentFbusSlaveOutputLength = sfbusCCLinkInfo.OutputBytes;
								controller = AppMain.Controller;
								slaveIDVisible =  controller.ControllerType == CController.EControllerType.TorVT;
								baudVisible = controller.ControllerType == CController.EControllerType.TorVT;
								if(controller.ControllerType != CController.EControllerType.TorVT)
								{
									break;
								}
								lblFbusSlaveIDLabel.Text = beldaNor.CCaptions.GetCaption(5038);//発呼局局番
  
								cmbFbusSlaveID.BeginUpdate();
								cmbFbusSlaveID.Items.Clear();
								// Stations 1 to 64 are listed, so the index is Address minus 1.
								for (count = 1; count <= 64; count++)
								{
									cmbFbusSlaveID.Items.Add(count);
								}
								cmbFbusSlaveID.SelectedIndex = sfbusCCLinkInfo.Address - 1;
								cmbFbusSlaveID.EndUpdate();
								cmbFbusSlaveID.Left = cmbFbusSlaveInputBytes.Left;
								cmbFbusSlaveID.Top = lblFbusSlaveID.Top - 3;
                  
								// Five rates are indexed by BaudRate, from 0 for "156 Kbps" to 4
								// for "10 Mbps".
								cmbFbusSlaveBaud.Items.Clear();
								cmbFbusSlaveBaud.Items.Add("156 Kbps");
								cmbFbusSlaveBaud.Items.Add("625 Kbps");
								cmbFbusSlaveBaud.Items.Add("2.5 Mbps");
								cmbFbusSlaveBaud.Items.Add("5 Mbps");
								cmbFbusSlaveBaud.Items.Add("10 Mbps");
								cmbFbusSlaveBaud.SelectedIndex = fbusSlaveCCLinkConnectState;
								break;
							}
						default:
							{
								break;
							}
					}
				}
			}
			lblFbusSlaveIDLabel.Visible = slaveIDVisible;
			val5 = m_fbusSlaveType;
			// The ID appears either as a read-only label or, when selectable, as the combo filled
			// above; the selectable types are Modbus RTU and TCP, CC-Link, and ProfibusDP or
			// DeviceNet on TorVT.
			slaveIDSelectable = val5 == CController.EFbusSlaveType.ModbusRTU || val5 == CController.EFbusSlaveType.ModbusTCP || val5 == CController.EFbusSlaveType.CCLink || ((val5 == CController.EFbusSlaveType.ProfibusDP && AppMain.Controller.ControllerType == CController.EControllerType.TorVT) || (val5 == CController.EFbusSlaveType.DeviceNet && AppMain.Controller.ControllerType == CController.EControllerType.TorVT));
			lblFbusSlaveID.Visible = slaveIDVisible && !slaveIDSelectable;
			cmbFbusSlaveID.Visible = slaveIDVisible && slaveIDSelectable;
			lblFbusSlaveBaudLabel.Visible = baudVisible;
			// Baud is likewise a label on other controllers and a combo on TorVT; the combo is
			// placed in the byte-combo column, 3 units above the label.
			lblFbusSlaveBaud.Visible = baudVisible && AppMain.Controller.ControllerType != CController.EControllerType.TorVT;
			cmbFbusSlaveBaud.Visible = baudVisible && AppMain.Controller.ControllerType == CController.EControllerType.TorVT;
			this.cmbFbusSlaveBaud.Top = this.lblFbusSlaveBaud.Top - 3;
			this.cmbFbusSlaveBaud.Left = this.cmbFbusSlaveInputBytes.Left;
			this.panFbusSlaveAccessType.Visible = accessTypeVisible;
			this.lblProfinetMacAddressLabel.Visible = MACAddressVisible;
			this.lblProfinetMacAddress.Visible = MACAddressVisible;
			// The station name row is hidden for every type.
			this.lblStationName.Visible = false;
			this.txtStationName.Visible = false;
			this.lblStationTypeLabel.Visible = stationTypeVisible;
			this.lblStationType.Visible = stationTypeVisible;
			this.lblDAPMode.Visible = DAPModeVisible;
			this.cmbDAPMode.Visible = DAPModeVisible;
			this.lblFbusSlaveIdleTime.Visible = idleTimeVisible;
			this.txtFbusSlaveIdleTime.Visible = idleTimeVisible;
			this.lblFbusSlavePort.Visible = connectionTypeVisible;
			this.txtFbusSlavePort.Visible = connectionTypeVisible;
			// For every type except FLnet, the byte rows are shown and, except for Profinet, moved
			// below the lowest visible row.
			if (m_fbusSlaveType != CController.EFbusSlaveType.FLnet)
			{
				this.lblFbusSlaveInputBytes.Visible = true;
				this.cmbFbusSlaveInputBytes.Visible = true;
				this.lblFbusSlaveOutputBytes.Visible = true;
				this.cmbFbusSlaveOutputBytes.Visible = true;
				val7 = m_fbusSlaveType;
				if (val7 != CController.EFbusSlaveType.Profinet)
				{ 
					// deltaY is the scaled top of the input label: 176 for RTU below its three
					// rows, 116 for TCP below the port row, 144 below a baud, access, port or idle
					// row, 116 below an ID row alone, and 88 when nothing sits above.
					if (val7 == CController.EFbusSlaveType.ModbusRTU)
					{
						deltaY = (int)beldaNor.Utils.ScaleY(176);
					}
					else if (val7 == CController.EFbusSlaveType.ModbusTCP)
					{
						deltaY = (int)beldaNor.Utils.ScaleY(116);
					}
					else if (baudVisible || accessTypeVisible || connectionTypeVisible || idleTimeVisible)
					{
						deltaY = (int)beldaNor.Utils.ScaleY(144);
					}
					else if (slaveIDVisible)
					{
						deltaY = (int)beldaNor.Utils.ScaleY(116);
					}
					else
					{
						deltaY = (int)beldaNor.Utils.ScaleY(88);
					}


					this.lblFbusSlaveInputBytes.Top = deltaY;
					// The output label sits 28 below the input label, and each combo sits 4 above
					// its label.
					this.lblFbusSlaveOutputBytes.Top = (int)beldaNor.Utils.ScaleY(28) + deltaY;
					this.cmbFbusSlaveInputBytes.Top = deltaY - (int)beldaNor.Utils.ScaleY(4);
					this.cmbFbusSlaveOutputBytes.Top = (int)beldaNor.Utils.ScaleY(24) + deltaY;
				}
				// Under VirtualIO, the single 256 entries set earlier are kept.
				if (!AppMain.Controller.VirtualIO)
				{
					this.cmbFbusSlaveInputBytes.Items.Clear();
					val8 = m_fbusSlaveType;
					// None hides the byte rows, Modbus shows one disabled 256 entry, and any other
					// type gets an editable 0..max list.
					if (val8 == CController.EFbusSlaveType.None)
					{
						this.lblFbusSlaveInputBytes.Visible = false;
						this.cmbFbusSlaveInputBytes.Visible = false;
					}
					else if (val8 != CController.EFbusSlaveType.ModbusRTU && val8 != CController.EFbusSlaveType.ModbusTCP)
					{
						this.lblFbusSlaveInputBytes.Visible = true;
						this.cmbFbusSlaveInputBytes.Visible = true;
						this.cmbFbusSlaveInputBytes.BeginUpdate();
						// Items "0" to max give max+1 entries, so the index equals the byte count;
						// ProfibusDP with access type 1 lists 0..244, and a length of 32 selects
						// "32". The current length must lie within 0..max.
						for (count = 0; count <= m_maxFbusSlaveInputLength; ++count)
						{
							this.cmbFbusSlaveInputBytes.Items.Add(count.ToString());
						}
						this.cmbFbusSlaveInputBytes.SelectedIndex = currentFbusSlaveInputLength;
						this.cmbFbusSlaveInputBytes.EndUpdate();
						this.cmbFbusSlaveInputBytes.Enabled = true;
					}
					else
					{
						lblFbusSlaveInputBytes.Visible = true;
						cmbFbusSlaveInputBytes.Visible = true;
						cmbFbusSlaveInputBytes.Items.Add(256);
						cmbFbusSlaveInputBytes.SelectedIndex = 0;
						cmbFbusSlaveInputBytes.Enabled = false;
					}
					// The output list follows the same rules as the input list, using the output
					// maximum and length.
					cmbFbusSlaveOutputBytes.Items.Clear();
					val9 = m_fbusSlaveType;
					if (val9 == CController.EFbusSlaveType.None)
					{
						lblFbusSlaveOutputBytes.Visible = false;
						cmbFbusSlaveOutputBytes.Visible = false;
					}
					else if (val9 != CController.EFbusSlaveType.ModbusRTU && val9 != CController.EFbusSlaveType.ModbusTCP)
					{
						lblFbusSlaveOutputBytes.Visible = true;
						cmbFbusSlaveOutputBytes.Visible = true;
						cmbFbusSlaveOutputBytes.BeginUpdate();
						for (count = 0; count <= m_maxFbusSlaveOutputLength; ++count)
						{
							cmbFbusSlaveOutputBytes.Items.Add(count.ToString());
						}
						cmbFbusSlaveOutputBytes.SelectedIndex = currentFbusSlaveOutputLength;
						cmbFbusSlaveOutputBytes.EndUpdate();
						cmbFbusSlaveOutputBytes.Enabled = true;
					}
					else
					{
						lblFbusSlaveOutputBytes.Visible = true;
						cmbFbusSlaveOutputBytes.Visible = true;
						cmbFbusSlaveOutputBytes.Items.Add(256);
						cmbFbusSlaveOutputBytes.SelectedIndex = 0;
						cmbFbusSlaveOutputBytes.Enabled = false;
					}
				}
			}
		}
	}
}

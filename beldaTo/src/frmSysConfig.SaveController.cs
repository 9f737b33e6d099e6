/*
 * Resets, restores and saves the controller, remote, force sensing, vision, EtherNet/IP and
 * fieldbus master pages of the system configuration form. Defaults methods write fixed values into
 * the page controls. Restore methods either undo an item that was added but never saved (a force
 * sensor, remote user output or camera) or reload the current page. Save methods push control
 * values to AppMain.Controller and related objects, show a message box on a nonzero result code
 * and return false. Several of them set m_restartController, m_rebootController or m_closeIO;
 * SaveControllerPrefs restarts the controller using the reboot flag and then clears both restart
 * flags.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using beldaNor;
namespace beldaTo{internal partial class frmSysConfig:Form
{void PreferencesDefaults(){chkListControllerPrefs.SetItemChecked(0, false);
chkListControllerPrefs.SetItemChecked(1, true);
chkListControllerPrefs.SetItemChecked(2, false);
chkListControllerPrefs.SetItemChecked(3, true);
chkListControllerPrefs.SetItemChecked(4, false);
chkListControllerPrefs.SetItemChecked(5, false);
chkListControllerPrefs.SetItemChecked(6, true);
chkListControllerPrefs.SetItemChecked(7, false);
chkListControllerPrefs.SetItemChecked(8, true);
chkListControllerPrefs.SetItemChecked(9, true);
chkListControllerPrefs.SetItemChecked(10, true);
chkListControllerPrefs.SetItemChecked(11, false);
chkListControllerPrefs.SetItemChecked(12, false);
chkListControllerPrefs.SetItemChecked(13, false);
chkListControllerPrefs.SetItemChecked(14, false);
// Items 0 to 14 are fixed; item 15 exists only with RC712, which moves later items down by one.
// The item after num is skipped by num+=2. Without RC712, items 15, 17, 18 and 19 are set; with
// RC712, items 15, 16, 18, 19 and 20 are set. SaveControllerPrefs uses the same layout.
int num=15;
if(AppMain.Controller.SupportedVersions.RC712)
{chkListControllerPrefs.SetItemChecked(15, false);
num=16;
}
chkListControllerPrefs.SetItemChecked(num, false);
num+=2;
if(AppMain.Controller.SupportedVersions.RC720)
{chkListControllerPrefs.SetItemChecked(num, false);
num++;
chkListControllerPrefs.SetItemChecked(num, false);
int num2=num + 1;
chkListControllerPrefs.SetItemChecked(num2, false);
}
if(AppMain.Controller.SupportedVersions.RC71)
{cmbReserveAPITasks.SelectedIndex=0;
}
}
void ProfinetDefaults(){
}
void RemoteEthernetDefaults(){txtRemoteEthernetTCPIPPort.Text="5000";
cmbRemoteEthernetTerminator.SelectedIndex=2;
txtRemoteEthernetTimeout.Text="60.0";
m_remoteEthernetPassword="";
chkRemoteEthernetMonitorOnly.Checked=false;
DataChanged(this, null);
}
void RemoteRS232Defaults(){cmbRemoteRS232Port.SelectedIndex=0;
chkRemoteRS232MonitorOnly.Checked=false;
m_remoteRS232Password="";
DataChanged(this, null);
}
/// <summary>
/// When a new sensor was never saved, the LegacyForceSensing subtree is rebuilt from freshly loaded
/// data. Nodes are keyed ForceSensor1 to ForceSensorN, and caption 3495 is formatted with each
/// number. Page 0 stands for no sensor shown.
/// </summary>
void RestoreForceSensing(){if(m_newForceSensorAdded)
{m_dataChanged=false;
TreeNode treeNode=treeController.Nodes["SPELController"].Nodes["ForceSensing"].Nodes["LegacyForceSensing"];
treeNode.Nodes.Clear();
AppMain.LegacyForceSensing.Load();
if(AppMain.LegacyForceSensing.Sensors.Count==0)
{m_currPage=0;
gboxForceSensor.Visible=false;
}
else
{gboxForceSensor.Visible=true;
for(int num=1; num <=AppMain.LegacyForceSensing.Sensors.Count; num++)
{int num2=num;
treeNode.Nodes.Add("ForceSensor" + num2, string.Format(beldaNor.CCaptions.GetCaption(3495), num));
}
m_currPage=1;
LoadForceSensor(1);
treeController.SelectedNode=treeNode.Nodes[0];
}
m_newForceSensorAdded=false;
btnAdd.Enabled=true;
btnDelete.Enabled=(((AppMain.LegacyForceSensing.Sensors.Count > 0)) ? true : false);
m_noForceSensorsLabel.Visible=(!gboxForceSensor.Visible);
}
else
{LoadForceSensor(m_currPage);
}
}
/// <summary>
/// m_currPage is a 1-based page while the list index is page minus one. For example, an unsaved
/// page 3 removes node RemUserOut3 and list entry 2, then shows page 2.
/// </summary>
void RestoreRemoteUserOutputs(){int num=m_currPage;
if(m_newRemoteUserOutputAdded)
{m_dataChanged=false;
int num2=num;
TreeNode treeNode=treeController.Nodes["SPELController"].Nodes["RemoteControl"].Nodes["RemoteUserOutputs"].Nodes["RemUserOut" + num2];
treeNode.Remove();
int num3=num - 1;
AppMain.Controller.RemoteUserOutputs.RemoveAt(num3);
if(AppMain.Controller.RemoteUserOutputs.Count==0)
{m_currPage=0;
gboxRemoteUserOutput.Visible=false;
m_noRemoteUserOutputLabel.Visible=true;
}
else
{num=num3;
m_currPage=num;
gboxRemoteUserOutput.Visible=true;
int num4=num;
treeNode=treeController.Nodes["SPELController"].Nodes["RemoteControl"].Nodes["RemoteUserOutputs"].Nodes["RemUserOut" + num4];
LoadRemoteUserOutput(num);
treeController.SelectedNode=treeNode;
}
m_newRemoteUserOutputAdded=false;
btnAdd.Enabled=true;
btnDelete.Enabled=(((AppMain.Controller.RemoteUserOutputs.Count > 0)) ? true : false);
}
else
{LoadRemoteUserOutput(num);
}
}
/// <summary>
/// Tab 23 is the camera page and tab 38 the processing thread page. Here m_currPage is used
/// directly as the camera index and in the Camera node key.
/// </summary>
void RestoreVision(int tabIndex){
m_dataChanged=false;
switch(tabIndex){
    case 23:
        if(AppMain.VisionGuide.Vision.Cameras[m_currPage].NotCommitted)
	{
	// A camera that was never committed is deleted and its tree node removed. A committed camera
	// is instead reloaded from the hardware config.
	AppMain.VisionGuide.Cameras.Delete(m_currPage);TreeNode treeNode;treeNode=treeController.Nodes["Vision"].Nodes["VisionCameras"].Nodes["Camera" + m_currPage];
	treeNode.Parent.Nodes.RemoveAt(treeNode.Index);
	gboxCameraConfig.Visible=(((AppMain.VisionGuide.Cameras.Count > 0)) ? true : false);
	m_noCamerasLabel.Visible=(!gboxCameraConfig.Visible);
	btnDelete.Enabled=(((AppMain.VisionGuide.Cameras.Count > 0)) ? true : false);
	
	if(AppMain.VisionGuide.Cameras.Count==0)
	{btnReset.Enabled=false;
	btnConfig.Enabled=false;
	btnUpdateFirmware.Enabled=false;
	}
	} else {
	AppMain.VisionGuide.Vision.LoadHardwareConfig();
	LoadCamera(m_currPage);
	}
        break;
	case 38:
	// The combo index is the thread count minus one, so 2 threads selects index 1.
	cmbVisProcThreads.SelectedIndex=AppMain.VisionGuide.Vision.NumOfProcThreads - 1;
	break;
}
// Adding is allowed only while fewer than 16 cameras exist.
btnAdd.Enabled=(((AppMain.VisionGuide.Cameras.Count < 16)) ? true : false);
}
[return: MarshalAs(UnmanagedType.U1)]
bool SaveAdditionalAxes(){return true;
}
[return: MarshalAs(UnmanagedType.U1)]
bool SaveControllerConfig(){
    ecCore ecCore;
    CController cController;
    int num=0;
    // A changed address, mask or gateway is verified as a set, but only the address and mask are
    // applied here. The gateway is applied in the next block.
    if(AppMain.Controller.IPAddress!=txtIPAddress.Text || m_ipMask!=txtIPMask.Text || m_ipGateway!=txtGateway.Text)
    {num=beldaNor.Utils.VerifyIPSettings(txtIPAddress.Text, txtIPMask.Text, txtGateway.Text);
    if(num==0)
    {string text=(m_ipMask=txtIPMask.Text);
        num=AppMain.Controller.SetIPAddressAndMask(txtIPAddress.Text, text, -1);
        if(num==0)
        {ecCore=AppMain;
            cController=ecCore.Controller;
            // CurrConnection is 1-based. The flag is raised only when the current connection is
            // Ethernet, the link whose address is changing.
            if(cController.Connections[cController.CurrConnection - 1].Type==CController.EConnectType.ConnectTypeETH)
            {m_showConnectionDialog=true;
        }
        m_rebootController=true;
}}
    // Errors from both verification and SetIPAddressAndMask are reported here.
    if(num!=0)
    {beldaNor.Utils.MsgBox(AppMain.Controller.MakeErrMsg(num));
        return false;
    }}
if(m_ipGateway!=txtGateway.Text)
{string text=(m_ipGateway=txtGateway.Text);
        num=AppMain.Controller.SetGateway(text);
        m_rebootController=true;
        if(num!=0)
        {beldaNor.Utils.MsgBox(AppMain.Controller.MakeErrMsg(num));
            return false;
        }
}
// From here each step runs only while num is still 0. Any failure falls through to the shared
// error message at the end.
if(AppMain.Controller.GetName()!=txtControllerName.Text)
{num=AppMain.Controller.SetName(txtControllerName.Text);
}
m_restartController=true;
if(num==0)
{if(m_oldTPPassword!=m_newTPPassword)
{num=AppMain.Controller.SetPassword(0, m_newTPPassword);
}
m_restartController=true;
if(num==0)
    {if(m_oldT2Password!=m_newT2Password)
    {num=AppMain.Controller.SetPassword(1, m_newT2Password);
    }
    m_restartController=true;
    if(num==0)
        {int selectedIndex;int num2=0;
        selectedIndex=cmbUSBSpeed.SelectedIndex;
        if(selectedIndex!=0)
        {if(selectedIndex==1)
        {num2=1;
        }
        }
        else
        {num2=0;
        }
        bool usbFailed=false;
        if(num2!=m_oldUSBSpeed)
        {num=AppMain.Controller.SetUSBSpeed(num2);
            if(num==0)
            {m_oldUSBSpeed=num2;
            }
            m_rebootController=true;
            // A failed USB speed change skips the control device step, so the method reports num
            // and returns false.
            usbFailed=(num!=0);
        }
        if(!usbFailed)
        {CController.EControlDevice value=(CController.EControlDevice)((beldaNor.SListItem)cmbControlDevice.SelectedItem).Value;
        num=AppMain.Controller.SetControlDevice(value);
        if(num==0)
        {return true;
    }}}}}
beldaNor.Utils.MsgBox(AppMain.Controller.MakeErrMsg(num));
return false;
}
[return: MarshalAs(UnmanagedType.U1)]
bool SaveControllerPrefs(){int num;
bool flag;int num2;CController controller;ecCore ecCore;bool flag2=false;
bool result=false;
// Item 9 is IndependentMode, assigned further down. It is refused while a fieldbus master of a
// type other than CCSMaster or HikariHLS is installed without virtual I/O.
if(chkListControllerPrefs.GetItemChecked(9))
{
controller=AppMain.Controller;
if(controller.FieldbusMasterInstalled && controller.FieldbusMasterType != CController.EFbusMasterType.CCSMaster && controller.FieldbusMasterType != CController.EFbusMasterType.HikariHLS && !controller.VirtualIO)
{Utils.MsgBox(CCaptions.GetCaption(1459), MessageBoxIcon.Hand);
return false;
}
}
AppMain.Controller.ResetOutputsOff=chkListControllerPrefs.GetItemChecked(0);
AppMain.Controller.EstopOutputsOff=chkListControllerPrefs.GetItemChecked(1);
AppMain.Controller.MotionWithSFree=chkListControllerPrefs.GetItemChecked(2);
AppMain.Controller.WalkStopsOnIO=chkListControllerPrefs.GetItemChecked(3);
// A DryRun change sets result, which reloads the drive unit and robot views after the restart.
if(AppMain.Controller.DryRun!=chkListControllerPrefs.GetItemChecked(4))
{result=true;
}
AppMain.Controller.DryRun=chkListControllerPrefs.GetItemChecked(4);
// A VirtualIO change sets m_closeIO and flag2, which reload the I/O views and close the I/O
// monitor after the restart.
if(AppMain.Controller.VirtualIO!=chkListControllerPrefs.GetItemChecked(5))
{m_closeIO=true;
flag2=true;
}
AppMain.Controller.VirtualIO=chkListControllerPrefs.GetItemChecked(5);
num2=(chkListControllerPrefs.GetItemChecked(6) ? 1 : 0);
num=AppMain.Controller.SetIncludeProjectInStatus(num2);
// This failure is only reported; saving the remaining preferences continues.
if(num!=0)
{Utils.MsgBox(AppMain.Controller.MakeErrMsg(num));
}
AppMain.Controller.StopOnSGOpen=chkListControllerPrefs.GetItemChecked(7);
AppMain.Controller.AutoRecover=chkListControllerPrefs.GetItemChecked(8);
AppMain.Controller.IndependentMode=chkListControllerPrefs.GetItemChecked(9);
AppMain.Controller.ClearGlobalsOnStart=chkListControllerPrefs.GetItemChecked(10);
flag=chkListControllerPrefs.GetItemChecked(11);
ecCore=AppMain;
// Toggling AllowBGTasks closes the task manager before the new value is stored.
if(ecCore.Controller.AllowBGTasks!= flag)
{ecCore.TaskManager.Close(true);
}
AppMain.Controller.AllowBGTasks=flag;
flag=chkListControllerPrefs.GetItemChecked(12);
// The warning appears only when BGConsole goes from off to on.
if(flag && !AppMain.Controller.BGConsole)
{Utils.MsgBox(CCaptions.GetCaption(2725), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
}
AppMain.Controller.BGConsole=flag;
AppMain.Controller.PtpCP=chkListControllerPrefs.GetItemChecked(13);
AppMain.Controller.AutoLJM=chkListControllerPrefs.GetItemChecked(14);
// Indices follow the same RC712 and RC720 layout as PreferencesDefaults.
num2=15;
if(AppMain.Controller.SupportedVersions.RC712)
{AppMain.Controller.DisableTeachModeLJM=chkListControllerPrefs.GetItemChecked(15);
num2=16;
}
AppMain.Controller.DisablePointFlagsCheck=chkListControllerPrefs.GetItemChecked(num2);
num2 +=2;
if(AppMain.Controller.SupportedVersions.RC720)
{AppMain.Controller.EnableRobotMaintenanceData=chkListControllerPrefs.GetItemChecked(num2);
num2++;
AppMain.Controller.ForcePowerLowReversed=chkListControllerPrefs.GetItemChecked(num2);
num2++;
AppMain.Controller.ForcePowerLowPause=chkListControllerPrefs.GetItemChecked(num2);
}
if(AppMain.Controller.SupportedVersions.RC71)
{AppMain.Controller.ReservedAPITasks=cmbReserveAPITasks.SelectedIndex;
}
num=AppMain.Controller.SaveControllerPrefs();
if(num!=0)
{Utils.MsgBox(AppMain.Controller.MakeErrMsg(num));
}
else
{AppMain.RestartController(m_rebootController, true);
m_restartController=false;
m_rebootController=false;
if(flag2)
{LoadIOTree();
LoadControllerIO();
LoadFbusMaster();
LoadFbusSlave();
AppMain.IOMonitor.Close(true, false);
}
if(result)
{LoadDriveUnitTree();
LoadDriveUnit();
m_robotNumber=0;
LoadRobotTree();
gboxRobotModel.Visible=(((AppMain.Robots.Count > 0)) ? true : false);
m_noRobotLabel.Visible=(!gboxRobotModel.Visible);
}
return true;
}
return false;
}
[return: MarshalAs(UnmanagedType.U1)]
bool SaveConveyorEncoders(){return true;
}
[return: MarshalAs(UnmanagedType.U1)]
bool SaveEnetIP(){int num;
CController.SFbusEnetIPInfo info=default(CController.SFbusEnetIPInfo);
// The current settings are read first, so fields this page does not edit keep their values.
num=AppMain.Controller.GetEnetIPInfo(ref info);
if(num==0)
{info.HostName=txtEnetIPHostName.Text;
info.DomainName=txtEnetIPDomainName.Text;
// DNS1 is checked before DNS2. Either failure is shown with GetErrorMsg rather than MakeErrMsg.
num=Utils.CheckIPDNS(txtEnetIPDNS1.Text);
if(num==0)
{info.DNS1=ecCore.StripIPAddressLeadingZeros(txtEnetIPDNS1.Text);
num=Utils.CheckIPDNS(txtEnetIPDNS2.Text);
}
if(num!=0)
{Utils.MsgBox(AppMain.Controller.GetErrorMsg(num), MessageBoxIcon.Exclamation);
return false;
}
info.DNS2=ecCore.StripIPAddressLeadingZeros(txtEnetIPDNS2.Text);
// A non-numeric timeout leaves Timeout at 0, because TryParse sets its out value to 0 on failure.
int.TryParse(txtEnetIPTimeout.Text, out info.Timeout);
info.DHCPEnabled=optEnetIPDHCP.Checked;
// ARP is tied to the DHCP option rather than to a control of its own.
info.ArpEnabled=optEnetIPDHCP.Checked;
// Static settings are verified and written only when DHCP is off. Otherwise the address fields
// read from the controller are sent back unchanged.
if(!optEnetIPDHCP.Checked)
{num=Utils.VerifyIPSettings(txtEnetIPAddress.Text, txtEnetIPMask.Text, txtEnetIPGateway.Text);
}
if(num==0)
{if(!optEnetIPDHCP.Checked)
{info.IPAddress=ecCore.StripIPAddressLeadingZeros(txtEnetIPAddress.Text);
info.IPMask=ecCore.StripIPAddressLeadingZeros(txtEnetIPMask.Text);
info.IPGateway=ecCore.StripIPAddressLeadingZeros(txtEnetIPGateway.Text);
}
num=AppMain.Controller.SetEnetIPInfo(info);
if(num==0)
{m_restartController=true;
return true;
}
}
}
Utils.MsgBox(AppMain.Controller.GetErrorMsg(num), MessageBoxIcon.Exclamation);
return false;
}
[return: MarshalAs(UnmanagedType.U1)]
bool SaveFbusMaster(){int num;
ecCore ecCore;byte b;
CController.SFbusMasterInfo info=default(CController.SFbusMasterInfo);
// The fieldbus master is shut down before any change. A shutdown failure is reported at the end.
num=AppMain.FieldbusMaster.Shutdown();
if(num==0)
{int value=((SListItem)cmbFbusMasterType.SelectedItem).Value;
info.Type=(CController.EFbusMasterType)value;
// A type value of 0 means no master is installed.
b=(byte)((value != 0) ? 1 : 0);
info.Installed=(b != 0);
if(b != 0)
{ecCore=AppMain;
// This is the reverse of the check in SaveControllerPrefs: a master cannot be installed while
// independent mode is on.
if(ecCore.Controller.IndependentMode)
{Utils.MsgBox(CCaptions.GetCaption(1460), MessageBoxIcon.Hand);
return false;
}
// After initializing, the master's data is fetched from the server into info. Fixed values then
// replace host, module type, 512-byte message sizes and the update interval parsed from the combo
// text.
num=ecCore.FieldbusMaster.Initialize(true);
if(num==0)
{num=AppMain.FieldbusMaster.GetFbusMasterDataFromServer(ref info);
}
if(num==0)
{info.Host=CController.EFbusMasterHost.PC;
info.ModuleType=CController.EFbusMasterModuleType.PCIModule;
info.SendMsgBytes=512;
info.RecvMsgBytes=512;
info.UpdateInterval=int.Parse(cmbFbusMasterUpdate.Text);
}
}
else
{info.InputBytes=0;
info.OutputBytes=0;
}
if(num==0)
{num=AppMain.Controller.SetFbusMasterInfo(info);
if(num==0)
{int inputBytes=info.InputBytes;
lblFbusMasterInBytes.Text=inputBytes.ToString();
int outputBytes=info.OutputBytes;
lblFbusMasterOutBytes.Text=outputBytes.ToString();
m_closeIO=true;
m_restartController=true;
return true;
}
}
}
Utils.MsgBox(AppMain.Controller.MakeErrMsg(num));
return false;
}}}

/*
 * Handles user actions on the system configuration form: button clicks, combo and option changes,
 * grid row activation and keystroke filters for its text boxes. Most handlers change control
 * enablement or form fields such as m_fbusSlaveType, m_modbusInfo and m_currPage, and then call
 * DataChanged to mark the configuration as modified. The key filters reject a character by setting
 * KeyChar to '\0'; most let Ctrl+C, Ctrl+X and Backspace through, and some also cap the total size
 * with Utils.GetNumOfBytesInString. The controller tree fills in on demand the first time its
 * SPELController node is expanded, and it connects to the controller first if no connection is
 * open.
 */
namespace beldaTo
{
    using AxProgEdit70;
    using beldaNor;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;
    using ProgEdit70;
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    internal partial class frmSysConfig : Form
    {
        /// <summary>
        /// Opens the password dialog modally. Only an OK result stores the new password in
        /// m_newT2Password and marks the form changed. The password is kept in the field and is not
        /// applied here, and Cancel leaves the previous value untouched.
        /// </summary>
        private void btnChangeT2Password_Click(object sender, EventArgs e)
        {
            frmChangePassword password = new frmChangePassword();
            password.ShowDialog();
            if (password.DialogResult == DialogResult.OK)
            {
                this.m_newT2Password = password.NewPassword;
                DataChanged(sender, null);
            }
        }

        /// <summary>
        /// Tests the connection to the part feeder on the current page. m_currPage is 1-based, so
        /// page 1 reads PartFeeders[0].
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            CPartFeeding feeding;
            CPartFeeding feeding2;
            CController.SPartFeeder partFeeder = this.AppMain.Controller.PartFeeders[this.m_currPage - 1];
            Utils.SetCursor(Cursors.WaitCursor);
            int feederNum = partFeeder.FeederNumber;
            feeding = this.AppMain.PartFeeding;
            // A virtual connection forces status 0 without calling ConnectPartFeeder, so the test
            // always reports success there. Otherwise a status of 0 from the controller counts as
            // success.
            int status = feeding.AppMain.Controller.IsVirtualConnection ? 0 : feeding.AppMain.Controller.ConnectPartFeeder(feederNum);
            Utils.SetCursor(Cursors.Default);
            if (status == 0)
            {
                // A successful test connection is closed again at once, so the test leaves no
                // feeder link open. The disconnect is skipped on a virtual connection because
                // nothing was opened.
                feederNum = partFeeder.FeederNumber;
                feeding2 = this.AppMain.PartFeeding;
                if (!feeding2.AppMain.Controller.IsVirtualConnection)
                {
                    feeding2.AppMain.Controller.DisconnectPartFeeder(feederNum);
                }
                Utils.MsgBox(CCaptions.GetCaption(5790), MessageBoxIcon.Asterisk);
            }
            else
            {
                Utils.MsgBox(CCaptions.GetCaption(5791), MessageBoxIcon.Hand);
            }
        }

        private void cmbCameraID_MouseHover(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Maps the combo index to a slave type. 0 is None; 1 is ModbusTCP on a TorVT controller
        /// and ModbusRTU on any other; 2 is ModbusTCP; any other index, such as -1 with nothing
        /// selected, keeps the current m_fbusSlaveType. Programmatic changes made while m_loading
        /// or IgnoreSelectionChange is set are ignored.
        /// </summary>
        private void cmbFbusSlaveType_SelectedIndexChanged(object sender, EventArgs e)
        {
            CController.EFbusSlaveType processPort;
            if (!(this.m_loading || this.cmbFbusSlaveType.IgnoreSelectionChange))
            {
                switch (this.cmbFbusSlaveType.SelectedIndex)
                {
                    case 0:
                        processPort = CController.EFbusSlaveType.None;
                        break;

                    case 1:
                        processPort = (this.AppMain.Controller.ControllerType == CController.EControllerType.TorVT) ? CController.EFbusSlaveType.ModbusTCP : CController.EFbusSlaveType.ModbusRTU;
                        break;

                    case 2:
                        processPort = CController.EFbusSlaveType.ModbusTCP;
                        break;

                    default:
                        processPort = this.m_fbusSlaveType;
                        break;
                }
                this.m_fbusSlaveType = processPort;
                // Writes default Modbus settings for the chosen type: the Enable code is 0 for
                // None, 1 for RTU and 2 for TCP. RTU sets listen port 1 and timeout 8. TCP sets
                // slave address 1 and port 0x1f6, which is 502, the standard Modbus TCP port.
                switch (this.m_fbusSlaveType)
                {
                    case CController.EFbusSlaveType.None:
                        this.m_modbusInfo.Enable = 0;
                        break;

                    case CController.EFbusSlaveType.ModbusRTU:
                        this.m_modbusInfo.Enable = 1;
                        this.m_modbusInfo.CommListenPort = 1;
                        this.m_modbusInfo.CommExpandTimeout = 8;
                        break;

                    case CController.EFbusSlaveType.ModbusTCP:
                        this.m_modbusInfo.Enable = 2;
                        this.m_modbusInfo.SlaveAddress = 1;
                        this.m_modbusInfo.TcpPort = 0x1f6;
                        break;
                }
                // Runs only after m_fbusSlaveType and m_modbusInfo have been updated above, so the
                // page reload comes after the new defaults are in place.
                this.LoadFbusSlaveGeneral();
                this.DataChanged(sender, e);
            }
        }

        /// <summary>
        /// Blocks expansion of any node while IsApplyRestoreNeeded reports pending edits.
        /// </summary>
        private void treeController_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (this.IsApplyRestoreNeeded())
            {
                e.Cancel = true;
                return;
            }
            TreeNode node = e.Node;
            // The controller subtree loads only for the SPELController node while it still has
            // exactly one child and has not been loaded yet. m_controllerTreeLoadInCycle stops a
            // nested call of this handler from starting a second load while the selection changes
            // and the connection is made.
            if ((e.Node.Name == "SPELController") && (e.Node.Nodes.Count == 1) && !this.m_controllerTreeLoaded && !this.m_controllerTreeLoadInCycle)
            {
                this.m_controllerTreeLoadInCycle = true;
                Utils.SetCursor(Cursors.WaitCursor);
                this.treeController.SelectedNode = e.Node;
                if (!this.AppMain.Controller.IsConnected)
                {
                    this.AppMain.Controller.ConnectFromGUI(false);
                }
                // Loads only with a live connection outside monitor mode. Remote control is
                // disabled and the legacy force-sensing monitor is closed before the tree is
                // built.
                if (this.AppMain.Controller.IsConnected && !this.AppMain.Controller.MonitorMode)
                {
                    this.AppMain.RunWindow.DisableRemote();
                    this.AppMain.LegacyForceSensing.CloseMonitor();
                    this.LoadControllerTree();
                    // Clearing the selection first turns the following assignment into a real
                    // selection change, even though e.Node was already selected, so selection
                    // handling runs again on the loaded tree.
                    this.treeController.SelectedNode = null;
                    this.treeController.SelectedNode = e.Node;
                    Utils.SetCursor(Cursors.Default);
                    this.m_controllerTreeLoaded = true;
                    this.m_controllerTreeLoadInCycle = false;
                    return;
                }
                // Failure path: either the connection could not be made or the controller is in
                // monitor mode. Expansion is cancelled, and m_controllerTreeLoaded stays false, so
                // the next expansion tries again.
                Utils.SetCursor(Cursors.Default);
                e.Cancel = true;
                this.treeController.SelectedNode = node;
                this.m_controllerTreeLoadInCycle = false;
            }
        }

        /// <summary>
        /// Enables or disables every force-sensing field together with the checkbox, then marks the
        /// form changed.
        /// </summary>
        private void chkFSEnabled_CheckedChanged(object sender, EventArgs e)
        {
            bool enabled = this.chkFSEnabled.Checked;
            this.lblFSName.Enabled = enabled;
            this.txtFSName.Enabled = enabled;
            this.lblFSRobot.Enabled = enabled;
            this.cmbFSRobot.Enabled = enabled;
            this.lblFSDescription.Enabled = enabled;
            this.txtFSDescription.Enabled = enabled;
            this.DataChanged(this, null);
        }

        /// <summary>
        /// Enables or disables every part-feeder field together with the checkbox, then marks the
        /// form changed.
        /// </summary>
        private void chkPFEnabled_CheckedChanged(object sender, EventArgs e)
        {
            bool enabled = this.chkPFEnabled.Checked;
            this.lblPFModel.Enabled = enabled;
            this.cmbPFModel.Enabled = enabled;
            this.lblPFName.Enabled = enabled;
            this.txtPFName.Enabled = enabled;
            this.lblPFIPAddress.Enabled = enabled;
            this.txtPFIPAddress.Enabled = enabled;
            this.lblPFIPMask.Enabled = enabled;
            this.txtPFIPMask.Enabled = enabled;
            this.lblPFPort.Enabled = enabled;
            this.txtPFPort.Enabled = enabled;
            this.chkPFBacklight.Enabled = enabled;
            this.chkPFHopper.Enabled = enabled;
            this.lblPFDesc.Enabled = enabled;
            this.txtPFDesc.Enabled = enabled;
            this.DataChanged(this, null);
        }

        /// <summary>
        /// Keeps the two analog grids in step: grid 1 row i matches grid 2 rows 2i and 2i+1. For
        /// example, activating grid 1 row 3 gives index 6. Grid 2 then moves to row 6 unless its
        /// active row is already 6 or 7. Setting grid 2's row fires its own handler, which maps
        /// back to row 3; the flag stops this handler from running again during that echo.
        /// </summary>
        private void dgAnalogIO1_AfterRowActivate(object sender, EventArgs e)
        {
            if (!this.m_rowActivateInCycle1)
            {
                this.m_rowActivateInCycle1 = true;
                int index = this.dgAnalogIO1.ActiveRow.Index << 1;
                if (this.dgAnalogIO2.ActiveRow != null)
                {
                    int num2 = this.dgAnalogIO2.ActiveRow.Index;
                    if ((num2 != index) && (num2 != (index + 1)))
                    {
                        this.dgAnalogIO2.ActiveRow = this.dgAnalogIO2.Rows[index];
                    }
                }
                else
                {
                    this.dgAnalogIO2.ActiveRow = this.dgAnalogIO2.Rows[index];
                }
                this.m_rowActivateInCycle1 = false;
            }
        }

        private void dgAnalogIO2_AfterRowActivate(object sender, EventArgs e)
        {
            if (!this.m_rowActivateInCycle2)
            {
                this.m_rowActivateInCycle2 = true;
                // Integer division maps both rows of a pair to the same row: grid 2 row 6 or row 7
                // activates grid 1 row 3. The flag suppresses the echo through grid 2's handler.
                this.dgAnalogIO1.ActiveRow = this.dgAnalogIO1.Rows[this.dgAnalogIO2.ActiveRow.Index / 2];
                this.m_rowActivateInCycle2 = false;
            }
        }

        /// <summary>
        /// Records the 1-based page of the active camera row. Delete is enabled only on the last
        /// camera: with 3 cameras, only row index 2 (page 3) enables it.
        /// </summary>
        private void dgCameras_AfterRowActivate(object sender, EventArgs e)
        {
            if ((this.dgCameras.Rows.Count != 0) && (this.dgCameras.ActiveRow != null))
            {
                this.m_currPage = this.dgCameras.ActiveRow.Index + 1;
                bool enabled = this.m_currPage == this.AppMain.VisionGuide.Cameras.Count;
                this.btnDelete.Enabled = enabled;
            }
        }

        /// <summary>
        /// Double-click jumps to the tree node for that camera. For example, row index 1 sets page
        /// 2 and selects node "Camera2" under Vision &gt; VisionCameras, then scrolls it into view.
        /// </summary>
        private void dgCameras_DoubleClick(object sender, EventArgs e)
        {
            if ((this.dgCameras.Rows.Count != 0) && (this.dgCameras.ActiveRow != null))
            {
                int num2 = this.dgCameras.ActiveRow.Index + 1;
                this.m_currPage = num2;
                string[] strArray = new string[] { "Camera", num2.ToString() };
                string key = string.Concat(strArray);
                this.treeController.SelectedNode = this.treeController.Nodes["Vision"].Nodes["VisionCameras"].Nodes[key];
                this.treeController.SelectedNode.EnsureVisible();
            }
        }

        /// <summary>
        /// Rebuilds the drop-down list before it opens, using the value type of the remote input
        /// that the row's Index cell points to. The lookup goes by that cell value, not by the
        /// row's position in the grid.
        /// </summary>
        private void dgRemoteIn_BeforeCellListDropDown(object sender, CancelableCellEventArgs e)
        {
            int index = (int)this.dgRemoteIn.ActiveRow.Cells["Index"].Value;
            this.LoadRemoteInValueList(this.AppMain.Controller.RemoteInputs[index].ValueType);
        }

        private void dgRemoteOut_BeforeCellListDropDown(object sender, CancelableCellEventArgs e)
        {
            // Same as the remote input case, but reads the value type from RemoteOutputs.
            int index = (int)this.dgRemoteOut.ActiveRow.Cells["Index"].Value;
            this.LoadRemoteOutValueList(this.AppMain.Controller.RemoteOutputs[index].ValueType);
        }

        /// <summary>
        /// Byte access allows 0 to 0xf4 (244) for both input and output. Each combo is refilled
        /// with the strings "0" to "244", so an item's index equals its value.
        /// </summary>
        private void optAccessTypeByte_CheckedChanged(object sender, EventArgs e)
        {
            int selectedIndex;
            int num2;
            int num3;
            int num4;
            if (this.optAccessTypeByte.Checked)
            {
                this.m_maxFbusSlaveInputLength = 0xf4;
                this.m_maxFbusSlaveOutputLength = 0xf4;
                this.lblFbusSlaveInputBytes.Text = CCaptions.GetCaption(3338);
                this.lblFbusSlaveOutputBytes.Text = CCaptions.GetCaption(3339);
                // The previous selection is kept by index. With nothing selected, the default is
                // 0x20 (32).
                if (this.cmbFbusSlaveInputBytes.SelectedIndex >= 0)
                {
                    selectedIndex = this.cmbFbusSlaveInputBytes.SelectedIndex;
                }
                else
                {
                    selectedIndex = 0x20;
                }
                this.cmbFbusSlaveInputBytes.Items.Clear();
                num4 = 0;
                // The guard is always true because num4 starts at 0, so the loop adds max+1 items:
                // 245 here.
                if (num4 <= this.m_maxFbusSlaveInputLength)
                {
                    do
                    {
                        num3 = num4;
                        this.cmbFbusSlaveInputBytes.Items.Add(num3.ToString());
                        num4++;
                    }
                    while (num4 <= this.m_maxFbusSlaveInputLength);
                }
                // A kept index past the new list is clamped to the last item, for example to 244.
                if (selectedIndex < this.cmbFbusSlaveInputBytes.Items.Count)
                {
                    this.cmbFbusSlaveInputBytes.SelectedIndex = selectedIndex;
                }
                else
                {
                    this.cmbFbusSlaveInputBytes.SelectedIndex = this.cmbFbusSlaveInputBytes.Items.Count - 1;
                }
                if (this.cmbFbusSlaveOutputBytes.SelectedIndex >= 0)
                {
                    num2 = this.cmbFbusSlaveOutputBytes.SelectedIndex;
                }
                else
                {
                    num2 = 0x20;
                }
                this.cmbFbusSlaveOutputBytes.Items.Clear();
                num4 = 0;
                if (num4 <= this.m_maxFbusSlaveOutputLength)
                {
                    do
                    {
                        num3 = num4;
                        this.cmbFbusSlaveOutputBytes.Items.Add(num3.ToString());
                        num4++;
                    }
                    while (num4 <= this.m_maxFbusSlaveOutputLength);
                }
                if (num2 < this.cmbFbusSlaveOutputBytes.Items.Count)
                {
                    this.cmbFbusSlaveOutputBytes.SelectedIndex = num2;
                }
                else
                {
                    this.cmbFbusSlaveOutputBytes.SelectedIndex = this.cmbFbusSlaveOutputBytes.Items.Count - 1;
                }
            }
            // Runs even when this option has just been unchecked, because the call sits outside
            // the Checked test.
            this.DataChanged(sender, e);
        }

        /// <summary>
        /// Word access allows 0 to 0x7a (122), and the default with nothing selected is 0x10 (16).
        /// Otherwise it follows the byte handler step by step. Example: switching from byte access
        /// with 200 selected gives 123 items, and 200 is not below 123, so the selection is clamped
        /// to index 122.
        /// </summary>
        private void optAccessTypeWord_CheckedChanged(object sender, EventArgs e)
        {
            int selectedIndex;
            int num2;
            int num3;
            int num4;
            if (this.optAccessTypeWord.Checked)
            {
                this.m_maxFbusSlaveInputLength = 0x7a;
                this.m_maxFbusSlaveOutputLength = 0x7a;
                this.lblFbusSlaveInputBytes.Text = CCaptions.GetCaption(3340);
                this.lblFbusSlaveOutputBytes.Text = CCaptions.GetCaption(3341);
                if (this.cmbFbusSlaveInputBytes.SelectedIndex >= 0)
                {
                    selectedIndex = this.cmbFbusSlaveInputBytes.SelectedIndex;
                }
                else
                {
                    selectedIndex = 0x10;
                }
                this.cmbFbusSlaveInputBytes.Items.Clear();
                num4 = 0;
                if (num4 <= this.m_maxFbusSlaveInputLength)
                {
                    do
                    {
                        num3 = num4;
                        this.cmbFbusSlaveInputBytes.Items.Add(num3.ToString());
                        num4++;
                    }
                    while (num4 <= this.m_maxFbusSlaveInputLength);
                }
                if (selectedIndex < this.cmbFbusSlaveInputBytes.Items.Count)
                {
                    this.cmbFbusSlaveInputBytes.SelectedIndex = selectedIndex;
                }
                else
                {
                    this.cmbFbusSlaveInputBytes.SelectedIndex = this.cmbFbusSlaveInputBytes.Items.Count - 1;
                }
                if (this.cmbFbusSlaveOutputBytes.SelectedIndex >= 0)
                {
                    num2 = this.cmbFbusSlaveOutputBytes.SelectedIndex;
                }
                else
                {
                    num2 = 0x10;
                }
                this.cmbFbusSlaveOutputBytes.Items.Clear();
                num4 = 0;
                if (num4 <= this.m_maxFbusSlaveOutputLength)
                {
                    do
                    {
                        num3 = num4;
                        this.cmbFbusSlaveOutputBytes.Items.Add(num3.ToString());
                        num4++;
                    }
                    while (num4 <= this.m_maxFbusSlaveOutputLength);
                }
                if (num2 < this.cmbFbusSlaveOutputBytes.Items.Count)
                {
                    this.cmbFbusSlaveOutputBytes.SelectedIndex = num2;
                }
                else
                {
                    this.cmbFbusSlaveOutputBytes.SelectedIndex = this.cmbFbusSlaveOutputBytes.Items.Count - 1;
                }
            }
            this.DataChanged(sender, e);
        }

        /// <summary>
        /// Only the option that becomes checked changes the port controls. Both options fire on a
        /// switch, and the one being unchecked only calls DataChanged.
        /// </summary>
        private void optRealRS232_CheckedChanged(object sender, EventArgs e)
        {
            if (this.optRealRS232.Checked)
            {
                this.cmbPCRS232Port.Enabled = true;
                this.lblPCRS232Port.Enabled = true;
            }
            this.DataChanged(sender, e);
        }

        private void optSimRS232_CheckedChanged(object sender, EventArgs e)
        {
            if (this.optSimRS232.Checked)
            {
                this.cmbPCRS232Port.Enabled = false;
                this.lblPCRS232Port.Enabled = false;
            }
            this.DataChanged(sender, e);
        }

        /// <summary>
        /// Latch mode uses an off condition and no pulse width, so it enables the off-condition
        /// editor and disables the pulse-width fields.
        /// </summary>
        private void optUserRemOutLatch_CheckedChanged(object sender, EventArgs e)
        {
            this.lblRemUserOffCond.Enabled = true;
            this.txtOffCond.Enabled = true;
            this.lblUserRemPulseWidth.Enabled = false;
            this.txtUserRemPulseWidth.Enabled = false;
            this.lblUserRemPWMS.Enabled = false;
            this.DataChanged(sender, null);
        }

        /// <summary>
        /// Level mode uses neither an off condition nor a pulse width. The off-condition text is
        /// cleared so that no stale condition stays in the disabled box.
        /// </summary>
        private void optUserRemOutLevel_CheckedChanged(object sender, EventArgs e)
        {
            this.lblRemUserOffCond.Enabled = false;
            this.txtOffCond.Text = "";
            this.txtOffCond.Enabled = false;
            this.lblUserRemPulseWidth.Enabled = false;
            this.txtUserRemPulseWidth.Enabled = false;
            this.lblUserRemPWMS.Enabled = false;
            this.DataChanged(sender, null);
        }

        /// <summary>
        /// Pulse mode swaps the latch setup: the pulse-width fields are enabled, and the off
        /// condition is cleared and disabled.
        /// </summary>
        private void optUserRemOutPulse_CheckedChanged(object sender, EventArgs e)
        {
            this.lblRemUserOffCond.Enabled = false;
            this.txtOffCond.Text = "";
            this.txtOffCond.Enabled = false;
            this.lblUserRemPulseWidth.Enabled = true;
            this.txtUserRemPulseWidth.Enabled = true;
            this.lblUserRemPWMS.Enabled = true;
            this.DataChanged(sender, null);
        }

        /// <summary>
        /// The nested try/finally blocks make sure base.Dispose and m_toolTip.Dispose still run if
        /// DisposeComponents throws. The tool tip is disposed only when disposing is true.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool e)
        {
            if (e)
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        this.m_toolTip.Dispose();
                    }
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Allows digits only. Ctrl+C (3), Backspace (8), Ctrl+V (0x16) and Ctrl+X (0x18) pass, and
        /// the pasted text is not checked here.
        /// </summary>
        private void txtFbusSlaveIdleTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case '\x0003':
                case '\b':
                case '\x0016':
                case '\x0018':
                    break;

                default:
                    if (!char.IsDigit(e.KeyChar))
                    {
                        e.KeyChar = '\0';
                    }
                    break;
            }
        }

        /// <summary>
        /// Caps the description at 0xff (255) bytes as measured by Utils.GetNumOfBytesInString. A
        /// paste is measured as the whole clipboard text and rejected as a unit. Example: 250 bytes
        /// present plus a 6-byte paste gives 256, so the paste is cancelled.
        /// </summary>
        private void txtFSDescription_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((e.KeyChar != '\b') && (e.KeyChar != '\x0003')) && (e.KeyChar != '\x0018'))
            {
                string text;
                if (e.KeyChar == '\x0016')
                {
                    text = Clipboard.GetText();
                }
                else
                {
                    char keyChar = e.KeyChar;
                    text = keyChar.ToString();
                }
                if (Utils.GetNumOfBytesInString(this.txtFSDescription.Text + text) > 0xff)
                {
                    e.KeyChar = '\0';
                }
            }
        }

        /// <summary>
        /// The name accepts letters, digits and underscore only. A paste is checked character by
        /// character, and one bad character cancels the whole paste. After that, the combined text
        /// must fit in 0x20 (32) bytes.
        /// </summary>
        private void txtFSName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((e.KeyChar != '\b') && (e.KeyChar != '\x0003')) && (e.KeyChar != '\x0018'))
            {
                string str;
                if (e.KeyChar == '\x0016')
                {
                    str = Clipboard.GetText();
                }
                else
                {
                    char keyChar = e.KeyChar;
                    str = keyChar.ToString();
                }
                if (e.KeyChar == '\x0016')
                {
                    int num = 0;
                    if (0 < str.Length)
                    {
                        do
                        {
                            char c = str[num];
                            char ch2 = c;
                            string str2 = ch2.ToString();
                            if (!char.IsLetterOrDigit(c) && (str2 != "_"))
                            {
                                e.KeyChar = '\0';
                                break;
                            }
                            num++;
                        }
                        while (num < str.Length);
                    }
                }
                else if (!char.IsLetterOrDigit(e.KeyChar) && (str != "_"))
                {
                    e.KeyChar = '\0';
                }
                if (Utils.GetNumOfBytesInString(this.txtFSName.Text + str) > 0x20)
                {
                    e.KeyChar = '\0';
                }
            }
        }

        /// <summary>
        /// Formats each line of the off-condition editor. An empty line gets empty formatted text.
        /// Any other line goes through SpelParser.CheckConditionSyntax, which returns both the line
        /// text written back to the editor and its formatted form.
        /// </summary>
        private void txtOffCond_FormatLine(object sender, _DProgeditEvents_FormatLineEvent e)
        {
            string str3;
            string str = null;
            str3 = null;
            bool haveError = false;
            if (string.IsNullOrEmpty(e.lineText))
            {
                e.fLineText = "";
            }
            else
            {
                this.AppMain.Parser.SpelParser.CheckConditionSyntax(e.lineText, ref str3, ref str, ref haveError);
                e.lineText = str3;
                e.fLineText = str;
            }
        }

        /// <summary>
        /// Same formatting as the off-condition editor, applied to the on-condition editor.
        /// </summary>
        private void txtOnCond_FormatLine(object sender, _DProgeditEvents_FormatLineEvent e)
        {
            string str3;
            string str = null;
            str3 = null;
            bool haveError = false;
            if (string.IsNullOrEmpty(e.lineText))
            {
                e.fLineText = "";
            }
            else
            {
                this.AppMain.Parser.SpelParser.CheckConditionSyntax(e.lineText, ref str3, ref str, ref haveError);
                e.lineText = str3;
                e.fLineText = str;
            }
        }

        /// <summary>
        /// Applies the same 255-byte cap and whole-paste rule as the force-sensing description.
        /// </summary>
        private void txtPFDesc_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((e.KeyChar != '\b') && (e.KeyChar != '\x0003')) && (e.KeyChar != '\x0018'))
            {
                string text;
                if (e.KeyChar == '\x0016')
                {
                    text = Clipboard.GetText();
                }
                else
                {
                    char keyChar = e.KeyChar;
                    text = keyChar.ToString();
                }
                if (Utils.GetNumOfBytesInString(this.txtPFDesc.Text + text) > 0xff)
                {
                    e.KeyChar = '\0';
                }
            }
        }

        /// <summary>
        /// Uses Utils.IsAlphaNumeric plus underscore. A paste is checked character by character and
        /// rejected if any character fails. Backspace is the only control key exempt, and this
        /// handler sets no length cap.
        /// </summary>
        private void txtPFName_KeyPress(object sender, KeyPressEventArgs e)
        {
            int index;
            string str;
            if (e.KeyChar == '\x0016')
            {
                str = Clipboard.GetText();
                index = 0;
                if (0 < str.Length)
                {
                    do
                    {
                        char c = str[index];
                        char ch2 = c;
                        string str2 = ch2.ToString();
                        if (!Utils.IsAlphaNumeric(c) && (str2 != "_"))
                        {
                            e.KeyChar = '\0';
                            break;
                        }
                        index++;
                    }
                    while (index < str.Length);
                }
            }
            else if (e.KeyChar != '\b')
            {
                char keyChar = e.KeyChar;
                str = keyChar.ToString();
                if (!Utils.IsAlphaNumeric(e.KeyChar) && (str != "_"))
                {
                    e.KeyChar = '\0';
                }
            }
        }

        /// <summary>
        /// The first character must be a letter, and later characters may be letters, digits or
        /// underscore. Once the existing text reaches 0x20 (32) bytes, further characters are
        /// rejected, but a valid letter typed at position 0 skips that check.
        /// </summary>
        private void txtRemUserOutName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\b')
            {
                char keyChar = e.KeyChar;
                string str = keyChar.ToString();
                if (this.txtRemUserOutName.SelectionStart == 0)
                {
                    if (!char.IsLetter(e.KeyChar))
                    {
                        e.KeyChar = '\0';
                    }
                }
                else if (!char.IsLetterOrDigit(e.KeyChar) && (str != "_"))
                {
                    e.KeyChar = '\0';
                }
                else if (Utils.GetNumOfBytesInString(this.txtRemUserOutName.Text) >= 0x20)
                {
                    e.KeyChar = '\0';
                }
            }
        }

        /// <summary>
        /// Typed characters must be letters, digits or underscore. The copy, paste, cut and
        /// Backspace keys pass unchecked.
        /// </summary>
        private void txtRobotName_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case '\x0003':
                case '\b':
                case '\x0016':
                case '\x0018':
                    break;

                default:
                    {
                        char keyChar = e.KeyChar;
                        string str = keyChar.ToString();
                        if (!char.IsLetterOrDigit(e.KeyChar) && (str != "_"))
                        {
                            e.KeyChar = '\0';
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Same digit-only filter as the fieldbus idle time, applied to the pulse width.
        /// </summary>
        private void txtUserRemPulseWidth_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case '\x0003':
                case '\b':
                case '\x0016':
                case '\x0018':
                    break;

                default:
                    if (!char.IsDigit(e.KeyChar))
                    {
                        e.KeyChar = '\0';
                    }
                    break;
            }
        }

        private struct SParamLocations
        {
            public Point LeftSide;
            public Point RightSide;
        }
    }
}

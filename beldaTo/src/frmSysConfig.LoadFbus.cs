/*
 * Fills parts of the system configuration form from controller state: a grid of installed joints
 * with their enabled flags, the fieldbus master combos and slave table, and the fieldbus slave
 * pages. LoadFbusMaster first refreshes m_fbusMasterInfo from the controller and then reads all of
 * its values from that copy. Slave I/O bit ranges are assigned one after another, starting at the
 * first bits in the controller's I/O configuration. LoadFbusSlave always runs the general slave
 * load, then adds the EthernetIP or FLnet loaders for those slave types.
 */
using System;
using System.Data;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using beldaNor;
using SpelParser70Lib;
using ProgEdit70;

namespace beldaTo
{
    internal partial class frmSysConfig : Form
    {
        /// <summary>
        /// Rebuilds the joints table from scratch, adding a row only for installed joints among
        /// indices 0 through 8, so m_robot.Joints must hold at least nine entries.
        /// </summary>
        private void LoadEnabledJointsGrid()
        {
            DataRow drow;
            // Clearing first stops repeated loads from duplicating rows.
            m_dataTableEnabledJoints.Rows.Clear();
            int joint = 0;
            do
            {
                if (m_robot.Joints[joint].Installed)
                {
                    drow = m_dataTableEnabledJoints.NewRow();
                    // Shown 1-based, so index 0 appears as joint 1.
                    drow["Joint"] = (joint + 1);
                    drow["Enabled"] = m_robot.Joints[joint].Enabled;
                    m_dataTableEnabledJoints.Rows.Add(drow);
                }
                joint = (joint + 1);
            }
            while (joint < 9);
            // Height is computed after the rows are added so the grid fits the current row count.
            dgEnabledJoints.Height = Utils.CalcGridHeight(dgEnabledJoints, false);
        }

        private void LoadFbusMaster()
        {
            int i = 0;
            int iIndex = 0;
            // Must run before anything below, because every value shown afterwards comes from
            // m_fbusMasterInfo.
            AppMain.Controller.GetFbusMasterInfo(ref this.m_fbusMasterInfo);
            cmbFbusMasterType.Items.Clear();
            cmbFbusMasterUpdate.Items.Clear();
            // Under virtual I/O the type combo gets one locked entry, and the update combo stays
            // disabled and empty.
            if (AppMain.Controller.VirtualIO)
            {
                cmbFbusMasterType.Items.Add(new SListItem(CCaptions.GetCaption(2905), 0));
                iIndex = 0;
                cmbFbusMasterType.Enabled = false;
                lblFbusMasterUpdate.Enabled = false;
                cmbFbusMasterUpdate.Enabled = false;
            }
            else
            {
                CController.EFbusMasterType type = m_fbusMasterInfo.Type;
                // HikariHLS and CCSMaster are likewise shown as a single locked entry with no
                // update choices.
                if (type == CController.EFbusMasterType.HikariHLS)
                {
                    cmbFbusMasterType.Items.Add(new SListItem(AppMain.Controller.GetFbusMasterName(CController.EFbusMasterType.HikariHLS), 0x7f7f));
                    iIndex = 0;
                    cmbFbusMasterType.Enabled = false;
                    lblFbusMasterUpdate.Enabled = false;
                    cmbFbusMasterUpdate.Enabled = false;
                }
                else if (type == CController.EFbusMasterType.CCSMaster)
                {
                    cmbFbusMasterType.Items.Add(new SListItem(AppMain.Controller.GetFbusMasterName(CController.EFbusMasterType.CCSMaster), 0x7e7e));
                    iIndex = 0;
                    cmbFbusMasterType.Enabled = false;
                    lblFbusMasterUpdate.Enabled = false;
                    cmbFbusMasterUpdate.Enabled = false;
                }
                else
                {
                    // Item order None, DeviceNet, EthernetIP, ProfibusDP must match the indices
                    // set in the switch below.
                    cmbFbusMasterType.Items.Add(new SListItem(AppMain.Controller.GetFbusMasterName(CController.EFbusMasterType.None), 0));
                    cmbFbusMasterType.Items.Add(new SListItem(AppMain.Controller.GetFbusMasterName(CController.EFbusMasterType.DeviceNet), 0x25));
                    cmbFbusMasterType.Items.Add(new SListItem(AppMain.Controller.GetFbusMasterName(CController.EFbusMasterType.EthernetIP), 0x83));
                    cmbFbusMasterType.Items.Add(new SListItem(AppMain.Controller.GetFbusMasterName(CController.EFbusMasterType.ProfibusDP), 1));
                    // A type not listed in the switch leaves iIndex at 0, which selects None.
                    switch (m_fbusMasterInfo.Type)
                    {
                        case CController.EFbusMasterType.None:
                            iIndex = 0;
                            break;

                        case CController.EFbusMasterType.ProfibusDP:
                            iIndex = 3;
                            break;

                        case CController.EFbusMasterType.DeviceNet:
                            iIndex = 1;
                            break;

                        case CController.EFbusMasterType.EthernetIP:
                            iIndex = 2;
                            break;
                    }
                    cmbFbusMasterType.Enabled = true;
                    cmbFbusMasterUpdate.Enabled = true;
                    cmbFbusMasterUpdate.Items.Add("10");
                    cmbFbusMasterUpdate.Items.Add("20");
                    cmbFbusMasterUpdate.Items.Add("30");
                    cmbFbusMasterUpdate.Items.Add("40");
                    cmbFbusMasterUpdate.Items.Add("50");
                    cmbFbusMasterUpdate.Items.Add("100");
                    cmbFbusMasterUpdate.Items.Add("200");
                    cmbFbusMasterUpdate.Items.Add("400");
                    // The items were just cleared, so the index is normally -1 here and "10"
                    // becomes the default until the loop below finds a match.
                    if (cmbFbusMasterUpdate.SelectedIndex < 0)
                    {
                        cmbFbusMasterUpdate.SelectedIndex = 0;
                    }
                }
            }
            cmbFbusMasterType.SelectedIndex = iIndex;
            i = 0;
            // Picks the item equal to the stored interval; with no match the default stays, and
            // with an empty list nothing happens.
            while (i < cmbFbusMasterUpdate.Items.Count)
            {
                if (m_fbusMasterInfo.UpdateInterval == int.Parse((string)cmbFbusMasterUpdate.Items[i]))
                {
                    cmbFbusMasterUpdate.SelectedIndex = i;
                    break;
                }
                i = (i + 1);
            }
            lblFbusMasterInBytes.Text = m_fbusMasterInfo.InputBytes.ToString();
            lblFbusMasterOutBytes.Text = m_fbusMasterInfo.OutputBytes.ToString();
            // Relies on the grid's DataSource already being a DataTable with the columns written
            // below.
            DataTable table = (DataTable)dgFbusMasterSlaves.DataSource;
            table.Rows.Clear();
            object ioConfiguration = AppMain.Controller.IOConfiguration;
            // Running start bits for inputs (sdispIo2) and outputs (sdispIo); each slave's range
            // begins where the previous one ended.
            int sdispIo2 = ((CController.SIOConfiguration)ioConfiguration).fbusMasterInputs.firstBit;
            int sdispIo = ((CController.SIOConfiguration)ioConfiguration).fbusMasterOutputs.firstBit;
            i = 0;
            // The guard matters because a do-while would otherwise add a row even when there are
            // no slaves.
            if ((0 < m_fbusMasterInfo.SlaveCount))
            {
                do
                {
                    DataRow drow = table.NewRow();
                    drow["ID"] = m_fbusMasterInfo.SlaveInfo[i].ID;
                    drow["InputBytes"] = m_fbusMasterInfo.SlaveInfo[i].InputBytes;
                    drow["OutputBytes"] = m_fbusMasterInfo.SlaveInfo[i].OutputBytes;
                    // Bytes times 8 gives a bit count; with a start of 32 and 2 input bytes, 16
                    // bits give "32-47" and the next slave starts at 48.
                    int num4 = (m_fbusMasterInfo.SlaveInfo[i].InputBytes << 3);
                    // A slave with zero bytes gets an empty cell and does not move the start bit.
                    if (num4 > 0)
                    {
                        drow["SpelInputs"] = string.Format("{0}-{1}", sdispIo2, (num4 + sdispIo2) - 1);
                    }
                    int num3 = (m_fbusMasterInfo.SlaveInfo[i].OutputBytes << 3);
                    if (num3 > 0)
                    {
                        drow["SpelOutputs"] = string.Format("{0}-{1}", sdispIo, (num3 + sdispIo) - 1);
                    }
                    sdispIo2 = num4 + sdispIo2;
                    sdispIo = num3 + sdispIo;
                    table.Rows.Add(drow);
                    i = (i + 1);
                }
                while (i < m_fbusMasterInfo.SlaveCount);
            }
        }

        /// <summary>
        /// Loads the general slave settings, then the protocol-specific pages for EthernetIP or
        /// FLnet; other slave types get only the general load.
        /// </summary>
        private void LoadFbusSlave()
        {
            LoadFbusSlaveGeneral();
            CController.EFbusSlaveType ft = AppMain.Controller.FieldbusSlaveType;

            if (ft != CController.EFbusSlaveType.EthernetIP)
            {
                if (ft == CController.EFbusSlaveType.FLnet)
                {
                    // Initialization runs before the FLnet I/O and network values are loaded.
                    InitFLnetIO();
                    LoadFLnetIO();
                    LoadFLnetNetwork();
                }
            }
            else
            {
                LoadEnetIP();
            }
        }
    }
}

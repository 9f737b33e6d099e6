/*
 * Drives an IO monitor form made of two standard grids, several user-defined custom grids and a
 * status grid, each shown on its own tab. UpdateIOMonitor is the periodic refresh: it reloads
 * standard grids whose view changed, recomputes whether the current selections may be edited, then
 * updates only the grid on the selected tab. LoadIOLabels and UpdateCustomViews rebuild grid
 * contents, tab visibility, tab names and menu entries from the open project, or clear and hide
 * the custom parts when no project is open. InitCustomGrid builds one custom grid's columns and
 * drop-down lists. The private helpers fill grid rows and port lists, and CheckCustomItemValid
 * checks a port against the controller's IO configuration.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using beldaNor;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.Misc;

namespace beldaTo
{
    // Format of Custom table keys
    // 0 = Type
    // 1 = Port;
    // 2 = Status;
    // 3 = Label;
    // 4 = Value;

    internal partial class frmIOMon : Form
    {

        #region CAUTION: THESE FUNCTIONS MUST BE CALLED IN THE UI THREAD

        /// <summary>
        /// Both flags are stored before the parameterless Close() is called, so they are already
        /// set while that close is being processed.
        /// </summary>
        public void Close(bool forceUnload, bool processInCmdQueue)
        {
            m_unloading = forceUnload;
            m_processCloseInCmdQueue = processInCmdQueue;
            Close();
        }

        public bool IsApplyRestoreNeeded()
        {

            // Pending custom-view edits block the caller: the user sees a warning, and true tells
            // the caller to stop until the edits are applied or restored.
            if (m_customChanged)
            {
                Utils.MsgBox(CCaptions.GetCaption(321), MessageBoxIcon.Exclamation);
                return true;
            }
            return false;
        }

        public bool IsIOTypeInput(int ioType)
        {
            // Only the IO type codes listed here count as inputs; any other code, including the
            // memory type 2, returns false.
            switch (ioType)
            {
                case 0:
                case 3:
                case 5:
                case 7:
                case 19:
                case 21:
                case 24:
                case 25:
                case 26:
                case 27:
                case 33:
                case 36:
                case 37:
                    return true;
                default:
                    return false;
            }
        }

        public bool IsIOTypeMemory(int ioType)
        {
            // Type 2 is the only memory type, and it is in neither the input set nor the output
            // set.
            return ioType == 2;
        }

        public bool IsIOTypeOutput(int ioType)
        {
            // Only the IO type codes listed here count as outputs; together with IsIOTypeMemory,
            // these are the types UpdateIOMonitor lets the user edit when VirtualIO is off.
            switch (ioType)
            {
                case 1:
                case 11:
                case 13:
                case 15:
                case 20:
                case 22:
                case 29:
                case 30:
                case 31:
                case 32:
                case 34:
                case 39:
                case 40:
                    return true;
                default:
                    return false;
            }
        }

        public void LoadIOLabels()
        {
            //Reload Standard Views
            LoadStandardGrid(0);
            // UpdateData is called after each standard grid is loaded, before the next grid is
            // loaded.
            dgStandard1.UpdateData();
            LoadStandardGrid(1);
            dgStandard2.UpdateData();

            //Reload Custom Views
            if (AppMain.Project.IsOpen)
            {
                // With a project open, every custom table is reloaded and then updated once, so
                // its rows show current values before the next refresh.
                for (int i = 0; i < m_customTables.Length; i++)
                {
                    LoadCustomGrid(i);
                    UpdateCustomGrid(i);   //Prime the grid according to current mode
                }
            }
            else
            {
                // With no project open, the custom tables are emptied instead, so no rows from a
                // previous project remain.
                for (int i = 0; i < m_customTables.Length; i++)
                {
                    m_customTables[i].Clear();
                }
            }
        }

        public void UpdateCustomViews()
        {
            if (AppMain.Project.IsOpen)
            {
                //Update monitor menu/tabs
                if (RunForOperator)
                {
                    // read "operator monitor permitted" tabs as well
                    for (int i = 0; i < m_customTables.Length + 1; i++)
                    {
                        tabIOMon.Tabs[i].Visible = AppMain.Project.OprIOMonitor.Tabs[i];                    
                    }
                }

                for (int i = 0; i < m_customTables.Length; i++)
                {
                    // Custom view i sits on tab i+1 and uses menu tool "btnCustView" + (i+1); for
                    // example, view index 0 uses tab 1 and "btnCustView1".
                    int tab = i + 1;

                    //Update menu entry
                    StateButtonTool viewButton;
                    viewButton = (StateButtonTool)m_tbarMgr.Tools["btnCustView" + tab];
                    viewButton.SharedProps.Caption = GetViewMenuText(tab);
                    viewButton.Checked = AppMain.Project.IOCustomViews[i].Visible;

                    //Update tab
                    if (!RunForOperator)
                    {
                        tabIOMon.Tabs[tab].Visible = AppMain.Project.IOCustomViews[i].Visible;
                    }
                    // An empty view name leaves the tab's existing text unchanged.
                    if (AppMain.Project.IOCustomViews[i].Name != "")
                    {
                        tabIOMon.Tabs[tab].Text = AppMain.Project.IOCustomViews[i].Name;
                    }

                    //Reload grid to erase old item settings
                    LoadCustomGrid(i);
                }
            }
            else
            {
                // hide custom monitor tabs
                {
                    // The loop bound is Length - 1 with <=, so it covers the same custom tabs
                    // 1..Length as the branch above.
                    int loopTo = m_customTables.Length - 1;
                    for (int i = 0; i <= loopTo; i++)
                    {
                        int tab = i + 1;
                        tabIOMon.Tabs[tab].Visible = false;
                    }
                }
            }
        }
        
        public void UpdateIOMonitor()
        {
            int tabIndex;

            bool needCustomViewRefresh = false;

            // Nothing is refreshed while the form is hidden.
            if (Visible)
            {
                //If the view index has changed then re-load the IO grid
                // as access to monitored items may have changed also (e.g. send 1 -> recv -> send 2 -> recv @ index 1)
                if (m_stdView1Changed)
                {
                    LoadStandardGrid(0);
                }
                if (m_stdView2Changed)
                {
                    LoadStandardGrid(1);
                }

                //Check if selection is valid for modify
                bool canEdit1 = m_valueType1 != 0 && (IsIOTypeOutput(m_ioType1) || IsIOTypeMemory(m_ioType1) || AppMain.Controller.VirtualIO);
                if (m_canEdit1 != canEdit1)
                {
                    // A change in editability in either pane marks the custom views for refresh,
                    // because it changes which IO items may be modified there.
                    needCustomViewRefresh = true;
                }
                m_canEdit1 = canEdit1;

                bool canEdit2 = m_valueType2 != 0 && (IsIOTypeOutput(m_ioType2) || IsIOTypeMemory(m_ioType2) || AppMain.Controller.VirtualIO);
                if (m_canEdit2 != canEdit2)
                {
                    needCustomViewRefresh = true;
                }
                m_canEdit2 = canEdit2;

                //Allow change outputs checkbox state
                bool canChangeOutputs;

                canChangeOutputs = m_canEdit1 || m_canEdit2;
                // In operator mode, the project's AllowChangeOutputs setting overrides the
                // selection-based result.
                if (RunForOperator && !AppMain.Project.OprIOMonitor.AllowChangeOutputs)
                {
                    canChangeOutputs = false;
                }
                chkEdit.Enabled = canChangeOutputs;
                // Unchecking the box whenever it is disabled means edit mode is never left on
                // while changes are not allowed.
                if (!chkEdit.Enabled)
                {
                    chkEdit.Checked = false;
                }
                else if (needCustomViewRefresh)
                {
                    // refresh only needed if user selection has been changed and this changed
                    // the custom views too (i.e. it is allowed/disallowed to change IO)
                    chkEdit_CheckedChanged(null, null);
                }

                if (tabIOMon.SelectedTab != null)
                {
                    tabIndex = tabIOMon.SelectedTab.Index;
                    // The global IO status is updated before whichever grid is refreshed, so that
                    // grid reads current values.
                    AppMain.IOStatus.Update();

                    // Tab 0 holds both standard grids and tab 4 holds the status view. Any other
                    // tab is mapped to custom table tabIndex - 1; for example, tab 2 maps to
                    // custom table 1.
                    switch (tabIndex)
                    {
                        case 0:
                            UpdateStandardGrid(0);
                            UpdateStandardGrid(1);
                            break;
                        case 4:
                            UpdatePGStatus();
                            break;
                        default:
                            UpdateCustomGrid(tabIndex - 1);
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// Converts an IO index range into port numbers and appends each port to the grid's "Ports"
        /// value list, which InitCustomGrid must have created. The two ref values collect results
        /// across several calls. currValueValid is set to true when currValue falls in any range
        /// and is never reset here. firstValue takes the first port of the first range that misses
        /// currValue, but only while it is still negative.
        /// </summary>
        private void AddPortListItems(UltraGrid grid, int firstIndex, int lastIndex, int divisor, int currValue, ref bool currValueValid, ref int firstValue)
        {
            //convert to port numbers
            firstIndex /= divisor;
            // Integer division truncates. For example, indexes 16..31 with divisor 8 become ports
            // 2..3.
            lastIndex /= divisor;

            //check if the current value is in the range of ports
            if (currValue >= firstIndex && currValue <= lastIndex)
            {
                currValueValid = true;
            }
            else if (firstValue < 0)
            {
                firstValue = firstIndex;
            }

            for (int i = firstIndex; i <= lastIndex; i++)
            {
                // Each port number serves as both the stored value and the displayed text.
                int port = i;
                grid.DisplayLayout.ValueLists["Ports"].ValueListItems.Add(port, port.ToString());
            }
        }

        private void AddPGStatusGridRow(UltraGrid grid, DataTable table, int pinNumber, string signalName)
        {
            DataRow tableRow = table.NewRow();
            // A negative pin number stands for a signal with no pin and is shown as "N/A". Column
            // 1 is not set here.
            if (pinNumber >= 0)
            {
                int pin = pinNumber;
                tableRow[0] = pin.ToString();
            }
            else
            {
                tableRow[0] = "N/A";
            }
            tableRow[2] = signalName;

            table.Rows.Add(tableRow);
        }

        /// <summary>
        /// Adds one table row for each index from firstIndex to lastIndex and styles the matching
        /// grid row. Grid row topIndex + (i - firstIndex) belongs to index i; for example, topIndex
        /// 10 and firstIndex 0 put index 3 on grid row 13. That grid row must exist when it is
        /// accessed.
        /// </summary>
        private void AddStandardGridRows(UltraGrid grid, DataTable table, int topIndex, int firstIndex, int lastIndex, int ioGroup)
        {
            bool isLabelCustom = default;
            int startIndex = topIndex - firstIndex;
            string labelText = null;
            string labelText2 = null;
            for (int i = firstIndex; i <= lastIndex; i++)
            {
                DataRow tableRow = table.NewRow();
                tableRow[0] = i;
                // Column 3 starts at -1 and column 4 starts at false, as defaults for each new
                // row.
                tableRow[3] = -1;
                tableRow[4] = false;
                table.Rows.Add(tableRow);
                Infragistics.Win.UltraWinGrid.UltraGridRow gridRow = grid.Rows[startIndex + i];
                ecCore core = AppMain.IOLabelEditor.AppMain;
                // The label, the tooltip text and the custom flag are returned through the ref
                // variables, which are reused for every index.
                CIOLabelEditor.GetIOLabel(core.Controller, core.Project, ioGroup, i, ref labelText, ref labelText2, ref isLabelCustom, true);
                tableRow[2] = labelText;
                // Custom labels are shown in blue and default labels in black. Both colours are
                // set explicitly because the grid row is reused when rows are reloaded.
                if (isLabelCustom)
                {
                    Color blue = Color.Blue;
                    gridRow.Cells[2].Appearance.ForeColor = blue;
                }
                else
                {
                    Color black = Color.Black;
                    gridRow.Cells[2].Appearance.ForeColor = black;
                }
                gridRow.ToolTipText = labelText2;
            }
        }

        /// <summary>
        /// Returns whether a port of the given IO group lies inside configured IO. The first switch
        /// converts the port into its first bit number; the second switch checks that bit against
        /// the ranges for the group's kind.
        /// </summary>
        private bool CheckCustomItemValid(int ioGroup, int port)
        {
            CController.SIOConfiguration Config = (CController.SIOConfiguration)AppMain.Controller.IOConfiguration;
            int bit = 0;
            // Groups 0, 3 and 6 are bit-addressed, groups 1, 4 and 7 use 8-bit ports, and groups
            // 2, 5, 8, 9 and 10 use 16-bit ports. For example, group 4 port 3 gives bit 24. An
            // unlisted group leaves bit at 0 and then returns false below.
            switch (ioGroup)
            {
                case 0:
                case 3:
                case 6:
                    bit = port;
                    break;
                case 1:
                case 4:
                case 7:
                    bit = port * 8;
                    break;
                case 2:
                case 5:
                case 8:
                case 9:
                case 10:
                    bit = port * 16;
                    break;
            }
            switch (ioGroup)
            {
                case 0:
                case 1:
                case 2:
                    // Input groups check the standard input range without an installed flag. Every
                    // other input range counts only when its installed flag is set. Only the
                    // port's first bit is checked.
                    if (bit >= Config.standardInputs.firstBit && bit <= Config.standardInputs.lastBit)
                    {
                        return true;
                    }
                    if (Config.du1Inputs.installed && bit >= Config.du1Inputs.firstBit && bit <= Config.du1Inputs.lastBit)
                    {
                        return true;
                    }
                    for (int i = 0; i < Config.extendedInputs.Length; i++)
                    {
                        if (Config.extendedInputs[i].installed && bit >= Config.extendedInputs[i].firstBit && bit <= Config.extendedInputs[i].lastBit)
                        {
                            return true;
                        }
                    }
                    for (int i = 0; i < Config.euromap67Inputs.Length; i++)
                    {
                        if (Config.euromap67Inputs[i].installed && bit >= Config.euromap67Inputs[i].firstBit && bit <= Config.euromap67Inputs[i].lastBit)
                        {
                            return true;
                        }
                    }
                    if (Config.du2Inputs.installed && bit >= Config.du2Inputs.firstBit && bit <= Config.du2Inputs.lastBit)
                    {
                        return true;
                    }
                    if (Config.du3Inputs.installed && bit >= Config.du3Inputs.firstBit && bit <= Config.du3Inputs.lastBit)
                    {
                        return true;
                    }
                    if (Config.fbusSlaveInputs.installed && bit >= Config.fbusSlaveInputs.firstBit && bit <= Config.fbusSlaveInputs.lastBit)
                    {
                        return true;
                    }
                    if (Config.fbusMasterInputs.installed && bit >= Config.fbusMasterInputs.firstBit && bit <= Config.fbusMasterInputs.lastBit)
                    {
                        return true;
                    }
                    break;
                case 3:
                case 4:
                case 5:
                    // Output groups follow the same order of checks as inputs, against the output
                    // ranges.
                    if (bit >= Config.standardOutputs.firstBit && bit <= Config.standardOutputs.lastBit)
                    {
                        return true;
                    }
                    if (Config.du1Outputs.installed && bit >= Config.du1Outputs.firstBit && bit <= Config.du1Outputs.lastBit)
                    {
                        return true;
                    }
                    for (int i = 0; i < Config.extendedOutputs.Length; i++)
                    {
                        if (Config.extendedOutputs[i].installed && bit >= Config.extendedOutputs[i].firstBit && bit <= Config.extendedOutputs[i].lastBit)
                        {
                            return true;
                        }
                    }
                    for (int i = 0; i < Config.euromap67Outputs.Length; i++)
                    {
                        if (Config.euromap67Outputs[i].installed && bit >= Config.euromap67Outputs[i].firstBit && bit <= Config.euromap67Outputs[i].lastBit)
                        {
                            return true;
                        }
                    }
                    if (Config.du2Outputs.installed && bit >= Config.du2Outputs.firstBit && bit <= Config.du2Outputs.lastBit)
                    {
                        return true;
                    }
                    if (Config.du3Outputs.installed && bit >= Config.du3Outputs.firstBit && bit <= Config.du3Outputs.lastBit)
                    {
                        return true;
                    }
                    if (Config.fbusSlaveOutputs.installed && bit >= Config.fbusSlaveOutputs.firstBit && bit <= Config.fbusSlaveOutputs.lastBit)
                    {
                        return true;
                    }
                    if (Config.fbusMasterOutputs.installed && bit >= Config.fbusMasterOutputs.firstBit && bit <= Config.fbusMasterOutputs.lastBit)
                    {
                        return true;
                    }
                    break;
                case 6:
                case 7:
                case 8:
                    // Groups 6-8 accept a fixed range of bits 0..1023, whatever the configuration.
                    // For example, group 7 port 127 gives bit 1016 and is valid, while port 128
                    // gives bit 1024 and is not.
                    if (bit >= 0 && bit <= 1023)
                    {
                        return true;
                    }
                    break;
                // Groups 9 and 10 accept only fieldbus slave or master ranges, for inputs and
                // outputs respectively.
                case 9:
                    // Input
                    if (Config.fbusSlaveInputs.installed && bit >= Config.fbusSlaveInputs.firstBit && bit <= Config.fbusSlaveInputs.lastBit)
                    {
                        return true;
                    }
                    if (Config.fbusMasterInputs.installed && bit >= Config.fbusMasterInputs.firstBit && bit <= Config.fbusMasterInputs.lastBit)
                    {
                        return true;
                    }
                    break;
                case 10:
                    // Output
                    if (Config.fbusSlaveOutputs.installed && bit >= Config.fbusSlaveOutputs.firstBit && bit <= Config.fbusSlaveOutputs.lastBit)
                    {
                        return true;
                    }
                    if (Config.fbusMasterOutputs.installed && bit >= Config.fbusMasterOutputs.firstBit && bit <= Config.fbusMasterOutputs.lastBit)
                    {
                        return true;
                    }
                    break;
            }
            return false;
        }

        private string GetDefaultTabText(int viewNum)
        {
            // Caption 607 is a format string that takes the 1-based view number.
            return string.Format(CCaptions.GetCaption(607), viewNum);
        }
        
        private string GetViewMenuText(int viewNum)
        {
            // viewNum is 1-based while IOCustomViews is 0-based. A non-empty name is appended
            // after " - "; for example, view 2 with name N gives the caption text followed by " -
            // N".
            string retVal = string.Format(CCaptions.GetCaption(607), viewNum);
            int customidx = viewNum - 1;
            if (AppMain.Project.IOCustomViews[customidx].Name != "")
            {
                retVal = (retVal + (" " + "- " + AppMain.Project.IOCustomViews[customidx].Name));
            }
            return retVal;
        }

        private void InitCustomGrid(int tableIndex)
        {
            UltraGrid grid = m_customGrids[tableIndex];
            DataTable table = m_customTables[tableIndex];
            CController.SIOConfiguration Config = (CController.SIOConfiguration)AppMain.Controller.IOConfiguration;

            Utils.InitGridAppearance(grid);

            // The columns are added in the key order given at the top of this file, so index-based
            // access such as band.Columns[0] and tableRow[n] depends on this order.
            DataColumn keyType = new DataColumn("Type", typeof(int));
            table.Columns.Add(keyType);
            DataColumn keyPort = new DataColumn("Port", typeof(int));
            table.Columns.Add(keyPort);
            DataColumn keyStatus = new DataColumn("Status", typeof(string));
            table.Columns.Add(keyStatus);
            DataColumn keyLabel = new DataColumn("Label", typeof(string));
            table.Columns.Add(keyLabel);
            DataColumn keyValue = new DataColumn("Value", typeof(int));
            table.Columns.Add(keyValue);
            grid.DataSource = table;
            grid.DisplayLayout.AutoFitColumns = true;

            UltraGridBand band = grid.DisplayLayout.Bands[0];
            band.Override.AllowColSizing = AllowColSizing.Free;

            // The base type list has 9 entries. Each fieldbus direction with at least 32 bits
            // installed adds one entry, so the array holds 9, 10 or 11 items.
            int extraTypes = 9;
            //  Word send - only if master/slave have 32-bit transfers
            if (Config.fbusMasterOutputs.installed && Config.fbusMasterOutputs.numOfBits >= 32 || Config.fbusSlaveOutputs.installed && Config.fbusSlaveOutputs.numOfBits >= 32)
                extraTypes += 1;
            //  Port Rcv slave - only if master/slave have 32-bit transfers
            if (Config.fbusMasterInputs.installed && Config.fbusMasterInputs.numOfBits >= 32 || Config.fbusSlaveInputs.installed && Config.fbusSlaveInputs.numOfBits >= 32)
                extraTypes += 1;

            // Entries are placed in display order, while each SListItem carries the type code
            // stored in the Type column. With both extra types present, the codes appear in the
            // order 0,1,2,9,3,4,5,10,6,7,8.
            SListItem[] types = new SListItem[extraTypes];

            types[0] = new SListItem(CCaptions.GetCaption(1483), 0);
            types[1] = new SListItem(CCaptions.GetCaption(1484), 1);
            types[2] = new SListItem(CCaptions.GetCaption(1485), 2);

            // handle variable positions
            int currentPosition = 3;

            if (Config.fbusMasterInputs.installed && Config.fbusMasterInputs.numOfBits >= 32
                || Config.fbusSlaveInputs.HasAtLeast32Bits)
            {
                // if FU6x slave, allow use of Port Rcv slave 
                types[3] = new SListItem(CCaptions.GetCaption(3722), 9); // word received via slave
                // Placing the optional type-9 entry shifts every later entry down by one position.
                currentPosition = 4;
            }
            types[currentPosition] = new SListItem(CCaptions.GetCaption(1486), 3);
            currentPosition += 1;
            types[currentPosition] = new SListItem(CCaptions.GetCaption(1487), 4);
            currentPosition += 1;
            types[currentPosition] = new SListItem(CCaptions.GetCaption(1488), 5);
            currentPosition += 1;

            if (Config.fbusMasterOutputs.installed && Config.fbusMasterOutputs.numOfBits >= 32
                || Config.fbusSlaveOutputs.installed && Config.fbusSlaveOutputs.numOfBits >= 32)
            {
                // if FU6x slave, allow use of Port Send slave
                types[currentPosition] = new SListItem(CCaptions.GetCaption(3723), 10);
                currentPosition += 1;
            }
            types[currentPosition] = new SListItem(CCaptions.GetCaption(1489), 6);
            currentPosition += 1;
            types[currentPosition] = new SListItem(CCaptions.GetCaption(1490), 7);
            // The last two entries are written at currentPosition and currentPosition + 1. With no
            // extra types this fills indexes 7 and 8, the last slots of the 9-item array.
            types[currentPosition + 1] = new SListItem(CCaptions.GetCaption(1491), 8);

            Utils.AddGridValueList(grid, "IOTypes", types);

            UltraGridColumn column = band.Columns[0];
            UltraGridColumn col;

            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            appearance.TextHAlign = HAlign.Center;
            appearance.TextVAlign = VAlign.Middle;

            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            appearance2.TextHAlign = HAlign.Left;
            appearance2.TextVAlign = VAlign.Middle;

            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            appearance3.TextHAlign = HAlign.Center;
            appearance3.TextVAlign = VAlign.Middle;
            appearance3.ImageHAlign = HAlign.Center;
            appearance3.ImageVAlign = VAlign.Middle;

            //   Type
            column.CellAppearance = appearance2;
            column.Width = Utils.ScaleX(80);
            // The Type column shows captions through the "IOTypes" value list but stores the
            // numeric type codes.
            column.ValueList = grid.DisplayLayout.ValueLists["IOTypes"];
            column.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            column.Header.Caption = CCaptions.GetCaption(612);
            column.LockedWidth = true;
            //right pane of monitor page
            if (RunForOperator)
            {
                // In operator mode, the Type and Port columns are disabled so operators cannot
                // reconfigure custom items.
                column.CellActivation = Activation.Disabled;
            }

            //Port
            grid.DisplayLayout.ValueLists.Add("Ports");
            // The "Ports" value list is created empty here; AddPortListItems fills it later.
            col = band.Columns[1];
            col.ValueList = grid.DisplayLayout.ValueLists["Ports"];
            col.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            col.CellAppearance = appearance;
            col.Width = Utils.ScaleX(40);
            col.Header.Caption = CCaptions.GetCaption(615);
            col.LockedWidth = true;
            //right pane of monitor page
            if (RunForOperator)
            {
                col.CellActivation = Activation.Disabled;
            }

            //Sts
            col = band.Columns[2];
            col.CellAppearance = appearance3;
            col.Width = Utils.ScaleX(50);
            col.MinWidth = col.Width;
            // Status and Label are display-only in every mode, since their values are filled in by
            // code.
            col.CellActivation = Activation.Disabled;
            col.Header.Caption = CCaptions.GetCaption(609);

            //Label
            col = band.Columns[3];
            col.CellAppearance = appearance2;
            col.Width = Utils.ScaleX(104);
            col.CellActivation = Activation.Disabled;
            col.Header.Caption = CCaptions.GetCaption(610);
            col.LockedWidth = true;

            //Value
            band.Columns[4].Hidden = true;

            grid.DisplayLayout.Override.HeaderAppearance = appearance;
            grid.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            grid.DisplayLayout.MaxColScrollRegions = 1;
            grid.DisplayLayout.MaxRowScrollRegions = 2;
            grid.DisplayLayout.Scrollbars = Scrollbars.Vertical;
            // Column, row and cell selection are all turned off; only the active row and active
            // cell are highlighted, in light yellow.
            grid.DisplayLayout.Override.SelectTypeCol = SelectType.None;
            grid.DisplayLayout.Override.SelectTypeRow = SelectType.None;
            grid.DisplayLayout.Override.SelectTypeCell = SelectType.None;
            grid.DisplayLayout.Override.RowSizing = RowSizing.Fixed;
            grid.DisplayLayout.Override.ActiveRowAppearance.BackColor = Color.LightYellow;
            grid.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Color.Black;
            grid.DisplayLayout.Override.ActiveCellAppearance.BackColor = Color.LightYellow;
            grid.DisplayLayout.Override.ActiveCellAppearance.ForeColor = Color.Black;
            grid.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;
            grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
        }

        #endregion
    }
}

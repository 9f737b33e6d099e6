/*
 * Deletes configuration items (remote user outputs, security groups, security users, vision
 * cameras) from the settings form and builds the analog I/O grids. Each delete asks for
 * confirmation and refuses if the item is still referenced or in use. It then removes the tree
 * node and the model entry, reselects a node, and saves or sets a reload or restart flag.
 * m_currPage is shared state holding the 1-based number of the shown item. Tree node keys are a
 * prefix plus that number, so keys must match list positions, and the security deletes renumber
 * the remaining keys afterwards.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinChart;
using Infragistics.Shared;
using beldaNor;

namespace beldaTo
{
    internal partial class frmSysConfig : System.Windows.Forms.Form
        {
        /// <summary>
        /// Removes the remote user output shown on page m_currPage, unless a visible remote output
        /// signal still uses its label, and then refreshes the tree, the buttons and the remote
        /// output pages.
        /// </summary>
        private void DeleteRemoteUserOutput()
        {
            CController.SRemoteSignal Signal;
            int i;
            TreeNode Node;
            int CurrPage;
            byte Result;
            CController.SRemoteUserOutput Output;
            
            Output = new CController.SRemoteUserOutput();
            
            // Only an explicit No cancels; any other answer from the dialog goes on with the
            // delete.
            if (Utils.AskYesNo(string.Format(CCaptions.GetCaption(3923), m_currPage)) 
                != DialogResult.No)
            {
                CurrPage = m_currPage;
                
                // Pages are 1-based while RemoteUserOutputs is 0-based, so page 3 reads element 2.
                Output = AppMain.Controller.RemoteUserOutputs[CurrPage - 1];
                
                // Refuses the delete when any enabled signal with an assigned bit (Bit >= 0) that
                // is not hidden has a name equal to this output's label, ignoring case. The
                // message is shown and the method returns before anything is removed.
                for(i=0; i<AppMain.Controller.RemoteOutputs.Length; i++)
                {
                    Signal = AppMain.Controller.RemoteOutputs[i];
                    if (Signal.Enabled)
                        if (Signal.Bit >= 0)
                            if (!(Signal.Hidden))
                                if (string.Compare(Output.Label, Signal.Name, true) 
                     == 0)
                                {
                                    Utils.MsgBox(string.Format(CCaptions.GetCaption(3938), CurrPage));
                                    return;
                                }
                }
                
                // The node key is built from the page number, so page 3 looks up "RemUserOut3";
                // the node leaves the tree before the controller entry is deleted.
                Node = treeController.Nodes["SPELController"].Nodes["RemoteControl"].Nodes["RemoteUserOutputs"].Nodes["RemUserOut" + CurrPage.ToString()];
                Node.Remove();
                
                // Remove remote user output
                AppMain.Controller.DeleteRemoteUserOutput(CurrPage);
                
                // The bool goes to byte and back, so the group box is visible exactly when at
                // least one output remains; the branch below sets it again for the empty case.
                Result = Convert.ToByte(AppMain.Controller.RemoteUserOutputs.Count > 0);
                gboxRemoteUserOutput.Visible = Convert.ToBoolean(Result);
                
                // Adding is re-enabled after every successful delete, whether or not outputs
                // remain.
                btnAdd.Enabled = true;
                if (AppMain.Controller.RemoteUserOutputs.Count == 0)
                {
                    gboxRemoteUserOutput.Visible = false;
                    m_noRemoteUserOutputLabel.Visible = true;
                    btnDelete.Enabled = false;
                }
                else
                {
                    // Selects the node one page before the deleted one, so deleting page 3 selects
                    // "RemUserOut2".
                    Node = treeController.Nodes["SPELController"].Nodes["RemoteControl"].Nodes["RemoteUserOutputs"].Nodes["RemUserOut" + (CurrPage - 1).ToString()];
                    treeController.SelectedNode = Node;
                    btnDelete.Enabled = true;
                }
                // reload remote user outputs
                LoadRemoteControlOutputs();
                // Set only after a confirmed delete that got past the in-use check.
                m_restartController = true;
            }
        }
        
        /// <summary>
        /// Removes the security group on the current page after moving its members to group ID 2,
        /// then renumbers the group nodes and saves the security data.
        /// </summary>
        private void DeleteSecurityGroup()
        {
            int i, j;
            CSecurityGroup SecurityGroup;
            TreeNode ParentNode;
            int k;
            IDisposable Obj;
            TreeNode CurrNode;
            CSecurityUser User;
            int CurrPage;
            bool Changed = false;
            
            // Zero-based index into Groups; m_currPage itself stays 1-based for building node
            // keys.
            CurrPage = m_currPage - 1;
            
            // Without the EditSecurity right the method does nothing and shows no message.
            if (AppMain.Security.UserHasRight(EUserRights.EditSecurity, false))
            {
                SecurityGroup = AppMain.Security.Groups[CurrPage];
                
                if (Utils.AskYesNo(string.Format(CCaptions.GetCaption(670), SecurityGroup.Name)) 
                    != DialogResult.No)
                {
                    // Every user whose GroupID matches the deleted group is moved to group ID 2,
                    // and Changed records that at least one was moved, so a single notice is shown
                    // afterwards.
                    for(i=0; i<AppMain.Security.Users.Count; i++)
                    {
                        User = AppMain.Security.Users[i];
                        
                        if (User.GroupID == SecurityGroup.ID)
                        {
                            Changed = true;
                            User.GroupID = 2;
                        }
                    }
                    
                    if (Changed)
                    {
                        Utils.MsgBox(string.Format(CCaptions.GetCaption(671), SecurityGroup.Name), MessageBoxIcon.Information);
                    }
                    
                    CurrNode = treeController.Nodes["Security"].Nodes["SecurityGroups"].Nodes["Group" + m_currPage.ToString()];
                    // Removing by index through the parent avoids looking the node up again after
                    // the key changes.
                    CurrNode.Parent.Nodes.RemoveAt(CurrNode.Index);
                    
                    // The group is disposed only if it implements IDisposable; the object was
                    // already read, so disposing before RemoveAt is fine.
                    Obj = SecurityGroup as IDisposable;
                    if (Obj != null) Obj.Dispose();
                    
                    // Removal shifts later groups down by one, so deleting index 1 of 4 moves the
                    // old index 2 to index 1.
                    AppMain.Security.Groups.RemoveAt(CurrPage);
                    
                    // After a delete the form always falls back to showing the first group.
                    m_currPage = 1;
                    LoadSecurityGroup(1);
                    
                    ParentNode = treeController.Nodes["Security"].Nodes["SecurityGroups"];
                    
                    // Renames the remaining nodes Group1..GroupN in tree order so keys match list
                    // positions again. With Group1..Group4 and Group2 deleted, the old Group3 and
                    // Group4 become Group2 and Group3.
                    for(i=0; i<ParentNode.Nodes.Count; i++)
                    {
                        k = i + 1; ParentNode.Nodes[i].Name = "Group" + k.ToString();
                    }
                    
                    CurrNode = treeController.Nodes["Security"].Nodes["SecurityGroups"].Nodes["Group" + m_currPage.ToString()];
                    treeController.SelectedNode = CurrNode;
                    
                    // Saving comes last, after both the list and the tree reflect the removal.
                    AppMain.Security.Save();
                }
            }
        }
        
        /// <summary>
        /// Removes the security user on the current page, except the user who is logged in, then
        /// renumbers the user nodes and saves, in the same order of steps as the group delete.
        /// </summary>
        private void DeleteSecurityUser()
        {
            int i;
            TreeNode ParentNode;
            CSecurityUser SecurityUser;
            int k;
            IDisposable Obj;
            TreeNode CurrNode;
            int CurrPage;
            
            CurrPage = m_currPage - 1;
            
            if (AppMain.Security.UserHasRight(EUserRights.EditSecurity, false))
            {
                SecurityUser = AppMain.Security.Users[CurrPage];
                
                // A user cannot delete the account they are logged in with; comparison is by
                // LoginID, and only a warning is shown.
                if (SecurityUser.LoginID == AppMain.Security.CurrLoginID)
                {
                    Utils.MsgBox(CCaptions.GetCaption(673), MessageBoxIcon.Warning);
                }
                else
                {
                    if (Utils.AskYesNo(string.Format(CCaptions.GetCaption(672), SecurityUser.Name)) 
                        != DialogResult.No)
                    {
                        // The node key uses the 1-based page, while the list removal below uses
                        // the 0-based CurrPage.
                        CurrNode = treeController.Nodes["Security"].Nodes["SecurityUsers"].Nodes["User" + m_currPage.ToString()];
                        CurrNode.Parent.Nodes.RemoveAt(CurrNode.Index);
                        
                        Obj = SecurityUser as IDisposable;
                        if (Obj != null) Obj.Dispose();
                        
                        AppMain.Security.Users.RemoveAt(CurrPage);
                        
                        m_currPage = 1;
                        LoadSecurityUser(1);
                        
                        ParentNode = treeController.Nodes["Security"].Nodes["SecurityUsers"];
                        
                        // Renumbers the remaining nodes User1..UserN so a later delete on page k
                        // finds the node for list index k-1.
                        for(i=0; i<ParentNode.Nodes.Count; i++)
                        {
                           k = i + 1; ParentNode.Nodes[i].Name = "User" + k.ToString();
                        }
                        
                        CurrNode = treeController.Nodes["Security"].Nodes["SecurityUsers"].Nodes["User" + m_currPage.ToString()];
                        treeController.SelectedNode = CurrNode;
                        
                        AppMain.Security.Save();
                    }
                }
            }
        }
        
        /// <summary>
        /// Deletes camera number m_currPage from the vision hardware when the selected tab is 23 or
        /// 38 and no sequence or calibration of the open project uses it. It then saves and reloads
        /// the vision configuration.
        /// </summary>
        private void DeleteVision()
        {
            int i;
            TreeNode Node;
            ecCore App;
            string Msg = null;
            int CurrTabIndex;
            bool CamInUse;
            
            // Tab indexes 23 and 38 are the ones this method acts on; for them the confirmation
            // text names the camera number.
            CurrTabIndex = tabController.SelectedTab.Index;
            if ((CurrTabIndex == 23 ) || (CurrTabIndex == 38))
            {
                Msg = string.Format(CCaptions.GetCaption(3147), m_currPage);
            }

            if (Utils.AskYesNo(Msg) != DialogResult.No)
            {
                // Every exit inside this block resets the cursor: the in-use return below, and the
                // end of the block.
                Utils.SetCursor(Cursors.WaitCursor);
                
                // The vision guide and run window are closed before the camera list changes, and
                // closed again before saving the configuration.
                AppMain.VisionGuide.Close(false);
                AppMain.RunWindow.Close();
                
                // The tab index is read again after the windows are closed, and the camera delete
                // depends on this second reading.
                CurrTabIndex = tabController.SelectedTab.Index;
                if ((CurrTabIndex == 23 ) || (CurrTabIndex == 38))
                {
                    App = AppMain;
                    
                    // The in-use check runs only with an open project. Sequences and calibrations
                    // are indexed from 1 through Count inclusive, and calibrations are scanned
                    // only if no sequence matched.
                    if (App.Project.IsOpen)
                    {
                        CamInUse = false;
                        for(i=1; i<=AppMain.VisionGuide.Vision.Sequences.Count; i++)
                        {
                            if (AppMain.VisionGuide.Vision[i].Camera == m_currPage)
                            {
                                CamInUse = true;
                                break;
                            }
                        }
                        
                        if (!CamInUse)
                        {
                            for(i=1; i<=AppMain.VisionGuide.Vision.Calibs.Count; i++)
                            {
                                if (AppMain.VisionGuide.Vision.get_Calibs(i).Camera == m_currPage)
                                {
                                    CamInUse = true;
                                    break;
                                }
                            }
                        }
                        
                        // A camera used by any sequence or calibration is kept; the message names
                        // its number and the method returns without saving.
                        if (CamInUse)
                        {
                            Msg = string.Format(CCaptions.GetCaption(1326), m_currPage);
                            Utils.SetCursor(Cursors.Default);
                            Utils.MsgBox(Msg);
                            return;
                        }
                    }
                    
                    AppMain.VisionGuide.Cameras.Delete(m_currPage);
                    
                    Node = treeController.Nodes["Vision"].Nodes["VisionCameras"].Nodes["Camera" + m_currPage.ToString()];
                    Node.Parent.Nodes.RemoveAt(Node.Index);
                    
                    // Bool to byte and back: the camera group box shows exactly when cameras
                    // remain, and the no-cameras label shows exactly when it is hidden.
                    byte Result;
                    Result = Convert.ToByte(AppMain.VisionGuide.Cameras.Count > 0);
                    gboxCameraConfig.Visible = Convert.ToBoolean(Result);
                    Result = Convert.ToByte(!gboxCameraConfig.Visible);
                    m_noCamerasLabel.Visible = Convert.ToBoolean(Result);
                    
                    // The grid is reloaded before a row is picked below, so its rows match the
                    // shortened camera list.
                    LoadCameraGrid();
                    
                    // With no cameras left, delete, reset, configure and firmware-update buttons
                    // are all disabled.
                    if (AppMain.VisionGuide.Cameras.Count == 0)
                    {
                        btnDelete.Enabled = false;
                        btnReset.Enabled = false;
                        btnConfig.Enabled = false;
                        btnUpdateFirmware.Enabled = false;
                    }
                    else
                    {
                        CurrTabIndex = tabController.SelectedTab.Index;
                        // On tab 38 the last grid row is activated (Count-1, zero-based);
                        // otherwise the tree node of the last camera is selected, e.g. 3 cameras
                        // left selects "Camera3".
                        if ((CurrTabIndex == 38 ))
                        {
                            dgCameras.ActiveRow = dgCameras.Rows[AppMain.VisionGuide.Cameras.Count-1];
                        }
                        else
                        {
                            Node = treeController.Nodes["Vision"].Nodes["VisionCameras"].Nodes["Camera" + AppMain.VisionGuide.Cameras.Count.ToString()];
                            treeController.SelectedNode = Node;
                        }
                    }
                }
                
                AppMain.VisionGuide.Close(false);
                AppMain.RunWindow.Close();
                
                // The hardware configuration is saved before LoadConfig so the reload reads the
                // changed camera list; this also runs when the tab was not 23 or 38 and nothing
                // was deleted.
                AppMain.VisionGuide.Vision.SaveHardwareConfig();
                AppMain.VisionGuide.Vision.LoadConfig();
                
                // Set on every path that gets past confirmation and the in-use check.
                m_reloadVisionProject = true;
                Utils.SetCursor(Cursors.Default);
            }
        }
        
        private void EnetIPDefaults()
        {
        }
        
        private void InitAdditionalAxes()
        {
        //Changing the diesplay of Additional Axes menu header based on selected language
        if (ecCore.LangID == 2) 
                {
            // Both axis labels get the same scaled left edge of 130 when LangID is 2; other
            // languages keep their existing positions.
            lblSAxis.Left = Utils.ScaleX(130);
            lblTAxis.Left = Utils.ScaleX(130);
            }
        
        }
        
        
        
        /// <summary>
        /// Fills two read-only grids side by side: board presence, and per-channel input and output
        /// ranges. It sizes their columns per language and then fits and centers the panel holding
        /// them.
        /// </summary>
        private void InitAnalogIOGrid()
        {
            Infragistics.Win.Appearance Appear = new Infragistics.Win.Appearance();
            UltraGridColumn InputCol;
            DataTable InfoTable;
            UltraGridColumn BoardCol;
            UltraGridBand Band;
            int i, j;
            UltraGridColumn ChanCol, InstCol;
            string InText;
            CController ctrl;
            Infragistics.Win.Appearance ColAppearance = new Infragistics.Win.Appearance();
            
            // Without analog I/O support the whole body is skipped and the grids are left as they
            // were.
            if (AppMain.Controller.SupportsAnalogIO) //check if sPEL supports AnalogIO
            {
                m_rowActivateInCycle1 = false;
                m_rowActivateInCycle2 = false;
                
                string upText = "", downText = "";
                
                // Caption 2941 marks a board whose Exists flag is set and 2942 one whose flag is
                // not.
                upText = CCaptions.GetCaption(2941);
                downText = CCaptions.GetCaption(2942);
                
                ctrl = AppMain.Controller;
                CController.SAnalogIOBoard[] Boards = ctrl.IOConfiguration.analogIOBoards;
                // The RC90 type shows 2 boards and every other controller type 4, so Boards must
                // hold at least that many entries.
                int cnt = (ctrl.ControllerType == CController.EControllerType.RC90) ? 2 : 4;
                
                Appear.TextHAlign = Infragistics.Win.HAlign.Center;
                Appear.TextVAlign = Infragistics.Win.VAlign.Middle;
                ColAppearance.TextHAlign = Infragistics.Win.HAlign.Left;
                ColAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;
                
                // Scaling is forced on while widths are set and the earlier NoScaling value is
                // restored at the end.
                bool NS = Utils.NoScaling;
                Utils.NoScaling = false;
                Utils.InitGridAppearance(dgAnalogIO1);
                Utils.InitGridAppearance(dgAnalogIO2);
                
                InfoTable = new DataTable("TableAnaIO1");
                DataColumn boardColAlias = new DataColumn("Board", typeof(string));
                InfoTable.Columns.Add(boardColAlias);
                DataColumn installedColAlias = new DataColumn("Installed", typeof(string));
                InfoTable.Columns.Add(installedColAlias);
                
                // One row per board, numbered 1..cnt, with its presence text.
                for(i=0; i<cnt; i++)
                {
                    DataRow rowAlias = InfoTable.NewRow();
                    rowAlias["Board"] = i+1;
                    InText = (Boards[i].Exists) ? upText : downText;
                    rowAlias["Installed"] = InText;
                    InfoTable.Rows.Add(rowAlias);
                    
                }
                
                dgAnalogIO1.DataSource = InfoTable;
                Band = dgAnalogIO1.DisplayLayout.Bands[0];
                BoardCol = Band.Columns[0];
                // Languages 1, 4 and 5 get a 41-unit board column; all others get 51, both scaled.
                switch (ecCore.LangID)
                {
                    case 1: case 4: case 5: 
                        BoardCol.Width = Utils.ScaleX(41);
                        break;
                    default: 
                        BoardCol.Width = Utils.ScaleX(51);
                        break;
                }
                BoardCol.CellAppearance = Appear;
                BoardCol.CellActivation = Activation.Disabled;
                BoardCol.Header.Caption = CCaptions.GetCaption(2149);
                
                InputCol = Band.Columns[1];

                switch (ecCore.LangID)
                {
                    case 1:
                    case 4:
                    case 5:
                        InputCol.Width = Utils.ScaleX(41);
                        break;
                    case 3:
                        InputCol.Width = Utils.ScaleX(47);
                        break;
                    default:
                        InputCol.Width = Utils.ScaleX(55);
                        break;
                }
                InputCol.CellAppearance = Appear;
                InputCol.CellActivation = Activation.Disabled;
                InputCol.Header.Caption = CCaptions.GetCaption(2962);
                
                // Both grids are fixed layouts: no scrollbars, no moving, sizing or swapping of
                // columns, and single-row selection only.
                dgAnalogIO1.DisplayLayout.Override.HeaderAppearance = Appear;
                dgAnalogIO1.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
                dgAnalogIO1.DisplayLayout.MaxColScrollRegions = 1;
                dgAnalogIO1.DisplayLayout.MaxRowScrollRegions = 1;
                dgAnalogIO1.DisplayLayout.Scrollbars = Scrollbars.None;
                dgAnalogIO1.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
                dgAnalogIO1.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
                dgAnalogIO1.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
                dgAnalogIO1.DisplayLayout.Override.SelectTypeCol = SelectType.None;
                dgAnalogIO1.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
                dgAnalogIO1.DisplayLayout.Override.SelectTypeCell = SelectType.None;
                dgAnalogIO1.DisplayLayout.Override.DefaultRowHeight = 49;
                // Making the active row and cell use the plain row appearance keeps the selected
                // row looking like the others.
                dgAnalogIO1.DisplayLayout.Override.ActiveRowAppearance = dgAnalogIO1.DisplayLayout.Override.RowAppearance;
                dgAnalogIO1.DisplayLayout.Override.ActiveCellAppearance = dgAnalogIO1.DisplayLayout.Override.RowAppearance;
                
                // Height is computed only after data and row height are set, since it is derived
                // from the grid.
                dgAnalogIO1.Height = Utils.CalcGridHeight(dgAnalogIO1);
                
                // Data
                InfoTable = new DataTable("TableAnaIO2");
                DataColumn chanCol_C = new DataColumn("Channel", typeof(int));
                InfoTable.Columns.Add(chanCol_C);
                DataColumn inputCol_C = new DataColumn("Input", typeof(string));
                InfoTable.Columns.Add(inputCol_C);
                DataColumn outputCol_C = new DataColumn("Output", typeof(string));
                InfoTable.Columns.Add(outputCol_C);
                // Each board yields two channel rows: j = 2*(i+1) gives channels j-1 and j, so
                // board index 1 gives channels 3 and 4 from InRange1/OutRange1 and
                // InRange2/OutRange2. With 4 boards channels run 1..8.
                for(i=0; i<cnt; i++)
                {
                    j = 2 * (i + 1);
                    DataRow rowAlias_C = InfoTable.NewRow();
                    rowAlias_C["Channel"] = j - 1;
                    rowAlias_C["Input"] = ctrl.GetAnalogInputRangeText(Boards[i].InRange1);
                    rowAlias_C["Output"] = ctrl.GetAnalogOutputRangeText(Boards[i].OutRange1);
                    InfoTable.Rows.Add(rowAlias_C);
                    DataRow rowAlias_C2 = InfoTable.NewRow();
                    rowAlias_C2["Channel"] = j;
                    rowAlias_C2["Input"] = ctrl.GetAnalogInputRangeText(Boards[i].InRange2);
                    rowAlias_C2["Output"] = ctrl.GetAnalogOutputRangeText(Boards[i].OutRange2);
                    InfoTable.Rows.Add(rowAlias_C2);
                }
                
                dgAnalogIO2.DataSource = InfoTable;
                Band = dgAnalogIO2.DisplayLayout.Bands[0];
                // Going by the table order, column 0 of this table is Channel, column 1 is Input
                // and column 2 is Output, whatever the variable names say.
                InstCol = Band.Columns[0];
                switch (ecCore.LangID)
                {
                     case 1: 
                        InstCol.Width = Utils.ScaleX(60);
                        break;
                     case 3: 
                        InstCol.Width = Utils.ScaleX(72);
                        break;
                     case 4: case 5: 
                        InstCol.Width = Utils.ScaleX(52);
                        break;
                     default:
                        InstCol.Width = Utils.ScaleX(52);
                        break;
                }
                InstCol.CellAppearance = Appear;
                InstCol.CellActivation = Activation.Disabled;
                InstCol.Header.Caption = CCaptions.GetCaption(3664);
                
                ChanCol = Band.Columns[1];

                switch (ecCore.LangID)
                {                    
                    // For LangID 0 the width also depends on Utils.DefaultLangID: 77 when it is 1,
                    // otherwise 65.
                    case 0:
                        if (Utils.DefaultLangID == 1)
                            ChanCol.Width = Utils.ScaleX(77);
                        else
                            ChanCol.Width = Utils.ScaleX(65);
                        break;
                    case 1:
                        ChanCol.Width = Utils.ScaleX(79);
                        break;
                    case 4:
                    case 5:
                        ChanCol.Width = Utils.ScaleX(83);
                        break;
                    default:
                        ChanCol.Width = Utils.ScaleX(65);
                        break;
                }
                ChanCol.CellAppearance = Appear;
                ChanCol.CellActivation = Activation.Disabled;
                ChanCol.Header.Caption = CCaptions.GetCaption(1542);
                
                InputCol = Band.Columns[2];
                switch (ecCore.LangID)
                {
                    case 0:
                        if (Utils.DefaultLangID == 1)
                            InputCol.Width = Utils.ScaleX(77);
                        else
                            InputCol.Width = Utils.ScaleX(65);
                        break;
                    case 1:
                        InputCol.Width = Utils.ScaleX(79);
                        break;
                    case 4:
                    case 5:
                        InputCol.Width = Utils.ScaleX(83);
                        break;
                    default:
                        InputCol.Width = Utils.ScaleX(65);
                        break;
                }
                InputCol.CellAppearance = Appear;
                InputCol.CellActivation = Activation.Disabled;
                InputCol.Header.Caption = CCaptions.GetCaption(1543);
                
                dgAnalogIO2.DisplayLayout.Override.HeaderAppearance = Appear;
                dgAnalogIO2.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
                dgAnalogIO2.DisplayLayout.MaxColScrollRegions = 1;
                dgAnalogIO2.DisplayLayout.MaxRowScrollRegions = 1;
                dgAnalogIO2.DisplayLayout.Scrollbars = Scrollbars.None;
                dgAnalogIO2.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
                dgAnalogIO2.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
                dgAnalogIO2.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
                dgAnalogIO2.DisplayLayout.Override.SelectTypeCol = SelectType.None;
                dgAnalogIO2.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
                dgAnalogIO2.DisplayLayout.Override.SelectTypeCell = SelectType.None;
                dgAnalogIO2.DisplayLayout.Override.DefaultRowHeight = 25;
                
                // Solve not showing color issue
                dgAnalogIO2.DisplayLayout.Override.ActiveRowAppearance = dgAnalogIO2.DisplayLayout.Override.RowAppearance;
                dgAnalogIO2.DisplayLayout.Override.ActiveCellAppearance = dgAnalogIO2.DisplayLayout.Override.RowAppearance;
                
                dgAnalogIO2.Height = Utils.CalcGridHeight(dgAnalogIO2);

                // Per-language width changes. For languages 1, 4 and 5, grid one shrinks 24 and
                // grid two grows 36, so the panel grows by the net 12. Language 3 gives -8 + 22 =
                // 14. Language 0 with default language 1 widens grid two and the panel by 24;
                // others are unchanged.
                switch (ecCore.LangID)
                {
                    case 0:
                        if (Utils.DefaultLangID == 1)
                        {
                            dgAnalogIO2.Width += 24;
                            panAnalogIO.Width += 24;
                        }
                        break;
                    case 1:
                    case 4:
                    case 5:
                        
                        dgAnalogIO1.Width -= 24;
                        dgAnalogIO2.Width += 36;
                        panAnalogIO.Width += 12;
                        break;
                    case 3: 
                        
                        dgAnalogIO1.Width -= 8;
                        dgAnalogIO2.Width += 22;
                        panAnalogIO.Width += 14;
                        break;
                }
                // Grid two starts one unit before grid one ends so their borders overlap.
                dgAnalogIO2.Left = dgAnalogIO1.Width - 1;
                
                // The panel is 4 units taller than grid one and centered in the group box, e.g. a
                // box of 300 and a panel of 200 give Left 50.
                panAnalogIO.Height = dgAnalogIO1.Height + 4;
                panAnalogIO.Left = (gboxAnalogIO.Width - panAnalogIO.Width)/2;
                
                Utils.NoScaling = NS;
            }
        }
    }
}

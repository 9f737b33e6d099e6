/*
 * Prepares the robot manager's configuration tabs: home settings, jog grippers, locals, mcordr,
 * tools, ECPs and mass. Each Init method reads the robot model held in Robot and turns on only the
 * controls that match installed joints, enabled options or the current Mode. It then fills combo
 * boxes or point grids and hands off to RestoreHomeConfig, RestoreMcordr or UpdateToolsTab to load
 * the stored values. Layout changes that depend on ecCore.LangID run only while m_loaded is false,
 * or while m_loading is true for the mass tab. The locals and ECPs tabs both set the shared
 * btnClear button, so whichever of them runs last decides its state.
 */
using System;
using System.Data;
using System.Drawing;
using beldaNor;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace beldaTo
{
    partial class frmRobotManager
    {
        /// <summary>
        /// Each joint's label, text box and order combo are enabled only when that joint is
        /// installed, and every order combo gets the same nine entries. RestoreHomeConfig runs
        /// last, so the combos it works with already hold all their items.
        /// </summary>
        private void InitHomeConfigTab()
        {
            // Only language 3 moves and resizes the units label; every other language keeps the
            // designer layout.
            if (ecCore.LangID == 3)
            {
                lblHomeUnits.Location = new Point(44, 16);
                lblHomeUnits.Size = new Size(144, 32);
                lblHomeUnits.TextAlign = ContentAlignment.MiddleLeft;
            }
            // Clearing first means that calling this method again does not stack a second set of
            // nine items onto each combo.
            cmbHordrJ1.Items.Clear(); cmbHordrJ2.Items.Clear(); cmbHordrJ3.Items.Clear(); cmbHordrJ4.Items.Clear(); cmbHordrJ5.Items.Clear(); cmbHordrJ6.Items.Clear(); cmbHordrJ7.Items.Clear(); cmbHordrJ8.Items.Clear(); cmbHordrJ9.Items.Clear();
            txtHomeSetJ1.MaxLength = 10; txtHomeSetJ2.MaxLength = 10; txtHomeSetJ3.MaxLength = 10; txtHomeSetJ4.MaxLength = 10; txtHomeSetJ5.MaxLength = 10; txtHomeSetJ6.MaxLength = 10; txtHomeSetJ7.MaxLength = 10; txtHomeSetJ8.MaxLength = 10; txtHomeSetJ9.MaxLength = 10;
            // Joint index 0 maps to the J1 controls and index 8 to J9, so Robot.Joints must hold
            // at least nine entries.
            lblHomeSetJ1.Enabled = Robot.Joints[0].Installed;
            txtHomeSetJ1.Enabled = Robot.Joints[0].Installed;
            lblHordrJ1.Enabled = Robot.Joints[0].Installed;
            cmbHordrJ1.Enabled = Robot.Joints[0].Installed;
            lblHomeSetJ2.Enabled = Robot.Joints[1].Installed;
            txtHomeSetJ2.Enabled = Robot.Joints[1].Installed;
            lblHordrJ2.Enabled = Robot.Joints[1].Installed;
            cmbHordrJ2.Enabled = Robot.Joints[1].Installed;
            lblHomeSetJ3.Enabled = Robot.Joints[2].Installed;
            txtHomeSetJ3.Enabled = Robot.Joints[2].Installed;
            lblHordrJ3.Enabled = Robot.Joints[2].Installed;
            cmbHordrJ3.Enabled = Robot.Joints[2].Installed;
            lblHomeSetJ4.Enabled = Robot.Joints[3].Installed;
            txtHomeSetJ4.Enabled = Robot.Joints[3].Installed;
            lblHordrJ4.Enabled = Robot.Joints[3].Installed;
            cmbHordrJ4.Enabled = Robot.Joints[3].Installed;
            lblHomeSetJ5.Enabled = Robot.Joints[4].Installed;
            txtHomeSetJ5.Enabled = Robot.Joints[4].Installed;
            lblHordrJ5.Enabled = Robot.Joints[4].Installed;
            cmbHordrJ5.Enabled = Robot.Joints[4].Installed;
            lblHomeSetJ6.Enabled = Robot.Joints[5].Installed;
            txtHomeSetJ6.Enabled = Robot.Joints[5].Installed;
            lblHordrJ6.Enabled = Robot.Joints[5].Installed;
            cmbHordrJ6.Enabled = Robot.Joints[5].Installed;
            lblHomeSetJ7.Enabled = Robot.Joints[6].Installed;
            txtHomeSetJ7.Enabled = Robot.Joints[6].Installed;
            lblHordrJ7.Enabled = Robot.Joints[6].Installed;
            cmbHordrJ7.Enabled = Robot.Joints[6].Installed;
            lblHomeSetJ8.Enabled = Robot.Joints[7].Installed;
            txtHomeSetJ8.Enabled = Robot.Joints[7].Installed;
            lblHordrJ8.Enabled = Robot.Joints[7].Installed;
            cmbHordrJ8.Enabled = Robot.Joints[7].Installed;
            lblHomeSetJ9.Enabled = Robot.Joints[8].Installed;
            txtHomeSetJ9.Enabled = Robot.Joints[8].Installed;
            lblHordrJ9.Enabled = Robot.Joints[8].Installed;
            cmbHordrJ9.Enabled = Robot.Joints[8].Installed;
            // Runs with i from 0 to 8. The text is caption 584 formatted with i+1 and the item
            // value is i, so the first entry shows the caption filled with 1 and carries the value
            // 0.
            int i = 0;
            do
            {
                int i1 = i + 1;
                string s = string.Format(CCaptions.GetCaption(584), i1);
                cmbHordrJ1.Items.Add(new SListItem(s, i));
                cmbHordrJ2.Items.Add(new SListItem(s, i));
                cmbHordrJ3.Items.Add(new SListItem(s, i));
                cmbHordrJ4.Items.Add(new SListItem(s, i));
                cmbHordrJ5.Items.Add(new SListItem(s, i));
                cmbHordrJ6.Items.Add(new SListItem(s, i));
                cmbHordrJ7.Items.Add(new SListItem(s, i));
                cmbHordrJ8.Items.Add(new SListItem(s, i));
                cmbHordrJ9.Items.Add(new SListItem(s, i));
                i = i1;
            } while (i < 9);

            RestoreHomeConfig();
            // Selects the text in the first joint's box once the restored values are in place.
            txtHomeSetJ1.SelectAll();
        }

        private void InitJogGrippers()
        {
            // The registry value defaults to false, so the gripper page of tabJog stays hidden
            // unless it is set. The gripper combo below is filled either way.
            if (!Utils.GetMachineRegistryValue("RobotManager", "GrippersEnabled", false))
                tabJog.Tabs[3].Visible = false;
            cmbGripNumber.Items.Clear();
            // Adds grippers 1 to 15 with matching text and value, and selecting index 0 picks
            // gripper 1.
            int i = 1;
            do
            {
                int j = i;
                cmbGripNumber.Items.Add(new SListItem(j.ToString(), i));
                i = i + 1;
            } while (i <= 15);

            cmbGripNumber.SelectedIndex = 0;
        }

        private void InitLocalsTab()
        {
            dgLocals.NumberCaption = "Local";
            // Sizes that depend on the language are applied only before the form has loaded.
            // Language 3 and any other value keep the designer sizes.
            if (!m_loaded)
            {
                switch (ecCore.LangID)
                {
                    case 1:
                        btnLocalWizard.Width = 160;
                        dgLocals.Height = 282;
                        break;

                    case 2:
                        btnLocalWizard.Width = 100;
                        break;

                    case 4:
                        btnLocalWizard.Width = 110;
                        dgLocals.Height = 282;
                        break;

                    case 5:
                        btnLocalWizard.Width = 110;
                        dgLocals.Height = 282;
                        break;
                }
            }
            CRobotPoint p = new CRobotPoint();
            // Even if Read fails, each row still gets its Number and Defined flag from
            // Robot.Local.Data, but its coordinates stay cleared.
            bool b = Robot.Local.Read();
            dgLocals.ExitEditMode();
            // Locals 1 to 15 fill grid rows 0 to 14, so local 3 goes to row 2. Entry 0 of
            // Robot.Local.Data is never read here.
            for (int i = 1; i < 16; ++i)
            {
                // One CRobotPoint is reused for every row. ClearData resets it so that an
                // undefined local shows no coordinates left over from the local before it.
                p.ClearData();
                p.Number = i;
                bool defined = Robot.Local.Data[i].Defined;
                p.Defined = defined;
                if (b && defined)
                {
                    p.X = Robot.Local.Data[i].x;
                    p.Y = Robot.Local.Data[i].y;
                    p.Z = Robot.Local.Data[i].z;
                    p.U = Robot.Local.Data[i].u;
                    p.V = Robot.Local.Data[i].v;
                    p.W = Robot.Local.Data[i].w;
                }
                dgLocals.set_Points(i - 1, p);
            }
            // The clear button is enabled only when the active row holds a defined local and tab 5
            // is the selected tab. r is just 1 or 0 for that test.
            if (dgLocals.ActiveRowIndex >= 0)
            {
                p = dgLocals.get_Points(dgLocals.ActiveRowIndex);
                byte r;
                if(p.Defined && tabRobotManager.SelectedTab.Index == 5) { r = 1; } else
                {
                    r = 0;
                }
                btnClear.Enabled = r == 1;
            }
        }

        private void InitMcordrTab()
        {
            // Counts the joints that are both installed and flagged McalRequired.
            int nmcals = 0;
            for (int i = 0; i < 9; ++i)
            {
                CRobot.SJoint s = Robot.Joints[i];
                if (s.Installed && s.McalRequired)
                    ++nmcals;
            }
            // Tab 20 is shown only when the robot requires mcal and at least two joints need it,
            // so a single such joint hides the tab. In Mode 1 the project's OprRobotMgr.Tabs[20]
            // setting then decides visibility instead.
            bool b = Robot.RequiresMcal && nmcals > 1;
            if (b & Mode == 1)
                b = AppMain.Project.OprRobotMgr.Tabs[20];
            tabRobotManager.Tabs[20].Visible = b;
            // The method returns only when mcal is not required at all. If mcal is required but
            // the tab was hidden for having too few joints, the combos are still filled.
            if (!Robot.RequiresMcal)
                return;
            cmbMcordrJ1.Items.Clear();
            cmbMcordrJ2.Items.Clear();
            cmbMcordrJ3.Items.Clear();
            cmbMcordrJ4.Items.Clear();
            cmbMcordrJ5.Items.Clear();
            cmbMcordrJ6.Items.Clear();
            cmbMcordrJ7.Items.Clear();
            cmbMcordrJ8.Items.Clear();
            cmbMcordrJ9.Items.Clear();
            // Each label and combo is enabled only for a joint that is installed and needs mcal,
            // which is the same test used in the count above.
            lblMcordrJ1.Enabled = Robot.Joints[0].Installed && Robot.Joints[0].McalRequired;
            lblMcordrJ2.Enabled = Robot.Joints[1].Installed && Robot.Joints[1].McalRequired;
            lblMcordrJ3.Enabled = Robot.Joints[2].Installed && Robot.Joints[2].McalRequired;
            lblMcordrJ4.Enabled = Robot.Joints[3].Installed && Robot.Joints[3].McalRequired;
            lblMcordrJ5.Enabled = Robot.Joints[4].Installed && Robot.Joints[4].McalRequired;
            lblMcordrJ6.Enabled = Robot.Joints[5].Installed && Robot.Joints[5].McalRequired;
            lblMcordrJ7.Enabled = Robot.Joints[6].Installed && Robot.Joints[6].McalRequired;
            lblMcordrJ8.Enabled = Robot.Joints[7].Installed && Robot.Joints[7].McalRequired;
            lblMcordrJ9.Enabled = Robot.Joints[8].Installed && Robot.Joints[8].McalRequired;
            cmbMcordrJ1.Enabled = Robot.Joints[0].Installed && Robot.Joints[0].McalRequired;
            cmbMcordrJ2.Enabled = Robot.Joints[1].Installed && Robot.Joints[1].McalRequired;
            cmbMcordrJ3.Enabled = Robot.Joints[2].Installed && Robot.Joints[2].McalRequired;
            cmbMcordrJ4.Enabled = Robot.Joints[3].Installed && Robot.Joints[3].McalRequired;
            cmbMcordrJ5.Enabled = Robot.Joints[4].Installed && Robot.Joints[4].McalRequired;
            cmbMcordrJ6.Enabled = Robot.Joints[5].Installed && Robot.Joints[5].McalRequired;
            cmbMcordrJ7.Enabled = Robot.Joints[6].Installed && Robot.Joints[6].McalRequired;
            cmbMcordrJ8.Enabled = Robot.Joints[7].Installed && Robot.Joints[7].McalRequired;
            cmbMcordrJ9.Enabled = Robot.Joints[8].Installed && Robot.Joints[8].McalRequired;
            // Fills the nine combos with the same nine captioned entries as the home order combos,
            // with value i2 and display number i2+1.
            int i2 = 0;
            do
            {
                int i1 = i2 + 1;
                string s = string.Format(CCaptions.GetCaption(584), i1);
                cmbMcordrJ1.Items.Add(new SListItem(s, i2));
                cmbMcordrJ2.Items.Add(new SListItem(s, i2));
                cmbMcordrJ3.Items.Add(new SListItem(s, i2));
                cmbMcordrJ4.Items.Add(new SListItem(s, i2));
                cmbMcordrJ5.Items.Add(new SListItem(s, i2));
                cmbMcordrJ6.Items.Add(new SListItem(s, i2));
                cmbMcordrJ7.Items.Add(new SListItem(s, i2));
                cmbMcordrJ8.Items.Add(new SListItem(s, i2));
                cmbMcordrJ9.Items.Add(new SListItem(s, i2));
                i2 = i1;
            } while (i2 < 9);
            // Runs after the items exist, so the combos it reads from or selects in are already
            // populated.
            RestoreMcordr();
        }

        private void InitToolsTab()
        {
            int i = AppMain.Controller.MaxTools;
            dgTools.NumberCaption = "Tool";
            dgTools.ScrollBars = 0;
            // The grid gets one row fewer than MaxTools, so a MaxTools of 16 gives 15 rows.
            dgTools.NumberOfPoints = i - 1;
            // As on the locals tab, these sizes are set only before the first load. Here most
            // widths pass through Utils.ScaleX, while languages 4 and 5 use a fixed 110.
            if (!m_loaded)
            {
                switch (ecCore.LangID)
                {
                    case 1:
                        btnToolWizard.Width = Utils.ScaleX(140);
                        dgTools.Height = 282;
                        break;

                    case 2:
                        btnToolWizard.Width = Utils.ScaleX(100);
                        break;

                    case 4:
                    case 5:
                        btnToolWizard.Width = 110;
                        dgTools.Height = 282;
                        break;

                    case 3:
                        btnToolWizard.Width = Utils.ScaleX(110);
                        break;
                }
            }
            // The grid is refreshed through UpdateToolsTab only when reading the tools succeeds; a
            // failed read leaves the grid as it was.
            if (Robot.Tool.Read())
            {
                UpdateToolsTab();
            }
        }

        private void InitECPsTab()
        {
            // Without the ECP option, tab 9 is hidden and nothing else on it is set up.
            if (!AppMain.Options.IsOptionActive(EOptions.ECP))
            {
                tabRobotManager.Tabs[9].Visible = false;
            }
            else
            {
                // The ECP wizard label and button are always hidden when the option is active.
                lblECPWizard.Visible = false;
                btnECPWizard.Visible = false;
                // Unlike the locals tab, this height change does not check m_loaded, so it is
                // applied on every call.
                if (ecCore.LangID == 1 || ecCore.LangID == 4 || ecCore.LangID == 5)
                {
                    dgECPs.Height = 282;
                }
                dgECPs.NumberCaption = "ECP";
                CRobotPoint robotPoint = new CRobotPoint();
                // Rows are rewritten only when Read succeeds. A failed read leaves the earlier
                // rows in place, whereas the locals tab still rewrites its Defined flags.
                if (Robot.Ecp.Read())
                {
                    dgECPs.ExitEditMode();
                    // ECPs 1 to 15 go to rows 0 to 14, and ClearData stops an undefined ECP from
                    // keeping the previous point's coordinates.
                    for (int i = 1; i < 16; i++)
                    {
                        robotPoint.ClearData();
                        robotPoint.Number = i;
                        bool flag = Robot.Ecp.Data[i].Defined;
                        robotPoint.Defined = flag;
                        if (flag)
                        {
                            robotPoint.X = Robot.Ecp.Data[i].x;
                            robotPoint.Y = Robot.Ecp.Data[i].y;
                            robotPoint.Z = Robot.Ecp.Data[i].z;
                            robotPoint.U = Robot.Ecp.Data[i].u;
                            robotPoint.V = Robot.Ecp.Data[i].v;
                            robotPoint.W = Robot.Ecp.Data[i].w;
                        }
                        dgECPs.set_Points(i - 1, robotPoint);
                    }
                }
                if (dgECPs.ActiveRowIndex >= 0)
                {
                    robotPoint = dgECPs.get_Points(dgECPs.ActiveRowIndex);
                    // Uses the same btnClear as the locals tab, but here it is enabled only while
                    // tab 9 is the selected tab.
                    bool enabled = robotPoint.Defined && tabRobotManager.SelectedTab.Index == 9;
                    btnClear.Enabled = enabled;
                }
            }
        }

        private void InitMassTab()
        {
            byte flag;
            // The mass tab needs force guide enabled, a force sensor on the robot and RC713
            // support on the controller, all three together.
            if (AppMain.ForceGuide.Enabled && Robot.HasForceSensor && AppMain.Controller.SupportedVersions.RC713)
            {
                flag = (byte)1;
            }
            else
            {
                flag = (byte)0;
            }
            bool flag2 = flag == 1;
            // In Mode 1 the project's OprRobotMgr.Tabs[14] setting must also allow the tab.
            // Otherwise tab 14 is hidden and no grid is built.
            if (flag2 && (Mode != 1 || AppMain.Project.OprRobotMgr.Tabs[14]))
            {
                if (AppMain.ForceGuide.Enabled)
                {
                    // Shows the wizard and manual labels, then pushes the gravity box and grid
                    // down to fit below them.
                    lblMassWizard.Visible = true;
                    btnMassWizard.Visible = true;
                    lblMassManual.Visible = true;
                    lblGravityManual.Visible = true;
                    gboxGravity.Top = Utils.ScaleY(108);
                    dgMass.Top = Utils.ScaleY(184);
                    dgMass.Height = Utils.ScaleY(200);
                    // Button widths for languages 1 and 3 are set only while the form is loading.
                    if (m_loading)
                    {
                        switch (ecCore.LangID)
                        {
                            case 1:
                                btnMassWizard.Width = 148;
                                break;
                            case 3:
                                btnMassWizard.Width = 138;
                                break;
                        }
                    }
                }
                else
                {
                    lblMassWizard.Visible = false;
                    btnMassWizard.Visible = false;
                    lblMassManual.Visible = false;
                    lblGravityManual.Visible = false;
                    gboxGravity.Top = Utils.ScaleY(42);
                    dgMass.Top = Utils.ScaleY(112);
                    dgMass.Height = Utils.ScaleY(274);
                }
                // NoScaling is forced off so the grid setup is scaled, then the saved value is
                // restored at the end. An exception in between would leave it set to false.
                bool noScaling = Utils.NoScaling;
                Utils.NoScaling = false;
                Utils.InitGridAppearance(dgMass);
                // Mass, X, Y and Z are stored as strings, and Defined is a bool column that gets
                // hidden below. The table is bound before band columns are configured because the
                // band takes its columns from the data source.
                DataTable dataTable = new DataTable("TableArm");
                DataColumn column = new DataColumn("MassNumber", typeof(int));
                dataTable.Columns.Add(column);
                DataColumn column2 = new DataColumn("Label", typeof(string));
                dataTable.Columns.Add(column2);
                DataColumn column3 = new DataColumn("Mass", typeof(string));
                dataTable.Columns.Add(column3);
                DataColumn column4 = new DataColumn("X", typeof(string));
                dataTable.Columns.Add(column4);
                DataColumn column5 = new DataColumn("Y", typeof(string));
                dataTable.Columns.Add(column5);
                DataColumn column6 = new DataColumn("Z", typeof(string));
                dataTable.Columns.Add(column6);
                DataColumn column7 = new DataColumn("Description", typeof(string));
                dataTable.Columns.Add(column7);
                DataColumn column8 = new DataColumn("Defined", typeof(bool));
                dataTable.Columns.Add(column8);
                dgMass.DataSource = dataTable;
                UltraGridBand band = dgMass.DisplayLayout.Bands[0];
                // Column 0 is MassNumber: centered, locked to 50 scaled pixels, not editable and
                // headed MP.
                UltraGridColumn ultraGridColumn = band.Columns[0];
                Appearance appearance = new Appearance();
                appearance.TextHAlign = HAlign.Center;
                appearance.TextVAlign = VAlign.Middle;
                ultraGridColumn.CellAppearance = appearance;
                ultraGridColumn.Width = Utils.ScaleX(50);
                ultraGridColumn.CellActivation = Activation.Disabled;
                ultraGridColumn.Header.Caption = "MP";
                ultraGridColumn.LockedWidth = true;
                band.Columns["Label"].Header.Caption = CCaptions.GetCaption(4056);
                // Locks the widths of columns 2 to 5, which are Mass, X, Y and Z in the order they
                // were added.
                for (int i = 2; i < 6; i++)
                {
                    band.Columns[i].LockedWidth = true;
                }
                UltraGridColumn ultraGridColumn2 = band.Columns["Description"];
                // Description is 200 pixels wide, unscaled, and limited to 255 characters.
                ultraGridColumn2.Width = 200;
                ultraGridColumn2.MaxLength = 255;
                ultraGridColumn2.Header.Caption = CCaptions.GetCaption(912);
                band.Columns["Defined"].Hidden = true;
                // The centered appearance from column 0 is reused for the headers.
                dgMass.DisplayLayout.Override.HeaderAppearance = appearance;
                // Row selectors are hidden, the grid has a single scroll region each way, columns
                // can be resized but not moved or swapped, and only one whole row can be selected
                // at a time.
                dgMass.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
                dgMass.DisplayLayout.MaxColScrollRegions = 1;
                dgMass.DisplayLayout.MaxRowScrollRegions = 1;
                dgMass.DisplayLayout.Override.AllowColSizing = AllowColSizing.Free;
                dgMass.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
                dgMass.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
                dgMass.DisplayLayout.Override.SelectTypeCol = SelectType.None;
                dgMass.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
                dgMass.DisplayLayout.Override.SelectTypeCell = SelectType.None;
                dgMass.DisplayLayout.Override.RowSizing = RowSizing.Fixed;
                dgMass.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;
                Utils.NoScaling = noScaling;
            }
            else
            {
                tabRobotManager.Tabs[14].Visible = false;
            }
        }
    }
}

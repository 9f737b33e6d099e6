/*
 * Moves one robot's settings between the controller-backed objects on Robot and this form's tabs,
 * grids and text boxes. The Restore methods discard edits by calling the matching Load or Init
 * method. The Load methods call Read on a robot data object and then rebuild a DataTable or combo
 * from it. The Save methods check the text fields, copy the values into the robot objects and call
 * Write, clearing DataRcvdFromController when a write fails. The Defaults methods ask the
 * controller for factory values and put them into the fields. The shared m_loading flag is set
 * while the code fills controls itself, and the home and calibration step orders are kept as
 * per-step masks with one bit per joint (0x0001 for J1 up to 0x0100 for J9).
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using beldaNor;

namespace beldaTo
{
    internal partial class frmRobotManager : CMyMdiChild
    {
        /// <summary>
        /// Rebuilds the VRT combo with one item for each defined entry in Robot.VRT.Data, then lets
        /// SetCurrVRT pick the current one. The combo and its label are shown only when the
        /// controller reports VRT enabled, and are enabled only while no teaching tool is active.
        /// </summary>
        private void LoadCmbVRT()
        {
            int i;
            CRobot.SVRTData[] arr;
            bool visible = AppMain.Controller.VRTEnabled;
            bool enabled = !m_teachingTool;

            // The combo is disabled and its Tag set to false while the item list is cleared and
            // refilled. At the end it is enabled only when no teaching tool is active.
            m_cmbVRT.SharedProps.Enabled = false;
            m_cmbVRT.Tag = false;
            m_cmbVRT.ValueList.ValueListItems.Clear();
            m_cmbVRT.SharedProps.Visible = visible;
            m_cmbVRT.SharedProps.Enabled = enabled;
            m_lblVRT.SharedProps.Visible = visible;
            m_lblVRT.SharedProps.Enabled = enabled;

            if (visible)
            {
                i = 0;
                arr = Robot.VRT.Data;
                // The check is needed because the do-while body runs before its condition, so an
                // empty array would otherwise be indexed at 0.
                if (0 < arr.Length)
                {
                    do
                    {
                        if (arr[i].Defined)
                        {
                            int v = i;
                            // Both the text and the value are the array index, so if only entries
                            // 0 and 2 are defined, the list shows "0" and "2".
                            m_cmbVRT.ValueList.ValueListItems.Add(Utils.CreateValueListItem(v.ToString(), i));
                        }
                        i = i + 1;
                        // Robot.VRT.Data is fetched again on every pass, and the loop bound uses
                        // the length of the array fetched last.
                        arr = Robot.VRT.Data;
                    } while (i < arr.Length);
                }

            }

            SetCurrVRT();
            // Enabled is set again after SetCurrVRT, so the combo's final state depends only on
            // m_teachingTool.
            m_cmbVRT.SharedProps.Enabled = enabled;
        }

        /// <summary>
        /// Runs only while tab 14 is visible. It reads the mass data, empties the table bound to
        /// dgMass and adds numbered rows, and UpdateMassTab then fills them.
        /// </summary>
        private void LoadMassData()
        {
            int i;
            DataTable dt = (DataTable)dgMass.DataSource;

            if (tabRobotManager.Tabs[14].Visible)
            {
                Robot.Mass.Read();
                dt.Clear();
                i = 1;
                // Starts at 1 and stops before 16, so the table gets 15 rows with MassNumber 1
                // through 15.
                do
                {
                    DataRow row = dt.NewRow();
                    row["MassNumber"] = i;
                    dt.Rows.Add(row);
                    i = i + 1;
                } while (i < 16);

                UpdateMassTab();
            }

        }

        /// <summary>
        /// Updates the 16 pallet rows in TableMain and their point rows in TableChildren (linked by
        /// the Pallet column) from the controller. The caller's m_loading value is saved first and
        /// put back at the end, so a nested call does not turn the flag off early.
        /// </summary>
        private void LoadPalletData()
        {
            DataTable dt;
            DataTable dt2;
            int j;
            System.ValueType point;
            DataRow row;
            int r;
            DataRow row2;
            DataRow child;
            int n;
            DataRow child2;
            int k;
            int numOfRows;
            DataRow child4;
            bool load;

            load = m_loading;
            m_loading = true;

            // Mode 1 takes tab 8's visibility from the project's operator settings, modes 2 and 3
            // hide it, and any other mode shows it. The data below is loaded in every case.
            switch (Mode)
            {
                case 1:
                    tabRobotManager.Tabs[8].Visible = AppMain.Project.OprRobotMgr.Tabs[8];
                    break;

                case 2:
                case 3:
                    tabRobotManager.Tabs[8].Visible = false;
                    break;

                default:
                    tabRobotManager.Tabs[8].Visible = true;
                    break;
            }

            Robot.Pallet.Read();

            dt = (DataTable)m_palletDataSet.Tables["TableMain"];
            dt2 = (DataTable)m_palletDataSet.Tables["TableChildren"];

            // Assumes TableMain already holds at least 16 rows, one per pallet index 0 to 15.
            for (r = 0; r < 16; r = r + 1)
            {
                row = (DataRow)dt.Rows[r];
                // The pallet entry is boxed into a ValueType and unboxed to CRobot.SPalletData at
                // each use below.
                point = Robot.Pallet.Data[r];

                row["Changed"] = false;

                if (((CRobot.SPalletData)point).Defined)
                {
                    row["Defined"] = true;
                    row["NumOfPoints"] = ((CRobot.SPalletData)point).NumOfPoints;
                    row["Rows"] = ((CRobot.SPalletData)point).Rows;
                    row["Columns"] = ((CRobot.SPalletData)point).Columns;
                    row["Outside"] = ((CRobot.SPalletData)point).Outside;

                    // Counts the child point rows that belong to pallet r, so the table can be
                    // matched to NumOfPoints.
                    numOfRows = 0;
                    for (n = 0; n < dt2.Rows.Count; n = n + 1)
                    {
                        if ((int)dt2.Rows[n]["Pallet"] == r)
                        {
                            numOfRows = numOfRows + 1;
                        }
                    }

                    //----- Add a '4th' point
                    if (numOfRows < ((CRobot.SPalletData)point).NumOfPoints)
                    {
                        // Only one row, numbered Point 4, is added. For example, NumOfPoints 4
                        // with 3 existing rows gives rows 1 to 4.
                        child4 = dt2.NewRow();
                        child4["Pallet"] = r;
                        child4["Point"] = 4;

                        dt2.Rows.Add(child4);
                    }

                    //----- Remove a '4th' point
                    else if (numOfRows > ((CRobot.SPalletData)point).NumOfPoints)
                    {
                        // Deletes only the first Point 4 row found for this pallet, which handles
                        // the case of going from four points back to three.
                        for (n = 0; n < dt2.Rows.Count; n = n + 1)
                        {
                            child2 = dt2.Rows[n];
                            if ((int)child2["Pallet"] == r && (int)child2["Point"] == 4)
                            {
                                child2.Delete();
                                break;
                            }
                        }
                    }

                    // j counts the points already copied. A row is taken only when its Point
                    // equals j+1, so Points[0] goes to Point 1, Points[1] to Point 2, and so on,
                    // in the order the rows appear in the table.
                    j = 0;
                    for (k = 0; k < dt2.Rows.Count; k = k + 1)
                    {
                        row2 = dt2.Rows[k];
                        if ((int)row2["Pallet"] == r && (int)row2["Point"] == j + 1)
                        {
                            row2["Changed"] = false;
                            row2["X"] = ((CRobot.SPalletData)point).Points[j].X;
                            row2["Y"] = ((CRobot.SPalletData)point).Points[j].Y;
                            row2["Z"] = ((CRobot.SPalletData)point).Points[j].Z;
                            row2["U"] = ((CRobot.SPalletData)point).Points[j].U;
                            row2["V"] = ((CRobot.SPalletData)point).Points[j].V;
                            row2["W"] = ((CRobot.SPalletData)point).Points[j].W;

                            j = j + 1;
                        }
                    }

                }
                else
                {
                    // An undefined pallet keeps its rows, but every value is set to DBNull and the
                    // flags are set to false.
                    row["Defined"] = false;
                    row["NumOfPoints"] = DBNull.Value;
                    row["Rows"] = DBNull.Value;
                    row["Columns"] = DBNull.Value;
                    row["Outside"] = false;
                    row["Changed"] = false;

                    numOfRows = 0;
                    for (n = 0; n < dt2.Rows.Count; n = n + 1)
                    {
                        child = dt2.Rows[n];
                        if ((int)child["Pallet"] == r)
                        {
                            numOfRows = numOfRows + 1;
                        }
                    }

                    // Three is the point count kept for an undefined pallet, so any Point 4 row is
                    // removed.
                    if (numOfRows > 3)
                    {
                        //----- Remove a '4th' point
                        for (n = 0; n < dt2.Rows.Count; n = n + 1)
                        {
                            child = dt2.Rows[n];
                            if ((int)child["Pallet"] == r && (int)child["Point"] == 4)
                            {
                                child.Delete();
                                break;
                            }
                        }
                    }

                    // Here j starts at 1 and is compared directly, so the same ascending Point 1,
                    // 2, 3 matching applies while the coordinates are blanked.
                    j = 1;
                    for (k = 0; k < dt2.Rows.Count; k = k + 1)
                    {
                        row2 = dt2.Rows[k];
                        if ((int)row2["Pallet"] == r && (int)row2["Point"] == j)
                        {
                            row2["X"] = DBNull.Value;
                            row2["Y"] = DBNull.Value;
                            row2["Z"] = DBNull.Value;
                            row2["U"] = DBNull.Value;
                            row2["V"] = DBNull.Value;
                            row2["W"] = DBNull.Value;
                            row2["Changed"] = false;

                            j = j + 1;
                        }
                    }
                }
            }

            m_loading = load;
        }

        /// <summary>
        /// Reads the VRT data and refills m_vrtDataTable, but only while tab 16 is visible. Tab
        /// 16's visibility is then set again by Mode, using the same rule as the pallet tab, and
        /// the table is refilled even if that hides the tab.
        /// </summary>
        private void LoadVRTData()
        {
            UltraGridBand b = dgVRT.DisplayLayout.Bands[0];

            if (tabRobotManager.Tabs[16].Visible)
            {
                Robot.VRT.Read();

                switch (Mode)
                {
                    case 1:
                        tabRobotManager.Tabs[16].Visible = AppMain.Project.OprRobotMgr.Tabs[16];
                        break;

                    case 2:
                    case 3:
                        tabRobotManager.Tabs[16].Visible = false;
                        break;

                    default:
                        tabRobotManager.Tabs[16].Visible = true;
                        break;
                }

                m_vrtDataTable.Clear();
                DataRow row;
                // Adds 15 rows with VRT 1 through 15, and UpdateVRTTab fills in their values.
                for (int i = 1; i < 16; i = i + 1)
                {
                    row = m_vrtDataTable.NewRow();
                    row["VRT"] = i;
                    m_vrtDataTable.Rows.Add(row);
                }

                UpdateVRTTab();
            }
        }

        /// <summary>
        /// Asks the controller for the default gravity direction of this robot, filling gdir. A
        /// return of 0 is treated as success, and then the three fields show X, Y and Z with three
        /// decimals (1 shows as "1.000"). On any other return the fields are left as they are and
        /// false is returned.
        /// </summary>
        private bool MassDefaults()
        {
            CRobotPoint gdir = new CRobotPoint();
            const string fmt = "0.000";

            if (AppMain.Controller.GetDefaultGravityDirection(Robot.RobotNumber, gdir) == 0)
            {
                txtGravityX.Text = gdir.X.ToString(fmt);
                txtGravityY.Text = gdir.Y.ToString(fmt);
                txtGravityZ.Text = gdir.Z.ToString(fmt);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the default calibration step masks, one int per step. Combo indexes are counted
        /// only across the steps whose joint at that same index is installed and needs calibration.
        /// For example, if only joints 0 and 2 qualify and vmcordrj[2] is 0x0006, J2 and J3 both
        /// get index 1. RestoreMcordr instead uses the step number itself as the index.
        /// </summary>
        private bool McordrDefaults()
        {
            int i;
            int sel;
            int[] vmcordrj = null;

            if (AppMain.Controller.GetDefaultMcordr(Robot.RobotNumber, ref vmcordrj) == 0)
            {
                sel = 0;
                for (i = 0; i < 9; i = i + 1)
                {
                    if (Robot.Joints[i].Installed && Robot.Joints[i].McalRequired)
                    {
                        if ((vmcordrj[i] & 0x0001) != 0) cmbMcordrJ1.SelectedIndex = sel;
                        if ((vmcordrj[i] & 0x0002) != 0) cmbMcordrJ2.SelectedIndex = sel;
                        if ((vmcordrj[i] & 0x0004) != 0) cmbMcordrJ3.SelectedIndex = sel;
                        if ((vmcordrj[i] & 0x0008) != 0) cmbMcordrJ4.SelectedIndex = sel;
                        if ((vmcordrj[i] & 0x0010) != 0) cmbMcordrJ5.SelectedIndex = sel;
                        if ((vmcordrj[i] & 0x0020) != 0) cmbMcordrJ6.SelectedIndex = sel;

                        if ((vmcordrj[i] & 0x0040) != 0) cmbMcordrJ7.SelectedIndex = sel;
                        if ((vmcordrj[i] & 0x0080) != 0) cmbMcordrJ8.SelectedIndex = sel;
                        if ((vmcordrj[i] & 0x0100) != 0) cmbMcordrJ9.SelectedIndex = sel;

                        sel = sel + 1;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Empty text shows caption 3116 and unparsable text shows caption 3083, and both return
        /// false. Because TryParse assigns its out argument, a failed parse still writes 0 into the
        /// referenced variable. Parsing uses the current culture.
        /// </summary>
        private bool ParseTextField(string txt, ref float value)
        {
            if (string.IsNullOrEmpty(txt))
            {
                Utils.MsgBox(CCaptions.GetCaption(3116));
                return false;
            }

            if (! float.TryParse(txt, out value))
            {
                Utils.MsgBox(CCaptions.GetCaption(3083));
                return false;
            }

            return true;
        }

        /// <summary>
        /// The controller returns 18 ints as min/max pairs for nine joints. j is always 2*i, so
        /// joint index 2 takes range[4] and range[5]. Fields of joints that are not enabled are
        /// left untouched.
        /// </summary>
        private bool RangeDefaults()
        {
            int i;
            int j;
            int[] range = new int[18];

            if (Robot.Controller.GetDefaultRange(Robot.RobotNumber, range) == 0)
            {
                i = 0;
                j = 0;
                do
                {
                    if (Robot.Joints[i].Enabled)
                    {
                        m_txtRangeMin[i].Text = range[j].ToString();
                        m_txtRangeMax[i].Text = range[j+1].ToString();
                    }

                    i = i + 1;
                    j = j + 2;
                } while (i < 9);

                return true;
            }

            return false;
        }

        private void RestoreArch()
        {
            // Runs grid action 44 on dgArch before the arch data is reloaded.
            dgArch.PerformAction((UltraGridAction)44, false, false);
            LoadArchData();
        }

        private void RestoreArms()
        {
            LoadArmData();
        }

        private void RestoreBoxes()
        {
            LoadBoxData();
        }

        private void RestoreECPs()
        {
            // The tab is set up first, then the ECP combo is filled.
            InitECPsTab();
            LoadCmbECP();
        }

        private void RestoreForceSensor()
        {
            InitForceSensorTab();
        }

        /// <summary>
        /// Each of the nine Hordr entries is a step whose bits name the joints homed in it. A
        /// joint's combo gets that step's index, so a joint set in several steps ends on the last
        /// one, and a joint set in none keeps its earlier selection. Fields are changed only for
        /// the parts whose Read succeeds.
        /// </summary>
        private void RestoreHomeConfig()
        {
            int i;
            int j;

            if (Robot.Hordr.Read())
            {
                i = 0;
                do
                {
                    j = Robot.Hordr.JointSteps[i];

                    if ((j & 0x0001) != 0) cmbHordrJ1.SelectedIndex = i;
                    if ((j & 0x0002) != 0) cmbHordrJ2.SelectedIndex = i;
                    if ((j & 0x0004) != 0) cmbHordrJ3.SelectedIndex = i;
                    if ((j & 0x0008) != 0) cmbHordrJ4.SelectedIndex = i;
                    if ((j & 0x0010) != 0) cmbHordrJ5.SelectedIndex = i;
                    if ((j & 0x0020) != 0) cmbHordrJ6.SelectedIndex = i;

                    if ((j & 0x0040) != 0) cmbHordrJ7.SelectedIndex = i;
                    if ((j & 0x0080) != 0) cmbHordrJ8.SelectedIndex = i;
                    if ((j & 0x0100) != 0) cmbHordrJ9.SelectedIndex = i;

                    i = i + 1;
                } while (i < 9);
            }


            if (Robot.Homeset.Read())
            {
                if (Robot.Homeset.Defined)
                {
                    // Only installed joints show a value, and the others are blanked. btnClear is
                    // enabled only while a homeset is defined.
                    txtHomeSetJ1.Text = Robot.Joints[0].Installed ? Robot.Homeset.Joints[0].ToString() : "";
                    txtHomeSetJ2.Text = Robot.Joints[1].Installed ? Robot.Homeset.Joints[1].ToString() : "";
                    txtHomeSetJ3.Text = Robot.Joints[2].Installed ? Robot.Homeset.Joints[2].ToString() : "";
                    txtHomeSetJ4.Text = Robot.Joints[3].Installed ? Robot.Homeset.Joints[3].ToString() : "";
                    txtHomeSetJ5.Text = Robot.Joints[4].Installed ? Robot.Homeset.Joints[4].ToString() : "";
                    txtHomeSetJ6.Text = Robot.Joints[5].Installed ? Robot.Homeset.Joints[5].ToString() : "";
                    txtHomeSetJ7.Text = Robot.Joints[6].Installed ? Robot.Homeset.Joints[6].ToString() : "";
                    txtHomeSetJ8.Text = Robot.Joints[7].Installed ? Robot.Homeset.Joints[7].ToString() : "";
                    txtHomeSetJ9.Text = Robot.Joints[8].Installed ? Robot.Homeset.Joints[8].ToString() : "";

                    btnClear.Enabled = true;
                }
                else
                {
                    txtHomeSetJ1.Text = "";
                    txtHomeSetJ2.Text = "";
                    txtHomeSetJ3.Text = "";
                    txtHomeSetJ4.Text = "";
                    txtHomeSetJ5.Text = "";
                    txtHomeSetJ6.Text = "";
                    txtHomeSetJ7.Text = "";
                    txtHomeSetJ8.Text = "";
                    txtHomeSetJ9.Text = "";

                    btnClear.Enabled = false;
                }
            }
        }

        private void RestoreInertia()
        {
            // If Read fails, both boxes keep their current text. On success the values show with
            // four decimals.
            if (Robot.Inertia.Read())
            {
                txtLoadInertia.Text = Robot.Inertia.LoadInertia.ToString("0.0000");
                txtEccentricity.Text = Robot.Inertia.Eccentricity.ToString("0.0000");
            }
        }

        private void RestoreLocals()
        {
            // NoValidationError is true only while InitLocalsTab reloads the grid, and the Changed
            // flag is cleared beforehand. RestorePlanes and RestoreTools follow the same steps.
            dgLocals.Changed = false;
            dgLocals.NoValidationError = true;

            InitLocalsTab();

            dgLocals.NoValidationError = false;
        }

        private void RestoreMass()
        {
            LoadMassData();
        }

        private void RestoreMcordr()
        {
            int i;
            int j;

            // Uses the same step masks as RestoreHomeConfig. The combo index is the raw step
            // number 0 to 8.
            if (Robot.Mcordr.Read())
            {
                i = 0;
                do
                {
                    j = Robot.Mcordr.JointSteps[i];

                    if ((j & 0x0001) != 0) cmbMcordrJ1.SelectedIndex = i;
                    if ((j & 0x0002) != 0) cmbMcordrJ2.SelectedIndex = i;
                    if ((j & 0x0004) != 0) cmbMcordrJ3.SelectedIndex = i;
                    if ((j & 0x0008) != 0) cmbMcordrJ4.SelectedIndex = i;
                    if ((j & 0x0010) != 0) cmbMcordrJ5.SelectedIndex = i;
                    if ((j & 0x0020) != 0) cmbMcordrJ6.SelectedIndex = i;

                    if ((j & 0x0040) != 0) cmbMcordrJ7.SelectedIndex = i;
                    if ((j & 0x0080) != 0) cmbMcordrJ8.SelectedIndex = i;
                    if ((j & 0x0100) != 0) cmbMcordrJ9.SelectedIndex = i;

                    i = i + 1;
                } while (i < 9);
            }
        }

        private void RestorePallets()
        {
            // The received flag is cleared before LoadPalletData, which itself calls
            // Robot.Pallet.Read.
            Robot.Pallet.DataRcvdFromController = false;
            LoadPalletData();
        }

        private void RestorePlanes()
        {
            dgPlanes.Changed = false;
            dgPlanes.NoValidationError = true;

            InitPlanesTab();

            dgPlanes.NoValidationError = false;
        }

        private void RestoreRange()
        {
            InitRangeTab();
        }

        private void RestoreTools()
        {
            dgTools.Changed = false;
            dgTools.NoValidationError = true;

            InitToolsTab();

            dgTools.NoValidationError = false;
        }

        private void RestoreVRT()
        {
            LoadVRTData();
        }

        private void RestoreXYZLim()
        {
            InitXYZLimTab();
        }

        private bool SaveForceSensor()
        {
            // The six offsets are parsed straight into the Robot.ForceSensor fields in the order
            // X, Y, Z, U, V, W. The first failure returns false without Write, and offsets parsed
            // before it stay changed.
            if (!ParseTextField(txtFlangeX.Text, ref Robot.ForceSensor.FlangeOffsetX)) return false;
            if (!ParseTextField(txtFlangeY.Text, ref Robot.ForceSensor.FlangeOffsetY)) return false;
            if (!ParseTextField(txtFlangeZ.Text, ref Robot.ForceSensor.FlangeOffsetZ)) return false;

            if (!ParseTextField(txtFlangeU.Text, ref Robot.ForceSensor.FlangeOffsetU)) return false;
            if (!ParseTextField(txtFlangeV.Text, ref Robot.ForceSensor.FlangeOffsetV)) return false;
            if (!ParseTextField(txtFlangeW.Text, ref Robot.ForceSensor.FlangeOffsetW)) return false;

            return Robot.ForceSensor.Write();
        }

        private bool SaveHomeConfig()
        {
            int i;
            string[] sets;
            int n;
            bool ret;
            bool anySet;
            bool allSet;

            // All nine step masks are cleared first, so each save rebuilds them only from the
            // current combos.
            for (i = 0; i < 9; i = i + 1) Robot.Hordr.JointSteps[i] = 0;

            for (n = 0; n < 9; n = n + 1)
            {
                if (Robot.Joints[n].Installed)
                {
                    switch (n)
                    {
                        case 0:
                            // The selected item's Value is the step index, and the joint's bit is
                            // ORed into that step. J1 and J3 both at step 0 give JointSteps[0] =
                            // 0x0005. The Value must lie in 0 to 8.
                            i = ((SListItem)cmbHordrJ1.SelectedItem).Value;
                            Robot.Hordr.JointSteps[i] |= 0x0001;
                            break;

                        case 1:
                            i = ((SListItem)cmbHordrJ2.SelectedItem).Value;
                            Robot.Hordr.JointSteps[i] |= 0x0002;
                            break;

                        case 2:
                            i = ((SListItem)cmbHordrJ3.SelectedItem).Value;
                            Robot.Hordr.JointSteps[i] |= 0x0004;
                            break;

                        case 3:
                            i = ((SListItem)cmbHordrJ4.SelectedItem).Value;
                            Robot.Hordr.JointSteps[i] |= 0x0008;
                            break;

                        case 4:
                            i = ((SListItem)cmbHordrJ5.SelectedItem).Value;
                            Robot.Hordr.JointSteps[i] |= 0x0010;
                            break;

                        case 5:
                            i = ((SListItem)cmbHordrJ6.SelectedItem).Value;
                            Robot.Hordr.JointSteps[i] |= 0x0020;
                            break;

                        case 6:
                            i = ((SListItem)cmbHordrJ7.SelectedItem).Value;
                            Robot.Hordr.JointSteps[i] |= 0x0040;
                            break;

                        case 7:
                            i = ((SListItem)cmbHordrJ8.SelectedItem).Value;
                            Robot.Hordr.JointSteps[i] |= 0x0080;
                            break;

                        case 8:
                            i = ((SListItem)cmbHordrJ9.SelectedItem).Value;
                            Robot.Hordr.JointSteps[i] |= 0x0100;
                            break;
                    }
                }
            }

            // Despite their names, allSet becomes true when any installed joint has text, and
            // anySet becomes true when any installed joint is empty. Both true means a partly
            // filled homeset, which is rejected with caption 3116.
            allSet = false;
            anySet = false;
            sets = new string[9] { txtHomeSetJ1.Text, txtHomeSetJ2.Text, txtHomeSetJ3.Text, txtHomeSetJ4.Text, txtHomeSetJ5.Text, txtHomeSetJ6.Text, txtHomeSetJ7.Text, txtHomeSetJ8.Text, txtHomeSetJ9.Text };

            for (i = 0; i < 9; i = i + 1)
            {
                if (Robot.Joints[i].Installed)
                {
                    if (!string.IsNullOrEmpty(sets[i]))
                    {
                        allSet = true;
                    }
                    else
                    {
                        anySet = true;
                    }
                }
            }

            if (allSet)
            {
                if (anySet)
                {
                    Utils.MsgBox(CCaptions.GetCaption(3116));
                    return false;
                }

                // Every installed joint must hold an integer. Homeset values of joints that are
                // not installed are kept as they were.
                for (i = 0; i < 9; i = i + 1)
                {
                    if (Robot.Joints[i].Installed)
                    {
                        int val;
                        if (!int.TryParse(sets[i], out val))
                        {
                            Utils.MsgBox(CCaptions.GetCaption(3083));
                            return false;
                        }

                        Robot.Homeset.Joints[i] = val;
                    }
                }
            }

            // When all installed fields are blank, Defined becomes false and the stored joint
            // values are not changed.
            Robot.Homeset.Defined = allSet;

            // The homeset is written before the step order. If it fails, Hordr is not written, and
            // the flag of the part that failed is cleared.
            ret = Robot.Homeset.Write();
            if (!ret)
            {
                Robot.Homeset.DataRcvdFromController = false;
                return ret;
            }
            
            ret = Robot.Hordr.Write();
            if (!ret)
            {
                Robot.Hordr.DataRcvdFromController = false;
                return ret;
            }

            // btnClear follows whether a homeset is now defined, as in RestoreHomeConfig.
            btnClear.Enabled = allSet;

            return ret;
        }

        private bool SaveInertia()
        {
            bool ret;
            CRobot.CInertia inertia;
            Color txtColor;
            float li;
            float ecc;

            // Both fields must be filled, otherwise caption 3116 is shown. Each must also parse as
            // a float, otherwise caption 3083 is shown before anything is written.
            if (!string.IsNullOrEmpty(txtLoadInertia.Text) && !string.IsNullOrEmpty(txtEccentricity.Text))
            {
                if (! float.TryParse(txtLoadInertia.Text, out li))
                {
                    Utils.MsgBox(CCaptions.GetCaption(3083));
                    return false;
                }

                if (! float.TryParse(txtEccentricity.Text, out ecc))
                {
                    Utils.MsgBox(CCaptions.GetCaption(3083));
                    return false;
                }

                inertia = Robot.Inertia;
                inertia.LoadInertia = li;
                inertia.Eccentricity = ecc;

                // Both boxes go back to the normal window text color before the write.
                txtColor = SystemColors.WindowText;

                txtLoadInertia.ForeColor = txtColor;
                txtEccentricity.ForeColor = txtColor;

                ret = Robot.Inertia.Write();

                if (ret)
                {
                    // m_loading is true while the boxes are rewritten with four-decimal values
                    // (0.5 shows as "0.5000"), and is then set to false rather than to its earlier
                    // value.
                    m_loading = true;
                    txtLoadInertia.Text = Robot.Inertia.LoadInertia.ToString("0.0000");
                    txtEccentricity.Text = Robot.Inertia.Eccentricity.ToString("0.0000");

                    m_loading = false;
                }
                else
                {
                    // A failed write clears the received flag and returns false, leaving the typed
                    // text in place.
                    Robot.Inertia.DataRcvdFromController = false;
                }

                return ret;
            }

            Utils.MsgBox(CCaptions.GetCaption(3116));
            return false;
        }
    }
}

/*
 * Runs the controller status viewer form. On load it lays out and sets up the controls, creates
 * the controller and I/O status objects, and fills the grids. After that, each tree selection goes
 * through UpdateTreePage, which turns the node name into a tab key, sets shared fields such as
 * m_currFileName, m_maintRobotNumber and m_maintJointNumber, calls the matching load method (files
 * are read from m_statusPath) and selects that tab. UpdateIOGrid refreshes the I/O grid whenever
 * tab index 2 is selected, the bit/byte/word options, the I/O combo or hex display change, or the
 * grid's scroll regions move or resize. m_loading keeps the I/O handlers from reloading while the
 * form is being set up.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using beldaNor;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;

#endregion

namespace beldaTo
{
    internal partial class frmViewStatus : Form
    {
        /// <summary>
        /// Fills the joint maintenance grid for robot m_maintRobotNumber and joint
        /// m_maintJointNumber, so callers set both numbers first. It opens HealthRBnew.bin in
        /// m_statusPath and reads five part kinds in the order 05, 02, 04, 06, 03. It adds one row
        /// for each kind whose Health value is present and not negative. Rows appear in that read
        /// order, so moving the blocks reorders the grid. If the file cannot be opened, the table
        /// is not touched and keeps the rows from the previous call.
        /// </summary>
        private void LoadMaintRobotJoint()
        {
            CWBCommon Common;
            float value;
            DataTable table;
            DataRow kind03Row;
            DataRow kind06Row;
            DataRow kind04Row;
            DataRow kind02Row;
            DataRow kind05Row;
            string kind05Key;
            string kind02Key;
            string kind04Key;
            string kind03Key;
            string kind06Key;
            int kind05Enabled;
            int kind02Enabled;
            int kind04Enabled;
            int kind06Enabled;
            int kind03Enabled;
            CRobot robot;
            float kind03Months;
            float kind06Months;
            float kind04Months;
            float kind02Months;
            float kind05Months;
            // One struct is reused for all five kinds. Every field a row reads is reassigned
            // before that row is built, so nothing carries over from one kind to the next.
            CController.SRobotHealthInfo healthInfo = new CController.SRobotHealthInfo();
            Common = new CWBCommon();
            robot = m_robots[m_maintRobotNumber];
            // The label is set before the file is opened, so it shows the selected robot and joint
            // even when no health data can be read.
            lblRobotJoint.Text = string.Format("Robot: {0}, {1}, Joint: {2}", m_maintRobotNumber, robot.Name, m_maintJointNumber);
            if (Common.EnvOpenFile(m_statusPath + @"\HealthRBnew.bin"))
            {
                // The grid's data source must already be a DataTable with the Part, Months
                // Remaining, Part Type, consumption Value and Health Status columns. Clearing it
                // first makes each call replace the rows rather than append to them.
                table = (DataTable)dgRobotJoint.DataSource;
                table.Rows.Clear();
                // Keys use two-digit numbers, e.g. robot 1, joint 3 gives
                // HEALTH/Robot_01/Joint_03/Kind_05/, and each value name is appended to that
                // prefix.
                kind05Key = string.Format("HEALTH/Robot_{0:00}/Joint_{1:00}/Kind_05/", m_maintRobotNumber, m_maintJointNumber);
                healthInfo.MonthsRemaining = Common.EnvGetValue(kind05Key + "HealthMonth", 0f);
                // A default of -1 marks a missing Health entry. Only values of 0 or more enable
                // the kind, so a stored negative value hides the row just as a missing one does.
                value = Common.EnvGetValue(kind05Key + "Health", -1f);
                if (value >= 0f)
                {
                    kind05Enabled = 1;
                }
                else
                {
                    kind05Enabled = 0;
                }
                healthInfo.Enabled = kind05Enabled != 0;
                // The consumption rate is the stored offset plus the health value, e.g. Health
                // 0.35 and HealthRateOffset 0.05 give 0.4. A missing offset counts as 0.
                healthInfo.ConsumptionRate = Common.EnvGetValue(kind05Key + "HealthRateOffset", 0f) + value;
                healthInfo.PartType = CController.SolneLinPartType.Gear;
                healthInfo.Status = CController.EHealthStatus.Reserved;
                if (healthInfo.Enabled)
                {
                    kind05Row = table.NewRow();
                    kind05Row["Part"] = CCaptions.GetCaption(4332);
                    kind05Months = healthInfo.MonthsRemaining;
                    // Months are stored as text with one decimal, e.g. 12.34 becomes 12.3. The
                    // part type is stored as its integer enum value.
                    kind05Row["Months Remaining"] = kind05Months.ToString("0.0");
                    kind05Row["Part Type"] = (int)healthInfo.PartType;
                    kind05Row["consumption Value"] = healthInfo.ConsumptionRate;
                    // Health Status is written as 1 for every added row, whatever the Status field
                    // above holds.
                    kind05Row["Health Status"] = 1;
                    table.Rows.Add(kind05Row);
                }
                // Same steps as Kind_05, for Kind_02 with its own caption and the TimingBelt part
                // type.
                kind02Key = string.Format("HEALTH/Robot_{0:00}/Joint_{1:00}/Kind_02/", m_maintRobotNumber, m_maintJointNumber);
                healthInfo.MonthsRemaining = Common.EnvGetValue(kind02Key + "HealthMonth", 0f);
                value = Common.EnvGetValue(kind02Key + "Health", -1f);
                if (value >= 0f)
                {
                    kind02Enabled = 1;
                }
                else
                {
                    kind02Enabled = 0;
                }
                healthInfo.Enabled = kind02Enabled != 0;
                healthInfo.ConsumptionRate = Common.EnvGetValue(kind02Key + "HealthRateOffset", 0f) + value;
                healthInfo.PartType = CController.SolneLinPartType.TimingBelt;
                healthInfo.Status = CController.EHealthStatus.Reserved;
                if (healthInfo.Enabled)
                {
                    kind02Row = table.NewRow();
                    kind02Row["Part"] = CCaptions.GetCaption(4333);
                    kind02Months = healthInfo.MonthsRemaining;
                    kind02Row["Months Remaining"] = kind02Months.ToString("0.0");
                    kind02Row["Part Type"] = (int)healthInfo.PartType;
                    kind02Row["consumption Value"] = healthInfo.ConsumptionRate;
                    kind02Row["Health Status"] = 1;
                    table.Rows.Add(kind02Row);
                }
                // Same steps for Kind_04 with the Motor part type.
                kind04Key = string.Format("HEALTH/Robot_{0:00}/Joint_{1:00}/Kind_04/", m_maintRobotNumber, m_maintJointNumber);
                healthInfo.MonthsRemaining = Common.EnvGetValue(kind04Key + "HealthMonth", 0f);
                value = Common.EnvGetValue(kind04Key + "Health", -1f);
                if (value >= 0f)
                {
                    kind04Enabled = 1;
                }
                else
                {
                    kind04Enabled = 0;
                }
                healthInfo.Enabled = kind04Enabled != 0;
                healthInfo.ConsumptionRate = Common.EnvGetValue(kind04Key + "HealthRateOffset", 0f) + value;
                healthInfo.PartType = CController.SolneLinPartType.Motor;
                healthInfo.Status = CController.EHealthStatus.Reserved;
                if (healthInfo.Enabled)
                {
                    kind04Row = table.NewRow();
                    kind04Row["Part"] = CCaptions.GetCaption(4334);
                    kind04Months = healthInfo.MonthsRemaining;
                    kind04Row["Months Remaining"] = kind04Months.ToString("0.0");
                    kind04Row["Part Type"] = (int)healthInfo.PartType;
                    kind04Row["consumption Value"] = healthInfo.ConsumptionRate;
                    kind04Row["Health Status"] = 1;
                    table.Rows.Add(kind04Row);
                }
                // Same steps for Kind_06 with the BallScrewSpline part type.
                kind06Key = string.Format("HEALTH/Robot_{0:00}/Joint_{1:00}/Kind_06/", m_maintRobotNumber, m_maintJointNumber);
                healthInfo.MonthsRemaining = Common.EnvGetValue(kind06Key + "HealthMonth", 0f);
                value = Common.EnvGetValue(kind06Key + "Health", -1f);
                if (value >= 0f)
                {
                    kind06Enabled = 1;
                }
                else
                {
                    kind06Enabled = 0;
                }
                healthInfo.Enabled = kind06Enabled != 0;
                healthInfo.ConsumptionRate = Common.EnvGetValue(kind06Key + "HealthRateOffset", 0f) + value;
                healthInfo.PartType = CController.SolneLinPartType.BallScrewSpline;
                healthInfo.Status = CController.EHealthStatus.Reserved;
                if (healthInfo.Enabled)
                {
                    kind06Row = table.NewRow();
                    kind06Row["Part"] = CCaptions.GetCaption(4335);
                    kind06Months = healthInfo.MonthsRemaining;
                    kind06Row["Months Remaining"] = kind06Months.ToString("0.0");
                    kind06Row["Part Type"] = (int)healthInfo.PartType;
                    kind06Row["consumption Value"] = healthInfo.ConsumptionRate;
                    kind06Row["Health Status"] = 1;
                    table.Rows.Add(kind06Row);
                }
                // Kind_03 uses the same BallScrewSpline part type as Kind_06, so only the caption
                // tells the two rows apart.
                kind03Key = string.Format("HEALTH/Robot_{0:00}/Joint_{1:00}/Kind_03/", m_maintRobotNumber, m_maintJointNumber);
                healthInfo.MonthsRemaining = Common.EnvGetValue(kind03Key + "HealthMonth", 0f);
                value = Common.EnvGetValue(kind03Key + "Health", -1f);
                if (value >= 0f)
                {
                    kind03Enabled = 1;
                }
                else
                {
                    kind03Enabled = 0;
                }
                healthInfo.Enabled = kind03Enabled != 0;
                healthInfo.ConsumptionRate = Common.EnvGetValue(kind03Key + "HealthRateOffset", 0f) + value;
                healthInfo.PartType = CController.SolneLinPartType.BallScrewSpline;
                healthInfo.Status = CController.EHealthStatus.Reserved;
                if (healthInfo.Enabled)
                {
                    kind03Row = table.NewRow();
                    kind03Row["Part"] = CCaptions.GetCaption(3951);
                    kind03Months = healthInfo.MonthsRemaining;
                    kind03Row["Months Remaining"] = kind03Months.ToString("0.0");
                    kind03Row["Part Type"] = (int)healthInfo.PartType;
                    kind03Row["consumption Value"] = healthInfo.ConsumptionRate;
                    kind03Row["Health Status"] = 1;
                    table.Rows.Add(kind03Row);
                }
                // The file is closed only on the path where it was opened.
                Common.EnvCloseFile();
            }
            // Clearing the active row drops any selection, including when the file could not be
            // opened.
            dgRobotJoint.ActiveRow = null;
        }

        /// <summary>
        /// Shows the point file named by m_currFileName from m_statusPath in the point grid. The
        /// grid is cleared when the name is empty or the file does not exist. The group box title
        /// is built from caption 2975 with the file name, or with caption 1098 when nothing was
        /// loaded.
        /// </summary>
        private void LoadPointFile()
        {
            string txt;
            bool fileLoaded = false;

            if(!string.IsNullOrEmpty(m_currFileName))
            {
                string filePath = m_statusPath + @"\" + m_currFileName;
                dgPoints.DisplayMode = ecPointEditor.EDisplayModes.All;
                if(ecCore.FileExists(filePath))
                {
                    // UpdateDisplay follows the load so the grid shows the new points. fileLoaded
                    // is set only on this path, so every other outcome clears the grid below.
                    dgPoints.LoadFile(filePath);
                    dgPoints.UpdateDisplay();
                    fileLoaded = true;
                }
            }
            if(fileLoaded)
            {
                txt = m_currFileName;
            }
            else
            {
                dgPoints.ClearAll();
                txt = CCaptions.GetCaption(1098);
            }
            gboxPointFile.Text = string.Format(CCaptions.GetCaption(2975), txt);
        }

        /// <summary>
        /// Refreshes the Status cells of the I/O grid from a new CIOStatus built on m_controller
        /// and filled through CopyStatus from m_ioStatus. Only the rows shown in each row scroll
        /// region are touched, so scrolling, resizing and tab changes call this again to fill rows
        /// that come into view. The table row and the grid row are taken by the same index, so
        /// m_ioDataTable and dgIO rows must stay in the same order.
        /// </summary>
        private void UpdateIOGrid()
        {
            CIOStatus status;
            int index;
            DataRow row;
            int ioSize = 0;
            status = new CIOStatus(m_controller);
            UltraGridRow gridRow;
            int regionIndex;
            int rowIndex;
            int bit;
            string byteFormat;
            string wordFormat;

            // Byte and word values use the standard numeric format strings: X gives uppercase hex
            // and 0 gives plain decimal, e.g. 255 shows as FF or as 255.
            if(chkHexValues.Checked)
            {
                var hexFormat = "X"; byteFormat = hexFormat; wordFormat = hexFormat;
            }
            else
            {
                var decimalFormat = "0"; byteFormat = decimalFormat; wordFormat = decimalFormat;
            }
            // ioSize 0, 1 and 2 select bits, bytes and words. If no option is checked it stays 0
            // and bits are shown.
            if(optBits.Checked)
            {
                ioSize = 0;
            }
            else if(optBytes.Checked)
            {
                ioSize = 1;
            }
            else if(optWords.Checked)
            {
                ioSize = 2;
            }
            status.UpdateIOSizes(0, 0);
            status.CopyStatus(m_ioStatus);

            // In word mode on combo entry 0, input bits 24–25, 56–57, 280–281 and 312–313 are set
            // to 0 in this local status object before any input word is read from it.
            if(ioSize == 2 && cmbIO.SelectedIndex == 0)
            {
                bit = 0x18;
                do
                {
                    status.set_InputBits(bit, 0);
                    bit++;
                }
                while(bit <= 0x19);
                bit = 0x38;
                do
                {
                    status.set_InputBits(bit, 0);
                    bit++;
                }
                while(bit <= 0x39);
                bit = 280;
                do
                {
                    status.set_InputBits(bit, 0);
                    bit++;
                }
                while(bit <= 0x119);
                bit = 0x138;
                do
                {
                    status.set_InputBits(bit, 0);
                    bit++;
                }
                while(bit <= 313);
            }
            // BeginUpdate holds grid painting while many cells change. The finally block makes
            // sure EndUpdate runs even if a read throws, so painting always resumes.
            dgIO.BeginUpdate();
            try
            {
                regionIndex = 0;
                // Each scroll region covers rows from FirstRow.Index up to but not including
                // FirstRow.Index plus its visible count, e.g. first row 40 with 20 visible rows
                // refreshes rows 40 to 59.
                while (regionIndex < dgIO.DisplayLayout.RowScrollRegions.Count)
                {
                    int firstRow = dgIO.DisplayLayout.RowScrollRegions[regionIndex].FirstRow.Index;
                    int visibleCount = dgIO.DisplayLayout.RowScrollRegions[regionIndex].VisibleRows.Count;
                    for (rowIndex = firstRow; rowIndex < (visibleCount + firstRow); rowIndex++)
                    {
                        row = m_ioDataTable.Rows[rowIndex];
                        gridRow = dgIO.Rows[rowIndex];
                        // The Index column holds the I/O number of this row, and every status
                        // lookup below uses it.
                        index = (int)row["Index"];
                        // Combo index 0 reads inputs, 1 outputs and 2 memory, the order in which
                        // the three captions are added on load.
                        switch (cmbIO.SelectedIndex)
                        {
                            case 0:
                                switch (ioSize)
                                {
                                    case 0:
                                        // In bit mode only changed bits are redrawn. The icon is
                                        // image 1 for 0 and image 0 for any other value. The new
                                        // value goes into the Value column so the next refresh can
                                        // compare against it.
                                        if ((int)status.get_InputBits(index) != (int)row["Value"])
                                        {
                                            if (status.get_InputBits(index) == 0)
                                            {
                                                gridRow.Cells["Status"].Appearance.Image = imgList.Images[1];
                                            }
                                            else
                                            {
                                                gridRow.Cells["Status"].Appearance.Image = imgList.Images[0];
                                            }
                                            row["Value"] = status.get_InputBits(index);
                                        }
                                        break;

                                    case 1:
                                        {
                                            int inputBytes = status.get_InputBytes(index);
                                            // Byte and word modes write formatted text into the
                                            // Status column and remove any icon left over from bit
                                            // mode.
                                            row["Status"] = inputBytes.ToString(byteFormat);
                                            gridRow.Cells["Status"].Appearance.Image = null;
                                            break;
                                        }
                                    case 2:
                                        {
                                            int inputWords = status.get_InputWords(index);
                                            row["Status"] = inputWords.ToString(wordFormat);
                                            gridRow.Cells["Status"].Appearance.Image = null;
                                            break;
                                        }
                                }
                                break;

                            case 1:
                                switch (ioSize)
                                {
                                    case 0:
                                        if ((int)status.get_OutputBits(index) != (int)row["Value"])
                                        {
                                            if (status.get_OutputBits(index) == 0)
                                            {
                                                gridRow.Cells["Status"].Appearance.Image = imgList.Images[1];
                                            }
                                            else
                                            {
                                                gridRow.Cells["Status"].Appearance.Image = imgList.Images[0];
                                            }
                                            row["Value"] = status.get_OutputBits(index);
                                        }
                                        break;

                                    case 1:
                                        {
                                            int outputBytes = status.get_OutputBytes(index);
                                            row["Status"] = outputBytes.ToString(byteFormat);
                                            gridRow.Cells["Status"].Appearance.Image = null;
                                            break;
                                        }
                                    case 2:
                                        {
                                            int outputWords = status.get_OutputWords(index);
                                            row["Status"] = outputWords.ToString(wordFormat);
                                            gridRow.Cells["Status"].Appearance.Image = null;
                                            break;
                                        }
                                }
                                break;

                            case 2:
                                switch (ioSize)
                                {
                                    case 0:
                                        if ((int)status.get_MemBits(index) != (int)row["Value"])
                                        {
                                            if (status.get_MemBits(index) == 0)
                                            {
                                                gridRow.Cells["Status"].Appearance.Image = imgList.Images[1];
                                            }
                                            else
                                            {
                                                gridRow.Cells["Status"].Appearance.Image = imgList.Images[0];
                                            }
                                            row["Value"] = status.get_MemBits(index);
                                        }
                                        break;

                                    case 1:
                                        {
                                            int memBytes = status.get_MemBytes(index);
                                            row["Status"] = memBytes.ToString(byteFormat);
                                            gridRow.Cells["Status"].Appearance.Image = null;
                                            break;
                                        }
                                    case 2:
                                        {
                                            // Memory words are read through the status object's
                                            // indexer instead of a get method.
                                            int memWords = status[index];
                                            row["Status"] = memWords.ToString(wordFormat);
                                            gridRow.Cells["Status"].Appearance.Image = null;
                                            break;
                                        }
                                }
                                break;
                        }
                    }
                    regionIndex++;
                }
            }
            finally
            {
                dgIO.EndUpdate();
            }
        }

        /// <summary>
        /// Turns a selected tree node into a tab key, sets the shared fields the matching load
        /// method reads, calls that method, and then selects the tab with that key. Node names that
        /// no branch rewrites are used as tab keys unchanged. The branches are tested in order, and
        /// exact names come before the prefix tests that would also match them. For example,
        /// MaintRobots is caught before the MaintRobot prefix, whose parse of the text after ten
        /// characters would fail on s.
        /// </summary>
        private void UpdateTreePage(TreeNode node)
        {
            string key;
            int forceIndex;
            int robotIndex;
            int length;
            string prefix;
            string filename = null;
            string nodeText;
            string prompt;
            string password = null;

            key = node.Name;
            length = key.Length;
            if (key == "IO")
            {
                key = "IOInstalled";
            }
            else if (key == "ProgramFiles")
            {
                // Program and include root nodes show an empty source page rather than a file.
                key = "SourceFile";
                txtEdit.DeleteAllLines();
            }
            else if (key == "IncludeFiles")
            {
                key = "SourceFile";
                txtEdit.DeleteAllLines();
            }
            else if ((length > 10) && (key.Substring(0, 11) == "RobotPoints"))
            {
                m_currFileName = "";
                if (key == "RobotPoints")
                {
                    robotIndex = 0;
                    // For the parent node, robot children without files are skipped, and the first
                    // file of the first robot that has one is used.
                    while (robotIndex < node.Nodes.Count && node.Nodes[robotIndex].Nodes.Count <= 0)
                    {
                        robotIndex++;
                    }
                    if (robotIndex < node.Nodes.Count)
                    {
                        m_currFileName = node.Nodes[robotIndex].Nodes[0].Text;
                    }
                }
                else if (node.Nodes.Count > 0)
                {
                    m_currFileName = node.Nodes[0].Text;
                }
                key = "PointFile";
                LoadPointFile();
            }
            else if (key == "CommonPoints")
            {
                // CommonPoints loads its first child file, or an empty grid when it has no
                // children.
                key = "PointFile";
                if (node.Nodes.Count > 0)
                {
                    m_currFileName = node.Nodes[0].Text;
                }
                else
                {
                    m_currFileName = "";
                }
                LoadPointFile();
            }
            else if ((length > 10) && (key.Substring(0, 10) == "ForceRobot"))
            {
                key = "ForceFile";
                m_currFileName = node.Nodes[0].Text;
                LoadForceFile();
            }
            else if (key == "Force")
            {
                key = "ForceFile";
                m_currFileName = "";
                forceIndex = 0;
                // Same search as for RobotPoints: the first child that has children of its own
                // supplies the file name.
                while (forceIndex < node.Nodes.Count && node.Nodes[forceIndex].Nodes.Count <= 0)
                {
                    forceIndex++;
                }
                if (forceIndex < node.Nodes.Count)
                {
                    m_currFileName = node.Nodes[forceIndex].Nodes[0].Text;
                }
                LoadForceFile();
            }
            else if (key == "CommonForce")
            {
                // CommonForce uses its first child as the file, or an empty name when there is
                // none.
                key = "ForceFile";
                if (node.Nodes.Count > 0)
                {
                    m_currFileName = node.Nodes[0].Text;
                }
                else
                {
                    m_currFileName = "";
                }
                LoadForceFile();
            }
            else if (key == "Maintenance")
            {
                // The Maintenance root and both controller node names end on the general
                // controller page.
                key = "MaintControllerGeneral";
                LoadMaintController();
            }
            else if ((key == "MaintController") || (key == "MaintControllerGeneral"))
            {
                key = "MaintControllerGeneral";
                LoadMaintController();
            }
            else if (key == "MaintRobots")
            {
                // The robot number is the text after the first ten characters of the first child's
                // name, e.g. a child named MaintRobot2 gives 2.
                m_maintRobotNumber = int.Parse(node.Nodes[0].Name.Substring(10));
                // Controllers of type TorVT open the joint page at joint 1. Every other type opens
                // the general robot page.
                if (m_controller.ControllerType != CController.EControllerType.TorVT)
                {
                    key = "MaintRobotGeneral";
                    LoadMaintRobotGeneral();
                }
                else
                {
                    key = "MaintRobotJoint";
                    m_maintJointNumber = 1;
                    LoadMaintRobotJoint();
                }
            }
            else if (key == "MaintRobotGeneral")
            {
                // The robot number is read from the parent node's name in the same way.
                m_maintRobotNumber = int.Parse(node.Parent.Name.Substring(10));
                LoadMaintRobotGeneral();
            }
            else if ((length > 10) && (key.Substring(0, 10) == "MaintJoint"))
            {
                // A joint node under its robot, e.g. MaintJoint3 under MaintRobot2, sets robot 2
                // and joint 3 before loading.
                m_maintRobotNumber = int.Parse(node.Parent.Name.Substring(10));
                m_maintJointNumber = int.Parse(key.Substring(10));
                key = "MaintRobotJoint";
                LoadMaintRobotJoint();
            }
            else if ((length > 10) && (key.Substring(0, 10) == "MaintRobot"))
            {
                m_maintRobotNumber = int.Parse(key.Substring(10));
                if (m_controller.ControllerType != CController.EControllerType.TorVT)
                {
                    key = "MaintRobotGeneral";
                    LoadMaintRobotGeneral();
                }
                else
                {
                    key = "MaintRobotJoint";
                    m_maintJointNumber = 1;
                    LoadMaintRobotJoint();
                }
            }
            else if ((length > 5) && (key.Substring(0, 5) == "Robot"))
            {
                // Robots selects robot 1, and a name such as Robot4 selects robot 4. RobotPoints
                // was handled above, so it never reaches this parse.
                if (key == "Robots")
                {
                    m_currRobot = 1;
                }
                else
                {
                    m_currRobot = int.Parse(key.Substring(5));
                }
                key = "Robot";
                LoadRobotGrid(null);
            }
            else if (key == "ForceSensorIF")
            {
                // The plain ForceSensorIF node always opens port 1.
                LoadForceSensorIFPort(1);
                key = "ForceSensorIFPort";
            }
            else if ((key.Length > 0x11) && key.Substring(0, 0x11) == "ForceSensorIFPort")
            {
                // 0x11 is 17, the length of ForceSensorIFPort, so ForceSensorIFPort2 loads port 2.
                LoadForceSensorIFPort(int.Parse(key.Substring(0x11)));
                key = "ForceSensorIFPort";
            }
            else if (length > 3)
            {
                // Remaining names are told apart by their first three characters: prg and inc open
                // a source file, pts a point file and frc a force file, each named by the node
                // text.
                prefix = key.Substring(0, 3);
                if ((prefix == "prg") || (prefix == "inc"))
                {
                    key = "SourceFile";
                    nodeText = node.Text;
                    m_currFileName = nodeText;
                    // The path is the status folder plus the node text. m_currFileName also feeds
                    // the syntax check in txtEdit_FormatLine.
                    filename = m_statusPath + @"\" + nodeText;
                    if (ecCore.FileExists(filename))
                    {
                        // An encrypted file loads only after a password is entered and confirmed.
                        // The editor is emptied first, so cancelling the prompt leaves it blank.
                        if (new CWBCommon().IsFileEncrypted(filename))
                        {
                            txtEdit.DeleteAllLines();
                            prompt = string.Format(CCaptions.GetCaption(0xe15), m_currFileName);
                            if (frmGetPassword.GetPassword(CCaptions.GetCaption(0xe13), prompt, ref password) == DialogResult.OK)
                            {
                                // When EncryptLoad returns the code checked here, a warning
                                // message box with caption 0x3a8 is shown.
                                if (txtEdit.EncryptLoad(filename, password) == 0x29cc)
                                {
                                    Utils.MsgBox(CCaptions.GetCaption(0x3a8), MessageBoxIcon.Exclamation);
                                }
                            }
                        }
                        else
                        {
                            txtEdit.Load(ref filename);
                        }
                    }
                    else
                    {
                        // A missing source file empties the editor instead of leaving the previous
                        // file's text on screen.
                        txtEdit.DeleteAllLines();
                    }
                }
                else if (prefix == "pts")
                {
                    key = "PointFile";
                    m_currFileName = node.Text;
                    LoadPointFile();
                }
                else if (prefix == "frc")
                {
                    key = "ForceFile";
                    m_currFileName = node.Text;
                    LoadForceFile();
                }
            }
            // Each branch that loads a page also sets key, so the tab switches only after that
            // page's data is in place.
            tabStatus.SelectedTab = tabStatus.Tabs[key];
        }

        /// <summary>
        /// Prepares the form in a fixed order. It sets the loading flag, applies captions and
        /// per-language layout offsets, sets up the read-only editor and point grid, creates the
        /// controller, I/O status and remote tables, selects the local time zone and initializes
        /// every grid. Only then does it clear the flag and load the data. m_loading stays true
        /// while optBits and cmbIO are set, so their change handlers skip reloading the I/O grid
        /// during setup.
        /// </summary>
        private void frmViewStatus_Load(object sender, EventArgs e)
        {
            m_loading = true;
            Utils.SetCursor(Cursors.WaitCursor);
            CCaptions.LoadCaptions(Controls);
            Text = CCaptions.GetCaption(0xb85);
            // LangID 1 to 5 map to cases 0 to 4. Each case moves or resizes controls for that
            // language, and any other LangID keeps the designer layout.
            switch ((ecCore.LangID - 1))
            {
                case 0:
                    treeStatus.Width += 10;
                    tabStatus.Left += 10;
                    Width += 10;
                    txtStatusFolder.Left = 110;
                    btnStatusFolder.Left = 0x182;
                    lblStatusDateLabel.Left = 420;
                    lblStatusDate.Left = 0x1f2;
                    Size gridSize = new Size(0x20c, 300);
                    dgGeneral.Size = gridSize;
                    gridSize = new Size(0x20c, 300);
                    dgRobot.Size = gridSize;
                    gridSize = new Size(0x20c, 300);
                    dgTasks.Size = gridSize;
                    dgRemoteIn.Height = 0xc4;
                    dgRemoteOut.Height = 0xc4;
                    lblFbusSlaveType.Left = 0x110;
                    lblFbusSlaveID.Left = 0x110;
                    lblFSSerialLabel.Left = 110;
                    lblFSName.Left = 110;
                    lblFSRobotLabel.Left = 110;
                    lblFSEnabledLabel.Left = 110;
                    lblFSDescription.Left = 110;
                    lblFSSerial.Left = 0xd0;
                    txtFSName.Left = 0xd0;
                    lblFSRobot.Left = 0xd0;
                    lblFSEnabled.Left = 0xd0;
                    lblFSEnabled.Width += 8;
                    txtFSDescription.Left = 0xd0;
                    break;

                case 1:
                    txtStatusFolder.Left += 12;
                    btnStatusFolder.Left += 12;
                    lblStatusDateLabel.Left += 12;
                    lblFSName.Left -= 8;
                    lblFSSerialLabel.Left -= 8;
                    lblFSRobotLabel.Left -= 8;
                    lblFSEnabledLabel.Left -= 8;
                    lblFSDescription.Left -= 8;
                    break;

                case 2:
                    lblFbusSlaveType.Left = 0x140;
                    lblFbusSlaveID.Left = 0x140;
                    break;

                case 3:
                    txtStatusFolder.Left = 0x60;
                    btnStatusFolder.Left = 360;
                    lblStatusDateLabel.Left = 0x18e;
                    lblStatusDate.Left = 0x1e6;
                    break;

                case 4:
                    txtStatusFolder.Left = 0x60;
                    btnStatusFolder.Left = 360;
                    lblStatusDateLabel.Left = 0x18e;
                    lblStatusDate.Left = 0x1e6;
                    lblFSSerialLabel.Left = 0x74;
                    lblFSName.Left = 0x74;
                    lblFSRobotLabel.Left = 0x74;
                    lblFSEnabledLabel.Left = 0x74;
                    lblFSDescription.Left = 0x74;
                    break;
            }
            m_robots = new CRobots();
            txtEdit.MarginIndicator = false;
            txtEdit.UndoEnabled = false;
            txtEdit.DoubleClickSelects = false;
            // The editor is view-only (read-only, no undo, no double-click selection) but follows
            // the user's editor preferences for indentation, separators, tabs and font.
            txtEdit.ReadOnly = true;
            txtEdit.AutoIndent = AppMain.Preferences.Editor.AutoIndent;
            txtEdit.FunctionSeparators = AppMain.Preferences.Editor.FunctionSeparators;
            txtEdit.TabSize = (short)AppMain.Preferences.Editor.TabStops;
            txtEdit.FontName = AppMain.Preferences.Editor.Font.Name;
            txtEdit.FontSize = (int)AppMain.Preferences.Editor.Font.Size;
            txtEdit.FontBold = AppMain.Preferences.Editor.Font.Bold;
            // Only LangID 1 gets a different editor character set.
            if (ecCore.LangID == 1)
            {
                txtEdit.FontCharSet = 0x80;
            }
            dgPoints.ReadOnly = true;
            dgPoints.NumberCaption = CCaptions.GetCaption(0x21f);
            // The controller is created and given AppMain before the I/O status object, which is
            // built on it.
            m_controller = new CController();
            m_controller.AppMain = AppMain;
            m_controller.InitRemoteSignals();
            m_ioStatus = new CIOStatus(m_controller);
            m_historyArray = null;
            m_remoteInDataTable = new DataTable("TableRemoteIn");
            m_remoteOutDataTable = new DataTable("TableRemoteOut");
            dgRemoteIn.DataSource = m_remoteInDataTable;
            dgRemoteOut.DataSource = m_remoteOutDataTable;
            ReadOnlyCollection<TimeZoneInfo> systemTimeZones = TimeZoneInfo.GetSystemTimeZones();
            cmbTimeZone.DataSource = systemTimeZones;
            int index = 0;
            // Searches the system time zone list for the local zone. If it is not found, the combo
            // keeps its default selection.
            while (index < cmbTimeZone.Items.Count && !((TimeZoneInfo)cmbTimeZone.Items[index]).Equals(TimeZoneInfo.Local))
            {
                index++;
            }
            if (index < cmbTimeZone.Items.Count)
            {
                cmbTimeZone.SelectedIndex = index;
            }
            // The force editor is read-only, bound to AppMain's force data, and then initialized.
            m_ctlForceEditor.ReadOnly = true;
            m_ctlForceEditor.Force = AppMain.ForceGuide.Force;
            m_ctlForceEditor.Initialize();
            Utils.MyPerformScaling(this);
            AppMain.CenterOnMainForm(this);
            // The size after scaling and centering becomes the minimum, so the form can be
            // enlarged but not shrunk below its initial size.
            Size formSize = Size;
            MinimumSize = formSize;
            InitTree();
            InitGeneralGrid();
            InitHistoryGrid();
            InitIOStatusGrid();
            InitRemoteGrid(dgRemoteIn);
            InitRemoteGrid(dgRemoteOut);
            InitRobotGrid();
            InitTaskGrid();
            InitMaintGrid(dgController);
            InitMaintGrid(dgRobotGeneral);
            InitMaintGrid(dgRobotJoint);
            // Entry order matters because the I/O handlers switch on the selected index.
            cmbIO.Items.Add(CCaptions.GetCaption(0xb8e));
            cmbIO.Items.Add(CCaptions.GetCaption(0xb8f));
            cmbIO.Items.Add(CCaptions.GetCaption(0xb90));
            optBits.Checked = true;
            m_projectFile = "";
            m_project = null;
            cmbIO.SelectedIndex = 0;
            m_loading = false;
            // The resize handler is run once by hand, after the loading flag is cleared, so its
            // layout logic applies to the initial size before the point grid is built and the data
            // loaded.
            frmViewStatus_Resize(this, null);
            beldaNor.Utils.MyDoEvents();
            frmRobotManager.CreatePointGrid(dgPoints);
            UpdateData();
        }
        private void frmViewStatus_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Cancelling the event stops Windows Forms from entering its help-cursor mode, and the
            // form's own help page is shown instead.
            e.Cancel = true;
            AppMain.ShowHelp(EHelpID.ViewControllerStatus);
        }

        private void frmViewStatus_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppMain.ShowHelp(EHelpID.ViewControllerStatus);
        }

        private void treeStatus_AfterSelect(object sender, TreeViewEventArgs e)
        {
            UpdateTreePage(e.Node);
        }

        private void btnStatusFolder_Click(object sender, EventArgs e)
        {
            string path;
            string name;
            path = null;
            name = null;
            // GetStatusFolder returns the chosen folder path and display name. On cancel nothing
            // changes; otherwise later file loads use the new path and all data is reloaded.
            if (GetStatusFolder(CCaptions.GetCaption(0xb86), ref path, ref name))
            {
                m_statusPath = path;
                txtStatusFolder.Text = name;
                UpdateData();
            }
        }

        private void optIO_CheckedChanged(object sender, EventArgs e)
        {
            // When one option replaces another, both buttons raise CheckedChanged. Acting only on
            // the checked one reloads once per change, and never during form load.
            ecRadioButton button = (ecRadioButton)sender;
            if(!m_loading && button.Checked)
            {
                LoadIOStatusGrid();
                UpdateIOGrid();
            }
        }

        private void cmbIO_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new I/O kind needs new rows before values are filled in, so the grid is rebuilt
            // and then refreshed.
            if(!m_loading)
            {
                LoadIOStatusGrid();
                UpdateIOGrid();
            }
        }

        private void dgHistory_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // SortMulti lets the user sort the history grid by several columns through header
            // clicks.
            e.Layout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
        }

        private void treeStatus_AfterCollapse(object sender, TreeViewEventArgs e)
        {
        }

        private void treeStatus_AfterExpand(object sender, TreeViewEventArgs e)
        {
        }

        private void txtEdit_FormatLine(object sender, AxProgEdit70._DProgeditEvents_FormatLineEvent e)
        {
            // Each line the editor formats goes to SpelParser's syntax check with the current file
            // name and line number. Both text arguments are passed by reference so the parser can
            // replace them.
            AppMain.Parser.SpelParser.CheckSyntax(e.lineText, m_currFileName, e.lineNumber, ref e.lineText, ref e.fLineText);
        }

        private void tabStatus_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            // Only selecting the tab at index 2 refreshes the I/O grid, so moving that tab changes
            // which page triggers the refresh.
            if ( e.Tab.Index == 2 )
            {
                UpdateIOGrid();
            }
        }

        private void dgIO_AfterRowRegionScroll(object sender, RowScrollRegionEventArgs e)
        {
            // UpdateIOGrid touches only visible rows, so scrolling must refresh the rows that just
            // came into view.
            UpdateIOGrid();
        }

        private void dgIO_AfterRowRegionSize(object sender, RowScrollRegionEventArgs e)
        {
            // Resizing a scroll region can expose more rows, which need the same refresh.
            UpdateIOGrid();
        }

        private void chkHexValues_CheckedChanged(object sender, EventArgs e)
        {
            // Switching hex display reformats byte and word values. In bit mode the format is
            // unused, so nothing visible changes.
            UpdateIOGrid();
        }
    }
}

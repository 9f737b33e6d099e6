using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo
{
    internal partial class frmViewStatus : System.Windows.Forms.Form
    {
        // A status (backup) folder, as the controller writes it, holds CurrentStatus.txt, the
        // error history ErrorHist.csv (see frmSystemHistory.ReadHistoryFile), the program (*.prg,
        // *.inc), point (*.pts) and force (*.frc) files of the project, and HealthRBnew.bin when
        // the controller keeps maintenance data. CurrentStatus.txt is an Env file with these keys:
        //   Status/Date                                   when the status was taken
        //   General/Count, General/Item<i>/Name, /Value, /Level
        //                                                 rows of the general page, i from 1;
        //                                                 Level 1 marks a parent row, 2 a child row
        //   Robots/Count, Robot<n>/Name, Robot<n>/Joints  the robots, n from 1
        //   Robot<n>/Count, Robot<n>/Item<i>/Name, /Value, /Level
        //                                                 rows of robot n's page
        //   Task<t>/Name, /Status, /Type, /Line, /Function, /Program, /Start
        //                                                 tasks 1 to 59; a task without a name
        //                                                 was not running
        //   IO/Input<w>, IO/Output<w>, IO/Memory<w>       the I/O words, w from 0; missing words
        //                                                 were 0
        // The I/O configuration, remote signals and force sensor ports are read by the controller
        // object from the same folder (CController.LoadStatus).
        private const string STATUS_FILE = "CurrentStatus.txt";

        /// <summary>
        /// Releases the designer's components when the window is disposed.
        /// </summary>
        private void NormalClose()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        private CWBCommon OpenStatusFile()
        {
            CWBCommon status = new CWBCommon();
            if (string.IsNullOrEmpty(m_statusPath) || !status.EnvOpenFile(m_statusPath + @"\" + STATUS_FILE))
            {
                return null;
            }
            return status;
        }

        private static string GetStatusString(CWBCommon status, string key)
        {
            string value = null;
            status.EnvGetValue(key, "", ref value);
            return value;
        }

        /// <summary>
        /// Builds the fixed part of the tree; UpdateData adds the robots and the files of the status
        /// folder.
        /// </summary>
        private void InitTree()
        {
            IMGINDEX_FOLDEROPEN = 2;
            IMGINDEX_FOLDERCLOSED = 3;
            IMGINDEX_PROGRAM = 4;
            IMGINDEX_POINTS = 5;
            IMGINDEX_DEFPOINTS = 6;
            IMGINDEX_FORCE = 7;

            treeStatus.ImageList = imgList;
            treeStatus.BeginUpdate();
            treeStatus.Nodes.Clear();
            AddTreeNode(treeStatus.Nodes, "General", CCaptions.GetCaption(2966), IMGINDEX_DEFPOINTS);
            TreeNode io = AddTreeNode(treeStatus.Nodes, "IO", "I/O", IMGINDEX_FOLDERCLOSED);
            AddTreeNode(io.Nodes, "IOInstalled", CCaptions.GetCaption(2967), IMGINDEX_DEFPOINTS);
            AddTreeNode(io.Nodes, "IOStatus", CCaptions.GetCaption(2968), IMGINDEX_DEFPOINTS);
            AddTreeNode(io.Nodes, "IORemote", CCaptions.GetCaption(2969), IMGINDEX_DEFPOINTS);
            AddTreeNode(io.Nodes, "AnalogIO", CCaptions.GetCaption(5037), IMGINDEX_DEFPOINTS);
            AddTreeNode(treeStatus.Nodes, "Tasks", CCaptions.GetCaption(2970), IMGINDEX_DEFPOINTS);
            AddTreeNode(treeStatus.Nodes, "Robots", "Robots", IMGINDEX_FOLDERCLOSED);
            AddTreeNode(treeStatus.Nodes, "History", CCaptions.GetCaption(2972), IMGINDEX_DEFPOINTS);
            AddTreeNode(treeStatus.Nodes, "ProgramFiles", "Program Files", IMGINDEX_FOLDERCLOSED);
            AddTreeNode(treeStatus.Nodes, "IncludeFiles", "Include Files", IMGINDEX_FOLDERCLOSED);
            AddTreeNode(treeStatus.Nodes, "CommonPoints", "Points", IMGINDEX_FOLDERCLOSED);
            AddTreeNode(treeStatus.Nodes, "CommonForce", "Force", IMGINDEX_FOLDERCLOSED);
            treeStatus.EndUpdate();
        }

        private static TreeNode AddTreeNode(TreeNodeCollection nodes, string key, string text, int imageIndex)
        {
            TreeNode node = nodes.Add(key, text, imageIndex, imageIndex);
            return node;
        }

        /// <summary>
        /// Loads the status folder: the controller settings, the summary file, the file lists of
        /// the tree and every page.
        /// </summary>
        private void UpdateData()
        {
            if (string.IsNullOrEmpty(m_statusPath))
            {
                Utils.SetCursor(Cursors.Default);
                return;
            }
            Utils.SetCursor(Cursors.WaitCursor);
            m_loading = true;
            m_controller.LoadStatus(m_statusPath);
            txtStatusFolder.Text = StatusName;
            m_robotCount = 0;
            m_ioStatus.UpdateIOSizes();

            CWBCommon status = OpenStatusFile();
            if (status != null)
            {
                lblStatusDate.Text = GetStatusString(status, "Status/Date");
                m_robotCount = status.EnvGetValue("Robots/Count", 0);
                for (int w = 0; w < m_ioStatus.NumOfInputWords; w++)
                {
                    m_ioStatus.set_InputWords(w, status.EnvGetValue("IO/Input" + w, 0));
                }
                for (int w = 0; w < m_ioStatus.NumOfOutputWords; w++)
                {
                    m_ioStatus.set_OutputWords(w, status.EnvGetValue("IO/Output" + w, 0));
                }
                for (int w = 0; w < CIOStatus.NUM_MEM_WORDS; w++)
                {
                    m_ioStatus[w] = status.EnvGetValue("IO/Memory" + w, 0);
                }
            }
            else
            {
                lblStatusDate.Text = "";
            }

            FillTree(status);
            LoadGeneralGrid(status);
            LoadTaskGrid(status);
            LoadRemoteGrid(m_remoteInDataTable, m_controller.RemoteInputs);
            LoadRemoteGrid(m_remoteOutDataTable, m_controller.RemoteOutputs);
            if (status != null)
            {
                status.EnvCloseFile();
            }
            m_currRobot = 1;
            LoadRobotGrid(null);
            m_loading = false;

            LoadHistoryGrid();
            LoadInstalledIOGrid();
            LoadIOStatusGrid();
            UpdateIOGrid();
            InitAnalogIOGrid();
            m_currFileName = "";
            LoadPointFile();
            LoadForceFile();
            txtEdit.DeleteAllLines();

            treeStatus.SelectedNode = treeStatus.Nodes["General"];
            tabStatus.SelectedTab = tabStatus.Tabs["General"];
            Utils.SetCursor(Cursors.Default);
        }

        /// <summary>
        /// Adds the robots, the program, include, point and force files of the status folder, and
        /// the maintenance and force sensor pages when the status holds them.
        /// </summary>
        private void FillTree(CWBCommon status)
        {
            treeStatus.BeginUpdate();
            TreeNode robots = treeStatus.Nodes["Robots"];
            robots.Nodes.Clear();
            for (int n = 1; n <= m_robotCount; n++)
            {
                string name = (status != null) ? GetStatusString(status, "Robot" + n + "/Name") : "";
                AddTreeNode(robots.Nodes, "Robot" + n, n.ToString() + (name.Length > 0 ? ": " + name : ""), IMGINDEX_DEFPOINTS);
            }

            AddFileNodes(treeStatus.Nodes["ProgramFiles"], "*.prg", "prg", IMGINDEX_PROGRAM);
            AddFileNodes(treeStatus.Nodes["IncludeFiles"], "*.inc", "inc", IMGINDEX_PROGRAM);
            AddFileNodes(treeStatus.Nodes["CommonPoints"], "*.pts", "pts", IMGINDEX_POINTS);
            AddFileNodes(treeStatus.Nodes["CommonForce"], "*.frc", "frc", IMGINDEX_FORCE);

            if (treeStatus.Nodes.ContainsKey("Maintenance"))
            {
                treeStatus.Nodes.RemoveByKey("Maintenance");
            }
            if (ecCore.FileExists(m_statusPath + @"\HealthRBnew.bin"))
            {
                TreeNode maint = AddTreeNode(treeStatus.Nodes, "Maintenance", "Maintenance", IMGINDEX_FOLDERCLOSED);
                AddTreeNode(maint.Nodes, "MaintController", CCaptions.GetCaption(4348), IMGINDEX_DEFPOINTS);
                TreeNode maintRobots = AddTreeNode(maint.Nodes, "MaintRobots", CCaptions.GetCaption(4349), IMGINDEX_FOLDERCLOSED);
                for (int n = 1; n <= m_robotCount; n++)
                {
                    TreeNode maintRobot = AddTreeNode(maintRobots.Nodes, "MaintRobot" + n, n.ToString(), IMGINDEX_FOLDERCLOSED);
                    int joints = (status != null) ? status.EnvGetValue("Robot" + n + "/Joints", 4) : 4;
                    for (int j = 1; j <= joints; j++)
                    {
                        AddTreeNode(maintRobot.Nodes, "MaintJoint" + j, "J" + j, IMGINDEX_DEFPOINTS);
                    }
                }
            }

            if (treeStatus.Nodes.ContainsKey("ForceSensorIF"))
            {
                treeStatus.Nodes.RemoveByKey("ForceSensorIF");
            }
            CController.SForceSensorIFUnit[] units = m_controller.ForceSensorIFUnits;
            if (units != null && units.Length > 0 && units[0].Exists && units[0].Ports != null)
            {
                TreeNode sensors = AddTreeNode(treeStatus.Nodes, "ForceSensorIF", "Force Sensors", IMGINDEX_FOLDERCLOSED);
                for (int p = 1; p <= units[0].Ports.Length; p++)
                {
                    AddTreeNode(sensors.Nodes, "ForceSensorIFPort" + p, p.ToString(), IMGINDEX_DEFPOINTS);
                }
            }
            treeStatus.EndUpdate();
        }

        private void AddFileNodes(TreeNode parent, string pattern, string prefix, int imageIndex)
        {
            parent.Nodes.Clear();
            if (!Directory.Exists(m_statusPath))
            {
                return;
            }
            string[] files = Directory.GetFiles(m_statusPath, pattern);
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < files.Length; i++)
            {
                AddTreeNode(parent.Nodes, prefix + (i + 1), Path.GetFileName(files[i]), imageIndex);
            }
        }

        private void LoadGeneralGrid(CWBCommon status)
        {
            dgGeneral.RemoveAllProps();
            if (status == null)
            {
                return;
            }
            int count = status.EnvGetValue("General/Count", 0);
            for (int i = 1; i <= count; i++)
            {
                string key = "General/Item" + i + "/";
                int level = status.EnvGetValue(key + "Level", 0);
                AddGeneralGridRow(GetStatusString(status, key + "Name"), GetStatusString(status, key + "Value"), level == 1, level == 2);
            }
        }

        /// <summary>
        /// Shows the page of robot m_currRobot. status is the open summary file, or null to open
        /// it here.
        /// </summary>
        private void LoadRobotGrid(CWBCommon status)
        {
            bool opened = false;
            dgRobot.RemoveAllProps();
            gboxRobot.Text = string.Format("{0}: {1}", tabStatus.Tabs["Robot"].Text, m_currRobot);
            if (status == null)
            {
                status = OpenStatusFile();
                opened = (status != null);
            }
            if (status == null)
            {
                return;
            }
            string robot = "Robot" + m_currRobot + "/";
            int count = status.EnvGetValue(robot + "Count", 0);
            for (int i = 1; i <= count; i++)
            {
                string key = robot + "Item" + i + "/";
                int level = status.EnvGetValue(key + "Level", 0);
                AddRobotGridRow(GetStatusString(status, key + "Name"), GetStatusString(status, key + "Value"), level == 1, level == 2);
            }
            if (opened)
            {
                status.EnvCloseFile();
            }
        }

        /// <summary>
        /// Fills the task rows made by InitTaskGrid, where row t - 1 is task t.
        /// </summary>
        private void LoadTaskGrid(CWBCommon status)
        {
            string[] columns = { "Name", "Status", "Type", "Line", "Function", "Program", "Start" };
            for (int t = 1; t <= m_taskDataTable.Rows.Count; t++)
            {
                DataRow row = m_taskDataTable.Rows[t - 1];
                foreach (string column in columns)
                {
                    row[column] = (status != null) ? GetStatusString(status, "Task" + t + "/" + column) : "";
                }
            }
        }

        private static void LoadRemoteGrid(DataTable table, CController.SRemoteSignal[] signals)
        {
            table.Clear();
            if (signals == null)
            {
                return;
            }
            foreach (CController.SRemoteSignal signal in signals)
            {
                if (signal.Hidden)
                {
                    continue;
                }
                DataRow row = table.NewRow();
                row["Signal"] = signal.Name;
                row["Bit"] = signal.Enabled ? signal.Bit.ToString() : "";
                table.Rows.Add(row);
            }
        }
    }
}

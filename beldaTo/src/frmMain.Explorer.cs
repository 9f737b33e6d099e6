/*
 * Builds and refreshes the main form's project explorer tree, and writes to its status window and
 * status bar. UpdateProjectExplorer clears the tree and rebuilds the top-level groups for the open
 * project: programs, includes, robot points, labels, macros, vision, GUI, force and functions. It
 * then calls the area refreshers, which find their group by key and refill its children. Each
 * child list is sorted by name, and every group's opened state is passed to UpdateNodeStatus from
 * the project's ProjectExplorerStatus flags. Status-window lines carry error or find data so they
 * can be traced back later. SwitchLanguage reruns the caption setup and the tree rebuild.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;
using ecForce;
using ecGUIBuilder;
using jalmeTix;
using ERSimulator7;
using beldaNor;


namespace beldaTo
{
    internal partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// True as soon as one MDI child is visible. False when MdiChildren is null, empty, or all
        /// children are hidden.
        /// </summary>
        public bool HasVisibleMDIChildren
        {
            get
            {
                if (MdiChildren != null)
                {
                    for (int i = 0; i < MdiChildren.Length; i++)
                    {
                        if (MdiChildren[i].Visible) return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Turns the command timer tmrCommand on or off.
        /// </summary>
        public void EnableCmdTimer(bool enable)
        {
            tmrCommand.Enabled = enable;
        }

        /// <summary>
        /// Reloads the fixed captions from CCaptions: the menus, the two dock panes (title and tab
        /// text), and status bar panels 2 to 7. Panels 0 and 1 are not set here; panel 0 holds
        /// messages from SetStatusBarMessage. The status window is then cleared and fonts are
        /// updated.
        /// </summary>
        public void InitLanguage()
        {
            this.InitMenus();
            this.dockMgrMain.ControlPanes[0].Text = CCaptions.GetCaption(2616);
            this.dockMgrMain.ControlPanes[0].TextTab = CCaptions.GetCaption(2616);
            this.dockMgrMain.ControlPanes[1].Text = CCaptions.GetCaption(2615);
            this.dockMgrMain.ControlPanes[1].TextTab = CCaptions.GetCaption(2615);
            this.statusBar.Panels[2].Text = CCaptions.GetCaption(2316);
            this.statusBar.Panels[3].Text = CCaptions.GetCaption(2317);
            this.statusBar.Panels[4].Text = CCaptions.GetCaption(2911);
            this.statusBar.Panels[5].Text = CCaptions.GetCaption(2952);
            this.statusBar.Panels[7].Text = CCaptions.GetCaption(1656);
            this.statusBar.Panels[6].Text = CCaptions.GetCaption(458);
            this.StatusWindowClear();
            this.UpdateFonts();
        }

        public void MyActivateMdiChild(Form f)
        {
            f.Activate();
        }

        /// <summary>
        /// Refills the Functions group with the project's function names, sorted. It does nothing
        /// while the form is hidden. If the group key is not found exactly once, the tree is left
        /// unchanged, but EndUpdate still balances BeginUpdate.
        /// </summary>
        public void UpdateExplorerFunctions()
        {
            if (this.Visible)
            {
                this.treeExplorer.BeginUpdate();
                TreeNode[] nodes = this.treeExplorer.Nodes.Find(frmMain.PROJEX_KEY_FUNCTIONS, false);
                if (nodes.Length == 1)
                {
                    TreeNode root = nodes[0];
                    // Children are removed from the last index down so the remaining indices stay
                    // valid while the collection shrinks.
                    for (int i = root.Nodes.Count - 1; i >= 0; i--)
                    {
                        root.Nodes[i].Remove();
                    }
                    CProject project = this.AppMain.Project;
                    if (project.IsOpen)
                    {
                        string[] functionNames = project.GetFunctionNames(false);
                        System.Array.Sort<string>(functionNames);
                        // Keys are numbered from 1 in sorted order, so three functions get the
                        // keys "fun1", "fun2" and "fun3". The key therefore depends on position,
                        // not on the name.
                        int count = 0;
                        for (int j = 0; j < functionNames.Length; j++)
                        {
                            string text = functionNames[j];
                            count++;
                            TreeNode functionNode = root.Nodes.Add("fun" + count.ToString(), text);
                            functionNode.ImageIndex = 7;
                            functionNode.SelectedImageIndex = 7;
                        }
                        // The expanded/opened state is only passed on when a project is open. With
                        // no project, the group is simply left empty.
                        this.UpdateNodeStatus(root, this.AppMain.Project.ProjectExplorerStatus.FunctionsOpened);
                    }
                }
                this.treeExplorer.EndUpdate();
            }
        }

        /// <summary>
        /// Refills the vision Sequences and Calibrations sub-groups. It runs only when the form is
        /// visible, vision guide is enabled and no controller tasks are running; otherwise the
        /// existing children stay as they are.
        /// </summary>
        public void UpdateExplorerVision()
        {
            if (this.Visible && this.AppMain.VisionGuide.Enabled && !this.AppMain.Controller.TasksRunning)
            {
                this.treeExplorer.BeginUpdate();
                TreeNode[] nodes = this.treeExplorer.Nodes.Find(frmMain.PROJEX_KEY_VISION, false);
                if (nodes.Length == 1)
                {
                    // Indexing [0] requires the sub-node created by UpdateProjectExplorer. If it
                    // is missing, the call throws instead of skipping.
                    TreeNode sequencesNode = nodes[0].Nodes.Find(frmMain.PROJEX_KEY_VSEQUENCES, false)[0];
                    for (int i = sequencesNode.Nodes.Count - 1; i >= 0; i--)
                    {
                        sequencesNode.Nodes[i].Remove();
                    }
                    TreeNode calibsNode = nodes[0].Nodes.Find(frmMain.PROJEX_KEY_VCALIBS, false)[0];
                    for (int j = calibsNode.Nodes.Count - 1; j >= 0; j--)
                    {
                        calibsNode.Nodes[j].Remove();
                    }
                    ecCore appMain = this.AppMain;
                    if (appMain.Project.IsOpen)
                    {
                        CVision vision = appMain.VisionGuide.Vision;
                        if (vision.Sequences.Count > 0)
                        {
                            List<string> list = new List<string>();
                            // The vision collections are indexed from 1 to Count, so k runs
                            // 1..Count and not 0..Count-1.
                            for (int k = 1; k <= vision.Sequences.Count; k++)
                            {
                                CVisionSequence sequence = vision[k];
                                // Null or hidden sequences are left out, so the list can be
                                // shorter than Sequences.Count.
                                if ((sequence != null) && !(sequence.Hidden))
                                {
                                    list.Add(sequence.Name);
                                }
                            }
                            list.Sort();
                            foreach (string str in list)
                            {
                                TreeNode sequenceNode = sequencesNode.Nodes.Add(frmMain.PROJEX_KEY_VSEQUENCE + str, str);
                                sequenceNode.ImageIndex = 7;
                                sequenceNode.SelectedImageIndex = 7;
                            }
                        }
                        if (vision.Calibs.Count > 0)
                        {
                            // Calibrations are copied into an array sized Count and filled at m -
                            // 1 to convert the 1-based index. Every calibration is listed; no
                            // hidden filter applies here.
                            string[] array = new string[vision.Calibs.Count];
                            for (int m = 1; m <= vision.Calibs.Count; m++)
                            {
                                array[m - 1] = vision.get_Calibs(m).Name;
                            }
                            System.Array.Sort<string>(array);
                            for (int n = 0; n < array.Length; n++)
                            {
                                string text = array[n];
                                TreeNode calibNode = calibsNode.Nodes.Add(frmMain.PROJEX_KEY_VCALIB + text, text);
                                calibNode.ImageIndex = 7;
                                calibNode.SelectedImageIndex = 7;
                            }
                        }
                        this.UpdateNodeStatus(sequencesNode, this.AppMain.Project.ProjectExplorerStatus.VisionSequencesOpened);
                        this.UpdateNodeStatus(calibsNode, this.AppMain.Project.ProjectExplorerStatus.VisionCalibsOpened);
                    }
                }
                this.treeExplorer.EndUpdate();
            }
        }

        /// <summary>
        /// Rebuilds the Force Control group. It has a common group for force files with RobotNumber
        /// 0, then one group per robot from 1 up to the highest robot number found. It runs only
        /// when the form is visible and force guide is enabled.
        /// </summary>
        public void UpdateExplorerForceControl()
        {
            bool isDefault = true;
            if (this.Visible && this.AppMain.ForceGuide.Enabled)
            {
                this.treeExplorer.BeginUpdate();
                TreeNode[] nodes = this.treeExplorer.Nodes.Find(frmMain.PROJEX_KEY_FORCECONTROL, false);
                if (nodes.Length == 1)
                {
                    List<SListItem> listItems = new List<SListItem>();
                    TreeNode root = nodes[0];
                    root.Nodes.Clear();
                    if (this.AppMain.Project.IsOpen)
                    {
                        TreeNode groupNode = root.Nodes.Add(frmMain.PROJEX_KEY_COMMONFORCEFILES, CCaptions.GetCaption(3302));
                        groupNode.ImageIndex = 1;
                        // robots ends as the largest RobotNumber seen. For files on robots 0, 0
                        // and 3, robots becomes 3: the common group gets two files, Robot1 and
                        // Robot2 are created empty, and Robot3 gets one.
                        int robots = 0;
                        for (int i = 0; i < this.AppMain.Project.ForceFiles.Count; i++)
                        {
                            CForceFile file = this.AppMain.Project.ForceFiles[i];
                            int robotNumber = file.RobotNumber;
                            if (robotNumber > robots)
                            {
                                robots = robotNumber;
                            }
                            if (robotNumber == 0)
                            {
                                SListItem item = new SListItem(file.Name, i);
                                listItems.Add(item);
                            }
                        }
                        // Sorting is by the name in SListItem.Text. Value keeps the original
                        // ForceFiles index, so the displayed FileName is read back from the
                        // project list.
                        listItems.Sort(new Comparison<SListItem>(SListItem.CompareByText));
                        foreach (SListItem item2 in listItems)
                        {
                            TreeNode fileNode = groupNode.Nodes.Add(frmMain.PROJEX_KEY_FORCEFILE + item2.Text, this.AppMain.Project.ForceFiles[item2.Value].FileName);
                            fileNode.ImageIndex = 9;
                            fileNode.SelectedImageIndex = 9;
                        }
                        this.UpdateNodeStatus(groupNode, this.AppMain.Project.ProjectExplorerStatus.CommonForcesOpened);
                        // The same list is reused for each robot, so it is cleared before and
                        // after each robot's pass to avoid carrying items over.
                        listItems.Clear();
                        for (int j = 1; j <= robots; j++)
                        {
                            groupNode = root.Nodes.Add("Robot" + j.ToString(), string.Format(CCaptions.GetCaption(1557), j));
                            groupNode.ImageIndex = 1;
                            for (int index = 0; index < this.AppMain.Project.ForceFiles.Count; index++)
                            {
                                CForceFile file2 = this.AppMain.Project.ForceFiles[index];
                                if (file2.RobotNumber == j)
                                {
                                    // The third constructor argument puts the file's IsDefault
                                    // flag in Tag, which is read back as a bool below to choose
                                    // the icon.
                                    SListItem item3 = new SListItem(file2.Name, index, file2.IsDefault);
                                    listItems.Add(item3);
                                }
                            }
                            listItems.Sort(new Comparison<SListItem>(SListItem.CompareByText));
                            foreach (SListItem item4 in listItems)
                            {
                                TreeNode fileNode = groupNode.Nodes.Add(frmMain.PROJEX_KEY_FORCEFILE + item4.Text, this.AppMain.Project.ForceFiles[item4.Value].FileName);
                                int imageIndex;
                                // isDefault is always true, so a robot's default force file gets
                                // image 10 and the others get image 9. Common files always use 9.
                                if ((bool)item4.Tag == isDefault)
                                {
                                    imageIndex = 10;
                                }
                                else
                                {
                                    imageIndex = 9;
                                }
                                fileNode.ImageIndex = imageIndex;
                                fileNode.SelectedImageIndex = imageIndex;
                            }
                            // RobotsOpened is indexed by robot number from 1. It is the same flag
                            // set used for the per-robot point groups in UpdateProjectExplorer.
                            this.UpdateNodeStatus(groupNode, this.AppMain.Project.ProjectExplorerStatus.RobotsOpened[j]);
                            listItems.Clear();
                        }
                        this.UpdateNodeStatus(root, this.AppMain.Project.ProjectExplorerStatus.ForceControlOpened);
                    }
                }
                this.treeExplorer.EndUpdate();
            }
        }

        /// <summary>
        /// Refills the Force Guide Sequences sub-group with sorted sequence names. It is skipped
        /// when the form is hidden, force guide is disabled or controller tasks are running.
        /// </summary>
        public void UpdateExplorerForceGuide()
        {
            if (this.Visible)
            {
                ecCore appMain = this.AppMain;
                if (appMain.ForceGuide.Enabled && !appMain.Controller.TasksRunning)
                {
                    this.treeExplorer.BeginUpdate();
                    TreeNode[] nodes = this.treeExplorer.Nodes.Find(frmMain.PROJEX_KEY_FORCEGUIDE, false);
                    if (nodes.Length == 1)
                    {
                        TreeNode sequencesNode = nodes[0].Nodes.Find(frmMain.PROJEX_KEY_FSEQUENCES, false)[0];
                        // Clear is used here, while other refreshers remove children one by one.
                        // Either way the sub-group is emptied before refilling.
                        sequencesNode.Nodes.Clear();
                        appMain = this.AppMain;
                        if (appMain.Project.IsOpen)
                        {
                            CForce force = appMain.ForceGuide.Force;
                            if (force.Sequences.Count > 0)
                            {
                                string[] array = new string[force.Sequences.Count];
                                // Force sequences are read through get_Sequences with 1-based
                                // indices, stored at i - 1.
                                for (int i = 1; i <= force.Sequences.Count; i++)
                                {
                                    array[i - 1] = force.get_Sequences(i).Name;
                                }
                                System.Array.Sort<string>(array);
                                for (int j = 0; j < array.Length; j++)
                                {
                                    string text = array[j];
                                    TreeNode sequenceNode = sequencesNode.Nodes.Add(frmMain.PROJEX_KEY_FSEQUENCE + text, text);
                                    sequenceNode.ImageIndex = 7;
                                    sequenceNode.SelectedImageIndex = 7;
                                }
                            }
                            this.UpdateNodeStatus(sequencesNode, this.AppMain.Project.ProjectExplorerStatus.ForceSequencesOpened);
                        }
                    }
                    this.treeExplorer.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Refills the GUI Forms sub-group with sorted form names from the GUI builder. Unlike the
        /// other refreshers, it does not check whether a project is open before reading the forms.
        /// </summary>
        public void UpdateExplorerGUI()
        {
            if (this.Visible && !this.AppMain.Controller.TasksRunning)
            {
                this.treeExplorer.BeginUpdate();
                TreeNode[] nodes = this.treeExplorer.Nodes.Find(frmMain.PROJEX_KEY_GUI, false);
                if (nodes.Length == 1)
                {
                    TreeNode formsNode = nodes[0].Nodes.Find(frmMain.PROJEX_KEY_FORMS, false)[0];
                    for (int i = formsNode.Nodes.Count - 1; i >= 0; i--)
                    {
                        formsNode.Nodes[i].Remove();
                    }
                    CGUIBuilder gui = this.AppMain.GUIBuilder.GUI;
                    if (gui.Forms.Count > 0)
                    {
                        string[] array = new string[gui.Forms.Count];
                        for (int j = 1; j <= gui.Forms.Count; j++)
                        {
                            array[j - 1] = gui.get_Forms(j).Name;
                        }
                        System.Array.Sort<string>(array);
                        // This lookup finds the same Forms node as formsNode above, so new form
                        // nodes go under the sub-group that was just emptied.
                        TreeNode parentNode = nodes[0].Nodes.Find(frmMain.PROJEX_KEY_FORMS, false)[0];
                        for (int k = 0; k < array.Length; k++)
                        {
                            string text = array[k];
                            TreeNode formNode = parentNode.Nodes.Add(frmMain.PROJEX_KEY_FORM + text, text);
                            formNode.ImageIndex = 7;
                            formNode.SelectedImageIndex = 7;
                        }
                    }
                    this.UpdateNodeStatus(formsNode, this.AppMain.Project.ProjectExplorerStatus.GUIBFormsOpened);
                }
                this.treeExplorer.EndUpdate();
            }
        }

        /// <summary>
        /// Throws away the whole tree and rebuilds it. With no project open, the tree stays empty.
        /// Otherwise the group nodes are created with their fixed children, and then the five area
        /// refreshers fill in their content.
        /// </summary>
        public void UpdateProjectExplorer()
        {
            bool isDefault = true;
            if (this.Visible)
            {
                TreeNode groupNode;
                TreeNode macroNode;
                TreeNode subNode;
                this.treeExplorer.BeginUpdate();
                this.treeExplorer.Nodes.Clear();
                if (!this.AppMain.Project.IsOpen)
                {
                    this.treeExplorer.EndUpdate();
                }
                else
                {
                    // A single list is reused for programs, includes, common points and each
                    // robot's points. It is emptied between uses, so each group holds only its own
                    // sorted items.
                    List<SListItem> listItems = new List<SListItem>();

                    TreeNode node = this.treeExplorer.Nodes.Add(frmMain.PROJEX_KEY_PROGRAMS, CCaptions.GetCaption(1554));
                    node.ImageIndex = 1;
                    for (int i = 0; i < this.AppMain.Project.ProgramFiles.Count; i++)
                    {
                        SListItem item = new SListItem(this.AppMain.Project.ProgramFiles[i].Name, i);
                        listItems.Add(item);
                    }
                    listItems.Sort(new System.Comparison<SListItem>(SListItem.CompareByText));

                    foreach (SListItem item2 in listItems)
                    {
                        CProgramFile programFile = this.AppMain.Project.ProgramFiles[item2.Value];
                        TreeNode programNode = node.Nodes.Add(frmMain.PROJEX_KEY_PRGFILE + item2.Text, programFile.FileName);
                        int imageIndex;
                        // Encrypted program files get image 8 and others get image 2. Include
                        // files below use the same rule.
                        if (!programFile.IsEncrypted)
                        {
                            imageIndex = 2;
                        }
                        else
                        {
                            imageIndex = 8;
                        }
                        programNode.ImageIndex = imageIndex;
                        programNode.SelectedImageIndex = imageIndex;
                    }
                    this.UpdateNodeStatus(node, this.AppMain.Project.ProjectExplorerStatus.ProgramsOpened);

                    // Emptying backwards with RemoveAt leaves the list empty, like Clear, before
                    // the include files are gathered.
                    for (int j = listItems.Count - 1; j >= 0; j--)
                    {
                        listItems.RemoveAt(j);
                    }
                    for (int k = 0; k < this.AppMain.Project.IncludeFiles.Count; k++)
                    {
                        SListItem item3 = new SListItem(this.AppMain.Project.IncludeFiles[k].Name, k);
                        listItems.Add(item3);
                    }
                    listItems.Sort(new System.Comparison<SListItem>(SListItem.CompareByText));
                    node = this.treeExplorer.Nodes.Add(frmMain.PROJEX_KEY_INCLUDES, CCaptions.GetCaption(1555));
                    node.ImageIndex = 1;

                    foreach (SListItem item5 in listItems)
                    {
                        CIncludeFile includeFile = this.AppMain.Project.IncludeFiles[item5.Value];
                        TreeNode includeNode = node.Nodes.Add(frmMain.PROJEX_KEY_INCFILE + item5.Text, includeFile.FileName);
                        int imageIndex;
                        if (!includeFile.IsEncrypted)
                        {
                            imageIndex = 2;
                        }
                        else
                        {
                            imageIndex = 8;
                        }
                        includeNode.ImageIndex = imageIndex;
                        includeNode.SelectedImageIndex = imageIndex;
                    }
                    this.UpdateNodeStatus(node, this.AppMain.Project.ProjectExplorerStatus.IncludesOpened);

                    for (int m = listItems.Count - 1; m >= 0; m--)
                    {
                        listItems.RemoveAt(m);
                    }
                    TreeNode robotPointsNode = this.treeExplorer.Nodes.Add(frmMain.PROJEX_KEY_ROBOTPOINTS, CCaptions.GetCaption(1556));
                    robotPointsNode.ImageIndex = 1;
                    node = robotPointsNode.Nodes.Add(frmMain.PROJEX_KEY_COMMONPOINTS, CCaptions.GetCaption(3302));
                    node.ImageIndex = 1;
                    // Same scheme as the force-control groups: RobotNumber 0 goes under the common
                    // points node, and robots becomes the largest robot number. Robot groups
                    // 1..robots are created even if some of them have no point files.
                    int robots = 0;
                    for (int n = 0; n < this.AppMain.Project.PointFiles.Count; n++)
                    {
                        CPointFile file3 = this.AppMain.Project.PointFiles[n];
                        int robotNumber = file3.RobotNumber;
                        if (robotNumber > robots)
                        {
                            robots = robotNumber;
                        }
                        if (robotNumber == 0)
                        {
                            SListItem item6 = new SListItem(file3.Name, n);
                            listItems.Add(item6);
                        }
                    }
                    listItems.Sort(new System.Comparison<SListItem>(SListItem.CompareByText));

                    foreach (SListItem item7 in listItems)
                    {
                        TreeNode pointNode = node.Nodes.Add(frmMain.PROJEX_KEY_POINTFILE + item7.Text, this.AppMain.Project.PointFiles[item7.Value].FileName);
                        pointNode.ImageIndex = 3;
                        pointNode.SelectedImageIndex = 3;
                    }
                    this.UpdateNodeStatus(node, this.AppMain.Project.ProjectExplorerStatus.CommonPointsOpened);

                    for (int p = listItems.Count - 1; p >= 0; p--)
                    {
                        listItems.RemoveAt(p);
                    }

                    int robot = 1;
                    while (robot <= robots)
                    {
                        node = robotPointsNode.Nodes.Add("Robot" + robot.ToString(), string.Format(CCaptions.GetCaption(1557), robot));
                        node.ImageIndex = 1;
                        int index = 0;
                        while (index < this.AppMain.Project.PointFiles.Count)
                        {
                            CPointFile file4 = this.AppMain.Project.PointFiles[index];
                            if (file4.RobotNumber == robot)
                            {
                                SListItem item8 = new SListItem(file4.Name, index, file4.IsDefault);
                                listItems.Add(item8);
                            }
                            index++;
                        }
                        listItems.Sort(new System.Comparison<SListItem>(SListItem.CompareByText));
                        foreach (SListItem item9 in listItems)
                        {
                            TreeNode pointNode = node.Nodes.Add(frmMain.PROJEX_KEY_POINTFILE + item9.Text, this.AppMain.Project.PointFiles[item9.Value].FileName);
                            int imageIndex;
                            // A robot's default point file gets image 4 and the others get image
                            // 3. Common point files always use 3.
                            if ((bool)item9.Tag != isDefault)
                            {
                                imageIndex = 3;
                            }
                            else
                            {
                                imageIndex = 4;
                            }
                            pointNode.ImageIndex = imageIndex;
                            pointNode.SelectedImageIndex = imageIndex;
                        }
                        this.UpdateNodeStatus(node, this.AppMain.Project.ProjectExplorerStatus.RobotsOpened[robot]);
                        for (int q = listItems.Count - 1; q >= 0; q--)
                        {
                            listItems.RemoveAt(q);
                        }
                        robot++;
                    }
                    this.UpdateNodeStatus(robotPointsNode, this.AppMain.Project.ProjectExplorerStatus.RobotPointsOpened);

                    TreeNode labelsNode = this.treeExplorer.Nodes.Add(frmMain.PROJEX_KEY_LABELS, CCaptions.GetCaption(1558));
                    labelsNode.ImageIndex = 1;
                    // The Labels group always has exactly two fixed children, keyed "iol" and
                    // "uer". The Macros group below likewise always has one fixed child, "mac".
                    node = labelsNode.Nodes.Add("iol", CCaptions.GetCaption(1560));
                    node.ImageIndex = 5;
                    node.SelectedImageIndex = 5;
                    TreeNode errorLabelsNode = labelsNode.Nodes.Add("uer", CCaptions.GetCaption(252));
                    errorLabelsNode.ImageIndex = 6;
                    errorLabelsNode.SelectedImageIndex = 6;
                    this.UpdateNodeStatus(labelsNode, this.AppMain.Project.ProjectExplorerStatus.LabelsOpened);

                    TreeNode macrosNode = this.treeExplorer.Nodes.Add(frmMain.PROJEX_KEY_MACROS, CCaptions.GetCaption(2742));
                    macrosNode.ImageIndex = 1;
                    macroNode = macrosNode.Nodes.Add("mac", CCaptions.GetCaption(2742));
                    macroNode.ImageIndex = 2;
                    macroNode.SelectedImageIndex = 2;
                    this.UpdateNodeStatus(macrosNode, this.AppMain.Project.ProjectExplorerStatus.MacrosOpened);

                    // The Vision group and its two empty sub-groups exist only when vision guide
                    // is enabled. UpdateExplorerVision depends on these keys to fill them.
                    if (this.AppMain.VisionGuide.Enabled)
                    {
                        groupNode = this.treeExplorer.Nodes.Add(frmMain.PROJEX_KEY_VISION, CCaptions.GetCaption(3696));
                        groupNode.ImageIndex = 1;
                        groupNode.Nodes.Add(frmMain.PROJEX_KEY_VSEQUENCES, CCaptions.GetCaption(3697)).ImageIndex = 1;
                        subNode = groupNode.Nodes.Add(frmMain.PROJEX_KEY_VCALIBS, CCaptions.GetCaption(3698));
                        subNode.ImageIndex = 1;
                        this.UpdateNodeStatus(groupNode, this.AppMain.Project.ProjectExplorerStatus.VisionOpened);
                    }

                    groupNode = this.treeExplorer.Nodes.Add(frmMain.PROJEX_KEY_GUI, CCaptions.GetCaption(3699));
                    groupNode.ImageIndex = 1;
                    groupNode.Nodes.Add(frmMain.PROJEX_KEY_FORMS, CCaptions.GetCaption(3700));
                    groupNode.ImageIndex = 1;
                    this.UpdateNodeStatus(groupNode, this.AppMain.Project.ProjectExplorerStatus.GUIBOpened);

                    // The Force Control group is added empty here and is filled entirely by
                    // UpdateExplorerForceControl. Force Guide gets its empty Sequences sub-group
                    // for UpdateExplorerForceGuide.
                    if (this.AppMain.ForceGuide.Enabled)
                    {
                        this.treeExplorer.Nodes.Add(frmMain.PROJEX_KEY_FORCECONTROL, CCaptions.GetCaption(5422)).ImageIndex = 1;
                        groupNode = this.treeExplorer.Nodes.Add(frmMain.PROJEX_KEY_FORCEGUIDE, CCaptions.GetCaption(5423));
                        groupNode.ImageIndex = 1;
                        subNode = groupNode.Nodes.Add(frmMain.PROJEX_KEY_FSEQUENCES, CCaptions.GetCaption(3697));
                        subNode.ImageIndex = 1;
                        this.UpdateNodeStatus(groupNode, this.AppMain.Project.ProjectExplorerStatus.ForceGuideOpened);
                    }

                    this.treeExplorer.Nodes.Add(frmMain.PROJEX_KEY_FUNCTIONS, CCaptions.GetCaption(1559)).ImageIndex = 1;
                    // EndUpdate comes before the refreshers because each of them calls its own
                    // BeginUpdate/EndUpdate pair. They must also run after the group nodes above
                    // exist, since they find the groups by key.
                    this.treeExplorer.EndUpdate();
                    this.UpdateExplorerForceControl();
                    this.UpdateExplorerForceGuide();
                    this.UpdateExplorerGUI();
                    this.UpdateExplorerVision();
                    this.UpdateExplorerFunctions();
                }
            }
        }

        /// <summary>
        /// Deletes every line of the status window, which also drops any error or find data
        /// attached to those lines, and repaints it at once.
        /// </summary>
        public void StatusWindowClear()
        {
            this.txtStatus.DeleteAllLines();
            this.txtStatus.Refresh();
        }

        /// <summary>
        /// Adds a timestamped error line in the status window's default (unknown) color. The
        /// message number, program line and program name are attached to that line so the entry can
        /// be traced back to the program. Nothing happens while the form is hidden.
        /// </summary>
        public void StatusWindowErrorMessage(string errMsg, int errNum, int errLine, string errProgram, bool forceOpen, bool addTimePrefix)
        {
            CGuiCmdQue que;
            if (this.Visible)
            {
                int line = 0;
                int col = 0;
                // The window is opened by queuing a StatusWindowOpen command on the application
                // command queue, not by opening it directly.
                if (forceOpen)
                {
                    CGuiCmdQue cmdQue = this.AppMain.CmdQue;
                    que = new CGuiCmdQue();
                    que.Command = CGuiCmdQue.EGuiCmds.StatusWindowOpen;
                    cmdQue.AddQueCmd(que);
                }
                System.DateTime now = System.DateTime.Now;
                // The time prefix is always added here, in 24-hour HH:mm:ss form, e.g. "14:05:09 "
                // before the message.
                errMsg = now.ToString("HH:mm:ss") + " " + errMsg;
                this.txtStatus.AppendText(ecCore.SetProgEditTextColor(errMsg + "\r\n", ProgEdit70.Colors.clUnknown));
                // The caret position is read after the append. line - 1 is the line above it,
                // which is the message just written with its trailing CRLF, so the error data
                // attaches to that line.
                this.txtStatus.GetCurrLineCol(ref line, ref col);
                this.txtStatus.SetErrorInfo(line - 1, errNum, errLine, errProgram);
                beldaNor.Utils.MyDoEvents();
            }
        }

        /// <summary>
        /// A message line in the status window in the given color. forceOpen shows the window
        /// through the command queue, as for error messages; addTimePrefix adds the time.
        /// </summary>
        public void StatusWindowMessage(string msg, ProgEdit70.Colors color, bool forceOpen, bool addTimePrefix)
        {
            if (this.Visible)
            {
                if (forceOpen)
                {
                    CGuiCmdQue que = new CGuiCmdQue();
                    que.Command = CGuiCmdQue.EGuiCmds.StatusWindowOpen;
                    this.AppMain.CmdQue.AddQueCmd(que);
                }
                // Without the prefix, the message is appended exactly as given, followed by CRLF.
                if (addTimePrefix)
                    msg = System.DateTime.Now.ToString("HH:mm:ss") + " " + msg;
                this.txtStatus.AppendText(ecCore.SetProgEditTextColor(msg + "\r\n", color));
            }
        }

        /// <summary>
        /// Writes a black line, always asking for the status window to open and without a time
        /// prefix. It then reuses the error-info slots of that line to store the find type, item
        /// index and data string, placed in the error number, line and program positions.
        /// </summary>
        public void StatusWindowMessageForFindAll(string msg, int findType, int index, string data)
        {
            int line = 0;
            int col = 0;
            this.StatusWindowMessage(msg, ProgEdit70.Colors.clBlack, true, false);
            // Depends on StatusWindowMessage having written the line. If the form is hidden
            // nothing is appended, but the info is still set against the line above the current
            // caret.
            this.txtStatus.GetCurrLineCol(ref line, ref col);
            this.txtStatus.SetErrorInfo(line - 1, findType, index, data);
        }

        /// <summary>
        /// Puts free text in status bar panel 0 and then calls beldaNor.Utils.MyDoEvents.
        /// </summary>
        public void SetStatusBarMessage(string txt)
        {
            this.SetStatusBarText(0, txt);
            beldaNor.Utils.MyDoEvents();
        }

        /// <summary>
        /// Caption ID 0 clears panel 0; any other ID shows the matching CCaptions text. Nothing
        /// happens at all once ecCore.ShutdownBySystem is set.
        /// </summary>
        public void SetStatusBarMessage(int captionID)
        {
            if (!ecCore.ShutdownBySystem)
            {
                if (captionID == 0)
                {
                    this.SetStatusBarText(0, "");
                }
                else
                {
                    this.SetStatusBarText(0, CCaptions.GetCaption(captionID));
                }
                beldaNor.Utils.MyDoEvents();
            }
        }

        /// <summary>
        /// Setting a panel is skipped once the application is ending. Otherwise panelIndex must be
        /// a valid index into statusBar.Panels.
        /// </summary>
        public void SetStatusBarText(int panelIndex, string txt)
        {
            if (!this.AppMain.EndingApplication)
            {
                this.statusBar.Panels[panelIndex].Text = txt;
            }
        }

        /// <summary>
        /// Opens the system configuration dialog modally, only for users holding the SysConfig
        /// right. A positive robotNumber first triggers a controller connect and is passed to the
        /// dialog. The dialog is not shown while the controller is connected in monitor mode. The
        /// wait cursor is reset to the default on every path out after being set.
        /// </summary>
        public void ShowSystemConfiguration(int robotNumber)
        {
            if (this.AppMain.Security.UserHasRight(EUserRights.SysConfig, false))
            {
                beldaNor.Utils.SetCursor(System.Windows.Forms.Cursors.WaitCursor);
                if (robotNumber > 0)
                {
                    this.AppMain.Controller.ConnectFromGUI(false);
                }
                // Before the dialog opens, the run window's remote mode is disabled, the force
                // sensing monitor is closed, and the vision and force guide windows are asked to
                // close.
                if (!this.AppMain.Controller.IsConnected || !this.AppMain.Controller.MonitorMode)
                {
                    this.AppMain.RunWindow.DisableRemote();
                    this.AppMain.LegacyForceSensing.CloseMonitor();
                    this.AppMain.VisionGuide.Close(false);
                    // If the vision guide window is still visible after Close, the method gives up
                    // without showing the dialog. The force guide check below works the same way.
                    if (this.AppMain.VisionGuide.IsVisible())
                    {
                        beldaNor.Utils.SetCursor(System.Windows.Forms.Cursors.Default);
                        return;
                    }
                    if (this.AppMain.RunWindow.IsVideoDisplayed)
                    {
                        this.AppMain.RunWindow.Close();
                    }
                    this.AppMain.ForceGuide.Close(true, false);
                    if (this.AppMain.ForceGuide.IsVisible())
                    {
                        beldaNor.Utils.SetCursor(System.Windows.Forms.Cursors.Default);
                        return;
                    }
                    frmSysConfig config = new frmSysConfig();
                    config.AppMain = this.AppMain;
                    config.ShowRobotNumber = robotNumber;
                    config.ShowDialog();
                }
                beldaNor.Utils.SetCursor(System.Windows.Forms.Cursors.Default);
            }
        }

        /// <summary>
        /// Captions are reloaded first so that the rebuilt explorer tree and the connection list
        /// pick up the new language text.
        /// </summary>
        public void SwitchLanguage()
        {
            this.InitLanguage();
            this.UpdateProjectExplorer();
            this.UpdateConnectionList();
        }
    }
}

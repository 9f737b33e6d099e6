/*
 * Runs the main window's life cycle: it sets up docking panes, the status bar, the toolbar and the
 * window geometry on load, refreshes tool windows on activation, decides on closing whether to
 * save, hide, shut down or quit, and opens project items from the explorer tree. User choices are
 * kept in per-user registry keys ("Main Window", "Project Explorer", "Status Window", "Toolbar").
 * frmMain_Load reads these keys and frmMain_FormClosed writes them back. The form-level flags
 * m_loading, m_quit and the static ecCore.ShutdownBySystem carry state between these handlers and
 * the rest of the form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using beldaNor;

namespace beldaTo
{
    internal partial class frmMain : Form
    {
        #region Private Methods

        /// <summary>
        /// Takes the menu caption from the caption table by ID. The tooltip is set only for a
        /// positive ID, so passing 0 or a negative ID leaves the tool's current tooltip unchanged.
        /// </summary>
        private void InitMenuItem(ToolBase tool, int menuCaptionID, int toolTipCaptionID)
        {
            tool.SharedProps.Caption = CCaptions.GetCaption(menuCaptionID);
            if (toolTipCaptionID > 0)
                tool.SharedProps.ToolTipText = CCaptions.GetCaption(toolTipCaptionID);
        }

        /// <summary>
        /// Runs in two steps: first it takes the fixed tools out of the customizer, then it applies
        /// the stored visibility to every tool on Toolbars[1], the toolbar whose choices
        /// SaveToolbarPrefs writes.
        /// </summary>
        private void LoadToolbarPrefs()
        {
            //Remove non-modifiable tools
            tbarMgrMain.Tools["FileNew"].SharedProps.ShowInCustomizer = false;
            // FileNew is reached through the manager's root Tools collection, while these tools
            // are reached through the instances on Toolbars[1].
            tbarMgrMain.Toolbars[1].Tools["FilePrint"].SharedProps.ShowInCustomizer = false;
            tbarMgrMain.Toolbars[1].Tools["FileSaveAll"].SharedProps.ShowInCustomizer = false;
            tbarMgrMain.Toolbars[1].Tools["EditCopy"].SharedProps.ShowInCustomizer = false;
            tbarMgrMain.Toolbars[1].Tools["EditCut"].SharedProps.ShowInCustomizer = false;
            tbarMgrMain.Toolbars[1].Tools["EditPaste"].SharedProps.ShowInCustomizer = false;
            tbarMgrMain.Toolbars[1].Tools["Connection"].SharedProps.ShowInCustomizer = false;

            //Load user prefs
            for (int i = 0; i < tbarMgrMain.Toolbars[1].Tools.Count; i++)
                LoadToolbarToolVisible(tbarMgrMain.Toolbars[1].Tools[i].Key);
        }

        /// <summary>
        /// The manual's file name comes from the caption table, so a different caption for the ID
        /// points to a different file. The path is a plain string concatenation: with a caption
        /// "X.pdf" it checks AppDriveAndPath + "manuals\X.pdf", so AppDriveAndPath must already end
        /// in a separator.
        /// </summary>
        private bool ManualExists(int captionID)
        {
            return System.IO.File.Exists(ecCore.AppDriveAndPath + "manuals\\" + CCaptions.GetCaption(captionID));
        }

        /// <summary>
        /// Shows or hides a tool of the main toolbar as the user last chose; a tool with no stored
        /// choice keeps its default, the same list SaveToolbarToolVisible uses.
        /// </summary>
        private void LoadToolbarToolVisible(string toolName)
        {
            ToolBase Tool = tbarMgrMain.Toolbars[1].Tools[toolName];
            bool blnDefault;
            // These twelve keys start hidden and every other tool starts visible. The table must
            // stay equal to the one in SaveToolbarToolVisible, because only values that differ
            // from it are stored; if the two lists drift apart, a tool comes back in the wrong
            // state after a restart.
            switch (Tool.Key)
            {
                case "EditFind":
                case "EditFindNext":
                case "EditReplace":
                case "EditSelectAll":
                case "EditIndent":
                case "EditOutdent":
                case "EditCommentBlock":
                case "EditUncommentBlock":
                case "RunWalk":
                case "RunToggleBreakpoint":
                case "ToolsMacros":
                case "ToolsUserErrors":
                    blnDefault = false;
                    break;
                default:
                    blnDefault = true;
                    break;
            }
            // Since only non-default choices are written, a missing value is the usual case, and
            // the default from the switch is returned.
            bool blnPref = Utils.GetUserRegistryValue("Toolbar", toolName, blnDefault);
            // Visibility is always set to an explicit True or False, never left at Default.
            Tool.CustomizedVisible = blnPref ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False;
        }

        /// <summary>
        /// A reset toolbar shows its default tools, so the stored choices are dropped too.
        /// </summary>
        private void tbarMgrMain_BeforeToolbarReset(object sender, CancelableToolbarEventArgs e)
        {
            // Because the whole key is deleted, every tool falls back to the switch default the
            // next time LoadToolbarToolVisible runs.
            Utils.DeleteUserRegistryKey("Toolbar");
        }

        /// <summary>
        /// The key is cleared before writing so that a tool moved back to its default loses its old
        /// entry. For example, EditFind defaults to hidden; if the user shows it, true is stored;
        /// if the user later hides it again, nothing is written and load gives hidden.
        /// </summary>
        private void SaveToolbarPrefs()
        {
            Utils.DeleteUserRegistryKey("Toolbar");
            for (int i = 0; i < tbarMgrMain.Toolbars[1].Tools.Count; i++)
                SaveToolbarToolVisible(tbarMgrMain.Toolbars[1].Tools[i].Key);
        }

        private void SaveToolbarToolVisible(string toolName)
        {
            bool blnDefault;
            bool blnPref;
            ToolBase Tool;

            Tool = tbarMgrMain.Toolbars[1].Tools[toolName];
            // Same default table as LoadToolbarToolVisible; keep both in step.
            switch (Tool.Key)
            {
                case "EditFind":
                    blnDefault = false;
                    break;
                case "EditFindNext":
                    blnDefault = false;
                    break;
                case "EditReplace":
                    blnDefault = false;
                    break;
                case "EditSelectAll":
                    blnDefault = false;
                    break;
                case "EditIndent":
                    blnDefault = false;
                    break;
                case "EditOutdent":
                    blnDefault = false;
                    break;
                case "EditCommentBlock":
                    blnDefault = false;
                    break;
                case "EditUncommentBlock":
                    blnDefault = false;
                    break;
                case "RunWalk":
                    blnDefault = false;
                    break;
                case "RunToggleBreakpoint":
                    blnDefault = false;
                    break;
                case "ToolsMacros":
                    blnDefault = false;
                    break;
                case "ToolsUserErrors":
                    blnDefault = false;
                    break;
                default:
                    blnDefault = true;
                    break;
            }
            // Only True counts as shown, so a tool still at DefaultableBoolean.Default is treated
            // as hidden. For a tool whose default is true, that means false is written.
            blnPref = (Tool.CustomizedVisible == Infragistics.Win.DefaultableBoolean.True);
            // Only values that differ from the default are written, which keeps the key small and
            // lets defaults change without stale entries.
            if (blnPref != blnDefault)
                Utils.SetUserRegistryValue("Toolbar", toolName, blnPref);
        }

        /// <summary>
        /// Records the expanded state of an explorer node in the open project's
        /// ProjectExplorerStatus. A node whose name matches none of the branches is ignored.
        /// </summary>
        private void SetNodeStatus(TreeNode node, bool expanded)
        {
            if (node.Name == PROJEX_KEY_PROGRAMS)
                AppMain.Project.ProjectExplorerStatus.ProgramsOpened = expanded;
            else if (node.Name == PROJEX_KEY_INCLUDES)
                AppMain.Project.ProjectExplorerStatus.IncludesOpened = expanded;
            else if (node.Name == PROJEX_KEY_VISION)
                AppMain.Project.ProjectExplorerStatus.VisionOpened = expanded;
            else if (node.Name == PROJEX_KEY_VSEQUENCES)
                AppMain.Project.ProjectExplorerStatus.VisionSequencesOpened = expanded;
            else if (node.Name == PROJEX_KEY_VCALIBS)
                AppMain.Project.ProjectExplorerStatus.VisionCalibsOpened = expanded;
            else if (node.Name == PROJEX_KEY_GUI)
                AppMain.Project.ProjectExplorerStatus.GUIBOpened = expanded;
            else if (node.Name == PROJEX_KEY_FORMS)
                AppMain.Project.ProjectExplorerStatus.GUIBFormsOpened = expanded;
            else if (node.Name == PROJEX_KEY_LABELS)
                AppMain.Project.ProjectExplorerStatus.LabelsOpened = expanded;
            else if (node.Name == PROJEX_KEY_MACROS)
                AppMain.Project.ProjectExplorerStatus.MacrosOpened = expanded;
            else if (node.Name == PROJEX_KEY_FUNCTIONS)
                AppMain.Project.ProjectExplorerStatus.FunctionsOpened = expanded;
            else if (node.Name == PROJEX_KEY_ROBOTPOINTS)
                AppMain.Project.ProjectExplorerStatus.RobotPointsOpened = expanded;
            else if (node.Name == PROJEX_KEY_FORCECONTROL)
                AppMain.Project.ProjectExplorerStatus.ForceControlOpened = expanded;
            else if (node.Name == PROJEX_KEY_COMMONPOINTS)
                AppMain.Project.ProjectExplorerStatus.CommonPointsOpened = expanded;
            else if (node.Name == PROJEX_KEY_COMMONFORCEFILES)
                AppMain.Project.ProjectExplorerStatus.CommonForcesOpened = expanded;
            else if (node.Name.StartsWith("Robot"))
            {
                // The name is "Robot" followed by an index; Substring(5) drops those five letters,
                // so "Robot2" sets RobotsOpened[2]. A suffix that is not an integer makes
                // int.Parse throw.
                int i = int.Parse(node.Name.Substring(5));
                AppMain.Project.ProjectExplorerStatus.RobotsOpened[i] = expanded;
            }
            else if (node.Name == PROJEX_KEY_FORCEGUIDE)
                AppMain.Project.ProjectExplorerStatus.ForceGuideOpened = expanded;
            else if (node.Name == PROJEX_KEY_FSEQUENCES)
                AppMain.Project.ProjectExplorerStatus.ForceSequencesOpened = expanded;
        }

        /// <summary>
        /// Expands only when asked to and the node has children; a childless node is always
        /// collapsed, even when expanded is true.
        /// </summary>
        private void UpdateNodeStatus(TreeNode node, bool expanded)
        {
            if ((node.Nodes.Count > 0) && (expanded == true))
                node.Expand();
            else
                node.Collapse();
        }

        #endregion

        #region Form Event Handlers

        /// <summary>
        /// Refreshes the toolbar of whichever tool window is active; the GUI builder is checked
        /// first, so the vision guide is only looked at when the builder is not active.
        /// </summary>
        private void frmMain_Activated(object sender, EventArgs e)
        {
            ecCore core = AppMain;
            //Check if GUIB in focus; update buttons
            CRCGUIBuilder GUIB = core.GUIBuilder;
            if (GUIB.IsActivated)
                GUIB.UpdateToolbar();
            else
            {
                //Check if VG in focus; update buttons
                CVisionGuide VG = core.VisionGuide;
                if (VG.IsActivated)
                {
                    VG.UpdateToolbar();
                    // The vision guide also gets its video turned back on when it is the active
                    // window.
                    AppMain.VisionGuide.EnableVideo(true);
                }
            }
            //Rebuild Sim after build done
            if ((ecCore.NonModalActive == true))
            {
                // When NonModalActive is set, the simulator is re-activated only if the form is
                // not minimized and the active MDI child is the simulator form.
                if (this.WindowState != FormWindowState.Minimized)
                {
                    if (ActiveMdiChild != null)
                    {
                        if (ActiveMdiChild.GetType() == typeof(ERSimulator7.RobotSimulatorForm))
                            AppMain.Simulator.Activate();
                    }
                }
                // Cleared whether or not the simulator was activated, so the flag acts on one
                // activation only.
                ecCore.NonModalActive = false;
            }
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            int i, x, w, h;
            Color c;
            Point pt;

            // Stays true until the settings below are applied; it is cleared before tmrOpenProject
            // starts, so project opening sees a finished setup.
            m_loading = true;

            //Update form title
            AppMain.UpdateMainTitle();

            txtStatus.MarginIndicator = false;
            txtStatus.ReadOnly = true;
            txtStatus.DoubleClickSelects = false;
            txtStatus.FunctionSeparators = false;
            UpdateFonts();

            //Setup Project Explorer tree prefs
            if (Utils.GetUserRegistryValue("Project Explorer", "DockedLocation", 1) == 2)
            {
                // A stored DockedLocation of 2 docks the explorer on the right. Any other value,
                // including the default 1 when nothing is stored, keeps the designer placement.
                // frmMain_FormClosed writes this value as the int of DockedLocation.
                dockMgrMain.DockAreas[1].Dock(DockedSide.Right);
                treeExplorer.UseWaitCursor = false;
            }
            //Status Window settings
            dockMgrMain.DockAreas[0].DefaultPaneSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            // The status window area (0) can only dock at the bottom and cannot float. Each rule
            // is set on both DefaultPaneSettings and Settings.
            dockMgrMain.DockAreas[0].Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            dockMgrMain.DockAreas[0].DefaultPaneSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            dockMgrMain.DockAreas[0].Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            dockMgrMain.DockAreas[0].DefaultPaneSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            dockMgrMain.DockAreas[0].Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            dockMgrMain.DockAreas[0].DefaultPaneSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            dockMgrMain.DockAreas[0].Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            int height = Utils.GetUserRegistryValue("Status Window", "Height", -1);
            // A stored height is used only within 80–400 inclusive, the same range as the pane
            // limits set below; 500 or a missing value (-1) both give 80.
            if (height >= 80 && height <= 400)
                dockMgrMain.DockAreas[0].Size = new System.Drawing.Size(100, height);
            else
                dockMgrMain.DockAreas[0].Size = new System.Drawing.Size(100, 80);
            dockMgrMain.ControlPanes[0].Pinned = Utils.GetUserRegistryValue("Status Window", "Pinned", true);
            dockMgrMain.ControlPanes[0].Closed = Utils.GetUserRegistryValue("Status Window", "Closed", false);
            dockMgrMain.ControlPanes[0].MinimumSize = new Size(0, 80);
            dockMgrMain.ControlPanes[0].MaximumSize = new Size(0, 400);
            //Project Explorer settings
            dockMgrMain.DockAreas[1].DefaultPaneSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            // The explorer area (1) may dock left or right but not top or bottom, and it cannot
            // float.
            dockMgrMain.DockAreas[1].Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            dockMgrMain.DockAreas[1].DefaultPaneSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            dockMgrMain.DockAreas[1].Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            dockMgrMain.DockAreas[1].DefaultPaneSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            dockMgrMain.DockAreas[1].Settings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            dockMgrMain.DockAreas[1].DefaultPaneSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.True;
            dockMgrMain.DockAreas[1].Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.True;
            dockMgrMain.DockAreas[1].DefaultPaneSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.True;
            dockMgrMain.DockAreas[1].Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.True;
            x = Utils.GetUserRegistryValue("Project Explorer", "Width", -1);
            // A stored positive width is used as is. Otherwise the width depends on the language:
            // LangID 1 gives 150, 2 gives 174 and 3 gives 154. Any other LangID keeps the designer
            // size.
            if (x > 0)
                dockMgrMain.DockAreas[1].Size = new System.Drawing.Size(x, 100);
            else if (ecCore.LangID == 1)
                dockMgrMain.DockAreas[1].Size = new System.Drawing.Size(150, 100);
            else if (ecCore.LangID == 2)
                dockMgrMain.DockAreas[1].Size = new System.Drawing.Size(174, 100);
            else if (ecCore.LangID == 3)
                dockMgrMain.DockAreas[1].Size = new System.Drawing.Size(154, 100);
            dockMgrMain.ControlPanes[1].Pinned = Utils.GetUserRegistryValue("Project Explorer", "Pinned", true);
            dockMgrMain.ControlPanes[1].Closed = Utils.GetUserRegistryValue("Project Explorer", "Closed", false);
            // Explorer width limits are 100 to 400.
            dockMgrMain.ControlPanes[1].MinimumSize = new Size(100, 000);
            dockMgrMain.ControlPanes[1].MaximumSize = new Size(400, 000);

            //Disable text wrap for statusbar
            for (i = 0; i < statusBar.Panels.Count; i++)
                statusBar.Panels[i].WrapText = Infragistics.Win.DefaultableBoolean.False;

            //Set Statusbar colors
            c = Color.Red;
            // Panels 2–4 get red text and panel 5 gets blue.
            statusBar.Panels[2].Appearance.ForeColor = c;
            statusBar.Panels[3].Appearance.ForeColor = c;
            statusBar.Panels[4].Appearance.ForeColor = c;
            c = Color.Blue;
            statusBar.Panels[5].Appearance.ForeColor = c;

            //Turn off Safety Status (for now)
            statusBar.Panels[7].Enabled = false;
            //Allow SG to disable UserErrors panel
            statusBar.Panels[7].Tag = 1;

            //Turn off TP Status (for now)
            statusBar.Panels[6].Enabled = false;

            // The operating mode panel is refreshed before CVMode hides panels 2, 3 and 6.
            AppMain.UpdateOprModeStatus();
            //Turn off Panels if VisionOnlyApp is true
            if (beldaNor.Utils.CVMode)
            {
                statusBar.Panels[2].Visible = false;
                statusBar.Panels[3].Visible = false;
                statusBar.Panels[6].Visible = false;
            }

            this.InitLanguage();

            LoadToolbarPrefs();

            ecCore Core = AppMain;
            // Without an open project, the form is put into its no-project state before the
            // connection list is filled.
            if (!Core.Project.IsOpen)
            {
                Core.SetNoProject();
            }

            // The Connection combo gets a new, empty ValueList, which UpdateConnectionList then
            // fills. Its width is widened to 220 only when the display is scaled and LangID is 3.
            ComboBoxTool CBT = (ComboBoxTool)tbarMgrMain.Toolbars["tbarMain"].Tools["Connection"];
            CBT.ValueList = new Infragistics.Win.ValueList();
            if (Utils.ScaleFactorX != 1 && ecCore.LangID == 3)
                CBT.SharedProps.Width = 220;
            UpdateConnectionList();

            m_loading = false;
            //start timer to open projects when all prefs are set
            tmrOpenProject.Enabled = true;
            this.ResumeLayout();

            //Set Main form properties from registry
            int l = Utils.GetUserRegistryValue("Main Window", "Left", -1);
            int t = Utils.GetUserRegistryValue("Main Window", "Top", -1);
            w = Utils.GetUserRegistryValue("Main Window", "Width", -1);
            h = Utils.GetUserRegistryValue("Main Window", "Height", -1);

            // The stored int of WindowState is read back; when nothing is stored, -1 matches no
            // state and the Maximized branch is skipped.
            FormWindowState FWS = (FormWindowState)Utils.GetUserRegistryValue("Main Window", "State", -1);

            //Make toolbar Customize Button visible
            tbarMgrMain.ShowQuickCustomizeButton = true;
            tbarMgrMain.Toolbars[1].Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.True;
            // Scaling runs before the stored size is assigned, so the stored Width and Height are
            // the size the form ends with.
            beldaNor.Utils.MyPerformScaling(this);
            // The size is restored only when both values are non-negative; a missing value (-1)
            // keeps the designer size.
            if ((w >= 0) && (h >= 0))
            {
                this.Width = w;
                this.Height = h;
            }
            if ((l >= 0) && (t >= 0))
            {
                pt = new Point(l, t);
                // A stored position is used only if it lies on a display that is still connected.
                // Otherwise l and t become -1 so the window is centered; for example, when the
                // window was last on a monitor that is now unplugged.
                if (beldaNor.Utils.IsPointInConnectedDisplay(pt))
                {
                    this.Left = l;
                    this.Top = t;
                }
                else
                {
                    t = -1;
                    l = -1;
                }
            }
            // A maximized state wins over position. A stored minimized state is not restored; such
            // a window opens in normal state at its saved bounds.
            if (FWS == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Maximized;
            }
            else if (l < 0 || t < 0)
                CenterToScreen();
        }

        private void tbarMgrMain_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // While a jog is running, the click is not handled at once. The jog is aborted and the
            // click, with its event args as Param1, is queued as a MainToolClick command.
            // Otherwise ToolClick handles it directly.
            if (AppMain.RobotManager.IsJogInCycle())
            {
                AppMain.RobotManager.AbortJog();
                CGuiCmdQue CmdQue = AppMain.CmdQue;
                CGuiCmdQue Cmd = new CGuiCmdQue { Command = CGuiCmdQue.EGuiCmds.MainToolClick, Param1 = e };
                CmdQue.AddQueCmd(Cmd);
            }
            else ToolClick(e);
        }

        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A value of 0 is FormWindowState.Normal. In that state the live bounds are stored;
            // when maximized or minimized, RestoreBounds is stored instead, so the next load gets
            // the normal-state geometry before applying Maximized.
            int state = (int)this.WindowState;
            Utils.SetUserRegistryValue("Main Window", "State", state);
            if (state == 0)
            {
                Utils.SetUserRegistryValue("Main Window", "Left", this.Left);
                Utils.SetUserRegistryValue("Main Window", "Top", this.Top);
                Utils.SetUserRegistryValue("Main Window", "Width", this.Width);
                Utils.SetUserRegistryValue("Main Window", "Height", this.Height);
            }
            else
            {
                System.Drawing.Rectangle bounds = this.RestoreBounds;
                Utils.SetUserRegistryValue("Main Window", "Left", bounds.Left);
                Utils.SetUserRegistryValue("Main Window", "Top", bounds.Top);
                Utils.SetUserRegistryValue("Main Window", "Width", bounds.Width);
                Utils.SetUserRegistryValue("Main Window", "Height", bounds.Height);
            }
            System.Drawing.Size size = dockMgrMain.DockAreas[1].Size;
            Utils.SetUserRegistryValue("Project Explorer", "Width", size.Width);
            Utils.SetUserRegistryValue("Project Explorer", "Pinned", dockMgrMain.ControlPanes[1].Pinned);
            Utils.SetUserRegistryValue("Project Explorer", "Closed", dockMgrMain.ControlPanes[1].Closed);
            // Stored as an int and read back in frmMain_Load, where 2 means docked right.
            Utils.SetUserRegistryValue("Project Explorer", "DockedLocation", (int)dockMgrMain.DockAreas[1].DockedLocation);

            size = dockMgrMain.DockAreas[0].Size;
            Utils.SetUserRegistryValue("Status Window", "Height", size.Height);
            Utils.SetUserRegistryValue("Status Window", "Pinned", dockMgrMain.ControlPanes[0].Pinned);
            Utils.SetUserRegistryValue("Status Window", "Closed", dockMgrMain.ControlPanes[0].Closed);
            // Toolbar visibility is saved last, after the window and pane values.
            SaveToolbarPrefs();
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If an earlier handler already cancelled the close, nothing is saved or changed.
            if (e.Cancel == true)
                return;

            // In API start mode the close is always cancelled and the window is only hidden. A
            // failed save leaves it visible so the user can react.
            if ((AppMain.StartMode == EStartMode.API) && (ecCore.ShutdownBySystem == false))
            {
                ecCore core = AppMain;
                CProject Project = core.Project;
                // If the open project fails to save, the close is cancelled and the window stays
                // visible. Otherwise the window is hidden, the workspace is saved and SpelCom,
                // when present, is set to operation mode 1.
                if (Project.IsOpen && !Project.Save(false))
                    e.Cancel = true;
                else
                {
                    e.Cancel = true;
                    this.Visible = false;
                    AppMain.Project.SaveProjectWorkspace(false);
                    core = AppMain;
                    if (core.SpelCom != null)
                        core.SpelCom.SetOperationMode(1);
                }
            }
            else
            {
                // Unless the system is shutting down, the controller must agree to disconnect, or
                // the close is cancelled before any dialog or save.
                if (ecCore.ShutdownBySystem == false)
                {
                    if (AppMain.Controller.OKtoDisconnect() == false)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                frmShutdown shutdownDlg = null;
                // The shutdown dialog and the checked save run only when the user closes the
                // window in Program start mode and no system shutdown is in progress.
                if ((e.CloseReason == CloseReason.UserClosing) && (AppMain.StartMode == EStartMode.Program) && (ecCore.ShutdownBySystem == false))
                {
                    if (AppMain.Preferences.Workspace.ShowShutdownDialog == true)
                    {
                        shutdownDlg = new frmShutdown();
                        if (shutdownDlg.ShowDialog() == DialogResult.Cancel)
                        {
                            e.Cancel = true;
                            // On cancel, video is turned back on for the run window if it is
                            // active and showing video, else for the vision guide if it is
                            // visible.
                            if (AppMain.RunWindow.IsActivated && AppMain.RunWindow.IsVideoDisplayed)
                                AppMain.RunWindow.EnableVideo(true);
                            else if (AppMain.VisionGuide.IsVisible())
                                AppMain.VisionGuide.EnableVideo(true);
                            return;
                        }
                    }
                    CProject project = AppMain.Project;
                    // The project is saved only after the dialog is accepted, so cancelling the
                    // dialog saves nothing; a failed save cancels the close.
                    if (project.IsOpen && !project.Save(false))
                    {
                        e.Cancel = true;
                        return;
                    }
                    ecCore core = AppMain;
                    if (core.Preferences.Workspace.ShowShutdownDialog == true)
                    {
                        // The controller gets SHUTDOWN 0 or SHUTDOWN 1 only when connected, then
                        // Windows is shut down or rebooted. Any other result adds nothing to the
                        // normal close.
                        switch (shutdownDlg.ShutdownResult)
                        {
                            case CController.EShutdownResult.ShutdownSystem:
                                if (core.Controller.IsConnected)
                                    AppMain.Controller.ExecSPELCmd("SHUTDOWN 0", false, true, false, 5000);
                                beldaNor.Utils.ShutdownWindows();
                                break;
                            case CController.EShutdownResult.RebootSystem:
                                if (core.Controller.IsConnected)
                                    AppMain.Controller.ExecSPELCmd("SHUTDOWN 1", false, true, false, 5000);
                                beldaNor.Utils.RebootWindows();
                                break;
                        }
                    }
                }
                else //closed by main window close button or system shutdown
                {
                    // Any other close, such as API mode during a system shutdown or a close that
                    // is not by the user, is marked as a system shutdown. The project is saved
                    // with Save(true) and its result is not checked.
                    ecCore.ShutdownBySystem = true;
                    CProject project = AppMain.Project;
                    if (project.IsOpen)
                        project.Save(true);
                }
                // The first close that gets this far is cancelled and sets m_quit; only a later
                // close, with m_quit already true, goes through.
                if (m_quit == false)
                {
                    e.Cancel = true;
                    m_quit = true;
                }
            }
        }

        private void treeExplorer_DoubleClick(object sender, EventArgs e)
        {
            if (treeExplorer.SelectedNode != null)
            {
                // The wait cursor is shown while the item opens and reset to Default at the end.
                beldaNor.Utils.SetCursor(Cursors.WaitCursor);
                // Node names are a 3-character type key followed by the item name.
                string key = treeExplorer.SelectedNode.Name.Substring(0, 3);
                // For example, a node named "abcMain" gives the key "abc" and the item name
                // "Main". Node names must be at least three characters long for Substring to
                // succeed.
                string name = treeExplorer.SelectedNode.Name.Substring(3);
                if (key == PROJEX_KEY_PRGFILE)
                {
                    // The first program file with a matching name is opened; if no name matches,
                    // nothing happens. The include, point and force file branches below work the
                    // same way.
                    foreach (CProgramFile prgFile in AppMain.Project.ProgramFiles)
                    {
                        if (prgFile.Name == name)
                        {
                            prgFile.Open();
                            break;
                        }
                    }
                }
                else if (key == PROJEX_KEY_INCFILE)
                {
                    foreach (CIncludeFile incFile in AppMain.Project.IncludeFiles)
                    {
                        if (incFile.Name == name)
                        {
                            incFile.Open();
                            break;
                        }
                    }
                }
                else if (key == PROJEX_KEY_POINTFILE)
                {
                    foreach (CPointFile ptFile in AppMain.Project.PointFiles)
                    {
                        if (ptFile.Name == name)
                        {
                            ptFile.Open();
                            break;
                        }
                    }
                }
                else if (key == PROJEX_KEY_FORCEFILE)
                {
                    foreach (CForceFile fFile in AppMain.Project.ForceFiles)
                    {
                        if (fFile.Name == name)
                        {
                            fFile.Open();
                            break;
                        }
                    }
                }
                else if (key == "iol")
                    AppMain.IOLabelEditor.Show(this);
                else if (key == "uer")
                    AppMain.UserErrorEditor.Show(this);
                else if (key == "mac")
                    AppMain.MacroWindow.Show(this, 0);
                else if (key == "fun")
                    AppMain.Project.ShowFunction(treeExplorer.SelectedNode.Text);
                else if (key == PROJEX_KEY_VSEQUENCE)
                {
                    ecCore core = AppMain;
                    // The sequence is selected only if the vision guide reports that it was shown;
                    // if Show returns false, nothing is selected. The calibration, form and force
                    // sequence branches follow the same rule.
                    if (core.VisionGuide.Show(core.MainForm) == true)
                        AppMain.VisionGuide.SetCurrSeqObj(name, "", true);
                }
                else if (key == PROJEX_KEY_VCALIB)
                {
                    ecCore core = AppMain;
                    if (core.VisionGuide.Show(core.MainForm) == true)
                        AppMain.VisionGuide.SetCurrCal(name, true);
                }
                else if (key == PROJEX_KEY_FORM)
                {
                    ecCore core = AppMain;
                    if (core.GUIBuilder.Show(core.MainForm) == true)
                        AppMain.GUIBuilder.SetCurrFormControl(name, "");
                }
                else if (key == PROJEX_KEY_FSEQUENCE)
                {
                    ecCore core = AppMain;
                    if (core.ForceGuide.Show(core.MainForm) == true)
                        AppMain.ForceGuide.SetCurrSeqObj(name, "", true);
                }
                // Resets the cursor for every node key, including keys that match no branch.
                beldaNor.Utils.SetCursor(Cursors.Default);
            }
        }

        #endregion
    }
}

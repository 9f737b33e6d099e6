/*
 * Runs the main form's startup and event handling. A one-shot timer logs in, connects, opens or
 * builds the project, and then takes one of two paths: it runs an operator UI until that UI closes
 * (auto start), or it prepares the editing workspace. A second timer passes control to the
 * application's command processing about every 10 ms, or ends the application once m_quit is set.
 * Other handlers cover keyboard shortcuts, jumping from status-window entries to labels, user
 * errors, program lines or points, rebuilding dynamic menu items before a toolbar dropdown opens,
 * the explorer context menu, and switching connections. State shared across handlers includes
 * m_quit, m_cmdUpdateTime, m_lastConnectionIndex and m_lastWindowState.
 */
#pragma warning disable 0162
#pragma warning disable 0219
#pragma warning disable 0414

namespace beldaTo
{

  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using System.IO;
  using System.Threading;
  using System.Diagnostics;
  using AxProgEdit70;
  using Infragistics.Win.UltraWinToolbars;

  partial class frmMain : Form
  {

    //---------------
    private void tmrOpenProject_Tick(object sender, EventArgs e)
    {

      // The timer is disabled first so this startup sequence runs only once. Clearing m_quit and
      // enabling tmrCommand lets queued GUI commands be processed whenever messages are pumped,
      // including during the modal windows shown below.
      tmrOpenProject.Enabled = false;
      m_init = true;
      m_activated = true;
      m_quit = false;
      tmrCommand.Enabled = true;

      int error;
      CController controller;
      CSecurity security;
      CProject project;

      // In auto start, every step below that fails ends startup and exits the UI thread; none of
      // them falls back to the editing workspace.
      if (AppMain.StartMode == beldaNor.EStartMode.Auto)
      { // Restart application in GUI runtime mode

        security = AppMain.Security;
        string blankStr = "";
        error = security.Login(blankStr, blankStr);
        // A nonzero login result always exits the thread. Only a positive code also shows the
        // controller's message for that code and calls EndApplication; any other nonzero result
        // exits without either.
        if (error != 0)
        {
          // Note: Always quit in GUI mode if login is cancelled
          if (error > 0)
          {
            beldaNor.Utils.MsgBox(AppMain.Controller.GetErrorMsg(error), MessageBoxIcon.Hand);
            AppMain.EndApplication();
          }
          Application.ExitThread();
          return;
        }

        // Always connect
        controller = AppMain.Controller;
        // Connects with the first flag set and the other four cleared, using the currently
        // selected connection. Any nonzero return ends the application without a message here.
        if (controller.Connect(true, false, false, false, false, controller.CurrConnection) != 0)
        {
          AppMain.EndApplication();
          Application.ExitThread();
          return;
        }

        // Open project
        if (AppMain.Project.Open(false) != 0)
        {
          beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(1359) + "\n\n" + beldaNor.CCaptions.GetCaption(1362));
          AppMain.EndApplication();
          Application.ExitThread();
          return;
        }

        // Verify that the project has been compiled
        controller = AppMain.Controller;
        // Only a robot controller needs the PC project open and built. An unopened project or a
        // failed build ends startup with a caption message.
        if (controller.ControlDevice == CController.EControlDevice.Robot) // Only build if controlling robot
        {
          project = AppMain.Project;
          if (!project.IsOpen)
          {
            beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(1661));
            AppMain.EndApplication();
            Application.ExitThread();
            return;
          }
          if (!project.BuildComplete)
          {
            // Program mode is set before Build runs when the project is not yet built.
            controller.SetOperationMode(CController.EOperationMode.Program);
            if (!AppMain.Project.Build(false))
            { // Build failed
              beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(1359) + "\n\n" + beldaNor.CCaptions.GetCaption(1363));
              AppMain.EndApplication();
              Application.ExitThread();
              return;
            }
          }
        }
        else
        { // Controller devices other than robot
          if (!controller.IsProjectSameAsPCProject())
          { // Open project so can compare for changes later
            AppMain.Project.OpenTempFromController();
          }
        }

        // Auto mode from program mode (Needed for RTC due to login issue)
        controller = AppMain.Controller;
        // A switch to Auto is requested only when no tasks run and the controller is not already
        // in Auto. A nonzero result from SetOperationMode ends the application.
        if (!controller.TasksRunning && controller.OperationMode != CController.EOperationMode.Auto)
        {
          if (controller.SetOperationMode(CController.EOperationMode.Auto) != 0)
          {
            AppMain.EndApplication();
            Application.ExitThread();
            return;
          }
        }

        Application.UseWaitCursor = false;

        frmAbout.CloseWindow();

        // The built GUI runs only for a robot controller with the GUIBuilder option active and a
        // startup form index above zero. Every other case shows the operator window modally. Both
        // paths end the application afterwards.
        if (AppMain.Controller.ControlDevice == CController.EControlDevice.Robot &&
            AppMain.Options.IsOptionActive(EOptions.GUIBuilder) && AppMain.GUIBuilder.GUI.StartupForm > 0)
        {
          AppMain.RunningGUI = true;
          beldaNor.Utils.SetCursor(Cursors.Default);
          AppMain.GUIBuilder.GShowDialog(AppMain.GUIBuilder.GUI.get_Forms(AppMain.GUIBuilder.GUI.StartupForm).Name);

          // This loop keeps the UI responsive, pumping messages and sleeping 10 ms per pass, until
          // the GUI reports no dialogs open. Only then is the controller disconnected and
          // RunningGUI cleared.
          do
          {
            beldaNor.Utils.MyDoEvents();
            Thread.Sleep(10);
          }
          while (AppMain.GUIBuilder.GUI.DialogsOpened);

          AppMain.Controller.Disconnect();
          AppMain.RunningGUI = false;
        }
        else
        {
          AppMain.OperatorWindow.ShowDialog();
        }

        AppMain.EndApplication();
        Application.ExitThread();

      }
      else
      {  // Regular mode

        // Regular mode prepares the editing workspace and leaves the form running instead of
        // ending the application.
        Application.UseWaitCursor = false;
        frmAbout.CloseWindow();

        // A start by the API skips the login and does not make the form visible here.
        if (AppMain.StartMode != beldaNor.EStartMode.API)
        {
          this.Visible = true;
          security = AppMain.Security;
          string blankStr = "";
          error = security.Login(blankStr, blankStr);
          // Same login rules as auto start: a positive code shows a message and ends the
          // application, and any nonzero result exits the thread.
          if (error != 0)
          {
            if (error > 0)
            {
              beldaNor.Utils.MsgBox(AppMain.Controller.GetErrorMsg(error), MessageBoxIcon.Hand);
              AppMain.EndApplication();
            }
            Application.ExitThread();
            return;
          }
        }

        controller = AppMain.Controller;
        // On the first session a startup connection is attempted only when ConnectAtStartup is
        // set. Its result is not checked, so startup continues whether or not it connects.
        if (AppMain.FirstSession)
        { // Connect and position to current project
          if (AppMain.Controller.ConnectAtStartup)
          {
            controller.Connect(false, true, true, false, false, controller.CurrConnection);
          }
        }

        controller = AppMain.Controller;
        if (AppMain.FirstSession)
        {
          if (AppMain.Controller.IsConnected)
          {
            // Switch to local program (put in cold edit/debug mode) if connected
            controller = AppMain.Controller;
            // Program mode is requested only when connected, no tasks run and the start did not
            // come from the API.
            if (!controller.TasksRunning && AppMain.StartMode != beldaNor.EStartMode.API)
            {
              controller.SetOperationMode(CController.EOperationMode.Program); // If fails, do nothing (process is not running anyway)
            }
          }
        }

        if (AppMain.StartMode != beldaNor.EStartMode.API)
        {
          // The last project is reopened only on the first session, outside API starts, when the
          // workspace is not set to start with no project and a project file name is known.
          // OKtoOpen decides whether it may open and fills readOnly, which is applied before Open.
          if (AppMain.FirstSession && AppMain.Preferences.Workspace.SessionStartMode != (int)CPreferences.ESessionStartMode.NoProject)
          {
            bool readOnly = false;
            if (!String.IsNullOrEmpty(AppMain.Project.ProjectFile))
            {
              project = AppMain.Project;
              if (project.OKtoOpen(project.ProjectFile, ref readOnly))
              {
                AppMain.Project.ReadOnly = readOnly;
                AppMain.Project.Open(false);
              }
            }
          }
        }

        // Project status is refreshed only if a connection exists by this point.
        if (AppMain.Controller.IsConnected)
        {
          AppMain.Controller.UpdateProjectStatus();
        }

        beldaNor.EStartMode startMode = AppMain.StartMode;
        // The tip of the day appears only for a Program start mode with the preference turned on.
        if (startMode == beldaNor.EStartMode.Program && AppMain.Preferences.Workspace.ShowTipOfDay)
        {
          frmTipOfDay.ShowTipOfDay(AppMain);
        }

        // The debug window opens at startup only if the debugger is enabled and the machine
        // registry value ShowDebugWindow under Misc is true. A missing value reads as false.
        if (AppMain.Debugger.DebugEnabled && beldaNor.Utils.GetMachineRegistryValue("Misc", "ShowDebugWindow", false))
        {
          AppMain.Debugger.ShowDebugWindow(this);
        }

        // Raised only after login, connection and project opening have finished in regular mode.
        ecCore.ReadyForCommands = true;

        beldaNor.Utils.SetCursor(Cursors.Default);

      } // End regular mode

    } // End of tmrOpenProject_Tick()


    /// <summary>
    /// Collapsing and expanding swap both the normal and selected icons so the folder image stays
    /// the same whether or not the node is selected. SetNodeStatus records the state, false when
    /// collapsed and true when expanded.
    /// </summary>
    private void treeExplorer_AfterCollapse(object sender, TreeViewEventArgs e)
    {
      e.Node.ImageIndex = IMGINDEX_FOLDERCLOSED;
      e.Node.SelectedImageIndex = IMGINDEX_FOLDERCLOSED;
      SetNodeStatus(e.Node, false);
    }

    private void treeExplorer_AfterExpand(object sender, TreeViewEventArgs e)
    {
      e.Node.ImageIndex = IMGINDEX_FOLDEROPEN;
      e.Node.SelectedImageIndex = IMGINDEX_FOLDEROPEN;
      SetNodeStatus(e.Node, true);
    }

    private void frmMain_KeyPress(object sender, KeyPressEventArgs e)
    {
    }

    private void frmMain_KeyDown(object sender, KeyEventArgs e) // 6.9.6
    {
      // F1 with no modifiers picks help by priority: the focused status window, then the focused
      // explorer, then an active simulator, then the active MDI child, and finally the overview
      // topic.
      if (!e.Shift && !e.Control && !e.Alt)
      {
        if(e.KeyCode == Keys.F1)
        {
          if (txtStatus.Focused)
            AppMain.ShowHelp(EHelpID.StatusWindow);
          else if (treeExplorer.Focused)
            AppMain.ShowHelp(EHelpID.ProjectExplorer);
          else if (AppMain.Simulator.IsActivated())
            AppMain.Simulator.ShowHelp();
          else if (ActiveMdiChild != null)
            ((CMyMdiChild)ActiveMdiChild).ShowHelp();
          else
            AppMain.ShowHelp(EHelpID.GUIOverview);
        }
      }
      else if (!e.Shift && !e.Control && e.Alt)
      {
        // Alt with F1 to F12 queues a macro-open command carrying the key code, but only while a
        // project is open. Alt+F4 is excluded, so it is never queued as a macro.
        if (AppMain.Project.IsOpen && (e.KeyCode >= Keys.F1 && e.KeyCode <= Keys.F12) && e.KeyCode != Keys.F4)
        {
          AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.MacrosOpen, e.KeyCode);
        }
      }
      else if (e.Shift && e.Control && !e.Alt)
      {
        switch (e.KeyCode)
        {
          case Keys.F11:
            {
              // Ctrl+Shift+F11 toggles display of caption IDs when ShiftF11Enabled allows it.
              // Menus and the project explorer are rebuilt so every caption is redrawn in the new
              // form.
              if (ecCore.ShiftF11Enabled)
              {
                beldaNor.Utils.SetCursor(Cursors.WaitCursor);
                beldaNor.CCaptions.ShowIDs = beldaNor.CCaptions.ShowIDs ? false : true;
                InitMenus();
                UpdateProjectExplorer();
                beldaNor.Utils.SetCursor(Cursors.Default);
              }
              break;
            }
          case Keys.F12:
            {
              if (e.Shift && e.Control)
              {
                AppMain.Debugger.ShowDebugWindow(this);
              }
              break;
            }
        }
      }
    }

    private void tmrCommand_Tick(object sender, EventArgs e)
    {
      // The quit check comes first, so once m_quit is set the timer stops and the application
      // exits before any more command processing.
      if (m_quit)
      {
        tmrCommand.Stop();
        AppMain.EndApplication();
        Application.Exit();
      }
      else if (m_cmdUpdateTime.ElapsedMilliseconds >= 10) // Every 10 ms
      {
        // The stopwatch is restarted each time work runs, so ProcessCmdsAndUpdate runs at most
        // once per 10 ms of elapsed time however often the timer ticks.
        m_cmdUpdateTime.Stop();
        m_cmdUpdateTime.Reset();
        m_cmdUpdateTime.Start();

        AppMain.ProcessCmdsAndUpdate();
      }
    }

    private void txtStatus_DblClick(object sender, EventArgs e)
    {
      int error = 0, index = 0;
      string strMsg = null;
      // GetErrorInfo fills the error code, index and message text for the status entry. A code of
      // 0 means there is nothing to navigate to.
      txtStatus.GetErrorInfo(-1, ref error, ref index, ref strMsg);
      if (error == 0)
      {
        return;
      }
      if (error == 99998)
      {
        // For code 99998 the message text must hold a whole number, which int.Parse reads as the
        // label. Labels fall into groups of three: 0-2 give type 0, 3-5 give type 1 and 6-8 give
        // type 2, and any other value keeps 0. For example, label 4 gives labelType 1. GetIOLabel
        // then fills the name used to open the I/O label editor.
        int label = int.Parse(strMsg);
        int labelType = 0;
        switch (label)
        {
          case 0:
          case 1:
          case 2:
            labelType = 0;
            break;
          case 3:
          case 4:
          case 5:
            labelType = 1;
            break;
          case 6:
          case 7:
          case 8:
            labelType = 2;
            break;
        }
        string labelName = null;
        string labelComment = null;
        bool labelForceCalFile = false;
        beldaTo.CIOLabelEditor.GetIOLabel(AppMain.IOLabelEditor.AppMain.Controller,
                                         AppMain.IOLabelEditor.AppMain.Project,
          label, index, ref labelName, ref labelComment,
          ref labelForceCalFile, false);

        AppMain.IOLabelEditor.Show(AppMain.MainForm, labelType, labelName);
      }
      else if (error == 99997)
      {
        // Code 99997 passes the message text straight to the user error editor.
        AppMain.UserErrorEditor.Show(AppMain.MainForm, strMsg);
      }
      else if (index >= 0)
      { // Position to point or line in point editor or programs
        int i = 0, edType;
        IProjectDoc doc;
        // The check before the do-while keeps an empty document list from being indexed.
        if (i < AppMain.Project.ProjectDocs.Count)
        {
          do
          {
            doc = (IProjectDoc)AppMain.Project.ProjectDocs[i];
            edType = doc.DocType;
            switch (edType)
            {
              case CProjectDoc.DTYPE_PROGRAM:
              case CProjectDoc.DTYPE_RUNINC: // 7.01
                {
                  CSourceEditor sEditor = (CSourceEditor)doc;
                  if (index > 0 && doc.FileName == strMsg)
                  {
                    sEditor.Open();
                    sEditor.m_frmEditors[0].txtEdit.Focus();
                    sEditor.m_frmEditors[0].txtEdit.SetCurrLineCol(index, 1);
                    sEditor.m_frmEditors[0].txtEdit.CaretToMiddle();
                    return;
                  }
                  break;
                }
              case CProjectDoc.DTYPE_POINTS:
                {
                  if (doc.FileName == strMsg)
                  {
                    ((CPointFile)doc).ShowPoint(index);
                  }
                  break;
                }
            }
            i = i + 1;
          }
          while (i < AppMain.Project.ProjectDocs.Count);
        }
      }
    }

    //--------------
    private void tbarMgrMain_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
    {
      if (AppMain.RobotManager.IsJogInCycle())
      { // Prevent the menus from messing up jog if it is really moving and was stopped in error and stuck in Jog overtravel resolution
        AppMain.RobotManager.AbortJog();
      }

      // The recent-projects submenu is rebuilt each time the Project menu drops down, and is
      // disabled while in monitor mode or with tasks running. Old entries are found by the first
      // 11 characters of their key and removed from both the popup and the manager. The scan runs
      // from the end so removals never shift entries not yet visited.
      if (e.Tool.Key == "Project")
      {
        PopupMenuTool projectOpenRecentTool = (PopupMenuTool)tbarMgrMain.Tools["ProjectOpenRecent"];
        if (!AppMain.Controller.MonitorMode && !AppMain.Controller.TasksRunning)
        {
          int r = projectOpenRecentTool.Tools.Count - 1;
          if (r >= 0)
          {
            do
            {
              if (String.Compare(projectOpenRecentTool.Tools[r].Key, 0, "ProjectList", 0, 11) == 0)
              {
                ButtonTool tool = (ButtonTool)projectOpenRecentTool.Tools[r];
                projectOpenRecentTool.Tools.Remove(tool);
                tbarMgrMain.Tools.Remove(tool);
              }
              r = r - 1;
            }
            while (r >= 0);
          }

          // An empty recent list leaves the submenu disabled with no entries.
          if (AppMain.Project.RecentProjects.Count == 0)
          {
            projectOpenRecentTool.SharedProps.Enabled = false;
          }
          else
          {
            projectOpenRecentTool.SharedProps.Enabled = true;
            int i = 0;
            if (0 < AppMain.Project.RecentProjects.Count)
            {
              do
              {
                StateButtonTool projectListTool;
                // Keys count from 0 but captions from 1, and the caption shows the project's
                // folder rather than its file name. For example, the second recent project gets
                // key ProjectList1 and caption "2 " followed by its directory.
                projectListTool = new StateButtonTool("ProjectList" + i);

                FileInfo fileInfo = new FileInfo(AppMain.Project.RecentProjects[i]);
                projectListTool.SharedProps.Caption = string.Format("{0} {1}", i + 1, fileInfo.DirectoryName);

                tbarMgrMain.Tools.Add(projectListTool);
                projectOpenRecentTool.Tools.Add(projectListTool);

                i = i + 1;
              }
              while (i < AppMain.Project.RecentProjects.Count);
            }
          }
        }
        else
        {
          projectOpenRecentTool.SharedProps.Enabled = false;
        }
      }
      else if (e.Tool.Key == "Window")
      {
        // Add windows to Windows menu
        PopupMenuTool windowsTool = (PopupMenuTool)tbarMgrMain.Tools["Window"];
        // Earlier window entries and the trailing WindowWindows button are removed from both the
        // popup and the manager before the list is rebuilt, scanning backwards for the same reason
        // as the project list.
        int k = windowsTool.Tools.Count - 1;
        if (k >= 0)
        {
          do
          {
            if (String.Compare(windowsTool.Tools[k].Key, 0, "WindowList", 0, 10) == 0)
            {
              StateButtonTool sTool = (StateButtonTool)windowsTool.Tools[k];
              windowsTool.Tools.Remove(sTool);
              tbarMgrMain.Tools.Remove(sTool);
            }
            else if (windowsTool.Tools[k].Key == "WindowWindows")
            {
              ButtonTool bTool = (ButtonTool)windowsTool.Tools[k];
              windowsTool.Tools.Remove(bTool);
              tbarMgrMain.Tools.Remove(bTool);
            }
            k = k - 1;
          }
          while (k >= 0);
        }
        int wIndex = 0;
        int i = 0;
        if (0 < MdiChildren.Length)
        {
          do
          {
            // Only visible MDI children are listed. The key uses the count before incrementing and
            // the caption the count after, so the first entry is WindowList0 with caption "&1
            // title", which gives it an access key. The entry whose text matches the active child
            // is checked.
            if (MdiChildren[i].Visible)
            {
              int kk = wIndex;
              StateButtonTool windowTool = new StateButtonTool("WindowList" + kk);
              wIndex = wIndex + 1;
              windowTool.SharedProps.Caption = string.Format("&{0} {1}", wIndex, MdiChildren[i].Text);
              windowTool.SharedProps.Tag = MdiChildren[i].Text;
              windowTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
              if (MdiChildren[i].Text == ActiveMdiChild.Text)
              {
                windowTool.Checked = true;
              }
              tbarMgrMain.Tools.Add(windowTool);
              windowsTool.Tools.Add(windowTool);
              // The break after the eighth visible window caps the list at eight entries.
              if (wIndex > 7)
              {
                break;
              }
            }
            i = i + 1;
          }
          while (i < MdiChildren.Length);

          // With at least one entry, the first is marked as the start of a group, and a
          // WindowWindows button captioned by caption 1802 is appended after the list.
          if (wIndex > 0)
          {
            windowsTool.Tools["WindowList0"].InstanceProps.IsFirstInGroup = true;

            ButtonTool tool = new ButtonTool("WindowWindows");
            tool.SharedProps.Caption = beldaNor.CCaptions.GetCaption(1802);
            tbarMgrMain.Tools.Add(tool);
            windowsTool.Tools.Add(tool);
          }
        }
      }
      else if (e.Tool.Key == "Tools")
      {
        byte visible;
        // The force monitor item is visible when force guidance is enabled or legacy force sensors
        // exist, and never in CV mode.
        if ((AppMain.ForceGuide.Enabled || AppMain.LegacyForceSensing.Sensors.Count > 0) && !beldaNor.Utils.CVMode)
          visible = 1;
        else
          visible = 0;
        tbarMgrMain.Tools["ToolsForceMonitor"].SharedProps.Visible = visible != 0;
      }
    }

    //6.4 No longer used
    private void tbarMgrMain_AfterToolCloseup(object sender, ToolDropdownEventArgs e)
    {
    }



    //--------------
    private void treeExplorer_Click(object sender, EventArgs e) // 7.20
    {
    }

    private void treeExplorer_MouseDown(object sender, MouseEventArgs e)
    {
      // The explorer context menu opens only on a right click, with a project open, not read-only,
      // and the controller not in monitor mode.
      if (e.Button == MouseButtons.Right)
      {
        ecCore m_appMain = AppMain;
        CProject project = m_appMain.Project;
        if (project.IsOpen && !project.ReadOnly && !m_appMain.Controller.MonitorMode)
        {
          Point pt = new Point(e.X, e.Y), xy = pt;
          treeExplorer.PointToClient(xy);
          TreeNode treeNode = treeExplorer.GetNodeAt(xy);
          if (treeNode != null)
          {
            bool canDelete = false, isOpenable = false, canOpen = true;
            // The node's bounds are widened to start at x = 0 so a click anywhere left of the text
            // on that row, such as on the icon or indent, also counts. For example, bounds X = 40,
            // Width = 60 become X = 0, Width = 100.
            Rectangle rect = treeNode.Bounds;
            rect.Width = rect.Width + rect.X;
            rect.X = 0;
            if (rect.Contains(xy))
            {
              treeExplorer.SelectedNode = treeNode;
              // The first three characters of the node's Name decide the allowed actions, so node
              // names must be at least three characters long. Program, include, point and force
              // files can be deleted. Vision sequence, vision calibration and force sequence nodes
              // are openable. The other listed prefixes keep only Open, and an unknown prefix
              // disables Open. A click outside the widened row keeps the defaults: Open allowed,
              // nothing deletable or openable.
              string keyType = treeNode.Name.Substring(0, 3);
              if (keyType == PROJEX_KEY_PRGFILE)
              {
                canDelete = true;
              }
              else if (keyType == PROJEX_KEY_INCFILE)
              {
                canDelete = true;
              }
              else if (keyType == PROJEX_KEY_POINTFILE)
              {
                canDelete = true;
              }
              else if (keyType == PROJEX_KEY_FORCEFILE)
              {
                canDelete = true;
              }
              else if (keyType == "iol")
              {
              }
              else if (keyType == "uer")
              {
              }
              else if (keyType == "fun")
              { 
              }
              else if (keyType == PROJEX_KEY_VSEQUENCE)
              {
                isOpenable = true;
              }
              else if (keyType == PROJEX_KEY_VCALIB)
              {
                isOpenable = true;
              }
              else if (keyType == PROJEX_KEY_FORM)
              {
              }
              else if (keyType == "mac")
              {
              }
              else if (keyType == PROJEX_KEY_FSEQUENCE)
              {
                isOpenable = true;
              }
              else
              {
                canOpen = false;
              }
            }
            // Every action needs no tasks running. Rename and Remove share the deletable-file
            // rule. Delete also accepts openable items, and both Delete and Rename/Remove also
            // need the project to be writable.
            byte newEnabled = (byte)(!m_appMain.Controller.TasksRunning ? 1 : 0);
            tbarMgrMain.Tools["prjExNew"].SharedProps.Enabled = (newEnabled != 0);
            byte openEnabled;
            if (canOpen && !m_appMain.Controller.TasksRunning)
              openEnabled = 1;
            else
              openEnabled = 0;
            tbarMgrMain.Tools["prjExOpen"].SharedProps.Enabled = (openEnabled != 0);
            byte renameEnabled;
            if (canDelete && !m_appMain.Controller.TasksRunning && !m_appMain.Project.ReadOnly)
              renameEnabled = 1;
            else
              renameEnabled = 0;
            bool renameEnabledB = (renameEnabled != 0);
            tbarMgrMain.Tools["prjExRename"].SharedProps.Enabled = renameEnabledB;
            tbarMgrMain.Tools["prjExRemove"].SharedProps.Enabled = renameEnabledB;
            byte removeEnabled;
            if ((canDelete || isOpenable) && !m_appMain.Controller.TasksRunning && !m_appMain.Project.ReadOnly)
              removeEnabled = 1;
            else
              removeEnabled = 0;
            tbarMgrMain.Tools["prjExDelete"].SharedProps.Enabled = (removeEnabled != 0);
            tbarMgrMain.ShowPopup("PrjExContext");
          }
        }
      }
    }

    //--------------
    private void txtStatus_Enter(object sender, EventArgs e)
    {
    }

    //--------------
    private void txtStatus_Leave(object sender, EventArgs e)
    {
      // Copy is disabled on leaving the status window. Mouse-up and key-up re-enable it only while
      // text is selected there.
      AppMain.EnableGUICommand("EditCopy", false);
    }

    private void txtStatus_MouseUpEvent(object sender, _DProgeditEvents_MouseUpEvent e)
    {
      AppMain.EnableGUICommand("EditCopy", txtStatus.TextSelected());
    }

    private void txtStatus_KeyUpEvent(object sender, _DProgeditEvents_KeyUpEvent e)
    {
      AppMain.EnableGUICommand("EditCopy", txtStatus.TextSelected());
    }

    private void tbarMgrMain_ToolValueChanged(object sender, ToolEventArgs e)
    {
      bool dummy = true;
      bool disconnected = false;

      if (e.Tool.Key == "Connection")
      {
        ComboBoxTool connectTool = (ComboBoxTool)(tbarMgrMain.Toolbars["tbarMain"].Tools["Connection"]);

        // The change is handled only when the tool's Tag is not true. Tag must hold a bool, since
        // it is unboxed directly.
        if ((bool)(object)connectTool.Tag != dummy)
        {
          beldaNor.Utils.SetCursor(Cursors.WaitCursor);

          if (AppMain.Controller.IsConnected)
          {
            // Reselecting the connection already in use does nothing. If disconnecting is refused,
            // the combo goes back to m_lastConnectionIndex and no connection is attempted.
            if (AppMain.Controller.CurrConnection == connectTool.SelectedIndex)
            { // Ignore
              beldaNor.Utils.SetCursor(Cursors.Default);
              return;
            }
            else if (AppMain.Controller.OKtoDisconnect())
            {
              // Note, disconnect will close project
              AppMain.Controller.Disconnect();
              // Putting the open on command queue ensures that disconnect will be called first
              AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.DisconnectClose);
              disconnected = true;
            }
            else
            {
              connectTool.SelectedIndex = m_lastConnectionIndex;
              beldaNor.Utils.SetCursor(Cursors.Default);
              return;  // Do not connect
            }
          }

          // Index 0 means no connection, so only a higher index is tried. A failed connect resets
          // the combo to 0, and a successful one saves the controller settings.
          if (connectTool.SelectedIndex > 0)
          { // Attempt to connect
            AppMain.Controller.CurrConnection = connectTool.SelectedIndex;

            if (AppMain.Controller.ConnectFromGUI(false) != 0)
            { // If fails, revert back to command line mode
              connectTool.SelectedIndex = 0;
            }
            else
            {
              AppMain.Controller.SaveSettings();
            }
          }

          // DisconnectClose is queued at most once per change: either right after an explicit
          // disconnect, or here when the change ends without a connection.
          if (!AppMain.Controller.IsConnected && !disconnected)
          {
            // So that it shows back on command line
            AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.DisconnectClose);
          }

          // The final selection is remembered as the value to revert to if a later disconnect is
          // refused.
          m_lastConnectionIndex = connectTool.SelectedIndex;

          beldaNor.Utils.SetCursor(Cursors.Default);
        }
      }
    }


    //--------------
    private void frmMain_SizeChanged(object sender, EventArgs e) // 6.7d
    {
      // Keeps m_lastWindowState in step with WindowState after each size change, assigning only
      // when the state actually differs.
      if (m_lastWindowState != WindowState)
      {
        m_lastWindowState = WindowState;
      }
    }

  }
}

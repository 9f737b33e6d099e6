/*
 * Starts the application and runs its GUI commands. InitApplication sets the paths, the language
 * and the preferences, then builds the controller, the windows and the guides in a fixed order,
 * starting the process server before the parts created after it; a false return stops start-up.
 * Commands queued on CmdQue are drained on the GUI thread by ProcessCmdsAndUpdate, which hands
 * each to ExecGuiCmd, and that passes it to the part the command names. Controller events arrive
 * through the same queue, and ProcessControllerEvent fans them out to the status displays and the
 * open windows.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using beldaNor;

namespace beldaTo
{
    internal partial class ecCore
    {
        /// <summary>
        /// Language IDs as LangID holds them (0 English, 1 Japanese, 2 German, 3 French,
        /// 4 Chinese traditional, 5 Chinese simplified, then Spanish and the two Korean ones).
        /// </summary>
        public enum eLanguageID
        {
            cEnglishUSA = 0,
            cGermany = 2,
            cSpainSpanish = 6,
            cKoreaHangul = 7,
            cAmericaKorean = 9
        }

        /// <summary>
        /// The same LangID numbers under the names of the project dialogs.
        /// </summary>
        public enum ELanguages
        {
            ENGLISH = 0,
            GERMAN = 2,
            FRENCH = 3,
            SPANISH = 6,
            ITALIAN = 8
        }

        /// <summary>
        /// File types of the project documents: programs are 1, include files 2, point files 3.
        /// </summary>
        public enum EFileTypes
        {
            /// <summary>
            /// Force files take the next number after the three types the summary lists.
            /// </summary>
            ForceFile = 4
        }

        /// <summary>
        /// Base of the application-defined window message range; ShutDownRCMessage is an offset
        /// from it.
        /// </summary>
        private const int WM_APP = 0x8000;

        //============================================================================
        // Start-up
        //============================================================================

        /// <summary>
        /// ** ecCore:InitApplication **
        ///
        /// Reads the install paths and the language, creates every part of the application and
        /// starts the process server. Returns false when the application can't run; the caller
        /// then ends it.
        /// </summary>
        /// <param name="commandLine">the command line the program was started with</param>
        public bool InitApplication(string commandLine)
        {
            // Only the first session of the program starts and owns the process server; a later
            // one finds the first one's process running.
            FirstSession = GetProcessesByName("erc70").Length <= 1;
            // The Process lookup above counts this process too, so a count of 1 means no other
            // session is running.
            InstanceCount++;
            ShutdownEvent = new EventWaitHandle(false, EventResetMode.ManualReset);
            // 0x8000 + 0x170 gives message number 0x8170.
            ShutDownRCMessage = WM_APP + 0x170;
            // Version 6.1 gives Windows7, while version 6.0 gives WindowsVista.
            OperatingSystem = Environment.OSVersion.Version.Major >= 6 && Environment.OSVersion.Version.Minor >= 1 ?
                EOperatingSystem.Windows7 : EOperatingSystem.WindowsVista;

            Utils.Initialize();
            // Paths are set before any preference or caption is read, because the folders they
            // name come from here.
            InitPaths();

            Preferences = new CPreferences();
            Preferences.AppMain = this;
            // Only the language is loaded first, so that a failure in InitLanguage ends start-up
            // before the full preferences, the splash or any window exists.
            Preferences.Language.Load();
            LangID = Preferences.Language.LangID;
            if (!InitLanguage())
                return false;
            Preferences.Load();

            // The configured start mode: Auto starts the operator window, anything else the IDE.
            StartMode = Preferences.Startup.StartMode == EStartMode.Auto ? EStartMode.Auto : EStartMode.Program;
            GUIMode = Preferences.Startup.GUIMode;
            Utils.StartMode = StartMode;

            // ToUpper makes the /HIDE switch match in any case; a CVSlave session never shows the
            // splash.
            if (!Utils.CVSlave && commandLine.ToUpper().IndexOf("/HIDE") < 0)
                frmAbout.ShowSplash();

            // The command queue is built before every other part, so that parts created below can
            // already queue commands.
            CmdQue = new CGuiCmdQue();
            CmdQue.AppMain = this;
            CmdQue.Initialize();

            Security = new CSecurity(this);
            // Controller comes first because Robots and DriveUnits take it as soon as they are
            // made.
            Controller = new CController();
            Controller.AppMain = this;
            Robots = new CRobots();
            Robots.Controller = Controller;
            DriveUnits = new CDriveUnits();
            DriveUnits.Controller = Controller;
            IOStatus = new CIOStatus(Controller);
            Options = new COptions(this);
            Options.Initialize();

            Parser = new CParser(this);
            // The project's main functions, as the operator window's programs name them.
            MainFunctionNames = new string[CProject.NUM_OPR_PROGRAMS];
            // The name is "main" for index 0 and "main" plus the index after that; index 2 gives
            // "main2".
            for (int i = 0; i < MainFunctionNames.Length; i++)
                MainFunctionNames[i] = "main" + ((i == 0) ? "" : i.ToString());
            Project = new CProject(this, true);
            ProjectSync = new CProjectSync();
            ProjectSync.AppMain = this;
            Debugger = new CDebugger();
            Debugger.AppMain = this;
            FindReplace = new CFindReplace();
            FindReplace.AppMain = this;
            CommandWindow = new CCommandWindow();
            CommandWindow.AppMain = this;
            MacroWindow = new CMacroWindow();
            MacroWindow.AppMain = this;
            DisplayVars = new CDisplayVars(this);
            RunWindow = new CRunWindow();
            RunWindow.AppMain = this;
            OperatorWindow = new COperatorWindow();
            OperatorWindow.AppMain = this;
            RobotManager = new CRobotManager();
            RobotManager.AppMain = this;
            IOMonitor = new CIOMonitor();
            IOMonitor.AppMain = this;
            IOLabelEditor = new CIOLabelEditor(this);
            UserErrorEditor = new CUserErrorEditor(this);
            TaskManager = new CTaskManager(this);
            SystemHistory = new CSystemHistory(this);

            Simulator = new CSimulator(this);
            // Simulator is initialized before the process server starts, and everything from
            // VisionGuide on is created only when the server has started.
            Simulator.Initialize();
            // The vision guide's vision library reaches the process server through ServerIF.
            if (!StartProcessServer())
                return false;
            VisionGuide = new CVisionGuide(this);
            ForceGuide = new CForceGuide(this);
            LegacyForceSensing = new CLegacyForceSensing(this);
            GUIBuilder = new CRCGUIBuilder(this);
            ConveyorTracking = new CConveyorTracking(this);
            PartFeeding = new CPartFeeding(this);
            FieldbusMaster = new CFieldbusMaster(this);

            // The legacy force sensors are read through the process server.
            if (ServerIF != null)
                LegacyForceSensing.Initialize();
            // Reaching here means every part exists; the false returns above leave the later parts
            // null.
            return true;
        }

        /// <summary>
        /// The install folder comes from the machine setting Misc\AppPath, by default the folder
        /// above the program's own. Its parent is the drive the product folders hang from.
        /// </summary>
        private void InitPaths()
        {
            // An empty or missing machine setting falls back to the folder above the program's
            // own.
            string appPath = Utils.GetMachineRegistryValue("Misc", "AppPath", "");
            if (string.IsNullOrEmpty(appPath))
                appPath = Path.GetDirectoryName(Application.StartupPath.TrimEnd('\\', '/'));
            appPath = Utils.RemoveBackslash(appPath);
            // AppDir keeps a leading backslash, so its length includes the separator that the
            // Substring below cuts at.
            AppDir = "\\" + Utils.ExtractFileName(appPath.Replace('/', '\\'));
            // If AppDir is "\Suite" for appPath "D:\Suite", Substring(0, 8 - 6 + 1) gives "D:\"
            // and TrimEnd leaves "D:".
            AppDrive = appPath.Substring(0, appPath.Length - AppDir.Length + 1).TrimEnd('\\', '/');
            AppDriveAndPath = appPath + "\\";
            AppExePath = AppDriveAndPath + "exe\\";
            AppExeName = "erc70.exe";
            AppConfigPath = AppDriveAndPath + "config\\";
            AppCalibPath = AppDriveAndPath + "calib\\";
            AppBackupPath = AppDriveAndPath + "backup\\";
            AppStatusPath = AppDriveAndPath + "status\\";
            AppTempPath = AppDriveAndPath + "temp\\";
            AppLogPath = AppDriveAndPath + "log\\";
            AppTitle = "MIVOLIX RC+ 7.0";
            CaptionFileEnglish = AppDriveAndPath + "System\\English\\CaptionsE";
            CaptionFileJapanese = AppDriveAndPath + "System\\Japanese\\CaptionsJ";
            CaptionFileGerman = AppDriveAndPath + "System\\German\\CaptionsG";
            CaptionFileFrench = AppDriveAndPath + "System\\French\\CaptionsF";
            CaptionFileChineseTrad = AppDriveAndPath + "System\\Chinese Traditional\\CaptionsCT";
            CaptionFileChineseSimp = AppDriveAndPath + "System\\Chinese Simplified\\CaptionsCS";
            UserName = Utils.GetMachineRegistryValue("Misc", "UserName", "");
            UserCompany = Utils.GetMachineRegistryValue("Misc", "UserCompany", "");
            // Only the config, temp and log folders are created here; the other folders are
            // expected to exist already.
            CreatePath(AppConfigPath);
            CreatePath(AppTempPath);
            CreatePath(AppLogPath);
        }

        /// <summary>
        /// The processes of a program of the suite. Under Mono a program may run under the name of
        /// mono itself; those are found by the .exe their command line runs.
        /// </summary>
        private static Process[] GetProcessesByName(string processName)
        {
            Process[] found = Process.GetProcessesByName(processName);
            // On Windows the name lookup already finds every process, so its result is returned
            // unchanged.
            if (Path.DirectorySeparatorChar == '\\')
                return found;
            // Elsewhere every process is checked, and one matches either when the name lookup
            // found it or when its command line names the program's .exe.
            return Array.FindAll(Process.GetProcesses(), p =>
            {
                if (Array.Exists(found, f => f.Id == p.Id))
                    return true;
                try
                {
                    // /proc/<id>/cmdline holds the arguments separated by NUL characters.
                    string[] cmdLine = File.ReadAllText("/proc/" + p.Id + "/cmdline").Split('\0');
                    // Backslashes become slashes so that a Windows-style path in an argument still
                    // yields its file name.
                    return Array.Exists(cmdLine, a => Path.GetFileName(a.Replace('\\', '/')) == processName + ".exe");
                }
                catch (Exception)
                {
                    // A process that ended, a cmdline that can't be read or a system without /proc
                    // is treated as no match, so the scan goes on.
                    return false;
                }
            });
        }

        //============================================================================
        // GUI command dispatcher
        //============================================================================

        /// <summary>
        /// ** ecCore:ProcessCmdsAndUpdate **
        ///
        /// Runs the GUI commands queued on CmdQue, oldest first, on the GUI thread, then refreshes
        /// the open legacy force monitor. The main form's command timer calls this every 10 ms,
        /// and loops that wait for the controller call it to keep the GUI going.
        /// </summary>
        public void ProcessCmdsAndUpdate()
        {
            CGuiCmdQue cmd;
            // The loop runs until the queue is empty, so commands queued while earlier ones run
            // are handled in the same pass.
            while ((cmd = CmdQue.GetCmd()) != null)
            {
                try
                {
                    ExecGuiCmd(cmd);
                    // Executed is set only when the command returned without an exception.
                    cmd.Executed = true;
                }
                catch (Exception e)
                {
                    // A failing command is logged and the loop continues with the next one, so one
                    // bad command doesn't stop the queue.
                    LogGUIError(e);
                    if (ShowExceptionMsgBox)
                        Utils.MsgBox(e.Message, MessageBoxIcon.Hand);
                }
            }
            LegacyForceSensing.Update();
            // The I/O monitor, the robot manager and the task manager read the controller, and the
            // video displays take the cameras' new pictures, every tenth pass, or at once when a
            // change asked for it.
            if (ForceLoopUpdates || MainUpdateCount % 10 == 0)
            {
                // The flag is cleared before the updates run, so a request made during them forces
                // the next pass as well.
                ForceLoopUpdates = false;
                IOMonitor.UpdateIOMonitor();
                RobotManager.UpdateRobotManager();
                TaskManager.Update();
                VisionGuide.Update();
            }
            // The count is tested before it is incremented, so the very first pass refreshes too;
            // at 10 ms per pass, counts 0, 10, 20 refresh every 100 ms.
            MainUpdateCount++;
        }

        /// <summary>
        /// A missing parameter is taken as 0; any value Convert.ToInt32 accepts, such as a boxed
        /// int or the string "5", gives its number, and any other value throws to
        /// ProcessCmdsAndUpdate.
        /// </summary>
        private static int IntParam(object param)
        {
            return param == null ? 0 : Convert.ToInt32(param);
        }

        /// <summary>
        /// Passes one queued command to the part it names, on the GUI thread. A parameter of the
        /// wrong type throws here and is caught by ProcessCmdsAndUpdate, and a command with no case
        /// is ignored.
        /// </summary>
        private void ExecGuiCmd(CGuiCmdQue cmd)
        {
            switch (cmd.Command)
            {
                case CGuiCmdQue.EGuiCmds.ControllerEvent:
                    ProcessControllerEvent((CController.ControllerEventArgs)cmd.Param1);
                    break;
                case CGuiCmdQue.EGuiCmds.DisconnectClose:
                    DisconnectClose(false);
                    break;
                case CGuiCmdQue.EGuiCmds.DebugLogMsg:
                    Debugger.ProcessLogMsg((string)cmd.Param1, false);
                    break;
                case CGuiCmdQue.EGuiCmds.MainToolClick:
                    MainForm.ToolClick((Infragistics.Win.UltraWinToolbars.ToolClickEventArgs)cmd.Param1);
                    break;
                case CGuiCmdQue.EGuiCmds.StatusWindowOpen:
                    MainForm.dockMgrMain.ControlPanes["StatusWindow"].Show();
                    break;
                case CGuiCmdQue.EGuiCmds.UpdateMainEstopSafeguard:
                    UpdateEstopStatus();
                    UpdateSafeguardStatus();
                    break;
                case CGuiCmdQue.EGuiCmds.SpelComEvent:
                    // Param1 is unboxed both as the event and as an int, so it can hold either a
                    // boxed event or its number.
                    if (SpelCom != null && SpelCom.IsEventEnabled((ecSpelCom.SpelEvent)cmd.Param1))
                        SpelCom.SendEvent((int)cmd.Param1, (string)cmd.Param2);
                    break;
                case CGuiCmdQue.EGuiCmds.ShutdownRC:
                    // The flag is set before Close, so it is already set while the main form
                    // closes.
                    ShutdownBySystem = true;
                    MainForm.Close();
                    break;
                case CGuiCmdQue.EGuiCmds.ExecSpelCmd:
                    Controller.ExecSPELCmd((string)cmd.Param1, (bool)cmd.Param2, (bool)cmd.Param3, false, IntParam(cmd.Param4));
                    break;
                case CGuiCmdQue.EGuiCmds.ShowExecSpelCmd:
                    // When the second text is null, the first is used for both arguments.
                    frmExecSpelCmd.ExecCommand(this, (string)cmd.ParamArray[0], (string)(cmd.ParamArray[1] ?? cmd.ParamArray[0]));
                    break;
                case CGuiCmdQue.EGuiCmds.SendUserInput:
                    Controller.SendUserInput(IntParam(cmd.Param1), (string)cmd.Param2);
                    break;
                case CGuiCmdQue.EGuiCmds.SetVarValue:
                    DisplayVars.SetVarValue((string)cmd.Param1, (string)cmd.Param2);
                    break;
                case CGuiCmdQue.EGuiCmds.EnableVideo:
                    EnableVideo((bool)cmd.Param1);
                    break;
                case CGuiCmdQue.EGuiCmds.SetPlaybackGUI:
                    SetPlaybackGUI((bool)cmd.Param1);
                    break;
                case CGuiCmdQue.EGuiCmds.AllFormsClosed:
                    // The run state is then set from whether tasks are still running on the
                    // controller.
                    RunningGUI = false;
                    SetRunGUI(Controller.TasksRunning);
                    break;

                // Windows of the project
                case CGuiCmdQue.EGuiCmds.ProjectBuild:
                    Project.Build(false);
                    break;
                case CGuiCmdQue.EGuiCmds.RunRunWindow:
                    RunWindow.Show(MainForm, true);
                    break;
                case CGuiCmdQue.EGuiCmds.RunTestAutoMode:
                    TestAutoMode();
                    break;
                case CGuiCmdQue.EGuiCmds.RunStart:
                    RunWindow.Start();
                    break;
                case CGuiCmdQue.EGuiCmds.RunResume:
                    {
                        // From the Run menu the task of the active program editor resumes.
                        int task = cmd.Param1 != null ? IntParam(cmd.Param1) :
                            (MainForm.ActiveMdiChild is frmEditor ? ((frmEditor)MainForm.ActiveMdiChild).TaskID : 0);
                        // The task is the one in Param1; otherwise the active program editor's
                        // task; otherwise task 0. The debugger resumes before the controller does.
                        Debugger.Resume(task);
                        Controller.Resume(task);
                        break;
                    }
                case CGuiCmdQue.EGuiCmds.DisplayVarsOpen:
                    DisplayVars.Show(MainForm);
                    break;
                case CGuiCmdQue.EGuiCmds.MacrosOpen:
                    MacroWindow.Show(MainForm, IntParam(cmd.Param1));
                    break;
                case CGuiCmdQue.EGuiCmds.IOLabelEditorOpen:
                    IOLabelEditor.Show(MainForm);
                    break;
                case CGuiCmdQue.EGuiCmds.UserErrorEditorOpen:
                    UserErrorEditor.Show(MainForm);
                    break;
                case CGuiCmdQue.EGuiCmds.SystemHistoryOpen:
                    SystemHistory.Show(MainForm);
                    break;
                case CGuiCmdQue.EGuiCmds.PreferencesOpen:
                    Preferences.ShowDialog((string)cmd.Param1);
                    break;
                case CGuiCmdQue.EGuiCmds.ShowSystemConfiguration:
                    MainForm.ShowSystemConfiguration(IntParam(cmd.Param1));
                    break;
                case CGuiCmdQue.EGuiCmds.SimulatorShow:
                    Simulator.Show(MainForm);
                    break;
                case CGuiCmdQue.EGuiCmds.WindowCloseAll:
                    // MdiChildren returns an array, so closing children inside the loop doesn't
                    // change the list being walked.
                    foreach (Form child in MainForm.MdiChildren)
                        child.Close();
                    break;

                // I/O monitor and task manager
                case CGuiCmdQue.EGuiCmds.IOMonitorOpen:
                    IOMonitor.Show(MainForm, (bool)cmd.Param1, IntParam(cmd.Param2));
                    break;
                case CGuiCmdQue.EGuiCmds.IOMonitorClose:
                    IOMonitor.Close((bool)cmd.Param1, false);
                    break;
                case CGuiCmdQue.EGuiCmds.IOMonitorBitOnOff:
                    IOMonitor.OutputOnOff(IntParam(cmd.Param1), IntParam(cmd.Param2));
                    break;
                case CGuiCmdQue.EGuiCmds.TaskMgrOpen:
                    TaskManager.Show(MainForm, IntParam(cmd.Param1));
                    break;
                case CGuiCmdQue.EGuiCmds.TaskMgrClose:
                    TaskManager.Close((bool)cmd.Param1);
                    break;

                // Robot manager
                case CGuiCmdQue.EGuiCmds.RobotMgrOpen:
                    RobotManager.Show(MainForm);
                    break;
                case CGuiCmdQue.EGuiCmds.RobotMgrClose:
                    RobotManager.Close((frmRobotManager)cmd.Param1, (bool)cmd.Param2);
                    break;
                case CGuiCmdQue.EGuiCmds.ChangeRobot:
                    RobotManager.SetCurrRobot(IntParam(cmd.Param1));
                    break;
                case CGuiCmdQue.EGuiCmds.RobotMgrApplyChanges:
                    RobotManager.ApplyChanges((frmRobotManager)cmd.Param1);
                    break;
                case CGuiCmdQue.EGuiCmds.RobotMgrRestoreChanges:
                    RobotManager.RestoreChanges((frmRobotManager)cmd.Param1);
                    break;
                case CGuiCmdQue.EGuiCmds.RobotMgrExecMotionCmd:
                    RobotManager.ExecMotionCmd((frmRobotManager)cmd.Param1);
                    break;
                case CGuiCmdQue.EGuiCmds.RobotMgrFreeAxes:
                    RobotManager.FreeAxes((frmRobotManager)cmd.Param1, (bool)cmd.Param2, IntParam(cmd.Param3));
                    break;
                case CGuiCmdQue.EGuiCmds.RobotMgrHome:
                    RobotManager.Home((frmRobotManager)cmd.Param1);
                    break;
                case CGuiCmdQue.EGuiCmds.RobotMgrJogButtonDown:
                    RobotManager.JogButtonDown((frmRobotManager)cmd.Param1, (string)cmd.Param2);
                    break;
                case CGuiCmdQue.EGuiCmds.RobotMgrMcal:
                    RobotManager.Mcal((frmRobotManager)cmd.Param1);
                    break;
                case CGuiCmdQue.EGuiCmds.RobotMgrMotor:
                    RobotManager.Motor((frmRobotManager)cmd.Param1, (bool)cmd.Param2);
                    break;
                case CGuiCmdQue.EGuiCmds.RobotMgrPower:
                    RobotManager.Power((frmRobotManager)cmd.Param1, (bool)cmd.Param2);
                    break;
                case CGuiCmdQue.EGuiCmds.RobotMgrReset:
                    RobotManager.Reset((frmRobotManager)cmd.Param1);
                    break;
                case CGuiCmdQue.EGuiCmds.RobotMgrSetPoint:
                    RobotManager.SetPoint((frmRobotManager)cmd.Param1, (CRobotPoint)cmd.Param2);
                    break;
                case CGuiCmdQue.EGuiCmds.RobotMgrTeachPoint:
                    RobotManager.TeachPoint((frmRobotManager)cmd.Param1);
                    break;
                case CGuiCmdQue.EGuiCmds.RobotMgrTeachForce:
                    RobotManager.TeachForce((frmRobotManager)cmd.Param1);
                    break;
                case CGuiCmdQue.EGuiCmds.RobotMgrUpdatePosition:
                    // The position is refreshed only while the robot manager form is open.
                    if (RobotManager.m_theForm != null)
                        RobotManager.m_theForm.UpdateCurrPos();
                    break;

                // Vision, GUI builder and force guide
                case CGuiCmdQue.EGuiCmds.VGOpen:
                    VisionGuide.Show(MainForm);
                    break;
                case CGuiCmdQue.EGuiCmds.VGClose:
                    VisionGuide.Close(false);
                    break;
                case CGuiCmdQue.EGuiCmds.VGActivate:
                    ((Form)cmd.Param1).Activate();
                    break;
                case CGuiCmdQue.EGuiCmds.SetCurrCamera:
                    VisionGuide.CurrentCamera = IntParam(cmd.Param1);
                    break;
                case CGuiCmdQue.EGuiCmds.GUIBOpen:
                    GUIBuilder.Show(MainForm);
                    break;
                case CGuiCmdQue.EGuiCmds.FGClose:
                    ForceGuide.Close(false, false);
                    break;

                // Fieldbus master and legacy force sensing, on each connection
                case CGuiCmdQue.EGuiCmds.InitFieldbusMaster:
                    // The scan starts only when Initialize returns 0.
                    if (FieldbusMaster.Initialize(false) == 0)
                        FieldbusMaster.StartScan();
                    break;
                case CGuiCmdQue.EGuiCmds.ForceStartScan:
                    LegacyForceSensing.StartScan();
                    break;
            }
        }

        /// <summary>
        /// Passes an event of the controller to the windows that show its state.
        /// </summary>
        private void ProcessControllerEvent(CController.ControllerEventArgs e)
        {
            // Sends a controller event to the status display that shows it, then to every window
            // that follows the controller.
            switch (e.EventID)
            {
                case CController.EControllerEvent.PrintOutput:
                    // Output goes to the operator window while it is active, and to the run window
                    // otherwise.
                    if (OperatorWindow.Active)
                        OperatorWindow.AppendText(e.Message);
                    else
                        RunWindow.AppendText(e.Message);
                    // Print output returns here and never reaches the windows below.
                    return;
                case CController.EControllerEvent.EStopOn:
                case CController.EControllerEvent.EStopOff:
                    UpdateEstopStatus();
                    break;
                case CController.EControllerEvent.SafeguardOpened:
                case CController.EControllerEvent.SafeguardClosed:
                    UpdateSafeguardStatus();
                    break;
                case CController.EControllerEvent.ErrorOccurred:
                case CController.EControllerEvent.ErrorCleared:
                    UpdateErrorStatus();
                    break;
                case CController.EControllerEvent.Warning:
                    UpdateWarningStatus();
                    break;
                case CController.EControllerEvent.OperationModeChanged:
                    UpdateOprModeStatus();
                    break;
                case CController.EControllerEvent.TasksStarted:
                    SetRunGUI(true);
                    RunWindow.ProcessStart();
                    break;
                case CController.EControllerEvent.AllTasksStopped:
                    SetRunGUI(false);
                    break;
                case CController.EControllerEvent.tTaskStateChanged:
                    {
                        // A task halted at a breakpoint or after a step shows its line.
                        CController.STaskData task = Controller[e.TaskNumber];
                        // The task's state is read from Controller for the event's task number,
                        // and only a halted task moves the debugger to its function and line.
                        if (task.Status == CController.ETaskStatus.Halt)
                            Debugger.ShowStepLine(e.TaskNumber, task.FuncID, task.LineNumber);
                        break;
                    }
            }
            // Every event except print output reaches these five windows in this order, including
            // events with no case above.
            RunWindow.ProcessControllerEvent(e);
            OperatorWindow.ProcessControllerEvent(e);
            TaskManager.ProcessControllerEvent(e);
            RobotManager.ProcessControllerEvent(e);
            ForceGuide.ProcessControllerEvent(e);
        }
    }
}

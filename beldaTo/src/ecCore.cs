/*
 * Acts as the application's central hub: static fields hold install paths, language, trial and
 * shutdown flags, and instance fields point at every GUI subsystem, the controller link and the
 * open project. Most methods read that shared state and push it outward, switching sets of toolbar
 * tools on or off in the main form's toolbar manager for no-project, run, playback and test modes,
 * and filling status-bar panels from controller state. InitLanguage must run before captions are
 * used. StartProcessServer relies on the paths and LangID already being set, and EndApplication
 * undoes it. Larger flows include test auto mode, point teaching and language switching.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Management;
using Microsoft.Win32;
using System.Runtime.InteropServices;

using System.Threading;

using beldaNor;

using AxProgEdit70;
using ProgEdit70;

using Infragistics.Win.UltraWinToolbars;

namespace beldaTo
{
    internal partial class ecCore
    {
        public static string AppDir = "\\MivolixRC70";
        public static string AppDrive;
        public static string AppDriveAndPath;
        public static string AppExePath;
        public static string AppExeName;
        public static string AppHelpFile;
        public static string AppConfigPath;
        public static string AppCalibPath;
        public static string AppBackupPath;
        public static string AppStatusPath;
        public static string AppTempPath;
        public static string AppImagePath; 
        public static string AppLogPath;
        public static string AppTitle;
        public static string CaptionFileEnglish;
        public static string CaptionFileJapanese;
        public static string CaptionFileGerman;
        public static string CaptionFileFrench;
        public static string CaptionFileChineseTrad;
        public static string CaptionFileChineseSimp;
        public CGuiCmdQue CmdQue;
        public CCommandWindow CommandWindow;
        public CController Controller;
        public CConveyorTracking ConveyorTracking;
        public int CriticalStartupErrCode;
        /// <summary>
        /// Null while the main form does not exist, and also when the active MDI child is not a
        /// CMyMdiChild, because the `as` cast yields null instead of throwing.
        /// </summary>
        public CMyMdiChild CurrentChild { get { return MainForm == null ? null : MainForm.ActiveMdiChild as CMyMdiChild; } }
        public static Cursor CurrentCursor;
        public CDebugger Debugger;
        public CDisplayVars DisplayVars;
        public CDriveUnits DriveUnits;
        public bool EndingApplication;
        public CRCEZGUI RCEZGUI;
        public CFieldbusMaster FieldbusMaster;
        public CFindReplace FindReplace;
        public bool FirstSession;
        public bool ForceLoopUpdates;
        public CForceGuide ForceGuide;
        public CLegacyForceSensing LegacyForceSensing;
        public int GCCount;
        public CRCGUIBuilder GUIBuilder;
        public EGUIMode GUIMode;
        /// <summary>
        /// Static members such as this one are shared by every ecCore instance in the process, not
        /// per object.
        /// </summary>
        public static Mutex InstanceMutex;
        public static int InstanceCount = 0;
        public CIOLabelEditor IOLabelEditor;
        public CIOMonitor IOMonitor;
        public CIOStatus IOStatus;
        /// <summary>
        /// Selects the language: InitLanguage maps 0 to 5 onto English, Japanese, German, French,
        /// Traditional Chinese and Simplified Chinese. The stream helpers map the same IDs onto
        /// code pages.
        /// </summary>
        public static int LangID;
        public CMacroWindow MacroWindow;
        public frmMain MainForm;
        public string[] MainFunctionNames;
        public int MainUpdateCount;
        public FormWindowState MdiRestoreState;
        public COperatorWindow OperatorWindow;
        public static EOperatingSystem OperatingSystem;
        public COptions Options;
        public static bool NonModalActive = false;
        public CParser Parser;
        public CPartFeeding PartFeeding;
        public CPreferences Preferences;
        public CProject Project;
        public CProjectSync ProjectSync;
        public static bool ReadyForCommands = false;
        public CRobots Robots;
        public CRobotManager RobotManager;
        public bool RunningGUI;
        public bool RunningTestAutoMode;
        public CRunWindow RunWindow;
        public static bool ShiftF11Enabled = false;
        public static bool ShowExceptionMsgBox = true;
        public CSecurity Security;
        public ProcessClient.ClientIF ServerIF;
        public static bool SimMode = false;
        public CSimulator Simulator;
        public ecSpelCom SpelCom;
        public int ShutDownRCMessage;
        public static EventWaitHandle ShutdownEvent;
        /// <summary>
        /// When set, the status updaters and LogGUIError return at once, and TestAutoMode skips
        /// restoring the main window after the operator dialog closes.
        /// </summary>
        public static bool ShutdownBySystem = false;
        public static byte[][] StressMemory = null;
        public string StartLoginID = "";
        public string StartLoginPassword = "";
        public EStartMode StartMode;
        public CTaskManager TaskManager;
        public bool TeachDialogOpen;
        public bool TestModeActive;
        public string TemplatePath;
        public static int TrialMaxRuntime = 3600000;
        public static Stopwatch TrialTimer = null;
        public static bool TrialVersion = false;
        public CUserErrorEditor UserErrorEditor;
        public static string UserCompany;
        public static string UserName;
        public static string Version = "7.4.3";
        public static string VersionSuffix = "Beta 1.1";
        public CVisionGuide VisionGuide;
        public static bool VRTEnabled;
        public CSystemHistory SystemHistory;
        public static bool WindowsSessionEnding = false;

        /// <summary>
        /// Entry points in the native utility library. Strings are marshalled as ANSI (LPStr) and
        /// byte arrays are passed as a pointer to their first element.
        /// </summary>
        [DllImport("erc70Utils.dll")]
        public static extern int GetMode();
        [DllImport("erc70Utils.dll")]
        public static extern int GetInfo1(int optionID, [MarshalAs(UnmanagedType.LPStr)] string parm2, [MarshalAs(UnmanagedType.LPArray)] byte[] data);
        [DllImport("erc70Utils.dll")]
        public static extern int GetInfo2([MarshalAs(UnmanagedType.LPStr)] string parm1, [MarshalAs(UnmanagedType.LPStr)] string parm2, [MarshalAs(UnmanagedType.LPArray)] byte[] data);
        [DllImport("erc70Utils.dll")]
        public static extern int GetInfo3(int parm1, int parm2, [MarshalAs(UnmanagedType.LPArray)] byte[] data);
        [DllImport("erc70Utils.dll")]
        public static extern int GetInfo4([MarshalAs(UnmanagedType.LPArray)] byte[] data);

        [DllImport("erc70Utils.dll")]
        public static extern int SetInfo1(int parm1, int parm2, [MarshalAs(UnmanagedType.LPArray)] byte[] data);

        //Constructor==================================================================
        public ecCore()
        {
            // Subsystems not set here stay null until assigned elsewhere. EndApplication uses
            // null-conditional calls because shutdown can happen before all of them exist.
            CriticalStartupErrCode = 0;
            EndingApplication = false;
            SpelCom = null;
            StartMode = EStartMode.Program;
            Security = null;
            VisionGuide = null;
            FieldbusMaster = null;
            GUIBuilder = null;
            ConveyorTracking = null;
            Options = null;
            Simulator = null;
            Controller = null;
        }

        //============================================================================
        //Local functions===================================================================
        //============================================================================
        public static bool IsFileReadOnly(string path)
        {
            // FileInfo reads the read-only attribute from the file system at the moment IsReadOnly
            // is accessed.
            System.IO.FileInfo myFile = new System.IO.FileInfo(path);
            return myFile.IsReadOnly;
        }

        /// <summary>
        /// True while something is executing that should lock the editing GUI: controller tasks, a
        /// user GUI run, or an enabled remote run window. Compact Vision mode always reports false.
        /// </summary>
        public bool RunMode
        {
            get 
            {
                if (beldaNor.Utils.CVMode)
                    return false;
                // All three must be false for the result to be false. For example, no tasks are
                // running but RunningGUI is set during a test-auto GUI session, so the result is
                // true.
                if (Controller.TasksRunning == false && RunningGUI == false &&
                    RunWindow.RemoteEnabled == false)
                    return false;
                return true; 
            }
        }

        /// <summary>
        /// Returns true only for a USB controller link that is either already connected or can be
        /// auto-connected now. Offline, a non-USB link, or the machine registry value
        /// Vision/UseSpelSockets set to false all give false.
        /// </summary>
        public bool CanUseSpelSockets()
        {
            bool result = false;

            if (Controller.IsOffline || !beldaNor.Utils.GetMachineRegistryValue("Vision", "UseSpelSockets", true))
                return result;

            if (Controller.IsUSBConnection)
            {
                if (!Controller.IsConnected)
                {
                    // A connect attempt happens only when AutoConnect is set. A nonzero return
                    // from Connect counts as failure and leaves the result false.
                    if (Controller.AutoConnect && Controller.Connect(true, true, true, false, true, Controller.CurrConnection) == 0)
                        result = true;
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }

        public void CenterOnMainForm(Form form)
        {
            // Integer division centres the form on the main window. Example: main form 1000 wide
            // at Left 100 and form 400 wide give left = 500 - 200 = 300, so form.Left = 400.
            int left = MainForm.Width / 2 - form.Width / 2;
            form.Left = MainForm.Left + left;
            int top = MainForm.Height / 2 - form.Height / 2;
            form.Top = MainForm.Top + top;
        }

        public void CheckDisconnectNetworkCameras()
        {
            // Network cameras are released only when no window that shows video is up: the
            // operator window, the run window, an activated robot manager with video, and a
            // visible Vision Guide.
            if (!OperatorWindow.Active && !RunWindow.IsVisible())
            {
                frmRobotManager form = RobotManager.m_theForm;
                if (form == null || !form.IsActivated || !form.IsVideoDisplayed)
                {
                    if (VisionGuide.IsVisible())
                        return;
                    VisionGuide.Vision.DisconnectNetworkCameras();
                }
            }
        }

        public static void CreateEmptyFile(string path)
        {
            // Writes a single line terminator, so the file is never zero bytes long. An existing
            // file at the path is overwritten.
            StreamWriter sw = new StreamWriter(path);
            sw.WriteLine();
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// Open, flush and close must run in this order on the same CWBCommon, so the file is
        /// created through that class's own open path.
        /// </summary>
        public static void CreateEmptyCommonWBFile(string path)
        {
            CWBCommon wb = new CWBCommon();
            wb.EnvOpenFile(path);
            wb.EnvFlushFile();
            wb.EnvCloseFile();
        }

        public static void CreatePath(string path)
        {
            // Directory.CreateDirectory creates any missing parent folders and does nothing if the
            // folder already exists.
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Tears down run and debug state after a disconnect: it leaves run mode, clears debug
        /// views in every program file, aborts the process-server link, and removes all debugger
        /// highlights. It then closes the monitoring windows and refreshes every status panel. Pass
        /// noUpdateConnection true to skip refreshing the main form's connection display.
        /// </summary>
        public void DisconnectClose(bool noUpdateConnection)
        {
            SetRunGUI(false);
            CProject prj = Project;
            if (prj.IsOpen)
            {
                for (int i = 0; i < Project.ProgramFiles.Count; i++)
                    Project.ProgramFiles[i].ClearDebugViews(0);
            }
            ProcessClient.ClientIF sif = ServerIF;
            if (sif != null)
                sif.Abort();
            Debugger.UnHighLightExecLines();
            Debugger.UnHighLightAllCalls(0);
            Debugger.UnHighLightStepLines();
            // The simulator is closed only when no real controller is connected, so a live
            // connection keeps its simulator state.
            if (!Controller.IsConnected)
            {
                Simulator.Close();
                Simulator.Disconnect();
            }
            ForceGuide.CloseMonitor();
            ForceGuide.Close(true, false);
            ForceGuide.ProcessDisconnect();
            IOMonitor.Close(true, true);
            TaskManager.Close(true);
            RobotManager.Close(null, true);
            RunWindow.Close();
            DisplayVars.Close();
            if (!noUpdateConnection)
                MainForm.UpdateCurrConnection();
            // Resets the current robot number before the status refreshes below, so the robot
            // panel reflects no selection.
            Robots.CurrRobotNum = 0;
            UpdateCurrRobotStatus();
            UpdateEstopStatus();
            UpdateErrorStatus();
            UpdateSafeguardStatus();
            UpdateWarningStatus();
            UpdateOprModeStatus();
            bool projOpen = Project.IsOpen;
            EnableGUICommand("ToolsRobotManager", projOpen);
        }

        /// <summary>
        /// Does nothing if the main form does not exist yet or has been cleared. Otherwise the
        /// named tool's shared properties change, which affects every menu and toolbar instance of
        /// that tool.
        /// </summary>
        public void EnableGUICommand(string command, bool enable)
        {
            frmMain frm = MainForm;
            if (frm == null)
                return;
            UltraToolbarsManager mgr = frm.tbarMgrMain;
            mgr.Tools[command].SharedProps.Enabled = enable;
        }

        /// <summary>
        /// ProjectSynchronize is offered only while ProjectBuild is disabled, the controller is
        /// connected and a project is open. For example, calling with enable true always disables
        /// synchronize.
        /// </summary>
        public void EnableProjectBuild(bool enable)
        {
            frmMain frm1 = MainForm;
            if (frm1 != null)
                frm1.tbarMgrMain.Tools["ProjectBuild"].SharedProps.Enabled = enable;
            bool enable1 = false;
            if (!enable && Controller.IsConnected && Project.IsOpen)
                enable1 = true;
            frmMain frm2 = MainForm;
            if (frm2 == null)
                return;
            frm2.tbarMgrMain.Tools["ProjectSynchronize"].SharedProps.Enabled = enable1;
        }

        /// <summary>
        /// Disabling turns video off in all four viewers. Enabling turns it on in only the first
        /// eligible viewer, in this order: active operator window, activated run window showing
        /// video, activated robot manager showing video, then visible Vision Guide.
        /// </summary>
        public void EnableVideo(bool enable)
        {
            if (!enable)
            {
                OperatorWindow.EnableVideo(false);
                RunWindow.EnableVideo(false);
                frmRobotManager theForm1 = RobotManager.m_theForm;
                if (theForm1 != null)
                    theForm1.EnableVideo(false);
                VisionGuide.EnableVideo(false);
            }
            else
            {
                COperatorWindow operatorWindow = OperatorWindow;
                if (operatorWindow.Active)
                {
                    operatorWindow.EnableVideo(enable);
                }
                else
                {
                    CRunWindow runWindow = RunWindow;
                    if (runWindow.IsActivated && runWindow.IsVideoDisplayed)
                    {
                        RunWindow.EnableVideo(enable);
                    }
                    else
                    {
                        CRobotManager robotManager = RobotManager;
                        frmRobotManager theForm2 = robotManager.m_theForm;
                        if (theForm2 != null && theForm2.IsActivated && robotManager.IsVideoDisplayed)
                        {
                            frmRobotManager theForm3 = RobotManager.m_theForm;
                            if (theForm3 != null)
                                theForm3.EnableVideo(enable);
                        }
                        else if (VisionGuide.IsVisible())
                            VisionGuide.EnableVideo(enable);
                    }
                }
            }
        }

        /// <summary>
        /// Sets EndingApplication first so other code can tell the app is closing. A Compact Vision
        /// slave shuts down only Vision Guide. Otherwise the project closes before the logout audit
        /// entry and the subsystem shutdowns run.
        /// </summary>
        public void EndApplication()
        {
            EndingApplication = true;
            if (!Utils.CVSlave)
            {
                Project?.Close(false, false);
                CSecurity sec = Security;
                if (sec != null)
                    sec.LogAudit(EAuditActions.LoggedOut, "");
                VisionGuide?.Shutdown();
                FieldbusMaster?.Shutdown();
                Options?.Shutdown();
                Controller?.Shutdown();
                Simulator?.Shutdown();
            }
            else
                VisionGuide?.Shutdown();
            ProcessClient.ClientIF sif = ServerIF;
            // Only the first session, which started the process server in StartProcessServer,
            // shuts it down and releases ServerIF. Later sessions leave the server running.
            if (sif != null && FirstSession)
            {
                ServerIF.DisconnectSpel();
                ServerIF.Shutdown();
                sif.Dispose();
                ServerIF = null;
            }
        }

        public static bool FileExists(string path)
        {
            // FileInfo.Exists is false for a directory path, so this checks for files only.
            System.IO.FileInfo myFile = new System.IO.FileInfo(path);
            return myFile.Exists;
        }

        //Fill the FileListBox---------------------------------
        public static int FillFileList(string dir, string pattern, ListBox lst)
        {
            // pattern may hold several masks separated by '|', such as "*.prg|*.inc". Each mask's
            // matches are appended in turn. The list is cleared first, so the result holds only
            // this call's names.
            int hr = 0;
            string[] fNames = null;
            lst.Items.Clear();
            string[] patterns = pattern.Split('|');
            for (int i = 0; i < patterns.Length;++i)
            {
                string pat = patterns[i];
                hr = GetFileNames(dir, pat, ref fNames);
                // Stops at the first mask that fails and returns its -1, so names from earlier
                // masks stay in the list.
                if (hr != 0)
                    break;
                for (int j = 0; j < fNames.Length; ++j)
                {
                    string fName = fNames[j];
                    lst.Items.Add(fName);
                }
            }
            return hr;
        }

        public static void FormatErrorLine(object sender, _DProgeditEvents_FormatLineEvent e)
        {
            // Lines longer than two characters that start with "!!" or "##" are wrapped in the
            // editor's colour markup. A line of exactly "!!" is shown unchanged.
            if (e.lineText.Length > 2)
            {
                string chk = e.lineText.Substring(0, 2);
                if (chk == "!!" || chk == "##")
                {
                    // Show warnings in red
                    string txt = e.lineText;
                    // The `cf{n} prefix switches to colour n (the enum written as a decimal
                    // number) and `cf0 switches back. This is the same form SetProgEditTextColor
                    // builds.
                    e.fLineText = string.Format("`cf{0:d} {1}`cf0 ", Colors.CrColorLightRed, txt);
                    return;
                }
            }
            e.fLineText = e.lineText;
        }

        //============================================================================
        public static string GetDisplayVersion()
        {
            // Example: with the suffix allowed and a trial build, the result is "7.4.3 Beta 1.1
            // Trial". The user registry value Misc/NoVersionSuffix drops only the suffix, not the
            // Trial mark.
            string s = Version;
            bool noSuffix = Utils.GetUserRegistryValue("Misc", "NoVersionSuffix", false);
            if (!string.IsNullOrEmpty(VersionSuffix) && !noSuffix)
                s = s + " " + VersionSuffix;
            if (ecCore.TrialVersion)
                s = s + " Trial";
            return s;
        }

        //Get file names from dir----------------------------------------
        public static int GetFileNames(string dir, string pattern, ref string[] fileNames)
        {
            // On success fileNames gets a new array, possibly empty, and 0 is returned. Any
            // exception, such as a missing directory, is shown in a message box, fileNames is left
            // unchanged, and -1 is returned.
            try
            {
                List<string> list = new List<string>();
                string extension = beldaNor.Utils.ExtractFileExtension(pattern);
                // The extra filter applies only when the mask ends in a literal extension without
                // wildcards. Windows matching of a three-character extension mask such as "*.prg"
                // also returns longer extensions like "a.prgx", and the filter drops those.
                bool hasExtensionPat = !string.IsNullOrEmpty(extension) && !extension.Contains("*") &&
                    !extension.Contains("?");
                DirectoryInfo dirInfo = new DirectoryInfo(dir);
                FileInfo[] fiArr = dirInfo.GetFiles(pattern);
                for (int i = 0, count = fiArr.Length; i < count; ++i)
                {
                    string name = fiArr[i].Name;
                    // The case-insensitive comparison keeps "A.PRG" for the mask "*.prg". With a
                    // wildcard extension mask every returned name is kept.
                    if (!hasExtensionPat || string.Compare(beldaNor.Utils.ExtractFileExtension(name), extension, true) == 0)
                        list.Add(name);
                }
                fileNames = list.ToArray();
                return 0;
            }
            catch (Exception ex)
            {
                Utils.MsgBox(ex.Message);
            }
            return -1;
        }

        //Get user name-------------------------
        public static string GetLoggedInUser()
        {
            return SystemInformation.UserName;
        }

        public static StreamReader GetNewEncStreamReader(string path)
        {
            int codepage;
            // The code page follows LangID: 932 for 1, 950 for 4, 936 for 5, and 1252 for all
            // others. This matches the language folders chosen in InitLanguage, so text files are
            // read in the encoding of the current language.
            switch(LangID)
            {
                case 1:
                    codepage = 932;
                    break;
                case 4:
                    codepage = 950;
                    break;
                case 5:
                    codepage = 936;
                    break;
                default:
                    codepage = 1252;
                    break;
            }

            System.Text.Encoding enc = System.Text.Encoding.GetEncoding(codepage);
            return new System.IO.StreamReader(path, enc);
        }

        public static StreamWriter GetNewEncStreamWriter(string path)
        {
            int codepage;
            // Uses the same LangID-to-code-page table as GetNewEncStreamReader. Reading and
            // writing must agree, or non-ASCII text would be garbled.
            switch (LangID)
            {
                case 1:
                    codepage = 932;
                    break;
                case 4:
                    codepage = 950;
                    break;
                case 5:
                    codepage = 936;
                    break;
                default:
                    codepage = 1252;
                    break;
            }

            System.Text.Encoding enc = System.Text.Encoding.GetEncoding(codepage);
            // append is false, so an existing file is truncated and rewritten.
            return new System.IO.StreamWriter(path, false, enc);
        }

        public bool InitLanguage()
        {
            string errMsgFile = null;
            // Tries the current LangID first. If that language's caption .dat file is missing, it
            // falls back to English (0) and loops once more. English is accepted whether or not
            // its file exists, so the loop always ends.
            while (true)
            {
                switch (LangID)
                {
                    // Each case sets the caption file, the image folder, the error-message file
                    // and the template folder. The two Chinese languages reuse the English
                    // templates.
                    case 0:
                        CCaptions.File = CaptionFileEnglish;
                        AppImagePath = AppDriveAndPath + @"System\English\";
                        errMsgFile = AppDriveAndPath + @"System\English\ErrMsgE.txt";
                        TemplatePath = AppDriveAndPath + @"Templates\English" ;
                        break;
                    case 1:
                        CCaptions.File = CaptionFileJapanese;
                        AppImagePath = AppDriveAndPath + @"System\Japanese\";
                        errMsgFile = AppDriveAndPath + @"System\Japanese\ErrMsgJ.txt";
                        TemplatePath = AppDriveAndPath + @"Templates\Japanese";
                        break;
                    case 2:
                        CCaptions.File = CaptionFileGerman;
                        AppImagePath = AppDriveAndPath + @"System\German\";
                        errMsgFile = AppDriveAndPath + @"System\German\ErrMsgG.txt";
                        TemplatePath = AppDriveAndPath + @"Templates\German";
                        break;
                    case 3:
                        CCaptions.File = CaptionFileFrench;
                        AppImagePath = AppDriveAndPath + @"System\French\";
                        errMsgFile = AppDriveAndPath + @"System\French\ErrMsgF.txt";
                        TemplatePath = AppDriveAndPath + @"Templates\French";
                        break;
                    case 4:
                        CCaptions.File = CaptionFileChineseTrad;
                        AppImagePath = AppDriveAndPath + @"System\Chinese Traditional\";
                        errMsgFile = AppDriveAndPath + @"System\Chinese Traditional\ErrMsgCT.txt";
                        TemplatePath = AppDriveAndPath + @"Templates\English";
                        break;
                    case 5:
                        CCaptions.File = CaptionFileChineseSimp;
                        AppImagePath = AppDriveAndPath + @"System\Chinese Simplified\";
                        errMsgFile = AppDriveAndPath + @"System\Chinese Simplified\ErrMsgCS.txt";
                        TemplatePath = AppDriveAndPath + @"Templates\English";
                        break;
                    // For an ID outside 0 to 5 nothing is assigned here, so the existence check
                    // below tests whatever CCaptions.File already holds. Unless that file exists,
                    // LangID becomes 0 and English is loaded.
                    default:
                        break;
                }

                FileInfo fi = new FileInfo(CCaptions.File + ".dat");
                if (fi.Exists || LangID == 0) 
                    break;

                LangID = 0;
            }

            // CCaptions must have its final LangID and File before Initialize. A failure there
            // returns false before the error messages are loaded.
            CCaptions.LangID = LangID;
            if (!CCaptions.Initialize()) 
                return false;

            CErrorMessages.Initialize(errMsgFile, LangID);
            return true;
        }

        public bool IsGUICommandEnabled(string command)
        {
            // Unlike EnableGUICommand, this does not check MainForm for null.
            UltraToolbarsManager mgr = MainForm.tbarMgrMain;
            return mgr.Tools[command].SharedProps.Enabled;
        }

        /// <summary>
        /// Logs out, then calls Login with an empty ID and password. If that returns 0, the last
        /// project is reopened when one was open before. A refused logout or a nonzero login result
        /// returns false.
        /// </summary>
        public bool Logout()
        {
            // Read before logging out, because logging out may close the project.
            bool projOpen = Project.IsOpen;
            if (!Security.Logout())
                return false;

            string ID = "";
            if (Security.Login(ID, ID) == 0)
            {
                if (projOpen)
                {
                    Project.ProjectFile = Project.LastProject;
                    Project.Open(false);
                }
                return true;
            }

            return false;
        } 

        //Returns true if an mdi child is maximized------------
        public bool MdiIsMaximized()
        {
            frmMain frmM = MainForm;
            if (frmM != null)
            {
                // Scans every MDI child and returns true as soon as one is maximized. It returns
                // false when the main form is missing or has no children.
                for (int i = 0; i < frmM.MdiChildren.Length; ++i)
                    if (MainForm.MdiChildren[i].WindowState == FormWindowState.Maximized)
                        return true;
            }
            return false;
        }

        public static void LogGUIError(Exception e)
        {
            if (ShutdownBySystem)
                return;
            // Appends a timestamp to millisecond precision, the message, the stack trace and a
            // blank separator line to GUI_Errors.txt under the application folder. File.AppendText
            // creates the file if needed.
            StreamWriter logFile = System.IO.File.AppendText(AppDriveAndPath + "GUI_Errors.txt");
            DateTime d = System.DateTime.Now;
            logFile.WriteLine(d.ToString("yyyy/MM/dd HH:mm:ss:fff"));
            logFile.WriteLine(e.Message);
            logFile.WriteLine(e.StackTrace);
            logFile.WriteLine();
            logFile.Close();
        }

        public void ModelessWindowActivate()
        {
            // Any jog still moving is aborted whenever a modeless window is activated, so the
            // robot does not keep moving from a window that lost focus.
            if (RobotManager.IsJogInCycle())
            {
                RobotManager.AbortJog();
            }
        }
        
        public void OnSessionEnding(object sender, SessionEndingEventArgs e)
        {
        }

        /// <summary>
        /// Always returns 0. The restart itself and any error reporting happen inside the modal
        /// dialog, which gets this ecCore through AppMain.
        /// </summary>
        public int RestartController(bool coldBoot, bool inProgramMode)
        {
            frmRestartController frm = new frmRestartController();

            frm.ColdBoot = coldBoot;
            frm.RestartInProgramMode = inProgramMode;
            frm.AppMain = this;

            frm.ShowDialog(MainForm);
            return 0;
        }

        public void ServerEvent(object sender, ProcessClient.ClientIF.ServerEventArgs e)
        {
            // Only event 2101 is handled. The user is told a restart is required, and ShutdownRC
            // is queued on CmdQue instead of being run inside the event handler.
            if (e.EventID == 2101)
            {
                Utils.MsgBox(string.Format("{0} must be shutdown due to a critical error." + "\n\n" +
                    "System restart is required.", "MIVOLIX RC+ 7.0"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                CmdQue.AddQueCmd(new CGuiCmdQue { Command = CGuiCmdQue.EGuiCmds.ShutdownRC });
            }
        }

        public void SetNoProject()
        {
            // BeginUpdate and EndUpdate bracket the changes so the toolbars redraw once at the
            // end.
            MainForm.tbarMgrMain.BeginUpdate();
            frmMain frm1 = MainForm;
            if (frm1 != null)
                frm1.tbarMgrMain.Tools["FileClose"].SharedProps.Enabled = false;
            frmMain frm2 = MainForm;
            if (frm2 != null)
                frm2.tbarMgrMain.Tools["FileDelete"].SharedProps.Enabled = false;
            frmMain frm3 = MainForm;
            if (frm3 != null)
                frm3.tbarMgrMain.Tools["FileImport"].SharedProps.Enabled = false;
            frmMain frm4 = MainForm;
            if (frm4 != null)
                frm4.tbarMgrMain.Tools["FileNew"].SharedProps.Enabled = false;
            frmMain frm5 = MainForm;
            if (frm5 != null)
                frm5.tbarMgrMain.Tools["FileOpen"].SharedProps.Enabled = false;
            frmMain frm6 = MainForm;
            if (frm6 != null)
                frm6.tbarMgrMain.Tools["FilePrint"].SharedProps.Enabled = false;
            frmMain frm7 = MainForm;
            if (frm7 != null)
                frm7.tbarMgrMain.Tools["FileRestore"].SharedProps.Enabled = false;
            frmMain frm8 = MainForm;
            if (frm8 != null)
                frm8.tbarMgrMain.Tools["FileRename"].SharedProps.Enabled = false;
            frmMain frm9 = MainForm;
            if (frm9 != null)
                frm9.tbarMgrMain.Tools["FileSave"].SharedProps.Enabled = false;
            frmMain frm10 = MainForm;
            if (frm10 != null)
                frm10.tbarMgrMain.Tools["FileSaveAs"].SharedProps.Enabled = false;
            frmMain frm11 = MainForm;
            if (frm11 != null)
                frm11.tbarMgrMain.Tools["EditCommentBlock"].SharedProps.Enabled = false;
             frmMain frm12 = MainForm;
            if (frm12 != null)
                frm12.tbarMgrMain.Tools["EditCopy"].SharedProps.Enabled = false;
            frmMain frm13 = MainForm;
            if (frm13 != null)
                frm13.tbarMgrMain.Tools["EditCut"].SharedProps.Enabled = false;
            frmMain frm14 = MainForm;
            if (frm14 != null)
                frm14.tbarMgrMain.Tools["EditFind"].SharedProps.Enabled = false;
            frmMain frm15 = MainForm;
            if (frm15 != null)
                frm15.tbarMgrMain.Tools["EditFindNext"].SharedProps.Enabled = false;
            frmMain frm16 = MainForm;
            if (frm16 != null)
                frm16.tbarMgrMain.Tools["EditReplace"].SharedProps.Enabled = false;
            frmMain frm17 = MainForm;
            if (frm17 != null)
                frm17.tbarMgrMain.Tools["EditIndent"].SharedProps.Enabled = false;
             frmMain frm18 = MainForm;
            if (frm18 != null)
                frm18.tbarMgrMain.Tools["EditOutdent"].SharedProps.Enabled = false;
            frmMain frm19 = MainForm;
            if (frm19 != null)
                frm19.tbarMgrMain.Tools["EditPaste"].SharedProps.Enabled = false;
            EnableGUICommand("EditSelectAll", false);
            EnableGUICommand("EditUncommentBlock", false);
            EnableGUICommand("EditUndo", false);
            EnableGUICommand("EditRedo", false);
            EnableGUICommand("EditGoToDef", false);
            EnableGUICommand("EditNavBackward", false);
            EnableGUICommand("EditNavForward", false);
            EnableGUICommand("ProjectBuild", false);
            EnableGUICommand("ProjectClose", false);
            EnableGUICommand("ProjectCopy", false);
            EnableGUICommand("ProjectEdit", false);
            EnableGUICommand("ProjectRebuild", false);
            EnableGUICommand("ProjectRename", false);
            EnableGUICommand("ProjectSave", false);
            EnableGUICommand("ProjectSaveAs", false);
            EnableGUICommand("ProjectProperties", false);
            EnableGUICommand("ProjectSynchronize", false);
            // Without a project, the run window and variable display are offered only when
            // connected in Program mode.
            if (Controller.IsConnected && Controller.OperationMode == CController.EOperationMode.Program)
            {
                EnableGUICommand("RunRunWindow", true);
                EnableGUICommand("RunDisplayVariables", true);
            }
            else
            {
                EnableGUICommand("RunRunWindow", false);
                EnableGUICommand("RunDisplayVariables", false);
            }
            EnableGUICommand("RunCallStack", false);
            EnableGUICommand("RunClearAllBreakpoints", false);
            EnableGUICommand("RunTestAuto", false);
            EnableGUICommand("RunResume", false);
            EnableGUICommand("RunStepInto", false);
            EnableGUICommand("RunStepOver", false);
            EnableGUICommand("RunStop", false);
            EnableGUICommand("RunToggleBreakpoint", false);
            EnableGUICommand("RunWalk", false);
            EnableGUICommand("ToolsIOLabelEditor", false);
            EnableGUICommand("ToolsUserErrors", false);
            EnableGUICommand("ToolsRobotManager", false);
            EnableGUICommand("ToolsMacros", false);
            EnableGUICommand("ToolsVision", false);
            EnableGUICommand("ToolsGUIBuilder", false);
            EnableGUICommand("ToolsConveyorTracking", false);
            EnableGUICommand("ToolsPartFeeding", false);
            EnableGUICommand("ToolsAuditViewer", false);
            EnableGUICommand("ToolsForceGuide", false);
            // Setup stays available so the system can be configured before any project is opened.
            EnableGUICommand("SetupSysConfig", true);
            EnableGUICommand("SetupPreferences", true);
            EnableGUICommand("SetupOptions", true);
            MainForm.tbarMgrMain.EndUpdate();
        }

        /// <summary>
        /// Updates the GUI when playback starts or stops, and only while a project is open.
        /// Commands are enabled only when nothing is running and the controller is not connected in
        /// monitor mode.
        /// </summary>
        public void SetPlaybackGUI(bool running)
        {
            CController controller = Controller;
            bool enable = !running && (!controller.IsConnected || !controller.MonitorMode);

            if (Project.IsOpen)
            {
                frmMain frm1 = MainForm;
                if (frm1 != null)
                    frm1.tbarMgrMain.Tools["FileNew"].SharedProps.Enabled = enable;
                frmMain frm2 = MainForm;
                if (frm2 != null)
                    frm2.tbarMgrMain.Tools["FileDelete"].SharedProps.Enabled = enable;
                frmMain frm3 = MainForm;
                if (frm3 != null)
                    frm3.tbarMgrMain.Tools["FileImport"].SharedProps.Enabled = enable;
                // Save As, Restore and Rename are only disabled here. Nothing re-enables them when
                // running is false.
                if (running)
                {
                    EnableGUICommand("FileSaveAs", false);
                    EnableGUICommand("FileRestore", false);
                    EnableGUICommand("FileRename", false);
                }
                bool buildEnable = false;
                // Build is offered only when it is allowed and the project is not already built.
                // Synchronize, below, needs a completed build and a connection.
                if (enable && !Project.BuildComplete) buildEnable = true;
                frmMain frm4 = MainForm;
                if (frm4 != null)
                    frm4.tbarMgrMain.Tools["ProjectBuild"].SharedProps.Enabled = buildEnable;
                frmMain frm5 = MainForm;
                if (frm5 != null)
                    frm5.tbarMgrMain.Tools["ProjectClose"].SharedProps.Enabled = enable;
                frmMain frm6 = MainForm;
                if (frm6 != null)
                    frm6.tbarMgrMain.Tools["ProjectCopy"].SharedProps.Enabled = enable;
                frmMain frm7 = MainForm;
                if (frm7 != null)
                    frm7.tbarMgrMain.Tools["ProjectDelete"].SharedProps.Enabled = enable;
                frmMain frm8 = MainForm;
                if (frm8 != null)
                    frm8.tbarMgrMain.Tools["ProjectEdit"].SharedProps.Enabled = enable;
                frmMain frm9 = MainForm;
                if (frm9 != null)
                    frm9.tbarMgrMain.Tools["ProjectImport"].SharedProps.Enabled = enable;
                EnableGUICommand("ProjectNew", enable);
                EnableGUICommand("ProjectOpen", enable);
                EnableGUICommand("ProjectOpenRecent", enable);
                EnableGUICommand("ProjectRebuild", enable);
                EnableGUICommand("ProjectRename", enable);
                EnableGUICommand("ProjectSaveAs", enable);
                EnableGUICommand("ProjectProperties", enable);
                //ProjectSynchronize
                bool synchEnable = false;
                if (enable && Project.BuildComplete && controller.IsConnected) synchEnable = true;
                EnableGUICommand("ProjectSynchronize", synchEnable);

                bool guiEnable = false;
                if (enable && Project.IsOpen) guiEnable = true;
                EnableGUICommand("ToolsRobotManager", guiEnable);
                //ForceGuide
                guiEnable = false;
                if (enable && Project.IsOpen) guiEnable = true;
                EnableGUICommand("ToolsForceGuide", guiEnable);
                guiEnable = false;
                if (enable && Project.IsOpen) guiEnable = true;
                EnableGUICommand("ToolsPartFeeding", guiEnable);
                EnableGUICommand("RunTestAuto", enable);
                EnableGUICommand("RunCallStack", false);
                guiEnable = false;
                if (enable) guiEnable = true;
                EnableGUICommand("SetupSysConfig", guiEnable);
                EnableGUICommand("SetupPreferences", guiEnable);
                RobotManager.EnableControls(enable);
                VisionGuide.SetRunMode(running);
                ForceGuide.SetRunMode(running);
                GUIBuilder.SetRunMode(running);
                RunWindow.SetPlaybackGUI(running);
            }
        }

        /// <summary>
        /// Example: textIn "warn" with a colour whose value is 12 gives "`cf12 warn`cf0 ". The
        /// trailing space is part of the markup.
        /// </summary>
        public static string SetProgEditTextColor(string textIn, Colors color)
        {
            return string.Format("`cf{0:d} {1}`cf0 ", (int)color, textIn);
        }

        //Set GUI controls for run mode (running) or normal mode (not running)
        public void SetRunGUI(bool running)
        {
            // Same rule as SetPlaybackGUI: running, or connected in monitor mode, disables
            // editing. The Project and Setup menus always follow this rule, even with no project
            // open.
            bool enable;
            CController ctrlr = Controller;
            enable = (running || (ctrlr.IsConnected && ctrlr.MonitorMode)) ? false : true;
            frmMain frm1 = MainForm;
            if (frm1 != null)
                frm1.tbarMgrMain.Tools["Project"].SharedProps.Enabled = enable;

            if (Project.IsOpen)
            {
                frmMain frm2 = MainForm;
                if (frm2 != null)
                    frm2.tbarMgrMain.Tools["FileNew"].SharedProps.Enabled = enable;
                frmMain frm3 = MainForm;
                if (frm3 != null)
                    frm3.tbarMgrMain.Tools["FileDelete"].SharedProps.Enabled = enable;
                frmMain frm4 = MainForm;
                if (frm4 != null)
                    frm4.tbarMgrMain.Tools["FileImport"].SharedProps.Enabled = enable;
                if (running)
                {
                    EnableGUICommand("FileSaveAs", false);
                    EnableGUICommand("FileRestore", false);
                    EnableGUICommand("FileRename", false);
                }
                frmMain frm5 = MainForm;
                if (frm5 != null)
                    frm5.tbarMgrMain.Tools["EditReplace"].SharedProps.Enabled = enable;
                frmMain frm6 = MainForm;
                if (frm6 != null)
                    frm6.tbarMgrMain.Tools["ToolsRobotManager"].SharedProps.Enabled = enable;
                frmMain frm7 = MainForm;
                if (frm7 != null)
                    frm7.tbarMgrMain.Tools["ToolsConveyorTracking"].SharedProps.Enabled = enable;
                frmMain frm8 = MainForm;
                if (frm8 != null)
                    frm8.tbarMgrMain.Tools["ToolsPartFeeding"].SharedProps.Enabled = enable;
                frmMain frm9 = MainForm;
                if (frm9 != null)
                    frm9.tbarMgrMain.Tools["ToolsAuditViewer"].SharedProps.Enabled = enable;
                frmMain frm10 = MainForm;
                if (frm10 != null)
                    frm10.tbarMgrMain.Tools["ToolsGUIBuilder"].SharedProps.Enabled = enable;
                EnableGUICommand("ToolsMacros", enable);
                EnableGUICommand("ToolsIOLabelEditor", enable);
                EnableGUICommand("ToolsUserErrors", enable);
                EnableGUICommand("ToolsVision", enable);
                EnableGUICommand("RunTestAuto", enable);
                EnableGUICommand("RunCallStack", false);
                if (!running)
                {
                    EnableGUICommand("RunStepInto", false);
                    EnableGUICommand("RunStepOver", false);
                    EnableGUICommand("RunWalk", false);
                    EnableGUICommand("RunResume", false);
                }
                // Editors become read-only while running or in monitor mode. The condition uses
                // ctrlr.MonitorMode even when disconnected, unlike the enable flag.
                Debugger.SetAllReadOnly(running || ctrlr.MonitorMode);
                RobotManager.EnableControls(enable);
                UpdateSaveAllButtons();
                VisionGuide.SetRunMode(running);
                ForceGuide.SetRunMode(running);
                // GUIBuilder is switched only when that option is active.
                if (Options.IsOptionActive(EOptions.GUIBuilder))
                    GUIBuilder.SetRunMode(running);
            }
            frmMain frm11 = MainForm;
            if (frm11 != null)
                frm11.tbarMgrMain.Tools["Setup"].SharedProps.Enabled = enable;

            // Video is handed back to a viewer after a run, following EnableVideo's priority
            // order.
            if (!running)
                EnableVideo(true);
            // Stop is enabled only while running in Program mode.
            EnableGUICommand("RunStop", running && Controller.OperationMode == CController.EOperationMode.Program);
        }

        /// <summary>
        /// Test mode locks file editing, project, setup and most tools, but keeps the robot manager
        /// and Force Guide available. It also makes all editors read-only.
        /// </summary>
        public void SetTestModeGUI()
        {
            frmMain frm1 = MainForm;
            if (frm1 != null)
                frm1.tbarMgrMain.Tools["FileNew"].SharedProps.Enabled = false;
            frmMain frm2 = MainForm;
            if (frm2 != null)
                frm2.tbarMgrMain.Tools["FileDelete"].SharedProps.Enabled = false;
            frmMain frm3 = MainForm;
            if (frm3 != null)
                frm3.tbarMgrMain.Tools["FileImport"].SharedProps.Enabled = false;
            frmMain frm4 = MainForm;
            if (frm4 != null)
                frm4.tbarMgrMain.Tools["FileSaveAs"].SharedProps.Enabled = false;
            frmMain frm5 = MainForm;
            if (frm5 != null)
                frm5.tbarMgrMain.Tools["FileRestore"].SharedProps.Enabled = false;
            frmMain frm6 = MainForm;
            if (frm6 != null)
                frm6.tbarMgrMain.Tools["FileRename"].SharedProps.Enabled = false;
            frmMain frm7 = MainForm;
            if (frm7 != null)
                frm7.tbarMgrMain.Tools["EditReplace"].SharedProps.Enabled = false;
            frmMain frm8 = MainForm;
            if (frm8 != null)
                frm8.tbarMgrMain.Tools["Project"].SharedProps.Enabled = false;
            frmMain frm9 = MainForm;
            if (frm9 != null)
                frm9.tbarMgrMain.Tools["ToolsRobotManager"].SharedProps.Enabled = true;
            frmMain frm10 = MainForm;
            if (frm10 != null)
                frm10.tbarMgrMain.Tools["ToolsForceGuide"].SharedProps.Enabled = true;
            frmMain frm11 = MainForm;
            if (frm11 != null)
                frm11.tbarMgrMain.Tools["ToolsConveyorTracking"].SharedProps.Enabled = false;
            frmMain frm12 = MainForm;
            if (frm12 != null)
                frm12.tbarMgrMain.Tools["ToolsPartFeeding"].SharedProps.Enabled = false;
            frmMain frm13 = MainForm;
            if (frm13 != null)
                frm13.tbarMgrMain.Tools["ToolsAuditViewer"].SharedProps.Enabled = false;
            frmMain frm14 = MainForm;
            if (frm14 != null)
                frm14.tbarMgrMain.Tools["ToolsGUIBuilder"].SharedProps.Enabled = false;
            frmMain frm15 = MainForm;
            if (frm15 != null)
                frm15.tbarMgrMain.Tools["ToolsMacros"].SharedProps.Enabled = false;
            frmMain frm16 = MainForm;
            if (frm16 != null)
                frm16.tbarMgrMain.Tools["RunTestAuto"].SharedProps.Enabled = false;
            frmMain frm17 = MainForm;
            if (frm17 != null)
                frm17.tbarMgrMain.Tools["RunCallStack"].SharedProps.Enabled = false;
            frmMain frm18 = MainForm;
            if (frm18 != null)
                frm18.tbarMgrMain.Tools["Setup"].SharedProps.Enabled = false;
            frmMain frm19 = MainForm;
            if (frm19 != null)
                frm19.tbarMgrMain.Tools["RunStepInto"].SharedProps.Enabled = false;
            EnableGUICommand("RunStepOver", false);
            EnableGUICommand("RunWalk", false);
            EnableGUICommand("RunResume", false);
            Debugger.SetAllReadOnly(true);
            RobotManager.EnableControls(true);
            UpdateSaveAllButtons();
            VisionGuide.SetRunMode(false);
            ForceGuide.SetRunMode(false);
            if (Options.IsOptionActive(EOptions.GUIBuilder))
                GUIBuilder.SetRunMode(false);
        }

        /// <summary>
        /// Returns false and changes nothing if the robot manager is showing unsaved data.
        /// Otherwise the robot manager is closed either way, the new language is loaded, and all
        /// open views are refreshed.
        /// </summary>
        public bool SwitchLanguage(int langID)
        {
            if (RobotManager.IsVisible())
            {
                if (RobotManager.IsDataChanged())
                {
                    Utils.MsgBox(CCaptions.GetCaption(5125));
                    return false;
                }
                RobotManager.Close(null, true);
            }
            else
                RobotManager.Close(null, true);

            // LangID must be set before InitLanguage, and captions must be loaded before
            // Preferences.Load and the title and status refreshes, which read captions.
            LangID = langID;
            InitLanguage();
            Preferences.Load();
            UpdateMainTitle();
            UpdateOprModeStatus();
            MainForm.SwitchLanguage();
            UpdateCurrRobotStatus();

            foreach (CProgramFile program in Project.ProgramFiles)
                program.UpdatePreferences(null);
            foreach (CIncludeFile include in Project.IncludeFiles)
                include.UpdatePreferences(null);
            foreach (CPointFile pointfile in Project.PointFiles)
                pointfile.UpdateLanguage();
            ForceGuide.UpdateLanguage();
            ForceGuide.Close(true, false);
            Simulator.SwitchLanguage();
            foreach (CForceFile forcefile in Project.ForceFiles)
                forcefile.UpdateLanguage();
            // Windows that were visible are closed now, and a reopen command is queued on CmdQue.
            // They are rebuilt with the new captions after this method returns, when the queue is
            // processed.
            if (VisionGuide.IsVisible())
            {
                VisionGuide.Close(false);
                CmdQue.AddQueCmd(new CGuiCmdQue { Command = CGuiCmdQue.EGuiCmds.VGOpen });
            }
            VisionGuide.UpdateLanguage();
            if (GUIBuilder.IsVisible())
            {
                GUIBuilder.Close();
                CmdQue.AddQueCmd(new CGuiCmdQue { Command = CGuiCmdQue.EGuiCmds.GUIBOpen });
            }
            GUIBuilder.UpdateLanguage();
            if (IOLabelEditor.IsVisible())
            {
                IOLabelEditor.Close();
                CmdQue.AddQueCmd(new CGuiCmdQue { Command = CGuiCmdQue.EGuiCmds.IOLabelEditorOpen });
            }
            if (UserErrorEditor.IsVisible())
            {
                UserErrorEditor.Close();
                CmdQue.AddQueCmd(new CGuiCmdQue { Command = CGuiCmdQue.EGuiCmds.UserErrorEditorOpen });
            }
            if (RunWindow.IsVisible())
            {
                RunWindow.Close();
                CmdQue.AddQueCmd(new CGuiCmdQue { Command = CGuiCmdQue.EGuiCmds.RunRunWindow });
            }
            // IOMonitor, TaskManager and MacroWindow are closed whether or not they were visible.
            // Only visible ones are queued to reopen.
            if (IOMonitor.IsVisible())
            {
                IOMonitor.Close(true, false);
                CmdQue.AddQueCmd(new CGuiCmdQue { Command = CGuiCmdQue.EGuiCmds.IOMonitorOpen, Param1 = false, Param2 = 0 });
            }
            else
                IOMonitor.Close(true, false);
            if (TaskManager.IsVisible())
            {
                TaskManager.Close(true);
                CmdQue.AddQueCmd(new CGuiCmdQue { Command = CGuiCmdQue.EGuiCmds.TaskMgrOpen, Param1 = 0 });
            }
            else
                TaskManager.Close(true);
            if (DisplayVars.IsVisible())
            {
                DisplayVars.Close();
                CmdQue.AddQueCmd(new CGuiCmdQue { Command = CGuiCmdQue.EGuiCmds.DisplayVarsOpen });
            }
            if (MacroWindow.IsVisible())
            {
                MacroWindow.Close(true);
                CmdQue.AddQueCmd(new CGuiCmdQue { Command = CGuiCmdQue.EGuiCmds.MacrosOpen, Param1 = 0 });
            }
            else
                MacroWindow.Close(true);
            CommandWindow.UpdatePreferences();
            // The help file comes from the user registry, or else from a caption-named file, so it
            // follows the language. Program mode looks under the application folder, while
            // operator mode looks one level above the startup folder.
            if (StartMode == EStartMode.Program)
            {
                AppHelpFile = Utils.GetUserRegistryValue("Misc", "AppHelpFile", "");
                if (AppHelpFile == "")
                    AppHelpFile = AppDriveAndPath + "help\\" + CCaptions.GetCaption(2484);
                Simulator.HelpFile = AppHelpFile;
            }
            else
            { //Operator Mode;
                AppHelpFile = Utils.GetUserRegistryValue("Misc", "AppHelpFileOperator", "");
                if (AppHelpFile == "")
                    AppHelpFile = Application.StartupPath + "\\..\\help\\" + CCaptions.GetCaption(2875);
                Simulator.HelpFile = AppHelpFile;
            }
            return true;
        }

        /// <summary>
        /// Always returns 0. The work and its outcome stay inside the modal dialog.
        /// </summary>
        public int ShowControllerTools(int newOwnerHwnd)
        {
            frmMaintenance frmDlg = new frmMaintenance();

            frmDlg.AppMain = this;
            frmDlg.OwnerHwnd = newOwnerHwnd;
            frmDlg.ShowDialog();
            return 0;
        }

        public int ShowForceMonitor(Form parent, int newOwnerHwnd, bool checkLicense)
        {
            int hr;

            hr = 0;
            // Force Guide's monitor is used when it is enabled and either no legacy sensors are
            // configured or a connected controller has force sensors. Otherwise the legacy monitor
            // is shown.
            if (ForceGuide.Enabled && (LegacyForceSensing.Sensors.Count == 0 ||
                (Controller.IsConnected && Controller.HasForceSensors)))
                ForceGuide.ShowMonitor(parent, newOwnerHwnd);
            else
            {
                // Returns 7713 without showing anything only when checkLicense is set and legacy
                // sensing is disabled. Every other path returns 0.
                if (checkLicense && !LegacyForceSensing.Enabled)
                    hr = 7713;
                else
                    LegacyForceSensing.ShowMonitor(parent, newOwnerHwnd);
            }
            return hr;
        }

        public void ShowGUICommand(string command, bool show)
        {
            frmMain frm = MainForm;
            UltraToolbarsManager mgr = frm.tbarMgrMain;
            mgr.Tools[command].SharedProps.Visible = show;
        }

        public void ShowHelp(EHelpID topicID)
        {
            Utils.HtmlHelpDisplayContext(AppHelpFile, (int)topicID);
        }

        /// <summary>
        /// Only the first session, and only when the machine registry value Misc/AllowProcessServer
        /// is true, starts and connects the process server. Otherwise ServerIF is null and the
        /// result is true. False is returned only when a stale server cannot be killed, the new one
        /// does not appear, or it does not answer.
        /// </summary>
        public bool StartProcessServer()
        {
            if (FirstSession && beldaNor.Utils.GetMachineRegistryValue("Misc", "AllowProcessServer", true))
            {
                // See if process server is already running
                Process[] processes;
                processes = GetProcessesByName("erc70PServer");
                int j, k;

                // Leftover server processes are killed unless the machine registry value
                // Misc/NoKillProcessServer is true. In that case the running server is reused and
                // no new one is started.
                if (processes.Length > 0 && !beldaNor.Utils.GetMachineRegistryValue("Misc", "NoKillProcessServer", false))
                {
                    // Kill
                    k = 0;
                    do
                    {
                        for (j = 0; j < processes.Length; ++j)
                        {
                            Process process;
                            process = processes[j];
                            process.Kill();
                            // Each kill waits up to 2000 ms for exit. The process list is then
                            // refreshed to check for survivors.
                            process.WaitForExit(2000);
                        }

                        processes = GetProcessesByName("erc70PServer");
                        k++;
                        // k counts completed kill passes. If processes are still found after the
                        // sixth pass, it gives up and returns false.
                        if (k > 5) // If we got caught in a loop get out
                        {
                            MessageBox.Show("RC+ could not stop the previous instance of the process server");
                            ServerIF = null;
                            return false;
                        }
                    } while (processes.Length > 0);
                }

                if (processes.Length == 0)
                {
                    // Start the process server
                    string s;
                    // The machine registry value Misc/PServerPath overrides the folder, otherwise
                    // AppExePath is used. The folder string is joined directly to the file name,
                    // so it must end with a separator.
                    s = beldaNor.Utils.GetMachineRegistryValue("Misc", "PServerPath", "");
                    if (string.IsNullOrEmpty(s))
                        s = AppExePath;
                    s += "erc70PServer.exe";
                    if (!System.IO.File.Exists(s))
                        s = "erc70PServer.exe";
                    // The launch is not awaited, so the loop below polls by name: 500 checks
                    // spaced 10 ms apart give roughly 5 s. The path is started in this system's
                    // separators: Mono finds the server's libraries beside the path it is given.
                    System.Diagnostics.Process.Start(s.Replace('\\', System.IO.Path.DirectorySeparatorChar));

                    //wait up to 5 seconds for server to start
                    for (int i = 0; i < 500; ++i)
                    {
                        // The 500 polls of 10 ms are the "up to 5 seconds" wait. If no process
                        // appears in time, the method returns false without creating ServerIF.
                        Thread.Sleep(10);
                        processes = GetProcessesByName("erc70PServer");
                        if (processes.Length > 0)
                            break;
                    }
                    if (processes.Length == 0)
                    {
                        MessageBox.Show("RC+ could not start the process server");
                        return false;
                    }
                }

                // Connect to the process server
                ServerIF = new ProcessClient.ClientIF();
                // ServerIF is assigned before the handshake, so a timeout below leaves a created
                // but unconfigured ServerIF behind the false result.
                ServerIF.Initialize();

                // Set paths in the process server
                for (j = 0; ServerIF.SetAppPaths(AppDriveAndPath, AppLogPath) != CErrorCodes.NoError; ++j)
                {
                    // Retries every 10 ms. The counter check lets j reach 1000, so about 1001
                    // attempts, roughly 10 seconds, are made before giving up.
                    Thread.Sleep(10);
                    // A program started under Mono takes a few seconds until it answers.
                    if (j >= 1000) // 10 seconds - timeout
                    {
                        MessageBox.Show("RC+ could not communicate with the process server");
                        return false;
                    }
                }

                // Set CCaptions and CErrorMessages info
                ServerIF.SetCaptionInfo(beldaNor.CCaptions.File, LangID);
                // Passes the caption and error-message files chosen by InitLanguage, so
                // InitLanguage must run before this.
                ServerIF.SetErrorMsgInfo(beldaNor.CErrorMessages.File, LangID);

                // Compact Vision parameters
                if (beldaNor.Utils.CVMode)
                    ServerIF.SetCVParams(beldaNor.Utils.CVMode, beldaNor.Utils.CVSlave,
                        beldaNor.Utils.CVModel, beldaNor.Utils.CVSerial, beldaNor.Utils.CVVersion,
                        beldaNor.Utils.CVVersionSuffix);

                // Start mode
                ServerIF.SetStartMode((int)StartMode);

                // Get events
                ServerIF.ServerEvent += new ProcessClient.ClientIF.ServerEventHandler(ServerEvent);
            }
            else
                ServerIF = null;

            return true;
        }

        public static int StringToInt(string text)
        {
            // Any unparsable or out-of-range text gives 0. For example "12a", "" and "99999999999"
            // all return 0, so 0 cannot tell failure apart from a real zero.
            int temp;
            return int.TryParse(text, out temp) ? temp : 0;
        }

        public static string StripFileExtension(string fileName)
        {
            // Cuts at the first dot, not the last. For example "robot1.main.pts" gives "robot1".
            int extensionPos = fileName.IndexOf(".");
            if (extensionPos >= 0)
            {
                return fileName.Substring(0, extensionPos);
            }
            return fileName;
        }

        public static string StripIPAddressLeadingZeros(string ipAddress)
        {
            string ip = null;
            // foundNonZero is true at the start of each octet and means leading zeros are still
            // being dropped. A zero is kept when the next character is a dot, so an all-zero octet
            // keeps one digit.
            bool foundNonZero = true;

            if (!string.IsNullOrEmpty(ipAddress))
            {
                for (int i = 0, len = ipAddress.Length - 1; i < len; ++i)
                {
                    if (foundNonZero)
                    {
                        if (ipAddress[i] == '0' && ipAddress[i + 1] != '.')
                            continue;
                        foundNonZero = false;
                    }

                    ip += ipAddress[i];

                    if (ipAddress[i] == '.')
                        foundNonZero = true;
                }
                ip += ipAddress[ipAddress.Length - 1];
            }
            return ip;
        }

        public static string StripQuotes(string txt)
        {
            // Removes at most one leading and one trailing double quote. For example "\"abc\""
            // gives abc, a lone "\"" gives an empty string, and an inner quote stays.
            if (txt.Length == 0) return txt;
            if (txt.Substring(0, 1) == "\"")
                txt = txt.Substring(1);
            if (txt.Length == 0) return txt;
            if (txt.Substring(txt.Length - 1, 1) == "\"")
                txt = txt.Substring(0, txt.Length - 1);
            return txt;
        }

        /// <summary>
        /// Loads the point file into the controller, shows the robot manager in teach mode, and on
        /// OK assigns the current position to P{pointNumber} and saves the file. pointTaught is
        /// written only after OK. The result is the last controller error code, so a cancel returns
        /// the load result.
        /// </summary>
        public int TeachPoint(string pointFileName, int pointNumber, string prompt, ref bool pointTaught, int ownerHwnd)
        {
            frmRobotManager frm;
            int hr;

            //Load the specified point file
            string cmd = string.Format("LoadPoints \"{0}\"", pointFileName);
            hr = Controller.ExecSPELCmd(cmd, true, true, false, 20000);
            if (hr != CErrorCodes.NoError)
                return hr;

            //Create point file object
            CPointFile pf = new CPointFile();
            // The editor's point file object is named from the text before the first dot, as in
            // StripFileExtension.
            int pos = pointFileName.IndexOf(".");
            string name;
            if (pos >= 0)
                name = pointFileName.Substring(0, pos);
            else
                name = pointFileName;
            pf.Name = name;

            //Show point editor
            frm = new frmRobotManager();
            frm.MinimizeBox = false;
            frm.MaximizeBox = false;
            frm.Robot = Robots.CurrRobot;
            frm.AppMain = this;
            frm.ParentHwnd = ownerHwnd;
            frm.RobotManager = RobotManager;
            frm.Mode = CRobotManager.EMode.TeachPointMode;   //Teach Point Mode
            frm.PointFile = pf;
            frm.Text = CCaptions.GetCaption(2857);
            frm.lblPrompt.Text = prompt;
            frm.AppMain = this;

            bool pointTaught1 = false;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Example: pointNumber 5 with current local 0 builds "P5=P* /0", which stores the
                // current position in point 5 in that local.
                cmd = string.Format("P{0}=P* /{1}", pointNumber, Robots.CurrRobot.Local.CurrentLocal);
                hr = Controller.ExecSPELCmd(cmd, true, true, false, 5000);
                if (hr == CErrorCodes.NoError)
                {
                    //Save the point file
                    cmd = string.Format("SavePoints \"{0}\"", pointFileName);
                    hr = Controller.ExecSPELCmd(cmd, true, true, false, 10000);
                    if (hr == CErrorCodes.NoError)
                        pointTaught1 = true;
                    else
                        pointTaught1 = false;
                }
                else
                    pointTaught1 = false;
                pointTaught = pointTaught1;
            }
            return hr;
        }

        /// <summary>
        /// The short overloads pass -1 for arm, tool and local, meaning the robot's current ones,
        /// and -1 for the point number, meaning no preset point.
        /// </summary>
        public bool TeachPoint(int robotNumber, string title, string prompt, CRobotPoint point)
        {
            int pointNumber = -1;
            return TeachPoint(robotNumber, title, prompt, -1, -1, -1, false, point, null, ref pointNumber);
        }

        public bool TeachPoint(int robotNumber, string title, string prompt, int arm, int tool, int local, CRobotPoint point)
        {
            int pointNumber = -1;
            return TeachPoint(robotNumber, title, prompt, arm, tool, local, false, point, null, ref pointNumber);
        }

        public bool TeachPoint(int robotNumber, string title, string prompt, int arm, int tool, int local, bool showJogCommands, CRobotPoint point)
        {
            int pointNumber = -1;
            return TeachPoint(robotNumber, title, prompt, arm, tool, local, showJogCommands, point, null, ref pointNumber);
        }

        /// <summary>
        /// Shows the teach dialog and on OK fills point with the robot's current position. Returns
        /// false when no robots exist, a required build fails, the dialog is cancelled, or
        /// GetCurrPos fails (the error is shown). pointNumber returns the number chosen in the
        /// dialog.
        /// </summary>
        public bool TeachPoint(int robotNumber, string title, string prompt, int arm, int tool, int local,
                 bool showJogCommands, CRobotPoint point, string pointFile, ref int pointNumber)
        {
            if (!Robots.Exist)
            {
                Utils.MsgBox(beldaNor.CCaptions.GetCaption(624),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            frmRobotManager frm;
            CRobot Robot;
            int hr;

            if (showJogCommands)
            {
                CProject prj = Project;
                // Jog commands need current point data. A build is attempted only when the project
                // is unbuilt and its point files are out of date, and false is returned only if
                // that build fails.
                if (!prj.BuildComplete && !prj.PointFilesUpToDate() && !Project.Build(true))
                    return false;
            }

            //Show point editor
            if (robotNumber < 1)
                robotNumber = Robots.CurrRobotNum;

            Robot = Robots[robotNumber];
            frm = new frmRobotManager();
            frm.MinimizeBox = false;
            frm.MaximizeBox = false;
            frm.Robot = Robot;
            frm.RobotManager = RobotManager;
            frm.AppMain = this;
            frm.ShowJogCommands = showJogCommands;
            frm.Mode = CRobotManager.EMode.TeachPointMode;   //Teach Point Mode
            frm.Text = title;
            frm.lblPrompt.Text = prompt;
            int n = pointNumber;
            if (n >= 0) frm.TeachPointNumber = n;

            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The -1 placeholders resolve only after the dialog closes, so an arm, tool or
                // local changed in the dialog is the one used.
                if (arm == -1) arm = Robot.Arm.CurrentArm;
                if (tool == -1) tool = Robot.Tool.CurrentTool;
                if (local == -1) local = Robot.Local.CurrentLocal;
                pointNumber = frm.TeachPointNumber;
                hr = Controller.GetCurrPos(robotNumber, arm, tool, local, point);
                if (hr != CErrorCodes.NoError)
                    Utils.MsgBox(Controller.GetErrorMsg(hr), MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    return true;
            }
            return false;
        }

        //Run the test auto function
        public void TestAutoMode()
        {
            //Can't run this command if dirty outputs
            if (IOMonitor.IsApplyRestoreNeeded())
                return;

            Utils.SetCursor(Cursors.WaitCursor);
            // Connection, a completed build, breakpoint confirmation and the switch to Auto mode
            // must all succeed, in that order, before any window is touched.
            if (Controller.ConnectFromGUI(false) != CErrorCodes.NoError)
            {
                Utils.SetCursor(Cursors.Default);
                return;
            }

            CProject prj = Project;
            if (!prj.BuildComplete && !prj.Build(false))
            {
                Utils.SetCursor(Cursors.Default);
                return;
            }

            if (Project.Breakpoints.Count > 0)
            {
                Utils.SetCursor(Cursors.Default);
                if (Utils.AskYesNo(CCaptions.GetCaption(1727)) == DialogResult.No)
                   return;
                Utils.SetCursor(Cursors.WaitCursor);
            }

            if (Controller.SetOperationMode(CController.EOperationMode.Auto)
                != CErrorCodes.NoError)
            {
                Utils.SetCursor(Cursors.Default);
                return;
            }

            VisionGuide.CancelShowModel();

            RunWindow.DisableRemote();
            CController controller = Controller;

            //	Turn on the remote control device
            switch (controller.ControlDevice)
            {
                case CController.EControlDevice.DI:
                    controller.EnableRemoteIO(true);
                    break;
                case CController.EControlDevice.OP:
                    controller.EnableOP(true);
                    break;
                case CController.EControlDevice.Ethernet:
                    controller.EnableRemoteEthernet(true);
                    break;
                case CController.EControlDevice.Serial:
                    controller.EnableRemoteRS232(true);
                    break;
                case CController.EControlDevice.TP3:
                    controller.EnableTP3(true);
                    break;
                default:
                    break;
            }

            // Window visibility is recorded before anything is closed, so the same windows can be
            // reopened after the operator session.
            bool runWinVisible = RunWindow.IsActivated;
            bool visionVisible = VisionGuide.IsActivated;

            RobotManager.Close(null, true);
            bool findVisible = FindReplace.IsVisible();
            if (findVisible == true)
                FindReplace.Close();
            bool macrosVisible = MacroWindow.IsVisible();
            if (macrosVisible == true)
                MacroWindow.Close(false);
            bool historyVisible = SystemHistory.IsVisible();
            if (historyVisible == true)
                SystemHistory.Close();
            bool displayVarsVis = DisplayVars.IsVisible();
            if (displayVarsVis == true)
                DisplayVars.Close();
            bool ioMonitorVis = IOMonitor.IsVisible();
            IOMonitor.Close(true, false);
            bool taskMgrVis = TaskManager.IsVisible();
            if (taskMgrVis == true)
                TaskManager.Close(false);
            // The main form is hidden for the whole session and shown again only if the system is
            // not shutting down.
            MainForm.Visible = false;
            Utils.SetCursor(Cursors.Default);
            // The user GUI is run only when the PC controls the controller, the GUI builder option
            // is active, and a valid startup form exists. Otherwise the operator window is shown
            // modally.
            if (Controller.ControlDevice == CController.EControlDevice.PC && Options.IsOptionActive(EOptions.GUIBuilder) &&
                GUIBuilder.GUI.StartupForm > 0 && GUIBuilder.GUI.get_Forms(GUIBuilder.GUI.StartupForm) != null)
            {
                RunningTestAutoMode = true;
                RunningGUI = true;
                GUIBuilder.GShowDialog(GUIBuilder.GUI.get_Forms(GUIBuilder.GUI.StartupForm).Name);
                // Keeps pumping messages and queued commands every 10 ms until every GUI dialog
                // has closed and no normal tasks are running.
                do
                {
                    Utils.MyDoEvents();
                    Thread.Sleep(10);
                    ProcessCmdsAndUpdate();
                } while (GUIBuilder.GUI.DialogsOpened || Controller.NormalTasksRunning);
                RunningTestAutoMode = false;
                RunningGUI = false;
                SetRunGUI(false);
            }
            else
                OperatorWindow.ShowDialog();
            if (!ShutdownBySystem)
            {
                // Program mode is restored first. If tasks are still running, the GUI goes back
                // into run mode and the run window reattaches. Otherwise video returns to the run
                // window or Vision Guide that was showing before.
                Controller.SetOperationMode(CController.EOperationMode.Program);
                MainForm.Visible = true;
                if (Controller.TasksRunning)
                {
                    SetRunGUI(true);
                    RunWindow.Show(MainForm, true);
                    RunWindow.ProcessStart();
                    CVisionGuide vg = VisionGuide;
                    if (vg.Enabled)
                        vg.Vision.NewVideoReady = true;
                }
                else if (runWinVisible)
                {
                    if (VisionGuide.Enabled)
                    {
                        RunWindow.EnableVideo(true);
                        VisionGuide.Vision.ShowLive = true;
                    }
                }
                else if (visionVisible)
                    VisionGuide.ActivateFromModal();
                RunWindow.UpdateControls();
                if (displayVarsVis == true)
                    DisplayVars.Show(MainForm);
                if (ioMonitorVis == true)
                    IOMonitor.Show(MainForm, false, 0);
                if (taskMgrVis == true)
                    TaskManager.Show(MainForm, 0);
                if (historyVisible == true)
                    SystemHistory.Show(MainForm);
                if (findVisible == true)
                    FindReplace.Show(MainForm, -1, "");
                if (macrosVisible == true)
                    MacroWindow.Show(MainForm, 0);
            }
        }

        /// <summary>
        /// Checks recursively. A node with children counts only through its descendants and its own
        /// Checked flag is ignored, while a leaf counts by Checked. Example: a checked parent whose
        /// children are all unchecked gives false.
        /// </summary>
        public static bool TreeNodesHaveChecks(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Nodes.Count > 0)
                {
                    if (!TreeNodesHaveChecks(node.Nodes))
                        continue;
                    return true;
                }
                if (node.Checked)
                    return true;
            }
            return false;
        }

        public void UpdateCurrRobotStatus()
        {
            if (ShutdownBySystem)
                return;
            string s;
            CRobot robot;
            bool connected;
            robot = Robots.CurrRobot;
            connected = Controller.IsConnected;

            // Panel 6 is the robot panel. It is enabled only while connected.
            MainForm.statusBar.Panels[6].Enabled = connected;

            CController controller = Controller;
            // Disconnected or offline shows one caption, and monitor mode shows nothing. Otherwise
            // the current robot's number, name and model are shown, with a dry-run note, or a
            // separate caption when there is no current robot.
            if (!controller.IsOffline && connected)
            {
                if (controller.MonitorMode)
                    s = "";
                else if (robot != null)
                {
                    s = string.Format(CCaptions.GetCaption(713),
                        robot.RobotNumber, robot.Name, robot.Model);
                    if (Controller.DryRun)
                        s += ", " + CCaptions.GetCaption(2312);
                }
                else
                    s = CCaptions.GetCaption(1587);
            }
            else
                s = CCaptions.GetCaption(458);
            MainForm.statusBar.Panels[6].Text = s;
        }

        public void UpdateErrorStatus()
        {
            if (ShutdownBySystem)
                return;
            // Panel 4 is lit only when connected with an error active. Its tooltip holds the error
            // code and message, plus the robot and joint when ErrorJoint is above 0.
            if (Controller.IsConnected && Controller.ErrorOn)
            {
                MainForm.statusBar.Panels[4].Enabled = true;
                CController controller = Controller;
                string s = string.Format(CCaptions.GetCaption(1834), Controller.ErrorCode,
                    controller.GetErrorMsg(controller.ErrorCode));
                CController controller1 = Controller;
                if (controller1.ErrorJoint > 0)
                    s = string.Format(CCaptions.GetCaption(2913), s, controller1.ErrorRobot, controller1.ErrorJoint);
                MainForm.statusBar.Panels[4].ToolTipText = s;
                return;
            }
            MainForm.statusBar.Panels[4].Enabled = false;
            MainForm.statusBar.Panels[4].ToolTipText = "";
        }

        public void UpdateEstopStatus()
        {
            if (ShutdownBySystem)
                return;
            // Panel 2 is lit only while connected with the emergency stop on.
            MainForm.statusBar.Panels[2].Enabled = (Controller.IsConnected && Controller.EstopOn) ? true : false;
        }

        public void UpdateMainTitle()
        {
            if (MainForm == null)
                return;
            string s;
            // The product-name prefix depends on Compact Vision mode. Monitor mode takes
            // precedence over test mode in the suffix.
            if (beldaNor.Utils.CVMode)
                s = string.Format("{0} {1}", "MIVOLIX RC+ for Compact Vision", GetDisplayVersion());
            else
                s = string.Format("{0} {1}", "MIVOLIX RC+", GetDisplayVersion());
            CController controller = Controller;
            if (controller.MonitorMode)
                s = s + " - " + CCaptions.GetCaption(3107);
            else if (controller.TestMode)
                s = s + " - " + CCaptions.GetCaption(3209);
            CProject project = Project;
            if (project.IsOpen)
            {
                // The last character of ProjectDir is dropped. For example "C:\\Proj\\" shows as
                // "C:\\Proj".
                s = s + " - " + string.Format(CCaptions.GetCaption(79),
                    Project.ProjectDir.Substring(0, project.ProjectDir.Length - 1));
                if (Project.ReadOnly)
                    s = s + " " + CCaptions.GetCaption(1978);
            }
            CSecurity security = Security;
            if (security.Enabled && security.UserLoggedIn)
                s = s + " - " + string.Format(CCaptions.GetCaption(2775), security.CurrLoginID);
            MainForm.Text = s;
        }

        public void UpdateOprModeStatus()
        {
            // IsConnected is read before the shutdown check, unlike the other status updaters.
            bool connected = Controller.IsConnected;
            if (ShutdownBySystem)
                return;
            MainForm.statusBar.Panels[1].Enabled = connected;
            // When connected, each known mode sets blue text and returns. An unlisted mode changes
            // nothing further. When disconnected, the disconnected caption is shown.
            if (connected)
            {
                switch (Controller.OperationMode)
                {
                    case CController.EOperationMode.Auto:
                        Color c = Color.Blue;
                        MainForm.statusBar.Panels[1].Appearance.ForeColor = c;
                        MainForm.statusBar.Panels[1].Text = CCaptions.GetCaption(3084);
                        return;
                    case CController.EOperationMode.Teach:
                        Color c1 = Color.Blue;
                        MainForm.statusBar.Panels[1].Appearance.ForeColor = c1;
                        MainForm.statusBar.Panels[1].Text = CCaptions.GetCaption(3086);
                        return;
                    case CController.EOperationMode.Program:
                        Color c2 = Color.Blue;
                        MainForm.statusBar.Panels[1].Appearance.ForeColor = c2;
                        MainForm.statusBar.Panels[1].Text = CCaptions.GetCaption(3085);
                        return;
                    case CController.EOperationMode.Test:
                        Color c3 = Color.Blue;
                        MainForm.statusBar.Panels[1].Appearance.ForeColor = c3;
                        MainForm.statusBar.Panels[1].Text = CCaptions.GetCaption(3146);
                        return;
                    default:
                        return;
                }
            }
            MainForm.statusBar.Panels[1].Text = CCaptions.GetCaption(3087);
        }

        public void UpdateSaveAllButtons()
        {
            // Save All is offered when the project needs saving or the simulator has changed
            // objects. Project Save only tracks the project.
            bool saveNeeded = Project.IsSaveNeeded();
            frmMain frm1 = MainForm;
            if (frm1 != null)
                frm1.tbarMgrMain.Tools["ProjectSave"].SharedProps.Enabled = saveNeeded;
            frmMain frm2 = MainForm;
            if (frm2 != null)
                frm2.tbarMgrMain.Tools["FileSaveAll"].SharedProps.Enabled = saveNeeded || Simulator.ObjectsChanged;
        }

        public void UpdateSafeguardStatus()
        {
            if (ShutdownBySystem)
                return;
            MainForm.statusBar.Panels[3].Enabled = (Controller.IsConnected && Controller.SafeguardOn) ? true : false;
        }

        public void UpdateWarningStatus()
        {
            if (ShutdownBySystem)
                return;
            if (Controller.IsConnected && Controller.WarningOn)
            {
                MainForm.statusBar.Panels[5].Enabled = true;
                CController controller = Controller;
                MainForm.statusBar.Panels[5].ToolTipText = controller.MakeWarnMsg(controller.WarningCode, controller.WarningRobot, controller.WarningJoint);
                return;
            }
            MainForm.statusBar.Panels[5].Enabled = false;
            MainForm.statusBar.Panels[5].ToolTipText = "";
        }

        /// <summary>
        /// Looks under the application's key in HKEY_CURRENT_USER. An empty key means the
        /// application's root key. It returns false when the key or the named value is missing.
        /// </summary>
        public static bool UserRegistryValueExists(string key, string valueName)
        {
            RegistryKey softwareKey;
            string path;
            path = @"Software\Ixvomex Mivolix Corporation\" + "MIVOLIX RC+ 7.0";
            if (key != "")
                path = path + @"\" + key;
                
            softwareKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(path);
            if (softwareKey == null)
                return false;
            if (softwareKey.GetValue(valueName) == null)
                return false;
            softwareKey.Close();
            return true;
        }
    }
}

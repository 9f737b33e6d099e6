/*
 * Holds the open project's file lists, settings and build state, and keeps them consistent as
 * files are added and removed. Add and Remove methods create or close a file, then update the list
 * for its kind. They then go through AddedFile or RemovedFile, which renumber every document in
 * ProjectDocs, mark the project dirty and unbuilt, and log an audit entry. Reset sets every
 * setting to the values of a new project, and the constructor calls it before anything else is
 * loaded. Breakpoints and the navigation history are created once in the constructor and shared
 * across every Reset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using beldaNor;

namespace beldaTo
{
    /// <summary>
    /// The open project: its files (programs, includes, points, forces), the I/O labels, user
    /// errors and macros kept beside them, the window and operator settings saved with it, and
    /// the build state. The project file (name.sprj) holds the file lists and settings, the
    /// workspace file (name.wsp) the window layout and breakpoints. Paths end with a backslash.
    /// </summary>
    internal partial class CProject
    {
        /// <summary>
        /// The constants below set how many entries Reset and the settings types allocate, so
        /// changing one changes the shape of every new project's settings.
        /// </summary>
        public const string PROJECT_EXT = ".sprj";
        public const string WORKSPACE_EXT = ".wsp";
        public const string IOLABEL_FILE = "IOLabels.dat";
        public const string USERERROR_FILE = "UserErrors.dat";
        public const string MACRO_FILE = "SPELMacro.dat";
        /// <summary>
        /// Reset always creates exactly this many empty macros, one for each of Alt+F1 to Alt+F12.
        /// </summary>
        public const int NUM_MACROS = 12;
        /// <summary>
        /// NewDisplays always builds this many displays, so a Displays list holds six entries even
        /// while NumOfDisplays is 1.
        /// </summary>
        public const int NUM_VIDEO_DISPLAYS = 6;
        /// <summary>
        /// Length of SOprWinSettings.Programs; entry i is named main for 0 and main1 to main7 for
        /// the rest.
        /// </summary>
        public const int NUM_OPR_PROGRAMS = 8;
        /// <summary>
        /// Length of SOprRobotMgr.Tabs, one flag per page.
        /// </summary>
        public const int NUM_ROBOTMGR_TABS = 21;
        public const int NUM_IOMON_TABS = 4;
        /// <summary>
        /// Reset fills IOCustomViews with this many empty views, so no slot is ever null.
        /// </summary>
        public const int NUM_IOCUSTOM_VIEWS = 8;
        public const int NUM_RECENT_PROJECTS = 8;

        #region nested types

        /// <summary>One video display of the run or operator window.</summary>
        public class SVideoDisplay
        {
            /// <summary>
            /// The constructor default is 1, but NewDisplays overwrites it with position plus one:
            /// display 0 shows camera 1 and display 5 shows camera 6.
            /// </summary>
            public int Camera;
            /// <summary>
            /// This starts empty here, and NewDisplays adds a single entry of 0.
            /// </summary>
            public List<int> Sequences;

            public SVideoDisplay()
            {
                this.Camera = 1;
                this.Sequences = new List<int>();
            }
        }

        /// <summary>
        /// A main function offered in the operator window under Name; Index is its number
        /// (0 for main, 1 for main1, ...).
        /// </summary>
        public struct SOprProgram
        {
            public string Name;
            public bool Enabled;
            public int Index;
        }

        /// <summary>
        /// Operator window settings saved with the project; a new instance has a 10-point regular
        /// font, eight program entries with only main enabled, and six displays.
        /// </summary>
        public class SOprWinSettings
        {
            public string Title = "";
            public int WinState;
            public CMyFont Font;
            public bool PauseContButtons = true;
            public bool RobotMgrButton;
            public bool IOMonitorButton;
            public bool SysHistButton;
            public bool SimulatorButton;
            public bool ConfigVideoButton;
            public bool DisplayVision;
            public SOprProgram[] Programs;
            /// <summary>
            /// Starts at 1 while Displays always holds NUM_VIDEO_DISPLAYS entries.
            /// </summary>
            public int NumOfDisplays = 1;
            public List<SVideoDisplay> Displays;

            public SOprWinSettings()
            {
                this.Font = new CMyFont();
                this.Font.Name = "Microsoft Sans Serif";
                this.Font.Size = 10.0f;
                this.Font.Bold = false;
                this.Programs = new SOprProgram[NUM_OPR_PROGRAMS];
                for (int i = 0; i < this.Programs.Length; i++)
                {
                    // Index 0 gives "main" and index 3 gives "main3", so Index and the name suffix
                    // always agree.
                    this.Programs[i].Name = "main" + ((i == 0) ? "" : i.ToString());
                    // In a new project only main is offered.
                    this.Programs[i].Enabled = (i == 0);
                    this.Programs[i].Index = i;
                }
                // Uses the same builder as SRunWindow, so the operator and run windows start with
                // identical displays.
                this.Displays = NewDisplays();
            }
        }

        /// <summary>What an operator may do in the robot manager; Tabs are the pages shown.</summary>
        public class SOprRobotMgr
        {
            /// <summary>
            /// Every page flag starts false and every Allow flag defaults to false.
            /// </summary>
            public bool[] Tabs = new bool[NUM_ROBOTMGR_TABS];
            public bool AllowReset;
            public bool AllowSFree;
            public bool AllowHome;
            public bool AllowTeach;
            public bool TeachDefinedOnly;
            public bool PromptNewPointInfo;
            public bool AllowMotionCmds;
            public bool AllowEditPoints;
            public bool AllowDeletePoints;
        }

        /// <summary>
        /// Operator rights in the I/O monitor; the NUM_IOMON_TABS page flags and AllowChangeOutputs
        /// all start false.
        /// </summary>
        public class SOprIOMonitor
        {
            public bool[] Tabs = new bool[NUM_IOMON_TABS];
            public bool AllowChangeOutputs;
        }

        /// <summary>One user error: its number (8000 and up), label and message.</summary>
        public struct SUserError
        {
            public int error;
            public string label;
            public string message;
        }

        /// <summary>A user-defined I/O monitor page listing chosen ports.</summary>
        public class SIOCustomView
        {
            public struct SRow
            {
                /// <summary>
                /// ioGroup and port together pick one port for a row of the page.
                /// </summary>
                public int ioGroup;
                public int port;
            }

            public string Name = "";
            public bool Visible;
            /// <summary>
            /// Starts as an empty array rather than null, so readers can loop over Rows without a
            /// check.
            /// </summary>
            public SRow[] Rows = new SRow[0];
        }

        /// <summary>A macro bound to Alt+F1..F12.</summary>
        public class SMacro
        {
            public string Name = "";
            public string Code = "";
        }

        /// <summary>Placement of a window that also keeps splitter positions and a page.</summary>
        public class SSplitWindow
        {
            public SWindow Window = new SWindow();
            /// <summary>
            /// Room for eight splitters, all zero until set.
            /// </summary>
            public int[] SplitterDistances = new int[8];
            public int SelectedTab;
            /// <summary>
            /// False by default; Reset turns it on only for VGWindow.
            /// </summary>
            public bool ShowFlowChart;
        }

        /// <summary>
        /// Run window placement with its own set of video displays and one splitter.
        /// </summary>
        public class SRunWindow
        {
            public SWindow Window = new SWindow();
            public int NumOfDisplays = 1;
            /// <summary>
            /// The field initializer calls NewDisplays, so each SRunWindow gets its own list of six
            /// displays.
            /// </summary>
            public List<SVideoDisplay> Displays = NewDisplays();
            public int SplitterDistance;
        }

        /// <summary>Which project explorer nodes are expanded.</summary>
        public class SExplorerStatus
        {
            /// <summary>
            /// Only ProgramsOpened and RobotPointsOpened start expanded.
            /// </summary>
            public bool ProgramsOpened = true;
            public bool IncludesOpened;
            public bool VisionOpened;
            public bool VisionSequencesOpened;
            public bool VisionCalibsOpened;
            public bool GUIBOpened;
            public bool GUIBFormsOpened;
            public bool LabelsOpened;
            public bool MacrosOpened;
            public bool FunctionsOpened;
            public bool RobotPointsOpened = true;
            public bool ForceControlOpened;
            public bool CommonPointsOpened;
            public bool CommonForcesOpened;
            public bool ForceGuideOpened;
            public bool ForceSequencesOpened;
            /// <summary>
            /// Seventeen flags, all collapsed in a new project.
            /// </summary>
            public bool[] RobotsOpened = new bool[17];
        }

        /// <summary>A place in a program file, kept for Navigate backward and forward.</summary>
        private struct SNavPoint
        {
            public string FileName;
            public int Line;
        }

        #endregion

        /// <summary>
        /// The application core, used here for the main form, robots, simulator, audit log and user
        /// error editor.
        /// </summary>
        public ecCore AppMain;
        /// <summary>
        /// Created once in the constructor and kept across Reset; RemoveProgramFile drops a file's
        /// breakpoints by its DocIndex.
        /// </summary>
        public CBreakpoints Breakpoints;
        /// <summary>
        /// The four file lists are replaced with empty lists by Reset, and AllFiles joins them in
        /// this order: programs, includes, points, forces.
        /// </summary>
        public List<CProgramFile> ProgramFiles;
        public List<CIncludeFile> IncludeFiles;
        public List<CPointFile> PointFiles;
        public List<CForceFile> ForceFiles;
        /// <summary>
        /// Rebuilt by UpdateProjectDocList, where a document's position always equals its DocIndex.
        /// </summary>
        public List<IProjectDoc> ProjectDocs;
        public List<string> RecentProjects;
        /// <summary>
        /// Holds exactly NUM_MACROS entries after Reset.
        /// </summary>
        public List<SMacro> Macros;

        /// <summary>
        /// Nine label lists, one for each area (input, output, memory) and width (bit, byte, word);
        /// Reset empties all of them.
        /// </summary>
        public List<SIOLabel> InputBitLabels;
        public List<SIOLabel> InputByteLabels;
        public List<SIOLabel> InputWordLabels;
        public List<SIOLabel> OutputBitLabels;
        public List<SIOLabel> OutputByteLabels;
        public List<SIOLabel> OutputWordLabels;
        public List<SIOLabel> MemoryBitLabels;
        public List<SIOLabel> MemoryByteLabels;
        public List<SIOLabel> MemoryWordLabels;

        public SWindow CmdWindow;
        public SWindow MacrosWindow;
        public SWindow IOMonitorWindow;
        public SWindow IOLabelEditorWindow;
        public SWindow RobotMgrWindow;
        public SWindow TaskMgrWindow;
        public SWindow SimulatorWindow;
        public SWindow UserErrorEditorWindow;
        public SSplitWindow FGWindow;
        public SSplitWindow GBWindow;
        public SSplitWindow VGWindow;
        public SRunWindow RunWindow;
        public SExplorerStatus ProjectExplorerStatus;
        public SOprWinSettings OprWinSettings;
        public SOprRobotMgr OprRobotMgr;
        public SOprIOMonitor OprIOMonitor;
        /// <summary>
        /// A fixed array of NUM_IOCUSTOM_VIEWS views, all filled after Reset.
        /// </summary>
        public SIOCustomView[] IOCustomViews;

        /// <summary>
        /// Reset does not touch ProjectFile, so it keeps its value from the constructor or from the
        /// caller.
        /// </summary>
        public string ProjectFile;
        /// <summary>
        /// Ends with a backslash; AddForceFile joins it directly with a file name.
        /// </summary>
        public string ProjectDir;
        public string Name;
        public string Drive;
        public string LastProject;
        public string Version;
        public string Description;
        public string Notes;
        public string Created;
        public string LastModified;
        public string GUID;
        public string ParserEmulationVersion;
        public string DefaultEncryptionPassword;
        public bool AllowDefaultEncryptionPassword;
        public bool StrictCompile;
        public bool GlobalsDeclaredEachFile;
        public bool IsOpen;
        public bool ReadOnly;
        /// <summary>
        /// Reset leaves BuildComplete false and RebuildRequired true, so a new project needs a full
        /// build; AddedFile and RemovedFile set the same pair.
        /// </summary>
        public bool BuildComplete;
        public bool FirstBuildComplete;
        public bool RebuildRequired;
        public bool BuildInCycle;
        /// <summary>
        /// Reset does not touch ReadOnly, ClearControllerProject, NetworkCamerasUpdated or the Send
        /// flags, so they keep their values across it.
        /// </summary>
        public bool ClearControllerProject;
        public bool NetworkCamerasUpdated;
        public bool IOLabelsChanged;
        public bool UserErrorsChanged;
        public bool SendCnvFileToController;
        public bool SendFGFileToController;
        public bool SendGUIFileToController;
        public bool SendIOLabelsToController;
        public bool SendPFFileToController;
        public bool SendUserErrorsToController;
        public bool SendVisFileToController;
        public bool SendMacrosToController;

        /// <summary>
        /// Backing field of Changed; Reset and IsSaveNeeded read and write it directly, without the
        /// side effects of the setter.
        /// </summary>
        private bool m_changed;
        private bool m_isTempProject;
        /// <summary>
        /// Navigation history; m_navIndex of -1 means there is no current point, and Reset clears
        /// the list and returns the index to -1.
        /// </summary>
        private List<SNavPoint> m_navPoints;
        private int m_navIndex;

        /// <summary>
        /// A project object starts closed. The application's project (registry true) also reads
        /// the recent projects and the last project from the user registry.
        /// </summary>
        public CProject(ecCore appMain, bool registry)
        {
            this.AppMain = appMain;
            // Created before Reset, which never recreates it.
            this.Breakpoints = new CBreakpoints(appMain);
            this.RecentProjects = new List<string>();
            // Must exist before Reset, because Reset calls Clear on it.
            this.m_navPoints = new List<SNavPoint>();
            this.m_navIndex = -1;
            // Set here because Reset leaves ProjectFile and LastProject alone.
            this.ProjectFile = "";
            this.LastProject = "";
            this.Reset();
            if (registry)
            {
                // Fills RecentProjects and LastProject; ProjectFile then names the last project,
                // but IsOpen stays false.
                this.LoadProjectRegistry();
                this.ProjectFile = this.LastProject;
            }
        }

        /// <summary>Puts every project setting back to its default, as for a new project.</summary>
        private void Reset()
        {
            this.ProgramFiles = new List<CProgramFile>();
            this.IncludeFiles = new List<CIncludeFile>();
            this.PointFiles = new List<CPointFile>();
            this.ForceFiles = new List<CForceFile>();
            this.ProjectDocs = new List<IProjectDoc>();
            this.Macros = new List<SMacro>();
            // Twelve empty macros, each with empty Name and Code.
            for (int i = 0; i < NUM_MACROS; i++)
            {
                this.Macros.Add(new SMacro());
            }
            this.InputBitLabels = new List<SIOLabel>();
            this.InputByteLabels = new List<SIOLabel>();
            this.InputWordLabels = new List<SIOLabel>();
            this.OutputBitLabels = new List<SIOLabel>();
            this.OutputByteLabels = new List<SIOLabel>();
            this.OutputWordLabels = new List<SIOLabel>();
            this.MemoryBitLabels = new List<SIOLabel>();
            this.MemoryByteLabels = new List<SIOLabel>();
            this.MemoryWordLabels = new List<SIOLabel>();
            this.CmdWindow = new SWindow();
            this.MacrosWindow = new SWindow();
            this.IOMonitorWindow = new SWindow();
            this.IOLabelEditorWindow = new SWindow();
            this.RobotMgrWindow = new SWindow();
            this.TaskMgrWindow = new SWindow();
            this.SimulatorWindow = new SWindow();
            this.UserErrorEditorWindow = new SWindow();
            this.FGWindow = new SSplitWindow();
            this.GBWindow = new SSplitWindow();
            this.VGWindow = new SSplitWindow();
            // Of the three split windows, only VGWindow shows the flow chart by default.
            this.VGWindow.ShowFlowChart = true;
            this.RunWindow = new SRunWindow();
            this.ProjectExplorerStatus = new SExplorerStatus();
            this.OprWinSettings = new SOprWinSettings();
            this.OprRobotMgr = new SOprRobotMgr();
            this.OprIOMonitor = new SOprIOMonitor();
            this.IOCustomViews = new SIOCustomView[NUM_IOCUSTOM_VIEWS];
            for (int i = 0; i < this.IOCustomViews.Length; i++)
            {
                this.IOCustomViews[i] = new SIOCustomView();
            }
            this.ProjectDir = "";
            this.Name = "";
            this.Drive = "";
            this.Version = "";
            this.Description = "";
            this.Notes = "";
            this.Created = "";
            this.LastModified = "";
            this.GUID = "";
            this.ParserEmulationVersion = "";
            this.DefaultEncryptionPassword = "";
            this.AllowDefaultEncryptionPassword = false;
            this.StrictCompile = false;
            this.GlobalsDeclaredEachFile = false;
            this.IsOpen = false;
            this.BuildComplete = false;
            this.FirstBuildComplete = false;
            // A new project starts needing a full rebuild.
            this.RebuildRequired = true;
            this.BuildInCycle = false;
            // Cleared directly rather than through Changed, so NeedBuild and the Save All update
            // do not run.
            this.m_changed = false;
            this.m_isTempProject = false;
            this.IOLabelsChanged = false;
            this.UserErrorsChanged = false;
            this.m_navPoints.Clear();
            this.m_navIndex = -1;
        }

        /// <summary>
        /// Builds NUM_VIDEO_DISPLAYS displays, where display i uses camera i+1 and a single
        /// sequence 0.
        /// </summary>
        private static List<SVideoDisplay> NewDisplays()
        {
            List<SVideoDisplay> displays = new List<SVideoDisplay>();
            for (int i = 0; i < NUM_VIDEO_DISPLAYS; i++)
            {
                SVideoDisplay d = new SVideoDisplay();
                d.Camera = i + 1;
                d.Sequences.Add(0);
                displays.Add(d);
            }
            return displays;
        }

        /// <summary>
        /// Setting true marks the project dirty and unbuilt, and enables Save All and Build.
        /// </summary>
        public bool Changed
        {
            get { return this.m_changed; }
            // Setting true calls NeedBuild every time. The Save All buttons update only when the
            // project is open and the main form exists. Setting false just clears the flag.
            set
            {
                this.m_changed = value;
                if (value)
                {
                    this.NeedBuild();
                }
                if (value && this.IsOpen && this.AppMain.MainForm != null)
                {
                    this.AppMain.UpdateSaveAllButtons();
                }
            }
        }

        /// <summary>
        /// Gives the highest robot number on any point or force file, not the number of files:
        /// point files for robots 1 and 3 give 3. Only common files (robot 0), or no files, give 0.
        /// </summary>
        public int NumberOfRobots
        {
            get
            {
                int count = 0;
                foreach (CPointFile pointFile in this.PointFiles)
                {
                    count = Math.Max(count, pointFile.RobotNumber);
                }
                foreach (CForceFile forceFile in this.ForceFiles)
                {
                    count = Math.Max(count, forceFile.RobotNumber);
                }
                return count;
            }
        }

        #region files

        /// <summary>
        /// File names are letters, digits and underscores, start with a letter, and are at most
        /// 32 characters long.
        /// </summary>
        public bool CheckFileName(string fileName)
        {
            string message = "";
            if (string.IsNullOrEmpty(fileName))
            {
                message = CCaptions.GetCaption(1044);
            }
            else if (fileName.Length > 32 || !char.IsLetter(fileName[0]))
            {
                message = CCaptions.GetCaption(323);
            }
            else
            {
                // Any character that is neither alphanumeric by Utils.IsAlphaNumeric nor an
                // underscore ends the loop with caption 323.
                foreach (char c in fileName)
                {
                    if (!Utils.IsAlphaNumeric(c) && c != '_')
                    {
                        message = CCaptions.GetCaption(323);
                        break;
                    }
                }
            }
            if (message != "")
            {
                Utils.MsgBox(message, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Compares FileName case-insensitively across the four file lists; the user error editor
        /// in ProjectDocs is not searched.
        /// </summary>
        public bool IsFileInProject(string fileName)
        {
            foreach (IProjectDoc doc in this.AllFiles())
            {
                if (string.Compare(doc.FileName, fileName, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The fixed order here decides the DocIndex numbering that UpdateProjectDocList gives.
        /// </summary>
        private List<IProjectDoc> AllFiles()
        {
            List<IProjectDoc> docs = new List<IProjectDoc>();
            foreach (CProgramFile f in this.ProgramFiles) docs.Add(f);
            foreach (CIncludeFile f in this.IncludeFiles) docs.Add(f);
            foreach (CPointFile f in this.PointFiles) docs.Add(f);
            foreach (CForceFile f in this.ForceFiles) docs.Add(f);
            return docs;
        }

        /// <summary>
        /// Adds a program file, creating it on disk when missing; with open it is shown in an
        /// editor.
        /// </summary>
        public CProgramFile AddProgramFile(string fileName, bool open)
        {
            CProgramFile programFile = new CProgramFile();
            programFile.Project = this;
            programFile.Name = ecCore.StripFileExtension(fileName);
            // IsNew records whether the file existed before the call; a missing file is created
            // empty on disk.
            programFile.IsNew = !File.Exists(programFile.Path);
            if (programFile.IsNew)
            {
                ecCore.CreateEmptyFile(programFile.Path);
            }
            this.ProgramFiles.Add(programFile);
            // AddedFile renumbers the documents, marks the project dirty and unbuilt, and logs the
            // change. The parser's program list is updated next, and the editor is opened last.
            this.AddedFile(programFile.FileName);
            this.UpdateParserProgramFiles();
            if (open)
            {
                programFile.Open();
            }
            return programFile;
        }

        /// <summary>
        /// Same steps as AddProgramFile, but the file is added to IncludeFiles and the parser's
        /// include list is updated.
        /// </summary>
        public CIncludeFile AddIncludeFile(string fileName, bool open)
        {
            CIncludeFile includeFile = new CIncludeFile();
            includeFile.Project = this;
            includeFile.Name = ecCore.StripFileExtension(fileName);
            includeFile.IsNew = !File.Exists(includeFile.Path);
            if (includeFile.IsNew)
            {
                ecCore.CreateEmptyFile(includeFile.Path);
            }
            this.IncludeFiles.Add(includeFile);
            this.AddedFile(includeFile.FileName);
            this.UpdateParserIncludeFiles();
            if (open)
            {
                includeFile.Open();
            }
            return includeFile;
        }

        /// <summary>
        /// Adds a point file of a robot (0 for common points). save also writes the project
        /// file.
        /// </summary>
        public CPointFile AddPointFile(int robotNumber, string fileName, bool open, bool save)
        {
            CPointFile pointFile = new CPointFile();
            pointFile.Project = this;
            pointFile.Name = ecCore.StripFileExtension(fileName);
            pointFile.RobotNumber = robotNumber;
            pointFile.IsNew = !File.Exists(pointFile.Path);
            if (pointFile.IsNew)
            {
                this.CreateEmptyPointFile(pointFile.Path);
            }
            this.PointFiles.Add(pointFile);
            this.AddedFile(pointFile.FileName);
            // Passing save false lets a caller add several files and write the project file once.
            if (save)
            {
                this.SaveProjectFile();
            }
            if (open)
            {
                pointFile.Open();
            }
            return pointFile;
        }

        public CForceFile AddForceFile(int robotNumber, string fileName, bool open, bool save)
        {
            CForceFile forceFile = new CForceFile();
            forceFile.Project = this;
            forceFile.Name = ecCore.StripFileExtension(fileName);
            forceFile.RobotNumber = robotNumber;
            // The file is checked and created at ProjectDir joined with FileName.
            if (!File.Exists(this.ProjectDir + forceFile.FileName))
            {
                this.CreateEmptyForceFile(this.ProjectDir + forceFile.FileName);
            }
            this.ForceFiles.Add(forceFile);
            this.AddedFile(forceFile.FileName);
            if (save)
            {
                this.SaveProjectFile();
            }
            if (open)
            {
                forceFile.Open();
            }
            return forceFile;
        }

        /// <summary>
        /// Setting Changed true also calls NeedBuild, on top of the explicit BuildComplete and
        /// RebuildRequired flags. The audit entry records the file name under ChangedProjectMake.
        /// </summary>
        private void AddedFile(string fileName)
        {
            this.UpdateProjectDocList();
            this.BuildComplete = false;
            this.RebuildRequired = true;
            this.Changed = true;
            this.AppMain.EnableProjectBuild(true);
            this.AppMain.Security.LogAudit(EAuditActions.ChangedProjectMake, fileName);
        }

        public void RemoveProgramFile(string name)
        {
            // Finds the file by Name, ignoring case; an unknown name leaves everything unchanged.
            CProgramFile programFile = this.ProgramFiles.Find(f => string.Compare(f.Name, name, true) == 0);
            if (programFile != null)
            {
                // Set before Close, as for a file the user chose not to save.
                programFile.CanCloseWithoutSave = true;
                programFile.Close();
                // Breakpoints are removed while DocIndex is still valid, because RemovedFile
                // renumbers the documents and the old index would then belong to another file.
                this.Breakpoints.RemoveDocBreakpoints(programFile.DocIndex);
                this.ProgramFiles.Remove(programFile);
                this.RemovedFile(programFile.FileName);
                this.UpdateParserProgramFiles();
            }
        }

        public void RemoveIncludeFile(string name)
        {
            CIncludeFile includeFile = this.IncludeFiles.Find(f => string.Compare(f.Name, name, true) == 0);
            if (includeFile != null)
            {
                includeFile.CanCloseWithoutSave = true;
                includeFile.Close();
                this.IncludeFiles.Remove(includeFile);
                this.RemovedFile(includeFile.FileName);
                this.UpdateParserIncludeFiles();
            }
        }

        public void RemovePointFile(string name)
        {
            CPointFile pointFile = this.PointFiles.Find(f => string.Compare(f.Name, name, true) == 0);
            if (pointFile != null)
            {
                pointFile.CanCloseWithoutSave = true;
                pointFile.Close();
                this.PointFiles.Remove(pointFile);
                this.RemovedFile(pointFile.FileName);
                this.UpdateParserPointFiles();
            }
        }

        public void RemoveForceFile(string name)
        {
            CForceFile forceFile = this.ForceFiles.Find(f => string.Compare(f.Name, name, true) == 0);
            if (forceFile != null)
            {
                forceFile.CanCloseWithoutSave = true;
                forceFile.Close();
                this.ForceFiles.Remove(forceFile);
                this.RemovedFile(forceFile.FileName);
                this.UpdateParserFCFiles();
            }
        }

        /// <summary>
        /// Same steps as AddedFile: renumber, mark dirty and unbuilt, enable Build, log the file
        /// name.
        /// </summary>
        private void RemovedFile(string fileName)
        {
            this.UpdateProjectDocList();
            this.BuildComplete = false;
            this.RebuildRequired = true;
            this.Changed = true;
            this.AppMain.EnableProjectBuild(true);
            this.AppMain.Security.LogAudit(EAuditActions.ChangedProjectMake, fileName);
        }

        /// <summary>
        /// Numbers every document of the project in one list; a document's DocIndex is its place
        /// in ProjectDocs. The user error editor comes last.
        /// </summary>
        public void UpdateProjectDocList()
        {
            this.ProjectDocs.Clear();
            foreach (IProjectDoc doc in this.AllFiles())
            {
                doc.DocIndex = this.ProjectDocs.Count;
                this.ProjectDocs.Add(doc);
            }
            if (this.AppMain.UserErrorEditor != null)
            {
                this.AppMain.UserErrorEditor.DocIndex = this.ProjectDocs.Count;
                this.ProjectDocs.Add(this.AppMain.UserErrorEditor);
            }
        }

        /// <summary>
        /// Writes a header with Version "2.0.0" and NumberOfPoints 0. If EnvOpenFile fails, nothing
        /// is written and no error is reported.
        /// </summary>
        public void CreateEmptyPointFile(string path)
        {
            CWBCommon wb = new CWBCommon();
            if (wb.EnvOpenFile(path))
            {
                wb.EnvSetValue("Version", "2.0.0");
                wb.EnvSetValue("NumberOfPoints", 0);
                wb.EnvFlushFile();
                wb.EnvCloseFile();
            }
        }

        public void CreateEmptyForceFile(string path)
        {
            ecCore.CreateEmptyCommonWBFile(path);
        }

        /// <summary>
        /// Every robot in the system has at least one point file; a missing one is added as
        /// robotN.pts.
        /// </summary>
        public void CheckRobotPointFiles()
        {
            if (!this.IsOpen)
            {
                return;
            }
            bool added = false;
            for (int robot = 1; robot <= this.AppMain.Robots.Count; robot++)
            {
                if (!this.PointFiles.Exists(p => p.RobotNumber == robot))
                {
                    string name = "robot" + robot.ToString();
                    if (!this.IsFileInProject(name + ".pts"))
                    {
                        CPointFile pointFile = this.AddPointFile(robot, name, false, false);
                        pointFile.IsDefault = true;
                        this.AppMain.Simulator.AddPointFile(robot, pointFile.FileName);
                        added = true;
                    }
                }
            }
            // The parser, project file and explorer are updated once, after all robots are
            // handled.
            if (added)
            {
                this.UpdateParserPointFiles();
                this.SaveProjectFile();
                this.AppMain.MainForm.UpdateProjectExplorer();
            }
        }

        /// <summary>
        /// Does nothing when the source is missing and overwrites an existing destination. It
        /// clears the read-only attribute on the copy, so a copy of a read-only file can be written
        /// later.
        /// </summary>
        public void CopyOneFile(string srcPath, string destPath)
        {
            if (File.Exists(srcPath))
            {
                File.Copy(srcPath, destPath, true);
                FileInfo info = new FileInfo(destPath);
                if (info.IsReadOnly)
                {
                    info.IsReadOnly = false;
                }
            }
        }

        /// <summary>
        /// Sends a file's window the file from disk again, after the controller or the simulator
        /// changed it.
        /// </summary>
        public void ReloadDisplayedFile(string fileName)
        {
            foreach (CProgramFile f in this.ProgramFiles)
            {
                if (string.Compare(f.FileName, fileName, true) == 0) f.Reload();
            }
            foreach (CIncludeFile f in this.IncludeFiles)
            {
                if (string.Compare(f.FileName, fileName, true) == 0) f.Reload();
            }
            foreach (CPointFile f in this.PointFiles)
            {
                if (string.Compare(f.FileName, fileName, true) == 0) f.Reload();
            }
            foreach (CForceFile f in this.ForceFiles)
            {
                if (string.Compare(f.FileName, fileName, true) == 0) f.Reload();
            }
        }

        /// <summary>
        /// Reloads every point file and then refreshes the parser's point files, so the parser sees
        /// the reloaded contents.
        /// </summary>
        public void ReloadPointFiles()
        {
            foreach (CPointFile pointFile in this.PointFiles)
            {
                pointFile.Reload();
            }
            this.UpdateParserPointFiles();
        }

        /// <summary>
        /// Only program and include files that are open are redrawn.
        /// </summary>
        public void RedrawProgramFiles()
        {
            foreach (CProgramFile programFile in this.ProgramFiles)
            {
                if (programFile.IsOpen)
                {
                    programFile.Redraw();
                }
            }
            foreach (CIncludeFile includeFile in this.IncludeFiles)
            {
                if (includeFile.IsOpen)
                {
                    includeFile.Redraw();
                }
            }
        }

        /// <summary>
        /// Files the user chose not to save keep that choice only for one close; a cancelled close
        /// clears it again.
        /// </summary>
        public void ClearCloseWithoutSave()
        {
            foreach (CProgramFile f in this.ProgramFiles) f.CanCloseWithoutSave = false;
            foreach (CIncludeFile f in this.IncludeFiles) f.CanCloseWithoutSave = false;
            foreach (CPointFile f in this.PointFiles) f.CanCloseWithoutSave = false;
            foreach (CForceFile f in this.ForceFiles) f.CanCloseWithoutSave = false;
            if (this.AppMain.UserErrorEditor != null)
            {
                this.AppMain.UserErrorEditor.CanCloseWithoutSave = false;
            }
        }

        /// <summary>
        /// Always false while no project is open. The project flags are checked first, then any
        /// file's Changed flag, and the first true one ends the search.
        /// </summary>
        public bool IsSaveNeeded()
        {
            if (!this.IsOpen)
            {
                return false;
            }
            if (this.m_changed || this.IOLabelsChanged || this.UserErrorsChanged)
            {
                return true;
            }
            foreach (CProgramFile f in this.ProgramFiles) if (f.Changed) return true;
            foreach (CIncludeFile f in this.IncludeFiles) if (f.Changed) return true;
            foreach (CPointFile f in this.PointFiles) if (f.Changed) return true;
            foreach (CForceFile f in this.ForceFiles) if (f.Changed) return true;
            return false;
        }

        /// <summary>
        /// Marks every program file uncompiled and the build incomplete, and enables Build;
        /// RebuildRequired and Changed are left as they were.
        /// </summary>
        public void ForceRecompile()
        {
            foreach (CProgramFile programFile in this.ProgramFiles)
            {
                programFile.IsCompiled = false;
            }
            this.BuildComplete = false;
            this.AppMain.EnableProjectBuild(true);
        }

        #endregion
    }
}

/*
 * Holds the shared state of the vision system: static capability flags computed once when the type
 * is first used, the camera and project collections, the current camera, project, sequence and
 * calibration, and the display and editing flags. Several property setters have side effects.
 * Changed decides whether an edit counts as a design change or a runtime change and raises
 * DataChanged. CurrentCamera may connect a network camera or switch to offline mode.
 * CurrentProject and CurrentSequence push the new selection to the server interface or the primary
 * video display. The constructor creates three projects and selects index 1, so most members can
 * assume CurrentProject is not null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using beldaNor;
using Microsoft.Win32;
using ProcessClient;

namespace jalmeTix
{
    public partial class CVision
    {
        public static Mivolix MivolixProcessor;
        /// <summary>
        /// MaxBuffers returns its own literal 10 rather than reading this field, so changing one
        /// does not change the other.
        /// </summary>
        public static int VIS_MAX_BUFFERS=10;
        public static int VIS_DEFAULT_VIDEOWIDTH=640;
        public static int VIS_DEFAULT_VIDEOHEIGHT=480;
        /// <summary>
        /// Static initializers run once, in textual order, before the type is first used, so each
        /// check method below is called exactly once per process. An exception in any of them
        /// surfaces as a TypeInitializationException on first use of CVision.
        /// </summary>
        public static int CORR_OK = CCorr.CornerCheck();
        public static int BLOB_OK = CBlob.GetMaxBlobVersion();
        /// <summary>
        /// Unlike its neighbours, this flag is a constant 0 and calls no check method.
        /// </summary>
        public static int EDGE_OK = 0;
        public static int GEO_OK = CGeometric.GeometricCheck();
        public static int POLAR_OK = CGeometric.PolarCheck();
        public static int CODE_OK = CCode.CodeCheck();
        public static int OCR_OK = CText.OCRCheck();
        public static int LINE_OK = CLine.LineCheck();
        public static int POINT_OK = CPoint.PointCheck();
        public static int FRAME_OK = CFrame.FrameCheck();
        public static int IMAGEOP_OK = CImageOp.ImageOpCheck();
        public static int CM_OK = CMath.MathCheck();
        public static int LF_OK = CLineFit.LineFitCheck();
        public static int AF_OK = CArcFit.ArcFitCheck();
        public static int DF_OK = CDistFit.DistFitCheck();
        public static int LI_OK = CLineInt.LineIntCheck();
        public static int AI_OK = CArcInt.ArcIntCheck();
        public static int BF_OK = CBlobFit.BlobFitCheck();
        public static int CF_OK = CFeatIDFit.FeatIDFitCheck();
        public static int CONTOUR_OK = CContour.ContourCheck();
        public static int TEXT_OK = CText.TextCheck();

        public CCameras Cameras;
        public List<CCameraDef> CameraDefs=new List<CCameraDef>();
        public bool EditDenied=false;
        public bool ForceGraphicsOn;
        public bool ForceLabelsOff;
        public bool Importing=false;
        public bool Initialized=false;
        public int LangID;
        /// <summary>
        /// Any assignment, even one that repeats the current value, marks the server runtime
        /// parameters for update, but only when not in server mode.
        /// </summary>
        private bool m_allTasksStopped; public bool AllTasksStopped { get { return m_allTasksStopped; } set { m_allTasksStopped = value; if (!ServerMode) m_updateServerRuntimeParams = true; } }
        /// <summary>
        /// Everything before the first backslash, e.g. "C:\App\" gives "C:". A POSIX path
        /// (one starting with "/", such as "/srv/App/") gives the install folder's parent folder,
        /// "/srv", which holds opt/VG as the drive does.
        /// </summary>
        private string m_appDriveAndPath; public string AppDrive { get { return m_appDriveAndPath.StartsWith("/") ? System.IO.Path.GetDirectoryName(m_appDriveAndPath.TrimEnd('/', '\\')) : m_appDriveAndPath.Substring(0, m_appDriveAndPath.IndexOf("\\")); } }
        /// <summary>
        /// The vision folder is built by appending "Vision\" to the given text, so "C:\App\" gives
        /// "C:\App\Vision\". The value therefore needs its trailing separator. The setter then
        /// reloads VDefConfig, which the constructor creates, so this is safe only after
        /// construction.
        /// </summary>
        public string AppDriveAndPath { get { return m_appDriveAndPath; } set { m_appDriveAndPath = value; m_visionDriveAndPath = string.Format("{0}{1}\\", m_appDriveAndPath, "Vision"); VDefConfig.Load(); } }
        private string m_appLogPath; public string AppLogPath { get { return m_appLogPath; } set { m_appLogPath = value; } }
        private bool m_changed; public bool Changed { get { return m_changed; } 
            set
            {
                // Assignments made while loading, importing or setting values through the API are
                // dropped entirely, so neither flag nor event changes.
                if (m_loading || Importing || SetFromAPI) return;

                // While data-only setting is active or any task is running, an edit is recorded
                // only as a runtime change and m_changed keeps its old value.
                if (SetDataOnly || !AllTasksStopped)
                    m_changedAtRuntime = true;
                else if (AllTasksStopped && !CurrentProject.ProjectReadOnly && !EditDenied && !Reloading)
                {
                    // This is reached only when tasks are stopped and the project is writable,
                    // editing is allowed and no reload is in progress. Otherwise the assignment is
                    // silently ignored. CurrentProject is dereferenced here, so it must not be
                    // null.
                    m_changed = value;
                    // In server mode the flag is stored but no event is raised. Setting false
                    // still raises DataChanged with Changed false, but only a true value forces a
                    // recompile.
                    if (!ServerMode)
                    {
                        DataChangedEventArgs eArgs = new DataChangedEventArgs();
                        eArgs.Changed = value;
                        OnDataChanged(this, eArgs);
                        if (m_changed)
                            RCIF.ForceRecompile();
                    }
                }
            }
        }
        private bool m_changedAtRuntime; public bool ChangedAtRuntime { get { return m_changedAtRuntime; } set { m_changedAtRuntime = value; } }
        private bool m_creatingCalib; public bool CreatingCalib { get { return m_creatingCalib; } }
        private bool m_creatingSequence; public bool CreatingSequence { get { return m_creatingSequence; } }
        private CCalib m_currentCalib; public CCalib CurrentCalib { get { return m_currentCalib; } set { m_currentCalib = value; } }
        private int m_currentCamera; 
        public int CurrentCamera { 
            get { return m_currentCamera; } 
            set 
            {
                // The new index is stored before any check, so early returns still leave
                // CurrentCamera updated.
                bool changed = (m_currentCamera != value);
                m_currentCamera = value;
                // While a sequence is being created, or in server mode, offline mode and the
                // display camera are left untouched.
                if (m_creatingSequence) return;
                if (ServerMode) return;
                
                // Cameras are indexed from 1, so 0 and the constructor's -1 fall outside the range
                // and switch to offline mode.
                if (value < 1 || value > Cameras.Count)
                    m_offLineMode = true;
                else
                {
                    // A connection attempt happens only while online, so once offline mode is set,
                    // choosing a valid camera here does not clear it. For example, selecting -1
                    // and then 2 leaves offline mode on. Virtual, already connected and
                    // non-network cameras skip the attempt.
                    if (!m_offLineMode && m_currentCamera > 0 && !Cameras[m_currentCamera].IsVirtual && !Cameras[m_currentCamera].Connected && Cameras[m_currentCamera].IsRealNetworkCamera)
                    {
                        // A failed connect turns offline mode on, so later selections skip
                        // connection attempts too.
                        if (Cameras[m_currentCamera].NetworkCamera.Connect(true,true))
                            m_offLineMode = false;
                        else m_offLineMode = true;
                    }
                    if (VideoDisplays.Primary != null)
                        VideoDisplays.Primary.Camera = value;
                }
            }
        }

        private CVisionProject m_currentProject; 
        public CVisionProject CurrentProject { 
            get { return m_currentProject;} 
            set
            {
                // The field is assigned even when no server interface exists. When one does, value
                // is dereferenced, so assigning null then throws a NullReferenceException after
                // the field has already changed.
                m_currentProject = value;
                if (!ServerMode && ServerIF != null)
                    ServerIF.SetCurrentProject(value.ProjectNumber);
            }
        }

        private CVisionSequence m_currentSequence; 
        public CVisionSequence CurrentSequence { 
            get { return m_currentSequence;} 
            set 
            {
                m_currentSequence=value;
                if (VideoDisplays.Primary != null)
                    VideoDisplays.Primary.CurrentSequence = value;
                // Clearing the sequence still raises SequenceChanged, with an empty name.
                SequenceChangedEventArgs eArgs = new SequenceChangedEventArgs((value == null) ? "" : value.Name);
                OnSequenceChanged(this, eArgs);
            }
        }

        private bool m_deletedAtRuntime; public bool DeletedAtRuntime { get { return m_deletedAtRuntime; } set { m_deletedAtRuntime = value;} }
        private Mivolix m_mivolix; 
        private bool m_gigEDriversInstalled; public bool GigEDriversInstalled { get { return m_gigEDriversInstalled; } set { m_gigEDriversInstalled = value;}}
        /// <summary>
        /// True as soon as any visible sequence uses a completed FixedUpward calibration and has an
        /// object reporting a robot tool XYU result. Sequences with no calibration index or an
        /// unresolved calibration are skipped. Objects are read through the sequence's 1-based
        /// indexer.
        /// </summary>
        public bool HasFixedUpSeqsWithXYUObj
        {
            get
            {
                foreach (CVisionSequence seq in CurrentProject.Sequences)
                {
                    if (seq.Hidden || seq.CalIndex <= 0)
                        continue;

                    CCalib calib = get_Calibs(seq.CalIndex);
                    if (calib == null)
                        continue;

                    if (!(calib.CalComplete && calib.CameraOrientation == CCalib.ECameraOrientation.FixedUpward))
                        continue;

                    for (int i = 1; i <= seq.Objects.Count; ++i)
                    {
                        if (seq[i].HasRobotToolXYUResult)
                            return true;
                    }
                }

                return false;
            }
        }
        /// <summary>
        /// Scans cameras 1 through Count and stops at the first local camera. With no cameras it
        /// returns false.
        /// </summary>
        public bool HasLocalCameras
        {
            get
            {
                for (int i = 1; i <= Cameras.Count; ++i)
                {
                    if (Cameras[i].IsLocalCamera)
                        return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Unlike HasFixedUpSeqsWithXYUObj, objects are not inspected: one visible sequence with a
        /// completed MobileJ6 calibration is enough.
        /// </summary>
        public bool HasMobileJ6Seqs
        {
            get
            {
                foreach (CVisionSequence seq in CurrentProject.Sequences)
                {
                    if (seq.Hidden || seq.CalIndex <= 0)
                        continue;

                    // As in HasFixedUpSeqsWithXYUObj, a null calibration is skipped here.
                    CCalib calib = get_Calibs(seq.CalIndex);
                    if (calib == null)
                        continue;

                    if (calib.CalComplete && calib.CameraOrientation == CCalib.ECameraOrientation.MobileJ6)
                        return true;
                }

                return false;
            }
        }
        public bool HasNetworkCameras
        {
            get
            {
                for (int i = 1; i <= Cameras.Count; ++i)
                {
                    if (Cameras[i].IsNetworkCamera)
                        return true;
                }
                return false;
            }
        }
        public bool HasRealNetworkCameras
        {
            get
            {
                for (int i = 1; i <= Cameras.Count; ++i)
                {
                    if (Cameras[i].IsRealNetworkCamera)
                        return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Only the last object of each visible sequence is checked. For a sequence with three
        /// objects, only seq[3] decides. Empty sequences are skipped.
        /// </summary>
        public bool HasSeqsWithPixelXYUObj
        {
            get
            {
                foreach (CVisionSequence seq in CurrentProject.Sequences)
                {
                    if (seq.Hidden || seq.Objects.Count <= 0)
                        continue;

                    if (seq[seq.Objects.Count].HasPixelXYUResult)
                        return true;
                }

                return false;
            }
        }
        /// <summary>
        /// Throws if CurrentProject is null. The constructor ensures it is set.
        /// </summary>
        public bool HasSequences
        {
            get
            {
                bool hasSeqs = (CurrentProject.Sequences.Count > 0);
                return hasSeqs;
            }
        }
        private bool m_isEncrypted; public bool IsEncrypted { get { return m_isEncrypted; } set { m_isEncrypted = value; } }
        private bool m_loading;
        /// <summary>
        /// A fixed value, independent of VIS_MAX_BUFFERS and of any camera.
        /// </summary>
        public int MaxBuffers { get { return 10; } }
        public int MaxCameras { get { return Cameras.Count; } }
        private System.Threading.Mutex m_logMutex;
        private int m_maxVideoSize; public int MaxVideoSize { get { return m_maxVideoSize; } }
        private int m_maxVideoWidth;
        private int m_maxVideoHeight;
        /// <summary>
        /// The array reference itself is returned, so callers can modify the mask contents in
        /// place.
        /// </summary>
        private byte[,] m_modelDontCareMask; public byte[,] ModelDontCareMask { get {return m_modelDontCareMask; } }
        private byte[,] m_modelOrgDontCareMask;
        /// <summary>
        /// These display properties delegate to the primary video display. Without one, getters
        /// return null or false and setters do nothing.
        /// </summary>
        public CVGMouse Mouse { get { return ((VideoDisplays.Primary != null) ? VideoDisplays.Primary.Mouse : null); } }
        public bool NewVideoReady { 
            get { return ((VideoDisplays.Primary != null) ? VideoDisplays.Primary.NewVideoReady : false); }
            set { if (VideoDisplays.Primary != null) VideoDisplays.Primary.NewVideoReady = value; }
        }
        public bool NoPaint 
        { 
            get {return ((VideoDisplays.Primary != null) ? VideoDisplays.Primary.NoPaint : false);}
            set { if (VideoDisplays.Primary != null) VideoDisplays.Primary.NoPaint = value; }
        }
        private bool m_noReverseRGB; public bool NoReverseRGB { get { return m_noReverseRGB; } set { m_noReverseRGB = value; } }
        private int m_numOfProcThreads; public int NumOfProcThreads { get { return m_numOfProcThreads; } set { m_numOfProcThreads = value; } }
        private bool m_offLineMode; public bool OffLineMode { get { return m_offLineMode; } set { m_offLineMode = value; } }
        public List<string> OutputBits=new List<string>();
        public bool PaintBlackVideo
        {
            get { return ((VideoDisplays.Primary != null) ? VideoDisplays.Primary.PaintBlackVideo : false); }
            set { if (VideoDisplays.Primary != null) VideoDisplays.Primary.PaintBlackVideo = value; }
        }
        private List<CVisionProject> m_projects;
        /// <summary>
        /// Null-safe, unlike Reloading below, which dereferences CurrentProject directly.
        /// </summary>
        public bool ProjectOpen { get { bool open = (CurrentProject != null) ? CurrentProject.ProjectOpen : false; return open; } }
        /// <summary>
        /// Uses a zero-based list index. The constructor creates indices 0 through 2, and any other
        /// index throws ArgumentOutOfRangeException.
        /// </summary>
        public CVisionProject get_Projects(int index) { return m_projects[index]; }
        public List<CVisionProject> Projects { get { return m_projects; } }
        private string m_ramDrive; public string RamDrive { get { return m_ramDrive; } }
        public bool Reloading { get { return CurrentProject.Reloading; } set { CurrentProject.Reloading = value; } }
        public Form ParentForm = null;
        public CVisionSequenceLog SequenceLog;
        public ClientIF ServerIF = null;
        public bool ServerMode = false;
        public bool SetDataOnly = false;
        public bool SetFromAPI = false;
        private bool m_showingModel;
        private bool m_showOnlyCurrentObject;
        public bool UsingSpelSockets = false;
        private bool m_updateInCycle;
        private bool m_updateImageSizeDisplay;
        private bool m_updateServerRuntimeParams;
        private bool m_updateSizeHandles;
        public CVDefConfig VDefConfig;
        private CVideoDisplays m_videoDisplays;
        private bool m_videoFrozen;
        private int m_videoUpdateCount;
        private string m_visionDriveAndPath;
        private CVisServerCmdQue m_visServerCmdQue;
        public IRCIF RCIF;

        private System.Diagnostics.Stopwatch m_vsaveStopWatch;
        private CCameraGroups m_cameraGroups;

        /// <summary>
        /// Name lookup goes to the current project, so the result changes when CurrentProject
        /// changes.
        /// </summary>
        public CVisionSequence this[string name] { get { return CurrentProject[name]; } }

        public CVision()
        {
            // Fields are assigned directly rather than through their setters, so no server update,
            // event or camera connection is triggered during construction.
            m_allTasksStopped = true;
            CameraDefs = new List<CCameraDef>();
            EditDenied = false;
            Importing = false;

            // Cameras receives a back-reference to this instance before anything else can use it.
            Cameras = new CCameras();
            Cameras.Vision = this;
            Initialized = false;
            SequenceLog = new CVisionSequenceLog(this);
            UsingSpelSockets = false;

            m_cameraGroups = new CCameraGroups(this);
            m_changedAtRuntime = false;
            m_creatingCalib = false;
            m_creatingSequence = false;
            m_currentCalib = null;
            // -1 means no camera selected. It is stored without going through CurrentCamera, so
            // offline mode is not set here.
            m_currentCamera = -1;
            m_currentProject = null;
            m_currentSequence = null;
            m_deletedAtRuntime = false;
            m_mivolix = null;
            m_maxVideoSize = 0;
            m_modelDontCareMask = null;
            m_modelOrgDontCareMask = null;
            m_noReverseRGB = false;

            ForceLabelsOff = false;
            ForceGraphicsOn = false;
            m_isEncrypted = false;

            m_loading = false;
            m_logMutex = new System.Threading.Mutex();
            m_maxVideoWidth = 640;
            m_maxVideoHeight = 480;
            m_numOfProcThreads = 4;
            m_offLineMode = false;
            OutputBits = new List<string>();
            m_projects = new List<CVisionProject>();
            m_showingModel = false;
            m_showOnlyCurrentObject = false;
            m_updateImageSizeDisplay = false;
            ParentForm = null;
            ServerIF = null;
            ServerMode = false;
            SetDataOnly = false;
            SetFromAPI = false;
            m_updateInCycle = false;
            m_updateServerRuntimeParams = false;
            m_updateSizeHandles = false;
            // VDefConfig must exist before AppDriveAndPath is assigned, because that setter calls
            // VDefConfig.Load.
            VDefConfig = new CVDefConfig(this);
            m_videoDisplays = new CVideoDisplays(this);
            m_videoFrozen = false;

            m_vsaveStopWatch = new System.Diagnostics.Stopwatch();

            // GigE drivers count as installed when the registry value says so, or whenever
            // Utils.CVMode is set. The registry default is false.
            m_gigEDriversInstalled = Utils.GetMachineRegistryValue("Install", "GigE Drivers", false) || Utils.CVMode;
            // The registry value can override the default of 3.
            m_videoUpdateCount = Utils.GetMachineRegistryValue("Vision", "VideoUpdateCount", 3);

            // The 16 motion range entries live in static CEcCommon storage, so constructing any
            // CVision resets them for every user of that table.
            for (int i = 0; i < 16; i++)
            {
                CEcCommon.VDefMotionRanges[i].MaxMoveDist = CEcCommon.MAXMOVEDIST_DEFAULT;
                CEcCommon.VDefMotionRanges[i].MaxPoseDiffAngle = CEcCommon.MAXPOSEDIFF_DEFAULT;
                CEcCommon.VDefMotionRanges[i].LJMMode = 0;
            }

            // Creates projects numbered 0, 1 and 2.
            for (int i = 0; i < 3; ++i)
                m_projects.Add(new CVisionProject(i, this));

            // Project 1 becomes current through the field, bypassing the setter, so the server
            // interface is not notified. ServerIF is still null at this point.
            m_currentProject = m_projects[1];
            m_ramDrive = null;
        }

        public event CalibChangedEventHandler CalibChanged;
        /// <summary>
        /// Each On... method invokes the event only when it has subscribers, so with none attached,
        /// raising an event does nothing.
        /// </summary>
        protected void OnCalibChanged(object sender, CalibChangedEventArgs e)
        {
            if (CalibChanged != null)
                CalibChanged(sender, e);
        }
        public event CriticalErrorEventHandler CriticalError;
        protected void OnCriticalError(object sender, CriticalErrorEventArgs e)
        {
            if (CriticalError != null)
                CriticalError(sender, e);
        }
        public event CVSendEventCmdEventHandler CVSendEventCmd; 
        protected void OnCVSendEventCmd(object sender, CVSendEventCmdEventArgs e) 
        { 
            if (CVSendEventCmd != null)  
                CVSendEventCmd(sender, e); 
        }
        public event DataChangedEventHandler DataChanged; 
        protected void OnDataChanged(object sender, DataChangedEventArgs e) 
        { 
            if (DataChanged != null)  
                DataChanged(sender, e); 
        }
        public event ModelDlgClosedEventHandler ModelDlgClosed; 
        protected void OnModelDlgClosed(object sender, ModelDlgClosedEventArgs e) 
        { 
            if (ModelDlgClosed != null)  
                ModelDlgClosed(sender, e);  
        }
        public event NewDebugMsgEventHandler NewDebugMsg; 
        protected void OnNewDebugMsg(object sender, NewDebugMsgEventArgs e) 
        { 
            if (NewDebugMsg != null)  
                NewDebugMsg(sender, e);  
        }
        public event NewResultsEventHandler NewResults; 
        protected void OnNewResults(object sender, NewResultsEventArgs e) 
        { 
            if (NewResults != null)  
                NewResults(sender, e);
        }

        public event ProjectLoadedEventHandler ProjectLoaded;
        protected void OnProjectLoaded(object sender, ProjectLoadedEventArgs e) 
        { 
            if (ProjectLoaded != null)  
                ProjectLoaded(sender, e);  
        }
        public event SequenceChangedEventHandler SequenceChanged; 
        protected void OnSequenceChanged(object sender, SequenceChangedEventArgs e) 
        { 
            if (SequenceChanged != null)  
                SequenceChanged(sender, e);  
        }
        public event VideoSizeChangedEventHandler VideoSizeChanged;
        protected void OnVideoSizeChanged(object sender, VideoSizeChangedEventArgs e)
        {
            if (VideoSizeChanged != null)
                VideoSizeChanged(sender, e);
        }

        /// <summary>
        /// These calibration accessors delegate to the current project and follow it when
        /// CurrentProject changes. They require it to be non-null.
        /// </summary>
        public CCalib get_Calibs(string name) { return CurrentProject.get_Calibs(name); }
        public CCalib get_Calibs(int index) { return CurrentProject.get_Calibs(index); }
        public List<CCalib> Calibs { get { return CurrentProject.Calibs; } }
        public CCameraLinkFrame get_CameraLinkFrames(int robotNumber) { return CurrentProject.get_CameraLinkFrames(robotNumber); }
    }
}

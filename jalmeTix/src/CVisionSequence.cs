/*
 * Holds one vision sequence. Its state is the camera, image, grid, strobe and trigger settings
 * plus an ordered list of vision objects that run as numbered steps. A typical setter first passes
 * the new value on: through VSet to the vision system when running as a client, straight to the
 * local camera in server mode, or nowhere when Vision.SetDataOnly is set. It stores the value and
 * sets Changed, which also flags Vision, only when that call returns 0; otherwise it hands the
 * code to Vision.RaiseError. Steps are 1-based through the integer indexer, with step n held at
 * m_objects[n - 1], and reordering remaps the step numbers that objects hold for each other. Load
 * and Save keep the settings under "Sequence<n>/" keys, the Snapshot family acquires images,
 * ReadResultData and WriteResultData carry run results as one comma-separated line, and the Draw
 * methods paint the grid, overlays and flow chart.
 */
using beldaNor;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;

namespace jalmeTix
{
    public class CVisionSequence
    {
        //Sequence Default Constants
        private static int SEQ_DEFAULT_CAMERABRIGHTNESS = 128;
        private static int SEQ_DEFAULT_CAMERACONTRAST = 128;
        private static int SEQ_DEFAULT_CAMERAGAIN = 80;
        private static int SEQ_DEFAULT_CAMERAHUE = 128;
        private static int SEQ_DEFAULT_CAMERAOFFSET = 0;
        private static int SEQ_DEFAULT_CAMERASATURATION = 128;
        private static int SEQ_DEFAULT_EXPOSUREDELAY = 0;
        private static int SEQ_DEFAULT_EXPOSURETIME = 0;
        private static int SEQ_DEFAULT_STROBEDELAY = 0;
        private static int SEQ_DEFAULT_STROBETIME = 0;

        /// <summary>
        /// Draw compares this by StepNumber when Vision.ShowOnlyCurrentObject is set, so only the
        /// step numbered like it is painted. While it is null in that mode, no step is painted at
        /// all.
        /// </summary>
        public CVisionObject CurrentObject;
        /// <summary>
        /// Source of the mode flags (ServerMode, SetDataOnly, Importing, OffLineMode,
        /// CreatingSequence) that nearly every setter checks, and the route for VGet, VSet and
        /// RaiseError. It must be assigned before any setter or grab method runs.
        /// </summary>
        public CVision Vision;
        public Mivolix VisionProcessor;
        /// <summary>
        /// Camera and calibration lookups go through this project by number, so it must be set
        /// before any member that touches the camera.
        /// </summary>
        public CVisionProject Project;
        public bool Valid;
        private bool m_aborted;
        /// <summary>
        /// Step at which a run was aborted, as read by ReadResultData and written back by
        /// WriteResultData. It returns to 0 whenever Aborted is set to false.
        /// </summary>
        private int m_abortStep;
        private bool m_allFound;
        private bool m_allPassed;
        private bool m_asyncMode;
        /// <summary>
        /// 0 means no calibration. Any other value is the calibration number passed to
        /// Project.get_Calibs; the Calibration property reads and writes it by name.
        /// </summary>
        private int m_calIndex;
        private bool m_calPlateSearchMode;
        /// <summary>
        /// Project camera number, looked up with Project.get_Cameras. The lookup can return null,
        /// which CameraExists, HasColorCamera and several setters check and others don't.
        /// </summary>
        private int m_camera;
        private int m_cameraBrightness;
        private int m_cameraContrast;
        private int m_cameraGain;
        private int m_cameraHue;
        /// <summary>
        /// Frame kept by UpdateFrame: either defined here from a robot position or copied from the
        /// shared frame of the calibration's robot.
        /// </summary>
        private CCameraLinkFrame m_cameraLinkFrame;
        private int m_cameraOffset;
        private int m_cameraSaturation;
        private bool m_changed;
        /// <summary>
        /// Filled from the camera definition by the Camera setter and by Load. Load uses it as the
        /// fallback for CameraBrightness. It stays 0 until such a lookup has found a camera.
        /// </summary>
        private int m_defaultBrightness;
        private int m_defaultContrast;
        private int m_defaultGain;
        private int m_defaultHue;
        private int m_defaultOffset;
        private int m_defaultSaturation;
        private bool m_disableCVDisplayUpdate;
        private int m_exposureDelay;
        private int m_exposureTime;
        private CVisGDI m_GDI;
        /// <summary>
        /// Set after a failed camera grab when not running as a CV slave. While it is set and the
        /// source is Camera, Snapshot returns 0 without grabbing. The Camera setter and Load clear
        /// it.
        /// </summary>
        private bool m_grabDisabled;
        /// <summary>
        /// Filled by UpdateGrabParams right before each server-side grab, strobe arm and exposure,
        /// so it reflects the settings at that moment.
        /// </summary>
        private CLocalCamera.SGrabParams m_grabParams;
        private Color m_gridColor;
        /// <summary>
        /// Guards the grid fields between their setters and DrawGrid, which reads them all while
        /// holding it. A Mutex belongs to the thread that took it, so lock and unlock must happen
        /// on the same thread.
        /// </summary>
        private Mutex m_gridLockMutex;
        private double m_gridPitchX;
        private double m_gridPitchY;
        private bool m_gridShow;
        private EGridType m_gridType;
        private EGridUnits m_gridUnits;
        private bool m_HDRMode;
        private bool m_hidden;
        private bool m_ignoreChange;
        /// <summary>
        /// Image buffer number passed to every project grab, load, save and restore call. Server
        /// mode accepts 0 through 10 only.
        /// </summary>
        private int m_imageBuffer;
        private EImageColor m_imageColor;
        /// <summary>
        /// Path the image is actually loaded from, with "None" meaning no file. On a CV slave in
        /// server mode it can differ from m_userImageFile: a USB drive letter, a local images path
        /// or a local temp copy.
        /// </summary>
        private string m_imageFile;        
        /// <summary>
        /// Passed with file sources to Project.LoadImage.
        /// </summary>
        private double m_imageFileScale;
        private EImageSize m_imageSize;
        private EImageSource m_imageSource;
        private EMode m_mode;
        private string m_name;
        private bool m_needReloadGeoEdgePixels;
        /// <summary>
        /// The steps in order. Step n is at index n - 1, and each object's StepNumber is kept equal
        /// to its position by CreateObject, DeleteObject, ChangeOrder and Load.
        /// </summary>
        private List<CVisionObject> m_objects;
        /// <summary>
        /// Handed as Data to each property list that GetGUIProps fills.
        /// </summary>
        private List<CMyPropertyData> m_propData;
        private bool m_propsDisplayed;
        private int m_runError;
        private bool m_running;
        private ERuntimeAcquire m_runtimeAcquire;
        private bool m_runtimeFreeze;
        private int m_sequenceNumber;
        private bool m_showProcessing;
        private bool m_strobeBlackVideo;
        private int m_strobeDelay;
        private int m_strobeTime;
        /// <summary>
        /// Run time read from the last result line and shown in milliseconds by UpdateGUIResults.
        /// ResetTimer's stopwatch doesn't write it here.
        /// </summary>
        private int m_time;
        private System.Diagnostics.Stopwatch m_timer;
        private int m_triggerDebounce;
        private ETriggerMode m_triggerMode;
        /// <summary>
        /// The image path as the user or API gave it. ImageFile returns it, and Save writes it.
        /// </summary>
        private string m_userImageFile;
        /// <summary>
        /// Pixel size of m_imageSize, refreshed through GetImageSizeResolution whenever the size is
        /// set, clamped or loaded. Drawing, grabs and AddObject use it.
        /// </summary>
        private int m_videoWidth;
        private int m_videoHeight;
       

        /// <summary>
        /// Sets the defaults of a new sequence on camera cameraNumber: design mode, 640 x 480,
        /// camera as the source, no image file and a hidden cross-hair grid. Vision, Project and
        /// the name are left for the caller, and must be set before the setters run.
        /// </summary>
        public CVisionSequence(int cameraNumber)
        {
            m_camera = cameraNumber;
            CurrentObject = null;
            m_objects = new List<CVisionObject>();
            m_aborted = false;
            m_abortStep = 0;
            m_allFound = false;
            m_allPassed = false;
            m_asyncMode = true;
            m_calIndex = 0;
            m_cameraBrightness = 128;
            m_cameraContrast = 128;
            m_cameraGain = 80;
            m_cameraHue = 128;
            m_cameraLinkFrame = new CCameraLinkFrame();
            m_cameraOffset = 0;
            m_cameraSaturation = 128;
            m_changed = false;
            m_disableCVDisplayUpdate = false;
            m_exposureDelay = 0;
            m_exposureTime = 0;
            m_GDI = null;
            m_grabDisabled = false;
            m_grabParams = new CLocalCamera.SGrabParams();
            m_gridColor = Color.DarkGray;
            m_gridLockMutex = new Mutex();
            m_gridShow = false;
            m_gridPitchX = 100.0;
            m_gridPitchY = 100.0;
            m_gridType = EGridType.CrossHair;
            m_gridUnits = EGridUnits.Pixels;
            m_HDRMode = false;
            m_hidden = false;
            m_ignoreChange = false;
            m_imageBuffer = 0;
            m_imageColor = EImageColor.All;
            // "None" is the marker for no file, tested by GUISaveImage, GetGUIProps and
            // UpdateImageFile. m_userImageFile starts as an empty string instead.
            m_imageFile = "None";
            m_imageFileScale = 0.0;
            m_imageSize = EImageSize.Size640x480;
            m_imageSource = EImageSource.Camera;
            m_mode = EMode.Design;
            m_needReloadGeoEdgePixels = false;
            m_propData = new List<CMyPropertyData>();
            m_propsDisplayed = false;
            m_running = false;
            m_runError = 0;
            m_runtimeFreeze = true;
            m_runtimeAcquire = ERuntimeAcquire.Stationary;
            m_showProcessing = true;
            m_strobeBlackVideo = true;
            m_strobeDelay = 0;
            m_strobeTime = 0;
            m_timer = new System.Diagnostics.Stopwatch();
            m_triggerDebounce = 0;
            m_triggerMode = ETriggerMode.Leading;
            m_userImageFile = "";
            m_videoWidth = 640;
            m_videoHeight = 480;
            this.Valid = false;
        }

        /// <summary>
        /// Clearing the abort flag also resets AbortStep to 0, so a later run doesn't report the
        /// step of an earlier abort. Setting the flag true leaves AbortStep as it is.
        /// </summary>
        public bool Aborted 
        { get { return m_aborted; } [param: MarshalAs(UnmanagedType.U1)] set { m_aborted = value; if (!value) { m_abortStep = 0; }; } 
        }
        public int AbortStep 
        { get { return m_abortStep; } set { m_abortStep = value; } }        
        /// <summary>
        /// A client asks the vision system with VGet. Server mode reads the local camera for
        /// m_camera, which has to exist for that lookup.
        /// </summary>
        public int AcquireState
        {
            get
            {
                int value = 0;
                CCamera camera = null;
                if (!Vision.ServerMode)
                {
                    this.VGet(EVisionProps.VP_ACQSTATE, ref value);
                }
                else
                {
                    camera = this.Project.get_Cameras(m_camera);
                    value = camera.LocalCamera.AcquireState;
                }
                return value;
            }
        }
        public bool AllFound
        { get { return m_allFound; } [param: MarshalAs(UnmanagedType.U1)] set { m_allFound = value; } }
        public bool AllPassed 
        { get { return m_allPassed; } [param: MarshalAs(UnmanagedType.U1)] set { m_allPassed = value; } }
        /// <summary>
        /// Shows the setter pattern most settings follow. The value goes to the vision system
        /// unless only data is being set or the code runs in server mode. It is stored, and Changed
        /// set, only when that call returns 0 or was skipped. Otherwise Vision.RaiseError gets the
        /// code and the old value stays.
        /// </summary>
        public bool AsyncMode
        {
            get { return m_asyncMode; }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                int errCode = 0;

                if (!Vision.SetDataOnly && !Vision.ServerMode)
                {
                    errCode = this.VSet(EVisionProps.VP_ASYNCMODE, value);
                }
                if (errCode == 0)
                {
                    m_asyncMode = value;
                    this.Changed = true;
                }
                else
                {
                    Vision.RaiseError(errCode);
                }
            }
        }        
        /// <summary>
        /// Presents m_calIndex by name: index 0 reads as "None", and any other index returns that
        /// calibration's Name from the project.
        /// </summary>
        public string Calibration
        {
            get
            {
                string value = "";
                if (m_calIndex == 0)
                {
                    value = "None";
                }
                else
                {
                    value = Project.get_Calibs(m_calIndex).Name;
                }
                return value;
            }
            set
            {
                int errCode = 0;
                CCalib calib = null;

                // Unlike most setters, importing also skips the vision-system call, so a project
                // being imported only records the calibration here.
                if (!Vision.SetDataOnly && !Vision.Importing && !Vision.ServerMode)
                {
                    errCode = this.VSet(EVisionProps.VP_CALIBRATION, value);
                }
                if (errCode == 0)
                {
                    // "None" in any letter case clears the calibration. Any other name is looked
                    // up and its CalibNumber stored, so the name must already belong to a
                    // calibration of the project.
                    if (String.Compare(value, "None", true) == 0)
                    {
                        m_calIndex = 0;
                    }
                    else
                    {
                        calib = Project.get_Calibs(value);
                        m_calIndex = calib.CalibNumber;
                    }
                    this.Changed = true;
                }
                else
                {
                    Vision.RaiseError(errCode);
                }
            }
        }
        public int CalIndex 
        { get { return m_calIndex; } }
        public bool CalPlateSearchMode
        { get { return m_calPlateSearchMode; } [param: MarshalAs(UnmanagedType.U1)] set { m_calPlateSearchMode = value; } }
        /// <summary>
        /// Switching cameras does more than store a number. It may save the project, briefly
        /// connect to a network camera to check that it supports this sequence's objects, inform
        /// the vision system or server, update camera files, disconnect a network camera that no
        /// other sequence uses, and adjust the image size to the new camera.
        /// </summary>
        public int Camera
        {
            get { return m_camera; }
            set
            {
                CCamera camera = null;
                int errCode = 0;
                bool bCameraChanged;
                bool bWasNetCamera;
                int oldCamera;
                bool bFound = false, bLastCameraCheck;
                CVisionSequence sequence = null;
                byte b;
                string path = null;

                bCameraChanged = false;
                bWasNetCamera = false;
                bFound = false;
                bLastCameraCheck = false;
                errCode = 0;
                // While only data is being set or a project is imported, the number is stored with
                // no camera work, and the setter then only clears m_grabDisabled and sets Changed.
                if (Vision.SetDataOnly || Vision.Importing)
                {
                    m_camera = value;
                }
                else
                {
                    // The camera being left is looked up before m_camera changes, because the
                    // save, network and disconnect decisions below are about the old camera.
                    bCameraChanged = (m_camera != value);
                    camera = Project.get_Cameras(m_camera);
                    oldCamera = m_camera;
                    // Before leaving a camera, a client whose project has real network cameras
                    // saves the project to <ProjectDir><ProjectName>.vtp.
                    if (!Vision.ServerMode)
                    {
                        if (camera != null)
                        {
                            if (Vision.HasRealNetworkCameras)
                            {
                                path = Project.ProjectDir + Project.ProjectName + ".vtp";
                                Vision.Save(path, false);
                            }
                        }
                    }
                    // Records whether the camera being left is a real network camera, so it can be
                    // disconnected further down if no other sequence still uses it.
                    if (bCameraChanged)
                    {
                        if (camera != null)
                        {
                            if (camera.IsRealNetworkCamera)
                            {
                                bWasNetCamera = true;
                            }
                        }
                    }
                    m_camera = value;
                    camera = Project.get_Cameras(m_camera);
                    // If the new number has no camera while a sequence is being created, the
                    // setter ends here, before m_grabDisabled and Changed are touched.
                    if ((camera == null) && (Vision.CreatingSequence) )
                    {
                        return;
                    }
                    // In server mode a missing camera raises 7509. A client goes on to check a
                    // real network camera's support for this sequence's objects.
                    if (Vision.ServerMode)
                    {
                        if (camera == null)
                        {
                            Vision.RaiseError(7509);
                        }
                    }
                    else if (camera.IsRealNetworkCamera)
                    {
                        // A camera that isn't connected is connected only for these checks
                        // (bLastCameraCheck) and disconnected again below. If connecting fails,
                        // the whole application switches to off-line mode.
                        if (!camera.NetworkCamera.Connected && !Vision.OffLineMode)
                        {
                            bLastCameraCheck = true;
                            if (!camera.NetworkCamera.Connect(false, false))
                            {
                                Vision.OffLineMode = true;
                            }
                        }
                        // Refuses a camera that can't run the steps: RC70 features first, then a
                        // code reader, then OCR. Only the first failing check sets the error code.
                        if (this.HasRC70Features && !camera.SupportedVersions.RC70)
                        {
                            errCode = 7534;
                        }
                        else if ((this.HasCodeReader && !camera.SupportsCodeReader))
                        {
                            errCode = 7539;
                        }
                        else if ((this.HasOCR && !camera.SupportsOCR))
                        {
                            errCode = 7540;
                        }
                        if (bLastCameraCheck)
                        {
                            camera.NetworkCamera.Disconnect();
                        }
                        // On a failed check the old camera number is restored before the error is
                        // raised.
                        if (errCode != 0)
                        {
                            m_camera = oldCamera;
                            Vision.RaiseError(errCode);
                        }
                    }
                    // Only cameras that are not real network cameras are announced to the vision
                    // system with VP_CAMERA. A network camera gets its files instead, in the block
                    // below.
                    if (!Vision.ServerMode && (camera != null))
                    {
                        if (!camera.IsRealNetworkCamera)
                        {
                            this.VSet(EVisionProps.VP_CAMERA, m_camera);
                        }
                    }
                    // The new camera's default brightness and contrast are kept as Load's
                    // fallbacks for those two settings.
                    if (camera != null)
                    {
                        m_defaultBrightness = camera.CameraDef.DefaultBrightness;
                        m_defaultContrast = camera.CameraDef.DefaultContrast;
                    }
                    if (camera != null)
                    {
                        // When the camera actually changed, or while the sequence is being
                        // created, an online client does one of two things. It sends the
                        // sequence's files to a real network camera, or, when moving away from
                        // one, updates the sequence in the server.
                        if (bCameraChanged || Vision.CreatingSequence)
                        {
                            if (!Vision.ServerMode && !Vision.OffLineMode)
                            {
                                if (camera.IsRealNetworkCamera)
                                {
                                    Vision.UpdateNetworkCameraFiles(m_camera, false, false);
                                }
                                else if (bWasNetCamera)
                                {
                                    Vision.UpdateSequenceInServer(m_name);
                                }
                            }
                        }
                    }
                    // After leaving a real network camera, the other sequences are scanned. The
                    // old camera is disconnected only when none of them still uses it.
                    if ((camera != null) && (!Vision.ServerMode && bWasNetCamera) && (!Vision.OffLineMode) )
                    {
                        bFound = false;
                        using (List<CVisionSequence>.Enumerator enumerator = Vision.Sequences.GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                sequence = enumerator.Current;
                                if ((!object.ReferenceEquals(sequence, this)) && (sequence.Camera == oldCamera))
                                {
                                    bFound = true;
                                    break;
                                }
                            }
                        }
                        if (!bFound)
                        {
                            Project.get_Cameras(oldCamera).NetworkCamera.Disconnect();
                        }
                    }
                    Vision.CurrentCamera = m_camera;
                    // After a change a client refreshes the image file. noVSet is true unless the
                    // image source is File, so the vision system is told about the file only when
                    // the file is the source.
                    if (bCameraChanged && !Vision.ServerMode)
                    {
                        if (m_imageSource != EImageSource.File)
                        {
                            b = 1;
                        }
                        else
                        {
                            b = 0;
                        }
                        this.UpdateImageFile(false, b != 0);
                    }
                    // For an online camera with RC70 support, CheckMaxImageSize runs. setMax is
                    // true on a change or during creation, which sets the size to the camera's
                    // maximum; otherwise the size is only lowered when above it. The resulting
                    // size is then sent to the vision system.
                    if ((camera != null) && ((!Vision.OffLineMode && camera.SupportedVersions.RC70)))
                    {
                        if ((!bCameraChanged && !Vision.CreatingSequence) )
                        {
                            b = 0;
                        }
                        else
                        {
                            b = 1;
                        }
                        this.CheckMaxImageSize(b != 0);
                        if (camera.IsRealNetworkCamera || !Vision.ServerMode)
                        {
                            this.VSet(EVisionProps.VP_IMAGESIZE, (int) m_imageSize);
                        }
                    }
                    if (!Vision.ServerMode)
                    {
                        Vision.UpdateProjectCameras();
                    }
                }
                // Every call that gets this far gives grabbing a fresh try, so Snapshot stops
                // skipping grabs for this sequence.
                m_grabDisabled = false;
                Changed = true;
            }
        }        
        /// <summary>
        /// Only a camera that exists and has brightness is touched. Server mode writes to the local
        /// camera, and a client goes through VSet. Without such a camera, the value is simply
        /// stored and Changed set.
        /// </summary>
        public int CameraBrightness
        {
            get { return m_cameraBrightness; }
            set
            {
                int errCode;
                CCamera camera = null;

                errCode = 0;
                camera = Project.get_Cameras(m_camera);
                if (!Vision.SetDataOnly && camera != null && camera.HasBrightness)
                {
                    if (Vision.ServerMode)
                    {
                        errCode = camera.LocalCamera.SetBrightness(value);
                    }
                    else
                    {
                        errCode = this.VSet(EVisionProps.VP_CAMERABRIGHTNESS, value);
                    }
                }
                if (errCode == 0)
                {
                    m_cameraBrightness = value;
                    Changed = true;
                }
                else
                {
                    Vision.RaiseError(errCode);
                }
            }
        }
        /// <summary>
        /// Same flow as CameraBrightness, gated on HasContrast instead.
        /// </summary>
        public int CameraContrast
        {
            get { return m_cameraContrast; }
            set
            {
                int errCode;
                CCamera camera = null;

                errCode = 0;
                camera = Project.get_Cameras(m_camera);
                if (!Vision.SetDataOnly && camera != null && camera.HasContrast)
                {
                    if (Vision.ServerMode)
                    {
                        errCode = camera.LocalCamera.SetContrast(value);
                    }
                    else
                    {
                        errCode = VSet(EVisionProps.VP_CAMERACONTRAST, value);
                    }
                }
                if (errCode == 0)
                {
                    m_cameraContrast = value;
                    Changed = true;
                }
                else
                {
                    Vision.RaiseError(errCode);
                }
            }
        }
        public bool CameraExists
        {
            get
            {
                CCamera camera = null;

                camera = Project.get_Cameras(m_camera);
                return (camera != null ? 1 : 0) != 0;
            }
        }
        /// <summary>
        /// Same flow as CameraBrightness, gated on HasGainOffset. CameraExists repeats the camera
        /// lookup done just before.
        /// </summary>
        public int CameraGain
        {
            get { return m_cameraGain; }
            set
            {
                int errCode;
                CCamera camera = null;

                errCode = 0;
                camera = Project.get_Cameras(m_camera);
                if (!Vision.SetDataOnly && CameraExists && camera.HasGainOffset)
                {
                    if (Vision.ServerMode)
                    {
                        errCode = camera.LocalCamera.SetGain(value);
                    }
                    else
                    {
                        errCode = VSet(EVisionProps.VP_CAMERAGAIN, value);
                    }
                }
                if (errCode == 0)
                {
                    m_cameraGain = value;
                    Changed = true;
                }
                else
                {
                    Vision.RaiseError(errCode);
                }
            }
        }
        public CCameraLinkFrame CameraLinkFrame
        { get { return m_cameraLinkFrame; } }
        /// <summary>
        /// Same flow as CameraGain, also gated on HasGainOffset.
        /// </summary>
        public int CameraOffset
        {
            get { return m_cameraOffset; }
            set
            {
                int errCode;
                CCamera camera = null;

                errCode = 0;
                camera = Project.get_Cameras(m_camera);
                if (!Vision.SetDataOnly && camera != null && camera.HasGainOffset)
                {
                    if (Vision.ServerMode)
                    {
                        errCode = camera.LocalCamera.SetOffset(value);
                    }
                    else
                    {
                        errCode = VSet(EVisionProps.VP_CAMERAOFFSET, value);
                    }
                }
                if (errCode == 0)
                {
                    m_cameraOffset = value;
                    Changed = true;
                }
                else
                {
                    Vision.RaiseError(errCode);
                }
            }
        }
        /// <summary>
        /// Without a camera every version flag is reported as supported, so version checks that
        /// read this property let everything through.
        /// </summary>
        public SSupportVersions CameraSupportedVersions
        {
            get
            {
                CCamera camera = null;
                SSupportVersions versions = new SSupportVersions();

                camera = Project.get_Cameras(m_camera);
                if (camera != null)
                {
                    versions = camera.SupportedVersions;
                }
                else
                {
                    versions.SetAllSupported(true);
                }
                return versions;
            }
        }
        /// <summary>
        /// Setting true while IgnoreChange is on does nothing. Any other set stores the value and
        /// also marks Vision as changed, including a set to false.
        /// </summary>
        public bool Changed
        { get { return m_changed; } [param: MarshalAs(UnmanagedType.U1)] set { if (value && m_ignoreChange) { return; }; m_changed = value; Vision.Changed = true; } }        
        /// <summary>
        /// Scales indicators relative to a 640-pixel-wide image: a width of 1280 gives 2.0, and 320
        /// gives 0.5.
        /// </summary>
        public double DrawIndicatorScale
        { get { return m_videoWidth / 640.0; } }
        public bool DisableCVDisplayUpdate 
        { get { return m_disableCVDisplayUpdate; } [param: MarshalAs(UnmanagedType.U1)] set { m_disableCVDisplayUpdate = value; } }
        /// <summary>
        /// Same flow as the camera settings but with no camera check, so in server mode the camera
        /// for m_camera has to exist.
        /// </summary>
        public int ExposureDelay
        {
            get { return m_exposureDelay; }
            set
            {
                int errCode = 0;

                if (!Vision.SetDataOnly)
                {
                    if (Vision.ServerMode)
                    {
                        errCode = Project.get_Cameras(m_camera).LocalCamera.SetExposureDelay(value);
                    }
                    else
                    {
                        errCode = VSet(EVisionProps.VP_EXPOSUREDELAY, value);
                    }
                }
                if (errCode == 0)
                {
                    m_exposureDelay = value;
                    Changed = true;
                }
                else
                {
                    Vision.RaiseError(errCode);
                }
            }
        }
        /// <summary>
        /// Same flow as ExposureDelay.
        /// </summary>
        public int ExposureTime
        {
            get { return m_exposureTime; }
            set
            {
                int errCode = 0;

                if (!Vision.SetDataOnly)
                {
                    if (Vision.ServerMode)
                    {
                        errCode = Project.get_Cameras(m_camera).LocalCamera.SetExposureTime(value);
                    }
                    else
                    {
                        errCode = this.VSet(EVisionProps.VP_EXPOSURETIME, value);
                    }
                }
                if (errCode == 0)
                {
                    m_exposureTime = value;
                    Changed = true;
                }
                else
                {
                    Vision.RaiseError(errCode);
                }
            }
        }
        public CVisGDI GDI
        { get { return m_GDI; } set { m_GDI = value; } }        
        /// <summary>
        /// Reads the local camera directly, so the camera for m_camera must exist.
        /// </summary>
        public bool GrabComplete 
        { get { return Project.get_Cameras(m_camera).LocalCamera.GrabComplete; } }
        /// <summary>
        /// Refreshes the grab parameters from the current settings on every read. That refresh can
        /// also lower the image size to the camera's maximum.
        /// </summary>
        public CLocalCamera.SGrabParams GrabParams
        { get { UpdateGrabParams(); return m_grabParams; } }
        /// <summary>
        /// The grid fields change under the grid mutex because DrawGrid reads them while holding
        /// it. A client then repaints, so the grid appears or disappears at once.
        /// </summary>
        public bool GridShow
        {
            get { return m_gridShow; }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                int errCode = 0;

                if (!Vision.SetDataOnly && !Vision.ServerMode)
                {
                    errCode = VSet(EVisionProps.VP_GRIDSHOW, value);
                }
                if (errCode == 0)
                {
                    LockGrid();
                    m_gridShow = value;
                    UnlockGrid();
                    Changed = true;
                    if (!Vision.ServerMode)
                    {
                        Vision.PaintImage();
                    }
                }
                else
                {
                    Vision.RaiseError(errCode);
                }
            }
        }
        /// <summary>
        /// Pitch in pixels or millimetres, depending on GridUnits. Values from 0 to 9999999
        /// inclusive are stored; others raise 7509 and leave the pitch unchanged. A pitch of 0
        /// makes DrawGrid skip the vertical lines.
        /// </summary>
        public double GridPitchX
        {
            get { return m_gridPitchX; }
            set
            {
                int errCode = 0;

                if (!Vision.SetDataOnly && !Vision.ServerMode)
                {
                    errCode = VSet(EVisionProps.VP_GRIDPITCHX, value);
                }
                if (errCode == 0)
                {
                    if ((value < 0.0) || (value > 9999999.0))
                    {
                        errCode = 7509;
                    }
                    else
                    {
                        LockGrid();
                        m_gridPitchX = value;
                        UnlockGrid();
                        Changed = true;
                        // Repaints only while the grid is shown, since a hidden grid looks the
                        // same either way.
                        if (!Vision.ServerMode && m_gridShow)
                        {
                            Vision.PaintImage();
                        }
                    }
                }
                if (errCode != 0)
                {
                    Vision.RaiseError(errCode);
                }
            }
        }
        /// <summary>
        /// Only CrossHair and Rectangle are stored. Any other enum value raises 7509 and keeps the
        /// old type.
        /// </summary>
        public EGridType GridType
        {
            get { return m_gridType; }
            set
            {
                int errCode = 0;

                if (!Vision.SetDataOnly && !Vision.ServerMode)
                {
                    errCode = VSet(EVisionProps.VP_GRIDTYPE, (int) value);
                }
                if (errCode == 0)
                {
                    switch (value)
                    {
                        case EGridType.CrossHair:
                        case EGridType.Rectangle:
                            LockGrid();
                            m_gridType = value;
                            UnlockGrid();
                            Changed = true;
                            if (!Vision.ServerMode && m_gridShow)
                            {
                                Vision.PaintImage();
                            }
                            break;

                        default:
                            errCode = 7509;
                            break;
                    }
                }
                if (errCode != 0)
                {
                    Vision.RaiseError(errCode);
                }
            }
        }
        /// <summary>
        /// MM units draw only with a finished calibration, because DrawGrid divides the pitch by
        /// the calibration's mm-per-pixel values. Without one, DrawGrid leaves the grid out.
        /// </summary>
        public EGridUnits GridUnits
        {
            get { return m_gridUnits; }
            set
            {
                int errCode = 0;

                if (!Vision.SetDataOnly && !Vision.ServerMode)
                {
                    errCode = VSet(EVisionProps.VP_GRIDUNITS, (int) value);
                }
                if (errCode == 0)
                {
                    switch (value)
                    {
                        case EGridUnits.Pixels:
                        case EGridUnits.MM:
                            m_gridUnits = value;
                            Changed = true;
                            if (!Vision.ServerMode && m_gridShow)
                            {
                                Vision.PaintImage();
                            }
                            break;

                        default:
                            errCode = 7509;
                            break;
                    }
                }
                if (errCode != 0)
                {
                    Vision.RaiseError(errCode);
                }
            }
        }
        /// <summary>
        /// Same rules as GridPitchX. A pitch of 0 makes DrawGrid skip the horizontal lines.
        /// </summary>
        public double GridPitchY
        {
            get { return m_gridPitchY; }
            set
            {
                int errCode = 0;

                if (!Vision.SetDataOnly && !Vision.ServerMode)
                {
                    errCode = VSet(EVisionProps.VP_GRIDPITCHY, value);
                }
                if (errCode == 0)
                {
                    if ((value < 0.0) || (value > 9999999.0))
                    {
                        errCode = 7509;
                    }
                    else
                    {
                        LockGrid();
                        m_gridPitchY = value;
                        UnlockGrid();
                        Changed = true;
                        if (!Vision.ServerMode && m_gridShow)
                        {
                            Vision.PaintImage();
                        }
                    }
                }
                if (errCode != 0)
                {
                    Vision.RaiseError(errCode);
                }
            }
        }
        /// <summary>
        /// The vision system receives the colour's Name. Load turns the stored name back into a
        /// colour with Utils.ParseColorName.
        /// </summary>
        public Color GridColor
        {
            get { return m_gridColor; }
            set
            {
                int errCode = 0;

                if (!Vision.SetDataOnly && !Vision.ServerMode)
                {
                    errCode = VSet(EVisionProps.VP_GRIDCOLOR, value.Name);
                }
                if (errCode == 0)
                {
                    LockGrid();
                    m_gridColor = value;
                    UnlockGrid();
                    Changed = true;
                    if (!Vision.ServerMode && m_gridShow)
                    {
                        Vision.PaintImage();
                    }
                }
                else
                {
                    Vision.RaiseError(errCode);
                }
            }
        }
        /// <summary>
        /// True when any step is a V_CODE object. The Camera setter uses it to refuse network
        /// cameras without code-reader support.
        /// </summary>
        public bool HasCodeReader
        {
            get
            {
                int i = 0;
                CVisionObject obj = null;
                while (i < m_objects.Count)
                {
                    obj = m_objects[i];
                    if (obj.ObjectType == EObjectTypes.V_CODE)
                    {
                        return true;
                    }
                    i++;
                }
                return false;
            }
        }
        public bool HasColorCamera
        {
            get
            {
                CCamera camera = null;

                camera = Project.get_Cameras(m_camera);
                return ((camera != null) && (camera.CameraDef.IsColor));
            }
        }
        /// <summary>
        /// True when any step is a V_OCR object. The Camera setter uses it to refuse network
        /// cameras without OCR support.
        /// </summary>
        public bool HasOCR
        {
            get
            {
                int i = 0;
                CVisionObject obj = null;
                while (i < m_objects.Count)
                {
                    obj = m_objects[i];
                    if (obj.ObjectType == EObjectTypes.V_OCR)
                    {
                        return true;
                    }
                    i++;
                }
                return false;
            }
        }
        /// <summary>
        /// Returns true at the first object whose type minus 9 equals one of the first six case
        /// labels. Because of the offset, each label stands for the type nine values above it, not
        /// the type it names.
        /// </summary>
        public bool HasRC70Features
        {
            get
            {
                int i = 0;
                CVisionObject obj = null;
                while (i < m_objects.Count)
                {
                    obj = m_objects[i];
                    switch ((obj.ObjectType - 9))
                    {
                        case EObjectTypes.None:
                        case EObjectTypes.V_CORR:
                        case EObjectTypes.V_LINE:
                        case EObjectTypes.V_POINT:
                        case EObjectTypes.V_FRAME:
                        case EObjectTypes.V_IMAGEOP:
                            return true;

                        case EObjectTypes.V_BLOB:
                        case EObjectTypes.V_EDGE:
                        case EObjectTypes.V_POLAR:
                            break;
                    }
                    i++;
                }
                return false;
            }
        }
        /// <summary>
        /// Standard setter pattern. The value reaches grabs through UpdateGrabParams.
        /// </summary>
        public bool HDRMode 
        { get { return m_HDRMode; } [param: MarshalAs(UnmanagedType.U1)] set { int errCode = 0; if (!Vision.SetDataOnly && !Vision.ServerMode) { errCode = VSet(EVisionProps.VP_HDRMODE, value); }; if (errCode == 0) { m_HDRMode = value; Changed = true; } else { Vision.RaiseError(errCode); }; } }        
        public bool Hidden 
        { get { return m_hidden; } [param: MarshalAs(UnmanagedType.U1)] set { m_hidden = value; } }
        public bool IgnoreChange 
        { get { return m_ignoreChange; } [param: MarshalAs(UnmanagedType.U1)] set { m_ignoreChange = value; } }
        /// <summary>
        /// A client lets the vision system validate the buffer number. In server mode only 0
        /// through 10 are accepted; other values raise 7509.
        /// </summary>
        public int ImageBuffer
        {
            get { return m_imageBuffer; }
            set
            {
                int errCode = 0;

                if (!Vision.SetDataOnly)
                {
                    if (!Vision.ServerMode)
                    {                        
                            errCode = VSet(EVisionProps.VP_IMAGEBUFFER, value);
                   
                    }
                    else if ((value < 0) || (value > 10))
                    {
                        errCode = 7509;
                    }
                }
                if (errCode == 0)
                {
                    m_imageBuffer = value;
                    Changed = true;
                }
                else
                {
                    Vision.RaiseError(errCode);
                }
            }
        }
        public EImageColor ImageColor 
        { get { return m_imageColor; } set { int errCode = 0; if (!Vision.SetDataOnly && !Vision.ServerMode) { errCode = VSet(EVisionProps.VP_IMAGECOLOR, (int) value); }; if (errCode == 0) { m_imageColor = value; Changed = true; } else { Vision.RaiseError(errCode); }; } }
        /// <summary>
        /// The getter returns the path as given (m_userImageFile). The setter also works out
        /// m_imageFile, the path actually loaded, which on a CV slave in server mode can be a local
        /// copy.
        /// </summary>
        public string ImageFile
        {
            get
            {
                return m_userImageFile;
            }
            set
            {
                string path = null;
                int errCode;
                object[] objArray;
                int waitCount;
                string drive = null;
                string filename = null;
                CCamera camera = null;
                string srcPath;
                int slave;
                bool bUSB;
                bool bSentToCamera;
                FileInfo info = null;
                string dirPath = null;
                string eventCmd = "";
                SSupportVersions versions;
                string dir = null;

                srcPath = null;
                filename = null;
                dirPath = null;
                camera = null;
                info = null;
                dir = null;
                errCode = 0;
                waitCount = 0;
                bUSB = false;
                bSentToCamera = false;
                // Only a client pushes the file: either straight to a network camera that can take
                // it, or through VSet.
                if (!Vision.SetDataOnly && !Vision.ServerMode)
                {
                    path = value;
                    // A "CVUSB:" prefix, matched with case, marks a file on a USB drive. Such
                    // paths are never uploaded from here.
                    if (!string.IsNullOrEmpty(path) && path.StartsWith("CVUSB:"))
                    {
                        slave = 1;
                    }
                    else
                    {
                        slave = 0;
                    }
                    bUSB = slave != 0;
                    // For API calls on a network camera with RC731_CV1_CV2 support, the file is
                    // copied to the camera here. Both paths are then sent together with
                    // VP_IMAGEFILEPARAMS.
                    if (UsingNetworkCamera && !bUSB && Vision.SetFromAPI)
                    {
                        versions = CameraSupportedVersions;
                        if (versions.RC731_CV1_CV2)
                        {
                            Utils.SplitPath(path, ref drive,ref  dir, ref filename);
                            srcPath = path;
                            // A bare file name goes to the project's images directory on the
                            // camera. A path with a drive goes to a per-sequence temp file named
                            // img_<sequence name>.<extension>, so different sequences upload to
                            // different files.
                            if (string.IsNullOrEmpty(drive))
                            {
                                dirPath = string.Format("/opt/VG/Projects/Project{0}/images/{1}", Project.ProjectNumber, filename);
                            }
                            else
                            {
                                dirPath = string.Format("/tmp/VG/Project{0}/img_{1}.{2}", Project.ProjectNumber, m_name, Utils.ExtractFileExtension(value));
                            }
                            camera = Project.get_Cameras(m_camera);
                            errCode = camera.NetworkCamera.PutFile(srcPath, dirPath, false);
                            if (errCode == 0)
                            {
                                errCode = camera.NetworkCamera.VSet(this.SequenceNumber, m_name, EVisionProps.VP_IMAGEFILEPARAMS, string.Format("{0},{1}", srcPath, dirPath));
                            }
                            // The file counts as sent even when the upload failed, so the VSet
                            // below is skipped and the upload's error code reaches RaiseError.
                            bSentToCamera = true;
                        }
                    }
                    if (!bSentToCamera)
                    {
                        errCode = VSet(EVisionProps.VP_IMAGEFILE, value);
                    }
                }
                if (errCode == 0)
                {
                    // A null or empty value means no file, and both paths become "None".
                    if (string.IsNullOrEmpty(value))
                    {
                        m_imageFile = "None";
                        m_userImageFile = m_imageFile;
                    }
                    else
                    {
                        path = value;
                        m_userImageFile = path;
                        // Only a CV slave in server mode rewrites the path into one it can open
                        // locally. Everywhere else m_imageFile is set to the given path.
                        if ((Vision.ServerMode) && (Utils.CVSlave))
                        {
                            if (path.StartsWith("CVUSB:"))
                            {
                                // Replaces "CVUSB:" with the current USB drive. No drive raises
                                // 7211, and a missing directory raises 7717; each ends the setter
                                // with m_imageFile unchanged.
                                drive = Utils.GetUSBDrive();
                                if (drive == null)
                                {
                                    errCode = 7211;
                                    Vision.RaiseError(errCode);
                                    return;
                                }
                                path = path.Replace("CVUSB:", drive);
                                info = new FileInfo(path);
                                if (!Directory.Exists(info.DirectoryName))
                                {
                                    errCode = 7717;
                                    Vision.RaiseError(errCode);
                                    return;
                                }
                            }
                            else
                            {
                                // A path without a drive names a file in the project's images
                                // directory under Vision.AppDrive.
                                Utils.SplitPath(path, ref drive, ref dir, ref filename);
                                if (string.IsNullOrEmpty(drive))
                                {
                                    path = string.Format("{0}\\opt\\VG\\Projects\\Project{1}\\images\\{2}", Vision.AppDrive, Project.ProjectNumber, filename);
                                }
                                else if (!m_calPlateSearchMode && (((int) this.Project.CVClientSupport) >= 6))
                                {
                                    // A path with a drive, outside calibration-plate search and
                                    // with Project.CVClientSupport of 6 or more, is fetched
                                    // through an event command. The command carries the sequence
                                    // name, the user's path and this local temp path, and the
                                    // client's reply is the error code.
                                    path = string.Format(@"c:\tmp\VG\Project{0}\img_{1}.{2}", Project.ProjectNumber, m_name, Utils.ExtractFileExtension(path));
                                    // The event-command lock is held from clearing EventReplyReady
                                    // until the reply has been read, so the reply read belongs to
                                    // this command.
                                    Project.LockCVEventCommands();
                                    Project.EventReplyReady = false;
                                    objArray = new object[] { 78, m_name, m_userImageFile, path };
                                    eventCmd = string.Format("{0},{1},{2},{3}\n", objArray);
                                    Vision.SendCVEventCmd(Project.ProjectNumber, eventCmd);
                                    waitCount = 0;
                                    // Polls every 10 ms. After 3000 polls, about 30 seconds, it
                                    // gives up with 7410 and skips parsing a reply.
                                    do
                                    {
                                        Thread.Sleep(10);
                                        waitCount++;
                                        if (waitCount > 3000)
                                        {
                                            errCode = 7410;
                                            break;
                                        }
                                    }
                                    while (!Project.EventReplyReady);
                                    if (errCode == 0)
                                    {
                                        // The reply text is parsed as an integer error code, with
                                        // 0 meaning the copy succeeded.
                                        errCode = int.Parse(Project.EventReply);
                                    }
                                    Project.UnlockCVEventCommands();
                                }
                            }
                        }
                        // m_imageFile keeps the resolved path, while m_userImageFile keeps the
                        // path as given.
                        m_imageFile = path;
                        // On a CV slave, setting a file also switches the image source to File,
                        // without the ImageSource setter's snapshot.
                        if (Utils.CVSlave)
                        {
                            m_imageSource = EImageSource.File;
                        }
                    }
                    this.Changed = true;
                    if (!Vision.ServerMode)
                    {
                        // Flags new video so a client redraws with the new image.
                        Vision.NewVideoReady = true;
                    }
                }
                if (errCode != 0)
                {
                    Vision.RaiseError(errCode);
                }
            }
        }
        public double ImageFileScale
        {
            get { return m_imageFileScale; }
            set
            {
                int errCode = 0;

                if (!Vision.SetDataOnly && !Vision.ServerMode)
                {
                    errCode = VSet(EVisionProps.VP_IMAGEFILESCALE, value);
                }
                if (errCode == 0)
                {
                    m_imageFileScale = value;
                    Changed = true;
                }
                else
                {
                    Vision.RaiseError(errCode);
                }
            }
        }
        /// <summary>
        /// Only cameras with RC70 support take a size, and never one above the camera's
        /// MaxImageSize, which raises 7537. While importing, that case returns quietly and keeps
        /// the old size.
        /// </summary>
        public EImageSize ImageSize
        {
            get { return m_imageSize; }
            set
            {
                int errCode;
                CCamera camera = null;
                bool changed = false;
                int currentSize = 0;
                SSupportVersions versions;

                camera = Project.get_Cameras(m_camera);
                if (camera != null)
                {
                    Vision.LogDebugMsg( string.Format("ImageSize set: project cam = {0}, phys cam = {1}, max image size = {2}", m_camera, camera.CameraNumber, (int) camera.MaxImageSize));
                }
                errCode = 0;
                SSupportVersions supportedVersions = CameraSupportedVersions;
                if (supportedVersions.RC70)
                {
                    if ((camera != null) && (value > camera.MaxImageSize))
                    {
                        if (Vision.Importing)
                        {
                            return;
                        }
                        errCode = 7537;
                    }
                }
                else
                {
                    errCode = 7534;
                }
                // A client outside run mode reads the current size from the vision system and
                // sends the new one only when it differs. Off-line or while importing, both calls
                // are skipped.
                if ((errCode == 0) && (!Vision.SetDataOnly && !Vision.ServerMode && !Vision.RCIF.RunMode))
                {
                    versions = CameraSupportedVersions;
                    if (versions.RC70)
                    {
                        if ((!Vision.OffLineMode && !Vision.Importing) )
                        {
                            errCode = this.VGet(EVisionProps.VP_IMAGESIZE, ref currentSize);
                            if ((errCode == 0) && (currentSize != ((int) value)))
                            {
                                errCode = this.VSet(EVisionProps.VP_IMAGESIZE, (int) value);
                            }
                        }
                    }
                }
                if (errCode == 0)
                {
                    // Only a real change flags the size display for an update and, below, sets
                    // Changed.
                    if (m_imageSize != value)
                    {
                        changed = true;
                        Vision.UpdateImageSizeDisplay = true;
                    }
                    m_imageSize = value;
                    if (camera != null)
                    {
                        camera.ImageSize = m_imageSize;
                    }
                    // Width and height follow the new size through GetImageSizeResolution, so
                    // VideoWidth and VideoHeight, and with them grabs and drawing, use it.
                    Vision.GetImageSizeResolution(m_imageSize, ref m_videoWidth, ref m_videoHeight);
                    if (!Vision.ServerMode)
                    {
                        // With SetDataOnly set on a client and no import running, the resolution
                        // goes straight to the local or network camera. This is the path
                        // ReadResultData uses when results report a new size.
                        if (Vision.SetDataOnly)
                        {
                            if (!Vision.Importing)
                            {
                                if (!camera.IsRealNetworkCamera)
                                {
                                    camera.LocalCamera.SetResolution(m_videoWidth, m_videoHeight);
                                }
                                else
                                {
                                    camera.NetworkCamera.SetResolution(m_videoWidth, m_videoHeight);
                                }
                            }
                        }
                    }
                    if (changed)
                    {
                        Changed = true;
                    }
                }
                else
                {
                    Vision.RaiseError(errCode);
                }
            }
        }
        /// <summary>
        /// In server mode a new source takes effect at once: Snapshot either grabs from the camera
        /// or loads the file.
        /// </summary>
        public EImageSource ImageSource
        {
            get { return m_imageSource; }
            set
            {
                int errCode = 0;

                if (!Vision.SetDataOnly && !Vision.ServerMode)
                {
                    errCode = VSet(EVisionProps.VP_IMAGESRC, (int) value);
                }
                if (errCode == 0)
                {
                    m_imageSource = value;
                    Changed = true;
                    if (Vision.ServerMode)
                    {
                        Snapshot();
                    }
                }
                else
                {
                    Vision.RaiseError(errCode);
                }
            }
        }
        /// <summary>
        /// Reading can demote the sequence. If any enabled object isn't in Run mode, m_mode becomes
        /// Design and stays so. Nothing here promotes it back; ReadResultData sets Run.
        /// </summary>
        public EMode Mode
        {
            get
            {
                CVisionObject obj = null;
                using (List<CVisionObject>.Enumerator enumerator = m_objects.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        obj = enumerator.Current;
                        if (obj.Enabled && (obj.Mode != CVisionObject.EMode.Run))
                        {
                            m_mode = EMode.Design;
                            break;
                        }
                    }
                }
                return m_mode;
            }
            set
            {
                m_mode = value;
            }
        }
        /// <summary>
        /// The rename goes to the vision system only when the sequence already has a name, so
        /// naming a new sequence just stores the name.
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set
            {
                int errCode = 0;

                if (!Vision.SetDataOnly && !Vision.ServerMode && !string.IsNullOrEmpty(m_name))
                {
                    errCode = VSet(EVisionProps.VP_SETNAME, value);
                }
                if (errCode == 0)
                {
                    m_name = value;
                    Changed = true;
                }
                else
                {
                    Vision.RaiseError(errCode);
                }
            }
        }
        /// <summary>
        /// Finds a step by text, trying three forms in order: a number is a 1-based step, then a
        /// name compared ignoring case, then the form "Objects(n)". Returns null when nothing
        /// matches.
        /// </summary>
        public CVisionObject this[string objectName]
        {
            get
            {
                int i;
                int index;
                int startLoc;
                string s = null;

                if (int.TryParse(objectName, out index))
                {
                    return this[index];
                }
                i = 0;
                while (i < m_objects.Count)
                {
                    if (string.Compare(objectName, m_objects[i].Name, true) == 0)
                    {
                        return m_objects[i];
                    }
                    i++;
                }
                // "Objects(" is 8 characters and is compared ignoring case. For "objects(3)", the
                // closing parenthesis is at 9, Substring(8, 1) yields "3", and the result is step
                // 3.
                if ((objectName.Length > 7) && (string.Compare(objectName.Substring(0, 8), "Objects(", true) == 0))
                {
                    startLoc = objectName.IndexOf(")", 0);
                    if (startLoc > 0)
                    {
                        s = objectName.Substring(8, startLoc - 8);
                        if (int.TryParse(s, out index))
                        {
                            return this[index];
                        }
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Steps are numbered from 1, so step n is m_objects[n - 1]. The getter returns null for
        /// any number outside 1 to Count.
        /// </summary>
        public CVisionObject this[int index]
        {
            get
            {
                index--;
                if ((index >= 0) && (index < m_objects.Count))
                {
                    return m_objects[index];
                }
                return null;
            }
            // The setter has no range check. It only replaces an existing step, and a number
            // outside 1 to Count makes the List throw ArgumentOutOfRangeException.
            set
            {
                index--;
                m_objects[index] = value;
            }
        }
        public List<CVisionObject> Objects 
        { get { return m_objects; } }        
        public bool NeedReloadGeoEdgePixels
        { get { return m_needReloadGeoEdgePixels; } [param: MarshalAs(UnmanagedType.U1)] set { m_needReloadGeoEdgePixels = value; } }
        /// <summary>
        /// Marking the sequence's properties as shown clears PropsDisplayed on every object, so the
        /// objects stop being marked. Clearing the sequence's flag leaves the objects alone.
        /// </summary>
        public bool PropsDisplayed
        {
            get { return m_propsDisplayed; }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                CVisionObject obj = null;
                m_propsDisplayed = value;
                if (m_propsDisplayed)
                {
                    using (List<CVisionObject>.Enumerator enumerator = m_objects.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            obj = enumerator.Current;
                            obj.PropsDisplayed = false;
                        }
                    }
                }
            }
        }
        public bool Running 
        { get { return m_running; } [param: MarshalAs(UnmanagedType.U1)] set { m_running = value; } }        
        public ERuntimeAcquire RuntimeAcquire 
        { get { return m_runtimeAcquire; } set { int errCode = 0; if (!Vision.SetDataOnly && !Vision.ServerMode) { errCode = VSet(EVisionProps.VP_RUNTIME_ACQUIRE, (int) value); }; if (errCode == 0) { m_runtimeAcquire = value; Changed = true; } else { Vision.RaiseError(errCode); }; } }
        public int RunError 
        { get { return m_runError; } set { m_runError = value; } }
        public bool RuntimeFreeze
        { get { return m_runtimeFreeze; } [param: MarshalAs(UnmanagedType.U1)] set { int errCode = 0; if (!Vision.SetDataOnly && !Vision.ServerMode) { errCode = VSet(EVisionProps.VP_RUNTIME_FREEZE, value); }; if (errCode == 0) { m_runtimeFreeze = value; Changed = true; } else { Vision.RaiseError(errCode); }; } }        
        public int SequenceNumber 
        { get { return m_sequenceNumber; } set { m_sequenceNumber = value; } }        
        public bool ShowProcessing 
        { get { return m_showProcessing; } [param: MarshalAs(UnmanagedType.U1)] set { int errCode = 0; if (!Vision.SetDataOnly && !Vision.ServerMode) { errCode = VSet(EVisionProps.VP_SHOWPROCESS, value); }; if (errCode == 0) { m_showProcessing = value; Changed = true; } else { Vision.RaiseError(errCode); }; } }        
        public bool StrobeBlackVideo
        { get { return m_strobeBlackVideo; } [param: MarshalAs(UnmanagedType.U1)] set { int errCode = 0; if (!Vision.SetDataOnly && !Vision.ServerMode) { errCode = VSet(EVisionProps.VP_STROBEBLACKVIDEO, value); }; if (errCode == 0) { m_strobeBlackVideo = value; Changed = true; } else { Vision.RaiseError(errCode); }; } }        
        public int StrobeDelay
        {
            get { return m_strobeDelay; }
            set
            {
                int errCode = 0;

                if (!Vision.SetDataOnly)
                {
                    if (Vision.ServerMode)
                    {
                        errCode = Project.get_Cameras(m_camera).LocalCamera.SetStrobeDelay(value);
                    }
                    else
                    {
                        errCode = this.VSet(EVisionProps.VP_STROBEDELAY, value);
                    }
                }
                if (errCode == 0)
                {
                    m_strobeDelay = value;
                    Changed = true;
                }
                else
                {
                    Vision.RaiseError(errCode);
                }
            }
        }
        public int StrobeTime
        {
            get { return m_strobeTime; }
            set
            {
                int errCode = 0;

                if (!Vision.SetDataOnly)
                {
                    if (Vision.ServerMode)
                    {
                        errCode = Project.get_Cameras(m_camera).LocalCamera.SetStrobeTime(value);
                    }
                    else
                    {
                        errCode = VSet(EVisionProps.VP_STROBETIME, value);
                    }
                }
                if (errCode == 0)
                {
                    m_strobeTime = value;
                    Changed = true;
                }
                else
                {
                    Vision.RaiseError(errCode);
                }
            }
        }
        public int Time 
        { get { return m_time; } }
        public int TriggerDebounce
        {
            get { return m_triggerDebounce; }
            set
            {
                int errCode = 0;

                if (!Vision.SetDataOnly)
                {
                    if (Vision.ServerMode)
                    {
                        errCode = Project.get_Cameras(m_camera).LocalCamera.SetTriggerDebounce(value);
                    }
                    else
                    {
                        errCode = this.VSet(EVisionProps.VP_TRIGGERDEBOUNCE, value);
                    }
                }
                if (errCode == 0)
                {
                    m_triggerDebounce = value;
                    Changed = true;
                }
                else
                {
                    Vision.RaiseError(errCode);
                }
            }
        }
        public ETriggerMode TriggerMode
        {
            get { return m_triggerMode; }
            set
            {
                int errCode = 0;

                if (!Vision.SetDataOnly)
                {
                    if (Vision.ServerMode)
                    {
                        errCode = Project.get_Cameras(m_camera).LocalCamera.SetTriggerMode(value);
                    }
                    else
                    {
                        errCode = this.VSet(EVisionProps.VP_TRIGGERMODE, (int) value);
                    }
                }
                if (errCode == 0)
                {
                    m_triggerMode = value;
                    Changed = true;
                }
                else
                {
                    Vision.RaiseError(errCode);
                }
            }
        }
        public string UserImageFile 
        { get { return m_userImageFile; } }        
        /// <summary>
        /// False when there is no camera for m_camera.
        /// </summary>
        public bool UsingNetworkCamera
        {
            get
            {
                CCamera camera = null;

                camera = Project.get_Cameras(m_camera);
                return camera == null ? false : camera.IsNetworkCamera;
            }
        }
        public int VideoWidth
        { get { return m_videoWidth; } }
        public int VideoHeight 
        { get { return m_videoHeight; } }

        /// <summary>
        /// Goes straight to the local camera, so the camera for m_camera must exist.
        /// </summary>
        public int AbortAcquire()
        {
            CCamera camera = null;

            camera = Project.get_Cameras(m_camera);
            return camera.LocalCamera.AbortAcquire();
        }
        /// <summary>
        /// Adds a copy of newObject as a new last step of Vision.CurrentSequence. Where the image
        /// leaves room, the copy is shifted by 20 pixels, and the shifted windows are copied back
        /// into newObject. Returns true in every case.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool AddObject(CVisionObject newObject)
        {
            CVisionObject visionObject;
            int offValue;
            CVFrame cvframe;
            CVPoint cvpoint;
            CArcInspector arcInspector;
            CLineInspector lineInspector;
            CImageOp imageOp = null;

            cvpoint = null;
            cvframe = null;
            lineInspector = null;
            arcInspector = null;
            visionObject = null;
            offValue = 20;
            // A temporary copy from another sequence refers to that sequence's steps. Its step
            // references are therefore reset to 0 before it is copied here.
            if (newObject.IsTempCopy && !object.ReferenceEquals(newObject.Sequence, this))
            {
                // The labels are offset by 6, so each stands for the type six values above it. The
                // casts show the pairing: the None label handles CVPoint, and V_CORR handles
                // CVFrame.
                switch ((newObject.ObjectType - 6))
                {
                    case EObjectTypes.None:
                        cvpoint = (CVPoint) newObject;
                        cvpoint.LineStep1 = 0;
                        cvpoint.LineStep2 = 0;
                        break;

                    case EObjectTypes.V_CORR:
                        cvframe = (CVFrame) newObject;
                        cvframe.OriginStep = 0;
                        cvframe.YAxisStep = 0;
                        break;

                    case EObjectTypes.V_BLOB:
                        imageOp = (CImageOp) newObject;
                        imageOp.ShiftStep = 0;
                        break;

                    case EObjectTypes.V_SEQ:
                        lineInspector = (CLineInspector) newObject;
                        lineInspector.LineStep = 0;
                        break;

                    case EObjectTypes.V_CAL:
                        arcInspector = (CArcInspector) newObject;
                        arcInspector.ArcStep = 0;
                        break;
                }
                newObject.AngleStep = 0;
                newObject.FrameStep = 0;
                newObject.CenterPointStep = 0;
                newObject.StartStep = 0;
                newObject.EndStep = 0;
                newObject.ModelStep = 0;
            }
            visionObject = Vision.CurrentSequence.CreateObject(null, newObject.ObjectType, 0);
            visionObject.Copy(newObject);
            // The labels are offset by 1 here. For these types the model window, when there is
            // one, moves together with the search window.
            switch ((visionObject.ObjectType - 1))
            {
                case EObjectTypes.None:
                case EObjectTypes.V_CORR:
                case EObjectTypes.V_EDGE:
                case EObjectTypes.V_LINE:
                case EObjectTypes.V_POINT:
                case EObjectTypes.V_FRAME:
                case EObjectTypes.V_IMAGEOP:
                case EObjectTypes.V_OCR:
                case EObjectTypes.V_CODE:
                case EObjectTypes.V_CAL:
                case EObjectTypes.V_COLORMATCH:
                case EObjectTypes.V_LINEFINDER:
                case EObjectTypes.V_ARCFINDER:
                case EObjectTypes.V_ARCINSPECTOR:
                case EObjectTypes.V_BOXFINDER:
                case EObjectTypes.V_CORNERFINDER:
                    // Moves right by 20 when the right edge stays inside the width, otherwise left
                    // when the left edge stays above 0. For example, at width 640 with X1 = 600
                    // and X2 = 630, 650 is not below 640 but 580 is above 0, so the window moves
                    // left. If neither test passes, it stays.
                    if ((visionObject.SearchWin.X2 + offValue) < m_videoWidth)
                    {
                        visionObject.SearchWin.Left += offValue;
                        if (visionObject.ModelWin != null)
                        {
                            visionObject.ModelWin.Left += offValue;
                        }
                    }
                    else if ((visionObject.SearchWin.X1 - offValue) > 0)
                    {
                        visionObject.SearchWin.Left -= offValue;
                        if (visionObject.ModelWin != null)
                        {
                            visionObject.ModelWin.Left -= offValue;
                        }
                    }
                    // The same rule vertically, against m_videoHeight: down by 20 when the bottom
                    // edge fits, otherwise up when the top edge stays above 0.
                    if ((visionObject.SearchWin.Y2 + offValue) < m_videoHeight)
                    {
                        visionObject.SearchWin.Top += offValue;
                        if (visionObject.ModelWin != null)
                        {
                            visionObject.ModelWin.Top += offValue;
                        }
                    }
                    else if ((visionObject.SearchWin.Y1 - offValue) > 0)
                    {
                        visionObject.SearchWin.Top -= offValue;
                        if (visionObject.ModelWin != null)
                        {
                            visionObject.ModelWin.Top -= offValue;
                        }
                    }
                    break;

                // For these types only the search window moves, and both of its edges must pass
                // each test.
                case EObjectTypes.V_BLOB:
                case EObjectTypes.V_POLAR:
                    if (((visionObject.SearchWin.X1 + offValue) < m_videoWidth) && ((visionObject.SearchWin.X2 + offValue) < m_videoWidth))
                    {
                        visionObject.SearchWin.Left += offValue;
                    }
                    else if (((visionObject.SearchWin.X1 - offValue) > 0) && ((visionObject.SearchWin.X2 - offValue) > 0))
                    {
                        visionObject.SearchWin.Left -= offValue;
                    }
                    if (((visionObject.SearchWin.Y1 + offValue) < m_videoHeight) && ((visionObject.SearchWin.Y2 + offValue) < m_videoHeight))
                    {
                        visionObject.SearchWin.Top += offValue;
                    }
                    else if (((visionObject.SearchWin.Y1 - offValue) > 0) && ((visionObject.SearchWin.Y2 - offValue) > 0))
                    {
                        visionObject.SearchWin.Top -= offValue;
                    }
                    break;

                case EObjectTypes.V_GEO:
                case EObjectTypes.V_SEQ:
                case EObjectTypes.V_DEFECTFINDER:
                case EObjectTypes.V_LINEINSPECTOR:
                    break;

                default:
                    break;
            }
            // Recomputes the window after the shift. A polar object's centre is then moved to the
            // new window centre.
            visionObject.UpdateSearchWin();
            if (visionObject.ObjectType == EObjectTypes.V_POLAR)
            {
                ((CPolar)visionObject).CenterX = visionObject.SearchWin.CenterX;
                ((CPolar)visionObject).CenterY = visionObject.SearchWin.CenterY;
            }
            newObject.SearchWin.Copy(visionObject.SearchWin);
            if (newObject.ModelWin != null)
            {
                newObject.ModelWin.Copy(visionObject.ModelWin);
            }
            return true;
        }
        /// <summary>
        /// A real network camera arms itself, and other clients go through the server interface and
        /// return its code at once. Only server mode arms the strobe here, with refreshed grab
        /// parameters and the sequence's calibration.
        /// </summary>
        public int ArmStrobe()
        {
            int err;
            CCamera camera = null;
            byte light;
            CCalib calib = null;

            err = 0;
            camera = Project.get_Cameras(m_camera);
            if (camera.IsRealNetworkCamera)
            {
                err = camera.NetworkCamera.ArmStrobe(m_name);
            }
            else
            {
                if (!Vision.ServerMode)
                {
                    err = Vision.ServerIF.ArmStrobe(0, m_name);
                    return err;
                }
                if (CalIndex > 0)
                {
                    calib = Project.get_Calibs(CalIndex);
                }
                else
                {
                    calib = null;
                }
                err = UpdateGrabParams();
                if (err == 0)
                {
                    // Black video during the strobe is requested only on a CV slave with
                    // StrobeBlackVideo set.
                    if ((Utils.CVSlave) && m_strobeBlackVideo)
                    {
                        light = 1;
                    }
                    else
                    {
                        light = 0;
                    }
                    err = Project.ArmStrobe(camera, m_imageBuffer, m_imageColor, calib, m_grabParams, light != 0);
                    // After a successful arm with StrobeBlackVideo set, the project's display
                    // sequence is set to the negative sequence number, and new video is flagged.
                    if ((err == 0) && m_strobeBlackVideo)
                    {
                        Project.SeqToDisplay = -SequenceNumber;
                        Project.NewVideoReady = true;
                    }
                }
            }
            return err;
        }
        /// <summary>
        /// orderData holds the new step of each current step, starting at entry 1; entry 0 is not
        /// read. For "0,2,1,3", step 1 moves to 2, step 2 moves to 1, and step 3 stays. It needs at
        /// least Count + 1 entries, and the step references objects hold are left as they are.
        /// </summary>
        public int ChangeOrder(string orderData)
        {
            int i, objCount, step;
            int[] newStep;
            string[] sep = null;
            CVisionObject[] holdObject;

            holdObject = null;
            newStep = null;
            sep = orderData.Split(new char[] { ',' });
            objCount = m_objects.Count;
            holdObject = new CVisionObject[objCount + 1];
            newStep = new int[objCount + 1];
            // All objects are taken out first, so placing one at its new step can't overwrite an
            // object not yet read.
            for (i = 1; i <= objCount; i++)
            {
                holdObject[i] = this[i];
                newStep[i] = int.Parse(sep[i]);
            }
            for (i = 1; i <= objCount; i++)
            {
                step = newStep[i];
                this[step] = holdObject[i];
                this[step].StepNumber = step;
            }
            return 0;
        }
        /// <summary>
        /// stepTrans[i] is the new step of the object now at step i, and stepTrans[0] must be 0 so
        /// that a reference of 0 maps to 0. A client builds the new order, tells the network camera
        /// (when online) or the server, then places the objects and remaps their references. Server
        /// mode only moves the objects.
        /// </summary>
        public int ChangeOrder(int[] stepTrans)
        {
            int i;
            CVisionObject visObj;
            CVFrame cvframe;
            CVPoint cvpoint;
            CVisionObject[] holdObject;
            int oldStep, count, newStep, objCount;
            CText txtObject;
            CArcInspector arcInspObj;
            CVisionObject[] tmpObjs;
            CVisWindow windowToSave;
            CCamera camera = null;
            int errCode = 0;

            windowToSave = null;
            holdObject = null;
            tmpObjs = null;
            visObj = null;
            cvpoint = null;
            cvframe = null;
            arcInspObj = null;
            txtObject = null;
            errCode = 0;
            camera = Project.get_Cameras(m_camera);
            windowToSave = new CVisWindow();
            objCount = Objects.Count;
            if (!Vision.ServerMode)
            {
                holdObject = new CVisionObject[objCount + 1];
                for (i = 1; i <= objCount; i++)
                {
                    // holdObject is indexed by new step, and each object takes its new number at
                    // once.
                    newStep = stepTrans[i];
                    holdObject[newStep] = this[i];
                    holdObject[newStep].StepNumber = newStep;
                }
            }
            if (!Vision.ServerMode && camera.IsRealNetworkCamera)
            {
                if (!Vision.OffLineMode)
                {
                    errCode = camera.NetworkCamera.ChangeOrder(m_name, stepTrans);
                }
            }
            else if (!Vision.ServerMode)
            {
                Vision.ServerIF.ChangeOrder(m_name, stepTrans);
            }
            else
            {
                count = m_objects.Count;
                tmpObjs = new CVisionObject[count + 1];
                for (i = 1; i <= count; i++)
                {
                    tmpObjs[i] = this[i];
                }
                // Server mode does the same move through a copy of the old order, without
                // remapping references.
                for (i = 1; i <= count; i++)
                {
                    oldStep = stepTrans[i];
                    this[oldStep] = tmpObjs[i];
                    this[oldStep].StepNumber = oldStep;
                }
            }
            if (!Vision.ServerMode)
            {
                for (i = 1; i <= objCount; i++)
                {
                    visObj = holdObject[i];
                    this[i] = visObj;
                    // Each reference is mapped through stepTrans, and TranStep then keeps it only
                    // if it doesn't point after the object's own step. For example, an object now
                    // at step 2 whose frame moved to step 3 loses that reference (0).
                    if (visObj.ObjectType != EObjectTypes.V_FRAME)
                    {
                        visObj.FrameStep = this.TranStep(i, stepTrans[visObj.FrameStep]);
                    }
                    // The labels are offset by 1, as the casts show: the V_LINE label handles
                    // CVPoint, V_POINT handles CVFrame, V_LINEINSPECTOR handles CArcInspector, and
                    // V_CONTOUR handles CText.
                    switch ((visObj.ObjectType - 1))
                    {
                        case EObjectTypes.None:
                        case EObjectTypes.V_EDGE:
                        case EObjectTypes.V_CODE:
                        case EObjectTypes.V_CAL:
                            visObj.ModelStep = this.TranStep(i, stepTrans[visObj.ModelStep]);
                            break;

                        case EObjectTypes.V_BLOB:
                        case EObjectTypes.V_POLAR:
                        case EObjectTypes.V_DEFECTFINDER:
                            visObj.StartStep = this.TranStep(i, stepTrans[visObj.StartStep]);
                            visObj.EndStep = this.TranStep(i, stepTrans[visObj.EndStep]);
                            break;

                        case EObjectTypes.V_LINE:
                            cvpoint = (CVPoint)visObj;
                            cvpoint.LineStep1 = this.TranStep(i, stepTrans[cvpoint.LineStep1]);
                            cvpoint.LineStep2 = this.TranStep(i, stepTrans[cvpoint.LineStep2]);
                            visObj.AngleStep = this.TranStep(i, stepTrans[visObj.AngleStep]);
                            break;

                        case EObjectTypes.V_POINT:
                            cvframe = (CVFrame)visObj;
                            // A frame's search window is saved before its origin and Y-axis steps
                            // are reassigned and put back afterwards, then UpdateSearchWin
                            // recomputes it.
                            windowToSave.Copy(cvframe.SearchWin);
                            cvframe.OriginStep = this.TranStep(i, stepTrans[cvframe.OriginStep]);
                            cvframe.YAxisStep = this.TranStep(i, stepTrans[cvframe.YAxisStep]);
                            cvframe.SearchWin.Copy(windowToSave);
                            cvframe.UpdateSearchWin();
                            break;

                        case EObjectTypes.V_FRAME:
                            visObj.AngleStep = this.TranStep(i, stepTrans[visObj.AngleStep]);
                            break;

                        case EObjectTypes.V_CORR:
                        case EObjectTypes.V_IMAGEOP:
                        case EObjectTypes.V_OCR:
                        case EObjectTypes.V_GEO:
                        case EObjectTypes.V_SEQ:
                        case EObjectTypes.V_COLORMATCH:
                        case EObjectTypes.V_LINEFINDER:
                        case EObjectTypes.V_ARCFINDER:
                        case EObjectTypes.V_ARCINSPECTOR:
                        case EObjectTypes.V_BOXFINDER:
                            break;

                        case EObjectTypes.V_LINEINSPECTOR:
                            arcInspObj = (CArcInspector)visObj;
                            arcInspObj.ArcStep = this.TranStep(i, stepTrans[arcInspObj.ArcStep]);
                            visObj.CenterPointStep = this.TranStep(i, stepTrans[visObj.CenterPointStep]);
                            break;

                        case EObjectTypes.V_CORNERFINDER:
                            visObj.StartStep = this.TranStep(i, stepTrans[visObj.StartStep]);
                            visObj.EndStep = this.TranStep(i, stepTrans[visObj.EndStep]);
                            visObj.CenterPointStep = this.TranStep(i, stepTrans[visObj.CenterPointStep]);
                            break;

                        case EObjectTypes.V_CONTOUR:
                            txtObject = (CText)visObj;
                            txtObject.ResultObjStep = this.TranStep(i, stepTrans[txtObject.ResultObjStep]);
                            break;
                    }
                    // A second pass remaps CenterPointStep for the types whose labels open this
                    // switch.
                    switch ((visObj.ObjectType - 1))
                    {
                        case EObjectTypes.None:
                        case EObjectTypes.V_CORR:
                        case EObjectTypes.V_EDGE:
                        case EObjectTypes.V_LINE:
                        case EObjectTypes.V_IMAGEOP:
                        case EObjectTypes.V_OCR:
                        case EObjectTypes.V_CODE:
                        case EObjectTypes.V_CAL:
                        case EObjectTypes.V_COLORMATCH:
                        case EObjectTypes.V_LINEFINDER:
                        case EObjectTypes.V_ARCFINDER:
                        case EObjectTypes.V_ARCINSPECTOR:
                        case EObjectTypes.V_BOXFINDER:
                        case EObjectTypes.V_CORNERFINDER:
                        case EObjectTypes.V_CONTOUR:
                            visObj.CenterPointStep = this.TranStep(i, stepTrans[visObj.CenterPointStep]);
                            break;

                        case EObjectTypes.V_BLOB:
                        case EObjectTypes.V_POLAR:
                        case EObjectTypes.V_POINT:
                        case EObjectTypes.V_FRAME:
                        case EObjectTypes.V_GEO:
                        case EObjectTypes.V_SEQ:
                        case EObjectTypes.V_DEFECTFINDER:

                        case EObjectTypes.V_LINEINSPECTOR:
                            break;

                        default:
                            break;
                    }
                }
            }
            return errCode;
        }
        /// <summary>
        /// Builds a stepTrans table that moves one step and shifts the steps between by one, then
        /// applies it with ChangeOrder. Moving 4 to 2 among 5 steps gives [0,1,3,4,2,5]: steps 2
        /// and 3 become 3 and 4, and step 4 becomes 2. Moving 2 to 4 gives [0,1,4,2,3,5].
        /// </summary>
        public int ChangeStepPosition(int oldStepNumber, int newStepNumber)
        {
            int errCode;
            int[] objArray = null;
            int i;
            int startStep;
            int endStep;
            int stepDir;

            objArray = new int[Objects.Count + 1];
            // Equal step numbers change nothing and return 0.
            if (oldStepNumber == newStepNumber)
            {
                errCode = 0;
            }
            else
            {
                if (oldStepNumber > newStepNumber)
                {
                    startStep = newStepNumber;
                    endStep = oldStepNumber;
                    stepDir = 1;
                }
                else
                {
                    startStep = oldStepNumber;
                    endStep = newStepNumber;
                    stepDir = -1;
                }
                objArray[0] = 0;
                for (i = 1; i < startStep; i++)
                {
                    objArray[i] = i;
                }
                for (i = startStep; i <= endStep; i++)
                {
                    objArray[i] = i + stepDir;
                }
                for (i = endStep + 1; i <= Objects.Count; i++)
                {
                    objArray[i] = i;
                }
                // The moved step's entry is written last, replacing the shifted value the loop
                // gave it.
                objArray[oldStepNumber] = newStepNumber;
                errCode = this.ChangeOrder(objArray);
            }
            return errCode;
        }
        /// <summary>
        /// Checks whether camera cameraNumber can run every step. noMsg suppresses both message
        /// boxes. Every step is checked before the single failure message is shown.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool CheckCameraOK(int cameraNumber, [MarshalAs(UnmanagedType.U1)] bool noMsg)
        {
            bool value;
            CCamera camera = null;
            int step;
            CVisionObject visObj = null;

            value = true;
            camera = Project.get_Cameras(cameraNumber);
            // Outside the first session, a camera that isn't a real network camera is refused at
            // once with a message. With noMsg set, this check is skipped entirely.
            if (!Vision.RCIF.IsFirstSession && !camera.IsRealNetworkCamera && !noMsg)
            {
                Utils.MsgBox(CCaptions.GetCaption(3987));
                return false;
            }
            for (step = 1; step <= Objects.Count; step++)
            {
                visObj = this[step];
                // The labels are offset by 8, so each case handles the type eight values above its
                // label.
                switch ((visObj.ObjectType - 8))
                {
                    case EObjectTypes.None:
                        if (!camera.SupportedVersions.RC70 && ((CImageOp)visObj).Operation == CVisionObject.EOperation.ColorFilter)
                        {
                            value = false;
                        }
                        if (!camera.SupportedVersions.RC740 && (visObj.SearchWinType != EWindowType.Rectangle))
                        {
                            value = false;
                        }
                        break;

                    case EObjectTypes.V_CORR:
                    case EObjectTypes.V_BLOB:
                    case EObjectTypes.V_POINT:
                    case EObjectTypes.V_FRAME:
                    case EObjectTypes.V_IMAGEOP:
                    case EObjectTypes.V_OCR:
                        if (!camera.SupportedVersions.RC70)
                        {
                            value = false;
                        }
                        break;

                    case EObjectTypes.V_EDGE:
                    case EObjectTypes.V_POLAR:
                    case EObjectTypes.V_LINE:
                    case EObjectTypes.V_CODE:
                    case EObjectTypes.V_GEO:
                        break;

                    case EObjectTypes.V_SEQ:
                    case EObjectTypes.V_CAL:
                    case EObjectTypes.V_COLORMATCH:
                    case EObjectTypes.V_LINEFINDER:
                        if (!camera.SupportedVersions.RC740)
                        {
                            value = false;
                        }
                        break;
                }
            }
            if (!value && !noMsg)
            {
                Utils.MsgBox(CCaptions.GetCaption(3476), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return value;
        }
        /// <summary>
        /// Lowers the image size to the camera's maximum when it is above it, or sets it to the
        /// maximum when setMax is true, then refreshes VideoWidth and VideoHeight. It only writes
        /// the fields: nothing is sent, and Changed is not set.
        /// </summary>
        public void CheckMaxImageSize([MarshalAs(UnmanagedType.U1)] bool setMax)
        {
            CCamera camera = null;

            camera = Project.get_Cameras(m_camera);
            if ((m_imageSize > camera.MaxImageSize) || setMax)
            {
                m_imageSize = camera.MaxImageSize;
                Vision.GetImageSizeResolution(m_imageSize, ref m_videoWidth, ref m_videoHeight);
            }
        }
        /// <summary>
        /// Accepts a name that is non-empty, doesn't start with a digit, has at most 16 characters
        /// and isn't already taken. Returns 0, 7589 for a bad form, or 7524 for a name in use,
        /// showing the message when showMsg is set.
        /// </summary>
        public int CheckNewObjectName(string objName, [MarshalAs(UnmanagedType.U1)] bool showMsg)
        {
            int errCode;
            int value;
            string errMsg;

            value = 0;
            if ((((!string.IsNullOrEmpty(objName) && !char.IsNumber(objName, 0)) && (objName.Length <= 16))))
            {
                // Uses the string indexer, so besides names compared ignoring case, a name such as
                // "Objects(2)" counts as taken while a step 2 exists.
                if (this[objName] == null)
                {
                    errCode = value;
                }
                else
                {
                    if (showMsg)
                    {
                        errMsg = Vision.RCIF.GetErrorMsg(7524);
                        Utils.MsgBox(errMsg);
                    }
                    errCode = 7524;
                }
            }
            else
            {
                if (showMsg)
                {
                    errMsg = Vision.RCIF.GetErrorMsg(7589);
                    Utils.MsgBox(errMsg);
                }
                errCode = 7589;
            }
            return errCode;
        }
        /// <summary>
        /// Checks, in order, that a file source exists, that the camera exists, that the
        /// calibration matches the image size, and that the enabled objects are ready. stepNumber 0
        /// checks all steps; any other value checks only that step. Returns the first non-zero
        /// code, with a message box when fromGUI is set.
        /// </summary>
        public int CheckReadyToRun(int stepNumber, [MarshalAs(UnmanagedType.U1)] bool fromGUI)
        {
            int value;
            string msg;
            int i;
            CCamera camera = null;
            string path = null;
            string drive = null;
            string filename = null;
            string dir = null;
            int calCamWidth = 0;
            int calCamHeight = 0;
            CCalib calib = null;
            CVisionObject obj = null;

            msg = null;
            drive = null;
            path = null;
            filename = null;
            dir = null;
            calib = null;
            obj = null;
            msg = null;
            value = 0;
            camera = Project.get_Cameras(m_camera);
            // The file path is resolved the same way Snapshot resolves it, so the check looks
            // where the load will.
            if (m_imageSource == EImageSource.File)
            {
                if (Utils.CVSlave)
                {
                    // Paths under c:\tmp are local temp copies and are used as they are.
                    if (m_imageFile.StartsWith(@"c:\tmp", StringComparison.OrdinalIgnoreCase))
                    {
                        path = m_imageFile;
                    }
                    else
                    {
                        Utils.SplitPath(m_imageFile, ref drive, ref dir, ref filename);
                        if (string.IsNullOrEmpty(drive))
                        {
                            path = string.Format("{0}\\opt\\VG\\Projects\\Project{1}\\images\\{2}", Vision.AppDrive, Project.ProjectNumber, filename);
                        }
                        else
                        {
                            path = m_imageFile;
                        }
                    }
                }
                else
                {
                    path = m_imageFile;
                }
                if (!File.Exists(path))
                {
                    if (fromGUI)
                    {
                        Utils.MsgBox(CCaptions.GetCaption(777), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    return 7528;
                }
            }
            if (camera == null)
            {
                if (fromGUI)
                {
                    Utils.MsgBox(Vision.RCIF.GetErrorMsg(7529), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return 7529;
            }
            // A finished calibration, or a finished distortion correction when enabled, belongs to
            // one image size. The current size's resolution must equal the calibration's
            // VideoWidth and VideoHeight, or 7552 is returned.
            if (CalIndex > 0)
            {
                calib = Project.get_Calibs(CalIndex);
                if ((calib.CalComplete || (calib.DistCorrectEnabled && calib.DistCorrectCalComplete)))
                {
                    Vision.GetImageSizeResolution(m_imageSize, ref calCamWidth, ref calCamHeight);
                    if ((calCamWidth != calib.VideoWidth) || (calCamHeight != calib.VideoHeight))
                    {
                        if (fromGUI)
                        {
                            Utils.MsgBox(Vision.RCIF.GetErrorMsg(7552), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        return 7552;
                    }
                }
            }
            value = 0;
            for (i = 1; i <= Objects.Count; i++)
            {
                if ((stepNumber == 0) || (i == stepNumber))
                {
                    obj = this[i];
                    if (obj.Enabled)
                    {
                        value = obj.CheckReadyToRun();
                    }
                    // The first object reporting a problem ends the loop, and its code is
                    // returned.
                    if (value != 0)
                    {
                        if (fromGUI)
                        {
                            switch (value)
                            {
                                case 7511:
                                    msg = string.Format(CCaptions.GetCaption(1141), obj.Name);
                                    Utils.MsgBox(msg, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    break;

                                case 7521:
                                    msg = string.Format(CCaptions.GetCaption(779), obj.Name);
                                    Utils.MsgBox(msg, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    break;

                                default:
                                    msg = Vision.RCIF.GetErrorMsg(value);
                                    Utils.MsgBox(msg, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    break;
                            }
                        }
                        break;
                    }
                }
            }
            return value;
        }
        /// <summary>
        /// Builds a detached copy of objectToCopy in newObject, disposing whatever newObject held
        /// before. The copy refers to this sequence but isn't added to m_objects. It is marked
        /// NotInCamera and IsTempCopy; AddObject reads the latter.
        /// </summary>
        public void CreateCopyObject(CVisionObject objectToCopy, ref CVisionObject newObject)
        {
            IDisposable disposable;
            if (newObject != null)
            {
                disposable = newObject as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            // The labels are offset by 1, so the None label builds CCorrelation for the type one
            // above it. CreateObject and Load use the same table.
            switch ((objectToCopy.ObjectType - 1))
            {
                case EObjectTypes.None:
                    newObject = new CCorrelation();
                    break;

                case EObjectTypes.V_CORR:
                    newObject = new CBlob();
                    break;

                case EObjectTypes.V_BLOB:
                    newObject = new CEdge();
                    break;

                case EObjectTypes.V_EDGE:
                    newObject = new CPolar();
                    break;

                case EObjectTypes.V_POLAR:
                    newObject = new CVLine();
                    break;

                case EObjectTypes.V_LINE:
                    newObject = new CVPoint();
                    break;

                case EObjectTypes.V_POINT:
                    newObject = new CVFrame();
                    break;

                case EObjectTypes.V_FRAME:
                    newObject = new CImageOp();
                    break;

                case EObjectTypes.V_IMAGEOP:
                    newObject = new COcr();
                    break;

                case EObjectTypes.V_OCR:
                    newObject = new CCodeReader();
                    break;

                case EObjectTypes.V_CODE:
                    newObject = new CGeometric();
                    break;

                case EObjectTypes.V_GEO:
                    break;

                case EObjectTypes.V_SEQ:
                    break;

                case EObjectTypes.V_CAL:
                    newObject = new CColorMatch();
                    break;

                case EObjectTypes.V_COLORMATCH:
                    newObject = new CLineFinder();
                    break;

                case EObjectTypes.V_LINEFINDER:
                    newObject = new CArcFinder();
                    break;

                case EObjectTypes.V_ARCFINDER:
                    newObject = new CDefectFinder();
                    break;

                case EObjectTypes.V_DEFECTFINDER:
                    newObject = new CLineInspector();
                    break;

                case EObjectTypes.V_LINEINSPECTOR:
                    newObject = new CArcInspector();
                    break;

                case EObjectTypes.V_ARCINSPECTOR:
                    newObject = new CBoxFinder();
                    break;

                case EObjectTypes.V_BOXFINDER:
                    newObject = new CCornerFinder();
                    break;

                case EObjectTypes.V_CORNERFINDER:
                    newObject = new CContour();
                    break;

                case EObjectTypes.V_CONTOUR:
                    newObject = new CText();
                    break;
            }
            // IgnoreChange stays on only while the name, step and properties are copied, and is
            // cleared again afterwards.
            newObject.IgnoreChange = true;
            newObject.Sequence = this;
            newObject.Vision = Vision;
            newObject.Name = objectToCopy.Name;
            newObject.NotInCamera = true;
            newObject.IsTempCopy = true;
            newObject.StepNumber = objectToCopy.StepNumber;
            newObject.Copy(objectToCopy);
            newObject.IgnoreChange = false;
        }
        /// <summary>
        /// Creates a step of objectType at the end and names it, using a default name when
        /// objectName is null or empty. When a client isn't importing, it registers the step with
        /// the network camera and server, then moves it to stepNumber if that is above 0. Returns
        /// the new object.
        /// </summary>
        public CVisionObject CreateObject(string objectName, EObjectTypes objectType, int stepNumber)
        {
            CVisionObject newObject = null;
            string fileName = null;
            CWBCommon common = null;

            newObject = null;
            fileName = null;
            common = new CWBCommon();
            switch ((objectType - 1))
            {
                case EObjectTypes.None:
                    newObject = new CCorrelation();
                    break;

                case EObjectTypes.V_CORR:
                    newObject = new CBlob();
                    break;

                case EObjectTypes.V_BLOB:
                    newObject = new CEdge();
                    break;

                case EObjectTypes.V_EDGE:
                    newObject = new CPolar();
                    break;

                case EObjectTypes.V_POLAR:
                    newObject = new CVLine();
                    break;

                case EObjectTypes.V_LINE:
                    newObject = new CVPoint();
                    break;

                case EObjectTypes.V_POINT:
                    newObject = new CVFrame();
                    break;

                case EObjectTypes.V_FRAME:
                    newObject = new CImageOp();
                    break;

                case EObjectTypes.V_IMAGEOP:
                    newObject = new COcr();
                    break;

                case EObjectTypes.V_OCR:
                    newObject = new CCodeReader();
                    break;

                case EObjectTypes.V_CODE:
                    newObject = new CGeometric();
                    break;

                case EObjectTypes.V_GEO:
                    break;

                case EObjectTypes.V_SEQ:
                    break;

                case EObjectTypes.V_CAL:
                    newObject = new CColorMatch();
                    break;

                case EObjectTypes.V_COLORMATCH:
                    newObject = new CLineFinder();
                    break;

                case EObjectTypes.V_LINEFINDER:
                    newObject = new CArcFinder();
                    break;

                case EObjectTypes.V_ARCFINDER:
                    newObject = new CDefectFinder();
                    break;

                case EObjectTypes.V_DEFECTFINDER:
                    newObject = new CLineInspector();
                    break;

                case EObjectTypes.V_LINEINSPECTOR:
                    newObject = new CArcInspector();
                    break;

                case EObjectTypes.V_ARCINSPECTOR:
                    newObject = new CBoxFinder();
                    break;

                case EObjectTypes.V_BOXFINDER:
                    newObject = new CCornerFinder();
                    break;

                case EObjectTypes.V_CORNERFINDER:
                    newObject = new CContour();
                    break;

                case EObjectTypes.V_CONTOUR:
                    newObject = new CText();
                    break;
            }
            newObject.Sequence = this;
            newObject.Vision = Vision;
            if (string.IsNullOrEmpty(objectName))
            {
                objectName = this.MakeDefaultObjName(objectType);
            }
            newObject.Name = objectName;
            // Appended first, so its step number starts as Count; ChangeStepPosition moves it
            // further down.
            m_objects.Add(newObject);
            newObject.StepNumber = m_objects.Count;
            // For types that use a model file, a leftover file with this name is deleted and
            // removed from Vision's list of files to delete.
            switch ((objectType - 1))
            {
                case EObjectTypes.None:
                case EObjectTypes.V_EDGE:
                case EObjectTypes.V_IMAGEOP:
                case EObjectTypes.V_CODE:
                case EObjectTypes.V_CAL:
                case EObjectTypes.V_ARCFINDER:
                case EObjectTypes.V_CORNERFINDER:
                    fileName = newObject.GetModelFileName();
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }
                    Vision.RemoveModelFileToDelete(fileName);
                    break;

                case EObjectTypes.V_CORR:
                case EObjectTypes.V_BLOB:
                case EObjectTypes.V_POLAR:
                case EObjectTypes.V_LINE:
                case EObjectTypes.V_POINT:
                case EObjectTypes.V_FRAME:
                case EObjectTypes.V_OCR:
                case EObjectTypes.V_GEO:
                case EObjectTypes.V_SEQ:
                case EObjectTypes.V_COLORMATCH:
                case EObjectTypes.V_LINEFINDER:
                case EObjectTypes.V_DEFECTFINDER:
                case EObjectTypes.V_LINEINSPECTOR:
                case EObjectTypes.V_ARCINSPECTOR:
                case EObjectTypes.V_BOXFINDER:
                    break;
            }
            if ((!Vision.ServerMode && !Vision.Importing))
            {
                if (((!Vision.OffLineMode && Project.get_Cameras(m_camera).IsRealNetworkCamera)))
                {
                    Project.get_Cameras(m_camera).NetworkCamera.CreateObject(m_name, newObject.Name, objectType);
                    // This switch compares the types themselves, with no offset. For V_BLOB and
                    // V_IMAGEOP, the thresholds are also sent to the network camera.
                    switch (objectType)
                    {
                        case EObjectTypes.V_BLOB:
                        case EObjectTypes.V_IMAGEOP:
                            this.VSet(newObject.Name, EVisionProps.VP_THRESHOLD_LOW, newObject.ThresholdLow);
                            this.VSet(newObject.Name, EVisionProps.VP_THRESHOLD_HIGH, newObject.ThresholdHigh);
                            break;
                    }
                }
                if (Vision.ServerIF != null)
                {
                    Vision.ServerIF.CreateObject(0, Project.ProjectNumber, m_name, newObject.Name, (int) objectType);
                }
                Vision.RCIF.ForceRecompile();
            }
            // Initialize runs after registration. With an RC70 camera, the object also takes the
            // sequence's image buffer.
            newObject.Initialize();
            SSupportVersions versions = CameraSupportedVersions;
            if (versions.RC70)
            {
                newObject.ImageBuffer = m_imageBuffer;
            }
            if (stepNumber > 0)
            {
                this.ChangeStepPosition(newObject.StepNumber, stepNumber);
            }
            // vis.tmp is deleted before it is opened, so the object's Load reads from a file with
            // no stored keys.
            fileName = Project.ProjectDir + @"vis.tmp";
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            common.EnvOpenFile(fileName);
            newObject.Load(common);
            common.EnvCloseFile();
            this.Changed = true;
            return newObject;
        }
        /// <summary>
        /// Deletes and disposes every step, then empties the list. The sequence's own settings stay
        /// as they are.
        /// </summary>
        public void Delete()
        {
            int i;
            IDisposable disposable;

            for (i = 1; i <= this.Objects.Count; i++)
            {
                this[i].Delete();
                disposable = this[i] as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }

            this.Objects.Clear();
        }
        /// <summary>
        /// Removes step stepNumber (1-based; 7506 if there is none) and renumbers the later steps.
        /// An online client then deletes it on the network camera and on the server, stopping at
        /// the first error. References other objects hold to steps are not remapped here.
        /// </summary>
        public int DeleteObject(int stepNumber)
        {
            int errCode;
            int i;
            CVisionObject curObj = null;
            string objName;
            int index;
            IDisposable disposable;
            errCode = 0;
            curObj = this[stepNumber];
            if (curObj == null)
            {
                errCode = 7506;
            }
            else
            {
                index = stepNumber - 1;
                objName = curObj.Name;
                if (Vision.ServerMode)
                {
                    curObj.Shutdown();
                }
                curObj.Delete();
                disposable = this[stepNumber] as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
                m_objects.RemoveAt(index);
                // Renumbers every step so that StepNumber matches its list position again.
                for (i = 1; i <= Objects.Count; i++)
                {
                    this[i].StepNumber = i;
                }
                if (!Vision.OffLineMode && !Vision.ServerMode)
                {
                    if (Project.get_Cameras(m_camera).IsRealNetworkCamera)
                    {
                        errCode = Project.get_Cameras(m_camera).NetworkCamera.DeleteObject(m_name, objName);
                    }
                    if ((errCode == 0) && (Vision.ServerIF != null))
                    {
                        errCode = Vision.ServerIF.DeleteObject(0, m_name, objName);
                    }
                }
                if (!Vision.ServerMode)
                {
                    // Records whether the object was removed while tasks were still running.
                    Vision.DeletedAtRuntime = !Vision.AllTasksStopped;
                    Vision.RCIF.ForceRecompile();
                }
                this.Changed = true;
                return errCode;
            }
            return errCode;
        }
        /// <summary>
        /// Stores gdi for DrawGrid, which draws through m_GDI, and paints the grid unless a model
        /// is being shown. It then paints each step not in NoPaint. runtimeOnly keeps only steps in
        /// Run mode, and Vision.ShowOnlyCurrentObject keeps only the step numbered like
        /// CurrentObject.
        /// </summary>
        public void Draw(CVisGDI gdi, [MarshalAs(UnmanagedType.U1)] bool runtimeOnly)
        {
            CVisionObject obj = null;
            m_GDI = gdi;
            if (m_gridShow && !Vision.ShowingModel)
            {
                DrawGrid();
            }
            for (int i = 1; i <= Objects.Count; i++)
            {
                obj = this[i];
                if (!(obj.Mode == CVisionObject.EMode.NoPaint))
                {
                    if (!runtimeOnly || obj.Mode == CVisionObject.EMode.Run)
                    {
                        if (!Vision.ShowOnlyCurrentObject ||
                            (CurrentObject != null && obj.StepNumber == CurrentObject.StepNumber))
                        {
                            obj.Draw();
                        }
                    }
                }
            }
        }
        public void DrawDesign()
        {
            m_mode = EMode.Design;
            for (int i = 1; i <= Objects.Count; i++)
            {
                this[i].Mode = CVisionObject.EMode.Design;
            }
            // Flags new video so the view redraws with the design overlays.
            Vision.NewVideoReady = true;
        }
        /// <summary>
        /// Draws the sequence box at the top, then each step's own flow-chart element. In Run mode,
        /// one of two images from the GDI's image list marks pass or fail in the box.
        /// </summary>
        public void DrawFlowChart(CVisGDI gdi)
        {
            CGDI.SFlowChartParams flowChartParams = null;
            int width;
            int tOffset;
            int i;
            Color cGray;
            Image myImage = null;
            int seqOffset;
            CVisionObject visObj = null;
            int lOffset;
            string text = null;
            Graphics graphics = null;

            flowChartParams = null;
            text = null;
            visObj = null;
            cGray = new Color();
            myImage = null;
            graphics = gdi.GetGraphics;
            width = gdi.Width;
            if (Mode == EMode.Run)
            {
                if (this.AllPassed)
                {
                    myImage = gdi.GetImageList.Images[22];
                }
                else
                {
                    myImage = gdi.GetImageList.Images[23];
                }
                if (m_propsDisplayed)
                {
                    cGray = Color.DarkMagenta;
                }
                else
                {
                    cGray = Color.Blue;
                }
            }
            else
            {
                if (m_propsDisplayed)
                {
                    cGray = Color.Magenta;
                }
                else
                {
                    cGray = Color.Blue;
                }
            }
            // The box is centred when the view is wider than an element; otherwise its centre sits
            // at half an element plus 4. For example, width 300 with ElementWidth 200 gives a
            // centre of 150 and a left edge of 50.
            flowChartParams = gdi.FlowChartParams;
            if (flowChartParams.ElementWidth < width)
            {
                seqOffset = width / 2;
            }
            else
            {
                seqOffset = flowChartParams.HalfElementWidth + 4;
            }
            lOffset = seqOffset - flowChartParams.HalfElementWidth;
            tOffset = gdi.FlowChartParams.TopMargin;
            gdi.ForeColor = cGray;
            gdi.DrawRoundedRectangle(lOffset, tOffset, (lOffset + flowChartParams.ElementWidth), (tOffset + flowChartParams.SeqElementHeight), 10);
            if (myImage != null)
            {
                graphics.DrawImage(myImage, ((lOffset + 4) - gdi.XOffset), ((tOffset + 4) - gdi.YOffset));
            }
            gdi.ForeColor = Color.Black;
            gdi.FontBold = true;
            text = CCaptions.GetCaption(0x117d);
            width = gdi.TextWidth(text);
            gdi.DrawText((seqOffset - (width / 2)), (tOffset + 5), text);
            gdi.FontBold = false;
            width = gdi.TextWidth(m_name);
            gdi.DrawText((seqOffset - (width / 2)), (tOffset + 20), m_name);
            // A step being dragged is skipped here and drawn last, so it appears above the others.
            for (i = 1; i <= Objects.Count; i++)
            {
                if (!flowChartParams.DragInCycle || (i != flowChartParams.DragStep))
                {
                    visObj = this[i];
                    visObj.DrawFlowChart(gdi);
                }
            }
            if (flowChartParams.DragInCycle)
            {
                visObj = this[flowChartParams.DragStep];
                visObj.DrawFlowChart(gdi);
            }
        }
        /// <summary>
        /// Draws the grid on m_GDI, which Draw sets, only for cameras with RC714 support. It holds
        /// the grid mutex for the whole drawing, uses a pen width of 1, and restores the previous
        /// width afterwards.
        /// </summary>
        public void DrawGrid()
        {
            double legWidth, y1, x2, y2;
            CCalib calib = null;
            bool canDraw;
            float pWidth = m_GDI.PenWidth;
            SSupportVersions versions = CameraSupportedVersions;
            if (versions.RC714)
            {
                LockGrid();
                canDraw = true;
                // Millimetre units need a finished calibration. That also guarantees calib is set
                // for the mm arithmetic below.
                if (m_gridUnits == EGridUnits.MM)
                {
                    if (CalIndex == 0)
                    {
                        canDraw = false;
                    }
                    else
                    {
                        calib = Project.get_Calibs(CalIndex);
                        if ((calib == null) || !calib.CalComplete)
                        {
                            canDraw = false;
                        }
                    }
                }
                if (canDraw)
                {
                    m_GDI.ForeColor = m_gridColor;
                    m_GDI.PenWidth = (float)1.0;
                    switch (m_gridType)
                    {
                        // A cross hair is one vertical line at half the width and one horizontal
                        // line at half the height, for example x = 320 and y = 240 at 640 x 480.
                        case EGridType.CrossHair:
                            legWidth = ((double)VideoWidth) / 2.0;
                            x2 = legWidth;
                            y1 = 0.0;
                            y2 = (double)VideoHeight;
                            m_GDI.DrawLine(legWidth, y1, x2, y2);
                            legWidth = 0.0;
                            x2 = (double)VideoWidth;
                            y1 = ((double)VideoHeight) / 2.0;
                            y2 = y1;
                            m_GDI.DrawLine(legWidth, y1, x2, y2);
                            break;

                        // Rectangle: vertical lines run from x = 0 in steps of the pitch,
                        // converted through XmmPerPixel in mm units. At width 640 with a 100-pixel
                        // pitch, lines fall at 0, 100, up to 600.
                        case EGridType.Rectangle:
                            x2 = 0.0;
                            legWidth = x2;
                            y1 = 0.0;
                            y2 = (double)VideoHeight;
                            // A pitch of 0 skips this direction, which also keeps the loop from
                            // running forever.
                            if (m_gridPitchX > 0.0)
                            {
                                while (legWidth < (double)VideoWidth)
                                {
                                    m_GDI.DrawLine(legWidth, y1, x2, y2);
                                    if (m_gridUnits == EGridUnits.Pixels)
                                    {
                                        legWidth += m_gridPitchX;
                                    }
                                    else
                                    {
                                        legWidth += m_gridPitchX / calib.XmmPerPixel;
                                    }
                                    x2 = legWidth;
                                }
                            }
                            if (m_gridPitchY > 0.0)
                            {
                                // In mm, horizontal lines start at the bottom edge and go up. For
                                // example, height 480, pitch 10 mm and 0.1 mm per pixel give y =
                                // 480, 380, 280, 180 and 80.
                                if (m_gridUnits == EGridUnits.MM)
                                {
                                    y2 = (double)VideoHeight;
                                    y1 = y2;
                                    legWidth = 0.0;
                                    x2 = (double)VideoWidth;
                                    while (y1 >= 0.0)
                                    {
                                        m_GDI.DrawLine(legWidth, y1, x2, y2);
                                        y1 -= m_gridPitchY / calib.YmmPerPixel;
                                        y2 = y1;
                                    }
                                }
                                else
                                {
                                    // In pixels they start at the top: y = 0, 100, up to 400 for a
                                    // 100-pixel pitch at height 480.
                                    y2 = 0.0;
                                    y1 = y2;
                                    legWidth = 0.0;
                                    x2 = (double)VideoWidth;
                                    while (y1 < (double)VideoHeight)
                                    {
                                        m_GDI.DrawLine(legWidth, y1, x2, y2);
                                        y1 += m_gridPitchY;
                                        y2 = y1;
                                    }
                                }
                            }
                            break;
                    }
                    m_GDI.PenWidth = pWidth;
                }
                UnlockGrid();
            }
        }
        /// <summary>
        /// NoPaint makes Draw skip every step until the modes are set again, for example by
        /// DrawDesign.
        /// </summary>
        public void Erase()
        {
            for (int i = 1; i <= Objects.Count; i++)
            {
                this[i].Mode = CVisionObject.EMode.NoPaint;
            }
        }
        /// <summary>
        /// Goes straight to the local camera, so the camera for m_camera must exist.
        /// </summary>
        public int FinishGrab()
        {
            int err = 0;
            CCamera camera = null;

            err = 0;
            camera = Project.get_Cameras(m_camera);
            err = camera.LocalCamera.FinishGrab();
            return err;
        }
        /// <summary>
        /// Returns step stepNumber's element rectangle in view coordinates, using the same layout
        /// as DrawFlowChart. Example: width 300, ElementWidth 200, TopMargin 10, SeqElementHeight
        /// 40, DistBetweenElements 20, ObjElementHeight 50, no scroll, step 3 gives X = 150 - 100 =
        /// 50, Y = 50 + 2 × 70 + 20 = 210, and a size of 200 × 50.
        /// </summary>
        public Rectangle GetFlowChartObjRect(CGDI gdi, int stepNumber)
        {
            CGDI.SFlowChartParams flowChartParams = null;
            int lOffset;
            int tOffset;
            int i;
            int width;
            Rectangle value;

            value = new Rectangle();
            flowChartParams = gdi.FlowChartParams;
            width = gdi.Width;
            if (flowChartParams.ElementWidth < width)
            {
                lOffset = width / 2;
            }
            else
            {
                lOffset = flowChartParams.HalfElementWidth + 4;
            }
            lOffset -= flowChartParams.HalfElementWidth;
            lOffset -= gdi.XOffset;
            tOffset = (flowChartParams.TopMargin + flowChartParams.SeqElementHeight) - gdi.YOffset;
            for (i = 1; i < stepNumber; i++)
            {
                tOffset += flowChartParams.DistBetweenElements + flowChartParams.ObjElementHeight;
            }
            tOffset += flowChartParams.DistBetweenElements;
            value = new Rectangle(lOffset, tOffset, flowChartParams.ElementWidth, flowChartParams.ObjElementHeight);
            return value;
        }
        public Rectangle GetFlowChartObjWarningRect(CGDI gdi, int stepNumber)
        {
            Rectangle value;
            CVisionObject obj = null;

            value = new Rectangle();
            value = this.GetFlowChartObjRect(gdi, stepNumber);
            obj = this[stepNumber];
            // A 16 × 16 box inset 3 pixels from the top-left corner of the step's element.
            value.X += 3;
            value.Y += 3;
            value.Width = 16;
            value.Height = 16;
            return value;
        }
        /// <summary>
        /// Fills props with the sequence's properties for display, sharing m_propData. Save also
        /// calls it with EPropertyMode.All to get the list of what to write. In All mode, items
        /// gated on camera versions are added regardless of the camera.
        /// </summary>
        public void GetGUIProps(CVisProperties props, EPropertyMode mode)
        {
            CMyProperty item = null;
            CCamera camera = null;
            EImageSize maxImageSize;
            string units = null;
            bool bNetworkCamera;
            int defBrightness;
            int defContrast;
            bool bColorCamera;
            string drive = null;
            string dir = null;
            string fileName = null;
            SSupportVersions versions;

            bNetworkCamera = false;
            bColorCamera = false;
            units = CCaptions.GetCaption(4965);
            camera = Project.get_Cameras(m_camera);
            bool cameraFound = (camera != null ? 1 : 0) != 0;
            // Without a camera, the sequence is treated as being on a network camera with a 640 x
            // 480 maximum.
            if (!cameraFound)
            {
                bNetworkCamera = true;
                maxImageSize = EImageSize.Size640x480;
            }
            else
            {
                bNetworkCamera = camera.IsNetworkCamera;
                bColorCamera = camera.CameraDef.IsColor;
                maxImageSize = camera.MaxImageSize;
            }
            props.RemoveAll();
            props.Data = m_propData;
            versions = CameraSupportedVersions;
            props.SupportedVersions = versions;
            props.Create(2350, "AsyncMode", 15200, 4618, m_asyncMode, "", true, true, EPropValueStyle.DropDown);
            item = props.Create(2700, "Calibration", 15011, 4622, m_calIndex, "", null, true, EPropValueStyle.DropDown);
            item.ValueText = Calibration;
            props.Create(2900, "Camera", 15012, 4625, m_camera, "", null, true, EPropValueStyle.DropDown);
            if (camera != null)
            {
                defBrightness = camera.CameraDef.DefaultBrightness;
            }
            else
            {
                defBrightness = 128;
            }
            props.Create(3000, "CameraBrightness", 17622, 4626, m_cameraBrightness, "", defBrightness, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 3, "");
            if (camera != null)
            {
                defContrast = camera.CameraDef.DefaultContrast;
            }
            else
            {
                defContrast = 128;
            }
            props.Create(3100, "CameraContrast", 17623, 4627, m_cameraContrast, "", defContrast, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 3, "");
            props.Create(7450, "ExposureDelay", 17075, 4679, m_exposureDelay, units, 0, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 7, "");
            props.Create(7500, "ExposureTime", 17080, 4680, m_exposureTime, units, 0, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 6, "");
            if ((mode == EPropertyMode.All) || ((camera != null) && camera.SupportedVersions.RC714))
            {
                props.Create(8149, "Grid", "Grid", 17365, 0, EPropRelation.Child, "", "", null, false, EPropValueStyle.ReadOnly);
                props.Create(8150, "Color", "GridColor", 17350, 4698, EPropRelation.Child, m_gridColor, "", null, true, EPropValueStyle.DropDown);
                props.Create(8152, "PitchX", "GridPitchX", 17355, 4699, EPropRelation.Child, m_gridPitchX, "", null, true, EPropValueStyle.Edit, EPropEditStyle.PosFloat, 7, "");
                props.Create(8154, "PitchY", "GridPitchY", 17360, 4700, EPropRelation.Child, m_gridPitchY, "", null, true, EPropValueStyle.Edit, EPropEditStyle.PosFloat, 7, "");
                props.Create(8156, "Show", "GridShow", 17365, 4701, EPropRelation.Child, m_gridShow, "", null, true, EPropValueStyle.DropDown);
                props.Create(8158, "Type", "GridType", 17370, 4702, EPropRelation.Child, m_gridType, "", null, true, EPropValueStyle.DropDown);
                props.Create(8160, "Units", "GridUnits", 17375, 4703, EPropRelation.Child, m_gridUnits, "", null, true, EPropValueStyle.DropDown);
            }
            if ((mode == EPropertyMode.All) || CameraSupportedVersions.RC730)
            {
                props.Create(8170, "HDRMode", 25060, 4704, m_HDRMode, "", false, true, EPropValueStyle.DropDown);
            }
            if ((mode == EPropertyMode.All) || CameraSupportedVersions.RC70)
            {
                props.Create(8250, "ImageBuffer", 14246, 4706, m_imageBuffer, "", 0, true, EPropValueStyle.DropDown);
                if (CameraSupportedVersions.RC70 && bColorCamera)
                {
                    props.Create(8270, "ImageColor", 15416, 4709, m_imageColor, "", EImageColor.All, true, EPropValueStyle.DropDown);
                }
            }
            if (!string.IsNullOrEmpty(m_imageFile) && (m_imageFile != "None"))
            {
                Utils.SplitPath(m_imageFile, ref drive, ref dir, ref fileName);
            }
            else
            {
                fileName = "None";
            }
            item = props.Create(8300, "ImageFile", 17003, 4710, m_imageFile, "", null, true, EPropValueStyle.EllipsesButton);
            item.ValueText = fileName;
            if ((mode == EPropertyMode.All) || CameraSupportedVersions.RC71)
            {
                props.Create(8325, "ImageFileScale", 180, 4711, m_imageFileScale, "", 0.0, true, EPropValueStyle.Edit, EPropEditStyle.PosFloat, 4, "");
            }
            if ((mode == EPropertyMode.All) || CameraSupportedVersions.RC70)
            {
                item = props.Create(8350, "ImageSize", 15622, 4712, m_imageSize, "", null, true, EPropValueStyle.DropDown);
                item.AddChoice("320 x 240", EImageSize.Size320x240);
                item.AddChoice("640 x 480", EImageSize.Size640x480);
                // Each larger size is offered only when the camera's maximum is above the size
                // before it. A 1024 x 768 maximum offers 320 x 240 up to 1024 x 768.
                if (maxImageSize > EImageSize.Size640x480)
                {
                    item.AddChoice("800 x 600", EImageSize.Size800x600);
                }
                if (maxImageSize > EImageSize.Size800x600)
                {
                    item.AddChoice("1024 x 768", EImageSize.Size1024x768);
                }
                if (maxImageSize > EImageSize.Size1024x768)
                {
                    item.AddChoice("1280 x 1024", EImageSize.Size1280x1024);
                }
                if (maxImageSize > EImageSize.Size1280x1024)
                {
                    item.AddChoice("1600 x 1200", EImageSize.Size1600x1200);
                }
                if (maxImageSize > EImageSize.Size1600x1200)
                {
                    item.AddChoice("2048 x 1536", EImageSize.Size2048x1536);
                }
                if (maxImageSize > EImageSize.Size2048x1536)
                {
                    item.AddChoice("2560 x 1920", EImageSize.Size2560x1920);
                }
                if (maxImageSize > EImageSize.Size2560x1920)
                {
                    item.AddChoice("3664 x 2748", EImageSize.Size3664x2748);
                }
                item.ValueText = item.GetChoiceName(m_imageSize);
            }
            props.Create(8400, "ImageSource", 17002, 4713, m_imageSource, "", null, true, EPropValueStyle.DropDown);
            props.Create(8550, "Index", 15624, 4715, SequenceNumber, "", null, false, EPropValueStyle.ReadOnly);
            props.Create(11800, "Name", 15053, 4766, m_name, "", null, true, EPropValueStyle.Edit, EPropEditStyle.AlphaNumeric, 16, "_");
            props.Create(18400, "RuntimeAcquire", 15002, 4815, m_runtimeAcquire, "", null, true, EPropValueStyle.DropDown);
            props.Create(18500, "RuntimeFreeze", 15034, 4816, m_runtimeFreeze, "", null, true, EPropValueStyle.DropDown);
            props.Create(18700, "SaveImage", 17009, 4817, "Click to save", "", null, false, EPropValueStyle.EllipsesButton);
            props.Create(21600, "ShowProcessing", 17620, 4852, m_showProcessing, "", true, true, EPropValueStyle.DropDown);
            if ((mode == EPropertyMode.All) || CameraSupportedVersions.RC71)
            {
                props.Create(22530, "StrobeBlackVideo", 185, 4865, m_strobeBlackVideo, "", true, true, EPropValueStyle.DropDown);
            }
            props.Create(22540, "StrobeDelay", 15405, 4866, m_strobeDelay, units, 0, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 8, "");
            props.Create(22570, "StrobeTime", 15411, 4867, m_strobeTime, units, 0, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 8, "");
            // Trigger debounce appears for cameras that aren't network cameras, and for RC711
            // network cameras on GigE.
            if ((mode == EPropertyMode.All) || !bNetworkCamera ||
                (CameraSupportedVersions.RC711 && (camera != null) && (camera.Interface == ECameraInterfaces.GigE)))
            {
                props.Create(24150, "TriggerDebounce", 190, 4879, m_triggerDebounce, units, 0, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 5, "");
            }
            props.Create(24200, "TriggerMode", 17082, 4880, m_triggerMode, "", ETriggerMode.Leading, true, EPropValueStyle.DropDown);
        }
        /// <summary>
        /// RC70 cameras report AllPassed and others AllFound. UpdateGUIResults fills the same
        /// names.
        /// </summary>
        public void GetGUIResults(CMyProperties results)
        {
            results.RemoveAll();
            SSupportVersions versions = CameraSupportedVersions;
            if (versions.RC70)
            {
                results.Create(650, "AllPassed", 15870, 4602, "");
            }
            else
            {
                results.Create(600, "AllFound", 15003, 0, "");
            }
            results.Create(23500, "Time", 15089, 4875, "ms");
        }
        /// <summary>
        /// Counts the steps before stepNumber whose type matches any of the given types. The
        /// overloads with fewer types pass EObjectTypes.None for the rest.
        /// </summary>
        public int GetPreviousObjectCount(int stepNumber, EObjectTypes objType1, EObjectTypes objType2, EObjectTypes objType3)
        {
            int i;
            int value = 0;
            for (i = 1; i < stepNumber; i++)
            {
                if (((this[i].ObjectType == objType1) || (this[i].ObjectType == objType2)) || (this[i].ObjectType == objType3))
                {
                    value++;
                }
            }
            return value;
        }
        public int GetPreviousObjectCount(int stepNumber, EObjectTypes objType1, EObjectTypes objType2)
        {
            int i;
            int value = 0;
            for (i = 1; i < stepNumber; i++)
            {
                if ((this[i].ObjectType == objType1) || ((this[i].ObjectType == objType2)))
                {
                    value++;
                }
            }
            return value;
        }
        public int GetPreviousObjectCount(int stepNumber, EObjectTypes objType)
        {
            return this.GetPreviousObjectCount(stepNumber, objType, EObjectTypes.None);
        }
        /// <summary>
        /// Returns the 1-based position of value among objects of the given types, in step order,
        /// or 0 for "None" or no match. With steps A (type T), B, C (type T), D, name C gives 2 for
        /// T. The loop covers steps 1 to Count - 1.
        /// </summary>
        public int GetPreviousObjectIndex(string value, EObjectTypes objType1, EObjectTypes objType2, EObjectTypes objType3)
        {
            CVisionObject obj = null;
            int index;
            if (value == "None")
            {
                return 0;
            }
            index = 0;
            for (int i = 1; i < Objects.Count; i++)
            {
                obj = this[i];
                if ((((obj.ObjectType == objType1) || (obj.ObjectType == objType2)) || (obj.ObjectType == objType3)))
                {
                    index++;
                    if (value == obj.Name)
                    {
                        return index;
                    }
                }
            }
            return 0;
        }
        public int GetPreviousObjectIndex(string value, EObjectTypes objType1, EObjectTypes objType2)
        {
            int i;
            CVisionObject obj = null;
            int index;
            if (value == "None")
            {
                return 0;
            }
            index = 0;
            for (i = 1; i < Objects.Count; i++)
            {
                obj = this[i];
                if ((obj.ObjectType == objType1) || (obj.ObjectType == objType2))
                {
                    index++;
                    if (value == obj.Name)
                    {
                        return index;
                    }
                }
            }
            return 0;
        }
        public int GetPreviousObjectIndex(string value, EObjectTypes objType)
        {
            return GetPreviousObjectIndex(value, objType, EObjectTypes.None);
        }
        /// <summary>
        /// The inverse of GetPreviousObjectIndex for a list of numObjType types. Row 0 gives
        /// "None", row n gives the name of the nth matching step, and "" is returned when there are
        /// fewer matches.
        /// </summary>
        public unsafe string GetPreviousObjectName(int row, EObjectTypes* ObjectTypeListUsed, int numObjType)
        {
            int i, j;
            int index;
            bool objFound = false;

            if (row == 0)
            {
                return "None";
            }
            index = 0;
            for (i = 1; i < this.Objects.Count; i++)
            {
                for (j = 0; j < numObjType; j++)
                {
                    objFound = false;
                    if (this[i].ObjectType == ObjectTypeListUsed[j])
                    {
                        objFound = true;
                        break;
                    }
                }
                if (objFound)
                {
                    index++;
                    if (row == index)
                    {
                        return this[i].Name;
                    }
                }
            }
            return "";
        }
        /// <summary>
        /// Same lookup for up to three types, with "None" for row 0 and "" when the row isn't
        /// reached.
        /// </summary>
        public string GetPreviousObjectName(int row, EObjectTypes objType1, EObjectTypes objType2, EObjectTypes objType3)
        {
            int i;
            int index;
            if (row == 0)
            {
                return "None";
            }
            index = 0;
            for (i = 1; i < Objects.Count; i++)
            {
                if ((((this[i].ObjectType == objType1) || (this[i].ObjectType == objType2)) || (this[i].ObjectType == objType3)))
                {
                    index++;
                    if (row == index)
                    {
                        return this[i].Name;
                    }
                }
            }
            return "";
        }
        public string GetPreviousObjectName(int row, EObjectTypes objType1, EObjectTypes objType2)
        {
            int i;
            int index;
            if (row == 0)
            {
                return "None";
            }
            index = 0;
            for (i = 1; i < Objects.Count; i++)
            {
                if ((this[i].ObjectType == objType1) || ((this[i].ObjectType == objType2)))
                {
                    index++;
                    if (row == index)
                    {
                        return this[i].Name;
                    }
                }
            }
            return "";
        }
        public string GetPreviousObjectName(int row, EObjectTypes objType)
        {
            return this.GetPreviousObjectName(row, objType, EObjectTypes.None);
        }
        /// <summary>
        /// Counts drop-down rows for obj: row 0, the special entry, plus each earlier step that is
        /// valid for propCode.
        /// </summary>
        public int GetObjDropDownCount(EVisionProps propCode, CVisionObject obj)
        {
            int i;
            int value = 1;
            for (i = 1; i < obj.StepNumber; i++)
            {
                if (this[i].IsValidForDropDown(propCode, obj))
                {
                    value++;
                }
            }
            return value;
        }
        /// <summary>
        /// Row of value among the valid earlier steps. The three special names are row 0, and
        /// unknown names also give 0.
        /// </summary>
        public int GetObjDropDownIndex(EVisionProps propCode, CVisionObject obj, string value)
        {
            int i;
            int index;
            if (((value == "None") || (value == "Screen")) || (value == "Self"))
            {
                return 0;
            }
            index = 0;
            for (i = 1; i < obj.StepNumber; i++)
            {
                if (this[i].IsValidForDropDown(propCode, obj))
                {
                    index++;
                    if (value == this[i].Name)
                    {
                        return index;
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Row 0 names the special entry by property: arc, line, result and shift objects use
        /// "None", the model object uses "Self", and all others use "Screen".
        /// </summary>
        public string GetObjDropDownName(EVisionProps propCode, CVisionObject obj, int row)
        {
            int i;
            int index;
            if (row == 0)
            {
                switch (propCode)
                {
                    case EVisionProps.VP_ARCOBJECT:
                    case EVisionProps.VP_LINEOBJECT:
                    case EVisionProps.VP_RESULTOBJECT:
                    case EVisionProps.VP_SHIFTOBJECT:
                        return "None";

                    case EVisionProps.VP_MODELOBJECT:
                        return "Self";
                }
                return "Screen";
            }
            index = 0;
            for (i = 1; i < obj.StepNumber; i++)
            {
                if (this[i].IsValidForDropDown(propCode, obj))
                {
                    index++;
                    if (index == row)
                    {
                        return this[i].Name;
                    }
                }
            }
            return "";
        }
        /// <summary>
        /// Joins the result lines: one line for the sequence, then each object's NumOfResultLines.
        /// Two objects with 1 and 3 lines give numOfLines = 5. The sequence's own line ends with a
        /// newline.
        /// </summary>
        public string GetResults(ref int numOfLines)
        {
            int i;
            string[] data = null;
            StringBuilder sb = null;

            data = null;
            sb = new StringBuilder();
            numOfLines = 1;
            for (i = 0; i < m_objects.Count; i++)
            {
                numOfLines += m_objects[i].NumOfResultLines;
            }
            data = new string[numOfLines];
            int index = 0;
            this.WriteResultData(ref index, data);
            for (i = 0; i < m_objects.Count; i++)
            {
                m_objects[i].WriteResultData(ref index, data);
            }
            for (i = 0; i < numOfLines; i++)
            {
                sb.Append(data[i]);
            }
            return sb.ToString();
        }
        public string GetResults()
        {
            string value;
            int numOfLines = 0;
            value = this.GetResults(ref numOfLines);
            return value;
        }
        /// <summary>
        /// Walks back from obj's step to the nearest step that has a search window, obj included.
        /// For example, if obj is at step 4 without one, step 3 has none and step 2 has one, step 2
        /// is returned. Returns null when no step at or before obj has one.
        /// </summary>
        public CVisionObject GetSearchWinObject(CVisionObject obj)
        {
            CVisionObject value;
            int step;
            step = obj.StepNumber;
            for (CVisionObject visObj = obj; ; visObj = this[step])
            {
                if (visObj.HasSearchWindow)
                {
                    value = visObj;
                    break;
                }
                step--;
                if (step < 1)
                {
                    value = null;
                    break;
                }
            }
            return value;
        }
        /// <summary>
        /// Shows a save dialog seeded from the current image file and saves the current image,
        /// without graphics, to the chosen path. That path also becomes m_imageFile. Cancelling
        /// leaves err at 0, so true is returned then as well.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool GUISaveImage()
        {
            CMySaveFileDialog saveFileDialog = null;
            string initDir = null;
            object[] objArray;
            int index;
            string ext;
            string drive = null;
            string filename = null;
            int err = 0;
            FileInfo fileInfo = null;
            ext = null;
            drive = null;
            filename = null;
            saveFileDialog = new CMySaveFileDialog();
            index = 1;
            if ((m_imageFile == "None") || !File.Exists(m_imageFile))
            {
                initDir = Vision.AppDriveAndPath + @"vision\images";
            }
            else
            {
                Utils.SplitPath(m_imageFile, ref drive, ref initDir, ref filename);
                initDir = drive + initDir;
                fileInfo = new FileInfo(m_imageFile);
                if (filename.IndexOf(".") > 0)
                {
                    ext = fileInfo.Extension.Substring(1).ToLower();
                }
            }
            if (!Directory.Exists(initDir))
            {
                initDir = "";
            }
            objArray = new object[] { "Bitmap File (*.bmp)|*.bmp", "Tiff File (*.tif)|*.tif", "JPEG File (*.jpg)|*.jpg", "All Files (*.*)|*.*" };
            saveFileDialog.Filter = string.Format("{0}|{1}|{2}|{3}", objArray);
            // The filter index follows the current file's extension: bmp gives 1, tif 2, jpg 3,
            // and anything else 1.
            if (ext == "bmp")
            {
                index = 1;
            }
            else if (ext == "tif")
            {
                index = 2;
            }
            else if (ext == "jpg")
            {
                index = 3;
            }
            else
            {
                index = 1;
            }
            saveFileDialog.FilterIndex = index;
            saveFileDialog.InitialDirectory = initDir;
            if (!string.IsNullOrEmpty(filename))
            {
                saveFileDialog.FileName = filename;
            }
            saveFileDialog.Title = CCaptions.GetCaption(1879);
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                Utils.SetCursor(Cursors.WaitCursor);
                m_imageFile = saveFileDialog.FileName;
                err = this.SaveImage(m_imageFile, false, false);
                Utils.SetCursor(Cursors.Default);
                this.Changed = true;
            }
            return (err == 0);
        }
        /// <summary>
        /// Shuts down and deletes the current steps, then loads settings and steps from the file at
        /// path. Returns 0 whether or not the file opened.
        /// </summary>
        public int Load(string path)
        {
            int i;
            CWBCommon wb = null;
            int value = 0;
            wb = new CWBCommon();
            for (i = 0; i < m_objects.Count; i++)
            {
                m_objects[i].Shutdown();
            }
            this.Delete();
            if (wb.EnvOpenFile(path))
            {
                this.Load(wb);
                wb.EnvCloseFile();
            }
            return value;
        }
        /// <summary>
        /// Reads settings and steps under "Sequence&lt;n&gt;/", where n is m_sequenceNumber,
        /// falling back to defaults for missing keys. With Vision.Reloading set, existing objects
        /// are reused where the stored type at a step matches; otherwise the list is rebuilt.
        /// Returns true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Load(CWBCommon wb)
        {
            CVisionObject visObj = null;
            string colorName = null;
            int i;
            CCamera camera = null;
            EImageSize imageSize;
            int stepCount;
            EObjectTypes objType;
            IDisposable disposable;

            string mfName = null;

            visObj = null;
            colorName = null;
            // A load gives grabbing a fresh try, as the Camera setter does.
            m_grabDisabled = false;
            m_asyncMode = wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "AsyncMode", true);
            m_calIndex = wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "Calibration", 0);
            m_camera = wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "Camera", 1);
            camera = Project.get_Cameras(m_camera);
            // The camera's defaults become the fallbacks for brightness and contrast. Without a
            // camera, whatever m_defaultBrightness and m_defaultContrast hold is used, which is 0
            // until a camera lookup has set them.
            if ((camera != null) && (camera.CameraDef != null))
            {
                m_defaultBrightness = camera.CameraDef.DefaultBrightness;
                m_defaultContrast = camera.CameraDef.DefaultContrast;
            }
            m_cameraBrightness = wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "CameraBrightness", m_defaultBrightness);
            m_cameraContrast = wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "CameraContrast", m_defaultContrast);
            m_exposureDelay = wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "ExposureDelay", 0);
            m_exposureTime = wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "ExposureTime", 0);
            Color defColor = Color.DarkGray;
            // The colour is stored by name and parsed back, with DarkGray's name as the default.
            wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "GridColor", defColor.Name, ref colorName);
            m_gridColor = Utils.ParseColorName(colorName);
            m_gridPitchX = wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "GridPitchX", 100.0);
            m_gridPitchY = wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "GridPitchY", 100.0);
            m_gridShow = wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "GridShow", false);
            // Stored enums come back as ints. Defaults of 1 mean CrossHair, Pixels, Camera as the
            // source and Stationary acquisition.
            m_gridType = (EGridType) wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "GridType", 1);
            m_gridUnits = (EGridUnits) wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "GridUnits", 1);
            m_HDRMode = wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "HDRMode", false);
            // The stored path is what the user gave. A CV slave in server mode reduces m_imageFile
            // with Utils.ExtractFileName, and a path without a drive is later looked up in the
            // project's images directory by Snapshot and CheckReadyToRun.
            wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "ImageFile", "None", ref m_imageFile);
            m_userImageFile = m_imageFile;
            if ((Vision.ServerMode && Utils.CVSlave))
            {
                m_imageFile = Utils.ExtractFileName(m_imageFile);
            }
            m_imageBuffer = wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "ImageBuffer", 0);
            m_imageColor = (EImageColor) wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "ImageColor", 1);
            m_imageFileScale = wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "ImageFileScale", 0.0);
            if (camera != null)
            {
                imageSize = camera.MaxImageSize;
            }
            else
            {
                imageSize = EImageSize.Size640x480;
            }
            m_imageSize = (EImageSize) wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "ImageSize", (int) imageSize);
            // A stored size above the camera's maximum is lowered to it, except while importing.
            if ((m_imageSize > imageSize) && !Vision.Importing)
            {
                m_imageSize = imageSize;
            }
            m_imageSource = (EImageSource) wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "ImageSource", 1);
            m_runtimeFreeze = wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "RuntimeFreeze", true);
            m_runtimeAcquire = (ERuntimeAcquire) wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "RuntimeAcquire", 1);
            m_showProcessing = wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "ShowProcessing", true);
            m_strobeBlackVideo = wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "StrobeBlackVideo", true);
            m_strobeDelay = wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "StrobeDelay", 0);
            m_strobeTime = wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "StrobeTime", 0);
            m_triggerDebounce = wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "TriggerDebounce", 0);
            m_triggerMode = (ETriggerMode) wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "TriggerMode", 1);
            m_videoWidth = wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "VideoWidth", 640);
            m_videoHeight = wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "VideoHeight", 480);
            // The width and height pass through GetImageSizeResolution with the loaded size, and a
            // client then sets that resolution on the local or network camera.
            Vision.GetImageSizeResolution(m_imageSize, ref m_videoWidth, ref m_videoHeight);
            if ((camera != null) && !Vision.ServerMode)
            {
                if (camera.IsRealNetworkCamera)
                {
                    camera.NetworkCamera.SetResolution(m_videoWidth, m_videoHeight);
                }
                else
                {
                    camera.LocalCamera.SetResolution(m_videoWidth, m_videoHeight);
                }
            }
            stepCount = wb.EnvGetValue("Sequence" + m_sequenceNumber + "/" + "StepCount", 0);
            // When reloading with fewer stored steps, the surplus objects at the end are shut
            // down, disposed and removed.
            if (Vision.Reloading && m_objects.Count != stepCount)
            {
                for (i = m_objects.Count; i > stepCount; i--)
                {
                    m_objects[i - 1].Shutdown();
                    disposable = m_objects[i - 1] as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                    m_objects.RemoveAt(i - 1);
                }
            }
            for (i = 1; i <= stepCount; i++)
            {
                mfName = string.Format("Sequence{0}/Step{1}/", m_sequenceNumber, i);
                visObj = null;
                objType = (EObjectTypes) wb.EnvGetValue(mfName + "ObjectType", 0);
                // An existing object of the same type at this step is loaded in place. One of a
                // different type is discarded and replaced below.
                if (Vision.Reloading && (i <= m_objects.Count))
                {
                    visObj = m_objects[i - 1];
                    if (visObj.ObjectType != objType)
                    {
                        visObj = null;
                    }
                    else
                    {
                        visObj.Load(wb);
                    }
                }
                if (visObj == null)
                {
                    switch ((objType - 1))
                    {
                        case EObjectTypes.None:
                            visObj = new CCorrelation();
                            break;

                        case EObjectTypes.V_CORR:
                            visObj = new CBlob();
                            break;

                        case EObjectTypes.V_BLOB:
                            visObj = new CEdge();
                            break;

                        case EObjectTypes.V_EDGE:
                            visObj = new CPolar();
                            break;

                        case EObjectTypes.V_POLAR:
                            visObj = new CVLine();
                            break;

                        case EObjectTypes.V_LINE:
                            visObj = new CVPoint();
                            break;

                        case EObjectTypes.V_POINT:
                            visObj = new CVFrame();
                            break;

                        case EObjectTypes.V_FRAME:
                            visObj = new CImageOp();
                            break;

                        case EObjectTypes.V_IMAGEOP:
                            visObj = new COcr();
                            break;

                        case EObjectTypes.V_OCR:
                            visObj = new CCodeReader();
                            break;

                        case EObjectTypes.V_CODE:
                            visObj = new CGeometric();
                            break;

                        case EObjectTypes.V_CAL:
                            visObj = new CColorMatch();
                            break;

                        case EObjectTypes.V_COLORMATCH:
                            visObj = new CLineFinder();
                            break;

                        case EObjectTypes.V_LINEFINDER:
                            visObj = new CArcFinder();
                            break;

                        case EObjectTypes.V_ARCFINDER:
                            visObj = new CDefectFinder();
                            break;

                        case EObjectTypes.V_DEFECTFINDER:
                            visObj = new CLineInspector();
                            break;

                        case EObjectTypes.V_LINEINSPECTOR:
                            visObj = new CArcInspector();
                            break;

                        case EObjectTypes.V_ARCINSPECTOR:
                            visObj = new CBoxFinder();
                            break;

                        case EObjectTypes.V_BOXFINDER:
                            visObj = new CCornerFinder();
                            break;

                        case EObjectTypes.V_CORNERFINDER:
                            visObj = new CContour();
                            break;

                        case EObjectTypes.V_CONTOUR:
                            visObj = new CText();
                            break;

                        case EObjectTypes.V_GEO:
                        case EObjectTypes.V_SEQ:
                        // Types without their own case, including the V_GEO and V_SEQ labels,
                        // become CBlob objects.
                        default:
                            visObj = new CBlob();
                            break;
                    }
                    if (visObj != null)
                    {
                        if (Vision.Reloading && (i <= m_objects.Count))
                        {
                            m_objects[i - 1] = visObj;
                        }
                        else
                        {
                            m_objects.Add(visObj);
                        }
                        visObj.Vision = Vision;
                        visObj.StepNumber = i;
                        visObj.Sequence = this;
                        // Only objects created outside a reload are initialized, and always before
                        // they load their keys.
                        if (!Vision.Reloading)
                        {
                            visObj.Initialize();
                        }
                        visObj.Load(wb);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Builds "&lt;prefix&gt;&lt;nn&gt;" using the lowest number not taken by a step named with
        /// that prefix (any case) plus a number. With Blob01, Blob03 and Blob0x present, 1 is taken
        /// and 2 is free, giving "Blob02". Numbers below 10 get a leading 0; 10 and above get none.
        /// </summary>
        public string MakeDefaultObjName(EObjectTypes objType)
        {
            int i;
            string value;
            int index;
            int number;
            int nameNumber;
            string objName;
            int[] nameIndex = null;
            value = null;
            objName = null;
            nameIndex = new int[m_objects.Count];
            switch ((objType - 1))
            {
                case EObjectTypes.None:
                    value = "Corr";
                    break;

                case EObjectTypes.V_CORR:
                    value = "Blob";
                    break;

                case EObjectTypes.V_BLOB:
                    value = "Edge";
                    break;

                case EObjectTypes.V_EDGE:
                    value = "Polar";
                    break;

                case EObjectTypes.V_POLAR:
                    value = "Line";
                    break;

                case EObjectTypes.V_LINE:
                    value = "Point";
                    break;

                case EObjectTypes.V_POINT:
                    value = "Frame";
                    break;

                case EObjectTypes.V_FRAME:
                    value = "ImgOp";
                    break;

                case EObjectTypes.V_IMAGEOP:
                    value = "Ocr";
                    break;

                case EObjectTypes.V_OCR:
                    value = "Code";
                    break;

                case EObjectTypes.V_CODE:
                    value = "Geom";
                    break;

                case EObjectTypes.V_GEO:
                    break;

                case EObjectTypes.V_SEQ:
                    break;

                case EObjectTypes.V_CAL:
                    value = "ColorMatch";
                    break;

                case EObjectTypes.V_COLORMATCH:
                    value = "LineFind";
                    break;

                case EObjectTypes.V_LINEFINDER:
                    value = "ArcFind";
                    break;

                case EObjectTypes.V_ARCFINDER:
                    value = "DefFind";
                    break;

                case EObjectTypes.V_DEFECTFINDER:
                    value = "LineInsp";
                    break;

                case EObjectTypes.V_LINEINSPECTOR:
                    value = "ArcInsp";
                    break;

                case EObjectTypes.V_ARCINSPECTOR:
                    value = "BoxFind";
                    break;

                case EObjectTypes.V_BOXFINDER:
                    value = "CornerFind";
                    break;

                case EObjectTypes.V_CORNERFINDER:
                    value = "Contour";
                    break;

                case EObjectTypes.V_CONTOUR:
                    value = "Text";
                    break;
            }
            index = 0;
            for (i = 0; i < m_objects.Count; i++)
            {
                objName = m_objects[i].Name;
                if (((objName.Length >= value.Length) && (string.Compare(objName.Substring(0, value.Length), value, StringComparison.OrdinalIgnoreCase) == 0)) && int.TryParse(objName.Substring(value.Length), out nameNumber))
                {
                    nameIndex[index] = nameNumber;
                    index++;
                }
            }
            // The scan restarts whenever the candidate is found, so the order of nameIndex doesn't
            // matter.
            number = 1;
            i = 0;
            while (i < index)
            {
                if (number == nameIndex[i])
                {
                    number++;
                    i = 0;
                }
                else
                {
                    i++;
                }
            }
            objName = value;
            if (number < 10)
            {
                objName = objName + "0";
            }
            objName = objName + number;
            return objName;
        }
        /// <summary>
        /// Reads the sequence's line at dataLines[index] and advances index. The fields are
        /// allFound, time and abortStep, then optionally allPassed (true when absent) and the image
        /// size. "1,35,0,1,2" sets AllFound true, Time 35, AbortStep 0, AllPassed true and size
        /// (EImageSize)2. Returns 0 and leaves m_mode at Run.
        /// </summary>
        public int ReadResultData(ref int index, string[] dataLines)
        {
            string[] trans = null;
            EImageSize imageSize;
            bool bAllPassed;
            bool oldSetDataOnly;
            int value = 0;
            trans = dataLines[index++].Split(new char[] { ',' });
            m_allFound = trans[0] != "0";
            m_time = int.Parse(trans[1]);
            m_abortStep = int.Parse(trans[2]);
            if (trans.Length > 3)
            {
                bAllPassed = trans[3] != "0";
            }
            else
            {
                bAllPassed = true;
            }
            m_allPassed = bAllPassed;
            if (trans.Length > 4)
            {
                imageSize = (EImageSize) int.Parse(trans[4]);
                if ((imageSize != m_imageSize) || Vision.UpdateImageSizeDisplay)
                {
                    // The size goes through the ImageSize setter with SetDataOnly forced on, so
                    // nothing is sent back while the resolution and camera still update. The old
                    // flag is restored afterwards.
                    oldSetDataOnly = Vision.SetDataOnly;
                    Vision.SetDataOnly = true;
                    this.ImageSize = imageSize;
                    Vision.SetDataOnly = oldSetDataOnly;
                    Vision.UpdateImageSizeDisplay = false;
                }
            }
            m_mode = EMode.Run;
            return value;
        }
        /// <summary>
        /// Client only: asks each geometric step flagged for it to fetch its edge pixels again,
        /// then clears the sequence's flag.
        /// </summary>
        public void ReloadGeoEdgePixels()
        {
            CVisionObject obj = null;
            if (!Vision.ServerMode)
            {
                using (List<CVisionObject>.Enumerator enumerator = m_objects.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        obj = enumerator.Current;
                        if ((obj.ObjectType == EObjectTypes.V_GEO) && ((CGeometric) obj).NeedReloadEdgePixels)
                        {
                            ((CGeometric)obj).GetEdgePixels();
                        }
                    }
                }
                m_needReloadGeoEdgePixels = false;
            }
        }
        /// <summary>
        /// Restarts the stopwatch from zero.
        /// </summary>
        public void ResetTimer()
        {
            m_timer.Reset();
            m_timer.Start();
         }
        /// <summary>
        /// Restores through the network camera, the server interface, or, in server mode, the
        /// project's image buffer.
        /// </summary>
        public int RestoreSnapshot()
        {
            int err;
            CCamera camera = null;

            err = 0;
            camera = Project.get_Cameras(m_camera);
            if (camera.IsRealNetworkCamera)
            {
                err = camera.NetworkCamera.RestoreSnapshot(Name);
            }
            else if (!Vision.ServerMode)
            {
                err = Vision.ServerIF.RestoreSnapshot(Name);
            }
            else
            {
                err = Project.RestoreSnapshot(camera, m_imageBuffer);
            }
            return err;
        }
        public int Run()
        {
            return Vision.RunSequence(this);
        }
        /// <summary>
        /// Runs enabled image-operation steps from firstStep up to uptoStep - 1, so (1, 4) runs
        /// steps 1, 2 and 3. With ifNotRunMode set, steps already in Run mode are skipped. Stops
        /// at, and returns, the first non-zero result.
        /// </summary>
        public int RunImageOps(int firstStep, int uptoStep, [MarshalAs(UnmanagedType.U1)] bool ifNotRunMode)
        {
            int result = 0;
            CVisionObject visObj = null;
            int i;

            for (i = firstStep; i < uptoStep; i++)
            {
                visObj = this[i];
                if (visObj.ObjectType == EObjectTypes.V_IMAGEOP && visObj.Enabled)
                {
                    if (!ifNotRunMode || visObj.Mode != CVisionObject.EMode.Run)
                    {
                        result = visObj.Run(false, true);
                        if (result != 0)
                        {
                            break;
                        }
                    }
                }
            }
            return result;
        }
        public int RunImageOps(int firstStep, int uptoStep)
        {
            int value;

            value = this.RunImageOps(firstStep, uptoStep, false);
            return value;
        }
        /// <summary>
        /// Saves the current image to path as .jpg, .bmp or .tif in any letter case; any other
        /// extension, or none, returns 2522. A real network camera saves remotely and the file is
        /// then downloaded. Other cameras save through the project in server mode or through the
        /// server interface. Returns 7529 without a camera.
        /// </summary>
        public int SaveImage(string path, [MarshalAs(UnmanagedType.U1)] bool withGraphics, [MarshalAs(UnmanagedType.U1)] bool runtime)
        {
            int errCode;
            CCamera camera = null;
            int pointLoc;
            string extStr = null;
            bool foundFormat;
            bool bUSB;
            Bitmap drawSrc,
            drawDst;

            string remotePath = null;

            Graphics graphics,
            oldGraphics;

            ImageFormat rawFormat = null;
            FileInfo info = null;
            double oldXScale, oldYScale;
            int index;
            int i;

            string drive = null;
            string filename = null;
            string dir = null;

            remotePath = null;
            drawDst = null;
            drawSrc = null;
            rawFormat = null;
            oldGraphics = null;
            graphics = null;
            string[] trans = null;
            errCode = 0;
            foundFormat = false;
            bUSB = false;
            camera = Project.get_Cameras(m_camera);
            if (camera == null)
            {
                return 7529;
            }
            pointLoc = path.LastIndexOf(".");
            if (pointLoc < 0)
            {
                return 2522;
            }
            extStr = path.Substring(pointLoc);
            if (string.Compare(extStr, ".jpg", true) == 0)
            {
                foundFormat = true;
            }
            else if (string.Compare(extStr, ".bmp", true) == 0)
            {
                foundFormat = true;
            }
            else if (string.Compare(extStr, ".tif", true) == 0)
            {
                foundFormat = true;
            }
            else
            {
                foundFormat = false;
            }
            if (!foundFormat)
            {
                return 2522;
            }
            // The "CVUSB:" prefix is matched ignoring case here.
            bUSB = path.ToUpper().StartsWith("CVUSB:");
            if (camera.IsRealNetworkCamera)
            {
                // A network camera must be connected; if connecting here fails, 7519 is returned.
                if (!camera.NetworkCamera.Connected && !camera.NetworkCamera.Connect(true, false))
                {
                    return 7519;
                }
                // USB paths are handed to the camera as they are, with no download afterwards.
                if (bUSB)
                {
                    errCode = camera.NetworkCamera.SaveImage(m_name, path, withGraphics);
                }
                else
                {
                    Utils.SplitPath(path, ref drive, ref dir, ref filename);
                    // At runtime on firmware at or above the compared version, the camera saves to
                    // a temp file. Otherwise it saves into the project's images directory, using a
                    // fixed file name at runtime and the given file name otherwise.
                    if ((runtime && (Utils.CompareVersions(camera.NetworkCamera.FirmwareVersion, "2.1.0.5") >= 0)))
                    {
                        if (errCode == 0)
                        {
                            remotePath = string.Format("/tmp/vsaveimage{0}{1}", camera.NetworkCamera.ProjectNumber, extStr);
                            errCode = camera.NetworkCamera.SaveImage(m_name, remotePath, withGraphics);
                        }
                    }
                    else
                    {
                        if (runtime)
                        {
                            filename = string.Format("tvsaveimage{0}", extStr);
                        }
                        remotePath = string.Format("/opt/VG/Projects/Project{0}/images/{1}", camera.NetworkCamera.ProjectNumber, filename);
                        if (errCode == 0)
                        {
                            errCode = camera.NetworkCamera.SaveImage(m_name, filename, withGraphics);
                        }
                    }
                    // The remote file is then copied to path, provided its local directory exists;
                    // otherwise 7717 is returned.
                    if (errCode == 0)
                    {
                        if (Directory.Exists(drive + dir))
                        {
                            errCode = camera.NetworkCamera.GetFile(remotePath, path);
                        }
                        else
                        {
                            errCode = 7717;
                        }
                    }
                }
            }
            else
            {
                // On a CV slave a USB path gets the USB drive's letter; if no drive is found, 7211
                // is returned.
                if ((bUSB && Utils.CVSlave))
                {
                    drive = Utils.GetUSBDrive();
                    if (drive == null)
                    {
                        return 7211;
                    }
                    path = path.Replace("CVUSB:", drive);
                }
                info = new FileInfo(path);
                if (!Directory.Exists(info.DirectoryName))
                {
                    return 7717;
                }
                if (Vision.ServerMode)
                {
                    errCode = Project.SaveImage(camera, m_imageBuffer, path, withGraphics);
                }
                else
                {
                    errCode = Vision.ServerIF.SaveImage(0, m_name, path, withGraphics);
                }
                // Clients and CV slaves burn in graphics. The saved file is reopened, overlays are
                // drawn at scale 1 onto a copy, and the copy is saved over the file.
                if (!Vision.ServerMode || Utils.CVSlave)
                {
                    if ((errCode == 0) && withGraphics)
                    {
                        if (m_GDI == null)
                        {
                            m_GDI = new CVisGDI();
                        }
                        drawSrc = new Bitmap(path);
                        drawDst = new Bitmap(drawSrc);
                        rawFormat = drawSrc.RawFormat;
                        oldGraphics = m_GDI.GetGraphics;
                        oldXScale = m_GDI.XScale;
                        oldYScale = m_GDI.YScale;
                        graphics = Graphics.FromImage(drawDst);
                        trans = null;
                        m_GDI.SetGraphics(graphics);
                        m_GDI.XScale = 1.0;
                        m_GDI.YScale = 1.0;
                        // A client first fetches the latest results from the server, so the
                        // overlays show them.
                        if (!Utils.CVSlave)
                        {
                            errCode = Vision.ServerIF.GetSequenceResults(Project.ProjectNumber, Name, ref trans);
                            index = 0;
                            ReadResultData(ref index, trans);
                            for (i = 1; i <= this.Objects.Count; i++)
                            {
                                errCode = this[i].ReadResultData(ref index, trans);
                            }
                        }
                        // runtimeOnly = true limits the overlays to steps in Run mode.
                        Draw(m_GDI, true);
                        m_GDI.SetGraphics(oldGraphics);
                        m_GDI.XScale = oldXScale;
                        m_GDI.YScale = oldYScale;
                        // The source bitmap keeps its file open, so it is disposed before the copy
                        // is saved to the same path.
                        drawSrc.Dispose();
                        drawDst.Save(path, rawFormat);
                        drawDst.Dispose();
                    }
                }
            }
            return errCode;
        }
        /// <summary>
        /// Copies the settings and steps of source into this sequence: source is written to a
        /// temporary settings file and read back under its own sequence number. The name and
        /// number of this sequence stay.
        /// </summary>
        public void Copy(CVisionSequence source)
        {
            // The own sequence number is kept so the finally block can restore it even if saving
            // or loading throws.
            string tempFile = Path.GetTempFileName();
            CWBCommon wb = new CWBCommon();
            int sequenceNumber = m_sequenceNumber;

            // Removes the empty file GetTempFileName created; only its unique name is used.
            File.Delete(tempFile);
            try
            {
                if (wb.EnvOpenFile(tempFile))
                {
                    source.Save(wb);
                    wb.EnvFlushFile();
                    // Load reads keys under the sequence number, so it borrows the source's number
                    // to find what Save wrote.
                    m_sequenceNumber = source.SequenceNumber;
                    this.Load(wb);
                    wb.EnvCloseFile();
                }
            }
            finally
            {
                m_sequenceNumber = sequenceNumber;
                File.Delete(tempFile);
            }
            this.Changed = true;
        }
        /// <summary>
        /// Lets the user pick the image file of the sequence (bmp, tif or jpg) and sets it.
        /// Returns true when a file was set.
        /// </summary>
        public bool GUIImageFile()
        {
            CMyOpenFileDialog openFileDialog = new CMyOpenFileDialog();
            string initDir = null;
            string drive = null;
            string filename = null;

            if ((m_userImageFile == "None") || string.IsNullOrEmpty(m_userImageFile) || !File.Exists(m_userImageFile))
            {
                initDir = Vision.AppDriveAndPath + @"vision\images";
            }
            else
            {
                Utils.SplitPath(m_userImageFile, ref drive, ref initDir, ref filename);
                initDir = drive + initDir;
            }
            if (!Directory.Exists(initDir))
            {
                initDir = "";
            }
            openFileDialog.InitialDirectory = initDir;
            openFileDialog.Filter = "Image Files (*.bmp;*.tif;*.jpg)|*.bmp;*.tif;*.jpg|Bitmap File (*.bmp)|*.bmp|Tiff File (*.tif)|*.tif|JPEG File (*.jpg)|*.jpg|All Files (*.*)|*.*";
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            // SetImageFile forces an upload and a VSet. On failure the image source is left as it
            // was.
            if (SetImageFile(openFileDialog.FileName) != 0)
            {
                return false;
            }
            // Choosing a file makes the file the image source.
            if (m_imageSource != EImageSource.File)
            {
                ImageSource = EImageSource.File;
            }
            return true;
        }
        /// <summary>
        /// Writes the sequence under "Sequence&lt;n&gt;/": every persistent property the sequence
        /// shows, under its file name, then the keys Load reads that are not properties, then the
        /// steps ("Sequence&lt;n&gt;/Step&lt;m&gt;/ObjectType" and each step's own keys).
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Save(CWBCommon wb)
        {
            string prefix = "Sequence" + m_sequenceNumber + "/";
            CVisProperties saveProps = new CVisProperties();
            int i;

            // All mode also includes properties hidden for this camera's versions, so those are
            // written as well.
            GetGUIProps(saveProps, EPropertyMode.All);
            SavePersistentProps(wb, prefix, saveProps);
            wb.EnvSetValue(prefix + "Name", m_name);
            wb.EnvSetValue(prefix + "AsyncMode", m_asyncMode);
            wb.EnvSetValue(prefix + "Calibration", m_calIndex);
            wb.EnvSetValue(prefix + "Camera", m_camera);
            // ImageFile is written from m_userImageFile, the path as given, which Load reads back.
            wb.EnvSetValue(prefix + "ImageFile", m_userImageFile);
            wb.EnvSetValue(prefix + "ImageSource", (int)m_imageSource);
            wb.EnvSetValue(prefix + "ImageSize", (int)m_imageSize);
            wb.EnvSetValue(prefix + "VideoWidth", m_videoWidth);
            wb.EnvSetValue(prefix + "VideoHeight", m_videoHeight);
            wb.EnvSetValue(prefix + "StepCount", m_objects.Count);
            for (i = 1; i <= m_objects.Count; i++)
            {
                wb.EnvSetValue(string.Format("Sequence{0}/Step{1}/ObjectType", m_sequenceNumber, i), (int)this[i].ObjectType);
                this[i].Save(wb);
            }
            return true;
        }
        /// <summary>
        /// Writes each persistent property of props under prefix plus its file name: strings,
        /// booleans, numbers, enums (as ints) and colours (by name). Other types are not written.
        /// </summary>
        internal static void SavePersistentProps(CWBCommon wb, string prefix, CMyProperties props)
        {
            object value;
            System.Type propertyType;

            for (int i = 0; i < props.Count; i++)
            {
                // Only persistent properties with a value are written. Enums go as ints and
                // colours by name, the forms Load reads back.
                if (!props[i].Persistent || props[i].PropValue == null)
                    continue;
                value = props[i].PropValue;
                propertyType = value.GetType();
                if (propertyType == typeof(string))
                    wb.EnvSetValue(prefix + props[i].PropNameInFile, (string)value);
                else if (propertyType == typeof(bool))
                    wb.EnvSetValue(prefix + props[i].PropNameInFile, (bool)value);
                else if (propertyType == typeof(int))
                    wb.EnvSetValue(prefix + props[i].PropNameInFile, (int)value);
                else if (propertyType == typeof(double))
                    wb.EnvSetValue(prefix + props[i].PropNameInFile, (double)value);
                else if (propertyType.IsEnum)
                    wb.EnvSetValue(prefix + props[i].PropNameInFile, Convert.ToInt32(value));
                else if (propertyType == typeof(Color))
                    wb.EnvSetValue(prefix + props[i].PropNameInFile, ((Color)value).Name);
            }
        }
        /// <summary>
        /// Sets both paths to path, then forces an upload to a network camera and a VSet. Changed
        /// is set only on success, but the paths stay set either way.
        /// </summary>
        public int SetImageFile(string path)
        {
            int errCode = 0;
            m_imageFile = path;
            m_userImageFile = path;
            errCode = UpdateImageFile(true, false);
            if (errCode == 0)
            {
                this.Changed = true;
            }
            return errCode;
        }
        /// <summary>
        /// Takes "&lt;user path&gt;,&lt;load path&gt;", the form the ImageFile setter sends with
        /// VP_IMAGEFILEPARAMS. Anything other than exactly two comma-separated parts, a path with a
        /// comma included, raises 7509 and changes nothing.
        /// </summary>
        public void SetImageFileParams(string data)
        {
            string[] trans = null;
            int errCode = 0;
            trans = data.Split(new char[] { ',' });
            if (trans.Length != 2) 
            { 
                errCode = 7509; 
            }
            if (errCode == 0)
            {
                m_userImageFile = trans[0];
                m_imageFile = trans[1];
            }
            else
            {
                Vision.RaiseError(errCode);
            }
        }
        /// <summary>
        /// Sets every step to mode, for example NoPaint to hide them or Run after a run.
        /// </summary>
        public void SetObjectMode(CVisionObject.EMode mode)
        {
            for (int i = 1; i <= Objects.Count; i++)
            {
                this[i].Mode = mode;
            }
        }
        /// <summary>
        /// Shuts down each step without removing it from the list.
        /// </summary>
        public void Shutdown()
        {
            for (int i = 0; i < m_objects.Count; i++)
            {
                m_objects[i].Shutdown();
            }
        }
        /// <summary>
        /// Gets a fresh image for the sequence. After a failed camera grab, when not running as a
        /// CV slave, later calls return 0 without grabbing while the source is Camera, until a
        /// File-source snapshot, the Camera setter or Load clears m_grabDisabled.
        /// </summary>
        public int Snapshot([MarshalAs(UnmanagedType.U1)] bool saveImage)
        {
            int errCode;
            CCamera camera = null;
            CCalib calib = null;
            string path = null;
            string filename = null;
            string drive = null;
            string dir = null;

            errCode = 0;
            if (m_grabDisabled && (m_imageSource == EImageSource.Camera))
            {
                errCode = 0;
            }
            else
            {
                Vision.ShowGrayscale = false;
                camera = Project.get_Cameras(m_camera);
                if (camera == null)
                {
                    errCode = 7529;
                }
                else
                {
                    // Server mode does the work itself. A calibration is used only when it belongs
                    // to this camera.
                    if (Vision.ServerMode)
                    {

                        if (CalIndex > 0)
                        {
                            calib = Project.get_Calibs(CalIndex);
                        }
                        else
                        {
                            calib = null;
                        }
                        if ((calib != null) && (calib.Camera != m_camera))
                        {
                            calib = null;
                        }
                        // A file source is loaded into the image buffer at the sequence's image
                        // size, with its path resolved as in CheckReadyToRun.
                        if (m_imageSource == EImageSource.File)
                        {
                            camera.ImageSize = m_imageSize;
                            if (Utils.CVSlave)
                            {
                                if (m_imageFile.StartsWith(@"c:\tmp", StringComparison.OrdinalIgnoreCase))
                                {
                                    path = m_imageFile;
                                }
                                else
                                {
                                    Utils.SplitPath(m_imageFile, ref drive, ref dir, ref filename);
                                    if (string.IsNullOrEmpty(drive))
                                    {
                                        path = string.Format("{0}\\opt\\VG\\Projects\\Project{1}\\images\\{2}", Vision.AppDrive, Project.ProjectNumber, filename);
                                    }
                                    else
                                    {
                                        path = m_imageFile;
                                    }
                                }
                            }
                            else
                            {
                                path = m_imageFile;
                            }
                            errCode = Project.LoadImage(camera, m_imageBuffer, path, m_imageColor, m_imageFileScale, calib, saveImage);
                        }
                        else
                        {
                            // A camera source grabs with parameters refreshed from the current
                            // settings.
                            errCode = UpdateGrabParams();
                            if (errCode == 0)
                            {
                                errCode = Project.Snapshot(camera, m_imageBuffer, m_imageColor, calib, m_grabParams, saveImage);
                            }
                        }
                    }
                    else if (camera.IsRealNetworkCamera)
                    {
                        // Off-line, a network camera snapshot reports success without doing
                        // anything.
                        if (Vision.OffLineMode)
                        {
                            errCode = 0;
                        }
                        else
                        {
                            errCode = camera.NetworkCamera.Snapshot(m_name);
                        }
                    }
                    else
                    {
                        errCode = Vision.ServerIF.Snapshot(Project.ProjectNumber, m_name);
                    }
                    if (!Utils.CVSlave && (errCode != 0) && (m_imageSource == EImageSource.Camera))
                    {
                        m_grabDisabled = true;
                    }
                    else
                    {
                        m_grabDisabled = false;
                    }
                }
            }
            return errCode;
        }
        public int Snapshot()
        {
            int value;

            value = this.Snapshot(false);
            return value;
        }
        /// <summary>
        /// Server-side exposure with refreshed grab parameters. The calibration is used only when
        /// it belongs to this camera.
        /// </summary>
        public int SnapshotExposure()
        {
            CCalib calib;
            int err;
            CCamera camera = null;

            calib = null;
            err = 0;
            Vision.ShowGrayscale = false;
            camera = Project.get_Cameras(m_camera);
            if (camera == null)
            {
                err = 7529;
            }
            else
            {
                err = UpdateGrabParams();
                if (err == 0)
                {
                    if (CalIndex > 0)
                    {
                        calib = Project.get_Calibs(CalIndex);
                    }
                    else
                    {
                        calib = null;
                    }
                    if ((calib != null) && (calib.Camera != m_camera))
                    {
                        calib = null;
                    }
                    err = Project.SnapshotExposure(camera, m_imageBuffer, m_imageColor, calib, m_grabParams);
                }
            }
            return err;
        }
        /// <summary>
        /// Returns 7529 without a camera; otherwise returns the project's result for this camera
        /// and buffer.
        /// </summary>
        public int SnapshotFinish()
        {
            CCamera camera = null;
            int err;
            int value = 0;

            camera = Project.get_Cameras(m_camera);
            if (camera == null)
            {
                err = 7529;
            }
            else
            {
                value = Project.SnapshotFinish(camera, m_imageBuffer);
                err = value;
            }
            return err;
        }
        /// <summary>
        /// Keeps a remapped reference only if it doesn't point after stepNum: TranStep(3, 2) = 2,
        /// TranStep(3, 5) = 0, and 0 stays 0.
        /// </summary>
        public int TranStep(int stepNum, int tranStepNum)
        {
            int value;
            if (stepNum >= tranStepNum)
            {
                value = tranStepNum;
            }
            else
            {
                value = 0;
            }
            return value;
        }
        /// <summary>
        /// Each step refreshes its results, in step order.
        /// </summary>
        public void UpdateAllObjResults()
        {
            for (int i = 0; i < m_objects.Count; i++)
            {
                m_objects[i].UpdateResults();
            }
        }
        /// <summary>
        /// Needs a calibration with a frame. For stationary or strobed acquisition, or when
        /// anyAcquireType is set, it converts the robot position to calibration world, defines the
        /// camera-link frame and stores it as the robot's shared frame. Other acquisition modes
        /// copy the shared frame in instead, reusing the last one defined.
        /// </summary>
        public void UpdateFrame(double x, double y, double z, double u, double j4, double j6, [MarshalAs(UnmanagedType.U1)] bool anyAcquireType)
        {
            CCalib calib = null;
            if (m_calIndex != 0)
            {
                calib = Project.get_Calibs(m_calIndex);
                if ((calib != null) && calib.HasFrame)
                {
                    if (anyAcquireType ||
                        ((m_runtimeAcquire == ERuntimeAcquire.Stationary) || (m_runtimeAcquire == ERuntimeAcquire.Strobed)))
                    {
                        calib.RobotWorldToCalWorld(ref x,ref y,ref u);
                        m_cameraLinkFrame.DefineFrame(calib.CameraOrientation, x, y, z, u, j4, j6);
                        Vision.get_CameraLinkFrames(calib.RobotNumber).Copy( m_cameraLinkFrame);
                    }
                    else
                    {
                        m_cameraLinkFrame.Copy(Vision.get_CameraLinkFrames(calib.RobotNumber));
                    }
                }
            }
        }
        /// <summary>
        /// Clears the values, then fills AllPassed or AllFound, matching GetGUIResults, and the
        /// time.
        /// </summary>
        public void UpdateGUIResults(CMyProperties results)
        {
            results.ClearValues();
            SSupportVersions versions = CameraSupportedVersions;
            if (versions.RC70)
            {
                results["AllPassed"].ValueText = CVision.GetBooleanName(m_allPassed);
            }
            else
            {
                results["AllFound"].ValueText = CVision.GetBooleanName(m_allFound);
            }
            results["Time"].ValueText = m_time.ToString();
        }
        public void UpdateRunable()
        {
            int i;

            for (i = 0; i < m_objects.Count; i++)
            {
                bool runVal = m_objects[i].RunableValue;
            }
        }
        /// <summary>
        /// Gets the image file to the camera side. For a real network camera, the file goes by name
        /// to the project's images directory, uploaded when forceUpdate is set or the file is
        /// missing there. Then, unless noVSet is set, the vision system gets the name (network) or
        /// the full path. Off-line does nothing. Returns the upload code.
        /// </summary>
        public int UpdateImageFile([MarshalAs(UnmanagedType.U1)] bool forceUpdate, [MarshalAs(UnmanagedType.U1)] bool noVSet)
        {
            CCamera camera;
            int errorCode;
            string dir, fileName;
            CNetworkCamera netCamera;
            int result;
            Cursor cusOld;
            string rDrive = null;
            string path = null;

            camera = null;
            netCamera = null;
            fileName = null;
            dir = null;
            rDrive = null;
            path = null;
            errorCode = 0;
            if (Vision.OffLineMode)
            {
                result = 0;
            }
            else
            {
                cusOld = Cursor.Current;
                camera = Project.get_Cameras(m_camera);
                if ((camera != null) && camera.IsRealNetworkCamera)
                {
                    netCamera = camera.NetworkCamera;
                    Utils.SetCursor(Cursors.WaitCursor);
                    Utils.SplitPath(m_imageFile, ref rDrive, ref dir, ref fileName);
                    path = string.Format("/opt/VG/Projects/Project{0}/images/{1}", camera.NetworkCamera.ProjectNumber, fileName);
                    if (forceUpdate || !netCamera.FileExists(path))
                    {
                        // Nothing is uploaded for "None" or for a local file that doesn't exist.
                        if ((errorCode == 0) && ((m_imageFile != "None") && File.Exists(m_imageFile)))
                        {
                            errorCode = netCamera.PutFile(m_imageFile, path, true);
                        }
                    }
                }
                else
                {
                    fileName = m_imageFile;
                }
                // The VSet also requires the local file to exist, and its own error code isn't
                // returned.
                if (((errorCode == 0) && !noVSet) && File.Exists(m_imageFile))
                {
                    this.VSet(EVisionProps.VP_IMAGEFILE, fileName);
                }
                Utils.SetCursor(cusOld);
                result = errorCode;
            }
            return result;
        }
        /// <summary>
        /// Every VGet and VSet overload addresses the vision system by this sequence's camera,
        /// project number and name. Numbers and booleans travel as strings.
        /// </summary>
        public int VGet(string objName, EVisionProps propCode, ref string value)
        {
            int errCode;
            errCode = Vision.VGet(Camera, Project.ProjectNumber, 0, m_name, objName, propCode, ref value);
            return errCode;
        }
        /// <summary>
        /// value changes only when the call returns 0. A reply that isn't an integer makes
        /// int.Parse throw.
        /// </summary>
        public int VGet(string objName, EVisionProps propCode, ref int value)
        {
            int errCode;
            string sValue = null;

            errCode = Vision.VGet(Camera, Project.ProjectNumber, 0, m_name, objName, propCode, ref sValue);
            if (errCode == 0)
            {
                value = int.Parse(sValue);
            }
            return errCode;
        }
        public int VGet(string objName, EVisionProps propCode, ref double value)
        {
            int errCode;
            string sValue = null;

            errCode = Vision.VGet(Camera, Project.ProjectNumber, 0, m_name, objName, propCode, ref sValue);
            if (errCode == 0)
            {
                value = double.Parse(sValue);
            }
            return errCode;
        }
        /// <summary>
        /// Any reply other than "0" reads as true.
        /// </summary>
        public int VGet(string objName, EVisionProps propCode, ref bool value)
        {
            int errCode;
            string sValue = null;
            errCode = Vision.VGet(Camera, Project.ProjectNumber, 0, m_name, objName, propCode, ref sValue);
            if (errCode == 0)
            {
                if (sValue != "0")
                {
                    value = true;
                }
                else
                {
                    value = false;
                }
            }
            return errCode;
        }
        public int VGet(EVisionProps propCode, ref int value)
        {
            int errCode;

            errCode = Vision.VGet(Camera, Project.ProjectNumber, 0, m_name, propCode, ref value);
            return errCode;
        }
        public int VSet(string objName, EVisionProps propCode, string value)
        {
            int errCode;

            errCode = Vision.VSet(Camera, Project.ProjectNumber, 0, m_name, objName, propCode, value);
            return errCode;
        }
        public int VSet(string objName, EVisionProps propCode, int value)
        {
            int errCode;
            string sValue;

            sValue = value.ToString();
            errCode = Vision.VSet(Camera, Project.ProjectNumber, 0, m_name, objName, propCode, sValue);
            return errCode;
        }
        /// <summary>
        /// double.ToString uses the current culture's decimal separator.
        /// </summary>
        public int VSet(string objName, EVisionProps propCode, double value)
        {
            int errCode;
            string sValue;

            sValue = value.ToString();
            errCode = Vision.VSet(Camera, Project.ProjectNumber, 0, m_name, objName, propCode, sValue);
            return errCode;
        }
        /// <summary>
        /// Booleans are sent as "1" or "0".
        /// </summary>
        public int VSet(string objName, EVisionProps propCode, [MarshalAs(UnmanagedType.U1)] bool value)
        {
            int errCode;
            string sValue;

            if (value)
            {
                sValue = "1";
            }
            else
            {
                sValue = "0";
            }
            errCode = Vision.VSet(Camera, Project.ProjectNumber, 0, m_name, objName, propCode, sValue);
            return errCode;
        }
        /// <summary>
        /// Sequence-level overloads, used by the setters, with no object name.
        /// </summary>
        public int VSet(EVisionProps propCode, string value)
        {
            int errCode;
            errCode = Vision.VSet(Camera, Project.ProjectNumber, 0, m_name, propCode, value);
            return errCode;
        }
        public int VSet(EVisionProps propCode, int value)
        {
            int errCode;
            string sValue;

            sValue = value.ToString();
            errCode = Vision.VSet(Camera, Project.ProjectNumber, 0, m_name, propCode, sValue);
            return errCode;
        }
        public int VSet(EVisionProps propCode, double value)
        {
            int errCode;
            string sValue;

            sValue = value.ToString();
            errCode = Vision.VSet(Camera, Project.ProjectNumber, 0, m_name, propCode, sValue);
            return errCode;
        }
        public int VSet(EVisionProps propCode, [MarshalAs(UnmanagedType.U1)] bool value)
        {
            int errCode;
            string sValue;

            if (value)
            {
                sValue = "1";
            }
            else
            {
                sValue = "0";
            }
            errCode = Vision.VSet(Camera, Project.ProjectNumber, 0, m_name, propCode, sValue);
            return errCode;
        }
        /// <summary>
        /// Blocks until the grid mutex is free. Each call needs a matching UnlockGrid on the same
        /// thread.
        /// </summary>
        private void LockGrid()
        {
            m_gridLockMutex.WaitOne();
        }
        private unsafe void SaveStatus()
        {
            CCamera camera;
            CImageMivolix* imagePtr;
            string saveImageFile = null;

            saveImageFile = null;
            if (!Utils.CVMode)
            {
            }
            else
            {
                camera = Project.get_Cameras(m_camera);
                saveImageFile = string.Format("{0}\\Project{1}Seq{2}Image.bmp", Vision.AppLogPath, Project.ProjectNumber, SequenceNumber);
                imagePtr = this.Project.GetEILImageBuffer(camera, m_imageBuffer);
                Module1.ImageExport(imagePtr, saveImageFile, 0);
                Vision.SequenceLog.AddEntry(Project.ProjectNumber, SequenceNumber, Name, "Start processing");
            }
        }
        private void UnlockGrid()
        {
            m_gridLockMutex.ReleaseMutex();
        }
        /// <summary>
        /// Copies brightness, contrast, exposure, strobe, resolution and HDR settings into
        /// m_grabParams for the next grab. It first lowers the image size to the camera's maximum
        /// if needed, which requires the camera to exist. Returns 0.
        /// </summary>
        private int UpdateGrabParams()
        {
            int err;
            int value;

            value = 0;
            m_grabParams.Brightness = m_cameraBrightness;
            m_grabParams.Contrast = m_cameraContrast;
            m_grabParams.ExposureTime = m_exposureTime;
            m_grabParams.ExposureDelay = m_exposureDelay;
            m_grabParams.StrobeTime = m_strobeTime;
            m_grabParams.StrobeDelay = m_strobeDelay;
            CheckMaxImageSize(false);
            m_grabParams.VideoWidth = m_videoWidth;
            m_grabParams.VideoHeight = m_videoHeight;
            m_grabParams.HDRMode = m_HDRMode;
            err = value;
            return err;
        }
        /// <summary>
        /// Writes the line ReadResultData reads: "allFound,time,abortStep,allPassed,imageSize",
        /// flags as 1 or 0, plus a newline. Advances index.
        /// </summary>
        private int WriteResultData(ref int index, string[] dataLines)
        {
            object[] objArray;
            int value = 0;
            objArray = new object[] { !m_allFound ? 0 : 1, m_time, m_abortStep, !m_allPassed ? 0 : 1, (int)m_imageSize };
            dataLines[index++] = string.Format("{0},{1},{2},{3},{4}\n", objArray);
            return value;
        }
        /// <summary>
        /// Save stores these values as ints and Load casts them back, so the numbers must stay as
        /// they are.
        /// </summary>
        public enum EGridType
        {
            Rectangle = 2,
            CrossHair = 1
        }
        public enum EGridUnits
        {
            MM = 2,
            Pixels = 1
        }
        /// <summary>
        /// Camera = 1 is Load's default, and the constructor also starts with Camera.
        /// </summary>
        public enum EImageSource
        {
            File = 2,
            Camera = 1
        }
        public enum EMode
        {
            Run = 2,
            Design = 1
        }
        /// <summary>
        /// None = 0 is neither stationary nor strobed, so UpdateFrame copies the shared frame for
        /// it unless anyAcquireType is set.
        /// </summary>
        public enum ERuntimeAcquire
        {
            Strobed = 2,
            None = 0,
            Stationary = 1
        }
    }
}

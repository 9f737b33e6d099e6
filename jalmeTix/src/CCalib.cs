using System;
using System.IO;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using beldaNor;

namespace jalmeTix
{
  /// <summary>
  /// Calibration class that serves as container class for all calibration information
  /// </summary>
  public partial class CCalib
  {
    /// <summary>
    /// Autoref default initial rotation.
    /// </summary>
    public static double AUTOREF_INITROT_ROUGH = 5.0;
    /// <summary>
    /// Autoref default final rotation.
    /// </summary>
    public static double AUTOREF_FINALROT_ROUGH = 15.0;

    /// <summary>
    /// Autoref default initial rotation.
    /// </summary>
    public static double AUTOREF_INITROT_FINE = 5.0;
    /// <summary>
    /// Autoref default final rotation.
    /// </summary>
    public static double AUTOREF_FINALROT_FINE = 180.0;

    /// <summary>
    /// Autoref default tolerance.
    /// </summary>
    public static double AUTOREF_TOLERANCE_DEFAULT = 1.0;

    /// <summary>
    /// Parent vision object reference.
    /// </summary>
    public CVision Vision;

    /// <summary>
    /// Reference to parent vision project object.
    /// </summary>
    public CVisionProject Project;

    /// <summary>
    /// Member that indicates if the calibration has valid data.
    /// </summary>
    public bool Valid;

    /// <summary>
    /// Default motion signal delay.
    /// </summary>
    static int DEFAULT_MOTION_DELAY = 500;
    /// <summary>
    /// Approach point name.
    /// </summary>
    private string  m_approachPoint;
    /// <summary>
    /// Auto camera points flag.
    /// </summary>
    private bool    m_autoCamPoints;
    /// <summary>
    /// Auto reference flag.
    /// </summary>
    private bool    m_autoReference;
    /// <summary>
    /// Final rotation for manual mode.
    /// </summary>
    private double  m_autoRefFinalRotation;
    /// <summary>
    /// Init rotation for manual mode.
    /// </summary>
    private double  m_autoRefInitRotation;
    /// <summary>
    /// Auto reference mode (rough, fine or manual).
    /// </summary>
    private EAutoRefMode m_autoRefMode;
    /// <summary>
    /// Auto reference tolerance.
    /// </summary>
    private double  m_autoRefTolerance;
    /// <summary>
    /// Calibration aborted flag.
    /// </summary>
    private bool    m_calAborted;
    /// <summary>
    /// Calibration complete flag.
    /// </summary>
    private bool    m_calComplete;
    /// <summary>
    /// Height of the image in pixels.
    /// </summary>
    private int     m_calVideoHeight;
    /// <summary>
    /// Width of the image in pixels.
    /// </summary>
    private int     m_calVideoWidth;
    /// <summary>
    /// Calibration index number of this CCalib object.
    /// </summary>
    private int     m_calibNumber;
    /// <summary>
    /// Camera number of the camera of this CCalib object.
    /// </summary>
    private int     m_camera;
    /// <summary>
    /// Camera to link matrix.
    /// </summary>
    private double [,] m_camToCamLink;
    /// <summary>
    /// Camera orientation enumeration.
    /// </summary>
    private ECameraOrientation  m_cameraOrientation;
    /// <summary>
    /// Camera to link angle.
    /// </summary>
    private double  m_camToLinkAngle;
    /// <summary>
    /// Path to camera to world data directory for .csv files containing relationship of [PixelX, PixelY] to [Cam World X, Cam World Y]
    /// </summary>
    private string  m_camWorldDataPath;
    /// <summary>
    /// Boolean that indicates the calibration has changed.
    /// </summary>
    private bool    m_changed;
    /// <summary>
    /// Distortion calibration complete flag.
    /// </summary>
    private bool    m_distCorrectCalComplete;
    /// <summary>
    /// Distortion correction enabled flag.
    /// </summary>
    private bool    m_distCorrectEnabled;
    /// <summary>
    /// Grid pitch for distortion calibration.
    /// </summary>
    private double  m_distCorrectGridPitch;
    /// <summary>
    /// Grid target definition.
    /// </summary>
    private int     m_distCorrectTargetSeqNum;
    /// <summary>
    /// Distortion calibration type.
    /// </summary>
    private EDistCorrectType    m_distCorrectType;
    /// <summary>
    /// Flag that indicates the distortion correction parameters are saved in the project file.
    /// </summary>
    private bool    m_distPropsInVisFile;
    /// <summary>
    /// EC Calibration tools reference object.
    /// </summary>
    private CEcCalib m_ecCalib;
    /// <summary>
    /// EC Common tools reference object.
    /// </summary>
    private CEcCommon m_ecCommon;
    /// <summary>
    /// Lamp output bit number.
    /// </summary>
    private int     m_lamp;
    /// <summary>
    /// Lamp output ON delay.
    /// </summary>
    private int     m_lampDelay;
    /// <summary>
    /// LJM mode number.
    /// </summary>
    private int     m_LJMMode;
    private bool    m_loading;
    /// <summary>
    /// Maximum distance between two points for motion checking.
    /// </summary>
    private double  m_maxMoveDist;
    /// <summary>
    /// Mobile camera arm number.
    /// </summary>
    private int     m_mobileCameraArm;
    ///<summary>
    /// Mobile camera tool number.
    /// </summary>
    private int     m_mobileCameraTool;
    ///<summary>
    /// Motion delay in milliseconds.
    /// </summary>
    private int     m_motionDelay;
    ///<summary>
    /// Name of this object.
    /// </summary>
    private string  m_name;
    /// <summary>
    /// Flag that indicates point file should be saved before loading.
    /// </summary>
    private bool    m_needSaveCalPointsBeforeLoad;
    /// <summary>
    /// Number of calibration points.
    /// </summary>
    private int     m_numOfCalPoints;
    /// <summary>
    /// Calibration points list.
    /// </summary>
    private CRobotPoint [] m_points;
    ///<summary>
    /// Boolean that indicates the points have been taught.
    /// </summary>
    private bool    m_pointsTaught;
    /// <summary>
    /// All editable properties of this calibration.
    /// </summary>
    private System.Collections.Generic.List<CMyPropertyData> m_propData;
    ///<summary>
    /// Reference object type.
    /// </summary>
    private EReferenceType m_refType;
    ///<summary>
    /// Reverses Z axis calibration direction.
    /// </summary>
    private bool    m_reverseCameraZ;
    /// <summary>
    /// Flag that indicates Z camera should NOT be reversed for the mobile camera on arm.
    /// </summary>
    private bool    m_reverseCameraZForceOff;
    /// <summary>
    /// Flag that indicates Z camera should be reversed for the mobile camera on arm.
    /// </summary>
    private bool    m_reverseCameraZForceOn;
    ///<summary>
    /// Robot move acceleration percentage.
    /// </summary>
    private int     m_robotAccel;
    ///<summary>
    /// Robot arm number.
    /// </summary>
    private int     m_robotArm;
    ///<summary>
    /// Z vertical travel limit for moving robot away from camera.
    /// </summary>
    private double  m_robotLimZ;
    ///<summary>
    /// Robot local number.
    /// </summary>
    private int     m_robotLocal;
    ///<summary>
    /// Robot number referenced by this calibration.
    /// </summary>
    private int     m_robotNumber;
    ///<summary>
    /// Robot move speed percentage.
    /// </summary>
    private int     m_robotSpeed;
    ///<summary>
    /// Robot tool number.
    /// </summary>
    private int     m_robotTool;
    ///<summary>
    /// Robot U offset.
    /// </summary>
    private double  m_robotUOffset;
    ///<summary>
    /// Boolean that indicates the calibration is being called from the GUI.
    /// </summary>
    private bool    m_runningFromGUI;
    ///<summary>
    /// Boolean that indicates the robot points file should be saved.
    /// </summary>
    private bool    m_savePoints;
    ///<summary>
    /// Boolean that indicates messages should be shown while auto calibrating.
    /// </summary>
    private bool    m_showConfirmation;
    ///<summary>
    /// Saved copy of the calibration state.
    /// </summary>
    private CCalib  m_stateCopy;
    ///<summary>
    /// Name of the target sequence.
    /// </summary>
    private string  m_targetSeqCal;
    ///<summary>
    /// Sequence number of the target sequence.
    /// </summary>
    private int     m_targetSeqNum;
    ///<summary>
    /// Current step of the teach calibration points procedure.
    /// </summary>
    private ETeachCalPointSteps m_teachPointStepType;
    ///<summary>
    /// Boolean that indicates double reference points should be used.
    /// </summary>
    private bool    m_twoPointRef;

    ///<summary>
    /// The lamp number for the UPWARD mode camera.
    /// </summary>
    private int     m_upLamp;
    ///<summary>
    /// The robot arm number currently loaded.
    /// </summary>
    private int     m_savedArm;
    ///<summary>
    /// The setting of the AUTOLJM before calibration.
    /// </summary>
    private int     m_savedAutoLJM;
    ///<summary>
    /// The robot LOCAL number curently set as current.
    /// </summary>
    private int     m_savedLocal;
    ///<summary>
    /// The robot tool number currently loaded.
    /// </summary>
    private int     m_savedTool;
    ///<summary>
    /// The sequence number for the UPWARD mode camera.
    /// </summary>
    private int     m_upwardSeqNum;
    ///<summary>
    /// Boolean that indicates UOffset2 is to be used.
    /// </summary>
    private bool    m_useRobotUOffset2;
    ///<summary>
    /// X coefficent for calibration to BOC.
    /// </summary>
    private double [,]  m_xCoefs;
    ///<summary>
    /// Y coefficent for calibration to BOC.
    /// </summary>
    private double [,]  m_yCoefs;
    ///<summary>
    /// Average error in the X direction.
    /// </summary>
    private double  m_xAvgError;
    ///<summary>
    /// Maximum error in the X direction.
    /// </summary>
    private double  m_xMaxError;
    ///<summary>
    /// MM to pixel ratio in the X direction.
    /// </summary>
    private double  m_xMMPerPixel;
    ///<summary>
    /// X tilt.
    /// </summary>
    private double  m_xTilt;
    ///<summary>
    /// Average error in the Y direction.
    /// </summary>
    private double  m_yAvgError;
    ///<summary>
    /// Maximum error in the Y direction.
    /// </summary>
    private double  m_yMaxError;
    ///<summary>
    /// MM to pixel ratio in the Y direction.
    /// </summary>
    private double  m_yMMPerPixel;
    ///<summary>
    /// Y tilt.
    /// </summary>
    private double  m_yTilt;

    /// <summary>
    /// All other calibration varibles.
    /// </summary>
    private SDistortion m_distortion;

    #region Constructors, destructors

    /// <summary>
    /// Constructor of the calibration object.
    /// </summary>
    /// <param name="vision">Parent vision object.</param>
    public CCalib(CVision vision)
    {
      Vision            = vision;
      Valid             = false;

      m_approachPoint             = "";
      m_autoCamPoints             = true;
      m_autoReference             = true;
      m_autoRefInitRotation       = AUTOREF_INITROT_ROUGH;
      m_autoRefFinalRotation      = AUTOREF_FINALROT_ROUGH;
      m_autoRefMode               = EAutoRefMode.Rough;
      m_autoRefTolerance          = 1.0;
      m_calAborted                = false;
      m_calComplete               = false;
      m_calVideoHeight            = 0;
      m_calVideoWidth             = 0;
      m_camera                    = 1;
      m_cameraOrientation         = ECameraOrientation.Standalone;
      m_camToCamLink              = new double [3, 3];
      m_camWorldDataPath          = "";
      m_changed                   = false;
      m_distCorrectCalComplete    = false;
      m_distCorrectGridPitch      = 10.0;
      m_distCorrectTargetSeqNum   = 0;
      m_distCorrectType           = EDistCorrectType.TiltLens2;
      m_ecCalib                   = new CEcCalib(this);
      m_ecCommon                  = new CEcCommon(Vision);
      m_lamp                      = -1;
      m_lampDelay                 = 0;
      m_loading                   = false;
      m_mobileCameraArm           = 0;
      m_mobileCameraTool          = 0;
      m_motionDelay               = 500;
      m_name                      = "";
      m_needSaveCalPointsBeforeLoad = false;
      m_numOfCalPoints            = 9;
      // Index 0 is the reference, indices 1 to 9 the 3x3 grid, and index 10 is kept in the binary
      // record.
      m_points                    = new CRobotPoint[11];
      for (int i = 0; i < 11; i++)
      {
        m_points[i] = new CRobotPoint();
      }
      m_pointsTaught              = false;
      m_propData                  = new System.Collections.Generic.List<CMyPropertyData>();
      m_refType                   = EReferenceType.TaughtPoint;
      m_reverseCameraZ            = false;
      m_reverseCameraZForceOff    = false;
      m_reverseCameraZForceOn     = false;
      m_robotAccel                = 10;
      m_robotArm                  = 0;
      m_robotLimZ                 = 0.0;
      m_robotNumber               = 1;
      m_robotLocal                = 0;
      m_robotSpeed                = 10;
      m_robotTool                 = 0;
      m_robotUOffset              = 0.0;
      m_runningFromGUI            = false;
      m_savedArm                  = 0;
      m_savedAutoLJM              = -1;
      m_savedLocal                = 0;
      m_savedTool                 = 0;
      m_savePoints                = false;
      m_showConfirmation          = true;
      m_stateCopy                 = null;
      m_targetSeqNum              = 0;
      m_teachPointStepType        = ETeachCalPointSteps.None;
      m_twoPointRef               = false;
      m_upLamp                    = -1;
      m_upwardSeqNum              = 0;
      m_useRobotUOffset2          = false;
      m_xCoefs                    = new double[12, 12];
      m_yCoefs                    = new double[12, 12];

      // m_robotNumber is 1 at this point, so defaults come from robot 1's entry in the shared
      // table, which RunCalibration and CheckLJMMode overwrite.
      m_LJMMode = CEcCommon.VDefMotionRanges[m_robotNumber].LJMMode;
      m_maxMoveDist = CEcCommon.VDefMotionRanges[m_robotNumber].MaxMoveDist;

      // Registry values are read once per instance, and SaveState snapshots read them again.
      m_reverseCameraZForceOn = Utils.GetMachineRegistryValue("Vision", "ReverseCameraZForceOn", false);
      m_reverseCameraZForceOff = Utils.GetMachineRegistryValue("Vision", "ReverseCameraZForceOff", false);
      m_distPropsInVisFile = Utils.GetMachineRegistryValue("Vision", "DistPropsInVisFile", false);
    }
    #endregion Constructors, destructors

    #region Properties

    /// <summary>
    /// Approach point name.
    /// </summary>
    public string ApproachPoint
    {
      get
      {
        return m_approachPoint;
      }
      set
      {
        m_approachPoint = value;
        Changed = true;
      }
    } 
    /// <summary>
    /// Gets a value indicating if the approach point is enabled.
    /// </summary>
    public bool ApproachPointEnabled
    {
      get
      {
        return (!string.IsNullOrEmpty(m_approachPoint) && (m_approachPoint != "None"));
      }
    }
    /// <summary>
    /// Boolean that indicates that the camera points are auto-calculated.
    /// </summary>
    public bool AutoCamPoints
    {
      get
      {
        return m_autoCamPoints;
      }
      set
      {
        int status = 0;

        // Pattern for the setters below: the controller is told first unless only data is set or
        // in server mode. The field changes only on status 0, otherwise the error is raised.
        if (!(Vision.SetDataOnly || Vision.ServerMode))
        {
          status = VSet(EVisionProps.VP_AUTOCAMPOINTS, value);
        }
        if (status == 0)
        {
          m_autoCamPoints = value;
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }

    /// <summary>
    /// Boolean that indicates  that the reference point is to be auto-taught.
    /// </summary>
    public bool AutoReference
    {
      get
      {
        return m_autoReference;
      }
      set
      {
        int status = 0;

        if (!(Vision.SetDataOnly || Vision.ServerMode))
        {
          status = VSet(EVisionProps.VP_AUTOREFERENCE, value);
        }
        if (status == 0)
        {
          m_autoReference = value;
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }
    /// <summary>
    /// The final rotation angle of the Auto Reference manual mode.
    /// </summary>
    public double AutoRefFinalRotation
    {
      get
      {
        return m_autoRefFinalRotation;
      }
      set
      {
        int status = 0;

        if (!Vision.SetDataOnly)
        {
          // In server mode the range test compares magnitudes, so a negative value passes whenever
          // its absolute value is in range.
          if (!Vision.ServerMode)
          {
            status = VSet(EVisionProps.VP_AUTOREFFINALROT, value);
          }
          else
          {
            //host clients don't have access to controller so we have to range check here
            if ((Math.Abs(value) < Math.Abs(CEcTLSet.ECTLSET_FINALROTATION_MIN)) ||
               (Math.Abs(value) > Math.Abs(CEcTLSet.ECTLSET_FINALROTATION_MAX)))
              status = (int)EErrorCode.ecError_OutOfRange;
          }
        }
        if (status == 0)
        {
          m_autoRefFinalRotation = value;
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }
    /// <summary>
    /// The initial rotation angle of the Auto Reference manual mode.
    /// </summary>
    public double AutoRefInitRotation
    {
      get
      {
        return m_autoRefInitRotation;
      }
      set
      {
        int status = 0;

        if (!Vision.SetDataOnly)
        {
          if (!Vision.ServerMode)
          {
            status = VSet(EVisionProps.VP_AUTOREFINITROT, value);
          }
          else
          {
            //host clients don't have access to controller so we have to range check here
            switch (m_cameraOrientation)
            {
              // J2 is checked as a signed range, J4 and J6 by magnitude. Other orientations are
              // not checked in server mode.
              case ECameraOrientation.MobileJ2:
                if (value < CEcArmSet.ECARMSET_ROTATION_MIN || value > CEcArmSet.ECARMSET_ROTATION_MAX)
                  status = (int)EErrorCode.ecError_OutOfRange;
                break;
              case ECameraOrientation.MobileJ4:
              case ECameraOrientation.MobileJ6:
                if (Math.Abs(value) < Math.Abs(CEcTLSet.ECTLSET_INITROTATION_MIN) || Math.Abs(value) > Math.Abs(CEcTLSet.ECTLSET_INITROTATION_MAX))
                  status = (int)EErrorCode.ecError_OutOfRange;
                break;
            }
          }
        }
        if (status == 0)
        {
          m_autoRefInitRotation = value;
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }

    /// <summary>
    /// Mode: Rough, Fine, or Manual.
    /// </summary>
    public EAutoRefMode AutoRefMode
    {
      get
      {
        return m_autoRefMode;
      }
      set
      {
        int status = 0;

        if (!Vision.SetDataOnly && !Vision.ServerMode)
        {
          status = VSet(EVisionProps.VP_AUTOREFMODE, (int)value);
        }
        if (status == 0)
        {
          // Choosing Rough or Fine replaces the rotations and tolerance with the constants,
          // discarding Manual values.
          SetAutoRefMode(value);
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }

    /// <summary>
    /// The tolerance for the auto reference determination.
    /// </summary>
    public double AutoRefTolerance
    {
      get
      {
        return m_autoRefTolerance;
      }
      set
      {
        int status = 0;

        if (!Vision.SetDataOnly)
        {
          if (!Vision.ServerMode)
          {
            status = VSet(EVisionProps.VP_AUTOREFTOLERANCE, value);
          }
          else
          {
            //host clients don't have access to controller so we have to range check here
            if ((value > CEcTLSet.ECTLSET_TARGETTOL_MAX) || (value < CEcTLSet.ECTLSET_TARGETTOL_MIN))
              status = (int)EErrorCode.ecError_OutOfRange;
          }
        }
        if (status == 0)
        {
          m_autoRefTolerance = value;
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }
    /// <summary>
    /// Indicates if the calibration was aborted.
    /// </summary>
    public bool CalAborted
    {
      get
      {
        return m_calAborted;
      }
      set
      {
        // Any value, including false, is copied to the shared abort flag and passed to
        // CEcCalib.Abort.
        m_calAborted = value;
        CEcCommon.Aborted = value;
        m_ecCalib.Abort();
      }
    }
    ///<summary>
    /// Boolean that indicates the calibration is complete.
    ///</summary>
    public bool CalComplete
    {
      get
      {
        return m_calComplete;
      }
      set
      {
        m_calComplete = value;
      }
    }
    /// <summary>
    /// Uniquely-identifying index number of this calibration.
    /// </summary>
    public int CalibNumber
    {
      get
      {
        return m_calibNumber;
      }
      set
      {
        m_calibNumber = value;
      }
    }
    /// <summary>
    /// The image size used for calibration.
    /// </summary>
    public EImageSize CalImageSize
    {
      get
      {
        if (!m_calComplete)
        {
          Vision.RaiseError((int)EErrorCode.ecError_NotInCameraCalMode);
        }
        return Vision.GetImageSize(m_calVideoWidth, m_calVideoHeight);
      }
    }
    /// <summary>
    /// The video width in pixels of the camera at the time of calibration.
    /// </summary>
    public int CalVideoWidth
    {
      get
      {
        return m_calVideoWidth;
      }
      set
      {
        m_calVideoWidth = value;
      }
    }
    /// <summary>
    /// The video height in pixels of the camera at the time of calibration.
    /// </summary>
    public int CalVideoHeight
    {
      get
      {
        return m_calVideoHeight;
      }
      set
      {
        m_calVideoHeight = value;
      }
    }
    /// <summary>
    /// The camera number to use with this calibration.
    /// </summary>
    public int Camera
    {
      get
      {
        return m_camera;
      }
      set
      {
        CCamera cameraObj = null;
        bool cameraSwitching;

        // m_camera is updated before the lookup, so cameraObj is the new camera.
        cameraSwitching = (m_camera != value) ? true : false;
        m_camera = value;
        cameraObj = Project.get_Cameras(m_camera);

        if (Vision.SetDataOnly || Vision.Importing)
        {
          m_camera = value;
        }
        else if (!Vision.ServerMode && cameraObj != null && cameraObj.IsRealNetworkCamera)
        {
          // Network camera files are refreshed only when the number actually changes or a
          // calibration is being created.
          if (cameraSwitching || Vision.CreatingCalib)
            Vision.UpdateNetworkCameraFiles(cameraObj.CameraNumber, false, false);
        }
        Changed = true;
      }
    }
    /// <summary>
    /// Indicates if the camera associated with this calibration exists.
    /// </summary>
    public bool CameraExists
    {
      get
      {
        return ((Project.get_Cameras(m_camera) != null) ? true : false);
      }
    }
    /// <summary>
    /// Camera orientation type of this calibration.
    /// </summary>
    public ECameraOrientation CameraOrientation
    {
      get
      {
        return m_cameraOrientation;
      }
      set
      {
        int status = 0;

        if (!Vision.SetDataOnly && !Vision.ServerMode)
        {
          status = VSet(EVisionProps.VP_CAMORIENTATION, (int)value);
        }
        if (status == 0)
        {
          // A different orientation invalidates the taught points and the calibration.
          if (m_cameraOrientation != value)
          {
            m_pointsTaught = false;
            m_calComplete = false;
          }
          m_cameraOrientation = value;
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }
    /// <summary>
    /// Camera orientation name in English.
    /// </summary>
    public string CameraOrientationName
    {
      get
      {
        string orientationName;

        switch (m_cameraOrientation)
        {
          case ECameraOrientation.Standalone:
            orientationName = "Standalone";
            break;

          case ECameraOrientation.FixedDownward:
            orientationName = "Fixed downward";
            break;

          case ECameraOrientation.FixedUpward:
            orientationName = "Fixed upward";
            break;

          case ECameraOrientation.MobileJ2:
            orientationName = "Mobile J2";
            break;

          case ECameraOrientation.MobileJ4:
            orientationName = "Mobile J4";
            break;

          case ECameraOrientation.MobileJ5:
            orientationName = "Mobile J5";
            break;

          case ECameraOrientation.MobileJ6:
            orientationName = "Mobile J6";
            break;

          default:
            orientationName = "Unkown";
            break;
        }
        return orientationName;
      }
    }
    /// <summary>
    /// Firmware versions supported for this calibration.
    /// </summary>
    public SSupportVersions CameraSupportedVersions
    {
      get
      {
        SSupportVersions supportVer = new SSupportVersions();

        // Without a camera every version counts as supported, so no property is hidden.
        if (CameraExists)
          supportVer = Project.get_Cameras(m_camera).SupportedVersions;
        else
          supportVer.SetAllSupported(true);

        return supportVer;
      }
    }

    /// <summary>
    /// Indicates if auto-reference is possible with current settings.
    /// </summary>
    public bool CanAutoReference
    {
      get
      {
        bool bCanAutoReference;
        switch (m_cameraOrientation)
        {
          case ECameraOrientation.MobileJ2:
          case ECameraOrientation.MobileJ4:
          case ECameraOrientation.MobileJ6:
            // Auto reference needs a mobile J2, J4 or J6 camera with a taught-point reference.
            bCanAutoReference = (m_refType == EReferenceType.TaughtPoint) ? true : false;
            break;
          default:
            bCanAutoReference = false;
            break;
        }
        return bCanAutoReference;
      }
    }

    /// <summary>
    /// Boolean that indicates true if a property has been changed.
    /// </summary>
    public bool Changed
    {
      get
      {
        return m_changed;
      }
      set
      {
        // Only true is passed on to Vision, and not while loading. False never reaches Vision.
        if (!m_loading && value)
          Vision.Changed = true;
      }
    }

    /// <summary>
    /// Boolean that indicates  that the distortion calibration should be performed.
    /// </summary>
    public bool DistCorrectCal
    {
      get
      {
        return m_distCorrectCalComplete;
      }
      set
      {
        bool doCalibration = true;
        int status = 0;
        // Setting true runs the distortion calibration, while false only marks the object changed.
        if (value == doCalibration)
        {
          status = CalDistortionCorrection(false);
        }
        if (status == 0)
        {
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }
    /// <summary>
    /// Boolean that indicates  that the distortion calibration has been completed.
    /// </summary>
    public bool DistCorrectCalComplete
    {
      get
      {
        return m_distCorrectCalComplete;
      }
      set
      {
        m_distCorrectCalComplete = value;
      }
    }
    /// <summary>
    /// Boolean that indicates  that distortion correction is enabled.
    /// </summary>
    public bool DistCorrectEnabled
    {
      get
      {
        return m_distCorrectEnabled;
      }
      set
      {
        int status = 0;

        if (!Vision.SetDataOnly && !Vision.ServerMode)
        {
          status = VSet(EVisionProps.VP_DISTCORRECTENABLED, value);
        }
        if (status == 0)
        {
          m_distCorrectEnabled = value;
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }
    /// <summary>
    /// The distortion correction grid pitch property.
    /// </summary>
    public double DistCorrectGridPitch
    {
      get
      {
        return m_distCorrectGridPitch;
      }
      set
      {
        int status = 0;

        if (!Vision.SetDataOnly && !Vision.ServerMode)
        {
          status = VSet(EVisionProps.VP_DISTCORRECTGRIDPITCH, value);
        }
        if (status == 0)
        {
          // The range check runs after VSet, so it applies in every mode: above 0 and at most
          // 9999999.
          if (value > 0.0 && value <= 9999999.0)
          {
            m_distCorrectGridPitch = value;
            Changed = true;
          }
          else
          {
            status = (int)EErrorCode.ecError_OutOfRange;
          }
        }
        if (status != 0)
        {
          Vision.RaiseError(status);
        }
      }
    }

    /// <summary>
    /// A number for optmization of the target sequence.
    /// </summary>
    public int DistCorrectTargetSeqNum
    {
      get
      {
        return m_distCorrectTargetSeqNum;
      }
      set
      {
        m_distCorrectTargetSeqNum = value;
      }
    }

    /// <summary>
    /// The name of the target sequence for the distortion correction calibration.
    /// </summary>
    public string DistCorrectTargetSequence
    {
      get
      {
        string targetStr;

        if (m_distCorrectTargetSeqNum == 0)
        {
          targetStr = "None";
        }
        else
        {
          targetStr = Project[m_distCorrectTargetSeqNum].Name;
        }
        return targetStr;
      }
      set
      {
        int status = 0;

        if (!Vision.SetDataOnly && !Vision.ServerMode)
        {
          status = VSet(EVisionProps.VP_DISTCORRECTTARGETSEQ, value);
        }
        if (status == 0)
        {
          if (value == "None")
          {
            m_distCorrectTargetSeqNum = 0;
          }
          else
          {
            m_distCorrectTargetSeqNum = Project[value].SequenceNumber;
          }
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }
    /// <summary>
    /// The distortion correction type.
    /// </summary>
    public EDistCorrectType DistCorrectType
    {
      get
      {
        return m_distCorrectType;
      }
      set
      {
        int status = 0;

        if (!Vision.SetDataOnly && !Vision.ServerMode)
        {
          status = VSet(EVisionProps.VP_DISTCORRECTTYPE, (int)value);
        }
        if (status == 0)
        {
          // Only values 1 to 5 are accepted, after the controller has been told.
          switch (value)
          {
            case EDistCorrectType.TiltLens2:
            case EDistCorrectType.TiltLens1:
            case EDistCorrectType.Tilt:
            case EDistCorrectType.Lens2:
            case EDistCorrectType.Lens1:
              m_distCorrectType = value;
              Changed = true;
              break;

            default:
              status = (int)EErrorCode.ecError_OutOfRange;
              break;
          }
        }
        if (status != 0)
        {
          Vision.RaiseError(status);
        }
      }
    }
    /// <summary>
    /// The field of view in the Y direction in mm.
    /// </summary>
    public double FOVHeight
    {
      get
      {
        if (!m_calComplete)
        {
          Vision.RaiseError((int)EErrorCode.ecError_NotInCameraCalMode);
        }
        return ((double)m_calVideoHeight * m_yMMPerPixel);
      }
    }
    /// <summary>
    /// The field of view in the X direction in mm.
    /// </summary>
    public double FOVWidth
    {
      get
      {
        if (!m_calComplete)
        {
          Vision.RaiseError((int)EErrorCode.ecError_NotInCameraCalMode);
        }
        // For example 640 pixels at 0.05 mm/pixel gives 32 mm.
        return ((double)m_calVideoWidth * m_xMMPerPixel);
      }
    }

    /// <summary>
    /// Indicates if auto-reference possible with current settings.
    /// </summary>
    public bool HasAutoRefOrientation
    {
      get
      {
        bool bHasAutoRefOrientation;
        switch (m_cameraOrientation)
        {
          case ECameraOrientation.MobileJ2:
          case ECameraOrientation.MobileJ4:
          case ECameraOrientation.MobileJ6:
            bHasAutoRefOrientation = true;
            break;
          default:
            bHasAutoRefOrientation = false;
            break;
        }
        return bHasAutoRefOrientation;
      }
    }
    /// <summary>
    /// Flag that indicates distortion correction data exists.
    /// </summary>
    public bool HasDistortionCorrection
    {
      get
      {
        return (m_distCorrectEnabled && m_distCorrectCalComplete) ? true : false;
      }
    }
    /// <summary>
    /// Determines if the calibration has a mobile or upward mounted camera.
    /// </summary>
    public bool HasFrame
    {
      get
      {
        return ((IsMobile || m_cameraOrientation == ECameraOrientation.FixedUpward) ? true : false);
      }
    }
    /// <summary>
    /// Determines if the camera orientation has Motion Calibration routines.
    /// </summary>
    public bool HasMotionCal
    {
      get
      {
        bool bHasMotionCAlUI;

        switch (m_cameraOrientation)
        {
          case ECameraOrientation.FixedDownward:
            // FixedDownward has motion calibration only with the end effector as reference.
            bHasMotionCAlUI = (m_refType == EReferenceType.EndEffector) ? true : false;
            break;

          case ECameraOrientation.Standalone:
          case ECameraOrientation.Conveyor:
            bHasMotionCAlUI = false;
            break;

          default:
            bHasMotionCAlUI = true;
            break;
        }
        return bHasMotionCAlUI;
      }
    }
    /// <summary>
    /// Determines if the camera orientation is a mobile orientation.
    /// </summary>
    public bool IsMobile
    {
      get
      {
        bool bIsMobile;

        switch (m_cameraOrientation)
        {
          case ECameraOrientation.MobileJ2:
          case ECameraOrientation.MobileJ4:
          case ECameraOrientation.MobileJ5:
          case ECameraOrientation.MobileJ6:
            bIsMobile = true;
            break;

          default:
            bIsMobile = false;
            break;
        }
        return bIsMobile;
      }
    }
    /// <summary>
    /// Determines if the calibration uses a robot mounted or robot related camera.
    /// </summary>
    public bool IsRobotCameraCal
    {
      get
      {
        return (m_cameraOrientation == ECameraOrientation.Standalone || m_cameraOrientation == ECameraOrientation.Conveyor) ? false : true;
      }
    }
    /// <summary>
    /// The lamp output bit to turn on and off during the calibration.
    /// </summary>
    public int Lamp
    {
      get
      {
        return m_lamp;
      }
      set
      {
        int status = 0;

        if (!Vision.SetDataOnly && !Vision.ServerMode)
        {
          status = VSet(EVisionProps.VP_LAMP, value);
        }
        if (status == 0)
        {
          m_lamp = value;
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }
    /// <summary>
    /// The lamp output ON delay in seconds.
    /// </summary>
    public int LampDelay
    {
      get
      {
        return m_lampDelay;
      }
      set
      {
        int status = 0;

        if (!Vision.SetDataOnly && !Vision.ServerMode)
        {
          status = VSet(EVisionProps.VP_LAMPDELAY, value);
        }
        if (status == 0)
        {
          m_lampDelay = value;
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }

    /// <summary>
    /// The Link Motion Mode number to use.
    /// </summary>
    public int LJMMode
    {
      get
      {
        return m_LJMMode;
      }
      set
      {
        int status = 0;

        if (!Vision.SetDataOnly && !Vision.ServerMode)
        {
          status = VSet(EVisionProps.VP_LJMMODE, value);
        }
        if (status == 0)
        {
          m_LJMMode = value;
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }

    /// <summary>
    /// Maximum distance traveled in millimeters  during auto-calibration point checking.
    /// </summary>
    public double MaxMoveDist
    {
      get
      {
        return m_maxMoveDist;
      }
      set
      {
        int status = 0;

        if (!Vision.SetDataOnly)
        {
          if (!Vision.ServerMode)
          {
            status = VSet(EVisionProps.VP_MAXMOVEDIST, value);
          }
          else
          {
            // host clients don't have access to controller so we have to range check here
            if ((value > CEcCommon.MAXMOVEDIST_MAX) || (value < CEcCommon.MAXMOVEDIST_MIN))
              status = (int)EErrorCode.ecError_OutOfRange;
          }
        }
        if (status == 0)
        {
          m_maxMoveDist = value;
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }
    /// <summary>
    /// The arm number to use for the mobile J2 camera mode.
    /// </summary>
    public int MobileCameraArm
    {
      get
      {
        return m_mobileCameraArm;
      }
    }
    ///<summary>
    /// The tool number to use for the mobile J2 camera mode.
    /// </summary>
    public int MobileCameraTool
    {
      get
      {
        return m_mobileCameraTool;
      }
    }
    /// <summary>
    /// Motion delay in milliseconds after moving the robot before taking picture.
    /// </summary>
    public int MotionDelay
    {
      get
      {
        return m_motionDelay;
      }
      set
      {
        m_motionDelay = value;
        Changed = true;
      }
    }
    /// <summary>
    /// The name of this calibration object.
    /// </summary>
    public string Name
    {
      get
      {
        return m_name;
      }
      set
      {
        CCamera cameraObj = null;
        int status = 0;
        CNetworkCamera ncObj = null;

        if (!Vision.SetDataOnly)
        {
          if (!string.IsNullOrEmpty(m_name))
          {
            // The .pts file follows the name, so a case-insensitive rename flags a save before the
            // next load.
            m_needSaveCalPointsBeforeLoad = (string.Compare(m_name, value, true) != 0) ? true : false;
          }
          cameraObj = Project.get_Cameras(m_camera);
          if (cameraObj != null && cameraObj.IsRealNetworkCamera)
          {
            ncObj = cameraObj.NetworkCamera;
            if (ncObj.Connected)
            {
              if (Utils.CompareVersions(ncObj.FirmwareVersion, "1.0.0.4") >= 0)
              {
                if (!string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(m_name))
                  status = VSet(EVisionProps.VP_SETNAME, (string)value);
              }
            }
          }
          else if (!Vision.ServerMode)
          {
            // The first naming (empty old name) is not sent to the controller.
            if (!string.IsNullOrEmpty(m_name))
            {
              status = VSet(EVisionProps.VP_SETNAME, value);
            }
          }
        }
        // A nonzero status leaves the name unchanged and raises no error.
        if (status == 0)
        {
          m_name = value;
          Changed = true;
        }
      }
    }
    /// <summary>
    /// Number of calibration points.
    /// </summary>
    public int NumOfCalPoints
    {
      get
      {
        return m_numOfCalPoints;
      }
      set
      {
        m_numOfCalPoints = value;
      }
    }

    /// <summary>
    /// Calibration point description.
    /// </summary>
    [IndexerName("Points")]
    public CRobotPoint this[int index]
    {
      get
      {
        return m_points[index];
      }
    }
    /// <summary>
    /// Boolean that indicates  that the calibration points have been taught.
    /// </summary>
    public bool PointsTaught
    {
      get
      {
        return m_pointsTaught;
      }
      set
      {
        int status;
        CCamera cameraObj = null;

        status = 0;
        cameraObj = Project.get_Cameras(m_camera);
        if (!Vision.SetDataOnly && !Vision.ServerMode && !cameraObj.IsRealNetworkCamera)
        {
          status = VSet(EVisionProps.VP_POINTSTAUGHT, value);
        }
        if (status == 0)
        {
          m_pointsTaught = value;
          // Only true marks the calibration changed.
          if (m_pointsTaught)
            Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }
    /// <summary>
    /// The type of reference used for the calibration.
    /// </summary>
    public EReferenceType ReferenceType
    {
      get
      {
        return m_refType;
      }
      set
      {
        int status = 0;

        if (!Vision.SetDataOnly && !Vision.ServerMode)
        {
          status = VSet(EVisionProps.VP_REFTYPE, (int)value);
        }
        if (status == 0)
        {
          m_refType = value;
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }
    /// <summary>
    /// Name of the reference type.
    /// </summary>
    public string ReferenceTypeName
    {
      get
      {
        string referenceTypeName;

        switch (m_refType)
        {
          case EReferenceType.TaughtPoint:
            referenceTypeName = "Taught Points";
            break;

          case EReferenceType.UpwardCamera:
            referenceTypeName = "Upward Camera";
            break;

          case EReferenceType.EndEffector:
            referenceTypeName = "End Effector";
            break;

          default:
            referenceTypeName = "Unknown";
            break;
        }
        return referenceTypeName;
      }
    }

    /// <summary>
    /// The motion acceleration percentage to perform the calibration motions.
    /// </summary>
    public int RobotAccel
    {
      get
      {
        return m_robotAccel;
      }
      set
      {
        int status = 0;

        if (!Vision.SetDataOnly && !Vision.ServerMode)
        {
          status = VSet(EVisionProps.VP_ROBOTACCEL, value);
        }
        if (status == 0)
        {
          m_robotAccel = value;
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }
    /// <summary>
    /// The arm number to use for calibration.
    /// </summary>
    public int RobotArm
    {
      get
      {
        return m_robotArm;
      }
      set
      {
        int status = 0;

        if (!Vision.SetDataOnly && !Vision.ServerMode)
        {
          status = VSet(EVisionProps.VP_ROBOTARM, value);
        }
        if (status == 0)
        {
          m_robotArm = value;
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }
    /// <summary>
    /// The vertical Z height to raise the robot away between points.
    /// </summary>
    public double RobotLimZ
    {
      get
      {
        return m_robotLimZ;
      }
      set
      {
        m_robotLimZ = value;
        Changed = true;
      }
    }
    /// <summary>
    /// The local number to use for calibration.  Only used with a downward mounted camera.
    /// </summary>
    public int RobotLocal
    {
      get
      {
        return m_robotLocal;
      }
      set
      {
        int status = 0;

        // Through the API, a completed calibration keeps its local number.
        if (Vision.SetFromAPI && m_calComplete && (value != m_robotLocal))
        {
          status = (int)EErrorCode.ecError_CannotChangeLocalNumber;
        }
        else if (!Vision.SetDataOnly && !Vision.ServerMode)
        {
          status = VSet(EVisionProps.VP_ROBOTLOCAL, value);
        }
        if (status == 0)
        {
          // Valid locals are 0 to 16, checked after the controller accepted the value.
          if ((value < 0 || value > 16))
          {
            status = (int)EErrorCode.ecError_OutOfRange;
          }
        }
        if (status == 0)
        {
          // A new local invalidates the taught points and the calibration.
          if (m_robotLocal != value)
          {
            m_pointsTaught = false;
            m_calComplete = false;
          }
          m_robotLocal = value;
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }
    /// <summary>
    /// The robot controller number to use for calibration, from the list of robots in the Project Tree.
    /// </summary>
    public int RobotNumber
    {
      get
      {
        return m_robotNumber;
      }
      set
      {
        int status = 0;

        if (!Vision.SetDataOnly && !Vision.ServerMode)
        {
          status = VSet(EVisionProps.VP_ROBOTNUMBER, value);
        }
        if (status == 0)
        {
          // A new robot invalidates points and calibration, and forces the .pts file to be saved
          // for that controller.
          if (m_robotNumber != value)
          {
            m_savePoints = true;
            m_pointsTaught = false;
            m_calComplete = false;
          }
          m_robotNumber = value;
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }

    /// <summary>
    /// The percent of robot space speed to use during calibration.
    /// </summary>
    public int RobotSpeed
    {
      get
      {
        return m_robotSpeed;
      }
      set
      {
        int status = 0;

        if (!Vision.SetDataOnly && !Vision.ServerMode)
        {
          status = VSet(EVisionProps.VP_ROBOTSPEED, value);
        }
        if (status == 0)
        {
          m_robotSpeed = value;
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }
    /// <summary>
    /// The tool number to use for calibration.  Only used with camera down configurations.
    /// </summary>
    public int RobotTool
    {
      get
      {
        return m_robotTool;
      }
      set
      {
        int status = 0;

        if (!Vision.SetDataOnly && !Vision.ServerMode)
        {
          status = VSet(EVisionProps.VP_ROBOTTOOL, value);
        }
        if (status == 0)
        {
          m_robotTool = value;
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }

    /// <summary>
    /// The robot U-axis offset in degrees of rotation.
    /// </summary>
    public double RobotUOffset
    {
      get
      {
        return m_robotUOffset;
      }
      set
      {
        int status = 0;

        if (!Vision.SetDataOnly && !Vision.ServerMode)
        {
          status = VSet(EVisionProps.VP_ROBOTUOFFSET, value);
        }
        if (status == 0)
        {
          m_robotUOffset = value;
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }
    ///<summary>
    /// A flag to indicate that the calibration points should be saved.
    ///</summary>
    public bool SavePoints
    {
      get
      {
        return m_savePoints;
      }
      set
      {
        m_savePoints = value;
      }
    }
    /// <summary>
    /// Boolean that indicates  that confirmations should be shown during auto-calibration.
    /// </summary>
    public bool ShowConfirmation
    {
      get
      {
        return m_showConfirmation;
      }
      set
      {
        int status = 0;

        if (!Vision.SetDataOnly && !Vision.ServerMode)
        {
          status = VSet(EVisionProps.VP_SHOWCONFIRMATION, value);
        }
        if (status == 0)
        {
          m_showConfirmation = value;
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }
    /// <summary>
    /// A number for optmization of the target sequence.
    /// </summary>
    public int TargetSeqNum
    {
      get
      {
        return m_targetSeqNum;
      }
      set
      {
        m_targetSeqNum = value;
      }
    }
    /// <summary>
    /// The name of the target sequence to use for calibration.
    /// </summary>
    public string TargetSequence
    {
      get
      {
        string targetStr;

        if (m_targetSeqNum == 0)
        {
          targetStr = "None";
        }
        else
        {
          targetStr = Project[m_targetSeqNum].Name;
        }
        return targetStr;
      }
      set
      {
        int status = 0;

        if (!Vision.SetDataOnly && !Vision.ServerMode && !Project.get_Cameras(m_camera).IsRealNetworkCamera)
        {
          status = VSet(EVisionProps.VP_TARGETSEQ, value);
        }
        if (status == 0)
        {
          if (value == "None")
          {
            m_targetSeqNum = 0;
          }
          else
          {
            m_targetSeqNum = Project[value].SequenceNumber;
          }
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }
    /// <summary>
    /// Current step of the teach calibration points procedure.
    /// </summary>
    public ETeachCalPointSteps TeachPointStepType
    {
      get
      {
        return m_teachPointStepType;
      }
      set
      {
        m_teachPointStepType = value;
      }
    }
    /// <summary>
    /// Boolean to indicate use of 2 reference points.
    /// </summary>
    public bool TwoPointRef
    {
      get
      {
        return m_twoPointRef;
      }
      set
      {
        int status = 0;

        if (!Vision.SetDataOnly && !Vision.ServerMode)
        {
          status = VSet(EVisionProps.VP_TWOPOINTREF, value);
        }
        if (status == 0)
        {
          m_twoPointRef = value;
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }
    /// <summary>
    /// The lamp output bit for the upward camera.
    /// </summary>
    public int UpwardLamp
    {
      get
      {
        return m_upLamp;
      }
      set
      {
        int status = 0;

        if (!Vision.SetDataOnly && !Vision.ServerMode)
        {
          status = VSet(EVisionProps.VP_UPWARDLAMP, value);
        }
        if (status == 0)
        {
          m_upLamp = value;
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }

    /// <summary>
    /// The sequence number for the upward camera mode.
    /// </summary>
    public int UpwardSeqNum
    {
      get
      {
        return m_upwardSeqNum;
      }
      set
      {
        m_upwardSeqNum = value;
      }
    }
    /// <summary>
    /// The name of the upward sequence to use for calibration.
    /// </summary>
    public string UpwardSequence
    {
      get
      {
        string upStr;

        if (m_upwardSeqNum == 0)
        {
          upStr = "None";
        }
        else
        {
          upStr = Project[m_upwardSeqNum].Name;
        }
        return upStr;
      }

      set
      {
        int status = 0;

        if (!Vision.SetDataOnly && !Vision.ServerMode && !Project.get_Cameras(m_camera).IsRealNetworkCamera)
        {
          status = VSet(EVisionProps.VP_UPWARDSEQ, value);
        }
        if (status == 0)
        {
          if (value == "None")
          {
            m_upwardSeqNum = 0;
          }
          else
          {
            m_upwardSeqNum = Project[value].SequenceNumber;
          }
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }
    /// <summary>
    /// Indicates if the extended tool offset should be used for U-axis offset.
    /// </summary>
    public bool UseRobotUOffset2
    {
      get
      {
        return m_useRobotUOffset2;
      }
      set
      {
        m_useRobotUOffset2 = value;
      }
    }

    /// <summary>
    /// Indicates if the camera orientation has a selectable arm number.
    /// </summary>
    public bool UsesRobotArm
    {
      get
      {
        bool bUsesRobotArm;

        switch (m_cameraOrientation)
        {
          case ECameraOrientation.Standalone:
          case ECameraOrientation.Conveyor:
            bUsesRobotArm = false;
            break;

          default:
            if (IsMobile)
            {
              // A mobile calibration hides the arm when the upward camera gives the reference, or
              // when auto reference will find it.
              bUsesRobotArm = ((m_refType != EReferenceType.UpwardCamera) && !(m_autoReference && CanAutoReference)) ? true : false;
            }
            else
            {
              bUsesRobotArm = true;
            }
            break;
        }
        return bUsesRobotArm;
      }
    }

    /// <summary>
    /// Indicates if the camera orientation has a selectable tool number.
    /// </summary>
    public bool UsesRobotTool
    {
      get
      {
        bool bUsesRobotTool;

        switch (m_cameraOrientation)
        {
          case ECameraOrientation.Standalone:
          case ECameraOrientation.Conveyor:
            bUsesRobotTool = false;
            break;

          default:
            if (IsMobile)
            {
              bUsesRobotTool = ((m_refType != EReferenceType.UpwardCamera) && !(m_autoReference && CanAutoReference)) ? true : false;
            }
            else
            {
              bUsesRobotTool = true;
            }
            break;
        }
        return bUsesRobotTool;
      }
    }
    /// <summary>
    /// Indicates if the camera of this calibration is a network camera.
    /// </summary>
    public bool UsingNetworkCamera
    {
      get
      {
        CCamera cameraObj = null;

        cameraObj = Project.get_Cameras(m_camera);
        return (cameraObj == null) ? false : cameraObj.IsNetworkCamera;
      }
    }
    /// <summary>
    /// The image width used for calibration.
    /// </summary>
    public int VideoWidth
    {
      get
      {
        return m_calVideoWidth;
      }
      set
      {
        int status = 0;
        CCamera cameraObj = null;

        cameraObj = Project.get_Cameras(m_camera);
        if (!Vision.SetDataOnly && !Vision.ServerMode && cameraObj.SupportedVersions.RC71)
        {
          status = VSet(EVisionProps.VP_CALVIDEOWIDTH, value);
        }
        if (status == 0)
        {
          m_calVideoWidth = value;
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }
    /// <summary>
    /// The image height used for calibration.
    /// </summary>
    public int VideoHeight
    {
      get
      {
        return m_calVideoHeight;
      }
      set
      {
        int status = 0;
        CCamera cameraObj = null;

        cameraObj = Project.get_Cameras(m_camera);
        if (!Vision.SetDataOnly && !Vision.ServerMode && cameraObj.SupportedVersions.RC71)
        {
          status = VSet(EVisionProps.VP_CALVIDEOHEIGHT, value);
        }
        if (status == 0)
        {
          m_calVideoHeight = value;
          Changed = true;
        }
        else
        {
          Vision.RaiseError(status);
        }
      }
    }

    /// <summary>
    /// The average error calculated from the calibration in the X direction.
    /// </summary>
    public double XAvgError
    {
      get
      {
        return m_xAvgError;
      }
    }
    ///<summary>
    /// The maximum error calculated from the calibration in the X direction.
    ///</summary>
    public double XMaxError
    {
      get
      {
        return m_xMaxError;
      }
    }
    ///<summary>
    /// Millimeters to pixel ratio in the X direction.
    ///</summary>
    public double XmmPerPixel
    {
      get
      {
        return m_xMMPerPixel;
      }
    }
    ///<summary>
    /// X tilt found during the calibration check in degrees.
    ///</summary>
    public double XTilt
    {
      get
      {
        return m_xTilt;
      }
    }
    ///<summary>
    /// The average error calculated from the calibration in the Y direction.
    ///</summary>
    public double YAvgError
    {
      get
      {
        return m_yAvgError;
      }
    }
    ///<summary>
    /// The maximum error calculated from the calibration in the Y direction.
    ///</summary>
    public double YMaxError
    {
      get
      {
        return m_yMaxError;
      }
    }
    ///<summary>
    /// Millimeters to pixel ratio in the Y direction.
    ///</summary>
    public double YmmPerPixel
    {
      get
      {
        return m_yMMPerPixel;
      }
    }
    ///<summary>
    /// Y tilt found during the calibration check in degrees.
    ///</summary>
    public double YTilt
    {
      get
      {
        return m_yTilt;
      }
    }

    #endregion Properties

    #region Methods

    /// <summary>
    /// Converts XY calibration world coordinates to robot world coordinates.
    /// </summary>
    /// <param name="x">Input: Calibration world X coordinate.  Output: Robot world X coordinate.</param>
    /// <param name="y">Input: Calibration world Y coordinate.  Output: Robot world Y coordinate.</param>
    /// <param name="u">Input: Calibration world U angle.  Output: Robot world U angle.</param>
    public int CalWorldToRobotWorld(ref double x, ref double y, ref double u)
    {
      int status = 0;
      CRobotPoint LPoint = null;
      CRobotPoint MyPoint = null;
      CRobotPoint TempPoint = null;
      CRobotLocal MyLocal = null;

      // Identity unless reverse Z is set. Otherwise the point goes through a local built from a
      // point with W 180. RobotWorldToCalWorld is the inverse.
      if (m_reverseCameraZ)
      {
        MyLocal = new CRobotLocal();
        LPoint = new CRobotPoint();
        MyPoint = new CRobotPoint();
        TempPoint = new CRobotPoint();

        TempPoint.W = 180.0;
        MyLocal.Define(TempPoint);
        LPoint.X = x;
        LPoint.Y = y;
        LPoint.U = u;
        MyLocal.ReverseTranslate(LPoint, MyPoint);
        x = MyPoint.X;
        y = MyPoint.Y;
        u = MyPoint.U;
      }
      return status;
    }
    /// <summary>
    /// Copies all of the calibration properties from another object.
    /// </summary>
    /// <param name="src">The source object to copy from.</param>
    public void Copy(CCalib src)
    {
      // Fields not listed, such as the name, grid pitch, robot U offset and mobile camera arm and
      // tool, keep the target's values, including in RestoreState.
      m_autoRefInitRotation   = src.m_autoRefInitRotation; 
      m_autoRefFinalRotation  = src.m_autoRefFinalRotation;
      m_autoRefTolerance      = src.m_autoRefTolerance; 
      m_approachPoint         = src.m_approachPoint;
      m_autoCamPoints         = src.m_autoCamPoints;
      m_autoReference         = src.m_autoReference;
      m_autoRefMode           = src.m_autoRefMode;
      m_calComplete           = src.m_calComplete;
      m_calVideoHeight        = src.m_calVideoHeight;
      m_calVideoWidth         = src.m_calVideoWidth;
      m_camera                = src.m_camera;
      m_cameraOrientation     = src.m_cameraOrientation;
      m_camToLinkAngle        = src.m_camToLinkAngle;
      m_distCorrectCalComplete= src.m_distCorrectCalComplete;
      m_distCorrectEnabled    = src.m_distCorrectEnabled;
      m_distCorrectTargetSeqNum = src.m_distCorrectTargetSeqNum;
      m_distCorrectType       = src.m_distCorrectType;
      m_lamp                  = src.m_lamp;
      m_lampDelay             = src.m_lampDelay;
      m_LJMMode               = src.m_LJMMode;
      m_maxMoveDist           = src.m_maxMoveDist;
      m_motionDelay           = src.m_motionDelay;
      m_pointsTaught          = src.m_pointsTaught;
      m_refType               = src.m_refType;
      m_reverseCameraZ        = src.m_reverseCameraZ;
      m_robotAccel            = src.m_robotAccel;
      m_robotArm              = src.m_robotArm;
      m_robotLimZ             = src.m_robotLimZ;
      m_robotLocal            = src.m_robotLocal;
      m_robotNumber           = src.m_robotNumber;
      m_robotSpeed            = src.m_robotSpeed;
      m_robotTool             = src.m_robotTool;
      m_showConfirmation      = src.m_showConfirmation;
      m_targetSeqNum          = src.m_targetSeqNum;
      m_twoPointRef           = src.m_twoPointRef;
      m_upLamp                = src.m_upLamp;
      m_upwardSeqNum          = src.m_upwardSeqNum;
      m_useRobotUOffset2      = src.m_useRobotUOffset2;
      m_xAvgError             = src.m_xAvgError;
      m_xMaxError             = src.m_xMaxError;
      m_xMMPerPixel           = src.m_xMMPerPixel;
      m_xTilt                 = src.m_xTilt;
      m_yAvgError             = src.m_yAvgError;
      m_yMaxError             = src.m_yMaxError;
      m_yMMPerPixel           = src.m_yMMPerPixel;
      m_yTilt                 = src.m_yTilt;

      for (int i = 0; i < 3; i++)
      {
        for (int j = 0; j < 3; j++)
        {
          m_camToCamLink[i ,j] = src.m_camToCamLink[i, j];
        }
      }
      for (int i = 0; i < 11; i++)
      {
        // Points are copied element by element, so each object keeps its own point objects.
        m_points[i].Copy(src.m_points[i]);
      }

      for (int i = 0; i < 12; i++)
      {
        for (int j = 0; j < 12; j++)
        {
          m_xCoefs[i, j] = src.m_xCoefs[i, j];
          m_yCoefs[i, j] = src.m_yCoefs[i, j];
        }
      }
      m_distortion.Props.angle = src.m_distortion.Props.angle;
      m_distortion.Props.centerXimd = src.m_distortion.Props.centerXimd;
      m_distortion.Props.centerXims = src.m_distortion.Props.centerXims;
      m_distortion.Props.centerYimd = src.m_distortion.Props.centerYimd;
      m_distortion.Props.centerYims = src.m_distortion.Props.centerYims;
      m_distortion.Props.scale = src.m_distortion.Props.scale;

      m_distortion.Lens.k1 = src.m_distortion.Lens.k1;
      m_distortion.Lens.k2 = src.m_distortion.Lens.k2;
      m_distortion.Lens.k3 = src.m_distortion.Lens.k3;
      m_distortion.Lens.p1 = src.m_distortion.Lens.p1;
      m_distortion.Lens.p2 = src.m_distortion.Lens.p2;

      m_distortion.Homography.a = src.m_distortion.Homography.a;
      m_distortion.Homography.b = src.m_distortion.Homography.b;
      m_distortion.Homography.c = src.m_distortion.Homography.c;
      m_distortion.Homography.d = src.m_distortion.Homography.d;
      m_distortion.Homography.e = src.m_distortion.Homography.e;
      m_distortion.Homography.f = src.m_distortion.Homography.f;
      m_distortion.Homography.g = src.m_distortion.Homography.g;
      m_distortion.Homography.h = src.m_distortion.Homography.h;
      m_distortion.Homography.i = src.m_distortion.Homography.i;
    }

    /// <summary>
    /// Draws the rectangle showing the current step of the teach calibration procedure.
    /// </summary>
    /// <param name="gdi">CVisGDI object used to do graphics.</param>
    public void Draw(CVisGDI gdi)
    {
      int x1, x2, y1, y2;

        x1 = 0;
        y1 = 0;

        // The numeric range FixedDownward to MobileJ6 excludes Standalone (1) and Conveyor (8).
        if ((m_cameraOrientation >= ECameraOrientation.FixedDownward) &&
            (m_cameraOrientation <= ECameraOrientation.MobileJ6) &&
            (m_teachPointStepType != 0))
        {
            // One third of the video, rounded. 640x480 gives cells of 213 by 160.
            x2 = (int)((((double)Vision.VideoWidth) / 3.0) + 0.5);
            y2 = (int)((((double)Vision.VideoHeight) / 3.0) + 0.5);

            // Steps 3, 5, ... 19 select the cells in row-major order. A step with an odd offset
            // leaves the top-left cell.
            switch ((int)(m_teachPointStepType - 3))
            {
                case 0:
                    x1 = 0;
                    y1 = 0;
                    break;

                case 2:
                    x1 = x2;
                    y1 = 0;
                    break;

                case 4:
                    x1 = x2 * 2;
                    y1 = 0;
                    break;

                case 6:
                    x1 = 0;
                    y1 = y2;
                    break;

                case 8:
                    x1 = x2;
                    y1 = y2;
                    break;

                case 10:
                    x1 = x2 * 2;
                    y1 = y2;
                    break;

                case 12:
                    x1 = 0;
                    // The bottom row starts 2 pixels higher: 160 * 2 - 2 = 318.
                    y1 = y2 * 2 - 2;
                    break;

                case 14:
                    x1 = x2;
                    y1 = y2 * 2 - 2;
                    break;

                case 16:
                    x1 = x2 * 2;
                    y1 = y2 * 2 - 2;
                    break;
            }
            // The second pair is the far corner, so step 11 draws from (213,160) to (426,320).
            x2 += x1;
            y2 += y1;
            Color blue = Color.Blue;
            gdi.ForeColor = blue;
            gdi.DrawRectangle(x1, y1, x2, y2);
        }
    }
    /// <summary>
    /// Draws the flow chart labels showing the connections between sequences, calibrations, or cameras.
    /// </summary>
    /// <param name="gdi">CVisGDI object used to do graphics.</param>
    public void DrawFlowChart(CVisGDI gdi)
    {
      Brush fillBrush = null;
      Color black = Color.Empty;
      System.Drawing.Graphics g = null;
      beldaNor.CGDI.SFlowChartParams flowChartParams = null;
      string typeName = null;
      int xMid;
      int textWidth;

        black = new Color();

        g = gdi.GetGraphics;
        int width = gdi.Width;
        Color englishColor = Color.Blue;
        flowChartParams = gdi.FlowChartParams;

        // The element is centred when it fits, otherwise its left edge sits at x = 4.
        if (flowChartParams.ElementWidth < width)
          xMid = width / 2;
        else
          xMid = flowChartParams.HalfElementWidth + 4;

        int x1 = xMid - flowChartParams.HalfElementWidth;
        int y1 = gdi.FlowChartParams.TopMargin;

        gdi.ForeColor = englishColor;
        gdi.DrawRoundedRectangle(x1, y1, (x1 + flowChartParams.ElementWidth), (y1 + flowChartParams.SeqElementHeight), 10);

        if (fillBrush != null)
        {
          gdi.FillRoundedRectangle(fillBrush, x1, y1, (x1 + flowChartParams.ElementWidth), (y1 + flowChartParams.SeqElementHeight), 10);
        }

        black = Color.Black;
        gdi.ForeColor = black;

        gdi.FontBold = true;
        typeName = beldaNor.CCaptions.GetCaption((int)ECaptions.CalCaption);
        textWidth = gdi.TextWidth(typeName);
        gdi.DrawText(xMid - (textWidth / 2), y1 + 5, typeName);

        gdi.FontBold = false;
        textWidth = gdi.TextWidth(m_name);
        gdi.DrawText(xMid - (textWidth / 2), y1 + 20, m_name);
    }
    /// <summary>
    /// Returns the size, in bytes, of the calibration save data.
    /// </summary>
    /// <returns>Size of the calibration save data in bytes.</returns>
    public int GetCalDataSize()
    {
      // Size of one SaveCalData record plus the body of one SaveExtendedCalData. SaveCalData
      // writes 6 doubles (48 bytes) and the 3x3 matrix (72). It writes 11 points of 6 doubles and
      // 6 ints each (792), the link angle (8), two 12x12 coefficient tables (2304), two tilts (16)
      // and 20 reserved bytes, giving 3260. SaveExtendedCalData adds 2 ints, 14 doubles, the int
      // 52, 6 doubles and 2 ints, giving 180. 3260 + 180 = 3440, so this value must change
      // whenever either layout changes.
      int calDataSize = 3440;

      return calDataSize;
    }

    /// <summary>
    /// Copies the distortion correction parameters into the native distortion structures.
    /// </summary>
    /// <param name="lcoef">Output: lens coefficients.</param>
    /// <param name="hmat">Output: homography matrix.</param>
    /// <param name="prop">Output: correction properties.</param>
    public unsafe void GetDistortionCorrectionParams(EIL_DISTORTION_LENS* lcoef, EIL_DISTORTION_HOMOGRAPHY* hmat, _EIL_DISTORTION_CORR_PROPERTY* prop)
    {
      // LENS coefficients
      lcoef->k1 = m_distortion.Lens.k1;
      lcoef->k2 = m_distortion.Lens.k2;
      lcoef->k3 = m_distortion.Lens.k3;
      lcoef->p1 = m_distortion.Lens.p1;
      lcoef->p2 = m_distortion.Lens.p2;

      // HOMOGRAPHY coefficients
      hmat->a = m_distortion.Homography.a;
      hmat->b = m_distortion.Homography.b;
      hmat->c = m_distortion.Homography.c;
      hmat->d = m_distortion.Homography.d;
      hmat->e = m_distortion.Homography.e;
      hmat->f = m_distortion.Homography.f;
      hmat->g = m_distortion.Homography.g;
      hmat->h = m_distortion.Homography.h;
      hmat->i = m_distortion.Homography.i;

      // PROPERTIES
      Module1.memset(prop, 0, 52);
      // prop is zeroed as 52 bytes and its size field set to 52, the same number
      // SaveExtendedCalData writes ahead of these values. All three pointers must address writable
      // native structures.
      prop->size = 52;
      prop->angle = m_distortion.Props.angle;
      prop->centerXimd = m_distortion.Props.centerXimd;
      prop->centerXims = m_distortion.Props.centerXims;
      prop->centerYimd = m_distortion.Props.centerYimd;
      prop->centerYims = m_distortion.Props.centerYims;
      prop->scale = m_distortion.Props.scale;
    }

    /// <summary>
    /// Retrieves all editable properties into a collection used by the GUI property grid.
    /// </summary>
    /// <param name="props">Object used to collect the editable properties.</param>
    /// <param name="mode">Show single downward camera setup properties only or all</param>
    public void GetGUIProps(CVisProperties props, EPropertyMode mode)
    {
      CMyProperty propItem = null;
      bool autoCamEnabled = false;
      CCamera cameraObj = null;
      string valStr = null;

      autoCamEnabled = true;

      props.RemoveAll();
      props.Data = m_propData;

      //Firmware version that are supported by current selected calibration
      SSupportVersions supportVer = CameraSupportedVersions;
      props.SupportedVersions = supportVer;
      cameraObj = Project.get_Cameras(m_camera);

      #region Camera orientation dependent properties

      // approach point
      if (mode == EPropertyMode.All || IsRobotCameraCal && (m_cameraOrientation != ECameraOrientation.FixedDownward || m_refType == EReferenceType.EndEffector))
      {
        // && binds before ||, so All mode always shows the approach point. Otherwise it shows only
        // for a robot camera that is not FixedDownward, or that is FixedDownward with an
        // end-effector reference.
        propItem = props.Create((int)EVisionProps.VP_APPROACHPOINT, "ApproachPoint", (int)ECaptions.CalApproachPointCaption,
                               (int)ECaptions.CalApproachPointPopup, m_approachPoint, "", null, true, EPropValueStyle.EllipsesButton);
        valStr = (ApproachPointEnabled) ? "Enabled" : "Disabled";
        propItem.ValueText = valStr;
      }

      // auto reference properties
      if (mode == EPropertyMode.All || IsRobotCameraCal)
      {
        switch (m_cameraOrientation)
        {
          case ECameraOrientation.Standalone:
          case ECameraOrientation.Conveyor:
            autoCamEnabled = false;
            break;

          case ECameraOrientation.FixedDownward:
            autoCamEnabled = (m_refType == EReferenceType.EndEffector) ? true : false;
            break;

          default:
            autoCamEnabled = true;
            break;
        }

        if (mode == EPropertyMode.All || autoCamEnabled == true)
        {
          props.Create((int)EVisionProps.VP_AUTOCAMPOINTS, "AutoCamPoints", (int)ECaptions.CalAutoCamPointsCaption, (int)ECaptions.CalAutoCamPointsPopup, m_autoCamPoints, "", null, true, EPropValueStyle.DropDown);
        }

        if (mode == EPropertyMode.All || CanAutoReference)
        {
          props.Create((int)EVisionProps.VP_AUTOREFERENCE, "AutoReference", "AutoReference", (int)ECaptions.CalAutoReferenceCaption, (int)ECaptions.CalAutoReferencePopup, EPropRelation.Parent, m_autoReference, "", null, true, EPropValueStyle.DropDown);

          propItem = props.Create((int)EVisionProps.VP_AUTOREFMODE, "Mode", "AutoRefMode", (int)ECaptions.CalAutoRefModeCaption,
                                 (int)ECaptions.CalAutoRefModePopup, EPropRelation.Child, m_autoRefMode, "", null, true, EPropValueStyle.DropDown);

          props.Create((int)EVisionProps.VP_AUTOREFINITROT, "InitRotation", "AutoRefInitRotation", (int)ECaptions.CalAutoRefInitRotationCaption, (int)ECaptions.CalAutoRefInitRotationPopup, EPropRelation.Child, m_autoRefInitRotation, "deg", null, true, EPropValueStyle.Edit, EPropEditStyle.PosNegFloat, 7, "");

          // J2 has no final rotation, since its arm-set search computes one.
          if (m_cameraOrientation != ECameraOrientation.MobileJ2)
            props.Create((int)EVisionProps.VP_AUTOREFFINALROT, "FinalRotation", "AutoRefFinalRotation", (int)ECaptions.CalAutoRefFinalRotationCaption, (int)ECaptions.CalAutoRefFinalRotationPopup, EPropRelation.Child, m_autoRefFinalRotation, "deg", null, true, EPropValueStyle.Edit, EPropEditStyle.PosNegFloat, 8, "");

          props.Create((int)EVisionProps.VP_AUTOREFTOLERANCE, "Tolerance", "AutoRefTolerance", (int)ECaptions.CalAutoRefToleranceCaption, (int)ECaptions.CalAutoRefTolerancePopup, EPropRelation.Child, m_autoRefTolerance, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosFloat, 5, "");
        }
      }

      // camera
      props.Create((int)EVisionProps.VP_CAMERA, "Camera", (int)ECaptions.CalCameraCaption, (int)ECaptions.CalCameraPopup, m_camera, "", null, true, EPropValueStyle.DropDown);

      // orientation
      props.Create((int)EVisionProps.VP_CAMORIENTATION, "CameraOrientation", (int)ECaptions.CalOrientationCaption, (int)ECaptions.CalOrientationPopup, m_cameraOrientation, "", null, true, EPropValueStyle.DropDown);

      // calibration index number
      props.Create((int)EVisionProps.VP_INDEX, "Index", (int)ECaptions.CalIndexCaption, (int)ECaptions.CalIndexPopup, CalibNumber, "", null, false, EPropValueStyle.ReadOnly);
      #endregion Camera orientation dependent properties

      // distortion correction
      if (mode == EPropertyMode.All || (cameraObj != null && cameraObj.SupportedVersions.RC714))
      {
        props.Create((int)EVisionProps.VP_DISTCORRECT, "DistCorrect", "DistCorrect", 1, 0, EPropRelation.Parent, "", "", null, false, EPropValueStyle.ReadOnly);

        props.Create((int)EVisionProps.VP_DISTCORRECTENABLED, "Enabled", "DistCorrectEnabled", (int)ECaptions.CalDistCorrectEnabledCaption,
                      (int)ECaptions.CalDistCorrectEnabledPopup, EPropRelation.Child, m_distCorrectEnabled, "", null, true, EPropValueStyle.DropDown);
        propItem = props.Create((int)EVisionProps.VP_DISTCORRECTTARGETSEQ, "TargetSeq", "DistCorrectTargetSeq",
                                (int)ECaptions.CalDistCorrectTargetSeqCaption, (int)ECaptions.CalDistCorrectTargetSeqPopup, EPropRelation.Child, m_distCorrectTargetSeqNum, "", null, true, EPropValueStyle.DropDown);
        propItem.ValueText = DistCorrectTargetSequence;

        supportVer = CameraSupportedVersions;
        if (supportVer.RC733)
          props.Create((int)EVisionProps.VP_DISTCORRECTTYPE, "Type", "DistCorrectType", (int)ECaptions.CalDistCorrectTypeCaption,
                      (int)ECaptions.CalDistCorrectTypePopup, EPropRelation.Child, m_distCorrectType, "", CCalib.EDistCorrectType.TiltLens2, true, EPropValueStyle.DropDown);

        props.Create((int)EVisionProps.VP_DISTCORRECTCAL, "Cal", "DistCorrectCal", (int)ECaptions.CalDistCorrectCalCaption,
                    (int)ECaptions.CalDistCorrectCalPopup, EPropRelation.Child, "Click to calibrate ->", "", null, false, EPropValueStyle.EllipsesButton);
      }

      //Lamp
      propItem = props.Create((int)EVisionProps.VP_LAMP, "Lamp", (int)ECaptions.CalLampCaption, (int)ECaptions.CalLampPopup, m_lamp, "", null, true, EPropValueStyle.DropDown);
      // A negative lamp bit shows as "None".
      if (m_lamp < 0)
        valStr = "None";
      else
        valStr = m_lamp.ToString();
      propItem.ValueText = valStr;
      props.Create((int)EVisionProps.VP_LAMPDELAY, "LampDelay", (int)ECaptions.CalLampDelayCaption, (int)ECaptions.CalLampDelayPopup, m_lampDelay, "sec", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 2, "");

      if (mode == EPropertyMode.All || IsRobotCameraCal)
      {
        // LJM Mode number
        switch (m_cameraOrientation)
        {
          case ECameraOrientation.Standalone:
          case ECameraOrientation.Conveyor:
            autoCamEnabled = false;
            break;

          case ECameraOrientation.FixedDownward:
            autoCamEnabled = (m_refType == EReferenceType.EndEffector) ? true : false;
            break;

          default:
            autoCamEnabled = true;
            break;
        }

        if (mode == EPropertyMode.All || autoCamEnabled)
        {
          props.Create((int)EVisionProps.VP_LJMMODE, "LJMMode", (int)ECaptions.CalLJMModeCaption, (int)ECaptions.CalLJMModePopup, m_LJMMode, "", null, true, EPropValueStyle.DropDown);
          props.Create((int)EVisionProps.VP_MAXMOVEDIST, "MaxMoveDist", (int)ECaptions.CalIndexCaption, (int)ECaptions.CalIndexPopup, m_maxMoveDist, "", null, true, EPropValueStyle.Edit, EPropEditStyle.PosFloat, 5, "");
        }
      }

      // motion delay
      if (mode == EPropertyMode.All || IsRobotCameraCal)
      {
        props.Create((int)EVisionProps.VP_MOTIONDELAY, "MotionDelay", (int)ECaptions.CalMotionDelayCaption, (int)ECaptions.CalMotionDelayPopup, m_motionDelay, "ms", DEFAULT_MOTION_DELAY, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 4, "");
      }

      // name of this calibration object
      props.Create((int)EVisionProps.VP_NAME, "Name", (int)ECaptions.CalNameCaption, (int)ECaptions.CalNamePopup, m_name, "", null, true, EPropValueStyle.Edit, EPropEditStyle.AlphaNumeric, 16, "_");

      if (mode == EPropertyMode.All || IsRobotCameraCal)
      {
        // reference object type
        propItem = props.Create((int)EVisionProps.VP_REFTYPE, "ReferenceType", (int)ECaptions.CalRefTypeCaption, (int)ECaptions.CalRefTypePopup, m_refType, "", null, true, EPropValueStyle.DropDown);
        switch (m_cameraOrientation)
        {
          case ECameraOrientation.FixedDownward:
            propItem.AddChoice("Taught Points", EReferenceType.TaughtPoint);
            // End Effector is offered for FixedDownward only when the camera supports RC730.
            if (cameraObj != null && cameraObj.SupportedVersions.RC730)
              propItem.AddChoice("End Effector", EReferenceType.EndEffector);
            break;

          case ECameraOrientation.FixedUpward:
            propItem.AddChoice("End Effector", EReferenceType.EndEffector);
            break;

          default:
            propItem.AddChoice("Taught Points", EReferenceType.TaughtPoint);
            propItem.AddChoice("Upward Camera", EReferenceType.UpwardCamera);
            break;
        }

        // acceleration
        props.Create((int)EVisionProps.VP_ROBOTACCEL, "RobotAccel", (int)ECaptions.CalRobotAccelCaption, (int)ECaptions.CalRobotAccelPopup, m_robotAccel, "%", 10, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 2, "");
        // arm number
        if (UsesRobotArm)
        {
          props.Create((int)EVisionProps.VP_ROBOTARM, "RobotArm", (int)ECaptions.CalRobotArmCaption, (int)ECaptions.CalRobotArmPopup, m_robotArm, "", null, true, EPropValueStyle.DropDown);
        }

        // Z limit
        props.Create((int)EVisionProps.VP_ROBOTLIMZ, "RobotLimZ", (int)ECaptions.CalRobotLimZCaption, (int)ECaptions.CalRobotLimZPopup, m_robotLimZ, "mm", null, true, EPropValueStyle.Edit, EPropEditStyle.PosNegFloat, 9, "");

        // local number
        props.Create((int)EVisionProps.VP_ROBOTLOCAL, "RobotLocal", (int)ECaptions.CalRobotLocalCaption, (int)ECaptions.CalRobotLocalPopup, m_robotLocal, "", null, true, EPropValueStyle.DropDown);

        // controller number
        props.Create((int)EVisionProps.VP_ROBOTNUMBER, "RobotNumber", (int)ECaptions.CalRobotNumberCaption, (int)ECaptions.CalRobotNumberPopup, m_robotNumber, "", null, true, EPropValueStyle.DropDown);

        props.Create((int)EVisionProps.VP_ROBOTSPEED, "RobotSpeed", (int)ECaptions.CalRobotSpeedCaption, (int)ECaptions.CalRobotSpeedPopup, m_robotSpeed, "%", 10, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 2, "");

        // tool number
        if (UsesRobotTool)
        {
          props.Create((int)EVisionProps.VP_ROBOTTOOL, "RobotTool", (int)ECaptions.CalRobotToolCaption, (int)ECaptions.CalRobotToolPopup, m_robotTool, "", null, true, EPropValueStyle.DropDown);
        }

        // robot u axis offset
        if (cameraObj != null && cameraObj.SupportedVersions.RC71)
          props.Create((int)EVisionProps.VP_ROBOTUOFFSET, "RobotUOffset", (int)ECaptions.CalRobotUOffsetCaption, (int)ECaptions.CalRobotUOffsetPopup, m_robotUOffset, "deg", null, true, EPropValueStyle.ReadOnly, EPropEditStyle.PosNegFloat, 9, "");
      }

      // show confirmation properties
      props.Create((int)EVisionProps.VP_SHOWCONFIRMATION, "ShowConfirmation", (int)ECaptions.CalShowConfirmationCaption, (int)ECaptions.CalShowConfirmationPopup, m_showConfirmation, "", true, true, EPropValueStyle.DropDown);

      // target sequence
      propItem = props.Create((int)EVisionProps.VP_TARGETSEQ, "TargetSequence", (int)ECaptions.CalTargetSeqCaption, (int)ECaptions.CalTargetSeqPopup, m_targetSeqNum, "", null, true, EPropValueStyle.DropDown);
      propItem.ValueText = TargetSequence;

      // two reference points
      if (mode == EPropertyMode.All || IsRobotCameraCal)
      {
        props.Create((int)EVisionProps.VP_TWOPOINTREF, "TwoRefPoints", (int)ECaptions.CalTwoPointRefCaption, (int)ECaptions.CalTwoPointRefPopup, m_twoPointRef, "", false, true, EPropValueStyle.DropDown);

        // upward sequence lamp bit number
        propItem = props.Create((int)EVisionProps.VP_UPWARDLAMP, "UpwardLamp", (int)ECaptions.CalUpwardLampCaption, (int)ECaptions.CalUpwardLampPopup, m_upLamp, "", null, true, EPropValueStyle.DropDown);
        if (m_upLamp < 0)
          valStr = "None";
        else
          valStr = m_upLamp.ToString();
        propItem.ValueText = valStr;

        // upward sequence
        propItem = props.Create((int)EVisionProps.VP_UPWARDSEQ, "UpwardSequence", (int)ECaptions.CalUpwardSeqCaption, (int)ECaptions.CalUpwardSeqPopup, m_upwardSeqNum, "", null, true, EPropValueStyle.DropDown);
        propItem.ValueText = UpwardSequence;
      }
    }
    /// <summary>
    /// Retrieves all calibration results into a container used by the GUI.
    /// </summary>
    /// <param name="results">Results container used to collect the calibration results.</param>
    public void GetGUIResults(CMyProperties results)
    {
      results.RemoveAll();

      results.Create((int)EVisionProps.VP_CALCOMPLETE, "CalComplete", (int)ECaptions.CalCompleteCaption, (int)ECaptions.CalCompletePopup, "");
      results.Create((int)EVisionProps.VP_CALIMAGESIZE, "CalImageSize", (int)ECaptions.CalCalImageSizeCaption, (int)ECaptions.CalCalImageSizePopup, "");

      if (m_distCorrectEnabled)
      {
        SSupportVersions supportVer = CameraSupportedVersions;
        if (supportVer.RC714)
        {
          results.Create((int)EVisionProps.VP_DISTCORRECTCALCOMPLETE, "DistCorrectCalComplete", (int)ECaptions.CalDistCorrectCalCompleteCaption, (int)ECaptions.CalDistCorrectCalCompletePopup, "");
        }
      }

      results.Create((int)EVisionProps.VP_FOVHEIGHT, "FOVHeight", (int)ECaptions.CalFOVHeightCaption, (int)ECaptions.CalFOVHeightPopup, "mm");
      results.Create((int)EVisionProps.VP_FOVWIDTH, "FOVWidth", (int)ECaptions.CalFOVWidthCaption, (int)ECaptions.CalFOVWidthPopup, "mm");
      results.Create((int)EVisionProps.VP_XMMPERPIXEL, "XmmPerPixel", (int)ECaptions.CalXmmPerPixelCaption, (int)ECaptions.CalXmmPerPixelPopup, "mm/pixel");
      results.Create((int)EVisionProps.VP_XAVGERR, "XAvgError", (int)ECaptions.CalXAvgErrorCaption, (int)ECaptions.CalXAvgErrorPopup, "mm");
      results.Create((int)EVisionProps.VP_XMAXERR, "XMaxError", (int)ECaptions.CalXMaxErrorCaption, (int)ECaptions.CalXMaxErrorPopup, "mm");
      results.Create((int)EVisionProps.VP_XTILT, "XTilt", (int)ECaptions.CalXTiltCaption, (int)ECaptions.CalXTiltPopup, "");
      results.Create((int)EVisionProps.VP_YMMPERPIXEL, "YmmPerPixel", (int)ECaptions.CalYmmPerPixelCaption, (int)ECaptions.CalYmmPerPixelPopup, "mm/pixel");
      results.Create((int)EVisionProps.VP_YAVGERR, "YAvgError", (int)ECaptions.CalYAvgErrorCaption, (int)ECaptions.CalYAvgErrorPopup, "mm");
      results.Create((int)EVisionProps.VP_YMAXERR, "YMaxError", (int)ECaptions.CalYMaxErrorCaption, (int)ECaptions.CalYMaxErrorPopup, "mm");
      results.Create((int)EVisionProps.VP_YTILT, "YTilt", (int)ECaptions.CalYTiltCaption, (int)ECaptions.CalYTiltPopup, "");
    }

    /// <summary>
    /// Converts camera pixel coordinates into robot world coordinates.
    /// </summary>
    /// <param name="cameraLinkFrame">Object contains state of motor encoders.</param>
    /// <param name="x">Input: Camera pixel X.  Output: Robot world X.</param>
    /// <param name="y">Input: Camera pixel Y.  Output: Robot world Y.</param>
    /// <param name="u">Input: Camera angle.  Output: Robot world U.</param>
    public void GetRobotWorldCoords(CCameraLinkFrame cameraLinkFrame, ref double x, ref double y, ref double u)
    {
      double worldAngle = 0;
      double worldX = 0.0, worldY = 0.0;

      // An orientation PixelToRobotWorld rejects leaves worldX and worldY at 0, so x and y come
      // back as 0.
      PixelToRobotWorld(x, y, cameraLinkFrame, ref worldX, ref worldY);
      CamAngleToWorld(u, cameraLinkFrame, ref worldAngle);

      x = worldX;
      y = worldY;
      u = worldAngle;
    }
    /// <summary>
    /// Reads all calibration properties.
    /// </summary>
    /// <param name="wb">WBCommon object to use to read the data.</param>
    /// <returns>Retruns true if successful.</returns>
    public bool Load(CWBCommon wb)
    {
      string calKeyName = null;

      // While m_loading is true, the Changed setter does not mark Vision as changed. It is cleared
      // again at the end of Load.
      m_loading = true;
      calKeyName = "Calib" + m_calibNumber.ToString() + "/";
      wb.EnvGetValue(calKeyName + "CalApproachPoint", "", ref m_approachPoint);
      // A missing key gives false here, while the constructor defaults this flag to true.
      m_autoCamPoints = wb.EnvGetValue(calKeyName + "AutoCamPoints", false);
      m_autoReference = wb.EnvGetValue(calKeyName + "AutoReference", false);
      m_autoRefInitRotation = wb.EnvGetValue(calKeyName + "AutoRefInitRotation", AUTOREF_INITROT_ROUGH);
      m_autoRefFinalRotation = wb.EnvGetValue(calKeyName + "AutoRefFinalRotation", AUTOREF_FINALROT_ROUGH);
      // For Rough and Fine, SetAutoRefMode overwrites the initial and final rotations just read
      // with the class constants. Only Manual keeps the stored rotations. The tolerance is read
      // afterwards, so the stored tolerance wins in every mode. Default 1 is Rough.
      SetAutoRefMode((EAutoRefMode)wb.EnvGetValue(calKeyName + "AutoRefMode", 1));
      m_autoRefTolerance = wb.EnvGetValue(calKeyName + "AutoRefTolerance", AUTOREF_TOLERANCE_DEFAULT);
      m_calComplete = wb.EnvGetValue(calKeyName + "CalComplete", false);
      m_calVideoWidth = wb.EnvGetValue(calKeyName + "CalVideoWidth", 0);
      m_calVideoHeight = wb.EnvGetValue(calKeyName + "CalVideoHeight", 0);
      m_camera = wb.EnvGetValue(calKeyName + "Camera", 1);
      // Default 1 is ECameraOrientation.Standalone. The enum is stored as its integer value.
      m_cameraOrientation = (ECameraOrientation)wb.EnvGetValue(calKeyName + "CameraOrientation", 1);
      m_distCorrectEnabled = wb.EnvGetValue(calKeyName + "DistCorrectEnabled", false);
      m_distCorrectGridPitch = wb.EnvGetValue(calKeyName + "DistCorrectGridPitch", 10.0);
      m_distCorrectTargetSeqNum = wb.EnvGetValue(calKeyName + "DistCorrectTargetSeq", 0);
      // A sequence number not present in the project is reset to 0, which the properties show as
      // "None".
      if (Project[m_distCorrectTargetSeqNum] == null)
        m_distCorrectTargetSeqNum = 0; // only keep if in proj, even if invalid num
      // Default 5 is EDistCorrectType.TiltLens2, matching the constructor.
      m_distCorrectType = (EDistCorrectType)wb.EnvGetValue(calKeyName + "DistCorrectType", 5);
      m_lamp = wb.EnvGetValue(calKeyName + "Lamp", -1);
      m_lampDelay = wb.EnvGetValue(calKeyName + "LampDelay", 0);
      m_LJMMode = wb.EnvGetValue(calKeyName + "LJMMode", 0);
      m_maxMoveDist = wb.EnvGetValue(calKeyName + "MaxMoveDist", 200.0);
      m_mobileCameraArm = wb.EnvGetValue(calKeyName + "MobileCameraArm", 0);
      m_mobileCameraTool = wb.EnvGetValue(calKeyName + "MobileCameraTool", 0);
      m_motionDelay = wb.EnvGetValue(calKeyName + "MotionDelay", DEFAULT_MOTION_DELAY);
      m_pointsTaught = wb.EnvGetValue(calKeyName + "PointsTaught", false);
      // Default 1 is EReferenceType.TaughtPoint.
      m_refType = (EReferenceType)wb.EnvGetValue(calKeyName + "ReferenceType", 1);
      m_robotAccel = wb.EnvGetValue(calKeyName + "RobotAccel", 10);
      m_robotArm = wb.EnvGetValue(calKeyName + "RobotArm", 0);
      m_robotLimZ = wb.EnvGetValue(calKeyName + "RobotLimZ", 0.0);
      m_robotLocal = wb.EnvGetValue(calKeyName + "RobotLocal", 0);
      m_robotNumber = wb.EnvGetValue(calKeyName + "RobotNumber", 1);
      m_robotSpeed = wb.EnvGetValue(calKeyName + "RobotSpeed", 10);
      m_robotTool = wb.EnvGetValue(calKeyName + "RobotTool", 0);
      m_robotUOffset = wb.EnvGetValue(calKeyName + "RobotUOffset", 0.0);
      m_showConfirmation = wb.EnvGetValue(calKeyName + "ShowConfirmation", true);
      m_targetSeqNum = wb.EnvGetValue(calKeyName + "TargetSequence", 0);
      if (Project[m_targetSeqNum] == null)
        m_targetSeqNum = 0; // only keep if in proj, even if invalid num
      m_twoPointRef = wb.EnvGetValue(calKeyName + "TwoRefPoints", false);
      m_upLamp = wb.EnvGetValue(calKeyName + "UpwardLamp", -1);
      m_upwardSeqNum = wb.EnvGetValue(calKeyName + "UpwardSequence", 0);
      m_useRobotUOffset2 = wb.EnvGetValue(calKeyName + "UseRobotUOffset2", false);
      if (Project[m_upwardSeqNum] == null)
        m_upwardSeqNum = 0; // only keep if in proj, even if invalid num
      if (m_calComplete)
      {
        // The data path is only read for a completed calibration. LoadCalData uses it to write the
        // pixel-to-millimetre CSV files.
        wb.EnvGetValue(calKeyName + "CamWorldDataPath", "", ref m_camWorldDataPath);
      }
      m_loading = false;

      return true;
    }

    /// <summary>
    /// Loads all other calibration properties.
    /// </summary>
    /// <param name="rdr">Binary reader object to use to read the data.</param>
    /// <returns>Returns true if successful.</returns>
    public bool LoadCalData(System.IO.BinaryReader rdr)
    {
      int i, j;
      int x, y;
      double xR = 0.0, yR = 0.0;
      System.IO.StreamWriter xWriter = null, yWriter = null;

      // Reads exactly the fields, order and types that SaveCalData writes, so the two methods
      // change together. Each boolean is stored as an int, and any nonzero value reads as true. A
      // stream shorter than the record makes BinaryReader throw EndOfStreamException.
      m_xMaxError = rdr.ReadDouble();
      m_xAvgError = rdr.ReadDouble();
      m_yMaxError = rdr.ReadDouble();
      m_yAvgError = rdr.ReadDouble();
      m_xMMPerPixel = rdr.ReadDouble();
      m_yMMPerPixel = rdr.ReadDouble();
      for (i = 0; i < 3; i++)
      {
        for (j = 0; j < 3; j++)
        {
          m_camToCamLink[i, j] = rdr.ReadDouble();
        }
      }
      for (i = 0; i < 11; i++)
      {
        m_points[i].X = rdr.ReadDouble();
        m_points[i].Y = rdr.ReadDouble();
        m_points[i].Z = rdr.ReadDouble();
        m_points[i].U = rdr.ReadDouble();
        m_points[i].V = rdr.ReadDouble();
        m_points[i].W = rdr.ReadDouble();
        m_points[i].Lefty = ((rdr.ReadInt32() != 0) ? true : false);
        m_points[i].Below = ((rdr.ReadInt32() != 0) ? true : false);
        m_points[i].Flip = ((rdr.ReadInt32() != 0) ? true : false);
        m_points[i].Local = rdr.ReadInt32();
        m_points[i].J4Flag = rdr.ReadInt32();
        m_points[i].J6Flag = rdr.ReadInt32();
      }
      m_camToLinkAngle = rdr.ReadDouble();
      for (i = 0; i < 12; i++)
      {
        for (j = 0; j < 12; j++)
        {
          m_xCoefs[i, j] = rdr.ReadDouble();
        }
      }
      for (i = 0; i < 12; i++)
      {
        for (j = 0; j < 12; j++)
        {
          m_yCoefs[i, j] = rdr.ReadDouble();
        }
      }
      m_xTilt = rdr.ReadDouble();
      m_yTilt = rdr.ReadDouble();
      // Skipping the 20 reserved bytes leaves the stream at the first byte after the SaveCalData
      // record. ReadCalData then continues reading the extended data from that position.
      rdr.ReadBytes(20);    // reserved

      // m_camWorldDataPath is set only by Load, and only for a completed calibration. Load must
      // therefore run before this for the CSV files to be written. m_calVideoWidth and
      // m_calVideoHeight also come from Load.
      if (!Vision.ServerMode && m_calComplete)
      {
        // write .csv file for camera pixel to camera world translation
        if (!string.IsNullOrEmpty(m_camWorldDataPath))
        {
          xWriter = new System.IO.StreamWriter(m_camWorldDataPath + "\\xmmdata.csv");
          yWriter = new System.IO.StreamWriter(m_camWorldDataPath + "\\ymmdata.csv");
          // Samples the fitted surface every 10 pixels, with x in the outer loop, so rows are
          // grouped by column. A 640x480 calibration gives 64 x 48 = 3072 lines in each file, each
          // holding pixel x, pixel y and millimetres.
          for (x = 0; x < m_calVideoWidth; x += 10)
          {
            for (y = 0; y < m_calVideoHeight; y += 10)
            {
              PixelToCameraWorld(x, y, ref xR, ref yR);
              xWriter.WriteLine(String.Format("{0},{1},{2}", x, y, xR));
              yWriter.WriteLine(String.Format("{0},{1},{2}", x, y, yR));
            }
          }
          xWriter.Close();
          yWriter.Close();
        }
      }
      return true;
    }

    /// <summary>
    /// Translates input pixels into coordinates in the camera world.
    /// </summary>
    /// <param name="xPixels">X coordinate in pixels to translate</param>
    /// <param name="yPixels">Y coordinated in pixels to translate</param>
    /// <param name="xMM">The X coordinate translated into camera world.</param>
    /// <param name="yMM">The Y coordinated translate into camera world.</param>
    public void PixelToCameraWorld(double xPixels, double yPixels, ref double xMM, ref double yMM)
    {
      CMath.SurfaceFit(2, m_xCoefs, xPixels, yPixels, ref xMM);
      CMath.SurfaceFit(2, m_yCoefs, xPixels, yPixels, ref yMM);
    }

    /// <summary>
    /// Converts pixels to world coordinates using the sequence camera and camera link position provided.
    /// </summary>
    /// <param name="xPixels">Input pixel X.</param>
    /// <param name="yPixels">Input pixel Y.</param>
    /// <param name="camLinkFrame">Camera link position information.</param>
    /// <param name="xWorld">Output: Robot world X.</param>
    /// <param name="yWorld">Output: Robot world Y.</param>
    public int PixelToRobotWorld(double xPixels, double yPixels, CCameraLinkFrame camLinkFrame, ref double xWorld, ref double yWorld)
    {
      int status = 0;

      // Standalone and Conveyor are rejected. Their calibrations are checked with
      // FixedPixelToWorld directly.
      switch (m_cameraOrientation)
      {
        case ECameraOrientation.FixedDownward:
        case ECameraOrientation.FixedUpward:
          status = FixedPixelToWorld(xPixels, yPixels, ref xWorld, ref yWorld);
          break;

        case ECameraOrientation.MobileJ2:
        case ECameraOrientation.MobileJ4:
        case ECameraOrientation.MobileJ5:
        case ECameraOrientation.MobileJ6:
          status = MobilePixelToWorld(xPixels, yPixels, camLinkFrame, ref xWorld, ref yWorld);
          break;

        default:
          status = (int)EErrorCode.ecError_InvalidCalibration;
          break;
      }

      return status;
    }
    /// <summary>
    /// Determines if the controller is ready to perform calibration.
    /// </summary>
    /// <returns>Returns 0 if the controller is ready.</returns>
    public int PrepareForMotionCal()
    {
      int status = 0;
      int errorNumberToIgnore;
      int servoNumberToIgnore;

      //Call RCIF to to check for error and reset
      servoNumberToIgnore = (m_runningFromGUI) ? 4441 : 0;
      // From the GUI each check is given a code to ignore. The checks stop at the first failure:
      // errors, E-stop, safeguard, motors, then axes.
      status = Vision.RCIF.CheckErrorAndReset(servoNumberToIgnore);

      //Call RCIF to check for E-Stop
      if (status == 0)
      {
        errorNumberToIgnore = (m_runningFromGUI) ? 639 : 0; //EStopErr
        status = Vision.RCIF.CheckEStop(errorNumberToIgnore);
      }

      if (status == 0)
      {
        //Call RCIF to check for SAFEGUARD
        errorNumberToIgnore = (m_runningFromGUI) ? 640 : 0;  //SafegardErr
        status = Vision.RCIF.CheckSafeguard(errorNumberToIgnore);
      }

      //Call RCIF to check for power off
      if (status == 0)
      {
        servoNumberToIgnore = (m_runningFromGUI) ? 1173 : 0;
        status = Vision.RCIF.CheckMotorsOn(m_robotNumber, servoNumberToIgnore);
      }

      //Call RCIF to check for axes are unlocked
      if (status == 0)
      {
        servoNumberToIgnore = (m_runningFromGUI) ? 1376 : 0;
        status = Vision.RCIF.CheckAxesLocked(m_robotNumber, servoNumberToIgnore);
      }
      return status;
    }
    /// <summary>
    /// Reads all calibration properties.
    /// </summary>
    /// <param name="byteData">Byte array representing the calibration data to read.</param>
    /// <returns>Returns 0 if successful.</returns>
    public int ReadCalData(byte [] byteData)
    {
      System.IO.BinaryReader rdr = null;
      System.IO.MemoryStream ms = null;
      int status = 0;

      ms = new System.IO.MemoryStream(byteData);
      rdr = new System.IO.BinaryReader(ms);

      // Errors from the binary readers surface as exceptions, not as status. This method returns 0
      // whenever it returns normally.
      LoadCalData(rdr);
      LoadExtendedCalData(-1, rdr);
      rdr.Close();
      ms.Close();

      return status;
    }
    /// <summary>
    /// Reads all calibration properties.
    /// </summary>
    /// <param name="data">String of data delimited with commas.</param>
    /// <returns>Returns 0 if successful.</returns>
    public int ReadCalData(string data)
    {
      int i;
      string[] strArray = null;
      int status = 0;
      byte[] binData = null;
      char[] delims = { ',' };
      int ix;

      // The first field is skipped, and every later field becomes one byte. For example
      // "id,12,0,255" gives {12, 0, 255}. byte.Parse throws on an empty field (such as one left by
      // a trailing comma), a non-number or a value above 255.
      strArray = data.Split(delims);
      binData = new byte[strArray.Length - 1];
      i = 1;
      ix = 0;
      while (i < strArray.Length)
      {
        binData[ix] = byte.Parse(strArray[i]);
        i++;
        ix++;
      }
      status = ReadCalData(binData);
      return status;
    }
    /// <summary>
    /// Restores the robot settings to as current ARM, TOOL, and LOCAL before calibration.
    /// </summary>
    /// <returns>Returns 0 if successful.</returns>
    public int RestoreArmToolLocal()
    {
      int status = 0;

      status = Vision.RCIF.ExecRobotCmd(m_robotNumber, string.Format("TOOL {0}; ARM {1}", m_savedTool, m_savedArm), false, true, 5000);
      // The local is restored only if TOOL and ARM were accepted.
      if (status == 0)
      {
        Vision.RCIF.SetCurrentLocal(m_robotNumber, m_savedLocal);
      }
      return status;
    }
    /// <summary>
    /// Restores the calibration state saved before attempting calibration.
    /// </summary>
    public void RestoreState()
    {
      // Does nothing without a snapshot. A snapshot is used once and then released.
      if (m_stateCopy != null)
      {
        Copy(m_stateCopy);

        IDisposable disposableObj = m_stateCopy as IDisposable;
        if (disposableObj != null)
        {
          disposableObj.Dispose();
        }
        m_stateCopy = null;
      }
    }
    /// <summary>
    /// Converts XY robot world coordinates to calibration world coordinates.
    /// </summary>
    /// <param name="x">Input: Robot world X coordinate.  Output: Calibration world X coordinate.</param>
    /// <param name="y">Input: Robot world Y coordinate.  Output: Calibration world Y coordinate.</param>
    /// <param name="u">Input: Robot world U angle.  Output: Calibration world U angle.</param>
    public int RobotWorldToCalWorld(ref double x, ref double y, ref double u)
    {
      int status = 0;
      CRobotPoint LPoint = null;
      CRobotPoint MyPoint = null;
      CRobotPoint TempPoint = null;
      CRobotLocal MyLocal = null;

      // Inverse of CalWorldToRobotWorld, using ForwardTranslate on the same local.
      if (m_reverseCameraZ)
      {
        MyLocal = new CRobotLocal();
        LPoint = new CRobotPoint();
        MyPoint = new CRobotPoint();
        TempPoint = new CRobotPoint();

        TempPoint.W = 180.0;
        MyLocal.Define(TempPoint);
        LPoint.X = x;
        LPoint.Y = y;
        LPoint.U = u;
        MyLocal.ForwardTranslate(LPoint, MyPoint);
        x = MyPoint.X;
        y = MyPoint.Y;
        u = MyPoint.U;
      }
      return status;
    }
    /// <summary>
    /// Executes the run time calculation stage of the calibration.
    /// </summary>
    /// <param name="fromGUI">Indicates that the calibration is being called from the GUI.</param>
    public int RunCalibration(bool fromGUI)
    {
      int status = 0;

      m_calAborted = false;
      m_runningFromGUI = fromGUI;

      if (!Vision.CameraExists(Camera))
      {
        status = (int)EErrorCode.ecError_CameraNumberInvalid;
        if (m_runningFromGUI)
        {
          Utils.MsgBox(Vision.RCIF.GetErrorMsg(status), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
      }
      else if (m_distCorrectEnabled && !m_distCorrectCalComplete)
      {
        status = (int)EErrorCode.ecError_DistCorrectCalNotComplete;
        if (m_runningFromGUI)
        {
          Utils.MsgBox(beldaNor.CCaptions.GetCaption((int)ECaptions.CalDistCorrectCalNotCompleteMsg));
        }
      }
      else
      {
        // Written to the per-robot table shared with other calibrations before dispatch. These
        // values stay after calibration ends.
        CEcCommon.VDefMotionRanges[m_robotNumber].MaxMoveDist = m_maxMoveDist;
        CEcCommon.VDefMotionRanges[m_robotNumber].LJMMode = m_LJMMode;

        switch (m_cameraOrientation)
        {
          case ECameraOrientation.Standalone:
          case ECameraOrientation.Conveyor:
            status = CalStandalone();
            break;

          case ECameraOrientation.FixedDownward:
            status = CalFixedDownward();
            break;

          case ECameraOrientation.FixedUpward:
            status = CalFixedUpward();
            break;

          case ECameraOrientation.MobileJ2:
          case ECameraOrientation.MobileJ4:
          case ECameraOrientation.MobileJ5:
          case ECameraOrientation.MobileJ6:
            status = CalMobile();
            break;
        }
        if (status == 0)
        {
          Changed = true;
        }
      }

      return status;
    }
    /// <summary>
    /// Saves all calibration properties.
    /// </summary>
    /// <param name="wb">WBCommon object to use to save the data.</param>
    /// <returns>Returns true if successful.</returns>
    public bool Save(CWBCommon wb)
    {
      string calInKey = null;
      CVisProperties saveProps = null;
      System.Type propertyType = null;

      string extKeyName = null;
      calInKey = "Calib" + m_calibNumber.ToString() + "/";
      saveProps = new CVisProperties();
      // Building the list in EPropertyMode.All makes every property persist, whatever orientation,
      // reference type or firmware filter would hide it in the GUI. Keys are "Calib<n>/" plus
      // PropNameInFile. Enums are written as ints, and values of any other type are not written.
      GetGUIProps(saveProps, EPropertyMode.All);
      saveProps.ClearData();

      for (int i = 0; i < saveProps.Count; i++)
      {
        if (saveProps[i].Persistent)
        {
          propertyType = (saveProps[i].PropValue).GetType();

          if (propertyType == typeof(string))
          {
            wb.EnvSetValue(calInKey + saveProps[i].PropNameInFile, (string)saveProps[i].PropValue);
          }
          else if (propertyType == typeof(bool))
          {
            wb.EnvSetValue(calInKey + saveProps[i].PropNameInFile, (bool)saveProps[i].PropValue);
          }
          else if (propertyType == typeof(int))
          {
            wb.EnvSetValue(calInKey + saveProps[i].PropNameInFile, (int)saveProps[i].PropValue);
          }
          else if (propertyType == typeof(double))
          {
            wb.EnvSetValue(calInKey + saveProps[i].PropNameInFile, (double)saveProps[i].PropValue);
          }
          else if (propertyType.IsEnum)
          {
            wb.EnvSetValue(calInKey + saveProps[i].PropNameInFile, (int)saveProps[i].PropValue);
          }
        }
      }
      // These values are not in the GUI property list, so they are written under fixed keys that
      // Load reads back.
      wb.EnvSetValue(calInKey + "CalComplete", m_calComplete);
      wb.EnvSetValue(calInKey + "PointsTaught", m_pointsTaught);
      wb.EnvSetValue(calInKey + "CalVideoWidth", m_calVideoWidth);
      wb.EnvSetValue(calInKey + "CalVideoHeight", m_calVideoHeight);
      wb.EnvSetValue(calInKey + "ReverseCameraZ", m_reverseCameraZ);
      wb.EnvSetValue(calInKey + "UseRobotUOffset2", m_useRobotUOffset2);
      // An empty approach point and a zero mobile arm or tool are not written. Load's defaults of
      // "" and 0 reproduce them.
      if (!string.IsNullOrEmpty(m_approachPoint))
        wb.EnvSetValue(calInKey + "CalApproachPoint", m_approachPoint);
      if (m_mobileCameraArm > 0)
        wb.EnvSetValue(calInKey + "MobileCameraArm", m_mobileCameraArm);
      if (m_mobileCameraTool > 0)
        wb.EnvSetValue(calInKey + "MobileCameraTool", m_mobileCameraTool);

      // save the distortion correction parameters into the project file
      if (m_distPropsInVisFile && m_distCorrectCalComplete)
      {
        // Written only when the DistPropsInVisFile registry value was set when this object was
        // constructed and the distortion calibration is complete.
        extKeyName = calInKey + "DistortionCorrection/";
        wb.EnvSetValue(extKeyName + "Lens/k1", m_distortion.Lens.k1);
        wb.EnvSetValue(extKeyName + "Lens/k2", m_distortion.Lens.k2);
        wb.EnvSetValue(extKeyName + "Lens/k3", m_distortion.Lens.k3);
        wb.EnvSetValue(extKeyName + "Lens/p1", m_distortion.Lens.p1);
        wb.EnvSetValue(extKeyName + "Lens/p2", m_distortion.Lens.p2);
        wb.EnvSetValue(extKeyName + "Homography/a", m_distortion.Homography.a);
        wb.EnvSetValue(extKeyName + "Homography/b", m_distortion.Homography.b);
        wb.EnvSetValue(extKeyName + "Homography/c", m_distortion.Homography.c);
        wb.EnvSetValue(extKeyName + "Homography/d", m_distortion.Homography.d);
        wb.EnvSetValue(extKeyName + "Homography/e", m_distortion.Homography.e);
        wb.EnvSetValue(extKeyName + "Homography/f", m_distortion.Homography.f);
        wb.EnvSetValue(extKeyName + "Homography/g", m_distortion.Homography.g);
        wb.EnvSetValue(extKeyName + "Homography/h", m_distortion.Homography.h);
        wb.EnvSetValue(extKeyName + "Homography/i", m_distortion.Homography.i);
        wb.EnvSetValue(extKeyName + "Props/angle", m_distortion.Props.angle);
        wb.EnvSetValue(extKeyName + "Props/centerXimd", m_distortion.Props.centerXimd);
        wb.EnvSetValue(extKeyName + "Props/centerXims", m_distortion.Props.centerXims);
        wb.EnvSetValue(extKeyName + "Props/centerYimd", m_distortion.Props.centerYimd);
        wb.EnvSetValue(extKeyName + "Props/centerYims", m_distortion.Props.centerYims);
        wb.EnvSetValue(extKeyName + "Props/scale", m_distortion.Props.scale);
      }

      if (m_savePoints)
      {
        // SaveCalPoints clears m_savePoints only after the file has been written, so a failed open
        // leaves it set for the next Save.
        SaveCalPoints();
      }
      return true;
    }
    /// <summary>
    /// Saves the robot ARM, TOOL, and LOCAL settigns before starting calibration.
    /// </summary>
    /// <returns>Returns 0 if successful.</returns>
    public int SaveArmToolLocal()
    {
      int status = 0;
      string[] splitStr = null;
      char[] delims = { ' ' };
      string strResult = null;

      status = Vision.RCIF.ExecRobotCmd(m_robotNumber, "PRINT ARM,TOOL", ref strResult, false, true, 3000);
      if (status == 0)
      {
        if (!string.IsNullOrEmpty(strResult))
        {
          // The first two space-separated tokens are arm and tool. An empty reply keeps the
          // previous saved values, and fewer than two tokens makes the index throw.
          splitStr = strResult.Split(delims, StringSplitOptions.RemoveEmptyEntries);
          m_savedArm = Int32.Parse(splitStr[0]);
          m_savedTool = Int32.Parse(splitStr[1]);
        }
        Vision.RCIF.GetCurrentLocal(m_robotNumber, ref m_savedLocal);
      }
      return status;
    }
    /// <summary>
    /// Saves all calibration properties.
    /// </summary>
    /// <param name="wtr">Binary writer object.</param>
    /// <returns>Returns true if successful.</returns>
    public bool SaveCalData(System.IO.BinaryWriter wtr)
    {
      int i, j;

      wtr.Write(m_xMaxError);
      wtr.Write(m_xAvgError);
      wtr.Write(m_yMaxError);
      wtr.Write(m_yAvgError);
      wtr.Write(m_xMMPerPixel);
      wtr.Write(m_yMMPerPixel);
      for (i = 0; i < 3; i++)
      {
        for (j = 0; j < 3; j++)
        {
          wtr.Write(m_camToCamLink[i, j]);
        }
      }

      for (i = 0; i < 11; i++)
      {
        wtr.Write(m_points[i].X);
        wtr.Write(m_points[i].Y);
        wtr.Write(m_points[i].Z);
        wtr.Write(m_points[i].U);
        wtr.Write(m_points[i].V);
        wtr.Write(m_points[i].W);
        wtr.Write((m_points[i].Lefty) ? 1 : 0);
        wtr.Write((m_points[i].Below) ? 1 : 0);
        wtr.Write((m_points[i].Flip) ? 1 : 0);
        wtr.Write(m_points[i].Local);
        wtr.Write(m_points[i].J4Flag);
        wtr.Write(m_points[i].J6Flag);
      }
      wtr.Write(m_camToLinkAngle);
      for (i = 0; i < 12; i++)
      {
        for (j = 0; j < 12; j++)
        {
          wtr.Write(m_xCoefs[i, j]);
        }
      }
      for (i = 0; i < 12; i++)
      {
        for (j = 0; j < 12; j++)
        {
          wtr.Write(m_yCoefs[i, j]);
        }
      }
      wtr.Write(m_xTilt);
      wtr.Write(m_yTilt);

      byte[] byteArray = new byte[20];
      Array.Clear(byteArray, 0, byteArray.Length);

      wtr.Write(byteArray); // reserved
      return true;
    }

    /// <summary>
    /// Saves the calibration points file and sends it to the controller.
    /// </summary>
    public void SaveCalPoints()
    {
      int i;
      CWBCommon wb = null;
      int calPtsRecordVersion;
      string calPtsFilePath = null;
      int status = 0;

      wb = new CWBCommon();
      // Cleared before the file is opened, so a failed open still drops the pending rename save.
      m_needSaveCalPointsBeforeLoad = false;
      status = 0;
      calPtsFilePath = Project.ProjectDir + Name + ".pts";
      if (!wb.EnvOpenFile(calPtsFilePath))
      {
        return;
      }
      // always write at least 10 points for backward compatibility
      calPtsRecordVersion = wb.EnvGetValue("NumberOfPoints", 10);
      // Keeps any larger point count already in the file, and raises a smaller one to 10.
      if (calPtsRecordVersion < 10)
        calPtsRecordVersion = 10;
      wb.EnvSetValue("Version", "2.0.0");
      wb.EnvSetValue("NumberOfPoints", calPtsRecordVersion);

      // Points 0 to 9 go to records 1 to 10. Index 10 of m_points is never written. The middle row
      // is labelled right to left: index 4 is CenterRight and 6 is CenterLeft.
      for (i = 0; i <= 9; i++)
      {
        m_points[i].Number = i;
        switch (i)
        {
          case 0:
            m_points[i].Label = "Reference";
            break;

          case 1:
            m_points[i].Label = "UpperLeft";
            break;

          case 2:
            m_points[i].Label = "UpperCenter";
            break;

          case 3:
            m_points[i].Label = "UpperRight";
            break;

          case 4:
            m_points[i].Label = "CenterRight";
            break;

          case 5:
            m_points[i].Label = "Center";
            break;

          case 6:
            m_points[i].Label = "CenterLeft";
            break;

          case 7:
            m_points[i].Label = "LowerLeft";
            break;

          case 8:
            m_points[i].Label = "LowerCenter";
            break;

          case 9:
            m_points[i].Label = "LowerRight";
            break;
        }
        m_points[i].Write(wb, i + 1);
      }

      wb.EnvFlushFile();
      wb.EnvCloseFile();

      // A CV slave only writes the local file. Otherwise the file is registered with the
      // controller numbered m_robotNumber and then sent to it.
      if (!Utils.CVSlave)
      {
        Vision.RCIF.AddPointFile(m_robotNumber, Name + ".pts");
        Vision.RCIF.SendFileToController(Name + ".pts");
      }
      m_savePoints = false;
    }

    /// <summary>
    /// Save the extended calibration data after the calibration data.
    /// </summary>
    /// <param name="wtr">Binary writer.</param>
    public void SaveExtendedCalData(System.IO.BinaryWriter wtr)
    {
      //save point checking flag
      if (m_calComplete)
        wtr.Write(1);
      else
        wtr.Write(0);

      //save dist correct flag
      if (m_distCorrectCalComplete)
        wtr.Write(1);
      else
        wtr.Write(0);
      // The body of this block is 180 bytes: 2 flag ints, 5 lens and 9 homography doubles, the int
      // 52, 6 property doubles, then the reverse-Z and UOffset2 ints. SaveExtendedCalDataHeader
      // writes the same 180 as (4*2)+(8*20)+4+(4*2), and GetCalDataSize counts it, so all three
      // change together.
      wtr.Write(m_distortion.Lens.k1);
      wtr.Write(m_distortion.Lens.k2);
      wtr.Write(m_distortion.Lens.k3);
      wtr.Write(m_distortion.Lens.p1);
      wtr.Write(m_distortion.Lens.p2);
      wtr.Write(m_distortion.Homography.a);
      wtr.Write(m_distortion.Homography.b);
      wtr.Write(m_distortion.Homography.c);
      wtr.Write(m_distortion.Homography.d);
      wtr.Write(m_distortion.Homography.e);
      wtr.Write(m_distortion.Homography.f);
      wtr.Write(m_distortion.Homography.g);
      wtr.Write(m_distortion.Homography.h);
      wtr.Write(m_distortion.Homography.i);

      // The property doubles follow in the order angle, Xims, Yims, Ximd, Yimd, scale. That is not
      // the field order of SDistProps, so any reader of this block has to follow the order written
      // here.
      wtr.Write(52); // NOTE: hardcoded length of the struct due to project backwards compatibility, beginning value can't be changed
      wtr.Write(m_distortion.Props.angle);
      wtr.Write(m_distortion.Props.centerXims);
      wtr.Write(m_distortion.Props.centerYims);
      wtr.Write(m_distortion.Props.centerXimd);
      wtr.Write(m_distortion.Props.centerYimd);
      wtr.Write(m_distortion.Props.scale);
      // END of saving distortion correction parameters

      //saves reverse z purpose: this was made a class member and persisted so it doesn't have to be calculated everytime
      if (m_reverseCameraZ)
        wtr.Write(1);
      else
        wtr.Write(0);
      //END of saving reverse z

      //save robot uoffset2 value
      if (m_useRobotUOffset2)
        wtr.Write(1);
      else
        wtr.Write(0);
    }

    /// <summary>
    /// Reads the extended calibration data SaveExtendedCalData wrote, in the same order.
    /// sectionLength is the length the header gives for one calibration (-1 when the data has no
    /// header): fields past it are left as they are, and bytes beyond the known fields are
    /// skipped.
    /// </summary>
    /// <param name="sectionLength">Bytes of extended data per calibration, or -1.</param>
    /// <param name="rdr">Binary reader.</param>
    public void LoadExtendedCalData(int sectionLength, System.IO.BinaryReader rdr)
    {
      int left = (sectionLength < 0) ? int.MaxValue : sectionLength;

      if (left >= 4) { m_calComplete = (rdr.ReadInt32() != 0); left -= 4; }
      if (left >= 4) { m_distCorrectCalComplete = (rdr.ReadInt32() != 0); left -= 4; }
      if (left >= 8 * 14)
      {
        m_distortion.Lens.k1 = rdr.ReadDouble();
        m_distortion.Lens.k2 = rdr.ReadDouble();
        m_distortion.Lens.k3 = rdr.ReadDouble();
        m_distortion.Lens.p1 = rdr.ReadDouble();
        m_distortion.Lens.p2 = rdr.ReadDouble();
        m_distortion.Homography.a = rdr.ReadDouble();
        m_distortion.Homography.b = rdr.ReadDouble();
        m_distortion.Homography.c = rdr.ReadDouble();
        m_distortion.Homography.d = rdr.ReadDouble();
        m_distortion.Homography.e = rdr.ReadDouble();
        m_distortion.Homography.f = rdr.ReadDouble();
        m_distortion.Homography.g = rdr.ReadDouble();
        m_distortion.Homography.h = rdr.ReadDouble();
        m_distortion.Homography.i = rdr.ReadDouble();
        left -= 8 * 14;
      }
      if (left >= 4 + 8 * 6)
      {
        rdr.ReadInt32(); // property block length, always 52
        m_distortion.Props.angle = rdr.ReadDouble();
        m_distortion.Props.centerXims = rdr.ReadDouble();
        m_distortion.Props.centerYims = rdr.ReadDouble();
        m_distortion.Props.centerXimd = rdr.ReadDouble();
        m_distortion.Props.centerYimd = rdr.ReadDouble();
        m_distortion.Props.scale = rdr.ReadDouble();
        left -= 4 + 8 * 6;
      }
      if (left >= 4) { m_reverseCameraZ = (rdr.ReadInt32() != 0); left -= 4; }
      if (left >= 4) { m_useRobotUOffset2 = (rdr.ReadInt32() != 0); left -= 4; }
      if (sectionLength >= 0 && left > 0)
      {
        rdr.ReadBytes(left);
      }
    }

    /// <summary>
    /// Saves the extended calibration data header to the file
    /// </summary>
    /// <param name="wtr">Binary writer.</param>
    public static void SaveExtendedCalDataHeader(System.IO.BinaryWriter wtr)
    {
      //Beginning of the section we write
      //save id of 1 for the standard save format for the calibration class data
      wtr.Write(1);
      //save the length of the section in this exported project
      wtr.Write((uint)((sizeof(int) * 2) + (sizeof(double) * 20) + sizeof(int) + (sizeof(int) * 2)));
      //End of the section we write

      //Amount of data to read depends on the length that was written here in this header
    }
    ///<summary>
    /// Save the calibration state into a copy object for transferring back from calibration attempts.
    ///</summary>
    public void SaveState()
    {
      if (m_stateCopy != null)
      {
        IDisposable disposableObj = m_stateCopy as IDisposable;
        if (disposableObj != null)
        {
          disposableObj.Dispose();
        }
      }
      // The snapshot is a fresh object, so constructor side effects such as registry reads happen
      // again.
      m_stateCopy = new CCalib(Vision);
      m_stateCopy.Copy(this);
    }
    /// <summary>
    /// Search for one calibration mark with a sequence: its last step must find the mark as
    /// its first result.
    /// </summary>
    /// <param name="seqNum">Number of the sequence that finds the mark.</param>
    /// <param name="x">Output: Camera pixel X of the mark.</param>
    /// <param name="y">Output: Camera pixel Y of the mark.</param>
    /// <returns>Returns 0 if successful.</returns>
    public int SearchCalMark(int seqNum, ref double x, ref double y)
    {
      int status = 0;
      CVisionSequence seqObj;
      CVisionObject visObj;

      seqObj = Project[seqNum];
      if (seqObj == null || seqObj.Objects.Count == 0)
      {
        return (int)EErrorCode.ecError_UndefinedTargetSequence;
      }
      // The sequence and camera selected here stay current in Vision after the search.
      if (Vision.CurrentSequence != seqObj)
      {
        Vision.CurrentSequence = seqObj;
      }
      if (Vision.CurrentCamera != seqObj.Camera)
      {
        Vision.CurrentCamera = seqObj.Camera;
      }
      seqObj.Erase();
      status = seqObj.Run();
      Vision.NewVideoReady = true;
      Vision.UpdateVideo();
      if (status != 0)
      {
        return status;
      }
      visObj = seqObj[seqObj.Objects.Count];
      if (visObj.NumOfResults < 1 || !visObj.get_Found(1))
      {
        Vision.LogDebugMsg(beldaNor.CCaptions.GetCaption((int)ECaptions.CalOneDotNotFoundMsg));
        return (int)EErrorCode.ecError_AllTargetPointsNotFound;
      }
      x = visObj.get_PixelX(1);
      y = visObj.get_PixelY(1);
      return status;
    }
    /// <summary>
    /// Distortion calibration: the target sequence finds the dots of a grid target (grid pitch
    /// DistCorrectGridPitch); each dot is given its place in the ideal grid and the correction
    /// (homography for the tilt types, radial lens coefficients for the lens types) is fitted to
    /// map the found dots onto it.
    /// </summary>
    /// <param name="showMessages">True when called from the GUI, to show the result.</param>
    /// <returns>Returns 0 if successful.</returns>
    public int CalDistortionCorrection(bool showMessages)
    {
      int status = 0;
      CVisionSequence seqObj;
      CVisionObject visObj;
      int i, count;

      if (m_distCorrectTargetSeqNum == 0 || Project[m_distCorrectTargetSeqNum] == null)
      {
        status = (int)EErrorCode.ecError_UndefinedTargetSequence;
        if (showMessages)
          Utils.MsgBox(CErrorMessages.GetErrorMessage(status), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return status;
      }
      seqObj = Project[m_distCorrectTargetSeqNum];
      if (seqObj.Objects.Count == 0)
        return (int)EErrorCode.ecError_UndefinedTargetSequence;
      Vision.CurrentSequence = seqObj;
      seqObj.Erase();
      status = seqObj.Run();
      Vision.NewVideoReady = true;
      Vision.UpdateVideo();
      if (status != 0)
      {
        if (showMessages)
          Utils.MsgBox(CErrorMessages.GetErrorMessage(status), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return status;
      }
      visObj = seqObj[seqObj.Objects.Count];
      count = 0;
      double[] xs = new double[visObj.NumOfResults];
      double[] ys = new double[visObj.NumOfResults];
      for (i = 1; i <= visObj.NumOfResults; i++)
      {
        if (visObj.get_Found(i))
        {
          xs[count] = visObj.get_PixelX(i);
          ys[count] = visObj.get_PixelY(i);
          count++;
        }
      }
      // A homography needs at least 4 points; 9 (a 3 x 3 grid) also fix the lens terms.
      if (count < 9)
      {
        status = (int)EErrorCode.ecError_AllTargetPointsNotFound;
        if (showMessages)
          Utils.MsgBox(CErrorMessages.GetErrorMessage(status), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return status;
      }
      Array.Resize(ref xs, count);
      Array.Resize(ref ys, count);
      status = EstimateDistortion(xs, ys, seqObj.VideoWidth / 2.0, seqObj.VideoHeight / 2.0, m_distCorrectType, ref m_distortion);
      if (status != 0)
      {
        if (showMessages)
          Utils.MsgBox(CErrorMessages.GetErrorMessage(status), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return status;
      }
      m_distCorrectCalComplete = true;
      Changed = true;
      return 0;
    }
    /// <summary>
    /// Fits the distortion correction to found grid dots (pixels). The dot nearest the image
    /// centre is the grid origin; the median distance to the nearest neighbour is the grid pitch
    /// in pixels and the direction to it the grid angle.
    /// </summary>
    public static int EstimateDistortion(double[] xs, double[] ys, double centerX, double centerY, EDistCorrectType type, ref SDistortion dist)
    {
      int n = xs.Length;
      int i, j, origin = 0;
      double best = double.MaxValue;
      double[] nearDist = new double[n];
      double[] nearAngle = new double[n];

      for (i = 0; i < n; i++)
      {
        double d = (xs[i] - centerX) * (xs[i] - centerX) + (ys[i] - centerY) * (ys[i] - centerY);
        if (d < best) { best = d; origin = i; }
        nearDist[i] = double.MaxValue;
        for (j = 0; j < n; j++)
        {
          if (j == i) continue;
          d = Math.Sqrt((xs[j] - xs[i]) * (xs[j] - xs[i]) + (ys[j] - ys[i]) * (ys[j] - ys[i]));
          if (d < nearDist[i])
          {
            nearDist[i] = d;
            // Folded into -45..45 degrees: the grid looks the same every 90 degrees.
            double a = Math.Atan2(ys[j] - ys[i], xs[j] - xs[i]);
            while (a > Math.PI / 4) a -= Math.PI / 2;
            while (a <= -Math.PI / 4) a += Math.PI / 2;
            nearAngle[i] = a;
          }
        }
      }
      double[] sorted = (double[])nearDist.Clone();
      Array.Sort(sorted);
      double pitch = sorted[n / 2];
      double angle = nearAngle[origin];
      if (pitch <= 0)
        return (int)EErrorCode.ecError_InvalidTarget;

      // Ideal place of every dot: its grid index times the pitch, in the grid's own frame,
      // turned back by the grid angle about the origin dot.
      double cosA = Math.Cos(angle), sinA = Math.Sin(angle);
      double[] xd = new double[n];
      double[] yd = new double[n];
      for (i = 0; i < n; i++)
      {
        double dx = xs[i] - xs[origin], dy = ys[i] - ys[origin];
        double gi = Math.Round((dx * cosA + dy * sinA) / pitch);
        double gj = Math.Round((-dx * sinA + dy * cosA) / pitch);
        xd[i] = xs[origin] + (gi * cosA - gj * sinA) * pitch;
        yd[i] = ys[origin] + (gi * sinA + gj * cosA) * pitch;
      }

      bool tilt = (type == EDistCorrectType.Tilt || type == EDistCorrectType.TiltLens1 || type == EDistCorrectType.TiltLens2);
      int lensTerms = (type == EDistCorrectType.Lens1 || type == EDistCorrectType.TiltLens1) ? 1 :
        ((type == EDistCorrectType.Lens2 || type == EDistCorrectType.TiltLens2) ? 2 : 0);

      // Homography (found -> ideal): a x + b y + c - g x X - h y X = X and
      // d x + e y + f - g x Y - h y Y = Y for each dot, solved by least squares. Without tilt
      // g and h stay 0 (an affine fit).
      int unknowns = tilt ? 8 : 6;
      double[,] ata = new double[unknowns, unknowns];
      double[] atb = new double[unknowns];
      double[] row = new double[unknowns];
      for (i = 0; i < n; i++)
      {
        for (int k = 0; k < 2; k++)
        {
          Array.Clear(row, 0, unknowns);
          double target = (k == 0) ? xd[i] : yd[i];
          row[k * 3 + 0] = xs[i];
          row[k * 3 + 1] = ys[i];
          row[k * 3 + 2] = 1.0;
          if (tilt)
          {
            row[6] = -xs[i] * target;
            row[7] = -ys[i] * target;
          }
          for (int r = 0; r < unknowns; r++)
          {
            atb[r] += row[r] * target;
            for (int c = 0; c < unknowns; c++)
              ata[r, c] += row[r] * row[c];
          }
        }
      }
      double[] h = SolveLinear(ata, atb);
      if (h == null)
        return (int)EErrorCode.ecError_InvalidTarget;
      dist.Homography.a = h[0]; dist.Homography.b = h[1]; dist.Homography.c = h[2];
      dist.Homography.d = h[3]; dist.Homography.e = h[4]; dist.Homography.f = h[5];
      dist.Homography.g = tilt ? h[6] : 0.0; dist.Homography.h = tilt ? h[7] : 0.0;
      dist.Homography.i = 1.0;

      // Radial lens terms on what the homography leaves: ideal = mapped + (mapped - centre) *
      // (k1 r^2 + k2 r^4), r in units of the image half-diagonal.
      dist.Lens.k1 = dist.Lens.k2 = dist.Lens.k3 = dist.Lens.p1 = dist.Lens.p2 = 0.0;
      if (lensTerms > 0)
      {
        double norm = Math.Sqrt(centerX * centerX + centerY * centerY);
        double[,] ltl = new double[lensTerms, lensTerms];
        double[] ltb = new double[lensTerms];
        for (i = 0; i < n; i++)
        {
          double w = dist.Homography.g * xs[i] + dist.Homography.h * ys[i] + 1.0;
          double mx = (h[0] * xs[i] + h[1] * ys[i] + h[2]) / w;
          double my = (h[3] * xs[i] + h[4] * ys[i] + h[5]) / w;
          double ux = (mx - centerX) / norm, uy = (my - centerY) / norm;
          double r2 = ux * ux + uy * uy;
          for (int k = 0; k < 2; k++)
          {
            double u = (k == 0) ? ux : uy;
            double res = ((k == 0) ? (xd[i] - mx) : (yd[i] - my)) / norm;
            double[] l = new double[] { u * r2, u * r2 * r2 };
            for (int r = 0; r < lensTerms; r++)
            {
              ltb[r] += l[r] * res;
              for (int c = 0; c < lensTerms; c++)
                ltl[r, c] += l[r] * l[c];
            }
          }
        }
        double[] kk = SolveLinear(ltl, ltb);
        if (kk != null)
        {
          dist.Lens.k1 = kk[0];
          if (lensTerms > 1) dist.Lens.k2 = kk[1];
        }
      }

      dist.Props.centerXims = centerX;
      dist.Props.centerYims = centerY;
      dist.Props.centerXimd = centerX;
      dist.Props.centerYimd = centerY;
      dist.Props.angle = angle * 180.0 / Math.PI;
      dist.Props.scale = 1.0;
      return 0;
    }
    /// <summary>
    /// Solves a x = b by Gaussian elimination with partial pivoting; null when singular.
    /// </summary>
    private static double[] SolveLinear(double[,] a, double[] b)
    {
      int n = b.Length;
      double[,] m = (double[,])a.Clone();
      double[] v = (double[])b.Clone();
      for (int col = 0; col < n; col++)
      {
        int piv = col;
        for (int r = col + 1; r < n; r++)
          if (Math.Abs(m[r, col]) > Math.Abs(m[piv, col])) piv = r;
        if (Math.Abs(m[piv, col]) < 1e-12)
          return null;
        if (piv != col)
        {
          for (int c = 0; c < n; c++) { double t = m[col, c]; m[col, c] = m[piv, c]; m[piv, c] = t; }
          double tv = v[col]; v[col] = v[piv]; v[piv] = tv;
        }
        for (int r = col + 1; r < n; r++)
        {
          double f = m[r, col] / m[col, col];
          for (int c = col; c < n; c++) m[r, c] -= f * m[col, c];
          v[r] -= f * v[col];
        }
      }
      double[] x = new double[n];
      for (int r = n - 1; r >= 0; r--)
      {
        double s = v[r];
        for (int c = r + 1; c < n; c++) s -= m[r, c] * x[c];
        x[r] = s / m[r, r];
      }
      return x;
    }
    /// <summary>
    /// Search for the calibration target using the target sequence.
    /// </summary>
    /// <param name="vpoints">Captured camera pixel points.</param>
    /// <returns>Returns 0 if successful.</returns>
    public int SearchCalMarks(SCoord[] vpoints)
    {
      int status = 0;
      SCoord[] eye = null;
      CVisionSequence seqObj;
      bool swapped;
      CVisionObject visObj;
      double X;
      double Y;
      string messageStr = null;
      bool marksFound = true;

      // Marks are stored in indices 1 to 9, and index 0 is unused. vpoints must therefore hold at
      // least 10 entries.
      eye = new SCoord[10];
      seqObj = Project[m_targetSeqNum];
      // The sequence and camera selected here stay current in Vision after the search.
      if (Vision.CurrentSequence != seqObj)
      {
        Vision.CurrentSequence = seqObj;
      }
      if (Vision.CurrentCamera != seqObj.Camera)
      {
        Vision.CurrentCamera = seqObj.Camera;
      }
      seqObj.Erase();
      Vision.PaintImage();
      seqObj.Run();
      Vision.NewVideoReady = true;
      Vision.UpdateVideo();
      int count = seqObj.Objects.Count;
      // Two target layouts are accepted. With fewer than 9 objects, the last object (index count)
      // must return at least 9 results. Otherwise each of the last nine objects supplies result 1.
      if (seqObj.Objects.Count < 9)
      {
        visObj = seqObj[count];
        if (visObj.NumOfResults < 9)
        {
          status = (int)EErrorCode.ecError_CodeSequenceIncompatible;
          messageStr = beldaNor.CCaptions.GetCaption((int)ECaptions.CalNotEnoughDotsMsg);
        }
        else
        {
          for (int i = 1; i <= 9; i++)
          {
            if (!visObj.get_Found(i))
            {
              status = (int)EErrorCode.ecError_AllTargetPointsNotFound;
              messageStr = beldaNor.CCaptions.GetCaption((int)ECaptions.CalOneDotNotFoundMsg);
              marksFound = false;
              break;
            }
            eye[i].x = visObj.get_PixelX(i);
            eye[i].y = visObj.get_PixelY(i);
          }
        }
      }
      else
      {
        int lastIndex = count;
        int eyeIndex = 1;
        // Takes objects count - 8 through count, for example objects 4 to 12 when count is 12.
        for (int i = lastIndex - 8; i <= lastIndex; i++)
        {
          visObj = seqObj[i];
          if (!visObj.get_Found(1))
          {
            status = (int)EErrorCode.ecError_AllTargetPointsNotFound;
            messageStr = beldaNor.CCaptions.GetCaption((int)ECaptions.CalOneDotNotFoundMsg);
            marksFound = false;
            break;
          }
          eye[eyeIndex].x = visObj.get_PixelX(1);
          eye[eyeIndex].y = visObj.get_PixelY(1);
          eyeIndex++;
        }
      }

      if (marksFound)
      {
        // Sorts all nine marks by image y. The rows separate correctly only while every mark of an
        // upper row has a smaller y than every mark of the row below, so a target rotated far
        // enough mixes rows.
        do
        {
          swapped = false;
          for (int i = 1; i <= 8; i++)
          {
            if (eye[i + 1].y < eye[i].y)
            {
              X = eye[i].x;
              Y = eye[i].y;
              eye[i].x = eye[i + 1].x;
              eye[i].y = eye[i + 1].y;
              eye[i + 1].x = X;
              eye[i + 1].y = Y;
              swapped = true;
            }
          }
        }
        while (swapped);

        // Each row of three (1-3, 4-6, 7-9) is then sorted by x, giving row-major order from the
        // top-left mark.
        do
        {
          swapped = false;
          for (int i = 1; i <= 2; i++)
          {
            if (eye[i + 1].x < eye[i].x)
            {
              X = eye[i].x;
              Y = eye[i].y;
              eye[i].x = eye[i + 1].x;
              eye[i].y = eye[i + 1].y;
              eye[i + 1].x = X;
              eye[i + 1].y = Y;
              swapped = true;
            }
          }
        }
        while (swapped);

        do
        {
          swapped = false;
          for (int i = 4; i <= 5; i++)
          {
            if (eye[i + 1].x < eye[i].x)
            {
              X = eye[i].x;
              Y = eye[i].y;
              eye[i].x = eye[i + 1].x;
              eye[i].y = eye[i + 1].y;
              eye[i + 1].x = X;
              eye[i + 1].y = Y;
              swapped = true;
            }
          }
        }
        while (swapped);

        do
        {
          swapped = false;
          for (int i = 7; i <= 8; i++)
          {
            if (eye[i + 1].x < eye[i].x)
            {
              X = eye[i].x;
              Y = eye[i].y;
              eye[i].x = eye[i + 1].x;
              eye[i].y = eye[i + 1].y;
              eye[i + 1].x = X;
              eye[i + 1].y = Y;
              swapped = true;
            }
          }
        }
        while (swapped);

        for (int i = 1; i <= 9; i++)
        {
          vpoints[i].x = eye[i].x;
          vpoints[i].y = eye[i].y;
        }
        // After sorting, index 4 is the leftmost and 6 the rightmost middle-row mark. For
        // FixedDownward they are exchanged.
        switch (m_cameraOrientation)
        {
          case ECameraOrientation.FixedDownward:
            vpoints[4].x = eye[6].x;
            vpoints[4].y = eye[6].y;
            vpoints[6].x = eye[4].x;
            vpoints[6].y = eye[4].y;
            break;
        }
      }

      if (m_runningFromGUI && !string.IsNullOrEmpty(messageStr))
      {
        Utils.MsgBox(messageStr, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      return status;
    }

    /// <summary>
    /// Writes the calibration data to the message queue in server mode.
    /// </summary>
    public void SendCalData()
    {
      System.IO.MemoryStream ms = null;
      System.IO.BinaryWriter wtr = null;
      CCamera cameraObj = null;

      cameraObj = Project.get_Cameras(m_camera);
      ms = new System.IO.MemoryStream();
      wtr = new System.IO.BinaryWriter(ms);

      // save internal values to binary stream
      SaveCalData(wtr);
      // Extended data is appended only when the camera supports RC714.
      if (cameraObj.SupportedVersions.RC714)
      {
        //full calibration supported, add the full calibration class data
        SaveExtendedCalData(wtr);
      }
      // Rewound so the receiver reads from the start.
      ms.Seek(0, System.IO.SeekOrigin.Begin);
      if (cameraObj.IsRealNetworkCamera)
        cameraObj.NetworkCamera.SendCalData(m_name, ms);
      else
        Vision.ServerIF.SetCalData(m_name, ms);
      wtr.Close();
      ms.Close();
    }
    /// <summary>
    /// Shows the dialog used to teach the standalone calibration points.
    /// </summary>
    /// <returns>Returns the result of the teach dialog.</returns>
    public DialogResult TeachStandalonePoints()
    {
      DialogResult result = DialogResult.Cancel;
      frmStatCalPoints frmTeachCalPoints = null;

      if (m_cameraOrientation == ECameraOrientation.Standalone || m_cameraOrientation == ECameraOrientation.Conveyor)
      {
        frmTeachCalPoints = new frmStatCalPoints(this);

        result = frmTeachCalPoints.ShowDialog();
      }
      return result;
    }

    /// <summary>
    /// Updates the calibration results in the calibration results container.
    /// </summary>
    /// <param name="results">Container to hold the calibration results.</param>
    public void UpdateGUIResults(CMyProperties results)
    {
      results.ClearValues();

      results["CalComplete"].ValueText = CVision.GetBooleanName(m_calComplete);
      // CalImageSize is read only for a completed calibration, so its error is not raised here.
      if (m_calComplete)
      {
        results["CalImageSize"].ValueText = Vision.GetImageSizeName(CalImageSize);
      }

      if (results.Contains((int)EVisionProps.VP_DISTCORRECTCALCOMPLETE))
      {
        results["DistCorrectCalComplete"].ValueText = CVision.GetBooleanName(m_distCorrectCalComplete);
      }

      if (m_calComplete)
      {
        results["FOVHeight"].ValueText = FOVHeight.ToString("0.00");
        results["FOVWidth"].ValueText = FOVWidth.ToString("0.00");
        results["XmmPerPixel"].ValueText = m_xMMPerPixel.ToString("0.0000");
        results["XAvgError"].ValueText = m_xAvgError.ToString("0.000");
        results["XMaxError"].ValueText = m_xMaxError.ToString("0.000");
        results["XTilt"].ValueText = m_xTilt.ToString("0.000");
        results["YmmPerPixel"].ValueText = m_yMMPerPixel.ToString("0.0000");
        results["YAvgError"].ValueText = m_yAvgError.ToString("0.000");
        results["YMaxError"].ValueText = m_yMaxError.ToString("0.000");
        results["YTilt"].ValueText = m_yTilt.ToString("0.000");
      }
    }
    /// <summary>
    /// Calculates the conversion ratio between mm and pixels.
    /// </summary>
    /// <param name="vPoint1">Vision point #1</param>
    /// <param name="vPoint2">Vision point #2</param>
    /// <param name="linkPoint1">Robot point #1</param>
    /// <param name="linkPoint2">Robot point #2</param>
    /// <param name="xMMPerPixel">Output: pixel ratio in the X direction.</param>
    /// <param name="yMMPerPixel">Output: pixel ratio in the Y direction.</param>
    /// <returns>Returns 0 if successful.</returns>
    private int CalcMMPerPixel(SCoord vPoint1, SCoord vPoint2, SCoord linkPoint1, SCoord linkPoint2, ref double xMMPerPixel, ref double yMMPerPixel)
    {
      int status;
      double linkDistance;
      double angle;
      double yp1, yp2, xp1, xp2;
      int h, v;

      status = 0;

      h = m_calVideoWidth;
      v = m_calVideoHeight;
      // Image y is flipped to point up (v - y). FixedUpward also mirrors x (h - x). The flips only
      // change the angle's sign and quadrant, since the ratios below are absolute values.
      switch (m_cameraOrientation)
      {
        case ECameraOrientation.FixedUpward:
          xp1 = h - vPoint1.x;
          xp2 = h - vPoint2.x;
          yp1 = v - vPoint1.y;
          yp2 = v - vPoint2.y;
          break;
        default:
          xp1 = vPoint1.x;
          xp2 = vPoint2.x;
          yp1 = v - vPoint1.y;
          yp2 = v - vPoint2.y;
          break;
      }
      angle = Math.Atan2(yp2 - yp1, xp2 - xp1);
      linkDistance = Math.Pow((Math.Pow(linkPoint2.x - linkPoint1.x, 2) + Math.Pow(linkPoint2.y - linkPoint1.y, 2)), 0.5);
      // Only the ratio along the pair's dominant direction is meaningful. Marks at (100,200) and
      // (500,200) with link points 40 mm apart give angle 0 and x = |40 / 400| = 0.1 mm/pixel. y
      // is then 0/0, which is why callers discard the other ratio. Swapping the two points gives
      // the same result.
      xMMPerPixel = Math.Abs((Math.Cos(angle) * linkDistance) / (vPoint2.x - vPoint1.x));
      yMMPerPixel = Math.Abs((Math.Sin(angle) * linkDistance) / (vPoint2.y - vPoint1.y));
      return status;
    }
    /// <summary>
    /// Calibrates the camera for a fixed, downward-pointing, non-conveyor version of the robot.
    /// </summary>
    /// <returns>Returns 0 if successful.</returns>
    private int CalFixedDownward()
    {
      int status = 0;

      switch (m_refType)
      {
        case EReferenceType.TaughtPoint:
          status = CalFixedDownwardTaughtRefs();
          break;

        case EReferenceType.EndEffector:
          status = CalFixedDownwardEndEffectorRef();
          break;

        default:
          status = (int)EErrorCode.ecError_InvalidCalibrationType;
          break;
      }
      return status;
    }
    /// <summary>
    /// Calibrates the camera for a fixed, downward-pointing, non-conveyor version of the robot using the end effector as the reference.
    /// </summary>
    /// <returns>Returns 0 if successful.</returns>
    private int CalFixedDownwardEndEffectorRef()
    {
      int status = 0;
      int n;
      SCoord[] v = null, w = null;
      double x = 0.0, y = 0.0, u;
      double xWorld = 0.0, yWorld = 0.0, unusedRatio = 0.0;
      double xErr, yErr, xMaxErr, xMinErr, yMaxErr, yMinErr, xSum, ySum;
      string strCommand = null;
      CRobotPoint point = null;
      string powerSetting = null;
      bool loadResult = false;
      bool changedPower = false;

      point = new CRobotPoint();
      w = new SCoord[10];
      v = new SCoord[10];
      SetTargetSeqCal();
      // do/while(false) serves as a breakable block. The first failure breaks out, and the cleanup
      // after the block runs on every exit.
      do
      {
        status = LoadCalPoints();
        if (status != 0)
        {
          break;
        }
        status = CheckPointsTaught();
        if (status != 0)
        {
          break;
        }
        status = CheckCalTarget();
        if (status != 0)
        {
          break;
        }
        Vision.CurrentSequence = Project[TargetSequence];
        Vision.CurrentSequence.Erase();
        Vision.CurrentCamera = Vision.CurrentSequence.Camera;
        status = CheckLJMMode();
        if (status != 0)
        {
          break;
        }
        status = PrepareForMotionCal();
        if (status != 0)
        {
          break;
        }

        //save power state
        status = Vision.RCIF.ExecRobotCmd(m_robotNumber, "PRINT POWER", ref powerSetting, false, true, 5000);
        if (status != 0)
        {
          break;
        }
        // A reply of "0" records that power must be set back to LOW after calibration.
        loadResult = (powerSetting.Trim() == "0");
        status = Vision.RCIF.ExecRobotCmd(m_robotNumber, "POWER HIGH", false, true, 5000);
        if (status != 0)
        {
          break;
        }

        // AUTOLJM is saved and set to 0 before any calibration motion. RestoreAutoLjm after the
        // block only acts when a 0 or 1 was actually read.
        status = SaveAndResetAutoLjm();
        if (status != 0)
        {
          break;
        }

        status = SaveArmToolLocal();
        if (status != 0)
        {
          break;
        }
        // Set only after ARM, TOOL and LOCAL have been read, so RestoreArmToolLocal never sends
        // values that were not saved.
        changedPower = true;
        strCommand = String.Format("TOOL {0}; ARM {1}; ACCEL {2},{2}; SPEED {3}",
                                    m_robotTool, m_robotArm, m_robotAccel, m_robotSpeed);
        status = Vision.RCIF.ExecRobotCmd(m_robotNumber, strCommand, false, true, 5000);
        if (status != 0)
        {
          break;
        }
        status = TurnOnLamp(m_lamp, true);
        if (status != 0)
        {
          break;
        }
        if (m_autoCamPoints)
        {
          status = GenerateCalPoints();
          if (status != 0)
          {
            break;
          }
        }
        // CheckCameraZ reads points 1, 3, 7 and 9. It must run after GenerateCalPoints has
        // replaced them.
        CheckCameraZ();
        for (n = 1; n <= 9; n++)
        {
          if (CheckAbort())
          {
            status = (int)EErrorCode.ecError_CalibrationAborted;
            break;
          }
          status = MoveToApproachPoint("G0");
          if (status != 0)
          {
            break;
          }

          if (CheckAbort())
          {
            status = (int)EErrorCode.ecError_CalibrationAborted;
            break;
          }
          strCommand = MakeCalMotionCmd("GO", n);
          status = Vision.RCIF.ExecRobotCmd(m_robotNumber, strCommand, false, true, 30000);
          if (status != 0)
          {
            break;
          }

          if (CheckAbort())
          {
            status = (int)EErrorCode.ecError_CalibrationAborted;
            break;
          }
          Utils.Delay(m_motionDelay);
          status = Vision.RCIF.GetCurrPos(m_robotNumber, m_robotArm, m_robotTool, m_robotLocal, point);
          if (status != 0)
          {
            if (m_runningFromGUI)
            {
              Utils.MsgBox(Vision.RCIF.GetErrorMsg(status), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            break;
          }
          if (m_autoCamPoints && (m_cameraOrientation == ECameraOrientation.FixedUpward))
          {
            m_points[n].Copy(point);
          }
          x = point.X;
          y = point.Y;
          u = 0.0;
          // Robot positions are moved into calibration world so the fit matches the reverse-Z
          // handling applied in FixedPixelToWorld.
          status = RobotWorldToCalWorld(ref x, ref y, ref u);
          if (status != 0)
          {
            break;
          }
          w[n].x = x;
          w[n].y = y;
          status = SearchCalMark(m_targetSeqNum, ref v[n].x, ref v[n].y);
          if (status != 0)
          {
            break;
          }
          // The tool is turned 180 degrees about U and the two image positions are averaged. A
          // mark offset from the tool axis lands on opposite sides, so the midpoint is the axis,
          // for example (300,200) and (310,190) give (305,195).
          if (m_twoPointRef)
          {
            strCommand = String.Format("GO P* @{0} +TLU(180)", m_robotLocal);
            status = Vision.RCIF.ExecRobotCmd(m_robotNumber, strCommand, false, true, 30000);
            if (status != 0)
            {
              break;
            }

            Utils.Delay(m_motionDelay);
            status = SearchCalMark(m_targetSeqNum, ref x, ref y);
            if (status != 0)
            {
              break;
            }
            v[n].x = v[n].x + ((x - v[n].x) / 2.0);
            v[n].y = v[n].y + ((y - v[n].y) / 2.0);
          }
        }
        if (status != 0)
        {
          break;
        }
        // Points 6 and 4 (middle row) give the X ratio, and 2 and 8 (middle column) give the Y
        // ratio. The other ratio of each call goes to unusedRatio.
        status = CalcMMPerPixel(v[6], v[4], w[6], w[4], ref m_xMMPerPixel, ref unusedRatio);
        if (status != 0)
        {
          break;
        }
        status = CalcMMPerPixel(v[2], v[8], w[2], w[8], ref unusedRatio, ref m_yMMPerPixel);
        if (status != 0)
        {
          break;
        }
        // Order matters. MakeCamToCamLinkMatrix scales by the mm-per-pixel ratios just computed,
        // and MakeCameraCompensation inverts the matrix it builds.
        status = MakeCamToCamLinkMatrix(v, w);
        if (status != 0)
        {
          break;
        }
        status = MakeCameraCompensation(v, w);
        if (status != 0)
        {
          break;
        }
        // CheckCalData rejects a zero ratio. Any nonzero input becomes ecError_GrabTooSlow.
        status = CheckCalData(status);
        if (status != 0)
        {
          break;
        }
        xMinErr = 9999999.0;
        yMinErr = 9999999.0;
        xMaxErr = -9999999.0;
        yMaxErr = -9999999.0;
        xSum = 0.0;
        ySum = 0.0;
        // The verification pass revisits every point and compares the calibrated position of the
        // mark with where the robot reports it is.
        for (n = 1; n <= 9; n++)
        {
          if (CheckAbort())
          {
            status = (int)EErrorCode.ecError_CalibrationAborted;
            break;
          }
          status = MoveToApproachPoint("G0");
          if (status != 0)
          {
            break;
          }

          if (CheckAbort())
          {
            status = (int)EErrorCode.ecError_CalibrationAborted;
            break;
          }
          strCommand = MakeCalMotionCmd("GO", n);
          status = Vision.RCIF.ExecRobotCmd(m_robotNumber, strCommand, false, true, 30000);
          if (status != 0)
          {
            break;
          }

          if (CheckAbort())
          {
            status = (int)EErrorCode.ecError_CalibrationAborted;
            break;
          }
          Utils.Delay(m_motionDelay);
          status = Vision.RCIF.GetCurrPos(m_robotNumber, m_robotArm, m_robotTool, m_robotLocal, point);
          if (status != 0)
          {
            if (m_runningFromGUI)
            {
              Utils.MsgBox(Vision.RCIF.GetErrorMsg(status), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            break;
          }
          // Raw robot coordinates are used here because FixedPixelToWorld already returns robot
          // world.
          w[n].x = point.X;
          w[n].y = point.Y;
          status = SearchCalMark(m_targetSeqNum, ref v[n].x, ref v[n].y);
          if (status != 0)
          {
            break;
          }
          if (m_twoPointRef)
          {
            strCommand = String.Format("GO P* @{0} +TLU(180)", m_robotLocal);
            status = Vision.RCIF.ExecRobotCmd(m_robotNumber, strCommand, false, true, 30000);
            if (status != 0)
            {
              break;
            }

            Utils.Delay(m_motionDelay);
            status = SearchCalMark(m_targetSeqNum, ref x, ref y);
            if (status != 0)
            {
              break;
            }
            v[n].x = v[n].x + ((x - v[n].x) / 2.0);
            v[n].y = v[n].y + ((y - v[n].y) / 2.0);
          }
          if (CheckAbort())
          {
            status = (int)EErrorCode.ecError_CalibrationAborted;
            break;
          }
          status = FixedPixelToWorld(v[n].x, v[n].y, ref xWorld, ref yWorld);
          if (status != 0)
          {
            status = CheckCalData(status);
            break;
          }
          xErr = xWorld - point.X;
          if (xErr > xMaxErr)
          {
            xMaxErr = xErr;
          }
          if (xErr < xMinErr)
          {
            xMinErr = xErr;
          }
          xSum = xSum + xErr;
          yErr = yWorld - point.Y;
          if (yErr > yMaxErr)
          {
            yMaxErr = yErr;
          }
          if (yErr < yMinErr)
          {
            yMinErr = yErr;
          }
          ySum = ySum + yErr;
        }
        if (status != 0)
        {
          break;
        }
        // The reported maximum error is the larger of the most positive error and the magnitude of
        // the most negative one. Errors from +0.2 to -0.5 give 0.5.
        if (Math.Abs(xMinErr) > xMaxErr)
        {
          xMaxErr = Math.Abs(xMinErr);
        }
        if (Math.Abs(yMinErr) > yMaxErr)
        {
          yMaxErr = Math.Abs(yMinErr);
        }
        m_xMaxError = xMaxErr;
        m_yMaxError = yMaxErr;
        // A signed mean over the nine points, so +0.1 and -0.1 average to 0.
        m_xAvgError = xSum / 9.0;
        m_yAvgError = ySum / 9.0;
        SaveDebugFile(v);
        // Leaves the robot at the centre point with its mark shown. The status of these two calls
        // is not checked.
        ExecMotionCmd("GO", 5);
        SearchCalMark(m_targetSeqNum, ref v[5].x, ref v[5].y);
      } while (false);

      // Cleanup runs on every exit from the block. Arm, tool and local are restored only if they
      // were saved, and power is lowered only if it was LOW before.
      RestoreAutoLjm();
      RestoreTargetSeqCal();
      TurnOnLamp(m_lamp, false);
      if (changedPower)
      {
        RestoreArmToolLocal();
      }
      if (loadResult)
      {
        Vision.RCIF.ExecRobotCmd(m_robotNumber, "POWER LOW", false, true, 5000);
      }
      return status;
    }
    /// <summary>
    /// Calibrates the camera for a fixed, donward-pointing, non-conveyor version of the robot using taught points as the reference.
    /// </summary>
    /// <returns>Returns 0 if successful.</returns>
    private int CalFixedDownwardTaughtRefs()
    {
      int status = 0;
      int n;
      SCoord[] v = null, w = null;
      double x = 0.0, y = 0.0, u;
      double unusedRatio = 0.0;
      double xErr, yErr, xMaxErr, xMinErr, yMaxErr, yMinErr, xSum, ySum;

      v = new SCoord[10];
      w = new SCoord[10];
      SetTargetSeqCal();
      do
      {
        status = LoadCalPoints();
        if (status != 0)
        {
          break;
        }
        status = CheckPointsTaught();
        if (status != 0)
        {
          break;
        }
        status = CheckCalTarget();
        if (status != 0)
        {
          break;
        }
        if (m_refType != EReferenceType.TaughtPoint)
        {
          status = (int)EErrorCode.ecError_InvalidCalibrationType;
          if (m_runningFromGUI)
          {
            Utils.MsgBox(beldaNor.CCaptions.GetCaption((int)ECaptions.CalInvalidCalibrationTypeMsg), MessageBoxButtons.OK, MessageBoxIcon.Hand);
          }
          break;
        }
        status = TurnOnLamp(m_lamp, true);
        if (status != 0)
        {
          break;
        }
        CheckCameraZ();
        // No robot motion takes place. The world positions are the taught points, moved into
        // calibration world.
        for (n = 1; n <= 9; n++)
        {
          x = m_points[n].X;
          y = m_points[n].Y;
          u = 0.0;

          status = RobotWorldToCalWorld(ref x, ref y, ref u);
          if (status != 0)
          {
            break;
          }
          w[n].x = x;
          w[n].y = y;
        }
        if (status != 0)
        {
          break;
        }
        // All nine marks come from one image of the target.
        status = SearchCalMarks(v);
        if (status != 0)
        {
          break;
        }
        Utils.Delay(1000);
        status = CalcMMPerPixel(v[6], v[4], w[6], w[4], ref m_xMMPerPixel, ref unusedRatio);
        if (status != 0)
        {
          break;
        }
        status = CalcMMPerPixel(v[2], v[8], w[2], w[8], ref unusedRatio, ref m_yMMPerPixel);
        if (status != 0)
        {
          break;
        }
        status = MakeCamToCamLinkMatrix(v, w);
        if (status != 0)
        {
          break;
        }
        // The compensation status goes through CheckCalData, so any nonzero value is reported as
        // ecError_GrabTooSlow.
        status = MakeCameraCompensation(v, w);
        status = CheckCalData(status);
        if (status != 0)
        {
          break;
        }
        xMinErr = 9999999.0;
        yMinErr = 9999999.0;
        xMaxErr = -9999999.0;
        yMaxErr = -9999999.0;
        xSum = 0.0;
        ySum = 0.0;
        // A new image is taken for verification, and its marks are compared with the taught
        // points.
        status = SearchCalMarks(v);
        if (status != 0)
        {
          break;
        }
        for (n = 1; n <= 9; n++)
        {
          status = FixedPixelToWorld(v[n].x, v[n].y, ref x, ref y);
          if (status != 0)
          {
            status = CheckCalData(status);
            break;
          }
          xErr = x - m_points[n].X;
          if (xErr > xMaxErr)
          {
            xMaxErr = xErr;
          }
          if (xErr < xMinErr)
          {
            xMinErr = xErr;
          }
          xSum = xSum + xErr;
          yErr = y - m_points[n].Y;
          if (yErr > yMaxErr)
          {
            yMaxErr = yErr;
          }
          if (yErr < yMinErr)
          {
            yMinErr = yErr;
          }
          ySum = ySum + yErr;
        }
        if (status != 0)
        {
          break;
        }
        if (Math.Abs(xMinErr) > xMaxErr)
        {
          xMaxErr = Math.Abs(xMinErr);
        }
        if (Math.Abs(yMinErr) > yMaxErr)
        {
          yMaxErr = Math.Abs(yMinErr);
        }
        m_xMaxError = xMaxErr;
        m_yMaxError = yMaxErr;
        m_xAvgError = xSum / 9.0;
        m_yAvgError = ySum / 9.0;
        SaveDebugFile(v);
        Utils.Delay(2000);
      } while (false);

      RestoreTargetSeqCal();
      TurnOnLamp(m_lamp, false);
      return status;
    }

    /// <summary>
    /// Calibrates the camera for a fixed, upward-pointing, non-conveyor version of the robot.
    /// </summary>
    /// <returns>Returns 0 if successful.</returns>
    private int CalFixedUpward()
    {
      // Follows the same steps and restoration as CalFixedDownwardEndEffectorRef, with
      // CheckMotionRange added before motion.
      int status = 0;
      int n;
      SCoord[] v = null, w = null;
      double x = 0.0, y = 0.0, u;
      double xWorld = 0.0, yWorld = 0.0, unusedRatio = 0.0;
      double xErr, yErr, xMaxErr, xMinErr, yMaxErr, yMinErr, xSum, ySum;
      CRobotPoint point = null;
      string strCommand = null;
      string powerSetting = null;
      bool loadResult = false;
      bool changedPower = false;

      point = new CRobotPoint();
      w = new SCoord[10];
      v = new SCoord[10];

      SetTargetSeqCal();
      do
      {
        status = LoadCalPoints();
        if (status != 0)
        {
          break;
        }
        status = CheckPointsTaught();
        if (status != 0)
        {
          break;
        }

        status = CheckCalTarget();
        if (status != 0)
        {
          break;
        }
        Vision.CurrentSequence = Project[TargetSequence];
        Vision.CurrentSequence.Erase();
        Vision.CurrentCamera = Vision.CurrentSequence.Camera;
        status = CheckLJMMode();
        if (status != 0)
        {
          break;
        }
        status = CheckMotionRange();
        if (status != 0)
        {
          break;
        }
        status = PrepareForMotionCal();
        if (status != 0)
        {
          break;
        }

        //save power state
        status = Vision.RCIF.ExecRobotCmd(m_robotNumber, "PRINT POWER", ref powerSetting, false, true, 5000);
        if (status != 0)
        {
          break;
        }
        loadResult = (powerSetting.Trim() == "0");
        status = Vision.RCIF.ExecRobotCmd(m_robotNumber, "POWER HIGH", false, true, 5000);
        if (status != 0)
        {
          break;
        }

        status = SaveAndResetAutoLjm();
        if (status != 0)
        {
          break;
        }

        status = SaveArmToolLocal();
        if (status != 0)
        {
          break;
        }
        changedPower = true;
        strCommand = String.Format("TOOL {0}; ARM {1}; ACCEL {2},{2}; SPEED {3}",
                                    m_robotTool, m_robotArm, m_robotAccel, m_robotSpeed);
        status = Vision.RCIF.ExecRobotCmd(m_robotNumber, strCommand, false, true, 5000);
        if (status != 0)
        {
          break;
        }
        status = TurnOnLamp(m_lamp, true);
        if (status != 0)
        {
          break;
        }
        if (m_autoCamPoints)
        {
          status = GenerateCalPoints();
          if (status != 0)
          {
            break;
          }
        }
        CheckCameraZ();
        for (n = 1; n <= 9; n++)
        {
          if (CheckAbort())
          {
            status = (int)EErrorCode.ecError_CalibrationAborted;
            break;
          }
          status = MoveToApproachPoint("G0");
          if (status != 0)
          {
            break;
          }

          if (CheckAbort())
          {
            status = (int)EErrorCode.ecError_CalibrationAborted;
            break;
          }
          strCommand = MakeCalMotionCmd("GO", n);
          status = Vision.RCIF.ExecRobotCmd(m_robotNumber, strCommand, false, true, 30000);
          if (status != 0)
          {
            break;
          }

          if (CheckAbort())
          {
            status = (int)EErrorCode.ecError_CalibrationAborted;
            break;
          }
          Utils.Delay(m_motionDelay);
          status = Vision.RCIF.GetCurrPos(m_robotNumber, m_robotArm, m_robotTool, m_robotLocal, point);
          if (status != 0)
          {
            if (m_runningFromGUI)
            {
              Utils.MsgBox(Vision.RCIF.GetErrorMsg(status), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            break;
          }
          // With auto camera points, the taught point is replaced by the position actually
          // reached, so the saved .pts file matches the motion.
          if (m_autoCamPoints && (m_cameraOrientation == ECameraOrientation.FixedUpward))
          {
            m_points[n].Copy(point);
          }
          x = point.X;
          y = point.Y;
          u = 0.0;
          status = RobotWorldToCalWorld(ref x, ref y, ref u);
          if (status != 0)
          {
            break;
          }
          w[n].x = x;
          w[n].y = y;
          status = SearchCalMark(m_targetSeqNum, ref v[n].x, ref v[n].y);
          if (status != 0)
          {
            break;
          }
          if (m_twoPointRef)
          {
            strCommand = String.Format("GO P* @{0} +TLU(180)", m_robotLocal);
            status = Vision.RCIF.ExecRobotCmd(m_robotNumber, strCommand, false, true, 30000);
            if (status != 0)
            {
              break;
            }

            Utils.Delay(m_motionDelay);
            status = SearchCalMark(m_targetSeqNum, ref x, ref y);
            if (status != 0)
            {
              break;
            }
            v[n].x = v[n].x + ((x - v[n].x) / 2.0);
            v[n].y = v[n].y + ((y - v[n].y) / 2.0);
          }
        }
        if (status != 0)
        {
          break;
        }
        status = CalcMMPerPixel(v[6], v[4], w[6], w[4], ref m_xMMPerPixel, ref unusedRatio);
        if (status != 0)
        {
          break;
        }
        status = CalcMMPerPixel(v[2], v[8], w[2], w[8], ref unusedRatio, ref m_yMMPerPixel);
        if (status != 0)
        {
          break;
        }
        status = MakeCamToCamLinkMatrix(v, w);
        if (status != 0)
        {
          break;
        }
        status = MakeCameraCompensation(v, w);
        status = CheckCalData(status);
        if (status != 0)
        {
          break;
        }
        xMinErr = 9999999.0;
        yMinErr = 9999999.0;
        xMaxErr = -9999999.0;
        yMaxErr = -9999999.0;
        xSum = 0.0;
        ySum = 0.0;
        for (n = 1; n <= 9; n++)
        {
          if (CheckAbort())
          {
            status = (int)EErrorCode.ecError_CalibrationAborted;
            break;
          }
          status = MoveToApproachPoint("G0");
          if (status != 0)
          {
            break;
          }

          if (CheckAbort())
          {
            status = (int)EErrorCode.ecError_CalibrationAborted;
            break;
          }
          strCommand = MakeCalMotionCmd("GO", n);
          status = Vision.RCIF.ExecRobotCmd(m_robotNumber, strCommand, false, true, 30000);
          if (status != 0)
          {
            break;
          }

          if (CheckAbort())
          {
            status = (int)EErrorCode.ecError_CalibrationAborted;
            break;
          }
          Utils.Delay(m_motionDelay);
          status = Vision.RCIF.GetCurrPos(m_robotNumber, m_robotArm, m_robotTool, m_robotLocal, point);
          if (status != 0)
          {
            if (m_runningFromGUI)
            {
              Utils.MsgBox(Vision.RCIF.GetErrorMsg(status), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            break;
          }
          w[n].x = point.X;
          w[n].y = point.Y;
          status = SearchCalMark(m_targetSeqNum, ref v[n].x, ref v[n].y);
          if (status != 0)
          {
            break;
          }
          if (m_twoPointRef)
          {
            strCommand = String.Format("GO P* @{0} +TLU(180)", m_robotLocal);
            status = Vision.RCIF.ExecRobotCmd(m_robotNumber, strCommand, false, true, 30000);
            if (status != 0)
            {
              break;
            }

            Utils.Delay(m_motionDelay);
            status = SearchCalMark(m_targetSeqNum, ref x, ref y);
            if (status != 0)
            {
              break;
            }
            v[n].x = v[n].x + ((x - v[n].x) / 2.0);
            v[n].y = v[n].y + ((y - v[n].y) / 2.0);
          }
          if (CheckAbort())
          {
            status = (int)EErrorCode.ecError_CalibrationAborted;
            break;
          }
          status = FixedPixelToWorld(v[n].x, v[n].y, ref xWorld, ref yWorld);
          if (status != 0)
          {
            status = CheckCalData(status);
            break;
          }
          xErr = xWorld - point.X;
          if (xErr > xMaxErr)
          {
            xMaxErr = xErr;
          }
          if (xErr < xMinErr)
          {
            xMinErr = xErr;
          }
          xSum = xSum + xErr;
          yErr = yWorld - point.Y;
          if (yErr > yMaxErr)
          {
            yMaxErr = yErr;
          }
          if (yErr < yMinErr)
          {
            yMinErr = yErr;
          }
          ySum = ySum + yErr;
        }
        if (status != 0)
        {
          break;
        }
        if (Math.Abs(xMinErr) > xMaxErr)
        {
          xMaxErr = Math.Abs(xMinErr);
        }
        if (Math.Abs(yMinErr) > yMaxErr)
        {
          yMaxErr = Math.Abs(yMinErr);
        }
        m_xMaxError = xMaxErr;
        m_yMaxError = yMaxErr;
        m_xAvgError = xSum / 9.0;
        m_yAvgError = ySum / 9.0;
        SaveDebugFile(v);
        ExecMotionCmd("GO", 5);
        SearchCalMark(m_targetSeqNum, ref v[5].x, ref v[5].y);
      } while (false);

      RestoreAutoLjm();
      RestoreTargetSeqCal();
      TurnOnLamp(m_lamp, false);
      if (changedPower)
      {
        RestoreArmToolLocal();
      }
      if (loadResult)
      {
        Vision.RCIF.ExecRobotCmd(m_robotNumber, "POWER LOW", false, true, 5000);
      }
      return status;
    }
    /// <summary>
    /// Calibrates the camera for a mobile version of the robot.
    /// </summary>
    /// <returns>Returns 0 if successful.</returns>
    private int CalMobile()
    {
      int n;
      SCoord refCoord = new SCoord();
      SCoord[] eye = null, vPoints = null;
      string strCommand = null;
      int status = 0;
      CCameraLinkFrame[] cameraLinkFrames = null;
      string messageText = null;
      CVisionSequence upSeqObj = null;
      double measuredX = 0.0, measuredY = 0.0, unusedRatio = 0.0;
      double xErr, yErr, xMaxErr, xMinErr, yMaxErr, yMinErr, xSum, ySum;
      double zDelta, zLimit;
      bool changedPower = false;
      bool loadResult = false;
      bool movedToCenter = false;
      string powerSetting = null;
      CCalib upwardCameraCal = null;
      CRobotLocal localObj = null;
      CRobotPoint locationPoint = null;
      CRobotPoint nextPoint = null;
      CRobotTool toolObj = null;
      DialogResult msgResult;

      eye = new SCoord[10];
      vPoints = new SCoord[10];
      cameraLinkFrames = new CCameraLinkFrame[10];

      SetTargetSeqCal();
      for (n = 1; n < 10; n++)
      {
        cameraLinkFrames[n] = new CCameraLinkFrame();
      }

      do
      {
        status = LoadCalPoints();
        if (status != 0)
        {
          break;
        }
        status = CheckPointsTaught();
        if (status != 0)
        {
          break;
        }

        status = CheckCalTarget();
        if (status != 0)
        {
          break;
        }

        // refCoord is the fixed reference in robot world that every camera pose is calibrated
        // against.
        if (m_refType == EReferenceType.TaughtPoint)
        {
          refCoord.x = m_points[0].X;
          refCoord.y = m_points[0].Y;
        }
        else if (m_refType == EReferenceType.UpwardCamera)
        {
          messageText = "";
          if (m_upwardSeqNum == 0)
          {
            status = (int)EErrorCode.ecError_UpwardSequence;
            if (m_runningFromGUI)
            {
              messageText = beldaNor.CCaptions.GetCaption((int)ECaptions.CalConfiguredForUpSeqMsg);
              Utils.MsgBox(messageText, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            break;
          }
          upSeqObj = Project[m_upwardSeqNum];
          if (upSeqObj.CalIndex == 0)
          {
            status = (int)EErrorCode.ecError_UpwardCalibration;
            if (m_runningFromGUI)
            {
              messageText = String.Format(beldaNor.CCaptions.GetCaption((int)ECaptions.CalMissingCalibrationMsg), upSeqObj.Name);
              Utils.MsgBox(messageText, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            break;
          }
          upwardCameraCal = Vision.get_Calibs(upSeqObj.CalIndex);

          if (!upwardCameraCal.CalComplete)
          {
            status = (int)EErrorCode.ecError_UpwardCameraCalNotComplete;
            messageText = String.Format(beldaNor.CCaptions.GetCaption((int)ECaptions.CalSeqChainingNotImplementedMsg), upSeqObj.Name);
          }
          // Upward sequence should not allow continuous acquire
          else if (upSeqObj.RuntimeAcquire != CVisionSequence.ERuntimeAcquire.Stationary)
          {
            status = (int)EErrorCode.ecError_UpSeqMustBeStationaryAcquire;
            messageText = beldaNor.CCaptions.GetCaption((int)ECaptions.CalUpSeqMustBeStationaryAcquireMsg);
          }

          if (m_runningFromGUI && !string.IsNullOrEmpty(messageText))
          {
            Utils.MsgBox(messageText, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            break;
          }
          if (status != 0)
          {
            break;
          }
          status = TurnOnLamp(m_upLamp, true);
          if (status != 0)
          {
            break;
          }
          status = upwardCameraCal.CheckCalTarget();
          if (status != 0)
          {
            break;
          }
          status = SearchCalMark(m_upwardSeqNum, ref eye[1].x, ref eye[1].y);
          if (status != 0)
          {
            break;
          }
          // The reference is measured through the upward camera's own calibration. That
          // calibration must be complete and use a stationary-acquire sequence.
          status = upwardCameraCal.MobilePixelToWorld(eye[1].x, eye[1].y, cameraLinkFrames[1], ref refCoord.x, ref refCoord.y);
          if (status != 0)
          {
            break;
          }
          status = TurnOnLamp(m_upLamp, false);
          if (status != 0)
          {
            break;
          }
          // The user is asked to place the target before motion begins. Answering No reports an
          // abort.
          if (m_runningFromGUI)
          {
            DialogResult dialogResult = beldaNor.Utils.AskYesNo(beldaNor.CCaptions.GetCaption((int)ECaptions.CalPutTargetMsg));
            if (dialogResult == DialogResult.No)
            {
              status = (int)EErrorCode.ecError_CalibrationAborted;
              break;
            }
          }
        }
        else
        {
          status = (int)EErrorCode.ecError_InvalidCalibrationType;
          if (m_runningFromGUI)
          {
            Utils.MsgBox(beldaNor.CCaptions.GetCaption((int)ECaptions.CalInvalidCalibrationTypeMsg), MessageBoxButtons.OK, MessageBoxIcon.Hand);
          }
          break;
        }

        Vision.CurrentSequence = Project[TargetSequence];
        Vision.CurrentSequence.Erase();
        Vision.CurrentCamera = Vision.CurrentSequence.Camera;
        status = CheckLJMMode();
        if (status != 0)
        {
          break;
        }
        status = CheckMotionRange();
        if (status != 0)
        {
          break;
        }
        status = PrepareForMotionCal();
        if (status != 0)
        {
          break;
        }

        //save power state
        status = Vision.RCIF.ExecRobotCmd(m_robotNumber, "PRINT POWER", ref powerSetting, false, true, 5000);
        if (status != 0)
        {
          break;
        }
        loadResult = (powerSetting.Trim() == "0");
        status = Vision.RCIF.ExecRobotCmd(m_robotNumber, "POWER HIGH", false, true, 5000);
        if (status != 0)
        {
          break;
        }
        status = SaveAndResetAutoLjm();
        if (status != 0)
        {
          break;
        }

        status = SaveArmToolLocal();
        if (status != 0)
        {
          break;
        }
        changedPower = true;
        // Mobile calibration moves with the mobile camera arm and tool, not with RobotArm and
        // RobotTool.
        strCommand = String.Format("TOOL {0}; ARM {1}; ACCEL {2},{2}; SPEED {3}",
                                    m_mobileCameraTool, m_mobileCameraArm, m_robotAccel, m_robotSpeed);
        status = Vision.RCIF.ExecRobotCmd(m_robotNumber, strCommand, false, true, 5000);

        if (status != 0)
        {
          break;
        }

        status = TurnOnLamp(m_lamp, true);
        if (status != 0)
        {
          break;
        }

        // move to the center calibration point before auto teaching
        if ((m_autoReference && CanAutoReference) || m_autoCamPoints)
        {
          // J5 and J6 reach the centre point with GO, while the other mobile orientations use JUMP
          // at RobotLimZ.
          if (m_cameraOrientation == ECameraOrientation.MobileJ5 || m_cameraOrientation == ECameraOrientation.MobileJ6)
          {
            strCommand = MakeCalMotionCmd("GO", 5);
          }
          else
          {
            strCommand = MakeCalMotionCmd("JUMP", 5);
          }
          status = Vision.RCIF.ExecRobotCmd(m_robotNumber, strCommand, false, true, 5000);
          if (status != 0)
          {
            break;
          }
          movedToCenter = true;
        }

        if (m_autoReference && CanAutoReference)
        {
          // make sure the robot local is aligned with the work environment
          if (m_runningFromGUI && m_cameraOrientation == ECameraOrientation.MobileJ6)
          {
            localObj = new CRobotLocal();
            locationPoint = new CRobotPoint();
            nextPoint = new CRobotPoint();
            toolObj = new CRobotTool();

            status = m_ecCommon.GetSpelLocal(m_robotNumber, m_robotLocal, localObj);
            if (status != 0)
            {
              break;
            }

            //First grab robot local ZERO to part zero
            locationPoint.ClearData();
            toolObj.Define(locationPoint);
            status = m_ecCommon.GetRCPoint(m_robotNumber, localObj, toolObj, locationPoint);
            if (status != 0)
            {
              break;
            }

            //Now move the robot Z 1mm in robot local coords
            nextPoint.ClearData();
            nextPoint.Z = 1.0;
            toolObj.Define(nextPoint);
            status = m_ecCommon.GetRCPoint(m_robotNumber, localObj, toolObj, nextPoint);
            if (status != 0)
            {
              break;
            }

            // zDelta is the robot Z change for a 1 mm move along local Z. Below cos(10 deg), about
            // 0.985, the local axis is tilted more than 10 degrees from robot Z. A 15 degree tilt
            // gives 0.966, which asks the user.
            zDelta = nextPoint.Z - locationPoint.Z;
            zLimit = Math.Cos(10.0 * Module1.DEG2RAD);

            if ((-zLimit < zDelta) && (zDelta < zLimit))
            {
              messageText = String.Format(beldaNor.CCaptions.GetCaption((int)ECaptions.CalRobotLocalNotAlignedMsg), new object[0]);
              msgResult = beldaNor.Utils.AskYesNo(messageText);

              if (msgResult == DialogResult.No)
              {
                status = (int)EErrorCode.ecError_CalibrationAborted;
                break;
              }
            }
          }

          // FindReference replaces point 0, so refCoord is reloaded from it.
          status = FindReference();
          if (status != 0)
          {
            break;
          }
          refCoord.x = m_points[0].X;
          refCoord.y = m_points[0].Y;
        }

        if (m_autoCamPoints)
        {
          status = GenerateCalPoints();
          if (status != 0)
          {
            break;
          }
        }
        CheckCameraZ();
        for (n = 1; n <= 9; n++)
        {
          if (CheckAbort())
          {
            status = (int)EErrorCode.ecError_CalibrationAborted;
            break;
          }
          // The first move uses JUMP for J2 and J4 unless the robot already went to the centre
          // point. All later moves use GO.
          if ((n == 1) && (!movedToCenter))
          {
            switch (m_cameraOrientation)
            {
              case ECameraOrientation.MobileJ6:
              case ECameraOrientation.MobileJ5:
                strCommand = "GO";
                break;

              default:
                strCommand = "JUMP";
                break;
            }
          }
          else
          {
            strCommand = "GO";
          }

          // MoveToApproachPoint() calls GO or JUMP on ApproachPoint depending on parameter
          status = MoveToApproachPoint(strCommand);
          if (status != 0)
          {
            break;
          }
          if (CheckAbort())
          {
            status = (int)EErrorCode.ecError_CalibrationAborted;
            break;
          }
          status = ExecMotionCmd(strCommand, n);
          if (status != 0)
          {
            break;
          }

          status = GetCameraLinkFrame(cameraLinkFrames[n]);
          if (status != 0)
          {
            status = CheckCalData(status);
            break;
          }
          // The fixed reference is expressed in this pose's camera-link frame. Paired with the
          // mark found in the image, it gives one correspondence per pose.
          status = WorldToCamLink(refCoord, cameraLinkFrames[n], ref vPoints[n]);
          if (status != 0)
          {
            status = CheckCalData(status);
            break;
          }
          status = SearchCalMark(m_targetSeqNum, ref eye[n].x, ref eye[n].y);
          if (status != 0)
          {
            break;
          }
        }
        if (status != 0)
        {
          break;
        }
        // The same pairs are used as in the fixed methods, with camera-link coordinates in place
        // of robot world.
        status = CalcMMPerPixel(eye[6], eye[4], vPoints[6], vPoints[4], ref m_xMMPerPixel, ref unusedRatio);
        if (status != 0)
        {
          break;
        }
        status = CalcMMPerPixel(eye[2], eye[8], vPoints[2], vPoints[8], ref unusedRatio, ref m_yMMPerPixel);
        if (status != 0)
        {
          break;
        }
        status = MakeCamToCamLinkMatrix(eye, vPoints);
        if (status != 0)
        {
          break;
        }
        status = MakeCameraCompensation(eye, vPoints);
        status = CheckCalData(status);
        if (status != 0)
        {
          break;
        }
        xMinErr = 9999999.0;
        yMinErr = 9999999.0;
        xMaxErr = -9999999.0;
        yMaxErr = -9999999.0;
        xSum = 0.0;
        ySum = 0.0;
        for (n = 1; n <= 9; n++)
        {
          if (CheckAbort())
          {
            status = (int)EErrorCode.ecError_CalibrationAborted;
            break;
          }
          status = MoveToApproachPoint("GO");
          if (status != 0)
          {
            break;
          }

          if (CheckAbort())
          {
            status = (int)EErrorCode.ecError_CalibrationAborted;
            break;
          }
          status = ExecMotionCmd("GO", n);
          if (status != 0)
          {
            break;
          }

          status = GetCameraLinkFrame(cameraLinkFrames[n]);
          if (status != 0)
          {
            break;
          }

          status = SearchCalMark(m_targetSeqNum, ref eye[n].x, ref eye[n].y);
          if (status != 0)
          {
            break;
          }
          status = MobilePixelToWorld(eye[n].x, eye[n].y, cameraLinkFrames[n], ref measuredX, ref measuredY);
          if (status != 0)
          {
            status = CheckCalData(status);
            break;
          }
          // Every pose should measure the same reference, so the errors show the spread around
          // refCoord.
          xErr = measuredX - refCoord.x;
          if (xErr > xMaxErr)
          {
            xMaxErr = xErr;
          }
          if (xErr < xMinErr)
          {
            xMinErr = xErr;
          }
          xSum = xSum + xErr;
          yErr = measuredY - refCoord.y;
          if (yErr > yMaxErr)
          {
            yMaxErr = yErr;
          }
          if (yErr < yMinErr)
          {
            yMinErr = yErr;
          }
          ySum = ySum + yErr;
        }
        if (status != 0)
        {
          break;
        }
        if (Math.Abs(xMinErr) > xMaxErr)
        {
          xMaxErr = Math.Abs(xMinErr);
        }
        if (Math.Abs(yMinErr) > yMaxErr)
        {
          yMaxErr = Math.Abs(yMinErr);
        }
        m_xMaxError = xMaxErr;
        m_yMaxError = yMaxErr;
        m_xAvgError = xSum / 9.0;
        m_yAvgError = ySum / 9.0;
        SaveDebugFile(eye);
        ExecMotionCmd("GO", 5);
        SearchCalMark(m_targetSeqNum, ref eye[5].x, ref eye[5].y);
      } while (false);

      RestoreAutoLjm();
      RestoreTargetSeqCal();
      TurnOnLamp(m_lamp, false);
      if (changedPower)
      {
        RestoreArmToolLocal();
      }
      if (loadResult)
      {
        Vision.RCIF.ExecRobotCmd(m_robotNumber, "POWER LOW", false, true, 5000);
      }
      return status;
    }
    /// <summary>
    /// Calibrates the camera for a standalone version of the robot.
    /// </summary>
    /// <returns>Returns 0 if successful.</returns>
    private int CalStandalone()
    {
      int n;
      double x = 0.0;
      double y = 0.0;
      double unusedRatio = 0.0;
      double xErr, yErr, xMaxErr, xMinErr, yMaxErr, yMinErr, xSum, ySum;
      SCoord[] eye = null, vpoints = null;
      int status = 0;

      eye = new SCoord[10];
      vpoints = new SCoord[10];

      SetTargetSeqCal();
      do
      {
        status = LoadCalPoints();
        if (status != 0)
        {
          break;
        }

        status = CheckPointsTaught();
        if (status != 0)
        {
          break;
        }

        status = CheckCalTarget();
        if (status != 0)
        {
          break;
        }
        Vision.CurrentSequence = Project[TargetSequence];
        Vision.CurrentSequence.Erase();
        Vision.CurrentCamera = Vision.CurrentSequence.Camera;
        // Standalone points are taught directly in world units, and the robot is not moved.
        for (n = 1; n <= 9; n++)
        {
          vpoints[n].x = m_points[n].X;
          vpoints[n].y = m_points[n].Y;
        }
        status = TurnOnLamp(m_lamp, true);
        if (status != 0)
        {
          break;
        }
        // Live video is off while marks are searched. It is set back to true after the block
        // whatever its earlier state.
        Vision.ShowLive = false;
        status = SearchCalMarks(eye);
        if (status != 0)
        {
          break;
        }
        // The order of the pair does not matter, since CalcMMPerPixel returns absolute values.
        status = CalcMMPerPixel(eye[4], eye[6], vpoints[4], vpoints[6], ref m_xMMPerPixel, ref unusedRatio);
        if (status != 0)
        {
          break;
        }
        status = CalcMMPerPixel(eye[2], eye[8], vpoints[2], vpoints[8], ref unusedRatio, ref m_yMMPerPixel);
        if (status != 0)
        {
          break;
        }
        status = MakeCamToCamLinkMatrix(eye, vpoints);
        if (status != 0)
        {
          break;
        }
        status = MakeCameraCompensation(eye, vpoints);
        status = CheckCalData(status);
        if (status != 0)
        {
          break;
        }
        Utils.Delay(1000);
        xMinErr = 9999999.0;
        yMinErr = 9999999.0;
        xMaxErr = -9999999.0;
        yMaxErr = -9999999.0;
        xSum = 0.0;
        ySum = 0.0;
        status = SearchCalMarks(eye);
        if (status != 0)
        {
          break;
        }
        for (n = 1; n <= 9; n++)
        {
          status = FixedPixelToWorld(eye[n].x, eye[n].y, ref x, ref y);
          if (status != 0)
          {
            break;
          }
          xErr = x - vpoints[n].x;
          if (xErr > xMaxErr)
          {
            xMaxErr = xErr;
          }
          if (xErr < xMinErr)
          {
            xMinErr = xErr;
          }
          xSum = xSum + xErr;
          yErr = y - vpoints[n].y;
          if (yErr > yMaxErr)
          {
            yMaxErr = yErr;
          }
          if (yErr < yMinErr)
          {
            yMinErr = yErr;
          }
          ySum = ySum + yErr;
        }
        if (status != 0)
        {
          break;
        }
        if (Math.Abs(xMinErr) > xMaxErr)
        {
          xMaxErr = Math.Abs(xMinErr);
        }
        if (Math.Abs(yMinErr) > yMaxErr)
        {
          yMaxErr = Math.Abs(yMinErr);
        }
        m_xMaxError = xMaxErr;
        m_yMaxError = yMaxErr;
        m_xAvgError = xSum / 9.0;
        m_yAvgError = ySum / 9.0;
        SaveDebugFile(eye);
        Utils.Delay(2000);
      } while (false);

      RestoreTargetSeqCal();
      TurnOnLamp(m_lamp, false);
      Vision.ShowLive = true;
      return status;
    }

    /// <summary>
    /// Converts a camera part angle to a robot world angle.
    /// </summary>
    /// <param name="partAngle">Part angle found by the camera.</param>
    /// <param name="camLinkFrame">Frame representing camera link position.</param>
    /// <param name="worldAngle">Output: Robot world angle in degrees.</param>
    private void CamAngleToWorld(double partAngle, CCameraLinkFrame camLinkFrame, ref double worldAngle)
    {
      double w;

      // The stored link angle is in radians, and this method works in degrees. FixedUpward mirrors
      // it as 180 minus the angle.
      double camLinkToWorldAngle = m_camToLinkAngle * Module1.RAD2DEG;
      if (m_cameraOrientation == ECameraOrientation.FixedUpward)
      {
        camLinkToWorldAngle = 180 - camLinkToWorldAngle;
      }
      double camWorldAngle;
      double xmm;
      double w1;
      double camLinkAngle;
      switch (m_cameraOrientation)
      {
        case ECameraOrientation.MobileJ2:
        case ECameraOrientation.MobileJ4:
        case ECameraOrientation.MobileJ5:
        case ECameraOrientation.MobileJ6:
          camLinkAngle = camLinkFrame.Angle * Module1.RAD2DEG;
          break;

        default:
          camLinkAngle = 0.0;
          break;
      }
      // With UOffset2 the U offset is added after the reverse-Z conversion, otherwise before it.
      if (m_useRobotUOffset2)
      {
        camWorldAngle = partAngle + camLinkToWorldAngle + camLinkAngle;
      }
      else
      {
        camWorldAngle = partAngle + camLinkToWorldAngle + camLinkAngle + m_robotUOffset;
      }
      if (m_cameraOrientation == ECameraOrientation.FixedUpward)
      {
        camWorldAngle = camWorldAngle * -1;
      }
      xmm = 0;
      w1 = 0;
      // Only the angle matters here. The X and Y inputs are zero, and the call changes u only when
      // reverse Z is set.
      CalWorldToRobotWorld(ref xmm, ref w1, ref camWorldAngle);
      if (m_useRobotUOffset2)
      {
        camWorldAngle = camWorldAngle + m_robotUOffset;
      }
      // Above 360, subtracts the nearest whole number of turns. 725 gives 725/360 + 0.5 = 2.51, so
      // 725 - 720 = 5. 540 gives 540 - 720 = -180, which the negative check below turns into 180.
      if (camWorldAngle > 360)
      {
        if (((camWorldAngle / 360) > 0))
        {
          w1 = camWorldAngle / 360 + 0.5;
        }
        else
        {
          w1 = camWorldAngle / 360 - 0.5;
        }
        camWorldAngle = camWorldAngle - (360 * (int)w1);
      }
      else if (camWorldAngle < -360)
      {
        if (((Math.Abs(camWorldAngle / 360) > 0)))
        {
          w = Math.Abs(camWorldAngle / 360) + 0.5;
        }
        else
        {
          w = Math.Abs(camWorldAngle / 360) - 0.5;
        }
        // Below -360, adds one turn more than the rounded count. -725 gives int(2.01 + 0.5) + 1 =
        // 3, so -725 + 1080 = 355.
        camWorldAngle = camWorldAngle + (360 * ((int)w + 1));
      }
      if (camWorldAngle < 0)
      {
        camWorldAngle = camWorldAngle + 360;
      }
      worldAngle = camWorldAngle;
    }
    /// <summary>
    /// Converts a camera link position to a camera position.
    /// </summary>
    /// <param name="camLink">Camera link position.</param>
    /// <param name="cam">Output: Camera position.</param>
    private void CamLinkToCam(SCoord camLink, ref SCoord cam)
    {
      double[] inputArray, outputArray;
      double[,] tempMatrix = null;
      inputArray = null;
      outputArray = null;
      tempMatrix = new double[3, 3];
      inputArray = new double[3];
      outputArray = new double[3];
      // The rigid camera-to-link matrix is inverted on every call. The homogeneous third input is
      // 1.
      CMath.CalcInverseMatrix(3, m_camToCamLink, ref tempMatrix);
      inputArray[0] = camLink.x;
      inputArray[1] = camLink.y;
      inputArray[2] = 1.0;
      CMath.MATxVEC(tempMatrix, inputArray, outputArray, 3, 3);
      cam.x = outputArray[0];
      cam.y = outputArray[1];
    }
    /// <summary>
    /// Checks the status of the abort condition.
    /// </summary>
    /// <returns>Returns true if the calibration has been aborted.</returns>
    private bool CheckAbort()
    {
      DialogResult answer;

      // An abort request is confirmed with the user. Answering No clears the flag and calibration
      // continues.
      if (m_calAborted)
      {
        answer = Utils.AskYesNo(beldaNor.CCaptions.GetCaption((int)ECaptions.CalAbortMsg));
        if (answer == DialogResult.No)
        {
          m_calAborted = false;
        }
      }
      return m_calAborted;
    }
    /// <summary>
    /// Checks the basic elements consisting the BASE point.  If there are any inconsistencies, it warns the user.
    /// </summary>
    /// <returns>Returns 0 if successful.</returns>
    private int CheckBaseVW()
    {
      int status = 0;
      CRobotPoint posBase = null;

      posBase = new CRobotPoint();
      status = m_ecCommon.GetSpelBase(m_robotNumber, posBase);
      if (status != 0)
      {
        return status;
      }
      if ((posBase.V != 0.0) || (posBase.W != 0.0))
      {
        if ((Vision.RCIF.RobotType != SolneLinType.SixAxis) && (Vision.RCIF.RobotType != SolneLinType.N))
        {
          status = (int)EErrorCode.ecError_BaseVW;

          if (m_runningFromGUI)
          {
            Utils.MsgBox(Vision.RCIF.GetErrorMsg(status), MessageBoxIcon.Exclamation);
          }
        }
      }
      return status;
    }
    /// <summary>
    /// Makes sure the vision data is OK.
    /// </summary>
    /// <param name="errCode">Vision error code.</param>
    /// <returns>Returns an error code if vision data is no good.</returns>
    private int CheckCalData(int errCode)
    {
      // With zero input, a zero mm-per-pixel ratio is rejected. Any nonzero input becomes
      // ecError_GrabTooSlow, with a message when run from the GUI.
      if (errCode == 0)
      {
        if (m_xMMPerPixel == 0.0 || m_yMMPerPixel == 0.0)
        {
          errCode = (int)EErrorCode.ecError_CalibrationDataInvalid;
        }
      }
      else
      {
        errCode = (int)EErrorCode.ecError_GrabTooSlow;
        if (m_runningFromGUI)
        {
          Utils.MsgBox(beldaNor.CCaptions.GetCaption((int)ECaptions.CalGrabTooSlowMsg), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
      }
      return errCode;
    }
    /// <summary>
    /// Makes sure the calibration target is OK.
    /// </summary>
    /// <returns>Returns 0 if the calibration target is OK.</returns>
    private int CheckCalTarget()
    {
      int status = 0;
      CVisionSequence calSeqObj = null;
      CVisionObject seqObj = null;
      string messageStr = null;


      // make sure there's a sequence
      if (m_targetSeqNum < 1)
      {
        // Sequence number 0 means "None".
        status = (int)EErrorCode.ecError_UndefinedTargetSequence;
        messageStr = beldaNor.CCaptions.GetCaption((int)ECaptions.CalTargetSeqMissingMsg);
      }
      else
      {
        calSeqObj = Project[m_targetSeqNum];

        // target sequence should not allow continuous acquire
        if (calSeqObj.RuntimeAcquire != CVisionSequence.ERuntimeAcquire.Stationary)
        {
          status = (int)EErrorCode.ecError_UpSeqMustBeStationaryAcquire;
          messageStr = beldaNor.CCaptions.GetCaption((int)ECaptions.CalUpSeqMustBeStationaryAcquireMsg);
        }
        else
        {
          // A failure here returns at once, without the message box below.
          status = calSeqObj.CheckReadyToRun(0, true);
          if (status != 0)
          {
            return status;
          }

          // make sure camera number matches
          if (m_camera != calSeqObj.Camera)
          {
            status = (int)EErrorCode.ecError_CalTargetWrongCamera;
            messageStr = String.Format(beldaNor.CCaptions.GetCaption((int)ECaptions.CalTargetWrongCameraMsg), calSeqObj.Name);
          }
          // make sure sequence has objects
          else if (calSeqObj.Objects.Count == 0)
          {
            status = (int)EErrorCode.ecError_InvalidTarget;
            messageStr = String.Format(beldaNor.CCaptions.GetCaption((int)ECaptions.CalTgtSeqOneResultMsg), calSeqObj.Name);
          }
          else
          {
            // Objects are addressed from 1, so index Count is the last object.
            seqObj = calSeqObj[calSeqObj.Objects.Count];
            // make sure last object has pixel X and Y results
            if (!seqObj.HasPixelXYUResult)
            {
              status = (int)EErrorCode.ecError_TargetMustHavePixelXY; //target sequence must produce both PixelX and PixelY results
              messageStr = String.Format(beldaNor.CCaptions.GetCaption((int)ECaptions.CalTargetMustHavePixelXYMsg), calSeqObj.Name);
            }
            else if (calSeqObj.GetSearchWinObject(seqObj) == null)
            {
              // the last object of the target sequence must have its own search window
              status = (int)EErrorCode.ecError_StackedObjectsNotSupported;
              messageStr = Vision.RCIF.GetErrorMsg(status);
            }
          }
        }
      }
      if (m_runningFromGUI && !string.IsNullOrEmpty(messageStr))
      {
        Utils.MsgBox(messageStr, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      // set the view window to what was set in the motion controller
      if (status == 0)
      {
        // These setters send the size to the controller and mark the calibration changed. The
        // calibration image size therefore always follows the target sequence.
        VideoWidth = calSeqObj.VideoWidth;
        VideoHeight = calSeqObj.VideoHeight;
      }
      return status;
    }
    /// <summary>
    /// Determines if the mobile camera is mounted between the reference oriented in the -X or +X axis.  Sets m_reverseCameraZ accordingly for link frame calculations.
    /// </summary>
    private void CheckCameraZ()
    {
      double reference1;
      double reference2;
      double reference3, reference4;
      double reference5, reference6;

      // The registry overrides, read in the constructor, win over the geometry. ForceOn is checked
      // first.
      if (m_reverseCameraZForceOn)
      {
        m_reverseCameraZ = true;
        return;
      }
      if (m_reverseCameraZForceOff)
      {
        m_reverseCameraZ = false;
        return;
      }

      // Measures the directions of two grid edges from a corner point: 7 to 9 and 7 to 1 for
      // FixedDownward, 1 to 3 and 1 to 7 for FixedUpward, and 3 to 1 and 3 to 9 otherwise.
      switch (m_cameraOrientation)
      {
        case ECameraOrientation.FixedDownward:
          reference3 = Math.Atan2(m_points[9].Y - m_points[7].Y, m_points[9].X - m_points[7].X);
          reference1 = Math.Atan2(m_points[1].Y - m_points[7].Y, m_points[1].X - m_points[7].X);
          break;

        case ECameraOrientation.FixedUpward:
          reference3 = Math.Atan2(m_points[3].Y - m_points[1].Y, m_points[3].X - m_points[1].X);
          reference1 = Math.Atan2(m_points[7].Y - m_points[1].Y, m_points[7].X - m_points[1].X);
          break;

        default:
          reference3 = Math.Atan2(m_points[1].Y - m_points[3].Y, m_points[1].X - m_points[3].X);
          reference1 = Math.Atan2(m_points[9].Y - m_points[3].Y, m_points[9].X - m_points[3].X);
          break;
      }
      reference4 = reference3 * Module1.RAD2DEG;
      reference2 = reference1 * Module1.RAD2DEG;

      while (reference4 < 0)
      {
        reference4 += 360;
      }
      while (reference2 < 0)
      {
        reference2 += 360;
      }
      while (reference4 > 360)
      {
        reference4 -= 360;
      }
      while (reference2 > 360)
      {
        reference2 -= 360;
      }
      // Angles more than 150 degrees apart straddle 0. One of them is shifted by -360 to take the
      // closer pair. Edges at 0 and 270 give |(270-360)-0| = 90 < 630, so 270 becomes -90.
      if (Math.Abs(reference2 - reference4) > 150)
      {
        reference5 = Math.Abs((reference2 - 360) - reference4);
        reference6 = Math.Abs(reference2 - (reference4 - 360));
        if (reference5 < reference6)
        {
          reference2 -= 360;
        }
        else
        {
          reference4 -= 360;
        }
      }
      // Reverse Z is set when the second edge lies clockwise of the first. 0 and 90 leave it off,
      // while 0 and -90 set it.
      m_reverseCameraZ = (reference2 < reference4) ? true : false;
    }
    /// <summary>
    /// Checks the LJM mode selected for calibration.
    /// </summary>
    /// <returns>Returns 0 if LJM is OK.</returns>
    private int CheckLJMMode()
    {
      int status = 0;
      int maxLJM = 0;

      // Checked only when points are generated or the reference is found automatically. The
      // accepted range is 0 to the controller's maximum.
      if (m_autoCamPoints || (m_autoReference && CanAutoReference))
      {
        Vision.RCIF.GetMaxLJMFlag(m_robotNumber, ref maxLJM);

        if (m_LJMMode < 0 || m_LJMMode > maxLJM)
        {
          status = (int)EErrorCode.ecError_MotionMode;
          if (m_runningFromGUI)
          {
            Utils.MsgBox(Vision.RCIF.GetErrorMsg(status), MessageBoxIcon.Exclamation);
          }
        }
        else
        {
          // Writes the per-robot table shared with other calibrations, not only this object.
          CEcCommon.VDefMotionRanges[m_robotNumber].LJMMode = m_LJMMode;
        }
      }
      return status;
    }
    /// <summary>
    /// Checks the allowable motion range.
    /// </summary>
    /// <returns>Returns 0 if motion range is OK.</returns>
    private int CheckMotionRange()
    {
      int status = 0;

      // points are auto-taught, so the motion limit check is disabled
      if (m_autoCamPoints || (m_autoReference && CanAutoReference))
      {
        CEcCommon.MotionLimitCheckEnabled = false;
      }
      return status;
    }
    /// <summary>
    /// Checks if the calibration points are taught.
    /// </summary>
    /// <returns>Returns 0 if points are taught.</returns>
    private int CheckPointsTaught()
    {
      int status = 0;

      // check that points are taught
      if (!m_pointsTaught)
      {
        status = (int)EErrorCode.ecError_PointsNotTaught;
        if (m_runningFromGUI)
        {
          Utils.MsgBox(beldaNor.CCaptions.GetCaption((int)ECaptions.CalPointsNotTaughtMsg), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
      }
      return status;
    }
    /// <summary>
    /// Executes a move command to a calibration point.
    /// </summary>
    /// <param name="motionCmd">Motion command to execute a move with.</param>
    /// <param name="pointNumber">Point index number.</param>
    /// <returns>Returns 0 if move was successful.</returns>
    private int ExecMotionCmd(string motionCmd, int pointNumber)
    {
      int status;
      string calCommand = null;

      status = 0;
      calCommand = MakeCalMotionCmd(motionCmd, pointNumber);
      status = Vision.RCIF.ExecRobotCmd(m_robotNumber, calCommand, false, true, 30000);
      if (status != 0)
      {
        return status;
      }
      // Abort is checked after the move completes, then the motion delay lets the robot settle
      // before imaging.
      if (CheckAbort())
      {
        status = (int)EErrorCode.ecError_CalibrationAborted;
        return status;
      }
      Utils.Delay(m_motionDelay);
      return status;
    }

    /// <summary>
    /// Executes a move command to a calibration point.
    /// </summary>
    /// <param name="motionCmd">Motion command to execute a move with.</param>
    /// <param name="point">Point object containing the point to move to.</param>
    /// <returns>Returns 0 if move was successful.</returns>
    private int ExecMotionCmd(string motionCmd, CRobotPoint point)
    {
      int status;
      string calCommand;

      status = 0;
      calCommand = MakeCalMotionCmd(motionCmd, point);
      status = Vision.RCIF.ExecRobotCmd(m_robotNumber, calCommand, false, true, 30000);
      if (status != 0)
      {
        return status;
      }
      if (CheckAbort())
      {
        status = (int)EErrorCode.ecError_CalibrationAborted;
        return status;
      }
      Utils.Delay(m_motionDelay);
      return status;
    }
    /// <summary>
    /// Searches for the reference part using the autoreference method.
    /// </summary>
    /// <returns>Returns 0 if successful.</returns>
    private int FindReference()
    {
      int status = 0;
      double tolerance;
      double initRot;
      double finalRot = 0.0;
      double cameraAngle = 0.0;
      CRobotPoint locPart;
      CRobotPoint locCenter;
      float[] angles;
      CRobotLocal localObj;
      bool jumpArmSetRobot;
      CRobotPoint MyPoint;
      CRobotTool MyTool;
      CRobotArm robotArm;
      CRobotPoint basePoint;

      localObj = null;
      robotArm = null;
      angles = null;
      CEcArmSet MyArmSet;
      double rotationValue;
      CEcTLSet MyTLSet;
      string strResult = null;
      MyTool = null;
      MyPoint = null;
      MyTLSet = null;

      // reload vision defaults, some of which may have changed while checking validity of calibration
      status = 0;
      jumpArmSetRobot = false;
      Vision.VDefConfig.Load();
      // J2 locates the reference through the arm-set routine, and J4 and J6 through the tool-set
      // routine.
      switch (m_cameraOrientation)
      {
        case ECameraOrientation.MobileJ2:
          jumpArmSetRobot = true;
          break;
      }
      CEcCommon.Aborted = false;
      locPart = new CRobotPoint();
      locCenter = new CRobotPoint();
      
      basePoint = new CRobotPoint();
      localObj = new CRobotLocal();
      do
      {
        status = m_ecCommon.GetSpelLocal(m_robotNumber, m_robotLocal, localObj);
        if (status != 0)
        {
          break;
        }
        status = m_ecCommon.GoToPoint(m_robotNumber, m_points[5], null, m_motionDelay);
        if (status != 0)
        {
          break;
        }
        if (jumpArmSetRobot)
        {
          robotArm = new CRobotArm();
          angles = new float[6];

          MyArmSet = new CEcArmSet(Vision);
          EDefArmSetModes mode;
          switch (m_autoRefMode)
          {
            case EAutoRefMode.Fine:
              mode = EDefArmSetModes.Fine;
              break;

            default:
              mode = EDefArmSetModes.Rough;
              break;
          }

          EDefArmSetModes setMode = mode;

          switch (m_autoRefMode)
          {
            case EAutoRefMode.Rough:
              initRot = AUTOREF_INITROT_ROUGH;
              tolerance = AUTOREF_TOLERANCE_DEFAULT;
              break;

            case EAutoRefMode.Manual:
              initRot = m_autoRefInitRotation;
              tolerance = m_autoRefTolerance;
              break;

            default:
              initRot = AUTOREF_INITROT_FINE;
              tolerance = AUTOREF_TOLERANCE_DEFAULT;
              break;

          }
          // In the arm-set branch finalRot is an output. The final rotation of Rough and Manual
          // mode is not passed.
          status = MyArmSet.VArmSet(m_robotNumber, 15, TargetSequence, initRot, tolerance, setMode, 5, 5, EDefShowWarning.None, ref finalRot, ref cameraAngle);
          if (status != 0)
          {
            break;
          }
          status = Vision.RCIF.ExecRobotCmd(m_robotNumber, "Print ArmSet(0, 4)", ref strResult, false, false, 3000);
          if (status != 0)
          {
            break;
          }
          // Double.Parse uses the current culture and throws on a reply it cannot parse.
          rotationValue = Double.Parse(strResult.Trim());
          status = m_ecCommon.GetSpelBase(m_robotNumber, basePoint);
          if (status != 0)
          {
            break;
          }
          robotArm.Define(Vision.RCIF.get_RobotType(m_robotNumber), rotationValue, finalRot, cameraAngle, basePoint);

          status = Vision.VGoCenter(m_robotNumber, false, TargetSequence, -1, m_autoRefTolerance, 0, 5, 5);
          if (status != 0)
          {
            break;
          }
          status = m_ecCommon.GetRCPoint(m_robotNumber, locPart);
          if (status != 0)
          {
            break;
          }
          status = Vision.RCIF.GetCurrAgl(m_robotNumber, angles);
          if (status != 0)
          {
            break;
          }
          status = robotArm.ForwardTranslate((double)angles[0], (double)angles[1], locPart, locCenter);
          if (status != 0)
          {
            break;
          }
          status = localObj.ForwardTranslate(locCenter, locPart);
          if (status != 0)
          {
            break;
          }
          // The found centre becomes point 0, the reference, in the calibration's local.
          m_points[0].Copy(locPart);
          m_points[0].Local = m_robotLocal;
        }
        else
        {
          MyTool = new CRobotTool();
          MyPoint = new CRobotPoint();
          MyTLSet = new CEcTLSet(Vision);
          switch (m_autoRefMode)
          {
            case EAutoRefMode.Rough:
              {
                initRot = AUTOREF_INITROT_ROUGH;
                finalRot = AUTOREF_FINALROT_ROUGH;
                tolerance = AUTOREF_TOLERANCE_DEFAULT;
                break;
              }

            case EAutoRefMode.Manual:
              {
                initRot = m_autoRefInitRotation;
                finalRot = m_autoRefFinalRotation;
                tolerance = m_autoRefTolerance;
                break;
              }

            default:
              {
                initRot = AUTOREF_INITROT_FINE;
                finalRot = AUTOREF_FINALROT_FINE;
                tolerance = AUTOREF_TOLERANCE_DEFAULT;
                break;
              }
          }
          status = MyTLSet.VTLSet(m_robotNumber, EDefToolModes.MobileJ4J6, null, TargetSequence, initRot, finalRot, tolerance, 5, 5, MyPoint);
          if (status != 0)
          {
            break;
          }
          MyTool.Define(MyPoint);
          status = Vision.VGoCenter(m_robotNumber, false, TargetSequence, -1, tolerance, 0, 5, 5);
          if (status != 0)
          {
            break;
          }
          status = m_ecCommon.GetRCPoint(m_robotNumber, localObj, locPart);
          if (status != 0)
          {
            break;
          }
          MyTool.ForwardTranslate(locPart, locCenter);
          m_points[0].Copy(locCenter);
          m_points[0].Local = m_robotLocal;
        }
      } while (false);

      if (status != 0)
      {
        if (m_runningFromGUI && status != (int)EErrorCode.ecError_CalibrationAborted)
        {
          Utils.MsgBox(String.Format(beldaNor.CCaptions.GetCaption((int)ECaptions.CalMotionCmdFailedMsg), status, Vision.RCIF.GetErrorMsg(status)));
        }
        return status;
      }
      // Marks the .pts file for saving so the found reference reaches the controller.
      m_savePoints = true;
      // Picks up an abort raised through the shared flag during the search.
      m_calAborted = CEcCommon.Aborted;
      return status;
    }
    /// <summary>
    /// Convert fixed camera pixels into world coordinates.
    /// </summary>
    /// <param name="xPixels">X pixel input.</param>
    /// <param name="yPixels">Y pixel input.</param>
    /// <param name="xWorld">Output: robot world X.</param>
    /// <param name="yWorld">Output: robot world Y.</param>
    /// <returns>Returns 0 if successful.</returns>
    private int FixedPixelToWorld(double xPixels, double yPixels, ref double xWorld, ref double yWorld)
    {
      double[] inputArray = null;
      double[] outputArray = null;
      int status;
      double WY = 0.0;
      double WX = 0.0;
      double WC;

      inputArray = new double[3];
      outputArray = new double[3];
      status = 0;
      // Pixels pass through the surface fit to millimetres, then through the camera-to-link
      // matrix, then through the reverse-Z conversion back to robot world.
      PixelToCameraWorld(xPixels, yPixels, ref WX, ref WY);
      inputArray[0] = WX;
      inputArray[1] = WY;
      inputArray[2] = 1.0;
      CMath.MATxVEC(m_camToCamLink, inputArray, outputArray, 3, 3);
      xWorld = outputArray[0];
      yWorld = outputArray[1];
      WC = 0.0;
      status = CalWorldToRobotWorld(ref xWorld, ref yWorld, ref WC);
      return status;
    }
    /// <summary>
    /// Method that attempts to auto-compute calibration points.
    /// </summary>
    /// <returns>Returns 0 if successful.</returns>
    private int GenerateCalPoints()
    {
      int status = 0;

      status = m_ecCalib.GenCalibPoints();
      switch (status)
      {
        case 0:
          m_savePoints = true;
          break;

        // An aborted generation returns without a message box.
        case (int)EErrorCode.ecError_CalibrationAborted:
          break;

        default:
          if (m_runningFromGUI)
          {
            Utils.MsgBox(String.Format(beldaNor.CCaptions.GetCaption((int)ECaptions.CalMotionCmdFailedMsg), status, Vision.RCIF.GetErrorMsg(status)));
          }
          break;
      }
      m_calAborted = CEcCommon.Aborted;
      return status;
    }
    /// <summary>
    /// Gets the current frame representing camera link position.
    /// </summary>
    /// <param name="cameraLinkFrame">Input: Frame to copy to.</param>
    /// <returns>Returns 0 if successful.</returns>
    private int GetCameraLinkFrame(CCameraLinkFrame cameraLinkFrame)
    {
      int status = 0;
      CRobotPoint point = null;
      float[] angles = null;
      double curAngle;
      double curY;
      double curZ;
      double curX;
      double curU;
      double curW;

      point = new CRobotPoint();
      angles = new float[6];
      // Position is read with arm 0 and tool 0 in the calibration's local, whatever RobotArm and
      // RobotTool are.
      status = Vision.RCIF.GetCurrPos(m_robotNumber, 0, 0, m_robotLocal, point);
      if (status != 0)
      {
        return status;
      }

      curX = point.X;
      curY = point.Y;
      curZ = point.Z;
      curU = point.U;
      RobotWorldToCalWorld(ref curX, ref curY, ref curU);

      status = Vision.RCIF.GetCurrAgl(m_robotNumber, angles);
      if (status != 0)
      {
        return status;
      }
      // angles is zero-based: index 3 is the fourth joint and index 5 the sixth.
      curW = angles[3];
      curAngle = angles[5];
      cameraLinkFrame.DefineFrame(m_cameraOrientation, curX, curY, curZ, curU, curW, curAngle);
      return status;
    }
    /// <summary>
    /// Loads the calibration points.
    /// </summary>
    /// <returns>Returns 0 if successful.</returns>
    private int LoadCalPoints()
    {
      int n;
      int status, status2;
      CWBCommon wb = null;
      bool allPointsValid;
      string calPtsFilePath = null;

      status = 0;
      status2 = 0;
      allPointsValid = false;

      // save any changed .pts file so it gets pulled from controller correctly
      if (m_needSaveCalPointsBeforeLoad)
      {
        // The .pts file is named after Name, so after a rename the points are written under the
        // new name before any load.
        SaveCalPoints();
      }

      // The controller's copy is fetched only while Vision.AllTasksStopped is false. Otherwise the
      // project directory's file is read as it stands.
      if (!Vision.AllTasksStopped)
      {
        status = Vision.RCIF.SendFileFromController(Name + ".pts", true);
        if (status != 0)
        {
          return status;
        }
      }

      wb = new CWBCommon();
      calPtsFilePath = Project.ProjectDir + Name + ".pts";
      if (!wb.EnvOpenFile(calPtsFilePath))
      {
        status = (int)EErrorCode.ecError_PointFileInvalid;
      }
      else
      {
        allPointsValid = true;

        // old algorithm expects a pts file with 10 points
        for (n = 0; n <= 9; n++)
        {
          // Record n + 1 fills index n. The first failing read status is kept, and later ones are
          // ignored.
          status2 = m_points[n].Read(wb, n + 1);

          if (status == 0 && status2 != 0)
            status = status2;

          // A point counts only if it is defined and its stored number equals its index.
          if (status != 0 || !m_points[n].Defined || m_points[n].Number != n)
          {
            allPointsValid = false;
          }
        }
        wb.EnvCloseFile();

        // Invalid points leave status at 0 but clear m_pointsTaught. Callers stop on the
        // CheckPointsTaught call that follows.
        if (((status == 0) && ((allPointsValid == true))))
        {
          m_pointsTaught = true;
        }
        else
        {
          m_pointsTaught = false;
        }
      }
      return status;
    }
    /// <summary>
    /// Makes a calibration motion command.
    /// </summary>
    /// <param name="motionCmd">Motion command to make.</param>
    /// <param name="point">Point coordinates to use.</param>
    /// <returns>Returns calibration point XY string for a motion command.</returns>
    private string MakeCalMotionCmd(string motionCmd, CRobotPoint point)
    {
      string rtnString = null;

      // JUMP is matched without regard to case and adds LIMZ at RobotLimZ. Any other command is
      // sent with the point alone.
      if (string.Compare(motionCmd, "JUMP", true) == 0)
      {
        rtnString = string.Format("{0} {1} LIMZ {2}", motionCmd, point.GetXYString(true, Vision.RCIF.RobotType), m_robotLimZ);
      }
      else
      {
        rtnString = string.Format("{0} {1}", motionCmd, point.GetXYString(true, Vision.RCIF.RobotType));
      }
      return rtnString;
    }
    /// <summary>
    /// Generates the robot world coordinates based on the calibration point number.
    /// </summary>
    /// <param name="motionCmd">Motion command to execute.</param>
    /// <param name="pointIndex">Point index number.</param>
    /// <returns>Returns the calibation robot world coordinates in string format.</returns>
    private string MakeCalMotionCmd(string motionCmd, int pointIndex)
    {
      string rtnString = null;

      if (string.Compare(motionCmd, "JUMP", true) == 0)
      {
        rtnString = String.Format("{0} {1} LIMZ {2}", motionCmd, m_points[pointIndex].GetXYString(true, Vision.RCIF.RobotType), m_robotLimZ);
      }
      else
      {
        rtnString = String.Format("{0} {1}", motionCmd, m_points[pointIndex].GetXYString(true, Vision.RCIF.RobotType));
      }
      return rtnString;
    }
    /// <summary>
    /// Creates the camera compensation calibration matrix based on the video points and robot link compensating for the U angle.
    /// </summary>
    /// <param name="vPoints">Array representing the vision camera points.</param>
    /// <param name="rPoints">Array representing the robot link points.</param>
    /// <returns>Returns 0 if successful.</returns>
    private int MakeCameraCompensation(SCoord[] vPoints, SCoord[] rPoints)
    {
      int h, v;
      int status = 0;
      int n;

      SCoord[] camLink = null;
      double[] eyeX, eyeY, robotX, robotY;
      double centerX = 0.0, centerY = 0.0;
      double leftX = 0.0, rightX = 0.0, topY = 0.0, bottomY = 0.0, unused = 0.0;
      eyeX = new double[10];
      eyeY = new double[10];
      robotX = new double[10];
      robotY = new double[10];
      camLink = new SCoord[10];

      // Convert the robot link points to camera coordinates
      for (n = 1; n <= 9; n++)
      {
        // Link points are converted into the camera frame, so the surface fit only absorbs
        // distortion left after the rigid transform.
        CamLinkToCam(rPoints[n], ref camLink[n]);
        robotX[n] = camLink[n].x;
        robotY[n] = camLink[n].y;
        eyeX[n] = vPoints[n].x;
        eyeY[n] = vPoints[n].y;
      }

      // Calculate the surface fit coefs used for field distortion calibration
      CMath.CalcSurfitCoefs(2, 9, eyeX, eyeY, robotX, m_xCoefs);
      CMath.CalcSurfitCoefs(2, 9, eyeX, eyeY, robotY, m_yCoefs);

      h = m_calVideoWidth;
      v = m_calVideoHeight;

      //take the pixel at the center of the image,
      //then shift one quarter of the image width/height
      //in the four directions to get the difference between surface fitted world coords
      PixelToCameraWorld(h / 2, v / 2, ref centerX, ref centerY);

      PixelToCameraWorld(h / 2 - h / 4, v / 2, ref leftX, ref unused);
      PixelToCameraWorld(h / 2 + h / 4, v / 2, ref rightX, ref unused);

      PixelToCameraWorld(h / 2, v / 2 - v / 4, ref unused, ref topY);
      PixelToCameraWorld(h / 2, v / 2 + v / 4, ref unused, ref bottomY);

      // Spans over the quarter-image steps either side of centre. For 640x480 they run from x 160
      // to 320 and from 320 to 480.
      leftX = centerX - leftX;
      rightX = rightX - centerX;
      topY = topY - centerY;
      bottomY = centerY - bottomY;

      if (leftX != rightX)
      {
        // Tilt is the difference of the two spans in pixels. Spans of 16.0 and 16.4 mm at 0.1
        // mm/pixel give 4. Equal spans give 0.
        m_xTilt = (rightX - leftX) / m_xMMPerPixel;
      }
      else
      {
        m_xTilt = 0.0;
      }

      if (topY != bottomY)
      {
        m_yTilt = (bottomY - topY) / m_yMMPerPixel;
      }
      else
      {
        m_yTilt = 0.0;
      }

      return status;
    }
    /// <summary>
    /// Makes a 3 x 3 matrix used to convert a camera world point to camera link world point.
    /// </summary>
    /// <param name="cameraLinkFrame">Input camera link frame.</param>
    /// <param name="camLinkToWorld">Output array holding 3 x 3 transformation matrix.</param>
    /// <returns>Returns 0 if successful.</returns>
    private int MakeCamLinkToWorldMatrix(CCameraLinkFrame cameraLinkFrame, double[,] camLinkToWorld)
    {
      double Angle;
      int status = 0;

      Angle = cameraLinkFrame.Angle;
      // A rotation by the frame angle plus a translation to the frame origin. With angle 90
      // degrees and origin (100,50), link point (10,0) maps to (100,60).
      camLinkToWorld[0, 0] = Math.Cos(Angle);
      camLinkToWorld[0, 1] = Math.Sin(Angle) * -1;
      camLinkToWorld[0, 2] = cameraLinkFrame.OriginX;

      camLinkToWorld[1, 0] = Math.Sin(Angle);
      camLinkToWorld[1, 1] = Math.Cos(Angle);
      camLinkToWorld[1, 2] = cameraLinkFrame.OriginY;

      camLinkToWorld[2, 0] = 0;
      camLinkToWorld[2, 1] = 0;
      camLinkToWorld[2, 2] = 1;
      return status;
    }
    /// <summary>
    /// Calculates a 3 X 3 camera to camera link matrix for later calibration calculations.
    /// </summary>
    /// <param name="vPoints">Array of vision points.</param>
    /// <param name="camLinkPoints">Array of link points.</param>
    /// <returns>Returns 0 if successful.</returns>
    private int MakeCamToCamLinkMatrix(SCoord[] vPoints, SCoord[] camLinkPoints)
    {
      double camLinkAngle;
      int status = 0;
      double imgAngle;
      double y1, y2, x1, x2;
      double xTempValue, yTempValue;
      double xTemp, yTemp;
      int n1, n2, n3;
      double robotXOffset, robotYOffset;
      int h, v;

      h = m_calVideoWidth;
      v = m_calVideoHeight;
      // Image y is flipped to point up, and FixedUpward also mirrors x, as in CalcMMPerPixel.
      switch (m_cameraOrientation)
      {
        case ECameraOrientation.FixedUpward:
          x2 = h - vPoints[1].x;
          x1 = h - vPoints[9].x;
          xTemp = h - vPoints[5].x;
          y2 = v - vPoints[1].y;
          y1 = v - vPoints[9].y;
          yTemp = v - vPoints[5].y;
          break;
        default:
          x2 = vPoints[1].x;
          x1 = vPoints[9].x;
          xTemp = vPoints[5].x;
          y2 = v - vPoints[1].y;
          y1 = v - vPoints[9].y;
          yTemp = v - vPoints[5].y;
          break;
      }
      //Calculate the angle for the Z rotation
      n2 = 1;
      n1 = 9;
      n3 = 5;
      // The rotation is the difference between the diagonal 1 to 9 as seen in the image and in
      // link coordinates. Image 45 degrees against link 135 degrees gives 90.
      imgAngle = Math.Atan2(y1 - y2, x1 - x2);
      camLinkAngle = Math.Atan2(camLinkPoints[n1].y - camLinkPoints[n2].y, camLinkPoints[n1].x - camLinkPoints[n2].x);
      camLinkAngle = camLinkAngle - imgAngle;
      m_camToLinkAngle = camLinkAngle;
      //Convert pixels to MMs   
      xTempValue = xTemp * m_xMMPerPixel;
      yTempValue = yTemp * m_yMMPerPixel;
      //Calculate the XY offset
      robotXOffset = camLinkPoints[n3].x - ((xTempValue * Math.Cos(camLinkAngle)) - (yTempValue * Math.Sin(camLinkAngle)));
      robotYOffset = camLinkPoints[n3].y - ((xTempValue * Math.Sin(camLinkAngle)) + (yTempValue * Math.Cos(camLinkAngle)));
      //Fill the calibration array using the angle and offset
      m_camToCamLink[0, 0] = Math.Cos(camLinkAngle);
      m_camToCamLink[0, 1] = Math.Sin(camLinkAngle) * -1;
      m_camToCamLink[0, 2] = robotXOffset;
      m_camToCamLink[1, 0] = Math.Sin(camLinkAngle);
      m_camToCamLink[1, 1] = Math.Cos(camLinkAngle);
      m_camToCamLink[1, 2] = robotYOffset;
      m_camToCamLink[2, 0] = 0;
      m_camToCamLink[2, 1] = 0;
      m_camToCamLink[2, 2] = 1;
      return status;
    }
    /// <summary>
    /// Convert camera mobile pixels into world cooridnates.
    /// </summary>
    /// <param name="xPixels">X pixel input.</param>
    /// <param name="yPixels">Y pixel input.</param>
    /// <param name="cameraLinkFrame">Camera link position.</param>
    /// <param name="xWorld">Out: world X.</param>
    /// <param name="yWorld">Out: world Y.</param>
    /// <returns>Returns 0 if successful.</returns>
    private int MobilePixelToWorld(double xPixels, double yPixels, CCameraLinkFrame cameraLinkFrame, ref double xWorld, ref double yWorld)
    {
      int status = 0;
      double[] inputArray, tempArray, tempArray2;
      double[,] tempMatrix;

      inputArray = new double[3];
      tempArray = new double[3];
      tempMatrix = new double[3, 3];
      tempArray2 = new double[3];
      double xmm = 0.0, ymm = 0.0;
      // Pixels pass through the surface fit, then the camera-to-link matrix, then the current
      // frame, then the reverse-Z conversion.
      PixelToCameraWorld(xPixels, yPixels, ref xmm, ref ymm);
      inputArray[0] = xmm;
      inputArray[1] = ymm;
      inputArray[2] = 1.0;
      CMath.MATxVEC(m_camToCamLink, inputArray, tempArray, 3, 3);
      status = MakeCamLinkToWorldMatrix(cameraLinkFrame, tempMatrix);
      if (status != 0)
      {
        return status;
      }
      CMath.MATxVEC(tempMatrix, tempArray, tempArray2, 3, 3);
      xWorld = tempArray2[0];
      yWorld = tempArray2[1];
      xmm = 0.0;
      status = CalWorldToRobotWorld(ref xWorld, ref yWorld, ref xmm);
      return status;
    }
    /// <summary>
    /// Executes a move command to the calibration approach point.
    /// </summary>
    /// <param name="motionCmd">Motion command to execute (ie: GO, JUMP).</param>
    /// <returns>Returns 0 if successful.</returns>
    private int MoveToApproachPoint(string motionCmd)
    {
      string cmdToExecute = null;

      // No approach point means no move and status 0.
      if (string.IsNullOrEmpty(m_approachPoint))
      {
        return 0;
      }
      // Any string other than the exact, case-sensitive "JUMP" produces a GO to the approach
      // point.
      if (motionCmd == "JUMP")
      {
        cmdToExecute = String.Format("JUMP {0} LIMZ {1}", m_approachPoint, m_robotLimZ);
      }
      else
      {
        cmdToExecute = String.Format("GO {0}", m_approachPoint);
      }
      int status = Vision.RCIF.ExecRobotCmd(m_robotNumber, cmdToExecute, false, true, 30000);
      return status;
    }
    /// <summary>
    /// Restores the value of AUTOLJM setting
    /// </summary>
    /// <returns>Returns 0 if successful.</returns>
    private int RestoreAutoLjm()
    {
      int status = 0;
      string cmd = null;
      string reply = null;

      // -1 means nothing was saved, so nothing is sent.
      if ((m_savedAutoLJM != 0) && (m_savedAutoLJM != 1))
      {
        return status;
      }

      cmd = String.Format("AUTOLJM {0}", m_savedAutoLJM);

      status = Vision.RCIF.ExecRobotCmd(m_robotNumber, cmd, ref reply, false, false, 2000);

      // only clear if command is successful, otherwise we could lose changed state
      if (status == 0)
        m_savedAutoLJM = -1;

      return status;
    }
    /// <summary>
    /// Restores the target sequence properties.
    /// </summary>
    private void RestoreTargetSeqCal()
    {
      CVisionSequence tseqObj = null;

      // restore target
      tseqObj = Project[m_targetSeqNum];

      // Must use the same condition as SetTargetSeqCal, or m_targetSeqCal is not a saved value.
      if (m_distCorrectEnabled && m_distCorrectCalComplete)
      {
        tseqObj.Calibration = m_targetSeqCal;
      }
    }

    /// <summary>
    /// Saves the current value of AUTOLJM to restore later and then sets to 0
    /// </summary>
    /// <returns>Returns 0 if successful.</returns>
    private int SaveAndResetAutoLjm()
    {
      int status;
      string cmd = null;
      string reply = null;

      status = 0;
      // Reset first, so a failed read leaves nothing for RestoreAutoLjm to restore.
      m_savedAutoLJM = -1;
      status = Vision.RCIF.ExecRobotCmd(m_robotNumber, "PRINT AUTOLJM", ref reply, false, false, 2000);
      System.Diagnostics.Debug.Print("SaveAndResetAutoLjm: Status={0}, REPLY='{1}'", status, reply);
      if (status != 0)
        return status;

      // Only a reply of exactly "1" after trimming is kept as 1. Anything else restores to 0.
      if (reply.Trim() == "1")
        m_savedAutoLJM = 1;
      else
        m_savedAutoLJM = 0;

      cmd = "AUTOLJM 0";

      status = Vision.RCIF.ExecRobotCmd(m_robotNumber, cmd, ref reply, false, false, 2000);
      System.Diagnostics.Debug.Print("SaveAndResetAutoLjm: Status#2={0}, AutoLjmPrev={1}", status, m_savedAutoLJM);

      return status;
    }
    /// <summary>
    /// Writes a debug data file when the registry setting for this is enabled.
    /// </summary>
    /// <param name="vpoints">Array of video points to write to the file.</param>
    private void SaveDebugFile(SCoord[] vpoints)
    {
      int n;
      CWBCommon wb = null;
      string calDebugFilePath = null;
      string pointKeyName = null;

      wb = new CWBCommon();
      // The registry value is read on each call, and an earlier debug file is deleted first.
      if (!Utils.GetMachineRegistryValue("Vision", "SaveCalDebugData", false))
      {
        return;
      }
      calDebugFilePath = Project.ProjectDir + Name + ".debug.txt";

      if (System.IO.File.Exists(calDebugFilePath))
      {
        System.IO.File.Delete(calDebugFilePath);
      }
      if (wb.EnvOpenFile(calDebugFilePath))
      {
        for (n = 1; n < 10; n++)
        {
          pointKeyName = "Point" + n.ToString() + "/";
          wb.EnvSetValue(pointKeyName + "VisionX", vpoints[n].x);
          wb.EnvSetValue(pointKeyName + "VisionY", vpoints[n].y);
        }
        wb.EnvFlushFile();
        wb.EnvCloseFile();
      }
    }

    /// <summary>
    /// Sets the values of the AutoRefInitRotation, AutoRefFinalRotation, and AutoRefTolerance based on the mode.
    /// </summary>
    /// <param name="mode">Mode of autoreference to set.</param>
    private void SetAutoRefMode(EAutoRefMode mode)
    {
      m_autoRefMode = mode;
      // Manual leaves the current rotations and tolerance as they are.
      switch (m_autoRefMode)
      {
        case EAutoRefMode.Rough:
          m_autoRefInitRotation = AUTOREF_INITROT_ROUGH;
          m_autoRefFinalRotation = AUTOREF_FINALROT_ROUGH;
          m_autoRefTolerance = AUTOREF_TOLERANCE_DEFAULT;
          break;

        case EAutoRefMode.Fine:
          m_autoRefInitRotation = AUTOREF_INITROT_FINE;
          m_autoRefFinalRotation = AUTOREF_FINALROT_FINE;
          m_autoRefTolerance = AUTOREF_TOLERANCE_DEFAULT;
          break;
      }
    }
    /// <summary>
    /// Sets the target sequence for the distortion correction target.
    /// </summary>
    private void SetTargetSeqCal()
    {
      CVisionSequence tseqObj = null;

      // determine target
      tseqObj = Project[m_targetSeqNum];

      // distortion correction target
      if (m_distCorrectEnabled && m_distCorrectCalComplete)
      {
        // While distortion correction is complete, the target sequence uses this calibration by
        // name. RestoreTargetSeqCal puts the saved value back under the same condition.
        m_targetSeqCal = tseqObj.Calibration;
        tseqObj.Calibration = Name;
      }
    }
    /// <summary>
    /// Turns lamp on and off.
    /// </summary>
    /// <param name="bit">Binary output bit to use.</param>
    /// <param name="on">Boolean indicating on or off.</param>
    /// <returns>Returns 0 if successful.</returns>
    private int TurnOnLamp(int bit, bool on)
    {
      int status = 0;
      string strCommand = null;

      status = 0;
      // A negative bit means no lamp (shown as "None"), so nothing is sent.
      if (bit < 0)
      {
        return status;
      }
      if (on)
      {
        strCommand = "ON " + bit.ToString();
      }
      else
      {
        strCommand = "OFF " + bit.ToString();
      }
      status = Vision.RCIF.ExecRobotCmd(m_robotNumber, strCommand, false, true, 3000);
      if ((status == 0) && on)
      {
        // LampDelay is in seconds. The wait happens only after switching on.
        Utils.Delay(m_lampDelay * 1000);
      }
      return status;
    }
    /// <summary>
    /// Calls the VSET and puts the string into PropValue.
    /// </summary>
    /// <param name="propCode">EVisionProps code representing the property.</param>
    /// <param name="value">Value to set.</param>
    /// <returns>Returns 0 if successful.</returns>
    private int VSet(EVisionProps propCode, string value)
    {
      bool okayToSet;
      CCamera cameraObj = null;
      int status = 0;

      okayToSet = false;
      cameraObj = Project.get_Cameras(Camera);
      // With no such camera in the project nothing is sent, and 0 is returned.
      if (cameraObj != null)
      {
        // A network camera receives only the listed properties, each gated by its firmware support
        // flag. Others are skipped with status 0.
        if (!cameraObj.IsRealNetworkCamera)
          okayToSet = true;
        else
        {
          switch (propCode)
          {
            case EVisionProps.VP_CAMORIENTATION:
              okayToSet = true;
              break;

            case EVisionProps.VP_APPROACHPOINT:
            case EVisionProps.VP_AUTOCAMPOINTS:
            case EVisionProps.VP_AUTOREFERENCE:
              okayToSet = cameraObj.SupportedVersions.RC730_CV1_CV2;
              break;

            case EVisionProps.VP_AUTOREFFINALROT:
            case EVisionProps.VP_AUTOREFINITROT:
            case EVisionProps.VP_AUTOREFTOLERANCE:
            case EVisionProps.VP_LJMMODE:
            case EVisionProps.VP_MAXMOVEDIST:
              okayToSet = cameraObj.SupportedVersions.RC740;
              break;

            case EVisionProps.VP_DISTCORRECTENABLED:
            case EVisionProps.VP_DISTCORRECTGRIDPITCH:
            case EVisionProps.VP_DISTCORRECTTARGETSEQ:
              okayToSet = cameraObj.SupportedVersions.RC714;
              break;

            case EVisionProps.VP_ROBOTUOFFSET:
            case EVisionProps.VP_SHOWCONFIRMATION:
            case EVisionProps.VP_CALVIDEOWIDTH:
            case EVisionProps.VP_CALVIDEOHEIGHT:
              okayToSet = cameraObj.SupportedVersions.RC71;
              break;

            case EVisionProps.VP_SETNAME:
              okayToSet = true;
              break;
            default:
              break;
          }
        }
        if (okayToSet)
          status = Vision.VSet(Camera, -1, 0, m_name, propCode, value);
      }

      return status;
    }
    /// <summary>
    /// Calls the VSET and puts the string double into PropValue.
    /// </summary>
    /// <param name="propCode">EVisionProps code representing the property.</param>
    /// <param name="value">Value to set.</param>
    /// <returns>Returns 0 if successful.</returns>
    private int VSet(EVisionProps propCode, double value)
    {
      int status;

      // double.ToString uses the current culture's decimal separator.
      status = VSet(propCode, value.ToString());
      return status;
    }
    /// <summary>
    /// Calls the VSET and puts the string integer into the PropValue.
    /// </summary>
    /// <param name="propCode">EVisionProps code representing the property.</param>
    /// <param name="value">Value to set.</param>
    /// <returns>Returns 0 if successful.</returns>
    private int VSet(EVisionProps propCode, int value)
    {
      return VSet(propCode, value.ToString());
    }
    /// <summary>
    /// Calls the VSET and puts the boolean as "1" or "0" into the PropValue.
    /// </summary>
    /// <param name="propCode">EVisionProps code representing the property.</param>
    /// <param name="value">Value to set.</param>
    /// <returns>Returns 0 if successful.</returns>
    private int VSet(EVisionProps propCode, bool value)
    {
      int status;
      string str;

      if (value)
      {
        str = "1";
      }
      else
      {
        str = "0";
      }
      status = VSet(propCode, str);
      return status;
    }
    /// <summary>
    /// Converts a world point to a camera link point based on the camera link position.
    /// </summary>
    /// <param name="wPoint">World point.</param>
    /// <param name="cameraLinkFrame">Frame representing camera link position.</param>
    /// <param name="camLink">Output: Converted link point.</param>
    /// <returns>Returns 0 if successful.</returns>
    private int WorldToCamLink(SCoord wPoint, CCameraLinkFrame cameraLinkFrame, ref SCoord camLink)
    {
      double[] inputArray, outputArray;
      double[,] tempMatrix, tempMatrix2;
      int status;
      double Temp;

      inputArray = null;
      outputArray = null;
      status = 0;
      Temp = 0.0;
      // wPoint is a struct passed by value, so the caller's coordinate is not changed.
      status = RobotWorldToCalWorld(ref wPoint.x, ref wPoint.y, ref Temp);
      if (status != 0)
      {
        return status;
      }
      tempMatrix = new double[3, 3];
      tempMatrix2 = new double[3, 3];
      inputArray = new double[3];
      outputArray = new double[3];
      MakeCamLinkToWorldMatrix(cameraLinkFrame, tempMatrix);
      CMath.CalcInverseMatrix(3, tempMatrix, ref tempMatrix2);
      inputArray[0] = wPoint.x;
      inputArray[1] = wPoint.y;
      inputArray[2] = 1.0;
      CMath.MATxVEC(tempMatrix2, inputArray, outputArray, 3, 3);
      camLink.x = outputArray[0];
      camLink.y = outputArray[1];
      return status;
    }
    #endregion Methods

    ///<summary>
    ///AUTO REFERENCE modes enumeration
    ///</summary>
    public enum EAutoRefMode
    {
      Rough = 1,
      Fine = 2,
      Manual = 3,
    }

    /// <summary>
    /// Camera orientation types enumeration.
    /// </summary>
    public enum ECameraOrientation
    {
      /// <summary>
      /// Stored in project files as these integers, and Draw relies on FixedDownward through
      /// MobileJ6 being 2 to 7. Existing values cannot be renumbered.
      /// </summary>
      Standalone = 1,
      FixedDownward = 2,
      FixedUpward = 3,
      MobileJ2 = 4,
      MobileJ4 = 5,
      MobileJ5 = 6,
      MobileJ6 = 7,
      Conveyor = 8,
    }

    /// <summary>
    /// Distortion correction calibration types enumeration.
    /// </summary>
    public enum EDistCorrectType
    {
      /// <summary>
      /// Stored as integers. Load's default 5 is TiltLens2.
      /// </summary>
      Lens1 = 1,
      Lens2 = 2,
      Tilt = 3,
      TiltLens1 = 4,
      TiltLens2 = 5,
    }

    /// <summary>
    /// Reference tyeps enumeration.
    /// </summary>
    public enum EReferenceType
    {
      TaughtPoint = 1,
      UpwardCamera = 2,
      EndEffector = 3,
    }
    /// <summary>
    /// Structure that holds the X and Y coordinates in doubles.
    /// </summary>
    public struct SCoord
    {
      /// <summary>
      /// X coordinate.
      /// </summary>
      public double x;
      /// <summary>
      /// Y coordinate.
      /// </summary>
      public double y;
    }
    /// <summary>
    /// Structure that holds the distortion correction homography matrix.
    /// </summary>
    public struct SDistHomography
    {
      public double a;
      public double b;
      public double c;
      public double d;
      public double e;
      public double f;
      public double g;
      public double h;
      public double i;
    }
    ///<summary>
    /// Structure that holds equation for distortion correction lens coefficients.
    /// </summary>
    public struct SDistLens
    {
      public double k1;
      public double k2;
      public double k3;
      public double p1;
      public double p2;
    }
    /// <summary>
    /// Stucture that holds distortion correction calibration data.
    /// </summary>
    public struct SDistProps
    {
      public double centerXims;
      public double centerYims;
      public double centerXimd;
      public double centerYimd;
      public double angle;
      public double scale;
    }
    /// <summary>
    /// Structure that holds distortion correction calibration data.
    /// </summary>
    public struct SDistortion
    {
      public CCalib.SDistLens Lens;
      public CCalib.SDistHomography Homography;
      public CCalib.SDistProps Props;
    }
  }
}

using System;

namespace jalmeTix
{
	/// <summary>
	/// Return code of the calibration-plate and local definition helpers. Zero is success.
	/// </summary>
	public class CError
	{
		public const int ERR_NONE = 0;
	}

	/// <summary>
	/// Return code of the arm definition helpers. Zero is success.
	/// </summary>
	public class ecRC
	{
		public const int ERR_NONE = 0;
	}

	/// <summary>
	/// Return code of the tool definition helpers. Zero is success.
	/// </summary>
	public class CSet
	{
		public const int ERR_SUCCESS = 0;
	}

	/// <summary>
	/// Return codes of a sequence run as the vision guide window reads them. Zero is success;
	/// a sequence that is already running answers ERR_SEQ_RUNNING.
	/// </summary>
	public class ecErrors
	{
		public const int ERR_NO_ERROR = 0;
		public const int ERR_SEQ_RUNNING = 7590;
	}

	/// <summary>
	/// Acquisition states of a camera. eAcqDone means no acquisition is pending.
	/// </summary>
	public class CVisAcquireStates
	{
		public const int eAcqDone = 0;
		public const int eAcqArmed = 1;
		public const int eAcqBusy = 2;
	}

	/// <summary>
	/// Limits shared by the robot guidance helpers: arm, local and tool numbers run from 1 to
	/// MAX_ARMS - 1.
	/// </summary>
	public enum CEcConstants
	{
		MAX_ARMS = 16
	}

	/// <summary>
	/// Result of an image move. Any other value is the error of the step that failed.
	/// </summary>
	public enum Ecr
	{
		ecrNone = 0,
		ecrMaxImgMoveExceeded = 7591
	}

	/// <summary>
	/// Error codes of the image library and camera drivers as the vision system reports them
	/// (Mivolix.CheckMivolixError). Each named code takes its place in the numbered table beside
	/// it: a driver error -n of a group maps to the group's base plus n - 1.
	/// </summary>
	public class Errors
	{
		public const int O_K = 0;
		public const int e_INTERNAL_ERROR = 6699;
		public const int e_CLASS2_PMEM_INITIALISATION = 6640;
		public const int e_CLASS2_ALREADY_INITIALIZED = 6641;
		public const int e_CLASS2_FAILED_RESOURCE_ACQUISITION = 6642;
		public const int e_CLASS1_INVALID_FUNC_PARAM = 6650;
		public const int e_CLASS1_NOT_ENOUGH_MEMORY = 6652;
		public const int e_CLASS1_HANDLE_NOT_VALID = 6654;
		public const int e_CLASS1_INVALID_REGION_PARAM = 6655;
		public const int e_IMGLIB_UNLOAD_FAILED = 6529;
		public const int e_EPSONLINK_DEVICE_NOT_FOUND = 6530;
		public const int e_EPSONLINK_DEV_ADR_NOT_FOUND = 6539;
		public const int e_EPSONLINK_DEVICE_OFF = 6540;
		public const int e_EPSONLINK_PHYSICAL_ADDRESS_ERROR = 6586;
		public const int e_EPSONLINK_DEV_BASE_ADDR_ERROR = 6587;
		public const int e_EFIDRV_INVALID = 6600;
		public const int e_EFIDRV_DUMMY = 6601;
		public const int e_EFIDRV_OVERRUN = 6602;
		public const int e_EFIDRV_ERRORPUT = 6603;
		public const int e_EFIDRV_ERRORGET = 6604;
		public const int e_EFIDRV_INVALIDTIMEOUT = 6605;
		public const int e_EFIDRV_INVALIDIP = 6606;
		public const int e_EFIDRV_TOOMANYCONNECTIONS = 6607;
		public const int e_EFIDRV_RESOURCES_NOT_AVAILABLE = 6608;
		public const int e_EFIDRV_ACCESS_DENIED = 6609;
		public const int e_EFIDRV_INVALID_FILEHANDLE = 6610;
		public const int e_EFIDRV_INVALID_HANDLE = 6613;
		public const int e_EFIDRV_ALREADYOPENED = 6614;
		public const int e_EFIDRV_NOTINITIALIZED = 6615;
		public const int e_GIGEDRV_UNSUPPORTED_DATA_FORMAT = 6620;
		public const int e_GIGEDRV_DEVICE_TEST_FAILED = 6621;
		public const int e_GIGEDRV_INVALID_TEST_PARAMETERS = 6622;
		public const int e_GIGEDRV_INVALID_IMAGE_BITDEPTH = 6623;
		public const int e_GIGEDRV_INVALID_IMAGEINFO_STRUCTR = 6624;
		public const int e_GIGEDRV_DEVICE_COMMUNICATION_ERROR = 6625;
		public const int e_GIGEDRV_CANNOT_RESET_DEVICE = 6626;
		public const int e_GIGEDRV_INSUFFICIENT_RESOURCES = 6627;
		public const int e_GIGEDRV_INVALID_DEVICE_POINTER = 6628;
		public const int e_GIGEDRV_NO_FREE_DEVICES = 6629;
		public const int e_GIGEDRV_NO_ACTIVE_DEVICES = 6630;
		public const int e_GIGEDRV_DEVICE_NOT_FOUND = 6631;
		public const int e_GIGEDRV_NO_DEVICES_FOUND = 6632;
		public const int e_GIGEDRV_PCI_INIT_FAILED = 6633;
	}

	/// <summary>
	/// Settings of the image library passed to EilSetValue.
	/// </summary>
	public enum ParamID
	{
		DEF_SET_IMAGE_WIDTH = 1,
		DEF_SET_IMAGE_HEIGHT = 2,
		DEF_SET_PARALLEL_PROC = 3,
		DEF_SET_PIXEL_OFFSET = 4,
		DEF_SET_PITCH_ALIGNMENT = 5,
		DEF_SET_IMAGE_ALIGNMENT = 6,
		DEF_SET_MAX_CONNECTIONS = 7,
		DEF_SET_MAX_REGIONS = 8
	}

	/// <summary>
	/// Error codes of the calibration. The numbers follow the vision error table (75xx..).
	/// </summary>
	public enum EErrorCode
	{
		ecError_OutOfRange = 7509,
		ecError_CalibrationAborted = 7600,
		ecError_NotInCameraCalMode,
		ecError_InvalidCalibrationType,
		ecError_UpSeqMustBeStationaryAcquire,
		ecError_AllTargetPointsNotFound,
		ecError_BaseVW,
		ecError_CalTargetWrongCamera,
		ecError_CalibrationDataInvalid,
		ecError_CameraNumberInvalid,
		ecError_CannotChangeLocalNumber,
		ecError_CodeSequenceIncompatible,
		ecError_DistCorrectCalNotComplete,
		ecError_GrabTooSlow,
		ecError_InvalidCalibration,
		ecError_InvalidTarget,
		ecError_MotionMode,
		ecError_PointFileInvalid,
		ecError_PointsNotTaught,
		ecError_StackedObjectsNotSupported,
		ecError_TargetMustHavePixelXY,
		ecError_UndefinedTargetSequence,
		ecError_UpwardCalibration,
		ecError_UpwardCameraCalNotComplete,
		ecError_UpwardSequence
	}

	/// <summary>
	/// Error codes of the robot guidance commands (VDefArm, VDefLocal, VDefTool, VCal,
	/// VDefSetMotionRange).
	/// </summary>
	public enum ECCAPTION
	{
		cs_VCal_NoCal = 7630,
		cs_RobotArm_Undef,
		cs_RobotTool_Undef,
		cs_InvalidArmNum,
		cs_INVALIDSEQUENCE,
		cs_VDefMotionRngInvalidRobot,
		cs_InvalidLocalNum,
		cs_ROBOT_InvalidType,
		cs_VDefMotionRngInvalidMaxMoveDist,
		cs_VDefMotionRngInvalidMaxPoseDiff,
		cs_VDefMotionRngInvalidLJMMode,
		cs_InvalidToolNum,
		cs_ObjectDoesntExist
	}

	/// <summary>
	/// Error codes named after the message they show; the number is in the name.
	/// </summary>
	public enum EcError
	{
		ecErrDialogCheckSetNo7405 = 7405,
		ecErrDialogCheckSetNo7429 = 7429,
		ecErrDialogCheckSetNo7430 = 7430,
		ecErrDialogCheckSetNo7431 = 7431,
		ecErrDialogCheckSetNo7581 = 7581,
		ecErrDialogCheckSetNo7583 = 7583
	}

	/// <summary>
	/// Caption numbers named after their number.
	/// </summary>
	public enum EDefCaption
	{
		CaptionNo4451 = 4451
	}

	/// <summary>
	/// Captions of the robot guidance cycle window titles.
	/// </summary>
	public enum ECCaptions
	{
		ecCal_DefArmTitle = 4460,
		ecCal_DefLocalTitle,
		ecCal_DefToolTitle
	}

	/// <summary>
	/// Captions and messages of the calibration: its properties (name and popup help), its
	/// results and the messages of the calibration cycle. They are read through
	/// CCaptions.GetCaption, so they follow the last caption the code names (5815) within the
	/// caption file's IDs (below 6000).
	/// </summary>
	public enum ECaptions
	{
		CalCaption = 5816,
		CalApproachPointCaption, CalApproachPointPopup,
		CalAutoCamPointsCaption, CalAutoCamPointsPopup,
		CalAutoReferenceCaption, CalAutoReferencePopup,
		CalAutoRefModeCaption, CalAutoRefModePopup,
		CalAutoRefInitRotationCaption, CalAutoRefInitRotationPopup,
		CalAutoRefFinalRotationCaption, CalAutoRefFinalRotationPopup,
		CalAutoRefToleranceCaption, CalAutoRefTolerancePopup,
		CalCameraCaption, CalCameraPopup,
		CalOrientationCaption, CalOrientationPopup,
		CalIndexCaption, CalIndexPopup,
		CalDistCorrectEnabledCaption, CalDistCorrectEnabledPopup,
		CalDistCorrectTargetSeqCaption, CalDistCorrectTargetSeqPopup,
		CalDistCorrectTypeCaption, CalDistCorrectTypePopup,
		CalDistCorrectCalCaption, CalDistCorrectCalPopup,
		CalLampCaption, CalLampPopup,
		CalLampDelayCaption, CalLampDelayPopup,
		CalLJMModeCaption, CalLJMModePopup,
		CalMotionDelayCaption, CalMotionDelayPopup,
		CalNameCaption, CalNamePopup,
		CalRefTypeCaption, CalRefTypePopup,
		CalRobotAccelCaption, CalRobotAccelPopup,
		CalRobotArmCaption, CalRobotArmPopup,
		CalRobotLimZCaption, CalRobotLimZPopup,
		CalRobotLocalCaption, CalRobotLocalPopup,
		CalRobotNumberCaption, CalRobotNumberPopup,
		CalRobotSpeedCaption, CalRobotSpeedPopup,
		CalRobotToolCaption, CalRobotToolPopup,
		CalRobotUOffsetCaption, CalRobotUOffsetPopup,
		CalShowConfirmationCaption, CalShowConfirmationPopup,
		CalTargetSeqCaption, CalTargetSeqPopup,
		CalTwoPointRefCaption, CalTwoPointRefPopup,
		CalUpwardLampCaption, CalUpwardLampPopup,
		CalUpwardSeqCaption, CalUpwardSeqPopup,
		CalCompleteCaption, CalCompletePopup,
		CalCalImageSizeCaption, CalCalImageSizePopup,
		CalDistCorrectCalCompleteCaption, CalDistCorrectCalCompletePopup,
		CalFOVHeightCaption, CalFOVHeightPopup,
		CalFOVWidthCaption, CalFOVWidthPopup,
		CalXmmPerPixelCaption, CalXmmPerPixelPopup,
		CalXAvgErrorCaption, CalXAvgErrorPopup,
		CalXMaxErrorCaption, CalXMaxErrorPopup,
		CalXTiltCaption, CalXTiltPopup,
		CalYmmPerPixelCaption, CalYmmPerPixelPopup,
		CalYAvgErrorCaption, CalYAvgErrorPopup,
		CalYMaxErrorCaption, CalYMaxErrorPopup,
		CalYTiltCaption, CalYTiltPopup,
		CalDistCorrectCalNotCompleteMsg,
		CalNotEnoughDotsMsg,
		CalOneDotNotFoundMsg,
		CalInvalidCalibrationTypeMsg,
		CalConfiguredForUpSeqMsg,
		CalMissingCalibrationMsg,
		CalSeqChainingNotImplementedMsg,
		CalUpSeqMustBeStationaryAcquireMsg,
		CalPutTargetMsg,
		CalRobotLocalNotAlignedMsg,
		CalAbortMsg,
		CalGrabTooSlowMsg,
		CalTargetSeqMissingMsg,
		CalTargetWrongCameraMsg,
		CalTgtSeqOneResultMsg,
		CalTargetMustHavePixelXYMsg,
		CalPointsNotTaughtMsg,
		CalMotionCmdFailedMsg
	}

	/// <summary>
	/// Tabs of the vision guide window in the order InitializeComponent adds them.
	/// </summary>
	public enum ETabIndex
	{
		Seq = 0,
		Obj = 1,
		Cal = 2,
		Jog = 3,
		Vision = 4
	}

	/// <summary>
	/// Toolbars of the vision guide window in the order InitializeComponent adds them, after
	/// the menu bar (0).
	/// </summary>
	public enum EToolbarIndex
	{
		Edit = 1,
		ShowModel = 2
	}

	/// <summary>
	/// Corners of a rectangular search window in the handle order of CVisWindow (0 top left,
	/// 2 top right, 5 lower left, 7 bottom right).
	/// </summary>
	public enum EInspectWindowPoints
	{
		PointTL = 0,
		PointTR = 2,
		PointLL = 5,
		PointBR = 7
	}

	/// <summary>
	/// Orientation of the jog buttons (robot manager preference).
	/// </summary>
	public enum EJogButtonOrientationTypes
	{
		JogButtonOrientationBase = 0,
		JogButtonOrientationUser = 1,
		JogButtonOrientationTool = 2,
		JogButtonOrientationWorld = 3
	}

	/// <summary>
	/// Jog modes of the robot.
	/// </summary>
	public enum EJogModes
	{
		JogModeWorld = 0,
		JogModeTool = 1,
		JogModeLocal = 2,
		JogModeJoint = 3
	}

	/// <summary>
	/// Language numbers of CVision.LangID.
	/// </summary>
	public enum ELangIDs
	{
		English = 0,
		Japanese = 1
	}

	/// <summary>
	/// Script commands the process server runs for the vision client.
	/// </summary>
	public enum EScriptCmds
	{
		eVRUN = 1
	}

	/// <summary>
	/// Windows constants of the window calls made through Utils.
	/// </summary>
	public class Win32API
	{
		public const int GWL_HWNDPARENT = -8;
	}
}

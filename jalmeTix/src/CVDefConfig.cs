using System;
using System.IO;
using System.Windows.Forms;

using beldaNor;

namespace jalmeTix {
	/// <summary>
	/// Responsible for all default configuration settings used any where in
	/// in vision.  Used to be known as the old ECWSLOCDEF class.
	/// </summary>
	public class CVDefConfig {
		private static double ECWSLOCDEF_ALIGN_TARGET_ANGLE				= 1.5;
		private static int ECWSLOCDEF_SCALEADJST_MAXRETRY				= 20;
		private static double ECWSLOCDEF_SCALEADJST_TARGET				= 0.05;			// %
		private static int ECWSLOCDEF_ALIGN_MAX_RETRY					= 10;
		private static double ECWSLOCDEF_SCALEADJST_MAXDIST				= 10;			// pulse
		private static double ECWSLOCDEF_FOCALCHECK_MOVEDIST			 = 5;			// mm
		private static int ECWSLOCDEF_TOOL_FINALROTATION				= 10;
		private static int ECWSLOCDEF_TOOL_INITROTATION					= 5;
		private static double ECWSLOCDEF_SCALEADJST_ZMOVEDIST			 = 1;			// mm
		private static double ECWSLOCDEF_TOOLOFFSET_Z_MAX				 = 300;			// mm, upper limit for Z offset w/Local cams
		private static double ECTLSET_MOVEDIST_DEFAULT					 = 1;			///< default actuate value for a TransferLine Axis
		private static int ECMOVETOIMG_MAX_TRY							= 10;
		private static double CALIB_FINDREF_ARMROTATION					 = 3;			///< rotate +/- this many degrees during align pin
		private static int CALIB_FINDREF_TOOLINITROTATION				 = 5;			///< in degrees
		private static double MAX_SCARA_J1ANGLECHANGE					 = 360;			///< configurable power-on check, SCARA 5-axis
		private static double MAX_SCARA_J2ANGLECHANGE					 = 360;			///< configurable power-on check, SCARA 5-axis
		private static double MAX_SCARA_J4ANGLECHANGE					 = 360;			///< configurable power-on check, SCARA 5-axis
		private static double MAX_SIXAXIS_J1ANGLECHANGE					 = 45;			///< configurable power-on check, 6-axis
		private static double MAX_SIXAXIS_J4ANGLECHANGE					 = 45;			///< configurable power-on check, 6-axis
		private static double MAX_SIXAXIS_J6ANGLECHANGE					 = 360;			///< configurable power-on check, 6-axis

		private int m_alignMaxRetry;
		private double m_alignTargetAngle;
		private double m_findRefArmRotation;
		private int m_findRefToolInitRotation;
		private double m_focalCheckMoveDist;
		private int m_imageMoveMaxRetry;
		private bool m_loadComplete;
		private int m_localToolFinalRotation;
		private int m_localToolInitRotation;
		private double m_localToolZOffsetMax;
		private double m_maxScaraJ1AngleChange;
		private double m_maxScaraJ2AngleChange;
		private double m_maxScaraJ4AngleChange;
		private double m_maxSixAxisJ1AngleChange;
		private double m_maxSixAxisJ4AngleChange;
		private double m_maxSixAxisJ6AngleChange;
		private int m_scaleAdjustMaxRetry;
		private double m_scaleAdjustTarget;
		private double m_scaleAdjustMaxDist;
		private double m_scaleAdjustZMoveDist;
		private double m_tlsetDefaultMoveDist;
		private bool m_useDefaults;
		private CVision m_vision;
		#region Constructors
		
		public CVDefConfig(CVision vision) {

			m_vision = vision;
			SetDefaults();

			// UseDefaults=TRUE when the static default constants are used, otherwise
			//	UseDefaults=FALSE when we have loaded values from the session properties
			m_useDefaults = true;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Maximum number of alignment retries
		/// </summary>
		public int AlignMaxRetry {
			get {return m_alignMaxRetry;}
		}

		/// <summary>
		/// Rotational distance to move during alignment adjustment cycle.
		/// </summary>
		public double AlignTargetAngle {
			get {return m_alignTargetAngle;}
		}

		/// <summary>
		/// Rotate +/- this many degrees during align pins
		/// </summary>
		public double FindRefArmRotation {
			get {return m_findRefArmRotation;}
		}

		/// <summary>
		/// T rotation backlash. Degrees to rotate while searching for pins
		/// </summary>
		public int FindRefToolInitRotation {
			get {return m_findRefToolInitRotation;}
		}

		/// <summary>
		/// Move distance for focus check.  This is the distance in mm that the
		/// camera is moved another from focus during focus check.  It is taken as 
		/// an absolute value.
		/// </summary>
		public double FocalCheckMoveDist {
			get {return m_focalCheckMoveDist;}
		}

		/// <summary>
		/// Number of times to try moving toward a target when using the move to
		/// alignment window feature.
		/// </summary>
		public int ImageMoveMaxRetry {
			get {return m_imageMoveMaxRetry;}
		}
		
		/// <summary>
		/// Local cam final rotate, number of degrees to rotate the tool in the final
		/// step of local alignment.
		/// </summary>
		public int LocalToolFinalRotation {
			get {return m_localToolFinalRotation;}
		}

		/// <summary>
		/// Local tool initial rotate.  Number of degrees each way that the tool gets
		/// rotated during local alignment.
		/// </summary>
		public int LocalToolInitRotation {
			get {return m_localToolInitRotation;}
		}

		/// <summary>
		/// Work surface upper limit.  Limits the user from entering a Z value that would
		/// place work height over this value.  Units are based on robot type:
		///	- Device Net uses TICS.
		///	- Others use mm.
		///
		/// If this value is zero then the feature is not used.
		/// </summary>
		public double LocalToolZOffsetMax {
			get {return m_localToolZOffsetMax;}
		}

		/// <summary>
		/// SCARA 5-axis, J1 angle change.  Max angle change allowed for J1 joint
		/// </summary>
		public double MaxScaraJ1AngleChange {
			get {return m_maxScaraJ1AngleChange;}
		}

		/// <summary>
		/// SCARA 5-axis, J2 angle change.  Max angle change allowed for J2 joint
		/// </summary>
		public double MaxScaraJ2AngleChange {
			get {return m_maxScaraJ2AngleChange;}
		}

		/// <summary>
		/// SCARA 5-axis, J4 angle change.  Max angle change allowed for J4 joint
		/// </summary>
		public double MaxScaraJ4AngleChange {
			get {return m_maxScaraJ4AngleChange;}
		}

		/// <summary>
		/// 6-Axis J1 angle change.  Max angle change allowed for the J1 joint.
		/// </summary>
		public double MaxSixAxisJ1AngleChange {
			get {return m_maxSixAxisJ1AngleChange;}
		}

		/// <summary>
		/// 6-Axis J4 angle change.  Max angle change allowed for the J4 joint.
		/// </summary>
		public double MaxSixAxisJ4AngleChange {
			get {return m_maxSixAxisJ4AngleChange;}
		}

		/// <summary>
		/// 6-Axis J6 angle change.  Max angle change allowed for the J6 joint.
		/// </summary>
		public double MaxSixAxisJ6AngleChange {
			get {return m_maxSixAxisJ6AngleChange;}
		}

		/// <summary>
		/// Scale adjust maximum distance, This is the maximum distance that a Local
		/// Cam will be adjusted along the Z axis during scale adjust.
		/// </summary>
		public double ScaleAdjustMaxDist {
			get {return m_scaleAdjustMaxDist;}
		}

		/// <summary>
		/// Scale adjust Z motion distance for scale adjust, This is the distance in mm the Local Camera
		/// will be moved along that axis each cycle of scale adjust.
		/// </summary>
		public double ScaleAdjustZMoveDist {
			get {return m_scaleAdjustZMoveDist;}
		}

		/// <summary>
		/// Maximum number of retries for Scale Adjust feature.
		/// </summary>
		public int ScaleAdjustMaxRetry {
			get {return m_scaleAdjustMaxRetry;}
		}

		/// <summary>
		/// Target size to zoom in or out to when attempting to match a local cameras
		/// scale to a calibration's scale.
		/// </summary>
		public double ScaleAdjustTarget {
			get {return m_scaleAdjustTarget;}
		}

		/// <summary>
		/// Transfer Line actuate, default distance for an axis.  This is the actuate
		///	distance in mm that is used by default for a TransferLine Axis when the move is
		/// initially created under the context menu of a TLSET record.  Once the record
		/// is created here the value for this field can change, but this value will be
		///	used for any newly created moves.
		/// </summary>
		public double TLSETDefaultMoveDist {
			get {return m_tlsetDefaultMoveDist;}
		}
		
		#endregion

		#region Public Methods

		/// <summary>
		/// Loads ALL the values from the session directory.
		/// </summary>
		public void Load() {

			CWBCommon	wbCommon	= null;
			bool		result;
			string		strPath		= null;
			Exception	exc			= null;

			result = false;

			// Create an instance of the WB common environment since it handles the
			// loading of the session.dat file for us.
			wbCommon = new CWBCommon();

			if (m_loadComplete == true)
				return;

			// Load the values from the session file and if that is not available
			// use the default values.
			try {
				strPath = String.Format(@"{0}\VDefConfig.dat", m_vision.VisionDriveAndPath);

				if (File.Exists(strPath)) {
					if (wbCommon.EnvOpenFile(strPath) == true) {
						m_useDefaults = wbCommon.EnvGetValue("UseDefaults", true);
						m_alignTargetAngle = wbCommon.EnvGetValue("VDefLocal/AlignTargetAngle", ECWSLOCDEF_ALIGN_TARGET_ANGLE);
						m_alignMaxRetry = wbCommon.EnvGetValue("VDefLocal/AlignMaxRetry", 10);
						m_focalCheckMoveDist = wbCommon.EnvGetValue("VDefLocal/FocalCheckMoveDist", ECWSLOCDEF_FOCALCHECK_MOVEDIST);
						m_scaleAdjustTarget = wbCommon.EnvGetValue("VDefLocal/ScaleAdjustTarget", ECWSLOCDEF_SCALEADJST_TARGET);
						m_scaleAdjustMaxDist = wbCommon.EnvGetValue("VDefLocal/ScaleAdjustMaxDist", ECWSLOCDEF_SCALEADJST_MAXDIST);
						m_scaleAdjustMaxRetry = wbCommon.EnvGetValue("VDefLocal/ScaleAdjustMaxRetry", 20);
						m_scaleAdjustZMoveDist = wbCommon.EnvGetValue("VDefLocal/ScaleAdjustZMoveDist", ECWSLOCDEF_SCALEADJST_ZMOVEDIST);
						m_localToolInitRotation = wbCommon.EnvGetValue("VDefLocal/ToolInitRotation", 5);
						m_localToolFinalRotation = wbCommon.EnvGetValue("VDefLocal/ToolFinalRotation", 10);
						m_localToolZOffsetMax = wbCommon.EnvGetValue("VDefLocal/ToolZOffsetMax", ECWSLOCDEF_TOOLOFFSET_Z_MAX);
						m_tlsetDefaultMoveDist = wbCommon.EnvGetValue("TLSET/DefaultMoveDistance", ECTLSET_MOVEDIST_DEFAULT);
						/// default value for ECMOVETOIMG_MAX_TRY is 10.
						m_imageMoveMaxRetry = wbCommon.EnvGetValue("ImageMove/MaxRetry", 10);
						/// default value for CALIB_FINDREF_ARMROTATION is 3.
						m_findRefArmRotation = wbCommon.EnvGetValue("Calib/FindRefArmRotation", CALIB_FINDREF_ARMROTATION);
						/// default value for CALIB_FINDREF_TOOLINITROTATION is 5 degrees.
						m_findRefToolInitRotation = wbCommon.EnvGetValue("Calib/FindRefToolInitRotation", 5);
						// Max Allowed Joint Angle Changes while Controller Power is On
						m_maxScaraJ1AngleChange = wbCommon.EnvGetValue("MaxScaraJ1AngleChange", MAX_SCARA_J1ANGLECHANGE);
						m_maxScaraJ2AngleChange = wbCommon.EnvGetValue("MaxScaraJ2AngleChange", MAX_SCARA_J2ANGLECHANGE);
						m_maxScaraJ4AngleChange = wbCommon.EnvGetValue("MaxScaraJ4AngleChange", MAX_SCARA_J4ANGLECHANGE);
						m_maxSixAxisJ1AngleChange = wbCommon.EnvGetValue("MaxSixAxisJ1AngleChange", MAX_SIXAXIS_J1ANGLECHANGE);
						m_maxSixAxisJ4AngleChange = wbCommon.EnvGetValue("MaxSixAxisJ4AngleChange", MAX_SIXAXIS_J4ANGLECHANGE);
						m_maxSixAxisJ6AngleChange = wbCommon.EnvGetValue("MaxSixAxisJ6AngleChange", MAX_SIXAXIS_J6ANGLECHANGE);

						wbCommon.EnvCloseFile();
						result = true;
					}
				}
			}
			catch (Exception e1) {
				exc = e1;
				m_vision.LogDebugMsg(String.Format("VDefConfig::Load exception: {0}", exc.Message));
				result = false;
			}
			
			// Defaults are either used when the system is configured to always use
			// defaults, or if there is an error loading the settings.
			if ((result == false) || (m_useDefaults == true)) {
				SetDefaults();
				this.Save();
			}

			m_loadComplete = true;
		}

		/// <summary>
		/// Persists the values to the session directory.
		/// </summary>
		public void Save() {
			CWBCommon	wbCommon	= null;
			string		strPath		= null;
			Exception	exc			= null;

			// Create an instance of the workcell common environment since it
			// handles the loading and saving of the session.dat file for us.
			wbCommon = new CWBCommon();

			// Save the values to the session file.
			try {
				strPath = String.Format(@"{0}\VDefConfig.dat", m_vision.VisionDriveAndPath);

				// Remove the last file so we can save the new one
				if (File.Exists(strPath)) {
					File.Delete(strPath);
				}

				if (wbCommon.EnvOpenFile(strPath) == true) {
					wbCommon.EnvSetValue("UseDefaults", m_useDefaults);
					wbCommon.EnvSetValue("MaxScaraJ1AngleChange", m_maxScaraJ1AngleChange);
					wbCommon.EnvSetValue("MaxScaraJ2AngleChange", m_maxScaraJ2AngleChange);
					wbCommon.EnvSetValue("MaxScaraJ4AngleChange", m_maxScaraJ4AngleChange);
					wbCommon.EnvSetValue("MaxSixAxisJ1AngleChange", m_maxSixAxisJ1AngleChange);
					wbCommon.EnvSetValue("MaxSixAxisJ4AngleChange", m_maxSixAxisJ4AngleChange);
					wbCommon.EnvSetValue("MaxSixAxisJ6AngleChange", m_maxSixAxisJ6AngleChange);
					wbCommon.EnvSetValue("VDefLocal/AlignTargetAngle", m_alignTargetAngle);
					wbCommon.EnvSetValue("VDefLocal/AlignMaxRetry", m_alignMaxRetry);
					wbCommon.EnvSetValue("VDefLocal/FocalCheckMoveDist", m_focalCheckMoveDist);
					wbCommon.EnvSetValue("VDefLocal/ScaleAdjustTarget", m_scaleAdjustTarget);
					wbCommon.EnvSetValue("VDefLocal/ScaleAdjustMaxDist", m_scaleAdjustMaxDist);
					wbCommon.EnvSetValue("VDefLocal/ScaleAdjustMaxRetry", m_scaleAdjustMaxRetry);
					wbCommon.EnvSetValue("VDefLocal/ScaleAdjustZMoveDist", m_scaleAdjustZMoveDist);
					wbCommon.EnvSetValue("VDefLocal/ToolInitRotation", m_localToolInitRotation);
					wbCommon.EnvSetValue("VDefLocal/ToolFinalRotation", m_localToolFinalRotation);
					wbCommon.EnvSetValue("VDefLocal/ToolZOffsetMax", m_localToolZOffsetMax);
					wbCommon.EnvSetValue("TLSET/DefaultMoveDistance", m_tlsetDefaultMoveDist);
					wbCommon.EnvSetValue("ImageMove/MaxRetry", m_imageMoveMaxRetry);
					wbCommon.EnvSetValue("Calib/FindRefArmRotation", m_findRefArmRotation);
					wbCommon.EnvSetValue("Calib/FindRefToolInitRotation", m_findRefToolInitRotation);
					wbCommon.EnvFlushFile();
					wbCommon.EnvCloseFile();
				}
			}
			catch (Exception e1) {
				exc = e1;
				m_vision.LogDebugMsg(String.Format("VDefConfig::Save exception: {0}", exc.Message));
			}
		}
		
		#endregion

		#region Private Methods

		private void SetDefaults() {
			m_alignTargetAngle			= ECWSLOCDEF_ALIGN_TARGET_ANGLE;
			m_alignMaxRetry				= 10;
			m_findRefArmRotation		= CALIB_FINDREF_ARMROTATION;
			m_findRefToolInitRotation	= 5;
			m_focalCheckMoveDist		= ECWSLOCDEF_FOCALCHECK_MOVEDIST;
			m_imageMoveMaxRetry			= 10;
			m_localToolFinalRotation	= 10;
			m_localToolInitRotation		= 5;
			m_localToolZOffsetMax		= ECWSLOCDEF_TOOLOFFSET_Z_MAX;
			m_maxScaraJ1AngleChange		= MAX_SCARA_J1ANGLECHANGE;
			m_maxScaraJ2AngleChange		= MAX_SCARA_J2ANGLECHANGE;
			m_maxScaraJ4AngleChange		= MAX_SCARA_J4ANGLECHANGE;
			m_maxSixAxisJ1AngleChange	= MAX_SIXAXIS_J1ANGLECHANGE;
			m_maxSixAxisJ4AngleChange	= MAX_SIXAXIS_J4ANGLECHANGE;
			m_maxSixAxisJ6AngleChange	= MAX_SIXAXIS_J6ANGLECHANGE;
			m_scaleAdjustTarget			= ECWSLOCDEF_SCALEADJST_TARGET;
			m_scaleAdjustMaxDist		= ECWSLOCDEF_SCALEADJST_MAXDIST;
			m_scaleAdjustMaxRetry		= 20;
			m_scaleAdjustZMoveDist		= ECWSLOCDEF_SCALEADJST_ZMOVEDIST;
			m_tlsetDefaultMoveDist		= ECTLSET_MOVEDIST_DEFAULT;
		}

		#endregion
	}
}

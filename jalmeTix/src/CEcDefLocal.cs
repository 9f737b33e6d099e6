using System;
using System.Runtime.InteropServices;

namespace jalmeTix
{
    /// <summary>
    /// Vision local setup and calibration.
    /// </summary>
    public partial class CEcDefLocal
    {
        /// <summary>
        /// Tolerance for alignment to target point.  Unit is in pixels.
        /// </summary>
        public static double ECLOCAL_TARGETTOL_MAX = 3;

        /// <summary>
        /// Tolerance for alignment to target point.  Unit is in pixels.
        /// </summary>
        public static double ECLOCAL_TARGETTOL_MIN = 0.1;

        /// <summary>
        /// Tolerance for alignment to target point.  Unit is in pixels.
        /// </summary>
        public static double ECLOCAL_TARGETTOL_DEFAULT = 1;

        /// <summary>
        /// Margins between cells for the calibratin block.  Unit is mm.
        /// </summary>
        static double ECWSLOCDEF_SCALEADJST_CELLMARGIN = 2;

        /// <summary>
        /// Factor to use in calculating move distance to move markers towards
        /// X and Y axis to get a more accurate measurement of image to world
        /// movement ratio.
        /// </summary>
        static double ECWSLOCDEF_MOVEIMG_DISTRATIO = 0.66;

        /// <summary>
        /// Number of 1/2 cells to use to automatically position Scale Adjust image.
        /// </summary>
        static int ECWSLOCDEF_SCALEADJST_CBCELLNUM = 4;

        /// <summary>
        /// Used when computing alignment.
        /// </summary>
        static double EPSILON = 0.000001;

        /// <summary>
        /// Level 1 calibration detect marker tolerance value.
        /// </summary>
        static double ECCALIB_DETECTMARKER_TOLERANCE = 3.0;

        /// <summary>
        ///  Maximum rotation angle allowed for generating calibration matrix.
        /// </summary>
        static double ECCAMLOCDEF_TOOLZDEF_ANGLE = 5.0;

        /// <summary>
        /// Arm configuration flag: wrist flipped.
        /// </summary>
        static int POSE_WRIST_F = (1 << 0);

        /// <summary>
        /// Arm configuration flag: wrist not flipped.
        /// </summary>
        static int POSE_WRIST_NF = (1 << 1);

        /// <summary>
        /// Arm configuration flag: elbow above.
        /// </summary>
        static int POSE_ELBOW_A = (1 << 2);

        /// <summary>
        /// Arm configuration flag: elbow below.
        /// </summary>
        static int POSE_ELBOW_B = (1 << 3);

        /// <summary>
        /// Arm configuration flag: righty hand.
        /// </summary>
        static int POSE_HAND_R = (1 << 4);

        /// <summary>
        /// Arm configuration flag: lefty hand.
        /// </summary>
        static int POSE_HAND_L = (1 << 5);

        /// <summary>
        /// Number of robot tools.
        /// </summary>
        const int ECDEF_MAX_TOOLS = 16;

        /// <summary>
        /// Number of robot joints.
        /// </summary>
        const int ECDEF_MAX_JAXES = 6;

        /// <summary>
        /// Number of calibration points.
        /// </summary>
        const int ECCALIPTNUM = 16;

        // Error codes returned by the methods of this class.
        const int ERR_INVALID_TOOL = 2229;
        const int ERR_ECOSPEED = 7429;
        const int ERR_ECOACCEL = 7430;
        const int ERR_FIND_FIDUCIAL = 7576;
        const int ERR_INVALID_OBJECT = 7578;
        const int ERR_PARAMETER = 7581;
        const int ERR_INVALID_DEFLOCALMODE = 7584;
        const int ERR_SEARCH_TIMEOUT = 7585;
        const int ERR_BAD_BLOBX_SIZE = 7586;
        const int ERR_SCALE_ADJUST = 7587;
        const int ERR_NO_CONVERGENCE = 7594;
        const int ERR_TOO_MUCH_TILT = 7596;
        const int ERR_INVERTED_AXIS = 7597;
        const int ERR_BLOB_OVERSIZE = 7598;
        const int ERR_BAD_PX_TO_MM = 7599;

        /// <summary>
        /// Set to true to abort. Reset to false at start of DefLocal.
        /// </summary>
        public bool Aborted
        {
            get { return CEcCommon.Aborted; }
            set { CEcCommon.Aborted = value; }
        }

        /// <summary>
        /// The currently selected robot number.
        /// </summary>
        int m_robotNumber;

        /// <summary>
        /// The vision sequence object being defined in the current DefLocal session.
        /// </summary>
        CVisionSequence m_vseq;

        /// <summary>
        /// Vision sequence object for drawing a local graph within vision.
        /// </summary>
        CVisionSequence m_drawSeq;

        /// <summary>
        /// Vision blob object associated with the vision sequence.
        /// </summary>
        CBlob m_vBlobObj;

        /// <summary>
        /// Vision image object associated with the vision sequence.
        /// </summary>
        CImageOp m_vImageOpObj;

        /// <summary>
        /// The local number being defined.
        /// </summary>
        int m_localNumber;

        /// <summary>
        /// The calboration plate being used.
        /// </summary>
        CEcCalPlate m_calPlate;

        /// <summary>
        /// Vision object associated with this vision sequence.
        /// </summary>
        CVisionObject m_vobj;

        /// <summary>
        /// Target tolerance passed to the image centering moves.
        /// </summary>
        double m_targetTol;

        /// <summary>
        /// Used to move imaging during certain DefLocal sequences.
        /// </summary>
        double m_moveDist;

        /// <summary>
        /// Delay after robot motion.
        /// </summary>
        int m_motionDelay;

        /// <summary>
        /// Max angle to rotate a move during image movement.
        /// </summary>
        double m_maxAlignAngle = 10;

        /// <summary>
        /// Max distance to move during image movement.
        /// </summary>
        double m_maxAlignDist = 0;

        /// <summary>
        /// Focal length in pixel size on the X axis.
        /// </summary>
        double m_focalLenX;

        /// <summary>
        /// Focal length in pixel size on the Y axis.
        /// </summary>
        double m_focalLenY;

        /// <summary>
        /// Mobile camera calplate pose rotation angles.
        /// </summary>
        beldaNor.CRobotPoint m_calPlatePose;

        /// <summary>
        /// Save current robot point to do relative moves.
        /// </summary>
        beldaNor.CRobotPoint m_checkPoint;

        /// <summary>
        /// The type of DefLocal mode currently in effect.
        /// </summary>
        EDefLocalModes m_defLocalMode;

        /// <summary>
        /// Vision member object.
        /// </summary>
        CVision m_vision;

        /// <summary>
        /// Image resolution on X axis.  Units are in mm.
        /// </summary>
        double m_xMMPerPixel;

        /// <summary>
        /// Image resolution on Y axis.  Units are in mm.
        /// </summary>
        double m_yMMPerPixel;

        /// <summary>
        /// Save angle value of Mobile camera U axis.  Used for SetCalibBlockSearchArea.
        /// </summary>
        double m_initJ5CamU;

        /// <summary>
        /// For ecCommon methods. Set current robot speed.
        /// </summary>
        int m_robotSpeed;

        /// <summary>
        /// For ecCommon methods.  Set current robot acceleration.
        /// </summary>
        int m_robotAccel;

        /// <summary>
        /// For ecCommon methods.
        /// </summary>
        CEcCommon m_common;

        /// <summary>
        /// For ecCommon methods.
        /// </summary>
        CEcImageMove m_imageMove;

        /// <summary>
        /// For alignment calculations.
        /// </summary>
        beldaNor.CRobotLocal m_rcTempLocal;

        /// <summary>
        /// For alignment calculations.
        /// </summary>
        beldaNor.CRobotTool m_rcTempTool;

        /// <summary>
        /// TL set object.
        /// </summary>
        CEcTLSet m_tlset;

        /// <summary>
        /// Calculates a plane through a list of points.
        /// </summary>
        [DllImport("EcCalib.dll", EntryPoint = "TLCalibPlane", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe int TLCalibPlane(int nPointNum, double* inXyzList, double* outPlaneNormal, double* outPlanePoint, double* outError);

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vision">The vision member object.</param>
        public CEcDefLocal(CVision vision)
        {
            m_vision = vision;
            m_calPlatePose = new beldaNor.CRobotPoint();
            m_checkPoint = null;
            m_common = new CEcCommon(vision);
            m_imageMove = new CEcImageMove(vision);
            m_calPlate = new CEcCalPlate(vision);
            m_moveDist = 1.0;
            m_maxAlignAngle = 10.0;
            m_maxAlignDist = 0.0;
            m_motionDelay = 500;
            m_robotNumber = -1;
            m_rcTempLocal = new beldaNor.CRobotLocal();
            m_rcTempTool = new beldaNor.CRobotTool();
            m_targetTol = ECLOCAL_TARGETTOL_DEFAULT;
            m_tlset = new CEcTLSet(m_vision);
            m_robotSpeed = 5;
            m_robotAccel = 5;
        }

        /// <summary>
        /// User called function for defining local.
        /// </summary>
        /// <param name="robotNumber">Defines local for this robot.</param>
        /// <param name="inLocalNo">Define to this local number (-1 to use default local).</param>
        /// <param name="defLocalMode">Calibration plate on table/fixture, mobile camera, or fixed camera.</param>
        /// <param name="seqName">The vision sequence name using the calibration plate.</param>
        /// <param name="calPlateType">Type of Lot 7 calibration plate or ECO position block.</param>
        /// <param name="camOrTargetTool">Either camera tool number, or target tool number for fixed camera DefLocal.</param>
        /// <param name="targetTol">Max error tolerance, see ECLOCAL_TARGETTOL_* definitions.</param>
        /// <param name="robotSpeed">Speed for eco prompt "SPEED".</param>
        /// <param name="robotAccel">Accleration for eco prompt "SPEED ... accel".</param>
        /// <param name="refPoint">If non-zero use as a startup calibration plate pose.</param>
        /// <param name="localDefPoint">Defined local pose is returned here.</param>
        /// <returns>ERR_NONE on success, error code otherwise.</returns>
        #region DefLocal
        public int DefLocal(int robotNumber, int inLocalNo, EDefLocalModes defLocalMode, string seqName, ECalPlateTypes calPlateType, int camOrTargetTool, double targetTol
            , int robotSpeed, int robotAccel, beldaNor.CRobotPoint refPoint, beldaNor.CRobotPoint localDefPoint)
        {
            int errCode = CError.ERR_NONE;
            string powerTest = null;
            m_robotNumber = robotNumber;
            m_localNumber = inLocalNo;
            bool changedPower = false;
            int setSpeed = -1;
            int setAccel = -1;
            m_calPlate.CalPlateType = calPlateType;

            //  retrieve vision sequence and camara
            m_vseq = m_vision[seqName];
            m_vision.CurrentCamera = m_vseq.Camera;
            m_vision.CurrentSequence = m_vseq;
            //  reload config in case the vision editor modified config settings
            m_vision.VDefConfig.Load();

            // A targetTol, robotSpeed or robotAccel of zero means "use the default"; every other
            // value must lie in its range, or the call fails before the robot is touched.
            if (targetTol != 0)
            {
                if (targetTol < ECLOCAL_TARGETTOL_MIN || targetTol > ECLOCAL_TARGETTOL_MAX)
                {
                    errCode = ERR_PARAMETER;
                    goto FINISH;
                }
            }
            if (robotSpeed != 0)
            {
                if (robotSpeed < 1 || robotSpeed > 100)
                {
                    errCode = ERR_ECOSPEED;
                    goto FINISH;
                }
            }
            if (robotAccel != 0)
            {
                if (robotAccel < 1 || robotAccel > 99)
                {
                    errCode = ERR_ECOACCEL;
                    goto FINISH;
                }
            }
            // Defaults are applied only after validation, so a zero never reaches the range
            // checks. Example: targetTol 0 becomes 1 pixel, speed 0 becomes 5, accel 0 becomes 5.
            if (targetTol == 0)
            {
                targetTol = ECLOCAL_TARGETTOL_DEFAULT;
            }
            if (robotSpeed == 0)
            {
                robotSpeed = 5;
            }
            if (robotAccel == 0)
            {
                robotAccel = 5;
            }
            // -1 is accepted as a tool number; in fixed camera mode it makes DefFixedCameraLocal
            // build a temporary tool instead of reading a stored one.
            if (camOrTargetTool < -1 || camOrTargetTool >= ECDEF_MAX_TOOLS)
            {
                errCode = ERR_INVALID_TOOL;
                goto FINISH;
            }
            m_targetTol = targetTol;
            m_defLocalMode = defLocalMode;
            // The abort flag is shared through CEcCommon, so it is cleared here for every session,
            // not only for this instance.
            Aborted = false;
            m_robotSpeed = robotSpeed;
            m_robotAccel = robotAccel;   

            errCode = m_vision.RCIF.ExecRobotCmd(m_robotNumber, "PRINT POWER", ref powerTest, false, true, 5000);
            if (errCode != CError.ERR_NONE) goto FINISH;

            // The power state is read before POWER HIGH is sent. Only a robot that started at low
            // power ("0") is returned to low power at FINISH.
            changedPower = (powerTest.Trim() == "0");

            // save current speed and accel
            errCode = m_vision.RCIF.ExecRobotCmd(robotNumber, "PRINT SPEED", ref powerTest, false, true, 5000);
            if (errCode != CError.ERR_NONE) goto FINISH;
            // Int32.Parse throws if the controller reply is not a plain integer. The exception
            // leaves this method without running the restore at FINISH.
            setSpeed = Int32.Parse(powerTest.Trim());
            errCode = m_vision.RCIF.ExecRobotCmd(robotNumber, "PRINT ACCEL(ACCELERATION)", ref powerTest, false, true, 5000);
            if (errCode != CError.ERR_NONE) goto FINISH;
            setAccel = Int32.Parse(powerTest.Trim());

            errCode = m_vision.RCIF.ExecRobotCmd(m_robotNumber, "POWER HIGH", false, true, 5000);
            if (errCode != CError.ERR_NONE) goto FINISH;
            if (robotSpeed > 0 && robotAccel > 0)
            {
                errCode = m_common.SetSpeedAccel(robotNumber, robotSpeed, robotAccel);
                if (errCode != CError.ERR_NONE) goto FINISH;
            }

            // m_checkPoint holds the pose at the start of the session and is passed to every
            // GoToPoint during the calibration. It must be set before the mode-specific routines
            // run.
            m_checkPoint = new beldaNor.CRobotPoint();
            errCode = m_common.GetRCPoint(robotNumber, m_checkPoint);
            if (errCode != CError.ERR_NONE) goto FINISH;

            // The move base is set before the calibration and cleared right after it. The image
            // centering moves work relative to this start pose.
            errCode = m_imageMove.SetMoveBasePos(robotNumber, m_checkPoint);
            if (errCode != CError.ERR_NONE) goto FINISH;

            switch (defLocalMode)
            {
                case EDefLocalModes.CalPlateJ6Cam:
                case EDefLocalModes.CalPlateJ5Cam:
                    errCode = DefCalPlateLocal(robotNumber, camOrTargetTool, refPoint, localDefPoint);
                    break;
                case EDefLocalModes.FixedCamera:
                    errCode = DefFixedCameraLocal(robotNumber, camOrTargetTool, localDefPoint);
                    break;
                default:
                    errCode = ERR_INVALID_DEFLOCALMODE;
                    break;
            }
            // This cleanup runs only when the mode switch is reached. An early goto FINISH skips
            // it, and the earlier steps set no base pose in that case.
            m_imageMove.ClearMoveBasePos();

            if (m_checkPoint != null)
            {
                if (m_checkPoint is IDisposable)
                {
                    ((IDisposable)m_checkPoint).Dispose();
                }
                m_checkPoint = null;
            }


        // Restore runs on every path, including validation failures; the setSpeed/setAccel and
        // changedPower guards keep it from touching a robot that was never changed. Errors from
        // the restore are ignored, so the calibration result code is returned.
        FINISH:
            // --------------------------------------
            // restore original speed and accel
            if (setSpeed > 0 && setAccel > 0)
            {
                m_common.SetSpeedAccel(robotNumber, setSpeed, setAccel);
            }
            if (changedPower)
            {
                m_vision.RCIF.ExecRobotCmd(m_robotNumber, "POWER LOW", false, true, 5000);
            }
            // --------------------------------------

            return errCode;
        }
        #endregion DefLocal

        /// <summary>
        /// Align mobile camera to calibration plate by rotating local angle without moving the robot or camera.
        /// </summary>
        /// <returns>ERR_NONE on success, error code otherwise.</returns>
        #region AlignCamToCalPlateMobile
        int AlignCamToCalPlateMobile()
        {
            int stats;
            int alignRetry;
            double alignAngle;
            double xAngle = 0;
            double yAngle = 0;
            double zAngle = 0;
            beldaNor.CRobotPoint origRcPose = null;
            beldaNor.CRobotPoint j5CamPose = null;
            beldaNor.CRobotPoint targetRobotPose = null;
            bool alignOk = false;
            bool adjustFlag;
            bool doSearch;
            beldaNor.CRobotPoint robotPose;
            stats = CError.ERR_NONE;
            adjustFlag = true;
            doSearch = false;
            alignOk = false;
            targetRobotPose = new beldaNor.CRobotPoint();
            j5CamPose = new beldaNor.CRobotPoint();
            robotPose = new beldaNor.CRobotPoint();
            origRcPose = new beldaNor.CRobotPoint();
            m_vision.LogDebugMsg("AlignCamToCalPlateMobile start");
            // This reads the current local and tool into m_rcTempLocal and m_rcTempTool, which the
            // later moves and pose conversions use.
            stats = m_common.GetRCPoint(m_robotNumber, m_rcTempLocal, m_rcTempTool, origRcPose);
            if (stats != CError.ERR_NONE)
            {
                goto FINISH;
            }
            stats = m_calPlate.DetectCalPlatePose(m_calPlatePose);
            if (stats != CError.ERR_NONE)
            {
                goto FINISH;
            }
            stats = m_common.GetTiltAnglesFromCamPose(m_calPlatePose, adjustFlag, ref zAngle, ref yAngle, ref xAngle);
            if (stats != CError.ERR_NONE)
            {
                goto FINISH;
            }
            // The ref outputs come back as z, y, x, and GetLargestAngle takes them in that order
            // as its x, y, z parameters. Only the absolute maximum matters, except in J5 camera
            // mode, where just the third argument is used.
            alignAngle = GetLargestAngle(zAngle, yAngle, xAngle);
            if (Math.Abs(alignAngle) < m_vision.VDefConfig.AlignTargetAngle)
            {   // -- Check target position --
                m_vision.LogDebugMsg(string.Format("AlignCamToCalPlateMobile: angle already Ok without adjustment.  angle = {0:0.000}, target = {1:0.000}", Math.Abs(alignAngle), m_vision.VDefConfig.AlignTargetAngle));
                alignOk = true;
            }
            if (!alignOk)
            {   // -- Align using target pose, then align using calibration plate pose --
                for (alignRetry = 0; alignRetry < m_vision.VDefConfig.AlignMaxRetry; alignRetry++)
                {
                    m_vision.LogDebugMsg(string.Format("AlignCamToCalPlateMobile: first step for alignment, try count = {0}", alignRetry));
                    // In J5 camera mode the camera pose is derived from the robot pose through the
                    // tool definition. In other modes it is read directly with the temporary tool.
                    if (m_defLocalMode == EDefLocalModes.CalPlateJ5Cam)
                    {
                        stats = m_common.GetRCPoint(m_robotNumber, targetRobotPose);
                        if (stats == CError.ERR_NONE)
                        {
                            stats = GetJ5CamPose(targetRobotPose, m_rcTempTool.DefPoint, null, j5CamPose);
                        }
                    }
                    else
                    {
                        stats = m_common.GetRCPoint(m_robotNumber, null, m_rcTempTool, j5CamPose);
                    }
                    if (stats != CError.ERR_NONE)
                    {
                        goto FINISH;
                    }
                    stats = CalcRobotPoseMobile(m_calPlatePose, j5CamPose, robotPose);
                    if (stats != CError.ERR_NONE)
                    {
                        goto FINISH;
                    }
                    // doSearch is always reset to false inside ChangeMobileCamPose, so the
                    // continue below never runs and the first stage makes one pass.
                    stats = ChangeMobileCamPose(j5CamPose, robotPose, ref doSearch);
                    if (stats != CError.ERR_NONE)
                    {
                        goto FINISH;
                    }
                    // update j5CamPose, because robot maybe moved toward a direction to some extent with misalignment.
                    stats = m_calPlate.DetectCalPlatePose(m_calPlatePose);
                    if (stats != CError.ERR_NONE)
                    {
                        goto FINISH;
                    }
                    if (doSearch)
                    {
                        continue;
                    }
                    // -- 2nd alignment -- 
                    break;
                }
            }
            if (!alignOk)
            {
                for (alignRetry = 0; alignRetry < m_vision.VDefConfig.AlignMaxRetry; alignRetry++)
                {
                    m_vision.LogDebugMsg(string.Format("AlignCamToCalPlateMobile: second step for alignment, try count = {0}", alignRetry));
                    if (m_defLocalMode == EDefLocalModes.CalPlateJ5Cam)
                    {
                        stats = m_common.GetRCPoint(m_robotNumber, targetRobotPose);
                        if (stats == CError.ERR_NONE)
                        {
                            stats = GetJ5CamPose(targetRobotPose, m_rcTempTool.DefPoint, null, j5CamPose);
                        }
                    }
                    else
                    {
                        stats = m_common.GetRCPoint(m_robotNumber, null, m_rcTempTool, j5CamPose);
                    }
                    if (stats != CError.ERR_NONE)
                    {
                        goto FINISH;
                    }
                    stats = CalcRobotPoseMobile(m_calPlatePose, j5CamPose, robotPose);
                    if (stats != CError.ERR_NONE)
                    {
                        goto FINISH;
                    }

                    if (m_defLocalMode == EDefLocalModes.CalPlateJ5Cam)
                    {
                        stats = GoToPointWithJ5Cam(robotPose, null);
                    }
                    else
                    {
                        stats = m_common.GoToPoint(m_robotNumber, robotPose, m_checkPoint, null, m_rcTempTool, m_motionDelay);
                    }
                    if (stats != CError.ERR_NONE)
                    {
                        goto FINISH;
                    }

                    // Re-centering after each move keeps the plate inside the search window before
                    // its pose is measured again.
                    stats = m_imageMove.MoveToImageCenter(m_robotNumber, m_calPlate, null, null, null, m_rcTempTool, m_moveDist, m_targetTol);
                    if (stats != CError.ERR_NONE)
                    {
                        goto FINISH;
                    }

                    // update j5CamPose, because robot maybe moved toward a direction to some extent with misalignment.
                    stats = m_calPlate.DetectCalPlatePose(m_calPlatePose);
                    if (stats != CError.ERR_NONE)
                    {
                        goto FINISH;
                    }
                    stats = m_common.GetTiltAnglesFromCamPose(m_calPlatePose, adjustFlag, ref zAngle, ref yAngle, ref xAngle);
                    if (stats != CError.ERR_NONE)
                    {
                        goto FINISH;
                    }
                    alignAngle = GetLargestAngle(zAngle, yAngle, xAngle);
                    if (Math.Abs(alignAngle) < m_vision.VDefConfig.AlignTargetAngle)
                    {   // -- Check target position --
                        m_vision.LogDebugMsg(string.Format("AlignCamToCalPlateMobile: angle Ok.  angle = {0:0.000}, target = {1:0.000}", Math.Abs(alignAngle), m_vision.VDefConfig.AlignTargetAngle));
                        alignOk = true;
                        break;
                    }
                    else
                    {
                        m_vision.LogDebugMsg(string.Format("AlignCamToCalPlateMobile: angle still too large.  angle = {0:0.000}, target = {1:0.000}", Math.Abs(alignAngle), m_vision.VDefConfig.AlignTargetAngle));
                        continue;
                    }
                }
            }
            // Stage two can end without reaching the target angle and still return ERR_NONE from
            // its last step. This converts that case into a tilt error.
            if (stats == CError.ERR_NONE)
            {
                if (!alignOk)
                {
                    stats = ERR_TOO_MUCH_TILT;
                }
            }

            FINISH:
            m_vision.LogDebugMsg(string.Format("AlignCamToCalPlateMobile completed, errCode = {0}", stats));
            return stats;
        }
        #endregion AlignCamToCalPlateMobile


        #region AlignRobotToolToCamera
        /// <summary>
        /// Moves robot to each of the given points and detects the marker there. Creates the calibration plate
        /// pose from the results and moves the robot so that the tool is aligned to the camera.
        /// </summary>
        /// <param name="points">Array of points for calculating calibration pose matrix.</param>
        /// <returns>ERR_NONE on success, error code otherwise.</returns>
        int AlignRobotToolToCamera(beldaNor.CRobotPoint[] points)
        {
            int stats;
            int m;
            int i;
            double[] pixel;
            double[] markerPos;
            int pixelIdx;
            beldaNor.CRobotPoint calPlatePose = null;
            beldaNor.CRobotPoint origRobotPose = null;
            beldaNor.CRobotPoint targetRobotPose = null;
            markerPos = null;
            pixel = null;
            stats = CError.ERR_NONE;
            calPlatePose = new beldaNor.CRobotPoint();
            origRobotPose = new beldaNor.CRobotPoint();
            targetRobotPose = new beldaNor.CRobotPoint();
            m_vision.LogDebugMsg("AlignRobotToolToCamera start");
            // points[0] is unused. Entries 1 to Length-1 are measured, so pixelIdx is the number
            // of measured points. Example: 17 points give 16 measurements, 32 marker values and 48
            // robot coordinates.
            pixelIdx = points.Length - 1;
            markerPos = new double[pixelIdx * 2];
            pixel = new double[pixelIdx * 3];
            stats = m_common.GetRCPoint(m_robotNumber, m_rcTempLocal, m_rcTempTool, origRobotPose);
            if (stats != CError.ERR_NONE)
            {
                goto FINISH;
            }
            //-- Collect X, Y co-ords at each point --
            for (m = 1, i = 0; m <= pixelIdx; m++, i++)
            {
                stats = MoveAndDetect(points[m], ref markerPos[i * 2], ref markerPos[i * 2 + 1]);
                if (stats != CError.ERR_NONE)
                {
                    goto FINISH;
                }
                pixel[i * 3] = points[m].X;
                pixel[i * 3 + 1] = points[m].Y;
                pixel[i * 3 + 2] = points[m].Z;
            }
            stats = m_calPlate.CalcCalPlatePose(m_vseq, pixelIdx, markerPos, pixel, calPlatePose);
            if (stats != CError.ERR_NONE)
            {
                goto FINISH;
            }
            // The robot returns to its original pose before the target is computed, because
            // CalcRobotPoseFixed takes origRobotPose as the camera-relative base.
            stats = m_common.GoToPoint(m_robotNumber, origRobotPose, m_checkPoint, m_rcTempLocal, m_rcTempTool, m_motionDelay);
            if (stats != CError.ERR_NONE)
            {
                goto FINISH;
            }
            stats = CalcRobotPoseFixed(calPlatePose, origRobotPose, targetRobotPose);
            if (stats != CError.ERR_NONE)
            {
                goto FINISH;
            }
            // The pose-angle limit is turned on only for this rotating move. It is turned off
            // again right after, whatever the move returned.
            CEcCommon.VDefMotionRanges[m_robotNumber].MaxPoseDiffAngleEnabled = true;
            stats = m_common.GoToPoint(m_robotNumber, targetRobotPose, m_checkPoint, m_rcTempLocal, m_rcTempTool, m_motionDelay);
            CEcCommon.VDefMotionRanges[m_robotNumber].MaxPoseDiffAngleEnabled = false;

        FINISH:
            m_vision.LogDebugMsg(string.Format("AlignRobotToolToCamera completed, errCode = {0}", stats));
            return stats;
        }
        #endregion AlignRobotToolToCamera

        /// <summary>
        /// Calculate X and Y axis vectors such that the X and Y axis are perpendicular
        /// to each other, and an object whose axis is aligned to the X or Y axis is
        /// also perpendicular to the Y or X axis respctively.
        /// </summary>
        /// <param name="poseMatrix">Pointer to 4x4 matrix.</param>
        /// <param name="alignedPoseMatrix">Pointer to aligned 4x4 matrix.</param>
        /// <returns>ERR_NONE on success, error code otherwise.</returns>
        #region AlignXYPoseMatrix
        int AlignXYPoseMatrix(double[] poseMatrix, double[] alignedPoseMatrix)
        {
            int stats;
            double[] tempMatrix = null;
            double[] zMat = null;
            double[] transMat = null;
            double[] angles = null;
            double angleDiff = 0;
            double prevAngleDiff;
            int i;
            stats = CError.ERR_NONE;

            m_vision.LogDebugMsg("AlignXYPoseMatrix start");
            tempMatrix = new double[16];
            zMat = new double[16];
            transMat = new double[16];
            angles = new double[3];

            double z = poseMatrix[10];
            // This is a large sentinel, so the first candidate always replaces it.
            prevAngleDiff = 999999999;
            m_common.MatrixInit(zMat);
            if (z < 0)
            {
                m_common.MatrixRotateX(zMat, 180.0);
            }
            m_common.MatrixInverse(poseMatrix, tempMatrix);
            for (i = 0; i <= 3; i++)
            {
                m_common.MatrixMultiply(tempMatrix, zMat, transMat);
                m_common.MatrixRotateDecomp(transMat, angles, ref angleDiff);
                if (angleDiff < prevAngleDiff)
                {
                    prevAngleDiff = angleDiff;
                    m_common.MatrixCopy(zMat, alignedPoseMatrix);
                }
                m_common.MatrixRotateZ(zMat, 90.0);
            }
            m_vision.LogDebugMsg(string.Format("AlignXYPoseMatrix completed, errCode = {0}", stats));
            return stats;
        }
        #endregion AlignXYPoseMatrix

        /// <summary>
        /// Calculate the robot pose that points the J5 camera at the target location.
        /// The tool rotation is adjusted iteratively until joint 6 of the solution is zero;
        /// joint 6 then keeps its current angle.
        /// target should be the TCP of the target location
        /// rclocal should be the local used to measure target (null if measured in the world)
        /// </summary>
        #region CalcJ5CamPose
        int CalcJ5CamPose(beldaNor.CRobotPoint targetPoint, beldaNor.CRobotLocal rcLocal, beldaNor.CRobotPoint j5CamPose)
        {
            const double MAXJ5STEP = 10.0;
            const double MAXJ5ANGLE_TOL = 0.001;
            const double JTSTEP = 0.100;
            const int MAXJ5_RETRY = 100;

            int stats;
            int poseType;
            int i;
            double diffAngle;
            double j5Step;
            double prevJ5Step;
            double toolAngle = 0;
            double j4AngleSaved = 0;
            double j6AngleSaved = 0;
            bool found;
            double[] jAngles = null;
            beldaNor.CRobotPoint rcPose = null;

            beldaNor.CRobotPoint targetTcpPoint = null;
            beldaNor.CRobotPoint sKPointForJ5CorrectionCalc = null;
            beldaNor.CRobotPoint tempPoint = null;
            stats = CError.ERR_NONE;
            found = false;

            jAngles = new double[ECDEF_MAX_JAXES];
            rcPose = new beldaNor.CRobotPoint();
            targetTcpPoint = new beldaNor.CRobotPoint();
            sKPointForJ5CorrectionCalc = new beldaNor.CRobotPoint();
            tempPoint = new beldaNor.CRobotPoint();
            m_vision.LogDebugMsg("CalcJ5CamPose start");


            // The joint solution works in robot base coordinates, so a target given in a local is
            // first taken back out of it.
            if (rcLocal != null )
            {
                rcLocal.ReverseTranslate(targetPoint, sKPointForJ5CorrectionCalc);
            }
            else
            {
                sKPointForJ5CorrectionCalc.Copy(targetPoint);
            }

            prevJ5Step = 0.0;
            stats = m_common.GetRCPoint(m_robotNumber, rcPose);
            if (stats != CError.ERR_NONE)
            {
                return stats;
            }

            // The current J6 angle is kept so that the final pose preserves the camera's roll on
            // joint 6.
            stats = m_common.GetRCPointJointAngle(m_robotNumber, rcPose, 6, ref j6AngleSaved);
            if (stats != CError.ERR_NONE)
            {
                return stats;
            }
            // --------------------------------------------------------------
            // Arm configuration of the current pose
            poseType = 0;
            if (rcPose.Flip)
            {
                poseType |= POSE_WRIST_F;
            }
            else
            {
                poseType |= POSE_WRIST_NF;
            }
            if (rcPose.Below)
            {
                poseType |= POSE_ELBOW_B;
            }
            else
            {
                poseType |= POSE_ELBOW_A;
            }
            if (rcPose.Lefty)
            {
                poseType |= POSE_HAND_L;
            }
            else
            {
                poseType |= POSE_HAND_R;
            }

            stats = m_common.GetRCPointJointAngle(m_robotNumber, rcPose, 4, ref j4AngleSaved);
            if (stats != CError.ERR_NONE)
            {
                goto FINISH;
            }
            // -- Iterate the tool rotation until J6 of the solution is zero --
            m_rcTempTool.ForwardTranslate(targetPoint, targetTcpPoint);
            stats = m_common.GetRCPointJointAngle(m_robotNumber, targetTcpPoint, 6, ref toolAngle);
            if (stats != CError.ERR_NONE)
            {
                return stats;
            }

            for (i = 0; i < MAXJ5_RETRY; i++)
            {
                // -- candidate plus small delta to get the slope --
                stats = GetRotatedToolJ6Angle(poseType, sKPointForJ5CorrectionCalc, m_rcTempTool, toolAngle + JTSTEP, jAngles);
                if (stats != CError.ERR_NONE)
                {
                    // Joint angles could not be calculated
                    goto FINISH;
                }

                double j6CandidatBefore = jAngles[5];
                stats = GetRotatedToolJ6Angle(poseType, sKPointForJ5CorrectionCalc, m_rcTempTool, toolAngle, jAngles);
                if (stats != CError.ERR_NONE)
                {
                    goto FINISH;
                }
                double j6CandidatAfter = jAngles[5];  //Candidate to evaluate
                diffAngle = (j6CandidatBefore - j6CandidatAfter) / JTSTEP;
                if (Math.Abs(diffAngle) < MAXJ5ANGLE_TOL)
                {
                    stats = ERR_NO_CONVERGENCE;
                    goto FINISH;
                }
                // The Newton step sets the J6 of the solution to zero: step = -J6 / (dJ6/dAngle).
                // Example: J6 = 4 deg with a slope of 0.8 gives a step of -5 deg.
                j5Step = -j6CandidatAfter / diffAngle;
                if (Math.Abs(j5Step) > MAXJ5STEP)
                {
                    j5Step = j5Step > 0 ? MAXJ5STEP : -(MAXJ5STEP);
                }
                if (j5Step == -prevJ5Step)
                {
                    // Not able to align
                    stats = ERR_NO_CONVERGENCE;
                    goto FINISH;
                }
                toolAngle += j5Step;              // Update for next loop
                prevJ5Step = j5Step;

                // The step is wrapped to ±180 before the convergence test, so a near-full turn is
                // judged by its short-way size.
                beldaNor.Utils.AdjustAngleRange180(ref j5Step);
                beldaNor.Utils.AdjustAngleRange180(ref toolAngle);

                if (Math.Abs(j5Step) < MAXJ5ANGLE_TOL)
                {   // Done - correction below tolerance
                    // Convert joint angles to pose
                    jAngles[5] = j6AngleSaved;
                    tempPoint.CopyAttribs(rcPose);
                    m_common.GetRCPointFromAngles(m_robotNumber, jAngles, tempPoint);
                    found = true;
                    break;
                }
            }   // for i
            if (!found)
            {
                stats = ERR_NO_CONVERGENCE;
                goto FINISH;
            }

            // if the final J4 angle is near +-180, use the equivalent angle closer to the current J4
            if (Math.Abs(jAngles[3]) > 160)
            {
                double otherSideAngle;
                if (jAngles[3] > 0)
                {
                    otherSideAngle = jAngles[3] - 360;
                }
                else
                {
                    otherSideAngle = jAngles[3] + 360;
                }
                if (Math.Abs(otherSideAngle - j4AngleSaved) < Math.Abs(jAngles[3] - j4AngleSaved))
                {
                    jAngles[3] = otherSideAngle;
                }
            }
            // --------------------------------------------------------------
            tempPoint.CopyAttribs(rcPose);
            m_common.GetRCPointFromAngles(m_robotNumber, jAngles, tempPoint);
            if (rcLocal != null)
            {
                rcLocal.ForwardTranslate(tempPoint, j5CamPose);
            }
            else
            {
                j5CamPose.Copy(tempPoint);
            }
            m_vision.LogDebugMsg(string.Format("CalcJ5CamPose pose: {0}", j5CamPose.GetXYString(true, m_vision.RCIF.get_RobotType(m_robotNumber))));

        FINISH:
            m_vision.LogDebugMsg(string.Format("CalcJ5CamPose completed, errCode = {0}", stats));
            return stats;
        }
        #endregion CalcJ5CamPose

        #region CalcLocalPlane
        /// <summary>
        /// Calculates a Local pose whose Z axis is the plane normal and whose X axis
        /// is as close as possible to the given X direction.
        /// </summary>
        /// <param name="planeZVec">Pointer to Z vector of plane from calplatePose.</param>
        /// <param name="originPt">Position of local origin.</param>
        /// <param name="planeXVec">Desired direction of X axis.</param>
        /// <param name="localDefPoint">Desired local axis orientation.</param>
        /// <returns>ERR_NONE on success, error code otherwise.</returns>
        int CalcLocalPlane(double[] planeZVec, beldaNor.CRobotPoint originPt, double[] planeXVec, beldaNor.CRobotPoint localDefPoint)
        {
            double a;
            double[] vU = null;
            double[] normVecZ = null;
            double[] vV = null;
            double[] mat = null;
            int i;
            int stats;
            stats = CError.ERR_NONE;
            m_vision.LogDebugMsg("CalcLocalPlane start");

            vU = new double[3];
            vV = new double[3];
            normVecZ = new double[3];
            mat = new double[16];

            // Both vectors are normalized, so a zero-length input divides by zero. The callers
            // must pass nonzero vectors.
            a = m_common.GetVecSize(planeZVec);
            normVecZ[0] = planeZVec[0] / a;
            normVecZ[1] = planeZVec[1] / a;
            normVecZ[2] = planeZVec[2] / a;
            // --- Calc camera orientation ---

            a = m_common.GetVecSize(planeXVec);
            vU[0] = planeXVec[0] / a;
            vU[1] = planeXVec[1] / a;
            vU[2] = planeXVec[2] / a;
            double testDotProduct = 0;
            for (i = 0; i < 3; i++)											// check the vectors are not parallel
            {
                testDotProduct += vU[i] * normVecZ[i];
            }
            // X parallel to the normal leaves no plane direction for X, and the cross products
            // below would be zero.
            if (Math.Abs(Math.Abs(testDotProduct) - 1) < EPSILON)
            {
                stats = ERR_INVERTED_AXIS;
                goto FINISH;
            }

            Array.Clear(mat, 0, mat.Length);
            mat[(0 * 4) + 3] = originPt.X;
            mat[(1 * 4) + 3] = originPt.Y;
            mat[(2 * 4) + 3] = originPt.Z;
            // Y = Z × X, then X = Y × Z, gives an orthonormal right-handed frame. X is the
            // projection of the requested direction onto the plane.
            vV[0] = normVecZ[1] * vU[2] - normVecZ[2] * vU[1];
            vV[1] = normVecZ[2] * vU[0] - normVecZ[0] * vU[2];
            vV[2] = normVecZ[0] * vU[1] - normVecZ[1] * vU[0];
            a = m_common.GetVecSize(vV);
            vV[0] /= a;
            vV[1] /= a;
            vV[2] /= a;
            vU[0] = vV[1] * normVecZ[2] - vV[2] * normVecZ[1];
            vU[1] = vV[2] * normVecZ[0] - vV[0] * normVecZ[2];
            vU[2] = vV[0] * normVecZ[1] - vV[1] * normVecZ[0];
            mat[(0 * 4) + 0] = vU[0];
            mat[(1 * 4) + 0] = vU[1];
            mat[(2 * 4) + 0] = vU[2];

            mat[(0 * 4) + 1] = vV[0];
            mat[(1 * 4) + 1] = vV[1];
            mat[(2 * 4) + 1] = vV[2];
            mat[(0 * 4) + 2] = normVecZ[0];
            mat[(1 * 4) + 2] = normVecZ[1];
            mat[(2 * 4) + 2] = normVecZ[2];
            stats = m_common.MatrixToPose(mat, localDefPoint);

        FINISH :
            m_vision.LogDebugMsg(string.Format("CalcLocalPlane completed, errCode = {0}", stats));
            return stats;
        }
        #endregion CalcLocalPlane

        #region CalcRobotPoseFixed
        /// <summary>
        /// Calculate robot pose in world when using a fixed camera, such that it places the target of the vision sequence
        /// at the calibration pose position.
        /// </summary>
        /// <param name="inCamCbPose">Position of target relative to camera.</param>
        /// <param name="inRbCamPose">Robot pose when calPlate was detected.</param>
        /// <param name="outTargetPose">Resultant robot pose.</param>
        /// <returns>ERR_NONE on success, error code otherwise.</returns>
        int CalcRobotPoseFixed(beldaNor.CRobotPoint inCamCbPose, beldaNor.CRobotPoint inRbCamPose, beldaNor.CRobotPoint outTargetPose)
        {
            int stats;
            double[] inMatrix,
            zMatrix,
            resultMatrix,
            trans1Matrix;
            beldaNor.CRobotPoint cbCamPose = null;
            beldaNor.CRobotPoint resultPt = null;
            stats = CError.ERR_NONE;
            resultMatrix = null;
            zMatrix = null;
            inMatrix = null;
            trans1Matrix = null;
            resultPt = new beldaNor.CRobotPoint();
            cbCamPose = new beldaNor.CRobotPoint();
            m_vision.LogDebugMsg("CalcRobotPoseFixed start");

            m_common.PoseInverse(inCamCbPose, cbCamPose);
            // The camera-to-target distance is put in as the Z offset of the aligned rotation. The
            // result therefore keeps the same standoff and only corrects the orientation.
            double distance = Math.Sqrt(inCamCbPose.X * inCamCbPose.X + inCamCbPose.Y * inCamCbPose.Y + inCamCbPose.Z * inCamCbPose.Z);
            inMatrix = new double[16];
            zMatrix = new double[16];
            trans1Matrix = new double[16];
            resultMatrix = new double[16];

            stats = m_common.PoseToMatrix(inCamCbPose, inMatrix);
            if (stats == CError.ERR_NONE)
            {
                stats = AlignXYPoseMatrix(inMatrix, zMatrix);
                // zMatrix is written even when AlignXYPoseMatrix fails; it is used only when stats
                // is ERR_NONE.
                zMatrix[2 * 4 + 3] = distance;
            }
            if (stats == CError.ERR_NONE)
            {
                stats = m_common.PoseMult(inRbCamPose, cbCamPose, resultPt);
            }
            if (stats == CError.ERR_NONE)
            {
                stats = m_common.PoseToMatrix(resultPt, trans1Matrix);
            }
            if (stats == CError.ERR_NONE)
            {
                stats = m_common.MatrixMultiply(trans1Matrix, zMatrix, resultMatrix);
            }
            if (stats == CError.ERR_NONE)
            {
                stats = m_common.MatrixToPose(resultMatrix, outTargetPose);
            }
            if (stats == CError.ERR_NONE)
            {
                m_vision.LogDebugMsg(string.Format("CalcRobotPoseFixed pose: {0}", outTargetPose.GetXYString(true, m_vision.RCIF.get_RobotType(m_robotNumber))));
            }

            m_vision.LogDebugMsg(string.Format("CalcRobotPoseFixed completed, errCode = {0}", stats));
            return stats;
        }
        #endregion CalcRobotPoseFixed

        #region CalcRobotPoseMobile
        /// <summary>
        /// Calculate robot pose in world when using a mobile camera, so that the robot moves such that 
        /// the camera's axis is perpendicular to the calibration plate.
        /// </summary>
        /// <param name="calPlatePose">Camera pose of calibration plate.</param>
        /// <param name="currRobotPose">Current TCP pose.</param>
        /// <param name="targetRobotPose">Result robot pose in world.</param>
        /// <returns>ERR_NONE on success, error code otherwise.</returns>
        int CalcRobotPoseMobile(beldaNor.CRobotPoint calPlatePose, beldaNor.CRobotPoint currRobotPose, beldaNor.CRobotPoint targetRobotPose)
        {
            int stats;
            double[] zMatrix = null;
            double[] inMatrix = null;
            double[] saveMatrix1 = null;
            double[] saveMatrix2 = null;
            double[] usedMatrix = null;
            beldaNor.CRobotPoint worldCbPose = null;

            stats = CError.ERR_NONE;

            worldCbPose = new beldaNor.CRobotPoint();
            m_vision.LogDebugMsg("CalcRobotPoseMobile start");
            double distance = Math.Sqrt(calPlatePose.X * calPlatePose.X + calPlatePose.Y * calPlatePose.Y + calPlatePose.Z * calPlatePose.Z);
            inMatrix = new double[16];
            zMatrix = new double[16];
            saveMatrix2 = new double[16];
            saveMatrix1 = new double[16];
            usedMatrix = new double[16];
            stats = m_common.PoseToMatrix(calPlatePose, inMatrix);
            if (stats == CError.ERR_NONE)
            {
                stats = AlignXYPoseMatrix(inMatrix, zMatrix);
                zMatrix[2 * 4 + 3] = distance;
            }
            if (stats == CError.ERR_NONE)
            {
                // This is the plate pose in world: the current camera pose composed with the plate
                // pose seen by the camera.
                stats = m_common.PoseMult(currRobotPose, calPlatePose, worldCbPose);
            }
            if (stats == CError.ERR_NONE)
            {
                stats = m_common.PoseToMatrix(worldCbPose, saveMatrix1);
            }
            if (stats == CError.ERR_NONE)
            {
                // The ideal plate-in-camera pose is inverted and applied to the world plate pose.
                // This gives the camera pose that sees the plate square-on at the measured
                // distance.
                stats = m_common.MatrixInverse(zMatrix, saveMatrix2);
            }
            if (stats == CError.ERR_NONE)
            {
                stats = m_common.MatrixMultiply(saveMatrix1, saveMatrix2, usedMatrix);
            }
            if (stats == CError.ERR_NONE)
            {
                stats = m_common.MatrixToPose(usedMatrix, targetRobotPose);
            }
            if (stats == CError.ERR_NONE)
            {
                // The arm configuration attributes are taken from the current pose so that the
                // move keeps the same arm branch.
                targetRobotPose.CopyAttribs(currRobotPose);
                m_vision.LogDebugMsg(string.Format("CalcRobotPoseMobile pose: {0}", targetRobotPose.GetXYString(true, m_vision.RCIF.get_RobotType(m_robotNumber))));
            }

            m_vision.LogDebugMsg(string.Format("CalcRobotPoseMobile completed. errCode = {0}", stats));
            return stats;
        }
        #endregion CalcRobotPoseMobile

        #region ChangeFixedCamToolPose
        /// <summary>
        /// Rotate the camera pose of a fixed camera until it is aligned with a given pose.
        /// </summary>
        /// <param name="destPose">Pose that camera wants to be aligned to.</param>
        /// <param name="angleRatio">Ratio of angle to travel when applying angle change.  Based on the destPose.</param>
        /// <returns>ERR_NONE on success, error code otherwise.</returns>
        int ChangeFixedCamToolPose(beldaNor.CRobotPoint destPose, double angleRatio)
        {
            int stats;
            beldaNor.CRobotPoint rcPose = null;
            beldaNor.CRobotPoint newRbPose = null;
            double[] mat = null;
            double[] axes = null;

            beldaNor.CRobotPoint diffPose = null;
            stats = CError.ERR_NONE;

            rcPose = new beldaNor.CRobotPoint();
            diffPose = new beldaNor.CRobotPoint();
            newRbPose = new beldaNor.CRobotPoint();
            mat = new double[16];
            axes = new double[3];

            // Only the rotation part of the difference is decomposed into an axis and an angle.
            // The position is then set directly to the target.
            stats = m_common.GetRCPoint(m_robotNumber, null, m_rcTempTool, rcPose);
            if (stats != CError.ERR_NONE)
            {
                return stats;
            }
            m_common.PoseDiff(rcPose, destPose, diffPose);
            newRbPose.U = diffPose.U;
            newRbPose.V = diffPose.V;
            newRbPose.W = diffPose.W;
            m_common.PoseToMatrix(newRbPose, mat);
            double angle = 0;
            m_common.MatrixRotateDecomp(mat, axes, ref angle);

            // angleRatio scales the rotation. For example, 0.5 turns only halfway toward destPose.
            double rotateRatio = angle * angleRatio;
            rcPose.X = destPose.X;
            rcPose.Y = destPose.Y;
            rcPose.Z = destPose.Z;
            stats = RotateMobile(rcPose, axes, rotateRatio);
            return stats;
        }
        #endregion ChangeFixedCamToolPose

        #region ChangeMobileCamPose
        /// <summary>
        /// Moves the mobile camera to the target pose.  If the marker cannot be found there, rotates
        /// from the original pose by decreasing fractions of the rotation until the marker is found again.
        /// </summary>
        /// <param name="orgPt">Original pose of camera.</param>
        /// <param name="targetPt">Destination pose of camera.</param>
        /// <param name="doSearch">Search flag, reset to false.</param>
        /// <returns>ERR_NONE on success, error code otherwise.</returns>
        int ChangeMobileCamPose(beldaNor.CRobotPoint orgPt, beldaNor.CRobotPoint targetPt, ref bool doSearch)
        {
            int stats;
            int s;
            beldaNor.CRobotPoint calcPt = null;
            beldaNor.CRobotPoint axisPt = null;
            double[] mat = null;
            double[] axes = null;
            double angle = 0;


            stats = CError.ERR_NONE;
            SEcImagePos pos;
            pos = new SEcImagePos();
            calcPt = new beldaNor.CRobotPoint();
            axisPt = new beldaNor.CRobotPoint();
            mat = new double[16];
            axes = new double[3];
            m_vision.LogDebugMsg("ChangeMobileCamPose start");
            try
            {
                // The pose-difference limit is on for the whole method; the finally block turns it
                // off on every exit.
                CEcCommon.VDefMotionRanges[m_robotNumber].MaxPoseDiffAngleEnabled = true;
                m_common.PoseDiff(orgPt, targetPt, calcPt);
                doSearch = false;
                axisPt.U = calcPt.U;
                axisPt.V = calcPt.V;
                axisPt.W = calcPt.W;
                m_common.PoseToMatrix(axisPt, mat);
                m_common.MatrixRotateDecomp(mat, axes, ref angle);
                if (m_defLocalMode == EDefLocalModes.CalPlateJ5Cam)
                {
                    stats = GoToPointWithJ5Cam(targetPt, null);
                }
                else
                {
                    stats = m_common.GoToPoint(m_robotNumber, targetPt, m_checkPoint, null, m_rcTempTool, m_motionDelay);
                }
                if (stats != CError.ERR_NONE)
                {
                    goto FINISH;
                }
                stats = CEcCommon.CheckAbort();
                if (stats != CError.ERR_NONE)
                {
                    goto FINISH;
                }
                stats = m_imageMove.GetMarkerPos(m_calPlate, null, null, ref pos);
                // When the marker is lost, this retries from the original pose at 90%, 80% and so
                // on down to 0% of the rotation. The 0% step returns to the start pose, where the
                // marker was last seen. Any error other than "not found" or "timeout" stops the
                // search.
                if (stats == ERR_FIND_FIDUCIAL || stats == ERR_SEARCH_TIMEOUT)
                {
                    angle /= 10;
                    for (s = 9; s >= 0; s--)
                    {
                        stats = RotateMobile(orgPt, axes, s * angle);
                        if (stats != CError.ERR_NONE)
                        {
                            goto FINISH;
                        }
                        stats = CEcCommon.CheckAbort();
                        if (stats != CError.ERR_NONE)
                        {
                            goto FINISH;
                        }
                        stats = m_imageMove.GetMarkerPos(m_calPlate, null, null, ref pos);
                        switch (stats)
                        {
                            case CError.ERR_NONE:
                                goto AFTERGET;
                            case ERR_FIND_FIDUCIAL:
                                break;
                            case ERR_SEARCH_TIMEOUT:
                                break;
                            default:
                                goto FINISH;
                        }
                    }
                }

            AFTERGET:;
            }
            catch (Exception ex)
            {
                m_vision.RCIF.LogError(ex);
                stats = Errors.e_INTERNAL_ERROR;
                goto FINISH;
            }
            finally
            {
                CEcCommon.VDefMotionRanges[m_robotNumber].MaxPoseDiffAngleEnabled = false;
            }

        FINISH:
            m_vision.LogDebugMsg(string.Format("ChangeMobileCamPose completed. errCode = {0}", stats));
            return stats;
        }
        #endregion ChangeMobileCamPose

        #region DefCalPlateLocal
        /// <summary>
        /// Define a local on the calibration plate with the mobile camera: the camera tool is
        /// taken, the robot goes to refPoint when one is given, the camera is aligned square above
        /// the plate, and the local is the camera pose combined with the plate pose seen from the
        /// camera.
        /// </summary>
        /// <param name="robotNumber">Current robot number.</param>
        /// <param name="cameraTool">Tool of the mobile camera.</param>
        /// <param name="refPoint">If defined, start pose above the plate.</param>
        /// <param name="localDefPoint">Resultant local in world.</param>
        /// <returns>ERR_NONE on success, error code otherwise.</returns>
        int DefCalPlateLocal(int robotNumber, int cameraTool, beldaNor.CRobotPoint refPoint, beldaNor.CRobotPoint localDefPoint)
        {
            int stats;
            beldaNor.CRobotPoint camPose = new beldaNor.CRobotPoint();

            m_vision.LogDebugMsg("DefCalPlateLocal start");
            stats = m_common.GetSpelTool(robotNumber, cameraTool, m_rcTempTool);
            if (stats != CError.ERR_NONE) goto FINISH;
            if (refPoint != null && refPoint.Defined)
            {
                stats = m_common.GoToPoint(m_robotNumber, refPoint, m_checkPoint, null, m_rcTempTool, m_motionDelay);
                if (stats != CError.ERR_NONE) goto FINISH;
            }
            stats = AlignCamToCalPlateMobile();
            if (stats != CError.ERR_NONE) goto FINISH;
            stats = m_calPlate.DetectCalPlatePose(m_calPlatePose);
            if (stats != CError.ERR_NONE) goto FINISH;
            stats = m_common.GetRCPoint(m_robotNumber, null, m_rcTempTool, camPose);
            if (stats != CError.ERR_NONE) goto FINISH;
            localDefPoint.ClearData();
            stats = m_common.PoseMult(camPose, m_calPlatePose, localDefPoint);

        FINISH:
            m_vision.LogDebugMsg(string.Format("DefCalPlateLocal completed, errCode = {0}", stats));
            return stats;
        }
        #endregion DefCalPlateLocal

        #region DefFixedCameraLocal
        /// <summary>
        /// Define a local for the fixed camera mode.
        /// </summary>
        /// <param name="robotNumber">Current robot number.</param>
        /// <param name="targetTool">Targetter tool used.</param>
        /// <param name="localDefPoint">Resultant local in world.</param>
        /// <returns>ERR_NONE on success, error code otherwise.</returns>
        int DefFixedCameraLocal(int robotNumber, int targetTool, beldaNor.CRobotPoint localDefPoint)
        {
            int stats;
            int saveTool = 0, restoreStats;
            double r;
            beldaNor.CRobotPoint toolCenter;
            beldaNor.CRobotPoint[] points = null;
            int m;

            stats = CError.ERR_NONE;
            int defaultLjm = -1;

            toolCenter = new beldaNor.CRobotPoint();
            points = new beldaNor.CRobotPoint[ECCALIPTNUM + 1];

            m_vision.LogDebugMsg("DefFixedCameraLocal start");
            // The current tool and auto LJM setting are saved first and restored at the end. The
            // tool is restored only on success, while LJM is restored on every path.
            stats = m_common.GetCurrentTool(robotNumber, ref saveTool);
            if (stats != CError.ERR_NONE)
            {
                goto FINISH2;
            }
            stats = m_common.SetCurrentTool(robotNumber, 0);
            if (stats != CError.ERR_NONE)
            {
                goto FINISH2;
            }

            stats = m_common.GetAutoLjm(robotNumber, ref defaultLjm);
            if (stats != CError.ERR_NONE)
            {
                goto FINISH2;
            }
            stats = m_common.SetAutoLjm(robotNumber, 0);
            if (stats != CError.ERR_NONE)
            {
                goto FINISH2;
            }

            if (targetTool >= 0)
            {   // -- Get targeter tool (UserDefined) --
                stats = m_common.GetSpelTool(robotNumber, targetTool, m_rcTempTool);
                if (stats != CError.ERR_NONE)
                {
                    goto FINISH2;
                }
            }
            else
            {
                // With no target tool given, a temporary tool is defined by a TL set run. Its Z
                // offset is then found with a tilt of ECCAMLOCDEF_TOOLZDEF_ANGLE degrees, and the
                // tool is defined again with that Z.
                stats = m_tlset.VTLSet(robotNumber, EDefToolModes.FixedWithoutCal, null, m_vseq.Name
                , m_vision.VDefConfig.LocalToolInitRotation, m_vision.VDefConfig.LocalToolFinalRotation, m_targetTol
                , m_robotSpeed, m_robotAccel, toolCenter);

                if (stats != CError.ERR_NONE) goto FINISH2;

                m_rcTempTool.Define(toolCenter);
                stats = m_tlset.GetToolZOffset(m_rcTempTool, ECCAMLOCDEF_TOOLZDEF_ANGLE, ref toolCenter.Z);
                if (stats != CError.ERR_NONE) goto FINISH2;

                m_rcTempTool.Define(toolCenter);
            }

            // --- Cal plate to local ---
            CEcCommon.MotionLimitCheckEnabled = true;
            CEcCommon.VDefMotionRanges[robotNumber].MaxMoveDistEnabled = true;
            CEcCommon.VDefMotionRanges[robotNumber].MaxPoseDiffAngleEnabled = false;
            CEcCommon.VDefMotionRanges[robotNumber].LJMModeEnabled = true;

            // The last object of the sequence is used as the marker for detection.
            m_vobj = m_vseq[m_vseq.Objects.Count];
            for (m = 0; m < points.Length; m++)
            {
                points[m] = new beldaNor.CRobotPoint();
            }
            stats = GenFixedCameraPoints(points);
            if (stats != CError.ERR_NONE)
            {
                goto FINISH2;
            }
            stats = AlignRobotToolToCamera(points);
            if (stats != CError.ERR_NONE)
            {
                goto FINISH2;
            }
            stats = m_common.GetRCLocalHere(m_robotNumber, m_rcTempTool, m_rcTempLocal);
            if (stats != CError.ERR_NONE)
            {
                goto FINISH2;
            }
            stats = m_imageMove.MoveToImageCenter(m_robotNumber, null, m_vseq.Name, m_vobj.Name, m_rcTempLocal, m_rcTempTool, m_moveDist, m_targetTol);
            if (stats != CError.ERR_NONE)
            {
                goto FINISH2;
            }
            stats = m_common.GetRCPoint(m_robotNumber, null, m_rcTempTool, localDefPoint);
            if (stats == CError.ERR_NONE)
            {
                // W is turned by 180 degrees and wrapped. Example: W = 250 gives 430 and then 70.
                // The wrap only covers results beyond ±360.
                r = localDefPoint.W + 180;          // Fix
                if (r > 360)
                {
                    r -= 360;
                }
                else if (r < -360)
                {
                    r += 360;
                }
                localDefPoint.W = r;
            }
            if (stats == CError.ERR_NONE)
            {   // Restore tool
                m_common.SetCurrentTool(robotNumber, saveTool);
            }

        FINISH2:
            restoreStats = m_common.SetAutoLjm(robotNumber, defaultLjm);
            if (restoreStats != CError.ERR_NONE)
            {
                // When both the calibration and the LJM restore fail, the calibration error is
                // reported.
                return (stats != CError.ERR_NONE) ? stats : restoreStats;
            }
            else
            {
                m_vision.LogDebugMsg(string.Format("DefFixedCameraLocal completed, errCode = {0}", stats));
                return stats;
            }
        }
        #endregion DefFixedCameraLocal

        #region DetectFocalLength
        /// <summary>
        /// Calculate x and y axis focal lengths by moving the camera along Z and
        /// apply the values to the selected camera.
        /// </summary>
        /// <returns>ERR_NONE on success, error code otherwise.</returns>
        int DetectFocalLength()
        {
            int stats;
            CCamera tempCam;
            beldaNor.CRobotPoint curPt, upPt, curUv, upUv;
            double dist;
            double xRatio, yRatio, upXRatio, upYRatio;
            double defocus;
            double focalLenX, focalLenY;
            double expectFocalU, expectFocalV;
            stats = CError.ERR_NONE;
            tempCam = null;

            curPt = new beldaNor.CRobotPoint();
            upPt = new beldaNor.CRobotPoint();
            curUv = new beldaNor.CRobotPoint();
            upUv = new beldaNor.CRobotPoint();
            m_vision.LogDebugMsg("DetectFocalLength start");

            tempCam = m_vseq.Project.get_Cameras(m_vseq.Camera);
            double pSize = tempCam.CameraDef.PixelSize;
            // The focal length is set to 25 before the U/V focal values are read. The expected
            // focal lengths below come from that setting.
            tempCam.FocalLenX = 25;
            tempCam.FocalLenY = 25;
            expectFocalU = tempCam.FocalLenU;
            expectFocalV = tempCam.FocalLenV;

            double focalCheckMoveDist = m_vision.VDefConfig.FocalCheckMoveDist;
            int cw = 0, ch = 0;
            m_vision.GetImageSizeResolution(
                                            m_vseq.ImageSize,
                                            ref cw,
                                            ref ch
                                           );

            // ---  Center the calibration plate in the image
            stats = m_imageMove.MoveToImageCenter(m_robotNumber, m_calPlate, null, null, m_rcTempLocal, m_rcTempTool, m_moveDist, m_targetTol);
            if (stats != CError.ERR_NONE) goto FINISH;

            // ---  Get current position and check image position
            stats = m_common.GetRCPoint(m_robotNumber, m_rcTempLocal, m_rcTempTool, curPt);
            if (stats != CError.ERR_NONE) goto FINISH;

            stats = m_calPlate.DetectCalPlatePose(curUv);
            if (stats != CError.ERR_NONE) goto FINISH;

            // The distance to the plate divided by the focal value gives a scale ratio. The change
            // of that ratio over the known Z move gives the focal length: f =
            // pixelSize·1e-3·moveDist/Δratio.
            dist = Math.Sqrt(curUv.X * curUv.X + curUv.Y * curUv.Y + curUv.Z * curUv.Z);
            xRatio = dist / expectFocalU;
            yRatio = dist / expectFocalV;
            upPt.Copy(curPt);
            upPt.Z += focalCheckMoveDist;
            stats = m_common.GoToPoint(m_robotNumber, upPt, m_checkPoint, m_rcTempLocal, m_rcTempTool, m_motionDelay);
            if (stats != CError.ERR_NONE) goto FINISH;

            // --- Get position up check position and Calc difference
            stats = m_calPlate.DetectCalPlatePose(upUv);
            if (stats != CError.ERR_NONE) goto FINISH;

            dist = Math.Sqrt(upUv.X * upUv.X + upUv.Y * upUv.Y + upUv.Z * upUv.Z);
            upXRatio = dist / expectFocalU;
            upYRatio = dist / expectFocalV;

            defocus = xRatio - upXRatio;
            // If the Z move did not change the measured scale, there is no defocus to measure, and
            // the division would blow up.
            if (Math.Abs(defocus) < EPSILON)
            {
                stats = ERR_BAD_BLOBX_SIZE;
                goto FINISH;
            }
            focalLenX = Math.Abs(pSize * 1E-3 * focalCheckMoveDist / defocus);
            defocus = yRatio - upYRatio;
            if (Math.Abs(defocus) < EPSILON)
            {
                stats = ERR_BAD_BLOBX_SIZE;
                goto FINISH;
            }
            focalLenY = Math.Abs(pSize * 1E-3 * focalCheckMoveDist / defocus);
            // --- Calc screen-mm/pixel ---
            tempCam.FocalLenX = focalLenX;
            tempCam.FocalLenY = focalLenY;
            m_xMMPerPixel = xRatio;
            m_yMMPerPixel = yRatio;
            // The robot is returned to the centered pose only after a successful measurement.
            // Early failures leave it where it stopped.
            stats = m_common.GoToPoint(m_robotNumber, curPt, m_checkPoint, m_rcTempLocal, m_rcTempTool, m_motionDelay);

        FINISH:
            m_vision.LogDebugMsg(string.Format("DetectFocalLength completed, errCode = {0}", stats));
            return stats;
        }
        #endregion DetectFocalLength

        #region GenFixedCameraPoints
        /// <summary>
        /// Generate points by moving camera around with move distance from
        /// GetCamRobotRelation().
        /// </summary>
        /// <param name="points">Points to return.</param>
        /// <returns>ERR_NONE on success, error code otherwise.</returns>
        int GenFixedCameraPoints(beldaNor.CRobotPoint[] points)
        {
            int stats;
            double mmPerPix = 0;
            beldaNor.CRobotPoint newAxisPt;
            double[,] relationMat;
            double[] xy2,
            uv2;
            double diffU, diffV;
            beldaNor.CRobotPoint origPt,
                origPt2,
                globalPt;
            beldaNor.CRobotPoint p;
            int i;
            SEcImagePos[] markerPos;
            SEcImagePos origMarkerPos;
            SEcImagePos calibMarkerPos;

            double moveDist;

            stats = CError.ERR_NONE;
            origPt = null;
            origPt2 = null;
            globalPt = null;
            xy2 = null;
            uv2 = null;
            markerPos = null;
            newAxisPt = null;
            origMarkerPos = new SEcImagePos();
            calibMarkerPos = new SEcImagePos();
            relationMat = new double[2, 2];
            xy2 = new double[2];
            uv2 = new double[2];

            origPt = new beldaNor.CRobotPoint();
            origPt2 = new beldaNor.CRobotPoint();
            globalPt = new beldaNor.CRobotPoint();
            markerPos = new SEcImagePos[points.Length];
            moveDist = m_moveDist;

            // --- Get robot current pose ---
            stats = m_common.GetRCPoint(m_robotNumber, null, m_rcTempTool, origPt);
            if (stats != CError.ERR_NONE)
            {
                goto FINISH;
            }
            globalPt.Copy(origPt);
            // A temporary local is defined at the current tool pose, so the relative moves below
            // work with zero offsets around the start.
            m_rcTempLocal.Define(globalPt);
            newAxisPt = new beldaNor.CRobotPoint();
            newAxisPt.Copy(origPt);
            newAxisPt.X = 0;
            newAxisPt.Y = 0;
            newAxisPt.Z = 0;
            newAxisPt.U = 0;
            newAxisPt.V = 0;
            newAxisPt.W = 0;
            // --- Get image X, Y orientation to axis_position ---
            stats = GetCamRobotRelation(newAxisPt, moveDist, ref origMarkerPos, relationMat, ref mmPerPix);
            if (stats != CError.ERR_NONE)
            {
                goto FINISH;
            }
            // --- Get image UV orientation to marker pos  ---
            stats = GetCalibRange16(mmPerPix, ref moveDist, ref calibMarkerPos, markerPos);
            if (stats != CError.ERR_NONE)
            {
                goto FINISH;
            }
            // --- Calc new position including move distance  ---
            diffU = calibMarkerPos.X - origMarkerPos.X;
            diffV = calibMarkerPos.Y - origMarkerPos.Y;
            xy2[0] = diffU;
            xy2[1] = diffV;
            m_common.MatConv2x2(relationMat, xy2, uv2);
            double newX = uv2[0];
            double newY = uv2[1];
            newAxisPt.X = newX;
            newAxisPt.Y = newY;
            newAxisPt.Z = 0;
            newAxisPt.U = 0;
            newAxisPt.V = 0;
            newAxisPt.W = 0;
            stats = m_common.GoToPoint(m_robotNumber, newAxisPt, m_checkPoint, m_rcTempLocal, m_rcTempTool, m_motionDelay);
            if (stats != CError.ERR_NONE)
            {
                goto FINISH;
            }
            // --- Get offset current position  ---
            stats = m_common.GetRCPoint(m_robotNumber, null, m_rcTempTool, origPt2);
            if (stats != CError.ERR_NONE)
            {
                goto FINISH;
            }
            // The local is defined again at the centered pose, and the relation is measured again
            // there, before the 16 image offsets are converted into robot points.
            globalPt.Copy(origPt2);
            m_rcTempLocal.Define(globalPt);
            newAxisPt.ClearData();
            newAxisPt.CopyAttribs(origPt2);
            // --- Get offset position from camera-robot ---
            stats = GetCamRobotRelation(newAxisPt, moveDist, ref origMarkerPos, relationMat, ref mmPerPix);
            if (stats != CError.ERR_NONE)
            {
                goto FINISH;
            }
            for (i = 1; i < points.Length; i++)
            {
                p = points[i];
                p.Copy(newAxisPt);
                xy2[0] = markerPos[i].X;
                xy2[1] = markerPos[i].Y;
                m_common.MatConv2x2(relationMat, xy2, uv2);
                diffU = uv2[0];
                diffV = uv2[1];
                p.X = diffU;
                p.Y = diffV;
            }

        FINISH:
            return stats;
        }
        #endregion GenFixedCameraPoints


        /// <summary>
        /// Calculate 9 calibration marker positions inside the search window.
        /// </summary>
        /// <param name="mmPerPix">Image resolution in mm per pixel.</param>
        /// <param name="moveDist">Returns the possible move distance in mm.</param>
        /// <param name="centerPos">Returns the search window center.</param>
        /// <param name="uvList">Returns the marker positions relative to the center, starting at index 1.</param>
        /// <returns>ERR_NONE on success, error code otherwise.</returns>
        int GetCalibRange(double mmPerPix, ref double moveDist,
            ref SEcImagePos centerPos,
            SEcImagePos[] uvList)
        {
            int stats;
            CBlob pBlob;

            double i;
            CVisionObject obj = null;
            int modelW = 0, modelH = 0;
            int modelX = 0, modelY = 0;
            int winX = 0, winY = 0, winW = 0, winH = 0;
            int cw = 0, ch = 0;
            double habaX, habaY;
            double spaceX, spaceY;
            stats = CError.ERR_NONE;
            pBlob = null;

            m_vision.LogDebugMsg("GetCalibRange start");
            obj = m_vseq.GetSearchWinObject(m_vobj);
            if (obj == null)
            {
                stats = ERR_INVALID_OBJECT;
                goto FINISH;
            }
            // The window is clipped to the image, so the grid and margin use only the visible
            // part.
            obj.SearchWin.GetBounds(ref winX, ref winY, ref winW, ref winH); // Get search window size & pos
            m_vision.GetImageSizeResolution(                                // Get camera resolution.
                                            m_vseq.ImageSize,
                                            ref cw,
                                            ref ch
                                           );
            if (winX + winW > cw) winW = cw - winX;
            if (winY + winH > ch) winH = ch - winY;

            // --- Get search win center ---
            centerPos.X = winX + 0.5 * winW;
            centerPos.Y = winY + 0.5 * winH;
            if (obj.ObjectType == EObjectTypes.V_CORR || obj.ObjectType == EObjectTypes.V_GEO)
            {
                obj.ModelWin.GetBounds(ref modelX, ref modelY, ref modelW, ref modelH);
            }
            else if (obj.ObjectType == EObjectTypes.V_BLOB)
            {
                pBlob = (CBlob)obj;
                i = pBlob.get_MaxX(1) - pBlob.get_MinX(1);
                // Rounding away from zero before the cast to int, so the blob extents round to the
                // nearest pixel.
                if (i > 0)
                {
                    i = pBlob.get_MaxX(1) - pBlob.get_MinX(1) + 0.5;
                }
                else
                {
                    i = pBlob.get_MaxX(1) - pBlob.get_MinX(1) - 0.5;
                }
                modelW = (int)i;
                i = pBlob.get_MaxY(1) - pBlob.get_MinY(1);
                if (i > 0)
                {
                    i = pBlob.get_MaxY(1) - pBlob.get_MinY(1) + 0.5;
                }
                else
                {
                    i = pBlob.get_MaxY(1) - pBlob.get_MinY(1) - 0.5;
                }
                modelH = (int)i;
            }
            else
            { // Line, Arc 
                modelW = 10; modelH = 10;
            }
            // The integer divisions truncate before the subtraction. habaX keeps the grid corners
            // from pushing the model past the window edge. Example: modelW 40, winW 300: spaceX =
            // 20 - 50 = -30, so habaX = 300/24 = 12.
            spaceX = modelW / 2 - winW / 6; spaceY = modelH / 2 - winH / 6;
            if (spaceX > 0)
            {
                habaX = spaceX + winW / 60;
            }
            else if (spaceX < -100)
            {
                habaX = 0;
            }
            else
            {
                habaX = winW / 24;
            }
            if (spaceY > 0)
            {
                habaY = spaceY + winH / 60;
            }
            else if (spaceY < -100)
            {
                habaY = 0;
            }
            else
            {
                habaY = winH / 24;
            }
            double marginX = winW / 2 - modelW / 2;
            double marginY = winH / 2 - modelH / 2;
            double margin;
            // The tighter axis, the one with less free room around the model, sets the margin. 90%
            // of its half-slack gives the allowed travel in pixels.
            if (winH - modelH < winW - modelW)
            {
                margin = marginY * 0.9;
            }
            else
            {
                margin = marginX * 0.9;
            }
            // Fewer than 6 pixels of room means the model nearly fills the window.
            if (margin < 6)
            { // search range error
                stats = ERR_BLOB_OVERSIZE;
                goto FINISH;
            }
            moveDist = margin * mmPerPix;
            uvList[1].X = -winW / 3 + habaX;
            uvList[1].Y = -winH / 3 + habaY;
            uvList[2].X = 0;
            uvList[2].Y = -winH / 3 + habaY;
            uvList[3].X = winW / 3 - habaX;
            uvList[3].Y = -winH / 3 + habaY;
            uvList[4].X = winW / 3 - habaX;
            uvList[4].Y = 0;
            uvList[5].X = 0;
            uvList[5].Y = 0;
            uvList[6].X = -winW / 3 + habaX;
            uvList[6].Y = 0;
            uvList[7].X = -winW / 3 + habaX;
            uvList[7].Y = winH / 3 - habaY;
            uvList[8].X = 0;
            uvList[8].Y = winH / 3 - habaY;
            uvList[9].X = winW / 3 - habaX;
            uvList[9].Y = winH / 3 - habaY;

        FINISH :
            m_vision.LogDebugMsg(string.Format("GetCalibRange completed, errCode = {0}", stats));
            return stats;
        }

        #region GetCalibRange16
        /// <summary>
        /// Calculate 16 calibration marker positions inside the search window.
        /// </summary>
        /// <param name="mmPerPix">Image resolution in mm per pixel.</param>
        /// <param name="moveDist">Returns the possible move distance in mm.</param>
        /// <param name="centerPos">Returns the search window center.</param>
        /// <param name="uvList">Returns the marker positions relative to the center, starting at index 1.</param>
        /// <returns>ERR_NONE on success, error code otherwise.</returns>
        int GetCalibRange16(double mmPerPix, ref double moveDist,
            ref SEcImagePos centerPos,
            SEcImagePos[] uvList)
        {
            int stats;
            CBlob pBlob;

            double space;
            double i;
            CVisionObject obj = null;
            int modelW = 0, modelH = 0;
            int modelX = 0, modelY = 0;
            int winX = 0, winY = 0, winW = 0, winH = 0;
            int cw = 0, ch = 0;
            double habaX, habaY;     // Spacing between marker points and window border
            double spaceX, spaceY;
            double[] spaceDistX;
            double[] spaceDistY;

            stats = CError.ERR_NONE;
            pBlob = null;
            spaceDistX = new double[4];
            spaceDistY = new double[4];
            m_vision.LogDebugMsg("GetCalibRange start");
            obj = m_vseq.GetSearchWinObject(m_vobj);
            if (obj == null)
            {
                stats = ERR_INVALID_OBJECT;
                goto FINISH;
            }
            obj.SearchWin.GetBounds(ref winX, ref winY, ref winW, ref winH); // Get search window size & pos
            m_vision.GetImageSizeResolution(                                // Get camera resolution.
                                            m_vseq.ImageSize,
                                            ref cw,
                                            ref ch
                                           );
            if (winX + winW > cw) winW = cw - winX;
            if (winY + winH > ch) winH = ch - winY;
            // --- Get search win center ---
            centerPos.X = winX + 0.5 * winW;
            centerPos.Y = winY + 0.5 * winH;
            if (obj.ObjectType == EObjectTypes.V_CORR || obj.ObjectType == EObjectTypes.V_GEO)
            {
                obj.ModelWin.GetBounds(ref modelX, ref modelY, ref modelW, ref modelH);
            }
            else if (obj.ObjectType == EObjectTypes.V_BLOB)
            {
                pBlob = (CBlob)obj;
                i = pBlob.get_MaxX(1) - pBlob.get_MinX(1);
                if (i > 0)
                {
                    i = pBlob.get_MaxX(1) - pBlob.get_MinX(1) + 0.5;
                }
                else
                {
                    i = pBlob.get_MaxX(1) - pBlob.get_MinX(1) - 0.5;
                }
                modelW = (int)i;
                i = pBlob.get_MaxY(1) - pBlob.get_MinY(1);
                if (i > 0)
                {
                    i = pBlob.get_MaxY(1) - pBlob.get_MinY(1) + 0.5;
                }
                else
                {
                    i = pBlob.get_MaxY(1) - pBlob.get_MinY(1) - 0.5;
                }
                modelH = (int)i;
            }
            else
            { // Line, Arc 
                modelW = 10; modelH = 10;
            }
            spaceX = modelW / 2 - winW / 6; spaceY = modelH / 2 - winH / 6;
            if (spaceX > 0)
            {
                habaX = spaceX + winW / 60;
            }
            else if (spaceX < -100)
            {
                habaX = 0;
            }
            else
            {
                habaX = winW / 24;
            }
            if (spaceY > 0)
            {
                habaY = spaceY + winH / 60;
            }
            else if (spaceY < -100)
            {
                habaY = 0;
            }
            else
            {
                habaY = winH / 24;
            }
            double marginX = winW / 2 - modelW / 2;
            double marginY = winH / 2 - modelH / 2;
            double margin;
            if (winH - modelH < winW - modelW)
            {
                margin = marginY * 0.9;
            }
            else
            {
                margin = marginX * 0.9;
            }
            if (margin < 6)
            { // search range error
                stats = ERR_BLOB_OVERSIZE;
                goto FINISH;
            }
            moveDist = margin * mmPerPix;
            // The window minus the edge margins is split into eighths, which gives four columns at
            // ±1 and ±3 spaces from the center. Example: usable width 400 gives a space of 50, so
            // the columns are -150, -50, 50 and 150.
            space = (winW - 2.0 * habaX) / 8;
            spaceDistX[0] = -3 * space;
            spaceDistX[1] = -space;
            spaceDistX[2] = space;
            spaceDistX[3] = 3 * space;
            space = (winH - 2.0 * habaY) / 8;
            spaceDistY[0] = -3 * space;
            spaceDistY[1] = -space;
            spaceDistY[2] = space;
            spaceDistY[3] = 3 * space;
            // --- Calc calibration distance for image-resolution ---
            int pointIndex = 1;
            bool leftToRight = false;
            // Rows run in a serpentine. The first row goes from right to left, the next from left
            // to right, so consecutive points stay close and each robot move is short.
            for (int k = 0; k < 4; k++)
            {
                for (int j = 0; j < 4; j++)
                {
                    if (leftToRight)
                    {
                        uvList[pointIndex].X = spaceDistX[j];
                        uvList[pointIndex].Y = spaceDistY[k];
                    }
                    else
                    {
                        uvList[pointIndex].X = spaceDistX[(3 - j)];
                        uvList[pointIndex].Y = spaceDistY[k];
                    }
                    pointIndex++;
                }
                leftToRight = !leftToRight;
            }
        FINISH:
            m_vision.LogDebugMsg(string.Format("GetCalibRange completed, errCode = {0}", stats));
            return stats;
        }
        #endregion GetCalibRange16

        #region GetCamRobotRelation
        /// <summary>
        /// Move camera one step, then X and Y axis, and record image position at each point.  Use to
        /// figure the relation between image axis and robot axes.
        /// </summary>
        /// <param name="orgPoint">Starting camera pose.</param>
        /// <param name="moveDist">Distance to move camera from starting camera pose.</param>
        /// <param name="currUvPos">Returns the image position at the starting pose.</param>
        /// <param name="adRelMat">Relation matrix between image and robot axes.</param>
        /// <param name="mmPerPix">Resulting mm-per-pixel image resolution.</param>
        /// <returns>ERR_NONE on success, error code otherwise.</returns>
        int GetCamRobotRelation(beldaNor.CRobotPoint orgPoint,
                                double moveDist,
                                ref SEcImagePos currUvPos,
                                double[,] adRelMat,
                                ref double mmPerPix)
        {
            int stats;
            beldaNor.CRobotPoint moveRcPoint;
            double curX = 0, curY = 0;
            double xMoveX = 0, xMoveY = 0;
            double yMoveX = 0, yMoveY = 0;
            double diffX, diffY,
                   newDist,
                   olVal;
            double[,] matConv;

            stats = CError.ERR_NONE;
            moveRcPoint = null;
            matConv = null;
            m_vision.LogDebugMsg("GetCamRobotRelation start");

            moveRcPoint = new beldaNor.CRobotPoint();
            moveRcPoint.Copy(orgPoint);

            stats = MoveAndDetect(moveRcPoint, ref curX, ref curY);
            if (stats != CError.ERR_NONE)
            {
                goto FINISH;
            }
            // --- first move X and get relation ---
            currUvPos.X = curX;
            currUvPos.Y = curY;

            moveRcPoint.Copy(orgPoint);
            // Each move starts again from orgPoint, so the X and Y steps are measured separately
            // and not added together.
            moveRcPoint.X = moveRcPoint.X + moveDist;               // Move to one step X
            stats = MoveAndDetect(moveRcPoint, ref xMoveX, ref xMoveY);
            if (stats != CError.ERR_NONE)
            {
                goto FINISH;
            }
            // --- second move Y ---
            moveRcPoint.Copy(orgPoint);
            moveRcPoint.Y = moveRcPoint.Y + moveDist;
            stats = MoveAndDetect(moveRcPoint, ref yMoveX, ref yMoveY);
            if (stats != CError.ERR_NONE)
            {
                goto FINISH;
            }
            // --- calculate relelation and pixel rate ---
            matConv = new double[2, 2];
            olVal = 1 / moveDist;
            diffX = xMoveX - curX;
            diffY = xMoveY - curY;
            matConv[0, 0] = diffX * olVal;
            matConv[1, 0] = diffY * olVal;
            diffX = yMoveX - curX;
            diffY = yMoveY - curY;
            matConv[0, 1] = (yMoveX - curX) * olVal;
            matConv[1, 1] = (yMoveY - curY) * olVal;
            stats = m_common.MatInv2x2(matConv, adRelMat); // relation Mat
            if (stats != CError.ERR_NONE)
            {
                goto FINISH;
            }
            // The resolution is taken from the Y move alone. Example: a 1 mm move that shifts the
            // marker 20 px gives 0.05 mm/pixel.
            newDist = Math.Sqrt(diffX * diffX + diffY * diffY);
            if (Math.Abs(newDist) < EPSILON)
            {
                stats = ERR_BAD_PX_TO_MM;
            }
            else
            {
                mmPerPix = Math.Abs(moveDist) / newDist;
            }

        FINISH:
            m_vision.LogDebugMsg(string.Format("GetCamRobotRelation completed, errCode = {0}", stats));
            return stats;
        }
        #endregion GetCamRobotRelation

        /// <summary>
        /// Calcuate the pose needed to move the J5 Camera at U until the target pose
        /// is centered in its field of vision.
        /// </summary>
        /// <param name="pose">Target pose for J5 Camera to center its field of vision on.</param>
        /// <param name="toolPose">Tool pose to position of target if at the calibration plate.</param>
        /// <param name="rcLocal">Local to account for.  Can be null.</param>
        /// <param name="j5CamPose">Computed pose.</param>
        /// <returns>ERR_NONE on success, error code otherwise.</returns>
        int GetJ5CamPose(beldaNor.CRobotPoint pose, beldaNor.CRobotPoint toolPose, beldaNor.CRobotLocal rcLocal, beldaNor.CRobotPoint j5CamPose)
        {
            int stats;
            beldaNor.CRobotPoint extraPt;
            beldaNor.CRobotPoint j5Pt;
            extraPt = null;
            j5Pt = null;
            stats = CError.ERR_NONE;

            extraPt = new beldaNor.CRobotPoint();
            j5Pt = new beldaNor.CRobotPoint();
            stats = m_common.PoseToJ5CamPose(m_robotNumber, pose, rcLocal, toolPose, j5Pt);
            int id;
            if (stats != CError.ERR_NONE)
            {
                id = stats;
            }
            else
            {
                extraPt.ClearData();
                // The pose is shifted along its Z by the arm-set value read from the controller.
                extraPt.Z = m_vision.RCIF.GetArmset(m_robotNumber, 0, 6);
                m_common.PoseMult(j5Pt, extraPt, j5CamPose);
                id = stats;
            }

            return id;
        }

        /// <summary>
        /// Gets the J5 Camera U axis angle in degrees from the current J5 camera pose.
        /// </summary>
        /// <param name="uAngle">Returns the J5 Camera U axis angle in degrees.</param>
        /// <returns>ERR_NONE on success, error code otherwise.</returns>
        #region GetJ5CamU
        int GetJ5CamU(ref double uAngle)
        {
            int stats;
            beldaNor.CRobotPoint rcPose;
            beldaNor.CRobotPoint j5Pt;
            rcPose = null;
            j5Pt = null;
            stats = CError.ERR_NONE;

            rcPose = new beldaNor.CRobotPoint();
            j5Pt = new beldaNor.CRobotPoint();
            stats = m_common.GetRCPoint(m_robotNumber, m_rcTempLocal, rcPose);
            if (stats != CError.ERR_NONE)
            {
                return stats;
            }
            stats = m_common.PoseToJ5CamPose(m_robotNumber, rcPose, m_rcTempLocal, m_rcTempTool.DefPoint, j5Pt);
            int id;
            if (stats != CError.ERR_NONE)
            {
                id = stats;
            }
            else
            {
                uAngle = j5Pt.U;
                id = stats;
            }


            return id;
        }
        #endregion GetJ5CamU

        #region GetLargestAngle
        /// <summary>
        /// Returns the largest tilt angle, regardless of sign.
        /// </summary>
        /// <param name="xAngle">Angle in X axis.</param>
        /// <param name="yAngle">Angle in Y axis.</param>
        /// <param name="zAngle">Angle in Z axis.</param>
        /// <returns>The largest angle, either xAngle, yAngle, or zAngle.</returns>
        private double GetLargestAngle(double xAngle, double yAngle, double zAngle)
        {
            double l_angle;
            // In J5 camera mode only the rotation about Z is checked, because the plate tilt is
            // not corrected in that mode.
            if (m_defLocalMode == EDefLocalModes.CalPlateJ5Cam)
            {
                l_angle = Math.Abs(zAngle);

            }
            else
            {
                double x_angle = Math.Abs(xAngle);
                double y_angle = Math.Abs(yAngle);
                double z_angle = Math.Abs(zAngle);
                if (x_angle < y_angle)
                {
                    if (y_angle < z_angle)
                    {
                        l_angle = z_angle;
                    }
                    else
                    {
                        l_angle = y_angle;
                    }
                }
                else if (x_angle < z_angle)
                {
                    l_angle = z_angle;
                }
                else
                {
                    l_angle = x_angle;
                }
            }
            return l_angle;

        }
        #endregion GetLargestAngle

        #region GetMovementToImageUVDir
        /// <summary>
        /// Calculate how the robot needs to move, such that the robot shifts to the input
        /// camera (U, V) shift.
        /// </summary>
        /// <param name="imageMoveData">Image move relation data.</param>
        /// <param name="moveToNearXImageDir">set to true if movement should be vision x axis direction
        ///                                   based.</param>
        /// <param name="moveDist">Distance to move.</param>
        /// <param name="moveX">Distance to move X axis.</param>
        /// <param name="moveY">Distance to move Y axis.</param>
        /// <returns>ERR_NONE on success, error code otherwise.</returns>
        int GetMovementToImageUVDir(SEcImageMoveData imageMoveData, bool moveToNearXImageDir, double moveDist, ref double moveX, ref double moveY)
        {
            int stats;
            bool uAlongX;
            bool reverseDir;
            double dxu, dxv, dyu, dyv, normFactor;
            
            stats = CError.ERR_NONE;

            dxu = imageMoveData.JXJU;
            dxv = imageMoveData.JXJV;
            dyu = imageMoveData.JYJU;
            dyv = imageMoveData.JYJV;
            // The U and V directions are normalized separately. A zero column (no image motion)
            // divides by zero.
            normFactor = Math.Sqrt(dxu * dxu + dyu * dyu);
            dxu /= normFactor;
            dyu /= normFactor;
            normFactor = Math.Sqrt(dxv * dxv + dyv * dyv);
            dxv /= normFactor;
            dyv /= normFactor;

            // The robot axis nearer to image U is chosen, and both vectors are flipped when U
            // points negative along it. The result is a move that goes in the positive direction
            // of the nearer axis.
            if (Math.Abs(dxu) > Math.Abs(dyu)) // determine which axis U is closest to and its direction
            {
                uAlongX = true;
                reverseDir = dxu < 0;
            }
            else
            {
                uAlongX = false;
                reverseDir = dyu < 0;
            }
            if (reverseDir)
            {
                // --- vector calibration for calculation ---			
                dxu = -dxu;
                dyu = -dyu;								// reverse u direction
                dxv = -dxv;
                dyv = -dyv;								// reverse v direction
            }
            if (moveToNearXImageDir)
            {
                if (uAlongX)
                {
                    moveX = dxu * moveDist;
                    moveY = dyu * moveDist;

                }
                else
                {
                    moveX = dxv * moveDist;
                    moveY = dyv * moveDist;
                }
            }
            else
            {
                if (uAlongX)
                {
                    moveX = dxv * moveDist;
                    moveY = dyv * moveDist;
                }
                else
                {
                    moveX = dxu * moveDist;
                    moveY = dyu * moveDist;
                }
            }
            return stats;
        }
        #endregion GetMovementToImageUVDir

        /// <summary>
        /// Created for J5 Camera. Calculates the joint angles of the target pose with the
        /// tool rotated about its axis by the given angle.
        /// </summary>
        /// <param name="flags">Arm configuration flags (POSE_*).</param>
        /// <param name="targetPose">Target pose.</param>
        /// <param name="rcTool">Tool used for the target pose.</param>
        /// <param name="toolRotAngle">Tool rotation angle in degrees.</param>
        /// <param name="jointAngles">Returns the joint angles.</param>
        /// <returns>ERR_NONE on success, error code otherwise.</returns>
        int GetRotatedToolJ6Angle(int flags, beldaNor.CRobotPoint targetPose, beldaNor.CRobotTool rcTool, double toolRotAngle, double[] jointAngles)
        {
            int stats;
            int i;
            double angle = 0;
            int index;
            beldaNor.CRobotPoint tempTargetPose;
            beldaNor.CRobotPoint zPoint;
            beldaNor.CRobotPoint invPoint;
            beldaNor.CRobotPoint invToolPoint;
            stats = CError.ERR_NONE;

            tempTargetPose = null;
            zPoint = null;
            invPoint = null;
            invToolPoint = null;

            tempTargetPose = new beldaNor.CRobotPoint();
            zPoint = new beldaNor.CRobotPoint();
            invPoint = new beldaNor.CRobotPoint();
            invToolPoint = new beldaNor.CRobotPoint();
            // The rotation is applied about the target's own axis. The tool is then removed, so
            // the joint angles are for the flange.
            zPoint.U = toolRotAngle;
            m_common.PoseMult(targetPose, zPoint, invPoint);
            m_common.PoseInverse(rcTool.DefPoint, invToolPoint);
            m_common.PoseMult(invPoint, invToolPoint, tempTargetPose);

            // Only the F, B and L flags are read. When the NF, A or R bit is set instead, the
            // matching attribute is false.
            tempTargetPose.Flip = (flags & POSE_WRIST_F) != 0 ? true : false;
            tempTargetPose.Below = (flags & POSE_ELBOW_B) != 0 ? true : false;
            tempTargetPose.Lefty = (flags & POSE_HAND_L) != 0 ? true : false;

            index = 0;
            for (i = 1; i <= ECDEF_MAX_JAXES; i++)
            {
                ++index;
                stats = m_common.GetRCPointJointAngle(m_robotNumber, tempTargetPose, i, ref angle);
                if (stats != CError.ERR_NONE)
                {
                    goto FINISH;
                }
                jointAngles[index - 1] = angle;
            }

            FINISH:
            return stats;
        }

        #region GoToPointWithJ5Cam
        /// <summary>
        /// Go to target point using the J5 camera pose that points at the target point.
        /// </summary>
        /// <param name="targetPoint">Target pose to go to.</param>
        /// <param name="rcLocal">Local used to determine target pose, can be null.</param>
        /// <returns>ERR_NONE on success, error code otherwise.</returns>
        int GoToPointWithJ5Cam(beldaNor.CRobotPoint targetPoint, beldaNor.CRobotLocal rcLocal)
        {
            int stats;
            beldaNor.CRobotPoint dest;
            dest = null;
            stats = CError.ERR_NONE;
            dest = new beldaNor.CRobotPoint();

            // Calculate J5 CAM position to see target position.
            stats = CalcJ5CamPose(targetPoint, rcLocal, dest);
            if (stats == CError.ERR_NONE)
            {
                stats = m_common.GoToPoint(m_robotNumber, dest, m_checkPoint, rcLocal, null, m_motionDelay, true);
            }

            return stats;
        }
        #endregion GoToPointWithJ5Cam

        /// <summary>
        /// Moves robot to a given point, then detects calibration marker position.
        /// </summary>
        /// <param name="point">Target pose to move to before detecting.</param>
        /// <param name="pixelX">Holds marker x position on return.</param>
        /// <param name="pixelY">Holds marker y position on return.</param>
        /// <returns>ERR_NONE on success, error code otherwise.</returns>
        #region MoveAndDetect
        int MoveAndDetect(beldaNor.CRobotPoint point, ref double pixelX, ref double pixelY)
        {
            int stats = CError.ERR_NONE;
            // A null point detects at the current pose without moving.
            if (point != null)
            {
                stats = m_common.GoToPoint(m_robotNumber, point, m_checkPoint, m_rcTempLocal, m_rcTempTool, m_motionDelay);
            }
            if (stats == CError.ERR_NONE)
            {
                stats = m_imageMove.GetMarkerPos(null, m_vseq.Name, m_vobj.Name, ref pixelX, ref pixelY);
            }

            return stats;
        }
        #endregion MoveAndDetect

        #region MoveCalibBlockToScale
        /// <summary>
        /// Moves calibration block to scale, and then detects calibration marker position.
        /// </summary>
        /// <param name="cellNum">Number of calibration cells in sequence.</param>
        /// <param name="cellSize">Calibration block cell size.</param>
        /// <param name="swinAngle">Search window angle.</param>
        /// <param name="destScale">Destination scale to move to and detect at.</param>
        /// <returns>ERR_NONE on success, error code otherwise.</returns>
        /// <summary>
        /// Scale of the calibration block in the image (pixels per mm): the block's sequence is
        /// run and the mean distance from each cell blob to its nearest neighbour is divided by
        /// cellSize. Fewer than two of the cellNum cells found gives ERR_FIND_FIDUCIAL.
        /// </summary>
        int GetCalibBlockScale(int cellNum, double cellSize, double swinAngle, ref double scale)
        {
            int stats;
            int i, j, n;
            double sum, best, d;

            stats = m_vision.RunSequence(m_vseq);
            if (stats != CError.ERR_NONE)
            {
                return stats;
            }
            n = Math.Min(m_vBlobObj.NumberFound, cellNum);
            if (n < 2 || cellSize <= 0)
            {
                return ERR_FIND_FIDUCIAL;
            }
            sum = 0;
            for (i = 1; i <= n; i++)
            {
                best = double.MaxValue;
                for (j = 1; j <= n; j++)
                {
                    if (j == i) continue;
                    d = Math.Sqrt(Math.Pow(m_vBlobObj.get_PixelX(i) - m_vBlobObj.get_PixelX(j), 2) + Math.Pow(m_vBlobObj.get_PixelY(i) - m_vBlobObj.get_PixelY(j), 2));
                    if (d < best) best = d;
                }
                sum += best;
            }
            scale = sum / n / cellSize;
            return stats;
        }

        int MoveCalibBlockToScale(int cellNum,
                                  double cellSize,
                                  double swinAngle,
                                  double destScale
                                 )
        {
            int stats;
            beldaNor.CRobotPoint sklocalPt = null;
            double scale = 0,
            oriZPos,
            zOffset;
            double moveDist;
            double scaleDiff,
                   zRatio;
            int loopCount;
            int maxRetry;
            beldaNor.CRobotPoint currentRobotPose = null;
            object[] args;

            stats = CError.ERR_NONE;

            sklocalPt = new beldaNor.CRobotPoint();
            currentRobotPose = new beldaNor.CRobotPoint();
            m_vision.LogDebugMsg("MoveCalibBlockToScale start");
            double spaceOld = 0;

            maxRetry = m_vision.VDefConfig.ScaleAdjustMaxRetry;
            zOffset = m_vision.VDefConfig.ScaleAdjustZMoveDist;
            if (m_defLocalMode == EDefLocalModes.CalPlateJ5Cam)
            {
                stats = m_common.GetRCPoint(m_robotNumber, m_rcTempLocal, sklocalPt);
                if (stats == CError.ERR_NONE)
                {
                    stats = GetJ5CamPose(sklocalPt, m_rcTempTool.DefPoint, m_rcTempLocal, currentRobotPose);
                }
            }
            else
            {
                stats = m_common.GetRCPoint(m_robotNumber, m_rcTempLocal, m_rcTempTool, currentRobotPose);
            }
            if (stats != CError.ERR_NONE)
            {
                goto FINISH;
            }

            // --- Get scale of Calibration Block ---
            stats = GetCalibBlockScale(cellNum, cellSize, swinAngle, ref scale);
            if (stats != CError.ERR_NONE)
            {
                goto FINISH;
            }
            // First the scale error is checked, and then a probe move by ScaleAdjustZMoveDist
            // gives the scale change per mm of Z. Each later step is a linear prediction clamped
            // to ±zOffset.
            scaleDiff = destScale - scale;  // Calc difference of preset scale and current scale.
            // If scale of calibration block is correct, return to main without z-axis adjustment //
            if (Math.Abs(scaleDiff) <= m_vision.VDefConfig.ScaleAdjustTarget)
            {
                m_vision.LogDebugMsg(string.Format("MoveCalibBlockToScale: Scale already OK without Z adjust, scale = {0:0.000}, target = {1:0.000}", Math.Abs(scaleDiff), m_vision.VDefConfig.ScaleAdjustTarget));
                goto FINISH;
            }

            // Save current Z coordinate of robot //
            oriZPos = currentRobotPose.Z;
            currentRobotPose.Z += zOffset;
            if (m_defLocalMode == EDefLocalModes.CalPlateJ5Cam)
            {
                stats = GoToPointWithJ5Cam(currentRobotPose, m_rcTempLocal);
            }
            else
            {
                stats = m_common.GoToPoint(m_robotNumber, currentRobotPose, m_checkPoint, m_rcTempLocal, m_rcTempTool, m_motionDelay);
            }
            if (stats != CError.ERR_NONE)
            {
                goto FINISH;
            }
            stats = GetCalibBlockScale(cellNum, cellSize, swinAngle, ref spaceOld);
            if (stats != CError.ERR_NONE)
            {
                goto FINISH;
            }
            // Example: a scale of 1.00 at the start and 1.10 after a 5 mm move gives zRatio = 0.02
            // per mm. A target of 1.05 then asks for -2.5 mm from the current position, which is
            // the probe position.
            zRatio = (spaceOld - scale) / zOffset;
            // This is measured against the scale at the probe height, where the robot now is.
            scaleDiff = destScale - spaceOld;      // Recalculate scale error of calibbp & destbp.
            loopCount = 0;
            while (Math.Abs(scaleDiff) > m_vision.VDefConfig.ScaleAdjustTarget)
            {
                moveDist = scaleDiff / zRatio;
                if (moveDist > zOffset)
                {
                    moveDist = zOffset;
                }
                else if (moveDist < -zOffset)
                {
                    moveDist = -zOffset;
                }
                currentRobotPose.Z += moveDist;
                // If the total Z travel exceeds ScaleAdjustMaxDist, the robot is sent back to the
                // starting Z rather than further away.
                if (Math.Abs(currentRobotPose.Z - oriZPos) > m_vision.VDefConfig.ScaleAdjustMaxDist)
                {
                    currentRobotPose.Z = oriZPos;
                }
                if (m_defLocalMode == EDefLocalModes.CalPlateJ5Cam)
                {
                    stats = GoToPointWithJ5Cam(currentRobotPose, m_rcTempLocal);
                }
                else
                {
                    stats = m_common.GoToPoint(m_robotNumber, currentRobotPose, m_checkPoint, m_rcTempLocal, m_rcTempTool, m_motionDelay);
                }
                if (stats != CError.ERR_NONE)
                {
                    goto FINISH;
                }
                // Recalculate scale of Calibration Block.   //
                stats = GetCalibBlockScale(cellNum, cellSize, swinAngle, ref scale);
                if (stats != CError.ERR_NONE)
                {
                    goto FINISH;
                }
                scaleDiff = destScale - scale;
                loopCount++;
                args = new object[4];
                args[0] = loopCount;
                args[1] = Math.Abs(scaleDiff);
                args[2] = m_vision.VDefConfig.ScaleAdjustTarget;
                args[3] = currentRobotPose.Z;
                m_vision.LogDebugMsg(string.Format("MoveCalibBlockToScale:  Scale after Z adjust, loop count = {0}, scale = {1:0.000}, target = {2:0.000}, z = {3}", args));
                // for safety.
                if (loopCount > maxRetry)
                {
                    stats = ERR_SCALE_ADJUST;
                    break;
                }
            }
            m_vision.LogDebugMsg(string.Format("MoveCalibBlockToScale:  Scale OK after Z adjust, scale = {0:0.000}, target = {1:0.000}", Math.Abs(scaleDiff), m_vision.VDefConfig.ScaleAdjustTarget));

        FINISH:
            m_vision.LogDebugMsg(string.Format("MoveCalibBlockToScale completed, errCode = {0}", stats));
            return stats;
        }
        #endregion MoveCalibBlockToScale

        #region ProjectPointToPlane
        /// <summary>
        /// Compute plane projection of the input point.
        /// </summary>
        /// <param name="targetPt">Target point.</param>
        /// <param name="planeNormalPt">x, y, and z of this point specify the normal direction of the plane.</param>	
        /// <param name="inPlanePt">x, y, and z of any point on the plane.</param>	
        /// <param name="outPlanePt">x, y, and z of a point where the input point is projected onto.</param>	
        /// <returns>ERR_NONE on success, error code otherwise.</returns>
        int ProjectPointToPlane(beldaNor.CRobotPoint targetPt, beldaNor.CRobotPoint planeNormalPt, beldaNor.CRobotPoint inPlanePt, beldaNor.CRobotPoint outPlanePt)
        {
            double val;
            double len;
            int stats;
            stats = CError.ERR_NONE;
            val = 0;

            // val is the signed distance of the point from the plane along the normal. This is
            // correct only when the normal has unit length.
            len = targetPt.X - inPlanePt.X;
            val += len * planeNormalPt.X;
            len = targetPt.Y - inPlanePt.Y;
            val += len * planeNormalPt.Y;
            len = targetPt.Z - inPlanePt.Z;
            val += len * planeNormalPt.Z;
            outPlanePt.X = targetPt.X - val * planeNormalPt.X;
            outPlanePt.Y = targetPt.Y - val * planeNormalPt.Y;
            outPlanePt.Z = targetPt.Z - val * planeNormalPt.Z;
            stats = CError.ERR_NONE;

            return stats;
        }
        #endregion ProjectPointToPlane

        #region RotateMobile
        /// <summary>
        /// Rotate camera a given number of degrees.
        /// </summary>
        /// <param name="orgPose">Original camera pose.</param>
        /// <param name="axes">Axes to rotate to.</param>
        /// <param name="angle">Number of degrees to rotate camera.</param>
        /// <returns>ERR_NONE on success, error code otherwise.</returns>
        int RotateMobile(beldaNor.CRobotPoint orgPose, double[] axes, double angle)
        {
            int stats;
            beldaNor.CRobotPoint diffPt,
                destPt;
            double[] mat = null;
            diffPt = null;
            destPt = null;
            stats = CError.ERR_NONE;

            mat = new double[16];
            diffPt = new beldaNor.CRobotPoint();
            destPt = new beldaNor.CRobotPoint();
            m_vision.LogDebugMsg("RotateMobile start");
            // The rotation about the axis is applied in the pose's own frame, because it is
            // post-multiplied onto orgPose.
            m_common.MatrixGenRot(axes, angle, mat);
            m_common.MatrixToPose(mat, diffPt);
            m_common.PoseMult(orgPose, diffPt, destPt);
            if (m_defLocalMode == EDefLocalModes.CalPlateJ5Cam)
            {
                stats = GoToPointWithJ5Cam(destPt, m_rcTempLocal);
            }
            else
            {
                stats = m_common.GoToPoint(m_robotNumber, destPt, m_checkPoint, m_rcTempLocal, m_rcTempTool, m_motionDelay);
            }

            m_vision.LogDebugMsg(string.Format("RotateMobile completed, errCode = {0}", stats));
            return stats;
        }
        #endregion RotateMobile

        #region SetCalibBlockSearchArea
        /// <summary>
        /// Setup search window for the Move Calibration Block to Scale operation.  
        /// When J5 Camera is being used it adjusts the search window unnecessarily
        /// when the camera is rotated.  This routine undoes the rotation.
        /// </summary>
        /// <param name="width">Search window width.</param>
        /// <param name="height">Search window height.</param>
        /// <param name="swinAngle">Search window angle required.</param>
        /// <returns>ERR_NONE on success, error code otherwise.</returns>
        int SetCalibBlockSearchArea(int width, int height, ref double swinAngle)
        {
            int stats;
            double uAngle;
            double axisX, axisY, uDiff;
            SEcImagePos imageCenter;
            double compAngle;
            stats = CError.ERR_NONE;

            uAngle = 0;
            imageCenter = new SEcImagePos();
            if (m_defLocalMode == EDefLocalModes.CalPlateJ5Cam)
            {
                // In J5 camera mode the window is turned back by the plate's U angle, corrected by
                // how far the camera U has turned since m_initJ5CamU. A failure of GetJ5CamU is
                // returned, but the window is still updated.
                stats = GetJ5CamU(ref uAngle);
                uDiff = uAngle - m_initJ5CamU;
                compAngle = m_calPlatePose.U - uDiff;
            }
            else
            {
                compAngle = 0;
            }
            swinAngle = -compAngle;
            imageCenter = m_common.GetImageCenterPos(m_vseq.ImageSize);
            m_vBlobObj.SearchWinWidth = width;
            m_vBlobObj.SearchWinHeight = height;
            // Round to the nearest pixel, away from zero, before the cast.
            if (imageCenter.X > 0)
            {
                axisX = (double)(imageCenter.X + 0.5);
            }
            else{
                axisX = (double)(imageCenter.X - 0.5);
            }
            m_vBlobObj.SearchWinCenterX = (int)axisX;
            if (imageCenter.Y > 0)
            {
                axisY = (double)(imageCenter.Y + 0.5);
            }
            else{
                axisY = (double)(imageCenter.Y - 0.5);
            }
            m_vBlobObj.SearchWinCenterY = (int)axisY;
            m_vBlobObj.SearchWinAngle = swinAngle;
            m_vBlobObj.UpdateSearchWin();

            return stats;
        }
        #endregion SetCalibBlockSearchArea

        /// <summary>
        /// Sort multi-dimensional array by Bubble Sort method.
        /// </summary>
        /// <param name="data">Multi-dimensional data.</param>
        /// <param name="sortIndex">Index to sort on.</param>
        /// <param name="descendingOrder">Sort in descending order.</param>
        #region Sort2DimArray
        private void Sort2DimArray(double[,] data,
                                   int sortIndex,
                                   bool descendingOrder)
        {
            int i, j;
            double dTmp;
            int dStartIndex;
            double cmpTarget;
            int dimCnt1,
                dimCnt2;
            dimCnt1 = data.GetUpperBound(0);
            dimCnt2 = data.GetUpperBound(1);

            // Do while cycle to final number
            for (i = 0; i < dimCnt1; i++)
            {
                dStartIndex = -1;
                // --- Set first sort value ---
                cmpTarget = (double)data[i, sortIndex];      // Save first value to compare.

                // Search for improper sort value
                for (j = i + 1; j <= dimCnt1; j++)
                {
                    dTmp = data[j, sortIndex];
                    if (descendingOrder)
                    { // --- Descending sort when descendingOrder==true ---
                        if (dTmp > cmpTarget)
                        {
                            cmpTarget = (double)dTmp;           // Save new value before new search.
                            dStartIndex = j;                    // Save index of comp value for swap
                        }
                    }
                    else
                    { // --- Ascending sort ---
                        if (dTmp < cmpTarget)
                        {
                            cmpTarget = (double)dTmp;           // Same..
                            dStartIndex = j;
                        }
                    }
                }
                if (dStartIndex >= 0)
                {                       // Using dStartIndex, swap the row of  index.
                    for (j = 0; j <= dimCnt2; j++)
                    {
                        dTmp = data[i, j];
                        data[i, j] = data[dStartIndex, j];
                        data[dStartIndex, j] = dTmp;
                    }
                }
            }
        }
        #endregion Sort2DimArray
    }
}

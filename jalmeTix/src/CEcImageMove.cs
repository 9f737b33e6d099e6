/*
 * Drives a robot so that a vision marker lands on a chosen pixel position, using an image Jacobian
 * measured by small trial moves. GetJacobiByMotion moves the robot a set distance along X and then
 * along Y, records how far the marker shifts in pixels, and inverts that 2x2 matrix into robot
 * offset per pixel. MoveToImagePosInit stores those four entries in an SEcImageMoveData, and
 * MoveToImagePosExec passes them to PosExecImpl. PosExecImpl repeatedly turns the remaining pixel
 * error into a robot offset, moves, and looks again until the error is inside tolerance or the
 * retries run out. MoveToImageCenter chains a tolerance check, init and exec toward the image
 * center, and every move shares the optional base point from SetMoveBasePos and the motion delay.
 */
using System;
using Microsoft.VisualC;
using beldaNor;

namespace jalmeTix
{
    /// <summary>
    /// "Image Move" functions
    /// </summary>
    public partial class CEcImageMove
    {
        /// <summary>
        /// Initial value of m_motionDelay, in milliseconds, set by the constructor; later changes
        /// go through MotionDelay.
        /// </summary>
        private  static int ECMOVETOIMG_WAIT_DEFAULT = 500; //ms

        /// <summary>
        /// Built in the constructor on the same vision object; supplies the robot point reads,
        /// GoToPoint moves and the 2x2 matrix helpers used below.
        /// </summary>
        private CEcCommon m_common;
        /// <summary>
        /// Point handed to every GoToPoint call as the move base; null until SetMoveBasePos runs
        /// and null again after ClearMoveBasePos.
        /// </summary>
        private CRobotPoint m_checkPoint;
        private int m_motionDelay;  // ms. see ECMOVETOIMG_WAIT_DEFAULT
        private int m_robotNumber;  // robot number
        private CVision m_vision;

        /// <summary>
        /// class constructor
        /// </summary>
        /// <param name="vision"> obj</param>
        public CEcImageMove(CVision vision)
        {
            m_vision = vision;
            m_common = new CEcCommon(vision);
            m_motionDelay = ECMOVETOIMG_WAIT_DEFAULT;
        }
        /// <summary>
        /// Get and set motion delay
        /// </summary>
        public int MotionDelay
        {
            get
            {
                return m_motionDelay;
            }
            set
            {
                // Any value is accepted; zero or a negative value makes DelayAfterMotion skip its
                // pause, while the raw value is still passed to each GoToPoint call.
                m_motionDelay = value;
            }
        }

        /// <summary>
        /// pause after motion with motion delay setting
        /// </summary>
        public void DelayAfterMotion()
        {
            // A delay of 0 or less means no pause at all, rather than a call with a non-positive
            // time.
            if (m_motionDelay > 0)
            {
                Utils.Delay(m_motionDelay);
            }
        }

        /// <summary>
        /// Compute image x, y resolution from jacobi
        /// </summary>
        /// <param name="imageMoveData"> move </param>
        /// <param name="xMMPerPixel"> x mm per pixel </param>
        /// <param name="yMMPerPixel"> y mm per pixel </param>
        /// <returns> error code </returns>
        public int GetImageResFromJacobi(SEcImageMoveData imageMoveData, ref double xMMPerPixel, ref double yMMPerPixel)
        {
            // Treats the four stored entries as the inverse Jacobian, so each column is the robot
            // offset produced by one pixel along an image axis, and the column lengths give the
            // size of a pixel; the method always returns ecrNone.
            int ret;

            double jacobianElementXU = 0, jacobianElementXV = 0, jacobianElementYU = 0, jacobianElementYV = 0;
            int err = (int)Ecr.ecrNone;


            jacobianElementXU = imageMoveData.JXJU;
            jacobianElementXV = imageMoveData.JXJV;
            jacobianElementYU = imageMoveData.JYJU;
            jacobianElementYV = imageMoveData.JYJV;

            // Length of the u column; for example JXJU = 0.03 and JYJU = 0.04 give sqrt(0.0009 +
            // 0.0016) = 0.05 per pixel, whatever the image rotation.
            xMMPerPixel = Math.Sqrt(jacobianElementXU * jacobianElementXU + jacobianElementYU * jacobianElementYU);
            yMMPerPixel = Math.Sqrt(jacobianElementXV * jacobianElementXV + jacobianElementYV * jacobianElementYV);

            ret = err;
            return ret;
        }

        /// <summary>
        /// Get jacobian matrix
        /// </summary>
        /// <param name="imageMoveData"> move </param>
        /// <param name="outJXyzJUv"> outJXyzJUv </param>
        /// <returns> error code </returns>
        public int GetJacobi(SEcImageMoveData imageMoveData, Double[] outJXyzJUv)
        {
            int ret;
            // The caller's array must hold at least four elements, or the writes below throw
            // IndexOutOfRangeException; the result is always ecrNone.
            int err = (int)Ecr.ecrNone;

            // Row-major order of the 2x2 matrix: both entries of the robot X row first, then both
            // of the robot Y row.
            outJXyzJUv[0] = imageMoveData.JXJU;     // JXJU
            outJXyzJUv[1] = imageMoveData.JXJV;     // JXJV
            outJXyzJUv[2] = imageMoveData.JYJU;     // JYJU
            outJXyzJUv[3] = imageMoveData.JYJV;     // JYJV

            ret = err;

            return ret;
        }

        /// <summary>
        /// Get marker pos
        /// </summary>
        /// <param name="calPlate"> object </param>
        /// <param name="seqName"> seq name </param>
        /// <param name="objName"> object name </param>
        /// <param name="pixelX"> x position </param>
        /// <param name="pixelY"> y position </param>
        /// <returns> error code </returns>
        public int GetMarkerPos(CEcCalPlate calPlate,
                                    string seqName,
                                    string objName,
                                    ref double pixelX,
                                    ref double pixelY)
        {
            int ret = (int)Ecr.ecrNone;
            SEcImagePos imagePos = new SEcImagePos();

            // On failure pixelX and pixelY are left exactly as the caller passed them.
            ret = GetMarkerPos(calPlate, seqName, objName, ref imagePos);
            if (ret == (int)Ecr.ecrNone)
            {
                pixelX = imagePos.X;
                pixelY = imagePos.Y;
            }

            return ret;
        }

        /// <summary>
        /// Get marker pos: with a calibration plate, the plate's first marker; otherwise the
        /// sequence seqName is run and the first result of step objName is taken.
        /// </summary>
        /// <param name="calPlate"> cal plate, or null </param>
        /// <param name="seqName"> seq name </param>
        /// <param name="objName"> object name </param>
        /// <param name="pos"> marker position in pixels </param>
        /// <returns> error code </returns>
        public int GetMarkerPos(CEcCalPlate calPlate,
                                    string seqName,
                                    string objName,
                                    ref SEcImagePos pos)
        {
            int ret = (int)Ecr.ecrNone;
            CVisionSequence vSeq = null;
            CVisionObject vObj = null;

            // With a calibration plate the plate supplies the position itself, and seqName and
            // objName are ignored.
            if (calPlate != null)
            {
                return calPlate.GetMarkerPos(ref pos);
            }
            vSeq = m_vision[seqName];
            // The sequence is run fresh on each call, so every position reflects the robot pose at
            // that moment.
            ret = m_vision.RunSequence(vSeq);
            if (ret != (int)Ecr.ecrNone)
            {
                return ret;
            }
            vObj = vSeq[objName];
            // Result index 1 is the first result; a missing step, zero results or a first result
            // not marked found all give ecError_InvalidTarget, and pos is then left unchanged.
            if (vObj == null || vObj.NumOfResults < 1 || !vObj.get_Found(1))
            {
                return (int)EErrorCode.ecError_InvalidTarget;
            }
            pos.X = vObj.get_PixelX(1);
            pos.Y = vObj.get_PixelY(1);
            return ret;
        }

        /// <summary>
        /// move to image center
        /// </summary>
        /// <param name="robotNumber"> robot # </param>
        /// <param name="calPlate">cal plate</param>
        /// <param name="seqName">seq name</param>
        /// <param name="objName">object name</param>
        /// <param name="rcLocal">local name</param>
        /// <param name="rcTool">tool name</param>
        /// <param name="inMoveDist"> move distance</param>
        /// <param name="targetTol"> target tolerance</param>
        /// <returns> error code</returns>
        public int MoveToImageCenter(int robotNumber,       // robot number
                                     CEcCalPlate calPlate,  // cal plate
                                     string seqName,        // sequence
                                     string objName,        // object 
                                     CRobotLocal rcLocal,   // local
                                     CRobotTool rcTool,     // tool 
                                     double inMoveDist,     // move distance
                                     double targetTol)     // target tolerance
        {
            int ret;

            SEcImagePos inDestPos = new SEcImagePos();
            CVisionSequence vSeq = null;

            ret = (int)Ecr.ecrNone;

            // The image size comes from the plate's own sequence when a plate is given, otherwise
            // from the named sequence.
            if (calPlate != null)
            {
                vSeq = calPlate.VisionSequence;
            }
            else
            {
                vSeq = m_vision[seqName];
            }
            // Destination is whatever GetImageCenterPos returns for that image size.
            inDestPos = m_common.GetImageCenterPos(vSeq.ImageSize);

            ret = CheckPos(calPlate,
                           seqName,
                           objName,
                           targetTol,
                           inDestPos);
            // Any nonzero result from CheckPos starts a full measurement and move, not only
            // ecrMaxImgMoveExceeded; a marker already within targetTol returns ecrNone with no
            // motion.
            if (ret != (int)Ecr.ecrNone)
            {
                SEcImageMoveData imageMoveData = new SEcImageMoveData();
                // The Jacobian is measured again on every such call instead of being kept between
                // calls.
                ret = MoveToImagePosInit(robotNumber,
                                         calPlate,
                                         seqName,
                                         objName,
                                         rcLocal,
                                         rcTool,
                                         inMoveDist,
                                         ref imageMoveData);
                if (ret == (int)Ecr.ecrNone)
                {
                    ret = MoveToImagePosExec(robotNumber,
                                           imageMoveData,
                                           calPlate,
                                           seqName,
                                           objName,
                                           rcLocal,
                                           rcTool,
                                           targetTol,
                                           inDestPos);
                }
            }
            return ret;
        }

        /// <summary>
        /// Move to image pos init
        /// </summary>
        /// <param name="robotNumber"> robot number </param>
        /// <param name="calPlate"> cal</param>
        /// <param name="seqName"> seq</param>
        /// <param name="objName"> object</param>
        /// <param name="rcLocal"> local</param>
        /// <param name="rcTool"> tool</param>
        /// <param name="inMoveDist"> distance</param>
        /// <param name="imageMoveData"> move</param>
        /// <returns> error code </returns>
        public int MoveToImagePosInit(int robotNumber,
                                     CEcCalPlate calPlate,
                                     string seqName,
                                     string objName,
                                     CRobotLocal rcLocal,
                                     CRobotTool rcTool,
                                     double inMoveDist,
                                     ref SEcImageMoveData imageMoveData)
        {
            double[,] inJxyzUv = null;
            int ret = 0;
            // Filled by GetJacobiByMotion: row index is the robot axis X or Y, column index the
            // image axis u or v.
            inJxyzUv = new double[2, 2];
            ret = GetJacobiByMotion(robotNumber,
                                    calPlate,
                                    seqName,
                                    objName,
                                    rcLocal,
                                    rcTool,
                                    inMoveDist,
                                    ref inJxyzUv);
            if (ret != (int)Ecr.ecrNone)
            {
                return ret;
            }
            // Saved in the struct so a caller can run Exec later, or several times, without
            // repeating the trial moves.
            imageMoveData.JXJU = inJxyzUv[0, 0];
            imageMoveData.JXJV = inJxyzUv[0, 1];
            imageMoveData.JYJU = inJxyzUv[1, 0];
            imageMoveData.JYJV = inJxyzUv[1, 1];
            return ret;
        }



        /// <summary>
        /// Move to image pos exec
        /// </summary>
        /// <param name="robotNumber"> robot number</param>
        /// <param name="imageMoveData"> move</param>
        /// <param name="calPlate"> cal plate</param>
        /// <param name="seqName"> seq name</param>
        /// <param name="objName"> object</param>
        /// <param name="rcLocal"> local</param>
        /// <param name="rcTool"> tool</param>
        /// <param name="targetTol"> target tol</param>
        /// <param name="inImgPos"> pos</param>
        /// <returns> error code</returns>
        public int MoveToImagePosExec(int robotNumber,
                                       SEcImageMoveData imageMoveData,
                                       CEcCalPlate calPlate,
                                       string seqName,
                                       string objName,
                                       CRobotLocal rcLocal,
                                       CRobotTool rcTool,
                                       double targetTol,
                                       SEcImagePos inImgPos)
        {
            double[,] inJxyzUv = null;
            int ret = 0;
            // Rebuilds the same row and column layout that MoveToImagePosInit read from
            // GetJacobiByMotion, which PosExecImpl expects.
            inJxyzUv = new double[2, 2];
            inJxyzUv[0, 0] = imageMoveData.JXJU;
            inJxyzUv[0, 1] = imageMoveData.JXJV;
            inJxyzUv[1, 0] = imageMoveData.JYJU;
            inJxyzUv[1, 1] = imageMoveData.JYJV;
            ret = PosExecImpl(robotNumber,
                              rcLocal,
                              rcTool,
                              inJxyzUv,
                              calPlate,
                              seqName,
                              objName,
                              targetTol,
                              inImgPos);
            return ret;
        }

        /// <summary>
        ///  Set MOVE BASE pos used to avoid robot collision  
        /// </summary>
        /// <param name="robotNumber"> robot number </param>
        /// <param name="rcCheckPoint"> if its null then grab current pos otherwise use whats passed in. </param>
        /// <returns> error code </returns>
        public int SetMoveBasePos(int robotNumber,    // if its null then grab current pos otherwise use whats passed in.
                                  CRobotPoint rcCheckPoint)
        {
            int ret = (int)Ecr.ecrNone;
            // A new point object replaces any earlier one before it is filled, so a later change
            // to the caller's rcCheckPoint does not reach m_checkPoint through this call.
            m_checkPoint = new CRobotPoint();

            if (rcCheckPoint == null)
            {
                // With no point given, the robot's current position becomes the base, read without
                // local or tool arguments.
                ret = m_common.GetRCPoint(robotNumber, m_checkPoint);
            }
            else
            {
                m_checkPoint.Copy(rcCheckPoint);
            }
            return ret;
        }
        /// <summary>
        /// End Move Base Pos
        /// </summary>
        public void ClearMoveBasePos()
        {
            if (m_checkPoint != null)
            {
                // The point is disposed only when its type implements IDisposable; either way the
                // field returns to null so later moves get no base point.
                if (m_checkPoint is IDisposable)
                    ((IDisposable)m_checkPoint).Dispose();
                m_checkPoint = null;
            }
        }

        /// <summary>
        /// check pos
        /// </summary>
        /// <param name="calPlate"> cal plate </param>
        /// <param name="inVisSeq"> seq name </param>
        /// <param name="inVisObj"> object name</param>
        /// <param name="inMaxErrorPix"> max error pixels </param>
        /// <param name="inImgPos"> image pos</param>
        /// <returns> error code </returns>
        private int CheckPos(CEcCalPlate calPlate,
                             string inVisSeq,
                             string inVisObj,
                             double inMaxErrorPix,
                             SEcImagePos inImgPos)
        {
            int ret = (int)Ecr.ecrNone;
            SEcImagePos posToCheck = new SEcImagePos();
            // Errors from finding the marker are returned as is, so callers cannot tell them from
            // a tolerance miss by the nonzero result alone.
            ret = GetMarkerPos(calPlate, inVisSeq, inVisObj, ref posToCheck);
            if (ret != 0)
            {
                return ret;
            }

            double xError = System.Math.Abs(inImgPos.X - posToCheck.X);
            double yError = System.Math.Abs(inImgPos.Y - posToCheck.Y);

            // Each axis is tested separately against the same limit; an error exactly equal to
            // inMaxErrorPix passes here, unlike the strict test in PosExecImpl.
            if ((xError > inMaxErrorPix) || (yError > inMaxErrorPix))
            {
                ret = (int)Ecr.ecrMaxImgMoveExceeded;
            }
            return ret;
        }

        /// <summary>
        /// Get Jacobi by moving motion
        /// </summary>
        /// <param name="robotNumber"> robot number</param>
        /// <param name="calPlate"> cal</param>
        /// <param name="seqName"> seq</param>
        /// <param name="objName"> object</param>
        /// <param name="rcLocal"> local</param>
        /// <param name="rcTool"> tool</param>
        /// <param name="inMoveDist"> move distance</param>
        /// <param name="outJXyzUv"> outJXyzUv</param>
        /// <returns> error code</returns>
        private int GetJacobiByMotion(int robotNumber, 
                                       CEcCalPlate calPlate, 
                                       string seqName, 
                                       string objName,
                                       CRobotLocal rcLocal,
                                       CRobotTool rcTool,
                                       double inMoveDist,
                                       ref double[,] outJXyzUv)
        {
            int ret = (int)Ecr.ecrNone;
            CRobotPoint nextTargetPos = new CRobotPoint();
            CRobotPoint curPoint = new CRobotPoint();

            double[,] jInverse = null;
            double[,] j = null;

            double xMoveDist = (double)inMoveDist;
            double yMoveDist = (double)inMoveDist;
            bool jacobiMovementAllowed = false;

            SEcImagePos curPos = new SEcImagePos();
            SEcImagePos posAfterXMove = new SEcImagePos();
            SEcImagePos posAfterYMove = new SEcImagePos();

            // Waits once before the first robot read and image so the starting sample follows the
            // same delay that each later move receives.
            DelayAfterMotion();

            // Starting pose is kept in curPoint; every probe is measured from it and the robot is
            // returned to it between the X and Y probes.
            ret = m_common.GetRCPoint(robotNumber, rcLocal, rcTool, curPoint);
            if (ret != 0)
            {
                return ret;
            }

            ret = GetMarkerPos(calPlate, seqName, objName, ref curPos);
            if (ret != 0)
            {
                return ret;
            }

            // Only X changes for the first probe; Y and every other coordinate stay as read.
            nextTargetPos.Copy(curPoint);
            nextTargetPos.X = nextTargetPos.X + xMoveDist;

            ret = CEcCommon.CheckAbort();
            if (ret != 0)
            {
                return ret;
            }

            // If this move fails the robot may already be away from curPoint, and the method
            // returns without moving back.
            ret = m_common.GoToPoint(robotNumber,
                                   nextTargetPos,
                                   m_checkPoint,
                                   rcLocal,
                                   rcTool,
                                   m_motionDelay);

            if (ret != 0)
            {
                return ret;
            }

            // Losing the marker after the positive X step is not an error yet; it only selects the
            // opposite direction below.
            ret = GetMarkerPos(calPlate, seqName, objName, ref posAfterXMove);
            if (ret == 0)
            {
                jacobiMovementAllowed = true;
            }
            else
            {
                jacobiMovementAllowed = false;
            }

            ret = CEcCommon.CheckAbort();
            if (ret != 0)
            {
                return ret;
            }

            // Retry path: back to the start, then the same distance in negative X, where the
            // marker must now be found or the method fails.
            if (!jacobiMovementAllowed)
            {
                ret = m_common.GoToPoint(robotNumber,
                                   curPoint,
                                   m_checkPoint,
                                   rcLocal,
                                   rcTool,
                                   m_motionDelay);

                if (ret != 0)
                {
                    return ret;
                }
                // Negating the step keeps the quotient correct; a step of -5 with the marker
                // moving -100 pixels still gives 20 pixels per unit.
                xMoveDist = -xMoveDist;

                nextTargetPos.Copy(curPoint);
                nextTargetPos.X = nextTargetPos.X + xMoveDist;

                ret = CEcCommon.CheckAbort();
                if (ret != 0)
                {
                    return ret;
                }

                ret = m_common.GoToPoint(robotNumber,
                                   nextTargetPos,
                                   m_checkPoint,
                                   rcLocal,
                                   rcTool,
                                   m_motionDelay);
                        
                if (ret != 0)
                {
                    return ret;
                }

                ret = CEcCommon.CheckAbort();
                if (ret != 0)
                {
                    return ret;
                }

                ret = GetMarkerPos(calPlate, seqName, objName, ref posAfterXMove);
                if (ret != 0)
                {
                    return ret;
                }

            }

            // Reset so the Y probe decides its own direction independently of the X result.
            jacobiMovementAllowed = false;

            ret = CEcCommon.CheckAbort();
            if (ret != 0)
            {
                return ret;
            }

            // Returns to the start even when the X probe succeeded, so the Y shift is measured
            // from the same pose as curPos.
            ret = m_common.GoToPoint(robotNumber,
                                curPoint,
                                m_checkPoint,
                                rcLocal,
                                rcTool,
                                m_motionDelay);

            if (ret != 0)
            {
                return ret;
            }

            nextTargetPos.Copy(curPoint);
            nextTargetPos.Y = nextTargetPos.Y + yMoveDist;

            ret = CEcCommon.CheckAbort();
            if (ret != 0)
            {
                return ret;
            }

            ret = m_common.GoToPoint(robotNumber,
                                   nextTargetPos,
                                   m_checkPoint,
                                   rcLocal,
                                   rcTool,
                                   m_motionDelay);
            if (ret != 0)
            {
                return ret;
            }

            // The error from a missed marker here is kept in ret and is overwritten by the retry
            // below.
            ret = GetMarkerPos(calPlate, seqName, objName, ref posAfterYMove);
            if (ret == 0)
            {
                jacobiMovementAllowed = true;
            }


            // Unlike the X probe, no abort check sits between this return and the negative move,
            // only before the second move.
            if (!jacobiMovementAllowed)
            {

                ret = m_common.GoToPoint(robotNumber,
                                       curPoint,
                                       m_checkPoint,
                                       rcLocal,
                                       rcTool,
                                       m_motionDelay);

                if (ret != 0)
                {
                    return ret;
                }

                nextTargetPos.Copy(curPoint);
                yMoveDist = -yMoveDist;


                nextTargetPos.Y = nextTargetPos.Y + yMoveDist;

                ret = CEcCommon.CheckAbort();
                if (ret != 0)
                {
                    return ret;
                }

                ret = m_common.GoToPoint(robotNumber,
                                   nextTargetPos,
                                   m_checkPoint,
                                   rcLocal,
                                   rcTool,
                                   m_motionDelay);
                if (ret != 0)
                {
                    return ret;
                }


                // After this the robot stays at the Y probe pose; PosExecImpl reads the current
                // point again, so it starts from wherever the robot ended.
                ret = GetMarkerPos(calPlate, seqName, objName, ref posAfterYMove);
                if (ret != 0)
                {
                    return ret;
                }
            }

            // Forward Jacobian in pixels per robot unit: column 0 from the X probe, column 1 from
            // the Y probe. For example X +5 moving the marker from (320,240) to (420,240) gives
            // column (20,0), and Y +5 moving it to (320,140) gives column (0,-20).
            j = new double[2, 2];

            // An inMoveDist of zero makes these double divisions produce infinities or NaN instead
            // of throwing.
            j[0, 0] = (posAfterXMove.X - curPos.X) / xMoveDist;
            j[1, 0] = (posAfterXMove.Y - curPos.Y) / xMoveDist;

            j[0, 1] = (posAfterYMove.X - curPos.X) / yMoveDist;
            j[1, 1] = (posAfterYMove.Y - curPos.Y) / yMoveDist;

            jInverse = new double[2, 2];

            // Inverting turns pixels per unit into units per pixel; the example matrix
            // [[20,0],[0,-20]] becomes [[0.05,0],[0,-0.05]]. A nonzero result from MatInv2x2 is
            // returned and outJXyzUv is left untouched.
            ret = m_common.MatInv2x2(j, jInverse);
            if (ret != 0)
            {
                return ret;
            }

            outJXyzUv[0, 0] = jInverse[0, 0];
            outJXyzUv[0, 1] = jInverse[0, 1];
            outJXyzUv[1, 0] = jInverse[1, 0];
            outJXyzUv[1, 1] = jInverse[1, 1];

            return ret;
        }

        /// <summary>
        /// Move to image pos exec impl
        /// </summary>
        /// <param name="robotNumber"> robot number</param>
        /// <param name="rcLocal"> local</param>
        /// <param name="rcTool"> tool</param>
        /// <param name="inJacobi"> jacobi</param>
        /// <param name="calPlate"> cal</param>
        /// <param name="seqName"> seq</param>
        /// <param name="objName"> object </param>
        /// <param name="targetTol"> target tolerance</param>
        /// <param name="inDestImgPos"> image dest</param>
        /// <returns> error code</returns>
        private int PosExecImpl(int robotNumber,
                            CRobotLocal rcLocal,
                            CRobotTool rcTool,
                            double[,] inJacobi,
                            CEcCalPlate calPlate,
                            string seqName,
                            string objName,
                            double targetTol,
                            SEcImagePos inDestImgPos)
        {
            int ret = (int)Ecr.ecrNone;
            int retryCount;
            // The retry limit comes from the vision configuration; a value of 0 or less skips the
            // loop, so the method returns ecrMaxImgMoveExceeded without moving.
            int maximumRetries = m_vision.VDefConfig.ImageMoveMaxRetry;

            CRobotPoint curPoint = new CRobotPoint();
            CRobotPoint nextTargetPos;
            double[] deltaPosInImgCoordinates = null;
            double[] v = null;

            bool targetReached = false;
            double xError;
            double yError;

            SEcImagePos curPos = new SEcImagePos();


            v = new double[2];
            deltaPosInImgCoordinates = new double[2];

            // The pose is read once; after that curPoint is updated by adding offsets, so each
            // target builds on the previous target rather than on a new reading.
            ret = m_common.GetRCPoint(robotNumber, rcLocal, rcTool, curPoint);
            if (ret != 0)
            {
                return ret;
            }

            ret = GetMarkerPos(calPlate, seqName, objName, ref curPos);
            if (ret != 0)
            {
                return ret;
            }

            // Closed loop: each pass recomputes the pixel error from the latest image, so Jacobian
            // inaccuracy shrinks over passes instead of adding up.
            for (retryCount = 0; retryCount < maximumRetries; retryCount++)
            {
                // Error points from the marker toward the destination, in pixels.
                v[0] = inDestImgPos.X - curPos.X;
                v[1] = inDestImgPos.Y - curPos.Y;


               // The inverse Jacobian and pixel error v go to MatConv2x2, and its two outputs are
               // then added to robot X and Y as the step.
               m_common.MatConv2x2(inJacobi, v, deltaPosInImgCoordinates);

                curPoint.X = curPoint.X + deltaPosInImgCoordinates[0];
                curPoint.Y = curPoint.Y + deltaPosInImgCoordinates[1];

                ret = m_common.GoToPoint(robotNumber,
                                   curPoint,
                                   m_checkPoint,
                                   rcLocal,
                                   rcTool,
                                   m_motionDelay);
                                      
                if (ret != 0)
                {
                    return ret;
                }

                ret = CEcCommon.CheckAbort();
                if (ret != 0)
                {
                    return ret;
                }

                // Losing the marker ends the loop with that error, which is returned in place of
                // ecrMaxImgMoveExceeded.
                ret = GetMarkerPos(calPlate, seqName, objName, ref curPos);
                if (ret != 0)
                {
                    break;
                }

                xError = System.Math.Abs(inDestImgPos.X - curPos.X);
                yError = System.Math.Abs(inDestImgPos.Y - curPos.Y);

                // Both axes must be strictly below targetTol; with a tolerance of 1, errors of 0.8
                // and 0.5 finish, while an error of exactly 1.0 takes another pass.
                if ((xError < targetTol) && (yError < targetTol))
                {
                    targetReached = true;
                    break;
                }

            }

            // Only a clean exit through all passes is turned into ecrMaxImgMoveExceeded; move,
            // abort and vision errors pass through unchanged.
            if (ret == (int)Ecr.ecrNone)
            {
                if (!targetReached)
                {
                    ret = (int)Ecr.ecrMaxImgMoveExceeded;
                }
            }

            return ret;
        }
    }
}

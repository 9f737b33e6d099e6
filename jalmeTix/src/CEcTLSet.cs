/*
 * Uses a camera that sees a marker to measure a robot tool offset. VTLSet stores the robot, plate,
 * sequence, tolerance and motion settings in fields, then runs VTLSetJ4J6Fixed: it centres the
 * marker in the image, turns the robot about U, recentres, and solves for the centre of the turn
 * with VTLSetCalcOffset. In mode MobileJ4J6, GetMobileCameraAngle then supplies the camera angle
 * as U. GetToolZOffset reads the sequence, step, plate, robot number and tolerance fields that an
 * earlier VTLSet call left. It tilts the tool about V in steps while keeping the marker centred,
 * then turns the XY shift into a Z offset. Most steps stop at the first failing error code.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using beldaNor;
namespace jalmeTix
{
	public class CEcTLSet
	{
		
		#region Constants
		
		/// <summary>
		/// Limits and defaults. These are public static fields and not readonly, so any code can
		/// change them, and the change holds for every instance.
		/// </summary>
		public static double ECTLSET_TARGETTOL_MAX = 3;
		public static double ECTLSET_TARGETTOL_MIN = 0.1;
		public static double ECTLSET_TARGETTOL_DEFAULT = 1;
		public static double ECTLSET_MOVEDIST_DEFAULT = 1;
		public static double ECTLSET_MAXMOVEDIST_DEFAULT = 0;
		public static double ECTLSET_MOVEDIST_MIN = 0.05;
		public static double ECTLSET_INITROTATION_MIN = 0.001;
		public static double ECTLSET_INITROTATION_MAX = 10;
		public static double ECTLSET_INITROTATION_DEFAULT = 5;
		public static double ECTLSET_FINALROTATION_MIN = 5;
		public static double ECTLSET_FINALROTATION_MAX = 180;
		public static double ECTLSET_FINALROTATION_DEFAULT = 90;
		public static double ECTLSET_FINALROTATION_ROUGH = 15;
		public static double ECTLSET_FINALROTATION_FINE = 180;
		public static double ECTLSET_MBCAMJ5_MAXJ4ANGLE = 5;
		public static double ECTLSET_MBCAMJ5_MAXCALCERR = 5;
		public static double ECTLSET_ZSEARCH_MIN_ANGLE = 0.5;
		public static double ECTLSET_ZSEARCH_ANGLE_MARGIN = 0.2;

		#endregion
		#region DLLImports

		/// <summary>
		/// Entry point in EcCalib.dll with the cdecl convention. Each double[] is passed as a
		/// pointer to its first element. errVal is a raw pointer, so a caller needs an unsafe
		/// context.
		/// </summary>
		[DllImport("EcCalib.dll", EntryPoint = "TLCalibMobileCameaTool", CallingConvention = CallingConvention.Cdecl)]
		private static extern unsafe int TLCalibMobileCameaTool(int imgWidth, int imgHeight, [MarshalAs(UnmanagedType.LPArray)] double[] camData, int numOfData, [MarshalAs(UnmanagedType.LPArray)] double[] uvData, [MarshalAs(UnmanagedType.LPArray)] double[] xyzData, [MarshalAs(UnmanagedType.LPArray)] double[] toolData, double *errVal);
		#endregion
		#region Variables

		private int m_arm;
		private CEcCalPlate m_calPlate;
		private CRobotPoint m_checkPoint;
		private CEcCommon m_common;
		private EDefToolModes m_defToolMode;
		private double m_finalRotation;
		private CEcImageMove m_imageMove;
		private double m_imageMoveCheckDist;
		private double m_initRotation;
		private int m_motionDelay;
		/// <summary>
		/// Local frame taken at the pose where a measurement starts. All later robot points are
		/// read in this frame, so the offsets come out in its XY.
		/// </summary>
		private CRobotLocal m_rcTempLocal;
		/// <summary>
		/// Tool frame that VTLSetJ4J6Fixed redefines while measuring, so that the larger turn is
		/// made about the estimated centre.
		/// </summary>
		private CRobotTool m_rcTempTool;
		private int m_robotNumber;
		private int m_robotSpeed;
		private int m_robotAccel;
		private double m_targetTol;
		private CVision m_vision;
		private CVisionSequence m_vseq;
		private CVisionObject m_vobj;
		#endregion

		
		/// <summary>
		/// Speed and accel of 5 and a 500 motion delay apply until VTLSet sets speed and accel. The
		/// check distance comes from the vision default config.
		/// </summary>
		public CEcTLSet(CVision vision)
		{
			m_vision = vision;
			m_calPlate = null;
			m_checkPoint = null;
			m_common = new CEcCommon(vision);
			m_imageMoveCheckDist = m_vision.VDefConfig.TLSETDefaultMoveDist;
			m_imageMove = new CEcImageMove(vision);
			m_motionDelay = 500;
			m_rcTempLocal = new CRobotLocal();
			m_rcTempTool = new CRobotTool();
			m_robotSpeed = 5;
			m_robotAccel = 5;
		}
		
		/// <summary>
		/// Reads and writes the static CEcCommon.Aborted, so the value is shared with every other
		/// user of that flag.
		/// </summary>
		public bool Aborted
		{
			get
			{
			    
				return CEcCommon.Aborted;
			}
			set
			{
			    
				CEcCommon.Aborted = value;
			}
		}
		
		public double ImageMoveCheckDist
		{
			get
			{
			    
				return m_imageMoveCheckDist;
			}
			set
			{
			    
				m_imageMoveCheckDist = value;
			}
		}
		
		public CVision Vision
		{
		    
			get
			{
			    
				return m_vision;
			}
		}
		/// <summary>
		/// Defines a tool with the vision: the marker found by the last step of sequence seqName
		/// is kept in the image centre while the robot turns about U (initRotation, then
		/// finalRotation degrees), and the tool offset is the centre of that turn (see
		/// VTLSetJ4J6Fixed). A zero tolerance, speed or accel takes the default. The tool is
		/// returned in toolDefPoint. Mode MobileJ5 is not measured this way and gives 7508.
		/// </summary>
		public int VTLSet(int robotNumber, EDefToolModes defToolMode, CEcCalPlate calPlate, string seqName, double initRotation, double finalRotation,
			double targetTol, int robotSpeed, int robotAccel, CRobotPoint toolDefPoint)
		{
			int errCode = CSet.ERR_SUCCESS;

			m_robotNumber = robotNumber;
			m_defToolMode = defToolMode;
			m_calPlate = calPlate;
			m_initRotation = initRotation;
			m_finalRotation = finalRotation;
			// A zero or negative value takes the default. For example, a targetTol of -1 becomes
			// 1, and a robotSpeed of 0 becomes 5.
			m_targetTol = (targetTol > 0) ? targetTol : ECTLSET_TARGETTOL_DEFAULT;
			m_robotSpeed = (robotSpeed > 0) ? robotSpeed : 5;
			m_robotAccel = (robotAccel > 0) ? robotAccel : 5;

			// The sequence checks come before the mode check, so a bad sequence or a step with no
			// pixel result is reported even in mode MobileJ5.
			m_vseq = m_vision[seqName];
			if (m_vseq == null || m_vseq.Objects.Count == 0)
			{
				return (int)ECCAPTION.cs_INVALIDSEQUENCE;
			}
			// The last step of the sequence finds the marker, as for VArmSet.
			m_vobj = m_vseq[m_vseq.Objects.Count];
			if (!m_vobj.HasPixelXYUResult)
			{
				return 7421;
			}
			if (m_defToolMode == EDefToolModes.MobileJ5)
			{
				return 7508;
			}
			// The pose at the start is kept in m_checkPoint and passed to every later GoToPoint.
			m_checkPoint = new CRobotPoint();
			errCode = m_common.GetRCPoint(m_robotNumber, m_checkPoint);
			if (errCode == CSet.ERR_SUCCESS)
			{
				errCode = m_common.SetSpeedAccel(m_robotNumber, m_robotSpeed, m_robotAccel);
			}
			if (errCode == CSet.ERR_SUCCESS)
			{
				errCode = VTLSetJ4J6Fixed(toolDefPoint);
			}
			return errCode;
		}

		/// <summary>
		/// Requires an earlier VTLSet, because m_vseq, m_vobj, m_calPlate, m_robotNumber and
		/// m_targetTol are only set there. A moveAngle whose sine is near zero gives 2264 without
		/// any motion.
		/// </summary>
		public int GetToolZOffset(CRobotTool rcTool, double moveAngle, ref double toolZ)
		{
			double y = 0;
			double x = 0;
			int errCode = 0;
			CRobotLocal rcTempLocal = null;
			double moveAngle2 = 0;
			CRobotTool rcDefTool = null;
			CRobotPoint z = null;
			@z = null;
			CRobotPoint rcPoint1 = null;
			CRobotPoint rcPoint2 = null;
			CRobotPoint rcTargetPos = null;
			double flg;
			CRobotPoint zz = null;
			@zz = null;
			
			
			
			
			
			errCode = CSet.ERR_SUCCESS;
			
			rcPoint1 = new CRobotPoint();
			
			rcPoint2 = new CRobotPoint();
			
			rcTargetPos = new CRobotPoint();
			
			z = new CRobotPoint();
			
			zz = new CRobotPoint();
			
			rcTempLocal = new CRobotLocal();
			
			rcDefTool = new CRobotTool();

			flg = Math.Sin(moveAngle * Module1.cw);
			
            
			if (Math.Abs(flg) < CEcCommon.EPSILON)
			{
				errCode = 2264;
			}
			else
			{
                // Replaces the pose from VTLSet. It is disposed and cleared at Finish, so a later
                // VTLSet must set it again.
                m_checkPoint = new CRobotPoint();

                errCode = m_common.GetRCPoint(m_robotNumber, m_checkPoint);
                if (errCode != CSet.ERR_SUCCESS)
                {
                    goto Finish;
                }
				errCode = m_imageMove.SetMoveBasePos(m_robotNumber, m_checkPoint);
				if (errCode != CSet.ERR_SUCCESS)
				{
					goto Finish;
				}
				// The local frame is taken at the current pose with rcTool, and every point below
				// is read in that local and tool.
				errCode = m_common.GetRCLocalHere(m_robotNumber, rcTool, rcTempLocal);
				if (errCode != CSet.ERR_SUCCESS)
				{
					goto Finish;
				}
				errCode = m_common.GetRCPoint(m_robotNumber, rcTempLocal, rcTool, zz);
				if (errCode != CSet.ERR_SUCCESS)
				{
					goto Finish;
				}
				errCode = m_imageMove.MoveToImageCenter(m_robotNumber, m_calPlate, m_vseq.Name, m_vobj.Name, rcTempLocal, rcTool, m_imageMoveCheckDist, m_targetTol);
				if (errCode != CSet.ERR_SUCCESS)
				{
					goto Finish;
				}
				errCode = m_common.GetRCPoint(m_robotNumber, rcTempLocal, rcTool, rcPoint1);
				if (errCode != CSet.ERR_SUCCESS)
				{
					goto Finish;
				}
				// rcPoint1 and rcPoint2 hold the same centred pose. rcPoint1 stays as the
				// reference for the final shift, while rcPoint2 is the base for the trial tilts.
				errCode = m_common.GetRCPoint(m_robotNumber, rcTempLocal, rcTool, rcPoint2);
				if (errCode != CSet.ERR_SUCCESS)
				{
					goto Finish;
				}
				bool succeed = false;
				var  tempMoveAngle = moveAngle;
				// Each try tilts from the unchanged rcPoint2, not from the last failed pose. If
				// the marker is not found, the angle is halved. For moveAngle 10 the tries are 10,
				// 5, 2.5, 1.25 and 0.625, then 0.3125 ends the loop.
				do
				{

					rcDefTool.DefPoint.V = -tempMoveAngle;
					errCode = m_common.RCToolForwardTranslate(m_robotNumber, rcDefTool, rcPoint2, rcTargetPos);
					if (errCode != CSet.ERR_SUCCESS)
					{
						goto Finish;
					}
					errCode = m_common.GoToPoint(m_robotNumber, rcTargetPos, m_checkPoint, rcTempLocal, rcTool, m_motionDelay, false);
					if (errCode != CSet.ERR_SUCCESS)
					{
						goto Finish;
					}
					errCode = m_imageMove.GetMarkerPos(m_calPlate, m_vseq.Name, m_vobj.Name, ref x, ref y);
					if (errCode == CSet.ERR_SUCCESS)
					{
						succeed = true;
						break;
					}
					else
					{
						tempMoveAngle = tempMoveAngle / 2;
					}
				} while (tempMoveAngle > ECTLSET_ZSEARCH_MIN_ANGLE);

				if (!succeed)
				{
					errCode = 7576;
					goto Finish;
				}
				// Recentre at the tilt that worked, before making larger steps.
				errCode = m_imageMove.MoveToImageCenter(m_robotNumber, m_calPlate, m_vseq.Name, m_vobj.Name, rcTempLocal, rcTool, m_imageMoveCheckDist, m_targetTol);
				if (errCode != CSet.ERR_SUCCESS)
				{
					goto Finish;
				}
				// Steps are 80% of the tilt that first kept the marker visible. For example, with
				// moveAngle 10, success at 5 gives steps of 4: the tilt goes 5, then 9, then a
				// last step of 1 to reach 10.
				var dstep = tempMoveAngle*(1-ECTLSET_ZSEARCH_ANGLE_MARGIN);
				while (tempMoveAngle < moveAngle)
				{
					moveAngle2 = moveAngle - tempMoveAngle;
					if (Math.Abs(moveAngle2) > Math.Abs(dstep))
					{
						moveAngle2 = dstep;
					}
					// Each step starts from the pose after the last recentre. The tilt adds up,
					// while the marker is brought back to the centre after every step.
					errCode = m_common.GetRCPoint(m_robotNumber, rcTempLocal, rcTool, rcPoint2);
					if (errCode != CSet.ERR_SUCCESS)
					{
						goto Finish;
					}
					rcDefTool.DefPoint.V = -moveAngle2;
					errCode = m_common.RCToolForwardTranslate(m_robotNumber, rcDefTool, rcPoint2, rcTargetPos);
					if (errCode != CSet.ERR_SUCCESS)
					{
						goto Finish;
					}
					errCode = m_common.GoToPoint(m_robotNumber, rcTargetPos, m_checkPoint, rcTempLocal, rcTool, m_motionDelay, false);
					if (errCode != CSet.ERR_SUCCESS)
					{
						goto Finish;
					}
					tempMoveAngle = tempMoveAngle + moveAngle2;
					errCode = m_imageMove.MoveToImageCenter(m_robotNumber, m_calPlate, m_vseq.Name, m_vobj.Name, rcTempLocal, rcTool, m_imageMoveCheckDist, m_targetTol);
					if (errCode != CSet.ERR_SUCCESS)
					{
						goto Finish;
					}
				}
				
				errCode = m_common.GetRCPoint(m_robotNumber, rcTempLocal, rcTool, z);
				if (errCode != CSet.ERR_SUCCESS)
				{
					goto Finish;
				}
				
				// Converts the XY distance that the centred pose moved from rcPoint1 into Z by
				// dividing by the sine of the total tilt. A shift of 17.4 with a sine of 0.174
				// gives a toolZ of 100.
				y = Math.Sin(tempMoveAngle * Module1.cw);
				double yy = z.X - rcPoint1.X;
				flg = yy * yy;
				yy = z.Y - rcPoint1.Y;
				flg = flg + yy * yy;
				flg = Math.Sqrt(flg);
				toolZ = flg / y;
			}
			
			// Reached on both success and failure. The move base is cleared and m_checkPoint is
			// released either way.
			Finish:;
			m_vision.LogDebugMsg(string.Format(("GetToolZOffset completed, errCode = {0}, toolZ = {1:0.000}"), errCode, toolZ));
			
			m_imageMove.ClearMoveBasePos();

			if (m_checkPoint != null)
			{
				IDisposable disposable = (m_checkPoint) as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
				m_checkPoint = null;
			}

			return errCode;
		}
		
		/// <summary>
		/// Same angle formula as GetMobileCameraAngle, but from two given points and image
		/// positions. Angles are scaled by Module1.cx, and the result is wrapped with
		/// AdjustAngleRange180.
		/// </summary>
		private int CalcCameraAngle(CRobotPoint pt1, CRobotPoint pt2, SEcImagePos imgPos1, SEcImagePos imgPos2, System.Boolean reverseZ, ref double camAngle)
		{
			int errCode = 0;
			errCode = CSet.ERR_SUCCESS;
			
			double delX = pt2.X - pt1.X;
			double delY = pt2.Y - pt1.Y;
			double delXi = imgPos2.X - imgPos1.X;
			double delYi = imgPos2.Y - imgPos1.Y;
			
			double u;
			
			// When reverseZ is false, the robot Y and U signs are flipped, so that the arm and
			// image angles are compared in the same handedness.
			if (!reverseZ)
			{
				delY = -delY;
				u = -pt2.U;
			}
			else
			{
				u = pt2.U;
			}
			double armAngle = Math.Atan2(delY, delX) * Module1.cx;
			double camera = Math.Atan2(delYi, delXi) * Module1.cx;
			double calAngle = u - camera - armAngle - 180;
			
			beldaNor.Utils.AdjustAngleRange180(ref calAngle);
			camAngle = calAngle;
			
			return errCode;
		}
		
		/// <summary>
		/// Calculates camera coordinate system angle by moving in (+X, +Y) by moveDist.
		/// </summary>
		/// <param name="moveDist">Distance in +X, +Y direction in mm to move for calibraion</param>
		/// <param name="camAngle">Calculated camera coordinate system angle</param>
		private int GetMobileCameraAngle(double moveDist, ref double camAngle)
		{
			CRobotPoint startPos = null;
			CRobotPoint targetPos = null;
			int errCode = CSet.ERR_SUCCESS;
			double cameraAngle;
			bool isSameZDir = false;
			double delY;
			bool isSixAxis = false;
			int i;
			double tetaArm, tetaImage, tetaCal;
			double delX;
			SEcImagePos startImPos;
			SEcImagePos endImPos;
			
			startImPos = new SEcImagePos();
			endImPos = new SEcImagePos();
			
			startPos = new CRobotPoint();
			targetPos = new CRobotPoint();

			isSixAxis = m_vision.RCIF.get_RobotIsSixAxis(m_robotNumber);
			// startPos here is the local origin expressed as a robot point. It is used only to
			// compare Z direction with the current pose, and it is overwritten below.
			m_rcTempLocal.ReverseTranslate(new CRobotPoint(), startPos);
			errCode = m_common.GetRCPoint(m_robotNumber, targetPos);

			// On robots that are not six-axis, the result of IsSameZDirection is inverted before
			// use.
			if (isSixAxis)
			{
				isSameZDir = m_common.IsSameZDirection(startPos, targetPos);
			}
			else
			{
				if (!m_common.IsSameZDirection(startPos, targetPos))
				{
					isSameZDir = true;
				}
				else
				{
					isSameZDir = false;
				}
			}

            // From here on a failed move or marker search returns its error code and no angle is
            // calculated.
            errCode = m_common.GetRCPoint(m_robotNumber, m_rcTempLocal, startPos);
			if (errCode != CSet.ERR_SUCCESS)
			{
				return errCode;
			}
			errCode = m_imageMove.GetMarkerPos(m_calPlate, m_vseq.Name, m_vobj.Name, ref startImPos);
			if (errCode != CSet.ERR_SUCCESS)
			{
				return errCode;
			}
			targetPos.Copy(startPos);
			targetPos.X = targetPos.X + moveDist;
			targetPos.Y = targetPos.Y + moveDist ;
			errCode = m_common.GoToPoint(m_robotNumber, targetPos, m_checkPoint, m_rcTempLocal, m_motionDelay);
			if (errCode != CSet.ERR_SUCCESS)
			{
				return errCode;
			}
			errCode = m_imageMove.GetMarkerPos(m_calPlate, m_vseq.Name, m_vobj.Name, ref endImPos);
			// If the marker is lost after the move, the robot goes back to startPos before the
			// error is returned.
			if (errCode != CSet.ERR_SUCCESS)
			{
				m_common.GoToPoint(m_robotNumber, startPos, m_checkPoint, m_rcTempLocal, m_motionDelay);
				return errCode;
			}
			delX = targetPos.X - startPos.X;
			delY = targetPos.Y - startPos.Y;
			double delXi = endImPos.X - startImPos.X;
			double delYi = endImPos.Y - startImPos.Y;
			if (isSameZDir)
			{
				delY = -delY;
				cameraAngle = -startPos.U;
			}
			else
			{
				cameraAngle = startPos.U;
			}
			tetaArm = Math.Atan2(delY, delX) * Module1.cx;
			tetaImage = Math.Atan2(delYi, delXi) * Module1.cx;
			tetaCal = cameraAngle - tetaImage - tetaArm - 180;
			
			beldaNor.Utils.AdjustAngleRange180(ref tetaCal);
			// camAngle is set before the return move, so it holds a value even when that move's
			// error code is returned.
			camAngle = tetaCal;
			
			errCode = m_common.GoToPoint(m_robotNumber, startPos, m_checkPoint, m_rcTempLocal, m_motionDelay);
			i = errCode;
			
			return i;
		}
		
		/// <summary>
		/// Finds the fixed point o, in flange coordinates, that stays put while U turns from point1
		/// to point2, by solving P1 + R(r)o = P2 + R(q)o in XY. Take r = 0 and cos q = 0, sin q =
		/// 1, with o = (10, 0). Then t = (10, -10) and tz = -0.5, which gives ox = 10 and oy = 0.
		/// Equal U values make the divisor zero, so the result is infinite or NaN.
		/// </summary>
		private int VTLSetCalcOffset(CRobotPoint point1, CRobotPoint point2, ref double outOffsetX, ref double outOffsetY)
		{
			int errCode = 0;
			errCode = CSet.ERR_SUCCESS;
			
			double r = point1.U * Module1.cw;
			double q = point2.U * Module1.cw;
			double d = q - r;
			double e = Math.Cos(q) - Math.Cos(r);
			double f = Math.Sin(q) - Math.Sin(r);
			double c = Math.Cos(d);
			double tx = point2.X - point1.X;
			double ty = point2.Y - point1.Y;
			
			double tz = 2 * (c - 1);
			tz = 1 / tz;
			outOffsetX = (tx * e + ty * f) * tz;
			outOffsetY = (-tx * f + ty * e) * tz;
			
			return errCode;
		}
		private int VTLSetJ4J6Fixed(CRobotPoint toolDefPoint)
		{
			double ox = 0, oy = 0, camAngle = 0, r = 0, p = 0;
			int errCode = CSet.ERR_SUCCESS;
			
			string seqName;
			string objName;
			SEcImagePos imageSize;
			SEcImageMoveData tol2 = new SEcImageMoveData();

			CRobotPoint rcStartPos = null;
			CRobotPoint rcTargetPos = null;
			
			m_vision.LogDebugMsg("VTLSetJ4J6Fixed start");

			// The local frame is taken once here, so the start pose and every rotated pose are
			// read in the same XY.
			errCode = m_common.GetRCLocalHere(m_robotNumber, m_rcTempLocal);
			if (errCode != CSet.ERR_SUCCESS)
			{
				goto Finish;
			}

			seqName = m_vseq.Name;
			objName = m_vobj.Name;

			imageSize = m_common.GetImageCenterPos(m_vseq.ImageSize);
			
			// Init fills tol2, and Exec uses it to drive the marker to the image centre within
			// m_targetTol. Each later Init refreshes tol2, and the last one feeds
			// GetImageResFromJacobi.
			errCode = m_imageMove.MoveToImagePosInit(m_robotNumber, m_calPlate, seqName, objName, m_rcTempLocal, null, m_imageMoveCheckDist, ref tol2);
			if (errCode != CSet.ERR_SUCCESS)
			{
				goto Finish;
			}
			errCode = m_imageMove.MoveToImagePosExec(m_robotNumber, tol2, m_calPlate, seqName, objName, m_rcTempLocal, null, m_targetTol, imageSize);
			if (errCode != CSet.ERR_SUCCESS)
			{
				goto Finish;
			}

			rcStartPos = new CRobotPoint();
			errCode = m_common.GetRCPoint(m_robotNumber, m_rcTempLocal, rcStartPos);
			if (errCode != CSet.ERR_SUCCESS)
			{
				goto Finish;
			}

			rcTargetPos = new CRobotPoint();
			rcTargetPos.Copy(rcStartPos);

			// With a zero tool, the final turn is about the flange when initRotation is 0.
			m_rcTempTool.Define(new CRobotPoint());

			// A small first turn gives a rough centre. That centre becomes the temporary tool, so
			// the larger turn below happens about it and the marker stays near the view.
			if (m_initRotation != 0)
			{
				rcTargetPos.U = rcTargetPos.U + m_initRotation;
				errCode = m_common.GoToPoint(m_robotNumber, rcTargetPos, m_checkPoint, m_rcTempLocal, m_motionDelay);
				if (errCode != CSet.ERR_SUCCESS)
				{
					goto Finish;
				}
				errCode = m_imageMove.MoveToImagePosInit(m_robotNumber, m_calPlate, seqName, objName, m_rcTempLocal, null, m_imageMoveCheckDist, ref tol2);
				if (errCode != CSet.ERR_SUCCESS)
				{
					goto Finish;
				}
				errCode = m_imageMove.MoveToImagePosExec(m_robotNumber, tol2, m_calPlate, seqName, objName, m_rcTempLocal, null, m_targetTol, imageSize);
				if (errCode != CSet.ERR_SUCCESS)
				{
					goto Finish;
				}
				errCode = m_common.GetRCPoint(m_robotNumber, m_rcTempLocal, rcTargetPos);
				if (errCode != CSet.ERR_SUCCESS)
				{
					goto Finish;
				}
				errCode = VTLSetCalcOffset(rcStartPos, rcTargetPos, ref ox, ref oy);
				if (errCode != CSet.ERR_SUCCESS)
				{
					goto Finish;
				}
				rcTargetPos.ClearData();
				rcTargetPos.X = ox;
				rcTargetPos.Y = oy;
				m_rcTempTool.Define(rcTargetPos);
				errCode = m_common.GetRCPoint(m_robotNumber, m_rcTempLocal, m_rcTempTool, rcTargetPos);
				if (errCode != CSet.ERR_SUCCESS)
				{
					goto Finish;
				}

			}

			// Adds only the remainder, so the total turn from the start is finalRotation. For
			// example, an init of 5 and a final of 90 add 85 here.
			rcTargetPos.U = rcTargetPos.U + (m_finalRotation - m_initRotation);
			errCode = m_common.GoToPoint(m_robotNumber, rcTargetPos, m_checkPoint, m_rcTempLocal, m_rcTempTool, m_motionDelay);
			if (errCode != CSet.ERR_SUCCESS)
			{
				goto Finish;
			}
			errCode = m_imageMove.MoveToImagePosInit(m_robotNumber, m_calPlate, seqName, objName, m_rcTempLocal, null, m_imageMoveCheckDist, ref tol2);
			if (errCode != CSet.ERR_SUCCESS)
			{
				goto Finish;
			}
			errCode = m_imageMove.MoveToImagePosExec(m_robotNumber, tol2, m_calPlate, seqName, objName, m_rcTempLocal, null, m_targetTol, imageSize);
			if (errCode != CSet.ERR_SUCCESS)
			{
				goto Finish;
			}
			errCode = m_common.GetRCPoint(m_robotNumber, m_rcTempLocal, rcTargetPos);
			// The final offset uses the start pose and the last pose, across the whole turn, not
			// the first small turn.
			errCode = VTLSetCalcOffset(rcStartPos, rcTargetPos, ref ox, ref oy);
			if (errCode == CSet.ERR_SUCCESS)
			{
				toolDefPoint.ClearData();
				toolDefPoint.X = ox;
				toolDefPoint.Y = oy;
			}
			// Only MobileJ4J6 puts the camera angle in U. Other modes leave U at the value
			// ClearData gave it.
			if (m_defToolMode == EDefToolModes.MobileJ4J6)
			{
				errCode = m_imageMove.GetImageResFromJacobi(tol2, ref p, ref r);
				if (errCode != CSet.ERR_SUCCESS)
				{
					goto Finish;
				}
				// The test move in both X and Y is 50 times the sum of the two values read from
				// tol2.
				errCode = GetMobileCameraAngle(50 * (p + r), ref camAngle);
				if (errCode != CSet.ERR_SUCCESS)
				{
					goto Finish;
				}
				toolDefPoint.U =camAngle;
			}

		Finish:;
			m_vision.LogDebugMsg(string.Format(("VTLSetJ4J6Fixed completed, errCode = {0}"), errCode));
			return errCode;
		}

	}
}

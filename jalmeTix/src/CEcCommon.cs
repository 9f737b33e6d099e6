/*
 * Drives robots and computes poses for a vision application. Robot commands go as text through
 * m_vision.RCIF.ExecRobotCmd, and replies come back as space-separated "label value" pairs that
 * are parsed into points. Pure math works on 4x4 homogeneous matrices held as row-major
 * double[16], with the translation in elements 3, 7 and 11. A move goes through GoToPoint: abort
 * check, tool and local reverse translation, then CheckMotionLimits, then a Go command. The limit
 * check reads the static VDefMotionRanges table and the static abort and limit-check flags, which
 * every instance shares. Joint angles, LJM postures and tool offsets are worked out by the
 * controller through Print commands, not computed locally.
 */
using System;
using System.Runtime.InteropServices;

using beldaNor;


namespace jalmeTix
{
	/// <summary>
	/// An instance holds only the CVision reference that supplies RCIF, configuration, logging and
	/// image sizes. The limits, flags and the motion-range table are static and shared across
	/// instances.
	/// </summary>
	public class CEcCommon
	{
		/// <summary>
		/// Bounds and default for a per-robot maximum move distance. CheckMotionLimits reads the
		/// live value from VDefMotionRanges, where a value of 0 or less skips the distance test.
		/// </summary>
		public static double MAXMOVEDIST_MAX = 500.0;
		public static double MAXMOVEDIST_MIN = 0.0;
		public static double MAXMOVEDIST_DEFAULT = 200.0;

		/// <summary>
		/// Bounds and default for the pose-difference angle. CheckMotionLimits skips that test when
		/// the configured MaxPoseDiffAngle is 0 or less.
		/// </summary>
		public static double MAXPOSEDIFF_MAX = 180.0;
		public static double MAXPOSEDIFF_MIN = 0.0;
		public static double MAXPOSEDIFF_DEFAULT = 45.0;

		/// <summary>
		/// Range of LJM modes. A mode of 0 means points are used as given, with no LJM wrapping, in
		/// CheckMotionLimits, GetRCPointWithLjm and GoToPoint.
		/// </summary>
		public static int LJMMODE_MAX = 8;
		public static int LJMMODE_MIN = 0;
		public static int LJMMODE_DEFAULT = 0;

        /// <summary>
        /// MatInv2x2 treats a determinant whose magnitude is below this value as singular and
        /// returns 7400.
        /// </summary>
        public static double EPSILON = 0.000001;

        /// <summary>
        /// Speed bounds and default. SetSpeedAccel sends whatever it is given and does not clamp to
        /// these.
        /// </summary>
        public static int ROBOTSPEED_MAX = 100;
        public static int ROBOTSPEED_MIN = 1;
        public static int ROBOTSPEED_DEFAULT = 5;

        /// <summary>
        /// Acceleration bounds and default. SetSpeedAccel does not clamp to these either.
        /// </summary>
        public static int ROBOTACCEL_MAX = 99;
        public static int ROBOTACCEL_MIN = 1;
        public static int ROBOTACCEL_DEFAULT = 5;

		/// <summary>
		/// One entry per robot, indexed directly by robotNumber in CheckMotionLimits,
		/// GetRCPointWithLjm and GoToPoint. It is static, so all instances see the same limits.
		/// </summary>
		public static SEcVDefMotionRange[] VDefMotionRanges = new SEcVDefMotionRange[17];

		/// <summary>
		/// Set through Aborted and tested by CheckAbort at the start of every GoToPoint. Because it
		/// is static, an abort raised anywhere affects moves on every instance.
		/// </summary>
		static bool m_aborted = false;
		/// <summary>
		/// When false, CheckMotionLimits skips the move-distance and pose-difference tests. The
		/// per-joint angle-change tests against VDefConfig still run.
		/// </summary>
		static bool m_motionLimitCheckEnabled = true;

		CVision m_vision;

		/// <summary>
		/// Native cdecl entry reached only through MatrixRotateDecomp. Its result code is passed
		/// back unchanged.
		/// </summary>
		[DllImport("EcCalib.dll", EntryPoint = "TLMatRotDecomp", CallingConvention = CallingConvention.Cdecl)]
		private static extern int TLMatRotDecomp(double[] inMatrix, double[] outRotAxes, ref double angle);

		public CEcCommon(CVision vision)
		{
			m_vision = vision;
		}

		public static bool Aborted
		{
			get
			{
				return m_aborted;
			}

			set
			{
				m_aborted = value;
			}
		}

		public static bool MotionLimitCheckEnabled
		{
			get
			{
				return m_motionLimitCheckEnabled;
			}

			set
			{
				m_motionLimitCheckEnabled = value;
			}
		}

		/// <summary>
		/// With the flag clear it returns 0 at once. With the flag set it asks the user: answering
		/// No clears the flag and returns 0 so the move proceeds; answering Yes leaves the flag set
		/// and returns 7405. The flag then stays set, so every later GoToPoint asks again until
		/// something clears Aborted.
		/// </summary>
		public static int CheckAbort()
		{
			if (m_aborted)
			{
				System.Windows.Forms.DialogResult resp;
				int rval = 0;

				// ask user to abort or continue after abort has been clicked
				resp = Utils.AskYesNo(CCaptions.GetCaption(1167));
				if (resp == System.Windows.Forms.DialogResult.No)
				{
					m_aborted = false;
				}
				else
				{
					return 7405;
				}

			}

			return 0;
		}

		/// <summary>
		/// Returns 0 if the move from the current point (or currPt, when it is given) to destPt is
		/// within the configured distance and joint-change limits. Otherwise it returns a 74xx or
		/// 75xx code, or the error from a controller query. robotNumber indexes VDefMotionRanges,
		/// so it must be below 17. With noLJM the joint angles are checked for a plain move, as
		/// GoToPoint sends it then.
		/// </summary>
		public int CheckMotionLimits(int robotNumber, CRobotPoint currPt, CRobotPoint destPt, bool noLJM = false)
		{
			double currJ1Agl = 0.0;
			double currJ2Agl = 0.0;
			double currJ4Agl = 0.0;
			double currJ6Agl = 0.0;
			double dDiff;
			double destJ1Agl = 0.0;
			double destJ2Agl = 0.0;
			double destJ4Agl = 0.0;
			double destJ6Agl = 0.0;
			double dDist;
			double destJ4LeftFlipAgl = 0.0;
			double destJ6LeftFlipAgl = 0.0;
			int rval = 0;
            double dUTemp;
			int ljmMode;
			bool sixAxis = false;
		
			CRobotPoint srcCheckPt = null;
			CRobotPoint destCheckPt = null;
			SEcVDefMotionRange srMotionRange = new SEcVDefMotionRange();

			srcCheckPt = new CRobotPoint();
			destCheckPt = new CRobotPoint();

			// Without a caller point, the robot's present world position (no local, no tool)
			// becomes the source. It is used for the distance test and supplies the U, V, W copied
			// into destCheckPt below.
			if(currPt == null)
			{
				rval = GetRCPoint(robotNumber, srcCheckPt);
				if (rval != 0)
				{
					return rval;
				}
			}
			else
			{
				// The caller's object is used directly rather than copied. Nothing below modifies
				// it.
				srcCheckPt = currPt;
			}
			// The robot type selects the branch below: six-axis robots check J1, J4 and J6 against
			// the MaxSixAxis* limits; other robots check J1, J2 and J4 against the MaxScara*
			// limits.
			sixAxis = m_vision.RCIF.get_RobotIsSixAxis(robotNumber);
			srMotionRange = VDefMotionRanges[robotNumber];

			if (m_motionLimitCheckEnabled)
			{
				if (srMotionRange.MaxMoveDistEnabled)
				{
					dDist = srMotionRange.MaxMoveDist;
					// Example: with MaxMoveDist 200 and DistFrom giving 250, the method returns
					// 7590 before any joint-angle query is sent.
					if (dDist > 0 && (destPt.DistFrom(srcCheckPt) > dDist))
					{
						return 7590;
					}
				}
			}
			// The LJM mode chosen here is used for every PAgl query below. noLJM forces plain
			// queries, so the angles match the plain Go that GoToPoint sends in that case.
			if (srMotionRange.LJMModeEnabled && srMotionRange.LJMMode > 0 && !noLJM)
			{
				ljmMode = srMotionRange.LJMMode;
			}
			else
			{
				ljmMode = 0;
			}
			// get curr point j1, j2, j4, and j6 angles
			// if curr point is known, use that, otherwise use Agl cmd
			// GetCurrAgl command always uses the right flip lefty setting
			// which may not be the same as currPt
			if (currPt == null)
			{
				// GetCurrAgl fills six values. Indexes 0, 1, 3 and 5 hold joints 1, 2, 4 and 6,
				// read from the arm as it stands, with no LJM recomputation.
				float[] currAgls = new float[6];

				rval = m_vision.RCIF.GetCurrAgl(robotNumber, currAgls);
				if (rval != 0)
				{
					return rval;
				}
				else
				{
					currJ1Agl = currAgls[0];
					currJ2Agl = currAgls[1];
					currJ4Agl = currAgls[3];
					currJ6Agl = currAgls[5];
				}
			}
			else
			{
				// With a known current point, its angles come from the controller's PAgl,
				// optionally wrapped in LJM(point, Here, mode). Only J6 is fetched for six-axis
				// robots and only J2 for the others, so the unused one stays 0.
				rval = GetRCPointJointAngle(robotNumber, currPt, 1, ljmMode, ref currJ1Agl);
				if (rval != 0)
				{
					return rval;
				}
				rval = GetRCPointJointAngle(robotNumber, currPt, 4, ljmMode, ref currJ4Agl);
				if (rval != 0)
				{
					return rval;
				}
				if (sixAxis)
				{
					rval = GetRCPointJointAngle(robotNumber, currPt, 6, ljmMode, ref currJ6Agl);
					if (rval != 0)
					{
						return rval;
					}
				}
				else
				{
					rval = GetRCPointJointAngle(robotNumber, currPt, 2, ljmMode, ref currJ2Agl);
					if (rval != 0)
					{
						return rval;
					}
				}
			}

			// J1 and J4 of the destination are needed on both branches.
			rval = GetRCPointJointAngle(robotNumber, destPt, 1, ljmMode, ref destJ1Agl);
			if (rval != 0)
			{
				return rval;
			}
			rval = GetRCPointJointAngle(robotNumber, destPt, 4, ljmMode, ref destJ4Agl);
			if (rval != 0)
			{
				return rval;
			}

			// destCheckPt keeps the destination's X, Y, Z and other attributes but takes the
			// source orientation. Its J6 (six-axis) or J4 (other) angle shows the wrist angle if
			// the present orientation were kept; it is compared below with both the current angle
			// and the real destination angle.
			destCheckPt.Copy(destPt);
			destCheckPt.U = srcCheckPt.U;
			destCheckPt.V = srcCheckPt.V;
			destCheckPt.W = srcCheckPt.W;
			if (sixAxis)
			{
				rval = GetRCPointJointAngle(robotNumber, destPt, 6, ljmMode, ref destJ6Agl);
				if (rval != 0)
				{
					return rval;
				}
				rval = GetRCPointJointAngle(robotNumber, destCheckPt, 6, ljmMode, ref destJ6LeftFlipAgl);
				if (rval != 0)
				{
					return rval;
				}
			}
			else
			{
				rval = GetRCPointJointAngle(robotNumber, destPt, 2, ljmMode, ref destJ2Agl);
				if (rval != 0)
				{
					return rval;
				}
				rval = GetRCPointJointAngle(robotNumber, destCheckPt, 4, ljmMode, ref destJ4LeftFlipAgl);
				if (rval != 0)
				{
					return rval;
				}
			}

			if (sixAxis)
			{
                object[] args = new object[] { currJ1Agl, currJ4Agl, currJ6Agl, destJ1Agl, destJ4Agl, destJ6Agl, destJ6LeftFlipAgl };
				m_vision.LogDebugMsg(String.Format("CheckMotionLimits: CurJ1,J4,J6={0:0.000}, {1:0.000}, {2:0.000}, DestJ1,J4,J6,J6#2={3:0.000}, {4:0.000}, {5:0.000}, {6:0.000}",
					args));

				// Example: current J1 10 and destination J1 70 give a difference of 60. With
				// MaxSixAxisJ1AngleChange 45, this returns 7406.
				dDiff = Math.Abs(destJ1Agl - currJ1Agl);
				if (dDiff > m_vision.VDefConfig.MaxSixAxisJ1AngleChange)
				{
					return 7406;
				}
				dDiff = Math.Abs(destJ4Agl - currJ4Agl);
				if (dDiff > m_vision.VDefConfig.MaxSixAxisJ4AngleChange)
				{
					return 7408;
				}
				// The current J6 is compared with the orientation-kept angle, not with destJ6Agl.
				// destJ6Agl is checked only against that same kept angle in the next test.
				dDiff = Math.Abs(destJ6LeftFlipAgl - currJ6Agl);
				if (dDiff > m_vision.VDefConfig.MaxSixAxisJ6AngleChange)
				{
					return 7409;
				}
				dDiff = Math.Abs(destJ6LeftFlipAgl - destJ6Agl);
				if (dDiff > m_vision.VDefConfig.MaxSixAxisJ6AngleChange)
				{
					return 7409;
				}
			}
			else
			{
                object[] args = new object[] { currJ1Agl, currJ2Agl, currJ4Agl, destJ1Agl, destJ2Agl, destJ4Agl, destJ4LeftFlipAgl };
				m_vision.LogDebugMsg(String.Format("CheckMotionLimits: CurJ1,J2,J4={0:0.000}, {1:0.000}, {2:0.000}, DestJ1,J2,J4,J4#2={3:0.000}, {4:0.000}, {5:0.000}, {6:0.000}",
					args));

				// Same sequence for non-six-axis robots, using the MaxScara* limits and J2 in
				// place of J6.
				dDiff = Math.Abs(destJ1Agl - currJ1Agl);
				if (dDiff > m_vision.VDefConfig.MaxScaraJ1AngleChange)
				{
					return 7406;
				}
				dDiff = Math.Abs(destJ2Agl - currJ2Agl);
				if (dDiff > m_vision.VDefConfig.MaxScaraJ2AngleChange)
				{
					return 7407;
				}
				// As on the six-axis branch, the current J4 is compared with the orientation-kept
				// J4. The real destination J4 is compared only with that kept angle.
				dDiff = Math.Abs(destJ4LeftFlipAgl - currJ4Agl);
				if (dDiff > m_vision.VDefConfig.MaxScaraJ4AngleChange)
				{
					return 7408;
				}
				dDiff = Math.Abs(destJ4LeftFlipAgl - destJ4Agl);
				if (dDiff > m_vision.VDefConfig.MaxScaraJ4AngleChange)
				{
					return 7408;
				}
			}

			// Reached only after every joint-change test has passed. It applies only to six-axis
			// robots, only to J1 and J4, and reuses the angles already queried.
			if (m_motionLimitCheckEnabled)
			{
				if (srMotionRange.MaxPoseDiffAngleEnabled)
				{
					dUTemp = srMotionRange.MaxPoseDiffAngle;
					if (dUTemp > 0.0 && sixAxis)
					{
						dDiff = Math.Abs(destJ1Agl - currJ1Agl);
						if (dDiff > dUTemp)
						{
							return 7591;
						}
						dDiff = Math.Abs(destJ4Agl - currJ4Agl);
						if (dDiff > dUTemp)
						{
							return 7591;
						}
					}
				}
			}

		
			// Every non-zero result returned earlier, so this is 0.
			return rval;
		}

		/// <summary>
		/// Sends "Print Agl(n)" with a 3 s timeout and parses the trimmed reply with double.Parse.
		/// On a controller error, jointAngle is left unchanged and the error code is returned.
		/// </summary>
		public int GetAgl(int robotNumber, int jointNumber, ref double jointAngle)
		{
			int rval = 0;
			string cmdstr = null;
			string respstr = null;

			rval = 0;

			cmdstr = String.Format("Print Agl({0})", jointNumber);
			rval = m_vision.RCIF.ExecRobotCmd(robotNumber, cmdstr, ref respstr, false, false, 3000);
			if (rval == 0)
			{
				jointAngle = double.Parse(respstr.Trim());
			}
			return rval;
		}

		/// <summary>
		/// Any reply other than "1" after trimming gives 0. On a controller error, autoLjm is left
		/// unchanged.
		/// </summary>
		public int GetAutoLjm(int robotNumber, ref int autoLjm)
		{
			int rval = 0;
			string respstr = null;

			rval = 0;

			rval = m_vision.RCIF.ExecRobotCmd(robotNumber, "PRINT AUTOLJM", ref respstr, false, false, 2000);
			if (rval != 0)
			{
				return rval;
			}
			else
			{
				if (respstr.Trim() == "1")
				{
					autoLjm = 1;
				}
				else
				{
					autoLjm = 0;
				}
			}

			return rval;
		}

		/// <summary>
		/// The trimmed reply must be an integer, otherwise int.Parse throws. On a controller error,
		/// armNumber is left unchanged.
		/// </summary>
		public int GetCurrentArm(int robotNumber, ref int armNumber)
		{
			int rval = 0;
			string respstr = null;

			rval = 0;

			rval = m_vision.RCIF.ExecRobotCmd(robotNumber, "PRINT ARM", ref respstr, false, false, 2000);
			if (rval != 0)
			{
				return rval;
			}
			else
			{
				armNumber = int.Parse(respstr.Trim());
			}

			return rval;
		}

		/// <summary>
		/// Same pattern as GetCurrentArm, using "PRINT TOOL". A non-integer reply throws from
		/// int.Parse.
		/// </summary>
		public int GetCurrentTool(int robotNumber, ref int toolNumber)
		{
			int rval = 0;
			string respstr = null;

			rval = 0;

			rval = m_vision.RCIF.ExecRobotCmd(robotNumber, "PRINT TOOL", ref respstr, false, false, 2000);
			if (rval != 0)
			{
				return rval;
			}
			else
			{
				toolNumber = int.Parse(respstr.Trim());
			}

			return rval;
		}

		/// <summary>
		/// Returns half the resolution on each axis for the given image size. Example: 640 x 480
		/// gives X 320, Y 240.
		/// </summary>
		public SEcImagePos GetImageCenterPos(EImageSize imageSize)
		{
			int vres = 0, hres = 0;
			SEcImagePos imgPos = new SEcImagePos();

			m_vision.GetImageSizeResolution(imageSize, ref hres, ref vres);
			imgPos.X = 0.5 * (double)hres;
			imgPos.Y = 0.5 * (double)vres;

			return imgPos;
		}

		/// <summary>
		/// Loops over a1's length, so a2 must be at least as long as a1. Empty arrays give 0.
		/// </summary>
		public double GetInnerProduct(double[] a1, double[] a2)
		{
			int i;
			double rval = 0.0;

			for (i = 0; i < a1.Length; i++)
			{
				rval += a1[i] * a2[i];
			}

			return rval;
		}

		/// <summary>
		/// Returns angle, angle + 360 or angle - 360, whichever is nearest to baseAngle, and keeps
		/// angle on ties. Example: angle -170, base 170 gives 190. Only one wrap is tried each way,
		/// so angle 725, base 0 gives 365.
		/// </summary>
		public double GetNearestAngle(double angle, double baseAngle)
		{
			double angle1, angle2;
			double diff;
			double nearestAngle;

			diff = Math.Abs(angle-baseAngle);
			nearestAngle = angle;
			angle1 = angle + 360.0;
			angle2 = Math.Abs(angle1 - baseAngle);
			if (Math.Abs(angle2) < diff)
			{
				nearestAngle = angle1;
			}
			else
			{
				// The -360 candidate is tried only when +360 did not beat the original difference.
				angle1 = angle - 360.0;
				angle2 = Math.Abs(angle1 - baseAngle);
				if (Math.Abs(angle2) < diff)
				{
					nearestAngle = angle1;
				}
				else
				{
					nearestAngle = angle;
				}
			}

			return nearestAngle;
		}

		/// <summary>
		/// Picks whichever of vec0, vec1 or vec2 has the largest absolute dot product with tvec. It
		/// copies that vector, sign included, into axis and returns 0, 1 or 2. Sign is ignored, so
		/// an opposite vector counts as aligned. Example: tvec (1,0,0) with vec1 (-0.9,0.1,0) and
		/// the others perpendicular returns 1 and copies (-0.9,0.1,0). Ties between vec0 and vec1
		/// go to vec1; a tie where vec0 beats vec1 but equals vec2 goes to vec2.
		/// </summary>
		public int GetNearestVector(double[] tvec, double[] vec0, double[] vec1, double[] vec2, double[] axis)
		{
			int val;
			double dot0,dot1,dot2;

			dot0 = Math.Abs(GetInnerProduct(tvec, vec0));
			dot1 = Math.Abs(GetInnerProduct(tvec, vec1));
			dot2 = Math.Abs(GetInnerProduct(tvec, vec2));
			if (dot0 > dot1)
			{
				if (dot0 > dot2)
				{
					val = 0;
					Array.Copy(vec0, axis, vec0.Length);
				}
				else
				{
					val = 2;
					Array.Copy(vec2, axis, vec2.Length);
				}
			}
			else
			{
				if (dot2 > dot1)
				{
					val = 2;
					Array.Copy(vec2, axis, vec2.Length);
				}
				else
				{
					val = 1;
					Array.Copy(vec1, axis, vec1.Length);
				}
			}

			return val;
		}

		/// <summary>
		/// Defines rcLocal at the robot's present world position. When rcTool is given, the
		/// position is first shifted by that tool's offsets on the controller, so the frame sits at
		/// the tool point rather than at the raw position. An error from any controller query
		/// leaves rcLocal undefined by this call.
		/// </summary>
		public int GetRCLocalHere(int robotNumber, CRobotTool rcTool, CRobotLocal rcLocal)
		{
			int rval;
			CRobotPoint rcCurrPos = null;
			CRobotPoint tempPoint = null;
			int currArm = 0;

			rval = 0;
			rcCurrPos = new CRobotPoint();
			tempPoint = new CRobotPoint();

			rval = GetCurrentArm(robotNumber, ref currArm);
			if (rval != 0)
			{
				return rval;
			}

			// point 0 is the world as is
			rval = m_vision.RCIF.GetCurrPos(robotNumber, currArm, 0, 0, rcCurrPos);
			if (rval != 0)
			{ 
				return rval;
			}

			// if currently in another local, adjust
			if (rcTool != null)
			{
				// The tool offsets are applied with +TLX..+TLW on the controller. tempPoint then
				// keeps the posture and local of the read position.
				rval = RCToolForwardTranslate(robotNumber, rcTool, rcCurrPos, tempPoint);
				if (rval != 0)
				{
					return rval;
				}
			}
			else
			{
				tempPoint.Copy(rcCurrPos);
			}

			rcLocal.Define(tempPoint);

			return rval;
		}

		/// <summary>
		/// Convenience form with no tool offset.
		/// </summary>
		public int GetRCLocalHere(int robotNumber, CRobotLocal rcLocal)
		{
			return GetRCLocalHere(robotNumber, null, rcLocal);
		}

		/// <summary>
		/// Reads the current world position, then expresses it in rcLocal (if given) and then in
		/// rcTool (if given). GoToPoint undoes these in the opposite order, tool first and then
		/// local, so the two round-trip.
		/// </summary>
		public int GetRCPoint(int robotNumber, CRobotLocal rcLocal, CRobotTool rcTool, CRobotPoint rcPoint)
		{
			int rval;
			CRobotPoint p2 = new CRobotPoint();
			CRobotPoint p1 = new CRobotPoint();
			int currArm = 0;


			rval = 0;

			rval = GetCurrentArm(robotNumber, ref currArm);
			if (rval != 0)
			{
				return rval;
			}

            // get rc current position with respect to world
            rval = m_vision.RCIF.GetCurrPos(robotNumber, currArm, 0, 0, p1);
			if (rval != 0)
			{
				return rval;
			}

			// if a local frame is given, rc position is relative to local frame
			if (rcLocal != null)
			{
				rcLocal.ForwardTranslate(p1, p2);
			}
			else
			{
				p2.Copy(p1);
			}

			// if a tool frame is given, rc position is relative to tool frame
			if (rcTool != null)
			{
				// p1 receives the local-adjusted point, so the tool translation reads from p1 and
				// writes into p2 without input and output being the same object.
				p1.Copy(p2);
				rval = RCToolForwardTranslate(robotNumber, rcTool, p1, p2);
				if (rval != 0)
				{
					return rval;
				}
			}


			// The caller's rcPoint receives a copy, so the scratch points are never shared with
			// it.
			rcPoint.Copy(p2);

			return rval;
		}

		public int GetRCPoint(int robotNumber, CRobotLocal rcLocal, CRobotPoint rcPoint)
		{
			return GetRCPoint(robotNumber, rcLocal, null, rcPoint);
		}

		public int GetRCPoint(int robotNumber, CRobotPoint rcPoint)
		{
			return GetRCPoint(robotNumber, null, null, rcPoint);
		}

		/// <summary>
		/// Asks the controller which angle joint "joint" would have at the point. With a local, the
		/// point is first reverse-translated into base coordinates and Local set to 0, so the
		/// controller does not apply a local a second time. A positive ljmMode evaluates the
		/// posture LJM chooses for that point relative to Here instead of the point's own posture.
		/// </summary>
		public int GetRCPointJointAngle(int robotNumber, CRobotPoint point, CRobotLocal rcLocal, int joint, 
			int ljmMode, ref double jointAngle)
		{
			CRobotPoint cpoint = null;
			int rval;
			string cmdstr = null;
			string respstr = null;

			rval = 0;
			cpoint = new CRobotPoint();

			if (rcLocal != null)
			{
				rcLocal.ReverseTranslate(point, cpoint);
				cpoint.Local = 0;
			}
			else
			{
				cpoint.Copy(point);
			}

			if (ljmMode > 0)
			{
				cmdstr = String.Format("Print PAgl(LJM({0}, Here, {1}), {2})", cpoint.GetXYString(true, m_vision.RCIF.get_RobotType(robotNumber)), ljmMode, joint);
			}
			else
			{
				cmdstr = String.Format("Print PAgl({0}, {1})", cpoint.GetXYString(true, m_vision.RCIF.get_RobotType(robotNumber)), joint);
			}

			rval = m_vision.RCIF.ExecRobotCmd(robotNumber, cmdstr, ref respstr, false, false, 3000);
			if (rval == 0)
			{
				// A reply that is not a number gives 4007, and TryParse leaves jointAngle at 0.
				// Controller errors are returned as they are.
				if (!Double.TryParse(respstr.Trim(), out jointAngle))
				{
					rval = 4007;
				}
			}

			return rval;
		}

		/// <summary>
		/// Sets X to W of point to the pose the robot takes at the joint angles jAngles (degrees),
		/// as AglToPls gives it in base coordinates; the other attributes of point are kept. A
		/// reply that is not a pose gives 10002.
		/// </summary>
		public int GetRCPointFromAngles(int robotNumber, double[] jAngles, CRobotPoint point)
		{
			int rval;
			int i;
			string cmdstr = null;
			string respstr = null;
			string[] tokens = null;
			System.Text.StringBuilder angles = new System.Text.StringBuilder();

			// Angles are written with the invariant culture and at most six decimals, so the
			// separator is always '.'. Example: 12.5 gives "12.5", 90 gives "90" and 1.23456789
			// gives "1.234568".
			for (i = 0; i < jAngles.Length; i++)
			{
				if (i > 0)
					angles.Append(", ");
				angles.Append(jAngles[i].ToString("0.######", System.Globalization.CultureInfo.InvariantCulture));
			}
			cmdstr = String.Format("Print AglToPls({0})", angles);
			rval = m_vision.RCIF.ExecRobotCmd(robotNumber, cmdstr, ref respstr, false, false, 3000);
			if (rval != 0)
			{
				return rval;
			}
			// Everything from the first '/' on, which holds the posture and local options, is
			// dropped, so only the coordinates are read.
			i = respstr.IndexOf("/");
			if (i >= 0)
			{
				respstr = respstr.Substring(0, i);
			}
			tokens = respstr.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			// Labels and values alternate, as in GetRCPointWithLjm.
			if (tokens.Length < 12)
			{
				return 10002;
			}
			// The values are parsed with the current culture, unlike the invariant formatting used
			// for the command.
			point.X = Double.Parse(tokens[1]);
			point.Y = Double.Parse(tokens[3]);
			point.Z = Double.Parse(tokens[5]);
			point.U = Double.Parse(tokens[7]);
			point.V = Double.Parse(tokens[9]);
			point.W = Double.Parse(tokens[11]);
			return rval;
		}

		/// <summary>
		/// Overload with no LJM mode.
		/// </summary>
		public int GetRCPointJointAngle(int robotNumber, CRobotPoint point, CRobotLocal rcLocal, int joint, ref double jointAngle)
		{
			return GetRCPointJointAngle(robotNumber, point, rcLocal, joint, 0, ref jointAngle);
		}

		/// <summary>
		/// Overload with no local frame.
		/// </summary>
		public int GetRCPointJointAngle(int robotNumber, CRobotPoint point, int joint, int ljmMode, ref double jointAngle)
		{
			return GetRCPointJointAngle(robotNumber, point, null, joint, ljmMode, ref jointAngle);
		}

		/// <summary>
		/// Overload with neither local nor LJM mode.
		/// </summary>
		public int GetRCPointJointAngle(int robotNumber, CRobotPoint point, int joint, ref double jointAngle)
		{
			return GetRCPointJointAngle(robotNumber, point, null, joint, 0, ref jointAngle);
		}

		/// <summary>
		/// Replaces rcPoint's coordinates and posture with the point the controller's LJM picks for
		/// it. The reference is rcRefPoint when given, otherwise Here. When the robot's LJM mode is
		/// disabled or 0, it returns 0 at once and leaves rcPoint, including Defined, untouched.
		/// </summary>
		public int GetRCPointWithLjm(int robotNumber, CRobotPoint rcPoint, CRobotPoint rcRefPoint)
		{
			int rval = 0;
			string cmdstr = null;
			string respstr = null;
			string respstr2 = null;
			string[] tokens = null;
			char[] delim = new char[] { ' ' };
			int i, j, ljmMode;

			SEcVDefMotionRange srMotionRange = new SEcVDefMotionRange();
			srMotionRange = VDefMotionRanges[robotNumber];
			if (srMotionRange.LJMModeEnabled && srMotionRange.LJMMode > 0)
			{
				ljmMode = srMotionRange.LJMMode;
			}
			else
			{
				ljmMode = 0;
			}

			if (ljmMode == 0)
			{
				return rval;
			}

			// if a reference point is given, use LJM(p1, p2, ljmMode)
			if (rcRefPoint == null)
			{
				cmdstr = String.Format("Print LJM({0}, Here, {1})", rcPoint.GetXYString(true, m_vision.RCIF.get_RobotType(robotNumber)), ljmMode);
			}
			else
			{
				cmdstr = String.Format("Print LJM({0}, {1}, {2})", rcPoint.GetXYString(true, m_vision.RCIF.get_RobotType(robotNumber)),
					rcRefPoint.GetXYString(true, m_vision.RCIF.get_RobotType(robotNumber)), ljmMode);

			}

			rval = m_vision.RCIF.ExecRobotCmd(robotNumber, cmdstr, ref respstr, false, false, 3000);
			if (rval != 0)
			{
				return rval;
			}
			else
			{
				int restoreIndex;

				// The reply is split at its first '/': the part before it holds the coordinates,
				// and the part after it holds the posture and local options, which are then
				// separated by the remaining '/'.
				restoreIndex = respstr.IndexOf("/");
				if (restoreIndex >= 0)
				{
					respstr2 = respstr.Substring(restoreIndex + 1);
					respstr = respstr.Substring(0, restoreIndex);
				}
				else
				{
					respstr2 = "";
				}
				tokens = respstr.Split(delim, StringSplitOptions.RemoveEmptyEntries);
				// Fewer than twelve tokens gives 10002 before any field of rcPoint is changed.
				if (tokens.Length < 12)
				{
					return 10002;
				}
				rcPoint.X = Double.Parse(tokens[1]);
				rcPoint.Y = Double.Parse(tokens[3]);
				rcPoint.Z = Double.Parse(tokens[5]);
				rcPoint.U = Double.Parse(tokens[7]);
				rcPoint.V = Double.Parse(tokens[9]);
				rcPoint.W = Double.Parse(tokens[11]);

				// process restoration options
				if (respstr2 != "")
				{
					bool found;
                    char[] delim2 = new char[] { '/'};

					// Options are upper-cased before matching. Example: "l/b/nf/j4f1/j1a(30.5)/3"
					// sets Lefty true, Below true, Flip false, J4Flag 1, J1Angle 30.5 and Local 3.
					respstr2 = respstr2.ToUpper();
					tokens = respstr2.Split(delim2);
					j = tokens.GetLength(0);
					for (i = 0; i < j; i++)
					{
						found = false;
						tokens[i] = tokens[i].Trim();
						// An option starting with a digit is taken as the local number.
						if (char.IsDigit(tokens[i][0]))
						{
							rcPoint.Local = int.Parse(tokens[i]);
							found = true;
						}
						else if (tokens[i] == "L")
						{
							rcPoint.Lefty = true;
							found = true;
						}
						else if (tokens[i] == "R")
						{
							rcPoint.Lefty = false;
							found = true;
						}
						else if (tokens[i] == "B")
						{
							rcPoint.Below = true;
							found = true;
						}
						else if (tokens[i] == "A")
						{
							rcPoint.Below = false;
							found = true;
						}
						else if (tokens[i] == "F")
						{
							rcPoint.Flip = true;
							found = true;
						}
						else if (tokens[i] == "NF")
						{
							rcPoint.Flip = false;
							found = true;
						}
						else if (tokens[i].Length > 3)
						{
							if (tokens[i].Substring(0, 3) == "J1F")
							{
								rcPoint.J1Flag = int.Parse(tokens[i].Substring(3));
								found = true;
							}
							else if (tokens[i].Substring(0, 3) == "J2F")
							{
								rcPoint.J2Flag = int.Parse(tokens[i].Substring(3));
								found = true;
							}
							else if (tokens[i].Substring(0, 3) == "J4F")
							{
							
								rcPoint.J4Flag = int.Parse(tokens[i].Substring(3));
								found = true;
							}
							else if (tokens[i].Substring(0, 3) == "J6F")
							{
								rcPoint.J6Flag = int.Parse(tokens[i].Substring(3));
								found = true;
							}
							else if (tokens[i].Substring(0, 3) == "J1A")
							{
								int left, right;

								// The angle is read between the parentheses when they are present,
								// or from position 3 to the end when they are not. Example:
								// "J1A(30.5)" uses characters 4 to 7, and "J1A30.5" also yields
								// "30.5".
								left = tokens[i].IndexOf("(") + 1;
								right = tokens[i].IndexOf(")");
                                if (left <= 0)
                                {
                                    left = 3;
                                }
                                if (right < 0)
                                {
                                    right = tokens[i].Length;
                                }
                                rcPoint.J1Angle = Single.Parse(tokens[i].Substring(left, right-left));
								found = true;
							}
							else if (tokens[i].Substring(0, 3) == "J4A")
							{

								int left, right;

								left = tokens[i].IndexOf("(") + 1;
								right = tokens[i].IndexOf(")");
                                if (left <= 0)
                                {
                                    left = 3;
                                }
                                if (right < 0)
                                {
                                    right = tokens[i].Length;
                                }
                                rcPoint.J4Angle = Single.Parse(tokens[i].Substring(left, right - left));
								found = true;
							}

						}

						// The first unrecognised option stops parsing with 10002. Fields set by
						// earlier options stay set.
						if (!found)
						{
							rval = 10002;
							break;
						}
					}
				}
		
			}

			// Reached on success and on an option error, but not on the early returns, which leave
			// Defined as it was.
			rcPoint.Defined = true;
			return rval;
		}

		/// <summary>
		/// Reads the base frame from "Print Base". The reply must follow the alternating
		/// label/value layout with at least twelve tokens.
		/// </summary>
		public int GetSpelBase(int robotNumber, CRobotPoint point)
		{
			int rval = 0;
			string cmdstr = null;
			string respstr = null;
			string[] tokens = null;
			char[] delim = new char[] { ' ' };

			rval = m_vision.RCIF.ExecRobotCmd(robotNumber, "Print Base", ref respstr, false, false, 3000);
			if (rval != 0)
			{
				return rval;
			}

			tokens = respstr.Split(delim, StringSplitOptions.RemoveEmptyEntries);
			point.X = Double.Parse(tokens[1]);
			point.Y = Double.Parse(tokens[3]);
			point.Z = Double.Parse(tokens[5]);
			point.U = Double.Parse(tokens[7]);
			point.V = Double.Parse(tokens[9]);
			point.W = Double.Parse(tokens[11]);

			return rval;
		}

		/// <summary>
		/// Local 0 is defined from a cleared point without asking the controller. Otherwise the
		/// local's values come from "Print Local(n)". Returns the result of local.Define.
		/// </summary>
		public int GetSpelLocal(int robotNumber, int localNumber, CRobotLocal local)
		{
			CRobotPoint point = null;
			string[] tokens = null;
			int rval;
			char[] delim = new char[] { ' ' };
			string cmdstr = null;
			string respstr = null;

			rval = 0;
			point = new CRobotPoint();

			if (localNumber == 0)
			{
				point.ClearData();
			}
			else
			{
				cmdstr = String.Format("Print Local({0})", localNumber);
				rval = m_vision.RCIF.ExecRobotCmd(robotNumber, cmdstr, ref respstr, false, false, 3000);
				if (rval != 0)
				{
					return rval;
				}

				tokens = respstr.Split(delim, StringSplitOptions.RemoveEmptyEntries);
				point.X = Double.Parse(tokens[1]);
				point.Y = Double.Parse(tokens[3]);
				point.Z = Double.Parse(tokens[5]);
				point.U = Double.Parse(tokens[7]);
				point.V = Double.Parse(tokens[9]);
				point.W = Double.Parse(tokens[11]);
			}
			rval = local.Define(point);

			return rval;
		}

		/// <summary>
		/// Tool numbers of 0 or below define the tool from a cleared point. Otherwise the values
		/// come from "Print TLSet(n)". The return value is the controller result, not that of
		/// Define.
		/// </summary>
		public int GetSpelTool(int robotNumber, int toolNumber, CRobotTool tool)
		{
			CRobotPoint point = null;
			string[] tokens = null;
			int rval;
			char[] delim = new char[] { ' ' };
			string cmdstr = null;
			string respstr = null;

			rval = 0;
			point = new CRobotPoint();

			if (toolNumber > 0)
			{
				cmdstr = String.Format("Print TLSet({0})", toolNumber);
				rval = m_vision.RCIF.ExecRobotCmd(robotNumber, cmdstr, ref respstr, false, false, 3000);
				if (rval != 0)
				{
					return rval;
				}

				tokens = respstr.Split(delim, StringSplitOptions.RemoveEmptyEntries);
				point.X = Double.Parse(tokens[1]);
				point.Y = Double.Parse(tokens[3]);
				point.Z = Double.Parse(tokens[5]);
				point.U = Double.Parse(tokens[7]);
				point.V = Double.Parse(tokens[9]);
				point.W = Double.Parse(tokens[11]);
			}
			else
			{
				point.ClearData();
			}

			tool.Define(point);

			return rval;
		}

		/// <summary>
		/// Builds the pose matrix and reads the rotation columns: temp holds column 0, axisx column
		/// 1 and axisy column 2. Without useNearAxis, base X, Y and Z are compared with columns 0,
		/// 1 and 2 in turn. With useNearAxis, each base axis is compared with whichever column lies
		/// most nearly along it, sign ignored. Each result is Math.Acos of the dot product scaled
		/// by Module1.cu; anything above 90 has 180 subtracted, so 150 becomes -30. The return
		/// value is always 0.
		/// </summary>
		public int GetTiltAnglesFromCamPose(CRobotPoint calPlatePose, 
			[param: MarshalAs(UnmanagedType.U1)]bool useNearAxis, 
			ref double xAngle, 
			ref double yAngle, 
			ref double zAngle)
		{
			double[] pmat = null;
			double[] xvec = null;
			double[] yvec = null;
			double[] zvec = null;
			double[] axisx = null;
			double[] axisy = null;
			double[] axisz = null;
			double[] temp = null;
			int rval = 0;
			double rowAngle, flankAngle, eyePatchAngle;

			m_vision.LogDebugMsg("GetTiltAnglesFromCamPose start");

			pmat = new double[16];
			xvec = new double[3];
			yvec = new double[3];
			zvec = new double[3];
			temp = new double[3];
			axisx = new double[3];
			axisy = new double[3];
			axisz = new double[3];


			PoseToMatrix(calPlatePose, pmat);
			xvec[0] = 1.0;
			xvec[1] = 0.0;
			xvec[2] = 0.0;
			yvec[0] = 0.0;
			yvec[1] = 1.0;
			yvec[2] = 0.0;
			zvec[0] = 0.0;
			zvec[1] = 0.0;
			zvec[2] = 1.0;
			temp[0] = pmat[0];
			temp[1] = pmat[4];
			temp[2] = pmat[8];
			axisx[0] = pmat[1];
			axisx[1] = pmat[5];
			axisx[2] = pmat[9];
			axisy[0] = pmat[2];
			axisy[1] = pmat[6];
			axisy[2] = pmat[10];
			// axisz begins as zeros and is filled only by GetNearestVector here, each call
			// overwriting it with the chosen column.
			if (useNearAxis)
			{
                GetNearestVector(xvec, temp, axisx, axisy, axisz);
				rowAngle = GetInnerProduct(xvec, axisz);
				xAngle = Math.Acos(rowAngle) * Module1.cu;	// count difference of angle as being less than or equal to 90 degrees
				if (xAngle > 90)
				{
					xAngle -= 180;
				}

                GetNearestVector(yvec, temp, axisx, axisy, axisz);
                flankAngle = GetInnerProduct(yvec, axisz);
                yAngle = Math.Acos(flankAngle) * Module1.cu;	//count difference of angle as being less than or equal to 90 degrees
                if (yAngle > 90)
                {
                    yAngle -= 180;
                }

                GetNearestVector(zvec, temp, axisx, axisy, axisz);
                eyePatchAngle = GetInnerProduct(zvec, axisz);
                zAngle = Math.Acos(eyePatchAngle) * Module1.cu;	//count difference of angle as being less than or equal to 90 degrees
                if (zAngle > 90)
                {
                    zAngle -= 180;
                }
            }
            else
            {
                rowAngle = GetInnerProduct(xvec, temp);
                xAngle = Math.Acos(rowAngle) * Module1.cu;	// count difference of angle as being less than or equal to 90 degrees
                if (xAngle > 90)
                {
                    xAngle -= 180;
                }
                flankAngle = GetInnerProduct(yvec, axisx);
                yAngle = Math.Acos(flankAngle) * Module1.cu;	//count difference of angle as being less than or equal to 90 degrees
                if (yAngle > 90)
                {
                    yAngle -= 180;
                }
                eyePatchAngle = GetInnerProduct(zvec, axisy);
                zAngle = Math.Acos(eyePatchAngle) * Module1.cu;	//count difference of angle as being less than or equal to 90 degrees
                if (zAngle > 90)
                {
                    zAngle -= 180;
                }
            }

			m_vision.LogDebugMsg(String.Format("GetTiltAngleFromCamPose: xAngle = {0:0.000}, yAngle = {1:0.000}, zAngle = {2:0.000}",
				xAngle, yAngle, zAngle));

			return rval;
		}

		/// <summary>
		/// Euclidean length over all elements. Example: (3,4) gives 5, and an empty array gives 0.
		/// </summary>
		public double GetVecSize(double[] vec)
		{
			int i;
			double rval = 0.0;

			for (i = 0; i < vec.Length; i++)
			{
				rval += vec[i] * vec[i];
			}

			return Math.Sqrt(rval);
		}

		/// <summary>
		/// Steps in order: the abort prompt comes first, so a pending abort is answered before any
		/// controller traffic. Then the tool offsets are removed, then the point is moved out of
		/// rcLocal into base coordinates with Local 0. Next the move is checked against checkpoint,
		/// or the live position when checkpoint is null. Finally Go is sent with a 60 s timeout.
		/// The delay runs only after a successful move.
		/// </summary>
		public int GoToPoint(int robotNumber, CRobotPoint point, CRobotPoint checkpoint, CRobotLocal rcLocal, CRobotTool rcTool, 
			int afterMoveDelay, [param: MarshalAs(UnmanagedType.U1)]bool noLJM)
		{
			int rval = 0;
			CRobotPoint localpoint = null;
			CRobotPoint rcpoint = null;
			string cmdstr = null;
			SEcVDefMotionRange srMotionRange = new SEcVDefMotionRange();

			localpoint = new CRobotPoint();
			rcpoint = new CRobotPoint();

			rval = CheckAbort();
			if (rval != 0)
			{
				return rval;
			}

			if (rcTool != null)
			{
				// adjust for tool difference
				rval = RCToolReverseTranslate(robotNumber, rcTool, point, localpoint);
				if (rval != 0)
				{
					return rval;
				}
			}
			else
			{
				localpoint.Copy(point);
			}
			// adjust for local
			if (rcLocal != null)
			{
				rcLocal.ReverseTranslate(localpoint, rcpoint);
				rcpoint.Local = 0;
			}
			else
			{
				rcpoint.Copy(localpoint);
			}

			rval = CheckMotionLimits(robotNumber, checkpoint, rcpoint, noLJM);
			if (rval != 0)
			{
				return rval;
			}

			srMotionRange = VDefMotionRanges[robotNumber];
			// Uses the same LJM decision as CheckMotionLimits with the same noLJM, so the posture
			// commanded is the one whose joint angles were checked.
			if (srMotionRange.LJMModeEnabled && srMotionRange.LJMMode > 0 && !noLJM)
			{
				cmdstr = String.Format("Go LJM({0}, Here, {1})", rcpoint.GetXYString(true, m_vision.RCIF.get_RobotType(robotNumber)), srMotionRange.LJMMode);
			}
			else
			{
				cmdstr = String.Format("Go {0}", rcpoint.GetXYString(true, m_vision.RCIF.get_RobotType(robotNumber)));
			}

			rval = m_vision.RCIF.ExecRobotCmd(robotNumber, cmdstr, false, false, 60000);
			if (rval == 0 && afterMoveDelay > 0)
			{
				Utils.Delay(afterMoveDelay);
			}
			else if (rval != 0)
			{
				using (System.Diagnostics.XmlWriterTraceListener xmptl = new System.Diagnostics.XmlWriterTraceListener("error check"))
				{
				}
			}

			return rval;
		}

		/// <summary>
		/// noLJM defaults to false, so an enabled LJM mode is applied.
		/// </summary>
		public int GoToPoint(int robotNumber, CRobotPoint point, CRobotPoint checkpoint, CRobotLocal rcLocal, CRobotTool rcTool, int afterMoveDelay)
		{
			return GoToPoint(robotNumber, point, checkpoint, rcLocal, rcTool, afterMoveDelay, false);
		}

		/// <summary>
		/// Overload without a tool offset.
		/// </summary>
		public int GoToPoint(int robotNumber, CRobotPoint point, CRobotPoint checkpoint, CRobotLocal rcLocal, int afterMoveDelay)
		{
			return GoToPoint(robotNumber, point, checkpoint, rcLocal, null, afterMoveDelay);
		}

		/// <summary>
		/// Overload without tool or local, so point is sent in base coordinates apart from its own
		/// Local.
		/// </summary>
		public int GoToPoint(int robotNumber, CRobotPoint point, CRobotPoint checkpoint, int afterMoveDelay)
		{
			return GoToPoint(robotNumber, point, checkpoint, null, null, afterMoveDelay);
		}

		/// <summary>
		/// Compares the third columns of the two rotation parts, which are the poses' z axes. It is
		/// true only for a strictly positive dot product, so perpendicular axes give false, while
		/// identical poses give 1 and so true.
		/// </summary>
		public bool IsSameZDirection(CRobotPoint pt1, CRobotPoint pt2)
		{
			double[] pmat1, pmat2;
			double zDotProd;

			pmat1 = null;
			pmat2 = null;

			pmat1 = new double[16]; 
			pmat2 = new double[16];

			PoseToMatrix(pt1, pmat1);
			PoseToMatrix(pt2, pmat2);

			zDotProd = pmat1[2] * pmat2[2] + pmat1[6] * pmat2[6] + pmat1[10] * pmat2[10];
			return (zDotProd > 0);
		}

		/// <summary>
		/// Sends Jump with the point as given, with a 30 s timeout. Unlike GoToPoint, there is no
		/// abort prompt, no tool or local conversion and no motion-limit check.
		/// </summary>
		public int JumpToPoint(int robotNumber, CRobotPoint point, int afterMoveDelay)
		{

			int rval = 0;
			string cmdstr = null;

			cmdstr = String.Format("Jump {0}", point.GetXYString(true, m_vision.RCIF.get_RobotType(robotNumber)));
			rval = m_vision.RCIF.ExecRobotCmd(robotNumber, cmdstr, false, false, 30000); 
			if (rval == 0 && afterMoveDelay > 0)
			{
				Utils.Delay(afterMoveDelay);
			}
			return rval;
		}

		/// <summary>
		/// Inverts a 2x2 matrix with the adjugate over the determinant. Example: [[2,1],[1,1]] has
		/// determinant 1 and gives [[1,-1],[-1,2]]. A near-singular input returns 7400 and leaves
		/// outMatrix unchanged.
		/// </summary>
		public int MatInv2x2(double[,] inMatrix, double[,] outMatrix)
		{
			double detInv;
			int rval = 0;
			double a, b, c, d;

			d = inMatrix[0, 0];
			c = inMatrix[0, 1];
			b = inMatrix[1, 0];
			a = inMatrix[1, 1];

			detInv = d * a - c * b;
			if (Math.Abs(detInv) < EPSILON)
			{
				return 7400;
			}
			else
			{
				detInv = 1 / detInv;
				outMatrix[0, 0] = detInv * a;
				outMatrix[0, 1] = -detInv * c;
				outMatrix[1, 0] = -detInv * b;
				outMatrix[1, 1] = detInv * d;
			}
			return rval;
		}

		/// <summary>
		/// Multiplies the 2x2 matrix by the column vector (x,y). Example: [[1,-1],[-1,2]] applied
		/// to (3,2) gives (1,1), and [[2,1],[1,1]] maps that back to (3,2).
		/// </summary>
		public int MatConv2x2(double[,] inMatrix, double[] inXY, double[] outXY)
		{
			double y, x;
			int rval = 0;
			double a, b, c, d;

			d = inMatrix[0, 0];
			c = inMatrix[0, 1];
			b = inMatrix[1, 0];
			a = inMatrix[1, 1];
			x = inXY[0];
			y = inXY[1];
			outXY[0] = d * x + c * y;
			outXY[1] = b * x + a * y;

			return rval;
		}

		/// <summary>
		/// Copies matrix.Length elements, so matrixCopy must be at least that long.
		/// </summary>
		public int MatrixCopy(double[] matrix, double[] matrixCopy)
		{
			int rval = 0;
			int i;

			for (i = 0; i < matrix.Length; i++)
			{
				matrixCopy[i] = matrix[i];
			}

			return rval;
		}

		/// <summary>
		/// Rotation about the axis (x,y,z) by angle scaled by Module1.ct, using the axis-angle
		/// formula. The result is a pure rotation only for a unit-length axis. The translation is
		/// zero.
		/// </summary>
		public int MatrixGenRot(double[] axes, double angle, double[] matrixOut)
		{
			double a, x, y, z, s;
			int rval = 0;

 			x = axes[0];
			y = axes[1];
			z = axes[2];
			s = angle * Module1.ct;
			a = Math.Cos(s);
			s = Math.Sin(s);

			matrixOut[0] = x * x * (1 - a) + a;
			matrixOut[1] = x * y * (1 - a) - z * s;
			matrixOut[2] = z * x * (1 - a) + y * s;
			matrixOut[3] = 0;

			matrixOut[4] = x * y * (1 - a) + z * s;
			matrixOut[5] = y * y * (1 - a) + a;
			matrixOut[6] = y * z * (1 - a) - x * s;
			matrixOut[7] = 0;

			matrixOut[8] = z * x * (1 - a) - y * s;
			matrixOut[9] = y * z * (1 - a) + x * s;
			matrixOut[10] = z * z * (1 - a) + a;
			matrixOut[11] = 0;

			matrixOut[12] = 0;
			matrixOut[13] = 0;
			matrixOut[14] = 0;
			matrixOut[15] = 1;

			return rval;
		}

		/// <summary>
		/// Rotation about X. Here a holds the sine and c the cosine, so rows 1 and 2 hold (c, -sin)
		/// and (sin, c).
		/// </summary>
		public int MatrixGenRotX(double degrees, double[] matrix)
		{
			double a, c, s;
			int rval = 0;

			s = degrees * Module1.ct;
			c = Math.Cos(s);
			a = Math.Sin(s);

			matrix[0] = 1;
			matrix[1] = 0.0;
			matrix[2] = 0.0;
			matrix[3] = 0.0;

			matrix[4] = 0.0;
			matrix[5] = c;
			matrix[6] = -a;
			matrix[7] = 0.0;

			matrix[8] = 0.0;
			matrix[9] = a;
			matrix[10] = c;
			matrix[11] = 0.0;

			matrix[12] = 0.0;
			matrix[13] = 0.0;
			matrix[14] = 0.0;
			matrix[15] = 1.0;

			return rval;
		}

		/// <summary>
		/// Rotation about Y, with the sine placed at elements 2 and -8 as the right-handed form
		/// requires.
		/// </summary>
		public int MatrixGenRotY(double degrees, double[] matrix)
		{
			double a, c, s;
			int rval = 0;

			s = degrees * Module1.ct;
			c = Math.Cos(s);
			a = Math.Sin(s);

			matrix[0] = c;
			matrix[1] = 0.0;
			matrix[2] = a;
			matrix[3] = 0.0;

			matrix[4] = 0.0;
			matrix[5] = 1;
			matrix[6] = 0.0;
			matrix[7] = 0.0;

			matrix[8] = -a;
			matrix[9] = 0.0;
			matrix[10] = c;
			matrix[11] = 0.0;

			matrix[12] = 0.0;
			matrix[13] = 0.0;
			matrix[14] = 0.0;
			matrix[15] = 1.0;

			return rval;
		}

		/// <summary>
		/// Rotation about Z in the upper-left 2x2 block, with the rest identity.
		/// </summary>
		public int MatrixGenRotZ(double degrees, double[] matrix)
		{
			double a, c, s;
			int rval = 0;

			s = degrees * Module1.ct;
			c = Math.Cos(s);
			a = Math.Sin(s);

			matrix[0] = c;
			matrix[1] = -a;
			matrix[2] = 0.0;
			matrix[3] = 0.0;

			matrix[4] = a;
			matrix[5] = c;
			matrix[6] = 0.0;
			matrix[7] = 0.0;

			matrix[8] = 0.0;
			matrix[9] = 0.0;
			matrix[10] = 1.0;
			matrix[11] = 0.0;

			matrix[12] = 0.0;
			matrix[13] = 0.0;
			matrix[14] = 0.0;
			matrix[15] = 1.0;

			return rval;
		}

		/// <summary>
		/// Writes the identity into all sixteen elements.
		/// </summary>
		public int MatrixInit(double[] matrix)
		{
			int rval = 0;

			matrix[0] = 1; 
			matrix[1] = 0.0;
			matrix[2] = 0.0;
			matrix[3] = 0.0;
	
			matrix[4] = 0.0;
			matrix[5] = 1;
			matrix[6] = 0.0;
			matrix[7] = 0.0;
	
			matrix[8] = 0.0;
			matrix[9] = 0.0;
			matrix[10] = 1;
			matrix[11] = 0.0;
	
			matrix[12] = 0.0;
			matrix[13] = 0.0;
			matrix[14] = 0.0;
			matrix[15] = 1.0;

			return rval;
		}

		/// <summary>
		/// Inverts a rigid transform: the rotation is transposed and the translation becomes -Rᵀt.
		/// It is correct only when the 3x3 block is orthonormal and the last row is 0 0 0 1.
		/// Example: a pure translation of (5,0,0) gives (-5,0,0).
		/// </summary>
		public int MatrixInverse(double[] matrix, double[] matrixInv)
		{
			int rval = 0;

			matrixInv[0] = matrix[0];
			matrixInv[1] = matrix[4];
			matrixInv[2] = matrix[8];
			matrixInv[3] = -(matrix[0] * matrix[3] + matrix[4] * matrix[7] + matrix[8] * matrix[11]);

			matrixInv[4] = matrix[1];
			matrixInv[5] = matrix[5];
			matrixInv[6] = matrix[9];
			matrixInv[7] = -(matrix[1] * matrix[3] + matrix[5] * matrix[7] + matrix[9] * matrix[11]);

			matrixInv[8] = matrix[2];
			matrixInv[9] = matrix[6];
			matrixInv[10] = matrix[10];
			matrixInv[11] = -(matrix[2] * matrix[3] + matrix[6] * matrix[7] + matrix[10] * matrix[11]);

			matrixInv[12] = 0.0;
			matrixInv[13] = 0.0;
			matrixInv[14] = 0.0;
			matrixInv[15] = 1;

			return rval;
		}

		/// <summary>
		/// Row-major product matrixOut = matrix1 × matrix2. Each output element is the dot product
		/// of row i of matrix1 and column j of matrix2. matrixOut must be a separate array, because
		/// it is written while the inputs are still being read.
		/// </summary>
		public int MatrixMultiply(double[] matrix1, double[] matrix2, double[] matrixOut)
		{
			int rval = 0;
			int i, j, k, l, m;
			double s;

			l = 0;

			for (i = 0; i < 4; i++)
			{
				for (j = 0; j < 4; j++)
				{
					k = i * 4;
					m = j;
	                s = 0;
					for (int index = 0; index < 4; index++)
					{
						s += matrix1[k] * matrix2[m];
						k += 1;
						m += 4;
					}

					matrixOut[l] = s;
					l += 1;
				}
			}

			return rval;
		}

		/// <summary>
		/// Post-multiplies matrix by a rotation acting on columns n0 and n1, mixing those two
		/// columns in all four rows. A flag of 1 gives the Z and X form. A flag of -1 reverses the
		/// sine, which matches the sign layout of the Y rotation. The results equal the products
		/// with MatrixGenRotX, GenRotY and GenRotZ.
		/// </summary>
		public int MatrixRotate(double[] matrix, double angle, int n0, int n1, double flag)
		{
			double s, c, a, t;
			int rval = 0;

			a = angle * Module1.ct;
			c = Math.Cos(a);
			s = flag * Math.Sin(a);
			t = matrix[n0];
			a = matrix[n1];
			matrix[n0] = t * c + a * s;
			matrix[n1] = a * c - t * s;
			t = matrix[n0 + 4];
			a = matrix[n1 + 4];
			matrix[n0 + 4] = t * c + a * s;
			matrix[n1 + 4] = a * c - t * s;
			t = matrix[n0 + 8];
			a = matrix[n1 + 8];
			matrix[n0 + 8] = t * c + a * s;
			matrix[n1 + 8] = a * c - t * s;
			t = matrix[n0 + 12];
			a = matrix[n1 + 12];
			matrix[n0 + 12] = t * c + a * s;
			matrix[n1 + 12] = a * c - t * s;

			return rval;
		}

		/// <summary>
		/// Splits a rotation matrix into its rotation axis (axes) and angle.
		/// </summary>
		public int MatrixRotateDecomp(double[] matrix, double[] axes, ref double angle)
		{
			return TLMatRotDecomp(matrix, axes, ref angle);
		}

		public int MatrixRotateX(double[] matrix, double angle)
		{
			return MatrixRotate(matrix, angle, 1, 2, 1.0);
		}

		public int MatrixRotateY(double[] matrix, double angle)
		{
			return MatrixRotate(matrix, angle, 0, 2, -1.0);
		}

		public int MatrixRotateZ(double[] matrix, double angle)
		{
			return MatrixRotate(matrix, angle, 0, 1, 1.0);
		}

		/// <summary>
		/// Post-multiplies by a translation, adding R·(x,y,z) to the fourth column. Example: the
		/// identity translated by (1,2,3) gets 1, 2 and 3 at elements 3, 7 and 11.
		/// </summary>
		public int MatrixTranslate(double[] matrix, double x, double y, double z)
		{
			int rval = 0;

			matrix[3] += matrix[0] * x + matrix[1] * y + matrix[2] * z;
			matrix[7] += matrix[4] * x + matrix[5] * y + matrix[6] * z;
			matrix[11] += matrix[8] * x + matrix[9] * y + matrix[10] * z;
			matrix[15] += matrix[12] * x + matrix[13] * y + matrix[14] * z;

			return rval;
		}

		/// <summary>
		/// Inverts the PoseToMatrix composition T·Rz(U)·Ry(V)·Rx(W). V comes from element 8, and U
		/// and W come from atan2 of their row and column entries. When V comes out exactly at 90 or
		/// -90, U and W cannot be separated, so W is set to 0 and the combined turn goes into U.
		/// Only X, Y, Z, U, V and W of pose are written.
		/// </summary>
		public int MatrixToPose(double[] matrix, CRobotPoint pose)
		{
			double a;
			int rval = 0;

			pose.X = matrix[3];
			pose.Y = matrix[7];
			pose.Z = matrix[11];
			a = Math.Asin(-matrix[8]) * Module1.cu;
			pose.V = a;
			if (a == 90.0 || a == -90.0)
			{
				pose.U = Math.Atan2(-matrix[1], matrix[5]) * Module1.cu;
				pose.W = 0.0;
			}
			else
			{
				pose.U = Math.Atan2(matrix[4], matrix[0]) * Module1.cu;
				pose.W = Math.Atan2(matrix[9], matrix[10]) * Module1.cu;
			}

			return rval;
		}

		/// <summary>
		/// diffPose = inverse(pose1) × pose2, which is pose2 expressed in pose1's frame, so
		/// PoseMult(pose1, diffPose) gives pose2 back.
		/// </summary>
		public int PoseDiff(CRobotPoint pose1, CRobotPoint pose2, CRobotPoint diffPose)
		{
			int rval = 0;
			double[] pmat1, pmat2, pmat1Inv, diffMat;
			pmat1 = null;
			pmat2 = null;
			pmat1Inv = null;
			diffMat = null;

			pmat1 = new double[16];
			pmat2 = new double[16];
			pmat1Inv = new double[16];
			diffMat = new double[16];

			PoseToMatrix(pose1, pmat1);
			PoseToMatrix(pose2, pmat2);

			MatrixInverse(pmat1, pmat1Inv);
			MatrixMultiply(pmat1Inv, pmat2, diffMat);
			MatrixToPose(diffMat, diffPose);

			return rval;
		}

		/// <summary>
		/// Uses the rigid-transform inverse, so the result holds only for poses built by
		/// PoseToMatrix.
		/// </summary>
		public int PoseInverse(CRobotPoint inPose, CRobotPoint outPose)
		{
			int rval = 0;
			double[] pmat1, pmat1Inv;
			pmat1 = null;
			pmat1Inv = null;

			pmat1 = new double[16];
			pmat1Inv = new double[16];

			PoseToMatrix(inPose, pmat1);
			MatrixInverse(pmat1, pmat1Inv);
			MatrixToPose(pmat1Inv, outPose);

			return rval;
		}

		/// <summary>
		/// outPose = pose1 × pose2, which applies pose2 within pose1's frame.
		/// </summary>
		public int PoseMult(CRobotPoint pose1, CRobotPoint pose2, CRobotPoint outPose)
		{
			int rval = 0;
			double[] pmat1, pmat2, outMat;
			pmat1 = null;
			pmat2 = null;
			outMat = null;

			pmat1 = new double[16];
			pmat2 = new double[16];
			outMat = new double[16];

			PoseToMatrix(pose1, pmat1);
			PoseToMatrix(pose2, pmat2);
			MatrixMultiply(pmat1, pmat2, outMat);
			MatrixToPose(outMat, outPose);

			return rval;
		}

		/// <summary>
		/// Builds a transform whose Z is the value GetArmset returns for (robotNumber, 0, 6) and
		/// whose U is the negated J6 angle of the pose. It then post-multiplies pose by the inverse
		/// of that transform. A failed J6 query returns its code before j5Pose is written.
		/// </summary>
		public int PoseToJ5Pose(int robotNumber, CRobotPoint pose, CRobotLocal rcLocal, CRobotPoint j5Pose)
		{
			CRobotPoint j6Pose = null;
			int rval = 0;
			CRobotPoint j6Inv = null;
			double j6Angle = 0;

			j6Pose = new CRobotPoint();
			j6Inv = new CRobotPoint();

			j6Pose.ClearData();
			j6Pose.Z = m_vision.RCIF.GetArmset(robotNumber, 0, 6);
			rval = GetRCPointJointAngle(robotNumber, pose, rcLocal, 6, ref j6Angle);
			if (rval != 0)
			{
				return rval;
			}
			j6Pose.U = -j6Angle;
			PoseInverse(j6Pose, j6Inv);
			PoseMult(pose, j6Inv, j5Pose);

			return rval;
		}

		/// <summary>
		/// Same as PoseToJ5Pose, then post-multiplied by toolPose, so the tool pose is expressed
		/// from the resulting frame.
		/// </summary>
		public int PoseToJ5CamPose(int robotNumber, CRobotPoint pose, CRobotLocal rcLocal, CRobotPoint toolPose, CRobotPoint j5Pose)
		{
			CRobotPoint j6Pose = null;
			int rval = 0;
			CRobotPoint j6Inv = null;
			CRobotPoint cardPose = null;
			double j6Angle = 0;

			j6Pose = new CRobotPoint();
			j6Inv = new CRobotPoint();
			cardPose = new CRobotPoint();

			j6Pose.ClearData();
			j6Pose.Z = m_vision.RCIF.GetArmset(robotNumber, 0, 6);
			rval = GetRCPointJointAngle(robotNumber, pose, rcLocal, 6, ref j6Angle);
			if (rval != 0)
			{
				return rval;
			}
			j6Pose.U = -j6Angle;
			PoseInverse(j6Pose, j6Inv);
			PoseMult(pose, j6Inv, cardPose);
			PoseMult(cardPose, toolPose, j5Pose);

			return rval;
		}

		/// <summary>
		/// The composition order is translation, then Z by U, Y by V and X by W, and MatrixToPose
		/// relies on this order. The matrix helpers all return 0, so every step runs.
		/// </summary>
		public int PoseToMatrix(CRobotPoint pose, double[] matrix)
		{
			int rval = 0;

			rval = MatrixInit(matrix);
			if (rval == 0)
			{
				rval = MatrixTranslate(matrix, pose.X, pose.Y, pose.Z);
			}
			if (rval == 0)
			{
				rval = MatrixRotateZ(matrix, pose.U);
			}
			if (rval == 0)
			{
				rval = MatrixRotateY(matrix, pose.V);
			}
			if (rval == 0)
			{
				rval = MatrixRotateX(matrix, pose.W);
			}

			return rval;
		}

		/// <summary>
		/// The tool offset is applied on the controller with "point +TLX(..) ... +TLW(..)". Values
		/// are formatted with the invariant culture to three decimals. destPt first copies srcPt,
		/// so posture and local are kept, and on a controller error destPt ends equal to srcPt.
		/// </summary>
		public int RCToolForwardTranslate(int robotNumber, CRobotTool rcTool, CRobotPoint srcPt, CRobotPoint destPt)
		{
			int rval = 0;
			char[] delim = new char[] { ' ' };
			string cmdstr = null;
			string respstr = null;
			string[] tokens = null;
			SolneLinType robotType;

			robotType = m_vision.RCIF.get_RobotType(robotNumber);

			destPt.Copy(srcPt);

			cmdstr = String.Format(System.Globalization.CultureInfo.InvariantCulture, "Print {0} +TLX({1:0.000}) +TLY({2:0.000}) +TLZ({3:0.000}) +TLU({4:0.000}) +TLV({5:0.000}) +TLW({6:0.000}) ",
				srcPt.GetXYString(false, robotType), 
				rcTool.X, rcTool.Y, rcTool.Z, rcTool.U, rcTool.V, rcTool.W);


			rval = m_vision.RCIF.ExecRobotCmd(robotNumber, cmdstr, ref respstr, false, false, 2000);
			if (rval == 0)
			{
				tokens = respstr.Split(delim, StringSplitOptions.RemoveEmptyEntries);
				destPt.X = Double.Parse(tokens[1]);
				destPt.Y = Double.Parse(tokens[3]);
				destPt.Z = Double.Parse(tokens[5]);
				destPt.U = Double.Parse(tokens[7]);
				destPt.V = Double.Parse(tokens[9]);
				destPt.W = Double.Parse(tokens[11]);
			}
			return rval;
		}

		/// <summary>
		/// Applies the negated offsets with the rotations in reverse order (W, V, U) ahead of the
		/// translations, mirroring RCToolForwardTranslate so the two undo each other. As in the
		/// forward case, destPt equals srcPt when the controller fails.
		/// </summary>
		public int RCToolReverseTranslate(int robotNumber, CRobotTool rcTool, CRobotPoint srcPt, CRobotPoint destPt)
		{
			int rval = 0;
			char[] delim = new char[] { ' ' };
			string cmdstr = null;
			string respstr = null;
			string[] tokens = null;
			SolneLinType robotType;

			robotType = m_vision.RCIF.get_RobotType(robotNumber);

			destPt.Copy(srcPt);

			cmdstr = String.Format(System.Globalization.CultureInfo.InvariantCulture, "Print {0} -TLW({1:0.000}) -TLV({2:0.000}) -TLU({3:0.000}) -TLX({4:0.000}) -TLY({5:0.000}) -TLZ({6:0.000}) ",
				srcPt.GetXYString(false, robotType),
				rcTool.W, rcTool.V, rcTool.U, rcTool.X, rcTool.Y, rcTool.Z);

			rval = m_vision.RCIF.ExecRobotCmd(robotNumber, cmdstr, ref respstr, false, false, 2000);
			if (rval == 0)
			{
				tokens = respstr.Split(delim, StringSplitOptions.RemoveEmptyEntries);
				destPt.X = Double.Parse(tokens[1]);
				destPt.Y = Double.Parse(tokens[3]);
				destPt.Z = Double.Parse(tokens[5]);
				destPt.U = Double.Parse(tokens[7]);
				destPt.V = Double.Parse(tokens[9]);
				destPt.W = Double.Parse(tokens[11]);
			}
			return rval;
		}

		/// <summary>
		/// Only 0 and 1 are sent. Any other value returns 0 without any command.
		/// </summary>
		public int SetAutoLjm(int robotNumber, int autoLjm)
		{
			int rval = 0;
			string cmdstr = null;
			string respstr = null;

			rval = 0;

			switch (autoLjm)
			{
				case 0:
				case 1:
					break;
				default:
					return rval;
			}

			cmdstr = String.Format("AUTOLJM {0}", autoLjm);

			rval = m_vision.RCIF.ExecRobotCmd(robotNumber, cmdstr, ref respstr, false, false, 2000);

			return rval;
		}
		/// <summary>
		/// The arm number is sent as given, with no range check.
		/// </summary>
		public int SetCurrentArm(int robotNumber, int armNumber)
		{
			int rval = 0;
			string cmdstr = null;

			rval = 0;

			cmdstr = String.Format("ARM {0}", armNumber);

			rval = m_vision.RCIF.ExecRobotCmd(robotNumber, cmdstr, false, false, 2000);

			return rval;
		}

		/// <summary>
		/// The tool number is sent as given, with no range check.
		/// </summary>
		public int SetCurrentTool(int robotNumber, int toolNumber)
		{
			int rval = 0;
			string cmdstr = null;

			rval = 0;

			cmdstr = String.Format("TOOL {0}", toolNumber);

			rval = m_vision.RCIF.ExecRobotCmd(robotNumber, cmdstr, false, false, 2000);

			return rval;
		}

        /// <summary>
        /// Sends speed and acceleration as one command line, with the same acceleration value for
        /// both ACCEL arguments. Example: (5, 5) sends "SPEED 5; ACCEL 5,5".
        /// </summary>
        public int SetSpeedAccel(int robotNumber, int ptpSpeed, int ptpAccel)
        {
            int rval = 0;
            string cmdstr = null;

            rval = 0;

            cmdstr = String.Format("SPEED {0}; ACCEL {1},{1}", ptpSpeed, ptpAccel);

            rval = m_vision.RCIF.ExecRobotCmd(robotNumber, cmdstr, false, false, 2000);

            return rval;
        }
	}
}

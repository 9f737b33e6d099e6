/*
 * Calibrates a robot's link 2 arm geometry from camera readings of a marker. VArmSet checks its
 * arguments and saves the tool, arm, power, speed and acceleration. It then jogs joints 1 and 2 by
 * a small angle and reads the marker position after each move. Pixel and robot displacements give
 * a length-per-pixel scale, from which the law of cosines gives link2Dist and j2Offset. In Fine
 * mode it writes a trial Armset, flips the hand orientation and refines the result through
 * GetJ2VectorRotation, GetJ2CamTool and GetNewArm. Failures after the arm is switched all jump to
 * one cleanup that restores the saved settings.
 */
using beldaNor;
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace jalmeTix
{
	public partial class CEcArmSet
	{

        #region static const double

        /// <summary>
        /// Limits checked by VArmSet. A rotationAngle or targetTol of 0 selects the DEFAULT value,
        /// and any other value outside MIN..MAX is rejected. These are mutable static fields, so a
        /// change applies to every instance.
        /// </summary>
        public static double ECARMSET_ROTATION_MIN = 0.001d;
        public static double ECARMSET_ROTATION_MAX = 45.0d;
        public static double ECARMSET_ROTATION_DEFAULT = 5.0d;
        /// <summary>
        /// targetTol bounds; the checked value is passed to every MoveToImageCenter call.
        /// </summary>
        public static double ECARMSET_TARGETTOL_MAX = 3.0d;
        public static double ECARMSET_TARGETTOL_MIN = 0.1d;
        public static double ECARMSET_TARGETTOL_DEFAULT = 1.0d;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Each instance builds its own CEcCommon and CEcImageMove helpers on the same vision
        /// object, and VArmSet looks up its target sequence in that object.
        /// </summary>
        public CEcArmSet(CVision vision)
        {
            m_vision = vision;
            m_common = new CEcCommon(vision);
            m_imageMove = new CEcImageMove(vision);
        }
        #endregion

        #region プロパティ【 Aborted 】

        /// <summary>
        /// Wraps the static CEcCommon.Aborted, so a value set through one instance is seen by every
        /// instance and by CEcCommon.CheckAbort. VArmSet clears it at its start, so an abort
        /// requested before the call is discarded. The U1 attributes marshal the bool as one byte.
        /// </summary>
        public bool Aborted
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return CEcCommon.Aborted;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                CEcCommon.Aborted = value;
            }
        }
        #endregion

        #region メソッド【 VArmSet 】

        /// <summary>
        /// Returns ecRC.ERR_NONE or an error code. link2Dist and j2Offset are written only once the
        /// measurement reaches them, so after an early error they may still hold their input values
        /// or only link2Dist.
        /// </summary>
        public int VArmSet(int robotNumber, int armNumber, string seqName, double rotationAngle, double targetTol, EDefArmSetModes armsetMode, int robotSpeed, int robotAccel, EDefShowWarning showWarning, ref double link2Dist, ref double j2Offset)
        {
            int functionReturnValue;
            int rc = ecRC.ERR_NONE;
            string str = null;
            string[] strAry = null;
            char[] cSpace = new char[] { ' ' };
            beldaNor.CRobotLocal targetPos = new beldaNor.CRobotLocal();
            beldaNor.CRobotPoint firstPos = null;
            beldaNor.CRobotPoint checkPos = null;
            beldaNor.CRobotPoint secondPos = null;
            beldaNor.CRobotPoint secondCheckPos = null;
            beldaNor.CRobotPoint thirdCheckPos = null;
            beldaNor.CRobotPoint basePos = null;
            beldaNor.CRobotPoint spelBasePos = null;
            int savedToolNum = 0;
            int savedArmNumber;
            int savedSpeed;
            int savedAccel;
            bool savedPower;
            double firstX = 0.0d;
            double firstY = 0.0d;
            double firstCheckX = 0.0d;
            double firstCheckY = 0.0d;
            double secondCornerCheckX = 0.0d;
            double secondCornerCheckY = 0.0d;
            double secondCheckX = 0.0d;
            double secondCheckY = 0.0d;
            double thirdCheckX = 0.0d;
            double thirdCheckY = 0.0d;
            double tmpArmJ1 = 0.0d;
            double tmpArmJ2 = 0.0d;
            double tmpArmJ3 = 0.0d;
            double tmpArmJ4 = 0.0d;
            double theArmAngle = 0.0d;
            double j2VectorTargetRotation = 0.0d;
            double j2VectorTargetCenter = 0.0d;
            double j2VectorRotationDiff;
            double toolX = 0.0d;
            double toolY = 0.0d;
            double markercheckmin;
            double Cnt2Dist;
            double ArmLength_2;
            double targetDist;
            double targetDiff;
            double jointRotateDiff;
            double baseDist;
            double triangle_a;
            object[] paraAry;
            EDefShowWarning warningMode;
            beldaNor.SolneLinType robotType;
            int firstLJMNum;
            // 変数の初期化
            functionReturnValue = ecRC.ERR_NONE;
            // The -1 start values tell the cleanup that speed and acceleration were never read, so
            // it does not restore them.
            savedArmNumber = 0;
            savedSpeed = -1;
            savedAccel = -1;
            savedPower = false;
            CEcCommon.Aborted = false;
            m_robotNumber = robotNumber;
            robotType = m_vision.RCIF.get_RobotType(m_robotNumber);
            // Motion-limit settings are shared static state kept per robot number. LJM mode is
            // enabled only when the robot type is N.
            CEcCommon.MotionLimitCheckEnabled = true;
            CEcCommon.VDefMotionRanges[robotNumber].MaxMoveDistEnabled = true;
            CEcCommon.VDefMotionRanges[robotNumber].MaxPoseDiffAngleEnabled = false;
            if (robotType == beldaNor.SolneLinType.N)
            {
                firstLJMNum = 1;
            }
            else
            {
                firstLJMNum = 0;
            }
            CEcCommon.VDefMotionRanges[robotNumber].LJMModeEnabled = firstLJMNum != 0;
            // 引数のチェック
            if (rotationAngle != 0.0d)
            {
                // Only nonzero values are range-checked, because 0 means use the default. A
                // negative angle is rejected because it is below the minimum; for example, 60
                // returns 7583.
                if (rotationAngle < ECARMSET_ROTATION_MIN || rotationAngle > ECARMSET_ROTATION_MAX)
                {
                    return (int)EcError.ecErrDialogCheckSetNo7583;
                }
            }
            if (targetTol != 0.0d)
            {
                if (targetTol < ECARMSET_TARGETTOL_MIN || targetTol > ECARMSET_TARGETTOL_MAX)
                {
                    return (int)EcError.ecErrDialogCheckSetNo7581;
                }
            }
            // Speed must be 1–100 and acceleration 1–99, and 0 selects 5 for both. Defaults are
            // applied only after all checks pass.
            if (robotSpeed != 0)
            {
                if (robotSpeed < 1 || robotSpeed > 100)
                {
                    return (int)EcError.ecErrDialogCheckSetNo7429;
                }
            }
            if (robotAccel != 0)
            {
                if (robotAccel < 1 || robotAccel > 99)
                {
                    return (int)EcError.ecErrDialogCheckSetNo7430;
                }
            }
            // デフォルトの設定
            if (rotationAngle == 0.0d)
            {
                rotationAngle = ECARMSET_ROTATION_DEFAULT;
            }
            if (targetTol == 0.0d)
            {
                targetTol = ECARMSET_TARGETTOL_DEFAULT;
            }
            if (robotSpeed == 0)
            {
                robotSpeed = 5;
            }
            if (robotAccel == 0)
            {
                robotAccel = 5;
            }
            // モードによって警告を表示
            if (armsetMode == EDefArmSetModes.Fine)
            {
                // Only Fine mode can ask for confirmation. Always asks every time. DependsOnSpeed
                // asks only above 5, checked after defaults, so the default 5/5 never asks.
                // Answering No returns 7405, and an unknown mode returns 7431.
                warningMode = showWarning;
                if (warningMode == EDefShowWarning.None)
                {
                }
                else if (warningMode == EDefShowWarning.Always)
                {
                    if (beldaNor.Utils.AskYesNo(beldaNor.CCaptions.GetCaption((int)EDefCaption.CaptionNo4451)) == DialogResult.No)
                    {
                        return (int)EcError.ecErrDialogCheckSetNo7405;
                    }
                }
                else if (warningMode == EDefShowWarning.DependsOnSpeed)
                {
                    if (robotSpeed > 5 || robotAccel > 5)
                    {
                        if (beldaNor.Utils.AskYesNo(beldaNor.CCaptions.GetCaption((int)EDefCaption.CaptionNo4451)) == DialogResult.No)
                        {
                            return (int)EcError.ecErrDialogCheckSetNo7405;
                        }
                    }
                }
                else
                {
                    return (int)EcError.ecErrDialogCheckSetNo7431;
                }
            }
            // ターゲットの画像データ
            m_targetSeq = m_vision[seqName];
            // The target object is looked up by the sequence's object count and must have a pixel
            // XYU result. Otherwise 7421 is returned before any robot setting is changed.
            m_targetObj = m_targetSeq[m_targetSeq.Objects.Count];
            if (!m_targetObj.HasPixelXYUResult)
            {
                return 7421;
            }
            // ツールの退避と 0に設定
            functionReturnValue = m_common.GetCurrentTool(m_robotNumber, ref savedToolNum);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                return functionReturnValue;
            }
            functionReturnValue = m_common.SetCurrentTool(m_robotNumber, 0);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                return functionReturnValue;
            }
            // アーム番号の退避と 0に設定
            functionReturnValue = m_common.GetCurrentArm(m_robotNumber, ref savedArmNumber);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                return functionReturnValue;
            }
            functionReturnValue = m_common.SetCurrentArm(m_robotNumber, 0);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }
            // ロボットのパワーをHighに設定する時に変更したパワーを保存しておく
            functionReturnValue = m_vision.RCIF.ExecRobotCmd(m_robotNumber, "PRINT POWER", ref str, false, true, 5000);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }
            // A reply of "0" is remembered as low power, so the cleanup issues POWER LOW again
            // after this method forces POWER HIGH.
            if (str.Trim() == "0")
            {
                savedPower = true;
            }
            else
            {
                savedPower = false;
            }
            // ロボットの速度を保存しておく
            functionReturnValue = m_vision.RCIF.ExecRobotCmd(robotNumber, "PRINT SPEED", ref str, false, true, 5000);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }
            // The reply must be an integer, or int.Parse throws.
            savedSpeed = int.Parse(str.Trim());
            // ロボットの加速度を保存しておく
            functionReturnValue = m_vision.RCIF.ExecRobotCmd(robotNumber, "PRINT ACCEL(ACCELERATION)", ref str, false, true, 5000);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }
            savedAccel = int.Parse(str.Trim());
            // パワーをHighに設定
            functionReturnValue = m_vision.RCIF.ExecRobotCmd(m_robotNumber, "POWER HIGH", false, true, 5000);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }
            // 速度、加速度を設定
            if (robotSpeed > 0 && robotAccel > 0)
            {
                functionReturnValue = m_common.SetSpeedAccel(m_robotNumber, robotSpeed, robotAccel);
                if (functionReturnValue != ecRC.ERR_NONE)
                {
                    goto endsec;
                }
            }

            // 位置の取得
            m_checkPoint = new beldaNor.CRobotPoint();
            // m_checkPoint holds the start position. It is registered as the move base for
            // CEcImageMove and passed to GoToPoint until the cleanup releases it.
            functionReturnValue = m_common.GetRCPoint(m_robotNumber, m_checkPoint);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }

            // 位置の退避
            functionReturnValue = m_imageMove.SetMoveBasePos(m_robotNumber, m_checkPoint);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }

            // Passed together with targetTol to every MoveToImageCenter call.
            markercheckmin = 1.0d;
            // リンク2の長さ、オフセット値を取るArmcheck用
            firstPos = new beldaNor.CRobotPoint();
            basePos = new beldaNor.CRobotPoint();
            checkPos = new beldaNor.CRobotPoint();
            secondPos = new beldaNor.CRobotPoint();
            secondCheckPos = new beldaNor.CRobotPoint();
            thirdCheckPos = new beldaNor.CRobotPoint();
            spelBasePos = new beldaNor.CRobotPoint();
            // 現在の位置にターゲットがなるような位置を求める
            targetPos.Define(new beldaNor.CRobotPoint());
            // str is both the command and the reply buffer. The reply must hold two
            // space-separated invariant-culture numbers: Armset parameter 1 of arm 0 (Cnt2Dist)
            // and parameter 4 (ArmLength_2). These are the slots the later Armset writes link2Dist
            // into and carries ArmLength_2 through. A reply with fewer than two fields makes
            // strAry[1] throw.
            str = "Print Armset(0, 1), Armset(0, 4)";
            functionReturnValue = m_vision.RCIF.ExecRobotCmd(m_robotNumber, str, ref str, false, false, 3000);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }
            strAry = str.Trim().Split(cSpace, StringSplitOptions.RemoveEmptyEntries);
            Cnt2Dist = double.Parse(strAry[0], CultureInfo.InvariantCulture);
            ArmLength_2 = double.Parse(strAry[1], CultureInfo.InvariantCulture);

            // Centring the marker first makes firstPos and firstX/firstY the reference pose and
            // pixel position for every later difference.
            functionReturnValue = m_imageMove.MoveToImageCenter(m_robotNumber, null, m_targetSeq.Name, m_targetObj.Name, targetPos, null, markercheckmin, targetTol);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }
            // 現在の位置を取得
            functionReturnValue = m_vision.RCIF.GetCurrPos(m_robotNumber, 0, 0, 0, firstPos);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }

            // 現在の位置でのマーカー位置を取得
            functionReturnValue = m_imageMove.GetMarkerPos(null, m_targetSeq.Name, m_targetObj.Name, ref firstX, ref firstY);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }

            // 関節1、2を回転した位置でのマーカー位置を取得
            str = string.Format(CultureInfo.InvariantCulture, "Go JA(Agl(1) + {0}, Agl(2) - {0}, Agl(3), Agl(4))", rotationAngle);
            functionReturnValue = m_vision.RCIF.ExecRobotCmd(m_robotNumber, str, false, false, 20000);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }
            m_imageMove.DelayAfterMotion();
            functionReturnValue = m_imageMove.GetMarkerPos(null, m_targetSeq.Name, m_targetObj.Name, ref firstCheckX, ref firstCheckY);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }
            // 回転後の位置を取得
            functionReturnValue = m_vision.RCIF.GetCurrPos(m_robotNumber, 0, 0, 0, checkPos);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }

            // 最初の位置に戻す
            functionReturnValue = m_common.GoToPoint(m_robotNumber, firstPos, m_checkPoint, 500);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }
            // 関節1、2を逆方向に回転した位置でのマーカー位置を取得
            str = string.Format(CultureInfo.InvariantCulture, "Go JA(Agl(1) - {0}, Agl(2) + {0}, Agl(3), Agl(4))", rotationAngle);
            functionReturnValue = m_vision.RCIF.ExecRobotCmd(m_robotNumber, str, false, false, 20000);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }
            functionReturnValue = CEcCommon.CheckAbort();
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }
            m_imageMove.DelayAfterMotion();
            functionReturnValue = m_imageMove.GetMarkerPos(null, m_targetSeq.Name, m_targetObj.Name, ref secondCornerCheckX, ref secondCornerCheckY);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }
            functionReturnValue = m_vision.RCIF.GetCurrPos(m_robotNumber, 0, 0, 0, secondPos);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }
            // 1ピクセルあたりの移動距離
            targetDist = checkPos.DistFrom(secondPos);
            targetDiff = Math.Sqrt(Math.Pow(secondCornerCheckX - firstCheckX, 2) + Math.Pow(secondCornerCheckY - firstCheckY, 2));
            // jointRotateDiff is robot distance per pixel. For example, poses 10 apart with
            // markers 50 px apart give 0.2 per pixel. If the marker does not move, targetDiff is 0
            // and the scale is infinite.
            jointRotateDiff = targetDist / targetDiff;
            // 最初Argle(1)を取得
            functionReturnValue = m_common.GetRCPointJointAngle(robotNumber, firstPos, 1, ref tmpArmJ1);
            if (functionReturnValue == ecRC.ERR_NONE)
            {
                // 最初Argle(2)を取得
                functionReturnValue = m_common.GetRCPointJointAngle(robotNumber, firstPos, 2, ref tmpArmJ2);
            }
            if (functionReturnValue == ecRC.ERR_NONE)
            {
                // 最初Argle(3)を取得
                functionReturnValue = m_common.GetRCPointJointAngle(robotNumber, firstPos, 3, ref tmpArmJ3);
            }
            if (functionReturnValue == ecRC.ERR_NONE)
            {
                // 最初関節4の値を取得
                functionReturnValue = m_common.GetRCPointJointAngle(robotNumber, firstPos, 4, ref tmpArmJ4);
            }
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }
            // 関節2だけ回転した位置へ移動
            paraAry = new object[] { tmpArmJ1, tmpArmJ2 + rotationAngle, tmpArmJ3, tmpArmJ4 };
            str = string.Format(CultureInfo.InvariantCulture, "Go JA({0},{1},{2},{3})", paraAry);
            functionReturnValue = m_vision.RCIF.ExecRobotCmd(m_robotNumber, str, false, false, 20000);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }
            functionReturnValue = CEcCommon.CheckAbort();
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }
            m_imageMove.DelayAfterMotion();
            functionReturnValue = m_imageMove.GetMarkerPos(null, m_targetSeq.Name, m_targetObj.Name, ref secondCheckX, ref secondCheckY);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }
            functionReturnValue = m_vision.RCIF.GetCurrPos(m_robotNumber, 0, 0, 0, secondCheckPos);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }

            // 最初の位置と、関節2だけ回転した位置との距離
            targetDist = secondCheckPos.DistFrom(firstPos);
            // マーカー間距離
            targetDiff = Math.Sqrt(Math.Pow(secondCheckX - firstX, 2) + Math.Pow(secondCheckY - firstY, 2));
            // Cnt2Dist is scaled by marker chord over robot chord. For example, Cnt2Dist 250, a
            // marker chord of 100 px × 0.2 = 20 and a robot chord of 16 give 250 × 20 / 16 =
            // 312.5.
            link2Dist = Cnt2Dist * targetDiff * jointRotateDiff / targetDist;
            // 関節1だけ回転した位置へ移動
            paraAry = new object[] { tmpArmJ1 + rotationAngle, tmpArmJ2, tmpArmJ3, tmpArmJ4 };
            str = string.Format(CultureInfo.InvariantCulture, "Go JA({0},{1},{2},{3})", paraAry);
            functionReturnValue = m_vision.RCIF.ExecRobotCmd(m_robotNumber, str, false, false, 20000);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }
            functionReturnValue = CEcCommon.CheckAbort();
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }
            m_imageMove.DelayAfterMotion();
            functionReturnValue = m_imageMove.GetMarkerPos(null, m_targetSeq.Name, m_targetObj.Name, ref thirdCheckX, ref thirdCheckY);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }
            functionReturnValue = m_vision.RCIF.GetCurrPos(m_robotNumber, 0, 0, 0, thirdCheckPos);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }
            targetDist = thirdCheckPos.DistFrom(firstPos);
            // ベースの位置を取得
            basePos.Copy(thirdCheckPos);
            functionReturnValue = m_common.GetSpelBase(m_robotNumber, spelBasePos);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }
            basePos.X = spelBasePos.X;
            basePos.Y = spelBasePos.Y;
            targetDiff = Math.Sqrt(Math.Pow(thirdCheckX - firstX, 2) + Math.Pow(thirdCheckY - firstY, 2));
            // ベースからの距離
            baseDist = thirdCheckPos.DistFrom(basePos) * targetDiff * jointRotateDiff / targetDist;
            functionReturnValue = m_common.GetAgl(m_robotNumber, 2, ref theArmAngle);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                goto endsec;
            }
            // The law of cosines gives the angle between ArmLength_2 and link2Dist opposite
            // baseDist, in degrees. For example, sides 3, 4 and 5 give acos(0) = 90. The three
            // lengths must form a triangle, or Math.Acos returns NaN.
            triangle_a = Math.Acos((ArmLength_2 * ArmLength_2 + link2Dist * link2Dist - baseDist * baseDist) / 2.0d / ArmLength_2 / link2Dist) * Module1.CrRadian;
            // The offset combines that angle with the current J2 angle by hand orientation. For
            // example, on a righty SCARA J2 = 60 and a = 90 give 180 - 60 - 90 = 30. For other
            // types, J2 is first wrapped above -180 for Lefty and below 180 otherwise.
            if (m_vision.RCIF.RobotType == beldaNor.SolneLinType.Scara)
            {
                if (firstPos.Lefty)
                {
                    j2Offset = -theArmAngle - 180.0d + triangle_a;
                }
                else
                {
                    j2Offset = 180.0d - theArmAngle - triangle_a;
                }
            }
            else if (firstPos.Lefty)
            {
                if (theArmAngle <= -180.0d)
                {
                    theArmAngle = theArmAngle + 360.0d;
                }
                j2Offset = triangle_a - theArmAngle;
            }
            else
            {
                if (theArmAngle >= 180.0d)
                {
                    theArmAngle = theArmAngle - 360.0d;
                }
                j2Offset = -theArmAngle - triangle_a;
            }
            // 最初の位置を保存
            checkPos.Copy(firstPos);
            // ファインモードなら位置を修正しながらアームチェックする
            if (armsetMode == EDefArmSetModes.Fine)
            {
                // 最初の位置でのイメージを合わせる
                functionReturnValue = m_imageMove.MoveToImageCenter(m_robotNumber, null, m_targetSeq.Name, m_targetObj.Name, targetPos, null, markercheckmin, targetTol);
                if (functionReturnValue != ecRC.ERR_NONE)
                {
                    goto endsec;
                }
                // 位置の取得
                functionReturnValue = m_common.GetRCPoint(m_robotNumber, targetPos, checkPos);
                if (functionReturnValue != ecRC.ERR_NONE)
                {
                    goto endsec;
                }

                // マーカー関節からベクトル反対をに対する角度を取得
                functionReturnValue = GetJ2VectorRotation(ref j2VectorTargetRotation);
                if (functionReturnValue != ecRC.ERR_NONE)
                {
                    goto endsec;
                }

                // 関節2のアームチェックを行う
                paraAry = new object[] { armNumber, link2Dist, j2Offset, ArmLength_2 };
                // link2Dist and j2Offset go into the slots Cnt2Dist and the offset were read from,
                // and ArmLength_2 stays in its original slot.
                str = string.Format(CultureInfo.InvariantCulture, "Armset {0},{1},{2},0,{3},0", paraAry);
                functionReturnValue = m_vision.RCIF.ExecRobotCmd(m_robotNumber, str, false, false, 20000);
                if (functionReturnValue != ecRC.ERR_NONE)
                {
                    goto endsec;
                }
                // 設定したアームを有効にする
                functionReturnValue = m_common.SetCurrentArm(m_robotNumber, armNumber);
                if (functionReturnValue != ecRC.ERR_NONE)
                {
                    goto endsec;
                }
                if (firstPos.Lefty)
                {
                    str = "/R";
                }
                else
                {
                    str = "/L";
                }
                str = string.Format("Go Here {0}", str);
                functionReturnValue = m_vision.RCIF.ExecRobotCmd(m_robotNumber, str, false, false, 60000);
                if (functionReturnValue != ecRC.ERR_NONE)
                {
                    goto endsec;
                }
                m_imageMove.DelayAfterMotion();
                // 関節２のアームチェック終了後と同じアームに戻す
                functionReturnValue = m_common.SetCurrentArm(m_robotNumber, 0);
                if (functionReturnValue != ecRC.ERR_NONE)
                {
                    goto endsec;
                }
                // 関節2のアームチェックで修正した位置でのイメージを合わせる
                functionReturnValue = m_imageMove.MoveToImageCenter(m_robotNumber, null, m_targetSeq.Name, m_targetObj.Name, targetPos, null, markercheckmin, targetTol);
                if (functionReturnValue != ecRC.ERR_NONE)
                {
                    goto endsec;
                }
                functionReturnValue = m_common.GetRCPoint(m_robotNumber, targetPos, secondPos);
                if (functionReturnValue != ecRC.ERR_NONE)
                {
                    goto endsec;
                }

                // マーカー関節からベクトル反対をに対する角度を取得
                functionReturnValue = GetJ2VectorRotation(ref j2VectorTargetCenter);
                if (functionReturnValue != ecRC.ERR_NONE)
                {
                    goto endsec;
                }

                // 補正する前の関節2に対するマーカー関節の反対角度位置の角度
                j2VectorRotationDiff = j2VectorTargetCenter - j2VectorTargetRotation;
                // カメラと治具のツールの位置を求める
                GetJ2CamTool(j2VectorRotationDiff, checkPos, secondPos, ref toolX, ref toolY);
                // カメラと治具でアームの長さを探しなおす
                functionReturnValue = GetNewArm(checkPos, Cnt2Dist, toolX, toolY, ref link2Dist, ref j2Offset);
                if (functionReturnValue != ecRC.ERR_NONE)
                {
                    goto endsec;
                }
                // LJMモードが有効な場合
                if (m_vision.RCIF.RobotType == beldaNor.SolneLinType.N && CEcCommon.VDefMotionRanges[m_robotNumber].LJMMode > 0)
                {
                    // 関節2のアームチェックを行う
                    paraAry = new object[] { armNumber, link2Dist, j2Offset, ArmLength_2 };
                    str = string.Format(CultureInfo.InvariantCulture, "Armset {0},{1},{2},0,{3},0", paraAry);
                    functionReturnValue = m_vision.RCIF.ExecRobotCmd(m_robotNumber, str, false, false, 20000);
                    if (functionReturnValue != ecRC.ERR_NONE)
                    {
                        goto endsec;
                    }
                    // 設定したアームを有効にする
                    functionReturnValue = m_common.SetCurrentArm(m_robotNumber, armNumber);
                    if (functionReturnValue != ecRC.ERR_NONE)
                    {
                        goto endsec;
                    }
                    if (firstPos.Lefty)
                    {
                        str = "/L";
                    }
                    else
                    {
                        str = "/R";
                    }
                    str = string.Format("Go Here {0}", str);
                    functionReturnValue = m_vision.RCIF.ExecRobotCmd(m_robotNumber, str, false, false, 60000);
                    if (functionReturnValue != ecRC.ERR_NONE)
                    {
                        goto endsec;
                    }
                    // アームを0に戻す
                    functionReturnValue = m_common.SetCurrentArm(m_robotNumber, 0);
                    if (functionReturnValue != ecRC.ERR_NONE)
                    {
                        goto endsec;
                    }
                }
            }
            // 位置を修正前に戻す
            functionReturnValue = m_common.GoToPoint(m_robotNumber, checkPos, m_checkPoint, targetPos, 500);
        // The cleanup runs on every path after the arm was switched. It releases m_checkPoint,
        // clears the move base, then restores the arm, tool, speed, acceleration and power.
        endsec:
            if (m_checkPoint != null)
            {
                System.IDisposable disposable = m_checkPoint as System.IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
                m_checkPoint = null;
            }
            m_imageMove.ClearMoveBasePos();
            rc = m_common.SetCurrentArm(m_robotNumber, savedArmNumber);
            if (rc == ecRC.ERR_NONE)
            {
                // The tool is restored only if the arm restore succeeded and the saved tool was
                // not 0; tool 0 is already set.
                if (savedToolNum > 0)
                {
                    rc = m_common.SetCurrentTool(m_robotNumber, savedToolNum);
                }
            }
            // Both values must be positive, so the -1 start values skip this step. Errors from
            // this restore and from POWER LOW are not reported.
            if (savedSpeed > 0 & savedAccel > 0)
            {
                m_common.SetSpeedAccel(robotNumber, savedSpeed, savedAccel);
            }
            if (savedPower)
            {
                m_vision.RCIF.ExecRobotCmd(m_robotNumber, "POWER LOW", false, true, 5000);
            }
            // An earlier error takes precedence. The arm or tool restore code is returned only
            // when the main sequence succeeded.
            if (functionReturnValue != ecRC.ERR_NONE)
            {
            }
            else if (rc != ecRC.ERR_NONE)
            {
                functionReturnValue = rc;
            }

            return functionReturnValue;
        }

        #endregion

        #region 【 CEcArmSet.cls 】

        /// <summary>
        /// New arm from the J2 rotation centre (centerX, centerY) found by GetJ2CamTool and the
        /// point checkPos the new arm must reach: link2Dist is their distance, j2Offset the angle
        /// of that link against the standard link 2 (J1 + J2 at the current position), in
        /// degrees within -180 to 180. stdLink2Dist, the standard link length, must be positive.
        /// </summary>
        private int GetNewArm(beldaNor.CRobotPoint checkPos, double stdLink2Dist, double centerX, double centerY, ref double link2Dist, ref double j2Offset)
        {
            int functionReturnValue;
            double j1Angle = 0.0d;
            double j2Angle = 0.0d;
            // The vector from the rotation centre to checkPos. Its length and direction become the
            // new link.
            double dx = checkPos.X - centerX;
            double dy = checkPos.Y - centerY;

            // A non-positive value returns 7509; the check is the only use of stdLink2Dist.
            if (stdLink2Dist <= 0.0d)
            {
                return 7509;
            }
            functionReturnValue = m_common.GetAgl(m_robotNumber, 1, ref j1Angle);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                return functionReturnValue;
            }
            functionReturnValue = m_common.GetAgl(m_robotNumber, 2, ref j2Angle);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                return functionReturnValue;
            }
            link2Dist = Math.Sqrt(dx * dx + dy * dy);
            // For example, centre (0,0) and checkPos (300,400) give link2Dist 500 and atan2
            // 53.13°. With J1 + J2 = 40 from the robot's current pose, the offset is 13.13.
            j2Offset = Math.Atan2(dy, dx) * Module1.CrRadian - (j1Angle + j2Angle);
            beldaNor.Utils.AdjustAngleRange180(ref j2Offset);
            return functionReturnValue;
        }

        /// <summary>
        /// 関節2の回転角度と回転前後の2点からツールの位置を求める
        /// </summary>
        private int GetJ2CamTool(double j2RotDeg, beldaNor.CRobotPoint p1, beldaNor.CRobotPoint p2, ref double toolX, ref double toolY)
        {
            double j2RotRit;
            double Q;
            // Always returns ERR_NONE, and VArmSet does not read the return value.
            int functionReturnValue = ecRC.ERR_NONE;
            j2RotRit = j2RotDeg * Module1.CrDegree;
            // Q = sin θ/(1 − cos θ) = cot(θ/2). The centre is the chord midpoint plus half the
            // perpendicular (p1.Y − p2.Y, p2.X − p1.X) times Q. For example, p1 (10,0), p2 (0,10)
            // and 90° give Q = 1 and centre (0,0). θ must not be a multiple of 360.
            Q = Math.Sin(j2RotRit) / (1 - Math.Cos(j2RotRit));
            toolX = (p1.X
                        + p2.X + (p1.Y - p2.Y) * Q) / 2;
            toolY = ((-1) * (p1.X - p2.X) * Q
                        + p1.Y + p2.Y) / 2;
            return functionReturnValue;
        }

        /// <summary>
        /// 現在の関節1、関節2の角度からアーム関節2のベクトルの角度を求める
        /// </summary>
        private int GetJ2VectorRotation(ref double rotation)
        {
            int functionReturnValue = ecRC.ERR_NONE;
            double beforeAgl;
            double armAgl;
            float[] currAglAry = null;
            double cosValue;
            double sinValue;
            double work;
            double theWork;
            double totalAngle;
            // Six current joint angles are read, but only J1 and J2 are used, converted with
            // CrDegree.
            currAglAry = new float[6];
            functionReturnValue = m_vision.RCIF.GetCurrAgl(m_robotNumber, currAglAry);
            if (functionReturnValue != ecRC.ERR_NONE)
            {
                return functionReturnValue;
            }
            beforeAgl = currAglAry[0] * Module1.CrDegree;
            armAgl = currAglAry[1] * Module1.CrDegree;
            // These are −cos and −sin of J1 + J2, the direction pointing opposite to J1 + J2.
            cosValue = (Math.Cos(armAgl) * -1 * Math.Cos(beforeAgl) + Math.Sin(armAgl) * Math.Sin(beforeAgl));
            sinValue = (Math.Sin(armAgl) * -1 * Math.Cos(beforeAgl) + Math.Cos(armAgl) * -1 * Math.Sin(beforeAgl));
            theWork = Math.Sqrt(cosValue * cosValue + sinValue * sinValue);
            // Acos yields only 0..180 degrees, so the sign is restored below. theWork rescales the
            // vector to unit length first.
            work = Math.Acos(cosValue / theWork);
            rotation = work * Module1.CrRadian;
            beforeAgl = currAglAry[0];
            armAgl = currAglAry[1];
            totalAngle = beforeAgl + armAgl;
            // The result is negated when the direction lies in the lower half-plane, giving
            // −180..180. For example, 30 + 60 = 90 gives acos(0) = 90, which becomes −90. A total
            // of 200 gives 20 unchanged, and −200 gives −20.
            if ((totalAngle > 0 & totalAngle < 180) | totalAngle > 360 | totalAngle < -180)
            {
                rotation = rotation * -1;
            }

            return functionReturnValue;
        }
        #endregion

        #region 変数【 m_targetSeq,m_targetObj,m_vision,m_common,m_imageMove,m_robotNumber 】
        /// <summary>
        /// The target sequence and object are set from seqName on each VArmSet call. m_robotNumber
        /// is also set by VArmSet, and the private helpers use it, so they depend on VArmSet having
        /// run.
        /// </summary>
        CVisionSequence m_targetSeq;
		CVisionObject m_targetObj;
		CVision m_vision;
		CEcCommon m_common;
		CEcImageMove m_imageMove;
		int m_robotNumber;
        /// <summary>
        /// The start position taken in VArmSet; it is released and set to null in the cleanup.
        /// </summary>
        beldaNor.CRobotPoint m_checkPoint;
        #endregion

    }
}

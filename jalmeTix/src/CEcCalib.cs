/*
 * Generates nine robot calibration points for a camera by probing: the robot makes small moves, a
 * calibration mark is detected after each one, and a 2x2 matrix is derived that maps image offsets
 * in pixels to robot X/Y offsets. GenCalibPoints records the robot's current point in
 * m_checkPoint, picks the MobileJ2/J5 path or the path for every other orientation, and releases
 * the point afterwards. Both paths go to calibration point 5, measure with GetCamRobotRelation,
 * lay out a 3x3 image grid with GetCalibRange, recentre the robot, measure again, and fill points
 * 1 to 9. Probe moves go through MoveAndDetect and are expressed in the shared m_rcTempLocal.
 */
using System;
using beldaNor;

namespace jalmeTix
{
  /// <summary>
	/// ロボットカメラ相対位置取得用クラスの定義
	/// </summary>
  public class CEcCalib
  {
    /// <summary>
    /// EPSILON
    /// </summary>
    static double EPSILON = 0.000001;
    /// <summary>
    /// ECCALIB_MOVEDIST_DEFAULT
    /// </summary>
    static double ECCALIB_MOVEDIST_DEFAULT = 1.0;

    /// <summary>
    /// m_cal
    /// </summary>
    private CCalib m_cal;
    /// <summary>
    /// m_checkPoint
    /// </summary>
    private CRobotPoint m_checkPoint;
    /// <summary>
    /// m_common
    /// </summary>
    private CEcCommon m_common;
    /// <summary>
    /// m_isUpwardAndNotSixAxis
    /// </summary>
    private bool m_isUpwardAndNotSixAxis;
    /// <summary>
    /// m_moveDist
    /// </summary>
    private double m_moveDist;
    /// <summary>
    /// m_rcTempLocal
    /// </summary>
    private CRobotLocal m_rcTempLocal;
    /// <summary>
    /// m_rcCalLocal
    /// </summary>
    private CRobotLocal m_rcCalLocal;
    /// <summary>
    /// RCCalTool
    /// </summary>
    private CRobotTool m_rcCalTool;
    /// <summary>
    /// m_targetSeq
    /// </summary>
    private CVisionSequence m_targetSeq;
    /// <summary>
    /// m_targetObj
    /// </summary>
    private CVisionObject m_targetObj;
    /// <summary>
    /// m_vision
    /// </summary>
    private CVision m_vision;

    //==========================================================================
    /// <summary>
    /// コンストラクタです。
    /// </summary>
    /// <param name="cal">CCalib型引数は、キャリブレーション用のデータを格納したオブジェクトを指定します。</param>
    public CEcCalib(CCalib cal)
    {
      m_cal = cal;
      // Stays null outside GenCalibPoints; every GoToPoint call in this class, including the probe
      // moves in MoveAndDetect, passes it.
      m_checkPoint = null;

      // The vision system is taken from the calibration object, so cal must already carry its
      // Vision when constructed.
      m_vision = m_cal.Vision;
      m_common = new CEcCommon(m_vision);
      m_isUpwardAndNotSixAxis = false;
      // Starting probe distance for each run; the generation methods copy it into a local that
      // GetCalibRange may enlarge, and this field itself is never changed.
      m_moveDist = ECCALIB_MOVEDIST_DEFAULT;
      m_rcCalLocal = new CRobotLocal();
      m_rcCalTool = new CRobotTool();
      m_rcTempLocal = new CRobotLocal();

      // Static and shared with other code; both generation methods set it to false when they
      // start, so it stays true only until a run begins.
      CEcCommon.MotionLimitCheckEnabled = true;
    }

    //==========================================================================
    /// <summary>
    /// キャリブレーション処理の中断フラグを立てます。
    /// </summary>
    public void Abort()
    {
      // Only sets the static flag; both generation methods reset Aborted to false at their start,
      // so an Abort issued before that reset has no effect on the run.
      CEcCommon.Aborted = true;
    }

    //==========================================================================
    /// <summary>
    /// 実行関数です。
    /// </summary>
    /// <returns>エラー番号を返します。</returns>
    /// <remarks>
    /// キャリブレーションポイントを生成します。
    /// J2・J5カメラの場合とそれ以外の場合で生成方法を切り替えます。
    /// </remarks>
    public int GenCalibPoints()
    {
      int rt = 0;

      // Resolves the target sequence by TargetSeqNum and takes its object at index Objects.Count;
      // GetCalibRange uses this object to find the search window.
      m_targetSeq = m_vision[m_cal.TargetSeqNum];
      m_targetObj = m_targetSeq[m_targetSeq.Objects.Count];

      // Captures the robot's current point before any motion; a nonzero error from the read
      // returns at once, without moving.
      m_checkPoint = new CRobotPoint();
      rt = m_common.GetRCPoint(m_cal.RobotNumber, m_checkPoint);
      if (rt != 0)
      {
        return rt;
      }

      // MobileJ2 and MobileJ5 take the path with joint-angle compensation; every other
      // orientation, including the fixed cameras and MobileJ4, uses GenCalibPointsJ4J6Fixed.
      switch (m_cal.CameraOrientation)
      {
        case CCalib.ECameraOrientation.MobileJ2:
        case CCalib.ECameraOrientation.MobileJ5:
          rt = GenCalibPointsJ2J5();
          break;
        default:
          rt = GenCalibPointsJ4J6Fixed();
          break;
      }

      // Runs whether generation succeeded or failed: the check point is disposed when its type
      // implements IDisposable and the field is cleared.
      if (m_checkPoint != null)
      {
        IDisposable d = m_checkPoint as IDisposable;
        if (d != null) { d.Dispose(); }
        m_checkPoint = null;
      }
      return rt;
    }

    //==========================================================================
    /// <summary>
    /// Coordinates of the nine calibration points are generated around the current position.
    /// </summary>
    /// <returns>an error number</returns>
    /// <remarks>
    /// 微少移動によってカメライメージとロボット座標の相対関係を求め、
    /// 検索ウィンドウ内の画像上の位置からキャリブレーションポイントを生成します。
    /// </remarks>
    private int GenCalibPointsJ4J6Fixed()
    {
      // Two-measurement scheme: measure the pixel-to-robot matrix at point 5, move once so the
      // mark lands near the centre of the calibration range, measure again there with a possibly
      // larger step, then convert the nine image offsets into robot points in the calibration
      // local. Each step runs only when all earlier steps returned 0, and the first nonzero error
      // is returned.
      double[,] rot = null; double[] imgd = null; double[] ret = null;
      CRobotPoint tmp1 = null; CRobotPoint tmp2 = null; CRobotPoint baseP1 = null;
      CRobotPoint pd = null; SEcImagePos[] r = null; CRobotPoint tmp3 = null;


      int rt = 0;
      rot = new double[2, 2];
      imgd = new double[2];
      ret = new double[2];
      tmp1 = new CRobotPoint();
      tmp2 = new CRobotPoint();
      baseP1 = new CRobotPoint();
      tmp3 = new CRobotPoint();

      // Resets the shared abort flag, turns the global motion-limit check off and sets this
      // robot's motion range options; nothing in this class restores these settings when the
      // method returns.
      CEcCommon.Aborted = false;
      CEcCommon.MotionLimitCheckEnabled = false;
      CEcCommon.VDefMotionRanges[m_cal.RobotNumber].MaxMoveDistEnabled = true;
      CEcCommon.VDefMotionRanges[m_cal.RobotNumber].MaxPoseDiffAngleEnabled = false;
      CEcCommon.VDefMotionRanges[m_cal.RobotNumber].LJMModeEnabled = true;

      // True only for an upward fixed camera on a robot type other than SixAxis or N; it negates
      // image X differences here and in GetCamRobotRelation so both sides of the mapping use the
      // same sign.
      m_isUpwardAndNotSixAxis = m_cal.CameraOrientation == CCalib.ECameraOrientation.FixedUpward &&
        m_vision.RCIF.RobotType != SolneLinType.SixAxis &&
        m_vision.RCIF.RobotType != SolneLinType.N;
      // Ten slots so indices 1 to 9 match calibration point numbers; GetCalibRange never writes
      // index 0.
      r = new SEcImagePos[10];
      // Working probe distance, passed by ref to GetCalibRange so the second measurement can use a
      // larger step.
      double dThreshold = m_moveDist;
      int nArm, nTool;

      // Positions are read with arm 0 and tool 0 for fixed cameras and MobileJ4; other
      // orientations read them with the configured arm and tool.
      switch (m_cal.CameraOrientation)
      {
        case CCalib.ECameraOrientation.FixedDownward:
        case CCalib.ECameraOrientation.FixedUpward:
        case CCalib.ECameraOrientation.MobileJ4:
          nArm = 0;
          nTool = 0;
          break;
        default:
          nArm = m_cal.RobotArm;
          nTool = m_cal.RobotTool;
          break;
      }
      // A RobotLocal of 0 or less means no user local: the calibration local is defined from an
      // empty point instead of being read from the controller.
      if (m_cal.RobotLocal > 0) { rt = m_common.GetSpelLocal(m_cal.RobotNumber, m_cal.RobotLocal, m_rcCalLocal); } else { m_rcCalLocal.Define(new CRobotPoint()); }
      if (rt != 0)
      {
        return rt;
      }
      // The calibration tool is defined from an empty point; the recentring move and every probe
      // in MoveAndDetect pass it to GoToPoint.
      m_rcCalTool.Define(new CRobotPoint());

      // Moves to calibration point 5 in the calibration local; the measurement starts from the
      // position actually reached there.
      rt = m_common.GoToPoint(m_cal.RobotNumber, m_cal[5], m_checkPoint, m_rcCalLocal, m_cal.MotionDelay);
      if (rt == 0)
      {
        // Reads the actual position, then defines the temporary local from it using the
        // calibration local's U, V and W values.
        rt = m_vision.RCIF.GetCurrPos(m_cal.RobotNumber, nArm, nTool, 0, baseP1);
        if (rt == 0)
        {
          tmp1.Copy(baseP1);
          tmp1.U = m_rcCalLocal.U;
          tmp1.V = m_rcCalLocal.V;
          tmp1.W = m_rcCalLocal.W;
          m_rcTempLocal.Define(tmp1);

          // Expresses baseP1 in the temporary local; this point is where the first measurement's
          // probe moves start.
          m_rcTempLocal.ForwardTranslate(baseP1, tmp2);
          double imgPerMM = 0.0;
          SEcImagePos orgPos = new SEcImagePos();
          SEcImagePos r0 = new SEcImagePos();
          // First measurement: orgPos gets the mark's image position at tmp2, rot the
          // pixel-to-robot matrix, and imgPerMM the value GetCamRobotRelation computes as mm per
          // pixel.
          rt = GetCamRobotRelation(tmp2, dThreshold, ref orgPos, rot, ref imgPerMM);
          if (rt == 0)
          {
            // Gets the range centre r0 and nine offsets r relative to it; dThreshold may grow to
            // one eighth of the shorter reduced window side in mm.
            rt = GetCalibRange(imgPerMM, ref dThreshold, ref r0, r);
            if (rt == 0)
            {
              // Pixel offset from the current mark position to the range centre; its X difference
              // is reversed in the upward non-six-axis case to match how rot was built.
              if (m_isUpwardAndNotSixAxis)
              {
                imgd[0] = orgPos.X - r0.X;
              }
              else
              {
                imgd[0] = r0.X - orgPos.X;
              }
              imgd[1] = r0.Y - orgPos.Y;
              m_common.MatConv2x2(rot, imgd, ret);

              // tmp2 is rebuilt from baseP1 with only X and Y replaced by the converted offset, so
              // the move keeps the other coordinates; the move is made once and its resulting
              // image position is not checked.
              m_rcTempLocal.ForwardTranslate(baseP1, tmp2);
              tmp2.X = ret[0];
              tmp2.Y = ret[1];
              rt = m_common.GoToPoint(m_cal.RobotNumber, tmp2, m_checkPoint, m_rcTempLocal, m_rcCalTool, m_cal.MotionDelay);
              if (rt == 0)
              {
                // After the recentring move the temporary local is redefined at the reached
                // position, so the second measurement is centred there.
                rt = m_vision.RCIF.GetCurrPos(m_cal.RobotNumber, nArm, nTool, 0, baseP1);
              }

              if (rt == 0)
              {
                tmp1.Copy(baseP1);
                tmp1.U = m_rcCalLocal.U;
                tmp1.V = m_rcCalLocal.V;
                tmp1.W = m_rcCalLocal.W;
                m_rcTempLocal.Define(tmp1);
                m_rcTempLocal.ForwardTranslate(baseP1, tmp2);
                // Each pi first copies this point, so the local number set here is carried before
                // the translations below replace it.
                tmp2.Local = m_cal.RobotLocal;

                // Second measurement with the possibly enlarged dThreshold; rot and imgPerMM are
                // replaced, and the robot is left at the last probe position.
                rt = GetCamRobotRelation(tmp2, dThreshold, ref orgPos, rot, ref imgPerMM);
                if (rt == 0)
                {
                  // Generate Point along with the ROI.
                  pd = baseP1;
                  // For each grid offset: map it to robot X/Y in the temporary local, convert to
                  // world with ReverseTranslate and then into the calibration local with
                  // ForwardTranslate. pd holds the previous point, starting at baseP1, so checks
                  // run between consecutive points.
                  for (int i = 1; i <= 9; ++i)
                  {
                    // Calculate the robot point of current index.
                    CRobotPoint pi = m_cal[i];
                    pi.Copy(tmp2);
                    if (m_isUpwardAndNotSixAxis)
                    {
                      imgd[0] = -r[i].X;
                    }
                    else
                    {
                      imgd[0] = (r[i].X);
                    }
                    imgd[1] = (r[i].Y);
                    m_common.MatConv2x2(rot, imgd, ret);
                    double adjX = ret[0];
                    double adjY = ret[1];
                    tmp1.Copy(pi);
                    tmp1.X = adjX;
                    tmp1.Y = adjY;
                    m_rcTempLocal.ReverseTranslate(tmp1, tmp3);
                    // Local is cleared before translating into the calibration local and set to
                    // RobotLocal on the result.
                    tmp3.Local = 0;
                    m_rcCalLocal.ForwardTranslate(tmp3, pi);
                    pi.Local = m_cal.RobotLocal;

                    // Check LJM.
                    rt = m_common.GetRCPointWithLjm(m_cal.RobotNumber, pi, pd);
                    if (rt != 0)
                    {
                      break;
                    }

                    m_vision.LogDebugMsg(string.Format("GenCalibPointsJ4J6Fixed: P{0} = {1}", i, pi.GetXYString(true, m_vision.RCIF.RobotType)));
                    // Checks the move from the previous point to this one; the first check is from
                    // baseP1 to point 1.
                    rt = m_common.CheckMotionLimits(m_cal.RobotNumber, pd, pi);
                    if (rt != 0)
                    {
                      break;
                    }
                    pd = pi;
                  }
                  if (rt == 0)
                  {
                    // The last check covers the return move from point 9 back to baseP1.
                    rt = m_common.CheckMotionLimits(m_cal.RobotNumber, pd, baseP1);
                  }
                }
              }
            }
          }
        }
      }
      return rt;
    }

    //--------------------------------------------------------------------------
    /// <summary>
    /// Coordinates of the origin are passed, and the coordinates of nine calibration points
    /// after the rotation are returned.
    /// </summary>
    /// <returns>an error number</returns>
    /// <remarks>
    /// ノミナル計算法はキャリブレーションポイントの生成時間を高速化するために必要としていましたが
    /// 精度を向上するため、J4・Jフリーと同様の微少移動方式に変更しました。
    /// キャリブレーションポイントの生成方式はJ4・Jフリーの場合と同様の手法を用いています。
    /// </remarks>
    private int GenCalibPointsJ2J5()
    {
      // Same two-measurement scheme as GenCalibPointsJ4J6Fixed, but the robot is recentred by the
      // iterative MoveToImagePosition, and each image offset is rotated to cancel the change in
      // the selected joint's angle between the base point and that grid point.
      double[,] rot = null; double[] imgd = null; double[] ret = null;
      CRobotPoint tmp1 = null; CRobotPoint tmp2 = null; CRobotPoint baseP1 = null;
      CRobotPoint prevPt = null; SEcImagePos[] imgPos = null;
      CRobotPoint worldPt = null;


      int rt = 0;
      rot = new double[2, 2];
      imgd = new double[2];
      ret = new double[2];
      tmp1 = new CRobotPoint();
      tmp2 = new CRobotPoint();

      baseP1 = new CRobotPoint();
      worldPt = new CRobotPoint();

      CEcCommon.Aborted = false;
      CEcCommon.MotionLimitCheckEnabled = false;
      CEcCommon.VDefMotionRanges[m_cal.RobotNumber].MaxMoveDistEnabled = true;
      CEcCommon.VDefMotionRanges[m_cal.RobotNumber].MaxPoseDiffAngleEnabled = false;
      CEcCommon.VDefMotionRanges[m_cal.RobotNumber].LJMModeEnabled = true;

      // Joint index 4 for MobileJ2 and 6 otherwise; it selects the joint whose angle
      // GetRCPointJointAngle reports.
      int jointIndex = 6;
      if (m_cal.CameraOrientation == CCalib.ECameraOrientation.MobileJ2)
      {
        jointIndex = 4;
      }
      // Positions use the configured arm with tool 0.
      int nArm = m_cal.RobotArm;
      int nTool = 0;

      if (m_cal.RobotLocal > 0) { rt = m_common.GetSpelLocal(m_cal.RobotNumber, m_cal.RobotLocal, m_rcCalLocal); } else { m_rcCalLocal.Define(new CRobotPoint()); }
      if (rt != 0)
      {
        return rt;
      }

      // Moves to calibration point 5; unlike the other path, this call passes no local.
      rt = m_common.GoToPoint(m_cal.RobotNumber, m_cal[5], m_checkPoint, m_cal.MotionDelay);
      if (rt == 0)
      {
        // The temporary local is taken at the robot's current position, and baseP1 is then read in
        // that local.
        rt = m_common.GetRCLocalHere(m_cal.RobotNumber, m_rcTempLocal);
        if (rt == 0)
        {
          rt = m_common.GetRCPoint(m_cal.RobotNumber, m_rcTempLocal, baseP1);
          if (rt == 0)
          {
            double jAngleAtZero = 0.0;
            // jAngleAtZero receives the joint angle reported for baseP1; the world U of baseP1
            // minus it gives jAngleFrom0, the reference each grid point is compared against.
            rt = m_common.GetRCPointJointAngle(m_cal.RobotNumber, baseP1, m_rcTempLocal, jointIndex, ref jAngleAtZero);
            if (rt == 0)
            {
              m_rcTempLocal.ReverseTranslate(baseP1, tmp1);
              double jAngleFrom0 = tmp1.U - jAngleAtZero;
              double imgPerMM = 0.0;
              double r0 = m_moveDist;
              // tmp2 is cleared and given baseP1's attributes and the calibration local number
              // before the first measurement.
              tmp2.ClearData();
              tmp2.CopyAttribs(baseP1);
              tmp2.Local = m_cal.RobotLocal;
              SEcImagePos orgPos = new SEcImagePos();
              rt = GetCamRobotRelation(tmp2, r0, ref orgPos, rot, ref imgPerMM);
              if (rt == 0)
              {
                imgPos = new SEcImagePos[10];
                SEcImagePos r1 = new SEcImagePos();
                // r0 is passed by ref and may grow; r1 receives the range centre in pixels and
                // imgPos the nine offsets around it.
                rt = GetCalibRange(imgPerMM, ref r0, ref r1, imgPos);
                if (rt == 0)
                {
                  // Moves the robot in correction rounds until the mark is within 0.5 px of the
                  // range centre in both X and Y; after 20 rounds without that, 7577 is returned.
                  rt = MoveToImagePosition(r1, rot);
                  if (rt == 0)
                  {
                    // Now, we could assume we're at the position that can detect all points in imgPos.
                    rt = m_common.GetRCPoint(m_cal.RobotNumber, baseP1);
                    if (rt == 0)
                    {
                      tmp1.Copy(baseP1);
                      m_rcTempLocal.Define(tmp1);

                      tmp2.ClearData();
                      tmp2.CopyAttribs(baseP1);
                      tmp2.Local = m_cal.RobotLocal;
                      // Second measurement at the recentred point with the possibly larger step
                      // r0.
                      rt = GetCamRobotRelation(tmp2, r0, ref orgPos, rot, ref imgPerMM);
                      if (rt == 0)
                      {
                        // Generate Point along with the ROI.
                        prevPt = baseP1;
                        // Each offset is converted twice: first unrotated, to find a candidate
                        // point and its joint angle, then rotated by the angle difference and
                        // converted again to give the final point.
                        for (int i = 1; i <= 9; ++i)
                        {
                          CRobotPoint pi = m_cal[i];
                          pi.Copy(tmp2);

                          imgd[0] = imgPos[i].X;
                          imgd[1] = imgPos[i].Y;
                          m_common.MatConv2x2(rot, imgd, ret);
                          tmp1.Copy(pi);
                          tmp1.X = ret[0];
                          tmp1.Y = ret[1];
                          // Overwrites jAngleAtZero with the angle reported for the candidate
                          // tmp1; the next lines subtract it from the candidate's world U.
                          rt = m_common.GetRCPointJointAngle(m_cal.RobotNumber, tmp1, m_rcTempLocal, jointIndex, ref jAngleAtZero);
                          if (rt != 0)
                          {
                            break;
                          }

                          m_rcTempLocal.ReverseTranslate(tmp1, worldPt);
                          double jAngleFromOrigin = worldPt.U - jAngleAtZero;

                          // Apply rotation compensation.
                          double rotationAngle = (jAngleFrom0 - jAngleFromOrigin) * Module1.cs; // Degree -> Radian
                          double cos = Math.Cos(rotationAngle);
                          double sin = Math.Sin(rotationAngle);
                          // 2D rotation of the offset: with rotationAngle of 0.1047 rad, an offset
                          // of (100, 0) px becomes about (99.45, 10.45) px.
                          imgd[0] = imgPos[i].X * cos - imgPos[i].Y * sin;
                          imgd[1] = imgPos[i].X * sin + imgPos[i].Y * cos;
                          m_common.MatConv2x2(rot, imgd, ret);
                          tmp1.Copy(pi);
                          tmp1.X = ret[0];
                          tmp1.Y = ret[1];
                          // The rotated result goes from the temporary local to world and then
                          // into the calibration local.
                          m_rcTempLocal.ReverseTranslate(tmp1, worldPt);
                          m_rcCalLocal.ForwardTranslate(worldPt, pi);

                          // Check LJM.
                          rt = m_common.GetRCPointWithLjm(m_cal.RobotNumber, pi, prevPt);
                          if (rt != 0)
                          {
                            break;
                          }

                          m_vision.LogDebugMsg(string.Format("GenCalibPointsJ2J5: P{0} = {1}", i, pi.GetXYString(true, m_vision.RCIF.RobotType)));
                          rt = m_common.CheckMotionLimits(m_cal.RobotNumber, prevPt, pi);
                          if (rt != 0)
                          {
                            break;
                          }
                          prevPt = pi;
                        }
                        if (rt == 0)
                        {
                          // Checks the return move from point 9 to baseP1.
                          rt = m_common.CheckMotionLimits(m_cal.RobotNumber, prevPt, baseP1);
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
      return rt;
    }

    /// <summary>
    /// 検索ウィンドウとモデルの大きさからキャリブレーションの範囲を求めます。
    /// </summary>
    /// <param name="mmPerPix">mmPerPix</param>
    /// <param name="centerPos">centerPos</param>
    /// <param name="uvList">uvList</param>
    /// <param name="moveDist">moveDist</param>
    /// <returns>エラー番号を返します。</returns>
    /// <remarks>範囲の中心位置と、中心からの9点の画像上の相対位置を返します。</remarks>
    private int GetCalibRange(double mmPerPix, ref double moveDist, ref SEcImagePos centerPos, SEcImagePos[] uvList)
    {
      // Works in image pixels: trims from the search window the margin the model needs, shrinks
      // the rest by a tenth of the window size on each side, and places a 3x3 grid at 1/6, 1/2 and
      // 5/6 of that area. uvList[1..9] gets offsets relative to centerPos. Returns 7578 with no
      // outputs written when no search window object exists or the window type is not Rectangle,
      // RotatedRectangle or Circle.
      int rt = 0;
      double angleRad;
      int i;

      SEcImagePos[] corner = new SEcImagePos[4];
      CVisionObject o;
      o = m_targetSeq.GetSearchWinObject(m_targetObj);
      if (o == null)
      {
        rt = 7578;
      }
      else
      {
        double windowpos_X = o.SearchWinCenterX;
        double windowpos_Y = o.SearchWinCenterY;
        double searchwinangle = 0;
        // Only a rotated rectangle contributes an angle; other window types count as unrotated.
        switch (o.SearchWinType)
        {
          case EWindowType.RotatedRectangle:
            searchwinangle = o.SearchWinAngle;
            break;
        }
        double opt_SearchMaxX = o.SearchWinWidth;
        double opt_SearchMaxY = o.SearchWinHeight;
        double windowpos_leftdown_Y = 0;
        double windowpos_leftdown_X = 0;
        switch (o.SearchWinType)
        {
          case EWindowType.Rectangle:
          case EWindowType.RotatedRectangle:
            // windowpos_leftdown_Y holds centre X minus half the width and windowpos_leftdown_X
            // holds centre Y minus half the height; later X values use the _Y names and Y values
            // the _X names.
            windowpos_leftdown_Y = o.SearchWinCenterX - 0.5 * o.SearchWinWidth;    //検索ウィンドウのXのCog
            windowpos_leftdown_X = o.SearchWinCenterY - 0.5 * o.SearchWinHeight;   //検索ウィンドウのYのCog
            break;
          case EWindowType.Circle:
            // A circle is replaced by a square of side SearchWinWidth/√2 around the same centre; a
            // width of 200 gives a side of about 141.4 px.
            opt_SearchMaxX = o.SearchWinWidth / Math.Sqrt(2);
            opt_SearchMaxY = opt_SearchMaxX;
            windowpos_leftdown_Y = o.SearchWinCenterX - 0.5 * opt_SearchMaxX;    //検索ウィンドウのXのCog
            windowpos_leftdown_X = o.SearchWinCenterY - 0.5 * opt_SearchMaxY;   //検索ウィンドウのYのCog
            break;
          default:
            rt = 7578;
            break;
        }

        if (rt == 0)
        {
          int modelCenter_X = 0;
          int modelCenter_Y = 0;
          double modelAngle = 0;
          double modelpos_Y = 0;
          double modelpos_X = 0;
          int modelWidth;
          int modelHeight;
          double scale = 0;
          double templateangle = 0;
          // Correlation and geometric objects take size, origin, angle and scale from the model
          // window, with scale read only for geometric ones; blobs use result 1's extents rounded
          // half away from zero; other types use a 10x10 model with origin (5,5).
          switch (o.ObjectType)
          {
            case EObjectTypes.V_CORR:
            case EObjectTypes.V_GEO:
              switch (o.ModelWinType)
              {
                case EWindowType.RotatedRectangle:
                  modelAngle = o.ModelWinAngle;
                  break;
                default:
                  modelAngle = 0;
                  break;
              }
              modelWidth = o.ModelWinWidth;
              modelHeight = o.ModelWinHeight;
              o.VGet(EVisionProps.VP_MODELORGX, ref modelpos_X);
              o.VGet(EVisionProps.VP_MODELORGY, ref modelpos_Y);
              o.VGet(EVisionProps.VP_ANGLE, ref templateangle);
              if (o.ObjectType == EObjectTypes.V_GEO)
              {
                o.VGet(EVisionProps.VP_SCALE, ref scale);
              }
              else
              {
                scale = 1.0;
              }
              break;
            case EObjectTypes.V_BLOB:
              CBlob blob = (CBlob)o;
              double blobSize = blob.get_MaxX(1) - blob.get_MinX(1);
              modelWidth = (int)(blobSize > 0 ? blobSize + 0.5 : blobSize - 0.5);
              blobSize = blob.get_MaxY(1) - blob.get_MinY(1);
              modelHeight = (int)(blobSize > 0 ? blobSize + 0.5 : blobSize - 0.5);
              modelCenter_X = modelWidth / 2;
              modelCenter_Y = modelHeight / 2;
              modelpos_X = (double)modelCenter_X;
              modelpos_Y = (double)modelCenter_Y;
              scale = 1.0;
              templateangle = 0.0;
              break;
            default:
              modelWidth = 10;
              modelHeight = 10;
              modelpos_X = 5.0;
              modelpos_Y = 5.0;
              scale = 1.0;
              templateangle = 0.0;
              break;
          }

          // Net model rotation relative to the search window; the corners are the model rectangle
          // rotated by its negative, and modelToCenter is the model origin rotated the same way.
          double modelAngleDiff = modelAngle + templateangle - searchwinangle;
          // A sixth of the window size per direction; the model margins are reduced by it and
          // clamped at zero, so a model smaller than these sixths adds no inset.
          double del_maxsearch_Y = opt_SearchMaxX / 6;
          double del_maxsearch_X = opt_SearchMaxX / 6;
          double del_maxsearch_Ydown = opt_SearchMaxY / 6;
          double del_maxsearch_Xdown = opt_SearchMaxY / 6;
          angleRad = -modelAngleDiff * Module1.cs; // Degree -> Radian
          corner[0].X = (0);
          corner[0].Y = (0);
          corner[1].X = (modelWidth * scale * Math.Cos(angleRad));
          corner[1].Y = (modelWidth * scale * Math.Sin(angleRad));
          corner[2].X = (modelHeight * scale * -1.0 * Math.Sin(angleRad));
          corner[2].Y = (modelHeight * scale * Math.Cos(angleRad));
          corner[3].X = (modelWidth * scale * Math.Cos(angleRad) + modelHeight * scale * -1.0 * Math.Sin(angleRad));
          corner[3].Y = (modelWidth * scale * Math.Sin(angleRad) + modelHeight * scale * Math.Cos(angleRad));
          SEcImagePos modelToCenter = new SEcImagePos();
          modelToCenter.X = scale * modelpos_X * Math.Cos(angleRad) + scale * modelpos_Y * -1.0 * Math.Sin(angleRad);
          modelToCenter.Y = scale * modelpos_X * Math.Sin(angleRad) + scale * modelpos_Y * Math.Cos(angleRad);

          // temp, right, up and down become the minimum X, maximum X, minimum Y and maximum Y of
          // the rotated model corners.
          double temp = corner[0].X;
          for (i = 0; i < 4; i++)
          {
            if (temp > corner[i].X)
            {
              temp = corner[i].X;
            }
          }
          double right = corner[0].X;
          for (i = 0; i < 4; i++)
          {
            if (right < corner[i].X)
            {
              right = corner[i].X;
            }
          }
          double up = corner[0].Y;
          for (i = 0; i < 4; i++)
          {
            if (up > corner[i].Y)
            {
              up = corner[i].Y;
            }
          }
          double down = corner[0].Y;
          for (i = 0; i < 4; i++)
          {
            if (down < corner[i].Y)
            {
              down = corner[i].Y;
            }
          }
          // How far the rotated model's bounding box extends from the model origin toward lower X,
          // higher X, lower Y and higher Y.
          double searchwindow_leftdown_Y_mobile = modelToCenter.X - temp;
          double searchwindow_leftdown_X_mobile = right - modelToCenter.X;
          double searchwindow_leftdown_Ydown_mobile = modelToCenter.Y - up;
          double searchwindow_leftdown_Xdown_mobile = down - modelToCenter.Y;

          double searchrange_left_Y = searchwindow_leftdown_Y_mobile - del_maxsearch_Y;
          if (searchrange_left_Y < 0)
          {
            searchrange_left_Y = 0;
          }
          double searchrange_right_X = searchwindow_leftdown_X_mobile - del_maxsearch_X;
          if (searchrange_right_X < 0)
          {
            searchrange_right_X = 0;
          }
          double searchrange_up_Ydown = searchwindow_leftdown_Ydown_mobile - del_maxsearch_Ydown;
          if (searchrange_up_Ydown < 0)
          {
            searchrange_up_Ydown = 0;
          }
          double searchrange_down_Ydown = searchwindow_leftdown_Xdown_mobile - del_maxsearch_Xdown;
          if (searchrange_down_Ydown < 0)
          {
            searchrange_down_Ydown = 0;
          }

          // Each start and size is rounded to whole pixels half away from zero: 120.4 becomes 120
          // and -3.5 becomes -4.
          double effsearchpos_Y = windowpos_leftdown_Y + searchrange_left_Y;
          effsearchpos_Y = (int)(effsearchpos_Y > 0 ? effsearchpos_Y + 0.5 : effsearchpos_Y - 0.5);
          double effsearchpos_X = windowpos_leftdown_X + searchrange_up_Ydown;
          effsearchpos_X = (int)(effsearchpos_X > 0 ? effsearchpos_X + 0.5 : effsearchpos_X - 0.5);
          double searchwinwidth = opt_SearchMaxX - searchrange_left_Y - searchrange_right_X;
          searchwinwidth = (int)(searchwinwidth > 0 ? searchwinwidth + 0.5 : searchwinwidth - 0.5);
          double searchwindowheight = opt_SearchMaxY - searchrange_up_Ydown - searchrange_down_Ydown;
          searchwindowheight = (int)(searchwindowheight > 0 ? searchwindowheight + 0.5 : searchwindowheight - 0.5);

          // Moves the start in by a tenth of the window size and removes a fifth from the size, a
          // tenth per side.
          effsearchpos_Y = effsearchpos_Y + opt_SearchMaxX / 10;
          effsearchpos_X = effsearchpos_X + opt_SearchMaxY / 10;
          double searchwindowwidth_reduced = searchwinwidth - opt_SearchMaxX / 5;
          double searchwindowheight_reduced = searchwindowheight - opt_SearchMaxY / 5.0;

          // Example: a 400x300 rectangle centred at (320,240) with a 60x40 model, origin (30,20),
          // scale 1 and all angles 0 gives margins of 30 and 20 px, below the sixths (66.7 and
          // 50), so they clamp to 0; the start becomes (160,120), the reduced size 320x240, and
          // centerPos (320,240).
          centerPos.X = (effsearchpos_Y + searchwindowwidth_reduced / 2);
          centerPos.Y = (effsearchpos_X + searchwindowheight_reduced / 2);

          double rangeMoveDist;
          // In the example the shorter reduced side is 240, so the step is 30 px times mmPerPix;
          // at 0.05 that is 1.5 mm, which replaces a smaller moveDist such as 1.0. moveDist never
          // shrinks here.
          if (searchwindowwidth_reduced > searchwindowheight_reduced)
          {
            rangeMoveDist = (searchwindowheight_reduced / 8.0 * mmPerPix);
          }
          else
          {
            rangeMoveDist = (searchwindowwidth_reduced / 8.0 * mmPerPix);
          }
          if (rangeMoveDist > moveDist)
          {
            moveDist = rangeMoveDist;
          }

          // In the example point 1 is (160+53.3-320, 120+40-240) = (-106.7, -80) and point 5 is
          // (0,0). Rows run left to right, then right to left, then left to right, so consecutive
          // indices are neighbouring grid points.
          uvList[1].X = effsearchpos_Y + searchwindowwidth_reduced / 6.0 - windowpos_X;
          uvList[1].Y = effsearchpos_X + searchwindowheight_reduced / 6.0 - windowpos_Y;
          uvList[2].X = effsearchpos_Y + searchwindowwidth_reduced / 2.0 - windowpos_X;
          uvList[2].Y = effsearchpos_X + searchwindowheight_reduced / 6.0 - windowpos_Y;
          uvList[3].X = effsearchpos_Y + 5.0 * searchwindowwidth_reduced / 6.0 - windowpos_X;
          uvList[3].Y = effsearchpos_X + searchwindowheight_reduced / 6.0 - windowpos_Y;
          uvList[4].X = effsearchpos_Y + 5.0 * searchwindowwidth_reduced / 6.0 - windowpos_X;
          uvList[4].Y = effsearchpos_X + searchwindowheight_reduced / 2.0 - windowpos_Y;
          uvList[5].X = effsearchpos_Y + searchwindowwidth_reduced / 2.0 - windowpos_X;
          uvList[5].Y = effsearchpos_X + searchwindowheight_reduced / 2.0 - windowpos_Y;
          uvList[6].X = effsearchpos_Y + searchwindowwidth_reduced / 6.0 - windowpos_X;
          uvList[6].Y = effsearchpos_X + searchwindowheight_reduced / 2.0 - windowpos_Y;
          uvList[7].X = effsearchpos_Y + searchwindowwidth_reduced / 6.0 - windowpos_X;
          uvList[7].Y = effsearchpos_X + 5.0 * searchwindowheight_reduced / 6.0 - windowpos_Y;
          uvList[8].X = effsearchpos_Y + searchwindowwidth_reduced / 2.0 - windowpos_X;
          uvList[8].Y = effsearchpos_X + 5.0 * searchwindowheight_reduced / 6.0 - windowpos_Y;
          uvList[9].X = effsearchpos_Y + 5.0 * searchwindowwidth_reduced / 6.0 - windowpos_X;
          uvList[9].Y = effsearchpos_X + 5.0 * searchwindowheight_reduced / 6.0 - windowpos_Y;

          // let's rotate the uvlist[1..9] according to the search window angle.
          angleRad = -searchwinangle * Module1.cs; // Degrees to radians
          double myCos = Math.Cos(angleRad);
          double mySin = Math.Sin(angleRad);
          for (i = 1; i <= 9; ++i)
          {
            SEcImagePos p = new SEcImagePos();
            p.X = uvList[i].X;
            p.Y = uvList[i].Y;
            uvList[i].X = p.X * myCos + p.Y * -1.0 * mySin;
            uvList[i].Y = p.X * mySin + p.Y * myCos;
            uvList[i].X = uvList[i].X - (centerPos.X - windowpos_X);
            uvList[i].Y = uvList[i].Y - (centerPos.Y - windowpos_Y);
          }
        }
      }

      return rt;
    }

    /// <summary>
    /// 微少移動によってカメライメージとロボット座標の相対関係を求めます。
    /// </summary>
    /// <param name="orgPoint">orgPoint</param>
    /// <param name="moveDist">moveDist</param>
    /// <param name="currUvPos">currUvPos</param>
    /// <param name="adRelMat">adRelMat</param>
    /// <param name="mmPerPix">mmPerPix</param>
    /// <returns>エラー番号を返します。</returns>
    private int GetCamRobotRelation(CRobotPoint orgPoint, double moveDist, ref SEcImagePos currUvPos, double[,] adRelMat, ref double mmPerPix)
    {
      // Probes three positions in the temporary local: orgPoint, orgPoint plus moveDist in X, and
      // orgPoint plus moveDist in Y, detecting the mark at each. The image change per mm for each
      // move forms one column of mtx, and MatInv2x2 fills adRelMat from it. The robot is left at
      // the Y probe, and any move, detection or inversion error returns at once.
      int rt = 0;
      CRobotPoint pX = new CRobotPoint();
      double imageShift;
      double imgDiffS, imgDiffT;
      double X0 = 0, Y0 = 0, X1 = 0, Y1 = 0, X2 = 0, Y2 = 0;

      pX.Copy(orgPoint);
      rt = MoveAndDetect(pX, ref X0, ref Y0);
      if (rt != 0)
      {
        return rt;
      }
      // currUvPos gets the mark position at orgPoint, which callers treat as the current image
      // position.
      currUvPos.X = X0;
      currUvPos.Y = Y0;
      pX.Copy(orgPoint);
      pX.X = pX.X + moveDist;
      rt = MoveAndDetect(pX, ref X1, ref Y1);
      if (rt != 0)
      {
        return rt;
      }
      pX.Copy(orgPoint);
      pX.Y = pX.Y + moveDist;
      rt = MoveAndDetect(pX, ref X2, ref Y2);
      if (rt != 0)
      {
        return rt;
      }

      double[,] mtx = new double[2, 2];
      // Example: moveDist 1.0, mark at (300,200), then (320,200) after the X step and (300,220)
      // after the Y step, gives mtx [[20,0],[0,20]] px per mm.
      double imgPerMM = 1.0 / moveDist;
      // In the upward non-six-axis case the X image differences are negated, matching the negation
      // of image X offsets in GenCalibPointsJ4J6Fixed.
      if (m_isUpwardAndNotSixAxis)
      {
        imgDiffS = X0 - X1;
      }
      else
      {
        imgDiffS = X1 - X0;
      }
      imgDiffT = Y1 - Y0;
      mtx[0, 0] = imgDiffS * imgPerMM;
      mtx[1, 0] = imgDiffT * imgPerMM;

      if (m_isUpwardAndNotSixAxis)
      {
        imgDiffS = X0 - X2;
      }
      else
      {
        imgDiffS = X2 - X0;
      }
      imgDiffT = Y2 - Y0;
      mtx[0, 1] = imgDiffS * imgPerMM;
      mtx[1, 1] = imgDiffT * imgPerMM;

      // A nonzero result from MatInv2x2 is returned before mmPerPix is set.
      rt = m_common.MatInv2x2(mtx, adRelMat);
      if (rt != 0)
      {
        return rt;
      }

      // imageShift uses only the Y-step differences, the last values in imgDiffS and imgDiffT; a
      // shift below EPSILON returns 7599. In the example the shift is 20 px, so mmPerPix = 1.0 /
      // 20 = 0.05.
      imageShift = Math.Sqrt(imgDiffS * imgDiffS + imgDiffT * imgDiffT);
      if (Math.Abs(imageShift) < EPSILON)
      {
        return 7599;
      }
      mmPerPix = Math.Abs(moveDist) / imageShift;
      return rt;
    }

    /// <summary>
    /// ロボットを移動させてマークを検出します。
    /// </summary>
    /// <param name="point">point</param>
    /// <param name="pixelX">pixelX</param>
    /// <param name="pixelY">pixelY</param>
    /// <returns>ロボットを移動させ、検出したマークの位置をpixelXとpixelYに返します。</returns>
    private int MoveAndDetect(CRobotPoint point, ref double pixelX, ref double pixelY)
    {
      // A null point skips the move and only searches at the current position. Moves use the
      // temporary local and the calibration tool, so points must be expressed in m_rcTempLocal;
      // the search is skipped when the move fails.
      int rt = 0;
      if (point != null)
      {
        rt = m_common.GoToPoint(m_cal.RobotNumber, point, m_checkPoint, m_rcTempLocal, m_rcCalTool, m_cal.MotionDelay);
      }
      if (rt == 0)
      {
        rt = m_cal.SearchCalMark(m_cal.TargetSeqNum, ref pixelX, ref pixelY);
      }
      return rt;
    }

    /// <summary>
    /// ロボットを移動させます。
    /// </summary>
    /// <param name="destPos">destPos</param>
    /// <param name="adRelMat">adRelMat</param>
    /// <returns>ロボットを移動させます。</returns>
    private int MoveToImagePosition(SEcImagePos destPos, double[,] adRelMat)
    {
      // Closed-loop positioning: each round reads the current point, detects the mark in place,
      // converts the remaining pixel error with adRelMat into a robot correction and moves there.
      // It stops once both errors are at most 0.5 px, or after 20 rounds, returning 7577 if the
      // tolerance still is not met.
      double X3 = 0, Y3 = 0, X4 = 0, Y4 = 0;

      int rt = 0;
      CRobotPoint tmp1 = new CRobotPoint();
      CRobotPoint destPt = new CRobotPoint();
      double[] imgdiff = new double[2];
      double[] adjustRobot = new double[2];

      // LET's start iterating to find the accurate robot point.
      double tol = 0.5;
      int tryCount = 0;
      double dx, dy;
      do
      {
        rt = m_common.GetRCPoint(m_cal.RobotNumber, m_rcTempLocal, tmp1);
        if (rt != 0)
        {
          return rt;
        }

        rt = MoveAndDetect(null, ref X4, ref Y4);
        if (rt != 0)
        {
          return rt;
        }
        destPt.Copy(tmp1);
        // Example: a target of (320,240) and a mark at (310,250) give a pixel error of (10,-10),
        // which is converted and added to the current X and Y.
        imgdiff[0] = destPos.X - X4;
        imgdiff[1] = destPos.Y - Y4;
        m_common.MatConv2x2(adRelMat, imgdiff, adjustRobot);
        destPt.X = destPt.X + adjustRobot[0];
        destPt.Y = destPt.Y + adjustRobot[1];
        rt = MoveAndDetect(destPt, ref X3, ref Y3);
        if (rt != 0)
        {
          return rt;
        }
        // Measured after the move; the next round starts from the point reached, so corrections
        // add up.
        dx = Math.Abs(destPos.X - X3);
        dy = Math.Abs(destPos.Y - Y3);
        tryCount++;
      } while (tryCount < 20 && (dx > tol || dy > tol));
      if (dx > tol || dy > tol)
      {
        // Couldn't reach to the target position.
        rt = 7577;
      }
      return rt;
    }

    /// <summary>
    /// ロボットを移動させます。
    /// </summary>
    /// <param name="destPos">destPos</param>
    /// <param name="moveDist">moveDist</param>
    /// <param name="Ainv">Ainv</param>
    /// <param name="Binv">Binv</param>
    /// <param name="Cinv">Cinv</param>
    /// <param name="Dinv">Dinv</param>
    /// <returns>ロボットを移動させます。</returns>
    private int MoveToImagePosition(SEcImagePos destPos, ref double moveDist, ref double Ainv, ref double Binv, ref double Cinv, ref double Dinv)
    {
      // Like the other overload, but each outer round rebuilds the matrix by probing moveDist in X
      // and Y around the current point, inverts it through its determinant into Ainv to Dinv
      // (returned by ref), goes back to the start point and runs up to 20 correction rounds. The
      // outer loop has no round limit; it ends when the tolerance is met or an error returns.
      int rt = 0;
      double X0 = 0, Y0 = 0;
      double X1 = 0, Y1 = 0, X2 = 0, Y2 = 0;
      CRobotPoint tmp1 = new CRobotPoint();
      CRobotPoint destPt = new CRobotPoint();

      double det, imgdiff1, imgdiff2, imgdiff3, imgdiff4, robotdiff1, robotdiff2;
      double tol = 0.5;
      double dx, dy;
      int tryCount;
      int fixCount = 0;
      do
      {
        rt = m_common.GetRCPoint(m_cal.RobotNumber, m_rcTempLocal, tmp1);
        if (rt != 0)
        {
          return rt;
        }
        rt = MoveAndDetect(null, ref X0, ref Y0);
        if (rt != 0)
        {
          return rt;
        }
        destPt.Copy(tmp1);
        destPt.X = destPt.X + moveDist;
        rt = MoveAndDetect(destPt, ref X1, ref Y1);
        if (rt != 0)
        {
          return rt;
        }
        imgdiff1 = X1 - X0;
        imgdiff2 = Y1 - Y0;

        destPt.Copy(tmp1);
        destPt.Y = destPt.Y + moveDist;
        rt = MoveAndDetect(destPt, ref X2, ref Y2);
        if (rt != 0)
        {
          return rt;
        }
        imgdiff3 = X2 - X0;
        imgdiff4 = Y2 - Y0;
        robotdiff1 = imgdiff1 / moveDist;
        robotdiff2 = imgdiff2 / moveDist;
        double robotdiff3 = imgdiff3 / moveDist;
        double robotdiff4 = imgdiff4 / moveDist;

        // Explicit 2x2 inverse: for robotdiff values (20, 0, 0, 20) the determinant is 400, Ainv
        // and Dinv are 0.05, and Binv and Cinv are 0.
        det = robotdiff1 * robotdiff4 - robotdiff2 * robotdiff3;
        Ainv = robotdiff4 / det;
        Binv = -1 * robotdiff3 / det;
        Cinv = -1 * robotdiff2 / det;
        Dinv = robotdiff1 / det;

        // Need to go back to checkPoint.
        rt = m_common.GoToPoint(m_cal.RobotNumber, tmp1, m_checkPoint, m_rcTempLocal, m_cal.MotionDelay);
        if (rt != 0)
        {
          return rt;
        }

        // LET's start iterating to find the accurate robot point.
        tryCount = 0;
        do
        {
          rt = m_common.GetRCPoint(m_cal.RobotNumber, m_rcTempLocal, tmp1);
          if (rt != 0)
          {
            return rt;
          }
          rt = MoveAndDetect(null, ref X0, ref Y0);
          if (rt != 0)
          {
            return rt;
          }
          destPt.Copy(tmp1);
          double diffX = destPos.X - X0;
          double diffY = destPos.Y - Y0;
          destPt.X = destPt.X + (Ainv * diffX + Binv * diffY);
          destPt.Y = destPt.Y + (Cinv * diffX + Dinv * diffY);
          rt = MoveAndDetect(destPt, ref X1, ref Y1);
          if (rt != 0)
          {
            return rt;
          }
          dx = Math.Abs(destPos.X - X1);
          dy = Math.Abs(destPos.Y - Y1);
          tryCount++;
        } while (tryCount < 20 && (dx > tol || dy > tol));

        // A robot command is issued and moveDist halves after outer rounds 6, 11, 16 and so on,
        // because fixCount restarts at 1; the halved value flows back to the caller through the
        // ref parameter.
        fixCount++;
        if (fixCount > 5)
        {
          rt = m_vision.RCIF.ExecRobotCmd(m_cal.RobotNumber, "GO HERE +X(1)", false, true, 3000);
          moveDist /= 2;
          fixCount = 1;
        }
      } while (dx > tol || dy > tol);
      if (dx > tol || dy > tol)
      {
        // Couldn't reach to the target position.
        return 7577;
      }
      return rt;
    }
  }
}

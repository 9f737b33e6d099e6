/*
 * Walks the user through three steps for one force-control axis: teach a start point, run a trial
 * force-controlled motion to tune impedance, then compare the old and new values before writing
 * them into ForceControl. The 1-based m_step picks both the tab (Tabs[m_step - 1]) and the branch
 * in InitStepData, and m_stepsComplete, indexed by that same step, decides whether Next is
 * enabled. Choosing an axis loads its stored target, spring, mass and damper into the controls,
 * which the slider, Execute and Finish then read back as text. Execute sends a chain of SPEL
 * commands that rebuilds a temporary FC1001 object before opening frmImpWizExec. Graph changes
 * only raise m_updateGraph, and the timer does the repainting.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using beldaNor;
using ecForce;

namespace beldaTo
{
  ///<summary>Implements a force control impedance wizard.</summary>
  partial class frmImpedanceWizard : Form
  {
    // This is a wizard dialog, it has 3 steps.
    private static int NUM_OF_STEPS = 3;

    /// <summary>
    /// Core application object that supplies the controller, robots, force guide units, teaching,
    /// help and the debug log; almost every handler dereferences it, so it must be assigned before
    /// the form is shown.
    /// </summary>
    public ecCore AppMain;
    /// <summary>
    /// Holds the stored parameters: step 3 and axis selection read it, and only btnFinish_Click
    /// writes to it.
    /// </summary>
    public CFCControl ForceControl;
    /// <summary>
    /// Coordinate system serialized into the 332-byte records sent by CheckOKToExecute and
    /// StartRecvMonitorData.
    /// </summary>
    public CFCCoordSys ForceCoordSys;
    /// <summary>
    /// Set only by btnFinish_Click to the per-axis value matching the properties it wrote; Cancel
    /// leaves it as it was.
    /// </summary>
    public EForceProps PropCode;
    /// <summary>
    /// Axis index 0 to 5 in the order Fx, Fy, Fz, Tx, Ty, Tz; values below 3 select force units and
    /// ranges, the rest select torque.
    /// </summary>
    private int m_axisIndex;
    /// <summary>
    /// Reset to 0 whenever the actual graph is cleared.
    /// </summary>
    private int m_dataIndex;
    /// <summary>
    /// Passed as the object index when the controller is told to stop monitoring.
    /// </summary>
    private int m_fmObjIndex;
    /// <summary>
    /// Template curve points, spaced 0.03 apart on x; InitIdealGraphData writes indices 0 to 90, so
    /// the array needs at least 91 entries.
    /// </summary>
    private PointF[] m_graphIdealPoints;
    private PointF[] m_graphActualPoints;
    private ecGraph.CSeries m_graphIdealSeries;
    private ecGraph.CSeries m_graphActualSeries;
    /// <summary>
    /// Multiplier applied to every template point, set in ScaleGraphs to minus the target divided
    /// by 7.4.
    /// </summary>
    private double m_graphTargetScale;
    /// <summary>
    /// Mass and damper as loaded when the axis was chosen; the slider always computes from these,
    /// so repeated scrolling does not compound earlier results.
    /// </summary>
    private double m_initMass;
    private double m_initDamper;
    /// <summary>
    /// True for force axes 0 to 2 and false for torque axes 3 to 5; it selects units, graph titles,
    /// the range table in ScaleGraphs and the mode flag sent with slider requests.
    /// </summary>
    private bool m_monitorForce;
    /// <summary>
    /// Set after the controller accepts the monitor setup and cleared after it accepts the stop
    /// request.
    /// </summary>
    private bool m_receivingData;
    private bool m_recording;
    private int m_robotNumber;
    /// <summary>
    /// Current step, 1 to 3; Back and Next keep it in that range.
    /// </summary>
    private int m_step;
    /// <summary>
    /// Indexed directly by the 1-based m_step; btnFinish_Click marks the last element.
    /// </summary>
    private bool[] m_stepsComplete;
    /// <summary>
    /// Filled by the Teach dialog and overwritten with the current robot position each time Execute
    /// runs; exposed through StartPoint.
    /// </summary>
    private CRobotPoint m_startPoint;
    private bool m_stopRecording;
    /// <summary>
    /// Dirty flag for both graphs, set whenever their data or scale changes and cleared by the
    /// timer after repainting.
    /// </summary>
    private bool m_updateGraph;

    /////////////////////////////////////////////////////////////////////////
    // Public properties and methods

    public frmImpedanceWizard()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Reflects the last axis chosen in the axis combo box.
    /// </summary>
    public int AxisIndex
    {
      get { return m_axisIndex; }
    }

    public CRobotPoint StartPoint
    {
      get { return m_startPoint; }
    }

    ///<summary>Start recording motion data.</summary>
    public int StartRecording()
    {
      // The actual graph is cleared first so new samples start again at index 0; the method
      // returns 0 even if the monitor setup fails, which shows up only as the message box in
      // StartRecvMonitorData.
      ClearGraphData();
      StartRecvMonitorData();
      m_recording = true;
      return 0;
    }

    ///<summary>Stop recording motion data.</summary>
    public int StopRecording()
    {
      // The recording flag is cleared before the stop request is sent; the method returns 0
      // whether or not the controller accepts the stop.
      m_recording = false;
      StopRecvMonitorData();
      return 0;
    }

    /////////////////////////////////////////////////////////////////////////
    // Private methods

    ///<summary>Checks axis control state and returns OK to force guide execution.</summary>
    private bool CheckOKToExecute()
    {
      // Build command data for SpelGetForceControlableAxis
      int[] myoutdata = new int[9];
      int r;
      CFCCoordSys myctrlfc;
      object variant;
      // The stream wraps this fixed buffer, so writing past 332 bytes throws instead of growing
      // the array.
      byte[] commanddata = new byte[332];
      myctrlfc = ForceCoordSys;
      BinaryWriter MemStr = new BinaryWriter(
        new MemoryStream(commanddata, 0, 332));
      // Field order is number, pad, X/Y/Z, orientation mode, pad, U/V/W, robot local, pad, label,
      // timestamp, description; the zero shorts are padding and the order has to match what the
      // controller reads.
      MemStr.Write((short)myctrlfc.Number);
      MemStr.Write((short)0);
      MemStr.Write(myctrlfc.X_Position);
      MemStr.Write(myctrlfc.Y_Position);
      MemStr.Write(myctrlfc.Z_Position);
      MemStr.Write((short)myctrlfc.OrientationMode);
      MemStr.Write((short)0);
      MemStr.Write(myctrlfc.U_Coordinate);
      MemStr.Write(myctrlfc.V_Coordinate);
      MemStr.Write(myctrlfc.W_Coordinate);
      MemStr.Write((short)myctrlfc.RobotLocal);
      MemStr.Write((short)0);
      // The label is written with a width of 32 and the description below with a width of 256, so
      // the timestamp and description land at fixed offsets.
      AppMain.Controller.SetControllerString(MemStr, myctrlfc.Label, 32);
      DateTime time = DateTime.UtcNow;
      // The timestamp is written as the 64-bit Windows file time of the current UTC time.
      MemStr.Write(time.ToFileTimeUtc());
      AppMain.Controller.SetControllerString(MemStr, myctrlfc.Description, 256);

      variant = null;

      // On success the controller returns a byte array in variant holding one 32-bit state per
      // axis.
      r = AppMain.Controller.SpelIF.SpelGetForceCotrolableAxis(m_robotNumber, 0, commanddata, ref variant);
      if (r == 0)
      {
        byte[] out1 = (byte[])variant;
        BinaryReader stream = new BinaryReader(new MemoryStream(out1, 0, out1.Length));
        // Nine integers are read, but only the entry at m_axisIndex (0 to 5) decides the result.
        for (int i = 0; i < 9; i++)
        {
          myoutdata[i] = stream.ReadInt32();
        };
        if ((myoutdata[m_axisIndex] == 0))
        {// if target axis is in control state
          // Shows caption 4357 and refuses to run; any non-zero state lets execution go ahead.
          Utils.MsgBox(CCaptions.GetCaption(4357));
          return false;
        }
        return true;
      }
      else
      {
        // A failed query shows the controller's error text for the code and also refuses to run.
        Utils.MsgBox(AppMain.Controller.GetErrorMsg(r));
        return false;
      }
    }

    ///<summary>Clear the actual graph data.</summary>
    private void ClearGraphData()
    {
      // Every slot is reset to y = 0 on the same 0.03 x spacing as the ideal curve, for example
      // index 10 at x = 0.3.
      for (int i = 0; i < m_graphActualPoints.Length; i++)
      {
        m_graphActualPoints[i] = new PointF(i * 0.03f, 0);
      }
      m_dataIndex = 0;
      // Setting the count to 0 hides old samples without removing the series.
      graphActual.Series[0].DataCount = 0;
    }

    ///<summary>Initialize the graph with the default data.</summary>
    private void InitIdealGraphData()
    {
      // Each template value is multiplied by m_graphTargetScale in SetIdealGraphPoint, so the
      // scale has to be set first, as ScaleGraphs does.
      Array.Clear(m_graphIdealPoints, 0, m_graphIdealPoints.Length);

      SetIdealGraphPoint(0, -0.0441f);
      SetIdealGraphPoint(1, -0.0931f);
      SetIdealGraphPoint(2, -0.0735f);
      SetIdealGraphPoint(3, -0.0882f);
      SetIdealGraphPoint(4, -0.0931f);
      SetIdealGraphPoint(5, -0.0784f);
      SetIdealGraphPoint(6, -0.0294f);
      SetIdealGraphPoint(7, -0.049f);
      SetIdealGraphPoint(8, -0.1029f);
      SetIdealGraphPoint(9, -0.0784f);
      SetIdealGraphPoint(10, -0.1029f);
      SetIdealGraphPoint(11, -0.0882f);
      SetIdealGraphPoint(12, -0.049f);
      SetIdealGraphPoint(13, -0.0686f);
      SetIdealGraphPoint(14, -0.0049f);
      SetIdealGraphPoint(15, -0.1078f);
      SetIdealGraphPoint(16, -0.0588f);
      SetIdealGraphPoint(17, -0.1961f);
      SetIdealGraphPoint(18, -0.505f);
      SetIdealGraphPoint(19, -1.064f);
      SetIdealGraphPoint(20, -3.4421f);
      SetIdealGraphPoint(21, -6.8401f);
      SetIdealGraphPoint(22, -10.1645f);
      SetIdealGraphPoint(23, -9.7331f);
      SetIdealGraphPoint(24, -8.4876f);
      SetIdealGraphPoint(25, -6.9136f);
      SetIdealGraphPoint(26, -6.0310f);
      SetIdealGraphPoint(27, -5.9183f);
      SetIdealGraphPoint(28, -6.1144f);
      SetIdealGraphPoint(29, -6.7960f);
      SetIdealGraphPoint(30, -7.6246f);
      SetIdealGraphPoint(31, -8.2375f);
      SetIdealGraphPoint(32, -8.2277f);
      SetIdealGraphPoint(33, -7.9629f);
      SetIdealGraphPoint(34, -7.6197f);
      SetIdealGraphPoint(35, -7.1049f);
      SetIdealGraphPoint(36, -6.9234f);
      SetIdealGraphPoint(37, -6.7224f);
      SetIdealGraphPoint(38, -6.8352f);
      SetIdealGraphPoint(39, -7.0853f);
      SetIdealGraphPoint(40, -6.9725f);
      SetIdealGraphPoint(41, -7.5167f);
      SetIdealGraphPoint(42, -7.5903f);
      SetIdealGraphPoint(43, -7.7423f);
      SetIdealGraphPoint(44, -7.5952f);
      SetIdealGraphPoint(45, -7.6246f);
      SetIdealGraphPoint(46, -7.5069f);
      SetIdealGraphPoint(47, -7.4138f);
      SetIdealGraphPoint(48, -7.1049f);
      SetIdealGraphPoint(49, -7.2225f);
      SetIdealGraphPoint(50, -7.0656f);
      SetIdealGraphPoint(51, -7.2716f);
      SetIdealGraphPoint(52, -7.0411f);
      SetIdealGraphPoint(53, -7.2765f);
      SetIdealGraphPoint(54, -7.2127f);
      SetIdealGraphPoint(55, -7.2814f);
      SetIdealGraphPoint(56, -7.2814f);
      SetIdealGraphPoint(57, -7.3157f);
      SetIdealGraphPoint(58, -7.4089f);
      SetIdealGraphPoint(59, -7.3746f);
      SetIdealGraphPoint(60, -7.3206f);
      SetIdealGraphPoint(61, -7.2618f);
      SetIdealGraphPoint(62, -7.2422f);
      SetIdealGraphPoint(63, -7.3402f);
      SetIdealGraphPoint(64, -7.2471f);
      SetIdealGraphPoint(65, -7.3696f);
      SetIdealGraphPoint(66, -7.2471f);
      SetIdealGraphPoint(67, -7.1931f);
      SetIdealGraphPoint(68, -7.3010f);
      SetIdealGraphPoint(69, -7.4824f);
      SetIdealGraphPoint(70, -7.4187f);
      SetIdealGraphPoint(71, -7.2667f);
      SetIdealGraphPoint(72, -7.4138f);
      SetIdealGraphPoint(73, -7.2814f);
      SetIdealGraphPoint(74, -7.2961f);
      SetIdealGraphPoint(75, -7.3647f);
      SetIdealGraphPoint(76, -7.2912f);
      SetIdealGraphPoint(77, -7.4530f);
      SetIdealGraphPoint(78, -7.3549f);
      SetIdealGraphPoint(79, -7.2618f);
      SetIdealGraphPoint(80, -7.2324f);
      SetIdealGraphPoint(81, -7.2569f);
      SetIdealGraphPoint(82, -7.2373f);
      SetIdealGraphPoint(83, -7.2127f);
      SetIdealGraphPoint(84, -7.3844f);
      SetIdealGraphPoint(85, -7.0754f);
      SetIdealGraphPoint(86, -7.3206f);
      SetIdealGraphPoint(87, -7.1490f);
      SetIdealGraphPoint(88, -7.2961f);
      SetIdealGraphPoint(89, -7.3353f);
      SetIdealGraphPoint(90, -7.4040f);

      // 91 matches the indices 0 to 90 filled above; with a target of 10 the scale is -10/7.4,
      // about -1.351, so the last point (-7.4040) plots at about 10.0.
      m_graphIdealSeries.DataCount = 91;
      m_updateGraph = true;
    }

    ///<summary>Initializes wizard data for the 3 steps.</summary>
    private void InitStepData()
    {
      string format;
      double damp, tforce, mass, spring;
      string forceDamperUnits, forceMassUnits, forceSpringUnits;
      string forceTargetUnits;

      damp = 0;
      tforce = 0;
      mass = 0;
      spring = 0;
      format = "0.000";

      switch (m_step)
      {
        case 1:// Teaching
          btnPrevious.Enabled = false;
          btnTeach.Enabled = true;
          // Next becomes available only after the Teach dialog has succeeded for this step.
          btnNext.Enabled = m_stepsComplete[m_step];
          break;

        case 2:// Adjusting impedance
          // The tool list is rebuilt every time step 2 is entered, so tools defined in the
          // meantime show up.
          UpdateToolList();
          btnPrevious.Enabled = true;
          btnTeach.Enabled = false;
          btnNext.Enabled = m_stepsComplete[m_step];
          btnFinish.Enabled = false;
          break;

        // Previous values come straight from ForceControl, which nothing has changed yet because
        // only Finish writes to it.
        case 3:// Finish
          // Get the previous parameter values.
          switch (m_axisIndex)
          {
            case 0:
              tforce = ForceControl.Fx_TargetForce;
              mass = ForceControl.Fx_Mass;
              damp = ForceControl.Fx_Damper;
              spring = ForceControl.Fx_Spring;
              break;
            case 1:
              tforce = ForceControl.Fy_TargetForce;
              mass = ForceControl.Fy_Mass;
              damp = ForceControl.Fy_Damper;
              spring = ForceControl.Fy_Spring;
              break;
            case 2:
              tforce = ForceControl.Fz_TargetForce;
              mass = ForceControl.Fz_Mass;
              damp = ForceControl.Fz_Damper;
              spring = ForceControl.Fz_Spring;
              break;
            case 3:
              tforce = ForceControl.Tx_TargetForce;
              mass = ForceControl.Tx_Mass;
              damp = ForceControl.Tx_Damper;
              spring = ForceControl.Tx_Spring;
              break;
            case 4:
              tforce = ForceControl.Ty_TargetForce;
              mass = ForceControl.Ty_Mass;
              damp = ForceControl.Ty_Damper;
              spring = ForceControl.Ty_Spring;
              break;
            case 5:
              tforce = ForceControl.Tz_TargetForce;
              mass = ForceControl.Tz_Mass;
              damp = ForceControl.Tz_Damper;
              spring = ForceControl.Tz_Spring;
              break;
          }
          lblPrevTarget.Text = tforce.ToString(format);
          lblPrevMass.Text = mass.ToString(format);
          lblPrevDamper.Text = damp.ToString(format);
          lblPrevSpring.Text = spring.ToString(format);
          // Display the new parameter values from the wizard.
          tforce = double.Parse(txtValue.Text);
          lblNewTarget.Text = tforce.ToString(format);
          mass = double.Parse(lblMass.Text);
          lblNewMass.Text = mass.ToString(format);
          damp = double.Parse(lblDamper.Text);
          lblNewDamper.Text = damp.ToString(format);
          spring = double.Parse(txtSpring.Text);
          lblNewSpring.Text = spring.ToString(format);
          // Axes 0 to 2 use the force units and axes 3 to 5 the torque units, for both the
          // previous and the new columns.
          if (m_axisIndex < 3)
          {
            forceTargetUnits = AppMain.ForceGuide.Force.ForceTargetUnits;
            forceMassUnits = AppMain.ForceGuide.Force.ForceMassUnits;
            forceDamperUnits = AppMain.ForceGuide.Force.ForceDamperUnits;
            forceSpringUnits = AppMain.ForceGuide.Force.ForceSpringUnits;
          }
          else
          {
            forceTargetUnits = AppMain.ForceGuide.Force.TorqueTargetUnits;
            forceMassUnits = AppMain.ForceGuide.Force.TorqueMassUnits;
            forceDamperUnits = AppMain.ForceGuide.Force.TorqueDamperUnits;
            forceSpringUnits = AppMain.ForceGuide.Force.TorqueSpringUnits;
          }
          lblPrevTargetUnits.Text = forceTargetUnits;
          lblPrevMassUnits.Text = forceMassUnits;
          lblPrevDamperUnits.Text = forceDamperUnits;
          lblPrevSpringUnits.Text = forceSpringUnits;
          lblNewTargetUnits.Text = forceTargetUnits;
          lblNewMassUnits.Text = forceMassUnits;
          lblNewDamperUnits.Text = forceDamperUnits;
          lblNewSpringUnits.Text = forceSpringUnits;
          // Caption 4187 is used as a format string with the axis combo text filled in.
          lblImpedanceDefined.Text = String.Format(CCaptions.GetCaption(4187), cmbTargetAxis.Text);
          // On the last step Finish is the only way forward, so Next is turned off.
          btnFinish.Enabled = true;
          btnNext.Enabled = false;
          break;
      }
    }

    /// <summary>
    /// Scale the graphs to match the target range.
    /// </summary>
    private void ScaleGraphs()
    {
      double f1, incr1, incr2;
      // Target/ideal number range
      double rangeMax = 0;
      // Calc base range (absolute)
      float num = 0;
      // If the target text does not parse as a number, the ranges and both graphs are left as they
      // are.
      if (float.TryParse(txtValue.Text, out num))
      {
        m_graphTargetScale = 0 - num / 7.4;
        // The band lookup uses the magnitude scaled by 11/7.4; for a force target of 10 this gives
        // about 14.86, which falls into the "< 25" band: range -5 to 25, tick 5, grid 5.
        float num1 = (float)Math.Abs(m_graphTargetScale * 11);
        if (m_monitorForce)
        {// [N]
          if (num1 < 1)
          {
            rangeMax = 1;
            f1 = -0.2;
            incr1 = incr2 = 0.2;
          }
          else if (num1 < 2)
          {
            rangeMax = 2;
            f1 = -0.5;
            incr1 = incr2 = 0.5;
          }
          else if (num1 < 5)
          {
            rangeMax = 5;
            f1 = -1;
            incr1 = 0.5;
            incr2 = 1;
          }
          else if (num1 < 10)
          {
            rangeMax = 10;
            f1 = -2;
            incr1 = 1;
            incr2 = 2;
          }
          else if (num1 < 25)
          {
            rangeMax = 25;
            f1 = -5;
            incr1 = incr2 = 5;
          }
          else if (num1 < 30)
          {
            rangeMax = 50;
            f1 = -10;
            incr1 = 5;
            incr2 = 10;
          }
          else if (num1 < 80)
          {
            rangeMax = 100;
            f1 = -20;
            incr1 = 10;
            incr2 = 20;
          }
          else if (num1 < 180)
          {
            rangeMax = 200;
            f1 = -25;
            incr1 = 25;
            incr2 = 50;
          }
          else
          {
            rangeMax = 250;
            f1 = -50;
            incr1 = 50;
            incr2 = 100;
          }
        }
        else
        {// [N/m] and [Nm/rad]
          // Torque axes use this larger table, and any value of 25000 or more is capped at a range
          // maximum of 30000.
          if (num1 < 100)
          {
            rangeMax = 100;
            f1 = -20;
            incr1 = incr2 = 20;
          }
          else if (num1 < 500)
          {
            rangeMax = 500;
            f1 = -100;
            incr1 = 50;
            incr2 = 100;
          }
          else if (num1 < 1000)
          {
            rangeMax = 1000;
            f1 = -200;
            incr1 = incr2 = 200;
          }
          else if (num1 < 2000)
          {
            rangeMax = 2000;
            f1 = -500;
            incr1 = incr2 = 500;
          }
          else if (num1 < 5000)
          {
            rangeMax = 5000;
            f1 = -1000;
            incr1 = 500;
            incr2 = 1000;
          }
          else if (num1 < 10000)
          {
            rangeMax = 10000;
            f1 = -2000;
            incr1 = 1000;
            incr2 = 2000;
          }
          else if (num1 < 25000)
          {
            rangeMax = 25000;
            f1 = -5000;
            incr1 = incr2 = 5000;
          }
          else
          {
            rangeMax = 30000;
            f1 = -5000;
            incr1 = incr2 = 5000;
          }
        }
        // A negative target mirrors the range about zero; a target of -10 turns -5 to 25 into -25
        // to 5.
        if (num < 0)
        {
          double temp = rangeMax;
          rangeMax = f1 * -1;
          f1 = temp * -1;
        }
        // incr2 is passed as the tick interval and incr1 as the grid interval.
        SetGraphRange(f1, rangeMax, incr2, incr1);
        // Both curves are rebuilt so they match the new scale and range.
        ClearGraphData();
        InitIdealGraphData();
        m_updateGraph = true;
      }
    }

    ///<summary>Set the graph limits.</summary>
    private void SetGraphRange(double rangeMin, double rangeMax, double tickInterval, double gridInterval)
    {
      // Both graphs get identical y axes so the ideal and actual curves can be compared directly.
      graphIdeal.YAxis.RangeMax = rangeMax;
      graphIdeal.YAxis.RangeMin = rangeMin;
      graphIdeal.YAxis.TickInterval = tickInterval;
      graphIdeal.YAxis.GridInterval = gridInterval;

      graphActual.YAxis.RangeMax = rangeMax;
      graphActual.YAxis.RangeMin = rangeMin;
      graphActual.YAxis.TickInterval = tickInterval;
      graphActual.YAxis.GridInterval = gridInterval;
    }

    ///<summary>Sets a point in the Ideal graph.</summary>
    private void SetIdealGraphPoint(int index, float yAxisValue)
    {
      // The index must fall inside the array; x is index times 0.03 and y is the template value
      // times the target scale.
      m_graphIdealPoints[index] = new PointF(index * 0.03f, (float)(m_graphTargetScale * yAxisValue));
    }

    ///<summary>Sets temporary force control parameters on controller (OFF).</summary>
    private int SetTempFCValues(double target, double mass, double damper, double spring)
    {
      string command = null;
      string forceType = null;
      int r;
      string str;
      string units = "0.000";

      // Maps the axis index to the property prefix used in the FC1001 commands.
      switch (m_axisIndex)
      {
        case 0: forceType = "Fx"; break;
        case 1: forceType = "Fy"; break;
        case 2: forceType = "Fz"; break;
        case 3: forceType = "Tx"; break;
        case 4: forceType = "Ty"; break;
        case 5: forceType = "Tz"; break;
      }
      // Reset Force Control
      str = String.Format("FSet FC1001.{0}_Enabled, True", forceType);
      // Each command waits up to 10000 ms; the chain stops at the first non-zero result, and that
      // code is returned.
      r = AppMain.Controller.ExecSPELCmd(m_robotNumber, str, ref command, false, false, false, 10000, false, 2);
      if (r == 0)
      {// set new TargetForce
        // The target is sent with three decimals, so 12.3456 becomes 12.346.
        str = String.Format("FSet FC1001.{0}_TargetForce, {1}", forceType, target.ToString(units));
        r = AppMain.Controller.ExecSPELCmd(m_robotNumber, str, ref command, false, false, false, 10000, false, 2);
        if (r == 0)
        {// set new Mass, Damper, Spring
          // The combined command takes spring, damper, mass in that order, which is the reverse of
          // this method's parameter order.
          str = String.Format("FSet FC1001.{0}, {1}, {2}, {3}",
            forceType, spring.ToString(units), damper.ToString(units), mass.ToString(units));
          r = AppMain.Controller.ExecSPELCmd(m_robotNumber, str, ref command, false, false, false, 10000, false, 2);
        }
      }
      return r;
    }

    ///<summary>Starts recording motion data.</summary>
    private void StartRecvMonitorData()
    {
      // Init the condition monitor.
      CFCMonitor myfm = new CFCMonitor(ForceControl.Force, 265);
      myfm.Defined = true;
      myfm.ForceSensor = AppMain.Robots.CurrRobot.ForceSensor.Number;
      myfm.CoordinateSystem = ForceControl.CoordinateSystem;
      int r;
      BinaryWriter MemStr;
      // Two records are sent together: the 356-byte monitor record and a 332-byte coordinate
      // system record laid out as in CheckOKToExecute.
      byte[] commandData = new byte[356];
      byte[] condCommandData = new byte[332];
      // Setup FM1 arguments for SetForceMonitorStateFile
      MemStr = new BinaryWriter(
        new MemoryStream(commandData, 0, 356));
      // Five shorts, eight 0/1 filter flags and a pad short make 28 bytes; with eight floats (32),
      // the label (32), the timestamp (8) and the description (256) the record comes to exactly
      // 356 bytes.
      MemStr.Write((short)myfm.Number);
      MemStr.Write((short)myfm.ForceSensor);
      MemStr.Write((short)myfm.CoordinateSystem);
      MemStr.Write((Int16)myfm.Fmag_Axes);
      MemStr.Write((Int16)myfm.Tmag_Axes);
      MemStr.Write((Int16)(myfm.Fx_LPF_Enable ? 1 : 0));
      MemStr.Write((Int16)(myfm.Fy_LPF_Enable ? 1 : 0));
      MemStr.Write((Int16)(myfm.Fz_LPF_Enable ? 1 : 0));
      MemStr.Write((Int16)(myfm.Tx_LPF_Enable ? 1 : 0));
      MemStr.Write((Int16)(myfm.Ty_LPF_Enable ? 1 : 0));
      MemStr.Write((Int16)(myfm.Tz_LPF_Enable ? 1 : 0));
      MemStr.Write((Int16)(myfm.Fmag_LPF_Enable ? 1 : 0));
      MemStr.Write((Int16)(myfm.Tmag_LPF_Enable ? 1 : 0));
      MemStr.Write((Int16)0);
      MemStr.Write((float)myfm.Fx_LPF_TimeConstant);
      MemStr.Write((float)myfm.Fy_LPF_TimeConstant);
      MemStr.Write((float)myfm.Fz_LPF_TimeConstant);
      MemStr.Write((float)myfm.Tx_LPF_TimeConstant);
      MemStr.Write((float)myfm.Ty_LPF_TimeConstant);
      MemStr.Write((float)myfm.Tz_LPF_TimeConstant);
      MemStr.Write((float)myfm.Fmag_LPF_TimeConstant);
      MemStr.Write((float)myfm.Tmag_LPF_TimeConstant);

      AppMain.Controller.SetControllerString(MemStr, myfm.Label, 32);
      DateTime time = DateTime.UtcNow;
      MemStr.Write(time.ToFileTimeUtc());
      AppMain.Controller.SetControllerString(MemStr, myfm.Description, 256);

      CFCCoordSys myctrlfc = ForceCoordSys;
      // Setup control force axis control state monitor FC1001 arguments
      MemStr = new BinaryWriter(
        new MemoryStream(condCommandData, 0, 332));
      MemStr.Write((short)myctrlfc.Number);
      MemStr.Write((short)0);
      MemStr.Write(myctrlfc.X_Position);
      MemStr.Write(myctrlfc.Y_Position);
      MemStr.Write(myctrlfc.Z_Position);
      MemStr.Write((short)myctrlfc.OrientationMode);
      MemStr.Write((short)0);
      MemStr.Write(myctrlfc.U_Coordinate);
      MemStr.Write(myctrlfc.V_Coordinate);
      MemStr.Write(myctrlfc.W_Coordinate);
      MemStr.Write((short)myctrlfc.RobotLocal);
      MemStr.Write((short)0);
      AppMain.Controller.SetControllerString(MemStr, myctrlfc.Label, 32);
      time = DateTime.UtcNow;
      MemStr.Write(time.ToFileTimeUtc());
      AppMain.Controller.SetControllerString(MemStr, myctrlfc.Description, 256);

      // On failure m_receivingData stays false, and caption 4204 is shown with the code and its
      // error text.
      r = AppMain.Controller.SpelIF.SpelSetForceMonitorStateFile(
        m_robotNumber, 1, commandData, condCommandData, 1);
      if (r == 0)
      {
        m_receivingData = true;
      }
      else
      {
        Utils.MsgBox(String.Format(CCaptions.GetCaption(4204), r, AppMain.Controller.GetErrorMsg(r)));
      }
    }

    ///<summary>Stops the controller from transmitting motion data.</summary>
    private void StopRecvMonitorData()
    {
      int r;
      // The final 0 asks the controller to stop; a failure is only written to the debug log and
      // m_receivingData keeps its true value.
      r = AppMain.Controller.SpelIF.SpelSetForceMonitorState(m_robotNumber, 1, m_fmObjIndex, 0);
      if (r == 0)
      {
        m_receivingData = false;
      }
      else
      {
        AppMain.Debugger.LogMsg(
        String.Format("Impedance Wizard: StopRecvMonitorData, SpelSetForceMonitorState error = {0}", r),
        false, true);
      }
    }

    ///<summary>Update the tool list combo box.</summary>
    private void UpdateToolList()
    {
      cmbTool.Items.Clear();
      CRobot robot = AppMain.Robots.CurrRobot;
      // Tool slots 0 to 15 are checked, and only defined ones are added as boxed integers.
      for (int i = 0; i < 16; i++)
      {
        if (robot.Tool.Data[i].Defined)
        {
          cmbTool.Items.Add(i);
        }
      }
      bool found = false;
      for (int i = 0; i < cmbTool.Items.Count; i++)
      {
        // The robot's current tool is selected when it is in the list.
        if ((int)cmbTool.Items[i] == robot.Tool.CurrentTool)
        {
          cmbTool.SelectedIndex = i;
          found = true;
          break;
        }
      }
      if (!found)
      {
        // If the current tool is not listed the first entry is chosen; with no defined tools the
        // list is empty and setting index 0 throws ArgumentOutOfRangeException.
        cmbTool.SelectedIndex = 0;
      }
    }

    /////////////////////////////////////////////////////////////////////////
    // Event response methods

    ///<summary>Decrement current step when Back button is pressed.</summary>
    private void btnPrevious_Click(object sender, EventArgs e)
    {
      if (m_step > 1)
      {
        // Pre-decrement then map to the zero-based tab: from step 2 the step becomes 1 and Tabs[0]
        // is shown.
        int i = --m_step;
        tabWizard.SelectedTab = tabWizard.Tabs[i - 1];
        InitStepData();
      }
    }

    ///<summary>Cancel button click; close the dialog, with no action.</summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
      // Nothing is written to ForceControl or PropCode on this path.
      DialogResult = DialogResult.Cancel;
      Close();
    }

    ///<summary>Writes new values to the workspace when Finish button is pressed.</summary>
    private void btnFinish_Click(object sender, EventArgs e)
    {
      // Values are parsed again from the controls, so any edits made since step 3 was entered are
      // what gets stored.
      switch (m_axisIndex)
      {
        case 0:
          ForceControl.Fx_TargetForce = double.Parse(txtValue.Text);
          ForceControl.Fx_Mass = double.Parse(lblMass.Text);
          ForceControl.Fx_Damper = double.Parse(lblDamper.Text);
          ForceControl.Fx_Spring = double.Parse(txtSpring.Text);
          PropCode = EForceProps.FX_All;
          break;

        case 1:
          ForceControl.Fy_TargetForce = double.Parse(txtValue.Text);
          ForceControl.Fy_Mass = double.Parse(lblMass.Text);
          ForceControl.Fy_Damper = double.Parse(lblDamper.Text);
          ForceControl.Fy_Spring = double.Parse(txtSpring.Text);
          PropCode = EForceProps.FY_All;
          break;

        case 2:
          ForceControl.Fz_TargetForce = double.Parse(txtValue.Text);
          ForceControl.Fz_Mass = double.Parse(lblMass.Text);
          ForceControl.Fz_Damper = double.Parse(lblDamper.Text);
          ForceControl.Fz_Spring = double.Parse(txtSpring.Text);
          PropCode = EForceProps.FZ_All;
          break;

        case 3:
          ForceControl.Tx_TargetForce = double.Parse(txtValue.Text);
          ForceControl.Tx_Mass = double.Parse(lblMass.Text);
          ForceControl.Tx_Damper = double.Parse(lblDamper.Text);
          ForceControl.Tx_Spring = double.Parse(txtSpring.Text);
          PropCode = EForceProps.TX_All;
          break;

        case 4:
          ForceControl.Ty_TargetForce = double.Parse(txtValue.Text);
          ForceControl.Ty_Mass = double.Parse(lblMass.Text);
          ForceControl.Ty_Damper = double.Parse(lblDamper.Text);
          ForceControl.Ty_Spring = double.Parse(txtSpring.Text);
          PropCode = EForceProps.TY_All;
          break;

        case 5:
          ForceControl.Tz_TargetForce = double.Parse(txtValue.Text);
          ForceControl.Tz_Mass = double.Parse(lblMass.Text);
          ForceControl.Tz_Damper = double.Parse(lblDamper.Text);
          ForceControl.Tz_Spring = double.Parse(txtSpring.Text);
          PropCode = EForceProps.TZ_All;
          break;
      }
      // Marks the whole wizard as completed before the dialog closes with OK.
      m_stepsComplete[m_stepsComplete.Length - 1] = true;// Complete
      DialogResult = DialogResult.OK;
      Close();
    }

    ///<summary>Increment step when Next button is pressed.</summary>
    private void btnNext_Click(object sender, EventArgs e)
    {
      if (m_step < 3)
      {
        // From step 1 the step becomes 2 and Tabs[1] is shown; InitStepData sets the buttons for
        // the new step.
        int i = ++m_step;
        tabWizard.SelectedTab = tabWizard.Tabs[i - 1];
        InitStepData();
        btnPrevious.Enabled = true;
      }
    }

    ///<summary>Teach a start point or retrieve the initial point.</summary>
    private void btnTeach_Click(object sender, EventArgs e)
    {
      var comment = CCaptions.GetCaption(4191);
      var label = CCaptions.GetCaption(4190);
      int pointIndex = -1;
      // m_startPoint is handed to the Teach dialog; on success the step is marked complete and the
      // wizard moves on at once through the Next handler.
      if (AppMain.TeachPoint(-1, label, comment, -1, -1, 0, true, m_startPoint, null, ref pointIndex))
      {
        m_stepsComplete[m_step] = true;
        btnNext_Click(this, null);
      }
    }

    /// <summary>
    /// Executes the force control type.
    /// </summary>
    private void btnExecute_Click(object sender, EventArgs e)
    {
      double target = 0;
      double mass = 0;
      double damper = 0;
      double spring = 0;
      string command = null;
      string reply = null;
      int r;

      // Check the values
      if (!double.TryParse(txtValue.Text, out target) ||
        !double.TryParse(lblMass.Text, out mass) ||
        !double.TryParse(lblDamper.Text, out damper) ||
        !double.TryParse(txtSpring.Text, out spring))
      {
        Utils.MsgBox(CCaptions.GetCaption(3083));// Invalid Values
        return;
      }

      // Short-circuit order means that if the user answers No, neither the motor check nor the
      // axes-locked check runs.
      if (Utils.AskYesNo(CCaptions.GetCaption(4189)) == DialogResult.No ||// Confirm execution.
          AppMain.Controller.CheckMotorsOn(m_robotNumber, 1173) != 0 ||
          AppMain.Controller.CheckAxesLocked(m_robotNumber, 1376) != 0)
      {
        return;
      }

      CRobot robot = AppMain.Robots.CurrRobot;

      // Old samples are cleared before the new run so the actual graph starts empty.
      ClearGraphData();
      // Set the proper tool
      command = String.Format("Tool {0}", cmbTool.Text);

      // The tool number is taken from the combo text and sent as a SPEL Tool command with a 3000
      // ms timeout.
      r = AppMain.Controller.ExecSPELCmd(m_robotNumber, command, ref reply, false, false, false, 3000, false, 0);

      if (r == 0)
      {
        // Returning here skips the status update at the end, so the step flag and Next keep their
        // previous state.
        if (!CheckOKToExecute())// Check axis control state.
        { return; }
        // Get the current robot position
        r = AppMain.Controller.GetCurrPos(m_robotNumber, robot.Arm.CurrentArm, robot.Tool.CurrentTool,
          robot.Local.CurrentLocal, m_startPoint);
        if (r == 0)
        {
          // The sensor reset is followed by a 500 ms delay before FC1001 is deleted and rebuilt.
          command = String.Format("FSet FS{0}.Reset", robot.ForceSensor.Number);
          r = AppMain.Controller.ExecSPELCmd(m_robotNumber, command, ref reply, false, false, false, 3000, false, 0);
          if (r == 0)
          {
            Utils.Delay(500);
            // The old FC1001 object is deleted so SetTempFCValues can set it up again from
            // scratch.
            command = "FDel FC1001";
            r = AppMain.Controller.ExecSPELCmd(m_robotNumber, command, ref reply, false, false, false, 3000, false, 2);
            if (r == 0)
            {
              r = SetTempFCValues(target, mass, damper, spring);
              if (r == 0)
              {
                // Show the Dialog moving the robot
                r = frmImpWizExec.Execute(this);
              }
            }
          }
        }
      }

      // Code 10028 gets its own caption; any other failure shows caption 1834 with the code and
      // its error text.
      if (r == 10028)
      {
        Utils.MsgBox(CCaptions.GetCaption(4200));
      }
      else if (r != 0)
      {
        Utils.MsgBox(String.Format(CCaptions.GetCaption(1834), r, AppMain.Controller.GetErrorMsg(r)));// Error
      }

      // The step counts as done, and Next is enabled, only when every stage returned 0.
      m_stepsComplete[m_step] = r == 0;
      btnNext.Enabled = r == 0;
      m_updateGraph = true;
    }

    ///<summary>Update the values based on the slider position.</summary>
    private void tbResponse_Scroll(object sender, EventArgs e)
    {
      string format, str;
      int r;
      format = "0.000";
      // Get the updated mass and damping values
      float mass = 0, damper = 0;
      // The flag sent is inverted: 0 for force axes and 1 for torque axes.
      int boolMonitorForce = m_monitorForce ? 0 : 1;
      // The slider position is combined with the mass and damper captured at axis selection, not
      // with the values shown now.
      r = AppMain.Controller.GetImpWizSliderValues(m_robotNumber, boolMonitorForce, tbResponse.Value,
        (float)m_initMass, (float)m_initDamper, ref mass, ref damper);
      if (r == 0)
      {
        lblMass.Text = mass.ToString(format);
        lblDamper.Text = damper.ToString(format);
      }
      else
      {
        // On failure the labels keep their old values and the code is only logged.
        str = string.Format("GetImpWizSliderValues error = {0}", r);
        AppMain.Debugger.LogMsg(str, false, true);
      }
    }

    /// <summary>
    /// This event updates the impedance wizard with the values of the currently selected force control
    /// types axis.
    /// </summary>
    private void cmbTargetAxis_SelectedIndexChanged(object sender, EventArgs e)
    {
      string format, labelText = null, yAxisTitle = null;
      string forceDamperUnits, forceSpringUnits, forceTargetUnits, forceMassUnits;
      string torqueTargetUnits;
      double tForce = 0;
      double mass = 0;
      double damper = 0;
      double spring = 0;

      format = "0.000";

      // Captions 4124 and 4126 are format strings for the graph y-axis titles, filled with the
      // force or torque target units.
      forceTargetUnits = String.Format(CCaptions.GetCaption(4124),
        AppMain.ForceGuide.Force.ForceTargetUnits);
      torqueTargetUnits = String.Format(CCaptions.GetCaption(4126),
        AppMain.ForceGuide.Force.TorqueTargetUnits);

      // The selected item is cast to SListItem, and its Value is taken as the axis index.
      m_axisIndex = ((SListItem)cmbTargetAxis.SelectedItem).Value;
      switch (m_axisIndex)
      {
        case 0:// X
          tForce = ForceControl.Fx_TargetForce;
          spring = ForceControl.Fx_Spring;
          mass = ForceControl.Fx_Mass;
          damper = ForceControl.Fx_Damper;
          labelText = "FX";
          yAxisTitle = forceTargetUnits;
          m_monitorForce = true;
          break;
        case 1:// Y
          tForce = ForceControl.Fy_TargetForce;
          spring = ForceControl.Fy_Spring;
          mass = ForceControl.Fy_Mass;
          damper = ForceControl.Fy_Damper;
          labelText = "FY";
          yAxisTitle = forceTargetUnits;
          m_monitorForce = true;
          break;
        case 2:// Z
          tForce = ForceControl.Fz_TargetForce;
          spring = ForceControl.Fz_Spring;
          mass = ForceControl.Fz_Mass;
          damper = ForceControl.Fz_Damper;
          labelText = "FZ";
          yAxisTitle = forceTargetUnits;
          m_monitorForce = true;
          break;
        case 3:// X
          tForce = ForceControl.Tx_TargetForce;
          spring = ForceControl.Tx_Spring;
          mass = ForceControl.Tx_Mass;
          damper = ForceControl.Tx_Damper;
          labelText = "TX";
          yAxisTitle = torqueTargetUnits;
          m_monitorForce = false;
          break;
        case 4:// Y
          tForce = ForceControl.Ty_TargetForce;
          spring = ForceControl.Ty_Spring;
          mass = ForceControl.Ty_Mass;
          damper = ForceControl.Ty_Damper;
          labelText = "TY";
          yAxisTitle = torqueTargetUnits;
          m_monitorForce = false;
          break;
        case 5:// Z
          tForce = ForceControl.Tz_TargetForce;
          spring = ForceControl.Tz_Spring;
          mass = ForceControl.Tz_Mass;
          damper = ForceControl.Tz_Damper;
          labelText = "TZ";
          yAxisTitle = torqueTargetUnits;
          m_monitorForce = false;
          break;
        // Any other value leaves every number at 0 and m_monitorForce unchanged.
        default:
          break;
      }

      // Changing this text raises TextChanged, which rescales the graphs; the explicit ScaleGraphs
      // call at the end still covers the case where the text stays the same.
      txtValue.Text = tForce.ToString(format);
      txtSpring.Text = spring.ToString(format);
      lblMass.Text = mass.ToString(format);
      lblDamper.Text = damper.ToString(format);

      if (m_monitorForce)
      {
        lblForce.Text = CCaptions.GetCaption(4168);
        forceTargetUnits = AppMain.ForceGuide.Force.ForceTargetUnits;
        forceMassUnits = AppMain.ForceGuide.Force.ForceMassUnits;
        forceDamperUnits = AppMain.ForceGuide.Force.ForceDamperUnits;
        forceSpringUnits = AppMain.ForceGuide.Force.ForceSpringUnits;
        graphIdeal.Title = CCaptions.GetCaption(4164);
        graphActual.Title = CCaptions.GetCaption(4166);
      }
      else
      {
        lblForce.Text = CCaptions.GetCaption(4169);
        forceTargetUnits = AppMain.ForceGuide.Force.TorqueTargetUnits;
        forceMassUnits = AppMain.ForceGuide.Force.TorqueMassUnits;
        forceDamperUnits = AppMain.ForceGuide.Force.TorqueDamperUnits;
        forceSpringUnits = AppMain.ForceGuide.Force.TorqueSpringUnits;
        graphIdeal.Title = CCaptions.GetCaption(4165);
        graphActual.Title = CCaptions.GetCaption(4167);
      }
      lblForceUnits.Text = forceTargetUnits;
      lblMassUnits.Text = forceMassUnits;
      lblDamperUnits.Text = forceDamperUnits;
      lblSpringUnits.Text = forceSpringUnits;

      m_graphIdealSeries.LabelText = labelText;
      graphIdeal.YAxis.Title = yAxisTitle;
      m_graphActualSeries.LabelText = labelText;
      graphActual.YAxis.Title = yAxisTitle;

      // These become the base values for every later slider calculation on this axis.
      m_initMass = mass;
      m_initDamper = damper;

      // Runs after m_monitorForce has been updated, so the right range table is used.
      ScaleGraphs();
    }

    /// <summary>
    /// The same filter is used on txtSpring.
    /// </summary>
    private void txtValue_KeyPress(object sender, KeyPressEventArgs e)
    {
      string keyStr;
      // Let copy, backspace, paste and cut through.
      if (e.KeyChar == (char)3 || e.KeyChar == '\b' || e.KeyChar == (char)22 || e.KeyChar == (char)24)
      { return; }
      keyStr = e.KeyChar.ToString();
      // Any other key that is not a digit, "." or "-" becomes '\0' and is dropped; the position
      // and number of "-" and "." are not checked, so text that later fails to parse can still be
      // typed.
      if (!Char.IsDigit(e.KeyChar) && (keyStr != ".") && (keyStr != "-"))
      { e.KeyChar = '\0'; }
    }

    /// <summary>
    /// Spring has no TextChanged handler, so editing it never rescales the graphs.
    /// </summary>
    private void txtSpring_KeyPress(object sender, KeyPressEventArgs e)
    {
      string keyStr;
      // Let copy, backspace, paste and cut through.
      if (e.KeyChar == (char)3 || e.KeyChar == '\b' || e.KeyChar == (char)22 || e.KeyChar == (char)24)
      { return; }
      keyStr = e.KeyChar.ToString();
      if (!Char.IsDigit(e.KeyChar) && (keyStr != ".") && (keyStr != "-"))
      { e.KeyChar = '\0'; }
    }

    /// <summary>
    /// Needed when the dialog is re-opened.
    /// </summary>
    void frmImpedanceWizard_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Detaches the data handler from the controller's FM1NewData event so a closed form no
      // longer receives data and reopening does not attach the handler twice.
      AppMain.Controller.FM1NewData -= FM1NewData;
    }

    /// <summary>
    /// Updates the graphs with any new graph data.
    /// </summary>
    private void tmrUpdate_Tick(object sender, EventArgs e)
    {
      // Repaints happen at most once per timer tick (200 ms in the designer), however often the
      // flag was set in between.
      if (m_updateGraph)
      {
        graphIdeal.Refresh();
        graphActual.Refresh();
        m_updateGraph = false;
      }
    }

    void frmImpedanceWizard_HelpButtonClicked(object sender, CancelEventArgs e)
    {
      // Cancelling the event stops the default help-cursor mode and opens the wizard's help topic
      // directly.
      e.Cancel = true;
      AppMain.ShowHelp(EHelpID.ForceImpWiz);
    }

    private void frmImpedanceWizard_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      AppMain.ShowHelp(EHelpID.ForceImpWiz);
    }

    private void txtValue_TextChanged(object sender, EventArgs e)
    {
      // An empty field skips rescaling, so clearing the box before typing a new value leaves the
      // graphs as they were.
      if (string.IsNullOrEmpty(txtValue.Text))
      { return; }
      ScaleGraphs();
    }

    private void frmImpedanceWizard_Shown(object sender, EventArgs e)
    {
      Utils.SetCursor(Cursors.Default);
    }
  }// End class frmImpedanceWizard
}// End namespace

using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using beldaNor;
using ecForce;

namespace beldaTo
{
  partial class frmImpedanceWizard : Form
  {
    // Force monitor object the wizard records with (FM1), and the points the actual graph holds
    // at the 0.03 s spacing of the ideal graph.
    private static int IMPWIZ_FMNUMBER = 1;
    private static int ACTUAL_GRAPH_POINTS = 1000;

    ///<summary>The robot the impedance is adjusted for.</summary>
    public int RobotNumber
    {
      get { return m_robotNumber; }
      set { m_robotNumber = value; }
    }

    ///<summary>Sets up the steps, the axis list and the two graphs, and starts on step 1.</summary>
    private void frmImpedanceWizard_Load(object sender, EventArgs e)
    {
      CCaptions.LoadCaptions(Controls);
      CancelButton = btnCancel;

      if (m_robotNumber <= 0)
      {
        m_robotNumber = AppMain.Robots.CurrRobotNum;
      }
      m_fmObjIndex = IMPWIZ_FMNUMBER;
      m_startPoint = new CRobotPoint();
      m_stepsComplete = new bool[NUM_OF_STEPS + 1];
      m_step = 1;
      m_graphTargetScale = 1;

      m_graphIdealPoints = graphIdeal.AddSeries(91, "", Color.Blue, 1);
      m_graphIdealSeries = graphIdeal.Series[graphIdeal.Series.Count - 1];
      m_graphActualPoints = graphActual.AddSeries(ACTUAL_GRAPH_POINTS, "", Color.Red, 1);
      m_graphActualSeries = graphActual.Series[graphActual.Series.Count - 1];
      graphIdeal.XAxis.RangeMin = 0;
      graphActual.XAxis.RangeMin = 0;
      ClearGraphData();

      // The axis the property code names is selected first; the whole object starts on Fx.
      string[] axes = { "Fx", "Fy", "Fz", "Tx", "Ty", "Tz" };
      for (int i = 0; i < axes.Length; i++)
      {
        cmbTargetAxis.Items.Add(new SListItem(axes[i], i));
      }
      int axis = (int)PropCode - (int)EForceProps.FX_All;
      cmbTargetAxis.SelectedIndex = (axis >= 0 && axis < axes.Length) ? axis : 0;

      AppMain.Controller.FM1NewData += FM1NewData;

      tabWizard.SelectedTab = tabWizard.Tabs[0];
      InitStepData();
      Utils.MyPerformScaling(this);
      AppMain.CenterOnMainForm(this);
      tmrUpdate.Enabled = true;
    }

    /// <summary>
    /// New force monitor data, a run of 52-byte records: the step ID (Int32), then FX to TZ and
    /// the position differences (Single each). While recording, the value of the wizard's axis is
    /// added to the actual graph.
    /// </summary>
    private void FM1NewData(object sender, CController.FM1NewDataEventArgs e)
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new CController.FM1NewDataEventHandler(FM1NewData), new object[] { sender, e });
        return;
      }
      if (!m_recording || e.Data == null || e.RobotNumber != m_robotNumber)
      {
        return;
      }
      BinaryReader reader = new BinaryReader(new MemoryStream(e.Data));
      float[] values = new float[12];
      while (reader.BaseStream.Length - reader.BaseStream.Position >= 52 && m_dataIndex < m_graphActualPoints.Length)
      {
        reader.ReadInt32();
        for (int k = 0; k < values.Length; k++)
        {
          values[k] = reader.ReadSingle();
        }
        m_graphActualPoints[m_dataIndex] = new PointF(m_dataIndex * 0.03f, values[m_axisIndex]);
        m_dataIndex++;
      }
      m_graphActualSeries.DataCount = m_dataIndex;
      m_updateGraph = true;
    }
  }

  /// <summary>
  /// Runs the test move of the impedance wizard while it shows: the robot goes to the start
  /// point, the monitor records, and the wizard's force control (FC1001) runs for the recording
  /// time. Stop ends the recording early.
  /// </summary>
  internal class frmImpWizExec : Form
  {
    // Seconds of force control, the length of the ideal graph.
    private static int EXEC_TIME = 3;

    private frmImpedanceWizard m_wizard;
    private Label lblMsg;
    private Button btnStop;
    private int m_result;

    private frmImpWizExec(frmImpedanceWizard wizard)
    {
      m_wizard = wizard;
      lblMsg = new Label();
      lblMsg.Dock = DockStyle.Fill;
      lblMsg.TextAlign = ContentAlignment.MiddleCenter;
      btnStop = new Button();
      btnStop.Dock = DockStyle.Bottom;
      btnStop.Text = CCaptions.GetCaption(4121);
      btnStop.Click += delegate { m_wizard.StopRecording(); };
      ClientSize = new Size(260, 90);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      ControlBox = false;
      StartPosition = FormStartPosition.CenterParent;
      Text = wizard.Text;
      Controls.Add(lblMsg);
      Controls.Add(btnStop);
      Shown += new EventHandler(frmImpWizExec_Shown);
    }

    ///<summary>Runs the test move; returns 0 or the first controller error.</summary>
    public static int Execute(frmImpedanceWizard wizard)
    {
      using (frmImpWizExec frm = new frmImpWizExec(wizard))
      {
        frm.ShowDialog(wizard);
        return frm.m_result;
      }
    }

    private void frmImpWizExec_Shown(object sender, EventArgs e)
    {
      ecCore appMain = m_wizard.AppMain;
      int robotNumber = m_wizard.RobotNumber;
      string reply = null;
      string cmd = string.Format("Go {0}", m_wizard.StartPoint.GetXYString(true, appMain.Robots[robotNumber].Type));
      lblMsg.Text = cmd;
      Utils.MyDoEvents();
      int r = appMain.Controller.ExecSPELCmd(robotNumber, cmd, ref reply, false, false, false, 30000, false, 0);
      if (r == 0)
      {
        m_wizard.StartRecording();
        cmd = string.Format("FCKeep FC1001, {0}", EXEC_TIME);
        lblMsg.Text = cmd;
        Utils.MyDoEvents();
        r = appMain.Controller.ExecSPELCmd(robotNumber, cmd, ref reply, false, false, false, (EXEC_TIME + 10) * 1000, false, 0);
        m_wizard.StopRecording();
      }
      m_result = r;
      Close();
    }
  }
}

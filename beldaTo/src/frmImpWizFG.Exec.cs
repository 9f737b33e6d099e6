using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ecForce;

namespace beldaTo
{
    partial class frmImpWizFG : System.Windows.Forms.Form
    {
        // Most trials the trial list offers; the result graph has one series per trial.
        private static int MAX_TRIALS = 8;

        // Points recorded per trial.
        private static int TRIAL_POINTS = 5000;

        private static Color[] TRIAL_COLORS = { Color.Green, Color.Blue, Color.Red, Color.Orange, Color.Purple, Color.Brown, Color.Teal, Color.Black };

        /// <summary>
        /// The force or torque axis the firmness is found for: the axis of the property, or for
        /// the whole object the axis it presses along.
        /// </summary>
        public string ForceAxisName
        {
            get { return m_forceAxis.ToString(); }
        }

        /// <summary>
        /// Sets up the three steps: the axis and its press force ranges from the object, the trial
        /// and time lists, one result series per trial, and the start on step 1.
        /// </summary>
        private void frmImpWizFG_Load(System.Object sender, System.EventArgs e)
        {
            beldaNor.CCaptions.LoadCaptions(this.Controls);
            CancelButton = btnCancel;

            m_robotNumber = FGObject.Sequence.RobotNumber;
            m_fmObjIndex = FGIMPWIZ_FMNUMBER;
            m_startPoint = new beldaNor.CRobotPoint();
            m_stepsComplete = new bool[NUM_OF_STEPS + 1];
            m_step = 1;

            if (PropCode >= EForceProps.EFMASSFX && PropCode <= EForceProps.EFMASSTZ)
                m_forceAxis = (EForceAxis)(PropCode - EForceProps.EFMASSFX + 1);
            else
                m_forceAxis = (EForceAxis)((int)FGObject.PressOrient / 2 + 1);
            m_monitorForce = m_forceAxis <= EForceAxis.Fz;
            m_rangeUnits = m_monitorForce ? FGObject.Force.ForceTargetUnits : FGObject.Force.TorqueTargetUnits;

            // The target force points the way the object presses: 1 to 50 N (100 to 5000 N*mm for
            // a torque), negative when it presses along the minus axis.
            double limit = m_monitorForce ? 50 : 5000;
            double least = m_monitorForce ? 1 : 100;
            bool minus = ((int)FGObject.PressOrient % 2) == 1;
            m_minForce = minus ? -limit : least;
            m_maxForce = minus ? -least : limit;
            lblForceRange.Text = string.Format("({0} - {1})", m_minForce, m_maxForce);
            lblForceUnits.Text = m_rangeUnits;
            lblMaxForceUnits.Text = m_rangeUnits;

            double pressForce = GetAxisPressForce();
            if (pressForce < m_minForce || pressForce > m_maxForce)
                pressForce = minus ? -10 * least : 10 * least;
            txtPressForce.Text = pressForce.ToString("0.000");
            txtPressForce.ReadOnly = FGObject.ObjectType != EFGObjectType.Press;
            txtMaxForce.Text = (2 * pressForce).ToString("0.000");
            lblDirection.Text = GetMotionDirection();
            UpdateMaxForce();

            graphResults.Title = FGObject.Name;
            graphResults.XAxis.RangeMin = 0;
            graphResults.YAxis.Title = m_rangeUnits;
            for (int i = 0; i < MAX_TRIALS; i++)
                graphResults.AddSeries(TRIAL_POINTS, (i + 1).ToString(), TRIAL_COLORS[i], 1);

            InitTrialGrid();
            for (int i = 2; i <= MAX_TRIALS; i++)
                cmbTrials.Items.Add(i.ToString());
            for (int i = 1; i <= 5; i++)
                cmbTimePerTrial.Items.Add(i.ToString());
            cmbTimePerTrial.SelectedIndex = 1;
            cmbTrials.SelectedIndex = 3;

            AppMain.Controller.FM2NewData += FM2NewData;

            tabWizard.SelectedTab = tabWizard.Tabs[0];
            InitStepData();
            beldaNor.Utils.MyPerformScaling(this);
            AppMain.CenterOnMainForm(this);
            tmrUpdate.Enabled = true;
        }

        /// <summary>Stores the chosen trial's value in the object's property.</summary>
        private void btnFinish_Click(System.Object sender, System.EventArgs e)
        {
            FGObject.SetPropValue(PropCode, m_selectedValue);
            m_stepsComplete[NUM_OF_STEPS] = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>Enables the buttons of the current step (1 to 3) and fills its page.</summary>
        private void InitStepData()
        {
            switch (m_step)
            {
                case 1:
                    btnPrevious.Enabled = false;
                    btnTeach.Enabled = true;
                    btnNext.Enabled = m_stepsComplete[m_step];
                    btnFinish.Enabled = false;
                    break;

                case 2:
                    btnPrevious.Enabled = true;
                    btnTeach.Enabled = false;
                    btnNext.Enabled = m_stepsComplete[m_step];
                    btnFinish.Enabled = false;
                    lblDirection.Text = GetMotionDirection();
                    UpdateTrialData();
                    break;

                case 3:
                    lblFinishSeq.Text = FGObject.Sequence.Name;
                    lblFinishObj.Text = FGObject.Name;
                    lblFinishProp.Text = PropCode.ToString();
                    lblPrevValue.Text = FGObject.GetPropValue(PropCode).ToString("0.00");
                    lblNewValue.Text = m_selectedValue.ToString("0.00");
                    btnFinish.Enabled = true;
                    btnNext.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Writes the wizard's force control object: the axis enabled and its target force, on
        /// the controller, before the trials run.
        /// </summary>
        private int SetTempFCValues()
        {
            string reply = null;
            double target;
            if (!double.TryParse(txtPressForce.Text, out target))
                return 3083;
            string cmd = string.Format("FSet FC{0}.{1}_Enabled, True", FGIMPWIZ_FCNUMBER, m_forceAxis);
            int r = AppMain.Controller.ExecSPELCmd(m_robotNumber, cmd, ref reply, false, false, false, 10000, false, 2);
            if (r == 0)
            {
                cmd = string.Format(CultureInfo.InvariantCulture, "FSet FC{0}.{1}_TargetForce, {2:0.000}", FGIMPWIZ_FCNUMBER, m_forceAxis, target);
                r = AppMain.Controller.ExecSPELCmd(m_robotNumber, cmd, ref reply, false, false, false, 10000, false, 2);
            }
            return r;
        }

        /// <summary>
        /// Starts the force monitor data of the robot's sensor for the wizard's monitor object on
        /// channel 1.
        /// </summary>
        private void StartRecvMonitorData()
        {
            CForce force = FGObject.Force;
            CFCMonitor monitor = new CFCMonitor(force, FGIMPWIZ_FMNUMBER);
            monitor.Defined = true;
            monitor.ForceSensor = AppMain.Robots[m_robotNumber].ForceSensor.Number;
            monitor.CoordinateSystem = FGIMPWIZ_FCSNUMBER;
            CFCCoordSys coordSys = new CFCCoordSys(force, FGIMPWIZ_FCSNUMBER);
            AppMain.ForceGuide.FGImpWizReceivingData = true;
            int r = AppMain.ForceGuide.StartRecvFMMonitorData(m_robotNumber, monitor.ForceSensor, null, monitor, coordSys);
            if (r == 0)
            {
                m_receivingData = true;
            }
            else
            {
                AppMain.ForceGuide.FGImpWizReceivingData = false;
                beldaNor.Utils.MsgBox(string.Format(beldaNor.CCaptions.GetCaption(4204), r, AppMain.Controller.GetErrorMsg(r)));
            }
        }

        /// <summary>
        /// New monitor data: while a trial records, the axis values queued for the wizard go to
        /// that trial's series, timed from the trial's first sample.
        /// </summary>
        private void FM2NewData(object sender, CController.FM2NewDataEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CController.FM2NewDataEventHandler(FM2NewData), new object[] { sender, e });
                return;
            }
            AppMain.ForceGuide.LockFM2Que();
            try
            {
                SFGMonitorData data;
                while ((data = AppMain.ForceGuide.GetFM2Data(0)) != null)
                {
                    if (!m_recording || m_currentTrial >= graphResults.Series.Count)
                        continue;
                    beldaNor.ecGraph.CSeries series = graphResults.Series[m_currentTrial];
                    foreach (float[] sample in data.Samples)
                    {
                        if (m_dataIndex >= series.Points.Length)
                            break;
                        series.Points[m_dataIndex] = new PointF(m_dataIndex * data.Interval, sample[(int)m_forceAxis]);
                        m_dataIndex++;
                    }
                    series.DataCount = m_dataIndex;
                    m_updateGraph = true;
                }
            }
            finally
            {
                AppMain.ForceGuide.UnlockFM2Que();
            }
        }

        /// <summary>The direction of the motion, as "Tool 1 -Fz".</summary>
        private string GetMotionDirection()
        {
            double target;
            string sign = (double.TryParse(txtPressForce.Text, out target) && target < 0) ? "-" : "+";
            return string.Format("Tool {0} {1}{2}", FGObject.Sequence.RobotTool, sign, m_forceAxis);
        }

        /// <summary>
        /// The max force lies between the target force and ten times it (for a negative target
        /// the bounds swap: from -1 to -10 for a target of -1).
        /// </summary>
        private void UpdateMaxForce()
        {
            double target;
            if (!double.TryParse(txtPressForce.Text, out target))
                return;
            m_minMaxForce = target;
            m_maxMaxForce = 10 * target;
            lblMaxForceRange.Text = string.Format("({0:0.0} - {1:0.0})", m_minMaxForce, m_maxMaxForce);
        }

        private double GetAxisPressForce()
        {
            switch (m_forceAxis)
            {
                case EForceAxis.Fx: return FGObject.Fx_PressForce;
                case EForceAxis.Fy: return FGObject.Fy_PressForce;
                case EForceAxis.Fz: return FGObject.Fz_PressForce;
                case EForceAxis.Tx: return FGObject.Tx_PressForce;
                case EForceAxis.Ty: return FGObject.Ty_PressForce;
                default: return FGObject.Tz_PressForce;
            }
        }
    }

    /// <summary>
    /// Runs the wizard's trials while showing their progress: for each trial the robot goes back
    /// to the start point, the trial's mass and damper are set, and the force control runs for
    /// the time per trial while the monitor data is recorded. Stop ends after the current trial.
    /// </summary>
    internal class frmImpWizFGExec : Form
    {
        private frmImpWizFG m_wizard;
        private Label lblTrial;
        private Button btnStop;
        private bool m_stop;
        private int m_result;

        private frmImpWizFGExec(frmImpWizFG wizard)
        {
            m_wizard = wizard;
            lblTrial = new Label();
            lblTrial.Dock = DockStyle.Fill;
            lblTrial.TextAlign = ContentAlignment.MiddleCenter;
            btnStop = new Button();
            btnStop.Dock = DockStyle.Bottom;
            btnStop.Text = beldaNor.CCaptions.GetCaption(4121);
            btnStop.Click += delegate { m_stop = true; };
            ClientSize = new Size(260, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = wizard.Text;
            Controls.Add(lblTrial);
            Controls.Add(btnStop);
            Shown += new EventHandler(frmImpWizFGExec_Shown);
        }

        /// <summary>Runs the trials; returns 0 or the first controller error.</summary>
        public static int Execute(frmImpWizFG wizard)
        {
            using (frmImpWizFGExec frm = new frmImpWizFGExec(wizard))
            {
                frm.ShowDialog(wizard);
                return frm.m_result;
            }
        }

        private void frmImpWizFGExec_Shown(object sender, EventArgs e)
        {
            ecCore appMain = m_wizard.AppMain;
            int robotNumber = m_wizard.FGObject.Sequence.RobotNumber;
            string reply = null;
            int r = 0;
            for (int trial = 0; trial < m_wizard.NumberOfTrials && r == 0 && !m_stop; trial++)
            {
                lblTrial.Text = string.Format("{0} / {1}", trial + 1, m_wizard.NumberOfTrials);
                beldaNor.Utils.MyDoEvents();
                m_wizard.CurrentTrial = trial;
                float mass = 0, damper = 0, gain = 0;
                m_wizard.GetTrialParams(trial, ref mass, ref damper, ref gain);
                string cmd = string.Format("Go {0}", m_wizard.StartPoint.GetXYString(true, appMain.Robots[robotNumber].Type));
                r = appMain.Controller.ExecSPELCmd(robotNumber, cmd, ref reply, false, false, false, 30000, false, 0);
                if (r == 0)
                {
                    cmd = string.Format(CultureInfo.InvariantCulture, "FSet FC{0}.{1}, 0, {2:0.000}, {3:0.000}", frmImpWizFG.FGIMPWIZ_FCNUMBER, m_wizard.ForceAxisName, damper, mass);
                    r = appMain.Controller.ExecSPELCmd(robotNumber, cmd, ref reply, false, false, false, 10000, false, 2);
                }
                if (r == 0)
                {
                    m_wizard.StartRecording();
                    cmd = string.Format("FCKeep FC{0}, {1}", frmImpWizFG.FGIMPWIZ_FCNUMBER, m_wizard.TimePerTrial);
                    r = appMain.Controller.ExecSPELCmd(robotNumber, cmd, ref reply, false, false, false, (m_wizard.TimePerTrial + 10) * 1000, false, 0);
                    m_wizard.StopRecording();
                }
            }
            m_result = r;
            Close();
        }
    }
}

/*
 * Streams force and torque, or position difference, samples from a robot controller into two
 * three-line graphs and a statistics table. Load builds six 334-point buffers on a fixed 0.03 s
 * time base and restores saved settings, and the robot, force file and monitor object lists fill
 * one another through their handlers. StartRecvMonitorData sends monitor and coordinate blocks;
 * FM1NewData then moves each data batch onto the form's thread and writes it into the buffers.
 * Live mode scrolls and keeps running statistics, record mode waits for a trigger and fills for
 * CalcData, and a 200 ms timer does the redrawing.
 */
namespace beldaTo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using beldaNor;
    using ecForce;

    internal partial class frmForceMonitor : Form
    {
        // Fields
        private Panel panGraph;
        /// <summary>
        /// Upper graph. Its three series show FX, FY and FZ, or DX, DY and DZ in
        /// position-difference mode, and are drawn from the first three of the six point buffers.
        /// </summary>
        private ecGraph graph1;
        /// <summary>
        /// Lower graph. Its series show TX, TY and TZ, or DAX, DAY and DAZ, drawn from the last
        /// three point buffers, with the same colors as the upper graph's matching axes.
        /// </summary>
        private ecGraph graph2;
        private ecButton btnPreferences;
        private ecLabel lblTitle;
        private HScrollBar hsGraph;
        private ecButton btnRecord;
        private ecRadioButton optLive;
        private ecRadioButton optRecord;
        private ecLabel lblForceScale;
        private ecComboBox cmbForceScale;
        private ecComboBox cmbTorqueScale;
        private ecLabel lblTorqueScale;
        private ecComboBox cmbTimeScale;
        private ecLabel lblTimeScale;
        private Timer tmrUpdate;
        public ctlForceEditor m_ctlForceEditor;
        private ecGroupBox gboxPrefs;
        private ecComboBox cmbSensor;
        private ecLabel lblSensor;
        private ecGroupBox gboxTrigger;
        private ecLabel lblUpperLevelUnits;
        private ecLabel lblLowerLevelUnits;
        private ecLabel lblPercent;
        private ecLabel lblTiming;
        private NumericUpDown numPreTrigger;
        private ecLabel lblPreTrigger;
        private ecTextBox txtUpperLevel;
        private ecLabel lblUpperLevel;
        private ecTextBox txtLowerLevel;
        private ecLabel lblLowerLevel;
        private ecComboBox cmbSource;
        private ecLabel lblSource;
        private ecCheckBox chkAxis6;
        private ecCheckBox chkAxis5;
        private ecCheckBox chkAxis4;
        private ecCheckBox chkAxis3;
        private ecCheckBox chkAxis2;
        private ecCheckBox chkAxis1;
        private ecLabel lblAxesToDisplay;
        private ecRadioButton optPosDiff;
        private ecRadioButton optForce;
        private ecLabel lblDataToDisplay;
        private ecComboBox cmbForceMonObj;
        private ecLabel lblForceMonObj;
        private ecComboBox cmbForceFile;
        private ecLabel lblForceFile;
        private ecComboBox cmbRobot;
        private ecLabel lblRobot;
        private ecRadioButton optOutside;
        private ecRadioButton optInside;
        private ecButton btnResetSensor;
        private DataGridView dgData;
        private DataGridViewTextBoxColumn ColData;
        private DataGridViewTextBoxColumn FX;
        private DataGridViewTextBoxColumn FY;
        private DataGridViewTextBoxColumn FZ;
        private DataGridViewTextBoxColumn TX;
        private DataGridViewTextBoxColumn TY;
        private DataGridViewTextBoxColumn TZ;
        private ecTextBox txtStepID;
        private ecLabel lblStepID;
        private ecGroupBox gboxData;
        private ecLabel lblDataTitle;
        private Panel panel2;
        private ecTextBox txtEnd;
        private ecRadioButton optEndStepID;
        private ecRadioButton optEndTime;
        private ecLabel lblDataEnd;
        private Panel panStart;
        private ecTextBox txtStart;
        private ecRadioButton optStartStepID;
        private ecRadioButton optStartTime;
        private ecLabel lblDataStart;
        private Panel panControls;
        private IContainer components;
        /// <summary>
        /// Application object that Load and nearly every handler reach through for the controller,
        /// project, robots, force settings and captions. It has to be set before the form loads,
        /// because Load reads it at once.
        /// </summary>
        public ecCore AppMain;
        /// <summary>
        /// Window handle of an owner form. 0 leaves the form unowned, and any other value is
        /// applied in Load through SetWindowLong, so a caller must set it after construction and
        /// before the form is shown.
        /// </summary>
        public int OwnerHwnd;
        /// <summary>
        /// Six point buffers, graph 1 series 1 through graph 2 series 3. Load gives them their X
        /// values once; later code writes only Y. All six share one index, so index i is the same
        /// instant on every axis.
        /// </summary>
        private PointF[] m_g1s1Points;
        private PointF[] m_g1s2Points;
        private PointF[] m_g1s3Points;
        private PointF[] m_g2s1Points;
        private PointF[] m_g2s2Points;
        private PointF[] m_g2s3Points;
        /// <summary>
        /// Number of filled points, also copied into each series' DataCount. It stops growing at
        /// the buffer length, 334, and is reset to 0 when live mode starts or a recording begins.
        /// </summary>
        private int m_dataIndex;
        /// <summary>
        /// Six accumulators in FX to TZ order, matching table columns 1 to 6 and the buffer order.
        /// Live data feeds them in FM1NewData; for recordings CalcData refills them over the chosen
        /// range.
        /// </summary>
        private SForceData[] m_forceData;
        /// <summary>
        /// Set when closing starts. FM1NewData drops any data batch that reaches the form after
        /// that.
        /// </summary>
        private bool m_closing;
        /// <summary>
        /// When true, FM1NewData drops incoming data. Load sets it to false.
        /// </summary>
        private bool m_dataUpdateDisabled;
        /// <summary>
        /// Tracks whether FM1NewData is subscribed to the controller's data event, so a second
        /// subscribe or unsubscribe call does nothing.
        /// </summary>
        private bool m_dataEventsEnabled;
        private bool m_endByTime;
        private float m_endTime;
        private int m_endStepID;
        /// <summary>
        /// Monitor object number sent to the controller and used to index the editor's monitor
        /// list. The force file, monitor object and robot handlers change it.
        /// </summary>
        private int m_forceMonObjIndex;
        /// <summary>
        /// Scale list positions remembered for each of four lists (force, position, torque,
        /// rotation), so switching between force and position data restores the last choice for
        /// each. All four are saved on close and read back in Load.
        /// </summary>
        private int m_forceScaleSelection;
        private int m_posScaleSelection;
        private int m_rotScaleSelection;
        private int m_torqueScaleSelection;
        private ecGraph.CSeries[] m_graph1Series;
        private ecGraph.CSeries[] m_graph2Series;
        /// <summary>
        /// True in live mode. FM1NewData then scrolls a full buffer instead of stopping, and feeds
        /// the statistics. The Live option sets it and the Record option clears it.
        /// </summary>
        private bool m_liveActive;
        /// <summary>
        /// Chooses which six values of each record are plotted: forces when true, position
        /// differences when false. The data type option handlers set it.
        /// </summary>
        private bool m_monitorForce;
        private bool m_prefsDisplayed;
        /// <summary>
        /// True only after the controller accepted a start request, so the start and stop methods
        /// each run at most once in a row.
        /// </summary>
        private bool m_receivingData;
        /// <summary>
        /// True between the start and stop presses of the Record button. FM1NewData accepts data
        /// while this or live mode is on.
        /// </summary>
        private bool m_recording;
        /// <summary>
        /// Robot number passed with each controller call; 0 when the robot list's none entry is
        /// chosen.
        /// </summary>
        private int m_robotNumber;
        private int m_sensorNumber;
        private bool m_startByTime;
        private float m_startTime;
        private int m_startStepID;
        /// <summary>
        /// Last step ID seen in a recording. A mark is added whenever an incoming step ID differs
        /// from it. ClearGraphData resets it to 0, so a first record whose step ID is 0 gets no
        /// mark.
        /// </summary>
        private int m_stepID;
        /// <summary>
        /// Set by FM1NewData when a recording fills the buffer. The timer tick clears it and stops
        /// the recording, so the stop and its message box run from the timer, not from inside the
        /// data handler.
        /// </summary>
        private bool m_stopRecording;
        /// <summary>
        /// Width of the visible time window in seconds. The scroll handler adds it to the scroll
        /// offset to get the window's right edge.
        /// </summary>
        private double m_timeScale;
        /// <summary>
        /// False until the trigger condition is met in a recording; records that arrive before that
        /// are discarded.
        /// </summary>
        private bool m_triggered;
        /// <summary>
        /// Selected trigger source index, 0 to 7. TriggerReached, the level fields and the closing
        /// handler all read it.
        /// </summary>
        private int m_triggerIndex;
        private bool m_triggerInside;
        private float m_triggerLowerLevel;
        private float m_triggerUpperLevel;
        /// <summary>
        /// Step ID that starts a recording when the source is 7. It is parsed from the text box
        /// when Record is pressed and saved on close.
        /// </summary>
        private int m_triggerStepID;
        private STriggerLevels[] m_triggerLevels;
        /// <summary>
        /// Redraw requests for the graphs and the table. Handlers set them, and the timer tick does
        /// the work and clears them.
        /// </summary>
        private bool m_updateGraphs;
        private bool m_updateData;

        // Methods
        public frmForceMonitor()
        {
            // Set only after InitializeComponent completes. If that call throws, the finally block
            // disposes the half-built form before the exception leaves the constructor.
            bool disposeSucceed = false;
            
            try
            {
                this.InitializeComponent();
                // Reset to 0 so an owner is applied only when the caller assigns one before Load.
                this.OwnerHwnd = 0;
                disposeSucceed = true;
            }
            finally
            {
                if (!disposeSucceed)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Rebuilds the current, average, minimum and maximum table from the recorded points that
        /// lie between the chosen start and end, each given as a time in seconds or as a step ID.
        /// Any text that does not parse leaves the table cleared.
        /// </summary>
        private void CalcData()
        {
            float endTime;
            float startTime;
            int i;
            int stepID;
            PointF[] points;
            // Clear first, so every return below leaves an empty table rather than figures from an
            // earlier range.
            this.ClearData();
            // The start can be a time in seconds or a step ID, chosen by the radio buttons; the
            // end is read the same way below.
            if (this.optStartTime.Checked)
            {
                if (!float.TryParse(this.txtStart.Text, out startTime))
                {
                    return;
                }
            }
            else
            {
                // Step IDs are whole numbers, so text such as 2.5 fails here and leaves the table
                // empty.
                if (!int.TryParse(this.txtStart.Text, out stepID))
                {
                    return;
                }
                // If the step ID has no mark on the time axis, the range starts at 0 seconds.
                startTime = 0f;
                i = 0;
                // Marks are kept in the order step IDs first arrived, and the search takes the
                // first mark with that ID. Example: marks S3 at 0.45 and S5 at 1.2 with start text
                // 5 give a start time of 1.2 s.
                if (0 < this.graph1.XAxis.Marks.Count)
                {
                    do
                    {
                        if (this.graph1.XAxis.Marks[i].ID == stepID)
                        {
                            startTime = this.graph1.XAxis.Marks[i].Position;
                            break;
                        }
                        i += 1;
                    }
                    while (i < this.graph1.XAxis.Marks.Count);
                }
            }
            if (this.optEndTime.Checked)
            {
                if (!float.TryParse(this.txtEnd.Text, out endTime))
                {
                    return;
                }
            }
            else
            {
                // The end step ID is looked up the same way. Its mark sits at the point where that
                // step began, so only the first point of the end step falls inside the range.
                if (!int.TryParse(this.txtEnd.Text, out stepID))
                {
                    return;
                }
                // If the end step ID has no mark, the range ends at 10 seconds, the full span of
                // the point buffers.
                endTime = 10f;
                i = 0;
                if (0 < this.graph1.XAxis.Marks.Count)
                {
                    do
                    {
                        if (this.graph1.XAxis.Marks[i].ID == stepID)
                        {
                            endTime = this.graph1.XAxis.Marks[i].Position;
                            break;
                        }
                        i += 1;
                    }
                    while (i < this.graph1.XAxis.Marks.Count);
                }
            }
            // The loop stops at the first point past the end, so it relies on X rising with the
            // index, as set up in the load handler. The graph 1 series X values stand for all six
            // series, which share one index.
            i = 0;
            points = this.m_g1s1Points;
            if (0 < points.Length)
            {
                do
                {
                    // Example: start 1.0 and end 2.0 include indexes 34 to 66, X from 1.02 to
                    // 1.98, so each axis gets 33 samples.
                    if (points[i].X > endTime)
                    {
                        break;
                    }
                    // Points before the start are walked over but not added.
                    if (this.m_g1s1Points[i].X >= startTime)
                    {
                        // Each assignment goes through the SForceData.Value setter, which adds the
                        // sample to the count, total, minimum and maximum.
                        this.m_forceData[0].Value = this.m_g1s1Points[i].Y;
                        this.m_forceData[1].Value = this.m_g1s2Points[i].Y;
                        this.m_forceData[2].Value = this.m_g1s3Points[i].Y;
                        this.m_forceData[3].Value = this.m_g2s1Points[i].Y;
                        this.m_forceData[4].Value = this.m_g2s2Points[i].Y;
                        this.m_forceData[5].Value = this.m_g2s3Points[i].Y;
                    }
                    i += 1;
                    points = this.m_g1s1Points;
                }
                while (i < points.Length);
            }
        }

        /// <summary>
        /// Resets all six axis accumulators and flags the timer to redraw the table. Six is the FX
        /// to TZ column count.
        /// </summary>
        private void ClearData()
        {
            // All six accumulators are reset together, which is what lets the timer test only the
            // first one's count.
            int num = 0;
            do
            {
                this.m_forceData[num].Reset();
                num += 1;
            }
            while (num < 6);
            // The table cells are not touched here; on its next tick the timer sees count 0 and
            // blanks them.
            this.m_updateData = true;
        }

        /// <summary>
        /// Blanks both graphs. It zeroes Y but keeps X, so the fixed time base set in the load
        /// handler stays in place. It also drops the step ID marks and the statistics.
        /// </summary>
        private void ClearGraphData()
        {
            int i;
            // All six buffers are taken to share the first one's length, as Load creates them.
            if (0 < this.m_g1s1Points.Length)
            {
                i = 0;
                do
                {
                    this.m_g1s1Points[i].Y = 0f;
                    this.m_g1s2Points[i].Y = 0f;
                    this.m_g1s3Points[i].Y = 0f;
                    this.m_g2s1Points[i].Y = 0f;
                    this.m_g2s2Points[i].Y = 0f;
                    this.m_g2s3Points[i].Y = 0f;
                    i += 1;
                }
                while (i < this.m_g1s1Points.Length);
            }
            // Three series per graph, so one loop clears both graphs.
            i = 0;
            do
            {
                // DataCount 0 hides the points without reallocating the arrays the series were
                // handed at load.
                this.graph1.Series[i].DataCount = 0;
                this.graph2.Series[i].DataCount = 0;
                i += 1;
            }
            while (i < 3);
            i = 0;
            do
            {
                this.m_forceData[i].Reset();
                i += 1;
            }
            while (i < 6);
            // Reset so the first step ID of the next recording gets a mark, unless that ID is 0.
            this.m_stepID = 0;
            // With the marks gone, step-ID ranges in CalcData fall back to 0 s and 10 s until new
            // marks arrive.
            this.graph1.XAxis.Marks.Clear();
            this.graph2.XAxis.Marks.Clear();
        }

        /// <summary>
        /// Sends the controller the monitor and coordinate system blocks that start the data
        /// stream. It does nothing while a stream is already on.
        /// </summary>
        private void StartRecvMonitorData()
        {
            BinaryWriter monitorWriter;
            CFCMonitor monitor;
            BinaryWriter coordWriter;
            CFCCoordSys coordSys;
            int result;
            byte[] coordData;
            short coordSysNumber;
            byte[] monitorData;
            int coordNumber;
            // A single timestamp is taken so the monitor and coordinate blocks carry the same
            // time.
            DateTime now = DateTime.UtcNow;
            // Returns at once when already receiving, so callers may call this without checking
            // first.
            if (!this.m_receivingData)
            {
                // Index 0 of the force file list is the "none" entry. With no file or no monitor
                // object chosen, a monitor and coordinate system are built on the spot for the
                // current sensor.
                if ((this.cmbForceFile.SelectedIndex != 0) && (this.cmbForceMonObj.SelectedIndex >= 0))
                {
                    // Both lists are indexed by number: the monitor by m_forceMonObjIndex, its
                    // coordinate system by the monitor's CoordinateSystem value.
                    monitor = this.m_ctlForceEditor.ForceMonitors[this.m_forceMonObjIndex];
                    coordSys = this.m_ctlForceEditor.ForceCoordSystems[monitor.CoordinateSystem];
                    coordNumber = coordSys.Number;
                }
                else
                {
                    // The monitor built here takes m_forceMonObjIndex as its number and uses
                    // coordinate system number 64, and is tied to the current sensor.
                    monitor = new CFCMonitor(this.AppMain.ForceGuide.Force, this.m_forceMonObjIndex);
                    coordSys = new CFCCoordSys(this.AppMain.ForceGuide.Force, 64);
                    monitor.ForceSensor = this.m_sensorNumber;
                    coordNumber = 64;
                }
                // The fields are written in a fixed order into a fixed 364-byte buffer. A
                // MemoryStream over an existing array cannot grow, so writing past the end throws.
                // Adding, removing or reordering a field moves every field after it.
                monitorData = new byte[364];
                monitorWriter = new BinaryWriter(new MemoryStream(monitorData, 0, 364));
                // The header is fourteen 16-bit values, 28 bytes: monitor, sensor and coordinate
                // system numbers, the two magnitude axis settings, eight low-pass enable flags
                // written as 1 or 0, and the spacer.
                monitorWriter.Write((short) monitor.Number);
                monitorWriter.Write((short) monitor.ForceSensor);
                // Kept in a local because it is written again as the first field of the coordinate
                // block, so both blocks name the same system.
                coordSysNumber = (short) coordNumber;
                monitorWriter.Write(coordSysNumber);
                monitorWriter.Write((short) monitor.Fmag_Axes);
                monitorWriter.Write((short) monitor.Tmag_Axes);
                monitorWriter.Write((short) (monitor.Fx_LPF_Enable ? 1 : 0));
                monitorWriter.Write((short) (monitor.Fy_LPF_Enable ? 1 : 0));
                monitorWriter.Write((short) (monitor.Fz_LPF_Enable ? 1 : 0));
                monitorWriter.Write((short) (monitor.Tx_LPF_Enable ? 1 : 0));
                monitorWriter.Write((short) (monitor.Ty_LPF_Enable ? 1 : 0));
                monitorWriter.Write((short) (monitor.Tz_LPF_Enable ? 1 : 0));
                monitorWriter.Write((short) (monitor.Fmag_LPF_Enable ? 1 : 0));
                monitorWriter.Write((short) (monitor.Tmag_LPF_Enable ? 1 : 0));
                // This 16-bit zero keeps the float time constants that follow at the same offsets.
                monitorWriter.Write((short) 0);
                monitorWriter.Write(monitor.Fx_LPF_TimeConstant);
                monitorWriter.Write(monitor.Fy_LPF_TimeConstant);
                monitorWriter.Write(monitor.Fz_LPF_TimeConstant);
                monitorWriter.Write(monitor.Tx_LPF_TimeConstant);
                monitorWriter.Write(monitor.Ty_LPF_TimeConstant);
                monitorWriter.Write(monitor.Tz_LPF_TimeConstant);
                monitorWriter.Write(monitor.Fmag_LPF_TimeConstant);
                monitorWriter.Write(monitor.Tmag_LPF_TimeConstant);
                // Label, time stamp and description close the block; the 32 and 256 passed to
                // SetControllerString are the lengths used for the two text fields.
                this.AppMain.Controller.SetControllerString(monitorWriter, monitor.Label, 32);
                this.AppMain.Controller.SetControllerSystemTime(monitorWriter, now);
                this.AppMain.Controller.SetControllerString(monitorWriter, monitor.Description, 256);
                // Same rule as the monitor block: fixed order, fixed 340 bytes, and every short
                // zero is a spacer that keeps later offsets fixed.
                coordData = new byte[340];
                coordWriter = new BinaryWriter(new MemoryStream(coordData, 0, 340));
                // Field order: number and spacer, X, Y and Z position, orientation mode and
                // spacer, U, V and W, robot local number and spacer, then label, time stamp and
                // description.
                coordWriter.Write(coordSysNumber);
                coordWriter.Write((short) 0);
                coordWriter.Write(coordSys.X_Position);
                coordWriter.Write(coordSys.Y_Position);
                coordWriter.Write(coordSys.Z_Position);
                coordWriter.Write((short) coordSys.OrientationMode);
                coordWriter.Write((short) 0);
                coordWriter.Write(coordSys.U_Coordinate);
                coordWriter.Write(coordSys.V_Coordinate);
                coordWriter.Write(coordSys.W_Coordinate);
                coordWriter.Write((short) coordSys.RobotLocal);
                coordWriter.Write((short) 0);
                this.AppMain.Controller.SetControllerString(coordWriter, coordSys.Label, 32);
                this.AppMain.Controller.SetControllerSystemTime(coordWriter, now);
                this.AppMain.Controller.SetControllerString(coordWriter, coordSys.Description, 256);
                // Robot number, both blocks and two constant 1 arguments go to the controller in
                // one call. A result of 0 means success; any other value is an error code.
                result = this.AppMain.Controller.SpelIF.SpelSetForceMonitorStateFile(this.m_robotNumber, 1, monitorData, coordData, 1);
                // m_receivingData is set only on success, so the stop call and the selection
                // handlers never try to stop a stream that never started.
                if (result == 0)
                {
                    this.m_receivingData = true;
                }
                else
                {
                    // The error code and the controller's text for it are shown to the user.
                    Utils.MsgBox(string.Format(CCaptions.GetCaption(0x106c), result, this.AppMain.Controller.GetErrorMsg(result)));
                    // After a failed start, the monitor state is still set back to off for this
                    // robot and monitor object.
                    this.AppMain.Controller.SpelIF.SpelSetForceMonitorState(this.m_robotNumber, 1, this.m_forceMonObjIndex, 0);
                }
            }
        }

        /// <summary>
        /// Turns off the controller stream. It does nothing unless a stream is on.
        /// </summary>
        private void StopRecvMonitorData()
        {
            if (this.m_receivingData)
            {
                int result = this.AppMain.Controller.SpelIF.SpelSetForceMonitorState(this.m_robotNumber, 1, this.m_forceMonObjIndex, 0);
                // On failure the flag stays true, so a later stop call tries again. The error goes
                // to the debug log, not to a message box.
                if (result == 0)
                {
                    this.m_receivingData = false;
                }
                else
                {
                    string message = string.Format("Force Monitor: StopRecvMonitorData, SpelSetForceMonitorState error = {0}", result);
                    this.AppMain.Debugger.LogMsg(message, false, true);
                }
            }
        }

        /// <summary>
        /// Reloads the monitor object list from the chosen force file. The stream is stopped before
        /// the selection changes and restarted afterwards, so it never runs on a stale monitor.
        /// </summary>
        private void cmbForceFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            CFCMonitor EditMon;
            int MonCount;
            CFCMonitor[] Monitors;
            CForceFile Fc;
            string FileName;
            // Read before stopping, because StopRecvMonitorData clears the flag and the restart
            // decision at the end needs the earlier value.
            bool wasReceiving = this.m_receivingData;
            // Cleared first, so a file without usable monitors leaves the list empty, which the
            // check further down relies on.
            this.cmbForceMonObj.Items.Clear();
            if (wasReceiving)
            {
                this.StopRecvMonitorData();
            }
            // Index 0 is the none entry and -1 means no selection; both skip loading.
            if (this.cmbForceFile.SelectedIndex > 0)
            {
                FileName = this.cmbForceFile.Text;
                List<CForceFile>.Enumerator enumerator = this.AppMain.Project.ForceFiles.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    Fc = enumerator.Current;
                    // File names are compared without regard to case.
                    if (string.Compare(Fc.FileName, FileName, true) == 0)
                    {
                        // Loading the file into the hidden editor control fills its ForceMonitors
                        // and ForceCoordSystems lists, which StartRecvMonitorData later reads.
                        this.m_ctlForceEditor.LoadFile(this.AppMain.Project.ProjectDir + Fc.FileName);
                        Monitors = this.m_ctlForceEditor.ForceMonitors;
                        MonCount = 0;
                        if (0 < Monitors.Length)
                        {
                            do
                            {
                                EditMon = Monitors[MonCount];
                                // Only defined monitors that belong to the current sensor are
                                // offered.
                                if ((EditMon.Defined && (EditMon.ForceSensor == this.m_sensorNumber)))
                                {
                                    // Each item carries the monitor number, so a selection maps
                                    // back to an index into ForceMonitors.
                                    this.cmbForceMonObj.Items.Add(new SForceMonObjItem(EditMon.Number, EditMon.Label));
                                }
                                MonCount += 1;
                            }
                            while (MonCount < Monitors.Length);
                        }
                        if (this.cmbForceMonObj.Items.Count > 0)
                        {
                            // Selecting the first item fires the monitor object handler, which
                            // sets m_forceMonObjIndex. After a successful stop the stream is off
                            // then, so that handler restarts it only in live mode, and the start
                            // call below returns early.
                            this.cmbForceMonObj.SelectedIndex = 0;
                            this.cmbForceMonObj.Enabled = true;
                        }
                        break;
                    }
                }
            }
            // With no file or no usable object, the index is taken from the sensor number and the
            // object list is disabled.
            if ((this.cmbForceFile.SelectedIndex == 0) || (this.cmbForceMonObj.Items.Count == 0))
            {
                this.cmbForceMonObj.Enabled = false;
                this.m_forceMonObjIndex = this.m_sensorNumber + 0xff;
            }
            // It restarts when data was already flowing, or when live mode expects data.
            if (wasReceiving || this.optLive.Checked)
            {
                this.StartRecvMonitorData();
            }
        }

        /// <summary>
        /// Switches the stream to the chosen monitor object number. It assumes an item is selected,
        /// because the cast of a null item would fail.
        /// </summary>
        private void cmbForceMonObj_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Captured before the stop call for the same reason as in the force file handler.
            bool wasReceiving = this.m_receivingData;
            SForceMonObjItem objItem = (SForceMonObjItem) this.cmbForceMonObj.SelectedItem;
            if (wasReceiving)
            {
                this.StopRecvMonitorData();
            }
            // The monitor number, not the list position, becomes the index used to pick the
            // monitor.
            this.m_forceMonObjIndex = objItem.Number;
            if (wasReceiving || this.optLive.Checked)
            {
                this.StartRecvMonitorData();
            }
        }

        /// <summary>
        /// Rebuilds the sensor and force file choices for the robot. Index 0 means no robot: the
        /// sensor is picked by hand and only files with robot number 0 are listed. A real robot
        /// fixes the sensor to its own and also lists files tied to that robot.
        /// </summary>
        private void cmbRobot_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i;
            CProject Proj;
            CForceFile Fc;
            int labelDefaultIndex = 0;
            int RobotNumber;
            CForceFile ForceFile;
            // Captured before the stop, because stopping clears the flag.
            bool wasReceiving = this.m_receivingData;
            this.cmbForceFile.Items.Clear();
            // The list is sorted while files are added, then sorting is turned off. This lets the
            // "none" entry be inserted at index 0 and stay first.
            this.cmbForceFile.Sorted = true;
            if (wasReceiving)
            {
                this.StopRecvMonitorData();
            }
            if (this.cmbRobot.SelectedIndex == 0)
            {
                this.m_robotNumber = 0;
                this.cmbSensor.Enabled = true;
                // A sensor must be selected before its text is parsed. Setting index 0 also fires
                // the sensor handler, which runs the force file handler; the file list is empty at
                // that moment, so the monitor object list is cleared and disabled.
                if (this.cmbSensor.SelectedIndex < 0)
                {
                    this.cmbSensor.SelectedIndex = 0;
                }
                this.m_sensorNumber = int.Parse(this.cmbSensor.Text);
                this.m_forceMonObjIndex += 0xff;
                Proj = this.AppMain.Project;
                if (Proj.IsOpen)
                {
                    i = 0;
                    if (0 < Proj.ForceFiles.Count)
                    {
                        do
                        {
                            ForceFile = this.AppMain.Project.ForceFiles[i];
                            // Without a robot, only files tied to no robot are listed.
                            if (ForceFile.RobotNumber == 0)
                            {
                                // SListItem keeps the project file index, so the default file can
                                // still be found after sorting.
                                this.cmbForceFile.Items.Add(new SListItem(ForceFile.FileName, i));
                            }
                            i += 1;
                        }
                        while (i < this.AppMain.Project.ForceFiles.Count);
                    }
                }
            }
            else
            {
                // Robot items hold the robot number itself, so the text is parsed instead of using
                // the list position. Robots without a force sensor are left out of the list, so
                // positions and numbers can differ.
                this.m_robotNumber = int.Parse(this.cmbRobot.Text);
                this.cmbSensor.Enabled = false;
                // Robots are indexed by robot number, which starts at 1.
                this.m_sensorNumber = this.AppMain.Robots[this.m_robotNumber].ForceSensor.Number;
                i = 0;
                // The robot's own sensor is selected in the now disabled sensor list. That fires
                // the sensor handler, which does nothing while a robot is chosen.
                if (0 < this.cmbSensor.Items.Count)
                {
                    do
                    {
                        // The cast works because Load adds sensor numbers as boxed ints.
                        if (((int) this.cmbSensor.Items[i]) == this.m_sensorNumber)
                        {
                            this.cmbSensor.SelectedIndex = i;
                            break;
                        }
                        i += 1;
                    }
                    while (i < this.cmbSensor.Items.Count);
                }
                Proj = this.AppMain.Project;
                if (Proj.IsOpen)
                {
                    i = 0;
                    if (0 < Proj.ForceFiles.Count)
                    {
                        do
                        {
                            Fc = this.AppMain.Project.ForceFiles[i];
                            RobotNumber = Fc.RobotNumber;
                            if ((RobotNumber == 0) || (RobotNumber == this.m_robotNumber))
                            {
                                this.cmbForceFile.Items.Add(new SListItem(Fc.FileName, i));
                                // If more than one listed file is marked default, the last one in
                                // project order wins.
                                if (Fc.IsDefault)
                                {
                                    labelDefaultIndex = i;
                                }
                            }
                            i += 1;
                        }
                        while (i < this.AppMain.Project.ForceFiles.Count);
                    }
                }
            }
            // The title reads the robot selection and the sensor number set above.
            this.UpdateTitle();
            this.cmbForceFile.Sorted = false;
            // The none entry carries value 0, like the file at project index 0; the search below
            // starts at item 1 so only real files are matched.
            this.cmbForceFile.Items.Insert(0, new SListItem(CCaptions.GetCaption(0x5dd), 0));
            // A project index of 0 means no default was found. Because of that, the file at
            // project index 0 is never preselected as a default.
            if (labelDefaultIndex == 0)
            {
                // The list was cleared above, so this is a change and the force file handler runs,
                // refilling the monitor object list. In the no-robot branch labelDefaultIndex is
                // never set, so none is always chosen there.
                this.cmbForceFile.SelectedIndex = 0;
            }
            else
            {
                i = 1;
                if (1 < this.cmbForceFile.Items.Count)
                {
                    do
                    {
                        if (((SListItem) this.cmbForceFile.Items[i]).Value == labelDefaultIndex)
                        {
                            // Selecting the default file fires the force file handler, which loads
                            // it and fills the monitor object list.
                            this.cmbForceFile.SelectedIndex = i;
                            break;
                        }
                        i += 1;
                    }
                    while (i < this.cmbForceFile.Items.Count);
                }
            }
            // If the stream was off before, the force file handler may already have started it for
            // live mode.
            if (wasReceiving)
            {
                this.StartRecvMonitorData();
            }
        }

        /// <summary>
        /// The sensor choice matters only when no robot is selected. Otherwise the robot's own
        /// sensor is used and the list is disabled.
        /// </summary>
        private void cmbSensor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbRobot.SelectedIndex == 0)
            {
                // Sensor items are the numbers 1 to 4, so the text parses straight to the sensor
                // number.
                this.m_sensorNumber = int.Parse(this.cmbSensor.Text);
                this.UpdateTitle();
                // Refills the monitor object list for the new sensor.
                this.cmbForceFile_SelectedIndexChanged(this, null);
            }
        }

        /// <summary>
        /// Source index 0 means no trigger, 1 to 6 mean FX, FY, FZ, TX, TY and TZ level triggers,
        /// and 7 means a step ID trigger. This order must match the items added in the load
        /// handler.
        /// </summary>
        private void cmbSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            string format = "0.000";
            // Stored so TriggerReached and the closing handler use the same index the list shows.
            this.m_triggerIndex = this.cmbSource.SelectedIndex;
            bool stepIDEnabled = this.m_triggerIndex == 7;
            this.lblStepID.Enabled = stepIDEnabled;
            this.txtStepID.Enabled = stepIDEnabled;
            // The level fields and timing options apply only to the six axis sources.
            bool levelsEnabled = (this.m_triggerIndex > 0) && (this.m_triggerIndex < 7);
            this.lblLowerLevel.Enabled = levelsEnabled;
            this.txtLowerLevel.Enabled = levelsEnabled;
            this.lblUpperLevel.Enabled = levelsEnabled;
            this.txtUpperLevel.Enabled = levelsEnabled;
            this.lblLowerLevelUnits.Enabled = levelsEnabled;
            this.lblUpperLevelUnits.Enabled = levelsEnabled;
            this.lblPreTrigger.Enabled = levelsEnabled;
            this.numPreTrigger.Enabled = levelsEnabled;
            this.lblPercent.Enabled = levelsEnabled;
            this.lblTiming.Enabled = levelsEnabled;
            this.optInside.Enabled = levelsEnabled;
            this.optOutside.Enabled = levelsEnabled;
            if ((this.m_triggerIndex > 0) && (this.m_triggerIndex < 7))
            {
                // The level table has six entries, for FX to TZ, so the source index is shifted
                // down by one.
                int levelIndex = this.m_triggerIndex - 1;
                // Shown with three decimals; for example a default of -1000 appears as -1000.000.
                this.txtLowerLevel.Text = this.m_triggerLevels[levelIndex].LowerLevel.ToString(format);
                this.txtUpperLevel.Text = this.m_triggerLevels[levelIndex].UpperLevel.ToString(format);
            }
            else
            {
                this.txtLowerLevel.Text = "";
                this.txtUpperLevel.Text = "";
            }
            // Indexes below 4 are forces and use force units; the rest, including none and StepID,
            // show torque units.
            if (this.m_triggerIndex < 4)
            {
                // Sources 1 to 3 are forces; index 0, none, also falls in this branch.
                this.lblLowerLevelUnits.Text = this.AppMain.ForceGuide.Force.ForceTargetUnits;
                this.lblUpperLevelUnits.Text = this.AppMain.ForceGuide.Force.ForceTargetUnits;
            }
            else
            {
                this.lblLowerLevelUnits.Text = this.AppMain.ForceGuide.Force.TorqueTargetUnits;
                this.lblUpperLevelUnits.Text = this.AppMain.ForceGuide.Force.TorqueTargetUnits;
            }
        }

        /// <summary>
        /// Sets the lower graph's symmetric Y range from the chosen item. For example, a 5000 item
        /// gives -5000 to 5000 with lines every 1000. The index is remembered separately for torque
        /// and rotation mode.
        /// </summary>
        private void cmbTorqueScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            SScaleListItem item = (SScaleListItem) this.cmbTorqueScale.SelectedItem;
            // Example: the 25000 item sets -25000 to 25000, with grid lines and ticks every 5000.
            this.graph2.YAxis.RangeMin = -item.MinMaxRange;
            this.graph2.YAxis.RangeMax = item.MinMaxRange;
            this.graph2.YAxis.GridInterval = item.GridInterval;
            this.graph2.YAxis.TickInterval = item.TickInterval;
            // The same list serves torque and rotation, so the index is stored under whichever
            // mode is shown.
            if (this.optForce.Checked)
            {
                this.m_torqueScaleSelection = this.cmbTorqueScale.SelectedIndex;
            }
            else
            {
                this.m_rotScaleSelection = this.cmbTorqueScale.SelectedIndex;
            }
            this.m_updateGraphs = true;
        }

        /// <summary>
        /// Same as the torque scale, for the upper graph, with separate memory for force and
        /// position mode.
        /// </summary>
        private void cmbForceScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            SScaleListItem item = (SScaleListItem) this.cmbForceScale.SelectedItem;
            // Example: the 25 item sets -25 to 25, with grid lines and ticks every 5.
            this.graph1.YAxis.RangeMin = -item.MinMaxRange;
            this.graph1.YAxis.RangeMax = item.MinMaxRange;
            this.graph1.YAxis.GridInterval = item.GridInterval;
            this.graph1.YAxis.TickInterval = item.TickInterval;
            if (this.optForce.Checked)
            {
                this.m_forceScaleSelection = this.cmbForceScale.SelectedIndex;
            }
            else
            {
                this.m_posScaleSelection = this.cmbForceScale.SelectedIndex;
            }
            this.m_updateGraphs = true;
        }

        /// <summary>
        /// Sets the visible time window on both graphs. When a window shorter than 10 seconds is
        /// chosen, the scrollbar can pan across the full 10 seconds.
        /// </summary>
        private void cmbTimeScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            SScaleListItem item = (SScaleListItem) this.cmbTimeScale.SelectedItem;
            this.m_timeScale = item.MinMaxRange;
            this.graph1.XAxis.RangeMax = item.MinMaxRange;
            this.graph1.XAxis.RangeMin = 0.0;
            this.graph2.XAxis.RangeMax = item.MinMaxRange;
            this.graph2.XAxis.RangeMin = 0.0;
            this.graph1.XAxis.GridInterval = item.GridInterval;
            this.graph1.XAxis.TickInterval = item.TickInterval;
            this.graph2.XAxis.GridInterval = item.GridInterval;
            this.graph2.XAxis.TickInterval = item.TickInterval;
            // The scroll position goes back to the start, because the same position means a
            // different time on another scale.
            this.hsGraph.Value = 0;
            // Index 0 is 10 sec, the whole buffer, so there is nothing to scroll.
            this.hsGraph.Enabled = this.cmbTimeScale.SelectedIndex != 0;
            if (this.hsGraph.Enabled)
            {
                // The scroll positions are counted in ticks. For 1 sec with a 0.1 tick, (10 - 1) /
                // 0.1 = 90 positions; for 5 sec with a 0.5 tick, 10 positions.
                this.hsGraph.Maximum = (int) ((10.0 - this.m_timeScale) / item.TickInterval);
                // Example: 5 sec gives (10 - 5) / 0.5 = 10 positions, which is not above 10, so
                // LargeChange is 1 and position 10 is reachable directly.
                if (this.hsGraph.Maximum > 10)
                {
                    this.hsGraph.LargeChange = 10;
                    // A WinForms scrollbar can only reach Maximum - LargeChange + 1 by dragging.
                    // Adding 9 when LargeChange is 10 keeps the last position, 90, reachable.
                    this.hsGraph.Maximum = this.hsGraph.Maximum + 9;
                }
                else
                {
                    this.hsGraph.LargeChange = 1;
                }
            }
            this.m_updateGraphs = true;
        }

        /// <summary>
        /// Checkbox n controls series n: boxes 1 to 3 the upper graph, 4 to 6 the lower one,
        /// indexed from 0. Only visibility changes; data keeps being collected for hidden series.
        /// </summary>
        private void chkAxis1_CheckedChanged(object sender, EventArgs e)
        {
            this.m_graph1Series[0].Visible = this.chkAxis1.Checked;
            this.m_updateGraphs = true;
        }

        private void chkAxis2_CheckedChanged(object sender, EventArgs e)
        {
            this.m_graph1Series[1].Visible = this.chkAxis2.Checked;
            this.m_updateGraphs = true;
        }

        private void chkAxis3_CheckedChanged(object sender, EventArgs e)
        {
            this.m_graph1Series[2].Visible = this.chkAxis3.Checked;
            this.m_updateGraphs = true;
        }

        /// <summary>
        /// Box 4 maps to series 0 of the lower graph.
        /// </summary>
        private void chkAxis4_CheckedChanged(object sender, EventArgs e)
        {
            this.m_graph2Series[0].Visible = this.chkAxis4.Checked;
            this.m_updateGraphs = true;
        }

        private void chkAxis5_CheckedChanged(object sender, EventArgs e)
        {
            this.m_graph2Series[1].Visible = this.chkAxis5.Checked;
            this.m_updateGraphs = true;
        }

        private void chkAxis6_CheckedChanged(object sender, EventArgs e)
        {
            this.m_graph2Series[2].Visible = this.chkAxis6.Checked;
            this.m_updateGraphs = true;
        }

        /// <summary>
        /// Toggles the preferences panel by widening the form. One language ID gets a wider form.
        /// </summary>
        private void btnPreferences_Click(object sender, EventArgs e)
        {
            // Widening reveals the preferences group, which sits to the right of the graph panel;
            // the narrow width hides it again.
            this.m_prefsDisplayed = !this.m_prefsDisplayed;
            if (this.m_prefsDisplayed)
            {
                this.btnPreferences.Text = "<< " + CCaptions.GetCaption(0x1017);
                // Language ID 5 gets the wider width, 844 before scaling.
                if (ecCore.LangID != 5)
                {
                    this.Width = Utils.ScaleX(816);
                }
                else
                {
                    this.Width = Utils.ScaleX(844);
                }
            }
            else
            {
                this.btnPreferences.Text = CCaptions.GetCaption(0x1017) + " >>";
                this.Width = Utils.ScaleX(532);
            }
        }

        /// <summary>
        /// Starts or stops a recording. The trigger input is checked before any state changes, so
        /// bad input leaves the form as it was.
        /// </summary>
        private void btnRecord_Click(object sender, EventArgs e)
        {
            if (!this.m_recording)
            {
                // Source 7 needs a step ID, sources 1 to 6 need both levels, and source 0 needs no
                // input.
                if (this.cmbSource.SelectedIndex == 7)
                {
                    // TryParse writes the field directly, so a failed parse also sets the trigger
                    // step ID to 0 before the message appears.
                    if (!int.TryParse(this.txtStepID.Text, out this.m_triggerStepID))
                    {
                        Utils.MsgBox(CCaptions.GetCaption(0x1070));
                        return;
                    }
                }
                else if (this.cmbSource.SelectedIndex > 0)
                {
                    // The levels come from the text boxes as they read now, not from the default
                    // level table.
                    if (!float.TryParse(this.txtLowerLevel.Text, out this.m_triggerLowerLevel))
                    {
                        Utils.MsgBox(CCaptions.GetCaption(0x1018));
                        return;
                    }
                    if (!float.TryParse(this.txtUpperLevel.Text, out this.m_triggerUpperLevel))
                    {
                        Utils.MsgBox(CCaptions.GetCaption(0x1018));
                        return;
                    }
                }
                // Settings, live mode and sensor reset are locked while a recording runs, because
                // they would change the stream or clear the buffers being filled.
                this.gboxPrefs.Enabled = false;
                this.optLive.Enabled = false;
                this.btnResetSensor.Enabled = false;
                // Cleared so the new recording waits for its trigger again.
                this.m_triggered = false;
                this.m_recording = true;
                this.btnRecord.Text = CCaptions.GetCaption(0x1019);
                // ClearData resets the table, and ClearGraphData then clears the points, marks and
                // step ID for the new recording.
                this.ClearData();
                this.ClearGraphData();
                // Recording fills from the first point, and FM1NewData stops at the buffer end.
                this.m_dataIndex = 0;
                this.m_stopRecording = false;
                // The flags are set before the stream starts, so the first records already see a
                // recording in progress.
                this.StartRecvMonitorData();
            }
            else
            {
                // Stopping keeps the recorded points and marks, so CalcData can still work on
                // them.
                this.gboxPrefs.Enabled = true;
                this.optLive.Enabled = true;
                this.btnResetSensor.Enabled = true;
                this.m_recording = false;
                this.btnRecord.Text = CCaptions.GetCaption(0x101a);
                this.StopRecvMonitorData();
            }
        }

        /// <summary>
        /// After the user confirms, this sends the reset command for the current sensor through the
        /// robot's controller. The graphs are then cleared, because earlier readings no longer
        /// share the new zero.
        /// </summary>
        private void btnResetSensor_Click(object sender, EventArgs e)
        {
            string reply = null;
            if (Utils.AskYesNo(string.Format(CCaptions.GetCaption(0x106b), this.m_sensorNumber)) == DialogResult.Yes)
            {
                // For sensor 2 the command is FSet FS2.Reset.
                string command = string.Format("FSet FS{0}.Reset", this.m_sensorNumber);
                this.AppMain.Controller.ExecSPELCmd(this.m_robotNumber, command, ref reply, true, true, false, 5000, false, 0);
                // Clearing also resets the statistics and the step ID marks.
                this.ClearGraphData();
                this.m_updateGraphs = true;
            }
        }

        /// <summary>
        /// The flag prevents the same handler from being added twice. Removing with a new delegate
        /// still works, because delegates compare equal by target and method.
        /// </summary>
        private void EnableForceDataEvents(bool enable)
        {
            if (enable)
            {
                if (!this.m_dataEventsEnabled)
                {
                    // The controller raises this event on its own thread; FM1NewData moves itself
                    // onto the form's thread.
                    this.AppMain.Controller.FM1NewData += new CController.FM1NewDataEventHandler(this.FM1NewData);
                    this.m_dataEventsEnabled = true;
                }
            }
            else if (this.m_dataEventsEnabled)
            {
                this.AppMain.Controller.FM1NewData -= new CController.FM1NewDataEventHandler(this.FM1NewData);
                this.m_dataEventsEnabled = false;
            }
        }

        /// <summary>
        /// New force monitor data from the controller, a run of 52-byte records: the step ID
        /// (Int32), then FX to TZ and the position differences DX to DAZ (Single each). Data comes
        /// on the controller's thread and is handled on the form's. Live mode scrolls the last 10
        /// seconds and keeps the statistics; a recording waits for its trigger, marks each new
        /// step ID on the time axis and asks to stop when the 10 seconds are full.
        /// </summary>
        private void FM1NewData(object sender, CController.FM1NewDataEventArgs e)
        {
            // BeginInvoke queues the same call onto the form's thread and returns without waiting,
            // so the controller's thread is not blocked by drawing work.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new FM1NewDataDelagate(this.FM1NewData), new object[] { sender, e });
                return;
            }
            // Queued calls can still run after closing starts, so the closing flag is checked
            // here, on the form's thread. Data is also dropped when neither live mode nor a
            // recording is on.
            if (this.m_closing || this.m_dataUpdateDisabled || e.Data == null || (!this.m_liveActive && !this.m_recording))
            {
                return;
            }
            // The six buffers in series order, so index k matches forces[k], diffs[k] and
            // m_forceData[k].
            PointF[][] points = new PointF[][] { this.m_g1s1Points, this.m_g1s2Points, this.m_g1s3Points, this.m_g2s1Points, this.m_g2s2Points, this.m_g2s3Points };
            // BinaryReader reads the values in little-endian order.
            BinaryReader reader = new BinaryReader(new MemoryStream(e.Data));
            float[] forces = new float[6];
            float[] diffs = new float[6];
            // Each record is 4 + 12 × 4 = 52 bytes. A trailing partial record is ignored: 130
            // bytes give two records and 26 leftover bytes.
            while (reader.BaseStream.Length - reader.BaseStream.Position >= 52)
            {
                int stepID = reader.ReadInt32();
                for (int k = 0; k < 6; k++)
                {
                    forces[k] = reader.ReadSingle();
                }
                for (int k = 0; k < 6; k++)
                {
                    diffs[k] = reader.ReadSingle();
                }
                // The trigger below always tests the forces, even when position differences are
                // plotted.
                float[] values = this.m_monitorForce ? forces : diffs;
                // Before the trigger fires, records are tested and discarded; the record that
                // fires it is the first one stored.
                if (this.m_recording && !this.m_triggered)
                {
                    if (!this.TriggerReached(stepID, forces))
                    {
                        continue;
                    }
                    this.m_triggered = true;
                }
                int i = this.m_dataIndex;
                // The buffer is full at 334 points.
                if (i >= points[0].Length)
                {
                    if (this.m_recording)
                    {
                        // A full recording drops the rest of this batch and signals the timer,
                        // which stops the stream.
                        this.m_stopRecording = true;
                        break;
                    }
                    // Live: the window scrolls, the newest sample takes the last point.
                    for (int k = 0; k < 6; k++)
                    {
                        for (int j = 0; j < points[k].Length - 1; j++)
                        {
                            points[k][j].Y = points[k][j + 1].Y;
                        }
                    }
                    // The newest sample goes into the last slot, and m_dataIndex stays at 334.
                    i = points[0].Length - 1;
                }
                else
                {
                    // The index grows only while the buffer has room.
                    this.m_dataIndex++;
                }
                for (int k = 0; k < 6; k++)
                {
                    points[k][i].Y = values[k];
                    if (this.m_liveActive)
                    {
                        // Live statistics include every sample since the last clear, not only the
                        // points in the visible window.
                        this.m_forceData[k].Value = values[k];
                    }
                }
                // Example: records with step IDs 3, 3 and 5 stored at indexes 0, 1 and 2 add marks
                // S3 at 0 s and S5 at 0.06 s.
                if (this.m_recording && stepID != this.m_stepID)
                {
                    // The mark's ID is the step ID, which CalcData matches; its position is the X
                    // of the point just written.
                    this.graph1.XAxis.Marks.Add(new ecGraph.CMark("S" + stepID, points[0][i].X, stepID));
                    this.graph2.XAxis.Marks.Add(new ecGraph.CMark("S" + stepID, points[0][i].X, stepID));
                    this.m_stepID = stepID;
                }
            }
            // Set once after the batch rather than per record. In live mode it reaches 334 and
            // stays there while the window scrolls.
            for (int k = 0; k < 3; k++)
            {
                this.graph1.Series[k].DataCount = this.m_dataIndex;
                this.graph2.Series[k].DataCount = this.m_dataIndex;
            }
            this.m_updateGraphs = true;
            // In record mode the table is left to CalcData.
            this.m_updateData = this.m_liveActive;
        }

        /// <summary>
        /// Source 7 triggers on the step ID; sources 1 to 6 on FX to TZ being inside (or outside)
        /// the levels; source 0 at once.
        /// </summary>
        private bool TriggerReached(int stepID, float[] forces)
        {
            if (this.m_triggerIndex == 7)
            {
                // Step trigger: the first record carrying the chosen step ID fires it.
                return stepID == this.m_triggerStepID;
            }
            if (this.m_triggerIndex > 0 && this.m_triggerIndex < 7)
            {
                // Example: source 3, FZ, reads forces[2].
                float value = forces[this.m_triggerIndex - 1];
                // Both limits are inclusive. With levels -10 and 10 and Inside timing, a value of
                // 5 fires; with Outside timing, 12 or -11 fires and 5 does not.
                bool inside = (value >= this.m_triggerLowerLevel) && (value <= this.m_triggerUpperLevel);
                return inside == this.m_triggerInside;
            }
            // Source 0: the first record after Record is pressed starts storing.
            return true;
        }

        /// <summary>
        /// Unhooks the controller event so it cannot call into the closed form.
        /// </summary>
        private void frmForceMonitor_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.EnableForceDataEvents(false);
            // Reports the close to the ForceGuide object.
            this.AppMain.ForceGuide.SetMonitorClosed();
        }

        /// <summary>
        /// Stops the stream, then saves the settings for this user. The Load and Shown handlers
        /// read these keys back with matching names and defaults.
        /// </summary>
        private void frmForceMonitor_FormClosing(object sender, FormClosingEventArgs e)
        {
            string DataType;
            int ForceMonObj;
            string Mode;
            // Set first, so data calls still queued on the form are dropped while the stream stops
            // and the settings are written.
            this.m_closing = true;
            this.StopRecvMonitorData();
            // The list position is stored, not the robot number; Load applies it only if it still
            // falls within the list.
            Utils.SetUserRegistryValue("Force Monitor", "RobotIndex", this.cmbRobot.SelectedIndex);
            if (this.cmbForceFile.SelectedIndex > 0)
            {
                // DataType holds the file name here and the data type further down.
                DataType = this.cmbForceFile.Text;
            }
            else
            {
                DataType = "";
            }
            Utils.SetUserRegistryValue("Force Monitor", "ForceFile", DataType);
            if (this.cmbForceMonObj.SelectedIndex >= 0)
            {
                // The monitor number is stored, and Load looks it up by number.
                ForceMonObj = ((SForceMonObjItem) this.cmbForceMonObj.SelectedItem).Number;
            }
            else
            {
                // A value of -1 means no monitor object was chosen. The load handler skips
                // restoring in that case.
                ForceMonObj = -1;
            }
            Utils.SetUserRegistryValue("Force Monitor", "ForceMonObj", ForceMonObj);
            if (this.optLive.Checked)
            {
                Mode = "Live";
            }
            else
            {
                Mode = "Record";
            }
            Utils.SetUserRegistryValue("Force Monitor", "Mode", Mode);
            Utils.SetUserRegistryValue("Force Monitor", "ForceScaleIndex", this.m_forceScaleSelection);
            Utils.SetUserRegistryValue("Force Monitor", "TorqueScaleIndex", this.m_torqueScaleSelection);
            Utils.SetUserRegistryValue("Force Monitor", "PosScaleIndex", this.m_posScaleSelection);
            Utils.SetUserRegistryValue("Force Monitor", "RotScaleIndex", this.m_rotScaleSelection);
            if (this.optForce.Checked)
            {
                DataType = "Force";
            }
            else
            {
                DataType = "Position";
            }
            Utils.SetUserRegistryValue("Force Monitor", "DataType", DataType);
            Utils.SetUserRegistryValue("Force Monitor", "TriggerIndex", this.m_triggerIndex);
            Utils.SetUserRegistryValue("Force Monitor", "TriggerStepID", this.m_triggerStepID);
            if (this.m_triggerInside)
            {
                Mode = "Inside";
            }
            else
            {
                Mode = "Outside";
            }
            Utils.SetUserRegistryValue("Force Monitor", "Timing", Mode);
            // Level texts are stored as typed, not parsed.
            Utils.SetUserRegistryValue("Force Monitor", "TriggerLowerLevel", this.txtLowerLevel.Text);
            Utils.SetUserRegistryValue("Force Monitor", "TriggerUpperLevel", this.txtUpperLevel.Text);
            decimal PreTrigger = this.numPreTrigger.Value;
            // A decimal is stored as an int, so any fraction is lost.
            Utils.SetUserRegistryValue("Force Monitor", "PreTrigger", (int) PreTrigger);
            Utils.SetUserRegistryValue("Force Monitor", "Axis1Enabled", this.chkAxis1.Checked);
            Utils.SetUserRegistryValue("Force Monitor", "Axis2Enabled", this.chkAxis2.Checked);
            Utils.SetUserRegistryValue("Force Monitor", "Axis3Enabled", this.chkAxis3.Checked);
            Utils.SetUserRegistryValue("Force Monitor", "Axis4Enabled", this.chkAxis4.Checked);
            Utils.SetUserRegistryValue("Force Monitor", "Axis5Enabled", this.chkAxis5.Checked);
            Utils.SetUserRegistryValue("Force Monitor", "Axis6Enabled", this.chkAxis6.Checked);
            // The kept values for both kinds are saved, whichever kind is shown.
            Utils.SetUserRegistryValue("Force Monitor", "StartByTime", this.m_startByTime);
            Utils.SetUserRegistryValue("Force Monitor", "StartTime", this.m_startTime);
            Utils.SetUserRegistryValue("Force Monitor", "StartStepID", this.m_startStepID);
            Utils.SetUserRegistryValue("Force Monitor", "EndByTime", this.m_endByTime);
            Utils.SetUserRegistryValue("Force Monitor", "EndTime", this.m_endTime);
            Utils.SetUserRegistryValue("Force Monitor", "EndStepID", this.m_endStepID);
        }

        private void frmForceMonitor_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Cancelling stops the help-button click from entering context-help mode. Help opens
            // directly instead.
            e.Cancel = true;
            this.AppMain.ShowHelp(EHelpID.ForceMonitor);
        }

        private void frmForceMonitor_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Help key requests open the same topic as the title-bar button.
            this.AppMain.ShowHelp(EHelpID.ForceMonitor);
        }

        /// <summary>
        /// Sets up graphs, lists and layout, then restores saved settings. The order matters:
        /// choosing a robot fills the force file list, the file fills the monitor object list, and
        /// each saved selection can only be found after the list before it is filled.
        /// </summary>
        private void frmForceMonitor_Load(object sender, EventArgs e)
        {
            // Captions come first; layout changes and scaling follow.
            this.Text = CCaptions.GetCaption(0xd8);
            // Applies captions to the controls, for those given a CaptionID.
            CCaptions.LoadCaptions(this.Controls);
            this.m_closing = false;
            this.m_prefsDisplayed = false;
            this.m_updateGraphs = false;
            this.m_updateData = false;
            this.m_recording = false;
            // Scale positions are read now but applied only when the data type option builds the
            // scale lists near the end.
            this.m_forceScaleSelection = Utils.GetUserRegistryValue("Force Monitor", "ForceScaleIndex", 0);
            this.m_torqueScaleSelection = Utils.GetUserRegistryValue("Force Monitor", "TorqueScaleIndex", 0);
            this.m_posScaleSelection = Utils.GetUserRegistryValue("Force Monitor", "PosScaleIndex", 0);
            this.m_rotScaleSelection = Utils.GetUserRegistryValue("Force Monitor", "RotScaleIndex", 0);
            this.m_triggerStepID = Utils.GetUserRegistryValue("Force Monitor", "TriggerStepID", 0);
            // The saved step ID is shown as text, and btnRecord_Click parses it back.
            this.txtStepID.Text = this.m_triggerStepID.ToString();
            this.m_stopRecording = false;
            this.m_triggered = false;
            // This starts as a value outside the monitor object numbers until a file or sensor
            // selection sets it.
            this.m_forceMonObjIndex = 0x100;
            this.m_dataUpdateDisabled = false;
            this.m_dataEventsEnabled = false;

            // The hidden editor works on the application's Force settings, so files loaded into it
            // use the same units and sensors.
            this.m_ctlForceEditor.Force = this.AppMain.Project.AppMain.ForceGuide.Force;
            this.m_ctlForceEditor.Initialize();
            // Per-language position tweaks in pixels, before Utils.MyPerformScaling scales the
            // form.
            switch ((ecCore.LangID - 1))
            {
                // Language ID 1; each case moves and sizes controls to fit caption lengths in that
                // language, in unscaled pixels.
                case 0:
                    this.lblSensor.Left = 160;
                    this.btnRecord.Width = 92;
                    this.btnPreferences.Left = 0x1b0;
                    this.btnPreferences.Width = 0x4c;
                    this.btnResetSensor.Left = 0x11c;
                    this.btnResetSensor.Width = 0x84;
                    this.optRecord.Left = 0x48;
                    this.btnRecord.Left = 0x92;
                    this.panGraph.Height = 370;
                    this.panControls.Top = 0x18a;
                    this.gboxPrefs.Height = 0x22e;
                    this.lblTimeScale.Left = 0x16e;
                    break;

                case 1:
                    this.btnResetSensor.Left = 0x100;
                    this.btnResetSensor.Width = 0x76;
                    this.btnPreferences.Left = 0x192;
                    this.btnPreferences.Width = 0x6a;
                    this.cmbSource.Left = 110;
                    this.txtStepID.Left = 110;
                    this.txtUpperLevel.Left = 110;
                    this.txtLowerLevel.Left = 110;
                    this.optInside.Left = 60;
                    this.optOutside.Left = 140;
                    this.optForce.Left = 0x54;
                    this.optPosDiff.Left = 140;
                    this.chkAxis1.Left = 0x54;
                    this.chkAxis2.Left = 0x88;
                    this.chkAxis3.Left = 0xbc;
                    this.chkAxis4.Left = 0x54;
                    this.chkAxis5.Left = 0x88;
                    this.chkAxis6.Left = 0xbc;
                    this.lblTimeScale.Left = 0x18a;
                    break;

                case 2:
                    this.btnResetSensor.Left = 0x11e;
                    this.btnResetSensor.Width = 0x76;
                    this.lblTimeScale.Left = 358;
                    this.btnRecord.Left = 150;
                    this.btnRecord.Width = 0x80;
                    this.cmbRobot.Width = 0x38;
                    this.lblSensor.Left = 0x9a;
                    break;

                case 3:
                case 4:
                    this.btnPreferences.Left = 0x19c;
                    this.btnPreferences.Width = 0x60;
                    this.btnResetSensor.Left = 280;
                    this.btnResetSensor.Width = 0x60;
                    this.btnRecord.Left = 0x8e;
                    this.btnRecord.Width = 0x5c;
                    this.optRecord.Left = 0x4a;
                    this.lblTimeScale.Left = 368;
                    this.cmbTimeScale.Left = 0x1b4;
                    this.cmbTimeScale.Width = 0x47;
                    this.gboxPrefs.Width = 0x130;
                    this.gboxPrefs.Height = 0x22e;
                    this.gboxTrigger.Width = 280;
                    this.gboxData.Width = 280;
                    this.chkAxis1.Left = 0x52;
                    this.chkAxis2.Left = 0x86;
                    this.chkAxis3.Left = 0xba;
                    this.chkAxis4.Left = 0x52;
                    this.chkAxis5.Left = 0x86;
                    this.chkAxis6.Left = 0xba;
                    this.optForce.Left = 0x4e;
                    this.optPosDiff.Left = 0x8e;
                    this.cmbRobot.Left = 0x48;
                    this.cmbForceFile.Left = 0x48;
                    this.cmbForceMonObj.Left = 0x48;
                    this.lblSensor.Left = 0x9e;
                    this.cmbSensor.Left = 0xce;
                    this.optStartTime.Left = 0x30;
                    this.optEndTime.Left = 0x30;
                    this.optStartStepID.Left = 100;
                    this.optEndStepID.Left = 100;
                    this.txtStart.Left = 0xa4;
                    this.txtEnd.Left = 0xa4;
                    this.panGraph.Height = 370;
                    this.panControls.Top = 0x18a;
                    this.lblForceMonObj.Top = 90;
                    this.cmbSource.Left = 0x4e;
                    this.txtStepID.Left = 0x4e;
                    this.txtLowerLevel.Left = 0x4e;
                    this.txtUpperLevel.Left = 0x4e;
                    this.optInside.Left = 0x52;
                    this.optOutside.Left = 0x92;
                    break;

                default:
                    // Other language IDs keep the designed layout, except that a default language
                    // ID of 1 moves the axis checkboxes and makes the preferences group taller.
                    if (Utils.DefaultLangID == 1)
                    {
                        this.chkAxis1.Left = 0x70;
                        this.chkAxis2.Left = 0xa4;
                        this.chkAxis3.Left = 0xd8;
                        this.chkAxis4.Left = 0x70;
                        this.chkAxis5.Left = 0xa4;
                        this.chkAxis6.Left = 0xd8;
                        this.gboxPrefs.Height = 0x22e;
                    }
                    break;
            }
            // Both graphs get the same margins and a fixed 0 to 10 s X axis, so their time scales
            // line up.
            this.graph1.GraphMargins.Top = 30;
            this.graph1.GraphMargins.Bottom = 50;
            this.graph1.GraphMargins.Left = 60;
            this.graph1.GraphMargins.Right = 40;
            this.graph1.XAxis.RangeMin = 0.0;
            this.graph1.XAxis.RangeMax = 10.0;
            this.graph1.XAxis.TickInterval = 2.0;
            this.graph1.XAxis.Title = CCaptions.GetCaption(0x1029);
            // The ±50 Y range holds until the scale lists select an item and replace it.
            this.graph1.YAxis.RangeMin = -50.0;
            this.graph1.YAxis.RangeMax = 50.0;
            this.graph1.YAxis.TickInterval = 10.0;
            this.graph1.YAxis.GridInterval = 10.0;
            this.graph1.YAxis.Title = string.Format(CCaptions.GetCaption(0x101c), this.AppMain.ForceGuide.Force.ForceTargetUnits);
            // Three series per graph, each drawn 2 wide; green, blue and red go to the X, Y and Z
            // axes on both graphs.
            this.m_graph1Series = new ecGraph.CSeries[3];
            int i = 0;
            do
            {
                this.m_graph1Series[i] = new ecGraph.CSeries();
                this.m_graph1Series[i].LineThickness = 2;
                i += 1;
            }
            while (i < 3);
            this.m_graph1Series[0].LabelColor = Color.Green;
            this.m_graph1Series[1].LabelColor = Color.Blue;
            this.m_graph1Series[2].LabelColor = Color.Red;
            // Each series holds 334 points.
            this.m_g1s1Points = new PointF[334];
            Array.Clear(this.m_g1s1Points, 0, this.m_g1s1Points.Length);
            this.m_graph1Series[0].Points = this.m_g1s1Points;
            this.graph1.Series.Add(this.m_graph1Series[0]);
            this.m_g1s2Points = new PointF[334];
            Array.Clear(this.m_g1s2Points, 0, this.m_g1s2Points.Length);
            this.m_graph1Series[1].Points = this.m_g1s2Points;
            this.graph1.Series.Add(this.m_graph1Series[1]);
            this.m_g1s3Points = new PointF[334];
            Array.Clear(this.m_g1s3Points, 0, this.m_g1s3Points.Length);
            this.m_graph1Series[2].Points = this.m_g1s3Points;
            this.graph1.Series.Add(this.m_graph1Series[2]);
            this.graph2.GraphMargins.Top = 30;
            this.graph2.GraphMargins.Bottom = 50;
            this.graph2.GraphMargins.Left = 60;
            this.graph2.GraphMargins.Right = 40;
            this.graph2.XAxis.RangeMin = 0.0;
            this.graph2.XAxis.RangeMax = 10.0;
            this.graph2.XAxis.TickInterval = 2.0;
            this.graph2.XAxis.Title = CCaptions.GetCaption(0x1029);
            this.graph2.YAxis.RangeMin = -50.0;
            this.graph2.YAxis.RangeMax = 50.0;
            this.graph2.YAxis.TickInterval = 10.0;
            this.graph2.YAxis.GridInterval = 10.0;
            this.graph2.YAxis.Title = string.Format(CCaptions.GetCaption(0x101e), this.AppMain.ForceGuide.Force.ForceTargetUnits);
            this.m_graph2Series = new ecGraph.CSeries[3];
            i = 0;
            do
            {
                this.m_graph2Series[i] = new ecGraph.CSeries();
                this.m_graph2Series[i].LineThickness = 2;
                i += 1;
            }
            while (i < 3);
            this.m_graph2Series[0].LabelColor = Color.Green;
            this.m_graph2Series[1].LabelColor = Color.Blue;
            this.m_graph2Series[2].LabelColor = Color.Red;
            this.m_g2s1Points = new PointF[334];
            Array.Clear(this.m_g2s1Points, 0, this.m_g2s1Points.Length);
            this.m_graph2Series[0].Points = this.m_g2s1Points;
            this.graph2.Series.Add(this.m_graph2Series[0]);
            this.m_g2s2Points = new PointF[334];
            Array.Clear(this.m_g2s2Points, 0, this.m_g2s2Points.Length);
            this.m_graph2Series[1].Points = this.m_g2s2Points;
            this.graph2.Series.Add(this.m_graph2Series[1]);
            this.m_g2s3Points = new PointF[334];
            Array.Clear(this.m_g2s3Points, 0, this.m_g2s3Points.Length);
            this.m_graph2Series[2].Points = this.m_g2s3Points;
            this.graph2.Series.Add(this.m_graph2Series[2]);
            i = 0;
            if (0 < this.m_g1s1Points.Length)
            {
                do
                {
                    // Points are 0.03 s apart, so 334 points span 0 to 333 × 0.03 = 9.99 s, which
                    // fits the 10-second axis. CalcData and the step ID lookups depend on X rising
                    // like this.
                    this.m_g1s1Points[i].X = ((float)i) * 0.03f;
                    this.m_g1s1Points[i].Y = 0f;
                    i += 1;
                }
                while (i < this.m_g1s1Points.Length);
            }
            i = 0;
            if (0 < this.m_g1s2Points.Length)
            {
                do
                {
                    this.m_g1s2Points[i].X = ((float)i) * 0.03f;
                    this.m_g1s2Points[i].Y = 0f;
                    i += 1;
                }
                while (i < this.m_g1s2Points.Length);
            }
            i = 0;
            if (0 < this.m_g1s3Points.Length)
            {
                do
                {
                    this.m_g1s3Points[i].X = ((float)i) * 0.03f;
                    this.m_g1s3Points[i].Y = 0f;
                    i += 1;
                }
                while (i < this.m_g1s3Points.Length);
            }
            i = 0;
            if (0 < this.m_g2s1Points.Length)
            {
                do
                {
                    this.m_g2s1Points[i].X = ((float)i) * 0.03f;
                    this.m_g2s1Points[i].Y = 0f;
                    i += 1;
                }
                while (i < this.m_g2s1Points.Length);
            }
            i = 0;
            if (0 < this.m_g2s2Points.Length)
            {
                do
                {
                    this.m_g2s2Points[i].X = ((float)i) * 0.03f;
                    this.m_g2s2Points[i].Y = 0f;
                    i += 1;
                }
                while (i < this.m_g2s2Points.Length);
            }
            i = 0;
            if (0 < this.m_g2s3Points.Length)
            {
                do
                {
                    this.m_g2s3Points[i].X = ((float)i) * 0.03f;
                    this.m_g2s3Points[i].Y = 0f;
                    i += 1;
                }
                while (i < this.m_g2s3Points.Length);
            }
            // The sensor list is filled before a robot is chosen, because the robot handler
            // selects from it or parses its text.
            this.cmbSensor.Items.Clear();
            // Sensors 1 to 4 are offered, if enabled.
            i = 1;
            do
            {
                // Only enabled sensors are listed.
                if (this.AppMain.ForceGuide.IsForceSensorEnabled(i))
                {
                    // Items are boxed ints; the robot handler casts them back with (int).
                    this.cmbSensor.Items.Add(i);
                }
                i += 1;
            }
            while (i < 5);
            this.cmbRobot.Items.Clear();
            // Item 0 is the none entry; robots follow, listed by number.
            this.cmbRobot.Items.Add(CCaptions.GetCaption(0x5dd));
            i = 1;
            // Robot numbers run from 1 to Count inclusive. Item 0 is the "none" entry.
            if (1 <= this.AppMain.Robots.Count)
            {
                do
                {
                    // Only robots with a force sensor are listed, so item positions and robot
                    // numbers can differ.
                    if (this.AppMain.Robots[i].HasForceSensor)
                    {
                        this.cmbRobot.Items.Add(i);
                    }
                    i += 1;
                }
                while (i <= this.AppMain.Robots.Count);
            }
            int RobotIndex = Utils.GetUserRegistryValue("Force Monitor", "RobotIndex", -1);
            // A saved index beyond the current robot list falls back to the first robot, or to
            // "none" when there are no robots.
            if ((RobotIndex >= 0) && (RobotIndex < this.cmbRobot.Items.Count))
            {
                // Assigning an index fires the robot handler, which sets the sensor and title,
                // fills the force file list and selects a file.
                this.cmbRobot.SelectedIndex = RobotIndex;
            }
            else if (this.cmbRobot.Items.Count > 1)
            {
                this.cmbRobot.SelectedIndex = 1;
            }
            else
            {
                this.cmbRobot.SelectedIndex = 0;
            }
            // An empty saved name keeps the file the robot handler chose.
            string ForceFile = Utils.GetUserRegistryValue("Force Monitor", "ForceFile", "");
            if (!string.IsNullOrEmpty(ForceFile))
            {
                i = 1;
                if (1 < this.cmbForceFile.Items.Count)
                {
                    do
                    {
                        // Names match without regard to case; the selection fires the force file
                        // handler, which refills the monitor object list.
                        if (string.Compare(((SListItem) this.cmbForceFile.Items[i]).Text, ForceFile, true) == 0)
                        {
                            this.cmbForceFile.SelectedIndex = i;
                            break;
                        }
                        i += 1;
                    }
                    while (i < this.cmbForceFile.Items.Count);
                }
            }
            int ForceMonObj = Utils.GetUserRegistryValue("Force Monitor", "ForceMonObj", -1);
            // -1, the value saved when no monitor object was chosen, skips the search.
            if (ForceMonObj > -1)
            {
                i = 1;
                if (1 < this.cmbForceMonObj.Items.Count)
                {
                    do
                    {
                        if (((SForceMonObjItem) this.cmbForceMonObj.Items[i]).Number == ForceMonObj)
                        {
                            this.cmbForceMonObj.SelectedIndex = i;
                            break;
                        }
                        i += 1;
                    }
                    while (i < this.cmbForceMonObj.Items.Count);
                }
            }
            // Default levels are ±1000 for the three forces and ±100 for the three torques. The
            // entries with the same indexes in the load handler use the same numbers.
            this.m_triggerLevels = new STriggerLevels[6];
            i = 0;
            do
            {
                this.m_triggerLevels[i].LowerLevel = -1000f;
                this.m_triggerLevels[i].UpperLevel = 1000f;
                i += 1;
            }
            while (i < 3);
            i = 3;
            do
            {
                this.m_triggerLevels[i].LowerLevel = -100f;
                this.m_triggerLevels[i].UpperLevel = 100f;
                i += 1;
            }
            while (i < 6);
            // The item order fixes the source indexes used throughout: none, FX, FY, FZ, TX, TY,
            // TZ, StepID.
            this.cmbSource.Items.Clear();
            this.cmbSource.Items.Add(CCaptions.GetCaption(0x5dd));
            this.cmbSource.Items.Add("FX");
            this.cmbSource.Items.Add("FY");
            this.cmbSource.Items.Add("FZ");
            this.cmbSource.Items.Add("TX");
            this.cmbSource.Items.Add("TY");
            this.cmbSource.Items.Add("TZ");
            this.cmbSource.Items.Add("StepID");
            int TriggerIndex = Utils.GetUserRegistryValue("Force Monitor", "TriggerIndex", 0);
            if ((TriggerIndex >= 0) && (TriggerIndex < this.cmbSource.Items.Count))
            {
                // Fires the source handler, which sets m_triggerIndex and fills the level boxes
                // from the default table.
                this.cmbSource.SelectedIndex = TriggerIndex;
            }
            else
            {
                this.cmbSource.SelectedIndex = 0;
            }
            // m_triggerIndex was set by the handler fired by the SelectedIndex assignment above.
            int triggerIndex = this.m_triggerIndex;
            if (triggerIndex > 0)
            {
                string Value;
                string defaultLevel;
                if (triggerIndex < 4)
                {
                    defaultLevel = "-1000.000";
                }
                else
                {
                    defaultLevel = "-100.000";
                }
                // A saved level replaces the default text; an empty saved string leaves the
                // handler's text in place.
                Value = Utils.GetUserRegistryValue("Force Monitor", "TriggerLowerLevel", defaultLevel);
                if (!string.IsNullOrEmpty(Value))
                {
                    this.txtLowerLevel.Text = Value;
                }
                triggerIndex = this.m_triggerIndex;
                if (triggerIndex < 4)
                {
                    defaultLevel = "1000.000";
                }
                else
                {
                    defaultLevel = "100.000";
                }
                // The ForceFile variable is reused here to hold the upper level text.
                ForceFile = Utils.GetUserRegistryValue("Force Monitor", "TriggerUpperLevel", defaultLevel);
                if (!string.IsNullOrEmpty(ForceFile))
                {
                    this.txtUpperLevel.Text = ForceFile;
                }
            }
            // Each item holds its text, window width, grid step and tick step, in seconds.
            this.cmbTimeScale.Items.Add(new SScaleListItem("10 sec", 10.0, 1.0, 1.0));
            this.cmbTimeScale.Items.Add(new SScaleListItem("5 sec", 5.0, 0.5, 0.5));
            this.cmbTimeScale.Items.Add(new SScaleListItem("1 sec", 1.0, 0.1, 0.1));
            this.cmbTimeScale.Items.Add(new SScaleListItem("0.5 sec", 0.5, 0.05, 0.05));
            // Selecting the 10 sec entry fires the time scale handler, which sets the axes and
            // disables the scrollbar.
            this.cmbTimeScale.SelectedIndex = 0;
            // Created after the time scale selection and before the start and end options below.
            // Their handlers call CalcData, which needs these entries.
            this.m_forceData = new SForceData[6];
            i = 0;
            do
            {
                this.m_forceData[i] = new SForceData();
                i += 1;
            }
            while (i < 6);
            this.dgData.Columns[0].HeaderText = CCaptions.GetCaption(0x1082);
            // Four rows, with the value columns blank until the timer fills them.
            this.dgData.Rows.Add(new object[] { CCaptions.GetCaption(0x1083), "", "", "", "", "", "" });
            this.dgData.Rows.Add(new object[] { CCaptions.GetCaption(0x1084), "", "", "", "", "", "" });
            this.dgData.Rows.Add(new object[] { CCaptions.GetCaption(0x1085), "", "", "", "", "", "" });
            // The rows are current, average, minimum and maximum. The timer fills them in that
            // order.
            this.dgData.Rows.Add(new object[] { CCaptions.GetCaption(0x1086), "", "", "", "", "", "" });
            // Kept values are loaded before the radio buttons are checked, because their handlers
            // copy them into the text boxes. The text keeps one decimal, so a kept 1.234 shows as
            // 1.2 and TextChanged stores 1.2 back.
            this.m_startTime = Utils.GetUserRegistryValue("Force Monitor", "StartTime", 0f);
            this.m_startStepID = Utils.GetUserRegistryValue("Force Monitor", "StartStepID", 0);
            this.m_endTime = Utils.GetUserRegistryValue("Force Monitor", "EndTime", 0f);
            this.m_endStepID = Utils.GetUserRegistryValue("Force Monitor", "EndStepID", 0);
            // Defaults to true, so both ends are read as times.
            if (Utils.GetUserRegistryValue("Force Monitor", "StartByTime", true))
            {
                this.m_startByTime = true;
                this.optStartTime.Checked = true;
            }
            else
            {
                this.m_startByTime = false;
                this.optStartStepID.Checked = true;
            }
            if (Utils.GetUserRegistryValue("Force Monitor", "EndByTime", true))
            {
                this.m_endByTime = true;
                this.optEndTime.Checked = true;
            }
            else
            {
                this.m_endByTime = false;
                this.optEndStepID.Checked = true;
            }
            // Form size per language; languages 1, 4 and 5 take a taller form and a shorter table.
            switch (ecCore.LangID)
            {
                case 1:
                    this.dgData.Height = 99;
                    this.Size = new Size(0x214, 0x25e);
                    break;

                case 4:
                case 5:
                    this.dgData.Height = 99;
                    this.Size = new Size(0x214, 0x25e);
                    break;

                default:
                    if (Utils.DefaultLangID != 1)
                    {
                        this.Size = new Size(0x214, 600);
                    }
                    else
                    {
                        this.dgData.Height = 99;
                        this.Size = new Size(0x214, 0x25e);
                    }
                    break;
            }
            this.btnPreferences.Text = CCaptions.GetCaption(0x1017) + " >>";
            // Scaling runs after every manual position, so all those pixel values are scaled
            // together.
            Utils.MyPerformScaling(this);
            // Centered on the screen when a GUI event form is active, on the main form in program
            // start mode when that form is visible, and otherwise on the screen.
            if (this.AppMain.GUIBuilder.GUI.LastEventForm != null)
            {
                Utils.CenterOnScreen(this);
            }
            else if ((this.AppMain.StartMode == EStartMode.Program) && this.AppMain.MainForm.Visible)
            {
                this.AppMain.CenterOnMainForm(this);
            }
            else
            {
                Utils.CenterOnScreen(this);
            }
            if (this.OwnerHwnd == 0)
            {
                if (this.AppMain.GUIBuilder.GUI.LastEventForm != null)
                {
                    // Brought to the front when opened from a GUI event form without an owner.
                    Utils.SetForegroundWindow(this.Handle.ToInt32());
                }
            }
            else
            {
                // -8 is the Win32 GWL_HWNDPARENT index. It makes the given window the owner of
                // this one.
                Utils.SetWindowLong(this.Handle.ToInt32(), -8, this.OwnerHwnd);
            }
            // This range replaces the one the time scale handler set; the bar is disabled at 10
            // sec, and the next time scale change sets its range again.
            this.hsGraph.Minimum = 0;
            this.hsGraph.Maximum = 100;
            this.hsGraph.LargeChange = 1;
            this.hsGraph.SmallChange = 1;
            // The pre-trigger value defaults to 50.
            decimal value = Utils.GetUserRegistryValue("Force Monitor", "PreTrigger", 50);
            // The value is read as an int and converted to decimal for the control.
            this.numPreTrigger.Value = value;
            // Events are hooked only after every buffer and list they use exists.
            this.EnableForceDataEvents(true);
            string BoolString = "Inside";
            // Checking Inside fires its handler and sets m_triggerInside to true. When Outside is
            // checked instead, m_triggerInside keeps its default false, since the Outside handler
            // does nothing.
            if (Utils.GetUserRegistryValue("Force Monitor", "Timing", BoolString) == BoolString)
            {
                this.optInside.Checked = true;
            }
            else
            {
                this.optOutside.Checked = true;
            }
            BoolString = "Force";
            if (Utils.GetUserRegistryValue("Force Monitor", "DataType", BoolString) == BoolString)
            {
                // Checking a data type runs its handler, which builds both scale lists and selects
                // the saved scale positions, setting the Y ranges.
                this.optForce.Checked = true;
            }
            else
            {
                this.optPosDiff.Checked = true;
            }
            // The boxes start checked, so a saved true fires no handler, while a saved false hides
            // the series through the checkbox handler.
            this.chkAxis1.Checked = Utils.GetUserRegistryValue("Force Monitor", "Axis1Enabled", true);
            this.chkAxis2.Checked = Utils.GetUserRegistryValue("Force Monitor", "Axis2Enabled", true);
            this.chkAxis3.Checked = Utils.GetUserRegistryValue("Force Monitor", "Axis3Enabled", true);
            this.chkAxis4.Checked = Utils.GetUserRegistryValue("Force Monitor", "Axis4Enabled", true);
            this.chkAxis5.Checked = Utils.GetUserRegistryValue("Force Monitor", "Axis5Enabled", true);
            this.chkAxis6.Checked = Utils.GetUserRegistryValue("Force Monitor", "Axis6Enabled", true);
            // The interval is set here, but the timer is enabled only in the Shown handler.
            this.tmrUpdate.Interval = 200;
        }

        /// <summary>
        /// Restoring the mode here, not in Load, means live mode starts the stream only once the
        /// form is on screen. The timer starts at the same point.
        /// </summary>
        private void frmForceMonitor_Shown(object sender, EventArgs e)
        {
            string BoolString = "Live";
            // Live is the default when nothing is saved.
            if (Utils.GetUserRegistryValue("Force Monitor", "Mode", BoolString) == BoolString)
            {
                // Checking Live runs its handler, which clears the buffers and starts the stream.
                this.optLive.Checked = true;
            }
            else
            {
                // Record leaves the stream off until the Record button is pressed.
                this.optRecord.Checked = true;
            }
            this.tmrUpdate.Enabled = true;
            Utils.SetCursor(Cursors.Default);
        }

        /// <summary>
        /// Moves both graphs together. For example, position 3 with a 0.1 tick on the 1 sec scale
        /// shows 0.3 to 1.3 s.
        /// </summary>
        private void hsGraph_Scroll(object sender, ScrollEventArgs e)
        {
            double xMin;
            double xMax;
            // The tick step is the one the time scale handler set on graph 1, which is also the
            // scrollbar's unit.
            double tickInterval = this.graph1.XAxis.TickInterval;
            xMin = ((double) e.NewValue) * tickInterval;
            xMax = this.m_timeScale + xMin;
            this.graph1.XAxis.RangeMin = xMin;
            this.graph1.XAxis.RangeMax = xMax;
            this.graph2.XAxis.RangeMin = xMin;
            this.graph2.XAxis.RangeMax = xMax;
            // Refreshed at once rather than through the timer flag, so the graphs follow the bar
            // as it moves.
            this.graph1.Refresh();
            this.graph2.Refresh();
        }

        /// <summary>
        /// The return inside try still runs the finally, so base disposal happens exactly once on
        /// either path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // True when called through Dispose(); false on the finalizer path, where only base
            // cleanup runs.
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            base.Dispose(false);
        }

        private void DisposeComponents()
        {
            // The container holds the update timer, created with it in InitializeComponent, so
            // disposing the container also frees the timer.
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        /// <summary>
        /// Creates, places and names the controls and wires the event handlers. It leaves the
        /// Record button disabled and the pre-trigger box and percent label hidden; Load and the
        /// handlers set the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(beldaTo.frmForceMonitor));

            this.panGraph = new System.Windows.Forms.Panel();
            this.graph2 = new beldaNor.ecGraph();
            this.graph1 = new beldaNor.ecGraph();
            this.hsGraph = new System.Windows.Forms.HScrollBar();
            this.btnPreferences = new beldaNor.ecButton();
            this.lblTitle = new beldaNor.ecLabel();
            this.btnRecord = new beldaNor.ecButton();
            this.optLive = new beldaNor.ecRadioButton();
            this.optRecord = new beldaNor.ecRadioButton();
            this.lblForceScale = new beldaNor.ecLabel();
            this.cmbForceScale = new beldaNor.ecComboBox();
            this.cmbTorqueScale = new beldaNor.ecComboBox();
            this.lblTorqueScale = new beldaNor.ecLabel();
            this.cmbTimeScale = new beldaNor.ecComboBox();
            this.lblTimeScale = new beldaNor.ecLabel();
            this.tmrUpdate = new System.Windows.Forms.Timer(this.components);
            this.m_ctlForceEditor = new ecForce.ctlForceEditor();
            this.gboxPrefs = new beldaNor.ecGroupBox();
            this.gboxData = new beldaNor.ecGroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtEnd = new beldaNor.ecTextBox();
            this.optEndStepID = new beldaNor.ecRadioButton();
            this.optEndTime = new beldaNor.ecRadioButton();
            this.lblDataEnd = new beldaNor.ecLabel();
            this.panStart = new System.Windows.Forms.Panel();
            this.txtStart = new beldaNor.ecTextBox();
            this.optStartStepID = new beldaNor.ecRadioButton();
            this.optStartTime = new beldaNor.ecRadioButton();
            this.lblDataStart = new beldaNor.ecLabel();
            this.cmbSensor = new beldaNor.ecComboBox();
            this.lblSensor = new beldaNor.ecLabel();
            this.gboxTrigger = new beldaNor.ecGroupBox();
            this.txtStepID = new beldaNor.ecTextBox();
            this.lblStepID = new beldaNor.ecLabel();
            this.optOutside = new beldaNor.ecRadioButton();
            this.optInside = new beldaNor.ecRadioButton();
            this.lblUpperLevelUnits = new beldaNor.ecLabel();
            this.lblLowerLevelUnits = new beldaNor.ecLabel();
            this.lblPercent = new beldaNor.ecLabel();
            this.lblTiming = new beldaNor.ecLabel();
            this.numPreTrigger = new System.Windows.Forms.NumericUpDown();
            this.lblPreTrigger = new beldaNor.ecLabel();
            this.txtUpperLevel = new beldaNor.ecTextBox();
            this.lblUpperLevel = new beldaNor.ecLabel();
            this.txtLowerLevel = new beldaNor.ecTextBox();
            this.lblLowerLevel = new beldaNor.ecLabel();
            this.cmbSource = new beldaNor.ecComboBox();
            this.lblSource = new beldaNor.ecLabel();
            this.chkAxis6 = new beldaNor.ecCheckBox();
            this.chkAxis5 = new beldaNor.ecCheckBox();
            this.chkAxis4 = new beldaNor.ecCheckBox();
            this.chkAxis3 = new beldaNor.ecCheckBox();
            this.chkAxis2 = new beldaNor.ecCheckBox();
            this.chkAxis1 = new beldaNor.ecCheckBox();
            this.lblAxesToDisplay = new beldaNor.ecLabel();
            this.optPosDiff = new beldaNor.ecRadioButton();
            this.optForce = new beldaNor.ecRadioButton();
            this.lblDataToDisplay = new beldaNor.ecLabel();
            this.cmbForceMonObj = new beldaNor.ecComboBox();
            this.lblForceMonObj = new beldaNor.ecLabel();
            this.cmbForceFile = new beldaNor.ecComboBox();
            this.lblForceFile = new beldaNor.ecLabel();
            this.cmbRobot = new beldaNor.ecComboBox();
            this.lblRobot = new beldaNor.ecLabel();
            this.btnResetSensor = new beldaNor.ecButton();
            this.dgData = new System.Windows.Forms.DataGridView();
            this.ColData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblDataTitle = new beldaNor.ecLabel();
            this.panControls = new System.Windows.Forms.Panel();
            this.panGraph.SuspendLayout();
            this.gboxPrefs.SuspendLayout();
            this.gboxData.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panStart.SuspendLayout();
            this.gboxTrigger.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPreTrigger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgData)).BeginInit();
            this.panControls.SuspendLayout();
            this.SuspendLayout();

            this.panGraph.BackColor = System.Drawing.Color.White;
            this.panGraph.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panGraph.Controls.Add(this.graph2);
            this.panGraph.Controls.Add(this.graph1);
            this.panGraph.Controls.Add(this.hsGraph);
            this.panGraph.Location = new System.Drawing.Point(12, 20);
            this.panGraph.Name = "panGraph";
            this.panGraph.Size = new System.Drawing.Size(504, 370);
            this.panGraph.TabIndex = 0;

            this.graph2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.graph2.GridColor = System.Drawing.Color.LightGray;
            this.graph2.Location = new System.Drawing.Point(0, 170);
            this.graph2.Name = "graph2";
            this.graph2.Size = new System.Drawing.Size(500, 180);
            this.graph2.TabIndex = 1;
            this.graph2.Title = "Graph Title";

            this.graph1.Dock = System.Windows.Forms.DockStyle.Top;
            this.graph1.GridColor = System.Drawing.Color.LightGray;
            this.graph1.Location = new System.Drawing.Point(0, 0);
            this.graph1.Name = "graph1";
            this.graph1.Size = new System.Drawing.Size(500, 180);
            this.graph1.TabIndex = 0;
            this.graph1.Title = "Graph Title";

            this.hsGraph.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hsGraph.Location = new System.Drawing.Point(0, 350);
            this.hsGraph.Name = "hsGraph";
            this.hsGraph.Size = new System.Drawing.Size(500, 16);
            this.hsGraph.TabIndex = 2;
            this.hsGraph.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hsGraph_Scroll);

            this.btnPreferences.Location = new System.Drawing.Point(412, 32);
            this.btnPreferences.Name = "btnPreferences";
            this.btnPreferences.Size = new System.Drawing.Size(96, 24);
            this.btnPreferences.TabIndex = 11;
            this.btnPreferences.Text = "Preferences >>";
            this.btnPreferences.UseVisualStyleBackColor = true;
            this.btnPreferences.Click += new System.EventHandler(this.btnPreferences_Click);

            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(12, 4);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(126, 13);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Force Sensor: 1, Robot 1";

            this.btnRecord.CaptionID = 0x101a;
            this.btnRecord.Enabled = false;
            this.btnRecord.Location = new System.Drawing.Point(136, 32);
            this.btnRecord.Name = "btnRecord";
            this.btnRecord.Size = new System.Drawing.Size(102, 24);
            this.btnRecord.TabIndex = 9;
            this.btnRecord.Text = "Start Recording";
            this.btnRecord.UseVisualStyleBackColor = true;
            this.btnRecord.Click += new System.EventHandler(this.btnRecord_Click);

            this.optLive.AutoSize = true;
            this.optLive.CaptionID = 0x102a;
            this.optLive.Location = new System.Drawing.Point(8, 36);
            this.optLive.Name = "optLive";
            this.optLive.Size = new System.Drawing.Size(45, 17);
            this.optLive.TabIndex = 7;
            this.optLive.TabStop = true;
            this.optLive.Text = "Live";
            this.optLive.UseVisualStyleBackColor = true;
            this.optLive.CheckedChanged += new System.EventHandler(this.optLive_CheckedChanged);

            this.optRecord.AutoSize = true;
            this.optRecord.CaptionID = 0x102b;
            this.optRecord.Location = new System.Drawing.Point(62, 36);
            this.optRecord.Name = "optRecord";
            this.optRecord.Size = new System.Drawing.Size(60, 17);
            this.optRecord.TabIndex = 8;
            this.optRecord.TabStop = true;
            this.optRecord.Text = "Record";
            this.optRecord.UseVisualStyleBackColor = true;
            this.optRecord.CheckedChanged += new System.EventHandler(this.optRecord_CheckedChanged);

            this.lblForceScale.AutoSize = true;
            this.lblForceScale.Location = new System.Drawing.Point(8, 8);
            this.lblForceScale.Name = "lblForceScale";
            this.lblForceScale.Size = new System.Drawing.Size(67, 13);
            this.lblForceScale.TabIndex = 1;
            this.lblForceScale.Text = "Force Scale:";

            this.cmbForceScale.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbForceScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbForceScale.FormattingEnabled = true;
            this.cmbForceScale.IgnoreSelectionChange = false;
            this.cmbForceScale.Location = new System.Drawing.Point(76, 4);
            this.cmbForceScale.Name = "cmbForceScale";
            this.cmbForceScale.Size = new System.Drawing.Size(76, 21);
            this.cmbForceScale.TabIndex = 2;
            this.cmbForceScale.SelectedIndexChanged += new System.EventHandler(this.cmbForceScale_SelectedIndexChanged);

            this.cmbTorqueScale.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTorqueScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTorqueScale.FormattingEnabled = true;
            this.cmbTorqueScale.IgnoreSelectionChange = false;
            this.cmbTorqueScale.Location = new System.Drawing.Point(248, 4);
            this.cmbTorqueScale.Name = "cmbTorqueScale";
            this.cmbTorqueScale.Size = new System.Drawing.Size(88, 21);
            this.cmbTorqueScale.TabIndex = 4;
            this.cmbTorqueScale.SelectedIndexChanged += new System.EventHandler(this.cmbTorqueScale_SelectedIndexChanged);

            this.lblTorqueScale.AutoSize = true;
            this.lblTorqueScale.Location = new System.Drawing.Point(172, 8);
            this.lblTorqueScale.Name = "lblTorqueScale";
            this.lblTorqueScale.Size = new System.Drawing.Size(74, 13);
            this.lblTorqueScale.TabIndex = 3;
            this.lblTorqueScale.Text = "Torque Scale:";

            this.cmbTimeScale.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTimeScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimeScale.FormattingEnabled = true;
            this.cmbTimeScale.IgnoreSelectionChange = false;
            this.cmbTimeScale.Location = new System.Drawing.Point(444, 4);
            this.cmbTimeScale.Name = "cmbTimeScale";
            this.cmbTimeScale.Size = new System.Drawing.Size(64, 21);
            this.cmbTimeScale.TabIndex = 6;
            this.cmbTimeScale.SelectedIndexChanged += new System.EventHandler(this.cmbTimeScale_SelectedIndexChanged);

            this.lblTimeScale.AutoSize = true;
            this.lblTimeScale.CaptionID = 0x107b;
            this.lblTimeScale.Location = new System.Drawing.Point(380, 8);
            this.lblTimeScale.Name = "lblTimeScale";
            this.lblTimeScale.Size = new System.Drawing.Size(63, 13);
            this.lblTimeScale.TabIndex = 5;
            this.lblTimeScale.Text = "Time Scale:";

            this.tmrUpdate.Tick += new System.EventHandler(this.tmrUpdate_Tick);

            this.m_ctlForceEditor.FileName = null;
            this.m_ctlForceEditor.Location = new System.Drawing.Point(840, 28);
            this.m_ctlForceEditor.Name = "m_ctlForceEditor";
            this.m_ctlForceEditor.ReadOnly = false;
            this.m_ctlForceEditor.RobotNumber = 0;
            this.m_ctlForceEditor.Size = new System.Drawing.Size(248, 148);
            this.m_ctlForceEditor.TabIndex = 0x1a;
            this.m_ctlForceEditor.Visible = false;

            this.gboxPrefs.CaptionID = 0x102c;
            this.gboxPrefs.Controls.Add(this.gboxData);
            this.gboxPrefs.Controls.Add(this.cmbSensor);
            this.gboxPrefs.Controls.Add(this.lblSensor);
            this.gboxPrefs.Controls.Add(this.gboxTrigger);
            this.gboxPrefs.Controls.Add(this.chkAxis6);
            this.gboxPrefs.Controls.Add(this.chkAxis5);
            this.gboxPrefs.Controls.Add(this.chkAxis4);
            this.gboxPrefs.Controls.Add(this.chkAxis3);
            this.gboxPrefs.Controls.Add(this.chkAxis2);
            this.gboxPrefs.Controls.Add(this.chkAxis1);
            this.gboxPrefs.Controls.Add(this.lblAxesToDisplay);
            this.gboxPrefs.Controls.Add(this.optPosDiff);
            this.gboxPrefs.Controls.Add(this.optForce);
            this.gboxPrefs.Controls.Add(this.lblDataToDisplay);
            this.gboxPrefs.Controls.Add(this.cmbForceMonObj);
            this.gboxPrefs.Controls.Add(this.lblForceMonObj);
            this.gboxPrefs.Controls.Add(this.cmbForceFile);
            this.gboxPrefs.Controls.Add(this.lblForceFile);
            this.gboxPrefs.Controls.Add(this.cmbRobot);
            this.gboxPrefs.Controls.Add(this.lblRobot);
            this.gboxPrefs.Location = new System.Drawing.Point(528, 12);
            this.gboxPrefs.Name = "gboxPrefs";
            this.gboxPrefs.Size = new System.Drawing.Size(276, 550);
            this.gboxPrefs.TabIndex = 14;
            this.gboxPrefs.TabStop = false;
            this.gboxPrefs.Text = "Preferences";

            this.gboxData.CaptionID = 0x107e;
            this.gboxData.Controls.Add(this.panel2);
            this.gboxData.Controls.Add(this.panStart);
            this.gboxData.Location = new System.Drawing.Point(12, 420);
            this.gboxData.Name = "gboxData";
            this.gboxData.Size = new System.Drawing.Size(252, 104);
            this.gboxData.TabIndex = 0x13;
            this.gboxData.TabStop = false;
            this.gboxData.Text = "Recorded Data";

            this.panel2.Controls.Add(this.txtEnd);
            this.panel2.Controls.Add(this.optEndStepID);
            this.panel2.Controls.Add(this.optEndTime);
            this.panel2.Controls.Add(this.lblDataEnd);
            this.panel2.Location = new System.Drawing.Point(4, 60);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(244, 24);
            this.panel2.TabIndex = 1;

            this.txtEnd.Location = new System.Drawing.Point(156, 2);
            this.txtEnd.MaxLength = 4;
            this.txtEnd.Name = "txtEnd";
            this.txtEnd.Size = new System.Drawing.Size(60, 20);
            this.txtEnd.TabIndex = 3;
            this.txtEnd.TextChanged += new System.EventHandler(this.txtEnd_TextChanged);
            this.txtEnd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEnd_KeyPress);

            this.optEndStepID.AutoSize = true;
            this.optEndStepID.Location = new System.Drawing.Point(92, 4);
            this.optEndStepID.Name = "optEndStepID";
            this.optEndStepID.Size = new System.Drawing.Size(58, 17);
            this.optEndStepID.TabIndex = 2;
            this.optEndStepID.TabStop = true;
            this.optEndStepID.Text = "StepID";
            this.optEndStepID.UseVisualStyleBackColor = true;
            this.optEndStepID.CheckedChanged += new System.EventHandler(this.optEndStepID_CheckedChanged);

            this.optEndTime.AutoSize = true;
            this.optEndTime.CaptionID = 0x1081;
            this.optEndTime.Location = new System.Drawing.Point(40, 4);
            this.optEndTime.Name = "optEndTime";
            this.optEndTime.Size = new System.Drawing.Size(48, 17);
            this.optEndTime.TabIndex = 1;
            this.optEndTime.TabStop = true;
            this.optEndTime.Text = "Time";
            this.optEndTime.UseVisualStyleBackColor = true;
            this.optEndTime.CheckedChanged += new System.EventHandler(this.optEndTime_CheckedChanged);

            this.lblDataEnd.AutoSize = true;
            this.lblDataEnd.CaptionID = 0x1080;
            this.lblDataEnd.Location = new System.Drawing.Point(4, 6);
            this.lblDataEnd.Name = "lblDataEnd";
            this.lblDataEnd.Size = new System.Drawing.Size(29, 13);
            this.lblDataEnd.TabIndex = 0;
            this.lblDataEnd.Text = "End:";

            this.panStart.Controls.Add(this.txtStart);
            this.panStart.Controls.Add(this.optStartStepID);
            this.panStart.Controls.Add(this.optStartTime);
            this.panStart.Controls.Add(this.lblDataStart);
            this.panStart.Location = new System.Drawing.Point(4, 28);
            this.panStart.Name = "panStart";
            this.panStart.Size = new System.Drawing.Size(244, 24);
            this.panStart.TabIndex = 0;

            this.txtStart.Location = new System.Drawing.Point(156, 2);
            this.txtStart.MaxLength = 4;
            this.txtStart.Name = "txtStart";
            this.txtStart.Size = new System.Drawing.Size(60, 20);
            this.txtStart.TabIndex = 3;
            this.txtStart.TextChanged += new System.EventHandler(this.txtStart_TextChanged);
            this.txtStart.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtStart_KeyPress);

            this.optStartStepID.AutoSize = true;
            this.optStartStepID.Location = new System.Drawing.Point(92, 4);
            this.optStartStepID.Name = "optStartStepID";
            this.optStartStepID.Size = new System.Drawing.Size(58, 17);
            this.optStartStepID.TabIndex = 2;
            this.optStartStepID.TabStop = true;
            this.optStartStepID.Text = "StepID";
            this.optStartStepID.UseVisualStyleBackColor = true;
            this.optStartStepID.CheckedChanged += new System.EventHandler(this.optStartStepID_CheckedChanged);

            this.optStartTime.AutoSize = true;
            this.optStartTime.CaptionID = 0x1081;
            this.optStartTime.Location = new System.Drawing.Point(40, 4);
            this.optStartTime.Name = "optStartTime";
            this.optStartTime.Size = new System.Drawing.Size(48, 17);
            this.optStartTime.TabIndex = 1;
            this.optStartTime.TabStop = true;
            this.optStartTime.Text = "Time";
            this.optStartTime.UseVisualStyleBackColor = true;
            this.optStartTime.CheckedChanged += new System.EventHandler(this.optStartTime_CheckedChanged);

            this.lblDataStart.AutoSize = true;
            this.lblDataStart.CaptionID = 0x107f;
            this.lblDataStart.Location = new System.Drawing.Point(4, 6);
            this.lblDataStart.Name = "lblDataStart";
            this.lblDataStart.Size = new System.Drawing.Size(32, 13);
            this.lblDataStart.TabIndex = 0;
            this.lblDataStart.Text = "Start:";

            this.cmbSensor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSensor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSensor.FormattingEnabled = true;
            this.cmbSensor.IgnoreSelectionChange = false;
            this.cmbSensor.Location = new System.Drawing.Point(208, 20);
            this.cmbSensor.Name = "cmbSensor";
            this.cmbSensor.Size = new System.Drawing.Size(56, 21);
            this.cmbSensor.TabIndex = 3;
            this.cmbSensor.SelectedIndexChanged += new System.EventHandler(this.cmbSensor_SelectedIndexChanged);

            this.lblSensor.AutoSize = true;
            this.lblSensor.CaptionID = 0x102e;
            this.lblSensor.Location = new System.Drawing.Point(164, 24);
            this.lblSensor.Name = "lblSensor";
            this.lblSensor.Size = new System.Drawing.Size(43, 13);
            this.lblSensor.TabIndex = 2;
            this.lblSensor.Text = "Sensor:";

            this.gboxTrigger.CaptionID = 0x1035;
            this.gboxTrigger.Controls.Add(this.txtStepID);
            this.gboxTrigger.Controls.Add(this.lblStepID);
            this.gboxTrigger.Controls.Add(this.optOutside);
            this.gboxTrigger.Controls.Add(this.optInside);
            this.gboxTrigger.Controls.Add(this.lblUpperLevelUnits);
            this.gboxTrigger.Controls.Add(this.lblLowerLevelUnits);
            this.gboxTrigger.Controls.Add(this.lblPercent);
            this.gboxTrigger.Controls.Add(this.lblTiming);
            this.gboxTrigger.Controls.Add(this.numPreTrigger);
            this.gboxTrigger.Controls.Add(this.lblPreTrigger);
            this.gboxTrigger.Controls.Add(this.txtUpperLevel);
            this.gboxTrigger.Controls.Add(this.lblUpperLevel);
            this.gboxTrigger.Controls.Add(this.txtLowerLevel);
            this.gboxTrigger.Controls.Add(this.lblLowerLevel);
            this.gboxTrigger.Controls.Add(this.cmbSource);
            this.gboxTrigger.Controls.Add(this.lblSource);
            this.gboxTrigger.Location = new System.Drawing.Point(12, 208);
            this.gboxTrigger.Name = "gboxTrigger";
            this.gboxTrigger.Size = new System.Drawing.Size(252, 204);
            this.gboxTrigger.TabIndex = 0x12;
            this.gboxTrigger.TabStop = false;
            this.gboxTrigger.Text = "Trigger";

            this.txtStepID.Location = new System.Drawing.Point(92, 52);
            this.txtStepID.MaxLength = 4;
            this.txtStepID.Name = "txtStepID";
            this.txtStepID.Size = new System.Drawing.Size(64, 20);
            this.txtStepID.TabIndex = 3;
            this.txtStepID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtStepID_KeyPress);

            this.lblStepID.AutoSize = true;
            this.lblStepID.Location = new System.Drawing.Point(12, 56);
            this.lblStepID.Name = "lblStepID";
            this.lblStepID.Size = new System.Drawing.Size(46, 13);
            this.lblStepID.TabIndex = 2;
            this.lblStepID.Text = "Step ID:";

            this.optOutside.AutoSize = true;
            this.optOutside.CaptionID = 0x103b;
            this.optOutside.Location = new System.Drawing.Point(156, 140);
            this.optOutside.Name = "optOutside";
            this.optOutside.Size = new System.Drawing.Size(61, 17);
            this.optOutside.TabIndex = 12;
            this.optOutside.TabStop = true;
            this.optOutside.Text = "Outside";
            this.optOutside.UseVisualStyleBackColor = true;
            this.optOutside.CheckedChanged += new System.EventHandler(this.optOutside_CheckedChanged);

            this.optInside.AutoSize = true;
            this.optInside.CaptionID = 0x103a;
            this.optInside.Location = new System.Drawing.Point(92, 140);
            this.optInside.Name = "optInside";
            this.optInside.Size = new System.Drawing.Size(53, 17);
            this.optInside.TabIndex = 11;
            this.optInside.TabStop = true;
            this.optInside.Text = "Inside";
            this.optInside.UseVisualStyleBackColor = true;
            this.optInside.CheckedChanged += new System.EventHandler(this.optInside_CheckedChanged);

            this.lblUpperLevelUnits.AutoSize = true;
            this.lblUpperLevelUnits.Location = new System.Drawing.Point(156, 112);
            this.lblUpperLevelUnits.Name = "lblUpperLevelUnits";
            this.lblUpperLevelUnits.Size = new System.Drawing.Size(15, 13);
            this.lblUpperLevelUnits.TabIndex = 9;
            this.lblUpperLevelUnits.Text = "N";

            this.lblLowerLevelUnits.AutoSize = true;
            this.lblLowerLevelUnits.Location = new System.Drawing.Point(156, 84);
            this.lblLowerLevelUnits.Name = "lblLowerLevelUnits";
            this.lblLowerLevelUnits.Size = new System.Drawing.Size(15, 13);
            this.lblLowerLevelUnits.TabIndex = 6;
            this.lblLowerLevelUnits.Text = "N";

            this.lblPercent.AutoSize = true;
            this.lblPercent.Location = new System.Drawing.Point(136, 172);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(15, 13);
            this.lblPercent.TabIndex = 15;
            this.lblPercent.Text = "%";
            this.lblPercent.Visible = false;

            this.lblTiming.AutoSize = true;
            this.lblTiming.CaptionID = 0x1039;
            this.lblTiming.Location = new System.Drawing.Point(12, 142);
            this.lblTiming.Name = "lblTiming";
            this.lblTiming.Size = new System.Drawing.Size(41, 13);
            this.lblTiming.TabIndex = 10;
            this.lblTiming.Text = "Timing:";

            this.numPreTrigger.Location = new System.Drawing.Point(92, 168);
            this.numPreTrigger.Name = "numPreTrigger";
            this.numPreTrigger.Size = new System.Drawing.Size(44, 20);
            this.numPreTrigger.TabIndex = 14;
            this.numPreTrigger.Visible = false;

            this.lblPreTrigger.AutoSize = true;
            this.lblPreTrigger.CaptionID = 0x103c;
            this.lblPreTrigger.Location = new System.Drawing.Point(12, 172);
            this.lblPreTrigger.Name = "lblPreTrigger";
            this.lblPreTrigger.Size = new System.Drawing.Size(62, 13);
            this.lblPreTrigger.TabIndex = 13;
            this.lblPreTrigger.Text = "Pre-Trigger:";
            this.lblPreTrigger.Visible = false;

            this.txtUpperLevel.Location = new System.Drawing.Point(92, 108);
            this.txtUpperLevel.MaxLength = 9;
            this.txtUpperLevel.Name = "txtUpperLevel";
            this.txtUpperLevel.Size = new System.Drawing.Size(64, 20);
            this.txtUpperLevel.TabIndex = 8;
            this.txtUpperLevel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLevel_KeyPress);

            this.lblUpperLevel.AutoSize = true;
            this.lblUpperLevel.CaptionID = 0x1038;
            this.lblUpperLevel.Location = new System.Drawing.Point(12, 112);
            this.lblUpperLevel.Name = "lblUpperLevel";
            this.lblUpperLevel.Size = new System.Drawing.Size(68, 13);
            this.lblUpperLevel.TabIndex = 7;
            this.lblUpperLevel.Text = "Upper Level:";

            this.txtLowerLevel.Location = new System.Drawing.Point(92, 80);
            this.txtLowerLevel.MaxLength = 9;
            this.txtLowerLevel.Name = "txtLowerLevel";
            this.txtLowerLevel.Size = new System.Drawing.Size(64, 20);
            this.txtLowerLevel.TabIndex = 5;
            this.txtLowerLevel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLevel_KeyPress);

            this.lblLowerLevel.AutoSize = true;
            this.lblLowerLevel.CaptionID = 0x1037;
            this.lblLowerLevel.Location = new System.Drawing.Point(12, 84);
            this.lblLowerLevel.Name = "lblLowerLevel";
            this.lblLowerLevel.Size = new System.Drawing.Size(68, 13);
            this.lblLowerLevel.TabIndex = 4;
            this.lblLowerLevel.Text = "Lower Level:";

            this.cmbSource.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSource.FormattingEnabled = true;
            this.cmbSource.IgnoreSelectionChange = false;
            this.cmbSource.Location = new System.Drawing.Point(92, 24);
            this.cmbSource.Name = "cmbSource";
            this.cmbSource.Size = new System.Drawing.Size(64, 21);
            this.cmbSource.TabIndex = 1;
            this.cmbSource.SelectedIndexChanged += new System.EventHandler(this.cmbSource_SelectedIndexChanged);

            this.lblSource.AutoSize = true;
            this.lblSource.CaptionID = 0x1036;
            this.lblSource.Location = new System.Drawing.Point(12, 28);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(44, 13);
            this.lblSource.TabIndex = 0;
            this.lblSource.Text = "Source:";

            this.chkAxis6.AutoSize = true;
            this.chkAxis6.Checked = true;
            this.chkAxis6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAxis6.IgnoreChange = false;
            this.chkAxis6.Location = new System.Drawing.Point(208, 188);
            this.chkAxis6.Name = "chkAxis6";
            this.chkAxis6.Size = new System.Drawing.Size(40, 17);
            this.chkAxis6.TabIndex = 0x11;
            this.chkAxis6.Text = "TZ";
            this.chkAxis6.UseVisualStyleBackColor = true;
            this.chkAxis6.CheckedChanged += new System.EventHandler(this.chkAxis6_CheckedChanged);

            this.chkAxis5.AutoSize = true;
            this.chkAxis5.Checked = true;
            this.chkAxis5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAxis5.IgnoreChange = false;
            this.chkAxis5.Location = new System.Drawing.Point(156, 188);
            this.chkAxis5.Name = "chkAxis5";
            this.chkAxis5.Size = new System.Drawing.Size(40, 17);
            this.chkAxis5.TabIndex = 0x10;
            this.chkAxis5.Text = "TY";
            this.chkAxis5.UseVisualStyleBackColor = true;
            this.chkAxis5.CheckedChanged += new System.EventHandler(this.chkAxis5_CheckedChanged);

            this.chkAxis4.AutoSize = true;
            this.chkAxis4.Checked = true;
            this.chkAxis4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAxis4.IgnoreChange = false;
            this.chkAxis4.Location = new System.Drawing.Point(104, 188);
            this.chkAxis4.Name = "chkAxis4";
            this.chkAxis4.Size = new System.Drawing.Size(40, 17);
            this.chkAxis4.TabIndex = 15;
            this.chkAxis4.Text = "TX";
            this.chkAxis4.UseVisualStyleBackColor = true;
            this.chkAxis4.CheckedChanged += new System.EventHandler(this.chkAxis4_CheckedChanged);

            this.chkAxis3.AutoSize = true;
            this.chkAxis3.Checked = true;
            this.chkAxis3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAxis3.IgnoreChange = false;
            this.chkAxis3.Location = new System.Drawing.Point(208, 160);
            this.chkAxis3.Name = "chkAxis3";
            this.chkAxis3.Size = new System.Drawing.Size(39, 17);
            this.chkAxis3.TabIndex = 14;
            this.chkAxis3.Text = "FZ";
            this.chkAxis3.UseVisualStyleBackColor = true;
            this.chkAxis3.CheckedChanged += new System.EventHandler(this.chkAxis3_CheckedChanged);

            this.chkAxis2.AutoSize = true;
            this.chkAxis2.Checked = true;
            this.chkAxis2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAxis2.IgnoreChange = false;
            this.chkAxis2.Location = new System.Drawing.Point(156, 160);
            this.chkAxis2.Name = "chkAxis2";
            this.chkAxis2.Size = new System.Drawing.Size(39, 17);
            this.chkAxis2.TabIndex = 13;
            this.chkAxis2.Text = "FY";
            this.chkAxis2.UseVisualStyleBackColor = true;
            this.chkAxis2.CheckedChanged += new System.EventHandler(this.chkAxis2_CheckedChanged);

            this.chkAxis1.AutoSize = true;
            this.chkAxis1.Checked = true;
            this.chkAxis1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAxis1.IgnoreChange = false;
            this.chkAxis1.Location = new System.Drawing.Point(104, 160);
            this.chkAxis1.Name = "chkAxis1";
            this.chkAxis1.Size = new System.Drawing.Size(39, 17);
            this.chkAxis1.TabIndex = 12;
            this.chkAxis1.Text = "FX";
            this.chkAxis1.UseVisualStyleBackColor = true;
            this.chkAxis1.CheckedChanged += new System.EventHandler(this.chkAxis1_CheckedChanged);

            this.lblAxesToDisplay.AutoSize = true;
            this.lblAxesToDisplay.CaptionID = 0x1034;
            this.lblAxesToDisplay.Location = new System.Drawing.Point(8, 160);
            this.lblAxesToDisplay.Name = "lblAxesToDisplay";
            this.lblAxesToDisplay.Size = new System.Drawing.Size(95, 13);
            this.lblAxesToDisplay.TabIndex = 11;
            this.lblAxesToDisplay.Text = "Values To Display:";

            this.optPosDiff.AutoSize = true;
            this.optPosDiff.CaptionID = 0x1033;
            this.optPosDiff.Location = new System.Drawing.Point(160, 130);
            this.optPosDiff.Name = "optPosDiff";
            this.optPosDiff.Size = new System.Drawing.Size(114, 17);
            this.optPosDiff.TabIndex = 10;
            this.optPosDiff.TabStop = true;
            this.optPosDiff.Text = "Position Difference";
            this.optPosDiff.UseVisualStyleBackColor = true;
            this.optPosDiff.CheckedChanged += new System.EventHandler(this.optPosDiff_CheckedChanged);

            this.optForce.AutoSize = true;
            this.optForce.CaptionID = 0x1032;
            this.optForce.Location = new System.Drawing.Point(104, 130);
            this.optForce.Name = "optForce";
            this.optForce.Size = new System.Drawing.Size(52, 17);
            this.optForce.TabIndex = 9;
            this.optForce.TabStop = true;
            this.optForce.Text = "Force";
            this.optForce.UseVisualStyleBackColor = true;
            this.optForce.CheckedChanged += new System.EventHandler(this.optForce_CheckedChanged);

            this.lblDataToDisplay.AutoSize = true;
            this.lblDataToDisplay.CaptionID = 0x1031;
            this.lblDataToDisplay.Location = new System.Drawing.Point(8, 132);
            this.lblDataToDisplay.Name = "lblDataToDisplay";
            this.lblDataToDisplay.Size = new System.Drawing.Size(86, 13);
            this.lblDataToDisplay.TabIndex = 8;
            this.lblDataToDisplay.Text = "Data To Display:";

            this.cmbForceMonObj.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbForceMonObj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbForceMonObj.FormattingEnabled = true;
            this.cmbForceMonObj.IgnoreSelectionChange = false;
            this.cmbForceMonObj.Location = new System.Drawing.Point(84, 92);
            this.cmbForceMonObj.Name = "cmbForceMonObj";
            this.cmbForceMonObj.Size = new System.Drawing.Size(180, 21);
            this.cmbForceMonObj.TabIndex = 7;
            this.cmbForceMonObj.SelectedIndexChanged += new System.EventHandler(this.cmbForceMonObj_SelectedIndexChanged);

            this.lblForceMonObj.AutoSize = true;
            this.lblForceMonObj.CaptionID = 0x1030;
            this.lblForceMonObj.Location = new System.Drawing.Point(8, 88);
            this.lblForceMonObj.Name = "lblForceMonObj";
            this.lblForceMonObj.Size = new System.Drawing.Size(72, 26);
            this.lblForceMonObj.TabIndex = 6;
            this.lblForceMonObj.Text = "Force Monitor\r\nObject:";

            this.cmbForceFile.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbForceFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbForceFile.FormattingEnabled = true;
            this.cmbForceFile.IgnoreSelectionChange = false;
            this.cmbForceFile.Location = new System.Drawing.Point(84, 56);
            this.cmbForceFile.Name = "cmbForceFile";
            this.cmbForceFile.Size = new System.Drawing.Size(180, 21);
            this.cmbForceFile.TabIndex = 5;
            this.cmbForceFile.SelectedIndexChanged += new System.EventHandler(this.cmbForceFile_SelectedIndexChanged);

            this.lblForceFile.AutoSize = true;
            this.lblForceFile.CaptionID = 0x102f;
            this.lblForceFile.Location = new System.Drawing.Point(8, 60);
            this.lblForceFile.Name = "lblForceFile";
            this.lblForceFile.Size = new System.Drawing.Size(56, 13);
            this.lblForceFile.TabIndex = 4;
            this.lblForceFile.Text = "Force File:";

            this.cmbRobot.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbRobot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRobot.FormattingEnabled = true;
            this.cmbRobot.IgnoreSelectionChange = false;
            this.cmbRobot.Location = new System.Drawing.Point(84, 20);
            this.cmbRobot.Name = "cmbRobot";
            this.cmbRobot.Size = new System.Drawing.Size(64, 21);
            this.cmbRobot.TabIndex = 1;
            this.cmbRobot.SelectedIndexChanged += new System.EventHandler(this.cmbRobot_SelectedIndexChanged);

            this.lblRobot.AutoSize = true;
            this.lblRobot.CaptionID = 0x102d;
            this.lblRobot.Location = new System.Drawing.Point(8, 24);
            this.lblRobot.Name = "lblRobot";
            this.lblRobot.Size = new System.Drawing.Size(39, 13);
            this.lblRobot.TabIndex = 0;
            this.lblRobot.Text = "Robot:";

            this.btnResetSensor.CaptionID = 0x106f;
            this.btnResetSensor.Location = new System.Drawing.Point(304, 32);
            this.btnResetSensor.Name = "btnResetSensor";
            this.btnResetSensor.Size = new System.Drawing.Size(92, 24);
            this.btnResetSensor.TabIndex = 10;
            this.btnResetSensor.Text = "Reset Sensor";
            this.btnResetSensor.UseVisualStyleBackColor = true;
            this.btnResetSensor.Click += new System.EventHandler(this.btnResetSensor_Click);

            this.dgData.AllowUserToAddRows = false;
            this.dgData.AllowUserToDeleteRows = false;
            this.dgData.AllowUserToResizeColumns = false;
            this.dgData.AllowUserToResizeRows = false;
            this.dgData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
            this.dgData.ColumnHeadersHeight = 21;
            this.dgData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.ColData,
                this.FX,
                this.FY,
                this.FZ,
                this.TX,
                this.TY,
                this.TZ});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgData.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgData.Location = new System.Drawing.Point(8, 76);
            this.dgData.Name = "dgData";
            this.dgData.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgData.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgData.RowHeadersVisible = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgData.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgData.RowTemplate.Height = 19;
            this.dgData.RowTemplate.ReadOnly = true;
            this.dgData.ShowEditingIcon = false;
            this.dgData.Size = new System.Drawing.Size(500, 91);
            this.dgData.TabIndex = 13;

            this.ColData.HeaderText = "Type";
            this.ColData.Name = "ColData";
            this.ColData.ReadOnly = true;
            this.ColData.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

            this.FX.HeaderText = "FX (N)";
            this.FX.Name = "FX";
            this.FX.ReadOnly = true;
            this.FX.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

            this.FY.HeaderText = "FY (N)";
            this.FY.Name = "FY";
            this.FY.ReadOnly = true;
            this.FY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

            this.FZ.HeaderText = "FZ (N)";
            this.FZ.Name = "FZ";
            this.FZ.ReadOnly = true;
            this.FZ.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

            this.TX.HeaderText = "TX (N.mm)";
            this.TX.Name = "TX";
            this.TX.ReadOnly = true;
            this.TX.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

            this.TY.HeaderText = "TY (N.mm)";
            this.TY.Name = "TY";
            this.TY.ReadOnly = true;
            this.TY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

            this.TZ.HeaderText = "TZ (N.mm)";
            this.TZ.Name = "TZ";
            this.TZ.ReadOnly = true;
            this.TZ.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

            this.lblDataTitle.AutoSize = true;
            this.lblDataTitle.Location = new System.Drawing.Point(8, 60);
            this.lblDataTitle.Name = "lblDataTitle";
            this.lblDataTitle.Size = new System.Drawing.Size(56, 13);
            this.lblDataTitle.TabIndex = 12;
            this.lblDataTitle.Text = "Live Data:";

            this.panControls.Controls.Add(this.lblTorqueScale);
            this.panControls.Controls.Add(this.lblDataTitle);
            this.panControls.Controls.Add(this.btnPreferences);
            this.panControls.Controls.Add(this.dgData);
            this.panControls.Controls.Add(this.btnRecord);
            this.panControls.Controls.Add(this.btnResetSensor);
            this.panControls.Controls.Add(this.optLive);
            this.panControls.Controls.Add(this.optRecord);
            this.panControls.Controls.Add(this.lblForceScale);
            this.panControls.Controls.Add(this.cmbTimeScale);
            this.panControls.Controls.Add(this.cmbForceScale);
            this.panControls.Controls.Add(this.lblTimeScale);
            this.panControls.Controls.Add(this.cmbTorqueScale);
            this.panControls.Location = new System.Drawing.Point(4, 394);
            this.panControls.Name = "panControls";
            this.panControls.Size = new System.Drawing.Size(516, 176);
            this.panControls.TabIndex = 0x1b;

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(832, 570);
            this.Controls.Add(this.panControls);
            this.Controls.Add(this.gboxPrefs);
            this.Controls.Add(this.m_ctlForceEditor);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.panGraph);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmForceMonitor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Force Monitor";

            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmForceMonitor_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmForceMonitor_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmForceMonitor_FormClosed);
            this.Load += new System.EventHandler(this.frmForceMonitor_Load);
            this.Shown += new System.EventHandler(this.frmForceMonitor_Shown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmForceMonitor_HelpRequested);

            this.panGraph.ResumeLayout(false);
            this.gboxPrefs.ResumeLayout(false);
            this.gboxPrefs.PerformLayout();
            this.gboxData.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panStart.ResumeLayout(false);
            this.panStart.PerformLayout();
            this.gboxTrigger.ResumeLayout(false);
            this.gboxTrigger.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPreTrigger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgData)).EndInit();
            this.panControls.ResumeLayout(false);
            this.panControls.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Recalculates the table when a range option changes.
        /// </summary>
        private void optData_CheckedChanged(object sender, EventArgs e)
        {
            // The recalculation reads the current text boxes, so the result follows whichever kind
            // each option now selects.
            this.CalcData();
            this.UpdateDataTitle();
            this.m_updateData = true;
        }

        /// <summary>
        /// Switching the end field between time and step ID shows the value last kept for that
        /// kind.
        /// </summary>
        private void optEndStepID_CheckedChanged(object sender, EventArgs e)
        {
            if (this.optEndStepID.Checked)
            {
                // Setting the text fires txtEnd_TextChanged, which parses it back and recalculates
                // the table.
                this.txtEnd.Text = this.m_endStepID.ToString();
            }
        }

        private void optEndTime_CheckedChanged(object sender, EventArgs e)
        {
            if (this.optEndTime.Checked)
            {
                // The kept time is shown with one decimal place.
                this.txtEnd.Text = this.m_endTime.ToString("0.0");
            }
        }

        private void optInside_CheckedChanged(object sender, EventArgs e)
        {
            // This handler runs on both check and uncheck, so it alone keeps m_triggerInside in
            // step with the option pair.
            this.m_triggerInside = this.optInside.Checked;
        }

        /// <summary>
        /// Live mode always uses the full 10 second window, and recording controls are turned off.
        /// Receiving starts right away.
        /// </summary>
        private void optLive_CheckedChanged(object sender, EventArgs e)
        {
            if (this.optLive.Checked)
            {
                // The fill index is reset first, so the live stream writes from the start until
                // the buffer is full and scrolling begins.
                this.m_dataIndex = 0;
                this.ClearGraphData();
                this.btnRecord.Enabled = false;
                // Selecting 10 sec fires the time scale handler when another scale was chosen,
                // showing the full buffer and disabling the scrollbar.
                this.cmbTimeScale.SelectedIndex = 0;
                this.cmbTimeScale.Enabled = false;
                this.lblTimeScale.Enabled = false;
                // Triggers and range statistics apply only to recordings.
                this.gboxTrigger.Enabled = false;
                this.gboxData.Enabled = false;
                this.UpdateDataTitle();
                // Set before the stream starts so FM1NewData accepts the first records.
                this.m_liveActive = true;
                this.StartRecvMonitorData();
            }
        }

        /// <summary>
        /// Empty: the Inside handler tracks both states of the option pair.
        /// </summary>
        private void optOutside_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Switches both graphs, the checkboxes and the table to position-difference labels and
        /// scale lists. Triggers are disabled in this mode. The graphs are cleared because the old
        /// force values do not match the new units.
        /// </summary>
        private void optPosDiff_CheckedChanged(object sender, EventArgs e)
        {
            if (this.optPosDiff.Checked)
            {
                // Per-language positions for the scale lists, whose captions change with the data
                // type.
                switch ((ecCore.LangID - 1))
                {
                    case 0:
                        this.cmbForceScale.Left = Utils.ScaleX(110);
                        this.lblTorqueScale.Left = Utils.ScaleX(190);
                        this.cmbTorqueScale.Left = Utils.ScaleX(290);
                        this.cmbTorqueScale.Width = Utils.ScaleX(0x44);
                        break;

                    case 2:
                        this.lblTorqueScale.Left = Utils.ScaleX(0xba);
                        this.cmbForceScale.Left = Utils.ScaleX(100);
                        this.cmbTorqueScale.Left = Utils.ScaleX(0x10a);
                        this.cmbTorqueScale.Width = Utils.ScaleX(80);
                        break;

                    case 3:
                    case 4:
                        this.cmbForceScale.Left = Utils.ScaleX(70);
                        this.lblTorqueScale.Left = Utils.ScaleX(0xc2);
                        this.cmbTorqueScale.Left = Utils.ScaleX(0x10c);
                        this.cmbTorqueScale.Width = Utils.ScaleX(0x48);
                        break;

                    default:
                        this.cmbForceScale.Left = Utils.ScaleX(80);
                        this.lblTorqueScale.Left = Utils.ScaleX(0xb8);
                        this.cmbTorqueScale.Width = Utils.ScaleX(0x44);
                        break;
                }
                // FM1NewData now plots the position differences from each record.
                this.m_monitorForce = false;
                // Triggers test forces only, so they are switched off in this mode.
                this.gboxTrigger.Enabled = false;
                this.graph1.Title = CCaptions.GetCaption(0x101f);
                this.graph1.YAxis.Title = CCaptions.GetCaption(0x1020);
                this.m_graph1Series[0].LabelText = "DX";
                this.m_graph1Series[1].LabelText = "DY";
                this.m_graph1Series[2].LabelText = "DZ";
                this.graph2.Title = CCaptions.GetCaption(0x1021);
                this.graph2.YAxis.Title = CCaptions.GetCaption(0x1022);
                this.m_graph2Series[0].LabelText = "DAX";
                this.m_graph2Series[1].LabelText = "DAY";
                this.m_graph2Series[2].LabelText = "DAZ";
                this.chkAxis1.Text = "DX";
                this.chkAxis2.Text = "DY";
                this.chkAxis3.Text = "DZ";
                this.chkAxis4.Text = "DAX";
                this.chkAxis5.Text = "DAY";
                this.chkAxis6.Text = "DAZ";
                this.dgData.Columns[1].HeaderText = "DX (mm)";
                this.dgData.Columns[2].HeaderText = "DY (mm)";
                this.dgData.Columns[3].HeaderText = "DZ (mm)";
                this.dgData.Columns[4].HeaderText = "DAX (deg)";
                this.dgData.Columns[5].HeaderText = "DAY (deg)";
                this.dgData.Columns[6].HeaderText = "DAZ (deg)";
                // Both lists are rebuilt in millimetres and degrees; the selection made in each
                // sets that graph's Y range.
                this.UpdateForcePosScaleList();
                this.UpdateTorqueRotScaleList();
                // Values recorded in the other units are cleared.
                this.ClearGraphData();
                this.m_updateGraphs = true;
            }
        }

        /// <summary>
        /// Record mode stops the live stream, and data flows again only when Record is pressed.
        /// Triggers are usable only when force data is shown.
        /// </summary>
        private void optRecord_CheckedChanged(object sender, EventArgs e)
        {
            if (this.optRecord.Checked)
            {
                // Cleared first so data arriving while the stream stops is dropped.
                this.m_liveActive = false;
                this.StopRecvMonitorData();
                this.btnRecord.Enabled = true;
                this.cmbTimeScale.Enabled = true;
                this.lblTimeScale.Enabled = true;
                // In record mode triggers are offered only when forces are shown.
                this.gboxTrigger.Enabled = this.optForce.Checked;
                this.gboxData.Enabled = true;
                this.UpdateDataTitle();
                this.m_updateGraphs = true;
            }
        }

        private void optStartStepID_CheckedChanged(object sender, EventArgs e)
        {
            if (this.optStartStepID.Checked)
            {
                // Setting the text fires txtStart_TextChanged, which parses it and recalculates
                // the table.
                this.txtStart.Text = this.m_startStepID.ToString();
            }
        }

        private void optStartTime_CheckedChanged(object sender, EventArgs e)
        {
            if (this.optStartTime.Checked)
            {
                this.txtStart.Text = this.m_startTime.ToString("0.0");
            }
        }

        /// <summary>
        /// The force counterpart of the position-difference handler. It uses the units from the
        /// force settings.
        /// </summary>
        private void optForce_CheckedChanged(object sender, EventArgs e)
        {
            if (this.optForce.Checked)
            {
                // Per-language positions for the force-mode scale captions.
                switch ((ecCore.LangID - 1))
                {
                    case 0:
                        this.cmbForceScale.Left = Utils.ScaleX(0x4c);
                        this.lblTorqueScale.Left = Utils.ScaleX(170);
                        this.cmbTorqueScale.Left = Utils.ScaleX(0xfc);
                        this.cmbTorqueScale.Width = Utils.ScaleX(0x5c);
                        break;

                    case 1:
                        this.cmbForceScale.Left = Utils.ScaleX(0x3e);
                        this.lblTorqueScale.Left = Utils.ScaleX(160);
                        this.cmbTorqueScale.Width = Utils.ScaleX(0x5c);
                        break;

                    case 2:
                        this.lblTorqueScale.Left = Utils.ScaleX(0xae);
                        this.cmbForceScale.Left = Utils.ScaleX(0x5c);
                        this.cmbTorqueScale.Left = Utils.ScaleX(0x108);
                        this.cmbTorqueScale.Width = Utils.ScaleX(0x58);
                        break;

                    case 3:
                    case 4:
                        this.cmbForceScale.Left = Utils.ScaleX(0x40);
                        this.lblTorqueScale.Left = Utils.ScaleX(0xae);
                        this.cmbTorqueScale.Left = Utils.ScaleX(0xf4);
                        this.cmbTorqueScale.Width = Utils.ScaleX(100);
                        break;

                    default:
                        this.cmbForceScale.Left = Utils.ScaleX(0x48);
                        this.lblTorqueScale.Left = Utils.ScaleX(0xb2);
                        this.cmbTorqueScale.Width = Utils.ScaleX(0x5c);
                        break;
                }
                this.m_monitorForce = true;
                // In live mode the trigger and range groups stay disabled.
                this.gboxTrigger.Enabled = this.optRecord.Checked;
                this.gboxData.Enabled = this.optRecord.Checked;
                this.graph1.Title = CCaptions.GetCaption(0x101b);
                this.graph1.YAxis.Title = string.Format(CCaptions.GetCaption(0x101c), this.AppMain.ForceGuide.Force.ForceTargetUnits);
                this.m_graph1Series[0].LabelText = "FX";
                this.m_graph1Series[1].LabelText = "FY";
                this.m_graph1Series[2].LabelText = "FZ";
                this.graph2.Title = CCaptions.GetCaption(0x101d);
                this.graph2.YAxis.Title = string.Format(CCaptions.GetCaption(0x101e), this.AppMain.ForceGuide.Force.TorqueTargetUnits);
                this.m_graph2Series[0].LabelText = "TX";
                this.m_graph2Series[1].LabelText = "TY";
                this.m_graph2Series[2].LabelText = "TZ";
                this.chkAxis1.Text = "FX";
                this.chkAxis2.Text = "FY";
                this.chkAxis3.Text = "FZ";
                this.chkAxis4.Text = "TX";
                this.chkAxis5.Text = "TY";
                this.chkAxis6.Text = "TZ";
                // Column headers take their unit strings from the force settings.
                this.dgData.Columns[1].HeaderText = "FX (" + this.AppMain.ForceGuide.Force.ForceTargetUnits + ")";
                this.dgData.Columns[2].HeaderText = "FY (" + this.AppMain.ForceGuide.Force.ForceTargetUnits + ")";
                this.dgData.Columns[3].HeaderText = "FZ (" + this.AppMain.ForceGuide.Force.ForceTargetUnits + ")";
                this.dgData.Columns[4].HeaderText = "TX (" + this.AppMain.ForceGuide.Force.TorqueTargetUnits + ")";
                this.dgData.Columns[5].HeaderText = "TY (" + this.AppMain.ForceGuide.Force.TorqueTargetUnits + ")";
                this.dgData.Columns[6].HeaderText = "TZ (" + this.AppMain.ForceGuide.Force.TorqueTargetUnits + ")";
                this.UpdateForcePosScaleList();
                this.UpdateTorqueRotScaleList();
                this.ClearGraphData();
                this.m_updateGraphs = true;
            }
        }

        /// <summary>
        /// Runs every 200 ms. Other handlers only set flags, and this tick does the actual
        /// redrawing, so many changes cost one repaint.
        /// </summary>
        private void tmrUpdate_Tick(object sender, EventArgs e)
        {
            int i;
            int col;
            int next;
            if (this.m_updateGraphs)
            {
                // Refresh repaints at once, picking up every Y value and DataCount change since
                // the last tick.
                this.graph1.Refresh();
                this.graph2.Refresh();
                this.m_updateGraphs = false;
            }
            // Columns 1 to 6 hold FX to TZ, or DX to DAZ; rows are current, average, minimum and
            // maximum.
            if (this.m_updateData)
            {
                // No samples means the value cells are blanked, not shown as zeros. Column 0 holds
                // the row names and is left as is.
                if (this.m_forceData[0].Count == 0)
                {
                    col = 1;
                    uint remaining = 6u;
                    do
                    {
                        this.dgData.Rows[0].Cells[col].Value = "";
                        this.dgData.Rows[1].Cells[col].Value = "";
                        this.dgData.Rows[2].Cells[col].Value = "";
                        this.dgData.Rows[3].Cells[col].Value = "";
                        col++;
                        remaining -= 1u;
                    }
                    while (remaining > 0u);
                }
                else
                {
                    i = 0;
                    do
                    {
                        // Example: after samples 2 and 4 the column shows 4.000, 3.000, 2.000 and
                        // 4.000.
                        float value = this.m_forceData[i].Value;
                        next = i + 1;
                        this.dgData.Rows[0].Cells[next].Value = value.ToString("0.000");
                        value = this.m_forceData[i].Average;
                        this.dgData.Rows[1].Cells[next].Value = value.ToString("0.000");
                        value = this.m_forceData[i].Minimum;
                        this.dgData.Rows[2].Cells[next].Value = value.ToString("0.000");
                        value = this.m_forceData[i].Maximum;
                        this.dgData.Rows[3].Cells[next].Value = value.ToString("0.000");
                        i = next;
                    }
                    while (i < 6);
                }
                this.m_updateData = false;
            }
            // The flag is cleared before the stop call, so the message box, which waits for the
            // user, cannot be entered again by a later tick.
            if (this.m_stopRecording)
            {
                this.m_stopRecording = false;
                // m_recording is true here, so this call takes the stop branch.
                this.btnRecord_Click(this, null);
                // The message follows the stop, so the stream is already off while the user reads
                // it.
                Utils.MsgBox(string.Format(CCaptions.GetCaption(0x1042), 10), MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Ctrl+C, Backspace, Ctrl+V and Ctrl+X pass through. Other keys are limited to digits,
        /// plus a point in time mode. Pasted text bypasses this filter, which is why the text
        /// handlers use TryParse.
        /// </summary>
        private void txtStart_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case '\u0003':
                case '\b':
                case '\u0016':
                case '\u0018':
                    return;
            }
            // In time mode a point is allowed anywhere and more than once; text such as 1.2.3
            // fails TryParse and leaves the table empty. MaxLength 4 limits typed times to forms
            // such as 9.99.
            if (this.optStartTime.Checked)
            {
                string Digit = e.KeyChar.ToString();
                if ((!char.IsDigit(e.KeyChar) && (Digit != ".")))
                {
                    // Setting the character to null keeps the key from being inserted.
                    e.KeyChar = '\0';
                }
            }
            else if (!char.IsDigit(e.KeyChar))
            {
                e.KeyChar = '\0';
            }
        }

        private void txtEnd_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case '\u0003':
                case '\b':
                case '\u0016':
                case '\u0018':
                    return;
            }
            // Same filter as the start box, keyed to the end option.
            if (this.optEndTime.Checked)
            {
                string Digit = e.KeyChar.ToString();
                if ((!char.IsDigit(e.KeyChar) && (Digit != ".")))
                {
                    e.KeyChar = '\0';
                }
            }
            else if (!char.IsDigit(e.KeyChar))
            {
                e.KeyChar = '\0';
            }
        }

        /// <summary>
        /// Only digits pass, and with MaxLength 4 typed step IDs run up to 9999.
        /// </summary>
        private void txtStepID_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case '\u0003':
                case '\b':
                case '\u0016':
                case '\u0018':
                    return;
            }
            if (!char.IsDigit(e.KeyChar))
            {
                e.KeyChar = '\0';
            }
        }

        /// <summary>
        /// A failed parse stores 0 in the kept value, because TryParse always writes its out
        /// argument.
        /// </summary>
        private void txtStart_TextChanged(object sender, EventArgs e)
        {
            if (this.optStartTime.Checked)
            {
                // TryParse writes the kept value directly; it is saved on close and shown again
                // when the option is switched back.
                float.TryParse(this.txtStart.Text, out this.m_startTime);
            }
            else
            {
                int.TryParse(this.txtStart.Text, out this.m_startStepID);
            }
            // The table is recalculated on every text change, each keystroke included.
            this.CalcData();
            this.UpdateDataTitle();
            this.m_updateData = true;
        }

        private void txtEnd_TextChanged(object sender, EventArgs e)
        {
            if (this.optEndTime.Checked)
            {
                float.TryParse(this.txtEnd.Text, out this.m_endTime);
            }
            else
            {
                int.TryParse(this.txtEnd.Text, out this.m_endStepID);
            }
            this.CalcData();
            this.UpdateDataTitle();
            this.m_updateData = true;
        }

        /// <summary>
        /// Digits, points and minus signs are allowed anywhere. Whether the text forms a valid
        /// number is checked only when recording starts.
        /// </summary>
        private void txtLevel_KeyPress(object sender, KeyPressEventArgs e)
        {
            char KeyChar = e.KeyChar;
            switch (KeyChar)
            {
                case '\u0003':
                case '\b':
                case '\u0016':
                case '\u0018':
                    break;

                default:
                    // For example -1-2 passes this filter, then fails the parse and shows a
                    // message when Record is pressed.
                    if (((!char.IsDigit(e.KeyChar) && (e.KeyChar.ToString() != ".")) && (e.KeyChar.ToString() != "-")))
                    {
                        e.KeyChar = '\0';
                    }
                    break;
            }
        }

        /// <summary>
        /// In record mode the title shows the chosen range, for example "2.0 sec" to "StepID 5".
        /// </summary>
        private void UpdateDataTitle()
        {
            // Live mode shows a fixed caption.
            if (this.optLive.Checked)
            {
                this.lblDataTitle.Text = CCaptions.GetCaption(0x107d);
            }
            else
            {
                string startValue;
                string endValue;
                if (this.optStartTime.Checked)
                {
                    startValue = this.txtStart.Text + " sec";
                }
                else
                {
                    startValue = "StepID " + this.txtStart.Text;
                }
                if (this.optEndTime.Checked)
                {
                    endValue = this.txtEnd.Text + " sec";
                }
                else
                {
                    endValue = "StepID " + this.txtEnd.Text;
                }
                // The caption's format places the start and end text.
                this.lblDataTitle.Text = string.Format(CCaptions.GetCaption(0x107c), startValue, endValue);
            }
        }

        private void UpdateForcePosScaleList()
        {
            string units;
            int i;
            // Clearing, refilling and then setting SelectedIndex fires the scale handler, which
            // sets the graph's Y range and stores the index under the current mode.
            this.cmbForceScale.Items.Clear();
            if (this.optForce.Checked)
            {
                units = this.AppMain.ForceGuide.Force.ForceTargetUnits;
                this.lblForceScale.Text = CCaptions.GetCaption(0x1023);
                // Each item holds text, half-range, grid step and tick step; for example 250 gives
                // -250 to 250 with lines every 50.
                this.cmbForceScale.Items.Add(new SScaleListItem(string.Format("250 {0}", units), 250.0, 50.0, 50.0));
                this.cmbForceScale.Items.Add(new SScaleListItem(string.Format("200 {0}", units), 200.0, 40.0, 40.0));
                this.cmbForceScale.Items.Add(new SScaleListItem(string.Format("100 {0}", units), 100.0, 20.0, 20.0));
                this.cmbForceScale.Items.Add(new SScaleListItem(string.Format("50 {0}", units), 50.0, 10.0, 10.0));
                this.cmbForceScale.Items.Add(new SScaleListItem(string.Format("25 {0}", units), 25.0, 5.0, 5.0));
                this.cmbForceScale.Items.Add(new SScaleListItem(string.Format("10 {0}", units), 10.0, 2.0, 2.0));
                this.cmbForceScale.Items.Add(new SScaleListItem(string.Format("5 {0}", units), 5.0, 1.0, 1.0));
                this.cmbForceScale.Items.Add(new SScaleListItem(string.Format("1 {0}", units), 1.0, 0.2, 0.2));
                // A saved index beyond the list falls back to the first item.
                i = this.m_forceScaleSelection;
                int value;
                if (i < this.cmbForceScale.Items.Count)
                {
                    value = i;
                }
                else
                {
                    value = 0;
                }
                i = value;
                this.cmbForceScale.SelectedIndex = i;
            }
            else
            {
                // Position mode lists fixed millimetre ranges.
                this.lblForceScale.Text = CCaptions.GetCaption(0x1024);
                this.cmbForceScale.Items.Add(new SScaleListItem("1000 mm", 1000.0, 200.0, 200.0));
                this.cmbForceScale.Items.Add(new SScaleListItem("500 mm", 500.0, 100.0, 100.0));
                this.cmbForceScale.Items.Add(new SScaleListItem("250 mm", 250.0, 50.0, 50.0));
                this.cmbForceScale.Items.Add(new SScaleListItem("100 mm", 100.0, 20.0, 20.0));
                this.cmbForceScale.Items.Add(new SScaleListItem("50 mm", 50.0, 10.0, 10.0));
                this.cmbForceScale.Items.Add(new SScaleListItem("25 mm", 25.0, 5.0, 5.0));
                this.cmbForceScale.Items.Add(new SScaleListItem("10 mm", 10.0, 2.0, 2.0));
                this.cmbForceScale.Items.Add(new SScaleListItem("5 mm", 5.0, 1.0, 1.0));
                this.cmbForceScale.Items.Add(new SScaleListItem("1 mm", 1.0, 0.2, 0.2));
                this.cmbForceScale.SelectedIndex = this.m_posScaleSelection;
            }
        }

        private void UpdateTitle()
        {
            // With no robot only the sensor appears in the title; otherwise both sensor and robot
            // do.
            if (this.cmbRobot.SelectedIndex == 0)
            {
                this.lblTitle.Text = string.Format(CCaptions.GetCaption(0x1027), this.m_sensorNumber);
            }
            else
            {
                this.lblTitle.Text = string.Format(CCaptions.GetCaption(0x1028), this.m_sensorNumber, this.m_robotNumber);
            }
        }

        private void UpdateTorqueRotScaleList()
        {
            string units;
            int i;
            // Built the same way as the force and position list, for the lower graph.
            this.cmbTorqueScale.Items.Clear();
            if (this.optForce.Checked)
            {
                units = this.AppMain.ForceGuide.Force.TorqueTargetUnits;
                this.lblTorqueScale.Text = CCaptions.GetCaption(0x1025);
                this.cmbTorqueScale.Items.Add(new SScaleListItem(string.Format("25000 {0}", units), 25000.0, 5000.0, 5000.0));
                this.cmbTorqueScale.Items.Add(new SScaleListItem(string.Format("20000 {0}", units), 20000.0, 4000.0, 4000.0));
                this.cmbTorqueScale.Items.Add(new SScaleListItem(string.Format("15000 {0}", units), 15000.0, 3000.0, 3000.0));
                this.cmbTorqueScale.Items.Add(new SScaleListItem(string.Format("10000 {0}", units), 10000.0, 2000.0, 2000.0));
                this.cmbTorqueScale.Items.Add(new SScaleListItem(string.Format("5000 {0}", units), 5000.0, 1000.0, 1000.0));
                this.cmbTorqueScale.Items.Add(new SScaleListItem(string.Format("1000 {0}", units), 1000.0, 200.0, 200.0));
                this.cmbTorqueScale.Items.Add(new SScaleListItem(string.Format("100 {0}", units), 100.0, 20.0, 20.0));
                // A saved index beyond the list falls back to the first item.
                i = this.m_torqueScaleSelection;
                int value;
                if (i < this.cmbTorqueScale.Items.Count)
                {
                    value = i;
                }
                else
                {
                    value = 0;
                }
                i = value;
                this.cmbTorqueScale.SelectedIndex = i;
            }
            else
            {
                // Rotation mode lists fixed ranges in degrees.
                this.lblTorqueScale.Text = CCaptions.GetCaption(0x1026);
                this.cmbTorqueScale.Items.Add(new SScaleListItem("180 deg", 180.0, 30.0, 30.0));
                this.cmbTorqueScale.Items.Add(new SScaleListItem("120 deg", 120.0, 30.0, 30.0));
                this.cmbTorqueScale.Items.Add(new SScaleListItem("90 deg", 90.0, 15.0, 15.0));
                this.cmbTorqueScale.Items.Add(new SScaleListItem("45 deg", 45.0, 10.0, 10.0));
                this.cmbTorqueScale.Items.Add(new SScaleListItem("30 deg", 30.0, 6.0, 6.0));
                this.cmbTorqueScale.Items.Add(new SScaleListItem("10 deg", 10.0, 2.0, 2.0));
                this.cmbTorqueScale.Items.Add(new SScaleListItem("1 deg", 1.0, 0.2, 0.2));
                this.cmbTorqueScale.SelectedIndex = this.m_rotScaleSelection;
            }
        }

        // Nested Types
        private class SForceData
        {
            // Fields
            public int Count;
            /// <summary>
            /// Minimum and maximum start at ±99999, so the first sample replaces both.
            /// </summary>
            private float m_maximum;
            private float m_minimum;
            private float m_value;
            /// <summary>
            /// Recomputed on each new sample as Total divided by Count.
            /// </summary>
            public float Average;
            /// <summary>
            /// Running sum of every sample since the last reset, kept as a float.
            /// </summary>
            public float Total;

            // Methods
            public SForceData()
            {
                // Same starting state as Reset.
                this.Count = 0;
                this.m_minimum = 99999f;
                this.m_maximum = -99999f;
                this.Average = 0f;
                this.Total = 0f;
                this.m_value = 0f;
            }

            public void Reset()
            {
                this.Count = 0;
                this.m_minimum = 99999f;
                this.m_maximum = -99999f;
                this.Average = 0f;
                this.Total = 0f;
                this.m_value = 0f;
            }

            // Properties
            public float Maximum
            {
                // It returns 0 before any sample, so the sentinel is never shown.
                get
                {
                    float result;
                    if (0 == this.Count)
                    {
                        result = 0f;
                    }
                    else
                    {
                        result = this.m_maximum;
                    }
                    return result;
                }
            }

            /// <summary>
            /// Same rule as Maximum: 0 until a sample exists.
            /// </summary>
            public float Minimum
            {
                get
                {
                    float result;
                    if (0 == this.Count)
                    {
                        result = 0f;
                    }
                    else
                    {
                        result = this.m_minimum;
                    }
                    return result;
                }
            }

            public float Value
            {
                get
                {
                    return this.m_value;
                }
                // Each assignment adds a sample. For example, setting 2 and then 4 gives a count
                // of 2, a total of 6, an average of 3, a minimum of 2 and a maximum of 4. Reading
                // Value does not add one.
                set
                {
                    int count;
                    float total;
                    this.m_value = value;
                    count = this.Count + 1;
                    this.Count = count;
                    // Both tests run on every sample, so the first sample sets both the minimum
                    // and the maximum.
                    if (value < this.m_minimum)
                    {
                        this.m_minimum = value;
                    }
                    if (value > this.m_maximum)
                    {
                        this.m_maximum = value;
                    }
                    total = (float)(this.Total + value);
                    this.Total = total;
                    // Count is at least 1 here, so the division is never by zero.
                    this.Average = (float)(((double)total) / ((float)count));
                }
            }
        }

        /// <summary>
        /// List item for a monitor object: its number for lookups and its label for display.
        /// </summary>
        private class SForceMonObjItem
        {
            // Fields
            public string Label;
            public int Number;

            // Methods
            public SForceMonObjItem(int number, string label)
            {
                this.Number = number;
                this.Label = label;
            }

            /// <summary>
            /// It shows "number: label", or only the number when there is no label.
            /// </summary>
            public override string ToString()
            {
                string text;
                // Example: number 3 with label Press shows "3: Press"; with an empty label only
                // "3".
                if (!string.IsNullOrEmpty(this.Label))
                {
                    text = string.Format("{0}: {1}", this.Number, this.Label);
                }
                else
                {
                    int number = this.Number;
                    text = number.ToString();
                }
                return text;
            }
        }

        /// <summary>
        /// Same signature as the controller's event handler, so BeginInvoke can queue FM1NewData
        /// with the original sender and arguments.
        /// </summary>
        private delegate void FM1NewDataDelagate(object sender, CController.FM1NewDataEventArgs e);

        /// <summary>
        /// One scale choice: a range of ±MinMaxRange with its grid and tick steps. ToString
        /// supplies the list text.
        /// </summary>
        private class SScaleListItem
        {
            // Fields
            public double GridInterval;
            /// <summary>
            /// Half-width of the range: a Y axis runs from minus this value to this value, while
            /// the time axis runs from 0 to it.
            /// </summary>
            public double MinMaxRange;
            public string Text;
            public double TickInterval;

            // Methods
            public SScaleListItem(string text, double minMaxRange, double gridInterval, double tickInterval)
            {
                this.Text = text;
                this.GridInterval = gridInterval;
                this.MinMaxRange = minMaxRange;
                this.TickInterval = tickInterval;
            }

            public override string ToString()
            {
                return this.Text;
            }
        }

        /// <summary>
        /// The lower and upper limits for one axis trigger.
        /// </summary>
        private struct STriggerLevels
        {
            /// <summary>
            /// Upper limit for the axis; Load sets ±1000 for the forces and ±100 for the torques.
            /// </summary>
            public float UpperLevel;
            public float LowerLevel;
        }
    }
}

/*
 * Switches the force-monitor charts and summary grids between three data sources: live capture,
 * runtime data and a single log file. SetDisplayMode points m_graphDataCurr at the chosen
 * graph-data object, rebinds every chart series to its arrays, copies its point count and axis
 * marks, then calls UpdateGraphDataIndices, ResetGraphDisplays and UpdateDataGrids, which all read
 * m_graphDataCurr. StartLive checks the trigger inputs, empties the live buffer, puts the charts
 * into live mode and begins receiving monitor data. StopLive undoes this and records the captured
 * step range. Most methods end by raising m_updateGraphs or m_updateData instead of drawing
 * directly.
 */
using System;
using System.Windows.Forms;
using ecForce;
using beldaNor;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;

namespace beldaTo
{
	/// <summary>
	/// IMPORTANT: this class assumes that UltraWinchart reset() doesn't actually clear out the data it contains!!!
	/// instead, this class does its own manangement of series indexing in m_graphDataCurr
	/// </summary>
	internal partial class frmForceMonitor2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Selects which graph-data object SetDisplayMode makes current: m_graphDataRuntime,
        /// m_graphDataLive or m_graphDataSingleFile.
        /// </summary>
        enum EDisplayMode
        {
            Runtime,
            Live,
            Log
        };
        /// <summary>
        /// SetGraphsForLive uses this as the DisplayInterval while live capture runs and uses 1
        /// otherwise.
        /// </summary>
        const int DISP_INTERVAL_MONITORING = 15; //when graphs being updated with incoming data, update frequency for force/tau graphs


        #region multigraph display reset methods
        /// <summary>
        /// Resets the twelve multi-file charts (force, torque, position difference and 2D views,
        /// one per axis or plane) through ResetGraphDisplay, one call per chart.
        /// </summary>
        private void ResetMultiGraphDisplays()
        {
            ResetGraphDisplay(graphFxMulti);
            ResetGraphDisplay(graphFyMulti);
            ResetGraphDisplay(graphFzMulti);

            ResetGraphDisplay(graphTxMulti);
            ResetGraphDisplay(graphTyMulti);
            ResetGraphDisplay(graphTzMulti);

            ResetGraphDisplay(graphDiffXMulti);
            ResetGraphDisplay(graphDiffYMulti);
            ResetGraphDisplay(graphDiffZMulti);

            ResetGraphDisplay(graph2DXYMulti);
            ResetGraphDisplay(graph2DYZMulti);
            ResetGraphDisplay(graph2DXZMulti);
        }
        #endregion

        #region display mode methods
        /// <summary>
        /// Makes one data source current and rebuilds every single-file chart and data grid from
        /// it. The steps must run in this order: the series are rebound, then their counts and
        /// index windows are set from the new source, then the displays are reset and the grids
        /// recomputed. m_displayMode is assigned only at the end, so nothing called in between sees
        /// the new mode.
        /// </summary>
        private void SetDisplayMode(EDisplayMode displayMode)
        {
            // A value outside the three cases leaves m_graphDataCurr on its previous source, and
            // every later step then works on that source.
            switch(displayMode)
            {
                case EDisplayMode.Live:
                    m_graphDataCurr = m_graphDataLive;
                    break;
                case EDisplayMode.Runtime:
                    m_graphDataCurr = m_graphDataRuntime;
                    break;
                case EDisplayMode.Log:
                    m_graphDataCurr = m_graphDataSingleFile;                    
                    break;
            }
            //updateGraph properties
            #region updategraphproperties comment

            //reset all series display points
            graphForce.Series[0].Points = m_graphDataCurr.FxPoints;
            // Each force and torque chart has three series, one per axis, taken from the matching
            // arrays of the current source.
            graphForce.Series[1].Points = m_graphDataCurr.FyPoints;
            graphForce.Series[2].Points = m_graphDataCurr.FzPoints;

            graphTorque.Series[0].Points = m_graphDataCurr.TxPoints;
            graphTorque.Series[1].Points = m_graphDataCurr.TyPoints;
            graphTorque.Series[2].Points = m_graphDataCurr.TzPoints;

            // The 1D and 2D position charts each pair a current series (index 0) with a reference
            // series (index 1). The difference charts have only one series.
            graphPos1DX.Series[0].Points = m_graphDataCurr.CurXPoints;
            graphPos1DX.Series[1].Points = m_graphDataCurr.RefXPoints;

            graphPos1DY.Series[0].Points = m_graphDataCurr.CurYPoints;
            graphPos1DY.Series[1].Points = m_graphDataCurr.RefYPoints;

            graphPos1DZ.Series[0].Points = m_graphDataCurr.CurZPoints;
            graphPos1DZ.Series[1].Points = m_graphDataCurr.RefZPoints;

            graphPosDiffX.Series[0].Points = m_graphDataCurr.DiffXPoints;
            graphPosDiffY.Series[0].Points = m_graphDataCurr.DiffYPoints;
            graphPosDiffZ.Series[0].Points = m_graphDataCurr.DiffZPoints;

            graphPos2DXY.Series[0].Points = m_graphDataCurr.CurXYPoints;
            graphPos2DXY.Series[1].Points = m_graphDataCurr.RefXYPoints;

            graphPos2DYZ.Series[0].Points = m_graphDataCurr.CurYZPoints;
            graphPos2DYZ.Series[1].Points = m_graphDataCurr.RefYZPoints;

            graphPos2DXZ.Series[0].Points = m_graphDataCurr.CurXZPoints;
            graphPos2DXZ.Series[1].Points = m_graphDataCurr.RefXZPoints;

            //update point count
            int numPoints = m_graphDataCurr.DataCount;
            // Every series is given the point count held by the current source. When no end index
            // is set, UpdateDataGrids treats this same count as the end of valid data.
            for (int i = 0; i < 3; i++)
            {
                graphForce.Series[i].DataCount = numPoints;
                graphTorque.Series[i].DataCount = numPoints;
            }

            //markers
            graphForce.XAxis.Marks.Clear();
            // The marks from the previous source are cleared first. Without this, switching
            // sources would leave old marks on the axis next to the new ones.
            graphTorque.XAxis.Marks.Clear();


            // The force and torque charts receive the same list of marks, so both time axes show
            // identical positions.
            if (m_graphDataCurr.Marks.Count > 0)
            {
                for (int i = 0; i < m_graphDataCurr.Marks.Count; i++)
                {
                    graphForce.XAxis.Marks.Add(m_graphDataCurr.Marks[i]);
                    graphTorque.XAxis.Marks.Add(m_graphDataCurr.Marks[i]);
                }
            }

            // Two iterations, one for the current series and one for the reference series of each
            // 1D and 2D position chart.
            for (int i = 0; i < 2; i++)
            {
                graphPos1DX.Series[i].DataCount = numPoints;
                graphPos1DY.Series[i].DataCount = numPoints;
                graphPos1DZ.Series[i].DataCount = numPoints;

                graphPos2DXY.Series[i].DataCount = numPoints;
                graphPos2DYZ.Series[i].DataCount = numPoints;
                graphPos2DXZ.Series[i].DataCount = numPoints;

            }


            // The difference charts have a single series, so they are set outside the two-series
            // loop.
            graphPosDiffX.Series[0].DataCount = numPoints;
            graphPosDiffY.Series[0].DataCount = numPoints;
            graphPosDiffZ.Series[0].DataCount = numPoints;
            #endregion

            // The start and end indices are applied after the counts because they come from the
            // same source. ResetGraphDisplays then redraws with the completed settings.
            UpdateGraphDataIndices();
            ResetGraphDisplays();


            // The grid summaries are recomputed from the new source, using its own start and end
            // indices.
            UpdateDataGrids();
            m_displayMode = displayMode;
            m_updateGraphs = true;
        }

        /// <summary>
        /// Switches all eleven single-file charts between live and static presentation. While live,
        /// each chart redraws every DISP_INTERVAL_MONITORING points, advances its time axis
        /// automatically, and hides the zoom and scale buttons. Otherwise the interval drops to 1,
        /// auto-ranging stops and the buttons return.
        /// </summary>
        private void SetGraphsForLive(bool liveActive)
        {
            int interval;

            // If liveActive is false, interval = 1. If it is true, interval = 15.
            if (!liveActive)
            {
                interval = 1;
            }

            else
            {
                interval = DISP_INTERVAL_MONITORING;
            }

            graphForce.DisplayInterval = interval;
            graphTorque.DisplayInterval = interval;

            graphPos1DX.DisplayInterval = interval;
            graphPos1DY.DisplayInterval = interval;
            graphPos1DZ.DisplayInterval = interval;

            graphPosDiffX.DisplayInterval = interval;
            graphPosDiffY.DisplayInterval = interval;
            graphPosDiffZ.DisplayInterval = interval;

            graphPos2DXY.DisplayInterval = interval;
            graphPos2DYZ.DisplayInterval = interval;
            graphPos2DXZ.DisplayInterval = interval;

            //toggle zoom buttons

            graphForce.XAxis.AutoRangeTimeIncrement = liveActive;
            // The 2D charts are left out of the time-axis auto-ranging.
            graphTorque.XAxis.AutoRangeTimeIncrement = liveActive;

            graphPos1DX.XAxis.AutoRangeTimeIncrement = liveActive;
            graphPos1DY.XAxis.AutoRangeTimeIncrement = liveActive;
            graphPos1DZ.XAxis.AutoRangeTimeIncrement = liveActive;

            graphPosDiffX.XAxis.AutoRangeTimeIncrement = liveActive;
            graphPosDiffY.XAxis.AutoRangeTimeIncrement = liveActive;
            graphPosDiffZ.XAxis.AutoRangeTimeIncrement = liveActive;

            // The zoom and scale buttons are hidden for as long as data keeps arriving.
            graphForce.ShowZoomButtons = !liveActive;
            graphForce.ShowScaleButton = !liveActive;

            graphTorque.ShowZoomButtons = !liveActive;
            graphTorque.ShowScaleButton = !liveActive;

            graphPos1DX.ShowZoomButtons = !liveActive;
            graphPos1DX.ShowScaleButton = !liveActive;

            graphPos1DY.ShowZoomButtons = !liveActive;
            graphPos1DY.ShowScaleButton = !liveActive;

            graphPos1DZ.ShowZoomButtons = !liveActive;
            graphPos1DZ.ShowScaleButton = !liveActive;

            graphPos2DXY.ShowZoomButtons = !liveActive;
            graphPos2DXY.ShowScaleButton = !liveActive;

            graphPos2DYZ.ShowZoomButtons = !liveActive;
            graphPos2DYZ.ShowScaleButton = !liveActive;

            graphPos2DXZ.ShowZoomButtons = !liveActive;
            graphPos2DXZ.ShowScaleButton = !liveActive;

            graphPosDiffX.ShowZoomButtons = !liveActive;
            graphPosDiffX.ShowScaleButton = !liveActive;

            graphPosDiffY.ShowZoomButtons = !liveActive;
            graphPosDiffY.ShowScaleButton = !liveActive;

            graphPosDiffZ.ShowZoomButtons = !liveActive;
            graphPosDiffZ.ShowScaleButton = !liveActive;

            // The charts are reset after the interval and axis changes, so the next drawing uses
            // the new settings.
            ResetGraphDisplays();
            m_updateGraphs = true;
        }


        /// <summary>
        /// Hides the zoom and scale buttons on all eleven charts while running and shows them again
        /// when stopped. Unlike SetGraphsForLive, it leaves the display interval and time-axis
        /// auto-ranging as they are and does not reset the displays.
        /// </summary>
        private void SetGraphsForRuntime(bool running)
        {
            graphForce.ShowZoomButtons = !running;
            graphForce.ShowScaleButton = !running;

            graphTorque.ShowZoomButtons = !running;
            graphTorque.ShowScaleButton = !running;

            graphPos1DX.ShowZoomButtons = !running;
            graphPos1DX.ShowScaleButton = !running;

            graphPos1DY.ShowZoomButtons = !running;
            graphPos1DY.ShowScaleButton = !running;

            graphPos1DZ.ShowZoomButtons = !running;
            graphPos1DZ.ShowScaleButton = !running;

            graphPos2DXY.ShowZoomButtons = !running;
            graphPos2DXY.ShowScaleButton = !running;


            graphPos2DYZ.ShowZoomButtons = !running;
            graphPos2DYZ.ShowScaleButton = !running;

            graphPos2DXZ.ShowZoomButtons = !running;
            graphPos2DXZ.ShowScaleButton = !running;

            graphPosDiffX.ShowZoomButtons = !running;
            graphPosDiffX.ShowScaleButton = !running;

            graphPosDiffY.ShowZoomButtons = !running;
            graphPosDiffY.ShowScaleButton = !running;

            graphPosDiffZ.ShowZoomButtons = !running;
            graphPosDiffZ.ShowScaleButton = !running;

            m_updateGraphs = true;
        }

        

        /// <summary>
        /// Turns on the zoom buttons of all eleven charts for viewing a log file. The scale buttons
        /// keep whatever state an earlier call gave them.
        /// </summary>
        private void SetGraphsForSingleLog()
        {

            graphForce.ShowZoomButtons  = true;
           

            graphTorque.ShowZoomButtons = true;
            graphPos1DX.ShowZoomButtons = true;
            graphPos1DY.ShowZoomButtons = true;
            graphPos1DZ.ShowZoomButtons = true;

            graphPos2DXY.ShowZoomButtons = true;
            graphPos2DYZ.ShowZoomButtons = true;
            graphPos2DXZ.ShowZoomButtons = true;

            graphPosDiffX.ShowZoomButtons = true;
            graphPosDiffY.ShowZoomButtons = true;
            graphPosDiffZ.ShowZoomButtons = true;

            m_updateGraphs = true;
        }
        #endregion

        #region live data methods
        /// <summary>
        /// Starts live capture and returns 0 on success. It returns -1 when a trigger input fails
        /// to parse, or an error code from StartRecvLiveData. Validation runs first and returns
        /// before any state or control is changed, so after bad input the form stays editable.
        /// </summary>
        private int StartLive()
        {

            //verify prior to use
            //step id trigger
            if (chkEnableTrigger.Checked)
            {

                // With the step-ID trigger, the step ID must be an integer. If TryParse fails, it
                // stores 0 in m_triggerStepID before the early return.
                if (cmbSource.SelectedIndex == (int)CCommon.EFMTRIGGERTYPE.E_FTTRIGGER_STEP_ID)
                {
                    if (!int.TryParse(txtStepID.Text, out m_triggerStepID))
                    {
                        Utils.MsgBox(CCaptions.GetCaption((int)ecMsgCPT.INVALIDINPUT));
                        return -1;
                    }
                }
                //force/torque or tool pos mode
                else if (cmbSource.SelectedIndex > 0)
                {
                    if (!float.TryParse(txtLowerLevel.Text, out m_triggerLowerLevel))
                    {
                        Utils.MsgBox(CCaptions.GetCaption((int)ecMsgCPT.INVALIDFLOAT));
                        return -1;
                    }
                    if (!float.TryParse(txtUpperLevel.Text, out m_triggerUpperLevel))
                    {
                        Utils.MsgBox(CCaptions.GetCaption((int)ecMsgCPT.INVALIDFLOAT));
                        return -1;
                    }
                }

            }

            //disable buttons
            gboxSaveLiveRecord.Enabled = false;
            
            // The configuration and trigger controls stay disabled until StopLive re-enables them.
            gboxConfig.Enabled = false;
            chkEnableTrigger.Enabled = false;

            // m_triggered is cleared so that a new capture starts untriggered.
            m_triggered = false;
            m_liveActive = true;
            btnStartLive.Text = CCaptions.GetCaption((int)ecMsgCPT.STOP);

            //clear out graph data
            m_graphDataLive.DataCount = 0;

            //populate startTime and timediff in graph data
            m_graphDataLive.DataStartIndex = 0;
            m_graphDataLive.DataEndIndex = 0;
            // The start and end times are marked invalid. UpdateDataTitles tests for this value
            // and then shows the plain live captions instead of a start-to-end region.
            m_graphDataLive.StartTime = INVALID_STARTENDTIME;
            m_graphDataLive.EndTime = INVALID_STARTENDTIME;
            m_graphDataLive.FirstTime = 0f;
            m_graphDataLive.FirstStepID = -1;
            m_graphDataLive.EndStepID = -1;
            m_graphDataLive.Marks.Clear();

            // The live buffer is emptied before UpdateGraphDataIndices runs. With DataCount at 0,
            // every series therefore gets start and end index 0.
            ClearData();
            ClearGraphData();
            UpdateGraphDataIndices();
            UpdateDataTitles();

            SetGraphsForLive(true);
            //force realtime displaying of new incoming data
            m_graphDataLive.DataIndex = -1;

            m_stopLive = false;
            // The result of this call becomes the return value of StartLive: 0 if receiving
            // started, otherwise the controller error code.
            return StartRecvLiveData();
        }

        /// <summary>
        /// Starts the controller sending monitor data and returns 0 or its error code. If data is
        /// already being received, it returns 0 at once without calling the controller again. This
        /// lets it be called repeatedly without starting a second receive.
        /// </summary>
        private int StartRecvLiveData() //may have to retry on trigger
        {
            if (m_receivingLiveData)
            {
                return 0;
            }

            int errorCode;


            CFCMonitor fcMon;
            CFCCoordSys coordSys;
            string fcMonFileName;

            // A force-monitor definition and its coordinate system are passed only when a force
            // file other than index 0 is selected and a monitor object is chosen. Otherwise all
            // three arguments are null.
            if (cmbForceFile.SelectedIndex != 0 && cmbForceMonObj.SelectedIndex >= 0)
            {
                fcMon = m_ctlForceEditor.ForceMonitors[m_forceMonObjIndex];
                coordSys = m_ctlForceEditor.ForceCoordSystems[fcMon.CoordinateSystem];
                fcMonFileName = cmbForceFile.Text;
            }
            else
            {
                fcMon = null;
                coordSys = null;
                fcMonFileName = null;
            }

            // m_sensorNumber is the default. If a robot number above 0 maps to a robot, that
            // robot's force sensor number is used instead. If the entry is null, the default
            // stays.
            int sensorToRecord = m_sensorNumber;
            int robotNum = m_robotNumber;

            if (robotNum > 0)
            {
                CRobot robot = AppMain.Robots[robotNum]; //robotnumber as the index
                if (robot != null)
                {
                    sensorToRecord = robot.ForceSensor.Number;
                }
                
            }

            errorCode = AppMain.ForceGuide.StartRecvMonitorData(robotNum, sensorToRecord, 
                                                                     (int)ecvraep.FTGM_LIVE_MONITOR_DATA, 
                                                                     fcMonFileName, fcMon, coordSys);

            // m_receivingLiveData is set only on success. StopRecvLiveData and the early return
            // above both depend on this flag.
            if (errorCode == 0)
            {
                m_receivingLiveData = true;
            }
            else
            {
                // On failure the user sees the code and the controller's text for it. Stop is then
                // called to release whatever the failed start left behind, and the flag stays
                // false.
                Utils.MsgBox(String.Format(CCaptions.GetCaption((int)ecMsgCPT.FMMONSTARTFCMON), errorCode, AppMain.Controller.GetErrorMsg(errorCode)));
                AppMain.ForceGuide.StopRecvFMMonitorData(robotNum, m_forceMonObjIndex);
            }

            return errorCode;
        }



        /// <summary>
        /// Ends live capture, restores the editable controls and the static chart presentation,
        /// fills the end field, and sets the step range to everything captured. It always returns
        /// 0, even if the receive stop fails.
        /// </summary>
        private int StopLive()
        {
            gboxConfig.Enabled = true;
            btnResetSensor.Enabled = true;
            chkEnableTrigger.Enabled = true;

            m_liveActive = false;
            btnStartLive.Text = CCaptions.GetCaption((int)ecMsgCPT.START);

            StopRecvLiveData();

            //update data source if worth saving
            gboxSaveLiveRecord.Enabled = true;

            SetGraphsForLive(false);

            //update end text
            if (optEndTime.Checked)
            {
                // With the time option chosen, the last time is shown to one decimal place, so
                // 12.345 becomes "12.3". Otherwise the last step ID is shown.
                txtEnd.Text = m_graphDataLive.LastTime.ToString("0.0");
            }
            else
            {
                txtEnd.Text = m_graphDataLive.LastStepID.ToString();
            }


            //if data collected enable save buttons
            gboxData.Enabled = m_graphDataLive.DataCount > 0;
            gboxSaveLiveRecord.Enabled = m_graphDataLive.DataCount > 0;

            //set start end as max range
            m_graphDataLive.StartStepID = m_graphDataLive.FirstStepID;
            m_graphDataLive.EndStepID = m_graphDataLive.LastStepID;
            m_updateGraphs = true;
            return 0;
        }

        /// <summary>
        /// Stops the controller's monitor data. It does nothing unless a start succeeded. The flag
        /// is cleared only when the stop returns 0, so after a failed stop a later call tries
        /// again. Failures go to the debug log, not to a message box.
        /// </summary>
        private void StopRecvLiveData()
        {
            if (m_receivingLiveData) //only stop if live data recording has been started without error
            {
                int errorCode = AppMain.ForceGuide.StopRecvFMMonitorData(m_robotNumber, m_forceMonObjIndex);
                if (errorCode != 0)
                {
                    string msg = String.Format("Force Monitor: StopRecvLiveData, error = {0}", errorCode);
                    AppMain.Debugger.LogMsg(msg, false, true);
                }
                else
                {
                    m_receivingLiveData = false;
                }
            }

        }
        #endregion
        #region multifile methods
        /// <summary>
        /// Recomputes the summary grids from m_graphDataCurr. First it resets the six force/torque
        /// objects, the six 1D position objects and the three difference objects. It then passes
        /// every sample in the chosen index range to them through Value, and finally raises
        /// m_updateData.
        /// </summary>
        private void UpdateDataGrids()
        {
            for (int i = 0; i < 6; i++)
            {
                m_forceData[i].Reset();
                m_pos1DData[i].Reset();

                // Only the first three entries exist for differences, one per axis.
                if (i < 3)
                {
                    m_posDiffData[i].Reset();

                }
            }

            //populate based on start and end time
            //or above, start/end stepid
            int startIndex;
            int endIndex;
            int dataEndIndex = m_graphDataCurr.DataEndIndex;
            // An end index of 0 means no range is set, so the whole buffer from 0 to DataCount-1
            // is used. For example, DataCount 100 gives indices 0 to 99, while start 20 and end 50
            // give the 31 samples from 20 to 50. With DataCount 0 the end index is -1 and no
            // sample is read.
            if (dataEndIndex == 0)
            {
                startIndex = 0;
                endIndex = m_graphDataCurr.DataCount - 1;
            }
            else
            {
                startIndex = m_graphDataCurr.DataStartIndex;
                endIndex = dataEndIndex;
            }

            for (int i = startIndex; i <= endIndex; i++)
            {
                m_forceData[0].Value = m_graphDataCurr.FxPoints[i].Y;
                m_forceData[1].Value = m_graphDataCurr.FyPoints[i].Y;
                m_forceData[2].Value = m_graphDataCurr.FzPoints[i].Y;
                m_forceData[3].Value = m_graphDataCurr.TxPoints[i].Y;
                m_forceData[4].Value = m_graphDataCurr.TyPoints[i].Y;
                m_forceData[5].Value = m_graphDataCurr.TzPoints[i].Y;

                // The 1D entries alternate current and reference per axis: X current, X reference,
                // Y current, and so on.
                m_pos1DData[0].Value = m_graphDataCurr.CurXPoints[i].Y;
                m_pos1DData[1].Value = m_graphDataCurr.RefXPoints[i].Y;
                m_pos1DData[2].Value = m_graphDataCurr.CurYPoints[i].Y;
                m_pos1DData[3].Value = m_graphDataCurr.RefYPoints[i].Y;
                m_pos1DData[4].Value = m_graphDataCurr.CurZPoints[i].Y;
                m_pos1DData[5].Value = m_graphDataCurr.RefZPoints[i].Y;

                m_posDiffData[0].Value = m_graphDataCurr.DiffXPoints[i].Y;
                m_posDiffData[1].Value = m_graphDataCurr.DiffYPoints[i].Y;
                m_posDiffData[2].Value = m_graphDataCurr.DiffZPoints[i].Y;

            }
            
            m_updateData = true;
        }

        /// <summary>
        /// Sets the three data-grid captions from the current mode. In live and log mode, when a
        /// valid start time exists, the caption shows a start-to-end region. Each endpoint appears
        /// as seconds or as a step ID, following its radio option. For example, a start of "2.5"
        /// with the time option becomes "2.5 sec", and a start of "40" with the step option becomes
        /// "StepID 40".
        /// </summary>
        private void UpdateDataTitles()
        {
            if (m_displayMode == EDisplayMode.Live && m_graphDataLive.StartTime != INVALID_STARTENDTIME)
            {
                string startLabel;
                if (optStartTime.Checked)
                {
                    startLabel = txtStart.Text + " sec";
                }
                else
                {
                    startLabel = "StepID " + txtStart.Text;
                }

                string endLabel;
                if (optEndTime.Checked)
                {
                    endLabel = txtEnd.Text + " sec";
                }
                else
                {
                    endLabel = "StepID " + txtEnd.Text;
                }

                lblDataTitle.Text = string.Format(CCaptions.GetCaption((int)ecMsgCPT.DATAREGIONATOB), startLabel, endLabel);
                lbl1DPosData.Text = string.Format(CCaptions.GetCaption((int)ecMsgCPT.TOOLPOSATOB), startLabel, endLabel);
                lblPosDiffData.Text = string.Format(CCaptions.GetCaption((int)ecMsgCPT.TOOLPOSDIFFATOB), startLabel, endLabel);

            }
            else if (m_displayMode == EDisplayMode.Live)
            {
                lblDataTitle.Text = CCaptions.GetCaption((int)ecMsgCPT.LIVEDATA);
                lbl1DPosData.Text = CCaptions.GetCaption((int)ecMsgCPT.LIVEPOSDATA);
                lblPosDiffData.Text = CCaptions.GetCaption((int)ecMsgCPT.LIVEPOSTOOLATOB);

            }
            else if(m_displayMode == EDisplayMode.Runtime)
            {
                lblDataTitle.Text = CCaptions.GetCaption((int)ecMsgCPT.RUNTIMEDATA);
                lbl1DPosData.Text = CCaptions.GetCaption((int)ecMsgCPT.RUNTIMEPOSDATA);
                lblPosDiffData.Text = CCaptions.GetCaption((int)ecMsgCPT.RUNTIMEPOSTOOLATOB);

            }
            else
            {
                if(m_graphDataSingleFile.StartTime != INVALID_STARTENDTIME)
                {
                    string startLabel;
                    if (optStartTimeLog.Checked)
                    {
                        startLabel = txtStartLog.Text + " sec";
                    }
                    else
                    {
                        startLabel = "StepID " + txtStartLog.Text;
                    }

                    string endLabel;
                    if (optEndTimeLog.Checked)
                    {
                        endLabel = txtEndLog.Text + " sec";
                    }
                    else
                    {
                        endLabel = "StepID " + txtEndLog.Text;
                    }

                    lblDataTitle.Text = string.Format(CCaptions.GetCaption((int)ecMsgCPT.LOGDATAREGIONATOB), startLabel, endLabel);
                    lbl1DPosData.Text = string.Format(CCaptions.GetCaption((int)ecMsgCPT.LOGTOOLPOSATOB), startLabel, endLabel);
                    lblPosDiffData.Text = string.Format(CCaptions.GetCaption((int)ecMsgCPT.LOGTOOLPOSDIFFATOB), startLabel, endLabel);
                }
                else
                {
                    lblDataTitle.Text = CCaptions.GetCaption((int)ecMsgCPT.LOGDATA);
                    lbl1DPosData.Text = CCaptions.GetCaption((int)ecMsgCPT.LOGPOSDATA);
                    lblPosDiffData.Text = CCaptions.GetCaption((int)ecMsgCPT.LOGPOSDIFF);
                }
            }
        }
        #endregion

        /// <summary>
        /// Gives every series of the eleven charts the same start and end index from
        /// m_graphDataCurr. When the source is empty or its end index is 0, both indices are set to
        /// 0. Otherwise the source's own start and end are used.
        /// </summary>
        private void UpdateGraphDataIndices()
        {
            //update start and end times in ultrachart
            int dataEndIndex;
            int dataStartIndex;

            if (m_graphDataCurr.DataCount > 0)
            {
                dataEndIndex = m_graphDataCurr.DataEndIndex;
                if (dataEndIndex > 0)
                {
                    dataStartIndex = m_graphDataCurr.DataStartIndex;
                }
                else
                {
                    dataStartIndex = 0;
                    dataEndIndex = 0;
                }
            }
            else
            {
                dataStartIndex = 0;
                dataEndIndex = 0;
            }

            for (int i = 0; i < 3; i++)
            {
                graphForce.Series[i].DataStartIndex = dataStartIndex;
                graphForce.Series[i].DataEndIndex = dataEndIndex;

                graphTorque.Series[i].DataStartIndex = dataStartIndex;
                graphTorque.Series[i].DataEndIndex = dataEndIndex;
            }

            for (int i = 0; i < 2; i++)
            {
                graphPos1DX.Series[i].DataStartIndex = dataStartIndex;
                graphPos1DX.Series[i].DataEndIndex = dataEndIndex;

                graphPos1DY.Series[i].DataStartIndex = dataStartIndex;
                graphPos1DY.Series[i].DataEndIndex = dataEndIndex;

                graphPos1DZ.Series[i].DataStartIndex = dataStartIndex;
                graphPos1DZ.Series[i].DataEndIndex = dataEndIndex;

            }

            graphPosDiffX.Series[0].DataStartIndex = dataStartIndex;
            graphPosDiffX.Series[0].DataEndIndex = dataEndIndex;

            graphPosDiffY.Series[0].DataStartIndex = dataStartIndex;
            graphPosDiffY.Series[0].DataEndIndex = dataEndIndex;

            graphPosDiffZ.Series[0].DataStartIndex = dataStartIndex;
            graphPosDiffZ.Series[0].DataEndIndex = dataEndIndex;

            for (int i = 0; i < 2; i++)
            {
                graphPos2DXY.Series[i].DataStartIndex = dataStartIndex;
                graphPos2DXY.Series[i].DataEndIndex = dataEndIndex;

                graphPos2DYZ.Series[i].DataStartIndex = dataStartIndex;
                graphPos2DYZ.Series[i].DataEndIndex = dataEndIndex;

                graphPos2DXZ.Series[i].DataStartIndex = dataStartIndex;
                graphPos2DXZ.Series[i].DataEndIndex = dataEndIndex;

            }
        }

        /// <summary>
        /// Shows tabs 4 to 7 only in log mode with the multiple-files option chosen, and shows tabs
        /// 0 to 3 in every other case.
        /// </summary>
        private void UpdateTabDisplay()
        {
            bool displayMulti = m_displayMode == EDisplayMode.Log && optMultipleFiles.Checked;
            tabViews.Tabs[0].Visible = !displayMulti;
            tabViews.Tabs[1].Visible = !displayMulti;
            tabViews.Tabs[2].Visible = !displayMulti;
            tabViews.Tabs[3].Visible = !displayMulti;

            tabViews.Tabs[4].Visible = displayMulti;
            tabViews.Tabs[5].Visible = displayMulti;
            tabViews.Tabs[6].Visible = displayMulti;
            tabViews.Tabs[7].Visible = displayMulti;

            // When the single views return, tab 0 is selected. When the multi-file views are
            // shown, the selection is left as it is.
            if (!displayMulti) //set to force tab
            {
                tabViews.SelectedTab = tabViews.Tabs[0];
            }
        }

    }
}

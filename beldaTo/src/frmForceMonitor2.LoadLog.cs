/*
 * Loads comma-separated force-monitor logs into SGraphData buffers, binds the buffers to the
 * form's graphs, and turns a start/end selection into the index range those graphs and grids use.
 * LoadSingleLogFile and LoadMultiLogFiles both go through LoadLogFile, which reads the header,
 * thins dense recordings, fills the point arrays and adds one mark per step change. The
 * single-file path then fills the log labels and text boxes. The multi-file path hands each loaded
 * buffer to series slot i of twelve multi graphs. StartTime and EndTime on each SGraphData act as
 * both an input filter and an output of LoadLogFile. The m_updateGraphs flag is raised after every
 * change that needs a redraw.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using beldaNor;

namespace beldaTo
{
    partial class frmForceMonitor2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sets up a time-versus-torque graph with a 0–10 s time axis and a ±1 torque axis, both
        /// auto-ranging from min to max. It adds seven preset Y ranges from ±25000 down to ±100,
        /// each with equal tick and grid steps, so their spans shrink from largest to smallest.
        /// Nothing here clears RangeConfigs, so calling this twice on the same graph adds the seven
        /// presets again. UpdateLayout runs last so that it picks up all margin and axis settings.
        /// </summary>
        private void InitTorqueGraph(ecGraph graph)
        {
            graph.Title = "";

            graph.GraphMargins.Top = 16;
            graph.GraphMargins.Bottom = 56;
            graph.GraphMargins.Left = 70;
            graph.GraphMargins.Right = 16;

            graph.ShowZoomButtons = true;
            graph.ShowScaleButton = true;

            // Time settings
            graph.XAxis.RangeMin = 0F;
            graph.XAxis.RangeMax = 10F;
            graph.XAxis.GridInterval = 2F;
            graph.XAxis.TickInterval = 2F;
            graph.XAxis.Title = CCaptions.GetCaption(4137);
            graph.XAxis.TickValueFormat = "0.0";
            graph.XAxis.AutoRange = true;
            graph.XAxis.AutoRangeType = ecGraph.EAutoRangeType.MinToMax;
            InitGraphAxisTimeRanges(graph.XAxis);

            // Torque settings
            graph.YAxis.RangeMin = -1F;
            graph.YAxis.RangeMax = 1F;
            graph.YAxis.TickInterval = 0.5F;
            graph.YAxis.GridInterval = 0.25F;
            graph.YAxis.TickValueFormat = "0.00";
            // The units string is read at the time of this call, so the axis shows the torque
            // units in effect when the graph was set up.
            graph.YAxis.Units = AppMain.ForceGuide.Force.TorqueTargetUnits;
            graph.YAxis.AutoRange = true;
            graph.YAxis.AutoRangeType = ecGraph.EAutoRangeType.MinToMax;
            graph.YAxis.AutoRangeMin = 5.0;
            graph.YAxis.RangeConfigs.Add(new ecGraph.CRangeConfig(-25000, 25000, 5000, 5000));
            graph.YAxis.RangeConfigs.Add(new ecGraph.CRangeConfig(-20000, 20000, 4000, 4000));
            graph.YAxis.RangeConfigs.Add(new ecGraph.CRangeConfig(-15000, 15000, 3000, 3000));
            graph.YAxis.RangeConfigs.Add(new ecGraph.CRangeConfig(-10000, 10000, 2000, 2000));
            graph.YAxis.RangeConfigs.Add(new ecGraph.CRangeConfig(-5000, 5000, 1000, 1000));
            graph.YAxis.RangeConfigs.Add(new ecGraph.CRangeConfig(-1000, 1000, 200, 200));
            graph.YAxis.RangeConfigs.Add(new ecGraph.CRangeConfig(-100, 100, 20, 20));

            graph.UpdateLayout();
        }

        /// <summary>
        /// Builds the three multi-file torque graphs (Tx, Ty, Tz) the same way. Each graph gets the
        /// shared torque setup first, then a wider right margin, then its multi-series setup, then
        /// titles. The Y title is only set here, because InitTorqueGraph gives the torque axis
        /// units but no title.
        /// </summary>
        private void InitTorqueMultiDisplay()
        {
            InitTorqueGraph(this.graphTxMulti);
            // This overrides the right margin of 16 that InitTorqueGraph has just set, so it must
            // come after that call.
            this.graphTxMulti.GraphMargins.Right = 20;
            InitMultiGraphSeries(this.graphTxMulti);
            this.graphTxMulti.Title = "";
            this.graphTxMulti.XAxis.Title = CCaptions.GetCaption(4137);

            // The title combines the axis letter with the current torque units, for example "Tx
            // (Nm)" when the units string is "Nm".
            this.graphTxMulti.YAxis.Title = string.Format("Tx ({0})", AppMain.ForceGuide.Force.TorqueTargetUnits);

            InitTorqueGraph(this.graphTyMulti);
            this.graphTyMulti.GraphMargins.Right = 20;
            InitMultiGraphSeries(this.graphTyMulti);
            this.graphTyMulti.Title = "";
            this.graphTyMulti.XAxis.Title = CCaptions.GetCaption(4137);
            this.graphTyMulti.YAxis.Title = string.Format("Ty ({0})", AppMain.ForceGuide.Force.TorqueTargetUnits);

            InitTorqueGraph(this.graphTzMulti);
            this.graphTzMulti.GraphMargins.Right = 20;
            InitMultiGraphSeries(this.graphTzMulti);
            this.graphTzMulti.Title = "";
            this.graphTzMulti.XAxis.Title = CCaptions.GetCaption(4137);
            this.graphTzMulti.YAxis.Title = string.Format("Tz ({0})", AppMain.ForceGuide.Force.TorqueTargetUnits);
        }

        /// <summary>
        /// Parses one log file into graphData and returns true on success. On failure it returns
        /// false after showing a message. Rows are kept only inside graphData's StartTime–EndTime
        /// window and are thinned when the recording is dense. The method stops at end of file, at
        /// the first row with fewer than 24 fields, or when the point arrays are full. Any
        /// exception from reading or parsing lands in the catch block, which sets DataCount to 0.
        /// </summary>
        private bool LoadLogFile(string path, SGraphData graphData)
        {
            int i;
            float time=0;
            int stepID;
            float dataInterval;
            string line;
            string[] fields;
            int lastMarkID = -1;
            System.IO.StreamReader fileReader;
            int fileIndex;
            int fileIndexDiv;
            float refX;
            float refY;
            float refZ;
            float curX;
            float curY;
            float curZ;
            float recTime;
            int fileCount;
            int fieldCount;
            int robotNum;
            int fcsNumber;
            int fmNumber;
            int seqNum;
            int sensorNum;
            int counter;
            string fcsLabel;
            string fmLabel;
            string seqName;
            string sensorName;
            System.Exception ex = null;

            time = 0;

            // The existence check runs before anything in graphData is touched. A missing file
            // therefore leaves the previous data in place, shows caption 5383 with the path, and
            // returns false.
            if (!File.Exists(path))
            {
                Utils.MsgBox(String.Format(CCaptions.GetCaption(5383), path), MessageBoxIcon.Information);
                return false;
            }

            try
            {
                // Init primary data values
                graphData.DataStartIndex = 0;
                graphData.DataEndIndex = 0;
                lastMarkID = -1;
                graphData.FirstStepID = -1;
                fileReader = new System.IO.StreamReader(path);

                // Read configuration data
                line = fileReader.ReadLine(); // skip header
                // The second line holds the recording settings. Fields 5 to 9 are indexed without
                // a length check, so a settings line with fewer than ten fields throws and ends
                // the load through the catch block.
                line = fileReader.ReadLine();

                // Extract logging data rate
                fields = line.Split(new char[] { ',' });
                // Field 5 divided by field 6 gives the expected number of samples, so a field 5
                // that does not parse falls back to 0, which gives a rate of 0.
                if (!float.TryParse(fields[5], out recTime))
                {
                    recTime = 0f;
                }
                if (!float.TryParse(fields[6], out dataInterval))
                {
                    dataInterval = 0.002F;
                }

                double fileRecDataRate = (double)recTime / dataInterval;
                double d = fileRecDataRate;
                // Rounds half away from zero before truncating. For example, 10 / 0.002 = 5000.0
                // becomes 5000, and -2.6 becomes -3.
                d = (d > 0) ? (d + 0.5) : (d - 0.5);
                int fileRecDataIntRate = (int)(d);
                // Only save points for display at a rate of about once per 20 milliseconds to avoid overwhelming the displays
                //  with too many points.
                const int desiredPointsPerSecond = 30000;
                // The 30000 threshold is compared with the whole-file sample count from the
                // header, not with a per-second figure. Only recordings with more than 30000
                // samples and an interval below 20 ms are thinned.
                if ((fileRecDataIntRate > desiredPointsPerSecond) && (dataInterval < 0.02))
                {
                    // Keeps one row per fileIndexDiv rows. For example, a 0.002 s interval gives
                    // 0.02 / 0.002 = 10, so every tenth row is kept.
                    double f = (0.02 / dataInterval);
                    d = f;
                    d = (d > 0) ? (d + 0.5) : (d - 0.5);
                    fileIndexDiv = (int)(d);
                }
                else
                {
                    fileIndexDiv = 1;
                }
                // fileRecDataIntRate / fileIndexDiv is integer division, so the rounding that
                // follows cannot change it. For example, 100 s at 0.002 s gives 50000 samples, a
                // divisor of 10, and a fieldCount of 5000 + 1 = 5001.
                d = fileRecDataIntRate / fileIndexDiv;
                d = (d > 0) ? (d + 0.5) : (d - 0.5);
                fieldCount = ((int)(d)) + 1;
                // fieldCount bounds every index written below, because the read loop stops once i
                // reaches it.
                graphData.InitGraphPoints(fieldCount);

                // Extract logging robot number
                if (!Int32.TryParse(fields[7], out robotNum))
                {
                    robotNum = 0;
                }
                string robotNameRaw = fields[8];

                if (!Int32.TryParse(fields[9], out sensorNum))
                {
                    sensorNum = 1;
                }
                // Fields 11 to 17 are optional and field 10 is never read. A missing or unparsable
                // field gives "" for the names, -1 for the FM and FCS numbers, and 0 for the
                // sequence number.
                int nfields = fields.Length;
                if (nfields > 11)
                {
                    sensorName = fields[11];
                }
                else
                {
                    sensorName = "";
                }
                // The length test comes first so that short-circuiting stops fields[12] from being
                // indexed on a shorter line.
                if ((nfields < 13) || !Int32.TryParse(fields[12], out fmNumber))
                {
                    fmNumber = -1;
                }
                nfields = fields.Length;
                if (nfields > 13)
                {
                    fmLabel = fields[13];
                }
                else
                {
                    fmLabel = "";
                }
                if ((nfields < 15) || !Int32.TryParse(fields[14], out fcsNumber))
                {
                    fcsNumber = -1;
                }
                nfields = fields.Length;
                if (nfields > 15)
                {
                    fcsLabel = fields[15];
                }
                else
                {
                    fcsLabel = "";
                }
                if ((nfields < 17) || !Int32.TryParse(fields[16], out seqNum))
                {
                    seqNum = 0;
                }
                if (fields.Length > 17)
                {
                    seqName = fields[17];
                }
                else
                {
                    seqName = "";
                }
                // Discards the line after the settings line, so that the loop below starts at the
                // first data row.
                line = fileReader.ReadLine();

                // Read and parse field data lines
                i = 0;
                fileIndex = 0;
                counter = 0;
                // Starting fileCount at fileIndexDiv makes the first row inside the window always
                // kept.
                fileCount = fileIndexDiv;
                graphData.Marks.Clear();
                graphData.FirstStepID = -1;
                do
                {
                    line = fileReader.ReadLine();
                    if (line != null)
                    {
                        // Check If time is within range
                        time = counter * dataInterval;
                        if ((graphData.StartTime != INVALID_STARTENDTIME) && (time < graphData.StartTime))
                        {
                            counter += 1;
                            continue;
                        }
                        // Rows past EndTime are skipped but still read until end of file, so time
                        // keeps advancing to the file's last row.
                        if ((graphData.EndTime != INVALID_STARTENDTIME) && (time > graphData.EndTime))
                        {
                            counter += 1;
                            continue;
                        }
                        // With a divisor of 10, fileCount runs 11 (keep, reset to 0), then 1 to 9
                        // (skip), then 10 (keep). With a divisor of 1, every row is kept.
                        fileCount += 1;
                        // When fileIndex equals the expected sample count, that row is kept even
                        // if it falls between the thinning steps.
                        if ((fileCount < fileIndexDiv) && (fileIndex != fileRecDataIntRate))
                        {
                            fileIndex += 1;
                            counter += 1;
                            continue;
                        }
                        fields = line.Split(new char[] { ',' });
                        // A row with fewer than 24 fields falls through to the break, so loading
                        // stops at that row.
                        if (fields.Length >= 24)
                        {
                            // fileCount is only reset on a kept row, which starts the next
                            // thinning cycle.
                            fileCount = 0;

                            // Int32.Parse and Single.Parse throw on bad text and use the current
                            // culture's number format. Either case ends the load through the catch
                            // block.
                            stepID = Int32.Parse(fields[41]);
                            if (graphData.FirstStepID == -1)
                            {
                                graphData.FirstStepID = stepID;
                            }
                            // Only kept rows are checked for step changes. Steps 3, 3, 4, 4, 3
                            // give the marks S3, S4 and S3 again. A step shorter than the thinning
                            // interval can therefore get no mark.
                            if (stepID != lastMarkID)
                            {
                                graphData.Marks.Add(new ecGraph.CMark("S" + stepID, time, stepID));
                                lastMarkID = stepID;
                            }

                            // Fields 1 to 6 are the three forces and three torques, each plotted
                            // against time.
                            graphData.FxPoints[i] = new PointF(time, Single.Parse(fields[1]));
                            graphData.FyPoints[i] = new PointF(time, Single.Parse(fields[2]));
                            graphData.FzPoints[i] = new PointF(time, Single.Parse(fields[3]));
                            graphData.TxPoints[i] = new PointF(time, Single.Parse(fields[4]));
                            graphData.TyPoints[i] = new PointF(time, Single.Parse(fields[5]));
                            graphData.TzPoints[i] = new PointF(time, Single.Parse(fields[6]));

                            // Current position comes from fields 9 to 11 and reference position
                            // from fields 15 to 17. Each is stored against time and in axis pairs.
                            curX = Single.Parse(fields[9]);
                            curY = Single.Parse(fields[10]);
                            curZ = Single.Parse(fields[11]);
                            refX = Single.Parse(fields[15]);
                            refY = Single.Parse(fields[16]);
                            refZ = Single.Parse(fields[17]);
                            graphData.CurXPoints[i] = new PointF(time, curX);
                            graphData.CurYPoints[i] = new PointF(time, curY);
                            graphData.CurZPoints[i] = new PointF(time, curZ);
                            graphData.RefXPoints[i] = new PointF(time, refX);
                            graphData.RefYPoints[i] = new PointF(time, refY);
                            graphData.RefZPoints[i] = new PointF(time, refZ);
                            // The 2D arrays pair two position axes with no time component, for the
                            // XY, YZ and XZ plots.
                            graphData.CurXYPoints[i] = new PointF(curX, curY);
                            graphData.RefXYPoints[i] = new PointF(refX, refY);
                            graphData.CurYZPoints[i] = new PointF(curY, curZ);
                            graphData.RefYZPoints[i] = new PointF(refY, refZ);
                            graphData.CurXZPoints[i] = new PointF(curX, curZ);
                            graphData.RefXZPoints[i] = new PointF(refX, refZ);

                            // Fields 21 to 23 fill the per-axis difference plots.
                            graphData.DiffXPoints[i] = new PointF(time, Single.Parse(fields[21]));
                            graphData.DiffYPoints[i] = new PointF(time, Single.Parse(fields[22]));
                            graphData.DiffZPoints[i] = new PointF(time, Single.Parse(fields[23]));

                            i += 1;
                            // Once i reaches fieldCount the arrays are full, so control falls to
                            // the break even if rows remain.
                            if (i < fieldCount)
                            {
                                fileIndex += 1;
                                counter += 1;
                                continue;
                            }
                        }
                    }
                    // This break is reached at end of file, on a short row, or when the arrays are
                    // full.
                    break;
                }
                while (true);

                fileReader.Close();
                // DataCount can be below fieldCount, or 0 when the window contains no rows.
                graphData.DataCount = i;

                // time holds the time of the last row read, not the last row kept. With an EndTime
                // of 5 s and a 20 s file, Duration and LastTime are therefore near 20 s.
                graphData.Duration = time;
                graphData.FirstTime = 0;
                graphData.FCSNumber = fcsNumber;
                graphData.FCSLabel = fcsLabel;
                graphData.FMNumber = fmNumber;
                graphData.FMLabel = fmLabel;
                graphData.Interval = dataInterval;
                graphData.LastTime = time;
                graphData.RobotNumber = robotNum;
                graphData.RobotName = robotNameRaw;
                graphData.SensorNumber = sensorNum;
                graphData.SensorName = sensorName;
                graphData.SeqNumber = seqNum;
                graphData.SeqName = seqName;
                // An unset window is filled from the data: StartTime becomes 0 and EndTime becomes
                // LastTime. A caller that passes an unset window therefore gets back the full
                // range.
                if (graphData.StartTime == INVALID_STARTENDTIME)
                {
                    graphData.StartTime = graphData.FirstTime;
                }
                if (graphData.EndTime == INVALID_STARTENDTIME)
                {
                    graphData.EndTime = graphData.LastTime;
                }
                // LastStepID is the ID of the last mark added, not the largest ID. It stays -1
                // when no row was kept.
                graphData.LastStepID = lastMarkID;
                // The step selections are only filled when they are -1, so values set by the
                // caller survive a reload.
                if (graphData.EndStepID == -1)
                {
                    graphData.EndStepID = lastMarkID;
                }
                if (graphData.StartStepID == -1)
                {
                    graphData.StartStepID = graphData.FirstStepID;
                }
            }
            catch (System.Exception tempVar)
            {
                // The catch block also covers exceptions from the reader and from InitGraphPoints.
                // Arrays and marks filled before the failure are left as they were.
                ex = tempVar;
                Utils.MsgBox(ex.Message);
                ecCore.LogGUIError(ex);
                graphData.DataCount = 0;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads every checked file with a positive FileNumber among the first 50 entries of the
        /// selected list into its own slot. It binds each slot's buffers to series i of twelve
        /// multi graphs and shows only the loaded slots. A status label is shown when more than
        /// five files are loaded, and the method returns true.
        /// </summary>
        private bool LoadMultiLogFiles()
        {
            int i;
            SGraphData graphData;
            bool doRender;
            int j;
            List<SLogFileItem> fileList;
            SLogFileItem item;
            int activeFileCount;
            int statusDelay;
            SLogFileItem item1;
            Stopwatch sw;
            bool statusDisplayed = false;

            sw = new Stopwatch();
            // The option button chooses between the individually picked files and the files found
            // in a folder.
            if (this.optLogDataFiles.Checked)
            {
                fileList = m_multiIndividualLogFiles;
            }
            else
            {
                fileList = m_multiFolderLogFiles;
            }

            activeFileCount = 0;
            // Entries from index 50 onward are neither counted nor loaded.
            for (j = 0; j < 50; j += 1)
            {
                if (j < fileList.Count)
                {
                    item1 = fileList[j];
                    if ((item1.FileNumber > 0) && item1.Checked)
                    {
                        activeFileCount += 1;
                    }
                }
            }

            // The status label is only shown for more than five files. Utils.Delay(50) runs before
            // the stopwatch starts timing the loads.
            if (activeFileCount > 5)
            {
                this.lblLogFileStatus.Visible = true;
                Utils.Delay(50);
                statusDisplayed = true;
                sw.Start();
            }

            // All 50 series indices are visited even when the list is shorter, so each of the
            // twelve graphs must have at least 50 series.
            for (i = 0; i < 50; i += 1)
            {
                doRender = false;
                if (i < fileList.Count)
                {
                    item = fileList[i];
                    if ((item.FileNumber > 0) && item.Checked)
                    {
                        doRender = true;
                        graphData = m_graphDataMultiFile[i];
                        // The return value is not checked. A failed load leaves DataCount at 0, so
                        // that slot draws no points but is still marked visible.
                        LoadLogFile(item.Path, graphData);
                        this.graphFxMulti.Series[i].Points = graphData.FxPoints;
                        this.graphFxMulti.Series[i].DataCount = graphData.DataCount;
                        this.graphFyMulti.Series[i].Points = graphData.FyPoints;
                        this.graphFyMulti.Series[i].DataCount = graphData.DataCount;
                        this.graphFzMulti.Series[i].Points = graphData.FzPoints;
                        this.graphFzMulti.Series[i].DataCount = graphData.DataCount;
                        this.graphTxMulti.Series[i].Points = graphData.TxPoints;
                        this.graphTxMulti.Series[i].DataCount = graphData.DataCount;
                        this.graphTyMulti.Series[i].Points = graphData.TyPoints;
                        this.graphTyMulti.Series[i].DataCount = graphData.DataCount;
                        this.graphTzMulti.Series[i].Points = graphData.TzPoints;
                        this.graphTzMulti.Series[i].DataCount = graphData.DataCount;
                        this.graph2DXYMulti.Series[i].Points = graphData.CurXYPoints;
                        this.graph2DXYMulti.Series[i].DataCount = graphData.DataCount;
                        this.graph2DYZMulti.Series[i].Points = graphData.CurYZPoints;
                        this.graph2DYZMulti.Series[i].DataCount = graphData.DataCount;
                        this.graph2DXZMulti.Series[i].Points = graphData.CurXZPoints;
                        this.graph2DXZMulti.Series[i].DataCount = graphData.DataCount;
                        this.graphDiffXMulti.Series[i].Points = graphData.DiffXPoints;
                        this.graphDiffXMulti.Series[i].DataCount = graphData.DataCount;
                        this.graphDiffYMulti.Series[i].Points = graphData.DiffYPoints;
                        this.graphDiffYMulti.Series[i].DataCount = graphData.DataCount;
                        this.graphDiffZMulti.Series[i].Points = graphData.DiffZPoints;
                        this.graphDiffZMulti.Series[i].DataCount = graphData.DataCount;
                    }
                }
                // Slots that are unchecked, unnumbered or beyond the list are hidden on every
                // graph. A file that is unchecked later disappears on the next call.
                this.graphFxMulti.Series[i].Visible = doRender;
                this.graphFyMulti.Series[i].Visible = doRender;
                this.graphFzMulti.Series[i].Visible = doRender;
                this.graphTxMulti.Series[i].Visible = doRender;
                this.graphTyMulti.Series[i].Visible = doRender;
                this.graphTzMulti.Series[i].Visible = doRender;
                this.graph2DXYMulti.Series[i].Visible = doRender;
                this.graph2DYZMulti.Series[i].Visible = doRender;
                this.graph2DXZMulti.Series[i].Visible = doRender;
                this.graphDiffXMulti.Series[i].Visible = doRender;
                this.graphDiffYMulti.Series[i].Visible = doRender;
                this.graphDiffZMulti.Series[i].Visible = doRender;
            }

            m_updateGraphs = true;
            if (statusDisplayed)
            {
                // Keeps the status label up for at least 700 ms in total. If loading took 250 ms,
                // the wait is 450 ms more; after 700 ms or more, there is no wait.
                statusDelay = 700 - (int)sw.ElapsedMilliseconds;
                if (statusDelay > 0)
                {
                    Utils.Delay(statusDelay);
                }
                this.lblLogFileStatus.Visible = false;
            }
            m_multiFilesLoaded = true;


            return true;
        }

        /// <summary>
        /// Loads one log into the shared single-file buffer and fills the log labels and start/end
        /// boxes. It returns false for an empty path or a failed load, and true otherwise. A failed
        /// load leaves the previous valid flag, path and labels unchanged.
        /// </summary>
        private bool LoadSingleLogFile(string path, bool resetStartEndTimes)
        {
            SGraphData graphData;
            int i;
            bool tmpFMData;
            bool retn = false;

            graphData = m_graphDataSingleFile;

            // Setting both times to the invalid marker makes LoadLogFile read the whole file and
            // then fill them from the first and last times. Without the reset, the window stored
            // from the previous load filters the rows read.
            if (resetStartEndTimes)
            {
                m_graphDataSingleFile.StartTime = INVALID_STARTENDTIME;
                m_graphDataSingleFile.EndTime = INVALID_STARTENDTIME;
            }

            // The window reset above has already happened before an empty path clears the panel
            // and marks the single log invalid.
            if (String.IsNullOrEmpty(path))
            {
                this.lblSingleLogFileTitle.Text = "";
                this.panSingleLogFile.Visible = false;
                this.gboxLogData.Enabled = false;
                m_singleLogFileValid = false;
                return false;
            }

            // The default cursor is restored at the end on both the success path and the failure
            // path.
            Utils.SetCursor(Cursors.WaitCursor);

            if (LoadLogFile(path, graphData))
            {
                m_singleLogFileValid = true;
                m_singleLogFilePath = path;
                // Only a successful load updates the stored path and the "LastSingleLogFile"
                // registry value.
                Utils.SetUserRegistryValue("Force Monitor", "LastSingleLogFile", path);
                SetDisplayMode(m_displayMode);
                m_updateGraphs = true;
                UpdateDataGrids();
                UpdateDataTitles();

                string fileName = Utils.ExtractFileName(path);
                this.lblSingleLogFile.Text = fileName;
                this.lblSingleLogFileTitle.Text = String.Format(CCaptions.GetCaption(5384), fileName);

                this.lblSingleLogFileTitle.Visible = true;
                this.panSingleLogFile.Visible = true;
                this.gboxLogData.Enabled = true;

                tmpFMData = false;
                this.lblLogRobot.Text = String.Format(CCaptions.GetCaption(5385), graphData.RobotNumber, graphData.RobotName);
                // Caption 5386 is used when a sensor name exists, and caption 5387 (number only)
                // when it does not.
                if (!String.IsNullOrEmpty(graphData.SensorName))
                {
                    this.lblLogSensor.Text = String.Format(CCaptions.GetCaption(5386), graphData.SensorNumber, graphData.SensorName);
                }
                else
                {
                    this.lblLogSensor.Text = String.Format(CCaptions.GetCaption(5387), graphData.SensorNumber);
                }
                // Label choice runs in this order: sequence name, then sequence number above 0,
                // then FM label and number, then FM number alone. Sequence information wins, and
                // in that case the FCS label stays hidden.
                if (!String.IsNullOrEmpty(graphData.SeqName))
                {
                    this.lblLogSeqOrFMObj.Text = String.Format(CCaptions.GetCaption(5388), graphData.SeqNumber, graphData.SeqName);
                }
                else
                {
                    i = (graphData.SeqNumber);
                    if (i > 0)
                    {
                        this.lblLogSeqOrFMObj.Text = String.Format(CCaptions.GetCaption(5389), i);
                    }
                    else
                    {
                        if ((!String.IsNullOrEmpty(graphData.FMLabel)) && ((graphData.FMNumber) >= 0))
                        {
                            this.lblLogSeqOrFMObj.Text = String.Format(CCaptions.GetCaption(5390), graphData.FMNumber, graphData.FMLabel);
                            tmpFMData = true;
                        }
                        else if (m_graphDataSingleFile.FMNumber >= 0)
                        {
                            this.lblLogSeqOrFMObj.Text = String.Format(CCaptions.GetCaption(5391), graphData.FMNumber);
                            tmpFMData = true;
                        }
                        else
                        {
                            this.lblLogSeqOrFMObj.Text = "";
                        }

                        // FCS details are only shown alongside FM details. A negative FCS number
                        // clears tmpFMData, which hides the FCS label.
                        if (tmpFMData)
                        {
                            if (!String.IsNullOrEmpty(graphData.FCSLabel) && ((graphData.FCSNumber) >= 0))
                            {
                                this.lblLogFCSObj.Text = String.Format(CCaptions.GetCaption(5392), graphData.FCSNumber, graphData.FCSLabel);
                            }
                            else if ((graphData.FCSNumber) >= 0)
                            {
                                this.lblLogFCSObj.Text = String.Format(CCaptions.GetCaption(5393), graphData.FCSNumber);
                            }
                            else
                            {
                                tmpFMData = false;
                            }
                        }
                    }
                }

                this.lblLogFCSObj.Visible = tmpFMData;

                float startTime = graphData.StartTime;
                // After a successful load both times have been filled by LoadLogFile when they
                // were unset, so this branch shows the active window.
                if ((startTime != INVALID_STARTENDTIME) && (graphData.EndTime != INVALID_STARTENDTIME))
                {
                    startTime = graphData.StartTime;
                    this.lblLogTime.Text = String.Format(CCaptions.GetCaption(5394), startTime.ToString("0.0"), graphData.EndTime.ToString("0.0"));
                }
                else
                {
                    this.lblLogTime.Text = String.Format(CCaptions.GetCaption(5394), graphData.FirstTime.ToString("0.0"), graphData.LastTime.ToString("0.0"));
                }

                // A single step shows one ID, for example "7". First 2 and last 7 show the range
                // 2–7. No rows (LastStepID -1) shows caption 1098.
                if ((graphData.LastStepID >= 0) && (graphData.LastStepID == graphData.FirstStepID))
                {
                    this.lblLogStepIDs.Text = String.Format(CCaptions.GetCaption(5396), graphData.LastStepID);
                }
                else if (graphData.LastStepID > 0)
                {
                    this.lblLogStepIDs.Text = String.Format(CCaptions.GetCaption(5395), graphData.FirstStepID, graphData.LastStepID);
                }
                else
                {
                    this.lblLogStepIDs.Text = String.Format(CCaptions.GetCaption(5396), CCaptions.GetCaption(1098));
                }
                this.lblLogStepIDs.Visible = true;
                // Step-ID selection is switched back to time selection. The text box is only
                // written when time mode was already active.
                if (this.optStartStepIDLog.Checked)
                {
                    this.optStartTimeLog.Checked = true;
                }
                else
                {
                    float progP = graphData.StartTime;
                    this.txtStartLog.Text = progP.ToString("0.0");
                }
                if (this.optEndStepIDLog.Checked)
                {
                    this.optEndTimeLog.Checked = true;
                }
                else
                {
                    this.txtEndLog.Text = graphData.EndTime.ToString("0.0");
                }

                // A reset overwrites the start and end boxes with the file's full time span.
                if (resetStartEndTimes)
                {
                    this.txtStartLog.Text = graphData.FirstTime.ToString("0.0");
                    this.txtEndLog.Text = graphData.LastTime.ToString("0.0");
                }

                retn = true;
            }
            Utils.SetCursor(Cursors.Default);
            return retn;
        }

        /// <summary>
        /// Turns the live start/end text, as times or step IDs, into DataStartIndex and
        /// DataEndIndex on the live buffer, then refreshes the graphs, grids and titles. It returns
        /// without changes while m_loading is set, or when either text does not parse.
        /// </summary>
        private void RefreshLiveData()
        {
            SGraphData graphData;

            int stepID;
            int startIndex;
            int endIndex;
            float startTime;
            float endTime;
            int i;
            int j;

            graphData = m_graphDataLive;

            if (m_loading)
            {
                return;
            }

            // In step mode the start is the position of the first mark whose ID is at least the
            // entered ID. With marks S2 at 0.0, S5 at 1.4 and S7 at 3.0, entering 4 gives 1.4, and
            // entering 9 falls back to FirstTime.
            if (this.optStartStepID.Checked)
            {
                if (!int.TryParse(this.txtStart.Text, out stepID))
                {
                    return;
                }
                startTime = graphData.FirstTime;
                for (i = 0; i < graphData.Marks.Count; i += 1)
                {
                    if (graphData.Marks[i].ID >= stepID)
                    {
                        startTime = graphData.Marks[i].Position;
                        break;
                    }
                }
            }
            else
            {
                // float.TryParse uses the current culture, so the decimal separator must match it.
                // Text that does not parse leaves the indices unchanged.
                if (!float.TryParse(this.txtStart.Text, out startTime))
                {
                    return;
                }
            }

            // In step mode the end is where the entered step begins, so entering 5 with the marks
            // above ends at 1.4.
            if (this.optEndStepID.Checked)
            {
                if (!int.TryParse(this.txtEnd.Text, out stepID))
                {
                    return;
                }
                endTime = graphData.LastTime;
                for (j = 0; j < graphData.Marks.Count; j += 1)
                {
                    if (graphData.Marks[j].ID >= stepID)
                    {
                        endTime = graphData.Marks[j].Position;
                        break;
                    }
                }
            }
            else
            {
                if (!float.TryParse(this.txtEnd.Text, out endTime))
                {
                    return;
                }
                // A typed end beyond the data is clamped to LastTime and written back to the box.
                if (endTime > graphData.LastTime)
                {
                    endTime = graphData.LastTime;
                    this.txtEnd.Text = endTime.ToString("0.0");
                }
            }

            // The start index is the first point at or after startTime, and the end index is the
            // first point at or after endTime. If endTime is below startTime, the scan stops
            // before any start is found, so the start becomes index 0.
            endIndex = -1;
            startIndex = -1;
            for (i = 0; i < graphData.FxPoints.Length; i += 1)
            {
                if ((startIndex == -1) && (graphData.FxPoints[i].X >= startTime))
                {
                    startIndex = i;
                }
                if (graphData.FxPoints[i].X >= endTime)
                {
                    endIndex = i;
                    break;
                }
            }

            // No match gives index 0 for the start and the last array index for the end.
            if (startIndex < 0)
            {
                startIndex = 0;
            }
            if (endIndex < 0)
            {
                endIndex = (graphData.FxPoints.Length - 1);
            }
            // UpdateGraphDataIndices runs after both indices are stored, so it sees the new range.
            graphData.DataStartIndex = startIndex;
            graphData.DataEndIndex = endIndex;
            this.UpdateGraphDataIndices();

            m_updateGraphs = true;
            this.UpdateDataGrids();
            this.UpdateDataTitles();
            // Clears the pending-change flag for the live start/end fields.
            m_liveStartEndChanged = false;
        }

        /// <summary>
        /// Does the same as RefreshLiveData, but for the single-log buffer and the log start/end
        /// controls. It also rewrites the time label from the requested times.
        /// </summary>
        private void RefreshSingleLogData()
        {
            SGraphData graphData;
            int stepID;
            int startIndex;
            int endIndex;
            float startTime;
            float endTime;
            int i;
            int j;

            graphData = m_graphDataSingleFile;

            if (m_loading)
            {
                return;
            }

            if (this.optStartStepIDLog.Checked)
            {
                if (!int.TryParse(this.txtStartLog.Text, out stepID))
                {
                    return;
                }
                startTime = graphData.FirstTime;
                for (j = 0; j < graphData.Marks.Count; j += 1)
                {
                    if (graphData.Marks[j].ID >= stepID)
                    {
                        startTime = graphData.Marks[j].Position;
                        break;
                    }
                }
            }
            else
            {
                if (!float.TryParse(this.txtStartLog.Text, out startTime))
                {
                    return;
                }
            }

            if (this.optEndStepIDLog.Checked)
            {
                if (!int.TryParse(this.txtEndLog.Text, out stepID))
                {
                    return;
                }
                endTime = graphData.LastTime;
                for (i = 0; i < graphData.Marks.Count; i += 1)
                {
                    if (graphData.Marks[i].ID >= stepID)
                    {
                        endTime = graphData.Marks[i].Position;
                        break;
                    }
                }
            }
            else
            {
                if (!float.TryParse(this.txtEndLog.Text, out endTime))
                {
                    return;
                }
                // A typed end beyond the log is clamped to LastTime and written back to the box.
                if (endTime > graphData.LastTime)
                {
                    endTime = graphData.LastTime;
                    this.txtEndLog.Text = endTime.ToString("0.0");
                }
            }

            endIndex = -1;
            startIndex = -1;
            // This is the same index scan as in RefreshLiveData, with the same defaults and the
            // same result for a reversed range.
            for (j = 0; j < graphData.FxPoints.Length; j += 1)
            {
                if ((startIndex == -1) && (graphData.FxPoints[j].X >= startTime))
                {
                    startIndex = j;
                }
                if (graphData.FxPoints[j].X >= endTime)
                {
                    endIndex = j;
                    break;
                }
            }

            if (startIndex < 0)
            {
                startIndex = 0;
            }
            if (endIndex < 0)
            {
                endIndex = (graphData.FxPoints.Length - 1);
            }
            graphData.DataStartIndex = startIndex;
            graphData.DataEndIndex = endIndex;
            this.UpdateGraphDataIndices();

            this.UpdateDataGrids();
            this.UpdateDataTitles();
            // The label shows the requested start and end times, not the times of the points at
            // the chosen indices.
            this.lblLogTime.Text = "Time: " + startTime.ToString("0.0") + " - " + endTime.ToString("0.0") + " secs";
            m_updateGraphs = true;
            m_logStartEndChanged = false;
        }

        /// <summary>
        /// Resets pan, zoom and auto-range on the eleven single-file and live graphs. The
        /// multi-file graphs are not included.
        /// </summary>
        private void ResetGraphDisplays()
        {
            ResetGraphDisplay(this.graphForce);
            ResetGraphDisplay(this.graphTorque);
            ResetGraphDisplay(this.graphPos1DX);
            ResetGraphDisplay(this.graphPos1DY);
            ResetGraphDisplay(this.graphPos1DZ);
            ResetGraphDisplay(this.graphPosDiffX);
            ResetGraphDisplay(this.graphPosDiffY);
            ResetGraphDisplay(this.graphPosDiffZ);
            ResetGraphDisplay(this.graphPos2DXY);
            ResetGraphDisplay(this.graphPos2DYZ);
            ResetGraphDisplay(this.graphPos2DXZ);
        }

        /// <summary>
        /// Cancels any pan or zoom and turns auto-ranging back on for both axes, so the graph
        /// refits to its data.
        /// </summary>
        private void ResetGraphDisplay(ecGraph graph)
        {
            graph.CancelPanZoom();
            graph.XAxis.AutoRange = true;
            graph.YAxis.AutoRange = true;
        }
    }
}

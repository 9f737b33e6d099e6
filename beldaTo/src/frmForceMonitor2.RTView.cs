/*
 * Drives the real-time view and log-file controls of the force monitor form, writing each
 * selection into form fields such as m_runtimeSensorNumber, m_fmNumberToMonitor and
 * m_seqNumberToMonitor. Choosing a robot refills the force-file and sequence lists, and picking a
 * force file loads it into m_ctlForceEditorRT and lists its monitors for the current sensor. The
 * log start and end boxes take either a time or a step ID depending on the option buttons, and
 * their edits set m_logStartEndChanged so that leaving a box refreshes the log data. Nested
 * classes carry list items, running force statistics and per-graph point arrays.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using beldaNor;
using ecForce;

namespace beldaTo
{
    internal partial class frmForceMonitor2 : System.Windows.Forms.Form
    {
        private void lstLogFiles_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // The remove button needs the data-files option and at least one selected row, so
            // switching to folder mode leaves it disabled even with a selection.
            bool bEnabled = optLogDataFiles.Checked && lstLogFiles.SelectedItems.Count > 0;
            btnRemoveFile.Enabled = bEnabled;
        }

        private void lstLogFiles_ItemCheck(System.Object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            // Skipped while m_loading is set, so filling the list does not renumber files or
            // reload data for every row.
            if (m_loading)
                return;
            // ItemCheck fires before the check state changes, so CheckedItems.Count still holds
            // the old count; checking a 51st item is refused here.
            if (lstLogFiles.CheckedItems.Count >= 50 && e.NewValue == CheckState.Checked)
            {
                Utils.MsgBox(string.Format(CCaptions.GetCaption(5382), 50), MessageBoxIcon.Asterisk);
                // Putting the current value back into NewValue cancels the change, so the row
                // stays unchecked.
                e.NewValue = e.CurrentValue;
                return;
            }
            // In folder mode the list is rebuilt below from every row, checked or not, in list
            // order.
            if (optLogDataFolder.Checked)
                m_multiFolderLogFiles.Clear();

            if (lstLogFiles.Items.Count == 0)
                return;

            ListViewItem item = lstLogFiles.Items[e.Index];
            if (item == null)
                return;

            SLogFileItem logItem = (SLogFileItem)item.Tag;

            // The tag is updated from NewValue, not from the row's check state, which still holds
            // the old value at this point.
            if (e.NewValue == CheckState.Checked)
                logItem.Checked = true;
            else
                logItem.Checked = false;

            // Renumbers the checked files 1, 2, 3… in list order and gives unchecked files 0; for
            // example, checked rows at positions 0, 2 and 3 get numbers 1, 2 and 3.
            int iIndex = 0;
            int fileNumber = 1;
            while (iIndex < lstLogFiles.Items.Count)
            {
                item = lstLogFiles.Items[iIndex];
                logItem = (SLogFileItem)item.Tag;

                if (logItem.Checked)
                {
                    logItem.FileNumber = fileNumber;
                    ++fileNumber;
                }
                else
                    logItem.FileNumber = 0;

                if (optLogDataFolder.Checked)
                    m_multiFolderLogFiles.Add(logItem);

                ++iIndex;
            }

            // Redraws the list so the new file numbers are shown before the data is reloaded.
            lstLogFiles.Invalidate();

            LoadMultiLogFiles();
        }

        private void chkFGSeqEnabled_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            bool bEnable = chkFGSeqEnabled.Checked;
            // The flag is kept apart from the checkbox so the robot handler can restore the user's
            // choice after it forces the box off.
            m_runtimeSeqViewEnabled = bEnable;
            lblFGSequence.Enabled = bEnable;
            cmbFGSequence.Enabled = bEnable;
        }

        private void chkFMRecordEnabled_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            bool bEnable = chkFMRecordEnabled.Checked;

            // Only enables or disables the force file and monitor pickers; the monitor number
            // already chosen is left as it is.
            lblRTViewForceFile.Enabled = bEnable;
            cmbRTViewForceFile.Enabled = bEnable;

            lblRTViewForceMonObj.Enabled = bEnable;
            cmbRTViewForceMonObj.Enabled = bEnable;
        }

        private void cmbFGSequence_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // With nothing selected the sequence number becomes -1 and the graph is kept; a real
            // selection resets m_seqNumberMonitored and clears the graph.
            if (cmbFGSequence.SelectedIndex == -1)
                m_seqNumberToMonitor = -1;
            else
            {
                // Item Value is the 1-based sequence index, and the header item at index 0 carries
                // 0, which no sequence uses.
                SListItem item = (SListItem)cmbFGSequence.SelectedItem;
                m_seqNumberToMonitor = item.Value;
                m_seqNumberMonitored = 0;
                ClearGraphData();
            }
        }

        private void cmbRTViewForceFile_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // Clearing the monitor list drops its selection to -1, so setting SelectedIndex to 0
            // below counts as a change and raises that combo's own handler.
            cmbRTViewForceMonObj.Items.Clear();
            // Index 0 is the caption entry that cmbRTViewRobot_SelectedIndexChanged inserts, so
            // only real files are looked up.
            if (cmbRTViewForceFile.SelectedIndex > 0)
            {
                string text = cmbRTViewForceFile.Text;
                foreach (var forceFile in AppMain.Project.ForceFiles)
                {
                    // File names are matched without regard to case against the project's force
                    // files, and the loop stops at the first match.
                    if (string.Compare(forceFile.FileName, text, true) == 0)
                    {
                        m_ctlForceEditorRT.LoadFile(AppMain.Project.ProjectDir + forceFile.FileName);
                        CFCMonitor[] fmArray = m_ctlForceEditorRT.ForceMonitors;
                        int iIndex = 0;
                        while (iIndex < fmArray.Length)
                        {
                            CFCMonitor fm = fmArray[iIndex];
                            // Only monitors that are defined and bound to the sensor now in view
                            // are offered.
                            if (fm.Defined && fm.ForceSensor == m_runtimeSensorNumber)
                                cmbRTViewForceMonObj.Items.Add(new SForceMonObjItem(fm.Number, fm.Label));
                            iIndex += 1;
                        }

                        if (cmbRTViewForceMonObj.Items.Count > 0)
                        {
                            cmbRTViewForceMonObj.SelectedIndex = 0;
                            cmbRTViewForceMonObj.Enabled = true;
                        }
                        break;
                    }
                }
            }

            // Three outcomes: the caption entry gives a placeholder item and monitor number 0; a
            // file with no matching monitors, or no selection, gives -1 and a disabled combo.
            if (cmbRTViewForceFile.SelectedIndex == 0 || cmbRTViewForceMonObj.Items.Count == 0)
            {
                cmbRTViewForceMonObj.Enabled = false;
                if (cmbRTViewForceFile.SelectedIndex == 0)
                {
                    cmbRTViewForceMonObj.Items.Add(new SForceMonObjItem(-1, ""));
                    cmbRTViewForceMonObj.SelectedIndex = 0;
                    m_fmNumberToMonitor = 0;
                }
                else
                    m_fmNumberToMonitor = -1;
            }
        }

        private void cmbRTViewForceMonObj_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            if (cmbRTViewForceMonObj.SelectedIndex >= 0)
            {
                // The placeholder item carries -1, which is stored as monitor 0, matching what the
                // force-file handler sets for the caption entry.
                int fmNumber = ((SForceMonObjItem)cmbRTViewForceMonObj.SelectedItem).Number;
                if (fmNumber == -1)
                    fmNumber = 0;

                m_fmNumberToMonitor = fmNumber;
                // Every new choice resets m_fmNumberMonitored to -1.
                m_fmNumberMonitored = -1;
            }
        }

        private void optStartTimeLog_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (optStartTimeLog.Checked)
            {
                // An unset start time falls back to the first time in the data, and that value is
                // written back into the graph data.
                if ((m_graphDataSingleFile.StartTime == INVALID_STARTENDTIME))
                    m_graphDataSingleFile.StartTime = m_graphDataSingleFile.FirstTime;
                var currentTime = m_graphDataSingleFile.StartTime;
                // Shown with one decimal, so 12.34 appears as "12.3"; setting Text also raises
                // TextChanged and sets m_logStartEndChanged.
                txtStartLog.Text = currentTime.ToString("0.0");
                RefreshSingleLogData();
            }
        }

        private void optStartStepIDLog_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (optStartStepIDLog.Checked)
            {
                int currentTime = m_graphDataSingleFile.StartStepID;
                txtStartLog.Text = currentTime.ToString();
                RefreshSingleLogData();
            }
        }

        private void txtStartLog_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Editing keys pass unfiltered, and Enter refreshes the log data at once instead of
            // waiting for the box to lose focus.
            switch (e.KeyChar)
            {
                case (char)3:   // Ctrl+C
                case (char)(Keys.Back):
                // Pasted text is not checked key by key; txtStartLog_TextChanged only clamps
                // values that parse as an integer.
                case (char)22:  // Ctrl+V
                case (char)24:  // Ctrl+X
                    return;
                case (char)(Keys.Enter):
                    RefreshSingleLogData();
                    return;
            }

            // Time mode accepts digits and a decimal point, step ID mode digits only; setting
            // KeyChar to '\0' drops the key.
            if (optStartTimeLog.Checked)
            {
                if (!(Char.IsDigit(e.KeyChar) || e.KeyChar.ToString() == "."))
                    e.KeyChar = '\0';
            }
            else if (!Char.IsDigit(e.KeyChar))
                e.KeyChar = '\0';
        }

        private void optEndTimeLog_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (optEndTimeLog.Checked)
            {
                var time = m_graphDataSingleFile.EndTime;
                // Unlike the start time, an unset end time is shown as 0.0 but is not written back
                // into the graph data.
                if (time == INVALID_STARTENDTIME)
                    time = 0f;
                var currentTime = (float)time;
                txtEndLog.Text = currentTime.ToString("0.0");
                RefreshSingleLogData();
            }
        }

        private void optEndStepIDLog_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (optEndStepIDLog.Checked)
            {
                int currentTime = m_graphDataSingleFile.EndStepID;
                txtEndLog.Text = currentTime.ToString();
                RefreshSingleLogData();
            }
        }

        private void txtEndLog_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case (char)3:   // Ctrl+C
                case (char)(Keys.Back):
                case (char)22:  // Ctrl+V
                case (char)24:  // Ctrl+X
                    return;
                case (char)(Keys.Enter):
                    RefreshSingleLogData();
                    return;
            }

            // Same filter as the start box: digits and '.' for time, digits only for a step ID.
            if (optEndTimeLog.Checked)
            {
                if (!(Char.IsDigit(e.KeyChar) || e.KeyChar.ToString() == "."))
                    e.KeyChar = '\0';
            }
            else if (!Char.IsDigit(e.KeyChar))
                e.KeyChar = '\0';
        }

        private void txtStartLog_TextChanged(System.Object sender, System.EventArgs e)
        {
            // Step IDs above 32767 are clamped, so typing 40000 gives 32767; the new Text raises
            // this handler again, which then finds nothing to change.
            if (optStartStepIDLog.Checked)
            {
                int stepID;
                if (int.TryParse(txtStartLog.Text, out stepID))
                {
                    if (stepID > 32767)
                        txtStartLog.Text = 32767 + "";
                }
            }

            // Set on every change, including text written by the option handlers, so the next
            // Leave always refreshes.
            m_logStartEndChanged = true;
        }

        private void txtEndLog_TextChanged(System.Object sender, System.EventArgs e)
        {
            // Same clamp as the start box; text that does not parse, such as an empty box, is left
            // as it is.
            if (optEndStepIDLog.Checked)
            {
                int stepID;
                if (int.TryParse(txtEndLog.Text, out stepID))
                {
                    if (stepID > 32767)
                        txtEndLog.Text = 32767 + "";
                }
            }

            m_logStartEndChanged = true;
        }

        private void graph_MouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        private void cmbRTViewRobot_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            int iIndex;
            int iComboIndex = -1;

            // Both lists are filled sorted, then set back to unsorted before their caption entries
            // are inserted at 0, so the captions stay first.
            cmbRTViewForceFile.Items.Clear();
            cmbRTViewForceFile.Sorted = true;

            cmbFGSequence.Items.Clear();
            cmbFGSequence.Sorted = true;

            // Index 0 means no robot: the sensor is picked by hand and only force files with robot
            // number 0 are offered.
            if (cmbRTViewRobot.SelectedIndex == 0)
            {
                cmbRTViewSensor.Enabled = true;
                if (cmbRTViewSensor.SelectedIndex < 0)
                    cmbRTViewSensor.SelectedIndex = 0;

                // The sensor combo's text must parse as an integer, or this call throws.
                m_runtimeSensorNumber = int.Parse(cmbRTViewSensor.Text);

                var Project = AppMain.Project;
                if (Project.IsOpen)
                {
                    for (iIndex = 0; iIndex < Project.ForceFiles.Count; iIndex++)
                    {
                        var aFile = AppMain.Project.ForceFiles[iIndex];
                        if (aFile.RobotNumber == 0)
                            cmbRTViewForceFile.Items.Add(new SListItem(aFile.FileName, iIndex));
                    }
                }

                // Unchecking raises chkFGSeqEnabled_CheckedChanged, which clears
                // m_runtimeSeqViewEnabled; saving and restoring it keeps the user's choice for
                // when a robot is picked again.
                gboxFGSequence.Enabled = false;
                bool bEnable = m_runtimeSeqViewEnabled;
                chkFGSeqEnabled.Checked = false;
                m_runtimeSeqViewEnabled = bEnable;
            }
            else
            {
                // The robot number is parsed from the combo text and used to index AppMain.Robots.
                int iRobotNumber = int.Parse(cmbRTViewRobot.Text);
                cmbRTViewSensor.Enabled = false;
                // With a robot chosen, the sensor comes from that robot and the sensor combo only
                // mirrors it; its handler ignores the change because the robot index is not 0.
                m_runtimeSensorNumber = AppMain.Robots[iRobotNumber].ForceSensor.Number;
                for (iIndex = 0; iIndex < cmbRTViewSensor.Items.Count; iIndex++)
                {
                    // Sensor combo items are boxed ints, so the cast must match how that list was
                    // filled.
                    if ((int)cmbRTViewSensor.Items[iIndex] == m_runtimeSensorNumber)
                    {
                        cmbRTViewSensor.SelectedIndex = iIndex;
                        break;
                    }
                }

                var FGuide = AppMain.ForceGuide;
                var Project = AppMain.Project;

                if (Project.IsOpen)
                {
                    // Sequences are read 1-based through get_Sequences, and only those of this
                    // robot are listed, with their index as the item value.
                    for (iIndex = 1; iIndex <= FGuide.Force.Sequences.Count; iIndex++)
                    {
                        var aFGSeq = AppMain.ForceGuide.Force.get_Sequences((iIndex));
                        if (aFGSeq.RobotNumber == iRobotNumber)
                            cmbFGSequence.Items.Add(new SListItem(aFGSeq.Name, iIndex));
                    }

                    for (iIndex = 0; iIndex < AppMain.Project.ForceFiles.Count; iIndex++)
                    {
                        var aFile = AppMain.Project.ForceFiles[iIndex];
                        int iFileRobot = aFile.RobotNumber;
                        // Shared files (robot 0) and files of this robot are both offered.
                        if (iFileRobot == 0 || iFileRobot == iRobotNumber)
                        {
                            cmbRTViewForceFile.Items.Add(new SListItem(aFile.FileName, iIndex));
                            // iComboIndex keeps the ForceFiles index of a default file; if several
                            // are default, the last one wins.
                            if (aFile.IsDefault)
                                iComboIndex = iIndex;
                        }
                    }

                    gboxFGSequence.Enabled = true;
                    chkFGSeqEnabled.Checked = m_runtimeSeqViewEnabled;
                }
            }

            cmbRTViewForceFile.Sorted = false;
            cmbRTViewForceFile.Items.Insert(0, new SListItem(CCaptions.GetCaption(1501), 0));
            cmbFGSequence.Sorted = false;
            cmbFGSequence.Items.Insert(0, new SListItem(CCaptions.GetCaption(2695), 0));
            // Selecting the caption entry raises cmbFGSequence_SelectedIndexChanged, which sets
            // sequence 0 and clears the graph data.
            cmbFGSequence.SelectedIndex = 0;

            if (iComboIndex == -1)
                cmbRTViewForceFile.SelectedIndex = 0;
            else
            {
                // The list was sorted, so the default file is found by its stored ForceFiles
                // index, not by position; the search starts at 1 because the caption entry's value
                // 0 could match ForceFiles index 0.
                for (iIndex = 1; iIndex < cmbRTViewForceFile.Items.Count; iIndex++)
                {
                    if (((SListItem)cmbRTViewForceFile.Items[iIndex]).Value == iComboIndex)
                    {
                        // Setting the index raises the force-file handler, which loads the file
                        // and fills the monitor list.
                        cmbRTViewForceFile.SelectedIndex = iIndex;
                        break;
                    }
                }
            }
        }

        private void cmbRTViewSensor_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // Only in no-robot mode does the sensor choice matter; it refilters the current file's
            // monitors by calling the force-file handler directly, which does not use its
            // arguments.
            if (cmbRTViewRobot.SelectedIndex == 0)
            {
                m_runtimeSensorNumber = int.Parse(cmbRTViewSensor.Text);
                cmbRTViewForceFile_SelectedIndexChanged(this, null);
            }
        }

        private void txtStartLog_Leave(System.Object sender, System.EventArgs e)
        {
            // Refreshes only when the text changed since the flag was last set, so tabbing through
            // an untouched box reloads nothing.
            if (m_logStartEndChanged)
                RefreshSingleLogData();
        }

        private void txtEndLog_Leave(System.Object sender, System.EventArgs e)
        {
            if (m_logStartEndChanged)
                RefreshSingleLogData();
        }

        private void txtStart_Leave(System.Object sender, System.EventArgs e)
        {
            // Same pattern for the live-data boxes, guarded by m_liveStartEndChanged.
            if (m_liveStartEndChanged)
                RefreshLiveData();
        }

        private void txtEnd_Leave(System.Object sender, System.EventArgs e)
        {
            if (m_liveStartEndChanged)
                RefreshLiveData();
        }

        private void chk2DCurPos_CheckedChanged(object sender, EventArgs e)
        {
            // Series 0 of each plane graph is the current position; the graphs are redrawn later
            // through m_updateGraphs, not here.
            var visible = chk2DCurPos.Checked;

            graphPos2DXY.Series[0].Visible = visible;
            graphPos2DYZ.Series[0].Visible = visible;
            graphPos2DXZ.Series[0].Visible = visible;

            m_updateGraphs = true;
        }

        private void chk2DRefPos_CheckedChanged(object sender, EventArgs e)
        {
            // Series 1 of each plane graph is the reference position.
            var visible = chk2DRefPos.Checked;

            graphPos2DXY.Series[1].Visible = visible;
            graphPos2DYZ.Series[1].Visible = visible;
            graphPos2DXZ.Series[1].Visible = visible;

            m_updateGraphs = true;
        }

        private void txtStepID_TextChanged(object sender, EventArgs e)
        {
            int stepID;
            if (int.TryParse(txtStepID.Text, out stepID))
            {
                // Same 32767 clamp as the log boxes, but no changed flag is set.
                if (stepID > 32767)
                    txtStepID.Text = "32767";
            }
        }

    #region " Private Class"

        /// <summary>
        /// Combo item for a scale choice; ToString supplies the display text.
        /// </summary>
        private class SScaleListItem
        {
            public string Text;
            public double GridInterval;
            public double MinMaxRange;
            public double TickInterval;

            /// <summary>
            /// Arguments are range, grid, then tick, which is not the order of the fields, so check
            /// the order at call sites.
            /// </summary>
            public SScaleListItem(string text, double minMaxRange, double gridInterval, double tickInterval)
            {
                Text = text;
                GridInterval = gridInterval;
                MinMaxRange = minMaxRange;
                TickInterval = tickInterval;
            }
            public override string ToString()
            {
                return Text;
            }
        }

        /// <summary>
        /// Running statistics over the values assigned to Value; the minimum and maximum start at
        /// out-of-range values so the first sample replaces both.
        /// </summary>
        private class SForceData
        {
            private float m_minimum;
            private float m_maximum;
            public int Count;
            public float Average;
            public float Total;
            private float m_value;

            public SForceData()
            {
                Count = 0;
                m_minimum = 99999;
                m_maximum = -99999;
                Average = 0;
                Total = 0;
                m_value = 0;
            }

            /// <summary>
            /// Returns the object to the same state the constructor sets.
            /// </summary>
            public void Reset()
            {
                Count = 0;
                m_minimum = 99999;
                m_maximum = -99999;
                Average = 0;
                Total = 0;
                m_value = 0;
            }

            public float Value
            {
                get { return m_value; }
                set
                {
                    float fAverage;

                    m_value = value;
                    // Each assignment counts as one sample; for the values 2 and 4, Total is 6,
                    // Count 2 and Average 3.
                    ++Count;

                    if (value < m_minimum)
                        m_minimum = value;

                    if (value > m_maximum)
                        m_maximum = value;

                    Total += value;     // keep track of total

                    fAverage = (float)(Total / Count);
                    Average = fAverage; // store average
                }
            }

            public float Minimum
            {
                get
                {
                    float fMinimum;

                    // Before any sample the sentinels would leak out as 99999 and -99999, so 0 is
                    // returned instead.
                    if (Count == 0)
                        fMinimum = 0;
                    else
                        fMinimum = m_minimum;

                    return fMinimum;
                }
            }

            public float Maximum
            {
                get
                {
                    float fMaximum;

                    if (Count == 0)
                        fMaximum = 0;
                    else
                        fMaximum = m_maximum;

                    return fMaximum;
                }
            }
        }

        /// <summary>
        /// Monitor entry for cmbRTViewForceMonObj; Number -1 marks the placeholder shown when no
        /// force file is chosen.
        /// </summary>
        private class SForceMonObjItem
        {
            public int Number;
            public string Label;

            public SForceMonObjItem(int number, string label)
            {
                Number = number;
                Label = label;
            }
            public override string ToString()
            {
                // Shows caption 2695 for the placeholder, "3: Name" when a label exists, and just
                // "3" otherwise.
                if (Number == -1)
                    return CCaptions.GetCaption(2695);
                else if (!string.IsNullOrEmpty(Label))
                    return string.Format("{0}: {1}", Number, Label);
                else
                    return Number.ToString();
            }
        }

        /// <summary>
        /// Tag of each log list row; FileNumber is 0 when unchecked, otherwise the row's 1-based
        /// rank among the checked rows.
        /// </summary>
        private class SLogFileItem
        {
            public bool Checked;
            public int FileNumber;
            public string Path;
            public string DisplayName;
            public SLogFileItem(int fileNumber, string path, string displayName, bool @checked)
            {
                FileNumber = fileNumber;
                Checked = @checked;
                Path = path;
                DisplayName = displayName;
            }

            public override string ToString()
            {
                return DisplayName;
            }
        }

        private partial class SGraphData
        {
            /// <summary>
            /// Holds one graph's range, labels and per-channel point arrays; each Use… flag selects
            /// which arrays InitGraphPoints allocates.
            /// </summary>
            public int CurrStepID;
            public int DataIndex;
            public int DataStartIndex;
            public int DataEndIndex;
            public int EndStepID;
            public float EndTime;
            public int FCSNumber;
            public string FCSLabel;
            public int FirstStepID;
            public float FirstTime;
            public string FMLabel;
            public int FMNumber;
            public int LastStepID;
            public float LastTime;
            public int NumOfPoints;
            public int DataCount;
            public float Duration;
            public float Interval;
            public bool PointInitialized;
            public int RobotNumber;
            public string RobotName;
            public int SensorNumber;
            public string SensorName;
            public string SeqName;
            public int SeqNumber;
            public int StartStepID;
            public float StartTime;
            public double TotalTime;
            public bool UseForceData;
            public bool UseTorqueData;
            public bool UseCurPosData;
            public bool UseRefPosData;
            public bool UseDiffPosData;
            public bool Use2DPosData;
            public List<beldaNor.ecGraph.CMark> Marks;
            public PointF[] FxPoints;
            public PointF[] FyPoints;
            public PointF[] FzPoints;
            public PointF[] TxPoints;
            public PointF[] TyPoints;
            public PointF[] TzPoints;
            public PointF[] CurXPoints;
            public PointF[] CurYPoints;
            public PointF[] CurZPoints;
            public PointF[] RefXPoints;
            public PointF[] RefYPoints;
            public PointF[] RefZPoints;
            public PointF[] DiffXPoints;
            public PointF[] DiffYPoints;
            public PointF[] DiffZPoints;
            public PointF[] CurXYPoints;
            public PointF[] CurYZPoints;
            public PointF[] CurXZPoints;
            public PointF[] RefXYPoints;
            public PointF[] RefYZPoints;
            public PointF[] RefXZPoints;

            public SGraphData()
            {
                CurrStepID = 0;
                // -1 step IDs and INVALID_STARTENDTIME times mean no start or end has been set;
                // the option handlers test for these.
                DataIndex = -1;
                DataStartIndex = 0;
                DataEndIndex = 0;
                EndStepID = -1;
                EndTime = INVALID_STARTENDTIME;
                FirstStepID = 0;
                FMNumber = 0;
                Interval = 0;
                LastStepID = 0;
                NumOfPoints = 0;
                PointInitialized = false;
                SeqName = "";
                SeqNumber = 0;
                StartStepID = -1;
                StartTime = INVALID_STARTENDTIME;
                TotalTime = 0;
                UseForceData = false;
                UseTorqueData = false;
                UseCurPosData = false;
                UseRefPosData = false;
                UseDiffPosData = false;

                Marks = new List<beldaNor.ecGraph.CMark>();

                FxPoints = null;
                FyPoints = null;
                FzPoints = null;
                TxPoints = null;
                TyPoints = null;
                TzPoints = null;
                CurXPoints = null;
                CurYPoints = null;
                CurZPoints = null;
                RefXPoints = null;
                RefYPoints = null;
                RefZPoints = null;
                DiffXPoints = null;
                DiffYPoints = null;
                DiffZPoints = null;
            }

            /// <summary>
            /// Resets DataCount on every call but reallocates only the arrays whose flag is set,
            /// and only when the size differs from NumOfPoints; a second call with the same size
            /// keeps the existing arrays and their contents.
            /// </summary>
            public void InitGraphPoints(int numOfPoints)
            {
                DataCount = 0;

                if (UseForceData && numOfPoints != NumOfPoints)
                {
                    FxPoints = null;
                    FxPoints = new PointF[numOfPoints];
                    FyPoints = null;
                    FyPoints = new PointF[numOfPoints];
                    FzPoints = null;
                    FzPoints = new PointF[numOfPoints];
                }

                if (UseTorqueData && numOfPoints != NumOfPoints)
                {
                    TxPoints = null;
                    TxPoints = new PointF[numOfPoints];
                    TyPoints = null;
                    TyPoints = new PointF[numOfPoints];
                    TzPoints = null;
                    TzPoints = new PointF[numOfPoints];
                }

                if (UseCurPosData && numOfPoints != NumOfPoints)
                {
                    CurXPoints = null;
                    CurXPoints = new PointF[numOfPoints];
                    CurYPoints = null;
                    CurYPoints = new PointF[numOfPoints];
                    CurZPoints = null;
                    CurZPoints = new PointF[numOfPoints];
                }

                if (UseRefPosData && numOfPoints != NumOfPoints)
                {
                    RefXPoints = null;
                    RefXPoints = new PointF[numOfPoints];
                    RefYPoints = null;
                    RefYPoints = new PointF[numOfPoints];
                    RefZPoints = null;
                    RefZPoints = new PointF[numOfPoints];
                }

                // One flag covers all six plane arrays, both current and reference.
                if (Use2DPosData && numOfPoints != NumOfPoints)
                {
                    CurXYPoints = null;
                    CurXYPoints = new PointF[numOfPoints];
                    CurYZPoints = null;
                    CurYZPoints = new PointF[numOfPoints];
                    CurXZPoints = null;
                    CurXZPoints = new PointF[numOfPoints];
                    RefXYPoints = null;
                    RefXYPoints = new PointF[numOfPoints];
                    RefYZPoints = null;
                    RefYZPoints = new PointF[numOfPoints];
                    RefXZPoints = null;
                    RefXZPoints = new PointF[numOfPoints];
                }

                if (UseDiffPosData && numOfPoints != NumOfPoints)
                {
                    DiffXPoints = null;
                    DiffXPoints = new PointF[numOfPoints];
                    DiffYPoints = null;
                    DiffYPoints = new PointF[numOfPoints];
                    DiffZPoints = null;
                    DiffZPoints = new PointF[numOfPoints];
                }

                // The size is recorded even when no flag is set, so flags turned on later with the
                // same size get no new arrays.
                NumOfPoints = numOfPoints;
                PointInitialized = true;
            }
        }
    #endregion

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool e)
        {
            // The finally block makes sure base.Dispose runs even if DisposeComponents throws.
            try
            {
                // Form components are released only on an explicit dispose, not during
                // finalization.
                if (e)
                    DisposeComponents();
            }
            finally
            {
                base.Dispose(e);
            }
        }
    }
}

/*
 * Runs a multi-step calibration wizard for a part feeder, with a live vision display and robot
 * jogging. Loading the form ticks each calibration that is not yet complete and shows stored
 * results for the others. Pressing Next on the selection step rebuilds m_steps from the ticked
 * boxes. Back, Next and Run then walk m_stepIndex through that list, and each step selects its tab
 * and calls InitStepData. The Shown handler pumps messages in a loop until FormClosing sets
 * m_close, and only then writes m_dialogResult to DialogResult. A completed calibration sets
 * m_oneOrMoreCalCompleted, which makes closing ask whether to save; a Yes answer turns the result
 * into OK.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using beldaNor;
using jalmeTix;

namespace beldaTo
{
    internal partial class frmPartFeedingCalib
    {

        #region Fields

        /// <summary>
        /// Identifies the kind of each wizard step. The numeric values act only as identifiers: the
        /// order of steps comes from the order btnNext_Click adds them, and the tab shown comes
        /// from SStepData.TabIndex.
        /// </summary>
        private enum ESteps
        {
            Finish = 10,
            Shift = 8,
            OptNumParts = 5,
            SelectCal = 1,
            Centering = 7,
            Separation = 6,
            PartArea = 4,
            Amplitude = 3,
            Frequency = 2,
            Flip = 9
        }

        /// <summary>
        /// Holds one entry of m_steps, which is the ordered list the wizard walks with m_stepIndex.
        /// </summary>
        private class SStepData
        {

            #region Fields

            /// <summary>
            /// Set to true once the step's calibration has succeeded. After a run, btnNext is
            /// enabled only when this is true.
            /// </summary>
            public bool RunComplete;
            /// <summary>
            /// Index into tabWizard.Tabs of the page shown for this step. It is separate from
            /// StepNumber; for example, PartArea uses tab 9 and Finish uses tab 8.
            /// </summary>
            public int TabIndex;
            public ESteps StepNumber;

            #endregion

            #region Constructors

            public SStepData(ESteps stepNumber, int tabIndex)
            {
                StepNumber = stepNumber;
                RunComplete = false;
                TabIndex = tabIndex;
            }

            #endregion
        }

        #endregion

        #region Methods

        /// <summary>
        /// Moves to the previous entry in m_steps without removing any steps. The list is rebuilt
        /// only when Next is pressed again from the selection step.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // Back is disabled on first step.
            if (m_stepIndex > 0)
            {
                int innerIndex = --m_stepIndex;
                tabWizard.SelectedTab = tabWizard.Tabs[m_steps[innerIndex].TabIndex];
                InitStepData();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            m_dialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Clearing m_oneOrMoreCalCompleted before Close makes FormClosing skip the save question,
        /// so the result stays OK.
        /// </summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            m_oneOrMoreCalCompleted = false;
            m_dialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// At index 0 the guard always passes, even when m_steps holds only SelectCal (Count - 1 ==
        /// 0). At a later index, being on the last entry (the Finish step) returns without moving.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (m_stepIndex != 0 && m_stepIndex >= m_steps.Count - 1)
            {
                // Finish.
                return;
            }
            if (m_steps[m_stepIndex].StepNumber == ESteps.SelectCal)
            {
                // The select calibrations step is the only one where the Next button creates new steps.
                // Clear out the old ones except the first one which is this one.
                int index = m_steps.Count - 1;
                if (index > 0)
                {
                    for (; index > 0; index--) m_steps.RemoveAt(index);
                }
                // Steps are added in a fixed order (Frequency, Amplitude, PartArea, OptNumParts,
                // Shift, Flip, Separation, Centering), whatever order the boxes were ticked in.
                // The Frequency step is added only when default frequencies cannot be read from
                // the part.
                if (!Part.CanReadDefaultFreqs && chkVibFreq.Checked)
                {
                    m_steps.Add(new SStepData(ESteps.Frequency, 1));
                }
                if (chkVibAmp.Checked)
                {
                    m_steps.Add(new SStepData(ESteps.Amplitude, 2));
                }
                if (chkPartArea.Checked)
                {
                    m_steps.Add(new SStepData(ESteps.PartArea, 9));
                }
                if (chkOptPartNum.Checked)
                {
                    m_steps.Add(new SStepData(ESteps.OptNumParts, 3));
                }
                if (chkShift.Checked)
                {
                    m_steps.Add(new SStepData(ESteps.Shift, 4));
                }
                if (chkFlip.Checked)
                {
                    m_steps.Add(new SStepData(ESteps.Flip, 5));
                }
                if (chkSeparation.Checked)
                {
                    m_steps.Add(new SStepData(ESteps.Separation, 6));
                }
                if (chkCentering.Checked)
                {
                    m_steps.Add(new SStepData(ESteps.Centering, 7));
                }
                // The MsgBox needs to be here since it can't be above after the code below increments m_stepIndex.
                if (m_steps.Count == 1)
                {
                    Utils.MsgBox(CCaptions.GetCaption(5676), MessageBoxIcon.Information); // Please select one or more calibrations to run.
                    return;
                }
                // Since this one adds the new steps, create the Finish step and go to the next step.
                m_steps.Add(new SStepData(ESteps.Finish, 8));
            }
            else if (m_steps[m_stepIndex].StepNumber == ESteps.Frequency)
            {
                // Leaving the Frequency step requires the part feeder settings to save
                // successfully; if saving fails, the wizard stays on this step.
                if (!AppMain.PartFeeding.Save())
                {
                    Utils.MsgBox(CCaptions.GetCaption(5677), MessageBoxIcon.Information); // Failed to save part feeder settings. 
                    return;
                }
            }

            // The index is incremented first and then used, so the new step's tab is shown before
            // InitStepData refreshes that step.
            int nextIndex = ++m_stepIndex;
            tabWizard.SelectedTab = tabWizard.Tabs[m_steps[nextIndex].TabIndex];
            InitStepData();
        }

        /// <summary>
        /// Either starts the calibration for the current step or aborts one in progress.
        /// m_runInCycle is true only while the switch below is executing, so the abort branch runs
        /// only if this click is handled again during a calibration.
        /// </summary>
        private void btnRun_Click(object sender, EventArgs e)
        {
            if (m_runInCycle)
            {
                // Click Abort button pressed.
                AppMain.Controller.StopAllTasks(CController.EStopType.StopNormal);
                btnRun.Text = "&Run";
                m_runInCycle = false;
            }
            else if (AskReadyToRun())
            {
                // Click Run button pressed.
                btnRun.Text = "Abort";
                btnCancel.Enabled = false;
                btnBack.Enabled = false;
                btnNext.Enabled = false;
                // The feeder is disconnected before the calibration runs. Selection, Frequency and
                // Finish steps have no case in the switch, so nothing runs for them, but the
                // buttons are still reset afterwards.
                AppMain.PartFeeding.DisconnectFeeder(Part.FeederNumber);
                m_runInCycle = true;
                switch (m_steps[m_stepIndex].StepNumber)
                {
                    case ESteps.Amplitude:
                        CalAmplitude();
                        break;
                    case ESteps.Flip:
                        CalFlip();
                        break;
                    case ESteps.OptNumParts:
                        CalOptParts();
                        break;
                    case ESteps.PartArea:
                        CalPartArea();
                        break;
                    case ESteps.Centering:
                        CalCentering();
                        break;
                    case ESteps.Separation:
                        CalSeparation();
                        break;
                    case ESteps.Shift:
                        CalShift();
                        break;
                }
                // Restores the idle state once the calibration call returns. Next stays disabled
                // unless the step's RunComplete flag was set during the run.
                btnRun.Text = CCaptions.GetCaption(5683); // &Run
                SetPrompt(CCaptions.GetCaption(5682), Color.Black); // Idle
                btnCancel.Enabled = true;
                btnBack.Enabled = true;
                m_runInCycle = false;
                m_vision.ShowLive = true;
                btnNext.Enabled = m_steps[m_stepIndex].RunComplete;
            }
        }

        /// <summary>
        /// Reads the feeder's default vibration frequencies from a chosen .fconf XML file instead
        /// of calibrating them.
        /// </summary>
        private void btnReadFreqParams_Click(object sender, EventArgs e)
        {
            string fileName = null;
            XmlDocument doc = null;
            XmlNode node = null;
            Exception ex = null;
            CController.SPartFeedFreqInfo freqInfo = new CController.SPartFeedFreqInfo();

            CMyOpenFileDialog dlg = new CMyOpenFileDialog();
            string initialDir = ecCore.AppConfigPath;
            // Falls back to an empty initial directory when the configured path does not exist,
            // leaving the choice to the dialog.
            if (!Directory.Exists(initialDir)) initialDir = "";
            dlg.Filter = CCaptions.GetCaption(5678) + " (*.fconf)|*.fconf";// FlexLogix Configuration Files
            dlg.InitialDirectory = initialDir;
            dlg.Title = CCaptions.GetCaption(5679); // Read Part Feeder Frequency Parameters

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    fileName = dlg.FileName;
                    doc = new XmlDocument();
                    // A null XmlResolver stops the loader from fetching external DTDs or entities
                    // that the file refers to.
                    doc.XmlResolver = null;
                    doc.Load(fileName);
                    // Find Centering Long Frequency (using xpath) and set the node pointer to it.
                    node = doc.DocumentElement.SelectSingleNode("/asycube/platform[1]/batch[10]/actuator[1]/parameter[3]/@value");
                    // Each value is found by a positional XPath to an attribute. A missing node
                    // makes node null and node.Value throws; a non-numeric value makes int.Parse
                    // throw. Either error goes to the catch block, and any values assigned before
                    // the failure stay set.
                    Part.DefaultCenterLongFreq = int.Parse(node.Value);

                    // Centering Short 
                    node = doc.DocumentElement.SelectSingleNode("/asycube/platform[1]/batch[11]/actuator[1]/parameter[3]/@value");
                    Part.DefaultCenterShortFreq = int.Parse(node.Value);

                    // Shift Backward 
                    node = doc.DocumentElement.SelectSingleNode("/asycube/platform[1]/batch[6]/actuator[1]/parameter[3]/@value");
                    Part.DefaultShiftBackwardFreq = int.Parse(node.Value);

                    // Shift Forward 
                    node = doc.DocumentElement.SelectSingleNode("/asycube/platform[1]/batch[1]/actuator[3]/parameter[3]/@value");
                    Part.DefaultShiftForwardFreq = int.Parse(node.Value);

                    // Shift Left 
                    node = doc.DocumentElement.SelectSingleNode("/asycube/platform[1]/batch[4]/actuator[1]/parameter[3]/@value");
                    Part.DefaultShiftLeftFreq = int.Parse(node.Value);

                    // Shift Right 
                    node = doc.DocumentElement.SelectSingleNode("/asycube/platform[1]/batch[5]/actuator[2]/parameter[3]/@value");
                    Part.DefaultShiftRightFreq = int.Parse(node.Value);

                    // Flip 
                    node = doc.DocumentElement.SelectSingleNode("/asycube/platform[1]/batch[9]/actuator[1]/parameter[3]/@value");
                    Part.DefaultFlipFreq = int.Parse(node.Value);
                    
                    // Items not stored.
                    Part.CalSeparation.Frequency = Part.DefaultFlipFreq;
                    Part.CalFlip.Frequency = Part.DefaultFlipFreq;
                    Part.CalPreSeparationLong.Frequency = Part.DefaultCenterLongFreq;
                    Part.CalCenteringLong.Frequency = Part.DefaultCenterLongFreq;
                    Part.CalPreSeparationShort.Frequency = Part.DefaultCenterShortFreq;
                    Part.CalCenteringShort.Frequency = Part.DefaultCenterShortFreq;

                    // These updates run only after all seven values have parsed. Marking the step
                    // complete lets Next proceed, and setting m_oneOrMoreCalCompleted makes
                    // closing ask about saving.
                    m_steps[m_stepIndex].RunComplete = true;
                    Part.SetCalComplete(EPartFeedCalType.Frequency, true);
                    m_oneOrMoreCalCompleted = true;
                    Utils.MsgBox(CCaptions.GetCaption(5680), MessageBoxIcon.Information);
                    btnNext.Enabled = m_steps[m_stepIndex].RunComplete;
                }
                catch (Exception err)
                {
                    ex = err;
                    Utils.MsgBox(string.Format(CCaptions.GetCaption(5681), ex.Message), MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Attaches picVision as the primary video display for the calibration sequence, then keeps
        /// the form responsive until it closes.
        /// </summary>
        private void frmPartFeedingCalib_Shown(object sender, EventArgs e)
        {
            m_vision.VideoDisplays.Add(picVision);
            // The current primary display is saved here so RestorePrimary can put it back after
            // the loop ends.
            m_vision.VideoDisplays.SavePrimary();
            m_vision.VideoDisplays.Primary = picVision;
            m_vision.Zoom = -1;
            picVision.VideoEnabled = true;
            picVision.GraphicsEnabled = true;
            picVision.RuntimeGraphicsOnly = true;
            // Looks up the sequence by the part's calibration sequence name; its camera becomes
            // the current camera.
            var seq = m_vision[Part.VisCalSeqName];

            m_vision.CurrentCamera = seq.Camera;
            m_vision.CurrentSequence = seq;
            // Since we are using the vision features outside of an acive cycle, we have to force
            // recalc of the camera and live videos. In a cycle this is not necesary.
            m_vision.UpdateImageSizeDisplay = true;
            picVision.ShowLive = true;

            // We do this so that the form's messages are pumped such that it
            // repaints when it is moved, resized, etc. Calling m_vision.Update()
            // ain't enough.
            m_close = false;
            Utils.SetCursor(Cursors.Default);
            // Repeats until FormClosing sets m_close, refreshing vision and pumping messages on
            // each pass.
            do
            {
                m_vision.Update();
                Utils.MyDoEvents();
            }
            while (!m_close);

            m_vision.VideoDisplays.RestorePrimary();
            m_vision.VideoDisplays.Remove(picVision.ID);
            // Do the DialogResult assignment right before we get closed, otherwise
            // the Shown event sometimes gets called after sub closes.
            DialogResult = m_dialogResult;
        }

        /// <summary>
        /// Cancels closing while a calibration is running. Otherwise it may upgrade the result to
        /// OK and then sets m_close, which ends the loop in the Shown handler.
        /// </summary>
        private void frmPartFeedingCalib_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_runInCycle)
            {
                Utils.MsgBox(CCaptions.GetCaption(5735), MessageBoxIcon.Exclamation); //Cannot close while system is in cycle.
                e.Cancel = true;
            }
            else
            {
                // Asked only when a calibration completed and the flag was not cleared, as it is
                // by btnFinish_Click. Answering No keeps whatever m_dialogResult already holds,
                // which is Cancel when the close came from btnCancel_Click.
                if (m_oneOrMoreCalCompleted)
                {
                    var result = Utils.AskYesNo(CCaptions.GetCaption(5740)); //Do you want to save the feeding settings?
                    if (result == DialogResult.Yes)
                    {
                        m_dialogResult = DialogResult.OK;
                    }
                    m_oneOrMoreCalCompleted = false;
                }
                m_close = true;
            }
        }

        /// <summary>
        /// Resets wizard state, builds the robot jog window, lays out the optional calibration rows
        /// and sets each box from the part's completion flags.
        /// </summary>
        private void frmPartFeedingCalib_Load(object sender, EventArgs e)
        {
            CancelButton = btnCancel;
            beldaNor.CCaptions.LoadCaptions(Controls); // Load captions for all controls belonging to the form
            Text = beldaNor.CCaptions.GetCaption(5685); // Part Feeding Calibration - caption wasn't in form!

            // While m_loading is true, the CheckedChanged handlers skip their confirmation
            // prompts, so setting Checked below opens no dialogs.
            m_loading = true;
            m_close = false;
            m_dialogResult = DialogResult.Cancel;
            m_oneOrMoreCalCompleted = false;
            m_stepIndex = 0;
            m_runInCycle = false;
            m_steps = new List<SStepData>();
            m_vision = AppMain.VisionGuide.Vision;

            // Setup robot manager.
            m_robotManager = new frmRobotManager();
            m_robotManager.MinimizeBox = false;
            m_robotManager.MaximizeBox = false;
            m_robotManager.Robot = AppMain.Robots.CurrRobot;
            m_robotManager.AppMain = AppMain;
            m_robotManager.RobotManager = AppMain.RobotManager;
            m_robotManager.Mode = frmRobotManager.RobotManagerMode.Calibration;
            m_robotManager.ShowCloseButton = true;
            m_robotManager.ShowJogCommands = true;
            m_robotManager.Text = "Jog Robot";
            m_robotManager.lblPrompt.Text = "Jog Robot";

            // Now set the part feeder stuff.
            int verticalSpaceBetweenControls = chkVibAmp.Top - chkVibFreq.Top;
            int steps = 1;
            int BASE_Y = chkSeparation.Top;
            chkCentering.Visible = Part.CenteringAction;
            lblCentering.Visible = Part.CenteringAction;
            if (chkCentering.Visible)
            {
                chkCentering.Top = (verticalSpaceBetweenControls * steps) + BASE_Y;
                lblCentering.Top = chkCentering.Top;
                steps = 2;
            }

            chkShift.Visible = Part.PickArea != EPartFeedPickArea.Anywhere;
            lblShift.Visible = Part.PickArea != EPartFeedPickArea.Anywhere;
            if (chkShift.Visible)
            {
                int yPos = BASE_Y + (steps * verticalSpaceBetweenControls);
                chkShift.Top = yPos;
                lblShift.Top = yPos;
                steps = steps + 1;
            }

            chkFlip.Visible = Part.FlipRequired;
            lblFlipSelect.Visible = Part.FlipRequired;
            if (chkFlip.Visible)
            {
                int yPos = BASE_Y + (steps * verticalSpaceBetweenControls);
                chkFlip.Top = yPos;
                lblFlipSelect.Top = yPos;
            }

            // Amplitudes.
            if (!Part.GetCalComplete(EPartFeedCalType.Amplitude))
            {
                chkVibAmp.Checked = true;
            }
            else
            {
                lblFlipAmp.Text = Part.CalFlip.Amplitude.ToString();
                lblShortAxisAmp.Text = Part.CalCenteringShort.Amplitude.ToString();
                lblLongAxisAmp.Text = Part.CalCenteringLong.Amplitude.ToString();
            }
            // Vibration Frequency.
            if (Part.CanReadDefaultFreqs)
            {
                // If defaults can be read just hide these controls.
                chkVibFreq.Visible = false;
                lblVibFreq.Visible = false;
            }
            else if (!Part.GetCalComplete(EPartFeedCalType.Frequency))
            {
                chkVibFreq.Checked = true;
            }
            // Centering.
            if (Part.CenteringAction &&
               (!Part.GetCalComplete(EPartFeedCalType.Centering)))
            {
                chkCentering.Checked = true;
            }
            else
            {
                // Completed so load data.
                lblShortAxisCenter.Text = Part.CalCenteringShort.Duration.ToString();
                lblLongAxisCenter.Text = Part.CalCenteringLong.Duration.ToString();
            }
            // Separation.
            if (!Part.GetCalComplete(EPartFeedCalType.Separation))
            {
                chkSeparation.Checked = true;
            }
            else
            {
                // Completed so load data.
                lblShortAxisPreSep.Text = Part.CalPreSeparationShort.Duration.ToString();
                lblLongAxisPreSep.Text = Part.CalPreSeparationLong.Duration.ToString();
                lblSep.Text = Part.CalSeparation.Duration.ToString();
            }
            // Flip.
            if (Part.FlipRequired &&
               (!Part.GetCalComplete(EPartFeedCalType.Flip)))
            {
                chkFlip.Checked = true;
            }
            else
            {
                lblFlip.Text = Part.CalFlip.Duration.ToString();
            }
            // Shift.
            if (Part.PickArea != EPartFeedPickArea.Anywhere &&
               (!Part.GetCalComplete(EPartFeedCalType.Shifting)))
            {
                chkShift.Checked = true;
            }
            else
            {
                // Completed so load data.
                lblFwdAmp.Text = Part.CalShiftForward.Amplitude.ToString();
                lblFwdFreq.Text = Part.CalShiftForward.Frequency.ToString();
                lblFwdSpeed.Text = Part.CalShiftForward.Speed.ToString();
                lblBackAmp.Text = Part.CalShiftBackward.Amplitude.ToString();
                lblBackFreq.Text = Part.CalShiftBackward.Frequency.ToString();
                lblBackSpeed.Text = Part.CalShiftBackward.Speed.ToString();
            }
            // Optimum Num Parts.
            if (!Part.GetCalComplete(EPartFeedCalType.OptimumNumOfParts))
            {
                chkOptPartNum.Checked = true;
            }
            else
            {
                // Completed so load data.
                lblOptParts.Text = Part.CorrectMaxNum.ToString();
            }
            // Part Area
            if (!Part.GetCalComplete(EPartFeedCalType.PartArea))
            {
                chkPartArea.Checked = true;
            }
            else
            {
                // Completed so load data.
                lblPartAreaResult.Text = Part.PartArea.ToString();
            }

            // The selection step is always entry 0. btnNext_Click later removes every entry after
            // it and adds the ticked ones.
            m_steps.Add(new SStepData(ESteps.SelectCal, 0));
            InitStepData();
            // Cleared only after InitStepData, so any check box changes made during setup still
            // skip the prompts.
            m_loading = false;
            Utils.MyPerformScaling(this);
            AppMain.CenterOnMainForm(this);
        }

        /// <summary>
        /// Switching radio buttons raises CheckedChanged on both of them. The Checked test makes
        /// only the newly selected one refresh the step.
        /// </summary>
        private void optPreciseOptParts_CheckedChanged(object sender, EventArgs e)
        {
            if (optPreciseOptParts.Checked)
            {
                InitStepData();
            }
        }

        private void optSimpleOptParts_CheckedChanged(object sender, EventArgs e)
        {
            if (optSimpleOptParts.Checked)
            {
                InitStepData();
            }
        }

        // Instance method to clean-up.
        protected override void Dispose(bool e)
        {
            // When disposing is true, base.Dispose runs in the finally block, so the base form is
            // released even if DisposeComponents throws.
            if (e)
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        #endregion

        #region Handles Events

        #region Checkbox Click Events

        private void btnIOMon_Click(object sender, EventArgs e)
        {
            AppMain.IOMonitor.ShowDialog(false);
        }

        /// <summary>
        /// Ticking the frequency calibration asks for confirmation. Yes passes every later
        /// calibration box except Part Area to CheckAndDisableCheckBox and clears their completion
        /// flags. No unticks the box again, with IgnoreChange set so this handler does not react to
        /// that change.
        /// </summary>
        private void chkVibFreq_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_loading)
            {
                if (chkVibFreq.IgnoreChange == false)
                {
                    if (chkVibFreq.Checked)
                    {
                        // Display warning dialog.
                        var result = Utils.AskYesNo(CCaptions.GetCaption(5684)); // Are you sure you want to calibrate all settings?\r\nThis could take a while.
                        if (result == DialogResult.No)
                        {
                            // IgnoreChange is set around the programmatic untick so the resulting
                            // CheckedChanged event returns without prompting again.
                            chkVibFreq.IgnoreChange = true;
                            chkVibFreq.Checked = false;
                            chkVibFreq.IgnoreChange = false;
                        }
                        else
                        {
                            // Freq has to be the first recipe step if it is being recalibrated.
                            CheckAndDisableCheckBox(chkVibAmp);
                            CheckAndDisableCheckBox(chkCentering);
                            CheckAndDisableCheckBox(chkShift);
                            CheckAndDisableCheckBox(chkSeparation);
                            CheckAndDisableCheckBox(chkFlip);
                            CheckAndDisableCheckBox(chkOptPartNum);
                            Part.SetCalComplete(EPartFeedCalType.Amplitude, false);
                            Part.SetCalComplete(EPartFeedCalType.Centering, false);
                            Part.SetCalComplete(EPartFeedCalType.Shifting, false);
                            Part.SetCalComplete(EPartFeedCalType.Separation, false);
                            Part.SetCalComplete(EPartFeedCalType.Flip, false);
                            Part.SetCalComplete(EPartFeedCalType.OptimumNumOfParts, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as the frequency box, one level down. Confirming the amplitude calibration
        /// covers Centering, Shift, Separation, Flip and optimum part count, and clears their
        /// completion flags.
        /// </summary>
        private void chkVibAmp_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_loading)
            {
                if (chkVibAmp.IgnoreChange == false)
                {
                    if (chkVibAmp.Checked)
                    {
                        // Display warning dialog.
                        var result = Utils.AskYesNo(CCaptions.GetCaption(5684)); // Are you sure you want to calibrate all settings?\r\nThis could take a while.
                        if (result == DialogResult.No)
                        {
                            chkVibAmp.IgnoreChange = true;
                            chkVibAmp.Checked = false;
                            chkVibAmp.IgnoreChange = false;
                        }
                        else
                        {
                            CheckAndDisableCheckBox(chkCentering);
                            CheckAndDisableCheckBox(chkShift);
                            CheckAndDisableCheckBox(chkSeparation);
                            CheckAndDisableCheckBox(chkFlip);
                            CheckAndDisableCheckBox(chkOptPartNum);
                            Part.SetCalComplete(EPartFeedCalType.Centering, false);
                            Part.SetCalComplete(EPartFeedCalType.Shifting, false);
                            Part.SetCalComplete(EPartFeedCalType.Separation, false);
                            Part.SetCalComplete(EPartFeedCalType.Flip, false);
                            Part.SetCalComplete(EPartFeedCalType.OptimumNumOfParts, false);
                        }
                    }
                }
            }
        }

        private void chkOptPartNum_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkSeparation_CheckedChanged(object sender, EventArgs e)
        {
            // No need to disable Flip and Centering if Amp or Time flags are not set since Flip is only
            // calibrated if Shifting is not calibrated and Centering is only calibrated if Separation is not.
            // We need to do them in this order Amp, Centering, Shift, Sep, Flip, Opt # parts.
            if (!m_loading)
            {
                if (chkSeparation.IgnoreChange == false)
                {
                    // The prompt appears only when the part has a centering action, because
                    // confirming affects only the Centering box and its completion flag. Without
                    // centering, ticking Separation needs no confirmation.
                    if (chkSeparation.Checked && Part.CenteringAction)
                    {
                        // Display warning dialog.
                        var result = Utils.AskYesNo(CCaptions.GetCaption(5684)); // Are you sure you want to calibrate all settings?\r\nThis could take a while.
                        if (result == DialogResult.No)
                        {
                            chkSeparation.IgnoreChange = true;
                            chkSeparation.Checked = false;
                            chkSeparation.IgnoreChange = false;
                        }
                        else
                        {
                            CheckAndDisableCheckBox(chkCentering);
                            Part.SetCalComplete(EPartFeedCalType.Centering, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clicking on the label text will result in the state of the check mark changing.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblVibFreq_Click(object sender, EventArgs e)
        {
            // Toggling Checked here raises CheckedChanged, so clicking a label triggers the same
            // confirmation as clicking the box. A disabled box ignores label clicks.
            if (chkVibFreq.Enabled)
            {
                chkVibFreq.Checked = !chkVibFreq.Checked;
            }
        }

        private void lblVibAmp_Click(object sender, EventArgs e)
        {
            if (chkVibAmp.Enabled)
            {
                chkVibAmp.Checked = !chkVibAmp.Checked;
            }
        }

        private void lblOptPartNum_Click(object sender, EventArgs e)
        {
            if (chkOptPartNum.Enabled)
            {
                chkOptPartNum.Checked = !chkOptPartNum.Checked;
            }
        }

        private void lblSeparation_Click(object sender, EventArgs e)
        {
            if (chkSeparation.Enabled)
            {
                chkSeparation.Checked = !chkSeparation.Checked;
            }
        }

        private void lblCentering_Click(object sender, EventArgs e)
        {
            if (chkCentering.Enabled)
            {
                chkCentering.Checked = !chkCentering.Checked;
            }
        }

        private void lblShift_Click(object sender, EventArgs e)
        {
            if (chkShift.Enabled)
            {
                chkShift.Checked = !chkShift.Checked;
            }
        }

        private void lblFlipSelect_Click(object sender, EventArgs e)
        {
            if (chkFlip.Enabled)
            {
                chkFlip.Checked = !chkFlip.Checked;
            }
        }
        /// <summary>
        /// Confirming the part area calibration passes Centering, optimum part count and Separation
        /// to CheckAndDisableCheckBox. However, it clears the completion flags only for Centering
        /// and optimum part count.
        /// </summary>
        private void chkPartArea_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_loading)
            {
                if (chkPartArea.IgnoreChange == false)
                {
                    if (chkPartArea.Checked)
                    {
                        // Display warning dialog.
                        var result = Utils.AskYesNo(CCaptions.GetCaption(5684)); // Are you sure you want to calibrate all settings?\r\nThis could take a while.
                        if (result == DialogResult.No)
                        {
                            chkPartArea.IgnoreChange = true;
                            chkPartArea.Checked = false;
                            chkPartArea.IgnoreChange = false;
                        }
                        else
                        {
                            CheckAndDisableCheckBox(chkCentering);
                            CheckAndDisableCheckBox(chkOptPartNum);
                            CheckAndDisableCheckBox(chkSeparation);
                            Part.SetCalComplete(EPartFeedCalType.Centering, false);
                            Part.SetCalComplete(EPartFeedCalType.OptimumNumOfParts, false);
                        }
                    }
                }
            }
        }

        private void lblPartArea_Click(object sender, EventArgs e)
        {
            if (chkPartArea.Enabled)
            {
                chkPartArea.Checked = !chkPartArea.Checked;
            }
        }

        /// <summary>
        /// Shows the robot manager window built in the Load handler as a modal dialog.
        /// </summary>
        private void btnJogRobot_Click(object sender, EventArgs e)
        {
            m_robotManager.ShowDialog();
        }
        #endregion
        #endregion
    }
}

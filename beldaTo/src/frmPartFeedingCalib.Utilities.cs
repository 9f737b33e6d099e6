/*
 * Drives the steps of a part-feeding calibration wizard on this form. InitStepData sets each
 * step's caption, buttons and instructions from m_steps[m_stepIndex] and the part's stored
 * calibration status, and AskReadyToRun confirms a run. Each step then has its own Cal method.
 * Most Cal methods format a macro call with the part number and hand it to
 * AppMain.PartFeeding.RunCal. On a zero result they mark the current step run, record the
 * calibration type on Part and set m_oneOrMoreCalCompleted; any other result goes to
 * HandleCalError. CalPartArea instead measures a blob with the vision sequence and writes its area
 * limits back, and GetFeederAndPartPixels later reads that MinArea to size the optimum-parts step.
 * Every Cal method reads m_stepIndex, so it must point at the step being run.
 */
using System;

using System.Drawing;
using System.Windows.Forms;
using beldaNor;
using jalmeTix;

namespace beldaTo
{
    internal partial class frmPartFeedingCalib : Form
    {
        #region Utilities

        /// <summary>
        /// Only the seven steps that InitStepData gives a Run button have a caption here; the
        /// result is true only when the user answers Yes.
        /// </summary>
        bool AskReadyToRun()
        {
            string str = null;
            switch (m_steps[m_stepIndex].StepNumber)
            {
                case ESteps.Amplitude:
                    str = CCaptions.GetCaption(5690);
                    break;
                case ESteps.PartArea:
                    str = CCaptions.GetCaption(5747);
                    break;
                case ESteps.OptNumParts:
                    str = CCaptions.GetCaption(5691);
                    break;
                case ESteps.Separation:
                    str = CCaptions.GetCaption(5695);
                    break;
                case ESteps.Centering:
                    str = CCaptions.GetCaption(5694);
                    break;
                case ESteps.Shift:
                    str = CCaptions.GetCaption(5692);
                    break;
                case ESteps.Flip:
                    str = CCaptions.GetCaption(5693);
                    break;
                default:
                    break;
            }
            return (Utils.AskYesNo(str) == DialogResult.Yes);
        }


        /// <summary>
        /// Unlike the other macro calls, this one passes 0 as the second argument. The three labels
        /// are cleared before the run and refilled from Part after it, whether the run succeeded or
        /// not.
        /// </summary>
        void CalAmplitude()
        {
            string cmd;
            SetPrompt(CCaptions.GetCaption(5696), Color.Blue);
            lblFlipAmp.Text = "";
            lblShortAxisAmp.Text = "";
            lblLongAxisAmp.Text = "";

            cmd = String.Format("PF__sub_CAL_Amplitude({0},{1})", Part.PartNumber, 0);
            int err = AppMain.PartFeeding.RunCal(Part, cmd);
            if (err == 0)
            {
                m_steps[m_stepIndex].RunComplete = true;
                Part.SetCalComplete(EPartFeedCalType.Amplitude, true);
                m_oneOrMoreCalCompleted = true;
            }
            else
            {
                HandleCalError(err);
            }

            // Refilled after success or failure alike: the amplitudes come from the flip entry and
            // both centering-axis entries of Part.
            lblFlipAmp.Text = Part.CalFlip.Amplitude.ToString("0");
            lblShortAxisAmp.Text = Part.CalCenteringShort.Amplitude.ToString("0");
            lblLongAxisAmp.Text = Part.CalCenteringLong.Amplitude.ToString("0");
        }

        // macro interface
        void CalCentering()
        {
            string cmd;
            int err;
            SetPrompt(CCaptions.GetCaption(5697), Color.Blue);
            lblShortAxisCenter.Text = "";
            lblLongAxisCenter.Text = "";

            cmd = String.Format("PF__Sub_CAL_Centering({0},{1})", Part.PartNumber, 1);
            err = AppMain.PartFeeding.RunCal(Part, cmd);
            if (err == 0)
            {
                m_steps[m_stepIndex].RunComplete = true;
                Part.SetCalComplete(EPartFeedCalType.Centering, true);
                m_oneOrMoreCalCompleted = true;
            }
            else
            {
                HandleCalError(err);
            }

            // Durations are shown even when the run failed, taken from whatever Part holds at that
            // point.
            lblShortAxisCenter.Text = Part.CalCenteringShort.Duration.ToString("0");
            lblLongAxisCenter.Text = Part.CalCenteringLong.Duration.ToString("0");
        }

        // macro interface
        void CalFlip()
        {
            string cmd;
            int err;
            SetPrompt(CCaptions.GetCaption(5698), Color.Blue);

            // For front-lit parts the user must confirm first. A No answer returns before the
            // label is cleared or the macro runs, so the step stays not complete.
            if (Part.UseFrontLight &&
                Utils.AskYesNo(CCaptions.GetCaption(5699)) == DialogResult.No)
            {
                return;
            }

            lblFlip.Text = "";

            cmd = String.Format("PF__Sub_CAL_Flip({0},{1})", Part.PartNumber, 1);
            err = AppMain.PartFeeding.RunCal(Part, cmd);
            if (err == 0)
            {
                m_steps[m_stepIndex].RunComplete = true;
                Part.SetCalComplete(EPartFeedCalType.Flip, true);
                m_oneOrMoreCalCompleted = true;
            }
            else
            {
                HandleCalError(err);
            }

            lblFlip.Text = Part.CalFlip.Duration.ToString("0");

            // Shown after every run that got past the confirmation, whether it failed or not.
            if (Part.UseFrontLight) // this part is transparent, place on lit white
                Utils.MsgBox(CCaptions.GetCaption(5796), MessageBoxIcon.Asterisk);
        }

        // macro interface
        void CalOptParts()
        {
            string cmd;
            int err, origMaxNumValue, scale, scaledMax;
            int feederPixels = 0;
            int partPixels = 0;
            double maxNum;
            bool calComplete = true;

            SetPrompt(CCaptions.GetCaption(5700), Color.Blue);
            lblOptParts.Text = ""; // clear cal output

            // Both counts come from the vision blob. feederPixels / partPixels below is integer
            // division: 307200 / 3072 gives 100, and a partPixels of 0 throws
            // DivideByZeroException.
            GetFeederAndPartPixels(ref feederPixels, ref partPixels);
            // Kept so that a No answer in the interactive loop can restore the previous count.
            origMaxNumValue = Part.CorrectMaxNum;

            // Simple mode computes the count directly with no macro run and always ends as
            // complete: factor 20 and ratio 100 give 20 * 0.01 * 100 = 20. Adding or subtracting
            // 0.5 before the int cast rounds halves away from zero; the same pattern is used
            // throughout this file.
            if (optSimpleOptParts.Checked)
            {
                maxNum = Part.CorrectMaxNumFactor * 0.01 *
                  (feederPixels / partPixels);
                Part.CorrectMaxNum = (int)(maxNum > 0 ? maxNum + 0.5 : maxNum - 0.5);
            }
            else
            {
                // scale is 35% of the integer pixel ratio, rounded, so ratio 100 gives 35. It
                // stays fixed for the whole loop.
                scale = (int)(feederPixels / partPixels *
                              0.35 > 0 ? feederPixels / partPixels * 0.35 +
                              0.5 : feederPixels / partPixels * 0.35 - 0.5);
                // The step size is 10% of scale, rounded. Example: scale 12 gives 1.2, so
                // scaledMax is 1. The step is never less than 1, so each pass moves the count on.
                scaledMax = (int)(scale * 0.1 > 0 ? scale * 0.1 + 0.5 : scale * 0.1 - 0.5);
                if (scaledMax < 1)
                    scaledMax = 1;
                int initialScaleAdd = scaledMax;
                int scaleAdd = initialScaleAdd;

                // Each pass runs the macro and then asks whether to go on. An error or a No ends
                // the loop as not complete, and a No also restores the original count. scaleAdd
                // grows by scaledMax on each pass. The loop stops once max(2, scaleAdd before the
                // increase) + scale reaches 70% of the ratio. For ratio 100, scaledMax is 4 and
                // the passes test 4, 8 and so on up to 36; 36 + 35 = 71 >= 70 ends the loop after
                // the ninth run.
                while (true)
                {
                    cmd = String.Format("PF__Sub_CAL_CorrectMaxNum({0},{1})", Part.PartNumber, 1);
                    err = AppMain.PartFeeding.RunCal(Part, cmd);
                    if (err != 0)
                    {
                        HandleCalError(err);
                        calComplete = false;
                        break;
                    }

                    // Captured before this pass's increase below, so the stop test uses the value
                    // from the start of the pass, floored at 2.
                    int minScaleAdd = (scaleAdd < 2 ? 2 : scaleAdd);

                    // The prompt shows scaledMax, the fixed step, not the running scaleAdd.
                    string msg = String.Format(CCaptions.GetCaption(5701), scaledMax);

                    if (Utils.AskYesNo(msg) == DialogResult.No)
                    {
                        Part.CorrectMaxNum = origMaxNumValue;
                        calComplete = false;
                        break;
                    }

                    scaleAdd = scaledMax + scaleAdd;

                    if (minScaleAdd + scale >=
                      (feederPixels / partPixels) * 0.7)
                    {
                        break;
                    }
                }
            }

            // calComplete is still true only after the simple path, or after the loop stopped on
            // its own threshold.
            if (calComplete)
            {
                m_steps[m_stepIndex].RunComplete = true;
                Part.SetCalComplete(EPartFeedCalType.OptimumNumOfParts, true);
                m_oneOrMoreCalCompleted = true;
            }

            // Shown in every outcome; after a No it is the restored original value.
            lblOptParts.Text = Part.CorrectMaxNum.ToString("0");
        }

        void CalPartArea()
        {
            SetPrompt(CCaptions.GetCaption(5742), Color.Blue);
            lblPartAreaResult.Text = "";

            // The sequence and object are looked up by the names stored on Part. Only a blob
            // object can be measured; anything else stops with an error message before the
            // backlight is touched.
            CVisionSequence seq = m_vision[Part.VisCalSeqName];
            CVisionObject obj = seq[Part.VisCalObjName];

            if (obj.ObjectType != EObjectTypes.V_BLOB)
            {
                Utils.MsgBox(CCaptions.GetCaption(5776), MessageBoxIcon.Error);
                return;
            }

            // turn backlight on
            if (Part.UseBackLight)
            {
                // The pause after switching the backlight on comes before seq.Run, so the image is
                // taken with the light on.
                AppMain.PartFeeding.TurnBacklightOn(Part.FeederNumber, true);
                Utils.Delay(100);
            }
            seq.Run();
            bool found = false;
            seq.VGet(obj.Name, EVisionProps.VP_FOUND, ref found);

            // When the blob is not found, the backlight is switched back off and neither Part nor
            // the vision object is changed.
            if (!found)
            {
                Utils.MsgBox(CCaptions.GetCaption(5746), MessageBoxIcon.Error);

                if (Part.UseBackLight)
                {
                    AppMain.PartFeeding.TurnBacklightOn(Part.FeederNumber, false);
                }
                return;
            }
            double area = 0;
            seq.VGet(obj.Name, EVisionProps.VP_AREA, ref area);
            // MinArea becomes 90% of the measured area, rounded, so area 1000 gives 900.
            // GetFeederAndPartPixels divides by 0.9 to get the part size back: 900 / 0.9 = 1000.
            int testVal = (int)(area * 0.9 > 0 ? area * 0.9 + 0.5 : area * 0.9 - 0.5);
            obj.MinArea = testVal;
            // MaxArea is set to the full search-window area in pixels.
            obj.MaxArea = obj.SearchWinWidth * obj.SearchWinHeight;

            // turn off back light
            if (Part.UseBackLight)
            {
                AppMain.PartFeeding.TurnBacklightOn(Part.FeederNumber, false);
            }
            // The new MinArea and MaxArea are saved after the backlight is off and before Part is
            // updated.
            m_vision.Save();

            // Part keeps the rounded area, while the label below shows the unrounded double.
            Part.PartArea = (int)(area > 0 ? area + 0.5 : area - 0.5);

            m_steps[m_stepIndex].RunComplete = true;
            Part.SetCalComplete(EPartFeedCalType.PartArea, true);
            m_oneOrMoreCalCompleted = true;

            double aFinalValue = area;
            lblPartAreaResult.Text = (aFinalValue.ToString());
        }

        // macro interface
        void CalSeparation()
        {
            string cmd;
            int err;
            SetPrompt(CCaptions.GetCaption(5702), Color.Blue);
            lblShortAxisPreSep.Text = "";
            lblLongAxisPreSep.Text = "";
            lblSep.Text = "";

            cmd = String.Format("PF__Sub_CAL_Separation({0},{1})", Part.PartNumber, 1);
            err = AppMain.PartFeeding.RunCal(Part, cmd);
            if (err == 0)
            {
                m_steps[m_stepIndex].RunComplete = true;
                Part.SetCalComplete(EPartFeedCalType.Separation, true);
                m_oneOrMoreCalCompleted = true;
            }
            else
            {
                HandleCalError(err);
            }

            // Shows three durations, pre-separation for each axis and separation itself, after
            // success or failure.
            lblShortAxisPreSep.Text = Part.CalPreSeparationShort.Duration.ToString("0");
            lblLongAxisPreSep.Text = Part.CalPreSeparationLong.Duration.ToString("0");
            lblSep.Text = Part.CalSeparation.Duration.ToString("0");
        }

        // macro interface
        void CalShift()
        {
            string cmd;
            int err;
            SetPrompt(CCaptions.GetCaption(5703), Color.Blue);
            lblFwdAmp.Text = "";
            lblFwdFreq.Text = "";
            lblFwdSpeed.Text = "";
            lblBackAmp.Text = "";
            lblBackFreq.Text = "";
            lblBackSpeed.Text = "";

            cmd = String.Format("PF__Sub_CAL_Shift ({0},{1})", Part.PartNumber, 1);
            err = AppMain.PartFeeding.RunCal(Part, cmd);
            if (err == 0)
            {
                m_steps[m_stepIndex].RunComplete = true;
                Part.SetCalComplete(EPartFeedCalType.Shifting, true);
                m_oneOrMoreCalCompleted = true;
            }
            else
            {
                HandleCalError(err);
            }

            // Forward and backward amplitude, frequency and speed are read back after the run,
            // whatever its result.
            lblFwdAmp.Text = Part.CalShiftForward.Amplitude.ToString("0");
            lblFwdFreq.Text = Part.CalShiftForward.Frequency.ToString("0");
            lblFwdSpeed.Text = Part.CalShiftForward.Speed.ToString("0");
            lblBackAmp.Text = Part.CalShiftBackward.Amplitude.ToString("0");
            lblBackFreq.Text = Part.CalShiftBackward.Frequency.ToString("0");
            lblBackSpeed.Text = Part.CalShiftBackward.Speed.ToString("0");
        }

        /// <summary>
        /// Checked is set to the box's own visibility, so a hidden box ends unchecked, and the box
        /// is then locked. IgnoreChange is raised only around these edits and lowered again
        /// afterwards.
        /// </summary>
        void CheckAndDisableCheckBox(ecCheckBox checkBox)
        {
            checkBox.IgnoreChange = true;
            checkBox.Checked = checkBox.Visible;
            checkBox.Enabled = false;
            checkBox.IgnoreChange = false;
        }

        /// <summary>
        /// Scales the optimum part count by the fraction of the search window left after the
        /// neighbor distance is taken off each side. The window size is converted from pixels to
        /// millimetres with the sequence's calibration. For example, spacings Y 40 and X 50 with
        /// distance 10 and count 20 give 30 * 40 * 20 / 2000 = 12.
        /// </summary>
        int GetCenteringPartToLoad()
        {
            double paRealWorldDistanceBwNeighbors, lowMag;

            CVisionObject blob =
           m_vision[Part.VisCalSeqName][Part.VisCalObjName];
            CCalib cal = m_vision.get_Calibs(m_vision[Part.VisCalSeqName].CalIndex);

            double centerLineSpacingY = cal.YmmPerPixel * blob.SearchWinHeight;
            double centerLineSpacingX = cal.XmmPerPixel * blob.SearchWinWidth;

            paRealWorldDistanceBwNeighbors = Part.CenteringDistance;

            // Uses CorrectMaxNum as it stands, which is the value CalOptParts wrote if that step
            // ran earlier.
            int LpParts = Part.CorrectMaxNum;

            lowMag = ((centerLineSpacingY - paRealWorldDistanceBwNeighbors) *
              (centerLineSpacingX - paRealWorldDistanceBwNeighbors) *
              LpParts / (centerLineSpacingY * centerLineSpacingX));

            return (int)(lowMag > 0 ? lowMag + 0.5 : lowMag - 0.5);
        }

        /// <summary>
        /// feederPixels is the search-window area. partPixels undoes, with rounding, the 0.9 factor
        /// that CalPartArea applied to MinArea. The cast to CBlob throws InvalidCastException if
        /// the object is not a blob.
        /// </summary>
        void GetFeederAndPartPixels(ref int feederPixels, ref int partPixels)
        {
            CVisionSequence seq = m_vision[Part.VisCalSeqName];
            CBlob blob = (CBlob)seq[Part.VisCalObjName];

            feederPixels = blob.SearchWinHeight * blob.SearchWinWidth;

            partPixels =
              (int)(blob.MinArea / 0.9 > 0 ? blob.MinArea / 0.9 + 0.5 : blob.MinArea / 0.9 - 0.5);
        }

        /// <summary>
        /// Codes -3 and -2 have their own captions, and any other negative code gets a generic
        /// message with the code. Positive codes are looked up through
        /// AppMain.Controller.GetErrorMsg. Zero returns without a message, and a null message shows
        /// nothing.
        /// </summary>
        void HandleCalError(int errCode)
        {
            string msg;
            switch (errCode)
            {
                case -3:
                    msg = CCaptions.GetCaption(5733);
                    break;

                case -2:
                    msg = CCaptions.GetCaption(5732);
                    break;

                case 0:
                    return;

                default:
                    if (errCode < 0)
                    {
                        msg = "Unknown calibration error: " + errCode;
                    }
                    else
                    {
                        msg = AppMain.Controller.GetErrorMsg(errCode);
                    }
                    break;
            }
            if (msg != null)
            {
                Utils.MsgBox(msg, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets the current step's group caption with its one-based number, its button states and
        /// its instruction text. For every calibration step, Next is enabled only once that step's
        /// calibration is recorded as complete.
        /// </summary>
        void InitStepData()
        {
            int stepNum = m_stepIndex + 1;
            switch (m_steps[m_stepIndex].StepNumber)
            {
                case ESteps.SelectCal:
                    gboxSelectCal.Text = string.Format(CCaptions.GetCaption(5668), stepNum);
                    btnBack.Enabled = false;
                    btnNext.Enabled = true;
                    btnRun.Enabled = false;
                    btnIOMon.Enabled = true;
                    btnJogRobot.Enabled = true;
                    btnFinish.Enabled = false;

                    // Bit n of CalibrationStatus, where n is the EPartFeedCalType value, is tested
                    // as (status >> n) & 1; for example, status 4 with n 2 gives 1. Each check box
                    // is enabled only when its calibration bit is already set.
                    bool CalibrationPartArea = (Part.CalibrationStatus >> (int)EPartFeedCalType.PartArea & 1) != 0;
                    chkPartArea.Enabled = CalibrationPartArea;

                    bool CalibrationAmplitude = (Part.CalibrationStatus >> (int)EPartFeedCalType.Amplitude & 1) != 0;
                    chkVibAmp.Enabled = CalibrationAmplitude;

                    bool CalibrationFrequency = (Part.CalibrationStatus >> (int)EPartFeedCalType.Frequency & 1) != 0;
                    chkVibFreq.Enabled = CalibrationFrequency;

                    bool CalibrationCentering = (Part.CalibrationStatus >> (int)EPartFeedCalType.Centering & 1) != 0;
                    chkCentering.Enabled = CalibrationCentering;

                    bool CalibrationSeparation = (Part.CalibrationStatus >> (int)EPartFeedCalType.Separation & 1) != 0;
                    chkSeparation.Enabled = CalibrationSeparation;

                    bool CalibrationFlip = (Part.CalibrationStatus >> (int)EPartFeedCalType.Flip & 1) != 0;
                    chkFlip.Enabled = CalibrationFlip;

                    bool CalibrationShifting = (Part.CalibrationStatus >> (int)EPartFeedCalType.Shifting & 1) != 0;
                    chkShift.Enabled = CalibrationShifting;

                    bool CalibrationOptimumNumOfParts = (Part.CalibrationStatus >> (int)EPartFeedCalType.OptimumNumOfParts & 1) != 0;
                    chkOptPartNum.Enabled = CalibrationOptimumNumOfParts;

                    break;

                // Frequency has no Run action, and Next depends only on the stored Frequency bit.
                case ESteps.Frequency:
                    gboxVibFreq.Text = string.Format(CCaptions.GetCaption(5670), stepNum);
                    btnBack.Enabled = true;
                    btnNext.Enabled = ((Part.CalibrationStatus >>
                      (int)EPartFeedCalType.Frequency & 1) != 0);
                    btnRun.Enabled = false;
                    btnIOMon.Enabled = true;
                    btnJogRobot.Enabled = true;
                    btnFinish.Enabled = false;
                    lblFreqDesc.Text = string.Format(CCaptions.GetCaption(5662), Part.FeederNumber);
                    lblVibFreqInstructs.Text = string.Format(CCaptions.GetCaption(5544), Part.FeederNumber);
                    break;

                case ESteps.Amplitude:
                    gboxVibAmp.Text = string.Format(CCaptions.GetCaption(5671), stepNum);
                    btnBack.Enabled = true;
                    btnNext.Enabled = ((Part.CalibrationStatus >>
                      (int)EPartFeedCalType.Amplitude & 1) != 0);
                    btnRun.Enabled = true;
                    btnIOMon.Enabled = true;
                    btnJogRobot.Enabled = true;
                    btnFinish.Enabled = false;
                    lblVibAmpInstructs.Text = string.Format(CCaptions.GetCaption(5542), (int)5);
                    break;

                case ESteps.PartArea:
                    gboxPartArea.Text = string.Format(CCaptions.GetCaption(5741), stepNum);
                    btnBack.Enabled = true;
                    btnNext.Enabled = ((Part.CalibrationStatus >>
                      (int)EPartFeedCalType.PartArea & 1) != 0);
                    btnRun.Enabled = true;
                    btnIOMon.Enabled = true;
                    btnJogRobot.Enabled = true;
                    btnFinish.Enabled = false;
                    lblPartAreaInstructs.Text = string.Format(CCaptions.GetCaption(5542), 1);
                    break;

                case ESteps.OptNumParts:
                    gboxOptNumParts.Text = string.Format(CCaptions.GetCaption(5669), stepNum);
                    btnBack.Enabled = true;
                    btnNext.Enabled = ((Part.CalibrationStatus >>
                      (int)EPartFeedCalType.OptimumNumOfParts & 1) != 0);
                    btnRun.Enabled = true;
                    btnIOMon.Enabled = true;
                    btnJogRobot.Enabled = true;
                    btnFinish.Enabled = false;

                    // Outside simple mode, the caption gets the same rounded 35% of the pixel
                    // ratio that CalOptParts uses as scale, so ratio 100 gives 35.
                    if (optSimpleOptParts.Checked)
                    {
                        lblOptNumPartsInstructs.Text = CCaptions.GetCaption(5545);
                    }
                    else
                    {
                        int feederPixels = 0;
                        int partPixels = 0;
                        double scale;

                        GetFeederAndPartPixels(ref feederPixels, ref partPixels);

                        scale = feederPixels / partPixels * 0.35;
                        scale = (scale > 0 ? scale + 0.5 : scale - 0.5);
                        lblOptNumPartsInstructs.Text = String.Format(CCaptions.GetCaption(5543), (int)scale);
                    }
                    break;

                case ESteps.Separation:
                    gboxSeparation.Text = string.Format(CCaptions.GetCaption(5674), stepNum);
                    btnBack.Enabled = true;
                    // From Separation on, Next uses GetCalComplete rather than the raw status bit.
                    btnNext.Enabled = Part.GetCalComplete(EPartFeedCalType.Separation);
                    btnRun.Enabled = true;
                    btnIOMon.Enabled = true;
                    btnJogRobot.Enabled = true;
                    btnFinish.Enabled = false;
                    int optNumParts = Part.CorrectMaxNum;
                    lblSeparationInstructs.Text = string.Format(CCaptions.GetCaption(5542), optNumParts);
                    break;

                case ESteps.Centering:
                    gboxCentering.Text = string.Format(CCaptions.GetCaption(5675), stepNum);
                    btnBack.Enabled = true;
                    btnNext.Enabled = Part.GetCalComplete(EPartFeedCalType.Centering);
                    btnRun.Enabled = true;
                    btnIOMon.Enabled = true;
                    btnJogRobot.Enabled = true;
                    btnFinish.Enabled = false;
                    // The count in the instructions comes from GetCenteringPartToLoad, so it
                    // follows the current CorrectMaxNum and search-window size.
                    int centeringPart = GetCenteringPartToLoad();
                    lblCenteringInstructs.Text = string.Format(CCaptions.GetCaption(5542), centeringPart);
                    break;

                case ESteps.Shift:
                    gboxShift.Text = string.Format(CCaptions.GetCaption(5673), stepNum);
                    btnBack.Enabled = true;
                    btnNext.Enabled = Part.GetCalComplete(EPartFeedCalType.Shifting);
                    btnRun.Enabled = true;
                    btnIOMon.Enabled = true;
                    btnJogRobot.Enabled = true;
                    btnFinish.Enabled = false;
                    lblShiftInstructs.Text = string.Format(CCaptions.GetCaption(5542), 1);
                    break;

                case ESteps.Flip:
                    gboxFlip.Text = string.Format(CCaptions.GetCaption(5672), stepNum);
                    btnBack.Enabled = true;
                    btnNext.Enabled = Part.GetCalComplete(EPartFeedCalType.Flip);
                    btnRun.Enabled = true;
                    btnIOMon.Enabled = true;
                    btnJogRobot.Enabled = true;
                    btnFinish.Enabled = false;
                    lblFlipInstructs.Text = string.Format(CCaptions.GetCaption(5542), 1);
                    break;

                // Back keeps whatever state the previous step left it in. Centering, shift and
                // flip show N/A when the part does not center, picks Anywhere, or needs no flip.
                case ESteps.Finish:
                    btnNext.Enabled = false;
                    btnFinish.Enabled = true;
                    btnRun.Enabled = false;
                    btnIOMon.Enabled = false;
                    btnJogRobot.Enabled = false;
                    string succeeded = CCaptions.GetCaption(5540);
                    string notRun = CCaptions.GetCaption(5541);
                    lblVibFreqStatus.Text = ((Part.CalibrationStatus >> (int)EPartFeedCalType.Frequency & 1) != 0) ? succeeded : notRun;
                    lblVibAmpStatus.Text = ((Part.CalibrationStatus >> (int)EPartFeedCalType.Amplitude & 1) != 0) ? succeeded : notRun;
                    lblPartAreaStatus.Text = ((Part.CalibrationStatus >> (int)EPartFeedCalType.PartArea & 1) != 0) ? succeeded : notRun;
                    lblOptPartsStatus.Text = Part.GetCalComplete(EPartFeedCalType.OptimumNumOfParts) ? succeeded : notRun;
                    lblSeparationStatus.Text = Part.GetCalComplete(EPartFeedCalType.Separation) ? succeeded : notRun;
                    if (Part.CenteringAction)
                    {
                        lblCenteringStatus.Text = Part.GetCalComplete(EPartFeedCalType.Centering) ? succeeded : notRun;
                    }
                    else
                    {
                        lblCenteringStatus.Text = "N/A";
                    }
                    if (Part.PickArea != EPartFeedPickArea.Anywhere)
                    {
                        lblShiftStatus.Text = Part.GetCalComplete(EPartFeedCalType.Shifting) ? succeeded : notRun;
                    }
                    else
                    {
                        lblShiftStatus.Text = "N/A";
                    }
                    if (Part.FlipRequired)
                    {
                        lblFlipStatus.Text = Part.GetCalComplete(EPartFeedCalType.Flip) ? succeeded : notRun;
                    }
                    else
                    {
                        lblFlipStatus.Text = "N/A";
                    }
                    break;

                // Any other step enables Next once its RunComplete flag is set; the I/O monitor
                // and jog buttons keep their previous state.
                default:
                    btnBack.Enabled = true;
                    btnNext.Enabled = m_steps[m_stepIndex].RunComplete;
                    btnRun.Enabled = false;
                    btnFinish.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Each Cal method calls this with blue text before it starts its calibration.
        /// </summary>
        void SetPrompt(string msg, Color foreColor)
        {
            lblMsg.Text = msg;
            lblMsg.ForeColor = foreColor;
        }

        #endregion Utilities
    }
}

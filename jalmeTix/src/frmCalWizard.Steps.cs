/*
 * Runs the calibration wizard as a list of steps: InitStepData rebuilds the list from the camera
 * choices, keeping the first two entries. ApplyCurrentPage writes the page on screen into m_newCal
 * and marks its step complete, and LoadPage fills a page from m_newCal, so the calibration is the
 * state the pages share. m_newCal is created by applying the General page and stays null until
 * then, so LoadPage fills nothing before that. The orientation and robot handlers keep the
 * calibration's camera orientation matched to the robot and mounting options.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using beldaNor;

namespace jalmeTix
{
    public partial class frmCalWizard
    {
        #region Steps

        /// <summary>
        /// Rebuilds the steps after Orientation for the choices made so far, then loads the page of
        /// the current step from the calibration and sets the buttons. A standalone camera has
        /// target sequence, lens distortion, lamp and summary pages; a robot camera adds its local,
        /// reference, camera points, motion and, with an automatic reference, its parameters.
        /// </summary>
        private void InitStepData()
        {
            // Remembered before the rebuild because every entry past the first two is replaced by
            // a new object; null when the index is past the end. Anything set on the old entries,
            // such as Complete, is not carried over to the new ones.
            SStepData current = (m_steps.Count > m_stepIndex) ? m_steps[m_stepIndex] : null;
            bool robotCamera = optRobotCamera.Checked;

            // Keeps the first two entries and drops the rest; the list must already hold at least
            // two entries, or RemoveRange throws for a negative count.
            m_steps.RemoveRange(2, m_steps.Count - 2);
            m_steps.Add(new SStepData(ESteps.TargetSequence, 3));
            m_steps.Add(new SStepData(ESteps.LensDistort, 2));
            if (robotCamera)
            {
                m_steps.Add(new SStepData(ESteps.RobotLocal, 6));
                m_steps.Add(new SStepData(ESteps.ReferencePoint, 4));
                // chkAutoRef.Visible is set by LoadPage on the ReferencePoint page from the
                // calibration's CanAutoReference, so this step can appear only after that page has
                // been loaded.
                if (chkAutoRef.Visible && chkAutoRef.Checked)
                    m_steps.Add(new SStepData(ESteps.AutoRefParameters, 10));
                m_steps.Add(new SStepData(ESteps.CameraPoints, 8));
            }
            m_steps.Add(new SStepData(ESteps.Lamps, 7));
            if (robotCamera)
                m_steps.Add(new SStepData(ESteps.RobotMotion, 9));
            m_steps.Add(new SStepData(ESteps.Summary, 5));
            // The step shown stays the same kind of page when the list changes around it.
            if (current != null)
            {
                // Matches by step kind because the objects are new. Example: a robot camera with
                // automatic reference has eleven steps, with RobotMotion at index 9; after a
                // switch to standalone there are six steps and no RobotMotion, so nothing matches
                // and the index stays 9.
                for (int i = 0; i < m_steps.Count; i++)
                {
                    if (m_steps[i].Step == current.Step)
                    {
                        m_stepIndex = i;
                        break;
                    }
                }
            }
            // In that example index 9 is clamped to 5, the Summary page; this clamp also covers a
            // current step that was null.
            if (m_stepIndex >= m_steps.Count)
                m_stepIndex = m_steps.Count - 1;

            LoadPage(m_steps[m_stepIndex].Step);
            btnPrevious.Enabled = (m_stepIndex > 0);
            // Next needs a name and a later step, while Finish needs only a name and is enabled on
            // any page once one is entered; Enter presses Next until the last step, then Finish.
            btnNext.Enabled = (m_stepIndex < m_steps.Count - 1) && (txtName.Text.Length > 0);
            btnFinish.Enabled = (txtName.Text.Length > 0);
            AcceptButton = (m_stepIndex < m_steps.Count - 1) ? btnNext : btnFinish;
        }

        /// <summary>
        /// Fills the page of a step with the calibration's current values.
        /// </summary>
        private void LoadPage(ESteps step)
        {
            int i;

            // With no calibration yet, the page keeps whatever its controls already hold.
            if (m_newCal == null)
                return;
            switch (step)
            {
                case ESteps.TargetSequence:
                    FillSequenceCombo(cmbTargetSeq, m_newCal.TargetSequence, false);
                    break;
                case ESteps.LensDistort:
                    chkLensComp.Checked = m_newCal.DistCorrectEnabled;
                    FillSequenceCombo(cmbDistCorrectTargetSeq, m_newCal.DistCorrectTargetSequence, true);
                    break;
                case ESteps.RobotLocal:
                    // Clamped into the combo's items: a stored local of 12 with ten items selects
                    // index 9, and a negative one selects 0.
                    cmbRobotLocal.SelectedIndex = Math.Max(0, Math.Min(m_newCal.RobotLocal, cmbRobotLocal.Items.Count - 1));
                    break;
                case ESteps.ReferencePoint:
                    chkAutoRef.Visible = m_newCal.CanAutoReference;
                    optRefUpward.Checked = (m_newCal.ReferenceType == CCalib.EReferenceType.UpwardCamera);
                    // Set opposite to the upward option so exactly one reference option is
                    // checked, whatever the stored type is.
                    optRefTaught.Checked = !optRefUpward.Checked;
                    FillSequenceCombo(cmbUpwardTargetSeq, m_newCal.UpwardSequence, false);
                    chkTwoPointRef.Checked = m_newCal.TwoPointRef;
                    break;
                case ESteps.CameraPoints:
                    chkAutoCamPoints.Checked = m_newCal.AutoCamPoints;
                    break;
                case ESteps.Lamps:
                    FillLampCombo(cmbCalLamp, m_newCal.Lamp);
                    FillLampCombo(cmbUpCalLamp, m_newCal.UpwardLamp);
                    // Both lamp combos are refilled on every load; the upward lamp group is usable
                    // only with an upward-camera reference.
                    gboxUpwardLamp.Enabled = (m_newCal.ReferenceType == CCalib.EReferenceType.UpwardCamera);
                    txtCalLampDelay.Text = m_newCal.LampDelay.ToString();
                    break;
                case ESteps.RobotMotion:
                    txtRobotSpeed.Text = m_newCal.RobotSpeed.ToString();
                    txtRobotAccel.Text = m_newCal.RobotAccel.ToString();
                    txtMotionDelay.Text = m_newCal.MotionDelay.ToString();
                    // At most three decimals, so 3.14159 shows as 3.142 and 12.5 as 12.5; both
                    // this and the parse in ApplyCurrentPage use the current culture's separator.
                    txtMaxMoveDist.Text = m_newCal.MaxMoveDist.ToString("0.###");
                    cmbLJMMode.Items.Clear();
                    // Modes 0 to 8 are added in order, so item index equals mode value;
                    // ApplyCurrentPage relies on this by storing SelectedIndex as the mode.
                    for (i = 0; i <= 8; i++)
                        cmbLJMMode.Items.Add(i);
                    cmbLJMMode.SelectedIndex = Math.Max(0, Math.Min(m_newCal.LJMMode, 8));
                    chkApproPoint.Checked = m_newCal.ApproachPointEnabled;
                    break;
                case ESteps.AutoRefParameters:
                    // A stored mode other than these three leaves no option checked, and applying
                    // the page would then store Manual.
                    optRoughMode.Checked = (m_newCal.AutoRefMode == CCalib.EAutoRefMode.Rough);
                    optFineMode.Checked = (m_newCal.AutoRefMode == CCalib.EAutoRefMode.Fine);
                    optManualMode.Checked = (m_newCal.AutoRefMode == CCalib.EAutoRefMode.Manual);
                    break;
                case ESteps.Summary:
                    lblCameraFinish.Text = m_newCal.Camera.ToString();
                    lblCamOrient.Text = m_newCal.CameraOrientationName;
                    lblRefType.Text = m_newCal.IsRobotCameraCal ? m_newCal.ReferenceTypeName : "";
                    lblTargetSeqFinish.Text = m_newCal.TargetSequence;
                    break;
            }
        }

        /// <summary>
        /// Stores the page of the current step in the calibration; the General page creates the
        /// calibration. A value the calibration rejects is shown and the page stays.
        /// </summary>
        private bool ApplyCurrentPage()
        {
            int value;
            double dvalue;

            try
            {
                // An exception from any store, including a setter rejecting a value, goes to the
                // catch below, which shows its message and returns false without marking the step
                // complete; values stored before the failing one stay in the calibration.
                switch (m_steps[m_stepIndex].Step)
                {
                    case ESteps.General:
                        // The first pass through General creates the calibration once the name
                        // check passes; a non-zero result from CheckNewCalibName refuses the name
                        // and keeps the page.
                        if (m_newCal == null)
                        {
                            if (m_vision.CheckNewCalibName(txtName.Text, true) != 0)
                                return false;
                            // A null result leaves m_newCal null and keeps the page, so the next
                            // attempt tries to create the calibration again.
                            m_newCal = m_vision.CreateCalib(((SListItem)cmbCamera.SelectedItem).Value, m_vision.CurrentProject, txtName.Text, cmbCopyCal.Text, true);
                            if (m_newCal == null)
                                return false;
                        }
                        else
                        {
                            // On later passes the name is checked again only when it changed.
                            if (m_newCal.Name != txtName.Text)
                            {
                                if (m_vision.CheckNewCalibName(txtName.Text, true) != 0)
                                    return false;
                                m_newCal.Name = txtName.Text;
                            }
                            // An empty camera selection throws here, and the catch reports it.
                            m_newCal.Camera = ((SListItem)cmbCamera.SelectedItem).Value;
                        }
                        break;
                    case ESteps.Orientation:
                        // Only a robot camera takes the robot number; otherwise the calibration
                        // keeps whatever it had.
                        if (optRobotCamera.Checked)
                            m_newCal.RobotNumber = m_robotNumber;
                        m_newCal.CameraOrientation = SelectedOrientation();
                        break;
                    case ESteps.TargetSequence:
                        if (cmbTargetSeq.SelectedIndex < 0)
                        {
                            Utils.MsgBox(CCaptions.GetCaption((int)ECaptions.CalTargetSeqMissingMsg));
                            return false;
                        }
                        m_newCal.TargetSequence = cmbTargetSeq.Text;
                        break;
                    case ESteps.LensDistort:
                        m_newCal.DistCorrectEnabled = chkLensComp.Checked;
                        // The combo starts with "None", so choosing it stores the text "None";
                        // with compensation off the stored sequence is left as it was.
                        if (chkLensComp.Checked && cmbDistCorrectTargetSeq.SelectedIndex >= 0)
                            m_newCal.DistCorrectTargetSequence = cmbDistCorrectTargetSeq.Text;
                        break;
                    case ESteps.RobotLocal:
                        m_newCal.RobotLocal = cmbRobotLocal.SelectedIndex;
                        break;
                    case ESteps.ReferencePoint:
                        m_newCal.ReferenceType = optRefUpward.Checked ? CCalib.EReferenceType.UpwardCamera : CCalib.EReferenceType.TaughtPoint;
                        // The optional fields below are stored only when their controls apply: the
                        // upward sequence for an upward reference with a selection, tool and arm
                        // when their panel is enabled, and AutoReference when its box is shown.
                        if (optRefUpward.Checked && cmbUpwardTargetSeq.SelectedIndex >= 0)
                            m_newCal.UpwardSequence = cmbUpwardTargetSeq.Text;
                        if (panRefArmTool.Enabled)
                        {
                            m_newCal.RobotTool = cmbRobotTool.SelectedIndex;
                            m_newCal.RobotArm = cmbRobotArm.SelectedIndex;
                        }
                        m_newCal.TwoPointRef = chkTwoPointRef.Checked;
                        if (chkAutoRef.Visible)
                            m_newCal.AutoReference = chkAutoRef.Checked;
                        break;
                    case ESteps.CameraPoints:
                        m_newCal.AutoCamPoints = chkAutoCamPoints.Checked;
                        break;
                    case ESteps.Lamps:
                        // Item 0 is "None", so the index minus one gives the bit: "None" stores -1
                        // and item 4 stores bit 3, the inverse of FillLampCombo.
                        m_newCal.Lamp = cmbCalLamp.SelectedIndex - 1;
                        m_newCal.UpwardLamp = cmbUpCalLamp.SelectedIndex - 1;
                        // Text that does not parse leaves the stored value unchanged with no
                        // message; the motion and auto-reference fields below work the same way.
                        if (int.TryParse(txtCalLampDelay.Text, out value))
                            m_newCal.LampDelay = value;
                        break;
                    case ESteps.RobotMotion:
                        if (int.TryParse(txtRobotSpeed.Text, out value))
                            m_newCal.RobotSpeed = value;
                        if (int.TryParse(txtRobotAccel.Text, out value))
                            m_newCal.RobotAccel = value;
                        if (int.TryParse(txtMotionDelay.Text, out value))
                            m_newCal.MotionDelay = value;
                        if (double.TryParse(txtMaxMoveDist.Text, out dvalue))
                            m_newCal.MaxMoveDist = dvalue;
                        m_newCal.LJMMode = cmbLJMMode.SelectedIndex;
                        // An unchecked box clears the stored approach point; a checked one leaves
                        // it as it was.
                        if (!chkApproPoint.Checked)
                            m_newCal.ApproachPoint = "";
                        break;
                    case ESteps.AutoRefParameters:
                        // Manual is stored when neither Rough nor Fine is checked.
                        m_newCal.AutoRefMode = optRoughMode.Checked ? CCalib.EAutoRefMode.Rough : (optFineMode.Checked ? CCalib.EAutoRefMode.Fine : CCalib.EAutoRefMode.Manual);
                        if (double.TryParse(txtInitRotation.Text, out dvalue))
                            m_newCal.AutoRefInitRotation = dvalue;
                        if (double.TryParse(txtFinalRotation.Text, out dvalue))
                            m_newCal.AutoRefFinalRotation = dvalue;
                        if (double.TryParse(txtAutoRefTolerance.Text, out dvalue))
                            m_newCal.AutoRefTolerance = dvalue;
                        break;
                }
            }
            catch (Exception ex)
            {
                Utils.MsgBox(ex.Message);
                return false;
            }
            // Reached only when every store on the page succeeded.
            m_steps[m_stepIndex].Complete = true;
            return true;
        }

        /// <summary>
        /// The orientation the options show: standalone, or the robot camera's mounting. The
        /// mobile options are joints 2 and 4 of a SCARA robot, 5 and 6 of a six-axis robot.
        /// </summary>
        private CCalib.ECameraOrientation SelectedOrientation()
        {
            // The robot is asked about its axes only for a robot camera; a robot camera with no
            // other mounting option checked falls through to FixedDownward.
            bool sixAxis = optRobotCamera.Checked && m_vision.RCIF.get_RobotIsSixAxis(m_robotNumber);

            if (!optRobotCamera.Checked)
                return CCalib.ECameraOrientation.Standalone;
            if (optFixedUpward.Checked)
                return CCalib.ECameraOrientation.FixedUpward;
            if (optMobile1.Checked)
                return sixAxis ? CCalib.ECameraOrientation.MobileJ5 : CCalib.ECameraOrientation.MobileJ2;
            if (optMobile2.Checked)
                return sixAxis ? CCalib.ECameraOrientation.MobileJ6 : CCalib.ECameraOrientation.MobileJ4;
            return CCalib.ECameraOrientation.FixedDownward;
        }

        /// <summary>
        /// Lists the current project's sequences by name, optionally after "None", reading the
        /// project indexer from 1 to the sequence count. A name not in the list makes IndexOf
        /// return -1, which leaves nothing selected.
        /// </summary>
        private void FillSequenceCombo(ComboBox cmb, string selected, bool withNone)
        {
            int i;
            cmb.Items.Clear();
            if (withNone)
                cmb.Items.Add("None");
            for (i = 1; i <= m_vision.CurrentProject.Sequences.Count; i++)
                cmb.Items.Add(m_vision.CurrentProject[i].Name);
            cmb.SelectedIndex = cmb.Items.IndexOf(selected);
        }

        /// <summary>
        /// "None" then the output bits; output bit n is item n + 1.
        /// </summary>
        private void FillLampCombo(ComboBox cmb, int bit)
        {
            cmb.Items.Clear();
            cmb.Items.Add("None");
            foreach (string outputBit in m_vision.OutputBits)
                cmb.Items.Add(outputBit);
            // A bit of -1 or less selects "None", a bit past the listed outputs selects the last
            // one, and bit 3 selects item 4.
            cmb.SelectedIndex = Math.Max(0, Math.Min(bit + 1, cmb.Items.Count - 1));
        }

        #endregion

        #region Events

        /// <summary>
        /// The mounting picked for a robot camera; the calibration takes it when it exists.
        /// </summary>
        private void optOrientation_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton opt = sender as RadioButton;

            // Each change fires for the option turned off too; only the one turned on counts.
            if (opt != null && !opt.Checked)
                return;
            // With no calibration yet there is nothing to update; applying the Orientation page
            // stores the same value later.
            if (m_newCal != null)
            {
                try
                {
                    // A rejected orientation only shows the message; the checked option is not
                    // reset.
                    m_newCal.CameraOrientation = SelectedOrientation();
                }
                catch (Exception ex)
                {
                    Utils.MsgBox(ex.Message);
                }
            }
        }

        /// <summary>
        /// The robot whose camera is calibrated. A six-axis robot's mobile cameras are on joints 5
        /// and 6.
        /// </summary>
        private void cmbRobot_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbRobot.SelectedItem == null)
                return;
            // Stored first because SelectedOrientation asks this robot whether it is six-axis.
            m_robotNumber = ((SListItem)cmbRobot.SelectedItem).Value;
            m_robotType = m_vision.RCIF.get_RobotType(m_robotNumber);
            if (m_vision.RCIF.get_RobotIsSixAxis(m_robotNumber))
            {
                // The same caption is formatted with each mobile option's joint number.
                optMobile1.Text = string.Format(CCaptions.GetCaption(4475), 5);
                optMobile2.Text = string.Format(CCaptions.GetCaption(4475), 6);
            }
            else
            {
                optMobile1.Text = string.Format(CCaptions.GetCaption(4475), 2);
                optMobile2.Text = string.Format(CCaptions.GetCaption(4475), 4);
            }
            // The form is passed as sender, which is not a RadioButton, so the checked test is
            // skipped and the calibration is updated for the new robot: a checked optMobile1 gives
            // MobileJ2 on a robot that is not six-axis and MobileJ5 on a six-axis one.
            optOrientation_CheckedChanged(this, null);
        }

        #endregion
    }
}

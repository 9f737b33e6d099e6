/*
 * Drives a calibration wizard form: loading fills the camera, calibration, robot, tool, arm and
 * local combos, applies per-language layout offsets and seeds the step list; Next and Previous
 * then walk that list and select the tab each step names. Navigation shares m_steps, m_stepIndex,
 * m_newCal and m_vision, and each move re-runs InitStepData. Next and Finish act only after
 * ApplyCurrentPage accepts the page shown, and Cancel deletes a calibration once one exists. The
 * remaining handlers keep dependent controls enabled or disabled to match option and check boxes,
 * and filter typed characters in text boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using beldaNor;
using jalmeTix;

namespace jalmeTix
{
    /// <summary>
    /// Summary description for frmCalWizard.
    /// </summary>
    public partial class frmCalWizard : System.Windows.Forms.Form
    {
        #region Members

        /// <summary>
        /// Links one wizard step to the index of the tab page that displays it, so navigation
        /// selects tabs by the step's position in m_steps rather than by tab order.
        /// </summary>
        private class SStepData
        {
            public ESteps Step;
            public bool Complete;
            /// <summary>
            /// Index into tabWizard.Tabs; Load gives General tab 0 and Orientation tab 1.
            /// </summary>
            public int TabIndex;

            public SStepData(ESteps step, int tabIndex)
            {
                Step = step;
                Complete = false;
                TabIndex = tabIndex;
            }
        }
        /// <summary>
        /// Names each wizard page; Load seeds m_steps with only General and Orientation.
        /// </summary>
        private enum ESteps
        {
            General,
            Orientation,
            LensDistort,
            TargetSequence,
            RobotLocal,
            ReferencePoint,
            CameraPoints,
            Lamps,
            RobotMotion,
            Summary,
            AutoRefParameters
        };

        #endregion

        #region Init & dispose


        #endregion

        #region Events

        /// <summary>
        /// Load sets m_newCal to null, so cancelling before a calibration exists deletes nothing;
        /// otherwise the calibration is removed from m_vision by its name.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Remove calibration
            if (m_newCal != null)
                m_vision.DeleteCalib(m_newCal.Name);
            // Setting DialogResult on a modal form closes it with that result.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// The index-0 guard keeps the first step from going below zero; for example index 2
        /// becomes 1 and the tab stored in m_steps[1] is shown and reinitialised.
        /// </summary>
        private void btnPrevious_Click(object sender, System.EventArgs e)
        {
            if (m_stepIndex > 0)
            {
                m_stepIndex--;
                tabWizard.SelectedTab = tabWizard.Tabs[m_steps[m_stepIndex].TabIndex];
                InitStepData();
            }
        }

        /// <summary>
        /// Uses the same page check as Next, so when ApplyCurrentPage refuses the page the dialog
        /// stays open on it and no OK result is set.
        /// </summary>
        private void btnFinish_Click(object sender, System.EventArgs e)
        {
            if (!ApplyCurrentPage())
                return;

            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnNext_Click(object sender, System.EventArgs e)
        {	
            if (!ApplyCurrentPage())
                return;

            // The tab comes from the new step's TabIndex, so the order of m_steps, not the tab
            // strip order, sets the page sequence; Previous is enabled because at least one step
            // is now behind.
            m_stepIndex++;
            tabWizard.SelectedTab = tabWizard.Tabs[m_steps[m_stepIndex].TabIndex];
            InitStepData();
            btnPrevious.Enabled = true;
        }

        /// <summary>
        /// Builds the initial form state in a fixed order: captions and layout first, then step
        /// list and option defaults, then combo contents and selections, and last InitStepData for
        /// the first step.
        /// </summary>
        private void frmCalWizard_Load(object sender, System.EventArgs e)
        {
            int i;

            // Load captions
            CCaptions.LoadCaptions(Controls);
            this.Text = CCaptions.GetCaption(4471); // "Calibration Wizard"

            // Init data
            AcceptButton = btnNext;
            CancelButton = btnCancel;
            // Caps typed calibration names at 16 characters.
            txtName.MaxLength = 16;

            // Moves and widens controls for language IDs 1 to 3; any other ID keeps the designer
            // layout.
            switch (m_vision.LangID)
            {
                case 1:
                    lblRobotLocal.Left = 192;
                    btnApproPoint.Left = 332;
                    btnLocalWizard.Left = 212;
                    btnLocalWizard.Width = 110;
                    txtCalLampDelay.Left = 324;
                    lblCalLampDelayUnits.Left = 368;
                    gboxMobileFixedLamp.Width = 276;
                    cmbCalLamp.Left = 194;
                    gboxUpwardLamp.Width = 276;
                    cmbUpCalLamp.Left = 194;
                    lblCamPointsMsg.Left = 52;
                    chkAutoCamPoints.Left = 190;
                    lblLensDistortMsg.Left = 36;
                    break;
                case 2:
                    cmbRobot.Left = 150;
                    txtCalLampDelay.Left = 312;
                    lblCalLampDelayUnits.Left = 356;
                    cmbCalLamp.Left = 178;
                    cmbUpCalLamp.Left = 178;
                    gboxMobileFixedLamp.Width = 250;
                    gboxUpwardLamp.Width = 250;
                    cmbTargetSeq.Left = 182;
                    cmbDistCorrectTargetSeq.Left = 254;
                    lblRobotSpeed.Left -= 12;
                    lblRobotAccel.Left -= 12;
                    lblMotioDelay.Left -= 12;
                    chkApproPoint.Left -= 12;
                    lblMaxMoveDist.Left -= 12;
                    lblLJMMode.Left -= 12;
                    btnApproPoint.Left += 16;
                    break;
                case 3:
                    cmbRobot.Left = 160;
                    txtCalLampDelay.Left = 320;
                    lblCalLampDelayUnits.Left = 364;
                    cmbCalLamp.Left = 186;
                    cmbUpCalLamp.Left = 186;
                    gboxMobileFixedLamp.Width = 258;
                    gboxUpwardLamp.Width = 258;
                    cmbTargetSeq.Left = 200;
                    cmbDistCorrectTargetSeq.Left = 272;
                    break;
            }            

            // Form data
            m_newCal = null;
            // Defaults to robot 1 and the first step.
            m_robotNumber = 1;
            m_stepIndex = 0;
            // The list starts with two steps, General on tab 0 and Orientation on tab 1.
            m_steps = new List<SStepData>();
            m_steps.Add(new SStepData(ESteps.General, 0));
            m_steps.Add(new SStepData(ESteps.Orientation, 1));
            // If this changes the check state, optStandalone_CheckedChanged runs while m_newCal is
            // still null, so it only disables the robot controls and skips InitStepData.
            optStandalone.Checked = true;
            Utils.MyPerformScaling(this);
            CenterToParent();
            // The camera collection is read from 1 to Count; each item shows "number, name" and
            // carries the camera number, so camera 3 named Top appears as "3, Top".
            for (i = 1; i <= m_vision.Cameras.Count; i++)
            {
                CCamera camera = m_vision.Cameras[i];
                cmbCamera.Items.Add(new SListItem(
                    string.Format("{0}, {1}", camera.CameraNumber, camera.Name), camera.CameraNumber));
            }
            // Needs at least one camera, since selecting index 0 of an empty combo throws.
            cmbCamera.SelectedIndex = 0;

            // Sorting is turned on before items are added; the empty entry stays first because an
            // empty string sorts before any name.
            cmbCopyCal.Sorted = true;
            cmbCopyCal.Items.Add("");
            for (i = 1; i <= m_vision.Calibs.Count; i++)
                cmbCopyCal.Items.Add(m_vision.get_Calibs(i).Name);

            optMobile1.Text = string.Format(CCaptions.GetCaption(4475), 2);
            optMobile2.Text = string.Format(CCaptions.GetCaption(4475), 4);

            // Show already opened robot(s)
            if (m_vision.RCIF.IsControllerConnected && m_vision.RCIF.NumberOfRobots > 0)
            {
                // Robots are numbered from 1; each item shows "number, name" and carries that
                // number, the same form used when a connection is made later in
                // optRobotCamera_CheckedChanged.
                for (i = 1; i <= m_vision.RCIF.NumberOfRobots; i++)
                    cmbRobot.Items.Add(
                        new SListItem(string.Format("{0}, {1}", i, m_vision.RCIF.get_RobotName(i)), i));
                cmbRobot.SelectedIndex = 0;

                // Default fixed position
                optFixedUpward.Checked = true;
            }

            // Init tool & arm combos
            for (i = 0; i < 16; i++)
            {
                // Items 0 to 15 are added in order, so a combo's selected index equals the tool or
                // arm number it shows.
                cmbRobotTool.Items.Add(i);
                cmbCamPointsTool.Items.Add(i);
            }

            // Moving from no selection to index 0 raises SelectedIndexChanged, which leaves the
            // matching wizard buttons disabled because they are enabled only above index 0.
            cmbRobotTool.SelectedIndex = 0;
            cmbCamPointsTool.SelectedIndex = 0;
            for (i = 0; i < 16; i++)
            {
                cmbRobotArm.Items.Add(i);
                cmbCamPointsArm.Items.Add(i);
            }
            cmbRobotArm.SelectedIndex = 0;
            cmbCamPointsArm.SelectedIndex = 0;

            // Init local combos
            for (i = 0; i < 16; i++)
                cmbRobotLocal.Items.Add(i);
            // As with tools and arms, index 0 keeps btnLocalWizard disabled.
            cmbRobotLocal.SelectedIndex = 0;

            // Enable disable lens comp panel
            chkLensComp_CheckedChanged(this, null);

            // IME
            txtName.ImeMode = ImeMode.Disable;
            // Along with txtName, the lamp delay, motion delay, speed and acceleration boxes get
            // IME input turned off.
            txtCalLampDelay.ImeMode = ImeMode.Disable;
            txtMotionDelay.ImeMode = ImeMode.Disable;
            txtRobotSpeed.ImeMode = ImeMode.Disable;
            txtRobotAccel.ImeMode = ImeMode.Disable;

            // Init
            InitStepData();
        }

        /// <summary>
        /// Setting Cancel stops the form's default help-cursor mode, so the title-bar help button
        /// and F1 both open the same help topic directly.
        /// </summary>
        private void frmCalWizard_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            m_vision.ShowHelp(EVisionHelpIDs.VPhid_MAXMOVEDIST);
        }

        private void frmCalWizard_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            m_vision.ShowHelp(EVisionHelpIDs.VPhid_MAXMOVEDIST);
        }

        private void btnCalLensDistort_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Load calls this with a null event argument so the plate panel and distortion sequence
        /// controls start in step with the checkbox.
        /// </summary>
        private void chkLensComp_CheckedChanged(object sender, System.EventArgs e)
        {
            bool enab = chkLensComp.Checked;
            panCalPlate.Enabled = enab;
            btnCalLensDistort.Enabled = enab;
            lblDistCorrectTargetSeq.Enabled = enab;
            cmbDistCorrectTargetSeq.Enabled = enab;
        }

        /// <summary>
        /// Tool and arm fields are enabled when the reference is taught or the calibration is not
        /// mobile; this reads m_newCal, so it needs a calibration to exist.
        /// </summary>
        private void optRefTaught_CheckedChanged(object sender, System.EventArgs e)
        {
            bool enab = (optRefTaught.Checked || !m_newCal.IsMobile);
            lblRobotTool.Enabled = enab;
            cmbRobotTool.Enabled = enab;
            lblRobotArm.Enabled = enab;
            cmbRobotArm.Enabled = enab;
            
            // Autoref is visible only for Standalone and Fixed
            if (chkAutoRef.Visible)
                chkAutoRef.Enabled = true;
        }
        
        /// <summary>
        /// For a mobile calibration referenced upward with an empty upward sequence combo, an
        /// information message is shown; auto reference is disabled whenever the checkbox is
        /// visible.
        /// </summary>
        private void optRefUpward_CheckedChanged(object sender, System.EventArgs e)
        {
            bool enab = optRefUpward.Checked;
            lblUpwardTargetSeq.Enabled = enab;
            cmbUpwardTargetSeq.Enabled = enab;

            // Autoref is visible only for Standalone and Fixed
            if (chkAutoRef.Visible)
                chkAutoRef.Enabled = false;
            
            // Add workpiece to tool if reference upward and adding calplate for mobile....
            if (m_newCal.IsMobile && optRefUpward.Checked && cmbUpwardTargetSeq.Items.Count == 0)
                Utils.MsgBox(CCaptions.GetCaption(5119), MessageBoxIcon.Information);
        }

        /// <summary>
        /// An empty name disables both Next and Finish, so the first page cannot be applied without
        /// a name.
        /// </summary>
        private void txtName_TextChanged(object sender, System.EventArgs e)
        {
            btnNext.Enabled = (txtName.Text.Length > 0);
            btnFinish.Enabled = btnNext.Enabled;
        }

        /// <summary>
        /// Reacts only when the option becomes checked; once a calibration exists its orientation
        /// is set to standalone and the step data is rebuilt.
        /// </summary>
        private void optStandalone_CheckedChanged(object sender, System.EventArgs e)
        {
            if (optStandalone.Checked)
            {
                lblRobot.Enabled = false;
                cmbRobot.Enabled = false;
                gboxMountOrient.Enabled = false;
                if (m_newCal != null)
                {
                    m_newCal.CameraOrientation = CCalib.ECameraOrientation.Standalone;
                    InitStepData();
                }
            }
        }

        /// <summary>
        /// Reacts only when the option becomes checked; each path that gives up reverts to
        /// standalone and restores the default cursor before returning.
        /// </summary>
        private void optRobotCamera_CheckedChanged(object sender, System.EventArgs e)
        {
            if (optRobotCamera.Checked)
            {
                // Robot not yet connected
                if (!m_vision.RCIF.IsControllerConnected)
                {
                    if (Utils.AskYesNo(CCaptions.GetCaption(4472)) == DialogResult.No)
                    {
                        // Reverting raises optStandalone_CheckedChanged, which disables the robot
                        // controls again.
                        optStandalone.Checked = true;
                        return;
                    }

                    Utils.SetCursor(Cursors.WaitCursor);
                    // The robot combo is cleared and refilled only after a successful connect that
                    // reports at least one robot, so its list matches the controller just
                    // connected.
                    if (!m_vision.RCIF.ConnectToController(false))
                    {
                        optStandalone.Checked = true;
                        Utils.SetCursor(Cursors.Default);
                        return;
                    }

                    // No robot open in controller?
                    if (m_vision.RCIF.NumberOfRobots == 0)
                    {
                        optStandalone.Checked = true;
                        Utils.SetCursor(Cursors.Default);
                        Utils.MsgBox(CCaptions.GetCaption(4473));
                        return;
                    }

                    // Show already opened robot(s)
                    cmbRobot.Items.Clear();
                    if (m_vision.RCIF.NumberOfRobots > 0)
                    {
                        for (int i = 1; i <= m_vision.RCIF.NumberOfRobots; i++)
                            cmbRobot.Items.Add(
                                new SListItem(string.Format("{0}, {1}", i, m_vision.RCIF.get_RobotName(i)), i));
                        cmbRobot.SelectedIndex = 0;
                    }

                    Utils.SetCursor(Cursors.Default);
                }

                // Robot controls are enabled only when robots exist, then the orientation handler
                // and InitStepData run so the steps follow the new mode.
                if (m_vision.RCIF.NumberOfRobots > 0)
                {
                    lblRobot.Enabled = true;
                    cmbRobot.Enabled = true;
                    gboxMountOrient.Enabled = true;
                }
                optOrientation_CheckedChanged(this, null);

                InitStepData();
            }
        }

        /// <summary>
        /// Focus is set on Shown rather than Load because a control can only take focus once the
        /// form is visible.
        /// </summary>
        private void frmCalWizard_Shown(object sender, EventArgs e)
        {
            txtName.Focus();
        }

        /// <summary>
        /// Since index equals tool number, tool 0 keeps its wizard button disabled; the arm,
        /// camera-point and local handlers below follow the same rule.
        /// </summary>
        private void cmbRobotTool_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnToolWizard.Enabled = (cmbRobotTool.SelectedIndex > 0);
        }

        private void cmbRobotArm_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnArmWizard.Enabled = (cmbRobotArm.SelectedIndex > 0);
        }

        private void cmbCamPointsTool_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnCamPointsToolWiz.Enabled = (cmbCamPointsTool.SelectedIndex > 0);
        }

        private void cmbCamPointsArm_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnCamPointsArmWiz.Enabled = (cmbCamPointsArm.SelectedIndex > 0);
        }

        private void cmbRobotLocal_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnLocalWizard.Enabled = (cmbRobotLocal.SelectedIndex > 0);
        }

        private void chkApproPoint_CheckedChanged(object sender, EventArgs e)
        {
            btnApproPoint.Enabled = chkApproPoint.Checked;
        }

        /// <summary>
        /// Allows backspace and digits; any other key is replaced by '\0', so the character is not
        /// inserted.
        /// </summary>
        private void txtNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\b')
                return;
            if (!char.IsDigit(e.KeyChar))
                e.KeyChar = '\0';
        }
    
        /// <summary>
        /// Opens the approach point dialog for the calibration being built, with its enable
        /// checkbox hidden.
        /// </summary>
        private void btnApproPoint_Click(object sender, EventArgs e)
        {
            frmApproachPoint approachPoint = null;
            approachPoint = new frmApproachPoint(m_newCal);
            approachPoint.ShowEnableCheckbox = false;
            approachPoint.ShowDialog();
        }


        #region Wizard buttons

        /// <summary>
        /// These wizards act on the robot number stored in m_newCal, not on the current combo
        /// selection.
        /// </summary>
        private void btnToolWizard_Click(object sender, System.EventArgs e)
        {
            m_vision.RCIF.ToolWizard(m_newCal.RobotNumber);
        }

        private void btnArmWizard_Click(object sender, System.EventArgs e)
        {
            m_vision.RCIF.ArmWizard(m_newCal.RobotNumber);
        }

        private void btnLocalWizard_Click(object sender, System.EventArgs e)
        {
            m_vision.RCIF.LocalWizard(m_newCal.RobotNumber);
        }

        #endregion

        /// <summary>
        /// Copy, backspace, cut and undo pass through; paste passes only when
        /// CheckSeqOrCalPasteText accepts it at the caret position; typed characters must be
        /// alphanumeric or underscore, so "Cal_1" is accepted and "-" is dropped.
        /// </summary>
        private void txtName_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case (char)3: // Ctrl + C
                case (char)8: // Backspace
                case (char)24: // Ctrl + X
                case (char)26: // Ctrl + Z
                    return;
                case (char)22: // Ctrl + V
                    if (!m_vision.CheckSeqOrCalPasteText(txtName.SelectionStart))
                    {
                        e.KeyChar = '\0';
                        return;
                    }
                    return;
            }

            string test = e.KeyChar.ToString();
            if (!Utils.IsAlphaNumeric(e.KeyChar) && test != "_")
                e.KeyChar = '\0';
        }

        /// <summary>
        /// Copy, backspace, paste and cut pass through; other keys must be a digit or '.', so
        /// "12.5" can be typed but "-3" cannot.
        /// </summary>
        private void txtMaxMoveDist_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case (char)3: // Ctrl + C
                case (char)8: // Backspace
                case (char)22: // Ctrl + V
                case (char)24: // Ctrl + X
                    return;
            }

            string test = e.KeyChar.ToString();
            if (!char.IsDigit(e.KeyChar) && test != ".")
                e.KeyChar = '\0';
        }

        /// <summary>
        /// Manual mode unlocks the rotation and tolerance boxes and keeps whatever values they
        /// hold.
        /// </summary>
        private void optManualMode_CheckedChanged(object sender, EventArgs e)
        {
            if (optManualMode.Checked)
            {
                txtInitRotation.Enabled = true;
                txtFinalRotation.Enabled = true;
                txtAutoRefTolerance.Enabled = true;
            }
        }

        /// <summary>
        /// Fine and rough modes lock the boxes and fill them from CCalib constants; "0.###" shows
        /// at most three decimals, so 1.23456 reads "1.235" and 2.0 reads "2".
        /// </summary>
        private void optFineMode_CheckedChanged(object sender, EventArgs e)
        {
            if (optFineMode.Checked)
            {
                txtInitRotation.Enabled = false;
                txtInitRotation.Text = CCalib.AUTOREF_INITROT_FINE.ToString("0.###");
                txtFinalRotation.Enabled = false;
                txtFinalRotation.Text = CCalib.AUTOREF_FINALROT_FINE.ToString("0.###");
                txtAutoRefTolerance.Enabled = false;
                txtAutoRefTolerance.Text = CCalib.AUTOREF_TOLERANCE_DEFAULT.ToString("0.#");
            }
        }

        private void optRoughMode_CheckedChanged(object sender, EventArgs e)
        {
            if (optRoughMode.Checked)
            {
                txtInitRotation.Enabled = false;
                txtInitRotation.Text = CCalib.AUTOREF_INITROT_ROUGH.ToString("0.###");
                txtFinalRotation.Enabled = false;
                txtFinalRotation.Text = CCalib.AUTOREF_FINALROT_ROUGH.ToString("0.###");
                txtAutoRefTolerance.Enabled = false;
                txtAutoRefTolerance.Text = CCalib.AUTOREF_TOLERANCE_DEFAULT.ToString("0.#");
            }
        }

        /// <summary>
        /// Rotation boxes also accept '-', unlike the tolerance box below.
        /// </summary>
        private void txtInitRotation_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case (char)3: // Ctrl + C
                case (char)8: // Backspace
                case (char)22: // Ctrl + V
                case (char)24: // Ctrl + X
                    return;
            }

            string test = e.KeyChar.ToString();
            if (!char.IsDigit(e.KeyChar) && test != "." && e.KeyChar != '-')
                e.KeyChar = '\0';
        }

        private void txtFinalRotation_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case (char)3: // Ctrl + C
                case (char)8: // Backspace
                case (char)22: // Ctrl + V
                case (char)24: // Ctrl + X
                    return;
            }

            string test = e.KeyChar.ToString();
            if (!char.IsDigit(e.KeyChar) && test != "." && e.KeyChar != '-')
                e.KeyChar = '\0';
        }

        /// <summary>
        /// A hidden checkbox counts as unchecked; when visible and checked, the reference arm and
        /// tool panel and two-point reference are disabled and two-point reference is cleared.
        /// </summary>
        private void chkAutoRef_CheckedChanged(object sender, EventArgs e)
        {
            bool enab = !(chkAutoRef.Visible && chkAutoRef.Checked);
            panRefArmTool.Enabled = enab;
            chkTwoPointRef.Enabled = enab;
            if (!enab)
                chkTwoPointRef.Checked = false;
        }

        private void txtAutoRefTolerance_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case (char)3: // Ctrl + C
                case (char)8: // Backspace
                case (char)22: // Ctrl + V
                case (char)24: // Ctrl + X
                    return;
            }

            string test = e.KeyChar.ToString();
            if (!char.IsDigit(e.KeyChar) && test != ".")
                e.KeyChar = '\0';
        }

        #endregion

        /// <summary>
        /// Suppressing Shift+Insert means pasting from the keyboard goes through Ctrl+V, which
        /// txtName_KeyPress checks before letting it through.
        /// </summary>
        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert && e.Shift)
                e.SuppressKeyPress = true;
        }
    }
}

/*
 * Edits the conveyor tracking setup in a form. A tree lists each conveyor with fixed section
 * subnodes, and LoadConveyor copies the chosen conveyor into the form's controls. The shared flags
 * m_loading and m_dataChanged link LoadConveyor, DataChanged and IsApplyRestoreNeeded: filling
 * controls in code must not count as a user edit, and an unapplied edit blocks calibration.
 * ExecWizard runs the calibration dialog for the current conveyor, saves the tracking data and
 * reloads the form. btnAdd_Click creates a conveyor with the first free default name, adds its
 * tree node, loads it and saves.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using beldaNor;

namespace beldaTo
{
    partial class frmConveyorConfig : Form
    {
        #region Variables

        /// <summary>
        /// Looks up the current conveyor by m_currCnvIndex on every access. The Conveyors
        /// collection is addressed by 1-based conveyor numbers throughout this form, so the index
        /// must lie between 1 and Count.
        /// </summary>
        CConveyor m_currCnv
        {
            get
            {
                return AppMain.ConveyorTracking.Conveyors[m_currCnvIndex];
            }
        }

        #endregion

        #region Subroutines and Functions

        /// <summary>
        /// The node keys identify each settings section, while the visible text comes from
        /// captions. The track abort section is added only when the controller reports RC71
        /// support, so code that looks up "TrackAbortLine" can find no node on other controllers.
        /// </summary>
        private void AddConveyorSubnodes(TreeNode tNode)
        {
            tNode.Nodes.Add("General", CCaptions.GetCaption(3461));
            tNode.Nodes.Add("Preferences", CCaptions.GetCaption(3462));
            tNode.Nodes.Add("UpstreamLimit", CCaptions.GetCaption(2760));
            tNode.Nodes.Add("DownstreamLimit", CCaptions.GetCaption(2761));
            if (AppMain.Controller.SupportedVersions.RC71)
                tNode.Nodes.Add("TrackAbortLine", CCaptions.GetCaption(3800));
            tNode.Nodes.Add("AdjustConveyorZ", CCaptions.GetCaption(3803));
        }

        /// <summary>
        /// Returns true only when the user closes the wizard with OK and
        /// AppMain.ConveyorTracking.Save then succeeds. A cancelled wizard or a failed save returns
        /// false and leaves the form as it was.
        /// </summary>
        private bool ExecWizard(EConveyorCalibModes mode)
        {
            frmConveyorCalib fWizard = new beldaTo.frmConveyorCalib();

            fWizard.AppMain = AppMain;
            CConveyor currCnv = m_currCnv;
            fWizard.Conveyor = currCnv;
            fWizard.Mode = mode;
            // Both the robot list and the controller are switched to the conveyor's robot before
            // the dialog opens, so the wizard works against that robot.
            AppMain.Robots.CurrRobotNum = currCnv.RobotNumber;
            AppMain.Controller.CurrRobot = fWizard.Conveyor.RobotNumber;
            var fResult = fWizard.ShowDialog(this);
            var v = (fResult == DialogResult.OK);
            if (v)
            {
                v = AppMain.ConveyorTracking.Save();
                // The reload shows the calibration results just saved, for example the groups that
                // are enabled only for a calibrated conveyor.
                if (v)
                    LoadConveyor(m_currCnvIndex);
            }
            return v;
        }

        /// <summary>
        /// Calibration needs the edits applied first, and a vision conveyor needs its calibration
        /// sequence in the vision project.
        /// </summary>
        private bool CheckOKToCalibrateConveyor(int conveyorNumber)
        {
            // IsApplyRestoreNeeded already shows its own warning, so this returns false without a
            // second message.
            if (IsApplyRestoreNeeded())
                return false;
            CConveyor cnv = AppMain.ConveyorTracking.Conveyors[conveyorNumber];
            // The short-circuit `||` makes sure the vision indexer is never called with a null or
            // empty sequence name. Sensor conveyors skip this check.
            if (cnv.Type == EConveyorTypes.Vision && (string.IsNullOrEmpty(cnv.VisionCalSequence) || AppMain.VisionGuide.Vision[cnv.VisionCalSequence] == null))
            {
                Utils.MsgBox("No sequence was specified", System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// double.TryParse uses the current culture, and on failure it sets value to 0. The caller
        /// must test the returned bool and not the value.
        /// </summary>
        private bool GetDoubleValue(string txt, ref double value)
        {
            bool b = double.TryParse(txt, out value);
            if (!b)
            {
                // The wait cursor set by the caller is reset first, so the error box does not
                // appear under a busy cursor.
                Utils.SetCursor(System.Windows.Forms.Cursors.Default);
                Utils.MsgBox(CCaptions.GetCaption(3083));
            }
            return b;
        }

        /// <summary>
        /// Rebuilds the whole tree. Each conveyor node is keyed "Conveyor" plus its number and
        /// labelled with a caption formatted with that number, for example "Conveyor3" for conveyor
        /// 3.
        /// </summary>
        private void InitTree()
        {
            int conveyorNumber, n;
            TreeNode tNode;
            TreeNode conveyorsNode;

            // Keeps the selected node highlighted while focus is on the edit controls.
            treeConveyors.HideSelection = false;
            treeConveyors.Nodes.Clear();
            conveyorsNode = treeConveyors.Nodes.Add("Conveyors", CCaptions.GetCaption(2314));
            for (n = 1; n <= AppMain.ConveyorTracking.Conveyors.Count; n++)
            {
                conveyorNumber = n;
                tNode = conveyorsNode.Nodes.Add("Conveyor" + conveyorNumber.ToString(), string.Format(CCaptions.GetCaption(2313), n));
                AddConveyorSubnodes(tNode);
            }
        }

        /// <summary>
        /// Returns true, after warning the user, only when a tab is selected and an edit has not
        /// been applied. With no tab selected, pending edits do not block anything.
        /// </summary>
        private bool IsApplyRestoreNeeded()
        {
            if (tabConveyors.SelectedTab == null)
                return false;
            else if (m_dataChanged)
            {
                Utils.MsgBox(CCaptions.GetCaption(321), System.Windows.Forms.MessageBoxIcon.Warning);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Fills every control from conveyor conveyorNumber (1-based). m_loading stays true for the
        /// whole fill, so the DataChanged handler ignores the change events that the code itself
        /// causes.
        /// </summary>
        private void LoadConveyor(int conveyorNumber)
        {
            int labelCaptionID;
            int k, n, idx;
            string s;
            CConveyor currCnv;

            m_loading = true;
            gboxConveyor.Visible = true;
            gboxConveyor.Text = string.Format(CCaptions.GetCaption(2313), conveyorNumber);
            currCnv = AppMain.ConveyorTracking.Conveyors[conveyorNumber];
            gboxConveyor.Text = string.Format(CCaptions.GetCaption(3446), conveyorNumber);
            gboxPrefs.Text = string.Format(CCaptions.GetCaption(3447), conveyorNumber);
            gboxUpstreamLimit.Text = string.Format(CCaptions.GetCaption(3448), conveyorNumber, CCaptions.GetCaption(2760));
            gboxDownstreamLimit.Text = string.Format(CCaptions.GetCaption(3448), conveyorNumber, CCaptions.GetCaption(2761));
            gboxTrackAbort.Text = string.Format(CCaptions.GetCaption(3813), conveyorNumber);
            gboxAdjustZ.Text = string.Format(CCaptions.GetCaption(3814), conveyorNumber);
            gboxScaraAdjustOrient.Text = string.Format(CCaptions.GetCaption(3815), conveyorNumber);
            gbox6AxisAdjustOrient.Text = string.Format(CCaptions.GetCaption(3816), conveyorNumber);
            // Every settings group except the basic conveyor group needs calibration data, so all
            // of them follow the Calibrated flag.
            gboxPrefs.Enabled = currCnv.Calibrated;
            gboxUpstreamLimit.Enabled = currCnv.Calibrated;
            gboxDownstreamLimit.Enabled = currCnv.Calibrated;
            gboxTrackAbort.Enabled = currCnv.Calibrated;
            gboxAdjustZ.Enabled = currCnv.Calibrated;
            gboxScaraAdjustOrient.Enabled = currCnv.Calibrated;
            gbox6AxisAdjustOrient.Enabled = currCnv.Calibrated;
            txtName.Text = currCnv.Name;
            // Selects the robot and the encoder entries whose SListItem.Value matches the
            // conveyor. If nothing matches, the previous selection is left as it was.
            for (k = 0; k < cmbRobot.Items.Count; k++)
            {
                if (((SListItem)cmbRobot.Items[k]).Value == currCnv.RobotNumber)
                {
                    cmbRobot.SelectedIndex = k;
                    break;
                }
            }
            for (k = 0; k < cmbEncoder.Items.Count; k++)
            {
                if (((SListItem)cmbEncoder.Items[k]).Value == currCnv.EncoderNumber)
                {
                    cmbEncoder.SelectedIndex = k;
                    break;
                }
            }
            {
                var rb = currCnv.RobotNumber;
                // Warns when the stored robot or encoder number is higher than the count the
                // controller reports.
                if (rb > AppMain.Robots.Count)
                {
                    Utils.MsgBox(string.Format(CCaptions.GetCaption(3930), rb, currCnv.ConveyorNumber));
                }
                var robInfo = AppMain.Robots[currCnv.RobotNumber];
                var encNum = currCnv.EncoderNumber;
                if (encNum > AppMain.Controller.ConveyorEncoders.Count)
                {
                    Utils.MsgBox(string.Format(CCaptions.GetCaption(3931), encNum, currCnv.ConveyorNumber));
                }
            }
            // Index 0 is a fixed entry with value 0, and the current conveyor itself is left out
            // of the list. Example: with 4 conveyors, current 2 and downstream 4, the items are
            // [fixed,1,3,4] and idx becomes 3. If DownstreamConveyor matches no entry, idx stays
            // 0.
            idx = 0;
            cmbDownstream.Items.Clear();
            cmbDownstream.Items.Add(new SListItem(CCaptions.GetCaption(1501), 0));
            n = 1;
            for (k = 1; k <= AppMain.ConveyorTracking.Conveyors.Count; ++k)
            {
                if (k != currCnv.ConveyorNumber)
                {
                    int k1 = k;
                    cmbDownstream.Items.Add(new SListItem(k1.ToString(), k));
                    if (k == currCnv.DownstreamConveyor)
                        idx = n;
                    ++n;
                }
            }
            cmbDownstream.SelectedIndex = idx;
            if (currCnv.Type == EConveyorTypes.Vision)
            {
                optVision.Checked = true;
                // The sequence name is matched without regard to case. When the vision guide is
                // disabled, the combo selection is not changed.
                if (AppMain.VisionGuide.Enabled)
                {
                    for (k = 0; k < cmbVisionSequence.Items.Count; k++)
                    {
                        if (string.Compare((string)cmbVisionSequence.Items[k], currCnv.VisionCalSequence, true) == 0)
                        {
                            cmbVisionSequence.SelectedIndex = k;
                            break;
                        }
                    }
                }
            }
            else
                optSensor.Checked = true;
            if (!currCnv.Calibrated)
                labelCaptionID = 2321;
            else
                labelCaptionID = 2320;
            lblCalibrated.Text = CCaptions.GetCaption(labelCaptionID);
            btnCalResults.Enabled = currCnv.Calibrated;
            // The same pair of option buttons means two things. For straight motion it is level or
            // tilted orientation; for circular motion it is CW (optOrientLevel) or the other
            // direction (optOrientTilted).
            if (currCnv.MotionType == EConveyorMotionTypes.Straight)
            {
                optStraight.Checked = true;
                if (currCnv.Orientation == EConveyorOrientation.Level)
                    optOrientLevel.Checked = true;
                else
                    optOrientTilted.Checked = true;
            }
            else
            {
                optCircular.Checked = true;
                if (currCnv.CircularDirection == EConveyorCircularDirection.CW)
                    optOrientLevel.Checked = true;
                else
                    optOrientTilted.Checked = true;
            }
            // An uncalibrated conveyor shows blank or unchecked values in place of its stored
            // ones.
            chkSorted.Checked = currCnv.Calibrated ? currCnv.Sorted : false;
            s = currCnv.Calibrated ? string.Format("{0:0.000}", currCnv.QueReject) : "";
            txtQueReject.Text = s;
            chkSingAvoid.Checked = currCnv.Calibrated ? currCnv.TrackAvoidSingularity : false;
            // Circular limits take a single angle, so the Y and second-point fields are hidden.
            // The X1 box and its unit label move to fixed, DPI-scaled positions, and the unit
            // becomes degrees.
            if (currCnv.MotionType == EConveyorMotionTypes.Circular)
            {
                chkUpDiag.Visible = false;
                lblUpX1.Visible = false;
                lblUpY1.Visible = false;
                lblUpX2.Visible = false;
                lblUpY2.Visible = false;
                txtUpX1.Left = Utils.ScaleX(100);
                txtUpX2.Visible = false;
                txtUpY2.Visible = false;
                txtUpY1.Visible = false;
                lblUpMM1.Text = "deg";
                lblUpMM1.Left = Utils.ScaleX(170);
                lblUpMM2.Visible = false;
                chkDownDiag.Visible = false;
                lblDownX1.Visible = false;
                lblDownY1.Visible = false;
                lblDownX2.Visible = false;
                lblDownY2.Visible = false;
                lblDownMM2.Visible = false;
                lblDownMM1.Text = "deg";
                lblDownMM1.Left = Utils.ScaleX(170);
                txtDownX1.Left = Utils.ScaleX(100);
                txtDownX2.Visible = false;
                txtDownY2.Visible = false;
                txtDownY1.Visible = false;
                lblQueRejectUnits.Text = "mm";
            }
            else
            {
                chkUpDiag.Visible = true;
                lblUpX1.Visible = true;
                lblUpY1.Visible = true;
                lblUpX2.Visible = true;
                lblUpY2.Visible = true;
                // Straight limits use two X/Y points. The first-row controls are lined up again
                // under the second-row ones, which undoes the move made for circular conveyors.
                txtUpX1.Left = txtUpX2.Left;
                txtUpX2.Visible = true;
                txtUpY2.Visible = true;
                txtUpY1.Visible = true;
                lblUpMM1.Text = "mm";
                lblUpMM1.Left = lblUpMM2.Left;
                lblUpMM2.Visible = true;
                chkDownDiag.Visible = true;
                lblDownX1.Visible = true;
                lblDownY1.Visible = true;
                lblDownX2.Visible = true;
                lblDownY2.Visible = true;
                txtDownX1.Left = txtDownX2.Left;
                txtDownX2.Visible = true;
                txtDownY2.Visible = true;
                txtDownY1.Visible = true;
                lblDownMM1.Text = "mm";
                lblDownMM1.Left = lblDownMM2.Left;
                lblDownMM2.Visible = true;
                lblQueRejectUnits.Text = "mm";
                chkUpDiag.Checked = currCnv.DiagonalUpstreamExists;
                chkDownDiag.Checked = currCnv.DiagonalDownstreamExists;
            }
            txtUpDiagOffset.Text = string.Format("{0:0.000}", currCnv.DiagonalUpstreamOffset);
            txtDownDiagOffset.Text = string.Format("{0:0.000}", currCnv.DiagonalDownstreamOffset);
            // The click handlers are called directly with null event args, so the enabled and
            // visible state that depends on the diagonal checkboxes updates for the loaded values.
            chkUpDiag_Click(this, null);
            chkDownDiag_Click(this, null);
            txtConveyorZ.Text = currCnv.Calibrated ? string.Format("{0:0.000}", currCnv.LocalZ) : "";
            // Track abort lines exist only for straight conveyors. A diagonal line is shown as two
            // X/Y points, and a parallel line is a single value in the X1 box.
            if (currCnv.MotionType == EConveyorMotionTypes.Straight)
            {
                chkEnableTrackAbort.Enabled = true;
                chkEnableTrackAbort.Checked = currCnv.AbortLineExists;
                // Called directly so the controls that depend on the checkbox follow the value set
                // in code.
                chkEnableTrackAbort_CheckedChanged(this, null);
                chkDiagTrackAbort.Checked = currCnv.DiagonalAbortLineExists;
                chkDiagTrackAbort_CheckedChanged(this, null);
                if (currCnv.DiagonalAbortLineExists)
                {
                    txtTrackAbortX1.Text = string.Format("{0:0.000}", currCnv.TrackAbortLineX1);
                    txtTrackAbortY1.Text = string.Format("{0:0.000}", currCnv.TrackAbortLineY1);
                    txtTrackAbortX2.Text = string.Format("{0:0.000}", currCnv.TrackAbortLineX2);
                    txtTrackAbortY2.Text = string.Format("{0:0.000}", currCnv.TrackAbortLineY2);
                }
                else
                {
                    txtTrackAbortX1.Text = currCnv.Calibrated ? string.Format("{0:0.000}", currCnv.ParallelTrackAbortLine) : "";
                }
                txtDiagTrackAbortOffset.Text = string.Format("{0:0.000}", currCnv.DiagonalTrackAbortOffset);
                txtTrackAbortZ.Text = currCnv.Calibrated ? string.Format("{0:0.000}", currCnv.TrackAbortZ) : "";
            }
            else
            {
                // For circular conveyors the checkbox is cleared and locked, and the coordinate
                // boxes are emptied.
                chkEnableTrackAbort.Checked = false;
                chkEnableTrackAbort.Enabled = false;
                chkEnableTrackAbort_CheckedChanged(this, null);
                txtTrackAbortX1.Text = "";
                txtTrackAbortY1.Text = "";
                txtTrackAbortX2.Text = "";
                txtTrackAbortY2.Text = "";
                txtTrackAbortZ.Text = "";
            }
            btnDownTeach.Enabled = currCnv.Calibrated;
            btnUpTeach.Enabled = currCnv.Calibrated;
            btnAdjustZ.Enabled = currCnv.Calibrated;
            // Delete is offered only for the conveyor with the highest number, so conveyor numbers
            // stay contiguous from 1.
            btnDelete.Enabled = (conveyorNumber == AppMain.ConveyorTracking.Conveyors.Count);
            btnCalibrate.Enabled = true;
            m_loading = false;
        }

        /// <summary>
        /// Shared change handler for the edit controls. After a real user edit, the actions that
        /// need saved data (add, delete, calibrate, teach) stay disabled until Apply or Restore.
        /// m_dataChanged is what makes IsApplyRestoreNeeded block calibration.
        /// </summary>
        private void DataChanged(Object sender, EventArgs e)
        {
            if (!m_loading)
            {
                btnApply.Enabled = true;
                btnRestore.Enabled = true;
                btnAdd.Enabled = false;
                btnDelete.Enabled = false;
                btnCalibrate.Enabled = false;
                btnDownTeach.Enabled = false;
                btnUpTeach.Enabled = false;
                m_dataChanged = true;
            }
        }

        #endregion

        #region Event handlers

        private void btnAdd_Click(System.Object sender, System.EventArgs e)
        {
            int n, m, conveyorNumber;
            string conveyorName;
            bool nameInUse;
            TreeNode conveyorsNode;
            TreeNode tNode;
            CConveyor conveyorInfo;

            // Adding needs at least one encoder and one robot, and the number of conveyors is
            // capped at 16.
            if (AppMain.Controller.ConveyorEncoders.Count == 0)
                Utils.MsgBox(CCaptions.GetCaption(862), System.Windows.Forms.MessageBoxIcon.Information);
            else if (AppMain.Robots.Count == 0)
                Utils.MsgBox(CCaptions.GetCaption(1942), System.Windows.Forms.MessageBoxIcon.Information);
            else if (AppMain.ConveyorTracking.Conveyors.Count == 16)
                Utils.MsgBox(CCaptions.GetCaption(2315), System.Windows.Forms.MessageBoxIcon.Information);
            else
            {
                Utils.SetCursor(System.Windows.Forms.Cursors.WaitCursor);
                // Tries "Conveyor 1", "Conveyor 2", and so on until no existing conveyor has that
                // name. Example: with names "Conveyor 1" and "Conveyor 3", m=1 is taken and m=2 is
                // free, so the result is "Conveyor 2".
                m = 0;
                do {
                    m += 1;
                    conveyorName = string.Format("Conveyor {0}", m);
                    nameInUse = false;
                    n = 1;
                    while (n <= AppMain.ConveyorTracking.Conveyors.Count && !nameInUse)
                    {
                        string nn = AppMain.ConveyorTracking.Conveyors[n].Name;
                        if ((nn != "") && (nn == conveyorName))
                            nameInUse = true;
                        n++;
                    }
                } while (nameInUse);
                m_noConveyorLabel.Visible = false;
                conveyorInfo = new CConveyor();
                conveyorInfo.Name = conveyorName;
                // The new conveyor takes the robot and encoder currently selected in the combos,
                // which show the previous conveyor's values, if any.
                if (cmbRobot.SelectedIndex >= 0)
                    conveyorInfo.RobotNumber = ((SListItem)cmbRobot.SelectedItem).Value;
                if (cmbEncoder.SelectedIndex >= 0)
                    conveyorInfo.EncoderNumber = ((SListItem)cmbEncoder.SelectedItem).Value;
                AppMain.ConveyorTracking.Conveyors.Add(conveyorInfo);
                // The conveyor number is read from the object after Add, and it becomes both the
                // current index and the number shown in the new tree node.
                conveyorNumber = conveyorInfo.ConveyorNumber;
                m_currCnvIndex = conveyorNumber;
                LoadConveyor(conveyorNumber);
                conveyorsNode = treeConveyors.Nodes["Conveyors"];
                n = m_currCnvIndex;
                {
                    var len = n;
                    // The node key puts a space between "Conveyor" and the number.
                    tNode = conveyorsNode.Nodes.Add("Conveyor " + len.ToString(), string.Format(CCaptions.GetCaption(2313), n));
                }
                AddConveyorSubnodes(tNode);
                // Selecting the General subnode moves the tree to the new conveyor. The tracking
                // data is saved straight away, so the added conveyor is stored without pressing
                // Apply.
                treeConveyors.SelectedNode = tNode.Nodes["General"];
                AppMain.ConveyorTracking.Save();
                Utils.SetCursor(System.Windows.Forms.Cursors.Default);
            }
        }

        #endregion
    }
}

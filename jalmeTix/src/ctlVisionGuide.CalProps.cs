/*
 * Lays out the sequence, object and calibration tabs whenever the tab control is resized, and
 * handles mouse and button events on the three property grids and the picture box. Double-clicking
 * a calibration property with choices steps to its next choice and sends it through the same
 * verify handler the grid uses. Right-clicking the selected row of any grid opens the defaults
 * popup when that property differs from its default. Button clicks in the calibration grid
 * dispatch on the row's property code to open the approach point dialog, run distortion
 * correction, or teach the robot U offset. After teaching the U offset, the earlier sequence, the
 * live and color display, and the zoom are restored. STeachCalData holds one teach-calibration
 * point and flags whether its step is one of the listed At180 steps.
 */
using System;
using ProcessClient;
using Infragistics.Win.UltraWinTabControl;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using PropGrid70;
using AxPropGrid70;

namespace jalmeTix
{
    public partial class ctlVisionGuide : ctlVisionGuideBase
    {
        /// <summary>
        /// One teach-calibration point: its step, point index and caption ID, plus a Complete flag
        /// that starts false.
        /// </summary>
        private class STeachCalData
        {
            public ETeachCalPointSteps Step;
            public int PointIndex;
            public bool Complete;
            public int CaptionID;
            public bool Is180Point;

            public STeachCalData(ETeachCalPointSteps step, int pointIndex, int captionID)
            {
                Step = step;
                PointIndex = pointIndex;
                CaptionID = captionID;

                // Is180Point is worked out once here from the step, so assigning Step later does
                // not update it.
                switch (Step)
                {
                    case ETeachCalPointSteps.RefAt180:
                    case ETeachCalPointSteps.TopLeftAt180:
                    case ETeachCalPointSteps.TopCenterAt180:
                    case ETeachCalPointSteps.TopRightAt180:
                    case ETeachCalPointSteps.MiddleLeftAt180:
                    case ETeachCalPointSteps.CenterAt180:
                    case ETeachCalPointSteps.MiddleRightAt180:
                    case ETeachCalPointSteps.BottomLeftAt180:
                    case ETeachCalPointSteps.BottomCenterAt180:
                        Is180Point = true;
                        break;
                    default:
                        Is180Point = false;
                        break;
                }
            }
        };

        #region protected methods

        #endregion

        #region private event handlers

        /// <summary>
        /// Each control is stretched to the page width minus twice its Left, so its right margin
        /// matches its left; for example w = 300 and Left = 8 give a width of 284.
        /// </summary>
        private void tabVision_Resize(object sender, System.EventArgs e)
        {
            int w = tabVision.TabPageSize.Width;
            int h = tabVision.TabPageSize.Height;

            // A zero width happens while the tab is being hidden or shown, and laying out against
            // it would give negative sizes.
            if (w == 0)
            {
                return;     // messing around with tab visible so ignore
            }

            // position controls for sequence tab
            cmbSeq.Width = w - cmbSeq.Left * 2;
            dgSeqProps.Width = w - dgSeqProps.Left * 2;
            dgSeqResults.Width = w - dgSeqResults.Left * 2;
            panSteps.Width = w - panSteps.Left * 2;

            // command buttons
            btnChangeOrder.Top = h - btnChangeOrder.Height - 6;

            // On this tab the results grid starts 10 pixels above half the page height, while on
            // the object and calibration tabs it starts 10 pixels below.
            dgSeqResults.Top = h / 2 - 10;
            // Rows shown fill the gap down to the results grid, less 12 pixels and one spare row;
            // for example result top 290, props top 30 and row height 20 give (290 - 30 - 12) / 20
            // - 1 = 11.
            dgSeqProps.VisibleRows = (dgSeqResults.Top - dgSeqProps.Top - 12) / dgSeqProps.RowHeight - 1;

            // The steps panel fills the space between the results grid and the change-order button
            // with 10-pixel gaps, so btnChangeOrder.Top must already be set.
            panSteps.Top = dgSeqResults.Top + dgSeqResults.Height + 10;
            panSteps.Height = btnChangeOrder.Top - panSteps.Top - 10;

            // position controls for object tab
            cmbObj.Width = w - cmbObj.Left * 2;
            dgObjProps.Width = w - dgObjProps.Left * 2;
            dgObjResults.Width = w - dgObjResults.Left * 2;

            // command buttons
            btnRunObject.Top = h - btnRunObject.Height - 6;
            btnTeach.Top = h - btnTeach.Height - 6;
            // Right-aligns the teach button, using the run button's left offset as the right
            // margin.
            btnTeach.Left = w - btnTeach.Width - btnRunObject.Left;

            dgObjResults.Top = h / 2 + 10;
            dgObjProps.VisibleRows = (dgObjResults.Top - dgObjProps.Top - 12) / dgObjProps.RowHeight - 1;
            // The results grid takes the rows that fit above the buttons, so the button tops are
            // set first.
            dgObjResults.VisibleRows = (btnRunObject.Top - dgObjResults.Top - 12) / dgObjResults.RowHeight - 1;

            // position controls for camera tab
            cmbCal.Width = w - cmbCal.Left * 2;
            dgCalProps.Width = w - dgCalProps.Left * 2;
            dgCalResults.Width = w - dgCalResults.Left * 2;

            // command buttons
            btnCalibrate.Top = h - btnCalibrate.Height - 6;
            btnTeachPoints.Top = h - btnTeachPoints.Height - 6;
            // Right-aligns the calibrate button, mirroring the teach-points button's left margin.
            btnCalibrate.Left = w - btnCalibrate.Width - btnTeachPoints.Left;

            dgCalResults.Top = h / 2 + 10;
            dgCalProps.VisibleRows = (dgCalResults.Top - dgCalProps.Top - 12) / dgCalProps.RowHeight - 1;
            dgCalResults.VisibleRows = (btnCalibrate.Top - dgCalResults.Top - 12) / dgCalResults.RowHeight - 1;
        }

        /// <summary>
        /// Cycles the current calibration property to its next choice, wrapping to the first after
        /// the last.
        /// </summary>
        private void dgCalProps_DblClick(object sender, System.EventArgs e)
        {
            int row;
            string value;

            row = dgCalProps.Row;
            // Clicks outside the property rows are ignored.
            if (row < 0 || row > m_calProps.Count - 1)
            {
                return;
            }

            // Nothing changes in run mode, in read-only mode or while a sequence runs.
            if (CheckRunMode() ||
                Vision.CheckReadOnly() ||
                Vision.CheckSequenceRunning())
            {
                return;
            }

            // Only properties with a choice list qualify, and password-styled rows are skipped.
            if (!m_calProps[row].HasChoices ||
                dgCalProps.get_ValueStyle(row) == PropGrid70.pgValueStyle.pgValueStylePassword)
            {
                return;
            }

            value = dgCalProps.get_Value(row);
            int choiceCount = m_calProps[row].GetChoiceCount();
            int choiceIndex = m_calProps[row].GetChoiceIndexByName(value);
            // A grid value that is not one of the choices leaves the property as it is.
            if (choiceIndex < 0)
            {
                return;
            }

            // Wraps around; with 3 choices, index 2 becomes 3, which resets to 0.
            choiceIndex++;
            if (choiceIndex >= choiceCount)
            {
                choiceIndex = 0;
            }
            value = m_calProps[row].GetChoiceNameByIndex(choiceIndex);
            dgCalProps.set_Value(row, value);
            // Calls the verify handler directly with a built event, so the new value is checked
            // and applied just as a choice picked in the grid would be.
            AxPropGrid70._DPropGridEvents_VerifyChoiceEvent ev = new AxPropGrid70._DPropGridEvents_VerifyChoiceEvent(row, value, true);
            dgCalProps_VerifyChoice(sender, ev);
        }

        /// <summary>
        /// Right-click (button 2) handler for the sequence grid; it needs a current sequence.
        /// </summary>
        private void dgSeqProps_MouseDownEvent(object sender, AxPropGrid70._DPropGridEvents_MouseDownEvent e)
        {
            int row = 0;
            bool changed = false;

            if (e.button == 2 && Vision.CurrentSequence != null)
            {
                row = dgSeqProps.Row;
                // The row under the pointer must be the selected row, so right-clicking another
                // row opens no menu.
                if (row >= 0 && row == dgSeqProps.GetRowFromXY(e.x, e.y))
                {
                    // The popup only appears when the property has a default and its value differs
                    // from it.
                    changed = m_seqProps[row].HasDefaultValue && !m_seqProps[row].IsDefaultValue;
                    if (changed)
                    {
                        EnableUserCmd("mnuItemSetDefault", changed);
                        tbarMgrVision.ShowPopup("mnuDefaults");
                    }
                }
            }
        }

        /// <summary>
        /// Same right-click defaults popup as the sequence grid, but it needs a current sequence
        /// with a current object.
        /// </summary>
        private void dgObjProps_MouseDownEvent(object sender, AxPropGrid70._DPropGridEvents_MouseDownEvent e)
        {
            int row = 0;
            bool changed = false;

            if (e.button == 2 && Vision.CurrentSequence != null && Vision.CurrentSequence.CurrentObject != null)
            {
                row = dgObjProps.Row;
                if (row >= 0 && row == dgObjProps.GetRowFromXY(e.x, e.y))
                {
                    changed = m_objProps[row].HasDefaultValue && !m_objProps[row].IsDefaultValue;
                    if (changed)
                    {
                        EnableUserCmd("mnuItemSetDefault", changed);
                        tbarMgrVision.ShowPopup("mnuDefaults");
                    }
                }
            }
        }

        /// <summary>
        /// Same right-click defaults popup for the calibration grid; it needs a current
        /// calibration.
        /// </summary>
        private void dgCalProps_MouseDownEvent(object sender, AxPropGrid70._DPropGridEvents_MouseDownEvent e)
        {
            int row = 0;
            bool changed = false;

            if (e.button == 2 && Vision.CurrentCalib != null)
            {
                row = dgCalProps.Row;
                if (row >= 0 && row == dgCalProps.GetRowFromXY(e.x, e.y))
                {
                    changed = m_calProps[row].HasDefaultValue && !m_calProps[row].IsDefaultValue;
                    if (changed)
                    {
                        EnableUserCmd("mnuItemSetDefault", changed);
                        tbarMgrVision.ShowPopup("mnuDefaults");
                    }
                }
            }
        }

        private void picVision_MouseLeaveEvent(object sender, System.EventArgs e)
        {
            picVision.Mouse.PictureVision_MouseLeave();
        }

        /// <summary>
        /// Runs the action for the button on the selected calibration property, chosen by its
        /// PropCode; other codes do nothing.
        /// </summary>
        private void dgCalProps_BtnClick(object sender, AxPropGrid70._DPropGridEvents_BtnClickEvent e)
        {
            int row,
                code;
            CCalib calib = null;
            CVisionSequence seq = null;
            frmCalRobotUOffset frmUOffset = null;
            byte zoom;
            byte showColor;
            bool conn = false;

            frmApproachPoint frmAppPt = null;

            if (Vision.CheckReadOnly())
            {
                return;
            }

            row = dgCalProps.Row;
            code = m_calProps[row].PropCode;
            switch (code)
            {
                case 1825:
                    // The approach point dialog opens only after a controller connection succeeds.
                    conn = Vision.RCIF.ConnectToController(true);
                    if (!conn)
                    {
                        break;
                    }

                    frmAppPt = new frmApproachPoint(Vision.CurrentCalib);
                    frmAppPt.ShowDialog();
                    break;
                case 6754:
                    calib = Vision.CurrentCalib;
                    // After distortion correction, the sequence selection handler is called again
                    // with null arguments to reload the view, and then the results grid is
                    // refreshed.
                    calib.CalDistortionCorrection(true);
                    cmbSeq_SelectedIndexChanged(this, null);
                    UpdateCalResults();
                    break;

                case 16450:
                    conn = Vision.RCIF.ConnectToController(true);
                    if (!conn)
                    {
                        break;
                    }

                    calib = Vision.CurrentCalib;
                    // Teaching the U offset needs an existing camera and a finished camera
                    // calibration; otherwise a message is shown and nothing else happens.
                    if (!Vision.CameraExists(calib.Camera))
                    {
                        beldaNor.Utils.MsgBox(Vision.RCIF.GetErrorMsg(7529), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        break;
                    }

                    if (!calib.CalComplete)
                    {
                        beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3899), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand); // cannot determine uoffset without first doing a camera calibration
                        break;
                    }

                    // Video is off and the current sequence is saved while the dialog runs, and
                    // both are put back afterwards whatever the result.
                    seq = Vision.CurrentSequence;               // save old sequence
                    VideoEnabled = false;
                    frmUOffset = new frmCalRobotUOffset(calib);
                    DialogResult result = frmUOffset.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        // On OK the calibration's new RobotUOffset is copied into the property,
                        // flagged as changed in both the data and the grid, and the grid is
                        // reloaded.
                        m_calProps[row].PropValue = calib.RobotUOffset;
                        m_calProps.GetData(m_calProps[row].PropCode).Changed = true;
                        dgCalProps.set_ValueChanged(row, true);
                        LoadCalProps(true);
                    }
                    Vision.CurrentSequence = seq;                           // restore old sequence as current
                    VideoEnabled = true;

                    // turn live and color back on so can see properly
                    zoom = (byte)(((bool)IsToolbarItemChecked("Freeze")) ? 0 : 1);          // 1 = live, 0 = freeze/show last
                    // With Freeze unchecked, zoom is 1 and live display turns on; with it checked,
                    // zoom is 0.
                    picVision.ShowLive = zoom != 0;
                    showColor = (byte)(((bool)IsToolbarItemChecked("Color")) ? 0 : 1);           // 1 = use colors, 0 = monochrome
                    Vision.ShowColor = showColor != 0;
                    // The stored zoom is reapplied and the design is redrawn, and the current
                    // object's step is made active again in the mouse handler.
                    SetZoom(m_zoom);
                    if (Vision.CurrentSequence != null)
                    {
                        Vision.CurrentSequence.DrawDesign();
                        if (Vision.CurrentSequence.CurrentObject != null)
                        {
                            picVision.Mouse.ActivateObject(Vision.CurrentSequence.CurrentObject.StepNumber);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Leaving the picture ends a move of the model origin by returning the object to ShowModel
        /// or ActiveDesign, depending on the mouse's ShowModel.
        /// </summary>
        private void picVision_Leave(object sender, System.EventArgs e)
        {
            if (Vision.Mouse != null &&
                Vision.CurrentSequence != null &&
                Vision.CurrentSequence.CurrentObject != null)
            {
                if (Vision.CurrentSequence.CurrentObject.Mode == CVisionObject.EMode.MoveModelOrg)
                {
                    Vision.CurrentSequence.CurrentObject.Mode = Vision.Mouse.ShowModel ? CVisionObject.EMode.ShowModel : CVisionObject.EMode.ActiveDesign;
                }
                picVision.Refresh();
            }
            // Cleared on every leave, even when no object is active.
            m_processObjectKeys = false;
        }
        #endregion
    }
}

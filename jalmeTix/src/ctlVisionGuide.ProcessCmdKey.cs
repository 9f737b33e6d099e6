/*
 * Implements part of a vision-guide user control: a Mode setter that reshapes the tabs for
 * teaching points, a VideoEnabled setter that attaches or detaches the picture box from the Vision
 * video pipeline, a refresh of the robot status panel, and keyboard nudging of the current vision
 * object. Arrow keys go through ProcessCmdKey only while m_processObjectKeys is set. They move the
 * search window, the model window, the model origin or a per-type point, in steps of 1, or 10 with
 * Shift. Shared state lives in fields such as m_videoEnabled, m_showingModel, m_initializing and
 * the Vision object, read by several members here.
 */
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using beldaNor;
using pg = PropGrid70;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.InteropServices;
namespace jalmeTix
{
    public partial class ctlVisionGuide : ctlVisionGuideBase
    {
        #region Methods

        /// <summary>
        /// Only the TeachPoints case changes the UI. Every other mode is just stored in m_mode and
        /// read back by the getter.
        /// </summary>
        [Browsable(false)]
        public override EModes Mode
        {
            set
            {
                m_mode = value;
                switch (m_mode)
                {
                    case EModes.TeachPoints:
                        // Teaching points hides the sequence, object and calibration tabs and
                        // forces the Jog tab to the front before the calibration teach points are
                        // shown.
                        tabVision.Tabs[(int)ETabIndex.Seq].Visible = false;
                        tabVision.Tabs[(int)ETabIndex.Obj].Visible = false;
                        tabVision.Tabs[(int)ETabIndex.Cal].Visible = false;
                        tabVision.SelectedTab = tabVision.Tabs[(int)ETabIndex.Jog];
                        ShowCalTeachPoints(true);
                        break;
                }
            }
            get
            {
                return m_mode;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override bool VideoEnabled
        {
            set
            {
                try
                {
                    // With no Vision object the setter does nothing at all, so m_videoEnabled
                    // keeps its old value.
                    if (Vision != null)
                    {
                        if (value == true)
                        {
                            Vision.VideoDisplays.Primary = this.picVision;
                            // Video is only switched on when at least one sequence exists.
                            // Otherwise value is forced to false below, so asking for true with
                            // zero sequences leaves m_videoEnabled false.
                            if (Vision.Sequences.Count > 0)
                            {
                                picVision.VideoEnabled = true;
                                picVision.SuspendNewVideo = false;
                                // In edit mode always select the same sequence and object after returning from run mode.
                                // In run mode, keep the current sequence and object.  Otherwise, when the Vision object ChangedAtRuntime
                                // flag is true, reload the current model.
                                if ((Vision.RCIF.RunMode == false) || (MdiMode == false))
                                {
                                    // The sequence is re-selected only when none is current or the
                                    // current one differs from the one picked in cmbSeq. A
                                    // matching sequence is left alone, and so is its current
                                    // object.
                                    if ((Vision.CurrentSequence == null) || (Vision.CurrentSequence.SequenceNumber != GetSelectedSequence().SequenceNumber))
                                    {
                                        if (Vision.ChangedAtRuntime)
                                            Vision.Load();
                                        if (cmbSeq.SelectedIndex >= 0)
                                        {
                                            Vision.CurrentSequence = GetSelectedSequence();
                                            // The combo index is zero-based but the sequence
                                            // indexer is offset by one. For example, a selected
                                            // object at index 0 becomes CurrentSequence[1].
                                            if (cmbObj.SelectedIndex >= 0)
                                                Vision.CurrentSequence.CurrentObject = Vision.CurrentSequence[cmbObj.SelectedIndex + 1];
                                        }
                                    }
                                }
                                // The camera follows whichever sequence ended up current, whether
                                // it was just re-selected or kept from run mode.
                                if (Vision.CurrentSequence != null)
                                    Vision.CurrentCamera = Vision.CurrentSequence.Camera;
                                // When a model is being shown the zoom is not reapplied, which
                                // leaves the model view's own scaling in place.
                                if (m_showingModel == false)
                                    SetZoom(m_zoom);
                                picVision.RuntimeGraphicsOnly = false;
                                if ((Vision.RCIF.RunMode == false) || (MdiMode == false))
                                {
                                    if (m_showingModel == false)
                                    {
                                        // A sequence whose images come from a file has no live
                                        // stream. It takes one snapshot, turns off live display
                                        // and flags a new frame so the still image gets painted.
                                        // Camera sources show live video unless the Freeze toolbar
                                        // button is checked.
                                        if ((Vision.CurrentSequence != null) && (Vision.CurrentSequence.ImageSource == CVisionSequence.EImageSource.File))
                                        {
                                            Vision.CurrentSequence.Snapshot();
                                            picVision.ShowLive = false;
                                            picVision.NewVideoReady = true;
                                        }
                                        else
                                            picVision.ShowLive = !IsToolbarItemChecked("Freeze");
                                    }
                                }
                                // Subscribing only on the false-to-true transition keeps a
                                // repeated true from adding the handler twice. The disable branch
                                // likewise unsubscribes only when video had been enabled.
                                if (m_videoEnabled == false)
                                    Vision.VideoSizeChanged += VideoSizeChanged;
                            }
                            else
                                value = false;
                        }
                        else
                        {
                            if (m_videoEnabled)
                                Vision.VideoSizeChanged -= VideoSizeChanged;
                            // Disabling suspends new frames and hides the size handles but leaves
                            // the primary display assignment as it is.
                            picVision.SuspendNewVideo = true;
                            picVision.HideSizeHandles();
                        }
                        // Stores the possibly overridden value. If any earlier step throws, this
                        // line is skipped and m_videoEnabled keeps its previous state.
                        m_videoEnabled = value;
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the Vision calls are logged through RCIF rather than
                    // propagated to the caller that set the property.
                    Vision.RCIF.LogError(ex);
                }
            }
            get
            {
                return m_videoEnabled;
            }
        }

        /// <summary>
        /// Display the robot configuration, status, available motion controls (e.g., motor and power), and free/lock joint
        /// buttons.
        /// </summary>
        public override void UpdateRobotStatus()
        {
            int nCurRobot = 0;
            int nCurArm = 0;
            int nCurTool = 0;
            int nCurLocal = 0;
            bool canMotorOn = false;
            bool hasCalibMark = false;
            bool isMotorOn = false;
            bool isHighSpeed = false;
            bool[] isFree = null;
            // Nothing is refreshed until the robot tab's controls have been set up.
            if (m_robotTabInitialized == false)
                return;
            // Setting SelectedIndex and Checked below raises the controls' change events. The flag
            // stays true for the whole refresh and is cleared only at the end.
            m_initializing = true;
            Vision.RCIF.GetRobotStatus(ref nCurRobot, ref nCurArm, ref nCurTool, ref nCurLocal, ref canMotorOn, ref hasCalibMark, ref isMotorOn, ref isHighSpeed, ref isFree);
            // Robot numbers are one-based and the combo is zero-based, so robot 1 selects index 0.
            cmbRobot.SelectedIndex = nCurRobot - 1;
            // The arm, tool and local combos hold their numbers as boxed ints, so a match is
            // searched by value. With items 0, 1, 2 and nCurArm 2, index 2 is selected. If no item
            // matches, the previous selection stays.
            for (int i = 0, loopTo = cmbArm.Items.Count - 1; i <= loopTo; i++)
            {
                if ((int)cmbArm.Items[i] == nCurArm)
                {
                    cmbArm.SelectedIndex = i;
                    break;
                }
            }
            for (int i = 0, loopTo1 = cmbTool.Items.Count - 1; i <= loopTo1; i++)
            {
                if ((int)cmbTool.Items[i] == nCurTool)
                {
                    cmbTool.SelectedIndex = i;
                    break;
                }
            }
            for (int i = 0, loopTo2 = cmbLocal.Items.Count - 1; i <= loopTo2; i++)
            {
                if ((int)cmbLocal.Items[i] == nCurLocal)
                {
                    cmbLocal.SelectedIndex = i;
                    break;
                }
            }
            // The calibration button is shown only when the robot reports a calibration mark. It
            // is enabled further down only when motors are on and no joint is free.
            btnMcal.Visible = hasCalibMark;
            // Update the motor on/off and power high/low buttons and the lock/free joint buttons.
            btnMotorOn.Enabled = canMotorOn;
            btnMotorOff.Enabled = isMotorOn;
            // The active motor state is highlighted. Motor on paints On yellow and resets Off to
            // the system color, and motor off paints Off light green and resets On.
            if (isMotorOn)
            {
                btnMotorOff.UseVisualStyleBackColor = true;
                btnMotorOff.BackColor = SystemColors.Control;
                btnMotorOn.BackColor = Color.Yellow;
            }
            else
            {
                btnMotorOn.UseVisualStyleBackColor = true;
                btnMotorOn.BackColor = SystemColors.Control;
                btnMotorOff.BackColor = Color.LightGreen;
            }
            // Power buttons work only with motors on, and the button for the current speed is
            // disabled. For example, at high speed High is disabled and yellow while Low is
            // enabled. With motors off both are disabled and reset to default colors.
            if (isMotorOn)
            {
                btnPowerHigh.Enabled = !isHighSpeed;
                btnPowerLow.Enabled = isHighSpeed;
                if (isHighSpeed)
                {
                    btnPowerLow.UseVisualStyleBackColor = true;
                    btnPowerLow.BackColor = SystemColors.Control;
                    btnPowerHigh.BackColor = Color.Yellow;
                }
                else
                {
                    btnPowerHigh.UseVisualStyleBackColor = true;
                    btnPowerHigh.BackColor = SystemColors.Control;
                    if (isMotorOn)
                        btnPowerLow.BackColor = Color.LightGreen;
                    else
                    {
                        btnPowerLow.BackColor = SystemColors.Control;
                        btnPowerLow.UseVisualStyleBackColor = true;
                    }
                }
            }
            else
            {
                btnPowerHigh.Enabled = false;
                btnPowerLow.Enabled = false;
                btnPowerHigh.UseVisualStyleBackColor = true;
                btnPowerHigh.BackColor = SystemColors.Control;
                btnPowerLow.UseVisualStyleBackColor = true;
                btnPowerLow.BackColor = SystemColors.Control;
            }
            bool hasFreeJoint = false;

            // Display free joints.
            for (int i = 0, loopTo3 = isFree.Length - 1; i <= loopTo3; i++)
            {
                m_chkFreeJoints[i].Enabled = isMotorOn;
                m_chkFreeJoints[i].Checked = isFree[i];
                if (m_chkFreeJoints[i].Checked)
                    hasFreeJoint = true;
            }

            // Enable buttons conditionally.
            btnFreeAll.Enabled = isMotorOn && isFree.Length > 0;
            btnLockAll.Enabled = isMotorOn && isFree.Length > 0;
            // Homing and calibration are blocked while any joint is free, as well as when motors
            // are off.
            btnHome.Enabled = isMotorOn && hasFreeJoint == false;
            btnMcal.Enabled = isMotorOn && hasFreeJoint == false;
            isFree = null;
            m_initializing = false;
        }


        /// <summary>
        /// Handles arrow keys for nudging the current vision object before the focused control sees
        /// them. A key counts as handled only when one of the move calls runs. Everything else,
        /// including Delete, is passed on to the base implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            int delta;
            bool processed;
            CVisionObject @object = null;
            processed = false;
            // The default step is one unit. Shift raises it to ten below.
            delta = 1;
            if (m_processObjectKeys)
            {
                // Delete removes the current object unless a model is being shown or the vision
                // data is read-only. The key is still passed on afterwards, since processed stays
                // false.
                if (keyData == Keys.Delete && !Vision.ShowingModel)
                {
                    if (!Vision.CheckReadOnly())
                        DeleteObject(true);
                }

                @object = Vision.CurrentSequence.CurrentObject;
                // With no current object, key processing is turned off until something sets
                // m_processObjectKeys again, and the key goes to the base class.
                if (@object == null)
                {
                    m_processObjectKeys = false;
                    return base.ProcessCmdKey(ref msg, keyData);
                }
                // The Shift bit is cleared so the switches below can compare against plain
                // Keys.Left and so on. Shift+Left becomes Keys.Left with delta 10 and moves the
                // search window left by 10.
                if ((keyData & Keys.Shift) == Keys.Shift)
                {
                    delta = 10;
                    // remove the shift key
                    keyData &= ~Keys.Shift;
                }
                else
                    delta = 1;
                // Search-window moves apply to objects that have a search window or are one of the
                // listed types. The mouse must also be in search-window move mode. Left/Right
                // change the left edge and Up/Down the top, with negative deltas moving left or
                // up.
                if (@object.HasSearchWindow || (@object.ObjectType == EObjectTypes.V_IMAGEOP) || (@object.ObjectType == EObjectTypes.V_DEFECTFINDER) || (@object.ObjectType == EObjectTypes.V_LINEFINDER) || (@object.ObjectType == EObjectTypes.V_FRAME) || (@object.ObjectType == EObjectTypes.V_COLORMATCH))
                {
                    if (Vision.Mouse.MoveType == CVGMouse.EMoveTypes.SearchWin)
                    {
                        // movement keys
                        switch (keyData)
                        {
                            case Keys.Left:
                                {
                                    MoveWin(EVisionProps.VP_SWLEFT, -delta);
                                    processed = true;
                                    break;
                                }

                            case Keys.Up:
                                {
                                    MoveWin(EVisionProps.VP_SWTOP, -delta);
                                    processed = true;
                                    break;
                                }

                            case Keys.Right:
                                {
                                    MoveWin(EVisionProps.VP_SWLEFT, delta);
                                    processed = true;
                                    break;
                                }

                            case Keys.Down:
                                {
                                    MoveWin(EVisionProps.VP_SWTOP, delta);
                                    processed = true;
                                    break;
                                }
                        }
                    }
                }
                // These checks are independent, not else-if, but the move type matches at most
                // one of the window branches.
                if (@object.HasModelWindow && Vision.Mouse.MoveType == CVGMouse.EMoveTypes.ModelWin)
                {
                    // Same arrow mapping as the search window, applied to the model window's left
                    // and top.
                    switch (keyData)
                    {
                        case Keys.Left:
                            {
                                MoveWin(EVisionProps.VP_MWLEFT, -delta);
                                processed = true;
                                break;
                            }

                        case Keys.Up:
                            {
                                MoveWin(EVisionProps.VP_MWTOP, -delta);
                                processed = true;
                                break;
                            }

                        case Keys.Right:
                            {
                                MoveWin(EVisionProps.VP_MWLEFT, delta);
                                processed = true;
                                break;
                            }

                        case Keys.Down:
                            {
                                MoveWin(EVisionProps.VP_MWTOP, delta);
                                processed = true;
                                break;
                            }
                    }
                }
                // This else goes with the model-origin check only. The per-type center and point
                // moves below run only when no window move above has handled the key.
                if (@object.HasModelWindow && Vision.Mouse.MoveType == CVGMouse.EMoveTypes.ModelOrg)
                {
                    // In model-origin mode the arrows shift the origin's X and Y through MoveXY
                    // rather than MoveWin.
                    switch (keyData)
                    {
                        case Keys.Left:
                            {
                                MoveXY(EVisionProps.VP_MODELORGX, -delta);
                                processed = true;
                                break;
                            }

                        case Keys.Up:
                            {
                                MoveXY(EVisionProps.VP_MODELORGY, -delta);
                                processed = true;
                                break;
                            }

                        case Keys.Right:
                            {
                                MoveXY(EVisionProps.VP_MODELORGX, delta);
                                processed = true;
                                break;
                            }

                        case Keys.Down:
                            {
                                MoveXY(EVisionProps.VP_MODELORGY, delta);
                                processed = true;
                                break;
                            }
                    }
                }
                else if (!processed)
                {
                    // Fallback moves chosen by object type. Calibration, arc finder and arc
                    // inspector objects move their center, edge objects move X/Y, and blob and
                    // line finder objects move their first point X1/Y1. Other types leave the key
                    // unhandled.
                    switch (@object.ObjectType)
                    {
                        case EObjectTypes.V_CAL:
                        case EObjectTypes.V_ARCFINDER:
                        case EObjectTypes.V_ARCINSPECTOR:
                            {
                                switch (keyData)
                                {
                                    case Keys.Left:
                                        {
                                            MoveXY(EVisionProps.VP_CENTERX, -delta);
                                            processed = true;
                                            break;
                                        }

                                    case Keys.Up:
                                        {
                                            MoveXY(EVisionProps.VP_CENTERY, -delta);
                                            processed = true;
                                            break;
                                        }

                                    case Keys.Right:
                                        {
                                            MoveXY(EVisionProps.VP_CENTERX, delta);
                                            processed = true;
                                            break;
                                        }

                                    case Keys.Down:
                                        {
                                            MoveXY(EVisionProps.VP_CENTERY, delta);
                                            processed = true;
                                            break;
                                        }
                                }

                                break;
                            }

                        case EObjectTypes.V_EDGE:
                            {
                                switch (keyData)
                                {
                                    case Keys.Left:
                                        {
                                            MoveXY(EVisionProps.VP_X, -delta);
                                            processed = true;
                                            break;
                                        }

                                    case Keys.Up:
                                        {
                                            MoveXY(EVisionProps.VP_Y, -delta);
                                            processed = true;
                                            break;
                                        }

                                    case Keys.Right:
                                        {
                                            MoveXY(EVisionProps.VP_X, delta);
                                            processed = true;
                                            break;
                                        }

                                    case Keys.Down:
                                        {
                                            MoveXY(EVisionProps.VP_Y, delta);
                                            processed = true;
                                            break;
                                        }
                                }

                                break;
                            }

                        case EObjectTypes.V_BLOB:
                        case EObjectTypes.V_LINEFINDER:
                            {
                                switch (keyData)
                                {
                                    case Keys.Left:
                                        {
                                            MoveXY(EVisionProps.VP_X1, -delta);
                                            processed = true;
                                            break;
                                        }

                                    case Keys.Up:
                                        {
                                            MoveXY(EVisionProps.VP_Y1, -delta);
                                            processed = true;
                                            break;
                                        }

                                    case Keys.Right:
                                        {
                                            MoveXY(EVisionProps.VP_X1, delta);
                                            processed = true;
                                            break;
                                        }

                                    case Keys.Down:
                                        {
                                            MoveXY(EVisionProps.VP_Y1, delta);
                                            processed = true;
                                            break;
                                        }
                                }

                                break;
                            }
                    }
                }
            }
            // Returning true stops the key from reaching the focused control. Otherwise the base
            // class handles it normally.
            if (processed)
                return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Display the most recently added calibration.
        /// </summary>
        private void AppendCalibList()
        {
            // Calibrations are addressed by a one-based index, so the count is also the index of
            // the newest entry. With three calibrations, get_Calibs(3) is listed and selected.
            int nItem = Vision.Calibs.Count;
            cmbCal.SelectedIndex = cmbCal.Items.Add(new SListItem(Vision.get_Calibs(nItem).Name, nItem));
            tabVision.SelectedTab = tabVision.Tabs[(int)ETabIndex.Cal];
            // Having at least one calibration is what makes deleting one possible, so the
            // toolbar's DeleteCal tool is enabled here.
            tbarMgrVision.Tools["DeleteCal"].SharedProps.Enabled = true;
            // Teaching points needs a connected system, so the button stays disabled in offline
            // mode.
            btnTeachPoints.Enabled = Vision.OffLineMode == false;
        }

        /// <summary>
        /// Display the most recently added object and its associated sequence.
        /// </summary>
        private void AppendObjectList()
        {
            // The object count is the one-based number of the newly added object. With four
            // objects, item 4 is added and combo index 3 is selected.
            int nItem = Vision.CurrentSequence.Objects.Count;

            cmbObj.Items.Add(MakeObjectListItem(nItem));
            cmbObj.SelectedIndex = nItem - 1;
            tabVision.SelectedTab = tabVision.Tabs[(int)ETabIndex.Obj];
            // The step grid is reloaded after the selection change so it reflects the new object.
            LoadStepGrid();
            EnableVisButtons(true);
            // Reordering needs at least two objects.
            btnChangeOrder.Enabled = nItem > 1;
        }

        private void CheckToolbarItem(string name, [MarshalAs(UnmanagedType.U1)] bool @checked)
        {
            StateButtonTool tool = null;
            // The named tool must be a StateButtonTool, otherwise the cast throws
            // InvalidCastException. A missing name fails in the toolbar's tool lookup.
            tool = (StateButtonTool)tbarMgrVision.Tools[name];
            tool.Checked = @checked;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool CheckRunMode()
        {
            // Blocks only when the control is hosted in MDI mode and run mode is active. It then
            // shows a message from the caption table and returns true. In every other case it
            // returns false without any message.
            if (MdiMode && m_runMode)
            {
                Utils.MsgBox(beldaNor.CCaptions.GetCaption(2286));
                return true;
            }
            return false;
        }
        #endregion
    }
}

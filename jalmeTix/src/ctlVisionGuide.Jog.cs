/*
 * Handles the jogging, robot-command and layout events of the vision guide control, passing each
 * user action to Vision.RCIF or to the current sequence. The jog mode combo relabels, repositions
 * and enables the jog buttons for joint or world jogging. The distance boxes, mode change, radio
 * options and jog mouse-down share the m_jogDistChanged flag, so pending distance edits are
 * committed through SetJogDist before they are used. A jog starts on a left mouse-down and may be
 * stopped by another press or by mouse-up; m_currJogButton and m_jogInCycle carry state between
 * those handlers. Several handlers return early while m_initializing is set, and the resize
 * handlers fit the image area to the video aspect ratio and zoom.
 */
namespace jalmeTix;

using System;
using System.Drawing;
using System.Windows.Forms;
using beldaNor;

public partial class ctlVisionGuide : ctlVisionGuideBase
{
    /// <summary>
    /// Switches Vision.RCIF between joint jogging (item value 1) and world jogging (any other
    /// value) and rebuilds the jog panel to match: distance labels, button captions, arrow images,
    /// button positions and enabled states. Joint enable states come from get_EnabledJoints with a
    /// zero-based joint index, so J1 is 0 and J6 is 5.
    /// </summary>
    private void cmbJogMode_SelectedIndexChanged(object sender, EventArgs e)
    {
        SolneLinType robotType;
        int jogMode;
        SListItem item = null;

        // A pending edit in the distance boxes is committed before RCIF.JogMode changes, so
        // SetJogDist still runs while the previous mode is set.
        if (m_jogDistChanged)
            SetJogDist();

        item = (SListItem)cmbJogMode.SelectedItem;
        jogMode = item.Value;
        Vision.RCIF.JogMode = jogMode;
        robotType = Vision.RCIF.RobotType;

        if (jogMode == 1)
        {
            // Joint jogging...
            if (robotType == SolneLinType.Cartesian)
            {
                // Cartesian robots get J1 and J2 distances in mm; every other robot type labels
                // them in degrees.
                lblJogDist1.Text = "J1 (mm)";
                lblJogDist2.Text = "J2 (mm)";
            }
            else
            {
                lblJogDist1.Text = "J1 (deg)";
                lblJogDist2.Text = "J2 (deg)";
            }
            // J3 is labelled in degrees only for SixAxis and N robots; all other types, Scara and
            // Cartesian included, label it in mm.
            if (robotType == SolneLinType.SixAxis || robotType == SolneLinType.N)
                lblJogDist3.Text = "J3 (deg)";
            else
                lblJogDist3.Text = "J3 (mm)";
            lblJogDist4.Text = "J4 (deg)";
            lblJogDist5.Text = "J5 (deg)";
            lblJogDist6.Text = "J6 (deg)";

            // Non-Cartesian robots show -J1 with image 4 on the up button, while Cartesian robots
            // keep +J1 with image 0; the left, right and down buttons below follow the same
            // pairing of images 0/1 or 4/5.
            if (robotType == SolneLinType.Cartesian)
            {
                btnJogUp.ImageIndex = 0;
                btnJogUp.Text = "+J1";
            }
            else
            {
                btnJogUp.ImageIndex = 4;
                btnJogUp.Text = "-J1";
            }
            // In joint mode the four arrow buttons move into two columns: Up and Left under the U+
            // column, Right and Down under the V+ column, lined up with the Z+ and Z- rows. World
            // mode later restores them from the saved m_jog*Location points.
            btnJogUp.Left = btnJogUPlus.Left;
            btnJogUp.Top = btnJogZPlus.Top;
            btnJogUp.Enabled = Vision.RCIF.get_EnabledJoints(0);

            if (robotType == SolneLinType.Cartesian)
            {
                btnJogLeft.ImageIndex = 1;
                btnJogLeft.Text = "-J1";
            }
            else
            {
                btnJogLeft.ImageIndex = 5;
                btnJogLeft.Text = "+J1";
            }
            btnJogLeft.Left = btnJogUPlus.Left;
            btnJogLeft.Top = btnJogZMinus.Top;
            btnJogLeft.Enabled = Vision.RCIF.get_EnabledJoints(0);

            if (robotType == SolneLinType.Cartesian)
            {
                btnJogRight.ImageIndex = 0;
                btnJogRight.Text = "+J2";
            }
            else
            {
                btnJogRight.ImageIndex = 4;
                btnJogRight.Text = "-J2";
            }
            btnJogRight.Left = btnJogVPlus.Left;
            btnJogRight.Top = btnJogZPlus.Top;
            btnJogRight.Enabled = Vision.RCIF.get_EnabledJoints(1);

            if (robotType == SolneLinType.Cartesian)
            {
                btnJogDown.ImageIndex = 1;
                btnJogDown.Text = "-J2";
            }
            else
            {
                btnJogDown.ImageIndex = 5;
                btnJogDown.Text = "+J2";
            }
            btnJogDown.Left = btnJogVPlus.Left;
            btnJogDown.Top = btnJogZMinus.Top;
            btnJogDown.Enabled = Vision.RCIF.get_EnabledJoints(1);

            // Unlike the J3 label above, Scara is grouped with SixAxis and N here, so it gets
            // images 4/5 and -J3 on the Z+ button.
            if (robotType == SolneLinType.SixAxis || robotType == SolneLinType.N || robotType == SolneLinType.Scara)
            {
                btnJogZPlus.ImageIndex = 4;
                btnJogZMinus.ImageIndex = 5;
                btnJogZPlus.Text = "-J3";
                btnJogZMinus.Text = "+J3";
            }
            else
            {
                btnJogZPlus.ImageIndex = 0;
                btnJogZMinus.ImageIndex = 1;
                btnJogZPlus.Text = "+J3";
                btnJogZMinus.Text = "-J3";
            }
            btnJogZPlus.Enabled = Vision.RCIF.get_EnabledJoints(2);
            btnJogZMinus.Enabled = Vision.RCIF.get_EnabledJoints(2);
            btnJogUPlus.Text = "+J4";
            btnJogUPlus.Enabled = Vision.RCIF.get_EnabledJoints(3);
            btnJogUMinus.Text = "-J4";
            btnJogUMinus.Enabled = Vision.RCIF.get_EnabledJoints(3);
            btnJogVPlus.Text = "+J5";
            btnJogVPlus.Enabled = Vision.RCIF.get_EnabledJoints(4);
            btnJogVMinus.Text = "-J5";
            btnJogVMinus.Enabled = Vision.RCIF.get_EnabledJoints(4);
            btnJogWPlus.Text = "+J6";
            btnJogWPlus.Enabled = Vision.RCIF.get_EnabledJoints(5);
            btnJogWMinus.Text = "-J6";
            btnJogWMinus.Enabled = Vision.RCIF.get_EnabledJoints(5);
        }
        else
        {
            // World jogging...
            lblJogDist1.Text = "X (mm)";
            lblJogDist2.Text = "Y (mm)";
            lblJogDist3.Text = "Z (mm)";
            lblJogDist4.Text = "U (deg)";
            lblJogDist5.Text = "V (deg)";
            lblJogDist6.Text = "W (deg)";
            // World mode puts the arrow buttons back at their stored locations and enables X, Y
            // and Z unconditionally; only U, V and W follow get_EnabledJoints, with indexes 3 to
            // 5.
            btnJogUp.Location = m_jogUpLocation;
            btnJogUp.ImageIndex = 0;
            btnJogUp.Enabled = true;
            btnJogDown.Location = m_jogDownLocation;
            btnJogDown.ImageIndex = 1;
            btnJogDown.Enabled = true;
            btnJogLeft.Location = m_jogLeftLocation;
            btnJogLeft.ImageIndex = 2;
            btnJogLeft.Enabled = true;
            btnJogRight.Location = m_jogRightLocation;
            btnJogRight.ImageIndex = 3;
            btnJogRight.Enabled = true;
            btnJogZPlus.ImageIndex = 0;
            btnJogZMinus.ImageIndex = 1;
            btnJogZPlus.Text = "+Z";
            btnJogZMinus.Text = "-Z";
            btnJogZPlus.Enabled = true;
            btnJogZMinus.Enabled = true;
            btnJogUPlus.Text = "+U";
            btnJogUPlus.Enabled = Vision.RCIF.get_EnabledJoints(3);
            btnJogUMinus.Text = "-U";
            btnJogUMinus.Enabled = Vision.RCIF.get_EnabledJoints(3);
            btnJogVPlus.Text = "+V";
            btnJogVPlus.Enabled = Vision.RCIF.get_EnabledJoints(4);
            btnJogVMinus.Text = "-V";
            btnJogVMinus.Enabled = Vision.RCIF.get_EnabledJoints(4);
            btnJogWPlus.Text = "+W";
            btnJogWPlus.Enabled = Vision.RCIF.get_EnabledJoints(5);
            btnJogWMinus.Text = "-W";
            btnJogWMinus.Enabled = Vision.RCIF.get_EnabledJoints(5);
            // UpdateJogPrefs is reached only from the world-jogging branch.
            UpdateJogPrefs();
        }

        // While the control is still initializing, the distance boxes are not refreshed.
        if (!m_initializing)
            UpdateJogDistances();
    }

    private void cmbSpeed_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The combo's zero-based index is used directly as the jog speed; btnJog_MouseDown sends
        // it again before each jog.
        Vision.RCIF.JogSpeed = cmbSpeed.SelectedIndex;
    }

    /// <summary>
    /// Fires for the radio button being checked and for the one being unchecked: the checked one
    /// reloads the distance boxes, and the unchecked one commits any pending edit.
    /// </summary>
    private void optJogDist_CheckedChanged(object sender, EventArgs e)
    {
        ecRadioButton opt = null;
        opt = (ecRadioButton)sender;
        if (opt.Checked)
            UpdateJogDistances();
        else if (m_jogDistChanged)
            SetJogDist();
    }

    private void txtJogDist_TextChanged(object sender, EventArgs e)
    {
        // Only marks the distances as edited; the value is read and applied later by SetJogDist,
        // called from the mode change, option change or jog mouse-down handlers.
        m_jogDistChanged = true;
    }

    private void txtJogDist_KeyPress(object sender, KeyPressEventArgs e)
    {
        string sKey = null;

        // Allow copy, backspace, paste and cut...
        if (e.KeyChar == 3 || e.KeyChar == 8 || e.KeyChar == 22 || e.KeyChar == 24)
            return;

        // Allow digits and decimal point...
        sKey = e.KeyChar.ToString();
        // Setting KeyChar to '\0' swallows the keystroke, so letters, a minus sign and other
        // control keys such as Enter never reach the box.
        if (!char.IsDigit(e.KeyChar) && sKey != ".")
            e.KeyChar = '\0';
    }

    /// <summary>
    /// Starts a jog on a left-button press; if a jog is still flagged as in cycle, a press of any
    /// button aborts it instead.
    /// </summary>
    private void btnJog_MouseDown(object sender, MouseEventArgs e)
    {

        bool bOK = true;

        if(m_jogInCycle)
        {
            //
            // We want to stop the robot...
            //
            Vision.RCIF.AbortControllerCommand(true);
            // Return button image to proper index...
            if(m_currJogButton.ImageIndex > 5)
                m_currJogButton.ImageIndex -= 6;
            m_jogInCycle = false;
        }
        else if (e.Button == MouseButtons.Left)
        {
            m_currJogButton = (Button)sender;
            // JogMouseUp is cleared before jogging so RCIF sees the button as held; btnJog_MouseUp
            // sets it back to true.
            Vision.RCIF.JogMouseUp = false;

            // If SetJogDist returns false, bOK becomes false and no jog is started.
            if (m_jogDistChanged)
                bOK = SetJogDist();

            if (bOK)
            {
                // Change the arrow and start jogging in the controller.
                m_jogInCycle = true;
                // Arrow images 0 to 5 have counterparts 6 higher, e.g. image 4 becomes 10 while
                // jogging; the check keeps the index from being raised twice, and each stop path
                // subtracts 6 from any index above 5.
                if (m_currJogButton.ImageIndex < 6)
                    m_currJogButton.ImageIndex += 6;
                Vision.RCIF.JogSpeed = cmbSpeed.SelectedIndex;
                Vision.RCIF.Jog(m_currJogButton);
                m_jogInCycle = false;
            }
        }
    }

    private void btnJog_MouseUp(object sender, MouseEventArgs e)
    {
        //
        // If continuous jog is selected we want to stop the robot...
        //
        Vision.RCIF.JogMouseUp = true;
        // A distance selection of 0 aborts the motion on release and restores the arrow image; for
        // any other selection nothing is aborted here and only JogMouseUp is set.
        if (Vision.RCIF.JogDistSelection == 0)
        {
            Vision.RCIF.AbortControllerCommand(true);
            // Return button image to proper index...
            if(m_currJogButton.ImageIndex > 5)
                m_currJogButton.ImageIndex -= 6;
        }
    }

    private void btnChangeOrder_Click(object sender, EventArgs e)
    {
        frmChangeOrder frm = null;
        DialogResult response = DialogResult.None;

        // Nothing opens while Vision reports read-only.
        if(Vision.CheckReadOnly())
            return;

        frm = new frmChangeOrder(Vision);
        // Grid rows are zero-based but steps are numbered from 1, so row index 2 becomes step 3;
        // with no current row the dialog starts on step 1.
        if(dgSteps.CurrentRow != null)
            frm.CurrentStep = dgSteps.CurrentRow.Index + 1;
        else
            frm.CurrentStep = 1;

        response = frm.ShowDialog();
        // After OK the step order may have changed, so the design is redrawn and both the object
        // list and the step grid are reloaded, with -1 passed to LoadObjectList.
        if(response == DialogResult.OK)
        {
            Vision.CurrentSequence.DrawDesign();
            LoadObjectList(-1);
            LoadStepGrid();
        }
    }

    private void txtCycles_TextChanged(object sender, EventArgs e)
    {
        // Any cycle count other than 1 turns the box yellow so the non-default value stands out.
        // An empty box counts as the default. Text that cannot be read as a number, such as pasted
        // non-digits, also turns it yellow.
        if (
            string.IsNullOrEmpty(txtCycles.Text) ||
            (int.TryParse(txtCycles.Text, out int cycles) && cycles == 1)
        )
        {
            Color white = Color.White;
            txtCycles.BackColor = white;
        }
        else
        {
            Color yellow = Color.Yellow;
            txtCycles.BackColor = yellow;
        }
    }

    /// <summary>
    /// Only digits and backspace (8) pass, and the decimal point is rejected, so cycle counts can
    /// only be typed as whole numbers.
    /// </summary>
    private void txtCycles_KeyPress(object sender, KeyPressEventArgs e)
    {
        // Allow digits and/or backspace...
        if (e.KeyChar != 8 && !char.IsDigit(e.KeyChar))
            e.KeyChar = '\0';
    }

    private void picVision_KeyDownEvent(object sender, KeyEventArgs e)
    {
        // Delete removes the current object only without Shift and only when no model is shown;
        // read-only mode blocks it.
        if (e.KeyCode == Keys.Delete && !e.Shift && !Vision.ShowingModel)
        {
            if(Vision.CheckReadOnly())
                return;
            DeleteObject(true);
        }
    }

    /// <summary>
    /// When the whole control runs in ShowModel mode, Cancel closes it by raising UserClose with
    /// DialogResult.Cancel; otherwise it only leaves the model view, passing true as the second
    /// ShowModel argument.
    /// </summary>
    private void btnCancelShowModel_Click(object sender, EventArgs e)
    {
        if (m_mode == EModes.ShowModel)
        {
            UserCloseEventArgs ue = new UserCloseEventArgs(DialogResult.Cancel);
            raise_UserClose(this, ue);
        }
        else
            ShowModel(false, true);
    }

    /// <summary>
    /// Mirrors the Cancel handler, using DialogResult.OK and false as the second ShowModel
    /// argument.
    /// </summary>
    private void btnOKShowModel_Click(object sender, EventArgs e)
    {
        if (m_mode == EModes.ShowModel)
        {
            UserCloseEventArgs ue = new UserCloseEventArgs(DialogResult.OK);
            raise_UserClose(this, ue);
        }
        else
            ShowModel(false, false);
    }

    private void tbarMgrVision_ToolValueChanged(object sender, Infragistics.Win.UltraWinToolbars.ToolEventArgs e)
    {
        var cbtZoom = default(Infragistics.Win.UltraWinToolbars.ComboBoxTool);
        // Zoom changes are ignored during initialization.
        if (m_initializing)
            return;
        else if (string.Compare(e.Tool.Key, "Zoom") == 0)
        {
            cbtZoom = (Infragistics.Win.UltraWinToolbars.ComboBoxTool)e.Tool;
            // The combo values are percentages, so 150 becomes a factor of 1.5; the main zoom is
            // kept in m_zoom for the panel resize logic, while the model zoom is passed on without
            // being stored.
            m_zoom = (int)cbtZoom.Value;
            m_zoom = m_zoom / 100.0;
            SetZoom(m_zoom);
        }
        else if (string.Compare(e.Tool.Key, "ZoomModel") == 0)
        {
            cbtZoom = (Infragistics.Win.UltraWinToolbars.ComboBoxTool)e.Tool;
            double modelZoom = (int)cbtZoom.Value;
            modelZoom = modelZoom / 100.0;
            SetModelZoom(modelZoom);
        }
    }

    /// <summary>
    /// Each key-up in a property grid maps the grid's current row to the HelpID of the same entry
    /// in the list behind that grid, so m_helpID follows the selected row; a negative row leaves it
    /// unchanged.
    /// </summary>
    private void dgSeqProps_KeyUpEvent(object sender, AxPropGrid70._DPropGridEvents_KeyUpEvent e)
    {
        int p = dgSeqProps.Row;
        if (p >= 0)
            m_helpID = (EVisionHelpIDs)m_seqProps[p].HelpID;
    }

    private void dgSeqResults_KeyUpEvent(object sender, AxPropGrid70._DPropGridEvents_KeyUpEvent e)
    {
        int p = dgSeqResults.Row;
        if (p >= 0)
            m_helpID = (EVisionHelpIDs)m_seqResults[p].HelpID;
    }

    private void dgObjResults_KeyUpEvent(object sender, AxPropGrid70._DPropGridEvents_KeyUpEvent e)
    {
        int p = dgObjResults.Row;
        if (p >= 0)
            m_helpID = (EVisionHelpIDs)m_objResults[p].HelpID;
    }

    private void dgCalProps_KeyUpEvent(object sender, AxPropGrid70._DPropGridEvents_KeyUpEvent e)
    {
        int p = dgCalProps.Row;
        if (p >= 0)
            m_helpID = (EVisionHelpIDs)m_calProps[p].HelpID;
    }

    private void dgCalResults_KeyUpEvent(object sender, AxPropGrid70._DPropGridEvents_KeyUpEvent e)
    {
        int p = dgCalResults.Row;
        if (p >= 0)
            m_helpID = (EVisionHelpIDs)m_calResults[p].HelpID;
    }

    /// <summary>
    /// Draws five square brush-size swatches and fills only the one at picVision.Mouse.BrushIndex,
    /// red when drawing and white when erasing; in any other edit mode nothing is drawn.
    /// </summary>
    private void picBrush_Paint(object sender, PaintEventArgs e)
    {
        int nLength, x, i;
        Pen pen = null;
        pen = new Pen(Color.Black);
        SolidBrush brush = null;
        brush = new SolidBrush(Color.Red);
        var rectBrush = default(Rectangle);
        int yMid = 8;
        Size wh = default(Size);
        Point pt = default(Point);

        CVGMouse.EModelEditMode z = picVision.Mouse.ModelEditMode;
        if (z != CVGMouse.EModelEditMode.DrawWithBrush && z != CVGMouse.EModelEditMode.Erase)
            return;

        if (picVision.Mouse.ModelEditMode == CVGMouse.EModelEditMode.DrawWithBrush)
        {
            brush.Color = Color.Red;
        }
        else
        {
            brush.Color = Color.White;
        }
        // Before Utils scaling the squares have sides 4, 6, 8, 10 and 12 centred on y = 8; x
        // starts at 6 and grows by the old half-side plus the new half-side plus 6, giving left
        // edges 4, 14, 26, 40 and 56.
        nLength = 2;
        x = 6;
        for (i = 0; i < 5; i++)
        {
            pt = Utils.ScalePoint(x - nLength, yMid - nLength);
            rectBrush.Location = pt;
            wh = Utils.ScaleSize(nLength * 2, nLength * 2);
            rectBrush.Size = wh;
            e.Graphics.DrawRectangle(pen, rectBrush);
            if (i == picVision.Mouse.BrushIndex)
                e.Graphics.FillRectangle(brush, rectBrush);
            x += nLength;
            nLength++;
            x += nLength + 6;
        }
    }

    /// <summary>
    /// Hit-tests the click against the same five swatches that picBrush_Paint draws, so this
    /// geometry must stay identical to the paint loop; a click on a swatch, edges included, selects
    /// its index and repaints, and a click between swatches changes nothing.
    /// </summary>
    private void picBrush_MouseDown(object sender, MouseEventArgs e)
    {
        int nLength, x, i, nMouseY, nMouseX;
        Size wh = default(Size);
        Point pt = default(Point);
        int yMid = 8;
        var rectBrush = default(Rectangle);
        nMouseX = e.X;
        nMouseY = e.Y;
        nLength = 2;
        x = 6;
        for (i = 0; i < 5; i++)
        {
            pt = Utils.ScalePoint(x - nLength, yMid - nLength);
            rectBrush.Location = pt;
            wh = Utils.ScaleSize(nLength * 2, nLength * 2);
            rectBrush.Size = wh;
            if (nMouseX >= rectBrush.Left && nMouseX <= rectBrush.Right && nMouseY >= rectBrush.Top && nMouseY <= rectBrush.Bottom)
            {
                picVision.Mouse.BrushIndex = i;
                m_picBrush.Invalidate();
                break;
            }
            x += nLength;
            nLength++;
            x += nLength + 6;
        }
    }

    private void cmbRobot_SelectedIndexChanged(object sender, EventArgs e)
    {
        string sCmd = null;

        if (m_initializing)
            return;

        // The robot number comes from the selected item's Value rather than from its text.
        sCmd = string.Format("Robot {0}", ((SListItem)cmbRobot.SelectedItem).Value);
        Vision.RCIF.ExecRobotCmd(sCmd, true, true, 5000);
    }

    private void cmbLocal_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (m_initializing)
            return;
        // The local number is parsed from the combo text, which must hold an integer or int.Parse
        // throws.
        Vision.RCIF.SetCurrentLocal(-1, int.Parse(cmbLocal.Text));
    }

    private void cmbTool_SelectedIndexChanged(object sender, EventArgs e)
    {
        string sCmd = null;

        if (m_initializing)
            return;

        // Tool and Arm, like Local, take their number by parsing the combo text, so that text must
        // be a plain integer.
        sCmd = string.Format("Tool {0}", int.Parse(cmbTool.Text));
        Vision.RCIF.ExecRobotCmd(sCmd, true, true, 5000);
    }

    private void cmbArm_SelectedIndexChanged(object sender, EventArgs e)
    {
        string sCmd = null;

        if (m_initializing)
            return;

        sCmd = string.Format("Arm {0}", int.Parse(cmbArm.Text));
        Vision.RCIF.ExecRobotCmd(sCmd, true, true, 5000);
    }

    private void btnMotorOff_Click(object sender, EventArgs e)
    {
        // The button is disabled before the command is sent so it cannot be pressed again
        // meanwhile; any return value other than 0 enables it again.
        btnMotorOff.Enabled = false;
        int nRet = Vision.RCIF.ExecRobotCmd("MOTOR OFF", true, true, 5000);
        // If it failed, need to re-enable the button...
        if(nRet != 0)
            btnMotorOff.Enabled = true;
    }

    private void btnMotorOn_Click(object sender, EventArgs e)
    {
        DialogResult response = DialogResult.None;
        int nRet;
        // Motor on needs a Yes to a confirmation caption; answering No leaves the button enabled
        // and sends nothing.
        response = Utils.AskYesNo(CCaptions.GetCaption(539));
        if (response == DialogResult.No)
            btnMotorOn.Enabled = true;
        else
        {
            btnMotorOn.Enabled = false;
            nRet = Vision.RCIF.ExecRobotCmd("MOTOR ON", true, true, 5000);
            // If it failed, need to re-enable the button...
            if(nRet != 0)
                btnMotorOn.Enabled = true;
        }
    }

    /// <summary>
    /// The power, free, lock and reset buttons send fixed commands with no confirmation and ignore
    /// the return value.
    /// </summary>
    private void btnPowerLow_Click(object sender, EventArgs e)
    {
        Vision.RCIF.ExecRobotCmd("POWER LOW", true, true, 5000);
    }

    private void btnPowerHigh_Click(object sender, EventArgs e)
    {
        Vision.RCIF.ExecRobotCmd("POWER HIGH", true, true, 5000);
    }

    private void btnFreeAll_Click(object sender, EventArgs e)
    {
        Vision.RCIF.ExecRobotCmd("SFREE", true, true, 5000);
    }

    private void btnLockAll_Click(object sender, EventArgs e)
    {
        Vision.RCIF.ExecRobotCmd("SLOCK", true, true, 5000);
    }

    private void btnHome_Click(object sender, EventArgs e)
    {
        DialogResult response = DialogResult.None;
        response = Utils.AskYesNo(CCaptions.GetCaption(405));
        // Home and MCAL go through ExecRobotMotionCmd instead of ExecRobotCmd, and only after a
        // Yes answer.
        if (response == DialogResult.Yes)
            Vision.RCIF.ExecRobotMotionCmd("HOME", "HOME");
    }

    private void btnMcal_Click(object sender, EventArgs e)
    {
        DialogResult response = DialogResult.None;
        response = Utils.AskYesNo(CCaptions.GetCaption(3376));
        if (response == DialogResult.Yes)
            Vision.RCIF.ExecRobotMotionCmd("MCAL", "MCAL");
    }

    private void btnReset_Click(object sender, EventArgs e)
    {
        Vision.RCIF.ExecRobotCmd("RESET", true, true, 5000);
    }

    private void chkJointFree_CheckedChanged(object sender, EventArgs e)
    {
        var chk = default(ecCheckBox);
        string sCmd = null;
        if (m_initializing)
            return;
        chk = (ecCheckBox)sender;
        // The joint number is the last character of the check box caption, so a caption ending in
        // 3 sends SFREE 3 when checked and SLOCK 3 when cleared; only a single trailing digit is
        // read.
        int nJoint = int.Parse(chk.Text.Substring(chk.Text.Length - 1, 1));
        if (chk.Checked)
            sCmd = string.Format("SFREE {0}", nJoint);
        else
            sCmd = string.Format("SLOCK {0}", nJoint);
        Vision.RCIF.ExecRobotCmd(sCmd, true, true, 5000);
    }

    private void ParentForm_Resize(object sender, EventArgs e)
    {
        // Minimizing the parent form closes the teach window of the current object, if there is a
        // current sequence and object.
        if (ParentForm.WindowState == FormWindowState.Minimized)
        {
            if (Vision.CurrentSequence != null)
            {
                if (Vision.CurrentSequence.CurrentObject != null)
                    Vision.CurrentSequence.CurrentObject.CloseTeachWindow();
            }
        }
    }


    private void ctlVisionGuide_Resize(object sender, EventArgs e)
    {
        // While a model is shown, painting is suppressed during the resize; the previous NoPaint
        // value is saved and restored after UpdateVideo, so a caller that had already disabled
        // painting keeps it disabled.
        bool painting = false;
        if (Vision != null && Vision.ShowingModel)
        {
            painting = Vision.NoPaint;
            Vision.NoPaint = true;
        }
        splitContainer1.Width = Width;
        // The split container fills the control from its own top down to the status bar.
        splitContainer1.Height = Height - splitContainer1.Top - statusBar.Height;
        if (Vision != null && Vision.ShowingModel)
        {
            Vision.UpdateVideo();
            Vision.NoPaint = painting;
        }
    }

    private void splitContainer1_Panel1_Resize(object sender, EventArgs e)
    {
        if (m_initializing || Vision == null)
            return;

        int w, wVid, hVid, wZoom, pw;
        double h, hZoom;
        // The run, show-model and teach-points group boxes all share this top, 4 pixels above the
        // bottom of the split container, and the same width.
        int s = splitContainer1.Height - gboxRun.Height - 4;
        w = splitContainer1.Panel1.Width - 2 - gboxRun.Left;
        gboxRun.Top = s;
        gboxRun.Width = w;
        gboxShowModel.Top = s;
        gboxShowModel.Width = w;
        // OK and Cancel sit on either side of the group box centre with a 16 pixel gap.
        btnOKShowModel.Left = w / 2 - btnOKShowModel.Width - 8;
        btnCancelShowModel.Left = w / 2 + 8;
        gboxTeachPoints.Top = s;
        gboxTeachPoints.Width = w;
        int hs = splitContainer1.Panel1.Height - gboxRun.Height;
        pw = splitContainer1.Panel1.Width;

        // h is the width-to-height ratio of the video; without a current sequence it falls back to
        // 4:3 while wVid still comes from picVision.
        if (Vision.CurrentSequence != null)
        {
            wVid = Vision.CurrentSequence.VideoWidth;
            hVid = Vision.CurrentSequence.VideoHeight;
            h = (double)wVid / hVid;
        }
        else
        {
            wVid = picVision.VideoWidth;
            hVid = picVision.VideoHeight;
            h = 4.0 / 3.0;
        }
        // A negative m_zoom means fit to the panel; otherwise the scaled width is rounded half
        // away from zero, e.g. 643 at 1.5 gives 964.5, plus 0.5, truncated to 965.
        if (m_zoom < 0)
            wZoom = wVid;
        else
        {
            double iWidth;
            if (wVid * m_zoom > 0)
                iWidth = wVid * m_zoom + 0.5;
            else
                iWidth = wVid * m_zoom - 0.5;

            wZoom = (int)iWidth;
        }
        // The zoomed width is capped at the panel width.
        if (splitContainer1.Panel1.Width < wZoom || m_zoom < 0)
            w = splitContainer1.Panel1.Width;
        else
            w = wZoom;
        // Derives the height from the width, clamps it to the space above the group boxes and
        // recomputes the width, then rounds both up to multiples of 4 with (v + 3) & ~3, retrying
        // 4 pixels narrower if that overshoots. With w = 800, h = 4/3 and hs = 500, height 600 is
        // clamped to 500, width becomes 666 and the picture is 668 by 500 if the panel is at least
        // 668 wide.
        for (;;)
        {
            hVid = (int)(w / h);
            if (hVid > hs)
            {
                hVid = hs;
                w = (int)(hVid * h);
            }
            picVision.Width = (w + 3) & ~3;
            picVision.Height = (hVid + 3) & ~3;
            if (picVision.Width <= pw && picVision.Height <= hs)
                break;
            else
                w -= 4;
        }
        // In model view the model zoom is applied again for the new picture size.
        if (m_showingModel)
            SetModelZoom(picVision.ModelZoom);
        // While calibration points are being taught, a visible image-file overlay and the prompt
        // label are resized to match the picture.
        if (Vision.TeachingCalPoints)
        {
            if (m_picDisplayImageFile != null)
            {
                if (m_picDisplayImageFile.Visible)
                {
                    Size wh = new Size(picVision.Width, picVision.Height);
                    m_picDisplayImageFile.Size = wh;
                }
            }
            lblPrompt.Width = picVision.Width;
        }
    }

    private void splitContainer1_Panel2_Resize(object sender, EventArgs e)
    {

    }

}

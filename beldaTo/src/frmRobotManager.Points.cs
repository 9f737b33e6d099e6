/*
 * Event handlers for the robot manager form's points, forces, box-center, arm and gripper tabs.
 * Key filters limit which characters text boxes and grids accept, and edit-mode handlers reformat
 * grid values before they are committed. Point edits and deletions are sent to the controller
 * through ExecSPELCmd or the GUI command queue, and the simulator is kept in step. The point grid,
 * cmbTeachPoints and the point-number motion-parameter combo keep each other's selection in sync.
 * When the form is shown modally, it runs its own polling loop until the Teach or Cancel handler
 * sets m_closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using beldaNor;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using static beldaNor.Utils;
using static System.Windows.Forms.DialogResult;

namespace beldaTo {
    internal partial class frmRobotManager : CMyMdiChild {
        private void txtWeight_KeyPress(object sender, KeyPressEventArgs e) {
            // Codes 3, 8, 22 and 24 are the ASCII control codes for Ctrl+C, Backspace, Ctrl+V and
            // Ctrl+X, so copy, paste, cut and erase pass unfiltered.
            if (e.KeyChar == 3 || e.KeyChar == 8 || e.KeyChar == 22 || e.KeyChar == 24) { return; }

            // Setting KeyChar to '\0' swallows the key, so only digits and '.' reach the box.
            // char.IsDigit also accepts non-ASCII Unicode digits, and repeated dots are not
            // blocked here.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar.ToString() != ".") { e.KeyChar = '\0'; }
        }

        private void txtLoadInertia_KeyPress(object sender, KeyPressEventArgs e) {
            // Uses the same control-code pass-through and digit-or-dot filter as
            // txtWeight_KeyPress.
            if (e.KeyChar == 3 || e.KeyChar == 8 || e.KeyChar == 22 || e.KeyChar == 24) { return; }

            if (!char.IsDigit(e.KeyChar) && e.KeyChar.ToString() != ".") { e.KeyChar = '\0'; }
        }

        private void btnLocalWizard_Click(object sender, EventArgs e) {
            frmLocalWizard frm = new frmLocalWizard(AppMain);
            // The wait cursor is set before the modal dialog opens. RefreshSettings runs whatever
            // the dialog's result, so wizard changes show up on return.
            beldaNor.Utils.SetCursor(Cursors.WaitCursor);
            frm.ShowDialog();

            RefreshSettings();
        }

        private void btnToolWizard_Click(object sender, EventArgs e) {
            frmToolWizard frm = new frmToolWizard(AppMain);
            // As with the local wizard, settings are reloaded after the dialog closes, whether it
            // was confirmed or not.
            frm.ShowDialog();

            RefreshSettings();
        }

        private void txtJogDist_TextChanged(object sender, EventArgs e) {
            // Only raises the flag; nothing here reads or clears m_jogDistChanged.
            m_jogDistChanged = true;
        }

        private void dgPoints_RowActivated(object sender, EventArgs e) {
            // The active row index doubles as the point number, so row 5 gives the caption for P5.
            int RowIndex = dgPoints.ActiveRowIndex;

            btnDeletePoint.Text = string.Format(CCaptions.GetCaption(913), RowIndex); // "Delete P{0}"
            // In Teach mode, deleting also requires the project's AllowDeletePoints option; in
            // other modes only a defined point is needed.
            if (Mode == EMode.Teach) {
                btnDeletePoint.Enabled = dgPoints[RowIndex].Defined && AppMain.Project.OprRobotMgr.AllowDeletePoints;
            }
            else {
                btnDeletePoint.Enabled = dgPoints[RowIndex].Defined;
            }
        }

        // "Are you sure you want to delete point P{0}?"
        private void btnDeletePoint_Click(object sender, EventArgs e) {
            int PointNumber = dgPoints.ActiveRowIndex;

            // The order matters: rights check, then user confirmation, then the controller. A
            // nonzero result from PDEL (5000 timeout) returns before the grid or simulator are
            // touched, so they stay matching the controller.
            if (AppMain.Security.UserHasRight(EUserRights.EditPoints, false) == false) { return; }

            if (AskYesNo(string.Format(CCaptions.GetCaption(469), PointNumber)) == No) { return; }

            if (AppMain.Controller.ExecSPELCmd("PDEL " + PointNumber, true, true, false, 5000) != 0) { return; }

            // An empty, cleared point replaces the row, and the grid is marked changed so a later
            // Save writes the deletion.
            CRobotPoint pt = new CRobotPoint();
            pt.ClearData();
            dgPoints[PointNumber] = pt;
            dgPoints.Changed = true;

            // PointsDefined is re-read after the clear, because deleting the last defined point
            // must disable motion and delete-all.
            bool Defined = dgPoints.PointsDefined;

            btnExecuteMotion.Enabled = Defined && AppMain.Preferences.RobotMgr.EnableMotionCommands;
            btnDeletePoint.Enabled = false;
            btnDeleteAllPoints.Enabled = Defined;

            // The simulator gets the same cleared point for this robot and point file.
            AppMain.Simulator.RCPointChanged(Robot.RobotNumber, m_currPointFile.FileName, pt);
        }

        private void btnDeleteAllPoints_Click(object sender, EventArgs e) {
            if (AppMain.Security.UserHasRight(EUserRights.EditPoints, false) == false) { return; }

            if (AskYesNo(string.Format(CCaptions.GetCaption(467), m_currPointFile.FileName)) == No) { return; }

            // The simulator and the grid are cleared before ClearPoints is sent, so a nonzero
            // controller result only skips disabling btnDeleteAllPoints.
            AppMain.Simulator.DeleteAllPoints(Robot.RobotNumber, m_currPointFile.FileName);
            dgPoints.ClearAll();
            dgPoints.Changed = true;
            btnExecuteMotion.Enabled = false;

            if (AppMain.Controller.ExecSPELCmd("ClearPoints", true, true, false, 10000) != 0) { return; }

            btnDeleteAllPoints.Enabled = false;
        }

        private void txtJogDist_KeyPress(object sender, KeyPressEventArgs e) {
            // Allows the same four control codes plus digits and '.'.
            if (e.KeyChar == 3 || e.KeyChar == 8 || e.KeyChar == 22 || e.KeyChar == 24) { return; }

            if (!char.IsDigit(e.KeyChar) && e.KeyChar.ToString() != ".") { e.KeyChar = '\0'; }
        }

        private void txtRange_KeyPress(object sender, KeyPressEventArgs e) {
            // Unlike the other filters, every control character passes here, and '.' is rejected,
            // so only whole numbers with '-' can be typed.
            if (char.IsControl(e.KeyChar) == false) {
                if (!char.IsDigit(e.KeyChar) && (e.KeyChar.ToString() != "-")) { e.KeyChar = '\0'; }
            }
        }

        private void txtXYZLim_KeyPress(object sender, KeyPressEventArgs e) {
            // Like the weight filter, but '-' is also accepted, so negative coordinate limits can
            // be entered.
            if (e.KeyChar == 3 || e.KeyChar == 8 || e.KeyChar == 22 || e.KeyChar == 24) { return; }

            if (!char.IsDigit(e.KeyChar) && e.KeyChar.ToString() != "." && e.KeyChar.ToString() != "-") { e.KeyChar = '\0'; }
        }

        private void dgArch_KeyPress(object sender, KeyPressEventArgs e) {
            // Only Backspace passes among the control codes; Ctrl+C, Ctrl+V and Ctrl+X are turned
            // into '\0' here.
            if (e.KeyChar == 8) { return; }

            if (!char.IsDigit(e.KeyChar) && e.KeyChar.ToString() != "." && e.KeyChar.ToString() != "-") { e.KeyChar = '\0'; }
        }

        private void dgArms_KeyPress(object sender, KeyPressEventArgs e) {
            // Same four control codes as the text boxes, plus digits, '.' and '-'.
            if (e.KeyChar == 3 || e.KeyChar == 22 || e.KeyChar == 24 || e.KeyChar == 8) { return; }

            if (!char.IsDigit(e.KeyChar) && e.KeyChar.ToString() != "." && e.KeyChar.ToString() != "-") { e.KeyChar = '\0'; }
        }

        private void dgPoints_SelectionChanged(object sender, ecPointEditor.SelectionChangedEventArgs e) {
            UpdateGuiCmds();
        }

        private void btnSavePoints_Click(object sender, EventArgs e) {
            // After saving, the application-wide save buttons are refreshed so their state
            // reflects the saved form.
            Save();
            AppMain.UpdateSaveAllButtons();
        }

        private void btnRestorePoints_Click(object sender, EventArgs e) {
            Restore();
        }

        private void cmbTeachPoints_SelectedIndexChanged(object sender, EventArgs e) {
            // The item's Value is used directly as the point index into dgPoints. Its description
            // becomes the tooltip, and the point-number motion combo is moved to the same point.
            var slPoint = (SListItem)cmbTeachPoints.SelectedItem;
            CRobotPoint pt = dgPoints[slPoint.Value];
            m_toolTip.SetToolTip(cmbTeachPoints, pt.Description);
            SelectListByIndex(m_cmbMotionParams[(int)EMotionParams.ECmdPointNo], slPoint.Value);
        }

        private void frmRobotManager_Move(object sender, EventArgs e) {
            // Bounds are stored only while the form is an MDI child in Normal state, so maximized
            // or minimized sizes are never persisted.
            if (IsMdiChild && WindowState == FormWindowState.Normal) {
                AppMain.Project.RobotMgrWindow.Left = Left;
                AppMain.Project.RobotMgrWindow.Top = Top;
                AppMain.Project.RobotMgrWindow.Width = Width;
                AppMain.Project.RobotMgrWindow.Height = Height;
            }
        }

        // This routine resizes the editor when the view size has changed.

        private void frmRobotManager_Resize(object sender, EventArgs e) {
            int ViewHeight, ViewWidth, W, H, P, BtnTop, H2, H3;

            // When normal size, the form initially does not have its correct size loaded. This
            // section waits for a Resize() event and then loads the correct size.
            if (IsMdiChild && WindowState == FormWindowState.Normal) {
                // m_sizeNotSet makes this restore happen once: the first Normal-state resize
                // applies the saved m_size, and later resizes keep the user's size.
                if (m_sizeNotSet) {
                    m_sizeNotSet = false;
                    Size = m_size;
                }

                AppMain.Project.RobotMgrWindow.Width = Width;
                AppMain.Project.RobotMgrWindow.Height = Height;
            }

            if (IsMdiChild) {
                // The tab control fills the client area below its top edge, leaving a scaled
                // margin at the bottom and 10 pixels on the right.
                ViewHeight = ClientSize.Height - tabRobotManager.Top;
                tabRobotManager.Height = ViewHeight - Utils.ScaleY(8);

                tabRobotManager.Width = ClientSize.Width - 10;

                H = tabRobotManager.TabPageSize.Height;
                W = tabRobotManager.TabPageSize.Width;
                // TabPageSize can report zero before layout; in that case the page size is
                // estimated from the tab control's own size.
                if (H == 0) { H = tabRobotManager.Height - Utils.ScaleY(4); }
                if (W == 0) { W = tabRobotManager.Width - tabRobotManager.TabSize.Width; }

                //===============================
                // Points Definition
                //===============================

                BtnTop = H - btnDeletePoint.Height - Utils.ScaleY(8);
                // The four point buttons share one row at the page bottom, and the grid stretches
                // down to just above it.
                btnDeletePoint.Top = BtnTop;
                btnDeleteAllPoints.Top = BtnTop;
                btnSavePoints.Top = BtnTop;
                btnRestorePoints.Top = BtnTop;

                dgPoints.Height = BtnTop - dgPoints.Top - 8;
                // Left << 1 doubles the left offset, leaving equal margins on both sides; with
                // Left 8 and W 600 the grid is 584 wide.
                dgPoints.Width = W - (dgPoints.Left << 1);

                //===============================
                // Forces Definition
                //===============================

                BtnTop = H - btnDeleteForce.Height - Utils.ScaleY(8);
                btnDeleteForce.Top = BtnTop;
                btnDeleteAllForces.Top = BtnTop;
                btnSaveForce.Top = BtnTop;
                btnRestoreForce.Top = BtnTop;

                // H3 is reused later as a scratch width in the box-center section.
                H3 = BtnTop - ctlForceEditor.Top;
                ctlForceEditor.Height = H3 - Utils.ScaleY(8);
                ctlForceEditor.Width = W - (ctlForceEditor.Left << 1);

                //================================
                // Box Center Definition
                //================================
                P = 0;

                // The two branches differ only in their scaled margins (46/20 versus 38/16) for
                // the group box and the button column.
                if (ecCore.LangID != 1) {
                    H3 = W - btnApply.Width;
                    gboxVRT.Width = H3 - Utils.ScaleX(46);
                    dgVRT.Width = gboxVRT.Width - Utils.ScaleX(20);
                    if (tabRobotManager.SelectedTab != null && tabRobotManager.SelectedTab.Index == ETabRobotManager.BoxCenter) {
                        P = W - btnApply.Width - Utils.ScaleX(20);
                    }
                }
                else {
                    H2 = W - btnApply.Width;
                    gboxVRT.Width = H2 - Utils.ScaleX(38);
                    dgVRT.Width = gboxVRT.Width - Utils.ScaleX(20);
                    if (tabRobotManager.SelectedTab != null && tabRobotManager.SelectedTab.Index == ETabRobotManager.BoxCenter) {
                        P = W - btnApply.Width - Utils.ScaleX(16);
                    }
                }

                // The box-center buttons are moved only while their tab is selected, because P
                // stays 0 otherwise.
                if (tabRobotManager.SelectedTab != null && tabRobotManager.SelectedTab.Index == ETabRobotManager.BoxCenter) {
                    btnApply.Left = P;
                    btnRestore.Left = P;
                    btnDefaults.Left = P;
                    btnClear.Left = P;
                }
            }
        }

        // "Teach"
        private void btnTeachPoint_Click(object sender, EventArgs e) {
            // The combo index is taken as the point number. Setting m_closing ends the wait loop
            // in frmRobotManager_Shown, which then closes the form with this DialogResult.
            m_teachPointNumber = cmbTeachPoints.SelectedIndex;
            m_closing = true;
            DialogResult = OK;
        }

        // "Cancel"
        private void btnCancel_Click(object sender, EventArgs e) {
            // Also ends the modal wait loop in frmRobotManager_Shown, here with a Cancel result.
            m_closing = true;
            DialogResult = Cancel;
        }

        //---------------------------
        // Points tab
        //---------------------------

        private void dgPoints_AfterCellUpdate(object sender, EventArgs e) {
            // The edited point goes to the command queue with the form as Param1 rather than being
            // sent here, so the update runs when the queue is processed.
            int PointNumber = dgPoints.ActiveRowIndex;
            CRobotPoint pt = dgPoints[PointNumber];

            AppMain.CmdQue.AddQueCmd(new CGuiCmdQue {
                Command = CGuiCmdQue.EGuiCmds.RobotMgrSetPoint,
                Param1 = this,
                Param2 = pt
            });
        }

        private void frmRobotManager_KeyPress(object sender, KeyPressEventArgs e) {
        }

        private void frmRobotManager_KeyDown(object sender, KeyEventArgs e) {
            // Ctrl+C, Ctrl+V and Ctrl+X are handled only on the points tab, with Shift and Alt up,
            // and not when the form is read-only and non-modal. SuppressKeyPress keeps the key
            // from also reaching the focused control.
            if (!(Mode == EMode.ReadOnly && !Modal) && tabRobotManager.SelectedTab.Index == ETabRobotManager.PointsDef && e.Control && !e.Shift && !e.Alt) {
                switch (e.KeyCode) {
                    case Keys.C:
                        Copy();
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        break;
                    case Keys.V:
                        Paste();
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        break;
                    case Keys.X:
                        Cut();
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        break;
                    default:
                        break;
                }
            }
        }

        private void frmRobotManager_HelpButtonClicked(object sender, CancelEventArgs e) {
            // Cancelling stops the default WinForms help-button behavior. The force-curve tab
            // shows its editor's own help; every other tab uses m_helpID.
            e.Cancel = true;
            if (tabRobotManager.SelectedTab.Index == ETabRobotManager.ForceCurveShape) {
                ctlForceEditor.ShowHelp();
            }
            else {
                AppMain.ShowHelp(m_helpID);
            }
        }

        private void frmRobotManager_HelpRequested(object sender, HelpEventArgs hlpevent) {
            // F1 follows the same routing as the title-bar help button.
            if (tabRobotManager.SelectedTab.Index == ETabRobotManager.ForceCurveShape) {
                ctlForceEditor.ShowHelp();
            }
            else {
                AppMain.ShowHelp(m_helpID);
            }
        }

        private void btnEditPoint_Click(object sender, EventArgs e) {
            var slPoint = (SListItem)cmbTeachPoints.SelectedItem;
            // Selects the combo's point in the grid, then switches to the points tab to show it.
            dgPoints.ActiveRowIndex = slPoint.Value;
            tabRobotManager.SelectedTab = tabRobotManager.Tabs[ETabRobotManager.PointsDef];
        }

        /// <summary>
        /// Only digits and '-'
        /// </summary>
        private void txtHomeSet_KeyPress(object sender, KeyPressEventArgs e) {

            // Only Backspace passes; other control keys, including Ctrl+C and Ctrl+V, are blocked.
            // Only digits and '-' are accepted after that.
            if (e.KeyChar == 8) { return; } // BackSpace

            if (!char.IsDigit(e.KeyChar) && e.KeyChar.ToString() != "-") { e.KeyChar = '\0'; }

        }

        /// <summary>
        /// Key down character filter. This is used when the user wants to start the search from
        /// the beginning of the list.
        /// </summary>
        private void cmbTeachPoints_KeyPress(object sender, KeyPressEventArgs e) {
            // Get the current key entry
            if (e.KeyChar == 8) {
                // m_pointListKeyBuf builds an incremental search: Backspace drops its last
                // character, and letters and digits are appended. Other keys leave the buffer as
                // it is but still rerun the search.
                if (m_pointListKeyBuf.Length > 0) m_pointListKeyBuf = m_pointListKeyBuf.Substring(0, m_pointListKeyBuf.Length - 1);

            }
            else if (char.IsLetterOrDigit(e.KeyChar)) { // letters and digits
                m_pointListKeyBuf += e.KeyChar;
            }

            // Try to find the current point
            if (m_pointListKeyBuf.Length > 0) {
                // The first item containing the buffer anywhere, ignoring case, is selected.
                // Typing "1" picks the first entry whose text includes "1", scanning from the top.
                for (int i = 0; i < cmbTeachPoints.Items.Count; i++) {
                    string p = cmbTeachPoints.Items[i].ToString();
                    if (p.IndexOf(m_pointListKeyBuf, 0, p.Length, StringComparison.CurrentCultureIgnoreCase) >= 0) {
                        cmbTeachPoints.SelectedIndex = i;
                        break;
                    }
                }
            }
            else {
                // An emptied buffer jumps back to the first item.
                cmbTeachPoints.SelectedIndex = 0;
            }
        }

        private void cmbTeachPoints_Leave(object sender, EventArgs e) {
            // Clearing the buffer on leave means the next visit starts a fresh search.
            m_pointListKeyBuf = "";
        }

        private void dgPoints_ReadOnlyEdit(object sender, EventArgs e) {

            string Msg = null;

            // The first matching reason wins: running tasks, then Teach-mode restriction, then a
            // read-only project. A missing EditPoints right returns with no message box from this
            // method.
            if (AppMain.Controller.TasksRunning) {
                // "Cannot edit points while tasks are running!"
                Msg = CCaptions.GetCaption(1805);
            }
            else if (Mode == EMode.Teach && AppMain.Project.OprRobotMgr.AllowEditPoints == false) {
                // "Editing of the current point is not allowed in Teach mode. Stop teaching before changing values."
                Msg = CCaptions.GetCaption(3102);
            }
            else if (AppMain.Project.ReadOnly) {
                // "Read-only version. Editing disabled."
                Msg = CCaptions.GetCaption(1952);
            }
            else if (!AppMain.Security.UserHasRight(EUserRights.EditPoints, false)) {
                return;
            }

            Utils.MsgBox(Msg);
        }

        private void cmbMotionCmd_SelectedIndexChanged(object sender, EventArgs e) {
            // The chosen command is kept on the robot and in the user registry, then the parameter
            // controls are rebuilt for it.
            Robot.LastJogMotionCmd = cmbMotionCmd.Text;
            SetUserRegistryValue("RobotManager", "LastJogMotionCmd", Robot.LastJogMotionCmd);

            UpdateMotionCmdParams();
        }

        /// <summary>
        /// Grid editor controls come and go as cells enter edit mode, so each one gets the
        /// mouse-down handler when added.
        /// </summary>
        private void dgArms_ControlAdded(object sender, ControlEventArgs e) {
            // Hook up the EditMouseDown event and the MouseDown event on the UltraGridEdit control
            e.Control.MouseDown += dgArms_EditMouseDown;
        }

        // "Joint Offsets" & "Link Lengths & Offsets"
        private void dgArms_ControlRemoved(object sender, ControlEventArgs e) {
            // Unhook the EditMouseDown event and the MouseDown event to prevent memory leek;
            e.Control.MouseDown -= dgArms_EditMouseDown;
        }

        // "Joint Offsets" & "Link Lengths & Offsets"
        private void dgArms_KeyDown(object sender, KeyEventArgs e) {
            GridKeyDown(dgArms, e);
        }

        private void dgArms_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e) {
        }

        // "Joint Offsets" & "Link Lengths & Offsets"
        private void dgArms_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e) {
            // Validation is skipped while Restore has focus, so restoring is not blocked by the
            // cell being left.
            if (!btnRestore.Focused) {
                char c;
                string s = dgArms.ActiveCell.Text;

                for (int i = 0; i < s.Length; i++) {
                    c = s[i];
                    // Any character other than a digit, '.' or '-' cancels the edit. Text like
                    // "1-2" passes this scan but then fails TryParse below.
                    if (!char.IsDigit(c) && c != '.' && c != '-') {
                        MsgBox(CCaptions.GetCaption(3083));
                        e.Cancel = true;
                        return;
                    }
                }

                string input_str;
                float f;

                int input_col = dgArms.ActiveCell.Column.Index;
                input_str = dgArms.ActiveCell.Text;
                // An empty cell is left as is. Parsed text is rewritten with three decimals, so
                // "1.5" becomes "1.500".
                if (!string.IsNullOrEmpty(input_str)) {
                    if (float.TryParse(input_str, out f)) {
                        float parsed_input = f;

                        dgArms.Rows[dgArms.ActiveRow.Index].Cells[input_col].Value = parsed_input.ToString("0.000");
                    }
                    else {
                        // Same caption as the character check; cancelling keeps the cell in edit
                        // mode.
                        MsgBox(CCaptions.GetCaption(3083));
                        e.Cancel = true;
                        return;
                    }
                }
            }
        }

        private void dgArch_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e) {
            float f;

            int input_col = dgArch.ActiveCell.Column.Index;
            // Values are reformatted to two decimals, so "2" becomes "2.00". Text that fails to
            // parse is left as typed, with no message.
            if (float.TryParse(dgArch.ActiveCell.Text, out f)) {
                float parsed_input = f;

                dgArch.Rows[dgArch.ActiveRow.Index].Cells[input_col].Value = parsed_input.ToString("0.00");
            }
        }

        private void frmRobotManager_Shown(object sender, EventArgs e) {
            // Resets the cursor, which may still be the wait cursor, now that the form is visible.
            SetCursor(Cursors.Default);

            // If the mode is set after the form is opened then run this to reload the values
            if (!m_activated) frmRobotManager_Activated(this, null);

            if (this.Modal) {
                // Shown again for the next teach, the window waits for its own Teach or Cancel.
                m_closing = false;
                // A modal reuse of the form blocks here. Each 10 ms pass pumps messages and
                // processes the application's command queue, so the UI and controller stay live
                // until Teach or Cancel sets m_closing.
                do {
                    Thread.Sleep(10);
                    MyDoEvents();

                    AppMain.ProcessCmdsAndUpdate();
                } while (!m_closing);

                // The flag is cleared before closing, so camera data is updated again the next
                // time the form opens.
                m_networkCamerasUpdated = false;

                Close();
            }
        }

        // "Frames, Planes & Loads" & "Work Planes"
        private void dgLocals_ValidationError(object sender, ecPointEditor.ValidationErrorEventArgs e) {
            // suppress error message when restore button pressed
            if (btnRestore.Focused) {
                // Hides the grid's validation message while Restore has focus, so the pending
                // value is discarded without an error box.
                e.CancelErrorMessage = true;
            }
        }

        private void frmRobotManager_Leave(object sender, EventArgs e) {
            // Tasks are using the robot when its running Jog!
            // Shouldn't leave running when anything else is opened.
            if (m_jogInCycle) {
                // A jog in progress is aborted whenever focus leaves the form.
                AbortJog();
            }
        }

        private void dgPoints_PointChanged(object sender, ecPointEditor.PointChangedEventArgs e) {
            // Passes the changed point from the editor to SetPoint.
            SetPoint(e.Point);
        }

        // "Tool"
        private void dgTools_ValidationError(object sender, ecPointEditor.ValidationErrorEventArgs e) {
            // suppress error message when restore button pressed
            if (btnRestore.Focused) {
                e.CancelErrorMessage = true;
            }
        }

        private void dgPlanes_DataChanged(object sender, ecPointEditor.DataChangedEventArgs e) {
            // m_loading keeps values filled in during loading from marking the form changed or
            // enabling Clear.
            if (m_loading == false) {
                DataChanged();
                btnClear.Enabled = true;
            }
        }

        private void dgPlanes_RowActivated(object sender, EventArgs e) {
            int pointNum = dgPlanes.ActiveRowIndex;
            CRobotPoint pt = dgPlanes[pointNum];

            // Clear is enabled only for a plane row that already holds a defined point.
            btnClear.Enabled = pt.Defined;
        }

        // "Work Planes"
        private void dgPlanes_ValidationError(object sender, ecPointEditor.ValidationErrorEventArgs e) {
            // suppress error message when restore button pressed
            if (btnRestore.Focused) {
                e.CancelErrorMessage = true;
            }
        }

        // "Force Control"
        private void dgECPs_ValidationError(object sender, ecPointEditor.ValidationErrorEventArgs e) {
            // suppress error message when restore button pressed
            if (btnRestore.Focused) {
                e.CancelErrorMessage = true;
            }
        }

        // "Force Control"
        private void cmbMcordr_SelectedIndexChanged(object sender, EventArgs e) {
            // Selection changes made while loading do not count as user edits.
            if (m_loading) return;

            DataChanged();
        }

        private void cmbGripNumber_SelectedIndexChanged(object sender, EventArgs e) {
            UpdateGripperControls();
        }

        private void btnGripOn_Click(object sender, EventArgs e) {
            // The selected item's Value is the gripper number. The parameter text is passed
            // through AddQuotes before it is placed in the call.
            int GripNo = ((SListItem)cmbGripNumber.SelectedItem).Value;
            string GripCmd;
            string GripParam = AddQuotes(txtGripParam.Text);

            // The robot and grip numbers are padded to two digits: robot 1, grip 2 gives "_HCallEv
            // 010102,Robot01_GripOn02(...)". The queued command has a 30000 timeout.
            GripCmd = string.Format("_HCallEv {0}01{1},Robot{0}_GripOn{1}({2})", Robot.RobotNumber.ToString("00"), GripNo.ToString("00"), GripParam);
            AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.ExecSpelCmd, GripCmd, true, true, 30000);
        }

        private void btnGripPosition_Click(object sender, EventArgs e) {
            int GripNo = ((SListItem)cmbGripNumber.SelectedItem).Value;
            string GripCmd;
            string GripParam = AddQuotes(txtGripParam.Text);

            // Same format as grip-on, with 03 in the event code and the GripPos routine name.
            GripCmd = string.Format("_HCallEv {0}03{1},Robot{0}_GripPos{1}({2})", Robot.RobotNumber.ToString("00"), GripNo.ToString("00"), GripParam);
            AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.ExecSpelCmd, GripCmd, true, true, 30000);
        }

        private void btnGripOff_Click(object sender, EventArgs e) {
            int GripNo = ((SListItem)cmbGripNumber.SelectedItem).Value;
            string GripCmd;
            string GripParam = AddQuotes(txtGripParam.Text);

            // Same format again, with 02 in the event code and the GripOff routine name.
            GripCmd = string.Format("_HCallEv {0}02{1},Robot{0}_GripOff{1}({2})", Robot.RobotNumber.ToString("00"), GripNo.ToString("00"), GripParam);
            AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.ExecSpelCmd, GripCmd, true, true, 30000);
        }

        private void cmbJogPointFile_SelectedIndexChanged(object sender, EventArgs e) {
            var pfile = cmbJogPointFile.Text;

            // The file text is read first, but the point file is switched only when the combo is
            // not flagged to ignore programmatic changes.
            if (!cmbJogPointFile.IgnoreSelectionChange) {
                ChangePointFile(pfile);
            }
        }

        private void cmbMotionParam_SelectedIndexChanged(object sender, EventArgs e) {
            EMotionParams i;
            SMotionCmdParam mp;

            // Only the point-number combo pushes its selection to cmbTeachPoints, and only when
            // its IgnoreSelectionChange flag is clear. cmbTeachPoints_SelectedIndexChanged syncs
            // back the other way.
            if (sender == m_cmbMotionParams[(int)EMotionParams.ECmdPointNo]) {
                if (!m_cmbMotionParams[(int)EMotionParams.ECmdPointNo].IgnoreSelectionChange) {
                    SListItem slPoint = (SListItem)m_cmbMotionParams[(int)EMotionParams.ECmdPointNo].SelectedItem;
                    SelectListByIndex(cmbTeachPoints, slPoint.Value);
                }
            }

            UpdateExecuteMotionBtn();

            // Walks every parameter slot from ECmdPointNo through EParam2 inclusive. Slots that
            // are visible, of type Any and have a selection get the chosen point's description as
            // their tooltip.
            for (i = EMotionParams.ECmdPointNo; i <= EMotionParams.EParam2; i++) {
                mp = m_motionParams[(int)i];
                if (mp.paramVisible &&
                    mp.paramType == CRobot.EVarType.Any &&
                    m_cmbMotionParams[(int)i].Text != "" &&
                    m_cmbMotionParams[(int)i].SelectedIndex >= 0) {

                    SListItem slPoint = (SListItem)m_cmbMotionParams[(int)i].SelectedItem;
                    CRobotPoint pt = dgPoints[slPoint.Value];
                    m_toolTip.SetToolTip(m_cmbMotionParams[(int)i], pt.Description);
                }
            }
        }

        private void dgPoints_MouseDown(object sender, MouseEventArgs e) {
        }

        private void txtMotionParam_KeyPress(object sender, KeyPressEventArgs e) {
            // Allows the four control codes plus digits, '.' and '-' for numeric motion
            // parameters.
            if (e.KeyChar == 3 || e.KeyChar == 8 || e.KeyChar == 22 || e.KeyChar == 24) { return; }

            if (!char.IsDigit(e.KeyChar) && e.KeyChar.ToString() != "." && e.KeyChar.ToString() != "-") { e.KeyChar = '\0'; }
        }

        private void dgBoxes_AfterRowActivate(object sender, EventArgs e) {
            int RowIndex = dgBoxes.ActiveRow.Index;
            // The grid's active row index is used to read the matching row of m_boxDataTable.
            // Clear is enabled only when that row's Defined value is true.
            bool Defined = (bool)m_boxDataTable.Rows[RowIndex]["Defined"] == true;
            btnClear.Enabled = Defined;
        }
    }
}

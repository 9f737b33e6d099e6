/*
 * Event handlers for the robot manager form: keystroke filters on coordinate boxes and the mass
 * and VRT grids, force editor and teach-force handlers, jog and vision controls, VRT grid editing,
 * and disposal. Key filters refuse a character by setting KeyChar to zero, which swallows the key
 * before the control sees it. Each grid hooks the in-place editor control the grid adds so that
 * mouse downs on it replace its context menu with an empty one. VRT edits flow from the keystroke
 * filter to the exit-edit check on the Param columns, then to the cell-change handler, which marks
 * the backing DataRow defined and calls DataChanged. Force editor events update the delete button
 * and then call UpdateGuiCmds.
 */
using System;
using System.Data;
using System.Windows.Forms;
using beldaNor;
using ecForce;
using Infragistics.Win.UltraWinGrid;

namespace beldaTo {

    /// <summary>
    /// Form for fixed robot controls.
    /// </summary>
    partial class frmRobotManager : CMyMdiChild {
		//////////////////////////// Private Enumerations ////////////////////////
		private enum EMotionCmd {
			/// <summary>
			/// Values are set explicitly and are not in declaration order: Pulse0 is 10 while Arc,
			/// Arc3 and JumpTLZ take 7 to 9.
			/// </summary>
			Go = 0,
			TGo = 1,
			Move = 2,
			Jump = 3,
			JumpZ0 = 4,
			Jump3 = 5,
			Jump3CP = 6,
			Pulse0 = 10,
			Arc = 7,
			Arc3 = 8,
			JumpTLZ = 9
		};

		//////////////////////////// Event Handlers //////////////////////////

		#region Text Box keypress events

		private void txtCoordKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			// Copy, backspace, paste and cut pass through unfiltered. Every other key must be a
			// digit, '-' or '.'; only single characters are checked, not their position, so a
			// keystroke sequence such as "1-." is accepted.
			switch (e.KeyChar) {
				case (char) 3:						// Copy (Ctrl-C)
				case (char) 8:						// Backspace Key
				case (char) 22:						// Paste (Ctrl-V)
				case (char) 24:						// Cut (Ctrl-X)
					break;
				default:
					string c = e.KeyChar.ToString();
					// Allow only those characters in "1234567890.-".
					if (!(Char.IsDigit(e.KeyChar)) && !(c == "-") && !(c == ".")) {
						e.KeyChar = (char) 0;
					}

					break;
			}
		}
		#endregion

		/// <summary>
		/// Stores the new tab and row, then builds the delete button caption from caption 4205 with
		/// a tab abbreviation and a row number. Only the criterion tab shifts the row by one: row 0
		/// on tab 2 gives "FCS" with 1, while row 0 on tab 0 gives "FC" with 0. A tab index outside
		/// 0 to 3 leaves the caption null.
		/// </summary>
		private void ctlForceEditor_TabRowChanged(object sender, ecForce.ctlForceEditor.TabRowChangedEventArgs e) {
			m_forceTabIndex = e.TabIndex;
			int rowIndex = e.RowIndex;
			m_forceRowIndex = rowIndex;
			string forceDesc = null;
			switch (m_forceTabIndex) {
				case 0:
					// Force Controller
					forceDesc = string.Format(CCaptions.GetCaption(4205), "FC", rowIndex);
					break;

				case 1:
					// Force Trigger
					forceDesc = string.Format(CCaptions.GetCaption(4205), "FT", rowIndex);
					break;

				case 2:
					// Force Criterion
					forceDesc = string.Format(CCaptions.GetCaption(4205), "FCS", rowIndex + 1);
					break;

				case 3:
					// Force Monitor
					forceDesc = string.Format(CCaptions.GetCaption(4205), "FM", rowIndex);
					break;
			}
			btnDeleteForce.Text = forceDesc;
			// Deleting is allowed only for a row the editor reports as defined.
			btnDeleteForce.Enabled = e.Defined;

			UpdateGuiCmds();
		}

		private void ctlForceEditor_SelectionChanged(object sender, ecForce.ctlForceEditor.SelectionChangedEventArgs e) {
			UpdateGuiCmds();
		}

		private void cmbJogForceFile_SelectedIndexChanged(object sender, System.EventArgs e) {
			// Selection changes made while the combo's IgnoreSelectionChange flag is set do not
			// reach ChangeForceFile.
			if (!cmbJogForceFile.IgnoreSelectionChange) {
				ChangeForceFile(cmbJogForceFile.Text);
			}
		}

		/// <summary>
		/// Teach new force control.
		/// </summary>
		private void btnTeachForce_Click(object sender, System.EventArgs e) {
			// Teaching is queued on the shared command queue with this form as the first parameter
			// instead of being run from inside the click handler.
			CGuiCmdQue cmdQue = AppMain.CmdQue;
			CGuiCmdQue newItem = new CGuiCmdQue();
			newItem.Command = CGuiCmdQue.EGuiCmds.RobotMgrTeachForce;
			newItem.Param1 = this;
			cmdQue.AddQueCmd(newItem);
		}

		/// <summary>
		/// Edit Force control.
		/// </summary>
		private void btnEditForce_Click(object sender, System.EventArgs e) {
			beldaNor.SListItem listItem = (beldaNor.SListItem) cmbTeachForce.SelectedItem;

			// The selected item's Value is the row on tab 0, the force controller tab; the robot
			// manager then switches to its fourth tab to show the editor.
			ctlForceEditor.SetCurrTabRow(0, listItem.Value);
			tabRobotManager.SelectedTab = tabRobotManager.Tabs[3];
		}

		private void cmbTeachForce_SelectedIndexChanged(object sender, System.EventArgs e) {
			ecForce.CFCControl forceControl;
			beldaNor.SListItem listItem = (beldaNor.SListItem) cmbTeachForce.SelectedItem;
			// The list item's Value is used directly as the index into the editor's Forces
			// collection.
			int index = listItem.Value;

			forceControl = ctlForceEditor.Forces[index];
			string forceFmt = "0.000";

			// A defined control shows its six target force and torque values with three decimals,
			// so 12.5 displays as "12.500"; an undefined one blanks all six labels. The tooltip is
			// set from the description in both cases.
			if (forceControl.Defined) {
				double targetForceFX = forceControl.Fx_TargetForce;
				lblTrgtForceFX.Text = targetForceFX.ToString(forceFmt);
				double targetForceFY = forceControl.Fy_TargetForce;
				lblTrgtForceFY.Text = targetForceFY.ToString(forceFmt);
				double targetForceFZ = forceControl.Fz_TargetForce;
				lblTrgtForceFZ.Text = targetForceFZ.ToString(forceFmt);
				double targetForceTX = forceControl.Tx_TargetForce;
				lblTrgtForceTX.Text = targetForceTX.ToString(forceFmt);
				double targetForceTY = forceControl.Ty_TargetForce;
				lblTrgtForceTY.Text = targetForceTY.ToString(forceFmt);
				double targetForceTZ = forceControl.Tz_TargetForce;
				lblTrgtForceTZ.Text = targetForceTZ.ToString(forceFmt);
			} else {
				lblTrgtForceFX.Text = "";
				lblTrgtForceFY.Text = "";
				lblTrgtForceFZ.Text = "";
				lblTrgtForceTX.Text = "";
				lblTrgtForceTY.Text = "";
				lblTrgtForceTZ.Text = "";
			}
			m_toolTip.SetToolTip(cmbTeachForce, forceControl.Description);
		}

		private void cmbImp_SelectedIndexChanged(object sender, System.EventArgs e) {
		}

		private void btnExpand_Click(object sender, System.EventArgs e) {
			// Toggles the jog panel width: when already expanded, nWidth is 0, so m_jogExpanded
			// becomes false and ExpandWidth(false) collapses it.
			byte nWidth = m_jogExpanded ? (byte) 0 : (byte) 1;

			m_jogExpanded = (nWidth == 1);
			ExpandWidth(nWidth == 1);
		}

		private void dgMass_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			int i;
			string keyString;
			char keyVal;
			int selCol;

			bool returnToSender = false;
			// Copy and cut return at once so they work normally; backspace is let through further
			// down by the Keys.Back test.
			switch (e.KeyChar) {
				case (char) 3:		// Copy (Ctrl-C)
				case (char) 24:		// Cut (Ctrl-X)
					returnToSender = true;
					break;
			}

			if (returnToSender)
				return;

			// Get the text from the event object.
			if (e.KeyChar == (char) 22) {        // Ctrl-V
				// For Ctrl-V the whole clipboard text is checked, so the rules below apply to the
				// pasted string rather than to the control character.
				keyString = Clipboard.GetText();
			} else {
				keyString = e.KeyChar.ToString();
			}

			selCol = dgMass.ActiveCell.Column.Index;
			if (e.KeyChar != (char) Keys.Back) {
				string c;
				switch (selCol) {
					// Columns 2 to 5 accept digits, '.' and '-' only; Ctrl-V is not a digit, so
					// pasting into these columns is refused.
					case 2:                      // Mass, Ixx, Iyy, Izz column index
					case 3:                      // Mass, Ixx, Iyy, Izz column index
					case 4:                      // Mass, Ixx, Iyy, Izz column index
					case 5:                      // Mass, Ixx, Iyy, Izz column index
						// Refuse anything but digits, or decimals, or negatives
						char q = e.KeyChar;
						c = q.ToString();
						if (!(Char.IsDigit(e.KeyChar)) && !(c == ".") && !(c == "-")) {
							e.KeyChar = (char) 0;
						}
						break;
					case 1:                      // Name column index
						if (e.KeyChar == (char) 22) {        // Ctrl-V
							for (i = 0; i < keyString.Length; i++) {
								keyVal = keyString[i];
								char d = keyVal;
								c = d.ToString();
								// The first-character rule applies only when the caret is at the
								// start of the cell; pasting mid-text skips it.
								if (i == 0 && (dgMass.ActiveCell.SelStart == 0) && !Char.IsLetter(keyVal)) {
									// May not start with an underscore, number or symbol.
									e.KeyChar = (char) 0;
									return;
								}
								if (!Char.IsLetterOrDigit(keyVal) && c != "_") {
									// Can't have symbols or excess whitespace.
									e.KeyChar = (char) 0;
									return;
								}
							}
								// Length restriction.
							if (Utils.GetNumOfBytesInString(dgMass.ActiveCell.Text + keyString) > 32) {
								e.KeyChar = (char) 0;
							}
						} else {
							if (dgMass.ActiveCell.SelStart == 0) {
								if (!Char.IsLetter(e.KeyChar)) {
									e.KeyChar = (char) 0;
								}
							} else {
								c = e.KeyChar.ToString();
								if (!Char.IsLetterOrDigit(e.KeyChar) && c != "_") {
									e.KeyChar = (char) 0;
								}
							}
								// Length restriction.
							if (Utils.GetNumOfBytesInString(dgMass.ActiveCell.Text + keyString) > 32) {
								e.KeyChar = (char) 0;
							}
						}
						break;
					case 6:                      // Comments column index
						// Length restriction.
						if (Utils.GetNumOfBytesInString(dgMass.ActiveCell.Text + keyString) > 255) {
							e.KeyChar = (char) 0;
						}
						break;
					default:
						break;
				}
			}
		}

		private void dgMass_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			GridKeyDown(dgMass, e);
		}

		#region dgMass in-place editor events
		private void dgMass_ControlAdded(object sender, System.Windows.Forms.ControlEventArgs e) {
			// The grid adds its in-place editor as a child control; hooking it here lets the
			// editor's own mouse downs be handled.
			e.Control.MouseDown += new MouseEventHandler(dgMass_EditMouseDown);
		}

		private void dgMass_ControlRemoved(object sender, System.Windows.Forms.ControlEventArgs e) {
			// Unhooking on removal keeps a discarded editor from holding the handler; a new
			// delegate for the same method and target matches the one added.
			e.Control.MouseDown -= new MouseEventHandler(dgMass_EditMouseDown);
		}

		/// <summary>
		/// Replaces the editor's context menu with an empty one on each mouse down, so no default
		/// edit menu appears; the sender must be an EmbeddableTextBox for the cast to succeed.
		/// </summary>
		private void dgMass_EditMouseDown(object sender, MouseEventArgs e) {
			((Infragistics.Win.EmbeddableTextBox) sender).ContextMenuStrip = new ContextMenuStrip();
		}
		#endregion

		#region dgArms in-place editor events
		/// <summary>
		/// Same empty-menu replacement as the mass grid editor.
		/// </summary>
		private void dgArms_EditMouseDown(object sender, MouseEventArgs e) {
			((Infragistics.Win.EmbeddableTextBox) sender).ContextMenuStrip = new ContextMenuStrip();
		}
		#endregion

		#region dgBoxes in-place editor events
		/// <summary>
		/// Same hook-and-unhook pattern as the mass grid, for the boxes grid editor.
		/// </summary>
		private void dgBoxes_ControlAdded(object sender, System.Windows.Forms.ControlEventArgs e) {
			e.Control.MouseDown += new MouseEventHandler(dgBoxes_EditMouseDown);
		}

		private void dgBoxes_ControlRemoved(object sender, System.Windows.Forms.ControlEventArgs e) {
			e.Control.MouseDown -= new MouseEventHandler(dgBoxes_EditMouseDown);
		}

		private void dgBoxes_EditMouseDown(object sender, MouseEventArgs e) {
			((Infragistics.Win.EmbeddableTextBox) sender).ContextMenuStrip = new ContextMenuStrip();
		}
		#endregion

		#region dgPallets in-place editor events

		/// <summary>
		/// Same hook-and-unhook pattern as the mass grid, for the pallets grid editor.
		/// </summary>
		private void dgPallets_ControlAdded(object sender, System.Windows.Forms.ControlEventArgs e) {
			e.Control.MouseDown += new MouseEventHandler(dgPallets_EditMouseDown);
		}

		private void dgPallets_ControlRemoved(object sender, System.Windows.Forms.ControlEventArgs e) {
			e.Control.MouseDown -= new MouseEventHandler(dgPallets_EditMouseDown);
		}

		private void dgPallets_EditMouseDown(object sender, MouseEventArgs e) {
			((Infragistics.Win.EmbeddableTextBox) sender).ContextMenuStrip = new ContextMenuStrip();
		}
		#endregion
       
		private void chkPulse_CheckChanged(object sender, System.EventArgs e) {
			byte nEnable;

			// The execute button is enabled when at least one of the six joint pulse boxes is
			// checked.
			if (!chkPulseJ1.Checked && !chkPulseJ2.Checked && !chkPulseJ3.Checked &&
				!chkPulseJ4.Checked && !chkPulseJ5.Checked && !chkPulseJ6.Checked)
				nEnable = 0;
			else
				nEnable = 1;

			btnExecuteMotion.Enabled = (nEnable == 1);
		}

		private void btnChangeOrient_Click(object sender, System.EventArgs e) {
			frmRobotMgrChangeOrient frmChangeOrient = new frmRobotMgrChangeOrient(AppMain);
			frmChangeOrient.ShowDialog();
		}

		private void cmbZoom_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (panVision.Visible) {
				// Zoom list values are percentages: 150 becomes 1.5. A value of zero or below is
				// passed to the picture box unchanged.
				double zoom = ((SListItem) cmbZoom.SelectedItem).Value;

				if (zoom > 0.0) {
					zoom = zoom / 100.0;
				}

				picVision.Zoom = zoom;
			}
		}

		#region VRT drop list events
		private void chkVRTCP_CheckedChanged(object sender, System.EventArgs e) {
			string state;

			if (chkVRTCP.Checked) {
				state = "On";
			} else {
				state = "Off";
			}
			// Sends "VRT_CPMotion On" or "VRT_CPMotion Off" to the controller for the current
			// robot; the response string is not examined afterwards.
			string cmd = string.Format("VRT_CPMotion {0}", state);

			string resp = null;

			AppMain.Controller.ExecSPELCmd(Robot.RobotNumber, cmd, ref resp, false, true, false, 5000, false, 0);
		}
		#endregion

		#region VRT toolbar events

		private void btnVRTWizard_Click(object sender, System.EventArgs e) {
			// Launch variable and register wizard.
			frmVRTWizard frmVRTWizard = new frmVRTWizard(AppMain);
			frmVRTWizard.ShowDialog();
		}

		#endregion

		#region VRT grid events
		private void dgVRT_AfterRowActivate(object sender, System.EventArgs e) {
			bool defined;
			byte nInitialize;

			int rowIndex = dgVRT.ActiveRow.Index;

			// Relies on the grid row index matching the row index in m_vrtDataTable.
			defined = (bool) m_vrtDataTable.Rows[rowIndex]["Defined"] == true;
			nInitialize = (byte) (defined ? 1 : 0);
			btnClear.Enabled = (nInitialize == 1);

		}

		private void dgVRT_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e) {
		}

		/// <summary>
		/// Runs when a VRT cell leaves edit mode; setting e.Cancel keeps the cell in edit mode
		/// after the message box.
		/// </summary>
		private void dgVRT_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e) {
			// Ignore save state if the restore button is focused.
			if (btnRestore.Focused == true) {
				return;
			}

			bool bVector;
			int i;
			int currCol = dgVRT.ActiveCell.Column.Index;

			int startColIndex = dgVRT.DisplayLayout.Bands[0].Columns["Param1"].Index;
			int stopColIndex = dgVRT.DisplayLayout.Bands[0].Columns["Param2"].Index;

			// Only columns from Param1 through Param2 are validated.
			if (currCol >= startColIndex && currCol <= stopColIndex) {
				string comment = dgVRT.ActiveCell.Text;

				// Check input content for basic errors.
				for (i = 0; i < comment.Length; i++) {
					// Any non-digit, including '-', is refused, so only non-negative whole numbers
					// pass.
					bVector = Char.IsDigit(comment[i]);
					if (bVector == false) {
						Utils.MsgBox(CCaptions.GetCaption(3083));
						e.Cancel = true;
						return;
					}
				}

				string varText = dgVRT.ActiveCell.Text;
				if (string.IsNullOrEmpty(varText) == false) {
					int varNum;
					// All-digit text can still overflow Int32, such as "99999999999", which fails
					// TryParse and is refused. Valid text is normalised: "007" is stored as "7".
					// Empty text skips both checks.
					if (Int32.TryParse(varText, out varNum)) {
						int parsedVarNum = varNum;
						dgVRT.Rows[dgVRT.ActiveRow.Index].Cells[currCol].Value = parsedVarNum.ToString("0");
					}
					else {
						Utils.MsgBox(CCaptions.GetCaption(3083));
						e.Cancel = true;
					}
				}
			}
		}
		private void dgVRT_CellChange(object sender, CellEventArgs e) {
			// While m_loading is set, cell changes do not mark rows defined or report data
			// changes.
			if (m_loading) {
				return;
			}

			int rowIndex = dgVRT.ActiveRow.Index;
			DataRow dataRow;
			dataRow = m_vrtDataTable.Rows[rowIndex];

			bool defined = (bool) dataRow["Defined"];

			// The first edit of an undefined row fills Param1 and Param2 with "0" where they are
			// DBNull, marks the row defined and enables the clear button.
			if (!defined) {
				// Update all the param values to nonblank.
				for (int i = 1; i <= 2; ++i) {
					string paramColumn = "Param" + i.ToString();

					if (System.Convert.IsDBNull(dataRow[paramColumn])) {
						dataRow[paramColumn] = "0";
					}
				}
				// Mark the row as defined.
				dataRow["Defined"] = true;
				btnClear.Enabled = true;
			}
			DataChanged();
		}

		/// <summary>
		/// Same hook-and-unhook pattern as the other grids, for the VRT grid editor.
		/// </summary>
		private void dgVRT_ControlAdded(object sender, System.Windows.Forms.ControlEventArgs e) {
			e.Control.MouseDown += new MouseEventHandler(dgVRT_EditMouseDown);
		}

		private void dgVRT_ControlRemoved(object sender, System.Windows.Forms.ControlEventArgs e) {
			e.Control.MouseDown -= new MouseEventHandler(dgVRT_EditMouseDown);
		}

		private void dgVRT_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			GridKeyDown(dgVRT, e);
		}

		private void dgVRT_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			int i;
			string keyString;
			char keyVal;

			string c = null;
			int selCol = dgVRT.ActiveCell.Column.Index;

			bool returnToSender = false;
			// Copy, backspace and cut return before any filtering so they work normally.
			switch (e.KeyChar) {
				case (char) 3:			// Copy (Ctrl-C)
				case (char) Keys.Back:  // BackSpace
				case (char) 24:			// Cut (Ctrl-X)
					returnToSender = true;
					break;
			}

			if (returnToSender) {
				return;
			}

			// Get the text from the event object.
			if (e.KeyChar == (char) 22) {        // Ctrl-V
				keyString = Clipboard.GetText();
			} else {
				keyString = e.KeyChar.ToString();
			}

			switch (selCol) {
				case 1:
					if (e.KeyChar == (char) 22) {        // Ctrl-V
						for (i = 0; i < keyString.Length; i++) {
							keyVal = keyString[i];
							char d = keyVal;
							c = d.ToString();
							// The paste loop checks each character; on the first bad one it
							// refuses the key and breaks out, but the length check below still
							// runs.
							if (i == 0 && (dgVRT.ActiveCell.SelStart == 0) && char.IsLetter(keyVal) == false) {
								// May not start with an underscore, number or symbol.
								e.KeyChar = (char) 0;
								return;
							}
							bool through = false;
							c = keyVal.ToString();
							if (!Char.IsLetterOrDigit(keyVal) && (c != "_")) {
								// Can't have symbols or excess whitespace.
								e.KeyChar = (char) 0;
								through = true;
							}
							if (through) {
								break;
							}
						}
						// Length restriction.
						if (Utils.GetNumOfBytesInString(dgVRT.ActiveCell.Text + keyString) > 32) {
							e.KeyChar = (char) 0;
						}
					} else {
						if (dgVRT.ActiveCell.SelStart == 0) {
							if (!Char.IsLetter(e.KeyChar)) {
								e.KeyChar = (char) 0;
							}
						} else {
							c = e.KeyChar.ToString();
							if (!Char.IsLetterOrDigit(e.KeyChar) && (c != "_")) {
								e.KeyChar = (char) 0;
							}
						}
						// Length restriction.
						if (Utils.GetNumOfBytesInString(dgVRT.ActiveCell.Text + keyString) > 32) {
							e.KeyChar = (char) 0;
						}
					}
					break;
				// Columns 2 and 3 take digits only; a paste, arriving as Ctrl-V, is refused here.
				case 2:
				case 3:
					if (!Char.IsDigit(e.KeyChar)) {
						e.KeyChar = (char) 0;
					}
					break;
				// Column 4 has only a 255-byte combined length limit.
				case 4:
					// Length restriction.
					if (Utils.GetNumOfBytesInString(dgVRT.ActiveCell.Text + keyString) > 255) {
						e.KeyChar = (char) 0;
					}
					break;
				default:
					break;
			}

		}

		// Replace the In-Place Editor context menu with a blank context menu.
		private void dgVRT_EditMouseDown(object sender, MouseEventArgs e) {
			((Infragistics.Win.EmbeddableTextBox) sender).ContextMenuStrip = new ContextMenuStrip();
		}
		#endregion

		protected override void Dispose(bool disposing) {
			// On an explicit dispose, DisposeComponents runs first and base.Dispose runs in
			// finally, so the base still disposes if it throws.
			if (disposing) {                // if this is a user call for dispose
				try {
					DisposeComponents();
				} finally {
					base.Dispose(disposing);
				}

			} else {                // this must be a GC call for dispose
				// On the finalizer path only the base is disposed; the form's own components are
				// not touched.
				base.Dispose(disposing);
			}
		}
	}
}

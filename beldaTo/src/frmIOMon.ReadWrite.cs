/*
 * Lays out the I/O monitor window and handles its tab and grid events, reading and writing I/O
 * values through the controller. Each of the two standard-view grids tracks edits per row: editing
 * the value cell sets a changed flag and paints the text red, Write sends the flagged rows to the
 * controller by that grid's I/O and value type, and Read clears the flags. Custom views sit on
 * tabs 1 to 3 and map to m_customTables and m_customGrids at tab index minus one. The PG status
 * tab lists joints that have a PG board and shows the pins of the selected joint's amplifier
 * channel.
 */
using beldaNor;
using System;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace beldaTo
{
	internal partial class frmIOMon : Form
	{
		/// <summary>
		/// Sets the tab and column index constants. Tab 0 is the standard view, so custom tab 1, 2
		/// or 3 minus one gives custom index 0 to 2 into m_customTables and m_customGrids.
		/// </summary>
		static frmIOMon()
		{
			IOMON_TAB_STANDARDVIEW = 0;
			IOMON_TAB_CUSTOMVIEW1 = 1;
			IOMON_TAB_CUSTOMVIEW2 = 2;
			IOMON_TAB_CUSTOMVIEW3 = 3;
			IOMON_TAB_PGSTATUS = 4;
			STD_COL_INDEX = 0;
			STD_COL_STATUS = 1;
			STD_COL_LABEL = 2;
			STD_COL_VALUE = 3;
			STD_COL_CHANGED = 4;
			CUST_COL_TYPE = 0;
			CUST_COL_PORT = 1;
			CUST_COL_STATUS = 2;
			CUST_COL_LABEL = 3;
			CUST_COL_VALUE = 4;
			PG_COL_PIN = 0;
			PG_COL_STATUS = 1;
		}

		private void frmIOMon_Resize(object sender, EventArgs e)
		{
			// The margin is twice the tab control's left offset, so the tab keeps equal space on
			// both sides.
			int margin = tabIOMon.Left * 2;
			tabIOMon.Width = ClientRectangle.Width - margin;
			tabIOMon.Height = ClientRectangle.Height - tabIOMon.Top - Utils.ScaleY(4);
			int pgMargin = gboxPGStatus.Left * 2;
			gboxPGStatus.Width = tabIOMon.Width - pgMargin;
			gboxPGStatus.Height = tabIOMon.Height - gboxPGStatus.Top - Utils.ScaleY(40);
			// Right-hand standard controls start just past the tab's midpoint. Example, taking
			// ScaleX(8) as 8: a tab width of 800 puts them at 408, and with dgStandard1.Left at 10
			// each standard grid is 800/2 - 8 - 10 = 382 wide.
			int rightGridLeft = tabIOMon.Width / 2 + Utils.ScaleX(8);
			cmbStandard2.Left = rightGridLeft;
			pan2.Left = rightGridLeft;
			dgStandard2.Left = rightGridLeft;
			int pgOutputsLeft = gboxPGStatus.Width / 2 + Utils.ScaleX(8);
			lblPGOutputs.Left = pgOutputsLeft;
			dgPGOutputs.Left = pgOutputsLeft;
			int standardGridWidth = tabIOMon.Width / 2 - Utils.ScaleX(8) - dgStandard1.Left;
			dgStandard1.Width = standardGridWidth;
			dgStandard2.Width = standardGridWidth;
			int pgGridWidth = gboxPGStatus.Width / 2 - Utils.ScaleX(8) - dgPGInputs.Left;
			dgPGInputs.Width = pgGridWidth;
			dgPGOutputs.Width = pgGridWidth;
			// Buttons are right-aligned 12 scaled pixels inside the tab, and the custom grids
			// stretch up to 10 scaled pixels left of them.
			int buttonLeft = tabIOMon.Width - btnApply.Width - Utils.ScaleX(12);
			btnAddCustom.Left = buttonLeft;
			btnDeleteCustom.Left = buttonLeft;
			btnApply.Left = buttonLeft;
			btnRestore.Left = buttonLeft;
			int customGridWidth = buttonLeft - Utils.ScaleX(10) - dgCustom1.Left;
			dgCustom1.Width = customGridWidth;
			dgCustom2.Width = customGridWidth;
			dgCustom3.Width = customGridWidth;
			int readWriteTop = tabIOMon.TabPageSize.Height - Utils.ScaleY(30);
			btnRead.Top = readWriteTop;
			btnWrite.Top = readWriteTop;
			int checkBoxTop = tabIOMon.TabPageSize.Height - Utils.ScaleY(26);
			chkEdit.Top = checkBoxTop;
			chkHexValues.Top = checkBoxTop;
			int standardGridHeight = tabIOMon.TabPageSize.Height - dgStandard1.Top - Utils.ScaleY(38);
			// When LangID is 1, the grid loses 4 more scaled pixels of height.
			if (ecCore.LangID == 1)
			{
				standardGridHeight = standardGridHeight - Utils.ScaleY(4);
			}
			// Heights are applied only when positive, so a very small window leaves the grids at
			// their last size instead of giving them zero or negative heights.
			if (standardGridHeight > 0)
			{
				dgStandard1.Height = standardGridHeight;
				dgStandard2.Height = standardGridHeight;
			}
			int customGridHeight = tabIOMon.TabPageSize.Height - dgCustom1.Top - Utils.ScaleY(38);
			if (ecCore.LangID == 1)
			{
				customGridHeight = customGridHeight - Utils.ScaleY(4);
			}
			if (customGridHeight > 0)
			{
				dgCustom1.Height = customGridHeight;
				dgCustom2.Height = customGridHeight;
				dgCustom3.Height = customGridHeight;
			}
			// Skipped while m_loading is set, so layout changes made during loading are not
			// written into the project's IOMonitorWindow settings.
			if (!m_loading)
			{
				AppMain.Project.IOMonitorWindow.Left = Left;
				AppMain.Project.IOMonitorWindow.Top = Top;
				AppMain.Project.IOMonitorWindow.Width = Width;
				AppMain.Project.IOMonitorWindow.Height = Height;
			}
		}

		/// <summary>
		/// Discards pending custom-view edits by reloading the active custom tab's grid and
		/// clearing m_customChanged, which lets tab switches proceed again.
		/// </summary>
		private void btnRestore_Click(object sender, EventArgs e)
		{
			btnApply.Enabled = false;
			btnRestore.Enabled = false;
			int index = tabIOMon.SelectedTab.Index - 1;
			LoadCustomGrid(index);
			m_customChanged = false;
		}

		/// <summary>
		/// Toggles the bit behind a double-clicked status cell in a custom grid. It is allowed only
		/// outside monitor and test mode, or whenever VirtualIO is on.
		/// </summary>
		private void dgCustom_DoubleClickCell(object sender, Infragistics.Win.UltraWinGrid.DoubleClickCellEventArgs e)
		{
			CController aController = AppMain.Controller;
			if (((!aController.MonitorMode && !aController.TestMode) || aController.VirtualIO) && e.Cell.Column.Index == CUST_COL_STATUS)
			{
				int index = tabIOMon.SelectedTab.Index - 1;
				DataTable dataTable = m_customTables[index];
				Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid = m_customGrids[index];
				DataRow dataRow = dataTable.Rows[ultraGrid.ActiveRow.Index];
				// Rows whose Type or Port is still empty are ignored.
				if (Convert.IsDBNull(dataRow["Type"]))
				{
					return;
				}
				if (Convert.IsDBNull(dataRow["Port"]))
				{
					return;
				}
				int type = (int)dataRow["Type"];
				int value;
				// Row types 0, 3 and 6 map to command values 0, 1 and 2; any other type does
				// nothing.
				switch (type)
				{
				case 0:
					value = 0;
					break;
				case 3:
					value = 1;
					break;
				case 6:
					value = 2;
					break;
				default:
					return;
				}
				// With operator rights and AllowChangeOutputs off, no toggle is queued. The
				// message is shown only for output or memory types or under VirtualIO, and other
				// cases return silently.
				if (RunForOperator)
				{
					ecCore main = AppMain;
					if (!main.Project.OprIOMonitor.AllowChangeOutputs)
					{
						if (IsIOTypeOutput(value) || IsIOTypeMemory(value) || main.Controller.VirtualIO)
						{
							Utils.MsgBox(CCaptions.GetCaption(2420));
						}
						return;
					}
				}
				int port = (int)dataRow["Port"];
				// The toggle is queued rather than applied here; the command queue carries it out
				// later.
				AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.IOMonitorBitOnOff, (object)value, (object)port);
			}
		}

		private void tabIOMon_ActiveTabChanging(object sender, Infragistics.Win.UltraWinTabControl.ActiveTabChangingEventArgs e)
		{
			// Blocks leaving a custom tab while it has unapplied edits, so the user must Apply or
			// Restore first.
			if (IsApplyRestoreNeeded())
			{
				e.Cancel = true;
			}
		}

		private void frmIOMon_Move(object sender, EventArgs e)
		{
			if (!m_loading)
			{
				AppMain.Project.IOMonitorWindow.Left = Left;
				AppMain.Project.IOMonitorWindow.Top = Top;
				AppMain.Project.IOMonitorWindow.Width = Width;
				AppMain.Project.IOMonitorWindow.Height = Height;
			}
		}

		private void tabIOMon_MouseDown(object sender, MouseEventArgs e)
		{
			if (!RunForOperator && AppMain.Project.IsOpen && m_tbarMgr != null && e.Button == MouseButtons.Right)
			{
				// Rename is disabled on tab 0, the standard view.
				bool enabled = tabIOMon.SelectedTab.Index != 0;
				m_tbarMgr.Tools["btnRename"].SharedProps.Enabled = enabled;
				m_tbarMgr.ShowPopup("menu", this);
			}
		}

		private void frmIOMon_Shown(object sender, EventArgs e)
		{
			Utils.SetCursor(Cursors.Default);
			// For a modal window this handler pumps messages and runs the application's command
			// queue every 10 ms until m_closing is set elsewhere, then closes the form. Without
			// the loop, queued commands such as bit toggles would not be processed while the
			// dialog is up.
			if (Modal)
			{
				do
				{
					System.Threading.Thread.Sleep(10);
					Application.DoEvents();
					AppMain.ProcessCmdsAndUpdate();
				}
				while (!m_closing);
				Close();
			}
		}

		private void btnRead_Click(object sender, EventArgs e)
		{
			// In edit mode, Read drops every pending edit in the grid by clearing the changed flag
			// in cell 4 and resetting cell 1 to black. The ReadOnce flag is then set for code
			// outside this handler.
			if (m_stdView1EditMode)
			{
				int row1 = 0;
				if (row1 < dgStandard1.Rows.Count)
				{
					do
					{
						dgStandard1.Rows[row1].Cells[1].Appearance.ForeColor = Color.Black;
						dgStandard1.Rows[row1].Cells[4].Value = false;
						row1 = row1 + 1;
					}
					while (row1 < dgStandard1.Rows.Count);
				}
				m_stdView1ReadOnce = true;
			}
			if (!m_stdView2EditMode)
			{
				return;
			}
			int row2 = 0;
			if (row2 < dgStandard2.Rows.Count)
			{
				do
				{
					dgStandard2.Rows[row2].Cells[1].Appearance.ForeColor = Color.Black;
					dgStandard2.Rows[row2].Cells[4].Value = false;
					row2 = row2 + 1;
				}
				while (row2 < dgStandard2.Rows.Count);
			}
			m_stdView2ReadOnce = true;
		}

		private void btnWrite_Click(object sender, EventArgs e)
		{
			// The write loop sends only rows whose changed flag is true. Text is parsed as hex or
			// decimal depending on chkHexValues. Rows whose text cannot be parsed are not written
			// and stay flagged.
			bool changed = true;
			int rowIndex = 0;
			int newValue = 0;
			if (0 < dgStandard1.Rows.Count)
			{
				do
				{
					Infragistics.Win.UltraWinGrid.UltraGridRow row = dgStandard1.Rows[rowIndex];
					int error = 0;
					// Rows without the flag keep error at 0 and fall to the reset branch, which
					// leaves them unflagged and black.
					if ((bool)row.Cells[4].Value == changed)
					{
						int port = (int)row.Cells[0].Value;
						string value = (string)row.Cells[1].Value;
						bool parsed;
						if (chkHexValues.Checked)
						{
							// HexNumber accepts digits only, without a 0x prefix: with hex on,
							// "1F" gives 31; with hex off, "1F" fails and the row is skipped.
							parsed = int.TryParse(value, System.Globalization.NumberStyles.HexNumber, null, out newValue);
						}
						else
						{
							parsed = int.TryParse(value, out newValue);
						}
						if (!parsed)
						{
							rowIndex++;
							continue;
						}
						// A value type of 1 selects the byte setters and any other value the word
						// setters. The grid's I/O type picks output, input or memory.
						if (m_valueType1 == 1)
						{
							if (IsIOTypeOutput(m_ioType1))
							{
								error = AppMain.Controller.SetIO_OutByte(port, newValue);
							}
							else if (IsIOTypeInput(m_ioType1))
							{
								error = AppMain.Controller.SetIO_InByte(port, newValue);
							}
							else
							{
								error = AppMain.Controller.SetMemIO_Byte(port, newValue);
							}
						}
						else
						{
							if (IsIOTypeOutput(m_ioType1))
							{
								error = AppMain.Controller.SetIO_OutWord(port, newValue);
							}
							else if (IsIOTypeInput(m_ioType1))
							{
								error = AppMain.Controller.SetIO_InWord(port, newValue);
							}
							else
							{
								error = AppMain.Controller.SetMemIO_Word(port, newValue);
							}
						}
					}
					// A failed write shows the controller's error text once per row and keeps that
					// row flagged and red, so the next Write retries it.
					if (error != 0)
					{
						Utils.MsgBox(AppMain.Controller.MakeErrMsg(error));
					}
					else
					{
						row.Cells[4].Value = false;
						row.Cells[1].Appearance.ForeColor = Color.Black;
					}
					rowIndex++;
				}
				while (rowIndex < dgStandard1.Rows.Count);
			}
			// The second grid goes through the same steps using m_valueType2 and m_ioType2.
			// newValue is shared with the first loop but is set again by each parse before it is
			// used.
			int rowIndex2 = 0;
			if (!(0 < dgStandard2.Rows.Count))
			{
				return;
			}
			do
			{
				Infragistics.Win.UltraWinGrid.UltraGridRow row2 = dgStandard2.Rows[rowIndex2];
				int error2 = 0;
				if ((bool)row2.Cells[4].Value == changed)
				{
					int port2 = (int)row2.Cells[0].Value;
					string value2 = (string)row2.Cells[1].Value;
					bool parsed2;
					if (chkHexValues.Checked)
					{
						parsed2 = int.TryParse(value2, System.Globalization.NumberStyles.HexNumber, null, out newValue);
					}
					else
					{
						parsed2 = int.TryParse(value2, out newValue);
					}
					if (!parsed2)
					{
						rowIndex2++;
						continue;
					}
					if (m_valueType2 == 1)
					{
						if (IsIOTypeOutput(m_ioType2))
						{
							error2 = AppMain.Controller.SetIO_OutByte(port2, newValue);
						}
						else if (IsIOTypeInput(m_ioType2))
						{
							error2 = AppMain.Controller.SetIO_InByte(port2, newValue);
						}
						else
						{
							error2 = AppMain.Controller.SetMemIO_Byte(port2, newValue);
						}
					}
					else
					{
						if (IsIOTypeOutput(m_ioType2))
						{
							error2 = AppMain.Controller.SetIO_OutWord(port2, newValue);
						}
						else if (IsIOTypeInput(m_ioType2))
						{
							error2 = AppMain.Controller.SetIO_InWord(port2, newValue);
						}
						else
						{
							error2 = AppMain.Controller.SetMemIO_Word(port2, newValue);
						}
					}
				}
				if (error2 != 0)
				{
					Utils.MsgBox(AppMain.Controller.MakeErrMsg(error2));
				}
				else
				{
					row2.Cells[4].Value = false;
					row2.Cells[1].Appearance.ForeColor = Color.Black;
				}
				rowIndex2++;
			}
			while (rowIndex2 < dgStandard2.Rows.Count);
		}

		private void dgStandard1_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			// Only edits to cell 1, the value, mark the row: cell 4 becomes true and the cell
			// turns red. The edit appearance turns red as well, so text typed from now on shows
			// red.
			if (e.Cell.Column.Index == 1)
			{
				dgStandard1.Rows[e.Cell.Row.Index].Cells[4].Value = true;
				e.Cell.Appearance.ForeColor = Color.Red;
				dgStandard1.DisplayLayout.Override.EditCellAppearance.ForeColor = Color.Red;
			}
		}

		private void dgStandard2_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			if (e.Cell.Column.Index == 1)
			{
				dgStandard2.Rows[e.Cell.Row.Index].Cells[4].Value = true;
				e.Cell.Appearance.ForeColor = Color.Red;
				dgStandard2.DisplayLayout.Override.EditCellAppearance.ForeColor = Color.Red;
			}
		}

		private void dgStandard1_BeforeEnterEditMode(object sender, System.ComponentModel.CancelEventArgs e)
		{
			bool changed = true;
			// Re-entering edit on a row that is already flagged restores the red edit colour,
			// which BeforeExitEditMode resets to black each time editing ends.
			if ((bool)dgStandard1.Rows[dgStandard1.ActiveRow.Index].Cells[4].Value == changed)
			{
				dgStandard1.DisplayLayout.Override.EditCellAppearance.ForeColor = Color.Red;
			}
		}

		private void dgStandard1_BeforeExitEditMode(object sender, Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventArgs e)
		{
			dgStandard1.DisplayLayout.Override.EditCellAppearance.ForeColor = Color.Black;
		}

		private void dgStandard2_BeforeEnterEditMode(object sender, System.ComponentModel.CancelEventArgs e)
		{
			bool changed = true;
			if ((bool)dgStandard2.Rows[dgStandard2.ActiveRow.Index].Cells[4].Value == changed)
			{
				dgStandard2.DisplayLayout.Override.EditCellAppearance.ForeColor = Color.Red;
			}
		}

		private void dgStandard2_BeforeExitEditMode(object sender, Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventArgs e)
		{
			dgStandard2.DisplayLayout.Override.EditCellAppearance.ForeColor = Color.Black;
		}

		private void cmbPGRobot_SelectedIndexChanged(object sender, EventArgs e)
		{
			int previousIndex = 0;
			// The robot combo's text is parsed as the robot key, so a non-numeric entry would
			// throw here.
			CRobot robot = AppMain.Robots[int.Parse(cmbPGRobot.Text)];
			if (cmbPGJoint.SelectedIndex >= 0)
			{
				previousIndex = cmbPGJoint.SelectedIndex;
			}
			// The joint list is rebuilt with only the 1-based joint numbers whose PGBoard is above
			// zero. The old selection position is kept if it still exists, otherwise the first
			// joint is chosen, and assigning SelectedIndex runs the joint handler that fills the
			// pin grids.
			cmbPGJoint.Items.Clear();
			int joint = 1;
			if (joint <= robot.NumOfJoints)
			{
				do
				{
					if (robot.Joints[joint - 1].PGBoard > 0)
					{
						cmbPGJoint.Items.Add(joint);
					}
					joint++;
				}
				while (joint <= robot.NumOfJoints);
			}
			if (previousIndex < cmbPGJoint.Items.Count)
			{
				cmbPGJoint.SelectedIndex = previousIndex;
			}
			else if (cmbPGJoint.Items.Count > 0)
			{
				cmbPGJoint.SelectedIndex = 0;
			}
		}

		private void cmbPGJoint_SelectedIndexChanged(object sender, EventArgs e)
		{
			int[] inputPins = new int[7];
			int outputPin = 0;
			CRobot robot = AppMain.Robots[int.Parse(cmbPGRobot.Text)];
			// Joint items hold 1-based joint numbers, so subtracting one gives the index into
			// robot.Joints.
			int index = int.Parse(cmbPGJoint.Text) - 1;
			CRobot.SJoint joint = robot.Joints[index];
			int pgBoard = joint.PGBoard;
			int ampNumber = joint.AmpNumber;
			lblPGBoard.Text = string.Format(CCaptions.GetCaption(2594), pgBoard);
			lblPGChannel.Text = string.Format(CCaptions.GetCaption(2595), ampNumber);
			// Amplifier numbers 1 to 4 each select a fixed set of seven input pins and one output
			// pin. For any other number the pins stay 0 and are shown as "0".
			switch (ampNumber - 1)
			{
			case 0:
				inputPins[0] = 1;
				inputPins[1] = 2;
				inputPins[2] = 3;
				inputPins[3] = 4;
				inputPins[4] = 29;
				inputPins[5] = 23;
				inputPins[6] = 10;
				outputPin = 22;
				break;
			case 1:
				inputPins[0] = 5;
				inputPins[1] = 6;
				inputPins[2] = 7;
				inputPins[3] = 8;
				inputPins[4] = 45;
				inputPins[5] = 39;
				inputPins[6] = 11;
				outputPin = 38;
				break;
			case 2:
				inputPins[0] = 51;
				inputPins[1] = 52;
				inputPins[2] = 53;
				inputPins[3] = 54;
				inputPins[4] = 79;
				inputPins[5] = 73;
				inputPins[6] = 12;
				outputPin = 72;
				break;
			case 3:
				inputPins[0] = 55;
				inputPins[1] = 56;
				inputPins[2] = 57;
				inputPins[3] = 58;
				inputPins[4] = 95;
				inputPins[5] = 89;
				inputPins[6] = 13;
				outputPin = 88;
				break;
			}
			int pinIndex = 0;
			// Writes the seven input pins into the first seven rows of dgPGInputs, which therefore
			// needs at least seven rows, and the output pin into row 0 of dgPGOutputs.
			do
			{
				int inputPin = inputPins[pinIndex];
				dgPGInputs.Rows[pinIndex].Cells[0].Value = inputPin.ToString();
				pinIndex++;
			}
			while (pinIndex < 7);
			dgPGOutputs.Rows[0].Cells[0].Value = outputPin.ToString();
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// base.Dispose(true) is in the finally block, so the base form is disposed even if
				// DisposeComponents throws.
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
	}
}

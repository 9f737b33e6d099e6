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
			int margin = tabIOMon.Left * 2;
			tabIOMon.Width = ClientRectangle.Width - margin;
			tabIOMon.Height = ClientRectangle.Height - tabIOMon.Top - Utils.ScaleY(4);
			int num = gboxPGStatus.Left * 2;
			gboxPGStatus.Width = tabIOMon.Width - num;
			gboxPGStatus.Height = tabIOMon.Height - gboxPGStatus.Top - Utils.ScaleY(40);
			int num2 = tabIOMon.Width / 2 + Utils.ScaleX(8);
			cmbStandard2.Left = num2;
			pan2.Left = num2;
			dgStandard2.Left = num2;
			int num3 = gboxPGStatus.Width / 2 + Utils.ScaleX(8);
			lblPGOutputs.Left = num3;
			dgPGOutputs.Left = num3;
			int num4 = tabIOMon.Width / 2 - Utils.ScaleX(8) - dgStandard1.Left;
			dgStandard1.Width = num4;
			dgStandard2.Width = num4;
			int num5 = gboxPGStatus.Width / 2 - Utils.ScaleX(8) - dgPGInputs.Left;
			dgPGInputs.Width = num5;
			dgPGOutputs.Width = num5;
			int num6 = tabIOMon.Width - btnApply.Width - Utils.ScaleX(12);
			btnAddCustom.Left = num6;
			btnDeleteCustom.Left = num6;
			btnApply.Left = num6;
			btnRestore.Left = num6;
			int num7 = num6 - Utils.ScaleX(10) - dgCustom1.Left;
			dgCustom1.Width = num7;
			dgCustom2.Width = num7;
			dgCustom3.Width = num7;
			// Tab page height drives the vertical layout of every page, so the Read/Write buttons
			// and the check boxes track the bottom of the visible page rather than the form.
			int num8 = tabIOMon.TabPageSize.Height - Utils.ScaleY(30);
			btnRead.Top = num8;
			btnWrite.Top = num8;
			int num9 = tabIOMon.TabPageSize.Height - Utils.ScaleY(26);
			chkEdit.Top = num9;
			chkHexValues.Top = num9;
			int num10 = tabIOMon.TabPageSize.Height - dgStandard1.Top - Utils.ScaleY(38);
			// When LangID is 1, the grids are made four scaled pixels shorter than for other
			// languages, leaving extra room at the bottom of the page.
			if (ecCore.LangID == 1)
			{
				num10 = num10 - Utils.ScaleY(4);
			}
			// Heights are applied only when positive, so a very small window leaves the grids at
			// their last valid height and never sets a zero or negative size.
			if (num10 > 0)
			{
				dgStandard1.Height = num10;
				dgStandard2.Height = num10;
			}
			int num11 = tabIOMon.TabPageSize.Height - dgCustom1.Top - Utils.ScaleY(38);
			if (ecCore.LangID == 1)
			{
				num11 = num11 - Utils.ScaleY(4);
			}
			if (num11 > 0)
			{
				dgCustom1.Height = num11;
				dgCustom2.Height = num11;
				dgCustom3.Height = num11;
			}
			// While the form is loading, size and position events must not overwrite the saved
			// window bounds with intermediate values.
			if (!m_loading)
			{
				AppMain.Project.IOMonitorWindow.Left = Left;
				AppMain.Project.IOMonitorWindow.Top = Top;
				AppMain.Project.IOMonitorWindow.Width = Width;
				AppMain.Project.IOMonitorWindow.Height = Height;
			}
		}

		private void btnRestore_Click(object sender, EventArgs e)
		{
			btnApply.Enabled = false;
			btnRestore.Enabled = false;
			// Custom view tabs start at index 1 after the standard view, so the tab index minus
			// one selects the custom table and grid. The same mapping is used on double-click.
			int index = tabIOMon.SelectedTab.Index - 1;
			LoadCustomGrid(index);
			m_customChanged = false;
		}

		private void dgCustom_DoubleClickCell(object sender, Infragistics.Win.UltraWinGrid.DoubleClickCellEventArgs e)
		{
			CController aController = AppMain.Controller;
			// Bits can be toggled only outside monitor and test mode, or whenever virtual IO is
			// on, and only by double-clicking column 2 (the custom status column).
			if (((!aController.MonitorMode && !aController.TestMode) || aController.VirtualIO) && e.Cell.Column.Index == 2)
			{
				int index = tabIOMon.SelectedTab.Index - 1;
				DataTable dataTable = m_customTables[index];
				Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid = m_customGrids[index];
				DataRow dataRow = dataTable.Rows[ultraGrid.ActiveRow.Index];
				// Rows with no type or port yet cannot be toggled, so they are skipped quietly.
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
				// Only custom row types 0, 3 and 6 can be toggled. They map to IO type codes 0, 1
				// and 2 for the command, and any other type is ignored.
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
				// In operator mode without permission to change outputs, the toggle is always
				// refused. The message is shown only for output or memory types, or under virtual
				// IO, and an input toggle is dropped without a message.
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
				// The toggle is queued rather than sent directly, and is carried out when the
				// command queue is processed.
				AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.IOMonitorBitOnOff, (object)value, (object)port);
			}
		}

		private void tabIOMon_ActiveTabChanging(object sender, Infragistics.Win.UltraWinTabControl.ActiveTabChangingEventArgs e)
		{
			// Switching tabs is blocked while custom view edits are pending, so that unapplied
			// changes are not lost.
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
				// Renaming is disabled on tab 0 (the standard view), so only the custom view tabs
				// can be renamed from the popup menu.
				bool enabled = tabIOMon.SelectedTab.Index != 0;
				m_tbarMgr.Tools["btnRename"].SharedProps.Enabled = enabled;
				m_tbarMgr.ShowPopup("menu", this);
			}
		}

		private void frmIOMon_Shown(object sender, EventArgs e)
		{
			Utils.SetCursor(Cursors.Default);
			// When shown modally, the form runs its own loop. It pumps messages and queued
			// controller commands every 10 ms until m_closing is set, then closes itself.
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
			// Reading clears every edited flag (cell 4) and the red marking, so the grid values
			// can be refreshed from the controller. The ReadOnce flag records that a read was
			// asked for.
			if (m_stdView1EditMode)
			{
				int num = 0;
				if (num < dgStandard1.Rows.Count)
				{
					do
					{
						Color black = Color.Black;
						dgStandard1.Rows[num].Cells[1].Appearance.ForeColor = black;
						dgStandard1.Rows[num].Cells[4].Value = false;
						num = num + 1;
					}
					while (num < dgStandard1.Rows.Count);
				}
				m_stdView1ReadOnce = true;
			}
			if (!m_stdView2EditMode)
			{
				return;
			}
			int num2 = 0;
			if (num2 < dgStandard2.Rows.Count)
			{
				do
				{
					Color black2 = Color.Black;
					dgStandard2.Rows[num2].Cells[1].Appearance.ForeColor = black2;
					dgStandard2.Rows[num2].Cells[4].Value = false;
					num2 = num2 + 1;
				}
				while (num2 < dgStandard2.Rows.Count);
			}
			m_stdView2ReadOnce = true;
		}

		private void btnWrite_Click(object sender, EventArgs e)
		{
			// The write loop sends only rows whose changed flag is true. Text is parsed as hex or
			// decimal depending on chkHexValues. Rows whose text cannot be parsed are not written
			// and stay flagged.
			bool flag = true;
			int num = 0;
			int num2 = 0;
			if (0 < dgStandard1.Rows.Count)
			{
				do
				{
					Infragistics.Win.UltraWinGrid.UltraGridRow ultraGridRow = dgStandard1.Rows[num];
					int error = 0;
					if ((bool)ultraGridRow.Cells[4].Value == flag)
					{
						int num3 = (int)ultraGridRow.Cells[0].Value;
						string value = (string)ultraGridRow.Cells[1].Value;
						bool parsed;
						if (((System.Windows.Forms.CheckBox)chkHexValues).Checked)
						{
							parsed = int.TryParse(value, System.Globalization.NumberStyles.HexNumber, null, out num2);
						}
						else
						{
							parsed = int.TryParse(value, out num2);
						}
						if (!parsed)
						{
							num++;
							continue;
						}
						// A value type of 1 writes bytes and any other value writes words. The IO
						// type chooses output, input, or memory IO.
						if (m_valueType1 == 1)
						{
							if (IsIOTypeOutput(m_ioType1))
							{
								error = AppMain.Controller.SetIO_OutByte(num3, num2);
							}
							else if (IsIOTypeInput(m_ioType1))
							{
								error = AppMain.Controller.SetIO_InByte(num3, num2);
							}
							else
							{
								error = AppMain.Controller.SetMemIO_Byte(num3, num2);
							}
						}
						else
						{
							if (IsIOTypeOutput(m_ioType1))
							{
								error = AppMain.Controller.SetIO_OutWord(num3, num2);
							}
							else if (IsIOTypeInput(m_ioType1))
							{
								error = AppMain.Controller.SetIO_InWord(num3, num2);
							}
							else
							{
								error = AppMain.Controller.SetMemIO_Word(num3, num2);
							}
						}
					}
					// After a failed write, the row stays flagged and red so it can be retried.
					// Rows that succeed, or were not sent, are cleared to black.
					if (error != 0)
					{
						Utils.MsgBox(AppMain.Controller.MakeErrMsg(error));
					}
					else
					{
						ultraGridRow.Cells[4].Value = false;
						Color black = Color.Black;
						ultraGridRow.Cells[1].Appearance.ForeColor = black;
					}
					num++;
				}
				while (num < dgStandard1.Rows.Count);
			}
			int num4 = 0;
			if (!(0 < dgStandard2.Rows.Count))
			{
				return;
			}
			do
			{
				Infragistics.Win.UltraWinGrid.UltraGridRow ultraGridRow2 = dgStandard2.Rows[num4];
				int error2 = 0;
				if ((bool)ultraGridRow2.Cells[4].Value == flag)
				{
					int num5 = (int)ultraGridRow2.Cells[0].Value;
					string value2 = (string)ultraGridRow2.Cells[1].Value;
					bool parsed2;
					if (((System.Windows.Forms.CheckBox)chkHexValues).Checked)
					{
						parsed2 = int.TryParse(value2, System.Globalization.NumberStyles.HexNumber, null, out num2);
					}
					else
					{
						parsed2 = int.TryParse(value2, out num2);
					}
					if (!parsed2)
					{
						num4++;
						continue;
					}
					if (m_valueType2 == 1)
					{
						if (IsIOTypeOutput(m_ioType2))
						{
							error2 = AppMain.Controller.SetIO_OutByte(num5, num2);
						}
						else if (IsIOTypeInput(m_ioType2))
						{
							error2 = AppMain.Controller.SetIO_InByte(num5, num2);
						}
						else
						{
							error2 = AppMain.Controller.SetMemIO_Byte(num5, num2);
						}
					}
					else
					{
						if (IsIOTypeOutput(m_ioType2))
						{
							error2 = AppMain.Controller.SetIO_OutWord(num5, num2);
						}
						else if (IsIOTypeInput(m_ioType2))
						{
							error2 = AppMain.Controller.SetIO_InWord(num5, num2);
						}
						else
						{
							error2 = AppMain.Controller.SetMemIO_Word(num5, num2);
						}
					}
				}
				if (error2 != 0)
				{
					Utils.MsgBox(AppMain.Controller.MakeErrMsg(error2));
				}
				else
				{
					ultraGridRow2.Cells[4].Value = false;
					Color black2 = Color.Black;
					ultraGridRow2.Cells[1].Appearance.ForeColor = black2;
				}
				num4++;
			}
			while (num4 < dgStandard2.Rows.Count);
		}

		private void dgStandard1_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			if (e.Cell.Column.Index == 1)
			{
				dgStandard1.Rows[e.Cell.Row.Index].Cells[4].Value = true;
				Color red = Color.Red;
				e.Cell.Appearance.ForeColor = red;
				Color red2 = Color.Red;
				// The edit-cell colour is also set to red so that the text being typed looks the
				// same as the flagged cell.
				dgStandard1.DisplayLayout.Override.EditCellAppearance.ForeColor = red2;
			}
		}

		private void dgStandard2_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			if (e.Cell.Column.Index == 1)
			{
				dgStandard2.Rows[e.Cell.Row.Index].Cells[4].Value = true;
				Color red = Color.Red;
				e.Cell.Appearance.ForeColor = red;
				Color red2 = Color.Red;
				dgStandard2.DisplayLayout.Override.EditCellAppearance.ForeColor = red2;
			}
		}

		private void dgStandard1_BeforeEnterEditMode(object sender, System.ComponentModel.CancelEventArgs e)
		{
			bool changed = true;
			if ((bool)dgStandard1.Rows[dgStandard1.ActiveRow.Index].Cells[4].Value == changed)
			{
				Color red = Color.Red;
				dgStandard1.DisplayLayout.Override.EditCellAppearance.ForeColor = red;
			}
		}

		private void dgStandard1_BeforeExitEditMode(object sender, Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventArgs e)
		{
			Color color = Color.Black;
			// The edit colour goes back to black on leaving edit mode, because EditCellAppearance
			// is shared by every cell in the grid.
			dgStandard1.DisplayLayout.Override.EditCellAppearance.ForeColor = color;
		}

		private void dgStandard2_BeforeEnterEditMode(object sender, System.ComponentModel.CancelEventArgs e)
		{
			bool changed = true;
			if ((bool)dgStandard2.Rows[dgStandard2.ActiveRow.Index].Cells[4].Value == changed)
			{
				Color red = Color.Red;
				dgStandard2.DisplayLayout.Override.EditCellAppearance.ForeColor = red;
			}
		}

		private void dgStandard2_BeforeExitEditMode(object sender, Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventArgs e)
		{
			Color color = Color.Black;
			dgStandard2.DisplayLayout.Override.EditCellAppearance.ForeColor = color;
		}

		private void cmbPGRobot_SelectedIndexChanged(object sender, EventArgs e)
		{
			int num = 0;
			// The robot combo's text is parsed as the key into AppMain.Robots, so its items must
			// be numeric.
			CRobot cRobot = AppMain.Robots[int.Parse(((System.Windows.Forms.ComboBox)cmbPGRobot).Text)];
			if (((System.Windows.Forms.ComboBox)cmbPGJoint).SelectedIndex >= 0)
			{
				num = ((System.Windows.Forms.ComboBox)cmbPGJoint).SelectedIndex;
			}
			((System.Windows.Forms.ComboBox)cmbPGJoint).Items.Clear();
			int num2 = 1;
			if (num2 <= cRobot.NumOfJoints)
			{
				do
				{
					if (cRobot.Joints[num2 - 1].PGBoard > 0)
					{
						((System.Windows.Forms.ComboBox)cmbPGJoint).Items.Add(num2);
					}
					num2++;
				}
				while (num2 <= cRobot.NumOfJoints);
			}
			if (num < ((System.Windows.Forms.ComboBox)cmbPGJoint).Items.Count)
			{
				((System.Windows.Forms.ComboBox)cmbPGJoint).SelectedIndex = num;
			}
			else if (((System.Windows.Forms.ComboBox)cmbPGJoint).Items.Count > 0)
			{
				((System.Windows.Forms.ComboBox)cmbPGJoint).SelectedIndex = 0;
			}
		}

		private void cmbPGJoint_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The pulse-board grids always show 7 input pins and 1 output pin. The pin numbers
			// depend on the amp channel, which must be 1 to 4. For any other channel, the input
			// pins are all 0 and the output pin is 0.
			int[] array = new int[7];
			int num = 0;
			CRobot cRobot = AppMain.Robots[int.Parse(((System.Windows.Forms.ComboBox)cmbPGRobot).Text)];
			int index = int.Parse(((System.Windows.Forms.ComboBox)cmbPGJoint).Text) - 1;
			CRobot.SJoint sJoint = cRobot.Joints[index];
			int value = sJoint.PGBoard;
			int ampNumber = sJoint.AmpNumber;
			((Control)lblPGBoard).Text = string.Format(CCaptions.GetCaption(2594), value);
			((Control)lblPGChannel).Text = string.Format(CCaptions.GetCaption(2595), ampNumber);
			switch (ampNumber - 1)
			{
			case 0:
				array[0] = 1;
				array[1] = 2;
				array[2] = 3;
				array[3] = 4;
				array[4] = 29;
				array[5] = 23;
				array[6] = 10;
				num = 22;
				break;
			case 1:
				array[0] = 5;
				array[1] = 6;
				array[2] = 7;
				array[3] = 8;
				array[4] = 45;
				array[5] = 39;
				array[6] = 11;
				num = 38;
				break;
			case 2:
				array[0] = 51;
				array[1] = 52;
				array[2] = 53;
				array[3] = 54;
				array[4] = 79;
				array[5] = 73;
				array[6] = 12;
				num = 72;
				break;
			case 3:
				array[0] = 55;
				array[1] = 56;
				array[2] = 57;
				array[3] = 58;
				array[4] = 95;
				array[5] = 89;
				array[6] = 13;
				num = 88;
				break;
			}
			int num2 = 0;
			do
			{
				int num3 = array[num2];
				// This assumes dgPGInputs already has at least 7 rows and dgPGOutputs has at least
				// 1 row.
				dgPGInputs.Rows[num2].Cells[0].Value = num3.ToString();
				num2++;
			}
			while (num2 < 7);
			int num4 = num;
			dgPGOutputs.Rows[0].Cells[0].Value = num4.ToString();
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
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

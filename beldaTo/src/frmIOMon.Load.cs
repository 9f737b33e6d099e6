/*
 * Event handlers for an I/O monitor window with two standard views, three editable custom views
 * and a pulse-generator tab. In each standard view, choosing an I/O type in the combo limits which
 * display radios are enabled and then runs the matching view handler. That handler works out
 * whether values can be edited, saves the choice to the user registry and sets change flags that
 * other code reads. The custom tabs keep a DataTable and an UltraGrid paired by index, and every
 * edit enables Apply/Restore and sets m_customChanged. Load raises m_loading so the view handlers
 * do nothing until the controls are built, then restores the saved selections.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using beldaNor;
namespace beldaTo
{
	internal partial class frmIOMon : Form
	{
		private void cmbStandard1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The selected item's Value is the I/O type code itself, not the combo index; it is
			// stored in m_ioType1 for the grid and edit logic below.
			int ioType = ((SListItem)cmbStandard1.SelectedItem).Value;
			m_ioType1 = ioType;

			// Types 4, 6, 8 and 10 allow bytes but not words, so a words selection falls back to
			// bytes. Types 33 and 34 allow bits only. Every other type re-enables both options.
			switch (ioType)
			{
				case 4:
				case 6:
				case 8:
				case 10:
					if (optWords1.Checked)
					{
						optBytes1.Checked = true;
						// The field is set together with the forced radio so m_valueType1 never
						// names an option that is now disabled.
						m_valueType1 = 1;
					}
					optBytes1.Enabled = true;
					optWords1.Enabled = false;
					break;

				case 33:
				case 34:
					if (optBytes1.Checked || optWords1.Checked)
					{
						optBits1.Checked = true;
						m_valueType1 = 0;
					}
					optBytes1.Enabled = false;
					optWords1.Enabled = false;
					break;

				// all other cases
				default:
					optBytes1.Enabled = true;
					optWords1.Enabled = true;
					break;
			}
			m_stdView1Changed = true;
			AppMain.ForceLoopUpdates = true;
			Utils.SetUserRegistryValue("I/O Monitor", "Std1Selection", m_ioType1);
			// Called directly so editability and the saved value type are recomputed for the new
			// I/O type even when no radio changed; it does nothing while m_loading is set.
			optView1_CheckedChanged(this, null);
		}


		/// <summary>
		/// Same logic as cmbStandard1 for the second view, with its own fields and the Std2
		/// registry keys.
		/// </summary>
		private void cmbStandard2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int ioType = ((SListItem)cmbStandard2.SelectedItem).Value;
			m_ioType2 = ioType;
			switch (ioType)
			{
				case 4:
				case 6:
				case 8:
				case 10:
					if (optWords2.Checked)
					{
						optBytes2.Checked = true;
						m_valueType2 = 1;
					}
					optBytes2.Enabled = true;
					optWords2.Enabled = false;
					break;

				case 33:
				case 34:
					if (optBytes2.Checked || optWords2.Checked)
					{
						optBits2.Checked = true;
						m_valueType2 = 0;
					}
					optBytes2.Enabled = false;
					optWords2.Enabled = false;
					break;

				// all other cases
				default:
					optBytes2.Enabled = true;
					optWords2.Enabled = true;
					break;
			}
			m_stdView2Changed = true;
			AppMain.ForceLoopUpdates = true;
			Utils.SetUserRegistryValue("I/O Monitor", "Std2Selection", m_ioType2);
			optView2_CheckedChanged(this, null);
		}


		/// <summary>
		/// Maps the checked radio to a value-type code: 0 bits, 1 bytes, 2 words, 4 real. If no
		/// radio is checked, the previous code is kept.
		/// </summary>
		private void optView1_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!m_loading)
			{
				if (optBits1.Checked)
					m_valueType1 = 0;
				else if (optBytes1.Checked)
					m_valueType1 = 1;
				else if (optWords1.Checked)
					m_valueType1 = 2;
				else if (optReal1.Checked)
					m_valueType1 = 4;
				// The bit view is never editable this way; bits are toggled by double-click. Other
				// views are editable only for output or memory types. For example, bytes on an
				// output type gives true, and bits on the same type gives false.
				if (m_valueType1 != 0)
				{
					int io = m_ioType1;
					m_canEdit1 = IsIOTypeOutput(io) || IsIOTypeMemory(io);
				}
				else
					m_canEdit1 = false;
				chkEdit_CheckedChanged(sender, null);
				m_stdView1Changed = true;
				AppMain.ForceLoopUpdates = true;
				// Read back by frmIOMon_Load as Std1ValueType to restore the view.
				Utils.SetUserRegistryValue("I/O Monitor", "Std1ValueType", m_valueType1);
			}
		}
		private void optView2_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!m_loading)
			{
				if (optBits2.Checked)
					m_valueType2 = 0;
				else if (optBytes2.Checked)
					m_valueType2 = 1;
				else if (optWords2.Checked)
					m_valueType2 = 2;
				else if (optReal2.Checked)
					m_valueType2 = 4;
				if (m_valueType2 != 0)
				{
					int io = m_ioType2;
					m_canEdit2 = IsIOTypeOutput(io) || IsIOTypeMemory(io);
				}
				else
					m_canEdit2 = false;
				chkEdit_CheckedChanged(sender, null);
				m_stdView2Changed = true;
				AppMain.ForceLoopUpdates = true;
				Utils.SetUserRegistryValue("I/O Monitor", "Std2ValueType", m_valueType2);
			}
		}
		/// <summary>
		/// A double-click on column 1 in the bit view toggles that bit through the command queue
		/// instead of writing it directly.
		/// </summary>
		private void dgStandard1_DoubleClickCell(object sender, Infragistics.Win.UltraWinGrid.DoubleClickCellEventArgs e)
		{
			if ((e.Cell.Column.Index == 1) && optBits1.Checked)
			{
				ecCore core = AppMain;
				CController controller = core.Controller;
				// Toggling is allowed when the controller is in neither monitor nor test mode, and
				// always when virtual I/O is on.
				if ((!controller.MonitorMode && !controller.TestMode) || controller.VirtualIO)
				{
					// An operator without AllowChangeOutputs gets message 2420, but only for
					// output or memory types or virtual I/O. A double-click on a real input is
					// ignored without a message.
					if (RunForOperator && !core.Project.OprIOMonitor.AllowChangeOutputs)
					{
						int io = m_ioType1;
						if (IsIOTypeOutput(io) || IsIOTypeMemory(io) || controller.VirtualIO)
							Utils.MsgBox(CCaptions.GetCaption(2420));
					}
					else
					{
						// Column 0 of the standard grid holds the bit index.
						int bitNdx = (int)e.Cell.Row.Cells[0].Value;
						AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.IOMonitorBitOnOff, m_ioType1, bitNdx);
					}
				}
			}
		}
		/// <summary>
		/// Same as dgStandard1_DoubleClickCell for the second view.
		/// </summary>
		private void dgStandard2_DoubleClickCell(object sender, Infragistics.Win.UltraWinGrid.DoubleClickCellEventArgs e)
		{
			if ((e.Cell.Column.Index == 1) && optBits2.Checked)
			{
				ecCore core = AppMain;
				CController controller = core.Controller;
				if ((!controller.MonitorMode && !controller.TestMode) || controller.VirtualIO)
				{
					if (RunForOperator && !core.Project.OprIOMonitor.AllowChangeOutputs)
					{
						int io = m_ioType2;
						if (IsIOTypeOutput(io) || IsIOTypeMemory(io) || controller.VirtualIO)
							Utils.MsgBox(CCaptions.GetCaption(2420));
					}
					else
					{
						int bitNdx = (int)e.Cell.Row.Cells[0].Value;
						AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.IOMonitorBitOnOff, m_ioType2, bitNdx);
					}
				}
			}
		}
		private void dgCustom_AfterRowActivate(object sender, System.EventArgs e)
		{
			UltraGrid grid = (UltraGrid)sender;
			// Each custom grid's Tag holds its table index as a string; int.Parse throws if it is
			// not numeric, and a negative index skips all work.
			int tabIndex = int.Parse((string)grid.Tag);
			if (tabIndex >= 0)
			{
				// Assumes the grid's row order matches the DataTable's row order.
				DataRow row = m_customTables[tabIndex].Rows[grid.ActiveRow.Index];
				if (!Convert.IsDBNull(row["Type"]))
				{
					int type = (int)row["Type"];
					// Rebuilds the Ports value list for this row's type so the port dropdown
					// offers only valid ports.
					SetPortList(grid, type, 0);
				}
				// Re-enables Delete, which btnDeleteCustom_Click turns off after each removal.
				if (!btnDeleteCustom.Enabled)
					btnDeleteCustom.Enabled = true;
			}
		}
		private void dgCustom_AfterCellListCloseUp(object sender, CellEventArgs e)
		{
			UltraGrid grid;
			DataRow row;
			int index;
			int oldType, oldPort, newType, newPort;
			bool lblOnly = false;
			string lbl = null, tip = null;
			ecCore core;
			UltraGridRow gridRow = null;


			// Tab 0 is the standard view, so tabs 1–3 map to custom tables 0–2.
			int selTab = tabIOMon.SelectedTab.Index - 1;
			DataTable table = m_customTables[selTab];
			grid = m_customGrids[selTab];
			index = grid.ActiveRow.Index;
			gridRow = grid.Rows[index];
			row = table.Rows[index];
			// The old type and port are read before any change so that unchanged picks can return
			// early; these casts need non-null cells.
			oldType = (int)row["Type"];
			oldPort = (int)row["Port"];
			// index is reused here to hold the active column: 0 is type, 1 is port.
			index = grid.ActiveCell.Column.Index;
			if (index == 0)
			{
				index = grid.DisplayLayout.ValueLists["IOTypes"].SelectedIndex;
				newType = (int)grid.DisplayLayout.ValueLists["IOTypes"].ValueListItems[index].DataValue;
				// Picking the same type again leaves the row and the Apply/Restore state
				// untouched.
				if (oldType == newType)
					return;
				// SetPortList rebuilds the port list for the new type and returns the port to use,
				// given the old one; that port goes into column 1.
				newPort = SetPortList(grid, newType, oldPort);
				row[1] = newPort;
				core = AppMain.IOLabelEditor.AppMain;
				CIOLabelEditor.GetIOLabel(core.Controller, core.Project, newType, newPort, ref lbl, ref tip, ref lblOnly, true);
				row[3] = lbl;
				// Column 4 is reset to -1, the same value a new row gets in btnAddCustom_Click.
				row[4] = -1;
				gridRow.ToolTipText = tip;
			}
			else if (index == 1)
			{
				index = grid.DisplayLayout.ValueLists["Ports"].SelectedIndex;
				newPort = (int)grid.DisplayLayout.ValueLists["Ports"].ValueListItems[index].DataValue;
				if (oldPort == newPort)
					return;
				core = AppMain.IOLabelEditor.AppMain;
				// A port change keeps the row's old type for the label lookup.
				CIOLabelEditor.GetIOLabel(core.Controller, core.Project, oldType, newPort, ref lbl, ref tip, ref lblOnly, true);
				row[3] = lbl;
				row[4] = -1;
				gridRow.ToolTipText = tip;
			}
			else
				return;
			// Reached only when the type or the port actually changed.
			btnApply.Enabled = true;
			btnRestore.Enabled = true;
			m_customChanged = true;
		}

		/// <summary>
		/// Appends a row with type 0 and port 0, plus the label and tooltip looked up for them, to
		/// the custom view on the current tab.
		/// </summary>
		private void btnAddCustom_Click(object sender, System.EventArgs e)
		{
			DataRow row;
			UltraGrid grid;
			UltraGridRow gridRow;
			ecCore core;
			DataTable table;
			int selTab, type, port;
			string lbl;
			bool lblOnly = false;
			string tip = null;

			lbl = null;
			selTab = tabIOMon.SelectedTab.Index - 1;
			table = m_customTables[selTab];
			grid = m_customGrids[selTab];
			row = table.NewRow();
			type = 0;
			port = 0;
			row[0] = type;
			SetPortList(grid, type, port);
			row[1] = port;
			core = AppMain.IOLabelEditor.AppMain;
			CIOLabelEditor.GetIOLabel(core.Controller, core.Project, type, port, ref lbl, ref tip, ref lblOnly, true);
			row[3] = lbl;
			row[4] = -1;
			table.Rows.Add(row);
			// The newly added row is taken to be the grid's last row.
			gridRow = grid.Rows[grid.Rows.Count - 1];
			gridRow.ToolTipText = tip;
			grid.ActiveRow = gridRow;
			btnDeleteCustom.Enabled = true;
			btnApply.Enabled = true;
			btnRestore.Enabled = true;
			m_customChanged = true;
		}

		/// <summary>
		/// Removes the active row from the current custom table; Delete stays disabled until
		/// another row is activated.
		/// </summary>
		private void btnDeleteCustom_Click(object sender, System.EventArgs e)
		{
			UltraGrid grid;
			int selTab = tabIOMon.SelectedTab.Index - 1;
			DataTable table = m_customTables[selTab];
			grid = m_customGrids[selTab];
			table.Rows.RemoveAt(grid.ActiveRow.Index);
			btnDeleteCustom.Enabled = false;
			btnApply.Enabled = true;
			btnRestore.Enabled = true;
			m_customChanged = true;
		}

		private void frmIOMon_Load(System.Object sender, System.EventArgs e)
		{
			int stateIndex, scrolledIndex, i;
			string strTool;
			ecCore core;

			// The real-value options are hidden, and the byte and word radios move left to close
			// the gap.
			optReal1.Visible = false;
			optBytes1.Left = 80;
			optWords1.Left = 148;
			optReal2.Visible = false;
			optBytes2.Left = 80;
			optWords2.Left = 148;

			// While true, optView1/2_CheckedChanged return at once, so setting radios and combos
			// during setup saves nothing.
			m_loading = true;
			m_closing = false;
			m_unloading = false;
			m_customChanged = false;
			m_processCloseInCmdQueue = false;
			m_dgDrawFilter = new MyGridDrawFilter();
			m_stdView1EditMode = false;
			m_stdView2EditMode = false;
			m_stdView1ReadOnce = false;
			m_stdView2ReadOnce = false;
			m_canEdit1 = false;
			m_canEdit2 = false;
			m_showPGStatus = Utils.GetUserRegistryValue("Misc", "ShowIOMonPGStatus", true);

			SWindow wnd;
			// Layout tweaks for language IDs 1 and 2; other IDs keep the designer layout.
			switch (ecCore.LangID)
			{
				case 1:
					btnRead.Left = btnRead.Left + 14;
					btnWrite.Left = btnWrite.Left + 14;
					chkHexValues.Left = chkHexValues.Left + 24;
					break;

				case 2:
					btnAddCustom.Left = 356;
					btnAddCustom.Width = 96;
					btnDeleteCustom.Left = 356;
					btnDeleteCustom.Width = 96;
					btnApply.Left = 356;
					btnApply.Width = 96;
					btnRestore.Left = 356;
					btnRestore.Width = 96;
					break;
			}

			// Current width and height 327 become the minimum size.
			MinimumSize = new Size(this.Width, 327);
			MaximumSize = new Size(1000, 2000);
			Utils.MyPerformScaling(this);
			// With a LastEventForm set, the window is centred on screen. Otherwise it reuses the
			// project's saved bounds when the project is open, the main form is visible and the
			// saved size is positive; failing that, it centres on the main form or the screen.
			if (AppMain.GUIBuilder.GUI.LastEventForm != null)
			{
				Utils.CenterOnScreen(this);
			}
			else
			{
				core = AppMain;
				if (core.Project.IsOpen && core.MainForm.Visible)
					wnd = AppMain.Project.IOMonitorWindow;
				else
					wnd = null;
				if ((wnd != null) && wnd.Width > 0 && wnd.Height > 0)
				{
					this.Location = new Point(wnd.Left, wnd.Top);
					this.Size = new Size(wnd.Width, wnd.Height);
				}
				else
				{
					if (AppMain.MainForm.Visible)
						AppMain.CenterOnMainForm(this);
					else
						Utils.CenterOnScreen(this);
				}
			}

			// Two standard tables, three custom tables paired by index with dgCustom1–3, and two
			// pulse-generator tables.
			m_standardTables = new DataTable[2];
			m_standardTables[0] = new DataTable();
			m_standardTables[1] = new DataTable();

			m_customTables = new DataTable[3];
			m_customTables[0] = new DataTable();
			m_customTables[1] = new DataTable();
			m_customTables[2] = new DataTable();
			m_customGrids = new UltraGrid[] { dgCustom1, dgCustom2, dgCustom3 };

			m_pgStatusTables = new DataTable[2];
			m_pgStatusTables[0] = new DataTable();
			m_pgStatusTables[1] = new DataTable();

			LoadStandardIOTypeList(cmbStandard1);
			LoadStandardIOTypeList(cmbStandard2);

			tabIOMon.Tabs[0].Text = CCaptions.GetCaption(606);
			for(i = 1; i <= 3; i++)
				tabIOMon.Tabs[i].Text = GetDefaultTabText(i);
			tabIOMon.Tabs[4].Text = CCaptions.GetCaption(620);	// Pulse Generators
			// The pulse-generator tab shows only for non-operator runs with ShowIOMonPGStatus
			// enabled.
			tabIOMon.Tabs[4].Visible = (!RunForOperator && m_showPGStatus);

			// Custom-view editing buttons are hidden for operators or when no project is open.
			if (RunForOperator || !AppMain.Project.IsOpen)
			{
				btnAddCustom.Visible = false;
				btnDeleteCustom.Visible = false;
				btnApply.Visible = false;
				btnRestore.Visible = false;
			}

			// Builds a popup menu with a rename button and three state buttons, btnCustView1 to
			// btnCustView3; their clicks go to tbarMgr_ToolClick.
			m_tbarMgr = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager();


			m_tbarMgr.Style = AppMain.MainForm.tbarMgrMain.Style;
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popup = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("menu");
			m_tbarMgr.Tools.Add(popup);
			Infragistics.Win.UltraWinToolbars.ButtonTool btn = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnRename");
			btn.SharedProps.Caption = CCaptions.GetCaption(970);
			m_tbarMgr.Tools.Add(btn);
			popup.Tools.AddTool("btnRename");
			for (i = 1; i <= 3; i++)
			{
				strTool = "btnCustView" + i;
				Infragistics.Win.UltraWinToolbars.StateButtonTool stbtn = new StateButtonTool(strTool);
				stbtn.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
				m_tbarMgr.Tools.Add(stbtn);
				popup.Tools.AddTool(strTool);
			}

			// check if there are any pulse generators
			for (i = 1; i <= AppMain.Robots.Count; i++)
			{
				// Robots is indexed from 1. btnPGStatus is added once, for the first
				// pulse-generator robot found, and the loop then stops.
				if (AppMain.Robots[i].MotionSystemType == CRobot.EMotionSystemType.PulseGen)
				{
					Infragistics.Win.UltraWinToolbars.StateButtonTool stbtn = new StateButtonTool("btnPGStatus");
					stbtn.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
					stbtn.SharedProps.Caption = CCaptions.GetCaption(620);   // Pulse Generators
					stbtn.Checked = m_showPGStatus;
					m_tbarMgr.Tools.Add(stbtn);
					popup.Tools.AddTool("btnPGStatus");
					break;
				}
			}

			m_tbarMgr.ToolClick += tbarMgr_ToolClick;

			InitStandardGrid(0);
			InitStandardGrid(1);

			for (i = 0; i < m_customTables.Length; i++)
				InitCustomGrid(i);

			// The custom grids must be initialised before UpdateCustomViews fills them.
			UpdateCustomViews();
			InitPGStatus();

			CCaptions.LoadCaptions(Controls);

			string title = CCaptions.GetCaption(793);
			if (AppMain.Controller.VirtualIO)
				title += " - " + CCaptions.GetCaption(3058);
			this.Text = title;

			btnApply.Enabled = false;
			btnRestore.Enabled = false;

			// Bits are checked while m_loading is still set, so the view handlers do not save this
			// default.
			optBits1.Checked = true;
			optBits2.Checked = true;
			frmIOMon_Resize(sender, e);
			m_loading = false;

			// The registry holds the saved I/O type value, not a combo index, so the items are
			// searched for a matching Value. For example, a saved 33 found at item 5 gives
			// SelectedIndex 5.
			scrolledIndex = Utils.GetUserRegistryValue("I/O Monitor", "Std1Selection", 0);
			stateIndex = 0;
			// stateIndex is 0 here, so this test only checks that the combo is not empty.
			if ((stateIndex >= 0) && (stateIndex < cmbStandard1.Items.Count))
			{
				for (i = 0; i < cmbStandard1.Items.Count; i++)
				{
					if (((SListItem)cmbStandard1.Items[i]).Value == scrolledIndex)
					{
						stateIndex = i;
						break;
					}
				}
				// i is below Count only when the loop broke on a match; otherwise the first item
				// is selected.
				if (i < cmbStandard1.Items.Count)
				{
					cmbStandard1.SelectedIndex = stateIndex;
					// now update the value type
					switch (Utils.GetUserRegistryValue("I/O Monitor", "Std1ValueType", 0))
					{
						case 0:	// bit
							optBits1.Checked = true;
							break;
						case 1:	// byte
							optBytes1.Checked = true;
							break;
						case 2:	// word
							optWords1.Checked = true;
							break;
						// Code 3 has no radio, so the current radio stays checked.
						case 3:	// double word
							break;
						case 4:	// floating point
							optReal1.Checked = true;
							break;
					}
					// Called explicitly, now that m_loading is false, so the restored radio sets
					// m_valueType1 and m_canEdit1.
					optView1_CheckedChanged(this, null);
				}
				else
				{
					cmbStandard1.SelectedIndex = 0;
				}
			}
			else
			{
				cmbStandard1.SelectedIndex = 0;
			}

			// The second view defaults to I/O type value 1 and falls back to combo index 1.
			scrolledIndex = Utils.GetUserRegistryValue("I/O Monitor", "Std2Selection", 1);
			stateIndex = 0;
			if ((stateIndex >= 0) && (stateIndex < cmbStandard2.Items.Count))
			{
				for (i = 0; i < cmbStandard2.Items.Count; i++)
				{
					if (((SListItem)cmbStandard2.Items[i]).Value == scrolledIndex)
					{
						stateIndex = i;
						break;
					}
				}
				if (i < cmbStandard2.Items.Count)
				{
					cmbStandard2.SelectedIndex = stateIndex;
					// now update the value type
					switch (Utils.GetUserRegistryValue("I/O Monitor", "Std2ValueType", 0))
					{
						case 0:	// bit
							optBits2.Checked = true;
							break;
						case 1:	// byte
							optBytes2.Checked = true;
							break;
						case 2:	// word
							optWords2.Checked = true;
							break;
						case 3:	// double word
							break;
						case 4:	// floating point
							optReal2.Checked = true;
							break;
					}
					optView2_CheckedChanged(this, null);
				}
				else
				{
					cmbStandard2.SelectedIndex = 1;
				}
			}
			else
			{
				cmbStandard2.SelectedIndex = 1;
			}

			// With no owner handle, the window is brought to the front only when a LastEventForm
			// exists. Otherwise, Win32 index -8 (GWLP_HWNDPARENT) makes OwnerHwnd the owner
			// window.
			if (OwnerHwnd == 0)
			{
				// put us on top
				if (AppMain.GUIBuilder.GUI.LastEventForm != null)
					Utils.SetForegroundWindow((int)(this.Handle));
			}
			else
				Utils.SetWindowLong((int)(this.Handle), -8, OwnerHwnd);
		}


		private void frmIOMon_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling stops the default help-cursor mode; the I/O monitor help topic is shown
			// instead.
			e.Cancel = true;
			AppMain.ShowHelp(EHelpID.ToolsIOMon);
		}

		private void frmIOMon_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			AppMain.ShowHelp(EHelpID.ToolsIOMon);
		}

		private void frmIOMon_Activated(object sender, System.EventArgs e)
		{
			// Activating the monitor aborts any jog in progress.
			ecCore.NonModalActive = true;
			ecCore core = AppMain;
			if (core.RobotManager.IsJogInCycle())
				core.RobotManager.AbortJog();
		}
		private void frmIOMon_Deactivate(object sender, System.EventArgs e)
		{
		}

		private void frmIOMon_FormClosed(System.Object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			IOMonitor.SetClosed();
		}

		private void frmIOMon_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// If IsApplyRestoreNeeded returns true, the close is cancelled.
			if (IsApplyRestoreNeeded())
				e.Cancel = true;
			else
			{
				// Only user-initiated closes are handled; other close reasons go ahead.
				if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
				{
					if (!m_closing)
					{
						m_closing = true;
						// On the first user close, with m_processCloseInCmdQueue set, the close is
						// queued as IOMonitorClose carrying m_unloading and cancelled here.
						// Without that flag, the first close proceeds.
						if (m_processCloseInCmdQueue)
						{
							AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.IOMonitorClose, m_unloading);
							e.Cancel = true;
						}
					}
					else if (!(m_unloading || RunForOperator || this.Modal))
					{
						e.Cancel = true;
						this.Hide();
						m_closing = false;
					}
				}
			}
		}
	}
}

/*
 * Event handlers for the robot manager form: they check what is typed into the boxes, pallets and
 * mass grids, switch toolbar panels, move to another robot, fill the camera and sequence lists,
 * and manage force objects. The shared `m_loading` flag is set while data is loaded in code, so
 * the CellChange handlers skip their work during a load. Those handlers fill default values into
 * rows the first time a row is edited and then call `DataChanged`. Row indexes taken from the
 * grids are used as row indexes in the bound DataTables, so each grid must keep the same row order
 * as its table.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Microsoft.Win32;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using beldaNor;
using jalmeTix;
using ecForce;
namespace beldaTo
{
	internal partial class frmRobotManager : CMyMdiChild
	{
		/// <summary>
		/// Runs on every cell edit except when the Restore button has focus, so a bad value in a
		/// cell does not block a restore. For columns 1 to 6 the text may hold only digits, '.' and
		/// '-'. It must then parse as a double, and it is written back with three decimals: "-2.5"
		/// becomes "-2.500", while "--1" passes the character check but fails the parse.
		/// </summary>
		private void dgBoxes_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
		{
            if(!btnRestore.Focused)
            {
                int i;
                string s;
                int col = dgBoxes.ActiveCell.Column.Index;

                switch (col)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                        // Numbers - only accept valid numbers with radix
                        s = dgBoxes.ActiveCell.Text;
                        for (i = 0; i < s.Length; i++)
                        {
                            char c = s[i];
                            if (!(char.IsDigit(c)) && c != '.' && c != '-')
                            {
                                Utils.MsgBox(CCaptions.GetCaption(3083));
                                e.Cancel = true;
                                return;
                            }
                        }

                        // An empty cell is left empty here; the CellChange handler fills empty
                        // fields with "0.000".
                        s = dgBoxes.ActiveCell.Text;
                        if (!string.IsNullOrEmpty(s))
                        {
                            if (double.TryParse(s, out _))
                            {
                                double val = double.Parse(s);
                                // Writing the formatted string into the cell replaces the user's
                                // text before the edit ends.
                                dgBoxes.Rows[dgBoxes.ActiveRow.Index].Cells[col].Value = val.ToString("0.000");
                            }
                            else
                            {
                                Utils.MsgBox(CCaptions.GetCaption(3083));
                                e.Cancel = true;
                            }
                        }
                        break;
                }
            }
		}

		/// <summary>
		/// Grid row index and DataTable row index are taken as the same row. The first edit of an
		/// undefined box fills every empty field with a default and marks the row Defined, which
		/// enables Clear.
		/// </summary>
		private void dgBoxes_CellChange(object sender, CellEventArgs e)
		{
			if (!m_loading)
            {
                int row = dgBoxes.ActiveRow.Index;
                var xrow = m_boxDataTable.Rows[row];

                if(!(bool)xrow["Defined"])
                {
                    if (Convert.IsDBNull(xrow["MinX"]))
                        xrow["MinX"] = "0.000";
                    if (Convert.IsDBNull(xrow["MaxX"]))
                        xrow["MaxX"] = "0.000";
                    if (Convert.IsDBNull(xrow["MinY"]))
                        xrow["MinY"] = "0.000";
                    if (Convert.IsDBNull(xrow["MaxY"]))
                        xrow["MaxY"] = "0.000";
                    if (Convert.IsDBNull(xrow["MinZ"]))
                        xrow["MinZ"] = "0.000";
                    if (Convert.IsDBNull(xrow["MaxZ"]))
                        xrow["MaxZ"] = "0.000";
                    if (Convert.IsDBNull(xrow["Polarity"]))
                        xrow["Polarity"] = "On";
                    if (Convert.IsDBNull(xrow["Local"]))
                        xrow["Local"] = 0;

                    xrow["Defined"] = true;
                    btnClear.Enabled = true;
                }

				// This runs for every edit, including edits to rows that are already defined.
				DataChanged();
			}
		}

		private void dgBoxes_KeyDown(object sender, KeyEventArgs e)
		{
			GridKeyDown(dgBoxes, e);
		}

		private void dgBoxes_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Char codes 3, 22, 24 and 8 are the ASCII control codes for Ctrl+C, Ctrl+V, Ctrl+X
			// and Backspace, so clipboard keys and deletion still work.
			if(e.KeyChar != 3 && e.KeyChar != 22 && e.KeyChar != 24 && e.KeyChar != 8)
            {
                string ch = e.KeyChar.ToString();
                if (!(char.IsDigit(e.KeyChar)) & ch != "." & ch != "-")
                {
                    // Setting KeyChar to '\0' drops the keystroke, so only digits, '.' and '-'
                    // reach the cell.
                    e.KeyChar = '\0';
                }
            }
		}

		private void btnArmWizard_Click(Object sender, EventArgs e)
		{
			frmArmWizard dlgArmWizard = new frmArmWizard(AppMain);

			dlgArmWizard.ShowDialog();

			// Each of these three wizards may change robot settings, so the form reloads them
			// after the modal dialog closes.
			RefreshSettings();
		}

		private void btnECPWizard_Click(Object sender, EventArgs e)
		{
			frmECPWizard dlgECPWizard = new frmECPWizard(AppMain);

			dlgECPWizard.ShowDialog();

			RefreshSettings();
		}

		private void btnBoxWizard_Click(Object sender, EventArgs e)
		{
			frmBoxWizard dlgBoxWizard = new frmBoxWizard(AppMain);

			dlgBoxWizard.ShowDialog();

			RefreshSettings();
		}

		/// <summary>
		/// The Vision and Force buttons are state buttons: checking one shows its own panel and
		/// hides the other, and unchecking either goes back to the plain position panel at normal
		/// width.
		/// </summary>
		private void tbarMgr_ToolClick(Object sender, ToolClickEventArgs e)
		{
            var keyCmp = string.Compare(e.Tool.Key, "btnVision");
            if (keyCmp == 0)
            {
                if (((StateButtonTool)e.Tool).Checked)
                {
                    panVision.Visible = true;
                    panForce.Visible = false;
                    // While a side panel is shown, the position panel stays visible only if the
                    // jog area was expanded.
                    panPosition.Visible = m_jogExpanded;
                    btnExpand.Visible = m_jogAllowExpand;
                    ExpandWidth(m_jogExpanded);

                    panVision.Visible = true;
                    panForce.Visible = false;
                    panPosition.Visible = m_jogExpanded;

                    // Video is started only if at least one camera is listed, because the camera
                    // handler reads the selected item.
                    if (cmbCamera.Items.Count > 0)
                    {
                        EnableVideo(true);
                    }
                }
                else
                {
                    panPosition.Visible = true;
                    panVision.Visible = false;
                    panForce.Visible = false;
                    btnExpand.Visible = false;
                    ExpandWidth(false);

                    EnableVideo(false);
                }
            }
            else if (string.Compare(e.Tool.Key, "btnForce") == 0)
            {
                if (((StateButtonTool)e.Tool).Checked)
                {
                    panForce.Visible = true;
                    panVision.Visible = false;
                    panPosition.Visible = m_jogExpanded;
                    btnExpand.Visible = m_jogAllowExpand;
                    ExpandWidth(m_jogExpanded);
                    EnableVideo(false);
                }
                else
                {
                    panPosition.Visible = true;
                    panVision.Visible = false;
                    panForce.Visible = false;
                    btnExpand.Visible = false;
                    ExpandWidth(false);
                }
            }
            else if (string.Compare(e.Tool.Key, "btnIOMon") == 0)
            {
                // As an MDI child, the I/O monitor is opened through the GUI command queue;
                // otherwise it is opened as a modal dialog.
                if (IsMdiChild)
                {
                    AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.IOMonitorOpen, false, 0);
                }
                else
                {
                    AppMain.IOMonitor.ShowDialog(Mode == 1);
                }
            }
            else if (string.Compare(e.Tool.Key, "btnCommandWindow") == 0)
            {
                if (IsMdiChild)
                {
                    ecCore xApp = AppMain;
                    xApp.CommandWindow.Show(xApp.MainForm);
                }
                else
                {
                    // A modal command window may move the robot, so the position is read again
                    // after the window closes.
                    AppMain.CommandWindow.ShowDialog(this);
                    UpdateCurrPos();
                }
            }
		}

		private void tbarMgr_ToolValueChanged(Object sender, ToolEventArgs e)
		{
			// Each combo's Tag is true while the code itself sets the value; the handlers below
			// act only when Tag differs from this flag, that is, when the user made the change.
			bool bSettingCmb = true; //need to know in case we're updating programatically

            if (string.Compare(e.Tool.Key, "cmbRobot") == 0)
            {
                // Tag is set to true around the reset below, so the selection change it causes
                // comes back into this handler and is ignored.
                if (!(bool)m_cmbRobot.Tag)
                {
                    // If edits still need Apply or Restore, the combo is put back to the current
                    // robot instead of switching robots.
                    if (IsApplyRestoreNeeded())
                    {
                        m_cmbRobot.Tag = true;
                        m_cmbRobot.SelectedIndex = GetCmbRobotIndex(AppMain.Robots.CurrRobotNum);
                        m_cmbRobot.Tag = false;
                    }
                    else
                    {
                        // The caller's loading state is saved and m_loading is forced true, so
                        // grid CellChange handlers fired by the reloads below do not mark data as
                        // changed. The wait cursor is shown only when no outer load is already
                        // running.
                        bool mloading = m_loading;
                        m_loading = true;

                        var li = m_cmbRobot.SelectedIndex >= 0 ? m_cmbRobot.ValueList.ValueListItems[m_cmbRobot.SelectedIndex] : null;
                        if (li != null)
                        {
                            if (!mloading)
                            {
                                Utils.SetCursor(Cursors.WaitCursor);
                            }

                            // The current robot must be set before `CurrRobot` is read, and before
                            // the tabs are rebuilt, because they all read the new robot.
                            RobotManager.SetCurrRobot((int)li.DataValue);
                            Robot = AppMain.Robots.CurrRobot;
                            SetLayout();
                            LoadArchData();
                            InitArmsTab();
                            LoadArmData();
                            LoadPalletData();
                            InitHomeConfigTab();
                            InitMcordrTab();
                            InitLocalsTab();
                            InitToolsTab();
                            InitECPsTab();
                            InitBoxesTab();
                            InitPlanesTab();
                            InitInertiaTab();
                            LoadMassData();
                            InitRangeTab();
                            InitVRTTab();
                            LoadVRTData();
                            InitWeightTab();
                            InitXYZLimTab();
                            InitForceTab();
                            InitJogTab();
                            InitForceSensorTab();
                            InitPointsTab();
                            InitControlPanel();
                            UpdateJogDistances();
                            UpdateCurrPos();
                            AppMain.VisionGuide.UpdateJogTab();

                            // After every robot switch the Force toolbar button and jog tab 1 are
                            // hidden, whatever robot was chosen.
                            tbarMgr.Tools["btnForce"].SharedProps.Visible = false;
                            tabJog.Tabs[1].Visible = false;

                            if (!mloading)
                            {
                                Utils.SetCursor(Cursors.Default);
                            }

                        }
                        // Restores the saved state rather than clearing it, so a switch made
                        // during an outer load leaves that load still flagged.
                        m_loading = mloading;
                    }
                }
            }
            else if (string.Compare(e.Tool.Key, "cmbLocal") == 0)
            {
                if ((bool)m_cmbLocal.Tag != bSettingCmb)
                {
                    // The new local is stored on the robot first, because SetJogMode is passed
                    // `Local.CurrentLocal`.
                    Robot.Local.CurrentLocal = (int)m_cmbLocal.Value;
                    var xRobot = Robot;

                    xRobot.Controller.SetJogMode(xRobot.RobotNumber, xRobot.JogMode, xRobot.Local.CurrentLocal);
                    AppMain.VisionGuide.UpdateRobotControls();
                    AppMain.ForceGuide.UpdateRobotControls();

                    // The position display is refreshed through the queue and not directly.
                    AppMain.CmdQue.AddQueCmd(new CGuiCmdQue { Command = CGuiCmdQue.EGuiCmds.RobotMgrUpdatePosition });
                }
            }
            else if (string.Compare(e.Tool.Key, "cmbTool") == 0)
            {
                if ((bool)m_cmbTool.Tag != bSettingCmb)
                {
                    // The TOOL, ARM, ECP and VRT combos each queue a command built from the
                    // selected number, for example "TOOL 2"; only the ECP and VRT combos also
                    // queue a position refresh.
                    string str = string.Format("TOOL {0}", (int)m_cmbTool.Value);
                    AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.ExecSpelCmd, str, false, true, 5000);
                }
            }
            else if (string.Compare(e.Tool.Key, "cmbArm") == 0)
            {
                if ((bool)m_cmbArm.Tag != bSettingCmb)
                {
                    string str = string.Format("ARM {0}", (int)m_cmbArm.Value);
                    AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.ExecSpelCmd, str, false, true, 5000);
                }
            }
            else if (string.Compare(e.Tool.Key, "cmbECP") == 0)
            {
                if ((bool)m_cmbECP.Tag != bSettingCmb)
                {
                    string str = string.Format("ECP {0}", (int)m_cmbECP.Value);
                    AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.ExecSpelCmd, str, false, true, 5000);
                    AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.RobotMgrUpdatePosition);
                }
            }
            else if (string.Compare(e.Tool.Key, "cmbVRT") == 0)
            {
                if ((bool)m_cmbVRT.Tag != bSettingCmb)
                {
                    string str = string.Format("VRT {0}", (int)m_cmbVRT.Value);
                    AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.ExecSpelCmd, str, false, true, 5000);
                    AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.RobotMgrUpdatePosition);
                }
            }
		}

		/// <summary>
		/// Rebuilds the sequence list so it holds only the non-hidden sequences of the selected
		/// camera.
		/// </summary>
		private void cmbCamera_SelectedIndexChanged(Object sender, EventArgs e)
		{
			int i;
			string SeqName = "";

			if(cmbCamera.Items.Count > 0)
			{
				int CameraNum = ((SListItem)cmbCamera.SelectedItem).Value;

				// The live picture is changed only when the form is visible, has been activated
				// and the vision panel is shown.
				if(this.Visible && m_activated)
				{
                    // if we're going to change the vision picture control camera, do so only if in cam tab focused
					var xCamera = AppMain.VisionGuide.Cameras[CameraNum];
					// Centres the picture in the group box: with a box 400 wide and a picture 200
					// wide, Left becomes 200 - 100 = 100.
					int PicWidth = gboxVision.Width / 2;
					picVision.Left = PicWidth - picVision.Width / 2;
					if(panVision.Visible == true)
					{
						picVision.VideoEnabled = true;
						picVision.Camera = CameraNum;
						picVision.ShowLive = true;
					}
				}

                // The sequence to keep selected is the default sequence if one is set, or else the
                // current selection, read before the list is cleared.
                if (DefaultVisSeq != null)
                {
                    SeqName = m_defaultVisSeq;
                }
                else if (cmbSequence.SelectedIndex >= 0)
                {
                    SeqName = cmbSequence.Text;
                }

                cmbSequence.Items.Clear();
				cmbSequence.Sorted = true;
                var xVision = AppMain.VisionGuide.Vision;
                // Vision sequences are indexed from 1 to Count.
                for (i = 1; i <= xVision.Sequences.Count; i++)
				{
                    var xSequence = xVision[i];
					if(!xSequence.Hidden)
					{
						if(xSequence.Camera == CameraNum)
						{
                            cmbSequence.Items.Add(xSequence.Name);
                        }
					}
				}

				if(cmbSequence.Items.Count > 0)
				{
					if(!string.IsNullOrEmpty(SeqName))
                    {
                        // Names are compared by case-sensitive ordinal match against the rebuilt,
                        // sorted list.
                        for (i = 0; i < cmbSequence.Items.Count; i++)
                        {
                            if(string.Compare((string)cmbSequence.Items[i], SeqName) == 0)
                            {
                                cmbSequence.SelectedIndex = i;
                                break;
                            }
                        }
                    }

					// If the saved name is no longer in the list, the first sequence is selected.
					// Setting SelectedIndex fires cmbSequence_SelectedIndexChanged, which enables
					// the Run controls again.
					if(cmbSequence.SelectedIndex < 0)
					{
                        cmbSequence.SelectedIndex = 0;
                    }
				}
				else
				{
					// With no sequences for this camera, running is disabled until a sequence is
					// selected again.
					btnRunSeq.Enabled = false;
					chkRunSeqAfterMotion.Enabled = false;
				}
			}

		}

		private void btnPalletWizard_Click(object sender, EventArgs e)
		{
			frmPalletWizard dlgPalletWizard = new frmPalletWizard(AppMain);

			// Unlike the arm, ECP and box wizards, no settings refresh follows these two wizards.
			dlgPalletWizard.ShowDialog();
		}

		private void btnPlaneWizard_Click(object sender, EventArgs e)
		{
			frmPlaneWizard dlgPlaneWizard = new frmPlaneWizard(AppMain);

			dlgPlaneWizard.ShowDialog();
		}

		/// <summary>
		/// Band 0 holds the pallet rows and lower bands hold their point rows; a point row is
		/// mapped to its parent pallet. Clear is enabled only when that pallet is Defined.
		/// </summary>
		private void dgPallets_AfterRowActivate(object sender, EventArgs e)
		{
			bool bDefined = true;

			int band = dgPallets.ActiveRow.Band.Index;

			int parentrow;
			if(band == 0)
            {
                parentrow = dgPallets.ActiveRow.Index;
            }
            else
            {
                parentrow = dgPallets.ActiveRow.ParentRow.Index;
            }

            var ptable = m_palletDataSet.Tables["TableMain"];

			btnClear.Enabled = (bool)ptable.Rows[parentrow]["Defined"] == bDefined ? true : false;
		}

		/// <summary>
		/// Empty text is accepted without checks. For pallet rows, columns 1 to 3 take digits only.
		/// Columns 2 and 3 must also be whole numbers from 1 to 32767, each with its own message. A
		/// value too large for an int, such as "99999999999", fails TryParse and is rejected.
		/// </summary>
		private void dgPallets_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
		{
            if (!btnRestore.Focused)
            {
                int i;
                string s;
                char c;
                int band = dgPallets.ActiveCell.Band.Index;
                int col = dgPallets.ActiveCell.Column.Index;
                s = dgPallets.ActiveCell.Text;
                if (string.IsNullOrEmpty(s))
                    return;

                switch (band)
                {
                    case 0:
                        switch (col)
                        {
                            case 1:
                            case 2:
                            case 3:
                                // Numbers only - no radix
                                for (i = 0; i < s.Length; i++)
                                {
                                    c = s[i];
                                    if (!(char.IsDigit(c)))
                                    {
                                        Utils.MsgBox(CCaptions.GetCaption(3083));
                                        e.Cancel = true;
                                        return;
                                    }
                                }

                                if (col == 2 | col == 3)
                                {
                                    int val;
                                    if (!int.TryParse(s, out val) || val < 1 || val > 32767)
                                    {
                                        int cap;
                                        if (col == 3)
                                        {
                                            cap = 3928;
                                        }
                                        else
                                        {
                                            cap = 3929;
                                        }
                                        Utils.MsgBox(CCaptions.GetCaption(cap));
                                        e.Cancel = true;
                                    }
                                }

                                break;
                        }

                        break;
                    // Point rows allow digits, '.' and '-' only. Nothing checks here that the text
                    // parses.
                    default:
                        // Numbers - only accept valid numbers with radix
                        for (i = 0; i < s.Length; i++)
                        {
                            c = s[i];
                            if (!(char.IsDigit(c)) && c != '.' && c != '-')
                            {
                                Utils.MsgBox(CCaptions.GetCaption(3083));
                                e.Cancel = true;
                                break;
                            }
                        }

                        break;
                }
            }
		}

		/// <summary>
		/// For a pallet edit it marks the pallet and all its point rows Changed. It fills defaults
		/// for a new pallet and for empty coordinates, then brings the number of point rows in line
		/// with NumOfPoints.
		/// </summary>
		private void dgPallets_CellChange(object sender, CellEventArgs e)
		{
			int row = dgPallets.ActiveRow.Index;

			if (!m_loading)
            {
                int band = e.Cell.Band.Index;
                int col = e.Cell.Column.Index;

                if (band == 0)
                {
                    int colptr = e.Cell.Band.Columns["NumOfPoints"].Index;
                    if (col == colptr)
                    {
                        // Commits the pending NumOfPoints edit to the bound data, so the value
                        // read from the row below is the one just typed.
                        dgPallets.UpdateData();
                    }
                }

                var ptable = m_palletDataSet.Tables["TableMain"];
                var ctable = m_palletDataSet.Tables["TableChildren"];
                int parentrow;
                if (band == 0)
                {
                    parentrow = e.Cell.Row.Index;
                    ptable.Rows[parentrow]["Changed"] = true;
                }
                else
                    parentrow = e.Cell.Row.ParentRow.Index;

                var prow = ptable.Rows[parentrow];
                int palletNum = (int)prow["Pallet"];
                // The first edit of an undefined pallet gives it 3 points, a 10 by 10 grid and
                // Outside = false.
                if(!(bool)prow["Defined"])
                {
                    if (Convert.IsDBNull(prow["NumOfPoints"]))
                        prow["NumOfPoints"] = 3;
                    if (Convert.IsDBNull(prow["Columns"]))
                        prow["Columns"] = 10;
                    if (Convert.IsDBNull(prow["Rows"]))
                        prow["Rows"] = 10;
                    if (Convert.IsDBNull(prow["Outside"]))
                        prow["Outside"] = false;

                    prow["Defined"] = true;
                    btnClear.Enabled = true;
                }

                int rown = (int)prow["NumOfPoints"];
                int rowcnt = 0;
                int i;
                for (i = 0; i < ctable.Rows.Count; i++)
                {
                    var crow = ctable.Rows[i];
                    // Deleted rows are skipped, because reading fields of a deleted DataRow
                    // throws.
                    if (crow.RowState != DataRowState.Deleted && (int)crow["Pallet"] == palletNum)
                    {
                        crow["Changed"] = true;
                        rowcnt++;
                        if (Convert.IsDBNull(crow["X"]))
                            crow["X"] = 0.0;
                        if (Convert.IsDBNull(crow["Y"]))
                            crow["Y"] = 0.0;
                        if (Convert.IsDBNull(crow["Z"]))
                            crow["Z"] = 0.0;
                        if (Convert.IsDBNull(crow["U"]))
                            crow["U"] = 0.0;
                        if (Convert.IsDBNull(crow["V"]))
                            crow["V"] = 0.0;
                        if (Convert.IsDBNull(crow["W"]))
                            crow["W"] = 0.0;
                    }
                }

                // Example: NumOfPoints goes from 4 to 3, so rowcnt 4 > 3 and the first remaining
                // child with Point 4 is deleted. Only that one row is removed per change.
                if (rowcnt > rown)
                {
                    for (i = 0; i < ctable.Rows.Count; i++)
                    {
                        var crow = ctable.Rows[i];
                        if (crow.RowState != DataRowState.Deleted && (int)crow["Pallet"] == palletNum & (int)crow["Point"] == 4)
                        {
                            crow.Delete();
                            break;
                        }
                    }
                }
                else
                {
                    // New rows continue the numbering: with 3 existing points and NumOfPoints 4,
                    // one row with Point 4 is added; a new pallet with 0 rows and the default 3
                    // gets points 1, 2 and 3.
                    for (i = rowcnt; i < rown; i++)
                    {
                        var crow = ctable.NewRow();
                        crow["Point"] = i + 1;
                        crow["Pallet"] = palletNum;
                        crow["Changed"] = true;
                        crow["X"] = 0.0;
                        crow["Y"] = 0.0;
                        crow["Z"] = 0.0;
                        crow["U"] = 0.0;
                        crow["V"] = 0.0;
                        crow["W"] = 0.0;
                        ctable.Rows.Add(crow);
                    }
                }

                DataChanged();
            }
		}

		private void dgPallets_KeyDown(object sender, KeyEventArgs e)
		{
			GridKeyDown(dgPallets, e);
		}

		/// <summary>
		/// Keys are filtered only while the active cell already has text. The control keys Ctrl+C,
		/// Backspace, Ctrl+V and Ctrl+X always pass.
		/// </summary>
		private void dgPallets_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (dgPallets.ActiveCell != null)
            {
                string ch;
                int band = dgPallets.ActiveCell.Band.Index;
                int col = dgPallets.ActiveCell.Column.Index;
                if (!string.IsNullOrEmpty(dgPallets.ActiveCell.Text))
                {
                    if (e.KeyChar != 3 & e.KeyChar != 8 & e.KeyChar != 22 & e.KeyChar != 24)
                    {
                        switch (band)
                        {
                            // Pallet rows accept digits only, matching the checks in
                            // BeforeExitEditMode.
                            case 0:
                                // Number only - no radix
                                if (!(char.IsDigit(e.KeyChar)))
                                {
                                    e.KeyChar = '\0';
                                }
                                break;
                            default:
                                // Any number with radix
                                ch = e.KeyChar.ToString();
                                if (!(char.IsDigit(e.KeyChar)) & ch != "." & ch != "-")
                                {
                                    e.KeyChar = '\0';
                                }
                                break;
                        }
                    }
                }
            }
		}

		private void btnRunSeq_Click(Object sender, EventArgs e)
		{
            var xVision = AppMain.VisionGuide.Vision;
            var xSeq = xVision[cmbSequence.Text];
            // The sequence runs only when CheckReadyToRun returns 0. Run is disabled and the wait
            // cursor is shown for the whole call, which finishes before the controls are restored.
            if (xSeq.CheckReadyToRun(0, true) == 0)
			{
				Utils.SetCursor(Cursors.WaitCursor);
				btnRunSeq.Enabled = false;
				xSeq.Run();
				xVision.ShowLive = true;
				btnRunSeq.Enabled = true;
				Utils.SetCursor(Cursors.Default);
			}
		}

		private void cmbSequence_SelectedIndexChanged(Object sender, EventArgs e)
		{
			btnRunSeq.Enabled = true;
			chkRunSeqAfterMotion.Enabled = true;

            // The sequence is attached to the live picture under the same visibility rules as the
            // camera handler.
            if (this.Visible && m_activated && panVision.Visible)
            {
                var xSeq = AppMain.VisionGuide.Vision[cmbSequence.Text];
                picVision.CurrentSequence = xSeq;
            }

		}

		private void tbarMgr_BeforeToolbarListDropdown(object sender, BeforeToolbarListDropdownEventArgs e)
		{
			// Always cancelled, so the toolbar list dropdown never opens.
			e.Cancel = true;
		}

		/// <summary>
		/// Deletion needs the EditForce right. The object name depends on the force tab: FC, FT and
		/// FM use the row index as it is, while FCS adds one, so row 0 becomes FCS1.
		/// </summary>
		private void btnDeleteForce_Click(object sender, EventArgs e)
		{
			string name = null;

            if (AppMain.Security.UserHasRight(EUserRights.EditForce, false))
            {
                switch (m_forceTabIndex)
                {
                    case 0:
                        name = string.Format("FC{0}", m_forceRowIndex);
                        break;
                    case 1:
                        name = string.Format("FT{0}", m_forceRowIndex);
                        break;
                    case 2:
                        name = string.Format("FCS{0}", m_forceRowIndex + 1);
                        break;
                    case 3:
                        name = string.Format("FM{0}", m_forceRowIndex);
                        break;
                }

                // Any answer other than No goes ahead with the deletion.
                if (Utils.AskYesNo(string.Format(CCaptions.GetCaption(4157), name)) != DialogResult.No)
                {
                    if (ctlForceEditor.Delete(m_forceTabIndex, m_forceRowIndex))
                    {
                        // Recompiling and disabling Delete happen only if the editor reports that
                        // it deleted the object.
                        btnDeleteForce.Enabled = false;
                        AppMain.Project.ForceRecompile();
                    }
                }
            }
		}

		/// <summary>
		/// Clears every force object of the current tab's type. obj starts at -1 and keeps that
		/// value if the tab index is not 0 to 3.
		/// </summary>
		private void btnDeleteAllForces_Click(Object sender, EventArgs e)
		{
			EForceObjectType obj = (EForceObjectType)(-1);
			string typeName = null;
			string cmd = null;
            if (AppMain.Security.UserHasRight(EUserRights.EditForce, false))
            {
                switch (m_forceTabIndex)
                {
                    case 0:
                        obj = EForceObjectType.Collaborative;
                        typeName = "FC()";
                        // Each FDEL command covers a whole range: FC0 to FC999, FT0 to FT999, FCS1
                        // to FCS63 and FM0 to FM255.
                        cmd = string.Format("FDEL FC{0}, FC{1}", "0", 999);
                        break;
                    case 1:
                        obj = EForceObjectType.Torque;
                        typeName = "FT()";
                        cmd = string.Format("FDEL FT{0}, FT{1}", "0", 999);
                        break;
                    case 2:
                        obj = EForceObjectType.CurrentSensing;
                        typeName = "FCS()";
                        cmd = string.Format("FDEL FCS{0}, FCS{1}", 1, 63);
                        break;
                    case 3:
                        obj = EForceObjectType.Measurement;
                        typeName = "FM()";
                        cmd = string.Format("FDEL FM{0}, FM{1}", "0", 255);
                        break;
                }

                if (Utils.AskYesNo(string.Format(CCaptions.GetCaption(4158), typeName, m_currForceFile.FileName)) != DialogResult.No)
                {
                    // The editor is cleared before the controller command is sent. Recompiling and
                    // the simulator update happen only when the command returns 0.
                    ctlForceEditor.DeleteAll(m_forceTabIndex);
                    if (AppMain.Controller.ExecSPELCmd(cmd, true, true, false, 10000) == 0)
                    {
                        AppMain.Project.ForceRecompile();
                        AppMain.Simulator.DeleteAllForceObjs(Robot.RobotNumber, obj, m_currForceFile.FileName);
                    }
                }
            }
		}

		private void btnSaveForce_Click(object sender, EventArgs e)
		{
			Save();
			AppMain.UpdateSaveAllButtons();
		}

		private void btnRestoreForce_Click(Object sender, EventArgs e)
		{
			Restore();
		}

		/// <summary>
		/// IgnoreSelectionChange is read so that selections made in code do not load the force file
		/// again.
		/// </summary>
		private void cmbForceFile_SelectedIndexChanged(Object sender, EventArgs e)
		{
			if(!cmbForceFile.IgnoreSelectionChange)
            {
                ChangeForceFile(cmbForceFile.Text);
            }
		}

		/// <summary>
		/// Any change in the force editor marks the current force file and the project as changed
		/// and enables Delete, Save and Restore.
		/// </summary>
		private void ctlForceEditor_DataChanged(object sender, ecForce.ctlForceEditor.DataChangedEventArgs e)
		{
			m_forceChanged = true;
			m_currForceFile.Changed = true;

			// The main File Save and Restore commands are enabled only while tab index 3 is
			// selected.
			if (tabRobotManager.SelectedTab.Index == 3)
			{
                AppMain.EnableGUICommand("FileRestore", true);
                AppMain.EnableGUICommand("FileSave", true);
            }

			if(e.LabelChanged)
            {
                m_currForceFile.LabelChanged = true;
            }

			// The simulator is told only when the editor asks for it and passes a changed object.
			if(e.NotifySimulator)
			{
				var xObj = e.FCObject;
                if (xObj != null)
                {
                    AppMain.Simulator.RCForceObjChanged(ForceFile.RobotNumber, ForceFile.FileName, xObj);
                }
            }

			btnDeleteForce.Enabled = true;
			btnSaveForce.Enabled = true;
			btnRestoreForce.Enabled = true;
			AppMain.Project.Changed = true;
		}

		private void dgMass_AfterRowActivate(object sender, EventArgs e)
		{
			bool bDefined = true;
			byte b;
			int r = dgMass.ActiveRow.Index;

            // The row index of the active grid row is used directly on the DataTable bound to the
            // grid.
            var xTable = (DataTable)dgMass.DataSource;
            b = (byte)((bool)xTable.Rows[r]["Defined"] == bDefined ? 1 : 0);
			btnClear.Enabled = b != 0;
		}

		private void dgMass_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
		{
		}

		/// <summary>
		/// The same rules as the box grid, for columns 2 to 5, but the value is parsed as a float:
		/// "1.5" is stored as "1.500", and "1-2" passes the character check but fails the parse.
		/// </summary>
		private void dgMass_BeforeExitEditMode(Object sender, BeforeExitEditModeEventArgs e)
		{
            if (!btnRestore.Focused)
            {
                int i;
                string s;
                char c;
                int col = dgMass.ActiveCell.Column.Index;
                switch (col)
                {
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        // Floating point only
                        s = dgMass.ActiveCell.Text;
                        for (i = 0; i < s.Length; i++)
                        {
                            c = s[i];
                            if (!(char.IsDigit(c)) && c != '.' && c != '-')
                            {
                                Utils.MsgBox(CCaptions.GetCaption(3083));
                                e.Cancel = true;
                                return;
                            }
                        }

                        s = dgMass.ActiveCell.Text;
                        if (!string.IsNullOrEmpty(s))
                        {
                            if (float.TryParse(s, out _))
                            {
                                float val = float.Parse(s);
                                dgMass.Rows[dgMass.ActiveRow.Index].Cells[col].Value = val.ToString("0.000");
                                break;
                            }
                            else
                            {
                                Utils.MsgBox(CCaptions.GetCaption(3083));
                                e.Cancel = true;
                                return;
                            }
                        }
                        break;
                }
            }
		}

		/// <summary>
		/// One handler shared by the coordinate text boxes: any text change marks the form's data
		/// as changed.
		/// </summary>
		private void txtCoordChanged(Object sender, EventArgs e)
		{
			DataChanged();
		}
	}
}

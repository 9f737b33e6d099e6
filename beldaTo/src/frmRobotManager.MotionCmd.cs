/*
 * Turns the form's motion-command selections into one command line of text, moves between grid
 * cells with the arrow and page keys while editing, loads controller defaults for home order and
 * load inertia into the form's controls, and sets up the Arch and Boxes grids. GetMotionCmd reads
 * the selected command and up to three parameter combos, collecting point numbers and an optional
 * speed number, then formats the text, optionally wrapping each point in LJM(...) or _NOLJM(...).
 * HomeConfigDefaults and InertiaDefaults ask AppMain.Controller for defaults and change controls
 * only when that call returns 0, reporting this through their bool result. Both grid setups build
 * a DataTable, bind it, and then style columns by index, so the order in which table columns are
 * added must match the indices used; each clears Utils.NoScaling while it runs and restores the
 * saved value at the end.
 */
using System;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using beldaNor;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace beldaTo
{
    internal partial class frmRobotManager : beldaTo.CMyMdiChild
    {
        /// <summary>
        /// Builds the command text for the selected EMotionCmd. With adjustLJM false, points are
        /// written plainly, as in "Go P3". With it true, each point becomes LJM(P3) or _NOLJM(P3),
        /// depending on chkUseLJM; TGo and Pulse0 come out the same either way. If no case matches,
        /// cmd stays null, or becomes just " F&lt;n&gt;" when a speed was chosen, because null plus
        /// a string gives that string.
        /// </summary>
        private string GetMotionCmd(bool adjustLJM)
        {
            // Point slots that are never filled stay 0, so a command whose point combo has no
            // selection is written with P0.
            int[] pntnum = new int[3];
            string cmd = null;
            int i;
            string LJMstr;
            StringBuilder sb = new StringBuilder();
            // -1 marks that no speed was picked; the " F" suffix is added only when this ends up
            // at 0 or more.
            int spdnum = -1;

            SListItem li = (SListItem)cmbMotionCmd.SelectedItem;
            EMotionCmd cmdID = (EMotionCmd)li.Value;

            // Each of the three parameter slots is read only when its combo has a selection.
            // paramType 1 stores the selected item's value as a point number at the same index.
            // paramType 5 gives a speed number, and a later speed slot overrides an earlier one.
            // Parameters of other types are read further down straight from the control text.
            for (i = 0; i < 3; i++)
            {
                if (m_cmbMotionParams[i].SelectedIndex >= 0)
                {
                    ValueType motionParam = m_motionParams[i];
                    SMotionCmdParam cmdParam = (SMotionCmdParam)motionParam;
                    if (cmdParam.paramType == 1)
                    {
                        li = (SListItem)m_cmbMotionParams[i].SelectedItem;
                        pntnum[i] = li.Value;
                    }
                    else
                    {
                        if (cmdParam.paramType == 5)
                        {
                            li = (SListItem)m_cmbMotionParams[i].SelectedItem;
                            int newspdnum = li.Value;
                            // A negative list value leaves any earlier speed in place, so choosing
                            // such an item adds no F suffix.
                            if (newspdnum >= 0)
                            {
                                spdnum = newspdnum;
                            }
                        }
                    }
                }
            }

            if (adjustLJM == false)
            {
                switch (cmdID)
                {
                    case EMotionCmd.Go:
                        cmd = string.Format("Go P{0}", pntnum[0]);
                        break;
                    case EMotionCmd.TGo:
                        cmd = string.Format("TGo P{0}", pntnum[0]);
                        break;
                    case EMotionCmd.Move:
                        // The second Move parameter is taken word for word from the combo's
                        // displayed text, not from its list value.
                        cmd = string.Format("Move P{0} {1}", pntnum[0], m_cmbMotionParams[1].Text);
                        break;
                    case EMotionCmd.Jump:
                        // Z and LIMZ come from text boxes 1 and 2; for example, point 3 with "10"
                        // and "-20" gives "Jump P3 +Z(10) LIMZ -20".
                        cmd = string.Format("Jump P{0} +Z({1}) LIMZ {2}", pntnum[0], m_txtMotionParams[1].Text, m_txtMotionParams[2].Text);
                        break;
                    case EMotionCmd.JumpZ0:
                        // Here the :Z value and the LIMZ value are both filled from
                        // m_txtMotionParams[1].
                        cmd = string.Format("Jump P{0} :Z({1}) LIMZ {2}", pntnum[0], m_txtMotionParams[1].Text, m_txtMotionParams[1].Text);
                        break;
                    case EMotionCmd.Jump3:
                        // All three combo slots act as points, in order; for example, 1, 2 and 5
                        // give "Jump3 P1, P2, P5".
                        cmd = string.Format("Jump3 P{0}, P{1}, P{2}", pntnum[0], pntnum[1], pntnum[2]);
                        break;
                    case EMotionCmd.Jump3CP:
                        cmd = string.Format("Jump3CP P{0}, P{1}, P{2}", pntnum[0], pntnum[1], pntnum[2]);
                        break;
                    case EMotionCmd.Arc:
                        // Two points come from slots 0 and 1; the third combo's text is appended
                        // after them as is.
                        cmd = string.Format("Arc P{0}, P{1} {2}", pntnum[0], pntnum[1], m_cmbMotionParams[2].Text);
                        break;
                    case EMotionCmd.Arc3:
                        cmd = string.Format("Arc3 P{0}, P{1} {2}", pntnum[0], pntnum[1], m_cmbMotionParams[2].Text);
                        break;
                    case EMotionCmd.JumpTLZ:
                        // Only the first point and text box 1 are used, giving for example
                        // "JumpTLZ P5, -(10)".
                        cmd = string.Format("JumpTLZ P{0}, -({1})", pntnum[0], m_txtMotionParams[1].Text);
                        break;
                    // Lists one entry per joint, from 1 to Robot.NumOfJoints: a checked pulse box
                    // writes 0, any other writes Pls(i). With four joints and only joint 2
                    // checked, the result is "Pulse Pls(1),0,Pls(3),Pls(4)". m_chkPulse is indexed
                    // from 0, so it needs at least NumOfJoints entries.
                    case EMotionCmd.Pulse0:
                        {
                            sb.Append("Pulse ");
                            for (i = 1; i <= Robot.NumOfJoints; i++)
                            {
                                string str;
                                if (m_chkPulse[i - 1].Checked)
                                    str = "0";
                                else
                                    str = string.Format("Pls({0})", i);
                                sb.Append(str);
                                // Commas go only between entries, so no comma follows the last
                                // joint.
                                if (i < Robot.NumOfJoints)
                                    sb.Append(",");
                            }
                            cmd = sb.ToString();
                            break;
                        }
                }
            }
            else
            {
                // Every point in this branch is wrapped in the same function name, as chosen by
                // the checkbox.
                if (chkUseLJM.Checked)
                    LJMstr = "LJM";
                else
                    LJMstr = "_NOLJM";

                switch (cmdID)
                {
                    case EMotionCmd.Go:
                        // For example, point 3 with LJM checked gives "Go LJM(P3)".
                        cmd = string.Format("Go {0}(P{1})", LJMstr, pntnum[0]);
                        break;
                    case EMotionCmd.TGo:
                        // TGo gets no LJM wrapper even in this branch.
                        cmd = string.Format("TGo P{0}", pntnum[0]);
                        break;
                    case EMotionCmd.Move:
                        cmd = string.Format("Move {0}(P{1}) {2}", LJMstr, pntnum[0], m_cmbMotionParams[1].Text);
                        break;
                    case EMotionCmd.Jump:
                        cmd = string.Format("Jump {0}(P{1}) +Z({2}) LIMZ {3}", LJMstr, pntnum[0], m_txtMotionParams[1].Text, m_txtMotionParams[2].Text);
                        break;
                    case EMotionCmd.JumpZ0:
                        cmd = string.Format("Jump {0}(P{1}) :Z({2}) LIMZ {3}", LJMstr, pntnum[0], m_txtMotionParams[1].Text, m_txtMotionParams[1].Text);
                        break;
                    case EMotionCmd.Jump3:
                        // Placeholder {0} is used again for each point, giving for example "Jump3
                        // LJM(P1), LJM(P2), LJM(P3)".
                        cmd = string.Format("Jump3 {0}(P{1}), {0}(P{2}), {0}(P{3})", LJMstr, pntnum[0], pntnum[1], pntnum[2]);
                        break;
                    case EMotionCmd.Jump3CP:
                        cmd = string.Format("Jump3CP {0}(P{1}), {0}(P{2}), {0}(P{3})", LJMstr, pntnum[0], pntnum[1], pntnum[2]);
                        break;
                    case EMotionCmd.Arc:
                        cmd = string.Format("Arc {0}(P{1}), {0}(P{2}) {3}", LJMstr, pntnum[0], pntnum[1], m_cmbMotionParams[2].Text);
                        break;
                    case EMotionCmd.Arc3:
                        cmd = string.Format("Arc3 {0}(P{1}), {0}(P{2}) {3}", LJMstr, pntnum[0], pntnum[1], m_cmbMotionParams[2].Text);
                        break;
                    case EMotionCmd.JumpTLZ:
                        cmd = string.Format("JumpTLZ {0}(P{1}), -({2})", LJMstr, pntnum[0], m_txtMotionParams[1].Text);
                        break;
                    // The Pulse text does not depend on LJM, so this repeats the plain branch
                    // exactly.
                    case EMotionCmd.Pulse0:
                        {
                            sb.Append("Pulse ");
                            for (i = 1; i <= Robot.NumOfJoints; i++)
                            {
                                string str;
                                if (m_chkPulse[i - 1].Checked)
                                    str = "0";
                                else
                                    str = string.Format("Pls({0})", i);
                                sb.Append(str);
                                if (i < Robot.NumOfJoints)
                                    sb.Append(",");
                            }
                            cmd = sb.ToString();
                            break;
                        }
                }
            }

            // The speed is added last, after either branch; for example, "Go P3" with speed 2
            // becomes "Go P3 F2".
            if (spdnum >= 0)
            {
                cmd += string.Format(" F{0}", spdnum);
            }

            return cmd;
        }

        /// <summary>
        /// Acts only while a cell of the given grid is in edit mode. For Up, Down, PageUp and
        /// PageDown it leaves edit mode, moves to the target cell and enters edit mode again, so
        /// typing goes on in the new cell. Marking the event handled stops the key from being
        /// processed further. Other keys, and any key while no cell is being edited, are left
        /// alone.
        /// </summary>
        private void GridKeyDown(UltraGrid grid, KeyEventArgs e)
        {
            // CurrentState is a flag set, so edit mode is tested with a bit mask rather than by
            // equality.
            if ((grid.CurrentState & UltraGridState.InEdit) == UltraGridState.InEdit)
            {
                if (e.KeyCode == Keys.Up)
                {
                    e.Handled = true;
                    grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
                    grid.PerformAction(UltraGridAction.AboveCell, false, false);
                    grid.PerformAction(UltraGridAction.EnterEditMode, false, false);
                }
                else if (e.KeyCode == Keys.Down)
                {
                    e.Handled = true;
                    grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
                    grid.PerformAction(UltraGridAction.BelowCell, false, false);
                    grid.PerformAction(UltraGridAction.EnterEditMode, false, false);
                }
                else if (e.KeyCode == Keys.PageUp)
                {
                    e.Handled = true;
                    grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
                    grid.PerformAction(UltraGridAction.PageUpCell, false, false);
                    grid.PerformAction(UltraGridAction.EnterEditMode, false, false);
                }
                else if (e.KeyCode == Keys.PageDown)
                {
                    e.Handled = true;
                    grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
                    grid.PerformAction(UltraGridAction.PageDownCell, false, false);
                    grid.PerformAction(UltraGridAction.EnterEditMode, false, false);
                }
            }
        }

        /// <summary>
        /// The return value is marshalled as a one-byte boolean. Returns false and leaves the
        /// combos alone when GetDefaultHordr does not return 0.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool HomeConfigDefaults()
        {
            int i;
            int[] hordr = null;
            int j;

            if (AppMain.Controller.GetDefaultHordr(Robot.RobotNumber, ref hordr) == 0)
            {
                // j counts only installed entries, so a hordr entry's combo index is the number of
                // installed entries before it. Bit k of that entry sets joint k+1's combo to j.
                // For example, with entries 0 to 2 installed and hordr {3, 4, …}, J1 and J2 get
                // index 0 and J3 gets index 1. A joint whose bit appears in several entries keeps
                // the last one; one that appears in none keeps its current selection.
                j = 0;
                // Reads nine hordr entries and nine Robot.Joints, so both must hold at least nine
                // elements.
                for (i = 0; i < 9; i++)
                {
                    if (Robot.Joints[i].Installed)
                    {
                        if ((hordr[i] & 1) != 0) cmbHordrJ1.SelectedIndex = j;
                        if ((hordr[i] & 2) != 0) cmbHordrJ2.SelectedIndex = j;
                        if ((hordr[i] & 4) != 0) cmbHordrJ3.SelectedIndex = j;
                        if ((hordr[i] & 8) != 0) cmbHordrJ4.SelectedIndex = j;
                        if ((hordr[i] & 16) != 0) cmbHordrJ5.SelectedIndex = j;
                        if ((hordr[i] & 32) != 0) cmbHordrJ6.SelectedIndex = j;
                        if ((hordr[i] & 64) != 0) cmbHordrJ7.SelectedIndex = j;
                        if ((hordr[i] & 128) != 0) cmbHordrJ8.SelectedIndex = j;
                        if ((hordr[i] & 256) != 0) cmbHordrJ9.SelectedIndex = j;
                        j++;
                    }
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns false and leaves both text boxes unchanged when GetDefaultInertia does not
        /// return 0.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool InertiaDefaults()
        {
            float loadInertia = 0, loadEccentricity = 0;
            if (AppMain.Controller.GetDefaultInertia(Robot.RobotNumber, ref loadInertia, ref loadEccentricity) == 0)
            {
                string str;

                // Both values are shown with four decimals; for example, 0.005 is displayed as
                // "0.0050".
                str = loadInertia.ToString("0.0000");
                txtLoadInertia.Text = str;

                str = loadEccentricity.ToString("0.0000");
                txtEccentricity.Text = str;

                return true;
            }
            else
                return false;
        }

        private void InitArchTab()
        {
            // For language ID 2, the Arch title label is set to a fixed left-aligned position and
            // size; other languages keep their existing layout.
            if(ecCore.LangID == 2)
            {
                lblArchTitle.TextAlign = ContentAlignment.MiddleLeft;
                lblArchTitle.Left = 32;
                lblArchTitle.Width = 410;
                lblArchTitle.Height = 32;
            }
            
            Infragistics.Win.Appearance headerAppe = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance DataAppe = new Infragistics.Win.Appearance();
            UltraGridColumn col;
            UltraGridBand band;
            DataColumn column;
            // The current NoScaling value is saved so it can be restored once the grid is set up.
            bool savNoScaling = Utils.NoScaling;

            Utils.NoScaling = false;
            Utils.InitGridAppearance(dgArch);

            // Holds three columns: an integer Arch number and two string Z columns, Depart and
            // Approach, at indices 0 to 2 as used below.
            m_archDataTable = new DataTable("TableArch");
            column = new DataColumn("Arch", typeof(Int32));
            m_archDataTable.Columns.Add(column);
            column = new DataColumn("Depart Z", typeof(String));
            m_archDataTable.Columns.Add(column);
            column = new DataColumn("Approach Z", typeof(String));
            m_archDataTable.Columns.Add(column);
            // Bands[0] columns come from this bound table, so binding must happen before the
            // columns are styled by index.
            dgArch.DataSource = m_archDataTable;

            band = dgArch.DisplayLayout.Bands[0];
            col = band.Columns[0];
            headerAppe.TextHAlign = HAlign.Center;
            headerAppe.TextVAlign = VAlign.Middle;
            // The same Appearance object is later set as the header appearance, so Arch number
            // cells and headers share centred text.
            col.CellAppearance = headerAppe;
            col.Width = Utils.ScaleX(50);
            col.CellActivation = Activation.NoEdit;

            DataAppe.TextHAlign = HAlign.Left;
            DataAppe.TextVAlign = VAlign.Middle;

            col = band.Columns[1];
            col.Width = Utils.ScaleX(80);
            col.CellAppearance = DataAppe;
            col.Header.Caption = CCaptions.GetCaption(546);
            // Limits each Z entry to six characters; the value is kept as a string.
            col.MaxLength = 6;

            col = band.Columns[2];
            col.Width = Utils.ScaleX(80);
            col.CellAppearance = DataAppe;
            col.Header.Caption = CCaptions.GetCaption(547);
            col.MaxLength = 6;

            dgArch.DisplayLayout.Override.HeaderAppearance = headerAppe;
            dgArch.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            dgArch.DisplayLayout.MaxColScrollRegions = 1;
            dgArch.DisplayLayout.MaxRowScrollRegions = 1;
            dgArch.DisplayLayout.Scrollbars = Scrollbars.Default;

            // Columns cannot be moved, resized or swapped, and selection is limited to one row at
            // a time.
            dgArch.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            dgArch.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
            dgArch.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
            dgArch.DisplayLayout.Override.SelectTypeCol = SelectType.None;
            dgArch.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
            dgArch.DisplayLayout.Override.SelectTypeCell = SelectType.None;
            dgArch.DisplayLayout.Override.MinRowHeight = Utils.ScaleY(20);

            Utils.NoScaling = savNoScaling;
        }

        private void InitBoxesTab()
        {
            UltraGridBand band;
            Infragistics.Win.Appearance headerAppe = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance otherAppe = new Infragistics.Win.Appearance();
            int width, i;
            UltraGridColumn col, col8;
            UltraGridColumn col9;
            UltraGridColumn col5;
            UltraGridColumn col4;
            UltraGridColumn col3;
            UltraGridColumn col2;
            UltraGridColumn col6;
            UltraGridColumn col7;
            string[] polText;
            string[] switchText;
            object[] switchValue;
            int boxWidth;
            byte b;
            DataColumn column;
            DataColumn dataColumn;
            DataColumn newDataColumn;
            DataColumn newDataColumn2;
            DataColumn newDataColumn3;
            DataColumn newDataColumn4;
            DataColumn newDataColumn5;
            DataColumn newDataColumn6;
            DataColumn newDataColumn7;
            DataColumn newDataColumn8;
            bool savNoScaling = Utils.NoScaling;


            Utils.NoScaling = false;
            Utils.InitGridAppearance(dgBoxes);

            // For default language IDs 1, 4 and 5, rows are fixed at 18 high and the grid at 282
            // high; other languages keep the existing sizes.
            switch(AppMain.Preferences.Language.DefaultLangID)
            {
                case 1:
                case 4:
                case 5:
                    dgBoxes.DisplayLayout.Override.MinRowHeight = 1;
                    dgBoxes.DisplayLayout.Override.DefaultRowHeight = 18;
                    dgBoxes.Height = 282;
                    break;
            }

            // Sets the wizard button's width for each ecCore.LangID; ID 2 and unlisted IDs keep
            // the current width.
            switch (ecCore.LangID)
            {
                case 1:
                    btnBoxWizard.Width = 170;
                    break;
                case 2:
                    break;
                case 3:
                    btnBoxWizard.Width = 104;
                    break;
                case 4:
                case 5:
                    btnBoxWizard.Width = 130;
                    break;
            }

            // This support flag, read once here, decides later whether the Local column is shown.
            bool saveVersion = AppMain.Controller.SupportedVersions.RC720;

            // Adds ten columns in this order: Box, MinX to MaxZ, Polarity, Local and Defined.
            // Indices 0 to 9 below rely on this order.
            m_boxDataTable = new DataTable("TableBoxes");
            newDataColumn = new DataColumn("Box", typeof(Int32));
            m_boxDataTable.Columns.Add(newDataColumn);
            newDataColumn2 = new DataColumn("MinX", typeof(String));
            m_boxDataTable.Columns.Add(newDataColumn2);
            newDataColumn3 = new DataColumn("MaxX", typeof(String));
            m_boxDataTable.Columns.Add(newDataColumn3);
            newDataColumn4 = new DataColumn("MinY", typeof(String));
            m_boxDataTable.Columns.Add(newDataColumn4);
            newDataColumn5 = new DataColumn("MaxY", typeof(String));
            m_boxDataTable.Columns.Add(newDataColumn5);
            newDataColumn6 = new DataColumn("MinZ", typeof(String));
            m_boxDataTable.Columns.Add(newDataColumn6);
            newDataColumn7 = new DataColumn("MaxZ", typeof(String));
            m_boxDataTable.Columns.Add(newDataColumn7);
            newDataColumn8 = new DataColumn("Polarity", typeof(String));
            m_boxDataTable.Columns.Add(newDataColumn8);
            dataColumn = new DataColumn("Local", typeof(Int32));
            m_boxDataTable.Columns.Add(dataColumn);
            column = new DataColumn("Defined", typeof(Boolean));
            m_boxDataTable.Columns.Add(column);
            dgBoxes.DataSource = m_boxDataTable;

            headerAppe.TextHAlign = HAlign.Center;
            headerAppe.TextVAlign = VAlign.Middle;
            otherAppe.TextHAlign = HAlign.Right;
            otherAppe.TextVAlign = VAlign.Middle;

            band = dgBoxes.DisplayLayout.Bands[0];
            boxWidth = Utils.ScaleX(42);
            col = band.Columns[0];
            col.CellAppearance = headerAppe;
            col.Width = boxWidth;
            // The Box number column is read-only; only the limits, Polarity and Local can be
            // edited.
            col.CellActivation = Activation.NoEdit;
            width = Utils.ScaleX(54);
            col2 = band.Columns[1];
            col2.CellAppearance = otherAppe;
            col2.Width = width;
            col2.Header.Caption = CCaptions.GetCaption(3242);
            col3 = band.Columns[2];
            col3.CellAppearance = otherAppe;
            col3.Width = width;
            col3.Header.Caption = CCaptions.GetCaption(3243);
            col4 = band.Columns[3];
            col4.CellAppearance = otherAppe;
            col4.Width = width;
            col4.Header.Caption = CCaptions.GetCaption(3244);
            col5 = band.Columns[4];
            col5.CellAppearance = otherAppe;
            col5.Width = width;
            col5.Header.Caption = CCaptions.GetCaption(3245);
            width = Utils.ScaleX(54);
            col6 = band.Columns[5];
            col6.CellAppearance = otherAppe;
            col6.Width = width;
            col6.Header.Caption = CCaptions.GetCaption(3246);
            col7 = band.Columns[6];
            col7.CellAppearance = otherAppe;
            col7.Width = width;
            col7.Header.Caption = CCaptions.GetCaption(3247);
            col8 = band.Columns[7];
            col8.CellAppearance = headerAppe;
            col8.Width = Utils.ScaleX(50);
            col8.Header.Caption = CCaptions.GetCaption(2426);
            // The grid's value lists are cleared first, so the Polarity and Local lists added
            // below are the only ones it holds.
            dgBoxes.DisplayLayout.ValueLists.Clear();
            polText = new string[2];
	        polText[0] = "On";
            polText[1] = "Off";
            // Polarity is edited through an On/Off drop-down, matching the table's string column.
            Utils.AddGridValueList(dgBoxes, "Polarity", polText);
	        col8.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
	        col8.ValueList = dgBoxes.DisplayLayout.ValueLists["Polarity"];
            col8.Hidden = false;

            col9 = band.Columns[8];
            col9.CellAppearance = headerAppe;
            col9.Width = Utils.ScaleX(50);
            col9.Header.Caption = "Local";
            switchText = new string[16];
            switchValue = new object[16];
            // Local offers 0 to 15, shown as text but stored as integers, to match the Int32 table
            // column.
            for (i = 0; i < 16; i++)
            {
                switchText[i] = i.ToString();
                switchValue[i] = i;
            }
            Utils.AddGridValueList(dgBoxes, "Local", switchText, switchValue);
            col9.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            col9.ValueList = dgBoxes.DisplayLayout.ValueLists["Local"];
            // b is 0 when RC720 is supported, so the Local column is shown only in that case.
            b = (saveVersion ? (byte)0 : (byte)1);
            col9.Hidden = b != 0;

            if(AppMain.Preferences.Language.DefaultLangID == 1)
            {
                dgBoxes.DisplayLayout.ValueLists["Polarity"].Appearance.FontData.SizeInPoints = 9;
            }
            // The Defined column stays in the table but is never shown.
            band.Columns[9].Hidden = true;

            dgBoxes.DisplayLayout.Override.HeaderAppearance = headerAppe;
            dgBoxes.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            dgBoxes.DisplayLayout.MaxColScrollRegions = 1;
            dgBoxes.DisplayLayout.MaxRowScrollRegions = 1;
            dgBoxes.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            dgBoxes.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
            dgBoxes.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
            dgBoxes.DisplayLayout.Override.SelectTypeCol = SelectType.None;
            dgBoxes.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
            dgBoxes.DisplayLayout.Override.SelectTypeCell = SelectType.None;
            dgBoxes.DisplayLayout.Override.RowSizing = RowSizing.Fixed;

            Utils.NoScaling = savNoScaling;
            // Box data is read from the robot only after the grid and its table are built, and
            // then LoadBoxData is called.
            Robot.Box.Read();
            LoadBoxData();
        }
    }
}

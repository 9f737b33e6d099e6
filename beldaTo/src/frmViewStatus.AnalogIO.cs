/*
 * Fills the status viewer's grids from a saved controller status. It lets the user pick a status
 * folder, adds rows to the general and robot property grids, seeds IO rows with labels and colors,
 * and builds the analog IO and history grids from DataTables. The static GetStatusFolder keeps the
 * parent of the last accepted folder in m_prevPath, so the next browse starts beside it. Each
 * DataTable builder binds the table as DataSource and then styles band 0's columns by index, so
 * the order in which columns are added must match those indexes. InitGeneralGrid copies sizes and
 * position from dgRobot, so dgRobot must be set up before it runs.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using beldaNor;
using Infragistics.Win;

namespace beldaTo
{
    internal partial class frmViewStatus : System.Windows.Forms.Form
    {
        /// <summary>
        /// Backed directly by the txtStatusFolder text box, so setting it updates the visible name
        /// and reading it returns whatever the box shows at that moment, including user edits.
        /// </summary>
        public string StatusName
        {
            get { return txtStatusFolder.Text; }
            set { txtStatusFolder.Text = value; }
        }

        /// <summary>
        /// Plain wrapper over m_statusPath; nothing here checks it against the folder chosen in
        /// GetStatusFolder.
        /// </summary>
        public string StatusPath
        {
            get { return m_statusPath; }
            set { m_statusPath = value; }
        }

        /// <summary>
        /// Shows a folder browser and accepts a folder only if it contains CurrentStatus.txt. On
        /// success it fills path with the full folder and name with its last segment, then returns
        /// true. On cancel it returns false with both ref arguments untouched; when the file is
        /// missing it shows a message and returns false, but path has already been overwritten and
        /// name has not.
        /// </summary>
        public static bool GetStatusFolder(string prompt, ref string path, ref string name)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();

            // Opens in the remembered parent folder if it still exists; otherwise, including the
            // first call when m_prevPath is null, it opens in the application backup path.
            if (m_prevPath != null && Directory.Exists(m_prevPath))
                dlg.SelectedPath = m_prevPath;
            else
                dlg.SelectedPath = ecCore.AppBackupPath;
            dlg.Description = prompt;
            // A new, empty folder could not pass the CurrentStatus.txt check below.
            dlg.ShowNewFolderButton = false;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                path = dlg.SelectedPath;
                // The marker file is looked up directly inside the chosen folder, not in its
                // subfolders.
                if (!ecCore.FileExists(path + "\\CurrentStatus.txt"))
                {
                    Utils.MsgBox(CCaptions.GetCaption(2973));
                    return false;
                }

                // The name is the last backslash-separated token; for example, C:\Backup\Status1
                // gives Status1.
                char[] split_char = { '\\' };
                string[] tokens = path.Split(split_char);
                name = tokens[tokens.Length - 1];
                // Stores the parent rather than the chosen folder, so the next dialog opens among
                // sibling status folders.
                m_prevPath = Directory.GetParent(path).FullName;
                return true;
            }

            return false;
        }

        //
        // Field name column, correct value column
        //
        private void AddGeneralGridRow(string item, string value, bool isParent, bool isChild)
        {
            // AddProperty returns the new row's index, which is then used to mark the row.
            // isParent takes precedence when both flags are true; with neither flag, the row stays
            // a plain item.
            int index = dgGeneral.AddProperty(item, value);
            if (isParent)
                dgGeneral.set_IsParent(index, true);
            else if (isChild)
                dgGeneral.set_IsChild(index, true);
        }

        /// <summary>
        /// Shorthand for a plain row with neither parent nor child marking.
        /// </summary>
        private void AddGeneralGridRow(string item, string value)
        {
            AddGeneralGridRow(item, value, false, false);
        }

        //
        // Initialize IO data by the current status
        //
        private void AddIOGridRows(int topIndex, int firstIndex, int lastIndex, int ioGroup
            )
        {
            int index;
            DataRow row;
            CProject project;
            UltraGridRow gridRow;
            Color color;
            bool isValidLabel = false;
            int pos;
            string label = null;
            string desc = null;

            label = null;
            desc = null;
            // Runs for each IO index from firstIndex to lastIndex inclusive. Each pass adds a row
            // to m_ioDataTable and styles the dgIO row at offset topIndex - firstIndex + index.
            // For example, with topIndex 16 and firstIndex 0, index 0 maps to grid row 16 and
            // index 7 maps to row 23. dgIO must therefore already hold rows through topIndex +
            // (lastIndex - firstIndex), or Rows[] indexing fails.
            for (index = firstIndex; index <= lastIndex; index++)
            {
                row = m_ioDataTable.NewRow();
                row["Index"] = index;
                // Each new row starts with Value -1, not with a read IO state.
                row["Value"] = -1;
                m_ioDataTable.Rows.Add(row);

                // pos does not depend on index, so it has the same value on every pass.
                pos = topIndex - firstIndex;
                gridRow = dgIO.Rows[pos + index];

                project = m_project;
                // Without a project, the new row gets no label or description and the grid cell's
                // color is left as it was.
                if ((project != null))
                {
                    // label, desc and isValidLabel are declared outside the loop, so each call
                    // receives them still holding the previous index's values.
                    CIOLabelEditor.GetIOLabel(this.m_controller, project, ioGroup, index, ref label, ref desc, ref isValidLabel, true);
                    row["Label"] = label;
                    row["Description"] = desc;
                    // Cell 2 is picked by position, so this coloring depends on dgIO's column
                    // order. Blue marks a label reported as valid; black marks any other.
                    if (isValidLabel)
                    {
                        color = System.Drawing.Color.Blue;
                        gridRow.Cells[2].Appearance.ForeColor = color;
                    }
                    else
                    {
                        color = System.Drawing.Color.Black;
                        gridRow.Cells[2].Appearance.ForeColor = color;
                    }
                }
            }
        }

        //
        // Field name column, correct value column
        //
        private void AddRobotGridRow(string item, string value, bool isParent, bool isChild)
        {
            // Same logic as AddGeneralGridRow, but targets dgRobot; isParent again takes
            // precedence over isChild.
            int index = dgRobot.AddProperty(item, value);
            if (isParent)
                dgRobot.set_IsParent(index, true);
            else if (isChild)
                dgRobot.set_IsChild(index, true);
        }

        private void AddRobotGridRow(string item, string value)
        {
            AddRobotGridRow(item, value, false, false);
        }

        /// <summary>
        /// Reads an integer setting with default 0, so a missing key reads as off. Only exactly 1
        /// selects the on caption; any other value, such as 2 or -1, selects the off caption.
        /// </summary>
        private string GetOnOffSetting(CWBCommon wb, string key, int onCaptionID, int offCaptionID)
        {
            if (wb.EnvGetValue(key, 0) == 1)
                return CCaptions.GetCaption(onCaptionID);
            else
                return CCaptions.GetCaption(offCaptionID);
        }

        /// <summary>
        /// Builds two side-by-side read-only grids. dgAnalogIO1 lists each board and whether it is
        /// installed. dgAnalogIO2 lists two channels per board with their input and output range
        /// text. Column widths and the panAnalogIO panel are then adjusted per LangID.
        /// </summary>
        private void InitAnalogIOGrid()
        {
            string BoardInstalled = CCaptions.GetCaption(2941);
            string BoardNotInstalled = CCaptions.GetCaption(2942);
            CController wb = m_controller;
            CController.SIOConfiguration ioConfiguration = wb.IOConfiguration;
            CController.SAnalogIOBoard[] board = ioConfiguration.analogIOBoards;

            int numBoards;
            // RC90 shows 2 boards and every other controller type shows 4. The board array must
            // have at least that many entries, because both loops below index it directly.
            if (wb.ControllerType == CController.EControllerType.RC90)
                numBoards = 2;
            else
                numBoards = 4;
			
            Infragistics.Win.Appearance rightAligned = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance centeredVAligned = new Infragistics.Win.Appearance();

            // rightAligned centers text horizontally and middles it vertically; both grids use it
            // for every cell and header below.
            rightAligned.TextHAlign = Infragistics.Win.HAlign.Center;
            rightAligned.TextVAlign = Infragistics.Win.VAlign.Middle;
            centeredVAligned.TextHAlign = Infragistics.Win.HAlign.Left;
            centeredVAligned.TextVAlign = Infragistics.Win.VAlign.Middle;
            // The current NoScaling flag is saved and forced to false while the ScaleX calls below
            // size the columns, then restored at the end of this method.
            bool noScaling = beldaNor.Utils.NoScaling;
            beldaNor.Utils.NoScaling = false;	
            beldaNor.Utils.InitGridAppearance(dgAnalogIO1);
            beldaNor.Utils.InitGridAppearance(dgAnalogIO2);

            //
            // #1 grid data
            //
            int index;
            DataTable table;
            DataRow row;
            UltraGridBand band;
            UltraGridColumn column;
            string s;

            table = new DataTable("TableAnaIO1");
            System.Data.DataColumn textColumn;

            textColumn = new DataColumn("Board", typeof(string));
            table.Columns.Add(textColumn);

            textColumn = new DataColumn("Installed", typeof(string));
            table.Columns.Add(textColumn);

            // Adds one row per board. Board shows a 1-based number (index 0 shows 1) and is stored
            // as text, because the column is typed string.
            for (index = 0; index < numBoards; index++)
            {
                row = table.NewRow();
                row["Board"] = index + 1;
                if (board[index].Exists)
                    s = BoardInstalled;
                else
                    s = BoardNotInstalled;
                row["Installed"] = s;
                table.Rows.Add(row);
            }
            dgAnalogIO1.DataSource = table;

            //
            // #1 grid appearance
            //
            band = dgAnalogIO1.DisplayLayout.Bands[0];
            column = band.Columns[0];
            // LangID 1, 4 and 5 get a narrower first column (41 before scaling); every other value
            // gets 51.
            switch (ecCore.LangID)
            {
                case 1:
                case 4:
                case 5:
                    column.Width = beldaNor.Utils.ScaleX(41);
                    break;
                default:
                    column.Width = beldaNor.Utils.ScaleX(51);
                    break;
            }
            column.CellAppearance = rightAligned;
            column.CellActivation = Activation.NoEdit;
            column.Header.Caption = CCaptions.GetCaption(2149);

            column = band.Columns[1];
            // The Installed column width has three tiers: 41 for LangID 1, 4 and 5, 47 for LangID
            // 3, and 55 otherwise.
            switch (ecCore.LangID)
            {
                case 1:
                case 4:
                case 5:
                    column.Width = beldaNor.Utils.ScaleX(41);
                    break;
                case 3:
                    column.Width = beldaNor.Utils.ScaleX(47);
                    break;
                default:
                    column.Width = beldaNor.Utils.ScaleX(55);
                    break;
            }
            column.CellAppearance = rightAligned;
            column.CellActivation = Activation.NoEdit;
            column.Header.Caption = CCaptions.GetCaption(2962);

            dgAnalogIO1.DisplayLayout.Override.HeaderAppearance = rightAligned;

            dgAnalogIO1.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            dgAnalogIO1.DisplayLayout.MaxColScrollRegions = 1;
            dgAnalogIO1.DisplayLayout.MaxRowScrollRegions = 1;
            // Scrollbars are turned off; the height set at the end of this block is computed from
            // the grid's rows.
            dgAnalogIO1.DisplayLayout.Scrollbars = Scrollbars.None;

            dgAnalogIO1.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            dgAnalogIO1.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
            dgAnalogIO1.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;

            dgAnalogIO1.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            dgAnalogIO1.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            dgAnalogIO1.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            // The row height is not scaled. At 49 here and 25 in dgAnalogIO2, one board row sits
            // beside roughly its two channel rows.
            dgAnalogIO1.DisplayLayout.Override.DefaultRowHeight = 49;
            // Active row and cell reuse the normal row appearance, so the selected row looks the
            // same as the other rows.
            dgAnalogIO1.DisplayLayout.Override.ActiveRowAppearance = dgAnalogIO1.DisplayLayout.Override.RowAppearance;
            dgAnalogIO1.DisplayLayout.Override.ActiveCellAppearance = dgAnalogIO1.DisplayLayout.Override.RowAppearance;
            dgAnalogIO1.Height = beldaNor.Utils.CalcGridHeight(dgAnalogIO1, false);

            //
            // #2 grid data
            //
            int channel;

            table = new DataTable("TableAnaIO2");

            textColumn = new DataColumn("Channel", typeof(int));
            table.Columns.Add(textColumn);

            textColumn = new DataColumn("Input", typeof(string));
            table.Columns.Add(textColumn);

            textColumn = new DataColumn("Output", typeof(string));
            table.Columns.Add(textColumn);

            for (index = 0; index < numBoards; index++)
            {
                // Each board contributes channels 2n-1 and 2n, with n = index + 1. For example,
                // board index 0 gives channels 1 and 2, and index 3 gives channels 7 and 8. The
                // first row uses InRange1/OutRange1 and the second uses InRange2/OutRange2.
                channel = 2 * (index + 1);

                row = table.NewRow();
                row["Channel"] = channel - 1;
                // Range text is formatted by AppMain.Controller, while the board values come from
                // the m_controller configuration read above.
                row["Input"] = AppMain.Controller.GetAnalogInputRangeText(board[index].InRange1);
                row["Output"] = AppMain.Controller.GetAnalogOutputRangeText(board[index].OutRange1);
                table.Rows.Add(row);

                row = table.NewRow();
                row["Channel"] = channel;
                row["Input"] = AppMain.Controller.GetAnalogInputRangeText(board[index].InRange2);
                row["Output"] = AppMain.Controller.GetAnalogOutputRangeText(board[index].OutRange2);
                table.Rows.Add(row);
            }

            dgAnalogIO2.DataSource = table;

            //
            // #2 grid appearance
            //
            band = dgAnalogIO2.DisplayLayout.Bands[0];
            column = band.Columns[0];
            // Channel column width: 60 for LangID 1, 72 for LangID 3, and 52 for all other values,
            // including 4 and 5.
            switch (ecCore.LangID)
            {
                case 1:
                    column.Width = beldaNor.Utils.ScaleX(60);
                    break;
                case 3:
                    column.Width = beldaNor.Utils.ScaleX(72);
                    break;
                case 4:
                case 5:
                    column.Width = beldaNor.Utils.ScaleX(52);
                    break;
                default:
                    column.Width = beldaNor.Utils.ScaleX(52);
                    break;
            }
            column.CellAppearance = rightAligned;
            column.CellActivation = Activation.NoEdit;
            column.Header.Caption = CCaptions.GetCaption(3664);

            column = band.Columns[1];
            // The Input and Output columns share one width rule: 79 for LangID 1, 83 for LangID 4
            // and 5, and 65 otherwise.
            switch (ecCore.LangID)
            {
                case 1:
                    column.Width = beldaNor.Utils.ScaleX(79);
                    break;
                case 4:
                case 5:
                    column.Width = beldaNor.Utils.ScaleX(83);
                    break;
                default:
                    column.Width = beldaNor.Utils.ScaleX(65);
                    break;
            }
            column.CellAppearance = rightAligned;
            column.CellActivation = Activation.NoEdit;
            column.Header.Caption = CCaptions.GetCaption(1542);

            column = band.Columns[2];
            switch (ecCore.LangID)
            {
                case 1:
                    column.Width = beldaNor.Utils.ScaleX(79);
                    break;
                case 4:
                case 5:
                    column.Width = beldaNor.Utils.ScaleX(83);
                    break;
                default:
                    column.Width = beldaNor.Utils.ScaleX(65);
                    break;
            }
            column.CellAppearance = rightAligned;
            column.CellActivation = Activation.NoEdit;
            column.Header.Caption = CCaptions.GetCaption(1543);

            dgAnalogIO2.DisplayLayout.Override.HeaderAppearance = rightAligned;

            dgAnalogIO2.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            dgAnalogIO2.DisplayLayout.MaxColScrollRegions = 1;
            dgAnalogIO2.DisplayLayout.MaxRowScrollRegions = 1;
            dgAnalogIO2.DisplayLayout.Scrollbars = Scrollbars.None;

            dgAnalogIO2.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            dgAnalogIO2.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
            dgAnalogIO2.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;

            dgAnalogIO2.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            dgAnalogIO2.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            dgAnalogIO2.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            dgAnalogIO2.DisplayLayout.Override.DefaultRowHeight = 25;
            dgAnalogIO2.DisplayLayout.Override.ActiveRowAppearance = dgAnalogIO2.DisplayLayout.Override.RowAppearance;
            dgAnalogIO2.DisplayLayout.Override.ActiveCellAppearance = dgAnalogIO2.DisplayLayout.Override.RowAppearance;
            dgAnalogIO2.Height = beldaNor.Utils.CalcGridHeight(dgAnalogIO2, false);

            //
            // Panel
            //
            switch (ecCore.LangID)
            {
                // For LangID 0, dgAnalogIO2 and the panel are widened by 24 only when
                // DefaultLangID is 1. LangID 2, and any value not listed, keeps the designer
                // sizes.
                case 0:
                    if (beldaNor.Utils.DefaultLangID == 1)
                    {
                        dgAnalogIO2.Width = dgAnalogIO2.Width + 24;
                        panAnalogIO.Width = panAnalogIO.Width + 24;
                    }
                    break;
                case 2:
                    break;
                case 1:
                case 4:
                case 5:
                    // For LangID 1, 4 and 5, the first grid shrinks by 24 and the second grows by
                    // 36. The panel shifts 4 left and grows by 12.
                    dgAnalogIO1.Width = dgAnalogIO1.Width - 24;
                    dgAnalogIO2.Width = dgAnalogIO2.Width + 36;
                    panAnalogIO.Left = panAnalogIO.Left - 4;
                    panAnalogIO.Width = panAnalogIO.Width + 12;
                    break;
                case 3:
                    dgAnalogIO1.Width = dgAnalogIO1.Width - 8;
                    dgAnalogIO2.Width = dgAnalogIO2.Width + 22;
                    panAnalogIO.Width = panAnalogIO.Width + 14;
                    break;
            }
            // Places dgAnalogIO2 one pixel inside dgAnalogIO1's right edge, so their borders
            // overlap when dgAnalogIO1 sits at the panel's left edge.
            dgAnalogIO2.Left = dgAnalogIO1.Width - 1;
            // The panel height follows dgAnalogIO1 plus 4; dgAnalogIO2's height is not taken into
            // account.
            panAnalogIO.Height = dgAnalogIO1.Height + 4;
            // Restores the NoScaling flag saved above.
            beldaNor.Utils.NoScaling = noScaling;	
        }

        /// <summary>
        /// Styles dgGeneral after dgRobot: its title and cell font sizes are dgRobot's sizes
        /// divided by ScaleFactorY and rounded, and its position is dgRobot's position passed
        /// through ScaleX and ScaleY.
        /// </summary>
        private void InitGeneralGrid()
        {
            //
            // Font
            //
            double value;
            int fontSize;

            // For LangID 1 only, the font name and size come from captions. Int32.Parse throws if
            // the size caption is not integer text.
            if (ecCore.LangID == 1)
            {
                string fontName = CCaptions.GetCaption(3150);
                fontSize = Int32.Parse(CCaptions.GetCaption(3151));
                dgGeneral.TitleFontName = fontName;
                dgGeneral.TitleFontSize = fontSize;
                dgGeneral.FontName = fontName;
                dgGeneral.FontSize = fontSize;
            }

            dgGeneral.NameTitle = CCaptions.GetCaption(3004);
            dgGeneral.ValueTitle = CCaptions.GetCaption(3005);
            dgGeneral.ImeMode = ImeMode.Disable;
            dgGeneral.BorderStyle = 1;
            dgGeneral.AllowColumnSizing = true;
            dgGeneral.IntegralHeight = false;

            // Rounds half away from zero: 0.5 is added for a positive quotient or subtracted
            // otherwise, and the int cast then truncates. For example, a size of 12 with
            // ScaleFactorY 1.25 gives 9.6, then 10.1, then 10; a size of 11 gives 8.8, then 9.3,
            // then 9.
            if (dgRobot.TitleFontSize / beldaNor.Utils.ScaleFactorY > 0)
                value = (float)dgRobot.TitleFontSize / beldaNor.Utils.ScaleFactorY + 0.5;
            else
                value = (float)dgRobot.TitleFontSize / beldaNor.Utils.ScaleFactorY - 0.5;
            dgGeneral.TitleFontSize = (int)value;

            if (dgRobot.FontSize / beldaNor.Utils.ScaleFactorY > 0)
                value = (float)dgRobot.FontSize / beldaNor.Utils.ScaleFactorY + 0.5;
            else
                value = (float)dgRobot.FontSize / beldaNor.Utils.ScaleFactorY - 0.5;
            dgGeneral.FontSize = (int)value;

            // dgRobot's Left and Top go through ScaleX and ScaleY rather than being copied
            // unchanged.
            dgGeneral.Left = beldaNor.Utils.ScaleX(dgRobot.Left);
            dgGeneral.Top = beldaNor.Utils.ScaleY(dgRobot.Top);
        }

        /// <summary>
        /// Creates m_historyDataTable with twelve columns, binds it to dgHistory, and styles each
        /// column by position. This method adds no rows.
        /// </summary>
        private void InitHistoryGrid()
        {
            beldaNor.Utils.InitGridAppearance(dgHistory);

            m_historyDataTable = new DataTable("TableHistory");

            DataColumn column;
            column = new System.Data.DataColumn("Date", typeof(string));
            m_historyDataTable.Columns.Add(column);

            column = new System.Data.DataColumn("Time", typeof(string));
            m_historyDataTable.Columns.Add(column);

            column = new System.Data.DataColumn("Type", typeof(string));
            m_historyDataTable.Columns.Add(column);

            // Number is the only Int32 column, so it compares numerically; every other column
            // compares as text.
            column = new System.Data.DataColumn("Number", typeof(Int32));
            m_historyDataTable.Columns.Add(column);

            column = new System.Data.DataColumn("Message", typeof(string));
            m_historyDataTable.Columns.Add(column);

            column = new System.Data.DataColumn("Function", typeof(string));
            m_historyDataTable.Columns.Add(column);

            column = new System.Data.DataColumn("Line", typeof(string));
            m_historyDataTable.Columns.Add(column);

            column = new System.Data.DataColumn("Robot", typeof(string));
            m_historyDataTable.Columns.Add(column);

            column = new System.Data.DataColumn("Axis", typeof(string));
            m_historyDataTable.Columns.Add(column);

            column = new System.Data.DataColumn("Task", typeof(string));
            m_historyDataTable.Columns.Add(column);

            column = new System.Data.DataColumn("Code1", typeof(string));
            m_historyDataTable.Columns.Add(column);

            column = new System.Data.DataColumn("Code2", typeof(string));
            m_historyDataTable.Columns.Add(column);
            
            // Binding happens before the band is read, because the band's columns are generated
            // from this table's schema; Columns[0] through [11] follow the order of the Add calls
            // above.
            dgHistory.DataSource = m_historyDataTable;

            UltraGridBand band = dgHistory.DisplayLayout.Bands[0];
            UltraGridColumn col;

            col = band.Columns[0];
            col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
            col.CellAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            col.Width = beldaNor.Utils.ScaleX(70);
            col.CellActivation = Activation.NoEdit;
            col.Header.Caption = CCaptions.GetCaption(2863);
            // Date and Time both carry a descending sort indicator; the other columns have none.
            col.SortIndicator = SortIndicator.Descending;

            col = band.Columns[1];
            col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
            col.CellAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            col.Width = beldaNor.Utils.ScaleX(90);
            col.CellActivation = Activation.NoEdit;
            col.Header.Caption = CCaptions.GetCaption(2864);
            col.SortIndicator = SortIndicator.Descending;

            col = band.Columns[2];
            col.CellAppearance.TextHAlign = HAlign.Center;
            col.CellAppearance.TextVAlign = VAlign.Middle;
            // Type column width: 60 for LangID 2, 70 for LangID 3, and 50 otherwise.
            if (ecCore.LangID == 2)
                col.Width = beldaNor.Utils.ScaleX(60);
            else if (ecCore.LangID == 3)
                col.Width = beldaNor.Utils.ScaleX(70);
            else
                col.Width = beldaNor.Utils.ScaleX(50);
            col.CellActivation = Activation.NoEdit;
            col.Header.Caption = CCaptions.GetCaption(2865);

            col = band.Columns[3];
            col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
            col.CellAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            col.Width = beldaNor.Utils.ScaleX(50);
            col.CellActivation = Activation.NoEdit;
            col.Header.Caption = CCaptions.GetCaption(2866);

            col = band.Columns[4];
            col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Left;
            col.CellAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            // Message gets the widest column (400 before scaling), with left-aligned text.
            col.Width = beldaNor.Utils.ScaleX(400);
            col.CellActivation = Activation.NoEdit;
            col.Header.Caption = CCaptions.GetCaption(2867);

            col = band.Columns[5];
            col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Left;
            col.CellAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            col.Width = beldaNor.Utils.ScaleX(100);
            col.CellActivation = Activation.NoEdit;
            col.Header.Caption = CCaptions.GetCaption(2868);

            col = band.Columns[6];
            col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Left;
            col.CellAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            col.Width = beldaNor.Utils.ScaleX(50);
            col.CellActivation = Activation.NoEdit;
            col.Header.Caption = CCaptions.GetCaption(2869);

            col = band.Columns[7];
            col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Left;
            col.CellAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            col.Width = beldaNor.Utils.ScaleX(50);
            col.CellActivation = Activation.NoEdit;
            col.Header.Caption = CCaptions.GetCaption(2870);

            col = band.Columns[8];
            col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Left;
            col.CellAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            col.Width = beldaNor.Utils.ScaleX(50);
            col.CellActivation = Activation.NoEdit;
            col.Header.Caption = CCaptions.GetCaption(2871);

            col = band.Columns[9];
            col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Left;
            col.CellAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            col.Width = beldaNor.Utils.ScaleX(50);
            col.CellActivation = Activation.NoEdit;
            col.Header.Caption = CCaptions.GetCaption(2897);

            col = band.Columns[10];
            col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Left;
            col.CellAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            col.Width = beldaNor.Utils.ScaleX(50);
            col.CellActivation = Activation.NoEdit;
            col.Header.Caption = CCaptions.GetCaption(2898);

            col = band.Columns[11];
            col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Left;
            col.CellAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            col.Width = beldaNor.Utils.ScaleX(50);
            col.CellActivation = Activation.NoEdit;
            col.Header.Caption = CCaptions.GetCaption(2899);

            dgHistory.DisplayLayout.Override.HeaderAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
            dgHistory.DisplayLayout.Override.HeaderAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;
            dgHistory.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            // Rows cannot be resized, and rows cannot be deleted through the grid.
            dgHistory.DisplayLayout.Override.RowSizing = RowSizing.Fixed;
            dgHistory.DisplayLayout.MaxColScrollRegions = 1;
            // Up to two row scroll regions are allowed, unlike the single region used in the
            // analog grids. ScrollToLastItem stops vertical scrolling once the last row is
            // visible.
            dgHistory.DisplayLayout.MaxRowScrollRegions = 2;
            dgHistory.DisplayLayout.Scrollbars = Scrollbars.Both;
            dgHistory.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            dgHistory.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;
        }
    }
}

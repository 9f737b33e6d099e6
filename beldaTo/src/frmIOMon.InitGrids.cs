/*
 * Builds and fills the grids of the signal monitor form. InitPGStatus lists the pulse-generator
 * robots and hides tab 4 if there are none. Otherwise it runs InitPGStatusGrid for the input and
 * output tables, which gives each table its three columns, and only then adds the fixed signal
 * rows and matches the grid heights. InitStandardGrid sets up the two standard grids, each with
 * five columns, two of them hidden. LoadCustomGrid rebuilds one custom grid from the open
 * project's custom view.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using beldaNor;

namespace beldaTo {
	/// <summary>
	/// 信号モニタフォーム
	/// </summary>
	internal partial class frmIOMon : System.Windows.Forms.Form {

        /// <summary>
        /// パルスジェネレータ状態モニタ初期化
        /// </summary>
        private void InitPGStatus() {
            //'モータドライブ装置が接続されているロボットを検索
            cmbPGRobot.Items.Clear();

            // Robots is indexed from 1 to Count, and the combo stores robot numbers rather than
            // zero-based positions. For example, with three robots where only robot 2 uses
            // PulseGen, the combo holds the single item 2.
            for (int index = 1; index <= AppMain.Robots.Count; index++) {
                if (AppMain.Robots[index].MotionSystemType == CRobot.EMotionSystemType.PulseGen) {
                    cmbPGRobot.Items.Add(index);
                }
            }

            //'モータドライブ装置が接続されているロボットがない
            if (cmbPGRobot.Items.Count == 0) {
                // Hides the fifth tab and returns before any grid setup, so the pulse-generator
                // tables never get columns or rows.
                tabIOMon.Tabs[4].Visible = false;
                return;
            }

            //'グリッド初期化
            InitPGStatusGrid(0);
            // Both tables must get their columns here before the AddPGStatusGridRow calls below
            // fill them.
            InitPGStatusGrid(1);

            //'入力情報
            AddPGStatusGridRow(dgPGInputs, m_pgStatusTables[0], 1, "CWLM");
            AddPGStatusGridRow(dgPGInputs, m_pgStatusTables[0], 2, "CCWLM");
            AddPGStatusGridRow(dgPGInputs, m_pgStatusTables[0], 3, "NORG");
            AddPGStatusGridRow(dgPGInputs, m_pgStatusTables[0], 4, "ORG");
            AddPGStatusGridRow(dgPGInputs, m_pgStatusTables[0], 29, "ZORG");
            AddPGStatusGridRow(dgPGInputs, m_pgStatusTables[0], 23, "DEND");
            AddPGStatusGridRow(dgPGInputs, m_pgStatusTables[0], 10, "ALM");

            //'出力情報
            AddPGStatusGridRow(dgPGOutputs, m_pgStatusTables[1], 22, "DRST");
            AddPGStatusGridRow(dgPGOutputs, m_pgStatusTables[1], -1, "DRIVE");

            // The height is measured only after the seven input rows are added. The two-row output
            // grid gets the same height so the two grids line up.
            dgPGInputs.Height = Utils.CalcGridHeight(dgPGInputs, false);
            dgPGOutputs.Height = dgPGInputs.Height;

            //'ロボットコンボボックスの選択
            cmbPGRobot.SelectedIndex = 0;
        } //InitPGStatus関数の終わり

        /// <summary>
        /// パルスジェネレータ状態モニタグリッド初期化
        /// </summary>
        private void InitPGStatusGrid(int tableIndex) {
            UltraGrid grid = null;
            System.Data.DataTable dt = null;

            // tableIndex must be 0 (inputs) or 1 (outputs). Any other value leaves grid and dt
            // null.
            switch (tableIndex) {
                case 0:
                    dt = m_pgStatusTables[0];
                    grid = dgPGInputs;
                    break;
                case 1:
                    dt = m_pgStatusTables[1];
                    grid = dgPGOutputs;
                    break;
            }

            Utils.InitGridAppearance(grid);

            //'ビットマスク
            DataColumn col;
            // Columns are added in the order Pin, Status, Label, and band.Columns[0..2] below
            // depend on that order. DataTable.Columns.Add rejects a duplicate name, so each table
            // can be set up only once.
            col = new DataColumn("Pin", typeof(System.String));
            dt.Columns.Add(col);

            //'状態
            col = new DataColumn("Status", typeof(System.String));
            dt.Columns.Add(col);

            //'ラベル
            col = new DataColumn("Label", typeof(System.String));
            dt.Columns.Add(col);

            //'====== グリッド初期化 ========
            grid.DataSource = dt;
            // Band 0 holds the columns that come from binding dt on the line above.
            Infragistics.Win.UltraWinGrid.UltraGridBand band = grid.DisplayLayout.Bands[0];
            Infragistics.Win.UltraWinGrid.UltraGridColumn column;
            Infragistics.Win.Appearance app = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance app2 = new Infragistics.Win.Appearance();

            //'ヘッダ幅
            column = band.Columns[0];
            // The same app object is used for the Pin cells and, further down, for the header
            // appearance, so both are centred.
            app.TextHAlign = HAlign.Center;
            app.TextVAlign = VAlign.Middle;
            column.CellAppearance = app;
            column.Width = Utils.ScaleX(40);
            column.CellActivation = Activation.NoEdit;//'編集不可
            column.Header.Caption = CCaptions.GetCaption(619);

            //'値エリアの幅
            column = band.Columns[1];
            column.Width = Utils.ScaleX(40);
            Infragistics.Win.Appearance app3;
            app3 = new Infragistics.Win.Appearance();
            app3.TextHAlign = HAlign.Right;
            app3.TextVAlign = VAlign.Middle;
            app3.ImageHAlign = HAlign.Center;
            app3.ImageVAlign = VAlign.Middle;
            column.CellAppearance = app3;
            column.CellActivation = Activation.NoEdit;//'編集不可
            // Cell text in the Status column is limited to 5 characters.
            column.MaxLength = 5;
            column.Header.Caption = CCaptions.GetCaption(609);

            //'信号名
            column = band.Columns[2];
            column.Width = Utils.ScaleX(100);
            app2.TextHAlign = HAlign.Left;
            app2.TextVAlign = VAlign.Middle;
            column.CellAppearance = app2;
            column.CellActivation = Activation.NoEdit;//'編集不可
            column.Header.Caption = CCaptions.GetCaption(618);

            //'ヘッダ設定
            grid.DisplayLayout.Override.HeaderAppearance = app;
            // With no row selectors, one scroll region and no scrollbars, every row must fit in
            // the grid. InitPGStatus makes sure of this by setting the height from CalcGridHeight.
            grid.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            grid.DisplayLayout.MaxColScrollRegions = 1;
            grid.DisplayLayout.MaxRowScrollRegions = 1;
            grid.DisplayLayout.Scrollbars = Scrollbars.None;

            //'セル選択モード
            grid.DisplayLayout.Override.SelectTypeCol = SelectType.None;
            // Selection of columns, rows and cells is turned off, so the grid is display-only.
            grid.DisplayLayout.Override.SelectTypeRow = SelectType.None;
            grid.DisplayLayout.Override.SelectTypeCell = SelectType.None;
            // アクティブセルが選択状態にならないように色を合わせる
            Color ccc;
            ccc = grid.DisplayLayout.Override.RowAppearance.BackColor;
            // Copying the normal row colours onto the active row keeps a focused row from looking
            // selected.
            grid.DisplayLayout.Override.ActiveRowAppearance.BackColor = ccc;
            ccc = grid.DisplayLayout.Override.RowAppearance.ForeColor;
            grid.DisplayLayout.Override.ActiveRowAppearance.ForeColor = ccc;

            //'その他
            grid.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
            // The Label column grows to fill any width left over after the fixed columns.
            grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
        } //InitPGStatusGrid関数の終わり


        /// <summary>
        /// 標準1，標準２ グリッドの初期化
        /// </summary>
        private void InitStandardGrid(int tableIndex) {
            UltraGrid grid = null;
            System.Data.DataTable dt = null;

            // As in InitPGStatusGrid, only 0 (dgStandard1) and 1 (dgStandard2) are handled. Any
            // other index leaves grid and dt null.
            switch (tableIndex) {
                case 0:
                    dt = m_standardTables[0];
                    grid = dgStandard1;
                    break;
                case 1:
                    dt = m_standardTables[1];
                    grid = dgStandard2;
                    break;
            }

            Utils.InitGridAppearance(grid);
            grid.CreationFilter = new HidePartialRowsCreationFilter();

            //'ビットマスク
            DataColumn col;
            // The table gets five columns, Index, Status, Label, Value and Changed. The band code
            // below reaches them by position 0 to 4, and Value and Changed are hidden later on.
            col = new DataColumn("Index", typeof(System.Int32));
            dt.Columns.Add(col);

            //'状態
            col = new DataColumn("Status", typeof(System.String));
            dt.Columns.Add(col);

            col = new DataColumn("Label", typeof(System.String));
            dt.Columns.Add(col);
            col = new DataColumn("Value", typeof(System.Int32));
            dt.Columns.Add(col);
            col = new DataColumn("Changed", typeof(System.Boolean));
            dt.Columns.Add(col);


            //'====== グリッド初期化 ========
            grid.DataSource = dt;
            grid.DisplayLayout.AutoFitColumns = true;
            Infragistics.Win.UltraWinGrid.UltraGridBand band = grid.DisplayLayout.Bands[0];
            Infragistics.Win.UltraWinGrid.UltraGridColumn column;
            Infragistics.Win.Appearance app = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance app3;
            // Users can't resize the columns, so the widths set below stay fixed.
            band.Override.AllowColSizing = AllowColSizing.None;

            //'ヘッダ幅
            column = band.Columns[0];
            app.TextHAlign = HAlign.Center;
            app.TextVAlign = VAlign.Middle;
            column.CellAppearance = app;
            column.Width = Utils.ScaleX(40);
            column.CellActivation = Activation.NoEdit;//'編集不可

            //'ヘッダ設定
            grid.DisplayLayout.Override.HeaderAppearance = app;
            grid.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            grid.DisplayLayout.MaxColScrollRegions = 1;
            // Unlike the pulse-generator grids, these grids allow two row scroll regions and show
            // a vertical scrollbar.
            grid.DisplayLayout.MaxRowScrollRegions = 2;
            grid.DisplayLayout.Scrollbars = Scrollbars.Vertical;

            //'信号名
            Infragistics.Win.Appearance app2;
            app2 = new Infragistics.Win.Appearance();
            app2.TextHAlign = HAlign.Left;
            app2.TextVAlign = VAlign.Middle;

            //'値エリアの幅
            column = band.Columns[1];
            app3 = new Infragistics.Win.Appearance();
            app3.TextHAlign = HAlign.Right;
            app3.TextVAlign = VAlign.Middle;
            app3.ImageHAlign = HAlign.Center;
            app3.ImageVAlign = VAlign.Middle;
            column.CellAppearance = app3;
            // When ecCore.LangID is 0 and Utils.DefaultLangID is 1, the value column is widened to
            // 44 and the label column narrowed to 96. The total stays 140 before scaling, the same
            // as 40 plus 100 in the other case.
            if ((ecCore.LangID == 0) && (Utils.DefaultLangID == 1))
            {
                column.Width = Utils.ScaleX(44);
            }
            else
            {
                column.Width = Utils.ScaleX(40);
            }
            column.CellActivation = Activation.NoEdit;//'編集不可
            column.MaxLength = 5;

            //'信号名
            column = band.Columns[2];
            column.CellAppearance = app2;
            if ((ecCore.LangID == 0) && (Utils.DefaultLangID == 1))
            {
                column.Width = Utils.ScaleX(96);
            } else {
                column.Width = Utils.ScaleX(100);
            }
            column.CellActivation = Activation.NoEdit;//'編集不可
            column.Header.Caption = CCaptions.GetCaption(610);

            //'値連動列非表示
            band.Columns[3].Hidden = true;
            band.Columns[4].Hidden = true;

            //'セル選択モード
            grid.DisplayLayout.Override.SelectTypeCol = SelectType.None;
            grid.DisplayLayout.Override.SelectTypeRow = SelectType.None;
            grid.DisplayLayout.Override.SelectTypeCell = SelectType.None;
            // アクティブセルが選択状態にならないように色を合わせる
            Color ccc;
            ccc = grid.DisplayLayout.Override.RowAppearance.BackColor;
            grid.DisplayLayout.Override.ActiveRowAppearance.BackColor = ccc;
            ccc = grid.DisplayLayout.Override.RowAppearance.ForeColor;
            grid.DisplayLayout.Override.ActiveRowAppearance.ForeColor = ccc;

            //'その他
            grid.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
            grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
        } //InitStandardGrid関数の終わり


        /// <summary>
        /// 汎用グリッドのロード
        /// </summary>
        /// <param name="tableIndex">汎用グリッドのインデックス</param>
        private void LoadCustomGrid(int tableIndex) {
            System.Data.DataRow row;

            // When no project is open, nothing changes, including the table, the grid and the
            // delete button.
            if (AppMain.Project.IsOpen) {
                System.Data.DataTable dt = m_customTables[tableIndex];
                UltraGrid grid = m_customGrids[tableIndex];
                // BeginUpdate holds off repainting while dt is cleared and rebuilt. EndUpdate
                // below shows the result once.
                grid.BeginUpdate();
                dt.Clear();

                CProject.SIOCustomView customView; 
                int i;
                int gpIndex;
                int pinIndex; 
                bool isShown = false;
                string Lbl;
                string tool;
                Lbl = null;
                tool = null;

                // Walks every row of the project's custom view for this index.
                for (i = 0; i < AppMain.Project.IOCustomViews[tableIndex].Rows.Length; i++) {
                    customView = AppMain.Project.IOCustomViews[tableIndex];
                    gpIndex = customView.Rows[i].ioGroup;
                    pinIndex = customView.Rows[i].port;

                    // Rows that CheckCustomItemValid rejects are skipped, so dt can end up with
                    // fewer rows than the view.
                    if (CheckCustomItemValid(gpIndex, pinIndex)==true){
                        row = dt.NewRow();
                        // Cells are set by position: 0 is the group, 1 is the pin, 3 is the label
                        // and 4 is -1. Position 2 is left unset.
                        row[1] = pinIndex;

                        ecCore labelMain = AppMain.IOLabelEditor.AppMain;
                        // Lbl, tool and isShown are passed by ref and then used for the label
                        // text, the tooltip and the colour of this row.
                        CIOLabelEditor.GetIOLabel(labelMain.Controller, labelMain.Project, gpIndex, pinIndex, ref Lbl, ref tool, ref isShown, true);
                        row[3] = Lbl;
                        row[4] = -1;
                        row[0] = gpIndex;

                        dt.Rows.Add(row);

                        //'非表示なら
                        UltraGridRow urow = grid.Rows[grid.Rows.Count - 1];
                        Color tempColor;
                        // Cell 3, the label, is shown in blue when isShown is true and in black
                        // otherwise.
                        if (isShown == true) {
                            tempColor = Color.Blue; //'表示する
                            urow.Cells[3].Appearance.ForeColor = tempColor;
                        } else {
                            tempColor = Color.Black;
                            urow.Cells[3].Appearance.ForeColor = tempColor;
                        }
                        urow.ToolTipText = tool;
                    }
                }

                // Commits pending grid changes to the data source before repainting resumes.
                grid.UpdateData();
                grid.EndUpdate();

                // The delete button is enabled only when at least one valid row was loaded.
                if (dt.Rows.Count > 0) {
                    btnDeleteCustom.Enabled = true;
                } else {
                    btnDeleteCustom.Enabled = false;
                }
            }
        }
    }
}

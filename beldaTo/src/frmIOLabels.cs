/*
 * Edits the names and descriptions attached to I/O and memory addresses, with a tree that picks an
 * address range and a grid that shows one row per address. Selecting a tree node runs LoadGrid.
 * LoadGrid first writes the grid back into the previous view's label list through SaveCurrLabels,
 * then points m_ioLabelList at the project list for the new view and rebuilds m_dataTable from it.
 * Edits are checked by ValidateActiveCell and flagged through SetChanged. Save copies the grid
 * back and asks the project to persist. Copy, Cut and Paste move whole rows through a custom
 * clipboard format, and ShowLabel jumps to a named label.
 */
namespace beldaTo
{
    using beldaNor;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Shows one view at a time. After each LoadGrid, m_ioLabelList and m_dataTable both describe
    /// the node that was loaded. Every path that switches views or saves calls SaveCurrLabels
    /// first, so grid edits reach the project lists before the view changes. The main application
    /// drives the clipboard, save and restore commands through the overridden Copy, Cut, Paste,
    /// Save, Restore and SelectAll.
    /// </summary>
    internal class frmIOLabels : CMyMdiChild
    {
        private System.Windows.Forms.TreeView treeIO;
        private Infragistics.Win.UltraWinGrid.UltraGrid dgLabels;
        private IContainer components;
        /// <summary>
        /// Owner object. Its m_init is cleared when the form closes, and its CanCloseWithoutSave
        /// decides whether FormClosing prompts about unsaved labels.
        /// </summary>
        public CIOLabelEditor Editor;
        /// <summary>
        /// Set when the user declines to save on close. While it is true, ValidateActiveCell skips
        /// the 32-character length check, so the final commit during closing cannot stop on that
        /// message.
        /// </summary>
        private bool m_closeWithoutSave;
        /// <summary>
        /// Draw filter handed to the grid only for bit views. LoadGrid clears the grid's DrawFilter
        /// first and assigns this instance again in each bit branch. It is created in the Load
        /// handler.
        /// </summary>
        private MyGridDrawFilter m_dgDrawFilter;
        private int m_ioType;
        /// <summary>
        /// Table bound to dgLabels with the columns Index, Label and Description. A row's position
        /// equals its address minus the first address of the current view.
        /// </summary>
        private System.Data.DataTable m_dataTable;
        /// <summary>
        /// Project list that the current view edits (input, output or memory; bit, byte or word).
        /// It is null before the first load and again after ReloadLabels. A null list makes
        /// SaveCurrLabels write nothing back.
        /// </summary>
        private List<SIOLabel> m_ioLabelList;
        /// <summary>
        /// True from construction until the end of the Load handler. While it is set, Move and
        /// Resize do not store window geometry, so the layout done during setup is not recorded as
        /// the user's placement.
        /// </summary>
        private bool m_loading;
        /// <summary>
        /// Set by FormClosing when the user discards changes. FormClosed then reloads the labels
        /// into the project, which drops the edits that were already copied into its lists.
        /// </summary>
        private bool m_loadProjectLabels;
        /// <summary>
        /// Set when a label longer than 32 characters fails validation. While it is set,
        /// SaveCurrLabels copies nothing and Save returns false. SetChanged and the Load handler
        /// clear it.
        /// </summary>
        private bool m_longLabelDetected;

        /// <summary>
        /// Sets m_loading before InitializeComponent, so the Move and Resize handlers wired there
        /// return early during setup. flag becomes true only after every step succeeds. If any step
        /// throws, the finally block disposes the partly built form before the exception
        /// propagates.
        /// </summary>
        public frmIOLabels(CIOLabelEditor editor, ecCore appMain)
        {
            bool flag = false;
            try
            {
                this.m_loading = true;
                this.Editor = editor;
                this.AppMain = appMain;
                this.InitializeComponent();
                this.m_ioLabelList = null;
                this.CanFindReplace = false;
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Checks for null because nothing in this form assigns the designer container.
        /// </summary>
        private void DisposeComponents()
        {
            IContainer components = this.components;
            if (components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// An explicit disposal disposes the form's components first, and the finally block still
        /// disposes the base form if that throws. A call from the finalizer passes only to the
        /// base, following the usual pattern that leaves managed members alone on that path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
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

        /// <summary>
        /// Builds the grid and the tree, sets their starting pixel layout and appearance, and wires
        /// every grid, tree and form event handled below. The tree starts at x 4 and the grid at x
        /// 164 (0xa4). The Load handler and frmIOLabels_Resize recompute these positions, so the
        /// values here only hold until the form is first laid out.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(beldaTo.frmIOLabels));
            this.dgLabels = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.treeIO = new System.Windows.Forms.TreeView();
            this.dgLabels.BeginInit();
            base.SuspendLayout();
            appearance.BackColor = SystemColors.Window;
            appearance.BorderColor = SystemColors.InactiveCaption;
            this.dgLabels.DisplayLayout.Appearance = appearance;
            this.dgLabels.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgLabels.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = SystemColors.ActiveBorder;
            appearance2.BackColor2 = SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = SystemColors.Window;
            this.dgLabels.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = SystemColors.GrayText;
            this.dgLabels.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.dgLabels.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgLabels.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance4.BackColor = SystemColors.ControlLightLight;
            appearance4.BackColor2 = SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = SystemColors.GrayText;
            this.dgLabels.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            appearance5.BackColor = SystemColors.Window;
            appearance5.ForeColor = SystemColors.ControlText;
            this.dgLabels.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = SystemColors.Highlight;
            appearance6.ForeColor = SystemColors.HighlightText;
            this.dgLabels.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.dgLabels.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgLabels.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = SystemColors.Window;
            this.dgLabels.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgLabels.DisplayLayout.Override.CellAppearance = appearance8;
            this.dgLabels.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = SystemColors.Control;
            appearance9.BackColor2 = SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = SystemColors.Window;
            this.dgLabels.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance16.TextHAlignAsString = "Left";
            this.dgLabels.DisplayLayout.Override.HeaderAppearance = appearance16;
            this.dgLabels.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance10.BackColor = SystemColors.Window;
            appearance10.BorderColor = Color.Silver;
            this.dgLabels.DisplayLayout.Override.RowAppearance = appearance10;
            appearance11.BackColor = SystemColors.ControlLight;
            this.dgLabels.DisplayLayout.Override.TemplateAddRowAppearance = appearance11;
            this.dgLabels.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.dgLabels.Location = new Point(0xa4, 4);
            this.dgLabels.Name = "dgLabels";
            this.dgLabels.Size = new Size(0x194, 0x158);
            this.dgLabels.TabIndex = 1;
            this.dgLabels.Text = "ultraGrid2";
            this.dgLabels.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.dgLabels_ControlAdded);
            this.dgLabels.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.dgLabels_ControlRemoved);
            this.dgLabels.CellChange += new CellEventHandler(this.dgLabels_CellChange);
            this.dgLabels.AfterSelectChange += new AfterSelectChangeEventHandler(this.dgLabels_AfterSelectChange);
            this.dgLabels.BeforeCellActivate += new CancelableCellEventHandler(this.dgLabels_BeforeCellActivate);
            this.dgLabels.BeforeEnterEditMode += new CancelEventHandler(this.dgLabels_BeforeEnterEditMode);
            this.dgLabels.BeforeExitEditMode += new BeforeExitEditModeEventHandler(this.dgLabels_BeforeExitEditMode);
            this.dgLabels.BeforeCellUpdate += new BeforeCellUpdateEventHandler(this.dgLabels_BeforeCellUpdate);
            this.dgLabels.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgLabels_KeyDown);
            this.dgLabels.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgLabels_KeyPress);
            this.dgLabels.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgLabels_MouseDown);
            this.treeIO.Location = new Point(4, 4);
            this.treeIO.Name = "treeIO";
            this.treeIO.Size = new Size(0x9c, 0x158);
            this.treeIO.TabIndex = 2;
            this.treeIO.AfterSelect += new TreeViewEventHandler(this.treeIO_AfterSelect);
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(0x23e, 0x163);
            base.Controls.Add(this.treeIO);
            base.Controls.Add(this.dgLabels);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.Name = "frmIOLabels";
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "I/O Label Editor";
            base.Activated += new EventHandler(this.frmIOLabels_Activated);
            base.Deactivate += new EventHandler(this.frmIOLabels_Deactivate);
            base.FormClosing += new FormClosingEventHandler(this.frmIOLabels_FormClosing);
            base.FormClosed += new FormClosedEventHandler(this.frmIOLabels_FormClosed);
            base.Load += new EventHandler(this.frmIOLabels_Load);
            base.Move += new EventHandler(this.frmIOLabels_Move);
            base.Resize += new EventHandler(this.frmIOLabels_Resize);
            this.dgLabels.EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The selection mode picks the format. With no rows selected, only the selected text of
        /// the active cell is copied as plain text. With rows selected, the SPELIOLABELS format is
        /// built: a first line holding the smallest Index among the selected rows, then one
        /// "index,label,description" line per row, in selection order. Example: selecting rows 7
        /// then 5 produces "5", then "7,…", then "5,…".
        /// </summary>
        public override void Copy()
        {
            if (this.dgLabels.Selected.Rows.Count == 0)
            {
                Clipboard.SetData(DataFormats.Text, this.dgLabels.ActiveCell.SelText);
            }
            else
            {
                string text = "";
                // A large starting value, so the first row's Index replaces it. After the loop it
                // holds the minimum address, which Paste uses to shift the rows.
                int minIndex = 0x0f423f;
                int i = 0;
                if (0 < this.dgLabels.Selected.Rows.Count)
                {
                    do
                    {
                        string label;
                        string description;
                        UltraGridRow row = this.dgLabels.Selected.Rows[i];
                        // Index is parsed from the cell's displayed text, so it is the address
                        // value, not the row's position in the grid.
                        int index = int.Parse(row.Cells["Index"].Text);
                        if (Convert.IsDBNull(row.Cells["Label"].Text))
                        {
                            label = "";
                        }
                        else
                        {
                            label = row.Cells["Label"].Text;
                        }
                        if (Convert.IsDBNull(row.Cells["Description"].Text))
                        {
                            description = "";
                        }
                        else
                        {
                            description = row.Cells["Description"].Text;
                        }
                        // Adds the separator only between lines, so the text has no trailing
                        // newline.
                        if (text != "")
                        {
                            text = text + "\n";
                        }
                        text = text + string.Format("{0},{1},{2}", index, label, description);
                        if (index < minIndex)
                        {
                            minIndex = index;
                        }
                        i++;
                    }
                    while (i < this.dgLabels.Selected.Rows.Count);
                }
                text = minIndex.ToString() + "\n" + text;
                Clipboard.SetData("SPELIOLABELS", text);
            }
        }

        /// <summary>
        /// Copies first, so the clipboard holds the old values. Then it clears either the selected
        /// text of the active cell or the Label and Description of every selected row. Clearing
        /// both fields makes SaveCurrLabels remove that address's entry from the label list at the
        /// next save or view switch.
        /// </summary>
        public override void Cut()
        {
            this.Copy();
            if (this.dgLabels.Selected.Rows.Count == 0)
            {
                this.dgLabels.ActiveCell.SelText = "";
            }
            else
            {
                int i = 0;
                if (0 < this.dgLabels.Selected.Rows.Count)
                {
                    do
                    {
                        UltraGridRow row = this.dgLabels.Selected.Rows[i];
                        row.Cells["Label"].Value = "";
                        row.Cells["Description"].Value = "";
                        i++;
                    }
                    while (i < this.dgLabels.Selected.Rows.Count);
                }
                // Commits the cleared cell values to m_dataTable so that SaveCurrLabels sees them.
                this.dgLabels.UpdateData();
            }
            // Marks the project changed in both branches, including when only a text selection
            // inside one cell was cleared.
            this.SetChanged();
        }

        /// <summary>
        /// In single-cell mode, text is pasted only while a cell is being edited. In row mode, the
        /// SPELIOLABELS data is written starting at the first selected row. Each copied line lands
        /// at its address plus an offset, where the offset is that row's grid position minus the
        /// copied minimum address. The address spacing between the copied lines is kept.
        /// </summary>
        public override void Paste()
        {
            char[] separator = new char[] { '\n' };
            if (this.dgLabels.Selected.Rows.Count == 0)
            {
                if ((this.dgLabels.CurrentState & Infragistics.Win.UltraWinGrid.UltraGridState.InEdit) == Infragistics.Win.UltraWinGrid.UltraGridState.InEdit)
                {
                    this.dgLabels.ActiveCell.SelText = (string) Clipboard.GetData(DataFormats.Text);
                }
            }
            else if (Clipboard.ContainsData("SPELIOLABELS"))
            {
                string text = (string) Clipboard.GetData("SPELIOLABELS");
                // Grid position of the first row in the selection. It becomes the target row for
                // the smallest copied address.
                int index = this.dgLabels.Selected.Rows[0].Index;
                string[] lines = text.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                int firstIndex = int.Parse(lines[0]);
                int lineIndex = 1;
                if (1 < lines.Length)
                {
                    // Example: lines for addresses 5, 6 and 8 are copied, so the minimum is 5.
                    // Pasting with the row at position 10 selected gives an offset of 5, so the
                    // lines land at rows 10, 11 and 13 and the gap is kept.
                    int offset = index - firstIndex;
                    do
                    {
                        char[] commaSeparator = new char[] { ',' };
                        // Splits into at most three parts, so any commas inside the description
                        // stay in the third field.
                        string[] fields = lines[lineIndex].Split(commaSeparator, 3);
                        int rowPosition = int.Parse(fields[0]) + offset;
                        // Stops at the first line that would fall past the last row. The lines
                        // after it are dropped, and the rows already written stay written.
                        if (rowPosition >= this.dgLabels.Rows.Count)
                        {
                            break;
                        }
                        UltraGridRow row = this.dgLabels.Rows[rowPosition];
                        row.Cells["Label"].Value = fields[1];
                        row.Cells["Description"].Value = fields[2];
                        lineIndex++;
                    }
                    while (lineIndex < lines.Length);
                }
                // Pushes the pasted values into m_dataTable before the project is marked changed.
                this.dgLabels.UpdateData();
                this.SetChanged();
            }
        }

        /// <summary>
        /// Discards the grid edits and reloads from the project. It leaves edit mode so no cell
        /// holds a pending value, reloads the project's lists, and rebuilds the grid for the node
        /// still selected. It then switches Save and Restore off and clears the changed flag.
        /// errorCode is passed in but not inspected here.
        /// </summary>
        public void ReloadLabels()
        {
            this.dgLabels.PerformAction(UltraGridAction.ExitEditMode, false, false);
            int errorCode = -1;
            this.AppMain.Project.LoadIOLabels(ref errorCode);
            // Cleared before LoadGrid, so the SaveCurrLabels step inside it does not write the
            // stale grid rows over the labels just loaded.
            this.m_ioLabelList = null;
            this.LoadGrid();
            this.AppMain.EnableGUICommand("FileSave", false);
            this.AppMain.EnableGUICommand("FileRestore", false);
            this.AppMain.Project.IOLabelsChanged = false;
            this.AppMain.UpdateSaveAllButtons();
            this.SetCaption();
        }

        /// <summary>
        /// Reloads unless the answer to the confirmation is No.
        /// </summary>
        public override void Restore()
        {
            if (Utils.AskYesNo(CCaptions.GetCaption(649)) != DialogResult.No)
            {
                this.ReloadLabels();
                this.SetCaption();
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Save()
        {
            bool flag;
            this.SaveCurrLabels();
            if (this.m_longLabelDetected)
            {
                return false;
            }
            flag = this.AppMain.Project.SaveIOLabels();
            this.SetCaption();
            return flag;
        }

        /// <summary>
        /// Adds every grid row to the selection. This switches Copy, Cut and Paste to their row
        /// mode and enables the SPELIOLABELS format in UpdateEditMenu.
        /// </summary>
        public override void SelectAll()
        {
            this.dgLabels.Selected.Rows.AddRange((UltraGridRow[]) this.dgLabels.Rows.All, false, true);
        }

        /// <summary>
        /// Searches by name, ignoring case. ioType 0 searches the input lists, 1 the output lists
        /// and 2 the memory lists. Each group is searched bit list, then byte list, then word list,
        /// and the first match wins. For inputs and outputs, the match's address is turned into a
        /// bit address and classified to pick the tree node. Setting SelectedNode reloads the grid
        /// through treeIO_AfterSelect. Finally, the grid row with the same label becomes active.
        /// </summary>
        public void ShowLabel(int ioType, string label)
        {
            int subIOType = 0;
            int board = 0;
            int i;
            SIOLabel ioLabel = default(SIOLabel);
            bool found = false;
            bool selectRow = false;
            switch (ioType)
            {
                case 0:
                    for (i = 0; i < this.AppMain.Project.InputBitLabels.Count; i++)
                    {
                        ioLabel = this.AppMain.Project.InputBitLabels[i];
                        if (string.Compare(ioLabel.Label, label, true) == 0)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        this.GetInputSubIOType(ioLabel.Index, ref subIOType, ref board);
                        // Subtracting 3 maps the codes from GetInputSubIOType to these cases: 3 is
                        // standard, 19 the 0x200 range, 21 the 0x1800 range, 23 an extended board,
                        // 33 hand and 35 an e67 board. Any other code, including -1, leaves the
                        // tree selection as it was.
                        switch (subIOType - 3)
                        {
                            case 0:
                                this.treeIO.SelectedNode = this.treeIO.Nodes["Standard"].Nodes["stdInputs"].Nodes["stdInputBit"];
                                break;

                            case 16:
                                this.treeIO.SelectedNode = this.treeIO.Nodes["FieldbusSlaveIO"].Nodes["fbsInputs"].Nodes["fbsInputBit"];
                                break;

                            case 18:
                                this.treeIO.SelectedNode = this.treeIO.Nodes["FieldbusMasterIO"].Nodes["fbmInputs"].Nodes["fbmInputBit"];
                                break;

                            case 20:
                            {
                                // board is the 1-based board number, matching the node keys built
                                // in InitTree, for example "ext2", "ext2Inputs" and
                                // "ext2InputBit".
                                string boardNode = string.Format("ext{0}", board);
                                string groupNode = string.Format("ext{0}Inputs", board);
                                string typeNode = string.Format("ext{0}InputBit", board);
                                this.treeIO.SelectedNode = this.treeIO.Nodes["Extended"].Nodes[boardNode].Nodes[groupNode].Nodes[typeNode];
                                break;
                            }
                            case 30:
                                this.treeIO.SelectedNode = this.treeIO.Nodes["Standard"].Nodes["handInputs"].Nodes["handInputBit"];
                                break;

                            case 32:
                            {
                                string boardNode = string.Format("e67{0}", board);
                                string groupNode = string.Format("e67{0}Inputs", board);
                                string typeNode = string.Format("e67{0}InputBit", board);
                                this.treeIO.SelectedNode = this.treeIO.Nodes["Euromap67"].Nodes[boardNode].Nodes[groupNode].Nodes[typeNode];
                                break;
                            }
                        }
                        // selectRow is set even when no case matched, so the row search then runs
                        // in whichever view is showing. The break leaves the switch so the byte
                        // and word lists are not searched.
                        selectRow = true;
                        break;
                    }
                    for (i = 0; i < this.AppMain.Project.InputByteLabels.Count; i++)
                    {
                        ioLabel = this.AppMain.Project.InputByteLabels[i];
                        if (string.Compare(ioLabel.Label, label, true) == 0)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        // Multiplying the byte address by 8 gives its first bit, which is what the
                        // classifier expects. Example: byte 12 is bit 96. That bit falls in the
                        // range from 0x40 and gives board (96 - 64) / 32 + 1 = 2, so the node is
                        // ext2InputByte.
                        this.GetInputSubIOType(ioLabel.Index * 8, ref subIOType, ref board);
                        switch (subIOType - 3)
                        {
                            case 0:
                                this.treeIO.SelectedNode = this.treeIO.Nodes["Standard"].Nodes["stdInputs"].Nodes["stdInputByte"];
                                break;

                            case 16:
                                this.treeIO.SelectedNode = this.treeIO.Nodes["FieldbusSlaveIO"].Nodes["fbsInputs"].Nodes["fbsInputByte"];
                                break;

                            case 18:
                                this.treeIO.SelectedNode = this.treeIO.Nodes["FieldbusMasterIO"].Nodes["fbmInputs"].Nodes["fbmInputByte"];
                                break;

                            case 20:
                            {
                                string boardNode = string.Format("ext{0}", board);
                                string groupNode = string.Format("ext{0}Inputs", board);
                                string typeNode = string.Format("ext{0}InputByte", board);
                                this.treeIO.SelectedNode = this.treeIO.Nodes["Extended"].Nodes[boardNode].Nodes[groupNode].Nodes[typeNode];
                                break;
                            }
                            case 32:
                            {
                                string boardNode = string.Format("e67{0}", board);
                                string groupNode = string.Format("e67{0}Inputs", board);
                                string typeNode = string.Format("e67{0}InputByte", board);
                                this.treeIO.SelectedNode = this.treeIO.Nodes["Euromap67"].Nodes[boardNode].Nodes[groupNode].Nodes[typeNode];
                                break;
                            }
                        }
                        selectRow = true;
                        break;
                    }
                    for (i = 0; i < this.AppMain.Project.InputWordLabels.Count; i++)
                    {
                        ioLabel = this.AppMain.Project.InputWordLabels[i];
                        if (string.Compare(ioLabel.Label, label, true) == 0)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        // Multiplying the word address by 16 gives its first bit. Example: word 6
                        // is bit 96, which, like byte 12, maps to extended board 2.
                        this.GetInputSubIOType(ioLabel.Index * 0x10, ref subIOType, ref board);
                        switch (subIOType - 3)
                        {
                            case 0:
                                this.treeIO.SelectedNode = this.treeIO.Nodes["Standard"].Nodes["stdInputs"].Nodes["stdInputWord"];
                                break;

                            case 16:
                                this.treeIO.SelectedNode = this.treeIO.Nodes["FieldbusSlaveIO"].Nodes["fbsInputs"].Nodes["fbsInputWord"];
                                break;

                            case 18:
                                this.treeIO.SelectedNode = this.treeIO.Nodes["FieldbusMasterIO"].Nodes["fbmInputs"].Nodes["fbmInputWord"];
                                break;

                            case 20:
                            {
                                string boardNode = string.Format("ext{0}", board);
                                string groupNode = string.Format("ext{0}Inputs", board);
                                string typeNode = string.Format("ext{0}InputWord", board);
                                this.treeIO.SelectedNode = this.treeIO.Nodes["Extended"].Nodes[boardNode].Nodes[groupNode].Nodes[typeNode];
                                break;
                            }
                            case 32:
                            {
                                string boardNode = string.Format("e67{0}", board);
                                string groupNode = string.Format("e67{0}Inputs", board);
                                string typeNode = string.Format("e67{0}InputWord", board);
                                this.treeIO.SelectedNode = this.treeIO.Nodes["Euromap67"].Nodes[boardNode].Nodes[groupNode].Nodes[typeNode];
                                break;
                            }
                        }
                        selectRow = true;
                    }
                    break;

                case 1:
                    for (i = 0; i < this.AppMain.Project.OutputBitLabels.Count; i++)
                    {
                        ioLabel = this.AppMain.Project.OutputBitLabels[i];
                        if (string.Compare(ioLabel.Label, label, true) == 0)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        this.GetOutputSubIOType(ioLabel.Index, ref subIOType, ref board);
                        // Subtracting 11 maps the codes from GetOutputSubIOType to these cases: 11
                        // is standard, 20 the 0x200 range, 22 the 0x1800 range, 28 an extended
                        // board, 34 hand and 38 an e67 board.
                        switch (subIOType - 11)
                        {
                            case 0:
                                this.treeIO.SelectedNode = this.treeIO.Nodes["Standard"].Nodes["stdOutputs"].Nodes["stdOutputBit"];
                                break;

                            case 9:
                                this.treeIO.SelectedNode = this.treeIO.Nodes["FieldbusSlaveIO"].Nodes["fbsOutputs"].Nodes["fbsOutputBit"];
                                break;

                            case 11:
                                this.treeIO.SelectedNode = this.treeIO.Nodes["FieldbusMasterIO"].Nodes["fbmOutputs"].Nodes["fbmOutputBit"];
                                break;

                            case 17:
                            {
                                string boardNode = string.Format("ext{0}", board);
                                string groupNode = string.Format("ext{0}Outputs", board);
                                string typeNode = string.Format("ext{0}OutputBit", board);
                                this.treeIO.SelectedNode = this.treeIO.Nodes["Extended"].Nodes[boardNode].Nodes[groupNode].Nodes[typeNode];
                                break;
                            }
                            case 23:
                                this.treeIO.SelectedNode = this.treeIO.Nodes["Standard"].Nodes["handOutputs"].Nodes["handOutputBit"];
                                break;

                            case 27:
                            {
                                string boardNode = string.Format("e67{0}", board);
                                string groupNode = string.Format("e67{0}Outputs", board);
                                string typeNode = string.Format("e67{0}OutputBit", board);
                                this.treeIO.SelectedNode = this.treeIO.Nodes["Euromap67"].Nodes[boardNode].Nodes[groupNode].Nodes[typeNode];
                                break;
                            }
                        }
                        selectRow = true;
                        break;
                    }
                    for (i = 0; i < this.AppMain.Project.OutputByteLabels.Count; i++)
                    {
                        ioLabel = this.AppMain.Project.OutputByteLabels[i];
                        if (string.Compare(ioLabel.Label, label, true) == 0)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        // Uses the same byte-to-bit conversion as for inputs. Example: output byte
                        // 8 is bit 64, which is extended board 1, so the node is ext1OutputByte.
                        this.GetOutputSubIOType(ioLabel.Index * 8, ref subIOType, ref board);
                        switch (subIOType - 11)
                        {
                            case 0:
                                this.treeIO.SelectedNode = this.treeIO.Nodes["Standard"].Nodes["stdOutputs"].Nodes["stdOutputByte"];
                                break;

                            case 9:
                                this.treeIO.SelectedNode = this.treeIO.Nodes["FieldbusSlaveIO"].Nodes["fbsOutputs"].Nodes["fbsOutputByte"];
                                break;

                            case 11:
                                this.treeIO.SelectedNode = this.treeIO.Nodes["FieldbusMasterIO"].Nodes["fbmOutputs"].Nodes["fbmOutputByte"];
                                break;

                            case 17:
                            {
                                string boardNode = string.Format("ext{0}", board);
                                string groupNode = string.Format("ext{0}Outputs", board);
                                string typeNode = string.Format("ext{0}OutputByte", board);
                                this.treeIO.SelectedNode = this.treeIO.Nodes["Extended"].Nodes[boardNode].Nodes[groupNode].Nodes[typeNode];
                                break;
                            }
                            case 27:
                            {
                                string boardNode = string.Format("e67{0}", board);
                                string groupNode = string.Format("e67{0}Outputs", board);
                                string typeNode = string.Format("e67{0}OutputByte", board);
                                this.treeIO.SelectedNode = this.treeIO.Nodes["Euromap67"].Nodes[boardNode].Nodes[groupNode].Nodes[typeNode];
                                break;
                            }
                        }
                        selectRow = true;
                        break;
                    }
                    for (i = 0; i < this.AppMain.Project.OutputWordLabels.Count; i++)
                    {
                        ioLabel = this.AppMain.Project.OutputWordLabels[i];
                        if (string.Compare(ioLabel.Label, label, true) == 0)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        this.GetOutputSubIOType(ioLabel.Index * 0x10, ref subIOType, ref board);
                        switch (subIOType - 11)
                        {
                            case 0:
                                this.treeIO.SelectedNode = this.treeIO.Nodes["Standard"].Nodes["stdOutputs"].Nodes["stdOutputWord"];
                                break;

                            case 9:
                                this.treeIO.SelectedNode = this.treeIO.Nodes["FieldbusSlaveIO"].Nodes["fbsOutputs"].Nodes["fbsOutputWord"];
                                break;

                            case 11:
                                this.treeIO.SelectedNode = this.treeIO.Nodes["FieldbusMasterIO"].Nodes["fbmOutputs"].Nodes["fbmOutputWord"];
                                break;

                            case 17:
                            {
                                string boardNode = string.Format("ext{0}", board);
                                string groupNode = string.Format("ext{0}Outputs", board);
                                string typeNode = string.Format("ext{0}OutputWord", board);
                                this.treeIO.SelectedNode = this.treeIO.Nodes["Extended"].Nodes[boardNode].Nodes[groupNode].Nodes[typeNode];
                                break;
                            }
                            case 27:
                            {
                                string boardNode = string.Format("e67{0}", board);
                                string groupNode = string.Format("e67{0}Outputs", board);
                                string typeNode = string.Format("e67{0}OutputWord", board);
                                this.treeIO.SelectedNode = this.treeIO.Nodes["Euromap67"].Nodes[boardNode].Nodes[groupNode].Nodes[typeNode];
                                break;
                            }
                        }
                        selectRow = true;
                    }
                    break;

                case 2:
                    for (i = 0; i < this.AppMain.Project.MemoryBitLabels.Count; i++)
                    {
                        ioLabel = this.AppMain.Project.MemoryBitLabels[i];
                        if (string.Compare(ioLabel.Label, label, true) == 0)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        // Memory has no sub-ranges, so the node depends only on which list
                        // matched.
                        this.treeIO.SelectedNode = this.treeIO.Nodes["Memory"].Nodes["memBit"];
                        selectRow = true;
                        break;
                    }
                    for (i = 0; i < this.AppMain.Project.MemoryByteLabels.Count; i++)
                    {
                        ioLabel = this.AppMain.Project.MemoryByteLabels[i];
                        if (string.Compare(ioLabel.Label, label, true) == 0)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        this.treeIO.SelectedNode = this.treeIO.Nodes["Memory"].Nodes["memByte"];
                        selectRow = true;
                        break;
                    }
                    for (i = 0; i < this.AppMain.Project.MemoryWordLabels.Count; i++)
                    {
                        ioLabel = this.AppMain.Project.MemoryWordLabels[i];
                        if (string.Compare(ioLabel.Label, label, true) == 0)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        this.treeIO.SelectedNode = this.treeIO.Nodes["Memory"].Nodes["memWord"];
                        selectRow = true;
                    }
                    break;
            }
            // By now the grid shows the node chosen above. Data table row i is used as grid row i.
            // The first row whose label matches, ignoring case, becomes the active row; if none
            // matches, nothing is activated.
            if (selectRow)
            {
                i = 0;
                while (i < this.m_dataTable.Rows.Count)
                {
                    DataRow row = this.m_dataTable.Rows[i];
                    // Rows without a label hold DBNull, and the check skips them before the string
                    // cast.
                    if (!Convert.IsDBNull(row["Label"]) && (0 == string.Compare(label, (string) row["Label"], true)))
                    {
                        this.dgLabels.ActiveRow = this.dgLabels.Rows[i];
                        break;
                    }
                    i++;
                }
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool EditAllowed()
        {
            ecCore appMain = this.AppMain;
            CController controller = appMain.Controller;
            if (controller.MonitorMode)
            {
                Utils.MsgBox(CCaptions.GetCaption(0xc21));
                return false;
            }
            if (controller.TasksRunning)
            {
                Utils.MsgBox(CCaptions.GetCaption(0x70c));
                return false;
            }
            if (appMain.Project.ReadOnly)
            {
                Utils.MsgBox(CCaptions.GetCaption(0x7a0));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Classifies a bit address into an input sub-type code and, for the board ranges, a
        /// 1-based board number. Each test of the form (uint)(index - low) &lt;= span checks low
        /// &lt;= index &lt;= low + span in one comparison, because an index below low wraps to a
        /// huge unsigned value. board is written only for the two board ranges and for no match;
        /// otherwise it keeps the caller's value.
        /// </summary>
        private void GetInputSubIOType(int index, ref int ioType, ref int board)
        {
            bool typeFound = false;
            // Bits 0..23 (0x17) give code 3, matching the offline standard input range in
            // LoadGrid.
            if (index <= 0x17)
            {
                ioType = 3;
                typeFound = true;
            }
            else if (((uint) (index - 0x12)) <= 5)
            {
                ioType = 0x21;
                typeFound = true;
            }
            else if (((uint) (index - 0x1800)) <= 0x3ff)
            {
                ioType = 0x15;
                typeFound = true;
            }
            // Bits 0x200..0x9ff give code 19 (0x13). This test runs whatever the earlier tests
            // found.
            if (((uint) (index - 0x200)) <= 0x7ff)
            {
                ioType = 0x13;
            }
            else if (!typeFound)
            {
                // The board ranges are tried only when none of the first three tests matched.
                // Example: bit 0xc5 gives 0x23 and board (0xc5 - 0xc0) / 32 + 1 = 1. Bit 0x80
                // gives 0x17 and board (0x80 - 0x40) / 32 + 1 = 3.
                if (((uint) (index - 0xc0)) <= 0x2f)
                {
                    ioType = 0x23;
                    board = ((index - 0xc0) / 0x20) + 1;
                }
                else if (((uint) (index - 0x40)) <= 120)
                {
                    ioType = 0x17;
                    board = ((index - 0x40) / 0x20) + 1;
                }
                else
                {
                    // No range matched. The code -1 makes the switch in ShowLabel select no node.
                    ioType = -1;
                    board = 0;
                }
            }
        }

        /// <summary>
        /// Uses the same scheme as GetInputSubIOType with output ranges, tested in this order:
        /// 0..15 gives 11, 12..15 gives 34, 0x1800..0x1bff gives 22, and 0x200..0x9ff gives 20.
        /// Then come the boards: 0xc0..0xf1 gives 38 and 0x40..0xb0 gives 28. Board numbers count
        /// 32 bits per board from the start of each board range.
        /// </summary>
        private void GetOutputSubIOType(int index, ref int ioType, ref int board)
        {
            bool typeFound = false;
            if (index <= 15)
            {
                ioType = 11;
                typeFound = true;
            }
            else if (((uint) (index - 12)) <= 3)
            {
                ioType = 0x22;
                typeFound = true;
            }
            else if (((uint) (index - 0x1800)) <= 0x3ff)
            {
                ioType = 0x16;
                typeFound = true;
            }
            // As for inputs, this range is tested unconditionally and replaces any earlier code.
            if (((uint) (index - 0x200)) <= 0x7ff)
            {
                ioType = 20;
            }
            else if (!typeFound)
            {
                if (((uint) (index - 0xc0)) <= 0x31)
                {
                    ioType = 0x26;
                    board = ((index - 0xc0) / 0x20) + 1;
                }
                else if (((uint) (index - 0x40)) <= 0x70)
                {
                    ioType = 0x1c;
                    board = ((index - 0x40) / 0x20) + 1;
                }
                else
                {
                    ioType = -1;
                    board = 0;
                }
            }
        }

        /// <summary>
        /// Adds the three table columns and binds the grid to them, so band 0 columns 0, 1 and 2
        /// are Index, Label and Description, in that order. ValidateActiveCell, BeforeCellActivate
        /// and dgLabels_KeyPress rely on those positions. This must run before the first LoadGrid,
        /// which InitTree triggers.
        /// </summary>
        private void InitGrid()
        {
            DataColumn indexCol;
            DataColumn labelCol;
            DataColumn descriptionCol;
            UltraGridColumn labelColumn;
            UltraGridColumn indexColumn;
            UltraGridColumn descriptionColumn;
            UltraGridBand band;
            Infragistics.Win.Appearance centered;
            Infragistics.Win.Appearance leftAligned;
            centered = new Infragistics.Win.Appearance();
            leftAligned = new Infragistics.Win.Appearance();
            Utils.InitGridAppearance(this.dgLabels);
            indexCol = new DataColumn("Index", Type.GetType("System.Int32"));
            this.m_dataTable.Columns.Add(indexCol);
            labelCol = new DataColumn("Label", Type.GetType("System.String"));
            this.m_dataTable.Columns.Add(labelCol);
            descriptionCol = new DataColumn("Description", Type.GetType("System.String"));
            this.m_dataTable.Columns.Add(descriptionCol);
            this.dgLabels.DataSource = this.m_dataTable;
            this.dgLabels.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            band = this.dgLabels.DisplayLayout.Bands[0];
            band.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.Free;
            indexColumn = band.Columns[0];
            centered.TextHAlign = Infragistics.Win.HAlign.Center;
            centered.TextVAlign = Infragistics.Win.VAlign.Middle;
            indexColumn.CellAppearance = centered;
            // Language 2 gets an Index column of 86 unscaled pixels instead of 70. Both widths go
            // through Utils.ScaleX.
            if (ecCore.LangID != 2)
            {
                indexColumn.Width = Utils.ScaleX(70);
            }
            else
            {
                indexColumn.Width = Utils.ScaleX(0x56);
            }
            // The view fixes the addresses, so the Index column can neither be edited nor resized.
            indexColumn.CellActivation = Activation.NoEdit;
            indexColumn.LockedWidth = true;
            leftAligned.TextHAlign = Infragistics.Win.HAlign.Left;
            leftAligned.TextVAlign = Infragistics.Win.VAlign.Middle;
            labelColumn = band.Columns[1];
            labelColumn.CellAppearance = leftAligned;
            labelColumn.Width = Utils.ScaleX(100);
            labelColumn.MinWidth = Utils.ScaleX(100);
            // Caps grid input at 32 characters, the same limit that ValidateActiveCell and
            // dgLabels_KeyPress apply.
            labelColumn.FieldLen = 0x20;
            labelColumn.Header.Caption = CCaptions.GetCaption(0x38f);
            descriptionColumn = band.Columns[2];
            descriptionColumn.CellAppearance = leftAligned;
            descriptionColumn.Header.Caption = CCaptions.GetCaption(0x390);
            this.dgLabels.DisplayLayout.Override.HeaderAppearance = centered;
            this.dgLabels.DisplayLayout.Override.RowSelectors = DefaultableBoolean.True;
            this.dgLabels.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            this.dgLabels.DisplayLayout.MaxColScrollRegions = 1;
            this.dgLabels.DisplayLayout.MaxRowScrollRegions = 2;
            this.dgLabels.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Vertical;
            // Each row stands for a fixed address, so row deletion is off. A label is removed by
            // clearing both of its text fields.
            this.dgLabels.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            this.dgLabels.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
        }

        /// <summary>
        /// Builds the nodes whose keys LoadGrid and ShowLabel look up by name. A group appears when
        /// the controller reports it installed or when no controller is connected, so offline every
        /// group is shown. Leaf keys join a group prefix and a kind, such as du2InputByte or
        /// ext3OutputWord. The final SelectedNode assignment raises AfterSelect, which performs the
        /// first LoadGrid.
        /// </summary>
        private void InitTree()
        {
            TreeNode node;
            TreeNode node2;
            TreeNode node4;
            TreeNode node5;
            TreeNode node6;
            TreeNode node7;
            TreeNode node8;
            TreeNode node10;
            bool flag;
            bool flag2;
            bool flag3;
            int num;
            int num2;
            CController controller = this.AppMain.Controller;
            CController.SIOConfiguration iOConfiguration = controller.IOConfiguration;
            // flag2 holds the connection state. Each "|| !flag2" below shows its group when the
            // controller is offline.
            flag2 = controller.IsConnected;
            this.treeIO.HideSelection = false;
            node2 = this.treeIO.Nodes.Add("Standard", CCaptions.GetCaption(0x5b6));
            TreeNode node11 = node2.Nodes.Add("stdInputs", CCaptions.GetCaption(0x5b7));
            TreeNode node12 = node11.Nodes.Add("stdInputBit", CCaptions.GetCaption(0x5b9));
            node11.Nodes.Add("stdInputByte", CCaptions.GetCaption(0x5ba));
            node11.Nodes.Add("stdInputWord", CCaptions.GetCaption(0x5bb));
            node = node2.Nodes.Add("stdOutputs", CCaptions.GetCaption(0x5b8));
            node.Nodes.Add("stdOutputBit", CCaptions.GetCaption(0x5b9));
            node.Nodes.Add("stdOutputByte", CCaptions.GetCaption(0x5ba));
            node.Nodes.Add("stdOutputWord", CCaptions.GetCaption(0x5bb));
            if (iOConfiguration.handInputs.installed)
            {
                node2 = this.treeIO.Nodes.Add("Hand", CCaptions.GetCaption(0x13a9));
                node2.Nodes.Add("handInputs", CCaptions.GetCaption(0x5b7)).Nodes.Add("handInputBit", CCaptions.GetCaption(0x5b9));
                node = node2.Nodes.Add("handOutputs", CCaptions.GetCaption(0x5b8));
                node.Nodes.Add("handOutputBit", CCaptions.GetCaption(0x5b9));
            }
            if (iOConfiguration.standardRIOInputs.installed || !flag2)
            {
                node2 = this.treeIO.Nodes.Add("StandardRIO", CCaptions.GetCaption(0xef8));
                node10 = node2.Nodes.Add("stdRIOInputs", CCaptions.GetCaption(0x5b7));
                node10.Nodes.Add("stdRIOInputBit", CCaptions.GetCaption(0x5b9));
                node10.Nodes.Add("stdRIOInputByte", CCaptions.GetCaption(0x5ba));
            }
            if (iOConfiguration.du1Inputs.installed || !flag2)
            {
                node2 = this.treeIO.Nodes.Add("DriveUnit1", string.Format(CCaptions.GetCaption(0xce7), 1));
                node5 = node2.Nodes.Add("du1Inputs", CCaptions.GetCaption(0x5b7));
                node5.Nodes.Add("du1InputBit", CCaptions.GetCaption(0x5b9));
                node5.Nodes.Add("du1InputByte", CCaptions.GetCaption(0x5ba));
                node5.Nodes.Add("du1InputWord", CCaptions.GetCaption(0x5bb));
                node = node2.Nodes.Add("du1Outputs", CCaptions.GetCaption(0x5b8));
                node.Nodes.Add("du1OutputBit", CCaptions.GetCaption(0x5b9));
                node.Nodes.Add("du1OutputByte", CCaptions.GetCaption(0x5ba));
                node.Nodes.Add("du1OutputWord", CCaptions.GetCaption(0x5bb));
            }
            if (iOConfiguration.du1RIOInputs.installed || !flag2)
            {
                node2 = this.treeIO.Nodes.Add("DriveUnit1RIO", string.Format(CCaptions.GetCaption(0xef9), 1));
                node = node2.Nodes.Add("du1RIOInputs", CCaptions.GetCaption(0x5b7));
                node.Nodes.Add("du1RIOInputBit", CCaptions.GetCaption(0x5b9));
                node.Nodes.Add("du1RIOInputByte", CCaptions.GetCaption(0x5ba));
            }
            if (iOConfiguration.du2Inputs.installed || !flag2)
            {
                node2 = this.treeIO.Nodes.Add("DriveUnit2", string.Format(CCaptions.GetCaption(0xce7), 2));
                node6 = node2.Nodes.Add("du2Inputs", CCaptions.GetCaption(0x5b7));
                node6.Nodes.Add("du2InputBit", CCaptions.GetCaption(0x5b9));
                node6.Nodes.Add("du2InputByte", CCaptions.GetCaption(0x5ba));
                node6.Nodes.Add("du2InputWord", CCaptions.GetCaption(0x5bb));
                node = node2.Nodes.Add("du2Outputs", CCaptions.GetCaption(0x5b8));
                node.Nodes.Add("du2OutputBit", CCaptions.GetCaption(0x5b9));
                node.Nodes.Add("du2OutputByte", CCaptions.GetCaption(0x5ba));
                node.Nodes.Add("du2OutputWord", CCaptions.GetCaption(0x5bb));
            }
            if (iOConfiguration.du2RIOInputs.installed || !flag2)
            {
                node2 = this.treeIO.Nodes.Add("DriveUnit2RIO", string.Format(CCaptions.GetCaption(0xef9), 2));
                node = node2.Nodes.Add("du2RIOInputs", CCaptions.GetCaption(0x5b7));
                node.Nodes.Add("du2RIOInputBit", CCaptions.GetCaption(0x5b9));
                node.Nodes.Add("du2RIOInputByte", CCaptions.GetCaption(0x5ba));
            }
            if (iOConfiguration.du3Inputs.installed || !flag2)
            {
                node2 = this.treeIO.Nodes.Add("DriveUnit3", string.Format(CCaptions.GetCaption(0xce7), 3));
                node4 = node2.Nodes.Add("du3Inputs", CCaptions.GetCaption(0x5b7));
                node4.Nodes.Add("du3InputBit", CCaptions.GetCaption(0x5b9));
                node4.Nodes.Add("du3InputByte", CCaptions.GetCaption(0x5ba));
                node4.Nodes.Add("du3InputWord", CCaptions.GetCaption(0x5bb));
                node = node2.Nodes.Add("du3Outputs", CCaptions.GetCaption(0x5b8));
                node.Nodes.Add("du3OutputBit", CCaptions.GetCaption(0x5b9));
                node.Nodes.Add("du3OutputByte", CCaptions.GetCaption(0x5ba));
                node.Nodes.Add("du3OutputWord", CCaptions.GetCaption(0x5bb));
            }
            if (iOConfiguration.du3RIOInputs.installed || !flag2)
            {
                node2 = this.treeIO.Nodes.Add("DriveUnit3RIO", string.Format(CCaptions.GetCaption(0xef9), 3));
                node = node2.Nodes.Add("du3RIOInputs", CCaptions.GetCaption(0x5b7));
                node.Nodes.Add("du3RIOInputBit", CCaptions.GetCaption(0x5b9));
                node.Nodes.Add("du3RIOInputByte", CCaptions.GetCaption(0x5ba));
            }
            // Handles up to four extended boards. The Extended parent is created only at the first
            // board that qualifies, and each board node is keyed ext1..ext4 by its 1-based number.
            flag = false;
            num2 = 0;
            do
            {
                if (iOConfiguration.extendedInputs[num2].installed || !flag2)
                {
                    if (!flag)
                    {
                        node2 = this.treeIO.Nodes.Add("Extended", CCaptions.GetCaption(0x5bd));
                        flag = true;
                    }
                    num = num2 + 1;
                    string text = num.ToString();
                    node = node2.Nodes.Add("ext" + text, string.Format(CCaptions.GetCaption(0x5bc), text));
                    node7 = node.Nodes.Add("ext" + text + "Inputs", CCaptions.GetCaption(0x5b7));
                    node7.Nodes.Add("ext" + text + "InputBit", CCaptions.GetCaption(0x5b9));
                    node7.Nodes.Add("ext" + text + "InputByte", CCaptions.GetCaption(0x5ba));
                    node7.Nodes.Add("ext" + text + "InputWord", CCaptions.GetCaption(0x5bb));
                    node7 = node.Nodes.Add("ext" + text + "Outputs", CCaptions.GetCaption(0x5b8));
                    node7.Nodes.Add("ext" + text + "OutputBit", CCaptions.GetCaption(0x5b9));
                    node7.Nodes.Add("ext" + text + "OutputByte", CCaptions.GetCaption(0x5ba));
                    node7.Nodes.Add("ext" + text + "OutputWord", CCaptions.GetCaption(0x5bb));
                }
                num2++;
            }
            while (num2 < 4);
            // flag3 gates the fieldbus master group. When connected, with the FieldbusMaster
            // option off and not on a virtual connection, it stays true only for the two master
            // types named below.
            flag3 = true;
            if (flag2)
            {
                ecCore appMain = this.AppMain;
                if (!appMain.Options.IsOptionActive(EOptions.FieldbusMaster) && !appMain.Controller.IsVirtualConnection)
                {
                    controller = this.AppMain.Controller;
                    if ((controller.FieldbusMasterType != CController.EFbusMasterType.HikariHLS) && (controller.FieldbusMasterType != CController.EFbusMasterType.CCSMaster))
                    {
                        flag3 = false;
                    }
                }
            }
            // Even when flag3 allows it, the group needs installed master inputs or outputs, or no
            // connection. Its input and output subgroups are then added independently.
            if (flag3 && ((iOConfiguration.fbusMasterInputs.installed || iOConfiguration.fbusMasterOutputs.installed) || !this.AppMain.Controller.IsConnected))
            {
                node2 = this.treeIO.Nodes.Add("FieldbusMasterIO", CCaptions.GetCaption(0x5c0));
                if (iOConfiguration.fbusMasterInputs.installed || !flag2)
                {
                    node10 = node2.Nodes.Add("fbmInputs", CCaptions.GetCaption(0x5b7));
                    node10.Nodes.Add("fbmInputBit", CCaptions.GetCaption(0x5b9));
                    node10.Nodes.Add("fbmInputByte", CCaptions.GetCaption(0x5ba));
                    node10.Nodes.Add("fbmInputWord", CCaptions.GetCaption(0x5bb));
                }
                if (iOConfiguration.fbusMasterOutputs.installed || !flag2)
                {
                    node10 = node2.Nodes.Add("fbmOutputs", CCaptions.GetCaption(0x5b8));
                    node10.Nodes.Add("fbmOutputBit", CCaptions.GetCaption(0x5b9));
                    node10.Nodes.Add("fbmOutputByte", CCaptions.GetCaption(0x5ba));
                    node10.Nodes.Add("fbmOutputWord", CCaptions.GetCaption(0x5bb));
                }
            }
            if ((iOConfiguration.fbusSlaveInputs.installed || iOConfiguration.fbusSlaveOutputs.installed) || !flag2)
            {
                node2 = this.treeIO.Nodes.Add("FieldbusSlaveIO", CCaptions.GetCaption(0x5bf));
                if (iOConfiguration.fbusSlaveInputs.installed || !flag2)
                {
                    node10 = node2.Nodes.Add("fbsInputs", CCaptions.GetCaption(0x5b7));
                    node10.Nodes.Add("fbsInputBit", CCaptions.GetCaption(0x5b9));
                    node10.Nodes.Add("fbsInputByte", CCaptions.GetCaption(0x5ba));
                    node10.Nodes.Add("fbsInputWord", CCaptions.GetCaption(0x5bb));
                }
                if (iOConfiguration.fbusSlaveOutputs.installed || !flag2)
                {
                    node10 = node2.Nodes.Add("fbsOutputs", CCaptions.GetCaption(0x5b8));
                    node10.Nodes.Add("fbsOutputBit", CCaptions.GetCaption(0x5b9));
                    node10.Nodes.Add("fbsOutputByte", CCaptions.GetCaption(0x5ba));
                    node10.Nodes.Add("fbsOutputWord", CCaptions.GetCaption(0x5bb));
                }
            }
            // Same lazy-parent pattern, here for two e67 boards keyed e671 and e672.
            flag = false;
            num2 = 0;
            do
            {
                if (iOConfiguration.euromap67Inputs[num2].installed || !flag2)
                {
                    if (!flag)
                    {
                        node2 = this.treeIO.Nodes.Add("Euromap67", CCaptions.GetCaption(0x167d));
                        flag = true;
                    }
                    num = num2 + 1;
                    string str2 = num.ToString();
                    node = node2.Nodes.Add("e67" + str2, string.Format(CCaptions.GetCaption(0x5bc), str2));
                    node8 = node.Nodes.Add("e67" + str2 + "Inputs", CCaptions.GetCaption(0x5b7));
                    node8.Nodes.Add("e67" + str2 + "InputBit", CCaptions.GetCaption(0x5b9));
                    node8.Nodes.Add("e67" + str2 + "InputByte", CCaptions.GetCaption(0x5ba));
                    node8.Nodes.Add("e67" + str2 + "InputWord", CCaptions.GetCaption(0x5bb));
                    node8 = node.Nodes.Add("e67" + str2 + "Outputs", CCaptions.GetCaption(0x5b8));
                    node8.Nodes.Add("e67" + str2 + "OutputBit", CCaptions.GetCaption(0x5b9));
                    node8.Nodes.Add("e67" + str2 + "OutputByte", CCaptions.GetCaption(0x5ba));
                    node8.Nodes.Add("e67" + str2 + "OutputWord", CCaptions.GetCaption(0x5bb));
                }
                num2++;
            }
            while (num2 < 2);
            node = this.treeIO.Nodes.Add("Memory", CCaptions.GetCaption(0x5be));
            node.Nodes.Add("memBit", CCaptions.GetCaption(0x5b9));
            node.Nodes.Add("memByte", CCaptions.GetCaption(0x5ba));
            node.Nodes.Add("memWord", CCaptions.GetCaption(0x5bb));
            // node12 is stdInputBit. Selecting it raises AfterSelect, which loads the standard
            // input bits as the first view.
            this.treeIO.SelectedNode = node12;
        }

        /// <summary>
        /// Writes the current grid back into the old list and clears the table. It then maps the
        /// selected node to a leaf key and derives the label list, the header caption and the
        /// inclusive range firstIndex..lastIndex. Byte and word ranges are the matching bit range
        /// divided by 8 or 16. Finally it adds one row per address and fills the rows from the
        /// labels whose Index lies in the range.
        /// </summary>
        private void LoadGrid()
        {
            string name;
            int firstIndex = 0;
            int lastIndex = 0;
            CController controller = this.AppMain.Controller;
            CController.SIOConfiguration iOConfiguration = controller.IOConfiguration;
            bool connected = controller.IsConnected;
            // Must run before m_ioLabelList is reassigned below. Otherwise the edits from the
            // previous view would be lost or written into the wrong list.
            this.SaveCurrLabels();
            this.m_dataTable.Clear();
            // Cleared here and set again only in the bit-view branches.
            this.dgLabels.DrawFilter = null;
            string caption = "";
            name = this.treeIO.SelectedNode.Name;
            // Group and parent nodes map to their first leaf, so clicking a group shows its first
            // bit list. A name that no branch below recognises leaves caption empty, and the grid
            // stays cleared.
            if ((name == "Standard") || (name == "stdInputs"))
            {
                name = "stdInputBit";
            }
            else if ((name == "Hand") || (name == "handInputs"))
            {
                name = "handInputBit";
            }
            else if ((name == "StandardRIO") || (name == "stdRIOInputs"))
            {
                name = "stdRIOInputBit";
            }
            else if (name == "stdOutputs")
            {
                name = "stdOutputBit";
            }
            else if (name == "handOutputs")
            {
                name = "handOutputBit";
            }
            else if ((name == "DriveUnit1") || (name == "du1Inputs"))
            {
                name = "du1InputBit";
            }
            else if ((name == "DriveUnit1RIO") || (name == "du1RIOInputs"))
            {
                name = "du1RIOInputBit";
            }
            else if ((name == "DriveUnit2") || (name == "du2Inputs"))
            {
                name = "du2InputBit";
            }
            else if ((name == "DriveUnit2RIO") || (name == "du2RIOInputs"))
            {
                name = "du2RIOInputBit";
            }
            else if ((name == "DriveUnit3") || (name == "du3Inputs"))
            {
                name = "du3InputBit";
            }
            else if ((name == "DriveUnit3RIO") || (name == "du3RIOInputs"))
            {
                name = "du3RIOInputBit";
            }
            else if (name == "du1Outputs")
            {
                name = "du1OutputBit";
            }
            else if (name == "du2Outputs")
            {
                name = "du2OutputBit";
            }
            else if (name == "du3Outputs")
            {
                name = "du3OutputBit";
            }
            else if (name == "Memory")
            {
                name = "memBit";
            }
            else if (name == "Extended")
            {
                name = "ext1InputBit";
            }
            else if (name == "ext1")
            {
                name = "ext1InputBit";
            }
            else if (name == "ext2")
            {
                name = "ext2InputBit";
            }
            else if (name == "ext3")
            {
                name = "ext3InputBit";
            }
            else if (name == "ext4")
            {
                name = "ext4InputBit";
            }
            else if (name == "ext1Inputs")
            {
                name = "ext1InputBit";
            }
            else if (name == "ext2Inputs")
            {
                name = "ext2InputBit";
            }
            else if (name == "ext3Inputs")
            {
                name = "ext3InputBit";
            }
            else if (name == "ext4Inputs")
            {
                name = "ext4InputBit";
            }
            else if (name == "ext1Outputs")
            {
                name = "ext1OutputBit";
            }
            else if (name == "ext2Outputs")
            {
                name = "ext2OutputBit";
            }
            else if (name == "ext3Outputs")
            {
                name = "ext3OutputBit";
            }
            else if (name == "ext4Outputs")
            {
                name = "ext4OutputBit";
            }
            else if ((name == "FieldbusMasterIO") || (name == "fbmInputs"))
            {
                name = "fbmInputBit";
            }
            else if (name == "fbmOutputs")
            {
                name = "fbmOutputBit";
            }
            else if ((name == "FieldbusSlaveIO") || (name == "fbsInputs"))
            {
                name = "fbsInputBit";
            }
            else if (name == "fbsOutputs")
            {
                name = "fbsOutputBit";
            }
            else if (name == "Euromap67")
            {
                name = "e671InputBit";
            }
            else if (name == "e671Inputs")
            {
                name = "e671InputBit";
            }
            else if (name == "e672Inputs")
            {
                name = "e672InputBit";
            }
            else if (name == "e67Outputs")
            {
                name = "e671OutputBit";
            }
            else if (name == "e671Outputs")
            {
                name = "e671OutputBit";
            }
            else if (name == "e672Outputs")
            {
                name = "e672OutputBit";
            }
            // The first three characters pick the family. std also covers the stdRIO keys,
            // du1..du3 cover their RIO keys, and han covers the hand keys.
            string family = name.Substring(0, 3);
            if (family == "std")
            {
                int firstInputBit;
                int lastInputBit;
                int firstOutputBit;
                int lastOutputBit;
                // A connected controller supplies the real bit ranges. Offline, standard inputs
                // are bits 0..23 and outputs are bits 0..15.
                if (connected)
                {
                    firstInputBit = iOConfiguration.standardInputs.firstBit;
                    lastInputBit = iOConfiguration.standardInputs.lastBit;
                    firstOutputBit = iOConfiguration.standardOutputs.firstBit;
                    lastOutputBit = iOConfiguration.standardOutputs.lastBit;
                }
                else
                {
                    firstInputBit = 0;
                    lastInputBit = 0x17;
                    firstOutputBit = 0;
                    lastOutputBit = 15;
                }
                if (name == "stdInputBit")
                {
                    firstIndex = firstInputBit;
                    lastIndex = lastInputBit;
                    caption = CCaptions.GetCaption(0x5cb);
                    this.m_ioLabelList = this.AppMain.Project.InputBitLabels;
                    this.dgLabels.DrawFilter = this.m_dgDrawFilter;
                }
                else if (name == "stdInputByte")
                {
                    caption = CCaptions.GetCaption(0x5cc);
                    this.m_ioLabelList = this.AppMain.Project.InputByteLabels;
                    // Example offline: input bits 0..23 give bytes 0..2 here and words 0..1 in the
                    // next branch.
                    firstIndex = firstInputBit / 8;
                    lastIndex = lastInputBit / 8;
                }
                else if (name == "stdInputWord")
                {
                    caption = CCaptions.GetCaption(0x5cd);
                    this.m_ioLabelList = this.AppMain.Project.InputWordLabels;
                    firstIndex = firstInputBit / 0x10;
                    lastIndex = lastInputBit / 0x10;
                }
                else if (name == "stdRIOInputBit")
                {
                    // Standard RIO inputs use the fixed bits 24..25 and byte 3, whatever the
                    // connection state.
                    firstIndex = 0x18;
                    lastIndex = 0x19;
                    caption = CCaptions.GetCaption(0x5cb);
                    this.m_ioLabelList = this.AppMain.Project.InputBitLabels;
                    this.dgLabels.DrawFilter = this.m_dgDrawFilter;
                }
                else if (name == "stdRIOInputByte")
                {
                    caption = CCaptions.GetCaption(0x5cc);
                    this.m_ioLabelList = this.AppMain.Project.InputByteLabels;
                    firstIndex = 3;
                    lastIndex = 3;
                }
                else if (name == "stdOutputBit")
                {
                    firstIndex = firstOutputBit;
                    lastIndex = lastOutputBit;
                    caption = CCaptions.GetCaption(0x5ce);
                    this.m_ioLabelList = this.AppMain.Project.OutputBitLabels;
                    this.dgLabels.DrawFilter = this.m_dgDrawFilter;
                }
                else if (name == "stdOutputByte")
                {
                    caption = CCaptions.GetCaption(0x5cf);
                    this.m_ioLabelList = this.AppMain.Project.OutputByteLabels;
                    firstIndex = firstOutputBit / 8;
                    lastIndex = lastOutputBit / 8;
                }
                else if (name == "stdOutputWord")
                {
                    caption = CCaptions.GetCaption(0x5d0);
                    this.m_ioLabelList = this.AppMain.Project.OutputWordLabels;
                    firstIndex = firstOutputBit / 0x10;
                    lastIndex = lastOutputBit / 0x10;
                }
            }
            else if (family == "han")
            {
                if (name == "handInputBit")
                {
                    // Hand ranges are fixed: input bits 18..23 and output bits 12..15, both inside
                    // the offline standard ranges.
                    firstIndex = 0x12;
                    lastIndex = 0x17;
                    caption = CCaptions.GetCaption(0x5cb);
                    this.m_ioLabelList = this.AppMain.Project.InputBitLabels;
                }
                else if (name == "handInputByte")
                {
                    caption = CCaptions.GetCaption(0x5cc);
                    this.m_ioLabelList = this.AppMain.Project.InputByteLabels;
                    firstIndex = 2;
                    lastIndex = 2;
                }
                else if (name == "handInputWord")
                {
                    caption = CCaptions.GetCaption(0x5cd);
                    this.m_ioLabelList = this.AppMain.Project.InputWordLabels;
                    firstIndex = 1;
                    lastIndex = 1;
                }
                else if (name == "handOutputBit")
                {
                    firstIndex = 12;
                    lastIndex = 15;
                    caption = CCaptions.GetCaption(0x5ce);
                    this.m_ioLabelList = this.AppMain.Project.OutputBitLabels;
                }
                else if (name == "handOutputByte")
                {
                    caption = CCaptions.GetCaption(0x5cf);
                    this.m_ioLabelList = this.AppMain.Project.OutputByteLabels;
                    firstIndex = 1;
                    lastIndex = 1;
                }
                else if (name == "handOutputWord")
                {
                    caption = CCaptions.GetCaption(0x5d0);
                    this.m_ioLabelList = this.AppMain.Project.OutputWordLabels;
                    firstIndex = 0;
                    lastIndex = 0;
                }
            }
            else if (family == "du1")
            {
                if (name == "du1InputBit")
                {
                    // Drive unit 1 ranges are fixed. Input bits 32..55 give bytes 4..6 and words
                    // 2..3; output bits 32..47 give bytes 4..5 and word 2.
                    firstIndex = 0x20;
                    lastIndex = 0x37;
                    caption = CCaptions.GetCaption(0x5cb);
                    this.m_ioLabelList = this.AppMain.Project.InputBitLabels;
                    this.dgLabels.DrawFilter = this.m_dgDrawFilter;
                }
                else if (name == "du1InputByte")
                {
                    caption = CCaptions.GetCaption(0x5cc);
                    this.m_ioLabelList = this.AppMain.Project.InputByteLabels;
                    firstIndex = 4;
                    lastIndex = 6;
                }
                else if (name == "du1InputWord")
                {
                    caption = CCaptions.GetCaption(0x5cd);
                    this.m_ioLabelList = this.AppMain.Project.InputWordLabels;
                    firstIndex = 2;
                    lastIndex = 3;
                }
                else if (name == "du1RIOInputBit")
                {
                    firstIndex = 0x38;
                    lastIndex = 0x39;
                    caption = CCaptions.GetCaption(0x5cb);
                    this.m_ioLabelList = this.AppMain.Project.InputBitLabels;
                    this.dgLabels.DrawFilter = this.m_dgDrawFilter;
                }
                else if (name == "du1RIOInputByte")
                {
                    caption = CCaptions.GetCaption(0x5cc);
                    this.m_ioLabelList = this.AppMain.Project.InputByteLabels;
                    firstIndex = 7;
                    lastIndex = 7;
                }
                else if (name == "du1OutputBit")
                {
                    firstIndex = 0x20;
                    lastIndex = 0x2f;
                    caption = CCaptions.GetCaption(0x5ce);
                    this.m_ioLabelList = this.AppMain.Project.OutputBitLabels;
                    this.dgLabels.DrawFilter = this.m_dgDrawFilter;
                }
                else if (name == "du1OutputByte")
                {
                    caption = CCaptions.GetCaption(0x5cf);
                    this.m_ioLabelList = this.AppMain.Project.OutputByteLabels;
                    firstIndex = 4;
                    lastIndex = 5;
                }
                else if (name == "du1OutputWord")
                {
                    caption = CCaptions.GetCaption(0x5d0);
                    this.m_ioLabelList = this.AppMain.Project.OutputWordLabels;
                    firstIndex = 2;
                    lastIndex = 2;
                }
            }
            else if (family == "du2")
            {
                if (name == "du2InputBit")
                {
                    // Unit 2 starts at bit 256. Its input byte and word ranges are 32..34 and
                    // 16..17, which are the bit range 256..279 divided by 8 and by 16.
                    firstIndex = 0x100;
                    lastIndex = 0x117;
                    caption = CCaptions.GetCaption(0x5cb);
                    this.m_ioLabelList = this.AppMain.Project.InputBitLabels;
                    this.dgLabels.DrawFilter = this.m_dgDrawFilter;
                }
                else if (name == "du2InputByte")
                {
                    caption = CCaptions.GetCaption(0x5cc);
                    this.m_ioLabelList = this.AppMain.Project.InputByteLabels;
                    firstIndex = 0x20;
                    lastIndex = 0x22;
                }
                else if (name == "du2InputWord")
                {
                    caption = CCaptions.GetCaption(0x5cd);
                    this.m_ioLabelList = this.AppMain.Project.InputWordLabels;
                    firstIndex = 0x10;
                    lastIndex = 0x11;
                }
                else if (name == "du2RIOInputBit")
                {
                    firstIndex = 280;
                    lastIndex = 0x119;
                    caption = CCaptions.GetCaption(0x5cb);
                    this.m_ioLabelList = this.AppMain.Project.InputBitLabels;
                    this.dgLabels.DrawFilter = this.m_dgDrawFilter;
                }
                else if (name == "du2RIOInputByte")
                {
                    caption = CCaptions.GetCaption(0x5cc);
                    this.m_ioLabelList = this.AppMain.Project.InputByteLabels;
                    firstIndex = 0x23;
                    lastIndex = 0x23;
                }
                else if (name == "du2OutputBit")
                {
                    firstIndex = 0x100;
                    lastIndex = 0x10f;
                    caption = CCaptions.GetCaption(0x5ce);
                    this.m_ioLabelList = this.AppMain.Project.OutputBitLabels;
                    this.dgLabels.DrawFilter = this.m_dgDrawFilter;
                }
                else if (name == "du2OutputByte")
                {
                    caption = CCaptions.GetCaption(0x5cf);
                    this.m_ioLabelList = this.AppMain.Project.OutputByteLabels;
                    firstIndex = 0x20;
                    lastIndex = 0x21;
                }
                else if (name == "du2OutputWord")
                {
                    caption = CCaptions.GetCaption(0x5d0);
                    this.m_ioLabelList = this.AppMain.Project.OutputWordLabels;
                    firstIndex = 0x10;
                    lastIndex = 0x10;
                }
            }
            else if (family == "du3")
            {
                if (name == "du3InputBit")
                {
                    // Unit 3 starts at bit 288 (0x120). Its input bits 288..311 give bytes 36..38
                    // and words 18..19.
                    firstIndex = 0x120;
                    lastIndex = 0x137;
                    caption = CCaptions.GetCaption(0x5cb);
                    this.m_ioLabelList = this.AppMain.Project.InputBitLabels;
                    this.dgLabels.DrawFilter = this.m_dgDrawFilter;
                }
                else if (name == "du3InputByte")
                {
                    caption = CCaptions.GetCaption(0x5cc);
                    this.m_ioLabelList = this.AppMain.Project.InputByteLabels;
                    firstIndex = 0x24;
                    lastIndex = 0x26;
                }
                else if (name == "du3InputWord")
                {
                    caption = CCaptions.GetCaption(0x5cd);
                    this.m_ioLabelList = this.AppMain.Project.InputWordLabels;
                    firstIndex = 0x12;
                    lastIndex = 0x13;
                }
                else if (name == "du3RIOInputBit")
                {
                    firstIndex = 0x138;
                    lastIndex = 0x139;
                    caption = CCaptions.GetCaption(0x5cb);
                    this.m_ioLabelList = this.AppMain.Project.InputBitLabels;
                    this.dgLabels.DrawFilter = this.m_dgDrawFilter;
                }
                else if (name == "du3RIOInputByte")
                {
                    caption = CCaptions.GetCaption(0x5cc);
                    this.m_ioLabelList = this.AppMain.Project.InputByteLabels;
                    firstIndex = 0x27;
                    lastIndex = 0x27;
                }
                else if (name == "du3OutputBit")
                {
                    firstIndex = 0x120;
                    lastIndex = 0x12f;
                    caption = CCaptions.GetCaption(0x5ce);
                    this.m_ioLabelList = this.AppMain.Project.OutputBitLabels;
                    this.dgLabels.DrawFilter = this.m_dgDrawFilter;
                }
                else if (name == "du3OutputByte")
                {
                    caption = CCaptions.GetCaption(0x5cf);
                    this.m_ioLabelList = this.AppMain.Project.OutputByteLabels;
                    firstIndex = 0x24;
                    lastIndex = 0x25;
                }
                else if (name == "du3OutputWord")
                {
                    caption = CCaptions.GetCaption(0x5d0);
                    this.m_ioLabelList = this.AppMain.Project.OutputWordLabels;
                    firstIndex = 0x12;
                    lastIndex = 0x12;
                }
            }
            else if (family == "ext")
            {
                // The board digit after "ext" gives the first bit as (n + 1) * 32, so ext1 starts
                // at 64 and ext4 at 160. Inputs span 24 bits and outputs 16. Example: ext2 input
                // bits 96..119 give bytes 12..14 and words 6..7.
                firstIndex = (int.Parse(name.Substring(3, 1)) + 1) * 0x20;
                if (name.Contains("InputBit"))
                {
                    caption = CCaptions.GetCaption(0x5cb);
                    this.m_ioLabelList = this.AppMain.Project.InputBitLabels;
                    lastIndex = firstIndex + 0x17;
                    this.dgLabels.DrawFilter = this.m_dgDrawFilter;
                }
                else if (name.Contains("InputByte"))
                {
                    caption = CCaptions.GetCaption(0x5cc);
                    this.m_ioLabelList = this.AppMain.Project.InputByteLabels;
                    lastIndex = firstIndex + 0x17;
                    firstIndex = firstIndex / 8;
                    lastIndex /= 8;
                }
                else if (name.Contains("InputWord"))
                {
                    caption = CCaptions.GetCaption(0x5cd);
                    this.m_ioLabelList = this.AppMain.Project.InputWordLabels;
                    lastIndex = firstIndex + 0x17;
                    firstIndex /= 0x10;
                    lastIndex /= 0x10;
                }
                else if (name.Contains("OutputBit"))
                {
                    caption = CCaptions.GetCaption(0x5ce);
                    this.m_ioLabelList = this.AppMain.Project.OutputBitLabels;
                    lastIndex = firstIndex + 15;
                    this.dgLabels.DrawFilter = this.m_dgDrawFilter;
                }
                else if (name.Contains("OutputByte"))
                {
                    caption = CCaptions.GetCaption(0x5cf);
                    this.m_ioLabelList = this.AppMain.Project.OutputByteLabels;
                    lastIndex = firstIndex + 15;
                    firstIndex = firstIndex / 8;
                    lastIndex /= 8;
                }
                else if (name.Contains("OutputWord"))
                {
                    caption = CCaptions.GetCaption(0x5d0);
                    this.m_ioLabelList = this.AppMain.Project.OutputWordLabels;
                    lastIndex = firstIndex + 15;
                    firstIndex /= 0x10;
                    lastIndex /= 0x10;
                }
            }
            else if (family == "fbm")
            {
                int firstBit;
                int lastInputBit;
                int firstOutputBit;
                int lastOutputBit;
                // When offline, both directions default to bits 0x1800..0x1bff. That gives bytes
                // 0x300..0x37f and words 0x180..0x1bf.
                if (this.AppMain.Controller.IsConnected)
                {
                    CController.SIOConfiguration iOConfiguration2 = this.AppMain.Controller.IOConfiguration;
                    firstBit = iOConfiguration2.fbusMasterInputs.firstBit;
                    lastInputBit = iOConfiguration2.fbusMasterInputs.lastBit;
                    firstOutputBit = iOConfiguration2.fbusMasterOutputs.firstBit;
                    lastOutputBit = iOConfiguration2.fbusMasterOutputs.lastBit;
                }
                else
                {
                    firstBit = 0x1800;
                    lastInputBit = 0x1bff;
                    firstOutputBit = 0x1800;
                    lastOutputBit = 0x1bff;
                }
                if (name == "fbmInputBit")
                {
                    caption = CCaptions.GetCaption(0x5cb);
                    this.m_ioLabelList = this.AppMain.Project.InputBitLabels;
                    firstIndex = firstBit;
                    lastIndex = lastInputBit;
                    this.dgLabels.DrawFilter = this.m_dgDrawFilter;
                }
                else if (name == "fbmInputByte")
                {
                    caption = CCaptions.GetCaption(0x5cc);
                    this.m_ioLabelList = this.AppMain.Project.InputByteLabels;
                    firstIndex = firstBit / 8;
                    lastIndex = lastInputBit / 8;
                }
                else if (name == "fbmInputWord")
                {
                    caption = CCaptions.GetCaption(0x5cd);
                    this.m_ioLabelList = this.AppMain.Project.InputWordLabels;
                    firstIndex = firstBit / 0x10;
                    lastIndex = lastInputBit / 0x10;
                }
                else if (name == "fbmOutputBit")
                {
                    caption = CCaptions.GetCaption(0x5ce);
                    this.m_ioLabelList = this.AppMain.Project.OutputBitLabels;
                    firstIndex = firstOutputBit;
                    lastIndex = lastOutputBit;
                    this.dgLabels.DrawFilter = this.m_dgDrawFilter;
                }
                else if (name == "fbmOutputByte")
                {
                    caption = CCaptions.GetCaption(0x5cf);
                    this.m_ioLabelList = this.AppMain.Project.OutputByteLabels;
                    firstIndex = firstOutputBit / 8;
                    lastIndex = lastOutputBit / 8;
                }
                else if (name == "fbmOutputWord")
                {
                    caption = CCaptions.GetCaption(0x5d0);
                    this.m_ioLabelList = this.AppMain.Project.OutputWordLabels;
                    firstIndex = firstOutputBit / 0x10;
                    lastIndex = lastOutputBit / 0x10;
                }
            }
            else if (family == "fbs")
            {
                int firstInputBit;
                int lastInputBit;
                int firstOutputBit;
                int lastOutputBit;
                if (this.AppMain.Controller.IsConnected)
                {
                    CController.SIOConfiguration iOConfiguration3 = this.AppMain.Controller.IOConfiguration;
                    firstInputBit = iOConfiguration3.fbusSlaveInputs.firstBit;
                    lastInputBit = iOConfiguration3.fbusSlaveInputs.lastBit;
                    firstOutputBit = iOConfiguration3.fbusSlaveOutputs.firstBit;
                    lastOutputBit = iOConfiguration3.fbusSlaveOutputs.lastBit;
                }
                else
                {
                    // When offline, both directions default to bits 0x200..0x9ff. That gives bytes
                    // 0x40..0x13f and words 0x20..0x9f.
                    firstInputBit = 0x200;
                    lastInputBit = 0x9ff;
                    firstOutputBit = 0x200;
                    lastOutputBit = 0x9ff;
                }
                if (name == "fbsInputBit")
                {
                    caption = CCaptions.GetCaption(0x5cb);
                    this.m_ioLabelList = this.AppMain.Project.InputBitLabels;
                    firstIndex = firstInputBit;
                    lastIndex = lastInputBit;
                    this.dgLabels.DrawFilter = this.m_dgDrawFilter;
                }
                else if (name == "fbsInputByte")
                {
                    caption = CCaptions.GetCaption(0x5cc);
                    this.m_ioLabelList = this.AppMain.Project.InputByteLabels;
                    firstIndex = firstInputBit / 8;
                    lastIndex = lastInputBit / 8;
                }
                else if (name == "fbsInputWord")
                {
                    caption = CCaptions.GetCaption(0x5cd);
                    this.m_ioLabelList = this.AppMain.Project.InputWordLabels;
                    firstIndex = firstInputBit / 0x10;
                    lastIndex = lastInputBit / 0x10;
                }
                else if (name == "fbsOutputBit")
                {
                    caption = CCaptions.GetCaption(0x5ce);
                    this.m_ioLabelList = this.AppMain.Project.OutputBitLabels;
                    firstIndex = firstOutputBit;
                    lastIndex = lastOutputBit;
                    this.dgLabels.DrawFilter = this.m_dgDrawFilter;
                }
                else if (name == "fbsOutputByte")
                {
                    caption = CCaptions.GetCaption(0x5cf);
                    this.m_ioLabelList = this.AppMain.Project.OutputByteLabels;
                    firstIndex = firstOutputBit / 8;
                    lastIndex = lastOutputBit / 8;
                }
                else if (name == "fbsOutputWord")
                {
                    caption = CCaptions.GetCaption(0x5d0);
                    this.m_ioLabelList = this.AppMain.Project.OutputWordLabels;
                    firstIndex = firstOutputBit / 0x10;
                    lastIndex = lastOutputBit / 0x10;
                }
            }
            else if (family == "e67")
            {
                // An e67 board starts at (n + 5) * 32, so e671 begins at 192 (0xc0), the start of
                // the first board range in both sub-type classifiers. Inputs add 14 to get
                // lastIndex and outputs add 16. Example: e671 input bits 192..206 give bytes
                // 24..25.
                firstIndex = (int.Parse(name.Substring(3, 1)) + 5) * 0x20;
                if (name.Contains("InputBit"))
                {
                    caption = CCaptions.GetCaption(0x5cb);
                    this.m_ioLabelList = this.AppMain.Project.InputBitLabels;
                    lastIndex = firstIndex + 14;
                    this.dgLabels.DrawFilter = this.m_dgDrawFilter;
                }
                else if (name.Contains("InputByte"))
                {
                    caption = CCaptions.GetCaption(0x5cc);
                    this.m_ioLabelList = this.AppMain.Project.InputByteLabels;
                    lastIndex = firstIndex + 14;
                    firstIndex /= 8;
                    lastIndex /= 8;
                }
                else if (name.Contains("InputWord"))
                {
                    caption = CCaptions.GetCaption(0x5cd);
                    this.m_ioLabelList = this.AppMain.Project.InputWordLabels;
                    lastIndex = firstIndex + 14;
                    firstIndex /= 0x10;
                    lastIndex /= 0x10;
                }
                else if (name.Contains("OutputBit"))
                {
                    caption = CCaptions.GetCaption(0x5ce);
                    this.m_ioLabelList = this.AppMain.Project.OutputBitLabels;
                    lastIndex = firstIndex + 0x10;
                    this.dgLabels.DrawFilter = this.m_dgDrawFilter;
                }
                else if (name.Contains("OutputByte"))
                {
                    caption = CCaptions.GetCaption(0x5cf);
                    this.m_ioLabelList = this.AppMain.Project.OutputByteLabels;
                    lastIndex = firstIndex + 0x10;
                    firstIndex /= 8;
                    lastIndex /= 8;
                }
                else if (name.Contains("OutputWord"))
                {
                    caption = CCaptions.GetCaption(0x5d0);
                    this.m_ioLabelList = this.AppMain.Project.OutputWordLabels;
                    lastIndex = firstIndex + 0x10;
                    firstIndex /= 0x10;
                    lastIndex /= 0x10;
                }
            }
            else if (family == "mem")
            {
                // Memory bits default to 0..1023. The byte and word views narrow this to 0..127
                // and 0..63.
                firstIndex = 0;
                lastIndex = 0x3ff;
                if (name == "memBit")
                {
                    caption = CCaptions.GetCaption(0x5d1);
                    this.m_ioLabelList = this.AppMain.Project.MemoryBitLabels;
                    this.dgLabels.DrawFilter = this.m_dgDrawFilter;
                }
                else if (name == "memByte")
                {
                    caption = CCaptions.GetCaption(0x5d2);
                    this.m_ioLabelList = this.AppMain.Project.MemoryByteLabels;
                    firstIndex = 0;
                    lastIndex = 0x7f;
                }
                else if (name == "memWord")
                {
                    caption = CCaptions.GetCaption(0x5d3);
                    this.m_ioLabelList = this.AppMain.Project.MemoryWordLabels;
                    firstIndex = 0;
                    lastIndex = 0x3f;
                }
            }
            // An empty caption means no branch matched, so the table stays cleared.
            if (caption == "")
            {
                this.dgLabels.EndUpdate();
            }
            else
            {
                this.dgLabels.DisplayLayout.Bands[0].Columns[0].Header.Caption = caption;
                int address = firstIndex;
                // Rows are added in address order, so the row for address a is at position a -
                // firstIndex. The fill loop below and Paste rely on this.
                if (firstIndex <= lastIndex)
                {
                    do
                    {
                        DataRow row = this.m_dataTable.NewRow();
                        row["Index"] = address;
                        this.m_dataTable.Rows.Add(row);
                        address++;
                    }
                    while (address <= lastIndex);
                }
                // Labels outside the range belong to other views and are left as they are. A
                // label's row is its address minus firstIndex; for example, address 66 in ext1
                // (first bit 64) is row 2.
                foreach (SIOLabel label in this.m_ioLabelList)
                {
                    int index = label.Index;
                    if ((index >= firstIndex) && (index <= lastIndex))
                    {
                        DataRow row2 = this.m_dataTable.Rows[index - firstIndex];
                        row2["Label"] = label.Label;
                        row2["Description"] = label.Description;
                    }
                }
                // Widens the Label column to fit its longest text after the rows are filled.
                this.dgLabels.DisplayLayout.Bands[0].Columns["Label"].PerformAutoResize();
                this.dgLabels.Refresh();
                this.dgLabels.EndUpdate();
            }
        }

        /// <summary>
        /// Copies the table back into m_ioLabelList. A row with an empty label and description
        /// removes the entry for its address; any other row updates the existing entry or appends a
        /// new one. Nothing is copied when a long label was detected or no list is attached. If
        /// committing the grid throws, the message is shown and the method returns.
        /// </summary>
        private void SaveCurrLabels()
        {
            try
            {
                // Commits any pending cell edit into m_dataTable before the rows are read.
                this.dgLabels.UpdateData();
            }
            catch (Exception exception1)
            {
                Utils.MsgBox(exception1.Message);
                return;
            }
            if (!this.m_longLabelDetected && (this.m_ioLabelList != null))
            {
                DataRow row;
                SIOLabel label;
                string str;
                string str2;
                int num = 0;
                if (0 < this.m_dataTable.Rows.Count)
                {
                    do
                    {
                        row = this.m_dataTable.Rows[num];
                        // A cell that was never filled holds DBNull and is treated as an empty
                        // string.
                        if (Convert.IsDBNull(row["Label"]))
                        {
                            str2 = "";
                        }
                        else
                        {
                            str2 = (string) row["Label"];
                        }
                        if (Convert.IsDBNull(row["Description"]))
                        {
                            str = "";
                        }
                        else
                        {
                            str = (string) row["Description"];
                        }
                        int index = (int) row["Index"];
                        if ((str2 == "") && (str == ""))
                        {
                            // Only the first entry with this address is removed. The break leaves
                            // the foreach right after Remove, because continuing to enumerate a
                            // List after changing it would throw.
                            foreach (SIOLabel label2 in this.m_ioLabelList)
                            {
                                if (label2.Index == index)
                                {
                                    this.m_ioLabelList.Remove(label2);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            bool found = false;
                            foreach (SIOLabel label3 in this.m_ioLabelList)
                            {
                                if (label3.Index == index)
                                {
                                    label3.Label = str2;
                                    label3.Description = str;
                                    found = true;
                                    break;
                                }
                            }
                            // New entries are appended, so the list order follows insertion, not
                            // address.
                            if (!found)
                            {
                                label = new SIOLabel();
                                label.Index = index;
                                label.Label = str2;
                                label.Description = str;
                                this.m_ioLabelList.Add(label);
                            }
                        }
                        num++;
                    }
                    while (num < this.m_dataTable.Rows.Count);
                }
            }
        }

        /// <summary>
        /// A read-only project gets the read-only suffix instead of the change marker. Otherwise "
        /// *" is appended while IOLabelsChanged is true.
        /// </summary>
        private void SetCaption()
        {
            string caption = CCaptions.GetCaption(0x63c);
            CProject project = this.AppMain.Project;
            if (project.ReadOnly)
            {
                caption = caption + " " + CCaptions.GetCaption(0x7ba);
            }
            else if (project.IOLabelsChanged)
            {
                caption = caption + " *";
            }
            this.Text = caption;
        }

        /// <summary>
        /// Called after every grid edit, cut and paste. Clearing m_longLabelDetected lets the next
        /// save try again once an over-long label has been fixed. The project is marked changed,
        /// and the save and restore commands are enabled.
        /// </summary>
        private void SetChanged()
        {
            this.m_longLabelDetected = false;
            this.AppMain.Project.IOLabelsChanged = true;
            this.AppMain.Project.Changed = true;
            this.AppMain.EnableGUICommand("FileSave", true);
            this.AppMain.EnableGUICommand("FileRestore", true);
            this.AppMain.UpdateSaveAllButtons();
            this.SetCaption();
        }

        /// <summary>
        /// Cut and Copy are available when rows are selected, or while editing when the cell has
        /// selected text. Paste needs the form not minimised and the clipboard format that fits the
        /// current mode: SPELIOLABELS with rows selected, plain text otherwise. This runs after
        /// selection changes and after each mouse or key release in the cell editor.
        /// </summary>
        private void UpdateEditMenu()
        {
            bool flag;
            bool flag2;
            bool flag3;
            flag3 = this.dgLabels.Selected.Rows.Count > 0;
            if (flag3)
            {
                flag = true;
            }
            else if ((this.dgLabels.CurrentState & Infragistics.Win.UltraWinGrid.UltraGridState.InEdit) == Infragistics.Win.UltraWinGrid.UltraGridState.InEdit)
            {
                flag = this.dgLabels.ActiveCell.SelText != "";
            }
            else
            {
                flag = false;
            }
            this.AppMain.EnableGUICommand("EditCut", flag);
            this.AppMain.EnableGUICommand("EditCopy", flag);
            if (base.WindowState == FormWindowState.Minimized)
            {
                flag2 = false;
            }
            else if (flag3)
            {
                flag2 = Clipboard.ContainsData("SPELIOLABELS");
            }
            else
            {
                int num;
                if (Clipboard.ContainsData(DataFormats.Text))
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
                flag2 = num != 0;
            }
            this.AppMain.EnableGUICommand("EditPaste", flag2);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool ValidateActiveCell()
        {
            if (this.dgLabels.ActiveCell == null)
            {
                return true;
            }
            if (this.dgLabels.ActiveCell.Column.Index == 1)
            {
                char[] chArray;
                char ch;
                int num2;
                string text = this.dgLabels.ActiveCell.Text;
                // An empty label is allowed. If the description is empty as well, SaveCurrLabels
                // removes the entry for that address.
                if (string.IsNullOrEmpty(text))
                {
                    return true;
                }
                if (!this.m_closeWithoutSave && (text.Length > 0x20))
                {
                    Utils.MsgBox(CCaptions.GetCaption(0x15d));
                    this.m_longLabelDetected = true;
                    return false;
                }
                chArray = text.ToCharArray();
                for (num2 = 0; num2 < text.Length; num2++)
                {
                    bool invalid;
                    ch = chArray[num2];
                    // Language 1 uses the Unicode letter and digit rules of char; other languages
                    // use Utils.IsAlphaNumeric.
                    if (ecCore.LangID == 1)
                    {
                        invalid = ((num2 == 0) && char.IsDigit(ch)) || (!char.IsLetterOrDigit(ch) && (ch != '_'));
                    }
                    else
                    {
                        invalid = ((num2 == 0) && char.IsDigit(ch)) || (!Utils.IsAlphaNumeric(ch) && (ch != '_'));
                    }
                    if (invalid)
                    {
                        Utils.MsgBox(CCaptions.GetCaption(0xc0b));
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Enables the main window's commands for this form. Save and Restore follow
        /// IOLabelsChanged, and the edit commands are recomputed from the grid's state.
        /// </summary>
        private void frmIOLabels_Activated(object sender, EventArgs e)
        {
            ecCore appMain;
            this.AppMain.EnableGUICommand("FileClose", true);
            appMain = this.AppMain;
            appMain.EnableGUICommand("FileSave", appMain.Project.IOLabelsChanged);
            appMain = this.AppMain;
            appMain.EnableGUICommand("FileRestore", appMain.Project.IOLabelsChanged);
            this.AppMain.EnableGUICommand("EditSelectAll", true);
            this.UpdateEditMenu();
        }

        /// <summary>
        /// Turns off every command that the Activated handler and UpdateEditMenu turn on.
        /// </summary>
        private void frmIOLabels_Deactivate(object sender, EventArgs e)
        {
            this.AppMain.EnableGUICommand("FileClose", false);
            this.AppMain.EnableGUICommand("FileSave", false);
            this.AppMain.EnableGUICommand("FileRestore", false);
            this.AppMain.EnableGUICommand("EditCopy", false);
            this.AppMain.EnableGUICommand("EditCut", false);
            this.AppMain.EnableGUICommand("EditPaste", false);
            this.AppMain.EnableGUICommand("EditSelectAll", false);
        }

        /// <summary>
        /// Clears the editor's m_init. After a discard-on-close, it reloads the project's labels,
        /// which drops the edits that SaveCurrLabels had already written into the project lists.
        /// </summary>
        private void frmIOLabels_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Editor.m_init = false;
            if (this.m_loadProjectLabels)
            {
                this.m_loadProjectLabels = false;
                int errorCode = -1;
                this.AppMain.Project.LoadIOLabels(ref errorCode);
                this.AppMain.UpdateSaveAllButtons();
            }
        }

        /// <summary>
        /// Order matters here. The table and draw filter must exist before InitGrid binds the
        /// table, and InitGrid must run before InitTree because InitTree's final selection triggers
        /// LoadGrid. m_loading stays true until the end, so the explicit Resize call lays out the
        /// controls without recording any window geometry.
        /// </summary>
        private void frmIOLabels_Load(object sender, EventArgs e)
        {
            this.m_loadProjectLabels = false;
            this.m_helpID = EHelpID.ToolsIoLabels;
            this.m_dataTable = new System.Data.DataTable("TableLabels");
            this.m_dgDrawFilter = new MyGridDrawFilter();
            this.SetCaption();
            // Adjusts the tree width for the language and moves the grid by the same amount.
            // Language 3 is 8 pixels wider, languages 1, 4 and 5 keep the designer width, and all
            // others are 10 pixels narrower.
            switch (ecCore.LangID)
            {
                case 3:
                    this.treeIO.Width += 8;
                    this.dgLabels.Left += 8;
                    break;

                case 1:
                case 4:
                case 5:
                    break;

                default:
                    this.treeIO.Width -= 10;
                    this.dgLabels.Left -= 10;
                    break;
            }
            Utils.MyPerformScaling(this);
            this.m_closeWithoutSave = false;
            this.m_longLabelDetected = false;
            this.InitGrid();
            this.InitTree();
            this.frmIOLabels_Resize(sender, e);
            this.m_loading = false;
        }

        /// <summary>
        /// Records the window bounds in the project only in the normal state, so minimised or
        /// maximised placements never replace the stored bounds.
        /// </summary>
        private void frmIOLabels_Move(object sender, EventArgs e)
        {
            if (!base.Disposing && (!this.m_loading && (this.WindowState == FormWindowState.Normal)))
            {
                this.AppMain.Project.IOLabelEditorWindow.Left = base.Left;
                this.AppMain.Project.IOLabelEditorWindow.Top = base.Top;
                this.AppMain.Project.IOLabelEditorWindow.Width = base.Width;
                this.AppMain.Project.IOLabelEditorWindow.Height = base.Height;
            }
        }

        /// <summary>
        /// Keeps a 4-pixel margin. The tree fills the client height minus 8, and the grid starts 4
        /// pixels right of the tree and fills the rest of the width. Example: a tree at left 4 with
        /// width 156 in a client 574 wide gives the grid x 164 and width 574 - 4 - 164 = 406.
        /// </summary>
        private void frmIOLabels_Resize(object sender, EventArgs e)
        {
            if (!base.Disposing)
            {
                int num;
                Size size;
                Point point;
                Rectangle rectangle2;
                Rectangle rectangle = base.ClientRectangle;
                this.treeIO.Height = rectangle.Height - 8;
                num = (this.treeIO.Width + this.treeIO.Left) + 4;
                point = new Point(num, 4);
                this.dgLabels.Location = point;
                rectangle2 = base.ClientRectangle;
                size = new Size((rectangle2.Width - 4) - num, this.treeIO.Height);
                this.dgLabels.Size = size;
                if (!this.m_loading)
                {
                    if (this.WindowState == FormWindowState.Normal)
                    {
                        this.AppMain.Project.IOLabelEditorWindow.Left = base.Left;
                        this.AppMain.Project.IOLabelEditorWindow.Top = base.Top;
                        this.AppMain.Project.IOLabelEditorWindow.Width = base.Width;
                        this.AppMain.Project.IOLabelEditorWindow.Height = base.Height;
                    }
                    // The window state is stored even when it is not normal, unlike the bounds
                    // above.
                    this.AppMain.Project.IOLabelEditorWindow.WinState = this.WindowState;
                }
            }
        }

        /// <summary>
        /// Prompts only when the user closes the form, or the MDI parent closes outside a system
        /// shutdown, and only if labels changed and the editor does not already allow closing
        /// without saving. Cancel aborts the close and clears the project's close-without-save
        /// state. Yes saves. No marks the form to reload the project labels when closed and turns
        /// off the long-label check. The window state is stored for every close of those two kinds.
        /// </summary>
        private void frmIOLabels_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((e.CloseReason == CloseReason.UserClosing) || ((e.CloseReason == CloseReason.MdiFormClosing) && !ecCore.ShutdownBySystem))
            {
                if (this.AppMain.Project.IOLabelsChanged && !this.Editor.CanCloseWithoutSave)
                {
                    DialogResult result = Utils.AskYesNoCancel(CCaptions.GetCaption(0x409));
                    if (result == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        this.AppMain.Project.ClearCloseWithoutSave();
                    }
                    else if (result == DialogResult.Yes)
                    {
                        this.Save();
                        this.AppMain.UpdateSaveAllButtons();
                    }
                    else if (result == DialogResult.No)
                    {
                        this.m_loadProjectLabels = true;
                        this.m_closeWithoutSave = true;
                        this.Editor.CanCloseWithoutSave = true;
                    }
                }
                this.AppMain.Project.IOLabelEditorWindow.WinState = this.WindowState;
            }
        }

        private void dgLabels_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            this.UpdateEditMenu();
        }

        /// <summary>
        /// IME input is allowed in the Label and Description cells and turned off for the read-only
        /// Index column.
        /// </summary>
        private void dgLabels_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            if ((e.Cell.Column.Index == 1) || (e.Cell.Column.Index == 2))
            {
                this.dgLabels.ImeMode = ImeMode.Inherit;
            }
            else
            {
                this.dgLabels.ImeMode = ImeMode.Disable;
            }
        }

        /// <summary>
        /// Cancelling here keeps an invalid label out of m_dataTable.
        /// </summary>
        private void dgLabels_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
        {
            if (!this.ValidateActiveCell())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Every attempt to start editing goes through EditAllowed, so monitor mode, running tasks
        /// or a read-only project block editing with a message.
        /// </summary>
        private void dgLabels_BeforeEnterEditMode(object sender, CancelEventArgs e)
        {
            if (!this.EditAllowed())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Cancelling keeps the editor open on an invalid label, so the user can correct it in
        /// place.
        /// </summary>
        private void dgLabels_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            if (!this.ValidateActiveCell())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Fires as the cell text changes, so the project counts as changed from the first
        /// keystroke, before the value is committed.
        /// </summary>
        private void dgLabels_CellChange(object sender, CellEventArgs e)
        {
            this.SetChanged();
        }

        /// <summary>
        /// The grid hosts a separate editor control while a cell is being edited. Hooking its
        /// MouseUp and KeyUp lets changes to the text selection refresh the Cut and Copy commands.
        /// </summary>
        private void dgLabels_ControlAdded(object sender, ControlEventArgs e)
        {
            e.Control.MouseUp += new MouseEventHandler(this.dgLabels_EditMouseUp);
            e.Control.KeyUp += new KeyEventHandler(this.dgLabels_EditKeyUp);
        }

        /// <summary>
        /// Unhooks the same handlers, so an editor control added again later is not subscribed
        /// twice.
        /// </summary>
        private void dgLabels_ControlRemoved(object sender, ControlEventArgs e)
        {
            e.Control.MouseUp -= new MouseEventHandler(this.dgLabels_EditMouseUp);
            e.Control.KeyUp -= new KeyEventHandler(this.dgLabels_EditKeyUp);
        }

        private void dgLabels_EditKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.UpdateEditMenu();
        }

        private void dgLabels_EditMouseUp(object sender, MouseEventArgs e)
        {
            this.UpdateEditMenu();
        }

        /// <summary>
        /// While a cell is being edited, Page Up, Page Down, Up and Down are taken from the editor.
        /// Each key leaves edit mode, moves a cell or a page up or down, and enters edit mode
        /// again, so the user can keep typing from row to row.
        /// </summary>
        private void dgLabels_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if ((this.dgLabels.CurrentState & Infragistics.Win.UltraWinGrid.UltraGridState.InEdit) == Infragistics.Win.UltraWinGrid.UltraGridState.InEdit)
            {
                switch (e.KeyCode)
                {
                    case Keys.PageUp:
                        e.Handled = true;
                        this.dgLabels.PerformAction(UltraGridAction.ExitEditMode, false, false);
                        this.dgLabels.PerformAction(UltraGridAction.PageUpCell, false, false);
                        this.dgLabels.PerformAction(UltraGridAction.EnterEditMode, false, false);
                        break;

                    case Keys.PageDown:
                        e.Handled = true;
                        this.dgLabels.PerformAction(UltraGridAction.ExitEditMode, false, false);
                        this.dgLabels.PerformAction(UltraGridAction.PageDownCell, false, false);
                        this.dgLabels.PerformAction(UltraGridAction.EnterEditMode, false, false);
                        break;

                    case Keys.Up:
                        e.Handled = true;
                        this.dgLabels.PerformAction(UltraGridAction.ExitEditMode, false, false);
                        this.dgLabels.PerformAction(UltraGridAction.AboveCell, false, false);
                        this.dgLabels.PerformAction(UltraGridAction.EnterEditMode, false, false);
                        break;

                    case Keys.Down:
                        e.Handled = true;
                        this.dgLabels.PerformAction(UltraGridAction.ExitEditMode, false, false);
                        this.dgLabels.PerformAction(UltraGridAction.BelowCell, false, false);
                        this.dgLabels.PerformAction(UltraGridAction.EnterEditMode, false, false);
                        break;
                }
            }
        }

        /// <summary>
        /// Enter moves editing to the Label cell of the next row, unless the active row is the last
        /// one. While the Label column is being edited, typed characters that break the label rules
        /// are replaced by NUL, which discards them.
        /// </summary>
        private void dgLabels_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.dgLabels.ActiveRow != null)
            {
                int num2;
                if (e.KeyChar == '\r')
                {
                    int num = this.dgLabels.Rows.Count - 1;
                    if (this.dgLabels.ActiveRow.Index < num)
                    {
                        this.dgLabels.ActiveRow = this.dgLabels.Rows[this.dgLabels.ActiveRow.Index + 1];
                        this.dgLabels.ActiveCell = this.dgLabels.ActiveRow.Cells["Label"];
                        this.dgLabels.PerformAction(UltraGridAction.EnterEditMode, false, false);
                    }
                }
                if ((this.dgLabels.CurrentState & Infragistics.Win.UltraWinGrid.UltraGridState.InEdit) == Infragistics.Win.UltraWinGrid.UltraGridState.InEdit)
                {
                    num2 = this.dgLabels.ActiveCell.Column.Index;
                    switch (e.KeyChar)
                    {
                        // Ctrl+C, Backspace, Ctrl+V and Ctrl+X arrive as these control characters,
                        // and they pass through without filtering.
                        case '\x0003':
                        case '\b':
                        case '\x0016':
                        case '\x0018':
                            return;
                    }
                    if (num2 == 1)
                    {
                        char keyChar = e.KeyChar;
                        string str = keyChar.ToString();
                        if (Utils.DefaultLangID == 1)
                        {
                            // SelStart 0 means the caret is at the start, so the typed character
                            // would become the first one and must be a letter.
                            if (this.dgLabels.ActiveCell.SelStart == 0)
                            {
                                if (!char.IsLetter(e.KeyChar))
                                {
                                    e.KeyChar = '\0';
                                }
                            }
                            else if (!char.IsLetterOrDigit(e.KeyChar) && (str != "_"))
                            {
                                e.KeyChar = '\0';
                            }
                        }
                        else if (this.dgLabels.ActiveCell.SelStart == 0)
                        {
                            if (!Utils.IsAlpha(e.KeyChar))
                            {
                                e.KeyChar = '\0';
                            }
                        }
                        else if (!Utils.IsAlphaNumeric(e.KeyChar) && (str != "_"))
                        {
                            e.KeyChar = '\0';
                        }
                        else if (this.dgLabels.ActiveCell.Text.Length >= 0x20)
                        {
                            e.KeyChar = '\0';
                        }
                    }
                }
            }
        }

        private void dgLabels_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Every tree selection, including the ones set in code by InitTree and ShowLabel, reloads
        /// the grid. LoadGrid saves the previous view first.
        /// </summary>
        private void treeIO_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.LoadGrid();
        }
    }
}

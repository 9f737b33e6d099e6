// Stands in for AxPropGrid70.AxPropGrid, the ActiveX property grid (PropGrid70 OCX): a working
// replacement over a WinForms DataGridView. Each row is one property with a name, a value and
// units. Rows are 0-based; row -1 means the current row. A value is changed by the user through an
// edit box or a drop-down list whose choices the owner supplies through LoadPropChoice; the owner
// accepts or refuses each change in VerifyChoice.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PropGrid70;

namespace AxPropGrid70
{
    /// <summary>
    /// Derives from UserControl, not from AxHost as a generated ActiveX wrapper does, so no COM
    /// control is ever created and every member works on the DataGridView.
    /// </summary>
    public class AxPropGrid : UserControl, ISupportInitialize
    {
        private class SProp
        {
            public string Name = "";
            public string Value = "";
            public string Units = "";
            public pgValueStyle ValueStyle;
            public pgEditStyle EditStyle;
            public int MaxChars;
            public string SpecialChars = "";
            public Color NameColor = SystemColors.WindowText;
            public Color ValueColor = SystemColors.WindowText;
            public bool IsParent;
            public bool IsChild;
            public bool Changed;
            public bool IsDefault;
            public List<string> Choices = new List<string>();
        }

        private readonly DataGridView m_grid;
        private readonly List<SProp> m_props = new List<SProp>();
        private TextBox m_textEditor;
        private ComboBox m_listEditor;
        private Button m_button;
        private int m_editRow = -1;
        private bool m_committing;
        private bool m_showChanges;
        private bool m_allowRedraw = true;
        private string m_fontName = "Microsoft Sans Serif";
        private int m_fontSize = 8;
        private string m_titleFontName = "Microsoft Sans Serif";
        private int m_titleFontSize = 8;

        public event _DPropGridEvents_VerifyChoiceEventHandler VerifyChoice;
        public event _DPropGridEvents_LoadPropChoiceEventHandler LoadPropChoice;
        public event _DPropGridEvents_BtnClickEventHandler BtnClick;
        public event _DPropGridEvents_KeyPressEventHandler KeyPressEvent;
        public event _DPropGridEvents_KeyDownEventHandler KeyDownEvent;
        public event _DPropGridEvents_KeyUpEventHandler KeyUpEvent;
        public event _DPropGridEvents_MouseDownEventHandler MouseDownEvent;
        public event EventHandler ClickEvent;
        public event EventHandler DblClick;

        public AxPropGrid()
        {
            m_grid = new DataGridView();
            m_grid.Dock = DockStyle.Fill;
            m_grid.AllowUserToAddRows = false;
            m_grid.AllowUserToDeleteRows = false;
            m_grid.AllowUserToResizeRows = false;
            m_grid.AllowUserToOrderColumns = false;
            m_grid.ReadOnly = true;
            m_grid.RowHeadersVisible = false;
            m_grid.MultiSelect = false;
            m_grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            m_grid.BackgroundColor = SystemColors.Window;
            m_grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            m_grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            m_grid.RowTemplate.Height = 18;
            m_grid.Columns.Add("Name", "Name");
            m_grid.Columns.Add("Value", "Value");
            m_grid.Columns.Add("Units", "Units");
            m_grid.Columns[0].Width = 120;
            m_grid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            m_grid.Columns[2].Width = 50;
            m_grid.Columns[2].Visible = false;
            foreach (DataGridViewColumn column in m_grid.Columns)
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            m_grid.CellMouseDown += Grid_CellMouseDown;
            m_grid.CellClick += Grid_CellClick;
            m_grid.CellDoubleClick += (s, e) => DblClick?.Invoke(this, EventArgs.Empty);
            m_grid.KeyPress += (s, e) => RaiseKeyPress(e);
            m_grid.KeyDown += Grid_KeyDown;
            m_grid.KeyUp += (s, e) => KeyUpEvent?.Invoke(this, new _DPropGridEvents_KeyUpEvent((short)e.KeyCode, ShiftState(e)));
            m_grid.Scroll += (s, e) => CloseEditor(true);
            Controls.Add(m_grid);
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ApplyFonts();
        }

        #region Control properties

        /// <summary>
        /// Only stored and never read here, unlike AxHost, whose OcxState setter applies the saved
        /// state to the ActiveX control.
        /// </summary>
        public AxHost.State OcxState { get; set; }

        public new short BorderStyle
        {
            get { return (short)(base.BorderStyle == System.Windows.Forms.BorderStyle.None ? 0 : 1); }
            set { base.BorderStyle = value == 0 ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public bool AllowColumnSizing
        {
            get { return m_grid.AllowUserToResizeColumns; }
            set { m_grid.AllowUserToResizeColumns = value; }
        }

        public bool AllowRedraw
        {
            get { return m_allowRedraw; }
            set
            {
                m_allowRedraw = value;
                if (value)
                {
                    m_grid.ResumeLayout();
                    m_grid.Invalidate();
                }
                else
                    m_grid.SuspendLayout();
            }
        }

        /// <summary>Rows fill the whole height, as the grid does when this is false.</summary>
        public bool IntegralHeight { get; set; }

        public string FontName
        {
            get { return m_fontName; }
            set { m_fontName = value; ApplyFonts(); }
        }

        public int FontSize
        {
            get { return m_fontSize; }
            set { m_fontSize = value; ApplyFonts(); }
        }

        public string TitleFontName
        {
            get { return m_titleFontName; }
            set { m_titleFontName = value; ApplyFonts(); }
        }

        public int TitleFontSize
        {
            get { return m_titleFontSize; }
            set { m_titleFontSize = value; ApplyFonts(); }
        }

        public string NameTitle
        {
            get { return m_grid.Columns[0].HeaderText; }
            set { m_grid.Columns[0].HeaderText = value; }
        }

        public string ValueTitle
        {
            get { return m_grid.Columns[1].HeaderText; }
            set { m_grid.Columns[1].HeaderText = value; }
        }

        public int NameColumnWidth
        {
            get { return m_grid.Columns[0].Width; }
            set { m_grid.Columns[0].Width = Math.Max(value, 2); }
        }

        public bool ShowUnits
        {
            get { return m_grid.Columns[2].Visible; }
            set { m_grid.Columns[2].Visible = value; }
        }

        /// <summary>Values the user changed are shown in bold.</summary>
        public bool ShowChanges
        {
            get { return m_showChanges; }
            set { m_showChanges = value; RefreshAll(); }
        }

        public int RowHeight
        {
            get { return m_grid.RowTemplate.Height; }
        }

        /// <summary>Number of rows the grid shows; setting it sizes the control to fit them.</summary>
        public int VisibleRows
        {
            get { return Math.Max(0, (ClientSize.Height - m_grid.ColumnHeadersHeight) / RowHeight); }
            set { Height = m_grid.ColumnHeadersHeight + Math.Max(value, 1) * RowHeight + (Height - ClientSize.Height); }
        }

        /// <summary>Position of the current row among the rows shown.</summary>
        public int VisibleRow
        {
            get
            {
                int row = Row;
                if (row < 0)
                    return -1;
                return row - Math.Max(m_grid.FirstDisplayedScrollingRowIndex, 0);
            }
        }

        /// <summary>The current row, or -1 when none is selected.</summary>
        public int Row
        {
            get { return m_grid.CurrentCell == null ? -1 : m_grid.CurrentCell.RowIndex; }
            set
            {
                CloseEditor(true);
                if (value < 0 || value >= m_grid.Rows.Count)
                {
                    m_grid.ClearSelection();
                    m_grid.CurrentCell = null;
                }
                else
                    m_grid.CurrentCell = m_grid.Rows[value].Cells[1];
            }
        }

        #endregion

        #region Properties of the rows

        public int AddProperty(string name, string value)
        {
            return AddProperty(name, value, pgValueStyle.pgValueText);
        }

        public int AddProperty(string name, string value, pgValueStyle valueStyle)
        {
            SProp prop = new SProp();
            prop.Name = name ?? "";
            prop.Value = value ?? "";
            prop.ValueStyle = valueStyle;
            m_props.Add(prop);
            int index = m_grid.Rows.Add();
            RefreshRow(index);
            return index;
        }

        public void RemoveAllProps()
        {
            CloseEditor(false);
            m_props.Clear();
            m_grid.Rows.Clear();
        }

        /// <summary>Fills the row's choice list: the owner supplies each of the count choices in LoadPropChoice.</summary>
        public void set_Choices(int row, int count)
        {
            SProp prop = Prop(row);
            row = RowIndex(row);
            prop.Choices.Clear();
            for (int n = 0; n < count; n++)
            {
                _DPropGridEvents_LoadPropChoiceEvent e = new _DPropGridEvents_LoadPropChoiceEvent(row, n, "");
                LoadPropChoice?.Invoke(this, e);
                prop.Choices.Add(e.choice ?? "");
            }
            if (m_listEditor != null && m_editRow == row)
            {
                m_listEditor.Items.Clear();
                m_listEditor.Items.AddRange(prop.Choices.ToArray());
                m_listEditor.SelectedIndex = prop.Choices.IndexOf(prop.Value);
            }
        }

        public string get_Name(int row)
        {
            return Prop(row).Name;
        }

        public string get_Value(int row)
        {
            return Prop(row).Value;
        }

        public void set_Value(int row, string value)
        {
            Prop(row).Value = value ?? "";
            RefreshRow(RowIndex(row));
        }

        /// <summary>Sets a value as if the user had entered it: the owner verifies it first.</summary>
        public void set_UserValue(int row, string value)
        {
            Commit(RowIndex(row), value ?? "");
        }

        public pgValueStyle get_ValueStyle(int row)
        {
            return Prop(row).ValueStyle;
        }

        public void set_ValueStyle(int row, pgValueStyle style)
        {
            Prop(row).ValueStyle = style;
            RefreshRow(RowIndex(row));
        }

        public void set_ValueEditStyle(int row, pgEditStyle style)
        {
            Prop(row).EditStyle = style;
        }

        public void set_ValueMaxChars(int row, int maxChars)
        {
            Prop(row).MaxChars = maxChars;
        }

        public void set_ValueSpecialChars(int row, string chars)
        {
            Prop(row).SpecialChars = chars ?? "";
        }

        public string get_ValueUnits(int row)
        {
            return Prop(row).Units;
        }

        public void set_ValueUnits(int row, string units)
        {
            Prop(row).Units = units ?? "";
            RefreshRow(RowIndex(row));
        }

        public void set_NameForeColor(int row, uint oleColor)
        {
            Prop(row).NameColor = ColorTranslator.FromOle((int)oleColor);
            RefreshRow(RowIndex(row));
        }

        public void set_ValueForeColor(int row, uint oleColor)
        {
            Prop(row).ValueColor = ColorTranslator.FromOle((int)oleColor);
            RefreshRow(RowIndex(row));
        }

        public void set_IsParent(int row, bool isParent)
        {
            Prop(row).IsParent = isParent;
            RefreshRow(RowIndex(row));
        }

        public void set_IsChild(int row, bool isChild)
        {
            Prop(row).IsChild = isChild;
            RefreshRow(RowIndex(row));
        }

        public void set_ValueChanged(int row, bool changed)
        {
            Prop(row).Changed = changed;
            RefreshRow(RowIndex(row));
        }

        public void set_ValueIsDefault(int row, bool isDefault)
        {
            Prop(row).IsDefault = isDefault;
        }

        public void ClearChanges()
        {
            foreach (SProp prop in m_props)
                prop.Changed = false;
            RefreshAll();
        }

        /// <summary>Ends an edit in progress. False when the owner refused the value, which then stays in the editor.</summary>
        public bool ValidateEdit()
        {
            if (m_textEditor == null)
                return true;
            return CommitEditor();
        }

        public int GetRowFromXY(int x, int y)
        {
            return m_grid.HitTest(x, y).RowIndex;
        }

        #endregion

        #region ISupportInitialize

        /// <summary>
        /// BeginInit and EndInit do nothing here, unlike AxHost, whose EndInit completes
        /// initialization and can create the ActiveX control.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        #endregion

        #region Display

        private int RowIndex(int row)
        {
            return row < 0 ? Row : row;
        }

        private SProp Prop(int row)
        {
            return m_props[RowIndex(row)];
        }

        private void ApplyFonts()
        {
            m_grid.DefaultCellStyle.Font = new Font(m_fontName, Math.Max(m_fontSize, 1));
            m_grid.ColumnHeadersDefaultCellStyle.Font = new Font(m_titleFontName, Math.Max(m_titleFontSize, 1));
            m_grid.RowTemplate.Height = m_grid.DefaultCellStyle.Font.Height + 5;
            foreach (DataGridViewRow row in m_grid.Rows)
                row.Height = m_grid.RowTemplate.Height;
            RefreshAll();
        }

        private void RefreshAll()
        {
            for (int i = 0; i < m_props.Count; i++)
                RefreshRow(i);
        }

        private void RefreshRow(int index)
        {
            if (index < 0 || index >= m_props.Count || index >= m_grid.Rows.Count)
                return;
            SProp prop = m_props[index];
            DataGridViewRow row = m_grid.Rows[index];
            row.Cells[0].Value = (prop.IsChild ? "    " : "") + prop.Name;
            row.Cells[1].Value = prop.ValueStyle == pgValueStyle.pgValueStylePassword ? new string('*', prop.Value.Length) : prop.Value;
            row.Cells[2].Value = prop.Units;
            row.Cells[0].Style.ForeColor = prop.NameColor;
            row.Cells[1].Style.ForeColor = prop.ValueColor;
            Font font = m_grid.DefaultCellStyle.Font;
            row.Cells[0].Style.Font = prop.IsParent ? new Font(font, FontStyle.Bold) : null;
            row.Cells[1].Style.Font = m_showChanges && prop.Changed ? new Font(font, FontStyle.Bold) : null;
        }

        #endregion

        #region Editing

        private static short ShiftState(KeyEventArgs e)
        {
            return (short)((e.Shift ? 1 : 0) | (e.Control ? 2 : 0) | (e.Alt ? 4 : 0));
        }

        private void RaiseKeyPress(KeyPressEventArgs e)
        {
            KeyPressEvent?.Invoke(this, new _DPropGridEvents_KeyPressEvent((short)e.KeyChar));
        }

        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            KeyDownEvent?.Invoke(this, new _DPropGridEvents_KeyDownEvent((short)e.KeyCode, ShiftState(e)));
            if ((e.KeyCode == Keys.Enter || e.KeyCode == Keys.F2) && Row >= 0)
            {
                e.Handled = true;
                ClickEvent?.Invoke(this, EventArgs.Empty);
                OpenEditor(Row);
            }
        }

        private void Grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            short button = (short)(e.Button == MouseButtons.Left ? 1 : e.Button == MouseButtons.Right ? 2 : e.Button == MouseButtons.Middle ? 4 : 0);
            Rectangle cell = e.RowIndex >= 0 && e.ColumnIndex >= 0 ? m_grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false) : Rectangle.Empty;
            short shift = (short)(((ModifierKeys & Keys.Shift) != 0 ? 1 : 0) | ((ModifierKeys & Keys.Control) != 0 ? 2 : 0) | ((ModifierKeys & Keys.Alt) != 0 ? 4 : 0));
            MouseDownEvent?.Invoke(this, new _DPropGridEvents_MouseDownEvent(button, shift, cell.X + e.X, cell.Y + e.Y));
        }

        private void Grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            CloseEditor(true);
            ClickEvent?.Invoke(this, EventArgs.Empty);
            if (e.ColumnIndex == 1)
                OpenEditor(e.RowIndex);
        }

        private void OpenEditor(int row)
        {
            if (!Enabled || row < 0 || row >= m_props.Count)
                return;
            SProp prop = m_props[row];
            Rectangle rect = m_grid.GetCellDisplayRectangle(1, row, false);
            if (rect.Height == 0)
                return;
            rect.Offset(m_grid.Location);
            m_editRow = row;
            switch (prop.ValueStyle)
            {
                case pgValueStyle.pgValueList:
                    m_listEditor = new ComboBox();
                    m_listEditor.DropDownStyle = ComboBoxStyle.DropDownList;
                    m_listEditor.Font = m_grid.DefaultCellStyle.Font;
                    m_listEditor.Items.AddRange(prop.Choices.ToArray());
                    m_listEditor.SelectedIndex = prop.Choices.IndexOf(prop.Value);
                    m_listEditor.Bounds = rect;
                    m_listEditor.SelectionChangeCommitted += (s, e) => Commit(m_editRow, m_listEditor.Text);
                    m_listEditor.KeyPress += (s, e) => RaiseKeyPress(e);
                    m_listEditor.Leave += (s, e) => CloseEditor(false);
                    Controls.Add(m_listEditor);
                    m_listEditor.BringToFront();
                    m_listEditor.Focus();
                    m_listEditor.DroppedDown = true;
                    break;
                case pgValueStyle.pgValueButton:
                    AddButton(rect, row);
                    break;
                case pgValueStyle.pgValueText:
                case pgValueStyle.pgValueNumeric:
                case pgValueStyle.pgValueButtonText:
                case pgValueStyle.pgValueStylePassword:
                    if (prop.ValueStyle == pgValueStyle.pgValueButtonText)
                    {
                        AddButton(rect, row);
                        rect.Width -= m_button.Width;
                    }
                    m_textEditor = new TextBox();
                    m_textEditor.BorderStyle = System.Windows.Forms.BorderStyle.None;
                    m_textEditor.Font = m_grid.DefaultCellStyle.Font;
                    m_textEditor.Text = prop.Value;
                    m_textEditor.UseSystemPasswordChar = prop.ValueStyle == pgValueStyle.pgValueStylePassword;
                    if (prop.MaxChars > 0)
                        m_textEditor.MaxLength = prop.MaxChars;
                    m_textEditor.Bounds = new Rectangle(rect.X + 2, rect.Y + 1, rect.Width - 3, rect.Height - 2);
                    m_textEditor.KeyPress += TextEditor_KeyPress;
                    m_textEditor.KeyDown += TextEditor_KeyDown;
                    m_textEditor.Leave += (s, e) => { if (!m_committing && m_textEditor != null) CommitEditor(); };
                    Controls.Add(m_textEditor);
                    m_textEditor.BringToFront();
                    m_textEditor.Focus();
                    m_textEditor.SelectAll();
                    break;
            }
        }

        private void AddButton(Rectangle rect, int row)
        {
            m_button = new Button();
            m_button.Text = "...";
            m_button.Bounds = new Rectangle(rect.Right - rect.Height - 4, rect.Y, rect.Height + 4, rect.Height);
            m_button.Click += (s, e) =>
            {
                int propNum = m_editRow;
                if (m_textEditor != null && !CommitEditor())
                    return;
                CloseEditor(false);
                BtnClick?.Invoke(this, new _DPropGridEvents_BtnClickEvent(propNum));
            };
            Controls.Add(m_button);
            m_button.BringToFront();
        }

        private void TextEditor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = e.SuppressKeyPress = true;
                if (CommitEditor())
                    m_grid.Focus();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = e.SuppressKeyPress = true;
                CloseEditor(false);
                m_grid.Focus();
            }
        }

        /// <summary>Lets through only the characters the row's edit style allows.</summary>
        private void TextEditor_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            SProp prop = m_props[m_editRow];
            if (!char.IsControl(c) && prop.SpecialChars.IndexOf(c) < 0)
            {
                bool ok;
                switch (prop.EditStyle)
                {
                    case pgEditStyle.pgEditPosInteger:
                        ok = char.IsDigit(c);
                        break;
                    case pgEditStyle.pgEditInteger:
                        ok = char.IsDigit(c) || c == '-';
                        break;
                    case pgEditStyle.pgEditPosFloat:
                        ok = char.IsDigit(c) || c == '.';
                        break;
                    case pgEditStyle.pgEditFloat:
                        ok = char.IsDigit(c) || c == '.' || c == '-';
                        break;
                    default:
                        ok = true;
                        break;
                }
                if (!ok)
                {
                    e.Handled = true;
                    return;
                }
            }
            RaiseKeyPress(e);
        }

        private bool CommitEditor()
        {
            return Commit(m_editRow, m_textEditor.Text);
        }

        /// <summary>Asks the owner to accept a new value; an accepted value is stored and marked changed.</summary>
        private bool Commit(int row, string value)
        {
            if (row < 0 || row >= m_props.Count)
                return true;
            SProp prop = m_props[row];
            bool ok = true;
            if (value != prop.Value)
            {
                m_committing = true;
                try
                {
                    _DPropGridEvents_VerifyChoiceEvent e = new _DPropGridEvents_VerifyChoiceEvent(row, value, true);
                    VerifyChoice?.Invoke(this, e);
                    ok = e.choiceOK;
                    if (ok && row < m_props.Count)
                    {
                        prop.Value = e.newChoice ?? value;
                        prop.Changed = true;
                        RefreshRow(row);
                    }
                }
                finally
                {
                    m_committing = false;
                }
            }
            if (ok)
                CloseEditor(false);
            else if (m_textEditor != null)
            {
                m_textEditor.Focus();
                m_textEditor.SelectAll();
            }
            else
                CloseEditor(false);
            return ok;
        }

        private void CloseEditor(bool commit)
        {
            if (commit && m_textEditor != null && !m_committing)
            {
                CommitEditor();
                return;
            }
            Control[] editors = { m_textEditor, m_listEditor, m_button };
            m_textEditor = null;
            m_listEditor = null;
            m_button = null;
            m_editRow = -1;
            foreach (Control editor in editors)
            {
                if (editor != null)
                {
                    Controls.Remove(editor);
                    editor.Dispose();
                }
            }
        }

        #endregion
    }
}

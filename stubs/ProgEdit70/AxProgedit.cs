// Stands in for AxProgEdit70.AxProgedit, the ActiveX program editor (ProgEdit70 OCX): a working
// replacement over a WinForms RichTextBox. Lines and columns are 1-based; line -1 means the caret
// line. Text handed in may carry the editor's colour markup "`cfN text`cf0 ".
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace AxProgEdit70
{
    /// <summary>
    /// Unlike a generated ActiveX wrapper, which derives from AxHost, this class derives from
    /// UserControl. AxHost members such as GetOcx and ContainingControl, and the hosting of a real
    /// ActiveX control, are therefore not present here.
    /// </summary>
    public class AxProgedit : UserControl, ISupportInitialize
    {
        private struct SErrorInfo
        {
            public int error;
            public int index;
            public string text;
        }

        private const int WRONG_PASSWORD = 0x29bc;

        private RichTextBox m_text;
        private Panel m_margin;
        private ToolTip m_syntaxTip;
        private bool m_loading;
        private bool m_lineDirty;
        private int m_editLine;
        private short m_pendingKey;
        private bool m_autoIndent;
        private bool m_undoEnabled = true;
        private bool m_marginIndicator = true;
        private int m_maxLineCount;
        private short m_tabSize = 4;
        private int m_borderStyle = 1;
        private int m_scrollBars = 3;
        private int m_execLine;
        private int m_errorLine;
        private int m_callLine;
        private string m_fontName = "Courier New";
        private int m_fontSize = 10;
        private bool m_fontBold;
        private bool m_fontItalic;
        private SortedSet<int> m_breakpoints = new SortedSet<int>();
        private Dictionary<int, SErrorInfo> m_errorInfo = new Dictionary<int, SErrorInfo>();

        public bool DoubleClickSelects = true;
        public bool FunctionSeparators;
        public int FontCharSet;
        public string SyntaxHelpFontName = "";
        /// <summary>
        /// OcxState is a plain field that nothing in this stub reads, so assigning it restores no
        /// settings. In an AxHost wrapper, OcxState is a property that applies the saved state to
        /// the ActiveX control.
        /// </summary>
        public AxHost.State OcxState;

        public event EventHandler Changed;
        public event EventHandler DblClick;
        public event _DProgeditEvents_FormatLineEventHandler FormatLine;
        public event _DProgeditEvents_KeyUpEventHandler KeyUpEvent;
        public event _DProgeditEvents_MouseUpEventHandler MouseUpEvent;
        public event _DProgeditEvents_KeyPressEventHandler KeyPressEvent;
        public event _DProgeditEvents_AfterKeyPressEventHandler AfterKeyPress;
        public event _DProgeditEvents_GetSyntaxListItemsEventHandler GetSyntaxListItems;

        public AxProgedit()
        {
            this.m_text = new RichTextBox();
            this.m_text.Dock = DockStyle.Fill;
            this.m_text.WordWrap = false;
            this.m_text.AcceptsTab = true;
            this.m_text.HideSelection = false;
            this.m_text.DetectUrls = false;
            this.m_margin = new Panel();
            this.m_margin.Dock = DockStyle.Left;
            this.m_margin.Width = 16;
            this.m_margin.BackColor = SystemColors.Control;
            this.m_syntaxTip = new ToolTip();
            this.Controls.Add(this.m_text);
            this.Controls.Add(this.m_margin);
            this.ApplyFont();
            this.m_text.TextChanged += new EventHandler(this.text_TextChanged);
            this.m_text.SelectionChanged += new EventHandler(this.text_SelectionChanged);
            this.m_text.KeyDown += new KeyEventHandler(this.text_KeyDown);
            this.m_text.KeyPress += new KeyPressEventHandler(this.text_KeyPress);
            this.m_text.KeyUp += new KeyEventHandler(this.text_KeyUp);
            this.m_text.MouseUp += new MouseEventHandler(this.text_MouseUp);
            this.m_text.DoubleClick += new EventHandler(this.text_DoubleClick);
            this.m_text.Leave += new EventHandler(this.text_Leave);
            this.m_text.VScroll += new EventHandler(this.text_VScroll);
            this.m_margin.Paint += new PaintEventHandler(this.margin_Paint);
            this.m_margin.MouseDown += new MouseEventHandler(this.margin_MouseDown);
        }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub. AxHost uses them to put off setting up
        /// the ActiveX control until the designer's property assignments are finished.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        // ---------------------------------------------------------------- properties

        public bool AutoIndent
        {
            get { return this.m_autoIndent; }
            set { this.m_autoIndent = value; }
        }

        public new int BorderStyle
        {
            get { return this.m_borderStyle; }
            set
            {
                this.m_borderStyle = value;
                this.m_text.BorderStyle = (value == 0) ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
            }
        }

        public int ScrollBars
        {
            get { return this.m_scrollBars; }
            set
            {
                this.m_scrollBars = value;
                switch (value)
                {
                    case 0: this.m_text.ScrollBars = RichTextBoxScrollBars.None; break;
                    case 1: this.m_text.ScrollBars = RichTextBoxScrollBars.Horizontal; break;
                    case 2: this.m_text.ScrollBars = RichTextBoxScrollBars.Vertical; break;
                    default: this.m_text.ScrollBars = RichTextBoxScrollBars.Both; break;
                }
            }
        }

        public string FontName
        {
            get { return this.m_fontName; }
            set { this.m_fontName = value; this.ApplyFont(); }
        }

        public int FontSize
        {
            get { return this.m_fontSize; }
            set { this.m_fontSize = value; this.ApplyFont(); }
        }

        public bool FontBold
        {
            get { return this.m_fontBold; }
            set { this.m_fontBold = value; this.ApplyFont(); }
        }

        public bool FontItalic
        {
            get { return this.m_fontItalic; }
            set { this.m_fontItalic = value; this.ApplyFont(); }
        }

        public short TabSize
        {
            get { return this.m_tabSize; }
            set { this.m_tabSize = value; }
        }

        public bool ReadOnly
        {
            get { return this.m_text.ReadOnly; }
            set
            {
                this.m_text.ReadOnly = value;
                this.m_text.BackColor = SystemColors.Window;
            }
        }

        public bool UndoEnabled
        {
            get { return this.m_undoEnabled; }
            set { this.m_undoEnabled = value; }
        }

        public bool MarginIndicator
        {
            get { return this.m_marginIndicator; }
            set
            {
                this.m_marginIndicator = value;
                this.m_margin.Visible = value;
            }
        }

        /// <summary>
        /// 0 means no limit; past the limit the oldest lines are dropped as text is appended.
        /// </summary>
        public int MaxLineCount
        {
            get { return this.m_maxLineCount; }
            set { this.m_maxLineCount = value; }
        }

        /// <summary>The line the task executes (yellow mark), 0 for none.</summary>
        public int ExecLine
        {
            get { return this.m_execLine; }
            set { this.m_execLine = value; this.m_margin.Invalidate(); }
        }

        /// <summary>The line of the last error (red mark), 0 for none.</summary>
        public int ErrorLine
        {
            get { return this.m_errorLine; }
            set { this.m_errorLine = value; this.m_margin.Invalidate(); }
        }

        /// <summary>The line of a caller in the call stack (green mark), 0 for none.</summary>
        public int CallLine
        {
            get { return this.m_callLine; }
            set { this.m_callLine = value; this.m_margin.Invalidate(); }
        }

        public override string Text
        {
            get { return this.m_text.Text.Replace("\n", "\r\n"); }
            set
            {
                this.SetAllText(value == null ? "" : value);
            }
        }

        public string SelText
        {
            get { return this.m_text.SelectedText.Replace("\n", "\r\n"); }
            set
            {
                if (this.m_text.ReadOnly)
                {
                    // Code may write into a read-only window (status or output), as the OCX allows.
                    this.m_text.ReadOnly = false;
                    this.m_text.SelectedText = value.Replace("\r\n", "\n");
                    this.m_text.ReadOnly = true;
                }
                else
                {
                    this.m_text.SelectedText = value.Replace("\r\n", "\n");
                }
            }
        }

        public new bool Focused
        {
            get { return this.m_text.Focused; }
        }

        public new bool Focus()
        {
            return this.m_text.Focus();
        }

        // ---------------------------------------------------------------- lines

        public int GetLineCount()
        {
            return Math.Max(1, this.m_text.Lines.Length);
        }

        public string GetLine(int lineNumber)
        {
            if (lineNumber == -1)
            {
                lineNumber = this.CurrentLine();
            }
            string[] lines = this.m_text.Lines;
            if (lineNumber < 1 || lineNumber > lines.Length)
            {
                return "";
            }
            return lines[lineNumber - 1];
        }

        public void SetLine(int lineNumber, string text)
        {
            this.ReplaceLine(lineNumber, text);
        }

        /// <summary>
        /// Shows the line from its formatted form: the markup is removed and the coloured runs are
        /// applied.
        /// </summary>
        public void SetFLine(int lineNumber, string fLineText, bool redraw)
        {
            string plain = StripMarkup(fLineText);
            if (plain != this.GetLine(lineNumber))
            {
                this.ReplaceLine(lineNumber, plain);
            }
            this.ColourLine(lineNumber, fLineText);
        }

        public void InsertLineAfter(int lineNumber)
        {
            bool wasLoading = this.m_loading;
            this.m_loading = true;
            bool ro = this.m_text.ReadOnly;
            this.m_text.ReadOnly = false;
            int count = this.m_text.Lines.Length;
            if (lineNumber >= count)
            {
                this.m_text.Select(this.m_text.TextLength, 0);
                this.m_text.SelectedText = "\n";
            }
            else
            {
                int start = this.m_text.GetFirstCharIndexFromLine(lineNumber);
                this.m_text.Select(start, 0);
                this.m_text.SelectedText = "\n";
                this.m_text.Select(start, 0);
            }
            this.m_text.ReadOnly = ro;
            this.m_loading = wasLoading;
        }

        public void DeleteAllLines()
        {
            this.m_errorInfo.Clear();
            this.SetAllText("");
        }

        /// <summary>
        /// Appends text that may carry colour markup and leaves the caret at the end.
        /// </summary>
        public void AppendText(string text)
        {
            bool wasLoading = this.m_loading;
            this.m_loading = true;
            bool ro = this.m_text.ReadOnly;
            this.m_text.ReadOnly = false;
            foreach (KeyValuePair<Color, string> run in ParseMarkup(text))
            {
                int start = this.m_text.TextLength;
                this.m_text.Select(start, 0);
                this.m_text.SelectedText = run.Value.Replace("\r\n", "\n");
                this.m_text.Select(start, this.m_text.TextLength - start);
                this.m_text.SelectionColor = run.Key;
            }
            if (this.m_maxLineCount > 0)
            {
                int extra = this.m_text.Lines.Length - this.m_maxLineCount;
                if (extra > 0)
                {
                    int cut = this.m_text.GetFirstCharIndexFromLine(extra);
                    this.m_text.Select(0, cut);
                    this.m_text.SelectedText = "";
                    this.ShiftLineData(1, -extra);
                }
            }
            this.m_text.Select(this.m_text.TextLength, 0);
            this.m_text.ScrollToCaret();
            this.m_text.ReadOnly = ro;
            this.m_loading = wasLoading;
        }

        // ---------------------------------------------------------------- caret and selection

        public void GetCurrLineCol(ref int lineNumber, ref int colNumber)
        {
            int pos = this.m_text.SelectionStart;
            int line = this.m_text.GetLineFromCharIndex(pos);
            lineNumber = line + 1;
            colNumber = pos - this.m_text.GetFirstCharIndexFromLine(line) + 1;
        }

        public void SetCurrLineCol(int lineNumber, int colNumber)
        {
            this.m_text.Select(this.CharIndex(lineNumber, colNumber), 0);
            this.m_text.ScrollToCaret();
        }

        public void CaretToMiddle()
        {
            this.m_text.ScrollToCaret();
            this.m_margin.Invalidate();
        }

        public void GetSelectLinesCols(ref int selStartLine, ref int selStartCol, ref int selEndLine, ref int selEndCol)
        {
            int start = this.m_text.SelectionStart;
            int end = start + this.m_text.SelectionLength;
            int l1 = this.m_text.GetLineFromCharIndex(start);
            int l2 = this.m_text.GetLineFromCharIndex(end);
            selStartLine = l1 + 1;
            selStartCol = start - this.m_text.GetFirstCharIndexFromLine(l1) + 1;
            selEndLine = l2 + 1;
            selEndCol = end - this.m_text.GetFirstCharIndexFromLine(l2) + 1;
        }

        public bool TextSelected()
        {
            return this.m_text.SelectionLength > 0;
        }

        public void UnSelect()
        {
            this.m_text.Select(this.m_text.SelectionStart, 0);
        }

        public void ReplaceSelection(string text)
        {
            if (!this.m_text.ReadOnly)
            {
                this.m_text.SelectedText = text.Replace("\r\n", "\n");
            }
        }

        public string GetWordAtCaret()
        {
            string line = this.GetLine(-1);
            int l = 0, c = 0;
            this.GetCurrLineCol(ref l, ref c);
            int start = Math.Min(c - 1, line.Length);
            int end = start;
            while (start > 0 && IsWordChar(line[start - 1])) start--;
            while (end < line.Length && IsWordChar(line[end])) end++;
            return line.Substring(start, end - start);
        }

        public void SelectAll()
        {
            this.m_text.SelectAll();
        }

        public void CopySelection()
        {
            if (this.m_text.SelectionLength > 0)
            {
                this.m_text.Copy();
            }
        }

        public void CutSelection()
        {
            if (!this.m_text.ReadOnly && this.m_text.SelectionLength > 0)
            {
                this.m_text.Cut();
            }
        }

        public void Paste()
        {
            if (!this.m_text.ReadOnly)
            {
                this.m_text.Paste(DataFormats.GetFormat(DataFormats.Text));
            }
        }

        public bool CanUndo()
        {
            return this.m_undoEnabled && !this.m_text.ReadOnly && this.m_text.CanUndo;
        }

        public void Undo()
        {
            if (this.CanUndo())
            {
                this.m_text.Undo();
            }
        }

        /// <summary>
        /// Searches forward from lineNumber/colNumber; on a match both are set to its start and the
        /// match is selected.
        /// </summary>
        public bool Find(string findText, ref int lineNumber, ref int colNumber, bool wholeWord, bool matchCase, short direction, bool userFind)
        {
            if (string.IsNullOrEmpty(findText))
            {
                return false;
            }
            string[] lines = this.m_text.Lines;
            StringComparison cmp = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            for (int l = Math.Max(1, lineNumber); l <= lines.Length; l++)
            {
                string line = lines[l - 1];
                int from = (l == lineNumber) ? Math.Max(0, colNumber - 1) : 0;
                while (from <= line.Length)
                {
                    int pos = line.IndexOf(findText, from, cmp);
                    if (pos < 0)
                    {
                        break;
                    }
                    bool ok = true;
                    if (wholeWord)
                    {
                        ok = (pos == 0 || !IsWordChar(line[pos - 1])) &&
                             (pos + findText.Length >= line.Length || !IsWordChar(line[pos + findText.Length]));
                    }
                    if (ok)
                    {
                        lineNumber = l;
                        colNumber = pos + 1;
                        this.m_text.Select(this.CharIndex(l, pos + 1), findText.Length);
                        this.m_text.ScrollToCaret();
                        return true;
                    }
                    from = pos + 1;
                }
            }
            return false;
        }

        // ---------------------------------------------------------------- block edits

        public void Indent(bool indent)
        {
            this.EditSelectedLines(delegate (string line)
            {
                if (indent)
                {
                    return "\t" + line;
                }
                if (line.StartsWith("\t"))
                {
                    return line.Substring(1);
                }
                int n = 0;
                while (n < this.m_tabSize && n < line.Length && line[n] == ' ') n++;
                return line.Substring(n);
            });
        }

        public void CommentBlock(bool comment)
        {
            this.EditSelectedLines(delegate (string line)
            {
                if (comment)
                {
                    return "'" + line;
                }
                string t = line.TrimStart();
                if (t.StartsWith("'"))
                {
                    int p = line.IndexOf('\'');
                    return line.Remove(p, 1);
                }
                return line;
            });
        }

        // ---------------------------------------------------------------- breakpoints and marks

        public void SetBreakpoint(int lineNumber, bool on)
        {
            if (on)
            {
                this.m_breakpoints.Add(lineNumber);
            }
            else
            {
                this.m_breakpoints.Remove(lineNumber);
            }
            this.m_margin.Invalidate();
        }

        public void ToggleBreakPoint()
        {
            int line = this.CurrentLine();
            this.SetBreakpoint(line, !this.m_breakpoints.Contains(line));
        }

        public void ClearAllBreakPoints()
        {
            this.m_breakpoints.Clear();
            this.m_margin.Invalidate();
        }

        /// <summary>
        /// Fills the caller's int array (the OCX hands back 64 slots) with the breakpoint lines;
        /// unused slots are 0.
        /// </summary>
        public void GetBreakPoints(ref object breakpoints)
        {
            int[] array = breakpoints as int[];
            if (array == null)
            {
                array = new int[64];
            }
            Array.Clear(array, 0, array.Length);
            int i = 0;
            foreach (int line in this.m_breakpoints)
            {
                if (i >= array.Length) break;
                array[i++] = line;
            }
            breakpoints = array;
        }

        public void SetErrorInfo(int lineNumber, int error, int index, string text)
        {
            SErrorInfo info;
            info.error = error;
            info.index = index;
            info.text = text;
            this.m_errorInfo[lineNumber] = info;
        }

        public void GetErrorInfo(int lineNumber, ref int error, ref int index, ref string text)
        {
            if (lineNumber == -1)
            {
                lineNumber = this.CurrentLine();
            }
            SErrorInfo info;
            if (this.m_errorInfo.TryGetValue(lineNumber, out info))
            {
                error = info.error;
                index = info.index;
                text = info.text;
            }
            else
            {
                error = 0;
                index = 0;
                text = "";
            }
        }

        // ---------------------------------------------------------------- files

        public new int Load(ref string path)
        {
            try
            {
                string text = File.ReadAllText(path, Encoding.Default);
                this.SetAllText(text);
                return 0;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        public int Save(ref string path)
        {
            try
            {
                this.FormatPendingLine();
                File.WriteAllText(path, this.Text, Encoding.Default);
                return 0;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        [DllImport("WBCommon70.dll", CharSet = CharSet.Ansi)]
        private static extern int WBCFileEncrypt(string srcPath, string destPath, string password);
        [DllImport("WBCommon70.dll", CharSet = CharSet.Ansi)]
        private static extern int WBCFileDecrypt(string srcPath, string destPath, string password);

        /// <summary>
        /// Loads a file encrypted with the common file library; a wrong password gives 0x29bc.
        /// </summary>
        public int EncryptLoad(string path, string password)
        {
            string temp = Path.GetTempFileName();
            try
            {
                if (WBCFileDecrypt(path, temp, password ?? "") == 0)
                {
                    return WRONG_PASSWORD;
                }
                return this.Load(ref temp);
            }
            finally
            {
                File.Delete(temp);
            }
        }

        public int EncryptSave(string path, string password)
        {
            string temp = Path.GetTempFileName();
            try
            {
                int err = this.Save(ref temp);
                if (err == 0 && WBCFileEncrypt(temp, path, password ?? "") == 0)
                {
                    err = 1;
                }
                return err;
            }
            finally
            {
                File.Delete(temp);
            }
        }

        // ---------------------------------------------------------------- syntax help

        /// <summary>
        /// Asks the host for the list that completes the word at the caret and offers it in a menu.
        /// </summary>
        public void RefreshSyntaxHelp()
        {
            string word = this.GetWordAtCaret();
            if (this.GetSyntaxListItems == null || word.Length == 0)
            {
                return;
            }
            _DProgeditEvents_GetSyntaxListItemsEvent e = new _DProgeditEvents_GetSyntaxListItemsEvent(word, null);
            this.GetSyntaxListItems(this, e);
            string[] items = e.list as string[];
            if (items == null || items.Length == 0)
            {
                return;
            }
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (string item in items)
            {
                string choice = item;
                menu.Items.Add(choice, null, delegate (object s, EventArgs a)
                {
                    this.SelectWordAtCaret();
                    this.ReplaceSelection(choice);
                });
            }
            Point p = this.m_text.GetPositionFromCharIndex(this.m_text.SelectionStart);
            menu.Show(this.m_text, new Point(p.X, p.Y + this.m_text.Font.Height));
        }

        /// <summary>Shows syntax help for the statement being typed, or hides it when empty.</summary>
        public void ShowSyntaxHelp(string help)
        {
            if (string.IsNullOrEmpty(help))
            {
                this.m_syntaxTip.Hide(this.m_text);
                return;
            }
            Point p = this.m_text.GetPositionFromCharIndex(this.m_text.SelectionStart);
            this.m_syntaxTip.Show(help, this.m_text, p.X, p.Y + this.m_text.Font.Height * 2, 5000);
        }

        // ---------------------------------------------------------------- internals

        private delegate string LineEdit(string line);

        private static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '$';
        }

        private int CurrentLine()
        {
            return this.m_text.GetLineFromCharIndex(this.m_text.SelectionStart) + 1;
        }

        private int CharIndex(int lineNumber, int colNumber)
        {
            string[] lines = this.m_text.Lines;
            if (lines.Length == 0)
            {
                return 0;
            }
            int line = Math.Max(1, Math.Min(lineNumber, lines.Length));
            int col = Math.Max(1, Math.Min(colNumber, lines[line - 1].Length + 1));
            return this.m_text.GetFirstCharIndexFromLine(line - 1) + col - 1;
        }

        private void ApplyFont()
        {
            FontStyle style = FontStyle.Regular;
            if (this.m_fontBold) style |= FontStyle.Bold;
            if (this.m_fontItalic) style |= FontStyle.Italic;
            try
            {
                this.m_text.Font = new Font(this.m_fontName, Math.Max(1, this.m_fontSize), style);
            }
            catch (ArgumentException)
            {
                this.m_text.Font = new Font(FontFamily.GenericMonospace, Math.Max(1, this.m_fontSize), style);
            }
        }

        private void SetAllText(string text)
        {
            bool wasLoading = this.m_loading;
            this.m_loading = true;
            this.m_text.Text = text.Replace("\r\n", "\n");
            this.m_text.ClearUndo();
            this.m_lineDirty = false;
            this.m_loading = wasLoading;
            if (this.FormatLine != null)
            {
                int count = this.m_text.Lines.Length;
                for (int i = 1; i <= count; i++)
                {
                    this.FormatOneLine(i);
                }
            }
            this.m_text.Select(0, 0);
            this.m_margin.Invalidate();
        }

        private void ReplaceLine(int lineNumber, string text)
        {
            string[] lines = this.m_text.Lines;
            if (lineNumber < 1)
            {
                return;
            }
            bool wasLoading = this.m_loading;
            this.m_loading = true;
            bool ro = this.m_text.ReadOnly;
            this.m_text.ReadOnly = false;
            int selStart = this.m_text.SelectionStart;
            int selLength = this.m_text.SelectionLength;
            if (lineNumber > lines.Length)
            {
                this.m_text.Select(this.m_text.TextLength, 0);
                this.m_text.SelectedText = new string('\n', lineNumber - Math.Max(1, lines.Length)) + text;
            }
            else
            {
                int start = this.m_text.GetFirstCharIndexFromLine(lineNumber - 1);
                this.m_text.Select(start, lines[lineNumber - 1].Length);
                this.m_text.SelectedText = text;
            }
            this.m_text.Select(Math.Min(selStart, this.m_text.TextLength), selLength);
            this.m_text.ReadOnly = ro;
            this.m_loading = wasLoading;
        }

        private void ColourLine(int lineNumber, string fLineText)
        {
            string[] lines = this.m_text.Lines;
            if (lineNumber < 1 || lineNumber > lines.Length)
            {
                return;
            }
            bool wasLoading = this.m_loading;
            this.m_loading = true;
            int selStart = this.m_text.SelectionStart;
            int selLength = this.m_text.SelectionLength;
            int pos = this.m_text.GetFirstCharIndexFromLine(lineNumber - 1);
            int end = pos + lines[lineNumber - 1].Length;
            foreach (KeyValuePair<Color, string> run in ParseMarkup(fLineText))
            {
                int len = Math.Min(run.Value.Length, end - pos);
                if (len <= 0) break;
                this.m_text.Select(pos, len);
                this.m_text.SelectionColor = run.Key;
                pos += len;
            }
            this.m_text.Select(selStart, selLength);
            this.m_loading = wasLoading;
        }

        /// <summary>
        /// Splits "`cfN text`cf0 " markup into coloured runs. After "`cfN" one separating space is
        /// dropped.
        /// </summary>
        private static List<KeyValuePair<Color, string>> ParseMarkup(string text)
        {
            List<KeyValuePair<Color, string>> runs = new List<KeyValuePair<Color, string>>();
            Color colour = ToColor(0);
            StringBuilder sb = new StringBuilder();
            int i = 0;
            while (i < text.Length)
            {
                if (text[i] == '`' && i + 3 < text.Length && text[i + 1] == 'c' && text[i + 2] == 'f' && char.IsDigit(text[i + 3]))
                {
                    int j = i + 3;
                    int n = 0;
                    while (j < text.Length && char.IsDigit(text[j]))
                    {
                        n = n * 10 + (text[j] - '0');
                        j++;
                    }
                    if (j < text.Length && text[j] == ' ')
                    {
                        j++;
                    }
                    if (sb.Length > 0)
                    {
                        runs.Add(new KeyValuePair<Color, string>(colour, sb.ToString()));
                        sb.Length = 0;
                    }
                    colour = ToColor(n);
                    i = j;
                    continue;
                }
                sb.Append(text[i]);
                i++;
            }
            if (sb.Length > 0)
            {
                runs.Add(new KeyValuePair<Color, string>(colour, sb.ToString()));
            }
            return runs;
        }

        private static string StripMarkup(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<Color, string> run in ParseMarkup(text))
            {
                sb.Append(run.Value);
            }
            return sb.ToString();
        }

        private static Color ToColor(int n)
        {
            switch ((ProgEdit70.Colors)n)
            {
                case ProgEdit70.Colors.red: return Color.Red;
                case ProgEdit70.Colors.green: return Color.Green;
                case ProgEdit70.Colors.blue: return Color.Blue;
                case ProgEdit70.Colors.CrColorLightRed: return Color.IndianRed;
                case ProgEdit70.Colors.magenta: return Color.DarkMagenta;
                case ProgEdit70.Colors.gray: return Color.Gray;
                default: return Color.Black;
            }
        }

        private void FormatOneLine(int lineNumber)
        {
            if (this.FormatLine == null)
            {
                return;
            }
            string text = this.GetLine(lineNumber);
            _DProgeditEvents_FormatLineEvent e = new _DProgeditEvents_FormatLineEvent(lineNumber, text, "");
            this.FormatLine(this, e);
            if (e.lineText != null && e.lineText != text)
            {
                this.ReplaceLine(lineNumber, e.lineText);
            }
            if (!string.IsNullOrEmpty(e.fLineText))
            {
                this.ColourLine(lineNumber, e.fLineText);
            }
        }

        private void FormatPendingLine()
        {
            if (this.m_lineDirty)
            {
                this.m_lineDirty = false;
                this.FormatOneLine(this.m_editLine);
            }
        }

        private void EditSelectedLines(LineEdit edit)
        {
            if (this.m_text.ReadOnly)
            {
                return;
            }
            int l1 = 0, c1 = 0, l2 = 0, c2 = 0;
            this.GetSelectLinesCols(ref l1, ref c1, ref l2, ref c2);
            if (l2 > l1 && c2 == 1)
            {
                l2--;
            }
            for (int l = l1; l <= l2; l++)
            {
                this.ReplaceLine(l, edit(this.GetLine(l)));
                this.FormatOneLine(l);
            }
            int start = this.m_text.GetFirstCharIndexFromLine(l1 - 1);
            int end = this.m_text.GetFirstCharIndexFromLine(l2 - 1) + this.GetLine(l2).Length;
            this.m_text.Select(start, end - start);
            this.RaiseChanged();
        }

        private void SelectWordAtCaret()
        {
            string line = this.GetLine(-1);
            int l = 0, c = 0;
            this.GetCurrLineCol(ref l, ref c);
            int start = Math.Min(c - 1, line.Length);
            while (start > 0 && IsWordChar(line[start - 1])) start--;
            int end = Math.Min(c - 1, line.Length);
            while (end < line.Length && IsWordChar(line[end])) end++;
            this.m_text.Select(this.CharIndex(l, start + 1), end - start);
        }

        /// <summary>Keeps breakpoints and error information on their lines when lines move.</summary>
        private void ShiftLineData(int fromLine, int delta)
        {
            SortedSet<int> bps = new SortedSet<int>();
            foreach (int b in this.m_breakpoints)
            {
                int n = (b >= fromLine) ? b + delta : b;
                if (n >= 1) bps.Add(n);
            }
            this.m_breakpoints = bps;
            Dictionary<int, SErrorInfo> infos = new Dictionary<int, SErrorInfo>();
            foreach (KeyValuePair<int, SErrorInfo> kv in this.m_errorInfo)
            {
                int n = (kv.Key >= fromLine) ? kv.Key + delta : kv.Key;
                if (n >= 1) infos[n] = kv.Value;
            }
            this.m_errorInfo = infos;
        }

        private void RaiseChanged()
        {
            if (this.Changed != null)
            {
                this.Changed(this, EventArgs.Empty);
            }
        }

        private int m_lastLineCount;

        private void text_TextChanged(object sender, EventArgs e)
        {
            int count = this.m_text.Lines.Length;
            if (this.m_loading)
            {
                this.m_lastLineCount = count;
                return;
            }
            if (count != this.m_lastLineCount)
            {
                this.ShiftLineData(this.CurrentLine(), count - this.m_lastLineCount);
                this.m_lastLineCount = count;
            }
            this.m_lineDirty = true;
            this.m_editLine = this.CurrentLine();
            this.m_margin.Invalidate();
            this.RaiseChanged();
        }

        private void text_SelectionChanged(object sender, EventArgs e)
        {
            if (!this.m_loading && this.m_lineDirty && this.CurrentLine() != this.m_editLine)
            {
                this.FormatPendingLine();
            }
        }

        private void text_Leave(object sender, EventArgs e)
        {
            this.FormatPendingLine();
        }

        private void text_VScroll(object sender, EventArgs e)
        {
            this.m_margin.Invalidate();
        }

        private void text_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && !e.Control && !e.Alt)
            {
                // Enter is reported here, before the text box inserts the line break, so a
                // handler that clears keyAscii keeps the break out on every platform.
                _DProgeditEvents_KeyPressEvent ke = new _DProgeditEvents_KeyPressEvent(13);
                if (this.KeyPressEvent != null)
                {
                    this.KeyPressEvent(this, ke);
                }
                if (ke.keyAscii == 0)
                {
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                }
                else
                {
                    this.m_pendingKey = 13;
                }
            }
            else if (e.Control && e.KeyCode == Keys.Space)
            {
                this.RefreshSyntaxHelp();
                e.SuppressKeyPress = true;
            }
            else if (e.Control && e.KeyCode == Keys.Z && !this.m_undoEnabled)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
            }
        }

        private void text_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                return;
            }
            _DProgeditEvents_KeyPressEvent ke = new _DProgeditEvents_KeyPressEvent((short)e.KeyChar);
            if (this.KeyPressEvent != null)
            {
                this.KeyPressEvent(this, ke);
            }
            if (ke.keyAscii == 0)
            {
                e.Handled = true;
                return;
            }
            e.KeyChar = (char)ke.keyAscii;
            this.m_pendingKey = ke.keyAscii;
        }

        private void text_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && this.m_autoIndent && !this.m_text.ReadOnly && this.m_pendingKey == 13)
            {
                string prev = this.GetLine(this.CurrentLine() - 1);
                int n = 0;
                while (n < prev.Length && (prev[n] == ' ' || prev[n] == '\t')) n++;
                if (n > 0 && this.GetLine(-1).Length == 0)
                {
                    this.m_text.SelectedText = prev.Substring(0, n);
                }
            }
            if (this.m_pendingKey != 0)
            {
                short key = this.m_pendingKey;
                this.m_pendingKey = 0;
                if (this.AfterKeyPress != null)
                {
                    this.AfterKeyPress(this, new _DProgeditEvents_AfterKeyPressEvent(key));
                }
            }
            if (this.KeyUpEvent != null)
            {
                this.KeyUpEvent(this, new _DProgeditEvents_KeyUpEvent((short)e.KeyCode, (short)((int)e.Modifiers >> 16)));
            }
        }

        private void text_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.MouseUpEvent != null)
            {
                short button = (short)(e.Button == MouseButtons.Left ? 1 : (e.Button == MouseButtons.Right ? 2 : 4));
                this.MouseUpEvent(this, new _DProgeditEvents_MouseUpEvent(button, (short)((int)Control.ModifierKeys >> 16), e.X, e.Y));
            }
        }

        private void text_DoubleClick(object sender, EventArgs e)
        {
            if (!this.DoubleClickSelects)
            {
                this.UnSelect();
            }
            if (this.DblClick != null)
            {
                this.DblClick(this, e);
            }
        }

        private int LineAtY(int y)
        {
            int index = this.m_text.GetCharIndexFromPosition(new Point(2, y));
            return this.m_text.GetLineFromCharIndex(index) + 1;
        }

        private void margin_MouseDown(object sender, MouseEventArgs e)
        {
            int line = this.LineAtY(e.Y);
            if (line <= this.m_text.Lines.Length)
            {
                this.SetBreakpoint(line, !this.m_breakpoints.Contains(line));
            }
        }

        private void margin_Paint(object sender, PaintEventArgs e)
        {
            string[] lines = this.m_text.Lines;
            int h = this.m_text.Font.Height;
            int first = this.LineAtY(0);
            for (int line = first; line <= lines.Length; line++)
            {
                int y = this.m_text.GetPositionFromCharIndex(this.m_text.GetFirstCharIndexFromLine(line - 1)).Y;
                if (y > this.m_margin.Height) break;
                Rectangle r = new Rectangle(3, y + (h - 10) / 2, 10, 10);
                if (this.m_breakpoints.Contains(line))
                {
                    e.Graphics.FillEllipse(Brushes.DarkRed, r);
                }
                if (line == this.m_errorLine)
                {
                    e.Graphics.FillRectangle(Brushes.Red, 0, y, 3, h);
                }
                Brush arrow = (line == this.m_execLine) ? Brushes.Yellow : ((line == this.m_callLine) ? Brushes.LimeGreen : null);
                if (arrow != null)
                {
                    Point[] pts = { new Point(2, r.Top), new Point(13, r.Top + 5), new Point(2, r.Bottom) };
                    e.Graphics.FillPolygon(arrow, pts);
                    e.Graphics.DrawPolygon(Pens.Black, pts);
                }
            }
        }
    }
}

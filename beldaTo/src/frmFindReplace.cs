/*
 * Implements a find-and-replace dialog over the open project's documents. Button handlers first
 * copy the combo boxes and option boxes into fields (InitTextToFind, InitTextToReplace), then call
 * FindText, which calls SearchText to look for the next match from the last match position, either
 * within one document with wrap-around or onward through later documents and back from the first.
 * Two shared positions drive the loop: the first match of the current cycle and the most recent
 * match. A search that lands back on the first match ends the cycle and reports no match. Replace
 * and Replace All first replace a selection that already equals the search text, and Replace All
 * then repeats search-and-replace until a search fails. Find All instead lists every hit in source
 * files, point files, I/O label groups and user errors to the main form's status window.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using beldaNor;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.UltraChart;

namespace beldaTo
{
   /// <summary>
   /// AppMain and FindReplace are dereferenced without null checks, so both must be assigned before
   /// the dialog is loaded or used.
   /// </summary>
   internal class frmFindReplace : Form
    {
        /// <summary>
        /// When checked, InitTextToFind and InitTextToReplace set m_findMode to FIND_MODE_THISFILE,
        /// and otherwise to FIND_MODE_ALLFILES; FindText re-enables it after each successful
        /// search.
        /// </summary>
        public beldaNor.ecRadioButton optCurrFile;
        private beldaNor.ecCheckBox chkMatchCase;
        private beldaNor.ecCheckBox chkWholeWord;
        private beldaNor.ecButton btnFindAll;
        /// <summary>
        /// Invisible editor that Find All loads closed, unencrypted source files into so they can
        /// be searched line by line; it is emptied with DeleteAllLines when Find All ends.
        /// </summary>
        private AxProgEdit70.AxProgedit m_hiddenEditor;
        private beldaNor.ecButton btnFind;
        public UltraTabControl tabFindReplace;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private beldaNor.ecGroupBox gboxFindOptions;
        public beldaNor.ecRadioButton optAllFiles;
        public beldaNor.ecComboBox cmbFindWhat;
        private beldaNor.ecLabel lblFindWhat;
        private beldaNor.ecButton btnReplace;
        public beldaNor.ecComboBox cmbReplaceWith;
        private beldaNor.ecLabel lblReplaceWith;
        private beldaNor.ecButton btnClose;
        private beldaNor.ecButton btnReplaceAll;
        /// <summary>
        /// Holds FIND_MODE_THISFILE (search wraps inside one document) or FIND_MODE_ALLFILES
        /// (search continues through other documents); starts as THISFILE.
        /// </summary>
        public int m_findMode;
        private Container components;
        /// <summary>
        /// Parent application class reference.
        /// </summary>
        public ecCore AppMain;
        public CFindReplace FindReplace;
        /// <summary>
        /// The five mode values are assigned in the static constructor; the SEARCH_MODE values are
        /// passed as the mode argument of FindText and SearchText, the FIND_MODE values are stored
        /// in m_findMode.
        /// </summary>
        public static int SEARCH_MODE_FIND;
        public static int SEARCH_MODE_FINDALL;
        public static int SEARCH_MODE_REPLACE;
        public static int FIND_MODE_THISFILE;
        public static int FIND_MODE_ALLFILES;
        /// <summary>
        /// Help topic shown by the help button or F1; tabFindReplace_ActiveTabChanged sets it from
        /// the active tab.
        /// </summary>
        private EHelpID m_helpID;
        private bool m_findWholeWord;
        /// <summary>
        /// True when the last successful SearchText made its match the first of a new cycle;
        /// ReplaceText then adjusts the cycle start after replacing that match.
        /// </summary>
        private bool m_firstFind;
        /// <summary>
        /// Position of the first match of the current cycle; a doc index of -1 means no cycle has
        /// begun, and a later match at this document, line and column ends the cycle.
        /// </summary>
        private int m_firstFindLine;
        private int m_firstFindCol;
        private int m_firstFindDocIndex;
        /// <summary>
        /// Position of the most recent match, where the next search starts; a doc index of -1 means
        /// there is no starting document.
        /// </summary>
        private int m_lastFindLine;
        private int m_lastFindCol;
        private int m_lastFindDocIndex;
        private bool m_matchCase;        
        /// <summary>
        /// Set true when SearchText ends a cycle at the start document, and set false when FindText
        /// reports no match.
        /// </summary>
        private bool m_searchDone;
        /// <summary>
        /// True only while SearchText runs; ResetFindPosition leaves the positions alone while it
        /// is set.
        /// </summary>
        private bool m_searchInCycle;
        /// <summary>
        /// Kept as typed; before each search the two-character sequence backslash-t is turned into
        /// a tab character.
        /// </summary>
        private string m_textToFind;
        private string m_textToReplace;

        /// <summary>
        /// Doc indexes start at -1 so the first search begins a new cycle and has no starting
        /// document.
        /// </summary>
        public frmFindReplace()
        {
            InitializeComponent();
            m_firstFindDocIndex = -1;
            m_lastFindDocIndex = -1;
            m_findMode = FIND_MODE_THISFILE;
        }

        private void DisposeComponents()
        {Container container = components;if(container != null){((IDisposable)container).Dispose();}}

        /// <summary>
        /// Clears both the first and last positions so the next search starts a fresh cycle; does
        /// nothing while SearchText is in progress.
        /// </summary>
        public void ResetFindPosition()
        {
            if (!m_searchInCycle)
            {
                m_lastFindDocIndex = -1;
                m_lastFindLine = 0;
                m_lastFindCol = 0;
                m_firstFindCol = 0;
                m_firstFindDocIndex = -1;
                m_firstFindLine = 0;
            }
        }

        /// <summary>
        /// Runs one search step from the active document and tells the user when nothing more is
        /// found. Only the starting document is taken from the active child; line and column stay
        /// as last recorded. Returns whether a match was found.
        /// </summary>
        private bool FindText(int mode, bool frmCurrPos)
        {
            string errMessage;
            IProjectDoc activeScriptDoc;
            CMyMdiChild activeMDIChild;
            bool found;
            activeMDIChild = AppMain.CurrentChild;
            if (activeMDIChild != null && activeMDIChild.CanFindReplace)
            {
                // The search starts in the active document; its selection is cleared so a stale
                // selection is not taken for the new match.
                activeScriptDoc = AppMain.Project.ProjectDocs[activeMDIChild.DocIndex];
                m_lastFindDocIndex = activeMDIChild.DocIndex;
                activeScriptDoc.Unselect();
            }
            else
            {
                // With no searchable child there is no starting document: in all-files mode
                // SearchText then scans from document 0, in this-file mode it finds nothing.
                m_lastFindDocIndex = -1;
                activeScriptDoc = null;
            }
            // userSearch is true, so a match is activated in its editor and Find Next is enabled.
            found = SearchText(mode, true, frmCurrPos);
            if (found)
            {
                optCurrFile.Enabled = true;
            }
            else
            {
                if (activeScriptDoc != null)
                {activeScriptDoc.Unselect();}
                // No cycle start means the text was never found, so caption 456 is shown and Find
                // Next is disabled; otherwise a cycle had begun, the search came back round, and
                // caption 2227 is shown except in find-all mode.
                errMessage = "";
                if (m_firstFindDocIndex == -1)
                {errMessage = string.Format(CCaptions.GetCaption(456),m_textToFind);
                 AppMain.EnableGUICommand("EditFindNext",false);}
                else
                {if (mode != SEARCH_MODE_FINDALL)
                    {errMessage = string.Format(CCaptions.GetCaption(2227),m_textToFind);}
                }
                if (m_findWholeWord)
                {string wholeWord = CCaptions.GetCaption(940);errMessage += "\r\n\r\n" + wholeWord;}
                if (errMessage.Length > 0)
                {Utils.MsgBox(errMessage);}
                // Clearing both positions makes the next Find start a fresh cycle from the active
                // document.
                m_firstFindLine = 0;
                m_firstFindCol = 0;
                m_firstFindDocIndex = -1;
                m_lastFindLine = 0;
                m_lastFindCol = 0;
                m_lastFindDocIndex = -1;
                m_searchDone = false;
            }
            return found;
        }
        /// <summary>
        /// Copies the search text and options from the dialog into fields. A changed search text
        /// resets both positions, so the old cycle no longer counts. The text is added to the top
        /// of the history list unless an item is exactly equal to it (case-sensitive).
        /// </summary>
        private void InitTextToFind()
        {
            if (cmbFindWhat.Text != m_textToFind)
            {
                m_firstFindDocIndex = -1;
                m_firstFindLine = 0;
                m_firstFindCol = 0;				m_lastFindDocIndex = -1;				m_lastFindLine = 0;				m_lastFindCol = 0;
            }
            m_textToFind = cmbFindWhat.Text;
            m_findWholeWord = chkWholeWord.Checked;
            m_matchCase = chkMatchCase.Checked;
            if (optCurrFile.Checked)
            {m_findMode = FIND_MODE_THISFILE;}
            else
            {m_findMode = FIND_MODE_ALLFILES;}
            // Same as a foreach over the items; the cast expects every item to be a string.
            IEnumerator en = cmbFindWhat.Items.GetEnumerator();
            bool found = false;
            try
            {
                while (en.MoveNext())
                {
                    string item = (string)en.Current;
                    if (m_textToFind == item)
                    {
                        found = true;
                        break;
                    }
                }
            }
            finally 
            { 
                IDisposable disposable = en as IDisposable; 
                if (disposable != null) { disposable.Dispose(); } 
            }
            if (!found)
            {
                // Index 0 puts the newest entry at the top of the drop-down.
                cmbFindWhat.Items.Insert(0, m_textToFind);
            }

        }

        /// <summary>
        /// Counterpart of InitTextToFind for the replacement text: a changed replacement also
        /// resets both positions, the options are read again, and new text goes to the top of its
        /// history list.
        /// </summary>
        private void InitTextToReplace()
        {
            if (cmbReplaceWith.Text != m_textToReplace)
            {
                m_firstFindDocIndex = -1;
                m_firstFindLine = 0;
                m_firstFindCol = 0;
                m_lastFindDocIndex = -1;
                m_lastFindLine = 0;
                m_lastFindCol = 0;
            }
            m_textToReplace = cmbReplaceWith.Text;
            m_findWholeWord = chkWholeWord.Checked;
            m_matchCase = chkMatchCase.Checked;
            if (optCurrFile.Checked)
            {
                m_findMode = FIND_MODE_THISFILE;
            }
            else
            {
                m_findMode = FIND_MODE_ALLFILES;
            }
            //Add the replacement text to the combo box.
            IEnumerator en = cmbReplaceWith.Items.GetEnumerator();
            bool found = false;
            try
            {
                while (en.MoveNext())
                {
                    string item = (string)en.Current;
                    if (m_textToReplace == item)
                    {
                        found = true;
                        break;
                    }
                }
            }
            finally
            {
                IDisposable disposable = en as IDisposable;
                if (disposable != null)
                {disposable.Dispose();}
            }
            if (!found)
            {
                cmbReplaceWith.Items.Insert(0, m_textToReplace);
            }
        }
        /// <summary>
        /// Replaces the selection in the given document with the replacement text (backslash-t
        /// turned into a tab). If the replaced match started the cycle, the start column is moved
        /// so the cycle can still end on the replaced text.
        /// </summary>
        private void ReplaceText(int docIndex)
        {
            IProjectDoc currDoc = AppMain.Project.ProjectDocs[docIndex];
            int i;
            string newText = m_textToReplace.Replace("\\t","\t");
            currDoc.Replace(newText);
            if (m_firstFind)
            {
                StringComparison stringcomp;
                if (!m_matchCase)
                {stringcomp = StringComparison.OrdinalIgnoreCase;}
                else
                {stringcomp = StringComparison.Ordinal;}
                // Example: find "ab" at column 5, replace with "xab"; i is 1, so the start column
                // becomes 6, where "ab" now sits inside the replacement. When the search comes
                // round, that column matches and the cycle ends instead of replacing again. With i
                // of 0 the found text stays at column 5 and nothing changes.
                i = m_textToReplace.IndexOf(m_textToFind, stringcomp);
                if (i > 0)
                {m_firstFindCol += i;}
                // An empty replacement removes the first match, and the text after it moves onto
                // its column, so the start column is cleared; a match there is not the full circle.
                else if (newText.Length == 0)
                {m_firstFindCol = -1;}
            }
        }

        /// <summary>
        /// Lists every entry of one I/O label group whose label or description matches. In
        /// whole-word mode the label must equal the text exactly (case-sensitive whatever
        /// m_matchCase says) or the description must contain it as a whole word; otherwise a
        /// substring of either is enough. It only ever sets nonFound to false, never back to true.
        /// </summary>
        private void SearchIOGroup(string findText, int groupIndex,
                 string groupName, List<SIOLabel> list, 
                ref bool nonFound)
        {
            StringComparison stringcomp;
            if (!m_matchCase)
            {stringcomp = StringComparison.OrdinalIgnoreCase;}
            else
            {stringcomp = StringComparison.Ordinal;}
            SIOLabel ioLabel;
            bool isMatch;
            int i;
            string s, str;
            str = CCaptions.GetCaption(3635);
            for (i=0;i<list.Count;i++)
            {
                ioLabel = list[i];
                if (m_findWholeWord)
                {
                    isMatch = (ioLabel.Label == findText);
                    if (!isMatch)
                    {isMatch = Utils.StringContainsWholeWord(ioLabel.Description, findText, m_matchCase);}
                }
                else
                {
                    isMatch = ((ioLabel.Label.IndexOf(findText, 0, stringcomp) >= 0)
                        || (ioLabel.Description.IndexOf(findText, 0, stringcomp) >= 0));
                }
                if (isMatch)
                {
                    // Gives "<caption 3635>: <groupName> <index>, <label>", with the quoted
                    // description appended when it is present.
                    s = String.Format("{0}: {1} {2}, {3}", str, groupName, ioLabel.Index, ioLabel.Label);
                    if (!string.IsNullOrEmpty(ioLabel.Description))
                    {s += ", '" + ioLabel.Description + "'";}
                    // The label index and the group number are passed along with the text for this
                    // hit.
                    AppMain.MainForm.StatusWindowMessageForFindAll(s, 99998,ioLabel.Index,groupIndex.ToString());
                    nonFound = false;
               }
            }
        }

        /// <summary>
        /// Finds the next match after the last position and updates the cycle state. Returns false
        /// when nothing is found or when the match is the cycle's first match again. userSearch
        /// true activates the found document and enables Find Next; frmCurrPos true lets the search
        /// find a match at the last column itself.
        /// </summary>
        private bool SearchText(int mode, bool userSearch, bool frmCurrPos)
        {
            IProjectDoc searchDoc;
            int docIndex = 0, findLine = 0, findCol = 0;
            bool f = false;
            int n;
            string findText;
            CSourceEditor se;
            int i = 0;
            // Every return below clears this flag again.
            m_searchInCycle = true;
            findText = m_textToFind.Replace("\\t","\t");
            searchDoc = null;
            if (m_lastFindDocIndex != -1)
            {
                n = m_lastFindDocIndex;
                // A stored index beyond the document count is dropped, so the search has no
                // starting document.
                if (n < AppMain.Project.ProjectDocs.Count)
                {searchDoc = AppMain.Project.ProjectDocs[n];}
                else
                {m_lastFindDocIndex = -1;}
            }
            StringComparison stringcomp;
            if (searchDoc != null)
            {
                docIndex = m_lastFindDocIndex;
                // When not searching from the current position, the search steps past the last
                // match. In replace mode after a match it steps past the replacement: last column
                // 10 with "xyz" gives column 13, so the new text is not searched again.
                if (frmCurrPos)
                {findCol = m_lastFindCol;}
                else
                {
                    if (mode == SEARCH_MODE_REPLACE 
                        && m_lastFindLine != 0)
                    {findCol = m_textToReplace.Length + m_lastFindCol;}
                    else
                    {findCol = m_lastFindCol + 1;}
                }
                findLine = m_lastFindLine;
                f = searchDoc.Find(findText,ref findLine, ref findCol, 
                    true, userSearch, m_findWholeWord, m_matchCase);

                if (!f && m_findMode == FIND_MODE_THISFILE)
                {
                    findCol = 1;
                    findLine = 1;
                    f = searchDoc.Find(findText,ref findLine, ref findCol, 
                        true, userSearch, m_findWholeWord, m_matchCase);
                }

                // A match on the start document's first-match line may be the cycle's start again.
                if (f && m_firstFindDocIndex == m_lastFindDocIndex 
                    && m_firstFindLine == findLine)
                {
                    if (!m_matchCase)
                    {stringcomp = StringComparison.OrdinalIgnoreCase;}
                    else
                    {stringcomp = StringComparison.Ordinal;}
                    // If the replacement contains the search text after its start, the recorded
                    // start column is moved to the next occurrence from that column, which lies
                    // inside the replacement, before it is compared.
                    if (mode == SEARCH_MODE_REPLACE 
                        && m_textToReplace.IndexOf(m_textToFind, stringcomp) > 0)
                    {
                        findLine = m_firstFindLine;
                        i = m_firstFindCol;
                        searchDoc.Find(findText, ref findLine, ref i,
                            true, false, m_findWholeWord, m_matchCase);
                        m_firstFindCol = i;
                    }
                    
                    if (m_firstFindCol == findCol) {
                        m_searchDone = true;
                        m_searchInCycle = false;
                        return false;
                    }
                }
            }

            // In all-files mode the search goes on from the next document to the end of the list,
            // then from document 0 up to and including the start document. Example: five documents
            // with the last match in document 2 are searched in the order 3, 4, 0, 1, 2. With no
            // start document (-1) all documents are searched once from 0.
            if (!f && m_findMode == FIND_MODE_ALLFILES)
            {
                docIndex = m_lastFindDocIndex+1;
                while (!f && docIndex < AppMain.Project.ProjectDocs.Count)
                {
                    searchDoc = AppMain.Project.ProjectDocs[docIndex];
                    // Only document types 1 and 2 are searched here, and only if they are not
                    // encrypted or are open; Find calls here use false as the fourth argument,
                    // unlike the calls within the start document.
                    if ((searchDoc.DocType == 1) 
                            || (searchDoc.DocType == 2))
                    {
                        se = (CSourceEditor)searchDoc;
                        if (!se.IsEncrypted || se.IsOpen)
                        {
                            findLine = 1;
                            findCol = 1;
                            f = searchDoc.Find(findText,ref findLine, ref findCol, 
                                false, userSearch, m_findWholeWord, m_matchCase);
                        }
                    }
                    if (!f)
                    {docIndex++;}
                }
                if (!f && 0 <= m_lastFindDocIndex)
                {
                    docIndex = 0;
                    while (!f && docIndex <= m_lastFindDocIndex)
                    {
                        searchDoc = AppMain.Project.ProjectDocs[docIndex];
                        if ((searchDoc.DocType == 1) 
                            || (searchDoc.DocType == 2))
                        {
                            se = (CSourceEditor)searchDoc;
                            if (!se.IsEncrypted || se.IsOpen)
                            {
                                findLine = 1;
                                findCol = 1;
                                f = searchDoc.Find(findText,ref findLine, ref findCol, 
                                    false, userSearch, m_findWholeWord, m_matchCase);
                            }
                        }
                        if (!f)
                        {docIndex++;}
                    }
                }
            }

            if (!f)
            {
                m_searchInCycle = false;
                return false;
            }

            // Same end-of-cycle test for a match found in another document or after wrapping; here
            // the selection is also cleared.
            if (m_firstFindDocIndex == docIndex 
                && m_firstFindLine == findLine)
            {
                if (!m_matchCase)
                 {stringcomp = StringComparison.OrdinalIgnoreCase;}
                else
                { stringcomp = StringComparison.Ordinal;}
                if (mode == SEARCH_MODE_REPLACE 
                        && m_textToReplace.IndexOf(m_textToFind, stringcomp) > 0)
                {
                    findLine = m_firstFindLine;
                    i = m_firstFindCol;
                    searchDoc.Find(findText, ref findLine, ref i,
                         true, false, m_findWholeWord, m_matchCase);
                    m_firstFindCol = i;
                }
                if (m_firstFindCol == findCol)
                {
                    searchDoc.Unselect();
                    m_searchInCycle = false;
                    return false;
                }
            }

            // The match becomes the new last position; it becomes the cycle start only if no cycle
            // has begun.
            m_lastFindDocIndex = docIndex;
            m_lastFindLine = findLine;
            m_lastFindCol = findCol;

            if (m_firstFindDocIndex == -1)
            {
                m_firstFindDocIndex = docIndex;
                m_firstFindLine = findLine;
                m_firstFindCol = findCol;
                m_firstFind = true;
            }
            else
            {m_firstFind = false;}
            if (userSearch)
            {AppMain.EnableGUICommand("EditFindNext",true);
            searchDoc.Activate();}
            m_searchInCycle = false;
            return true;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: Find, Close, the options group and the find combo are shared controls
        /// shown on both tabs; Find All sits on the Find tab only, Replace and Replace All on the
        /// Replace tab only. The action buttons start disabled until cmbFindWhat_TextChanged
        /// enables them, and both combos start as DropDownList until Load makes them editable.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFindReplace));
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.m_hiddenEditor = new AxProgEdit70.AxProgedit();
            this.btnFindAll = new beldaNor.ecButton();
            this.btnFind = new beldaNor.ecButton();
            this.btnClose = new beldaNor.ecButton();
            this.gboxFindOptions = new beldaNor.ecGroupBox();
            this.chkMatchCase = new beldaNor.ecCheckBox();
            this.chkWholeWord = new beldaNor.ecCheckBox();
            this.optCurrFile = new beldaNor.ecRadioButton();
            this.optAllFiles = new beldaNor.ecRadioButton();
            this.cmbFindWhat = new beldaNor.ecComboBox();
            this.lblFindWhat = new beldaNor.ecLabel();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.btnReplaceAll = new beldaNor.ecButton();
            this.btnReplace = new beldaNor.ecButton();
            this.cmbReplaceWith = new beldaNor.ecComboBox();
            this.lblReplaceWith = new beldaNor.ecLabel();
            this.tabFindReplace = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_hiddenEditor)).BeginInit();
            this.gboxFindOptions.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabFindReplace)).BeginInit();
            this.tabFindReplace.SuspendLayout();
            this.ultraTabSharedControlsPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.m_hiddenEditor);
            this.ultraTabPageControl1.Controls.Add(this.btnFindAll);
            this.ultraTabPageControl1.Controls.Add(this.btnFind);
            this.ultraTabPageControl1.Controls.Add(this.btnClose);
            this.ultraTabPageControl1.Controls.Add(this.gboxFindOptions);
            this.ultraTabPageControl1.Controls.Add(this.cmbFindWhat);
            this.ultraTabPageControl1.Controls.Add(this.lblFindWhat);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(384, 166);
            // 
            // m_hiddenEditor
            // 
            this.m_hiddenEditor.Location = new System.Drawing.Point(8, 32);
            this.m_hiddenEditor.Name = "m_hiddenEditor";
            this.m_hiddenEditor.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("m_hiddenEditor.OcxState")));
            this.m_hiddenEditor.Size = new System.Drawing.Size(40, 40);
            this.m_hiddenEditor.TabIndex = 2;
            this.m_hiddenEditor.Visible = false;
            // 
            // btnFindAll
            // 
            this.btnFindAll.CaptionID = 3620;
            this.btnFindAll.Enabled = false;
            this.btnFindAll.Location = new System.Drawing.Point(292, 100);
            this.btnFindAll.Name = "btnFindAll";
            this.btnFindAll.Size = new System.Drawing.Size(80, 24);
            this.btnFindAll.TabIndex = 5;
            this.btnFindAll.Text = "Find All";
            this.btnFindAll.UseVisualStyleBackColor = true;
            this.btnFindAll.Click += new System.EventHandler(this.btnFindAll_Click);
            // 
            // btnFind
            // 
            this.btnFind.CaptionID = 18;
            this.btnFind.Enabled = false;
            this.btnFind.Location = new System.Drawing.Point(292, 8);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(80, 24);
            this.btnFind.TabIndex = 4;
            this.btnFind.Text = "&Find";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnClose
            // 
            this.btnClose.CaptionID = 14;
            this.btnClose.Location = new System.Drawing.Point(292, 132);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 24);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // gboxFindOptions
            // 
            this.gboxFindOptions.BackColor = System.Drawing.Color.Transparent;
            this.gboxFindOptions.CaptionID = 185;
            this.gboxFindOptions.Controls.Add(this.chkMatchCase);
            this.gboxFindOptions.Controls.Add(this.chkWholeWord);
            this.gboxFindOptions.Controls.Add(this.optCurrFile);
            this.gboxFindOptions.Controls.Add(this.optAllFiles);
            this.gboxFindOptions.Location = new System.Drawing.Point(12, 68);
            this.gboxFindOptions.Name = "gboxFindOptions";
            this.gboxFindOptions.Size = new System.Drawing.Size(268, 88);
            this.gboxFindOptions.TabIndex = 3;
            this.gboxFindOptions.TabStop = false;
            this.gboxFindOptions.Text = "Options";
            // 
            // chkMatchCase
            // 
            this.chkMatchCase.AutoSize = true;
            this.chkMatchCase.CaptionID = 189;
            this.chkMatchCase.IgnoreChange = false;
            this.chkMatchCase.Location = new System.Drawing.Point(140, 56);
            this.chkMatchCase.Name = "chkMatchCase";
            this.chkMatchCase.Size = new System.Drawing.Size(83, 17);
            this.chkMatchCase.TabIndex = 3;
            this.chkMatchCase.Text = "&Match Case";
            this.chkMatchCase.UseVisualStyleBackColor = true;
            // 
            // chkWholeWord
            // 
            this.chkWholeWord.AutoSize = true;
            this.chkWholeWord.CaptionID = 190;
            this.chkWholeWord.IgnoreChange = false;
            this.chkWholeWord.Location = new System.Drawing.Point(140, 28);
            this.chkWholeWord.Name = "chkWholeWord";
            this.chkWholeWord.Size = new System.Drawing.Size(86, 17);
            this.chkWholeWord.TabIndex = 1;
            this.chkWholeWord.Text = "&Whole Word";
            this.chkWholeWord.UseVisualStyleBackColor = true;
            // 
            // optCurrFile
            // 
            this.optCurrFile.AutoSize = true;
            this.optCurrFile.CaptionID = 187;
            this.optCurrFile.Location = new System.Drawing.Point(24, 28);
            this.optCurrFile.Name = "optCurrFile";
            this.optCurrFile.Size = new System.Drawing.Size(78, 17);
            this.optCurrFile.TabIndex = 0;
            this.optCurrFile.TabStop = true;
            this.optCurrFile.Text = "&Current File";
            this.optCurrFile.UseVisualStyleBackColor = true;
            // 
            // optAllFiles
            // 
            this.optAllFiles.AutoSize = true;
            this.optAllFiles.CaptionID = 188;
            this.optAllFiles.Location = new System.Drawing.Point(24, 56);
            this.optAllFiles.Name = "optAllFiles";
            this.optAllFiles.Size = new System.Drawing.Size(60, 17);
            this.optAllFiles.TabIndex = 2;
            this.optAllFiles.TabStop = true;
            this.optAllFiles.Text = "&All Files";
            this.optAllFiles.UseVisualStyleBackColor = true;
            // 
            // cmbFindWhat
            // 
            this.cmbFindWhat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFindWhat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFindWhat.FormattingEnabled = true;
            this.cmbFindWhat.IgnoreSelectionChange = false;
            this.cmbFindWhat.Location = new System.Drawing.Point(84, 8);
            this.cmbFindWhat.Name = "cmbFindWhat";
            this.cmbFindWhat.Size = new System.Drawing.Size(192, 21);
            this.cmbFindWhat.TabIndex = 1;
            this.cmbFindWhat.TextChanged += new System.EventHandler(this.cmbFindWhat_TextChanged);
            // 
            // lblFindWhat
            // 
            this.lblFindWhat.AutoSize = true;
            this.lblFindWhat.BackColor = System.Drawing.Color.Transparent;
            this.lblFindWhat.CaptionID = 186;
            this.lblFindWhat.Location = new System.Drawing.Point(8, 12);
            this.lblFindWhat.Name = "lblFindWhat";
            this.lblFindWhat.Size = new System.Drawing.Size(59, 13);
            this.lblFindWhat.TabIndex = 0;
            this.lblFindWhat.Text = "Fi&nd What:";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.btnReplaceAll);
            this.ultraTabPageControl2.Controls.Add(this.btnReplace);
            this.ultraTabPageControl2.Controls.Add(this.cmbReplaceWith);
            this.ultraTabPageControl2.Controls.Add(this.lblReplaceWith);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(384, 166);
            // 
            // btnReplaceAll
            // 
            this.btnReplaceAll.CaptionID = 37;
            this.btnReplaceAll.Enabled = false;
            this.btnReplaceAll.Location = new System.Drawing.Point(292, 72);
            this.btnReplaceAll.Name = "btnReplaceAll";
            this.btnReplaceAll.Size = new System.Drawing.Size(80, 24);
            this.btnReplaceAll.TabIndex = 7;
            this.btnReplaceAll.Text = "Rep&lace All";
            this.btnReplaceAll.UseVisualStyleBackColor = true;
            this.btnReplaceAll.Click += new System.EventHandler(this.btnReplaceAll_Click);
            // 
            // btnReplace
            // 
            this.btnReplace.CaptionID = 36;
            this.btnReplace.Enabled = false;
            this.btnReplace.Location = new System.Drawing.Point(292, 40);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Size = new System.Drawing.Size(80, 24);
            this.btnReplace.TabIndex = 6;
            this.btnReplace.Text = "&Replace";
            this.btnReplace.UseVisualStyleBackColor = true;
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // cmbReplaceWith
            // 
            this.cmbReplaceWith.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbReplaceWith.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReplaceWith.FormattingEnabled = true;
            this.cmbReplaceWith.IgnoreSelectionChange = false;
            this.cmbReplaceWith.Location = new System.Drawing.Point(84, 36);
            this.cmbReplaceWith.Name = "cmbReplaceWith";
            this.cmbReplaceWith.Size = new System.Drawing.Size(192, 21);
            this.cmbReplaceWith.TabIndex = 3;
            // 
            // lblReplaceWith
            // 
            this.lblReplaceWith.AutoSize = true;
            this.lblReplaceWith.BackColor = System.Drawing.Color.Transparent;
            this.lblReplaceWith.CaptionID = 255;
            this.lblReplaceWith.Location = new System.Drawing.Point(8, 40);
            this.lblReplaceWith.Name = "lblReplaceWith";
            this.lblReplaceWith.Size = new System.Drawing.Size(75, 13);
            this.lblReplaceWith.TabIndex = 2;
            this.lblReplaceWith.Text = "R&eplace With:";
            // 
            // tabFindReplace
            // 
            this.tabFindReplace.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabFindReplace.Controls.Add(this.ultraTabPageControl1);
            this.tabFindReplace.Controls.Add(this.ultraTabPageControl2);
            this.tabFindReplace.Location = new System.Drawing.Point(4, 4);
            this.tabFindReplace.Name = "tabFindReplace";
            this.tabFindReplace.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.btnFind,
            this.btnClose,
            this.gboxFindOptions,
            this.cmbFindWhat,
            this.lblFindWhat});
            this.tabFindReplace.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabFindReplace.Size = new System.Drawing.Size(388, 192);
            this.tabFindReplace.TabIndex = 0;
            ultraTab2.Key = "Find";
            ultraTab2.TabPage = this.ultraTabPageControl1;
            ultraTab2.Text = "Find";
            ultraTab1.Key = "Replace";
            ultraTab1.TabPage = this.ultraTabPageControl2;
            ultraTab1.Text = "Replace";
            this.tabFindReplace.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab2,
            ultraTab1});
            this.tabFindReplace.ActiveTabChanged += new Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventHandler(this.tabFindReplace_ActiveTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Controls.Add(this.btnFind);
            this.ultraTabSharedControlsPage1.Controls.Add(this.btnClose);
            this.ultraTabSharedControlsPage1.Controls.Add(this.gboxFindOptions);
            this.ultraTabSharedControlsPage1.Controls.Add(this.cmbFindWhat);
            this.ultraTabSharedControlsPage1.Controls.Add(this.lblFindWhat);
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(384, 166);
            // 
            // frmFindReplace
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(395, 198);
            this.Controls.Add(this.tabFindReplace);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFindReplace";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Find & Replace";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmFindReplace_HelpButtonClicked);
            this.Activated += new System.EventHandler(this.frmFindReplace_Activated);
            this.Deactivate += new System.EventHandler(this.frmFindReplace_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFindReplace_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmFindReplace_FormClosed);
            this.Load += new System.EventHandler(this.frmFindReplace_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmFindReplace_HelpRequested);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_hiddenEditor)).EndInit();
            this.gboxFindOptions.ResumeLayout(false);
            this.gboxFindOptions.PerformLayout();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabFindReplace)).EndInit();
            this.tabFindReplace.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// Repeats the search with the stored text and options without reading the dialog again,
        /// stepping past the last match.
        /// </summary>
        public void FindNext()
        {FindText(SEARCH_MODE_FIND,false);}

        /// <summary>
        /// Sets the default and cancel buttons, loads the captions, makes both combos editable
        /// (DropDown allows typing, DropDownList does not) and applies per-language layout shifts
        /// before the form is scaled and centred. LangID values outside 1 to 5 keep the designer
        /// layout.
        /// </summary>
        private void frmFindReplace_Load(object sender, System.EventArgs e)
        {
            this.AcceptButton = this.btnFind;
            this.CancelButton = this.btnClose;
            CCaptions.LoadCaptions(this.Controls);
            this.Text = CCaptions.GetCaption(127);
            m_textToFind="";
            m_textToReplace="";
            cmbFindWhat.DropDownStyle = ComboBoxStyle.DropDown;
            cmbReplaceWith.DropDownStyle = ComboBoxStyle.DropDown;

            tabFindReplace.Tabs[0].Text = CCaptions.GetCaption(124);
            tabFindReplace.Tabs[1].Text = CCaptions.GetCaption(145);
            //Move the search controls to the right a bit
            switch (ecCore.LangID)
            {
                case 1:
                    // Options controls move 14 pixels left. Each combo moves 30 pixels right and
                    // shrinks by 30, so its right edge stays where it was: left 84 and width 192
                    // become 114 and 162, both ending at 276.
                    int count=gboxFindOptions.Controls.Count;
                    for (int i = 0; i < count; i++)
                    {
                        Control cont = gboxFindOptions.Controls[i];
                        cont.Left = cont.Left-14;
                    }
                    cmbFindWhat.Left = cmbFindWhat.Left + 30;
                    cmbFindWhat.Width = cmbFindWhat.Width - 30;
                    cmbReplaceWith.Left = cmbReplaceWith.Left + 30;
                    cmbReplaceWith.Width = cmbReplaceWith.Width - 30;
                    break;
                case 2:
                    cmbFindWhat.Left = cmbFindWhat.Left + 4;
                    cmbFindWhat.Width = cmbFindWhat.Width - 4;
                    cmbReplaceWith.Left = cmbReplaceWith.Left + 4;
                    cmbReplaceWith.Width = cmbReplaceWith.Width - 4;
                    //Whole word and match case checkboxes need to be moved
                    chkMatchCase.Left = chkMatchCase.Left - 8;
                    chkWholeWord.Left = chkWholeWord.Left - 8;
                    break;
                // Unlike the other cases, these set absolute positions instead of shifting by an
                // amount.
                case 3:
                    //Move the radiobuttons closer to the groupbox
                    optCurrFile.Left=12;
                    optAllFiles.Left=12;
                    //Move the CheckBoxes closer to the groupbox
                    chkWholeWord.Left=120;
                    chkMatchCase.Left=120;

                    cmbFindWhat.Left = cmbFindWhat.Left + 16;
                    cmbFindWhat.Width = cmbFindWhat.Width - 16;
                    cmbReplaceWith.Left = cmbReplaceWith.Left + 16;
                    cmbReplaceWith.Width = cmbReplaceWith.Width - 16;
                    break;
                case 4:
                case 5:
                    cmbFindWhat.Left = cmbFindWhat.Left + 4;
                    cmbFindWhat.Width = cmbFindWhat.Width - 4;
                    cmbReplaceWith.Left = cmbReplaceWith.Left + 4;
                    cmbReplaceWith.Width = cmbReplaceWith.Width - 4;
                    break;
            }

            cmbFindWhat.ImeMode=ImeMode.Inherit;
            cmbReplaceWith.ImeMode=ImeMode.Inherit;
            Utils.MyPerformScaling(this);
            Utils.CenterOnScreen(this);
        }

        /// <summary>
        /// A close with reason UserClosing is cancelled and the form is only hidden, so the object
        /// keeps its history lists and search positions for the next use. Other close reasons let
        /// it close, and FormClosed then tells FindReplace through SetClosed.
        /// </summary>
        private void frmFindReplace_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
                AppMain.MainForm.Focus();
            }
        }

        private void frmFindReplace_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            FindReplace.SetClosed();
        }

        /// <summary>
        /// Cancelling the event stops the standard context-help mode; help for the active tab opens
        /// straight away.
        /// </summary>
        private void frmFindReplace_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            AppMain.ShowHelp(m_helpID);
        }

        private void frmFindReplace_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            AppMain.ShowHelp(m_helpID);
        }

        /// <summary>
        /// The help topic follows the active tab: index 0 is Find, index 1 is Replace.
        /// </summary>
        private void tabFindReplace_ActiveTabChanged(object sender, ActiveTabChangedEventArgs e)
        {
            int index=e.Tab.Index;
            switch (index)
            {
                case 0: //Find
                    m_helpID = EHelpID.EditFind;
                    break;
                case 1: //Replace
                    m_helpID = EHelpID.EditReplace;
                    break;
            }
        }

        /// <summary>
        /// Close goes through frmFindReplace_FormClosing, which hides the form instead of
        /// destroying it.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            Close();
            AppMain.MainForm.Focus();
        }

        /// <summary>
        /// Reads the current text and options, then finds the next match after the last one.
        /// </summary>
        private void btnFind_Click(object sender, System.EventArgs e)
        {
            InitTextToFind();
            FindText(SEARCH_MODE_FIND,false);
        }

        /// <summary>
        /// Replaces the current match and selects the next one. It refuses in monitor mode, while
        /// tasks run or when an open project is read-only, and needs the EditPrograms right. The
        /// active selection counts as the current match only if it equals the search text (ignoring
        /// case unless Match Case is on). Whole Word is not checked for it. If it does not match,
        /// the click only finds the next occurrence.
        /// </summary>
        private void btnReplace_Click(object sender, System.EventArgs e)
        {
            CMyMdiChild activeMDIChild;
            ecCore e1 = AppMain;
            activeMDIChild = e1.CurrentChild;
            IProjectDoc activeScriptDoc;
            CProject prj;
            bool match;
            int docIndex;
            int newLastFindCol;
            CController controller = e1.Controller;
            if (controller.MonitorMode)
            {
                Utils.MsgBox(CCaptions.GetCaption(3105));
                return;
            }
            if (controller.TasksRunning)
            {
                Utils.MsgBox(CCaptions.GetCaption(1830));
            }
            else
            {
                prj = e1.Project;
                if (prj.IsOpen && prj.ReadOnly)
                {
                    Utils.MsgBox(CCaptions.GetCaption(1952));
                }
                else if (AppMain.Security.UserHasRight(EUserRights.EditPrograms, false))
                {
                    InitTextToFind();
                    InitTextToReplace();
                    string findText = m_textToFind.Replace("\\t","\t");
                    if (activeMDIChild != null && activeMDIChild.CanFindReplace)
                    {
                        activeScriptDoc = AppMain.Project.ProjectDocs[activeMDIChild.DocIndex];
                        if (m_matchCase)
                        {
                            match = string.Compare(activeScriptDoc.SelectedText, findText) == 0;
                        }
                        else
                        {
                            match = string.Compare(activeScriptDoc.SelectedText, findText, true) == 0;
                        }
                        if (match)
                        {
                            
                            docIndex = activeMDIChild.DocIndex;
                            m_lastFindDocIndex = docIndex;
                            if (m_firstFindDocIndex == -1)
                            {m_firstFindDocIndex = docIndex;}
                            // The match column is taken as the caret column minus the search
                            // length, which treats the caret as sitting at the end of the
                            // selection. Example: caret at 15 after selecting "abcd" gives column
                            // 11.
                            activeScriptDoc.GetCurrLineCol(ref m_lastFindLine, ref m_lastFindCol);
                            newLastFindCol = m_lastFindCol - findText.Length;
                            m_lastFindCol = newLastFindCol;
                            // A cycle that has not started yet begins at this match, so it is
                            // recognised when the search comes back round.
                            if (m_firstFindLine == 0)
                            {m_firstFindLine = m_lastFindLine;}
                            if (m_firstFindCol == 0)
                            {m_firstFindCol = newLastFindCol;}
                            ReplaceText(activeMDIChild.DocIndex);
                        }
                    }
                    // Replace mode makes SearchText step past the inserted text before looking
                    // further.
                    FindText(SEARCH_MODE_REPLACE, false);
                }
            }
        }

        /// <summary>
        /// Same checks as btnReplace_Click, then replaces a matching selection and keeps calling
        /// FindText and ReplaceText until a search fails. The loop ends when no match remains or
        /// the search returns to the cycle's first match, and it relies on the document activated
        /// by SearchText being the current child.
        /// </summary>
        private void btnReplaceAll_Click(object sender, System.EventArgs e)
        {
            CMyMdiChild activeMDIChild;
            bool found;
            IProjectDoc activeScriptDoc;
            ecCore core = AppMain;
            activeMDIChild = core.CurrentChild;
            int findLine, findCol;
            CProject prj;
            CController controller = core.Controller;
            if (controller.MonitorMode)
            {
                Utils.MsgBox(CCaptions.GetCaption(3105));
                return;
            }
            if (controller.TasksRunning)
            {
                Utils.MsgBox(CCaptions.GetCaption(1830));
            }
            else
            {
                prj = core.Project;
                if (prj.IsOpen && prj.ReadOnly)
                {
                    Utils.MsgBox(CCaptions.GetCaption(1952));
                }
                else if (AppMain.Security.UserHasRight(EUserRights.EditPrograms, false))
                {
                    InitTextToFind();
                    InitTextToReplace();
                    string findText = m_textToFind.Replace("\\t","\t");
                    if (activeMDIChild != null && activeMDIChild.CanFindReplace)
                    {
                        activeScriptDoc = AppMain.Project.ProjectDocs[activeMDIChild.DocIndex];
                        if (m_matchCase)
                        {
                            found = (string.Compare(activeScriptDoc.SelectedText, findText) == 0);
                        }
                        else
                        {
                            found = (string.Compare(activeScriptDoc.SelectedText, findText, true) == 0);
                        }
                        if (found)
                        {
                            
                            int activeChildDocIndex = activeMDIChild.DocIndex;
                            m_lastFindDocIndex = activeChildDocIndex;
                            if (m_firstFindDocIndex == -1)
                            {m_firstFindDocIndex = activeChildDocIndex;}
                            activeScriptDoc.GetCurrLineCol(ref m_lastFindLine, ref m_lastFindCol);
                            findLine = m_lastFindLine;
                            findCol = m_lastFindCol;                            
                            // The start column is found by searching again from the caret. A match
                            // exactly at the caret on the same line means the caret sits at the
                            // selection's start, and that column is kept. Otherwise the caret is
                            // taken as the selection's end and the search length is subtracted,
                            // then clamped to at least 1.
                            if (!activeScriptDoc.Find(findText, ref findLine, ref findCol, 
                                    true, false, m_findWholeWord, m_matchCase)
                                || findCol > m_lastFindCol || findLine != m_lastFindLine )
                            {m_lastFindCol = m_lastFindCol - findText.Length;}
                            if (m_lastFindCol < 1)
                            {m_lastFindCol = 1;}
                            
                            if (m_firstFindLine == 0)
                            {m_firstFindLine = m_lastFindLine;}
                            if (m_firstFindCol == 0)
                            {m_firstFindCol = m_lastFindCol;}
                            ReplaceText(activeMDIChild.DocIndex);
                        }
                    }
                    for (; ; )
                    {
                        // Each successful FindText leaves the next match selected, so ReplaceText
                        // replaces exactly that match.
                        found = FindText(SEARCH_MODE_REPLACE,false);
                        if (!found) {break;}
                        activeMDIChild = AppMain.CurrentChild;
                        Utils.Delay(10);
                        ReplaceText(activeMDIChild.DocIndex);
                        Utils.Delay(10);
                    }                    
                }
            }
        }

        /// <summary>
        /// Copy, Cut and Paste are switched off while the dialog is active.
        /// </summary>
        private void frmFindReplace_Activated(object sender, System.EventArgs e)
        {
            AppMain.EnableGUICommand("EditCopy",false);
            AppMain.EnableGUICommand("EditCut",false);
            AppMain.EnableGUICommand("EditPaste",false);
        }

        private void frmFindReplace_Deactivate(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// All four action buttons are enabled only when there is search text. Whole Word is
        /// allowed only when the text has no space and no tab character, and is unchecked
        /// otherwise. Example: "a b" disables and unchecks it. The typed backslash-t sequence is
        /// not a tab here.
        /// </summary>
        private void cmbFindWhat_TextChanged(object sender, System.EventArgs e)
        {
            bool findedNotEmpty, findedExists;
            string finded;
            finded=cmbFindWhat.Text;
            findedNotEmpty = finded.Length > 0;
            findedExists = false;
            btnFind.Enabled = findedNotEmpty;
            btnFindAll.Enabled = findedNotEmpty;
            btnReplace.Enabled = findedNotEmpty;
            btnReplaceAll.Enabled = findedNotEmpty;
            if (findedNotEmpty) 
            {
                //Can find whole word if no spaces or tabs in
                //the text
                findedExists = (finded.IndexOf(" ") < 0 
                    && finded.IndexOf('\t') < 0);
            }
            chkWholeWord.Enabled = findedExists;
            if (!findedExists)
            {
                chkWholeWord.Checked=false;
            }
        }

        /// <summary>
        /// Lists every hit to the status window instead of selecting one. Source and point
        /// documents are searched in file-name order. In this-file mode only the active document is
        /// searched, or all documents if none is searchable. The I/O label groups and user errors
        /// are searched in both modes. A "none found" line is written if nothing matched, then the
        /// hidden editor is emptied and the form closed.
        /// </summary>
        private void btnFindAll_Click(object sender, System.EventArgs e)
        {
            string s,findText;
            CProject.SUserError error;
            int lineno;
            IProjectDoc pdoc;
            int count;
            AxProgEdit70.AxProgedit editor;
            bool found;
            int index;
            CSourceEditor se;
            CRobotPoint point;
            bool nonFound=true;

            Utils.SetCursor(Cursors.WaitCursor);

            List<CProject.SUserError> userMessageList;
            int dt;
            List<SListItem> sortedDocIndices;
            CMyMdiChild cmmc;
            IProjectDoc activeScriptDoc = null;

            InitTextToFind();            

            // Positions are cleared so a later Find starts a new cycle.
            ResetFindPosition();
            AppMain.MainForm.StatusWindowClear();
            s = String.Format(CCaptions.GetCaption(m_findMode==FIND_MODE_THISFILE?3621:3622),m_textToFind);
            AppMain.MainForm.StatusWindowMessage(s, default(ProgEdit70.Colors), true, false);
            if (m_findMode == FIND_MODE_THISFILE)
            {
                cmmc = AppMain.CurrentChild;
                if (cmmc != null && cmmc.CanFindReplace)
                {activeScriptDoc = AppMain.Project.ProjectDocs[cmmc.DocIndex];}
            }

            findText = m_textToFind.Replace("\\t","\t");
            sortedDocIndices = new List<SListItem>();
            // Only document types 1, 2 and 3 are collected; they are sorted by file name while
            // keeping their project index.
            for (int i = 0; i < AppMain.Project.ProjectDocs.Count; i++)
            {
                dt = AppMain.Project.ProjectDocs[i].DocType;
                if (dt == 1 
                    || dt == 2 
                    || dt == 3)
                {
                    sortedDocIndices.Add(new SListItem(AppMain.Project.ProjectDocs[i].FileName, i));
                }
            }
            sortedDocIndices.Sort(SListItem.CompareByText);
            //Now search through the Projects
            foreach (SListItem lli in sortedDocIndices)
            {
                pdoc = AppMain.Project.ProjectDocs[lli.Value];
                if (m_findMode != FIND_MODE_THISFILE
                    || activeScriptDoc == null
                    || pdoc == activeScriptDoc)
                {
                    switch (pdoc.DocType)
                    {
                        case 1:
                        case 2:
                            se = (CSourceEditor)pdoc;
                            // An open editor is searched directly. A closed, unencrypted file is
                            // loaded into the hidden editor. A closed, encrypted file is skipped.
                            if (se.IsOpen)
                            {editor = se.MainEditor;}
                            else if (!se.IsEncrypted)
                            {
                                string path=se.Path;
                                m_hiddenEditor.Load(ref path);
                                editor = m_hiddenEditor;
                            }
                            else
                            {editor = null;}
                            if (editor != null)
                            {
                                lineno = 1;
                                do
                                {
                                    // Each search starts at column 1 of lineno. Incrementing
                                    // lineno after a hit lists each line at most once, even if it
                                    // holds several matches.
                                    index = 1;
                                    found = editor.Find(findText, ref lineno, ref index,
                             m_findWholeWord, m_matchCase, (short)1, false);
                                    if (found)
                                    {
                                        s = String.Format("{0} ({1}): {2}",
                                        pdoc.FileName,
                                        lineno,
                                        editor.GetLine(lineno));
                                        AppMain.MainForm.StatusWindowMessageForFindAll(s, 99999, lineno, pdoc.FileName);
                                        lineno++;
                                        nonFound = false;
                                    }
                                    Utils.MyDoEvents();
                                }
                                while (found);
                            }
                            break;
                        case 3:
                            CPointFile pf = (CPointFile)pdoc;
                            lineno = 0;
                            do
                            {
                                count = 1;
                                found = pf.Find(findText, ref lineno, ref count,
                                    false, false, m_findWholeWord, m_matchCase);
                                if (found)
                                {
                                    point = pf.PointEditor[lineno];
                                    s = String.Format("{0} ({1}): {2}",
                                        pdoc.FileName,
                                        point.Number,
                                        point.Label);
                                    if (!string.IsNullOrEmpty(point.Description))
                                    {s += ", '" + point.Description + "'";}
                                    AppMain.MainForm.StatusWindowMessageForFindAll(s, 99996, lineno, pdoc.FileName);
                                    lineno++;
                                    nonFound = false;
                                }
                                Utils.MyDoEvents();
                            }
                            while (found);
                            break;
                    }//End switch
                } //End if
            }//End for each
            // The nine label groups are numbered 0 to 8; that number is passed through with each
            // hit.
            SearchIOGroup(findText, 0,
                "Input Bit", AppMain.Project.InputBitLabels, ref nonFound);
            SearchIOGroup(findText, 1,
                "Input Byte", AppMain.Project.InputByteLabels, ref nonFound);
            SearchIOGroup(findText, 2,
                "Input Word", AppMain.Project.InputWordLabels, ref nonFound);
            SearchIOGroup(findText, 3,
                "Output Bit", AppMain.Project.OutputBitLabels, ref nonFound);
            SearchIOGroup(findText, 4,
                "Output Byte", AppMain.Project.OutputByteLabels, ref nonFound);
            SearchIOGroup(findText, 5,
                "Output Word", AppMain.Project.OutputWordLabels, ref nonFound);
            SearchIOGroup(findText, 6,
                "Memory Bit", AppMain.Project.MemoryBitLabels, ref nonFound);
            SearchIOGroup(findText, 7,
                "Memory Byte", AppMain.Project.MemoryByteLabels, ref nonFound);
            SearchIOGroup(findText, 8,
                "Memory Word", AppMain.Project.MemoryWordLabels, ref nonFound);
            userMessageList = AppMain.Project.GetUserErrors();
            StringComparison stringcomp;
            if (!m_matchCase)
            {stringcomp = StringComparison.OrdinalIgnoreCase;}
            else
            {stringcomp = StringComparison.Ordinal;}
            string err = CCaptions.GetCaption(3636);
            for (int i=0;i<userMessageList.Count;i++)
            {
                error = userMessageList[i];
                // User errors match like I/O labels: exact label in whole-word mode, otherwise a
                // substring of the label or the message.
                if (m_findWholeWord)
                {
                    found = (error.label == findText);
                    if (!found)
                    {found = Utils.StringContainsWholeWord(error.message, findText, m_matchCase);}
                }
                else
                {
                    found = ((error.label.IndexOf(findText, 0, stringcomp) >= 0)
                        || (error.message.IndexOf(findText, 0, stringcomp) >= 0));
                }
                if (found)
                {
                    s = String.Format("{0}: {1}, {2}", err, error.error, error.label);
                    if (!string.IsNullOrEmpty(error.message))
                    { s += ", '" + error.message + "'"; }
                    AppMain.MainForm.StatusWindowMessageForFindAll(s, 99997,error.error, error.label);
                    nonFound = false;
                }
            }
            if (nonFound) {
                AppMain.MainForm.StatusWindowMessage(CCaptions.GetCaption(3630), default(ProgEdit70.Colors), true, false);
            }
            m_hiddenEditor.DeleteAllLines();
            // Close is cancelled and hidden by frmFindReplace_FormClosing when its reason is
            // UserClosing.
            this.Close();
            Utils.SetCursor(Cursors.Default);
        }
      



        /// <summary>
        /// Disposes the designer components only when disposing is true, then always calls the base
        /// Dispose with the same flag.
        /// </summary>
        protected override void Dispose(bool disposing)
        {if (disposing)
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {base.Dispose(true);}
            }
        else
        {base.Dispose(false);}
        }
        /// <summary>
        /// Static fields set here: search modes Find 1, FindAll 2, Replace 3; find modes this-file
        /// 1, all-files 2. The instance constructor reads FIND_MODE_THISFILE after these are set.
        /// </summary>
        static frmFindReplace()
        {FIND_MODE_ALLFILES = 2;FIND_MODE_THISFILE = 1;SEARCH_MODE_REPLACE = 3;
        SEARCH_MODE_FINDALL = 2;SEARCH_MODE_FIND = 1;}
    }
}

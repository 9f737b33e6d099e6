/*
 * Shows the user-defined error numbers 8000 through 8999 in one grid, one row each. Each row has a
 * label and a message taken from the project's saved user errors. The user can change them by
 * typing or by cut, copy and paste, and Save writes every filled row to UserErrors.dat in the
 * project directory. Load must run InitGrid before LoadGrid, because the grid binds to the
 * DataTable that InitGrid creates. Each edit marks the project dirty through SetChanged, and Save,
 * ReloadErrors and closing the form clear that flag. EditAllowed gates every edit, and the
 * window's bounds and state are copied into the project's UserErrorEditorWindow.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Management;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using beldaNor;

namespace beldaTo
{
    // Form for editing user errors.
    internal class frmUserErrors : CMyMdiChild
    {
        #region Private/Protected Fields
        /// <summary>
        /// Designer container. DisposeComponents disposes it only when it is not null.
        /// </summary>
        private Container components;
        /// <summary>
        /// The only control on the form, bound to m_dataTable. Its column indexes are 0 for Error,
        /// 1 for Label and 2 for Message, and the handlers below rely on that order.
        /// </summary>
        private UltraGrid dgErrors;

        #endregion Private/Protected Fields

        #region Private/Protected Methods

        private void DisposeComponents()
        {
            if (!(components == null))
            {
                components.Dispose();
            }
        }

        // Determine if editing action is currently allowed.
        private bool EditAllowed()
        {
            // The checks run in a fixed order: monitor mode, then running tasks, then a read-only
            // project. Only the first one that fails shows its message before false is returned.
            var iController = AppMain.Controller;
            if (iController.MonitorMode)
            {
                Utils.MsgBox(CCaptions.GetCaption(3105));
                return false;
            }
            else if (iController.TasksRunning)
            {
                // some programs running, do not allow editing
                Utils.MsgBox(CCaptions.GetCaption(646));
                return false;
            }
            else if (AppMain.Project.ReadOnly)
            {
                Utils.MsgBox(CCaptions.GetCaption(1952));
                return false;
            }
            return true;
        }

        #region Grid

        // Initialize the grid with appropriate columns & column properties.
        private void InitGrid()
        {
            Utils.InitGridAppearance(dgErrors);
            // Recreated on each call, so InitGrid must run before LoadGrid or any method that
            // reads m_dataTable.
            m_dataTable = new DataTable("TableErrors");
            // add columns to data table
            DataColumnCollection cols = m_dataTable.Columns;
            DataColumn iDataCol;
            // Error
            iDataCol = new DataColumn("Error", typeof(System.Int32));
            cols.Add(iDataCol);
            // Label
            iDataCol = new DataColumn("Label", typeof(System.String));
            cols.Add(iDataCol);
            // Message
            iDataCol = new DataColumn("Message", typeof(System.String));
            cols.Add(iDataCol);

            dgErrors.DataSource = m_dataTable;
            // ResizeAllColumns makes the widths set below act as proportions of the grid width.
            dgErrors.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;

            UltraGridBand iBand = dgErrors.DisplayLayout.Bands[0];
            iBand.Override.AllowColSizing = AllowColSizing.Free;
            UltraGridColumn iColumn;
            // Error
            iColumn = iBand.Columns[0];
            iColumn.CellAppearance.TextHAlign = HAlign.Center;
            iColumn.CellAppearance.TextVAlign = VAlign.Middle;
            // With language ID 3 the Error column is 90 scaled units wide; with any other ID it is
            // 50.
            if (ecCore.LangID == 3)
                iColumn.Width = Utils.ScaleX(90);
            else
                iColumn.Width = Utils.ScaleX(50);
            // Error numbers are fixed by LoadGrid, so this column is read-only and its width is
            // locked.
            iColumn.CellActivation = Activation.NoEdit;
            iColumn.Header.Caption = CCaptions.GetCaption(265);
            iColumn.LockedWidth = true;
            // Label
            UltraGridColumn iLblCol;
            iLblCol = iBand.Columns[1];
            iLblCol.CellAppearance.TextHAlign = HAlign.Left;
            iLblCol.CellAppearance.TextVAlign = VAlign.Middle;
            iLblCol.Width = Utils.ScaleX(100);
            // Limits a typed label to 32 characters. The KeyPress handler sets a tighter limit of
            // 16 in one language branch.
            iLblCol.FieldLen = 32;
            iLblCol.Header.Caption = CCaptions.GetCaption(266);
            // Message
            UltraGridColumn iMsgCol;
            iMsgCol = iBand.Columns[2];
            iMsgCol.CellAppearance.TextHAlign = HAlign.Left;
            iMsgCol.CellAppearance.TextVAlign = VAlign.Middle;
            iMsgCol.Width = Utils.ScaleX(100);
            iMsgCol.FieldLen = 200;
            iMsgCol.Header.Caption = CCaptions.GetCaption(267);

            dgErrors.DisplayLayout.Override.HeaderAppearance.TextHAlign = HAlign.Center;
            dgErrors.DisplayLayout.Override.HeaderAppearance.TextVAlign = VAlign.Middle;

            dgErrors.DisplayLayout.Override.RowSelectors = DefaultableBoolean.True;
            dgErrors.DisplayLayout.Override.RowSizing = RowSizing.Fixed;

            dgErrors.DisplayLayout.MaxColScrollRegions = 1;
            // Allows the user to split the grid into two vertical scroll regions. Only one
            // horizontal region is allowed.
            dgErrors.DisplayLayout.MaxRowScrollRegions = 2;
            dgErrors.DisplayLayout.Scrollbars = Scrollbars.Both;

            // Rows cannot be deleted, so the table always keeps its 1000 fixed rows. Cut only
            // empties the cells.
            dgErrors.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            dgErrors.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
        }

        // Load Data
        private void LoadGrid()
        {
            // Commits any pending cell edit to the table before the table is cleared and refilled.
            dgErrors.UpdateData();
            // get saved labels & assemble grid from saved labels
            m_dataTable.Clear();
            DataRow iRow;
            // Creates 1000 empty rows, numbered 8000 to 8999, so that a row's index always equals
            // its error number minus 8000.
            int number = 8000;
            do
            {
                iRow = m_dataTable.NewRow();
                iRow["Error"] = number;
                m_dataTable.Rows.Add(iRow);
                ++number;
            } while (number <= 8999);
            foreach (CProject.SUserError x in AppMain.Project.GetUserErrors())
            {
                // Finds the row by error number. For example, error 8042 goes to row index 42, so
                // each saved error number must lie between 8000 and 8999.
                iRow = m_dataTable.Rows[x.error - 8000];
                iRow["Label"] = x.label;
                iRow["Message"] = x.message;
            }
            dgErrors.Refresh();
        }

        // Set changed flag
        private void SetChanged()
        {
            ecCore iApp = AppMain;
            // Sets both the user-error flag and the general project flag. Save and ReloadErrors
            // clear only the user-error flag.
            iApp.Project.UserErrorsChanged = true;
            iApp.Project.Changed = true;
            iApp.EnableGUICommand("FileSave", true);
            iApp.EnableGUICommand("FileRestore", true);
            iApp.UpdateSaveAllButtons();
            // Refreshes the caption so the " *" marker appears.
            SetCaption();
        }

        #endregion Grid

        #region Form

        // Set the form caption
        private void SetCaption()
        {
            String i;
            i = CCaptions.GetCaption(264);
            CProject iProject = AppMain.Project;
            // A read-only project shows its read-only suffix instead of the " *" marker, even when
            // there are unsaved changes.
            if (iProject.ReadOnly)
                i = i + " " + CCaptions.GetCaption(1978);
            else if (iProject.UserErrorsChanged)
                i = i + " *";
            Text = i;
        }

        // Update the Edit menu based on clipboard contents
        private void UpdateEditMenu()
        {
            // Selected rows enable cut and copy whole. With no rows selected, cut and copy are
            // enabled only while a cell is being edited and some of its text is selected.
            bool iGridSelected = (dgErrors.Selected.Rows.Count > 0);
            bool iCutCopy;
            if (iGridSelected)
                iCutCopy = true;
            else if ((dgErrors.CurrentState & UltraGridState.InEdit) == UltraGridState.InEdit)
                iCutCopy = dgErrors.ActiveCell.SelText != "";
            else
                iCutCopy = false;
            AppMain.EnableGUICommand("EditCut", iCutCopy);
            AppMain.EnableGUICommand("EditCopy", iCutCopy);
            bool iPaste;
            // Paste is disabled while the form is minimized. With rows selected it needs the
            // custom row format on the clipboard; otherwise plain text is enough for pasting into
            // a cell.
            if (WindowState == FormWindowState.Minimized)
                iPaste = false;
            else if (iGridSelected)
                iPaste = Clipboard.ContainsData("SPELERRORLABELS");
            else
            {
                iPaste = Clipboard.ContainsData(DataFormats.Text);
            }
            AppMain.EnableGUICommand("EditPaste", iPaste);
        }
        #endregion Form
        #endregion Private/Protected Methods
        #region Exposed Fields

        /// <summary>
        /// Owning editor object. The close handlers read and set its flags.
        /// </summary>
        public CUserErrorEditor Editor;

        #endregion Exposed Fields
        #region Exposed Methods

        // use this editor to update error labels
        public frmUserErrors(CUserErrorEditor editor, // user error contents
                             ecCore appMain) // main application object
        {
            // Set before InitializeComponent so that the Move and Resize events raised during
            // construction and loading do not record window bounds. frmUserErrors_Load clears it.
            m_loading = true;
            Editor = editor;
            AppMain = appMain;
            InitializeComponent();
        }

        //--------------------------------------------------------
        // Edit commands, support clipboard dependent ones here.

        //------------------
        // Copy via another means since the main menu's actions don't work here.
        public override void Copy()
        {
            // With no rows selected, copies the selected text of the active cell as plain text.
            if (dgErrors.Selected.Rows.Count == 0)
            {
                // get selected text from cell if in edit mode
                Clipboard.SetData(DataFormats.Text, dgErrors.ActiveCell.SelText);
            }
            // get selected rows
            else
            {
                String txt = "";
                UltraGridRow iRow;
                int i = 0;
                var lastIndex = dgErrors.Selected.Rows.Count - 1;
                // The selection order may differ from the grid order, so the lowest error number
                // is tracked separately and written as the header line.
                var minNumber = 999999;
                if (lastIndex >= 0)
                {
                    do
                    {
                        iRow = dgErrors.Selected.Rows[i];
                        // get data to copy
                        int number = int.Parse(iRow.Cells["Error"].Text);
                        String iLabel;
                        if (Convert.IsDBNull(iRow.Cells["Label"].Text))
                            iLabel = "";
                        else
                            iLabel = iRow.Cells["Label"].Text;
                        String iMsg;
                        if (Convert.IsDBNull(iRow.Cells["Message"].Text))
                            iMsg = "";
                        else
                            iMsg = iRow.Cells["Message"].Text;
                        // save data in export format
                        if (txt != "")
                            txt = txt + '\n';
                        // Each row becomes "number,label,message". The message is last so that
                        // commas in it stay intact when Paste splits the line into at most three
                        // parts.
                        txt = txt + String.Format("{0},{1},{2}", number, iLabel, iMsg);
                        if (number < minNumber)
                            minNumber = number;
                        ++i;
                    } while (i <= lastIndex);
                }
                int firstNumber = minNumber;
                // For example, copying rows 8007 and 8005 gives "8005\n8007,A,x\n8005,B,y". The
                // first line is the lowest number, and Paste measures every row against it.
                txt = firstNumber + "\n" + txt; // formatted where first number on first line is the first error number
                Clipboard.SetData("SPELERRORLABELS", txt);
            }
        }

        //----------------
        public override void Cut()
        {
            // Checked before Copy, so a refused cut leaves the clipboard unchanged.
            if (!EditAllowed())
                return;
            Copy();
            if (dgErrors.Selected.Rows.Count == 0)
            {
                // clear selected text if cell edit mode
                dgErrors.ActiveCell.SelText = "";
            }
            else
            {
                // remove selected labels from grid
                int i = 0;
                var lastIndex = dgErrors.Selected.Rows.Count - 1;
                if (lastIndex >= 0)
                {
                    do
                    {
                        UltraGridRow iRow = dgErrors.Selected.Rows[i];
                        // Sets empty strings, not DBNull. Save treats empty strings the same as
                        // missing values, so a cleared row is not written.
                        iRow.Cells["Label"].Value = "";
                        iRow.Cells["Message"].Value = "";
                        ++i;
                    } while (i <= lastIndex);
                }
                // Commits the cleared cells to the DataTable so that Save sees them.
                dgErrors.UpdateData();
            }
            SetChanged();
        }

        //------------------- Paste Labels to grid
        public override void Paste()
        {
            if (!EditAllowed())
                return;
            const char newline = '\n';
            // With no rows selected, plain clipboard text replaces the selected text, but only
            // while a cell is being edited. Otherwise nothing happens.
            if (dgErrors.Selected.Rows.Count == 0)
            {
                // paste in selected text if in edit mode
                if ((dgErrors.CurrentState & UltraGridState.InEdit) == UltraGridState.InEdit)
                {
                    dgErrors.ActiveCell.SelText = (string)Clipboard.GetData(DataFormats.Text);
                }
            }
            //------- Paste rows into grid
            else if (Clipboard.ContainsData("SPELERRORLABELS"))
            {
                var clipboard = (string)Clipboard.GetData("SPELERRORLABELS");
                // Empty lines are dropped, so rows[0] is always the header number written by Copy
                // and the data lines follow it.
                String[] rows = clipboard.Split(new char[] { newline }, StringSplitOptions.RemoveEmptyEntries);
                int startNumber = int.Parse(rows[0]);
                int i = 1;
                int firstRowIndex = dgErrors.Selected.Rows[0].Index;
                if (i < rows.Length)
                {
                    // Maps the copied block onto the first selected row. For example, if the
                    // header is 8005 and the first selected row has index 10, the offset is -7995,
                    // so 8005 lands on row 10 and 8007 on row 12.
                    int offset = firstRowIndex - startNumber;
                    while (i < rows.Length)
                    {
                        String[] cols = rows[i].Split(new char[] { ',' }, 3);
                        int iRowIndex = int.Parse(cols[0]) + offset;
                        // A row that would fall past the last grid row ends the paste. The rows
                        // already written are kept.
                        if (iRowIndex >= dgErrors.Rows.Count)
                            break;
                        UltraGridRow dr2;
                        dr2 = dgErrors.Rows[iRowIndex];
                        dr2.Cells["Label"].Value = cols[1];
                        dr2.Cells["Message"].Value = cols[2];
                        ++i;
                    }
                }
                // Commits the pasted values and marks the project dirty. The custom-format branch
                // is the only one that does this here.
                dgErrors.UpdateData();
                SetChanged();
            }
        }

        #region Grid
        //---------------------------------------------------------
        public void ReloadErrors()
        {
            // Ends any active cell edit before LoadGrid clears and refills the table.
            dgErrors.PerformAction(UltraGridAction.DeactivateCell);
            LoadGrid();
            // flag no change in editor
            AppMain.EnableGUICommand("FileSave", false);
            AppMain.EnableGUICommand("FileRestore", false);
            // Clears the dirty flag after reloading, so the grid again matches the saved project
            // data.
            AppMain.Project.UserErrorsChanged = false;
            AppMain.UpdateSaveAllButtons();
            SetCaption();
        }
        //=========================================================
        // Restore labels from saved copy.
        public override void Restore()
        {
            // Answering No leaves the current edits untouched.
            if (Utils.AskYesNo(CCaptions.GetCaption(634)) == DialogResult.No)
                return;
            ReloadErrors();
        }

        //----------------------------------------------------------------------
        // save labels to diskfile
        public override bool Save()
        {
            ecCore iApp = AppMain;
            // Returns true without writing when nothing has changed.
            if (!iApp.Project.UserErrorsChanged)
                return true;
            // Commits the cell being edited so that its value is included in the duplicate check
            // and the file.
            dgErrors.UpdateData();
            // check for duplicates
            int i = 0;
            DataRow iRow, iRow2;
            String iLabel, iLabel2;
            if (0 < m_dataTable.Rows.Count)
            {
                do
                {
                    iRow = m_dataTable.Rows[i];
                    // if no label, do not report
                    if (Convert.IsDBNull(iRow["Label"]))
                        iLabel = "";
                    else
                        iLabel = (string)iRow["Label"];
                    // Empty labels are skipped. Every other label is compared with every other
                    // row's label, ignoring case.
                    if (iLabel.Length > 0)
                    {
                        int j = 0;
                        if (0 < m_dataTable.Rows.Count)
                        {
                            do
                            {
                                if (i != j)
                                {
                                    iRow2 = m_dataTable.Rows[j];
                                    // if no label, do not report
                                    if (Convert.IsDBNull(iRow2["Label"]))
                                        iLabel2 = "";
                                    else
                                        iLabel2 = (string)iRow2["Label"];
                                    // At the first case-insensitive match, for example "Abc" on
                                    // row 3 and "ABC" on row 10, the message names the label with
                                    // 8003 and 8010, and the save stops before any file is
                                    // touched.
                                    if (string.Compare(iLabel, iLabel2, true) == 0)
                                    {
                                        Utils.MsgBox(String.Format(CCaptions.GetCaption(1998), iLabel, i+8000, j+8000));
                                        return false;
                                    }
                                }
                                ++j;
                            } while (j < m_dataTable.Rows.Count);
                        }
                    }
                    ++i;
                } while (i < m_dataTable.Rows.Count);

            }
            // The path is made by plain concatenation, so ProjectDir must already end with a
            // directory separator.
            String iFilename = iApp.Project.ProjectDir + "UserErrors.dat";
            // Backup if existing
            if (File.Exists(iFilename))
            {
                // The previous file is copied to a .bak file, overwriting any older backup, and
                // then deleted so the new file starts empty.
                File.Copy(iFilename, iFilename + ".bak", true);
                File.Delete(iFilename);
            }
            // save to disk
            CWBCommon iFile = new CWBCommon();
            if (iFile.EnvOpenFile(iFilename))
            {
                iFile.EnvSetValue("RCVersion", ecCore.Version);
                // A placeholder of 0 is written first, and the real count replaces it after the
                // loop.
                iFile.EnvSetValue("NumberOfLabels", 0);
                int labelCount = 0;
                i = 0;
                DataRow iRow3;
                String iSection;
                String iLabel4;
                String iMsg;
                if (0 < m_dataTable.Rows.Count)
                {
                    do
                    {
                        iRow3 = m_dataTable.Rows[i];
                        // if no label, do not report
                        if (Convert.IsDBNull(iRow3["Label"]))
                            iLabel4 = String.Empty;
                        else
                            iLabel4 = (string)iRow3["Label"];
                        // if no message, do not report
                        if (Convert.IsDBNull(iRow3["Message"]))
                            iMsg = String.Empty;
                        else
                            iMsg = (string)iRow3["Message"];
                        // A row is written when it has a label, a message, or both. Sections are
                        // numbered from 1 in error order, so rows 8003 and 8010 become Label1 and
                        // Label2 with NumberOfLabels set to 2.
                        if (iLabel4 != String.Empty || iMsg != String.Empty)
                        {
                            ++labelCount;
                            int iError;
                            iSection = String.Format("Label{0}/", labelCount);
                            // Error is stored as an Int32, and LoadGrid filled it for every row,
                            // so this cast does not meet DBNull.
                            iError = (int)iRow3["Error"];
                            iFile.EnvSetValue(iSection + "Error", iError);
                            iFile.EnvSetValue(iSection + "Label", iLabel4);
                            iFile.EnvSetValue(iSection + "Message", iMsg);
                        }
                        ++i;
                    } while (i < m_dataTable.Rows.Count);
                }
                // Replaces the placeholder with the number of sections that were actually written.
                iFile.EnvSetValue("NumberOfLabels", labelCount);
                iFile.EnvFlushFile();
                iFile.EnvCloseFile();
            }
            else
                return false;
            // flag no change in editor
            iApp.Project.UserErrorsChanged = false;
            // setup in parser
            iApp.Parser.SpelParser.ErrLabelFile = AppMain.Project.ProjectDir + "UserErrors.dat";
            iApp.EnableGUICommand("FileSave", false);
            iApp.EnableGUICommand("FileRestore", false);
            // After a save, the errors are marked to be sent to the controller, and the project is
            // marked as needing a rebuild before the project file is saved.
            iApp.Project.SendUserErrorsToController = true;
            iApp.Project.BuildComplete = false;
            iApp.Project.RebuildRequired = true;
            iApp.Project.SaveProjectFile();
            iApp.EnableProjectBuild(true);
            AppMain.Security.LogAudit(EAuditActions.ChangedUserErrors, "");
            SetCaption();
            return true;
        }
        #endregion
        #region Menu Commands
        //-------------- SelectAll
        public override void SelectAll()
        {
            // Selects all 1000 rows, which enables cut, copy and row-format paste.
            dgErrors.Selected.Rows.AddRange((UltraGridRow[])dgErrors.Rows.All, false, true);
        }

        #endregion

        //-------------------- SyntaxError
        public void ShowLabel(string label)
        {
            // Searches the labels in row order, ignoring case, and activates the first match. Rows
            // with null labels are skipped. If nothing matches, the active row does not change.
            int i = 0;
            if (i < m_dataTable.Rows.Count)
            {
                do
                {
                    DataRow iRow;
                    iRow = m_dataTable.Rows[i];
                    if (!Convert.IsDBNull(iRow["Label"]) && String.Compare(label, (String)iRow["Label"], true) == 0)
                    {
                        dgErrors.ActiveRow = dgErrors.Rows[i];
                        break;
                    }
                    ++i;
                } while (i < m_dataTable.Rows.Count);
            }
        }
        #endregion Exposed Methods

        #region Exposed Properties
        #endregion Exposed Properties
        #region Private/Protected Fields

        /// <summary>
        /// Bound to dgErrors and created by InitGrid. Its row index equals the error number minus
        /// 8000.
        /// </summary>
        private DataTable m_dataTable;
        /// <summary>
        /// True from construction until Load has finished. While it is true, Move and Resize do not
        /// record window bounds.
        /// </summary>
        private bool m_loading = false;
        #endregion Private/Protected Fields

        #region Event Handlers
        private void frmUserErrors_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Resets the editor's m_init flag.
            Editor.m_init = false;
            // remove dirty flag from project
            AppMain.Project.UserErrorsChanged = false;
            AppMain.UpdateSaveAllButtons();
        }

        //------------ Form Load
        private void frmUserErrors_Load(object sender, EventArgs e)
        {
            // Sets up in this order: help topic, caption, DPI scaling, grid layout and then data.
            // Clearing m_loading last lets Move and Resize start recording only after that.
            m_helpID = EHelpID.ToolsUserErrors;
            SetCaption();
            Utils.MyPerformScaling(this);
            InitGrid();
            LoadGrid();
            m_loading = false;
        }

        //--------------- Form Activated
        private void frmUserErrors_Activated(object sender, EventArgs e)
        {
            ecCore iApp = AppMain;
            iApp.EnableGUICommand("FileClose", true);
            // Save and Restore are enabled only when there are unsaved user-error changes.
            iApp.EnableGUICommand("FileSave", iApp.Project.UserErrorsChanged);
            iApp.EnableGUICommand("FileRestore", iApp.Project.UserErrorsChanged);
            iApp.EnableGUICommand("EditSelectAll", true);
            UpdateEditMenu();
        }

        private void frmUserErrors_Deactivate(object sender, EventArgs e)
        {
            // Disables every command that Activated and UpdateEditMenu enable, so they cannot act
            // on this form while another window is active.
            AppMain.EnableGUICommand("FileClose", false);
            AppMain.EnableGUICommand("FileSave", false);
            AppMain.EnableGUICommand("FileRestore", false);

            AppMain.EnableGUICommand("EditCopy", false);
            AppMain.EnableGUICommand("EditCut", false);
            AppMain.EnableGUICommand("EditPaste", false);
            AppMain.EnableGUICommand("EditSelectAll", false);
        }

        //------------- Cell value change
        private void dgErrors_CellChange(object sender, CellEventArgs e)
        {
            // Raised for every edit, including a single keystroke, so the form is marked dirty as
            // soon as typing begins.
            SetChanged();
        }

        private void frmUserErrors_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The && binds tighter than ||, so the prompt appears only for a user close, or for an
            // MDI parent close that is not a system shutdown. Every other reason returns without
            // prompting or saving.
            if (!(e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.MdiFormClosing &&
                  !ecCore.ShutdownBySystem))
                return;
            ecCore iApp = AppMain;
            if (iApp.Project.UserErrorsChanged && !Editor.CanCloseWithoutSave)
            {
                // Cancel stops the close. Yes saves and stops the close if Save returns false. No
                // sets CanCloseWithoutSave so the form closes without saving.
                DialogResult i = Utils.AskYesNoCancel(CCaptions.GetCaption(633));
                if (i == DialogResult.Cancel)
                {
                    iApp.Project.ClearCloseWithoutSave();
                    e.Cancel = true;
                }
                else if (i == DialogResult.Yes)
                {
                    if (!Save())
                    {
                        iApp.Project.ClearCloseWithoutSave();
                        e.Cancel = true;
                    }
                }
                else if (i == DialogResult.No)
                    Editor.CanCloseWithoutSave = true;
            }
			// Runs for every close that passes the first check, even one that was cancelled.
			iApp.Project.UserErrorEditorWindow.WinState = WindowState;
        }

        // Handle grid key press events
        private void dgErrors_KeyPress(object sender, KeyPressEventArgs e)
        {
            // handle <carriage return>
            if (e.KeyChar == '\r')
            {
                // move selection one row down when <Enter>
                int iRows = dgErrors.Rows.Count - 1;
                // Enter moves to the Label cell of the next row and starts editing it. On the last
                // row Enter does nothing more.
                if (dgErrors.ActiveRow.Index < iRows)
                {
                    dgErrors.ActiveRow = dgErrors.Rows[dgErrors.ActiveRow.Index + 1];
                    dgErrors.ActiveCell = dgErrors.ActiveRow.Cells["Label"];
                    dgErrors.PerformAction(UltraGridAction.EnterEditMode);
                }
            }
            // Filters keystrokes only while a Label cell is being edited. Backspace (character 8)
            // always passes.
            if ((dgErrors.CurrentState & UltraGridState.InEdit) == UltraGridState.InEdit && e.KeyChar != 8 &&
                dgErrors.ActiveCell.Column.Index == 1)
            {
                string s = (e.KeyChar).ToString();
                if (Utils.DefaultLangID == 1)
                {
                    // The test uses the caret position, not the text length. A character inserted
                    // at position 0 must be a letter; elsewhere letters, digits and '_' are
                    // allowed. Setting KeyChar to '\0' discards the keystroke.
                    if (dgErrors.ActiveCell.SelStart == 0)
                    {
                        if (!char.IsLetter(e.KeyChar))
                            e.KeyChar = '\0';
                    }
                    else if (!char.IsLetterOrDigit(e.KeyChar) && s != "_")
                        e.KeyChar = '\0';
                }
                else
                {
                    if (dgErrors.ActiveCell.SelStart == 0)
                    {
                        if (!Utils.IsAlpha(e.KeyChar))
                            e.KeyChar = '\0'; // korean only allow strings beginning with a letter
                    }
                    else if (!Utils.IsAlphaNumeric(e.KeyChar) && s != "_")
                        e.KeyChar = '\0';
                    else if (dgErrors.ActiveCell.Text.Length >= 16)
                    {
                        e.KeyChar = '\0'; // max length allowed is 16
                    }
                }
            }
        }

        private void dgErrors_KeyDown(object sender, KeyEventArgs e)
        {
            // Arrow and page keys are handled only during editing. Each one ends the edit, moves
            // the active cell and then starts editing the new cell.
            if ((dgErrors.CurrentState & UltraGridState.InEdit) == UltraGridState.InEdit)
            {
                if (e.KeyCode == Keys.Up)
                {
                    // handled Cr when up arraw key pressed
                    e.Handled = true;
                    dgErrors.PerformAction(UltraGridAction.DeactivateCell);
                    dgErrors.PerformAction(UltraGridAction.PrevCellByTab);
                    dgErrors.PerformAction(UltraGridAction.EnterEditMode);
                }
                else if (e.KeyCode == Keys.Down)
                {
                    // convert down arrow to tab key
                    e.Handled = true;
                    dgErrors.PerformAction(UltraGridAction.DeactivateCell);
                    dgErrors.PerformAction(UltraGridAction.NextCellByTab);
                    dgErrors.PerformAction(UltraGridAction.EnterEditMode);
                }
                else if (e.KeyCode == Keys.PageUp)
                {
                    // explicity handle page up/down
                    e.Handled = true;
                    dgErrors.PerformAction(UltraGridAction.DeactivateCell);
                    dgErrors.PerformAction(UltraGridAction.PageUpCell);
                    dgErrors.PerformAction(UltraGridAction.EnterEditMode);
                }
                else if (e.KeyCode == Keys.PageDown)
                {
                    e.Handled = true;
                    dgErrors.PerformAction(UltraGridAction.DeactivateCell);
                    dgErrors.PerformAction(UltraGridAction.PageDownCell);
                    dgErrors.PerformAction(UltraGridAction.EnterEditMode);
                }
            }
        }

        // Handle the enable/disable of the edit menu items when the selection
        // in the datagrid of errors changes.
        private void dgErrors_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            UpdateEditMenu();
        }

        //----------- Control added event
        //  add mouse/key handling to child ctrl.
        //
        private void dgErrors_ControlAdded(object sender, ControlEventArgs e)
        {
            // The grid adds an editor control while a cell is being edited. Hooking its MouseUp
            // and KeyUp lets the Edit menu follow text selection inside the cell.
            e.Control.MouseUp += dgErrors_EditMouseUp;
            e.Control.KeyUp += dgErrors_EditKeyUp;
        }

        private void dgErrors_ControlRemoved(object sender, ControlEventArgs e)
        {
            // Unhooks the handlers added in ControlAdded, so an editor control that is added again
            // is not subscribed twice.
            e.Control.MouseUp -= dgErrors_EditMouseUp;
            e.Control.KeyUp -= dgErrors_EditKeyUp;
        }

        //---------------- cell edit mouse up
        private void dgErrors_EditMouseUp(object sender, MouseEventArgs e)
        {
            UpdateEditMenu();
        }

        //---------------- cell edit key up
        private void dgErrors_EditKeyUp(object sender, KeyEventArgs e)
        {
            UpdateEditMenu();
        }

        private void dgErrors_MouseDown(object sender, MouseEventArgs e)
        {
            Focus();
        }

        private void frmUserErrors_Move(object sender, EventArgs e)
        {
            // Skipped while disposing or loading. Bounds are recorded only in the Normal state, so
            // minimized or maximized sizes do not replace the saved ones.
            if (Disposing || m_loading)
                return;
            if (WindowState == FormWindowState.Normal)
            {
                AppMain.Project.UserErrorEditorWindow.Left = Left;
                AppMain.Project.UserErrorEditorWindow.Top = Top;
                AppMain.Project.UserErrorEditorWindow.Width = Width;
                AppMain.Project.UserErrorEditorWindow.Height = Height;
            }
        }

        private void frmUserErrors_Resize(object sender, EventArgs e)
        {
            if (Disposing || m_loading)
                return;
            if (WindowState == FormWindowState.Normal)
            {
                AppMain.Project.UserErrorEditorWindow.Left = Left;
                AppMain.Project.UserErrorEditorWindow.Top = Top;
                AppMain.Project.UserErrorEditorWindow.Width = Width;
                AppMain.Project.UserErrorEditorWindow.Height = Height;
            }
            // Unlike Move, Resize also records the window state, including minimized or maximized.
            AppMain.Project.UserErrorEditorWindow.WinState = WindowState;
        }

        //---------------- BeforeCellUpdate
        private void dgErrors_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
        {
            // only check label field
            if (e.Cell.Column.Index != 1)
                return;
            // strings are not null if there, null if not
            string iText = e.Cell.Text;
            if (!String.IsNullOrEmpty(iText))
            {
                // string non-null No length checking alreay restricted by max field length so no need for us to
                // Valid characters are numbers, alpha, underscore, no whitespace
                char[] iChars = iText.ToCharArray();
                int i = 0;
                if (0 < iText.Length)
                {
                    do
                    {
                        char ch = iChars[i];
                        if (ecCore.LangID == 1)
                        {
                            // For example, "1abc" fails at position 0 because it starts with a
                            // digit, and "ab c" fails at the space. Cancelling keeps the invalid
                            // text out of the table.
                            if ((i == 0 && char.IsDigit(ch)) || (!char.IsLetterOrDigit(ch) && ch != '_'))
                            {
                                Utils.MsgBox(CCaptions.GetCaption(3083));
                                e.Cancel = true;
                                break;
                            }
                        }
                        else
                        {

                            if ((i == 0 && Char.IsDigit(ch)) || (!Utils.IsAlphaNumeric(ch) && ch != '_'))
                            {
                                Utils.MsgBox(CCaptions.GetCaption(3083));
                                e.Cancel = true;
                                break;
                            }
                        }
                        ++i;
                    } while (i < iText.Length);
                }
            }
        }

        //--------------- BeforeCellActivate
        private void dgErrors_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
            // The IME is disabled for the Error column (index 0) and inherits its setting for the
            // Label and Message columns.
            if (e.Cell.Column.Index != 1 && e.Cell.Column.Index != 2)
                dgErrors.ImeMode = ImeMode.Disable;
            else
                dgErrors.ImeMode = ImeMode.Inherit;
        }

        //--------------- BeforeEnterEditMode
        private void dgErrors_BeforeEnterEditMode(object sender, CancelEventArgs e)
        {
            // Cancelling here blocks cell edits while EditAllowed refuses, after its message has
            // been shown.
            if (!EditAllowed())
                e.Cancel = true;
        }
        #endregion Event Handlers

        #region Dispose Method

        protected override void Dispose(bool disposeAll)
        {
            // The finally block makes sure the base form is disposed even if disposing the
            // components throws.
            if (disposeAll)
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
                base.Dispose(false);
        }

        #endregion Dispose Method

        #region Component Designer generated code
        /// <summary>
        /// Builds the grid's appearance objects, docks the grid to fill the form, and connects
        /// every grid and form event handler in this class.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance iAppearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance iAppearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance iAppearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance iAppearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance iAppearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance iAppearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance iAppearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance iAppearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance iAppearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance iAppearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance iAppearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance iAppearance12 = new Infragistics.Win.Appearance();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmUserErrors));
            dgErrors = new UltraGrid();
            ((System.ComponentModel.ISupportInitialize)(dgErrors)).BeginInit();
            SuspendLayout();
            //
            // Grid
            //
            iAppearance1.BackColor = SystemColors.Window;
            iAppearance1.BorderColor = SystemColors.InactiveCaption;
            dgErrors.DisplayLayout.Appearance = iAppearance1;
            dgErrors.DisplayLayout.BorderStyle = UIElementBorderStyle.Solid;
            dgErrors.DisplayLayout.CaptionVisible = DefaultableBoolean.False;
            iAppearance2.BackColor = SystemColors.ActiveBorder;
            iAppearance2.BackColor2 = SystemColors.ControlDark;
            iAppearance2.BackGradientStyle = GradientStyle.Vertical;
            iAppearance2.BorderColor = SystemColors.Window;
            dgErrors.DisplayLayout.GroupByBox.Appearance = iAppearance2;
            iAppearance3.ForeColor = SystemColors.GrayText;
            dgErrors.DisplayLayout.GroupByBox.BandLabelAppearance = iAppearance3;
            dgErrors.DisplayLayout.GroupByBox.BorderStyle = UIElementBorderStyle.Solid;
            dgErrors.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            iAppearance4.BackColor = SystemColors.ControlLightLight;
            iAppearance4.BackColor2 = SystemColors.Control;
            iAppearance4.BackGradientStyle = GradientStyle.Horizontal;
            iAppearance4.ForeColor = SystemColors.GrayText;
            dgErrors.DisplayLayout.GroupByBox.PromptAppearance = iAppearance4;
            iAppearance5.BackColor = SystemColors.Window;
            iAppearance5.ForeColor = SystemColors.ControlText;
            dgErrors.DisplayLayout.Override.ActiveCellAppearance = iAppearance5;
            iAppearance6.BackColor = SystemColors.Highlight;
            iAppearance6.ForeColor = SystemColors.HighlightText;
            dgErrors.DisplayLayout.Override.ActiveRowAppearance = iAppearance6;
            dgErrors.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.Dotted;
            dgErrors.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Dotted;
            iAppearance7.BackColor = SystemColors.Window;
            dgErrors.DisplayLayout.Override.CardAreaAppearance = iAppearance7;
            iAppearance8.BorderColor = Color.Silver;
            iAppearance8.TextTrimming = TextTrimming.EllipsisCharacter;
            dgErrors.DisplayLayout.Override.CellAppearance = iAppearance8;
            dgErrors.DisplayLayout.Override.CellPadding = 0;
            iAppearance9.BackColor = SystemColors.Control;
            iAppearance9.BackColor2 = SystemColors.ControlDark;
            iAppearance9.BackGradientAlignment = GradientAlignment.Element;
            iAppearance9.BackGradientStyle = GradientStyle.Horizontal;
            iAppearance9.BorderColor = SystemColors.Window;
            dgErrors.DisplayLayout.Override.GroupByRowAppearance = iAppearance9;
            iAppearance10.TextHAlignAsString = "Left";
            dgErrors.DisplayLayout.Override.HeaderAppearance = iAppearance10;
            dgErrors.DisplayLayout.Override.HeaderStyle = HeaderStyle.WindowsXPCommand;
            iAppearance11.BackColor = SystemColors.Window;
            iAppearance11.BorderColor = Color.Silver;
            dgErrors.DisplayLayout.Override.RowAppearance = iAppearance11;
            iAppearance12.BackColor = SystemColors.ControlLight;
            dgErrors.DisplayLayout.Override.TemplateAddRowAppearance = iAppearance12;
            dgErrors.Dock = DockStyle.Fill;
            dgErrors.Font = new Font("Microsoft Sans Serif", 8.25F);
            dgErrors.Location = new Point(0, 0);
            dgErrors.Name = "dgErrors";
            dgErrors.Size = new Size(456, 333);
            dgErrors.TabIndex = 0;
            dgErrors.Text = "ultraGrid2";
            dgErrors.BeforeCellUpdate += new BeforeCellUpdateEventHandler(dgErrors_BeforeCellUpdate);

            dgErrors.BeforeEnterEditMode += new CancelEventHandler(dgErrors_BeforeEnterEditMode);

            dgErrors.MouseDown += new MouseEventHandler(dgErrors_MouseDown);
            dgErrors.AfterSelectChange += new AfterSelectChangeEventHandler(dgErrors_AfterSelectChange);
            dgErrors.KeyPress += new KeyPressEventHandler(dgErrors_KeyPress);
            dgErrors.ControlRemoved += new ControlEventHandler(dgErrors_ControlRemoved);
            dgErrors.CellChange += new CellEventHandler(dgErrors_CellChange);
            dgErrors.KeyDown += new KeyEventHandler(dgErrors_KeyDown);
            dgErrors.BeforeCellActivate += new CancelableCellEventHandler(dgErrors_BeforeCellActivate);
            dgErrors.ControlAdded += new ControlEventHandler(dgErrors_ControlAdded);
            //
            // frmUserErrors
            //
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(456, 333);
            this.Controls.Add(this.dgErrors);
            Icon = (Icon)(resources.GetObject("$this.Icon"));
            Name = "frmUserErrors";
            StartPosition = FormStartPosition.Manual;
            Text = "User Error Editor";
            Deactivate += new EventHandler(frmUserErrors_Deactivate);
            Load += new EventHandler(frmUserErrors_Load);
            Activated += new EventHandler(frmUserErrors_Activated);
            FormClosed += new FormClosedEventHandler(frmUserErrors_FormClosed);
            Move += new EventHandler(frmUserErrors_Move);
            FormClosing += new FormClosingEventHandler(frmUserErrors_FormClosing);
            Resize += new EventHandler(frmUserErrors_Resize);
            ((System.ComponentModel.ISupportInitialize)(dgErrors)).EndInit();
            ResumeLayout(false);
        }
        #endregion Component Designer generated code

    }

}

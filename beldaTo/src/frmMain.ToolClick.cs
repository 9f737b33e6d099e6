/*
 * Dispatches each toolbar and menu click of the main MDI window by the clicked tool's string Key.
 * ToolClick checks that the window and the tool are visible. It then tests the key's prefix in
 * independent if blocks and compares the full key in an else-if chain inside each block. Most
 * actions forward to the shared AppMain object (Project, Simulator, MacroWindow, Controller,
 * command queue, editors) or open a modal dialog after handing it AppMain. Clipboard, save and
 * help actions go to the simulator first when it is activated, and otherwise to the active MDI
 * child. The prjEx block acts on the project explorer node that is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using beldaNor;


namespace beldaTo
// ************************************************************
{
    /// <summary>
    // Implements main window for application.
    // This Window is the application itself.
    /// </summary>
    partial class frmMain : Form
    {
        #region TOOL_CLICK_EVENT

        /// <summary>
        /// page up and page down in the logfile
        /// When a file tab is active, this handles the key actions and respective toolstrip buttons
        /// </summary>
        /// <param name="kevent"></param>
        public void emDocOpButtons(System.Windows.Forms.KeyEventArgs kevent)
        {
            // ActiveMdiChild is null when no child window is open, so the cast gives null and the
            // key is dropped. A child of a type other than CMyMdiChild would make the explicit
            // cast throw, so every MDI child is expected to derive from it.
            CMyMdiChild docWd;
            docWd = (CMyMdiChild)this.ActiveMdiChild;
            // The key event is passed on unchanged; the child's PageUpOrDown decides whether the
            // key means a page up or a page down and how far to move.
            if (docWd != null) docWd.PageUpOrDown(kevent);
        }

        /// <summary>
        // Implements events that occur when a toolbar button is pressed.
        /// </summary>
        public void ToolClick(Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // Clicks are ignored while the main form is hidden, so no action or dialog starts
            // against a window the user cannot see.
            if (this.Visible)
            {
                // A tool whose shared properties are hidden is ignored even if a click event still
                // arrives for it, for example from a shortcut.
                if (e.Tool.SharedProps.Visible)
                {
                    // The five-argument Compare checks only the first four characters, so this is
                    // a prefix test: "FileSave" and "FileSaveAll" both enter here. Each prefix
                    // block below is a separate if, not else-if, but the prefixes differ in their
                    // first characters and the comparison is case-sensitive, so at most one block
                    // runs for a given key.
                    if (string.Compare(e.Tool.Key, 0, "File", 0, 4) == 0)
                    {
                        #region FILE_CASES
                        //*************************************
                        // handle the File menu options

                        CMyMdiChild foo;

                        // The two-argument string.Compare is culture-sensitive and case-sensitive,
                        // and it returns 0 only when the whole key matches. Each branch below is
                        // an exact key test, and only the first match in the chain runs.
                        if (string.Compare(e.Tool.Key, "FileClose") == 0)
                        {
                            // While the simulator is activated it owns File Close, and the active
                            // document stays open; the same simulator-first rule applies to
                            // Restore, Save, clipboard and context help.
                            if (AppMain.Simulator.IsActivated())
                            {
                                AppMain.Simulator.Close();
                            }
                            else
                            {
                                // The explicit cast assumes every MDI child derives from
                                // CMyMdiChild; null means no child is open, and then nothing is
                                // closed.
                                CMyMdiChild theChild = (CMyMdiChild)this.ActiveMdiChild;
                                if(theChild != null) theChild.Close();
                            }
                        }
                        else if (string.Compare(e.Tool.Key, "FileDelete") == 0)
                        {
                            //*** DELETE OBJECT ***
                            if (AppMain.Security.UserHasRight(EUserRights.EditProject))
                            {
                                // Deleting needs the EditProject right. Without it the click does
                                // nothing and shows no message.
                                frmFileDelete dlg = new frmFileDelete();
                                // The dialog gets AppMain before ShowDialog, so it can reach the
                                // project while it is open. ShowDialog is modal and blocks until
                                // the user closes the dialog.
                                dlg.AppMain = AppMain;
                                dlg.ShowDialog();
                            }
                        }
                        else if (string.Compare(e.Tool.Key, "FileExit") == 0)
                        {
                            //*** EXIT APPLICATION ***
                            Close();
                        }
                        else if (string.Compare(e.Tool.Key, "FileImport") == 0)
                        {
                            //*** IMPORT SOURCE FILE ***
                            if (AppMain.Security.UserHasRight(EUserRights.EditProject))
                            {
                                // Importing a source file changes the project, so it is guarded by
                                // the same EditProject right as deleting.
                                AppMain.Project.ImportFile();
                            }
                        }
                        else if (string.Compare(e.Tool.Key, "FileLogOut") == 0)
                        {
                            //*** LOG OUT USER ***
                            AppMain.Logout();
                        }

                        else if (string.Compare(e.Tool.Key, "FileNew") == 0)
                        {
                            //*** NEW OBJECT ***
                            AppMain.Project.NewFileFromGUI();
                        }
                        else if (string.Compare(e.Tool.Key, "FileOpen") == 0)
                        {
                            //*** OPEN OBJECT ***
                            frmFileOpen dlg = new frmFileOpen();
                            // AppMain must be set before ShowDialog, which is modal, so the dialog
                            // has the project when it loads.
                            dlg.AppMain = AppMain;
                            dlg.ShowDialog();
                        }
                        else if (string.Compare(e.Tool.Key, "FilePrint") == 0)
                        {
                            //*** PRINT OBJECT ***
                            frmFilePrint dlg = new frmFilePrint();
                            // The print dialog gets the same AppMain handoff before it is shown
                            // modally.
                            dlg.AppMain = AppMain;
                            dlg.ShowDialog();
                        }
                        else if (string.Compare(e.Tool.Key, "FileRestore") == 0)
                        {
                            //*** RESTORE FILE ***
                            if (AppMain.Simulator.IsActivated())
                            {
                                // The simulator restores its own objects; save buttons are not
                                // refreshed on this path, unlike the document path below.
                                AppMain.Simulator.Restore();
                            }
                            else
                            {
                                // foo is declared once for the whole File block and used only by
                                // Restore.
                                foo = (CMyMdiChild)this.ActiveMdiChild;
                                if (foo != null)
                                {
                                    // Restore reloads the document's saved state, so the save
                                    // buttons are refreshed right after to match its new clean or
                                    // dirty state.
                                    foo.Restore();
                                    AppMain.UpdateSaveAllButtons();
                                }
                            }
                        }
                        else if (string.Compare(e.Tool.Key, "FileRename") == 0)
                        {//*** RENAME ***
                            // Renaming the active document needs the EditPrograms right, which is
                            // a different right from the EditProject right checked by Delete and
                            // Import.
                            if (AppMain.Security.UserHasRight(EUserRights.EditPrograms))
                            {
                                CMyMdiChild theChild = (CMyMdiChild)this.ActiveMdiChild;
                                if (theChild != null)
                                {
                                    // Rename(false) renames in place; Save As below calls
                                    // Rename(true). The explorer is refreshed afterwards because
                                    // the tree shows file names.
                                    theChild.Rename(false);
                                    UpdateProjectExplorer();
                                }
                            }
                        }
                        else if (string.Compare(e.Tool.Key, "FileSave") == 0)
                        {//*** SAVE CURRENT DOC ***
                            // In simulator mode only a successful simulator save refreshes the
                            // save buttons; a failed save leaves them showing unsaved state.
                            if (AppMain.Simulator.IsActivated())
                            {
                                if (AppMain.Simulator.Save())
                                {
                                    AppMain.UpdateSaveAllButtons();
                                }
                            }
                            else
                            {
                                // The document path saves the active child and, only if that
                                // succeeds, also rewrites the project file before refreshing the
                                // buttons.
                                CMyMdiChild theChild = (CMyMdiChild)this.ActiveMdiChild;
                                if (theChild != null)
                                {
                                    // Save returns false on failure or cancel, and then the
                                    // project file is left untouched.
                                    if (theChild.Save())
                                    {
                                        AppMain.Project.SaveProjectFile();
                                        AppMain.UpdateSaveAllButtons();
                                    }
                                }
                            }
                        }

                        else if (string.Compare(e.Tool.Key, "FileSaveAs") == 0)
                        {
                            //*** SAVE AS A NEW DOC ***
                            CMyMdiChild theChild = (CMyMdiChild)this.ActiveMdiChild;
                            // Save As works only on an open document; with no active child the
                            // click is ignored.
                            if (theChild != null)
                            {
                                // Rename(true) is the save-as form of Rename. Afterwards the save
                                // buttons and the project explorer are refreshed to show the new
                                // name and state.
                                theChild.Rename(true);
                                AppMain.UpdateSaveAllButtons();
                                UpdateProjectExplorer();
                            }
                        }
                        else if (string.Compare(e.Tool.Key, "FileSaveAll") == 0)
                        {
                            //*** SAVE EVERYTHING ***
                            // If Project Save Succeeded
                            if (AppMain.Project.Save(true))
                            {
                                // Save Force Screen Objects
                                AppMain.Simulator.SaveObjects();
                            }

                            // The buttons are refreshed even when the project save fails. In that
                            // case the simulator objects are not saved, and the buttons then
                            // reflect whatever was written.
                            AppMain.UpdateSaveAllButtons();
                        }
                        #endregion FILE_CASES
                    }
                    // The Edit prefix block. Several branches cast the active child straight to
                    // frmEditor, so they expect a text editor window to be active when the tool is
                    // enabled.
                    if (string.Compare(e.Tool.Key, 0, "Edit", 0, 4) == 0)
                    {
                        //*************************************
                        // handle the Edit menu options
                        #region EDIT_CASES

                        if (string.Compare(e.Tool.Key, "EditCommentBlock") == 0)
                        {//*** COMMENT ***
                            // Commenting works on the editor's selected block; CommentBlock(true)
                            // adds comment marks and the uncomment branch below calls it with
                            // false.
                            frmEditor theChild = (frmEditor)this.ActiveMdiChild;
                            theChild.txtEdit.CommentBlock(true);
                        }
                        else if (string.Compare(e.Tool.Key, "EditCopy") == 0)
                        {
                            //*** COPY ***
                            if (AppMain.Simulator.IsActivated())
                            {
                                // Copy goes to the first owner found in this order: activated
                                // simulator, active macro window, focused status text box, then
                                // the active document.
                                AppMain.Simulator.Copy();
                            }
                            else if (AppMain.MacroWindow.IsActive())
                            {
                                AppMain.MacroWindow.Copy();
                            }
                            else if (txtStatus.Focused)
                            {
                                // The status window is a control on the main form, not an MDI
                                // child, so its focus is checked directly here.
                                txtStatus.CopySelection();
                            }
                            else
                            {
                                // A null child means no document is open; then copy does nothing.
                                CMyMdiChild theChild = (CMyMdiChild)this.ActiveMdiChild;
                                if (theChild != null) theChild.Copy();
                            }
                        }

                        else if (string.Compare(e.Tool.Key, "EditFind") == 0)
                        {
                            // Display FindReplace Dialog

                            CMyMdiChild tempChild = AppMain.CurrentChild;
                            // The find dialog is seeded with the selection of the current child's
                            // project document, looked up by the child's DocIndex. With no current
                            // child it opens with an empty search text.
                            if (tempChild != null)
                            {
                                // DocIndex must be a valid index into Project.ProjectDocs for the
                                // current child.
                                IProjectDoc theDoc = AppMain.Project.ProjectDocs[tempChild.DocIndex];
                                // The second argument 0 opens the dialog in find mode; EditReplace
                                // below passes 1 for replace mode.
                                AppMain.FindReplace.Show(AppMain.MainForm, 0, theDoc.SelectedText);
                            }
                            else
                            {
                                // An empty string is passed when no document is open, so the
                                // dialog starts with no search text.
                                AppMain.FindReplace.Show(AppMain.MainForm, 0, "");
                            }
                        }
                        else if (string.Compare(e.Tool.Key, "EditFindNext") == 0)
                        {
                            // Find Next Occurance of search action
                            AppMain.FindReplace.FindNext();
                        }
                        else if (string.Compare(e.Tool.Key, "EditCut") == 0)
                        {
                            //*** CUT ***
                            if (AppMain.Simulator.IsActivated())
                            {
                                // Cut follows the same owner order as Copy but skips the status
                                // window, which is only copied from.
                                AppMain.Simulator.Cut();
                            }
                            else if (AppMain.MacroWindow.IsActive())
                            {
                                // The macro window takes the cut when the simulator is not
                                // activated and the macro window is active.
                                AppMain.MacroWindow.Cut();
                            }
                            else
                            {
                                // The fallback target is the active document; with none open, the
                                // cut is ignored.
                                CMyMdiChild theChild = (CMyMdiChild)this.ActiveMdiChild;
                                if (theChild != null) theChild.Cut();
                            }
                        }
                        else if (string.Compare(e.Tool.Key, "EditGoToDef") == 0)
                        {
                            //*** GO TO DEFINITION ***
                            frmEditor editChild;

                            // The cast expects a frmEditor to be active, since only an editor has
                            // a caret word and a current line.
                            editChild = (frmEditor)this.ActiveMdiChild;
                            // iLine and iCol are filled by reference by GetCurrLineCol; only the
                            // line is passed on, and the column is read but not used.
                            int iLine = 0;
                            int iCol = 0;
                            editChild.txtEdit.GetCurrLineCol(ref iLine, ref iCol);
                            // The word under the caret, the editor's file name and the caret line
                            // together let the project find where that word is defined.
                            AppMain.Project.GotoDefinition(editChild.txtEdit.GetWordAtCaret(), editChild.Editor.FileName, iLine);
                        }
                        else if (string.Compare(e.Tool.Key, "EditIndent") == 0)
                        {
                            //*** INDENT ***
                            frmEditor editChild;

                            // A null active child skips the indent. Indent(true) indents the
                            // selection and Indent(false) in the outdent branch reverses it.
                            editChild = (frmEditor)this.ActiveMdiChild;
                            if (editChild != null)
                            {
                                editChild.txtEdit.Indent(true);
                            }
                        }
                        else if (string.Compare(e.Tool.Key, "EditOutdent") == 0)
                        {
                            //*** OUTDENT ***
                            frmEditor editChild;

                            // The same editor cast and null check as Indent; only the direction
                            // flag differs.
                            editChild = (frmEditor)this.ActiveMdiChild;
                            if (editChild != null)
                            {
                                editChild.txtEdit.Indent(false);
                            }
                        }
                        else if (string.Compare(e.Tool.Key, "EditNavBackward") == 0)
                        {
                            //*** NAVIGATE BACKWARD ***
                            AppMain.Project.Navigate(false);
                        }
                        else if (string.Compare(e.Tool.Key, "EditNavForward") == 0)
                        {
                            //*** NAVIGATE FORWARD ***
                            AppMain.Project.Navigate(true);
                        }

                        else if (string.Compare(e.Tool.Key, "EditPaste") == 0)
                        {
                            //*** PASTE ***
                            if (AppMain.Simulator.IsActivated())
                            {
                                // Paste uses the same target order as Cut: simulator, macro
                                // window, then the active document.
                                AppMain.Simulator.Paste();
                            }
                            else if (AppMain.MacroWindow.IsActive())
                            {
                                // The macro window takes the paste when the simulator is not
                                // activated and the macro window is active.
                                AppMain.MacroWindow.Paste();
                            }
                            else
                            {
                                CMyMdiChild theChild = (CMyMdiChild)this.ActiveMdiChild;
                                // With no active document the paste is ignored.
                                if (theChild != null) theChild.Paste();
                            }
                        }
                        else if (string.Compare(e.Tool.Key, "EditReplace") == 0)
                        {
                            //*** FIND / REPLACE ***
                            if (AppMain.Security.UserHasRight(EUserRights.EditPrograms))
                            {
                                // Replace needs the EditPrograms right, because it can change
                                // program text. Find needs no right check.
                                CMyMdiChild tempChild = AppMain.CurrentChild;
                                if (tempChild != null)
                                {
                                    // The selection of the current document seeds the replace
                                    // dialog, as in EditFind.
                                    IProjectDoc theDoc = AppMain.Project.ProjectDocs[tempChild.DocIndex];
                                    // Mode 1 opens the dialog in replace mode.
                                    AppMain.FindReplace.Show(AppMain.MainForm, 1, theDoc.SelectedText);
                                }
                                else
                                {
                                    // With no current document the replace dialog opens with empty
                                    // search text.
                                    AppMain.FindReplace.Show(AppMain.MainForm, 1, "");
                                }
                            }
                        }
                        else if (string.Compare(e.Tool.Key, "EditSelectAll") == 0)
                        {
                            //*** SELECT ALL ***
                            CMyMdiChild theChild = (CMyMdiChild)this.ActiveMdiChild;
                            // Select All acts only on the active document; the simulator, the
                            // macro window and the status box are not considered.
                            if (theChild != null)
                            {
                                theChild.SelectAll();
                            }
                        }

                        else if (string.Compare(e.Tool.Key, "EditUncommentBlock") == 0)
                        {//*** UNCOMMENT ***
                            // CommentBlock(false) removes comment marks from the selected block.
                            // It uses the same frmEditor cast as the comment branch.
                            frmEditor theChild = (frmEditor)this.ActiveMdiChild;
                            theChild.txtEdit.CommentBlock(false);
                        }
                        else if (string.Compare(e.Tool.Key, "EditUndo") == 0)
                        {
                            //*** UNDO ***
                            if (AppMain.MacroWindow.IsActive())
                            {
                                // Undo goes to the macro window when it is active, and otherwise
                                // to the active document; the simulator is not consulted.
                                AppMain.MacroWindow.Undo();
                            }
                            else
                            {
                                CMyMdiChild theChild = (CMyMdiChild)this.ActiveMdiChild;
                                if (theChild != null) theChild.Undo();
                            }
                        }
                        else if (string.Compare(e.Tool.Key, "EditRedo") == 0)
                        {
                            //*** REDO ***
                            if (!AppMain.MacroWindow.IsActive())
                            {
                                // Redo is done only for documents. While the macro window is
                                // active the click is ignored instead of being forwarded.
                                CMyMdiChild theChild = (CMyMdiChild)this.ActiveMdiChild;
                                if (theChild != null) theChild.Redo();
                            }
                        }
                        #endregion EDIT_CASES
                    }

                    // View actions only show docked panes or queue a window command; none of them
                    // changes project data.
                    if (string.Compare(e.Tool.Key, 0, "View", 0, 4) == 0)
                    {
                        //*************************************
                        // handle the View menu options
                        #region VIEW_CASES

                        if (string.Compare(e.Tool.Key, "ViewProjectExplorer") == 0)
                        {
                            //*** PROJECT EXPLORER ***
                            dockMgrMain.ControlPanes["ProjectExplorer"].Show();
                        }
                        else if (string.Compare(e.Tool.Key, "ViewStatusWindow") == 0)
                        {
                            //*** STATUS WINDOW ***
                            dockMgrMain.ControlPanes["StatusWindow"].Show();
                        }
                        else if (string.Compare(e.Tool.Key, "ViewSystemHistory") == 0)
                        {
                            //*** SYSTEM HISTORY ***
                            AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.SystemHistoryOpen);
                        }
                        #endregion VIEW_CASES
                    }

                    // The Project prefix is seven characters long. Recent-project entries such as
                    // "ProjectList3" also enter this block.
                    if (string.Compare(e.Tool.Key, 0, "Project", 0, 7) == 0)
                    {
                        //*************************************
                        // handle the Project menu options
                        #region PROJECT_CASES
                        if (string.Compare(e.Tool.Key, "ProjectBuild") == 0)
                        {
                            //*** REBUILD PROJECT AGAINST CONTROLLER ***
                            AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.ProjectBuild);
                        }
                        else if (string.Compare(e.Tool.Key, "ProjectClose") == 0)
                        {
                            //*** PROJECT CLOSE ***
                            if (!AppMain.Project.IsOpen || AppMain.Project.Save(false))
                            {
                                // The && and || short-circuit, so a project that is not open is
                                // closed without saving. An open project is closed only when
                                // Save(false) returns true, and a failed or cancelled save keeps
                                // it open.
                                AppMain.Project.Close(false, true);
                            }

                        }
                        else if (string.Compare(e.Tool.Key, "ProjectCopy") == 0)
                        {
                            //*** COPY PROJECT ***
                            AppMain.Project.CopyProjectFromGUI();
                        }
                        else if (string.Compare(e.Tool.Key, "ProjectDelete") == 0)
                        {
                            //*** DELETE PROJECT ***
                            AppMain.Project.DeleteProjectFromGUI();
                        }

                        else if (string.Compare(e.Tool.Key, "ProjectEdit") == 0)
                        {
                            //*** EDIT PROJECT ***
                            AppMain.Project.EditProject();
                        }
                        else if (string.Compare(e.Tool.Key, "ProjectImport") == 0)
                        {
                            //*** IMPORT PROJECT ***
                            frmProjectImport dlg = new frmProjectImport();
                            // The import dialog gets AppMain before being shown modally.
                            dlg.AppMain = AppMain;
                            dlg.ShowDialog();
                        }
                        else if (string.Compare(e.Tool.Key, "ProjectExport") == 0)
                        {
                            //*** EXPORT PROJECT ***
                            frmProjectExport dlg = new frmProjectExport();
                            // The export dialog gets AppMain the same way before being shown
                            // modally.
                            dlg.AppMain = AppMain;
                            dlg.ShowDialog();
                        }

                        else if (string.Compare(e.Tool.Key, "ProjectNew") == 0)
                        {
                            //*** PROJECT NEW ***
                            AppMain.Project.NewProjectFromGUI();
                        }
                        else if (string.Compare(e.Tool.Key, "ProjectOpen") == 0)
                        {
                            //*** PROJECT OPEN ***
                            AppMain.Project.OpenProjectFromGUI();
                        }
                        else if (string.Compare(e.Tool.Key, "ProjectProperties") == 0)
                        {
                            //*** PROJECT PROPERTIES ***
                            AppMain.Project.EditProjectProperties();
                        }

                        else if (string.Compare(e.Tool.Key, "ProjectRebuild") == 0)
                        {
                            //*** REBUILD PROJECT AGAINST CONTROLLER ***
                            AppMain.Project.Rebuild();
                            // A rebuild can change saved state, so the save buttons are refreshed
                            // right after it.
                            AppMain.UpdateSaveAllButtons();
                        }

                        else if (string.Compare(e.Tool.Key, "ProjectRename") == 0)
                        {
                            //*** PROJECT RENAME ***
                            AppMain.Project.RenameProjectFromGUI();
                        }

                        else if (string.Compare(e.Tool.Key, "ProjectSave") == 0)
                        {
                            //*** PROJECT SAVE ***
                            AppMain.Project.Save(true);
                        }
                        else if (e.Tool.Key == "ProjectOpenAs")
                        {
                            // This key is compared with ==, which is ordinal, while its neighbours
                            // use the culture-sensitive string.Compare; for these plain ASCII keys
                            // both give the same result.
                            Utils.MsgBox("Project->Open As is currently not supported.");
                        }
                        else if (string.Compare(e.Tool.Key, "ProjectSaveAs") == 0)
                        {
                            //*** Project SAVE AS ***
                            AppMain.Project.SaveProjectAsFromGUI();
                        }
                        else if (string.Compare(e.Tool.Key, "ProjectSynchronize") == 0)
                        {
                            //*** SYNCHRONIZE ***
                            DriveInfo di;

                            // DriveInfo is built from the project's Drive value; IsReady is false
                            // for a drive with no media or one that cannot be reached.
                            di = new DriveInfo(AppMain.Project.Drive);
                            if (!di.IsReady)
                            {
                                // A drive that is not ready stops the sync before any controller
                                // connection is tried.
                                Utils.MsgBox(CCaptions.GetCaption(1354));  // drive isn't ready -- can't sync
                            }
                            else if (AppMain.Controller.ConnectFromGUI() == 0)
                            {
                                // ConnectFromGUI returning 0 is taken as a successful connection;
                                // any other value skips the sync dialog.
                                frmProjectSync frmSync;

                                frmSync = new frmProjectSync();
                                frmSync.AppMain = AppMain;
                                // The sync dialog runs modally with AppMain set, after the drive
                                // and the controller connection have both been checked.
                                frmSync.ShowDialog();
 
                            }
                        }
                        else if (string.Compare(e.Tool.Key, 0, "ProjectList", 0, 11) == 0)
                        {
                            //*** RECENT PROJECTS LIST ***
                            int i;
                            // The Compare here checks eleven characters, the length of
                            // "ProjectList", so any key with that prefix is a recent-project
                            // entry.
                            string projectFile;
                            // readOnly starts false and OKtoOpen may set it by reference, to say
                            // the project must be opened read-only.
                            bool readOnly = false;

                            // The text after the eleven-character prefix is the index into
                            // RecentProjects: "ProjectList2" gives 2, which selects the third
                            // entry. int.Parse throws if that tail is not a whole number.
                            i = int.Parse(e.Tool.Key.Substring(11));
                            projectFile = AppMain.Project.RecentProjects[i];
                            // OKtoOpen decides whether the file can be opened and reports the
                            // read-only state. The current project is closed first, and ReadOnly
                            // is set before Open so the new project loads in the right mode.
                            if (AppMain.Project.OKtoOpen(projectFile, ref readOnly))
                            {
                                AppMain.Project.Close(true, false);
                                AppMain.Project.ReadOnly = readOnly;
                                AppMain.Project.Open(projectFile);
                            }
                            else
                            {
                                //remove project from recent project list
                                AppMain.Project.RecentProjects.Remove(projectFile);
                                // An entry that cannot be opened is removed from the list, and the
                                // list is saved to the registry at once so it does not come back
                                // on the next start.
                                AppMain.Project.SaveProjectRegistry();
                            }
                        }
                        #endregion PROJECT_CASES
                    }
                    // The Run prefix block. Step, walk and breakpoint branches return from
                    // ToolClick when the active child is not an editor; since nothing follows
                    // these blocks, that only ends this click.
                    if (string.Compare(e.Tool.Key, 0, "Run", 0, 3) == 0)
                    {
                        //*************************************
                        // handle the Run menu options
                        #region RUN_CASES

                        if (string.Compare(e.Tool.Key, "RunCallStack") == 0)
                        {
                            //*** SHOW CALL STACK WINDOW ***
                            frmEditor editChild = (frmEditor)this.ActiveMdiChild;
                            // The call stack dialog is tied to the task shown in the active editor
                            // through its TaskID. The editor cast expects a frmEditor to be
                            // active.
                            frmCallStack frmStack = new frmCallStack();
                            frmStack.AppMain = AppMain;
                            frmStack.TaskID = editChild.TaskID;
                            frmStack.ShowDialog();
                        }
                        else if (string.Compare(e.Tool.Key, "RunClearAllBreakpoints") == 0)
                        {
                            //*** CLEAR ALL BREAKPOINTS ***
                            AppMain.Project.Breakpoints.ClearAllBreakpoints();
                        }

                        else if (string.Compare(e.Tool.Key, "RunDisplayVariables") == 0)
                        {
                            //*** DISPLAY VARIABLES ***
                            Utils.SetCursor(Cursors.WaitCursor);

                            // The wait cursor is set before connecting because ConnectFromGUI can
                            // take time. The default cursor is restored whether or not the
                            // connection succeeds.
                            if (AppMain.Controller.ConnectFromGUI() == 0)
                            {
                                // Show(this) makes the main form the owner of the variables
                                // window.
                                AppMain.DisplayVars.Show(this);
                            }

                            // This restores the cursor on both outcomes of the connection attempt.
                            Utils.SetCursor(Cursors.Default);
                        }
                        else if (string.Compare(e.Tool.Key, "RunRunWindow") == 0)
                        {
                            //*** START RUN WINDOW ***
                            if (!AppMain.Project.BuildInCycle) AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.RunRunWindow);
                        }
                        else if (string.Compare(e.Tool.Key, "RunTestAuto") == 0)
                        {
                            //*** START TEST AUTO MODE ***
                            if (!AppMain.Project.BuildInCycle) AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.RunTestAutoMode);
                        }
                        else if (string.Compare(e.Tool.Key, "RunResume") == 0)
                        {
                            //*** RUN RESUME ***
                            AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.RunResume);
                        }
                        else if (string.Compare(e.Tool.Key, "RunStepInto") == 0)
                        {
                            //*** RUN STEP INTO ***
                            frmEditor theEditWindow;
                            
                           
                            // GetType() compares the exact runtime type, so only a frmEditor
                            // itself passes; any other child, or none, ends ToolClick here.
                            if ((this.ActiveMdiChild == null) || (this.ActiveMdiChild.GetType() != typeof(frmEditor))) return;
                            theEditWindow = (frmEditor)this.ActiveMdiChild;
                            // StepInto receives the editor so the debugger knows which document
                            // and task to step.
                            AppMain.Debugger.StepInto(theEditWindow);
                        }
                        else if (string.Compare(e.Tool.Key, "RunStepOver") == 0)
                        {
                            //*** RUN STEP OVER ***
                            frmEditor theEditWindow;
                            // The same exact-type guard as Step Into; any other child, or none,
                            // ends the click.
                            if ((this.ActiveMdiChild == null) || (this.ActiveMdiChild.GetType() != typeof(frmEditor))) return;
                            theEditWindow = (frmEditor)this.ActiveMdiChild;
                            // StepOver receives the editor, as StepInto does.
                            AppMain.Debugger.StepOver(theEditWindow);
                        }
                        else if (string.Compare(e.Tool.Key, "RunStop") == 0)
                        {
                            //*** RUN STOP ***
                            AppMain.RunWindow.StopButtonPressed = true;

                            // StopButtonPressed is set first so the run window sees the stop
                            // request. When the GUI is running and no controller tasks run, the
                            // run window handles the stop itself; otherwise every controller task
                            // is stopped.
                            if (AppMain.RunningGUI && !AppMain.Controller.TasksRunning) AppMain.RunWindow.ProcessStop();
                            else AppMain.Controller.StopAllTasks();

                            //If running TestAuto, stopping should disable Remote
                            AppMain.RunWindow.DisableRemote();
                            // Remote is disabled on every stop, and then the wait cursor is set;
                            // this method does not set it back.
                            Utils.SetCursor(Cursors.WaitCursor);
                        }
                        else if (string.Compare(e.Tool.Key, "RunToggleBreakpoint") == 0)
                        {
                            //*** RUN TOGGLE BREAKPOINT ***
                            if (this.ActiveMdiChild == null) return;

                            // Breakpoints can be toggled in two child types, the text editor and
                            // the force guide window. Any other child type is ignored.
                            if (this.ActiveMdiChild.GetType() == typeof(frmEditor))
                            {
                                frmEditor editWindow = (frmEditor)this.ActiveMdiChild;
                                // The editor toggles the breakpoint at its own current line.
                                editWindow.txtEdit.ToggleBreakPoint();
                            }
                            else if (this.ActiveMdiChild.GetType() == typeof(frmForceGuide))
                            {
                                frmForceGuide forceWindow = (frmForceGuide)this.ActiveMdiChild;
                                // The force guide window handles the toggle itself through its
                                // ToggleBreakpoint method.
                                forceWindow.ToggleBreakpoint();
                            }
                        }
                        else if (string.Compare(e.Tool.Key, "RunWalk") == 0)
                        {
                            //*** RUN WALK ***
                            frmEditor theEditWindow;

                            // Walk uses the same exact-type editor check as the step commands, but
                            // it steps through the editor itself with EStepType.Walk instead of
                            // through AppMain.Debugger.
                            if ((this.ActiveMdiChild == null) || (this.ActiveMdiChild.GetType() != typeof(frmEditor))) return;
                            theEditWindow = (frmEditor)this.ActiveMdiChild;
                            theEditWindow.Step(frmEditor.EStepType.Walk);
                        }

                        #endregion RUN_CASES
                    }

                    if (string.Compare(e.Tool.Key, 0, "Tools", 0, 5) == 0)
                    {
                        //*************************************
                        // handle the Tools menu options
                        #region TOOL_CASES

                        if (string.Compare(e.Tool.Key, "ToolsUserErrors") == 0)
                        {
                            // The tool windows below are shown with this main form as owner.
                            AppMain.UserErrorEditor.Show(this);
                        }
                        else if (string.Compare(e.Tool.Key, "ToolsIOLabelEditor") == 0)
                        {
                            // The I/O label editor is shown directly; the prjEx branches open the
                            // same editor.
                            AppMain.IOLabelEditor.Show(this);
                        }
                        else if (string.Compare(e.Tool.Key, "ToolsIOMonitor") == 0)
                        {
                            // The I/O monitor is opened through the command queue, with the extra
                            // arguments false and 0 passed along with the command.
                            AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.IOMonitorOpen, false, 0);
                        }
                        else if (string.Compare(e.Tool.Key, "ToolsRobotManager") == 0)
                        {
                            // The robot manager is also opened through the command queue, not
                            // directly.
                            AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.RobotMgrOpen);
                        }
                        else if (string.Compare(e.Tool.Key, "ToolsMacros") == 0)
                        {

                            // Macros are queued with argument 0; the project explorer branches
                            // instead show the macro window directly.
                            AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.MacrosOpen, 0);
                        }
                        else if (string.Compare(e.Tool.Key, "ToolsCommandWindow") == 0)
                        {
                            // The command window is shown directly with the main form as owner.
                            AppMain.CommandWindow.Show(this);
                        }
                        else if (string.Compare(e.Tool.Key, "ToolsController") == 0)
                        {
                            // Controller tools open through AppMain with argument 0.
                            AppMain.ShowControllerTools(0);
                        }
                        else if (string.Compare(e.Tool.Key, "ToolsTaskMgr") == 0)
                        {
                            // The task manager command is queued with argument 0.
                            AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.TaskMgrOpen, 0);
                        }
                        else if (string.Compare(e.Tool.Key, "ToolsGUIBuilder") == 0)
                        {
                            // The GUI builder is shown directly with this form as owner.
                            AppMain.GUIBuilder.Show(this);
                        }
                        else if (string.Compare(e.Tool.Key, "ToolsVision") == 0)
                        {
                            AppMain.VisionGuide.UseVG2 = true;
                            // UseVG2 is set to true before Show, so the window opens in that mode.
                            AppMain.VisionGuide.Show(AppMain.MainForm);
                        }
                        else if (string.Compare(e.Tool.Key, "ToolsVG2") == 0)
                        {
                            // Close comes first so an already open window is reopened with UseVG2
                            // set to false rather than left in its previous mode.
                            AppMain.VisionGuide.Close();
                            AppMain.VisionGuide.UseVG2 =false;
                            AppMain.VisionGuide.Show(AppMain.MainForm);
                        }
                        else if (string.Compare(e.Tool.Key, "ToolsConveyorTracking") == 0)
                        {
                            // Conveyor tracking and part feeding each open their own configuration
                            // through Configure.
                            AppMain.ConveyorTracking.Configure();
                        }
                        else if (string.Compare(e.Tool.Key, "ToolsPartFeeding") == 0)
                        {
                            AppMain.PartFeeding.Configure();
                        }
                        else if (string.Compare(e.Tool.Key, "ToolsAuditViewer") == 0)
                        {
                            // The audit viewer belongs to the security object.
                            AppMain.Security.ShowAuditViewer();
                        }
                        else if (string.Compare(e.Tool.Key, "ToolsForceGuide") == 0)
                        {
                            // Show the force guide
                            AppMain.ForceGuide.Show(this);
                        }
                        else if (string.Compare(e.Tool.Key, "ToolsForceMonitor") == 0)
                        {//*** ToolsForceMonitor ***
                            // Show the Force Monitor
                            AppMain.ShowForceMonitor(this, 0, true);
                        }
                        else if (string.Compare(e.Tool.Key, "ToolsSimulator") == 0)
                        {
                            // The simulator is shown through the command queue.
                            AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.SimulatorShow);
                        }
                        #endregion TOOL_CASES
                    }
                    if (string.Compare(e.Tool.Key, 0, "Setup", 0, 5) == 0)
                    {
                        //*************************************
                        // handle the Setup menu options
                        #region SETUP_CASES

                        if (string.Compare(e.Tool.Key, "SetupCommunications") == 0 || (string.Compare(e.Tool.Key, "SetupCommTbar") == 0))
                        {
                            // Both the menu key and the toolbar key open the same communication
                            // setup.
                            frmSetupComm.ShowSetupCommunications(AppMain);
                        }
                        else if (string.Compare(e.Tool.Key, "SetupOptions") == 0)
                        {
                            Utils.SetCursor(Cursors.WaitCursor);

                            // Options need a controller connection first, with a wait cursor
                            // during the attempt. The options dialog is created with AppMain and
                            // shown modally only when ConnectFromGUI returns 0.
                            if (AppMain.Controller.ConnectFromGUI() == 0)
                            {
                                new frmSetupOptions(AppMain).ShowDialog();
                            }

                            // The default cursor is restored whether or not the options dialog was
                            // shown.
                            Utils.SetCursor(Cursors.Default);
                        }
                        else if (e.Tool.Key == "SetupSysConfig")
                        {
                            // System configuration is queued with argument 0. The key is compared
                            // with == instead of string.Compare.
                            AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.ShowSystemConfiguration, 0);
                        }
                        else if (string.Compare(e.Tool.Key, "SetupPreferences") == 0)
                        {
                            // The preferences object owns its dialog and shows it modally.
                            AppMain.Preferences.ShowDialog();
                        }
                        #endregion SETUP_CASES
                    }
                    // The Window prefix block. Its first two tests compare only ten characters, so
                    // they are prefix tests as well.
                    if (string.Compare(e.Tool.Key, 0, "Window", 0, 6) == 0)
                    {
                        //*************************************
                        // handle the Window menu options
                        #region WINDOW_CASES

                        if (string.Compare(e.Tool.Key, 0, "WindowList", 0, 10) == 0)
                        {//*** WINDOW LIST BUTTONS ***
                            // "WindowList" is exactly ten characters, so keys such as
                            // "WindowList1" all reach this loop. The target window is found by the
                            // tool's Tag, not by its key.
                            for (int i = 0; i < MdiChildren.Length; i ++ )
                            {
                                // Hidden MDI children are skipped, so a hidden window with a
                                // matching title is never activated.
                                if ( MdiChildren[i].Visible )
                                {
                                    string szOpenWindowTag =  (String)e.Tool.SharedProps.Tag;
                                    String szCurChildText = MdiChildren[i].Text;
                                    // The comparison ignores case, because the third argument is
                                    // true. Only the first visible child whose Text equals the Tag
                                    // is activated, and then the loop stops.
                                    if (string.Compare(szOpenWindowTag, szCurChildText, true) == 0)
                                    {
                                        MdiChildren[i].Activate();
                                        break;
                                    }
                                }
                            }
                        }
                        else if (string.Compare(e.Tool.Key, 0, "WindowWindows", 0, 10) == 0)
                        {//*** WINDOW LIST ***
                            // Only the first ten characters, "WindowWind", are compared, so any
                            // key with that prefix opens the windows dialog.
                            frmWindows dlg = new frmWindows();
                            dlg.AppMain = AppMain;
                            dlg.ShowDialog();
                        }
                        else if (string.Compare(e.Tool.Key, "WindowCloseAll") == 0)
                        {//*** CLOSE ALL ***
                            // Close All is queued, not done here.
                            AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.WindowCloseAll);
                        }

                        else if (string.Compare(e.Tool.Key, "WindowCascade") == 0)
                        {//*** CASCADE ***
                            // The four layout keys call the standard MDI arrangement for the
                            // children of this form.
                            LayoutMdi(MdiLayout.Cascade);
                        }
                        else if (string.Compare(e.Tool.Key, "WindowTileVertical") == 0)
                        {//*** TILE VERTICAL ***
                            LayoutMdi(MdiLayout.TileVertical);
                        }
                        else if (string.Compare(e.Tool.Key, "WindowTileHorizontal") == 0)
                        {//*** TILE HORIZONTAL ***
                            LayoutMdi(MdiLayout.TileHorizontal);
                        }
                        else if (string.Compare(e.Tool.Key, "WindowArrangeIcons") == 0)
                        {//*** ARRANGE ICONS ***
                            LayoutMdi(MdiLayout.ArrangeIcons);
                        }
                        #endregion WINDOW_CASES
                    }
                    // The Help prefix block. The manual keys below each pass one fixed numeric
                    // identifier to DisplayManual, one per manual.
                    if (string.Compare(e.Tool.Key, 0, "Help", 0, 4) == 0)
                    {
                        //*************************************
                        // handle the Help menu options
                        #region HELP_CASES

                        if (string.Compare(e.Tool.Key, "HelpAbout") == 0)
                        {
                            //*** ABOUT ***
                            frmAbout dlg = new frmAbout();
                            // The About dialog gets AppMain before being shown modally.
                            dlg.AppMain = AppMain;
                            dlg.ShowDialog();
                        }
                        else if (string.Compare(e.Tool.Key, "HelpContents") == 0)
                        {
                            //*** HELP CONTENTS ***
                            Utils.HtmlHelpDisplayContents(ecCore.AppHelpFile);

                        }
                        else if (string.Compare(e.Tool.Key, "HelpHowDoI") == 0)
                        {
                            AppMain.ShowHelp(EHelpID.HelpHowDoI);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpIndex") == 0)
                        {
                            //*** HELP INDEX ***
                            Utils.HtmlHelpDisplayIndex(ecCore.AppHelpFile);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpSearch") == 0)
                        {
                            //*** HELP SEARCH ***
                            Utils.HtmlHelpDisplayIndex(ecCore.AppHelpFile);
                            Help.ShowHelp(this, "file://" + ecCore.AppHelpFile, HelpNavigator.Find, "");

                        }
                        else if (string.Compare(e.Tool.Key, "HelpMDI") == 0)
                        {
                            //*** HELP MDI ***
                            if (AppMain.Simulator.IsActivated())
                            {
                                // Context help goes to the simulator first when it is activated,
                                // like the save and clipboard actions.
                                AppMain.Simulator.ShowHelp();
                            }
                            else
                            {
                                // Otherwise the active document shows its own help; with no
                                // document open, nothing is shown.
                                CMyMdiChild theChild = (CMyMdiChild)this.ActiveMdiChild;
                                if (theChild != null)
                                {
                                    theChild.ShowHelp();
                                }
                            }
                        }
                        else if (string.Compare(e.Tool.Key, "HelpManualsUserGuide") == 0)
                        {
                            // The manual keys from here on differ only in the identifier they pass
                            // to DisplayManual.
                            DisplayManual(2008);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpManualsSpelRef") == 0)
                        {
                            DisplayManual(2009);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpManualsRemoteExt") == 0)
                        {
                            DisplayManual(1357);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpManualsRC700") == 0)
                        {
                            DisplayManual(2483);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpManualsRC700DU") == 0)
                        {
                            DisplayManual(3471);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpManualsRC700Safety") == 0)
                        {
                            DisplayManual(3224);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpManualsRC90") == 0)
                        {
                            DisplayManual(2728);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpManualsRC90Safety") == 0)
                        {
                            DisplayManual(2730);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpManualsRC90BSafety") == 0)
                        {
                            DisplayManual(5801);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpManualsT3") == 0)
                        {
                            DisplayManual(5044);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpManualsT3Safety") == 0)
                        {
                            DisplayManual(5046);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpManualsVBGuide") == 0)
                        {
                            DisplayManual(2012);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpManualsVGSoftware") == 0)
                        {
                            DisplayManual(2010);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpManualsVGHardware") == 0)
                        {
                            DisplayManual(3663);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpManualsVisionGuideRef") == 0)
                        {
                            // The manual entries continue with the same one-call pattern.
                            DisplayManual(2011);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpManualsForceControl") == 0)
                        {
                            DisplayManual(4360);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpManualsForceControlRef") == 0)
                        {
                            DisplayManual(4362);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpManualsForceGuide") == 0)
                        {
                            DisplayManual(5778);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpManualsForceGuideRef") == 0)
                        {
                            DisplayManual(5780);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpManualsTP1") == 0)
                        {
                            DisplayManual(3104);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpManualsTP2") == 0)
                        {
                            DisplayManual(2757);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpManualsTP3") == 0)
                        {
                            DisplayManual(4235);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpManualsPG") == 0)
                        {
                            DisplayManual(2596);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpManualsFBUS") == 0)
                        {
                            DisplayManual(2777);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpRobManX5") == 0)
                        {
                            // The HelpRobMan keys use the same DisplayManual call as the
                            // HelpManuals keys.
                            DisplayManual(2598);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpRobManG1") == 0)
                        {
                            DisplayManual(3445);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpRobManG3") == 0)
                        {
                            DisplayManual(3390);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpRobManG6") == 0)
                        {
                            DisplayManual(3255);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpRobManG10_G20") == 0)
                        {
                            DisplayManual(3270);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpRobManH4") == 0)
                        {
                            DisplayManual(3720);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpRobManLS") == 0)
                        {
                            DisplayManual(3716);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpRobManLS6") == 0)
                        {
                            DisplayManual(5810);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpRobManLS10") == 0)
                        {
                            DisplayManual(5799);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpRobManLS20") == 0)
                        {
                            DisplayManual(3982);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpRobManRS") == 0)
                        {
                            DisplayManual(3392);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpRobManC4") == 0)
                        {
                            DisplayManual(3437);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpRobManC8") == 0)
                        {
                            DisplayManual(4233);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpRobManN2") == 0)
                        {
                            DisplayManual(4365);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpRobManN6") == 0)
                        {
                            // This entry follows the same pattern.
                            DisplayManual(825);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpRobManS5") == 0)
                        {
                            DisplayManual(3619);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpManualsGUIBuilder") == 0)
                        {
                            DisplayManual(3439);
                        }
                        else if (string.Compare(e.Tool.Key, "HelpManualsCV1Safety") == 0)
                        {
                            // This key passes the same identifier as HelpManualsVGHardware above,
                            // so both open the same manual.
                            DisplayManual(3663);
                        }
                        #endregion HELP_CASES
                    }

                    // The prjEx block handles the project explorer's context actions. The action
                    // is in the tool key, and its target is the selected tree node.
                    if (string.Compare(e.Tool.Key, 0, "prjEx", 0, 5) == 0)
                    {
                        //*************************************
                        // handle the Project Explorer action menu options
                        #region PROJEX_CASES

                        string _districtSelected;
                        // _identifierSelected holds the node's displayed text, which is used as a
                        // file name or object name.
                        string _identifierSelected;
                        // The robot number starts at 1. Branches that can work out a robot from
                        // the tree overwrite it, and 0 is used when no robot number is known.
                        int _robotSelected = 1;

                        // Project explorer actions key off the selected tree node. The first three
                        // characters of its Name, upper-cased, give the node kind compared against
                        // the PROJEX_KEY_* constants and literals such as "ROB". Its Text is the
                        // displayed file or object name.
                        _districtSelected = treeExplorer.SelectedNode.Name.Substring(0, 3).ToUpper();     //abbreviated type
                        // SelectedNode must not be null, and its Name needs at least three
                        // characters for the Substring above.
                        _identifierSelected = treeExplorer.SelectedNode.Text;


                        // New object
                        if (string.Compare(e.Tool.Key, "prjExNew") == 0)
                        {


                            // The first argument of NewFileFromGUI is a kind code. The inline
                            // comments tie 1 to program files, 2 to include files and 3 to point
                            // files; 8 is used with the force keys, and 0 in the final fallback.
                            if (_districtSelected == PROJEX_KEY_PRGFILE)   // program file
                            {
                                // A program file node and the programs folder both create a new
                                // program file, for robot 1.
                                AppMain.Project.NewFileFromGUI(1, _robotSelected);
                            }
                            else if (_districtSelected == PROJEX_KEY_PROGRAMS)
                            {
                                AppMain.Project.NewFileFromGUI(1, _robotSelected);
                            }
                            else if (_districtSelected == PROJEX_KEY_INCFILE)   // include file
                            {
                                AppMain.Project.NewFileFromGUI(2, _robotSelected);
                            }
                            else if (_districtSelected == PROJEX_KEY_POINTFILE) // point file
                            {
                                // For a point file, the robot comes from the parent node's Name,
                                // read from index 5 on.
                                _identifierSelected = treeExplorer.SelectedNode.Parent.Name;

                                // The parent Name needs at least six characters, and its tail from
                                // index 5 must parse: "abcde3" gives robot 3. A shorter name or a
                                // tail that does not parse gives robot 0.
                                if (_identifierSelected.Length < 6 || !int.TryParse(_identifierSelected.Substring(5), out _robotSelected))
                                {
                                    _robotSelected = 0;       // don't know what the robot number is
                                }
                                AppMain.Project.NewFileFromGUI(3, _robotSelected);
                            }
                            else if (_districtSelected == PROJEX_KEY_ROBOTPOINTS)
                            {
                                // Implements the ability to add point file to robot point file selection
                                _robotSelected = 1;
                                
                                // The robot points folder always creates a point file for robot 1.
                                AppMain.Project.NewFileFromGUI(3, _robotSelected);
                            }
                            else if (_districtSelected == PROJEX_KEY_COMMONPOINTS)
                            {
                                // Implements the ability to add point file to common point file selection
                                _robotSelected = 0;
                                // The common points folder uses robot 0, the number used for files
                                // not tied to a robot.
                                AppMain.Project.NewFileFromGUI(3, _robotSelected);
                            }
                            else if (_districtSelected == PROJEX_KEY_FORCECONTROL)
                            {
                                _robotSelected = 1;
                                // The force control folder creates kind 8 for robot 1; the common
                                // force folder below uses robot 0.
                                AppMain.Project.NewFileFromGUI(8, _robotSelected);
                            }

                            else if (_districtSelected == PROJEX_KEY_COMMONFORCEFILES)
                            {
                                _robotSelected = 0;
                                AppMain.Project.NewFileFromGUI(8, _robotSelected);
                            }

                            else if (_districtSelected == PROJEX_KEY_FORCEFILE)
                            {
                                // A parent Name longer than five characters is the same test as at
                                // least six. Its tail from index 5 gives the robot, and 0 is used
                                // otherwise.
                                if (treeExplorer.SelectedNode.Parent.Name.Length > 5)
                                {
                                    if (!int.TryParse(treeExplorer.SelectedNode.Parent.Name.Substring(5), out _robotSelected))
                                    {
                                        _robotSelected = 0;
                                    }
                                }
                                else
                                {
                                    _robotSelected = 0;
                                }

                                AppMain.Project.NewFileFromGUI(8, _robotSelected);
                            }

                            else if (_districtSelected == "ROB")
                            {
                                // For a robot node, the robot number is read from index 5 of the
                                // node's own Name, not from its parent's. A tail that does not
                                // parse gives 0.
                                if (!int.TryParse(treeExplorer.SelectedNode.Name.Substring(5), out _robotSelected))
                                {
                                    _robotSelected = 0;
                                }
                                // The parent decides the file kind: under the robot points folder
                                // a point file is created, and under any other parent a force
                                // file.
                                if (treeExplorer.SelectedNode.Parent.Name == PROJEX_KEY_ROBOTPOINTS)
                                {
                                    AppMain.Project.NewFileFromGUI(3, _robotSelected);
                                }
                                else
                                {
                                    AppMain.Project.NewFileFromGUI(8, _robotSelected);
                                }
                            }
                            else if (_districtSelected == PROJEX_KEY_LABELS)
                            {
                                // Label and user error nodes open their editors instead of
                                // creating a file.
                                AppMain.IOLabelEditor.Show(this);
                            }
                            else if (_districtSelected == "IOL")
                            {
                                AppMain.IOLabelEditor.Show(this);
                            }
                            else if (_districtSelected == "UER")
                            {
                                AppMain.UserErrorEditor.Show(this);
                            }
                            else if (_districtSelected == PROJEX_KEY_MACROS)
                            {
                                // Macro nodes show the macro window with argument 0.
                                AppMain.MacroWindow.Show(this, 0);
                            }

                            else if (_districtSelected == PROJEX_KEY_VISION)
                            {
                                // Show returns whether the vision window could be shown. A new
                                // sequence is created only when it was, and the same pattern holds
                                // for the calibration, GUI builder and force guide branches.
                                if (AppMain.VisionGuide.Show(AppMain.MainForm))
                                    AppMain.VisionGuide.NewSequence();
                            }
                            else if (_districtSelected == PROJEX_KEY_VSEQUENCES)
                            {
                                if (AppMain.VisionGuide.Show(AppMain.MainForm))
                                    AppMain.VisionGuide.NewSequence();
                            }
                            else if (_districtSelected == PROJEX_KEY_VSEQUENCE)
                            {
                                if (AppMain.VisionGuide.Show(AppMain.MainForm))
                                    AppMain.VisionGuide.NewSequence();
                            }
                            else if (_districtSelected == PROJEX_KEY_VCALIBS)
                            {
                                // Calibration folders and items create a new calibration instead
                                // of a sequence.
                                if (AppMain.VisionGuide.Show(AppMain.MainForm))
                                    AppMain.VisionGuide.NewCalib();
                            }
                            else if (_districtSelected == PROJEX_KEY_VCALIB)
                            {
                                if (AppMain.VisionGuide.Show(AppMain.MainForm))
                                    AppMain.VisionGuide.NewCalib();
                            }

                            else if (_districtSelected == PROJEX_KEY_GUI)
                            {
                                // Each GUI node kind (root, forms folder, single form) creates a
                                // new form once the builder is shown.
                                if (AppMain.GUIBuilder.Show(AppMain.MainForm))
                                    AppMain.GUIBuilder.NewForm();
                            }
                            else if (_districtSelected == PROJEX_KEY_FORMS)
                            {
                                if (AppMain.GUIBuilder.Show(AppMain.MainForm))
                                    AppMain.GUIBuilder.NewForm();
                            }
                            else if (_districtSelected == PROJEX_KEY_FORM)
                            {
                                if (AppMain.GUIBuilder.Show(AppMain.MainForm))
                                    AppMain.GUIBuilder.NewForm();
                            }
                            else if (_districtSelected == PROJEX_KEY_FORCEGUIDE)
                            {
                                // The force guide root, sequence folder and single sequence all
                                // create a new force sequence once the guide is shown.
                                if (AppMain.ForceGuide.Show(AppMain.MainForm))
                                    AppMain.ForceGuide.NewSequence();
                            }
                            else if (_districtSelected == PROJEX_KEY_FSEQUENCES)
                            {
                                if (AppMain.ForceGuide.Show(AppMain.MainForm))
                                    AppMain.ForceGuide.NewSequence();
                            }
                            else if (_districtSelected == PROJEX_KEY_FSEQUENCE)
                            {
                                if (AppMain.ForceGuide.Show(AppMain.MainForm))
                                    AppMain.ForceGuide.NewSequence();
                            }
                            else
                            {
                                // Any other node kind falls back to kind 0 with the current robot
                                // number, which is 1 here because no branch above changed it.
                                AppMain.Project.NewFileFromGUI(0, _robotSelected);
                            }
                        }
                        // Edit Object
                        if (string.Compare(e.Tool.Key, "prjExOpen") == 0)
                        {
                            // Opening matches the node text against FileName in the list for that
                            // kind. There is no break, so every entry with that name is opened.
                            if (_districtSelected == PROJEX_KEY_PRGFILE)   // program files
                            {//*** OPEN PROGRAM ***
                                foreach (CProgramFile pf in AppMain.Project.ProgramFiles)
                                {
                                    if (pf.FileName == _identifierSelected) pf.Open();
                                }
                            }
                            else if (_districtSelected == PROJEX_KEY_INCFILE)               // include files
                            {//*** OPEN INCLUDE ***
                                // Include files are matched by name in the same way.
                                foreach (CIncludeFile inc in AppMain.Project.IncludeFiles)
                                {
                                    if (inc.FileName == _identifierSelected) inc.Open();
                                }
                            }
                            else if (_districtSelected == PROJEX_KEY_POINTFILE) // point files
                            {//*** OPEN POINT FILE ***
                                // Point files are matched by name whatever their robot number, so
                                // point files of the same name for different robots are all
                                // opened.
                                foreach (CPointFile ptf in AppMain.Project.PointFiles)
                                {
                                    if (ptf.FileName == _identifierSelected) ptf.Open();
                                }
                            }
                            else if (_districtSelected == PROJEX_KEY_FORCEFILE) // force files
                            {//*** OPEN FORCE FILE ***
                                // Force files are matched by file name in the same way.
                                foreach (CForceFile fof in AppMain.Project.ForceFiles)
                                {
                                    if (fof.FileName == _identifierSelected) fof.Open();
                                }
                            }

                            else if (_districtSelected == "IOL") // I/O Label editor
                            {
                                // Some node kinds are compared with three-letter literals instead
                                // of PROJEX_KEY constants, since the kind is the upper-cased first
                                // three characters of the node Name.
                                AppMain.IOLabelEditor.Show(this);
                            }
                            else if (_districtSelected == "UER") // User error editor
                            {
                                AppMain.UserErrorEditor.Show(this);
                            }
                            else if (_districtSelected == "MAC") // Macro window
                            {
                                AppMain.MacroWindow.Show(this, 0);
                            }
                            else if (_districtSelected == "FUN") // function
                            {
                                // A function node passes its displayed text, the function name, to
                                // the project.
                                AppMain.Project.ShowFunction(treeExplorer.SelectedNode.Text);
                            }
                            else if (_districtSelected == PROJEX_KEY_VSEQUENCE)
                            {
                                // Once the vision window is shown, it selects the sequence named
                                // by the node, with an empty second argument and true.
                                if (AppMain.VisionGuide.Show(AppMain.MainForm))
                                    AppMain.VisionGuide.SetCurrSeqObj(_identifierSelected, "", true);
                            }
                            else if (_districtSelected == PROJEX_KEY_VCALIB)
                            {
                                // Once the vision window is shown, a calibration node selects the
                                // calibration with that name.
                                if (AppMain.VisionGuide.Show(AppMain.MainForm))
                                    AppMain.VisionGuide.SetCurrCal(_identifierSelected, true);
                            }
                            else if (_districtSelected == PROJEX_KEY_FORM)
                            {
                                // A form node selects that form in the GUI builder, with an empty
                                // second argument.
                                if (AppMain.GUIBuilder.Show(AppMain.MainForm))
                                    AppMain.GUIBuilder.SetCurrFormControl(_identifierSelected, "");
                            }
                            else if (_districtSelected == PROJEX_KEY_FORCEGUIDE)
                            {
                                // All three force guide node kinds select a sequence named by the
                                // node text.
                                if (AppMain.ForceGuide.Show(AppMain.MainForm))
                                    AppMain.ForceGuide.SetCurrSeqObj(_identifierSelected, "", true);
                            }
                            else if (_districtSelected == PROJEX_KEY_FSEQUENCES)
                            {
                                if (AppMain.ForceGuide.Show(AppMain.MainForm))
                                    AppMain.ForceGuide.SetCurrSeqObj(_identifierSelected, "", true);
                            }
                            else if (_districtSelected == PROJEX_KEY_FSEQUENCE)
                            {
                                if (AppMain.ForceGuide.Show(AppMain.MainForm))
                                    AppMain.ForceGuide.SetCurrSeqObj(_identifierSelected, "", true);
                            }
                        }

                        // Rename object
                        if (string.Compare(e.Tool.Key, "prjExRename") == 0)
                        {
                            // Rename calls Rename(false) on every list entry whose FileName
                            // matches the node text.
                            if (_districtSelected == PROJEX_KEY_PRGFILE)
                            {//*** RENAME PROGRAM ***
                                foreach (CProgramFile pf in AppMain.Project.ProgramFiles)
                                {
                                    if (pf.FileName == _identifierSelected) pf.Rename(false);
                                }
                            }
                            else if (_districtSelected == PROJEX_KEY_INCFILE)
                            {
                                // Include files are renamed the same way.
                                foreach (CIncludeFile inc in AppMain.Project.IncludeFiles)
                                {
                                    if (inc.FileName == _identifierSelected) inc.Rename(false);
                                }
                            }
                            else if (_districtSelected == PROJEX_KEY_POINTFILE)
                            {
                                // Point files are renamed the same way.
                                foreach (CPointFile ptf in AppMain.Project.PointFiles)
                                {
                                    if (ptf.FileName == _identifierSelected) ptf.Rename(false);
                                }
                            }
                            else if (_districtSelected == PROJEX_KEY_FORCEFILE)
                            {
                                // Force files are renamed the same way.
                                foreach (CForceFile fof in AppMain.Project.ForceFiles)
                                {
                                    if (fof.FileName == _identifierSelected) fof.Rename(false);
                                }
                            }
                            // The follow-up steps run for every node kind, even when nothing
                            // matched. The tree and the function list are refreshed, and the build
                            // is marked incomplete with the build command enabled, since the
                            // project has changed.
                            AppMain.MainForm.UpdateProjectExplorer();
                            AppMain.RunWindow.UpdateFunctionList();
                            AppMain.Project.BuildComplete = false;
                            AppMain.EnableProjectBuild(true);
                            
                        }

                        // remove a file from project
                        if (string.Compare(e.Tool.Key, "prjExRemove") == 0)
                        {
#region REMOVE_OBJECT 
                            // A robot's last point file cannot be removed; this check runs before
                            // the user is asked to confirm.
                            if (_districtSelected == PROJEX_KEY_POINTFILE)
                            {
                                string parentName = treeExplorer.SelectedNode.Parent.Name;

                                // As in the New branch, the robot comes from the parent Name at
                                // index 5. A parent that gives no number is 0, and the last-file
                                // check is skipped.
                                if (parentName.Length < 6 || !int.TryParse(parentName.Substring(5), out _robotSelected))
                                {
                                    _robotSelected = 0;       // don't know what the robot number is
                                }
                                else
                                {
                                    if (_robotSelected > 0) // robot point file
                                    {
                                        int _filesActive = 0;
                                        // This counts the project's point files that belong to the
                                        // selected robot.
                                        foreach (CPointFile ptf in AppMain.Project.PointFiles)
                                        {
                                            if (ptf.RobotNumber == _robotSelected)
                                            {
                                                _filesActive++;
                                            }
                                        }
                                        // When the selected file is the only one for its robot, a
                                        // message naming it is shown and ToolClick returns without
                                        // removing anything.
                                        if (_filesActive == 1)
                                        {
                                            Utils.MsgBox(string.Format(CCaptions.GetCaption(1348), _identifierSelected));
                                            return;
                                        }
                                    }
                                }
                            }

                            // Answering No cancels the removal. The confirmation is asked for
                            // every node kind, even one that none of the remove branches below
                            // handles.
                            if (Utils.AskYesNo(string.Format(CCaptions.GetCaption(1283), _identifierSelected)) == DialogResult.No)
                            {
                                return;
                            }
                            if (_districtSelected == PROJEX_KEY_PRGFILE)
                            { //*** DELETE PROGRAM ***
                                // Files are removed by name without extension, so
                                // StripFileExtension turns the node text into the project's key
                                // for the file.
                                AppMain.Project.RemoveProgramFile(ecCore.StripFileExtension(_identifierSelected));                           
                            }
                            else if (_districtSelected == PROJEX_KEY_INCFILE)
                            { //*** DELETE INCLUDE ***

                                AppMain.Project.RemoveIncludeFile(ecCore.StripFileExtension(_identifierSelected));
                                // After an include file is removed, the parser's include list is
                                // rebuilt so it no longer refers to that file.
                                AppMain.Project.UpdateParserIncludeFiles();

                            }
                            else if (_districtSelected == PROJEX_KEY_POINTFILE)
                            { //*** DELETE POINT FILE ***
                                AppMain.Project.RemovePointFile(ecCore.StripFileExtension(_identifierSelected));
                            }
                            else if (_districtSelected == PROJEX_KEY_FORCEFILE)
                            { //*** DELETE FORCE FILE ***
                                AppMain.Project.RemoveForceFile(ecCore.StripFileExtension(_identifierSelected));
                            }

                            // Remove drops the file from the project and keeps it on disk. The doc
                            // list and find/replace are updated first, then the project file and
                            // workspace are saved, and then the tree, function list and build
                            // state are refreshed.
                            AppMain.Project.UpdateProjectDocList();
                            AppMain.Project.UpdateFindReplace();
                            AppMain.Project.SaveProjectFile();
                            AppMain.Project.SaveProjectWorkspace(false);
                            AppMain.MainForm.UpdateProjectExplorer();
                            AppMain.RunWindow.UpdateFunctionList();
                            AppMain.Project.BuildComplete = false;
                            AppMain.EnableProjectBuild(true);
#endregion REMOVE_OBJECT
                        }

                        // delete a file from project and file system
                        if (string.Compare(e.Tool.Key, "prjExDelete") == 0)
                        {
#region DELETE_OBJECT
                            // For vision calibrations, vision sequences and force sequences,
                            // deleting is handed to the window that owns them, and it is done only
                            // when that window can be shown.
                            if (_districtSelected == PROJEX_KEY_VCALIB)
                            {
                                if (AppMain.VisionGuide.Show(AppMain.MainForm))
                                    AppMain.VisionGuide.DeleteCalib(_identifierSelected);
                            }
                            else if (_districtSelected == PROJEX_KEY_VSEQUENCE)
                            {//*** DELETE VISION SEQUENCE ***
                                if (AppMain.VisionGuide.Show(AppMain.MainForm))
                                    AppMain.VisionGuide.DeleteSequence(_identifierSelected);
                            }
                            else if (_districtSelected == PROJEX_KEY_FSEQUENCE) // force sequence
                            {//*** DELETE FORCE SEQUENCE ***
                                if (AppMain.ForceGuide.Show(AppMain.MainForm))
                                    AppMain.ForceGuide.DeleteSequence(_identifierSelected);
                            }
                            else
                            {

                                // The last-point-file check is the same as in Remove, but it shows
                                // a different caption, since here the file would also be deleted
                                // from disk.
                                if (_districtSelected == PROJEX_KEY_POINTFILE)
                                {
                                    string parentName = treeExplorer.SelectedNode.Parent.Name;

                                    if (parentName.Length < 6 || !int.TryParse(parentName.Substring(5), out _robotSelected))
                                    {
                                        _robotSelected = 0;       // don't know what the robot number is
                                    }
                                    else
                                    {
                                        if (_robotSelected > 0) // robot point file
                                        {
                                            int _filesActive = 0;
                                            foreach (CPointFile ptf in AppMain.Project.PointFiles)
                                            {
                                                if (ptf.RobotNumber == _robotSelected)
                                                {
                                                    _filesActive++;
                                                }
                                            }
                                            // When the selected file is the only point file for
                                            // its robot, ToolClick returns before any
                                            // confirmation.
                                            if (_filesActive == 1)
                                            {
                                                Utils.MsgBox(string.Format(CCaptions.GetCaption(2893), _identifierSelected));
                                                return;
                                            }
                                        }
                                    }
                                }
                                // Any answer other than No goes ahead. The file is first removed
                                // from the project and the project is saved, and only then is the
                                // file deleted from disk.
                                if (Utils.AskYesNo(string.Format(CCaptions.GetCaption(1253), _identifierSelected)) != DialogResult.No)
                                {
                                    //remove file from project file

                                    if (_districtSelected == PROJEX_KEY_PRGFILE)
                                    {
                                        // These are the same removal calls as in Remove, keyed by
                                        // name without extension.
                                        AppMain.Project.RemoveProgramFile(ecCore.StripFileExtension(_identifierSelected));
                                    }
                                    else if (_districtSelected == PROJEX_KEY_INCFILE)
                                    {
                                        AppMain.Project.RemoveIncludeFile(ecCore.StripFileExtension(_identifierSelected));
                                        // The parser's include list is rebuilt after an include
                                        // file is removed.
                                        AppMain.Project.UpdateParserIncludeFiles();
                                    }
                                    else if (_districtSelected == PROJEX_KEY_POINTFILE)
                                    {
                                        AppMain.Project.RemovePointFile(ecCore.StripFileExtension(_identifierSelected));
                                    }
                                    else if (_districtSelected == PROJEX_KEY_FORCEFILE)
                                    {
                                        AppMain.Project.RemoveForceFile(ecCore.StripFileExtension(_identifierSelected));
                                    }

                                    // The find/replace and document list updates run here in the
                                    // opposite order to Remove.
                                    AppMain.Project.UpdateFindReplace();
                                    AppMain.Project.UpdateProjectDocList();
                                    AppMain.Project.SaveProjectFile();
                                    AppMain.Project.SaveProjectWorkspace(false);
                                    AppMain.MainForm.UpdateProjectExplorer();
                                    // Deleting closes the run window, while Remove only refreshes
                                    // its function list.
                                    AppMain.RunWindow.Close();

                                    AppMain.Project.BuildComplete = false;
                                    AppMain.EnableProjectBuild(true);

                                    //then delete file from disk
                                    FileInfo fil = (new FileInfo(AppMain.Project.ProjectDir + _identifierSelected));
                                    // The path is ProjectDir joined directly to the node text with
                                    // no separator, so ProjectDir must already end with one.
                                    // FileInfo.Delete does not throw when the file is already
                                    // gone.
                                    fil.Delete();
                                }
                            }
#endregion DELETE_OBJECT
                        }
                        #endregion PROJEX_CASES
                    }
                }
            }
        }
        #endregion TOOL_CLICK_EVENT

    }
}

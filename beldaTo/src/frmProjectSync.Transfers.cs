/*
 * Builds the sync grid rows and then carries out the transfers they show. AddFileToGrid compares
 * one project file with its copy in the controller project folder and adds a row to m_dataTable.
 * The row holds the names, the times and the transfer chosen by the synch method. btnStart_Click
 * reads those rows back and refuses to start while any row still asks the user to choose.
 * Otherwise it closes the controller project, copies file by file until the first error and
 * reopens it. Afterwards it refreshes the sync state and refills the grid.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using beldaNor;
using Infragistics.Win.UltraWinGrid;

namespace beldaTo
{
    /// <summary>
    /// frmProjectSync: the rows of the grid and the transfers they ask for.
    /// </summary>
    internal partial class frmProjectSync
    {
        /// <summary>
        /// Adds a row for a file of the PC project (path) and its controller copy. The transfer
        /// follows the method: one fixed direction, or in select mode the newer side. A file
        /// that exists on neither side gets no row.
        /// </summary>
        private void AddFileToGrid(int synchMethod, bool isChanged, string path)
        {
            string fileName = Path.GetFileName(path);
            FileInfo pcFile = new FileInfo(path);
            ValueType info = new CController.SSpelFileInfo();
            // A non-zero return or a clear exists flag both count as absent from the controller.
            // info is boxed as a ValueType so it can be passed by ref.
            bool inController = AppMain.Controller.GetSpelFileInfo(CProject.CONTROLLER_PROJECT_DIR + fileName, ref info) == 0 &&
                ((CController.SSpelFileInfo)info).exists;
            if (!pcFile.Exists && !inController)
            {
                return;
            }
            // MinValue stands in for a missing side, so later comparisons need no null checks.
            DateTime controllerTime = inController ? ((CController.SSpelFileInfo)info).modified : DateTime.MinValue;
            DateTime pcTime = pcFile.Exists ? pcFile.LastWriteTime : DateTime.MinValue;
            // For example, 10:00:00 against 10:00:02 differs by 2 seconds and counts as the same,
            // while 10:00:03 does not. A changed file is never the same.
            bool same = pcFile.Exists && inController && Math.Abs((pcTime - controllerTime).TotalSeconds) <= 2 && !isChanged;

            int transfer;
            string listName;
            if (synchMethod == SYNC_PC_TO_CTRLR)
            {
                // A file that exists only in the controller gets no transfer in this mode, and
                // likewise a PC-only file in the next mode.
                transfer = (pcFile.Exists && !same) ? TRANSFER_PC_TO_CTRLR : TRANSFER_NONE;
                listName = "TransferPC";
            }
            else if (synchMethod == SYNC_CTRLR_TO_PC)
            {
                transfer = (inController && !same) ? TRANSFER_CTRLR_TO_PC : TRANSFER_NONE;
                listName = "TransferController";
            }
            else
            {
                // The order matters: equality first, then a missing side, then an unsaved change
                // that needs the user's choice, and only then the newer timestamp.
                if (same)
                    transfer = TRANSFER_NONE;
                else if (!pcFile.Exists)
                    transfer = TRANSFER_CTRLR_TO_PC;
                else if (!inController)
                    transfer = TRANSFER_PC_TO_CTRLR;
                else if (isChanged)
                    transfer = TRANSFER_SELECT;
                else
                    transfer = GetTransferMethod(pcTime, controllerTime);
                listName = "TransferAll";
            }
            // The value list is set on the Transfer column as a whole, which decides the transfer
            // options its cells offer.
            dgSync.DisplayLayout.Bands[0].Columns[2].ValueList = dgSync.DisplayLayout.ValueLists[listName];

            DataRow row = m_dataTable.NewRow();
            row["PCFileName"] = pcFile.Exists ? fileName : "";
            row["PCFileTime"] = pcFile.Exists ? pcTime.ToString("G") : "";
            row["Transfer"] = transfer;
            row["ControllerFileName"] = inController ? fileName : "";
            row["ControllerFileTime"] = inController ? controllerTime.ToString("G") : "";
            // Pending transfers show caption 1399, identical files caption 1400, and other rows
            // with no transfer show nothing.
            row["Status"] = (transfer == TRANSFER_NONE) ? (same ? CCaptions.GetCaption(1400) : "") : CCaptions.GetCaption(1399);
            row["FilesAreSame"] = same;
            m_dataTable.Rows.Add(row);
            int index = m_dataTable.Rows.Count - 1;
            // Colors are set only when the grid already shows the new row: gray for no transfer,
            // pink for a row awaiting the user's choice.
            if (index < dgSync.Rows.Count)
            {
                dgSync.Rows[index].Appearance.ForeColor = (transfer == TRANSFER_NONE) ? Color.DarkGray : Color.Black;
                dgSync.Rows[index].Appearance.BackColor = (transfer == TRANSFER_SELECT) ? Color.Pink : Color.White;
            }
        }

        /// <summary>
        /// Carries out the transfers of the grid with the controller project closed. Files taken
        /// from the controller that the project does not have are added to it.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < m_dataTable.Rows.Count; i++)
            {
                if ((int)m_dataTable.Rows[i]["Transfer"] == TRANSFER_SELECT)
                {
                    Utils.MsgBox(CCaptions.GetCaption(3484) + ": " + m_dataTable.Rows[i]["PCFileName"] + m_dataTable.Rows[i]["ControllerFileName"], MessageBoxIcon.Exclamation);
                    return;
                }
            }
            Utils.SetCursor(Cursors.WaitCursor);
            CProject project = AppMain.Project;
            CController controller = AppMain.Controller;
            bool added = false;
            // The controller project is closed before any copy, and a failed close skips every
            // transfer.
            int err = controller.CloseProject();
            for (int i = 0; i < m_dataTable.Rows.Count && err == 0; i++)
            {
                DataRow row = m_dataTable.Rows[i];
                int transfer = (int)row["Transfer"];
                if (transfer == TRANSFER_PC_TO_CTRLR)
                {
                    string fileName = (string)row["PCFileName"];
                    err = AppMain.ProjectSync.SendFileToController(fileName, project.ProjectDir + fileName, CProject.CONTROLLER_PROJECT_DIR + fileName, true, true);
                }
                else if (transfer == TRANSFER_CTRLR_TO_PC)
                {
                    string fileName = (string)row["ControllerFileName"];
                    err = AppMain.ProjectSync.SendFileFromController(fileName, project.ProjectDir + fileName, true);
                    if (err != 0)
                        break;
                    // Only .prg, .inc and .pts files are added to the project; other extensions
                    // are copied but not added. Files already in the project are reloaded instead.
                    if (!project.IsFileInProject(fileName))
                    {
                        string ext = Path.GetExtension(fileName).ToLower();
                        if (ext == ".prg") { project.AddProgramFile(fileName, false); added = true; }
                        else if (ext == ".inc") { project.AddIncludeFile(fileName, false); added = true; }
                        else if (ext == ".pts") { project.AddPointFile(1, fileName, false, false); added = true; }
                    }
                    else
                    {
                        project.ReloadDisplayedFile(fileName);
                    }
                }
            }
            // Reopening always runs, even after a failed transfer; its error is reported only when
            // the transfers succeeded.
            int openErr = controller.OpenProject();
            if (err == 0)
                err = openErr;
            // The project file is saved, and the explorer refreshed, only when files were added.
            if (added)
            {
                project.SaveProjectFile();
                AppMain.MainForm.UpdateProjectExplorer();
            }
            project.RestoreParser();
            Utils.SetCursor(Cursors.Default);
            if (err != 0)
            {
                Utils.MsgBox(controller.MakeErrMsg(err), MessageBoxIcon.Exclamation);
            }
            // The sync state and grid are rebuilt after every run, so rows reflect the files as
            // they now are.
            AppMain.ProjectSync.GetProjectSync();
            FillSyncGrid();
        }
    }
}

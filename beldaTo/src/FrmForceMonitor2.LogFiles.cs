/*
 * Handles the log-file side of the force monitor form: the Files and single/multiple-file options,
 * adding and removing log files, choosing a log folder, saving a live recording to CSV, and laying
 * out the graphs when the form or tab page resizes. The add, remove and Files handlers all rebuild
 * lstLogFiles from m_multiIndividualLogFiles. That list is the store of record, and each
 * ListViewItem's Tag points back to its SLogFileItem. They set m_loading while the rebuild runs
 * and then call LoadMultiLogFiles so the multi-file graphs follow the new selection. Checkbox and
 * tab handlers only toggle series visibility and set m_updateGraphs, leaving the redraw to
 * whatever reads that flag.
 */
using Infragistics.Win.UltraWinTabControl;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace beldaTo
{
    internal partial class frmForceMonitor2 : Form
    {
        // RadioButton: "Files"
        private void optLogDataFiles_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            // Acts only on the option becoming checked, so the matching uncheck event of the other
            // option does nothing here. The wait cursor is set only if not already showing, and
            // the cursor saved beforehand is restored at the end.
            if (optLogDataFiles.Checked)
            {
                System.Windows.Forms.Cursor oldCursor = beldaNor.Utils.GetCursor();
                if (oldCursor != Cursors.WaitCursor)
                    beldaNor.Utils.SetCursor(Cursors.WaitCursor);
                btnAddFile.Enabled = true;
                // Remove stays disabled until a list row is selected; the folder label and button
                // are disabled because files are picked one by one in this mode.
                btnRemoveFile.Enabled = lstLogFiles.SelectedItems.Count > 0;
                lblLogDataFolder.Enabled = false;
                lblLogFileFolder.Enabled = false;
                btnLogFileFolder.Enabled = false;

                // m_loading stays true while rows are added and their Checked state copied from
                // the items; frmForceMonitor2_Resize returns early for as long as it is true.
                m_loading = true;

                lstLogFiles.Items.Clear();
                for (int i = 0; i < m_multiIndividualLogFiles.Count; i++)
                {
                    SLogFileItem item = m_multiIndividualLogFiles[i];
                    // The image index cycles through 0 to 9 by position, so the row at index 12
                    // gets image 2.
                    ListViewItem li = new ListViewItem(item.DisplayName, i % 10);
                    li.Tag = item;
                    li.Checked = item.Checked;
                    lstLogFiles.Items.Add(li);
                }

                m_loading = false;

                // The files are loaded into the graphs only when the form is in log display mode
                // with the multiple-files option chosen; otherwise the list is only refilled.
                if (m_displayMode == EDisplayMode.Log && optMultipleFiles.Checked)
                {
                    LoadMultiLogFiles();
                }

                beldaNor.Utils.SetCursor(oldCursor);
            }
        }

        private void btnAddFile_Click(System.Object sender, System.EventArgs e)
        {
            string sFile = null;
            string fileName = null;

            try
            {
                // GetLogFile fills sFile and fileName through the ref arguments; when it returns
                // false nothing is added and only the finally block runs.
                bool ok = GetLogFile(ref sFile, ref fileName);

                if (ok)
                {
                    // Both buttons are disabled while the new file is added and loaded, and
                    // finally re-enables them whether or not an exception was logged.
                    btnAddFile.Enabled = false;
                    btnRemoveFile.Enabled = false;

                    // Count checked items.
                    int ni = 0;
                    for (int i = 0; i < m_multiIndividualLogFiles.Count; i++)
                    {
                        if (m_multiIndividualLogFiles[i].Checked == true)
                            ni++;
                    }
                    // A new file starts checked only while fewer than 50 files are checked: with
                    // 49 checked it is checked and loaded, with 50 it is added unchecked and
                    // LoadMultiLogFiles is not called.
                    bool bCheckIt = ni < 50;

                    // The first argument is the list count plus one, so the first file added gets
                    // 1 and a list of three gives the new item 4.
                    SLogFileItem item = new SLogFileItem(m_multiIndividualLogFiles.Count + 1, sFile, fileName, bCheckIt);
                    m_multiIndividualLogFiles.Add(item);

                    int i1 = lstLogFiles.Items.Count;
                    // The image index uses the row count before the add, matching the i % 10 rule
                    // used when the list is rebuilt.
                    ListViewItem li = new ListViewItem(fileName, i1 % 10);
                    li.Tag = item;
                    lstLogFiles.Items.Add(li);

                    if (bCheckIt)
                    {
                        // Setting li.Checked happens with m_loading raised, the same guard used
                        // during the full rebuilds.
                        m_loading = true;
                        li.Checked = true;
                        m_loading = false;
                        LoadMultiLogFiles();
                    }
                }

            }
            catch (Exception ex)
            {
                ecCore.LogGUIError(ex);
            }
            finally
            {
                btnAddFile.Enabled = true;

                // Remove button will only be enabled if a file is selected
                btnRemoveFile.Enabled = optLogDataFiles.Checked && lstLogFiles.SelectedItems.Count > 0;
            }
        }
        private void btnRemoveFile_Click(System.Object sender, System.EventArgs e)
        {
            // Only the first selected row is removed, even if several are selected.
            if (lstLogFiles.SelectedItems.Count == 0)
            {
                return;
            }

            ListViewItem li = lstLogFiles.SelectedItems[0];
            SLogFileItem item = (SLogFileItem)li.Tag;

            // The user confirms with a formatted caption naming the file; any answer other than No
            // goes ahead.
            DialogResult answer = beldaNor.Utils.AskYesNo(string.Format(beldaNor.CCaptions.GetCaption(5375), item.DisplayName));
            if (answer == DialogResult.No)
                return;

            try
            {
                btnAddFile.Enabled = false;
                btnRemoveFile.Enabled = false;

                m_loading = true;

                // Remove item from list.
                int i = 0;
                // The match is on DisplayName, searching from the end, and only one entry is
                // removed; if two items share a display name, the last one goes.
                for (i = m_multiIndividualLogFiles.Count - 1; i >= 0; i--)
                {
                    var x = m_multiIndividualLogFiles[i];
                    if (x.DisplayName == item.DisplayName)
                    {
                        m_multiIndividualLogFiles.RemoveAt(i);
                        break;
                    }
                }

                // Resort the remaining items and update list view.
                lstLogFiles.Items.Clear();
                for (i = 0; i < m_multiIndividualLogFiles.Count; i++)
                {
                    item = m_multiIndividualLogFiles[i];

                    li = new ListViewItem(item.DisplayName, i % 10);
                    li.Tag = item;

                    // Checked is only ever set to true here, since new rows start unchecked.
                    if (item.Checked == true)
                        li.Checked = true;

                    lstLogFiles.Items.Add(li);
                }

                m_loading = false;

                // The graphs are reloaded after every removal, whether or not the removed file was
                // checked.
                LoadMultiLogFiles();
            }
            catch (Exception ex)
            {
                ecCore.LogGUIError(ex);
            }
            finally
            {
                btnAddFile.Enabled = true;
                btnRemoveFile.Enabled = lstLogFiles.SelectedItems.Count > 0;
            }
        }
        private void btnLogFileFolder_Click(System.Object sender, System.EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            // The dialog opens at the current log folder if it still exists, otherwise at the
            // application path joined with "force".
            if (System.IO.Directory.Exists(m_logFileFolder))
            {
                dlg.SelectedPath = m_logFileFolder;
            }
            else
            {
                dlg.SelectedPath = ecCore.AppDriveAndPath + "force";
            }
            dlg.Description = beldaNor.CCaptions.GetCaption(5376);
            dlg.ShowNewFolderButton = false;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string sPath = dlg.SelectedPath;
                m_logFileFolder = sPath;
                lblLogFileFolder.Text = sPath;

                // The chosen folder is stored in m_logFileFolder and shown in the label before the
                // list is refilled from it.
                FillLogFileListFromFolder();
            }
        }
        private void tabViews_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            // Changing tabs only flags the graphs for update; the redraw itself happens wherever
            // m_updateGraphs is read.
            m_updateGraphs = true;
        }

        private void frmForceMonitor2_Resize(object sender, EventArgs e)
        {

            // Layout is skipped while loading and below a 900 by 676 form size, so controls keep
            // their last positions rather than overlap on a small window.
            if (m_loading == true || this.Width < 900 || this.Height < 676)
                return;

            Rectangle rc = ClientRectangle;
            int fw = rc.Width;
            int fh = rc.Height;
            int reminder;
            int remainder;
            int qw, yy;
            int h;

            // First place gbox on right side.

            reminder = fw - gboxConfig.Width;
            // gboxConfig is right-aligned with a scaled 4-pixel margin: with a 1200-pixel client
            // width and a 300-pixel box, Left is 900 less that margin.
            gboxConfig.Left = reminder - beldaNor.Utils.ScaleX(4);
            // The box is stretched from its own top to the client bottom less a scaled 4-pixel
            // margin.
            remainder = (fh - (gboxConfig.Top));
            gboxConfig.Height = remainder - beldaNor.Utils.ScaleY(4);

            // gboxConfigLogData
            gboxConfigLogData.Left = gboxConfig.Left;
            // The log-data and exec boxes share gboxConfig's left edge and height, so they occupy
            // the same slot when one is shown in its place.
            gboxConfigLogData.Height = gboxConfig.Height;

            // gboxConfigExec
            gboxConfigExec.Left = gboxConfig.Left;
            gboxConfigExec.Height = gboxConfig.Height;

            // The multi-file box and then the file list inside it are stretched down to their
            // parent's bottom, each with a scaled 8-pixel margin; the order matters because the
            // list's height is computed from the box height just set.
            yy = gboxConfigLogData.Height - gboxLogMultiFiles.Top;
            gboxLogMultiFiles.Height = yy - beldaNor.Utils.ScaleY(8);

            h = gboxLogMultiFiles.Height - lstLogFiles.Top;
            lstLogFiles.Height = h - beldaNor.Utils.ScaleY(8);

            reminder = fw - gboxConfig.Width;
            // tabViews fills the width left of the config box, with a scaled 12-pixel gap.
            tabViews.Width = reminder - beldaNor.Utils.ScaleX(12);

            qw = (fh - (tabViews.Top));
            tabViews.Height = qw - beldaNor.Utils.ScaleY(4);

            // The title panels don't stretch like the others.
            // Need explicit statements.
            panTitle.Width = tabViews.Width;
            panLiveRecord.Width = panTitle.Width;
            panRuntime.Width = panTitle.Width;
            panSingleLogFile.Width = panTitle.Width;

            // The status label is centred on the client area using integer division, so odd sizes
            // round down.
            lblLogFileStatus.Top = (fh / 2) - (lblLogFileStatus.Height / 2);
            lblLogFileStatus.Left = (fw / 2) - (lblLogFileStatus.Width / 2);
        }

        private void optRuntime_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (optRuntime.Checked)
            {
                SetDisplayMode(EDisplayMode.Runtime);
                // Runtime mode shows only the exec box and hides the live-record and single-log
                // panels and buttons.
                gboxConfig.Visible = false;
                gboxConfigLogData.Visible = false;
                gboxConfigExec.Visible = true;
                btnStartLive.Visible = false;
                btnResetSensor.Visible = false;
                panLiveRecord.Visible = false;
                panSingleLogFile.Visible = false;
                lblSingleLogFileTitle.Visible = false;
                // panRuntime's visibility comes from its Tag, which must hold a bool when this
                // runs or the cast throws.
                panRuntime.Visible = (bool)panRuntime.Tag;

                UpdateTabDisplay();
                UpdateDataTitles();
                SetGraphsForRuntime(m_runtimeActive);
            }
        }

        private void tabViews_TabPageResized(object sender, TabPageResizedEventArgs e)
        {
            // tw is the tab page height and tdw its width, despite the names.
            int tw = tabViews.TabPageSize.Height;
            int tdw = tabViews.TabPageSize.Width;
            int boty, bottomy400;
            int w, h, negblankw, neglabelw;
            int currentGraphPosDiff;
            int uncheckedGraphBarLength;
            int yPadding, firstLineRefZPos;
            int multiGraphHeight, multiGraphWidth;
            int otherMultiGraphHeight;
            int dy;
            int forceGraph2DHt;
            int forceGraphDiffMultiGraphHeight;

            // Some times, the Height is returned as 0,,,???
            if (tw == 0)
            {
                // When the tab page reports a zero height, it is derived from the control height
                // less the tab strip height; a zero width falls back to the control width less a
                // scaled 4 pixels.
                Size s = tabViews.TabSize;
                tw = tabViews.Height - s.Height;
            }
            if (tdw == 0)
                tdw = tabViews.Width - beldaNor.Utils.ScaleX(4);


            // Position the chk buttons appropriately for current width.
            negblankw = chkAxis1.Width + beldaNor.Utils.ScaleX(10);    // padding on right side.
            w = tdw - negblankw;
            chkAxis1.Left = w;
            chkAxis2.Left = w;
            chkAxis3.Left = w;
            chkAxis4.Left = w;
            chkAxis5.Left = w;
            chkAxis6.Left = w;

            yPadding = beldaNor.Utils.ScaleX(10);
            // The graphs' right edge leaves room for the checkbox column and a further scaled
            // 10-pixel gap, so the graphs do not run under the checkboxes.
            negblankw = negblankw + yPadding;

            // The room left above the data grid and its title, less a scaled 16 pixels: with tw
            // 600, a 150-pixel grid and a 20-pixel title it is 414, shared by the graphs on the
            // first two pages.
            bottomy400 = (tw - dgForce.Height - lblDataTitle.Height - beldaNor.Utils.ScaleY(16));

            // For the first tabViews tab page.
            forceGraph2DHt = bottomy400 / 2;
            neglabelw = tdw - negblankw;
            graphForce.Width = neglabelw - graphForce.Left;
            graphForce.Top = 0;
            graphForce.Height = forceGraph2DHt;

            graphTorque.Width = neglabelw - graphForce.Left;
            graphTorque.Top = forceGraph2DHt;
            graphTorque.Height = graphForce.Height;

            h = graphForce.Height - graphForce.GraphMargins.Top - graphForce.GraphMargins.Bottom;
            // chkAxis2 and chkAxis5 are placed at the vertical middle of the plot area inside each
            // graph's margins; the other two in each group sit a scaled 28 pixels above and below.
            chkAxis2.Top = graphForce.Top + (h / 2) + graphForce.GraphMargins.Top;

            // Center the rest on
            chkAxis1.Top = chkAxis2.Top - beldaNor.Utils.ScaleY(28);
            chkAxis3.Top = chkAxis2.Top + beldaNor.Utils.ScaleY(28);

            h = graphTorque.Height - graphTorque.GraphMargins.Top - graphTorque.GraphMargins.Bottom;
            chkAxis5.Top = graphTorque.Top + (h / 2) + graphTorque.GraphMargins.Top;
            chkAxis4.Top = chkAxis5.Top - beldaNor.Utils.ScaleY(28);
            chkAxis6.Top = chkAxis5.Top + beldaNor.Utils.ScaleY(28);


            ///////////////////////////////////////////////////////
            // For the second tabViews tab page
            negblankw = chkCurPosX.Width + beldaNor.Utils.ScaleX(10);    // padding on right side.
            w = tdw - negblankw;
            chkCurPosX.Left = w;
            chkRefPosX.Left = w;
            chkCurPosY.Left = w;
            chkRefPosY.Left = w;
            chkCurPosZ.Left = w;
            chkRefPosZ.Left = w;

            negblankw = beldaNor.Utils.ScaleX(10) + negblankw;
            // The three 1D position graphs split the same height in thirds, 138 pixels each for
            // 414, using integer division.
            currentGraphPosDiff = bottomy400 / 3;
            graphPos1DX.Top = 0;
            neglabelw = tdw - negblankw;
            graphPos1DX.Width = neglabelw - graphPos1DX.Left;
            graphPos1DX.Height = currentGraphPosDiff;

            graphPos1DY.Top = currentGraphPosDiff;
            graphPos1DY.Width = neglabelw - graphPos1DY.Left;
            graphPos1DY.Height = graphPos1DX.Height;

            graphPos1DZ.Top = currentGraphPosDiff * 2;
            graphPos1DZ.Width = neglabelw - graphPos1DZ.Left;
            graphPos1DZ.Height = graphPos1DX.Height;

            h = graphPos1DX.Height - graphPos1DX.GraphMargins.Top - graphPos1DX.GraphMargins.Bottom;
            firstLineRefZPos = graphPos1DX.GraphMargins.Top + graphPos1DX.Top;
            dy = h / 2;

            // For each graph the current-position checkbox sits a scaled 20 pixels above the plot
            // middle and the reference checkbox a scaled 12 pixels below it.
            chkCurPosX.Top = dy + firstLineRefZPos - beldaNor.Utils.ScaleY(20);   // 20 is half the height of the chkbox
            firstLineRefZPos = graphPos1DX.GraphMargins.Top + graphPos1DX.Top;
            chkRefPosX.Top = beldaNor.Utils.ScaleY(12) + dy + firstLineRefZPos;

            h = graphPos1DY.Height - graphPos1DY.GraphMargins.Top - graphPos1DY.GraphMargins.Bottom;
            firstLineRefZPos = graphPos1DY.GraphMargins.Top + graphPos1DY.Top;
            dy = h / 2;
            chkCurPosY.Top = firstLineRefZPos + dy - beldaNor.Utils.ScaleY(20);
            firstLineRefZPos = graphPos1DY.GraphMargins.Top + graphPos1DY.Top;
            chkRefPosY.Top = beldaNor.Utils.ScaleY(12) + firstLineRefZPos + dy;

            h = graphPos1DZ.Height - graphPos1DZ.GraphMargins.Top - graphPos1DZ.GraphMargins.Bottom;
            firstLineRefZPos = graphPos1DZ.GraphMargins.Top + graphPos1DZ.Top;
            dy = h / 2;
            chkCurPosZ.Top = firstLineRefZPos + dy - beldaNor.Utils.ScaleY(20);
            firstLineRefZPos = graphPos1DZ.GraphMargins.Top + graphPos1DZ.Top;
            chkRefPosZ.Top = beldaNor.Utils.ScaleY(12) + firstLineRefZPos + dy;

            // For the 2DPos tab page 
            graphPos2DXY.Width = (tdw / 2) - (graphPos2DXY.Left * 2);
            graphPos2DXY.Height = (tw / 2) - beldaNor.Utils.ScaleY(20);     // 20 is half the chk Button ht
            graphPos2DYZ.Left = graphPos2DXY.Left + (tdw / 2);
            graphPos2DYZ.Width = graphPos2DXY.Width;
            graphPos2DYZ.Height = graphPos2DXY.Height;
            graphPos2DXZ.Width = graphPos2DXY.Width;
            graphPos2DXZ.Left = graphPos2DXY.Left;
            graphPos2DXZ.Top = beldaNor.Utils.ScaleY(10) + (tw / 2);
            graphPos2DXZ.Height = graphPos2DXY.Height;

            // Both 2D checkboxes are centred horizontally under the YZ graph, in the lower right
            // quarter, a scaled 30 pixels apart.
            w = chk2DCurPos.Width / 2;
            w = (graphPos2DYZ.Width / 2) - w;     // Width of label
            chk2DCurPos.Left = graphPos2DYZ.Left + w;
            chk2DCurPos.Top = graphPos2DXZ.Top + beldaNor.Utils.ScaleY(50);
            chk2DRefPos.Left = chk2DCurPos.Left;
            chk2DRefPos.Top = chk2DCurPos.Top + beldaNor.Utils.ScaleY(30);


            ///////////////////////////////////////////////////////
            // For the posDiffDLG tab page
            currentGraphPosDiff = tw - beldaNor.Utils.ScaleY(124); // labelheight for param.1
            // Width is the page width less twice the graph's left offset, so the right margin
            // matches the left.
            uncheckedGraphBarLength = graphPosDiffX.Left * 2;
            currentGraphPosDiff = currentGraphPosDiff / 3;
            graphPosDiffX.Top = 0;
            neglabelw = tdw - uncheckedGraphBarLength;
            graphPosDiffX.Width = neglabelw;
            graphPosDiffX.Height = currentGraphPosDiff;
            graphPosDiffY.Top = currentGraphPosDiff;
            graphPosDiffY.Width = neglabelw;
            graphPosDiffY.Height = graphPosDiffX.Height;
            graphPosDiffZ.Top = currentGraphPosDiff * 2;
            graphPosDiffZ.Width = neglabelw;
            graphPosDiffZ.Height = graphPosDiffX.Height;

            // For the Multi graphs tab page
            uncheckedGraphBarLength = graphFxMulti.Left * 2;
            // The multi-file force, torque and difference graphs each take a third of the full
            // page height, since those pages have no data grid below.
            forceGraphDiffMultiGraphHeight = tw / 3;
            multiGraphHeight = forceGraphDiffMultiGraphHeight;
            multiGraphWidth = tdw - uncheckedGraphBarLength;
            graphFxMulti.Top = 0;
            graphFxMulti.Width = multiGraphWidth;
            graphFxMulti.Height = multiGraphHeight;
            graphFyMulti.Top = multiGraphHeight;
            graphFyMulti.Width = multiGraphWidth;
            graphFyMulti.Height = graphFxMulti.Height;
            graphFzMulti.Top = multiGraphHeight * 2;
            graphFzMulti.Width = multiGraphWidth;
            graphFzMulti.Height = graphFxMulti.Height;

            uncheckedGraphBarLength = graphTxMulti.Left * 2;
            multiGraphHeight = forceGraphDiffMultiGraphHeight;
            graphTxMulti.Top = 0;
            uncheckedGraphBarLength = tdw - uncheckedGraphBarLength;
            graphTxMulti.Width = uncheckedGraphBarLength;
            graphTxMulti.Height = multiGraphHeight;
            graphTyMulti.Top = multiGraphHeight;
            graphTyMulti.Width = uncheckedGraphBarLength;
            graphTyMulti.Height = graphTxMulti.Height;
            graphTzMulti.Top = multiGraphHeight * 2;
            graphTzMulti.Width = uncheckedGraphBarLength;
            graphTzMulti.Height = graphTxMulti.Height;

            uncheckedGraphBarLength = graphPos2DXY.Left * 2;
            otherMultiGraphHeight = tw / 2;
            multiGraphHeight = otherMultiGraphHeight;
            multiGraphWidth = tdw / 2;
            graph2DXYMulti.Width = multiGraphWidth - uncheckedGraphBarLength;
            graph2DXYMulti.Height = multiGraphHeight - beldaNor.Utils.ScaleY(20);
            graph2DXYMulti.Top = beldaNor.Utils.ScaleY(10);
            graph2DYZMulti.Left = graph2DXYMulti.Left + multiGraphWidth;
            graph2DYZMulti.Width = graph2DXYMulti.Width;
            graph2DYZMulti.Height = graph2DXYMulti.Height;
            graph2DYZMulti.Top = beldaNor.Utils.ScaleY(10);
            // graph2DXZMulti takes its width from graphPos2DXY, which was resized earlier in this
            // method, so the 2D section above must run first; it is then centred on the page.
            graph2DXZMulti.Width = graphPos2DXY.Width;
            graph2DXZMulti.Left = multiGraphWidth - (graph2DXZMulti.Width / 2);
            graph2DXZMulti.Top = beldaNor.Utils.ScaleY(10) + multiGraphHeight;
            graph2DXZMulti.Height = graph2DXYMulti.Height;

            uncheckedGraphBarLength = graphDiffXMulti.Left * 2;
            multiGraphHeight = forceGraphDiffMultiGraphHeight;
            graphDiffXMulti.Top = 0;
            uncheckedGraphBarLength = tdw - uncheckedGraphBarLength;
            graphDiffXMulti.Width = uncheckedGraphBarLength;
            graphDiffXMulti.Height = multiGraphHeight;
            graphDiffYMulti.Top = multiGraphHeight;
            graphDiffYMulti.Width = uncheckedGraphBarLength;
            graphDiffYMulti.Height = graphDiffXMulti.Height;
            graphDiffZMulti.Top = multiGraphHeight * 2;
            graphDiffZMulti.Width = uncheckedGraphBarLength;
            graphDiffZMulti.Height = graphDiffXMulti.Height;


            ///////////////////////////////////////////////////////
            // DataTitles
            // Adjust vertical position of Data gridview and the Label
            // Width is set is initialization.
            h = beldaNor.Utils.ScaleY(4);
            // The three data grids are bottom-aligned a scaled 4 pixels above the page bottom;
            // their widths are left as set elsewhere.
            boty = (tw - h);
            boty = boty - dgForce.Height;
            dgForce.Top = boty;
            dgPos1D.Top = boty;
            dgPosDiff.Top = boty;

            // The title labels sit directly above the grids: their top is the page height less the
            // grid height, the label height and a scaled 8 pixels.
            currentGraphPosDiff = dgForce.Height + lblDataTitle.Height + beldaNor.Utils.ScaleY(8);
            currentGraphPosDiff = tw - currentGraphPosDiff;
            lblDataTitle.Top = currentGraphPosDiff;
            lbl1DPosData.Top = currentGraphPosDiff;
            lblPosDiffData.Top = currentGraphPosDiff;

        }

        private void optSingleFile_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (optSingleFile.Checked)
            {
                // The single-file box replaces the multi-file box, and the log-data box is moved
                // just below it.
                gboxLogMultiFiles.Visible = false;
                gboxLogSingleFile.Visible = true;
                gboxLogData.Top = gboxLogSingleFile.Bottom + beldaNor.Utils.ScaleY(8);
                gboxLogData.Visible = true;

                // When no file name is shown yet, the last single log file path is read from the
                // user registry, defaulting to an empty string.
                if (string.IsNullOrEmpty(lblSingleLogFile.Text))
                {
                    m_singleLogFilePath = beldaNor.Utils.GetUserRegistryValue("Force Monitor", "LastSingleLogFile", "");
                }

                // The file is loaded and the graphs set up only in log display mode; otherwise
                // only the panels change.
                if (m_displayMode == EDisplayMode.Log)
                {
                    LoadSingleLogFile(m_singleLogFilePath, true);
                    lblSingleLogFileTitle.Visible = true;
                    SetGraphsForSingleLog();
                    UpdateTabDisplay();
                    ResetGraphDisplays();
                }
            }
        }

        private void optMultipleFiles_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (optMultipleFiles.Checked)
            {
                panSingleLogFile.Visible = false;
                lblSingleLogFileTitle.Visible = false;
                gboxLogSingleFile.Visible = false;
                gboxLogMultiFiles.Visible = true;
                gboxLogData.Visible = false;
                // The log-data box is hidden but still moved below the multi-file box, so it is in
                // place if shown later.
                gboxLogData.Top = gboxLogMultiFiles.Bottom + beldaNor.Utils.ScaleY(8);

                UpdateTabDisplay();
                ResetMultiGraphDisplays();

                // The folder label is filled from m_logFileFolder only when it is empty, keeping
                // any folder already shown.
                if (string.IsNullOrEmpty(lblLogFileFolder.Text))
                {
                    lblLogFileFolder.Text = m_logFileFolder;
                }

                // The multi-file set is loaded once, in log mode, while m_multiFilesLoaded is
                // false.
                if (optLog.Checked && !m_multiFilesLoaded)
                {
                    LoadMultiLogFiles();
                }
           }
        }

        private void btnSingleFile_Click(System.Object sender, System.EventArgs e)
        {
            string sourceFullPath;
            string selectedItem = null;

            sourceFullPath = null;
            // The label shows the selected name returned by GetLogFile, while LoadSingleLogFile
            // gets the full source path.
            bool ok = GetLogFile(ref sourceFullPath, ref selectedItem);
            if (ok)
            {
                lblSingleLogFile.Text = selectedItem;
                LoadSingleLogFile(sourceFullPath, true);
            }
        }

        private void btnSaveLiveRecord_Click(System.Object sender, System.EventArgs e)
        {
            beldaNor.CMySaveFileDialog dlg = new beldaNor.CMySaveFileDialog();
            string defaultPath, path1, path2, sPath, fileName;
            string filterTxt;

            fileName = null;
            path2 = null;
            path1 = null;

            defaultPath = ecCore.AppDriveAndPath + "force";
            // The dialog opens in the folder last used for saving, kept in the user registry, or
            // under the application path joined with "force".
            sPath = beldaNor.Utils.GetUserRegistryValue("Force Monitor", "LastSingleLogFileFolder", defaultPath);

            filterTxt = beldaNor.CCaptions.GetCaption(5379);  //CSV file
            dlg.Filter = filterTxt + " (*.csv)|*.csv";
            dlg.InitialDirectory = sPath;
            dlg.Title = beldaNor.CCaptions.GetCaption(5380);
            DateTime t = DateTime.Now;
            // The default name carries a timestamp to the second, for example RCFMLog_ followed by
            // date, an underscore and time, so repeated saves do not clash by default.
            dlg.FileName = $"RCFMLog_{t.ToString("yyyyMMdd_HHmmss")}.csv";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                beldaNor.Utils.SplitPath(dlg.FileName, ref path1, ref path2, ref fileName);
                // The extension is compared case-insensitively, so "CSV" passes; any other
                // extension shows a message and nothing is saved.
                if (string.Compare(beldaNor.Utils.ExtractFileExtension(fileName), "csv", true) != 0)
                {
                    beldaNor.Utils.MsgBox(string.Format(beldaNor.CCaptions.GetCaption(5490), "CSV"), MessageBoxIcon.Information);
                    return;
                }

                // The folder is stored as path1 plus path2 from SplitPath before saving, then the
                // recording and m_monitorFooter are written to the chosen file.
                beldaNor.Utils.SetUserRegistryValue("Force Monitor", "LastSingleLogFileFolder", path1 + path2);
                m_logFile.Save(m_monitorFooter, dlg.FileName);
            }
        }

        private void chkCurPosX_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            // Series 0 of each 1D position graph is the current-position line and series 1 the
            // reference line; each checkbox toggles one and flags the graphs for update.
            graphPos1DX.Series[0].Visible = chkCurPosX.Checked;
            m_updateGraphs = true;
        }

        private void chkRefPosX_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            graphPos1DX.Series[1].Visible = chkRefPosX.Checked;
            m_updateGraphs = true;
        }

        private void chkCurPosY_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            graphPos1DY.Series[0].Visible = chkCurPosY.Checked;
            m_updateGraphs = true;
        }

        private void chkRefPosY_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            graphPos1DY.Series[1].Visible = chkRefPosY.Checked;
            m_updateGraphs = true;
        }

        private void chkCurPosZ_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            graphPos1DZ.Series[0].Visible = chkCurPosZ.Checked;
            m_updateGraphs = true;
        }

        private void chkRefPosZ_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            graphPos1DZ.Series[1].Visible = chkRefPosZ.Checked;
            m_updateGraphs = true;
        }

        private void chkEnableTrigger_CheckedChanged(System.Object sender, System.EventArgs e)
        {

        }
    }
}

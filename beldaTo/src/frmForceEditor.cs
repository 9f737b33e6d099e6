/*
 * MDI child window that hosts a ctlForceEditor filling its client area and ties it to a
 * CForceFile. CForceFile.Open sets ForceFile and takes m_ctlForceEditor before showing the form;
 * the Load handler then hooks the control's change, selection and tab events and applies saved
 * splitter positions. Menu commands go to the control or back to ForceFile, edits set
 * ForceFile.Changed, and Move and Resize record geometry into ForceFile unless it is still
 * opening. On close the form may prompt to save, then stores splitter positions, unhooks events
 * and clears the file's open and changed state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using beldaNor;
using ecForce;

namespace beldaTo
{
	internal class frmForceEditor : CMyMdiChild
	{
		/// <summary>
		/// Public so CForceFile.Open can take the control after construction.
		/// </summary>
		public ecForce.ctlForceEditor m_ctlForceEditor;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set by CForceFile.Open before Show; most handlers use it without a null check.
		/// </summary>
		public CForceFile ForceFile;
        /// <summary>
        /// Tab and row from the last TabRowChanged event; the tab index chooses which clipboard
        /// status UpdateEditMenu asks for.
        /// </summary>
        private int m_forceRowIndex;
		private int m_forceTabIndex;
	
		#region Windows Form Designer generated code

		public frmForceEditor()
		{
			ForceFile = null;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmForceEditor));
			this.m_ctlForceEditor = new ecForce.ctlForceEditor();
			this.SuspendLayout();
			// 
			// m_ctlForceEditor
			// 
			this.m_ctlForceEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ctlForceEditor.Location = new System.Drawing.Point(0, 0);
			this.m_ctlForceEditor.Name = "m_ctlForceEditor";
			this.m_ctlForceEditor.Size = new System.Drawing.Size(725, 487);
			this.m_ctlForceEditor.TabIndex = 0;
			// 
			// frmForceEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(725, 487);
			this.Controls.Add(this.m_ctlForceEditor);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmForceEditor";
			this.Text = "Force Editor";
            this.Activated += new System.EventHandler(this.frmForceEditor_Activated);
            this.Deactivate += new System.EventHandler(this.frmForceEditor_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmForceEditor_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmForceEditor_FormClosed);
			this.Load += new System.EventHandler(this.frmForceEditor_Load);
            this.Move += new System.EventHandler(this.frmForceEditor_Move);
			this.Resize += new System.EventHandler(this.frmForceEditor_Resize);
			this.ResumeLayout(false);
		}

        #endregion

        #region Menu Commands

        /// <summary>
        /// Copy and Cut refresh the edit commands because selection and clipboard state may have
        /// changed.
        /// </summary>
        public override void Copy()
        {
            m_ctlForceEditor.Copy();
            UpdateEditMenu();
        }

        public override void Cut()
        {
            m_ctlForceEditor.Cut();
            UpdateEditMenu();
        }

		public override void Paste()
		{
			m_ctlForceEditor.Paste();
		}

		public override void Rename(bool saveAs)
		{
            this.ForceFile.Rename(saveAs);
		}

		public override void Restore()
		{
            this.ForceFile.Restore();
		}

		public override bool Save()
		{
			return this.ForceFile.Save();
		}

		public override void SelectAll()
		{
			m_ctlForceEditor.SelectAll();
		}

        public override void ShowHelp()
        {
            m_ctlForceEditor.ShowHelp();
        }
		#endregion

        #region ForceEditor events

		private void m_ctlForceEditor_DataChanged(object sender, ecForce.ctlForceEditor.DataChangedEventArgs e)
		{
            // Goes through the Changed setter, which enables Save and Restore and updates the
            // caption.
            ForceFile.Changed = true;
            // The label flag is only ever set here; Save and Load clear it.
            if (e.LabelChanged)
                ForceFile.LabelChanged = true;
			// The simulator receives the changed force object at once, before any save.
			if (e.NotifySimulator)
			{
                ecForce.CFCObject force = e.FCObject;
                if (force != null)
				    AppMain.Simulator.RCForceObjChanged(ForceFile.RobotNumber, ForceFile.FileName, force);
			}
		}

		private void m_ctlForceEditor_SelectionChanged(object sender, ecForce.ctlForceEditor.SelectionChangedEventArgs e)
		{
			UpdateEditMenu();
		}

        private void m_ctlForceEditor_TabRowChanged(object sender, ecForce.ctlForceEditor.TabRowChangedEventArgs e)
        {
            m_forceTabIndex = e.TabIndex;
            m_forceRowIndex = e.RowIndex;
            UpdateEditMenu();
        }

		private void UpdateEditMenu()
		{
			// Both stay false when there is no control, which disables Cut, Copy and Paste.
			bool bRowsSelected = false;
			bool bDataInClipboard = false;

			ecForce.ctlForceEditor ctl = m_ctlForceEditor;
			if (ctl != null)
			{
                ctl.GetClipboardStatus(m_forceTabIndex, ref bRowsSelected, ref bDataInClipboard);
				AppMain.EnableGUICommand("EditCut", bRowsSelected);
				AppMain.EnableGUICommand("EditCopy", bRowsSelected);
				AppMain.EnableGUICommand("EditPaste", bDataInClipboard);
			}

            // The same commands are set again through the file's project, so ForceFile must be set
            // when this runs.
            CForceFile file = this.ForceFile;
            file.Project.AppMain.EnableGUICommand("EditCopy", bRowsSelected);
            file.Project.AppMain.EnableGUICommand("EditCut", bRowsSelected);
            file.Project.AppMain.EnableGUICommand("EditPaste", bDataInClipboard);
        }

		#endregion

        #region Form load and close

		private void frmForceEditor_Load(object sender, System.EventArgs e)
		{
            m_helpID = EHelpID.RobotMgrForceSensor;
            // Registered with the debugger here and removed again in FormClosed.
            ForceFile.Project.AppMain.Debugger.ForceFileInstances.Add(this);
			// Control events are hooked at load and unhooked in FormClosing only when the close
			// goes ahead.
			m_ctlForceEditor.DataChanged += new ecForce.ctlForceEditor.DataChangedEventHandler(m_ctlForceEditor_DataChanged);
			m_ctlForceEditor.SelectionChanged += new ecForce.ctlForceEditor.SelectionChangedEventHandler(m_ctlForceEditor_SelectionChanged);
			m_ctlForceEditor.TabRowChanged += new ecForce.ctlForceEditor.TabRowChangedEventHandler(m_ctlForceEditor_TabRowChanged);

			// Scaling runs before the splitter distances stored in ForceFile are applied.
			Utils.MyPerformScaling(this);
			m_ctlForceEditor.SetSplitterDistances(this.ForceFile.SplitterDistances);
		}

		/// <summary>
		/// IsOpen is cleared before Changed, so clearing Changed does not re-enable Save and
		/// Restore after Deactivate has disabled them for the closing window.
		/// </summary>
		private void frmForceEditor_FormClosed(object sender, FormClosedEventArgs e)
		{
			this.ForceFile.IsOpen = false;
			this.ForceFile.Changed = false;
			this.ForceFile.Project.AppMain.Debugger.ForceFileInstances.Remove(this);
		}

        private void frmForceEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Prompting happens only for a user close, or for an MDI parent close that is not a
            // system shutdown.
            if ((e.CloseReason == CloseReason.UserClosing) ||
            ((e.CloseReason == CloseReason.MdiFormClosing) && (!ecCore.ShutdownBySystem)))
            {
                CForceFile ff = this.ForceFile;
                // CanCloseWithoutSave lets a close whose prompt was already answered skip asking
                // again.
                if (ff.Changed && !ff.CanCloseWithoutSave)
                {
                    DialogResult dlgResult = beldaNor.Utils.AskYesNoCancel(string.Format(
							beldaNor.CCaptions.GetCaption(426), ForceFile.FileName));
                    switch (dlgResult)
                    {
                        case DialogResult.Cancel:
                            // Cancel also clears the project's close-without-save state and keeps
                            // the window open.
                            ForceFile.Project.ClearCloseWithoutSave();
                            e.Cancel = true;
                            break;
                        case DialogResult.Yes:

                            // A failed save keeps the window open.
                            if (!ForceFile.Save())
                                e.Cancel = true;
                            break;

                        case DialogResult.No:
                            // No discards the edits; the simulator reloads the disk version
                            // because DataChanged may already have sent it unsaved objects.
                            ForceFile.CanCloseWithoutSave = true;
                            // Reload the force file in the simulator
                            ff = this.ForceFile;
                            ff.Project.AppMain.Simulator.ReloadForceFile(ff.RobotNumber, this.ForceFile.FileName);
                            break;
                    }
                }
            }

            // Unhook events only if really closing. 
            if (!e.Cancel)
            {
                // Copies splitter positions back into ForceFile so the next Load can restore them.
                m_ctlForceEditor.GetSplitterDistances(ForceFile.SplitterDistances);
                m_ctlForceEditor.DataChanged -= new ecForce.ctlForceEditor.DataChangedEventHandler(m_ctlForceEditor_DataChanged);
                m_ctlForceEditor.SelectionChanged -= new ecForce.ctlForceEditor.SelectionChangedEventHandler(m_ctlForceEditor_SelectionChanged);
                m_ctlForceEditor.TabRowChanged -= new ecForce.ctlForceEditor.TabRowChangedEventHandler(m_ctlForceEditor_TabRowChanged);
            }
        }

		private void frmForceEditor_Activated(object sender, System.EventArgs e)
		{
			ForceFile.Project.AppMain.EnableGUICommand("FileClose", true);
			CForceFile ff = this.ForceFile;
			// Save and Restore follow the file's change flag; Deactivate disables them again.
			ff.Project.AppMain.EnableGUICommand("FileSave", ff.Changed);
			ForceFile.Project.AppMain.EnableGUICommand("FileSaveAs", true);
            ff = this.ForceFile;
            ff.Project.AppMain.EnableGUICommand("FileRestore", ff.Changed);
			ForceFile.Project.AppMain.EnableGUICommand("FileRename", true);
			ForceFile.Project.AppMain.EnableGUICommand("EditSelectAll", true);
			this.UpdateEditMenu();
		}

		private void frmForceEditor_Move(object sender, System.EventArgs e)
		{
			if (ForceFile != null && !ForceFile.Opening)
			{
				// Only Normal-state positions are stored, so a maximized or minimized window keeps
				// the last normal geometry.
				if (WindowState == FormWindowState.Normal)
				{
					ForceFile.Window.Left = this.Left;
					ForceFile.Window.Top = this.Top;
				}
			}
		}

		private void frmForceEditor_Resize(object sender, System.EventArgs e)
		{
			if (ForceFile != null && !ForceFile.Opening)
			{
				if (WindowState == FormWindowState.Normal)
				{
					ForceFile.Window.Width = this.Width;
					ForceFile.Window.Height = this.Height;
				}
				// WinState is recorded in every window state so Open can reapply it.
				ForceFile.WinState = (int) WindowState;
			}
		}
	
        private void frmForceEditor_Deactivate(object sender, System.EventArgs e)
        {
            // Disables the file commands that Activated enabled; the edit commands are left as
            // they are.
            ForceFile.Project.AppMain.EnableGUICommand("FileClose", false);
            ForceFile.Project.AppMain.EnableGUICommand("FileSave", false);
            ForceFile.Project.AppMain.EnableGUICommand("FileSaveAs", false);
            ForceFile.Project.AppMain.EnableGUICommand("FileClose", false);
            ForceFile.Project.AppMain.EnableGUICommand("FileRestore", false);
            ForceFile.Project.AppMain.EnableGUICommand("FileRename", false);
        }

        /// <summary>
		/// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) 
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }		
        #endregion
    }
}

/*
 * Wraps a CGUIBuilder and its frmGUIBuilder MDI window for the application core (AppMain). The
 * constructor builds and wires the builder at once. The window is created only by Show, and m_init
 * records whether that window currently exists. Most members check m_init and, when no window
 * exists, fall back to the builder alone or return false. Show unlocks an encrypted .gui file by
 * password before the first window is built. SetWindowClosed, called when the window closes,
 * clears m_init so the next Show builds a fresh window, and builder events feed back into project
 * state and menu commands.
 */
namespace beldaTo
{
    using beldaNor;
    using ecGUIBuilder;
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    internal class CRCGUIBuilder
    {
        public ecCore AppMain;
        /// <summary>
        /// Set true in the constructor and never cleared in this class. Changed and IsEncrypted
        /// read the builder only while it is true.
        /// </summary>
        private bool m_enabled;
        /// <summary>
        /// True from just before the window is shown until SetWindowClosed. While it is false,
        /// m_theForm must not be used, even though it may still reference a closed window.
        /// </summary>
        private bool m_init;
        private bool m_isEncrypted;
        private frmGUIBuilder m_theForm;
        private CGUIBuilder m_guiBuilder;
        private CRCIF m_RCIF;

        /// <summary>
        /// Gives the builder its language, path, RCIF and vision references and subscribes to its
        /// change events. No window is created here, so the instance starts with m_init false.
        /// </summary>
        public CRCGUIBuilder(ecCore appMain)
        {
            this.AppMain = appMain;
            this.m_init = false;
            this.m_guiBuilder = new CGUIBuilder();
            this.m_guiBuilder.LangID = ecCore.LangID;
            this.m_guiBuilder.AppDriveAndPath = ecCore.AppDriveAndPath;
            this.m_guiBuilder.DataChanged += new CGUIBuilder.DataChangedEventHandler(this.m_guiBuilder_DataChanged);
            this.m_guiBuilder.FormsChanged += new CGUIBuilder.FormsChangedEventHandler(this.m_guiBuilder_FormsChanged);
            this.m_RCIF = new CRCIF();
            this.m_RCIF.AppMain = this.AppMain;
            this.m_guiBuilder.RCIF = this.m_RCIF;
            this.m_guiBuilder.Vision = this.AppMain.VisionGuide.Vision;
            this.m_enabled = true;
        }

        /// <summary>
        /// Closes the window only if it exists and is visible. The close runs through the form's
        /// FormClosing prompt and then its FormClosed handler, which calls SetWindowClosed.
        /// </summary>
        public void Close()
        {
            if (this.m_init)
            {
                frmGUIBuilder builder = this.m_theForm;
                if (builder.Visible)
                {
                    builder.Close();
                }
            }
        }

        public void GSet(string formName, string controlName, string propName, string data)
        {
            this.m_guiBuilder.GSet(formName, controlName, propName, 0, data, true);
        }

        public void GShowDialog(string formName)
        {
            this.m_guiBuilder.GShowDialog(0, formName);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool HasOpenForms() => 
            this.m_guiBuilder.HasOpenForms();

        [return: MarshalAs(UnmanagedType.U1)]
        public bool HasPrints() => 
            this.m_guiBuilder.HasPrints();

        [return: MarshalAs(UnmanagedType.U1)]
        public bool HasVars() => 
            this.m_guiBuilder.HasVars();

        /// <summary>
        /// False when no window exists; otherwise the form's own flag, which its Activated and
        /// Deactivate handlers maintain.
        /// </summary>
        public bool IsActivated
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (this.m_init)
                {
                    return this.m_theForm.IsActivated;
                }
                return false;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsVisible()
        {
            if (this.m_init)
            {
                return this.m_theForm.Visible;
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool NeedsIOUpdate() => 
            this.m_guiBuilder.NeedsIOUpdate;

        [return: MarshalAs(UnmanagedType.U1)]
        public bool NeedsVarUpdate() => 
            this.m_guiBuilder.NeedsVarUpdate();

        public void NewForm()
        {
            if (this.m_init)
            {
                this.m_theForm.ctlGUIBuilder.NewForm();
            }
        }

        /// <summary>
        /// Copies the current project's directory, name and read-only flag into the builder and
        /// reloads it. It then clears the controller's GUI task data and resets an open window so
        /// it shows the newly loaded forms.
        /// </summary>
        public void OpenProject()
        {
            this.m_guiBuilder.ProjectDir = this.AppMain.Project.ProjectDir;
            this.m_guiBuilder.ProjectName = this.AppMain.Project.Name;
            this.m_guiBuilder.ProjectReadOnly = this.AppMain.Project.ReadOnly;
            this.m_guiBuilder.Load();
            this.AppMain.Controller.ClearGUITaskData();
            if (this.m_init)
            {
                this.m_theForm.Reset();
            }
        }

        /// <summary>
        /// Builds and shows the window on the first call, or brings the existing one forward.
        /// Returns false only when the user cancels the password prompt for an encrypted file;
        /// every other path returns true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Show(Form parent)
        {
            bool flag = true;
            if (!this.m_init)
            {
                string str;
                // For an encrypted file, the project's default password is tried first against
                // ProjectDir + Name + ".gui", and the dialog appears only if that fails.
                if (this.m_guiBuilder.IsEncrypted)
                {
                    string pathname = this.AppMain.Project.ProjectDir + this.AppMain.Project.Name + ".gui";
                    CWBCommon common = new CWBCommon();
                    str = this.AppMain.Project.DefaultEncryptionPassword;
                    bool flag2 = false;
                    if (common.EnvOpenEncryptedFile(pathname, str, false) != flag)
                    {
                        // Loops until the file opens. flag2 is false on the first pass, so the
                        // error message appears only after a password typed by the user has
                        // failed. Cancelling the dialog leaves without building the window.
                        do
                        {
                            if (flag2)
                            {
                                Utils.MsgBox(CCaptions.GetCaption(0xe2b), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                            if (frmGetPassword.GetPassword(CCaptions.GetCaption(0xe13), CCaptions.GetCaption(0xe2a), ref str) != DialogResult.OK)
                            {
                                return false;
                            }
                            flag2 = true;
                        }
                        while (common.EnvOpenEncryptedFile(pathname, str, false) != flag);
                    }
                    // The file is opened only to test the password and is closed at once. A
                    // password that worked is kept as the project default when the project allows
                    // it.
                    common.EnvCloseFile();
                    if (this.AppMain.Project.AllowDefaultEncryptionPassword)
                    {
                        this.AppMain.Project.DefaultEncryptionPassword = str;
                    }
                }
                // Snap and grid preferences are copied into the builder before the form is
                // constructed from it.
                this.m_guiBuilder.SnapToLines = this.AppMain.Preferences.GUIBuilder.SnapToLines;
                this.m_guiBuilder.GridHeight = this.AppMain.Preferences.GUIBuilder.GridHeight;
                this.m_guiBuilder.GridWidth = this.AppMain.Preferences.GUIBuilder.GridWidth;
                this.m_theForm = new frmGUIBuilder(this.m_guiBuilder);
                this.m_theForm.MdiParent = parent;
                this.m_theForm.AppMain = this.AppMain;
                SWindow window = this.AppMain.Project.GBWindow.Window;
                // Saved geometry is applied only when both width and height are positive, so a
                // stored 0 x 0 size leaves the form at its designer size.
                if (window != null)
                {
                    if ((window.Width > 0) && (window.Height > 0))
                    {
                        Point point = new Point(window.Left, window.Top);
                        this.m_theForm.Location = point;
                        Size size = new Size(window.Width, window.Height);
                        this.m_theForm.Size = size;
                    }
                    // The saved window state is applied only when no other MDI child is visible. A
                    // saved Minimized state is never restored, so the window opens normal or
                    // maximized.
                    if (!this.AppMain.MainForm.HasVisibleMDIChildren)
                    {
                        FormWindowState winState = window.WinState;
                        if (winState != FormWindowState.Minimized)
                        {
                            this.m_theForm.WindowState = winState;
                        }
                    }
                }
                // m_init is set before Show, so members that test it, such as the DataChanged
                // handler, already reach the form while Show raises its Load and Activated events.
                // SetRunMode then pushes the controller's current task state into the new control.
                this.m_init = true;
                this.m_theForm.Show();
                this.SetRunMode(this.AppMain.Controller.TasksRunning);
            }
            else
            {
                // An existing window is set to the application's MDI restore state and activated
                // instead of being rebuilt.
                this.m_theForm.WindowState = this.AppMain.MdiRestoreState;
                this.AppMain.MainForm.MyActivateMdiChild(this.m_theForm);
            }
            Utils.SetCursor(Cursors.Default);
            return true;
        }

        public void SaveSettings()
        {
        }

        public void SetCurrFormControl(string formName, string controlName)
        {
            if (this.m_init)
            {
                this.m_theForm.ctlGUIBuilder.SetCurrFormControl(formName, controlName);
            }
        }

        /// <summary>
        /// The control is updated only when the window exists, but AllTasksStopped is kept in step
        /// with the controller even while no window exists.
        /// </summary>
        public void SetRunMode([MarshalAs(UnmanagedType.U1)] bool running)
        {
            if (this.m_init)
            {
                this.m_theForm.ctlGUIBuilder.SetRunMode(running);
            }
            this.m_guiBuilder.AllTasksStopped = !running;
        }

        /// <summary>
        /// Called from the form's FormClosed handler. After this, members that check m_init treat
        /// the window as gone, and the next Show builds a new one.
        /// </summary>
        public void SetWindowClosed()
        {
            this.m_init = false;
            this.AppMain.UpdateSaveAllButtons();
        }

        /// <summary>
        /// Returns false without saving when the open window's OKToSave refuses. Otherwise it saves
        /// the builder and lets the control commit its own state. It then marks the project for a
        /// parser update, a rebuild and resending the GUI file to the controller. These flags are
        /// set whatever Save returned, and Save's result is returned.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool SaveProject()
        {
            if (this.m_init && !this.m_theForm.OKToSave())
            {
                return false;
            }
            bool flag = this.m_guiBuilder.Save();
            if (this.m_init)
            {
                this.m_theForm.ctlGUIBuilder.SaveChanges();
            }
            this.AppMain.Project.UpdateParserGUIBuilderFiles();
            this.AppMain.Project.RebuildRequired = true;
            this.AppMain.Project.SendGUIFileToController = true;
            this.AppMain.RunWindow.UpdateControls();
            return flag;
        }

        public void Update()
        {
            this.m_guiBuilder.Update();
        }

        public void UpdateLanguage()
        {
            this.m_guiBuilder.LangID = ecCore.LangID;
        }

        public void UpdateStartupForm()
        {
            if (this.m_init)
            {
                this.m_theForm.ctlGUIBuilder.UpdateStartupForm();
            }
        }

        public void UpdateToolbar()
        {
            if (this.m_init && this.m_theForm.Visible)
            {
                this.m_theForm.UpdateToolbar();
            }
        }

        /// <summary>
        /// Any builder data change marks the whole project changed. File Save and Restore are
        /// enabled here only when this window is the active child; otherwise
        /// frmGUIBuilder_Activated sets them from Changed when the window becomes active.
        /// </summary>
        private void m_guiBuilder_DataChanged(object sender, CGUIBuilder.DataChangedEventArgs e)
        {
            this.AppMain.Project.Changed = true;
            if (this.m_init && (this.AppMain.CurrentChild == this.m_theForm))
            {
                this.AppMain.EnableGUICommand("FileRestore", true);
                this.AppMain.EnableGUICommand("FileSave", true);
            }
        }

        /// <summary>
        /// The explorer view is refreshed only while the window exists.
        /// </summary>
        private void m_guiBuilder_FormsChanged(object sender, EventArgs e)
        {
            if (this.m_init)
            {
                this.AppMain.MainForm.UpdateExplorerGUI();
            }
        }

        /// <summary>
        /// Reads false and ignores writes when no window exists.
        /// </summary>
        public bool CanCloseWithoutSave
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (this.m_init)
                {
                    return this.m_theForm.CanCloseWithoutSave;
                }
                return false;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (this.m_init)
                {
                    this.m_theForm.CanCloseWithoutSave = value;
                }
            }
        }

        /// <summary>
        /// Because m_enabled is only ever set true, this equals the builder's Changed flag.
        /// </summary>
        public bool Changed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                (this.m_enabled && this.m_guiBuilder.Changed);
        }

        public bool Enabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                this.m_enabled;
        }

        public CGUIBuilder GUI =>
            this.m_guiBuilder;

        /// <summary>
        /// Reads false and ignores writes when m_enabled is false. Show reads the builder's flag to
        /// decide whether to ask for a password.
        /// </summary>
        public bool IsEncrypted
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (this.m_enabled)
                {
                    return this.m_guiBuilder.IsEncrypted;
                }
                return false;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (this.m_enabled)
                {
                    this.m_guiBuilder.IsEncrypted = value;
                }
            }
        }
    }
}

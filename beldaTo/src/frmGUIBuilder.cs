/*
 * MDI child window hosting a ctlGUIBuilder control that fills the form and is bound to the
 * CGUIBuilder passed to the constructor. The control receives that builder in the Load handler,
 * and edit commands such as Copy, Cut, Paste, Undo and SelectAll are forwarded to it. Activation
 * handlers enable and disable the application's menu commands, and Move and Resize record the
 * window geometry in the project. FormClosing settles unsaved changes before FormClosed tells
 * AppMain.GUIBuilder the window is gone, and saving goes back through
 * AppMain.GUIBuilder.SaveProject.
 */
namespace beldaTo
{
    using beldaNor;
    using ecGUIBuilder;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    internal class frmGUIBuilder : CMyMdiChild
    {
        public ctlGUIBuilder ctlGUIBuilder;
        private Container components;
        private CGUIBuilder m_guiBuilder;
        /// <summary>
        /// Tracks whether this window is active. Clipboard notifications update commands only while
        /// it is true.
        /// </summary>
        private bool m_activated;
        private bool m_canCloseWithoutSave;
        /// <summary>
        /// True from construction until the Load handler finishes, so Move and Resize events during
        /// setup do not overwrite the saved geometry.
        /// </summary>
        private bool m_loading;

        /// <summary>
        /// If InitializeComponent throws, the finally block disposes the partly built form before
        /// the exception propagates.
        /// </summary>
        public frmGUIBuilder(CGUIBuilder guiBuilder)
        {
            bool flag = false;
            try
            {
                this.m_canCloseWithoutSave = false;
                this.m_loading = true;
                this.m_guiBuilder = guiBuilder;
                this.m_activated = false;
                this.InitializeComponent();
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

        private void DisposeComponents()
        {
            Container components = this.components;
            if (components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// Lays out the docked control and hooks the form's activation, load, close, resize and
        /// move events to the handlers below.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmGUIBuilder));
            this.ctlGUIBuilder = new ctlGUIBuilder();
            base.SuspendLayout();
            this.ctlGUIBuilder.Dock = DockStyle.Fill;
            this.ctlGUIBuilder.Location = new Point(0, 0);
            this.ctlGUIBuilder.Name = "ctlGUIBuilder";
            this.ctlGUIBuilder.Size = new Size(0x356, 0x21a);
            this.ctlGUIBuilder.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.None;
            base.ClientSize = new Size(0x356, 0x21a);
            base.Controls.Add(this.ctlGUIBuilder);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.Name = "frmGUIBuilder";
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "GUI Builder";
            base.Deactivate += new EventHandler(this.frmGUIBuilder_Deactivate);
            base.Load += new EventHandler(this.frmGUIBuilder_Load);
            base.Activated += new EventHandler(this.frmGUIBuilder_Activated);
            base.FormClosed += new FormClosedEventHandler(this.frmGUIBuilder_FormClosed);
            base.FormClosing += new FormClosingEventHandler(this.frmGUIBuilder_FormClosing);
            base.Resize += new EventHandler(this.frmGUIBuilder_Resize);
            base.Move += new EventHandler(this.frmGUIBuilder_Move);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Save and Restore follow the builder's Changed flag, and UpdateToolbar refreshes the
        /// clipboard and undo commands for this window.
        /// </summary>
        private void frmGUIBuilder_Activated(object sender, EventArgs e)
        {
            AppMain.EnableGUICommand("FileClose", true);
            AppMain.EnableGUICommand("FileSave", this.m_guiBuilder.Changed);
            AppMain.EnableGUICommand("FileRestore", this.m_guiBuilder.Changed);
            AppMain.EnableGUICommand("EditSelectAll", true);
            this.m_activated = true;
            this.UpdateToolbar();
        }

        /// <summary>
        /// Disables the file commands, undo and select all. The copy, cut and paste commands are
        /// left as they are.
        /// </summary>
        private void frmGUIBuilder_Deactivate(object sender, EventArgs e)
        {
            AppMain.EnableGUICommand("FileClose", false);
            AppMain.EnableGUICommand("FileSave", false);
            AppMain.EnableGUICommand("FileRestore", false);
            AppMain.EnableGUICommand("EditUndo", false);
            AppMain.EnableGUICommand("EditSelectAll", false);
            this.m_activated = false;
        }

        private void frmGUIBuilder_FormClosed(object sender, FormClosedEventArgs e)
        {
            AppMain.GUIBuilder.SetWindowClosed();
        }

        /// <summary>
        /// With unsaved changes, the user chooses Yes, No or Cancel. Yes saves and keeps the window
        /// open if saving fails. No reloads the builder to drop the edits and marks the window
        /// closable without saving. Cancel keeps the window open, clears the project's
        /// close-without-save state and returns before any layout is stored.
        /// </summary>
        private void frmGUIBuilder_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.m_guiBuilder.Changed)
            {
                DialogResult result = Utils.AskYesNoCancel(CCaptions.GetCaption(0xcc7));
                if (result != DialogResult.Cancel)
                {
                    if (result == DialogResult.Yes)
                    {
                        if (!this.m_guiBuilder.Save())
                        {
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        e.Cancel = false;
                        this.m_canCloseWithoutSave = true;
                        this.m_guiBuilder.Load();
                    }
                    AppMain.MainForm.UpdateExplorerGUI();
                }
                else
                {
                    e.Cancel = true;
                    AppMain.Project.ClearCloseWithoutSave();
                    return;
                }
            }
            // Splitter positions are stored only when the close goes ahead, while the window state
            // is stored in either case.
            if (!e.Cancel)
            {
                this.ctlGUIBuilder.GetSplitterDistances(AppMain.Project.GBWindow.SplitterDistances);
            }
            AppMain.Project.GBWindow.Window.WinState = base.WindowState;
        }

        /// <summary>
        /// The control gets its builder and event handlers before Initialize. Resize is called by
        /// hand while m_loading is still true, so it records only the window state. Splitter
        /// distances are restored only when the first stored value is positive, so 0 is treated as
        /// none saved.
        /// </summary>
        private void frmGUIBuilder_Load(object sender, EventArgs e)
        {
            this.ctlGUIBuilder.GUIBuilder = this.m_guiBuilder;
            this.ctlGUIBuilder.ClipboardChanged += new ClipboardChangedEventHandler(this.ctlGUIBuilder_ClipboardChanged);
            this.ctlGUIBuilder.UndoChanged += new UndoEventHandler(this.ctlGUIBuilder_UndoChanged);
            this.ctlGUIBuilder.Initialize();
            this.frmGUIBuilder_Resize(this, null);
            int[] splitterDistances = AppMain.Project.GBWindow.SplitterDistances;
            if (splitterDistances[0] > 0)
            {
                this.ctlGUIBuilder.SetSplitterDistances(splitterDistances);
            }
            this.m_loading = false;
        }

        /// <summary>
        /// Position is recorded only in the Normal state after loading, so maximized or minimized
        /// positions never replace the stored bounds.
        /// </summary>
        private void frmGUIBuilder_Move(object sender, EventArgs e)
        {
            if (!this.m_loading && (base.WindowState == FormWindowState.Normal))
            {
                AppMain.Project.GBWindow.Window.Left = base.Left;
                AppMain.Project.GBWindow.Window.Top = base.Top;
            }
        }

        /// <summary>
        /// The window state is stored on every resize, but width and height only in the Normal
        /// state after loading.
        /// </summary>
        private void frmGUIBuilder_Resize(object sender, EventArgs e)
        {
            AppMain.Project.GBWindow.Window.WinState = base.WindowState;
            if (!this.m_loading && (base.WindowState == FormWindowState.Normal))
            {
                AppMain.Project.GBWindow.Window.Width = base.Width;
                AppMain.Project.GBWindow.Window.Height = base.Height;
            }
        }

        public override void Copy()
        {
            this.ctlGUIBuilder.Copy();
        }

        /// <summary>
        /// Ignored while this window is inactive, so an inactive builder does not change the Edit
        /// commands.
        /// </summary>
        private void ctlGUIBuilder_ClipboardChanged(object sender, ClipboardChangedEventArgs e)
        {
            if (this.m_activated)
            {
                AppMain.EnableGUICommand("EditCopy", e.CanCopyCut);
                AppMain.EnableGUICommand("EditCut", e.CanCopyCut);
                AppMain.EnableGUICommand("EditPaste", e.CanPaste);
            }
        }

        /// <summary>
        /// Unlike clipboard changes, undo changes update EditUndo even while the window is
        /// inactive.
        /// </summary>
        private void ctlGUIBuilder_UndoChanged(object sender, UndoEventArgs e)
        {
            AppMain.EnableGUICommand("EditUndo", e.CanUndo);
        }

        public override void Cut()
        {
            this.ctlGUIBuilder.Cut();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool OKToSave()
        {
            return this.ctlGUIBuilder.OKToSave();
        }

        public override void Paste()
        {
            this.ctlGUIBuilder.Paste();
        }

        public void Reset()
        {
            this.ctlGUIBuilder.Reset();
        }

        /// <summary>
        /// Any answer other than No reloads the builder, refreshes the parser's GUI files and
        /// resets the control. It then disables Save and Restore, since nothing is left unsaved.
        /// </summary>
        public override void Restore()
        {
            if (Utils.AskYesNo(string.Format(CCaptions.GetCaption(0x1ab), this.m_guiBuilder.ProjectName + ".gui")) != DialogResult.No)
            {
                this.m_guiBuilder.Load();
                AppMain.Project.UpdateParserGUIBuilderFiles();
                this.ctlGUIBuilder.Reset();
                AppMain.EnableGUICommand("FileSave", false);
                AppMain.EnableGUICommand("FileRestore", false);
            }
        }

        /// <summary>
        /// Saves through AppMain.GUIBuilder.SaveProject, so the project-level flags are set, and
        /// disables Save and Restore only on success.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Save()
        {
            bool flag = true;
            bool flag2 = AppMain.GUIBuilder.SaveProject();
            if (flag2 == flag)
            {
                AppMain.EnableGUICommand("FileSave", false);
                AppMain.EnableGUICommand("FileRestore", false);
            }
            return flag2;
        }

        public override void SelectAll()
        {
            this.ctlGUIBuilder.SelectAll();
        }

        public override void ShowHelp()
        {
            this.ctlGUIBuilder.ShowHelp();
        }

        public override void Undo()
        {
            this.ctlGUIBuilder.Undo();
        }

        /// <summary>
        /// Asks the control for its current clipboard and undo availability and sets the four Edit
        /// commands from it. Called on activation and by CRCGUIBuilder.UpdateToolbar.
        /// </summary>
        public void UpdateToolbar()
        {
            bool canCopyCut = false;
            bool canPaste = false;
            this.ctlGUIBuilder.GetClipboardStatus(ref canCopyCut, ref canPaste);
            AppMain.EnableGUICommand("EditCopy", canCopyCut);
            AppMain.EnableGUICommand("EditCut", canCopyCut);
            AppMain.EnableGUICommand("EditPaste", canPaste);
            AppMain.EnableGUICommand("EditUndo", this.ctlGUIBuilder.CanUndo());
        }

        /// <summary>
        /// Set when the user chooses No in FormClosing. CRCGUIBuilder exposes it while the window
        /// exists.
        /// </summary>
        public bool CanCloseWithoutSave
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                this.m_canCloseWithoutSave;
            [param: MarshalAs(UnmanagedType.U1)]
            set => 
                this.m_canCloseWithoutSave = value;
        }

        public bool IsActivated
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                this.m_activated;
        }

        /// <summary>
        /// With disposing true, owned components are released first, and the base form is disposed
        /// even if that throws.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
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
    }
}

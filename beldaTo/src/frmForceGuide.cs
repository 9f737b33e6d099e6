/*
 * Hosts the force guide control in an MDI child window and connects it to the application's shared
 * GUI commands, the project's saved window settings, breakpoints and save/restore. The constructor
 * only stores the CForce. Load assigns the designer control to m_ctlFG and wires it through
 * InitializeForceControl, and Shown marks the window ready to receive data. Most editing commands
 * delegate to m_ctlFG, so they need Load to have run first. FormClosing may ask to save, hide the
 * window while breakpoints exist, or cancel and queue an FGClose command; it sets m_closing so
 * that a later close is not intercepted again.
 */
namespace beldaTo
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using beldaNor;
	using ecForce;

	internal class frmForceGuide : CMyMdiChild
	{
		private ecForce.ctlForceGuide ctlForceGuide1;

		private Container components;

		/// <summary>
		/// When true, a user-initiated close is cancelled once and replaced by an FGClose command
		/// on the application command queue.
		/// </summary>
		public bool CloseViaQueue;

		private CForce m_force;

		private bool m_activated;

		private bool m_canCloseWithoutSave;

		private bool m_closing;

		/// <summary>
		/// Null until Load assigns ctlForceGuide1.
		/// </summary>
		private ctlForceGuide m_ctlFG;

		private bool m_ctlFGInitialized;

		private bool m_loading;

		private bool m_readyToReceiveData;

		private bool m_shown;

		/// <summary>
		/// Scaled by Utils.ScaleSize in Load. Resize applies it as the form size, and a modal form
		/// uses it as its minimum size.
		/// </summary>
		private Size m_size;

		/// <summary>
		/// Set in Load when the form does not start in Normal state, so the first Resize into
		/// Normal applies m_size once.
		/// </summary>
		private bool m_sizeNotSet;

		private bool m_unloading;

		public bool CanCloseWithoutSave
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_canCloseWithoutSave;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.m_canCloseWithoutSave = value;
			}
		}

		public bool IsActivated
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_activated;
			}
		}

		public bool IsShown
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_shown;
			}
		}

		/// <summary>
		/// Returns null until InitializeForceControl has finished wiring the control.
		/// </summary>
		public ctlForceGuide FGControl
		{
			get
			{
				if (this.m_ctlFGInitialized)
				{
					return this.m_ctlFG;
				}
				return null;
			}
		}

		public bool ReadyToReceiveData
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_readyToReceiveData;
			}
		}

		public frmForceGuide(CForce force)
		{
			// If InitializeComponent throws, flag stays false and the finally block disposes the
			// partly built form before the exception propagates.
			bool flag = false;
			try
			{
				this.m_activated = false;
				this.m_loading = true;
				this.m_canCloseWithoutSave = false;
				this.m_force = force;
				this.m_ctlFGInitialized = false;
				this.m_readyToReceiveData = false;
				this.CloseViaQueue = true;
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

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmForceGuide));
			this.ctlForceGuide1 = new ecForce.ctlForceGuide();
			base.SuspendLayout();
			this.ctlForceGuide1.Dock = DockStyle.Fill;
			this.ctlForceGuide1.Location = new Point(0, 0);
			this.ctlForceGuide1.Name = "ctlForceGuide1";
			this.ctlForceGuide1.Size = new Size(1024, 600);
			this.ctlForceGuide1.TabIndex = 0;
			base.AutoScaleMode = AutoScaleMode.None;
			base.ClientSize = new Size(1024, 600);
			base.Controls.Add(this.ctlForceGuide1);
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.Name = "frmForceGuide";
			base.StartPosition = FormStartPosition.Manual;
			this.Text = "Force Guide";
			base.Activated += new EventHandler(this.frmForceGuide_Activated);
			base.Deactivate += new EventHandler(this.frmForceGuide_Deactivate);
			base.FormClosing += new FormClosingEventHandler(this.frmForceGuide_FormClosing);
			base.FormClosed += new FormClosedEventHandler(this.frmForceGuide_FormClosed);
			base.Load += new EventHandler(this.frmForceGuide_Load);
			base.Shown += new EventHandler(this.frmForceGuide_Shown);
			base.Move += new EventHandler(this.frmForceGuide_Move);
			base.Resize += new EventHandler(this.frmForceGuide_Resize);
			base.ResumeLayout(false);
		}

		public void ActivateFromModal()
		{
		}

		/// <summary>
		/// Setting m_unloading makes FormClosing skip the hide-instead-of-close path taken when
		/// breakpoints exist, so the form really closes.
		/// </summary>
		public void Close([MarshalAs(UnmanagedType.U1)] bool forceUnload)
		{
			this.m_unloading = forceUnload;
			base.Close();
		}

		public override void Copy()
		{
			this.m_ctlFG.Copy();
		}

		public override void Cut()
		{
			this.m_ctlFG.Cut();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool OKToSave()
		{
			return this.m_ctlFG.OKToSave();
		}

		public void ProcessControllerEvent(CController.ControllerEventArgs e)
		{
			if (e.EventID == CController.EControllerEvent.ForceLowPowerChange)
			{
				this.m_ctlFG.UpdateForceLowPower();
			}
		}

		public void Reset()
		{
			this.m_ctlFG.Reset();
		}

		public override void Paste()
		{
			this.m_ctlFG.Paste();
		}

		public override void Restore()
		{
			// Only a No answer aborts. Otherwise the force is reloaded from its file, the control
			// and simulator are reset, and Save, Restore, Undo and Redo are disabled because the
			// state now matches the file.
			if (Utils.AskYesNo(string.Format(CCaptions.GetCaption(427), this.m_force.ProjectName + ".fg")) != DialogResult.No)
			{
				this.m_force.Load();
				this.m_ctlFG.Reset();
				AppMain.Simulator.ReloadForceGuideFile();
				AppMain.EnableGUICommand("FileSave", false);
				AppMain.EnableGUICommand("FileRestore", false);
				AppMain.EnableGUICommand("EditUndo", false);
				AppMain.EnableGUICommand("EditRedo", false);
				AppMain.ForceGuide.UpdateFormTitle();
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Save()
		{
			// Saving goes through the shared ForceGuide object. On success Save and Restore stay
			// disabled until the next change.
			bool flag = AppMain.ForceGuide.SaveProject();
			if (flag)
			{
				AppMain.EnableGUICommand("FileSave", false);
				AppMain.EnableGUICommand("FileRestore", false);
			}
			return flag;
		}

		public override void ShowHelp()
		{
			m_ctlFG.ShowHelp();
		}

		public void ToggleBreakpoint()
		{
			m_ctlFG.ToggleBreakpoint();
		}

		public void UpdateToolbar()
		{
			bool canCopyCut = false;
			bool canPaste = false;
			// Both flags start false and are filled by reference.
			this.m_ctlFG.GetClipboardStatus(ref canCopyCut, ref canPaste);
			AppMain.EnableGUICommand("EditCopy", canCopyCut);
			AppMain.EnableGUICommand("EditCut", canCopyCut);
			AppMain.EnableGUICommand("EditPaste", canPaste);
		}

		private void InitializeForceControl()
		{
			// The guard keeps a second call from subscribing the event handlers twice.
			if (!this.m_ctlFGInitialized)
			{
				this.m_ctlFG.ClipboardChanged += new ClipboardChangedEventHandler(ctlFG_ClipboardChanged);
				this.m_ctlFG.Force = this.m_force;
				this.m_ctlFG.Initialize();
				// From here on FGControl returns the control instead of null.
				this.m_ctlFGInitialized = true;
				this.m_ctlFG.StatusChanged += new ctlForceGuide.StatusChangedEventHandler(ctlFG_StatusChanged);
				this.m_ctlFG.BreakpointToggled += new ctlForceGuide.BreakpointToggledEventHandler(ctlFG_BreakpointToggled);
			}
		}

		private void frmForceGuide_Activated(object sender, EventArgs e)
		{
			AppMain.EnableGUICommand("FileClose", true);
			AppMain.EnableGUICommand("FileSave", AppMain.ForceGuide.Changed);
			AppMain.EnableGUICommand("RunToggleBreakpoint", this.m_ctlFG.CanSetBreakpoint());
			this.m_activated = true;
		}

		private void frmForceGuide_Deactivate(object sender, EventArgs e)
		{
			// Deactivate can fire while the form is being disposed. The guard keeps the code from
			// touching the GUI commands and the control at that point.
			if (!base.Disposing && !(base.IsDisposed))
			{
				AppMain.EnableGUICommand("FileClose", false);
				AppMain.EnableGUICommand("FileSave", false);
				AppMain.EnableGUICommand("FileRestore", false);
				AppMain.EnableGUICommand("EditUndo", false);
				AppMain.EnableGUICommand("EditRedo", false);
				this.m_activated = false;
				this.m_ctlFG.Deactivate();
			}
		}

		private void frmForceGuide_FormClosed(object sender, FormClosedEventArgs e)
		{
			AppMain.ForceGuide.SetFGWindowClosed();
		}

		private void frmForceGuide_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The save and hide logic runs only for user or MDI-parent closes. It is skipped
			// during a system shutdown and on the second pass of a queued close.
			if (!(ecCore.ShutdownBySystem) && !(this.m_closing) && (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.MdiFormClosing))
			{
				if (!(this.m_ctlFG.OKToClose()))
				{
					e.Cancel = true;
					return;
				}
				if (this.m_force.Changed)
				{
					// Cancel keeps the form open and clears the project's close-without-save flag.
					// No discards the edits by reloading the force and the simulator's file. Yes
					// saves, and a failed save cancels the close.
					DialogResult dialogResult = Utils.AskYesNoCancel(CCaptions.GetCaption(5374));
					if (dialogResult == DialogResult.Cancel)
					{
						e.Cancel = true;
						AppMain.Project.ClearCloseWithoutSave();
						return;
					}
					if (dialogResult != DialogResult.Yes)
					{
						e.Cancel = false;
						this.m_canCloseWithoutSave = true;
						this.m_ctlFG.CleanUpForClosing();
						this.m_force.Load();
						AppMain.Simulator.ReloadForceGuideFile();
					}
					else
					{
						this.m_ctlFG.CleanUpForClosing();
						if (!(this.m_force.Save()))
						{
							e.Cancel = true;
							return;
						}
					}
					AppMain.MainForm.UpdateExplorerVision();
				}
				else
				{
					this.m_ctlFG.CleanUpForClosing();
				}
				// Window state, splitter distances and the selected tab go into the project's
				// FGWindow so that Load can restore them later.
				if (!(this.m_closing) && !(e.Cancel))
				{
					AppMain.Project.FGWindow.Window.WinState = base.WindowState;
					this.m_ctlFG.GetSplitterDistances(AppMain.Project.FGWindow.SplitterDistances);
					AppMain.Project.FGWindow.SelectedTab = this.m_ctlFG.GetSelectedTab();
				}
				// With breakpoints set and no forced unload, the window is hidden rather than
				// closed, so the breakpoints survive.
				if (!(this.m_closing) && !(this.m_unloading) && AppMain.ForceGuide.Force.HasBreakpoints)
				{
					e.Cancel = true;
					base.Hide();
				}
				else
				{
					// The receive flags are cleared while the FG message queue is locked.
					AppMain.ForceGuide.LockFGMQue();
					AppMain.ForceGuide.FGWinReceivingData = false;
					this.m_readyToReceiveData = false;
					AppMain.ForceGuide.UnlockFGMQue();
					AppMain.ForceGuide.Force.ClearAllBreakpoints();
					AppMain.Project.Breakpoints.ClearFGBreakpoints();
					if (!(this.m_closing) && !(e.Cancel))
					{
						this.m_closing = true;
						// For example, on the first user close with CloseViaQueue true, m_closing
						// becomes true, the close is cancelled and FGClose is queued. When that
						// close comes back, m_closing skips the whole block.
						if (e.CloseReason == CloseReason.UserClosing && this.CloseViaQueue)
						{
							e.Cancel = true;
							AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.FGClose);
						}
					}
				}
			}
		}

		private void frmForceGuide_Load(object sender, EventArgs e)
		{
			this.m_closing = false;
			this.m_unloading = false;
			this.m_ctlFG = ctlForceGuide1;
			Size size = Utils.ScaleSize(this.m_size.Width, this.m_size.Height);
			this.m_size = size;
			this.m_force.ParentForm = this;
			this.InitializeForceControl();
			if (base.WindowState == FormWindowState.Normal)
			{
				this.m_sizeNotSet = false;
			}
			else
			{
				this.m_sizeNotSet = true;
			}
			// A non-modal form has a minimum of 766x561. A modal form cannot shrink below its
			// scaled initial size.
			if (!(base.Modal))
			{
				Size minimumSize = new Size(766, 561);
				this.MinimumSize = minimumSize;
			}
			else
			{
				this.MinimumSize = this.m_size;
			}
			// Resize is called directly while m_loading is still true. This sizes the control
			// without overwriting the project's stored window settings.
			this.frmForceGuide_Resize(this, null);
			this.m_ctlFG.SetSplitterDistances(AppMain.Project.FGWindow.SplitterDistances);
			this.m_ctlFG.SetSelectedTab(AppMain.Project.FGWindow.SelectedTab);
			this.m_loading = false;
		}

		private void frmForceGuide_Move(object sender, EventArgs e)
		{
			// Bounds are stored only in Normal state and never during Load, so maximized or
			// minimized bounds do not replace the stored restore bounds.
			if (!(this.m_loading) && base.WindowState == FormWindowState.Normal)
			{
				AppMain.Project.FGWindow.Window.Left = base.Left;
				AppMain.Project.FGWindow.Window.Top = base.Top;
				AppMain.Project.FGWindow.Window.Width = base.Width;
				AppMain.Project.FGWindow.Window.Height = base.Height;
			}
		}

		private void frmForceGuide_Resize(object sender, EventArgs e)
		{
			if (this.m_ctlFGInitialized)
			{
				if (base.WindowState == FormWindowState.Normal && this.m_sizeNotSet)
				{
					this.m_sizeNotSet = false;
					base.Size = this.m_size;
				}
				// When minimized, the control keeps its previous size.
				if (base.WindowState != FormWindowState.Minimized)
				{
					this.m_ctlFG.Width = base.ClientRectangle.Width;
					this.m_ctlFG.Height = base.ClientRectangle.Height;
				}
				if (!(this.m_loading))
				{
					AppMain.Project.FGWindow.Window.WinState = base.WindowState;
				}
				if (!(this.m_loading) && base.WindowState == FormWindowState.Normal)
				{
					AppMain.Project.FGWindow.Window.Width = base.Width;
					AppMain.Project.FGWindow.Window.Height = base.Height;
				}
			}
		}

		private void ctlFG_StatusChanged(object sender, ctlForceGuide.StatusChangedEventArgs e)
		{
			AppMain.EnableGUICommand("RunToggleBreakpoint", e.BreakpointAllowed);
		}

		private void ctlFG_BreakpointToggled(object sender, ctlForceGuide.BreakpointToggledEventArgs e)
		{
			// Mirrors each toggle into the project's breakpoint list, keyed by sequence name and
			// object name.
			if (e.Enabled)
			{
				AppMain.Project.Breakpoints.AddBreakpoint(EBreakpointType.ForceGuide, e.SeqName, e.ObjName);
			}
			else
			{
				AppMain.Project.Breakpoints.RemoveBreakpoint(EBreakpointType.ForceGuide, e.SeqName, e.ObjName);
			}
		}

		private void frmForceGuide_Shown(object sender, EventArgs e)
		{
			m_ctlFG.Shown();
			// Data may be sent only after the control has handled Shown.
			this.m_readyToReceiveData = true;
			this.m_shown = true;
		}

		private void ctlFG_ClipboardChanged(object sender, ClipboardChangedEventArgs e)
		{
			// Only the active form updates the shared clipboard commands, so a background window
			// cannot overwrite them.
			if (this.m_activated)
			{
				AppMain.EnableGUICommand("EditCopy", e.CanCopyCut);
				AppMain.EnableGUICommand("EditCut", e.CanCopyCut);
				AppMain.EnableGUICommand("EditPaste", e.CanPaste);
			}
		}

		[DebuggerNonUserCode]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// On the finalizer path, components is left alone and only the base cleanup runs.
			if (!disposing)
			{
				base.Dispose(false);
				return;
			}
			try
			{
				IContainer containers = this.components;
				if (containers != null)
				{
					containers.Dispose();
				}
			}
			finally
			{
				base.Dispose(true);
			}
		}
	}
}

/*
 * Hosts a vision guide control as an MDI child, a modal window or a modeless window, and keeps the
 * application's menu and toolbar commands in step with it. Load picks the control instance, sizes
 * the form and wires the control to the vision object once. Edit commands are forwarded to that
 * control. Activation, deactivation and control events enable or disable the Save, Restore, Undo,
 * Redo and clipboard commands. Resize, Move and closing write the window state, geometry and
 * splitter layout back into the project's VGWindow settings. Closing asks whether to save and may
 * route the close through the application command queue.
 */
namespace beldaTo
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	
	internal class frmVision : CMyMdiChild
	{
		private System.ComponentModel.Container components;
		public jalmeTix.ctlVisionGuide ctlVG;
		/// <summary>
		/// Vision object given in the constructor; it is handed to the control, reloaded by Restore
		/// or a discarded close, and its Changed flag drives the Save and Restore commands.
		/// </summary>
		private jalmeTix.CVision m_vision;

		private bool m_activated;				// Form window is activated.
		private bool m_canCloseWithoutSave;		// Can close without saving.
		/// <summary>
		/// Set once a close is allowed to proceed; it ends the message loop in frmVision_Shown and
		/// makes later FormClosing calls skip the save prompt.
		/// </summary>
		private bool m_closing;
		/// <summary>
		/// The control actually in use, assigned in frmVision_Load; until then it is null, so the
		/// forwarding methods below need Load to have run.
		/// </summary>
		private jalmeTix.ctlVisionGuideBase m_ctlVG;

		/// <summary>
		/// Guards InitializeVisionControl so event handlers are subscribed and Initialize is called
		/// only once.
		/// </summary>
		private bool m_ctlVGInitialized;
		private bool m_loading;					// Application is initializing this form.
		public int OwnerHwnd;					// Owner hWnd for modeless form.
		private bool m_shown;
		/// <summary>
		/// Restore size captured in Load (20 px shorter for an MDI child, then scaled); used as the
		/// minimum size and applied by the first Normal-state resize when m_sizeNotSet is true.
		/// </summary>
		private Size m_size;
		private bool m_sizeNotSet;
		public bool UseVG2;
		public bool CloseViaQueue;				// Use command queue to close this form.

		/// <summary>
		/// New VG
		/// </summary>
		/// <param name="vision"></param>
		public frmVision(jalmeTix.CVision vision)
		{
			// If InitializeComponent throws, the partly built form is disposed before the
			// exception is rethrown.
			try
			{
				m_loading = true;
				m_vision = vision;
				m_activated = false;
				m_canCloseWithoutSave = false;
				m_shown = false;
				m_ctlVGInitialized = false;
				CloseViaQueue = true;

				//
				// Required for Windows Form Designer support
				//
				OwnerHwnd = 0;
				AutoScaleMode = AutoScaleMode.None;
				InitializeComponent();
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		#region Windows Form Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(beldaTo.frmVision));
			this.ctlVG = new jalmeTix.ctlVisionGuide();
			this.SuspendLayout();
			// 
			// ctlVG
			// 
			this.ctlVG.Location = new System.Drawing.Point(0, 0);
			this.ctlVG.Name = "ctlVG";
			this.ctlVG.Size = new System.Drawing.Size(852, 559);
			this.ctlVG.TabIndex = 0;
			// 
			// frmVision
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(852, 560);
			this.Controls.Add(this.ctlVG);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmVision";
			this.Text = "Vision Guide";
			this.Deactivate += new System.EventHandler(this.frmVision_Deactivate);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmVision_FormClosed);
			this.Activated += new System.EventHandler(this.frmVision_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmVision_FormClosing);
			this.Load += new System.EventHandler(this.frmVision_Load);
			this.Resize += new System.EventHandler(this.frmVision_Resize);
			this.ResizeBegin += new System.EventHandler(this.frmVision_ResizeBegin);
			this.ResizeEnd += new System.EventHandler(this.frmVision_ResizeEnd);
			this.Shown += new System.EventHandler(this.frmVision_Shown);
			this.Move += new System.EventHandler(this.frmVision_Move);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Disposes of the resources (other than memory) used by the
		/// <see cref='System.ComponentModel.Component'/>.
		/// </summary>
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// When disposing, the return inside try skips the final line, so base.Dispose(true)
			// runs exactly once from the finally block.
			if( disposing )
			{
				try{
				if(components != null)
				{
					components.Dispose();
				}
				return;
				}
				finally{base.Dispose(true);};
				};
			base.Dispose(false);
		}

		public bool CanCloseWithoutSave
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_canCloseWithoutSave;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_canCloseWithoutSave = value;
			}
		}

		public bool IsActivated
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_activated;
			}
		}

		public bool IsShown
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_shown;
			}
		}

		public jalmeTix.ctlVisionGuideBase VGControl
		{
			get
			{
				return m_ctlVG;
			}
		}

		public void ActivateFromModal()
		{
			// When the form is already active, the handler is run directly to refresh the
			// commands; otherwise Activate raises the Activated event.
			if (m_activated)
			{
				frmVision_Activated(this, null);
			}
			else
			{
			{
			Activate();
			}

			}

		}

		public override void Copy()
		{
			m_ctlVG.Copy();
		}

		public override void Cut()
		{
			m_ctlVG.Cut();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool OKToSave()
		{
			return m_ctlVG.OKToSave();
		}

		public void Reset()
		{
			m_ctlVG.Reset();
		}

		public override void Paste()
		{
			m_ctlVG.Paste();
		}

		public override void Redo()
		{
			m_ctlVG.Redo();
		}

		public override void Restore()
		{
			DialogResult dlgResult = beldaNor.Utils.AskYesNo(string.Format(beldaNor.CCaptions.GetCaption(427), m_vision.CurrentProject.ProjectName + ".vis"));
			
			// Any answer but No reloads the vision data and refreshes camera and parser files; the
			// file then matches storage, so Save, Restore, Undo and Redo are disabled.
			if (dlgResult != DialogResult.No)
			{
				m_ctlVG.ShowModel(false, true);
				m_vision.Load();
				m_vision.UpdateNetworkCameraFiles(0, true, true);
				AppMain.Project.UpdateParserVisionFiles();
				m_ctlVG.Reset();
				AppMain.EnableGUICommand("FileSave", false);
				AppMain.EnableGUICommand("FileRestore", false);
				AppMain.EnableGUICommand("EditUndo", false);
				AppMain.EnableGUICommand("EditRedo", false);
				AppMain.VisionGuide.UpdateFormTitle();
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Save()
		{
			bool enableCommands = true;

			bool saved = AppMain.VisionGuide.SaveProject();

			// enableCommands is true, so Save and Restore are disabled only when the save
			// succeeded.
			if (saved == enableCommands)
			{
				AppMain.EnableGUICommand("FileSave", false);
				AppMain.EnableGUICommand("FileRestore", false);
			}

			return(saved);
		}
		
		public override void ShowHelp()
		{
			m_ctlVG.ShowHelp();
		}

		public override void Undo()
		{
			m_ctlVG.Undo();
		}

		public void UpdateToolbar()
		{
			bool canCopyCut = false;
			bool canPaste = false;

			// Update cut, copy and paste buttons.
			m_ctlVG.GetClipboardStatus(ref canCopyCut, ref canPaste);
			AppMain.EnableGUICommand("EditCopy", canCopyCut);
			AppMain.EnableGUICommand("EditCut", canCopyCut);
			AppMain.EnableGUICommand("EditPaste", canPaste);
		}

		private void InitializeVisionControl()
		{
			if (!m_ctlVGInitialized)
			{
				m_ctlVG.ClipboardChanged += new beldaNor.ClipboardChangedEventHandler(ctlVG_ClipboardChanged);
				m_ctlVG.UndoChanged += new beldaNor.UndoEventHandler(ctlVG_UndoChanged);
				m_ctlVG.Vision = m_vision;
				m_ctlVG.ShowFlowChart = AppMain.Project.VGWindow.ShowFlowChart;
				m_ctlVG.Initialize();
				m_ctlVGInitialized = true;
			}
		}

		private void frmVision_Load(object sender, EventArgs e)
		{
			// A second control instance is created and parented to the form, while the designer
			// one is hidden. The default size is used only when no stored window width exists:
			// 1063x631 with the flow chart shown, 860x631 without.
			if (UseVG2)
			{
				ctlVG.Visible = false;

		        var ctlVG2 = new jalmeTix.ctlVisionGuide();
				m_ctlVG = ctlVG2;

				m_ctlVG.Vision = m_vision;
		        m_ctlVG.Parent = this;
		        m_ctlVG.Location = new Point(0, 0);
		        m_ctlVG.Name = "ctlVG";
		        var vgw = AppMain.Project.VGWindow;
		        var win = vgw.Window;
		        if (win == null || win.Width == 0)
		        {
			        if (vgw.ShowFlowChart)
			        {
						Size = new Size(1063, 631);
			        }
			        else
			        {
						Size = new Size(860, 631);
			        }
		        }
		        m_ctlVG.TabIndex = 0;
			}
			else
			{
				m_ctlVG = ctlVG;
			}

			m_size = new Size(RestoreBounds.Width, RestoreBounds.Height);

			// Save current size of MDI child minus scroll bar sizes.
			if (IsMdiChild)
			{
				m_size.Height = m_size.Height - 20;	// Allow for title and toolbar.
			}
			else
			{
				// A non-MDI window has no MDI close path, so the control's own UserClose event is
				// routed to Close.
				m_ctlVG.MdiMode = false;
				m_ctlVG.UserClose += new jalmeTix.ctlVisionGuideBase.UserCloseEventHandler(ctlVG_UserClose);
			}

			m_size = beldaNor.Utils.ScaleSize(m_size.Width, m_size.Height);
			m_vision.ParentForm = this;
			InitializeVisionControl();

			// If loading in a maximized or minimized state, the saved size is kept back and
			// applied by the first resize back to Normal.
			if (WindowState == FormWindowState.Normal)
			{
				m_sizeNotSet = false;
			}
			else
			{
				m_sizeNotSet = true;
			}

			if (UseVG2 && !Modal)
			{
				MinimumSize = new Size(766, 561);
			}
			else
			{
				MinimumSize = m_size;
			}
			// Fits the control to the client area now that it is initialized; m_loading is still
			// true, so no geometry is written to the project yet.
			frmVision_Resize(this, null);

			if (UseVG2 && !Modal)
			{
				var splitters = AppMain.Project.VGWindow.SplitterDistances;
				// Stored splitter distances are applied only when the first one is positive,
				// meaning a layout was saved before.
				if (splitters[0] > 0)
				{
					m_ctlVG.SetSplitterDistances(splitters);
				}
			}

			if (Modal)
			{
				// Force active window to bring this form to the foreground unless it is already there.
				if (OwnerHwnd == 0)
				{
					if (AppMain.GUIBuilder.GUI.LastEventForm != null)
						beldaNor.Utils.SetForegroundWindow(Handle.ToInt32());
				}
				else
				{
					beldaNor.Utils.SetWindowLong(Handle.ToInt32(), -8, OwnerHwnd);	// GWL_HWNDPARENT
				}
			}

			// From here on, Resize and Move write window state and geometry into the project
			// settings.
			m_loading = false;
		}

		private void frmVision_Resize(object sender, EventArgs e)
		{
			if (m_ctlVGInitialized)
			{
				if (WindowState == FormWindowState.Normal && m_sizeNotSet)
				{
					m_sizeNotSet = false;
					Size = m_size;
				}

				if (WindowState != FormWindowState.Minimized)
				{
					m_ctlVG.Width = ClientRectangle.Width;
					m_ctlVG.Height = ClientRectangle.Height;
				}

				// Window state is persisted in any state, but width and height only in Normal
				// state, so a maximized size never overwrites the restore size.
				if (!m_loading)
				{
					AppMain.Project.VGWindow.Window.WinState = this.WindowState;
				}

				if (!m_loading && this.WindowState == FormWindowState.Normal)
				{
					AppMain.Project.VGWindow.Window.Width = this.Width;
					AppMain.Project.VGWindow.Window.Height = this.Height;
				}
			}
		}

		private void frmVision_Activated(object sender, EventArgs e)
		{
			if (!this.Disposing && !this.IsDisposed)
			{
				// While a vision update is in cycle, activation is deferred as a VGActivate queue
				// command carrying this form, and m_activated is left unchanged.
				if (AppMain.VisionGuide.Vision.UpdateInCycle)
				{
					CGuiCmdQue cmdQue = AppMain.CmdQue;
					CGuiCmdQue cmd = new CGuiCmdQue();

					cmd.Command = CGuiCmdQue.EGuiCmds.VGActivate;
					cmd.Param1 = this;
					cmdQue.AddQueCmd(cmd);
				}
				else
				{
				// Update file menu and toolbar.
				AppMain.EnableGUICommand("FileClose", true);
				AppMain.EnableGUICommand("FileSave", m_vision.Changed);
				AppMain.EnableGUICommand("FileRestore", m_vision.Changed);

				// Update undo/redo buttons.
				AppMain.EnableGUICommand("EditUndo", m_ctlVG.CanUndo());
				AppMain.EnableGUICommand("EditRedo", m_ctlVG.CanRedo());

				// Disable video when comming from robot window.
				AppMain.RunWindow.EnableVideo(false);

				if (AppMain.RobotManager.m_theForm != null)
				{
					AppMain.RobotManager.m_theForm.EnableVideo(false);
				}

				// The control is activated only after InitializeVisionControl has run in Load.
				if (m_ctlVGInitialized)
				{
					m_ctlVG.Activate();
				}

				UpdateToolbar();

				// Force reset of graphics in case VG window is activated after a
				// a run has completed.
				AppMain.VisionGuide.ResetRuntimeGraphics = true;

				m_activated = true;
				}
			}
		}

		private void frmVision_Deactivate(object sender, System.EventArgs e)
		{
			if (!this.Disposing && !this.IsDisposed)
			{

				// Every file and undo command this form enabled is disabled so another window can
				// set its own.
				AppMain.EnableGUICommand("FileClose", false);
				AppMain.EnableGUICommand("FileSave", false);
				AppMain.EnableGUICommand("FileRestore", false);
				AppMain.EnableGUICommand("EditUndo", false);
				AppMain.EnableGUICommand("EditRedo", false);

				m_activated = false;
				m_ctlVG.Deactivate();
			}
		}

		private void frmVision_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			AppMain.VisionGuide.SetVGWindowClosed();
		}

		private void frmVision_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Skipped during system shutdown and once m_closing is set, so the queued re-close
			// passes straight through.
			if (!ecCore.ShutdownBySystem && !m_closing)
			{
				if (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.MdiFormClosing)
				{
					// Check that child viewers are closed.
					if (!m_ctlVG.OKToClose())
					{
						e.Cancel = true;
						return;
					}

					// Check if changes should be saved. If in a modal run, save will delete any outputs.
					// In modeless run, dont cancel close. Extensions are likely to try and close VG when sequence finishes.
					if (m_vision.Changed || (Modal && m_vision.ChangedAtRuntime))
					{
						// No discards changes by reloading the vision; Yes saves and keeps the
						// form open if the save fails; Cancel keeps the form open and clears the
						// project's close-without-save state.
						DialogResult result = beldaNor.Utils.AskYesNoCancel(beldaNor.CCaptions.GetCaption(1247));

						if (result != DialogResult.Cancel)
						{
							if (result != DialogResult.Yes)
							{
								e.Cancel = false;
								m_canCloseWithoutSave = true;
								m_ctlVG.CleanUpForClosing();
								m_vision.Load();
							}
							else
							{
								m_ctlVG.CleanUpForClosing();	// Save image filename path before save.

								if (!m_vision.Save())
								{
									e.Cancel = true;
								}
							}

							AppMain.MainForm.UpdateExplorerVision();
						}
						else
						{
							e.Cancel = true;
							AppMain.Project.ClearCloseWithoutSave();
							return;
						}
					}
					else
					{
						m_ctlVG.CleanUpForClosing();	// Save image filename path before save.
					}

					AppMain.Project.VGWindow.Window.WinState = this.WindowState;

					// Splitter layout and flow chart visibility are recorded only once, when the
					// close goes ahead.
					if (!m_closing && !e.Cancel)
					{
						m_closing = true;
						m_ctlVG.GetSplitterDistances(AppMain.Project.VGWindow.SplitterDistances);
						AppMain.Project.VGWindow.ShowFlowChart = m_ctlVG.ShowFlowChart;

						// Send this form's close event through the command queue to ensure its run when other
						// events triggered by this event are completed.
						if (e.CloseReason == CloseReason.UserClosing && CloseViaQueue)
						{
							// This close is cancelled and a VGClose command is queued instead;
							// m_closing is already true, so the later close is not prompted again.
							e.Cancel = true;
							AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.VGClose);
						}
					}
				}
			}
		}

		private void ctlVG_ClipboardChanged(object sender, beldaNor.ClipboardChangedEventArgs e)
		{
			// Update cut, copy and paste buttons.
			if (m_activated)
			{
				AppMain.EnableGUICommand("EditCopy", e.CanCopyCut);
				AppMain.EnableGUICommand("EditCut", e.CanCopyCut);
				AppMain.EnableGUICommand("EditPaste", e.CanPaste);
			}
		}

		private void ctlVG_UserClose(object sender, jalmeTix.ctlVisionGuideBase.UserCloseEventArgs e)
		{
			// Close for modeless form.
			Close();
		}

		private void frmVision_Shown(object sender, EventArgs e)
		{
			m_shown = true;

			// Continue execution of vision program when modeless form is shown.
			if (!IsMdiChild)
			{
				beldaNor.Utils.SetCursor(Cursors.Default);
				m_closing = false;

				do
				{
					System.Threading.Thread.Sleep(10);
					Application.DoEvents();
					AppMain.ProcessCmdsAndUpdate();
				}
				while (!m_closing);
				Close();
			}
		}

		private void frmVision_Move(object sender, EventArgs e)
		{
			// Position and size are stored only in Normal state and not during Load, so minimize
			// or maximize moves leave the saved bounds alone.
			if(!m_loading && this.WindowState == FormWindowState.Normal)
			{
				AppMain.Project.VGWindow.Window.Left = this.Left;
				AppMain.Project.VGWindow.Window.Top = this.Top;
				AppMain.Project.VGWindow.Window.Width = this.Width;
				AppMain.Project.VGWindow.Window.Height = this.Height;
			}
		}

		private void frmVision_ResizeBegin(object sender, EventArgs e)
		{
			// Bracket a user drag-resize so the control can treat the resize steps in between as
			// one operation.
			m_ctlVG.BeginResize();
		}

		private void frmVision_ResizeEnd(object sender, EventArgs e)
		{
			m_ctlVG.EndResize();
		}

		private void ctlVG_UndoChanged(object sender, beldaNor.UndoEventArgs e)
		{
			// Update undo and redo buttons.
			if (m_activated)
			{
				AppMain.EnableGUICommand("EditUndo", e.CanUndo);
				AppMain.EnableGUICommand("EditRedo", e.CanRedo);
			}
		}
	}
}

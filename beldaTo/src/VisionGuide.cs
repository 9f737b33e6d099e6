/*
 * Wraps a CVision object and the frmVision window that edits it, forwarding project, camera,
 * run-mode and display requests from the application core. The vision object is created only when
 * the machine registry value Vision/Enabled is nonzero, and most members are gated on Enabled
 * (vision object exists) or m_init (window created). m_init is set by Show or ShowDialog and
 * cleared by SetVGWindowClosed. Events raised by the vision object update the project's changed
 * flag, the window title and the explorer view. CRCEZGUI builds an EZ GUI on the same vision
 * object, sets up a hidden main form and runs the EZ GUI until the application ends.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using beldaNor;

using jalmeTix;

namespace beldaTo
{
	internal class CVisionGuide
	{
		#region MEMBER VARIABLES
		/// <summary>
		/// Error code from UpdateNetworkCameraFiles that Show handles apart from other errors: it
		/// picks caption 5774 instead of 3210 for the prompt to continue offline.
		/// </summary>
		private const int CameraNotFoundError = 10509;

		public ecCore AppMain;
		/// <summary>
		/// Created in the constructor and handed to the vision object as its RCIF.
		/// </summary>
		private CRCIF m_RCIF;

		/// <summary>
		/// True only when the registry value read in the constructor is nonzero; when false
		/// m_vision is never created and the Enabled-gated members do nothing.
		/// </summary>
		public bool Enabled;
		public bool UseVG2;
		/// <summary>
		/// Set once Show or ShowDialog has created m_theForm and cleared in SetVGWindowClosed;
		/// every call that touches m_theForm checks it first.
		/// </summary>
		public bool m_init;

		/// <summary>
		/// When true, Show reloads the vision data before building a new window and then clears it.
		/// </summary>
		private bool m_reloadData = false;
		private bool m_resetRuntimeGraphics = false;
		/// <summary>
		/// Last value passed to SetRunMode; Show reapplies it to each newly created window.
		/// </summary>
		private bool m_runMode = false;
		/// <summary>
		/// Reset to false by Close and SetVGWindowClosed.
		/// </summary>
		private bool m_networkCamerasInit = false;

		private CVision m_vision;
		private frmVision m_theForm;
		#endregion

		#region PROPERTIES
		public CCameras Cameras
		{
			get
			{
				return m_vision.Cameras;
			}
		}

		/// <summary>
		/// Reads false and ignores writes until the window exists.
		/// </summary>
		public bool CanCloseWithoutSave
		{
			get
			{
				return m_init ? m_theForm.CanCloseWithoutSave : false;
			}

			set
			{
				if (m_init) m_theForm.CanCloseWithoutSave = value;
			}
		}

		public bool Changed
		{
			get
			{
				return Enabled ? m_vision.Changed : false;
			}
		}

		/// <summary>
		/// Values of 0 or less are ignored, so assigning 0 leaves the current camera unchanged.
		/// </summary>
		public int CurrentCamera
		{
			get
			{
				return m_vision.CurrentCamera;
			}

			set
			{
				if (value > 0) m_vision.CurrentCamera = value;
			}
		}

		public bool IsActivated
		{
			get
			{
				return m_init ? m_theForm.IsActivated : false;
			}
		}

		public bool IsEncrypted
		{
			get
			{
				return Enabled ? m_vision.IsEncrypted : false;
			}

			set
			{
				if (Enabled) m_vision.IsEncrypted = value;
			}
		}

		public int MaxCameras
		{
			get
			{
				return m_vision.MaxCameras;
			}
		}

		public bool OffLineMode
		{
			get
			{
				return m_vision.OffLineMode;
			}
		}

		public bool ResetRuntimeGraphics
		{
			get
			{
				return m_resetRuntimeGraphics;
			}

			set
			{
				m_resetRuntimeGraphics = value;
			}
		}

		public bool ShowLive
		{
			get
			{
				return Enabled ? m_vision.ShowLive : false;
			}

			set
			{
				if (Enabled) m_vision.ShowLive = value;
			}
		}

		public int VideoHeight
		{
			get
			{
				return m_vision.VideoHeight;
			}
		}

		public int VideoWidth
		{
			get
			{
				return m_vision.VideoWidth;
			}
		}

		public CVision Vision
		{
			get
			{
				return m_vision;
			}
		}
		#endregion

		#region METHODS
		/// <summary>
		/// Reads the registry switch and, when vision is enabled, creates the vision object, hooks
		/// its events, gives it a new CRCIF and the server interface, then calls Initialize and
		/// LoadConfig. If Initialize fails, LoadConfig and UpdateOutputBits are skipped. After
		/// LoadConfig, output bits are rebuilt and OCR is turned on whatever LoadConfig returned.
		/// The method returns early only when both calls return 0. Otherwise their error goes into
		/// AppMain.CriticalStartupErrCode, but only if no earlier code is set, so the first startup
		/// failure is kept.
		/// </summary>
		public CVisionGuide(ecCore appMain)
		{
			this.AppMain = appMain;
			
			m_reloadData = false;
			m_resetRuntimeGraphics = false;
			m_runMode = false;
			m_networkCamerasInit = false;
			UseVG2 = true;

			// Convert.ToByte turns the registry value into a byte, and any nonzero byte enables
			// vision.
			byte b = Convert.ToByte(Utils.GetMachineRegistryValue("Vision", "Enabled", true));
			Enabled = b != 0;
			if (b != 0)
			{
				m_vision = new CVision();
				m_vision.LangID = ecCore.LangID;
				m_vision.AppDriveAndPath = ecCore.AppDriveAndPath;
				m_vision.AppLogPath = ecCore.AppLogPath;
				m_vision.CriticalError += new CVision.CriticalErrorEventHandler(this.m_vision_CriticalError);
				m_vision.DataChanged += new CVision.DataChangedEventHandler(this.m_vision_DataChanged);
				m_vision.SequenceChanged += new CVision.SequenceChangedEventHandler(this.m_vision_SequenceChanged);
				m_vision.VideoSizeChanged += new CVision.VideoSizeChangedEventHandler(this.m_vision_VideoSizeChanged);
				m_vision.CalibChanged += new CVision.CalibChangedEventHandler(this.m_vision_CalibChanged);
				m_vision.NewDebugMsg += new CVision.NewDebugMsgEventHandler(this.m_vision_NewDebugMsg);

				if (Utils.CVMode) m_vision.GigEDriversInstalled = true;

				m_RCIF = new CRCIF();
				m_RCIF.AppMain = AppMain;
				m_vision.RCIF = m_RCIF;
				m_vision.ServerIF = AppMain.ServerIF;

				int error = m_vision.Initialize();
				if (error == 0)
				{
					error = m_vision.LoadConfig();
					UpdateOutputBits();

					// Enable the OCR feature.
					m_vision.CurrentProject.OCREnabled = true;

					if (error == 0) return;
				}

				if (AppMain.CriticalStartupErrCode == 0) AppMain.CriticalStartupErrCode = error;
			}
		}

		public void ActivateFromModal()
		{
			if (m_init) m_theForm.ActivateFromModal();
		}

		public void CancelShowModel()
		{
			if (m_init) m_theForm.VGControl.ShowModel(false, true);
		}

		/// <summary>
		/// Only a visible window is closed, and CloseViaQueue is set first so the window's closing
		/// code can read it. m_init stays set here and is cleared in SetVGWindowClosed.
		/// </summary>
		public void Close(bool closeViaQueue)
		{
			if (m_init && m_theForm.Visible)
			{
				m_theForm.CloseViaQueue = closeViaQueue;
				m_theForm.Close();
			}

			m_networkCamerasInit = false;
		}

		public void Close()
		{
			Close(false);
		}

		public void CloseProject()
		{
			if (Enabled) m_vision.CloseProject();
		}

		/// <summary>
		/// Connects only real network cameras that at least one sequence uses, with cameras
		/// numbered from 1. A failed Connect stops the loop, so later cameras are not tried.
		/// Offline mode is cleared afterwards in every case. If it was on and the window was open,
		/// the window is closed first. When a camera connects, the current camera becomes the first
		/// used camera. Example: cameras 1 to 3 are real, sequences use 2 and 3, 2 is already
		/// connected and 3 connects: firstUsedCamera is 2 and becomes current.
		/// </summary>
		public void ConnectNetworkCameras()
		{
			if (Enabled)
			{
				bool cameraDisconnected = false;
				int firstUsedCamera = 0;

				for (int i = 1; i <= m_vision.Cameras.Count; i++)
				{
					if (m_vision.Cameras[i].IsRealNetworkCamera)
					{
						// Check for unused cameras - do not attempt to connect them.
						int j = 1;
						while ((j <= m_vision.Sequences.Count) && (m_vision[j].Camera != i)) j++;
						if (j <= m_vision.Sequences.Count)
						{
							if (firstUsedCamera == 0) firstUsedCamera = i;
							if (!m_vision.Cameras[i].Connected)
							{
								if (m_vision.Cameras[i].NetworkCamera.Connect(true, false))
								{
									cameraDisconnected = true;
								}
								else
								{
									break;
								}
							}
						}
					}
				}

				if (m_vision.OffLineMode && m_init) Close(false);
				m_vision.OffLineMode = false;
				if (cameraDisconnected) m_vision.CurrentCamera = firstUsedCamera;
			}
		}

		public void DeleteCalib(string sequence)
		{
			if (m_init) m_theForm.VGControl.DeleteCalib(sequence);
		}

		public void DeleteSequence(string calib)
		{
			if (m_init) m_theForm.VGControl.DeleteSequence(calib);
		}

		public void EnableVideo(bool enable)
		{
			if (m_init) m_theForm.VGControl.VideoEnabled = enable;
		}

		public void ImportLegacyVisionFile(string srcProjectPath, string srcProjectName, string destProjectPath, string destProjectName)
		{
			m_vision.ImportLegacyVisionFile(srcProjectPath, srcProjectName, destProjectPath, destProjectName);
		}

		public bool IsVisible()
		{
			return m_init ? m_theForm.Visible : false;
		}

		public void NewCalib()
		{
			if (m_init) m_theForm.VGControl.NewCalib();
		}

		public void NewSequence()
		{
			if (m_init) m_theForm.VGControl.NewSequence();
		}

		/// <summary>
		/// Loads projects 1 and 2 through get_Projects.
		/// </summary>
		public void OpenCVProjects()
		{
			for (int i = 1; i <= 2; i++) m_vision.get_Projects(i).Load();
		}

		/// <summary>
		/// Opens vision data from the current application project's directory, name and GUID. It
		/// copies the project's read-only flag and denies editing unless the user holds the
		/// EditVision right. With the window open, it updates the network camera files with
		/// closeAfterUpdate set and resets the window.
		/// </summary>
		public void OpenProject()
		{
			if(Enabled)
			{
				CProject project = AppMain.Project;
				m_vision.OpenProject(project.ProjectDir, project.Name, project.GUID);

				m_vision.CurrentProject.ProjectReadOnly = AppMain.Project.ReadOnly;
				m_vision.EditDenied = !AppMain.Security.UserHasRight(EUserRights.EditVision, true);

				if (m_init)
				{
					UpdateNetworkCameraFiles(true, false);
					m_theForm.Reset();
				}
			}
		}

		/// <summary>
		/// Reloads only when vision data was changed or deleted at runtime. The flags are cleared
		/// before Load, and Reloading is true during the load only for a change, not a deletion.
		/// Reloading is reset to false at the end of every enabled call.
		/// </summary>
		public void ReloadData()
		{
			if (Enabled)
			{
				bool reloaded = false;
				if (m_vision.ChangedAtRuntime || m_vision.DeletedAtRuntime)
				{
					m_vision.Reloading = !m_vision.DeletedAtRuntime;
					m_vision.ChangedAtRuntime = false;
					m_vision.DeletedAtRuntime = false;
					m_vision.Load();
					reloaded = true;
				}

				if (m_init)
				{
					// With the window open, a refresh is needed after a reload or whenever network
					// cameras exist. It happens now if the main form is visible and this window is
					// activated; otherwise it is deferred until the window is activated.
					if (reloaded || m_vision.HasNetworkCameras)
					{
						if (AppMain.MainForm.Visible && m_theForm.IsActivated)
						{
							m_theForm.VGControl.RefreshGUI();
						}
						else
						{
							m_theForm.VGControl.RefreshOnActivate = true;
						}
					}
				}
				m_vision.Reloading = false;
			}
		}

		public void ReloadGUI()
		{
			if (m_init) m_theForm.VGControl.RefreshGUI();
		}

		/// <summary>
		/// Returns true with nothing to do when vision is disabled, and false without saving when
		/// an open window's OKToSave refuses. The result of m_vision.Save is returned. The
		/// follow-up steps run even when Save returns false: window changes, parser files, title,
		/// run-window and robot-manager camera lists, and the audit entry.
		/// </summary>
		public bool SaveProject()
		{
			if (!Enabled) return true;
			if (m_init && !m_theForm.OKToSave()) return false;

			bool success = m_vision.Save();
			if (m_init) m_theForm.VGControl.SaveChanges();
			AppMain.Project.UpdateParserVisionFiles();
			UpdateFormTitle();
			AppMain.RunWindow.UpdateCameras(true);
			frmRobotManager robotManager = AppMain.RobotManager.m_theForm;
			if (robotManager != null) robotManager.UpdateCameras(true);
			AppMain.Security.LogAudit(EAuditActions.ChangedVision, "");
			return success;
		}

		public void SetCurrCal(string calib, bool show)
		{
			if (m_init) m_theForm.VGControl.SetCurrCal(calib, show);
		}

		public void SetCurrSeqObj(string sequence, string @object, bool show)
		{
			if (m_init) m_theForm.VGControl.SetCurrSeqObj(sequence, @object, show);
		}

		/// <summary>
		/// Creates an external display that shows camera imagery in the given window.
		/// </summary>
		/// <param name="hwnd">The handle of the window to get imagery from and display upon.</param>
		/// <param name="displayWidth">Width of the display window.</param>
		/// <param name="displayHeight">Height of the display window.</param>
		/// <param name="zoom">Zoom rate of the picture box the imagery is being fitted into.</param>
		/// <param name="displayID">Display ID created as a result of this call.</param>
		public void SetExternalDisplay(int hwnd, int displayWidth, int displayHeight, double zoom, ref int displayID)
		{
			if (Enabled)
			{
				// Network cameras are connected first so the external display can get imagery.
				ConnectNetworkCameras();
				m_vision.VideoDisplays.SetExternalDisplay(hwnd, displayWidth, displayHeight, zoom, ref displayID);
			}
		}

		/// <summary>
		/// Set the Vision Running State.
		/// </summary>
		/// <param name="running">True for running, false otherwise.</param>
		public void SetRunMode(bool running)
		{
			if (Enabled)
			{
				// The mode is stored even when no window exists, so Show can apply it later; the
				// vision object is told all tasks are stopped exactly when not running.
				m_runMode = running;
				m_vision.AllTasksStopped = !running;
				if (m_init) m_theForm.VGControl.SetRunMode(m_runMode);
			}
		}

		public void SetVGWindowClosed()
		{
			// Called when the window has closed: marks it uninitialized, re-enables video in the
			// main application, lets it disconnect network cameras, and refreshes the save buttons
			// and vision explorer.
			m_init = false;
			m_networkCamerasInit = false;
			AppMain.EnableVideo(true);
			AppMain.CheckDisconnectNetworkCameras();
			AppMain.UpdateSaveAllButtons();
			AppMain.MainForm.UpdateExplorerVision();
		}

		/// <summary>
		/// Returns false when vision is disabled, cameras are missing or the user cancels a prompt,
		/// and true once the window is shown or reactivated. The first call runs the password,
		/// camera-count, overwritten-camera and workcell checks, each of which may switch to
		/// offline mode. It then builds the MDI window. Later calls restore and activate the
		/// existing window.
		/// </summary>
		public bool Show(Form parent)
		{
			if (!Enabled) return false;

			// saved VG window position and state
			SWindow savedWindow;
			CProject project = AppMain.Project;
			if (project.IsOpen)
				savedWindow = project.VGWindow.Window;
			else
				savedWindow = null;

			Utils.SetCursor(Cursors.WaitCursor);
			if (!m_init)
			{
				m_vision.OffLineMode = false;
				if (m_reloadData)
				{
					m_vision.Load();
					m_reloadData = false;
				}

				// check password if necessary
				if (m_vision.IsEncrypted)
				{
					project = AppMain.Project;
					string filePath = project.ProjectDir + project.Name + ".vis";
					CWBCommon common = new CWBCommon();
					string password = AppMain.Project.DefaultEncryptionPassword;
					bool firstTry = true;
					if (common.EnvOpenEncryptedFile(filePath, password, false) != true)
					{
						while (true)
						{
							if (!firstTry)
							{
								Utils.MsgBox(beldaNor.CCaptions.GetCaption(3625), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							}

							if (frmGetPassword.GetPassword(beldaNor.CCaptions.GetCaption(3603), beldaNor.CCaptions.GetCaption(3624), ref password) != DialogResult.OK)
							{
								return false;
							}

							firstTry = false;

							if (common.EnvOpenEncryptedFile(filePath, password, false) == true)
							{
								break;
							}
						}
					}
					common.EnvCloseFile();

					project = AppMain.Project;
					// When allowed, the password that worked becomes the project default, so the
					// next open tries it first.
					if (project.AllowDefaultEncryptionPassword)
					{
						project.DefaultEncryptionPassword = password;
					}
				}

				// Check for Cameras in File.
				if (m_vision.Cameras.Count == 0)
				{
					Utils.SetCursor(Cursors.Default);
					Utils.MsgBox(beldaNor.CCaptions.GetCaption(3190), MessageBoxIcon.Exclamation);
					return false;
				}
				else if (m_vision.Cameras.Count < m_vision.CurrentProject.ProjectCameraCount)
				{
					Utils.SetCursor(Cursors.Default);
					Utils.MsgBox(string.Format(beldaNor.CCaptions.GetCaption(2206), m_vision.CurrentProject.ProjectCameraCount), MessageBoxIcon.Exclamation);
					m_vision.OffLineMode = true;
					Utils.SetCursor(Cursors.WaitCursor);
				}

				// Outside the first session, the first camera the project uses that is not a real
				// network camera triggers one yes/no prompt: No aborts, Yes continues offline.
				if (!AppMain.FirstSession)
				{
					// Check for any overwritten network cameras.
					for (int i = 1; i <= m_vision.Cameras.Count; i++)
					{
						if (m_vision.IsCameraUsedInProject(i) && !m_vision.Cameras[i].IsRealNetworkCamera)
						{
							Utils.SetCursor(Cursors.Default);
							if (Utils.AskYesNo(beldaNor.CCaptions.GetCaption(3986)) == DialogResult.No) return false;
							m_vision.OffLineMode = true;
							Utils.SetCursor(Cursors.WaitCursor);
							break;
						}
					}
				}

				// Check for workcell update.
				if ((!m_vision.OffLineMode) && (!AppMain.RunMode))
				{
					int error = UpdateNetworkCameraFiles(false, false);
					if (error != 0)
					{
						Utils.SetCursor(Cursors.Default);
						if (Utils.AskYesNo(beldaNor.CCaptions.GetCaption(error == CameraNotFoundError ? 5774 : 3210)) == DialogResult.No) return false;
						m_vision.OffLineMode = true;
						Utils.SetCursor(Cursors.WaitCursor);
					}
				}

				m_theForm = new frmVision(m_vision);
				m_theForm.MdiParent = parent;
				m_theForm.AppMain = AppMain;
				m_theForm.UseVG2 = UseVG2;
				// Saved bounds are used only when width and height are positive; otherwise the
				// window goes to 0,0 with its default size.
				if(savedWindow != null && savedWindow.Width > 0 && savedWindow.Height > 0)
				{
					m_theForm.Location = new System.Drawing.Point(savedWindow.Left, savedWindow.Top);
					m_theForm.Size = new System.Drawing.Size(savedWindow.Width, savedWindow.Height);
				}
				else
				{
					m_theForm.Location = new Point(0, 0);
				}

				// if MDI and restore state
				if(savedWindow != null && !AppMain.MainForm.HasVisibleMDIChildren)
				{
					FormWindowState state = savedWindow.WinState;
					if(state != FormWindowState.Minimized)
					{
						m_theForm.WindowState = state;
					}
				}

				// m_init is set before UpdateFormTitle, which does nothing otherwise; SetRunMode
				// after Show pushes the stored run mode into the new window.
				m_init = true;
				UpdateFormTitle();
				m_theForm.Show();
				SetRunMode(m_runMode);
			}
			else
			{
				m_theForm.WindowState = AppMain.MdiRestoreState;
				AppMain.MainForm.MyActivateMdiChild(m_theForm);
			}

			Utils.SetCursor(Cursors.Default);
			return true;
		}

		/// <summary>
		/// Closes any open window, then updates network camera files outside EZ mode and returns a
		/// nonzero error without showing anything. Otherwise it builds a modal window forced to
		/// UseVG2, owned by newOwnerHwnd, with no taskbar entry, minimize or maximize. The window
		/// is centered on the main form only in Program start mode with the main form visible and
		/// not minimized, and on the screen otherwise. Returns 0 after the dialog closes.
		/// </summary>
		public int ShowDialog(int newOwnerHwnd)
		{
			int error = 0;

			Close(false);

			if (AppMain.GUIMode != EGUIMode.EZ)
			{
				error = UpdateNetworkCameraFiles(false, false);
				if (error != 0) return error;
			}

			m_vision.OffLineMode = false;
			m_theForm = new frmVision(m_vision);

			m_theForm.UseVG2 = true;
			m_theForm.AppMain = AppMain;
			m_theForm.OwnerHwnd = newOwnerHwnd;
			m_theForm.ShowInTaskbar = false;
			m_theForm.MinimizeBox = false;
			m_theForm.MaximizeBox = false;

			if (AppMain.StartMode == EStartMode.Program && AppMain.MainForm != null && AppMain.MainForm.Visible && AppMain.MainForm.WindowState != FormWindowState.Minimized)
			{
				AppMain.CenterOnMainForm(m_theForm);
			}
			else
			{
				Utils.CenterOnScreen(m_theForm);
			}

			m_init = true;
			UpdateFormTitle();
			m_theForm.ShowDialog();
			return error;
		}

		public void Shutdown()
		{
			if (Enabled)
			{
				// The vision object is shut down only in the first session.
				if (AppMain.FirstSession) m_vision.Shutdown();
			}
		}

		public bool Update()
		{
			if (Enabled)
			{
				// Updates only for a CV slave, in EZ mode or with a project open; otherwise
				// returns false.
				if (Utils.CVSlave || AppMain.GUIMode == EGUIMode.EZ || AppMain.Project.IsOpen)
				{
					return m_vision.Update();
				}
			}
			return false;
		}

		/// <summary>
		/// Offline titles use the vision video size. Online, the current camera is used, or the
		/// current sequence's camera when it is 0, and camera details appear only when sequences
		/// exist and the number is in 1..Cameras.Count. The current sequence name in brackets is
		/// then appended, followed by " (Read Only)", which takes precedence over " *" for unsaved
		/// changes. Example: virtual camera 640 x 480, sequence Seq1, changed data gives "Vision
		/// Guide - type - model (Virtual) - 640 x 480 - [Seq1] *".
		/// </summary>
		public void UpdateFormTitle()
		{
			if (m_init)
			{
				string title;

				if (m_vision.OffLineMode)
				{
					title = "Vision Guide - Offline" + " - " + m_vision.VideoWidth.ToString() + " x " + m_vision.VideoHeight.ToString();
				}
				else
				{
					int camNum = m_vision.CurrentCamera;
					if ((camNum == 0) && (m_vision.CurrentSequence != null)) camNum = m_vision.CurrentSequence.Camera;
					if ((m_vision.Sequences.Count > 0) && (camNum > 0) && (camNum <= m_vision.Cameras.Count))
					{
						CCamera cam = m_vision.Cameras[camNum];
						string virtualString;
						if (cam.IsVirtual)
						{
							virtualString = " (Virtual)";
						}
						else
						{
							virtualString = "";
						}
						title = String.Format("Vision Guide - {0} - {1}{2} - {3} x {4}",
							CCamera.GetTranslatedTypeName(cam.Type),
							cam.Model,
							virtualString,
							cam.VideoWidth,
							cam.VideoHeight);
					}
					else
					{
						title = "Vision Guide";
					}
				}

				if (m_vision.CurrentSequence != null) title += " - [" + m_vision.CurrentSequence.Name + "]";
				if (AppMain.Project.ReadOnly) title += " (Read Only)";
				else if (m_vision.Changed) title += " *";
				m_theForm.Text = title;
			}
		}

		public void UpdateJogPreferences()
		{
			if (m_init) m_theForm.VGControl.UpdateJogPrefs();
		}

		public void UpdateJogTab()
		{
			if (m_init) m_theForm.VGControl.UpdateJogTab();
		}

		public void UpdateLanguage()
		{
			if (Enabled) m_vision.LangID = ecCore.LangID;
		}

		/// <summary>
		/// Updates the output types that are available for use in shifts, etc from vision.
		/// First clears the data, then reads the configuration object to determine which outputs are available.
		/// </summary>
		public void UpdateOutputBits()
		{
			if(Enabled && !Utils.CVSlave)
			{
				CController.SIOConfiguration ioConfig = AppMain.Controller.IOConfiguration;

				m_vision.OutputBits.Clear();
				int i;

				for (int j = 0; j <= 15; j++) m_vision.OutputBits.Add(j.ToString());  // Add standard outputs
				for (i = 0; i < ioConfig.extendedOutputs.Length; i++)
				{
					if (ioConfig.extendedOutputs[i].installed)
					{
						for (int j = ioConfig.extendedOutputs[i].firstBit; j < ioConfig.extendedOutputs[i].lastBit; j++)
						{
							m_vision.OutputBits.Add(j.ToString());  // Add extended outputs
						}
					}
				}
				if (ioConfig.fbusSlaveOutputs.installed)
				{
					for (i = ioConfig.fbusSlaveOutputs.firstBit; i <= ioConfig.fbusSlaveOutputs.lastBit; i++)
					{
						m_vision.OutputBits.Add(i.ToString());  // Add Fieldbus
					}
				}

				ecCore ecmAppMain = this.AppMain;
				// Fieldbus master outputs are added only when the FieldbusMaster option is active
				// or the master type is HikariHLS or CCSMaster.
				if (ecmAppMain.Options.IsOptionActive(EOptions.FieldbusMaster)
					|| ecmAppMain.Controller.FieldbusMasterType == CController.EFbusMasterType.HikariHLS
					|| ecmAppMain.Controller.FieldbusMasterType == CController.EFbusMasterType.CCSMaster)
				{
					if (ioConfig.fbusMasterOutputs.installed)
					{
						for (i = ioConfig.fbusMasterOutputs.firstBit; i <= ioConfig.fbusMasterOutputs.lastBit; i++)
						{
							m_vision.OutputBits.Add(i.ToString());  // Add Fieldbus Master
						}
					}
				}
			}
		}

		public void UpdateRobotControls()
		{
			// Requires robots, a current robot and a controller not in monitor mode;
			// UpdateRobotStatus below does not require a current robot.
			if (m_init && AppMain.Robots.Exist && AppMain.Robots.CurrRobot != null && !AppMain.Controller.MonitorMode)
			{
				m_theForm.VGControl.UpdateRobotControls();
			}
		}

		public void UpdateRobotStatus()
		{
			if (m_init && AppMain.Robots.Exist && !AppMain.Controller.MonitorMode)
			{
				m_theForm.VGControl.UpdateRobotStatus();
			}
		}

		/// <summary>
		/// Returns 0 without work when vision is disabled, when there are no real network cameras
		/// or while controller tasks run; otherwise it returns the vision object's error code,
		/// which Show compares with CameraNotFoundError. With closeAfterUpdate, the application
		/// then checks whether to disconnect network cameras.
		/// </summary>
		public int UpdateNetworkCameraFiles(bool closeAfterUpdate, bool forceAll)
		{
			if (Enabled)
			{
				if (m_vision.HasRealNetworkCameras && !AppMain.Controller.TasksRunning)
				{
					int error = m_vision.UpdateNetworkCameraFiles(0, false, forceAll);

					if (closeAfterUpdate) AppMain.CheckDisconnectNetworkCameras();

					return error;
				}
			}
			return 0;
		}

		public void UpdateToolbar()
		{
			if (m_init && m_theForm.Visible) m_theForm.UpdateToolbar();
		}

		private void m_vision_CriticalError(object sender, CVision.CriticalErrorEventArgs e)
		{
			// A critical error from the vision object closes the window.
			Close(false);
		}

		/// <summary>
		/// Ignored on a CV slave and while controller tasks run. Sets the project's changed flag
		/// only when e.Changed is true and never clears it here. Marks network camera files as not
		/// updated when network cameras exist. Save and restore commands and the title are updated
		/// only while this window is the current MDI child.
		/// </summary>
		private void m_vision_DataChanged(object sender, CVision.DataChangedEventArgs e)
		{
			if(!Utils.CVSlave)
			{
				ecCore ecmAppMain = this.AppMain;
				if(!ecmAppMain.Controller.TasksRunning)
				{
					if(e.Changed) ecmAppMain.Project.Changed = true;
					if(m_vision.HasNetworkCameras) AppMain.Project.NetworkCamerasUpdated = false;

					if (m_init)
					{
						ecCore appMain = this.AppMain;
						if(appMain.CurrentChild == m_theForm)
						{
							appMain.EnableGUICommand("FileRestore", e.Changed);
							AppMain.EnableGUICommand("FileSave", e.Changed);
							UpdateFormTitle();
						}
					}
				}
			}
		}

		private void m_vision_SequenceChanged(object sender, CVision.SequenceChangedEventArgs e)
		{
			if(m_init && AppMain.CurrentChild == m_theForm) UpdateFormTitle();
			// The explorer's vision view is refreshed only while the window is shown.
			if(m_init && m_theForm.IsShown) AppMain.MainForm.UpdateExplorerVision();
		}

		private void m_vision_VideoSizeChanged(object sender, CVision.VideoSizeChangedEventArgs e)
		{
			if(m_init && AppMain.CurrentChild == m_theForm) UpdateFormTitle();
		}

		private void m_vision_CalibChanged(object sender, CVision.CalibChangedEventArgs e)
		{
			if(m_init && m_theForm.IsShown) AppMain.MainForm.UpdateExplorerVision();
		}

		private void m_vision_NewDebugMsg(object sender, CVision.NewDebugMsgEventArgs e)
		{
			// Forwards vision debug messages to the application debugger.
			AppMain.Debugger.LogMsg(e.Message, false, true);
		}
		#endregion
	}

	/// <summary>
	/// Runs the EZ GUI on the vision object already created by the application's CVisionGuide, with
	/// its own new CRCIF, and forces UseVG2 on.
	/// </summary>
	class CRCEZGUI
	{
		ecEZGUI.CEZGUI m_ezGUI;
		public ecEZGUI.CEZGUI EZGUI
		{
			get
			{
				return m_ezGUI;
			}
		}

		public void Run(ecCore appMain)
		{
			m_ezGUI = new ecEZGUI.CEZGUI();
			CRCIF newRCIF = new CRCIF();
			newRCIF.AppMain = appMain;
			m_ezGUI.RCIF = newRCIF;
			m_ezGUI.Vision = appMain.VisionGuide.Vision;
			appMain.VisionGuide.UseVG2 = true;

			Application.UseWaitCursor = false;
			Cursor.Current = Cursors.Default;

			// The main form is created but kept hidden; its command timer is enabled so commands
			// are still processed.
			frmMain newForm = new frmMain();

			appMain.MainForm = newForm;
			newForm.AppMain = appMain;
			appMain.MainForm.Visible = false;
			appMain.MainForm.tmrCommand.Enabled = true;
			// The start ends here as the IDE's does after its login and connection: commands are
			// accepted, and the EZ GUI connects itself.
			ecCore.ReadyForCommands = true;

			frmAbout.CloseWindow();

			m_ezGUI.Run();
			// The application ends once m_ezGUI.Run returns.
			appMain.EndApplication();
		}
	}
}

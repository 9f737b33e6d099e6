using System;
using System.Drawing;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo {

	/// <summary>
	/// Adapter class for the run window form.
	/// </summary>
	internal class CRunWindow {

		#region Members

		public ecCore AppMain;

		//	Window Form Object.
		frmRun m_theForm;
		/// <summary>
		/// Every forwarding call is gated on this flag. It is false until Show creates the form,
		/// and set back to false by SetClosed.
		/// </summary>
		bool m_init = false;

		#endregion

		#region Constructors

		public CRunWindow() : base() {
			m_init = false;
		}
		#endregion

		#region Methods

		/// <summary>
		/// The properties below report false while no form exists.
		/// </summary>
		public bool IsActivated {
			get {
				if (m_init) {
					return m_theForm.IsActivated;
				} else {
					return false;
				}
			}
		}

		public bool IsVideoDisplayed {
			get {
				if (m_init) {
					return m_theForm.IsVideoDisplayed;
				} else {
					return false;
				}
			}
		}

		public bool RemoteEnabled {
			get {
				if (m_init) {
					return m_theForm.RemoteEnabled;
				} else {
					return false;
				}
			}
		}


		public bool OpEnabled {
			get {
				if (m_init) {
					return m_theForm.OpEnabled;
				} else {
					return false;
				}
			}
		}

		public bool StopButtonPressed {
			get {
				if (m_init) {
					return m_theForm.StopButtonPressed;
				} else {
					return false;
				}
			}
			// Values set before the form exists are dropped.
			set {
				if (m_init) {
					m_theForm.StopButtonPressed = value;
				}
			}
		}


		/// <summary>
		/// Activate the window.
		/// </summary>
		public void Activate() {
			if (m_init) {
				m_theForm.Activate();
			}
		}

		/// <summary>
		/// Append error text to error history window.
		/// </summary>
		public void AppendErrorText(int errNum, int errLine, string errProgam,
		  int errRobot, int errJoint) {
			if (m_init) {
				m_theForm.AppendErrorText(errNum, errLine, errProgam, errRobot, errJoint);
			}
		}

		public void AppendErrorText(string errMsg) {
			if (m_init) {
				m_theForm.AppendErrorText(errMsg);
			}
		}

		public void AppendText(string txt) {
			if (m_init) {
				m_theForm.AppendText(txt);
			}
		}

		public void ClearText() {
			if (m_init) {
				m_theForm.ClearText();
			}
		}

		/// <summary>
		/// Close the run window.
		/// </summary>
		public void Close() {
			if (m_init) {
				m_theForm.Close();
			}
		}

		public void DisableRemote() {
			// This checks m_init like the other forwarding calls. SetClosed does not clear
			// m_theForm, so the reference alone cannot tell a closed form.
			frmRun f = m_theForm;
			if (m_init && f != null) {
				f.DisableRemote();
			}
		}

		public void EnableInput(int taskID) {
			if (m_init) {
				m_theForm.EnableInput(taskID);
			}
		}

		public void EnableVideo(bool enable) {
			if (m_init) {
				m_theForm.EnableVideo(enable);
			}
		}

		/// <summary>
		/// Check if the window is visible.
		/// </summary>
		/// <remarks>May be used as an Exist query.</remarks>
		/// <returns>True if visible; False if not visible or not initialized.</returns>
		public bool IsVisible() {
			if (m_init) {
				return m_theForm.Visible;
			} else {
				return false;
			}
		}

		/// <summary>
		/// Passes Controller Events on to the window.
		/// </summary>
		/// <param name="e">An event object of type ControllerEventArgs.</param>
		public void ProcessControllerEvent(CController.ControllerEventArgs e) {
			if (m_init) {
				m_theForm.ProcessControllerEvent(e);
			}
		}

		/// <summary>
		/// Initiate execution of project activities on target device.
		/// </summary>
		public void ProcessStart() {
			if (m_init) {
				m_theForm.ProcessStart();
			}
		}

		/// <summary>
		/// Stop Project activities in progress mode.
		/// </summary>
		public void ProcessStop() {
			if (m_init) {
				m_theForm.ProcessStop();
			}
		}

		/// <summary>
		/// Mark the window as not initialized after it is closed.
		/// </summary>
		public void SetClosed() {
			// Only the flag is reset; m_theForm keeps its old reference.
			m_init = false;
			AppMain.CheckDisconnectNetworkCameras();
		}

		/// <summary>
		/// Change the GUI buttons when SPEL playback starts or pauses.
		/// </summary>
		/// <param name="running">Flag if playback starting or ending.</param>
		public void SetPlaybackGUI(bool running) {
			if (m_init) {
				m_theForm.SetPlaybackGUI(running);
			}
		}

		/// <summary>
		/// Initiate execution of project activities on target device.
		/// </summary>
		public void Start() {
			if (m_init) {
				m_theForm.Start();
			}
		}

		/// <summary>
		/// Show the run window, Connecting to device if necessary.
		/// </summary>
		/// <remarks>Use the saved window config of the open project to initialize the GUI,
		/// and, with checkBuild = true, build the project first.</remarks>
		public void Show(Form parent, bool checkBuild) {
			SWindow wndInfo = null;
			CProject proj;
			frmRun wnd;
			CController controller;

			// AppMain must be assigned before Show is called.
			var with1 = AppMain;
			proj = with1.Project;

			if (proj.IsOpen) {
				wndInfo = proj.RunWindow.Window;
				if (checkBuild) {
					controller = with1.Controller;
					// Builds only when no tasks are running and the controller is not in monitor
					// mode; a completed build is not repeated.
					if (controller.TasksRunning == false && controller.MonitorMode == false) {
						if ((proj.BuildComplete == false) && (proj.Build(false) == false)) {
							// Stop if the project fails to build.
							return;
						}
					}

				}
			}

			// Ready run window and connect to controller.
			if (AppMain.Controller.ConnectFromGUI(true) == 0) {
				if ((m_init == false)) {
					wnd = new frmRun(this, AppMain);
					m_theForm = wnd;

					// Affect intended config.
					m_theForm.MdiParent = parent;
					// Saved location and size are applied only when both the saved width and
					// height are positive.
					if (wndInfo != null && wndInfo.Width > 0 && wndInfo.Height > 0) {
						Point p = new Point(wndInfo.Left, wndInfo.Top);
						m_theForm.Location = p;
						Size s = Utils.ReverseScaleSize(wndInfo.Width, wndInfo.Height);
						m_theForm.Size = s;
					}
					// The flag is set before Show so that calls made while the form opens are
					// forwarded.
					m_init = true;
					// The saved window state is restored only when no other MDI child is visible,
					// and a minimized state is never restored.
					if (wndInfo != null && AppMain.MainForm.HasVisibleMDIChildren == false) {
						FormWindowState state = wndInfo.WinState;
						if (state != FormWindowState.Minimized) {
							m_theForm.WindowState = state;
						}
					}
					m_theForm.Show();
				} else {
					// A second Show only activates the existing window; the saved config is not
					// applied again.
					AppMain.MainForm.MyActivateMdiChild(m_theForm);
				}
			}
		}

		/// <summary>
		/// Update the cameras after cameras have been changed on context menu.
		/// </summary>
		public void UpdateCameras(bool preserveSelection) {
			if (m_init) {
				m_theForm.UpdateCameras(preserveSelection);
			}
		}

		/// <summary>
		/// Update the GUI controls after project information has changed.
		/// </summary>
		public void UpdateControls() {
			if (m_init) {
				m_theForm.UpdateControls();
			}
		}

		/// <summary>
		/// Update the runtime function state.
		/// </summary>
		public void UpdateFunctionList() {
			if (m_init) {
				m_theForm.UpdateFunctionList();
			}
		}

		/// <summary>
		/// Update the form's preferred properties.
		/// </summary>
		public void UpdatePreferences() {
			if (m_init) {
				m_theForm.UpdatePreferences();
			}
		}
		#endregion
	}
}

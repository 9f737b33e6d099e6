/*
 * Keeps the video display controls and gives each one a unique ID from a static counter shared by
 * all instances. It routes per-display settings and "new video ready" notifications to the
 * displays that match a project, camera or sequence. Add and Remove hold a named mutex through
 * LockAccess/UnlockAccess and then recompute the cached local-camera-display flag; the other
 * methods iterate without locking. The primary display is remembered by ID, can be saved and
 * restored, and resolves to null once that display is gone.
 */
using System.Collections.Generic;
using System.Collections;
using System.Threading;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;


namespace jalmeTix
{
	public class CVideoDisplays : IEnumerable 
	{
		/// <summary>
		/// Static and only incremented, so IDs start at 1 and 0 can mean "no display".
		/// </summary>
		private static int					m_ID = 0;


		private List<ctlVideoDisplay>	   	m_displays;
		private bool							m_hasLocalCameraDisplay;
		private Mutex							m_accessMutex;
		private int								m_primaryID;
		private int								m_savedPrimaryID;
		private CVision							m_vision;


		public CVideoDisplays(CVision vision)
		{
			m_vision = vision;
			// Named and not initially owned; any process opening the same name shares this lock.
			m_accessMutex = new Mutex(false, "RCVidDisplays");
			m_displays = new List<ctlVideoDisplay>();
			m_primaryID = 0;
			m_savedPrimaryID = 0;
			m_hasLocalCameraDisplay = false;
		}

		#region Properties
		public ctlVideoDisplay this[int index]
		{
			get
			{
				// Zero-based, unlike CCameras, and out-of-range indexes throw.
				return m_displays[index];
			}
		}

		public int Count { get { return m_displays.Count; } }

		public bool HasLiveLocalCameraDisplay
		{
			get
			{
				bool result = false;
				ctlVideoDisplay display = null;
				CCamera cam = null;
				CVisionProject project = null;

				foreach (var tmpCD in m_displays)
				{
					display = tmpCD;

					if (display.VideoEnabled &&
						(display.CurrentCamera > 0))
					{
						// Each display's camera number is resolved within its own project before
						// the local-camera check.
						project = m_vision.Projects[display.ProjectNumber];
						cam = project.get_Cameras(display.CurrentCamera);

						if ((cam != null) &&
							display.ShowLive &&
							!display.SuspendNewVideo &&
							cam.IsLocalCamera)
						{
							result = true;
							break;
						}

					}
				}

				return result;
			}
		}

		public bool HasLocalCameraDisplay { get { return m_hasLocalCameraDisplay; } }

		public ctlVideoDisplay Primary
		{
			get	
			{
				// Linear search by ID; returns null when the primary ID is 0 or its display was
				// removed.
				for (int i = 0; i < m_displays.Count; i++)
				{
					if (m_displays[i].ID == m_primaryID)
						return m_displays[i];
				}

				return null;
			}

			set { m_primaryID = value.ID; }
		}
		#endregion

		#region Public Methods
		public void Add(ctlVideoDisplay videoDisplay)
		{
			LockAccess();

			// A display whose ID matches one already held is ignored, and the lock is released
			// before the early return.
			for (int i = 0; i < m_displays.Count; i++)
				if (videoDisplay.ID == m_displays[i].ID)
				{
					UnlockAccess();
					return;
				}

			m_displays.Add(videoDisplay);
			// The counter is incremented before assignment, so the first display added gets ID 1.
			CVideoDisplays.m_ID++;
			videoDisplay.ID = CVideoDisplays.m_ID;
			videoDisplay.Vision = m_vision;
			videoDisplay.VideoDisplays = this;
			try
			{
				UpdateLocalCameraDisplay();
			}
			finally
			{
				UnlockAccess();
			}
		}

		public virtual IEnumerator	GetEnumerator()
		{
			IEnumerator tmpEnum = (IEnumerator)m_displays.GetEnumerator();
			return tmpEnum;
		}

		public ctlVideoDisplay  GetDisplayByID(int displayID)
		{
			int i;
			ctlVideoDisplay display = null;

			for (i = 0; i < m_displays.Count; i++)
			{
				display = m_displays[i];
				if (display.ID == displayID)
					return display;
			}

			return null;
		}

		public bool IsLiveCamera(int projectNumber, int cameraNumber)
		{
			ctlVideoDisplay tmpDisplay = null;

			// Camera 0 is never live.
			if (cameraNumber == 0)
				return false;


			foreach (var tmpControl in m_displays)
			{
				tmpDisplay = tmpControl;
				if (tmpDisplay.VideoEnabled &&
					(tmpDisplay.ProjectNumber == projectNumber) &&
					(tmpDisplay.CurrentCamera == cameraNumber) &&
					tmpDisplay.ShowLive &&
					!tmpDisplay.SuspendNewVideo)
					return true;
			}
			
			return false;
		}


		public void	LockAccess()
		{
			m_accessMutex.WaitOne();
		}

		public void  RefreshVideo(int ID)
		{
			ctlVideoDisplay display = null;

			display = GetDisplayByID(ID);

			if (display != null)
				display.RefreshVideo = true;
		}

		public void	Remove(int ID)
		{
			LockAccess();

			for (int i = 0; i < m_displays.Count; i++)
				if(m_displays[i].ID == ID)
				{
					m_displays.RemoveAt(i);
					// Clearing the primary ID makes Primary return null instead of pointing at a
					// removed display.
					if (m_primaryID == ID)
						m_primaryID = 0;
					break;
				}
			try
			{
				UpdateLocalCameraDisplay();
			}
			finally
			{
				UnlockAccess();
			}
		}

		public void RestorePrimary()
		{
			// A single saved slot; restoring the ID of a display removed in between leaves Primary
			// null.
			m_primaryID = m_savedPrimaryID;
		}

		public void RestoreSuspended()
		{
			ctlVideoDisplay display = null;

			foreach (var item in m_displays)
			{
				display = item;
				display.RestoreSuspendNewVideo();
			}
		}

		public void SavePrimary()
		{
			m_savedPrimaryID = m_primaryID;
		}

		public void	SaveSuspended()
		{
			ctlVideoDisplay display = null;

			foreach (var item in m_displays)
			{
				display = item;
				display.SaveSuspendNewVideo();
			}
		}

		public void  SetExternalDisplay(int hwnd, int displayWidth, int displayHeight, double zoom, ref int displayID)
		{
			ctlVideoDisplay display = null;

			// displayID is in/out: an unknown or non-positive ID creates a new live display on the
			// project's first used camera and writes back its new ID.
			if (displayID > 0)
			{
				display = GetDisplayByID(displayID);
				if (display == null)
					displayID = 0;
			}

			if (displayID <= 0)
			{
				display = new ctlVideoDisplay();
				Add(display);
				displayID = display.ID;
				display.Vision = m_vision;
				display.CurrentCamera = m_vision.GetFirstCameraUsedInProject();
				display.ShowLive = true;
			}

			display.SetExternalHwnd(hwnd, displayWidth, displayHeight, zoom);
		}

		public void  SetCamera(int displayID, int cameraNumber)
		{
			ctlVideoDisplay display = null;

			display = GetDisplayByID(displayID);
			if (display != null)
				display.Camera = cameraNumber;
		}
		  
		public void  SetGraphicsEnabled(int displayID, [MarshalAs(UnmanagedType.U1)] bool graphicsEnabled)
		{
			ctlVideoDisplay display = null;

			display = GetDisplayByID(displayID);
			
			if (display != null)
				display.GraphicsEnabled = graphicsEnabled;
		}

		/// <summary>
		/// Compares physical camera numbers, so a ShowLiveCV display in another project that shows
		/// the same physical camera is also notified; its current sequence is cleared.
		/// </summary>
		public void  SetNewLiveVideoReady(int projectNumber, int cameraNumber)
		{
			ctlVideoDisplay display = null;
			int i;
			CVisionProject proj = null;

			proj = m_vision.Projects[projectNumber];

			int physCameraNumber = proj.GetPhysCameraNumber(cameraNumber);

			for (i = 0; i < m_displays.Count; i++)
			{
				display = m_displays[i];
				if (display.VideoEnabled &&
					!display.SuspendNewVideo &&
					display.ShowLive)
				{
					proj = m_vision.Projects[display.ProjectNumber];
					int chkPhysCameraNumber = proj.GetPhysCameraNumber(display.CurrentCamera);

					if ((display.ProjectNumber == projectNumber) ||
						(display.ShowLiveCV))
					{
						if (chkPhysCameraNumber == physCameraNumber)
						{
							display.NewVideoReady = true;
							if (display.ShowLiveCV)
								display.CurrentSequence = null;
						}
					}
				}
			}

		}

		public void  SetNewVideoReady(int projectNumber, int cameraNumber)
		{
			ctlVideoDisplay display = null;
			int i;

			for (i = 0; i < m_displays.Count; i++)
			{
				display = m_displays[i];
				// Needs an exact project and camera match but, unlike SetNewLiveVideoReady, does
				// not require ShowLive.
				if (display.VideoEnabled &&
					!display.SuspendNewVideo &&
					(display.ProjectNumber == projectNumber) &&
					(display.CurrentCamera == cameraNumber))
				{
					display.NewVideoReady = true;
				}
			}
		}

		public void  SetShowLive(int projectNumber, int seqNumber, [MarshalAs(UnmanagedType.U1)] bool showLive)
		{
			int i;
			ctlVideoDisplay display = null;

			for(i =0; i < m_displays.Count; i++)
			{
				display = m_displays[i];
				// CanDisplay is asked with camera 0, so matching is by project and sequence only.
				if (display.CanDisplay(projectNumber, 0, seqNumber))
					display.ShowLive = showLive;
			}
		}

		public void	SetSuspended(int projectNumber, int seqNumber, [MarshalAs(UnmanagedType.U1)] bool suspended)
		{
			int i;
			ctlVideoDisplay display = null;

			for(i =0; i < m_displays.Count; i++)
			{
				display = m_displays[i];
				if (display.CanDisplay(projectNumber, 0, seqNumber))
					display.SuspendNewVideo = suspended;
			}
		}

		public void	SetPaintBlack(int projectNumber, int seqNumber, [MarshalAs(UnmanagedType.U1)] bool paintBlack)
		{
			int i;
			ctlVideoDisplay display = null;

			for(i =0; i < m_displays.Count; i++)
			{
				display = m_displays[i];
				if (display.CanDisplay(projectNumber, 0, seqNumber))
					display.PaintBlackVideo = paintBlack;
			}
		}

		public void  SetVideoEnabled(int displayID, [MarshalAs(UnmanagedType.U1)] bool videoEnabled)
		{
			ctlVideoDisplay display = null;

			display = GetDisplayByID(displayID);
			if (display != null)
				display.VideoEnabled = videoEnabled;
		}

		public void	UnlockAccess()
		{
			m_accessMutex.ReleaseMutex();
		}

		public void UpdateLocalCameraDisplay()
		{
			ctlVideoDisplay display = null;
			bool hasLocalCameras = m_vision.HasLocalCameras;

			m_hasLocalCameraDisplay = false;
			foreach (var item in m_displays)
			{
				display = item;
				// In CVSlave mode any enabled display counts; otherwise camera 0 counts when the
				// vision has local cameras, and a positive camera counts only if it is local.
				if(beldaNor.Utils.CVSlave)
				{
					if(display.VideoEnabled)
					{
						m_hasLocalCameraDisplay = true;
						break;
					}
				}
				else if (display.VideoEnabled)
				{
					if (((display.Camera == 0) && hasLocalCameras) ||
						((display.Camera > 0) && m_vision.Cameras[display.Camera].IsLocalCamera))
					{
						m_hasLocalCameraDisplay = true;
						break;
					}
				}
			}
		}

		#endregion
	}
}

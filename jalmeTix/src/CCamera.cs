/*
 * Models one camera as a front end that forwards video, grab and white-balance calls to a network
 * camera object, a local camera object or the shared vision server interface. The choice depends
 * on the camera type, the virtual flag and the vision server mode. Setting Type releases whichever
 * backend no longer fits and creates the missing one, so Type must be set before members that read
 * LocalCamera or NetworkCamera. CCameras keeps an ordered list whose one-based index matches each
 * camera's CameraNumber, and copies its Vision reference into each camera at Add time. StartGrab
 * sets a grab-in-cycle flag that the next picture-taking GetVideo turns into GrabComplete.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;
using System.Runtime.InteropServices;

namespace jalmeTix
{
	public class CCamera 
	{
		public CCameraDef		CameraDef;
		public string			CameraID;
		public int				CameraNumber;
		public IPAddress		InterfaceIPAddress;
		public string			IPAddress;
		public string       	IPMask;
		public bool				IsVirtual;
		public CLocalCamera		LocalCamera;
		public string			MACAddress;
		public string			Name;
		public CNetworkCamera	NetworkCamera;
		public beldaNor.SSupportVersions	SupportedVersions;
		public CVision			Vision;

		private	bool			m_changed;
		private	double			m_focalLenX;
		private double			m_focalLenY;
		private	bool			m_grabComplete;
		private	bool			m_grabInCycle;
		private EImageSize		m_imageSize;
		private ECameraInterfaces	m_interface;
		private string			m_model;
		private bool    		m_notCommitted;
		private int				m_pcCamIndex;
		private	bool			m_showLive;
		private	bool			m_supportsCodeReader;
		private	bool			m_supportsOCR;
		private	ECameraTypes	m_type;

		public	CCamera()
		{
			m_changed = false;
			// Default focal lengths; FocalLenU and FocalLenV divide them by CameraDef.PixelSize
			// and scale by 1000.
			m_focalLenX = 25.0;
			m_focalLenY = 25.0;
			m_grabComplete = false;
			m_grabInCycle = false;
			m_model = "";
			m_pcCamIndex = 0;
			m_showLive = false;
			IPAddress		= "";
			IsVirtual		= false;
			LocalCamera		= null;
			NetworkCamera	= null;
			SupportedVersions = new beldaNor.SSupportVersions(true);
			m_notCommitted = false;
		}

		#region Properties

		public bool		Changed { get { return m_changed; } set { m_changed = value; } }
		
		/// <summary>
		/// Only a non-virtual CompactVision camera reports a real connection state; local and
		/// virtual cameras count as connected.
		/// </summary>
		public bool		Connected{get{bool connected; if(IsNetworkCamera && !IsVirtual) connected = NetworkCamera.Connected; else connected = true; return connected;}}
		/// <summary>
		/// Virtual cameras always exist; otherwise the matching backend decides, so LocalCamera
		/// must already be created for PC cameras.
		/// </summary>
		public bool		Exists {	get {	bool exists; if (IsVirtual) exists = true; else if (IsNetworkCamera) exists = NetworkCamera.Exists; else exists = LocalCamera.Active; return exists; } }
		/// <summary>
		/// Example: FocalLenX 25.0 with a PixelSize of 5.0 gives (25.0 / 5.0) * 1000 = 5000.
		/// </summary>
		public double	FocalLenU {	get {	double pixelSize = CameraDef.PixelSize; double focalLen = (m_focalLenX / pixelSize) * 1000; return focalLen; }	}

		public double FocalLenV
		{
			get
			{
				double pixelSize = CameraDef.PixelSize;

				double focalLen = (m_focalLenY / pixelSize) * 1000;
				return focalLen;
			}
		}
		public double	FocalLenX{	get{ return m_focalLenX; } set{ m_focalLenX = value; } }
		public double	FocalLenY{	get{ return m_focalLenY; } set{ m_focalLenY = value; } }
     
		public bool		GrabComplete	{ get { return m_grabComplete; } set { m_grabComplete = value; } }
		public bool		GrabInCycle		{ get { return m_grabInCycle; } set { m_grabInCycle = value; } }

		/// <summary>
		/// Non-network cameras take the first branch and CompactVision cameras the second, so
		/// brightness is reported as available for every camera.
		/// </summary>
		public bool HasBrightness
		{
            get
            {
                bool result = false;
                if (!IsNetworkCamera)
                    result = true;
                else
                    result = Type == ECameraTypes.CompactVision ? true : false;

                return result;
            }
		}

		public bool HasContrast
		{
            get
            {
                bool result = false;
                if (!IsNetworkCamera)
                    result = true;
                else
                    result = Type == ECameraTypes.CompactVision ? true : false;

                return result;
            }
		}

		/// <summary>
		/// Both branches give false, so no camera type reports gain/offset.
		/// </summary>
		public bool HasGainOffset
		{
            get
            {
                bool result = false;
                if (!IsNetworkCamera)
                    result = false;
                else
                    result = false;

                return result;
            }
		}

		public bool HasHueSaturation
		{
            get
            {
               // Needs CameraDef to be set; network cameras never report hue/saturation, even in
               // color.
               bool result = (!IsNetworkCamera && CameraDef.IsColor) ? true : false;
               return result;
            }
		}


		public EImageSize ImageSize
		{
			get {return m_imageSize;}
			// Vision turns the enum into a width and height, which go to the local backend if
			// present, otherwise the network one; a virtual camera holds both and uses its local
			// one.
			set
			{
				int width = 0, height = 0;

				m_imageSize = value;
                Vision.GetImageSizeResolution(m_imageSize, ref width, ref height);

                if (LocalCamera != null)
                    LocalCamera.SetResolution(width, height);
                else if (NetworkCamera != null)
                    NetworkCamera.SetResolution(width, height);
			}
		}

		public ECameraInterfaces Interface
		{
			get { return m_interface; }
			set { m_interface = value; }
		}

		/// <summary>
		/// A virtual CompactVision camera counts as local here and as network for IsNetworkCamera,
		/// but not for IsRealNetworkCamera, which excludes virtual cameras.
		/// </summary>
		public bool		IsLocalCamera		{get { bool isLocal; if ((m_type == ECameraTypes.PCVision) || IsVirtual) isLocal = true; else isLocal = false; return isLocal; }}
		public bool		IsNetworkCamera{get{ return (m_type == ECameraTypes.CompactVision) ? true : false; }}
		public bool		IsRealNetworkCamera	{get { bool isNetwork; if (IsVirtual) isNetwork = false; else isNetwork = (m_type == ECameraTypes.CompactVision) ? true : false; return isNetwork;}}
		/// <summary>
		/// Maps the sensor width onto a standard size: 1920 falls in (1600, 2048] and yields
		/// Size2048x1536, 1280 yields Size1280x1024, and 640 or less yields Size640x480.
		/// </summary>
		public EImageSize MaxImageSize
		{
			get
			{
				EImageSize maxImageSize;
				int width = CameraDef.VideoWidth;

				if (width > 3600)
                    maxImageSize = EImageSize.Size3664x2748;
				else if (width > 2048)
                    maxImageSize = EImageSize.Size2560x1920;
				else if (width > 1600)
                    maxImageSize = EImageSize.Size2048x1536;
				else if (width > 1280)
                    maxImageSize = EImageSize.Size1600x1200;
				else if (width > 1024)
                    maxImageSize = EImageSize.Size1280x1024;
				else if (width > 800)
                    maxImageSize = EImageSize.Size1024x768;
				else if (width > 640)
                    maxImageSize = EImageSize.Size800x600;
				else
                    maxImageSize = EImageSize.Size640x480;

				return maxImageSize;
			}
		}

		public string Model
		{
			get 
			{
				string model; 
				// A null or empty model is shown as "Offline".
				if(string.IsNullOrEmpty(m_model))
					model = "Offline";
				else
					model = m_model; 
				return model;
			}
			set{m_model = value;}
		}

		public bool NotCommitted
		{
            get { return m_notCommitted; }
            set { m_notCommitted = value; }
		}

		public int PCCamIndex
		{
			get { return m_pcCamIndex; }
			set { m_pcCamIndex = value; }
		}

		public string SerialNumber
		{
			get
			{
				string serialNumber = "";

				// Virtual cameras read the serial number from their local backend.
				if (IsRealNetworkCamera)
					serialNumber = NetworkCamera.SerialNumber;
				else
					serialNumber = LocalCamera.SerialNumber;

				return serialNumber;
			}
		}

		public bool		ShowLive
		{
			get { return m_showLive; }
			set { m_showLive = value; }
		}
		
		public bool		SupportsCodeReader { get { return m_supportsCodeReader; } set { m_supportsCodeReader = value; } }
		public bool		SupportsOCR { get { return m_supportsOCR; } set { m_supportsOCR = value; } }

		public ECameraTypes	Type
		{
			get { return m_type; }
			set
			{
				m_type = value;
				// Leaving PCVision shuts down and disposes the local backend, except for virtual
				// cameras, which keep it for local image handling.
				if ((m_type == ECameraTypes.PCVision) == false && !IsVirtual && (LocalCamera != null))
				{
					LocalCamera.Shutdown();
					IDisposable localCamDispose = LocalCamera as IDisposable;
					if (localCamDispose != null)
					{
						localCamDispose.Dispose();
						localCamDispose = null;
					}
					LocalCamera   = null;
				}

				// Any type other than CompactVision drops the network backend after disconnecting
				// it.
				if (m_type != ECameraTypes.CompactVision && NetworkCamera != null)
				{
					NetworkCamera.Disconnect();
					IDisposable networkCamDispose = NetworkCamera as IDisposable;
					if (networkCamDispose != null)
					{
						networkCamDispose.Dispose();
						networkCamDispose = null;
					}
					NetworkCamera = null;
				}

				// The support flags are only set when a local backend is newly created; setting
				// PCVision again with one present leaves them unchanged.
				if ((m_type == ECameraTypes.PCVision) && LocalCamera == null)
                {
					m_supportsCodeReader = true;
					m_supportsOCR = true;
					LocalCamera = new CLocalCamera(this);
                }
				else if (m_type != ECameraTypes.PCVision && NetworkCamera == null)
                {
					// A virtual non-PC camera gets a local backend as well as the network object
					// created just below.
					if(IsVirtual)
					{
						if (LocalCamera == null)
							LocalCamera = new CLocalCamera(this);
						m_supportsCodeReader = true;
						m_supportsOCR = true;
					}
					NetworkCamera = new CNetworkCamera(this);
                }
			}
		}

		public string TypeName 
		{
			get
			{ 
				string typeName = null; 
				// Every type other than CompactVision is named "PC Vision".
				switch (m_type)
				{ 
					case ECameraTypes.CompactVision : 
						typeName = "Compact Vision"; 
						break; 
					default : 
						typeName = "PC Vision"; 
						break; 
				} 

				return typeName; 
			} 
			// Writes m_type directly, so unlike Type no backend is created or released.
			set
			{m_type = CVision.GetCameraTypeFromName(value);} 
		}
		public int	    VideoHeight		  
		{
			get 
			{ 
				int height; 
				// Virtual cameras report the local backend's height, even for network types.
				if (IsRealNetworkCamera) 
					height = NetworkCamera.VideoHeight; 
				else 
					height = LocalCamera.VideoHeight; 
				
				return height;
			}
		}
		public int VideoWidth
		{
			get
			{
				int width;

				if (IsRealNetworkCamera) 
					width = NetworkCamera.VideoWidth;
				else
					width = LocalCamera.VideoWidth; 
				
				return width;
			} 
		}
		#endregion

		#region Public Methods

		public void Configure()
		{
			// Types other than these two are ignored; a virtual CompactVision camera configures
			// its network object.
			switch(m_type)
			{
			case ECameraTypes.PCVision:
				{
					LocalCamera.Configure();
				}break;
			case ECameraTypes.CompactVision:
				{
					NetworkCamera.Configure();
				}break;
			}
		}

		public static string GetTranslatedTypeName(ECameraTypes cameraType)
		{
			string typeName = null;
			int messageNumber = 0;

			// The message numbers are caption IDs passed to CCaptions.GetCaption; unmatched types
			// return "Unknown" without a lookup.
			switch (cameraType)
			{
				case ECameraTypes.PCVision:
					messageNumber = 1677;
					break;
				case ECameraTypes.CompactVision:
					messageNumber = 1678;
					break;
				default:
					messageNumber = 0;
					break;
			}

			if (messageNumber > 0) 
				typeName = beldaNor.CCaptions.GetCaption(messageNumber);
			else
				typeName = "Unknown";
			
			return typeName;
		}

		public int	GetVideo(int projectNumber, string seqName, [MarshalAs(UnmanagedType.U1)] bool takePicture, int displayWidth, int displayHeight, int xOffset, int yOffset, double zoom, [MarshalAs(UnmanagedType.U1)] bool showColor, byte[] data)
		{
			int result;

			// Real network cameras grab themselves; local and virtual cameras go through the
			// server interface, identified by CameraNumber.
			if(IsRealNetworkCamera)
				result = NetworkCamera.GetVideo(seqName, takePicture, displayWidth, displayHeight, xOffset, yOffset, zoom, showColor, data);
			else
				result = Vision.ServerIF.GetVideo(projectNumber, 0, CameraNumber, seqName, takePicture, displayWidth, displayHeight, xOffset, yOffset, zoom, showColor, data);

			// A picture-taking call closes the cycle opened by StartGrab whatever result it
			// returns; live frames without takePicture leave the flags alone.
			if (m_grabInCycle && takePicture)
			{
				m_grabInCycle = false;
				m_grabComplete = true;
			}

			return result;
		}

		public int CalcWhiteBalance(ref int redGain, ref int greenGain, ref int blueGain)
		{
			int result = 0;
			// Routing: real network cameras first, then the server interface when not in server
			// mode, else the local backend. The gains are filled in through ref by whichever path
			// runs.
			if (IsRealNetworkCamera)
				result = NetworkCamera.CalcWhiteBalance(ref redGain, ref greenGain, ref blueGain);
			else if (!Vision.ServerMode) 
				result = Vision.ServerIF.CalcWhiteBalance(CameraNumber, ref redGain, ref greenGain, ref blueGain);
			else
				result = LocalCamera.CalcWhiteBalance(ref redGain, ref greenGain, ref blueGain);

			return result;
		}

		public int CalcWhiteBalanceEx(int mode, ref int redGain, ref int greenGain, ref int blueGain)
		{
			int result = 0;
			if (IsRealNetworkCamera)
				result = NetworkCamera.CalcWhiteBalanceEx(mode, ref redGain, ref greenGain, ref blueGain);
			else if (!Vision.ServerMode)
				result = Vision.ServerIF.CalcWhiteBalanceEx(CameraNumber, mode, ref redGain, ref greenGain, ref blueGain);
			else
				result = LocalCamera.CalcWhiteBalanceEx(mode, ref redGain, ref greenGain, ref blueGain);

			return result;
		}

		public int	GetWhiteBalance(ref int redGain, ref int greenGain, ref int blueGain)
		{
			int result = 0;
			// Checks server mode first, unlike the other white-balance methods: in server mode a
			// real network camera, or a missing local backend, returns 0 with the gains untouched.
			if (!Vision.ServerMode)
			{
				if (IsRealNetworkCamera)
					result = NetworkCamera.GetWhiteBalance(ref redGain, ref greenGain, ref blueGain);
				else
					result = Vision.ServerIF.GetWhiteBalance(CameraNumber, ref redGain, ref greenGain, ref blueGain);
			}
			else if ((LocalCamera != null) && !IsRealNetworkCamera)
				result = LocalCamera.GetWhiteBalance(ref redGain, ref greenGain, ref blueGain);

			return result;
		}

		public int SetWhiteBalance(int redGain, int greenGain, int blueGain)
		{
			int result = 0;

			if (IsRealNetworkCamera)
				result = NetworkCamera.SetWhiteBalance(redGain, greenGain, blueGain);
			else if (!Vision.ServerMode)
				result = Vision.ServerIF.SetWhiteBalance(CameraNumber, redGain, greenGain, blueGain);
			else
				result = LocalCamera.SetWhiteBalance(redGain, greenGain, blueGain);

			return result;
		}

        public int StartGrab(int projectNumber, string seqName)
		{
			int retCode = 0;

			if (IsRealNetworkCamera)
				retCode = NetworkCamera.StartAsyncGrab(seqName);
			else
				retCode = Vision.ServerIF.StartAsyncGrab(projectNumber, seqName, CameraNumber);

			// Zero is treated as success and arms the grab cycle; a non-zero code leaves
			// GrabInCycle unchanged.
			if (retCode == 0)
				m_grabInCycle = true;

			return retCode;
		}
		#endregion
	}

	public class CCameras 
	{
		#region Public Variables

		public CVision Vision;
		
		#endregion

		#region Private Variables
		private List<CCamera>	m_cameras;
		#endregion

		public CCameras()
		{
			m_cameras = new List<CCamera>();
		}

		#region Properties

		/// <summary>
		/// One-based: with 3 cameras, index 1 returns m_cameras[0], while 0 or 4 return null
		/// instead of throwing.
		/// </summary>
		public CCamera this[int index]
		{
			get 
			{
				CCamera cam; 
				if (index > 0 && index <= m_cameras.Count)
				{
					index--; cam = m_cameras[index];
				}
				else
				{
					cam = null;
				}

				return cam;
			}
		}

		public int Count {get{int count = m_cameras.Count; return count;}}
		#endregion

		#region Public Methods

		public void AbortAllAcquires()
		{
			int i;

			for (i = 0; i < m_cameras.Count; i++)
			{
				// Only cameras with a local backend, including virtual ones, have acquisitions to
				// abort.
				if (!m_cameras[i].IsRealNetworkCamera && (m_cameras[i].LocalCamera != null))
					m_cameras[i].LocalCamera.AbortAcquire();
			}
		}

		public void	Add(CCamera newCamera)
		{
			m_cameras.Add(newCamera);
			newCamera.Vision = Vision;
			// The number equals the new count, so the first camera is 1, matching the one-based
			// indexer.
			newCamera.CameraNumber = m_cameras.Count;
		}
		
		public void	Delete(int index)
		{
			// Converts the one-based index; no range check, so an invalid index throws from the
			// list.
			index--;
			IDisposable cameraDispose = m_cameras[index] as IDisposable;
			if (cameraDispose != null)
			{
				cameraDispose.Dispose();
				cameraDispose = null;
			}
			m_cameras.RemoveAt(index);

			// Renumbers so CameraNumber stays equal to position + 1: deleting camera 2 of 4 leaves
			// cameras numbered 1, 2, 3.
			for (int i = 0; i < m_cameras.Count; i++)
				m_cameras[i].CameraNumber = i + 1;
		}

		public void RemoveAll()
		{
			IDisposable cameraDispose;
			for (int i = 0; i < m_cameras.Count; i++)
			{
				cameraDispose = m_cameras[i] as IDisposable;
				if (cameraDispose != null)
				{
					cameraDispose.Dispose();
					cameraDispose = null;
				}
			}
			m_cameras.Clear();
		}

		#endregion
	}
}

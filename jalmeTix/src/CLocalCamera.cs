using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace jalmeTix
{
	/// <summary>
	/// A local (PC) camera. Cameras are devices that can't be had here: this camera is a plain
	/// stand-in that "grabs" by loading an image file, so a snapshot yields real pixels. The file is
	/// named by the machine setting Vision\Camera&lt;number&gt;ImageFile, else Vision\CameraImageFile;
	/// with neither the camera is not found (not Active).
	/// </summary>
	public partial class CLocalCamera
	{
		//---- Public declarations ------------------------------------------------
		
		public class SGrabParams
		{
			public int Brightness;
			public int Contrast;
			public int ExposureTime;
			public int ExposureDelay;
			public int StrobeTime;
			public int StrobeDelay;
			public int VideoWidth;
			public int VideoHeight;
			public bool HDRMode;
		}

		//----- Member variables ---------------------------------------------------

		public bool Active;
		public CCamera Camera;
		public SImageBuffer GrabImageBuffer;
		public SImageBuffer[] ImageBuffers;
		public CVision Vision;
		
		static int DEFAULT_EXPTIME = 3000;
		static int MAX_USER_EXPTIME = 500000;
		static int MAX_EXPTIME = 4000000;
		static int MAX_XFERTIME = 4000000;

		int m_redGain;
		int m_greenGain;
		int m_blueGain;

		int m_brightness;

		CCalib m_calib;
		int m_contrast;
		int m_defaultBrightness, m_defaultContrast, m_defaultHue, m_defaultSaturation;
		int m_delayAfterArmStrobe;

		unsafe _EIL_GRAB_HANDLE* m_eilHandle;
		int m_eilHWTriggerMode;
		int m_eilTriggerMode;

		int m_exposureDelay;
		int m_exposureTime;
		
		bool m_forceParamSetting;

		int m_gain;

		unsafe _EIL_IMG* m_grabImage;
		EImageColor m_grabImageColor;
		bool m_grabInCycle;
		unsafe CCameraGrabLib* m_grabLib;
		Mutex m_grabMutex;

		unsafe _HDR_IMG* m_hdrImages;
		int m_hue;
		bool m_isHDRGrab;
		int m_lastExposureTime;
		int m_maxVideoWidth, m_maxVideoHeight;
		unsafe sbyte* m_name;

		int m_offset;

		int m_saturation;
		unsafe sbyte* m_serialNumber;
		int m_strobeDelay;

		bool m_strobeInCycle;
		bool m_strobeIsArmed;
		int m_strobeTime;
		
		int m_triggerDebounce;
		ETriggerMode m_triggerMode;

		int m_videoHeight, m_videoWidth;

		string m_imageFile;

		//----- Constructor and destructor -----------------------------------------
		
		public unsafe CLocalCamera(CCamera camera)
		{
			Active = false;
			Camera = camera;
			Vision = camera.Vision;
			GrabImageBuffer = null;
			ImageBuffers = new SImageBuffer[3];
			for (int i = 0; i < 3; i++)
				ImageBuffers[i] = new SImageBuffer();
			m_calib = null;
			m_delayAfterArmStrobe = beldaNor.Utils.GetMachineRegistryValue("Vision", "DelayAfterArmStrobe", 0);
			m_eilHandle = null;
			m_exposureDelay = 0;
			m_exposureTime = 0;
			m_forceParamSetting = false;
			m_grabInCycle = false;
			m_grabLib = null;
			m_grabMutex = new Mutex();
			m_hdrImages = null;
			m_isHDRGrab = false;
			m_lastExposureTime = 0;
			m_name = null;
			// Gain 64 is the neutral factor that CalcWhiteBalance treats as unity.
			m_redGain = 64;
			m_greenGain = 64;
			m_blueGain = 64;
			m_serialNumber = null;
			m_strobeInCycle = false;
			m_strobeIsArmed = false;
			m_strobeTime = 0;
			m_strobeDelay = 0;
			m_triggerDebounce = 0;
			Camera.SupportedVersions.SetAllSupported(true);
		}

		public int DefaultBrightness
		{
			get { return m_defaultBrightness; }
		}

		public int DefaultContrast
		{
			get { return m_defaultContrast; }
		}

		public int DefaultHue
		{
			get { return m_defaultHue; }
		}

		public int DefaultSaturation
		{
			get { return m_defaultSaturation; }
		}

		/// <summary>
		/// Done, or armed while a strobed grab waits for its trigger, or busy while a grab runs.
		/// </summary>
		public int AcquireState
		{
			get
			{
				if (!m_grabInCycle)
					return CVisAcquireStates.eAcqDone;
				return m_strobeIsArmed ? CVisAcquireStates.eAcqArmed : CVisAcquireStates.eAcqBusy;
			}
		}

		/// <summary>
		/// The stand-in's image is there as soon as the grab starts, so a started grab is complete.
		/// </summary>
		public bool GrabComplete
		{
			get { return true; }
		}

		public bool GrabInCycle
		{
			get { return m_grabInCycle; }
		}

		public unsafe string SerialNumber
		{
			get 
			{
				string str = null;
				// The unmanaged serial-number buffer must hold a null-terminated string.
				str = new string(m_serialNumber);
				return str;
			}
		}

		public int VideoHeight
		{
			get { return m_videoHeight; }
			set { m_videoHeight = value; }
		}

		public int VideoWidth
		{
			get { return m_videoWidth; }
			set { m_videoWidth = value; }
		}

		//---- Function section ----------------------------------------------------

		public unsafe int CalcWhiteBalance(ref int redGain, ref int greenGain, ref int blueGain)
		{
			int err;
			double blueVal, greenVal;
			int i, pixCount;
			double redVal;
			double aspectRatio, blueFact, greenFact, redFact;
			int* pnColorImage = null;
			CVisionProject project = null;

			err = 0;
			pnColorImage = null;
			aspectRatio = 1.0;
			greenFact = 0.0;
			redFact = 0.0;
			blueFact = 0.0;

			// A virtual or inactive camera reports zero gains and returns 0 without grabbing.
			if ((Camera.IsVirtual) || !Active)
			{
				blueGain = 0;
				greenGain = 0;
				redGain = 0;
			}
			else
			{
				// White balance is always measured with the first vision project and snapshot
				// index 0.
				project = Camera.Vision.Projects[0];

				// Do a snapshot with the white balance factors at a fixed value of 64.
				// This should provide the raw image values.

				err = SetWhiteBalance(64, 64, 64);
				if (err == 0)
					err = project.Snapshot(Camera, 0, EImageColor.All, null, null, false);

				// Extract the average color values

				if (err == 0)
				{
					CImageMivolix* bufMivolix = project.GetEILColorImageBuffer(Camera, 0);
					pixCount = Module1.gj(bufMivolix) * Module1.gh(bufMivolix);
					// Buffer holds one int per pixel of the colour image. It is freed only when
					// the extraction call returns 0.
					pnColorImage = (int*)Module1.@new((uint)(pixCount * sizeof(int)));
					err = Module1.gf(bufMivolix, pnColorImage);
					if (err == 0)
					{
						redFact = greenFact = blueFact = 0;
						redVal = greenVal = blueVal = 0;
						for (i = 0; i < pixCount; i++)
						{
							// Each pixel packs red in bits 16-23, green in bits 8-15 and blue in
							// bits 0-7. The top byte is masked off.
							var colorVal = pnColorImage[i] & 0xffffff;
							redVal += (colorVal & 0xff0000) >> 16;
							greenVal += (colorVal & 0xff00) >> 8;
							blueVal += colorVal & 0xff;
						}
						Module1.delete(pnColorImage);

						// Calculate the relative histogram color content
						redFact = (double)redVal / pixCount;
						greenFact = (double)greenVal / pixCount;
						blueFact = (double)blueVal / pixCount;

						// Gains scale red and blue so their mean matches green, with green held at
						// 64. Example: green mean 120 and red mean 80 give a red gain of 120 / 80
						// * 64 = 96. A zero mean leaves that factor at 0.
						if (redFact > 0.0)
							redFact = (greenFact / redFact) * 64.0;
						if (blueFact > 0.0)
							blueFact = (greenFact / blueFact) * 64.0;
						greenFact = 64.0;

						// Correct possible overflow
						double fmax = (redFact > blueFact) ? redFact : blueFact;
						if (fmax > 255.0)
						{
							aspectRatio = 255.0 / fmax;

							redFact = (int)(redFact * aspectRatio);
							greenFact = (int)(greenFact * aspectRatio);
							blueFact = (int)(blueFact * aspectRatio);
						}
					}
				}

				// Re-Snapshot the project with the new factors
				if (err == 0)
					err = SetWhiteBalance((int)redFact, (int)greenFact, (int)blueFact);
				if (err == 0)
					err = project.Snapshot(Camera, 0, EImageColor.All, null, null, false);
				if (err == 0)
				{
					redGain = (int)redFact;
					greenGain = (int)greenFact;
					blueGain = (int)blueFact;
				}	

				if (err != 0)
					err = Vision.LogError(err, "CLocalCamera::CalcWhiteBalance");
			}

			return err;
		}

		public void Configure()
		{
			frmConfigGigECamera dlgConfigCam = null;

			beldaNor.Utils.SetCursor(Cursors.WaitCursor);
			dlgConfigCam = new frmConfigGigECamera(this);
			dlgConfigCam.ShowDialog();
		}

		/// <summary>
		/// Blocks until the grab mutex is free. Each call must be paired with UnlockGrab on the
		/// same thread, because a Mutex is owned by the thread that acquired it.
		/// </summary>
		public void LockGrab()
		{
			m_grabMutex.WaitOne();
		}

		public int SetExposureTime(int time)
		{
			return SetExposureTime(time, true);
		}

		/// <summary>
		/// Exposure and finish run in order. Finish is skipped if exposure fails, and the first
		/// error is returned.
		/// </summary>
		public int Snapshot(SImageBuffer imageBuffer, EImageColor imageColor, CCalib calib, SGrabParams grabParams)
		{
			int err = 0;

			err = SnapshotExposure(imageBuffer, imageColor, calib, grabParams);
			if (err == 0)
				err = SnapshotFinish();

			return err;
		}

		public int AbortAcquire()
		{
			m_grabInCycle = false;
			m_strobeIsArmed = false;
			m_strobeInCycle = false;
			return 0;
		}

		/// <summary>
		/// Starts a strobed grab: the camera waits armed for its trigger. The stand-in has no
		/// trigger, so FinishGrab takes the image at once.
		/// </summary>
		public int ArmStrobe(SImageBuffer imageBuffer, EImageColor imageColor, CCalib calib, SGrabParams grabParams)
		{
			int err = SnapshotExposure(imageBuffer, imageColor, calib, grabParams);
			if (err == 0)
			{
				m_strobeIsArmed = true;
				m_strobeInCycle = true;
				if (m_delayAfterArmStrobe > 0)
					Thread.Sleep(m_delayAfterArmStrobe);
			}
			return err;
		}

		/// <summary>
		/// White balance modes only matter to a real camera; every mode measures as CalcWhiteBalance.
		/// </summary>
		public int CalcWhiteBalanceEx(int mode, ref int redGain, ref int greenGain, ref int blueGain)
		{
			return CalcWhiteBalance(ref redGain, ref greenGain, ref blueGain);
		}

		public void CloseCamera()
		{
			AbortAcquire();
			Active = false;
		}

		public int FinishGrab()
		{
			return SnapshotFinish();
		}

		public int GetWhiteBalance(ref int redGain, ref int greenGain, ref int blueGain)
		{
			redGain = m_redGain;
			greenGain = m_greenGain;
			blueGain = m_blueGain;
			return 0;
		}

		/// <summary>
		/// Opens the camera: finds the image file the stand-in hands out. The camera is Active
		/// when that file exists; a missing camera is no error here, its snapshots fail.
		/// </summary>
		public int Initialize()
		{
			m_imageFile = beldaNor.Utils.GetMachineRegistryValue("Vision", string.Format("Camera{0}ImageFile", Camera.CameraNumber), "");
			if (string.IsNullOrEmpty(m_imageFile))
				m_imageFile = beldaNor.Utils.GetMachineRegistryValue("Vision", "CameraImageFile", "");
			Active = !string.IsNullOrEmpty(m_imageFile) && File.Exists(m_imageFile);
			m_maxVideoWidth = m_videoWidth;
			m_maxVideoHeight = m_videoHeight;
			Vision.LogDebugMsg(string.Format("CLocalCamera::Initialize, camera = {0}, image file = {1}, active = {2}", Camera.CameraNumber, m_imageFile, Active));
			return 0;
		}

		public int SetBrightness(int value)
		{
			m_brightness = value;
			return 0;
		}

		public int SetContrast(int value)
		{
			m_contrast = value;
			return 0;
		}

		public int SetExposureDelay(int value)
		{
			m_exposureDelay = value;
			return 0;
		}

		/// <summary>
		/// Exposure times run from 1 us to 500 ms when set by the user, up to 4 s otherwise; any
		/// other time is rejected with 7509.
		/// </summary>
		public int SetExposureTime(int time, bool userSetting)
		{
			if (time < 1 || time > (userSetting ? MAX_USER_EXPTIME : MAX_EXPTIME))
				return 7509;
			m_exposureTime = time;
			m_lastExposureTime = time;
			return 0;
		}

		public int SetGain(int value)
		{
			m_gain = value;
			return 0;
		}

		/// <summary>
		/// The stand-in has no network port; the new settings are kept in the camera list only.
		/// </summary>
		public int SetNetworkParams(string ipAddress, string ipMask, string ipGateway)
		{
			if (Vision.VisionProcessor != null)
				Vision.VisionProcessor.UpdateCameraNetworkSettings(Camera.CameraID, ipAddress, ipMask, ipGateway);
			return 0;
		}

		public int SetOffset(int value)
		{
			m_offset = value;
			return 0;
		}

		public int SetResolution(int width, int height)
		{
			m_videoWidth = width;
			m_videoHeight = height;
			return 0;
		}

		public int SetStrobeDelay(int value)
		{
			m_strobeDelay = value;
			return 0;
		}

		public int SetStrobeTime(int value)
		{
			m_strobeTime = value;
			return 0;
		}

		public int SetTriggerDebounce(int value)
		{
			m_triggerDebounce = value;
			return 0;
		}

		public int SetTriggerMode(ETriggerMode value)
		{
			m_triggerMode = value;
			return 0;
		}

		public int SetWhiteBalance(int redGain, int greenGain, int blueGain)
		{
			m_redGain = redGain;
			m_greenGain = greenGain;
			m_blueGain = blueGain;
			return 0;
		}

		public void Shutdown()
		{
			CloseCamera();
		}

		/// <summary>
		/// Starts the exposure into imageBuffer with the given settings (grabParams may be null).
		/// Fails with e_GIGEDRV_DEVICE_NOT_FOUND when the camera is not there.
		/// </summary>
		public int SnapshotExposure(SImageBuffer imageBuffer, EImageColor imageColor, CCalib calib, SGrabParams grabParams)
		{
			int err = 0;

			if (!Active)
				return Errors.e_GIGEDRV_DEVICE_NOT_FOUND;
			if (grabParams != null)
			{
				m_brightness = grabParams.Brightness;
				m_contrast = grabParams.Contrast;
				m_exposureDelay = grabParams.ExposureDelay;
				m_strobeTime = grabParams.StrobeTime;
				m_strobeDelay = grabParams.StrobeDelay;
				m_isHDRGrab = grabParams.HDRMode;
				if (grabParams.ExposureTime > 0)
					err = SetExposureTime(grabParams.ExposureTime, false);
				if (err == 0 && grabParams.VideoWidth > 0 && grabParams.VideoHeight > 0)
					err = SetResolution(grabParams.VideoWidth, grabParams.VideoHeight);
			}
			if (err == 0)
			{
				GrabImageBuffer = imageBuffer;
				m_grabImageColor = imageColor;
				m_calib = calib;
				m_strobeIsArmed = false;
				m_grabInCycle = true;
			}
			return err;
		}

		/// <summary>
		/// Transfers the exposed image: the image file is loaded into the grab buffer, at the
		/// camera's resolution.
		/// </summary>
		public int SnapshotFinish()
		{
			int err = 0;

			if (!m_grabInCycle)
				return 0;
			LockGrab();
			try
			{
				GrabImageBuffer.CheckSize(m_videoWidth, m_videoHeight);
				err = Vision.VisionProcessor.CheckMivolixError(GrabImageBuffer.LoadFile(m_imageFile, 1.0));
			}
			finally
			{
				m_grabInCycle = false;
				m_strobeIsArmed = false;
				m_strobeInCycle = false;
				UnlockGrab();
			}
			if (err != 0)
				err = Vision.LogError(err, "CLocalCamera::SnapshotFinish");
			return err;
		}

		/// <summary>
		/// Releasing from a thread that does not own the mutex throws ApplicationException.
		/// </summary>
		public void UnlockGrab()
		{
			m_grabMutex.ReleaseMutex();
		}
		
		//---- Private functions -----------------------------------------------------
		
		private int Reset()
		{
			int errCode = 0;

			Vision.LogDebugMsg(string.Format("CLocalCamera::Reset started, camera = {0}", Camera.CameraNumber));
			CloseCamera();
			errCode = Initialize();
			Vision.LogDebugMsg(string.Format("CLocalCamera::Reset done, camera = {0}, errCode = {1}", Camera.CameraNumber, errCode));
			return errCode;
		}
		
	}
}

/*
 * Represents one vision project. It holds the project's sequences, its calibrations, the map from
 * physical to project camera numbers and its image buffers, and it persists them in a key-value
 * .vis file written through CWBCommon, a binary .cax calibration file and a .stx statistics file.
 * Many paths branch on Utils.CVSlave and Vision.ServerMode: each chooses where files come from,
 * which GUID wins and whether work is sent on through ServerIF. Every image operation first
 * resolves a buffer with GetBuffer, and most of them wrap their work in that buffer's Lock/Unlock.
 * Sequence and calibration lookups are 1-based, and Load must fill the camera map before camera
 * lookups for a project other than 0.
 */
using beldaNor;
using jalmeTix;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
namespace jalmeTix
{
	/// <summary>
	/// Lookups by sequence, calibration and camera go through this class's own indexers and the
	/// get_ methods rather than straight to the lists, so that numbering stays 1-based throughout.
	/// </summary>
	public class CVisionProject : object
	{
		/// <summary>
		/// Sets defaults and creates the mutexes and lists. Only project 0 gets its camera map here
		/// and counts as valid at once; any other project leaves the map null and Valid false until
		/// Load runs.
		/// </summary>
		public CVisionProject(int projectNumber, CVision vision)
		{
			this.ProjectNumber = projectNumber;
			this.Vision = vision;
			this.ProjectCameraCount = 1;
			this.ProjectReadOnly = false;
			this.CalPlate = null;
			this.CVClientSupport = CNetworkCamera.EClientSupport.SupportsVG730;
			this.EventCount = 0;
			this.EventReply = "";
			this.EventReplyReady = false;
			this.HasVideoDisplay = false;
			this.LiveGrabComplete = false;
			this.NewVideoReady = false;
			this.SeqToDisplay = 0;
			this.StopLiveVideo = false;
			this.m_cvEventMutex = new Mutex();
			this.m_cvEventCmdMutex = new Mutex();
			this.m_videoStatusMutex = new Mutex();
			this.m_calibs = new List<CCalib>();
			this.m_cameras = new List<CCamera>();
			this.m_cameraLinkFrames = new List<CCameraLinkFrame>();
			this.m_changedAtRuntime = false;
			this.m_deletedAtRuntime = false;
			this.m_isEncrypted = false;
			this.m_loading = false;
			this.m_loadMutex = new Mutex();
			this.m_modelFilesToDelete = new List<string>();
			this.m_ocrEnabled = false;
			this.m_projectOpen = false;
			this.m_reloading = false;
			this.m_sequences = new List<CVisionSequence>();
			this.m_sortedCalNames = new List<string>();
			this.m_sortedSeqNames = new List<string>();
			this.m_valid = false;
			// Eleven project buffers are created. GetBuffer indexes this array directly, so a
			// buffer index must be between 1 and 10; for project 0 a camera number up to 10 is
			// used in place of 0.
			this.m_imageBuffers = new SImageBuffer[11];
			int i;
			for (i = 0; i < this.m_imageBuffers.Length; i++)
			{
				this.m_imageBuffers[i] = new SImageBuffer();
			}
			// Project 0 maps every physical camera to the same project number. Slot 0 is unused,
			// so the map covers cameras 1 to 6 under CVSlave and 1 to 16 otherwise.
			if (projectNumber == 0)
			{
				int cameraCount;
				if (Utils.CVSlave)
				{
					cameraCount = 7;
				}
				else
				{
					cameraCount = 17;
				}
				this.m_userProjectCameras = new int[cameraCount];
				for (i = 1; i < cameraCount; i++)
				{
					this.m_userProjectCameras[i] = i;
				}
				this.m_valid = true;
			}
			else
			{
				this.m_userProjectCameras = null;
			}
		}

		/// <summary>
		/// A name that parses as an integer is taken as a 1-based calibration number with its sign
		/// dropped, so "-2" and "2" both return the second calibration. Any other name is matched
		/// without regard to case; the first match wins and no match gives null.
		/// </summary>
		public CCalib get_Calibs(string name)
		{
			CCalib returnSelection;
			int calNumber;
			int i;
			if (int.TryParse(name, out calNumber))
			{
				calNumber = Math.Abs(calNumber);
				returnSelection = get_Calibs(calNumber);
			}
			else
			{
				for (i = 0; i < this.m_calibs.Count; i++)
				{
					if (string.Compare(name, this.m_calibs[i].Name, true) == 0)
					{
						returnSelection = this.m_calibs[i];
						return returnSelection;
					}
				}
				returnSelection = null;
			}
			return returnSelection;
		}

		/// <summary>
		/// The number is 1-based: 1 returns m_calibs[0], and 0 or any value above Count returns
		/// null.
		/// </summary>
		public CCalib get_Calibs(int index)
		{
			CCalib returnSelection;
			index--;
			if (index >= 0 && index < this.m_calibs.Count)
			{
				returnSelection = this.m_calibs[index];
			}
			else
			{
				returnSelection = null;
			}
			return returnSelection;
		}

		/// <summary>
		/// Returns the live list itself, so changes made by callers alter the project directly.
		/// </summary>
		public List<CCalib> Calibs
		{
			get
			{
				return this.m_calibs;
			}
		}

		/// <summary>
		/// Finds the frame for the robot, or creates and stores a new one. A lookup for an unknown
		/// robot number therefore grows the list as a side effect.
		/// </summary>
		public CCameraLinkFrame get_CameraLinkFrames(int robotNumber)
		{
			CCameraLinkFrame returnSelection = null;
			foreach (CCameraLinkFrame currentFrame in this.m_cameraLinkFrames)
			{
				returnSelection = currentFrame;
				if (returnSelection.RobotNumber == robotNumber)
				{
					return returnSelection;
				}
			}
			returnSelection = new CCameraLinkFrame();
			returnSelection.RobotNumber = robotNumber;
			this.m_cameraLinkFrames.Add(returnSelection);
			return returnSelection;
		}

		/// <summary>
		/// Searches the camera map for the slot that holds this project camera number and returns
		/// the physical camera at that slot. For example, with map[3] = 1, project camera 1
		/// resolves to Vision.Cameras[3]. A number of 0 or less, or one that is not mapped, gives
		/// null.
		/// </summary>
		public CCamera get_Cameras(int projectCameraNumber)
		{
			CCamera returnSelection;
			int i;
			if (projectCameraNumber > 0)
			{
				for (i = 1; i < this.m_userProjectCameras.Length; i++)
				{
					if (projectCameraNumber == this.m_userProjectCameras[i])
					{
						returnSelection = this.Vision.Cameras[i];
						return returnSelection;
					}
				}
			}
			returnSelection = null;
			return returnSelection;
		}

		public bool OCREnabled
		{
			get
			{
				bool returnSelection = this.m_ocrEnabled;
				return returnSelection;
			}
			set
			{
				this.m_ocrEnabled = value;
			}
		}

		public bool ProjectOpen
		{
			get
			{
				return this.m_projectOpen;
			}
		}

		public bool Reloading
		{
			get
			{
				return this.m_reloading;
			}
			set
			{
				this.m_reloading = value;
			}
		}

		/// <summary>
		/// Accepts three forms: a numeric string, which goes to the 1-based int indexer; a sequence
		/// name, matched without regard to case; and "Sequences(n)". A real name match is tried
		/// before the "Sequences(" pattern.
		/// </summary>
		public CVisionSequence this[string name]
		{
			get
			{
				CVisionSequence returnSelection;
				int i;
				int seqNumber, j;
				string s = null;
				if (int.TryParse(name, out seqNumber))
				{
					returnSelection = this[seqNumber];
				}
				else
				{
					for (i = 0; i < this.m_sequences.Count; i++)
					{
						if (string.Compare(name, this.m_sequences[i].Name, true) == 0)
						{
							returnSelection = this.m_sequences[i];
							return returnSelection;
						}
					}
					// Example: for "Sequences(3)" the ")" is found at 11, Substring(10, 1) is "3",
					// and the result is this[3]. Text that does not parse between the brackets
					// falls through to null.
					if (name.Length > 10 && string.Compare(name.Substring(0, 10), "Sequences(", true) == 0)
					{
						j = name.IndexOf(")");
						if (j > 0)
						{
							s = name.Substring(10, j - 10);
							if (int.TryParse(s, out seqNumber))
							{
								returnSelection = this[seqNumber];
								return returnSelection;
							}
						}
					}
					returnSelection = null;
				}
				return returnSelection;
			}
		}

		/// <summary>
		/// 1-based, like get_Calibs(int): 0 or any number above Count gives null.
		/// </summary>
		public CVisionSequence this[int index]
		{
			get
			{
				CVisionSequence returnSelection;
				index--;
				if (index >= 0 && index < this.m_sequences.Count)
				{
					returnSelection = this.m_sequences[index];
				}
				else
				{
					returnSelection = null;
				}
				return returnSelection;
			}
		}

		public List<CVisionSequence> Sequences
		{
			get
			{
				return this.m_sequences;
			}
		}

		public bool Valid
		{
			get
			{
				return this.m_valid;
			}
		}


		/// <summary>
		/// Queues a model file for deletion. Paths are compared without regard to case, so the same
		/// file is queued only once. Save deletes the queued files after a successful non-temporary
		/// save, while Load empties the queue without deleting anything.
		/// </summary>
		public void AddModelFileToDelete(string path)
		{
			int i;
			if (this.m_modelFilesToDelete.Count > 0)
			{
				for (i = 0; i < this.m_modelFilesToDelete.Count; i++)
				{
					if (string.Compare(path, this.m_modelFilesToDelete[i], true) == 0)
					{
						return ;
					}
				}
			}
			this.m_modelFilesToDelete.Add(path);
		}

		/// <summary>
		/// Resolves the buffer, blanks it first when blackVideo is set, and passes the strobe
		/// arming to the camera's LocalCamera, returning its code.
		/// </summary>
		public int ArmStrobe(CCamera camera, int imageBuffer, EImageColor imageColor, CCalib calib, CLocalCamera.SGrabParams grabParams, bool blackVideo)
		{
			SImageBuffer imageBufferReference = null;
			int eCode = 0;
			this.Vision.LogDebugMsg(string.Format("ArmStrobe: camera = {0}, buffer = {1}", new object[] { 
				camera.CameraNumber, imageBuffer
			}));
			imageBufferReference = this.GetBuffer(camera, imageBuffer);
			if (blackVideo)
			{
				imageBufferReference.Clear();
			}
			eCode = camera.LocalCamera.ArmStrobe(imageBufferReference, imageColor, calib, grabParams);
			return eCode;
		}

		/// <summary>
		/// Runs only under CVSlave. Closes the project first, then deletes every file directly
		/// inside the project folder and inside its images subfolder; subfolders themselves are not
		/// removed.
		/// </summary>
		public void Clear()
		{
			int i;
			DirectoryInfo cameraDir;
			FileInfo fileObj;
			string camPath = null;
			cameraDir = null;
			FileInfo[] fileList = null;
			fileObj = null;
			if (!Utils.CVSlave)
			{
				return;
			}
			Close();
			camPath = string.Format("{0}\\opt\\VG\\Projects\\Project{1}", this.Vision.AppDrive, this.ProjectNumber);
			cameraDir = new DirectoryInfo(camPath);
			if (cameraDir != null)
			{
				fileList = cameraDir.GetFiles();
				for (i = 0; i < fileList.Length; i++)
				{
					fileObj = fileList[i];
					fileObj.Delete();
				}
			}
			this.ClearImageFiles();
		}

		/// <summary>
		/// Under CVSlave, deletes each file in the project's images folder. The path is built the
		/// same way as in Clear and Load.
		/// </summary>
		public void ClearImageFiles()
		{
			int i;
			DirectoryInfo cameraDir;
			FileInfo fileObj;
			string camPath = null;
			cameraDir = null;
			FileInfo[] fileList = null;
			fileObj = null;
			if (!Utils.CVSlave)
			{
				return;
			}
			camPath = string.Format("{0}\\opt\\VG\\Projects\\Project{1}\\images", this.Vision.AppDrive, this.ProjectNumber);
			cameraDir = new DirectoryInfo(camPath);
			if (cameraDir != null)
			{
				fileList = cameraDir.GetFiles();
				for (i = 0; i < fileList.Length; i++)
				{
					fileObj = fileList[i];
					fileObj.Delete();
				}
			}
		}

		/// <summary>
		/// Stats are saved before the sequences are torn down, because SaveStats walks the
		/// sequences and does nothing once the project is closed. Calibrations are cleared from the
		/// list without Dispose.
		/// </summary>
		public void Close()
		{
			int i;
			if (!this.Vision.ServerMode)
			{
				this.SaveStats();
			}
			for (i = 0; i < this.m_sequences.Count; i++)
			{
				// In server mode each sequence is shut down before it is deleted and disposed.
				if (this.Vision.ServerMode)
				{
					this.m_sequences[i].Shutdown();
				}
				this.m_sequences[i].Delete();
				if (this.m_sequences[i] is IDisposable)
				{
					(this.m_sequences[i] as IDisposable).Dispose();
				}
			}
			this.m_sequences.Clear();
			this.m_calibs.Clear();
			this.m_projectOpen = false;
		}

		/// <summary>
		/// Returns 0 when the camera found through get_Cameras supports the object type, and 7432
		/// when it does not. Types not listed in the switch pass with no camera check.
		/// </summary>
		public int CheckNewObjectIsValid(int cameraNumber, EObjectTypes objectType)
		{
			bool objectOk;
			CCamera camera = null;
			int errCode = 0;
			objectOk = true;
			camera = this.get_Cameras(cameraNumber);
			switch (objectType)
			{
				case EObjectTypes.V_CORR:
				case EObjectTypes.V_LINE:
				case EObjectTypes.V_POINT:
				case EObjectTypes.V_FRAME:
				case EObjectTypes.V_IMAGEOP:
					if (!camera.SupportedVersions.RC70)
						objectOk = false;
					break;
				case EObjectTypes.V_BLOB:
				case EObjectTypes.V_EDGE:
				case EObjectTypes.V_POLAR:
					//No check for compatibility (anything may support this)
					break;
				case EObjectTypes.V_OCR:
					if (!(camera.SupportedVersions.RC71))
					{
						objectOk = false;
					}
					break;
				case EObjectTypes.V_CODE:
					if (!(camera.SupportedVersions.RC71))
					{
						objectOk = false;
					}
					break;
				case EObjectTypes.V_GEO:
				case EObjectTypes.V_SEQ:
				case EObjectTypes.V_CAL:
				case EObjectTypes.V_COLORMATCH:
					if (!(camera.SupportedVersions.RC740))
					{
						objectOk = false;
					}
					break;
			}
			if (!objectOk)
			{
				errCode = 7432;
			}
			return errCode;
		}

		/// <summary>
		/// Replaces any file at path with a minimal project file that holds only the GUID and
		/// CameraNumber 1. FileInfo.Delete does not throw when the file is missing.
		/// </summary>
		public void CreateNewFile(string path, string projectGUID)
		{
			CWBCommon cwbCommon = null;
			FileInfo fileInfo = null;
			cwbCommon = new CWBCommon();
			fileInfo = new FileInfo(path);
			fileInfo.Delete();
			cwbCommon.EnvOpenFile(path);
			cwbCommon.EnvSetValue("GUID", projectGUID);
			cwbCommon.EnvSetValue("CameraNumber", 1);
			cwbCommon.EnvFlushFile();
			cwbCommon.EnvCloseFile();
		}

		/// <summary>
		/// Checks run in a fixed order and the first failure is returned: a missing sequence gives
		/// 7505, then the camera's support for the type, then the object name check in the
		/// sequence, then the licence and camera feature checks. On success the object is created
		/// and 0 is returned.
		/// </summary>
		public int CreateObject(string seqName, string objName, EObjectTypes objType)
		{
			int CreateObjectRet = default(int);
			int errCode, objNumber;
			CVisionSequence sequence = null;
			CCamera camera = null;
			CVisionObject obj = null;
			objNumber = 0;
			sequence = this[seqName];
			if (sequence == null)
			{
				errCode = 7505;
				return errCode;
			}
			objNumber = this.CheckNewObjectIsValid(sequence.Camera, objType);
			if (objNumber != 0)
			{
				errCode = objNumber;
				return errCode;
			}
			objNumber = sequence.CheckNewObjectName(objName, false);
			if (objNumber != 0)
			{
				errCode = objNumber;
				return errCode;
			}
			camera = this.get_Cameras(sequence.Camera);
			// Outside server mode, OCR needs the OCR option to be active: it is asked of ServerIF
			// for this project under CVSlave, and of RCIF otherwise, where the camera must also
			// support OCR (7540). A code reader needs camera support (7539).
			if (!Vision.ServerMode)
			{
				switch (objType)
				{
					case EObjectTypes.V_OCR:
						if (Utils.CVSlave)
						{
							if (!(this.Vision.ServerIF.IsOCROptionActive(this.ProjectNumber)))
							{
								errCode = 7713;
								return errCode;
							}
						}
						else
						{
							if (!(Vision.RCIF.IsOCROptionActive))
							{
								errCode = 7713;
								return errCode;
							}
							if (!(camera.SupportsOCR))
							{
								errCode = 7540;
								return errCode;
							}
						}
						break;
					case EObjectTypes.V_CODE:
						if (!(camera.SupportsCodeReader))
						{
							errCode = 7539;
							return errCode;
						}
						break;
				}
			}
			else if (objType == EObjectTypes.V_OCR && Utils.CVSlave && Vision.ServerMode && !(this.OCREnabled))
			{
				errCode = 7713;
				return errCode;
			}
			obj = sequence.CreateObject(objName, objType, 0);
			errCode = 0;
			CreateObjectRet = errCode;
			return CreateObjectRet;
		}

		/// <summary>
		/// The new sequence is added to the list before anything else, and its SequenceNumber
		/// becomes its 1-based position. A name that starts with "_PF_Vision" marks it hidden,
		/// which keeps it out of GetNonHiddenSeqCount and GetSortedSeqName.
		/// </summary>
		public CVisionSequence CreateSequence(int cameraNumber, string seqName, string copySeqName, ref int errCode)
		{
			CVisionSequence sequence = null;
			sequence = new CVisionSequence(cameraNumber);
			sequence.Vision = this.Vision;
			sequence.Project = this;
			if (Vision.ServerMode)
			{
				sequence.VisionProcessor = this.Vision.VisionProcessor;
			}
			sequence.Name = seqName;
			if (seqName.StartsWith("_PF_Vision"))
			{
				sequence.Hidden = true;
			}
			this.Sequences.Add(sequence);
			sequence.SequenceNumber = this.Sequences.Count;
			sequence.Camera = cameraNumber;
			// When a source sequence is named, it must exist, or errCode becomes 7505 and null is
			// returned. After Copy, a positive cameraNumber is set again, so it is the camera the
			// new sequence ends with.
			if (!(string.IsNullOrEmpty(copySeqName)))
			{
				if (this[copySeqName] == null)
				{
					errCode = 7505;
					return null;
				}
				sequence.Copy(this[copySeqName]);
				if (cameraNumber > 0)
				{
					sequence.Camera = cameraNumber;
				}
			}
			return sequence;
		}

		/// <summary>
		/// A missing sequence gives 7505. A missing object counts as already deleted and gives 0.
		/// Otherwise the object is removed by its step number.
		/// </summary>
		public int DeleteObject(string seqName, string @object)
		{
			CVisionSequence sequence = null;
			int errCode;
			CVisionObject obj = null;
			sequence = this[seqName];
			if (sequence == null)
			{
				errCode = 7505;
				return errCode;
			}
			obj = sequence[@object];
			if (obj == null)
			{
				errCode = 0;
				return errCode;
			}
			errCode = sequence.DeleteObject(obj.StepNumber);
			return errCode;
		}

		/// <summary>
		/// Index 0 means the camera's own buffer for this project. Project 0 instead uses the
		/// project buffer that matches the camera number, when there is one. A buffer is given the camera's size the
		/// first time it is used, when its width is still 0.
		/// </summary>
		public SImageBuffer GetBuffer(CCamera camera, int bufferIndex)
		{
			SImageBuffer imageBuffer = null;
			// Example: in project 0, camera 3 with index 0 uses m_imageBuffers[3]. A camera
			// numbered 11 or higher keeps index 0 and uses its own buffer.
			if (this.ProjectNumber == 0 && bufferIndex == 0 && camera.CameraNumber < this.m_imageBuffers.Length)
			{
				bufferIndex = camera.CameraNumber;
			}
			if (bufferIndex == 0)
			{
				imageBuffer = camera.LocalCamera.ImageBuffers[this.ProjectNumber];
			}
			else
			{
				imageBuffer = this.m_imageBuffers[bufferIndex];
			}
			if (imageBuffer.VideoWidth == 0)
			{
				imageBuffer.CheckSize(camera.VideoWidth, camera.VideoHeight);
			}
			return imageBuffer;
		}

		public unsafe CImageMivolix* GetEILColorImageBuffer(CCamera camera, int bufferIndex, bool @lock)
		{
			SImageBuffer imageBuffer = null;
			imageBuffer = this.GetBuffer(camera, bufferIndex);
			if (@lock)
			{
				imageBuffer.Lock();
			}
			return imageBuffer.ColorImage;
		}

		/// <summary>
		/// Returns the pointer without locking the buffer.
		/// </summary>
		public unsafe CImageMivolix* GetEILColorImageBuffer(CCamera camera, int bufferIndex)
		{
			return GetEILColorImageBuffer(camera, bufferIndex, false);
		}

		public unsafe CImageMivolix* GetEILImageBuffer(CCamera camera, int bufferIndex, bool @lock)
		{
			SImageBuffer imageBuffer = null;
			imageBuffer = this.GetBuffer(camera, bufferIndex);
			if (@lock)
			{
				imageBuffer.Lock();
			}
			return imageBuffer.Image;
		}

		public unsafe CImageMivolix* GetEILImageBuffer(CCamera camera, int bufferIndex)
		{
			return GetEILImageBuffer(camera, bufferIndex, false);
		}

		/// <summary>
		/// Returns the smallest positive project camera number in the map; 99 is the starting value
		/// for the search. When no slot holds a number between 1 and 98 (for example, every slot is
		/// 0 under CVSlave), the result is 1. Load uses this as the starting camera for each
		/// sequence it creates.
		/// </summary>
		public int GetFirstUserCamera()
		{
			int firstCamera = 99;
			int i;
			int cameraNumber;
			for (i = 1; i < this.m_userProjectCameras.Length; i++)
			{
				cameraNumber = this.m_userProjectCameras[i];
				if (cameraNumber > 0 && cameraNumber < firstCamera)
				{
					firstCamera = cameraNumber;
				}
			}
			if (firstCamera == 99)
			{
				firstCamera = 1;
			}
			return firstCamera;
		}

		public int GetNonHiddenSeqCount()
		{
			int i;
			CVisionSequence visionSequence = null;
			i = 0;
			foreach (CVisionSequence visionSequence_loopVariable in this.m_sequences)
			{
				visionSequence = visionSequence_loopVariable;
				if (!(visionSequence.Hidden))
				{
					i = i + 1;
				}
			}
			return i;
		}

		/// <summary>
		/// The map is indexed by physical camera number, so physCameraNumber must lie inside the
		/// array. A result of 0 means the camera is not in the project.
		/// </summary>
		public int GetProjectCameraNumber(int physCameraNumber)
		{
			return this.m_userProjectCameras[physCameraNumber];
		}

		/// <summary>
		/// Reverse lookup by linear search: the first slot holding the project number wins, and 0
		/// means it is not mapped.
		/// </summary>
		public int GetPhysCameraNumber(int projectCameraNumber)
		{
			int i;
			for (i = 1; i < this.m_userProjectCameras.Length; i++)
			{
				if (this.m_userProjectCameras[i] == projectCameraNumber)
				{
					return i;
				}
			}
			return 0;
		}

		/// <summary>
		/// Counts a camera only if it is mapped and used by a sequence or calibration of an open
		/// project. Example: map {-, 2, 0, 5} with sequences on 2 and 5 gives 2 and 5. An invalid
		/// project, or one with no used camera, falls back to the range 1 to 6.
		/// </summary>
		public void GetProjectCameraRange(ref int firstCamera, ref int lastCamera)
		{
			int i;
			int projectCameraNumber;
			firstCamera = 9999;
			lastCamera = 0;
			if (this.m_valid && this.m_userProjectCameras != null)
			{
				for (i = 1; i < this.m_userProjectCameras.Length; i++)
				{
					projectCameraNumber = this.m_userProjectCameras[i];
					if (!(projectCameraNumber > 0 && this.IsCameraUsedInProject(projectCameraNumber)))
					{
						continue;
					}
					if (projectCameraNumber < firstCamera)
					{
						firstCamera = projectCameraNumber;
					}
					if (projectCameraNumber > lastCamera)
					{
						lastCamera = projectCameraNumber;
					}
				}
			}
			if (firstCamera == 9999)
			{
				firstCamera = 1;
				lastCamera = 6;
			}
		}

		/// <summary>
		/// Index 0 rebuilds a sorted snapshot of the calibration names and returns "None". Index n
		/// returns the nth name of that snapshot. Example: calibrations "B" and "A" give 0 →
		/// "None", 1 → "A", 2 → "B". The snapshot is not refreshed until index 0 is asked for
		/// again.
		/// </summary>
		public string GetSortedCalName(int index)
		{
			int i;
			CCalib calib = null;
			string calName = null;
			if (index == 0)
			{
				this.m_sortedCalNames.Clear();
				for (i = 0; i < this.m_calibs.Count; i++)
				{
					calib = this.m_calibs[i];
					this.m_sortedCalNames.Add(calib.Name);
				}
				this.m_sortedCalNames.Sort();
				calName = "None";
			}
			else
			{
				index = index - 1;
				calName = this.m_sortedCalNames[index];
			}
			return calName;
		}

		/// <summary>
		/// Same scheme as GetSortedCalName, but hidden sequences are left out of the snapshot.
		/// </summary>
		public string GetSortedSeqName(int index)
		{
			int i;
			CVisionSequence visionSequence = null;
			string seqName = null;
			if (index == 0)
			{
				this.m_sortedSeqNames.Clear();
				for (i = 0; i < this.m_sequences.Count; i++)
				{
					visionSequence = this.m_sequences[i];
					if (!(visionSequence.Hidden))
					{
						this.m_sortedSeqNames.Add(visionSequence.Name);
					}
				}
				this.m_sortedSeqNames.Sort();
				seqName = "None";
			}
			else
			{
				index = index - 1;
				seqName = this.m_sortedSeqNames[index];
			}
			return seqName;
		}

		/// <summary>
		/// Always false unless running under CVSlave. Because unmapped slots hold 0, a
		/// userCameraNumber of 0 matches whenever any slot is unmapped.
		/// </summary>
		public bool IsCameraUsedInCVProject(int userCameraNumber)
		{
			int i;
			if (Utils.CVSlave)
			{
				for (i = 1; i < this.m_userProjectCameras.Length; i++)
				{
					if (this.m_userProjectCameras[i] == userCameraNumber)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// False when the project is not open. Sequences are checked first, then calibrations, each
		/// by its camera number.
		/// </summary>
		public bool IsCameraUsedInProject(int cameraNumber)
		{
			int seqNum;
			if (this.m_projectOpen)
			{
				for (seqNum = 1; seqNum <= this.Sequences.Count; seqNum++)
				{
					if (this[seqNum].Camera == cameraNumber)
					{
						return true;
					}
				}
				for (seqNum = 1; seqNum <= this.Calibs.Count; seqNum++)
				{
					if (this.get_Calibs(seqNum).Camera == cameraNumber)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Loads the .vis project file, then the .cax calibration data, then (server, non-reload
		/// only) the .stx statistics. Holds the load mutex throughout and, when not in server mode,
		/// the video display lock; both are released at the end on every path, including when an
		/// exception is thrown.
		/// </summary>
		public bool Load(string projectDir, string projectName)
		{
			int i;
			CWBCommon cwb = null;
			int count;
			string tempDir = null;
			bool found;
			string keyName;
			BinaryReader calFile;
			FileInfo fileInfo;
			int userCamNum;
			FileStream stream;
			int stepNum;
			CCalib calib = null;
			CVisionSequence seq = null;
			bool opened;
			FileStream statFile;
			string statFileName, calFileName;
			string[] files = null;
			fileInfo = null;
			calFileName = null;
			IDisposable disposableObject;
			int fixIndex;
			bool setGUID;
			string GUID = null, seqName = null;
			string unUsedString, clientRevStr = null;
			SCVClientSupportedVersions tempClientSupport;
			int tempValue;
			bool projectFilesFound = true;
			setGUID = false;
			seq = null;
			calib = null;
			stream = null;
			calFile = null;
			statFileName = null;
			statFile = null;
			opened = false;
			found = false;
			cwb = new CWBCommon();
			// Locks are taken as video display access, then the load mutex; the finally block
			// releases them in reverse order.
			if (!Vision.ServerMode)
			{
				Vision.VideoDisplays.LockAccess();
			}
			LockLoad();
			try
			{
			this.m_valid = false;
			this.SeqToDisplay = 0;
			this.NewVideoReady = false;
			// Under CVSlave both arguments are replaced: the first *.vis file in the project
			// folder is used, named up to its first dot. For example, "Cell.v2.vis" gives "Cell".
			if (Utils.CVSlave)
			{
				tempDir = string.Format("{0}\\opt\\VG\\Projects\\Project{1}", this.Vision.AppDrive, this.ProjectNumber);
				files = Directory.GetFiles(tempDir, "*.vis");
				if (files.Length > 0)
				{
					fileInfo = new FileInfo(files[0]);
					projectName = fileInfo.Name;
					unUsedString = fileInfo.Name;
					fixIndex = unUsedString.IndexOf(".");
					projectName = unUsedString.Substring(0, fixIndex);
					projectDir = tempDir + "\\";
				}
				else
				{
					// With no .vis file nothing is loaded; m_valid stays false and is logged
					// below.
					projectFilesFound = false;
				}
			}
			if (projectFilesFound)
			{
				this.ProjectDir = projectDir;
				this.ProjectName = projectName;
				this.m_loading = true;
				tempDir = projectDir + projectName + ".vis";
				calFileName = projectDir + projectName + ".cax";
				// A missing .vis file is first created with the current ProjectGUID, so the open
				// below always finds a file.
				if (!(System.IO.File.Exists(tempDir)))
				{
					CreateNewFile(tempDir, this.ProjectGUID);
				}
				// A client that is not in server mode sends the same load on to the server before
				// reading locally.
				if (!Vision.ServerMode && this.Vision.ServerIF != null)
				{
					this.Vision.ServerIF.Load(this.ProjectNumber, projectDir, projectName, this.m_reloading);
				}
				// A first load closes the project and rebuilds it from scratch, while a reload
				// keeps the existing sequence and calibration objects and updates them in place,
				// matched by position.
				if (!m_reloading)
				{
					Close();
				}
				if (this.m_userProjectCameras == null)
				{
					int cameraCount;
					if (Utils.CVSlave)
					{
						cameraCount = 7;
					}
					else
					{
						cameraCount = 17;
					}
					this.m_userProjectCameras = new int[cameraCount];
				}
				// A first load resets the map: under CVSlave it is all zeros until the Channel
				// keys fill it below, and otherwise it is the identity map.
				if (!(Reloading))
				{
					if (Utils.CVSlave)
					{
						Array.Clear(this.m_userProjectCameras, 0, this.m_userProjectCameras.Length);
					}
					else
					{
						for (i = 1; i < this.m_userProjectCameras.Length; i++)
						{
							this.m_userProjectCameras[i] = i;
						}
					}
				}
				this.ProjectCameraCount = 0;
				this.m_isEncrypted = false;
				fileInfo = new FileInfo(tempDir);
				if (fileInfo.Exists)
				{
					this.m_isEncrypted = cwb.IsFileEncrypted(tempDir);
					if (this.m_isEncrypted)
					{
						opened = cwb.EnvOpenEncryptedFile(tempDir, "", true);
					}
					else
					{
						opened = cwb.EnvOpenFile(tempDir);
					}
					if (opened)
					{
						// VG740 support is set from RCVersion by a text comparison against
						// "7.4.0"; a missing key leaves "", which gives false.
						if (Utils.CVSlave)
						{
							tempClientSupport = new SCVClientSupportedVersions(false);
							this.CVClientSupportedVersions = tempClientSupport;
							cwb.EnvGetValue("RCVersion", "", ref clientRevStr);
							if (string.Compare(clientRevStr, "7.4.0") >= 0)
							{
								tempValue = 1;
							}
							else
							{
								tempValue = 0;
							}
							this.CVClientSupportedVersions.VG740 = (tempValue != 0);
						}
						// A standalone editor, neither in server mode nor CVSlave, keeps its own
						// GUID and writes it into the file, which is flushed at the end. Server
						// mode and CVSlave adopt the GUID found in the file.
						cwb.EnvGetValue("GUID", "", ref GUID);
						if (!Vision.ServerMode && !(Utils.CVSlave))
						{
							if (GUID != this.ProjectGUID)
							{
								cwb.EnvSetValue("GUID", this.ProjectGUID);
								setGUID = true;
							}
						}
						if (Vision.ServerMode || Utils.CVSlave)
						{
							this.ProjectGUID = GUID;
						}
						// Under CVSlave the map comes from keys Channel1 to ChannelN of the file,
						// and a missing key leaves the slot as 0.
						if (Utils.CVSlave)
						{
							for (i = 1; i < this.m_userProjectCameras.Length; i++)
							{
								userCamNum = i;
								keyName = string.Format("Channel{0}", userCamNum);
								userCamNum = cwb.EnvGetValue(keyName, 0);
								this.m_userProjectCameras[i] = userCamNum;
							}
						}
						count = cwb.EnvGetValue("SequenceCount", 0);
						// When the file holds fewer sequences than are in memory, the surplus is
						// removed from the end so that the indexes in this[i] below line up with
						// the file. If the file holds more than memory during a reload, this[i]
						// returns null for the extra ones, and they are created as on a first load.
						if (m_reloading && count < this.Sequences.Count)
						{
							for (i = this.Sequences.Count; i > count; i--)
							{
								if (this.Vision.ServerMode)
								{
									this.m_sequences[i - 1].Shutdown();
								}
								disposableObject = this.m_sequences[i - 1] as IDisposable;
								if (disposableObject != null)
								{
									disposableObject.Dispose();
								}
								this.m_sequences.RemoveAt(i - 1);
							}
						}
						// Every sequence in the file gets an object so that the numbering matches
						// the file. Under CVSlave, a sequence whose camera is not in the map is
						// created but not loaded, and it is marked invalid.
						for (i = 1; i <= count; i++)
						{
							keyName = string.Concat("Sequence", i.ToString(), "/");
							cwb.EnvGetValue(keyName + "Name", "noname", ref seqName);
							if (Utils.CVSlave)
							{
								userCamNum = cwb.EnvGetValue(keyName + "Camera", 0);
								found = IsCameraUsedInCVProject(userCamNum);
							}
							else
							{
								found = true;
							}
							if (m_reloading)
							{
								seq = this[i];
								if (seq == null)
								{
									seq = this.Vision.CreateSequence(this.GetFirstUserCamera(), this, seqName, null);
								}
							}
							else
							{
								seq = this.Vision.CreateSequence(this.GetFirstUserCamera(), this, seqName, null);
							}
							if (found)
							{
								seq.Load(cwb);
							}
							seq.Valid = found;
						}
						// Calibrations follow the same pattern as the sequences: surplus objects
						// are trimmed on reload, objects are reused by position or created, and
						// each is loaded only when its camera is in the map.
						count = cwb.EnvGetValue("CalibCount", 0);
						if (this.m_reloading && count < this.Calibs.Count)
						{
							for (i = this.Calibs.Count; i > count; i--)
							{
								disposableObject = this.m_calibs[i - 1] as IDisposable;
								if (disposableObject != null)
								{
									disposableObject.Dispose();
								}
								this.m_calibs.RemoveAt(i - 1);
							}
						}
						for (i = 1; i <= count; i++)
						{
							keyName = string.Concat("Calib", i.ToString(), "/");
							cwb.EnvGetValue(keyName + "Name", "noname", ref seqName);
							if (Utils.CVSlave)
							{
								userCamNum = cwb.EnvGetValue(keyName + "Camera", 0);
								found = IsCameraUsedInCVProject(userCamNum);
							}
							else
							{
								found = true;
							}
							if (this.m_reloading)
							{
								calib = this.get_Calibs(i);
								if (calib == null)
								{
									calib = this.Vision.CreateCalib(1, this, seqName, "", false);
								}
							}
							else
							{
								calib = this.Vision.CreateCalib(1, this, seqName, "", false);
							}
							if (found)
							{
								calib.Load(cwb);
							}
							calib.Valid = found;
						}
						if (setGUID)
						{
							cwb.EnvFlushFile();
						}
						cwb.EnvCloseFile();
					}
				}
				// Outside server mode, ProjectCameraCount is recomputed and the project GUID is
				// pushed to each real network camera.
				if (!Vision.ServerMode)
				{
					this.UpdateProjectCameras();
					for (i = 1; i <= Vision.Cameras.Count; i++)
					{
						if (Vision.Cameras[i].IsRealNetworkCamera)
						{
							Vision.Cameras[i].NetworkCamera.ProjectGUID = this.ProjectGUID;
						}
					}
				}
				// The .cax layout must match Save: base data for each calibration in list order,
				// then, if bytes remain, two Int32 header values, of which the second is passed to
				// each LoadExtendedCalData.
				fileInfo = new FileInfo(calFileName);
				if (fileInfo.Exists)
				{
					stream = new FileStream(calFileName, FileMode.Open);
					calFile = new BinaryReader(stream);
					for (i = 1; i <= Calibs.Count; i++)
					{
						this.get_Calibs(i).LoadCalData(calFile);
					}
					//Extended Cal Data
					if (stream.Position < stream.Length)
					{
						tempValue = calFile.ReadInt32();
						fixIndex = calFile.ReadInt32();
						for (i = 1; i <= Calibs.Count; i++)
						{
							this.get_Calibs(i).LoadExtendedCalData(fixIndex, calFile);
						}
					}
					calFile.Close();
					stream.Close();
				}
				// Pending model deletions are dropped on every load without deleting the files.
				if (this.m_modelFilesToDelete.Count > 0)
				{
					this.m_modelFilesToDelete.Clear();
				}
				// Only a first load in server mode reads statistics. They are read per sequence
				// and then per step, in the order SaveStats writes them.
				if (Vision.ServerMode && !(this.m_reloading))
				{
					statFileName = this.ProjectDir + this.ProjectName + ".stx";
					if (System.IO.File.Exists(statFileName))
					{
						statFile = new FileStream(statFileName, FileMode.Open);
						for (i = 1; i <= this.Sequences.Count; i++)
						{
							for (stepNum = 1; stepNum <= this[i].Objects.Count; stepNum++)
							{
								this[i][stepNum].Stats.Load(statFile);
							}
						}
						statFile.Close();
					}
				}
				this.m_valid = true;
				this.m_projectOpen = true;
			}
			if (!this.m_valid)
			{
				this.Vision.LogDebugMsg(string.Format("CVisionProject::Load project not valid, number = {0}", this.ProjectNumber));
			}
			// These flags are reset even when the project turned out not to be valid.
			this.m_loading = false;
			this.m_changed = false;
			this.m_changedAtRuntime = false;
			this.m_deletedAtRuntime = false;
			}
			finally
			{
			UnlockLoad();
			if (!Vision.ServerMode)
			{
				Vision.VideoDisplays.UnlockAccess();
			}
			}
			return true;
		}

		/// <summary>
		/// Reloads from the stored folder and name; under CVSlave Load finds them again itself.
		/// </summary>
		public bool Load()
		{
			return this.Load(this.ProjectDir, this.ProjectName);
		}

		/// <summary>
		/// Mutex ownership belongs to the thread: the matching Unlock call must come from the same
		/// thread, or ReleaseMutex throws. The same thread may take a lock more than once but must
		/// release it as many times.
		/// </summary>
		public void LockCVEvents()
		{
			this.m_cvEventMutex.WaitOne();
		}

		public void LockCVEventCommands()
		{
			this.m_cvEventCmdMutex.WaitOne();
		}

		public void LockLoad()
		{
			this.m_loadMutex.WaitOne();
		}

		public void LockVideoStatus()
		{
			this.m_videoStatusMutex.WaitOne();
		}

		/// <summary>
		/// Sets Reloading around Load, so existing objects are updated in place and statistics are
		/// not read again.
		/// </summary>
		public bool Reload()
		{
			bool loaded;
			this.Reloading = true;
			loaded = this.Load();
			this.Reloading = false;
			return loaded;
		}

		public void ReleaseImageBuffer(CCamera camera, int bufferIndex)
		{
			SImageBuffer imageBuffer = null;
			imageBuffer = this.GetBuffer(camera, bufferIndex);
			imageBuffer.Unlock();
		}

		/// <summary>
		/// Removes the first entry that matches without regard to case; a path that is not queued
		/// is ignored.
		/// </summary>
		public void RemoveModelFileToDelete(string path)
		{
			int i;
			if (this.m_modelFilesToDelete.Count > 0)
			{
				for (i = 0; i < this.m_modelFilesToDelete.Count; i++)
				{
					if (string.Compare(path, this.m_modelFilesToDelete[i], true) == 0)
					{
						this.m_modelFilesToDelete.RemoveAt(i);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Loads an image file into the buffer in place of a snapshot (SImageBuffer.LoadFile),
		/// scaled by scale. A missing file gives 7528. With saveImage the result is kept as the
		/// snapshot original too.
		/// </summary>
		public unsafe int LoadImage(CCamera camera, int bufferIndex, string path, EImageColor imageColor, double scale, CCalib calib, bool saveImage)
		{
			SImageBuffer imageBuffer = null;
			int errCode = 0;

			if (!File.Exists(path))
			{
				return 7528;
			}
			imageBuffer = this.GetBuffer(camera, bufferIndex);
			try
			{
				imageBuffer.Lock();
				errCode = imageBuffer.LoadFile(path, scale);
				if (errCode == 0 && saveImage)
				{
					errCode = this.SaveSnapshot(camera, bufferIndex);
				}
			}
			finally
			{
				imageBuffer.Unlock();
			}
			// Negative codes are passed to Vision.LogError, and its return value becomes the
			// result.
			if (errCode < 0)
			{
				errCode = this.Vision.LogError(errCode, "CVisionProject::LoadImage", path);
			}
			return errCode;
		}

		/// <summary>
		/// Renders the buffer for a display of displayWidth x displayHeight: display pixel (x, y)
		/// shows image pixel ((x + xOffset) / zoom, (y + yOffset) / zoom); a zoom of 0 or less fits
		/// the whole image. data gets one gray byte a pixel, or with showColor and a color image
		/// R, G, B bytes a pixel. Pixels outside the image are black.
		/// </summary>
		public unsafe int GetVideo(CCamera camera, int bufferIndex, int displayWidth, int displayHeight, int xOffset, int yOffset, double zoom, bool showColor, byte[] data)
		{
			SImageBuffer imageBuffer = this.GetBuffer(camera, bufferIndex);
			// Color output needs showColor, a color image and a data array big enough for 3 bytes
			// a pixel; otherwise one gray byte a pixel is written, so data must hold at least
			// displayWidth × displayHeight bytes.
			bool color = showColor && imageBuffer.ColorImage != null && data.Length >= displayWidth * displayHeight * 3;
			_EIL_IMG* img;
			byte* pixels;
			int width, height, pitch, bpp, x, y, ix, iy, o;

			try
			{
				imageBuffer.Lock();
				img = Module1.ImageGetEil(color ? imageBuffer.ColorImage : imageBuffer.Image);
				// Width, height, row pitch and the pixel pointer are read from fixed offsets of
				// the native image header returned by ImageGetEil.
				width = *(int*)((nint)img + 4);
				height = *(int*)((nint)img + 8);
				pitch = *(int*)((nint)img + 12);
				pixels = (byte*)*(nint*)((nint)img + 16);
				bpp = color ? 3 : 1;
				if (zoom <= 0.0)
				{
					// Example: a 640×480 image on a 320×320 display gives zoom = min(0.5, 0.667) =
					// 0.5. Display pixel (100, 50) with no offsets then shows image pixel (200,
					// 100).
					zoom = Math.Min((double)displayWidth / width, (double)displayHeight / height);
				}
				for (y = 0; y < displayHeight; y++)
				{
					iy = (int)((y + yOffset) / zoom);
					for (x = 0; x < displayWidth; x++)
					{
						ix = (int)((x + xOffset) / zoom);
						o = (y * displayWidth + x) * bpp;
						if (ix < 0 || iy < 0 || ix >= width || iy >= height || pixels == null)
						{
							data[o] = 0;
							if (color)
							{
								data[o + 1] = 0;
								data[o + 2] = 0;
							}
						}
						else if (color)
						{
							// stored blue, green, red
							byte* p = pixels + iy * pitch + ix * 3;
							data[o] = p[2];
							data[o + 1] = p[1];
							data[o + 2] = p[0];
						}
						else
						{
							data[o] = pixels[iy * pitch + ix];
						}
					}
				}
			}
			finally
			{
				imageBuffer.Unlock();
			}
			return 0;
		}

		/// <summary>
		/// Gray-level histogram (256 bins) of the buffer's gray image inside the bounds of
		/// searchWin, clipped to the image.
		/// </summary>
		public unsafe int GetHistogram(CCamera camera, int bufferIndex, CVisWindow searchWin, ref int[] data)
		{
			SImageBuffer imageBuffer = this.GetBuffer(camera, bufferIndex);
			CImageMivolix child;
			_EIL_IMG* img;
			uint* hd = stackalloc uint[256];
			int left = 0, top = 0, width = 0, height = 0, errCode, i;

			searchWin.GetBounds(ref left, ref top, ref width, ref height);
			Module1.ImageConstruct(&child);
			try
			{
				imageBuffer.Lock();
				img = Module1.ImageGetEil(imageBuffer.Image);
				// Clips the window to the image. Example: left -10 with width 100 becomes left 0
				// with width 90; left 600 with width 100 on a 640-wide image becomes width 40.
				if (left < 0) { width += left; left = 0; }
				if (top < 0) { height += top; top = 0; }
				width = Math.Min(width, *(int*)((nint)img + 4) - left);
				height = Math.Min(height, *(int*)((nint)img + 8) - top);
				if (width <= 0 || height <= 0)
				{
					// Returning here still runs the finally block, which unlocks the buffer and
					// destroys the child.
					return 7509;
				}
				// The histogram is taken over a child image covering only the clipped rectangle.
				errCode = Module1.ImageCreateChild(&child, imageBuffer.Image, left, top, width, height);
				if (errCode == 0)
				{
					errCode = Module1.EilImgHistogram(Module1.ImageGetEil(&child), hd);
				}
				if (errCode == 0)
				{
					// The array is replaced only when it is null or shorter than 256, and because
					// it is passed by ref the caller sees the new one.
					if (data == null || data.Length < 256)
					{
						data = new int[256];
					}
					for (i = 0; i < 256; i++)
					{
						data[i] = (int)hd[i];
					}
				}
			}
			finally
			{
				imageBuffer.Unlock();
				Module1.ImageDestruct(&child);
			}
			if (errCode < 0)
			{
				errCode = this.Vision.LogError(errCode, "CVisionProject::GetHistogram");
			}
			return errCode;
		}

		/// <summary>
		/// Uses the same ImageCopy calls as SaveSnapshot with the two arguments swapped. It takes
		/// no lock, ignores the copy results and always returns 0.
		/// </summary>
		public unsafe int RestoreSnapshot(CCamera camera, int bufferIndex)
		{
			SImageBuffer imageBuffer = null;
			int errCode;
			errCode = 0;
			imageBuffer = this.GetBuffer(camera, bufferIndex);
			Module1.ImageCopy(imageBuffer.Image, imageBuffer.OrgImage);
			if (imageBuffer.OrgColorImage != null)
			{
				Module1.ImageCopy(imageBuffer.ColorImage, imageBuffer.OrgColorImage);
			}
			return errCode;
		}

		public bool Save(string path, bool tempFile)
		{
			int i;
			CWBCommon cwb;
			string pathName = null;
			cwb = null;
			bool ok;
			string decipherPW;
			BinaryWriter calFile;
			bool pathExists;
			Exception ex;
			FileStream stream;
			string calPath;
			bool found;
			string keyName;
			CCalib calib = null;
			CVisionSequence seq = null;
			FileInfo fileInfo = null;
			calPath = null;
			seq = null;
			calib = null;
			keyName = null;
			stream = null;
			calFile = null;
			ex = null;
			ok = true;
			pathExists = false;
			// A project that is not open counts as saved, and nothing is written.
			if (!(this.m_projectOpen))
			{
				return true;
			}
			// The file is written to path.tmp and only then copied over path. On a non-temporary
			// save, an existing file is first kept as path.bak.
			pathName = path + ".tmp";
			try
			{
				pathExists = System.IO.File.Exists(path);
				if (pathExists && !tempFile)
				{
					System.IO.File.Copy(path, path + ".bak", true);
				}
				cwb = new CWBCommon();
				fileInfo = new FileInfo(pathName);
				fileInfo.Delete();
				// If the existing target is encrypted, its password is read so that the final file
				// is encrypted again from the temporary file.
				if (!tempFile && pathExists && cwb.IsFileEncrypted(path))
				{
					this.m_isEncrypted = true;
					decipherPW = cwb.GetEncryptPassword(path);
				}
				else
				{
					decipherPW = "";
				}
				ok = cwb.EnvOpenFile(pathName);
				if (ok)
				{
					cwb.EnvSetValue("RCVersion", Vision.RCIF.Version);
					cwb.EnvSetValue("GUID", this.ProjectGUID);
					cwb.EnvSetValue("CameraNumber", 1);
					// The counts are written only when they are non-zero; Load treats a missing
					// count as 0.
					if (this.m_sequences.Count > 0)
					{
						cwb.EnvSetValue("SequenceCount", this.m_sequences.Count);
						foreach (CVisionSequence visionSequence_loopVariable in this.m_sequences)
						{
							seq = visionSequence_loopVariable;
							seq.Save(cwb);
						}
					}
					if (this.m_calibs.Count > 0)
					{
						cwb.EnvSetValue("CalibCount", this.m_calibs.Count);
						foreach (CCalib calib_loopVariable in this.m_calibs)
						{
							calib = calib_loopVariable;
							calib.Save(cwb);
						}
					}
					if (Utils.CVSlave)
					{
						for (i = 1; i < this.m_userProjectCameras.Length; i++)
						{
							if (this.m_userProjectCameras[i] > 0)
							{
								keyName = string.Format("Channel{0}", i);
								cwb.EnvSetValue(keyName, this.m_userProjectCameras[i]);
							}
						}
					}
					cwb.EnvFlushFile();
					cwb.EnvCloseFile();
					if (!tempFile && this.m_isEncrypted)
					{
						cwb.EncryptFile(pathName, path, decipherPW);
					}
					else
					{
						System.IO.File.Copy(pathName, path, true);
					}
					System.IO.File.Delete(pathName);
				}
				// Calibration data goes to .ctp for temporary saves and to .cax otherwise, in the
				// layout Load reads. With no calibrations, no calibration file is written and any
				// existing one is left as it is.
				if (this.Calibs.Count > 0)
				{
					if (tempFile)
					{
						path = this.ProjectDir + this.ProjectName + ".ctp";
					}
					else
					{
						path = this.ProjectDir + this.ProjectName + ".cax";
					}
					pathName = path + ".tmp";
					stream = new FileStream(pathName, FileMode.Create);
					calFile = new BinaryWriter(stream);
					for (i = 1; i <= Calibs.Count; i++)
					{
						this.get_Calibs(i).SaveCalData(calFile);
					}
					//Extended Cal Data
					CCalib.SaveExtendedCalDataHeader(calFile);
					for (i = 1; i <= Calibs.Count; i++)
					{
						this.get_Calibs(i).SaveExtendedCalData(calFile);
					}
					calFile.Close();
					stream.Close();
					System.IO.File.Copy(pathName, path, true);
					System.IO.File.Delete(pathName);
				}
			}
			catch (Exception ex_catchVariable)
			{
				ex = ex_catchVariable;
				Utils.MsgBox(ex.Message);
				Vision.RCIF.LogError(ex);
				ok = false;
			}
			// Queued model files are deleted only after a successful non-temporary save.
			if (ok && !tempFile && this.m_modelFilesToDelete.Count > 0)
			{
				for (i = 0; i < this.m_modelFilesToDelete.Count; i++)
				{
					if (System.IO.File.Exists(this.m_modelFilesToDelete[i]))
					{
						System.IO.File.Delete(this.m_modelFilesToDelete[i]);
					}
				}
				this.m_modelFilesToDelete.Clear();
			}
			return ok;
		}

		/// <summary>
		/// Saves to ProjectDir + ProjectName + ".vis" and clears the change flags only when the
		/// save succeeds.
		/// </summary>
		public bool Save()
		{
			bool saveRet;
			string path = null;
			if (!(this.m_projectOpen))
			{
				return true;
			}
			path = this.ProjectDir + this.ProjectName + ".vis";
			saveRet = this.Save(path, false);
			if (saveRet)
			{
				this.m_changed = false;
				this.m_changedAtRuntime = false;
				this.m_deletedAtRuntime = false;
			}
			return saveRet;
		}
		/// <summary>
		/// The format is chosen from the text after the last dot: "bmp" and "tif" (in any case)
		/// pick BMP and TIFF, and anything else, "tiff" included, exports as JFIF. Color cameras
		/// and graphics exports use the color buffer. No lock is taken.
		/// </summary>
		public unsafe int SaveImage(CCamera camera, int bufferIndex, string path, bool withGraphics)
		{
			_EIL_IMPFMT imageFormat;
			int dotPos;
			string extension = null;
			CImageMivolix* image;
			int eCode = 0;
			dotPos = -1;
			dotPos = path.LastIndexOf(".");
			if (dotPos > 0)
			{
				extension = path.Substring(dotPos + 1);
			}
			if (string.Compare(extension, "bmp", true) == 0)
			{
				imageFormat = _EIL_IMPFMT.EIL_IMPFMT_BMP;
			}
			else if (string.Compare(extension, "tif", true) == 0)
			{
				imageFormat = _EIL_IMPFMT.EIL_IMPFMT_TIF;
			}
			else
			{
				imageFormat = _EIL_IMPFMT.EIL_IMPFMT_JFIF;
			}
			if (camera.CameraDef.IsColor || withGraphics)
			{
				image = GetEILColorImageBuffer(camera, bufferIndex);
			}
			else
			{
				image = GetEILImageBuffer(camera, bufferIndex);
			}
			eCode = Module1.ImageExport(image, path, imageFormat);
			return eCode;
		}

		/// <summary>
		/// Copies the gray image and then, only if that worked and a color original exists, the
		/// color image. A non-zero code is passed through Vision.LogError.
		/// </summary>
		public unsafe int SaveSnapshot(CCamera camera, int bufferIndex)
		{
			int errCode;
			SImageBuffer imageBuffer = null;
			errCode = 0;
			imageBuffer = this.GetBuffer(camera, bufferIndex);
			errCode = Module1.ImageCopy(imageBuffer.OrgImage, imageBuffer.Image);
			if (errCode == 0 && imageBuffer.OrgColorImage != null)
			{
				errCode = Module1.ImageCopy(imageBuffer.OrgColorImage, imageBuffer.ColorImage);
			}
			if (errCode != 0)
			{
				errCode = this.Vision.LogError(errCode, "CMivolix::SaveSnapshot");
			}
			return errCode;
		}

		/// <summary>
		/// In server mode, the statistics of every step are written to .stx through a temporary
		/// file, and a stale .stx is deleted when no sequence has objects. A client passes the call
		/// to ServerIF. It returns 0 when the project is closed.
		/// </summary>
		public int SaveStats()
		{
			int i;
			string statFileName = null;
			int stepNum;
			string tempFileName = null;
			FileStream statFile = null;
			bool statsExist;
			int EILRet = 0;
			statsExist = false;
			if (!this.m_projectOpen)
			{
				return 0;
			}
			if (this.Vision.ServerMode)
			{
				if (!Directory.Exists(this.ProjectDir))
				{
					return 0;
				}
				statFileName = this.ProjectDir + this.ProjectName + ".stx";
				for (i = 1; i <= Sequences.Count; i++)
				{
					if (this[i].Objects.Count > 0)
					{
						statsExist = true;
						break;
					}
				}
				if (statsExist)
				{
					tempFileName = statFileName + ".tmp";
					statFile = new FileStream(tempFileName, FileMode.Create);
					for (i = 1; i <= Sequences.Count; i++)
					{
						for (stepNum = 1; stepNum <= this[i].Objects.Count; stepNum++)
						{
							this[i][stepNum].Stats.Save(statFile);
						}
					}
					statFile.Close();
					System.IO.File.Copy(tempFileName, statFileName, true);
					System.IO.File.Delete(tempFileName);
				}
				else if (System.IO.File.Exists(statFileName))
				{
					System.IO.File.Delete(statFileName);
				}
			}
			else if (this.Vision.ServerIF != null)
			{
				EILRet = this.Vision.ServerIF.SaveStats();
			}
			return EILRet;
		}

		/// <summary>
		/// The buffer stays locked for the whole grab; the SaveSnapshot result is ignored, so the
		/// returned code is the grab's.
		/// </summary>
		public int Snapshot(CCamera camera, int bufferIndex, EImageColor imageColor, CCalib calib, CLocalCamera.SGrabParams grabParams, bool saveImage)
		{
			int eCode;
			SImageBuffer imageBuffer = null;
			imageBuffer = this.GetBuffer(camera, bufferIndex);
			try
			{
				imageBuffer.Lock();
				eCode = camera.LocalCamera.Snapshot(imageBuffer, imageColor, calib, grabParams);
				if (eCode == 0 && saveImage)
				{
					this.SaveSnapshot(camera, bufferIndex);
				}
			}
			finally
			{
				imageBuffer.Unlock();
			}
			return eCode;
		}

		/// <summary>
		/// First half of a two-step grab: on success the buffer stays locked until SnapshotFinish.
		/// On failure it is unlocked here, so only a successful exposure should be followed by
		/// SnapshotFinish.
		/// </summary>
		public int SnapshotExposure(CCamera camera, int bufferIndex, EImageColor imageColor, CCalib calib, CLocalCamera.SGrabParams grabParams)
		{
			SImageBuffer imageBuffer = null;
			int eCode = 0;
			imageBuffer = this.GetBuffer(camera, bufferIndex);
			imageBuffer.Lock();
			eCode = camera.LocalCamera.SnapshotExposure(imageBuffer, imageColor, calib, grabParams);
			if (eCode != 0)
			{
				imageBuffer.Unlock();
			}
			return eCode;
		}

		/// <summary>
		/// Finishes the grab, keeps the image as the snapshot original on success, and unlocks the
		/// buffer in every case.
		/// </summary>
		public int SnapshotFinish(CCamera camera, int bufferIndex)
		{
			int errCode;
			SImageBuffer imageBuffer = null;
			errCode = 0;
			imageBuffer = this.GetBuffer(camera, bufferIndex);
			errCode = camera.LocalCamera.SnapshotFinish();
			if (errCode == 0)
			{
				this.SaveSnapshot(camera, bufferIndex);
			}
			imageBuffer.Unlock();
			return errCode;
		}

		public void UnlockCVEvents()
		{
			this.m_cvEventMutex.ReleaseMutex();
		}

		public void UnlockCVEventCommands()
		{
			this.m_cvEventCmdMutex.ReleaseMutex();
		}

		public void UnlockLoad()
		{
			this.m_loadMutex.ReleaseMutex();
		}

		public void UnlockVideoStatus()
		{
			this.m_videoStatusMutex.ReleaseMutex();
		}

		/// <summary>
		/// ProjectCameraCount ends as the highest camera number used by any sequence, not a count
		/// of cameras. For example, sequences on cameras 1 and 3 give 3, and no sequences give 0.
		/// </summary>
		public void UpdateProjectCameras()
		{
			int seqNum;
			this.ProjectCameraCount = 0;
			for (seqNum = 1; seqNum <= Sequences.Count; seqNum++)
			{
				if (this[seqNum].Camera > this.ProjectCameraCount)
				{
					this.ProjectCameraCount = this[seqNum].Camera;
				}
			}
		}

		public SCVClientSupportedVersions CVClientSupportedVersions;
		public int ProjectCameraCount;
		public int ProjectNumber;									//	0 is user project
		public string ProjectDir;
		public string ProjectGUID;
		public string ProjectName;
		public bool ProjectReadOnly;
		public CVision Vision;
		public CEcCalPlate CalPlate;
		public CNetworkCamera.EClientSupport CVClientSupport;
		public int EventCount;
		public string EventReply;
		public bool EventReplyReady;
		public bool HasVideoDisplay;
		public bool LiveGrabComplete;
		private List<CCalib> m_calibs;
		private List<CCameraLinkFrame> m_cameraLinkFrames;
		private List<CCamera> m_cameras;
		public bool LiveGrabInCycle;
		private bool m_changed;
		private bool m_changedAtRuntime;
		private Mutex m_cvEventMutex;
		private Mutex m_cvEventCmdMutex;
		private bool m_deletedAtRuntime;
		/// <summary>
		/// Project buffers 1 to 10 are selected by index in GetBuffer; index 0 there means the
		/// camera's own buffer.
		/// </summary>
		private SImageBuffer[] m_imageBuffers;
		private bool m_isEncrypted;
		private bool m_loading;
		private Mutex m_loadMutex;
		/// <summary>
		/// Model files to delete on the next successful non-temporary Save.
		/// </summary>
		private List<string> m_modelFilesToDelete;
		private bool m_ocrEnabled;
		public bool NewVideoReady;
		private bool m_projectOpen;
		private bool m_reloading;
		public int SeqToDisplay;
		private List<CVisionSequence> m_sequences;
		/// <summary>
		/// Snapshots rebuilt only when GetSortedCalName or GetSortedSeqName is called with index 0.
		/// </summary>
		private List<string> m_sortedCalNames;
		private List<string> m_sortedSeqNames;
		public bool StopLiveVideo;
		/// <summary>
		/// Indexed by physical camera number, holding the project camera number. A value of 0 means
		/// not in the project, and slot 0 is unused.
		/// </summary>
		private int[] m_userProjectCameras;
		private bool m_valid;
		private Mutex m_videoStatusMutex;
	}
}

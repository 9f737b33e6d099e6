/*
 * Implements the CVision vision commands: reading and writing object properties (VGet, VSet),
 * running sequences, loading and saving projects, models and images, teaching models, showing
 * model and statistics dialogs, and centering a robot on a found object. Most commands first
 * resolve a project, sequence, object and camera, returning a numeric error code as soon as one is
 * missing. The request then goes to the camera's own interface when it is a real network camera,
 * or to ServerIF otherwise. The VGet, VSet and VRun calls to ServerIF are repeated after a 1 ms
 * sleep for as long as they return 20004. Typed overloads convert to and from the string form of
 * the core VGet and VSet, and name-based overloads resolve a sequence or calibration through
 * GetCalOrSeq before delegating.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using beldaNor;
using ProcessClient;

namespace jalmeTix
{
public partial class CVision
	{
	//-----------------
	// VGET PUBLIC API 
	//-----------------
	public int VGet(int camera, int projectNumber, int calOrSeqID, string seqName, string objName, int result, EVisionProps propCode, ref string data)
		{
		// A negative project number selects the current project. The camera must be found in that
		// project and also pass CameraExists, otherwise 7529 is returned before anything is sent.
		CCamera aCamera = null;
		if (projectNumber < 0 && CurrentProject != null) projectNumber = CurrentProject.ProjectNumber;

		aCamera = this.get_Projects(projectNumber).get_Cameras(camera);
		if (aCamera == null || !CameraExists(aCamera.CameraNumber)) return 7529;

		int retVal; int nDataSentLen = 0;

		// A real network camera receives calOrSeqID directly. The ServerIF path takes no ID and
		// addresses the sequence by project number and names instead.
		if (aCamera.IsRealNetworkCamera)
			retVal = aCamera.NetworkCamera.VGet(calOrSeqID, seqName, objName, result, propCode, ref data);
		else
			{
			// ServerIF is called again after a 1 ms sleep while it returns 20004; any other code,
			// including 0, ends the loop and is returned.
			do
				{
				retVal = ServerIF.VGet(0, projectNumber, seqName, objName, result, (int) propCode, ref data, ref nDataSentLen);
				if (retVal == 20004) System.Threading.Thread.Sleep(1);
				}
			while (retVal == 20004);
			}

		return retVal;
		}


	//-------------------
	// OVERLOADED VGETS
	//-------------------
	public int VGet(int camera, int projectNumber, int calOrSeqID, string seqName, string objName, EVisionProps propCode, ref string data)
		{
		// Works like the full overload but without a result number: the network camera uses its
		// own overload, and ServerIF is asked for result 0.
		CCamera aCamera = null;
		if (projectNumber < 0 && CurrentProject != null) projectNumber = CurrentProject.ProjectNumber;

		aCamera = this.get_Projects(projectNumber).get_Cameras(camera);
		if (aCamera == null || !CameraExists(aCamera.CameraNumber)) return 7529;

		int retVal; int nDataSentLen = 0;

		if (aCamera.IsRealNetworkCamera)
			retVal = aCamera.NetworkCamera.VGet(calOrSeqID, seqName, objName, propCode, ref data);
		else
			{
			do
				{
				retVal = ServerIF.VGet(0, projectNumber, seqName, objName, 0, (int) propCode, ref data, ref nDataSentLen);
				if (retVal == 20004) System.Threading.Thread.Sleep(1);
				}
			while (retVal == 20004);
			}

		return retVal;
		}


	//---------------
	public int VGet(int camera, int projectNumber, int calOrSeqID, string seqName, EVisionProps propCode, ref bool data)
		{
		// Delegates to the no-object string overload. On success, any text other than "0" reads as
		// true, so "1" and "-1" both give true; a failed call leaves data false.
		string sData = null;
		data = false;

		int vgetRetVal = VGet(camera, projectNumber, calOrSeqID, seqName, propCode, ref sData);
		if (vgetRetVal == 0)
			data = sData != "0";

		return vgetRetVal;
		}

	//---------------
	public int VGet(int camera, int projectNumber, int calOrSeqID, string seqName, EVisionProps propCode, ref double data)
		{
		// data is cleared first, so a failed call still leaves a defined value. double.TryParse
		// also writes 0 for unparsable text and parses with the current culture.
		string sData = null;
		data = 0.0;

		int vgetRetVal = VGet(camera, projectNumber, calOrSeqID, seqName, propCode, ref sData);
		if (vgetRetVal == 0)
			double.TryParse(sData, out data);

		return vgetRetVal;
		}

	//---------------
	public int VGet(int camera, int projectNumber, int calOrSeqID, string seqName, EVisionProps propCode, ref int data)
		{
		// Unlike the name-based int overload, there is no fallback to a double parse, so text such
		// as "2.5" yields 0 here.
		string sData = null;
		data = 0;

		int vgetRetVal = VGet(camera, projectNumber, calOrSeqID, seqName, propCode, ref sData);
		if (vgetRetVal == 0)
			int.TryParse(sData, out data);

		return vgetRetVal;
		}

	//------------
	public int VGet(int camera, int projectNumber, int calOrSeqID, string seqName, EVisionProps propCode, ref string data)
		{
		// Core no-object read used by the typed overloads above. It queries the sequence or
		// calibration itself and sends ServerIF an empty object name with result 0.
		CCamera aCamera = null;

		if (projectNumber < 0 && CurrentProject != null) projectNumber = CurrentProject.ProjectNumber;

		aCamera = this.get_Projects(projectNumber).get_Cameras(camera);
		if (aCamera == null || !CameraExists(aCamera.CameraNumber)) return 7529;

		int retVal; int nDataSentLen = 0;

		if (aCamera.IsRealNetworkCamera)
			retVal = aCamera.NetworkCamera.VGet(calOrSeqID, seqName, propCode, ref data);
		else
			{
			do
				{
				retVal = ServerIF.VGet(0, projectNumber, seqName, "", 0, (int) propCode, ref data, ref nDataSentLen);
				if (retVal == 20004) System.Threading.Thread.Sleep(1);
				}
			while (retVal == 20004);
			}

		return retVal;
		}


	public int VGet(string calOrSeqName, string @object, EVisionProps propCode, int resultNumber, ref string data)
		{
		// The name is resolved in the current project (project -1) to either a sequence or a
		// calibration. A non-zero status from GetCalOrSeq is returned unchanged and data is left
		// as passed in.
		int status = 0;
		CVisionSequence vSeq = null;
		CCalib vCal = null;

		status = 0;

		// first find out if the specified "seq" is a sequence number or name
		status = GetCalOrSeq(-1, calOrSeqName, ref vCal, ref vSeq);
		if (status == 0)
			{
			// calOrSeqID is always 0 here. For a calibration, the object name and result number
			// are replaced by "" and 0.
			if (vSeq != null)
				//perform a normal vget operation
				status = VGet(vSeq.Camera, vSeq.Project.ProjectNumber, 0, vSeq.Name, @object, resultNumber, propCode, ref data);
			else
				// perform a dummy vget operation
				status = VGet(vCal.Camera, vCal.Project.ProjectNumber, 0, vCal.Name, "", 0, propCode, ref data);
			}

		return status;
		}

	//---------------
	public int VGet(string calOrSeqName, string @object, EVisionProps propCode, int resultNumber, ref double data)
		{
		// Same resolution as the string version, then the text is parsed with double.TryParse. If
		// the read fails, data keeps its incoming value; if the text does not parse, data becomes
		// 0.
		int status = 0;
		CVisionSequence vSeq = null;
		CCalib vCal = null;
		int retVal;
		string sData = null;

		status = 0;

		// first find out if the specified "seq" is a sequence number or name
		status = GetCalOrSeq(-1, calOrSeqName, ref vCal, ref vSeq);
		if (status == 0)
			{
			if (vSeq != null)
				//perform a normal vget operation
				status = VGet(vSeq.Camera, vSeq.Project.ProjectNumber, 0, vSeq.Name, @object, resultNumber, propCode, ref sData);
			else
				// perform a dummy vget operation
				status = VGet(vCal.Camera, vCal.Project.ProjectNumber, 0, vCal.Name, "", 0, propCode, ref sData);
			}

		if (status == 0)
			double.TryParse(sData, out data);

		retVal = status;
		return retVal;
		}
	//---------------
	public int VGet(string calOrSeqName, string @object, EVisionProps propCode, int resultNumber, ref bool data)
		{
		// On success, data is true for any text other than "0". On failure, data keeps the
		// caller's value, unlike the position-based bool overload, which clears it first.
		int status = 0;
		CVisionSequence vSeq = null;
		CCalib vCal = null;
		int retVal;
		string sData = null;

		status = 0;

		// first find out if the specified "seq" is a sequence number or name
		status = GetCalOrSeq(-1, calOrSeqName, ref vCal, ref vSeq);
		if (status == 0)
			{
			if (vSeq != null)
				//perform a normal vget operation
				status = VGet(vSeq.Camera, vSeq.Project.ProjectNumber, 0, vSeq.Name, @object, resultNumber, propCode, ref sData);
			else
				// perform a dummy vget operation
				status = VGet(vCal.Camera, vCal.Project.ProjectNumber, 0, vCal.Name, "", 0, propCode, ref sData);
			}

		if (status == 0)
			data = sData != "0";

		retVal = status;
		return retVal;
		}

	//---------------
	public int VGet(string calOrSeqName, string @object, EVisionProps propCode, int resultNumber, ref int data)
		{
		int status = 0;
		CVisionSequence vSeq = null;
		CCalib vCal = null;
		string sData = null;
		
		status = 0;

		// first find out if the specified "seq" is a sequence number or name
		status = GetCalOrSeq(-1, calOrSeqName, ref vCal, ref vSeq);
		if (status == 0)
			{
			if (vSeq != null)
				//perform a normal vget operation
				status = VGet(vSeq.Camera, vSeq.Project.ProjectNumber, 0, vSeq.Name, @object, resultNumber, propCode, ref sData);
			else
				// perform a dummy vget operation
				status = VGet(vCal.Camera, vCal.Project.ProjectNumber, 0, vCal.Name, "", 0, propCode, ref sData);
			}

		// Integer text is parsed directly. Otherwise the text is parsed as a double and cast,
		// which truncates toward zero: "12.7" gives 12 and "-3.9" gives -3. If neither parse
		// succeeds, data is 0 from the failed int.TryParse.
		if ( status == 0 && !int.TryParse(sData, out data) )
			{
			double dData;
			if ( double.TryParse(sData, out dData) )
				data = (int) dData;
			}

		int retVal = status;
		return retVal;
		}
	//-----------------
	// VGOCENTER API 
	//-----------------
	public int VGoCenter(int robotNumber, [MarshalAs(UnmanagedType.U1)]bool showDisplay, 
								  string seqName, int localNumber, 
								  double targetTol, int ownerHwnd, 
								  int robotSpeed, int robotAccel)
		{
		int retVal;
		frmCalCycle aCalCycleForm;
		CEcCommon aCommon = null;
		CRobotLocal aCurrentLocal;
		int armID; int toolID;
		CRobotPoint aRobPt = null;
		CVisionObject anObject;
		CVisionSequence aSequence;
		CEcImageMove aMover = null;
		SEcImageMoveData anIMoveData = new SEcImageMoveData();
		SSupportVersions aSupVersions; 
		string str = null;
		bool powerWasLow;
		int origSpeed; int origAccel; int addErr;
		int orgAutoLjm = -1;
		
		aCalCycleForm = null;
		aSequence = null;
		anObject = null;
		aCurrentLocal = null;
		aRobPt = new CRobotPoint();
		powerWasLow = false;
		origSpeed = origAccel = -1;

		aCommon = new CEcCommon(this);
		aMover = new CEcImageMove(this);

		retVal = 0;
		addErr = 0;
		armID = 0;
		toolID = 0;

		// The sequence is checked first. localNumber must lie in -1..15: -1 builds the local from
		// the robot's current position, and 0 also requires the RC731 flag in the controller's
		// supported versions.
		if (this[seqName] == null) 
			return 7505;
		else if (localNumber < -1 || localNumber  >= 16) 
			return 2223;

		if (localNumber == 0)
			{
			aSupVersions = this.RCIF.ControllerSupportedVersions;
			if (!aSupVersions.RC731)
				{
				Utils.MsgBox(CCaptions.GetCaption(5031), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxOptions.ServiceNotification);
				return 2223;
				}
			}

		// With showDisplay set, the modal frmCalCycle dialog in GoCenter mode performs the whole
		// operation and its ErrorCode is returned. None of the argument checks, defaults or
		// restores below run on that path.
		if (showDisplay)
			{
			aCalCycleForm = new frmCalCycle(this, null);

			// Set CalCycleMode to GoCenter
			aCalCycleForm.Title = CCaptions.GetCaption(4972);
			aCalCycleForm.CalCycleMode = ECalCycleModes.GoCenter;
			aCalCycleForm.SeqName = seqName;
			aCalCycleForm.ObjName = null;
			aCalCycleForm.RobotNumber = robotNumber;
			aCalCycleForm.RobotSpeed = robotSpeed;
			aCalCycleForm.RobotAccel = robotAccel;
			aCalCycleForm.TargetTolerance = targetTol;
			aCalCycleForm.LocalNumber = localNumber;
			aCalCycleForm.OwnerHwnd = ownerHwnd;
			aCalCycleForm.ShowDialog();
			retVal = aCalCycleForm.ErrorCode;
			}
		else
			{
			aSequence = this[seqName];
			if (aSequence == null) return 7505;
			if (aSequence.Objects.Count == 0) return 7506;

			// Takes the sequence entry indexed by the object count, e.g. index 3 for three
			// objects. An empty sequence has already returned 7506.
			anObject = aSequence[aSequence.Objects.Count];
			if (anObject == null) return 7506;

			//validate args
			if (targetTol != 0)
				if (targetTol < CEcTLSet.ECTLSET_TARGETTOL_MIN || targetTol > CEcTLSet.ECTLSET_TARGETTOL_MAX) return 7581;
			// As with targetTol above, zero selects a default and any other value must be in
			// range: speed 1..100 (else 7429) and accel 1..99 (else 7430). The defaults are
			// tolerance 1, speed 5 and accel 5.
			if (robotSpeed != 0)
				if (robotSpeed < 1 || robotSpeed > 100) return 7429;
			if (robotAccel != 0)
				if (robotAccel < 1 || robotAccel > 99) return 7430;

			//defaults
			if (targetTol == 0) targetTol = 1;
			if (robotSpeed == 0) robotSpeed = 5;
			if (robotAccel == 0) robotAccel = 5;


			if (localNumber >= 0)
				{
				// A specific local must already be defined on the controller for this robot,
				// otherwise 2222 is returned. With -1 no check is needed because the local is
				// built below.
				if (!this.RCIF.IsLocalDefined(robotNumber, localNumber)) return 2222;
				}

			// Resets the static abort flag in CEcCommon before any motion, so a value set earlier
			// does not carry into this run.
			CEcCommon.Aborted = false;

			// The do ... while (false) block runs exactly once. Each break skips the remaining
			// steps after the first failing call and falls through to the restore code, so retVal
			// holds that first error.
			do
				{
				// remember the current power, speed and accel so they can be restored at the end
				retVal = RCIF.ExecRobotCmd(robotNumber, "PRINT POWER", ref str, false, true, 5000);
				if (retVal != 0) break;
				// The controller replies with text, and a trimmed "0" marks low power, which is
				// restored with POWER LOW afterwards. int.Parse below throws if the SPEED or ACCEL
				// reply is not a plain integer.
				powerWasLow = str.Trim() == "0";

				retVal = RCIF.ExecRobotCmd(robotNumber, "PRINT SPEED", ref str, false, true, 5000);
				if (retVal != 0) break;
				origSpeed = int.Parse(str.Trim());

				retVal = RCIF.ExecRobotCmd(robotNumber, "PRINT ACCEL(ACCELERATION)", ref str, false, true, 5000);
				if (retVal != 0) break;
				origAccel = int.Parse(str.Trim());

				// Motion runs at high power with the requested speed and acceleration. The
				// original values captured above are what get restored after the block.
				retVal = RCIF.ExecRobotCmd(robotNumber, "POWER HIGH", false, true, 5000);
				if (retVal != 0) break;
				retVal = aCommon.SetSpeedAccel(robotNumber, robotSpeed, robotAccel);
				if (retVal != 0) break;

				// We will use JUMP MOVES for our motions in VGOCENTER
				// We only need one arm and tool
				retVal = aCommon.GetCurrentArm(robotNumber, ref armID);
				if (retVal != 0) break;
				retVal = aCommon.GetCurrentTool(robotNumber, ref toolID);
				if (retVal != 0) break;

				//first get the current autoLJM setting so we can retore it at the end
				retVal = aCommon.GetAutoLjm(robotNumber, ref orgAutoLjm);
				if (retVal != 0) break;
				retVal = aCommon.SetAutoLjm(robotNumber, 0);
				if (retVal != 0) break;

				// init motion tests for SPEED > 0
				CEcCommon.MotionLimitCheckEnabled = true;
				// Limit checks for this robot's moves cover the maximum move distance and LJM mode
				// but not the pose angle difference. These settings live in static CEcCommon state
				// shared by index robotNumber.
				CEcCommon.VDefMotionRanges[robotNumber].MaxMoveDistEnabled = true;
				CEcCommon.VDefMotionRanges[robotNumber].MaxPoseDiffAngleEnabled = false;
				CEcCommon.VDefMotionRanges[robotNumber].LJMModeEnabled = true;

				aCurrentLocal = new CRobotLocal();

				// The current position, read with the current arm and tool, becomes the
				// CEcImageMove base position; with localNumber -1 it also defines the local.
				retVal = RCIF.GetCurrPos(robotNumber, armID, toolID, 0, aRobPt);
				if (retVal != 0) break;

				retVal = aMover.SetMoveBasePos(robotNumber, aRobPt);
				if (retVal != 0) break;

				if (localNumber < 0)
					aCurrentLocal.Define(aRobPt);
				else
					{
					retVal = aCommon.GetSpelLocal(robotNumber, localNumber, aCurrentLocal);
					if (retVal != 0) break;
					}

				// We want to use JUMP MOVES and arm 0, tool 0 during subsequent moves
				if (armID > 0)
					retVal = aCommon.SetCurrentArm(robotNumber, 0);
				// These retVal checks only catch a failing arm or tool change, because retVal is
				// still 0 when no change was needed.
				if (retVal != 0) break;

				if (toolID > 0)
					retVal = aCommon.SetCurrentTool(robotNumber, 0);
				if (retVal != 0) break;

				// MoveToImagePosInit fills anIMoveData for the chosen object and local. Centering
				// with targetTol runs only if that initialization returned 0.
				retVal = aMover.MoveToImagePosInit(robotNumber, null, seqName, anObject.Name, aCurrentLocal, null, 1, ref anIMoveData);
				if (retVal == 0)
					retVal = aMover.MoveToImageCenter(robotNumber, null, seqName, anObject.Name, aCurrentLocal, null, 1, targetTol);

				// Restore original tool and arm, if changed
				int restoreErr = 0;
				if (armID > 0)
					restoreErr = aCommon.SetCurrentArm(robotNumber, armID);
				if (restoreErr == 0 && toolID > 0)
					restoreErr = aCommon.SetCurrentTool(robotNumber, toolID);
				if (retVal == 0)
					retVal = restoreErr;
				}
			while (false);

			//set this back in all cases
			addErr = aCommon.SetAutoLjm(robotNumber, orgAutoLjm);

			// Speed and acceleration are restored only when both were read, because they start at
			// -1 and stay there if an earlier step broke out of the block.
			if (origSpeed > 0 &&  origAccel > 0)
				aCommon.SetSpeedAccel(robotNumber, origSpeed, origAccel);
			if (powerWasLow)
				this.RCIF.ExecRobotCmd(robotNumber, "POWER LOW", false, true, 5000);

			// The auto LJM restore error is reported only when every earlier step succeeded.
			if (retVal == 0 && addErr != 0)
				retVal = addErr;

			}

		return retVal;
		}

	//------------
	// VLOAD API 
	//------------
	public int VLoad(int projectNumber)
		{
		// Load reports a bool. After a successful load, geometric edge pixels are reloaded and
		// ProjectLoaded subscribers receive the project number as passed, which is -1 from the
		// parameterless overload.
		bool loadOK = true;
		int retVal = 0;

		loadOK = Load(projectNumber);
		if (loadOK)
			{
			ReloadGeoEdgePixels();

			if (ProjectLoaded != null)
				ProjectLoaded(this, new ProjectLoadedEventArgs(projectNumber));

			CVisionProject aProject ; 
			// For the camera pass, project numbers below 1 select the current project.
			if (projectNumber < 1)
				aProject = CurrentProject;
			else
				aProject = this.get_Projects(projectNumber);

			// Cameras are indexed from 1 to Count. Only network cameras used by the project get
			// the project loaded, and the first connect or load failure stops the loop.
			for (int i = 1; i <= this.Cameras.Count; i++)
				{
				CCamera aCamera = this.Cameras[i];
				if (aProject.IsCameraUsedInProject(i))
					if (aCamera.IsRealNetworkCamera)
						{
						CNetworkCamera nwCamera = aCamera.NetworkCamera;
						bool disConnect = false;

						// If we're not connected to this camera, connect and load here
						if (!nwCamera.Connected)
							{
							// A camera that was not connected is connected just for this load and
							// disconnected afterwards; a camera that was already connected stays
							// connected.
							loadOK = nwCamera.Connect(false, false);
							if (!loadOK)
								{retVal = 7518; break;}
							else
								disConnect = true;
							}
						
						//Load the project info for the ihead:
						retVal = nwCamera.LoadProject(false);
						if (disConnect) nwCamera.Disconnect();

						if (retVal != 0) 
							{loadOK = false; break;}
						}
				}
			}
	
		// A camera error code comes first: 7518 for a failed connect, or LoadProject's own code.
		// Otherwise the result is 0 if everything loaded, or 7525 when Load itself failed.
		return retVal != 0 ? retVal : loadOK == true ? 0 : 7525;
		}

	//-----------
	public int VLoad()
		{
		return VLoad(-1);
		}

	//-----------------
	// VLOADMODEL API 
	//-----------------
	public int VLoadModel(int projectNumber, string sequence, string @object, string path)
		{
		int retVal;
		int posY = 0; 
		int posX = 0;
		CVisionObject anObject;
		CCamera aCamera = null;
		CVisionSequence aSeq = null;
		string netFilePath = null;
		int modelWinHeight = 0, modelWinWidth = 0;
		bool isVCUSBPath = false;
		CVisionProject aProject ; 
		// A negative project number selects the current project.
		if (projectNumber < 0)
			aProject = CurrentProject;
		else
			aProject = this.get_Projects(projectNumber);

		aSeq = aProject[sequence];
		if (aSeq == null) return 7505;
		anObject = aSeq[@object];
		if (anObject == null) return 7506;

		//if user has hit STOP button, don't allow any more GUI access
		if (this.AllTasksStopped)
			return 0;

		// The CVUSB: prefix is matched case-insensitively through ToUpper. For a network camera,
		// such paths are passed on unchanged and skip the host file check.
		isVCUSBPath = path.ToUpper().StartsWith("CVUSB:");

		retVal = 0;
		aCamera = aProject.get_Cameras(aSeq.Camera);

		if (aCamera.IsRealNetworkCamera)
			{
			if (!isVCUSBPath)
				{
				// NON VCUSB path
				if (File.Exists(path))
					{
					//Copy the model file to the camera
					netFilePath = System.String.Format("/tmp/vloadmodel{0}.{1}", aCamera.NetworkCamera.ProjectNumber, anObject.ModelFileExtension);
					// The host file is copied to the camera as
					// /tmp/vloadmodel<project>.<extension>, e.g. /tmp/vloadmodel2.<ext> for camera
					// project 2, and that camera path is then loaded. A missing host file gives
					// 7714 and nothing is sent.
					retVal = aCamera.NetworkCamera.PutFile(path, netFilePath, false);
					path = netFilePath;
					}
				else
					retVal = 7714;
				}

			if (retVal == 0)
				// Load the model onto the camera:
				retVal = aCamera.NetworkCamera.LoadModel(sequence, @object, path);
			}
		else
			{
			// If we are a Vision Client, translate the path to a location on the local drive
			if (beldaNor.Utils.CVSlave)
				{
				// Example: "/models/a.mdl" becomes "\MODELS\A.MDL" and then "D:\MODELS\A.MDL",
				// while "/tmp/a.mdl" becomes "C:\TMP\A.MDL".
				path = path.Replace("/", @"\");
				path = path.ToUpper();
				if (!path.StartsWith(@"\TMP"))
					path = "D:" + path;
				else
					path = path.Replace(@"\TMP", @"C:\TMP");
				}

			// For a local load, the translated file must exist, otherwise 7714 is returned.
			if (!File.Exists(path))
				retVal = 7714;
			else
				retVal = anObject.LoadModel(path, true);

			if (retVal == 0)
				if (anObject.HasModelWindow)
					{
					// After a successful load, ServerIF reports the model window position and
					// size. IgnoreChange stays set while these values are copied into the object.
					retVal = ServerIF.GetModelInfo(aSeq.Name, anObject.Name, ref posX, ref posY, ref modelWinWidth, ref modelWinHeight);
					if (retVal == 0)
						{
						anObject.IgnoreChange = true;

						// Correlation and geometric objects take the window size and, unless
						// auto-centered, the origin. Polar objects store the two position values
						// as radius and thickness; other types copy nothing.
						switch(anObject.ObjectType)
							{
							case EObjectTypes.V_CORR:
							case EObjectTypes.V_GEO:
								anObject.ModelWinWidth = modelWinWidth;
								anObject.ModelWinHeight = modelWinHeight;
								if (anObject.ModelOrgAutoCenter)
									anObject.ModelOrgAutoCenter = true;
								else
									{
									anObject.ModelOrgX = posX;
									anObject.ModelOrgY = posY;
									}
								// Geometric models also refresh their edge pixels from the new
								// model.
								if (anObject.ObjectType == EObjectTypes.V_GEO)
									((CGeometric) anObject).GetEdgePixels();
								break;

							case EObjectTypes.V_POLAR:
								((CPolar) anObject).Radius = posX;
								((CPolar) anObject).Thickness = posY;
								break;
							}
						}

					// These flags are set whenever the load succeeded and the object has a model
					// window, even if GetModelInfo failed; in that case its error code is
					// returned.
					anObject.IgnoreChange = false;
					this.ChangedAtRuntime = true;
					anObject.ModelDeleted = false;
					anObject.ModelChanged = true;
					}
			}

		return retVal;
		}

	//------------
	public int VLoadModel(string sequence, string @object, string path)
		{
		return this.VLoadModel(-1, sequence, @object, path);
		}

	//---------------------------
	//EVENT HANDLER: VisServerCmdEvent
	//---------------------------
	public void VisServerCmdEvent(object sender, ClientIF.SpelCommandEventArgs e)
		{
		// Only queues the command with its task, project, ID and data; nothing is executed inside
		// the handler.
		this.m_visServerCmdQue.AddCmdToQue(e.Task, e.ProjectNumber, e.CommandID, e.Data);
		}

	//-----------------
	// VRUN PUBLIC API
	//-----------------

//---------
public int VRun(int camera, string seqName)
	{
	CRobotPoint aPt = null;
	int retVal;
	CCalib aCalib;
	CVisionSequence aSequence;
	double uJnt = 0;
	double linkLen = 0;
	string str = null;
	string[] tmpStr = null;
	char[] charSep = null;
	int nDataSentLen = 0;

	aSequence = null;
	aCalib = null;
	aPt = new CRobotPoint();
	// The controller reply below is split on single spaces, with empty entries dropped.
	charSep = new char[1];
	charSep[0] = ' ';

	LogDebugMsg(System.String.Format("Start VRun, camera = {0}, seqName = {1}", camera, seqName));
	retVal = 0;

	aSequence = this[seqName];
	if (aSequence == null) return 7505;

	// A CalIndex of 0 or below leaves the sequence without a calibration, so no robot data is
	// read.
	if (aSequence.CalIndex > 0)
		aCalib = this.CurrentProject.get_Calibs(aSequence.CalIndex);
	else
		aCalib = null;

	//GET THE CURRENT ROBOT POSITION IF THE SEQUENCE IS CALIBRATED:
	if (aCalib != null && aCalib.HasFrame)
		{
		// The position is read in the calibration's local. The two-value reply is then split by
		// position, e.g. "250.5 90" gives linkLen 250.5 and uJnt 90. A failure here skips the run
		// and is returned.
		retVal = RCIF.GetCurrPos(aCalib.RobotNumber, 0, 0, aCalib.RobotLocal, aPt);
		if (retVal == 0)
			{
			//get the U joint and xy coord of the link 2 to link 3 axis
			retVal = RCIF.ExecRobotCmd(aCalib.RobotNumber, "PRINT AGL(4),AGL(6)", ref str, false, false, 5000);

			if (retVal == 0)
				{
				tmpStr = str.Split(charSep, System.StringSplitOptions.RemoveEmptyEntries);
				double.TryParse(tmpStr[0], out linkLen);
				double.TryParse(tmpStr[1], out uJnt);
				}
			}
		}
	else
		{
		// Without a calibration that has a frame, every robot value sent with the run is zero.
		uJnt = 0;
		linkLen = uJnt;
		aPt.ClearData();
		}

	//NOW CALL VRUN ON WHATEVER CAMERA IS USED BY THIS SEQUENCE:
	if (retVal == 0)
		{
		// The camera argument is replaced by the sequence's own camera, and the name by its stored
		// form, so the passed camera is only logged.
		camera = aSequence.Camera;
		seqName = aSequence.Name;

		if (Cameras[camera].IsRealNetworkCamera)
			retVal = Cameras[camera].NetworkCamera.VRun(seqName, aPt.X, aPt.Y, aPt.Z, aPt.U, linkLen, uJnt);
		else
			{
			do
				{
				// Sent as command eVRUN with project -1, and repeated every millisecond while
				// 20004 comes back.
				retVal = ServerIF.VRun((int) EScriptCmds.eVRUN, -1, seqName, aPt.X, aPt.Y, aPt.Z, aPt.U, linkLen, uJnt, ref nDataSentLen);
				if (retVal == 20004) System.Threading.Thread.Sleep(1);
				}
			while (retVal == 20004);
			}
		}

	LogDebugMsg("VRun finished");
	return retVal;
	}

	//--------
	public int VSave(int projectNumber)
		{
		// Returns 0 or 7526. After a successful save, unless ServerMode, SetFromAPI or CVSlave is
		// set, RCIF also reloads the vision GUI, forces a recompile and saves the project file.
		bool saveOK = Save(projectNumber);

		if (!ServerMode && saveOK && !SetFromAPI && !beldaNor.Utils.CVSlave)
			{
			RCIF.ReloadVisionGUI();
			RCIF.ForceRecompile();
			RCIF.SaveProjectFile();
			}

		return saveOK == true ? 0 : 7526;
		}

		//---------
		public int VSave()
			{
			return this.VSave(-1);
			}

	//-----------------
	// VSAVEIMAGE API
	//-----------------
	public int VSaveImage(string sequence, string path, [MarshalAs(UnmanagedType.U1)] bool withGraphics)
		{
		CVisionSequence aSeq = null;
		int retVal;
		int result = 0;


		// Only the current project is searched, and SaveImage's result code is returned as is.
		aSeq = CurrentProject[sequence];
		if (aSeq == null) return 7505;
		result = aSeq.SaveImage(path, withGraphics, true);

		retVal = result;
		return retVal;
	}


	//-----------------
	// VSAVEMODEL API 
	//-----------------
	public int VSaveModel(int projectNumber, string sequence, string @object, string path)
		{
		int retVal;
		CCamera aCamera;
		CVisionObject anObject;
		CVisionSequence aSeq;
		CVisionProject aProject ;
		string netFilePath = null;
		System.IO.FileInfo fi = null;
		bool isVCUSBPath = false;

		aSeq = null;
		anObject = null;
		aCamera = null;
		retVal = 0;

		if (projectNumber < 1)
			aProject = this.CurrentProject;
		else
			aProject = this.get_Projects(projectNumber);

		isVCUSBPath = path.ToUpper().StartsWith("CVUSB:");

		aSeq = aProject[sequence];
		if (aSeq == null) return 7505;
		anObject = aSeq[@object];
		if (anObject == null) return 7506;

		aCamera = aProject.get_Cameras(aSeq.Camera);
		// In server mode the object writes the model file itself, whatever the camera type.
		if (this.ServerMode)
			retVal = anObject.SaveModel(path);
		else if (aCamera.IsRealNetworkCamera)
			{
			if (isVCUSBPath)
				netFilePath = path;
			else
				{
				// Non-CVUSB saves go first to /tmp/vsavemodel<project>.<extension> on the camera.
				// GetFile copies that file to the host path only if the camera save succeeded;
				// CVUSB paths are saved on the camera exactly as given.
				netFilePath = System.String.Format("/tmp/vsavemodel{0}.{1}", aCamera.NetworkCamera.ProjectNumber, anObject.ModelFileExtension);
				}

			retVal = aCamera.NetworkCamera.SaveModel(sequence, @object, netFilePath);
			
			
			// If we're not on VCUSB path, then we need to bring the network file
			// back here to the host..
			
			if (retVal == 0 && !isVCUSBPath) retVal = aCamera.NetworkCamera.GetFile(netFilePath, path);
			}
		else
			{
			// If we are a Vision Client, translate the path to a location on the local drive
			if (beldaNor.Utils.CVSlave)
				{
				// Uses the same Vision Client path translation as VLoadModel, e.g. "/tmp/m.x"
				// becomes "C:\TMP\M.X".
				path = path.Replace("/", @"\");
				path = path.ToUpper();
				if (!path.StartsWith(@"\TMP"))
					path = "D:" + path;
				else
					path = path.Replace(@"\TMP", @"C:\TMP");
				}

			// Make sure directory is valid
			fi = new System.IO.FileInfo(path);
			// The target directory must already exist, otherwise 7717 is returned; no directory is
			// created.
			if (! System.IO.Directory.Exists(fi.DirectoryName)) return 7717;

			retVal = this.ServerIF.SaveModel(projectNumber, sequence, @object, path);

			// Outside Vision Client mode, the saved model is sent to the controller by its file
			// name only.
			if (retVal == 0 && !beldaNor.Utils.CVSlave)
				RCIF.SendFileToController(beldaNor.Utils.ExtractFileName(anObject.GetModelFileName()));
			}

		return retVal;
		}
		
		//--------
		public int VSaveModel(string sequence, string @object, string path)
			{
			return this.VSaveModel(-1,sequence, @object, path);
			}

	//-------------
	// VSET PUBLIC API 
	//-------------
	public int VSet(int camera, int projectNumber, int calOrSeqID, string calOrSeqName, string objName, EVisionProps propCode, string data)
		{
		CCamera aCamera = null;
		int retVal = 0;

		// Camera resolution mirrors VGet and returns 7529 on failure. In offline mode, server mode
		// or while importing, nothing is sent and 0 is returned.
		if (projectNumber < 0 && CurrentProject != null) projectNumber = CurrentProject.ProjectNumber;

		aCamera = this.get_Projects(projectNumber).get_Cameras(camera);
		if (aCamera == null || !CameraExists(aCamera.CameraNumber)) return 7529;

		if (!this.m_offLineMode && !this.ServerMode && !this.Importing)
			{
			int nDataSentLen = 0;  

			// A network camera receives the ID. ServerIF gets the project number and names, and is
			// called again while it returns 20004.
			if (aCamera.IsRealNetworkCamera)
				retVal = aCamera.NetworkCamera.VSet(calOrSeqID, calOrSeqName, objName, propCode, data);
			else
				{
				do
					{
					retVal = ServerIF.VSet(0, projectNumber, calOrSeqName, objName, (int) propCode, data, ref nDataSentLen);
					if (retVal == 20004) System.Threading.Thread.Sleep(1);
					}
				while (retVal == 20004);
				}
			}

		return retVal;
		}


	//-------------------
	// OVERLOADED VSET 
	//-------------------
	public int VSet(int camera, int projectNumber, int calOrSeqID, string calOrSeqName, EVisionProps propCode, string data)
		{
		CCamera aCamera = null;
		int retVal = 0;

		if (projectNumber < 0 && CurrentProject != null) projectNumber = CurrentProject.ProjectNumber;

		aCamera = this.get_Projects(projectNumber).get_Cameras(camera);
		if (aCamera == null || !CameraExists(aCamera.CameraNumber)) return 7529;
		
		// ALWAYS AVOID THE SENDING VSETS IN OFFLINE MODE
		if (!this.m_offLineMode && !this.ServerMode && !this.Importing)
			{
			int nDataSentLen = 0; 

			// The no-object form passes an empty object name to ServerIF.
			if (aCamera.IsRealNetworkCamera)
				retVal = aCamera.NetworkCamera.VSet(calOrSeqID, calOrSeqName, propCode, data);
			else
				{
				do
					{
					retVal = ServerIF.VSet(0, projectNumber, calOrSeqName, "", (int) propCode, data, ref nDataSentLen);
					if (retVal == 20004) System.Threading.Thread.Sleep(1);
					}
				while (retVal == 20004);
				}
			}

		return retVal;
		}


	//---------------
	public int VSet(string calOrSeqName, string @object, EVisionProps propCode, string data)
		{
		int status = 0;
		CVisionSequence vSeq = null;
		CCalib vCal = null;
		
		status = 0;

		// first find out if the specified "calOrSeqName" is a sequence number or name
		status = GetCalOrSeq(-1, calOrSeqName, ref vCal, ref vSeq);
		// Unlike the name-based VGet, the sequence or calibration number is passed as the ID, and
		// the object name is kept for calibrations too.
		if (status == 0)
			{
			if (vSeq != null)
				//perform a vset on the sequence
				status = VSet(vSeq.Camera, vSeq.Project.ProjectNumber, vSeq.SequenceNumber, vSeq.Name, @object, propCode, data);
			else
				// perform a vset on the calibration
				status = VSet(vCal.Camera, vCal.Project.ProjectNumber, vCal.CalibNumber, vCal.Name, @object, propCode, data);
			}

		return status;
		}

	//---------------
	public int VSet(string calOrSeqName, string @object, EVisionProps propCode, double data)
		{
		int retVal;
		double dData = data;

		// double.ToString() formats with the current culture, the same culture the double VGet
		// overloads parse with.
		retVal = this.VSet(calOrSeqName, @object, propCode, dData.ToString());
		return retVal;
		}
	//---------------
	public int VSet(string calOrSeqName, string @object, EVisionProps propCode, [MarshalAs(UnmanagedType.U1)] bool data)
		{
		string sData;
		int retVal;

		// Booleans are sent as "1" or "0", which the bool VGet overloads read back, since only "0"
		// reads as false.
		sData = data == true ? "1" : "0";

		retVal = this.VSet(calOrSeqName, @object, propCode, sData);
		return retVal;
		}

	//---------------
	public int VSet(string calOrSeqName, string @object, EVisionProps propCode, int data)
		{
		int retVal;
		int iData = data;

		retVal = this.VSet(calOrSeqName, @object, propCode, iData.ToString());
		return retVal;
		}

	//------------------
	// VSHOWMODEL API 
	//------------------
	public int VShowModel(string seqName, string objName, int newOwnerHwnd)
		{
		CVisionSequence origCurSeq = null, aSeq = null;
		int retVal; 
		CVisionObject anObject, origCurObject = null;
		frmShowModel smForm = null;
		origCurSeq = null; aSeq = null; anObject = null;

		// The current sequence and its current object are saved so they can be put back after the
		// dialog. The checks below return 7505, 7506, 7427 or 7511 before any state changes.
		origCurSeq = CurrentSequence;

		if (origCurSeq != null)
			origCurObject = origCurSeq.CurrentObject;

		aSeq = this[seqName];
		if (aSeq == null) return 7505;

		anObject = aSeq[objName];
		if (anObject == null)
			return 7506;
		else if (!anObject.CanShowModel) 
			return 7427;
		else if (!anObject.ModelOK) 
			return 7511;

		// Video stays disabled while the chosen sequence and object are current for the modal
		// frmShowModel dialog.
		RCIF.EnableVideo(false);
		CurrentSequence = aSeq;
		aSeq.CurrentObject = anObject;
			
		smForm = new frmShowModel(this);
		smForm.OwnerHwnd = newOwnerHwnd;
		smForm.ShowDialog();

		// If no sequence was current before, the chosen one stays current afterwards. Once the
		// dialog has been shown, 0 is always returned.
		if (origCurSeq != null)
			CurrentSequence = origCurSeq;
		if (origCurObject != null)
			origCurSeq.CurrentObject = origCurObject;

		RCIF.EnableVideo(true);
		retVal = 0;

		return retVal;
		}

	//----------------------
	//VSTATSSAVE PUBLIC API 
	//----------------------
	public int VStatsSave()
		{
		int retVal = 0;

		// The .stx file is sent to the controller only when SaveStats returns 0, e.g. "Parts.stx"
		// for project "Parts".
		retVal = CurrentProject.SaveStats();
		if (retVal == 0)
			RCIF.SendFileToController(CurrentProject.ProjectName + ".stx");

		return retVal;
		}

	//-------------------
	// VSTATSSHOW API 
	//-------------------
	public int VStatsShow(string seqName, int newOwnerHwnd)
		{
		frmStats statsForm = null;
		CVisionSequence aSeq = null;

		aSeq = this[seqName];
		if (aSeq == null) return 7505;
		// A sequence with no objects returns 7515 before the modal dialog opens; after the dialog
		// closes, 0 is returned.
		if (aSeq.Objects.Count == 0) return 7515;

		statsForm = new frmStats(this);
		statsForm.SeqName = aSeq.Name;
		statsForm.OwnerHwnd = newOwnerHwnd;
		statsForm.ShowDialog();

		return 0;
		}

	//-----------------
	// VTEACH PUBLIC API 
	//-----------------
	public int VTeach(int projectNumber, string seqName, string objName, 
		[MarshalAs(UnmanagedType.U1)] bool addSample, 
		[MarshalAs(UnmanagedType.U1)] bool keepDontCares, 
		ref int status)
	{
		int retVal;
		CVisionObject anObject;
		CVisionSequence aSequence;
		int result;
		int objectColor = 0;
		CVisionProject aProject ;
		result = 0;
	
		// Project numbers below 1 select the current project. projectNumber is then replaced with
		// the project's actual number for ServerIF.
		if (projectNumber < 1)
			aProject = this.CurrentProject;
		else
			aProject = this.get_Projects(projectNumber);

		projectNumber = aProject.ProjectNumber;

		aSequence = aProject[seqName];
		if (aSequence == null) return 7505;
		anObject = aSequence[objName];
		if (anObject == null) return 7506;

		CCamera aCam = aProject.get_Cameras(aSequence.Camera);
		// A network camera teaches on its own. Otherwise, unless running as a Vision Client, the
		// image is prepared locally before teaching.
		if(aCam.IsRealNetworkCamera)
			result = aCam.NetworkCamera.VTeach(seqName, objName, addSample, keepDontCares);
		else
		{
			if(! Utils.CVSlave)
			{
				// Without runtime acquisition, the stored snapshot is restored; otherwise a new
				// snapshot is taken. Image operations then run from step 1 up to the object's step
				// number.
				if ( aSequence.RuntimeAcquire == CVisionSequence.ERuntimeAcquire.None )
					aSequence.RestoreSnapshot();
				else
					aSequence.Snapshot();

				result = aSequence.RunImageOps(1, anObject.StepNumber);			// get the image to be taught

			}

			// Teaching through ServerIF happens only if that preparation returned 0. A Vision
			// Client skips preparation and teaches directly.
			if(result == 0)
				result = this.ServerIF.TeachObject(0, projectNumber, seqName, objName, addSample, keepDontCares);			// teach the model
		}

		if (result == 0)
		{
			// After a successful teach, the model is marked changed and type-specific data is
			// refreshed. Image-op and color-match objects read their model color back through
			// VGet, and geometric objects reload their edge pixels.
			anObject.ModelChanged = true;

			switch(anObject.ObjectType)
			{
				case EObjectTypes.V_IMAGEOP:
					anObject.VGet(EVisionProps.VP_MODELCOLOR, ref objectColor);
					((CImageOp) anObject).ModelColor = objectColor;
					break;

				case EObjectTypes.V_GEO:
					((CGeometric) anObject).GetEdgePixels();
					break;

				case EObjectTypes.V_COLORMATCH:
					anObject.VGet(EVisionProps.VP_MODELCOLOR, ref objectColor);
					((CColorMatch) anObject).ModelColor = objectColor;
					break;
			}
		}

		// status is 1 for success and 0 otherwise, while the return value carries the error code
		// itself.
		status = (result == 0) ? 1 : 0;
		retVal = result;
		return retVal;
		}
	}
}

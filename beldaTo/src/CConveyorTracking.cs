/*
 * Loads and saves a project's conveyor-tracking settings as a key/value .cnv file stored next to
 * the project, and opens the conveyor configuration dialog when the controller allows it. Load
 * clears the in-memory conveyor list and rebuilds it from keys named "ConveyorN/Field", numbered
 * from 1 up to NumberOfConveyors. Save writes the same keys back through a temporary file. It then
 * either imports the file into the controller and loads it there at once, or flags the project so
 * the file is sent on its next build. The Enabled flag gates both Load and Save.
 */
using beldaNor;


namespace beldaTo
{
	using System;
	using System.Windows.Forms;
	using System.IO;
	
	/// <summary>
	/// Holds the project's conveyor list together with the application core it reads the project,
	/// controller and options from.
	/// </summary>
	internal class CConveyorTracking {
		public ecCore AppMain;
		public CConveyors Conveyors;
		/// <summary>
		/// Set true by the constructor; while false, Load leaves the list untouched and Save writes
		/// nothing and reports success.
		/// </summary>
		public bool Enabled;
		/// <summary>
		/// Only stores and returns the backing flag; nothing in this class sets or reads it beyond
		/// the constructor's reset.
		/// </summary>
		public bool Changed
        {
            get
            {
                return m_changed;
            }
            set
            {
                m_changed = value;
            }
        }
	
		
		bool m_changed;

		public CConveyorTracking(ecCore appMain)
		{
			AppMain = appMain;
			Enabled = true;
			Conveyors = new CConveyors();
			m_changed = false;
		}
		
		/// <summary>
		/// Refuses in order: a failed GUI connection, a virtual connection, then a controller
		/// without the conveyor tracking option. Each refusal resets the wait cursor before
		/// returning. Only when all three checks pass is the modal configuration dialog shown.
		/// </summary>
		public void Configure()
		{
			Utils.SetCursor(Cursors.WaitCursor);
			// A nonzero return from ConnectFromGUI is treated as failure, and nothing further is
			// attempted.
			if (AppMain.Controller.ConnectFromGUI(false) != 0) {
				Utils.SetCursor(Cursors.Default);
			}
			else
			{
				if (AppMain.Controller.IsVirtualConnection) {
          Utils.MsgBox(CCaptions.GetCaption(3976));
					Utils.SetCursor(Cursors.Default);
				}
				else
				{
					if (!AppMain.Options.IsOptionActive(EOptions.ConveyorTracking)) {
						Utils.MsgBox(CCaptions.GetCaption(1930));
						Utils.SetCursor(Cursors.Default);
					}
					else
					{
						frmConveyorConfig frmConveyors = new frmConveyorConfig();
						frmConveyors.AppMain = AppMain;
						frmConveyors.ShowDialog();
					}
				}
			}
		}
		
		/// <summary>
		/// Reads every conveyor from "&lt;ProjectDir&gt;&lt;Name&gt;.cnv". Missing keys fall back
		/// to the defaults given in each call. Exceptions are shown to the user and logged rather
		/// than thrown to the caller.
		/// </summary>
		public void Load()
		{
			int n;
			CConveyor conveyor;
			string sec;
			
			CProject project;
			string fileName;
			CWBCommon env = null;
			
			if (!Enabled)
			{
				return;
			}
			
			try
			{
				project = AppMain.Project;
				fileName = project.ProjectDir + project.Name + ".cnv";
				// The list is emptied before the file check, so a project with no .cnv file ends
				// up with zero conveyors rather than keeping the previous project's list.
				Conveyors.RemoveAll();
				
				if (!File.Exists(fileName))
				{
					return;
				}
				
				env = new CWBCommon();
				if (env.EnvOpenFile(fileName))
				{
					// Sections are numbered from 1. For example, a count of 2 reads
					// "Conveyor1/..." and "Conveyor2/...", and a count of 0 adds nothing.
					int conveyorCount = env.EnvGetValue("NumberOfConveyors", 0);
					for(n = 1; n <= conveyorCount; n++)
					{
						conveyor = new CConveyor();
						sec = "Conveyor" + n.ToString() + "/";
						conveyor.ConveyorNumber = n;
						// Name and VisionCalSequence are filled through a ref argument, while the
						// other fields take the returned value.
						env.EnvGetValue(sec + "Name", "noname", ref conveyor.Name);
						conveyor.Type = (EConveyorTypes)env.EnvGetValue(sec + "Type", (int)EConveyorTypes.Sensor);
						conveyor.RobotNumber = env.EnvGetValue(sec + "RobotNumber", 1);
						conveyor.EncoderNumber = env.EnvGetValue(sec + "EncoderNumber", 1);
						conveyor.DownstreamConveyor = env.EnvGetValue(sec + "DownstreamConveyor", 1);
						conveyor.Orientation = (EConveyorOrientation)env.EnvGetValue(sec + "Orientation", (int)EConveyorOrientation.Tilted);
					
						// A conveyor counts as calibrated if its own file key says so, or if the
						// machine-wide "Misc/ConveyorsCalibrated" registry value is true. The
						// registry value therefore overrides an uncalibrated file entry for every
						// conveyor.
						if (env.EnvGetValue(sec + "Calibrated", false) || Utils.GetMachineRegistryValue("Misc", "ConveyorsCalibrated", false)) {
		          conveyor.Calibrated = true;
						}
						else {
							conveyor.Calibrated = false;
						}
					
						env.EnvGetValue(sec + "VisionCalSequence", "", ref conveyor.VisionCalSequence);
						conveyor.CamX = env.EnvGetValue(sec + "CamX", 0.0);
						conveyor.CamY = env.EnvGetValue(sec + "CamY", 0.0);
						conveyor.CamA = env.EnvGetValue(sec + "CamA", 0.0);
						conveyor.CamL = env.EnvGetValue(sec + "CamL", 0.0);
						conveyor.LocalX = env.EnvGetValue(sec + "LocalX", 0.0);
						conveyor.LocalY = env.EnvGetValue(sec + "LocalY", 0.0);
						conveyor.LocalZ = env.EnvGetValue(sec + "LocalZ", 0.0);
						conveyor.LocalU = env.EnvGetValue(sec + "LocalU", 0.0);
						conveyor.LocalV = env.EnvGetValue(sec + "LocalV", 0.0);
						conveyor.LocalW = env.EnvGetValue(sec + "LocalW", 0.0);
						
						conveyor.P0X = env.EnvGetValue(sec + "P0X", 0.0);
						conveyor.P0Y = env.EnvGetValue(sec + "P0Y", 0.0);
						conveyor.PulseRate1 = env.EnvGetValue(sec + "PulseRate1", 0.0);
						conveyor.PulseRate2 = env.EnvGetValue(sec + "PulseRate2", 0.0);
						conveyor.UpstreamLimit = env.EnvGetValue(sec + "UpstreamLimit", 0.0);
						conveyor.DiagonalUpstreamExists = env.EnvGetValue(sec + "DiagonalUpstreamExists", false);
						conveyor.Upstream1X = env.EnvGetValue(sec + "Upstream1X", 0.0);
						conveyor.Upstream1Y = env.EnvGetValue(sec + "Upstream1Y", 0.0);
						conveyor.Upstream2X = env.EnvGetValue(sec + "Upstream2X", 0.0);
						conveyor.Upstream2Y = env.EnvGetValue(sec + "Upstream2Y", 0.0);
						conveyor.DownstreamLimit = env.EnvGetValue(sec + "DownstreamLimit", 0.0);
						conveyor.DiagonalDownstreamExists = env.EnvGetValue(sec + "DiagonalDownstreamExists", false);
						conveyor.Downstream1X = env.EnvGetValue(sec + "Downstream1X", 0.0);
						conveyor.Downstream1Y = env.EnvGetValue(sec + "Downstream1Y", 0.0);
						conveyor.Downstream2X = env.EnvGetValue(sec + "Downstream2X", 0.0);
						conveyor.Downstream2Y = env.EnvGetValue(sec + "Downstream2Y", 0.0);
					
						conveyor.Sorted = env.EnvGetValue(sec + "Sorted", true);
				
						conveyor.QueReject = env.EnvGetValue(sec + "QueReject", 0.0);
					
						// The file stores motion type as a boolean: RotaryConveyor true means
						// Circular, and false or missing means Straight.
						if (!env.EnvGetValue(sec + "RotaryConveyor", false)) {
							conveyor.MotionType = EConveyorMotionTypes.Straight;
						}
						else {
							conveyor.MotionType = EConveyorMotionTypes.Circular;
						}
					
						// The single "Direction" key is read into a different enum depending on
						// the motion type just set. It defaults to LeftToRight for straight
						// conveyors and CW for circular ones.
						if (conveyor.MotionType == EConveyorMotionTypes.Straight) {
							conveyor.Direction = (EConveyorDirection)env.EnvGetValue(sec + "Direction", (int)EConveyorDirection.LeftToRight);
						}
						else {
							conveyor.CircularDirection = (EConveyorCircularDirection)env.EnvGetValue(sec + "Direction", 
								(int)EConveyorCircularDirection.CW);
						}
					
						conveyor.AbortLineExists = env.EnvGetValue(sec + "AbortLineExists", false);
						conveyor.DiagonalAbortLineExists = env.EnvGetValue(sec + "DiagonalAbortLineExists", false);
						conveyor.ParallelTrackAbortLine = env.EnvGetValue(sec + "AbortLine", 0.0);
						conveyor.TrackAbortLineX1 = env.EnvGetValue(sec + "AbortLine1X", 0.0);
						conveyor.TrackAbortLineY1 = env.EnvGetValue(sec + "AbortLine1Y", 0.0);
						conveyor.TrackAbortLineX2 = env.EnvGetValue(sec + "AbortLine2X", 0.0);
						conveyor.TrackAbortLineY2 = env.EnvGetValue(sec + "AbortLine2Y", 0.0);
						conveyor.DiagonalTrackAbortOffset = env.EnvGetValue(sec + "DiagonalAbortLineOffset", 0.0);
						// A missing abort Z value defaults to 10.0, unlike the other abort-line
						// values, which default to 0.0.
						conveyor.TrackAbortZ = env.EnvGetValue(sec + "AbortZup", 10.0);
						conveyor.OrientationOffsetExists = env.EnvGetValue(sec + "OrientationOffsetExists", false);
						conveyor.OrientationOffsetU = env.EnvGetValue(sec + "UOrientationOffset", 0.0);
						conveyor.OrientationOffsetV = env.EnvGetValue(sec + "VOrientationOffset", 0.0);
						conveyor.OrientationOffsetW = env.EnvGetValue(sec + "WOrientationOffset", 0.0);
						// The default passed here is the conveyor's current QueRejectMode. A
						// missing key therefore keeps whatever value a new CConveyor starts with.
						conveyor.QueRejectMode = env.EnvGetValue(sec + "QueRejectMode", conveyor.QueRejectMode);
						conveyor.TrackAvoidSingularity = env.EnvGetValue(sec + "TrackAvoidSingularity", false);
					
						conveyor.DiagonalUpstreamOffset = env.EnvGetValue(sec + "DiagonalUpstreamOffset", 0.0);
						conveyor.DiagonalDownstreamOffset = env.EnvGetValue(sec + "DiagonalDownstreamOffset", 0.0);
						conveyor.ScaraArmOrientation = env.EnvGetValue(sec + "ScaraArmOrientation", 0);
					
						// Each conveyor is added in file order, so its position in the list
						// matches its ConveyorNumber.
						Conveyors.Add(conveyor);
					}
					env.EnvCloseFile();
				}
			}
			catch( Exception ex)
			{
				Utils.MsgBox(ex.Message);
				ecCore.LogGUIError(ex);
			}

		}
		
		/// <summary>
		/// Writes the conveyor list to the project's .cnv file, then sends it to the controller or
		/// marks it to be sent later. Returns false when an exception was caught or the temporary
		/// file could not be opened, and true while tracking is disabled.
		/// </summary>
		public bool Save()
		{
			CWBCommon env;
			string fileName;
			CConveyor conveyor;
			string sec;
			int n;
			bool bret = false;
			string tempFileName;
			string serverFileName;
			int retc;
			bool retCode = true;

			if (!Enabled)
			{
				return true;
			}
			
			try {
				serverFileName = AppMain.Project.Name + ".cnv";
				fileName = AppMain.Project.ProjectDir + serverFileName;
			
				tempFileName = fileName + ".tmp";

				env = new CWBCommon();
				if (env.EnvOpenFile(tempFileName))
				{
					if (File.Exists(fileName)) {
						File.Copy(fileName, fileName + ".bak", true);
						File.Delete(fileName);
					}
					env.EnvSetValue("NumberOfConveyors", Conveyors.Count);

					// The loop reads Conveyors[1] through Conveyors[Count], so the collection is
					// indexed from 1 here. Rewriting renumbers the sections to match the list
					// order, whatever ConveyorNumber each conveyor holds.
					for(n = 1; n <= Conveyors.Count; n++)
					{
						conveyor = Conveyors[n];
						sec = "Conveyor" + n.ToString() + "/";
						
						env.EnvSetValue(sec + "Name", conveyor.Name);
						env.EnvSetValue(sec + "Type", (int)conveyor.Type);
						env.EnvSetValue(sec + "RobotNumber", conveyor.RobotNumber);
						env.EnvSetValue(sec + "EncoderNumber", conveyor.EncoderNumber);
						env.EnvSetValue(sec + "DownstreamConveyor", conveyor.DownstreamConveyor);
						env.EnvSetValue(sec + "Orientation", (int)conveyor.Orientation);
						env.EnvSetValue(sec + "Calibrated", conveyor.Calibrated);
						env.EnvSetValue(sec + "VisionCalSequence", conveyor.VisionCalSequence);
						env.EnvSetValue(sec + "CamX", conveyor.CamX);
						env.EnvSetValue(sec + "CamY", conveyor.CamY);
						env.EnvSetValue(sec + "CamA", conveyor.CamA);
						env.EnvSetValue(sec + "CamL", conveyor.CamL);
						env.EnvSetValue(sec + "LocalX", conveyor.LocalX);
						env.EnvSetValue(sec + "LocalY", conveyor.LocalY);
						env.EnvSetValue(sec + "LocalZ", conveyor.LocalZ);
						env.EnvSetValue(sec + "LocalU", conveyor.LocalU);
						env.EnvSetValue(sec + "LocalV", conveyor.LocalV);
						env.EnvSetValue(sec + "LocalW", conveyor.LocalW);
						env.EnvSetValue(sec + "P0X", conveyor.P0X);
						env.EnvSetValue(sec + "P0Y", conveyor.P0Y);
						env.EnvSetValue(sec + "PulseRate1", conveyor.PulseRate1);
						env.EnvSetValue(sec + "PulseRate2", conveyor.PulseRate2);
						env.EnvSetValue(sec + "UpstreamLimit", conveyor.UpstreamLimit);
						env.EnvSetValue(sec + "DiagonalUpstreamExists", conveyor.DiagonalUpstreamExists);
						env.EnvSetValue(sec + "Upstream1X", conveyor.Upstream1X);
						env.EnvSetValue(sec + "Upstream1Y", conveyor.Upstream1Y);
						env.EnvSetValue(sec + "Upstream2X", conveyor.Upstream2X);
						env.EnvSetValue(sec + "Upstream2Y", conveyor.Upstream2Y);
						env.EnvSetValue(sec + "DownstreamLimit", conveyor.DownstreamLimit);
						env.EnvSetValue(sec + "DiagonalDownstreamExists", conveyor.DiagonalDownstreamExists);
						env.EnvSetValue(sec + "Downstream1X", conveyor.Downstream1X);
						env.EnvSetValue(sec + "Downstream1Y", conveyor.Downstream1Y);
						env.EnvSetValue(sec + "Downstream2X", conveyor.Downstream2X);
						env.EnvSetValue(sec + "Downstream2Y", conveyor.Downstream2Y);
						env.EnvSetValue(sec + "Sorted", conveyor.Sorted);
						// QueDepth is written as the constant 1000 for every conveyor, and Load
						// does not read it back.
						env.EnvSetValue(sec + "QueDepth", 1000);
						env.EnvSetValue(sec + "QueReject", conveyor.QueReject);
						// Circular motion is stored as RotaryConveyor true. The direction from
						// whichever enum matches the motion type goes into the shared "Direction"
						// key, mirroring Load.
						env.EnvSetValue(sec + "RotaryConveyor", conveyor.MotionType == EConveyorMotionTypes.Circular);
						if (conveyor.MotionType == EConveyorMotionTypes.Straight) {
							env.EnvSetValue(sec + "Direction", (int)conveyor.Direction);
						}
						else {
							env.EnvSetValue(sec + "Direction", (int)conveyor.CircularDirection);
						}
						// Abort-line keys are written only when the controller reports RC71
						// support. Otherwise they are absent, and a later Load gives those fields
						// their defaults, such as 0.0 for the lines and 10.0 for AbortZup.
						if (AppMain.Controller.SupportedVersions.RC71) {
							env.EnvSetValue(sec + "AbortLineExists", conveyor.AbortLineExists);
							env.EnvSetValue(sec + "DiagonalAbortLineExists", conveyor.DiagonalAbortLineExists);
							env.EnvSetValue(sec + "AbortLine", conveyor.ParallelTrackAbortLine);
							env.EnvSetValue(sec + "AbortLine1X", conveyor.TrackAbortLineX1);
							env.EnvSetValue(sec + "AbortLine1Y", conveyor.TrackAbortLineY1);
							env.EnvSetValue(sec + "AbortLine2X", conveyor.TrackAbortLineX2);
							env.EnvSetValue(sec + "AbortLine2Y", conveyor.TrackAbortLineY2);
							env.EnvSetValue(sec + "AbortZup", conveyor.TrackAbortZ);
							env.EnvSetValue(sec + "DiagonalAbortLineOffset", conveyor.DiagonalTrackAbortOffset);
						}
						env.EnvSetValue(sec + "OrientationOffsetExists", conveyor.OrientationOffsetExists);
						env.EnvSetValue(sec + "UOrientationOffset", conveyor.OrientationOffsetU);
						env.EnvSetValue(sec + "VOrientationOffset", conveyor.OrientationOffsetV);
						env.EnvSetValue(sec + "WOrientationOffset", conveyor.OrientationOffsetW);
						env.EnvSetValue(sec + "QueRejectMode", conveyor.QueRejectMode);
						env.EnvSetValue(sec + "TrackAvoidSingularity", conveyor.TrackAvoidSingularity);
						env.EnvSetValue(sec + "DiagonalUpstreamOffset", conveyor.DiagonalUpstreamOffset);
						env.EnvSetValue(sec + "DiagonalDownstreamOffset", conveyor.DiagonalDownstreamOffset);
						env.EnvSetValue(sec + "ScaraArmOrientation", conveyor.ScaraArmOrientation);
					}
					env.EnvFlushFile();
					env.EnvCloseFile();
					// The temporary file replaces the real one and is then removed, so the project
					// keeps only "<name>.cnv" and its ".bak".
					File.Copy(tempFileName, fileName, true);
					File.Delete(tempFileName);
				
					// The file goes straight to the controller only if one is connected and its
					// project matches the PC project.
					if (AppMain.Controller.IsConnected && AppMain.Controller.IsProjectSameAsPCProject()) {
						// The file is copied into the controller's project folder under the same
						// file name. Only on a zero result is the conveyor configuration reloaded
						// there.
						retc = AppMain.Controller.ImportFile(fileName, "\\Mounted Volume\\Project\\" + serverFileName,false, ref bret);
						if (retc == 0) {
							retc = AppMain.Controller.LoadConveyorConfig();
							// The pending-send flag is cleared only once both the import and the
							// reload return 0. A failure in either step shows the controller's
							// error message, but Save still returns true.
							if (retc == 0) {
								AppMain.Project.SendCnvFileToController = false;
							}
							else {
								Utils.MsgBox(AppMain.Controller.MakeErrMsg(retc), MessageBoxIcon.Error);
							}
						}
						else {
							Utils.MsgBox(AppMain.Controller.MakeErrMsg(retc), MessageBoxIcon.Error);
						}
					}
					else {
						// With no matching connected controller, the project is marked as needing
						// the .cnv file sent and as not built, and project building is enabled so
						// the file goes out on the next build.
						AppMain.Project.SendCnvFileToController = true;
						AppMain.Project.BuildComplete = false;
						AppMain.EnableProjectBuild(true);
					}				
				
				}
				else {
					// If the temporary file cannot be opened, nothing is written, no backup is
					// made and the controller is not contacted.
					retCode = false;
				}
			} catch (Exception ex) {
				Utils.MsgBox(ex.Message);
				ecCore.LogGUIError(ex);
				retCode = false;
			}
			return retCode;
		}
	} //class
} //namespace

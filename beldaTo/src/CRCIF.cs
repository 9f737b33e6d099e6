/*
 * Exposes the application core (AppMain) to beldaNor through the IRCIF interface. It does this by
 * handing nearly every property and method on to the controller, project, robot list, force-guide,
 * vision and GUI command-queue objects reachable from AppMain. Most controller operations first
 * call ConnectFromGUI and proceed only when it returns 0; that error code otherwise becomes the
 * result. Jogging shares the m_jogInCycle and m_mouseUp flags between Jog and the
 * JogInCycle/JogMouseUp properties. GUI-task execution in ExecGUITaskAndWait polls a task record
 * that the controller updates, with a mutex serializing task starts. Some requests are queued on
 * AppMain.CmdQue instead of being run at once.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Diagnostics;

using beldaNor;
using ecForce;

namespace beldaTo
{
	internal class CRCIF : beldaNor.IRCIF
	{
		/// <summary>
		/// Core object behind this interface; it must be assigned before use, because nearly every
		/// member dereferences it and would throw NullReferenceException while it is null.
		/// </summary>
		public ecCore AppMain;

		/// <summary>
		/// Creates the mutex used by ExecGUITaskAndWait and clears both jog flags, so a new
		/// instance starts outside any jog and with no mouse-up pending.
		/// </summary>
		public CRCIF()
		{
			m_guibStartTaskMutex = new Mutex();
            m_jogInCycle = false;
            m_mouseUp = false;
		}

		public string AppImagePath
		{
			get { return ecCore.AppImagePath; }
		}

		public string ControllerFirmware
		{
            get { return AppMain.Controller.FirmwareVersion; }
		}

		public SSupportVersions ControllerSupportedVersions
		{
			get {
				return AppMain.Controller.SupportedVersions;
			}
		}

		/// <summary>
		/// index is passed straight to the current robot's Joints collection, so its base and range
		/// are whatever that collection accepts.
		/// </summary>
		public virtual bool get_EnabledJoints(int index)
		{
			return AppMain.Robots.CurrRobot.Joints[index].Enabled;
		}

		public string HelpFile
		{
			get { return ecCore.AppHelpFile; }
		}

		/// <summary>
		/// Requires the controller to be both connected and ready for commands; a connected
		/// controller that is not yet ready reports false.
		/// </summary>
		public bool IsControllerConnected
		{
			get {
				return AppMain.Controller.IsConnected && AppMain.Controller.ReadyForCommands; 
			}
		}

		public bool IsFirstSession
		{
			get {
				return AppMain.FirstSession; 
			}
		}

		public bool IsOCROptionActive
		{
			get {
				return AppMain.Options.IsOptionActive(EOptions.OCR);
			}
		}

		public int JogButtonOrientation
		{
			get
			{
                // CurrRobotNum is 1-based while the per-robot orientation array is 0-based, hence
                // the -1; robot 1 reads element 0.
                return AppMain.Preferences.RobotMgr.m_jogButtonOrientation[AppMain.Robots.CurrRobotNum - 1];
			}
		}

		public int JogDistSelection
		{
			get
			{
				// Starts at 0 so that 0 is returned if the controller call leaves distIndex
				// untouched; unlike the setter, this getter does not call ConnectFromGUI first.
				int distIndex = 0;
				AppMain.Controller.GetJogDistSelection(AppMain.Robots.CurrRobotNum, ref distIndex);
                return distIndex;
			}
			set
			{
				// The cached robot value, the controller and the robot manager display are updated
				// only after a successful connection; otherwise the assignment is silently
				// dropped.
				if (AppMain.Controller.ConnectFromGUI(true) == 0)
				{
					AppMain.Robots.CurrRobot.JogDistSelection = value;
					AppMain.Controller.SetJogDistSelection(AppMain.Robots.CurrRobotNum, value);
					AppMain.RobotManager.RefreshSettings();
				}
			}
		}

		public bool JogInCycle
		{
			get
			{
				return m_jogInCycle;
			}
			set
			{
				m_jogInCycle = value;
			}
		}

		public int JogMode
		{
			get
			{
				// Both outputs start at 0, so a failed connection makes the getter return 0; the
				// local number the controller reports is read but discarded.
				int CP = 0;
				int tempLocal = 0;

				if (AppMain.Controller.ConnectFromGUI(true) == 0)
				{
					AppMain.Controller.GetJogMode(AppMain.Robots.CurrRobotNum, ref CP, ref tempLocal);
				}
                return CP;
			}
			set
			{
				// The controller takes jog mode and local frame together, so the current robot's
				// local is sent alongside the new mode to keep it unchanged.
				if (AppMain.Controller.ConnectFromGUI(true) == 0)
				{
					AppMain.Controller.SetJogMode(AppMain.Robots.CurrRobotNum, value, AppMain.Robots.CurrRobot.Local.CurrentLocal);
					AppMain.RobotManager.RefreshSettings();
				}
			}
		}

		/// <summary>
		/// Set by the caller when the jog button is released; Jog polls it between MyDoEvents calls
		/// to end continuous and repeated step jogs, and never resets it, so the caller must clear
		/// it before starting a new jog.
		/// </summary>
		public bool JogMouseUp
		{
			get
			{
				return m_mouseUp;
			}
			set
			{
				m_mouseUp = value;
			}
		}

		public int JogSpeed
		{
			get
			{
				int speed = 0;

				if ( AppMain.Controller.ConnectFromGUI(true) == 0 )
				{
					// Addresses the robot by CurrRobot.RobotNumber rather than CurrRobotNum; speed
					// stays 0 when the connection fails.
					AppMain.Controller.GetJogSpeed(AppMain.Robots.CurrRobot.RobotNumber, ref speed);
				}
				return speed;
			}
			set
			{
				if (AppMain.Controller.ConnectFromGUI(true) == 0)
				{
					AppMain.Controller.SetJogSpeed(AppMain.Robots.CurrRobot.RobotNumber, value);
					AppMain.RobotManager.RefreshSettings();
				}
			}
		}

		/// <summary>
		/// Fixed at 16, matching the 0..15 arm range that IsArmDefined accepts; MaxTools below
		/// matches the tool range in IsToolDefined the same way.
		/// </summary>
		public int MaxArms
		{
			get { return 16; }
		}

		public int MaxTools
		{
			get { return 16; }
		}

		public bool MonitorMode
		{
            get
            {
                // Monitor mode counts only while connected, so a stale MonitorMode flag on a
                // disconnected controller reads as false.
                if (AppMain.Controller.IsConnected && AppMain.Controller.MonitorMode)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

		public int NumberOfRobots
		{
			get
			{
                return AppMain.Robots.Count;
			}
		}

		public bool ProjectBuildComplete
		{
			get { return AppMain.Project.BuildComplete; }
		}

		/// <summary>
		/// Uses the robot collection's indexer, which the fill and status methods here treat as
		/// 1-based (robot 1 is the first robot).
		/// </summary>
		public virtual string get_RobotModel(int index)
		{
			return AppMain.Robots[index].Model;
		}

		public string RobotModel
		{
			get { return AppMain.Robots.CurrRobot.Model; }
		}

		public virtual SolneLinMountType get_RobotMountType(int index)
		{
            SolneLinMountType retval;

            // Wall mount applies only to C8W; C4R, C8R and N2R map to Reverse; every other
            // subtype, None included, maps to Standard.
            switch (AppMain.Robots[index].SubType)
            {
                case SolneLinSubType.C8W:
                    retval = SolneLinMountType.Wall;
                    break;

                case SolneLinSubType.C4R:
                case SolneLinSubType.C8R:
                case SolneLinSubType.N2R:
                    retval = SolneLinMountType.Reverse;
                    break;

                default:
                    retval = SolneLinMountType.Standard;
                    break;
            }

            return retval;
		}

		public SolneLinMountType RobotMountType
		{
			get {
                SolneLinMountType retval;

                // Same mapping as get_RobotMountType, applied to the current robot; the two
                // switches must be changed together or the indexed and current-robot answers will
                // differ.
                switch (AppMain.Robots.CurrRobot.SubType)
                {
                    case SolneLinSubType.C8W:
                        retval = SolneLinMountType.Wall;
                        break;

                    case SolneLinSubType.C4R:
                case SolneLinSubType.C8R:
                case SolneLinSubType.N2R:
                        retval = SolneLinMountType.Reverse;
                        break;

                    default:
                        retval = SolneLinMountType.Standard;
                        break;
                }

                return retval;
            }
		}

		public virtual string get_RobotName(int index)
		{
			return AppMain.Robots[index].Name;
		}

		public string RobotName
		{
			get { return AppMain.Robots.CurrRobot.Name; }
		}

        /// <summary>
        /// An unknown robot number gives None instead of throwing.
        /// </summary>
        public virtual SolneLinSubType get_RobotSubType(int index)
        {
            CRobot robot = AppMain.Robots[index];
            if (robot != null)
                return robot.SubType;
            return SolneLinSubType.None;
        }


        public SolneLinSubType RobotSubType
        {
            get
            {
                return AppMain.Robots.CurrRobot.SubType;
            }
        }


        /// <summary>
        /// A robot number the collection returns null for yields Scara instead of throwing, the
        /// same default RobotType uses when no robot is current.
        /// </summary>
        public virtual SolneLinType get_RobotType(int index)
        {
            CRobot robot = AppMain.Robots[index];
            if (robot != null)
                return robot.Type;
            return SolneLinType.Scara; 
        }
        public SolneLinType RobotType
		{
			get
			{
                CRobot robot = AppMain.Robots.CurrRobot;
                if (robot != null)
                    return robot.Type;
                return SolneLinType.Scara;
			}
		}

		/// <summary>
		/// A null robot falls back to the Scara type, so the name returned is the Scara type name
		/// rather than an empty string.
		/// </summary>
		public virtual string get_RobotTypeName(int index)
		{
				CRobot robot = AppMain.Robots[index];
                SolneLinType robotType = SolneLinType.Scara;
                if (robot != null)
                {
                    robotType = robot.Type;
                }
                return CRobot.GetRobotTypeName(robotType);
		}

		public virtual bool get_RobotIsSixAxis(int index)
		{
			CRobot robot = AppMain.Robots[index];
			// Short-circuits on null, so an unknown robot number reports false instead of
			// throwing.
			return robot != null && robot.IsSixAxis;
		}

		public bool RobotIsSixAxis
		{
			// Goes through the indexed form with CurrRobotNum so that both forms share the same
			// null handling.
			get { return get_RobotIsSixAxis(AppMain.Robots.CurrRobotNum); }
		}

		public string RobotTypeName
		{
			get
			{
                CRobot robot = AppMain.Robots.CurrRobot;
                SolneLinType robotType = SolneLinType.Scara;
                if (robot != null)
                {
                    robotType = robot.Type;
                }
                return CRobot.GetRobotTypeName(robotType);
            }
        }

		public bool RunMode
		{
			get { return AppMain.RunMode; }
		}

		public object SpelIF
		{
			get { return AppMain.Controller.SpelIF; }
		}

		public object SpelParser
		{
			get { return AppMain.Parser.SpelParser; }
		}

		public string Version
		{
			get { return ecCore.Version; }
		}

		public bool VisionEnabled
		{
			get { return AppMain.VisionGuide.Enabled; }
		}
        #region Public Methods - IRCIF Interface Methods

        //-----Events
        #region Events

        public virtual event beldaNor.IRCIF.CtrlrDisplayEventHandler CtrlrDisplayEvent;
        public virtual event beldaNor.IRCIF.CtrlrSystemEventHandler CtrlrSystemEvent;
        public virtual event beldaNor.IRCIF.CtrlrTaskEventHandler CtrlrTaskEvent;

        #endregion


        //Ctrl-Display event to the application
        public virtual void FireCtrlrDisplayEvent(int eventID, int taskID, string @params)
        {
            // The null check skips the call when no handler is attached; any handlers run
            // synchronously on the caller's thread before this method returns.
            if (CtrlrDisplayEvent != null)
                CtrlrDisplayEvent(eventID, taskID, @params); //fire event to application
        }

        //Ctrl-System event to the application
        public virtual void FireCtrlrSystemEvent(int eventID, string @params)
        {
            // Same pattern as FireCtrlrDisplayEvent: nothing happens without a subscriber, and
            // handler exceptions propagate to the caller.
            if (CtrlrSystemEvent != null)
                CtrlrSystemEvent(eventID, @params); //fire event to application
        }

        //Ctrl-Task event to the application
        public virtual void FireCtrlrTaskEvent(int eventID, int taskID, string @params)
        {
            // Task events carry the task ID alongside the event ID and parameter string, like
            // display events.
            if (CtrlrTaskEvent != null)
                CtrlrTaskEvent(eventID, taskID, @params); //fire event to application
        }

		#endregion

		/// <summary>
		/// noError is passed straight through to the controller's AbortCommand; Jog calls the same
		/// controller method with true when a continuous jog ends.
		/// </summary>
		public void AbortControllerCommand(bool noError)
		{
            AppMain.Controller.AbortCommand(noError);
        }

		public void AbortFGSequence()
		{
            // Uses the normal stop type, whereas Stop uses StopAll; this method also discards the
            // controller's result while Stop returns it.
            CController.EStopType stopType = CController.EStopType.StopNormal;
            AppMain.Controller.StopAllTasks(stopType);
        }

		public void AddBreakpoint(beldaNor.EBreakpointType breakpointType, string seqName, string objName)
		{
            AppMain.Project.Breakpoints.AddBreakpoint(breakpointType, seqName, objName);
        }

		public void AddForceFile(int robotNumber, string fileName)
		{
            AppMain.Project.AddForceFile(robotNumber, fileName, true, true);
        }

		/// <summary>
		/// Registers a point file for a robot, or moves an existing registration to another robot,
		/// then keeps the displayed copy, the controller and the explorer in step. File names are
		/// compared case-insensitively throughout.
		/// </summary>
		public void AddPointFile(int robotNumber, string fileName)
		{
            int prevRobot;
            bool refresh = false;

            // A new file is added to both the project and the simulator; refresh records that the
            // project tree must be redrawn at the end.
            if ( !AppMain.Project.IsFileInProject(fileName) )
            {
                AppMain.Project.AddPointFile(robotNumber, fileName, false, true);
                AppMain.Simulator.AddPointFile(robotNumber, fileName);
                refresh = true;
            }
            else
            {
                // The file is already in the project: find its entry and, only if its robot
                // differs, re-register it with the simulator under the new robot. Example: the
                // file is on robot 1 and robotNumber is 2, so it is removed from robot 1, its
                // RobotNumber becomes 2, and it is added to robot 2.
                foreach (CPointFile pf in AppMain.Project.PointFiles)
                {
                    if ( String.Compare(pf.FileName, fileName, true) == 0)
                    {
                        prevRobot = pf.RobotNumber;
                        if ( prevRobot != robotNumber )
                        {
                            AppMain.Simulator.RemovePointFile(prevRobot, fileName);
                            pf.RobotNumber = robotNumber;
                            AppMain.Simulator.AddPointFile(robotNumber, fileName);
                            refresh = true;
                        }
                        break;
                    }
                }
            }

            // Runs whether or not anything changed, so a file already open is re-read either way.
            AppMain.Project.ReloadDisplayedFile(fileName);

            // The file is pushed to the controller only when the controller's project matches the
            // PC project, so a different project on the controller is left alone.
            if (AppMain.Controller.IsConnected && AppMain.Controller.IsProjectSameAsPCProject())
            {
                foreach (CPointFile pf in AppMain.Project.PointFiles)
                {
                    if ( String.Compare(pf.FileName, fileName, true) == 0)
                    {
                        AppMain.ProjectSync.UpdatePointFile(pf, true);
                        break;
                    }
                }
            }

            // The explorer and the robot manager's point-file list are redrawn only when the file
            // was added or moved, not when it was merely reloaded.
            if (refresh)
            {
                AppMain.MainForm.UpdateProjectExplorer();
                AppMain.RobotManager.UpdatePointFiles();
            }
        }

		/// <summary>
		/// Queued instead of handled here; the notification takes effect when the command queue is
		/// processed, for example through ProcessCommandsAndUpdate.
		/// </summary>
		public void AllFormsClosed()
		{
            CGuiCmdQue cmd = new CGuiCmdQue();
            cmd.Command = CGuiCmdQue.EGuiCmds.AllFormsClosed;
            AppMain.CmdQue.AddQueCmd(cmd);
        }

        public bool ArmWizard(int robotNumber)
        {
            frmArmWizard f = new frmArmWizard(AppMain);

            // Switches the current robot first when needed, because the wizard works on the
            // current robot; if switching fails, the cursor is restored and false is returned
            // without showing the dialog.
            if (AppMain.Robots.CurrRobotNum != robotNumber && AppMain.RobotManager.SetCurrRobot(robotNumber) != 0)
            {
                Utils.SetCursor(Cursors.Default);
                return false;
            }

            return f.ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// Returns 0 on success or the build-error code noted below; pointFilesOnly is passed
        /// straight through to Project.Build.
        /// </summary>
        public int BuildProject(bool pointFilesOnly)
        {
            int retval = 0; //assume success

            if ( !AppMain.Project.Build(pointFilesOnly) )
            {
                retval = 10003; // "Error building project. See project pane or program editor."
            }
            return retval;
        }

        public bool CanUseSpelSockets()
        {
            return AppMain.CanUseSpelSockets();
        }

        public int CheckAxesLocked(int robotNumber, int captionID)
        {
            return AppMain.Controller.CheckAxesLocked(robotNumber, captionID);
        }

        public int CheckErrorAndReset(int captionID)
        {
            return AppMain.Controller.CheckErrorAndReset(captionID);
        }

        public int CheckEStop(int captionID)
        {
            return AppMain.Controller.CheckEstopAndReset(captionID);
        }

        public int CheckMotorsOn(int robotNumber, int captionID)
        {
            return AppMain.Controller.CheckMotorsOn(robotNumber, captionID);
        }

        public int CheckSafeguard(int captionID)
        {
            return AppMain.Controller.CheckSafeguard(captionID);
        }

        public int CloseControllerProject()
        {
            return AppMain.Controller.CloseProject();
        }

        /// <summary>
        /// Collapses the controller's error code to a bool; callers needing the code should use
        /// ConnectFromGUI via the other methods or ConnectToControllerEx.
        /// </summary>
        public bool ConnectToController(bool useWaitCursor)
        {
            return (AppMain.Controller.ConnectFromGUI(useWaitCursor) == 0);
        }

        public int ConnectToControllerEx(int connectionIndex, bool inProgramMode)
        {
            // connectionIndex is 0-based here while the controller expects a 1-based connection
            // number, hence the +1; index 0 connects with connection 1.
            return AppMain.Controller.Connect(true, true, inProgramMode, false, false, connectionIndex + 1);
        }

        public int Continue()
        {
            return AppMain.Controller.Continue();
        }

        public int CreateFGSpelSequence(string seqName, string fileName)
        {
            return AppMain.Project.CreateFGSpelSequence(seqName, fileName);
        }

        public void RenameFGSpelSequence(string oldName, string newName)
        {
            AppMain.Project.RenameFGSpelSequence(oldName, newName);
        }

        public int DisconnectFromController()
        {
            return AppMain.Controller.Disconnect();
        }

        /// <summary>
        /// Queued like AllFormsClosed; the enable flag travels in Param1 and is applied when the
        /// queue is processed.
        /// </summary>
        public void EnableVideo(bool enable)
        {
            CGuiCmdQue cmd = new CGuiCmdQue();
            cmd.Command = CGuiCmdQue.EGuiCmds.EnableVideo;
            cmd.Param1 = enable;
            AppMain.CmdQue.AddQueCmd(cmd);
		}

		public int ExecGUITaskAndWait(int guiTaskID, string function, SFuncParamInfo[] @params, int taskType, bool processWindowsEvents)
		{
            int i;
            int retVal=0;
            CController.SGUITaskData taskInfo;
            SFuncParamInfo param;
            StringBuilder strParams = new StringBuilder();
            SFuncParamInfo param2;
            bool timedOut = false;
            Stopwatch sw = new Stopwatch();

            // Nothing is started while disconnected, and the result is 0, the same as success.
            retVal = 0;
            if (!AppMain.Controller.IsConnected)
                return retVal;

            // taskInfo is the record the controller updates while the task runs; the Started flag
            // and the Status values below are read from it in the wait loops.
            taskInfo = AppMain.Controller.AddGUITask(guiTaskID);
            // Presetting Quit keeps the completion loop from ending at once: it exits only on
            // Finished, Aborted or None, or when no tasks are running.
            taskInfo.Status = CController.ETaskStatus.Quit; // Because a QUIT is sent immediately after.
            taskInfo.Started = false;
            taskInfo.ErrorCode = 0;

			i = 0;

			// Builds a comma-separated argument list: variable parameters are sent by name,
			// prefixed with "ByRef " when passed by reference, and literals by value. Example: a
			// ByRef variable x followed by a literal 5 gives "ByRef x,5".
			if (@params.Length > 0)
			{
				do
				{
					param = @params[i];
					if (param.IsVar)
					{
						if (param.IsByRef)
                            strParams.Append("ByRef " + param.Name);
						else
                            strParams.Append(param.Name);

						// Each variable parameter's current value is written to the display
						// variables before the task starts, so the task sees the caller's value
						// under that name.
						param = @params[i];
                        AppMain.DisplayVars.SetVarValue(param.Name, param.Value);
					}
					else
						strParams.Append(param.Value);

					// No separator follows the last argument, so a single argument produces no
					// comma.
					if (i < @params.Length - 1)
						strParams.Append(",");

					++i;
				}
				while(!(i >= @params.Length));
			}

			try
			{
				// Serializes only the start phase. A Mutex belongs to the thread that holds it, so
				// it blocks other threads, while a nested call on the same thread re-acquires it.
				m_guibStartTaskMutex.WaitOne();
				sw.Start(); // may need this for the timeout reason	

				timedOut = false;
				taskInfo.Started = false;
				// Started is cleared just before the start call so the loop below waits for a
				// fresh acknowledgement from the controller.
				retVal = AppMain.Controller.StartGUITask(guiTaskID, function, strParams.ToString(), taskType);
				if (retVal == 0)
				{
					while (!taskInfo.Started)
					{
						if (processWindowsEvents)
							Utils.MyDoEvents();

						// The stopwatch starts before StartGUITask, so the 200 ms covers the start
						// call plus the wait for acknowledgement.
						if (sw.ElapsedMilliseconds > 200)
						{
							timedOut = true;
							break;
						}

						// A press of the Run window's Stop button ends the start wait early.
						if (AppMain.RunWindow.StopButtonPressed)
							break;
					}
				}

			}
			finally
			{
				m_guibStartTaskMutex.ReleaseMutex();
			} 

			if (timedOut)
			{
				retVal = 0;
				return retVal;
			}

			// A failed start is reported with caption 3296, formatted with the function name, the
			// code and the controller's error text, and that code is returned without waiting for
			// completion.
			if (retVal != 0)
			{
				MessageBox.Show(string.Format(CCaptions.GetCaption(3296), function, retVal, AppMain.Controller.GetErrorMsg(retVal)),

					ecCore.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand,
					MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
				return retVal;
			}

			// Sleeps 10 ms per pass and pumps window messages before and after the status check
			// when processWindowsEvents is true, so the UI stays responsive while the task runs.
			while (true)
			{
				Thread.Sleep(10);
				if (processWindowsEvents) // normally we are true.  it is false only in functions called from another exe, like PGGraphUpdate()
					Utils.MyDoEvents();

				// Any of these three statuses ends the wait, and the task's own error code becomes
				// the result.
				if (taskInfo.Status == CController.ETaskStatus.Finished || 
                    taskInfo.Status == CController.ETaskStatus.Aborted || 
                    taskInfo.Status == CController.ETaskStatus.None )
				{
					taskInfo.Started = false;
					retVal = taskInfo.ErrorCode;
					break;
				}

				if (processWindowsEvents)
					Utils.MyDoEvents();

				// Also stops waiting once the controller reports no tasks running, even if the
				// status never left Quit; retVal then keeps the 0 from the successful start.
				if (!AppMain.Controller.TasksRunning)
					break;
			}
			taskInfo.Started = false;

			// A task error is shown only in Teach mode, and the code is returned in every mode; on
			// success ByRef values are read back from the display variables instead.
			if (retVal != 0)
			{
                if (AppMain.Controller.OperationMode == CController.EOperationMode.Teach)
					MessageBox.Show(string.Format(CCaptions.GetCaption(3440), function, retVal, AppMain.Controller.GetErrorMsg(retVal)),

						ecCore.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand,
						MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
			}
			else
			{
				i = 0;
				if (@params.Length > 0)
				{
					do
					{
						param2 = @params[i];
						if (param2.IsByRef)
                            AppMain.DisplayVars.GetVarValue(param2.Name, ref param2.Value);

						++i;
					}
					while (!(i >= @params.Length));
				}
			}

			return retVal;
		}

		/// <summary>
		/// Four overloads share one pattern: connect through ConnectFromGUI, return its error if
		/// any, otherwise run the SPEL command. The overloads without a robot number use the
		/// current robot, and those without a reply pass a null reply they discard.
		/// </summary>
		public int ExecRobotCmd(int robotNumber, string cmd, ref string reply, bool useCursor, bool showError, int timeout)
		{
            int retVal = AppMain.Controller.ConnectFromGUI(useCursor);
            if (retVal == 0)
                retVal = AppMain.Controller.ExecSPELCmd(robotNumber, cmd, ref reply, useCursor, showError, true, timeout, false, 0);
            return retVal;
        }

		public int ExecRobotCmd(int robotNumber, string cmd, bool useCursor, bool showError, int timeout)
		{
            int retVal;
            string reply = null;

            retVal = AppMain.Controller.ConnectFromGUI(useCursor);
            if (retVal == 0)
                retVal = AppMain.Controller.ExecSPELCmd(robotNumber, cmd, ref reply, useCursor, showError, true, timeout, false, 0);
            return retVal;
        }

		public int ExecRobotCmd(string cmd, ref string reply, bool useCursor, bool showError, int timeout)
		{
            int retVal = AppMain.Controller.ConnectFromGUI(useCursor);
            if (retVal == 0)
                retVal = AppMain.Controller.ExecSPELCmd(AppMain.Robots.CurrRobotNum, cmd, ref reply, useCursor, showError, true, timeout, false, 0);
            return retVal;
        }

		public int ExecRobotCmd(string cmd, bool useCursor, bool showError, int timeout)
		{
            int retVal;
            string reply = null;

            retVal = AppMain.Controller.ConnectFromGUI(useCursor);
            if (retVal == 0)
                retVal = AppMain.Controller.ExecSPELCmd(AppMain.Robots.CurrRobotNum, cmd, ref reply, useCursor, showError, true, timeout, false, 0);
            return retVal;
        }

		public int ExecRobotMotionCmd(string caption, string cmd)
		{
            return frmExecSpelCmd.ExecCommand(AppMain, caption, cmd);
        }

		/// <summary>
		/// Lists the indexes of defined arms and selects the current arm's position within that
		/// list. Example: arms 0, 2 and 5 defined with current arm 2 gives items {0, 2, 5} and
		/// SelectedIndex 1. If the current arm is not defined, the first item is selected.
		/// </summary>
		public void FillArmCombo(ComboBox cmb)
		{
			int armIndex;
            int pos = 0;
            int counter = -1;
            CRobot robot = AppMain.Robots.CurrRobot;

            cmb.Items.Clear();

            // Iterates over the whole Data array, so the number of entries depends on the robot's
            // data rather than on MaxArms.
            CRobot.SArmData[] armData = robot.Arm.Data;
            for (armIndex = 0; armIndex <= armData.Length - 1; armIndex++)
            {
                if (armData[armIndex].Defined)
                {
                    cmb.Items.Add(armIndex);
                    counter++;
                    if (armIndex == robot.Arm.CurrentArm)
                        pos = counter;
                }
            }
            cmb.SelectedIndex = pos;
        }

		public void FillJogModeCombo(ComboBox cmb)
		{
          	AppMain.RobotManager.FillJogModeCombo(cmb);
		}

		/// <summary>
		/// Same pattern as FillArmCombo, applied to local frames: defined indexes only, with the
		/// current local's position selected.
		/// </summary>
		public void FillLocalCombo(ComboBox cmb)
		{
            cmb.Items.Clear();
            int localIndex;
            int pos = 0;
            int counter = -1;
            CRobot robot = AppMain.Robots.CurrRobot;

            for (localIndex = 0; localIndex < robot.Local.Data.Length; localIndex++)
            {
                if (((CRobot.SLocalData)robot.Local.Data[localIndex]).Defined)
                {
                    cmb.Items.Add(localIndex);
                    counter++;
                    if (localIndex == robot.Local.CurrentLocal)
                        pos = counter;
                }
            }
            cmb.SelectedIndex = pos;
        }

		/// <summary>
		/// Item text is "number, name, model", or "number, model" when the robot has no name; each
		/// item carries its 1-based robot number as its value.
		/// </summary>
		public void FillRobotCombo(ComboBox cmb)
		{
            int robotNumber;
            string strModel;

            cmb.Items.Clear();
            for (robotNumber = 1; robotNumber <= AppMain.Robots.Count; robotNumber++)
            {
                CRobot r = AppMain.Robots[robotNumber];
                if (!String.IsNullOrEmpty(r.Name))
                {
                    strModel = string.Format("{0}, {1}, {2}", robotNumber, r.Name, r.Model);
                }
                else
                {
                    strModel = string.Format("{0}, {1}", robotNumber, r.Model);
                }
                cmb.Items.Add(new SListItem(strModel, robotNumber));
            }
            // Items are added for robots 1..Count in order, so item index CurrRobotNum - 1 is the
            // current robot.
            cmb.SelectedIndex = AppMain.Robots.CurrRobotNum - 1;
		}

		/// <summary>
		/// Same pattern as FillArmCombo, applied to tools.
		/// </summary>
		public void FillToolCombo(ComboBox cmb)
		{
            cmb.Items.Clear();
            int toolIndex;
            int pos = 0;
            int counter = -1;
            CRobot robot = AppMain.Robots.CurrRobot;

            for (toolIndex = 0; toolIndex < robot.Tool.Data.Length; toolIndex++)
            {
                if (((CRobot.SToolData)robot.Tool.Data[toolIndex]).Defined)
                {
                    cmb.Items.Add(toolIndex);
                    counter++;
                    if (toolIndex == robot.Tool.CurrentTool)
                        pos = counter;
                }
            }
            cmb.SelectedIndex = pos;
        }

		/// <summary>
		/// Does nothing while Utils.CVSlave is set.
		/// </summary>
		public void ForceRecompile()
		{
			if (!Utils.CVSlave)
                AppMain.Project.ForceRecompile();
        }

		public double GetArmset(int robotNumber, int armNumber, int paramNumber)
		{
			if (robotNumber < 1)
                robotNumber = AppMain.Robots.CurrRobotNum;

            CRobot robot = AppMain.Robots[robotNumber];
            return robot.Arm.Data[armNumber].@params[paramNumber - 1];
		}

		/// <summary>
		/// Copies the controller's connection list into interface structs, in the same order, so
		/// list positions match the 0-based index ConnectToControllerEx expects.
		/// </summary>
		public List<SCtrlrConnection> GetControllerConnections()
		{
            List<SCtrlrConnection> retVal = new List<SCtrlrConnection>();
            SCtrlrConnection connection;
            int i;
            CController.SConnection ctrlrConn;

            for(i=0;i< AppMain.Controller.Connections.Count;i++)
            {
                ctrlrConn = AppMain.Controller.Connections[i];
                connection = new SCtrlrConnection();
                connection.Name = ctrlrConn.Name;
                connection.IPAddress = ctrlrConn.IPAddress;
                // A connection type other than USB, Ethernet or Virtual leaves Type at the
                // struct's default value.
                switch(ctrlrConn.Type)
                {
                    case CController.EConnectType.ConnectTypeUSB: connection.Type = ECtrlrConnectType.USB; break;
                    case CController.EConnectType.ConnectTypeETH: connection.Type = ECtrlrConnectType.Ethernet; break;
                    case CController.EConnectType.ConnectTypeVirtual: connection.Type = ECtrlrConnectType.Virtual; break;

                }
                retVal.Add(connection);
            }

            return retVal;
        }

		/// <summary>
		/// Reads joint angles into a 19-float buffer and copies only the first six into
		/// jointAngles, which must therefore hold at least six elements. jointAngles is left
		/// untouched when the connection or the read fails, and the error code is returned.
		/// </summary>
		public int GetCurrAgl(int robotNumber, float[] jointAngles)
		{
			int cp;
            int joint;
            float[] anglesList = new float[19];
            if (robotNumber < 1)
                robotNumber = AppMain.Robots.CurrRobotNum;

            cp = AppMain.Controller.ConnectFromGUI(false);

            if (cp == 0)
            {
                cp = AppMain.Controller.GetCurrPos(robotNumber, 1, 0, 0, 0, anglesList);
                if (cp == 0)
                {
                    // can assume that 6 joints are returned, even if only 4 are used.
                    // return only 6 angles regardless of robot type.
                    for (joint = 0; joint <= 5; joint++)
                        jointAngles[joint] = anglesList[joint];
                }
            }

            return cp;
        }

		/// <summary>
		/// Connects first; a robotNumber below 1 selects the current robot. The point object is
		/// filled by the controller call.
		/// </summary>
		public int GetCurrPos(int robotNumber, int arm, int tool, int local, beldaNor.CRobotPoint point)
		{
            int cp;

            cp = AppMain.Controller.ConnectFromGUI(false);
            if (cp == 0)
            {
                if (robotNumber < 1)
                    robotNumber = AppMain.Robots.CurrRobotNum;

                cp = AppMain.Controller.GetCurrPos(robotNumber, arm, tool, local, point);
            }
            return cp;
        }

		/// <summary>
		/// Reads the cached current local without contacting the controller; a robotNumber below 1
		/// selects the current robot.
		/// </summary>
		public void GetCurrentLocal(int robotNumber, ref int local)
		{
			if (robotNumber < 1)
                robotNumber = AppMain.Robots.CurrRobotNum;

            var robot = AppMain.Robots[robotNumber];
            local = robot.Local.CurrentLocal;
        }

		public int GetCurrRobot()
		{
            return AppMain.Robots.CurrRobotNum;
        }

		public string GetErrorMsg(int errCode)
		{
            return AppMain.Controller.GetErrorMsg(errCode);
        }

		public int GetForceLowPower(ref bool forceLow)
		{
            return AppMain.Controller.GetForceLowPower(ref forceLow);
        }

		/// <summary>
		/// Returns the names of project functions whose parameter types match requiredParams in
		/// count and order, or null when none match. allFuncsAndParams is a cache: when null it is
		/// built from the project and parser and handed back, so later calls can pass it in and
		/// skip the rebuild.
		/// </summary>
		public string[] GetFunctionNames(SFuncParamInfo[] requiredParams, ref SFuncInfo[] allFuncsAndParams)
		{
			string[] retVal;
            int i, j;
            bool isMatch;
            List<string> matches = new List<string>();

            if (allFuncsAndParams == null)
            {
                retVal = AppMain.Project.GetFunctionNames(true);
                allFuncsAndParams = new SFuncInfo[retVal.Length];

                for (i = 0; i <= retVal.Length - 1; i = i + 1)
                {
                    allFuncsAndParams[i] = new SFuncInfo();
                    allFuncsAndParams[i].Name = retVal[i];
                    allFuncsAndParams[i].Params = AppMain.Parser.GetFuncParamsInfo(retVal[i]);
                }
            }

            for (i = 0; i <= allFuncsAndParams.Length - 1; i = i + 1)
            {
                isMatch = false;
                SFuncInfo func = allFuncsAndParams[i];
                SFuncParamInfo[] funcParams = func.Params;
                // A null requiredParams matches only functions whose parameter info is null, that
                // is, functions the parser reports no parameters for.
                if (requiredParams == null)
                {
                    if (funcParams == null)
                        isMatch = true;
                }
                else
                {
                    if (funcParams != null)
                    {
                        int count =  requiredParams.Length;
                        // Needs equal counts, then equal Type at every position. Example: required
                        // {int, string} matches f(int a, string b) but not g(string b, int a) or
                        // h(int a).
                        if (count == funcParams.Length)
                        {
                            isMatch = true;
                            for (j = 0; j <= count - 1; j = j + 1)
                            {
                                if (requiredParams[j].Type != funcParams[j].Type)
                                {
                                    isMatch = false;
                                    break;
                                }
                            }
                        }
                    }
                }

                if (isMatch)
                    matches.Add(func.Name);
            }

            // Matches are returned in the order they appear in allFuncsAndParams; an empty result
            // becomes null rather than an empty array.
            if (matches.Count > 0)
            {
                retVal = new string[matches.Count];
                for (i = 0; i <= matches.Count - 1; i = i + 1)
                {
                    retVal[i] = matches[i];
                }
            }
            else
            {
                retVal = null;
            }

            return retVal;
        }

		/// <summary>
		/// Builds the function table from scratch on each call, because the cache it fills is a
		/// local that is dropped afterwards.
		/// </summary>
		public string[] GetFunctionNames(SFuncParamInfo[] requiredParams)
		{
			SFuncInfo[] foo = null;
            return GetFunctionNames(requiredParams, ref foo);

		}

		public string[] GetGlobalVarNames()
		{
            return AppMain.Parser.GetGlobalVarNames();
        }

		public int GetIOStatus(int ioType, int bit, ref bool status)
		{
			
			int theResult;
            int outputBit;
            int memBit;

            // ioType 0 reads input bits, 1 output bits and 2 memory bits, each turned into a bool
            // from a nonzero test; any other ioType leaves status unchanged. The result is 0 in
            // every case.
            switch (ioType)
            {
                case 0:
                    if (AppMain.IOStatus.get_InputBits(bit) == 0)
                        theResult = 0;
                    else
                        theResult = 1;
                    status = (theResult!=0);
            
                    break;

                case 1:
                    if (AppMain.IOStatus.get_OutputBits(bit) == 0)
                        outputBit = 0;
                    else
                        outputBit = 1;
                    status = (outputBit != 0);
                    break;

                case 2:
                    if (AppMain.IOStatus.get_MemBits(bit) == 0)
                        memBit = 0;
                    else
                        memBit = 1;
                    status = (memBit != 0);
                    break;
            }

            return 0;
		}

		public int GetJogDistValues(float[] values)
		{
            return AppMain.Controller.GetJogDistValues(AppMain.Robots.CurrRobotNum, values);
        }

		/// <summary>
		/// Returns the 1-based numbers of the enabled joints among the first nine, sized by
		/// robot.NumOfJoints. Example: joints 1-4 enabled on a four-joint robot gives {1, 2, 3, 4}.
		/// The number of enabled joints must not exceed NumOfJoints.
		/// </summary>
		public int[] GetJoints(int robotNumber)
		{
            int jointNum;
            int joint;
            int[] joints;
            
            CRobot robot = AppMain.Robots[robotNumber];
            joints = new int[robot.NumOfJoints];
            
            jointNum = 0;
            for (joint = 0; joint < 9; joint++)
            {
                if (robot.Joints[joint].Enabled == true)
                {
                    joints[jointNum] = joint + 1;
                    jointNum++;
                }
            }
            return joints;
        }

		public int GetMaxLJMFlag(int robotNumber, ref int maxLJMFlag)
		{
            return AppMain.Controller.GetMaxLJMFlag(robotNumber, ref maxLJMFlag);
        }

		public bool GetPassword(string dialogTitle, string message, ref string password)
		{
            return (frmGetPassword.GetPassword(dialogTitle, message, ref password) == System.Windows.Forms.DialogResult.OK);
        }

		/// <summary>
		/// Returns the force files assigned to one robot, sorted by file name.
		/// </summary>
		public List<string> GetRobotForceFiles(int robotNumber)
		{
            List<string> ff = new List<string>();

            foreach (CForceFile f in AppMain.Project.ForceFiles)
            {
                if (f.RobotNumber == robotNumber)
                    ff.Add(f.FileName);
            }
            ff.Sort();
            return ff;
		}

		/// <summary>
		/// Returns the robot's force sensor number through sensorNumber; an unknown robot returns
		/// the error code below and leaves sensorNumber unchanged.
		/// </summary>
		public int GetRobotForceSensor(int robotNumber, ref int sensorNumber)
		{
            CRobot robot = AppMain.Robots[robotNumber];
            if (robot == null)
                return 7716; // Invalid Robot Number

            sensorNumber = robot.ForceSensor.Number;

            return 0;

        }

		/// <summary>
		/// For an unknown robot the point is cleared before the error is returned, so the caller
		/// never sees stale coordinates.
		/// </summary>
		public int GetRobotLocalOrg(int robotNumber, int localNumber, beldaNor.CRobotPoint point)
		{
            CRobot robot = AppMain.Robots[robotNumber];
            if (robot == null)
            {
                point.ClearData();
                return 7716; // Invalid Robot Number
            }

            // Copies all six coordinates of the local frame's origin from the cached local data;
            // localNumber indexes that data directly and is not range-checked here.
            point.X = ((CRobot.SLocalData)robot.Local.Data[localNumber]).x;
            point.Y = ((CRobot.SLocalData)robot.Local.Data[localNumber]).y;
            point.Z = ((CRobot.SLocalData)robot.Local.Data[localNumber]).z;
            point.U = ((CRobot.SLocalData)robot.Local.Data[localNumber]).u;
            point.V = ((CRobot.SLocalData)robot.Local.Data[localNumber]).v;
            point.W = ((CRobot.SLocalData)robot.Local.Data[localNumber]).w;
            return 0;
        }

		public List<string> GetRobotPointFiles(int robotNumber)
		{
            List<string> pf = new List<string>();

            foreach (CPointFile f in AppMain.Project.PointFiles)
            {
                if (f.RobotNumber == robotNumber)
                    pf.Add(f.FileName);
            }
            pf.Sort();
            return pf;
        }

		/// <summary>
		/// Builds a list of points from a point file, labelled like "P5 - pick" or "P5 -
		/// &lt;undefined caption&gt;". An editor already open in the robot manager is used so
		/// unsaved edits are included; otherwise the file is loaded from the project folder and
		/// also sent to the controller with LoadPoints.
		/// </summary>
		public List<SListItem> GetRobotPointList(int robotNumber, string pointFileName, bool onlyDefined)
		{
            int i;
            string ret = null;
            ecPointEditor editor = null;
            beldaNor.CRobotPoint thePt;
            string noLabel;
            string caption;

            List<SListItem> pointList = new List<SListItem>();

            foreach (var pf in (AppMain.Project.PointFiles))
            {
                // This name test uses ==, so it is case-sensitive, unlike the other point-file
                // lookups here.
                if ( pf.FileName == pointFileName && pf.IsOpenInRobotManager )
                {
                    editor = pf.PointEditor;
                    break;
                }
            }

            noLabel = CCaptions.GetCaption(3053);

            if (editor == null)
            {
                editor = new ecPointEditor();
                editor.LoadFile(AppMain.Project.ProjectDir + pointFileName);
                caption = String.Format("LoadPoints \"{0}\"", pointFileName);
                // The LoadPoints command's reply and error code are discarded; the list is built
                // from the file loaded on the PC either way.
                AppMain.Controller.ExecSPELCmd(robotNumber, caption, ref ret, false, true, false, 20000, false, 0);
            }
            // Scans every slot up to MAX_POINTS; with onlyDefined false, undefined slots are
            // included with the no-label caption so that list positions match point numbers.
            for (i = 0; i < ecPointEditor.MAX_POINTS; i++)
            {
                thePt = editor.get_Points(i);
                if (thePt.Defined || !onlyDefined)
                {
                    int theNum = i;
                    caption = "P" + theNum;
                    if (!thePt.Defined)
                        caption += " - " + noLabel;
                    else if (!String.IsNullOrEmpty(thePt.Label) )
                        caption += " - " + thePt.Label;
                    pointList.Add(new SListItem(caption, i));
                }
            }

            return pointList;
        }

		/// <summary>
		/// Returns the 1-based numbers of robots that have a force sensor, in ascending order.
		/// </summary>
		public List<int> GetRobotsWithForceSensors()
		{
            List<int> retVal = new List<int>();
            int cp;

            for (cp = 1; cp <= AppMain.Robots.Count; cp++)
            {
                if (AppMain.Robots[cp].HasForceSensor)
                    retVal.Add(cp);
            }
            return retVal;
        }

		/// <summary>
		/// Fills the status outputs from the current robot's cached state and always returns 0.
		/// Only the joint-free flags are read fresh, through SFree.Read, and they are compacted to
		/// the enabled joints in the same way as GetJoints.
		/// </summary>
		public int GetRobotStatus(ref int currRobotNum, ref int currArm, ref int currTool, ref int currLocal, ref bool motorOnEnabled, ref bool mcalRequired, ref bool motorsOn, ref bool powerHigh, ref bool[] jointsFree)
		{
            CRobot robot;
            bool[] joints;

            robot = AppMain.Robots.CurrRobot;

            currRobotNum = robot.RobotNumber;
            currArm = robot.Arm.CurrentArm;
            currTool = robot.Tool.CurrentTool;
            currLocal = robot.Local.CurrentLocal;
            robot.SFree.Read();
            motorsOn = robot.MotorsOn;
            // Motor-on is offered only when motors are off and neither emergency stop nor
            // safeguard is active.
            motorOnEnabled = (robot.MotorsOn == false && AppMain.Controller.EstopOn == false && AppMain.Controller.SafeguardOn == false);
            powerHigh = robot.PowerHigh;
            mcalRequired = robot.RequiresMcal;
            joints = new bool[robot.NumOfJoints];

            int joint_num;
            int joint;

            joint_num = 0;
            // Example: joints 1-4 enabled with SFree.Data starting {true, false, false, false}
            // gives jointsFree {true, false, false, false}; disabled joints are skipped, not left
            // as gaps.
            for (joint = 0; joint < 9; ++joint)
            {
                if (robot.Joints[joint].Enabled)
                {
                    joints[joint_num] = robot.SFree.Data[joint];
                    ++joint_num;
                }
            }
            jointsFree = joints;
            return 0;
        }

		public int GetVarValue(string varName, ref string value)
		{
            return AppMain.DisplayVars.GetVarValue(varName, ref value);
        }

		public int Halt(int taskNumber)
		{
            return AppMain.Controller.Halt(taskNumber);
        }

		/// <summary>
		/// forceControl and forceCoordSys must be a CFCControl and a CFCCoordSys. propCode is
		/// updated only when the dialog returns OK.
		/// </summary>
		public bool ImpedanceWizard(int robotNumber, object forceControl, object forceCoordSys, ref int propCode)
		{
			bool retVal = false;
			frmImpedanceWizard frm = new frmImpedanceWizard();
			frm.AppMain = AppMain;
			frm.RobotNumber = robotNumber;
			// A wrong argument type fails at these casts with InvalidCastException before the
			// dialog is shown; propCode is converted to EForceProps and back as an int.
			frm.ForceControl = (CFCControl)forceControl;
			frm.ForceCoordSys = (CFCCoordSys)forceCoordSys;
			frm.PropCode = (EForceProps)propCode;
			if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				propCode = (int)frm.PropCode;
				retVal = true;
			}
			return retVal;
		}

		/// <summary>
		/// Adds a connection to the controller's list and saves the list. A name already in the
		/// list is refused.
		/// </summary>
		public int AddControllerConnection(SCtrlrConnection newConnection)
		{
			CController controller = AppMain.Controller;
			for (int i = 0; i < controller.Connections.Count; i++)
			{
				// Names are compared case-insensitively, so "Robot1" and "robot1" count as the
				// same connection; 1 means refused.
				if (string.Compare(controller.Connections[i].Name, newConnection.Name, true) == 0)
					return 1;
			}
			// The interface type is cast straight to the controller's enum, so the two enums must
			// keep matching values; the list is then saved and the main form's connection list
			// redrawn.
			controller.AddConnection(newConnection.Name, (CController.EConnectType)newConnection.Type, newConnection.IPAddress, -1);
			controller.SaveSettings();
			AppMain.MainForm.UpdateConnectionList();
			return 0;
		}

		/// <summary>
		/// The force-guide object must be a CFGObject; like ImpedanceWizard, propCode changes only
		/// when the dialog returns OK.
		/// </summary>
		public bool ImpedanceWizardFG(object fgObj, ref int propCode)
		{
			bool retVal = false;
			CFGObject fg;
            

			fg = (CFGObject)fgObj;
			int robotNumber = fg.Sequence.RobotNumber;
			frmImpWizFG frm = new frmImpWizFG();
			frm.AppMain = AppMain;
			frm.FGObject = fg;
			frm.PropCode = (EForceProps)propCode;
			if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				propCode = (int)frm.PropCode;
				retVal = true;
			}
			return retVal;
		}

		/// <summary>
		/// Reloads local, arm and tool data for every robot, in that order; the result is always 0.
		/// </summary>
		public int InitRobotStatus()
		{
            int cp;
            CRobot robot;

            for (cp = 1; cp <= AppMain.Robots.Count; cp++)
            {
                robot = AppMain.Robots[cp];
                robot.Local.Read();
                robot.Arm.Read();
                robot.Tool.Read();
            }
            return 0;
        }

		public bool IsArmDefined(int robotNumber, int armNumber)
		{
			// Arm numbers are limited to 0..15 (MaxArms); a robot number above Count is rejected,
			// and one of 0 or below means the current robot.
			if (robotNumber > AppMain.Robots.Count || armNumber < 0 || armNumber > 15)
				return false;
      
            CRobot robot;
            if(robotNumber>0)
                robot = AppMain.Robots[robotNumber];
            else
                robot = AppMain.Robots.CurrRobot;

            // Arm data is read from the controller only when it has not been received yet; later
            // calls use the cached copy.
            if (!robot.Arm.DataRcvdFromController)
                robot.Arm.Read();
            return robot.Arm.Data[armNumber].Defined;
        }

		public bool IsFileInProject(string fileName)
		{
            return AppMain.Project.IsFileInProject(fileName);
        }

		/// <summary>
		/// Same checks and lazy read as IsArmDefined, applied to local frames 0..15.
		/// </summary>
		public bool IsLocalDefined(int robotNumber, int localNumber)
		{
            if (robotNumber > AppMain.Robots.Count || localNumber < 0 || localNumber > 15)
                return false;

            CRobot robot;
            if(robotNumber>0)
                robot = AppMain.Robots[robotNumber];
            else
                robot = AppMain.Robots.CurrRobot;

            if (!robot.Local.DataRcvdFromController)
                robot.Local.Read();
            return ((CRobot.SLocalData)robot.Local.Data[localNumber]).Defined;
        }

		/// <summary>
		/// File names are matched case-insensitively; a file not in the project reports false.
		/// </summary>
		public bool IsPointFileChanged(string fileName)
		{
            foreach(var pf in AppMain.Project.PointFiles)
            {
                if (String.Compare(pf.FileName, fileName, true) == 0)
                    return pf.Changed;
            }
            return false;
        }

		/// <summary>
		/// Same checks and lazy read as IsArmDefined, applied to tools 0..15 (MaxTools).
		/// </summary>
		public bool IsToolDefined(int robotNumber, int toolNumber)
		{
            if (robotNumber > AppMain.Robots.Count || toolNumber < 0 || toolNumber > 15)
                return false;

            CRobot robot;
            if(robotNumber>0)
                robot = AppMain.Robots[robotNumber];
            else
                robot = AppMain.Robots.CurrRobot;

            if (!robot.Tool.DataRcvdFromController)
                robot.Tool.Read();
            return ((CRobot.SToolData)robot.Tool.Data[toolNumber]).Defined;
        }

        /// <summary>
        /// Jogs the current robot in the direction named by the button's text, then refreshes the
        /// displayed position and returns the last error code. A distance selection of 0 gives a
        /// continuous jog that runs until mouse-up; any other selection gives steps repeated while
        /// the button is held. m_jogInCycle is true for the duration, and m_mouseUp, set from
        /// outside through JogMouseUp, ends the loops.
        /// </summary>
        public int Jog(System.Windows.Forms.Button jogButton)
        {

            CController.EJogWarning jogWarning = CController.EJogWarning.JogWarnNone;
            int status = 0; 
            bool keepGoing = true;
            CRobot robot;
            CController.EJogCommand jogType;

            int retryCount = 0;
            int errorCode = 0;

			// A failed connection returns before m_jogInCycle is set, so the flags stay as they
			// were.
			errorCode = AppMain.Controller.ConnectFromGUI(true);
			if (errorCode != 0)
				return errorCode;

			m_jogInCycle = true;

            robot = AppMain.Robots.CurrRobot;
            if (robot.JogDistSelection == 0) /* Continuous (Hold down button) */
            {
                robot.JogStepPTP = false;

                if (AppMain.Controller.JogRobot(jogButton.Text, CController.EJogCommand.Continuous) == keepGoing)
                {
                    // If the mouse was already released before the jog began, the hold loop is
                    // skipped and the jog is aborted at once.
                    if (!m_mouseUp)
                    {
                        // Wait for mouse up
                        while (true)
                        {
                            // Each pass reports the current arm, tool and local; an error code or
                            // the controller's error state ends the hold.
                            errorCode = AppMain.Controller.ContJog(robot.RobotNumber, robot.JogPosDisplay, robot.Arm.CurrentArm, robot.Tool.CurrentTool, robot.Local.CurrentLocal, null);
                            if (errorCode != 0 || AppMain.Controller.ErrorOn)
                                break;

                            // Pumping messages here lets the mouse-up handler run and set
                            // m_mouseUp while this loop is still executing.
                            Utils.MyDoEvents();

                            // exit loop when we get a mouse up
                            if (m_mouseUp)
                                break;
                        }
                    }

                    // Abort the jog.
                    AppMain.Controller.AbortCommand(true);
                    // The abort always runs; completion is awaited only when no earlier error
                    // occurred, so a continuous-jog error is reported without waiting.
                    if (errorCode == 0)
                        errorCode = AppMain.Controller.WaitJogComplete(null, ref status, ref retryCount, ref jogWarning);
                    if (errorCode == 599)
                        Utils.MsgBox(CCaptions.GetCaption(378));
                    else if (errorCode == 597)
                        Utils.MsgBox(CCaptions.GetCaption(3975));
                    else if (errorCode != 0)
                        Utils.MsgBox(AppMain.Controller.MakeErrMsg(errorCode, status, retryCount));
                }

                // Image indexes above 5 are shifted down by 6, for example 8 becomes 2, restoring
                // the button's other image.
                if (jogButton.ImageIndex > 5)
                    jogButton.ImageIndex = jogButton.ImageIndex - 6;
            }

            else
            {
                // A different button than last time starts with a CP step; repeating the same
                // button uses one PTP step if the previous attempt ended with a jog warning, then
                // falls back to CP.
                if (robot.LastJogCmd != jogButton.Text)
                {
                    jogType = CController.EJogCommand.StepCP;
                    robot.JogStepPTP = false;
                }
                else
                {
                    if (robot.JogStepPTP)
                    {
                        jogType = CController.EJogCommand.StepPTP;
                        robot.JogStepPTP = false;
                    }
                    else
                    {
                        jogType = CController.EJogCommand.StepCP;
                    }
                }

                // Repeats steps while the button is held: each step is started and awaited, and a
                // warning or error ends the loop after a message box.
                while (true)
                {
                    if (AppMain.Controller.JogRobot(jogButton.Text, jogType) == false)
                        break;

                    errorCode = AppMain.Controller.WaitJogComplete(null, ref status, ref retryCount, ref jogWarning);
                    if (jogWarning != CController.EJogWarning.JogWarnNone)
                    {
                        Utils.MsgBox(CCaptions.GetCaption(378), MessageBoxIcon.Exclamation);
                        // Marks the next press of the same button to use a PTP step.
                        robot.JogStepPTP = true;
                        break;
                    }
                    else if (errorCode != 0)
                    {
                        Utils.MsgBox(AppMain.Controller.MakeErrMsg(errorCode, status, retryCount));
                        break;
                    }
                    else
                    {
                        robot.JogStepPTP = false;

                        // Waits about 100 ms (ten 10 ms sleeps) between steps, pumping messages
                        // each time so a release is noticed; a release or a cleared m_jogInCycle
                        // then ends the repetition.
                        for (int i = 0; i < 10; i++)
                        {
                            Utils.MyDoEvents();

                            if (m_mouseUp)
                                break;
                            Thread.Sleep(10);
                        }
                        if (m_mouseUp || !m_jogInCycle)
                            break;
                    }
                }

                if (jogButton.ImageIndex > 5)
                    jogButton.ImageIndex = jogButton.ImageIndex - 6;
            }
            // Records the button text so that the next step jog can tell whether the same
            // direction is repeated.
            robot.LastJogCmd = jogButton.Text;
            Utils.SetCursor(Cursors.Default);
            AppMain.RobotManager.UpdatePosition();
            // Cleared on every path that reaches this point; only the early connection failure
            // returns without touching it.
            m_jogInCycle = false;
            return errorCode; 

        }

		/// <summary>
		/// Same flow as ArmWizard: switch to the requested robot when needed, otherwise return
		/// false, then show the wizard modally.
		/// </summary>
		public bool LocalWizard(int robotNumber)
		{
            frmLocalWizard f = new frmLocalWizard(AppMain);

            if (AppMain.Robots.CurrRobotNum != robotNumber && AppMain.RobotManager.SetCurrRobot(robotNumber) != 0)
            {
                Utils.SetCursor(Cursors.Default);
                return false;
            }

            return f.ShowDialog() == DialogResult.OK;
        }

		public void LockFGMQue()
		{
            AppMain.ForceGuide.LockFGMQue();
        }

		public void LockFGRQue()
		{
            AppMain.ForceGuide.LockFGRQue();
        }

		public void LogError(Exception e)
		{
            ecCore.LogGUIError(e);
		}

		public int OpenControllerProject()
		{
            return AppMain.Controller.OpenProject();
        }

		public int Pause()
		{
            return AppMain.Controller.Pause();
        }

		public int ProcessFGFile(int seqNumber)
		{
			CProject proj;
            int retVal = 0;
            proj = AppMain.Project;

            // A points-only build runs first until the project has completed a first build; a full
            // build then always follows, and either failure returns the build-error code.
            if (!proj.FirstBuildComplete)
            {
                if (!proj.Build(true))
                {
                    retVal = 10003; // "Error building project. See project pane or program editor."
                    return retVal;
                }
            }
            if (!AppMain.Project.Build(false))
            {
                retVal = 10003; // "Error building project. See project pane or program editor."
                return retVal;
            }
            return retVal;
        }

		public void ProcessCommandsAndUpdate()
		{
            AppMain.ProcessCmdsAndUpdate();
        }

		public void ReloadVisionGUI()
		{
            AppMain.VisionGuide.ReloadGUI();
        }

		public void RemoveBreakpoint(beldaNor.EBreakpointType breakpointType, string seqName, string objName)
		{
            AppMain.Project.Breakpoints.RemoveBreakpoint(breakpointType, seqName, objName);
        }

		public void RemoveControllerConnection(int connectionIndex)
		{
            // Only indexes 1..Count-1 are accepted, so entry 0 can never be removed; anything else
            // throws ArgumentException. The saved settings are updated after each removal.
            if (connectionIndex > 0 && connectionIndex < AppMain.Controller.Connections.Count)
            {
                AppMain.Controller.Connections.RemoveAt(connectionIndex);
                AppMain.Controller.SaveSettings();
            }
            else
                throw new ArgumentException("Connection Index must be > 0 and < connection count", "connectionIndex");
		}

		public int Resume(int taskNumber)
		{
            return AppMain.Controller.Resume(taskNumber);
        }

		public int ResumeFGSequence(int taskID)
		{
            return AppMain.ForceGuide.AppMain.Controller.Resume(taskID);
        }

		/// <summary>
		/// Case-insensitive lookup; a file open in the robot manager is saved through its form so
		/// that the editor's current points are written. A file not in the project returns false.
		/// </summary>
		public bool SavePointFile(string fileName)
		{
			foreach(var pf in AppMain.Project.PointFiles)
            {
                if (String.Compare(pf.FileName, fileName, true) == 0)
                {
                    if (pf.IsOpenInRobotManager)
                        return AppMain.RobotManager.m_theForm.SavePoints();
                    else
                        return pf.Save();
                }
            }
            return false;
        }

		public void SaveProjectFile()
		{
            AppMain.Project.SaveProjectFile();
        }

		public int SendBreakpointsToController()
		{
            return AppMain.Project.Breakpoints.SendToController();
        }

		public int SendFileFromController(string fileName, bool onlyIfNewer)
		{
			return AppMain.ProjectSync.SendFileFromController(fileName, AppMain.Project.ProjectDir + fileName, onlyIfNewer);
		}

		/// <summary>
		/// When disconnected, nothing is exported and the not-connected code is returned; the
		/// ToController variant below behaves the same.
		/// </summary>
		public int SendFileFromControllerEx(string srcPath, string destPath)
		{
            int retVal;
            if (AppMain.Controller.IsConnected)
            {
                retVal = AppMain.Controller.ExportFile(srcPath, destPath);
            }
            else
                retVal = 0x70A; // Not connected
            return retVal;
        }

		public void SendFileToController(string fileName)
		{
			string windowsName, cName;
            DateTime cTimeOut = new DateTime();

            if (AppMain.Controller.IsConnected)
            {
                // The controller-side path puts the file under the controller's project folder,
                // and the PC-side path under the project directory; nothing happens while
                // disconnected, and the send result is not returned.
                cName = "\\Mounted Volume\\Project\\" + fileName;
                windowsName = AppMain.Project.ProjectDir + fileName;
                AppMain.Project.SendOneFileToController(fileName, windowsName, cName, true, true, true, ref cTimeOut);
            }
        }

		public int SendFileToControllerEx(string srcPath, string destPath)
		{
			int retVal;
            bool notify = false;
            if (AppMain.Controller.IsConnected)
            {
                retVal = AppMain.Controller.ImportFile(srcPath, destPath, true, ref notify);
            }
            else
                retVal = 0x70A; // Not connected
            return retVal;
        }

		public int SendVGCmdComplete(int task, int cmdID, int errCode, string data)
		{
            return AppMain.Controller.SpelIF.SpelVGCmdComplete(task, cmdID, errCode, data);
        }

		/// <summary>
		/// Validates the camera number and queues the change instead of applying it immediately.
		/// </summary>
		public int SetCurrentCamera(int camera)
		{
			int retVal = 0;
			CVisionGuide vg;

			vg = AppMain.VisionGuide;
			if (vg.Enabled)
			{
                // Accepts 0 through Cameras.Count inclusive.
                if (camera >= 0 && camera <= vg.Cameras.Count)
                {
                    AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.SetCurrCamera, camera);
                }
                else
                {
                    retVal = 0x1D69; // Camera number out of range or not defined
                }
            }
            else
            {
                retVal = 0x1E21;	// Vision option is not activated
            }
            return retVal;
        }

		/// <summary>
		/// Nothing changes unless the connection succeeds; a robotNumber below 1 selects the
		/// current robot.
		/// </summary>
		public void SetCurrentLocal(int robotNumber, int local)
		{
			if (AppMain.Controller.ConnectFromGUI(true) == 0)
			{
				if (robotNumber < 1)
					robotNumber = AppMain.Robots.CurrRobotNum;

                CRobot robot = AppMain.Robots[robotNumber];
                robot.Local.CurrentLocal = local;
                // The new local reaches the controller through SetJogMode, which takes mode and
                // local together, so the robot's current jog mode is re-sent unchanged.
                AppMain.Controller.SetJogMode(robot.RobotNumber, robot.JogMode, robot.Local.CurrentLocal);
                AppMain.RobotManager.RefreshSettings();
                AppMain.RobotManager.UpdatePosition();
            }
		}

		public int SetForceLowPower(bool forceLow)
		{
            return AppMain.Controller.SetForceLowPower(forceLow);
        }

		public void SetFormClosed(int task, string formName, int result, int errCode)
		{
            AppMain.Controller.SetFormClosed(task, formName, result, errCode);
        }

		public void SetInputBoxComplete(int task, string inputText, int errCode)
		{
            AppMain.Controller.SetInputBoxComplete(task, inputText, errCode);
        }

		public int SetJogDistValues(float[] values)
		{
            return AppMain.Controller.SetJogDistValues(AppMain.Robots.CurrRobotNum, values);
        }

		public void SetMsgBoxComplete(int task, int result, int errCode)
		{
            AppMain.Controller.SetMsgBoxComplete(task, result, errCode);
        }

		/// <summary>
		/// Queued with the name in Param1 and the value in Param2; the 0 returned only means the
		/// request was queued, not that the variable was set.
		/// </summary>
		public int SetVarValue(string varName, string value)
		{
            CGuiCmdQue cmd = new CGuiCmdQue();
            cmd.Command = CGuiCmdQue.EGuiCmds.SetVarValue;
            cmd.Param1 = varName;
            cmd.Param2 = value;
            AppMain.CmdQue.AddQueCmd(cmd);

            return 0;
        }

		public int ShowExecSpelCmd(string caption, string command)
		{
            return frmExecSpelCmd.ExecCommand(AppMain, caption, command);
        }

		/// <summary>
		/// Shows a function in its program file, creating an empty function when it does not exist.
		/// Project.ShowFunction is tried first; only when it fails is the file located, added to
		/// the project if needed, opened and searched.
		/// </summary>
		public void ShowGUIFunction(string fileName, string funcName, string @params)
		{
            int line;
            int col;
            int lines;
            CProgramFile pf = null;
            List<CProgramFile> progFiles;

            if (!AppMain.Project.ShowFunction(funcName))
            {
                progFiles = AppMain.Project.ProgramFiles;
                // Program file names are compared case-insensitively; a file not yet in the
                // project is added, the project file saved, and the explorer and document list
                // refreshed.
                foreach (var pFile in progFiles)
                {
                    if (String.Compare(pFile.Name, fileName, true) == 0)
                    {
                        pf = pFile;
                        break;
                    }
                }

                if (pf == null)
                {
                    pf = AppMain.Project.AddProgramFile(fileName, false);

                    AppMain.Project.SaveProjectFile();

                    AppMain.MainForm.UpdateProjectExplorer();
                    AppMain.Project.UpdateProjectDocList();
                }
                pf.Open();
                pf.m_frmEditors[0].txtEdit.Focus();

                col = 1;
                line = 1;
                lines = pf.m_frmEditors[0].txtEdit.GetLineCount();
                if (!pf.Find(funcName, ref line, ref col, true, false, false, false))
                {
                    // A separating line break is appended only when the editor already holds text,
                    // so an empty file starts directly with the Function line.
                    if (lines > 1 || pf.m_frmEditors[0].txtEdit.Text != "")
                        pf.m_frmEditors[0].txtEdit.AppendText("\r\n");
                    if (String.IsNullOrEmpty(@params))
                    {
                        pf.m_frmEditors[0].txtEdit.AppendText("Function " + funcName + "\r\n");
                    }
                    else
                    {
                        pf.m_frmEditors[0].txtEdit.AppendText(String.Format("Function {0}({1})", funcName, @params) + "\r\n");
                    }
                    // The caret position read right after the header line becomes the final caret
                    // line, placing the cursor inside the new Function...Fend body.
                    pf.m_frmEditors[0].txtEdit.GetCurrLineCol(ref line, ref col);
                    pf.m_frmEditors[0].txtEdit.AppendText("\r\n");
                    pf.m_frmEditors[0].txtEdit.AppendText("Fend\r\n");
                }
                else
                {
                    if (line < lines)
                        line = line + 1;
                }
                pf.m_frmEditors[0].txtEdit.SetCurrLineCol(line, 1);
            }
        }

		public void ShowIOMonitor()
		{
            AppMain.IOMonitor.ShowDialog(false);
        }

		/// <summary>
		/// A null parent is passed to the vision dialog as handle 0; otherwise the form's window
		/// handle is narrowed to int.
		/// </summary>
		public void ShowVGDialog(Form parent)
		{
            int parentHandle;
            if (parent != null)
                parentHandle = (int)parent.Handle;
            else
                parentHandle = 0;

            AppMain.VisionGuide.ShowDialog(parentHandle);
        }

		public int SocketBind(int handle, string ipAddress, int port)
		{
			return AppMain.Controller.SpelIF.SpelSCBind(handle, ipAddress, port);
		}

		/// <summary>
		/// Maps .NET socket settings to the numeric codes the SPEL interface takes: Dgram becomes 2
		/// and every other socket type 1; Udp becomes 17 and every other protocol 6. The address
		/// family argument is not used, and 2 is always passed.
		/// </summary>
		public int SocketCreate(AddressFamily addressFamily, SocketType socketType, ProtocolType protocolType, ref int handle)
		{
			int type, protocol;
            if (socketType == SocketType.Dgram)
                type = 2;
            else
                type = 1;
            if (protocolType == ProtocolType.Udp)
                protocol = 17;
            else
                protocol = 6;
            return AppMain.Controller.SpelIF.SpelSCSocket(2, type, protocol, ref handle);
        }

		public int SocketConnect(int handle, string ipAddress, int port)
		{
			return AppMain.Controller.SpelIF.SpelSCConnect(handle, ipAddress, port);
		}

		public int SocketClose(int handle)
		{
			return AppMain.Controller.SpelIF.SpelSCClose(handle);
		}

		/// <summary>
		/// The bool is passed as 1 for true and 0 for false.
		/// </summary>
		public int SocketEnableBroadcast(int handle, bool enable)
		{
			int flg = (enable==true ? 1 : 0);
            return AppMain.Controller.SpelIF.SpelSCSetBroadcastFlg(handle, flg);
		}

		/// <summary>
		/// Reports true only when the query succeeds and the flag is set; a failed query reads as
		/// not connected.
		/// </summary>
		public bool SocketIsConnected(int handle)
		{
            bool retVal = false;
            if (AppMain.Controller.SpelIF.SpelSCIsConnected(handle, ref retVal) == 0 && retVal == true)
                return true;
            return false;
		}

		public int SocketSetSendTimeout(int handle, int timeOut)
		{
            return AppMain.Controller.SpelIF.SpelSCSetSendTimeout(handle, timeOut);
        }

		public int SocketSetRecvTimeout(int handle, int timeOut)
		{
            return AppMain.Controller.SpelIF.SpelSCSetRecvTimeout(handle, timeOut);
        }

		public int SocketSetSendBufferSize(int handle, int size)
		{
			return AppMain.Controller.SpelIF.SpelSCSetSendBufferSize(handle, size);
		}

		public int SocketSetRecvBufferSize(int handle, int size)
		{
			return AppMain.Controller.SpelIF.SpelSCSetRecvBufferSize(handle, size);
		}

		public int SocketSend(int handle, int flags, int count, byte[] data)
		{
			return AppMain.Controller.SpelIF.SpelSCSend(handle, flags, count, data);
		}

		public int SocketSendTo(int handle, string ipAddress, int port, int flags, int count, byte[] data)
		{
			return AppMain.Controller.SpelIF.SpelSCSendTo(handle, ipAddress, port, flags, count, data);
		}

		public int SocketRecv(int handle, int flags, int bufSize, int offset, byte[] data, ref int bytesReceived)
		{
			int result;
            object bufData;

            bufData = data;
            // The received buffer is requested at offset 0 and then copied, bufSize bytes, into
            // data at the caller's offset; on failure data is not copied into.
            result = AppMain.Controller.SpelIF.SpelSCReceive(handle, flags, bufSize, 0, ref bufData, ref bytesReceived);
            if (result == 0)
                Array.Copy((byte[])bufData, 0, data, offset, bufSize);
            return result;
        }

		/// <summary>
		/// Same receive-and-copy pattern as SocketRecv, using the SPEL receive-from call.
		/// </summary>
		public int SocketRecvFrom(int handle, int flags, int bufSize, int offset, byte[] data, ref int bytesReceived)
		{
			int result;
            object bufData;

            bufData = data;
            result = AppMain.Controller.SpelIF.SpelSCReceiveFrom(handle, flags, bufSize, 0, ref bufData, ref bytesReceived);
            if (result == 0)
                Array.Copy((byte[])bufData, 0, data, offset, bufSize);
            return result;
        }

		public int Start(int programNumber)
		{
            return AppMain.Controller.RunRemote(programNumber);
        }

		public int StartFGSequence(string seqName)
		{
            return AppMain.ForceGuide.StartFGSequence(seqName);
		}

		public void StatusBarMsg(int captionID)
		{
            AppMain.MainForm.SetStatusBarMessage(captionID);
        }

		/// <summary>
		/// Stops all tasks with the StopAll type and returns the controller's result.
		/// </summary>
		public int Stop()
		{
            CController.EStopType stopType = CController.EStopType.StopAll;
            return AppMain.Controller.StopAllTasks(stopType);
        }

		public bool SwitchLanguage(int langID)
		{
            return AppMain.SwitchLanguage(langID);
        }

		/// <summary>
		/// Scans task slots 1 through 59; the first slot whose name matches decides, and Run, Halt
		/// or Pause count as running. An unmatched name gives false.
		/// </summary>
		public bool TaskRunning(string taskName)
		{
			int index;
            CController.STaskData task = new CController.STaskData();

            for (index = 1; index <= 59; index++)
            {
                task = (CController.STaskData)AppMain.Controller[index];
                if (task.Name == taskName)
                {
                    if (task.Status == CController.ETaskStatus.Run ||
                        task.Status == CController.ETaskStatus.Halt ||
                        task.Status == CController.ETaskStatus.Pause)
                    {
                        return true;
                    }
                    else
                        return false;
                }
            }
            return false;
        }

		/// <summary>
		/// Passes true for the point-file flag so the taught point can be stored under pointFile
		/// and its number returned in pointNumber.
		/// </summary>
		public bool TeachPoint(int robotNumber, string title, string prompt, int arm, int tool, int local, beldaNor.CRobotPoint point, string pointFile, ref int pointNumber)
		{
            return AppMain.TeachPoint(robotNumber, title, prompt, arm, tool, local, true, point, pointFile, ref pointNumber);
		}

		/// <summary>
		/// Without a point file the flag is false, a null file is passed, and a throwaway point
		/// number of -1 is used.
		/// </summary>
		public bool TeachPoint(int robotNumber, string title, string prompt, int arm, int tool, int local, beldaNor.CRobotPoint point)
		{
            int ptNum=-1;
            return AppMain.TeachPoint(robotNumber, title, prompt, arm, tool, local, false, point, null, ref ptNum);
        }

		public bool TeachPoint(int robotNumber, string title, string prompt, beldaNor.CRobotPoint point)
		{
            int ptNum = -1;
            // Passes -1 for arm, tool and local instead of specific values.
            return AppMain.TeachPoint(robotNumber, title, prompt, -1, -1, -1, false, point, null, ref ptNum);
		}

		/// <summary>
		/// Same flow as ArmWizard: switch to the requested robot when needed, otherwise return
		/// false, then show the tool wizard modally.
		/// </summary>
		public bool ToolWizard(int robotNumber)
		{
            frmToolWizard f = new frmToolWizard(AppMain);

            if (AppMain.Robots.CurrRobotNum != robotNumber && AppMain.RobotManager.SetCurrRobot(robotNumber) != 0)
            {
                Utils.SetCursor(Cursors.Default);
                return false;
            }

            return f.ShowDialog() == DialogResult.OK;

        }

		public void UnlockFGMQue()
		{
            AppMain.ForceGuide.UnlockFGMQue();
		}

		public void UnlockFGRQue()
		{
            AppMain.ForceGuide.UnlockFGRQue();
		}

		public int WaitFGSequenceDone(string seqName)
		{
			return AppMain.ForceGuide.WaitFGSequenceDone(seqName);
		}

        #region Private Member Variables

        /// <summary>
        /// True while Jog is running; exposed through JogInCycle, and Jog also stops repeating
        /// steps once it reads false.
        /// </summary>
        private bool m_jogInCycle;
        /// <summary>
        /// Mouse-release flag read by Jog's loops; exposed through JogMouseUp and never cleared by
        /// Jog.
        /// </summary>
        private bool m_mouseUp;

        private bool[] m_enabledTools;


        /// <summary>
        /// Created in the constructor and held only around the start phase of ExecGUITaskAndWait,
        /// so starts from different threads do not overlap.
        /// </summary>
        Mutex m_guibStartTaskMutex;

        #endregion

	}
}

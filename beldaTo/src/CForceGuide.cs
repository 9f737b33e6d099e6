/*
 * Connects the force guide editor, the force monitor windows and the controller's force data
 * streams for the main application. The constructor reads registry switches and, only when force
 * guide is enabled, creates the CForce model, the per-channel queues with their mutexes and the
 * controller event subscriptions. Controller result data goes to the editor window. Controller
 * monitor data goes into the force monitor 2 queues and into CFGLogFile recorders keyed by
 * sequence, monitor and channel. Most public members forward to the frmForceGuide window only
 * while m_init is true, which Show sets after creating it and Close or SetFGWindowClosed clears.
 */
#pragma warning disable 0114

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using beldaNor;
using ecForce;

namespace beldaTo
{
	partial class CForceGuide
	{
		/// <summary>
		/// Main application object supplying controller, project, robots, security and GUI
		/// services; set once in the constructor and used by nearly every member.
		/// </summary>
		public ecCore AppMain;
		/// <summary>
		/// False when the machine registry marks ForceGuide as Disabled. In that case the
		/// constructor leaves m_force, the queues, the mutexes and m_fgLogFiles null, so members
		/// that do not test Enabled must only be called when it is true.
		/// </summary>
		public bool Enabled = false;

		/// <summary> force guide important wizard is receiving data </summary>
		bool m_fgImpWizReceivingData = false;

		/// <summary> force guide important wizard is receiving data </summary>
		public bool FGImpWizReceivingData {
			get { return m_fgImpWizReceivingData;}
			set { m_fgImpWizReceivingData = value; }
		}

		/// <summary> force monitor 2 is receiving data </summary>
		bool m_fm2ReceivingData = false;

		/// <summary> force monitor 2 is receiving data </summary>
		public bool FM2ReceivingData {
			get { return m_fm2ReceivingData;}
			set { m_fm2ReceivingData = value; }
		}

		/// <summary>
		/// Channel 1 and channel 2 monitor streams started successfully on the controller. They are
		/// set only when the Spel start call returns 0 and cleared only when the stop call returns
		/// 0.
		/// </summary>
		bool m_receivingCh1Data = false;
		bool m_receivingCh2Data = false;
		/// <summary>
		/// Stored for callers; nothing in this class reads it.
		/// </summary>
		bool m_disableForceMonUpdates;

		/// <summary>CForce object</summary>
		private ecForce.CForce m_force;

		/// <summary>CForce object</summary>
		public ecForce.CForce Force {
			get { return m_force;}
		}

		/// <summary>
		/// Old and new force monitor windows; at most one of each is kept. SetMonitorClosed nulls
		/// both so the next ShowMonitor creates a fresh form.
		/// </summary>
		private frmForceMonitor m_frmForceMonitor;
		private frmForceMonitor2 m_frmForceMonitor2;

		/// <summary> force guide window </summary>
		private frmForceGuide m_frmForceGuide;

		/// <summary>
		/// Whether force guide has been successfully initialized
		/// </summary>
		private bool m_init;

		/// <summary>
		/// The two mutexes are exposed only through the LockFGMQue/LockFGRQue and
		/// UnlockFGMQue/UnlockFGRQue methods; nothing in this class takes them itself.
		/// </summary>
		private Queue m_fgLogFileDataQue;
		private System.Threading.Mutex m_fgmQueMutex, m_fgrQueMutex;
		private bool m_fgWinReceivingData;

		/// <summary>
		/// Four queues per monitor type, indexed 0 to 3. FGNewMonitorData maps controller channels
		/// 1 to 4 onto these indexes. Each array shares one mutex that callers take through
		/// LockFM1Que/LockFM2Que.
		/// </summary>
		private Queue[] m_fm1Ques;
		private System.Threading.Mutex m_fm1QueMutex;
		private Queue[] m_fm2Ques;
		private System.Threading.Mutex m_fm2QueMutex;

		/// <summary>
		/// One recorder per distinct (sequence, force monitor, channel) triple, created on first
		/// data by GetFGLogFile; nothing here removes entries.
		/// </summary>
		private List<CFGLogFile> m_fgLogFiles;

		private string m_logFileHeaderLine1;
		private string m_logFileHeaderLine3;
		private CRCIF m_RCIF;
		private bool m_runMode;
		private bool m_useOldForceMonitor;

		/// <summary>
		/// Constructor
		/// </summary>
		public CForceGuide(ecCore appMain)
		{
			// The receive flags and run mode are reset before the Enabled check, so they hold
			// defined values even when force guide is disabled.
			AppMain = appMain;
			m_fm2ReceivingData = false;
			m_receivingCh1Data = false;
			m_receivingCh2Data = false;
			m_runMode = false;

			m_frmForceMonitor = null;
			m_frmForceMonitor2 = null;

			// Enabled must be assigned before UpdateOutputBits runs below, because that method
			// returns immediately when Enabled is false.
			Enabled = !beldaNor.Utils.GetMachineRegistryValue("ForceGuide", "Disabled", false);
			if (Enabled) {
				// Get the UseOldForceMonitor registry value
				m_useOldForceMonitor = beldaNor.Utils.GetMachineRegistryValue("ForceGuide", "UseOldForceMonitor", false);

				// Create the CForce object
				m_force = new ecForce.CForce();
				// The language is pushed to the static CForce setting; UpdateLanguage repeats this
				// when the application language changes.
				ecForce.CForce.LangID = ecCore.LangID;
				m_force.DataChanged += new ecForce.CForce.DataChangedEventHandler(m_force_DataChanged);
				m_force.SequenceChanged += new ecForce.CForce.SequenceChangedEventHandler(m_force_SequenceChanged);

				// The CRCIF helper is created here and handed to the model, so the model reaches
				// the application through AppMain.
				m_RCIF = new CRCIF();
				m_RCIF.AppMain = AppMain;
				m_force.RCIF = m_RCIF;

				// Fills m_force.OutputBits, so it has to follow creation of m_force.
				UpdateOutputBits();

				m_init = false;
				m_fgmQueMutex = new System.Threading.Mutex();
				m_fgrQueMutex = new System.Threading.Mutex();
				m_fgLogFileDataQue = new Queue();
				m_fm1Ques = new Queue[4];
				for (int i = 0; i < 4; i++) {
					m_fm1Ques[i] = new Queue();
				}
				m_fm1QueMutex = new System.Threading.Mutex();

				m_fm2Ques = new Queue[4];
				for(int i = 0; i < 4; i++){
					m_fm2Ques[i] = new Queue();
				}
				m_fm2QueMutex = new System.Threading.Mutex();

				// From here on controller threads may raise these events. The queues, mutexes and
				// m_fgLogFiles they use are all created first, except m_fgLogFiles, which is
				// assigned on the line after.
				AppMain.Controller.FGNewResultData += new CController.FGNewResultDataEventHandler(FGNewResultData);
				AppMain.Controller.FGNewMonitorData += new CController.FGNewMonitorDataEventHandler(FGNewMonitorData);

				m_fgLogFiles = new List<CFGLogFile>();
			}
		}

		/// <summary>
		/// Indication that the CheckSave function should be skipped
		/// </summary>
		public bool CanCloseWithoutSave {
			// Reads false and ignores writes while no force guide window exists.
			get { return m_init? m_frmForceGuide.CanCloseWithoutSave: false;}
			set { if(m_init) m_frmForceGuide.CanCloseWithoutSave = value;}
		}

		/// <summary>
		/// Determines if the robot data has been changed
		/// </summary>
		public bool Changed {
			// Reports no changes when disabled, so save prompts skip force guide.
			get { if(!Enabled) return false; return m_force.Changed;}
		}

		public bool DisableForceMonUpdates {
			get { return m_disableForceMonUpdates; }
			set { m_disableForceMonUpdates = value; }
		}

		/// <summary>
		/// Returns whether force guide window is opened
		/// </summary>
		public bool FGWinReadyToReceiveData {
			get {
				// The short-circuit on m_init keeps the window from being touched after it has
				// been closed and nulled.
				return	m_init && m_frmForceGuide.ReadyToReceiveData? true: false;
			}
		}

		/// <summary> force guide window is receiving data </summary>
		public bool FGWinReceivingData {
			get { return m_fgWinReceivingData;}
			set { m_fgWinReceivingData = value; }
		}

		public bool RecordingLogData {
			get {
				// True if any recorder is mid-recording; m_fgLogFiles is null when force guide is
				// disabled.
				foreach(CFGLogFile logFile in m_fgLogFiles)
					if(logFile.RecordingData) return true;
				return false;
			}
		}

		public void AddFM1DataToQue(int queIndex, byte[] monitorData)
		{
			// Callers are expected to hold LockFM1Que; an index outside 0 to 3 throws
			// IndexOutOfRangeException.
			m_fm1Ques[queIndex].Enqueue(monitorData);
		}

		public void AddFM2DataToQue(int queIndex, ecForce.SFGMonitorData monitorData)
		{
			// Data is dropped unless the force monitor 2 window or the imp wizard has flagged that
			// it is consuming, so queues do not grow while nobody reads them.
			if(m_fm2ReceivingData || m_fgImpWizReceivingData)
				m_fm2Ques[queIndex].Enqueue(monitorData);
		}

		/// <summary>
		/// Updates the current sequence object and displays a message
		/// </summary>
		/// <param name="taskID">Task ID</param>
		/// <param name="seqName">Name of sequence</param>
		/// <param name="objName">Name of object in the sequence</param>
		public void BreakpointReached(int taskID, string seqName, string objName)
		{
			ecForce.CFGSequence seq;
			ecForce.SFGResultData fgResultData = new ecForce.SFGResultData();

			// Show may connect, build the project and create the window; when it returns false,
			// the breakpoint is not shown.
			if(Show(AppMain.MainForm)) {
				seq = m_force.Sequences[seqName];
				if(seq != null) {
					ecForce.CFGObject obj = seq.Objects[objName];
					if(obj != null) {
						// The task ID is stored on the sequence so later TaskError calls can find
						// it by task.
						seq.TaskID = taskID;
						// A synthetic result record shaped like controller result data, so the
						// editor handles a breakpoint through the same AddResultData path as
						// FGNewResultData.
						fgResultData.EventID = (int) ecForce.SFGCommon.EFGEvent.Breakpoint;
						fgResultData.SeqIndex = seq.SequenceNumber;
						fgResultData.ObjIndex = obj.StepNumber;
						m_frmForceGuide.FGControl.AddResultData(fgResultData);
					}
				}
			}
		}

		/// <summary>Clears breakpoints in all the sequences in the force guide window</summary>
		public void ClearAllBreakpoints()
		{
			if(Enabled){
				m_force.ClearAllBreakpoints();
				if(m_init)
					m_frmForceGuide.FGControl.RefreshFlowChart();
			}
		}

		/// <summary>Closes all force guide windows</summary>
		public void Close()
		{
			Close(false, false);
		}

		/// <summary>Closes all force guide windows or set force data to unloaded</summary>
		/// <param name="forceUnload">Whether to only set force data to unloaded</param>
		/// <param name="closeViaQueue">Whether close the window via the queue</param>
		public void Close(bool forceUnload, bool closeViaQueue)
		{
			// Close force guide window
			if(m_init){
				// A visible window closes itself through its own Close, which is expected to
				// report back through SetFGWindowClosed. A hidden but created window is disposed
				// here instead.
				if(m_frmForceGuide.Visible) {
					m_frmForceGuide.CloseViaQueue = closeViaQueue;
					m_frmForceGuide.Close(forceUnload);
				}
				else {
					if(m_frmForceGuide != null) {
						m_frmForceGuide.Dispose();
						m_frmForceGuide = null;
						// Clearing m_init together with the reference keeps the invariant that
						// m_init is true only while m_frmForceGuide is a live form.
						m_init = false;
						// Breakpoints are cleared both in the force model and in the project's
						// breakpoint list, so neither keeps stale force guide breakpoints.
						m_force.ClearAllBreakpoints();
						AppMain.Project.Breakpoints.ClearFGBreakpoints();
					}
				}
			}
		}

		public void CloseMonitor()
		{
			if(m_frmForceMonitor != null)
				m_frmForceMonitor.Close();

			if(m_frmForceMonitor2 != null)
				m_frmForceMonitor2.Close();
		}

		public void CloseProject()
		{
			if(Enabled)
				m_force.CloseProject();
		}

		public void DeleteSequence(string sequence)
		{
			if(m_init)
				m_frmForceGuide.FGControl.DeleteSequence(sequence);
		}

		/// <summary>
		/// Determines if the Force Guide sequences need to be compiled
		/// </summary>
		public bool FGNeedsCompile()
		{
			// Example: with no sequences this is false even if Compiled is false; with 2 sequences
			// and Compiled false it is true.
			if(m_force.Sequences.Count > 0 && !m_force.Compiled)
				return true;
			return false;
		}

		public byte[] GetFM1Data(int queIndex)
		{
			if(m_fm1Ques[queIndex].Count > 0)
				return (byte[])m_fm1Ques[queIndex].Dequeue();
			return null;
		}

		public ecForce.SFGMonitorData GetFM2Data(int queIndex)
		{
			if(m_fm2Ques[queIndex].Count > 0)
				return (ecForce.SFGMonitorData)m_fm2Ques[queIndex].Dequeue();
			return null;
		}

		public bool HasForceSensors()
		{
			// Counts enabled ports over every existing interface unit and reports whether at least
			// one was found. Example: unit 1 exists with ports [enabled, disabled] and unit 2 is
			// absent, giving fcNumber 1 and true.
			int i, j;
			int fcNumber = 0;
			CController.SForceSensorIFUnit fcUnit;
			Array ports;

			CController controller = AppMain.Controller;
			for(i = 0; i < controller.ForceSensorIFUnits.Length; i++) {
				fcUnit = controller.ForceSensorIFUnits[i];
				if(fcUnit.Exists) {
					ports = fcUnit.Ports;
					for(j = 0; j < ports.Length; j++) {
						if(((CController.SForceSensorIFPortInfo)ports.GetValue(j)).Enabled)
							fcNumber++;
					}
				}
			}

			if(fcNumber > 0)
				return true;
			else
				return false;
		}

		public bool IsForceSensorEnabled(int sensorNumber)
		{
			int i, j;
			CController.SForceSensorIFUnit fcUnit;
			Array ports;

			CController controller = AppMain.Controller;
			for(i = 0; i < controller.ForceSensorIFUnits.Length; i++) {
				fcUnit = controller.ForceSensorIFUnits[i];
				if(fcUnit.Exists) {
					ports = fcUnit.Ports;
					for(j = 0; j < ports.Length; j++) {
						// sensorNumber is a 1-based port position checked in each existing unit.
						// Example: sensorNumber 2 matches port index 1 of the first unit whose
						// second port is enabled.
						if(sensorNumber == j + 1 && ((CController.SForceSensorIFPortInfo)ports.GetValue(j)).Enabled)
							return true;
					}
				}
			}

			return false;
		}


		/// <summary>
		/// Determines if force guide window is visible
		/// </summary>
		/// <returns>Whether window is visible</returns>
		public bool IsVisible()
		{
			return m_init? m_frmForceGuide.Visible: false;
		}

		public void LockFGRQue()
		{
			// System.Threading.Mutex is owned by the thread that acquires it, so the matching
			// Unlock call must run on the same thread or ReleaseMutex throws.
			m_fgrQueMutex.WaitOne();
		}

		public void LockFGMQue()
		{
			m_fgmQueMutex.WaitOne();
		}

		public void LockFM1Que()
		{
			m_fm1QueMutex.WaitOne();
		}

		public void LockFM2Que()
		{
			m_fm2QueMutex.WaitOne();
		}

		/// <summary>
		/// Create a new sequence in the Force Guide window
		/// </summary>
		public void NewSequence()
		{
			if(m_init)
				m_frmForceGuide.FGControl.NewSequence();
		}

		/// <summary>Opens the Force Guide project if enabled</summary>
		public void OpenProject()
		{
			if(Enabled){
				// All project identity and permission settings are copied into the model before
				// Load.
				m_force.ProjectDir = AppMain.Project.ProjectDir;
				m_force.ProjectName = AppMain.Project.Name;
				m_force.ProjectGUID = AppMain.Project.GUID;
				m_force.ReadOnly = AppMain.Project.ReadOnly;
				// Edit is denied when the current user lacks the EditForce right.
				m_force.EditDenied = !AppMain.Security.UserHasRight(EUserRights.EditForce, true);
				m_force.Load();
			}
		}

		public void ProcessControllerEvent(CController.ControllerEventArgs e)
		{
			// Send event to force guide window to handle
			if(m_init)
				m_frmForceGuide.ProcessControllerEvent(e);

			// Close force log file if disconnect is detected
			if(e.EventID == CController.EControllerEvent.DisconnectDetected)
				ProcessDisconnect();
		}

		public void ProcessDisconnect()
		{
			if(!Enabled) return;
			// A disconnect ends the stream, so each recorder still recording is saved with no
			// final block.
			foreach(CFGLogFile logFile in m_fgLogFiles) {
				if(logFile.RecordingData)
					logFile.Save(null, null);
			}
		}

		/// <summary>
		/// Resume execution of the current sequence
		/// </summary>
		public int ResumeFGSequence(int taskID)
		{
			return AppMain.Controller.Resume(taskID);
		}

		/// <summary>Save the Force Guide project</summary>
		/// <returns>Returns true unless the save failed or the user cancelled via a prompt</returns>
		public bool SaveProject()
		{
			// A disabled force guide counts as saved, so a project save is not blocked.
			if(!Enabled) return true;

			if (m_init) {
				// The window may prompt the user; a refusal returns false before anything is
				// written.
				if (!m_frmForceGuide.OKToSave())
					return false;
			}

			// Pending edits in the editor control are pushed into the model before m_force.Save,
			// otherwise the save would miss them.
			if(m_init)
				m_frmForceGuide.FGControl.SaveChanges();

			bool retVal = m_force.Save();
			// Runs after the save whatever its result. The parser file refresh, title refresh and
			// audit entry all happen even when retVal is false.
			AppMain.Project.UpdateParserFGFiles();
			UpdateFormTitle();
			AppMain.Security.LogAudit(EAuditActions.ChangedForce, "");
			return retVal;
		}

		public void SetCurrSeqObj(string sequence, string @object, bool show)
		{
			if(m_init)
				m_frmForceGuide.FGControl.SetCurrSeqObj(sequence, @object, show);
		}

		public void SetFGWindowClosed()
		{
			// Called by the window when it closes itself; afterwards every window-forwarding
			// member becomes a no-op until Show runs again.
			m_init = false;
			m_frmForceGuide = null;
		}

		public void SetMonitorClosed()
		{
			m_frmForceMonitor = null;
			m_frmForceMonitor2 = null;
		}

		public void SetRunMode(bool running)
		{
			if(Enabled){
				// The mode is stored even with no window open, so Show can apply it later through
				// SetRunMode(m_runMode).
				m_runMode = running;
				m_force.AllTasksStopped = !running;
				if(m_init)
					m_frmForceGuide.FGControl.SetRunMode(m_runMode);
			}
		}

		/// <summary>
		/// Show the Force Guide window
		/// </summary>
		/// <param name="parent">The parent Form</param>
		/// <returns>Whether force guide window is initialized properly</returns>
		public bool Show(Form parent)
		{
			if(!Enabled) return false;

			SWindow savedWindow;
			int robotNumber, i;

			// Get the saved window settings from the current project
			CProject project = AppMain.Project;
			// Saved window geometry is only available from an open project; otherwise the form
			// gets the default position.
			if(project.IsOpen)
				savedWindow = project.FGWindow.Window;
			else
				savedWindow = null;

			// Connect to the hardware if necessary
			Utils.SetCursor(Cursors.WaitCursor);
			// A nonzero result from the connection attempt aborts without restoring the cursor set
			// just above.
			if(AppMain.Controller.ConnectFromGUI(false) != 0) return false;

			// Only allow force guide to be used with a supported controller version
			ecCore a1 = AppMain;
			if(!a1.Controller.SupportedVersions.RC740) {
				Utils.SetCursor(Cursors.Default);
				Utils.MsgBox(CCaptions.GetCaption(CCaptions.EMsgBoxCaptions.MSGBOX_NO_FG), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}

			// Make sure robot exists
			if(!a1.Robots.Exist) {
				Utils.SetCursor(Cursors.Default);
				Utils.MsgBox(CCaptions.GetCaption(CCaptions.EMsgBoxCaptions.MSGBOX_NO_ROBOTS), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}

			// Leaves i at Count + 1 when no robot has a force sensor. Example: with 3 robots and
			// none equipped, i ends at 4 and the message below is shown.
			for(i = 1; i <= AppMain.Robots.Count; i++)
				if(AppMain.Robots[i].HasForceSensor)
					break;

			if(i > AppMain.Robots.Count) {
				Utils.MsgBox(CCaptions.GetCaption(CCaptions.EMsgBoxCaptions.MSGBOX_NO_FORCE_ROBOTS), MessageBoxIcon.Information);
				return false;
			}

			// Find the max robot number
			int robotMax = 0; //max robot number in fg sequence data
			// Each sequence's robot must have a force sensor when that robot number is within the
			// robot count. A number above the count is accepted. Example: with 2 robots, a
			// sequence on robot 5 passes, while one on robot 1 without a sensor aborts with the
			// bad robot message.
			for(i = 1; i <= m_force.Sequences.Count; i++) {
				robotNumber = m_force.Sequences[i].RobotNumber;
				if(robotNumber > AppMain.Robots.Count || AppMain.Robots[robotNumber].HasForceSensor) {
					if(robotNumber > robotMax)
						robotMax = robotNumber; // save the max robot number
				}
				else {
					Utils.MsgBox(string.Format(CCaptions.GetCaption(CCaptions.EMsgBoxCaptions.MSGBOX_FG_BAD_ROBOT_NO), robotNumber), MessageBoxIcon.Information);
					return false;
				}
			}

			// Build the project if necessary, and active project is sent to controller.
			// If the project isn't built properly, don't continue
			a1 = AppMain;
			// The build runs only when not in monitor mode, and only if the project is not already
			// built.
			if(!a1.Controller.MonitorMode) {
				project = a1.Project;
				// A failed build returns false without opening the window.
				if(!project.BuildComplete && !project.Build(true)) {
					Utils.SetCursor(Cursors.Default);
					return false;
				}
			}

			// First call creates and positions the form; later calls only bring the existing one
			// forward.
			if(!m_init) {
				// Create the force guide form
				m_frmForceGuide = new frmForceGuide(m_force);
				m_frmForceGuide.MdiParent = parent;

				m_frmForceGuide.AppMain = AppMain;

				//set saved window position
				if(savedWindow != null && savedWindow.Width > 0 && savedWindow.Height > 0) {
					Point pt = new Point(savedWindow.Left, savedWindow.Top);
					m_frmForceGuide.Location = pt;
					Size sz = new Size(savedWindow.Width, savedWindow.Height);
					m_frmForceGuide.Size = sz;
				}
				else {
					Point pt = new Point(0, 0);
					m_frmForceGuide.Location = pt;
				}

				// Force guide should be read-only if in Debug mode
				a1 = AppMain;
				// In monitor mode the model is switched to read-only before the window shows it.
				if(a1.Controller.MonitorMode) {
					m_force.ReadOnly = true;
				}

				// Set MDI child windows to the current MDI state
				if(savedWindow != null && !AppMain.MainForm.HasVisibleMDIChildren) {
					FormWindowState ws = savedWindow.WinState;
					if(ws != FormWindowState.Minimized)
						m_frmForceGuide.WindowState = ws;
				}

				// Set the init variable
				m_init = true;

				// Set the title
				UpdateFormTitle();
				
				// Show the FG window
				m_frmForceGuide.Show();

				// Set run mode
				SetRunMode(m_runMode);
			}
			else {
				m_frmForceGuide.Show();
				m_frmForceGuide.WindowState = AppMain.MdiRestoreState;
				AppMain.MainForm.MyActivateMdiChild(m_frmForceGuide);
			}

			Utils.SetCursor(Cursors.Default);
			return true;
		}

		public void ShowMonitor(Form parent, int newOwnerHwnd)
		{
			// Tries to connect once and gives up silently if the controller is still not
			// connected.
			if(!AppMain.Controller.IsConnected) {
				Utils.SetCursor(Cursors.WaitCursor);
				AppMain.Controller.ConnectFromGUI(false);
				Utils.SetCursor(Cursors.Default);
				if(!AppMain.Controller.IsConnected)
					return ;
			}

			if(!HasForceSensors()) {
				Utils.MsgBox(CCaptions.GetCaption(CCaptions.EMsgBoxCaptions.MSGBOX_NO_ENABLED_FCSENSORS), MessageBoxIcon.Information);
				return;
			}

			// The new monitor window is used when the controller reports RC740 support and the
			// UseOldForceMonitor registry value is false; otherwise the old window is used.
			if(AppMain.Controller.SupportedVersions.RC740 && !m_useOldForceMonitor) {
				if(m_frmForceMonitor2 == null) {
					Utils.SetCursor(Cursors.WaitCursor);
					m_frmForceMonitor2 = new frmForceMonitor2();
					m_frmForceMonitor2.AppMain = AppMain;
					m_frmForceMonitor2.OwnerHwnd = newOwnerHwnd;
					m_frmForceMonitor2.Show(parent);
				} else {
					// An existing window is reshown if hidden or focused if visible, so repeated
					// calls never open a second instance.
					if(!m_frmForceMonitor2.Visible)
						m_frmForceMonitor2.Show(parent);
					else
						m_frmForceMonitor2.Focus();
				}
			} else {
				if(m_frmForceMonitor == null) {
					Utils.SetCursor(Cursors.WaitCursor);
					m_frmForceMonitor = new frmForceMonitor();
					m_frmForceMonitor.AppMain = AppMain;
					m_frmForceMonitor.OwnerHwnd = newOwnerHwnd;
					m_frmForceMonitor.Show(parent);
				} else {
					if(!m_frmForceMonitor.Visible)
						m_frmForceMonitor.Show(parent);
					else
						m_frmForceMonitor.Focus();
				}
			}
		}

		/// <summary>Start receiving force monitor data</summary>
		public int StartRecvFMMonitorData(int robotNumber, int sensorNumber, string forceFileName, ecForce.CFCMonitor monitorObj, ecForce.CFCCoordSys coordSysObj)
		{
			System.IO.MemoryStream s;
			System.IO.BinaryWriter bw;

			CFCMonitor fcMonitor = monitorObj;
			CFCCoordSys fcCoordSys = coordSysObj;
			DateTime now = System.DateTime.UtcNow;

			// Only channel 1 is handled here; if it is already streaming, 0 is returned just as
			// for a successful start.
			if(m_receivingCh1Data)	return 0;

				// Without a robot or a supplied monitor, a temporary monitor and coordinate system
				// are built from the model with these fixed numbers, and the sensor is set
				// explicitly.
				if(robotNumber == 0 || monitorObj == null) {
					fcMonitor = new CFCMonitor(m_force, sensorNumber + 255);
					fcCoordSys = new CFCCoordSys(m_force, 64);
					
					fcMonitor.ForceSensor = sensorNumber;
				}

				// The monitor settings record is written field by field with BinaryWriter,
				// little-endian, into a fixed 372-byte array. Bytes never written stay zero.
				// Adding fields past the array end makes the MemoryStream throw
				// NotSupportedException, so the layout and its length must change together.
				byte[] bFMData = new byte[372];

				s  = new MemoryStream(bFMData, 0, 372);
				bw = new BinaryWriter(s);

				bw.Write((short)fcMonitor.Number);
				bw.Write((short)fcMonitor.ForceSensor);
				bw.Write((short)fcCoordSys.Number);

				bw.Write((short)((int) fcMonitor.Fmag_Axes));
				bw.Write((short)((int) fcMonitor.Tmag_Axes));

				short fxEnable = (Int16)(fcMonitor.Fx_LPF_Enable ? 1: 0);
				short fyEnable = (Int16)(fcMonitor.Fy_LPF_Enable ? 1: 0);
				short fzEnable = (Int16)(fcMonitor.Fz_LPF_Enable ? 1: 0);
				short txEnable = (Int16)(fcMonitor.Tx_LPF_Enable ? 1: 0);
				short tyEnable = (Int16)(fcMonitor.Ty_LPF_Enable ? 1: 0);
				short tzEnable = (Int16)(fcMonitor.Tz_LPF_Enable ? 1: 0);
				short fMagEnable = (Int16)(fcMonitor.Fmag_LPF_Enable ? 1: 0);
				short tMagEnable = (Int16)(fcMonitor.Tmag_LPF_Enable ? 1: 0);

				bw.Write(fxEnable);
				bw.Write(fyEnable);
				bw.Write(fzEnable);
				bw.Write(txEnable);
				bw.Write(tyEnable);
				bw.Write(tzEnable);
				bw.Write(fMagEnable);
				bw.Write(tMagEnable);
				bw.Write((Int16)0);

				bw.Write(fcMonitor.Fx_LPF_TimeConstant);
				bw.Write(fcMonitor.Fy_LPF_TimeConstant);
				bw.Write(fcMonitor.Fz_LPF_TimeConstant);
				bw.Write(fcMonitor.Tx_LPF_TimeConstant);
				bw.Write(fcMonitor.Ty_LPF_TimeConstant);
				bw.Write(fcMonitor.Tz_LPF_TimeConstant);
				bw.Write(fcMonitor.Fmag_LPF_TimeConstant);
				bw.Write(fcMonitor.Tmag_LPF_TimeConstant);
				bw.Write((Int16)0);

				bw.Write((Int16)fcMonitor.RobotTool);
				bw.Write((Int16)fcMonitor.RobotLocal);
				bw.Write((Int16)0);

				// The label and description are written as fixed-width string fields of 32 and 256
				// bytes, with the same timestamp between them.
				AppMain.Controller.SetControllerString(bw, fcMonitor.Label, 32);
				AppMain.Controller.SetControllerSystemTime(bw, now);
				AppMain.Controller.SetControllerString(bw, fcMonitor.Description, 256);

				// The coordinate system record follows the same scheme in a fixed 342-byte array,
				// with zero Int16 fields for alignment.
				byte[] bFCData = new byte[342];

				s  = new MemoryStream(bFCData, 0, 342);
				bw = new BinaryWriter(s);

				bw.Write((short)fcCoordSys.Number);
				bw.Write((Int16)0);	//pad for byte align

				bw.Write(fcCoordSys.X_Position);
				bw.Write(fcCoordSys.Y_Position);
				bw.Write(fcCoordSys.Z_Position);

				bw.Write((short)((int) fcCoordSys.OrientationMode));
				bw.Write((Int16)0);	//pad for byte align

				bw.Write(fcCoordSys.U_Coordinate);
				bw.Write(fcCoordSys.V_Coordinate);
				bw.Write(fcCoordSys.W_Coordinate);

				bw.Write((Int16)fcCoordSys.RobotLocal);
				bw.Write((Int16)0);	//pad for byte align
				bw.Write((Int16)0);	//pad for byte align

				AppMain.Controller.SetControllerString(bw, fcCoordSys.Label, 32);
				AppMain.Controller.SetControllerSystemTime(bw, now);
				AppMain.Controller.SetControllerString(bw, fcCoordSys.Description, 256);

				// A null file name is replaced with an empty string before it is passed to the
				// Spel call.
				if(forceFileName == null)	forceFileName = "";

				int error = AppMain.Controller.SpelIF.SpelSetForceMonitorStateFile2(robotNumber, 1, (object) bFMData, (object) bFCData, forceFileName, 1+2+8);

				// The flag is set only on success; on failure the error code is returned and a
				// later call may retry.
				if(error == 0) {
					m_receivingCh1Data = true;
				}

				return error;
		}

		/// <summary>Start receiving force monitor data</summary>
		public int StartRecvMonitorData(int robotNumber, int sensorNumber, int channel, string forceFileName, ecForce.CFCMonitor monitorObj, ecForce.CFCCoordSys coordSysObj)
		{
			System.IO.MemoryStream s;
			System.IO.BinaryWriter bw;

			DateTime now = DateTime.UtcNow;

			// only allow 2 ch at one time
			if(channel == 1 && m_receivingCh1Data) {
				return 0;
			}

			if(channel == 2 && m_receivingCh2Data) {
				return 0;
			}

			// Both objects are replaced when robotNumber is 0 or monitorObj is null, so a
			// caller-supplied coordSysObj is then ignored.
			if(robotNumber == 0 || monitorObj == null) {
				monitorObj = new CFCMonitor(m_force, sensorNumber + 255);
				coordSysObj = new CFCCoordSys(m_force, 64);
					
				monitorObj.ForceSensor = sensorNumber;
			}

			// Same 372-byte monitor record and 342-byte coordinate record layout as in
			// StartRecvFMMonitorData, but sent to the given channel.
			byte[] bFMData = new byte[372];

			s  = new MemoryStream(bFMData, 0, 372);
			bw = new BinaryWriter(s);

			bw.Write((short)monitorObj.Number);
			bw.Write((short)monitorObj.ForceSensor);
			bw.Write((short)coordSysObj.Number);

			bw.Write((short)((int) monitorObj.Fmag_Axes));
			bw.Write((short)((int) monitorObj.Tmag_Axes));

			short fxEnable = (Int16)(monitorObj.Fx_LPF_Enable ? 1: 0);
			short fyEnable = (Int16)(monitorObj.Fy_LPF_Enable ? 1: 0);
			short fzEnable = (Int16)(monitorObj.Fz_LPF_Enable ? 1: 0);
			short txEnable = (Int16)(monitorObj.Tx_LPF_Enable ? 1: 0);
			short tyEnable = (Int16)(monitorObj.Ty_LPF_Enable ? 1: 0);
			short tzEnable = (Int16)(monitorObj.Tz_LPF_Enable ? 1: 0);
			short fMagEnable = (Int16)(monitorObj.Fmag_LPF_Enable ? 1: 0);
			short tMagEnable = (Int16)(monitorObj.Tmag_LPF_Enable ? 1: 0);

			bw.Write(fxEnable);
			bw.Write(fyEnable);
			bw.Write(fzEnable);
			bw.Write(txEnable);
			bw.Write(tyEnable);
			bw.Write(tzEnable);
			bw.Write(fMagEnable);
			bw.Write(tMagEnable);
			bw.Write((Int16)0);

			bw.Write(monitorObj.Fx_LPF_TimeConstant);
			bw.Write(monitorObj.Fy_LPF_TimeConstant);
			bw.Write(monitorObj.Fz_LPF_TimeConstant);
			bw.Write(monitorObj.Tx_LPF_TimeConstant);
			bw.Write(monitorObj.Ty_LPF_TimeConstant);
			bw.Write(monitorObj.Tz_LPF_TimeConstant);
			bw.Write(monitorObj.Fmag_LPF_TimeConstant);
			bw.Write(monitorObj.Tmag_LPF_TimeConstant);
			bw.Write((Int16)0);

			bw.Write((Int16)monitorObj.RobotTool);
			bw.Write((Int16)monitorObj.RobotLocal);
			bw.Write((Int16)0);

			AppMain.Controller.SetControllerString(bw, monitorObj.Label, 32);
			AppMain.Controller.SetControllerSystemTime(bw, now);
			AppMain.Controller.SetControllerString(bw, monitorObj.Description, 256);

			byte[] bFCData = new byte[342];

			s  = new MemoryStream(bFCData, 0, 342);
			bw = new BinaryWriter(s);

			bw.Write((short)coordSysObj.Number);
			bw.Write((Int16)0);	//pad for byte align

			bw.Write(coordSysObj.X_Position);
			bw.Write(coordSysObj.Y_Position);
			bw.Write(coordSysObj.Z_Position);

			bw.Write((short)((int) coordSysObj.OrientationMode));
			bw.Write((Int16)0);	//pad for byte align

			bw.Write(coordSysObj.U_Coordinate);
			bw.Write(coordSysObj.V_Coordinate);
			bw.Write(coordSysObj.W_Coordinate);

			bw.Write((Int16)coordSysObj.RobotLocal);
			bw.Write((Int16)0);	//pad for byte align
			bw.Write((Int16)0);	//pad for byte align

			AppMain.Controller.SetControllerString(bw, coordSysObj.Label, 32);
			AppMain.Controller.SetControllerSystemTime(bw, now);
			AppMain.Controller.SetControllerString(bw, coordSysObj.Description, 256);

			if(forceFileName == null)	forceFileName = "";

			int error = AppMain.Controller.SpelIF.SpelSetForceMonitorStateFile2(robotNumber, channel, (Object) bFMData, (Object) bFCData, forceFileName, 1+2+8);

			if(error == 0) {
				// Any channel other than 1 updates the channel 2 flag. Example: a successful start
				// on channel 3 marks m_receivingCh2Data.
				if(channel == 1)
					m_receivingCh1Data = true;
				else
					m_receivingCh2Data = true;
			}

			return error;
		}

		/// <summary>Stop receiving force monitor data</summary>
		public int StopRecvFMMonitorData(int robotNumber, int fmNumber)
		{
			// Stops channel 1 only if it is streaming. On error the flag stays set so a retry can
			// be made, and the code is logged through the debugger.
			if(m_receivingCh1Data) {
				int error = AppMain.Controller.SpelIF.SpelSetForceMonitorState(robotNumber, 1, fmNumber, 10);
				if(error == 0) {
					m_receivingCh1Data = false;
				}
				else {
					string msg = string.Format("Force Monitor: SpelSetForceMonitorState, SpelSetForceMonitorState error = {0}", error);
					AppMain.Debugger.LogMsg(msg, false, true);
				}

				return error;
			} else {
				return 0;
			}
		}

		/// <summary>Stop receiving force monitor data</summary>
		public int StopRecvMonitorData(int robotNumber, int channel, int fmNumber)
		{
			// A stop on a channel that is not streaming returns 0 without contacting the
			// controller.
			if(channel == 1 && !m_receivingCh1Data) {
				return 0;
			}

			if(channel == 2 && !m_receivingCh2Data) {
				return 0;
			}

			int error = AppMain.Controller.SpelIF.SpelSetForceMonitorState(robotNumber, channel, fmNumber, 10);
			if(error == 0) {
				if(channel == 1)
					m_receivingCh1Data = false;
				else
					m_receivingCh2Data = false;
			}
			else {
				string msg = string.Format("Force Monitor: SpelSetForceMonitorState, SpelSetForceMonitorState error = {0}", error);
				AppMain.Debugger.LogMsg(msg, false, true);
			}

			return error;
		}

		/// <summary>
		/// Updates the current sequence object for the given task and displays an error
		/// </summary>
		/// <param name="taskID">Task ID</param>
		/// <param name="errCode">Error code</param>
		public void TaskError(int taskID, int errCode)
		{
			// Only the first sequence whose recorded TaskID matches takes the error;
			// WaitFGSequenceDone later returns it.
			foreach(CFGSequence seq in m_force.Sequences) {
				if (seq.TaskID == taskID) {
					seq.TaskError = errCode;
					break;
				}
			}

			if(m_init)
			{
				// The window is copied to a local and checked for null before use.
				frmForceGuide flowChartEditor = m_frmForceGuide;
				if (flowChartEditor != null)
				{
					flowChartEditor.FGControl.TaskError(taskID, errCode);
				}
			}
		}

		public void UnlockFGMQue()
		{
			m_fgmQueMutex.ReleaseMutex();
		}

		public void UnlockFGRQue()
		{
			m_fgrQueMutex.ReleaseMutex();
		}

		public void UnlockFM1Que()
		{
			m_fm1QueMutex.ReleaseMutex();
		}

		public void UnlockFM2Que()
		{
			m_fm2QueMutex.ReleaseMutex();
		}

		/// <summary>
		/// Updates the title for the current child document
		/// </summary>
		public void UpdateFormTitle()
		{
			if(m_init) {
				// Example: current sequence "Pick", model changed, project writable gives "Force
				// Guide - [Pick] *". A read-only project shows " (Read Only)" instead of the
				// change marker.
				string title = "Force Guide";
				if(m_force.CurrentSequence != null)
					title += (" - [" + m_force.CurrentSequence.Name + "]");
				if(AppMain.Project.ReadOnly) {
					title += " (Read Only)";
				} else if(m_force.Changed) {
					title += " *";
				}
				m_frmForceGuide.Text = title;
			}
		}

		/// <summary>
		/// Update the list of Input bits
		/// </summary>
		public void UpdateInputBits()
		{
			// Rebuilds m_force.InputBits from scratch, so repeated calls do not duplicate entries.
			// Each item's text is "bit - label" when a label exists, otherwise just the bit
			// number.
			bool monitorOnly = false;
			string name = null;
			string txt;
			int bit;

			string ioLabel = null;

			if(!Enabled)	return;
			CController.SIOConfiguration ioConfigs = AppMain.Controller.IOConfiguration;
			m_force.InputBits.Clear();

			CIOLabelEditor ioLabelEditor = AppMain.IOLabelEditor;

			// Standard inputs are bits 0 through 23, looked up with IO type 0.
			for(bit = 0; bit <= 23; bit++) {
				CIOLabelEditor.GetIOLabel(ioLabelEditor.AppMain.Controller, ioLabelEditor.AppMain.Project, 0, bit, ref ioLabel, ref name, ref monitorOnly, true);
				if (!string.IsNullOrEmpty(ioLabel))
				{
					txt = string.Format("{0} - {1}", bit, ioLabel);
				}
				else
				{
					txt = bit.ToString();
				}
				m_force.InputBits.Add(new beldaNor.SListItem(txt, bit));
			}

			// Also add extended input box direct access uses.
			// (Can't use named accessor nor wildcards in Force Guide.)
			for (int slotNdx = 0; slotNdx < ioConfigs.extendedInputs.Length; slotNdx++)
			{
				// Each installed extended slot adds bits from firstBit up to lastBit - 1, since
				// the loop condition is bit < b2.
				if (ioConfigs.extendedInputs[slotNdx].installed) {
					int b1 = ioConfigs.extendedInputs[slotNdx].firstBit;
					int b2 = ioConfigs.extendedInputs[slotNdx].lastBit;
					for(bit = b1; bit < b2; bit++) {
						CIOLabelEditor.GetIOLabel(ioLabelEditor.AppMain.Controller, ioLabelEditor.AppMain.Project, 0, bit, ref ioLabel, ref name, ref monitorOnly, true);
						if (!string.IsNullOrEmpty(ioLabel))
						{
							txt = string.Format("{0} - {1}", bit, ioLabel);
						}
						else
						{
							txt = bit.ToString();
						}
						m_force.InputBits.Add(new beldaNor.SListItem(txt, bit));
					}
				}
			}

			// Add fieldbus slave inputs
			if(ioConfigs.fbusSlaveInputs.installed) {

				// Fieldbus slave inputs run from firstBit through lastBit inclusive.
				for(bit = ioConfigs.fbusSlaveInputs.firstBit; bit <= ioConfigs.fbusSlaveInputs.lastBit; bit++) {
					CIOLabelEditor.GetIOLabel(ioLabelEditor.AppMain.Controller, ioLabelEditor.AppMain.Project, 0, bit, ref ioLabel, ref name, ref monitorOnly, true);
					if (!string.IsNullOrEmpty(ioLabel))
					{
						txt = string.Format("{0} - {1}", bit, ioLabel);
					}
					else
					{
						txt = bit.ToString();
					}
					m_force.InputBits.Add(new beldaNor.SListItem(txt, bit));
				}
			}

			// Master inputs are listed when the FieldbusMaster option is active or the master type
			// is HikariHLS or CCSMaster, and then only if installed.
			if(AppMain.Options.IsOptionActive(EOptions.FieldbusMaster) ||
				(AppMain.Controller.FieldbusMasterType == CController.EFbusMasterType.HikariHLS ||
				AppMain.Controller.FieldbusMasterType == CController.EFbusMasterType.CCSMaster))
			{
				// Add fieldbus master inputs
				if(ioConfigs.fbusMasterInputs.installed) {

					for(bit = ioConfigs.fbusMasterInputs.firstBit; bit <= ioConfigs.fbusMasterInputs.lastBit; bit++) {
						CIOLabelEditor.GetIOLabel(ioLabelEditor.AppMain.Controller, ioLabelEditor.AppMain.Project, 0, bit, ref ioLabel, ref name, ref monitorOnly, true);
						if (!string.IsNullOrEmpty(ioLabel))
						{
							txt = string.Format("{0} - {1}", bit, ioLabel);
						}
						else
						{
							txt = bit.ToString();
						}
						m_force.InputBits.Add(new beldaNor.SListItem(txt, bit));
					}
				}
			}
		}

		/// <summary>
		/// Update text for controls with language
		/// </summary>
		public void UpdateLanguage()
		{
			// Pushes the application language into the model's static setting so later text uses
			// it.
			if(Enabled)	ecForce.CForce.LangID = ecCore.LangID;
		}

		/// <summary>
		/// Update the list of Output bits
		/// </summary>
		public void UpdateOutputBits()
		{
			// Mirrors UpdateInputBits for outputs: the list is cleared first and IO type 3 is used
			// for label lookups.
			bool monitorOnly = false;
			string name = null;
			string txt;
			int bit;

			string ioLabel = null;

			if(!Enabled)	return;
			CController.SIOConfiguration ioConfigs = AppMain.Controller.IOConfiguration;
			m_force.OutputBits.Clear();

			CIOLabelEditor ioLabelEditor = AppMain.IOLabelEditor;
			// Standard outputs are bits 0 through 15.
			for(bit = 0; bit <= 15; bit++) {
				CIOLabelEditor.GetIOLabel(ioLabelEditor.AppMain.Controller, ioLabelEditor.AppMain.Project, 3, bit, ref ioLabel, ref name, ref monitorOnly, true);
				if (!string.IsNullOrEmpty(ioLabel))
				{
					txt = string.Format("{0} - {1}", bit, ioLabel);
				}
				else
				{
					txt = bit.ToString();
				}
				m_force.OutputBits.Add(new beldaNor.SListItem(txt, bit));
			}

			// Also add extended output box direct access uses.
			// (Can't use named accessor nor wildcards in Force Guide.)
			for (int slotNdx = 0; slotNdx < ioConfigs.extendedOutputs.Length; slotNdx++)
			{
				if (ioConfigs.extendedOutputs[slotNdx].installed) {
					int b1 = ioConfigs.extendedOutputs[slotNdx].firstBit;
					int b2 = ioConfigs.extendedOutputs[slotNdx].lastBit;
					// As for inputs, extended slots add firstBit up to lastBit - 1.
					for(bit = b1; bit < b2; bit++) {
						CIOLabelEditor.GetIOLabel(ioLabelEditor.AppMain.Controller, ioLabelEditor.AppMain.Project, 3, bit, ref ioLabel, ref name, ref monitorOnly, true);
						if (!string.IsNullOrEmpty(ioLabel))
						{
							txt = string.Format("{0} - {1}", bit, ioLabel);
						}
						else
						{
							txt = bit.ToString();
						}
						m_force.OutputBits.Add(new beldaNor.SListItem(txt, bit));
					}
				}
			}

			// Add fieldbus slave outputs
			if(ioConfigs.fbusSlaveOutputs.installed) {

				for(bit = ioConfigs.fbusSlaveOutputs.firstBit; bit <= ioConfigs.fbusSlaveOutputs.lastBit; bit++) {
					CIOLabelEditor.GetIOLabel(ioLabelEditor.AppMain.Controller, ioLabelEditor.AppMain.Project, 3, bit, ref ioLabel, ref name, ref monitorOnly, true);
					if (!string.IsNullOrEmpty(ioLabel))
					{
						txt = string.Format("{0} - {1}", bit, ioLabel);
					}
					else
					{
						txt = bit.ToString();
					}
					m_force.OutputBits.Add(new beldaNor.SListItem(txt, bit));
				}
			}

			if(AppMain.Options.IsOptionActive(EOptions.FieldbusMaster) ||
				(AppMain.Controller.FieldbusMasterType == CController.EFbusMasterType.HikariHLS ||
				AppMain.Controller.FieldbusMasterType == CController.EFbusMasterType.CCSMaster))
			{
				// Add fieldbus master outputs
				if(ioConfigs.fbusMasterOutputs.installed){

					for(bit = ioConfigs.fbusMasterOutputs.firstBit; bit <= ioConfigs.fbusMasterOutputs.lastBit; bit++) {
						CIOLabelEditor.GetIOLabel(ioLabelEditor.AppMain.Controller, ioLabelEditor.AppMain.Project, 3, bit, ref ioLabel, ref name, ref monitorOnly, true);
						if (!string.IsNullOrEmpty(ioLabel))
						{
							txt = string.Format("{0} - {1}", bit, ioLabel);
						}
						else
						{
							txt = bit.ToString();
						}
						m_force.OutputBits.Add(new beldaNor.SListItem(txt, bit));
					}
				}
			}
		}

		public void UpdateRobotControls()
		{
			// Robot controls refresh only with a window open, robots present, a current robot
			// selected and not in monitor mode.
			if(m_init && AppMain.Robots.Exist && AppMain.Robots.CurrRobot != null && !AppMain.Controller.MonitorMode)
				m_frmForceGuide.FGControl.UpdateRobotControls();
		}

		/// <summary>Update the status of the robot in the force guide window</summary>
		public void UpdateRobotPoints()
		{
			if(m_init && AppMain.Robots.Exist)
				m_frmForceGuide.FGControl.UpdateRobotPoints();
		}

		/// <summary>Update the status of the robot in the force guide window</summary>
		public void UpdateRobotStatus()
		{
			if(m_init && AppMain.Robots.Exist && !AppMain.Controller.MonitorMode)
				m_frmForceGuide.FGControl.UpdateRobotStatus();
		}

		//update language for spel function in diagrams
		public void UpdateSpelFuncNames()
		{
			if(m_init)
				m_frmForceGuide.FGControl.UpdateSpelFuncNames();
		}

		/// <summary>
		/// Runs on the controller's event, possibly off the UI thread, and forwards result data
		/// only when the window exists.
		/// </summary>
		private void FGNewResultData(object sender, CController.FGNewResultDataEventArgs e)
		{
			if(m_init)
				m_frmForceGuide.FGControl.AddResultData(e.FGResultData);
		}

		/// <summary>
		/// Monitor data from the controller goes to the force monitor 2 queue of its channel (when
		/// the monitor or the impedance wizard takes data) and, for data recorded by sequences and
		/// programs, to the log file of its sequence, monitor and channel, which is saved when the
		/// recording's last block has come.
		/// </summary>
		private void FGNewMonitorData(object sender, CController.FGNewMonitorDataEventArgs e)
		{
			ecForce.SFGMonitorData monitorData = e.MonitorData;
			if(monitorData == null)	return;

			LockFM2Que();
			// The channel is clamped into queue index 0 to 3. Example: channel 1 goes to index 0,
			// channel 6 to index 3, and channel 0 to index 0.
			AddFM2DataToQue(Math.Max(0, Math.Min(3, monitorData.Channel - 1)), monitorData);
			UnlockFM2Que();

			// Live monitor data only feeds the queue. Other channels are sequence or program
			// recordings and are appended to their recorder, which is saved when the last block
			// arrives.
			if(monitorData.Channel != (int)ecForce.ecvraep.FTGM_LIVE_MONITOR_DATA) {
				CFGLogFile logFile = GetFGLogFile(monitorData);
				logFile.AddData(monitorData);
				if(monitorData.LastBlock)
					logFile.Save(monitorData, null);
			}
		}

		/// <summary>Starts the SPEL function of a sequence in a free task.</summary>
		public int StartFGSequence(string seqName)
		{
			// TaskError and TaskID are reset before the task starts, so WaitFGSequenceDone reports
			// only errors from this run.
			CFGSequence seq = m_force.Sequences[seqName];
			if(seq != null) {
				seq.TaskError = 0;
				seq.TaskID = 0;
			}
			return AppMain.Controller.StartTask(seqName);
		}

		/// <summary>
		/// Waits while a task runs the sequence's function. Returns the error the sequence's task
		/// reported, or 0.
		/// </summary>
		public int WaitFGSequenceDone(string seqName)
		{
			bool running = true;
			// Polls every 50 ms while pumping UI messages until no task with the sequence's name,
			// compared case-insensitively, is in Run, Halt or Pause, or the controller
			// disconnects.
			while(running && AppMain.Controller.IsConnected) {
				running = false;
				for(int i = 1; i <= AppMain.Controller.TaskCount; i++) {
					// Tasks are indexed from 1; the matching index is recorded as the sequence's
					// TaskID so TaskError calls for that task find it.
					CController.STaskData task = (CController.STaskData)AppMain.Controller[i];
					if(string.Compare(task.Name, seqName, true) == 0 &&
						(task.Status == CController.ETaskStatus.Run || task.Status == CController.ETaskStatus.Halt || task.Status == CController.ETaskStatus.Pause)) {
						running = true;
						CFGSequence seq = m_force.Sequences[seqName];
						if(seq != null)
							seq.TaskID = i;
						break;
					}
				}
				if(running) {
					Utils.MyDoEvents();
					System.Threading.Thread.Sleep(50);
				}
			}
			CFGSequence done = m_force.Sequences[seqName];
			return done != null ? done.TaskError : 0;
		}

		private CFGLogFile GetFGLogFile(ecForce.SFGMonitorData monitorData)
		{
			foreach(CFGLogFile logFile in m_fgLogFiles) {
				// A recorder is matched on sequence ID, force monitor number and channel together.
				// A new triple creates a new recorder that stays in the list.
				if(logFile.SeqNumber == monitorData.SeqID && logFile.FMNumber == monitorData.FMNumber && logFile.Channel == monitorData.Channel)
					return logFile;
			}

			CFGLogFile newLogFile = new CFGLogFile(AppMain);
			newLogFile.Channel = monitorData.Channel;
			newLogFile.SeqNumber = monitorData.SeqID;
			newLogFile.FMNumber = monitorData.FMNumber;
			m_fgLogFiles.Add(newLogFile);

			return newLogFile;
		}

		/// <summary>Updates the form Text depending on whether the Force Guide data has changed</summary>
		private void m_force_DataChanged(object sender, ecForce.CForce.DataChangedEventArgs e)
		{
			// Don't update anything while tasks are running
			ecCore currApp = AppMain;
			// While tasks run, model changes are ignored entirely: the project Changed flag, save
			// commands and title are not updated.
			if (currApp.Controller.TasksRunning) 
			{
				return;
			}
			if (e.Changed) 
			{
				currApp.Project.Changed = true;
			}
			if (m_init) 
			{
				currApp = AppMain;
				// Save and restore commands are toggled only when the force guide window is the
				// active child, so another document's command state is not overwritten.
				if (currApp.CurrentChild == m_frmForceGuide) 
				{
					currApp.EnableGUICommand("FileRestore", e.Changed);
					AppMain.EnableGUICommand("FileSave", e.Changed);
				}
				UpdateFormTitle();
			}
		}

		private void m_force_SequenceChanged(object sender, ecForce.CForce.SequenceChangedEventArgs e)
		{
			if (m_init) 
			{
				// Sequence changes refresh the title and the explorer tree. The simulator is told
				// only when the event asks for it and carries a sequence.
				UpdateFormTitle();
				AppMain.MainForm.UpdateExplorerForceGuide();
				ecForce.CFGSequence sequence = e.Sequence;
				if (sequence != null) 
				{
					if (e.NotifySimulator) 
					{
						switch(e.ChangeType)
						{
							// Adding or removing a sequence or object notifies the simulator at
							// sequence level.
							case CForce.ESequenceChangeType.AddSequence:
							case CForce.ESequenceChangeType.RemoveSequence:
							case CForce.ESequenceChangeType.AddObject:
							case CForce.ESequenceChangeType.RemoveObject:
							{
								AppMain.Simulator.RCFGSeqChanged(sequence, e);
								break;
							}
							case CForce.ESequenceChangeType.ChangeSequenceNumber:
							case CForce.ESequenceChangeType.ChangeExecutionMode:
							case CForce.ESequenceChangeType.ChangeSequenceName:
							case CForce.ESequenceChangeType.ChangeRobot:
							// All other change types notify at object level when the sequence has
							// a current object, and otherwise fall back to sequence level.
							default:
							{
								if (sequence.CurrentObject != null) 
								{
									AppMain.Simulator.RCFGObjChanged(sequence.CurrentObject, e);
								}
								else 
								{
									AppMain.Simulator.RCFGSeqChanged(sequence, e);
								}
								break;
							}
						}
					}
				}
			}
		}
	}
}

#pragma warning restore 0114

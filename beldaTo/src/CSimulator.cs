/*
 * Connects the application to an ERSimulatorMain instance and keeps the robot-side project and the
 * simulator in step. When the simulator is disabled by slave mode or the registry, or after
 * Initialize fails, most public calls do nothing and return true or 0. Point and force changes go
 * both ways. Robot-side point changes are sent at once and kept, so they can be replayed after a
 * successful connect. Simulator-side changes arrive through static events and are queued, then
 * written into open files, or into point files by SaveProject. The m_projectChanged and
 * m_objectsChanged flags drive the caption asterisk and the Save and Restore commands through
 * UpdateGUI. Show finds the simulator form and hooks its events once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using ERSimulator7;
using beldaNor;
using ecForce;

namespace beldaTo
{
	internal class CSimulator
	{
		public ecCore AppMain;
		/// <summary>
		/// Created by the constructor only when the simulator is enabled, and set to null again by
		/// Shutdown.
		/// </summary>
		ERSimulatorMain m_simulator;
		/// <summary>
		/// The simulator window that Show finds among the main form's MDI children or owned forms.
		/// It stays null until then, and UpdateGUI, IsVisible and IsActivated treat null as no
		/// window.
		/// </summary>
		Form m_theForm;
		/// <summary>
		/// Set true by form_Activated and false by form_Deactivate. UpdateGUI changes the Save and
		/// Restore commands only while it is true.
		/// </summary>
		bool m_activated;
		/// <summary>
		/// Last clipboard state reported by the simulator. form_Activated applies it again to the
		/// edit commands.
		/// </summary>
		bool m_canCopyCut;
		bool m_canPaste;
		bool m_enabled;
		/// <summary>
		/// Registry switch. RCFGSeqChanged and RCFGObjChanged forward force guide edits only while
		/// it is true.
		/// </summary>
		bool m_fgAllowSimUpdates;
		/// <summary>
		/// True only after the simulator's Initialize succeeded. It guards the calls that need an
		/// initialized simulator.
		/// </summary>
		bool m_init;
		/// <summary>
		/// While true, form_Move and form_Resize do not copy the window bounds into the project.
		/// </summary>
		bool m_loading;
		/// <summary>
		/// Dirty flag for simulator objects. It is saved by SaveObjects and cleared by Disconnect,
		/// Restore and a No answer in AskAndSave.
		/// </summary>
		bool m_objectsChanged;
		/// <summary>
		/// Chosen from preferences the first time Show runs without a form. It decides whether the
		/// form is searched among MDI children or owned forms.
		/// </summary>
		bool m_openedAsMDI;
		/// <summary>
		/// Dirty flag for point and force visibility changes made in the simulator. SaveProject
		/// writes those changes and clears it.
		/// </summary>
		bool m_projectChanged;
		/// <summary>
		/// Force objects sent to the simulator from the robot side. Entries are removed by
		/// ClearChangedForceObjs.
		/// </summary>
		List<SSimForceObjectData> m_changedForceObjsFromRC;
		List<SSimForceObject> m_changedForceObjsFromSim;
		/// <summary>
		/// Points sent to the simulator from the robot side. UpdateOfflinePointChanges sends them
		/// again after a connect, until ClearChangedPoints removes them.
		/// </summary>
		List<SSimPointData> m_changedPointsFromRC;
		/// <summary>
		/// Point visibility changes reported by the simulator. Entries stay here until their file
		/// is open or SaveProject writes them.
		/// </summary>
		List<SSimPoint> m_changedPointsFromSim;
		bool m_connected;
		/// <summary>
		/// Name given to the last connect call. SaveObjects also uses it as the target for saving
		/// simulator objects.
		/// </summary>
		string m_connectName;
		/// <summary>
		/// Robot model names that GetSimRobotModels builds from .epr file names. IsRobotSupported
		/// checks against it.
		/// </summary>
		List<string> m_simRobotModels;

		/// <summary>
		/// Sets the starting state and reads the registry switches. A simulator instance is created
		/// only when the simulator is enabled, and no window is known until Show runs.
		/// </summary>
		public CSimulator(ecCore appMain)
		{
			AppMain = appMain;
			m_activated = false;
			m_canCopyCut = false;
			m_canPaste = false;
			m_loading = false;
			m_objectsChanged = false;
			m_openedAsMDI = false;
			m_projectChanged = false;
			m_changedPointsFromRC = new List<SSimPointData>();
			m_changedPointsFromSim = new List<SSimPoint>();
			m_connected = false;
			// Slave mode always disables the simulator. Otherwise the machine registry decides,
			// and the simulator is enabled when no value is set.
			m_enabled = !Utils.CVSlave && Utils.GetMachineRegistryValue("Simulator", "Enabled", true);
			m_fgAllowSimUpdates = Utils.GetMachineRegistryValue("ForceGuide", "AllowSimUpdates", true);
			m_changedForceObjsFromRC = new List<SSimForceObjectData>();
			m_changedForceObjsFromSim = new List<SSimForceObject>();
			m_init = false;
			// The events are static members of ERSimulatorMain, so the handlers are attached to
			// the type and not to the instance just created.
			if (m_enabled) {
				m_simulator = new ERSimulatorMain();
				ERSimulatorMain.SimPointChanged += SimPointChanged;
				ERSimulatorMain.PlaybackStatusChanged += PlaybackStatusChanged;
				ERSimulatorMain.SimClipboardChanged += ClipboardChanged;
				ERSimulatorMain.SimChanged += SimChanged;
				ERSimulatorMain.SimChangeRobot += SimChangeRobot;
				ERSimulatorMain.SimCADToPoint += SimCADToPoint;
				ERSimulatorMain.SimForceObjectChanged += SimForceObjectChanged;
				ERSimulatorMain.SimForceGuideObjectChanged += SimForceGuideObjectChanged;
			}
			m_theForm = null;
		}

		public bool Enabled {
			get {
				return m_enabled;
			}
		}

		public string HelpFile {
			set {
				// The value is dropped unless Initialize has succeeded.
				if (m_init)
					m_simulator.HelpFile = value;
			}
		}

		public bool ObjectsChanged {
			get {
				return m_objectsChanged;
			}
			// Setting the flag also refreshes the caption and the save commands.
			set {
				m_objectsChanged = value;
				UpdateGUI();
			}
		}

		public string ObjectDataPath {
			get {
				if (m_init) {
					string path = m_simulator.ObjectDataPath;
					// A null path from the simulator becomes an empty string, so callers never get
					// null.
					if (path == null)
						path = "";
					return path;
				}

				return "";
			}
		}

		public bool ProjectChanged {
			get {
				// Reports false while the simulator is disabled, even if the flag is set.
				return m_enabled && m_projectChanged;
			}
			set {
				m_projectChanged = value;
				UpdateGUI();
			}
		}

		public void AbnormalDisconnect()
		{
			if (m_enabled)
				m_simulator.AbnormalDisconnect();
		}

		public void Activate()
		{
			if (m_enabled)
				m_simulator.SimulatorFormActivate();
		}

		public void AddForceFile(int robotNumber, string forceFile)
		{
			if (m_enabled)
				m_simulator.NewForceFile(robotNumber, forceFile);
		}

		public void AddPointFile(int robotNumber, string pointFile)
		{
			if (m_enabled)
				m_simulator.NewPointFile(robotNumber, pointFile);
		}

		/// <summary>
		/// Returns true when there is nothing to save, when the answer is Yes (after saving), or
		/// for any answer other than Yes or No. On No, both dirty flags are dropped without saving
		/// and it returns false.
		/// </summary>
		public bool AskAndSave()
		{
			if (!m_enabled)
				return true;
			bool retFlag = true;
			// The non-short-circuit | gives the same result as || here, because both operands are
			// plain fields.
			if (m_objectsChanged | m_projectChanged) {
				var res = Utils.AskYesNo(CCaptions.GetCaption(3674));
				if (res == DialogResult.Yes)
					Save();
				else if (res == DialogResult.No) {
					m_projectChanged = false;
					m_objectsChanged = false;
					retFlag = false;
				}
				UpdateGUI();
			}
			return retFlag;
		}

		/// <summary>
		/// A robotNumber of 0 matches every robot, and a null or empty forceFile matches every
		/// file. For example, (1, "") removes all entries of robot 1 and keeps those of robot 2.
		/// </summary>
		public void ClearChangedForceObjs(int robotNumber, string forceFile)
		{
			if (m_enabled) {
				// The loop runs backwards so RemoveAt does not shift an entry that has not been
				// checked yet.
				for (var i = m_changedForceObjsFromRC.Count - 1; i >= 0; i += -1) {
					var fobj = m_changedForceObjsFromRC[i];
					if (robotNumber == 0 || robotNumber == fobj.RobotNumber) {
						if (string.IsNullOrEmpty(forceFile) || string.Compare(forceFile, fobj.FileName) == 0) {
							m_changedForceObjsFromRC.RemoveAt(i);
							// Entries are disposed only when their type implements IDisposable.
							if (fobj as IDisposable != null)
								((IDisposable) fobj).Dispose();
						}
					}
				}
			}
		}

		/// <summary>
		/// Uses the same matching rules as ClearChangedForceObjs: robot 0 means every robot and an
		/// empty file means every file.
		/// </summary>
		public void ClearChangedPoints(int robotNumber, string pointFile)
		{
			if (m_enabled) {
				for (var i = m_changedPointsFromRC.Count - 1; i >= 0; i += -1) {
					var ptData = m_changedPointsFromRC[i];
					if (robotNumber == 0 || robotNumber == ptData.RobotNumber) {
						if (string.IsNullOrEmpty(pointFile) || string.Compare(pointFile, ptData.FileName) == 0) {
							m_changedPointsFromRC.RemoveAt(i);
							if (ptData as IDisposable != null)
								((IDisposable) ptData).Dispose();
						}
					}
				}
			}
		}

		public void Close()
		{
			if (m_enabled && m_init)
				m_simulator.SimulatorFormClose();
		}

		/// <summary>
		/// Drops every queued robot-side point change before the simulator closes the project, so
		/// none are replayed into the next project. Force object entries are not touched.
		/// </summary>
		public void CloseProject()
		{
			if (m_enabled && m_init) {
				ClearChangedPoints(0, "");
				m_simulator.ProjectClose();
			}
		}

		/// <summary>
		/// A result of 0 means success. On success the queued robot-side point changes are sent
		/// again before the connection is marked as open. Returns 0 while the simulator is
		/// disabled, the same as success.
		/// </summary>
		public int ConnectRealController(string connectName, string ipAddress, int port)
		{
			if (!m_enabled) {
				return 0;
			}

			m_connectName = connectName;
			AppMain.Debugger.LogMsg("Calling Simulator ConnectController", false, false);
			int res = m_simulator.ConnectController(m_connectName, ipAddress, port);
			AppMain.Debugger.LogMsg("Simulator ConnectController, error = " + res, false, false);
			if (res == 0) {
				UpdateOfflinePointChanges();
				m_connected = true;
			}
			else
				m_connected = false;
			return res;
		}

		/// <summary>
		/// Follows the same sequence as ConnectRealController, but connects to a named virtual
		/// controller.
		/// </summary>
		public int ConnectVirtualController(string virtualControllerName)
		{
			if (!m_enabled) {
				return 0;
			}

			m_connectName = virtualControllerName;
			AppMain.Debugger.LogMsg("Calling Simulator ConnectVirtual", false, false);
			int res = m_simulator.ConnectVirtual(m_connectName);
			AppMain.Debugger.LogMsg("Simulator ConnectVirtual, error = " + res, false, true);
			if (res == 0) {
				UpdateOfflinePointChanges();
				m_connected = true;
			}
			else
				m_connected = false;
			return res;
		}

		public void Copy()
		{
			if (m_enabled)
				m_simulator.SimulatorObjectCopy();
		}

		/// <summary>
		/// Returns 0 without doing anything while the simulator is disabled. An empty copy name
		/// creates a fresh controller, and any other name copies
		/// that controller.
		/// </summary>
		public int CreateVirtualController(string name, string copyName)
		{
			int retv;
			if (!m_enabled)
				return 0;
			if (string.IsNullOrEmpty(copyName))
				retv = m_simulator.NewVirtualController(name);
			else
				retv = m_simulator.CopyNewVirtualController(name, copyName);
			return retv;
		}

		public void Cut()
		{
			if (m_enabled)
				m_simulator.SimulatorObjectCut();
		}

		public void DeleteAllForceObjs(int robotNumber, ecForce.EForceObjectType objType, string forceFile)
		{
			if (m_enabled)
				m_simulator.ForceObjectAllDeletedFromRC(robotNumber, (int)objType, forceFile);
		}

		public void DeleteAllPoints(int robotNumber, string pointFile)
		{
			if (m_enabled)
				m_simulator.PointAllDeletedFromRC(robotNumber, pointFile);
		}

		public int DeleteRealController(string name)
		{
			if (!m_enabled) {
				return 0;
			}

			return m_simulator.RemoveControllerConnection(name);
		}

		public int DeleteVirtualController(string name)
		{
			if (!m_enabled) {
				return 0;
			}

			return m_simulator.RemoveVirtualConnection(name);
		}

		/// <summary>
		/// Asks only about unsaved simulator objects, not about project changes. After the
		/// simulator disconnects, both dirty flags are cleared whatever the answer was.
		/// </summary>
		public void Disconnect()
		{
			if (m_connected) {
				if (m_objectsChanged) {
					if (Utils.AskYesNo(CCaptions.GetCaption(3674)) == DialogResult.Yes)
						SaveObjects();
				}

				AppMain.Debugger.LogMsg("Calling SimulatorDisconnect", false, false);
				m_simulator.SimulatorDisconnect();
				AppMain.Debugger.LogMsg("SimulatorDisconnect returned (no error code to check)", false, false);
				m_connected = false;
				m_projectChanged = false;
				m_objectsChanged = false;
			}
		}

		/// <summary>
		/// Always returns true. If the simulator's Initialize throws, the error is shown and
		/// logged, and the simulator stays disabled for the rest of the session. GetSimRobotModels
		/// runs in both cases but builds the model list only when m_init is set.
		/// </summary>
		public bool Initialize()
		{
			try {
				if (!m_enabled)
					return true;
				m_simulator.Initialize();
				m_init = true;
			}
			catch (Exception e) {
				Utils.MsgBox(string.Format(CCaptions.GetCaption(5716), e.Message, e.StackTrace), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				ecCore.LogGUIError(e);
				Utils.MsgBox(CCaptions.GetCaption(5717), MessageBoxIcon.Information);
				m_enabled = false;
				m_init = false;
			}

			GetSimRobotModels();
			return true;
		}

		public bool IsActivated()
		{
			// False when there is no form or the form is hidden. Otherwise it returns the flag
			// kept by the activation handlers.
			return m_theForm != null && m_theForm.Visible ? m_activated : false;
		}

		public bool IsRobotSupported(string robotModel)
		{
			int i = 0;
			if (0 < m_simRobotModels.Count) {
				do {
					// Case-insensitive compare, so "abc" matches a model file named "ABC".
					if (string.Compare(m_simRobotModels[i], robotModel, true) == 0)
						return true;
					i = i + 1;
				} while (i < m_simRobotModels.Count);
			}
			return false;
		}

		public bool IsVisible()
		{
			return m_theForm != null ? m_theForm.Visible : false;
		}

		/// <summary>
		/// Builds one point-file list and one force-file list per robot and passes them with the
		/// project file to the simulator. A file whose robot number is 0 goes to every robot. For
		/// example, with 2 robots and files A (robot 1), B (robot 0) and C (robot 2), robot 1 gets
		/// {A, B} and robot 2 gets {B, C}.
		/// </summary>
		public void OpenProject()
		{
			int j;
			int i;
			int k;
			int m;
			int p;
			int q;
			int r;
			int s;
			var numRobots = AppMain.Project.NumberOfRobots;
			SSimPointFile[] robPointFiles = new SSimPointFile[numRobots];
			SSimForceFile[] robForceFiles = new SSimForceFile[numRobots];
			if (m_enabled) {
				ClearChangedPoints(0, "");
				// First counts the matching files to size the array, then fills it in project
				// order. The arrays are indexed by robot number minus one.
				for (i = 0; i < AppMain.Project.NumberOfRobots; i += 1) {
					var robPointFile = new SSimPointFile();
					robPointFile.RobotNumber = i + 1;
					k = 0;
					foreach (CPointFile ptFile in AppMain.Project.PointFiles) {
						int n_0 = ptFile.RobotNumber;
						if (n_0 == i + 1 | n_0 == 0)
							k += 1;
					}

					robPointFile.FileNames = new string[k];
					s = 0;
					for (r = 0; r < AppMain.Project.PointFiles.Count; r += 1) {
						CPointFile ptFile = AppMain.Project.PointFiles[r];
						int n_0 = ptFile.RobotNumber;
						if (n_0 == i + 1 | n_0 == 0) {
							robPointFile.FileNames[s] = ptFile.FileName;
							s += 1;
						}
					}

					robPointFiles[i] = robPointFile;
				}

				for (j = 0; j < AppMain.Project.NumberOfRobots; j += 1) {
					var robForceFile = new SSimForceFile();
					robForceFile.RobotNumber = j + 1;
					m = 0;
					foreach (CForceFile ftFile in AppMain.Project.ForceFiles) {
						int n_0 = ftFile.RobotNumber;
						if (n_0 == j + 1 | n_0 == 0)
							m += 1;
					}

					robForceFile.FileNames = new string[m];
					q = 0;
					for (p = 0; p < AppMain.Project.ForceFiles.Count; p += 1) {
						CForceFile ftFile = AppMain.Project.ForceFiles[p];
						int n_0 = ftFile.RobotNumber;
						if (n_0 == j + 1 | n_0 == 0) {
							robForceFile.FileNames[q] = ftFile.FileName;
							q += 1;
						}
					}

					robForceFiles[j] = robForceFile;
				}

				m_simulator.ProjectOpen(AppMain.Project.ProjectFile, robPointFiles, robForceFiles);
			}
		}

		public void Paste()
		{
			if (m_enabled)
				m_simulator.SimulatorObjectPaste();
		}

		/// <summary>
		/// Copies the point into the simulator's structure, narrowing the coordinates to float, and
		/// sends it. The copy is kept so UpdateOfflinePointChanges can send it again after a
		/// connect.
		/// </summary>
		public void RCPointChanged(int robotNumber, string pointFile, beldaNor.CRobotPoint point)
		{
			if (m_enabled) {
				var simPtData = new SSimPointData();
				simPtData.PointNumber = point.Number;
				simPtData.RobotNumber = robotNumber;
				simPtData.bDefined = point.Defined;
				simPtData.FileName = pointFile;
				simPtData.IsVisibleInSim = point.SimVisible;
				simPtData.fX = (float)point.X;
				simPtData.fY = (float)point.Y;
				simPtData.fZ = (float)point.Z;
				simPtData.fU = (float)point.U;
				simPtData.fV = (float)point.V;
				simPtData.fW = (float)point.W;
				simPtData.LocalNumber = point.Local;
				simPtData.PointName = point.Label;
				m_simulator.PointChangedFromRC(simPtData);
				m_changedPointsFromRC.Add(simPtData);
			}
		}

		/// <summary>
		/// A force object changed in the robot manager is passed to the simulator and queued like
		/// the changed points, so it is sent again after a reconnect.
		/// </summary>
		public void RCForceObjChanged(int robotNumber, string forceFile, CFCObject forceObj)
		{
			if (m_enabled) {
				var simForceData = new SSimForceObjectData();
				simForceData.RobotNumber = robotNumber;
				simForceData.FileName = forceFile;
				simForceData.ObjectType = (int)forceObj.ObjectType;
				simForceData.Number = forceObj.Number;
				simForceData.IsVisibleInSim = forceObj.SimVisible;
				m_simulator.ForceObjectChangedFromRC(simForceData);
				m_changedForceObjsFromRC.Add(simForceData);
			}
		}

		/// <summary>
		/// A force guide sequence that gained or lost objects, or changed as a whole, is taken
		/// again from the project's force guide file, when the force guide may update the
		/// simulator.
		/// </summary>
		public void RCFGSeqChanged(CFGSequence sequence, CForce.SequenceChangedEventArgs e)
		{
			// Neither argument is inspected here. Any sequence change reloads the whole force
			// guide file named after the project.
			if (m_enabled && m_fgAllowSimUpdates)
				m_simulator.ReLoadForceGuideFile(AppMain.Project.Name + ".fg");
		}

		/// <summary>
		/// A changed force guide object is passed to the simulator, when the force guide may update
		/// it.
		/// </summary>
		public void RCFGObjChanged(CFGObject fgObj, CForce.SequenceChangedEventArgs e)
		{
			if (m_enabled && m_fgAllowSimUpdates) {
				var simFGObjData = new SSimForceGuideObjectData();
				GetFGObjData(simFGObjData, fgObj);
				m_simulator.ForceGuideObjectChangedFromRC(simFGObjData);
			}
		}

		public void ReloadForceFile(int robotNumber, string forceFile)
		{
			// Does nothing while the simulator is disabled, and neither does RemoveForceFile.
			this.ClearChangedForceObjs(robotNumber, forceFile);
			if (m_enabled)
				m_simulator.ReLoadForceFile(robotNumber, forceFile);
		}

		public void ReloadForceGuideFile()
		{
			if (m_enabled)
				m_simulator.ReLoadForceGuideFile(AppMain.Project.Name + ".fg");
		}

		public void ReloadPointFile(int robotNumber, string pointFile)
		{
			if (m_enabled) {
				// Queued robot-side changes for this file are dropped first, so a later connect
				// does not replay values from before the reload.
				ClearChangedPoints(robotNumber, pointFile);
				m_simulator.ReLoadPointFile(robotNumber, pointFile);
			}
		}

		public void RemoveForceFile(int robotNumber, string pointFile)
		{
			this.ClearChangedForceObjs(robotNumber, pointFile);
			if (m_enabled)
				m_simulator.RemoveForceFile(robotNumber, pointFile);
		}

		public void RemovePointFile(int robotNumber, string pointFile)
		{
			if (m_enabled) {
				ClearChangedPoints(robotNumber, pointFile);
				m_simulator.RemovePointFile(robotNumber, pointFile);
			}
		}

		public int RemoveManipulator(int robotNumber)
		{
			if (!m_enabled) {
				return 0;
			}

			return m_simulator.RemoveManipulator(robotNumber);
		}

		public int RenameForceFile(int robotNumber, string oldForceFile, string newForceFile)
		{
			if (!m_enabled) {
				return 0;
			}

			// The simulator's result is not checked, and 0 is returned after the call.
			m_simulator.RenameForceFile(robotNumber, oldForceFile, newForceFile);
			return 0;
		}

		public int RenamePointFile(int robotNumber, string oldPointFile, string newPointFile)
		{
			if (!m_enabled) {
				return 0;
			}

			m_simulator.RenamePointFile(robotNumber, oldPointFile, newPointFile);
			return 0;
		}

		public int RenameRealController(string oldRealControllerName, string newRealControllerName)
		{
			if (!m_enabled) {
				return 0;
			}

			return m_simulator.RenameControllerConnection(oldRealControllerName, newRealControllerName);
		}

		public int RenameVirtualController(string oldVirtualControllerName, string newVirtualControllerName)
		{
			if (!m_enabled) {
				return 0;
			}

			return m_simulator.RenameVirtualConnection(oldVirtualControllerName, newVirtualControllerName);
		}

		/// <summary>
		/// After a Yes, the unsaved flags are dropped, the simulator window is closed, the
		/// controller is restarted and the simulator is shown again over the main form.
		/// </summary>
		public void Restore()
		{
			if (m_enabled) {
				if (Utils.AskYesNo(CCaptions.GetCaption(3675)) == DialogResult.Yes) {
					m_projectChanged = false;
					m_objectsChanged = false;
					if (m_enabled && m_init)
						m_simulator.SimulatorFormClose();
					AppMain.RestartController(false, true);
					Show(AppMain.MainForm);
				}
			}
		}

		/// <summary>
		/// Saves the objects first and the project only if that succeeds. SaveObjects returns true
		/// on every path shown, so both steps run.
		/// </summary>
		public bool Save()
		{
			if (!m_enabled)
				return true;
			bool retv = SaveObjects();
			if (retv)
				retv = SaveProject();
			return retv;
		}

		public bool SaveObjects()
		{
			if (!m_enabled) {
				return true;
			}

			// Saves only when something changed. Afterwards the project's parser is refreshed with
			// the simulator objects if a project is open.
			if (m_init && m_objectsChanged) {
				m_simulator.SaveSimulatorObjects(m_connectName);
				m_objectsChanged = false;
				UpdateGUI();
				var proj = AppMain.Project;
				if (proj.IsOpen) {
					proj.UpdateParserSimObjects();
				}
			}

			return true;
		}

		/// <summary>
		/// Writes the queued simulator visibility changes into each point file they name, then
		/// empties the queue and clears the project flag. Returns true on every path.
		/// </summary>
		public bool SaveProject()
		{
			if (!m_enabled)
				return true;
			if (m_init && m_projectChanged) {
				int i;
				var pt = new beldaNor.CRobotPoint();
				if (m_changedPointsFromSim.Count > 0) {
					int retv;
					beldaNor.CRobotPoint newPt;
					foreach (CPointFile ptFile in AppMain.Project.PointFiles) {
						var ptHit = false;
						foreach (SSimPoint simPt in m_changedPointsFromSim) {
							if (simPt.FileName == ptFile.FileName) {
								// A closed file is loaded with a new editor on its first hit. An
								// open file without unsaved edits is marked for saving. An open
								// file with unsaved edits gets the new values in its editor but is
								// not saved here, so the user's own save writes them.
								if (!ptHit & !ptFile.IsOpen) {
									ptHit = true;
									ptFile.PointEditor = new beldaNor.ecPointEditor();
									ptFile.Load();
								}
								else if (ptFile.IsOpen && !ptFile.Changed) {
									ptHit = true;
								}

								// For example, two queued points for one closed file cause one
								// load, two point updates and one SaveFile.
								newPt = ptFile.PointEditor.get_Points(simPt.Number);
								newPt.SimVisible = simPt.IsVisibleInSim;
								ptFile.PointEditor.set_Points(simPt.Number, newPt);
							}
						}

						if (ptHit) {
							retv = ptFile.SaveFile();
							// A non-zero save result is turned into a message by the controller
							// and shown. The remaining files are still processed.
							if (retv != 0)
								Utils.MsgBox(AppMain.Controller.GetErrorMsg(retv));
						}
					}

					// Each entry is disposed when its type implements IDisposable and is then
					// removed. The Clear call that follows leaves the list empty in any case.
					for (i = m_changedPointsFromSim.Count - 1; i >= 0; i += -1) {
						var fromsim = m_changedPointsFromSim[i];
						if (fromsim as IDisposable != null)
							((IDisposable) fromsim).Dispose();
						m_changedPointsFromSim.RemoveAt(i);
					}

					m_changedPointsFromSim.Clear();
				}

				m_projectChanged = false;
				UpdateGUI();
			}

			return true;
		}

		public int SetManipulator(int robotNumber, string modelName)
		{
			if (!m_enabled) {
				return 0;
			}

			return m_simulator.SetManipulator(robotNumber, modelName);
		}

		/// <summary>
		/// Connects the controller, checks that the simulator is supported and enabled, and makes
		/// sure the project is built. It then shows the simulator form, finds it, and on the first
		/// show hooks its events and warns when the current robot model has no simulator model. Any
		/// exception is shown and logged.
		/// </summary>
		public void Show(Form parent)
		{
			SolneLinType thisRobotType = default(SolneLinType);
			bool robotInfoFlag = default(bool);
			int[] motSpeedLimits = default(int[]);
			SolneLinFamily thisRobotFamily = default(SolneLinFamily);
			string robotModel = null;
			string payloadModel = null;
			string motionSetup = null;
			if (m_enabled) {
				if (!m_init)
					beldaNor.Utils.MsgBox("Cannot open simulator - it could not be initialized", MessageBoxButtons.OK, MessageBoxIcon.Information);
				else {
					try {
						beldaNor.Utils.SetCursor(Cursors.WaitCursor);
						if (AppMain.Controller.ConnectFromGUI() != 0) {
							beldaNor.Utils.SetCursor(Cursors.Default);
							return;
						}

						var m_main = AppMain;
						var m_Controller = m_main.Controller;
						if (!m_Controller.SimulatorSupported)
							return;
						if (!m_Controller.SimulatorEnabled) {
							beldaNor.Utils.MsgBox(CCaptions.GetCaption(3678), MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						}

						var m_Project = m_main.Project;
						// The conditions short-circuit, so Build(true) runs only when the build is
						// not complete and the point files are not up to date.
						if (m_Project.BuildComplete || m_Project.PointFilesUpToDate() || AppMain.Project.Build(true)) {
							var formWasNull = m_theForm == null;
							if (!formWasNull) {
								// Reopens an existing form in the state that form_Resize last
								// saved in MdiRestoreState.
								m_theForm.WindowState = AppMain.MdiRestoreState;
							}
							else {
								var simPrefs = AppMain.Preferences.Simulator;
								// Display mode 0 selects MDI. The choice is made only when no form
								// exists yet.
								m_openedAsMDI = simPrefs.DisplayMode == 0;
							}

							if (AppMain.Controller.MonitorMode)
								m_simulator.SimulatorFormShow(EFormExecType.eOperatorExec, parent, m_openedAsMDI);
							else
								m_simulator.SimulatorFormShow(EFormExecType.eNormalExec, parent, m_openedAsMDI);
							Form[] formsToEnum;
							if (m_openedAsMDI)
								formsToEnum = AppMain.MainForm.MdiChildren;
							else
								formsToEnum = AppMain.MainForm.OwnedForms;
							// The first form of type RobotSimulatorForm becomes m_theForm.
							foreach (Form form in formsToEnum) {
								if (form.GetType() == typeof(RobotSimulatorForm)) {
									m_theForm = form;
									break;
								}
							}

							// The handlers are attached only when this call found the form for the
							// first time, so a repeated Show does not attach them twice.
							if (formWasNull && m_theForm != null) {
								m_theForm.Activated += form_Activated;
								m_theForm.FormClosing += form_Closing;
								m_theForm.Deactivate += form_Deactivate;
								m_theForm.Move += form_Move;
								m_theForm.Resize += form_Resize;
								if (!m_openedAsMDI)
									m_theForm.ShowInTaskbar = false;
								// Calls the activation handler directly so the command states are
								// set right away, without waiting for a real activation.
								form_Activated(m_theForm, new EventArgs());
								if (AppMain.Robots.Exist) {
									m_main = AppMain;
									m_main.Controller.GetRobotInfo(m_main.Robots.CurrRobotNum, ref robotModel, ref payloadModel, ref motionSetup, ref thisRobotFamily, ref thisRobotType, ref motSpeedLimits, ref robotInfoFlag);
									// A model name that is empty or null skips the check.
									// Otherwise a model with no .epr file gives a warning, but the
									// window stays open.
									if (!string.IsNullOrEmpty(robotModel) && !IsRobotSupported(robotModel))
										beldaNor.Utils.MsgBox(string.Format(CCaptions.GetCaption(3677), robotModel), MessageBoxButtons.OK, MessageBoxIcon.Warning);
								}
							}

							UpdateGUI();
						}

						beldaNor.Utils.SetCursor(Cursors.Default);
					}
					catch (Exception e) {
						beldaNor.Utils.MsgBox(string.Format("Error\n\nCannot show the simulator.\n\n{0}\n\n{1}", e.Message, e.StackTrace), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						ecCore.LogGUIError(e);
					}
				}
			}
		}

		/// <summary>
		/// Closes any simulator window and reopens it in operator mode, never as MDI. It then finds
		/// the first RobotSimulatorOPForm among the open forms.
		/// </summary>
		public void ShowForOperator(Form parent, int newOwnerHwnd)
		{
			if (m_enabled) {
				if (!m_init)
					beldaNor.Utils.MsgBox("Cannot open simulator - it could not be initialized", MessageBoxButtons.OK, MessageBoxIcon.Information);
				else {
					m_simulator.SimulatorFormClose();
					m_simulator.SimulatorFormShow(EFormExecType.eOperatorExec, parent, false);
					foreach (Form form in System.Windows.Forms.Application.OpenForms) {
						if (form.GetType() == typeof(RobotSimulatorOPForm)) {
							// With no new owner, the form is brought to the foreground only when
							// the GUI has a last event form. Otherwise the owner handle is passed
							// to SetWindowLong for the form, and the form is brought to the front.
							if (newOwnerHwnd == 0) {
								if (AppMain.GUIBuilder.GUI.LastEventForm != null) {
									Utils.SetForegroundWindow((int)form.Handle);
								}
							}
							else {
								Utils.SetWindowLong((int)form.Handle, -8, newOwnerHwnd);
								form.BringToFront();
							}
							form.ShowInTaskbar = false;
							break;
						}
					}
				}
			}
		}

		public void ShowHelp()
		{
			if (m_enabled)
				m_simulator.ShowHelp();
		}

		/// <summary>
		/// Closes the window, disconnects if connected, and terminates the simulator. Exceptions
		/// are only shown. The reference is dropped and m_init cleared even when termination
		/// failed.
		/// </summary>
		public void Shutdown()
		{
			if (m_enabled && m_simulator != null) {
				try {
					this.Close();
					if (m_connected)
						this.Disconnect();
					m_simulator.Terminate();
				}
				catch (Exception e) {
					beldaNor.Utils.MsgBox(string.Format("Error for simulator Terminate.\n\n{0}", e.StackTrace));
				}

				m_simulator = null;
				m_init = false;
			}
		}

		public void StartStepJog()
		{
			if (m_enabled)
				m_simulator.StartStepJog();
		}

		public void StopStepJog()
		{
			if (m_enabled)
				m_simulator.StopStepJog();
		}

		public void SwitchLanguage()
		{
			if (m_enabled)
				m_simulator.SwitchLanguage(ecCore.LangID);
		}

		public void Update()
		{
		}

		/// <summary>
		/// Applies queued simulator force-object visibility changes to force files that are open in
		/// an editor or in the robot manager. Entries for other files stay queued.
		/// </summary>
		public void UpdateOpenForceFiles()
		{
			if (m_enabled) {
				if (m_changedForceObjsFromSim.Count > 0) {
					foreach (CForceFile frcFile in AppMain.Project.ForceFiles) {
						for (var i = m_changedForceObjsFromSim.Count - 1; i >= 0; i += -1) {
							SSimForceObject simForceObj = m_changedForceObjsFromSim[i];
							if (simForceObj.FileName == frcFile.FileName) {
								if (frcFile.IsOpen | frcFile.IsOpenInRobotManager) {
									// Object types 0, 1 and 3 select the Forces, ForceTriggers and
									// ForceMonitors collections, and the object number is used as
									// the index. Any other type still marks the file changed and
									// removes the entry, without setting visibility.
									switch (simForceObj.ObjectType) {
										case 0:
											((CFCObject)frcFile.ForceEditor.Forces[simForceObj.Number]).SimVisible = simForceObj.IsVisibleInSim;
											break;
										case 1:
											((CFCObject)frcFile.ForceEditor.ForceTriggers[simForceObj.Number]).SimVisible = simForceObj.IsVisibleInSim;
											break;
										case 3:
											((CFCObject)frcFile.ForceEditor.ForceMonitors[simForceObj.Number]).SimVisible = simForceObj.IsVisibleInSim;
											break;
									}

									frcFile.Changed = true;
									m_changedForceObjsFromSim.RemoveAt(i);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Same scheme for points. Entries whose file is open get their visibility written into the
		/// editor, the file is marked changed and the entry is removed. SaveProject later handles
		/// entries for closed files.
		/// </summary>
		public void UpdateOpenPointFiles()
		{
			if (m_enabled) {
				int i;
				var pt = new beldaNor.CRobotPoint();
				if (m_changedPointsFromSim.Count > 0) {
					foreach (CPointFile ptFile in AppMain.Project.PointFiles) {
						for (i = m_changedPointsFromSim.Count - 1; i >= 0; i += -1) {
							SSimPoint simPt = m_changedPointsFromSim[i];
							if (simPt.FileName == ptFile.FileName) {
								if (ptFile.IsOpen | ptFile.IsOpenInRobotManager) {
									pt = ptFile.PointEditor.get_Points(simPt.Number);
									pt.SimVisible = simPt.IsVisibleInSim;
									ptFile.PointEditor.set_Points(simPt.Number, pt);
									ptFile.Changed = true;
									m_changedPointsFromSim.RemoveAt(i);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets the file and edit commands for the simulator window and stops a jog that is still
		/// in cycle in the robot manager.
		/// </summary>
		void form_Activated(object sender, EventArgs e)
		{
			AppMain.EnableGUICommand("FileClose", true);
			AppMain.EnableGUICommand("FileSave", !m_projectChanged && !m_objectsChanged ? false : true);
			AppMain.EnableGUICommand("FileRestore", !m_projectChanged && !m_objectsChanged ? false : true);
			AppMain.EnableGUICommand("EditCopy", m_canCopyCut);
			AppMain.EnableGUICommand("EditCut", m_canCopyCut);
			AppMain.EnableGUICommand("EditPaste", m_canPaste);
			AppMain.EnableGUICommand("EditSelectAll", false);
			m_activated = true;
			var appMain = AppMain;
			if (appMain.RobotManager.IsJogInCycle()) {
				appMain.RobotManager.AbortJog();
			}
		}

		/// <summary>
		/// Moves focus back to the owner form, if the window has one.
		/// </summary>
		void form_Closing(object sender, FormClosingEventArgs e)
		{
			Form owner = m_theForm.Owner;
			if (owner != null)
				owner.Focus();
		}

		void form_Deactivate(object sender, EventArgs e)
		{
			AppMain.EnableGUICommand("FileClose", false);
			AppMain.EnableGUICommand("FileSave", false);
			m_activated = false;
		}

		void form_Move(object sender, EventArgs e)
		{
			if (!m_loading) {
				var form = m_theForm;
				if (form == null)
					return;
				AppMain.Project.SimulatorWindow.Left = form.Left;
				AppMain.Project.SimulatorWindow.Top = m_theForm.Top;
				AppMain.Project.SimulatorWindow.Width = m_theForm.Width;
				AppMain.Project.SimulatorWindow.Height = m_theForm.Height;
			}
		}

		/// <summary>
		/// A minimized window is stored as Normal, so the next Show does not reopen it minimized.
		/// The bounds are then copied to the project like in form_Move.
		/// </summary>
		void form_Resize(object sender, EventArgs e)
		{
			if (m_theForm.WindowState == FormWindowState.Minimized) {
				AppMain.MdiRestoreState = FormWindowState.Normal;
			}
			else {
				AppMain.MdiRestoreState = m_theForm.WindowState;
			}

			if (!m_loading) {
				var form = m_theForm;
				if (form == null)
					return;
				AppMain.Project.SimulatorWindow.Left = form.Left;
				AppMain.Project.SimulatorWindow.Top = m_theForm.Top;
				AppMain.Project.SimulatorWindow.Width = m_theForm.Width;
				AppMain.Project.SimulatorWindow.Height = m_theForm.Height;
			}
		}

		/// <summary>
		/// Stores the clipboard state so form_Activated can apply it again, and updates the edit
		/// commands now.
		/// </summary>
		void ClipboardChanged(object sender, ERSimulator7.ClipboardChangedEventArgs e)
		{
			m_canCopyCut = e.CanCopyCut;
			m_canPaste = e.CanPaste;
			AppMain.EnableGUICommand("EditCopy", m_canCopyCut);
			AppMain.EnableGUICommand("EditCut", m_canCopyCut);
			AppMain.EnableGUICommand("EditPaste", m_canPaste);
		}

		/// <summary>
		/// Copies the force guide object field by field into the structure passed in. Enums become
		/// int, and the firmness and press-force values are narrowed to float.
		/// </summary>
		void GetFGObjData(SSimForceGuideObjectData simFGObjData, CFGObject fgObj)
		{
			simFGObjData.SequenceNumber = fgObj.Sequence.SequenceNumber;
			simFGObjData.StepNumber = fgObj.StepNumber;
			simFGObjData.ObjectType = (int)fgObj.ObjectType;
			simFGObjData.Name = fgObj.Name;
			simFGObjData.Enabled = fgObj.Enabled;
			simFGObjData.ContactOrient = (int)fgObj.ContactOrient;
			simFGObjData.PressOrient = (int)fgObj.PressOrient;
			simFGObjData.Fx_ControlMode = (int)fgObj.Fx_ForceControlMode;
			simFGObjData.Fx_Firmness = (float)fgObj.Fx_Firmness;
			simFGObjData.Fx_PressForce = (float)fgObj.Fx_PressForce;
			simFGObjData.Fy_ControlMode = (int)fgObj.Fy_ForceControlMode;
			simFGObjData.Fy_Firmness = (float)fgObj.Fy_Firmness;
			simFGObjData.Fy_PressForce = (float)fgObj.Fy_PressForce;
			simFGObjData.Fz_ControlMode = (int)fgObj.Fz_ForceControlMode;
			simFGObjData.Fz_Firmness = (float)fgObj.Fz_Firmness;
			simFGObjData.Fz_PressForce = (float)fgObj.Fz_PressForce;
			simFGObjData.Tx_ControlMode = (int)fgObj.Tx_ForceControlMode;
			simFGObjData.Tx_Firmness = (float)fgObj.Tx_Firmness;
			simFGObjData.Tx_PressForce = (float)fgObj.Tx_PressForce;
			simFGObjData.Ty_ControlMode = (int)fgObj.Ty_ForceControlMode;
			simFGObjData.Ty_Firmness = (float)fgObj.Ty_Firmness;
			simFGObjData.Ty_PressForce = (float)fgObj.Ty_PressForce;
			simFGObjData.Tz_ControlMode = (int)fgObj.Tz_ForceControlMode;
			simFGObjData.Tz_Firmness = (float)fgObj.Tz_Firmness;
			simFGObjData.Tz_PressForce = (float)fgObj.Tz_PressForce;
			simFGObjData.IsVisibleInSim = fgObj.SimVisible;
		}

		/// <summary>
		/// Looks in each subfolder of Virtual\EPR under the application path, one level deep. Every
		/// file with an .epr extension, in any case, adds its name without extension, so Model1.EPR
		/// adds "Model1".
		/// </summary>
		void GetSimRobotModels()
		{
			if (m_init) {
				m_simRobotModels = new List<string>();
				string[] robFolders = Directory.GetDirectories(ecCore.AppDriveAndPath + "\\Virtual\\EPR");
				for (int i = 0; i < robFolders.Length; i += 1) {
					string[] robFiles = Directory.GetFiles(robFolders[i]);
					for (int j = 0; j < robFiles.Length; j += 1) {
						string fileName = robFiles[j];
						if (string.Compare(Path.GetExtension(fileName), ".epr", true) == 0)
							m_simRobotModels.Add(Path.GetFileNameWithoutExtension(fileName));
					}
				}
			}
		}

		void PlaybackStatusChanged(PlaybackEventArgs e)
		{
			// The running state is passed to the GUI command queue as Param1 and not applied to
			// the GUI here.
			if (m_enabled)
				AppMain.CmdQue.AddQueCmd(new CGuiCmdQue() {
					Command = CGuiCmdQue.EGuiCmds.SetPlaybackGUI,
					Param1 = e.Running
				});
		}

		/// <summary>
		/// Writes CAD positions from the simulator into a point file. The file is added to the
		/// project and announced to the simulator when it is new, and opened when closed. Each
		/// written point is sent back like a robot-side change, and then every queued robot-side
		/// point is sent again.
		/// </summary>
		void SimCADToPoint(SimCAD2PointEventArgs e)
		{
			CPointFile ptFile = null;
			if (m_enabled) {
				var simCAD2Point = e.SimCAD2Point;
				int robNum = simCAD2Point.RobotNumber;
				int i;
				int ptIndex;
				int startIndex;
				int k;
				beldaNor.CRobotPoint pt;
				SSimPos simCADHardPoint;
				// A new file is added for the event's robot, the robot manager list is refreshed,
				// and the simulator is told about it through the application's simulator object.
				if (!AppMain.Project.IsFileInProject(simCAD2Point.FileName)) {
					ptFile = AppMain.Project.AddPointFile(robNum, e.SimCAD2Point.FileName, false, true);
					AppMain.RobotManager.UpdatePointFiles();
					var newFileName = ptFile.FileName;
					var simulator = AppMain.Simulator;
					if (simulator.m_enabled) {
						simulator.m_simulator.NewPointFile(ptFile.RobotNumber, newFileName);
					}
				}
				else {
					foreach (CPointFile alookFile in AppMain.Project.PointFiles) {
						ptFile = alookFile;
						// File names are compared without regard to case.
						if (string.Compare(ptFile.FileName, e.SimCAD2Point.FileName, true) == 0)
							break;
					}
				}

				if (!(ptFile.IsOpen || ptFile.IsOpenInRobotManager)) {
					ptFile.Open();
				}

				var simCAD2PointStructure = e.SimCAD2Point;
				int localNum = simCAD2PointStructure.LocalNumber;
				startIndex = simCAD2PointStructure.StartNumber;
				// One point per position, numbered from StartNumber. For example, StartNumber 10
				// with three positions writes points 10, 11 and 12 from Pos[0], Pos[1] and Pos[2].
				i = simCAD2PointStructure.Pos.Length + startIndex;
				ptIndex = startIndex;
				k = 0;
				if (startIndex < i) {
					do {
						pt = ptFile.PointEditor.get_Points(ptIndex);
						// Each point is cleared first, so values not written here do not survive.
						// Each hand, elbow and wrist byte that is not zero counts as true.
						pt.ClearData();
						pt.Defined = true;
						simCADHardPoint = e.SimCAD2Point.Pos[k];
						pt.X = simCADHardPoint.fX;
						pt.Y = simCADHardPoint.fY;
						pt.Z = simCADHardPoint.fZ;
						pt.U = simCADHardPoint.fU;
						pt.V = simCADHardPoint.fV;
						pt.W = simCADHardPoint.fW;
						pt.Lefty = simCADHardPoint.bHand != 0;
						pt.Below = simCADHardPoint.bElbow != 0;
						pt.Flip = simCADHardPoint.bWrist != 0;
						pt.J1Flag = simCADHardPoint.bJ1Flag;
						pt.J2Flag = simCADHardPoint.bJ2Flag;
						pt.J4Flag = simCADHardPoint.bJ4Flag;
						pt.J6Flag = simCADHardPoint.iJ6Flag;
						pt.J1Angle = simCADHardPoint.fJ1Angle;
						pt.Local = localNum;
						ptFile.PointEditor.set_Points(ptIndex, pt);
						RCPointChanged(robNum, ptFile.FileName, pt);
						ptIndex += 1;
						k += 1;
					} while (ptIndex < i);
				}

				UpdateOfflinePointChanges();
			}
		}

		void SimChanged(object sender, SimChangedEventArgs e)
		{
			if (m_enabled) {
				// The simulator's own object dirty state replaces the local flag and may clear it.
				m_objectsChanged = e.ObjectsChanged;
				UpdateGUI();
			}
		}

		void SimForceGuideObjectChanged(SimForceGuideObjectChangedEventArgs e)
		{
			CFGObject fgo = null;
			if (m_enabled) {
				int oIndex;
				var fgSeq = AppMain.ForceGuide.Force.get_Sequences(e.SimForceGuideObject.SequenceNumber);
				var simFGObj = e.SimForceGuideObject;
				oIndex = simFGObj.StepNumber;
				// A step number above 0 selects an object in the sequence. Otherwise the
				// visibility applies to the whole sequence, and only an object is marked changed.
				if (oIndex > 0) {
					fgo = fgSeq.get_Objects(oIndex);
					fgo.SimVisible = e.SimForceGuideObject.IsVisibleInSim;
				}
				else {
					fgSeq.SimVisible = simFGObj.IsVisibleInSim;
				}

				if (fgo != null)
					fgo.SetChanged(true, false);
				m_objectsChanged = true;
				UpdateGUI();
			}
		}

		void SimForceObjectChanged(SimForceObjectChangedEventArgs e)
		{
			if (m_enabled) {
				// The change is queued, written into any open force file, and both dirty flags are
				// set.
				m_changedForceObjsFromSim.Add(e.SimForceObject);
				UpdateOpenForceFiles();
				m_projectChanged = true;
				UpdateGUI();
				m_objectsChanged = true;
				UpdateGUI();
			}
		}

		void SimPointChanged(SimPointChangedEventArgs e)
		{
			if (m_enabled) {
				// The change is queued and written into any open point file. Only the project flag
				// is set, because SaveProject writes the remaining entries.
				m_changedPointsFromSim.Add(e.SimPoint);
				UpdateOpenPointFiles();
				m_projectChanged = true;
				UpdateGUI();
			}
		}

		void SimChangeRobot(SimChangeRobotEventArgs e)
		{
			if (m_enabled) {
				// The robot switch is passed through the GUI command queue with the robot number
				// as Param1.
				AppMain.CmdQue.AddQueCmd(new CGuiCmdQue() {
					Command = CGuiCmdQue.EGuiCmds.ChangeRobot,
					Param1 = e.RobotNumber
				});
			}
		}

		/// <summary>
		/// Does nothing until Show has found the form. The caption gets " *" while either dirty
		/// flag is set. Save and Restore are changed only while the window is active, and the
		/// save-all buttons are refreshed on every call.
		/// </summary>
		void UpdateGUI()
		{
			if (m_enabled) {
				if (m_theForm == null)
					return;
				string theText = beldaNor.CCaptions.GetCaption(3500);
				if (m_projectChanged | m_objectsChanged) {
					theText = theText + " *";
				}

				m_theForm.Text = theText;
				if (m_activated) {
					AppMain.EnableGUICommand("FileSave", !m_projectChanged && !m_objectsChanged ? false : true);
					AppMain.EnableGUICommand("FileRestore", !m_projectChanged && !m_objectsChanged ? false : true);
				}

				AppMain.UpdateSaveAllButtons();
			}
		}

		/// <summary>
		/// Sends every kept robot-side point change to the simulator again. The list is not emptied
		/// here; only ClearChangedPoints removes entries.
		/// </summary>
		void UpdateOfflinePointChanges()
		{
			if (m_enabled && AppMain.Project.IsOpen) {
				foreach (SSimPointData simPt in m_changedPointsFromRC) {
					m_simulator.PointChangedFromRC(simPt);
				}
			}
		}
	}
}

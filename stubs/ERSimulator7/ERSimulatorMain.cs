// Stands in for ERSimulator7.ERSimulatorMain, the 3D robot simulator: a plain stand-in that draws
// nothing. It keeps the connection, the robots' models and the project's point and force files
// the IDE hands it, and shows a window listing them, so the IDE's simulator commands run.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ERSimulator7
{
    public class ERSimulatorMain
    {
        public static event SimPointChangedEventHandler SimPointChanged;
        public static event PlaybackStatusChangedEventHandler PlaybackStatusChanged;
        public static event EventHandler<ClipboardChangedEventArgs> SimClipboardChanged;
        public static event EventHandler<SimChangedEventArgs> SimChanged;
        public static event SimChangeRobotEventHandler SimChangeRobot;
        public static event SimCADToPointEventHandler SimCADToPoint;
        public static event SimForceObjectChangedEventHandler SimForceObjectChanged;
        public static event SimForceGuideObjectChangedEventHandler SimForceGuideObjectChanged;

        private readonly List<string> m_virtualControllers = new List<string>();
        private readonly List<string> m_controllerConnections = new List<string>();
        private readonly Dictionary<int, string> m_manipulators = new Dictionary<int, string>();
        private readonly Dictionary<int, List<string>> m_pointFiles = new Dictionary<int, List<string>>();
        private readonly Dictionary<int, List<string>> m_forceFiles = new Dictionary<int, List<string>>();
        private string m_connection;
        private string m_projectFile;
        private Form m_form;

        public string HelpFile { get; set; }

        public string ObjectDataPath { get; private set; }

        public void Initialize()
        {
        }

        public void Terminate()
        {
            SimulatorFormClose();
        }

        public void SwitchLanguage(int langID)
        {
        }

        public void ShowHelp()
        {
        }

        #region Connections

        public int ConnectController(string connectName, string ipAddress, int port)
        {
            if (!m_controllerConnections.Contains(connectName))
                m_controllerConnections.Add(connectName);
            m_connection = connectName;
            UpdateForm();
            return 0;
        }

        public int ConnectVirtual(string virtualControllerName)
        {
            if (!m_virtualControllers.Contains(virtualControllerName))
                m_virtualControllers.Add(virtualControllerName);
            m_connection = virtualControllerName;
            UpdateForm();
            return 0;
        }

        public void SimulatorDisconnect()
        {
            m_connection = null;
            UpdateForm();
        }

        public void AbnormalDisconnect()
        {
            SimulatorDisconnect();
        }

        public int NewVirtualController(string name)
        {
            if (!m_virtualControllers.Contains(name))
                m_virtualControllers.Add(name);
            return 0;
        }

        public int CopyNewVirtualController(string name, string copyName)
        {
            return NewVirtualController(name);
        }

        public int RemoveVirtualConnection(string name)
        {
            m_virtualControllers.Remove(name);
            return 0;
        }

        public int RemoveControllerConnection(string name)
        {
            m_controllerConnections.Remove(name);
            return 0;
        }

        public int RenameVirtualConnection(string oldName, string newName)
        {
            return Rename(m_virtualControllers, oldName, newName);
        }

        public int RenameControllerConnection(string oldName, string newName)
        {
            return Rename(m_controllerConnections, oldName, newName);
        }

        private int Rename(List<string> names, string oldName, string newName)
        {
            int i = names.IndexOf(oldName);
            if (i >= 0)
                names[i] = newName;
            if (m_connection == oldName)
                m_connection = newName;
            return 0;
        }

        public int SetManipulator(int robotNumber, string modelName)
        {
            m_manipulators[robotNumber] = modelName;
            UpdateForm();
            return 0;
        }

        public int RemoveManipulator(int robotNumber)
        {
            m_manipulators.Remove(robotNumber);
            UpdateForm();
            return 0;
        }

        #endregion

        #region Project, points and forces

        public void ProjectOpen(string projectFile, SSimPointFile[] pointFiles, SSimForceFile[] forceFiles)
        {
            m_projectFile = projectFile;
            m_pointFiles.Clear();
            m_forceFiles.Clear();
            foreach (SSimPointFile file in pointFiles)
                if (file != null)
                    m_pointFiles[file.RobotNumber] = new List<string>(file.FileNames ?? new string[0]);
            foreach (SSimForceFile file in forceFiles)
                if (file != null)
                    m_forceFiles[file.RobotNumber] = new List<string>(file.FileNames ?? new string[0]);
            UpdateForm();
        }

        public void ProjectClose()
        {
            m_projectFile = null;
            m_pointFiles.Clear();
            m_forceFiles.Clear();
            UpdateForm();
        }

        public void NewPointFile(int robotNumber, string pointFile)
        {
            AddFile(m_pointFiles, robotNumber, pointFile);
        }

        public void RemovePointFile(int robotNumber, string pointFile)
        {
            RemoveFile(m_pointFiles, robotNumber, pointFile);
        }

        public void RenamePointFile(int robotNumber, string oldPointFile, string newPointFile)
        {
            RemoveFile(m_pointFiles, robotNumber, oldPointFile);
            AddFile(m_pointFiles, robotNumber, newPointFile);
        }

        public void ReLoadPointFile(int robotNumber, string pointFile)
        {
        }

        public void PointChangedFromRC(SSimPointData point)
        {
        }

        public void PointAllDeletedFromRC(int robotNumber, string pointFile)
        {
        }

        public void NewForceFile(int robotNumber, string forceFile)
        {
            AddFile(m_forceFiles, robotNumber, forceFile);
        }

        public void RemoveForceFile(int robotNumber, string forceFile)
        {
            RemoveFile(m_forceFiles, robotNumber, forceFile);
        }

        public void RenameForceFile(int robotNumber, string oldForceFile, string newForceFile)
        {
            RemoveFile(m_forceFiles, robotNumber, oldForceFile);
            AddFile(m_forceFiles, robotNumber, newForceFile);
        }

        public void ReLoadForceFile(int robotNumber, string forceFile)
        {
        }

        public void ReLoadForceGuideFile(string forceGuideFile)
        {
        }

        public void ForceObjectChangedFromRC(SSimForceObjectData forceObject)
        {
        }

        public void ForceGuideObjectChangedFromRC(SSimForceGuideObjectData forceGuideObject)
        {
        }

        public void ForceObjectAllDeletedFromRC(int robotNumber, int objectType, string forceFile)
        {
        }

        public void SaveSimulatorObjects(string connectName)
        {
        }

        private void AddFile(Dictionary<int, List<string>> files, int robotNumber, string file)
        {
            List<string> list;
            if (!files.TryGetValue(robotNumber, out list))
                files[robotNumber] = list = new List<string>();
            if (!list.Contains(file))
                list.Add(file);
            UpdateForm();
        }

        private void RemoveFile(Dictionary<int, List<string>> files, int robotNumber, string file)
        {
            List<string> list;
            if (files.TryGetValue(robotNumber, out list))
                list.Remove(file);
            UpdateForm();
        }

        #endregion

        #region Window and editing

        public void SimulatorFormShow(EFormExecType execType, Form parent, bool openAsMDI)
        {
            if (m_form == null || m_form.IsDisposed)
            {
                m_form = execType == EFormExecType.eOperatorExec ? new RobotSimulatorOPForm() : new RobotSimulatorForm();
                if (openAsMDI && parent != null && parent.IsMdiContainer)
                    m_form.MdiParent = parent;
                else if (parent != null)
                    m_form.Owner = parent;
            }
            UpdateForm();
            m_form.Show();
            m_form.Activate();
        }

        public void SimulatorFormActivate()
        {
            if (m_form != null && !m_form.IsDisposed)
                m_form.Activate();
        }

        public void SimulatorFormClose()
        {
            if (m_form != null && !m_form.IsDisposed)
                m_form.Close();
            m_form = null;
        }

        public void SimulatorObjectCopy()
        {
        }

        public void SimulatorObjectCut()
        {
        }

        public void SimulatorObjectPaste()
        {
        }

        public void StartStepJog()
        {
        }

        public void StopStepJog()
        {
        }

        private void UpdateForm()
        {
            RobotSimulatorForm form = m_form as RobotSimulatorForm;
            if (form == null || form.IsDisposed)
                return;
            List<string> lines = new List<string>();
            lines.Add("Connection: " + (m_connection ?? ""));
            lines.Add("Project: " + (m_projectFile ?? ""));
            foreach (KeyValuePair<int, string> robot in m_manipulators)
                lines.Add(string.Format("Robot {0}: {1}", robot.Key, robot.Value));
            foreach (KeyValuePair<int, List<string>> files in m_pointFiles)
                lines.Add(string.Format("Robot {0} point files: {1}", files.Key, string.Join(", ", files.Value)));
            foreach (KeyValuePair<int, List<string>> files in m_forceFiles)
                lines.Add(string.Format("Robot {0} force files: {1}", files.Key, string.Join(", ", files.Value)));
            form.ShowLines(lines);
        }

        #endregion
    }

    /// <summary>The simulator window: lists what the simulator holds instead of drawing it.</summary>
    public class RobotSimulatorForm : Form
    {
        private readonly ListBox m_list;

        public RobotSimulatorForm()
        {
            Text = "Simulator";
            Width = 480;
            Height = 320;
            m_list = new ListBox();
            m_list.Dock = DockStyle.Fill;
            m_list.IntegralHeight = false;
            Controls.Add(m_list);
        }

        public void ShowLines(List<string> lines)
        {
            m_list.Items.Clear();
            m_list.Items.AddRange(lines.ToArray());
        }
    }

    /// <summary>The simulator window shown in the operator window.</summary>
    public class RobotSimulatorOPForm : RobotSimulatorForm
    {
    }
}

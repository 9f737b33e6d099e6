/*
 * Declares, with no implementation, the members a host object exposes to its clients: read-only
 * and settable properties, three events, and methods grouped under Public Methods, Socket methods
 * and FG methods. Several robot values come in two forms, a get_ method taking an int index and a
 * parameterless property of the same name. Most operations return int, and GetErrorMsg turns an
 * int errCode into a string. Each event can be raised through a matching Fire method whose
 * parameters equal the nested delegate's. Windows Forms controls appear as parameters, which is
 * why that namespace is imported.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace beldaNor
{
    public interface IRCIF
    {
        // Public Properties
        string AppImagePath { get; }
        string ControllerFirmware { get; }
        SSupportVersions ControllerSupportedVersions { get; }
        /// <summary>
        /// C# has no named indexed properties, so a per-index value takes the form of a get_
        /// method; unlike RobotIsSixAxis and the Robot values below, EnabledJoints has no
        /// parameterless property beside it.
        /// </summary>
        bool get_EnabledJoints(int index);
        string HelpFile { get; }
        bool IsControllerConnected { get; }
        bool IsFirstSession { get; }
        bool IsOCROptionActive { get; }
        int JogButtonOrientation { get; }
        /// <summary>
        /// JogDistSelection, JogInCycle, JogMode, JogMouseUp and JogSpeed are the only properties
        /// with setters; every other property here is read-only.
        /// </summary>
        int JogDistSelection { get; set; }
        bool JogInCycle { get; set; }
        int JogMode { get; set; }
        bool JogMouseUp { get; set; }
        int JogSpeed { get; set; }
        int MaxArms { get; }
        int MaxTools { get; }
        bool MonitorMode { get; }
        int NumberOfRobots { get; }
        bool ProjectBuildComplete { get; }
        bool get_RobotIsSixAxis(int index);
        bool RobotIsSixAxis { get; }
        string get_RobotModel(int index);
        string RobotModel { get; }
        SolneLinMountType get_RobotMountType(int index);
        SolneLinMountType RobotMountType { get; }
        string get_RobotName(int index);
        string RobotName { get; }
        SolneLinSubType get_RobotSubType(int index);
        SolneLinSubType RobotSubType { get; }
        SolneLinType get_RobotType(int index);
        SolneLinType RobotType { get; }
        string get_RobotTypeName(int index);
        string RobotTypeName { get; }
        bool RunMode { get; }
        /// <summary>
        /// SpelIF and SpelParser are typed as object, so a caller must cast them before using any
        /// member beyond those object itself provides.
        /// </summary>
        object SpelIF { get; }
        object SpelParser { get; }
        string Version { get; }
        bool VisionEnabled { get; }

        //Public Events
        event CtrlrDisplayEventHandler CtrlrDisplayEvent;
        event CtrlrSystemEventHandler CtrlrSystemEvent;
        event CtrlrTaskEventHandler CtrlrTaskEvent;

        // Public Methods
        void AbortControllerCommand(bool noError);
        void AbortFGSequence();
        void AddBreakpoint(EBreakpointType breakpointType, string seqName, string objName);
        int AddControllerConnection(SCtrlrConnection newConnection);
        void AddForceFile(int robotNumber, string fileName);
        void AddPointFile(int robotNumber, string fileName);
        void AllFormsClosed();
        bool ArmWizard(int robotNumber);
        int BuildProject(bool pointFilesOnly);
        int CheckAxesLocked(int robotNumber, int captionID);
        int CheckEStop(int captionID);
        int CheckErrorAndReset(int captionID);
        int CheckMotorsOn(int robotNumber, int captionID);
        int CheckSafeguard(int captionID);
        int CloseControllerProject();
        bool ConnectToController(bool useWaitCursor);
        int ConnectToControllerEx(int connectionNumber, bool inProgramMode);
        int Continue();
        int CreateFGSpelSequence(string seqName, string fileName);
        void RenameFGSpelSequence(string oldName, string newName);
        int DisconnectFromController();
        void EnableVideo(bool enable);
        /// <summary>
        /// The four overloads cover each combination of with or without robotNumber and with or
        /// without a reply; reply is passed by ref, so C# requires the caller's string to be
        /// assigned before the call, and the implementation may replace it.
        /// </summary>
        int ExecRobotCmd(int robotNumber, string cmd, ref string reply, bool useCursor, bool showError, int timeout);
        int ExecRobotCmd(int robotNumber, string cmd, bool useCursor, bool showError, int timeout);
        int ExecRobotCmd(string cmd, ref string reply, bool useCursor, bool showError, int timeout);
        int ExecRobotCmd(string cmd, bool useCursor, bool showError, int timeout);
        int ExecRobotMotionCmd(string caption, string cmd);
        int ExecGUITaskAndWait(int guiTaskID, string function, SFuncParamInfo[] @params, int taskType, bool processWindowsEvents);
        void FillArmCombo(ComboBox cmb);
        void FillJogModeCombo(ComboBox cmb);
        void FillLocalCombo(ComboBox cmb);
        void FillRobotCombo(ComboBox cmb);
        void FillToolCombo(ComboBox cmb);
        void FireCtrlrDisplayEvent(int eventID, int taskID, string @params);
        void FireCtrlrSystemEvent(int eventID, string @params);
        void FireCtrlrTaskEvent(int eventID, int taskID, string @params);
        void ForceRecompile();
        double GetArmset(int robotNumber, int armNumber, int paramNumber);
        List<SCtrlrConnection> GetControllerConnections();
        /// <summary>
        /// jointAngles is passed by value, so an implementation can only write into the array the
        /// caller supplies, and the caller decides its length; the same holds for GetJogDistValues
        /// and SetJogDistValues.
        /// </summary>
        int GetCurrAgl(int robotNumber, float[] jointAngles);
        void GetCurrentLocal(int robotNumber, ref int local);
        int GetCurrPos(int robotNumber, int arm, int tool, int local, CRobotPoint point);
        int GetCurrRobot();
        string GetErrorMsg(int errCode);
        int GetForceLowPower(ref bool forceLow);
        /// <summary>
        /// The two overloads differ only in the ref SFuncInfo[] parameter, which lets an
        /// implementation return a full array alongside the returned names.
        /// </summary>
        string[] GetFunctionNames(SFuncParamInfo[] requiredParams, ref SFuncInfo[] allFuncsAndParams);
        string[] GetFunctionNames(SFuncParamInfo[] requiredParams);
        int GetIOStatus(int ioType, int bit, ref bool status);
        int GetJogDistValues(float[] values);
        int[] GetJoints(int robotNumber);
        string[] GetGlobalVarNames();
        int GetMaxLJMFlag(int robotNumber, ref int maxLJMFlag);
        bool GetPassword(string dialogTitle, string message, ref string password);
        int GetRobotForceSensor(int robotNumber, ref int sensorNumber);
        List<string> GetRobotForceFiles(int robotNumber);
        int GetRobotLocalOrg(int robotNumber, int localNumber, CRobotPoint point);
        List<string> GetRobotPointFiles(int robotNumber);
        List<SListItem> GetRobotPointList(int robotNumber, string pointFileName, bool onlyDefined);
        List<int> GetRobotsWithForceSensors();
        /// <summary>
        /// All nine arguments are ref, so each must be assigned before the call; because jointsFree
        /// is a ref array, the implementation may substitute a new array rather than fill the one
        /// passed in.
        /// </summary>
        int GetRobotStatus(ref int currRobotNum, ref int currArm, ref int currTool, ref int currLocal, ref bool motorOnEnabled, ref bool mcalRequired, ref bool motorsOn, ref bool powerHigh, ref bool[] jointsFree);
        int GetVarValue(string varName, ref string value);
        int Halt(int taskNumber);
        bool ImpedanceWizard(int robotNumber, object forceControl, object forceCoordSys, ref int propCode);
        bool ImpedanceWizardFG(object fgObj, ref int propCode);
        int InitRobotStatus();
        bool IsArmDefined(int robotNumber, int armNumber);
        bool IsFileInProject(string fileName);
        bool IsLocalDefined(int robotNumber, int localNumber);
        bool IsPointFileChanged(string fileName);
        bool IsToolDefined(int robotNumber, int toolNumber);
        int Jog(Button jogButton);
        bool LocalWizard(int robotNumber);
        /// <summary>
        /// Locking and unlocking are separate members: LockFGMQue pairs with UnlockFGMQue, and
        /// LockFGRQue with UnlockFGRQue, both listed under FG methods.
        /// </summary>
        void LockFGMQue();
        void LockFGRQue();
        void LogError(Exception e);
        int OpenControllerProject();
        int Pause();
        void ProcessCommandsAndUpdate();
        int ProcessFGFile(int seqNumber);
        void ReloadVisionGUI();
        void RemoveBreakpoint(EBreakpointType breakpointType, string seqName, string objName);
        void RemoveControllerConnection(int connectionIndex);
        int Resume(int taskNumber);
        int ResumeFGSequence(int taskNumber);
        bool SavePointFile(string fileName);
        void SaveProjectFile();
        int SendBreakpointsToController();
        int SendFileFromController(string fileName, bool onlyIfNewer);
        int SendFileFromControllerEx(string srcPath, string destPath);
        void SendFileToController(string fileName);
        int SendFileToControllerEx(string srcPath, string destPath);
        /// <summary>
        /// SendVGCmdComplete, SetFormClosed, SetInputBoxComplete and SetMsgBoxComplete each take an
        /// int task together with an int errCode.
        /// </summary>
        int SendVGCmdComplete(int task, int cmdID, int errCode, string data);
        int SetCurrentCamera(int camera);
        void SetCurrentLocal(int robotNumber, int local);
        int SetForceLowPower(bool forceLow);
        void SetFormClosed(int task, string formName, int result, int errCode);
        void SetInputBoxComplete(int task, string inputText, int errCode);
        int SetJogDistValues(float[] values);
        void SetMsgBoxComplete(int task, int result, int errCode);
        int SetVarValue(string varName, string value);
        int ShowExecSpelCmd(string caption, string command);
        void ShowGUIFunction(string fileName, string funcName, string @params);
        void ShowIOMonitor();
        void ShowVGDialog(Form parent);
        int Start(int programNumber);
        int StartFGSequence(string seqName);
        void StatusBarMsg(int captionID);
        int Stop();
        bool SwitchLanguage(int langID);
        bool TaskRunning(string taskName);
        /// <summary>
        /// The three overloads narrow step by step. The full form also names a pointFile and
        /// returns pointNumber by ref; the next takes arm, tool and local; the last takes only the
        /// robot, the two caption texts and the point.
        /// </summary>
        bool TeachPoint(int robotNumber, string title, string prompt, int arm, int tool, int local, CRobotPoint point, string pointFile, ref int pointNumber);
        bool TeachPoint(int robotNumber, string title, string prompt, int arm, int tool, int local, CRobotPoint point);
        bool TeachPoint(int robotNumber, string title, string prompt, CRobotPoint point);
        bool ToolWizard(int robotNumber);
        
        //Socket methods
        bool CanUseSpelSockets();
        int SocketBind(int handle, string ipAddress, int port);
        /// <summary>
        /// SocketCreate is the only socket member that produces a handle, returning it through its
        /// ref int; every other socket member except CanUseSpelSockets takes that int handle. The
        /// family, type and protocol use the System.Net.Sockets enumerations.
        /// </summary>
        int SocketCreate(System.Net.Sockets.AddressFamily addressFamily, System.Net.Sockets.SocketType socketType, System.Net.Sockets.ProtocolType protocolType, ref int handle);
        int SocketConnect(int handle, string ipAddress, int port);
        int SocketClose(int handle);
        int SocketEnableBroadcast(int handle, bool enable);
        bool SocketIsConnected(int handle);
        /// <summary>
        /// The caller supplies data, gives its usable size in bufSize and passes an offset into it;
        /// the count actually read comes back through bytesReceived, which must be assigned before
        /// the call because it is ref.
        /// </summary>
        int SocketRecv(int handle, int flags, int bufSize, int offset, byte[] data, ref int bytesReceived);
        int SocketRecvFrom(int handle, int flags, int bufSize, int offset, byte[] data, ref int bytesReceived);
        int SocketSetSendTimeout(int handle, int timeOut);
        int SocketSetRecvTimeout(int handle, int timeOut);
        int SocketSetSendBufferSize(int handle, int size);
        int SocketSetRecvBufferSize(int handle, int size);
        /// <summary>
        /// count gives how many bytes of data to send; SocketSendTo also takes a destination
        /// address and port on every call.
        /// </summary>
        int SocketSend(int handle, int flags, int count, byte[] data);
        int SocketSendTo(int handle, string ipAddress, int port, int flags, int count, byte[] data);

        //FG methods
        void UnlockFGMQue();
        void UnlockFGRQue();
        int WaitFGSequenceDone(string seqName);

        //Delegates for the CtrlrDisplayEvent, CtrlrSystemEvent and CtrlrTaskEvent declared above.
        public delegate void CtrlrDisplayEventHandler(int eventID, int taskID, string @params);
        public delegate void CtrlrSystemEventHandler(int eventID, string @params);
        public delegate void CtrlrTaskEventHandler(int eventID, int taskID, string @params);
    }
}

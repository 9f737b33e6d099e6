/*
 * Holds GUI engine commands in two roles: each instance is a command record (a command code, up to
 * five single parameters or a parameter array, and an error code), and one instance set up with
 * Initialize serves as a queue of such records shared between threads. The AddCmd overloads build
 * a new record, fill it in and pass it to AddQueCmd, which enqueues it under a mutex. GetCmd takes
 * records off in the same order under the same mutex. Initialize must run before any AddCmd,
 * AddQueCmd or GetCmd, since the queue is null until then.
 */
using System;
using System.Collections;
using System.Threading;

namespace beldaTo {
   // container for holding and passing GUI engine commands
   //
   internal class CGuiCmdQue {
      public enum EGuiCmds
      {
         /// <summary>
         /// NoOp is the first member and so has value 0, which makes it the default; the
         /// parameterless constructor also sets it.
         /// </summary>
         NoOp,
         AllFormsClosed,
         ChangeControllerOprMode,
         ChangeRobot,
         CheckSyntax,
         ConnectToController,
         ControllerEvent,
         DebugLogMsg,
         Delay,
         DisconnectClose,
         DisconnectController,
         DisconnectDetected,
         DisplayVarsOpen,
         DownloadFileFromController,
         EnableGraphics,
         EnableVideo,
         ExecCommandWindowCmd,
         ExecSpelCmd,
         EZGUIDisplayEvent,
         EZGUISystemEvent,
         EZGUITaskEvent,
         FileProcessEvent,
         FGClose,
         FGOpen,
         ForceMonitorClose,
         ForceMonitorOpen,
         ForceStartScan,
         ShowExecSpelCmd,
         GUIBEvent,
         GUIBOpen,
         GUIBPrint,
         InitFieldbusMaster,
         IOLabelEditorOpen,
         IOMonitorBitOnOff,
         IOMonitorClose,
         IOMonitorOpen,
         MacrosOpen,
         MaintenanceOpen,
         MainToolClick,
         OperatorEnableInput,
         OperatorPrint,
         PreferencesOpen,
         ProcessBreakpoint,
         ProcessError,
         ProcessHalt,
         ProcessRobotParmChange,
         ProjectBuild,
         ProjectClose,
         ProjectOpen,
         RemoveVideoDisplay,
         RestartController,
         RobotMgrApplyChanges,
         RobotMgrClose,
         RobotMgrExecMotionCmd,
         RobotMgrFreeAxes,
         RobotMgrHome,
         RobotMgrJogButtonDown,
         RobotMgrMcal,
         RobotMgrMotor,
         RobotMgrOpen,
         RobotMgrOpenForOperator,
         RobotMgrPower,
         RobotMgrReset,
         RobotMgrRestoreChanges,
         RobotMgrRunVisSequence,
         RobotMgrSetPoint,
         RobotMgrTeachForce,
         RobotMgrTeachPoint,
         RobotMgrUpdateForceFiles,
         RobotMgrUpdatePointFiles,
         RobotMgrUpdatePosition,
         RunDialogEvent,
         RunEnableInput,
         RunPrint,
         RunResume,
         RunRunWindow,
         RunStart,
         RunTestAutoMode,
         SecurityEvent,
         SendUserInput,
         SetCurrCamera,
         SetPlaybackGUI,
         SetupCommunications,
         SetVideoDisplay,
         SetVarValue,
         ShowControllerTools,
         ShowSystemConfiguration,
         ShowTooManyBreakpoints,
         ShowVisionGuideDialog,
         ShutdownEvent,
         ShutdownRC,
         SimulatorShow,
         SimulatorShowForOperator,
         SpelComCloseRC,
         SpelComEvent,
         SpelComOpenRC,
         SpelComWaitCommandComplete,
         StartGUITask,
         StatusWindowOpen,
         SystemHistoryOpen,
         TaskMgrClose,
         TaskMgrOpen,
         TeachPoint,
         UpdateMainEstopSafeguard,
         UpdateFunctions,
         UserErrorEditorOpen,
         VCal,
         VCalPoints,
         VDefArm,
         VDefLocal,
         VDefTool,
         VGActivate,
         VGoCenter,
         VGClose,
         VGOpen,
         VShowModel,
         VStatsShow,
         VTrain,
         WindowCloseAll }
      ;

      /// <summary>
      /// Only one of the two parameter styles is filled by AddCmd: either Param1 to Param5 or
      /// ParamArray, never both.
      /// </summary>
      public CGuiCmdQue.EGuiCmds Command;
      public int ErrCode = (int) 0;
      public object Param1 = (object) null;
      public object Param2 = (object) null;
      public object Param3 = (object) null;
      public object Param4 = (object) null;
      public object Param5 = (object) null;
      public object[] ParamArray = (object[]) null;
      public ecCore AppMain = (ecCore) null;
      public bool Executed = false;
      public bool DeleteAfterExecuted = true;

      // Data members
      private Queue m_que = (Queue) null;
      /// <summary>
      /// The mutex guards m_que, so only the instance that owns the queue uses it, even though
      /// every constructed record creates its own.
      /// </summary>
      private Mutex m_queMutex;


      // Constructor
      public CGuiCmdQue()
      {
         this.Command = CGuiCmdQue.EGuiCmds.NoOp;
         this.ErrCode = (int) 0;
         this.Param1 = (object) null;
         this.Param2 = (object) null;
         this.Param3 = (object) null;
         this.Param4 = (object) null;
         this.Param5 = (object) null;
         this.ParamArray = (object[]) null;
         this.Executed = false;
         this.DeleteAfterExecuted = true;
         // An unnamed mutex is local to this process, and it must be released on the thread that
         // acquired it, which the try/finally blocks below do.
         this.m_queMutex = new System.Threading.Mutex();
      }


      /// <summary>
      /// A command record with its first parameters, for AddQueCmd.
      /// </summary>
      public CGuiCmdQue(CGuiCmdQue.EGuiCmds cmd, object param1 = null, object param2 = null) : this()
      {
         // The chained this() call runs first, so every field not set here keeps the defaults
         // above.
         this.Command = cmd;
         this.Param1 = param1;
         this.Param2 = param2;
      }


      /// <summary>
      /// Calls with one to five arguments go to the fixed-arity overloads below, so this one is
      /// used for six or more. A single object[] argument also lands here, because object[] fits
      /// better than object: AddCmd(cmd, new object[]{a, b}) sets ParamArray to {a, b} and leaves
      /// Param1 null.
      /// </summary>
      public CGuiCmdQue AddCmd(CGuiCmdQue.EGuiCmds cmd, params object[] paramArray)
      {
         CGuiCmdQue que = new CGuiCmdQue();
         que.Command = cmd;
         que.ParamArray = paramArray;
         AddQueCmd(que);
         // The returned record is the same object now in the queue, so a caller can keep it and
         // read fields that are set later.
         return que;
      }


      public CGuiCmdQue AddCmd(CGuiCmdQue.EGuiCmds cmd, object param1, object param2, object param3, object param4, object param5)
      {
         CGuiCmdQue que = new CGuiCmdQue();
         que.Command = cmd;
         que.Param1 = param1;
         que.Param2 = param2;
         que.Param3 = param3;
         que.Param4 = param4;
         que.Param5 = param5;
         AddQueCmd(que);
         return que;
      }


      public CGuiCmdQue AddCmd(CGuiCmdQue.EGuiCmds cmd, object param1, object param2, object param3, object param4)
      {
         CGuiCmdQue que = new CGuiCmdQue();
         que.Command = cmd;
         que.Param1 = param1;
         que.Param2 = param2;
         que.Param3 = param3;
         que.Param4 = param4;
         AddQueCmd(que);
         return que;
      }


      public CGuiCmdQue AddCmd(CGuiCmdQue.EGuiCmds cmd, object param1, object param2, object param3)
      {
         CGuiCmdQue que = new CGuiCmdQue();
         que.Command = cmd;
         que.Param1 = param1;
         que.Param2 = param2;
         que.Param3 = param3;
         AddQueCmd(que);
         return que;
      }


      public CGuiCmdQue AddCmd(CGuiCmdQue.EGuiCmds cmd, object param1, object param2)
      {
         CGuiCmdQue que = new CGuiCmdQue();
         que.Command = cmd;
         que.Param1 = param1;
         que.Param2 = param2;
         AddQueCmd(que);
         return que;
      }


      /// <summary>
      /// The single argument goes to Param1, not ParamArray.
      /// </summary>
      public CGuiCmdQue AddCmd(CGuiCmdQue.EGuiCmds cmd, object param)
      {
         CGuiCmdQue que = new CGuiCmdQue();
         que.Command = cmd;
         que.Param1 = param;
         AddQueCmd(que);
         return que;
      }


      public CGuiCmdQue AddCmd(CGuiCmdQue.EGuiCmds cmd)
      {
         CGuiCmdQue que = new CGuiCmdQue();
         que.Command = cmd;
         AddQueCmd(que);
         return que;
      }


      public void AddQueCmd(CGuiCmdQue queCmd)
      {
         try
         {
            m_queMutex.WaitOne();
            m_que.Enqueue(queCmd);
            // This clears only the local copy of the reference; the queue and the caller still
            // hold the record.
            queCmd = null;
         }
         finally
         {
            m_queMutex.ReleaseMutex();
         }
      }


      /// <summary>
      /// Takes the oldest queued command off the queue, under the same mutex as AddQueCmd;
      /// null when the queue is empty.
      /// </summary>
      public CGuiCmdQue GetCmd()
      {
         try
         {
            m_queMutex.WaitOne();
            // Dequeue throws on an empty Queue, so the count check returns null instead; a caller
            // polling the queue stops when it gets null. Records come back in the order they were
            // added, for example AddCmd(A) then AddCmd(B) gives A first.
            return m_que.Count > 0 ? (CGuiCmdQue) m_que.Dequeue() : null;
         }
         finally
         {
            m_queMutex.ReleaseMutex();
         }
      }


      /// <summary>
      /// Each call replaces the queue with an empty one, so any commands still queued are dropped.
      /// It does not take the mutex, so it should run before other threads start adding or reading.
      /// </summary>
      public void Initialize()
      {
         m_que = new Queue();
      }
   }
} // namespace beldaTo

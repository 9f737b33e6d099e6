/*
 * Declares the shared vocabulary of the controller class. It has enums for connection, control
 * device, operation mode, task, fieldbus, I/O and health states, and plain records that carry
 * configuration and status values. It also has event argument classes with matching delegates that
 * deliver controller notifications. Apart from one computed property and one field-by-field copy,
 * nothing here has behaviour; the rest of the partial class fills and reads these records. Most
 * records are structs, so assigning one copies its fields, but the arrays inside them stay shared
 * between copies. Where enum members get implicit values, their order in the source fixes their
 * numbers.
 */
using System;

namespace beldaTo
{
    /// <summary>
    /// ** CController types **
    ///
    /// Enums, data records, event arguments and event handlers of the controller class.
    /// </summary>
    internal partial class CController
    {
        /// <summary>
        /// No member has the value 0, so default(EConnectType) matches none of the three kinds. The
        /// Type field of a newly created SConnection therefore holds an unnamed 0 until it is
        /// assigned.
        /// </summary>
        public enum EConnectType
        {
            ConnectTypeUSB = 1,
            ConnectTypeETH = 2,
            ConnectTypeVirtual = 3
        }

        /// <summary>
        /// The device that starts and stops the tasks of the controller.
        /// </summary>
        public enum EControlDevice
        {
            /// <summary>
            /// Several names share one value: PC, Local and Robot are all 0, RemoteIO and DI are 1,
            /// RemoteEthernet and Ethernet are 3, RemoteRS232 and Serial are 4. Names with the same
            /// value compare equal, so a switch can list only one of each group, because a second
            /// case label with the same value does not compile. Enum.ToString on such a value may
            /// return any name of its group.
            /// </summary>
            PC = 0,
            Local = 0,
            Robot = 0,
            RemoteIO = 1,
            DI = 1,
            OP = 2,
            RemoteEthernet = 3,
            Ethernet = 3,
            RemoteRS232 = 4,
            Serial = 4,
            TP3 = 5,
            CONTROLBOX = 6,
            FTPANEL = 7,
            TeachPendantHighRes = 8,
            T2 = 9,
            CoordinatorTable = 10
        }

        /// <summary>
        /// Program is 0, so an unassigned field or zero-initialized record of this type reads as
        /// Program, not as an unknown mode.
        /// </summary>
        public enum EOperationMode
        {
            Program = 0,
            Auto = 1,
            Teach = 2,
            Test = 3
        }

        /// <summary>
        /// RC700 is 0 and so is the value any unassigned field of this type holds.
        /// </summary>
        public enum EControllerType
        {
            RC700 = 0,
            RC90 = 1,
            TorVT = 2
        }

        /// <summary>
        /// Events of the controller. The numbers below 100 are the ones the run and operator
        /// windows switch on by number.
        /// </summary>
        public enum EControllerEvent
        {
            /// <summary>
            /// The explicit numbers leave gaps (2, 6, 10 and 15 to 48). Casting one of those
            /// integers to this enum gives an unnamed value that matches no case. An EventID of 0,
            /// the default, is also unnamed, since the lowest member is 1.
            /// </summary>
            AllTasksStopped = 1,
            NormalTasksStopped = 3,
            TasksPaused = 4,
            TasksContinued = 5,
            EStopOn = 7,
            EStopOff = 8,
            ForceLowPowerChange = 9,
            SpeedFactorChanged = 11,
            SafeguardOpened = 12,
            SafeguardClosed = 13,
            TasksStarted = 14,
            Warning = 49,
            DisconnectDetected = 50,
            /// <summary>
            /// From OperationModeChanged = 100 on, each name takes the previous value plus one:
            /// PrintOutput is 101, ErrorOccurred 102, ErrorCleared 103. Inserting, removing or
            /// reordering a name here shifts the number of every name after it. Any code or stored
            /// value that depends on those numbers would then see a different event.
            /// </summary>
            OperationModeChanged = 100,
            PrintOutput,
            ErrorOccurred, ErrorCleared, MotorsChanged, CurrRobotChanged,
            ArchModified, ArmChanged, ArmModified, BoxesModified, ECPChanged, ECPModified, ECPsModified,
            ForceSensorModified, ForceSensorParamsChanged, HomeConfigModified, HomeModified,
            InertiaParamsChanged, LocalChanged, LocalModified, LocalsModified, MassChanged, MassModified,
            McordrModified, PalletModified, PassChanged, PlanesModified, PointFileChanged,
            PropertiesModified, RangeModified, ToolChanged, ToolModified, ToolsModified, VRTModified,
            VRTsModified, WeightModified, XYZLimModified,
            /// <summary>
            /// The names starting with m and t continue the same implicit count after
            /// XYZLimModified. Their numbers therefore depend on every member listed before them,
            /// down to OperationModeChanged.
            /// </summary>
            mCtrlStarting, mCtrlStopping, mErrorCleared, mErrorOccurred, mGuardFailed, mGuardReset,
            mHomeReturningChanged, mInitial, mMCMasterInvalidated, mMCtrlDebugChanged, mMCtrlDetectError,
            mMCtrlEmgError, mMCtrlMotorsOff, mMCtrlMotorsOn, mMCtrlReset, mMCtrlSafeguardError,
            mMCtrlStart, mMCtrlStop, mMCtrlZeroReset, mMotorsOnChanged, mOperationModeChanged,
            mPauseChanged, mSetAutoErrorReset, mSetDebug, mSetError, mSetInitial, mSetOrgReturn,
            mSetPause, mSetPowerOn, mSetProgram, mSetProgramEnable, mSetRun, mSetSafeguardError,
            mSetSync, mSetTeach, mSetTeach2, mSetTeachLock, mSetVerOK, mSetWarning, mStateChanged,
            mSysBreakChanged, mTCtrlQuit, mTCtrlScriptQuit, mTCtrlScriptSelect, mTCtrlSelect,
            mTeachLockChanged, tBGTaskManuallyAborting, tTaskAborted, tTaskNewState,
            tTaskPauseChanged, tTaskStateChanged
        }

        /// <summary>
        /// None is 0, so a zero-initialized STaskData or SGUITaskData reports status None until it
        /// is filled.
        /// </summary>
        public enum ETaskStatus
        {
            None = 0,
            Run = 1,
            Halt = 2,
            Pause = 3,
            Finished = 4,
            Aborted = 5,
            Error = 6,
            Quit = 7,
            Step = 8,
            Walk = 9,
            Waiting = 10,
            Breakpoint = 11
        }

        /// <summary>
        /// StopNormal is 0, so an unset EStopType means a normal stop rather than StopAll.
        /// </summary>
        public enum EStopType
        {
            StopNormal = 0,
            StopAll = 1
        }

        public enum EShutdownResult
        {
            ExitOnly = 0,
            ShutdownSystem = 1,
            RebootSystem = 2
        }

        public enum EJogCommand
        {
            Continuous = 0,
            StepPTP = 1,
            StepCP = 2
        }

        public enum EJogWarning
        {
            JogWarnNone = 0,
            JogWarnLimit = 1
        }

        public enum EAlarmType
        {
            Battery = 0,
            Grease = 1
        }

        public enum EAlarmStatus
        {
            /// <summary>
            /// OK is 0. A zero-initialized SAlarmInfo or AlarmStatusChangedEventArgs therefore
            /// reports OK until its status is set.
            /// </summary>
            OK = 0,
            Warning = 1,
            NoDate = 2
        }

        public enum EHealthStatus
        {
            /// <summary>
            /// NotSet is 0, the value a freshly created health record holds. Unknown is a separate
            /// state with value 1, so the two are not interchangeable in comparisons.
            /// </summary>
            NotSet = 0,
            Unknown = 1,
            OK = 2,
            Warning = 3,
            Reserved = 4
        }

        public enum EControllerPartType
        {
            Battery = 0
        }

        /// <summary>
        /// SRobotJointHealthInfo has six SRobotHealthInfo fields named after these part kinds. Each
        /// of those fields carries its own PartType of this enum.
        /// </summary>
        public enum SolneLinPartType
        {
            Battery = 0,
            Motor = 1,
            Gear = 2,
            TimingBelt = 3,
            BallScrewSpline = 4,
            Grease = 5
        }

        public enum EFbusMasterType
        {
            /// <summary>
            /// None is 0, so a default SFbusMasterInfo has master type None as well as Installed
            /// false.
            /// </summary>
            None = 0,
            DeviceNet = 1,
            ProfibusDP = 2,
            EthernetIP = 3,
            CCSMaster = 4,
            HikariHLS = 5
        }

        public enum EFbusMasterHost
        {
            PC = 0
        }

        public enum EFbusMasterModuleType
        {
            PCIModule = 0
        }

        public enum EFbusSlaveType
        {
            /// <summary>
            /// None is 0, the value of an unset slave type.
            /// </summary>
            None = 0,
            DeviceNet = 1,
            ProfibusDP = 2,
            CCLink = 3,
            /// <summary>
            /// EthernetIP and EtherNetIP are two spellings of the value 4. They compare equal, and
            /// ToString on 4 may return either one.
            /// </summary>
            EthernetIP = 4,
            EtherNetIP = 4,
            Profinet = 5,
            EtherCAT = 6,
            FLnet = 7,
            ModbusTCP = 8,
            ModbusRTU = 9
        }

        public enum EPGSystemType
        {
            None = 0,
            Robot = 1,
            Encoder = 2
        }

        public enum EPartFeederModel
        {
            Asycube240 = 0
        }

        public enum ERemoteUserOutputType
        {
            Level = 0,
            Pulse = 1,
            Latch = 2
        }

        public enum ERemoteUserOutputPolarity
        {
            ActiveLow = 0,
            ActiveHigh = 1
        }

        /// <summary>Port kinds of the I/O monitor: bit, byte or word of inputs, outputs and memory I/O.</summary>
        public enum IOPortType
        {
            /// <summary>
            /// The values are implicit from BitIn 0 through DwordMem 8 in source order. Only memory
            /// has a dword kind, and there is no WordOut-style word kind for memory. Moving a name
            /// changes its number.
            /// </summary>
            BitIn, ByteIn, WordIn, BitOut, ByteOut, WordOut, BitMem, ByteMem, DwordMem
        }

        /// <summary>
        /// The I/O groups the I/O monitor lists, by the numbers CIOMonitor and frmIOMon test (2 is
        /// memory I/O).
        /// </summary>
        public enum IOTypeItem
        {
            /// <summary>
            /// The values skip 23, 28, 35 and 38, so the highest value is not the member count
            /// minus one. A loop from 0 to 40 meets integers with no name. Enum.GetValues returns
            /// only the named values.
            /// </summary>
            Inputs = 0, Outputs = 1, ClientSpecific = 2, StandardInputs = 3, StandardRIOInputs = 4, DU1Inputs = 5,
            DU1RIOInputs = 6, DU2Inputs = 7, DU2RIOInputs = 8, DU3Inputs = 9, DU3RIOInputs = 10, StandardOutputs = 11,
            StandardRIOOutputs = 12, DU1Outputs = 13, DU1RIOOutputs = 14, DU2Outputs = 15, DU2RIOOutputs = 16,
            DU3Outputs = 17, DU3RIOOutputs = 18, FieldbusSlaveInputs = 19, FieldbusSlaveOutputs = 20,
            FieldbusMasterInputs = 21, FieldbusMasterOutputs = 22, ExtendedInputs1 = 24, ExtendedInputs2 = 25,
            ExtendedInputs3 = 26, ExtendedInputs4 = 27, ExtendedOutputs1 = 29, ExtendedOutputs2 = 30,
            ExtendedOutputs3 = 31, ExtendedOutputs4 = 32, HandInputs = 33, HandOutputs = 34,
            Euromap67Inputs1 = 36, Euromap67Inputs2 = 37, Euromap67Outputs1 = 39, Euromap67Outputs2 = 40
        }

        /// <summary>
        /// Value kinds of the I/O monitor columns; bits, bytes and words are the I/O label groups
        /// of CIOLabelEditor.GetIOLabel (0 to 8).
        /// </summary>
        public enum OlioTyyppi
        {
            /// <summary>
            /// The values are implicit: OlioBitti is 0, OlioMoWord is 8, OlioDword is 9 and
            /// OlioOutDword is 10. The two dword kinds therefore fall above the 0 to 8 range of the
            /// first nine names.
            /// </summary>
            OlioBitti, OlioTavu, OlioWord, OlioOutBitti, OlioOutTavu, OlioOutWord, OlioMoBit, OlioMoTavu,
            OlioMoWord, OlioDword, OlioOutDword
        }

        /// <summary>I/O label types of the I/O label editor.</summary>
        public enum eLCIOTypes
        {
            /// <summary>
            /// The values are implicit from ICTInputBit 0 upward in source order. For example,
            /// ICTOutputBit is 3, ICTFlagsReal is 9 and ICTFlags is 11. The position of each name
            /// is what fixes its number, so inserting a name shifts all later ones.
            /// </summary>
            ICTInputBit, ICTInputByte, ICTInputInt, ICTOutputBit, ICTOutputByte, ICTOutputInt,
            ICTFlagsBit, ICTFlagsByte, ICTFlagsInt, ICTFlagsReal, ICTMWReal, ICTFlags,
            ICTDiscreteInput, ICTExtendedIO_Input, ICTEuromap67_Input, ICTEuromap67ExtAdd_Input,
            ICTEuromap67PumpMotor_Input, ICTDigIn, ICTFBusSlaveBit_Input, ICTFBusMasterInputBit,
            ICTFBusSlaveInputBit, ICTFBusMasterBitIn, ICTFBusSlaveBitIn, ICTDU8_2_InputBit,
            ICTDU8_3_InputBit, ICTDiscreteOutput, ICTExtendedIO_Output, ICTEuromap67_Output,
            ICTEuromap67ExtAdd_Output, ICTEuromap67PumpMotor_Output, ICTDigOut, ICTFBusSlaveBit_Output,
            ICTFBusMasterOutputBit, ICTFBusSlaveOutputBit, ICTFBusMasterBitOut, ICTFBusSlaveBitOut,
            ICTDU8_2_OutputBit, ICTDU8_3_OutputBit, ICTAnaIn, ICTAinDevice, ICTAnaOut, ICTAoutDevice,
            ICTAoutDeviceNegative, ICTDU8_2_OutputAnalog, ICTFBusMasterInputWord, ICTFBusSlaveInputWord,
            ICTFBusMasterOutputWord, ICTFBusSlaveOutputWord, ICTFBusMasterRegisterIn,
            ICTFBusSlaveRegisterIn, ICTFBusMasterRegisterOut, ICTFBusSlaveRegisterOut
        }

        public enum eLCIOValueTypes
        {
            /// <summary>
            /// The values run from eLCIOVTBit 0 to eLCIOVTReal 4 in source order.
            /// </summary>
            eLCIOVTBit, eLCIOVTByte, eLCIOVTWord, eLCIOVTInt, eLCIOVTReal
        }

        public enum eSIDisplayRequest
        {
            eSIDRStatus, eSIDRPosition
        }

        /// <summary>
        /// SConnection is a class, not a struct. Passing it hands over the same object, and a
        /// change made through one reference is seen by every holder. A new instance has null
        /// strings, Port 0, IsNew false and the unnamed Type 0.
        /// </summary>
        public class SConnection
        {
            public string Name;
            public EConnectType Type;
            public string IPAddress;
            public int Port;
            public string PreviousName;
            public string VirtualToCopy;
            public bool IsNew;
        }

        /// <summary>A range of I/O bits of one board.</summary>
        public struct SIOPorts
        {
            /// <summary>
            /// installed, firstBit, lastBit and numOfBits are stored independently. numOfBits is
            /// not computed from firstBit and lastBit here, so code that changes the range must
            /// also update the count.
            /// </summary>
            public bool installed;
            public int firstBit;
            public int lastBit;
            public int numOfBits;

            /// <summary>
            /// True only when the board is installed and has 32 or more bits. Installed with 16
            /// bits gives false, installed with 32 gives true, and 64 bits with installed false
            /// also gives false. It reads numOfBits alone, never firstBit or lastBit.
            /// </summary>
            public bool HasAtLeast32Bits => installed && numOfBits >= 32;
        }

        public struct SAnalogIOBoard
        {
            /// <summary>
            /// Exists and the four range integers are independent fields; nothing here checks the
            /// ranges against Exists.
            /// </summary>
            public bool Exists;
            public int InRange1;
            public int InRange2;
            public int OutRange1;
            public int OutRange2;
        }

        /// <summary>The I/O boards the controller has and the bits each one takes.</summary>
        public struct SIOConfiguration
        {
            /// <summary>
            /// Each single-board field is an SIOPorts value, so a default SIOConfiguration has
            /// every board not installed with zero bits. The four SIOPorts arrays and
            /// analogIOBoards start as null and must be created before they are indexed.
            /// </summary>
            public SIOPorts standardInputs;
            public SIOPorts standardOutputs;
            public SIOPorts handInputs;
            public SIOPorts handOutputs;
            public SIOPorts standardRIOInputs;
            public SIOPorts standardRIOOutputs;
            public SIOPorts du1Inputs;
            public SIOPorts du1Outputs;
            public SIOPorts du1RIOInputs;
            public SIOPorts du1RIOOutputs;
            public SIOPorts du2Inputs;
            public SIOPorts du2Outputs;
            public SIOPorts du2RIOInputs;
            public SIOPorts du2RIOOutputs;
            public SIOPorts du3Inputs;
            public SIOPorts du3Outputs;
            public SIOPorts du3RIOInputs;
            public SIOPorts du3RIOOutputs;
            /// <summary>
            /// Copying the whole struct copies these array references, not the arrays. Two copies
            /// therefore share the same elements and see each other's changes to them.
            /// </summary>
            public SIOPorts[] extendedInputs;
            public SIOPorts[] extendedOutputs;
            public SIOPorts fbusSlaveInputs;
            public SIOPorts fbusSlaveOutputs;
            public SIOPorts fbusMasterInputs;
            public SIOPorts fbusMasterOutputs;
            public SIOPorts[] euromap67Inputs;
            public SIOPorts[] euromap67Outputs;
            public SAnalogIOBoard[] analogIOBoards;
        }

        public struct SRobotInfo
        {
            public string modelName;
            public string series;
            public int type;
            public int family;
            /// <summary>
            /// jointType is null in a default SRobotInfo, and copies of the struct share one array.
            /// </summary>
            public int[] jointType;
            public double maxPayload;
            public double xLength;
            public double yLength;
            public double zLength;
        }

        public struct SRS232Port
        {
            /// <summary>
            /// installed, isRealPort and enabled are three separate flags; the struct does not make
            /// one imply another.
            /// </summary>
            public bool installed;
            public bool isRealPort;
            public bool enabled;
            public int portNumber;
            public string portName;
            public int baudRate;
            public int dataBits;
            public int stopBits;
            public int parity;
            public int terminator;
            public int softwareFlow;
            public int hardwareFlow;
            public float timeout;
        }

        /// <summary>
        /// portNumber and tcpipPort are two distinct integers, and this record does not tie them to
        /// each other.
        /// </summary>
        public struct STCPIPPort
        {
            public bool isRealPort;
            public int portNumber;
            public string hostName;
            public int tcpipPort;
            public int protocol;
            public int terminator;
            public float timeout;
        }

        public struct SRemoteSignal
        {
            public string Name;
            public int Bit;
            public bool Enabled;
            public bool Hidden;
            public int ValueType;
        }

        /// <summary>
        /// On zero initialization, Exists is false, Type is Level and Polarity is ActiveLow,
        /// because both enums have those names at 0.
        /// </summary>
        public struct SRemoteUserOutput
        {
            public bool Exists;
            public string Label;
            public int RobotNumber;
            public ERemoteUserOutputType Type;
            public ERemoteUserOutputPolarity Polarity;
            public int PulseWidth;
            public string OnCondition;
            public string OffCondition;
        }

        public struct STaskData
        {
            /// <summary>
            /// Status starts at None and the integer fields at 0 until the task data is filled.
            /// </summary>
            public int SpelTaskID;
            public string Name;
            public ETaskStatus Status;
            public int Type;
            public int LineNumber;
            public int FuncID;
        }

        public struct SGUITaskData
        {
            public int TaskID;
            public ETaskStatus Status;
            /// <summary>
            /// Started is kept apart from Status, so a task can carry Started true together with
            /// any ETaskStatus value.
            /// </summary>
            public bool Started;
            public int ErrorCode;
        }

        public struct SAlarmInfo
        {
            /// <summary>
            /// Unset DateTime fields hold DateTime.MinValue, and an unset Status reads as OK.
            /// </summary>
            public int AlarmNumber;
            public EAlarmType AlarmType;
            public EAlarmStatus Status;
            public DateTime InstallationDate;
            public DateTime ExpirationDate;
        }

        public struct SControllerHealthInfo
        {
            /// <summary>
            /// This has the same layout as SRobotHealthInfo except for the type of PartType. The
            /// default Status is NotSet and the default dates are DateTime.MinValue.
            /// </summary>
            public EControllerPartType PartType;
            public bool Enabled;
            public EHealthStatus Status;
            public DateTime InstallationDate;
            /// <summary>
            /// MonthsRemaining and ConsumptionRate are floats with no range checks in this record.
            /// </summary>
            public float MonthsRemaining;
            public float ConsumptionRate;
        }

        public struct SRobotHealthInfo
        {
            public SolneLinPartType PartType;
            public bool Enabled;
            public EHealthStatus Status;
            public DateTime InstallationDate;
            public float MonthsRemaining;
            public float ConsumptionRate;
        }

        public struct SRobotJointHealthInfo
        {
            /// <summary>
            /// Each field is a full SRobotHealthInfo with its own PartType. Nothing in the struct
            /// forces, for example, the PartType of Motor to be SolneLinPartType.Motor.
            /// </summary>
            public SRobotHealthInfo Battery;
            public SRobotHealthInfo Motor;
            public SRobotHealthInfo Gear;
            public SRobotHealthInfo Belt;
            public SRobotHealthInfo Ballspline;
            public SRobotHealthInfo Grease;
        }

        public struct SPGBoard
        {
            /// <summary>
            /// AllChannelsUsed is stored, not derived from ChannelsUsed, so code that fills the
            /// record must keep the two in step. ChannelsUsed is null by default and is shared
            /// between copies.
            /// </summary>
            public bool Installed;
            public EPGSystemType SystemType;
            public bool[] ChannelsUsed;
            public bool AllChannelsUsed;
        }

        public struct SConveyorEncoder
        {
            public int PGBoard;
            public int Channel;
        }

        public struct SForceSensorIFPortInfo
        {
            public bool Enabled;
            public string Name;
            public string Serial;
            public string Description;
            public int RobotNumber;
        }

        public struct SForceSensorIFUnit
        {
            /// <summary>
            /// Ports holds boxed structs, so reading an entry needs a cast to
            /// SForceSensorIFPortInfo. Changing fields of that unboxed copy leaves the array
            /// element unchanged until the copy is stored back. Ports is null in a default unit.
            /// </summary>
            public bool Exists;
            /// <summary>The unit's ports, each an SForceSensorIFPortInfo.</summary>
            public object[] Ports;
        }

        /// <summary>
        /// Unlike most records in this class, SPartFeeder is a class, so instances are passed by
        /// reference and updated in place through Copy.
        /// </summary>
        public class SPartFeeder
        {
            public int FeederNumber;
            public bool Enabled;
            public string Name;
            public EPartFeederModel Model;
            public string IPAddress;
            public string IPMask;
            public int PortNumber;
            public bool BacklightInstalled;
            public bool HopperInstalled;
            public string Description;

            /// <summary>
            /// Copy overwrites all ten fields of this instance with those of src. The target keeps
            /// its identity, and everyone holding it sees the new values. Strings are immutable, so
            /// sharing them does not link the two feeders. A null src throws NullReferenceException
            /// at the first assignment. A field added to the class is not copied unless it is also
            /// added here.
            /// </summary>
            public void Copy(SPartFeeder src)
            {
                FeederNumber = src.FeederNumber;
                Enabled = src.Enabled;
                Name = src.Name;
                Model = src.Model;
                IPAddress = src.IPAddress;
                IPMask = src.IPMask;
                PortNumber = src.PortNumber;
                BacklightInstalled = src.BacklightInstalled;
                HopperInstalled = src.HopperInstalled;
                Description = src.Description;
            }
        }

        public struct SPartFeedFreqInfo
        {
            /// <summary>
            /// Valid is false in a default record, and all frequencies are 0.
            /// </summary>
            public bool Valid;
            public int CenteringLFreq;
            public int CenteringSFreq;
            public int FlipFreq;
            public int ShiftForwardFreq;
            public int ShiftBackwardFreq;
            public int ShiftLeftFreq;
            public int ShiftRightFreq;
        }

        /// <summary>Calibration results a part feeder sends.</summary>
        public struct SPFCalResults
        {
            /// <summary>
            /// All results are plain integers, so a default SPFCalResults reads as zero everywhere,
            /// including ErrorCode.
            /// </summary>
            public int PartID;
            public int ErrorCode;
            public int DetectedPartNum;
            public int FlipFreq;
            public int FlipAmp;
            public int ShortAxisAmp;
            public int LongAxisAmp;
            public int PreSeparationL;
            public int PreSeparationS;
            public int SeparationDuration;
            public int CenteringL;
            public int CenteringS;
            public int FlipDuration;
            public int ForwardAmp;
            public int ForwardFreq;
            public int ForwardSpeed;
            public int BackAmp;
            public int BackFreq;
            public int BackSpeed;
        }

        public struct SFileToUpdate
        {
            public string FileName;
            public int RobotNumber;
        }

        public struct SSpelFileInfo
        {
            /// <summary>
            /// A default record has exists false, size 0 and modified DateTime.MinValue.
            /// </summary>
            public bool exists;
            public int size;
            public DateTime modified;
        }

        public struct SMassInfo
        {
            /// <summary>
            /// Defined is false in a default SMassInfo, and the label fields are null.
            /// </summary>
            public bool Defined;
            public string Label;
            public string Description;
            public float Mass;
            public float GravityX;
            public float GravityY;
            public float GravityZ;
            public float Inertia;
        }

        public struct SVRTInfo
        {
            /// <summary>
            /// Defined is false and Label is null in a default SVRTInfo.
            /// </summary>
            public bool Defined;
            public string Label;
            public string Description;
            public int Param1;
            public int Param2;
        }

        public struct SFbusMasterSlaveInfo
        {
            public int ID;
            public int InputBytes;
            public int OutputBytes;
        }

        public struct SFbusMasterInfo
        {
            /// <summary>
            /// SlaveCount is a separate integer from the length of SlaveInfo; nothing here ties
            /// them. SlaveInfo is null by default and is shared between copies of the record.
            /// </summary>
            public bool Installed;
            public EFbusMasterType Type;
            public EFbusMasterHost Host;
            public EFbusMasterModuleType ModuleType;
            public int InputBytes;
            public int OutputBytes;
            public int SendMsgBytes;
            public int RecvMsgBytes;
            public int UpdateInterval;
            public int SlaveCount;
            public SFbusMasterSlaveInfo[] SlaveInfo;
        }

        public struct SFbusDeviceNetInfo
        {
            public int Address;
            public int BaudRate;
            public int InputBytes;
            public int OutputBytes;
        }

        public struct SFbusProfibusInfo
        {
            public int Address;
            public int InputLength;
            public int OutputLength;
            public int AccessType;
        }

        public struct SFbusCCLinkInfo
        {
            public int Address;
            public int BaudRate;
            public int InputBytes;
            public int OutputBytes;
        }

        public struct SFbusEtherCATInfo
        {
            public int InputBytes;
            public int OutputBytes;
        }

        public struct SFbusEnetIPInfo
        {
            public string MACAddress;
            public string HostName;
            public string DomainName;
            public string DNS1;
            public string DNS2;
            public int Timeout;
            public bool DHCPEnabled;
            public bool ArpEnabled;
            public string IPAddress;
            public string IPMask;
            public string IPGateway;
            public int InputBytes;
            public int OutputBytes;
        }

        public struct SProfinetInfo
        {
            public string MACAddress;
            public string HostName;
            public string DomainName;
            public string DNS1;
            public string DNS2;
            public int Timeout;
            public bool DHCPEnabled;
            public string IPAddress;
            public string IPMask;
            public string IPGateway;
            public string StationName;
            public string StationType;
            public int DAPMode;
            public int InputBytes;
            public int OutputBytes;
        }

        public struct SFbusFLnetInfo
        {
            public string MACAddress;
            public string IPAddress;
            public string NodeName;
            public int TokenWatchdogTime;
            public int MinimumFrameIntervalTime;
            public int Area1InputStartAddress;
            public int Area1InputWords;
            public int Area1OutputStartAddress;
            public int Area1OutputWords;
            public int Area2InputStartAddress;
            public int Area2InputWords;
            public int Area2OutputStartAddress;
            public int Area2OutputWords;
        }

        public struct SModbusInfo
        {
            /// <summary>
            /// Enable is an int, not a bool. The ushort fields hold 0 to 65535, so a larger port
            /// number cannot be stored. SlaveAddress is a signed short.
            /// </summary>
            public int Enable;
            public ushort CommListenPort;
            public ushort CommExpandTimeout;
            public short SlaveAddress;
            public ushort TcpPort;
        }

        // ---- event arguments and handlers -----------------------------------------------------------

        public class ControllerEventArgs : EventArgs
        {
            /// <summary>
            /// Public fields default to zero and null. A handler therefore sees ErrNum 0, the
            /// numbers 0 and Message null for anything the raiser did not set. An unset EventID of
            /// 0 matches no EControllerEvent name.
            /// </summary>
            public EControllerEvent EventID;
            public int ErrNum;
            public int RobotNumber;
            public int JointNumber;
            public int TaskNumber;
            public string Message;
        }

        public class AlarmStatusChangedEventArgs : EventArgs
        {
            public int AlarmNumber;
            /// <summary>
            /// An unset AlarmStatus reads as OK, because OK is 0.
            /// </summary>
            public EAlarmStatus AlarmStatus;
        }

        public class ControllerHealthChangedEventArgs : EventArgs
        {
            public SControllerHealthInfo HealthInfo;
        }

        public class ControllerWarningClearEventArgs : EventArgs
        {
            public EControllerPartType PartType;
        }

        public class RobotHealthChangedEventArgs : EventArgs
        {
            public int RobotNumber;
            public int JointNumber;
            public SRobotHealthInfo HealthInfo;
        }

        public class RobotWarningClearEventArgs : EventArgs
        {
            public int RobotNumber;
            public int JointNumber;
            public SolneLinPartType PartType;
        }

        public class FM1NewDataEventArgs : EventArgs
        {
            public int RobotNumber;
            /// <summary>
            /// Data is an array reference, so every handler of one event gets the same array as the
            /// raiser.
            /// </summary>
            public byte[] Data;
        }

        public class FM2NewDataEventArgs : EventArgs
        {
            public int RobotNumber;
            public int Channel;
            /// <summary>
            /// Like FM1NewDataEventArgs, but with a Channel number. Data is again one array shared
            /// by all handlers of the event.
            /// </summary>
            public byte[] Data;
        }

        public class FGNewResultDataEventArgs : EventArgs
        {
            public ecForce.SFGResultData FGResultData;
        }

        public class FGNewMonitorDataEventArgs : EventArgs
        {
            public ecForce.SFGMonitorData MonitorData;
        }

        public class PFNewCalResultsEventArgs : EventArgs
        {
            /// <summary>
            /// EventID here is a plain int, not an EControllerEvent.
            /// </summary>
            public int EventID;
            public SPFCalResults CalResults;
        }

        /// <summary>
        /// Each delegate has the standard (object sender, args) shape, typed to its own argument
        /// class. Code may subscribe any method with a matching signature.
        /// </summary>
        public delegate void AlarmStatusChangedEventHandler(object sender, AlarmStatusChangedEventArgs e);
        public delegate void ControllerHealthChangedEventHandler(object sender, ControllerHealthChangedEventArgs e);
        public delegate void ControllerWarningClearEventHandler(object sender, ControllerWarningClearEventArgs e);
        public delegate void RobotHealthChangedEventHandler(object sender, RobotHealthChangedEventArgs e);
        public delegate void RobotWarningClearEventHandler(object sender, RobotWarningClearEventArgs e);
        public delegate void FM1NewDataEventHandler(object sender, FM1NewDataEventArgs e);
        public delegate void FM2NewDataEventHandler(object sender, FM2NewDataEventArgs e);
        public delegate void FGNewResultDataEventHandler(object sender, FGNewResultDataEventArgs e);
        public delegate void FGNewMonitorDataEventHandler(object sender, FGNewMonitorDataEventArgs e);
        public delegate void PFNewCalResultsEventHandler(object sender, PFNewCalResultsEventArgs e);
    }
}

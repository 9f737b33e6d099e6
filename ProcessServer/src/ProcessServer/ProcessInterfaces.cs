/*
 * Declares the enums and two interfaces through which the controller drives force sensors and
 * fieldbus masters. Interface methods return int status codes and pass results back through ref
 * parameters or arrays the caller supplies.
 */
using System.Windows.Forms;
using System.Management;
using System.Data.OleDb;
using System.Runtime.CompilerServices;

namespace ProcessServer
{
    /// <summary>
    /// Numbering starts at 1, so Controller is 2 and Event is 3; zero is not a named value.
    /// </summary>
    public enum ECVClientType
    {
        GUI = 1,
        Controller,
        Event,
    }

    /// <summary>
    /// Any is 0, and the rest follow as 1 to 3.
    /// </summary>
    internal enum ECommandType
    {
        Any = 0,
        Vision,
        ForceSensing,
        FieldbusMaster,
    }

    internal enum EFSCompareTypes
    {
        LessThanOrEqual = 0,
        GreaterThanOrEqual,
    }

    /// <summary>
    /// Force sensing errors beside 7950 (no such sensor), 7951 (no such axis) and 7953 (sensor not
    /// created) of CForceSensors.
    /// </summary>
    internal enum SFSErrors
    {
        eVirtualSensorNotInitialized = 7952,
        eInitializationFailed = 7954,
        eFCCError = 7955,
        eCycleStopped = 7956,
    }

    // Defining interfaces used by controller
    internal interface ForceSensingIF
    {
        string CalFile { get; set; }
        bool Deleted { get; set; }
        int FirstDAQChannel { get; set; }
        string ForceUnits { get; set; }
        double get_MaxForce(int axis);
        /// <summary>
        /// IndexerName publishes this indexer under the name MaxTorque to reflection and other .NET
        /// languages; C# callers still use this[axis].
        /// </summary>
        [IndexerName("MaxTorque")]
        double this[int axis] { get; }

        string NIDevice { get; set; }
        int SensorNumber { get; set; }
        int SensorType { get; }
        string SensorTypeName { get; }
        string SerialNumber { get; }
        bool TempCompAvailable { get;}
        bool TempCompEnabled { get; set; }
        string TorqueUnits { get; set; }

        int Calibrate();
        bool CheckTrigger(ref bool hasTrigger);
        int ClearTrigger();
        int GetForce(int axis, ref double forceValue);
        /// <summary>
        /// Fills a caller-allocated array rather than returning a new one.
        /// </summary>
        int GetForces(double[] forceValues);
        int Initialize();
        int SetTrigger(int axis, double threshold, int compareType);
        int Shutdown();
    }

    internal interface FieldbusIF
    {
        int TotalInputBytes { get;}
        int TotalOutputBytes { get;}
        int GetBusStatus(ref int status);
        int GetConfigData(ref string data);
        int GetDeviceStatus(int deviceID, ref int status);
        int GetInputBytes(byte[] inputBytes);
        int Initialize();
        int Reset();
        /// <summary>
        /// recvData is passed by ref, so an implementation may replace the array, and numRecvBytes
        /// reports the received count.
        /// </summary>
        int SendMsg(int deviceID, int msgParam, int numSendBytes, byte[] sendData, ref int numRecvBytes, ref byte[] recvData);
        int SetOutputBytes(byte[] outputBytes);
        int Shutdown();
    }
}

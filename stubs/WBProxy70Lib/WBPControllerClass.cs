// Stand-in for WBProxy70Lib.WBPControllerClass, the proxy through which the IDE (CController) and
// the process server (CSpel) talk to a robot controller. The controller is a device that can't be
// had here, so this is a plain stand-in controller: the proxy connects to a ControllerMemory that
// keeps the state the IDE reads and writes and answers from it. A virtual controller always
// answers; over Ethernet the stand-in answers at the addresses of this machine, and it answers on
// USB as a controller plugged into this machine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;

namespace WBProxy70Lib
{
    public delegate void SpelEventHandler(int eventID, int param, string data);

    public class WBPControllerClass : IDisposable
    {
        // Error codes the stand-in answers with.
        public const int ErrNone = 0;
        public const int ErrNotConnected = 1820;
        public const int ErrCannotConnect = 1821;
        public const int ErrCommand = 1822;
        public const int ErrFileNotFound = 1823;
        public const int ErrBadParam = 1824;
        public const int ErrNotInProgramMode = 1825;
        public const int ErrEstop = 1826;
        public const int ErrSocket = 1827;

        // Events the controller sends.
        public const int EventPrint = 1;
        public const int EventTaskState = 2;
        public const int EventStatus = 3;
        public const int EventOperationMode = 4;
        // A robot's setting changed: param the robot, data the setting's name ("TLSET", "ARM", ...).
        public const int EventRobotSetting = 5;
        // Force monitor data (param: the robot; data: the records in Base64): FM1 records of
        // 52 bytes, and force guide monitor blocks (see SendForceMonitorData).
        public const int EventFM1Data = 6;
        public const int EventFGMonitorData = 7;

        // Task states.
        public const int TaskStatusNone = 0;
        public const int TaskStatusRun = 1;
        public const int TaskStatusHalt = 2;
        public const int TaskStatusPause = 3;
        public const int TaskStatusFinished = 4;
        public const int TaskStatusAborted = 5;
        public const int TaskStatusError = 6;

        public event SpelEventHandler SpelEvent;

        private ControllerMemory m_mem;
        private SpelInterpreter m_spel;
        private readonly Dictionary<int, Socket> m_sockets = new Dictionary<int, Socket>();
        private int m_nextSocket = 1;

        public int IsConnected => m_mem != null ? 1 : 0;

        internal ControllerMemory Memory => m_mem;

        internal void Raise(int eventID, int param, string data)
        {
            SpelEvent?.Invoke(eventID, param, data);
        }

        private int Attach(bool isVirtual, string id, ref string controllerName, ref string macAddress)
        {
            m_mem = ControllerMemory.Open(isVirtual, id);
            m_spel = new SpelInterpreter(this, m_mem);
            controllerName = m_mem.Get("Name", "");
            macAddress = m_mem.Get("MACAddress", "");
            return ErrNone;
        }

        public int SpelConnectETH(string ipAddress, int timeOut, int shareMode, int eventFlags, int portNumber, ref string controllerName, ref string macAddress)
        {
            IPAddress address;
            if (!IPAddress.TryParse((ipAddress ?? "").Trim(), out address) || !IsThisMachine(address))
            {
                Thread.Sleep(Math.Min(Math.Max(timeOut, 0), 1000));
                return ErrCannotConnect;
            }
            return Attach(false, address.ToString(), ref controllerName, ref macAddress);
        }

        public int SpelConnectUSB(int timeOut, int shareMode, int eventFlags, ref string controllerName, ref string macAddress)
        {
            return Attach(false, "USB", ref controllerName, ref macAddress);
        }

        public int SpelConnectVirtual(string virtualName, int timeOut, ref string controllerName, ref string macAddress)
        {
            if (string.IsNullOrEmpty(virtualName))
                return ErrCannotConnect;
            return Attach(true, virtualName, ref controllerName, ref macAddress);
        }

        /// <summary>
        /// Opens a saved controller (a backup folder) as the controller.
        /// </summary>
        public int SpelConnectStatus(string folder, ref string controllerName, ref string macAddress)
        {
            if (!Directory.Exists(folder))
                return ErrFileNotFound;
            m_mem = ControllerMemory.OpenFolder(folder);
            m_spel = new SpelInterpreter(this, m_mem);
            controllerName = m_mem.Get("Name", "");
            macAddress = m_mem.Get("MACAddress", "");
            return ErrNone;
        }

        private static bool IsThisMachine(IPAddress address)
        {
            if (IPAddress.IsLoopback(address))
                return true;
            try
            {
                return NetworkInterface.GetAllNetworkInterfaces().SelectMany(n => n.GetIPProperties().UnicastAddresses)
                    .Any(a => a.Address.Equals(address));
            }
            catch (Exception)
            {
                return false;
            }
        }

        public int SpelDisconnect()
        {
            // Tasks keep running on the controller when the PC disconnects.
            m_mem = null;
            m_spel = null;
            return ErrNone;
        }

        public void Dispose()
        {
            SpelDisconnect();
            foreach (Socket s in m_sockets.Values)
                s.Close();
            m_sockets.Clear();
        }

        private bool Offline(out int err)
        {
            err = m_mem == null ? ErrNotConnected : ErrNone;
            return m_mem == null;
        }

        // ---- commands, settings and status ------------------------------------------------------

        /// <summary>Executes one SPEL command line for a robot; reply holds what it prints.</summary>
        public int SpelExecute(int robotNumber, string command, ref string reply)
        {
            int err;
            if (Offline(out err))
                return err;
            return m_spel.Execute(robotNumber, command, ref reply);
        }

        public int SpelGetParam(string name, ref string value)
        {
            int err;
            if (Offline(out err))
                return err;
            value = m_mem.Get(name, "");
            return ErrNone;
        }

        /// <summary>The names of the settings that start with prefix.</summary>
        public int SpelGetParamNames(string prefix, ref object names)
        {
            int err;
            if (Offline(out err))
                return err;
            names = m_mem.GetAll(prefix).Select(p => p.Key).ToArray();
            return ErrNone;
        }

        /// <summary>A null value removes the setting.</summary>
        public int SpelSetParam(string name, string value)
        {
            int err;
            if (Offline(out err))
                return err;
            if (value == null)
                m_mem.Remove(name);
            else
                m_mem.Set(name, value);
            if (name == "Estop" || name == "Safeguard" || name == "ErrorCode" || name == "WarningCode")
                Raise(EventStatus, 0, name);
            return ErrNone;
        }

        public int SpelGetOperationMode(ref int mode)
        {
            int err;
            if (Offline(out err))
                return err;
            mode = m_mem.GetInt("OperationMode", 0);
            return ErrNone;
        }

        public int SpelSetOperationMode(int mode)
        {
            int err;
            if (Offline(out err))
                return err;
            if (m_mem.GetInt("OperationMode", 0) != mode)
            {
                m_mem.Set("OperationMode", mode.ToString(CultureInfo.InvariantCulture));
                Raise(EventOperationMode, mode, "");
            }
            return ErrNone;
        }

        // ---- I/O --------------------------------------------------------------------------------

        /// <summary>area 0 inputs, 1 outputs, 2 memory I/O.</summary>
        public int SpelGetIOBit(int area, int bit, ref int value)
        {
            int err;
            if (Offline(out err))
                return err;
            if (bit < 0 || bit >= ControllerMemory.IOBits)
                return ErrBadParam;
            value = m_mem.GetBit(area, bit) ? 1 : 0;
            return ErrNone;
        }

        public int SpelSetIOBit(int area, int bit, int value)
        {
            int err;
            if (Offline(out err))
                return err;
            if (bit < 0 || bit >= ControllerMemory.IOBits)
                return ErrBadParam;
            m_mem.SetBits(area, bit, 1, value != 0 ? 1 : 0);
            return ErrNone;
        }

        // ---- robot position ---------------------------------------------------------------------

        /// <summary>world: x, y, z, u, v, w of the tool in the given local; joints: the joint angles.</summary>
        public int SpelGetCurrPos(int robotNumber, ref object world, ref object joints)
        {
            int err;
            if (Offline(out err))
                return err;
            double[] pos = m_spel.GetPos(robotNumber);
            world = pos;
            int n = m_mem.GetInt("R" + robotNumber + ".Joints", 4);
            double[] j = new double[9];
            // The stand-in robot reports its joints from the world position it holds.
            j[0] = Math.Atan2(pos[1], pos[0]) * 180.0 / Math.PI;
            j[1] = 0;
            j[2] = pos[2];
            j[3] = pos[3];
            for (int i = 4; i < n && i < 6; i++)
                j[i] = pos[i];
            joints = j;
            return ErrNone;
        }

        /// <summary>Moves the robot by distance along axis 0..5 (x, y, z, u, v, w).</summary>
        public int SpelJog(int robotNumber, int axis, double distance)
        {
            int err;
            if (Offline(out err))
                return err;
            if (m_mem.GetInt("Estop", 0) != 0)
                return ErrEstop;
            double[] pos = m_spel.GetPos(robotNumber);
            if (axis < 0 || axis > 5)
                return ErrBadParam;
            pos[axis] += distance;
            m_spel.SetPos(robotNumber, pos);
            return ErrNone;
        }

        // ---- files ------------------------------------------------------------------------------

        public int SpelFileWrite(string path, object data)
        {
            int err;
            if (Offline(out err))
                return err;
            string file = m_mem.FilePath(path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, data as byte[] ?? new byte[0]);
            return ErrNone;
        }

        public int SpelFileRead(string path, ref object data)
        {
            int err;
            if (Offline(out err))
                return err;
            string file = m_mem.FilePath(path);
            if (!File.Exists(file))
                return ErrFileNotFound;
            data = File.ReadAllBytes(file);
            return ErrNone;
        }

        public int SpelFileDelete(string path)
        {
            int err;
            if (Offline(out err))
                return err;
            string file = m_mem.FilePath(path);
            if (File.Exists(file))
                File.Delete(file);
            else if (Directory.Exists(file))
                Directory.Delete(file, true);
            else
                return ErrFileNotFound;
            return ErrNone;
        }

        /// <summary>Names of the files in a controller folder that match pattern.</summary>
        public int SpelFileList(string folder, string pattern, ref object names)
        {
            int err;
            if (Offline(out err))
                return err;
            string dir = m_mem.FilePath(folder);
            names = Directory.Exists(dir) ? Directory.GetFiles(dir, pattern).Select(Path.GetFileName).OrderBy(n => n).ToArray() : new string[0];
            return ErrNone;
        }

        public int SpelFileInfo(string path, ref int exists, ref int size, ref DateTime modified)
        {
            int err;
            if (Offline(out err))
                return err;
            var fi = new FileInfo(m_mem.FilePath(path));
            exists = fi.Exists ? 1 : 0;
            size = fi.Exists ? (int)fi.Length : 0;
            modified = fi.Exists ? fi.LastWriteTime : DateTime.MinValue;
            return ErrNone;
        }

        // ---- backup, restore and firmware ---------------------------------------------------------

        /// <summary>Copies the controller's memory and files into folder.</summary>
        public int SpelBackup(string folder)
        {
            int err;
            if (Offline(out err))
                return err;
            return m_mem.Backup(folder) ? ErrNone : ErrFileNotFound;
        }

        /// <summary>
        /// Restores parts of a backup: 1 project files, 2 robot settings, 4 robot maintenance
        /// data, 8 vision configuration, 16 security settings, 32 force sensor interfaces.
        /// </summary>
        public int SpelRestore(string folder, int parts)
        {
            int err;
            if (Offline(out err))
                return err;
            return m_mem.Restore(folder, parts) ? ErrNone : ErrFileNotFound;
        }

        /// <summary>Loads the firmware version from a firmware file, or saves it into one.</summary>
        public int SpelFirmware(string path, bool load)
        {
            int err;
            if (Offline(out err))
                return err;
            if (!load)
            {
                File.WriteAllText(path, "FirmwareVersion=" + m_mem.Get("FirmwareVersion", "") + "\n");
                return ErrNone;
            }
            if (!File.Exists(path))
                return ErrFileNotFound;
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.StartsWith("FirmwareVersion="))
                {
                    m_mem.Set("FirmwareVersion", line.Substring("FirmwareVersion=".Length));
                    return ErrNone;
                }
            }
            return ErrBadParam;
        }

        // ---- tasks ------------------------------------------------------------------------------

        /// <summary>Starts function in task (1..32); type 3 is a background task.</summary>
        public int SpelStartTask(int task, string function, int type)
        {
            int err;
            if (Offline(out err))
                return err;
            return m_spel.StartTask(task, function, type);
        }

        /// <summary>cmd is QUIT, HALT, RESUME, PAUSE, CONT, STEP, STEPOVER or WALK; task 0 means all tasks.</summary>
        public int SpelTaskCmd(string cmd, int task)
        {
            int err;
            if (Offline(out err))
                return err;
            return m_spel.TaskCmd(cmd, task);
        }

        public int SpelGetTaskInfo(int task, ref string function, ref int status, ref int type, ref int line)
        {
            int err;
            if (Offline(out err))
                return err;
            if (task < 1 || task > ControllerMemory.MaxTasks)
                return ErrBadParam;
            SpelTask t = m_mem.Tasks[task];
            function = t.Function;
            status = t.Status;
            type = t.Type;
            line = t.Line;
            return ErrNone;
        }

        /// <summary>
        /// The functions task is in, innermost first: their names, link numbers (-1 when not
        /// linked) and the program file line each one is at.
        /// </summary>
        public int SpelGetCallStack(int task, ref object functions, ref object funcIDs, ref object lines)
        {
            int err;
            if (Offline(out err))
                return err;
            if (task < 1 || task > ControllerMemory.MaxTasks)
                return ErrBadParam;
            SpelFrame[] frames;
            SpelTask t = m_mem.Tasks[task];
            lock (t.Frames)
                frames = t.Frames.ToArray();
            functions = frames.Select(f => f.Function).ToArray();
            funcIDs = frames.Select(f => f.FuncID).ToArray();
            lines = frames.Select(f => f.Line).ToArray();
            return ErrNone;
        }

        // ---- drive units, axes, encoders, auto start ----------------------------------------------

        public int SpelGetDriveUnit(int unit, ref bool ampsActive, ref int config)
        {
            int err;
            if (Offline(out err))
                return err;
            config = m_mem.GetInt("DU" + unit + ".Amps", 0);
            ampsActive = config != 0;
            return ErrNone;
        }

        public int SpelSetDriveUnit(int unit, bool add, int ampMask)
        {
            int err;
            if (Offline(out err))
                return err;
            if (add)
                m_mem.Set("DU" + unit + ".Amps", ampMask.ToString(CultureInfo.InvariantCulture));
            else
                m_mem.Remove("DU" + unit + ".Amps");
            return ErrNone;
        }

        public int SpelRemAdditionalSTAxis(int robotNumber, int axis)
        {
            int err;
            if (Offline(out err))
                return err;
            m_mem.Remove("R" + robotNumber + ".AddAxis" + axis);
            return ErrNone;
        }

        public int SpelSetEncoder(int encoder, int board, int channel)
        {
            int err;
            if (Offline(out err))
                return err;
            m_mem.Set("Encoder" + encoder, board + "," + channel);
            return ErrNone;
        }

        public int SpelDeleteEncoder(int encoder)
        {
            int err;
            if (Offline(out err))
                return err;
            m_mem.Remove("Encoder" + encoder);
            return ErrNone;
        }

        public int SpelSetAutoStart(bool enable)
        {
            int err;
            if (Offline(out err))
                return err;
            m_mem.Set("AutoStart", enable ? "1" : "0");
            return ErrNone;
        }

        // ---- force monitoring ---------------------------------------------------------------------

        /// <summary>The axes of the robot that force control can drive: nine Int32 flags.</summary>
        public int SpelGetForceCotrolableAxis(int robotNumber, int mode, object commandData, ref object reply)
        {
            int err;
            if (Offline(out err))
                return err;
            int joints = m_mem.GetInt("R" + robotNumber + ".Joints", 4);
            var ms = new MemoryStream();
            var bw = new BinaryWriter(ms);
            for (int i = 0; i < 9; i++)
                bw.Write(i < 6 && (joints == 6 || i != 4 && i != 5) ? 1 : 0);
            reply = ms.ToArray();
            return ErrNone;
        }

        public int SpelSetForceMonitorStateFile(int robotNumber, int channel, object monitorData, object coordData, int state)
        {
            return StartForceMonitor(robotNumber, channel, monitorData as byte[], false, state);
        }

        public int SpelSetForceMonitorStateFile2(int robotNumber, int channel, object monitorData, object coordData, string forceFile, int state)
        {
            return StartForceMonitor(robotNumber, channel, monitorData as byte[], true, state);
        }

        public int SpelSetForceMonitorState(int robotNumber, int channel, int monitorNumber, int state)
        {
            int err;
            if (Offline(out err))
                return err;
            m_mem.Set("R" + robotNumber + ".FM" + channel, state.ToString(CultureInfo.InvariantCulture));
            lock (m_forceMonitors)
                m_forceMonitors.RemoveAll(m => m.Robot == robotNumber && m.Channel == channel);
            return ErrNone;
        }

        // The force sensor is a device: a monitor that is on (state bit 1) sends the readings of its
        // sensor, the line "FS<sensor>,fx,fy,fz,tx,ty,tz" of the file the machine setting
        // Force Sensing\Controller_InputFile names, read again for every record or block: an FM1 record
        // every 30 ms, a force guide block of 25 samples 2 ms apart every 50 ms.
        private class ForceMonitor
        {
            public int Robot, Channel, Number, Sensor, Samples;
            public bool ForceGuide;
        }

        private readonly List<ForceMonitor> m_forceMonitors = new List<ForceMonitor>();

        /// <summary>Sets the state; on, the monitor block gives the monitor (Int16) and its sensor (Int16).</summary>
        private int StartForceMonitor(int robotNumber, int channel, byte[] monitorData, bool forceGuide, int state)
        {
            int err = SpelSetForceMonitorState(robotNumber, channel, 0, state);
            if (err != ErrNone || (state & 1) == 0 || monitorData == null || monitorData.Length < 4)
                return err;
            var monitor = new ForceMonitor { Robot = robotNumber, Channel = channel, ForceGuide = forceGuide,
                Number = BitConverter.ToInt16(monitorData, 0), Sensor = BitConverter.ToInt16(monitorData, 2) };
            lock (m_forceMonitors)
                m_forceMonitors.Add(monitor);
            new Thread(() => SendForceMonitorData(monitor)) { IsBackground = true }.Start();
            return ErrNone;
        }

        /// <summary>
        /// Sends the readings while the monitor is on: an FM1 record is the step ID (Int32), FX to TZ
        /// and the position differences DX to DAZ (Single each); a force guide block is the channel,
        /// sensor and monitor (Int32 each), the sample interval in seconds (Single), then the samples
        /// of 42 Singles (time, FX to TZ, Fmag, Tmag, positions, velocities, sequence, object, step ID).
        /// </summary>
        private void SendForceMonitorData(ForceMonitor m)
        {
            const float interval = 0.002f;
            while (true)
            {
                Thread.Sleep(m.ForceGuide ? 50 : 30);
                lock (m_forceMonitors)
                {
                    if (m_mem == null || !m_forceMonitors.Contains(m))
                        return;
                }
                float[] f = ReadForceSensor(m.Sensor);
                if (f == null)
                    continue;
                var ms = new MemoryStream();
                var bw = new BinaryWriter(ms);
                if (m.ForceGuide)
                {
                    bw.Write(m.Channel);
                    bw.Write(m.Sensor);
                    bw.Write(m.Number);
                    bw.Write(interval);
                }
                for (int n = 0; n < (m.ForceGuide ? 25 : 1); n++)
                {
                    float[] record = new float[m.ForceGuide ? 42 : 12];
                    Array.Copy(f, 0, record, m.ForceGuide ? 1 : 0, 6);
                    if (m.ForceGuide)
                    {
                        record[0] = m.Samples++ * interval;
                        record[7] = (float)Math.Sqrt(f[0] * f[0] + f[1] * f[1] + f[2] * f[2]);
                        record[8] = (float)Math.Sqrt(f[3] * f[3] + f[4] * f[4] + f[5] * f[5]);
                    }
                    else
                        bw.Write(0);
                    foreach (float v in record)
                        bw.Write(v);
                }
                Raise(m.ForceGuide ? EventFGMonitorData : EventFM1Data, m.Robot, Convert.ToBase64String(ms.ToArray()));
            }
        }

        private static float[] ReadForceSensor(int sensor)
        {
            try
            {
                foreach (string line in File.ReadAllLines(ControllerMemory.MachineSetting("Force Sensing", "Controller_InputFile")))
                {
                    string[] items = line.Split(',');
                    if (items.Length == 7 && string.Equals(items[0].Trim(), "FS" + sensor, StringComparison.OrdinalIgnoreCase))
                        return items.Skip(1).Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        // ---- replies from the PC to commands of controller tasks (process server) ---------------

        public int SpelVGCmdComplete(int task, int cmdID, int errCode, string data)
        {
            return Complete("VG", task, cmdID, errCode, data);
        }

        public int SpelFSCmdComplete(int task, int cmdID, int errCode, string data)
        {
            return Complete("FS", task, cmdID, errCode, data);
        }

        private int Complete(string kind, int task, int cmdID, int errCode, string data)
        {
            int err;
            if (Offline(out err))
                return err;
            m_mem.Set("Task" + task + "." + kind + "Result", cmdID + "," + errCode + "," + data);
            return ErrNone;
        }

        public int SpelFSThresholdReached(int sensorNumber, int reachedFlag)
        {
            int err;
            if (Offline(out err))
                return err;
            m_mem.Set("FS" + sensorNumber + ".Threshold", reachedFlag.ToString(CultureInfo.InvariantCulture));
            return ErrNone;
        }

        // ---- fieldbus data of the process server's fieldbus master ------------------------------

        /// <summary>The fieldbus master's inputs and outputs are the I/O bits from this one on.</summary>
        private const int FBusMasterFirstBit = 768;

        /// <summary>
        /// The master's outputs: the output bits from FBusMasterFirstBit, as many bytes as the
        /// controller's fieldbus master has (FbusMaster.OutputBytes); the rest are 0.
        /// </summary>
        public int SpelGetFBusOutData(int boardNumber, int dataByteCount, ref object data)
        {
            int err;
            if (Offline(out err))
                return err;
            byte[] b = new byte[Math.Max(dataByteCount, 0)];
            for (int i = 0; i < Math.Min(b.Length, FBusMasterBytes("FbusMaster.OutputBytes")); i++)
                b[i] = (byte)m_mem.GetBits(1, FBusMasterFirstBit + i * 8, 8);
            data = b;
            return ErrNone;
        }

        /// <summary>
        /// The master's inputs set the input bits from FBusMasterFirstBit, as many bytes as the
        /// controller's fieldbus master has (FbusMaster.InputBytes); a byte is written only when it changed.
        /// </summary>
        public int SpelSetFBusInData(int boardNumber, int dataByteCount, object data)
        {
            int err;
            if (Offline(out err))
                return err;
            byte[] b = Resize(data as byte[], Math.Min(dataByteCount, FBusMasterBytes("FbusMaster.InputBytes")));
            for (int i = 0; i < b.Length; i++)
                if (m_mem.GetBits(0, FBusMasterFirstBit + i * 8, 8) != b[i])
                    m_mem.SetBits(0, FBusMasterFirstBit + i * 8, 8, b[i]);
            return ErrNone;
        }

        /// <summary>The bytes of a fieldbus master setting, at most as many as the I/O bits hold.</summary>
        private int FBusMasterBytes(string key) => Math.Min(m_mem.GetInt(key, 0), (ControllerMemory.IOBits - FBusMasterFirstBit) / 8);

        public int SpelSetFBusStatData(int boardNumber, int dataByteCount, object data)
        {
            return SetBytes("FBus" + boardNumber + ".Stat", dataByteCount, data);
        }

        public int SpelSetFBusIORes(int task, int eventID, int errCode, int byteCount, object data)
        {
            int err;
            if (Offline(out err))
                return err;
            m_mem.Set("Task" + task + ".FBusResult", eventID + "," + errCode + "," + ToHex(Resize(data as byte[], byteCount)));
            return ErrNone;
        }

        private int SetBytes(string key, int count, object data)
        {
            int err;
            if (Offline(out err))
                return err;
            m_mem.Set(key, ToHex(Resize(data as byte[], count)));
            return ErrNone;
        }

        private static byte[] Resize(byte[] b, int count)
        {
            byte[] r = new byte[Math.Max(count, 0)];
            if (b != null)
                Array.Copy(b, r, Math.Min(b.Length, r.Length));
            return r;
        }

        private static string ToHex(byte[] b) => BitConverter.ToString(b).Replace("-", "");

        // ---- controller sockets (SPEL's socket functions, on this machine's network) ------------

        public int SpelSCSocket(int family, int type, int protocol, ref int handle)
        {
            try
            {
                var s = new Socket(AddressFamily.InterNetwork, type == 2 ? SocketType.Dgram : SocketType.Stream, protocol == 17 ? ProtocolType.Udp : ProtocolType.Tcp);
                handle = m_nextSocket++;
                m_sockets[handle] = s;
                return ErrNone;
            }
            catch (SocketException)
            {
                return ErrSocket;
            }
        }

        private int WithSocket(int handle, Action<Socket> action)
        {
            Socket s;
            if (!m_sockets.TryGetValue(handle, out s))
                return ErrBadParam;
            try
            {
                action(s);
                return ErrNone;
            }
            catch (SocketException)
            {
                return ErrSocket;
            }
        }

        public int SpelSCBind(int handle, string ipAddress, int port) =>
            WithSocket(handle, s => s.Bind(new IPEndPoint(string.IsNullOrEmpty(ipAddress) ? IPAddress.Any : IPAddress.Parse(ipAddress), port)));

        public int SpelSCConnect(int handle, string ipAddress, int port) =>
            WithSocket(handle, s => s.Connect(IPAddress.Parse(ipAddress), port));

        public int SpelSCClose(int handle)
        {
            int r = WithSocket(handle, s => s.Close());
            m_sockets.Remove(handle);
            return r;
        }

        public int SpelSCSetBroadcastFlg(int handle, int flag) =>
            WithSocket(handle, s => s.EnableBroadcast = flag != 0);

        public int SpelSCIsConnected(int handle, ref bool connected)
        {
            bool c = false;
            int r = WithSocket(handle, s => c = s.Connected);
            connected = c;
            return r;
        }

        public int SpelSCSetSendTimeout(int handle, int timeOut) => WithSocket(handle, s => s.SendTimeout = timeOut);

        public int SpelSCSetRecvTimeout(int handle, int timeOut) => WithSocket(handle, s => s.ReceiveTimeout = timeOut);

        public int SpelSCSetSendBufferSize(int handle, int size) => WithSocket(handle, s => s.SendBufferSize = size);

        public int SpelSCSetRecvBufferSize(int handle, int size) => WithSocket(handle, s => s.ReceiveBufferSize = size);

        public int SpelSCSend(int handle, int flags, int count, byte[] data) =>
            WithSocket(handle, s => s.Send(data, 0, count, (SocketFlags)flags));

        public int SpelSCSendTo(int handle, string ipAddress, int port, int flags, int count, byte[] data) =>
            WithSocket(handle, s => s.SendTo(data, 0, count, (SocketFlags)flags, new IPEndPoint(IPAddress.Parse(ipAddress), port)));

        public int SpelSCReceive(int handle, int flags, int bufSize, int offset, ref object data, ref int bytesReceived)
        {
            byte[] buf = new byte[bufSize];
            int n = 0;
            int r = WithSocket(handle, s => n = s.Receive(buf, 0, bufSize, (SocketFlags)flags));
            data = buf;
            bytesReceived = n;
            return r;
        }

        public int SpelSCReceiveFrom(int handle, int flags, int bufSize, int offset, ref object data, ref int bytesReceived)
        {
            byte[] buf = new byte[bufSize];
            int n = 0;
            EndPoint from = new IPEndPoint(IPAddress.Any, 0);
            int r = WithSocket(handle, s => n = s.ReceiveFrom(buf, 0, bufSize, (SocketFlags)flags, ref from));
            data = buf;
            bytesReceived = n;
            return r;
        }
    }
}

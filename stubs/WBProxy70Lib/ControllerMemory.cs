// Stand-in for the robot controller behind WBProxy70Lib (a device that can't be had here).
// ControllerMemory is what such a controller keeps: its settings and status values, global
// variables, robot positions and points, I/O bits, tasks and its files. It lives in a folder of this
// machine so that it survives reconnects and restarts, as the memory of a controller does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Microsoft.Win32;

namespace WBProxy70Lib
{
    internal class ControllerMemory
    {
        public const int IOBits = 1024;
        /// <summary>Task slots: 1 to 32 normal tasks, 33 to 48 background tasks, 49 to 59 trap tasks.</summary>
        public const int MaxTasks = 59;

        public readonly string Folder;
        public readonly string FilesFolder;
        public readonly SpelTask[] Tasks = new SpelTask[MaxTasks + 1];
        private SortedDictionary<string, string> m_values = new SortedDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly object m_lock = new object();
        private DateTime m_fileTime;
        private long m_fileLength;
        private DateTime m_lastCheck;

        /// <summary>Controllers already open in this process, by folder, so that every proxy sees one memory.</summary>
        private static readonly Dictionary<string, ControllerMemory> s_open = new Dictionary<string, ControllerMemory>(StringComparer.OrdinalIgnoreCase);

        private ControllerMemory(string folder)
        {
            Folder = folder;
            FilesFolder = Path.Combine(folder, "files");
            Directory.CreateDirectory(FilesFolder);
            for (int i = 0; i <= MaxTasks; i++)
                Tasks[i] = new SpelTask { Number = i };
            // A new controller comes with one robot, the standard I/O and the alarm of its own
            // battery.
            Update(v =>
            {
                SetDefault(v, "Name", "RC700");
                SetDefault(v, "SerialNumber", "SN" + Math.Abs(Folder.GetHashCode() % 1000000).ToString("000000"));
                SetDefault(v, "MACAddress", "00-00-00-00-00-00");
                SetDefault(v, "FirmwareVersion", "7.4.3.0");
                SetDefault(v, "IPAddress", "127.0.0.1");
                SetDefault(v, "IPMask", "255.0.0.0");
                SetDefault(v, "Gateway", "0.0.0.0");
                SetDefault(v, "OperationMode", "0");
                SetDefault(v, "Robot.Count", "1");
                SetDefault(v, "R1.Name", "robot1");
                SetDefault(v, "R1.Model", "SCARA-450");
                SetDefault(v, "R1.Type", "3");
                SetDefault(v, "R1.Family", "3");
                SetDefault(v, "R1.Joints", "4");
                SetDefault(v, "R1.Pos", "0,300,0,0,0,0");
                SetDefault(v, "IO.StandardInputs", "24");
                SetDefault(v, "IO.StandardOutputs", "16");
                SetDefault(v, "Alarm.Count", "1");
            });
        }

        /// <summary>A machine setting of the IDE (a section under its machine key); null when unset.</summary>
        public static string MachineSetting(string section, string name)
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Ixvomex Mivolix Corporation\MIVOLIX RC+ 7.0\" + section))
                    return key?.GetValue(name) as string;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The folder of a controller: Virtual\NAME for a virtual controller, Controllers\ID for one
        /// reached over Ethernet or USB, both in the install folder (machine setting Misc\AppPath,
        /// by default the folder above the program's own, as erc70 takes it).
        /// </summary>
        public static ControllerMemory Open(bool isVirtual, string id)
        {
            string root = MachineSetting("Misc", "AppPath");
            if (string.IsNullOrEmpty(root))
                root = Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/'));
            foreach (char c in Path.GetInvalidFileNameChars())
                id = id.Replace(c, '_');
            return OpenFolder(Path.Combine(root.Replace('\\', Path.DirectorySeparatorChar), isVirtual ? "Virtual" : "Controllers", id));
        }

        public static ControllerMemory OpenFolder(string folder)
        {
            lock (s_open)
            {
                ControllerMemory mem;
                if (!s_open.TryGetValue(folder, out mem))
                {
                    mem = new ControllerMemory(folder);
                    s_open[folder] = mem;
                }
                return mem;
            }
        }

        private string StateFile => Path.Combine(Folder, "controller.dat");

        private static void SetDefault(IDictionary<string, string> values, string key, string value)
        {
            if (!values.ContainsKey(key))
                values[key] = value;
        }

        private SortedDictionary<string, string> ReadFile()
        {
            var values = new SortedDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var fi = new FileInfo(StateFile);
            if (fi.Exists)
            {
                foreach (string line in File.ReadAllLines(StateFile, Encoding.UTF8))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0)
                        values[line.Substring(0, eq)] = line.Substring(eq + 1).Replace("\\n", "\n").Replace("\\\\", "\\");
                }
                m_fileTime = fi.LastWriteTimeUtc;
                m_fileLength = fi.Length;
            }
            return values;
        }

        /// <summary>
        /// The erc70 and process server processes share one controller: what the other one
        /// wrote is read again when the file changed, at most every 50 ms.
        /// </summary>
        private void Refresh()
        {
            DateTime now = DateTime.UtcNow;
            if ((now - m_lastCheck).TotalMilliseconds < 50)
                return;
            m_lastCheck = now;
            var fi = new FileInfo(StateFile);
            if (fi.Exists && (fi.LastWriteTimeUtc != m_fileTime || fi.Length != m_fileLength))
            {
                lock (m_lock)
                    m_values = ReadFile();
            }
        }

        /// <summary>
        /// Changes the memory and writes the values that changed into the file, merged with what
        /// the file holds, under a lock shared by the processes.
        /// </summary>
        public void Update(Action<IDictionary<string, string>> change)
        {
            lock (m_lock)
            {
                using (FileStream lockFile = LockFile())
                {
                    var before = ReadFile();
                    var values = new SortedDictionary<string, string>(before, StringComparer.OrdinalIgnoreCase);
                    change(values);
                    var sb = new StringBuilder();
                    foreach (var pair in values)
                        sb.Append(pair.Key).Append('=').Append(pair.Value.Replace("\\", "\\\\").Replace("\n", "\\n")).Append('\n');
                    string temp = StateFile + ".tmp";
                    File.WriteAllText(temp, sb.ToString(), new UTF8Encoding(false));
                    if (File.Exists(StateFile))
                        File.Delete(StateFile);
                    File.Move(temp, StateFile);
                    var fi = new FileInfo(StateFile);
                    m_fileTime = fi.LastWriteTimeUtc;
                    m_fileLength = fi.Length;
                    m_values = values;
                }
            }
        }

        private FileStream LockFile()
        {
            string path = Path.Combine(Folder, "controller.lock");
            for (int i = 0; ; i++)
            {
                FileStream fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                try
                {
                    fs.Lock(0, 1);
                    return fs;
                }
                catch (IOException)
                {
                    fs.Dispose();
                    if (i > 200)
                        throw;
                    System.Threading.Thread.Sleep(10);
                }
            }
        }

        public string Get(string key, string defaultValue)
        {
            Refresh();
            lock (m_lock)
            {
                string v;
                return m_values.TryGetValue(key, out v) ? v : defaultValue;
            }
        }

        public bool Has(string key)
        {
            return Get(key, null) != null;
        }

        public int GetInt(string key, int defaultValue)
        {
            int v;
            return int.TryParse(Get(key, ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }

        /// <summary>The values whose keys start with prefix.</summary>
        public List<KeyValuePair<string, string>> GetAll(string prefix)
        {
            Refresh();
            lock (m_lock)
            {
                var list = new List<KeyValuePair<string, string>>();
                foreach (var pair in m_values)
                {
                    if (pair.Key.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                        list.Add(pair);
                }
                return list;
            }
        }

        public void Set(string key, string value)
        {
            Update(v => v[key] = value ?? "");
        }

        public void Remove(string key)
        {
            Update(v => v.Remove(key));
        }

        private static readonly string[] AreaKeys = { "IO.In", "IO.Out", "IO.Mem" };

        /// <summary>I/O bit of area 0 inputs, 1 outputs, 2 memory I/O; kept as a hex string.</summary>
        public bool GetBit(int area, int bit)
        {
            string hex = Get(AreaKeys[Math.Min(Math.Max(area, 0), 2)], "");
            int digit = bit / 4;
            if (digit >= hex.Length)
                return false;
            return (Convert.ToInt32(hex.Substring(digit, 1), 16) & (1 << (bit % 4))) != 0;
        }

        /// <summary>The count bits from firstBit as a number, firstBit the lowest.</summary>
        public int GetBits(int area, int firstBit, int count)
        {
            int value = 0;
            for (int b = 0; b < count; b++)
                value |= GetBit(area, firstBit + b) ? 1 << b : 0;
            return value;
        }

        /// <summary>Sets count bits from firstBit to the bits of value.</summary>
        public void SetBits(int area, int firstBit, int count, int value)
        {
            string key = AreaKeys[Math.Min(Math.Max(area, 0), 2)];
            Update(v =>
            {
                string hex;
                v.TryGetValue(key, out hex);
                char[] digits = (hex ?? "").PadRight(IOBits / 4, '0').ToCharArray();
                for (int b = 0; b < count; b++)
                {
                    int bit = firstBit + b;
                    int d = Convert.ToInt32(digits[bit / 4].ToString(), 16);
                    d = ((value >> b) & 1) != 0 ? d | (1 << (bit % 4)) : d & ~(1 << (bit % 4));
                    digits[bit / 4] = d.ToString("X")[0];
                }
                v[key] = new string(digits).TrimEnd('0');
            });
        }

        private static bool Starts(string key, params string[] prefixes) =>
            Array.Exists(prefixes, p => key.StartsWith(p, StringComparison.OrdinalIgnoreCase));

        /// <summary>The memory each part of a backup holds; robot settings are the R1., R2. ... keys.</summary>
        private static readonly Func<string, bool>[] RestoreParts =
        {
            k => Starts(k, "Project."),
            k => System.Text.RegularExpressions.Regex.IsMatch(k, @"^R\d+\.") || Starts(k, "Robot.", "DU", "PG", "Encoder"),
            k => Starts(k, "Health."),
            k => Starts(k, "Vision."),
            k => Starts(k, "Password"),
            k => Starts(k, "ForceSensorIF.")
        };

        private static readonly string[] RestoreFolders = { "Mounted Volume\\Project", null, null, "Mounted Volume\\Vision", "Mounted Volume\\PCSystem", null };

        public bool Backup(string folder)
        {
            Directory.CreateDirectory(folder);
            Update(v => { });
            File.Copy(StateFile, Path.Combine(folder, "controller.dat"), true);
            CopyFolder(FilesFolder, Path.Combine(folder, "files"));
            WriteStatus(folder);
            return true;
        }

        private static readonly string[] StatusNames = { "", "Run", "Halt", "Pause", "Finished", "Aborted", "Error" };

        /// <summary>
        /// The status report a backup holds beside the project's files: CurrentStatus.txt, an Env
        /// file with the date, the controller's identity, its robots, the tasks run and the I/O
        /// words that are not 0.
        /// </summary>
        private void WriteStatus(string folder)
        {
            var sb = new StringBuilder("ENVT0100,\r\n");
            Action<string, object> put = (k, v) => sb.Append(v is int ? "n" + k + "=" + v : "s" + k + "=\"" + v + "\"").Append("\r\n");
            put("Status/Date", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture));
            string[] general = { "Name", "SerialNumber", "FirmwareVersion", "IPAddress", "MACAddress" };
            put("General/Count", general.Length);
            for (int i = 0; i < general.Length; i++)
            {
                put("General/Item" + (i + 1) + "/Name", general[i]);
                put("General/Item" + (i + 1) + "/Value", Get(general[i], ""));
            }
            int robots = GetInt("Robot.Count", 0);
            put("Robots/Count", robots);
            for (int r = 1; r <= robots; r++)
            {
                put("Robot" + r + "/Name", Get("R" + r + ".Name", ""));
                put("Robot" + r + "/Joints", GetInt("R" + r + ".Joints", 4));
                put("Robot" + r + "/Count", 1);
                put("Robot" + r + "/Item1/Name", "Model");
                put("Robot" + r + "/Item1/Value", Get("R" + r + ".Model", ""));
            }
            foreach (SpelTask t in Tasks)
            {
                if (t.Number == 0 || t.Status <= 0 || t.Status >= StatusNames.Length)
                    continue;
                put("Task" + t.Number + "/Name", t.Function);
                put("Task" + t.Number + "/Status", StatusNames[t.Status]);
                put("Task" + t.Number + "/Line", t.Line.ToString(CultureInfo.InvariantCulture));
                put("Task" + t.Number + "/Function", t.Function);
            }
            string[] areas = { "IO/Input", "IO/Output", "IO/Memory" };
            for (int area = 0; area < areas.Length; area++)
            {
                for (int w = 0; w < IOBits / 16; w++)
                {
                    int word = GetBits(area, w * 16, 16);
                    if (word != 0)
                        put(areas[area] + w, word);
                }
            }
            File.WriteAllText(Path.Combine(folder, "CurrentStatus.txt"), sb.ToString());
            string project = FilePath(@"\Mounted Volume\Project");
            if (Directory.Exists(project))
                foreach (string file in Directory.GetFiles(project))
                    if (Array.IndexOf(new[] { ".prg", ".inc", ".pts", ".frc" }, Path.GetExtension(file).ToLowerInvariant()) >= 0)
                        File.Copy(file, Path.Combine(folder, Path.GetFileName(file)), true);
        }

        public bool Restore(string folder, int parts)
        {
            string state = Path.Combine(folder, "controller.dat");
            if (!File.Exists(state))
                return false;
            var saved = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(state, Encoding.UTF8))
            {
                int eq = line.IndexOf('=');
                if (eq > 0)
                    saved[line.Substring(0, eq)] = line.Substring(eq + 1);
            }
            for (int i = 0; i < RestoreParts.Length; i++)
            {
                if ((parts & (1 << i)) == 0)
                    continue;
                Func<string, bool> inPart = RestoreParts[i];
                Update(v =>
                {
                    foreach (string key in new List<string>(v.Keys))
                        if (inPart(key))
                            v.Remove(key);
                    foreach (var pair in saved)
                        if (inPart(pair.Key))
                            v[pair.Key] = pair.Value.Replace("\\n", "\n").Replace("\\\\", "\\");
                });
                if (RestoreFolders[i] != null)
                {
                    string src = Path.Combine(folder, "files", RestoreFolders[i].Replace('\\', Path.DirectorySeparatorChar));
                    if (Directory.Exists(src))
                        CopyFolder(src, FilePath(RestoreFolders[i]));
                }
            }
            return true;
        }

        private static void CopyFolder(string src, string dest)
        {
            Directory.CreateDirectory(dest);
            foreach (string file in Directory.GetFiles(src))
                File.Copy(file, Path.Combine(dest, Path.GetFileName(file)), true);
            foreach (string dir in Directory.GetDirectories(src))
                CopyFolder(dir, Path.Combine(dest, Path.GetFileName(dir)));
        }

        /// <summary>A controller path such as \Mounted Volume\Project\main.prg as a file of the folder.</summary>
        public string FilePath(string controllerPath)
        {
            string rel = controllerPath.Replace('/', '\\').TrimStart('\\');
            string[] parts = rel.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
            string path = FilesFolder;
            foreach (string part in parts)
            {
                if (part == ".." || part == ".")
                    continue;
                path = Path.Combine(path, part);
            }
            return path;
        }
    }

    /// <summary>One task slot of the controller.</summary>
    internal class SpelTask
    {
        public int Number;
        public string Function = "";
        public int Status;          // see WBPControllerClass.TaskStatus*
        public int Type;            // 0 normal, 1 no pause, 2 no emergency stop, 3 background
        public int Line;
        public volatile bool QuitRequested;
        public volatile bool Halted;
        public volatile bool StepOnce;
        public string StepType;     // STEP (into), STEPOVER or WALK
        public int StepDepth;       // the call depth the step started at, -1 until it has
        /// <summary>The functions the task is in, innermost first.</summary>
        public readonly List<SpelFrame> Frames = new List<SpelFrame>();
    }
}

// Stand-in for the command executor of the robot controller behind WBProxy70Lib. It carries out the
// command lines the IDE sends (robot selection, motor and power, points, motion to a point, I/O,
// variables, tasks and the robot's settings) on the ControllerMemory, and runs the statements of a
// function in a task line by line. Settings commands such as "ARM 1" or "HOMESET ..." are kept as
// given, their points as coordinates, and printed back by "PRINT ARM" or "HOMESET", as the
// controller does; numbered settings ("TLSET 2, ...", "ARMSET 1, ...") are kept by their number and
// cleared by their clear commands, and each change is reported to the IDE with the robot and the
// setting's name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace WBProxy70Lib
{
    internal class SpelInterpreter
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private readonly WBPControllerClass m_proxy;
        private readonly ControllerMemory m_mem;

        public SpelInterpreter(WBPControllerClass proxy, ControllerMemory mem)
        {
            m_proxy = proxy;
            m_mem = mem;
        }

        private int CurrRobot(int robotNumber) => robotNumber > 0 ? robotNumber : m_mem.GetInt("CurrRobot", 1);

        public double[] GetPos(int robot)
        {
            double[] p = new double[6];
            string[] parts = m_mem.Get("R" + robot + ".Pos", "0,0,0,0,0,0").Split(',');
            for (int i = 0; i < 6 && i < parts.Length; i++)
                double.TryParse(parts[i], NumberStyles.Float, Inv, out p[i]);
            return p;
        }

        public void SetPos(int robot, double[] p)
        {
            m_mem.Set("R" + robot + ".Pos", string.Join(",", p.Select(v => v.ToString("0.000", Inv))));
        }

        public int Execute(int robotNumber, string line, ref string reply)
        {
            reply = "";
            line = (line ?? "").Trim();
            if (line.Length == 0)
                return 0;
            int robot = CurrRobot(robotNumber);
            string upper = line.ToUpperInvariant();
            string keyword = Regex.Match(upper, @"^[A-Z_?][A-Z0-9_$#]*|^\?").Value;
            string args = line.Substring(keyword.Length).Trim();

            if (keyword == "PRINT" || keyword == "?")
                return Print(robot, args, ref reply);

            // Statements joined by ';' run in turn (within a Print, ';' joins its items).
            List<string> statements = SplitTopLevel(line, new[] { ';' }).ToList();
            if (statements.Count > 1)
            {
                foreach (string statement in statements)
                {
                    int err = Execute(robotNumber, statement, ref reply);
                    if (err != 0)
                        return err;
                }
                return 0;
            }

            // Point or variable assignment.
            Match assign = Regex.Match(line, @"^\s*([A-Za-z_][A-Za-z0-9_$#]*|P\*)\s*=\s*(.*)$");
            if (assign.Success && !IsCommandWithEquals(keyword))
            {
                string target = assign.Groups[1].Value;
                Match pn = Regex.Match(target, @"^[Pp](\d+)$");
                if (pn.Success)
                    return AssignPoint(robot, int.Parse(pn.Groups[1].Value, Inv), assign.Groups[2].Value);
                string value;
                int err = Evaluate(robot, assign.Groups[2].Value, out value);
                if (err != 0)
                    return err;
                m_mem.Set("Var." + target, value);
                return 0;
            }

            switch (keyword)
            {
                case "ROBOT":
                    {
                        int n;
                        if (!int.TryParse(args, NumberStyles.Integer, Inv, out n) || n < 1 || n > m_mem.GetInt("Robot.Count", 1))
                            return WBPControllerClass.ErrBadParam;
                        m_mem.Set("CurrRobot", n.ToString(Inv));
                        return 0;
                    }
                case "MOTOR":
                    if (m_mem.GetInt("Estop", 0) != 0 && args.ToUpperInvariant() == "ON")
                        return WBPControllerClass.ErrEstop;
                    m_mem.Set("R" + robot + ".Motor", args.ToUpperInvariant() == "ON" ? "1" : "0");
                    m_proxy.Raise(WBPControllerClass.EventStatus, robot, "Motor");
                    return 0;
                case "POWER":
                    m_mem.Set("R" + robot + ".Power", args.ToUpperInvariant() == "HIGH" ? "1" : "0");
                    m_proxy.Raise(WBPControllerClass.EventStatus, robot, "Power");
                    return 0;
                case "RESET":
                    m_mem.Set("ErrorCode", "0");
                    m_mem.Set("WarningCode", "0");
                    m_proxy.Raise(WBPControllerClass.EventStatus, 0, "Reset");
                    return 0;
                case "ON":
                case "OFF":
                case "MEMON":
                case "MEMOFF":
                    {
                        int bit;
                        if (!int.TryParse(args.Split(',')[0].Trim(), NumberStyles.Integer, Inv, out bit) || bit < 0 || bit >= ControllerMemory.IOBits)
                            return WBPControllerClass.ErrBadParam;
                        m_mem.SetBits(keyword.StartsWith("MEM") ? 2 : 1, bit, 1, keyword.EndsWith("OFF") ? 0 : 1);
                        return 0;
                    }
                case "OUT":
                case "MEMOUT":
                    {
                        string[] a = args.Split(',');
                        int port, value;
                        if (a.Length != 2 || !int.TryParse(a[0].Trim(), out port) || !int.TryParse(a[1].Trim(), out value))
                            return WBPControllerClass.ErrBadParam;
                        if (port < 0 || port * 8 >= ControllerMemory.IOBits)
                            return WBPControllerClass.ErrBadParam;
                        m_mem.SetBits(keyword == "OUT" ? 1 : 2, port * 8, 8, value);
                        return 0;
                    }
                case "GO":
                case "MOVE":
                case "JUMP":
                case "BGO":
                case "BMOVE":
                case "PASS":
                    {
                        if (m_mem.GetInt("Estop", 0) != 0)
                            return WBPControllerClass.ErrEstop;
                        double[] p;
                        int local;
                        int err = PointValue(robot, StripAttributes(args), out p, out local);
                        if (err != 0)
                            return err;
                        // A motion command here sets the robot's position to the target at once,
                        // with no travel time; on a real controller the arm takes time to move
                        // there.
                        SetPos(robot, p);
                        return 0;
                    }
                case "PDEL":
                    {
                        string[] a = args.Split(',');
                        int from, to;
                        if (!int.TryParse(a[0].Trim(), out from))
                            return WBPControllerClass.ErrBadParam;
                        to = a.Length > 1 && int.TryParse(a[1].Trim(), out to) ? to : from;
                        for (int i = from; i <= to; i++)
                            m_mem.Remove("R" + robot + ".P" + i);
                        return 0;
                    }
                case "CLEARPOINTS":
                    ClearPoints(robot);
                    return 0;
                case "SAVEPOINTS":
                    return SavePoints(robot, Unquote(args));
                case "LOADPOINTS":
                    return LoadPoints(robot, Unquote(args));
                case "XQT":
                case "_BGXQT":
                    {
                        string[] a = args.Split(',');
                        int task;
                        string func;
                        if (a.Length > 1 && int.TryParse(a[0].Trim(), out task))
                            func = a[1].Trim();
                        else
                        {
                            task = FreeTask(keyword == "_BGXQT");
                            func = a[0].Trim();
                        }
                        return StartTask(task, func, keyword == "_BGXQT" ? 3 : 0);
                    }
                case "QUIT":
                case "HALT":
                case "RESUME":
                    {
                        int task = 0;
                        if (args.ToUpperInvariant() != "ALL" && args.Length > 0 && !int.TryParse(args, out task))
                            return WBPControllerClass.ErrBadParam;
                        return TaskCmd(keyword, task);
                    }
                case "PAUSE":
                case "CONT":
                    return TaskCmd(keyword, 0);
                case "SHUTDOWN":
                    return 0;
            }

            // The controller keeps a setting's points as their coordinates, so "P1" or a short
            // "XY(10, 20)" prints back as "XY(x, y, z, u, v, w)".
            args = string.Join(",", SplitTopLevel(args, new[] { ',' }).Select(a =>
            {
                double[] p;
                int local;
                return PointValue(robot, a, out p, out local) == 0 ? " XY(" + string.Join(", ", p.Select(c => c.ToString("0.000", Inv))) + ")" : a;
            })).Trim();

            // A numbered setting keeps each entry by its number ("TLSET 2, ..." is tool 2), and its
            // clear command ("TLCLR 2") clears that entry.
            string cleared = Numbered.FirstOrDefault(s => s.Value == keyword).Key;
            if (cleared != null || (Numbered.ContainsKey(keyword) && args.Length > 0))
            {
                int n;
                if (!int.TryParse(Regex.Match(args, @"^\d+").Value, NumberStyles.Integer, Inv, out n))
                    return WBPControllerClass.ErrBadParam;
                if (cleared != null)
                    m_mem.Remove("R" + robot + "." + cleared + "." + n);
                else
                    m_mem.Set("R" + robot + "." + keyword + "." + n, args);
                m_proxy.Raise(WBPControllerClass.EventRobotSetting, robot, cleared ?? keyword);
                return 0;
            }

            // Any other command keeps its arguments as the robot's setting of that name, and the
            // name alone prints what was set.
            if (args.Length > 0)
            {
                m_mem.Set("R" + robot + "." + keyword, args);
                m_proxy.Raise(WBPControllerClass.EventRobotSetting, robot, keyword);
                return 0;
            }
            reply = Setting(robot, keyword) ?? "";
            return 0;
        }

        // Settings kept by number, each with the command that clears an entry: tools, arms, locals,
        // pallets, boxes, planes, ECPs and arches (which have none). "_ARMSETEX" lists the arms.
        private static readonly Dictionary<string, string> Numbered = new Dictionary<string, string>
        {
            { "TLSET", "TLCLR" }, { "ARMSET", "ARMCLR" }, { "LOCAL", "LOCALCLR" }, { "PALLET", "PALLCLR" },
            { "BOX", "BOXCLR" }, { "PLANE", "PLANECLR" }, { "ECPSET", "ECPCLR" }, { "ARCH", null },
        };

        // The robot's setting of that name, else a new robot's; null where it has neither. A
        // numbered setting prints its entries one a line, in the order of their numbers.
        private string Setting(int robot, string name)
        {
            string value;
            if (name == "_ARMSETEX")
                name = "ARMSET";
            if (Numbered.ContainsKey(name))
                return string.Join("\r\n", m_mem.GetAll("R" + robot + "." + name + ".").OrderBy(s => int.Parse(s.Key.Substring(s.Key.LastIndexOf('.') + 1), Inv))
                    .Select(s => name + " " + s.Value));
            if (m_mem.Has("R" + robot + "." + name))
                return m_mem.Get("R" + robot + "." + name, "");
            return Defaults.TryGetValue(name, out value) ? value : null;
        }

        // Settings a new robot has before any is set: arm 0 and tool 0, no load inertia, the rated
        // weight, no flange offset; remote control over Ethernet (port, terminator, timeout,
        // password, monitor only) and over RS-232 (port, password, monitor only) not set up.
        private static readonly Dictionary<string, string> Defaults = new Dictionary<string, string>
        {
            { "ARM", "0" }, { "TOOL", "0" }, { "INERTIA", "0, 0" }, { "WEIGHT", "2, 0" }, { "F_FLANGEOFFSET", "0, 0, 0, 0, 0, 0" },
            { "SETREMOTEETHERNET", "0,CRLF,0,\"\",0" }, { "SETREMOTECOM", "0,\"\",0" },
        };

        private static bool IsCommandWithEquals(string keyword) => keyword == "XQT" || keyword == "_BGXQT";

        private static string Unquote(string s)
        {
            s = s.Trim();
            return s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2) : s;
        }

        private static string StripAttributes(string s)
        {
            int slash = s.IndexOf('/');
            return slash >= 0 ? s.Substring(0, slash).Trim() : s.Trim();
        }

        private int Print(int robot, string args, ref string reply)
        {
            var sb = new StringBuilder();
            int at = 0;
            foreach (string item in SplitTopLevel(args, new[] { ',', ';' }))
            {
                string value;
                int err = Evaluate(robot, item, out value);
                if (err != 0)
                {
                    // A settings name prints what was set, or a new robot's setting.
                    value = Setting(robot, item.Trim().ToUpperInvariant());
                    if (value == null)
                        return err;
                }
                // A comma between items prints a space, a semicolon nothing.
                if (at > 0 && args[at - 1] == ',')
                    sb.Append(' ');
                sb.Append(value);
                at += item.Length + 1;
            }
            reply = sb.ToString();
            return 0;
        }

        private static IEnumerable<string> SplitTopLevel(string s, char[] seps)
        {
            int depth = 0, start = 0;
            bool quote = false;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '"')
                    quote = !quote;
                else if (!quote && c == '(')
                    depth++;
                else if (!quote && c == ')')
                    depth--;
                else if (!quote && depth == 0 && seps.Contains(c))
                {
                    yield return s.Substring(start, i - start);
                    start = i + 1;
                }
            }
            if (s.Length > start)
                yield return s.Substring(start);
        }

        /// <summary>Values of literals, variables, I/O functions and points.</summary>
        private int Evaluate(int robot, string expr, out string value)
        {
            expr = expr.Trim();
            value = "";
            if (expr.Length == 0)
                return 0;
            if (expr.StartsWith("\"") && expr.EndsWith("\"") && expr.Length >= 2)
            {
                value = expr.Substring(1, expr.Length - 2);
                return 0;
            }
            double d;
            if (double.TryParse(expr, NumberStyles.Float, Inv, out d))
            {
                value = expr;
                return 0;
            }
            Match f = Regex.Match(expr, @"^(\w+)\s*\(\s*(\d+)\s*\)$");
            if (f.Success)
            {
                int n = int.Parse(f.Groups[2].Value, Inv);
                switch (f.Groups[1].Value.ToUpperInvariant())
                {
                    case "SW": return Bit(0, n, out value);
                    case "OPORT": return Bit(1, n, out value);
                    case "MEMSW": return Bit(2, n, out value);
                    case "IN": return Byte(0, n, out value);
                    case "OUT": return Byte(1, n, out value);
                    case "MEMIN": return Byte(2, n, out value);
                }
            }
            double[] p;
            int local;
            // The stand-in has no reach limits: every point that reads is a target (True).
            Match target = Regex.Match(expr, @"^TARGETOK\s*\((.*)\)$", RegexOptions.IgnoreCase);
            if (target.Success)
            {
                int err = PointValue(robot, StripAttributes(target.Groups[1].Value), out p, out local);
                value = err == 0 ? "-1" : "";
                return err;
            }
            if (Regex.IsMatch(expr, @"^([Pp]\d+|P\*|HERE)$", RegexOptions.IgnoreCase))
            {
                int err = PointValue(robot, expr, out p, out local);
                if (err != 0)
                    return err;
                value = PointText(p, local);
                return 0;
            }
            if (m_mem.Has("Var." + expr))
            {
                value = m_mem.Get("Var." + expr, "");
                return 0;
            }
            return WBPControllerClass.ErrCommand;
        }

        private int Bit(int area, int n, out string value)
        {
            value = "";
            if (n < 0 || n >= ControllerMemory.IOBits)
                return WBPControllerClass.ErrBadParam;
            value = m_mem.GetBit(area, n) ? "1" : "0";
            return 0;
        }

        private int Byte(int area, int port, out string value)
        {
            value = "";
            if (port < 0 || port * 8 >= ControllerMemory.IOBits)
                return WBPControllerClass.ErrBadParam;
            value = m_mem.GetBits(area, port * 8, 8).ToString(Inv);
            return 0;
        }

        private static string PointText(double[] p, int local)
        {
            return string.Join(",", p.Select(v => v.ToString("0.000", Inv))) + " /" + local.ToString(Inv);
        }

        private int PointValue(int robot, string expr, out double[] p, out int local)
        {
            expr = expr.Trim();
            local = 0;
            p = null;
            string u = expr.ToUpperInvariant();
            if (u == "P*" || u == "HERE")
            {
                p = GetPos(robot);
                return 0;
            }
            Match pn = Regex.Match(u, @"^P(\d+)$");
            if (pn.Success)
            {
                string text = m_mem.Get("R" + robot + ".P" + pn.Groups[1].Value, null);
                if (text == null)
                    return WBPControllerClass.ErrBadParam;
                return ParsePoint(text, out p, out local);
            }
            Match xy = Regex.Match(u, @"^XY\s*\((.*)\)$");
            if (xy.Success)
                return ParsePoint(xy.Groups[1].Value, out p, out local);
            return WBPControllerClass.ErrCommand;
        }

        private static int ParsePoint(string text, out double[] p, out int local)
        {
            p = new double[6];
            local = 0;
            int slash = text.IndexOf('/');
            if (slash >= 0)
            {
                int.TryParse(Regex.Match(text.Substring(slash + 1), @"\d+").Value, NumberStyles.Integer, Inv, out local);
                text = text.Substring(0, slash);
            }
            string[] parts = text.Split(',');
            for (int i = 0; i < parts.Length && i < 6; i++)
            {
                if (!double.TryParse(parts[i].Trim(), NumberStyles.Float, Inv, out p[i]))
                    return WBPControllerClass.ErrBadParam;
            }
            return 0;
        }

        private int AssignPoint(int robot, int number, string expr)
        {
            double[] p;
            int local;
            int err = PointValue(robot, StripAttributes(expr), out p, out local);
            if (err != 0)
                return err;
            Match l = Regex.Match(expr, @"/\s*(\d+)");
            if (l.Success)
                local = int.Parse(l.Groups[1].Value, Inv);
            m_mem.Set("R" + robot + ".P" + number, PointText(p, local));
            return 0;
        }

        /// <summary>Point files on the controller hold one line a point: Pn=x,y,z,u,v,w /local.</summary>
        private int SavePoints(int robot, string file)
        {
            string prefix = "R" + robot + ".P";
            var lines = m_mem.GetAll(prefix).Where(k => k.Key.Length > prefix.Length && k.Key.Substring(prefix.Length).All(char.IsDigit))
                .OrderBy(k => int.Parse(k.Key.Substring(prefix.Length), Inv))
                .Select(k => "P" + k.Key.Substring(prefix.Length) + "=" + k.Value);
            string path = m_mem.FilePath(file);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines);
            return 0;
        }

        /// <summary>
        /// A bare file name is a file of the project on the controller. Besides its own lines the
        /// controller reads the point files the IDE sends: "nPointK/Number=n", "dPointK/X=x" ...
        /// "nPointK/Local=l" for the K-th point.
        /// </summary>
        private int LoadPoints(int robot, string file)
        {
            string path = m_mem.FilePath(file.IndexOfAny(new[] { '\\', '/' }) < 0 ? @"\Mounted Volume\Project\" + file : file);
            if (!File.Exists(path))
                return WBPControllerClass.ErrFileNotFound;
            var points = new Dictionary<string, string>();
            var fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string line in File.ReadAllLines(path))
            {
                Match m = Regex.Match(line, @"^\s*P(\d+)\s*=\s*(.*)$", RegexOptions.IgnoreCase);
                if (m.Success)
                    points["R" + robot + ".P" + m.Groups[1].Value] = m.Groups[2].Value.Trim();
                m = Regex.Match(line, @"^[a-z](Point\d+/\w+)=(.*)$");
                if (m.Success)
                    fields[m.Groups[1].Value] = m.Groups[2].Value.Trim();
            }
            for (int k = 1; fields.ContainsKey("Point" + k + "/Number"); k++)
            {
                string key = "Point" + k + "/";
                string v;
                // Undefined has a bit for each coordinate the point leaves undefined (X is bit 0).
                int undefined = fields.TryGetValue(key + "Undefined", out v) ? int.Parse(v, Inv) : 0;
                string[] xyz = new[] { "X", "Y", "Z", "U", "V", "W" }.Select((a, i) => (undefined & 1 << i) == 0 && fields.TryGetValue(key + a, out v) ? v : "0").ToArray();
                points["R" + robot + ".P" + fields[key + "Number"]] = PointText(xyz.Select(a => double.Parse(a, Inv)).ToArray(), fields.TryGetValue(key + "Local", out v) ? int.Parse(v, Inv) : 0);
            }
            m_mem.Update(v =>
            {
                RemovePoints(v, robot);
                foreach (var p in points)
                    v[p.Key] = p.Value;
            });
            return 0;
        }

        private void ClearPoints(int robot)
        {
            m_mem.Update(v => RemovePoints(v, robot));
        }

        private static void RemovePoints(IDictionary<string, string> values, int robot)
        {
            string prefix = "R" + robot + ".P";
            foreach (string key in values.Keys.Where(k => k.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && k.Length > prefix.Length && k.Substring(prefix.Length).All(char.IsDigit)).ToList())
                values.Remove(key);
        }

        // ---- tasks ------------------------------------------------------------------------------

        private int FreeTask(bool background)
        {
            for (int i = background ? 33 : 1; i <= (background ? 48 : 32); i++)
            {
                int s = m_mem.Tasks[i].Status;
                if (s == WBPControllerClass.TaskStatusNone || s >= WBPControllerClass.TaskStatusFinished)
                    return i;
            }
            return 0;
        }

        public int StartTask(int task, string function, int type)
        {
            if (task < 1 || task > ControllerMemory.MaxTasks)
                return WBPControllerClass.ErrBadParam;
            int funcID, funcLine;
            List<string> body = FindFunction(function, out funcID, out funcLine);
            if (body == null)
                return WBPControllerClass.ErrCommand;
            SpelTask t = m_mem.Tasks[task];
            if (t.Status == WBPControllerClass.TaskStatusRun || t.Status == WBPControllerClass.TaskStatusHalt || t.Status == WBPControllerClass.TaskStatusPause)
                return WBPControllerClass.ErrCommand;
            t.Function = function;
            t.Type = type;
            t.Line = 0;
            t.QuitRequested = false;
            t.Halted = false;
            t.StepOnce = false;
            SetTaskStatus(t, WBPControllerClass.TaskStatusRun);
            var thread = new Thread(() => RunTask(t, new SpelFrame { Function = function, FuncID = funcID, FuncLine = funcLine }, body)) { IsBackground = true, Name = "SPEL task " + task };
            thread.Start();
            return 0;
        }

        /// <summary>
        /// The statements of a function from the program files stored on the controller. funcID is
        /// its link number in the project the controller holds (-1 when it is not linked), funcLine
        /// the line of its Function statement in its program file.
        /// </summary>
        private List<string> FindFunction(string name, out int funcID, out int funcLine)
        {
            string linkedFile;
            funcLine = 0;
            if (FindLinkedFunction(name, out funcID, out linkedFile, out funcLine) && File.Exists(linkedFile))
            {
                List<string> linked = new List<string>();
                string[] lines = File.ReadAllLines(linkedFile);
                // A program changed since the project was linked is read as it stands.
                if (funcLine < 1 || funcLine > lines.Length || !Regex.IsMatch(StripComment(lines[funcLine - 1]).Trim(), @"^Function\s+" + Regex.Escape(name) + @"\b", RegexOptions.IgnoreCase))
                    lines = new string[0];
                for (int i = funcLine; i < lines.Length; i++)
                {
                    string line = StripComment(lines[i]).Trim();
                    if (Regex.IsMatch(line, @"^Fend\b", RegexOptions.IgnoreCase))
                        return linked;
                    linked.Add(line);
                }
                funcID = -1;
            }
            foreach (string file in Directory.GetFiles(m_mem.FilesFolder, "*.*", SearchOption.AllDirectories)
                         .Where(f => f.EndsWith(".prg", StringComparison.OrdinalIgnoreCase) || f.EndsWith(".inc", StringComparison.OrdinalIgnoreCase)))
            {
                List<string> body = null;
                string[] lines = File.ReadAllLines(file);
                for (int i = 0; i < lines.Length; i++)
                {
                    string line = StripComment(lines[i]).Trim();
                    if (body == null)
                    {
                        Match m = Regex.Match(line, @"^Function\s+(\w+)", RegexOptions.IgnoreCase);
                        if (m.Success && string.Compare(m.Groups[1].Value, name, true, Inv) == 0)
                        {
                            body = new List<string>();
                            funcLine = i + 1;
                        }
                    }
                    else if (Regex.IsMatch(line, @"^Fend\b", RegexOptions.IgnoreCase))
                        return body;
                    else
                        body.Add(line);
                }
            }
            return null;
        }

        /// <summary>
        /// A function of the project last linked for the controller: its object file (name.obj in
        /// the project folder) lists "FUNC index name file startLine endLine" for every function.
        /// </summary>
        private bool FindLinkedFunction(string name, out int funcID, out string file, out int startLine)
        {
            funcID = -1;
            file = null;
            startLine = 0;
            string dir = m_mem.FilePath(@"\Mounted Volume\Project");
            if (!Directory.Exists(dir))
                return false;
            FileInfo obj = new DirectoryInfo(dir).GetFiles("*.obj")
                .Where(f => (File.ReadLines(f.FullName).FirstOrDefault() ?? "").StartsWith("SPEL70PROJECT"))
                .OrderByDescending(f => f.LastWriteTimeUtc).FirstOrDefault();
            if (obj == null)
                return false;
            foreach (string line in File.ReadLines(obj.FullName))
            {
                string[] p = line.Split(' ');
                if (p.Length >= 6 && p[0] == "FUNC" && string.Compare(p[2], name, true, Inv) == 0)
                {
                    funcID = int.Parse(p[1], Inv);
                    file = Path.Combine(dir, string.Join(" ", p, 3, p.Length - 5));
                    startLine = int.Parse(p[p.Length - 2], Inv);
                    return true;
                }
            }
            return false;
        }

        private static string StripComment(string line)
        {
            bool quote = false;
            for (int i = 0; i < line.Length; i++)
            {
                if (line[i] == '"')
                    quote = !quote;
                else if (line[i] == '\'' && !quote)
                    return line.Substring(0, i);
            }
            return line;
        }

        private void RunTask(SpelTask t, SpelFrame frame, List<string> body)
        {
            int err = RunLines(t, frame, body, 0);
            if (t.QuitRequested)
                SetTaskStatus(t, WBPControllerClass.TaskStatusAborted);
            else if (err != 0)
            {
                m_mem.Set("ErrorCode", err.ToString(Inv));
                SetTaskStatus(t, WBPControllerClass.TaskStatusError);
            }
            else
                SetTaskStatus(t, WBPControllerClass.TaskStatusFinished);
        }

        private int RunLines(SpelTask t, SpelFrame frame, List<string> body, int depth)
        {
            lock (t.Frames)
                t.Frames.Insert(0, frame);
            try
            {
                return RunFrame(t, frame, body, depth);
            }
            finally
            {
                lock (t.Frames)
                    t.Frames.Remove(frame);
            }
        }

        private int RunFrame(SpelTask t, SpelFrame frame, List<string> body, int depth)
        {
            for (int i = 0; i < body.Count; i++)
            {
                // A step runs the statement it started at (StepDepth is then its call depth) and
                // halts before the next statement of its kind.
                if (t.StepOnce && t.StepDepth >= 0 && body[i].Length > 0 && StepHalts(t, body[i], depth))
                {
                    t.StepOnce = false;
                    t.Halted = true;
                    SetTaskStatus(t, WBPControllerClass.TaskStatusHalt);
                }
                // Lines are numbered as in the program file; a breakpoint there (set for the
                // function's link number) halts the task before the line runs.
                frame.Line = frame.FuncLine + 1 + i;
                t.Line = frame.Line;
                if (!t.Halted && m_mem.Has("Breakpoint." + frame.FuncID + "." + frame.Line))
                {
                    t.StepOnce = false;
                    t.Halted = true;
                    SetTaskStatus(t, WBPControllerClass.TaskStatusHalt);
                }
                while (t.Halted && !t.QuitRequested)
                    Thread.Sleep(20);
                if (t.QuitRequested)
                    return 0;
                if (t.StepOnce && t.StepDepth < 0)
                    t.StepDepth = depth;
                string line = body[i];
                if (line.Length == 0)
                    continue;
                Match w = Regex.Match(line, @"^Wait\s+([\d.]+)\s*$", RegexOptions.IgnoreCase);
                Match call = Regex.Match(line, @"^(?:Call\s+)?(\w+)\s*(\(\s*\))?$", RegexOptions.IgnoreCase);
                if (w.Success)
                {
                    double sec = double.Parse(w.Groups[1].Value, Inv);
                    for (double waited = 0; waited < sec && !t.QuitRequested; waited += 0.02)
                        Thread.Sleep(20);
                    continue;
                }
                if (Regex.IsMatch(line, @"^Print\b", RegexOptions.IgnoreCase))
                {
                    string text = "";
                    int perr = Print(m_mem.GetInt("CurrRobot", 1), line.Substring(5), ref text);
                    if (perr != 0)
                        return perr;
                    m_proxy.Raise(WBPControllerClass.EventPrint, t.Number, text + "\r\n");
                    continue;
                }
                if (call.Success && depth < 16)
                {
                    int subID, subLine;
                    List<string> sub = FindFunction(call.Groups[1].Value, out subID, out subLine);
                    if (sub != null)
                    {
                        int cerr = RunLines(t, new SpelFrame { Function = call.Groups[1].Value, FuncID = subID, FuncLine = subLine }, sub, depth + 1);
                        if (cerr != 0)
                            return cerr;
                        continue;
                    }
                }
                string reply = "";
                int err = Execute(0, line, ref reply);
                if (err != 0)
                    return err;
            }
            return 0;
        }

        private static readonly string[] MotionCommands = { "GO", "MOVE", "JUMP", "BGO", "BMOVE", "PASS" };
        private static readonly string[] OutputCommands = { "ON", "OFF", "OUT" };

        // Where a step halts: a step into before any statement, a step over before one at the call
        // depth it started at or above, a walk before a motion statement and, with the controller's
        // preference WalkStopsOnIO, before an I/O output statement.
        private bool StepHalts(SpelTask t, string line, int depth)
        {
            if (t.StepType == "STEPOVER")
                return depth <= t.StepDepth;
            if (t.StepType != "WALK")
                return true;
            string keyword = Regex.Match(line.ToUpperInvariant(), @"^[A-Z_]\w*").Value;
            return MotionCommands.Contains(keyword) || OutputCommands.Contains(keyword) && m_mem.GetInt("Pref.WalkStopsOnIO", 0) != 0;
        }

        private void SetTaskStatus(SpelTask t, int status)
        {
            t.Status = status;
            m_proxy.Raise(WBPControllerClass.EventTaskState, t.Number, t.Function);
        }

        public int TaskCmd(string cmd, int task)
        {
            IEnumerable<SpelTask> tasks = task == 0 ? m_mem.Tasks.Skip(1) : new[] { m_mem.Tasks[Math.Max(0, Math.Min(task, ControllerMemory.MaxTasks))] };
            foreach (SpelTask t in tasks)
            {
                bool active = t.Status == WBPControllerClass.TaskStatusRun || t.Status == WBPControllerClass.TaskStatusHalt || t.Status == WBPControllerClass.TaskStatusPause;
                if (!active)
                    continue;
                switch (cmd.ToUpperInvariant())
                {
                    case "QUIT":
                        t.QuitRequested = true;
                        t.Halted = false;
                        break;
                    case "HALT":
                        t.Halted = true;
                        SetTaskStatus(t, WBPControllerClass.TaskStatusHalt);
                        break;
                    case "PAUSE":
                        // Background tasks and tasks that may not pause keep running.
                        if (t.Type == 0)
                        {
                            t.Halted = true;
                            SetTaskStatus(t, WBPControllerClass.TaskStatusPause);
                        }
                        break;
                    case "RESUME":
                    case "CONT":
                        t.Halted = false;
                        SetTaskStatus(t, WBPControllerClass.TaskStatusRun);
                        break;
                    case "STEP":
                    case "STEPOVER":
                    case "WALK":
                        // A halted task runs its next statement and halts again (step into), runs
                        // over a call (step over) or runs on to a motion statement (walk).
                        if (t.Halted)
                        {
                            t.StepType = cmd.ToUpperInvariant();
                            t.StepDepth = -1;
                            t.StepOnce = true;
                            t.Halted = false;
                            SetTaskStatus(t, WBPControllerClass.TaskStatusRun);
                        }
                        break;
                }
            }
            return 0;
        }

    }

    /// <summary>A function a task is in: its link number and the program line it is at.</summary>
    internal class SpelFrame
    {
        public string Function;
        public int FuncID;
        public int FuncLine;
        public int Line;
    }
}

/*
 * Reads the robot's numbered settings tables from the controller: arches, ranges, boxes, ECPs,
 * locals, masses, pallets, planes and tools. It runs a print command and parses the text reply,
 * and it writes boxes, ECPs, pallets and planes back as definition or clear commands. ReadEntries
 * splits a reply into text keyed by entry number, Numbers pulls every numeric literal out of that
 * text, and CurrentNumber reads one integer such as the tool in use. Each Read returns true at
 * once while DataRcvdFromController is set, and sets that flag only after a successful read, so a
 * failed command leaves the table to be read again on the next call. Each Write sends one command
 * per entry and stops at the first command that returns nonzero.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using beldaNor;

namespace beldaTo {
    partial class CRobot {
        /// <summary>
        /// Kinds of the robot manager's motion command parameters: a point chosen from the point
        /// list, a number typed in, and the ROT and ROT ECP choices.
        /// </summary>
        public static class EVarType {
            /// <summary>
            /// The kinds are numbered from 1, so 0 is none of them.
            /// </summary>
            public const int Any = 1;
            public const int Number = 2;
            public const int Point = 3;
            public const int Arch = 4;
        }

        /// <summary>
        /// The numbered entries a settings command prints, one line each, for example
        /// "TLSET 1, XY(1.000, 2.000, 0.000, 0.000, 0.000, 0.000)". The command word at the start
        /// of a line is optional; the first number is the entry, the others are its values.
        /// </summary>
        private static Dictionary<int, string> ReadEntries(CRobot robot, string cmd) {
            var entries = new Dictionary<int, string>();
            string reply = "";
            // A nonzero result is reported as null, which callers tell apart from an empty
            // dictionary returned for a reply that has no numbered lines.
            if (robot.Controller.ExecSPELCmd(robot.RobotNumber, cmd, ref reply, false, false, false, 5000, false, 0) != 0)
                return null;
            // Splitting on both CR and LF with RemoveEmptyEntries handles CRLF, LF or CR line ends
            // alike and drops blank lines.
            foreach (string line in reply.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)) {
                // For "TLSET 1, XY(1.000, ...)" the optional word group consumes "TLSET ", group 1
                // is "1", the optional comma is consumed and group 2 is " XY(1.000, ...)";
                // "1,XY(...)" also matches, while a line with no leading number fails and is
                // skipped.
                Match m = Regex.Match(line, @"^\s*(?:[A-Za-z_]+\s+)?(\d+)\s*,?(.*)$");
                // The indexer assigns rather than adds, so a later line with the same entry number
                // replaces an earlier one instead of throwing.
                if (m.Success)
                    entries[int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)] = m.Groups[2].Value;
            }
            return entries;
        }

        /// <summary>The numbers of a value text, such as "XY(1, 2, 3, 0, 0, 0) /0".</summary>
        private static double[] Numbers(string text) {
            var values = new List<double>();
            // Each match is an optional sign, digits, an optional fraction and an optional
            // exponent, parsed with the invariant culture; "XY(1, 2, 3, 0, 0, 0) /0" yields seven
            // numbers, the last being the 0 after the slash, while the letters XY yield nothing.
            foreach (Match m in Regex.Matches(text, @"[-+]?\d+(?:\.\d+)?(?:[eE][-+]?\d+)?"))
                values.Add(double.Parse(m.Value, CultureInfo.InvariantCulture));
            return values.ToArray();
        }

        /// <summary>
        /// Returns 0 both when the command fails and when the trimmed reply is not an integer,
        /// since value starts at 0 and TryParse leaves 0 when it fails.
        /// </summary>
        private static int CurrentNumber(CRobot robot, string cmd) {
            string reply = "";
            int value = 0;
            if (robot.Controller.ExecSPELCmd(robot.RobotNumber, cmd, ref reply, false, false, false, 5000, false, 0) == 0)
                int.TryParse(reply.Trim(), out value);
            return value;
        }

        /// <summary>A six-axis robot: its third joint turns, so it is shown in degrees.</summary>
        public bool IsSixAxis {
            get { return this.Type == SolneLinType.SixAxis || this.Type == SolneLinType.N; }
        }

        public partial class CArch {
            /// <summary>Arches 0 to 6 from "ARCH": depart and approach distance.</summary>
            public bool Read() {
                if (this.DataRcvdFromController)
                    return true;
                var entries = ReadEntries(this.Robot, "ARCH");
                if (entries == null)
                    return false;
                for (int i = 0; i < 7; i++) {
                    string text;
                    double[] v;
                    // An arch missing from the reply, or one with fewer than two numbers, keeps
                    // whatever Data[i] already held; boxes, ECPs, locals, planes and tools instead
                    // reset such entries to a fresh default.
                    if (entries.TryGetValue(i, out text) && (v = Numbers(text)).Length >= 2) {
                        var arch = new SArchData();
                        // Both values are narrowed to float.
                        arch.DepartZ = (float)v[0];
                        arch.ApproZ = (float)v[1];
                        this.Data[i] = arch;
                    }
                }
                this.DataRcvdFromController = true;
                return true;
            }
        }

        public partial class CArm {
            /// <summary>
            /// Arms apply to SCARA robots, and to six-axis robots where the setting enables it.
            /// </summary>
            public bool Valid {
                get {
                    switch (this.Robot.Type) {
                        case SolneLinType.Scara:
                        case SolneLinType.RS:
                            return true;
                        case SolneLinType.SixAxis:
                        case SolneLinType.N:
                            // SixAxisEnabled is read on every call, so the result follows that
                            // setting's current value.
                            return SixAxisEnabled;
                        default:
                            return false;
                    }
                }
            }
        }

        public partial class CRange {
            /// <summary>The pulse range of joints 1 to 9 from "RANGE": minimum and maximum each.</summary>
            public bool Read() {
                if (this.DataRcvdFromController)
                    return true;
                string reply = "";
                // RANGE is not split by entry; its numbers are paired by position, so v[0] and
                // v[1] belong to joint 1, v[2] and v[3] to joint 2, and so on.
                if (this.Robot.Controller.ExecSPELCmd(this.Robot.RobotNumber, "RANGE", ref reply, false, false, false, 5000, false, 0) != 0)
                    return false;
                double[] v = Numbers(reply);
                // The loop stops after nine joints or when no full pair is left; with eight
                // numbers only Data[0] to Data[3] are filled and Data[4] to Data[8] keep their old
                // values.
                for (int i = 0; i < 9 && 2 * i + 1 < v.Length; i++) {
                    var range = new SRangeData();
                    // The int casts truncate toward zero, so 1.9 becomes 1 and -1.9 becomes -1.
                    range.Min = (int)v[2 * i];
                    range.Max = (int)v[2 * i + 1];
                    this.Data[i] = range;
                }
                this.DataRcvdFromController = true;
                return true;
            }
        }

        public partial class CBox {
            /// <summary>
            /// Sixteen slots are made, but Read and Write use only 1 to 15, so slot 0 stays a
            /// default SBoxData.
            /// </summary>
            public CBox(CRobot robot) {
                this.Robot = robot;
                this.DataRcvdFromController = false;
                this.Data = new SBoxData[16];
                for (int i = 0; i < 16; i++)
                    this.Data[i] = new SBoxData();
            }

            /// <summary>
            /// Boxes 1 to 15 from "BOX": minimum and maximum X, Y and Z, On or Off, and the local.
            /// </summary>
            public bool Read() {
                if (this.DataRcvdFromController)
                    return true;
                var entries = ReadEntries(this.Robot, "BOX");
                if (entries == null)
                    return false;
                // Every box from 1 to 15 is replaced, so a box absent from the reply or with fewer
                // than six numbers becomes a fresh, undefined SBoxData.
                for (int i = 1; i < 16; i++) {
                    var box = new SBoxData();
                    string text;
                    if (entries.TryGetValue(i, out text)) {
                        double[] v = Numbers(text);
                        if (v.Length >= 6) {
                            box.Defined = true;
                            box.MinX = v[0];
                            box.MaxX = v[1];
                            box.MinY = v[2];
                            box.MaxY = v[3];
                            box.MinZ = v[4];
                            box.MaxZ = v[5];
                            // Polarity is 1 when "On" appears anywhere in the entry text, ignoring
                            // case, and 0 otherwise, so "..., On" gives 1 and "..., Off" gives 0.
                            box.Polarity = text.IndexOf("On", StringComparison.OrdinalIgnoreCase) >= 0 ? 1 : 0;
                            // A seventh number, such as the 2 in "... /2", becomes the local;
                            // without one the local is 0.
                            box.Local = v.Length > 6 ? (int)v[6] : 0;
                        }
                    }
                    this.Data[i] = box;
                }
                this.DataRcvdFromController = true;
                return true;
            }

            /// <summary>
            /// Pass -1 to write boxes 1 to 15; writing stops at the first failed command.
            /// </summary>
            public bool Write(int boxNumber) {
                // The controller's RC720 flag is handed to box.ToString and shapes the definition
                // text.
                bool hasLocals = this.Robot.Controller.SupportedVersions.RC720;
                for (int i = 1; i < 16; i++) {
                    // With -1 every box from 1 to 15 is sent; with another number only that box is
                    // sent, and a number outside 1 to 15 sends nothing and returns true.
                    if (boxNumber != -1 && i != boxNumber)
                        continue;
                    var box = (SBoxData)this.Data[i];
                    // A defined box is sent as "BOX i, " plus its text and an undefined one as
                    // "BOXCLR i", so each box written follows its Defined flag.
                    string cmd = box.Defined ? "BOX " + i + ", " + box.ToString(hasLocals) : "BOXCLR " + i;
                    string reply = "";
                    // Commands already sent before a failing one are not undone.
                    if (this.Robot.Controller.ExecSPELCmd(this.Robot.RobotNumber, cmd, ref reply, false, true, false, 5000, false, 0) != 0)
                        return false;
                }
                return true;
            }
        }

        public partial class CEcp {
            public CEcp(CRobot robot) {
                this.Robot = robot;
                this.DataRcvdFromController = false;
                this.Data = new SEcpData[16];
                for (int i = 0; i < 16; i++)
                    this.Data[i] = new SEcpData();
                // CurrentEcp stays 0 until Read fills it from "PRINT ECP".
                this.CurrentEcp = 0;
            }

            public bool Read() {
                if (this.DataRcvdFromController)
                    return true;
                var entries = ReadEntries(this.Robot, "ECPSET");
                if (entries == null)
                    return false;
                for (int i = 1; i < 16; i++) {
                    var ecp = new SEcpData();
                    string text;
                    double[] v;
                    // ECPs 1 to 15 come from "ECPSET" and each needs six numbers, taken in order
                    // as x, y, z, u, v, w; any other entry becomes an undefined SEcpData.
                    if (entries.TryGetValue(i, out text) && (v = Numbers(text)).Length >= 6) {
                        ecp.Defined = true;
                        ecp.x = v[0];
                        ecp.y = v[1];
                        ecp.z = v[2];
                        ecp.u = v[3];
                        ecp.v = v[4];
                        ecp.w = v[5];
                    }
                    this.Data[i] = ecp;
                }
                // A failed or non-numeric "PRINT ECP" reply gives 0 here without making Read fail.
                this.CurrentEcp = CurrentNumber(this.Robot, "PRINT ECP");
                this.DataRcvdFromController = true;
                return true;
            }

            /// <summary>
            /// -1 writes ECPs 1 to 15 and another number writes only that ECP; an undefined ECP is
            /// sent as "ECPCLR i".
            /// </summary>
            public bool Write(int ecpNumber) {
                for (int i = 1; i < 16; i++) {
                    if (ecpNumber != -1 && i != ecpNumber)
                        continue;
                    var ecp = (SEcpData)this.Data[i];
                    string cmd = ecp.Defined ? "ECPSET " + i + ", " + ecp.ToString() : "ECPCLR " + i;
                    string reply = "";
                    if (this.Robot.Controller.ExecSPELCmd(this.Robot.RobotNumber, cmd, ref reply, false, true, false, 5000, false, 0) != 0)
                        return false;
                }
                return true;
            }
        }

        public partial class CLocal {
            public CLocal(CRobot robot) {
                this.Robot = robot;
                this.DataRcvdFromController = false;
                this.Data = new SLocalData[16];
                for (int i = 0; i < 16; i++)
                    this.Data[i] = new SLocalData();
                // Local 0 is the base coordinate system, always defined.
                var base0 = new SLocalData();
                base0.Defined = true;
                this.Data[0] = base0;
                this.CurrentLocal = 0;
            }

            /// <summary>Locals 1 to 15 from "LOCAL", for example "LOCAL 1,XY(100,0,0,0,0,0)".</summary>
            public bool Read() {
                if (this.DataRcvdFromController)
                    return true;
                var entries = ReadEntries(this.Robot, "LOCAL");
                if (entries == null)
                    return false;
                // The loop starts at 1 and never touches Data[0], so the base system set up in the
                // constructor stays defined.
                for (int i = 1; i < 16; i++) {
                    var local = new SLocalData();
                    string text;
                    double[] v;
                    // An entry with fewer than six numbers leaves its local undefined.
                    if (entries.TryGetValue(i, out text) && (v = Numbers(text)).Length >= 6) {
                        local.Defined = true;
                        local.x = v[0];
                        local.y = v[1];
                        local.z = v[2];
                        local.u = v[3];
                        local.v = v[4];
                        local.w = v[5];
                    }
                    this.Data[i] = local;
                }
                this.DataRcvdFromController = true;
                return true;
            }
        }

        public partial class CMass {
            public CMass(CRobot robot) {
                this.Robot = robot;
                this.DataRcvdFromController = false;
                this.Data = new SMassData[16];
                for (int i = 0; i < 16; i++)
                    this.Data[i] = new SMassData();
                this.CurrentMass = 0;
            }

            /// <summary>Masses 1 to 15 and the gravity direction ("F_GravityDirection").</summary>
            public bool Read() {
                if (this.DataRcvdFromController)
                    return true;
                // Masses are fetched one at a time through GetMass, not parsed from text; the
                // first nonzero result returns false, leaving the earlier slots updated and the
                // flag unset, so the next Read starts over.
                for (int i = 1; i < 16; i++) {
                    var info = new CController.SMassInfo();
                    int reply = this.Robot.Controller.GetMass(this.Robot.RobotNumber, i, ref info);
                    if (reply != 0)
                        return false;
                    var mass = new SMassData();
                    mass.Defined = info.Defined;
                    mass.Label = info.Label;
                    mass.Mass = info.Mass;
                    // info's GravityX, GravityY and GravityZ go into this mass's X, Y and Z, not
                    // into the table's own GravityX, GravityY and GravityZ set below.
                    mass.X = info.GravityX;
                    mass.Y = info.GravityY;
                    mass.Z = info.GravityZ;
                    mass.Inertia = info.Inertia;
                    mass.Description = info.Description;
                    this.Data[i] = mass;
                }
                string rsp = "";
                // The gravity direction is optional: if the command fails or the reply has fewer
                // than three numbers, the previous values stay and Read still succeeds.
                if (this.Robot.Controller.ExecSPELCmd(this.Robot.RobotNumber, "F_GravityDirection", ref rsp, false, false, false, 5000, false, 0) == 0) {
                    double[] v = Numbers(rsp);
                    if (v.Length >= 3) {
                        this.GravityX = (float)v[0];
                        this.GravityY = (float)v[1];
                        this.GravityZ = (float)v[2];
                    }
                }
                this.DataRcvdFromController = true;
                return true;
            }
        }

        public partial class CPallet {
            /// <summary>
            /// Pallets use all 16 slots, 0 to 15, and each slot is passed its own number through
            /// Initialize.
            /// </summary>
            public CPallet(CRobot robot) {
                this.Robot = robot;
                this.DataRcvdFromController = false;
                this.Data = new SPalletData[16];
                for (int i = 0; i < 16; i++) {
                    var pallet = new SPalletData();
                    pallet.Initialize(i);
                    this.Data[i] = pallet;
                }
            }

            /// <summary>
            /// Pallets 0 to 15 from "PALLET", each as its definition command is written:
            /// "Pallet n [Outside], XY(..), XY(..), XY(..)[, XY(..)], columns, rows".
            /// </summary>
            public bool Read() {
                if (this.DataRcvdFromController)
                    return true;
                string reply = "";
                if (this.Robot.Controller.ExecSPELCmd(this.Robot.RobotNumber, "PALLET", ref reply, false, false, false, 5000, false, 0) != 0)
                    return false;
                // The table is reset before parsing, so a pallet that is not in the reply stays as
                // Initialize leaves it.
                for (int i = 0; i < 16; i++) {
                    var pallet = new SPalletData();
                    pallet.Initialize(i);
                    this.Data[i] = pallet;
                }
                // For "Pallet 2 Outside, XY(..), XY(..), XY(..), 4, 3", group 1 is "2", group 2
                // matches " Outside", group 3 holds the run of XY(...) items each followed by a
                // comma, and groups 4 and 5 are 4 and 3; the match is case-insensitive and scans
                // the whole reply, not line by line.
                foreach (Match m in Regex.Matches(reply, @"Pallet\s+(\d+)(\s+Outside)?\s*,((?:\s*XY\([^)]*\)\s*,)+)\s*(\d+)\s*,\s*(\d+)", RegexOptions.IgnoreCase)) {
                    int n = int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
                    // A number outside 0 to 15 is skipped rather than used as an index.
                    if (n < 0 || n > 15)
                        continue;
                    var pallet = (SPalletData)this.Data[n];
                    MatchCollection points = Regex.Matches(m.Groups[3].Value, @"XY\(([^)]*)\)", RegexOptions.IgnoreCase);
                    // At most four points are kept; Defined below needs at least three.
                    pallet.NumOfPoints = Math.Min(points.Count, 4);
                    for (int j = 0; j < pallet.NumOfPoints; j++) {
                        // Missing coordinates become 0, so "XY(1, 2)" gives X=1 and Y=2, and Z, U,
                        // V and W are all 0.
                        double[] v = Numbers(points[j].Groups[1].Value);
                        CRobotPoint p = pallet.Points[j];
                        p.ClearData();
                        p.Defined = true;
                        p.X = v.Length > 0 ? v[0] : 0;
                        p.Y = v.Length > 1 ? v[1] : 0;
                        p.Z = v.Length > 2 ? v[2] : 0;
                        p.U = v.Length > 3 ? v[3] : 0;
                        p.V = v.Length > 4 ? v[4] : 0;
                        p.W = v.Length > 5 ? v[5] : 0;
                    }
                    pallet.Outside = m.Groups[2].Success;
                    pallet.Columns = int.Parse(m.Groups[4].Value, CultureInfo.InvariantCulture);
                    pallet.Rows = int.Parse(m.Groups[5].Value, CultureInfo.InvariantCulture);
                    pallet.Defined = pallet.NumOfPoints >= 3;
                    this.Data[n] = pallet;
                }
                this.DataRcvdFromController = true;
                return true;
            }

            /// <summary>
            /// Pass -1 to write every pallet marked changed; a given number writes that pallet.
            /// </summary>
            public bool Write(int palletNumber) {
                // -1 writes only the pallets whose Changed flag is set, while a given number
                // writes that pallet whatever its flag.
                for (int i = 0; i < 16; i++) {
                    var pallet = (SPalletData)this.Data[i];
                    if (palletNumber == -1 ? !pallet.Changed : i != palletNumber)
                        continue;
                    // A defined pallet's ToString is sent as the whole command; an undefined
                    // pallet is sent as "PALLCLR i".
                    string cmd = pallet.Defined ? pallet.ToString() : "PALLCLR " + i;
                    string reply = "";
                    if (this.Robot.Controller.ExecSPELCmd(this.Robot.RobotNumber, cmd, ref reply, false, true, false, 5000, false, 0) != 0)
                        return false;
                    // Changed is cleared and stored back only after its command succeeds, so a
                    // failure leaves that pallet and the later ones still marked.
                    pallet.Changed = false;
                    this.Data[i] = pallet;
                }
                return true;
            }
        }

        public partial class CPlane {
            public CPlane(CRobot robot) {
                this.Robot = robot;
                this.DataRcvdFromController = false;
                this.Data = new ValueType[16];
                for (int i = 0; i < 16; i++)
                    this.Data[i] = new SPlaneData();
            }

            public bool Read() {
                if (this.DataRcvdFromController)
                    return true;
                var entries = ReadEntries(this.Robot, "PLANE");
                if (entries == null)
                    return false;
                for (int i = 1; i < 16; i++) {
                    var plane = new SPlaneData();
                    string text;
                    double[] v;
                    // Planes 1 to 15 each need six numbers; any other entry becomes an undefined
                    // SPlaneData.
                    if (entries.TryGetValue(i, out text) && (v = Numbers(text)).Length >= 6) {
                        plane.Defined = true;
                        plane.x = v[0];
                        plane.y = v[1];
                        plane.z = v[2];
                        plane.u = v[3];
                        plane.v = v[4];
                        plane.w = v[5];
                    }
                    this.Data[i] = plane;
                }
                this.DataRcvdFromController = true;
                return true;
            }

            /// <summary>
            /// -1 writes planes 1 to 15 and another number writes only that plane; an undefined
            /// plane is sent as "PLANECLR i".
            /// </summary>
            public bool Write(int planeNumber) {
                for (int i = 1; i < 16; i++) {
                    if (planeNumber != -1 && i != planeNumber)
                        continue;
                    var plane = (SPlaneData)this.Data[i];
                    string cmd = plane.Defined ? "PLANE " + i + ", " + plane.ToString() : "PLANECLR " + i;
                    string reply = "";
                    if (this.Robot.Controller.ExecSPELCmd(this.Robot.RobotNumber, cmd, ref reply, false, true, false, 5000, false, 0) != 0)
                        return false;
                }
                return true;
            }
        }

        public partial class CTool {
            public CTool(CRobot robot) {
                this.Robot = robot;
                this.DataRcvdFromController = false;
                this.Data = new SToolData[16];
                for (int i = 0; i < 16; i++)
                    this.Data[i] = new SToolData();
                // Tool 0 is the flange, always defined.
                var flange = new SToolData();
                flange.Defined = true;
                this.Data[0] = flange;
                this.CurrentTool = 0;
            }

            /// <summary>Tools 1 to 15 from "TLSET" and the tool in use from "PRINT TOOL".</summary>
            public bool Read() {
                if (this.DataRcvdFromController)
                    return true;
                var entries = ReadEntries(this.Robot, "TLSET");
                if (entries == null)
                    return false;
                for (int i = 1; i < 16; i++) {
                    var tool = new SToolData();
                    string text;
                    double[] v;
                    if (entries.TryGetValue(i, out text) && (v = Numbers(text)).Length >= 6) {
                        tool.Defined = true;
                        tool.x = v[0];
                        tool.y = v[1];
                        tool.z = v[2];
                        tool.u = v[3];
                        tool.v = v[4];
                        tool.w = v[5];
                    }
                    this.Data[i] = tool;
                }
                // When the command fails or the reply is not a number, this gives 0, which is the
                // flange slot.
                this.CurrentTool = CurrentNumber(this.Robot, "PRINT TOOL");
                this.DataRcvdFromController = true;
                return true;
            }
        }
    }
}

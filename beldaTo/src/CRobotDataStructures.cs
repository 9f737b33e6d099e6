/*
 * Holds the robot's parameter sets as nested types, and each settings class keeps a back-reference
 * to its CRobot and talks to the controller through Robot.Controller with the robot's number. Read
 * methods send a query command, split the text reply on spaces, commas or line breaks and parse
 * the pieces. They then set DataRcvdFromController, so later calls return at once without a query
 * until CRobot.ResetDataRcvd clears the flag. Write methods build command text from the fields in
 * memory, send it, and treat a reply code of 0 as success; where they loop over entries, the first
 * failing command stops the loop. Several tables are ValueType arrays of boxed structs, so an
 * entry is changed by unboxing a copy, editing it and storing it back.
 */
using System;
using System.Linq;
using beldaNor;

namespace beldaTo {
    partial class CRobot {
        /// <summary>
        /// CArch.Write sends DepartZ before ApproZ.
        /// </summary>
        public struct SArchData {
            public float ApproZ;
            public float DepartZ;
        }

        public partial class CArch {
            // For remembering robot's Arch settings

            public CRobot Robot;
            // VS2005 note: Now creates the Array with correct size.
            public System.ValueType[] Data = new System.ValueType[7];
            public bool DataRcvdFromController;
            public CArch(CRobot robot) {
                this.Robot = robot;
                this.DataRcvdFromController = false;
                // All seven slots get a zeroed SArchData so Write can unbox every entry without a
                // null.
                for (int i = 0; i < 7; i++)
                    this.Data[i] = new CRobot.SArchData();
            }

            public bool Write() {
                for (int i = 0; i < 7; i++) {
                    // Builds one line per slot; DepartZ 10 and ApproZ 20 in slot 2 give ARCH 2,
                    // 10, 20, with the numbers in default float text.
                    string cmd = "ARCH " + i.ToString() + ", " + ((CRobot.SArchData)this.Data[i]).DepartZ.ToString() + ", " + ((CRobot.SArchData)this.Data[i]).ApproZ.ToString();
                    CRobot robot = this.Robot;
                    int robotNum = robot.RobotNumber;
                    string rsp = "";

                    // All seven slots are sent, slot 0 included, and the first nonzero reply
                    // returns false, leaving the later slots unsent.
                    if (robot.Controller.ExecSPELCmd(robotNum, cmd, ref rsp, true, false, false, 5000, false, 0) != 0)
                        return false;
                }

                return true;
            }
        }

        /// <summary>
        /// A class, not a struct, so array entries are shared references and Copy is needed to
        /// duplicate one.
        /// </summary>
        public class SArmData {
            /// <summary>
            /// Always twelve values; ToString decides how many of them are sent for a given robot
            /// type.
            /// </summary>
            public float[] @params;
            public bool Defined;
            public SArmData() {
                this.@params = new float[12];
                this.Defined = false;
            }

            public void Copy(SArmData srcData) {
                var tempParams = this.@params;
                // Copies as many values as the destination holds, which is twelve, so the source
                // array must have at least that many.
                System.Array.Copy(srcData.@params, 0, tempParams, 0, tempParams.Length);
                this.Defined = srcData.Defined;
            }

            public string ToString(SolneLinType robotType) {
                // Six-axis and N types send all twelve parameters and every other type sends only
                // the first five; params 100, 200, 0, 0, 0 give 100.000, 200.000, 0.000, 0.000,
                // 0.000 in the default branch.
                switch (robotType) {
                    // Twelve element result
                    case SolneLinType.SixAxis:
                    case SolneLinType.N:
                        return string.Format("{0:0.000}, {1:0.000}, {2:0.000}, {3:0.000}, {4:0.000}, {5:0.000}, {6:0.000}, {7:0.000}, {8:0.000}, {9:0.000}, {10:0.000}, {11:0.000}", this.@params[0], this.@params[1],
                            this.@params[2], this.@params[3], this.@params[4], this.@params[5], this.@params[6], this.@params[7], this.@params[8], this.@params[9], this.@params[10], this.@params[11]);
                    // Five element result
                    default:
                        return string.Format("{0:0.000}, {1:0.000}, {2:0.000}, {3:0.000}, {4:0.000}", this.@params[0], this.@params[1], this.@params[2], this.@params[3], this.@params[4]);
                }
            }
        }

        // For remebering robot's Arm settings
        public partial class CArm {
            public CRobot Robot;
            public bool DataRcvdFromController;
            public SArmData[] Data;
            public int CurrentArm;
            /// <summary>
            /// Static, so one value is shared by every robot; each CRobot constructor overwrites it
            /// from the machine registry.
            /// </summary>
            public static bool SixAxisEnabled = false;

            public CArm(CRobot robot) {
                this.Robot = robot;
                this.DataRcvdFromController = false;
                // Sixteen arm slots; slot 0 is marked defined, and Write never sends it because
                // its loop starts at 1.
                this.Data = new SArmData[16];
                for (int i = 0; i < 16; i++)
                    this.Data[i] = new SArmData();
                this.Data[0].Defined = true;
                this.CurrentArm = 0;
            }

            // Read arm data from controller
            public bool Read() {
                string[] armData;
                var delimiters = new Char[] { '\r', '\n' };
                char[] delimiters2 = { ' ', ',', '=', ':' };
                // A cached result returns true at once without contacting the controller.
                if (this.DataRcvdFromController)
                    return true;
                // First mark all arms undefined
                for (int i = 1; i < 16; i++)
                    this.Data[i].Defined = false;

                // Arms 1 to 15 have just been marked undefined, so after parsing only arms named
                // in the reply are defined, while slot 0 keeps its flag.
                string replyMsg = "";
                int reply = this.Robot.Controller.ExecSPELCmd(this.Robot.RobotNumber, "_ARMSETEX", ref replyMsg, false, true, false, 5000, false, 0);
                if (reply == 0) {
                    armData = replyMsg.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

                    for (var n = 0; n <= armData.Length - 1; n++) {
                        // Each reply line is split on space, comma, equals and colon; the second
                        // token is the arm number and the rest fill params from index 0.
                        var d = armData[n].Split(delimiters2, StringSplitOptions.RemoveEmptyEntries);
                        // A line such as ARMSET 2, 1.5, 3 splits into ARMSET, 2, 1.5 and 3, giving
                        // arm 2 with params[0] = 1.5 and params[1] = 3.
                        int armNum = int.Parse(d[1]);
                        // Arm numbers outside 0 to MaxArms - 1 are skipped, and their values are
                        // dropped.
                        if (armNum >= 0 && armNum < Robot.Controller.MaxArms) {
                            this.Data[armNum].Defined = true;
                            for (int i = 2; i <= d.Length - 1; i++) {
                                this.Data[armNum].@params[i - 2] = float.Parse(d[i]);
                            }
                        }
                    }
                    // The current arm is asked for only after the table parses, and the cache flag
                    // is set only if this second command also succeeds.
                    reply = this.Robot.Controller.ExecSPELCmd(this.Robot.RobotNumber, "PRINT ARM", ref replyMsg, false, false, false, 5000, false, 0);
                    if (reply == 0) {
                        // TryParse writes 0 to CurrentArm when the reply is not an integer, and
                        // the read still counts as done.
                        int.TryParse(replyMsg.Trim(), out this.CurrentArm);
                        this.DataRcvdFromController = true;
                    }
                }
                // The code of the last command sent decides the result, so a failing PRINT ARM
                // returns false even though the arm table was already updated.
                return (reply == 0);
            }

            public bool Write(int armNumber) {
                // Slots run from 1 to MaxArms - 1, so arm 0 is never sent; an argument of -1
                // selects them all.
                for (int i = 1; i < Robot.Controller.MaxArms; i++) {
                    // The non-short-circuit | gives the same result as || here, since both sides
                    // are plain comparisons.
                    if (armNumber == -1 | i == armNumber) {
                        var a = this.Data[i];
                        // Defined arms are set and the rest cleared; arm 3 on a Scara with params
                        // 100, 200, 0, 0, 0 gives ARMSET 3, 100.000, 200.000, 0.000, 0.000, 0.000.
                        var cmd = a.Defined ? "ARMSET " + i + ", " + a.ToString(Robot.Type) : "ARMCLR " + i;
                        var replyMsg = "";
                        int reply = this.Robot.Controller.ExecSPELCmd(this.Robot.RobotNumber, cmd, ref replyMsg, false, true, false, 5000, false, 0);

                        if (reply != 0) {
                            return false;
                        }
                        // Each successful command is followed by a 200 ms pause before the next
                        // arm.
                        System.Threading.Thread.Sleep(200);
                    }
                }
                return true;
            }

            public bool Write() {
                return (Write(-1));
            }
        }

        public struct SBoxData {
            public bool Defined;
            public double MinX;
            public double MaxX;
            public double MinY;
            public double MaxY;
            public double MinZ;
            public double MaxZ;
            public int Polarity;
            public int Local;

            /// <summary>
            /// Unboxes srcData for every field, so anything but a boxed SBoxData throws
            /// InvalidCastException. As a struct method it changes the variable it is called on, so
            /// calling it on an unboxed copy loses the result.
            /// </summary>
            public void Copy(ValueType srcData) {
                Defined = ((SBoxData) srcData).Defined;
                MinX = ((SBoxData) srcData).MinX;
                MaxX = ((SBoxData) srcData).MaxX;
                MinY = ((SBoxData) srcData).MinY;
                MaxY = ((SBoxData) srcData).MaxY;
                MinZ = ((SBoxData) srcData).MinZ;
                MaxZ = ((SBoxData) srcData).MaxZ;
                Polarity = ((SBoxData) srcData).Polarity;
                Local = ((SBoxData) srcData).Local;
            }

            public string ToString(bool hasLocals) {
                // Polarity 0 prints Off and any other value On. MinX 0, MaxX 10, Y and Z both from
                // 0 to 5, Polarity 1 and Local 2 give 0.000, 10.000, 0.000, 5.000, 0.000, 5.000,
                // On /LOCAL2.
                if (hasLocals)
                    return string.Format("{0:0.000}, {1:0.000}, {2:0.000}, {3:0.000}, {4:0.000}, {5:0.000}, {6} /LOCAL{7}", MinX, MaxX, MinY, MaxY, MinZ, MaxZ, Polarity == 0 ? "Off" : "On",
                        Local);
                else
                    return string.Format("{0:0.000}, {1:0.000}, {2:0.000}, {3:0.000}, {4:0.000}, {5:0.000}, {6}", MinX, MaxX, MinY, MaxY, MinZ, MaxZ, Polarity == 0 ? "Off" : "On");
            }
            /// <summary>
            /// The plain form leaves out the /LOCAL suffix.
            /// </summary>
            public override string ToString() {
                return ToString(false);
            }
        }

        public CBox Box;

        public partial class CBox {
            public CRobot Robot;
            public SBoxData[] Data;
            public bool DataRcvdFromController;

            public bool Write() {
                return Write(-1);
            }
        }

        public CEcp Ecp;

        public struct SEcpData {
            // Used for ECP axes
            public bool Defined;
            public double x;
            public double y;
            public double z;
            public double u;
            public double v;
            public double w;

            /// <summary>
            /// Same rule as SBoxData.Copy: srcData must be a boxed SEcpData, and the copy lands in
            /// the variable the method is called on.
            /// </summary>
            public void Copy(ValueType srcData) {
                Defined = ((SEcpData) srcData).Defined;
                x = ((SEcpData) srcData).x;
                y = ((SEcpData) srcData).y;
                z = ((SEcpData) srcData).z;
                u = ((SEcpData) srcData).u;
                v = ((SEcpData) srcData).v;
                w = ((SEcpData) srcData).w;
            }

            public override string ToString() {
                // Six values with three decimals inside XY(...); for example XY(1.000, 2.000,
                // 3.000, 0.000, 0.000, 0.000).
                return string.Format("XY({0:0.000}, {1:0.000}, {2:0.000}, {3:0.000}, {4:0.000}, {5:0.000})", x, y, z, u, v, w);
            }
        }

        public partial class CEcp {
            public CRobot Robot;
            public bool DataRcvdFromController;
            public SEcpData[] Data;
            public int CurrentEcp;

            public bool Write() {
                return Write(-1);
            }
        }

        public class CForceSensor {
            public CRobot Robot;
            public bool DataRcvdFromController;
            public float FlangeOffsetX;
            public float FlangeOffsetY;
            public float FlangeOffsetZ;
            public float FlangeOffsetU;
            public float FlangeOffsetV;
            public float FlangeOffsetW;
            public float CalPosU;
            public float CalPosV;
            public float CalPosW;
            
            public CForceSensor(CRobot robot) {
                Robot = robot;
                DataRcvdFromController = false;

                FlangeOffsetX = 0;
                FlangeOffsetY = 0;
                FlangeOffsetZ = 0;
                FlangeOffsetU = 0;
                FlangeOffsetV = 0;
                FlangeOffsetW = 0;
                CalPosU = 0;
                CalPosV = 0;
                CalPosW = 0;
            }

            public int Number {
                get {
                    // Scans existing units in order and returns the 1-based position, within its
                    // unit, of the first port whose RobotNumber matches, or 0 when none does. A
                    // match at the third port of any unit gives 3. Unlike CRobot.HasForceSensor,
                    // it does not check the port's Enabled flag.
                    int i = 0;
                    for (var n = 0; n <= Robot.Controller.ForceSensorIFUnits.Count() - 1; n++) {
                        if (Robot.Controller.ForceSensorIFUnits[n].Exists) {
                            for (i = 0; i <= Robot.Controller.ForceSensorIFUnits[n].Ports.Length - 1; i++) {
                                if (((CController.SForceSensorIFPortInfo)Robot.Controller.ForceSensorIFUnits[n].Ports[i]).RobotNumber == Robot.RobotNumber) {
                                    return i + 1;
                                }
                            }
                        }
                    }
                    return 0;
                }
            }

            public bool Read() {
                // Returns true from the cache without a query once the offsets have been read.
                if (DataRcvdFromController)
                    return true;

                string[] data;
                string rsp = "";
                var delimiters = new char[3] { ' ', ',', '\t' };
                // The first six reply tokens, split on space, comma and tab, become X, Y, Z, U, V
                // and W in that order; fewer tokens throw.
                int reply = Robot.Controller.ExecSPELCmd(Robot.RobotNumber, "F_FlangeOffset", ref rsp, false, false, false, 5000, false, 0);
                if (reply == 0) {
                    data = rsp.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                    FlangeOffsetX = float.Parse(data[0]);
                    FlangeOffsetY = float.Parse(data[1]);
                    FlangeOffsetZ = float.Parse(data[2]);
                    FlangeOffsetU = float.Parse(data[3]);
                    FlangeOffsetV = float.Parse(data[4]);
                    FlangeOffsetW = float.Parse(data[5]);
                    DataRcvdFromController = true;
                    return true;
                }
                return false;
            }

            public bool Write() {
                string rsp = "";
                // Sends the six offsets in the same order that Read parses them; Write leaves the
                // cache flag as it is.
                string cmd = String.Format("F_FlangeOffset {0},{1},{2},{3},{4},{5}", FlangeOffsetX, FlangeOffsetY, FlangeOffsetZ, FlangeOffsetU, FlangeOffsetV, FlangeOffsetW);
                return (Robot.Controller.ExecSPELCmd(Robot.RobotNumber, cmd, ref rsp, false, true, false, 5000, false, 0) == 0);
            }
        }

        public class CHordr {
            public CRobot Robot;
            public bool DataRcvdFromController;

            // VS2005 note: Now creates the Array with correct size.
            public int[] JointSteps = new int[9];

            public CHordr(CRobot robot) {
                this.Robot = robot;
                this.DataRcvdFromController = false;
            }

            public bool Read() {
                if (DataRcvdFromController)
                    return true;

                var delimiters = new Char[] { ' ', ',' };
                string replyMsg = "";
                int reply = Robot.Controller.ExecSPELCmd(Robot.RobotNumber, "HORDR", ref replyMsg, false, false, false, 5000, false, 0);
                if (reply == 0) {
                    // Up to nine integers are taken in joint order and missing ones become 0, so a
                    // reply of 1 2 4 gives 1, 2, 4 and six zeros; tokens past the ninth are
                    // ignored.
                    var val1 = replyMsg.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                    var sz = val1.Length;
                    for (var i = 0; i < 9; i++) {
                        if (i < sz)
                            JointSteps[i] = int.Parse(val1[i]);
                        else
                            JointSteps[i] = 0;
                    }
                    DataRcvdFromController = true;
                }
                return (reply == 0);
            }

            public bool Write() {
                var cmd = "HORDR ";
                // Joins all nine values with commas and no trailing comma; steps 1, 2 and seven
                // zeros give HORDR 1,2,0,0,0,0,0,0,0.
                for (var i = 0; i < 9; i++) {
                    var v = this.JointSteps[i];
                    var newcmd = cmd + v;
                    cmd = newcmd;
                    if (i < 8)
                        cmd = cmd + ",";
                }
                string replyMsg = "";
                int reply = Robot.Controller.ExecSPELCmd(Robot.RobotNumber, cmd, ref replyMsg, false, true, false, 5000, false, 0);
                return (reply == 0);
            }
        }

        public class CHomeset {
            public CRobot Robot;
            public bool DataRcvdFromController;
            /// <summary>
            /// Read sets this from PRINT HOMEDEF, and Write uses it to choose between HOMESET and
            /// HOMECLR.
            /// </summary>
            public bool Defined;

            // VS2005 note: Now creates the Array with correct size.
            public int[] Joints = new int[9];

            public CHomeset(CRobot robot) {
                this.Robot = robot;
                this.DataRcvdFromController = false;
                this.Defined = false;
            }

            public bool Read() {
                if (this.DataRcvdFromController)
                    return true;

                string replyMsg = "";
                // The reply must be an integer; -1 marks the home position as defined and any
                // other value as undefined. A failed command also leaves it undefined.
                int reply = Robot.Controller.ExecSPELCmd(Robot.RobotNumber, "PRINT HOMEDEF", ref replyMsg, false, false, false, 5000, false, 0);
                if (reply == 0) {
                    this.Defined = int.Parse(replyMsg) == -1;
                }
                else {
                    this.Defined = false;
                }

                // Joints are refreshed only when the home position is defined; otherwise they keep
                // their earlier values.
                if (this.Defined) {
                    var delimiters = new Char[] { ' ', ',' };
                    // The reply is parsed like HORDR: nine integers in joint order, padded with 0.
                    reply = Robot.Controller.ExecSPELCmd(Robot.RobotNumber, "HOMESET", ref replyMsg, false, false, false, 5000, false, 0);
                    var val1 = replyMsg.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                    var sz = val1.Length;
                    for (var i = 0; i < 9; i++) {
                        if (i < sz)
                            this.Joints[i] = int.Parse(val1[i]);
                        else
                            this.Joints[i] = 0;
                    }
                }

                // reply holds the code of the last command sent, so the flag is set only if every
                // command succeeded; an undefined home with a good HOMEDEF reply still counts as
                // read.
                if (reply == 0) {
                    this.DataRcvdFromController = true;
                    return true;
                }
                return false;
            }

            public bool Write() {
                string cmd;
                // A defined home is sent as HOMESET with all nine joint values comma-joined;
                // otherwise HOMECLR is sent instead.
                if (this.Defined) {
                    cmd = "HOMESET ";
                    for (var i = 0; i < 9; i++) {
                        var v = this.Joints[i];
                        var newcmd = cmd + v;
                        cmd = newcmd;
                        if (i < 8)
                            cmd = cmd + ",";
                    }
                }
                else {
                    cmd = "HOMECLR";
                }
                string replyMsg = "";
                int reply = Robot.Controller.ExecSPELCmd(Robot.RobotNumber, cmd, ref replyMsg, false, true, false, 5000, false, 0);
                return (reply == 0);
            }
        }

        public class SGripper {
            public bool GripOnDefined;
            public bool GripOffDefined;
            public bool PositionDefined;
            public bool GripIsOnDefined;
            public bool GripIsOffDefined;
            public bool GripHasPartDefined;

            public SGripper() {
                GripOnDefined = false;
                GripOffDefined = false;
                PositionDefined = false;
                GripIsOnDefined = false;
                GripIsOffDefined = false;
                GripHasPartDefined = false;
            }

            /// <summary>
            /// Resets the same six flags that the constructor sets, returning the gripper to its
            /// state when new.
            /// </summary>
            public void ClearData() {
                GripOnDefined = false;
                GripOffDefined = false;
                PositionDefined = false;
                GripIsOnDefined = false;
                GripIsOffDefined = false;
                GripHasPartDefined = false;
            }
        }

        public class CInertia {
            public CRobot Robot;
            public bool DataRcvdFromController;
            public float LoadInertia;
            public float Eccentricity;

            public CInertia(CRobot robot) {
                this.Robot = robot;
                this.DataRcvdFromController = false;
            }

            public bool Read() {
                if (this.DataRcvdFromController)
                    return true;

                string thedata;
                string replyMsg = "";
                var delimiters = new Char[] { ' ', ',' };
                // Only the first two reply tokens are used, load inertia first and eccentricity
                // second; a reply with fewer tokens throws.
                int reply = Robot.Controller.ExecSPELCmd(Robot.RobotNumber, "INERTIA", ref replyMsg, false, false, false, 5000, false, 0);
                if (reply == 0) {
                    thedata = replyMsg;
                    var val = thedata.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                    this.LoadInertia = float.Parse(val[0]);
                    this.Eccentricity = float.Parse(val[1]);
                    this.DataRcvdFromController = true;
                    return true;
                }
                return false;
            }

            public bool Write() {
                string replyMsg = "";
                // Sends the two values in the same order that Read parses them.
                string cmd = string.Format("INERTIA {0},{1}", LoadInertia, Eccentricity);
                int reply = Robot.Controller.ExecSPELCmd(Robot.RobotNumber, cmd, ref replyMsg, false, true, false, 5000, false, 0);
                return (reply == 0);
            }
        } // class CInertia

        /// <summary>
        /// Starts at 1, so default(EJointType), which is 0, is neither value; SJoint sets Rotary
        /// explicitly.
        /// </summary>
        public enum EJointType { Rotary = 1, Prismatic = 2 }

        public class SJoint {
            public int AmpNumber;
            public int DriveUnit;
            public int PGBoard;
            public bool Enabled;
            public bool Installed;
            public bool McalRequired;
            /// <summary>
            /// Together with Enabled, this decides whether CSFree.Read asks the controller about
            /// this joint.
            /// </summary>
            public bool SFreeAllowed;
            public EJointType Type;
            public CPGRobot.SPGJointParams PGParams;

            public SJoint() {
                this.AmpNumber = 0;
                this.DriveUnit = 0;
                this.Enabled = false;
                this.Installed = false;
                this.McalRequired = false;
                this.SFreeAllowed = false;
                PGBoard = 0;
                Type = EJointType.Rotary;
            }
        }

        public struct SLocalData {
            public bool Defined;
            public double x;
            public double y;
            public double z;
            public double u;
            public double v;
            public double w;
        }

        public partial class CLocal {
            // For remembering LOCAL settings

            public CRobot Robot;
            public bool DataRcvdFromController;
            public SLocalData[] Data;

            public int CurrentLocal;

            public CRobotPoint GetPoint(int localNumber) {
                var ret = new CRobotPoint();
                // The point starts cleared and is filled only for a defined local, so an undefined
                // local comes back with Defined false; localNumber must be an index within Data.
                ret.ClearData();

                if (((SLocalData)Data[localNumber]).Defined) {
                    ret.Defined = true;
                    ret.X = ((SLocalData)Data[localNumber]).x;
                    ret.Y = ((SLocalData)Data[localNumber]).y;
                    ret.Z = ((SLocalData)Data[localNumber]).z;
                    ret.U = ((SLocalData)Data[localNumber]).u;
                    ret.V = ((SLocalData)Data[localNumber]).v;
                    ret.W = ((SLocalData)Data[localNumber]).w;
                }

                return ret;
            }

            public bool Write() {
                // Locals 1 to 15 are all sent, defined ones with LOCAL and the rest with LOCALCLR,
                // and local 0 is never written; the first failing reply stops the loop.
                for (var i = 1; i < 16; i++) {
                    string cmd;
                    if (((SLocalData)this.Data[i]).Defined) {
                        // Uses default number text, not three fixed decimals, so local 2 with x
                        // 10, y 20.5 and zeros gives LOCAL 2,XY(10,20.5,0,0,0,0).
                        cmd = "LOCAL " + i + ",XY(" + ((SLocalData)Data[i]).x + "," + ((SLocalData)Data[i]).y + "," + ((SLocalData)Data[i]).z + "," + ((SLocalData)Data[i]).u + "," + ((SLocalData)Data[i]).v + "," + ((SLocalData)Data[i]).w + ")";
                    }
                    else {
                        cmd = "LOCALCLR " + i;
                    }
                    var replyMsg = "";
                    int reply = this.Robot.Controller.ExecSPELCmd(this.Robot.RobotNumber, cmd, ref replyMsg, false, true, false, 5000, false, 0);
                    if (reply != 0) {
                        return false;
                    }
                }
                return true;
            }
        }

        public struct SMassData {
            // For remembering MASS parameter
            public bool Defined;
            public float Mass;
            public float X;
            public float Y;
            public float Z;
            public float Inertia;
            public string Label;
            public string Description;
            public bool Changed;  // to track changes
        }

        public partial class CMass {
            public CRobot Robot;
            public bool DataRcvdFromController;
            public SMassData[] Data;

            public int CurrentMass;
            /// <summary>
            /// GravityX to GravityZ hold one direction for the whole robot, sent by Write as
            /// F_GravityDirection after the mass entries.
            /// </summary>
            public float GravityX;
            public float GravityY;
            public float GravityZ;
            public float Inertia;

            public bool Write() {
                var info = new CController.SMassInfo();
                // Starting at 0 means that, when no entry has Changed set, Write goes straight to
                // the gravity command.
                int reply = 0;
                string replyMsg;
                // Only entries 1 to 15 with Changed set go through SetMass; Write does not clear
                // Changed afterwards.
                for (var i = 1; i < 16; i++) {
                    if (((SMassData)Data[i]).Changed) {
                        info.Defined = ((SMassData)Data[i]).Defined;
                        info.Label = ((SMassData)Data[i]).Label;
                        info.Mass = ((SMassData)Data[i]).Mass;
                        info.GravityX = ((SMassData)Data[i]).X;
                        info.GravityY = ((SMassData)Data[i]).Y;
                        info.GravityZ = ((SMassData)Data[i]).Z;
                        info.Inertia = ((SMassData)Data[i]).Inertia;
                        info.Description = ((SMassData)Data[i]).Description;
                        reply = Robot.Controller.SetMass(Robot.RobotNumber, i, info);
                        if (reply != 0) {
                            // The first failure shows the controller's error text and stops the
                            // loop, and the gravity command is then skipped.
                            Utils.MsgBox(Robot.Controller.GetErrorMsg(reply));
                            break;
                        }
                    }
                }

                if (reply == 0) {
                    replyMsg = "";
                    var cmd = String.Format("F_GravityDirection {0},{1},{2}", GravityX, GravityY, GravityZ);
                    reply = Robot.Controller.ExecSPELCmd(Robot.RobotNumber, cmd, ref replyMsg, false, true, false, 5000, false, 0);
                }
                return (reply == 0);
            }
        } //Class CMass

        public class CMcordr {
            public CRobot Robot;
            public bool DataRcvdFromController;

            // VS2005 note: Now creates the Array with correct size.
            public int[] JointSteps = new int[9];
            public CMcordr(CRobot robot) {
                Robot = robot;
                DataRcvdFromController = false;
            }

            public bool Read() {
                if (DataRcvdFromController)
                    return true;

                var delimiters = new Char[] { ' ', ',' };
                string replyMsg = "";
                int reply = Robot.Controller.ExecSPELCmd(Robot.RobotNumber, "MCORDR", ref replyMsg, false, false, false, 5000, false, 0);
                if (reply == 0) {
                    // Parsed the same way as HORDR: up to nine integers in joint order, padded
                    // with 0.
                    var val1 = replyMsg.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                    var sz = val1.Length;
                    for (var i = 0; i < 9; i++) {
                        if (i < sz)
                            JointSteps[i] = int.Parse(val1[i]);
                        else
                            JointSteps[i] = 0;
                    }
                    DataRcvdFromController = true;
                }
                return (reply == 0);
            }

            public bool Write() {
                string cmd = "MCORDR ";
                // Builds MCORDR followed by nine comma-joined values, as CHordr.Write does for
                // HORDR.
                for (var i = 0; i < 9; i++) {
                    var v = this.JointSteps[i];
                    var newcmd = cmd + v;
                    cmd = newcmd;
                    if (i < 8)
                        cmd = cmd + ",";
                }
                string replyMsg = "";
                int reply = Robot.Controller.ExecSPELCmd(Robot.RobotNumber, cmd, ref replyMsg, false, true, false, 5000, false, 0);
                return (reply == 0);
            }
        }

        public struct SPalletData {
            // For remembering Pallet settings
            public int PalletNumber; //is really an index
            public bool Defined;     // Has been defined
            /// <summary>
            /// An array reference held inside a struct, so copying an SPalletData by assignment
            /// leaves both copies sharing one Points array.
            /// </summary>
            public CRobotPoint[] Points;   // points that define the Pallet
            public int NumOfPoints;   // # of points used to define pallet
            public int Rows;
            public int Columns;
            public bool Outside;
            /// <summary>
            /// Initialize clears this, and Copy does not carry it over.
            /// </summary>
            private bool m_changed;
            public bool Changed {
                get { return m_changed; }
                set { m_changed = value; }
            }

            /// <summary>
            /// Points must already hold CRobotPoint objects, as Initialize creates, because each
            /// point is copied into the existing object. PalletNumber, Outside and Changed keep
            /// their values.
            /// </summary>
            public void Copy(ValueType srcData) {
                Defined = ((SPalletData)srcData).Defined;
                NumOfPoints = ((SPalletData)srcData).NumOfPoints;
                Rows = ((SPalletData)srcData).Rows;
                Columns = ((SPalletData)srcData).Columns;

                for (var i = 0; i <= NumOfPoints - 1; i++)
                    Points[i].Copy(((SPalletData)srcData).Points[i]);
            }

            public void Initialize(int palletNumber) {
                PalletNumber = palletNumber;
                Defined = false;
                m_changed = false;

                //Want these to be at 0 thru 3
                Points = new CRobotPoint[4];
                // All four slots get objects even for three-point pallets, so Copy and ToString
                // can address indexes 0 to 3.
                for (int i = 0; i < 4; i++)
                    Points[i] = new CRobotPoint();
            }

            public override string ToString() {
                var s = "Pallet " + PalletNumber;

                if (this.Outside) {
                    s = s + string.Format(" Outside");
                }

                // Points 0 to 2 are always written, each on its own line followed by a comma; a
                // fourth point follows only when NumOfPoints is 4.
                s = s + string.Format(",\n{0},\n{1},\n{2},\n", Points[0].GetXYString(),
                    Points[1].GetXYString(), Points[2].GetXYString());

                if (this.NumOfPoints == 4) {
                    s = s + string.Format("{0},\n", Points[3].GetXYString());
                }

                return s + string.Format("{0},{1}", this.Columns, this.Rows);
            }
        }

        public partial class CPallet {
            //Class to remember Pallet Definitions
            public CRobot Robot;
            public bool DataRcvdFromController;
            public SPalletData[] Data;

            public bool Write() {
                return Write(-1);
            }
        }

        public struct SPlaneData {
            public bool Defined;
            public double x;
            public double y;
            public double z;
            public double u;
            public double v;
            public double w;

            /// <summary>
            /// Same unboxing rule as SBoxData.Copy, here for a boxed SPlaneData.
            /// </summary>
            public void Copy(ValueType srcData) {
                Defined = ((SPlaneData)srcData).Defined;
                x = ((SPlaneData)srcData).x;
                y = ((SPlaneData)srcData).y;
                z = ((SPlaneData)srcData).z;
                u = ((SPlaneData)srcData).u;
                v = ((SPlaneData)srcData).v;
                w = ((SPlaneData)srcData).w;
            }

            public override string ToString() {
                return string.Format("XY({0:0.000}, {1:0.000}, {2:0.000}, {3:0.000}, {4:0.000}, {5:0.000})", x, y, z, u, v, w);
            }
        }

        public partial class CPlane {
            public CRobot Robot;
            public bool DataRcvdFromController;
            public ValueType[] Data;

            public bool Write() {
                return Write(-1);
            }
        }

        public struct SRangeData {
            public int Min;
            public int Max;
        }

        // For remembering ALL HOME RANGE settings
        public partial class CRange {
            public CRobot Robot;

            public bool DataRcvdFromController;
            // VS2005 note: Now creates the Array with correct size.
            public ValueType[] Data = new ValueType[9];

            public CRange(CRobot robot) {
                this.Robot = robot;
                this.DataRcvdFromController = false;
                // All nine entries start as zeroed SRangeData so Write can unbox each one.
                for (int i = 0; i < 9; i++)
                    this.Data[i] = new SRangeData();
            }

            public bool Write() {
                var cmd = "RANGE ";
                // Each joint adds its Min and then its Max, giving 18 comma-joined values; Min
                // -100 and Max 100 on every joint give RANGE -100,100,-100,100 and so on for nine
                // pairs.
                for (var i = 0; i < 9; i++) {
                    var a = (SRangeData)Data[i];
                    var v = a.Min;
                    var newcmd = cmd + v + ",";
                    cmd = newcmd + a.Max;
                    if (i < 8)
                        cmd = cmd + ",";
                }
                string replyMsg = "";
                int reply = Robot.Controller.ExecSPELCmd(Robot.RobotNumber, cmd, ref replyMsg, false, true, false, 5000, false, 0);
                return (reply == 0);
            }
        } // class Crange

        public class CSFree {
            public CRobot Robot;
            // VS2005 note: Now creates the Array with correct size.
            public bool[] Data = new bool[9];
            public bool DataRcvdFromController;

            public CSFree(CRobot robot) {
                this.Robot = robot;
                this.DataRcvdFromController = false;
                Array.Clear(this.Data, 0, 9);
            }

            public bool Read() {
                if (this.DataRcvdFromController)
                    return true;

                // Every joint starts as not free, so joints left out of the query read false.
                Array.Clear(this.Data, 0, 9);
                int reply;
                string replyMsg;
                short i;
                bool anyJoint = false;

                // With the motors off no command is sent, all entries stay false, and the flag is
                // still set, so this result is reused until ResetDataRcvd.
                if (Robot.MotorsOn) {
                    var cmd = "PRINT ";
                    // Adds one SFREE(n) term for each enabled joint that allows SFree, numbering
                    // joints from 1; joints 0 and 2 give PRINT SFREE(1),SFREE(3), with the
                    // trailing comma kept.
                    for (i = 0; i < 9; i++) {
                        var j = Robot.Joints[i];
                        if (j.Enabled && j.SFreeAllowed) {
                            cmd = cmd + string.Format("SFREE({0}),", i + 1);
                            anyJoint = true;
                        }
                    }

                    // When no joint qualifies, nothing is sent and every entry stays false.
                    if (anyJoint) {
                        var delimiters = new Char[] { ' ' };
                        replyMsg = "";
                        reply = Robot.Controller.ExecSPELCmd(Robot.RobotNumber, cmd, ref replyMsg, false, true, false, 5000, false, 0);
                        if (reply != 0) {
                            return false;
                        }

                        // Reply tokens, split on spaces, are matched in order to the same
                        // qualifying joints, and a token of 1 means free; for joints 0 and 2, a
                        // reply of 1 0 sets Data[0] true and Data[2] false.
                        var val1 = replyMsg.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        var chkrData = 0;
                        for (i = 0; i < 9; i++) {
                            var j = Robot.Joints[i];
                            if (j.Enabled && j.SFreeAllowed) {
                                Data[i] = val1[chkrData] == "1";
                                chkrData += 1;
                            }
                        }
                    }
                } else {
                    for(i = 0; i < Data.Length; ++i)
                        Data[i] = false;
                }

                this.DataRcvdFromController = true;
                return true;
            } // Read()
        } //Class CSFREE

        #region Tool

        public struct SToolData {
            public bool Defined;
            public double x;
            public double y;
            public double z;
            public double u;
            public double v;
            public double w;
        }

        public partial class CTool {
            // For remembering TOOL settings

            public CRobot Robot;
            public SToolData[] Data;
            public bool DataRcvdFromController;

            public int CurrentTool;

            /// <summary>
            /// Returns a new Robot Point containing the definition of the given tool number.
            /// </summary>
            public CRobotPoint GetPoint(int toolNumber) {
                var ret = new CRobotPoint();
                // As in CLocal.GetPoint, an undefined tool returns a cleared point with Defined
                // false, and toolNumber must be an index within Data.
                ret.ClearData();

                if (((SToolData)Data[toolNumber]).Defined) {
                    ret.Defined = true;
                    ret.X = ((SToolData)Data[toolNumber]).x;
                    ret.Y = ((SToolData)Data[toolNumber]).y;
                    ret.Z = ((SToolData)Data[toolNumber]).z;
                    ret.U = ((SToolData)Data[toolNumber]).u;
                    ret.V = ((SToolData)Data[toolNumber]).v;
                    ret.W = ((SToolData)Data[toolNumber]).w;
                }

                return ret;
            }

            public bool Write(int toolNumber) {
                string cmd;
                string replyMsg = "";

                // Tools run from 1 to MaxTools - 1, so tool 0 is never written.
                int maxTool = Robot.Controller.MaxTools;

                cmd = "TLSET";
                // A bare TLSET goes first; its reply text is not used, and its code decides the
                // result only when the loop writes no tool.
                var reply = Robot.Controller.ExecSPELCmd(Robot.RobotNumber, cmd, ref replyMsg, false, false, false, 5000, false, 0);

                for (var i = 1; i < maxTool; i++) {
                    // -1 selects every tool; any other value writes only that tool, and only if it
                    // lies in range.
                    if (toolNumber == -1 || i == toolNumber) {
                        if (((SToolData)Data[i]).Defined) {
                            // Defined tools are sent with TLSET using default number text, so tool
                            // 1 at x 10 with zeros gives TLSET 1,XY(10,0,0,0,0,0); undefined tools
                            // are cleared with TLCLR.
                            cmd = string.Format("TLSET {0},XY({1},{2},{3},{4},{5},{6})", i, ((SToolData)Data[i]).x, ((SToolData)Data[i]).y, ((SToolData)Data[i]).z,
                                ((SToolData)Data[i]).u, ((SToolData)Data[i]).v, ((SToolData)Data[i]).w);
                        } else {
                            cmd = "TLCLR " + i;
                        }
                        replyMsg = "";
                        reply = Robot.Controller.ExecSPELCmd(Robot.RobotNumber, cmd, ref replyMsg, false, true, false, 5000, false, 0);

                        if (reply != 0) {
                            return false;
                        }
                    }
                }

                if (reply == 0) {
                    return true;
                } else {
                    return false;
                }
            }
        }

        #endregion Tool

        public class SVRTData {
            public bool Defined;
            public string Label;
            public int Param1;
            public int Param2;
            public string Description;

            public SVRTData() {
                // Label is not set here and stays null until Copy or CVRT.Read assigns it.
                this.Param1 = 0;
                this.Param2 = 0;
                this.Defined = false;
                this.Description = "";
            }

            public void Copy(SVRTData srcData) {
                this.Defined = srcData.Defined;
                this.Label = srcData.Label;
                this.Param1 = srcData.Param1;
                this.Param2 = srcData.Param2;
                this.Description = srcData.Description;
            }
        }

        public class CVRT {
            // For remembering VRT settings

            public CRobot Robot;
            public bool DataRcvdFromController;
            // VS2005 note: Now creates the Array with correct size.
            public SVRTData[] Data = new SVRTData[16];

            public int CurrentVRT;

            public CVRT(CRobot robot) {
                this.Robot = robot;
                this.DataRcvdFromController = false;
                for (var i = 0; i < 16; i++)
                    this.Data[i] = new SVRTData();
                this.Data[0].Defined = true;  // The first element should always be defined (the first VRT is the "default" VRT)
                this.CurrentVRT = 0;
            }

            public bool Read() {
                if (this.DataRcvdFromController)
                    return true;

                // GetAllVRT fills a 16-entry array, and all 16 entries, slot 0 included, overwrite
                // the local table.
                var vrts = new CController.SVRTInfo[16];
                int reply = Robot.Controller.GetAllVRT(Robot.RobotNumber, vrts);
                if (reply == 0) {
                    for (var i = 0; i < 16; i++) {
                        this.Data[i].Defined = vrts[i].Defined;
                        this.Data[i].Label = vrts[i].Label;
                        this.Data[i].Param1 = vrts[i].Param1;
                        this.Data[i].Param2 = vrts[i].Param2;
                        this.Data[i].Description = vrts[i].Description;
                    }

                    string replyMsg = "";
                    // The current VRT is read only after the table succeeds. TryParse sets
                    // CurrentVRT to 0 on a non-integer reply, and the flag is set only if this
                    // command succeeds too.
                    reply = Robot.Controller.ExecSPELCmd(Robot.RobotNumber, "PRINT VRT", ref replyMsg, false, false, false, 5000, false, 0);
                    if (reply == 0) {
                        int.TryParse(replyMsg.Trim(), out this.CurrentVRT);
                        this.DataRcvdFromController = true;
                    }
                }
                return (reply == 0);
            }

            public bool Write(int vrtNumber) {
                int reply = 0;

                // One info struct is reused for every slot, and each of its fields is set again
                // before each SetVRT call.
                var info = new CController.SVRTInfo();

                // Slots 1 to 15 are written, all of them when vrtNumber is -1; slot 0 is never
                // sent.
                for (var i = 1; i < 16; i++) {
                    if (vrtNumber == -1 || i == vrtNumber) {
                        var d = Data[i];
                        var defined = d.Defined;
                        // Defined entries go through SetVRT, which shows a message on failure;
                        // undefined ones are cleared with VRT_Clr, whose failure stops the loop
                        // without a message.
                        if (defined) {
                            info.Defined = defined;
                            info.Label = d.Label;
                            info.Param1 = d.Param1;
                            info.Param2 = d.Param2;
                            info.Description = d.Description;
                            reply = Robot.Controller.SetVRT(Robot.RobotNumber, i, info);
                            if (reply != 0) {
                                Utils.MsgBox(string.Format(CCaptions.GetCaption(1834), reply, Robot.Controller.GetErrorMsg(reply)));
                                break;
                            }
                        } else {
                            var cmd = string.Format("VRT_Clr {0}", i);
                            string rsp = "";
                            reply = Robot.Controller.ExecSPELCmd(Robot.RobotNumber, cmd, ref rsp, false, true, false, 5000, false, 0);
                        }
                        if (reply != 0) {
                            break;
                        }
                        // Each successful slot is followed by a 200 ms pause.
                        System.Threading.Thread.Sleep(200);
                    }
                }

                if (reply == 0) {
                    return true;
                } else {
                    return false;
                }
            }

            public bool Write() {
                return Write(-1);
            }
        }

        public class CWeight {
            public CRobot Robot;
            public float WeightValue;
            public float Length;
            public float WeightS;
            public float WeightT;
            public bool DataRcvdFromController;

            public CWeight(CRobot robot) {
                this.Robot = robot;
                this.DataRcvdFromController = false;
            }

            public bool Read() {
                if (this.DataRcvdFromController)
                    return true;

                char[] delimiters, delimiters2;
                delimiters = new char[2] { ' ', ',' };
                delimiters2 = new char[2] { '\r', '\n' };

                string[] data1 = null;
                string rsp = "";
                int reply;
                reply = Robot.Controller.ExecSPELCmd(Robot.RobotNumber, "WEIGHT", ref rsp, false, false, false, 5000, false, 0);
                if (reply == 0) {
                    data1 = rsp.Split(delimiters2, StringSplitOptions.RemoveEmptyEntries);
                    var data2 = data1[0].Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                    WeightValue = float.Parse(data2[0]);
                    Length = float.Parse(data2[1]);
                    if (Robot.Joints[7].Installed) {
                        var data3 = data1[1].Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        WeightS = float.Parse(data3[0]);
                    } else {
                        WeightS = 0;
                    }
                    if (Robot.Joints[8].Installed) {
                        var data4 = data1[2].Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                        WeightT = float.Parse(data4[0]);
                    } else {
                        WeightT = 0;
                    }
                    this.DataRcvdFromController = true;
                    return true;
                }
                // On failure only WeightS and WeightT are zeroed; WeightValue and Length keep
                // their old values and the flag stays clear.
                WeightS = 0;
                WeightT = 0;
                return false;    // Error
            }

            public bool Write() {
                string rsp = "";
                string cmd;

                // The main weight goes first, so values 2 and 300 give WEIGHT 2,300. The S and T
                // lines follow only for installed joint slots 7 and 8, and any failure returns
                // false at once.
                cmd = "WEIGHT " + WeightValue + "," + Length;
                int reply = Robot.Controller.ExecSPELCmd(Robot.RobotNumber, cmd, ref rsp, false, true, false, 5000, false, 0);
                if (reply == 0) {
                    if (Robot.Joints[7].Installed) {
                        cmd = "WEIGHT " + WeightS + ",S";
                        reply = Robot.Controller.ExecSPELCmd(Robot.RobotNumber, cmd, ref rsp, false, true, false, 5000, false, 0);
                        if (reply != 0) {
                            return false;
                        }
                    }
                    if (Robot.Joints[8].Installed) {
                        cmd = "WEIGHT " + WeightT + ",T";
                        reply = Robot.Controller.ExecSPELCmd(Robot.RobotNumber, cmd, ref rsp, false, true, false, 5000, false, 0);
                        if (reply != 0) {
                            return false;
                        }
                    }
                    return true;
                }
                return false;
            }
        }

        public class CXYZLim {
            public CRobot Robot;
            public bool DataRcvdFromController;
            /// <summary>
            /// Read sets this from PRINT XYLIMDEF; Write does not consult it.
            /// </summary>
            public bool Defined;
            public float MinX;
            public float MaxX;
            public float MinY;
            public float MaxY;
            public float MinZ;
            public float MaxZ;

            public CXYZLim(CRobot robot) {
                this.Robot = robot;
                this.DataRcvdFromController = false;
                this.Defined = false;
            }

            public bool Read() {
                char[] delimiters;
                string[] data;

                delimiters = new char[2] { ' ', ',' };
                if (this.DataRcvdFromController)
                    return true;
                this.Defined = false;
                string rsp = "";
                // The reply must be an integer, and -1 means limits are defined.
                int reply = Robot.Controller.ExecSPELCmd(Robot.RobotNumber, "PRINT XYLIMDEF", ref rsp, false, false, false, 5000, false, 0);
                if (reply == 0) {
                    this.Defined = int.Parse(rsp) == -1;
                }
                else {
                    this.Defined = false;
                }

                if (this.Defined) {
                    rsp = "";
                    // The XYLIM reply gives six numbers in the order MinX, MaxX, MinY, MaxY, MinZ,
                    // MaxZ; a failed query returns false and the flag stays clear.
                    reply = Robot.Controller.ExecSPELCmd(Robot.RobotNumber, "XYLIM", ref rsp, false, false, false, 5000, false, 0);
                    if (reply != 0) {
                        return false;
                    }
                    data = rsp.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                    this.MinX = float.Parse(data[0]);
                    this.MaxX = float.Parse(data[1]);
                    this.MinY = float.Parse(data[2]);
                    this.MaxY = float.Parse(data[3]);
                    this.MinZ = float.Parse(data[4]);
                    this.MaxZ = float.Parse(data[5]);
                } else {
                    // Undefined limits read as zeros, and a failed XYLIMDEF query still returns
                    // false with the flag clear.
                    this.MaxX = 0;
                    this.MinX = 0;
                    this.MaxY = 0;
                    this.MinY = 0;
                    this.MaxZ = 0;
                    this.MinZ = 0;
                    if (reply != 0) {
                        return false;
                    }
                }
                this.DataRcvdFromController = true;
                return true;
            }

            public bool Write() {
                string rsp = "";
                // Sends all six limits in the order that Read parses them, whatever Defined holds;
                // the cache flag is not changed.
                string cmd = string.Format("XYLIM {0},{1},{2},{3},{4},{5}", MinX, MaxX, MinY, MaxY, MinZ, MaxZ);
                int reply = Robot.Controller.ExecSPELCmd(Robot.RobotNumber, cmd, ref rsp, false, true, false, 5000, false, 0);
                if (reply == 0) {
                    return true;
                }
                return false;
            }
        } // class CXYZLim

        /// <summary>
        /// Type is the robot motion system type, either Standard or Pulse Gen, or None if only file is off line
        /// </summary>
        public enum EMotionSystemType {
            /// <summary>
            /// None is 0, so the default value of this enum is None.
            /// </summary>
            PulseGen = 2,
            Standard = 1,
            None = 0
        }
    }
}

/*
 * Models one robot on a controller. The constructor builds each per-robot settings object with
 * this robot as its back-reference, fills the nine-slot joint table and the gripper table, and
 * sets jog, power and motion state to defaults. Those settings objects reach the controller
 * through the Controller field, which the constructor does not set, so it must be assigned before
 * HasForceFiles, HasForceSensor or any Read or Write is used. Each construction also overwrites
 * the static CArm.SixAxisEnabled from the machine registry, with false as the fallback, and that
 * value is shared by every robot. ResetDataRcvd clears the cached-data flags so later reads query
 * the controller again.
 */
using System;
using System.Linq;
using beldaNor;

namespace beldaTo {
    partial class CRobot {
        public CArm Arm;
        public CArch Arch;
        /// <summary>
        /// Not assigned by the constructor; every controller query made by this class and its
        /// settings objects goes through it.
        /// </summary>
        public CController Controller;
        public int DriveUnitNumber;
        public bool Exists;
        public SolneLinFamily Family;
        public CForceSensor ForceSensor;
        /// <summary>
        /// Sized 16, but the constructor fills only slots 1 to 15, so Grippers[0] stays null.
        /// </summary>
        public SGripper[] Grippers;
        public CHordr Hordr;
        public CHomeset Homeset;
        public CInertia Inertia;
        /// <summary>
        /// Defaults to 2 in the constructor, while the other jog settings start at 0.
        /// </summary>
        public int JogDistSelection;
        public int JogMode;
        public int JogPosDisplay;
        public int JogSpeed;
        public bool JogStepPTP;
        /// <summary>
        /// Always nine entries after construction; slots 6 to 8 are the extra axes tested by
        /// HasExtraAxes, and slots 7 and 8 also decide the extra weight lines in CWeight.
        /// </summary>
        public SJoint[] Joints;
        public string LastJogCmd;
        public string LastJogMotionCmd;
        public CLocal Local;
        public CMass Mass;
        public CMcordr Mcordr;
        public string Model;
        public EMotionSystemType MotionSystemType;
        public bool MotorsOn;
        public string Name;
        public int NumOfJoints;
        public int NumOfPGJoints;
        public CPallet Pallet;
        public CPGRobot.SPGParams PGParams;
        public CPlane Plane;
        public bool PowerHigh;
        public CRange Range;
        public bool RequiresMcal;
        public string RobotMgrPointFile;
        public int RobotNumber;
        public string SerialNumber;
        public CSFree SFree;
        public SolneLinSubType SubType;
        public CTool Tool;
        public SolneLinType Type;
        public CVRT VRT;
        public CWeight Weight;
        public CXYZLim XYZLim;

        public CRobot() {
            this.Exists = false;
            // VS2005 note: The Joints are now a new SJoint type array (not a Object array).
            this.Joints = new SJoint[9];
            // Fill all nine slots so later code can index Joints[0] to Joints[8] without null
            // checks.
            int i = 0;
            do {
                this.Joints[i] = new SJoint();
                i += 1;
            } while (i < 9);
            // Each settings object stores this robot and later uses its Controller and RobotNumber
            // for commands.
            this.Arch = new CArch(this);
            this.Arm = new CArm(this);
            this.Box = new CBox(this);
            this.Ecp = new CEcp(this);
            this.ForceSensor = new CForceSensor(this);
            this.Inertia = new CInertia(this);
            this.Local = new CLocal(this);
            this.Mass = new CMass(this);
            this.Plane = new CPlane(this);
            this.Tool = new CTool(this);
            this.Pallet = new CPallet(this);
            // VS2005 note: The Grippers are now a new SGripper type array (not a Object array).
            this.Grippers = new SGripper[16];
            // Only indexes 1 to 15 get objects; index 0 is left null.
            for (i = 1; i <= 15; i++)
                this.Grippers[i] = new SGripper();
            this.Hordr = new CHordr(this);
            this.Homeset = new CHomeset(this);
            this.Mcordr = new CMcordr(this);
            this.Range = new CRange(this);
            this.SFree = new CSFree(this);
            this.VRT = new CVRT(this);
            this.Weight = new CWeight(this);
            this.XYZLim = new CXYZLim(this);

            this.JogMode = 0;
            this.JogSpeed = 0;
            this.JogPosDisplay = 0;
            this.JogDistSelection = 2;
            this.JogStepPTP = (bool)false;
            this.LastJogCmd = "";
            this.MotorsOn = (bool)false;
            this.PowerHigh = (bool)false;
            this.NumOfJoints = 0;
            this.NumOfPGJoints = 0;
            this.MotionSystemType = EMotionSystemType.None;
            this.RequiresMcal = (bool)false;
            this.DriveUnitNumber = 0;

            // For development, will also need to come from controller
            this.SubType = default(SolneLinSubType);

            //Only enable sixaxis if the registry setting is True
            CArm.SixAxisEnabled = Utils.GetMachineRegistryValue("Misc", "EnableSixAxisArm", false);
            RobotMgrPointFile = "";
        }

        public bool HasExtraAxes {
            // Return true if any extra (beyond number of joints) axes installed
            get {
                // Slots 6, 7 and 8 lie past the six base joint slots; any one installed counts.
                return this.Joints[6].Installed || this.Joints[7].Installed || this.Joints[8].Installed;
            }
        }

        // Returns true if any force file for the robot exists and the proj is valid
        public bool HasForceFiles {
            get {
                // With force guidance disabled, the project's force files are not looked at and
                // the result is false.
                if (!this.Controller.AppMain.ForceGuide.Enabled)
                    return false;
                // A force file with RobotNumber 0 matches every robot; otherwise its number must
                // equal this robot's.
                var result = Controller.AppMain.Project.ForceFiles.FirstOrDefault((forceFile) => forceFile.RobotNumber == 0 || forceFile.RobotNumber == this.RobotNumber);
                return result != null;
            }
        }

        public bool HasForceSensor {
            get {
                // A disabled force guidance feature means no sensor, whatever ports are
                // configured.
                if (!this.Controller.AppMain.ForceGuide.Enabled)
                    return false;
                // Walks every interface unit, skips units that do not exist, and returns true at
                // the first port that is both enabled and assigned to this robot.
                for (var n = 0; n <= Controller.ForceSensorIFUnits.Count() - 1; n++) {
                    if (Controller.ForceSensorIFUnits[n].Exists) {
                        var result = Controller.ForceSensorIFUnits[n].Ports.FirstOrDefault((portInfo) => ((CController.SForceSensorIFPortInfo)portInfo).RobotNumber == this.RobotNumber && ((CController.SForceSensorIFPortInfo)portInfo).Enabled);
                        if (result != null)
                            return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        ///  Given the robot sub type (current payload), return the mounting style that the robot requires.
        ///  Floor = on the ground, Tilted = tilted on the ground, Suspended = hanging upside down
        /// </summary>
        public SolneLinMountType MountType {
            get {
                // Subtypes 2, 4 and 7 give mount type 1, subtype 5 gives 2, and every other
                // subtype, including the default value set by the constructor, gives 0.
                switch (SubType) {
                    case (SolneLinSubType)2:
                    case (SolneLinSubType)4:
                    case (SolneLinSubType)7:
                        return (SolneLinMountType)1;
                    case (SolneLinSubType)5:
                        return (SolneLinMountType)2;
                    default:
                        return (SolneLinMountType)0;
                }
            }
        }

        // Called when disconnect or cancel or load workspace
        public void ResetDataRcvd() {
            // Clearing a flag makes that object's next Read, where it has one, query the
            // controller instead of returning the values it already holds.
            this.Arch.DataRcvdFromController = false;
            this.Arm.DataRcvdFromController = false;
            this.Ecp.DataRcvdFromController = false;
            this.Inertia.DataRcvdFromController = false;
            this.Local.DataRcvdFromController = false;
            this.Tool.DataRcvdFromController = false;
            this.Hordr.DataRcvdFromController = false;
            this.Mcordr.DataRcvdFromController = false;
            this.Homeset.DataRcvdFromController = false;
            this.Range.DataRcvdFromController = false;
            this.SFree.DataRcvdFromController = false;
            this.Weight.DataRcvdFromController = false;
            this.XYZLim.DataRcvdFromController = false;
            this.Box.DataRcvdFromController = false;
            this.Plane.DataRcvdFromController = false;
            this.Pallet.DataRcvdFromController = false;
        }

        public  bool AllAxesLocked() {
            // Checks only SFree entries 0 to 3, as last stored by SFree.Read; this method sends no
            // command itself. One true entry means at least one of those axes is free.
            var x = 0;
            while (x < 4) {
                if (SFree.Data[x] == true)
                    return false;  // Nope, all axes are not locked.
                x += 1;
            }
            return true; // Yes, all axes are locked
        }

        public  string GetJogModeName(int jogMode) {
            // Modes 0 to 2 take their text from the caption table, modes 3 and 4 are fixed text,
            // and any other value gives an empty string.
            switch (jogMode) {
                case 0:
                    return CCaptions.GetCaption(803);
                case 1:
                    return CCaptions.GetCaption(804);
                case 2:
                    return CCaptions.GetCaption(805);
                case 3:
                    return "Local";
                case 4:
                    return "ECP";
                default:
                    return "";
            }
        }

        /// <summary> Provides the robot's family as literal from the given robot type. </summary>
        /// <param name="family">Robot type given.</param>
        public static string GetRobotFamilyName(SolneLinFamily family) {
            string result;
            // None, Unknown and any value not listed fall to the default.
            switch (family) {
                case SolneLinFamily.Joint:
                    result = "Joint";
                    break;
                case SolneLinFamily.Cartesian:
                    result = "Cartesian";
                    break;
                case SolneLinFamily.Scara:
                    result = "Scara";
                    break;
                case SolneLinFamily.Cylindrical:
                    result = "Cylindrical";
                    break;
                case SolneLinFamily.SixAxis:
                    result = "Six Axis";
                    break;
                default:  // Basically None and Unknown
                    result = "Unknown";
                    break;
            }
            return result;
        }

        /// <summary> Provides the robot's name from the given robot type. </summary>
        public static string GetRobotTypeName(SolneLinType type) {
            string result;
            // Same mapping as GetRobotFamilyName, with the RS and N types added.
            switch (type) {
                case SolneLinType.Joint:
                    result = "Joint";
                    break;
                case SolneLinType.Cartesian:
                    result = "Cartesian";
                    break;
                case SolneLinType.Scara:
                    result = "Scara";
                    break;
                case SolneLinType.Cylindrical:
                    result = "Cylindrical";
                    break;
                case SolneLinType.SixAxis:
                    result = "Six Axis";
                    break;
                case SolneLinType.RS:
                    result = "RS";
                    break;
                case SolneLinType.N:
                    result = "N";
                    break;
                default:  // Basically None and Unknown
                    result = "Unknown";
                    break;
            }
            return result;
        }
    }
}

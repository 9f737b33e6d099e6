/*
 * Maps the controller's configuration onto a flat store of named text parameters, read through
 * Param and ParamInt and written through SetParam, and moves files, backups and firmware through
 * SpelIF. ReadRecord and WriteRecord do the main work: they turn a struct, an array or a simple
 * value into dotted keys, where a field becomes key.Field and an array becomes key.Count plus
 * key.0, key.1 and so on. Because of this, a getter finds what its setter wrote by using the same
 * key. Most methods return the error code of CheckConnected or SetParam, with 0 meaning success.
 * Remote signals, user outputs and part feeders are cached in properties and rewritten whole on
 * every change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using beldaNor;
using WBProxy70Lib;

namespace beldaTo
{
    /// <summary>
    /// ** CController (configuration) **
    ///
    /// The configuration the controller keeps: robots and their axes, boards, fieldbus, remote
    /// signals, ports, part feeders, health and alarms, options, files and the project on the
    /// controller. Each record is kept on the controller under its section name, one value per
    /// field, and read back the same way.
    /// </summary>
    internal partial class CController
    {
        /// <summary>
        /// Every text conversion below uses the invariant culture, so PCs with different regional
        /// settings write and read the same values; 2.5 is always stored as "2.5", never "2,5".
        /// </summary>
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        //********** Records kept on the controller **********

        private static bool IsSimple(Type t)
        {
            // Values of these types are stored as a single parameter. Any other type is split into
            // its fields or elements.
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(DateTime);
        }

        /// <summary>
        /// Turns a simple value into its stored text. null becomes "", a bool becomes "1" or "0", a
        /// DateTime uses the round-trip "o" format, and an enum is stored as its integer, so an
        /// enum value 3 is stored as "3".
        /// </summary>
        private static string ToText(object value)
        {
            if (value == null)
                return "";
            if (value is bool)
                return (bool)value ? "1" : "0";
            if (value is DateTime)
                return ((DateTime)value).ToString("o", Inv);
            if (value is Enum)
                return Convert.ToInt32(value, Inv).ToString(Inv);
            return Convert.ToString(value, Inv);
        }

        /// <summary>
        /// Reverses ToText for type t. A bool is true only for the exact text "1", an enum is
        /// rebuilt from its stored integer, and other primitives go through Convert.ChangeType with
        /// invariant formatting.
        /// </summary>
        private static object FromText(string text, Type t)
        {
            if (t == typeof(string))
                return text;
            if (t == typeof(bool))
                return text == "1";
            if (t == typeof(DateTime))
                return DateTime.Parse(text, Inv, DateTimeStyles.RoundtripKind);
            if (t.IsEnum)
                return Enum.ToObject(t, int.Parse(text, Inv));
            return Convert.ChangeType(text, t, Inv);
        }

        /// <summary>
        /// Rebuilds a value of type t from the parameters under key, recursing into array elements
        /// and public instance fields in the same key pattern WriteRecord uses.
        /// </summary>
        private object ReadRecord(string key, Type t)
        {
            if (IsSimple(t))
            {
                string text = Param(key);
                // When the stored text is empty, the type's default is returned instead of
                // parsing: "" for a string, and 0, false or the zero enum for the others.
                return text.Length == 0 ? (t == typeof(string) ? "" : Activator.CreateInstance(t)) : FromText(text, t);
            }
            if (t.IsArray)
            {
                // An array is stored as key.Count followed by key.0 to key.(Count-1). For example,
                // RobotModels with a Count of 2 reads RobotModels.0 and RobotModels.1, and a Count
                // of 0 gives an empty array.
                int n = ParamInt(key + ".Count");
                Array a = Array.CreateInstance(t.GetElementType(), n);
                for (int i = 0; i < n; i++)
                    a.SetValue(ReadRecord(key + "." + i, t.GetElementType()), i);
                return a;
            }
            // A record type needs a parameterless constructor. Only its public instance fields are
            // filled, each from key.FieldName, so properties are neither read here nor written by
            // WriteRecord.
            object record = Activator.CreateInstance(t);
            foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance))
                f.SetValue(record, ReadRecord(key + "." + f.Name, f.FieldType));
            return record;
        }

        /// <summary>
        /// Stores record under key in the same layout ReadRecord reads and returns the first
        /// non-zero SetParam error, or 0.
        /// </summary>
        private int WriteRecord(string key, object record)
        {
            // A null record, at any depth, is stored as empty text at its own key. ReadRecord
            // reads that back as the type's default.
            if (record == null || IsSimple(record.GetType()))
                return SetParam(key, ToText(record));
            int err = 0;
            Array a = record as Array;
            if (a != null)
            {
                // The count is written first, then each element. The loop ends at the first failed
                // write, so later elements keep their old stored text.
                err = SetParam(key + ".Count", a.Length.ToString(Inv));
                for (int i = 0; i < a.Length && err == 0; i++)
                    err = WriteRecord(key + "." + i, a.GetValue(i));
                return err;
            }
            // After an error, the remaining fields are skipped rather than written, so the error
            // that is returned is always the first one.
            foreach (FieldInfo f in record.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (err == 0)
                    err = WriteRecord(key + "." + f.Name, f.GetValue(record));
            }
            return err;
        }

        /// <summary>
        /// Reads a record only when connected. When not connected, record is left as the caller
        /// passed it and the connection error is returned.
        /// </summary>
        private int GetRecord<T>(string key, ref T record)
        {
            int err = CheckConnected();
            if (err == 0)
                record = (T)ReadRecord(key, typeof(T));
            return err;
        }

        private string[] ParamNames(string prefix)
        {
            object names = null;
            SpelIF.SpelGetParamNames(prefix, ref names);
            // A null list of names from SpelIF becomes an empty array, so callers can loop over
            // the result without a null check.
            return (string[])names ?? new string[0];
        }

        /// <summary>
        /// Reads an array stored in the key.Count / key.i layout and returns it as a new List.
        /// </summary>
        private List<T> ReadList<T>(string key)
        {
            return new List<T>((T[])ReadRecord(key, typeof(T[])));
        }

        //********** Robots and axes **********

        public bool CanAddStandardRobot => ParamInt("Robot.Count") < 16;
        /// <summary>
        /// A PG robot can be added while at least one installed pulse generator board, not of the
        /// encoder system type, reports that not all its channels are in use. CanAddStandardRobot
        /// above allows robots up to a Robot.Count of 16.
        /// </summary>
        public bool CanAddPGRobot => Array.Exists(PGBoards, b => b.Installed && b.SystemType != EPGSystemType.Encoder && !b.AllChannelsUsed);

        /// <summary>
        /// Reads the robot's values from keys prefixed "R" plus its number, such as R2.Model for
        /// robot 2. Family and type are stored as integers and cast back to their enums.
        /// </summary>
        public int GetRobotInfo(int robotNumber, ref string model, ref string name, ref string serialNumber, ref SolneLinFamily family, ref SolneLinType type, ref int[] jointTypes, ref bool axisConfig)
        {
            int err = CheckConnected();
            if (err != 0)
                return err;
            string key = "R" + robotNumber + ".";
            model = Param(key + "Model");
            name = Param(key + "Name");
            serialNumber = Param(key + "SerialNumber");
            family = (SolneLinFamily)ParamInt(key + "Family");
            type = (SolneLinType)ParamInt(key + "Type");
            // JointTypes uses the array layout, so it reads back exactly what SetRobotInfo writes
            // through WriteRecord.
            jointTypes = (int[])ReadRecord(key + "JointTypes", typeof(int[]));
            axisConfig = ParamInt(key + "AxisConfig") != 0;
            return 0;
        }

        /// <summary>
        /// The robot models the controller can drive with the given amplifiers.
        /// </summary>
        public int GetEnumRobotInfo(int robotNumber, bool ignoreAmps, int[] jointTypes, ref SRobotInfo[] robotInfo)
        {
            // Returns the controller's RobotModels list, which is the same list SetRobotInfo
            // searches for a model name.
            return GetRecord("RobotModels", ref robotInfo);
        }

        /// <summary>
        /// Sets the model of robot robotNumber, adding the robot when it is new; the model's type
        /// comes from the models the controller offers.
        /// </summary>
        public int SetRobotInfo(int robotNumber, string modelName, bool ignoreAmps, int[] jointTypes)
        {
            int err = CheckConnected();
            if (err != 0)
                return err;
            // The list of models offered by the controller is read first, so the model's type and
            // family can be copied from the entry whose name matches.
            SRobotInfo[] models = (SRobotInfo[])ReadRecord("RobotModels", typeof(SRobotInfo[]));
            // The name comparison ignores case and uses the invariant culture, so "g6-651s"
            // matches "G6-651S".
            SRobotInfo model = Array.Find(models, m => string.Compare(m.modelName, modelName, true, Inv) == 0);
            string key = "R" + robotNumber + ".";
            err = SetParam(key + "Model", modelName);
            // Type and Family are written only when a listed model matched, which is recognised by
            // a non-null modelName. Otherwise only the Model name changes.
            if (err == 0 && model.modelName != null)
            {
                SetParam(key + "Type", model.type.ToString(Inv));
                SetParam(key + "Family", model.family.ToString(Inv));
            }
            if (err == 0 && jointTypes != null)
            {
                // Joints counts the non-zero entries of jointTypes. For example, {1,1,2,1,0,0}
                // stores Joints as "4", the value GetDefaultHordr later reads.
                SetParam(key + "Joints", Array.FindAll(jointTypes, j => j != 0).Length.ToString(Inv));
                WriteRecord(key + "JointTypes", jointTypes);
            }
            // Robot.Count only grows. With a count of 2, setting robot 3 raises it to 3, while
            // setting robot 1 leaves it at 2.
            if (err == 0 && robotNumber > ParamInt("Robot.Count"))
                err = SetParam("Robot.Count", robotNumber.ToString(Inv));
            if (err == 0)
                LoadRobots();
            return err;
        }

        /// <summary>
        /// Removes a robot; the robots after it move up one number.
        /// </summary>
        public int DeleteRobot(int robotNumber)
        {
            // The robot number must be between 1 and Robot.Count, otherwise ErrBadParam is
            // returned. A connection error takes precedence over the range check.
            int err = CheckConnected();
            int count = ParamInt("Robot.Count");
            if (err != 0 || robotNumber < 1 || robotNumber > count)
                return err != 0 ? err : WBPControllerClass.ErrBadParam;
            // Shifts the robots down by one number. Deleting robot 2 of 3 clears R2 and copies
            // every R3 parameter into R2, then clears R3 without copying anything further, and
            // Robot.Count becomes 2.
            for (int r = robotNumber; r <= count; r++)
            {
                foreach (string name in ParamNames("R" + r + "."))
                    SetParam(name, null);
                // ParamNames returns full names, so the "R(r+1)." prefix is cut off and "R" plus r
                // plus "." is put in its place. For example, R3.Name becomes R2.Name.
                if (r < count)
                {
                    foreach (string name in ParamNames("R" + (r + 1) + "."))
                        SetParam("R" + r + "." + name.Substring(("R" + (r + 1) + ".").Length), Param(name));
                }
            }
            // The count is lowered and LoadRobots runs after the parameters have moved.
            err = SetParam("Robot.Count", (count - 1).ToString(Inv));
            LoadRobots();
            return err;
        }

        /// <summary>
        /// These setters write one robot parameter each and return the SetParam error. The joint
        /// mask is stored as its decimal text.
        /// </summary>
        public int SetRobotName(int robotNumber, string name) => SetParam("R" + robotNumber + ".Name", name);
        public int SetRobotSerialNumber(int robotNumber, string serialNumber) => SetParam("R" + robotNumber + ".SerialNumber", serialNumber);
        public int SetJointsEnabled(int robotNumber, int jointMask) => SetParam("R" + robotNumber + ".JointsEnabled", jointMask.ToString(Inv));

        public int GetAdditionalAxisInfo(int robotNumber, int axis, ref string name, ref int joints)
        {
            // The values are read before the connection check, so the caller receives them
            // together with the check's result.
            name = Param("R" + robotNumber + ".AddAxis" + axis);
            joints = ParamInt("R" + robotNumber + ".AddAxis" + axis + ".Joints");
            return CheckConnected();
        }

        public int SetAdditionalAxisInfo(int robotNumber, string modelName, bool ignoreAmps, int axis, int jointType)
        {
            // The Joints value is written only after the model name was stored, and it is always
            // "1". jointType and ignoreAmps are not stored.
            int err = SetParam("R" + robotNumber + ".AddAxis" + axis, modelName);
            return err != 0 ? err : SetParam("R" + robotNumber + ".AddAxis" + axis + ".Joints", "1");
        }

        /// <summary>
        /// These accessors store per-robot arrays and records under R{n}.Name keys in the record
        /// layout. The Mass and VRT records take their index as a suffix, as in R1.Mass0.
        /// </summary>
        public int GetHofs(int robotNumber, ref int[] hofs) => GetRecord("R" + robotNumber + ".Hofs", ref hofs);
        public int SetHofs(int robotNumber, int[] hofs) => WriteRecord("R" + robotNumber + ".Hofs", hofs);
        public int GetCalpls(int robotNumber, ref int[] calpls) => GetRecord("R" + robotNumber + ".Calpls", ref calpls);
        public int SetCalpls(int robotNumber, int[] calpls) => WriteRecord("R" + robotNumber + ".Calpls", calpls);
        public int GetMass(int robotNumber, int index, ref SMassInfo mass) => GetRecord("R" + robotNumber + ".Mass" + index, ref mass);
        public int SetMass(int robotNumber, int index, SMassInfo mass) => WriteRecord("R" + robotNumber + ".Mass" + index, mass);
        public int SetVRT(int robotNumber, int index, SVRTInfo vrt) => WriteRecord("R" + robotNumber + ".VRT" + index, vrt);

        /// <summary>
        /// Fills the caller's array in place, element i from R{n}.VRT{i}. The array's length
        /// decides how many records are read, and nothing is read when not connected.
        /// </summary>
        public int GetAllVRT(int robotNumber, SVRTInfo[] vrts)
        {
            int err = CheckConnected();
            for (int i = 0; i < vrts.Length && err == 0; i++)
                vrts[i] = (SVRTInfo)ReadRecord("R" + robotNumber + ".VRT" + i, typeof(SVRTInfo));
            return err;
        }

        /// <summary>
        /// Defaults of the robot model for the robot manager's "Defaults" buttons.
        /// </summary>
        public int GetDefaultFlangeOffsets(int robotNumber, CRobotPoint offsets)
        {
            // The default flange offsets are all zero.
            offsets.ClearData();
            return CheckConnected();
        }

        public int GetDefaultGravityDirection(int robotNumber, CRobotPoint direction)
        {
            direction.ClearData();
            // The default gravity points along negative Z, with the other components cleared.
            direction.Z = -1;
            return CheckConnected();
        }

        /// <summary>
        /// Depart and approach distances of arches 0 to 6, in pairs.
        /// </summary>
        public int GetDefaultArch(int robotNumber, float[] archParams)
        {
            // Every element is set to 30, for departs and approaches alike. The caller's array
            // length decides how many values are filled.
            for (int i = 0; i < archParams.Length; i++)
                archParams[i] = 30f;
            return CheckConnected();
        }

        /// <summary>
        /// Lower and upper pulse limits of each joint, in pairs.
        /// </summary>
        public int GetDefaultRange(int robotNumber, int[] range)
        {
            // Even indices get the lower limit and odd indices the upper limit, -180 and +180
            // degrees converted with PulsesPerDegree and truncated toward zero, so each pair spans
            // a full turn around zero.
            for (int i = 0; i < range.Length; i++)
                range[i] = (i % 2 == 0) ? -(int)(180 * PulsesPerDegree) : (int)(180 * PulsesPerDegree);
            return CheckConnected();
        }

        public int GetDefaultWeight(int robotNumber, ref float weight, ref float length)
        {
            weight = 2f;
            length = 0f;
            return CheckConnected();
        }

        public int GetDefaultInertia(int robotNumber, ref float loadInertia, ref float eccentricity)
        {
            loadInertia = 0;
            eccentricity = 0;
            return CheckConnected();
        }

        /// <summary>
        /// Homing and calibration order of the model: the vertical joint first (J3 of a SCARA),
        /// then the others; one joint mask a step.
        /// </summary>
        public int GetDefaultHordr(int robotNumber, ref int[] order)
        {
            // Joint masks have J1 in bit 0. Each of the nine steps holds one mask, and steps left
            // at 0 are unused.
            int joints = ParamInt("R" + robotNumber + ".Joints");
            order = new int[9];
            // For four joints, step 1 is 0x4 (J3 alone) and step 2 is 0xB (J1, J2 and J4). For any
            // other count, all joints share step 1; six joints give 0x3F.
            if (joints == 4)
            {
                order[0] = 0x4;
                order[1] = 0xB;
            }
            else
                order[0] = (1 << joints) - 1;
            return CheckConnected();
        }

        public int GetDefaultMcordr(int robotNumber, ref int[] order)
        {
            return GetDefaultHordr(robotNumber, ref order);
        }

        public int GetMotorAmpData(int driveUnit, ref int[] ampData) => GetRecord("DU" + driveUnit + ".AmpData", ref ampData);

        /// <summary>
        /// Copies the robot's .mpd file from the controller's system folder to path on the PC,
        /// overwriting it. Nothing is written to the PC when the read fails.
        /// </summary>
        public int LoadMPDFile(int robotNumber, string path)
        {
            object data = null;
            int err = CheckConnected();
            if (err == 0)
                err = SpelIF.SpelFileRead(@"\Mounted Volume\System\Robot" + robotNumber + ".mpd", ref data);
            if (err == 0)
                File.WriteAllBytes(path, (byte[])data);
            return err;
        }

        /// <summary>
        /// Sends the PC file at path to the controller as Robot{n}.mpd, the file LoadMPDFile reads.
        /// </summary>
        public int SaveMPDFile(int robotNumber, string path)
        {
            int err = CheckConnected();
            return err != 0 ? err : SpelIF.SpelFileWrite(@"\Mounted Volume\System\Robot" + robotNumber + ".mpd", File.ReadAllBytes(path));
        }

        /// <summary>
        /// The slider positions of the impedance wizard for a spring, damper and mass.
        /// </summary>
        public int GetImpWizSliderValues(int robotNumber, int axis, int mode, float value1, float value2, ref float slider1, ref float slider2)
        {
            // The slider positions are the two given values unchanged. axis and mode do not affect
            // them.
            slider1 = value1;
            slider2 = value2;
            return CheckConnected();
        }

        //********** Pulse generator boards and robots **********

        public SPGBoard[] PGBoards
        {
            get
            {
                // The board list is read again on every access, and is empty when not connected.
                SPGBoard[] boards = IsConnected ? (SPGBoard[])ReadRecord("PGBoards", typeof(SPGBoard[])) : new SPGBoard[0];
                // A board whose stored record has no channel array gets four false entries, so
                // callers can index the four channels without a null check.
                for (int i = 0; i < boards.Length; i++)
                {
                    if (boards[i].ChannelsUsed == null)
                        boards[i].ChannelsUsed = new bool[4];
                }
                return boards;
            }
        }

        public List<SConveyorEncoder> ConveyorEncoders { get; private set; } = new List<SConveyorEncoder>();

        public int GetPGStatus(int board, int channel, int request, ref int status)
        {
            // The status key combines the board, channel and request, as in PG1.2.Status3. The
            // value is read before the connection is checked.
            status = ParamInt("PG" + board + "." + channel + ".Status" + request);
            return CheckConnected();
        }

        public int PGLoadManipulator(int robotNumber, bool forEdit) => CheckConnected();
        public int PGSaveManipulator() => CheckConnected();

        /// <summary>
        /// Reads a PG manipulator value under "PG." plus name. As with GetRecord, value is left
        /// unchanged when not connected.
        /// </summary>
        private int PGGet<T>(string name, ref T value)
        {
            int err = CheckConnected();
            if (err == 0)
                value = (T)ReadRecord("PG." + name, typeof(T));
            return err;
        }

        /// <summary>
        /// Writes under the same "PG." keys that PGGet reads.
        /// </summary>
        private int PGSet(string name, object value) => WriteRecord("PG." + name, value);

        /// <summary>
        /// The manipulator-wide values have fixed keys such as PG.HomeSpeed. These keys carry no
        /// robot number, so all of them describe one manipulator set.
        /// </summary>
        public int PGGetMnpName(ref string value) => PGGet("MnpName", ref value);
        public int PGSetMnpName(string value) => PGSet("MnpName", value);
        public int PGGetMnpVersion(ref int value) => PGGet("MnpVersion", ref value);
        public int PGSetMnpVersion(int value) => PGSet("MnpVersion", value);
        public int PGGetHomeAccel(ref int value) => PGGet("HomeAccel", ref value);
        public int PGSetHomeAccel(int value) => PGSet("HomeAccel", value);
        public int PGGetHomeSpeed(ref int value) => PGGet("HomeSpeed", ref value);
        public int PGSetHomeSpeed(int value) => PGSet("HomeSpeed", value);
        public int PGGetMcalAccel(ref int value) => PGGet("McalAccel", ref value);
        public int PGSetMcalAccel(int value) => PGSet("McalAccel", value);
        public int PGGetMcalSpeed(ref int value) => PGGet("McalSpeed", ref value);
        public int PGSetMcalSpeed(int value) => PGSet("McalSpeed", value);
        /// <summary>
        /// Per-joint values append the joint number directly to the name, so joint 3's alarm logic
        /// is PG.AlarmLogic3. Enum values are stored as their integers.
        /// </summary>
        public int PGGetAlarmLogic(int joint, ref CPGRobot.EPGAlarmLogic value) => PGGet("AlarmLogic" + joint, ref value);
        public int PGSetAlarmLogic(int joint, CPGRobot.EPGAlarmLogic value) => PGSet("AlarmLogic" + joint, value);
        public int PGGetCalDirection(int joint, ref CPGRobot.EPGCalDirection value) => PGGet("CalDirection" + joint, ref value);
        public int PGSetCalDirection(int joint, CPGRobot.EPGCalDirection value) => PGSet("CalDirection" + joint, value);
        public int PGGetCalJogDelay(int joint, ref int value) => PGGet("CalJogDelay" + joint, ref value);
        public int PGSetCalJogDelay(int joint, int value) => PGSet("CalJogDelay" + joint, value);
        public int PGGetCalLimitDelay(int joint, ref int value) => PGGet("CalLimitDelay" + joint, ref value);
        public int PGSetCalLimitDelay(int joint, int value) => PGSet("CalLimitDelay" + joint, value);
        public int PGGetCalOrgDetectSpeed(int joint, ref int value) => PGGet("CalOrgDetectSpeed" + joint, ref value);
        public int PGSetCalOrgDetectSpeed(int joint, int value) => PGSet("CalOrgDetectSpeed" + joint, value);
        public int PGGetCalScanDelay(int joint, ref int value) => PGGet("CalScanDelay" + joint, ref value);
        public int PGSetCalScanDelay(int joint, int value) => PGSet("CalScanDelay" + joint, value);
        public int PGGetCalType(int joint, ref int value) => PGGet("CalType" + joint, ref value);
        public int PGSetCalType(int joint, int value) => PGSet("CalType" + joint, value);
        public int PGGetContinuousMotion(int joint, ref CPGRobot.EPGEnableDisable value) => PGGet("ContinuousMotion" + joint, ref value);
        public int PGSetContinuousMotion(int joint, CPGRobot.EPGEnableDisable value) => PGSet("ContinuousMotion" + joint, value);
        public int PGGetDefMaxRange(int joint, ref int value) => PGGet("DefMaxRange" + joint, ref value);
        public int PGSetDefMaxRange(int joint, int value) => PGSet("DefMaxRange" + joint, value);
        public int PGGetDefMinRange(int joint, ref int value) => PGGet("DefMinRange" + joint, ref value);
        public int PGSetDefMinRange(int joint, int value) => PGSet("DefMinRange" + joint, value);
        public int PGGetHomeDefOrder(int joint, ref int value) => PGGet("HomeDefOrder" + joint, ref value);
        public int PGSetHomeDefOrder(int joint, int value) => PGSet("HomeDefOrder" + joint, value);
        public int PGGetInitPulseWidth(int joint, ref int value) => PGGet("InitPulseWidth" + joint, ref value);
        public int PGSetInitPulseWidth(int joint, int value) => PGSet("InitPulseWidth" + joint, value);
        public int PGGetLimitStopMode(int joint, ref CPGRobot.EPGLimitStopMode value) => PGGet("LimitStopMode" + joint, ref value);
        public int PGSetLimitStopMode(int joint, CPGRobot.EPGLimitStopMode value) => PGSet("LimitStopMode" + joint, value);
        public int PGGetMarginPulses(int joint, ref int value) => PGGet("MarginPulses" + joint, ref value);
        public int PGSetMarginPulses(int joint, int value) => PGSet("MarginPulses" + joint, value);
        public int PGGetMaxAccel(int joint, ref double value) => PGGet("MaxAccel" + joint, ref value);
        public int PGSetMaxAccel(int joint, double value) => PGSet("MaxAccel" + joint, value);
        public int PGGetMaxDecel(int joint, ref double value) => PGGet("MaxDecel" + joint, ref value);
        public int PGSetMaxDecel(int joint, double value) => PGSet("MaxDecel" + joint, value);
        public int PGGetMaxSpeed(int joint, ref double value) => PGGet("MaxSpeed" + joint, ref value);
        public int PGSetMaxSpeed(int joint, double value) => PGSet("MaxSpeed" + joint, value);
        public int PGGetMcalDefOrder(int joint, ref int value) => PGGet("McalDefOrder" + joint, ref value);
        public int PGSetMcalDefOrder(int joint, int value) => PGSet("McalDefOrder" + joint, value);
        public int PGGetMcalHist(int joint, ref bool value) => PGGet("McalHist" + joint, ref value);
        public int PGSetMcalHist(int joint, bool value) => PGSet("McalHist" + joint, value);
        public int PGGetMotorType(int joint, ref CPGRobot.EPGMotorType value) => PGGet("MotorType" + joint, ref value);
        public int PGSetMotorType(int joint, CPGRobot.EPGMotorType value) => PGSet("MotorType" + joint, value);
        public int PGGetOriginPulses(int joint, ref int value) => PGGet("OriginPulses" + joint, ref value);
        public int PGSetOriginPulses(int joint, int value) => PGSet("OriginPulses" + joint, value);
        public int PGGetPhysLogDirection(int joint, ref CPGRobot.EPGPhysLogDirection value) => PGGet("PhysLogDirection" + joint, ref value);
        public int PGSetPhysLogDirection(int joint, CPGRobot.EPGPhysLogDirection value) => PGSet("PhysLogDirection" + joint, value);
        public int PGGetPulseOutput(int joint, ref CPGRobot.EPGPulseOutput value) => PGGet("PulseOutput" + joint, ref value);
        public int PGSetPulseOutput(int joint, CPGRobot.EPGPulseOutput value) => PGSet("PulseOutput" + joint, value);
        public int PGGetRatioJoint(int joint, ref double value) => PGGet("RatioJoint" + joint, ref value);
        public int PGSetRatioJoint(int joint, double value) => PGSet("RatioJoint" + joint, value);
        public int PGGetRatioPulses(int joint, ref double value) => PGGet("RatioPulses" + joint, ref value);
        public int PGSetRatioPulses(int joint, double value) => PGSet("RatioPulses" + joint, value);
        public int PGGetRelativeMotion(int joint, ref CPGRobot.EPGEnableDisable value) => PGGet("RelativeMotion" + joint, ref value);
        public int PGSetRelativeMotion(int joint, CPGRobot.EPGEnableDisable value) => PGSet("RelativeMotion" + joint, value);
        public int PGGetSCurve(int joint, ref CPGRobot.EPGEnableDisable value) => PGGet("SCurve" + joint, ref value);
        public int PGSetSCurve(int joint, CPGRobot.EPGEnableDisable value) => PGSet("SCurve" + joint, value);
        public int PGGetZJoint(int joint, ref bool value) => PGGet("ZJoint" + joint, ref value);
        public int PGSetZJoint(int joint, bool value) => PGSet("ZJoint" + joint, value);

        //********** Force sensing **********

        public SForceSensorIFUnit[] ForceSensorIFUnits
        {
            get
            {
                // The first unit is always listed, not existing while none is installed.
                int count = ParamInt("ForceSensorIF.Count");
                // At least one unit is always returned. When the count is 0, that unit keeps
                // Exists false and Ports null.
                SForceSensorIFUnit[] units = new SForceSensorIFUnit[Math.Max(1, count)];
                for (int i = 0; i < count; i++)
                {
                    units[i].Exists = true;
                    SForceSensorIFPortInfo[] ports = (SForceSensorIFPortInfo[])ReadRecord("ForceSensorIF." + i + ".Ports", typeof(SForceSensorIFPortInfo[]));
                    // The port records are boxed into an object array, so each entry is a copy of
                    // the record that was read.
                    units[i].Ports = Array.ConvertAll(ports, p => (object)p);
                }
                return units;
            }
        }

        /// <summary>
        /// Sets port portNumber (1-based) of the first force sensor interface unit.
        /// </summary>
        public int SetForceSensorIFPortInfo(int portNumber, SForceSensorIFPortInfo info)
        {
            // Only unit 0 is written. Its unit count and port count are raised just enough to
            // cover portNumber.
            if (ParamInt("ForceSensorIF.Count") < 1)
                SetParam("ForceSensorIF.Count", "1");
            if (ParamInt("ForceSensorIF.0.Ports.Count") < portNumber)
                SetParam("ForceSensorIF.0.Ports.Count", portNumber.ToString(Inv));
            // For example, setting port 3 while the port count is 1 raises the count to 3 and
            // writes ForceSensorIF.0.Ports.2. Ports 1 and 2, which hold no text, read back as
            // defaults.
            return WriteRecord("ForceSensorIF.0.Ports." + (portNumber - 1), info);
        }

        /// <summary>
        /// Writes text as a fixed field of length bytes, padded with zeros, as the controller reads
        /// strings in its data blocks.
        /// </summary>
        public void SetControllerString(BinaryWriter writer, string text, int length)
        {
            // The field is always exactly length bytes, and length must be at least 1.
            byte[] bytes = new byte[length];
            byte[] src = Utils.GetDefaultLangEncoding().GetBytes(text ?? "");
            // At most length-1 bytes are copied, so the last byte stays zero. For example,
            // "ABCDEF" with a length of 4 is written as "ABC" followed by one zero byte.
            Array.Copy(src, bytes, Math.Min(src.Length, length - 1));
            writer.Write(bytes);
        }

        /// <summary>
        /// Writes a time as the controller's system time: year, month, day of week, day, hour,
        /// minute, second and milliseconds, 16 bits each.
        /// </summary>
        public void SetControllerSystemTime(BinaryWriter writer, DateTime time)
        {
            // Eight 16-bit values, 16 bytes in all, are written in the order the summary lists.
            // BinaryWriter writes them little-endian, and the day of week counts Sunday as 0.
            writer.Write((short)time.Year);
            writer.Write((short)time.Month);
            writer.Write((short)time.DayOfWeek);
            writer.Write((short)time.Day);
            writer.Write((short)time.Hour);
            writer.Write((short)time.Minute);
            writer.Write((short)time.Second);
            writer.Write((short)time.Millisecond);
        }

        //********** Fieldbus **********

        public bool FieldbusMasterInstalled => FieldbusMasterType != EFbusMasterType.None;
        /// <summary>
        /// The fieldbus types are stored as integers. A board counts as installed when its type is
        /// anything other than None.
        /// </summary>
        public EFbusMasterType FieldbusMasterType => (EFbusMasterType)ParamInt("FbusMaster.Type");
        public bool FieldbusSlaveInstalled => FieldbusSlaveType != EFbusSlaveType.None;
        public EFbusSlaveType FieldbusSlaveType => (EFbusSlaveType)ParamInt("FbusSlave.Type");
        public string FieldbusSlaveName => FieldbusSlaveType.ToString();
        public bool SupportsAnalogIO => m_supportedVersions.RC720;

        public string GetFbusMasterName(EFbusMasterType type)
        {
            return type.ToString();
        }

        public int GetFbusMasterInfo(ref SFbusMasterInfo info) => GetRecord("FbusMaster", ref info);
        public int SetFbusMasterInfo(SFbusMasterInfo info) => WriteRecord("FbusMaster", info);
        public int GetDeviceNetInfo(ref SFbusDeviceNetInfo info) => GetRecord("FbusSlave.DeviceNet", ref info);
        /// <summary>
        /// These setters take ref like the getters, but only read info and never change it.
        /// </summary>
        public int SetDeviceNetInfo(ref SFbusDeviceNetInfo info) => WriteRecord("FbusSlave.DeviceNet", info);
        public int GetProfibusInfo(ref SFbusProfibusInfo info) => GetRecord("FbusSlave.Profibus", ref info);
        public int SetProfibusInfo(ref SFbusProfibusInfo info) => WriteRecord("FbusSlave.Profibus", info);
        public int GetCCLinkInfo(ref SFbusCCLinkInfo info) => GetRecord("FbusSlave.CCLink", ref info);
        public int SetCCLinkInfo(ref SFbusCCLinkInfo info) => WriteRecord("FbusSlave.CCLink", info);
        public int GetEtherCATInfo(ref SFbusEtherCATInfo info) => GetRecord("FbusSlave.EtherCAT", ref info);
        public int SetEtherCATInfo(SFbusEtherCATInfo info) => WriteRecord("FbusSlave.EtherCAT", info);
        public int GetEnetIPInfo(ref SFbusEnetIPInfo info) => GetRecord("FbusSlave.EtherNetIP", ref info);
        public int SetEnetIPInfo(SFbusEnetIPInfo info) => WriteRecord("FbusSlave.EtherNetIP", info);
        public int GetProfinetInfo(ref SProfinetInfo info) => GetRecord("FbusSlave.Profinet", ref info);
        public int SetProfinetInfo(SProfinetInfo info) => WriteRecord("FbusSlave.Profinet", info);
        public int GetFLnetInfo(ref SFbusFLnetInfo info) => GetRecord("FbusSlave.FLnet", ref info);
        public int SetFLnetInfo(SFbusFLnetInfo info) => WriteRecord("FbusSlave.FLnet", info);
        public int GetModbusInfo(ref SModbusInfo info) => GetRecord("FbusSlave.Modbus", ref info);
        public int SetModbusInfo(SModbusInfo info) => WriteRecord("FbusSlave.Modbus", info);

        //********** Remote signals and ports **********

        public SRemoteSignal[] RemoteInputs { get; private set; } = new SRemoteSignal[0];
        public SRemoteSignal[] RemoteOutputs { get; private set; } = new SRemoteSignal[0];
        public List<SRemoteUserOutput> RemoteUserOutputs { get; private set; } = new List<SRemoteUserOutput>();

        public void InitRemoteSignals()
        {
            LoadRemoteInputs();
            LoadRemoteOutputs();
            // The three lists are read as one set. When not connected, all three become empty.
            RemoteUserOutputs = IsConnected ? ReadList<SRemoteUserOutput>("RemoteUserOutputs") : new List<SRemoteUserOutput>();
        }

        public void LoadRemoteInputs()
        {
            RemoteInputs = IsConnected ? (SRemoteSignal[])ReadRecord("RemoteInputs", typeof(SRemoteSignal[])) : new SRemoteSignal[0];
        }

        public void LoadRemoteOutputs()
        {
            RemoteOutputs = IsConnected ? (SRemoteSignal[])ReadRecord("RemoteOutputs", typeof(SRemoteSignal[])) : new SRemoteSignal[0];
        }

        public int SaveRemoteInputs() => WriteRecord("RemoteInputs", RemoteInputs);
        public int SaveRemoteOutputs() => WriteRecord("RemoteOutputs", RemoteOutputs);

        /// <summary>
        /// User output number (1-based) of RemoteUserOutputs.
        /// </summary>
        public int SetRemoteUserOutputInfo(int number, SRemoteUserOutput info)
        {
            // Pads the list with default entries up to number, so number must be at least 1.
            // Setting output 3 on a one-entry list adds two entries and replaces the third.
            while (RemoteUserOutputs.Count < number)
                RemoteUserOutputs.Add(new SRemoteUserOutput());
            RemoteUserOutputs[number - 1] = info;
            // The whole list is rewritten after each change, so the stored count always matches
            // RemoteUserOutputs.
            return WriteRecord("RemoteUserOutputs", RemoteUserOutputs.ToArray());
        }

        public void DeleteRemoteUserOutput(int number)
        {
            // Later outputs move down one number. An out-of-range number leaves the list as it
            // was, but the list is still rewritten.
            if (number >= 1 && number <= RemoteUserOutputs.Count)
                RemoteUserOutputs.RemoveAt(number - 1);
            WriteRecord("RemoteUserOutputs", RemoteUserOutputs.ToArray());
        }

        public int EnableRemoteIO(bool enable) => SetParam("Remote.IO", enable ? "1" : "0");
        public int EnableRemoteEthernet(bool enable) => SetParam("Remote.Ethernet", enable ? "1" : "0");
        public int EnableRemoteRS232(bool enable) => SetParam("Remote.RS232", enable ? "1" : "0");
        public int EnableOP(bool enable) => SetParam("Remote.OP", enable ? "1" : "0");
        public int EnableTP3(bool enable) => SetParam("Remote.TP3", enable ? "1" : "0");

        /// <summary>
        /// Switches the I/O, Ethernet and RS-232 remote channels together and ignores their errors.
        /// OP and TP3 keep their settings.
        /// </summary>
        public void EnableRemoteControl(bool enable)
        {
            EnableRemoteIO(enable);
            EnableRemoteEthernet(enable);
            EnableRemoteRS232(enable);
        }

        public ValueType[] RS232Ports => Ports("RS232Ports", 8);

        public int SetRS232Port(int portNumber, SRS232Port port) => SetPort("RS232Ports", portNumber, port);
        public int SetPCRS232Port(int portNumber, SRS232Port port) => SetPort("PCRS232Ports", portNumber, port);

        /// <summary>
        /// Raises key.Count to at least portNumber, then writes the 1-based port at index
        /// portNumber-1, the layout Ports reads.
        /// </summary>
        private int SetPort(string key, int portNumber, SRS232Port port)
        {
            if (ParamInt(key + ".Count") < portNumber)
                SetParam(key + ".Count", portNumber.ToString(Inv));
            return WriteRecord(key + "." + (portNumber - 1), port);
        }

        /// <summary>
        /// TCPIPPorts reads the keys TCPIPPort1 to TCPIPPort16, so a port written here is listed
        /// only when portNumber is between 1 and 16.
        /// </summary>
        public int SetTCPIPPort(int portNumber, STCPIPPort port) => WriteRecord("TCPIPPort" + portNumber, port);

        /// <summary>
        /// The default assignment of the remote signals to the I/O bits.
        /// </summary>
        private static readonly string[] DefaultRemoteInputs = { "Start", "SelProg1", "SelProg2", "SelProg4", "Stop", "Pause", "Continue", "Reset" };
        private static readonly string[] DefaultRemoteOutputs = { "Ready", "Running", "Paused", "Error", "EStopOn", "SafeguardOn", "SError", "Warning" };

        /// <summary>
        /// Signal i gets bit i and is enabled. In the input defaults, for example, Stop is bit 4
        /// and Reset is bit 7.
        /// </summary>
        private static SRemoteSignal[] DefaultSignals(string[] names)
        {
            SRemoteSignal[] signals = new SRemoteSignal[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                signals[i].Name = names[i];
                signals[i].Bit = i;
                signals[i].Enabled = true;
            }
            return signals;
        }

        public int SetRemoteInputDefaults()
        {
            RemoteInputs = DefaultSignals(DefaultRemoteInputs);
            return SaveRemoteInputs();
        }

        public int SetRemoteOutputDefaults()
        {
            RemoteOutputs = DefaultSignals(DefaultRemoteOutputs);
            return SaveRemoteOutputs();
        }
        public ValueType[] PCRS232Ports => Ports("PCRS232Ports", 8);

        private ValueType[] Ports(string key, int count)
        {
            // The stored ports are read and then padded, so the list always has at least count
            // entries.
            SRS232Port[] ports = IsConnected ? (SRS232Port[])ReadRecord(key, typeof(SRS232Port[])) : new SRS232Port[0];
            ValueType[] r = new ValueType[Math.Max(count, ports.Length)];
            for (int i = 0; i < r.Length; i++)
            {
                // Entries past the stored ones are defaults. Every entry is numbered from 1
                // whatever is stored, so three stored ports give eight entries, with 4 to 8 as
                // numbered defaults.
                SRS232Port p = i < ports.Length ? ports[i] : new SRS232Port();
                p.portNumber = i + 1;
                r[i] = p;
            }
            return r;
        }

        public STCPIPPort[] TCPIPPorts
        {
            get
            {
                // Always sixteen entries, read from TCPIPPort1 to TCPIPPort16.
                STCPIPPort[] ports = new STCPIPPort[16];
                for (int i = 0; i < ports.Length; i++)
                {
                    ports[i] = IsConnected ? (STCPIPPort)ReadRecord("TCPIPPort" + (i + 1), typeof(STCPIPPort)) : new STCPIPPort();
                    // The port numbers listed run from 201 to 216, while the keys run from 1 to
                    // 16.
                    ports[i].portNumber = 201 + i;
                }
                return ports;
            }
        }

        //********** Analog I/O and the I/O summary **********

        private static readonly string[] AnalogRanges = { "0 - 10 V", "-10 - 10 V", "0 - 5 V", "-5 - 5 V", "4 - 20 mA", "0 - 20 mA" };

        /// <summary>
        /// Maps a range index to its text. An index outside the table gives "". Outputs use the
        /// same table.
        /// </summary>
        public string GetAnalogInputRangeText(int range) => range >= 0 && range < AnalogRanges.Length ? AnalogRanges[range] : "";
        public string GetAnalogOutputRangeText(int range) => GetAnalogInputRangeText(range);

        /// <summary>
        /// A table of the installed I/O boards with their input and output bits.
        /// </summary>
        public DataTable CreateIOSummaryTable(object ioConfiguration)
        {
            // ioConfiguration must hold an SIOConfiguration. The cast fails on anything else.
            SIOConfiguration c = (SIOConfiguration)ioConfiguration;
            DataTable table = new DataTable();
            table.Columns.Add("Board", typeof(string));
            table.Columns.Add("User", typeof(string));
            table.Columns.Add("Inputs", typeof(string));
            table.Columns.Add("Outputs", typeof(string));
            // The row order is standard, hand, each expansion board, fieldbus slave, then fieldbus
            // master. extendedOutputs must have at least as many entries as extendedInputs.
            AddSummaryRow(table, CCaptions.GetCaption(2154), c.standardInputs, c.standardOutputs);
            AddSummaryRow(table, "Hand", c.handInputs, c.handOutputs);
            for (int i = 0; i < c.extendedInputs.Length; i++)
                AddSummaryRow(table, "Expansion " + (i + 1), c.extendedInputs[i], c.extendedOutputs[i]);
            AddSummaryRow(table, "Fieldbus slave", c.fbusSlaveInputs, c.fbusSlaveOutputs);
            AddSummaryRow(table, "Fieldbus master", c.fbusMasterInputs, c.fbusMasterOutputs);
            return table;
        }

        private static void AddSummaryRow(DataTable table, string name, SIOPorts inputs, SIOPorts outputs)
        {
            // A board with neither inputs nor outputs installed gets no row, so the table lists
            // only installed boards.
            if (!inputs.installed && !outputs.installed)
                return;
            // Bit ranges appear as "first - last", such as "0 - 23". The User column is always
            // empty, and a side that is not installed shows "".
            table.Rows.Add(name, "",
                inputs.installed ? string.Format("{0} - {1}", inputs.firstBit, inputs.lastBit) : "",
                outputs.installed ? string.Format("{0} - {1}", outputs.firstBit, outputs.lastBit) : "");
        }

        //********** Part feeders **********

        public List<SPartFeeder> PartFeeders { get; private set; } = new List<SPartFeeder>();

        public int SetPartFeederInfo(int feederNumber, SPartFeeder info)
        {
            // Pads the list with numbered default feeders. Setting feeder 2 on an empty list adds
            // feeders 1 and 2, then replaces entry 2 with info.
            while (PartFeeders.Count < feederNumber)
                PartFeeders.Add(new SPartFeeder { FeederNumber = PartFeeders.Count + 1 });
            PartFeeders[feederNumber - 1] = info;
            return WriteRecord("PartFeeders", PartFeeders.ToArray());
        }

        public int SetPartFeederNetwork(int feederNumber, string ipAddress, string ipMask, int port)
        {
            // The three network values are written in order, and the first failure stops the rest.
            int err = SetParam("PF" + feederNumber + ".IPAddress", ipAddress);
            if (err == 0)
                err = SetParam("PF" + feederNumber + ".IPMask", ipMask);
            return err != 0 ? err : SetParam("PF" + feederNumber + ".Port", port.ToString(Inv));
        }

        public int ConnectPartFeeder(int feederNumber) => SetParam("PF" + feederNumber + ".Connected", "1");
        public int DisconnectPartFeeder(int feederNumber) => SetParam("PF" + feederNumber + ".Connected", "0");
        /// <summary>
        /// Reads the cached PartFeeders list, not the controller. An unknown feeder number gives 0.
        /// </summary>
        public int GetPartFeederModel(int feederNumber) => feederNumber >= 1 && feederNumber <= PartFeeders.Count ? (int)PartFeeders[feederNumber - 1].Model : 0;
        public string GetPartFeederModelName(EPartFeederModel model) => model.ToString();
        public int GetPartFeederInitFreqs(int feederNumber, ref SPartFeedFreqInfo info) => GetRecord("PF" + feederNumber + ".Freqs", ref info);
        public int SetPartFeederBacklightBrightness(int feederNumber, int brightness) => SetParam("PF" + feederNumber + ".Brightness", brightness.ToString(Inv));
        public int SetPartFeederBacklightStatus(int feederNumber, bool on) => SetParam("PF" + feederNumber + ".Backlight", on ? "1" : "0");

        public int SetPartFeederHopperStatus(int feederNumber, bool on, int time)
        {
            // The hopper time is written only after the on/off state was stored.
            int err = SetParam("PF" + feederNumber + ".Hopper", on ? "1" : "0");
            return err != 0 ? err : SetParam("PF" + feederNumber + ".HopperTime", time.ToString(Inv));
        }

        //********** Health and alarms **********

        public string GetAlarmStatusName(EAlarmStatus status) => status.ToString();
        public string GetRobotPartName(SolneLinPartType part) => part.ToString();

        public int GetAlarmInfo(int alarmNumber, ref SAlarmInfo info)
        {
            // AlarmNumber is set even when the read failed, so the returned record always carries
            // the number that was asked for.
            int err = GetRecord("Alarm" + alarmNumber, ref info);
            info.AlarmNumber = alarmNumber;
            return err;
        }

        public int SetAlarmInfo(int alarmNumber, SAlarmInfo info)
        {
            // AlarmStatusChanged is raised only after a successful write.
            int err = WriteRecord("Alarm" + alarmNumber, info);
            if (err == 0)
                AlarmStatusChanged?.Invoke(this, new AlarmStatusChangedEventArgs { AlarmNumber = alarmNumber, AlarmStatus = info.Status });
            return err;
        }

        public void GetAllAlarmInfo(ref SAlarmInfo[] alarmInfo)
        {
            // Alarms are numbered from 1 to Alarm.Count. Each array element is filled in place,
            // and read errors are not reported.
            int count = ParamInt("Alarm.Count");
            alarmInfo = new SAlarmInfo[count];
            for (int i = 0; i < count; i++)
                GetAlarmInfo(i + 1, ref alarmInfo[i]);
        }

        public int GetAllControllerHealthInfo(ref SControllerHealthInfo[] info) => GetRecord("Health.Controller", ref info);

        public int SetControllerHealthInfo(EControllerPartType part, SControllerHealthInfo info)
        {
            SControllerHealthInfo[] all = null;
            // Changing one part rewrites the whole health array, so the current array is read
            // first.
            int err = GetAllControllerHealthInfo(ref all);
            if (err != 0)
                return err;
            // The array grows to hold the part's index. With 3 entries and part 5, it becomes 6
            // long, and entries 3 and 4 are defaults.
            if (all.Length <= (int)part)
                Array.Resize(ref all, (int)part + 1);
            all[(int)part] = info;
            err = WriteRecord("Health.Controller", all);
            if (err == 0)
                ControllerHealthChanged?.Invoke(this, new ControllerHealthChangedEventArgs { HealthInfo = info });
            return err;
        }

        public int ResetControllerHealthWarning(EControllerPartType part)
        {
            int err = SetParam("Health.Controller.Warning" + (int)part, "0");
            if (err == 0)
                ControllerWarningClear?.Invoke(this, new ControllerWarningClearEventArgs { PartType = part });
            return err;
        }

        public int GetAllRobotHealthInfo(int robotNumber, ref SRobotJointHealthInfo[] info) => GetRecord("Health.R" + robotNumber, ref info);

        public int SetRobotHealthInfo(int robotNumber, int joint, SolneLinPartType part, SRobotHealthInfo info)
        {
            SRobotJointHealthInfo[] all = null;
            // Joints are 1-based. Joint n is entry n-1, and the array grows to joint entries when
            // it is shorter.
            int err = GetAllRobotHealthInfo(robotNumber, ref all);
            if (err != 0)
                return err;
            if (all.Length < joint)
                Array.Resize(ref all, joint);
            // The joint entry is changed in a copy and then stored back at the same index, so the
            // change reaches the array even when the entry type is a struct. A part type not
            // listed leaves the joint as it was, but the array is still written.
            SRobotJointHealthInfo j = all[joint - 1];
            switch (part)
            {
                case SolneLinPartType.Battery: j.Battery = info; break;
                case SolneLinPartType.Motor: j.Motor = info; break;
                case SolneLinPartType.Gear: j.Gear = info; break;
                case SolneLinPartType.TimingBelt: j.Belt = info; break;
                case SolneLinPartType.BallScrewSpline: j.Ballspline = info; break;
                case SolneLinPartType.Grease: j.Grease = info; break;
            }
            all[joint - 1] = j;
            err = WriteRecord("Health.R" + robotNumber, all);
            if (err == 0)
                RobotHealthChanged?.Invoke(this, new RobotHealthChangedEventArgs { RobotNumber = robotNumber, JointNumber = joint, HealthInfo = info });
            return err;
        }

        public int ResetRobotHealthWarning(int robotNumber, int joint, SolneLinPartType part)
        {
            // The warning key holds the joint and the part's integer value. The event is raised
            // only when the reset was stored.
            int err = SetParam("Health.R" + robotNumber + ".Warning" + joint + "." + (int)part, "0");
            if (err == 0)
                RobotWarningClear?.Invoke(this, new RobotWarningClearEventArgs { RobotNumber = robotNumber, JointNumber = joint, PartType = part });
            return err;
        }

        //********** Controller settings **********

        public int GetPassword(int index, ref string password)
        {
            // The password is read before the connection check, and the check's result is
            // returned.
            password = Param("Password" + index);
            return CheckConnected();
        }

        public int SetPassword(int index, string password) => SetParam("Password" + index, password);

        public void GetDateTime(ref string dateTime)
        {
            // Gives the PC's current local time in invariant format, not the controller's time.
            dateTime = DateTime.Now.ToString(Inv);
        }

        public void GetUSBSpeed(ref int speed)
        {
            speed = ParamInt("USBSpeed");
        }

        public int SetUSBSpeed(int speed) => SetParam("USBSpeed", speed.ToString(Inv));

        public void GetIPAddressAndMask(ref string ipAddress, ref string ipMask)
        {
            ipAddress = Param("IPAddress");
            ipMask = Param("IPMask");
        }

        public int SetIPAddressAndMask(string ipAddress, string ipMask, int flags)
        {
            // The mask is written only after the address was stored. flags is not used by this
            // method.
            int err = SetParam("IPAddress", ipAddress);
            return err != 0 ? err : SetParam("IPMask", ipMask);
        }

        public void GetGateway(ref string gateway)
        {
            gateway = Param("Gateway");
        }

        public int SetGateway(string gateway) => SetParam("Gateway", gateway);

        public void GetIncludeProjectInStatus(ref int include)
        {
            include = ParamInt("IncludeProjectInStatus");
        }

        public int SetIncludeProjectInStatus(int include) => SetParam("IncludeProjectInStatus", include.ToString(Inv));

        public int GetVirtualSettings(ref int setting1, ref int setting2)
        {
            setting1 = ParamInt("Virtual.Setting1");
            setting2 = ParamInt("Virtual.Setting2");
            return CheckConnected();
        }

        public int SaveVirtualSettings(int setting1, int setting2)
        {
            int err = SetParam("Virtual.Setting1", setting1.ToString(Inv));
            return err != 0 ? err : SetParam("Virtual.Setting2", setting2.ToString(Inv));
        }

        /// <summary>
        /// The option flags the controller holds, one per option key index; licences are entered
        /// through COptions.
        /// </summary>
        public int GetSoftwareOptions(ref int optionsLen, ref int[] options)
        {
            int err = GetRecord("SoftwareOptions", ref options);
            // The length is 0 when nothing could be read.
            optionsLen = options == null ? 0 : options.Length;
            return err;
        }

        public int SetSoftwareOptions(int[] options) => WriteRecord("SoftwareOptions", options);

        /// <summary>
        /// Passes the options of the USB key to the controller for this session.
        /// </summary>
        public void SetTempSoftwareOptions()
        {
            int[] options = null;
            int len = 0;
            // Copies the stored options to TempSoftwareOptions. When the read fails, nothing is
            // written.
            if (GetSoftwareOptions(ref len, ref options) == 0)
                WriteRecord("TempSoftwareOptions", options);
        }

        /// <summary>
        /// Restarts the controller: tasks stop, errors clear, the IDE reads its state again.
        /// </summary>
        public int ResetController(bool inProgramMode)
        {
            int err = CheckConnected();
            if (err != 0)
                return err;
            // The tasks are stopped before RESET is sent to the current robot.
            StopAllTasks(EStopType.StopAll);
            string reply = null;
            err = ExecSPELCmd(AppMain.Robots.CurrRobotNum, "RESET", ref reply, true, false, false, 10000);
            // The controller state is read again whether RESET succeeded or not. Program mode is
            // set only after a successful reset.
            ReadControllerState();
            if (err == 0 && inProgramMode)
                err = SetOperationMode(EOperationMode.Program);
            return err;
        }

        public int LoadConveyorConfig() => CheckConnected();

        /// <summary>
        /// A GUI Builder form of a task was closed, or an input or message box of a task answered:
        /// the answer goes to the waiting task.
        /// </summary>
        public void SetFormClosed(int task, string formName, int result, int errCode)
        {
            // The reply is one comma-separated text. Task 2 closing form "Main" with result 1 and
            // error 0 writes Task2.FormClosed as "Main,1,0".
            SetParam("Task" + task + ".FormClosed", formName + "," + result + "," + errCode);
        }

        public void SetInputBoxComplete(int task, string input, int result)
        {
            // The input comes last, so any commas it contains follow the result.
            SetParam("Task" + task + ".InputBox", result + "," + input);
        }

        public void SetMsgBoxComplete(int task, int result, int errCode)
        {
            SetParam("Task" + task + ".MsgBox", result + "," + errCode);
        }

        //********** Files and the project on the controller **********

        private const string ProjectFolder = @"\Mounted Volume\Project\";

        /// <summary>
        /// Files of the PC project the controller asks to be sent again.
        /// </summary>
        public List<SFileToUpdate> FilesToUpdate { get; private set; } = new List<SFileToUpdate>();

        /// <summary>
        /// The controller keeps only the object files a project needs.
        /// </summary>
        public bool MinObjFiles => ParamInt("MinObjFiles") != 0;

        /// <summary>
        /// Sends a PC file to the controller. With onlyIfNewer the file is sent only when it is newer
        /// than the controller's copy; sent tells whether it was.
        /// </summary>
        public int ImportFile(string pcPath, string controllerPath, bool onlyIfNewer, ref bool sent)
        {
            // sent starts false and is true only after a successful write, so a skipped or failed
            // import leaves it false.
            sent = false;
            int err = CheckConnected();
            if (err != 0)
                return err;
            if (!File.Exists(pcPath))
                return WBPControllerClass.ErrFileNotFound;
            if (onlyIfNewer)
            {
                int exists = 0, size = 0;
                DateTime modified = DateTime.MinValue;
                SpelIF.SpelFileInfo(controllerPath, ref exists, ref size, ref modified);
                // The file is skipped only when the controller copy exists and its time is at
                // least the PC file's last write time. Errors from the info call are not checked.
                if (exists != 0 && modified >= File.GetLastWriteTime(pcPath))
                    return 0;
            }
            err = SpelIF.SpelFileWrite(controllerPath, File.ReadAllBytes(pcPath));
            sent = err == 0;
            return err;
        }

        /// <summary>
        /// Copies a controller file to the PC.
        /// </summary>
        public int ExportFile(string controllerPath, string pcPath)
        {
            int err = CheckConnected();
            if (err != 0)
                return err;
            object data = null;
            err = SpelIF.SpelFileRead(controllerPath, ref data);
            if (err == 0)
                File.WriteAllBytes(pcPath, (byte[])data);
            return err;
        }

        public int ExportProjectFile(string fileName, string pcFolder)
        {
            // The controller path is always in the project folder. The PC copy takes the same file
            // name inside pcFolder.
            return ExportFile(ProjectFolder + fileName, Path.Combine(pcFolder, fileName));
        }

        public int GetEnumFiles(string controllerFolder, string pattern, ref string[] files)
        {
            int err = CheckConnected();
            if (err != 0)
                return err;
            object names = null;
            err = SpelIF.SpelFileList(controllerFolder, pattern, ref names);
            // files takes whatever list SpelIF returned, which can be null.
            files = (string[])names;
            return err;
        }

        public int GetSpelFileInfo(string controllerPath, ref ValueType fileInfo)
        {
            int err = CheckConnected();
            if (err != 0)
                return err;
            int exists = 0, size = 0;
            DateTime modified = DateTime.MinValue;
            err = SpelIF.SpelFileInfo(controllerPath, ref exists, ref size, ref modified);
            // The file info is boxed into the ValueType argument. exists is true for any non-zero
            // value.
            fileInfo = new SSpelFileInfo { exists = exists != 0, size = size, modified = modified };
            return err;
        }

        public void GetProjectNameAndGUID(ref string name, ref string guid)
        {
            name = Param("Project.Name");
            guid = Param("Project.GUID");
        }

        /// <summary>
        /// Writes the name and GUID of the project sent to the controller, which
        /// IsProjectSameAsPCProject compares with the project open on the PC.
        /// </summary>
        public int SetProjectNameAndGUID(string name, string guid)
        {
            int err = SetParam("Project.Name", name);
            return err != 0 ? err : SetParam("Project.GUID", guid);
        }

        public int OpenProject() => SetParam("Project.Open", "1");
        public int CloseProject() => SetParam("Project.Open", "0");

        /// <summary>
        /// True when the controller holds the project open on the PC.
        /// </summary>
        public bool IsProjectSameAsPCProject()
        {
            CProject project = AppMain.Project;
            if (!IsConnected || project == null || !project.IsOpen)
                return false;
            // The names are compared without regard to case, while the GUIDs must match exactly. A
            // project without a GUID matches an empty stored GUID.
            return string.Compare(Param("Project.Name"), project.Name, true, Inv) == 0 && Param("Project.GUID") == (project.GUID ?? "");
        }

        /// <summary>
        /// After a connection: a controller that holds another project than the PC needs the
        /// project built again before it runs.
        /// </summary>
        public void UpdateProjectStatus()
        {
            CProject project = AppMain.Project;
            // Only an open PC project whose name or GUID differs from the controller's is marked
            // as needing a build.
            if (project != null && project.IsOpen && !IsProjectSameAsPCProject())
                project.NeedBuild();
        }

        /// <summary>
        /// Name of a backup folder of this controller: its name and the time.
        /// </summary>
        public string GetDefaultBackupFolder()
        {
            // The name is "B_" followed by the controller name, "_" and the time as
            // yyyy-MM-dd_HHmmss. Two calls within the same second give the same name.
            return string.Format("B_{0}_{1}", GetName(), DateTime.Now.ToString("yyyy-MM-dd_HHmmss", Inv));
        }

        /// <summary>
        /// Saves everything the controller holds into a folder of the PC.
        /// </summary>
        public int BackupSystem(string folder)
        {
            int err = CheckConnected();
            return err != 0 ? err : SpelIF.SpelBackup(folder);
        }

        /// <summary>
        /// Restores the chosen parts of a backup: the project, the robots' settings, their
        /// maintenance data, the vision configuration, the security settings and the force sensor
        /// interfaces.
        /// </summary>
        public int RestoreSystem(string folder, bool project, bool robot, bool robotMaint, bool vision, bool security, bool forceIF)
        {
            int err = CheckConnected();
            if (err != 0)
                return err;
            // Each chosen part sets one bit: project 1, robot 2, maintenance 4, vision 8, security
            // 16 and force sensor interfaces 32. For example, project plus vision gives 9.
            int parts = (project ? 1 : 0) | (robot ? 2 : 0) | (robotMaint ? 4 : 0) | (vision ? 8 : 0) | (security ? 16 : 0) | (forceIF ? 32 : 0);
            err = SpelIF.SpelRestore(folder, parts);
            // The controller state is read again only when the restore succeeded.
            if (err == 0)
                ReadControllerState();
            return err;
        }

        /// <summary>
        /// Loads a firmware file into the controller.
        /// </summary>
        public int ImportOS(string path)
        {
            int err = CheckConnected();
            // true tells SpelFirmware to load the file into the controller. ExportOS passes false
            // to save the firmware to path.
            return err != 0 ? err : SpelIF.SpelFirmware(path, true);
        }

        /// <summary>
        /// Saves the controller's firmware to a file.
        /// </summary>
        public int ExportOS(string path)
        {
            int err = CheckConnected();
            return err != 0 ? err : SpelIF.SpelFirmware(path, false);
        }

        /// <summary>
        /// Backs up the controller's settings before a change of its configuration.
        /// </summary>
        public void CreateBackup()
        {
            // The folder name is appended to AppBackupPath as it is, so that path must end with a
            // separator. The backup result is not checked.
            if (IsConnected)
                SpelIF.SpelBackup(ecCore.AppBackupPath + GetDefaultBackupFolder());
        }

        /// <summary>
        /// Shows a saved status of a controller (a backup folder) as this controller: its
        /// configuration, I/O and remote signals are read from there.
        /// </summary>
        public void LoadStatus(string statusFolder)
        {
            // SpelIF is created on first use, so a status can be shown before any connection was
            // made.
            if (SpelIF == null)
                Initialize();
            string name = "", mac = "";
            // The connected flag follows whether the status folder could be opened. The name and
            // MAC returned with it are not kept. The I/O configuration and remote signals are then
            // read from that folder.
            m_connected = SpelIF.SpelConnectStatus(statusFolder, ref name, ref mac) == 0;
            LoadIOConfiguration();
            InitRemoteSignals();
        }

        /// <summary>
        /// Writes the error history of the controller to a text file on the PC.
        /// </summary>
        public int ExportErrorHistory(string path)
        {
            int err = CheckConnected();
            if (err != 0)
                return err;
            // The history is stored as one text parameter and written to the file as it is. Once
            // connected, the result is always 0.
            File.WriteAllText(path, Param("ErrorHistory"));
            return 0;
        }
    }
}

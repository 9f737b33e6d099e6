/*
 * Keeps a list of force sensors and their hardware configuration, stored on disk in
 * force\ForceHWConfig.dat under AppDriveAndPath. Initialize loads that file through Load and
 * initializes each sensor; SetConfig replaces the settings from newline-separated text,
 * re-initializes the sensors and writes the file back through Save. Sensors are not removed from
 * the list but flagged Deleted, so list positions are reused. The per-sensor methods take a
 * 1-based sensor number and hold m_forceMutex around each hardware call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using beldaNor;

namespace ProcessServer
{
    class CForceSensors
    {
        /// <summary>
        /// Prefix joined directly to "force", so it needs its trailing separator: "C:\App\" gives
        /// "C:\App\force\ForceHWConfig.dat". The empty default makes the path relative to the
        /// current directory.
        /// </summary>
        private string m_appDriveAndPath;
        /// <summary>
        /// Holds every sensor ever created, including entries flagged Deleted; positions match the
        /// SensorN sections of the file.
        /// </summary>
        private List<ForceSensingIF> m_forceSensors;
        /// <summary>
        /// Unnamed mutex, so it only serializes threads of this process; the thread that waits must
        /// be the one that releases it, or ReleaseMutex throws.
        /// </summary>
        private Mutex m_forceMutex;

        public CForceSensors()
        {
            m_forceSensors = new List<ForceSensingIF>();
            m_forceMutex = new Mutex();
            m_appDriveAndPath = "";
       }
        public string AppDriveAndPath
        {
            get { return m_appDriveAndPath; }
            set { m_appDriveAndPath = value; }
        }
        /// <summary>
        /// Counts Deleted entries too, so it is the upper bound for sensor numbers, not the number
        /// of configured sensors.
        /// </summary>
        public int Count
        {
            get { return m_forceSensors.Count; }
        }
        /// <summary>
        /// The attribute gives the indexer the name "Sensors" in compiled metadata. Unlike the
        /// methods below, the index here is 0-based.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Sensors")]
        public ForceSensingIF this[int index]
        {
            get { return m_forceSensors[index]; }
        }

        /// <summary>
        /// Converts the 1-based number to a list index and returns the sensor's own result; any
        /// number outside 1..Count returns 7950 without touching the mutex.
        /// </summary>
        public int Calibrate(int sensorNumber)
        {
            int retVal = CErrors.ERROR_OK;

            if ((sensorNumber >= 1) && (sensorNumber <= m_forceSensors.Count))
            {
                --sensorNumber;
                
                try
                {
                    WaitForceMutex();
                    retVal = m_forceSensors[sensorNumber].Calibrate();
                
                }
                finally
                {
                    // In finally so the mutex is released even when the sensor call throws.
                    m_forceMutex.ReleaseMutex();
                }
                return retVal;
            }
            else
            {
                return 7950;
            }
        }

        /// <summary>
        /// The sensor's answer goes into status and hasTrigger; the return value is ERROR_OK
        /// whenever the number is in range.
        /// </summary>
        public int CheckTrigger(int sensorNumber, ref bool status, ref bool hasTrigger)
        {
            int retVal = CErrors.ERROR_OK;

            if ((sensorNumber >= 1) && (sensorNumber <= m_forceSensors.Count))
            {
                --sensorNumber;

                try
                {
                    WaitForceMutex();
                    status = m_forceSensors[sensorNumber].CheckTrigger(ref hasTrigger);
                }
                finally
                {
                    m_forceMutex.ReleaseMutex();
                }
                return retVal;
            }
            else
            {
                return 7950;
            }
        }

        public int ClearTrigger(int sensorNumber)
        {
            int retVal = CErrors.ERROR_OK;

            if ((sensorNumber >= 1) && (sensorNumber <= m_forceSensors.Count))
            {
                --sensorNumber;

                try
                {
                    WaitForceMutex();
                    retVal = m_forceSensors[sensorNumber].ClearTrigger();
                }
                finally
                {
                    m_forceMutex.ReleaseMutex();
                }
                return retVal;
            }
            else
            {
                return 7950;
            }
        }


        /// <summary>
        /// Builds one newline-terminated, comma-separated line of 12 fields for each sensor not
        /// flagged Deleted, in list order; with none it leaves data empty. Always returns 0 and
        /// takes no mutex.
        /// </summary>
        public int GetConfig(ref string data)
        {
            ForceSensingIF sensor;

            data = "";

            for (int i = 0; i < m_forceSensors.Count; ++i)
            {
                sensor = m_forceSensors[i];
                if (!sensor.Deleted)
                {
                    // NIDevice, CalFile, ForceUnits, TorqueUnits, max forces, max torques, TempCompAvailable, TempCompEnabled
                    data += string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11}\n", sensor.NIDevice, sensor.CalFile,
                    sensor.ForceUnits, sensor.TorqueUnits, sensor.get_MaxForce(0), sensor.get_MaxForce(1),
                    sensor.get_MaxForce(2), sensor[3], sensor[4], sensor[5],
                    sensor.TempCompAvailable, sensor.TempCompEnabled);
                }
            }
            return 0;
        }

        /// <summary>
        /// axis is passed to the sensor unchecked. data is written only on success, formatted with
        /// the current culture, and keeps its old value otherwise.
        /// </summary>
        public int GetForce(int sensorNumber, int axis, ref string data)
        {
            int retVal = CErrors.ERROR_OK;
            double force = 0;

            if ((sensorNumber >= 1) && (sensorNumber <= m_forceSensors.Count))
            {
                --sensorNumber;

                try
                {

                    WaitForceMutex();
                    retVal = m_forceSensors[sensorNumber].GetForce(axis, ref force);
                    if (retVal == CErrors.ERROR_OK)
                        data = force.ToString();
                }
                finally
                {
                    m_forceMutex.ReleaseMutex();
                }
                return retVal;
            }
            else
            {
                return 7950;
            }
        }

        public int GetForces(int sensorNumber, ref string data)
        {
            int retVal = CErrors.ERROR_OK;
            double[] forces;

            // Six slots, one per value that the sensor fills and that the format below joins with
            // commas.
            forces =new double[6];

            if ((sensorNumber >= 1) && (sensorNumber <= m_forceSensors.Count))
            {
                --sensorNumber;
               
                try
                {

                    WaitForceMutex();
                    retVal = m_forceSensors[sensorNumber].GetForces(forces);
                    if (retVal == CErrors.ERROR_OK)
                        data = string.Format("{0},{1},{2},{3},{4},{5}", forces[0], forces[1], forces[2], forces[3], forces[4], forces[5]);
                }
                finally
                {
                    m_forceMutex.ReleaseMutex();
                }
                return retVal;
            }
            else
            {
                return 7950;
            }
        }

        /// <summary>
        /// Calls Initialize on every list entry, including ones Load left flagged Deleted, ignores
        /// their results and always returns ERROR_OK.
        /// </summary>
        public int Initialize()
        {

            Load();
            for (int i = 0; i < m_forceSensors.Count; ++i)
            {
                m_forceSensors[i].Initialize();
            }

            return CErrors.ERROR_OK;
        }

        /// <summary>
        /// Each non-empty line configures the sensor at the same position: with three sensors and
        /// two lines, sensors 1 and 2 are reused and sensor 3 stays Deleted; with four lines a new
        /// ForceSensingATI is appended for the fourth.
        /// </summary>
        public int SetConfig(string data)
        {
            ForceSensingIF sensor = null;
            int retVal = 0;
            string[] items;

            for (int i = 0; i < m_forceSensors.Count; ++i)
            {
                // Every sensor is shut down and flagged Deleted first; only those named by a line
                // are revived below.
                m_forceSensors[i].Shutdown();
                m_forceSensors[i].Deleted = true;
            }
            
            string[] lines = data.Split(new char[]{ '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // NIDevice, CalFile, ForceUnits, TorqueUnits, TempCompEnabled for each sensor
            for (int i = 0; i < lines.Length; ++i)
            {

                if (i < m_forceSensors.Count)
                {
                    sensor = m_forceSensors[i];
                }
                else
                {
                    try
                    {
                        sensor = new ForceSensingATI();
                    }
                    catch (Exception ex)
                    {
                        // display the error
                        Utils.MsgBox(string.Format(CCaptions.GetCaption(3791), i + 1, ex.Message),
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxOptions.ServiceNotification);
                        // Stops at the first sensor that cannot be created; sensors already set up
                        // in this call stay initialized but nothing is saved.
                        return 7953;
                    }
                    m_forceSensors.Add(sensor);
                }
                sensor.Deleted = false;
                // A line needs at least five fields; fewer throws IndexOutOfRangeException, and
                // items[4] must parse as a bool or bool.Parse throws.
                items = lines[i].Split(new char[]{','});
                sensor.NIDevice = items[0];
                sensor.CalFile = items[1];
                sensor.ForceUnits = items[2];
                sensor.TorqueUnits = items[3];
                sensor.TempCompEnabled = bool.Parse(items[4]);

                retVal = sensor.Initialize();
                if (retVal != CErrors.ERROR_OK)
                {
                    // Later lines are not applied, and because retVal is not ERROR_OK the file on
                    // disk keeps its previous contents.
                    break;
                }
            }

            if (retVal == CErrors.ERROR_OK)
            {
                Save();
            }

            return retVal;
        }

        /// <summary>
        /// Axis must be 1..6 (7951 otherwise); unlike the other sensor calls this one does not take
        /// the mutex.
        /// </summary>
        public int SetTrigger(int sensorNumber, int axis, double threshold, int compareType)
        {
            if ((sensorNumber >= 1) && (sensorNumber <= m_forceSensors.Count))
            {
                if ((axis > 0) && (axis <= 6))
                {
                    return m_forceSensors[sensorNumber - 1].SetTrigger(axis, threshold, compareType);
                }
                else
                {
                    return 7951;
                }
            }
            else
            {
                return 7950;
            }
        }

        /// <summary>
        /// Load Force Sensor Configurations from disk file
        /// </summary>
        private void Load()
        {
            // clear old data
            ForceSensingIF device;
            int i;

            // Existing entries are shut down and flagged Deleted; those within the file's count
            // are revived and overwritten below.
            for (i = 0; i < m_forceSensors.Count; ++i)
            {
                m_forceSensors[i].Shutdown();
                m_forceSensors[i].Deleted = true;
            }

            CWBCommon env = new CWBCommon();

            string subSection;
            string forcePath = m_appDriveAndPath + "force";
            if (!System.IO.Directory.Exists(forcePath))
                System.IO.Directory.CreateDirectory(forcePath);

            string envFile = m_appDriveAndPath + @"force\ForceHWConfig.dat";
            if (System.IO.File.Exists(envFile))
            {
                if (env.EnvOpenFile(envFile))
                {

                    int numOfForceSensors = env.EnvGetValue("NumOfForceSensors", 0);

                    string niDevice = null;
                    string calFile = null;


                    string forceUnits = null;
                    string torqueUnits = null;

                    // Sections are 1-based ("Sensor1/", "Sensor2/", ...); entries beyond the
                    // current list are created and appended.
                    for (i = 1; i <= numOfForceSensors; ++i)
                    {
                        subSection = string.Concat("Sensor", i.ToString(), "/");
                        if (i <= m_forceSensors.Count)
                        {
                            device = m_forceSensors[i - 1];
                        }
                        else
                        {
                            device = new ForceSensingATI();
                            m_forceSensors.Add(device);
                        }


                        device.SensorNumber = i;

                        // The ref locals keep their last value between iterations; NIDevice
                        // defaults to "dev1", the others to empty strings.
                        env.EnvGetValue(subSection + "NIDevice", "dev1", ref niDevice);
                        device.NIDevice = niDevice;

                        env.EnvGetValue(subSection + "CalFile", "", ref calFile);
                        device.CalFile = calFile;

                        env.EnvGetValue(subSection + "ForceUnits", "", ref forceUnits);
                        device.ForceUnits = forceUnits;

                        env.EnvGetValue(subSection + "TorqueUnits", "", ref torqueUnits);
                        device.TorqueUnits = torqueUnits;
                        device.Deleted = false;

                    }
                    env.EnvCloseFile();
                }
            }
        }

        /// <summary>
        /// Counterpart of WaitForceMutex; it must run on the thread that waited.
        /// </summary>
        private void ReleaseForceMutex()
        {
            m_forceMutex.ReleaseMutex();
        }

        /// <summary>
        /// Save configuration file to disk
        /// </summary>
        private void Save()
        {

            CWBCommon env = new CWBCommon();

            int i;

            string envFile = m_appDriveAndPath + @"force\ForceHWConfig.dat";

            // clear any existing file
            if (System.IO.File.Exists(envFile))
                System.IO.File.Delete(envFile);

            if (env.EnvOpenFile(envFile))
            { //write to file

                int numOfForceSensors = 0;
                for (i = 0; i < m_forceSensors.Count; ++i)
                {
                    if (m_forceSensors[i].Deleted == false) ++numOfForceSensors;
                }
                
                env.EnvSetValue("NumOfForceSensors", numOfForceSensors);

                string subSection;
                ForceSensingIF device;

                // Writes sections for the first numOfForceSensors list positions, using the same
                // four keys that Load reads.
                for (i = 1; i <= numOfForceSensors; ++i)
                {
                    subSection = string.Concat("Sensor", i.ToString(), "/");
                    device = m_forceSensors[i - 1];
                    
                    env.EnvSetValue(subSection + "NIDevice", device.NIDevice);
                    env.EnvSetValue(subSection + "CalFile", device.CalFile);
                    env.EnvSetValue(subSection + "ForceUnits", device.ForceUnits);
                    env.EnvSetValue(subSection + "TorqueUnits", device.TorqueUnits);
                }

                env.EnvFlushFile();
                env.EnvCloseFile();
            }
        }

        /// <summary>
        /// Blocks with no timeout until the mutex is free; the return value is always ERROR_OK.
        /// </summary>
        private int WaitForceMutex()
        {
            m_forceMutex.WaitOne();
            return CErrors.ERROR_OK;
        }

    }
}

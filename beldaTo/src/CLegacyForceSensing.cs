/*
 * Manages a list of force sensors whose configuration is held by the server behind
 * AppMain.ServerIF, and owns at most one monitor form. Load rebuilds the local list from the
 * server's config text, with one line per sensor and comma-separated fields. Save serializes the
 * list, sends it back and, on success, reloads it. Callers see 1-based sensor numbers, which the
 * indexer, DeleteSensor and the current-sensor properties convert by subtracting one. Calibration,
 * trigger, force reading and scan calls go straight to the server and return its integer status,
 * where Initialize and Save treat 0 as success.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo
{
    internal class CLegacyForceSensing
    {
        public ecCore AppMain;
        public bool Enabled;
        /// <summary>
        /// A 1-based sensor number; ForceUnits, TorqueUnits, get_MaxForces and get_MaxTorques read
        /// entry m_currSensor - 1, so it must be between 1 and the sensor count before they are
        /// used.
        /// </summary>
        private int m_currSensor;
        private List<CLegacyForceSensor> m_forceSensors;
        private frmLegacyForceMonitor m_frmForceMonitor;
        /// <summary>
        /// Set to 2 in the constructor and only exposed read-only through MaxSensors.
        /// </summary>
        private int m_maxSensors;

        public CLegacyForceSensing(ecCore appMain)
        {
            AppMain = appMain;
            m_frmForceMonitor = null;
            m_forceSensors = new List<CLegacyForceSensor>();
            m_maxSensors = 2;
            // When false, StartScan and StopScan return 0 without calling the server.
            Enabled = AppMain.FirstSession;
        }

        public int CurrSensor
        {
            get
            {
                return m_currSensor;
            }
            set
            {
                m_currSensor = value;
                // The value is stored and forwarded to the server without a range check.
                AppMain.ServerIF.SetFSCurrSensor(value);
                return;
            }
        }

        public string ForceUnits
        {
            get
            {
                return m_forceSensors[m_currSensor - 1].ForceUnits;
            }
        }

        public Double get_MaxForces(int index)
        {
            return (Double)m_forceSensors[m_currSensor - 1].MaxForces[index];
        }

        public double get_MaxTorques(int index)
        {
            return (Double)m_forceSensors[m_currSensor - 1].MaxTorques[index];
        }

        public int MaxSensors
        {
            get
            {
                return m_maxSensors;
            }
        }

        /// <summary>
        /// 1-based: this[1] returns m_forceSensors[0].
        /// </summary>
        public CLegacyForceSensor this[int index]
        {
            get
            {
                return m_forceSensors[index - 1];
            }
        }

        /// <summary>
        /// Returns the live list, so callers that change it change this object's state.
        /// </summary>
        public List<CLegacyForceSensor> Sensors
        {
            get
            {
                return m_forceSensors;
            }
        }

        public string TorqueUnits
        {
            get
            {
                return m_forceSensors[m_currSensor - 1].TorqueUnits;
            }
        }



        /// <summary>
        /// The device name comes from the count before adding, so with two sensors the new one is
        /// "dev3". The sensor is only added locally until Save sends the list to the server.
        /// </summary>
        public CLegacyForceSensor AddSensor()
        {
            CLegacyForceSensor sensor = new CLegacyForceSensor();
            sensor.NIDAQDevice = string.Format("dev{0}", (int)(m_forceSensors.Count + 1));
            sensor.CalFile = "";
            m_forceSensors.Add(sensor);
            return sensor;
        }

        public int Calibrate()
        {
            return (int)AppMain.ServerIF.CalibrateForceSensor();
        }


        public int ClearTrigger()
        {
            return (int)AppMain.ServerIF.ClearFSTrigger();
        }

        /// <summary>
        /// The reference is kept after closing; only SetMonitorClosed clears it.
        /// </summary>
        public void CloseMonitor()
        {
            frmLegacyForceMonitor tempform = m_frmForceMonitor;
            if (tempform != null)
            {
                tempform.Close();
            }
        }

        /// <summary>
        /// An out-of-range number removes nothing, but Save still runs, so the server config is
        /// rewritten and the list reloaded either way.
        /// </summary>
        public void DeleteSensor(int sensorNumber)
        {
            int index1 = (int)(sensorNumber - 1);
            if ((index1 >= 0) && (index1 < m_forceSensors.Count))
            {
                IDisposable disposable1 = m_forceSensors[index1] as IDisposable;
                if (disposable1 != null)
                {
                    disposable1.Dispose();
                }
                m_forceSensors.RemoveAt(index1);
            }
            Save();
        }

        public int GetForces(double[] fvalues)
        {
            return AppMain.ServerIF.GetForces(fvalues);
        }

        /// <summary>
        /// Load runs only when server initialization returns 0; otherwise that code is returned and
        /// the list is left as it was.
        /// </summary>
        public int Initialize()
        {
            int result = AppMain.ServerIF.InitForceSensing();
            if (result == 0)
            {
                result = Load();
            }
            return result;
        }

        public int Load()
        {
            CLegacyForceSensor sensor;
            string[] fields, lines;
            int index;
            char[] fieldSeparators;
            int result;
            IDisposable disposable;
            char[] lineSeparators;
            string config = null;
            lineSeparators = new char[] { '\n' };
            index = 0;
            // Existing sensors are disposed before the list is cleared, because Load replaces
            // every sensor object.
            if (0 < m_forceSensors.Count)
            {
                do
                {
                    disposable = m_forceSensors[index] as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                    index += 1;
                } while (index < m_forceSensors.Count);
            }
            m_forceSensors.Clear();
            // On a nonzero result or an empty config, the list stays empty and the server's result
            // is returned.
            result = AppMain.ServerIF.GetFSConfig(ref config);
            if ((result == 0) && !string.IsNullOrEmpty(config))
            {
                // Each non-empty line becomes one sensor and needs at least 12 comma fields:
                // device, cal file, force units, torque units, three max forces, three max torques
                // and two booleans. Fewer fields or unparsable numbers throw out of Load.
                lines = config.Split(lineSeparators, StringSplitOptions.RemoveEmptyEntries);
                index = 0;
                if (0 < lines.Length)
                {
                    do
                    {
                        sensor = new CLegacyForceSensor();
                        fieldSeparators = new char[] { ',' };
                        fields = lines[index].Split(fieldSeparators);
                        sensor.NIDAQDevice = fields[0];
                        sensor.CalFile = fields[1];
                        sensor.ForceUnits = fields[2];
                        sensor.TorqueUnits = fields[3];
                        sensor.MaxForces[0] = double.Parse(fields[4]);
                        sensor.MaxForces[1] = double.Parse(fields[5]);
                        sensor.MaxForces[2] = double.Parse(fields[6]);
                        sensor.MaxTorques[3] = double.Parse(fields[7]);
                        sensor.MaxTorques[4] = double.Parse(fields[8]);
                        sensor.MaxTorques[5] = double.Parse(fields[9]);
                        sensor.TempCompAvailable = bool.Parse(fields[10]);
                        sensor.TempCompEnabled = bool.Parse(fields[11]);
                        m_forceSensors.Add(sensor);
                        index += 1;
                    } while (index < lines.Length);
                }
            }
            return result;
        }

        public bool Save()
        {
            object[] fields;
            CLegacyForceSensor sensor;
            frmLegacyForceMonitor monitor;
            string config;
            // The monitor is closed first, since a successful save reloads and replaces the sensor
            // objects it may be showing.
            monitor = m_frmForceMonitor;
            if (monitor != null)
            {
                monitor.Close();
            }
            config = "";
            List<CLegacyForceSensor>.Enumerator en = m_forceSensors.GetEnumerator();
            if (en.MoveNext())
            {
                do
                {
                    sensor = en.Current;
                    // Each line written holds five fields: device, cal file, force units, torque
                    // units and TempCompEnabled.
                    fields = new object[] { sensor.NIDAQDevice, sensor.CalFile, sensor.ForceUnits, sensor.TorqueUnits, sensor.TempCompEnabled };
                    config = config + string.Format("{0},{1},{2},{3},{4}\n", fields);
                } while (en.MoveNext());
            }
            bool saved;
            // After a successful set, the list is reloaded so it matches what the server now
            // holds; Load's own result is not checked.
            if (AppMain.ServerIF.SetFSConfig(config) == 0)
            {
                Load();
                saved = true;
            }
            else
            {
                saved = false;
            }
            return saved;
        }


        /// <summary>
        /// Only drops the reference, so the next ShowMonitor creates a new form.
        /// </summary>
        public void SetMonitorClosed()
        {
            m_frmForceMonitor = null;
        }

        public int SetTrigger(int axis, double threshold, int compareType)
        {
            return (int)AppMain.ServerIF.SetFSTrigger(axis, threshold, compareType);
        }

        /// <summary>
        /// With no sensors, it shows caption 2411 instead. Otherwise it creates the form on first
        /// use, passing AppMain and the owner handle; shows it again if it is hidden; or focuses it
        /// if it is visible.
        /// </summary>
        public void ShowMonitor(System.Windows.Forms.Form parent, int newOwnerHwnd)
        {
            if (m_forceSensors.Count == 0)
            {
                Utils.MsgBox(CCaptions.GetCaption(2411), MessageBoxIcon.Asterisk);
            }
            else
            {
                frmLegacyForceMonitor tempform = m_frmForceMonitor;
                if (tempform == null)
                {
                    var e = new frmLegacyForceMonitor();
                    m_frmForceMonitor = e;
                    m_frmForceMonitor.AppMain = AppMain;
                    m_frmForceMonitor.OwnerHwnd = newOwnerHwnd;
                    m_frmForceMonitor.Show(parent);
                }
                else if (!tempform.Visible)
                {
                    m_frmForceMonitor.Show(parent);
                }
                else
                {
                    m_frmForceMonitor.Focus();
                }
            }
        }

        /// <summary>
        /// Scanning is requested only when there is at least one sensor and Enabled is true;
        /// otherwise it returns 0 without a server call.
        /// </summary>
        public int StartScan()
        {
            if ((m_forceSensors.Count != 0) && Enabled)
            {
                return (int)AppMain.ServerIF.EnableForceSensingScan(true);
            }
            return 0;
        }

        /// <summary>
        /// Unlike StartScan, this does not check the sensor count; it only checks Enabled.
        /// </summary>
        public int StopScan()
        {
            if (!Enabled)
            {
                return 0;
            }
            return (int)AppMain.ServerIF.EnableForceSensingScan(false);
        }

        /// <summary>
        /// The display is refreshed only when a monitor form exists and is visible.
        /// </summary>
        public void Update()
        {
            frmLegacyForceMonitor tempform = m_frmForceMonitor;
            if ((tempform != null) && tempform.Visible)
            {
                m_frmForceMonitor.UpdateDisplay();
            }
        }
    }
}

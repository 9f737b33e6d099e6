using System;
using System.Collections.Generic;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo
{
    /// <summary>
    /// Wraps the controller's legacy force-sensing calls. Sensor numbers used by callers are
    /// 1-based, while the list underneath is 0-based.
    /// </summary>
    internal class CLegacyForceSensing
    {
        public ecCore AppMain;
        public bool Enabled;
        private int m_currSensor;
        private List<CLegacyForceSensor> m_forceSensors;
        private frmLegacyForceMonitor m_frmForceMonitor;
        private int m_maxSensors;

        public CLegacyForceSensing(ecCore appMain)
        {
            AppMain = appMain;
            m_frmForceMonitor = null;
            m_forceSensors = new List<CLegacyForceSensor>();
            m_maxSensors = 2;
            // Scanning is only possible from the first session. StartScan and StopScan do nothing
            // when this is false.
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
                // The server is told about every change, even when the value stays the same.
                AppMain.ServerIF.SetFSCurrSensor(value);
                return;
            }
        }

        public string ForceUnits
        {
            get
            {
                // Uses CurrSensor - 1, so CurrSensor must lie between 1 and the sensor count. A
                // value of 0 throws.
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

        public CLegacyForceSensor this[int index]
        {
            get
            {
                // The index is 1-based. Sensor 1 is list entry 0.
                return m_forceSensors[index - 1];
            }
        }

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



        public CLegacyForceSensor AddSensor()
        {
            CLegacyForceSensor sensor = new CLegacyForceSensor();
            // Default device names follow the list size. With two sensors already present, the new
            // one gets "dev3".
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

        public void CloseMonitor()
        {
            frmLegacyForceMonitor tempform = m_frmForceMonitor;
            if (tempform != null)
            {
                tempform.Close();
            }
        }

        public void DeleteSensor(int sensorNumber)
        {
            // An out-of-range number removes nothing, but the configuration is still saved and
            // reloaded below.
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
            return (int)AppMain.ServerIF.GetForces(fvalues);
        }

        public int Initialize()
        {
            // Sensors are loaded only if server initialization returned 0. Otherwise the server's
            // code is returned and the list is left unchanged.
            int num1 = (int)AppMain.ServerIF.InitForceSensing();
            if (num1 == 0)
            {
                num1 = Load();
            }
            return (int)num1;
        }

        public int Load()
        {
            CLegacyForceSensor sensor;
            string[] textArray1, textArray3;
            int num1;
            char[] chArray1;
            int num2;
            IDisposable disposable1;
            char[] chArray2;
            string text2 = null;
            chArray2 = new char[] { '\n' };
            num1 = 0;
            // Existing sensors are disposed and cleared before the server is asked. If the request
            // fails or returns empty text, the list stays empty.
            if (0 < m_forceSensors.Count)
            {
                do
                {
                    disposable1 = m_forceSensors[num1] as IDisposable;
                    if (disposable1 != null)
                    {
                        disposable1.Dispose();
                    }
                    num1 += 1;
                } while (num1 < m_forceSensors.Count);
            }
            m_forceSensors.Clear();
            num2 = (int)AppMain.ServerIF.GetFSConfig(ref text2);
            if ((num2 == 0) && !string.IsNullOrEmpty(text2))
            {
                // One sensor per line. Blank lines, such as the one after the trailing newline,
                // are dropped.
                textArray3 = text2.Split(chArray2, StringSplitOptions.RemoveEmptyEntries);
                num1 = 0;
                if (0 < textArray3.Length)
                {
                    do
                    {
                        sensor = new CLegacyForceSensor();
                        chArray1 = new char[] { ',' };
                        // Each line needs at least 12 comma-separated fields. Fewer fields throw,
                        // and so do numbers or booleans that do not parse.
                        textArray1 = textArray3[num1].Split(chArray1);
                        sensor.NIDAQDevice = textArray1[0];
                        sensor.CalFile = textArray1[1];
                        sensor.ForceUnits = textArray1[2];
                        sensor.TorqueUnits = textArray1[3];
                        sensor.MaxForces[0] = double.Parse(textArray1[4]);
                        sensor.MaxForces[1] = double.Parse(textArray1[5]);
                        sensor.MaxForces[2] = double.Parse(textArray1[6]);
                        sensor.MaxTorques[3] = double.Parse(textArray1[7]);
                        sensor.MaxTorques[4] = double.Parse(textArray1[8]);
                        sensor.MaxTorques[5] = double.Parse(textArray1[9]);
                        sensor.TempCompAvailable = bool.Parse(textArray1[10]);
                        sensor.TempCompEnabled = bool.Parse(textArray1[11]);
                        m_forceSensors.Add(sensor);
                        num1 += 1;
                    } while (num1 < textArray3.Length);
                }
            }
            return (int)num2;
        }

        public bool Save()
        {
            object[] objArray1;
            CLegacyForceSensor sensor;
            frmLegacyForceMonitor tempform;
            string text3;
            // The monitor is closed before the sensor list is rewritten and reloaded underneath
            // it.
            tempform = m_frmForceMonitor;
            if (tempform != null)
            {
                tempform.Close();
            }
            text3 = "";
            List<CLegacyForceSensor>.Enumerator en = m_forceSensors.GetEnumerator();
            if (en.MoveNext())
            {
                do
                {
                    sensor = en.Current;
                    objArray1 = new object[] { sensor.NIDAQDevice, sensor.CalFile, sensor.ForceUnits, sensor.TorqueUnits, sensor.TempCompEnabled };
                    // Writes one newline-terminated line per sensor. An empty list sends an empty
                    // string.
                    text3 = text3 + string.Format("{0},{1},{2},{3},{4}\n", objArray1);
                } while (en.MoveNext());
            }
            bool flag1;
            if (AppMain.ServerIF.SetFSConfig(text3) == 0)
            {
                // After a successful save, the list is rebuilt from what the server now holds.
                Load();
                flag1 = true;
            }
            else
            {
                flag1 = false;
            }
            return flag1;
        }


        public void SetMonitorClosed()
        {
            // The monitor calls this when it closes, so the next ShowMonitor creates a fresh form.
            m_frmForceMonitor = null;
        }

        public int SetTrigger(int axis, double threshold, int compareType)
        {
            return (int)AppMain.ServerIF.SetFSTrigger(axis, threshold, compareType);
        }

        public void ShowMonitor(System.Windows.Forms.Form parent, int newOwnerHwnd)
        {
            // With no sensors, a message is shown and no form is opened.
            if (m_forceSensors.Count == 0)
            {
                Utils.MsgBox(CCaptions.GetCaption(2411), MessageBoxIcon.Asterisk);
            }
            else
            {
                frmLegacyForceMonitor tempform = m_frmForceMonitor;
                // There are three cases. With no form, one is created. A hidden form is shown
                // again. A visible form is brought to the front.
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

        public int StartScan()
        {
            // When there are no sensors or scanning is disabled, 0 is returned without contacting
            // the server.
            if ((m_forceSensors.Count != 0) && Enabled)
            {
                return (int)AppMain.ServerIF.EnableForceSensingScan(true);
            }
            return 0;
        }

        public int StopScan()
        {
            // Unlike StartScan, this does not check the sensor count, so a stop is still sent with
            // an empty list.
            if (!Enabled)
            {
                return 0;
            }
            return (int)AppMain.ServerIF.EnableForceSensingScan(false);
        }

        public void Update()
        {
            frmLegacyForceMonitor tempform = m_frmForceMonitor;
            // Only a visible monitor is refreshed. A hidden or closed one is skipped.
            if ((tempform != null) && tempform.Visible)
            {
                m_frmForceMonitor.UpdateDisplay();
            }
        }
    }
}

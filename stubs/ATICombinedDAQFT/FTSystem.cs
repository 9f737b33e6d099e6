// Stand-in for the force/torque DAQ library (ATICombinedDAQFT: FTSystem, FTErrors, ConnectionType) that
// erc70PServer's ForceSensingATI drives. There is no sensor here: a reading is the line for the device in
// the text file named by the machine setting Force Sensing\ATI_InputFile ("dev1,fx,fy,fz,tx,ty,tz" a
// line), read again at every sample, so forces read back what the input holds. The calibration file is
// the sensor's XML calibration (FTSensor Serial/BodyStyle, Calibration ForceUnits/TorqueUnits, Axis max).
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using Microsoft.Win32;

namespace ATICombinedDAQFT
{
	public enum FTErrors
	{
		eNoError = 0,
		eCycleStopped = 1,
		eCalFileError = 2,
		eDeviceNotFound = 3,
		eReadError = 4,
	}

	public enum ConnectionType
	{
		eDAQ = 0,
		eFCCTCP = 1,
	}

	public class FTSystem
	{
		private const string SettingsKey = @"SOFTWARE\Ixvomex Mivolix Corporation\MIVOLIX RC+ 7.0\Force Sensing";

		private ConnectionType m_connectionMode;
		private string m_serial = "";
		private string m_bodyStyle = "";
		private string m_forceUnits = "";
		private string m_torqueUnits = "";
		private double[] m_maxLoads = new double[6];
		private double[] m_bias = new double[6];
		private bool m_calLoaded;
		private bool m_running;
		private bool m_tempCompEnabled;
		private string m_device;
		private string m_errorInfo = "";

		public void SetConnectionMode(ConnectionType mode)
		{
			m_connectionMode = mode;
		}

		/// <summary>Reads the serial number, body style, units and axis ranges of the calibration file.</summary>
		public int LoadCalibrationFile(string path, int index)
		{
			m_calLoaded = false;
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(path);
				XmlElement sensor = doc.DocumentElement;
				XmlElement cal = (XmlElement)sensor.GetElementsByTagName("Calibration")[0];
				m_serial = sensor.GetAttribute("Serial");
				m_bodyStyle = sensor.GetAttribute("BodyStyle");
				m_forceUnits = cal.GetAttribute("ForceUnits");
				m_torqueUnits = cal.GetAttribute("TorqueUnits");
				XmlNodeList axes = cal.GetElementsByTagName("Axis");
				for (int i = 0; i < 6 && i < axes.Count; i++)
				{
					m_maxLoads[i] = double.Parse(((XmlElement)axes[i]).GetAttribute("max"), CultureInfo.InvariantCulture);
				}
			}
			catch (Exception ex)
			{
				m_errorInfo = "Could not load calibration file " + path + ": " + ex.Message;
				return (int)FTErrors.eCalFileError;
			}
			m_calLoaded = true;
			return (int)FTErrors.eNoError;
		}

		public int StartSingleSampleAcquisition(string device, int sampleRate, int averaging, int firstChannel, bool tempComp)
		{
			double[] values = new double[6];
			m_running = false;
			m_device = device;
			if (!m_calLoaded)
			{
				m_errorInfo = "No calibration loaded";
				return (int)FTErrors.eCalFileError;
			}
			int ret = ReadInput(values);
			if (ret == (int)FTErrors.eNoError)
			{
				m_tempCompEnabled = tempComp && GetTempCompAvailable();
				m_running = true;
			}
			return ret;
		}

		public string GetErrorInfo()
		{
			return m_errorInfo;
		}

		/// <summary>The input line of the device less the bias taken by BiasCurrentLoad.</summary>
		public int ReadSingleFTRecord(double[] values)
		{
			if (!m_running)
			{
				m_errorInfo = "Acquisition is not running";
				return (int)FTErrors.eCycleStopped;
			}
			int ret = ReadInput(values);
			if (ret == (int)FTErrors.eNoError)
			{
				for (int i = 0; i < 6; i++)
				{
					values[i] -= m_bias[i];
				}
			}
			return ret;
		}

		public int BiasCurrentLoad()
		{
			double[] values = new double[6];
			int ret = ReadInput(values);
			if (ret == (int)FTErrors.eNoError)
			{
				m_bias = values;
			}
			return ret;
		}

		public string GetForceUnits()
		{
			return m_forceUnits;
		}

		public int SetForceUnits(string units)
		{
			m_forceUnits = units;
			return (int)FTErrors.eNoError;
		}

		public string GetTorqueUnits()
		{
			return m_torqueUnits;
		}

		public int SetTorqueUnits(string units)
		{
			m_torqueUnits = units;
			return (int)FTErrors.eNoError;
		}

		/// <summary>Range of axis 0 (Fx) to 5 (Tz) from the calibration file.</summary>
		public double GetMaxLoad(int axis)
		{
			return m_maxLoads[axis];
		}

		public string GetDeviceName()
		{
			return m_bodyStyle;
		}

		public string GetSerialNumber()
		{
			return m_serial;
		}

		public bool GetTempCompAvailable()
		{
			return false;
		}

		public bool GetTempCompEnabled()
		{
			return m_tempCompEnabled;
		}

		private int ReadInput(double[] values)
		{
			string path = null;
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SettingsKey))
			{
				if (key != null)
				{
					path = key.GetValue("ATI_InputFile") as string;
				}
			}
			try
			{
				foreach (string line in File.ReadAllLines(path))
				{
					string[] items = line.Split(',');
					if (items.Length == 7 && string.Equals(items[0].Trim(), m_device, StringComparison.OrdinalIgnoreCase))
					{
						for (int i = 0; i < 6; i++)
						{
							values[i] = double.Parse(items[i + 1], CultureInfo.InvariantCulture);
						}
						return (int)FTErrors.eNoError;
					}
				}
			}
			catch (Exception ex)
			{
				m_errorInfo = "Could not read the input of device " + m_device + ": " + ex.Message;
				return (int)FTErrors.eReadError;
			}
			m_errorInfo = "Device " + m_device + " not found";
			return (int)FTErrors.eDeviceNotFound;
		}
	}
}

/*
 * Wraps an FTSystem force/torque device behind ForceSensingIF. Setters store the configuration:
 * calibration file, NI device, first channel, units and temperature compensation. Initialize then
 * creates the FTSystem in TCP mode, loads calibration, starts single-sample acquisition and pushes
 * the stored units. Readings come from ReadSingleFTRecord, either into the caller's array or into
 * the shared m_forceValues, and FT error codes are mapped onto SFS codes. SetTrigger arms per-axis
 * thresholds, and CheckTrigger tests them against a fresh reading. Shutdown only clears the
 * initialized flag, so later calls return eVirtualSensorNotInitialized.
 */
using ATICombinedDAQFT;							// ATI F/T System
using beldaNor;

namespace ProcessServer
{
	// Trigger control
	internal class SFSTrigger
	{
		public SFSTrigger()
		{
			Enabled = false;
			CompareType = EFSCompareTypes.LessThanOrEqual;
			Threshold = 0.0;
		}

		public bool Enabled;
		public EFSCompareTypes CompareType;
		public double Threshold;
	}

	// ATI Force Sensing device
	public class ForceSensingATI : ForceSensingIF
	{
		/// <summary>
		/// Six axes, matching the six-element m_forceValues and m_triggers arrays.
		/// </summary>
		private static int MAX_AXES = 6;

		private FTSystem m_ftSystem;
		private int m_averaging;
		private string m_calFile;
		private bool m_deleted;
		private int m_firstDAQChannel;
		private string m_forceUnits;
        /// <summary>
        /// Scratch buffer shared by GetForce and CheckTrigger; index i holds axis i+1.
        /// </summary>
        private double[] m_forceValues = new double[6];

		private bool m_hasTrigger;
		private bool m_initialized;
		private string m_niDevice;
		private int m_sampleRate;

		private int m_sensorNumber;
		private bool m_tempCompEnabled;
		private string m_torqueUnits;
		private bool m_triggered;
        /// <summary>
        /// One trigger per axis, with index 0 for axis 1; every trigger starts disabled.
        /// </summary>
        private SFSTrigger[] m_triggers = new SFSTrigger[6] { new SFSTrigger(), new SFSTrigger(), new SFSTrigger(), new SFSTrigger(), new SFSTrigger(), new SFSTrigger() };

		// ctor
		
		public ForceSensingATI()
		{
			m_deleted = false;
			m_ftSystem = null;
			m_hasTrigger = false;
			m_initialized = false;

			m_triggered = false;

			// Read once at construction and passed to StartSingleSampleAcquisition on every
			// Initialize.
			m_averaging = Utils.GetMachineRegistryValue("Force Sensing", "ATI_Averaging", 3);
			m_sampleRate = Utils.GetMachineRegistryValue("Force Sensing", "ATI_SampleRate", 2000);
		}
		
		#region Public Properties
		public virtual string CalFile 
		{
            get { return m_calFile; }
            set
            {
                m_calFile = value;
            }
		}

		public virtual bool Deleted 
		{
			get {  return m_deleted;  }
            set
            {
                m_deleted = value;
            }
		}

		public virtual int FirstDAQChannel 
		{
            get { return m_firstDAQChannel; }
            set 
			{
				m_firstDAQChannel = value;
			}
		}

		public virtual string ForceUnits
		{
			get
			{
				// Once initialized, the getter refreshes the cache from the device; before that it
				// returns whatever the setter stored.
				if (m_initialized == true)
					m_forceUnits = m_ftSystem.GetForceUnits();
				return m_forceUnits;
			}
			set
			{	
				m_forceUnits = value;
				// The value is always cached but reaches the device only after initialization and
				// only when non-empty, so Initialize can reapply it later.
				if (m_initialized == true && !string.IsNullOrEmpty(value))
					m_ftSystem.SetForceUnits(value);
			}
		}

		/// <summary>
		/// Both max-load accessors pass the axis through unchanged and need Initialize to have
		/// created m_ftSystem, which is null until then.
		/// </summary>
		public virtual double get_MaxForce(int axis)
		{
			return m_ftSystem.GetMaxLoad(axis);
		}

		[System.Runtime.CompilerServices.IndexerName("MaxTorque")]
		public virtual double this[int axis]  // MaxTorque, axis is 1 to 6
		{
			get
			{
				return m_ftSystem.GetMaxLoad(axis);
			}
		}

		public virtual string NIDevice
		{
            get { return m_niDevice; }
            set 
			{
				m_niDevice = value;
			}
		}

		public virtual int SensorNumber
		{
            get { return m_sensorNumber; }
            set 
			{
				m_sensorNumber = value;
			}
		}

		public virtual int SensorType
		{
			get{  return 0;  }
		}

		public virtual string SensorTypeName
		{
			get{ return m_ftSystem.GetDeviceName();  }
		}

		public virtual string SerialNumber
		{
			get {	return m_ftSystem.GetSerialNumber(); }
		}

		public virtual bool TempCompAvailable
		{
			get{  return m_ftSystem.GetTempCompAvailable();  }
		}

		public virtual bool TempCompEnabled
		{
			// The getter queries the device, but the setter only stores the flag that the next
			// Initialize passes to the acquisition start.
			get { return m_ftSystem.GetTempCompEnabled(); }
            set 
			{
				m_tempCompEnabled = value;  // can set before initialize()
			}
		}

		public virtual string TorqueUnits
		{
			get
			{
				if (m_initialized == true)
					m_torqueUnits = m_ftSystem.GetTorqueUnits();
				return m_torqueUnits;
			}
			set
			{	
				m_torqueUnits = value;
				if (m_initialized == true && !string.IsNullOrEmpty(value))
					m_ftSystem.SetTorqueUnits(value);
			}
		}

		// Calibration
		public virtual int Calibrate()
		{
			int result;

			result = 0;
			// Returns 0 whenever initialized, since the result of BiasCurrentLoad is not checked.
			if (!m_initialized)
			{
				result = (int)SFSErrors.eVirtualSensorNotInitialized;
			}
			else
			{
                m_ftSystem.BiasCurrentLoad();
			}
			return result;
		}
		#endregion

		#region Public Methods
		public virtual bool CheckTrigger(ref bool hasTrigger)
        {
			bool state = false;
			// Returns false both when no trigger is set and when the read fails, so callers can
			// tell these apart only through hasTrigger.
			hasTrigger = m_hasTrigger;

			if (!hasTrigger)
				return state; //no triggers set

			//Get the forces
            if (GetForces(m_forceValues) != 0)
                return state; //no valid reading

			// The first enabled axis meeting its condition ends the loop. Example: axis 3 armed
			// with >= 10.0 and m_forceValues[2] = 12.5 gives true.
			for (int i=0; i<MAX_AXES; i++)
			{
				if (m_triggers[i].Enabled)
				{
					if (m_triggers[i].CompareType == EFSCompareTypes.GreaterThanOrEqual)
					{
						//Check greater than or equal (>=)
						if (m_forceValues[i] >= m_triggers[i].Threshold)
						{
							state = true;
							break;
						}
					}
					else if ( m_forceValues[i] <= m_triggers[i].Threshold)
					{
						//Check less than or equal (<=)
						state = true;
						break;
					}
				}
			}
			return state;
		}

		public virtual int ClearTrigger()
		{
			int result = 0;
			int i;
			if (!m_initialized)
			{
				result = (int)SFSErrors.eVirtualSensorNotInitialized;
			}
			else
			{
				// Only disables the triggers; thresholds stay but are ignored until SetTrigger
				// rearms an axis.
				for (i = 0; i < MAX_AXES; i++)
				{
					m_triggers[i].Enabled = false;
				}

				m_hasTrigger = false;
			}
			return result;
		}
		public virtual int GetForce(int axis, ref double forceValue)
        {
			int result = 0;
			if (!m_initialized)
			{
                result = (int)SFSErrors.eVirtualSensorNotInitialized;
			}
			else
			{
				// Reads all six axes into the shared buffer even for one value; axis is 1-based,
				// so axis 2 reads index 1.
				int retVal = m_ftSystem.ReadSingleFTRecord(m_forceValues);
				if (retVal != (int)FTErrors.eNoError)
				{
					// eCycleStopped keeps its own code, and every other FT error collapses to
					// eFCCError.
					if (retVal == (int)FTErrors.eCycleStopped)
						result = (int)SFSErrors.eCycleStopped;
					else
						result = (int)SFSErrors.eFCCError;
				}
				else
				{
					forceValue = m_forceValues[axis - 1];
				}
			}	
			return result;
		}

		public virtual int GetForces(double[] forceValues)
        {
			int result = 0;
			if (!m_initialized)
			{
				result = (int)SFSErrors.eVirtualSensorNotInitialized;
			}
			else
			{
				// Writes straight into the caller's array; on error only the code is returned.
				int retVal = m_ftSystem.ReadSingleFTRecord(forceValues);
				if (retVal != (int)FTErrors.eNoError)
				{
					if (retVal == (int)FTErrors.eCycleStopped)
						result = (int)SFSErrors.eCycleStopped;
					else
						result = (int)SFSErrors.eFCCError;
				}
			}
			return result;
		}

		// Initialize(), Must load calibration files and configure DAQ system first
		public virtual int Initialize()
		{
			
			int result = 0;

			// Created once and reused on re-Initialize, so the connection mode is set only at
			// creation.
			if (m_ftSystem == null)
			{
                m_ftSystem = new FTSystem(); ;
                m_ftSystem.SetConnectionMode(ConnectionType.eFCCTCP);

            }

			// Cleared first so that any failed stage leaves the sensor uninitialized, even after
			// an earlier success.
			m_initialized = false;

            // Load calibration file
            if (m_ftSystem.LoadCalibrationFile(m_calFile, 1) != (int)FTErrors.eNoError)  // any dof
            {
                Utils.MsgBox(string.Format("MIVOLIX RC+ Force Sensing error for sensor {0}:\n\n{1}", SensorNumber, m_ftSystem.GetErrorInfo()));
            }
            else if(m_ftSystem.StartSingleSampleAcquisition(m_niDevice, m_sampleRate, m_averaging, m_firstDAQChannel, m_tempCompEnabled) != (int)FTErrors.eNoError)
            {
                Utils.MsgBox(string.Format("MIVOLIX RC+ Force Sensing error for sensor {0}:\n\n{1}", SensorNumber, m_ftSystem.GetErrorInfo()));
            }
            else
            {
				m_initialized = true;
				// set units
				ForceUnits = m_forceUnits;
				TorqueUnits = m_torqueUnits;
			}

			if (!m_initialized)
			{
                result = (int)SFSErrors.eInitializationFailed;
			}
			return result;
		}

		public virtual int SetTrigger(int axis, double threshold, int compareType)
		{
			int result = 0;
			SFSTrigger trigger;

			if (!m_initialized)
			{
				result = (int)SFSErrors.eVirtualSensorNotInitialized;
			}
			else
			{
				// Converts the 1-based axis (1 to 6) into an array index.
				axis = axis - 1;

				trigger = m_triggers[axis];

				trigger.Threshold = threshold;
				// Any nonzero compareType becomes enum value 1 and zero becomes 0; for example, 2
				// maps to 1.
				EFSCompareTypes compare = (EFSCompareTypes)(compareType != 0 ? 1 : 0);  // match C++ cast
				trigger.CompareType = compare;
				m_triggers[axis].Enabled = true;
            
				// Stays true until ClearTrigger, which is what lets CheckTrigger scan the axes.
				m_hasTrigger = true;
			}	
			return result;
		}
		// allow Shutdown() to be called during cycle
		public virtual int Shutdown()
		{
			// Calls nothing on m_ftSystem; the instance is kept for reuse by the next Initialize.
			if (m_initialized)
			{
				m_initialized = false;
			}
			return 0;
		}
		#endregion
	}
}

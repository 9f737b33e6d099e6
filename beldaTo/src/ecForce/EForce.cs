using System;
using System.Collections.Generic;

namespace ecForce
{
	/// <summary>
	/// Property codes of the force objects. The FX_All..TZ_All codes name the whole impedance
	/// group of one axis of a force control object (target force, mass, damper and spring), as the
	/// impedance wizard hands it back. The EFMASS codes name the firmness (the virtual mass of the
	/// impedance) of a force guide object: EFMASS all six axes at once, the others one axis each.
	/// </summary>
	public enum EForceProps
	{
		FX_All = 1,
		FY_All = 2,
		FZ_All = 3,
		TX_All = 4,
		TY_All = 5,
		TZ_All = 6,
		EFMASS = 10,
		EFMASSFX = 11,
		EFMASSFY = 12,
		EFMASSFZ = 13,
		EFMASSTX = 14,
		EFMASSTY = 15,
		EFMASSTZ = 16
	}

	/// <summary>
	/// The four kinds of object in a force file, in the order of the force editor's tabs: force
	/// control (FC), force trigger (FT), force coordinate system (FCS) and force monitor (FM).
	/// </summary>
	public enum EForceObjectType
	{
		Collaborative = 0,
		Torque = 1,
		CurrentSensing = 2,
		Measurement = 3
	}

	/// <summary>Kinds of force guide object.</summary>
	public enum EFGObjectType
	{
		Contact = 0,
		Press = 1,
		Relax = 2
	}

	/// <summary>How one axis of a force guide object is controlled.</summary>
	public enum EFGForceControlMode
	{
		Off = 0,
		Follow = 1,
		Press = 2
	}

	/// <summary>Direction of contact or press of a force guide object, in the tool frame.</summary>
	public enum EFGOrient
	{
		PlusX = 0,
		MinusX = 1,
		PlusY = 2,
		MinusY = 3,
		PlusZ = 4,
		MinusZ = 5
	}

	/// <summary>How the orientation of a force coordinate system is given.</summary>
	public enum EFCSOrientMode
	{
		Custom = 0,
		Tool = 1,
		Local = 2
	}

	/// <summary>Axes that make up the force or torque magnitude of a force monitor.</summary>
	public enum EFMAxes
	{
		XYZ = 0,
		XY = 1,
		YZ = 2,
		XZ = 3
	}

	/// <summary>Names shared by the force guide and its runtime.</summary>
	public class SFGCommon
	{
		/// <summary>Events a running force guide sequence reports.</summary>
		public enum EFGEvent
		{
			SequenceStart = 1,
			ObjectStart = 2,
			SequenceEnd = 3,
			Breakpoint = 4,
			Error = 5
		}
	}

	/// <summary>
	/// One event of a running force guide sequence: what happened, in which sequence (its number)
	/// and at which object (its step number).
	/// </summary>
	public class SFGResultData
	{
		public int EventID;
		public int SeqIndex;
		public int ObjIndex;
	}

	/// <summary>
	/// A block of force monitor data from the controller. Each sample holds the CFGLogFile.Columns
	/// values in that order (the last one is the step ID). Interval is the time between samples in
	/// seconds; LastBlock marks the block that ends a recording.
	/// </summary>
	public class SFGMonitorData
	{
		public int Channel;
		public int RobotNumber;
		public string RobotName = "";
		public int SensorNumber;
		public string SensorName = "";
		public int FMNumber;
		public string FMLabel = "";
		public int FCSNumber;
		public string FCSLabel = "";
		public int SeqID;
		public string SeqName = "";
		public float Interval = 0.002f;
		public bool LastBlock;
		public List<float[]> Samples = new List<float[]>();
	}

	/// <summary>Definitions of the force monitor.</summary>
	public class CCommon
	{
		/// <summary>
		/// What starts a live recording: nothing, a level of one force or torque axis, or a step
		/// ID, in the order of the monitor's trigger source list.
		/// </summary>
		public enum EFMTRIGGERTYPE
		{
			E_FTTRIGGER_NONE = 0,
			E_FTTRIGGER_FX = 1,
			E_FTTRIGGER_FY = 2,
			E_FTTRIGGER_FZ = 3,
			E_FTTRIGGER_TX = 4,
			E_FTTRIGGER_TY = 5,
			E_FTTRIGGER_TZ = 6,
			E_FTTRIGGER_STEP_ID = 7
		}
	}

	/// <summary>
	/// Monitor data channels of the controller: live data the monitor asks for, and data recorded
	/// by running programs and force guide sequences.
	/// </summary>
	public enum ecvraep
	{
		FTGM_LIVE_MONITOR_DATA = 1,
		FTGM_RUNTIME_MONITOR_DATA = 2
	}
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using beldaNor;

namespace ecForce
{
	/// <summary>
	/// The force guide data of a project: its sequences of force guide objects, kept in the
	/// project's force guide file (ProjectDir + ProjectName + ".fg"), and the settings the force
	/// editors share (units, I/O bit lists, the IDE interface RCIF). Every change raises
	/// DataChanged; changes to a sequence or one of its objects also raise SequenceChanged.
	/// </summary>
	public class CForce
	{
		#region Events

		public class DataChangedEventArgs : EventArgs
		{
			public bool Changed;
		}

		public delegate void DataChangedEventHandler(object sender, DataChangedEventArgs e);

		public enum ESequenceChangeType
		{
			AddSequence,
			RemoveSequence,
			AddObject,
			RemoveObject,
			ChangeSequenceNumber,
			ChangeExecutionMode,
			ChangeSequenceName,
			ChangeRobot,
			ChangeObject
		}

		public class SequenceChangedEventArgs : EventArgs
		{
			public CFGSequence Sequence;
			public ESequenceChangeType ChangeType;
			public bool NotifySimulator;
		}

		public delegate void SequenceChangedEventHandler(object sender, SequenceChangedEventArgs e);

		public event DataChangedEventHandler DataChanged;
		public event SequenceChangedEventHandler SequenceChanged;

		#endregion

		/// <summary>Language of the captions the force editors show.</summary>
		public static int LangID;

		public IRCIF RCIF;
		public Form ParentForm;
		public string ProjectDir = "";
		public string ProjectName = "";
		public string ProjectGUID = "";
		public bool ReadOnly;
		public bool EditDenied;
		public bool Importing;
		public bool AllTasksStopped = true;
		public bool Compiled;
		public List<SListItem> InputBits = new List<SListItem>();
		public List<SListItem> OutputBits = new List<SListItem>();

		private CFGSequences m_sequences;
		private CFGSequence m_currentSequence;
		private bool m_changed;
		private bool m_loading;

		public CForce()
		{
			this.m_sequences = new CFGSequences();
		}

		#region Properties

		public bool Changed
		{
			get { return this.m_changed; }
		}

		public CFGSequences Sequences
		{
			get { return this.m_sequences; }
		}

		/// <summary>Sequence by number, 1 to Sequences.Count.</summary>
		public CFGSequence get_Sequences(int index)
		{
			return this.m_sequences[index];
		}

		/// <summary>Sequence by name; null when there is none.</summary>
		public CFGSequence get_Sequences(string name)
		{
			return this.m_sequences[name];
		}

		public CFGSequence CurrentSequence
		{
			get { return this.m_currentSequence; }
			set { this.m_currentSequence = value; }
		}

		public bool HasBreakpoints
		{
			get
			{
				foreach (CFGSequence seq in this.m_sequences)
					foreach (CFGObject obj in seq.Objects)
						if (obj.Breakpoint)
							return true;
				return false;
			}
		}

		public string FilePath
		{
			get { return this.ProjectDir + this.ProjectName + ".fg"; }
		}

		public string ForceTargetUnits { get { return "N"; } }
		public string ForceMassUnits { get { return "N/(mm/s2)"; } }
		public string ForceDamperUnits { get { return "N/(mm/s)"; } }
		public string ForceSpringUnits { get { return "N/mm"; } }
		public string TorqueTargetUnits { get { return "N*mm"; } }
		public string TorqueMassUnits { get { return "N*mm/(deg/s2)"; } }
		public string TorqueDamperUnits { get { return "N*mm/(deg/s)"; } }
		public string TorqueSpringUnits { get { return "N*mm/deg"; } }

		#endregion

		#region Methods

		public void ClearAllBreakpoints()
		{
			foreach (CFGSequence seq in this.m_sequences)
				foreach (CFGObject obj in seq.Objects)
					obj.Breakpoint = false;
		}

		/// <summary>Forgets the data of the closed project.</summary>
		public void CloseProject()
		{
			this.m_sequences.Clear();
			this.m_currentSequence = null;
			this.ProjectDir = "";
			this.ProjectName = "";
			this.ProjectGUID = "";
			this.m_changed = false;
		}

		/// <summary>
		/// Adds a sequence for a robot. The new sequence takes the next free number, which is
		/// handed back in sequenceNumber. With a program file name, a SPEL function of the
		/// sequence's name that runs it is added to that file.
		/// </summary>
		public CFGSequence CreateSequence(int robotNumber, string name, string funcFileName, ref int sequenceNumber)
		{
			int number = 1;
			foreach (CFGSequence s in this.m_sequences)
				if (s.SequenceNumber >= number)
					number = s.SequenceNumber + 1;
			CFGSequence seq = new CFGSequence(this);
			seq.Init(name, number, robotNumber);
			this.m_sequences.Add(seq);
			sequenceNumber = number;
			if (funcFileName != null && this.RCIF != null)
				this.RCIF.CreateFGSpelSequence(name, funcFileName);
			this.m_currentSequence = seq;
			this.OnSequenceChanged(seq, ESequenceChangeType.AddSequence);
			return seq;
		}

		public void DeleteSequence(CFGSequence seq)
		{
			this.m_sequences.Remove(seq);
			if (this.m_currentSequence == seq)
				this.m_currentSequence = null;
			this.OnSequenceChanged(seq, ESequenceChangeType.RemoveSequence);
		}

		/// <summary>Reads the force guide file; a missing file gives no sequences.</summary>
		public bool Load()
		{
			this.m_loading = true;
			try
			{
				this.m_sequences.Clear();
				this.m_currentSequence = null;
				string path = this.FilePath;
				if (File.Exists(path))
				{
					CWBCommon wb = new CWBCommon();
					if (!wb.EnvOpenFile(path))
						return false;
					int count = wb.EnvGetValue("SequenceCount", 0);
					for (int i = 1; i <= count; i++)
					{
						CFGSequence seq = new CFGSequence(this);
						seq.Load(wb, "Seq" + i + ".");
						this.m_sequences.Add(seq);
					}
					wb.EnvCloseFile();
				}
				this.m_changed = false;
				return true;
			}
			finally
			{
				this.m_loading = false;
			}
		}

		/// <summary>Writes the force guide file.</summary>
		public bool Save()
		{
			string path = this.FilePath;
			if (this.ProjectName.Length == 0)
				return false;
			if (File.Exists(path))
				File.Delete(path);
			CWBCommon wb = new CWBCommon();
			if (!wb.EnvOpenFile(path))
				return false;
			wb.EnvSetValue("SequenceCount", this.m_sequences.Count);
			for (int i = 1; i <= this.m_sequences.Count; i++)
				this.m_sequences[i].Save(wb, "Seq" + i + ".");
			bool ok = wb.EnvFlushFile();
			wb.EnvCloseFile();
			if (ok)
			{
				this.m_changed = false;
				this.OnDataChanged();
			}
			return ok;
		}

		/// <summary>
		/// Marks the data changed (or saved) and tells the owner. Nothing is reported while the
		/// file is being read.
		/// </summary>
		internal void SetChanged(bool changed)
		{
			if (this.m_loading)
				return;
			this.m_changed = changed;
			if (changed)
				this.Compiled = false;
			this.OnDataChanged();
		}

		internal void OnSequenceChanged(CFGSequence seq, ESequenceChangeType changeType)
		{
			if (this.m_loading)
				return;
			this.SetChanged(true);
			if (this.SequenceChanged != null)
			{
				SequenceChangedEventArgs e = new SequenceChangedEventArgs();
				e.Sequence = seq;
				e.ChangeType = changeType;
				e.NotifySimulator = !this.Importing;
				this.SequenceChanged(this, e);
			}
		}

		private void OnDataChanged()
		{
			if (this.DataChanged != null)
			{
				DataChangedEventArgs e = new DataChangedEventArgs();
				e.Changed = this.m_changed;
				this.DataChanged(this, e);
			}
		}

		#endregion
	}

	/// <summary>
	/// The sequences of a CForce, numbered from 1 in the order they were added, or found by name
	/// without regard to case.
	/// </summary>
	public class CFGSequences : IEnumerable
	{
		private List<CFGSequence> m_list = new List<CFGSequence>();

		public int Count
		{
			get { return this.m_list.Count; }
		}

		public CFGSequence this[int index]
		{
			get { return (index >= 1 && index <= this.m_list.Count) ? this.m_list[index - 1] : null; }
		}

		public CFGSequence this[string name]
		{
			get { return this.m_list.Find(s => string.Compare(s.Name, name, true) == 0); }
		}

		public IEnumerator GetEnumerator()
		{
			return this.m_list.GetEnumerator();
		}

		internal void Add(CFGSequence seq)
		{
			this.m_list.Add(seq);
		}

		internal void Remove(CFGSequence seq)
		{
			this.m_list.Remove(seq);
		}

		internal void Clear()
		{
			this.m_list.Clear();
		}
	}

	/// <summary>
	/// The objects of a sequence in execution order; an object's step number is its position,
	/// from 1. Found by step number or by name without regard to case.
	/// </summary>
	public class CFGObjects : IEnumerable
	{
		private List<CFGObject> m_list = new List<CFGObject>();

		public int Count
		{
			get { return this.m_list.Count; }
		}

		public CFGObject this[int stepNumber]
		{
			get { return (stepNumber >= 1 && stepNumber <= this.m_list.Count) ? this.m_list[stepNumber - 1] : null; }
		}

		public CFGObject this[string name]
		{
			get { return this.m_list.Find(o => string.Compare(o.Name, name, true) == 0); }
		}

		public IEnumerator GetEnumerator()
		{
			return this.m_list.GetEnumerator();
		}

		internal int IndexOf(CFGObject obj)
		{
			return this.m_list.IndexOf(obj);
		}

		internal void Insert(int index, CFGObject obj)
		{
			this.m_list.Insert(index, obj);
		}

		internal void Remove(CFGObject obj)
		{
			this.m_list.Remove(obj);
		}

		internal void Clear()
		{
			this.m_list.Clear();
		}
	}

	/// <summary>
	/// A force guide sequence: the steps one robot runs under force control, with the tool it
	/// uses. It runs on the controller as the SPEL function of its name.
	/// </summary>
	public class CFGSequence
	{
		private CForce m_force;
		private CFGObjects m_objects;
		private CFGObject m_currentObject;
		private string m_name = "";
		private string m_description = "";
		private int m_sequenceNumber;
		private int m_robotNumber = 1;
		private int m_robotTool;
		private bool m_simVisible = true;

		public int TaskID;
		public int TaskError;

		public CFGSequence(CForce force)
		{
			this.m_force = force;
			this.m_objects = new CFGObjects();
		}

		internal void Init(string name, int number, int robotNumber)
		{
			this.m_name = name;
			this.m_sequenceNumber = number;
			this.m_robotNumber = robotNumber;
		}

		#region Properties

		[Browsable(false)]
		public CForce Force
		{
			get { return this.m_force; }
		}

		[Browsable(false)]
		public CFGObjects Objects
		{
			get { return this.m_objects; }
		}

		public CFGObject get_Objects(int stepNumber)
		{
			return this.m_objects[stepNumber];
		}

		public CFGObject get_Objects(string name)
		{
			return this.m_objects[name];
		}

		[Browsable(false)]
		public CFGObject CurrentObject
		{
			get { return this.m_currentObject; }
			set { this.m_currentObject = value; }
		}

		public string Name
		{
			get { return this.m_name; }
			set
			{
				string oldName = this.m_name;
				this.m_name = value ?? "";
				// The function made for the sequence at its creation follows the new name.
				if (oldName != "" && oldName != this.m_name && this.m_force.RCIF != null)
					this.m_force.RCIF.RenameFGSpelSequence(oldName, this.m_name);
				this.m_force.OnSequenceChanged(this, CForce.ESequenceChangeType.ChangeSequenceName);
			}
		}

		public string Description
		{
			get { return this.m_description; }
			set
			{
				this.m_description = value ?? "";
				this.m_force.SetChanged(true);
			}
		}

		public int SequenceNumber
		{
			get { return this.m_sequenceNumber; }
			set
			{
				this.m_sequenceNumber = value;
				this.m_force.OnSequenceChanged(this, CForce.ESequenceChangeType.ChangeSequenceNumber);
			}
		}

		public int RobotNumber
		{
			get { return this.m_robotNumber; }
			set
			{
				this.m_robotNumber = value;
				this.m_force.OnSequenceChanged(this, CForce.ESequenceChangeType.ChangeRobot);
			}
		}

		public int RobotTool
		{
			get { return this.m_robotTool; }
			set
			{
				this.m_robotTool = value;
				this.m_force.SetChanged(true);
			}
		}

		[Browsable(false)]
		public bool SimVisible
		{
			get { return this.m_simVisible; }
			set { this.m_simVisible = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Adds an object of a type after the current object (or at the end), named after its
		/// type and the first free number, and makes it current.
		/// </summary>
		public CFGObject AddObject(EFGObjectType objectType)
		{
			int n = 1;
			while (this.m_objects[objectType.ToString() + n] != null)
				n++;
			CFGObject obj = new CFGObject(this, objectType.ToString() + n, objectType);
			int index = (this.m_currentObject != null) ? this.m_objects.IndexOf(this.m_currentObject) + 1 : this.m_objects.Count;
			this.m_objects.Insert(index, obj);
			this.m_currentObject = obj;
			this.m_force.OnSequenceChanged(this, CForce.ESequenceChangeType.AddObject);
			return obj;
		}

		/// <summary>Adds a copy of an object (paste) after the current object.</summary>
		public CFGObject PasteObject(CFGObject source)
		{
			CFGObject obj = this.AddObject(source.ObjectType);
			string newName = obj.Name;
			obj.CopyFrom(source);
			// The copy keeps the source's name unless another object of the sequence has it.
			foreach (CFGObject other in this.m_objects)
			{
				if (other != obj && string.Compare(other.Name, obj.Name, true) == 0)
				{
					obj.SetName(newName);
					break;
				}
			}
			return obj;
		}

		public void RemoveObject(CFGObject obj)
		{
			// The current object is set before the event so that handlers see the removed one.
			this.m_currentObject = obj;
			this.m_objects.Remove(obj);
			this.m_force.OnSequenceChanged(this, CForce.ESequenceChangeType.RemoveObject);
			this.m_currentObject = null;
		}

		/// <summary>Takes over the settings and the objects of another sequence (import).</summary>
		public void Copy(CFGSequence source)
		{
			this.m_description = source.m_description;
			this.m_robotNumber = source.m_robotNumber;
			this.m_robotTool = source.m_robotTool;
			this.m_simVisible = source.m_simVisible;
			this.m_objects.Clear();
			foreach (CFGObject src in source.Objects)
			{
				CFGObject obj = new CFGObject(this, src.Name, src.ObjectType);
				obj.CopyFrom(src);
				this.m_objects.Insert(this.m_objects.Count, obj);
			}
			this.m_currentObject = null;
			this.m_force.OnSequenceChanged(this, CForce.ESequenceChangeType.AddObject);
		}

		internal void Save(CWBCommon wb, string prefix)
		{
			wb.EnvSetValue(prefix + "SimVisible", this.m_simVisible);
			CFCObject.SaveProps(this, wb, prefix);
			wb.EnvSetValue(prefix + "ObjectCount", this.m_objects.Count);
			int i = 1;
			foreach (CFGObject obj in this.m_objects)
			{
				string objPrefix = prefix + "Obj" + i + ".";
				wb.EnvSetValue(objPrefix + "ObjectType", (int)obj.ObjectType);
				wb.EnvSetValue(objPrefix + "SimVisible", obj.SimVisible);
				CFCObject.SaveProps(obj, wb, objPrefix);
				i++;
			}
		}

		internal void Load(CWBCommon wb, string prefix)
		{
			this.m_simVisible = wb.EnvGetValue(prefix + "SimVisible", true);
			CFCObject.LoadProps(this, wb, prefix);
			int count = wb.EnvGetValue(prefix + "ObjectCount", 0);
			for (int i = 1; i <= count; i++)
			{
				string objPrefix = prefix + "Obj" + i + ".";
				CFGObject obj = new CFGObject(this, "", (EFGObjectType)wb.EnvGetValue(objPrefix + "ObjectType", 0));
				obj.SimVisible = wb.EnvGetValue(objPrefix + "SimVisible", true);
				CFCObject.LoadProps(obj, wb, objPrefix);
				this.m_objects.Insert(this.m_objects.Count, obj);
			}
		}

		public override string ToString()
		{
			return this.m_name;
		}

		#endregion
	}

	/// <summary>
	/// One step of a force guide sequence: it makes contact in a direction, presses with a force,
	/// or relaxes, controlling each force and torque axis with its own mode, firmness (the virtual
	/// mass of the impedance) and press force.
	/// </summary>
	public class CFGObject
	{
		private CFGSequence m_sequence;
		private string m_name;
		private EFGObjectType m_objectType;
		private bool m_enabled = true;
		private bool m_simVisible = true;
		private bool m_breakpoint;
		private EFGOrient m_contactOrient = EFGOrient.MinusZ;
		private EFGOrient m_pressOrient = EFGOrient.MinusZ;
		private EFGForceControlMode[] m_controlModes = new EFGForceControlMode[6];
		private double[] m_firmness = new double[6];
		private double[] m_pressForce = new double[6];

		public CFGObject(CFGSequence sequence, string name, EFGObjectType objectType)
		{
			this.m_sequence = sequence;
			this.m_name = name;
			this.m_objectType = objectType;
			for (int i = 0; i < 6; i++)
				this.m_firmness[i] = 10;
		}

		#region Properties

		[Browsable(false)]
		public CFGSequence Sequence
		{
			get { return this.m_sequence; }
		}

		[Browsable(false)]
		public CForce Force
		{
			get { return this.m_sequence.Force; }
		}

		[Browsable(false)]
		public EFGObjectType ObjectType
		{
			get { return this.m_objectType; }
		}

		/// <summary>Position of the object in its sequence, from 1.</summary>
		[Browsable(false)]
		public int StepNumber
		{
			get { return this.m_sequence.Objects.IndexOf(this) + 1; }
		}

		/// <summary>
		/// The SPEL function the object runs in: the one of its sequence, so a breakpoint on the
		/// object stops there.
		/// </summary>
		[Browsable(false)]
		public string ObjFuncName
		{
			get { return this.m_sequence.Name; }
		}

		[Browsable(false)]
		public bool SimVisible
		{
			get { return this.m_simVisible; }
			set { this.m_simVisible = value; }
		}

		[Browsable(false)]
		public bool Breakpoint
		{
			get { return this.m_breakpoint; }
			set { this.m_breakpoint = value; }
		}

		public string Name
		{
			get { return this.m_name; }
			set { this.m_name = value ?? ""; this.SetChanged(true, true); }
		}

		public bool Enabled
		{
			get { return this.m_enabled; }
			set { this.m_enabled = value; this.SetChanged(true, true); }
		}

		public EFGOrient ContactOrient
		{
			get { return this.m_contactOrient; }
			set { this.m_contactOrient = value; this.SetChanged(true, true); }
		}

		public EFGOrient PressOrient
		{
			get { return this.m_pressOrient; }
			set { this.m_pressOrient = value; this.SetChanged(true, true); }
		}

		public EFGForceControlMode Fx_ForceControlMode { get { return this.m_controlModes[0]; } set { this.SetMode(0, value); } }
		public double Fx_Firmness { get { return this.m_firmness[0]; } set { this.SetFirmness(0, value); } }
		public double Fx_PressForce { get { return this.m_pressForce[0]; } set { this.SetPressForce(0, value); } }
		public EFGForceControlMode Fy_ForceControlMode { get { return this.m_controlModes[1]; } set { this.SetMode(1, value); } }
		public double Fy_Firmness { get { return this.m_firmness[1]; } set { this.SetFirmness(1, value); } }
		public double Fy_PressForce { get { return this.m_pressForce[1]; } set { this.SetPressForce(1, value); } }
		public EFGForceControlMode Fz_ForceControlMode { get { return this.m_controlModes[2]; } set { this.SetMode(2, value); } }
		public double Fz_Firmness { get { return this.m_firmness[2]; } set { this.SetFirmness(2, value); } }
		public double Fz_PressForce { get { return this.m_pressForce[2]; } set { this.SetPressForce(2, value); } }
		public EFGForceControlMode Tx_ForceControlMode { get { return this.m_controlModes[3]; } set { this.SetMode(3, value); } }
		public double Tx_Firmness { get { return this.m_firmness[3]; } set { this.SetFirmness(3, value); } }
		public double Tx_PressForce { get { return this.m_pressForce[3]; } set { this.SetPressForce(3, value); } }
		public EFGForceControlMode Ty_ForceControlMode { get { return this.m_controlModes[4]; } set { this.SetMode(4, value); } }
		public double Ty_Firmness { get { return this.m_firmness[4]; } set { this.SetFirmness(4, value); } }
		public double Ty_PressForce { get { return this.m_pressForce[4]; } set { this.SetPressForce(4, value); } }
		public EFGForceControlMode Tz_ForceControlMode { get { return this.m_controlModes[5]; } set { this.SetMode(5, value); } }
		public double Tz_Firmness { get { return this.m_firmness[5]; } set { this.SetFirmness(5, value); } }
		public double Tz_PressForce { get { return this.m_pressForce[5]; } set { this.SetPressForce(5, value); } }

		#endregion

		#region Methods

		/// <summary>
		/// A firmness by property code: EFMASSFX..EFMASSTZ one axis, EFMASS the first axis (all
		/// axes are set together through it).
		/// </summary>
		public double GetPropValue(EForceProps prop)
		{
			return this.m_firmness[FirmnessAxis(prop)];
		}

		public void SetPropValue(EForceProps prop, double value)
		{
			if (prop == EForceProps.EFMASS)
			{
				for (int i = 0; i < 6; i++)
					this.m_firmness[i] = value;
				this.SetChanged(true, true);
			}
			else
				this.SetFirmness(FirmnessAxis(prop), value);
		}

		/// <summary>The firmness code of an axis property name such as "Fz_Firmness".</summary>
		public static EForceProps PropCodeOf(string propertyName)
		{
			string[] axes = { "Fx", "Fy", "Fz", "Tx", "Ty", "Tz" };
			for (int i = 0; i < 6; i++)
				if (propertyName == axes[i] + "_Firmness")
					return EForceProps.EFMASSFX + i;
			return EForceProps.EFMASS;
		}

		/// <summary>
		/// Marks the force guide data changed and reports the object as the current object of
		/// its sequence; notifySimulator says whether the simulator should take the change.
		/// </summary>
		public void SetChanged(bool changed, bool notifySimulator)
		{
			if (!changed)
				return;
			this.m_sequence.CurrentObject = this;
			if (notifySimulator)
				this.m_sequence.Force.OnSequenceChanged(this.m_sequence, CForce.ESequenceChangeType.ChangeObject);
			else
				this.m_sequence.Force.SetChanged(true);
		}

		internal void SetName(string name)
		{
			this.m_name = name;
		}

		internal void CopyFrom(CFGObject source)
		{
			this.m_enabled = source.m_enabled;
			this.m_contactOrient = source.m_contactOrient;
			this.m_pressOrient = source.m_pressOrient;
			this.m_simVisible = source.m_simVisible;
			this.m_name = source.m_name;
			Array.Copy(source.m_controlModes, this.m_controlModes, 6);
			Array.Copy(source.m_firmness, this.m_firmness, 6);
			Array.Copy(source.m_pressForce, this.m_pressForce, 6);
		}

		private static int FirmnessAxis(EForceProps prop)
		{
			return (prop >= EForceProps.EFMASSFX && prop <= EForceProps.EFMASSTZ) ? (int)(prop - EForceProps.EFMASSFX) : 0;
		}

		private void SetMode(int axis, EFGForceControlMode value)
		{
			this.m_controlModes[axis] = value;
			this.SetChanged(true, true);
		}

		private void SetFirmness(int axis, double value)
		{
			this.m_firmness[axis] = value;
			this.SetChanged(true, true);
		}

		private void SetPressForce(int axis, double value)
		{
			this.m_pressForce[axis] = value;
			this.SetChanged(true, true);
		}

		public override string ToString()
		{
			return this.m_name;
		}

		#endregion
	}
}

using System;
using System.ComponentModel;
using System.Reflection;
using beldaNor;

namespace ecForce
{
	/// <summary>
	/// Base of the objects of a force file (force control, trigger, coordinate system and
	/// monitor). An object is numbered within its kind; only defined objects are written to the
	/// file. The properties shown in the force editor's property grid are the ones written to and
	/// read from the file, each under the key "FC5.Fx_Mass" (kind, number, property).
	/// </summary>
	public abstract class CFCObject
	{
		protected CForce m_force;
		protected int m_number;
		private bool m_defined;
		private bool m_simVisible;
		private string m_label = "";
		private string m_description = "";

		protected CFCObject(CForce force, int number)
		{
			this.m_force = force;
			this.m_number = number;
			this.m_simVisible = true;
		}

		#region Properties

		[Browsable(false)]
		public CForce Force
		{
			get { return this.m_force; }
		}

		[Browsable(false)]
		public int Number
		{
			get { return this.m_number; }
		}

		[Browsable(false)]
		public bool Defined
		{
			get { return this.m_defined; }
			set { this.m_defined = value; }
		}

		/// <summary>Whether the simulator shows the object.</summary>
		[Browsable(false)]
		public bool SimVisible
		{
			get { return this.m_simVisible; }
			set { this.m_simVisible = value; }
		}

		[Browsable(false)]
		public abstract EForceObjectType ObjectType { get; }

		/// <summary>The name of the kind in SPEL: FC, FT, FCS or FM.</summary>
		[Browsable(false)]
		public abstract string Prefix { get; }

		public string Label
		{
			get { return this.m_label; }
			set { this.m_label = value ?? ""; }
		}

		public string Description
		{
			get { return this.m_description; }
			set { this.m_description = value ?? ""; }
		}

		#endregion

		#region File

		/// <summary>Writes the object when it is defined.</summary>
		public void Save(CWBCommon wb)
		{
			if (!this.m_defined)
				return;
			string prefix = this.Prefix + this.m_number + ".";
			wb.EnvSetValue(prefix + "Defined", true);
			wb.EnvSetValue(prefix + "SimVisible", this.m_simVisible);
			SaveProps(this, wb, prefix);
		}

		/// <summary>Reads the object; an object the file does not hold stays undefined.</summary>
		public void Load(CWBCommon wb)
		{
			string prefix = this.Prefix + this.m_number + ".";
			this.m_defined = wb.EnvGetValue(prefix + "Defined", false);
			if (this.m_defined)
			{
				this.m_simVisible = wb.EnvGetValue(prefix + "SimVisible", true);
				LoadProps(this, wb, prefix);
			}
		}

		/// <summary>Takes over the settings of another object of the same kind (paste).</summary>
		public void CopyFrom(CFCObject source)
		{
			CopyProps(source, this);
			this.m_defined = source.m_defined;
			this.m_simVisible = source.m_simVisible;
		}

		public override string ToString()
		{
			if (this.m_label.Length > 0)
				return string.Format("{0}{1} - {2}", this.Prefix, this.m_number, this.m_label);
			return this.Prefix + this.m_number;
		}

		#endregion

		#region Property persistence

		/// <summary>
		/// The properties that make up an object's settings: the public read/write properties of
		/// a plain type that the property grid shows.
		/// </summary>
		internal static PropertyInfo[] SettingProps(Type type)
		{
			System.Collections.Generic.List<PropertyInfo> props = new System.Collections.Generic.List<PropertyInfo>();
			foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (!p.CanRead || !p.CanWrite || p.GetIndexParameters().Length > 0)
					continue;
				BrowsableAttribute b = (BrowsableAttribute)Attribute.GetCustomAttribute(p, typeof(BrowsableAttribute));
				if (b != null && !b.Browsable)
					continue;
				Type t = p.PropertyType;
				if (t == typeof(string) || t == typeof(int) || t == typeof(float) || t == typeof(double) || t == typeof(bool) || t.IsEnum)
					props.Add(p);
			}
			return props.ToArray();
		}

		internal static void SaveProps(object obj, CWBCommon wb, string prefix)
		{
			foreach (PropertyInfo p in SettingProps(obj.GetType()))
			{
				object value = p.GetValue(obj, null);
				string key = prefix + p.Name;
				if (p.PropertyType == typeof(string))
					wb.EnvSetValue(key, (string)value);
				else if (p.PropertyType == typeof(int) || p.PropertyType.IsEnum)
					wb.EnvSetValue(key, Convert.ToInt32(value));
				else if (p.PropertyType == typeof(float))
					wb.EnvSetValue(key, (float)value);
				else if (p.PropertyType == typeof(double))
					wb.EnvSetValue(key, (double)value);
				else
					wb.EnvSetValue(key, (bool)value);
			}
		}

		internal static void LoadProps(object obj, CWBCommon wb, string prefix)
		{
			foreach (PropertyInfo p in SettingProps(obj.GetType()))
			{
				object value = p.GetValue(obj, null);
				string key = prefix + p.Name;
				if (p.PropertyType == typeof(string))
				{
					string text = (string)value;
					wb.EnvGetValue(key, text, ref text);
					value = text;
				}
				else if (p.PropertyType.IsEnum)
					value = Enum.ToObject(p.PropertyType, wb.EnvGetValue(key, Convert.ToInt32(value)));
				else if (p.PropertyType == typeof(int))
					value = wb.EnvGetValue(key, (int)value);
				else if (p.PropertyType == typeof(float))
					value = wb.EnvGetValue(key, (float)value);
				else if (p.PropertyType == typeof(double))
					value = wb.EnvGetValue(key, (double)value);
				else
					value = wb.EnvGetValue(key, (bool)value);
				p.SetValue(obj, value, null);
			}
		}

		internal static void CopyProps(object source, object dest)
		{
			foreach (PropertyInfo p in SettingProps(dest.GetType()))
				p.SetValue(dest, p.GetValue(source, null), null);
		}

		#endregion
	}

	/// <summary>
	/// Force control object (FC): per axis the target force and the impedance (mass, damper and
	/// spring) of the controlled motion, in the given force coordinate system.
	/// </summary>
	public class CFCControl : CFCObject
	{
		public CFCControl(CForce force, int number) : base(force, number)
		{
		}

		public override EForceObjectType ObjectType { get { return EForceObjectType.Collaborative; } }
		public override string Prefix { get { return "FC"; } }

		public int CoordinateSystem { get; set; }

		public double Fx_TargetForce { get; set; }
		public double Fx_Mass { get; set; }
		public double Fx_Damper { get; set; }
		public double Fx_Spring { get; set; }
		public double Fy_TargetForce { get; set; }
		public double Fy_Mass { get; set; }
		public double Fy_Damper { get; set; }
		public double Fy_Spring { get; set; }
		public double Fz_TargetForce { get; set; }
		public double Fz_Mass { get; set; }
		public double Fz_Damper { get; set; }
		public double Fz_Spring { get; set; }
		public double Tx_TargetForce { get; set; }
		public double Tx_Mass { get; set; }
		public double Tx_Damper { get; set; }
		public double Tx_Spring { get; set; }
		public double Ty_TargetForce { get; set; }
		public double Ty_Mass { get; set; }
		public double Ty_Damper { get; set; }
		public double Ty_Spring { get; set; }
		public double Tz_TargetForce { get; set; }
		public double Tz_Mass { get; set; }
		public double Tz_Damper { get; set; }
		public double Tz_Spring { get; set; }
	}

	/// <summary>
	/// Force trigger object (FT): fires when a force or torque of the given sensor leaves the band
	/// between the lower and upper level of an axis.
	/// </summary>
	public class CFCTrigger : CFCObject
	{
		public CFCTrigger(CForce force, int number) : base(force, number)
		{
			this.ForceSensor = 1;
		}

		public override EForceObjectType ObjectType { get { return EForceObjectType.Torque; } }
		public override string Prefix { get { return "FT"; } }

		public int ForceSensor { get; set; }
		public int CoordinateSystem { get; set; }

		public double Fx_LowerLevel { get; set; }
		public double Fx_UpperLevel { get; set; }
		public double Fy_LowerLevel { get; set; }
		public double Fy_UpperLevel { get; set; }
		public double Fz_LowerLevel { get; set; }
		public double Fz_UpperLevel { get; set; }
		public double Tx_LowerLevel { get; set; }
		public double Tx_UpperLevel { get; set; }
		public double Ty_LowerLevel { get; set; }
		public double Ty_UpperLevel { get; set; }
		public double Tz_LowerLevel { get; set; }
		public double Tz_UpperLevel { get; set; }
	}

	/// <summary>
	/// Force coordinate system object (FCS): origin and orientation of the frame forces are
	/// measured and controlled in, relative to a robot local.
	/// </summary>
	public class CFCCoordSys : CFCObject
	{
		public CFCCoordSys(CForce force, int number) : base(force, number)
		{
		}

		public override EForceObjectType ObjectType { get { return EForceObjectType.CurrentSensing; } }
		public override string Prefix { get { return "FCS"; } }

		public float X_Position { get; set; }
		public float Y_Position { get; set; }
		public float Z_Position { get; set; }
		public EFCSOrientMode OrientationMode { get; set; }
		public float U_Coordinate { get; set; }
		public float V_Coordinate { get; set; }
		public float W_Coordinate { get; set; }
		public int RobotLocal { get; set; }
	}

	/// <summary>
	/// Force monitor object (FM): which sensor is read, in which coordinate system, and the low
	/// pass filter of each axis and of the force and torque magnitudes.
	/// </summary>
	public class CFCMonitor : CFCObject
	{
		public CFCMonitor(CForce force, int number) : base(force, number)
		{
			this.ForceSensor = 1;
			this.Fx_LPF_TimeConstant = 0.01f;
			this.Fy_LPF_TimeConstant = 0.01f;
			this.Fz_LPF_TimeConstant = 0.01f;
			this.Tx_LPF_TimeConstant = 0.01f;
			this.Ty_LPF_TimeConstant = 0.01f;
			this.Tz_LPF_TimeConstant = 0.01f;
			this.Fmag_LPF_TimeConstant = 0.01f;
			this.Tmag_LPF_TimeConstant = 0.01f;
		}

		public override EForceObjectType ObjectType { get { return EForceObjectType.Measurement; } }
		public override string Prefix { get { return "FM"; } }

		public int ForceSensor { get; set; }
		public int CoordinateSystem { get; set; }
		public int RobotTool { get; set; }
		public int RobotLocal { get; set; }
		public EFMAxes Fmag_Axes { get; set; }
		public EFMAxes Tmag_Axes { get; set; }

		public bool Fx_LPF_Enable { get; set; }
		public float Fx_LPF_TimeConstant { get; set; }
		public bool Fy_LPF_Enable { get; set; }
		public float Fy_LPF_TimeConstant { get; set; }
		public bool Fz_LPF_Enable { get; set; }
		public float Fz_LPF_TimeConstant { get; set; }
		public bool Tx_LPF_Enable { get; set; }
		public float Tx_LPF_TimeConstant { get; set; }
		public bool Ty_LPF_Enable { get; set; }
		public float Ty_LPF_TimeConstant { get; set; }
		public bool Tz_LPF_Enable { get; set; }
		public float Tz_LPF_TimeConstant { get; set; }
		public bool Fmag_LPF_Enable { get; set; }
		public float Fmag_LPF_TimeConstant { get; set; }
		public bool Tmag_LPF_Enable { get; set; }
		public float Tmag_LPF_TimeConstant { get; set; }
	}
}

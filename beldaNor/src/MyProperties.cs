/*
 * Holds the property set of an object. Each CMyProperty carries codes, names, units, edit
 * settings, a value with its previous value, and an optional list of named choices. CMyProperties
 * keeps them in an ordered list, plus an optional list of CMyPropertyData change flags keyed by
 * property code. Every Create overload ends in the fourteen-argument one, which fills the
 * property, ensures a data entry exists for its code, raises PropertyAddedEvent, calls the virtual
 * PropertyAdded, then derives ValueText and appends the property. Lookups are linear scans
 * returning the first match, and Sort reorders by full name and renumbers Index.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Collections.Generic;

namespace beldaNor
{
	//------------------------------------------------

	public class CMyPropertyData
	{
		/// <summary>
		/// Per-code flag that ClearData resets to false; ChangeDisabled is never changed by
		/// CMyProperties.
		/// </summary>
		public bool Changed;
		public bool ChangeDisabled;
		public int PropCode;

		public CMyPropertyData(int propCode)
		{
			PropCode = propCode;
			Changed = false;
			ChangeDisabled = false;
		}
	}

	//------------------------------------------------

	public class CMyProperty
	{
		public int PropCode;
		public string PropName;
		public string PropFullName;
		public string PropUnits;
		public object DefaultValue;
		public string ValueText;
		public bool Persistent;
		public int HelpID;
		public int DescCaption;
		public EPropRelation Relation;
		/// <summary>
		/// Position in the owning list, set by Create and renumbered by Sort. Remove does not
		/// renumber, so later entries keep their old Index until Sort runs.
		/// </summary>
		public int Index;
		public EPropValueStyle ValueStyle;
		public EPropEditStyle EditStyle;
		public int MaxChars;
		public string SpecialChars;

		/// <summary>
		/// Parallel lists: a choice name and its value share an index, kept in step by AddChoice
		/// adding to both.
		/// </summary>
		private List<string> m_choiceNames;
		private List<object> m_choiceValues;
		private string m_propNameInFile;
		private object m_propValue;
		private object m_propPrevValue;

		//------------------------------------------------

		public CMyProperty()
		{
			m_choiceNames = new List<string>();
			m_choiceValues = new List<object>();
			Relation = EPropRelation.None;
			DefaultValue = null;
			m_propNameInFile = null;
		}

		//------------------------------------------------

		public bool HasChoices
		{
			get { return (m_choiceValues.Count > 0); }
		}

		//------------------------------------------------

		public bool HasDefaultValue
		{
			get { return (DefaultValue != null); }
		}

		//------------------------------------------------

		public bool IsDefaultValue
		{
			// With no default this reports true. Otherwise it uses Equals on the boxed values, so
			// an int 1 does not equal a double 1.0, and a null current value throws.
			get
			{
				object defValue = DefaultValue;
				if (defValue != null)
					return m_propValue.Equals(defValue);
				return true;
			}
		}

		//------------------------------------------------

		public bool IsChild
		{
			get { return (Relation == EPropRelation.Child); }
		}

		//------------------------------------------------

		public bool IsParent
		{
			get { return (Relation == EPropRelation.Parent); }
		}

		//------------------------------------------------

		public string PropNameInFile
		{
			get
			{
				// Falls back to PropFullName when no file name was set or it is empty.
				if (string.IsNullOrEmpty(m_propNameInFile))
					return PropFullName;
				return m_propNameInFile;
			}
			set {m_propNameInFile = value;}
		}

		//------------------------------------------------

		public object PropValue
		{
			get {return m_propValue;}
			set
			{
				// Every assignment shifts the old value into PropPrevValue, so after Create's
				// single assignment the previous value is null.
				m_propPrevValue = m_propValue;
				m_propValue = value;
			}
		}

		//------------------------------------------------

		public object PropPrevValue
		{
			get {return m_propPrevValue;}
			set {m_propPrevValue = value;}
		}

		//------------------------------------------------

		public void AddChoice(string name, object value)
		{
			m_choiceNames.Add(name);
			m_choiceValues.Add(value);
		}

		//------------------------------------------------

		public int GetChoiceCount()
		{
			return(m_choiceNames.Count);
		}

		//------------------------------------------------

		public int GetChoiceIndexByName(string name)
		{
			// Returns the first match when names repeat, and -1 when the name is absent.
			for (int i = 0; i < m_choiceNames.Count; i++)
			{
				if (name == m_choiceNames[i])
				{
					return(i);
				}
			}
			return(-1);
		}

		//------------------------------------------------

		public string GetChoiceName(object value)
		{
			for (int i = 0; i < m_choiceValues.Count; i++)
			{
				// value.Equals needs a matching type, and a null value throws; a value matching no
				// choice gives the text Unknown.
				if (value.Equals(m_choiceValues[i]))
				{
					return(m_choiceNames[i]);
				}
			}
			return("Unknown");
		}

		//------------------------------------------------

		public string GetChoiceNameByIndex(int index)
		{
			// Throws ArgumentOutOfRangeException for an index outside 0 to GetChoiceCount()-1.
			return(m_choiceNames[index]);
		}

		//------------------------------------------------

		public object GetChoiceValue(string name)
		{
			for (int i = 0; i < m_choiceNames.Count; i++)
			{
				if (name == m_choiceNames[i])
				{
					return(m_choiceValues[i]);
				}
			}
			return(null);
		}
	}

	//------------------------------------------------

	public class CMyProperties
	{
		public SSupportVersions SupportedVersions;

		public class PropertyAddedEventArgs : System.EventArgs
		{
			public CMyProperty NewProperty;	// property added

			public PropertyAddedEventArgs(CMyProperty newProperty)
			{
				this.NewProperty = newProperty;
			}
		}

		public delegate void PropertyAddedEventHandler(object sender, 
			PropertyAddedEventArgs e);

		public event PropertyAddedEventHandler PropertyAddedEvent;

		#region Member data

		private List<CMyProperty> m_props;
		private List<CMyPropertyData> m_propData;

		#endregion

		#region Constructor

		/// <summary>
		/// SupportedVersions starts from an SSupportVersions on which SetAllSupported(true) has
		/// been called. m_propData stays null until Data is assigned, and only then does Create
		/// record per-code entries.
		/// </summary>
		public CMyProperties()
		{
			m_props = new List<CMyProperty>();
			m_propData = null;
			SSupportVersions supportedVersions = new SSupportVersions();
			supportedVersions.SetAllSupported(true);
			SupportedVersions = supportedVersions;
		}

		#endregion

		#region Properties

		//------------------------------------------------

		public CMyProperty this[string propFullName]
		{
			get
			{
				// Linear scan by full name; returns null when absent and the first match when
				// names repeat.
				for (int i = 0; i < m_props.Count; i++)
					if (propFullName == m_props[i].PropFullName)
						return m_props[i];
				return null;
			}
		}

		//------------------------------------------------

		public CMyProperty this[int index]
		{
			get {return m_props[index];}
		}

		//------------------------------------------------

		public int Count
		{
			get { return m_props.Count; }
		}

		//------------------------------------------------

		public CMyPropertyData GetData(int propCode)
		{
			// Returns null when no data list is attached or no entry has the code.
			if (m_propData != null && m_propData.Count > 0)
				for (int i = 0; i < m_propData.Count; i++)
					if (m_propData[i].PropCode == propCode)
						return m_propData[i];
			return null;
		}

		//------------------------------------------------

		public List<CMyPropertyData> Data
		{
			// Assigning Data stores the caller's list itself, so entries that Create adds appear
			// in that list.
			get {return m_propData;}
			set {m_propData = value;}
		}

		//------------------------------------------------

		public void ClearData()
		{
			int i;
			if (m_propData != null)
			{
				for (i = 0; i < m_propData.Count; i++)
					m_propData[i].Changed = false;
			}
		}

		//------------------------------------------------

		public void ClearValues()
		{
			for (int i = 0; i < m_props.Count; i++)
			{
				// Only the display text is cleared; PropValue and PropPrevValue keep their
				// contents.
				string text = "";
				m_props[i].ValueText = text;
			}
		}

		//------------------------------------------------

		public bool Contains(int propCode)
		{
			for (int i = 0; i < m_props.Count; i++)
				if (m_props[i].PropCode == propCode)
					return(true);
			return(false);
		}

		//------------------------------------------------

		public CMyProperty Create(int propCode, string propName, string propFullName,
			int helpID, int descCaption,
			EPropRelation relation, object propValue, string propUnits, object defaultValue,
			bool persistent, EPropValueStyle valueStyle, EPropEditStyle editStyle, 
			int maxChars, string specialChars)
		{
			CMyProperty prop = new CMyProperty();
			prop.PropCode = propCode;
			prop.PropName = propName;
			prop.PropFullName = propFullName;
			prop.PropValue = propValue;
			prop.PropUnits = propUnits;
			prop.HelpID = helpID;
			prop.DescCaption = descCaption;
			prop.Relation = relation;
			prop.DefaultValue = defaultValue;
			prop.Persistent = persistent;
			prop.ValueStyle = valueStyle;
			prop.EditStyle = editStyle;
			prop.MaxChars = maxChars;
			prop.SpecialChars = specialChars;
			// Index is the position the property will take once it is appended below.
			prop.Index = m_props.Count;

			// Keeps at most one data entry per code: an existing entry for this code is reused,
			// not duplicated.
			if (m_propData != null)
			{
				bool found = false;
				for (int i = 0; i < m_propData.Count; i++)
				{
					if (m_propData[i].PropCode == propCode)
					{
						found = true;
						break;
					}
				}
				if (!found)
					m_propData.Add(new CMyPropertyData(propCode));
			}

			// Taken before the hooks run and used for the ValueText formatting below; a null
			// propValue throws here.
			System.Type propType = prop.PropValue.GetType();

			// Event
			PropertyAddedEventArgs e = new PropertyAddedEventArgs(prop);
			// The event and the virtual hook run before ValueText is set and before the property
			// is in the list. Handlers can add choices or preset ValueText, but the indexers,
			// Count and lookups do not yet see the new property.
			if (PropertyAddedEvent != null)
				PropertyAddedEvent(this, e);

			// Virtual
			PropertyAdded(prop);

			// A choice name takes precedence; a value that is not among the choices shows as
			// Unknown.
			if (prop.GetChoiceCount() > 0)
			{
				prop.ValueText = prop.GetChoiceName(propValue);
			}
			else
			{
				if (propType == typeof(Single))
				{
					Single sValue = (Single)propValue;
					// Floats get three decimals in the current culture, e.g. 1.5 gives 1.500; any
					// ValueText set by a handler is replaced.
					prop.ValueText = sValue.ToString("0.000");
				}
				else if (propType == typeof(Double))
				{
					Double dValue = (Double)propValue;
					prop.ValueText = dValue.ToString("0.000");
				}
				else
				{
					// For other types, a ValueText preset by a handler is kept; otherwise the
					// value's ToString is used.
					if (string.IsNullOrEmpty(prop.ValueText))
						prop.ValueText = propValue.ToString();
				}
			}

			m_props.Add(prop);
			return(prop);
		}

		//------------------------------------------------

		public CMyProperty Create(int propCode, string propName,
			int helpID, int descCaption, object propValue, string propUnits,
			object defaultValue, bool persistent, EPropValueStyle valueStyle,
			EPropEditStyle editStyle, int maxChars, string specialChars)
		{
			// Shorter overloads reuse propName as the full name and default to no relation,
			// AlphaNumeric editing, zero maxChars and empty special characters.
			return Create(propCode, propName, propName, helpID, descCaption, EPropRelation.None, 
				propValue, propUnits, defaultValue, persistent, valueStyle,
				editStyle, maxChars, specialChars);
		}

		//------------------------------------------------

		public CMyProperty Create(int propCode, string propName, string propFullName,
			int helpID, int descCaption, EPropRelation relation, object propValue, string propUnits,
			object defaultValue, bool persistent, EPropValueStyle valueStyle)
		{
			return Create(propCode, propName, propFullName, helpID, descCaption, relation, 
				propValue, propUnits, defaultValue, persistent, valueStyle, EPropEditStyle.AlphaNumeric, 0, "");
		}

		//------------------------------------------------

		public CMyProperty Create(int propCode, string propName,
			int helpID, int descCaption, object propValue, string propUnits,
			object defaultValue, bool persistent, EPropValueStyle valueStyle)
		{
			return Create(propCode, propName, propName, helpID, descCaption, EPropRelation.None,
				propValue, propUnits, defaultValue, persistent, valueStyle, EPropEditStyle.AlphaNumeric, 0, "");
		}

		//------------------------------------------------

		public CMyProperty Create(int propCode, string propName,
			int helpID, int descCaption, string propUnits, EPropValueStyle valueStyle)
		{
			string valueStr = "";
			object value = valueStr;
			// Empty-string value with no default, not persistent.
			return Create(propCode, propName, propName, helpID, descCaption, EPropRelation.None,
				value, propUnits, null, false, valueStyle, EPropEditStyle.AlphaNumeric, 0, valueStr);
		}

		//------------------------------------------------

		public CMyProperty Create(int propCode, string propName, string propFullName,
			int helpID, int descCaption, EPropRelation relation, string propUnits)
		{
			string valueStr = "";
			object value, defValue;
			// The empty string is both value and default, so IsDefaultValue holds until the value
			// changes; the property is ReadOnly.
			value = defValue = valueStr;
			return Create(propCode, propName, propFullName, helpID, descCaption, relation,
				value, propUnits, defValue, false, EPropValueStyle.ReadOnly, EPropEditStyle.AlphaNumeric, 0, valueStr);
		}

		//------------------------------------------------

		public CMyProperty Create(int propCode, string propName,
			int helpID, int descCaption, string propUnits, object propValue)
		{
			return Create(propCode, propName, propName, helpID, descCaption, EPropRelation.None, propValue, propUnits,
				null, false, EPropValueStyle.ReadOnly, EPropEditStyle.AlphaNumeric, 0, "");
		}

		//------------------------------------------------

		public CMyProperty Create(int propCode, string propName,
			int helpID, int descCaption, string propUnits)
		{
			string valueStr = "";
			object value = valueStr;
			return Create(propCode, propName, propName, helpID, descCaption, EPropRelation.None,
				value, propUnits, null, false, EPropValueStyle.ReadOnly, EPropEditStyle.AlphaNumeric, 0, valueStr);
		}

		//------------------------------------------------

		public CMyProperty GetProperty(string parentName, string childName)
		{
			bool found = false;
			for (int i = 0; i < m_props.Count; i++)
			{
				// Works in two phases: find the first parent named parentName, then return the
				// first child named childName anywhere after it, even past later parents. Returns
				// null if either is missing.
				if (!found)
				{
					if (parentName == m_props[i].PropName && m_props[i].IsParent)
					{
						found = true;
					}
				}
				else
				{
					if (childName == m_props[i].PropName && m_props[i].IsChild)
					{
						return m_props[i];
					}
				}
			}
			return null;
		}

		//------------------------------------------------

		public CMyProperty GetPropertyByPropCode(int propCode)
		{
			for (int i = 0; i < m_props.Count; i++)
			{
				if (m_props[i].PropCode == propCode)
				{
					return (m_props[i]);
				}
			}
			return (null);
		}

		//------------------------------------------------

		public virtual void PropertyAdded(CMyProperty prop)
		{}

		//------------------------------------------------

		public void Remove(int propCode)
		{
			for (int i = 0; i < m_props.Count; i++)
			{
				if (m_props[i].PropCode == propCode)
				{
					// Only the first property with the code is removed; its data entry stays in
					// Data.
					m_props.RemoveAt(i);
					break;
				}
			}
		}

		//------------------------------------------------

		public void RemoveAll()
		{
			// Clears the properties only; Data is left as it is.
			m_props.RemoveRange(0, m_props.Count);
		}

		//------------------------------------------------

		public void Sort()
		{
			// List.Sort is not stable, so properties with equal full names may swap places;
			// indexes are then rebuilt to match the new order.
			m_props.Sort(CompareByPropName);

			int i;
			for (i = 0; i < m_props.Count; i++)
				m_props[i].Index = i;
		}

		//------------------------------------------------

		private static int CompareByPropName(CMyProperty x, CMyProperty y)
		{
			if (x == null)
			{
				// Nulls sort first: both null gives 0, and ~0 gives -1 when only x is null.
				// Otherwise string.CompareTo compares full names, which is culture-sensitive and
				// throws if x's full name is null.
				int c = 0;
				if (y != null)
					c = ~c;
				return c;
			}
			else if (y == null)
			{
				return 1;
			}
			return x.PropFullName.CompareTo(y.PropFullName);
		}

		#endregion
	}
}

// Stands in for the commercial Infragistics WinForms control suite (Infragistics.Win.UltraWinToolbars):
// a toolbars manager whose menus and toolbars are shown with WinForms MenuStrip/ToolStrip in the
// dock areas the designer places on the form. Tools are kept by key: a tool added to a toolbar or
// popup menu shares the settings (caption, enabled, visible, checked, value) of the manager's tool
// with the same key, as the callers expect. Written from the callers in this repository.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Keeps one tool per key in the manager's RootToolsCollection. Each placement on a toolbar or
	/// popup menu reads caption, enabled, checked and value state from that tool through Root.
	/// Setting changes call ToolStateChanged, which reapplies state to every ToolStripItem recorded
	/// for the key in m_items. Structural changes call StructureChanged; it waits until EndInit or
	/// the last EndUpdate, and otherwise posts a single Rebuild through BeginInvoke on a dock area
	/// whose handle exists. Rebuild makes a MenuStrip or ToolStrip for each toolbar whose position
	/// has a dock area, fills it through CreateItem and FillMenu, and then lays toolbars out by
	/// DockedRow and DockedColumn. Item clicks go through ClickTool, which toggles state buttons
	/// within their option set and then raises ToolClick.
	/// </summary>
	public enum DockedPosition { Top, Bottom, Left, Right }
	public enum RuntimeCustomizationOptions { Default, AllowCustomizeDialog }
	public enum ToolDisplayStyle { Default, ImageAndText, TextOnlyAlways }
	public enum ToolbarStyle { Default, Office2000, Office2003 }
	public enum StateButtonMenuDisplayStyle { Default, DisplayToolImage }

	public class ToolClickEventArgs : EventArgs
	{
		private readonly ToolBase m_tool;
		public ToolClickEventArgs(ToolBase tool) { m_tool = tool; }
		public ToolBase Tool { get { return m_tool; } }
	}

	public class ToolEventArgs : EventArgs
	{
		private readonly ToolBase m_tool;
		public ToolEventArgs(ToolBase tool) { m_tool = tool; }
		public ToolBase Tool { get { return m_tool; } }
	}

	public class BeforeToolDropdownEventArgs : CancelEventArgs
	{
		private readonly ToolBase m_tool;
		public BeforeToolDropdownEventArgs(ToolBase tool) { m_tool = tool; }
		public ToolBase Tool { get { return m_tool; } }
	}

	public class ToolDropdownEventArgs : EventArgs
	{
		private readonly ToolBase m_tool;
		public ToolDropdownEventArgs(ToolBase tool) { m_tool = tool; }
		public ToolBase Tool { get { return m_tool; } }
	}

	public class BeforeToolbarListDropdownEventArgs : CancelEventArgs
	{
	}

	public class CancelableToolbarEventArgs : CancelEventArgs
	{
		private readonly UltraToolbar m_toolbar;
		public CancelableToolbarEventArgs(UltraToolbar toolbar) { m_toolbar = toolbar; }
		public UltraToolbar Toolbar { get { return m_toolbar; } }
	}

	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);
	public delegate void ToolEventHandler(object sender, ToolEventArgs e);
	public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);
	public delegate void ToolDropdownEventHandler(object sender, ToolDropdownEventArgs e);
	public delegate void BeforeToolbarListDropdownEventHandler(object sender, BeforeToolbarListDropdownEventArgs e);
	public delegate void CancelableToolbarEventHandler(object sender, CancelableToolbarEventArgs e);

	/// <summary>The strings of the toolbars' built-in menus.</summary>
	public static class Resources
	{
		private static readonly ResourceCustomizer s_customizer = new ResourceCustomizer();
		public static ResourceCustomizer Customizer { get { return s_customizer; } }
	}

	// ------------------------------------------------------------------ tool settings

	public class AppearancesSmall
	{
		public AppearanceBase Appearance { get; set; }
		public AppearanceBase AppearanceOnMenu { get; set; }
		public AppearanceBase AppearanceOnToolbar { get; set; }
	}

	public class AppearancesLarge
	{
		public AppearanceBase AppearanceOnToolbar { get; set; }
	}

	/// <summary>Settings shared by every instance of a tool (same key).</summary>
	public class SharedProps
	{
		internal ToolBase Owner;
		private string m_caption;
		private bool m_enabled = true;
		private bool m_visible = true;
		private string m_toolTipText;
		private Shortcut m_shortcut;
		private ToolDisplayStyle m_displayStyle;
		private int m_width;
		private readonly AppearancesSmall m_small = new AppearancesSmall();
		private readonly AppearancesLarge m_large = new AppearancesLarge();

		private void Changed()
		{
			if (Owner != null)
				Owner.StateChanged();
		}

		public string Caption { get { return m_caption ?? ""; } set { m_caption = value; Changed(); } }
		public bool Enabled { get { return m_enabled; } set { if (m_enabled != value) { m_enabled = value; Changed(); } } }
		public bool Visible { get { return m_visible; } set { if (m_visible != value) { m_visible = value; Changed(); } } }
		public string ToolTipText { get { return m_toolTipText ?? ""; } set { m_toolTipText = value; Changed(); } }
		public Shortcut Shortcut { get { return m_shortcut; } set { m_shortcut = value; Changed(); } }
		public ToolDisplayStyle DisplayStyle { get { return m_displayStyle; } set { m_displayStyle = value; Changed(); } }
		public int Width { get { return m_width; } set { m_width = value; Changed(); } }
		public int MinWidth { get; set; }
		public int MaxWidth { get; set; }
		public string Category { get; set; }
		public bool ShowInCustomizer { get; set; }
		public object Tag { get; set; }
		public AppearancesSmall AppearancesSmall { get { return m_small; } }
		public AppearancesLarge AppearancesLarge { get { return m_large; } }

		internal Image SmallImage(bool onMenu)
		{
			AppearanceBase a = (onMenu ? m_small.AppearanceOnMenu : m_small.AppearanceOnToolbar) ?? m_small.Appearance ?? (onMenu ? null : m_large.AppearanceOnToolbar);
			object image = a != null ? a.Image : null;
			if (image is Icon)
				return ((Icon)image).ToBitmap();
			return image as Image;
		}
	}

	/// <summary>Settings of one placement of a tool.</summary>
	public class InstanceProps
	{
		internal ToolBase Owner;
		private bool m_isFirstInGroup;
		private int m_width;

		public bool IsFirstInGroup { get { return m_isFirstInGroup; } set { m_isFirstInGroup = value; if (Owner != null) Owner.StructureChanged(); } }
		public int Width { get { return m_width; } set { m_width = value; if (Owner != null) Owner.StateChanged(); } }
	}

	// ------------------------------------------------------------------ tools

	/// <summary>A command of the toolbars; placements of the same key share the manager's tool settings.</summary>
	public abstract class ToolBase
	{
		private readonly string m_key;
		private readonly SharedProps m_sharedProps = new SharedProps();
		private readonly InstanceProps m_instanceProps = new InstanceProps();
		internal ToolsCollection OwnerCollection;

		protected ToolBase(string key)
		{
			m_key = key;
			m_sharedProps.Owner = this;
			m_instanceProps.Owner = this;
		}

		public string Key { get { return m_key; } }
		public object Tag { get; set; }
		public DefaultableBoolean CustomizedVisible { get; set; }
		public InstanceProps InstanceProps { get { return m_instanceProps; } }

		/// <summary>The manager's tool of this key's settings, or this tool's own while it has none.</summary>
		public SharedProps SharedProps { get { return Root.m_sharedProps; } }

		internal UltraToolbarsManager Manager
		{
			get { return OwnerCollection != null ? OwnerCollection.Manager : null; }
		}

		/// <summary>The manager's tool with this key (the one holding the shared state).</summary>
		internal ToolBase Root
		{
			get
			{
				UltraToolbarsManager m = Manager;
				if (m != null && !(OwnerCollection is RootToolsCollection))
				{
					ToolBase root = m.Tools.Find(m_key);
					if (root != null)
						return root;
				}
				return this;
			}
		}

		internal void StateChanged()
		{
			UltraToolbarsManager m = Manager;
			if (m != null)
				m.ToolStateChanged(m_key);
		}

		internal void StructureChanged()
		{
			UltraToolbarsManager m = Manager;
			if (m != null)
				m.StructureChanged();
		}

		/// <summary>A new placement of this tool for another collection.</summary>
		internal abstract ToolBase CreateInstance();
	}

	public class ButtonTool : ToolBase
	{
		public ButtonTool(string key) : base(key) { }
		internal override ToolBase CreateInstance() { return new ButtonTool(Key); }
	}

	public class LabelTool : ToolBase
	{
		public LabelTool(string key) : base(key) { }
		internal override ToolBase CreateInstance() { return new LabelTool(Key); }
	}

	/// <summary>A button that stays pressed; in an option set only one is checked at a time.</summary>
	public class StateButtonTool : ToolBase
	{
		private bool m_checked;
		private string m_optionSetKey;

		public StateButtonTool(string key) : base(key) { }

		public StateButtonTool(string key, string optionSetKey) : base(key)
		{
			m_optionSetKey = optionSetKey;
		}

		internal override ToolBase CreateInstance() { return new StateButtonTool(Key, m_optionSetKey); }

		public StateButtonMenuDisplayStyle MenuDisplayStyle { get; set; }

		public string OptionSetKey
		{
			get { return ((StateButtonTool)Root).m_optionSetKey ?? m_optionSetKey; }
			set { m_optionSetKey = value; ((StateButtonTool)Root).m_optionSetKey = value; }
		}

		public bool Checked
		{
			get { return ((StateButtonTool)Root).m_checked; }
			set
			{
				StateButtonTool root = (StateButtonTool)Root;
				if (root.m_checked == value)
					return;
				root.m_checked = value;
				UltraToolbarsManager m = Manager;
				if (value && m != null && !string.IsNullOrEmpty(OptionSetKey))
					m.UncheckOthers(root, OptionSetKey);
				StateChanged();
			}
		}
	}

	/// <summary>A menu of tools, on a menu bar, a toolbar, or shown by ShowPopup.</summary>
	public class PopupMenuTool : ToolBase, IPopupItem
	{
		private readonly ToolsCollection m_tools;

		public PopupMenuTool(string key) : base(key)
		{
			m_tools = new ToolsCollection(this);
		}

		internal override ToolBase CreateInstance() { return new PopupMenuTool(Key); }

		/// <summary>The menu's tools (those of the manager's popup menu of this key).</summary>
		public ToolsCollection Tools { get { return ((PopupMenuTool)Root).m_tools; } }

		void IPopupItem.ShowPopup(Control owner, Point location)
		{
			UltraToolbarsManager m = Manager;
			if (m != null)
				m.ShowPopupMenu(this, owner, location);
		}
	}

	/// <summary>A drop-down list of the items of its value list.</summary>
	public class ComboBoxTool : ToolBase
	{
		private ValueList m_valueList = new ValueList();
		private int m_selectedIndex = -1;

		public ComboBoxTool(string key) : base(key) { }

		internal override ToolBase CreateInstance() { return new ComboBoxTool(Key); }

		private ComboBoxTool R { get { return (ComboBoxTool)Root; } }

		public ValueList ValueList
		{
			get { return R.m_valueList; }
			set { R.m_valueList = value ?? new ValueList(); R.m_selectedIndex = -1; StateChanged(); }
		}

		public int SelectedIndex
		{
			get { return R.m_selectedIndex; }
			set
			{
				ComboBoxTool r = R;
				if (value >= r.m_valueList.ValueListItems.Count)
					value = r.m_valueList.ValueListItems.Count - 1;
				if (r.m_selectedIndex == value)
					return;
				r.m_selectedIndex = value;
				r.m_valueList.SelectedIndex = value;
				StateChanged();
				UltraToolbarsManager m = Manager;
				if (m != null)
					m.RaiseToolValueChanged(this);
			}
		}

		/// <summary>Data value of the selected item.</summary>
		public object Value
		{
			get
			{
				ComboBoxTool r = R;
				return r.m_selectedIndex >= 0 && r.m_selectedIndex < r.m_valueList.ValueListItems.Count ? r.m_valueList.ValueListItems[r.m_selectedIndex].DataValue : null;
			}
			set { SelectedIndex = R.m_valueList.IndexOf(value); }
		}

		internal string Text
		{
			get
			{
				ComboBoxTool r = R;
				return r.m_selectedIndex >= 0 && r.m_selectedIndex < r.m_valueList.ValueListItems.Count ? r.m_valueList.ValueListItems[r.m_selectedIndex].DisplayText : "";
			}
		}
	}

	/// <summary>A tool that shows a control on a toolbar.</summary>
	public class ControlContainerTool : ToolBase
	{
		private Control m_control;
		public ControlContainerTool(string key) : base(key) { }
		internal override ToolBase CreateInstance() { return new ControlContainerTool(Key) { m_control = m_control }; }
		public Control Control { get { return ((ControlContainerTool)Root).m_control ?? m_control; } set { m_control = value; StructureChanged(); } }
	}

	// ------------------------------------------------------------------ collections

	/// <summary>Tools of a toolbar or popup menu, by index and by key.</summary>
	public class ToolsCollection : IEnumerable
	{
		internal readonly List<ToolBase> m_tools = new List<ToolBase>();
		private readonly object m_owner;

		internal ToolsCollection(object owner)
		{
			m_owner = owner;
		}

		internal UltraToolbarsManager Manager
		{
			get
			{
				if (m_owner is UltraToolbarsManager)
					return (UltraToolbarsManager)m_owner;
				if (m_owner is UltraToolbar)
					return ((UltraToolbar)m_owner).Manager;
				if (m_owner is PopupMenuTool)
					return ((PopupMenuTool)m_owner).Manager;
				return null;
			}
		}

		public int Count { get { return m_tools.Count; } }
		public ToolBase this[int index] { get { return m_tools[index]; } }

		public ToolBase this[string key]
		{
			get
			{
				ToolBase t = Find(key);
				if (t == null)
					throw new ArgumentException("Key not found: " + key);
				return t;
			}
		}

		internal ToolBase Find(string key)
		{
			foreach (ToolBase t in m_tools)
				if (t.Key == key)
					return t;
			return null;
		}

		public bool Exists(string key)
		{
			return Find(key) != null;
		}

		public virtual int Add(ToolBase tool)
		{
			if (tool.OwnerCollection == null || this is RootToolsCollection)
				tool.OwnerCollection = this;
			m_tools.Add(tool);
			Changed();
			return m_tools.Count - 1;
		}

		public void AddRange(ToolBase[] tools)
		{
			foreach (ToolBase t in tools)
			{
				if (t.OwnerCollection == null || this is RootToolsCollection)
					t.OwnerCollection = this;
				m_tools.Add(t);
			}
			Changed();
		}

		/// <summary>Places the manager's tool of this key here.</summary>
		public ToolBase AddTool(string key)
		{
			UltraToolbarsManager m = Manager;
			ToolBase root = m != null ? m.Tools.Find(key) : null;
			if (root == null)
				throw new ArgumentException("Key not found: " + key);
			ToolBase instance = root.CreateInstance();
			instance.OwnerCollection = this;
			m_tools.Add(instance);
			Changed();
			return instance;
		}

		public void Remove(ToolBase tool)
		{
			if (!m_tools.Remove(tool))
			{
				ToolBase same = tool != null ? Find(tool.Key) : null;
				if (same != null)
					m_tools.Remove(same);
			}
			Changed();
		}

		public void Clear()
		{
			m_tools.Clear();
			Changed();
		}

		private void Changed()
		{
			UltraToolbarsManager m = Manager;
			if (m != null)
				m.StructureChanged();
		}

		public IEnumerator GetEnumerator()
		{
			return m_tools.ToArray().GetEnumerator();
		}
	}

	/// <summary>The manager's own tools: one per key, holding the shared settings.</summary>
	public class RootToolsCollection : ToolsCollection
	{
		internal RootToolsCollection(UltraToolbarsManager manager) : base(manager) { }

		public override int Add(ToolBase tool)
		{
			// the manager's tool of a key carries the state its placements share
			ToolBase old = Find(tool.Key);
			if (old != null && old != tool)
				m_tools.Remove(old);
			return base.Add(tool);
		}
	}

	public class OptionSet
	{
		private readonly string m_key;
		public OptionSet(string key) { m_key = key; }
		internal OptionSet(string key, bool allowAllUp) { m_key = key; AllowAllUp = allowAllUp; }
		public string Key { get { return m_key; } }
		public bool AllowAllUp { get; set; }
	}

	public class OptionSetCollection : IEnumerable
	{
		private readonly List<OptionSet> m_sets = new List<OptionSet>();

		public int Count { get { return m_sets.Count; } }
		public OptionSet this[int index] { get { return m_sets[index]; } }

		public OptionSet this[string key]
		{
			get
			{
				OptionSet s = Find(key);
				if (s == null)
					throw new ArgumentException("Key not found: " + key);
				return s;
			}
		}

		internal OptionSet Find(string key)
		{
			return m_sets.Find(s => s.Key == key);
		}

		public OptionSet Add(bool allowAllUp, string key)
		{
			OptionSet s = new OptionSet(key, allowAllUp);
			m_sets.Add(s);
			return s;
		}

		public int Add(OptionSet optionSet)
		{
			m_sets.Add(optionSet);
			return m_sets.Count - 1;
		}

		public IEnumerator GetEnumerator()
		{
			return m_sets.GetEnumerator();
		}
	}

	// ------------------------------------------------------------------ toolbars

	/// <summary>What the user may do with a toolbar; kept as settings.</summary>
	public class ToolbarSettings
	{
		/// <summary>
		/// Nothing in this stub reads these settings, so toolbars can never be moved, floated,
		/// hidden or customized by the user, and FloatingLocation and FloatingSize below are only
		/// stored; Infragistics applies them to what the user may do with the toolbar.
		/// </summary>
		public DefaultableBoolean AllowCustomize { get; set; }
		public DefaultableBoolean AllowDockBottom { get; set; }
		public DefaultableBoolean AllowDockLeft { get; set; }
		public DefaultableBoolean AllowDockRight { get; set; }
		public DefaultableBoolean AllowDockTop { get; set; }
		public DefaultableBoolean AllowFloating { get; set; }
		public DefaultableBoolean AllowHiding { get; set; }
		public DefaultableBoolean FillEntireRow { get; set; }
	}

	/// <summary>A toolbar (or the menu bar) of the manager.</summary>
	public class UltraToolbar
	{
		private readonly string m_key;
		private readonly ToolsCollection m_tools;
		private readonly ToolbarSettings m_settings = new ToolbarSettings();
		private string m_text;
		private bool m_visible = true;
		private bool m_isMainMenuBar;
		internal UltraToolbarsManager Manager;
		internal ToolStrip Strip;

		public UltraToolbar(string key)
		{
			m_key = key;
			m_tools = new ToolsCollection(this);
		}

		public string Key { get { return m_key; } }
		public ToolsCollection Tools { get { return m_tools; } }
		/// <summary>The tools placed on this toolbar.</summary>
		public ToolsCollection NonInheritedTools { get { return m_tools; } }
		public ToolbarSettings Settings { get { return m_settings; } }
		public DockedPosition DockedPosition { get; set; }
		public int DockedColumn { get; set; }
		public int DockedRow { get; set; }
		public Point FloatingLocation { get; set; }
		public Size FloatingSize { get; set; }

		public string Text
		{
			get { return m_text ?? m_key; }
			set { m_text = value; if (Strip != null) Strip.Text = value; }
		}

		public bool IsMainMenuBar
		{
			get { return m_isMainMenuBar; }
			set { m_isMainMenuBar = value; if (Manager != null) Manager.StructureChanged(); }
		}

		public bool Visible
		{
			get { return m_visible; }
			set
			{
				if (m_visible == value)
					return;
				m_visible = value;
				if (Manager != null)
					Manager.LayoutDockAreas();
			}
		}

		/// <summary>Height of the toolbar as shown.</summary>
		public int Height { get { return Strip != null && m_visible ? Strip.Height : 0; } }
	}

	public class UltraToolbarsCollection : IEnumerable
	{
		private readonly UltraToolbarsManager m_manager;
		private readonly List<UltraToolbar> m_toolbars = new List<UltraToolbar>();

		internal UltraToolbarsCollection(UltraToolbarsManager manager)
		{
			m_manager = manager;
		}

		public int Count { get { return m_toolbars.Count; } }
		public UltraToolbar this[int index] { get { return m_toolbars[index]; } }

		public UltraToolbar this[string key]
		{
			get
			{
				UltraToolbar t = m_toolbars.Find(b => b.Key == key);
				if (t == null)
					throw new ArgumentException("Key not found: " + key);
				return t;
			}
		}

		public void AddRange(UltraToolbar[] toolbars)
		{
			foreach (UltraToolbar t in toolbars)
			{
				t.Manager = m_manager;
				m_toolbars.Add(t);
			}
			m_manager.StructureChanged();
		}

		public IEnumerator GetEnumerator()
		{
			return m_toolbars.GetEnumerator();
		}
	}

	// ------------------------------------------------------------------ the manager

	/// <summary>Keeps the tools and toolbars and shows them in its dock areas and popup menus.</summary>
	public class UltraToolbarsManager : Component, ISupportInitialize
	{
		private readonly RootToolsCollection m_tools;
		private readonly UltraToolbarsCollection m_toolbars;
		private readonly OptionSetCollection m_optionSets = new OptionSetCollection();
		private readonly List<UltraToolbarsDockArea> m_dockAreas = new List<UltraToolbarsDockArea>();
		private readonly Dictionary<string, List<ToolStripItem>> m_items = new Dictionary<string, List<ToolStripItem>>();
		private bool m_enabled = true;
		private int m_updating;
		private bool m_initializing;
		private bool m_rebuildPending;
		private bool m_showShortcutsInToolTips;
		private int m_menuDepth;
		private bool m_rebuildPosted;

		public event ToolClickEventHandler ToolClick;
		public event ToolEventHandler ToolValueChanged;
		public event BeforeToolDropdownEventHandler BeforeToolDropdown;
		public event ToolDropdownEventHandler AfterToolCloseup;
		/// <summary>
		/// This stub never raises BeforeToolbarListDropdown or BeforeToolbarReset, because it has
		/// no toolbar list menu and no toolbar reset; Infragistics raises them when its toolbar
		/// list drops down and before a toolbar is reset.
		/// </summary>
		public event BeforeToolbarListDropdownEventHandler BeforeToolbarListDropdown;
		public event CancelableToolbarEventHandler BeforeToolbarReset;

		public UltraToolbarsManager()
		{
			m_tools = new RootToolsCollection(this);
			m_toolbars = new UltraToolbarsCollection(this);
		}

		public UltraToolbarsManager(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		public RootToolsCollection Tools { get { return m_tools; } }
		public UltraToolbarsCollection Toolbars { get { return m_toolbars; } }
		public OptionSetCollection OptionSets { get { return m_optionSets; } }
		public string Name { get { return Site != null ? Site.Name : GetType().Name; } }
		public Cursor Cursor { get; set; }
		public int DesignerFlags { get; set; }
		public Control DockWithinContainer { get; set; }
		public Type DockWithinContainerBaseType { get; set; }
		/// <summary>
		/// LockToolbars and Style are only stored in this stub and change nothing shown; in
		/// Infragistics, LockToolbars stops the user from dragging toolbars and Style chooses how
		/// the toolbars are drawn.
		/// </summary>
		public bool LockToolbars { get; set; }
		public bool MdiMergeable { get; set; }
		public DefaultableBoolean RightAlignedMenus { get; set; }
		public RuntimeCustomizationOptions RuntimeCustomizationOptions { get; set; }
		public bool ShowQuickCustomizeButton { get; set; }
		public ToolbarStyle Style { get; set; }

		public bool ShowShortcutsInToolTips
		{
			get { return m_showShortcutsInToolTips; }
			set { m_showShortcutsInToolTips = value; StructureChanged(); }
		}

		/// <summary>False disables every toolbar and menu of the manager.</summary>
		public bool Enabled
		{
			get { return m_enabled; }
			set
			{
				m_enabled = value;
				foreach (UltraToolbar t in m_toolbars)
					if (t.Strip != null)
						t.Strip.Enabled = value;
			}
		}

		public void BeginUpdate()
		{
			m_updating++;
		}

		public void EndUpdate()
		{
			if (m_updating > 0)
				m_updating--;
			if (m_updating == 0 && m_rebuildPending)
				StructureChanged();
		}

		public void BeginInit()
		{
			m_initializing = true;
		}

		public void EndInit()
		{
			m_initializing = false;
			StructureChanged();
		}

		/// <summary>Shows the popup menu tool of this key at the mouse position.</summary>
		public void ShowPopup(string key)
		{
			ShowPopup(key, null);
		}

		public void ShowPopup(string key, Control owner)
		{
			PopupMenuTool popup = m_tools[key] as PopupMenuTool;
			if (popup == null)
				throw new ArgumentException("Not a popup menu tool: " + key);
			Control c = owner ?? Form.ActiveForm;
			Point at = c != null ? c.PointToClient(Cursor.Position) : Cursor.Position;
			ShowPopupMenu(popup, c, at);
		}

		internal void ShowPopupMenu(PopupMenuTool popup, Control owner, Point location)
		{
			BeforeToolDropdownEventArgs e = new BeforeToolDropdownEventArgs(popup);
			if (BeforeToolDropdown != null)
				BeforeToolDropdown(this, e);
			if (e.Cancel)
				return;
			ContextMenuStrip menu = new ContextMenuStrip();
			FillMenu(menu.Items, popup);
			menu.Closed += delegate
			{
				if (AfterToolCloseup != null)
					AfterToolCloseup(this, new ToolDropdownEventArgs(popup));
				menu.BeginInvoke((MethodInvoker)delegate { ForgetItems(menu.Items); menu.Dispose(); });
			};
			if (owner != null)
				menu.Show(owner, location);
			else
				menu.Show(location);
		}

		internal void RaiseToolValueChanged(ToolBase tool)
		{
			if (ToolValueChanged != null)
				ToolValueChanged(this, new ToolEventArgs(tool));
		}

		internal void UncheckOthers(StateButtonTool root, string optionSetKey)
		{
			foreach (ToolBase t in m_tools)
			{
				StateButtonTool s = t as StateButtonTool;
				if (s != null && s != root && s.OptionSetKey == optionSetKey && s.Checked)
					s.Checked = false;
			}
		}

		internal void AddDockArea(UltraToolbarsDockArea area)
		{
			if (!m_dockAreas.Contains(area))
				m_dockAreas.Add(area);
			StructureChanged();
		}

		internal void RemoveDockArea(UltraToolbarsDockArea area)
		{
			m_dockAreas.Remove(area);
		}

		// ---------------------------------------------------------------- building the strips

		/// <summary>Tools, toolbars or placements changed: rebuild the shown toolbars.</summary>
		internal void StructureChanged()
		{
			if (m_initializing || m_updating > 0)
			{
				m_rebuildPending = true;
				return;
			}
			// Several changes in a row (tools added in a loop) rebuild once, when the form is idle.
			UltraToolbarsDockArea shown = m_dockAreas.Find(a => a.IsHandleCreated && !a.IsDisposed);
			if (shown != null && !m_rebuildPosted)
			{
				m_rebuildPosted = true;
				m_rebuildPending = true;
				shown.BeginInvoke((MethodInvoker)delegate
				{
					m_rebuildPosted = false;
					if (m_rebuildPending && !m_initializing && m_updating == 0)
						Rebuild();
				});
				return;
			}
			if (m_rebuildPosted)
			{
				m_rebuildPending = true;
				return;
			}
			Rebuild();
		}

		private void Rebuild()
		{
			m_rebuildPending = false;
			foreach (UltraToolbar toolbar in m_toolbars)
			{
				UltraToolbarsDockArea area = m_dockAreas.Find(a => a.DockedPosition == toolbar.DockedPosition);
				if (area == null)
					continue;
				if (toolbar.Strip != null)
				{
					ForgetItems(toolbar.Strip.Items);
					toolbar.Strip.Items.Clear();
				}
				else
				{
					toolbar.Strip = toolbar.IsMainMenuBar ? new MenuStrip() : new ToolStrip();
					toolbar.Strip.GripStyle = ToolStripGripStyle.Hidden;
					toolbar.Strip.Dock = DockStyle.None;
					toolbar.Strip.AutoSize = true;
					toolbar.Strip.Text = toolbar.Text;
					toolbar.Strip.ShowItemToolTips = true;
					if (area.DockedPosition == DockedPosition.Left || area.DockedPosition == DockedPosition.Right)
						toolbar.Strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
					area.Controls.Add(toolbar.Strip);
				}
				toolbar.Strip.Enabled = m_enabled;
				bool menu = toolbar.IsMainMenuBar;
				foreach (ToolBase tool in toolbar.Tools.m_tools)
				{
					if (tool.InstanceProps.IsFirstInGroup && toolbar.Strip.Items.Count > 0)
						toolbar.Strip.Items.Add(new ToolStripSeparator());
					ToolStripItem item = CreateItem(tool, menu ? ItemPlace.MenuBar : ItemPlace.Toolbar);
					if (item != null)
						toolbar.Strip.Items.Add(item);
				}
				if (menu && area.FindForm() != null && area.FindForm().MainMenuStrip == null)
					area.FindForm().MainMenuStrip = (MenuStrip)toolbar.Strip;
			}
			LayoutDockAreas();
		}

		internal void LayoutDockAreas()
		{
			foreach (UltraToolbarsDockArea area in m_dockAreas)
				area.LayoutToolbars(m_toolbars);
		}

		private enum ItemPlace { Toolbar, MenuBar, Menu }

		/// <summary>The WinForms item showing a tool, kept in step with the tool's settings.</summary>
		private ToolStripItem CreateItem(ToolBase tool, ItemPlace place)
		{
			ToolStripItem item;
			Action fillCombo = null;
			if (tool is PopupMenuTool)
			{
				ToolStripDropDownItem drop = place == ItemPlace.Toolbar ? (ToolStripDropDownItem)new ToolStripDropDownButton() : new ToolStripMenuItem();
				PopupMenuTool popup = (PopupMenuTool)tool;
				// filled now so that the menu's shortcut keys work before it was ever opened
				if (m_menuDepth < 8)
				{
					m_menuDepth++;
					FillMenu(drop.DropDownItems, popup);
					m_menuDepth--;
				}
				if (drop.DropDownItems.Count == 0)
					drop.DropDownItems.Add(new ToolStripMenuItem { Enabled = false, Visible = false });
				drop.DropDownOpening += delegate
				{
					ForgetItems(drop.DropDownItems);
					drop.DropDownItems.Clear();
					BeforeToolDropdownEventArgs e = new BeforeToolDropdownEventArgs(popup);
					if (BeforeToolDropdown != null)
						BeforeToolDropdown(this, e);
					if (!e.Cancel)
						FillMenu(drop.DropDownItems, popup);
					if (drop.DropDownItems.Count == 0)
						drop.DropDownItems.Add(new ToolStripMenuItem { Enabled = false, Visible = false });
				};
				drop.DropDownClosed += delegate
				{
					if (AfterToolCloseup != null)
						AfterToolCloseup(this, new ToolDropdownEventArgs(popup));
				};
				item = drop;
			}
			else if (tool is ComboBoxTool)
			{
				ComboBoxTool combo = (ComboBoxTool)tool;
				ToolStripComboBox box = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, AutoSize = false };
				bool filling = false;
				Action fill = delegate
				{
					filling = true;
					box.Items.Clear();
					foreach (ValueListItem vi in combo.ValueList.ValueListItems)
						box.Items.Add(vi.DisplayText);
					box.SelectedIndex = combo.SelectedIndex < box.Items.Count ? combo.SelectedIndex : -1;
					filling = false;
				};
				fillCombo = fill;
				box.DropDown += delegate { fill(); };
				box.SelectedIndexChanged += delegate
				{
					if (!filling && box.SelectedIndex != combo.SelectedIndex)
						combo.SelectedIndex = box.SelectedIndex;
				};
				item = box;
			}
			else if (tool is LabelTool)
			{
				item = new ToolStripLabel();
			}
			else if (tool is ControlContainerTool)
			{
				Control c = ((ControlContainerTool)tool).Control;
				if (c == null)
					return null;
				item = new ToolStripControlHost(c);
			}
			else if (place == ItemPlace.Toolbar)
			{
				item = new ToolStripButton();
				item.Click += delegate { ClickTool(tool); };
			}
			else
			{
				item = new ToolStripMenuItem();
				item.Click += delegate { ClickTool(tool); };
			}
			item.Tag = new ItemInfo { Tool = tool, Place = place, FillCombo = fillCombo };
			List<ToolStripItem> list;
			if (!m_items.TryGetValue(tool.Key, out list))
				m_items[tool.Key] = list = new List<ToolStripItem>();
			list.Add(item);
			ApplyState(item);
			return item;
		}

		private class ItemInfo
		{
			public ToolBase Tool;
			public ItemPlace Place;
			public Action FillCombo;
		}

		private static ItemInfo Info(ToolStripItem item)
		{
			return item.Tag as ItemInfo;
		}

		private void FillMenu(ToolStripItemCollection items, PopupMenuTool popup)
		{
			foreach (ToolBase tool in popup.Tools.m_tools)
			{
				if (tool.InstanceProps.IsFirstInGroup && items.Count > 0)
					items.Add(new ToolStripSeparator());
				ToolStripItem item = CreateItem(tool, ItemPlace.Menu);
				if (item != null)
					items.Add(item);
			}
		}

		private void ForgetItems(ToolStripItemCollection items)
		{
			foreach (ToolStripItem item in items)
			{
				ItemInfo info = Info(item);
				List<ToolStripItem> list;
				if (info != null && m_items.TryGetValue(info.Tool.Key, out list))
					list.Remove(item);
				if (item is ToolStripDropDownItem)
					ForgetItems(((ToolStripDropDownItem)item).DropDownItems);
			}
		}

		internal void ToolStateChanged(string key)
		{
			List<ToolStripItem> list;
			if (m_items.TryGetValue(key, out list))
				foreach (ToolStripItem item in list.ToArray())
					ApplyState(item);
		}

		private void ApplyState(ToolStripItem item)
		{
			ItemInfo info = Info(item);
			if (info == null)
				return;
			ToolBase tool = info.Tool;
			SharedProps sp = tool.SharedProps;
			item.Enabled = sp.Enabled;
			item.Visible = sp.Visible;
			Image image = sp.SmallImage(info.Place == ItemPlace.Menu);
			bool textOnly = sp.DisplayStyle == ToolDisplayStyle.TextOnlyAlways;
			if (!(item is ToolStripComboBox))
			{
				item.Text = sp.Caption;
				item.Image = textOnly ? null : image;
				if (info.Place == ItemPlace.Toolbar && !(item is ToolStripLabel))
					item.DisplayStyle = textOnly || image == null ? ToolStripItemDisplayStyle.Text
						: sp.DisplayStyle == ToolDisplayStyle.ImageAndText ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
			}
			string tip = sp.ToolTipText;
			if (string.IsNullOrEmpty(tip) && info.Place == ItemPlace.Toolbar)
				tip = sp.Caption.Replace("&", "");
			if (m_showShortcutsInToolTips && sp.Shortcut != Shortcut.None && !string.IsNullOrEmpty(tip))
				tip += " (" + TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)sp.Shortcut) + ")";
			item.ToolTipText = tip;
			if (item is ToolStripMenuItem)
			{
				ToolStripMenuItem mi = (ToolStripMenuItem)item;
				try
				{
					mi.ShortcutKeys = (Keys)sp.Shortcut;
				}
				catch (Exception)
				{
				}
				if (tool is StateButtonTool)
					mi.Checked = ((StateButtonTool)tool).Checked;
			}
			if (item is ToolStripButton && tool is StateButtonTool)
				((ToolStripButton)item).Checked = ((StateButtonTool)tool).Checked;
			if (item is ToolStripComboBox)
			{
				ToolStripComboBox box = (ToolStripComboBox)item;
				int width = tool.InstanceProps.Width > 0 ? tool.InstanceProps.Width : sp.Width > 0 ? sp.Width : 120;
				box.Size = new Size(width, box.Height);
				info.FillCombo();
			}
			else if (item is ToolStripLabel && (tool.InstanceProps.Width > 0 || sp.Width > 0))
			{
				item.AutoSize = false;
				item.Width = tool.InstanceProps.Width > 0 ? tool.InstanceProps.Width : sp.Width;
			}
		}

		/// <summary>A click on a button or state button: toggles a state button, then raises ToolClick.</summary>
		private void ClickTool(ToolBase tool)
		{
			if (!tool.SharedProps.Enabled)
				return;
			StateButtonTool state = tool as StateButtonTool;
			if (state != null)
			{
				OptionSet set = string.IsNullOrEmpty(state.OptionSetKey) ? null : m_optionSets.Find(state.OptionSetKey);
				if (!state.Checked)
					state.Checked = true;
				else if (set == null || set.AllowAllUp)
					state.Checked = false;
			}
			if (ToolClick != null)
				ToolClick(this, new ToolClickEventArgs(tool));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (UltraToolbar t in m_toolbars)
					if (t.Strip != null && !t.Strip.IsDisposed)
						t.Strip.Dispose();
				m_items.Clear();
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>An edge of the form where the manager's toolbars of that position are shown.</summary>
	public class UltraToolbarsDockArea : Control
	{
		private UltraToolbarsManager m_manager;
		private DockedPosition m_position;
		private bool m_inLayout;
		private int m_lastWidth = -1;

		public UltraToolbarsDockArea()
		{
			Dock = DockStyle.Top;
		}

		public DockedPosition DockedPosition
		{
			get { return m_position; }
			set
			{
				m_position = value;
				Dock = value == DockedPosition.Bottom ? DockStyle.Bottom : value == DockedPosition.Left ? DockStyle.Left : value == DockedPosition.Right ? DockStyle.Right : DockStyle.Top;
				if (m_manager != null)
					m_manager.StructureChanged();
			}
		}

		public UltraToolbarsManager ToolbarsManager
		{
			get { return m_manager; }
			set
			{
				if (m_manager != null)
					m_manager.RemoveDockArea(this);
				m_manager = value;
				if (value != null)
					value.AddDockArea(this);
			}
		}

		/// <summary>Places the visible toolbars of this position in rows (or columns) and sizes the area to them.</summary>
		internal void LayoutToolbars(UltraToolbarsCollection toolbars)
		{
			if (m_inLayout)
				return;
			m_inLayout = true;
			try
			{
				PlaceToolbars(toolbars);
			}
			finally
			{
				m_inLayout = false;
			}
		}

		private void PlaceToolbars(UltraToolbarsCollection toolbars)
		{
			List<UltraToolbar> mine = new List<UltraToolbar>();
			foreach (UltraToolbar t in toolbars)
				if (t.DockedPosition == m_position && t.Strip != null && t.Strip.Parent == this)
				{
					t.Strip.Visible = t.Visible;
					if (t.Visible)
						mine.Add(t);
				}
			mine.Sort((a, b) => a.DockedRow != b.DockedRow ? a.DockedRow.CompareTo(b.DockedRow) : a.DockedColumn.CompareTo(b.DockedColumn));
			bool vertical = m_position == DockedPosition.Left || m_position == DockedPosition.Right;
			int along = 0, across = 0, lineSize = 0, row = int.MinValue;
			foreach (UltraToolbar t in mine)
			{
				Size size = t.Strip.PreferredSize;
				if (t.DockedRow != row)
				{
					across += lineSize;
					along = 0;
					lineSize = 0;
					row = t.DockedRow;
				}
				if (vertical)
				{
					t.Strip.Bounds = new Rectangle(across, along, size.Width, size.Height);
					along += size.Height;
					lineSize = Math.Max(lineSize, size.Width);
				}
				else
				{
					int width = t.IsMainMenuBar ? Math.Max(size.Width, ClientSize.Width) : size.Width;
					t.Strip.Bounds = new Rectangle(along, across, width, size.Height);
					along += width;
					lineSize = Math.Max(lineSize, size.Height);
				}
			}
			across += lineSize;
			if (vertical)
				Width = across;
			else
				Height = across;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// a wider area stretches the menu bar
			if (m_manager != null && Width != m_lastWidth && m_position != DockedPosition.Left && m_position != DockedPosition.Right)
			{
				m_lastWidth = Width;
				LayoutToolbars(m_manager.Toolbars);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_manager != null)
				m_manager.RemoveDockArea(this);
			base.Dispose(disposing);
		}
	}
}

/*
 * Edits the four kinds of force objects held in one settings file, keeping a fixed-size array of
 * objects per tab and one list row for each object. LoadFile and the Force setter rebuild every
 * array with undefined objects; a row's object becomes defined when it is loaded, edited in the
 * grid, pasted into, taught through UpdateData or set by the impedance wizard. Each change redraws
 * only its row and raises DataChanged, while list and tab selection changes raise TabRowChanged
 * and SelectionChanged so the owner can update its menus. A static clipboard shared by all editors
 * carries objects between rows of the same tab.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using beldaNor;

namespace ecForce
{
	/// <summary>
	/// Editor of one force file. Four tabs list the force control (FC0-FC999), force trigger
	/// (FT0-FT999), force coordinate system (FCS1-FCS63) and force monitor (FM0-FM255) objects;
	/// the property grid beside a list edits the selected object. Row indexes are the object
	/// numbers, except on the coordinate system tab where row 0 is FCS1 (FCS0 is the robot's own
	/// frame and is not edited). Editing an object defines it. The file is a settings file holding
	/// the defined objects.
	/// </summary>
	public class ctlForceEditor : UserControl
	{
		#region Events

		/// <summary>
		/// Sent after any change; FCObject is null and NotifySimulator false after DeleteAll, which
		/// changes many objects at once.
		/// </summary>
		public class DataChangedEventArgs : EventArgs
		{
			public bool LabelChanged;
			public bool NotifySimulator;
			public CFCObject FCObject;
		}

		public class SelectionChangedEventArgs : EventArgs
		{
			public int TabIndex;
		}

		public class TabRowChangedEventArgs : EventArgs
		{
			public int TabIndex;
			public int RowIndex;
			/// <summary>
			/// True when the object of the row is defined at the time the event is raised.
			/// </summary>
			public bool Defined;
		}

		public delegate void DataChangedEventHandler(object sender, DataChangedEventArgs e);
		public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
		public delegate void TabRowChangedEventHandler(object sender, TabRowChangedEventArgs e);

		public event DataChangedEventHandler DataChanged;
		public event SelectionChangedEventHandler SelectionChanged;
		public event TabRowChangedEventHandler TabRowChanged;

		#endregion

		/// <summary>
		/// Row count of each tab, in tab order FC, FT, FCS, FM. The coordinate system count is one
		/// less than the length of m_coordSystems, because FCS0 has an array slot but no row.
		/// </summary>
		private static readonly int[] ROW_COUNTS = { 1000, 1000, 63, 256 };

		// Objects cut or copied, shared by every force editor, with the tab they came from.
		private static List<CFCObject> m_clipboard = new List<CFCObject>();
		/// <summary>
		/// -1 until the first Copy; Paste and GetClipboardStatus use it so objects are only pasted
		/// into the tab whose type they were copied from.
		/// </summary>
		private static int m_clipboardTab = -1;

		private CForce m_force;
		private string m_fileName;
		private int m_robotNumber;
		private bool m_readOnly;
		/// <summary>
		/// Set while FillList or RefreshRow rewrite list items, so that the selection events these
		/// raise are ignored by list_SelectedIndexChanged.
		/// </summary>
		private bool m_filling;

		private CFCControl[] m_forces;
		private CFCTrigger[] m_triggers;
		private CFCCoordSys[] m_coordSystems;
		private CFCMonitor[] m_monitors;

		private TabControl m_tabs;
		private SplitContainer[] m_splits = new SplitContainer[4];
		private ListBox[] m_lists = new ListBox[4];
		private PropertyGrid[] m_grids = new PropertyGrid[4];
		private Button m_btnImpedance;

		public ctlForceEditor()
		{
			this.m_tabs = new TabControl();
			this.m_tabs.Dock = DockStyle.Fill;
			string[] names = { "FC", "FT", "FCS", "FM" };
			for (int tab = 0; tab < 4; tab++)
			{
				TabPage page = new TabPage(names[tab]);
				SplitContainer split = new SplitContainer();
				split.Dock = DockStyle.Fill;
				ListBox list = new ListBox();
				list.Dock = DockStyle.Fill;
				list.IntegralHeight = false;
				// Several rows may be selected for Copy, Cut and SelectAll; the grid shows only
				// the lowest selected row.
				list.SelectionMode = SelectionMode.MultiExtended;
				list.SelectedIndexChanged += new EventHandler(this.list_SelectedIndexChanged);
				PropertyGrid grid = new PropertyGrid();
				grid.Dock = DockStyle.Fill;
				grid.ToolbarVisible = false;
				grid.HelpVisible = false;
				grid.PropertySort = PropertySort.NoSort;
				grid.PropertyValueChanged += new PropertyValueChangedEventHandler(this.grid_PropertyValueChanged);
				split.Panel1.Controls.Add(list);
				split.Panel2.Controls.Add(grid);
				page.Controls.Add(split);
				this.m_tabs.TabPages.Add(page);
				this.m_splits[tab] = split;
				this.m_lists[tab] = list;
				this.m_grids[tab] = grid;
			}
			// The impedance of a force control object can be found with the impedance wizard.
			this.m_btnImpedance = new Button();
			this.m_btnImpedance.Dock = DockStyle.Bottom;
			this.m_btnImpedance.Text = "Impedance Wizard...";
			this.m_btnImpedance.Click += new EventHandler(this.btnImpedance_Click);
			// Only the force control tab has this button, docked below its property grid.
			this.m_splits[0].Panel2.Controls.Add(this.m_btnImpedance);
			this.m_tabs.SelectedIndexChanged += new EventHandler(this.tabs_SelectedIndexChanged);
			this.Controls.Add(this.m_tabs);
			// Gives the arrays objects at once, so GetObject and FillList never meet a null array
			// or element.
			this.NewObjects();
		}

		#region Properties

		/// <summary>Setting the force data gives new, undefined objects that belong to it.</summary>
		public CForce Force
		{
			get { return this.m_force; }
			set
			{
				this.m_force = value;
				// Replaces every object, so arrays taken earlier from Forces or the other array
				// properties no longer belong to the editor.
				this.NewObjects();
			}
		}

		public string FileName
		{
			get { return this.m_fileName; }
			set { this.m_fileName = value; }
		}

		public int RobotNumber
		{
			get { return this.m_robotNumber; }
			set { this.m_robotNumber = value; }
		}

		public bool ReadOnly
		{
			get { return this.m_readOnly; }
			set { this.m_readOnly = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CFCControl[] Forces
		{
			get { return this.m_forces; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CFCTrigger[] ForceTriggers
		{
			get { return this.m_triggers; }
		}

		/// <summary>Indexed by coordinate system number, 0 to 63.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CFCCoordSys[] ForceCoordSystems
		{
			get { return this.m_coordSystems; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CFCMonitor[] ForceMonitors
		{
			get { return this.m_monitors; }
		}

		private bool EditAllowed
		{
			// With no force data only the editor's own ReadOnly flag blocks editing.
			get { return !this.m_readOnly && (this.m_force == null || (!this.m_force.ReadOnly && !this.m_force.EditDenied)); }
		}

		#endregion

		#region Methods

		/// <summary>Fills the lists; call after Force and RobotNumber are set.</summary>
		public void Initialize()
		{
			this.InitLanguage();
		}

		public void InitLanguage()
		{
			for (int tab = 0; tab < 4; tab++)
				this.FillList(tab);
		}

		/// <summary>Reads a force file; an empty name or a missing file gives no defined objects.</summary>
		public void LoadFile(string path)
		{
			// Starts from undefined objects, so any object the file does not hold stays undefined.
			this.NewObjects();
			if (!string.IsNullOrEmpty(path) && File.Exists(path))
			{
				CWBCommon wb = new CWBCommon();
				if (wb.EnvOpenFile(path))
				{
					// Each object reads its own part of the open file; if the file cannot be
					// opened every object stays undefined.
					foreach (CFCObject obj in this.AllObjects())
						obj.Load(wb);
					wb.EnvCloseFile();
				}
			}
			for (int tab = 0; tab < 4; tab++)
			{
				this.FillList(tab);
				// Clears the grids because the objects they showed were replaced by NewObjects.
				this.m_grids[tab].SelectedObject = null;
			}
		}

		/// <summary>Writes the defined objects to a force file. Returns 0 or an error code.</summary>
		public int SaveFile(string path)
		{
			try
			{
				// An old file is removed before writing, so the saved file holds only what this
				// editor writes; a file that cannot be deleted gives error code 1.
				if (File.Exists(path))
					File.Delete(path);
			}
			catch (IOException)
			{
				return 1;
			}
			CWBCommon wb = new CWBCommon();
			if (!wb.EnvOpenFile(path))
				return wb.GetLastError() != 0 ? wb.GetLastError() : 1;
			foreach (CFCObject obj in this.AllObjects())
				obj.Save(wb);
			// The flush result decides success; the file is closed either way.
			bool ok = wb.EnvFlushFile();
			wb.EnvCloseFile();
			return ok ? 0 : 1;
		}

		public void Copy()
		{
			int tab = this.m_tabs.SelectedIndex;
			m_clipboard.Clear();
			m_clipboardTab = tab;
			// Rows are taken in ascending order, and the clipboard keeps the object instances held
			// by those rows.
			foreach (int row in this.m_lists[tab].SelectedIndices)
				m_clipboard.Add(this.GetObject(tab, row));
			this.OnSelectionChanged();
		}

		public void Cut()
		{
			this.Copy();
			// The clipboard keeps the objects; the rows get new undefined ones.
			int tab = this.m_tabs.SelectedIndex;
			// The rows are collected first because Delete redraws rows and their selection. Rows
			// that are not defined are left as they are, since Delete returns false for them.
			foreach (int row in new List<int>(this.SelectedRows(tab)))
				this.Delete(tab, row);
		}

		/// <summary>Pastes the clipboard from the current row on, in the tab it was copied from.</summary>
		public void Paste()
		{
			int tab = this.m_tabs.SelectedIndex;
			if (tab != m_clipboardTab || m_clipboard.Count == 0 || !this.EditAllowed)
				return;
			// Starts at the lowest selected row, or the first row when none is selected.
			int row = this.m_lists[tab].SelectedIndex;
			if (row < 0)
				row = 0;
			foreach (CFCObject source in m_clipboard)
			{
				// Objects that would run past the last row are dropped: pasting three FC objects
				// at row 998 fills rows 998 and 999 only.
				if (row >= ROW_COUNTS[tab])
					break;
				CFCObject obj = this.GetObject(tab, row);
				obj.CopyFrom(source);
				this.RefreshRow(tab, row);
				this.OnDataChanged(obj, true);
				row++;
			}
			this.ShowObject(tab);
		}

		public void SelectAll()
		{
			ListBox list = this.m_lists[this.m_tabs.SelectedIndex];
			list.BeginUpdate();
			for (int i = 0; i < list.Items.Count; i++)
				list.SetSelected(i, true);
			list.EndUpdate();
		}

		public void GetClipboardStatus(int tabIndex, ref bool rowsSelected, ref bool dataInClipboard)
		{
			// Any index outside 0 to 3 means the current tab.
			if (tabIndex < 0 || tabIndex > 3)
				tabIndex = this.m_tabs.SelectedIndex;
			rowsSelected = this.m_lists[tabIndex].SelectedIndices.Count > 0;
			dataInClipboard = m_clipboardTab == tabIndex && m_clipboard.Count > 0 && this.EditAllowed;
		}

		/// <summary>Makes the object of a row undefined. Returns false when it was not defined.</summary>
		public bool Delete(int tabIndex, int rowIndex)
		{
			CFCObject old = this.GetObject(tabIndex, rowIndex);
			if (old == null || !old.Defined || !this.EditAllowed)
				return false;
			// The new object takes the old one's number, and SetObject stores it at that number,
			// so the row keeps its place.
			CFCObject obj = this.NewObject(tabIndex, old.Number);
			this.SetObject(tabIndex, obj);
			this.RefreshRow(tabIndex, rowIndex);
			this.ShowObject(tabIndex);
			this.OnDataChanged(obj, true);
			return true;
		}

		/// <summary>Makes every object of a tab undefined.</summary>
		public void DeleteAll(int tabIndex)
		{
			if (tabIndex < 0 || tabIndex > 3 || !this.EditAllowed)
				return;
			// Runs over rows through GetObject, so FCS0 at array index 0 is never replaced.
			for (int row = 0; row < ROW_COUNTS[tabIndex]; row++)
			{
				CFCObject old = this.GetObject(tabIndex, row);
				// Objects are swapped without redrawing rows one by one; FillList then redraws the
				// whole list once.
				this.SetObject(tabIndex, this.NewObject(tabIndex, old.Number));
			}
			this.FillList(tabIndex);
			this.ShowObject(tabIndex);
			this.OnDataChanged(null, false);
		}

		/// <summary>Shows a tab with one row selected.</summary>
		public void SetCurrTabRow(int tabIndex, int rowIndex)
		{
			this.m_tabs.SelectedIndex = tabIndex;
			ListBox list = this.m_lists[tabIndex];
			// A row out of range keeps the list's current selection; setting the tab still raises
			// the tab events.
			if (rowIndex >= 0 && rowIndex < list.Items.Count)
			{
				list.ClearSelected();
				list.SelectedIndex = rowIndex;
			}
		}

		/// <summary>
		/// Takes the object of a row as taught: it becomes defined and the owner is told, so the
		/// label lists and the simulator follow.
		/// </summary>
		public void UpdateData(int tabIndex, int rowIndex)
		{
			CFCObject obj = this.GetObject(tabIndex, rowIndex);
			if (obj == null)
				return;
			obj.Defined = true;
			this.RefreshRow(tabIndex, rowIndex);
			// Shows the current tab, which may differ from tabIndex when another tab's object was
			// taught.
			this.ShowObject(this.m_tabs.SelectedIndex);
			this.OnDataChanged(obj, true);
		}

		public void GetSplitterDistances(int[] distances)
		{
			for (int tab = 0; tab < 4 && tab < distances.Length; tab++)
				distances[tab] = this.m_splits[tab].SplitterDistance;
		}

		public void SetSplitterDistances(int[] distances)
		{
			for (int tab = 0; tab < 4 && tab < distances.Length; tab++)
			{
				// Distances that are zero, negative or not inside the split's width are skipped.
				if (distances[tab] > 0 && distances[tab] < this.m_splits[tab].Width)
					this.m_splits[tab].SplitterDistance = distances[tab];
			}
		}

		public void ShowHelp()
		{
			if (this.m_force != null && this.m_force.RCIF != null && !string.IsNullOrEmpty(this.m_force.RCIF.HelpFile))
				Help.ShowHelp(this, this.m_force.RCIF.HelpFile);
		}

		#endregion

		#region Private

		private void NewObjects()
		{
			this.m_forces = new CFCControl[ROW_COUNTS[0]];
			this.m_triggers = new CFCTrigger[ROW_COUNTS[1]];
			// One extra entry holds FCS0, so coordinate systems are indexed by their own number.
			this.m_coordSystems = new CFCCoordSys[ROW_COUNTS[2] + 1];
			this.m_monitors = new CFCMonitor[ROW_COUNTS[3]];
			for (int i = 0; i < this.m_forces.Length; i++)
				this.m_forces[i] = new CFCControl(this.m_force, i);
			for (int i = 0; i < this.m_triggers.Length; i++)
				this.m_triggers[i] = new CFCTrigger(this.m_force, i);
			for (int i = 0; i < this.m_coordSystems.Length; i++)
				this.m_coordSystems[i] = new CFCCoordSys(this.m_force, i);
			for (int i = 0; i < this.m_monitors.Length; i++)
				this.m_monitors[i] = new CFCMonitor(this.m_force, i);
		}

		private IEnumerable<CFCObject> AllObjects()
		{
			foreach (CFCObject obj in this.m_forces) yield return obj;
			foreach (CFCObject obj in this.m_triggers) yield return obj;
			foreach (CFCObject obj in this.m_coordSystems) yield return obj;
			foreach (CFCObject obj in this.m_monitors) yield return obj;
		}

		/// <summary>
		/// Returns null for a tab or row out of range, so callers can pass SelectedIndex of -1
		/// directly. On tab 2 row 0 gives FCS1 and row 62 gives FCS63.
		/// </summary>
		private CFCObject GetObject(int tab, int row)
		{
			if (tab < 0 || tab > 3 || row < 0 || row >= ROW_COUNTS[tab])
				return null;
			switch (tab)
			{
				case 0: return this.m_forces[row];
				case 1: return this.m_triggers[row];
				case 2: return this.m_coordSystems[row + 1];
				default: return this.m_monitors[row];
			}
		}

		private void SetObject(int tab, CFCObject obj)
		{
			switch (tab)
			{
				// The object's number is its array index here, so this only suits objects made by
				// NewObject or NewObjects.
				case 0: this.m_forces[obj.Number] = (CFCControl)obj; break;
				case 1: this.m_triggers[obj.Number] = (CFCTrigger)obj; break;
				case 2: this.m_coordSystems[obj.Number] = (CFCCoordSys)obj; break;
				default: this.m_monitors[obj.Number] = (CFCMonitor)obj; break;
			}
		}

		private CFCObject NewObject(int tab, int number)
		{
			switch (tab)
			{
				case 0: return new CFCControl(this.m_force, number);
				case 1: return new CFCTrigger(this.m_force, number);
				case 2: return new CFCCoordSys(this.m_force, number);
				default: return new CFCMonitor(this.m_force, number);
			}
		}

		private string RowText(CFCObject obj)
		{
			if (!obj.Defined)
				return obj.Prefix + obj.Number + " - " + CCaptions.GetCaption(3053);
			return obj.ToString();
		}

		private void FillList(int tab)
		{
			ListBox list = this.m_lists[tab];
			// Keeps the lowest selected row; other selected rows are lost when the items are
			// rebuilt.
			int selected = list.SelectedIndex;
			this.m_filling = true;
			list.BeginUpdate();
			list.Items.Clear();
			for (int row = 0; row < ROW_COUNTS[tab]; row++)
				list.Items.Add(new SListItem(this.RowText(this.GetObject(tab, row)), row));
			if (selected >= 0 && selected < list.Items.Count)
				list.SelectedIndex = selected;
			list.EndUpdate();
			this.m_filling = false;
		}

		private void RefreshRow(int tab, int row)
		{
			ListBox list = this.m_lists[tab];
			// Replacing an item can drop its selection, so the row's state is read first and put
			// back after.
			bool selected = list.GetSelected(row);
			this.m_filling = true;
			list.Items[row] = new SListItem(this.RowText(this.GetObject(tab, row)), row);
			list.SetSelected(row, selected);
			this.m_filling = false;
		}

		private List<int> SelectedRows(int tab)
		{
			List<int> rows = new List<int>();
			foreach (int row in this.m_lists[tab].SelectedIndices)
				rows.Add(row);
			return rows;
		}

		private void ShowObject(int tab)
		{
			int row = this.m_lists[tab].SelectedIndex;
			// With no row selected the grid is cleared.
			this.m_grids[tab].SelectedObject = this.GetObject(tab, row);
		}

		private void OnDataChanged(CFCObject obj, bool labelChanged)
		{
			if (this.DataChanged != null)
			{
				DataChangedEventArgs e = new DataChangedEventArgs();
				e.LabelChanged = labelChanged;
				// The simulator is only told about single-object changes.
				e.NotifySimulator = obj != null;
				e.FCObject = obj;
				this.DataChanged(this, e);
			}
		}

		private void OnSelectionChanged()
		{
			if (this.SelectionChanged != null)
			{
				SelectionChangedEventArgs e = new SelectionChangedEventArgs();
				e.TabIndex = this.m_tabs.SelectedIndex;
				this.SelectionChanged(this, e);
			}
		}

		private void OnTabRowChanged()
		{
			int tab = this.m_tabs.SelectedIndex;
			int row = this.m_lists[tab].SelectedIndex;
			// Nothing is raised when the current tab has no selected row.
			if (this.TabRowChanged != null && row >= 0)
			{
				TabRowChangedEventArgs e = new TabRowChangedEventArgs();
				e.TabIndex = tab;
				e.RowIndex = row;
				e.Defined = this.GetObject(tab, row).Defined;
				this.TabRowChanged(this, e);
			}
		}

		private void list_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Item rewrites by this editor raise this event too; they must not reset the grid or
			// tell the owner.
			if (this.m_filling)
				return;
			this.ShowObject(this.m_tabs.SelectedIndex);
			this.OnTabRowChanged();
			this.OnSelectionChanged();
		}

		private void tabs_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.OnTabRowChanged();
			this.OnSelectionChanged();
		}

		/// <summary>
		/// An edit defines the object. Where editing is not allowed the old value is put back.
		/// </summary>
		private void grid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			PropertyGrid grid = (PropertyGrid)s;
			CFCObject obj = grid.SelectedObject as CFCObject;
			if (obj == null)
				return;
			if (!this.EditAllowed)
			{
				// The property is set back through its descriptor and the grid redrawn, so the
				// object and its row stay unchanged.
				e.ChangedItem.PropertyDescriptor.SetValue(obj, e.OldValue);
				grid.Refresh();
				return;
			}
			// A first edit marks the row as defined; the owner is then told the label changed as
			// well, since a defined object appears in the label lists.
			bool newlyDefined = !obj.Defined;
			obj.Defined = true;
			// The grid's position in m_grids is its tab index.
			int tab = Array.IndexOf(this.m_grids, grid);
			this.RefreshRow(tab, this.m_lists[tab].SelectedIndex);
			this.OnDataChanged(obj, newlyDefined || e.ChangedItem.PropertyDescriptor.Name == "Label");
			// Raised again so the owner sees the row as defined.
			this.OnTabRowChanged();
		}

		private void btnImpedance_Click(object sender, EventArgs e)
		{
			CFCControl fc = this.m_grids[0].SelectedObject as CFCControl;
			if (fc == null || this.m_force == null || this.m_force.RCIF == null || !this.EditAllowed)
				return;
			// Clamps the FC object's coordinate system number into 0 to 63, so 70 gives FCS63 and
			// -1 gives FCS0, the robot's own frame.
			int coordSys = Math.Max(0, Math.Min(fc.CoordinateSystem, this.m_coordSystems.Length - 1));
			int propCode = 0;
			if (this.m_force.RCIF.ImpedanceWizard(this.m_robotNumber, fc, this.m_coordSystems[coordSys], ref propCode))
			{
				fc.Defined = true;
				// Row index equals the object number on the force control tab.
				this.RefreshRow(0, fc.Number);
				this.m_grids[0].Refresh();
				this.OnDataChanged(fc, false);
			}
		}

		#endregion
	}
}

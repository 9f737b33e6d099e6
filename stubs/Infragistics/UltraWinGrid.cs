// Stands in for the commercial Infragistics WinForms control suite (Infragistics.Win.UltraWinGrid):
// the object model of the grid - layout, overrides, bands, columns, rows, cells, selection, events.
// Written from the callers in this repository; the control itself is in UltraGrid.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Imitates the object model of the Infragistics UltraWinGrid library. A layout owns an
	/// override, the bands, the value lists, a group-by box and one row scroll region. Each band
	/// owns its columns and groups, and each row creates a cell for a column the first time that
	/// cell is asked for. Most setters call back into the UltraGrid control so it can lay out,
	/// sort, scroll or write data. Appearance objects are made on first read through
	/// AppearanceSlot. Override settings left at 0 or -1 fall back from the band's override to the
	/// layout's. The enums carry only some of the library's members; for example, Activation has no
	/// ActivateOnly.
	/// </summary>
	public enum Activation { AllowEdit, NoEdit, Disabled }
	public enum AllowColMoving { Default, NotAllowed }
	public enum AllowColSizing { Default, None, Free, Synchronized }
	public enum AllowColSwapping { Default, NotAllowed }
	public enum AutoFitStyle { None, ResizeAllColumns, ExtendLastColumn }
	public enum CellClickAction { Default, EditAndSelectText }
	public enum CellDisplayStyle { Default, FormattedText }
	public enum ColumnStyle { Default, DropDownList, CheckBox, DropDownValidate }
	public enum HeaderClickAction { Default, Select, SortMulti }
	public enum HeaderPlacement { Default, FixedOnTop }
	public enum RowSelectorHeaderStyle { Default }
	public enum RowSizing { Default, Fixed, Synchronized }
	public enum ScrollBounds { ScrollToLastItem, ScrollToFill }
	public enum ScrollStyle { Default, Immediate }
	public enum Scrollbars { Default, None, Horizontal, Vertical, Both, Automatic }
	public enum SelectType { Default, None, Single, Extended }
	public enum SortIndicator { None, Ascending, Descending }
	public enum TabNavigation { NextCell, NextControl }
	public enum ViewStyleBand { Default, OutlookGroupBy }
	public enum UltraGridAction { ExitEditMode, EnterEditMode, AboveCell, BelowCell, PageUpCell, PageDownCell, DeactivateCell, NextCellByTab, PrevCellByTab }

	/// <summary>
	/// Only two flags exist in this stub, while the library's UltraGridState has many more.
	/// </summary>
	[Flags]
	public enum UltraGridState { InEdit = 1, InCellEditMode = 2 }

	// ------------------------------------------------------------------ event arguments and delegates

	public class CellEventArgs : EventArgs
	{
		private readonly UltraGridCell m_cell;
		public CellEventArgs(UltraGridCell cell) { m_cell = cell; }
		public UltraGridCell Cell { get { return m_cell; } }
	}

	public class CancelableCellEventArgs : CancelEventArgs
	{
		private readonly UltraGridCell m_cell;
		public CancelableCellEventArgs(UltraGridCell cell) { m_cell = cell; }
		public UltraGridCell Cell { get { return m_cell; } }
	}

	public class BeforeCellUpdateEventArgs : CancelEventArgs
	{
		private readonly UltraGridCell m_cell;
		private readonly object m_newValue;
		public BeforeCellUpdateEventArgs(UltraGridCell cell, object newValue) { m_cell = cell; m_newValue = newValue; }
		public UltraGridCell Cell { get { return m_cell; } }
		public object NewValue { get { return m_newValue; } }
	}

	public class BeforeExitEditModeEventArgs : CancelEventArgs
	{
		private readonly bool m_cancellingEditOperation;
		public BeforeExitEditModeEventArgs(bool cancellingEditOperation) { m_cancellingEditOperation = cancellingEditOperation; }
		public bool CancellingEditOperation { get { return m_cancellingEditOperation; } }
	}

	public class CancelableRowEventArgs : CancelEventArgs
	{
		private readonly UltraGridRow m_row;
		public CancelableRowEventArgs(UltraGridRow row) { m_row = row; }
		public UltraGridRow Row { get { return m_row; } }
	}

	public class RowEventArgs : EventArgs
	{
		private readonly UltraGridRow m_row;
		public RowEventArgs(UltraGridRow row) { m_row = row; }
		public UltraGridRow Row { get { return m_row; } }
	}

	public class InitializeRowEventArgs : EventArgs
	{
		private readonly UltraGridRow m_row;
		private readonly bool m_reInitialize;
		public InitializeRowEventArgs(UltraGridRow row, bool reInitialize) { m_row = row; m_reInitialize = reInitialize; }
		public UltraGridRow Row { get { return m_row; } }
		public bool ReInitialize { get { return m_reInitialize; } }
	}

	public class InitializeLayoutEventArgs : EventArgs
	{
		private readonly UltraGridLayout m_layout;
		public InitializeLayoutEventArgs(UltraGridLayout layout) { m_layout = layout; }
		public UltraGridLayout Layout { get { return m_layout; } }
	}

	/// <summary>
	/// This stub has no members, unlike the library, whose AfterSelectChangeEventArgs uses its Type
	/// property to report which kind of object's selection changed.
	/// </summary>
	public class AfterSelectChangeEventArgs : EventArgs
	{
	}

	public class DoubleClickCellEventArgs : EventArgs
	{
		private readonly UltraGridCell m_cell;
		public DoubleClickCellEventArgs(UltraGridCell cell) { m_cell = cell; }
		public UltraGridCell Cell { get { return m_cell; } }
	}

	public class DoubleClickRowEventArgs : EventArgs
	{
		private readonly UltraGridRow m_row;
		public DoubleClickRowEventArgs(UltraGridRow row) { m_row = row; }
		public UltraGridRow Row { get { return m_row; } }
	}

	public class RowScrollRegionEventArgs : EventArgs
	{
		private readonly RowScrollRegion m_region;
		public RowScrollRegionEventArgs(RowScrollRegion region) { m_region = region; }
		public RowScrollRegion RowScrollRegion { get { return m_region; } }
	}

	public delegate void CellEventHandler(object sender, CellEventArgs e);
	public delegate void CancelableCellEventHandler(object sender, CancelableCellEventArgs e);
	public delegate void BeforeCellUpdateEventHandler(object sender, BeforeCellUpdateEventArgs e);
	public delegate void BeforeExitEditModeEventHandler(object sender, BeforeExitEditModeEventArgs e);
	public delegate void CancelableRowEventHandler(object sender, CancelableRowEventArgs e);
	public delegate void RowEventHandler(object sender, RowEventArgs e);
	public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);
	public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
	public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);
	public delegate void DoubleClickCellEventHandler(object sender, DoubleClickCellEventArgs e);
	public delegate void DoubleClickRowEventHandler(object sender, DoubleClickRowEventArgs e);
	public delegate void RowScrollRegionEventHandler(object sender, RowScrollRegionEventArgs e);

	// ------------------------------------------------------------------ UI elements of the grid

	/// <summary>The data area of the grid: its children are the shown rows.</summary>
	public class RowColRegionIntersectionUIElement : UIElement
	{
		internal RowColRegionIntersectionUIElement(Rectangle rect) : base(null, null, rect) { }
	}

	/// <summary>One shown row: row selector and cell area.</summary>
	public class RowUIElement : UIElement
	{
		internal RowUIElement(UIElement parent, UltraGridRow row, Rectangle rect) : base(parent, row, rect) { }
	}

	/// <summary>The cells part of a shown row.</summary>
	public class RowCellAreaUIElement : UIElement
	{
		internal RowCellAreaUIElement(UIElement parent, UltraGridRow row, Rectangle rect) : base(parent, row, rect) { }
	}

	/// <summary>One shown cell.</summary>
	public class CellUIElement : UIElement
	{
		internal CellUIElement(UIElement parent, UltraGridCell cell, Rectangle rect) : base(parent, cell, rect) { }
		public UltraGridRow Row { get { return ((UltraGridCell)GetContext()).Row; } }
		internal UltraGridCell Cell { get { return (UltraGridCell)GetContext(); } }
	}

	// ------------------------------------------------------------------ layout and overrides

	/// <summary>Helper for the appearance properties: made on first read, owned by the grid.</summary>
	internal class AppearanceSlot
	{
		private AppearanceBase m_value;
		internal AppearanceBase Get(System.Windows.Forms.Control owner)
		{
			if (m_value == null)
				m_value = new Appearance();
			if (m_value.Owner == null)
				m_value.Owner = owner;
			return m_value;
		}
		internal void Set(AppearanceBase value, System.Windows.Forms.Control owner)
		{
			m_value = value;
			if (value != null)
				value.Owner = owner;
			if (owner != null)
				owner.Invalidate();
		}
		internal AppearanceBase IfSet { get { return m_value; } }
	}

	/// <summary>Settings that a band can take over from the layout.</summary>
	public class UltraGridOverride
	{
		private readonly UltraGridLayout m_layout;
		private readonly AppearanceSlot m_activeCell = new AppearanceSlot(), m_activeRow = new AppearanceSlot(), m_cardArea = new AppearanceSlot(),
			m_cell = new AppearanceSlot(), m_editCell = new AppearanceSlot(), m_groupByRow = new AppearanceSlot(), m_header = new AppearanceSlot(),
			m_row = new AppearanceSlot(), m_templateAddRow = new AppearanceSlot();
		private DefaultableBoolean m_rowSelectors, m_allowDelete, m_cellMultiLine, m_wrapHeaderText;
		private SelectType m_selectTypeRow, m_selectTypeCell, m_selectTypeCol;
		private int m_defaultRowHeight = -1, m_minRowHeight = -1, m_cellPadding = -1;
		private RowSizing m_rowSizing;
		private CellClickAction m_cellClickAction;
		private HeaderClickAction m_headerClickAction;
		private AllowColSizing m_allowColSizing;
		private UIElementBorderStyle m_borderStyleCell, m_borderStyleRow;

		internal UltraGridOverride(UltraGridLayout layout)
		{
			m_layout = layout;
		}

		private System.Windows.Forms.Control Grid { get { return m_layout.Grid; } }
		private void Changed() { m_layout.Changed(); }

		public AppearanceBase ActiveCellAppearance { get { return m_activeCell.Get(Grid); } set { m_activeCell.Set(value, Grid); } }
		public AppearanceBase ActiveRowAppearance { get { return m_activeRow.Get(Grid); } set { m_activeRow.Set(value, Grid); } }
		public AppearanceBase CardAreaAppearance { get { return m_cardArea.Get(Grid); } set { m_cardArea.Set(value, Grid); } }
		public AppearanceBase CellAppearance { get { return m_cell.Get(Grid); } set { m_cell.Set(value, Grid); } }
		public AppearanceBase EditCellAppearance { get { return m_editCell.Get(Grid); } set { m_editCell.Set(value, Grid); } }
		public AppearanceBase GroupByRowAppearance { get { return m_groupByRow.Get(Grid); } set { m_groupByRow.Set(value, Grid); } }
		public AppearanceBase HeaderAppearance { get { return m_header.Get(Grid); } set { m_header.Set(value, Grid); } }
		public AppearanceBase RowAppearance { get { return m_row.Get(Grid); } set { m_row.Set(value, Grid); } }
		public AppearanceBase TemplateAddRowAppearance { get { return m_templateAddRow.Get(Grid); } set { m_templateAddRow.Set(value, Grid); } }

		internal AppearanceBase ActiveCellAppearanceIfSet { get { return m_activeCell.IfSet; } }
		internal AppearanceBase ActiveRowAppearanceIfSet { get { return m_activeRow.IfSet; } }
		internal AppearanceBase CellAppearanceIfSet { get { return m_cell.IfSet; } }
		internal AppearanceBase EditCellAppearanceIfSet { get { return m_editCell.IfSet; } }
		internal AppearanceBase HeaderAppearanceIfSet { get { return m_header.IfSet; } }
		internal AppearanceBase RowAppearanceIfSet { get { return m_row.IfSet; } }

		public AllowColMoving AllowColMoving { get; set; }
		public AllowColSwapping AllowColSwapping { get; set; }
		public AllowColSizing AllowColSizing { get { return m_allowColSizing; } set { m_allowColSizing = value; } }
		public DefaultableBoolean AllowDelete { get { return m_allowDelete; } set { m_allowDelete = value; } }
		public UIElementBorderStyle BorderStyleCell { get { return m_borderStyleCell; } set { m_borderStyleCell = value; Changed(); } }
		public UIElementBorderStyle BorderStyleRow { get { return m_borderStyleRow; } set { m_borderStyleRow = value; Changed(); } }
		public CellClickAction CellClickAction { get { return m_cellClickAction; } set { m_cellClickAction = value; } }
		public DefaultableBoolean CellMultiLine { get { return m_cellMultiLine; } set { m_cellMultiLine = value; Changed(); } }
		public int CellPadding { get { return m_cellPadding; } set { m_cellPadding = value; Changed(); } }
		public int DefaultRowHeight { get { return m_defaultRowHeight; } set { m_defaultRowHeight = value; Changed(); } }
		public HeaderClickAction HeaderClickAction { get { return m_headerClickAction; } set { m_headerClickAction = value; } }
		public HeaderPlacement HeaderPlacement { get; set; }
		public HeaderStyle HeaderStyle { get; set; }
		public int MinRowHeight { get { return m_minRowHeight; } set { m_minRowHeight = value; Changed(); } }
		public RowSelectorHeaderStyle RowSelectorHeaderStyle { get; set; }
		public DefaultableBoolean RowSelectors { get { return m_rowSelectors; } set { m_rowSelectors = value; Changed(); } }
		public RowSizing RowSizing { get { return m_rowSizing; } set { m_rowSizing = value; } }
		public SelectType SelectTypeCell { get { return m_selectTypeCell; } set { m_selectTypeCell = value; } }
		public SelectType SelectTypeCol { get { return m_selectTypeCol; } set { m_selectTypeCol = value; } }
		public SelectType SelectTypeRow { get { return m_selectTypeRow; } set { m_selectTypeRow = value; } }
		public DefaultableBoolean WrapHeaderText { get { return m_wrapHeaderText; } set { m_wrapHeaderText = value; Changed(); } }
	}

	/// <summary>The box above the grid where headers can be dropped to group rows; kept as settings.</summary>
	public class GroupByBox
	{
		private readonly AppearanceSlot m_appearance = new AppearanceSlot(), m_bandLabel = new AppearanceSlot(), m_prompt = new AppearanceSlot();
		public AppearanceBase Appearance { get { return m_appearance.Get(null); } set { m_appearance.Set(value, null); } }
		public AppearanceBase BandLabelAppearance { get { return m_bandLabel.Get(null); } set { m_bandLabel.Set(value, null); } }
		public AppearanceBase PromptAppearance { get { return m_prompt.Get(null); } set { m_prompt.Set(value, null); } }
		public UIElementBorderStyle BorderStyle { get; set; }
		public bool Hidden { get; set; }
		public string Prompt { get; set; }
	}

	/// <summary>Everything about how the grid shows its data.</summary>
	public class UltraGridLayout
	{
		internal readonly UltraGrid Grid;
		private readonly UltraGridOverride m_override;
		private readonly BandsCollection m_bands = new BandsCollection();
		private readonly ValueListsCollection m_valueLists = new ValueListsCollection();
		private readonly GroupByBox m_groupByBox = new GroupByBox();
		private readonly RowScrollRegionsCollection m_rowScrollRegions;
		private readonly AppearanceSlot m_appearance = new AppearanceSlot();
		private AutoFitStyle m_autoFitStyle;
		private Scrollbars m_scrollbars;
		private UIElementBorderStyle m_borderStyle;

		internal UltraGridLayout(UltraGrid grid)
		{
			Grid = grid;
			m_override = new UltraGridOverride(this);
			m_rowScrollRegions = new RowScrollRegionsCollection(new RowScrollRegion(grid));
			MaxRowScrollRegions = 10;
			MaxColScrollRegions = 10;
		}

		internal void Changed()
		{
			if (Grid != null)
				Grid.LayoutChanged();
		}

		public AppearanceBase Appearance { get { return m_appearance.Get(Grid); } set { m_appearance.Set(value, Grid); } }
		internal AppearanceBase AppearanceIfSet { get { return m_appearance.IfSet; } }

		/// <summary>True sizes the columns to fill the grid's width.</summary>
		public bool AutoFitColumns
		{
			get { return m_autoFitStyle == AutoFitStyle.ResizeAllColumns; }
			set { AutoFitStyle = value ? AutoFitStyle.ResizeAllColumns : AutoFitStyle.None; }
		}

		public AutoFitStyle AutoFitStyle { get { return m_autoFitStyle; } set { m_autoFitStyle = value; Changed(); } }
		// A grid always holds its root band, also before it has data.
		public BandsCollection Bands { get { Grid.EnsureBound(); if (m_bands.Count == 0) m_bands.Set(new List<UltraGridBand> { new UltraGridBand(this, "") }); return m_bands; } }
		internal BandsCollection BandsNoSync { get { return m_bands; } }
		public UIElementBorderStyle BorderStyle { get { return m_borderStyle; } set { m_borderStyle = value; Changed(); } }
		public DefaultableBoolean CaptionVisible { get; set; }
		public GroupByBox GroupByBox { get { return m_groupByBox; } }
		public int MaxColScrollRegions { get; set; }
		public int MaxRowScrollRegions { get; set; }
		public UltraGridOverride Override { get { return m_override; } }
		public RowScrollRegionsCollection RowScrollRegions { get { return m_rowScrollRegions; } }
		public RowsCollection Rows { get { return Grid.Rows; } }
		public ScrollBounds ScrollBounds { get; set; }
		public ScrollStyle ScrollStyle { get; set; }
		public Scrollbars Scrollbars { get { return m_scrollbars; } set { m_scrollbars = value; Changed(); } }
		public TabNavigation TabNavigation { get; set; }
		public ValueListsCollection ValueLists { get { return m_valueLists; } }
		public ViewStyleBand ViewStyleBand { get; set; }
	}

	public class BandsCollection : IEnumerable
	{
		private readonly List<UltraGridBand> m_bands = new List<UltraGridBand>();

		public int Count { get { return m_bands.Count; } }
		public UltraGridBand this[int index] { get { return m_bands[index]; } }

		public UltraGridBand this[string key]
		{
			get
			{
				foreach (UltraGridBand band in m_bands)
					if (string.Equals(band.Key, key, StringComparison.OrdinalIgnoreCase))
						return band;
				throw new ArgumentException("Key not found: " + key);
			}
		}

		internal void Set(List<UltraGridBand> bands)
		{
			m_bands.Clear();
			m_bands.AddRange(bands);
		}

		internal UltraGridBand Find(string key)
		{
			return m_bands.Find(b => b.Key == key);
		}

		public IEnumerator GetEnumerator()
		{
			return m_bands.GetEnumerator();
		}
	}

	/// <summary>One level of the data: its columns and settings.</summary>
	public class UltraGridBand
	{
		internal readonly UltraGridLayout Layout;
		private readonly ColumnsCollection m_columns = new ColumnsCollection();
		private readonly GroupsCollection m_groups;
		private readonly UltraGridOverride m_override;
		private int m_colHeaderLines = 1;
		private bool m_colHeadersVisible = true;
		internal string Key;
		internal int m_index;
		internal UltraGridBand ParentBand;
		internal UltraGridBand ChildBand;
		/// <summary>Reads the child list of a row of this band (a data relation), or null.</summary>
		internal PropertyDescriptor ChildDescriptor;

		internal UltraGridBand(UltraGridLayout layout, string key)
		{
			Layout = layout;
			Key = key;
			m_override = new UltraGridOverride(layout);
			m_groups = new GroupsCollection(this);
		}

		public int Index { get { return m_index; } }
		public ColumnsCollection Columns { get { return m_columns; } }
		public GroupsCollection Groups { get { return m_groups; } }
		public UltraGridOverride Override { get { return m_override; } }
		public int ColHeaderLines { get { return m_colHeaderLines; } set { m_colHeaderLines = Math.Max(1, value); Layout.Changed(); } }
		public bool ColHeadersVisible { get { return m_colHeadersVisible; } set { m_colHeadersVisible = value; Layout.Changed(); } }

		internal int Level { get { return ParentBand == null ? 0 : ParentBand.Level + 1; } }

		// Resolved settings: the band's override, else the layout's.
		internal T Resolve<T>(Func<UltraGridOverride, T> get, T fallback) where T : struct
		{
			T v = get(m_override);
			if (Convert.ToInt32(v) != 0 && Convert.ToInt32(v) != -1)
				return v;
			v = get(Layout.Override);
			if (Convert.ToInt32(v) != 0 && Convert.ToInt32(v) != -1)
				return v;
			return fallback;
		}

		internal AppearanceBase[] Appearances(Func<UltraGridOverride, AppearanceBase> get)
		{
			return new AppearanceBase[] { get(m_override), get(Layout.Override) };
		}

		/// <summary>Whether the band shows group headers (a group has columns).</summary>
		internal bool HasGroups
		{
			get
			{
				foreach (UltraGridGroup g in m_groups)
					if (g.Columns.Count > 0)
						return true;
				return false;
			}
		}

		/// <summary>Shown columns in order: by group when the band has groups, else in band order.</summary>
		internal List<UltraGridColumn> VisibleColumns
		{
			get
			{
				List<UltraGridColumn> list = new List<UltraGridColumn>();
				if (HasGroups)
				{
					foreach (UltraGridGroup g in m_groups)
						foreach (UltraGridColumn c in g.Columns)
							if (!c.Hidden && c.Band == this)
								list.Add(c);
					return list;
				}
				foreach (UltraGridColumn c in m_columns)
					if (!c.Hidden)
						list.Add(c);
				return list;
			}
		}

		internal UltraGridColumn SortedColumn
		{
			get
			{
				foreach (UltraGridColumn c in m_columns)
					if (c.SortIndicator != SortIndicator.None)
						return c;
				return null;
			}
		}
	}

	public class ColumnsCollection : IEnumerable
	{
		private readonly List<UltraGridColumn> m_columns = new List<UltraGridColumn>();

		public int Count { get { return m_columns.Count; } }
		public UltraGridColumn this[int index] { get { return m_columns[index]; } }

		public UltraGridColumn this[string key]
		{
			get
			{
				UltraGridColumn c = Find(key);
				if (c == null)
					throw new ArgumentException("Key not found: " + key);
				return c;
			}
		}

		public bool Exists(string key)
		{
			return Find(key) != null;
		}

		internal UltraGridColumn Find(string key)
		{
			foreach (UltraGridColumn c in m_columns)
				if (string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase))
					return c;
			return null;
		}

		internal void Set(List<UltraGridColumn> columns)
		{
			m_columns.Clear();
			m_columns.AddRange(columns);
			for (int i = 0; i < m_columns.Count; i++)
				m_columns[i].m_index = i;
		}

		public IEnumerator GetEnumerator()
		{
			return m_columns.GetEnumerator();
		}
	}

	public class GroupsCollection : IEnumerable
	{
		private readonly UltraGridBand m_band;
		private readonly List<UltraGridGroup> m_groups = new List<UltraGridGroup>();

		internal GroupsCollection(UltraGridBand band)
		{
			m_band = band;
		}

		public int Count { get { return m_groups.Count; } }
		public UltraGridGroup this[int index] { get { return m_groups[index]; } }

		public UltraGridGroup Add(string key, string caption)
		{
			UltraGridGroup g = new UltraGridGroup(key, caption);
			m_groups.Add(g);
			return g;
		}

		public UltraGridGroup Add(string key)
		{
			return Add(key, key);
		}

		public IEnumerator GetEnumerator()
		{
			return m_groups.GetEnumerator();
		}
	}

	/// <summary>A named set of columns under a common header; kept as settings.</summary>
	public class UltraGridGroup
	{
		private readonly GroupColumnsCollection m_columns = new GroupColumnsCollection();
		internal UltraGridGroup(string key, string caption) { Key = key; Caption = caption; m_columns.Group = this; }
		public string Key { get; private set; }
		public string Caption { get; set; }
		public GroupColumnsCollection Columns { get { return m_columns; } }
	}

	/// <summary>The columns of a group, in their shown order.</summary>
	public class GroupColumnsCollection : IEnumerable
	{
		private readonly List<KeyValuePair<int, UltraGridColumn>> m_columns = new List<KeyValuePair<int, UltraGridColumn>>();
		internal UltraGridGroup Group;
		public int Count { get { return m_columns.Count; } }
		public UltraGridColumn this[int index] { get { return m_columns[index].Value; } }

		public void Add(UltraGridColumn column)
		{
			Add(column, m_columns.Count, 0);
		}

		/// <summary>Adds a column at a shown position within the group; level is the row of a multi-row group.</summary>
		public void Add(UltraGridColumn column, int visiblePosition, int level)
		{
			// The level argument is ignored in this stub, so every column of a group sits on one
			// row. In the library, level places the column on a given row of a multi-row group.
			m_columns.RemoveAll(kv => kv.Value == column);
			int i = 0;
			while (i < m_columns.Count && m_columns[i].Key <= visiblePosition)
				i++;
			m_columns.Insert(i, new KeyValuePair<int, UltraGridColumn>(visiblePosition, column));
			column.Group = Group;
			column.Changed();
		}

		public IEnumerator GetEnumerator()
		{
			foreach (KeyValuePair<int, UltraGridColumn> kv in m_columns)
				yield return kv.Value;
		}
	}

	public class HeaderBase
	{
		internal readonly AppearanceSlot m_appearance = new AppearanceSlot();
	}

	/// <summary>The header of a column: its caption and look.</summary>
	public class ColumnHeader : HeaderBase
	{
		private readonly UltraGridColumn m_column;
		private string m_caption;

		internal ColumnHeader(UltraGridColumn column)
		{
			m_column = column;
		}

		public string Caption
		{
			get { return m_caption ?? m_column.Key; }
			set { m_caption = value; m_column.Changed(); }
		}

		public AppearanceBase Appearance
		{
			get { return m_appearance.Get(m_column.Band.Layout.Grid); }
			set { m_appearance.Set(value, m_column.Band.Layout.Grid); }
		}

		/// <summary>Height of the header row in pixels.</summary>
		public int Height { get { return m_column.Band.Layout.Grid.HeaderHeight(m_column.Band); } }
	}

	/// <summary>One field of a band.</summary>
	public class UltraGridColumn
	{
		internal readonly UltraGridBand Band;
		internal readonly PropertyDescriptor Descriptor;
		internal int m_index;
		private readonly ColumnHeader m_header;
		private readonly AppearanceSlot m_cellAppearance = new AppearanceSlot();
		private int m_width;
		private bool m_hidden;
		private ColumnStyle m_style;
		private ValueList m_valueList;
		private SortIndicator m_sortIndicator;

		internal UltraGridGroup Group;

		internal UltraGridColumn(UltraGridBand band, PropertyDescriptor descriptor)
		{
			Band = band;
			Descriptor = descriptor;
			m_header = new ColumnHeader(this);
			MaxWidth = 0;
		}

		internal void Changed()
		{
			Band.Layout.Changed();
		}

		public string Key { get { return Descriptor.Name; } }
		public int Index { get { return m_index; } }
		public ColumnHeader Header { get { return m_header; } }
		internal Type DataType { get { return Descriptor.PropertyType; } }

		public bool Hidden { get { return m_hidden; } set { m_hidden = value; Changed(); } }

		public int Width
		{
			get { return m_width > 0 ? m_width : Band.Layout.Grid.DefaultColumnWidth(this); }
			set { m_width = Math.Max(0, value); Changed(); }
		}

		internal bool WidthSet { get { return m_width > 0; } }
		public int MinWidth { get; set; }
		public int MaxWidth { get; set; }
		public bool LockedWidth { get; set; }
		public Activation CellActivation { get; set; }
		public AppearanceBase CellAppearance { get { return m_cellAppearance.Get(Band.Layout.Grid); } set { m_cellAppearance.Set(value, Band.Layout.Grid); } }
		internal AppearanceBase CellAppearanceIfSet { get { return m_cellAppearance.IfSet; } }
		public CellDisplayStyle CellDisplayStyle { get; set; }
		public DefaultableBoolean CellMultiLine { get; set; }
		public int FieldLen { get; set; }
		public int MaxLength { get; set; }
		public ColumnStyle Style { get { return m_style; } set { m_style = value; Changed(); } }
		public ValueList ValueList { get { return m_valueList; } set { m_valueList = value; Changed(); } }

		public SortIndicator SortIndicator
		{
			get { return m_sortIndicator; }
			set
			{
				if (value != SortIndicator.None)
					foreach (UltraGridColumn c in Band.Columns)
						c.m_sortIndicator = SortIndicator.None;
				m_sortIndicator = value;
				Band.Layout.Grid.SortChanged(Band);
			}
		}

		/// <summary>Sizes the column to its widest shown text.</summary>
		public void PerformAutoResize()
		{
			Width = Band.Layout.Grid.MeasureColumn(this);
		}

		internal bool IsCheckBox
		{
			get { return m_style == ColumnStyle.CheckBox || (m_style == ColumnStyle.Default && m_valueList == null && (DataType == typeof(bool) || DataType == typeof(bool?))); }
		}

		internal bool IsMultiLine
		{
			get { return CellMultiLine == DefaultableBoolean.True || (CellMultiLine == DefaultableBoolean.Default && Band.Resolve(o => o.CellMultiLine, DefaultableBoolean.False) == DefaultableBoolean.True); }
		}
	}

	// ------------------------------------------------------------------ rows and cells

	public class RowsCollection : IEnumerable
	{
		internal readonly List<UltraGridRow> m_rows = new List<UltraGridRow>();
		private readonly UltraGrid m_grid;

		internal RowsCollection(UltraGrid grid)
		{
			m_grid = grid;
		}

		private List<UltraGridRow> Rows
		{
			get
			{
				if (m_grid != null)
					m_grid.EnsureRows();
				return m_rows;
			}
		}

		public int Count { get { return Rows.Count; } }
		public UltraGridRow this[int index] { get { return Rows[index]; } }

		/// <summary>All rows as an array (an UltraGridRow[]).</summary>
		public object[] All { get { return Rows.ToArray(); } }

		public IEnumerator GetEnumerator()
		{
			return Rows.GetEnumerator();
		}
	}

	/// <summary>One record of the data source.</summary>
	public class UltraGridRow
	{
		internal readonly UltraGrid Grid;
		private readonly UltraGridBand m_band;
		private readonly UltraGridRow m_parentRow;
		internal object ListObject;
		internal int m_index;
		private int m_height;
		private readonly CellsCollection m_cells;
		private readonly AppearanceSlot m_appearance = new AppearanceSlot();
		internal RowsCollection ChildRows;
		internal IList ChildList;
		internal bool Expanded;
		internal bool Dirty;
		internal bool Initialized;

		internal UltraGridRow(UltraGrid grid, UltraGridBand band, UltraGridRow parentRow, object listObject)
		{
			Grid = grid;
			m_band = band;
			m_parentRow = parentRow;
			ListObject = listObject;
			m_cells = new CellsCollection(this);
		}

		public UltraGridBand Band { get { return m_band; } }
		public UltraGridRow ParentRow { get { return m_parentRow; } }
		public int Index { get { Grid.EnsureRows(); return m_index; } }
		public CellsCollection Cells { get { return m_cells; } }
		public string ToolTipText { get; set; }

		public AppearanceBase Appearance { get { return m_appearance.Get(Grid); } set { m_appearance.Set(value, Grid); } }
		internal AppearanceBase AppearanceIfSet { get { return m_appearance.IfSet; } }

		public int Height
		{
			get { return m_height > 0 ? m_height : Grid.DefaultRowHeight(m_band); }
			set
			{
				if (m_band.Resolve(o => o.RowSizing, RowSizing.Default) == RowSizing.Synchronized)
					Grid.SetAllRowHeights(m_band, value);
				else
					m_height = value;
				Grid.LayoutChanged();
			}
		}

		internal void ResetHeight(int height)
		{
			m_height = height;
		}

		/// <summary>Commits pending edits of this row to the data source.</summary>
		public bool Update()
		{
			return Grid.CommitRow(this);
		}

		/// <summary>Stored value of a column of this row.</summary>
		internal object GetValue(UltraGridColumn column)
		{
			try
			{
				return column.Descriptor.GetValue(ListObject);
			}
			catch (Exception)
			{
				return null;
			}
		}
	}

	public class CellsCollection : IEnumerable
	{
		private readonly UltraGridRow m_row;
		private readonly Dictionary<UltraGridColumn, UltraGridCell> m_cells = new Dictionary<UltraGridColumn, UltraGridCell>();

		internal CellsCollection(UltraGridRow row)
		{
			m_row = row;
		}

		public int Count { get { return m_row.Band.Columns.Count; } }
		public UltraGridCell this[int index] { get { return this[m_row.Band.Columns[index]]; } }
		public UltraGridCell this[string key] { get { return this[m_row.Band.Columns[key]]; } }

		public UltraGridCell this[UltraGridColumn column]
		{
			get
			{
				UltraGridCell cell;
				if (!m_cells.TryGetValue(column, out cell))
				{
					cell = new UltraGridCell(m_row, column);
					m_cells[column] = cell;
				}
				return cell;
			}
		}

		public IEnumerator GetEnumerator()
		{
			foreach (UltraGridColumn c in m_row.Band.Columns)
				yield return this[c];
		}
	}

	/// <summary>One value of a row.</summary>
	public class UltraGridCell
	{
		private readonly UltraGridRow m_row;
		private readonly UltraGridColumn m_column;
		private readonly AppearanceSlot m_appearance = new AppearanceSlot();

		internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
		{
			m_row = row;
			m_column = column;
		}

		public UltraGridRow Row { get { return m_row; } }
		public UltraGridColumn Column { get { return m_column; } }
		public UltraGridBand Band { get { return m_row.Band; } }

		public AppearanceBase Appearance { get { return m_appearance.Get(m_row.Grid); } set { m_appearance.Set(value, m_row.Grid); } }
		internal AppearanceBase AppearanceIfSet { get { return m_appearance.IfSet; } }

		/// <summary>Stored value; setting it writes the data source at once.</summary>
		public object Value
		{
			get { return m_row.GetValue(m_column); }
			set { m_row.Grid.SetCellValue(this, value, false); }
		}

		/// <summary>Shown text; while the cell is edited, the editor's text.</summary>
		public string Text
		{
			get
			{
				if (IsInEditMode)
					return m_row.Grid.EditorText;
				return m_row.Grid.FormatValue(m_column, Value);
			}
		}

		public bool IsInEditMode { get { return m_row.Grid.EditCell == this; } }

		public int SelStart
		{
			get { return IsInEditMode ? m_row.Grid.EditorSelStart : 0; }
			set { if (IsInEditMode) m_row.Grid.EditorSelStart = value; }
		}

		public int SelLength
		{
			get { return IsInEditMode ? m_row.Grid.EditorSelLength : 0; }
			set { if (IsInEditMode) m_row.Grid.EditorSelLength = value; }
		}

		public string SelText
		{
			get { return IsInEditMode ? m_row.Grid.EditorSelText : ""; }
			set { if (IsInEditMode) m_row.Grid.EditorSelText = value; }
		}

		internal Activation Activation
		{
			get
			{
				Activation a = m_column.CellActivation;
				return a;
			}
		}
	}

	// ------------------------------------------------------------------ selection and scroll regions

	public class Selected
	{
		/// <summary>
		/// This stub keeps only selected rows; the library's Selected also holds the selected cells
		/// and columns.
		/// </summary>
		private readonly SelectedRowsCollection m_rows;
		internal Selected(UltraGrid grid) { m_rows = new SelectedRowsCollection(grid); }
		public SelectedRowsCollection Rows { get { return m_rows; } }
	}

	public class SelectedRowsCollection : IEnumerable
	{
		private readonly UltraGrid m_grid;
		internal readonly List<UltraGridRow> m_rows = new List<UltraGridRow>();

		internal SelectedRowsCollection(UltraGrid grid)
		{
			m_grid = grid;
		}

		public int Count { get { return m_rows.Count; } }
		public UltraGridRow this[int index] { get { return m_rows[index]; } }

		public void Add(UltraGridRow row)
		{
			if (row != null && !m_rows.Contains(row))
			{
				m_rows.Add(row);
				m_grid.SelectionChanged(true);
			}
		}

		/// <summary>Adds rows to the selection; fireSelectionChangeEvent raises AfterSelectChange.</summary>
		public void AddRange(UltraGridRow[] rows, bool ensureRowsOrdered, bool fireSelectionChangeEvent)
		{
			foreach (UltraGridRow row in rows)
				if (row != null && !m_rows.Contains(row))
					m_rows.Add(row);
			if (ensureRowsOrdered)
				m_rows.Sort((a, b) => a.Index.CompareTo(b.Index));
			m_grid.SelectionChanged(fireSelectionChangeEvent);
		}

		public void AddRange(UltraGridRow[] rows)
		{
			AddRange(rows, false, true);
		}

		public void Remove(UltraGridRow row)
		{
			if (m_rows.Remove(row))
				m_grid.SelectionChanged(true);
		}

		public void Clear()
		{
			if (m_rows.Count == 0)
				return;
			m_rows.Clear();
			m_grid.SelectionChanged(true);
		}

		internal bool Contains(UltraGridRow row)
		{
			return m_rows.Contains(row);
		}

		public IEnumerator GetEnumerator()
		{
			return m_rows.ToArray().GetEnumerator();
		}
	}

	/// <summary>The scrolled part of the rows: first shown row and rows in view.</summary>
	public class RowScrollRegion
	{
		private readonly UltraGrid m_grid;

		internal RowScrollRegion(UltraGrid grid)
		{
			m_grid = grid;
		}

		/// <summary>The top row in view; setting it scrolls.</summary>
		public UltraGridRow FirstRow
		{
			get { return m_grid.FirstVisibleRow; }
			set { m_grid.ScrollRowToTop(value); }
		}

		public VisibleRowsCollection VisibleRows { get { return new VisibleRowsCollection(m_grid.RowsInView()); } }
	}

	/// <summary>
	/// In this stub the items are the rows themselves. In the library each item is a VisibleRow,
	/// and its Row property gives the row.
	/// </summary>
	public class VisibleRowsCollection : IEnumerable
	{
		private readonly List<UltraGridRow> m_rows;
		internal VisibleRowsCollection(List<UltraGridRow> rows) { m_rows = rows; }
		public int Count { get { return m_rows.Count; } }
		public UltraGridRow this[int index] { get { return m_rows[index]; } }
		public IEnumerator GetEnumerator() { return m_rows.GetEnumerator(); }
	}

	public class RowScrollRegionsCollection : IEnumerable
	{
		private readonly List<RowScrollRegion> m_regions = new List<RowScrollRegion>();
		/// <summary>
		/// This stub holds only the one region the layout passes in and has no way to add another.
		/// In the library, a region can be split into several, up to MaxRowScrollRegions.
		/// </summary>
		internal RowScrollRegionsCollection(RowScrollRegion region) { m_regions.Add(region); }
		public int Count { get { return m_regions.Count; } }
		public RowScrollRegion this[int index] { get { return m_regions[index]; } }
		public IEnumerator GetEnumerator() { return m_regions.GetEnumerator(); }
	}
}

using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

namespace beldaNor
{
    /// <summary>
    /// Grid and menu helpers: the common look of the suite's grids, drop-down lists of a column,
    /// the height that shows every row, and menu buttons with captions.
    /// </summary>
    public static partial class Utils
    {
        /// <summary>
        /// The look every grid of the suite shares: centred headers, no group-by box, columns that
        /// can neither be moved nor swapped and rows that cannot be deleted from the grid.
        /// </summary>
        public static void InitGridAppearance(UltraGrid grid)
        {
            UltraGridLayout layout = grid.DisplayLayout;
            layout.GroupByBox.Hidden = true;
            layout.ScrollStyle = ScrollStyle.Immediate;
            layout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            layout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
            layout.Override.AllowDelete = DefaultableBoolean.False;
            layout.Override.HeaderAppearance.TextHAlign = HAlign.Center;
            layout.Override.HeaderAppearance.TextVAlign = VAlign.Middle;
            layout.Override.CellAppearance.TextVAlign = VAlign.Middle;
            layout.Override.ActiveRowAppearance.BackColor = SystemColors.Highlight;
            layout.Override.ActiveRowAppearance.ForeColor = SystemColors.HighlightText;
        }

        /// <summary>
        /// Adds a value list under the key for a column's drop-down: each text shows the value of
        /// the same index, or the text itself when no values are given.
        /// </summary>
        public static void AddGridValueList(UltraGrid grid, string key, string[] texts, object[] values)
        {
            ValueList list = grid.DisplayLayout.ValueLists.Add(key);
            for (int i = 0; i < texts.Length; i++)
            {
                list.ValueListItems.Add(values == null ? texts[i] : values[i], texts[i]);
            }
        }

        public static void AddGridValueList(UltraGrid grid, string key, string[] texts)
        {
            AddGridValueList(grid, key, texts, null);
        }

        /// <summary>
        /// As above, each item showing its text for its value.
        /// </summary>
        public static void AddGridValueList(UltraGrid grid, string key, SListItem[] items)
        {
            ValueList list = grid.DisplayLayout.ValueLists.Add(key);
            foreach (SListItem item in items)
            {
                list.ValueListItems.Add(item.Value, item.Text);
            }
        }

        public static ValueListItem CreateValueListItem(string text, object value)
        {
            return new ValueListItem(value, text);
        }

        /// <summary>
        /// The height that shows the header and every row with no scrolling; with applyScaling
        /// it is scaled to the screen like a designed size.
        /// </summary>
        public static int CalcGridHeight(UltraGrid grid, bool applyScaling)
        {
            int height = 2;
            UltraGridBand band = grid.DisplayLayout.Bands[0];
            if (band.ColHeadersVisible && band.Columns.Count > 0)
            {
                height += band.Columns[0].Header.Height;
            }
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                height += grid.Rows[i].Height;
            }
            return applyScaling ? ScaleY(height) : height;
        }

        public static int CalcGridHeight(UltraGrid grid)
        {
            return CalcGridHeight(grid, true);
        }
    
        /// <summary>
        /// Makes sure the manager holds a button tool of the key, captioned from the caption file,
        /// and that the menu shows it; an existing button gets the caption and visibility again.
        /// </summary>
        public static void AddOrUpdateMenuButton(UltraToolbarsManager manager, PopupMenuTool menu, string key, int captionID, bool visible)
        {
            ToolBase tool;
            if (manager.Tools.Exists(key))
            {
                tool = manager.Tools[key];
            }
            else
            {
                tool = new ButtonTool(key);
                manager.Tools.Add(tool);
            }
            tool.SharedProps.Caption = CCaptions.GetCaption(captionID);
            tool.SharedProps.Visible = visible;
            if (!menu.Tools.Exists(key))
            {
                menu.Tools.AddTool(key);
            }
        }
    }
}

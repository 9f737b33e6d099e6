/*
 * Edits a fixed-length list of numbered robot points in an UltraGrid bound to a private DataTable,
 * whose 24 columns are addressed by position throughout. InitGrid builds the table and the grid
 * layout once, and LoadGrid fills the table with empty rows numbered from FirstPointNumber. The
 * indexer converts between a row and a CRobotPoint, and file loading, saving, clipboard copy, cut
 * and paste, and the Delete key all go through it. Keyboard filtering, cell defaulting and
 * validation handlers keep cell text in the forms the indexer parses. Column visibility follows
 * DisplayMode, ShowCoordsOnly, the R/S/T flags and Utils.RCMode, and is applied only by
 * UpdateDisplay, while host code follows edits through DataChanged, PointChanged, SelectionChanged
 * and the other events.
 */
#region using directives

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Appearance = Infragistics.Win.Appearance;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

#endregion

namespace beldaNor
{
	/// <summary>
	/// Summary description for ecPointEditor.
	/// </summary>
	public partial class ecPointEditor: UserControl
	{
		// Event handlers
		public class SelectionChangedEventArgs : EventArgs
		{
			/// <summary>
			/// Filled by the grid handlers. RowsSelected is true when any whole row is selected.
			/// TextSelected reflects the active cell's selected text: the selection-change and
			/// mouse-up handlers set it only while no rows are selected and a cell is in edit mode,
			/// and the key-up handler sets it from the selected text alone.
			/// </summary>
			public bool TextSelected;
			public bool RowsSelected;
		}
		public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
		public event SelectionChangedEventHandler SelectionChanged;
		/// <summary>
		/// Copies the delegate to a local first, so a subscriber removed between the null test and
		/// the call cannot leave a null to invoke; every raise_ method here uses the same pattern.
		/// </summary>
		protected void raise_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			SelectionChangedEventHandler handler = SelectionChanged;
			if (handler != null) {
				handler(sender, e);
			}
		}

		public class DataChangedEventArgs : EventArgs
		{
			/// <summary>
			/// Set to true only by the cell-change handler when the edited cell is in the Label
			/// column (index 1); every other DataChanged raise leaves it false.
			/// </summary>
			public bool LabelChanged;
			public DataChangedEventArgs() : base()
			{
				LabelChanged = false;
			}
		}
		public delegate void DataChangedEventHandler(object sender, DataChangedEventArgs e);
		public event DataChangedEventHandler DataChanged;
		protected void raise_DataChanged(object sender, DataChangedEventArgs e)
		{
			DataChangedEventHandler handler = DataChanged;
			if (handler != null) {
				handler(sender, e);
			}
		}

		public delegate void ValidationErrorEventHandler(object sender, ValidationErrorEventArgs e);
		public event ValidationErrorEventHandler ValidationError;
		protected void raise_ValidationError(object sender, ValidationErrorEventArgs e)
		{
			ValidationErrorEventHandler handler = ValidationError;
			if (handler != null) {
				handler(sender, e);
			}
		}
		public class ValidationErrorEventArgs : EventArgs
		{
			/// <summary>
			/// A ValidationError subscriber sets this to true to suppress the message box;
			/// ValidateActiveCell still returns false, so the edit or save is still refused.
			/// </summary>
			public bool CancelErrorMessage;
		}

		public delegate void ReadOnlyEditEventHandler(object sender, EventArgs e);
		public event ReadOnlyEditEventHandler ReadOnlyEdit;
		protected void raise_ReadOnlyEdit(object sender, EventArgs e)
		{
			ReadOnlyEditEventHandler handler = ReadOnlyEdit;
			if (handler != null) {
				handler(sender, e);
			}
		}

		public class PointChangedEventArgs : EventArgs
		{
			/// <summary>
			/// PointNumber is the displayed point number, not the row index. Point is the object as
			/// it was written back through the indexer by Cut, Paste or the Delete key.
			/// </summary>
			public int PointNumber;
			public CRobotPoint Point;

			public PointChangedEventArgs(int pointNumber, CRobotPoint point) : base()
			{
				PointNumber = pointNumber;
				Point = point;
			}
		}
		public delegate void PointChangedEventHandler(object sender, PointChangedEventArgs e);
		public event PointChangedEventHandler PointChanged;
		protected void raise_PointChanged(object sender, PointChangedEventArgs e)
		{
			PointChangedEventHandler handler = PointChanged;
			if (handler != null) {
				handler(sender, e);
			}
		}

		private Infragistics.Win.UltraWinGrid.UltraGrid dgPoints;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Default row count for a new control, copied into the point count by the constructor, and
		/// the starting value of the lowest-number search in Copy. Because it is a mutable static,
		/// a change affects every control constructed afterwards.
		/// </summary>
		public static int MAX_POINTS = 1000;
		public delegate void AfterCellUpdateEventHandler(object sender, EventArgs e);
		public event AfterCellUpdateEventHandler AfterCellUpdate;
		protected void raise_AfterCellUpdate(object sender, EventArgs e)
		{
			AfterCellUpdateEventHandler handler = AfterCellUpdate;
			if (handler != null) {
				handler(sender, e);
			}
		}
		public delegate void RowActivatedEventHandler(object sender, EventArgs e);
		public event RowActivatedEventHandler RowActivated;
		protected void raise_RowActivated(object sender, EventArgs e)
		{
			RowActivatedEventHandler handler = RowActivated;
			if (handler != null) {
				handler(sender, e);
			}
		}
		// Properties
		private bool m_adjustHeight;
		private bool m_allowDeletePoint;
		private DataTable m_dataTable;
		/// <summary>
		/// Dirty flag. The Changed setter raises DataChanged only on a false-to-true change, but
		/// code inside the control writes the field directly and raises DataChanged itself;
		/// LoadFile and a flushed SaveFile reset it to false.
		/// </summary>
		private bool m_changed;
		private EDisplayModes m_displayMode;
		private int m_firstPointNumber;
		/// <summary>
		/// Set at the end of InitGrid. Setters and helpers that touch columns or rows test it, so
		/// before the grid and table exist they do nothing, or return -1 or null.
		/// </summary>
		private bool m_gridInit;
		private bool m_noValidationError;
		private string m_numberCaption;
		private int m_numberOfJoints;
		private int m_numberOfRowScrollRegions;
		private int m_numberOfPoints;
		private bool m_readOnly;
		private bool m_saveDisplayMode;
		private int m_scrollBars;
		private bool m_showCoordsOnly;
		private bool m_showDefinedOnly;
		private bool m_showRowSelectors;
		private bool m_showR;
		private bool m_showS;
		private bool m_showT;
		/// <summary>
		/// Selects the column set shown by UpdateDisplay. Tool also stops LoadGrid from activating
		/// row 0 and disables the Delete key. Joint hides Local and Hand, and takes the V and W
		/// columns from NumberOfJoints.
		/// </summary>
		public enum EDisplayModes
		{
			None = 0,
			All = 1,
			Scara = 2,
			Joint = 3,
			SixAxis = 4,
			DHS = 5,
			Tool = 6,
			SevenAxis = 7,
			Cartesian = 8,
			N = 9,
		}
		/// <summary>
		/// Row index of the active grid row, or -1 before InitGrid has run. Setting it first clears
		/// any row selection and then activates the row at that index.
		/// </summary>
		public int ActiveRowIndex
		{
			get
			{
				if (m_gridInit) {
					return dgPoints.ActiveRow.Index;
				}
				else {
					return -1;
				}
			}
			set
			{
				if (m_gridInit) {
					dgPoints.Selected.Rows.Clear();
					dgPoints.ActiveRow = dgPoints.Rows[value];
				}
			}
		}

		public bool AdjustHeight
		{
			get
			{
				return m_adjustHeight;
			}
			set
			{
				m_adjustHeight = value;
			}
		}

		public bool AllowDeletePoint
		{
			get
			{
				return m_allowDeletePoint;
			}
			set
			{
				m_allowDeletePoint = value;
			}
		}

		/// <summary>
		/// Assigning true while the control is unchanged raises DataChanged once. Further true
		/// assignments, and assigning false, raise nothing.
		/// </summary>
		public bool Changed
		{
			get
			{
				return m_changed;
			}
			set
			{
				if (value == true & m_changed == false) {
					raise_DataChanged(this, new DataChangedEventArgs());
				}
				m_changed = value;
			}
		}

		/// <summary>
		/// Read and write the header caption of a grid column by index. Before InitGrid the getter
		/// returns null and the setter does nothing.
		/// </summary>
		public string get_ColCaptions(int index)
		{
			if (m_gridInit) {
				return dgPoints.DisplayLayout.Bands[0].Columns[index].Header.Caption;
			}
			else {
				return null;
			}
		}
		public void set_ColCaptions(int index, string newValue)
		{
			if (m_gridInit) {
				dgPoints.DisplayLayout.Bands[0].Columns[index].Header.Caption = newValue;
			}
		}

		public EDisplayModes DisplayMode
		{
			get
			{
				return m_displayMode;
			}
			set
			{
				m_displayMode = value;
			}
		}

		/// <summary>
		/// Stored even before the grid exists, because InitGrid and UpdateLanguage read it to
		/// caption the Number column.
		/// </summary>
		public string NumberCaption
		{
			get
			{
				return m_numberCaption;
			}
			set
			{
				m_numberCaption = value;
				if (m_gridInit) {
					dgPoints.DisplayLayout.Bands[0].Columns[0].Header.Caption = value;
				}
			}
		}

		/// <summary>
		/// Setting it after InitGrid rebuilds the table through LoadGrid, so every point currently
		/// shown is discarded and all rows become undefined.
		/// </summary>
		public int NumberOfPoints
		{
			get
			{
				return m_numberOfPoints;
			}
			set
			{
				m_numberOfPoints = value;
				if (m_gridInit) {
					LoadGrid(true);
				}
			}
		}

		/// <summary>
		/// The Points indexer in the accessor form the callers use.
		/// </summary>
		public CRobotPoint get_Points(int index)
		{
			return this[index];
		}
		public void set_Points(int index, CRobotPoint newValue)
		{
			this[index] = newValue;
		}

		/// <summary>
		/// Converts between a table row and a CRobotPoint using fixed column positions: 0 Number, 1
		/// Label, 2 to 10 X Y Z U V W R S T, 11 Local, 12 Hand, 13 Elbow, 14 Wrist, 15 to 18 J1Flag
		/// J2Flag J4Flag J6Flag, 19 J1Angle, 20 J4Angle, 21 Description, 22 Defined, 23 SimVisible.
		/// The index is a row index, so callers subtract FirstPointNumber from a point number
		/// first.
		/// </summary>
		public CRobotPoint this[int index] {
			get {
				CRobotPoint point = new CRobotPoint();
				DataRow row;

				point.ClearData();
				// An index outside the table throws. LoadFile and Paste range-check before
				// calling, and the other callers take indexes from existing rows.
				row = m_dataTable.Rows[index];
				point.Number = (int)row[0];
				point.Defined = (bool)row[22];
				point.UndefinedData.Clear();

				// Make sure the grid is up to date
				dgPoints.UpdateData();

				// An undefined row yields a point with only Number and Defined taken from the row;
				// none of the other cells are read.
				if (point.Defined) {
					// A null label is replaced by an empty string in the table itself, so reading
					// a defined point can modify its row.
					if (Convert.IsDBNull(row[1])) {
						row[1] = "";
					}
					string strName = (string)row[1];
					point.Name = strName;
                    if (!Convert.IsDBNull(row[21]))
                    {
                        point.Description = (string)row[21];
                    }

					// GetCoord parses each coordinate cell and raises the matching UndefinedData
					// flag when the cell is null or empty. Blank cells therefore round-trip as
					// undefined rather than as zero.
					GetCoord(row, 2, ref point.X, ref point.UndefinedData.X);
					GetCoord(row, 3, ref point.Y, ref point.UndefinedData.Y);
					GetCoord(row, 4, ref point.Z, ref point.UndefinedData.Z);
					GetCoord(row, 5, ref point.U, ref point.UndefinedData.U);
					GetCoord(row, 6, ref point.V, ref point.UndefinedData.V);
					GetCoord(row, 7, ref point.W, ref point.UndefinedData.W);
					GetCoord(row, 8, ref point.R, ref point.UndefinedData.R);
					GetCoord(row, 9, ref point.S, ref point.UndefinedData.S);
					GetCoord(row, 10, ref point.T, ref point.UndefinedData.T);

					// A null Local leaves the point's Local untouched and, unlike the other
					// fields, sets no undefined flag.
					if (!Convert.IsDBNull(row[11])) {
						point.Local = (int)row[11];
					}

					// Hand, Elbow and Wrist are stored as the drop-down texts. Only the exact
					// strings Lefty, Below and Flip set the flag, and any other text leaves it
					// unset. A null cell marks the field undefined instead.
					if (!Convert.IsDBNull(row[12])) {
						if ((string)row[12] == "Lefty") {
							point.Lefty = true;
						}
					}
					else {
						point.UndefinedData.Hand = true;
					}

					if (!Convert.IsDBNull(row[13])) {
						if ((string)row[13] == "Below") {
							point.Below = true;
						}
					}
					else {
						point.UndefinedData.Elbow = true;
					}

					if (!Convert.IsDBNull(row[14])) {
						if ((string)row[14] == "Flip") {
							point.Flip = true;
						}
					}
					else {
						point.UndefinedData.Wrist = true;
					}

					if (!Convert.IsDBNull(row[15])) {
						point.J1Flag = (int)row[15];
					}
					else {
						point.UndefinedData.J1Flag = true;
					}

					if (!Convert.IsDBNull(row[16])) {
						point.J2Flag = (int)row[16];
					}
					else {
						point.UndefinedData.J2Flag = true;
					}

					if (!Convert.IsDBNull(row[17])) {
						point.J4Flag = (int)row[17];
					}
					else {
						point.UndefinedData.J4Flag = true;
					}

					if (!Convert.IsDBNull(row[18])) {
						point.J6Flag = (int)row[18];
					}
					else {
						point.UndefinedData.J6Flag = true;
					}

					GetCoord(row, 19, ref point.J1Angle, ref point.UndefinedData.J1Angle);
					GetCoord(row, 20, ref point.J4Angle, ref point.UndefinedData.J4Angle);
					// A null SimVisible cell leaves the point's SimVisible as it was.
					if (!Convert.IsDBNull(row[23]))
					{
						point.SimVisible = (bool)row[23];
					}
				}
				return point;
			}
			// Writing a defined point fills the row cell by cell, and writing an undefined one
			// clears it. In the undefined case the Number cell is left as it was.
			set {
				DataRow row;
				DataChangedEventArgs txtArg = new DataChangedEventArgs();
				row = m_dataTable.Rows[index];

				if (value.Defined) {
					// The point's own Number is written into the row, so it must match the row
					// index. Paste and LoadFile ensure this; Cut and Delete reuse the number the
					// getter read from the row.
					row[0] = value.Number;
					row[22] = true;
					row[1] = value.Name;
                    row[21] = value.Description;

					// A field flagged undefined is skipped, leaving whatever the cell already held
					// rather than clearing it.
					if (!value.UndefinedData.X) {
						// Worked example: X = 12.5 is formatted as "12.500", and FormatCoord sees
						// the dot at position 2 and returns "12.500". X = 123456.789 gives
						// "123456.789" with the dot at position 6, so that text is kept as it is.
						row[2] = FormatCoord(value.X.ToString("0.000"));
					}

					if (!value.UndefinedData.Y) {
						row[3] = FormatCoord(value.Y.ToString("0.000"));
					}

					if (!value.UndefinedData.Z) {
						row[4] = FormatCoord(value.Z.ToString("0.000"));
					}

					if (!value.UndefinedData.U) {
						row[5] = FormatCoord(value.U.ToString("0.000"));
					}

					if (!value.UndefinedData.V) {
						row[6] = FormatCoord(value.V.ToString("0.000"));
					}

					if (!value.UndefinedData.W) {
						row[7] = FormatCoord(value.W.ToString("0.000"));
					}

					if (!value.UndefinedData.R) {
						row[8] = FormatCoord(value.R.ToString("0.000"));
					}

					if (!value.UndefinedData.S) {
						row[9] = FormatCoord(value.S.ToString("0.000"));
					}

					if (!value.UndefinedData.T) {
						row[10] = FormatCoord(value.T.ToString("0.000"));
					}

					// Local is written unconditionally, since the point has no undefined flag for
					// it.
					row[11] = value.Local;

					// Turns the Boolean configuration flags back into the drop-down texts that the
					// getter recognises.
					if (!value.UndefinedData.Hand) {
						if (value.Lefty) {
							row[12] = "Lefty";
						}
						else {
							row[12] = "Righty";
						}
					}

					if (!value.UndefinedData.Elbow) {
						if (value.Below) {
							row[13] = "Below";
						}
						else {
							row[13] = "Above";
						}
					}

					if (!value.UndefinedData.Wrist) {
						if (value.Flip) {
							row[14] = "Flip";
						}
						else {
							row[14] = "NoFlip";
						}
					}

					if (!value.UndefinedData.J1Flag) {
						row[15] = value.J1Flag;
					}

					if (!value.UndefinedData.J2Flag) {
						row[16] = value.J2Flag;
					}

					if (!value.UndefinedData.J4Flag) {
						row[17] = value.J4Flag;
					}

					if (!value.UndefinedData.J6Flag) {
						row[18] = value.J6Flag;
					}

					if (!value.UndefinedData.J1Angle) {
						row[19] = FormatCoord(value.J1Angle.ToString("0.000"));
					}

					if (!value.UndefinedData.J4Angle) {
						row[20] = FormatCoord(value.J4Angle.ToString("0.000"));
					}
					row[23] = value.SimVisible;
				}
				else {
					// Everything except Number is cleared, so the row reads back as an empty
					// undefined point. The Defined and SimVisible cells receive the string form of
					// false.
					row[22] = false.ToString();
					row[1] = "";
					row[2] = DBNull.Value;
					row[3] = DBNull.Value;
					row[4] = DBNull.Value;
					row[5] = DBNull.Value;
					row[6] = DBNull.Value;
					row[7] = DBNull.Value;
					row[8] = DBNull.Value;
					row[9] = DBNull.Value;
					row[10] = DBNull.Value;
					row[11] = DBNull.Value;
					row[12] = DBNull.Value;
					row[13] = DBNull.Value;
					row[14] = DBNull.Value;
					row[15] = DBNull.Value;
					row[16] = DBNull.Value;
					row[17] = DBNull.Value;
					row[18] = DBNull.Value;
					row[19] = DBNull.Value;
					row[20] = DBNull.Value;
					row[21] = DBNull.Value;
					row[23] = false.ToString();
				}
				// DataChanged is raised on every assignment with LabelChanged false, but the dirty
				// flag is not touched here; callers such as Cut and Paste set it themselves.
				raise_DataChanged(this, txtArg);
			}
		}

		/// <summary>
		/// Number shown in the first row. Setting it after InitGrid renumbers by rebuilding the
		/// table, which discards all points. For example, with 1000 rows and a value of 1, the rows
		/// hold points 1 to 1000.
		/// </summary>
		public int FirstPointNumber
		{
			get
			{
				return m_firstPointNumber;
			}
			set
			{
				m_firstPointNumber = value;
				if (m_gridInit) {
					LoadGrid(true);
				}
			}
		}

		/// <summary>
		/// When true, ValidateActiveCell accepts every cell without checking, so no ValidationError
		/// is raised and no message is shown.
		/// </summary>
		public bool NoValidationError
		{
			get
			{
				return m_noValidationError;
			}
			set
			{
				m_noValidationError = value;
			}
		}

		/// <summary>
		/// Read by UpdateDisplay in Joint mode: more than 4 shows column 6 (V), and more than 5
		/// shows column 7 (W). It is saved to point files under RCPLUS_60 or RCPLUS_70 and read
		/// back by LoadFile.
		/// </summary>
		public int NumberOfJoints
		{
			get
			{
				return m_numberOfJoints;
			}
			set
			{
				m_numberOfJoints = value;
			}
		}

		/// <summary>
		/// True as soon as any row has its Defined cell set; an empty table gives false.
		/// </summary>
		public bool PointsDefined
		{
			get
			{
                int row = 0;

				if (m_dataTable.Rows.Count > 0) {
                    for (row = 0; row < m_dataTable.Rows.Count; row++)
                    {
                        if ((bool)m_dataTable.Rows[row][22] == true)
                        {
                            return true;
                        }
                    }
				}
				return false;
			}
		}

		public bool ReadOnly
		{
			get
			{
				return m_readOnly;
			}
			set
			{
				m_readOnly = value;
			}
		}

		/// <summary>
		/// Stored for InitGrid, and applied at once to the grid's MaxRowScrollRegions when the grid
		/// already exists.
		/// </summary>
		public int RowScrollRegions
		{
			get
			{
				return m_numberOfRowScrollRegions;
			}
			set
			{
				m_numberOfRowScrollRegions = value;
				if (m_gridInit) {
					dgPoints.DisplayLayout.MaxRowScrollRegions = value;
				}
			}
		}

		/// <summary>
		/// Reads the grid's selection directly, so it needs the grid but not InitGrid.
		/// </summary>
		public bool RowsSelected
		{
			get
			{
				return (dgPoints.Selected.Rows.Count > 0);
			}
		}

		public bool SaveDisplayMode
		{
			get
			{
				return m_saveDisplayMode;
			}
			set
			{
				m_saveDisplayMode = value;
			}
		}

		/// <summary>
		/// Only 0 has an effect, turning the grid's scroll bars off. Any other value is only
		/// stored, and scroll bars turned off are not turned back on here.
		/// </summary>
		public int ScrollBars
		{
			get
			{
				return m_scrollBars;
			}
			set
			{
				m_scrollBars = value;
				if (value == 0) {
					dgPoints.DisplayLayout.Scrollbars = Scrollbars.None;
				}
			}
		}

		/// <summary>
		/// Hides the Label, Description and configuration columns, leaving the number and
		/// coordinate columns. Unlike ShowR, ShowS, ShowT and DisplayMode, its setter calls
		/// UpdateDisplay at once.
		/// </summary>
		public bool ShowCoordsOnly
		{
			get
			{
				return m_showCoordsOnly;
			}
			set
			{
				m_showCoordsOnly = value;
				UpdateDisplay();
			}
		}

		public bool ShowDefinedOnly
		{
			get
			{
				return m_showDefinedOnly;
			}
			set
			{
				m_showDefinedOnly = value;
			}
		}

		public bool ShowRowSelectors
		{
			get
			{
				return m_showRowSelectors;
			}
			set
			{
				m_showRowSelectors = value;
				if (m_gridInit) {
					if (value) {
						dgPoints.DisplayLayout.Override.RowSelectors = DefaultableBoolean.True;
					}
					else {
						dgPoints.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
					}
				}
			}
		}

		/// <summary>
		/// Like ShowS and ShowT, the setter only stores the flag, and the column appears after the
		/// next UpdateDisplay call. CellChange and BeforeRowUpdate also consult it when filling
		/// blank R cells with 0.000, and it is saved under RCPLUS_60 or RCPLUS_70.
		/// </summary>
		public bool ShowR
		{
			get
			{
				return m_showR;
			}
			set
			{
				m_showR = value;
			}
		}

		public bool ShowS
		{
			get
			{
				return m_showS;
			}
			set
			{
				m_showS = value;
			}
		}

		public bool ShowT
		{
			get
			{
				return m_showT;
			}
			set
			{
				m_showT = value;
			}
		}

		/// <summary>
		/// True only while a cell in columns 1 to 10 (Label and the coordinates) is in edit mode
		/// with some text selected. The Description column is not included here, although Copy, Cut
		/// and Paste accept it.
		/// </summary>
		public bool TextSelected
		{
			get
			{
				if ((dgPoints.CurrentState & Infragistics.Win.UltraWinGrid.UltraGridState.InCellEditMode) != Infragistics.Win.UltraWinGrid.UltraGridState.InCellEditMode) {
					return false;
				}
				else if (dgPoints.ActiveCell.Column.Index >= 1 && dgPoints.ActiveCell.Column.Index <= 10)
				{
				    if(dgPoints.ActiveCell != null && dgPoints.ActiveCell.SelText != "")
				    {
				        return true;
				    }
					return false;
				}
				else {
					return false;
				}
			}
		}

		/// <summary>
		/// If InitializeComponent or any assignment throws, flag is still false and the finally
		/// block disposes the half-built control before the exception propagates. The grid and
		/// table are not built here; that happens on Load or on the first LoadFile.
		/// </summary>
		public ecPointEditor()
		{
			bool flag = false;
			try
			{
				m_gridInit = false;
				InitializeComponent();
				m_allowDeletePoint = true;
				m_displayMode = EDisplayModes.SixAxis;
				m_showCoordsOnly = false;
				m_showDefinedOnly = false;
				m_numberOfPoints = ecPointEditor.MAX_POINTS;
				m_numberOfRowScrollRegions = 2;
				m_showRowSelectors = true;
				m_firstPointNumber = 0;
				m_numberCaption = "Number";
				m_adjustHeight = false;
				m_scrollBars = 3;
				m_noValidationError = false;
				m_numberOfJoints = 4;
				m_saveDisplayMode = false;
				m_showR = false;
				m_showS = false;
				m_showT = false;
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Rebuilds all rows as undefined and reactivates row 0. It does not test m_gridInit, so it
		/// relies on InitGrid having created the table.
		/// </summary>
		public void ClearAll()
		{
			LoadGrid(true);
		}

		/// <summary>
		/// With no rows selected, copies the selected text of a Label, coordinate or Description
		/// cell in edit mode as plain text. With rows selected, it builds a DataObject holding a
		/// private format that has every field of every selected point, which Paste reads. If any
		/// selected point is defined, it also adds a plain-text, tab-separated form.
		/// </summary>
		public void Copy()
		{
			CRobotPoint fromPt;
			object[] placeholders;
			int index;
			StringBuilder SB;
			int number;
			StringBuilder values;
			int minNumber;
			DataObject dobj;
			CClipboardPointData pdata;

			if (dgPoints.Selected.Rows.Count == 0) {
				if (dgPoints.ActiveCell.IsInEditMode) {
					int colIndex = dgPoints.ActiveCell.Column.Index;
					if (colIndex > 0) {
						// Only Label, the coordinate columns 2 to 10 and Description (21) qualify
						// for text copying.
						if (colIndex <= 10 || colIndex == 21)
						{
							Clipboard.SetData(DataFormats.Text, dgPoints.ActiveCell.SelText);
						}
					}
				}
			}
			else
			{
				dobj = new DataObject();
				minNumber = MAX_POINTS;
				SB = new StringBuilder();
				values = new StringBuilder();
				bool hasDefinedPoint = false;
				pdata = new CClipboardPointData();

				for (index = 0; index < dgPoints.Selected.Rows.Count; index++) {
					// The grid shows point numbers, so subtracting FirstPointNumber turns the
					// first cell's text back into a table row index. For example, with
					// FirstPointNumber 100, a row showing 105 is read from row 5.
					UltraGridRow row = (UltraGridRow)dgPoints.Selected.Rows[index];

					// Copy to clipboard
					fromPt = this[int.Parse(row.Cells[0].Text) - m_firstPointNumber];
					if (index > 0) {
						SB.Append("\n");
						values.Append("\r\n");
					}

					// The private record keeps all 25 fields in a fixed order, including the
					// undefined flags packed by UndefinedData.GetValue, so Paste can rebuild
					// defined and undefined points alike.
					placeholders = new object[25];
					placeholders[0] = fromPt.Number;
					placeholders[1] = fromPt.Defined;
					placeholders[2] = fromPt.UndefinedData.GetValue();
					placeholders[3] = fromPt.Name;
					placeholders[4] = fromPt.X;
					placeholders[5] = fromPt.Y;
					placeholders[6] = fromPt.Z;
					placeholders[7] = fromPt.U;
					placeholders[8] = fromPt.V;
					placeholders[9] = fromPt.W;
					placeholders[10] = fromPt.R;
					placeholders[11] = fromPt.S;
					placeholders[12] = fromPt.T;
					placeholders[13] = fromPt.Local;
					placeholders[14] = fromPt.Lefty;
					placeholders[15] = fromPt.Below;
					placeholders[16] = fromPt.Flip;
					placeholders[17] = fromPt.J1Flag;
					placeholders[18] = fromPt.J2Flag;
					placeholders[19] = fromPt.J4Flag;
					placeholders[20] = fromPt.J6Flag;
					placeholders[21] = fromPt.J1Angle;
					placeholders[22] = fromPt.J4Angle;
					placeholders[23] = fromPt.Description;
					placeholders[24] = fromPt.SimVisible;

					// Fields are separated by form feeds and records by line feeds; Paste splits
					// on the same two characters and expects 25 fields per record.
					SB.Append(String.Format("{0}\f{1}\f{2}\f{3}\f{4}\f{5}\f{6}\f{7}\f{8}\f{9}\f{10}\f{11}\f{12}\f{13}\f{14}\f{15}\f{16}\f{17}\f{18}\f{19}\f{20}\f{21}\f{22}\f{23}\f{24}",placeholders));

					// Copy to DataObject and clipboard
					number = fromPt.Number;
					// minNumber becomes the lowest selected point number, starting from
					// MAX_POINTS; Paste measures every record's offset from it.
					if (number < minNumber) {
						minNumber = number;
					}

					// Only defined points go into the tab-separated text. The line break before
					// each record after the first is appended for every selected row, so an
					// undefined point between defined ones leaves an empty line.
					if (fromPt.Defined) {
						hasDefinedPoint = true;
						placeholders = new object[22];
						placeholders[0] = number;
						placeholders[1] = fromPt.Name;
						placeholders[2] = fromPt.X;
						placeholders[3] = fromPt.Y;
						placeholders[4] = fromPt.Z;
						placeholders[5] = fromPt.U;
						placeholders[6] = fromPt.V;
						placeholders[7] = fromPt.W;
						placeholders[8] = fromPt.R;
						placeholders[9] = fromPt.S;
						placeholders[10] = fromPt.T;
						placeholders[11] = fromPt.Local;
						// In the text form, Hand, Elbow and Wrist are written as 2 for Lefty,
						// Below and Flip and as 1 otherwise, not as the grid texts.
						if (fromPt.Lefty) {
							placeholders[12] = 2;
						}
						else {
							placeholders[12] = 1;
						}

						if (fromPt.Below) {
							placeholders[13] = 2;
						}
						else {
							placeholders[13] = 1;
						}

						if (fromPt.Flip) {
							placeholders[14] = 2;
						}
						else {
							placeholders[14] = 1;
						}

						placeholders[15] = fromPt.J1Flag;
						placeholders[16] = fromPt.J2Flag;
						placeholders[17] = fromPt.J4Flag;
						placeholders[18] = fromPt.J6Flag;
						placeholders[19] = fromPt.J1Angle;
						placeholders[20] = fromPt.J4Angle;
						placeholders[21] = fromPt.Description;
						values.Append(String.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\t{10}\t{11}\t{12}\t{13}\t{14}\t{15}\t{16}\t{17}\t{18}\t{19}\t{20}\t{21}",placeholders));
					}
				}

				// The header line carries minNumber, so the private data is the lowest number on
				// the first line followed by one record per selected row.
				SB.Insert(0, minNumber.ToString() + "\n");

				pdata.Data = SB.ToString();
				if (hasDefinedPoint) {
					dobj.SetText(values.ToString());
				}
				// The private format is stored on every row copy, while the text form is added
				// only when a defined point was copied; both go to the clipboard as one data
				// object.
				dobj.SetData("SPELPOINTS_RC70", pdata);
				Clipboard.SetDataObject(dobj);
			}
		}

		/// <summary>
		/// Copy runs first, so the clipboard holds the selection before anything is removed. In
		/// text mode the selected characters of the active cell are deleted; if that cell is not
		/// Label, a coordinate or Description, the method returns without marking anything. In row
		/// mode each selected point is rewritten as undefined through the indexer and reported by
		/// PointChanged. Both completed paths set the dirty flag and raise DataChanged.
		/// </summary>
		public void Cut()
		{
			int index;
			CRobotPoint pt;
			int pointNum;
			DataChangedEventArgs txtArg = new DataChangedEventArgs();

			Copy();
			if (dgPoints.Selected.Rows.Count == 0) {
				int columnIndex = dgPoints.ActiveCell.Column.Index;
				
				if (columnIndex <= 0 || (columnIndex > 10 && columnIndex != 21)) {
					return;
				}
				dgPoints.ActiveCell.SelText = "";
			}
			else {
				for (index = 0; index < dgPoints.Selected.Rows.Count; index++) {
					pointNum = int.Parse(dgPoints.Selected.Rows[index].Cells[0].Text);
					pt = this[pointNum - m_firstPointNumber];

					// Delete the point
					pt.Defined = false;
					this[pointNum - m_firstPointNumber] = pt;
					raise_PointChanged(this, new PointChangedEventArgs(pointNum, pt));
				}
			}
			m_changed = true;
			raise_DataChanged(this, txtArg);
		}

		/// <summary>
		/// Ends the current cell edit through the grid, which runs the BeforeExitEditMode
		/// validation and formatting.
		/// </summary>
		public void ExitEditMode()
		{
			dgPoints.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
		}
		
		/// <summary>
		/// Rules, in order: null or empty is accepted; P alone is rejected regardless of case; P or
		/// p followed only by digits is rejected; then the first character may not be a digit, and
		/// every character must be a letter, a digit or an underscore. Examples: "P12" fails, "P1a"
		/// and "p_1" pass, "1a" and "a-b" fail, and "_a" passes here although the Label key filter
		/// would not let it be typed.
		/// </summary>
		public static bool IsValidPointLabel(string pointLabel)
		{
			int index;
			char c;
			char[] name;
			bool isValid = true;
			
			// Empty label is ok
			if (string.IsNullOrEmpty(pointLabel)) {
				return true;
			}
			
			name = pointLabel.ToCharArray();
			// Logical name P not allowed
			if (String.Compare(pointLabel, "P", true) == 0) {
				isValid = false;
				
			}
			
			// P followed only by digits not allowed
			else if (name.Length > 1) {
				// A digit as the second character starts the P-number test, and any later
				// non-digit clears it again, so only P followed purely by digits is rejected.
				if (name[0] == 'P' || name[0] == 'p') {
					if (Char.IsDigit(name[1])) {
						isValid = false;
						for (index = 2; index < name.Length; index++) {
							c = name[index];
							if (!Char.IsDigit(c)) {
								isValid = true;
								break;
							}
						}

					}
				}
			}
			
			// Label contains non alphanumeric chars (except '_'), or first char is a digit
			if (isValid) {
				for (index = 0; index < name.Length; index++)
				{
					c = name[index];
			
					if ((index == 0 && Char.IsDigit(c)) || (!Char.IsLetterOrDigit(c) && c != '_'))
					{
						isValid = false;
						break;
					}
				}
			}
		
			return isValid;
		}

		/// <summary>
		/// Replaces the table contents with the file's points; it gives the same result as
		/// LoadFile(path, false).
		/// </summary>
		public int LoadFile(string path)
		{
			int rtn;

			rtn = LoadFile(path, false);
			return rtn;
		}

		/// <summary>
		/// Reads a point file written by SaveFile. Without merge the table is emptied first; with
		/// merge the file's points are laid over the current ones. Points whose numbers lie
		/// outside the table are skipped. Returns 0, 10016 for a drive that is not ready or 10010
		/// when the file cannot be opened.
		/// </summary>
		public int LoadFile(string path, bool merge)
		{
			CWBCommon common;
			CRobotPoint point;
			int count;
			int index;
			int rowIndex;

			// These checks run before anything is cleared, so a missing file or a drive that is
			// not ready leaves the current points in place.
			if (!Utils.IsDriveReady(path))
			{
				return 10016;
			}
			if (!File.Exists(path))
			{
				return 10010;
			}
			common = new CWBCommon();
			if (!common.EnvOpenFile(path))
			{
				return 10010;
			}
			// LoadFile may run before the control's Load event, so the table and grid are built
			// here if needed. The Load handler then skips its own setup because m_gridInit is set.
			if (!m_gridInit)
			{
				InitGrid();
			}
			// Without merge every row is reset to undefined first; with merge, rows not present in
			// the file keep their current content.
			if (!merge)
			{
				LoadGrid(true);
			}
			// DisplayMode is taken from the file only when it is stored there, and SaveFile writes
			// it only when SaveDisplayMode is set.
			if (common.EnvItemExists("DisplayMode"))
			{
				m_displayMode = (EDisplayModes)common.EnvGetValue("DisplayMode", (int)m_displayMode);
			}
			// Each setting passes the control's current value to EnvGetValue as its default.
			m_showR = common.EnvGetValue("DisplayR", m_showR);
			m_showS = common.EnvGetValue("DisplayS", m_showS);
			m_showT = common.EnvGetValue("DisplayT", m_showT);
			m_numberOfJoints = common.EnvGetValue("NumberOfJoints", m_numberOfJoints);
			count = common.EnvGetValue("NumberOfPoints", 0);
			// Points are stored under a running count from 1; each carries its own number.
			for (index = 1; index <= count; index++)
			{
				point = new CRobotPoint();
				point.Read(common, index);
				// Worked example: with FirstPointNumber 0, a point numbered 5 goes to row 5. With
				// FirstPointNumber 100 the same point gives -95 and is skipped, while point 105
				// goes to row 5.
				rowIndex = point.Number - m_firstPointNumber;
				if (rowIndex >= 0 && rowIndex < m_dataTable.Rows.Count)
				{
					// Each assignment raises DataChanged through the indexer.
					this[rowIndex] = point;
				}
			}
			common.EnvCloseFile();
			// UpdateDisplay applies the display settings just read. The dirty flag is then reset
			// directly, so the load itself does not count as an edit.
			UpdateDisplay();
			m_changed = false;
			return 0;
		}

		/// <summary>
		/// True when the clipboard holds points copied by a point editor.
		/// </summary>
		public static bool ClipboardHasPoints
		{
			get
			{
				return Clipboard.ContainsData("SPELPOINTS_RC70");
			}
		}

		/// <summary>
		/// The reverse of Copy. With rows selected, the copied points are placed from the active
		/// row on, each keeping its distance from the lowest copied number; points that would fall
		/// outside the table are dropped. Without rows selected, clipboard text replaces the
		/// selected text of a Label, coordinate or Description cell in edit mode.
		/// </summary>
		public void Paste()
		{
			CClipboardPointData pdata;
			string[] records;
			string[] fields;
			int minNumber;
			int index;
			int pointNum;
			CRobotPoint pt;
			DataChangedEventArgs txtArg = new DataChangedEventArgs();

			// Read-only blocks both paste forms; nothing is changed and no event is raised.
			if (m_readOnly)
			{
				return;
			}
			if (dgPoints.Selected.Rows.Count == 0)
			{
				// Text paste needs an active cell in edit mode and text on the clipboard. It
				// replaces the current selection of a Label, coordinate or Description cell, and
				// leaves checking to the edit-exit validation.
				if (dgPoints.ActiveCell == null || !dgPoints.ActiveCell.IsInEditMode || !Clipboard.ContainsText())
				{
					return;
				}
				int columnIndex = dgPoints.ActiveCell.Column.Index;
				if (columnIndex <= 0 || (columnIndex > 10 && columnIndex != 21))
				{
					return;
				}
				dgPoints.ActiveCell.SelText = Clipboard.GetText();
			}
			else
			{
				// GetData returns the object stored by Copy. Anything else, or no active row to
				// paste at, ends the paste without changes.
				pdata = Clipboard.GetData("SPELPOINTS_RC70") as CClipboardPointData;
				if (pdata == null || dgPoints.ActiveRow == null)
				{
					return;
				}
				records = pdata.Data.Split('\n');
				// The first line holds the lowest copied number, and every other line is one point
				// record.
				minNumber = int.Parse(records[0]);
				for (index = 1; index < records.Length; index++)
				{
					fields = records[index].Split('\f');
					// Records with fewer than 25 fields are skipped.
					if (fields.Length < 25)
					{
						continue;
					}
					// Worked example: copying points 5 and 7 gives minNumber 5, so pasting with
					// the active row showing 20 puts them at 20 and 22. With 1000 rows from
					// FirstPointNumber 0, a record landing at 1000 or beyond is dropped by the
					// next check.
					pointNum = int.Parse(fields[0]) - minNumber + int.Parse(dgPoints.ActiveRow.Cells[0].Text);
					if (pointNum - m_firstPointNumber < 0 || pointNum - m_firstPointNumber >= m_dataTable.Rows.Count)
					{
						continue;
					}
					pt = new CRobotPoint();
					pt.ClearData();
					pt.Number = pointNum;
					// Defined and the undefined flags come from the record, so a copied undefined
					// point clears the target row through the indexer.
					pt.Defined = bool.Parse(fields[1]);
					pt.UndefinedData.SetValue(int.Parse(fields[2]));
					pt.Name = fields[3];
					pt.X = double.Parse(fields[4]);
					pt.Y = double.Parse(fields[5]);
					pt.Z = double.Parse(fields[6]);
					pt.U = double.Parse(fields[7]);
					pt.V = double.Parse(fields[8]);
					pt.W = double.Parse(fields[9]);
					pt.R = double.Parse(fields[10]);
					pt.S = double.Parse(fields[11]);
					pt.T = double.Parse(fields[12]);
					pt.Local = int.Parse(fields[13]);
					pt.Lefty = bool.Parse(fields[14]);
					pt.Below = bool.Parse(fields[15]);
					pt.Flip = bool.Parse(fields[16]);
					pt.J1Flag = int.Parse(fields[17]);
					pt.J2Flag = int.Parse(fields[18]);
					pt.J4Flag = int.Parse(fields[19]);
					pt.J6Flag = int.Parse(fields[20]);
					pt.J1Angle = double.Parse(fields[21]);
					pt.J4Angle = double.Parse(fields[22]);
					pt.Description = fields[23];
					pt.SimVisible = bool.Parse(fields[24]);
					this[pointNum - m_firstPointNumber] = pt;
					raise_PointChanged(this, new PointChangedEventArgs(pointNum, pt));
				}
			}
			// Any paste that gets past the early returns marks the control changed, even if every
			// record was skipped.
			m_changed = true;
			raise_DataChanged(this, txtArg);
		}

		/// <summary>
		/// Adds every grid row to the selection in one call, so row-mode Copy, Cut and Delete then
		/// act on the whole table.
		/// </summary>
		public void SelectAll()
		{
			this.dgPoints.Selected.Rows.AddRange((UltraGridRow[])this.dgPoints.Rows.All, false, true);
		}

		/// <summary>
		/// Writes every defined row to path, numbering the records 1 to n as LoadFile reads them.
		/// Returns 10002 when the active cell fails validation, 10016 when the drive check fails,
		/// 7021 on a duplicate label, 10010 when the file cannot be opened or flushed, and 0 on
		/// success.
		/// </summary>
		public int SaveFile(string path)
		{
			int i;
			int j;
			DataRow row;
			int pointCount;
			object[] messageArgs;
			CWBCommon common;
			string version;
			FileInfo rcpFi;
			string label;

			// The active cell is validated first, so a bad value still being typed stops the save.
			// UpdateData then commits any pending cell edit into the table before the rows are
			// read.
			if (!ValidateActiveCell()) {
				return 10002;
			}
			dgPoints.UpdateData();

			rcpFi = new FileInfo(path);
			if (!Utils.IsDriveReady(path))
			{
				// Not a valid drive
				return 10016;
			}
			else
			{
				// Every defined row with a non-empty label is compared, ignoring case, against
				// every other defined row. The first clash shows a message built from the label,
				// both row indexes and the file name, and stops the save before the file is
				// touched. Each pair is compared twice, so the work grows with the square of the
				// row count.
				for (i = 0; i < m_dataTable.Rows.Count; i++)
				{
					row = m_dataTable.Rows[i];
					if ((bool)row[22] && !Convert.IsDBNull(row[1]))
					{
						label = (string)row[1];
						if (label.Length > 0)
						{
							int lastOtherRow = m_dataTable.Rows.Count - 1;
							for (j = 0; j <= lastOtherRow; j++)
							{
								if (j != i)
								{
									row = m_dataTable.Rows[j];
									if ((bool)row[22] && !Convert.IsDBNull(row[1]) && (string.Compare((string)row[1], label, true) == 0))
									{
										messageArgs = new object[] { label, i, j, rcpFi.Name };
										MessageBox.Show(String.Format(CCaptions.GetCaption(1083), messageArgs), "MIVOLIX RC+ 7.0");
										return 7021;
									}
								}
							}
						}
					}
				}

				// The existing file is deleted before it is reopened for writing; if the open then
				// fails, the old file is already gone.
				if (rcpFi.Exists)
				{
					rcpFi.Delete();
				}
				common = new CWBCommon();
				if (!common.EnvOpenFile(path))
				{
					return 10010;
				}
				// The version string and the R/S/T and joint settings depend on Utils.RCMode;
				// under other modes these settings are not written.
				version = Utils.RCMode == Utils.ERCMode.RCPLUS_60 || Utils.RCMode == Utils.ERCMode.RCPLUS_70 ? "2.0.0" : "1.0.0";
				common.EnvSetValue("Version", version);
				if (m_saveDisplayMode)
				{
					common.EnvSetValue("DisplayMode", (int)m_displayMode);
				}
				if (Utils.RCMode == Utils.ERCMode.RCPLUS_60 || Utils.RCMode == Utils.ERCMode.RCPLUS_70)
				{
					common.EnvSetValue("DisplayR", m_showR);
					common.EnvSetValue("DisplayS", m_showS);
					common.EnvSetValue("DisplayT", m_showT);
					common.EnvSetValue("NumberOfJoints", m_numberOfJoints);
				}
				// The count is written as 0 first and overwritten with the real number once every
				// point has been written.
				common.EnvSetValue("NumberOfPoints", 0);
				pointCount = 0;
				int lastRow = m_dataTable.Rows.Count - 1;
				// The running pointCount, not the point number, keys each record. The point
				// carries its own number inside, which LoadFile uses to find its row.
				for (i = 0; i <= lastRow; i++)
				{
					if ((bool)m_dataTable.Rows[i][22])
					{
						pointCount++;
						this[i].Write(common, pointCount);
					}
				}
				common.EnvSetValue("NumberOfPoints", pointCount);
				// The dirty flag is cleared only when the flush succeeds; otherwise 10010 is
				// returned and the control stays changed.
				bool flushed = common.EnvFlushFile();
				common.EnvCloseFile();
				if (flushed)
				{
					m_changed = false;
					return 0;
				}
				return 10010;
			}
		}

		/// <summary>
		/// Sets each optional column's Hidden flag from DisplayMode, ShowCoordsOnly, ShowR/S/T,
		/// NumberOfJoints and Utils.RCMode, between BeginUpdate and EndUpdate, and does nothing
		/// before InitGrid. Number and X, Y, Z, U are never hidden here, and Defined and SimVisible
		/// stay hidden from InitGrid.
		/// </summary>
		public void UpdateDisplay()
		{
			EDisplayModes dM;
			bool hideCol7;
			bool hideCol6;

			if (m_gridInit) {
				dgPoints.BeginUpdate();

				UltraGridBand band = dgPoints.DisplayLayout.Bands[0];

				// Label and Description are hidden exactly when ShowCoordsOnly is set.
				band.Columns[21].Hidden = m_showCoordsOnly;
				band.Columns[1].Hidden = m_showCoordsOnly;
				
				dM = m_displayMode;
				// && binds tighter than ||, so Joint counts only with more than 4 joints. Worked
				// example: Joint with NumberOfJoints 4 hides V and W, with 5 shows V only, and
				// with 6 shows both. SixAxis, N, Tool and All always show both.
				hideCol6 = !(dM == EDisplayModes.SixAxis 
					|| dM == EDisplayModes.Joint 
					&& m_numberOfJoints > 4 
					|| dM == EDisplayModes.N 
					|| dM == EDisplayModes.Tool 
					|| dM == EDisplayModes.All);
				band.Columns[6].Hidden = hideCol6;

				dM = m_displayMode;
				hideCol7 = !(dM == EDisplayModes.SixAxis 
					|| dM == EDisplayModes.Joint 
					&& m_numberOfJoints > 5 
					|| dM == EDisplayModes.N 
					|| dM == EDisplayModes.Tool 
					|| dM == EDisplayModes.All);
				band.Columns[7].Hidden = hideCol7;

				// R appears when ShowR is set or the mode is SevenAxis or All, and S and T need
				// their own flag or All. Under RCPLUS_50 all three stay hidden.
				band.Columns[8].Hidden = !((m_showR 
					|| this.m_displayMode == ecPointEditor.EDisplayModes.SevenAxis 
					|| this.m_displayMode == ecPointEditor.EDisplayModes.All) 
					&& Utils.RCMode != Utils.ERCMode.RCPLUS_50);
					
				band.Columns[9].Hidden = !((m_showS 
					|| this.m_displayMode == ecPointEditor.EDisplayModes.All) 
					&& Utils.RCMode != Utils.ERCMode.RCPLUS_50);

				band.Columns[10].Hidden = !((m_showT 
					|| this.m_displayMode == ecPointEditor.EDisplayModes.All) 
					&& Utils.RCMode != Utils.ERCMode.RCPLUS_50);

				// Configuration columns are hidden whenever ShowCoordsOnly is set. Otherwise Local
				// shows in every mode but Joint, and Hand in every mode but Joint and Cartesian.
				band.Columns[11].Hidden = !(!m_showCoordsOnly && m_displayMode != EDisplayModes.Joint);
				band.Columns[12].Hidden = !(!m_showCoordsOnly && m_displayMode != EDisplayModes.Joint && m_displayMode != EDisplayModes.Cartesian);

				dM = m_displayMode;
				// Elbow, Wrist, J4Flag and J6Flag share one rule: they show only for SixAxis, N or
				// All.
				band.Columns[13].Hidden = !(!m_showCoordsOnly && (dM == EDisplayModes.SixAxis || dM == EDisplayModes.N || dM == EDisplayModes.All));
				dM = m_displayMode;
				band.Columns[14].Hidden = !(!m_showCoordsOnly && (dM == EDisplayModes.SixAxis || dM == EDisplayModes.N || dM == EDisplayModes.All));
				
                // J1Flag shows for DHS, SixAxis or All, and J2Flag only for DHS or All.
                band.Columns[15].Hidden = !(!m_showCoordsOnly && (m_displayMode == EDisplayModes.DHS || m_displayMode == EDisplayModes.SixAxis || m_displayMode == EDisplayModes.All));
				band.Columns[16].Hidden = !(!m_showCoordsOnly && (this.m_displayMode == ecPointEditor.EDisplayModes.DHS || this.m_displayMode == ecPointEditor.EDisplayModes.All));

                dM = m_displayMode;
                band.Columns[17].Hidden = !(!m_showCoordsOnly && (dM == EDisplayModes.SixAxis || dM == EDisplayModes.N || dM == EDisplayModes.All));
                dM = m_displayMode;
                band.Columns[18].Hidden = !(!m_showCoordsOnly && (dM == EDisplayModes.SixAxis || dM == EDisplayModes.N || dM == EDisplayModes.All));
				
                // J1Angle needs DHS, N or All and a mode other than RCPLUS_50, while J4Angle needs
                // only N or All.
                band.Columns[19].Hidden = !(!m_showCoordsOnly && (m_displayMode == EDisplayModes.DHS || m_displayMode == EDisplayModes.N || m_displayMode == EDisplayModes.All) && Utils.RCMode != Utils.ERCMode.RCPLUS_50);
                band.Columns[20].Hidden = !(!m_showCoordsOnly && (m_displayMode == EDisplayModes.N || m_displayMode == EDisplayModes.All));
				
				dgPoints.EndUpdate();
			}
		}

		/// <summary>
		/// Refreshes the headers that carry text: Number from NumberCaption, and Label and
		/// Description from captions. It reads the grid band directly, so InitGrid must have run.
		/// </summary>
		public void UpdateLanguage()
		{
			UltraGridBand band = dgPoints.DisplayLayout.Bands[0];

			band.Columns[0].Header.Caption = m_numberCaption;
			// Message, "Label"
			band.Columns[1].Header.Caption = CCaptions.GetCaption(911);
			band.Columns[21].Header.Caption = CCaptions.GetCaption(912);
		}

		#region " Private Member Functions "
		/// <summary>
		/// Rewrites coordinate text to three decimals when it parses as a float and the part before
		/// the dot (or the whole text, without a dot) is shorter than six characters. Otherwise the
		/// text is returned unchanged. Examples: "5" gives "5.000" and "-1.23456" gives "-1.235",
		/// while "123456", "123456.7" and text that does not parse come back as given.
		/// </summary>
		private string FormatCoord(string txt)
		{
			string functionReturnValue;
			float coord;
			if (Single.TryParse(txt, out coord))
			{
				int pos = txt.IndexOf(".");
				if (pos >= 0)
				{
					if (pos < 6)
					{
						functionReturnValue = coord.ToString("0.000");
					}
					else
					{
						functionReturnValue = txt;
					}
				}
				else
				{
					if (txt.Length < 6)
					{
						functionReturnValue = coord.ToString("0.000");
					}
					else
					{
						functionReturnValue = txt;
					}
				}
			} else
			{
				functionReturnValue = txt;
			}
			return functionReturnValue;
		}

		/// <summary>
		/// Non-empty text is parsed into coord and clears the undefined flag, while null or empty
		/// text sets the flag and coord to 0. If the text does not parse, TryParse leaves coord at
		/// 0 but the value still counts as defined.
		/// </summary>
		private void GetCoord(DataRow row, int colIndex, ref double coord, ref bool undefined)
		{
			if (!Convert.IsDBNull(row[colIndex]) && !string.IsNullOrEmpty((string)row[colIndex]))
			{
                Double.TryParse((string)row[colIndex], out coord);
				undefined = false;
			}
			else
			{
				undefined = true;
				coord = 0.0;
			}
		}

		/// <summary>
		/// Builds the DataTable and the grid layout once. The columns are added in the fixed order
		/// the rest of the control indexes by number, so inserting or reordering one here shifts
		/// every index used elsewhere. It binds the table, styles each column, attaches the
		/// drop-down lists, sets the selection and sizing rules, and finally calls UpdateDisplay.
		/// </summary>
		private void InitGrid()
		{
			DataColumn column;
			UltraGridBand band;
			Appearance buttonAppearance;
			int index;
			UltraGridColumn pColumn;
			UltraGridColumn cColumn;
			int coordCol;
		    int localCount;
			UltraGridColumn columnLocal;
			UltraGridColumn columnHand;
			UltraGridColumn columnElbow;
			UltraGridColumn columnWrist;
			UltraGridColumn columnJ4Flag;
			UltraGridColumn columnJ1Flag;
			UltraGridColumn columnJ2Flag;
			UltraGridColumn columnJ6Flag;
			UltraGridColumn columnJ1Angle;
			UltraGridColumn columnJ4Angle;
			UltraGridColumn columnDescription;

			if (m_gridInit == false) {

				Utils.InitGridAppearance(dgPoints);
				dgPoints.SuspendLayout();

				m_dataTable = new DataTable("TablePoints");

				column = new DataColumn("Number", typeof(int));
				m_dataTable.Columns.Add(column);

				column = new DataColumn("Label", typeof(string));
				column.MaxLength = 32;
				m_dataTable.Columns.Add(column);

				// Coordinate and angle columns are strings, so null or empty text can mean
				// undefined; FormatCoord and GetCoord convert to and from numbers.
				column = new DataColumn("X", typeof(string));
				column.AllowDBNull = true;
				m_dataTable.Columns.Add(column);

				column = new DataColumn("Y", typeof(string));
				m_dataTable.Columns.Add(column);

				column = new DataColumn("Z", typeof(string));
				m_dataTable.Columns.Add(column);

				column = new DataColumn("U", typeof(string));
				m_dataTable.Columns.Add(column);

				column = new DataColumn("V", typeof(string));
				m_dataTable.Columns.Add(column);

				column = new DataColumn("W", typeof(string));
				m_dataTable.Columns.Add(column);

				column = new DataColumn("R", typeof(string));
				m_dataTable.Columns.Add(column);

				column = new DataColumn("S", typeof(string));
				m_dataTable.Columns.Add(column);

				column = new DataColumn("T", typeof(string));
				m_dataTable.Columns.Add(column);

				column = new DataColumn("Local", typeof(int));
				m_dataTable.Columns.Add(column);

				column = new DataColumn("Hand", typeof(string));
				m_dataTable.Columns.Add(column);

				column = new DataColumn("Elbow", typeof(string));
				m_dataTable.Columns.Add(column);

				column = new DataColumn("Wrist", typeof(string));
				m_dataTable.Columns.Add(column);

				column = new DataColumn("J1Flag", typeof(int));
				m_dataTable.Columns.Add(column);

				column = new DataColumn("J2Flag", typeof(int));
				m_dataTable.Columns.Add(column);

				column = new DataColumn("J4Flag", typeof(int));
				m_dataTable.Columns.Add(column);

				column = new DataColumn("J6Flag", typeof(int));
				m_dataTable.Columns.Add(column);

				column = new DataColumn("J1Angle", typeof(string));
				m_dataTable.Columns.Add(column);

				column = new DataColumn("J4Angle", typeof(string));
				m_dataTable.Columns.Add(column);

                column = new DataColumn("Description", typeof(string));
                column.MaxLength = 256;
                m_dataTable.Columns.Add(column);

                column = new DataColumn("Defined", typeof(bool));
				m_dataTable.Columns.Add(column);

				column = new DataColumn("SimVisible", typeof(bool));
				m_dataTable.Columns.Add(column);
				
				// Binding creates a grid band whose columns mirror the table's, so band.Columns[i]
				// below and row[i] elsewhere refer to the same field.
				dgPoints.DataSource = m_dataTable;

				band = dgPoints.DisplayLayout.Bands[0];

				pColumn = band.Columns[0];
				buttonAppearance = new Appearance();
				buttonAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
				buttonAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;
				pColumn.CellAppearance = buttonAppearance;
				// The Number column cannot be edited; point numbers come only from LoadGrid.
				pColumn.CellActivation = Activation.NoEdit;
				pColumn.Width = Utils.ScaleX(50);
				pColumn.Header.Caption = m_numberCaption;
				pColumn.LockedWidth = true;
				dgPoints.DisplayLayout.Override.HeaderAppearance = buttonAppearance;

				pColumn = band.Columns[1];
				pColumn.Hidden = m_showCoordsOnly;
				Appearance labelAppearance = new Appearance();
				labelAppearance.TextHAlign = Infragistics.Win.HAlign.Left;
				labelAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;
				pColumn.CellAppearance = labelAppearance;
				pColumn.FieldLen = 32;
				pColumn.MinWidth = Utils.ScaleX(120);
				if (CCaptions.Initialized == true) {
					pColumn.Header.Caption = CCaptions.GetCaption(911);
				}

				Appearance rightAligned = new Appearance();
				Appearance leftAligned = new Appearance();
				rightAligned.TextHAlign = Infragistics.Win.HAlign.Right;
				rightAligned.TextVAlign = Infragistics.Win.VAlign.Middle;
				leftAligned.TextHAlign = Infragistics.Win.HAlign.Left;
				leftAligned.TextVAlign = Infragistics.Win.VAlign.Middle;
				// X through T are right-aligned, fixed in width, and limited to 9 typed
				// characters.
				for (coordCol = 2; coordCol <= 10; coordCol++)
				{
					cColumn = band.Columns[coordCol];
					cColumn.CellAppearance = rightAligned;
					cColumn.Width = Utils.ScaleX(60);
					cColumn.MaxLength = 9;
					cColumn.LockedWidth = true;
				}

				// Local offers 16 entries, 0 to 15, outside RCPLUS_60 and RCPLUS_70, and 32
				// entries under them.
				if (Utils.RCMode != Utils.ERCMode.RCPLUS_60 && Utils.RCMode != Utils.ERCMode.RCPLUS_70)
				{
					localCount = 16;
				}
				else
				{
					localCount = 32;
				}

				string[] localNames = new string[localCount];
				// localValues always has 32 slots; outside RCPLUS_60/70 the last 16 stay null.
				object[] localValues = new object[32];
				for (index = 0; index < 16; index++)
				{
					localNames[index] = index.ToString();
					localValues[index] = index;
				}
				if (Utils.RCMode == Utils.ERCMode.RCPLUS_60 || Utils.RCMode == Utils.ERCMode.RCPLUS_70)
				{
					// Show CNVs
					for (index = 16; index < 32; index++) {
						// Worked example: index 16 shows CNV(1) with value 256, and index 31 shows
						// CNV(16) with value 271, so the stored Local values jump from 15 to 256.
						localNames[index] = String.Format("CNV({0})", index + 240 - 255);
						localValues[index] = (index + 240);
					}
				}

				// Display names and stored values are paired by position, so a cell holds the
				// integer value while the list shows its name.
				Utils.AddGridValueList(dgPoints, "Local", localNames, localValues);
				columnLocal = band.Columns[11];
				columnLocal.Style = ColumnStyle.DropDownList;
				columnLocal.ValueList = dgPoints.DisplayLayout.ValueLists["Local"];
				columnLocal.Width = Utils.ScaleX(68);
				columnLocal.CellAppearance = leftAligned;
				columnLocal.LockedWidth = true;

				string[] handValues = new string[] { "Lefty", "Righty" };
				Utils.AddGridValueList(dgPoints, "Hand", handValues);
				columnHand = band.Columns[12];
				columnHand.Style = ColumnStyle.DropDownList;
				columnHand.ValueList = dgPoints.DisplayLayout.ValueLists["Hand"];
				columnHand.Width = Utils.ScaleX(60);
				columnHand.CellAppearance = leftAligned;
				columnHand.LockedWidth = true;

				string[] elbowValues = new string[] { "Above", "Below" };
				Utils.AddGridValueList(dgPoints, "Elbow", elbowValues);
				columnElbow = band.Columns[13];
				columnElbow.Style = ColumnStyle.DropDownList;
				columnElbow.ValueList = dgPoints.DisplayLayout.ValueLists["Elbow"];
				columnElbow.Width = Utils.ScaleX(60);
				columnElbow.CellAppearance = leftAligned;
				columnElbow.LockedWidth = true;

				string[] wristValues = new string[] { "Flip", "NoFlip" };
				Utils.AddGridValueList(dgPoints, "Wrist", wristValues);
				columnWrist = band.Columns[14];
				columnWrist.Style = ColumnStyle.DropDownList;
				columnWrist.ValueList = dgPoints.DisplayLayout.ValueLists["Wrist"];
				columnWrist.Width = Utils.ScaleX(60);
				columnWrist.CellAppearance = leftAligned;
				columnWrist.LockedWidth = true;

				string[] j4FlagValues = new string[2];
				for (index = 0; index <= 1; index++)
				{
					j4FlagValues[index] = index.ToString();
				}
				Utils.AddGridValueList(dgPoints, "J4Flag", j4FlagValues);
				columnJ4Flag = band.Columns[17];
				columnJ4Flag.Style = ColumnStyle.DropDownList;
				columnJ4Flag.ValueList = dgPoints.DisplayLayout.ValueLists["J4Flag"];
				columnJ4Flag.Width = Utils.ScaleX(60);
				columnJ4Flag.CellAppearance = leftAligned;
				columnJ4Flag.LockedWidth = true;

				string[] j1FlagValues = new string[2];
				for (index = 0; index <= 1; index++)
				{
					j1FlagValues[index] = index.ToString();
				}
				Utils.AddGridValueList(dgPoints, "J1Flag", j1FlagValues);
				columnJ1Flag = band.Columns[15];
				columnJ1Flag.Style = ColumnStyle.DropDownList;
				columnJ1Flag.ValueList = dgPoints.DisplayLayout.ValueLists["J1Flag"];
				columnJ1Flag.Width = Utils.ScaleX(60);
				columnJ1Flag.CellAppearance = leftAligned;
				columnJ1Flag.LockedWidth = true;

				string[] j2FlagValues = new string[2];
				for (index = 0; index <= 1; index++)
				{
					j2FlagValues[index] = index.ToString();
				}
				Utils.AddGridValueList(dgPoints, "J2Flag", j2FlagValues);
				columnJ2Flag = band.Columns[16];
				columnJ2Flag.Style = ColumnStyle.DropDownList;
				columnJ2Flag.ValueList = dgPoints.DisplayLayout.ValueLists["J2Flag"];
				columnJ2Flag.Width = Utils.ScaleX(60);
				columnJ2Flag.CellAppearance = leftAligned;
				columnJ2Flag.LockedWidth = true;

				// J1Flag, J2Flag and J4Flag offer 0 and 1, while J6Flag offers 0 to 127.
				string[] j6FlagValues = new string[128];
				for (index = 0; index <= 127; index++)
				{
					j6FlagValues[index] = index.ToString();
				}
				Utils.AddGridValueList(dgPoints, "J6Flag", j6FlagValues);
				columnJ6Flag = band.Columns[18];
				columnJ6Flag.Style = ColumnStyle.DropDownList;
				columnJ6Flag.ValueList = dgPoints.DisplayLayout.ValueLists["J6Flag"];
				columnJ6Flag.Width = Utils.ScaleX(60);
				columnJ6Flag.CellAppearance = leftAligned;
				columnJ6Flag.LockedWidth = true;

				columnJ1Angle = band.Columns[19];
				columnJ1Angle.Width = Utils.ScaleX(60);
				columnJ1Angle.MaxLength = 9;
				columnJ1Angle.CellAppearance = leftAligned;
				columnJ1Angle.LockedWidth = true;

				columnJ4Angle = band.Columns[20];
				columnJ4Angle.Width = Utils.ScaleX(60);
				columnJ4Angle.MaxLength = 9;
				columnJ4Angle.CellAppearance = leftAligned;
				columnJ4Angle.LockedWidth = true;

				// Description column
				columnDescription = band.Columns[21];
				columnDescription.Width = Utils.ScaleX(200);
				columnDescription.Hidden = m_showCoordsOnly;
				columnDescription.CellAppearance = leftAligned;
				columnDescription.FieldLen = 256;
				// Message: Description
				if (CCaptions.Initialized == true)
				{
					columnDescription.Header.Caption = CCaptions.GetCaption(912);
				}

				// Defined and SimVisible are held in the table but never shown; the indexer and
				// the handlers maintain them.
				band.Columns[22].Hidden = true;
				band.Columns[23].Hidden = true;

				dgPoints.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
				// Row deletion through the grid is off; points are removed only by marking them
				// undefined through the Delete key, Cut or the indexer.
				dgPoints.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
				dgPoints.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
				dgPoints.DisplayLayout.Override.AllowColSizing = AllowColSizing.Free;
				dgPoints.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
				dgPoints.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
				dgPoints.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
				dgPoints.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
				dgPoints.DisplayLayout.MaxRowScrollRegions = m_numberOfRowScrollRegions;
				dgPoints.DisplayLayout.MaxColScrollRegions = 2;
				if (m_showRowSelectors) {
					dgPoints.DisplayLayout.Override.RowSelectors = DefaultableBoolean.True;
				}
				else {
					dgPoints.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
				}
				dgPoints.DisplayLayout.Override.RowSizing = RowSizing.Fixed;
				dgPoints.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
				dgPoints.DisplayLayout.Override.MinRowHeight = 1;
				// A fixed row height of 18 is set only for DefaultLangID values 1, 4 and 5; other
				// values keep the grid default.
				switch (Utils.DefaultLangID)
				{
					case 1:
					case 4:
					case 5:
						dgPoints.DisplayLayout.Override.DefaultRowHeight = 18;
						break;
				}

				// The flag is set before UpdateDisplay because UpdateDisplay does nothing until it
				// is true.
				m_gridInit = true;
				UpdateDisplay();
				dgPoints.ResumeLayout();
			}
		}

		/// <summary>
		/// Empties the table and adds NumberOfPoints undefined rows numbered from FirstPointNumber,
		/// suspending row synchronisation while the rows are added. When activateRow0 is set and
		/// the mode is not Tool, row 0 is selected and activated and RowActivated is raised.
		/// InitGrid must have created the table first.
		/// </summary>
		private void LoadGrid(bool activateRow0)
		{
			DataRow row;
			int index;
			bool blnValue;

			dgPoints.SuspendRowSynchronization();
			m_dataTable.Clear();

			for (index = 0; index < NumberOfPoints; ++index) {
				row = m_dataTable.NewRow();
				// Defined and SimVisible are false, Label and Description are empty, and every
				// other data cell stays null, which the indexer reads as undefined.
				row[22] = false.ToString();
				row[0] = m_firstPointNumber + index;
				row[1] = "";
				row[21] = "";
				blnValue = false;
				row[23] = blnValue.ToString();
				m_dataTable.Rows.Add(row);
			}

			// With AdjustHeight set, the control resizes to the height Utils.CalcGridHeight
			// computes for the grid.
			if (m_adjustHeight) {
				this.Height = Utils.CalcGridHeight(dgPoints);
			}

			dgPoints.ResumeRowSynchronization();
			
			if (activateRow0 && m_displayMode != EDisplayModes.Tool) {
				dgPoints.Selected.Rows.Add(dgPoints.Rows[0]);
				dgPoints.ActiveRow = dgPoints.Rows[0];

				raise_RowActivated(dgPoints, new EventArgs());
			}
		}

		/// <summary>
		/// Checks the active cell before a cell update, an edit exit or a save. Coordinate and
		/// angle text may hold only letters, digits, dots and minus signs, and must parse as a
		/// float when not empty; Label text must pass IsValidPointLabel. On failure it raises
		/// ValidationError, shows a message unless a handler cancelled it, and returns false. No
		/// active cell, NoValidationError, or any other column returns true.
		/// </summary>
		private bool ValidateActiveCell()
		{
			ValidationErrorEventArgs txtArg = new ValidationErrorEventArgs();
			txtArg.CancelErrorMessage = false;

			if (dgPoints.ActiveCell != null && m_noValidationError == false) {
				int colIndex = dgPoints.ActiveCell.Column.Index;
				if (colIndex >= 2 && colIndex <= 10 || colIndex == 19 || colIndex == 20) {
					string activeText = dgPoints.ActiveCell.Text;
					for (int index = 0; index < activeText.Length; ++index) {
						// Letters pass this character test, so text such as "1.5x" is caught by
						// the parse below instead, while a comma or a space fails here.
						if (!Char.IsLetterOrDigit(activeText[index]) && activeText[index] != '.' && activeText[index] != '-') {
							raise_ValidationError(this, txtArg);
							if (txtArg.CancelErrorMessage == false) {
								Utils.MsgBox(CCaptions.GetCaption(3083), MessageBoxButtons.OK, MessageBoxIcon.Information);	// Message: The specified value is invalid.
							}
							return false;
						}
					}

					// Empty text is accepted and leaves the coordinate undefined.
					string pointValue = dgPoints.ActiveCell.Text;
					if (string.IsNullOrEmpty(pointValue)) {
						return true;
					}

					float number;
					if (!Single.TryParse(pointValue, out number)) {
						raise_ValidationError(this, txtArg);
						if (txtArg.CancelErrorMessage == false) {
							Utils.MsgBox(CCaptions.GetCaption(3083), MessageBoxButtons.OK, MessageBoxIcon.Information);		// Message: The specified value is invalid.
						}
						return false;
					}
				}
				else if (colIndex == 1) {

					string activeText = dgPoints.ActiveCell.Text;

					if (!IsValidPointLabel(activeText)) {
						raise_ValidationError(this, txtArg);
						if (txtArg.CancelErrorMessage == false) {
							int captionId;
    						// The label message caption depends on Utils.RCMode.
    						if (Utils.RCMode != Utils.ERCMode.RCPLUS_50)
							{
								captionId = 3681;
							}
							else
							{
								captionId = 3338;
							}
							Utils.MsgBox(CCaptions.GetCaption(captionId), MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						return false;
					}
				}
			}

			return true;
		}
		#endregion

		#region " Windows Form Designer generated code "
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer components only when disposing is true, with the base call in
			// finally so it runs even if that throws.
			if (disposing) {
				try {
					if (components != null) {
						components.Dispose();
					}
				} finally {
					base.Dispose(true);
				}
			} else {
				base.Dispose(false);
			}
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.dgPoints = new Infragistics.Win.UltraWinGrid.UltraGrid();
			((System.ComponentModel.ISupportInitialize)(this.dgPoints)).BeginInit();
			this.SuspendLayout();
			//
			// dgPoints
			//
			Appearance appearance3 = new Appearance();
			appearance3.BackColor = System.Drawing.Color.White;
			appearance3.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.dgPoints.DisplayLayout.Appearance = appearance3;
			this.dgPoints.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.dgPoints.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			Appearance appearance11 = new Appearance();
			appearance11.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance11.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance11.BorderColor = System.Drawing.SystemColors.Window;
			this.dgPoints.DisplayLayout.GroupByBox.Appearance = appearance11;
			Appearance appearance12 = new Appearance();
			appearance12.ForeColor = System.Drawing.SystemColors.GrayText;
			this.dgPoints.DisplayLayout.GroupByBox.BandLabelAppearance = appearance12;
			this.dgPoints.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.dgPoints.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
			Appearance appearance13 = new Appearance();
			appearance13.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance13.BackColor2 = System.Drawing.SystemColors.Control;
			appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance13.ForeColor = System.Drawing.SystemColors.GrayText;
			this.dgPoints.DisplayLayout.GroupByBox.PromptAppearance = appearance13;
			Appearance appearance5 = new Appearance();
			appearance5.BackColor = System.Drawing.SystemColors.Window;
			appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.dgPoints.DisplayLayout.Override.ActiveCellAppearance = appearance5;
			Appearance appearance6 = new Appearance();
			appearance6.BackColor = System.Drawing.SystemColors.Highlight;
			appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.dgPoints.DisplayLayout.Override.ActiveRowAppearance = appearance6;
			this.dgPoints.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.dgPoints.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			Appearance appearance8 = new Appearance();
			appearance8.BackColor = System.Drawing.SystemColors.Window;
			this.dgPoints.DisplayLayout.Override.CardAreaAppearance = appearance8;
			Appearance appearance7 = new Appearance();
			appearance7.BorderColor = System.Drawing.Color.Silver;
			appearance7.TextTrimming = TextTrimming.EllipsisCharacter;
			this.dgPoints.DisplayLayout.Override.CellAppearance = appearance7;
			this.dgPoints.DisplayLayout.Override.CellPadding = 0;
			Appearance appearance1 = new Appearance();
			appearance1.BackColor = System.Drawing.SystemColors.Control;
			appearance1.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance1.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance1.BorderColor = System.Drawing.SystemColors.Window;
			this.dgPoints.DisplayLayout.Override.GroupByRowAppearance = appearance1;
			Appearance appearance4 = new Appearance();
			appearance4.TextHAlign = Infragistics.Win.HAlign.Left;
			this.dgPoints.DisplayLayout.Override.HeaderAppearance = appearance4;
			this.dgPoints.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			Appearance appearance2 = new Appearance();
			appearance2.BackColor = System.Drawing.SystemColors.Window;
			appearance2.BorderColor = System.Drawing.Color.Silver;
			this.dgPoints.DisplayLayout.Override.RowAppearance = appearance2;
			Appearance appearance10 = new Appearance();
			appearance10.BackColor = System.Drawing.SystemColors.ControlLight;
			this.dgPoints.DisplayLayout.Override.TemplateAddRowAppearance = appearance10;
			this.dgPoints.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
			this.dgPoints.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgPoints.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dgPoints.Location = new System.Drawing.Point(0, 0);
			this.dgPoints.Name = "dgPoints";
			this.dgPoints.Size = new System.Drawing.Size(150, 150);
			this.dgPoints.TabIndex = 0;
			this.dgPoints.Text = "dgPoints";
			this.dgPoints.BeforeCellUpdate += new BeforeCellUpdateEventHandler(this.dgPoints_BeforeCellUpdate);
			this.dgPoints.BeforeRowUpdate += new CancelableRowEventHandler(this.dgPoints_BeforeRowUpdate);
			this.dgPoints.BeforeCellListDropDown += new CancelableCellEventHandler(this.dgPoints_BeforeCellListDropDown);
			this.dgPoints.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgPoints_MouseDown);
			this.dgPoints.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.dgPoints_AfterSelectChange);
			this.dgPoints.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(this.dgPoints_BeforeExitEditMode);
			this.dgPoints.AfterCellListCloseUp += new CellEventHandler(this.dgPoints_AfterCellListCloseUp);
			this.dgPoints.AfterCellUpdate += new CellEventHandler(this.dgPoints_AfterCellUpdate);
			this.dgPoints.AfterRowActivate += new EventHandler(this.dgPoints_AfterRowActivate);
			this.dgPoints.KeyPress += new KeyPressEventHandler(this.dgPoints_KeyPress);
			this.dgPoints.ControlRemoved += new ControlEventHandler(this.dgPoints_ControlRemoved);
			this.dgPoints.CellChange += new CellEventHandler(this.dgPoints_CellChange);
			this.dgPoints.KeyDown += new KeyEventHandler(this.dgPoints_KeyDown);
			this.dgPoints.BeforeCellActivate += new CancelableCellEventHandler(this.dgPoints_BeforeCellActivate);
			this.dgPoints.ControlAdded += new ControlEventHandler(this.dgPoints_ControlAdded);
			//
			// ecPointEditor
			//
			System.Drawing.SizeF dim = new System.Drawing.SizeF(6.0F, 13.0F);
			this.AutoScaleDimensions = dim;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dgPoints);
			this.Name = "ecPointEditor";
			this.Load += new EventHandler(this.ecPointEditor_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgPoints)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region " Event Handlers "

		/// <summary>
		/// Builds the grid and fills empty rows on first load. It is skipped when LoadFile has
		/// already built the grid, so points loaded before the control was shown are not wiped.
		/// </summary>
		private void ecPointEditor_Load(object sender, EventArgs e)
		{
			if (!m_gridInit) {
				InitGrid();
				LoadGrid(true);
			}
		}

		#region " dgPoints "

		/// <summary>
		/// Runs as the user edits a cell. It sets the dirty flag directly, fills null cells of the
		/// edited row with defaults, marks the row defined, and raises DataChanged with
		/// LabelChanged set when the Label column changed. The defaults depend on the active cell's
		/// column, while LabelChanged comes from the event's cell.
		/// </summary>
		private void dgPoints_CellChange(object sender, CellEventArgs e)
		{
			DataRow row;
			int colIndex;
			bool mlblnR;
			DataChangedEventArgs txtArg = new DataChangedEventArgs();

			// Changes are being made, we need to
			// check the cell contents when
			// the cell changes
			m_changed = true;


			row = m_dataTable.Rows[dgPoints.ActiveRow.Index];

			colIndex = dgPoints.ActiveCell.Column.Index;
			if (e.Cell.Column.Index == 1) {
				txtArg.LabelChanged = true;
			} else {
				txtArg.LabelChanged = false;
			}

			// Editing X to R, or Hand to J6Flag, fills null X to W with "0.000", R under the
			// condition below, Hand with Righty, Elbow with Above, Wrist with NoFlip, the four
			// flags with 0 and both angles with "0.000". Only null cells are filled; empty strings
			// are left for BeforeRowUpdate.
			if (colIndex >= 2 && colIndex <= 8 || colIndex >= 12 && colIndex <= 18) {
				if (Convert.IsDBNull(row[2])) {
					row[2] = "0.000";
				}

				if (Convert.IsDBNull(row[3])) {
					row[3] = "0.000";
				}

				if (Convert.IsDBNull(row[4])) {
					row[4] = "0.000";
				}

				if (Convert.IsDBNull(row[5])) {
					row[5] = "0.000";
				}

				if (Convert.IsDBNull(row[6])) {
					row[6] = "0.000";
				}

				if (Convert.IsDBNull(row[7])) {
					row[7] = "0.000";
				}

				mlblnR = m_showR;

				// R gets a default when ShowR is set or the mode is SixAxis or Joint.
				if (mlblnR || m_displayMode == EDisplayModes.SixAxis || m_displayMode == EDisplayModes.Joint) {
					if (Convert.IsDBNull(row[8])) {
						row[8] = "0.000";
					}
				}

				if (Convert.IsDBNull(row[12])) {
					row[12] = "Righty";
				}

				if (Convert.IsDBNull(row[13])) {
					row[13] = "Above";
				}

				if (Convert.IsDBNull(row[14])) {
					row[14] = "NoFlip";
				}

				if (Convert.IsDBNull(row[15])) {
					row[15] = 0;
				}

				if (Convert.IsDBNull(row[16])) {
					row[16] = 0;
				}

				if (Convert.IsDBNull(row[17])) {
					row[17] = 0;
				}

				if (Convert.IsDBNull(row[18])) {
					row[18] = 0;
				}

				if (Convert.IsDBNull(row[19])) {
					row[19] = "0.000";
				}

				if (Convert.IsDBNull(row[20])) {
					row[20] = "0.000";
				}
			}
			else if (colIndex == 9 || colIndex == 10) {
				// Editing S or T fills only whichever of the two is shown.
				if (m_showS && Convert.IsDBNull(row[9])) {
					row[9] = "0.000";
				}
				if (m_showT && Convert.IsDBNull(row[10])) {
					row[10] = "0.000";
				}
			}

			// Local defaults to 0 whichever column changed; for Label, Local, angle and
			// Description edits it is the only cell filled.
			if (Convert.IsDBNull(row[11])) {
				row[11] = 0;
			}

			// Any edit, even of the Label alone, turns the row into a defined point.
			row[22] = true;
			raise_DataChanged(this, txtArg);
		}

		/// <summary>
		/// Outside edit mode, Delete undefines every selected point unless deleting is disallowed,
		/// the control is read-only or the mode is Tool. In edit mode, Up, Down, PageUp and
		/// PageDown leave edit mode, move the active cell and re-enter edit mode, so vertical
		/// movement keeps editing.
		/// </summary>
		private void dgPoints_KeyDown(object sender, KeyEventArgs e)
		{
			int index;
			CRobotPoint pt;
			int pointNum;

			if ((dgPoints.CurrentState & Infragistics.Win.UltraWinGrid.UltraGridState.InCellEditMode) != Infragistics.Win.UltraWinGrid.UltraGridState.InCellEditMode) {
				if (e.KeyCode == System.Windows.Forms.Keys.Delete && m_allowDeletePoint && !m_readOnly && dgPoints.Selected.Rows.Count > 0 && m_displayMode != ecPointEditor.EDisplayModes.Tool) {
					for (index = 0; index < dgPoints.Selected.Rows.Count; index++) {
						// Each selected row's point number is turned back into a row index,
						// undefined through the indexer and reported by PointChanged; DataChanged
						// follows once after the loop.
						pointNum = int.Parse(dgPoints.Selected.Rows[index].Cells[0].Text);
						pt = this[pointNum - m_firstPointNumber];

						// Delete the point
						pt.Defined = false;
						this[pointNum - m_firstPointNumber] = pt;
						raise_PointChanged(this, new PointChangedEventArgs(pointNum, pt));
					}

					m_changed = true;
					raise_DataChanged(this, new DataChangedEventArgs());
				}
			}
			else {
				switch (e.KeyCode) {
					case Keys.PageUp:
						// Marking the key handled stops the grid's own processing of it.
						e.Handled = true;
						dgPoints.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
						dgPoints.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.PageUpCell);
						dgPoints.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.EnterEditMode);
						break;
					case Keys.PageDown:
						e.Handled = true;
						dgPoints.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
						dgPoints.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.PageDownCell);
						dgPoints.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.EnterEditMode);
						break;
					case Keys.Up:
						e.Handled = true;
						dgPoints.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
						dgPoints.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.AboveCell);
						dgPoints.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.EnterEditMode);
						break;
					case Keys.Down:
						e.Handled = true;
						dgPoints.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
						dgPoints.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.BelowCell);
						dgPoints.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.EnterEditMode);
						break;
				}
			}
		}

		private void dgPoints_AfterRowActivate(object sender, EventArgs e)
		{
			raise_RowActivated(sender, e);
		}

		/// <summary>
		/// Filters typed characters. Ctrl+C (code 3) always passes, and in read-only mode every
		/// other key is swallowed after ReadOnlyEdit is raised. Otherwise Ctrl+V (22) and Ctrl+X
		/// (24) pass unfiltered, Enter moves to the next row, and in edit mode the coordinate and
		/// Label columns accept only certain characters. Backspace (8) is never filtered.
		/// </summary>
		private void dgPoints_KeyPress(object sender, KeyPressEventArgs e)
		{
			int colIndex;
			string mstrDecimal;
			string cellText;
			int rows;

			if (e.KeyChar != 3) {
				if (m_readOnly == true) {
					raise_ReadOnlyEdit(this, new EventArgs());
					// Don't allow changes
					e.KeyChar = '\0';
				} else if (e.KeyChar != 22 && e.KeyChar != 24) {
					// Allow changes but monitor keypresses
					if (e.KeyChar == '\r') {
						// Handle the RETURN key
						// If the Enter key is pressed, move to the next point
						rows = dgPoints.Rows.Count - 1;
						// Enter on any row but the last activates the next row's Label cell and
						// starts editing it; on the last row it does nothing.
						if (dgPoints.ActiveRow.Index < rows) {
							// Move to the next row
							dgPoints.ActiveRow = dgPoints.Rows[dgPoints.ActiveRow.Index + 1];
							// Set to the left most cell in the row
							dgPoints.ActiveCell = dgPoints.ActiveRow.Cells["Label"];
							// Start editing
							dgPoints.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.EnterEditMode);
						}
					}
					else {
						if ((dgPoints.CurrentState & Infragistics.Win.UltraWinGrid.UltraGridState.InCellEditMode) == Infragistics.Win.UltraWinGrid.UltraGridState.InCellEditMode) {
							// Allow changes but monitor keypresses
							if (e.KeyChar != 8) {
								colIndex = dgPoints.ActiveCell.Column.Index;
								mstrDecimal = e.KeyChar.ToString();
								// Coordinate and angle cells accept only digits, '-' and '.'. A
								// second '-' or '.' is rejected while nothing is selected, but its
								// position is not checked, so text such as "5-" is left for
								// validation to refuse.
								if ((colIndex >= 2 && colIndex <= 10) || colIndex == 19 || colIndex == 20) {

									if (!Char.IsDigit(e.KeyChar) && mstrDecimal != "-" && mstrDecimal != ".") {
										e.KeyChar = '\0';
									}

									cellText = dgPoints.ActiveCell.Text;
									// Only one dash allowed
									if (mstrDecimal == "-" && cellText.IndexOf("-") >= 0 && dgPoints.ActiveCell.SelLength == 0) {
										e.KeyChar = '\0';
									}
									// Only one decimal allowed
									if (mstrDecimal == "." && cellText.IndexOf(".") >= 0 && dgPoints.ActiveCell.SelLength == 0) {
										e.KeyChar = '\0';
									}
								} else if (colIndex == 1) {

									// Note: We cannot check for uniqueness of pointnames because we display only
									// one page at a time.

									// First character should be a-z or A-Z
									if (dgPoints.ActiveCell.SelStart == 0 && !Char.IsLetter(e.KeyChar)) {
										// A character typed at the start of the label must be a
										// letter, which enforces IsValidPointLabel's rule against
										// a leading digit while typing; the P-number rule is
										// checked only by validation.
										e.KeyChar = '\0';
									}

									// Allow a-z, A-Z, 0-9 and underline
									if (!Char.IsLetterOrDigit(e.KeyChar) && mstrDecimal != "_") {
										e.KeyChar = '\0';
									}
									else if (Utils.GetNumOfBytesInString(dgPoints.ActiveCell.Text + e.KeyChar) > 32) {
										// The byte count of the current text plus the new
										// character, as computed by Utils.GetNumOfBytesInString,
										// is limited to 32, in addition to the 32-character limits
										// set in InitGrid.
										e.KeyChar = '\0';
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs before a grid row is committed, and only for defined rows. If any of X to W has
		/// text, or R has text while ShowR is set, the blank ones of X to W, and R when ShowR is
		/// set, become "0.000". Likewise, if either S or T has text, the other becomes "0.000".
		/// Example: a defined row with only X = 10.000 gets Y, Z, U, V and W set to 0.000.
		/// </summary>
		private void dgPoints_BeforeRowUpdate(object sender, CancelableRowEventArgs e)
		{
			bool mlblnDataChanged;
			bool mlblnR;
			DataRow row;

			mlblnDataChanged = false;
			mlblnR = false;

			row = m_dataTable.Rows[e.Row.Index];
			if ((bool)row[22] == true) {

				// Positions
				if (!Convert.IsDBNull(row[2]) && !string.IsNullOrEmpty((string)row[2])) {mlblnDataChanged = true;}
				if (!Convert.IsDBNull(row[3]) && !string.IsNullOrEmpty((string)row[3])) {mlblnDataChanged = true;}
				if (!Convert.IsDBNull(row[4]) && !string.IsNullOrEmpty((string)row[4])) {mlblnDataChanged = true;}
				if (!Convert.IsDBNull(row[5]) && !string.IsNullOrEmpty((string)row[5])) {mlblnDataChanged = true;}
				if (!Convert.IsDBNull(row[6]) && !string.IsNullOrEmpty((string)row[6])) {mlblnDataChanged = true;}
				if (!Convert.IsDBNull(row[7]) && !string.IsNullOrEmpty((string)row[7])) {mlblnDataChanged = true;}
				if ((m_showR && !Convert.IsDBNull(row[8]) && !string.IsNullOrEmpty((string)row[8])) || mlblnDataChanged == true) {
					// ^ If the user hasn't entered data and the expected columns are not available, the data
					// is dirty. We need to clean the column that could not be edited by the user before saving,
					// This can happen with Manual and Auto to points or via keypresses

					// Check for empty columns in dirty rows
					if ((Convert.IsDBNull(row[2]) || string.IsNullOrEmpty((string)row[2]))) {
						row[2] = "0.000";
					}

					if ((Convert.IsDBNull(row[3]) || string.IsNullOrEmpty((string)row[3]))) {
						row[3] = "0.000";
					}

					if ((Convert.IsDBNull(row[4]) || string.IsNullOrEmpty((string)row[4]))) {
						row[4] = "0.000";
					}

					if ((Convert.IsDBNull(row[5]) || string.IsNullOrEmpty((string)row[5]))) {
						row[5] = "0.000";
					}

					if ((Convert.IsDBNull(row[6]) || string.IsNullOrEmpty((string)row[6]))) {
						row[6] = "0.000";
					}

					if ((Convert.IsDBNull(row[7]) || string.IsNullOrEmpty((string)row[7]))) {
						row[7] = "0.000";
					}

					if (m_showR) {
						if (Convert.IsDBNull(row[8]) || string.IsNullOrEmpty((string)row[8])) {
							row[8] = "0.000";
						}
					}

				}

				if (!Convert.IsDBNull(row[9]) && !string.IsNullOrEmpty((string)row[9])) {mlblnR = true;}
				if (!Convert.IsDBNull(row[10]) && !string.IsNullOrEmpty((string)row[10]) || mlblnR == true) {
					if (Convert.IsDBNull(row[9]) || string.IsNullOrEmpty((string)row[9])) {
						row[9] = "0.000";
					}

					if (Convert.IsDBNull(row[10]) || string.IsNullOrEmpty((string)row[10])) {
						row[10] = "0.000";
					}

				}
			}
		}

		/// <summary>
		/// Reports RowsSelected, and while no rows are selected, whether the active cell in edit
		/// mode has selected text; TextSelected stays false whenever rows are selected.
		/// </summary>
		private void dgPoints_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
		{
			SelectionChangedEventArgs eSectionArg = new SelectionChangedEventArgs();

			eSectionArg.RowsSelected = dgPoints.Selected.Rows.Count > 0;

			if (eSectionArg.RowsSelected == false) {
				if ((dgPoints.CurrentState & Infragistics.Win.UltraWinGrid.UltraGridState.InCellEditMode) != Infragistics.Win.UltraWinGrid.UltraGridState.InCellEditMode) {
					eSectionArg.TextSelected = false;
				} else
				{
				    eSectionArg.TextSelected = dgPoints.ActiveCell.SelText != "";
				}
			}

			raise_SelectionChanged(this, eSectionArg);
		}

		/// <summary>
		/// Gives the embedded text editor a new, empty ContextMenuStrip on each mouse down, so
		/// right-clicking a cell in edit mode shows no menu items.
		/// </summary>
		private void dgPoints_EditMouseDown(object sender, MouseEventArgs e)
		{
			((Infragistics.Win.EmbeddableTextBox)sender).ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
		}
		/// <summary>
		/// TextSelected is true only when a cell is in edit mode, no rows are selected and the
		/// editor has selected text.
		/// </summary>
		private void dgPoints_EditMouseUp(object sender, MouseEventArgs e)
		{
			SelectionChangedEventArgs eSectionArg = new SelectionChangedEventArgs();

			eSectionArg.RowsSelected = dgPoints.Selected.Rows.Count > 0;
			if ((dgPoints.CurrentState & Infragistics.Win.UltraWinGrid.UltraGridState.InCellEditMode) != Infragistics.Win.UltraWinGrid.UltraGridState.InCellEditMode) {
				eSectionArg.TextSelected = false;
			} else {
				if (eSectionArg.RowsSelected == false && dgPoints.ActiveCell.SelText != "") {
					eSectionArg.TextSelected = true;
				} else {
					eSectionArg.TextSelected = false;
				}
			}
			raise_SelectionChanged(this, eSectionArg);
		}

		/// <summary>
		/// Hooks the mouse and key events of controls the grid adds, such as its cell editor, so
		/// text selection inside the editor raises SelectionChanged. ControlRemoved unhooks the
		/// same three handlers.
		/// </summary>
		private void dgPoints_ControlAdded(object sender, ControlEventArgs e)
		{
			e.Control.MouseDown += dgPoints_EditMouseDown;
			e.Control.MouseUp += dgPoints_EditMouseUp;
			e.Control.KeyUp += dgPoints_EditKeyUp;
		}

		private void dgPoints_ControlRemoved(object sender, ControlEventArgs e)
		{
			e.Control.MouseDown -= dgPoints_EditMouseDown;
			e.Control.MouseUp -= dgPoints_EditMouseUp;
			e.Control.KeyUp -= dgPoints_EditKeyUp;
		}

		/// <summary>
		/// Selection made with the keyboard: RowsSelected is reported as false without checking the
		/// grid's row selection.
		/// </summary>
		private void dgPoints_EditKeyUp(object sender, KeyEventArgs e)
		{
			SelectionChangedEventArgs eSectionArg = new SelectionChangedEventArgs();

			eSectionArg.TextSelected = dgPoints.ActiveCell.SelText != "";
			eSectionArg.RowsSelected = false;
			raise_SelectionChanged(this, eSectionArg);
		}

		/// <summary>
		/// Passes the grid's cell update on to hosts as a plain EventArgs, without the cell.
		/// </summary>
		private void dgPoints_AfterCellUpdate(object sender, CellEventArgs e)
		{
			raise_AfterCellUpdate(sender, new EventArgs());
		}

		/// <summary>
		/// Validates before a cell value is committed, but only once the control is dirty; a
		/// failing cell cancels the update.
		/// </summary>
		private void dgPoints_BeforeCellUpdate(object sender, Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventArgs e)
		{
			if (m_changed) {
				if (!ValidateActiveCell()) {
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Once the control is dirty, an invalid active cell keeps the grid in edit mode. A valid,
		/// non-empty coordinate or angle cell is reformatted through FormatCoord as editing ends,
		/// so "7" becomes "7.000".
		/// </summary>
		private void dgPoints_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
		{
			string text;
			if (m_changed) {
				if (!ValidateActiveCell()) {
					e.Cancel = true;
				}
				else {
					int colIndex = dgPoints.ActiveCell.Column.Index;
					if (colIndex >= 2 && colIndex <= 10 || colIndex == 19 || colIndex == 20) {
						text = dgPoints.ActiveCell.Text;
						if (!string.IsNullOrEmpty(text)) {
							dgPoints.Rows[dgPoints.ActiveRow.Index].Cells[colIndex].Value = FormatCoord(text);
						}
					}
				}
			}
		}

		private void dgPoints_AfterCellListCloseUp(object sender, CellEventArgs e)
		{
		}

		/// <summary>
		/// In read-only mode, drop-down lists are kept from opening and ReadOnlyEdit is raised, the
		/// same notification KeyPress gives for typed keys.
		/// </summary>
		private void dgPoints_BeforeCellListDropDown(object sender, CancelableCellEventArgs e)
		{
			if (m_readOnly) {
				raise_ReadOnlyEdit(this, new EventArgs());
				e.Cancel = true;
			}
		}

		/// <summary>
		/// IME input is allowed (inherited) only for Label and Description under RCPLUS_60 or
		/// RCPLUS_70; activating any other cell disables it.
		/// </summary>
		private void dgPoints_BeforeCellActivate(object sender, CancelableCellEventArgs e)
		{
			int colIndex = e.Cell.Column.Index;
			if ((Utils.RCMode == Utils.ERCMode.RCPLUS_60 || Utils.RCMode == Utils.ERCMode.RCPLUS_70) && (colIndex == 1 || colIndex == 21))
			{
				dgPoints.ImeMode = ImeMode.Inherit;
			}
			else
			{
				dgPoints.ImeMode = ImeMode.Disable;
			}
		}
		#endregion

		#endregion

		#region " pointcontrol2 "

		/// <summary>
		/// Forwards grid clicks to the control's own MouseDown event, since the grid fills the
		/// control and receives the clicks itself.
		/// </summary>
		private void dgPoints_MouseDown(Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			OnMouseDown(e);
		}

		#endregion
	}
}

/*
 * Sets up the form's status grids and fills two force-sensor views. Each grid initializer builds
 * or extends a DataTable, binds it to an Infragistics UltraGrid, then styles the band's columns by
 * position. This means the order in which columns are added must match the Band.Columns indexes
 * used later. Header text comes from CCaptions by numeric ID, and most widths pass through
 * Utils.ScaleX. The tables are kept in m_ioDataTable and m_taskDataTable for the rest of the
 * partial class, while the robot grid only has its fonts and position adjusted.
 */
namespace beldaTo
{
	using ecForce;
	using System;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using beldaNor;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinGrid;
	using Appearance = Infragistics.Win.Appearance;

	internal partial class frmViewStatus : Form
	{
		#region Private subroutines - initializations

		/// <summary>
		/// Creates a new IO table on every call and replaces m_ioDataTable, so any earlier rows are
		/// dropped rather than merged.
		/// </summary>
		private void InitIOStatusGrid()
		{
			Utils.InitGridAppearance(dgIO);

			// Table. 
			m_ioDataTable = new DataTable("IO");

			// Index column.
			DataColumn Column = new DataColumn("Index", typeof(int));
			// Order of Add calls fixes the band indexes used below: 0 Index, 1 Status, 2 Label, 3
			// Value, 4 Description.
			m_ioDataTable.Columns.Add(Column);

			// Status column.
			Column = new DataColumn("Status", typeof(string));
			m_ioDataTable.Columns.Add(Column);

			// Label column.
			Column = new DataColumn("Label", typeof(string));
			m_ioDataTable.Columns.Add(Column);

			// Hex value column.
			Column = new DataColumn("Value", typeof(int));
			m_ioDataTable.Columns.Add(Column);

			// Description.
			Column = new DataColumn("Description", typeof(string));
			m_ioDataTable.Columns.Add(Column);

			// The band and its columns read below come from this binding, so the table must be
			// complete and bound before any Band.Columns access.
			dgIO.DataSource = m_ioDataTable;
			dgIO.DisplayLayout.AutoFitColumns = true;


			// Display layout.
			UltraGridBand Band = dgIO.DisplayLayout.Bands[0];
			Band.Override.AllowColSizing = AllowColSizing.Free;

			// Bit number.
			UltraGridColumn Col = Band.Columns[0];
			// This same Appearance object is also given to the header override, so every header is
			// centered like the index cells.
			Appearance ColApp = new Appearance();
			ColApp.TextHAlign = HAlign.Center;
			ColApp.TextVAlign = VAlign.Middle;
			Col.CellAppearance = ColApp;
			Col.Width = Utils.ScaleX(40);
			Col.CellActivation = Activation.NoEdit;
			dgIO.DisplayLayout.Override.HeaderAppearance = ColApp;

			// Other options.
			dgIO.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
			dgIO.DisplayLayout.MaxColScrollRegions = 1;
			// Unlike the other grids, which allow one row scroll region, this one allows the rows
			// to be split into two scroll regions.
			dgIO.DisplayLayout.MaxRowScrollRegions = 2;
			dgIO.DisplayLayout.Scrollbars = Scrollbars.Both;

			// Status column.
			ColApp = new Appearance();
			ColApp.TextHAlign = HAlign.Right;
			ColApp.TextVAlign = VAlign.Middle;
			ColApp.ImageHAlign = HAlign.Center;
			ColApp.ImageVAlign = VAlign.Middle;
			Col = Band.Columns[1];
			Col.CellAppearance = ColApp;
			Col.Width = Utils.ScaleX(40);
			Col.CellActivation = Activation.NoEdit;

			// Label column.
			ColApp = new Appearance();
			ColApp.TextHAlign = HAlign.Left;
			ColApp.TextVAlign = VAlign.Middle;
			// ColApp now holds the left-aligned appearance, and the Description column below
			// reuses it.
			Col = Band.Columns[2];
			Col.CellAppearance = ColApp;
			Col.Width = Utils.ScaleX(100);
			Col.CellActivation = Activation.NoEdit;
			// Only Label and Description get captions; Index and Status keep the headers taken
			// from their DataColumn names.
			Col.Header.Caption = CCaptions.GetCaption(610);

			// Value column.
			Col = Band.Columns[3];
			// Value stays in the table as data for other code but is never shown.
			Col.Hidden = true;

			// Description column.
			Col = Band.Columns[4];
			Col.CellAppearance = ColApp;
			Col.Width = Utils.ScaleX(200);
			Col.CellActivation = Activation.NoEdit;
			Col.Header.Caption = CCaptions.GetCaption(912);

			dgIO.DisplayLayout.Override.SelectTypeCol = SelectType.None;
			dgIO.DisplayLayout.Override.SelectTypeRow = SelectType.None;
			dgIO.DisplayLayout.Override.SelectTypeCell = SelectType.None;

			// Copying the normal row colors onto the active row, with selection switched off
			// above, makes the active row look like any other row.
			System.Drawing.Color BackColor = dgIO.DisplayLayout.Override.RowAppearance.BackColor;
			dgIO.DisplayLayout.Override.ActiveRowAppearance.BackColor = BackColor;
			System.Drawing.Color ForeColor = dgIO.DisplayLayout.Override.RowAppearance.ForeColor;
			dgIO.DisplayLayout.Override.ActiveRowAppearance.ForeColor = ForeColor;

			// Display.
			dgIO.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
		}

		/// <summary>
		/// Builds a fresh seven-column table for whichever grid is passed in, so one routine can
		/// set up several grids of the same shape. The first four columns are text to display; the
		/// last three are typed values kept hidden.
		/// </summary>
		private void InitMaintGrid(UltraGrid grid)
		{
			Utils.InitGridAppearance(grid);

			Appearance appCell = new Appearance();
			Appearance appHeader = new Appearance();
			appCell.TextHAlign = HAlign.Center;
			appCell.TextVAlign = VAlign.Middle;
			appHeader.TextHAlign = HAlign.Left;
			appHeader.TextVAlign = VAlign.Middle;

			DataTable dt;
			dt = new DataTable("TableAlarms");
			DataColumn myDataColumn;




			// Create DataColumn objects of various types
			// Create new DataColumn
			myDataColumn = new DataColumn("Part", typeof(string));
			dt.Columns.Add(myDataColumn);

			myDataColumn = new DataColumn("Installation Date", typeof(string));
			dt.Columns.Add(myDataColumn);

			myDataColumn = new DataColumn("Months Remaining", typeof(string));
			dt.Columns.Add(myDataColumn);

			myDataColumn = new DataColumn("Consumption", typeof(string));
			dt.Columns.Add(myDataColumn);

			myDataColumn = new DataColumn("Part Type", typeof(int));
			dt.Columns.Add(myDataColumn);

			myDataColumn = new DataColumn("Consumption Value", typeof(float));
			dt.Columns.Add(myDataColumn);

			myDataColumn = new DataColumn("Health Status", typeof(int));
			dt.Columns.Add(myDataColumn);

			grid.DataSource = dt;


			UltraGridBand Band = grid.DisplayLayout.Bands[0];
			// Two header lines give the long captions room to wrap.
			Band.ColHeaderLines = 2;

			UltraGridColumn Col1 = Band.Columns[0];
			Col1.CellAppearance = appCell;
			// Width depends on ecCore.LangID before scaling: 1 gives 70, 2 gives 72, 3 gives 68,
			// and any other ID gives 80.
			switch (ecCore.LangID)
			{
				case 1:
					Col1.Width = Utils.ScaleX(70);
					break;

				case 2:
					Col1.Width = Utils.ScaleX(72);
					break;

				case 3:
					Col1.Width = Utils.ScaleX(68);
					break;

				default:
					Col1.Width = Utils.ScaleX(80);
					break;
			}

			Col1.CellActivation = Activation.NoEdit;
			Col1.Header.Caption = CCaptions.GetCaption(4329);

			UltraGridColumn Col2 = Band.Columns[1];
			if (ecCore.LangID != 3)
			{
				Col2.Width = Utils.ScaleX(70);
			}
			else
			{
				Col2.Width = Utils.ScaleX(70);
			}

			Col2.CellActivation = Activation.NoEdit;
			Col2.CellAppearance = appCell;
			Col2.Header.Caption = CCaptions.GetCaption(4336);
			// Width, appearance and caption are still set, so the column is ready if it is ever
			// unhidden.
			Col2.Hidden = true;

			UltraGridColumn Col3 = Band.Columns[2];
			Col3.Width = 64;
			Col3.CellActivation = Activation.NoEdit;
			Col3.CellAppearance = appCell;
			Col3.Header.Caption = CCaptions.GetCaption(4337);

			UltraGridColumn Col4 = Band.Columns[3];
			Col4.Width = Utils.ScaleX(70);
			Col4.CellActivation = Activation.NoEdit;
			Col4.CellAppearance = appCell;
			Col4.Header.Caption = CCaptions.GetCaption(4338);

			// Columns 4 to 6 (Part Type, Consumption Value, Health Status) keep their int/float
			// values in the row without showing them.
			Band.Columns[4].Hidden = true;
			Band.Columns[5].Hidden = true;
			Band.Columns[6].Hidden = true;





			// The filter is limited to the phase after focus drawing and to cell elements, so it
			// is handed only cell drawing at that point.
			CDrawFilter1 drawFilter = new CDrawFilter1();
			drawFilter.FilterDrawPhase = DrawPhase.AfterDrawFocus;
			drawFilter.ElementType = typeof(CellUIElement);
			// Attach the custom Draw Filter     
			grid.DrawFilter = drawFilter;

			// Style.
			if (Utils.DefaultLangID == 1)
			{
				grid.DisplayLayout.Override.DefaultRowHeight = 38;
			}
			else
			{
				grid.DisplayLayout.Override.DefaultRowHeight = 42;
			}
			grid.DisplayLayout.Override.HeaderAppearance = appCell;
			grid.DisplayLayout.Override.RowSelectors = DefaultableBoolean.True;
			grid.DisplayLayout.MaxColScrollRegions = 1;
			grid.DisplayLayout.MaxRowScrollRegions = 1;
			grid.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
			grid.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
			grid.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
			grid.DisplayLayout.Override.SelectTypeCol = SelectType.None;
			grid.DisplayLayout.Override.SelectTypeRow = SelectType.None;
			grid.DisplayLayout.Override.SelectTypeCell = SelectType.None;
			grid.DisplayLayout.Override.RowSizing = RowSizing.Fixed;
			grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
			grid.DisplayLayout.Scrollbars = Scrollbars.Automatic;

			// Assigning the same Appearance object means the active row shares the normal row
			// styling.
			grid.DisplayLayout.Override.ActiveRowAppearance = grid.DisplayLayout.Override.RowAppearance;
		}

		/// <summary>
		/// Does not create a table; it casts grid.DataSource to a DataTable and appends two
		/// columns. The grid must already be bound to a DataTable: any other source fails the cast,
		/// and a null source throws when Columns is read. Signal and Bit must also become indexes 0
		/// and 1, so the table should have no columns yet. A second call on the same grid throws,
		/// because Signal would be added twice.
		/// </summary>
		private void InitRemoteGrid(UltraGrid grid)
		{
			Utils.InitGridAppearance(grid);

			Appearance appCell = new Appearance();
			Appearance appHeader = new Appearance();
			appCell.TextHAlign = HAlign.Left;
			appCell.TextVAlign = VAlign.Middle;
			appHeader.TextHAlign = HAlign.Center;
			appHeader.TextVAlign = VAlign.Middle;

			// Add column.
			DataTable DataTable = (DataTable)grid.DataSource;
			DataColumn Column = new DataColumn("Signal", typeof(string));
			DataTable.Columns.Add(Column);

			// Add column.
			Column = new DataColumn("Bit", typeof(string));
			DataTable.Columns.Add(Column);

			UltraGridBand Band = grid.DisplayLayout.Bands[0];

			UltraGridColumn Col1 = Band.Columns[0];
			Col1.CellAppearance = appCell;
			Col1.Width = Utils.ScaleX(110);
			Col1.CellActivation = Activation.NoEdit;
			// The caption is chosen by comparing references: only dgRemoteIn gets 2116, and any
			// other grid gets 2118.
			if (grid == dgRemoteIn)
			{
				Col1.Header.Caption = CCaptions.GetCaption(2116);
			}
			else
			{
				Col1.Header.Caption = CCaptions.GetCaption(2118);
			}


			UltraGridColumn Col2 = Band.Columns[1];
			Col2.Width = Utils.ScaleX(80);
			Col2.CellAppearance = appCell;
			// Registers a value list keyed "Bits" on the layout; it is not attached to any column
			// here.
			grid.DisplayLayout.ValueLists.Add("Bits");
			Col2.CellActivation = Activation.NoEdit;
			if (grid == dgRemoteIn)
			{
				Col2.Header.Caption = CCaptions.GetCaption(2117);
			}
			else
			{
				Col2.Header.Caption = CCaptions.GetCaption(2119);
			}



			Band.Override.SelectTypeCell = SelectType.None;
			Band.Override.SelectTypeCol = SelectType.None;
			Band.Override.SelectTypeRow = SelectType.None;


			grid.DisplayLayout.MaxColScrollRegions = 1;
			grid.DisplayLayout.MaxRowScrollRegions = 1;
			grid.DisplayLayout.Override.HeaderAppearance = appHeader;
			grid.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
			grid.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
			grid.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
			grid.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
			grid.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
		}

		/// <summary>
		/// Applies captions, fonts and position to dgRobot. It moves the control from its current
		/// Left/Top, so calling it more than once would scale the position again.
		/// </summary>
		private void InitRobotGrid()
		{
			if (ecCore.LangID == 1)
			{
				// For language 1 the font name and size come from captions 3150 and 3151.
				// int.Parse throws if caption 3151 is not an integer.
				string caption = CCaptions.GetCaption(3150);
				int iSize = int.Parse(CCaptions.GetCaption(3151));
				this.dgRobot.TitleFontName = caption;
				this.dgRobot.TitleFontSize = iSize;
				this.dgRobot.FontName = caption;
				this.dgRobot.FontSize = iSize;
			}

			dgRobot.NameTitle = CCaptions.GetCaption(3004);
			dgRobot.ValueTitle = CCaptions.GetCaption(3005);
			dgRobot.ImeMode = ImeMode.Disable;
			dgRobot.BorderStyle = 1;
			dgRobot.AllowColumnSizing = true;
			dgRobot.IntegralHeight = false;

			// Adjust grid.
			double fSize;

			// Title.
			if ((float)dgRobot.TitleFontSize / Utils.ScaleFactorY > 0)
			{
				fSize = (float)dgRobot.TitleFontSize / Utils.ScaleFactorY + 0.5;
			}
			else
			{
				fSize = (float)dgRobot.TitleFontSize / Utils.ScaleFactorY - 0.5;
			}
			dgRobot.TitleFontSize = (int)fSize;

			if ((float)dgRobot.FontSize / Utils.ScaleFactorY > 0)
			{
				fSize = (float)dgRobot.FontSize / Utils.ScaleFactorY + 0.5;
			}
			else
			{
				fSize = (float)dgRobot.FontSize / Utils.ScaleFactorY - 0.5;
			}
			dgRobot.FontSize = (int)fSize;

			// Move grid position.
			dgRobot.Left = Utils.ScaleX(dgRobot.Left);
			dgRobot.Top = Utils.ScaleY(dgRobot.Top);
		}

		/// <summary>
		/// Builds the task table, styles its eight columns and adds one row per task number, with
		/// only the Task cell filled.
		/// </summary>
		private void InitTaskGrid()
		{
			Appearance appCell = new Appearance();
			Appearance appPgmCell = new Appearance();
			appCell.TextHAlign = HAlign.Center;
			appCell.TextVAlign = VAlign.Middle;
			appPgmCell.TextHAlign = HAlign.Left;
			appPgmCell.TextVAlign = VAlign.Middle;


			// Set theme.

			Utils.InitGridAppearance(dgTasks);

			// Table.
			m_taskDataTable = new DataTable("TableTasks");
			DataColumn myDataColumn;

			myDataColumn = new DataColumn("Task", typeof(string));
			m_taskDataTable.Columns.Add(myDataColumn);

			myDataColumn = new DataColumn("Name", typeof(string));
			m_taskDataTable.Columns.Add(myDataColumn);

			myDataColumn = new DataColumn("Status", typeof(string));
			m_taskDataTable.Columns.Add(myDataColumn);

			myDataColumn = new DataColumn("Type", typeof(string));
			m_taskDataTable.Columns.Add(myDataColumn);

			myDataColumn = new DataColumn("Line", typeof(string));
			m_taskDataTable.Columns.Add(myDataColumn);

			myDataColumn = new DataColumn("Function", typeof(string));
			m_taskDataTable.Columns.Add(myDataColumn);

			myDataColumn = new DataColumn("Program", typeof(string));
			m_taskDataTable.Columns.Add(myDataColumn);

			myDataColumn = new DataColumn("Start", typeof(string));
			m_taskDataTable.Columns.Add(myDataColumn);

			dgTasks.DataSource = m_taskDataTable;

			UltraGridBand Band = dgTasks.DisplayLayout.Bands[0];
			UltraGridColumn Col1 = Band.Columns[0];
			Col1.Width = Utils.ScaleX(98);
			Col1.CellActivation = Activation.NoEdit;
			Col1.Header.Caption = CCaptions.GetCaption(1613);
			UltraGridColumn Col2 = Band.Columns[1];
			Col2.Width = Utils.ScaleX(160); //display long task name
			Col2.CellAppearance = appPgmCell;
			Col2.CellActivation = Activation.NoEdit;
			Col2.Header.Caption = CCaptions.GetCaption(1614);
			UltraGridColumn Col3 = Band.Columns[2];
			Col3.Width = Utils.ScaleX(80);
			Col3.CellAppearance = appCell;
			Col3.CellActivation = Activation.NoEdit;
			Col3.Header.Caption = CCaptions.GetCaption(1615);
			UltraGridColumn Col4 = Band.Columns[3];
			Col4.Width = Utils.ScaleX(80);
			Col4.CellAppearance = appCell;
			Col4.CellActivation = Activation.NoEdit;
			Col4.Header.Caption = CCaptions.GetCaption(3231);
			UltraGridColumn Col5 = Band.Columns[4];
			Col5.Width = Utils.ScaleX(80);
			Col5.CellAppearance = appCell;
			Col5.CellActivation = Activation.NoEdit;
			Col5.Header.Caption = CCaptions.GetCaption(1604);
			UltraGridColumn Col6 = Band.Columns[5];
			Col6.Width = Utils.ScaleX(80);
			Col6.CellAppearance = appCell;
			Col6.CellActivation = Activation.NoEdit;
			Col6.Header.Caption = CCaptions.GetCaption(2872);
			UltraGridColumn Col7 = Band.Columns[6];
			Col7.Width = Utils.ScaleX(80);
			Col7.CellAppearance = appCell;
			Col7.CellActivation = Activation.NoEdit;
			Col7.Header.Caption = CCaptions.GetCaption(2873);

			UltraGridColumn Col8 = Band.Columns[7];
			Col8.Width = Utils.ScaleX(120);
			Col8.CellAppearance = appCell;
			Col8.CellActivation = Activation.NoEdit;
			Col8.Header.Caption = CCaptions.GetCaption(1616);

			dgTasks.DisplayLayout.Override.HeaderAppearance = appCell;
			dgTasks.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
			dgTasks.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
			dgTasks.DisplayLayout.Override.AllowColSizing = AllowColSizing.Free;
			dgTasks.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
			dgTasks.DisplayLayout.Override.SelectTypeCol = SelectType.None;
			dgTasks.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
			dgTasks.DisplayLayout.Override.SelectTypeCell = SelectType.None; // user can select only a row
			dgTasks.DisplayLayout.MaxColScrollRegions = 1;
			dgTasks.DisplayLayout.MaxRowScrollRegions = 1;
			dgTasks.DisplayLayout.Override.RowSizing = RowSizing.Fixed;
			// A light-yellow active row and cell mark the single row the user may select.
			dgTasks.DisplayLayout.Override.ActiveRowAppearance.BackColor = System.Drawing.Color.LightYellow;
			dgTasks.DisplayLayout.Override.ActiveRowAppearance.ForeColor = System.Drawing.Color.Black;
			dgTasks.DisplayLayout.Override.ActiveCellAppearance.BackColor = System.Drawing.Color.LightYellow;
			dgTasks.DisplayLayout.Override.ActiveCellAppearance.ForeColor = System.Drawing.Color.Black;
			dgTasks.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;

			// Display tasks.
			DataRow NewRow;
			// Task numbers run from 1 to 59, and m_controller is indexed by that number. Each
			// added row appears in the bound grid straight away, so its row index is TaskNumber -
			// 1; for example, task 49 is dgTasks.Rows[48].
			for (int TaskNumber = 1; TaskNumber <= 59; TaskNumber++)
			{
				NewRow = m_taskDataTable.NewRow();
				NewRow["Task"] = frmTaskManager.GetTaskName(TaskNumber, m_controller[TaskNumber].SpelTaskID);
				m_taskDataTable.Rows.Add(NewRow);

				// Set cell appearances.
				if (TaskNumber <= 48)
				{
					dgTasks.Rows[TaskNumber - 1].Cells[0].Appearance = appCell;
				}
				else
				{
					dgTasks.Rows[TaskNumber - 1].Cells[0].Appearance = appPgmCell;
				}

			}
			// Clearing the active row leaves no row highlighted after loading.
			dgTasks.ActiveRow = null;
		}

		#endregion Private subroutines - initializations

		/// <summary>
		/// Loads the force file named by m_currFileName from m_statusPath and sets the group box
		/// title from caption 4188. When the name is empty or the file is missing, the editor gets
		/// an empty path and the title uses caption 1098 instead.
		/// </summary>
		private void LoadForceFile()
		{
			// Load current file.
			if (string.IsNullOrEmpty(m_currFileName))
			{
				m_ctlForceEditor.LoadFile("");
				gboxForceFile.Text = string.Format(CCaptions.GetCaption(4188), CCaptions.GetCaption(1098));
			}
			else
			{
				// The path is joined with a backslash, so m_currFileName is taken as a bare file
				// name under m_statusPath.
				string FullName = m_statusPath + "\\" + m_currFileName;
				if (ecCore.FileExists(FullName))
				{
					m_ctlForceEditor.LoadFile(FullName);
					gboxForceFile.Text = string.Format(CCaptions.GetCaption(4188), m_currFileName);
				}
				else
				{
					m_ctlForceEditor.LoadFile("");
					gboxForceFile.Text = string.Format(CCaptions.GetCaption(4188), CCaptions.GetCaption(1098));
				}
			}
		}

		/// <summary>
		/// port is 1-based: port 1 reads Ports[0] of the first force sensor interface unit, so 0 or
		/// a value past the port count fails the index.
		/// </summary>
		private void LoadForceSensorIFPort(int port)
		{
			CController.SForceSensorIFPortInfo info = (CController.SForceSensorIFPortInfo)m_controller.ForceSensorIFUnits[0].Ports[port - 1];
			lblFSSerial.Text = info.Serial;
			txtFSName.Text = info.Name;
			string sEnabled;
			// Robot number 0 shows caption 1098, the same caption used above when no force file is
			// loaded.
			if (info.RobotNumber == 0)
			{
				lblFSRobot.Text = CCaptions.GetCaption(1098);
			}
			else
			{
				lblFSRobot.Text = info.RobotNumber.ToString();
			}

			// Enabled shows caption 45 and disabled shows caption 46.
			if (info.Enabled)
			{
				sEnabled = CCaptions.GetCaption(45);
			}
			else
			{
				sEnabled = CCaptions.GetCaption(46);
			}
			lblFSEnabled.Text = sEnabled;
			txtFSDescription.Text = info.Description;
		}
	}
}

/*
 * Fills the status form's grids: the error history grid from ErrorHist.csv in m_statusPath, the
 * installed IO summary and IO status grids from the controller's IO configuration, and the
 * controller and robot maintenance grids from HealthRBnew.bin in the same folder. The history, IO
 * status and maintenance loaders clear a DataTable already bound to their grid and refill it row
 * by row, while the installed IO loader binds a fresh table built by the controller and then lays
 * out its columns. The history and IO status loaders wrap the refill in BeginUpdate/EndUpdate so
 * the grid redraws once. Every caption comes from CCaptions by numeric id.
 */
using System;
using System.ComponentModel.Design.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Management;
using System.Windows.Forms;
using System.Data;
using SpelParser70Lib;
using beldaTo;
using beldaNor;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;


namespace beldaTo {
internal partial class frmViewStatus : System.Windows.Forms.Form
{
	#region private methods

	//***********************************************************************
	//* Load
	//* History
	//* Grid
	//* 

	void LoadHistoryGrid()
	{
		//*
		//* Loads
		//* the
		//* history
		//* grid.
		//*
		//* 

		string errorMessage, errorType, errorWarning, errorCritical;
		// Reused for each entry of m_historyArray; a null entry is skipped and produces no row.
		frmSystemHistory.SErrHist errorRec = default(frmSystemHistory.SErrHist);
		// fileStart and fileEnd are handed to ReadHistoryFile by reference so it can fill them.
		DateTime fileStart = default(DateTime), fileEnd = default(DateTime), localDateTime = default(DateTime);
		int i;

		//*
		//* Not
		//* loading.
		//*

		if (m_loading != true)
		{

			// The whole reload is skipped while m_loading is true, so the grid keeps its previous
			// rows. The captions are fetched once before the loop: 2861 for critical entries, 2862
			// for warnings and 2906 for the middle band, as assigned in the type check below.
			errorCritical = CCaptions.GetCaption(2861);
			errorWarning = CCaptions.GetCaption(2862);
			errorType = CCaptions.GetCaption(2906);

			//*
			//* Loads
			//* the
			//* history
			//* file.
			//*

			frmSystemHistory.ReadHistoryFile(m_statusPath + @"\" + "ErrorHist.csv", ref m_historyArray, ref fileStart, ref fileEnd);

			//*
			//* Clears
			//* the
			//* history
			//* data
			//* table.
			//*

			dgHistory.BeginUpdate();
			// Cleared after BeginUpdate so the emptied table is not painted before the new rows
			// arrive; if ReadHistoryFile leaves m_historyArray null, the grid stays empty.
			m_historyDataTable.Clear();

			//*
			//* Checks
			//* for
			//* null
			//* pointer.
			//*

			if (m_historyArray != null)
			{

				//*
				//* Updates
				//* all
				//* entries.
				//*

				for (i = m_historyArray.Length - 1; i >= 0; i--)
				{
					// The loop runs from the last index down to 0, so rows are added in reverse
					// array order; a one-element array gives a single pass with i = 0.
					errorRec = m_historyArray[i];

					//*
					//* Checks
					//* for
					//* null
					//* pointer.
					//*

					if (errorRec != null)
					{

						//*
						//* Converts
						//* the
						//* time
						//* to
						//* local
						//* time.
						//*

						localDateTime = TimeZoneInfo.ConvertTimeFromUtc(errorRec.dateTime, (TimeZoneInfo)cmbTimeZone.SelectedItem);

						//*
						//* Gets
						//* the
						//* error
						//* message.
						//*
						//* 

						errorMessage = CErrorMessages.GetErrorMessage(errorRec.errorNumber);

						//*
						//* Adds
						//* a
						//* row
						//* to
						//* the
						//* data
						//* table.
						//*

						DataRow row = m_historyDataTable.NewRow();
						// Each record's time is treated as UTC and shown in the zone selected in
						// cmbTimeZone, which must hold a TimeZoneInfo for the cast above to work.
						// In these custom formats '/' and ':' are replaced by the current
						// culture's date and time separators, so with those separators a local
						// time of 14:03:07.042 shows as 14:03:07:042.
						row["Date"] = localDateTime.ToString("yyyy/MM/dd");
						row["Time"] = localDateTime.ToString("HH:mm:ss:fff");
						// The raw error number is stored and also chooses the Type band below.
						row["Number"] = errorRec.errorNumber;

						//*
						//* Checks
						//* for
						//* error
						//* type.
						//*

						if (errorRec.errorNumber < 500)
						{
							// Numbers below 500 get the warning caption; for example 120 is a
							// warning, 750 fails this test, passes the next one and gets the 2906
							// caption, and 1000 or more gets the critical caption.
							row["Type"] = errorWarning;
						}
						else
						{
							if (errorRec.errorNumber < 1000)
							{
								row["Type"] = errorType;
							}
							else
							{
								row["Type"] = errorCritical;
							}
						}

						//*
						//* Sets
						//* the
						//* error
						//* message.
						//*
						//* 

						row["Message"] = errorMessage;
						row["Function"] = errorRec.funcName;
						// Line, Robot and Axis are written only when set (a non-zero line, a
						// positive robot or axis number); otherwise those cells keep their unset
						// value, so a zero is not shown.
						if (errorRec.lineNumber != 0)
						{
							row["Line"] = errorRec.lineNumber;
						}
						if (errorRec.robot > 0)
						{
							row["Robot"] = errorRec.robot;
						}
						if (errorRec.axis > 0)
						{
							row["Axis"] = errorRec.axis;
						}
						// Task and both codes are always written, the codes as text through
						// ToString.
						row["Task"] = errorRec.task;
						row["Code1"] = errorRec.code1.ToString();
						row["Code2"] = errorRec.code2.ToString();
						m_historyDataTable.Rows.Add(row);
					}
				}

			}
			// Pairs with BeginUpdate above; both sit inside the not-loading branch, so neither
			// runs while m_loading is true.
			dgHistory.EndUpdate();
		}
	}

	//***********************************************************************
	//* Load
	//* Installed
	//* IO
	//* Grid
	//* 

	void LoadInstalledIOGrid()
	{
		//*
		//* Loads
		//* the
		//* IO
		//* grid.
		//*

		bool saveScaling;
		// Holds the boxed configuration read from the controller, which CreateIOSummaryTable turns
		// into the table bound to the grid.
		ValueType ioConfigTemp;
		DataTable ioTable;

		//*
		//* Enables
		//* scaling.
		//*

		saveScaling = Utils.NoScaling;
		// NoScaling is saved and forced to false so the ScaleX calls below scale their widths; the
		// saved value is put back at the end of the method.
		Utils.NoScaling = false;

		//*
		//* Gets
		//* the
		//* IO
		//* configuration
		//* from
		//* the
		//* controller.
		//*
		//* 

		ioConfigTemp = m_controller.IOConfiguration;

		//*
		//* Initializes
		//* the
		//* grid
		//* appearance.
		//*
		//* 

		Utils.InitGridAppearance(dgInstalledIO);

		//*
		//* Loads
		//* the
		//* grid
		//* with
		//* the
		//* controller
		//* IO
		//* configuration
		//* data.
		//*

		ioTable = m_controller.CreateIOSummaryTable(ioConfigTemp);
		// Binding a new table replaces any earlier one, so Bands[0] below is the layout for this
		// table; the indexes 0 to 3 used below require the summary table to have at least four
		// columns.
		dgInstalledIO.DataSource = ioTable;

		//*
		//* Initializes
		//* the
		//* columns
		//* and
		//* headers.
		//*

		UltraGridBand band = dgInstalledIO.DisplayLayout.Bands[0];
		// One centred appearance object is shared by the headers and by columns 1 to 3; the
		// left-aligned one is used only for the first column's cells.
		Infragistics.Win.Appearance captionAppearance = new Infragistics.Win.Appearance();
		captionAppearance.TextHAlign = HAlign.Center;
		captionAppearance.TextVAlign = VAlign.Middle;
		Infragistics.Win.Appearance leftColumnAppearance = new Infragistics.Win.Appearance();
		leftColumnAppearance.TextHAlign = HAlign.Left;
		leftColumnAppearance.TextVAlign = VAlign.Middle;
		// Column 0 is read-only, left aligned and sized by language in the switch below.
		UltraGridColumn column = band.Columns[0];
		column.CellAppearance = leftColumnAppearance;

		//*
		//* Sets
		//* the
		//* column
		//* width
		//* based
		//* on
		//* the
		//* system
		//* language.
		//*

		switch (ecCore.LangID)
		{
			// Widths are in unscaled units and pass through ScaleX; ids 4 and 5 share 105, and any
			// id not listed falls to the default of 106.
			case 1:
			{
				column.Width = Utils.ScaleX(118);
				break;
			}
			case 2:
			{
				column.Width = Utils.ScaleX(117);
				break;
			}
			case 4:
			{
				column.Width = Utils.ScaleX(105);
				break;
			}
			case 5:
			{
				column.Width = Utils.ScaleX(105);
				break;
			}
			default:
			{
				column.Width = Utils.ScaleX(106);
				break;
			}
		}
		// NoEdit makes the cells read-only; the header text is looked up by caption id.
		column.CellActivation = Activation.NoEdit;
		column.Header.Caption = CCaptions.GetCaption(391);
		// Column 1 has its own width table, with ids 4 and 5 both at 40 and a default of 55.
		column = band.Columns[1];
		switch (ecCore.LangID)
		{
			case 1:
			{
				column.Width = Utils.ScaleX(42);
				break;
			}
			case 2:
			{
				column.Width = Utils.ScaleX(58);
				break;
			}
			case 4:
			{
				column.Width = Utils.ScaleX(40);
				break;
			}
			case 5:
			{
				column.Width = Utils.ScaleX(40);
				break;
			}
			default:
			{
				column.Width = Utils.ScaleX(55);
				break;
			}
		}
		column.CellAppearance = captionAppearance;
		column.CellActivation = Activation.NoEdit;
		column.Header.Caption = CCaptions.GetCaption(392);
		column = band.Columns[2];
		switch (ecCore.LangID)
		{
			// Columns 2 and 3 use the same width table: only ids 2, 4 and 5 differ from the
			// default of 71, and 4 and 5 both give 79.
			case 2:
			{
				column.Width = Utils.ScaleX(63);
				break;
			}
			case 4:
			{
				column.Width = Utils.ScaleX(79);
				break;
			}
			case 5:
			{
				column.Width = Utils.ScaleX(79);
				break;
			}
			default:
			{
				column.Width = Utils.ScaleX(71);
				break;
			}
		}
		column.CellAppearance = captionAppearance;
		column.CellActivation = Activation.NoEdit;
		column.Header.Caption = CCaptions.GetCaption(1463);
		column = band.Columns[3];
		switch (ecCore.LangID)
		{
			case 2:
			{
				column.Width = Utils.ScaleX(63);
				break;
			}
			case 4:
			{
				column.Width = Utils.ScaleX(79);
				break;
			}
			case 5:
			{
				column.Width = Utils.ScaleX(79);
				break;
			}
			default:
			{
				column.Width = Utils.ScaleX(71);
				break;
			}
		}
		column.CellAppearance = captionAppearance;
		column.CellActivation = Activation.NoEdit;
		column.Header.Caption = CCaptions.GetCaption(1464);
		// Locks the layout: no row selectors, one scroll region each way, columns cannot be moved,
		// sized, swapped or selected, and only a single row can be selected at a time.
		dgInstalledIO.DisplayLayout.Override.HeaderAppearance = captionAppearance;
		dgInstalledIO.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
		dgInstalledIO.DisplayLayout.MaxColScrollRegions = 1;
		dgInstalledIO.DisplayLayout.MaxRowScrollRegions = 1;
		dgInstalledIO.DisplayLayout.Scrollbars = Scrollbars.Default;
		dgInstalledIO.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
		dgInstalledIO.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
		dgInstalledIO.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
		dgInstalledIO.DisplayLayout.Override.SelectTypeCol = SelectType.None;
		dgInstalledIO.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
		dgInstalledIO.DisplayLayout.Override.SelectTypeCell = SelectType.None;
		dgInstalledIO.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;
		// The height is computed from the filled grid first because the centring below uses it;
		// for example a 200-high group box and a 120-high grid give Top = (200 - 120) / 2 = 40.
		dgInstalledIO.Height = Utils.CalcGridHeight(dgInstalledIO, false);
		dgInstalledIO.Top = (gboxIOInstalled.Height - dgInstalledIO.Height) / 2;
		dgInstalledIO.Left = (gboxIOInstalled.Width - dgInstalledIO.Width) / 2;

		//*
		//* Restores
		//* scaling.
		//*

		Utils.NoScaling = saveScaling;

	}

	//***********************************************************************
	//* Load
	//* I
	//* O
	//* Status
	//* Grid
	//* 

	void LoadIOStatusGrid()
	{
		//*
		//* Loads
		//* the
		//* grid.
		//*
		//* 

		int sizeOfUnit;
		// These become the headers of the first two columns once the rows are loaded.
		string unitCaption, bitCaption;
		ValueType ioConfigTemp;
		// minBit and maxBit are set only for the third cmbIO choice, whose range is fixed rather
		// than read from the configuration.
		int bitTotal, iocomIndex, minBit = 0, maxBit = 0;
		int showType = 0;
		bool showInput;

		//*
		//* Gets
		//* the
		//* IO
		//* configuration.
		//*
		//* 

		iocomIndex = 0;
		// Boxed SIOConfiguration; each use below unboxes it again with a cast.
		ioConfigTemp = m_controller.IOConfiguration;

		//*
		//* Checks
		//* for
		//* Bits,
		//* Bytes,
		//* or
		//* Words.
		//*

		if (optBits.Checked)
		{
			// showType is 0 for bits, 1 for bytes and 2 for words; sizeOfUnit is the number of
			// bits in one unit and divides every bit number passed to AddIOGridRows.
			showType = 0;
			unitCaption = CCaptions.GetCaption(1015);
			bitCaption = CCaptions.GetCaption(609);
			sizeOfUnit = 1;
		}
		else
		{
			if (optBytes.Checked)
			{
				showType = 1;
				unitCaption = CCaptions.GetCaption(1016);
				bitCaption = CCaptions.GetCaption(608);
				// With bytes, a block with firstBit 16 and lastBit 31 becomes units 2 to 3,
				// because integer division drops the remainder (31 / 8 = 3).
				sizeOfUnit = 8;
			}
			else
			{
				if (optWords.Checked)
				{
					showType = 2;
					unitCaption = CCaptions.GetCaption(1017);
					bitCaption = CCaptions.GetCaption(608);
					sizeOfUnit = 16;
				}
				else
				{
					// When no option is checked the captions and unit size match bits and showType
					// keeps its initial 0, so the result is the bits layout.
					unitCaption = CCaptions.GetCaption(1015);
					bitCaption = CCaptions.GetCaption(609);
					sizeOfUnit = 1;
				}
			}
		}

		// EndUpdate sits in the finally block, so the grid is released for redraw even if a cast
		// or AddIOGridRows throws.
		dgIO.BeginUpdate();
		m_ioDataTable.Clear();
		try
		{

			//*
			//* Sets
			//* min
			//* and
			//* max
			//* totals
			//* and
			//* IO
			//* combo
			//* index
			//* based
			//* on
			//* IO
			//* selection.
			//*

			switch (cmbIO.SelectedIndex)
			{
				// iocomIndex works out to cmbIO.SelectedIndex * 3 + showType; for example outputs
				// (1) in bytes (1) give 4. Any other SelectedIndex leaves it at 0 and neither
				// switch adds rows.
				case 0 :
				{

					//*
					//* Checks
					//* type.
					//*

					switch (showType)
					{
						case 0 :
						{
							iocomIndex = 0;
							break;
						}
						case 1 :
						{
							iocomIndex = 1;
							break;
						}
						case 2 :
						{
							iocomIndex = 2;
							break;
						}
					}
					break;
				}
				case 1 :
				{

					//*
					//* Checks
					//* type.
					//*

					switch (showType)
					{
						case 0 :
						{
							iocomIndex = 3;
							break;
						}
						case 1 :
						{
							iocomIndex = 4;
							break;
						}
						case 2 :
						{
							iocomIndex = 5;
							break;
						}
					}
					break;
				}
				case 2 :
				{

					//*
					//* Checks
					//* type.
					//*

					switch (showType)
					{
						case 0 :
						{
							minBit = 0;
							// The fixed ranges span the same width in every unit: 1024 bits, 128
							// bytes of 8 bits, or 64 words of 16 bits.
							maxBit = 1023;
							iocomIndex = 6;
							break;
						}
						case 1 :
						{
							minBit = 0;
							maxBit = 127;
							iocomIndex = 7;
							break;
						}
						case 2 :
						{
							minBit = 0;
							maxBit = 63;
							iocomIndex = 8;
							break;
						}
					}
					break;
				}
			}

			//*
			//* Checks
			//* for
			//* input
			//* or
			//* output.
			//*

			switch (cmbIO.SelectedIndex)
			{
				case 0 :
				{

					//*
					//* Checks
					//* type.
					//*

					switch (showType)
					{
						case 0 :
						case 1 :
						{
							// RIO input blocks are listed only for bits and bytes; with words
							// showInput is false and every RIO block below is skipped.
							showInput = true;
							break;
						}
						default :
						{
							showInput = false;
							break;
						}
					}

					//*
					//* Installs
					//* standard
					//* inputs.
					//*

					AddIOGridRows(0, ((CController.SIOConfiguration) ioConfigTemp).standardInputs.firstBit / sizeOfUnit, ((CController.SIOConfiguration) ioConfigTemp).standardInputs.lastBit / sizeOfUnit, iocomIndex);
					// bitTotal starts at the standard block's size in the chosen unit and grows by
					// each later block that adds to it. Standard, hand and DUnit base blocks pass
					// 0 as the first argument, while RIO, extended, EUROMAP and fieldbus blocks
					// pass the running total.
					bitTotal = ((CController.SIOConfiguration) ioConfigTemp).standardInputs.numOfBits / sizeOfUnit;

					//*
					//* Checks
					//* for
					//* hand
					//* inputs.
					//*

					if (((CController.SIOConfiguration) ioConfigTemp).handInputs.installed == true)
					{
						AddIOGridRows(0, ((CController.SIOConfiguration) ioConfigTemp).handInputs.firstBit / sizeOfUnit, ((CController.SIOConfiguration) ioConfigTemp).handInputs.lastBit / sizeOfUnit, iocomIndex);
						bitTotal = ((CController.SIOConfiguration) ioConfigTemp).handInputs.numOfBits / sizeOfUnit + bitTotal;
					}

					//*
					//* Checks
					//* for
					//* standard
					//* for
					//* RIOInputs.
					//*

					if (showInput && ((CController.SIOConfiguration) ioConfigTemp).standardRIOInputs.installed == true)
					{
						AddIOGridRows(bitTotal, ((CController.SIOConfiguration) ioConfigTemp).standardRIOInputs.firstBit / sizeOfUnit, ((CController.SIOConfiguration) ioConfigTemp).standardRIOInputs.lastBit / sizeOfUnit, iocomIndex);
						bitTotal = ((CController.SIOConfiguration) ioConfigTemp).standardRIOInputs.numOfBits / sizeOfUnit + bitTotal;
					}

					//*
					//* Checks
					//* for
					//* dynamically
					//* allocated
					//* DUnit
					//* inputs.
					//*

					if (((CController.SIOConfiguration) ioConfigTemp).du1Inputs.installed == true)
					{
						// In the input branch the du1, du2 and du3 base blocks do not advance
						// bitTotal; only their RIO blocks do.
						AddIOGridRows(0, ((CController.SIOConfiguration) ioConfigTemp).du1Inputs.firstBit / sizeOfUnit, ((CController.SIOConfiguration) ioConfigTemp).du1Inputs.lastBit / sizeOfUnit, iocomIndex);
						if (showInput && ((CController.SIOConfiguration) ioConfigTemp).du1RIOInputs.installed == true)
						{
							AddIOGridRows(bitTotal, ((CController.SIOConfiguration) ioConfigTemp).du1RIOInputs.firstBit / sizeOfUnit, ((CController.SIOConfiguration) ioConfigTemp).du1RIOInputs.lastBit / sizeOfUnit, iocomIndex);
							bitTotal = ((CController.SIOConfiguration) ioConfigTemp).du1RIOInputs.numOfBits / sizeOfUnit + bitTotal;
						}
					}

					//*
					//* Installs
					//* dynamically
					//* allocated
					//* general
					//* extended
					//* inputs.
					//*

					for (int i = 0; i < ((CController.SIOConfiguration) ioConfigTemp).extendedInputs.Length; i++)
					{
						// An empty array adds nothing, and only entries marked installed are
						// listed and counted.
						if (((CController.SIOConfiguration) ioConfigTemp).extendedInputs[i].installed == true)
						{
							AddIOGridRows(bitTotal, ((CController.SIOConfiguration) ioConfigTemp).extendedInputs[i].firstBit / sizeOfUnit, ((CController.SIOConfiguration) ioConfigTemp).extendedInputs[i].lastBit / sizeOfUnit, iocomIndex);
							bitTotal = ((CController.SIOConfiguration) ioConfigTemp).extendedInputs[i].numOfBits / sizeOfUnit + bitTotal;
						}
					}

					//*
					//* Installs
					//* dynamically
					//* allocated
					//* EUROMAP
					//* extended
					//* inputs.
					//*

					for (int i = 0; i < ((CController.SIOConfiguration) ioConfigTemp).euromap67Inputs.Length; i++)
					{
						if (((CController.SIOConfiguration) ioConfigTemp).euromap67Inputs[i].installed == true)
						{
							AddIOGridRows(bitTotal, ((CController.SIOConfiguration) ioConfigTemp).euromap67Inputs[i].firstBit / sizeOfUnit, ((CController.SIOConfiguration) ioConfigTemp).euromap67Inputs[i].lastBit / sizeOfUnit, iocomIndex);
							bitTotal = ((CController.SIOConfiguration) ioConfigTemp).euromap67Inputs[i].numOfBits / sizeOfUnit + bitTotal;
						}
					}

					//*
					//* Installs
					//* dynamically
					//* allocated
					//* DUnit
					//* inputs.
					//*

					if (((CController.SIOConfiguration) ioConfigTemp).du2Inputs.installed == true)
					{
						AddIOGridRows(0, ((CController.SIOConfiguration) ioConfigTemp).du2Inputs.firstBit / sizeOfUnit, ((CController.SIOConfiguration) ioConfigTemp).du2Inputs.lastBit / sizeOfUnit, iocomIndex);
						if (showInput && ((CController.SIOConfiguration) ioConfigTemp).du2RIOInputs.installed == true)
						{
							AddIOGridRows(bitTotal, ((CController.SIOConfiguration) ioConfigTemp).du2RIOInputs.firstBit / sizeOfUnit, ((CController.SIOConfiguration) ioConfigTemp).du2RIOInputs.lastBit / sizeOfUnit, iocomIndex);
							bitTotal = ((CController.SIOConfiguration) ioConfigTemp).du2RIOInputs.numOfBits / sizeOfUnit + bitTotal;
						}
					}
					if (((CController.SIOConfiguration) ioConfigTemp).du3Inputs.installed == true)
					{
						AddIOGridRows(0, ((CController.SIOConfiguration) ioConfigTemp).du3Inputs.firstBit / sizeOfUnit, ((CController.SIOConfiguration) ioConfigTemp).du3Inputs.lastBit / sizeOfUnit, iocomIndex);
						if (showInput && ((CController.SIOConfiguration) ioConfigTemp).du3RIOInputs.installed == true)
						{
							AddIOGridRows(bitTotal, ((CController.SIOConfiguration) ioConfigTemp).du3RIOInputs.firstBit / sizeOfUnit, ((CController.SIOConfiguration) ioConfigTemp).du3RIOInputs.lastBit / sizeOfUnit, iocomIndex);
							bitTotal = ((CController.SIOConfiguration) ioConfigTemp).du3RIOInputs.numOfBits / sizeOfUnit + bitTotal;
						}
					}

					//*
					//* Checks
					//* installed.
					//*

					if (((CController.SIOConfiguration) ioConfigTemp).fbusSlaveInputs.installed == true)
					{
						AddIOGridRows(bitTotal, ((CController.SIOConfiguration) ioConfigTemp).fbusSlaveInputs.firstBit / sizeOfUnit, ((CController.SIOConfiguration) ioConfigTemp).fbusSlaveInputs.lastBit / sizeOfUnit, iocomIndex);
						bitTotal = ((CController.SIOConfiguration) ioConfigTemp).fbusSlaveInputs.numOfBits / sizeOfUnit + bitTotal;
					}

					//*
					//* Checks
					//* installed.
					//*

					if (((CController.SIOConfiguration) ioConfigTemp).fbusMasterInputs.installed == true)
					{
						// The fieldbus master block is the last one, so bitTotal is not advanced
						// after it.
						AddIOGridRows(bitTotal, ((CController.SIOConfiguration) ioConfigTemp).fbusMasterInputs.firstBit / sizeOfUnit, ((CController.SIOConfiguration) ioConfigTemp).fbusMasterInputs.lastBit / sizeOfUnit, iocomIndex);
					}
					break;
				}
				case 1 :
				{

					//*
					//* Installs
					//* standard
					//* outputs.
					//*

					AddIOGridRows(0, ((CController.SIOConfiguration) ioConfigTemp).standardOutputs.firstBit / sizeOfUnit, ((CController.SIOConfiguration) ioConfigTemp).standardOutputs.lastBit / sizeOfUnit, iocomIndex);
					// Outputs follow the input pattern without RIO blocks, and here every
					// installed block, the DUnit ones included, advances bitTotal.
					bitTotal = ((CController.SIOConfiguration) ioConfigTemp).standardOutputs.numOfBits / sizeOfUnit;

					//*
					//* Checks
					//* for
					//* hand
					//* outputs.
					//*

					if (((CController.SIOConfiguration) ioConfigTemp).handOutputs.installed == true)
					{
						AddIOGridRows(0, ((CController.SIOConfiguration) ioConfigTemp).handOutputs.firstBit / sizeOfUnit, ((CController.SIOConfiguration) ioConfigTemp).handOutputs.lastBit / sizeOfUnit, iocomIndex);
						bitTotal = ((CController.SIOConfiguration) ioConfigTemp).handOutputs.numOfBits / sizeOfUnit + bitTotal;
					}

					//*
					//* Checks
					//* for
					//* dynamically
					//* allocated
					//* DUnit
					//* outputs.
					//*

					if (((CController.SIOConfiguration) ioConfigTemp).du1Outputs.installed == true)
					{
						AddIOGridRows(0, ((CController.SIOConfiguration) ioConfigTemp).du1Outputs.firstBit / sizeOfUnit, ((CController.SIOConfiguration) ioConfigTemp).du1Outputs.lastBit / sizeOfUnit, iocomIndex);
						bitTotal = ((CController.SIOConfiguration) ioConfigTemp).du1Outputs.numOfBits / sizeOfUnit + bitTotal;
					}

					//*
					//* Installs
					//* dynamically
					//* allocated
					//* general
					//* extended
					//* outputs.
					//*

					for (int i = 0; i < ((CController.SIOConfiguration) ioConfigTemp).extendedOutputs.Length; i++)
					{
						if (((CController.SIOConfiguration) ioConfigTemp).extendedOutputs[i].installed == true)
						{
							AddIOGridRows(bitTotal, ((CController.SIOConfiguration) ioConfigTemp).extendedOutputs[i].firstBit / sizeOfUnit, ((CController.SIOConfiguration) ioConfigTemp).extendedOutputs[i].lastBit / sizeOfUnit, iocomIndex);
							bitTotal = ((CController.SIOConfiguration) ioConfigTemp).extendedOutputs[i].numOfBits / sizeOfUnit + bitTotal;
						}
					}

					//*
					//* Installs
					//* dynamically
					//* allocated
					//* EUROMAP
					//* extended
					//* outputs.
					//*

					for (int i = 0; i < ((CController.SIOConfiguration) ioConfigTemp).euromap67Outputs.Length; i++)
					{
						if (((CController.SIOConfiguration) ioConfigTemp).euromap67Outputs[i].installed == true)
						{
							AddIOGridRows(bitTotal, ((CController.SIOConfiguration) ioConfigTemp).euromap67Outputs[i].firstBit / sizeOfUnit, ((CController.SIOConfiguration) ioConfigTemp).euromap67Outputs[i].lastBit / sizeOfUnit, iocomIndex);
							bitTotal = ((CController.SIOConfiguration) ioConfigTemp).euromap67Outputs[i].numOfBits / sizeOfUnit + bitTotal;
						}
					}

					//*
					//* Installs
					//* dynamically
					//* allocated
					//* DUnit
					//* outputs.
					//*

					if (((CController.SIOConfiguration) ioConfigTemp).du2Outputs.installed == true)
					{
						AddIOGridRows(0, ((CController.SIOConfiguration) ioConfigTemp).du2Outputs.firstBit / sizeOfUnit, ((CController.SIOConfiguration) ioConfigTemp).du2Outputs.lastBit / sizeOfUnit, iocomIndex);
						bitTotal = ((CController.SIOConfiguration) ioConfigTemp).du2Outputs.numOfBits / sizeOfUnit + bitTotal;
					}
					if (((CController.SIOConfiguration) ioConfigTemp).du3Outputs.installed == true)
					{
						AddIOGridRows(0, ((CController.SIOConfiguration) ioConfigTemp).du3Outputs.firstBit / sizeOfUnit, ((CController.SIOConfiguration) ioConfigTemp).du3Outputs.lastBit / sizeOfUnit, iocomIndex);
						bitTotal = ((CController.SIOConfiguration) ioConfigTemp).du3Outputs.numOfBits / sizeOfUnit + bitTotal;
					}

					//*
					//* Checks
					//* installled.
					//*

					if (((CController.SIOConfiguration) ioConfigTemp).fbusSlaveOutputs.installed == true)
					{
						AddIOGridRows(bitTotal, ((CController.SIOConfiguration) ioConfigTemp).fbusSlaveOutputs.firstBit / sizeOfUnit, ((CController.SIOConfiguration) ioConfigTemp).fbusSlaveOutputs.lastBit / sizeOfUnit, iocomIndex);
						bitTotal = ((CController.SIOConfiguration) ioConfigTemp).fbusSlaveOutputs.numOfBits / sizeOfUnit + bitTotal;
					}

					//*
					//* Checks
					//* installed.
					//*

					if (((CController.SIOConfiguration) ioConfigTemp).fbusMasterOutputs.installed == true)
					{
						AddIOGridRows(bitTotal, ((CController.SIOConfiguration) ioConfigTemp).fbusMasterOutputs.firstBit / sizeOfUnit, ((CController.SIOConfiguration) ioConfigTemp).fbusMasterOutputs.lastBit / sizeOfUnit, iocomIndex);
					}
					break;
				}
				case 2 :
				{

					//*
					//* Adds
					//* grid
					//* rows.
					//*

					AddIOGridRows(0, minBit, maxBit, iocomIndex);
					// The fixed range chosen above is passed with a zero first argument.
					break;
				}
			}
			// Headers are set after the rows so they name the unit chosen by the option buttons.
			UltraGridBand band2 = dgIO.DisplayLayout.Bands[0];
			band2.Columns[0].Header.Caption = unitCaption;
			band2.Columns[1].Header.Caption = bitCaption;
		}
		finally
		{
			dgIO.EndUpdate();
		}

		//*
		//* Releases
		//* messages.
		//*

		Utils.MyDoEvents();

	}

	//***********************************************************************
	//* Load
	//* Robot
	//* Maintenance
	//* Controller
	//* 

	void LoadMaintController()
	{
		//*
		//* Loads
		//* the
		//* grid
		//* for
		//* controller.
		//*

		CWBCommon common;
		// Reads one battery entry from the health file and shows it as the single row of the
		// controller grid.
		DataRow row;
		DataTable dataTable;
		string key;
		float initialValue, ratio;
		// Starts from the default value, so fields not set below keep their defaults.
		CController.EHealthStatus healthStatus = default(CController.EHealthStatus);
		CController.SControllerHealthInfo controllerHealthInfo = default(CController.SControllerHealthInfo);
		float consumptionValue;

		//*
		//* Allocates
		//* the
		//* controller
		//* health
		//* object.
		//*

		common = new CWBCommon();

		//*
		//* Opens
		//* the
		//* file
		//* for
		//* reading
		//* data.
		//*

		if (common.EnvOpenFile(m_statusPath + @"\" + "HealthRBnew.bin") == true)
		{
			// string.Format with no arguments returns the text unchanged; each value name is
			// appended to this prefix.
			key = string.Format("HEALTH/Controller/");

			//*
			//* Gets
			//* months
			//* remaining.
			//*

			controllerHealthInfo.MonthsRemaining = common.EnvGetValue(key + "HealthMonth", 0f);

			//*
			//* Gets
			//* initial
			//* value.
			//*
			//* 

			initialValue = common.EnvGetValue(key + "Health", -1f);
			// Health defaults to -1 when missing, so a missing or negative value marks the part
			// disabled, and 0 or more enables it.
			if (initialValue >= 0f)
			{
				controllerHealthInfo.Enabled = true;
			}
			else
			{
				controllerHealthInfo.Enabled = false;
			}

			//*
			//* Gets
			//* ratio.
			//*

			ratio = common.EnvGetValue(key + "HealthRateOffset", 0f);
			// The rate is the offset plus the health value; for example a health of 0.6 and an
			// offset of 0.25 give 0.85, and with Health missing the result is the offset minus 1.
			controllerHealthInfo.ConsumptionRate = ratio + initialValue;
			// A file that opens always yields Reserved; only a failed open yields NotSet, which
			// blanks the months cell below.
			controllerHealthInfo.Status = CController.EHealthStatus.Reserved;

			//*
			//* Closes
			//* the
			//* file.
			//*

			common.EnvCloseFile();
		}
		else
		{
			controllerHealthInfo.Status = CController.EHealthStatus.NotSet;
		}
		controllerHealthInfo.PartType = CController.EControllerPartType.Battery;
		// dgController must already be bound to a DataTable with the Part, Months Remaining, Part
		// Type, consumption Value and Health Status columns; its rows are replaced by one battery
		// row.
		dataTable = (DataTable) dgController.DataSource;
		dataTable.Rows.Clear();
		row = dataTable.NewRow();
		row["Part"] = CCaptions.GetCaption(3950);
		healthStatus = controllerHealthInfo.Status;
		if (healthStatus == CController.EHealthStatus.NotSet)
		{
			row["Months Remaining"] = "";
		}
		else
		{
			// The format "0.0" keeps one decimal place, so 7.46 shows as 7.5.
			row["Months Remaining"] = controllerHealthInfo.MonthsRemaining.ToString("0.0");
		}
		row["Part Type"] = (int) CController.EControllerPartType.Battery;
		consumptionValue = controllerHealthInfo.ConsumptionRate;
		row["consumption Value"] = consumptionValue;
		row["Health Status"] = (int) healthStatus;
		dataTable.Rows.Add(row);
		// Clearing ActiveRow leaves no row active after the reload.
		dgController.ActiveRow = null;
	}

	//***********************************************************************
	//* Load
	//* Robot
	//* Maintenance
	//* General
	//* 

	void LoadMaintRobotGeneral()
	{
		//*
		//* Loads
		//* the
		//* general
		//* grid.
		//*

		CWBCommon common;
		DataRow row;
		DataTable dataTable;
		string key;
		float initialValue, ratio;
		CRobot robot;
		CController.EHealthStatus healthStatus = default(CController.EHealthStatus);
		CController.SRobotHealthInfo robotHealthInfo = default(CController.SRobotHealthInfo);
		float consumptionValue;

		//*
		//* Initializes
		//* the
		//* locals.
		//*

		common = new CWBCommon();
		// m_maintRobotNumber indexes m_robots directly and also numbers the label; for example
		// robot 3 shows "Robot 3, " followed by its name.
		robot = m_robots[m_maintRobotNumber];
		lblRobotGen.Text = string.Format("Robot {0}, {1}", m_maintRobotNumber, robot.Name);

		//*
		//* Opens
		//* the
		//* file
		//* for
		//* reading
		//* data.
		//*

		if (common.EnvOpenFile(m_statusPath + @"\" + "HealthRBnew.bin") == true)
		{
			// {0:00} pads to two digits, so robot 3 reads from HEALTH/Robot_03/Joint_01/Kind_01/;
			// only this joint and kind are read.
			key = string.Format("HEALTH/Robot_{0:00}/Joint_01/Kind_01/", m_maintRobotNumber);

			//*
			//* Gets
			//* months
			//* remaining.
			//*

			robotHealthInfo.MonthsRemaining = common.EnvGetValue(key + "HealthMonth", 0f);

			//*
			//* Gets
			//* initial
			//* value.
			//*
			//* 

			initialValue = common.EnvGetValue(key + "Health", -1f);
			// As in the controller loader, a missing Health value (default -1) leaves the part
			// disabled.
			if (initialValue >= 0f)
			{
				robotHealthInfo.Enabled = true;
			}
			else
			{
				robotHealthInfo.Enabled = false;
			}

			//*
			//* Gets
			//* ratio.
			//*

			ratio = common.EnvGetValue(key + "HealthRateOffset", 0f);
			// Same sum as for the controller: the offset plus the health value.
			robotHealthInfo.ConsumptionRate = ratio + initialValue;
			robotHealthInfo.Status = CController.EHealthStatus.Reserved;

			//*
			//* Closes
			//* the
			//* file.
			//*

			common.EnvCloseFile();
		}
		else
		{
			// When the file cannot be opened, Enabled keeps its default of false, so the block
			// below adds no row and the grid ends up empty.
			robotHealthInfo.Status = CController.EHealthStatus.NotSet;
		}
		// The robot's part type comes from SolneLinPartType, while the controller uses
		// EControllerPartType.
		robotHealthInfo.PartType = CController.SolneLinPartType.Battery;
		// dgRobotGeneral must already be bound to a DataTable with the same column names as the
		// controller grid.
		dataTable = (DataTable) dgRobotGeneral.DataSource;
		dataTable.Rows.Clear();

		//*
		//* Adds
		//* a
		//* row
		//* to
		//* the
		//* general
		//* screen.
		//*
		//* 

		if (robotHealthInfo.Enabled == true)
		{
			// Unlike the controller grid, a row appears only when the Health value was 0 or more.
			row = dataTable.NewRow();
			row["Part"] = CCaptions.GetCaption(3950);
			healthStatus = robotHealthInfo.Status;
			if (healthStatus == CController.EHealthStatus.NotSet)
			{
				row["Months Remaining"] = "";
			}
			else
			{
				row["Months Remaining"] = robotHealthInfo.MonthsRemaining.ToString("0.0");
			}
			row["Part Type"] = (int) CController.SolneLinPartType.Battery;
			consumptionValue = robotHealthInfo.ConsumptionRate;
			row["consumption Value"] = consumptionValue;
			row["Health Status"] = (int) healthStatus;
			dataTable.Rows.Add(row);
		}
		// ActiveRow is cleared whether or not a row was added.
		dgRobotGeneral.ActiveRow = null;
	}
	#endregion
}
}
